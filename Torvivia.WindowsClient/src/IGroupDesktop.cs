/*
 * A group item that also exposes its contents and a folder path.
 */
namespace Torvivia.WindowsClient
{
    internal interface IGroupDesktop : IGroupItem
    {
        ITorviviaContent[] Content { get; }

        string FolderPath { get; }
    }
}
