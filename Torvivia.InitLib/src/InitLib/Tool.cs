using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using Torvivia.InitLib.TorviviaInitServiceReference;

namespace Torvivia.InitLib
{
    /// <summary>
    /// Provides helper methods. 
    /// </summary>
    public static class Tool
    {
        private static TorviviaInitServiceClient GetServiceClient(
            Uri baseUri,
            out bool useDefaultWebProxy,
            out RSACryptoServiceProvider csp,
            out byte[][] data)
        {
            // Setup the defaults.
            useDefaultWebProxy = false;
            csp = null;
            data = null;

            // Run in an endless loop.
            while (true)
            {
                // Create the client.
                TorviviaInitServiceClient client = null;
                try
                {
                    // Path.Combine joins with a slash here only because AbsoluteUri ends with one
                    // or the service name is appended after a separator it inserts; a base URI
                    // without a trailing slash keeps its last segment.
                    client = new TorviviaInitServiceClient("Init", new EndpointAddress( 
                        new Uri(Path.Combine(baseUri.AbsoluteUri, "TorviviaInitService.svc"))));
                    ((BasicHttpBinding)client.Endpoint.Binding).UseDefaultWebProxy |= useDefaultWebProxy;

                    // Create the arguments.
                    InitArg arg = new InitArg();
                    RSACryptoServiceProvider keyCsp;
                    // A new key pair is made on every attempt; only its public part is sent, and
                    // the returned blocks can be decrypted only with this same instance.
                    csp = keyCsp = new RSACryptoServiceProvider();
                    arg.Data = Encoding.UTF8.GetBytes(keyCsp.ToXmlString(false));

                    // Get the key.
                    InitValue value = client.Get(arg);
                    data = value.Data;

                    // Return the client.
                    return client;
                }
                catch
                {
                    // If the client is not created ⇒ cannot connect ⇒ return null.
                    if (client == null || useDefaultWebProxy)
                        return null;

                    // Attempt again with the correct proxy settings.
                    BasicHttpBinding binding = (BasicHttpBinding)client.Endpoint.Binding;
                    // The flag is set together with the binding change, so the next failure
                    // returns null: at most two attempts, the second through the default web
                    // proxy.
                    binding.UseDefaultWebProxy = useDefaultWebProxy = true;
                }
            }
        }

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <param name="baseUri">The specified URL.</param>
        /// <param name="useDefaultWebProxy">Gets a value indicating whether the default web proxy is used.</param>
        /// <returns>The string of the key.</returns>
        public static string GetKey(Uri baseUri, out bool useDefaultWebProxy)
        {
            // Create variables to hold the output.
            RSACryptoServiceProvider csp;
            byte[][] data;

            // Get the client.
            TorviviaInitServiceClient client = GetServiceClient(baseUri, out useDefaultWebProxy, out csp, out data);
            if (client == null) return null;

            // Decrypt the data.
            try
            {
                List<byte> r = new List<byte>(256);
                // Each block is decrypted separately with OAEP padding and the plaintexts are
                // concatenated in order before decoding as UTF-8.
                foreach (byte[] block in data) r.AddRange(csp.Decrypt(block, true));
                return Encoding.UTF8.GetString(r.ToArray());
            }
            catch
            {
                // Any decryption or decoding failure is reported as null, the same as a failed
                // connection.
                return null;
            }
        }

        /// <summary>
        /// Gets a maintenance message.
        /// </summary>
        /// <returns>The message.</returns>
        public static string GetMaintenanceMessage(Uri baseUri)
        {
            // Create variables to hold the output.
            RSACryptoServiceProvider csp;
            bool useDefaultWebProxy;
            byte[][] data;

            // Get the client.
            TorviviaInitServiceClient client = GetServiceClient(baseUri, out useDefaultWebProxy, out csp, out data);
            if (client == null) return null;

            // Get the message.
            try
            {
                return client.GetMaintenanceMessage();
            }
            catch
            {
                return null;
            }
        }
    }
}
