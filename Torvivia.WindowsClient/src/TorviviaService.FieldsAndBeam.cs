using System.Data.SqlTypes;
using System.Net.Sockets;
using System.Security;
using System.ServiceModel;
using System.Windows.Forms;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Torvivia.WindowsClient.Properties;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient {
	/// <summary>
	/// The concrete implementation of the synchronous interface used to access amagnos' webservice.
	/// </summary>
	internal sealed partial class TorviviaService : ITorviviaService {
		/// <summary>
		/// Expected version of Torvivia Service.
		/// </summary>
		public static readonly TorviviaServiceVersion ExpectedTorviviaServiceVersion = new TorviviaServiceVersion(12, 21);

		/// <summary>
		/// Lock object for this service instance.
		/// </summary>
		private readonly object _syncObj = new object();

		#region Constants

		/// <summary>
		/// How many repeats the call has for WCF errors?
		/// </summary>
		private const int Retries = 3;

		/// <summary>
		/// How many milliseconds for sleep between retries?
		/// </summary>
		private const int SleepBetweenRetries = 200;

		#endregion

		#region Fields

		private TorviviaServiceClient _serviceClient = null;

		/// <summary>
		/// Time when the last maintenance message was sent.
		/// </summary>
		static long _lastMaintenanceMessage = -1;

		#endregion



		public BeamDocumentResponse BeamDocument(BeamDocumentArg arg) {
			// The last argument builds the fallback response, which reports a beaming error and is
			// used when the service call fails.
			return CallServiceMethod(a => ServiceClient.BeamDocument(a), "BeamDocument", arg, i => new BeamDocumentResponse { Result = BeamDocumentResult.ErrorBeamingDocument });
		}
	}
}
