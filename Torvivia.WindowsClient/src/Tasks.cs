using System;
using System.Collections.Generic;
using LorvoMex;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// The single task-list sidebar entry, with a fixed id and no menus.
    /// </summary>
    public class Tasks : IToolboxItem
    {
        /// <summary>
        /// Single instance; the constructor is private, so every reference is to this object.
        /// </summary>
        internal static readonly Tasks Instance = new Tasks();

        private Tasks()
        {
        }

        private static readonly Guid TasksId = new Guid("{C8AEA7A4-4E15-43A7-BA05-D5D52E0EC4AA}");

        /// <summary> The toolbox item to use in the toolbox. </summary>
        IToolboxItem IHasToolboxItem.ToolboxItem
        {
            get { return this; }
        }

        /// <summary> The id of the Tasks. </summary>
        Guid IIdItem.Id
        {
            get { return TasksId; }
        }

        /// <summary> The name of the Tasks. </summary>
        string INamedItem.Name
        {
            get { return ResourceStrings.Get("MainForm.TasksTabCaption"); }
        }

        /// <summary> The image of the Tasks if it is showed as a tab. </summary>
        /// <returns> The image. </returns>
        Images16 INamedItem.Image16()
        {
            return Images16.DocTask;
        }

        /// <summary> The image of the Tasks if it is showed as a Group tile. </summary>
        /// <returns> The image. </returns>
        Images32 INamedItem.Image32(bool withOverlay)
        {
            return Images32.DocTask;
        }

        /// <summary> The list of the menus of the Tasks. </summary>
        /// <param name="tab"> The tab where the Tasks is located. </param>
        /// <param name="contentSource"> The ContentControl which is showed. </param>
        /// <returns> The list of the menus. </returns>
        List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
        {
            return new List<ContentMenuDef>();
        }

        /// <summary> Determines whether the two toolbox items is equals. </summary>
        /// <param name="other"> The other toolbox item. </param>
        /// <returns> If they are equals then returns true; otherwise, returns false. </returns>
        bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
        {
            // Reference equality is enough because only one instance exists.
            return ReferenceEquals(other, this);
        }

        /// <summary> The toolbox item type of the Tasks. </summary>
        ToolBoxItemType IToolboxItem.ToolBoxItemType
        {
            get { return ToolBoxItemType.Tasks; }
        }
    }
}
