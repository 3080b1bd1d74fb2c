/*
 * Checks the client's init key exchange against a WCF service hosted in the test's process. The
 * stub service reads the RSA public key the client sends, encrypts its own key string in chunks
 * with it, and the client must join those chunks back into the same string. Tool.GetKey and
 * InitService.GetKey are both checked, once against a listening address and once against an
 * address where nothing listens. In the second case both must give null and report that they
 * retried through the default web proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using Torvivia.InitLib;
using Torvivia.InitLib.TorviviaInitServiceReference;
using Xunit;

namespace InitLib.Tests
{
    public class KeyExchangeTests
    {
        // The init service as the server offers it: the server key string, in chunks, each
        // RSA-OAEP encrypted with the public key the client sent.
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        private class InitServer : ITorviviaInitService
        {
            /// <summary>
            /// Only the public part of a fresh RSA key, as XML; this string is what the client has
            /// to recover.
            /// </summary>
            internal readonly string Key = new RSACryptoServiceProvider().ToXmlString(false);

            public InitValue Get(InitArg arg)
            {
                var rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(Encoding.UTF8.GetString(arg.Data));
                var bytes = Encoding.UTF8.GetBytes(Key);
                var chunks = new List<byte[]>();
                // 86 bytes is the most RSA-OAEP with SHA-1 can encrypt under a 1024-bit key (128 −
                // 2·20 − 2). A 200-byte key would go out as chunks of 86, 86 and 28 bytes.
                for (var i = 0; i < bytes.Length; i += 86)
                    chunks.Add(rsa.Encrypt(bytes.Skip(i).Take(86).ToArray(), true));
                return new InitValue { Data = chunks.ToArray() };
            }

            public string GetMaintenanceMessage() => null;
            public long GetServerTimeUTC() => DateTime.UtcNow.Ticks;
            public int GetMaxUploadSize() => 0;
        }

        /// <summary>
        /// Binds port 0 so the system picks a free port, then releases it for the host or for the
        /// unreachable case.
        /// </summary>
        private static Uri FreeBaseUri()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return new Uri("http://127.0.0.1:" + port + "/");
        }

        [Fact]
        public void ClientLearnsTheServerKey()
        {
            var baseUri = FreeBaseUri();
            var server = new InitServer();
            // Hosting a ready instance requires the InstanceContextMode.Single behavior declared
            // on InitServer.
            var host = new ServiceHost(server, baseUri);
            host.AddServiceEndpoint(typeof(ITorviviaInitService), new BasicHttpBinding(), "TorviviaInitService.svc");
            host.Open();
            try
            {
                // More than two chunks, so joining several decrypted chunks is exercised.
                Assert.True(server.Key.Length > 86 * 2);
                Assert.Equal(server.Key, Tool.GetKey(baseUri, out var useDefaultWebProxy));
                Assert.False(useDefaultWebProxy);
                Assert.Equal(server.Key, InitService.GetKey(baseUri));
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void UnreachableServerGivesNoKeyAfterRetryThroughProxy()
        {
            var baseUri = FreeBaseUri();
            // Nothing listens on the released port, so every attempt fails.
            Assert.Null(Tool.GetKey(baseUri, out var useDefaultWebProxy));
            Assert.True(useDefaultWebProxy);
            Assert.Null(InitService.GetKey(baseUri));
            Assert.True(InitService.UseDefaultWebProxy);
        }
    }
}
