/*
 * All or Endpoints selection style; All is zero and so the default.
 */
namespace Torvivia.WindowsClient
{
    public enum SelectionStyle
    {
        All, // default
        Endpoints
    }
}
