using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace ZALVITRO.Utilities
{
    public static class ImageTool
    {
        /// <summary>
        /// Encodes the image into a new stream positioned at its start. Without a format, or one that
        /// has no encoder (an image made in memory), PNG is written.
        /// </summary>
        [NotNull, PublicAPI]
        public static MemoryStream SaveToMemoryStream([NotNull] Image image, [CanBeNull] ImageFormat imageFormat, int capacity)
        {
            var format = imageFormat ?? image.RawFormat;
            if (!ImageCodecInfo.GetImageEncoders().Any(codec => codec.FormatID == format.Guid))
                format = ImageFormat.Png;

            var stream = new MemoryStream(capacity);
            try
            {
                image.Save(stream, format);
                stream.Position = 0;
                return stream;
            }
            catch
            {
                stream.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Decodes an image that keeps reading from the stream, so the stream must stay open while the
        /// image lives.
        /// </summary>
        [NotNull, PublicAPI]
        public static Image FromStream([NotNull] Stream stream, bool useEmbeddedColorManagement)
        {
            return Image.FromStream(stream, useEmbeddedColorManagement);
        }

        /// <summary>
        /// A new image of the base image's size with the overlay drawn at the position; a null overlay
        /// gives a copy.
        /// </summary>
        [NotNull, PublicAPI]
        public static Image OverlayImage([NotNull] this Image baseImage, [CanBeNull] Image overlay, ContentAlignment position)
        {
            return OverlayImage(baseImage, new[] { new OverlayImage(overlay, position) });
        }

        [NotNull, PublicAPI]
        public static Image OverlayImage([NotNull] this Image baseImage, [CanBeNull] OverlayImage[] overlays)
        {
            var result = new Bitmap(baseImage.Width, baseImage.Height);
            using (var g = Graphics.FromImage(result))
            {
                g.DrawImage(baseImage, 0, 0, baseImage.Width, baseImage.Height);
                foreach (var overlay in overlays ?? Empty<OverlayImage>.Array)
                {
                    if (overlay.Image != null)
                        g.DrawImage(overlay.Image, GetPosition(result.Size, overlay.Image.Size, overlay.Position));
                }
            }
            return result;
        }

        private static Rectangle GetPosition(Size outer, Size inner, ContentAlignment position)
        {
            int x, y;
            switch (position)
            {
                case ContentAlignment.TopLeft: case ContentAlignment.MiddleLeft: case ContentAlignment.BottomLeft:
                    x = 0;
                    break;
                case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight:
                    x = outer.Width - inner.Width;
                    break;
                default:
                    x = (outer.Width - inner.Width) / 2;
                    break;
            }
            switch (position)
            {
                case ContentAlignment.TopLeft: case ContentAlignment.TopCenter: case ContentAlignment.TopRight:
                    y = 0;
                    break;
                case ContentAlignment.BottomLeft: case ContentAlignment.BottomCenter: case ContentAlignment.BottomRight:
                    y = outer.Height - inner.Height;
                    break;
                default:
                    y = (outer.Height - inner.Height) / 2;
                    break;
            }
            return new Rectangle(new Point(x, y), inner);
        }

        /// <summary>
        /// The most frequent colour of the mostly opaque pixels, or the default colour if there are none.
        /// </summary>
        [PublicAPI]
        public static Color GetDominantColor([CanBeNull] this Image image, Color defaultColor)
        {
            if (image == null)
                return defaultColor;

            var counts = new Dictionary<int, int>();
            using (var bitmap = new Bitmap(image))
            {
                for (var y = 0; y < bitmap.Height; y++)
                {
                    for (var x = 0; x < bitmap.Width; x++)
                    {
                        var color = bitmap.GetPixel(x, y);
                        if (color.A < 128)
                            continue;
                        var argb = Color.FromArgb(color.R, color.G, color.B).ToArgb();
                        int count;
                        counts.TryGetValue(argb, out count);
                        counts[argb] = count + 1;
                    }
                }
            }
            return counts.Count == 0 ? defaultColor : Color.FromArgb(counts.OrderByDescending(pair => pair.Value).First().Key);
        }

        /// <summary>
        /// Mixes the colour with white; brightness 0 keeps it, 255 gives white.
        /// </summary>
        [PublicAPI]
        public static Color GetBrightColor(this Color color, byte brightness)
        {
            Func<byte, int> brighten = c => c + ((255 - c) * brightness / 255);
            return Color.FromArgb(color.A, brighten(color.R), brighten(color.G), brighten(color.B));
        }

        /// <summary>
        /// The image of the file centred on a transparent square of its longer side, or null if the
        /// file can't be read as an image.
        /// </summary>
        [PublicAPI, CanBeNull]
        public static Image QuadraticImageFromFile([NotNull] string path)
        {
            try
            {
                using (var image = Image.FromFile(path))
                {
                    var side = Math.Max(image.Width, image.Height);
                    return image.ToCenteredImage(new Size(side, side));
                }
            }
            catch (Exception ex)
            {
                if (ex is System.Threading.ThreadAbortException)
                    throw;
                return null;
            }
        }
    }
}
