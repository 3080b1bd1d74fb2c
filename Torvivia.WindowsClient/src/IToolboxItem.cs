using System.Collections.Generic;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Interface for items placed within the Toolbox.
    /// </summary>
    public interface IToolboxItem : INamedItem, IHasToolboxItem
    {
        /// <summary>
        /// Creates the menu entries for this instance.
        /// </summary>
        /// <param name="tab">Context-relevant parameter, on which view the menu is provided.</param>
        /// <param name="contentSource">The current content source.</param>
        /// <returns></returns>
        [NotNull]
        List<ContentMenuDef> Menus(ToolboxTab tab, IContentSource contentSource = null);

        /// <summary>
        /// Test, whether another toolbox item equals this instance.
        /// </summary>
        /// <param name="other">The other toolbox item.</param>
        /// <returns></returns>
        bool EqualsForToolbox(IToolboxItem other);

        /// <summary>
        /// Kind of this toolbox item.
        /// </summary>
        ToolBoxItemType ToolBoxItemType { get; }
    }
}
