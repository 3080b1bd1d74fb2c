/*
 * Extension methods for System.Drawing images: resizing, scaling to fit, centering on a fixed
 * canvas, drawing, rotating, counting frames, and converting between images, byte arrays, streams
 * and solid colours. Many results come from saving a temporary bitmap with
 * ImageTool.SaveToMemoryStream and reloading it through ToImage(Stream). The returned image then
 * no longer depends on that bitmap, which is disposed when its using block ends. Loading from a
 * stream retries on OutOfMemoryException after rewinding. Both DrawImage overloads fall back once
 * to the default interpolation mode on that exception.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities
{
    public static class ImageExtensions
    {
        [NotNull, PublicAPI]
        public static Image ResizeTo(this Image image, int size, ImageFormat imageFormat = null)
        {
            // A null source yields a blank size×size bitmap rather than null.
            if (image == null)
                return new Bitmap(size, size);

            // The result is always size×size, so a non-square source is stretched; with no format
            // given, the source's RawFormat is reused.
            using (var resizedImage = new Bitmap(size, size))
            {
                resizedImage.DrawImage(image, new Size(size, size));
                return ImageTool.SaveToMemoryStream(resizedImage, imageFormat ?? image.RawFormat, 65536).ToImage();
            }
        }

        [PublicAPI, ContractAnnotation("image:null=>null; image:notnull=>notnull")]
        public static byte[] ToByteArray(this Image image, ImageFormat imageFormat = null, int capacity = 65536)
        {
            if (image == null)
                return null;

            using (var ms = ImageTool.SaveToMemoryStream(image, imageFormat, capacity))
                return ms.ToArray();
        }

        [PublicAPI, ContractAnnotation("byteArray:null,nullInsteadOfException:true=>null; byteArray:null,nullInsteadOfException:false=>halt")]
        public static Image ToImage(this byte[] byteArray, bool nullInsteadOfException = true, byte retries = 2, byte sleepCentiSeconds = 20)
        {
            if (nullInsteadOfException)
            {
                // Fewer than 8 bytes count as no image without an attempt to decode; in this mode
                // any decoding failure also becomes null.
                if (byteArray == null || byteArray.Length < 8)
                    return null;
            }

            try
            {
                // With nullInsteadOfException false, a null array reaches the MemoryStream
                // constructor, which throws ArgumentNullException, and decoding errors propagate.
                return new MemoryStream(byteArray, false).ToImage(retries, sleepCentiSeconds);
            }
            catch
            {
                if (nullInsteadOfException)
                    return null;

                throw;
            }
        }

        [PublicAPI, ContractAnnotation("stream:null=>null; stream:notnull=>notnull")]
        public static Image ToImage(this Stream stream, byte retries = 2, byte sleepCentiSeconds = 20, bool disposeStreamOnError = true)
        {
            if (stream == null)
                return null;

            long? position;
            try
            {
                // The start position is recorded so that a retry can rewind to it. A stream that
                // cannot seek, or whose Position throws, gets null and is never retried.
                position = stream.CanSeek ? stream.Position : default(long?);
            }
            catch
            {
                position = null;
            }

            try
            {
                for (;;)
                {
                    try
                    {
                        return ImageTool.FromStream(stream, false);
                    }
                    catch (OutOfMemoryException)
                    {
                        // retries counts extra attempts, so with the default 2 decoding runs at
                        // most three times.
                        if (retries-- == 0 || position == null)
                            throw;
                        
                        // The wait is sleepCentiSeconds × 10 + 1 ms, so 20 gives 201 ms. The byte
                        // operands are promoted to int, which caps the wait at 2551 ms.
                        Thread.Sleep(unchecked((sleepCentiSeconds * 10) + 1));
                        var canSeek = true;
                        try
                        {
                            stream.Position = position.Value;
                        }
                        catch
                        {
                            canSeek = false;
                        }

                        // If rewinding fails, the original OutOfMemoryException is rethrown rather
                        // than the seek error.
                        if (!canSeek)
                            throw;
                    }
                }
            }
            catch
            {
                // Any failure, including one rethrown from the retry loop, disposes the caller's
                // stream when disposeStreamOnError is set.
                if (disposeStreamOnError)
                    stream.Dispose();

                throw;
            }
        }

        [PublicAPI, ContractAnnotation("image:null=>null; image:notnull=>notnull")]
        public static Image Copy([CanBeNull]this Image image, ImageFormat imageFormat = null, int streamCapacity = 65536, byte retries = 2, byte sleepCentiSeconds = 20)
        {
            // The round trip through a memory stream gives an independent copy.
            return image == null ? null : ImageTool.SaveToMemoryStream(image, imageFormat, streamCapacity).ToImage(retries, sleepCentiSeconds);
        }

        [PublicAPI, NotNull]
        public static Bitmap ToImage(this Color color, Size size)
        {
            Bitmap bitmap = null;
            try
            {
                bitmap = new Bitmap(size.Width, size.Height);
                using (var graphics = Graphics.FromImage(bitmap))
                    graphics.FillRectangle(color, size);

                return bitmap;
            }
            catch
            {
                // Disposes the partly built bitmap before rethrowing; on success the caller owns
                // the bitmap and must dispose it.
                bitmap.TryDispose();
                throw;
            }
        }

        [PublicAPI, NotNull]
        public static Graphics GetGraphics([NotNull]this Image image, InterpolationMode interpolationMode)
        {
            // The caller must dispose the returned Graphics; it is disposed here only if setting
            // the interpolation mode fails.
            Graphics graphics = null;
            try
            {
                graphics = Graphics.FromImage(image);
                graphics.InterpolationMode = interpolationMode;
                return graphics;
            }
            catch
            {
                graphics.TryDispose();
                throw;
            }
        }

        [PublicAPI]
        public static void DrawImage([NotNull]this Image dest, [NotNull]Image source, Size size, int x = 0, int y = 0, InterpolationMode interpolationMode = InterpolationMode.HighQualityBicubic, bool tryDefaultInterpolationModeOnError = true)
        {
            try
            {
                using (var g = dest.GetGraphics(interpolationMode))
                    g.DrawImage(source, x, y, size.Width, size.Height);
            }
            catch (OutOfMemoryException)
            {
                // The recursive call passes InterpolationMode.Default, so its own catch rethrows
                // and the fallback runs at most once.
                if (interpolationMode == InterpolationMode.Default || !tryDefaultInterpolationModeOnError)
                    throw;
                
                dest.DrawImage(source, size, x, y, InterpolationMode.Default, true);
            }
        }

        [PublicAPI]
        public static void DrawImage([NotNull]this Image dest, [NotNull]Image source, Rectangle rect, InterpolationMode interpolationMode = InterpolationMode.HighQualityBicubic, bool tryDefaultInterpolationModeOnError = true)
        {
            try
            {
                using (var g = dest.GetGraphics(interpolationMode))
                    g.DrawImage(source, rect);
            }
            catch (OutOfMemoryException)
            {
                if (interpolationMode == InterpolationMode.Default || !tryDefaultInterpolationModeOnError)
                    throw;
                
                dest.DrawImage(source, rect, InterpolationMode.Default, true);
            }
        }

        [PublicAPI, ContractAnnotation("image:null=>halt; =>notnull")]
        public static Image ToCenteredImage([NotNull]this Image image, Size size)
        {
            return image.ToCenteredImage(size, ImageFormat.Png);
        }

        [PublicAPI, ContractAnnotation("image:null=>halt; =>notnull")]
        public static Image ToCenteredImage([NotNull]this Image image, Size size, ImageFormat imageFormat)
        {
            if (image == null)
                throw new ArgumentNullException("image");

            if (image.Width <= 0 || image.Height <= 0)
                throw new ArgumentException("Width and height of image must be greater than zero.", "image");

            if (size.Width <= 0 || size.Height <= 0)
                throw new ArgumentOutOfRangeException("size");

            // Fits the image inside size while keeping its aspect ratio, limited by the tighter
            // axis. For example, 200×100 into 100×100 gives widthRatio 0.5 and heightRatio 1.0, so
            // the drawn size is 100×50. Ratios that ApproximatelyEquals treats as equal use size
            // directly.
            var widthRatio = (double)size.Width / image.Width;
            var heightRatio = (double)size.Height / image.Height;
            var imageSize = widthRatio.ApproximatelyEquals(heightRatio) 
                            ? size
                            : widthRatio < heightRatio 
                            ? new Size(size.Width, (int)(image.Height * widthRatio))
                            : new Size((int)(image.Width * heightRatio), size.Height);

            // The image is drawn into the rectangle from size.Center(imageSize) on a canvas of the
            // full size; pixels outside that rectangle keep the new bitmap's initial contents.
            using (var croppedImage = new Bitmap(size.Width, size.Height))
            {
                croppedImage.DrawImage(image, size.Center(imageSize), InterpolationMode.HighQualityBicubic);
                return croppedImage.Copy(imageFormat);
            }
        }

        [PublicAPI, ContractAnnotation("image:null=>halt; =>notnull")]
        public static Image ScaleImage([NotNull]this Image image, int maxWidth, int maxHeight, ImageFormat imageFormat = null)
        {
            if (image == null)
                throw new ArgumentNullException("image");

            if (image.Width <= 0 || image.Height <= 0)
                throw new ArgumentException("Width and height of image must be greater than zero.", "image");

            if (maxWidth <= 0)
                throw new ArgumentOutOfRangeException("maxWidth");

            if (maxHeight <= 0)
                throw new ArgumentOutOfRangeException("maxHeight");

            var widthRatio = (double)maxWidth / image.Width;
            var heightRatio = (double)maxHeight / image.Height;
            // The smaller ratio keeps both sides within the limits and preserves the aspect ratio.
            // It can exceed 1, so small images are enlarged. For example, 400×200 with limits
            // 100×100 gives ratios 0.25 and 0.5, and the result is 100×50.
            var ratio = Math.Min(widthRatio, heightRatio);
            var width = (int)(image.Width * ratio);
            var height = (int)(image.Height * ratio);
            using (var scaledImage = new Bitmap(width, height))
            {
                scaledImage.DrawImage(image, new Size(width, height), interpolationMode : InterpolationMode.HighQualityBicubic);
                return scaledImage.Copy(imageFormat);
            }
        }

        [PublicAPI]
        public static void DrawImageToFile([NotNull]this Image image, [NotNull]string filePath, Size size, ImageFormat imageFormat, InterpolationMode interpolationMode = InterpolationMode.HighQualityBicubic, bool trySaveIfNotResized = false)
        {
            // Saving the original directly is only an attempt. Any failure other than
            // ThreadAbortException falls through to redrawing onto a new bitmap and saving that.
            if (trySaveIfNotResized && image.Size == size)
            {
                try
                {
                    image.Save(filePath, imageFormat);
                    return;
                }
                catch (Exception ex)
                {
                    if (ex is System.Threading.ThreadAbortException)
                        throw;
                }
            }

            using (var dest = new Bitmap(size.Width, size.Height))
            {
                dest.DrawImage(image, size, interpolationMode : interpolationMode);
                dest.Save(filePath, imageFormat);
            }
        }

        [PublicAPI]
        public static int GetPageCount([NotNull]this Image image)
        {
            FrameDimension pageDimension;
            return image.GetPageCount(out pageDimension);
        }

        [PublicAPI]
        public static Image Rotate90([NotNull]this Image img, int angle)
        {
            // Rotates in place and returns the same instance; angles other than 90, 180 and 270
            // leave the image unchanged.
            switch (angle)
            {
                case 90:
                    img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case 180:
                    img.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case 270:
                    img.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
            }

            return img;
        }

        [PublicAPI, ContractAnnotation("image:null=>halt")]
        public static int GetPageCount([NotNull]this Image image, out FrameDimension pageDimension)
        {
            // Counts frames along the image's first listed frame dimension, falling back to Page
            // when HasValues reports none.
            pageDimension = image.FrameDimensionsList.HasValues()
                                ? new FrameDimension(image.FrameDimensionsList[0])
                                : FrameDimension.Page;

            return image.GetFrameCount(pageDimension);
        }
    }
}
