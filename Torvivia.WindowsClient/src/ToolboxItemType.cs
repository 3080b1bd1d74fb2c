namespace Torvivia.WindowsClient
{
    /// <summary>
    /// The toolbox item type.
    /// </summary>
    public enum ToolBoxItemType : byte
    {
        /// <summary>
        /// Branch columns
        /// </summary>
        BranchColumns,

        /// <summary>
        /// Settings
        /// </summary>
        CSettings,

        /// <summary>
        /// Check out content
        /// </summary>
        CheckOutContent,

        /// <summary>
        /// Checked out content collection
        /// </summary>
        CheckedOutContentCollection,

        /// <summary>
        /// Click finder
        /// </summary>
        ClickFinder,

        /// <summary>
        /// Clipboard
        /// </summary>
        Clipboard,

        /// <summary>
        /// Contact collection
        /// </summary>
        ContactCollection,

        /// <summary>
        /// Contacts
        /// </summary>
        Contacts,

        /// <summary>
        /// Content
        /// </summary>
        Content,

        /// <summary>
        /// Field of group
        /// </summary>
        FieldOfGroup,

        /// <summary>
        /// Group
        /// </summary>
        Group,

        /// <summary>
        /// Group content collection
        /// </summary>
        GroupContentCollection,

        /// <summary>
        /// Group desktop
        /// </summary>
        GroupDesktop,

        /// <summary>
        /// Groups
        /// </summary>
        Groups,

        /// <summary>
        /// Messaging
        /// </summary>
        Messaging,

        /// <summary>
        /// Not assigned content of group
        /// </summary>
        NotAssignedContentOfGroup,

        /// <summary>
        /// Personal desktop
        /// </summary>
        PersonalDesktop,

        /// <summary>
        /// Property definition
        /// </summary>
        PropertyDefinition,

        /// <summary>
        /// Property group
        /// </summary>
        PropertyGroup,

        /// <summary>
        /// Recycle bin
        /// </summary>
        RecycleBin,

        /// <summary>
        /// Recycle bin selection
        /// </summary>
        RecycleBinSelection,

        /// <summary>
        /// Recycle bin of group
        /// </summary>
        RecycleBinOfGroup,

        /// <summary>
        /// Root of group
        /// </summary>
        RootOfGroup,

        /// <summary>
        /// Search result view
        /// </summary>
        SearchResultView,

        /// <summary>
        /// Search view
        /// </summary>
        SearchView,

        /// <summary>
        /// Stamp management
        /// </summary>
        StampManagement,

        /// <summary>
        /// Stamps of group
        /// </summary>
        StampsOfGroup,

        /// <summary>
        /// Tasks
        /// </summary>
        Tasks,

        /// <summary>
        /// Magnet task
        /// </summary>
        MagnetTask
    }
}
