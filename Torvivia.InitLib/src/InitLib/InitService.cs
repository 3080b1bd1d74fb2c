/*
 * Fetches start-up data from an init web service at a given base address: a decrypted key, the
 * maximum upload size, a maintenance message and the clock offset to the server. Each public
 * getter first calls GetServiceClient. That method keeps one client in a static field and reuses
 * it while it is usable for the same address; otherwise it builds a new client and probes it. When
 * no client can be had, the getters return null, or 0 for the upload size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Security.Cryptography;
using System.Text;
using Torvivia.InitLib.TorviviaInitServiceReference;

namespace Torvivia.InitLib
{
    public static class InitService
    {
        private static TorviviaInitServiceClient _client = null;

        /// <summary>
        /// True only after the proxy retry in GetServiceClient, or when the endpoint configuration
        /// already enables the system proxy; false when there is no client yet or its binding is
        /// not a BasicHttpBinding.
        /// </summary>
        public static bool UseDefaultWebProxy
        {
            get
            {
                if (_client != null && _client.Endpoint != null)
                {
                    var binding = _client.Endpoint.Binding as BasicHttpBinding;
                    if (binding != null)
                        return binding.UseDefaultWebProxy;
                }

                return false;
            }
        }

        private static TorviviaInitServiceClient GetServiceClient(Uri baseUri)
        {
            // Set by the first failure, so the loop runs at most twice: a second failure returns
            // null.
            bool backupDefaultProxy = false;
            while (true)
                try
                {
                    var uri = new Uri(Path.Combine(baseUri.AbsoluteUri, "TorviviaInitService.svc"));
                    // Reuses the client only while it is usable and still points at the same
                    // service address; a faulted or closed client is replaced. Making a client
                    // does not touch the network, so a new one calls the server once here.
                    if (_client == null || _client == null || (_client.State != CommunicationState.Created && _client.State != CommunicationState.Opening && _client.State != CommunicationState.Opened) || _client.Endpoint.Address.Uri != uri)
                    {
                        _client = new TorviviaInitServiceClient("Init", new EndpointAddress(uri));
                        ((BasicHttpBinding)_client.Endpoint.Binding).UseDefaultWebProxy |= backupDefaultProxy;
                        // This is a probe call: an unreachable server throws here, so the catch
                        // below decides on a retry before the client is handed out.
                        _client.GetServerTimeUTC();
                    }

                    return _client;
                }
                catch
                {
                    // On the first failure, aborts the client and retries once with a new one
                    // that has the system proxy switched on; a second failure, or no existing
                    // client, gives null.
                    if (_client != null && !backupDefaultProxy)
                    {
                        ((BasicHttpBinding)_client.Endpoint.Binding).UseDefaultWebProxy = backupDefaultProxy = true;
                        _client.Abort();
                    }
                    else
                        return null;
                }

        }

        /// <summary>
        /// Makes a fresh RSA key pair and sends only its public key, as UTF-8 XML. It returns the
        /// server's reply blocks together with the provider that holds the matching private key.
        /// Both outputs stay null when there is no client.
        /// </summary>
        private static void GetCryptoData(out RSACryptoServiceProvider csp, out byte[][] data)
        {
            csp = null;
            data = null;
            if (_client == null)
                return;

            data = _client.Get(new InitArg { Data = Encoding.UTF8.GetBytes((csp = new RSACryptoServiceProvider()).ToXmlString(false)) }).Data;
        }

        public static string GetKey(Uri baseUri)
        {
            var client = GetServiceClient(baseUri);
            if (client == null)
                return null;

            RSACryptoServiceProvider csp;
            byte[][] data;

            try
            {
                GetCryptoData(out csp, out data);
                var list = new List<byte>(256);
                // Each block is decrypted on its own with OAEP padding and appended in order, and
                // the joined bytes are read as UTF-8. A null reply, a bad block or a failed call
                // all end in the catch and give null.
                foreach (var b in data)
                    list.AddRange(csp.Decrypt(b, true));

                return Encoding.UTF8.GetString(list.ToArray());
            }
            catch
            {
                return null;
            }
        }

        public static int GetMaxUploadSize(Uri baseUri)
        {
            var client = GetServiceClient(baseUri);
            // Unlike the other getters, an error from this call is not caught and reaches the
            // caller.
            if (client != null)
                return client.GetMaxUploadSize();

            return 0;
        }

        public static string GetMaintenanceMessage(Uri baseUri)
        {
            var client = GetServiceClient(baseUri);
            if (client == null)
                return null;

            try
            {
                return client.GetMaintenanceMessage();
            }
            catch
            {
                return null;
            }
        }

        public static Int64? GetTimeDifference(Uri baseUri)
        {
            var client = GetServiceClient(baseUri);
            if (client == null)
                return null;

            var clientTime = DateTime.UtcNow.Ticks;
            try
            {
                // Server time minus the midpoint of the call's start and end, in DateTime ticks.
                // For example, start 1000, end 1400 and server 1600 give 1600 - 700 - 500 = 400,
                // so the server is 400 ahead. Halving each term separately can lose one tick to
                // rounding.
                return client.GetServerTimeUTC() - DateTime.UtcNow.Ticks / 2 - clientTime / 2;
            }
            catch
            {
                return null;
            }
        }
    }
}
