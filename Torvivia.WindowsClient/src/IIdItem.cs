using System;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Interface for items that have a GUID as ID.
    /// </summary>
    public interface IIdItem
    {
        /// <summary>
        /// Gets the item id.
        /// </summary>
        Guid Id { get; }
    }
}
