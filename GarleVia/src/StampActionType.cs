/*
 * Byte-backed stamp action kinds; Url is 0, the default value.
 */
namespace GarleVia
{
    public enum StampActionType : byte
    {
        Url = 0,
        Email = 1,
        Export = 2
    }
}
