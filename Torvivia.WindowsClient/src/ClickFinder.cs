namespace Torvivia.WindowsClient
{
    #region Using directives

    using System;
    using System.Collections.Generic;

    using Torvivia.WindowsClient.TorviviaServiceReference;

    using ZALVITRO.Utilities;

    using JetBrains.ReSharper.Annotations;

    #endregion

    /// <summary>
    /// Indicates a ClickFinder toolbox item.
    /// </summary>
    class ClickFinder : IGroupItem, IToolboxItem, INamedItem, IIdItem, IHasToolboxItem
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ClickFinder"/> class.
        /// </summary>
        /// <param name="groupId">The id of group in which the toolbox item is placed.</param>
        public ClickFinder(Guid groupId)
        {
            _groupId = groupId;
            // The item id is the group id combined with a fixed base id, so each group gets its
            // own stable, distinct id for this item.
            _id = _groupId.CombineXor(BaseId);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the toolbox item that represents a handled item in the toolbox configuration.
        /// </summary>
        /// <returns>Toolbox item that represents a handled item in the toolbox configuration.</returns>
        IToolboxItem IHasToolboxItem.ToolboxItem
        {
            get { return this; }
        }

        #endregion

        #region IGroupItem Members

        /// <summary>
        /// Gets the Id of this item.
        /// </summary>
        /// <value>The id of this item.</value>
        public Guid Id
        {
            get { return _id; }
        }

        #region INamedItem Members

        /// <summary>
        /// Gets the name of this toolbox item.
        /// </summary>
        public string Name
        {
            // The name is looked up on every read, so it follows the current resource language.
            get { return LorvoMex.ResourceStrings.Get("Toolbox.ClickFinderSettings"); }
        }

        #endregion

        #region IToolboxItem Members

        /// <summary>
        /// Gets the image to be shown as an icon of normal size which depicts this toolbox item.
        /// </summary>
        /// <returns>An image which depicts this toolbox item. Can be <c>null</c>.</returns>
        public Images16 Image16()
        {
            return Images16.ClickFinder;
        }

        /// <summary>
        /// Gets the image to be shown as an icon of big size which depicts this toolbox item.
        /// </summary>
        /// <param name="withOverlay">if set to <c>true</c> an the icon should also have an overlay for disabled state.</param>
        /// <returns>An image which depicts this toolbox item. Can be <c>null</c>.</returns>
        public Images32 Image32(bool withOverlay = false)
        {
            // The same image is returned whether or not an overlay is requested.
            return Images32.ClickFinder;
        }

        /// <summary>
        /// Returns the list of context menu groups that will be show in the context menu of this toolbox item in case it is used.
        /// </summary>
        /// <param name="tab">Toolbox tab that the context menu participates in.</param>
        /// <param name="contentSource">The source which will be the target of the context menu actions if selected. Can be <c>null</c>.</param>
        /// <returns>
        /// A list of action groups. Can be empty but not <c>null</c>.
        /// </returns>
        List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
        {
            // This item has no context menu; an empty list is returned because callers expect a
            // list that is not null.
            return new List<ContentMenuDef>(0);
        }

        /// <summary>
        /// Determines whether this instance of toolbox item is equal to other one.
        /// </summary>
        /// <param name="other">The item to compare this item with.</param>
        /// <returns>
        ///   <c>true</c> if other is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool EqualsForToolbox(IToolboxItem other)
        {
            // Items are equal for the toolbox when their ids match, which, given how the id is
            // built, means the same item in the same group.
            return other.Id == Id;
        }

        #endregion

        #region IToolBoxItem Members

        /// <summary>
        /// Gets the type of task which is controlled by this toolbox item.
        /// </summary>
        public ToolBoxItemType ToolBoxItemType
        {
            get { return Torvivia.WindowsClient.ToolBoxItemType.ClickFinder; }
        }

        #endregion

        /// <summary>
        /// Gets the id of a toolbox group which contains this action.
        /// </summary>
        /// <value>The id of the group.</value>
        public Guid GroupId
        {
            get { return _groupId; }
        }

        #endregion

        #region Fields

        /// <summary>
        /// The identifier of ClickFinder.
        /// </summary>
        private static readonly byte[] BaseId = new Guid("{A60CD43F-EC66-4E37-BF7E-3023516DB65A}").ToByteArray();

        /// <summary>
        /// Unique id of action that is fully owned by a toolbox group that it lives in.
        /// </summary>
        private readonly Guid _id;

        /// <summary>
        /// The id of group in which the toolbox item is placed.
        /// </summary>
        private readonly Guid _groupId;

        #endregion
    }
}
