/*
 * Flag set of item kinds, serialized by data contract; kinds combine by OR and are tested bit by
 * bit.
 */
using System;
using System.Runtime.Serialization;

namespace GarleVia
{
    [DataContract(Name = "ContentType", Namespace = "http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [Flags]
    public enum ContentType : byte
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        User = 1,
        [EnumMember]
        Group = 8,
        [EnumMember]
        Magnet = 16,
        [EnumMember]
        Stamp = 32,
        [EnumMember]
        Content = 64,

        /// <summary>
        /// All equals 1 | 8 | 16 | 32 | 64 = 121; a new kind stays out of All unless it is added
        /// here.
        /// </summary>
        [EnumMember]
        All = User | Group | Magnet | Stamp | Content
    }
}
