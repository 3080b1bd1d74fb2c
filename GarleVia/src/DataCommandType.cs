/*
 * Write command kinds; None is 0, the default value, and Delete is 5.
 */
namespace GarleVia
{
    public enum DataCommandType
    {
        None = 0,
        Insert,
        UpdateOrInsert,
        Update,
        DeleteAndInsert,
        Delete
    }
}
