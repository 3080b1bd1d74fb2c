using System;
using ZALVITRO.Utilities;

namespace LanbeVo
{
	/// <summary>
	/// Change notifications of one row. A view enables them while it shows the row; subclasses
	/// attach to their sources in OnChangingEnabled and raise the events through the Invoke methods.
	/// </summary>
	public abstract class RowEventsContainer
	{
		private bool _enabled;

		public event EventHandler NameChanged;
		public event EventHandler ImageChanged;
		public event EventHandler InfoChanged;
		public event EventHandler DetailsChanged;

		/// <summary>
		/// Setting the current value again does nothing, so sources are never attached twice.
		/// </summary>
		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
					return;
				var e = new CancelValueChangingEventArgs<bool>(_enabled, value);
				OnChangingEnabled(e);
				if (!e.Cancel)
					_enabled = value;
			}
		}

		protected virtual void OnChangingEnabled(CancelValueChangingEventArgs<bool> e)
		{
		}

		protected void InvokeNameChanged(object sender, EventArgs e = null)
		{
			Raise(NameChanged, sender, e);
		}

		protected void InvokeImageChanged(object sender, EventArgs e = null)
		{
			Raise(ImageChanged, sender, e);
		}

		protected void InvokeInfoChanged(object sender, EventArgs e = null)
		{
			Raise(InfoChanged, sender, e);
		}

		protected void InvokeDetailsChanged(object sender, EventArgs e = null)
		{
			Raise(DetailsChanged, sender, e);
		}

		private static void Raise(EventHandler handler, object sender, EventArgs e)
		{
			if (handler != null)
				handler(sender, e ?? EventArgs.Empty);
		}
	}
}
