using Torvivia.ClientExceptions;
using System;
using System.Drawing;
using JetBrains.Annotations;
using System.IO;
using System.Drawing.Imaging;
using System.Linq;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Base class for all images from common or group specific image resources.
    /// (<see cref="TorviviaImageWrapper"/> should be first choice.
    /// Simple inheritation mode: see <see cref="CommonImage"/>.)
    /// </summary>
    public abstract class ImageBase
    {
        /// <summary>
        /// Key to identify the image.
        /// </summary>
        public readonly string Key;
        /// <summary>Thunk to get source image from where it is not cached (always new), here from resources.</summary>
        [NotNull] private readonly Func<Bitmap> _getResourceImage;
        // ReSharper disable once InconsistentNaming
        private readonly string _extension;
        /// <summary>
        /// Volatile so the unlocked first null check in CachedImage sees an image that another
        /// thread has fully published.
        /// </summary>
        private volatile MemCachedImage _memCachedImage;
        private readonly object _sync = new object();

        /// <summary>Folder path from where image was fetched.</summary>
        protected abstract string ImageFolder { get; }
        /// <summary>Common- or group folder.</summary>
        protected abstract string FolderName { get; }

        /// <summary>Image obtained from common or group specific resources.</summary>
        protected ImageBase([NotNull]string filename, [NotNull]Func<Bitmap> getResourceImage, string extension = ".png")
        {
            Key = filename;
            _getResourceImage = getResourceImage;
            _extension = extension;
        }

        /// <summary>Getted from common or group folder.</summary>
        /// <exception cref="ArgumentNullException"><paramref name="memCachedImage" /> or <paramref name="key" /> is <see langword="null" />.</exception>
        protected ImageBase([NotNull]MemCachedImage memCachedImage, [NotNull]string key)
        {
            if (memCachedImage == null) throw new ArgumentNullException("memCachedImage");
            if (key == null) throw new ArgumentNullException("key");
            _memCachedImage = memCachedImage;
            Key = key;
        }

        /// <summary>Prepared for display.</summary>
        /// <exception cref="ArgumentNullException"><paramref name="baseImage" />, <paramref name="overlayImage" /> or <paramref name="key" /> is <see langword="null" />.</exception>
        protected ImageBase([NotNull]ImageBase baseImage, [NotNull]ImageBase overlayImage, ContentAlignment contentAlignment, [NotNull]string key)
        {
            if (baseImage == null) throw new ArgumentNullException("baseImage");
            if (overlayImage == null) throw new ArgumentNullException("overlayImage");
            if (key == null) throw new ArgumentNullException("key");
            _memCachedImage = MemCachedImage.Get(baseImage.CachedImage, overlayImage.CachedImage, contentAlignment);
            Key = key;
        }

        public bool ImageEquals(ImageBase other)
        {
            return other != null && CachedImage.ImageEquals(other.CachedImage);
        }

        /// <summary>
        /// Get image and hold them in memory cache. When failing, try resource image cache.
        /// </summary>
        /// <exception cref="TorviviaClientException">Common or group resource image not found.</exception>
        [NotNull]
        private MemCachedImage CachedImage
        {
            get
            {
                // Double-checked locking: the outer check avoids the lock once the image is
                // cached, and the inner check stops two threads from both loading it.
                if (_memCachedImage == null)
                {
                    lock (_sync)
                    {
                        if (_memCachedImage == null)
                        {
                            string filename;
                            // If building the path throws, for example because of bad path
                            // characters or a folder getter that throws as in CombinedImage, that
                            // is treated as no file, and the built-in resource is used instead.
                            try
                            {
                                filename = Path.Combine(ImageFolder, Key + _extension);
                            }
                            catch
                            {
                                filename = null;
                            }
                            var cachedImage = filename != null ? MemCachedImage.Get(filename) : null;
                            // The file on disk wins; the resource bitmap is the fallback, so a
                            // file in the folder overrides the built-in image.
                            if (cachedImage == null)
                            {
                                try
                                {
                                    cachedImage = MemCachedImage.Get(_getResourceImage(),
                                                    FolderName + " resource image '" + Key + "'");
                                }
                                catch (Exception ex)
                                {
                                    // The resource fallback is the last chance, so its failure is
                                    // wrapped with the folder name and key for diagnosis.
                                    throw new TorviviaClientException(ex, string.Format(
                                                    "Error getting {0} image '{1}' from resources", FolderName, Key),
                                                    true);
                                }
                            }
                            _memCachedImage = cachedImage;
                        }
                    }
                }
                return _memCachedImage;
            }
        }

        /// <summary>
        /// Get image and hold them in memory cache. When failing, try resource image cache.
        /// </summary>
        /// <exception cref="TorviviaClientException">Common or group resource image not found.</exception>
        [NotNull]
        internal Image Image
        {
            get
            {
                return CachedImage.Image;
            }
        }
        /// <summary>
        /// Get image and hold them in memory cache. When failing, try resource image cache.
        /// </summary>
        /// <exception cref="TorviviaClientException">Common or group resource image not found.</exception>
        [NotNull]
        internal Image GetImage()
        {
            return CachedImage.Image;
        }

        /// <summary>Remove image from memory cache.</summary>
        internal void Remove()
        {
            CachedImage.Remove();
        }
    }

    /// <summary>
    /// Prepared images for display.
    /// <see cref="ImageBase"/>
    /// </summary>
    public class CombinedImage : ImageBase
    {
        /// <summary>
        /// Pixel width of this image, used by GetWidth when an already combined image is combined
        /// again.
        /// </summary>
        readonly int _width;

        /// <summary>Used for first horizontal concatenation level.</summary>
        private CombinedImage(int width, Image image, string key)
            : base(MemCachedImage.Get(image, key, ImageFormat.Png, false), key)
        {
            _width = width;
        }

        /// <summary>Used for second and third horizontal concatenation level.</summary>
        /// <exception cref="ArgumentNullException"><paramref name="overlayImage" /> is <see langword="null" />.</exception>
        private CombinedImage([NotNull]CombinedImage baseImage, [NotNull]ImageBase overlayImage, ContentAlignment contentAlignment)
            : base(baseImage, overlayImage, contentAlignment, string.Format("({0}) + ({1})", baseImage.Key, overlayImage.Key))
        {
            // Overlaying images does not change the width; the blank bitmap the chain starts from
            // sets it.
            _width = baseImage._width;
        }

        // ReSharper disable UnusedParameter.Local, UnusedMember.Local, UnusedParameter.Local
        /// <remarks>
        /// Neither handling external images, nor possibility of group specific override needed.
        /// <see cref="ImageBase"/>
        /// </remarks>
        /// <exception cref="InvalidOperationException">not supported</exception>
        protected override string ImageFolder
        {
            get { throw new InvalidOperationException(); }
        }
        /// <remarks>
        /// Neither handling external images, nor possibility of group specific override needed.
        /// See <see cref="TorviviaImageWrapper"/>.
        /// </remarks>
        /// <exception cref="InvalidOperationException">not supported</exception>
        protected override string FolderName
        {
            get { throw new InvalidOperationException(); }
        }
        // ReSharper restore UnusedParameter.Local, UnusedMember.Local


        #region Combine images horizontally

        // ReSharper disable UnusedMember.Local
        private static readonly object Sync = new object();
        /// <summary>
        /// Keyed by size, so each width and height gets one shared blank that is never rebuilt.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, CombinedImage> BlanksCache =
            new System.Collections.Generic.Dictionary<string, CombinedImage>();
        // ReSharper restore UnusedMember.Local

        /// <summary>
        /// Cache blank image, because changing simultaneously can crash bitmap unexpectedly.
        /// </summary>
        private static CombinedImage GetBlank(int width, int height)
        {
            CombinedImage blank;
            var key = "Blank " + width + "x" + height + " image";
            lock (Sync)
            {
                if (!BlanksCache.TryGetValue(key, out blank))
                {
                    // create temporary blank bitmap
                    using (var blankBitmap = new Bitmap(width, height))
                    {
                        // The bitmap is disposed when the using block ends, so the cached image
                        // must not keep depending on it after construction.
                        blank = new CombinedImage(width, blankBitmap, key);
                    }
                    BlanksCache[key] = blank;
                }
            }
            return blank;
        }

        /// <summary>Get sum of images width.</summary>
        private static int GetWidth(System.Collections.Generic.IEnumerable<ImageBase> images, int baseSize)
        {
            // Plain images count as baseSize pixels wide, combined ones as their stored width; for
            // example, two plain images and one combined image 48 wide with baseSize 16 give
            // 16+16+48 = 80.
            return System.Linq.Enumerable.Sum(
                       from image in images
                       select image as CombinedImage into ci
                       select ci == null ? baseSize : ci._width);
        }

        /// <summary>Concates images in horizontal <see cref="CombinedImage"/> structure with tree height ascending.</summary>
        public static ImageBase Concat(System.Collections.Generic.IList<ImageBase> images, int baseSize)
        {
            // More than three images are split into groups of three, each group is combined, and
            // the loop runs again on the results until three or fewer remain; for example, 7
            // images become 3 groups, and then one combined image.
            while (true)
            {
                switch (images.Count)
                {
                    case 0:
                        return null;
                    case 1:
                        return images[0];
                    case 2:
                        // Draws the images onto a blank exactly as wide as their summed widths,
                        // placed left and right, so there are no gaps between them.
                        return new CombinedImage(
                            new CombinedImage(GetBlank(GetWidth(images, baseSize), baseSize), images[0],
                                              ContentAlignment.MiddleLeft), images[1], ContentAlignment.MiddleRight);
                    case 3:
                        return new CombinedImage(
                            new CombinedImage(
                                new CombinedImage(GetBlank(GetWidth(images, baseSize), baseSize), images[0],
                                                  ContentAlignment.MiddleLeft), images[1],
                                ContentAlignment.MiddleCenter), images[2], ContentAlignment.MiddleRight);
                }
                // Groups by index divided by 3, so indices 0 to 2, 3 to 5, and so on form groups
                // and left-to-right order is kept.
                var images2 =
                    System.Linq.Enumerable.Select(
                        from img in images.Select((img, ind) => new {img, ind})
                        group img by img.ind / 3,
                        grp => grp.Select(v => v.img).ToArray());
                images = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(images2,
                                                                                      imgs => Concat(imgs, baseSize)));
            }
        }

        #endregion Combine images horizontally
    }

    /// <summary>
    /// Common images <see cref="ImageBase"/>.
    /// </summary>
    internal sealed class CommonImage : ImageBase
    {
        CommonImage(string filename, [NotNull]Func<Bitmap> getResourceImage, string extension = ".png")
            : base(filename, getResourceImage, extension)
        {
        }

        /// <summary>Path of common images.</summary>
        protected override string ImageFolder
        {
            get
            {
                return AppGlobal.ImagesPath;
            }
        }

        /// <summary>Common, non-group specific, images folder name.</summary>
        protected override string FolderName
        {
            get
            {
                return "common";
            }
        }

        internal static readonly CommonImage TorviviaBackground =
            new CommonImage("torvivia_background", () => DefaultCommonImage.TorviviaBackground);
        internal static readonly CommonImage CompVersionLeft =
            new CommonImage("comp_version_left", () => DefaultCommonImage.CompVersionLeft);
        internal static readonly CommonImage CompVersionRight =
            new CommonImage("comp_version_right", () => DefaultCommonImage.CompVersionRight);
        internal static readonly CommonImage Intro =
            new CommonImage("intro", () => DefaultCommonImage.Intro);
        internal static readonly CommonImage LogonBottom =
            new CommonImage("login_bottom", () => DefaultCommonImage.LogonBottom);
        internal static readonly CommonImage LogonDevider =
            new CommonImage("logon_devider", () => DefaultCommonImage.LogonDevider);
        internal static readonly CommonImage LogonLogo =
            new CommonImage("logonlogo", () => DefaultCommonImage.LogonLogo);
        internal static readonly CommonImage LogonTop =
            new CommonImage("login_top", () => DefaultCommonImage.LogonTop);
        internal static readonly CommonImage Waiting =
            new CommonImage("waiting", () => DefaultCommonImage.Waiting, ".gif");
    }
}
