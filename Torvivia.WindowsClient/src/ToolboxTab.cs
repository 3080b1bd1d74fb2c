namespace Torvivia.WindowsClient
{
    /// <summary>
    /// The toolbox tab.
    /// </summary>
    public enum ToolboxTab
    { 
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Properties
        /// </summary>
        Properties = 1,

        /// <summary>
        /// Messages
        /// </summary>
        Messages = 2,

        /// <summary>
        /// Members
        /// </summary>
        Members = 3,

        /// <summary>
        /// Versions
        /// </summary>
        Versions = 4,

        /// <summary>
        /// Magnet fields
        /// </summary>
        MagnetFields = 5,

        /// <summary>
        /// See also
        /// </summary>
        SeeAlso = 6,

        /// <summary>
        /// References
        /// </summary>
        References = 7,

        /// <summary>
        /// Search result
        /// </summary>
        SearchResult = 8,

        /// <summary>
        /// Search Term
        /// </summary>
        SearchTerm = 9,

        /// <summary>
        /// Stamp fields
        /// </summary>
        StampFields = 10,

        /// <summary>
        /// Magnets
        /// </summary>
        Magnets = 11,

        /// <summary>
        /// Users
        /// </summary>
        Users = 12,

        /// <summary>
        /// Stamp design
        /// </summary>
        StampDesign = 13,

        /// <summary>
        /// User email settings
        /// </summary>
        UserEmailSettings = 14,

        /// <summary>
        /// Email addresses
        /// </summary>
        EmailAddresses = 15,

        /// <summary>
        /// Click finder settings
        /// </summary>
        ClickFinderSettings = 16,

        /// <summary>
        /// Actions
        /// </summary>
        Actions = 17,
        
        /// <summary>
        /// Field import definition
        /// </summary>
        FieldImportDefinition = 18,
        
        /// <summary>
        /// Input support
        /// </summary>
        InputSupport  = 19
    }
}
