/*
 * Three levels ordered by value, from NotSuitable = 0 up to Suitable = 2.
 */
namespace GarleVia
{
    public enum Suitability
    {
        NotSuitable,

        Unrecommended,

        Suitable
    }
}
