#region using
using System;
#endregion

namespace ZALVITRO.Utilities
{
	/// <summary>
	/// Base class for the state of a service that notifies when the service is stopped.
	/// </summary>
	public abstract class ServiceState
	{
		/// <summary>
		/// Occurs when service is stopped.
		/// </summary>
		public event EventHandler ServiceStopped;

		/// <summary>
		/// Invokes <see cref="ServiceStopped"/> delegates.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="eventArgs">Event args.</param>
		protected void InvokeServiceStopped(object sender, EventArgs eventArgs)
		{
			// Reading the event into a local first means a handler removed on another thread
			// between the check and the call cannot cause a null call.
			EventHandler handler = ServiceStopped;
			if (handler != null)
				handler(sender, eventArgs);
		}
	}
}
