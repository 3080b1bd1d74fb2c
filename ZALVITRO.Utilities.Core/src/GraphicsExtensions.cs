/*
 * Extension helpers for System.Drawing: drawing a frame, an image or a filled area on a Graphics,
 * deriving new rectangles by centering, trimming, cropping or spanning two points, unpacking a
 * point from an IntPtr, converting fonts and colors to and from invariant strings, and scaling
 * sizes to a maximum side. The methods are stateless; the only shared state is the two
 * TypeConverter instances fetched once through TypeDescriptor.
 */
namespace ZALVITRO.Utilities
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using JetBrains.ReSharper.Annotations;

    public static class GraphicsExtensions
    {
        /// <summary>
        /// Converters obtained once and reused by the string conversion methods, which call them
        /// with the invariant culture so strings round-trip across locales.
        /// </summary>
        private static readonly TypeConverter FontConverter = TypeDescriptor.GetConverter(typeof(Font));
        private static readonly TypeConverter ColorConverter = TypeDescriptor.GetConverter(typeof(Color));

        /// <summary>
        /// Draws an outline around rectangle with a pen of penWidth; a width of zero or less draws
        /// nothing.
        /// </summary>
        [PublicAPI]
        [ContractAnnotation("g:null=>halt")]
        public static void DrawFrameAroundRect([NotNull] this Graphics g, Rectangle rectangle, Color penColor, int penWidth = 1)
        {
            if (penWidth <= 0)
                return;
            // Example with penWidth 3: minLPad 1 and minTPad 2, so a rectangle at Left 10 gives l
            // = 8 and the frame width is rectangle.Width + 3, capped so that l plus the width plus
            // 2 fits inside VisibleClipBounds.
            var minLPad = penWidth / 2;
            var minTPad = (penWidth + 1) / 2;
            // The outline is moved out by ceil(penWidth/2) but kept at least floor(penWidth/2)
            // from the surface's left and top edges; the same rule applies to Top.
            var l = Math.Max(rectangle.Left - minTPad, minLPad);
            var t = Math.Max(rectangle.Top - minTPad, minLPad);
            using (var pen = new Pen(penColor, penWidth))
            {
                g.DrawRectangle(pen,
                    l,
                    t,
                    Math.Min(rectangle.Width + penWidth, g.VisibleClipBounds.Width - l - minTPad),
                    Math.Min(rectangle.Height + penWidth, g.VisibleClipBounds.Height - t - minTPad));
            }
        }

        /// <summary>
        /// The image is drawn at its own size, centered in rectangle; a null image is ignored, and
        /// a larger image extends past the rectangle because Center gives negative offsets.
        /// </summary>
        [PublicAPI]
        [ContractAnnotation("g:null=>halt")]
        public static void DrawImageCentered([NotNull]this Graphics g, [CanBeNull] Image img, Rectangle rectangle)
        {
            if (img != null)
                g.DrawImage(img, rectangle.Center(img.Size));
        }

        [PublicAPI]
        public static void FillRectangle([NotNull]this Graphics g, Color color, Rectangle rectangle)
        {
            using (var br = new SolidBrush(color))
                g.FillRectangle(br, rectangle);
        }

        [PublicAPI]
        public static void FillRectangle([NotNull]this Graphics g, Color color, Size size)
        {
            g.FillRectangle(color, size.Width, size.Height);
        }

        [PublicAPI]
        public static void FillRectangle([NotNull]this Graphics g, Color color, int width, int height, int x = 0, int y = 0)
        {
            using (var br = new SolidBrush(color))
                g.FillRectangle(br, x, y, width, height);
        }

        /// <summary>
        /// Calc position of inner rectangle in outer rectangle with centering.
        /// </summary>
        /// <param name="outerRect">Outer rectangle. Only size used.</param>
        /// <param name="innerRect">Inner rectangle. Only size used.</param>
        /// <returns>Inner rectangle with fixed X and Y.</returns>
        [PublicAPI]
        [Pure]
        public static Rectangle Center(this Size outerRect, Size innerRect)
        {
            return new Rectangle(
                (outerRect.Width - innerRect.Width) / 2,
                (outerRect.Height - innerRect.Height) / 2,
                innerRect.Width,
                innerRect.Height);
        }

        /// <summary>
        /// Calc position of inner rectangle in outer rectangle with centering.
        /// </summary>
        /// <param name="outerRect">Outer rectangle.</param>
        /// <param name="innerRect">Inner rectangle. Only size used.</param>
        /// <returns>Inner rectangle with fixed X and Y.</returns>
        [PublicAPI]
        [Pure]
        public static Rectangle Center(this Rectangle outerRect, Size innerRect)
        {
            return new Rectangle(
                outerRect.X + (outerRect.Width - innerRect.Width) / 2,
                outerRect.Y + (outerRect.Height - innerRect.Height) / 2,
                innerRect.Width,
                innerRect.Height);
        }

        /// <summary>
        /// The Trim and Crop methods only recompute fields and do not clamp, so a new size or
        /// subtrahend larger than a side gives a negative width or height; CropTop and CropLeft
        /// also move the origin so the bottom or right edge stays put.
        /// </summary>
        [PublicAPI]
        [Pure]
        public static Rectangle TrimToWidth(this Rectangle rectangle, int newWidth)
        {
            return new Rectangle(rectangle.X, rectangle.Y, newWidth, rectangle.Height);
        }

        [PublicAPI]
        [Pure]
        public static Rectangle TrimToHeight(this Rectangle rectangle, int newHeight)
        {
            return new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, newHeight);
        }

        [PublicAPI]
        [Pure]
        public static Rectangle TrimToSize(this Rectangle rectangle, Size newSize)
        {
            return new Rectangle(rectangle.Location, newSize);
        }

        [PublicAPI]
        [Pure]
        public static Rectangle TrimToSize(this Rectangle rectangle, int newWidth, int newHeight)
        {
            return new Rectangle(rectangle.X, rectangle.Y, newWidth, newHeight);
        }

        [PublicAPI]
        [Pure]
        public static Rectangle CropTop(this Rectangle rectangle, int subtrahend = 1)
        {
            return new Rectangle(rectangle.X, rectangle.Y + subtrahend, rectangle.Width, rectangle.Height - subtrahend);
        }

        [PublicAPI]
        [Pure]
        public static Rectangle CropBottom(this Rectangle rectangle, int subtrahend = 1)
        {
            return new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height - subtrahend);
        }

        [PublicAPI]
        [Pure]
        public static Rectangle CropLeft(this Rectangle rectangle, int subtrahend = 1)
        {
            return new Rectangle(rectangle.X + subtrahend, rectangle.Y, rectangle.Width - subtrahend, rectangle.Height);
        }

        [PublicAPI]
        [Pure]
        public static Rectangle CropRight(this Rectangle rectangle, int subtrahend = 1)
        {
            return new Rectangle(rectangle.X, rectangle.Y, rectangle.Width - subtrahend, rectangle.Height);
        }

        [PublicAPI]
        [Pure]
        public static Rectangle CropBottomRight(this Rectangle rectangle, int subtrahend = 1)
        {
            return new Rectangle(rectangle.X, rectangle.Y, rectangle.Width - subtrahend, rectangle.Height - subtrahend);
        }

        /// <summary>
        /// Normalizes two corners in any order into a rectangle with non-negative size; (10, 5) and
        /// (4, 9) give X 4, Y 5, width 6, height 4, the width and height being plain coordinate
        /// differences.
        /// </summary>
        [PublicAPI]
        [Pure]
        public static Rectangle ToRectangle(this Point p1, Point p2)
        {
            int x, width;
            if (p1.X <= p2.X)
            {
                x = p1.X;
                width = p2.X - x;
            }
            else
            {
                x = p2.X;
                width = p1.X - x;
            }
            int y, height;
            if (p1.Y <= p2.Y)
            {
                y = p1.Y;
                height = p2.Y - y;
            }
            else
            {
                y = p2.Y;
                height = p1.Y - y;
            }
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// X is bits 0 to 15 and Y bits 16 to 31, each masked as unsigned, so both come out between
        /// 0 and 65535 and any higher bits are ignored.
        /// </summary>
        [PublicAPI]
        [Pure]
        public static Point ToPoint(this IntPtr lParam)
        {
            var i = lParam.ToInt64();
            return new Point((int)(i & 0x000000000000FFFF), (int)((i & 0x00000000FFFF0000) >> 16));
        }

        [PublicAPI]
        [Pure]
        [ContractAnnotation("null=>null; notnull=>notnull")]
        public static Font ToFont([CanBeNull] this string fontString)
        {
            return fontString == null ? null : (Font)FontConverter.ConvertFromInvariantString(fontString);
        }

        [PublicAPI]
        [Pure]
        [ContractAnnotation("null=>null; notnull=>notnull")]
        public static string ToFontString([CanBeNull] this Font font)
        {
            return font == null ? null : FontConverter.ConvertToInvariantString(font);
        }

        /// <summary>
        /// Null or empty yields Color.Empty, as does a null converter result; other unparseable
        /// text lets the converter's exception propagate.
        /// </summary>
        [PublicAPI]
        [Pure]
        public static Color ToColor([CanBeNull] this string colorString)
        {
            if (string.IsNullOrEmpty(colorString)) return Color.Empty;
            var organisationColor = ColorConverter.ConvertFromInvariantString(colorString);
            return organisationColor == null ? Color.Empty : (Color)organisationColor;
        }

        /// <summary>
        /// Color.Empty maps to null, so ToColor(ToColorString(Color.Empty)) returns Color.Empty
        /// again.
        /// </summary>
        [PublicAPI]
        [Pure]
        [CanBeNull]
        public static string ToColorString(this Color color)
        {
            return color == Color.Empty ? null : ColorConverter.ConvertToInvariantString(color);
        }

        /// <summary>
        /// True when both axis differences are within maxDiff inclusive, a square around point
        /// rather than a circle; with the default 4, (10, 10) and (14, 6) are near.
        /// </summary>
        [PublicAPI]
        [Pure]
        public static bool IsNearBy(this Point point, Point otherPoint, int maxDiff = 4)
        {
            return Math.Abs(point.X - otherPoint.X) <= maxDiff && Math.Abs(point.Y - otherPoint.Y) <= maxDiff;
        }

        /// <summary>
        /// Gets resized <see cref="Size"/>, where the larger side is equal to <paramref name="maxSize"/>.
        /// If the both sides are equal, like 64 and 64, then the method returns <see cref="Size"/>[64, 64].
        /// </summary>
        /// <param name="size">A size for resizing.</param>
        /// <param name="maxSize">Larger size. Must be greater or equal to 1.</param>
        /// <returns>Resized <see cref="Size"/>.</returns>
        [PublicAPI]
        public static Size ResizeTo(this Size size, int maxSize)
        {
            if (maxSize <= 0)
                throw new ArgumentOutOfRangeException("maxSize", maxSize, "maxSize must be greater than 0 (zero).");
            if (size.Width < 0 || size.Height < 0)
                throw new ArgumentException("Negative sizes are not supported.");
            // The unequal-sides branch never divides by zero because the larger side is then
            // positive; 0x5 becomes 0 by maxSize, and 0x0 takes the equal branch and becomes
            // maxSize by maxSize.
            if (size.Width != size.Height)
            {
                if (size.Width > size.Height)
                    return new Size(maxSize, (int)((long)size.Height * maxSize / size.Width));
                return new Size((int)((long)size.Width * maxSize / size.Height), maxSize);
            }
            return new Size(maxSize, maxSize);
        }

        /// <summary>
        /// Gets resized <see cref="Size"/>, where the larger side is equal to <paramref name="maxSize"/>.
        /// If you set sizes in range from 0 to maxSize on both sides, then you get the same size.
        /// If eiger side greaten than maxSize, the method selects larger side, and resizes another side so that maxSize of larger side equal to maxSize.
        /// </summary>
        /// <param name="size">A size for resizing.</param>
        /// <param name="maxSize">Larger size. Must be greater or equal to 1.</param>
        /// <returns>Resized <see cref="Size"/>.</returns>
        [PublicAPI]
        public static Size ReduceTo(this Size size, int maxSize)
        {
            if (maxSize <= 0)
                throw new ArgumentOutOfRangeException("maxSize", maxSize, "maxSize must be greater than 0 (zero).");
            if (size.Width < 0 || size.Height < 0)
                throw new ArgumentException("Negative sizes are not supported.");
            // Unlike ResizeTo, sizes already within maxSize on both sides are returned unchanged,
            // so 50x30 with maxSize 64 stays 50x30 while 128x64 becomes 64x32.
            if (size.Width > maxSize || size.Height > maxSize)
            {
                if (size.Width != size.Height)
                {
                    if (size.Width > size.Height)
                        return new Size(maxSize, (int)((long)size.Height * maxSize / size.Width));
                    return new Size((int)((long)size.Width * maxSize / size.Height), maxSize);
                }
                return new Size(maxSize, maxSize);
            }
            return size;
        }
    }
}
