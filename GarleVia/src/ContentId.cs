/*
 * Serializable identifier that pairs a Guid with a content type and converts implicitly to and
 * from a bare Guid. A Guid converted in takes ContentType.All, and converting out drops the type.
 */
using System;
using System.Runtime.Serialization;

namespace GarleVia
{
    [DataContract]
    public struct ContentId : IComparable<ContentId>
    {
        [DataMember(IsRequired = true)]
        public readonly Guid Id;
        [DataMember(IsRequired = true)]
        public readonly ContentType ContentType;

        public ContentId(Guid id, ContentType contentType = ContentType.All)
        {
            Id = id;
            ContentType = contentType;
        }

        public static implicit operator Guid(ContentId contentId)
        {
            return contentId.Id;
        }

        public static implicit operator ContentId(Guid id)
        {
            return new ContentId(id, ContentType.All);
        }

        /// <summary>
        /// Ordering compares only the Guid, so two ids that differ only in content type compare as
        /// equal.
        /// </summary>
        public int CompareTo(ContentId other)
        {
            return Id.CompareTo(other.Id);
        }
    }
}
