/*
 * Three overwrite choices, Yes, No and Rename, stored in one byte.
 */
namespace Torvivia.WindowsClient
{
    public enum OverwriteOptionType : byte
    {
        Yes,
        No,
        Rename
    }
}
