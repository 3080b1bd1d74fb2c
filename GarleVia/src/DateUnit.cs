/*
 * Byte-sized unit choice: Ticks is 0, the default value, and Month is 1.
 */
namespace GarleVia {
    public enum DateUnit : byte {
        Ticks = 0,
        Month
    }
}
