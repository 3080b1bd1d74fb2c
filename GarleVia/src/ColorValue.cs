using System.Drawing;
using System.Runtime.Serialization;

namespace GarleVia
{
    /// <summary>
    /// A colour as its alpha, red, green and blue bytes, the way annotations and visual stamps
    /// carry it over the service.
    /// </summary>
    [DataContract]
    public struct ColorValue
    {
        [DataMember(IsRequired = true)]
        public readonly byte A;
        [DataMember(IsRequired = true)]
        public readonly byte R;
        [DataMember(IsRequired = true)]
        public readonly byte G;
        [DataMember(IsRequired = true)]
        public readonly byte B;

        public ColorValue(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        /// <summary>
        /// Without alpha the colour comes back opaque.
        /// </summary>
        public Color ToColor(bool withAlpha = true)
        {
            return Color.FromArgb(withAlpha ? A : byte.MaxValue, R, G, B);
        }

        public override bool Equals(object obj)
        {
            return obj is ColorValue && this == (ColorValue)obj;
        }

        public override int GetHashCode()
        {
            return (A << 24) | (R << 16) | (G << 8) | B;
        }

        public static bool operator ==(ColorValue left, ColorValue right)
        {
            return left.A == right.A && left.R == right.R && left.G == right.G && left.B == right.B;
        }

        public static bool operator !=(ColorValue left, ColorValue right)
        {
            return !(left == right);
        }
    }
}
