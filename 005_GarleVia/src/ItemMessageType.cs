using System;

namespace GarleVia
{
    /// <summary>
    /// Values are grouped in bands by subject; implicit members count up from the band start and
    /// must not be reordered.
    /// </summary>
    public enum ItemMessageType : byte
    {
        NameChanged = 1,
        IconChanged = 2,
        StreamChanged = 3,

        AdditionalPropertiesChanged = 4,

        Trashed = 5,
        Restored = 6,

        /// <summary>
        /// Kept so existing value 7 still maps; new code uses the specific deleted messages.
        /// </summary>
        [Obsolete("Use ContentDeleted, MagnetDeleted, ... instead")] Deleted = 7,

        ExtractionUpdated = 8,

        VersioningTypeChanged = 9,

        Stamped = 10,

        ImportBehaviourChanged = 11,

        IndexUpdated = 12,

        Archived = 13,
        AnnotationChanged = 14,

        EmailImportChanged = 15,

        PreviewImageChanged = 16,
        LayerImageChanged = 17,

        TemplateTypeChanged = 18,

        /// <summary>
        /// Users band: 32 to 35.
        /// </summary>
        AddedUserToGroup = 32,
        RemovedUserFromGroup,
        ChangedUserRole,
        UserCreated,

        PropDefsChanged = 48,
        PropGroupsChanged,
        PropDefRemoved,

        /// <summary>
        /// Content band starts at 96; ContentDeleted lands at 106.
        /// </summary>
        ContentCreated = 96,
        AttachedContentToMagnet,
        UnattachedContentFromMagnet,
        CheckedOutContent,
        CheckedInContent,
        NewVersionApplied,
        RevertedCheckOut,
        OldVersionRestored,
        AnchoredContentToMagnet,
        UnanchoredContentFromMagnet,

        ContentDeleted,

        /// <summary>
        /// Magnet band: 128 to 130.
        /// </summary>
        MagnetCreated = 128,
        MagnetConditionChanged,
        MagnetDeleted,

        SearchQueryCreated = 140,
        SearchQueryDeleted,

        StampCreated = 144,
        StampChanged,
        VisualStampDefChanged,
        VisualStampDefRemoved,
        StampDeleted,

        /// <summary>
        /// Values 160 to 164 run on in sequence up to NewGroupEmailsCreated.
        /// </summary>
        UserTaskCreated = 160,
        UserTaskDeleted,

        /// <summary>
        /// Raised each time an item is made reachable from outside through a link.
        /// </summary>
        WebLinkCreated, // Externen Zugriff auf ein Inhaltsele. als Link erstellt
        WebLinkDeleted,
        /// <summary>
        /// Raised on every external access, not only the first.
        /// </summary>
        WebLinkUsed, // ein externer Zugriff wurde durchgeführtes; jedes mal!

        NewGroupEmailsCreated,

        /// <summary>
        /// ClickFinder band: 180 to 185.
        /// </summary>
        ClickFinderFieldAdded = 180,
        ClickFinderFieldDeleted,

        ClickFinderConditionAdded,
        ClickFinderConditionDeleted,
        ClickFinderConditionContentAdded,

        ClickFinderTreeRebuilded,


        /// <summary>
        /// Top byte value, kept apart from every band.
        /// </summary>
        UserMessage = 255
    }
}
