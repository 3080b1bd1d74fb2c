namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Marks toolbox items that other items refer to (fields, stamps); the toolbox shows them a
    /// References tab.
    /// </summary>
    public interface IHasReferences
    {
    }
}
