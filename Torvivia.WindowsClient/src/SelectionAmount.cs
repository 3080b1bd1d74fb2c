/*
 * Single or multi selection; Single is zero and so the default.
 */
namespace Torvivia.WindowsClient
{
    public enum SelectionAmount
    {
        Single, // default
        Multi
    }
}
