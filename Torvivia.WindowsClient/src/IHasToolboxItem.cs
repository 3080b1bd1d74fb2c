using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Describes an object, whose primary mode of existence is within the Toolbox.
    /// </summary>
    public interface IHasToolboxItem
    {
        /// <summary>
        /// Gets the toolbox item, for which this object was created.
        /// </summary>
        IToolboxItem ToolboxItem { get; }
    }
}
