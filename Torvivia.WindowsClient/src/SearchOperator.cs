/*
 * Two search operators; AllInOneField is zero, so it is the default.
 */
namespace Torvivia.WindowsClient
{
    public enum SearchOperator
    {
        AllInOneField, // default
        Any
    }
}
