/*
 * Pairs a content Guid with a ContentType and converts implicitly both ways to Guid. A bare Guid
 * converts with ContentType set to All, and ordering compares only the Guid.
 */
#region Using

using System;
using System.Diagnostics.CodeAnalysis;

#endregion

namespace Torvivia.WindowsClient
{
    [JetBrains.Annotations.PublicAPI, SuppressMessage("ReSharper", "ImpureMethodCallOnReadonlyValueField")]
    public struct ContentId : IComparable<ContentId>
    {
        internal readonly Guid Id;

        internal readonly TorviviaServiceReference.ContentType ContentType;

        internal ContentId(Guid id, TorviviaServiceReference.ContentType contentType = TorviviaServiceReference.ContentType.All)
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
            return new ContentId(id);
        }

        /// <summary>
        /// ContentType plays no part, so two ids with the same Guid but different types compare as
        /// 0.
        /// </summary>
        public int CompareTo(ContentId other)
        {
            return Id.CompareTo(other.Id);
        }
    }
}
