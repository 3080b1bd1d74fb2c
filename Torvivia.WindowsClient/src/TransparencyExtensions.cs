/*
 * Maps a byte to one of five Transparency levels by threshold: 0 is Full, 1–95 High, 96–159 Half,
 * 160–223 Low and 224–255 None. For example, 128 gives Half.
 */
using System;
using System.Windows.Forms;
using GarleVia;

namespace Torvivia.WindowsClient
{
    public static class TransparencyExtensions
    {
        public static Transparency ToTransparency(this byte value)
        {
            if (value == 0)
            {
                return Transparency.Full;
            }

            if (value < 96)
            {
                return Transparency.High;
            }

            if (value < 160)
            {
                return Transparency.Half;
            }

            if (value < 224)
            {
                return Transparency.Low;
            }

            return Transparency.None;
        }
    }
}
