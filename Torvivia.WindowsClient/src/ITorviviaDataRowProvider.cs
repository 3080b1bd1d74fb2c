using System;
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Interface for an torvivia data row provider.
    /// </summary>
    public interface ITorviviaDataRowProvider : IDataRowProvider
    {
        /// <summary>
        /// True when the provider's columns cannot be edited.
        /// </summary>
        Boolean ReadonlyColumns { get; }

        BranchInfo BranchInfo { get; }

        TorviviaContentDataViewType ViewType { get; }

        /// <summary>
        /// Gets the content source for the toolbox item.
        /// </summary>
        /// <param name="skippedContentId">The id of a content which should be skipped.</param>
        /// <returns>The content source or null if this is not possible.</returns>
        [CanBeNull]
        IContentSource GetContentSource(Guid skippedContentId);
    }
}
