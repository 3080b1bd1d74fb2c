/*
 * Caches one Images32 per converted file extension, built from the system's 32-pixel icon for that
 * extension. The lock covers both the dictionary and the FileTool lookup. As a result, the first
 * request for an extension does the work and later requests only read the cache.
 */
using System.Collections.Generic;
using System.Drawing;

using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Creates a cached <see cref="Images32"/> instance based a file extension.
    /// </summary>
    [PublicAPI]
    internal static class SystemIcon32
    {
        /// <summary>
        /// Gets a 32x32 logical 'large' icon for the given <b>extension</b>.
        /// Returns the <b>defaultImage</b> if no icon is found.
        /// </summary>
        [Pure]
        [CanBeNull]
        public static Images32 Get([CanBeNull] string extension, [CanBeNull] Images32 defaultImage = null)
        {
            // A null key after conversion bypasses the cache, so the call simply yields
            // defaultImage.
            extension = FileExtensions.ConvertFileExtension(extension, true, true);

            Images32 img32 = null;

            if (extension != null)
                lock (Sync)
                    if (!Cache.TryGetValue(extension, out img32))
                    {
                        Icon icon = null;

                        try
                        {
                            // The bitmap made from the icon is disposed once MemCachedImage.Get
                            // has been given it; the icon itself is released in the finally block.
                            if ((icon = FileTool.GetIconForExtension(extension, null, FileTool.IconSize.MediumIcon32)) != null)
                                using (var smallImage = icon.ToBitmap())
                                    img32 = new Images32(MemCachedImage.Get(smallImage,
                                                                            "32x32 icon for file extension '" + extension + "'"),
                                                         "Ext: " + extension);
                        }
                        catch
                        {
                            img32 = null;
                        }
                        finally
                        {
                            icon.TryDispose();
                        }

                        // A failed or empty lookup is stored as null, which later calls treat as a
                        // hit and answer with their own defaultImage.
                        Cache[extension] = img32;
                    }

            return img32 ?? defaultImage;
        }
        
        private static readonly object Sync = new object();
        private static readonly Dictionary<string, Images32> Cache = new Dictionary<string, Images32>();
    }
}
