using System.Data.SqlTypes;
using System.Net.Sockets;
using System.Security;
using System.ServiceModel;
using System.Windows.Forms;
using GarleVia;
using GarleVia.Utilities;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Torvivia.WindowsClient.Properties;
using ZALVITRO.Utilities;
using ZALVITRO.Utilities.WindowsServiceHosts;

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



		public BeamDocumentResponse BeamDocument(BeamDocumentArg arg) {
			// The last argument builds the fallback response, which reports a beaming error and is
			// used when the service call fails.
			return CallServiceMethod(a => ServiceClient.BeamDocument(a), "BeamDocument", arg, i => new BeamDocumentResponse { Result = BeamDocumentResult.ErrorBeamingDocument });
		}
	}
}
