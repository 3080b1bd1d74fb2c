/*
 * Provides a fixed set of nine annotation colours, one instance per Color member, exposed as
 * static fields. The private constructor means outside code reaches instances only through those
 * fields. ToString gives a localized name in which each semi-transparent "T" variant shares its
 * opaque twin's name. GetColor gives the drawing colour, with the T variants at alpha 50.
 */
using System;
using System.Drawing;
using LorvoMex;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Achtung, das ist valueObject und sollte nicht (immer wieder neu) serialisiert werden!!!!!!!
    /// Warum?: Die Felder im Objekt bleiben bei der Deserialisierung null;
    /// </summary>
    public sealed class ImageAnnotationColor
    {
        /// <summary>
        /// Backed by byte. The four T members come first with values 0 to 3, and the opaque members
        /// take 4 to 8, with Black at 8.
        /// </summary>
        public enum Color : byte
        {
            RedT,
            GreenT,
            BlueT,
            YellowT,
            Red,
            Green,
            Blue,
            Yellow,
            Black
        }

        // ReSharper disable InconsistentNaming
        public static readonly ImageAnnotationColor GreenT = new ImageAnnotationColor(Color.GreenT);
        /// <summary>
        /// Each field wraps exactly one enum member. The field order does not follow the enum order
        /// and does not matter.
        /// </summary>
        public static readonly ImageAnnotationColor RedT = new ImageAnnotationColor(Color.RedT);
        public static readonly ImageAnnotationColor BlueT = new ImageAnnotationColor(Color.BlueT);
        public static readonly ImageAnnotationColor YellowT = new ImageAnnotationColor(Color.YellowT);

        public static readonly ImageAnnotationColor Green = new ImageAnnotationColor(Color.Green);
        public static readonly ImageAnnotationColor Red = new ImageAnnotationColor(Color.Red);
        public static readonly ImageAnnotationColor Blue = new ImageAnnotationColor(Color.Blue);
        public static readonly ImageAnnotationColor Yellow = new ImageAnnotationColor(Color.Yellow);
        public static readonly ImageAnnotationColor Black = new ImageAnnotationColor(Color.Black);
        // ReSharper restore InconsistentNaming

        public readonly Color Value;

        /// <summary>
        /// Private, so no instances exist besides the nine static fields created here.
        /// </summary>
        private ImageAnnotationColor(Color color)
        {
            Value = color;
        }

        public override string ToString()
        {
            // Transparent and opaque variants map to the same resource key. For example, GreenT
            // and Green both return the text for "Colors.Green", so the two cannot be told apart
            // by name.
            switch (Value)
            {
                case Color.GreenT:
                case Color.Green:
                    return ResourceStrings.Get("Colors.Green");

                case Color.BlueT:
                case Color.Blue:
                    return ResourceStrings.Get("Colors.Blue");

                case Color.RedT:
                case Color.Red:
                    return ResourceStrings.Get("Colors.Red");

                case Color.YellowT:
                case Color.Yellow:
                    return ResourceStrings.Get("Colors.Yellow");

                case Color.Black:
                    return ResourceStrings.Get("Colors.Black");

                default:
                    // Reached only for a Value outside the nine members, such as one cast from
                    // byte 9.
                    throw new InvalidOperationException();
            }
        }


        public System.Drawing.Color GetColor()
        {
            switch (Value)
            {
                case Color.GreenT:
                    // return GreenTransparent
                    return System.Drawing.Color.FromArgb(50, 0, 128, 0);

                case Color.BlueT:
                    // return BlueTransparent
                    return System.Drawing.Color.FromArgb(50, 0, 0, 255);

                case Color.RedT:
                    // return RedTransparent
                    return System.Drawing.Color.FromArgb(50, 255, 0, 0);

                case Color.YellowT:
                    // return YellowTransparent
                    return System.Drawing.Color.FromArgb(50, 255, 255, 0);

                case Color.Green:
                    return System.Drawing.Color.Green;

                case Color.Blue:
                    return System.Drawing.Color.Blue;

                case Color.Red:
                    return System.Drawing.Color.Red;

                case Color.Yellow:
                    return System.Drawing.Color.Yellow;

                case Color.Black:
                    return System.Drawing.Color.Black;

                default:
                    // This switch throws NotSupportedValueException for an unknown value, whereas
                    // ToString throws InvalidOperationException.
                    throw new NotSupportedValueException<Color>(Value);
            }
        }
    }
}
