// Stands in for the document-management server, which can't be had: its init service, which hands
// the client the server key (InitLib's key exchange: the key string in chunks, each encrypted with
// RSA-OAEP under the public key the client sends).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using Torvivia.InitLib.TorviviaInitServiceReference;

namespace Torvivia.ServerStandIn
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    internal sealed class InitService : ITorviviaInitService
    {
        /// <summary>
        /// OAEP with SHA-1 leaves 2 * 20 + 2 bytes of a block for padding: 86 bytes with the
        /// client's 1024-bit key.
        /// </summary>
        private const int OaepOverhead = 42;

        internal readonly string ServerKey;
        private readonly int _maxUploadSize;

        internal InitService(string serverKey, int maxUploadSize)
        {
            ServerKey = serverKey;
            _maxUploadSize = maxUploadSize;
        }

        public InitValue Get(InitArg arg)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(Encoding.UTF8.GetString(arg.Data));
                var chunk = rsa.KeySize / 8 - OaepOverhead;
                var bytes = Encoding.UTF8.GetBytes(ServerKey);
                var blocks = new List<byte[]>();
                for (var i = 0; i < bytes.Length; i += chunk)
                    blocks.Add(rsa.Encrypt(bytes.Skip(i).Take(chunk).ToArray(), true));
                return new InitValue { Data = blocks.ToArray() };
            }
        }

        /// <summary>
        /// The stand-in has no maintenance times.
        /// </summary>
        public string GetMaintenanceMessage()
        {
            return null;
        }

        public long GetServerTimeUTC()
        {
            return DateTime.UtcNow.Ticks;
        }

        public int GetMaxUploadSize()
        {
            return _maxUploadSize;
        }
    }
}
