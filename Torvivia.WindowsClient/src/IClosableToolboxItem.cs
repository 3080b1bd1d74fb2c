using System;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Interface for toolbox items, that can be removed within the navigator after closing.
    /// </summary>
    internal interface IClosableToolboxItem : IToolboxItem
    {
        /// <summary>
        /// Returns whether the item was actually closed.
        /// </summary>
        Boolean Close();
    }
}
