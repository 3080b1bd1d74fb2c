using System;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Interface for clipboard items.
    /// </summary>
    internal interface IClipboardItem : IToolboxItem
    {
        /// <summary>
        /// Group id that the clipboard entry belongs to.
        /// </summary>
        Guid ClipboardGroupId { get; }

        ClipboardItemType ClipboardItemType { get; }
    }
}
