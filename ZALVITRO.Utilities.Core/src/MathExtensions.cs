namespace ZALVITRO.Utilities
{
    public static class MathExtensions
    {
        /// <summary>
        /// value to the power of a non-negative exponent, exactly (no floating point).
        /// </summary>
        [PublicAPI, Pure]
        public static decimal Pow(decimal value, int exponent)
        {
            var result = 1m;
            while (--exponent >= 0)
                result *= value;
            return result;
        }

        [PublicAPI, Pure]
        public static long Pow(long value, int exponent)
        {
            var result = 1L;
            while (--exponent >= 0)
                result *= value;
            return result;
        }
    }
}
