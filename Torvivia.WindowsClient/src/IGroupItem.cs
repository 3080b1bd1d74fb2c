using System;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Interface for items placed within a group.
    /// </summary>
    internal interface IGroupItem : IToolboxItem
    {
        /// <summary>
        /// Id of the group that contains the item.
        /// </summary>
        Guid GroupId { get; }
    }
}
