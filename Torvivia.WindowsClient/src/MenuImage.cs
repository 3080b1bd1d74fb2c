/*
 * Pairs a 16-pixel and a 32-pixel image so one object can serve as a menu image at either size. A
 * fixed set of shared static instances covers the named menu actions. GetMenuImage builds further
 * instances on demand from a file extension's system icons through SystemIcon16 and SystemIcon32.
 * The constructor is private, so these two routes are the only ways an instance comes to exist.
 * Both images are set once and never change afterwards.
 */
using System;
using System.Threading;

using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Menu image.
    /// </summary>
    [PublicAPI]
    internal sealed class MenuImage
    {
        #region Static

        #region Fields

        /// <summary>
        /// Each field takes the two sizes of the same-named image, so a menu can pick the size it
        /// needs from one object; all of these are created once, during static initialization of
        /// the class.
        /// </summary>
        internal static readonly MenuImage Add = new MenuImage(Images16.Add, Images32.Add);
        internal static readonly MenuImage AddColumn = new MenuImage(Images16.AddColumn, Images32.AddColumn);
        internal static readonly MenuImage Annotations = new MenuImage(Images16.Annotations, Images32.Annotations);
        internal static readonly MenuImage Archiving = new MenuImage(Images16.Archiving, Images32.Archiving);
        internal static readonly MenuImage Beam = new MenuImage(Images16.Beam, Images32.Beam);
        internal static readonly MenuImage CheckMailAccount = new MenuImage(Images16.CheckMailAccount, Images32.CheckMailAccount);

        /// <summary>
        /// The clipboard entries form one family; each still pairs the 16 and 32 image of its own
        /// name.
        /// </summary>
        internal static readonly MenuImage Clipboard = new MenuImage(Images16.Clipboard, Images32.Clipboard);
        internal static readonly MenuImage ClipboardAdd = new MenuImage(Images16.ClipboardAdd, Images32.ClipboardAdd);
        internal static readonly MenuImage ClipboardAnchor = new MenuImage(Images16.ClipboardAnchor, Images32.ClipboardAnchor);
        internal static readonly MenuImage ClipboardRef = new MenuImage(Images16.ClipboardRef, Images32.ClipboardRef);
        internal static readonly MenuImage ClipboardRemove = new MenuImage(Images16.ClipboardRemove, Images32.ClipboardRemove);

        internal static readonly MenuImage Content = new MenuImage(Images16.Content, Images32.Content);
        internal static readonly MenuImage ContentCopy = new MenuImage(Images16.ContentCopy, Images32.ContentCopy);
        internal static readonly MenuImage ContentMove = new MenuImage(Images16.ContentMove, Images32.ContentMove);

        internal static readonly MenuImage DeleteFinally = new MenuImage(Images16.DeleteFinally, Images32.DeleteFinally);
        internal static readonly MenuImage Edit = new MenuImage(Images16.Edit, Images32.Edit);
        internal static readonly MenuImage EmailAction = new MenuImage(Images16.EmailAction, Images32.EmailAction);
        internal static readonly MenuImage EmailRecipient = new MenuImage(Images16.EmailRecipient, Images32.EmailRecipient);
        internal static readonly MenuImage Empty = new MenuImage(Images16.Empty, Images32.Empty);
        internal static readonly MenuImage Favorite = new MenuImage(Images16.Favorite, Images32.Favorite);
        internal static readonly MenuImage FileExport = new MenuImage(Images16.FileExport, Images32.FileExport);
        internal static readonly MenuImage Folder = new MenuImage(Images16.Folder, Images32.Folder);

        internal static readonly MenuImage Gift = new MenuImage(Images16.Gift, Images32.Gift);
        internal static readonly MenuImage GroupQuit = new MenuImage(Images16.GroupQuit, Images32.GroupQuit);

        internal static readonly MenuImage Invitation = new MenuImage(Images16.Invitation, Images32.Invitation);
        internal static readonly MenuImage InvitationPin = new MenuImage(Images16.InvitationPin, Images32.InvitationPin);

        /// <summary>
        /// The item editing actions (cancel edit, check in, check out) each get their own pair of
        /// images.
        /// </summary>
        internal static readonly MenuImage ItemCancelEdit = new MenuImage(Images16.ItemCancelEdit, Images32.ItemCancelEdit);
        internal static readonly MenuImage ItemCheckIn = new MenuImage(Images16.ItemCheckIn, Images32.ItemCheckIn);
        internal static readonly MenuImage ItemCheckOut = new MenuImage(Images16.ItemCheckOut, Images32.ItemCheckOut);

        internal static readonly MenuImage Keyword = new MenuImage(Images16.Keyword, Images32.Keyword);

        internal static readonly MenuImage Layout = new MenuImage(Images16.Layout, Images32.Layout);
        internal static readonly MenuImage Logging = new MenuImage(Images16.Logging, Images32.Logging);

        internal static readonly MenuImage Magnet = new MenuImage(Images16.Magnet, Images32.Magnet);
        internal static readonly MenuImage Merge = new MenuImage(Images16.Merge, Images32.Merge);

        /// <summary>
        /// MessageFilter comes as a plain entry and three sized variants, and each of them holds
        /// both a 16 and a 32 image.
        /// </summary>
        internal static readonly MenuImage MessageFilter = new MenuImage(Images16.MessageFilter, Images32.MessageFilter);
        internal static readonly MenuImage MessageFilterBig = new MenuImage(Images16.MessageFilterBig, Images32.MessageFilterBig);
        internal static readonly MenuImage MessageFilterMedium = new MenuImage(Images16.MessageFilterMedium, Images32.MessageFilterMedium);
        internal static readonly MenuImage MessageFilterSmall = new MenuImage(Images16.MessageFilterSmall, Images32.MessageFilterSmall);

        internal static readonly MenuImage NewImport = new MenuImage(Images16.NewImport, Images32.NewImport);

        internal static readonly MenuImage Pdf = new MenuImage(Images16.Pdf, Images32.Pdf);

        internal static readonly MenuImage Play = new MenuImage(Images16.Play, Images32.Play);
        internal static readonly MenuImage Preview = new MenuImage(Images16.Preview, Images32.Preview);
        internal static readonly MenuImage Properties = new MenuImage(Images16.Properties, Images32.Properties);

        internal static readonly MenuImage Refresh = new MenuImage(Images16.Refresh, Images32.Refresh);
        internal static readonly MenuImage RemoveColumn = new MenuImage(Images16.RemoveColumn, Images32.RemoveColumn);
        internal static readonly MenuImage Repair = new MenuImage(Images16.Repair, Images32.Repair);
        internal static readonly MenuImage Restore = new MenuImage(Images16.Restore, Images32.Restore);
        internal static readonly MenuImage Rubberstamp = new MenuImage(Images16.Rubberstamp, Images32.Rubberstamp);

        internal static readonly MenuImage SearchBoxSearch = new MenuImage(Images16.SearchBoxSearch, Images32.SearchBoxSearch);
        internal static readonly MenuImage Scanner = new MenuImage(Images16.Scanner, Images32.Scanner);
        internal static readonly MenuImage SendFile = new MenuImage(Images16.SendFile, Images32.SendFile);
        internal static readonly MenuImage SendTo = new MenuImage(Images16.SendTo, Images32.SendTo);
        internal static readonly MenuImage SendWebLink = new MenuImage(Images16.SendWebLink, Images32.SendWebLink);
        internal static readonly MenuImage Switch = new MenuImage(Images16.Switch, Images32.Switch);
        internal static readonly MenuImage Sync = new MenuImage(Images16.Sync, Images32.Sync);

        internal static readonly MenuImage Trashing = new MenuImage(Images16.Trashing, Images32.Trashing);

        internal static readonly MenuImage VersionRestored = new MenuImage(Images16.VersionRestored, Images32.VersionRestored);

        /// <summary>
        /// The two detail views break the same-name pattern: they use the BranchColumns and
        /// BranchColumnsPersonal images rather than images named after the view.
        /// </summary>
        internal static readonly MenuImage ViewDetails = new MenuImage(Images16.BranchColumns, Images32.BranchColumns);
        internal static readonly MenuImage ViewDetailsPersonal = new MenuImage(Images16.BranchColumnsPersonal, Images32.BranchColumnsPersonal);
        internal static readonly MenuImage ViewIcons = new MenuImage(Images16.ViewIcons, Images32.ViewIcons);
        /// <summary>
        /// The three preview sizes are separate entries; the size in the name refers to the
        /// preview, while each entry still carries both icon sizes.
        /// </summary>
        internal static readonly MenuImage ViewPreviewSmall = new MenuImage(Images16.ViewPreviewSmall, Images32.ViewPreviewSmall);
        internal static readonly MenuImage ViewPreviewMedium = new MenuImage(Images16.ViewPreviewMedium, Images32.ViewPreviewMedium);
        internal static readonly MenuImage ViewPreviewLarge = new MenuImage(Images16.ViewPreviewLarge, Images32.ViewPreviewLarge);

        internal static readonly MenuImage WebLink = new MenuImage(Images16.WebLink, Images32.WebLink);

        #endregion

        #region Static methods

        /// <summary>
        /// Returns a instance of <see cref="MenuImage"/> by the specified file extension.
        /// </summary>
        internal static MenuImage GetMenuImage([CanBeNull] string fileExtension)
        {
            // A null extension gets no image at all rather than the document icon.
            if (fileExtension == null)
                return null;

            // A new MenuImage is made on every call; any reuse comes only from the per-extension
            // caches inside SystemIcon16 and SystemIcon32.
            try
            {
                // When no system icon exists for the extension, each size falls back to the
                // Document image. Example: an extension with a registered icon gets that icon at
                // both sizes, while one without gets Images16.Document and Images32.Document, so
                // the result is still a usable entry.
                return new MenuImage(SystemIcon16.Get(fileExtension, Images16.Document),
                                     SystemIcon32.Get(fileExtension, Images32.Document));
            }
            catch (Exception e)
            {
                // Any other exception is swallowed and leads to the null below; a thread abort is
                // passed on so the abort can proceed.
                if (e is ThreadAbortException)
                    throw;
            }

            // Reached only after a swallowed exception, so callers must handle null here as well
            // as for a null extension.
            return null;
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Gets a instance of <see cref="Images16"/>.
        /// </summary>
        internal readonly Images16 Image16;

        /// <summary>
        /// Gets a instance of <see cref="Images32"/>.
        /// </summary>
        internal readonly Images32 Image32;

        #endregion

        #region Constructors

        /// <summary>
        /// Stores both images unchanged; the fields are readonly, so an instance never changes
        /// after this.
        /// </summary>
        private MenuImage(Images16 image16, Images32 image32)
        {
            Image16 = image16;
            Image32 = image32;
        }

        #endregion
    }
}
