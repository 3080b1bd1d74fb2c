using System.Drawing;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Interface for items that provide an image with 160x160px.
    /// </summary>
    public interface IImageItem
    {
        /// <summary>
        /// Returns the large preview image; FillContentListView uses it in Preview mode.
        /// </summary>
        Image Image160();
    }
}
