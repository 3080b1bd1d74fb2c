/*
 * Row layout kinds: Single is 0, the default, and Double is 1.
 */
namespace GarleVia
{
    public enum VisualStampRowType
    {
        Single = 0,
        Double
    }
}
