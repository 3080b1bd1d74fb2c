/*
 * Keeps an image as its encoded bytes, or as a base and overlay pair, keyed by a source string,
 * and hands out decoded Image objects from a per-thread cache. The Image property runs
 * UpdateIfNeccessary, which first applies pending removals. It then decodes or re-composes when
 * the thread has no cached entry, or when the source's shared refresh stamp is newer than the one
 * this thread last used. Remove and the Get factories with overwriteCache set write those stamps,
 * so threads reload the source on their next access.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Imaging;
using GarleVia;
using Torvivia.ClientExceptions;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public sealed class MemCachedImage
    {
        /// <summary>
        /// Each thread decodes and holds its own Image objects; only MustUpdate and Removed, each
        /// behind its own lock, are shared across threads.
        /// </summary>
        [NotNull][ThreadStatic]
        private static Dictionary<string, Image> _imageCache;
        [NotNull][ThreadStatic] 
        private static Dictionary<string, long> _updated;
        [NotNull]
        private static readonly object UpdateSync = new object();
        [NotNull] private static readonly Dictionary<string, long> MustUpdate = new Dictionary<string, long>();
        [NotNull] private static readonly object RemoveSync = new object();
        [NotNull] private static readonly List<string> Removed = new List<string>();

        [CanBeNull] private readonly byte[] _bytes;
        [NotNull] private readonly string _originalSource;
        [NotNull] private readonly MemCachedImage _baseImage;
        [NotNull] private readonly MemCachedImage _overlayImage;
        private readonly ContentAlignment _contentAlignment;

        /// <summary>
        /// Created lazily because a ThreadStatic field initializer would run only on the thread
        /// that initializes the type, leaving the field null on other threads.
        /// </summary>
        [NotNull]
        private static Dictionary<string, Image> ImageCache
        {
            get { return _imageCache ?? (_imageCache = new Dictionary<string, Image>()); }
        }

        [NotNull]
        private static Dictionary<string, long> Updated
        {
            get { return _updated ?? (_updated = new Dictionary<string, long>()); }
        }

        private MemCachedImage([NotNull] byte[] bytes, [NotNull] string originalSource)
        {
            if (originalSource == null) throw new ArgumentNullException("originalSource");
            _bytes = bytes;
            _originalSource = originalSource;
            // Creating an instance for a source takes that source off the pending removal list.
            lock (RemoveSync)
                Removed.RemoveBinary(_originalSource);
        }
        private MemCachedImage([NotNull] MemCachedImage baseImage, [NotNull] MemCachedImage overlayImage, ContentAlignment contentAlignment)
        {
            _baseImage = baseImage;
            _overlayImage = overlayImage;
            _contentAlignment = contentAlignment;
            // A composite's cache key combines both parts' sources and the alignment, so equal
            // combinations share one cache entry.
            _originalSource = string.Format("base: ({0}), overay: ({1}), alignment: {2}",
                                            _baseImage._originalSource, _overlayImage._originalSource, 
                                            _contentAlignment);
            lock (RemoveSync)
                Removed.RemoveBinary(_originalSource);
        }

        private bool UpdateIfNeccessary(out Image img)
        {
            // Pending removals are applied to this thread's cache and then cleared; other threads
            // reload those sources through the refresh stamp that Remove sets.
            lock (RemoveSync)
            {
                foreach (var removing in Removed)
                    ImageCache.Remove(removing);
                Removed.Clear();
            }

            if (_baseImage != null)
            {
                Image bi, oi;
                // The single | makes both parts refresh even when the first already changed. A
                // change in either part, or a missing cached composite, rebuilds the overlay.
                if (_baseImage.UpdateIfNeccessary(out bi) | _overlayImage.UpdateIfNeccessary(out oi) ||
                    !ImageCache.TryGetValue(_originalSource, out img))
                {
                    ImageCache[_originalSource] = img = ImageTool.OverlayImage(bi, oi, _contentAlignment);
                    return true;
                }
                return false;
            }

            long updateStamp;
            lock (UpdateSync)
                MustUpdate.TryGetValue(_originalSource, out updateStamp);

            long updatedStamp;
            // With no refresh stamp both values stay 0, so only a missing cache entry triggers
            // decoding.
            if (updateStamp > 0) Updated.TryGetValue(_originalSource, out updatedStamp);
            else updatedStamp = 0;

            // Example: Remove writes stamp T. A thread whose Updated entry is older or absent sees
            // updatedStamp < T, decodes again and records T, so on its next call the stamps are
            // equal and the cached image is used.
            if (updatedStamp < updateStamp || !ImageCache.TryGetValue(_originalSource, out img))
            {
                // If a forced refresh fails to decode, the stale entry is dropped rather than
                // kept.
                img = GetImage(_bytes, _originalSource);
                if (img != null)
                    ImageCache[_originalSource] = img;
                else if (updatedStamp < updateStamp)
                    ImageCache.Remove(_originalSource);
                Updated[_originalSource] = updateStamp;
                return true;
            }
            return false;
        }

        [NotNull]
        internal Image Image
        {
            get
            {
                Image img;
                UpdateIfNeccessary(out img);
                // When decoding failed, a new 1×1 bitmap is returned; it is not cached, so each
                // such call creates another one.
                return img ?? new Bitmap(1, 1);
            }
        }

        /// <summary>
        /// Queues the source for eviction from the cache of whichever thread next runs
        /// UpdateIfNeccessary. It also stamps the source with the current ticks, so other threads
        /// reload it on their next access.
        /// </summary>
        internal void Remove()
        {
            lock (RemoveSync)
                Removed.InsertBinaryIfNotExists(_originalSource);
            lock (UpdateSync)
                MustUpdate[_originalSource] = DateTime.Now.Ticks;
        }

        /// <summary>
        /// Composites compare their alignment and both parts recursively, so a composite against a
        /// plain image gives false once ImageEquals receives the null base. Plain images compare
        /// their bytes.
        /// </summary>
        internal bool ImageEquals(MemCachedImage other)
        {
            if (other != null)
                return _baseImage != null 
                    ? _contentAlignment == other._contentAlignment && _baseImage.ImageEquals(other._baseImage) &&
                       _overlayImage.ImageEquals(other._overlayImage)
                    : ArrayTool.Equals(_bytes, other._bytes);
            return false;
        }

        [CanBeNull]
        private static Image GetImage([CanBeNull] byte[] bytes, [NotNull] string originalSource)
        {
            try
            {
                return ZALVITRO.Utilities.ImageExtensions.ToImage(bytes, !Program.ExecutionMode, 5, 20);
            }
            catch (Exception ioex)
            {
                new TorviviaClientException(ioex, "Error creating image from byte array. Image source: " + originalSource, true);
                return null;
            }
        }

        /// <summary>
        /// Decodes the file's bytes once, only to check that they form an image, and disposes that
        /// result. Any exception while reading or decoding gives null.
        /// </summary>
        [CanBeNull]
        internal static MemCachedImage Get([NotNull] string imagePath)
        {
            try
            {
                var bytes = FileTool.GetBytesFromFile(imagePath);
                using (var img = GetImage(bytes, imagePath))
                    return img != null ? new MemCachedImage(bytes, imagePath) : null;
            }
            catch (Exception ioex)
            {
                if (Program.ExecutionMode)
                    new TorviviaClientException(ioex, "Error getting image from file: " + imagePath, true);
                return null;
            }
        }

        [NotNull]
        internal static MemCachedImage Get([NotNull] Image img, [NotNull] string originalSource, ImageFormat format = null, bool overwriteCache = false)
        {
            if (img == null) throw new ArgumentNullException("img");
            // The stamp forces threads that already cached this source to reload it. Here
            // overwriteCache defaults to false, while the byte overload defaults to true.
            if (overwriteCache)
                lock (UpdateSync)
                    MustUpdate[originalSource] = DateTime.Now.Ticks;
            return new MemCachedImage(img.ToByteArray(format), originalSource);
        }

        [CanBeNull]
        internal static MemCachedImage Get([CanBeNull] byte[] bytes, [NotNull] string originalSource, bool overwriteCache = true)
        {
            // Null bytes, or bytes that do not decode, give null. The trial image is disposed and
            // only the bytes are kept.
            if (bytes != null)
                using (var img = bytes.ToImage(true, 2, 20))
                    if (img != null)
                    {
                        if (overwriteCache)
                            lock (UpdateSync)
                                MustUpdate[originalSource] = DateTime.Now.Ticks;
                        return new MemCachedImage(bytes, originalSource);
                    }
            return null;
        }

        internal static MemCachedImage Get([NotNull] MemCachedImage baseImage, [NotNull] MemCachedImage overlayImage, ContentAlignment contentAlignment)
        {
            if (baseImage == null) throw new ArgumentNullException("baseImage");
            if (overlayImage == null) throw new ArgumentNullException("overlayImage");
            return new MemCachedImage(baseImage, overlayImage, contentAlignment);
        }
    }
}
