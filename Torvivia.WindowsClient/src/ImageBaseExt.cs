/*
 * Provides a null-tolerant extension that returns the Image held by an ImageBase, or null when
 * absent.
 */
using System.Drawing;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public static class ImageBaseExt
    {
        #region Methods

        internal static Image ToImage([CanBeNull] this ImageBase imageBase)
        {
            return imageBase != null ? imageBase.Image : null;
        }

        #endregion
    }
}
