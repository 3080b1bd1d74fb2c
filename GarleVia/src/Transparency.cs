/*
 * Byte scale where Full is 0 and None is 255, with steps in between at 63, 127 and 191.
 */
namespace GarleVia
{
    public enum Transparency : byte
    {
        Full = 0,
        High = 63,
        Half = 127,
        Low = 191,
        None = 255
    }
}
