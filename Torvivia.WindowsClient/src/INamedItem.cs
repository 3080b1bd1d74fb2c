using System;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Interface for items with GUID and name.
    /// </summary>
    public interface INamedItem : IIdItem
    {
        /// <summary>
        /// Gets the item name.
        /// </summary>
        [LocalizationRequired]
        String Name { get; }

        /// <summary>
        /// Icon at 16x16 pixels.
        /// </summary>
        Images16 Image16();

        /// <summary>
        /// Icon at 32x32 pixels; withOverlay adds a status overlay.
        /// </summary>
        Images32 Image32(Boolean withOverlay = false);
    }
}
