/*
 * Provides a cached Images48 for a file extension from the system's 48-pixel icon. Unlike the 16
 * and 32 variants it takes no default. A missing icon, a failed lookup or a null converted
 * extension all give null to the caller. Lookup and caching happen under one lock.
 */
using System.Collections.Generic;
using System.Drawing;

using ZALVITRO.Utilities;

using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Creates a cached <see cref="Images48" /> instance based a file extension.
    /// </summary>
    [PublicAPI]
    internal static class SystemIcon48
    {
        /// <summary>
        /// Gets a 48x48 logical 'extra large' icon for the given <b>extension</b>.
        /// Returns <b>null</b> if no icon is found.
        /// </summary>
        [Pure]
        [CanBeNull]
        public static Images48 Get([CanBeNull] string extension)
        {
            extension = FileExtensions.ConvertFileExtension(extension, true, true);

            Images48 img48 = null;

            if (extension != null)
                lock (Sync)
                    if (!Cache.TryGetValue(extension, out img48))
                    {
                        Icon icon = null;

                        try
                        {
                            // The icon is requested at LargeIcon48 size, and the description
                            // passed to MemCachedImage.Get names the extension.
                            if ((icon = FileTool.GetIconForExtension(extension, null, FileTool.IconSize.LargeIcon48)) != null)
                                using (var smallImage = icon.ToBitmap())
                                    img48 = new Images48(MemCachedImage.Get(smallImage,
                                                                            "48x48 icon for file extension '" + extension + "'"),
                                                         "Ext: " + extension);
                        }
                        catch
                        {
                            // A failed lookup ends in the same null as a missing icon.
                            img48 = null;
                        }
                        finally
                        {
                            icon.TryDispose();
                        }

                        // Null is cached as well, so an extension without an icon costs only one
                        // lookup.
                        Cache[extension] = img48;
                    }

            // Null here means no icon, so callers need their own fallback.
            return img48;
        }

        private static readonly object Sync = new object();
        private static readonly Dictionary<string, Images48> Cache = new Dictionary<string, Images48>();
    }
}
