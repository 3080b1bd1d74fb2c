/*
 * Item change and notification kinds, serialized by the data contract serializer under the
 * contract name ItemMessageType. Values are grouped in numeric bands by subject: users and groups
 * from 32, property definitions from 48, content from 96, magnets from 128, and so on. Implicit
 * members count up by one from each band start. Only members that carry EnumMember can be
 * serialized, so every new member needs it.
 */
using System;
using System.Runtime.Serialization;

namespace GarleVia
{
    [DataContract(Name = "ItemMessageType", Namespace = "http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum ItemMessageType : byte
    {
        [EnumMember]
        StateChanged = 0,
        [EnumMember]
        NameChanged = 1,
        [EnumMember]
        IconChanged = 2,
        [EnumMember]
        StreamChanged = 3,

        [EnumMember]
        AdditionalPropertiesChanged = 4,

        [EnumMember]
        Trashed = 5,
        [EnumMember]
        Restored = 6,

        [EnumMember]
        [Obsolete("Use ContentDeleted, MagnetDeleted, ... instead")] Deleted = 7,

        [EnumMember]
        ExtractionUpdated = 8,

        [EnumMember]
        VersioningTypeChanged = 9,

        [EnumMember]
        Stamped = 10,

        [EnumMember]
        ImportBehaviourChanged = 11,

        [EnumMember]
        IndexUpdated = 12,

        [EnumMember]
        Archived = 13,
        [EnumMember]
        AnnotationChanged = 14,

        [EnumMember]
        EmailImportChanged = 15,

        [EnumMember]
        PreviewImageChanged = 16,
        [EnumMember]
        LayerImageChanged = 17,

        [EnumMember]
        TemplateTypeChanged = 18,

        /// <summary>
        /// This band starts at 32, so the three implicit members after it are 33, 34 and 35.
        /// </summary>
        [EnumMember]
        AddedUserToGroup = 32,
        [EnumMember]
        RemovedUserFromGroup,
        [EnumMember]
        ChangedUserRole,
        [EnumMember]
        UserCreated,

        [EnumMember]
        PropDefsChanged = 48,
        [EnumMember]
        PropGroupsChanged,
        [EnumMember]
        PropDefRemoved,

        /// <summary>
        /// In the content band, implicit members count on to ContentDeleted at 106, which leaves
        /// 107 to 127 free before the magnet band.
        /// </summary>
        [EnumMember]
        ContentCreated = 96,
        [EnumMember]
        AttachedContentToMagnet,
        [EnumMember]
        UnattachedContentFromMagnet,
        [EnumMember]
        CheckedOutContent,
        [EnumMember]
        CheckedInContent,
        [EnumMember]
        NewVersionApplied,
        [EnumMember]
        RevertedCheckOut,
        [EnumMember]
        OldVersionRestored,
        [EnumMember]
        AnchoredContentToMagnet,
        [EnumMember]
        UnanchoredContentFromMagnet,

        [EnumMember]
        ContentDeleted,

        [EnumMember]
        MagnetCreated = 128,
        [EnumMember]
        MagnetConditionChanged,
        [EnumMember]
        MagnetDeleted,

        /// <summary>
        /// These take 140 and 141, between the magnet band (128 to 130) and the stamps.
        /// </summary>
        [EnumMember]
        SearchQueryCreated = 140,
        [EnumMember]
        SearchQueryDeleted,

        /// <summary>
        /// Stamp members take 144 to 148.
        /// </summary>
        [EnumMember]
        StampCreated = 144,
        [EnumMember]
        StampChanged,
        [EnumMember]
        VisualStampDefChanged,
        [EnumMember]
        VisualStampDefRemoved,
        [EnumMember]
        StampDeleted,

        /// <summary>
        /// Implicit values continue past the task pair, from WebLinkCreated at 162 up to
        /// NewGroupEmailsCreated at 165.
        /// </summary>
        [EnumMember]
        UserTaskCreated = 160,
        [EnumMember]
        UserTaskDeleted,

        [EnumMember]
        WebLinkCreated, // Externen Zugriff auf ein Inhaltsele. als Link erstellt
        [EnumMember]
        WebLinkDeleted,
        [EnumMember]
        WebLinkUsed, // ein externer Zugriff wurde durchgeführtes; jedes mal!

        [EnumMember]
        NewGroupEmailsCreated,

        /// <summary>
        /// ClickFinder members run from 180 to 185 and end below the filter band at 192.
        /// </summary>
        [EnumMember]
        ClickFinderFieldAdded = 180,
        [EnumMember]
        ClickFinderFieldDeleted,

        [EnumMember]
        ClickFinderConditionAdded,
        [EnumMember]
        ClickFinderConditionDeleted,
        [EnumMember]
        ClickFinderConditionContentAdded,

        [EnumMember]
        ClickFinderTreeRebuilded,

        /// <summary>
        /// Band of the message filter presets (MessageFilters): 192 to 208.
        /// </summary>
        [EnumMember]
        FavoriteMessage = 192,
        [EnumMember]
        SystemMessage,
        [EnumMember]
        ImportantMessage,
        [EnumMember]
        GroupMessage,
        [EnumMember]
        LogPopup,
        [EnumMember]
        AddedToGroup,
        [EnumMember]
        RemovedFromGroup,
        [EnumMember]
        DocumentChange,
        [EnumMember]
        AddedToDocument,
        [EnumMember]
        RemovedFromDocuments,
        [EnumMember]
        SavedSearchChange,
        [EnumMember]
        AddedToSavedSearch,
        [EnumMember]
        StampModified,
        [EnumMember]
        UserChange,
        [EnumMember]
        DocumentConversionFailed,
        [EnumMember]
        CommentAdded,
        [EnumMember]
        CommentRemoved,

        /// <summary>
        /// 255 is the largest value the byte backing type allows, so no member can be numbered
        /// above it.
        /// </summary>
        [EnumMember]
        UserMessage = 255
    }
}
