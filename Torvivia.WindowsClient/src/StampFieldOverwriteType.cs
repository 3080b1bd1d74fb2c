/*
 * Overwrite modes First, Last and All at 0 to 2; Inherited is int.MinValue.
 */
namespace Torvivia.WindowsClient
{
    public enum StampFieldOverwriteType
    {
        Inherited = int.MinValue,
        First = 0,
        Last = 1,
        All = 2
    };
}
