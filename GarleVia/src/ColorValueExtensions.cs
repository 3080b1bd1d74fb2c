/*
 * Turns System.Drawing colors and packed integers into ColorValue instances, passing the channels
 * in alpha, red, green, blue order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using JetBrains.ReSharper.Annotations;
using ZALVITRO.Utilities;

namespace GarleVia
{
    public static class ColorValueExtensions
    {
        public static ColorValue ToColorValue(this Color color)
        {
            return new ColorValue(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// A fully opaque color (alpha 255) takes the given alpha, and a color that already has
        /// transparency keeps its own; for example, an opaque red with a = 63 gets alpha 63.
        /// </summary>
        public static ColorValue ToColorValue(this Color color, byte a)
        {
            return new ColorValue(
                color.A == 255 ? a : color.A,
                color.R,
                color.G,
                color.B);
        }

        public static ColorValue ToColorValue(this int value)
        {
            // BitConverter follows the machine's byte order, so on a little-endian machine the
            // lowest byte of the integer becomes the first argument.
            var bytes = BitConverter.GetBytes(value);
            return new ColorValue(bytes[0], bytes[1], bytes[2], bytes[3]);
        }
    }
}
