/*
 * Holds a server's name, address and optional public key as a data contract; name and address are
 * marked required when serialized, while the public key may be left unset.
 */
using System;
using System.Runtime.Serialization;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Represents the id of Torvivia server.
    /// </summary>
    [DataContract]
    internal sealed class TorviviaServerId
    {
        internal TorviviaServerId(string name, Uri url)
        {
            this.Name = name;
            this.Url = url;
        }

        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        [DataMember(IsRequired = true)]
        public Uri Url { get; set; }

        [DataMember]
        public string PublicKey { get; set; }
    }
}
