/*
 * Lazily builds and caches one WCF client for the service's Basic endpoint. The endpoint address
 * is the configured service base URL joined with the Basic path. The cached client is returned
 * while its channel is Created, Opening or Opened; otherwise a new one is built.
 * ResetBasicServiceClient drops the cached client, so the next read of the property builds a fresh
 * one.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using JetBrains.ReSharper.Annotations;
using System;
using System.IO;
using System.ServiceModel.Security.Tokens;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    internal static class BasicServiceClient
    {
        private static TorviviaBasicServiceClient _torviviaBasicServiceClient;

        [NotNull]
        internal static TorviviaBasicServiceClient TorviviaBasicServiceClient
        {
            get
            {
                // Any other state, such as Faulted, Closing or Closed, falls through so that a
                // replacement client is built, because a faulted or closed channel cannot be
                // reused.
                if (_torviviaBasicServiceClient != null) {
                    switch (_torviviaBasicServiceClient.State) {
                        case CommunicationState.Opening:
                        case CommunicationState.Opened:
                        case CommunicationState.Created:
                            return _torviviaBasicServiceClient;
                    }
                }

                var address = new EndpointAddress(new Uri(Path.Combine(TorviviaClientSettings.ServiceBaseUrl, "TorviviaService.svc/Basic")),
                        ServiceClient.ServiceIdentity);
                try
                {
                    // This builds the client from the binding configuration named "Basic".
                    _torviviaBasicServiceClient = new TorviviaBasicServiceClient("Basic", address);
                }
                catch (NotImplementedException)
                {
                    // Mono cannot apply a wsHttpBinding configuration: the same binding as the
                    // "Basic" configuration, built in code.
                    _torviviaBasicServiceClient = new TorviviaBasicServiceClient(new WSHttpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max }, address);
                }
                ((WSHttpBinding)_torviviaBasicServiceClient.Endpoint.Binding).UseDefaultWebProxy = Program.UseDefaultWebproxy;

                return _torviviaBasicServiceClient;
            }
        }

        internal static void ResetBasicServiceClient()
        {
            _torviviaBasicServiceClient = null;
        }
    }
}
