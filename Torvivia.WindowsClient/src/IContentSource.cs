using System;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Handles the creation and storage of a collection of torvivia content paths
    /// given by the ids and page numbers.
    /// </summary>
    public interface IContentSource
    {
        /// <summary>
        /// Text shown to the user for this source.
        /// </summary>
        string Caption { get; }

        /// <summary>
        /// Pass reset as true to start iterating from the beginning again.
        /// </summary>
        GetNextContentResponse GetNext(bool reset = false);
    }

    /// <summary>
    /// Creates a content source.
    /// </summary>
    /// <param name="skippedContentId">The id of a content which should be skipped.</param>
    /// <returns>the content source.</returns>
    public delegate IContentSource ContentSourceCreator(Guid skippedContentId);
}
