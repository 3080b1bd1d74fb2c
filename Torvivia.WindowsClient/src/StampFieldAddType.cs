/*
 * Stamp field add modes at 0 to 2, plus Inherited at int.MinValue.
 */
namespace Torvivia.WindowsClient
{
    public enum StampFieldAddType
    {
        Inherited = int.MinValue,
        Never = 0,
        IfNotExists = 1,
        Always = 2
    };
}
