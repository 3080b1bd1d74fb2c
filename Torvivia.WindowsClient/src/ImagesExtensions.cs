/*
 * Maps client enum values to members of the Images12, Images16, Images24 and Images32 sets,
 * covering user presence, item message types, content types, deferred-file import choices and
 * property definition sources. It also adds ImageBase entries to a WinForms ImageList under their
 * keys. The user state, content type and import choice switches throw on any unlisted value, while
 * the property source switches fall back to the grey cube. Item message types go through a static
 * lookup table instead of a switch. The per-size methods for one enum repeat the same case
 * mapping, so a new enum value has to be added to each size.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using GarleVia;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    internal static class ImagesExtensions
    {
        #region Fields

        /// <summary>
        /// Lookup table for ToImage16(ItemMessageType). Many message types share one image; for
        /// example, NameChanged, PropDefsChanged and IconChanged all give Images16.Properties. The
        /// lookup uses the indexer, so a message type left out of this table throws
        /// KeyNotFoundException instead of getting a default image. A duplicate key in this
        /// initializer would fail the type's initialization with an ArgumentException.
        /// </summary>
        private static readonly Dictionary<ItemMessageType, Images16> ItemMessageTypeToImage16 = 
            new Dictionary<ItemMessageType, Images16>
            {
                {ItemMessageType.AdditionalPropertiesChanged, Images16.Properties},
                {ItemMessageType.PropDefsChanged, Images16.Properties},
                {ItemMessageType.StreamChanged, Images16.Overwritten},
                {ItemMessageType.NameChanged, Images16.Properties},
                {ItemMessageType.Trashed, Images16.Trash},
                {ItemMessageType.Restored, Images16.Restore},
                {ItemMessageType.ContentDeleted, Images16.DeleteFinally},
                {ItemMessageType.ExtractionUpdated, Images16.Process},
                {ItemMessageType.PropGroupsChanged, Images16.Properties},
                {ItemMessageType.StampDeleted, Images16.Rubberstamp}, 
                {ItemMessageType.IconChanged, Images16.Properties},
                {ItemMessageType.PreviewImageChanged, Images16.Process},
                {ItemMessageType.Archived, Images16.Archived},
                {ItemMessageType.VersioningTypeChanged, Images16.Properties},
                {ItemMessageType.ChangedUserRole, Images16.Properties},
                {ItemMessageType.ImportBehaviourChanged, Images16.Properties},
                {ItemMessageType.UserCreated, Images16.RegisterNewUser},
                {ItemMessageType.RemovedUserFromGroup, Images16.Cancel},
                {ItemMessageType.AddedUserToGroup, Images16.RegisterNewUser},
                {ItemMessageType.EmailImportChanged, Images16.RegisterNewUser},
                {ItemMessageType.Deleted, Images16.DeleteFinally},
                {ItemMessageType.ContentCreated, Images16.Import},
                {ItemMessageType.AttachedContentToMagnet, Images16.Magnet},
                {ItemMessageType.UnattachedContentFromMagnet, Images16.Magnet},
                {ItemMessageType.CheckedOutContent, Images16.ItemCheckOut},
                {ItemMessageType.CheckedInContent, Images16.ItemCheckIn},
                {ItemMessageType.NewVersionApplied, Images16.Add},
                {ItemMessageType.RevertedCheckOut, Images16.ItemCancelEdit},
                {ItemMessageType.OldVersionRestored, Images16.VersionRestored},
                {ItemMessageType.AnchoredContentToMagnet, Images16.Anchor},
                {ItemMessageType.UnanchoredContentFromMagnet, Images16.Anchor},
                {ItemMessageType.PropDefRemoved, Images16.DeleteFinally},
                {ItemMessageType.MagnetCreated, Images16.Magnet},
                {ItemMessageType.MagnetConditionChanged, Images16.Magnet},
                {ItemMessageType.MagnetDeleted, Images16.DeleteFinally},
                {ItemMessageType.Stamped, Images16.Rubberstamp},
                {ItemMessageType.StampChanged, Images16.Rubberstamp},
                {ItemMessageType.StampCreated, Images16.Rubberstamp},
                {ItemMessageType.VisualStampDefChanged, Images16.Rubberstamp},
                {ItemMessageType.VisualStampDefRemoved, Images16.DeleteFinally},
                {ItemMessageType.UserTaskCreated, Images16.DocTask},
                {ItemMessageType.WebLinkCreated, Images16.WebLink},
                {ItemMessageType.WebLinkUsed, Images16.WebLink},
                {ItemMessageType.UserMessage, Images16.Messages},
                {ItemMessageType.AnnotationChanged, Images16.Annotations},
                {ItemMessageType.IndexUpdated, Images16.Process},
                {ItemMessageType.LayerImageChanged, Images16.Process},
                {ItemMessageType.TemplateTypeChanged, Images16.Properties},
                {ItemMessageType.SearchQueryCreated, Images16.Find},
                {ItemMessageType.SearchQueryDeleted, Images16.Find},
                {ItemMessageType.UserTaskDeleted, Images16.DocTask},
                {ItemMessageType.WebLinkDeleted, Images16.WebLink},
                {ItemMessageType.NewGroupEmailsCreated, Images16.AutoMailImport},
                {ItemMessageType.ClickFinderFieldAdded, Images16.ClickFinder},
                {ItemMessageType.ClickFinderFieldDeleted, Images16.ClickFinder},
                {ItemMessageType.ClickFinderConditionAdded, Images16.ClickFinder},
                {ItemMessageType.ClickFinderConditionDeleted, Images16.ClickFinder},
                {ItemMessageType.ClickFinderConditionContentAdded, Images16.ClickFinder},
                {ItemMessageType.ClickFinderTreeRebuilded, Images16.ClickFinder},
                {ItemMessageType.StateChanged, Images16.Process},
            };

        #endregion

        /// <summary>
        /// Collapses presence into four images: Busy, Meeting and Phone give Busy; LoggedOff and
        /// Offline give Away; Online gives Online; Mobile gives MobileOnline. Any other value, such
        /// as an undefined number cast to UserState, throws InvalidOperationException.
        /// </summary>
        internal static Images16 ToImage16(this UserState state)
        {
            switch (state)
            {
                case UserState.Busy:
                    return Images16.Busy;
                case UserState.LoggedOff:
                    return Images16.Away;
                case UserState.Offline:
                    return Images16.Away;
                case UserState.Meeting:
                    return Images16.Busy;
                case UserState.Online:
                    return Images16.Online;
                case UserState.Phone:
                    return Images16.Busy;
                case UserState.Mobile:
                    return Images16.MobileOnline;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Same case mapping as ToImage16(UserState), taken from the Images24 set; the two need to
        /// stay in step when a state is added.
        /// </summary>
        internal static Images24 ToImage24(this UserState state)
        {
            switch (state)
            {
                case UserState.Busy:
                    return Images24.Busy;
                case UserState.LoggedOff:
                    return Images24.Away;
                case UserState.Offline:
                    return Images24.Away;
                case UserState.Meeting:
                    return Images24.Busy;
                case UserState.Online:
                    return Images24.Online;
                case UserState.Phone:
                    return Images24.Busy;
                case UserState.Mobile:
                    return Images24.MobileOnline;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Images32 counterpart of the two UserState mappings above, with the same grouping and the
        /// same exception for unlisted states.
        /// </summary>
        internal static Images32 ToImage32(this UserState state)
        {
            switch (state)
            {
                case UserState.Busy:
                    return Images32.Busy;
                case UserState.LoggedOff:
                    return Images32.Away;
                case UserState.Offline:
                    return Images32.Away;
                case UserState.Meeting:
                    return Images32.Busy;
                case UserState.Online:
                    return Images32.Online;
                case UserState.Phone:
                    return Images32.Busy;
                case UserState.Mobile:
                    return Images32.MobileOnline;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Looks the type up in ItemMessageTypeToImage16. The indexer throws KeyNotFoundException
        /// for a type without an entry, for example a value added to ItemMessageType but not to the
        /// table.
        /// </summary>
        internal static Images16 ToImage16(this ItemMessageType type)
        {
            return ItemMessageTypeToImage16[type];
        }

        /// <summary>
        /// User gives Contact, Group gives Group, Magnet gives Magnet, Stamp gives Rubberstamp and
        /// Content gives Document. Any other value throws InvalidOperationException.
        /// </summary>
        public static Images16 ToImage16(this ContentType contentType)
        {
            switch (contentType)
            {
                case ContentType.User:
                    return Images16.Contact;
                case ContentType.Group:
                    return Images16.Group;
                case ContentType.Magnet:
                    return Images16.Magnet;
                case ContentType.Stamp:
                    return Images16.Rubberstamp;
                case ContentType.Content:
                    return Images16.Document;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// One image for each of the six deferred-file handling choices. Unlike the other switches,
        /// an unlisted value throws NotSupportedValueException, which is constructed with the value
        /// that was passed in.
        /// </summary>
        public static Images16 ToImage16(this FileImporter.HandleDefferedFileType handleType)
        {
            switch (handleType)
            {
                case FileImporter.HandleDefferedFileType.Ignore:
                    return Images16.DefferedFileImportIgnore;
                case FileImporter.HandleDefferedFileType.StillImport:
                    return Images16.DefferedFileImportStillImport;
                case FileImporter.HandleDefferedFileType.ImportAgain:
                    return Images16.DefferedFileImportImportAgain;
                case FileImporter.HandleDefferedFileType.AutoRename:
                    return Images16.DefferedFileImportAutoRename;
                case FileImporter.HandleDefferedFileType.Overwrite:
                    return Images16.DefferedFileImportOverwrite;
                case FileImporter.HandleDefferedFileType.AnchorExisting:
                    return Images16.DefferedFileImportAnchorExisting;
                default:
                    throw new NotSupportedValueException<FileImporter.HandleDefferedFileType>(handleType);
            }
        }

        /// <summary>
        /// Images32 twin of ToImage16(ContentType), with the same cases and the same exception for
        /// other values.
        /// </summary>
        public static Images32 ToImage32(this ContentType contentType)
        {
            switch (contentType)
            {
                case ContentType.User:
                    return Images32.Contact;
                case ContentType.Group:
                    return Images32.Group;
                case ContentType.Magnet:
                    return Images32.Magnet;
                case ContentType.Stamp:
                    return Images32.Rubberstamp;
                case ContentType.Content:
                    return Images32.Document;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Returns the Key string of an Images12 cube rather than the image itself; this matches
        /// the key that Add below uses when it puts an image into an ImageList. Extraction gives
        /// blue, Template yellow, UserDefined green, and any other source gives grey instead of an
        /// exception.
        /// </summary>
        public static string ToImage12Key(this PropertyDefinitionSourceType pdst)
        {
            switch (pdst)
            {
                case PropertyDefinitionSourceType.Extraction:
                    return Images12.CubeBlue.Key;
                case PropertyDefinitionSourceType.Template:
                    return Images12.CubeYellow.Key;
                case PropertyDefinitionSourceType.UserDefined:
                    return Images12.CubeGreen.Key;
                default:
                    return Images12.CubeGrey.Key;
            }
        }

        /// <summary>
        /// Same colour mapping as ToImage12Key, but returns the Images16 image; unknown sources
        /// again fall back to CubeGrey.
        /// </summary>
        public static Images16 ToImage16(this PropertyDefinitionSourceType pdst)
        {
            switch (pdst)
            {
                case PropertyDefinitionSourceType.Extraction:
                    return Images16.CubeBlue;
                case PropertyDefinitionSourceType.Template:
                    return Images16.CubeYellow;
                case PropertyDefinitionSourceType.UserDefined:
                    return Images16.CubeGreen;
                default:
                    return Images16.CubeGrey;
            }
        }

        /// <summary>
        /// Images32 version of the cube mapping, with CubeGrey as the fallback for any unlisted
        /// source.
        /// </summary>
        public static Images32 ToImage32(this PropertyDefinitionSourceType pdst)
        {
            switch (pdst)
            {
                case PropertyDefinitionSourceType.Extraction:
                    return Images32.CubeBlue;
                case PropertyDefinitionSourceType.Template:
                    return Images32.CubeYellow;
                case PropertyDefinitionSourceType.UserDefined:
                    return Images32.CubeGreen;
                default:
                    return Images32.CubeGrey;
            }
        }

        /// <summary>
        /// Stores the image under image.Key, so a later lookup by key, such as with the string from
        /// ToImage12Key, finds it. The Image property is read once, at this point.
        /// </summary>
        public static void Add([NotNull] this ImageList imageList, [NotNull] ImageBase image)
        {
            imageList.Images.Add(image.Key, image.Image);
        }

        /// <summary>
        /// Adds the images in sequence order with the same key scheme as Add. A null element makes
        /// image.Key throw NullReferenceException, and the images before it stay added.
        /// </summary>
        public static void AddRange([NotNull] this ImageList imageList, [NotNull] IEnumerable<ImageBase> images)
        {
            foreach (var image in images)
                imageList.Images.Add(image.Key, image.Image);
        }
    }
}
