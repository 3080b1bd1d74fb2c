/*
 * Looks up the system's small icon for a file extension and caches the result as an Images16 per
 * converted extension. The first request for an extension asks FileTool for the icon while holding
 * the lock, so concurrent lookups wait instead of repeating the work. Later requests read only the
 * dictionary.
 */
using System.Collections.Generic;
using System.Drawing;

using ZALVITRO.Utilities;

using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Creates a cached <see cref="Images16" /> instance based a file extension.
    /// </summary>
    [PublicAPI]
    internal static class SystemIcon16
    {
        /// <summary>
        /// Gets a 16x16 logical 'small' icon for the given file <b>extension</b>.
        /// Returns the <b>defaultImage</b> if no icon is found.</summary>
        [Pure]
        [CanBeNull]
        public static Images16 Get([CanBeNull] string extension, [CanBeNull] Images16 defaultImage = null)
        {
            // The converted extension is the cache key; when conversion gives null, the cache is
            // skipped and defaultImage is returned.
            extension = FileExtensions.ConvertFileExtension(extension, true, true);

            Images16 img16 = null;

            if (extension != null)
                lock (Sync)
                    if (!Cache.TryGetValue(extension, out img16))
                    {
                        Icon icon = null;

                        try
                        {
                            if ((icon = FileTool.GetIconForExtension(extension, null, FileTool.IconSize.SmallIcon16)) != null)
                                using (var smallImage = icon.ToBitmap())
                                    img16 = new Images16(MemCachedImage.Get(smallImage,
                                                                            "16x16 icon for file extension '" + extension + "'"),
                                                         "Ext: " + extension);
                        }
                        catch
                        {
                            // Any failure is treated like a missing icon.
                            img16 = null;
                        }
                        finally
                        {
                            icon.TryDispose();
                        }

                        // Null results are cached too, so an extension without an icon is not
                        // looked up again. The default is never stored, so each caller's own
                        // default applies.
                        Cache[extension] = img16;
                    }

            return img16 ?? defaultImage;
        }

        private static readonly object Sync = new object();
        private static readonly Dictionary<string, Images16> Cache = new Dictionary<string, Images16>();
    }
}
