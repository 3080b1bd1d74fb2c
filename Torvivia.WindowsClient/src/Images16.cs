/*
 * Provides a fixed catalogue of 16-pixel image entries as static Images16 fields. Each entry pairs
 * a key string with a delegate that returns the DefaultImage16 property of the same name as the
 * field. Every catalogue entry is built by the private constructor, which hands the key, the
 * delegate and the ".png" string to ImageBase, so no code outside this class can create entries
 * that way. Two public constructors build further instances, either from a MemCachedImage and a
 * key or by laying an overlay over an existing Images16. The ImageFolder and FolderName overrides
 * give ImageBase two size-specific values: the subfolder "16" under AppGlobal.ImagesPath, and the
 * label "16x16". Static initializers run in source order during type initialization, so each
 * entry's base constructor runs at that time.
 */
using System;
using System.Drawing;
using System.IO;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Because the class is sealed, no type can derive from it, so the private constructor is
    /// reachable only from inside this class. Outside code gets instances only through the static
    /// fields or the two public constructors.
    /// </summary>
    public sealed class Images16 : ImageBase
    {
        #region Constructors

        /// <summary>
        /// Every static field in this class is built through this constructor, and it adds no logic
        /// of its own. The key, the bitmap delegate and the ".png" string go straight to ImageBase,
        /// so how a key turns into an image, and when the delegate is called, are decided there.
        /// Passing a delegate rather than a Bitmap means the DefaultImage16 property is read only
        /// when something invokes it, not when the field is created.
        /// </summary>
        private Images16(string filename, [NotNull] Func<Bitmap> getResourceImage)
            : base(filename, getResourceImage, ".png")
        {
        }

        /// <summary>
        /// Wraps an image held in a MemCachedImage under the given key. Unlike the private
        /// constructor, it passes no ".png" string and no fallback delegate, so no DefaultImage16
        /// bitmap takes part on this path.
        /// </summary>
        public Images16([NotNull] MemCachedImage memCachedImage, string key)
            : base(memCachedImage, key)
        {
        }

        /// <summary>
        /// Builds a composite from an existing 16-pixel image and an overlay, which may be any
        /// ImageBase type. The overlay is placed by contentAlignment, which defaults to the
        /// bottom-right corner. The composite passes baseImage.Key as its own key, so the composite
        /// and its base image carry the same key value. baseImage.Key is read while the
        /// base-constructor arguments are evaluated, so a null baseImage throws
        /// NullReferenceException before ImageBase runs.
        /// </summary>
        public Images16([NotNull] Images16 baseImage, [NotNull] ImageBase overlayImage, ContentAlignment contentAlignment = ContentAlignment.BottomRight)
            : base(baseImage, overlayImage, contentAlignment, baseImage.Key)
        {
        }

        #endregion

        #region Properties

        #region Implementation of ImageBase+ImageLocation

        /// <summary>
        /// Disk folder for this size, built by combining AppGlobal.ImagesPath with the subfolder
        /// "16". Path.Combine adds a separator only when one is needed, so on Windows both "Images"
        /// and "Images\" give "Images\16". The getter recomputes the path on every read, so any
        /// later value of AppGlobal.ImagesPath shows up on the next read.
        /// </summary>
        protected override string ImageFolder
        {
            // If AppGlobal.ImagesPath is null, Path.Combine throws ArgumentNullException at this
            // point rather than returning a partial path.
            get { return Path.Combine(AppGlobal.ImagesPath, "16"); }
        }

        /// <summary>
        /// A second size value kept apart from ImageFolder: the disk subfolder is "16" while this
        /// name is "16x16". Changing one therefore leaves the other as it was, and both must be
        /// edited if the size naming changes.
        /// </summary>
        protected override string FolderName
        {
            get
            {
                // The constant is returned on every read, so FolderName stays the same for the
                // process lifetime, unlike ImageFolder, which follows AppGlobal.ImagesPath.
                return "16x16";
            }
        }

        #endregion

        [NotNull]
        public static readonly Images16 Add = new Images16("add", () => DefaultImage16.Add);
        [NotNull]
        public static readonly Images16 AddAnd = new Images16("add_and", () => DefaultImage16.AddAnd);
        /// <summary>
        /// AddColumn uses the key "col_add" and RemoveColumn further down uses "col_del". The
        /// column pair is found under col_ in the keys, while the fields sit under Add and Remove.
        /// </summary>
        [NotNull]
        public static readonly Images16 AddColumn = new Images16("col_add", () => DefaultImage16.AddColumn);
        /// <summary>
        /// The keys "add_and", "add_nor" and "add_or" have the same and/nor/or endings as
        /// "cond_and", "cond_nor" and "cond_or" further down. An operator added to one set has no
        /// counterpart in the other until an entry is added there too.
        /// </summary>
        [NotNull]
        public static readonly Images16 AddNor = new Images16("add_nor", () => DefaultImage16.AddNor);
        /// <summary>
        /// "addonecol" and "addtwocol" have no underscores, unlike neighbours such as "add_and".
        /// The exact string is what ImageBase receives, so making the underscore style uniform
        /// would change which name is looked up.
        /// </summary>
        [NotNull]
        public static readonly Images16 AddOneCol = new Images16("addonecol", () => DefaultImage16.AddOneCol);
        [NotNull]
        public static readonly Images16 AddOr = new Images16("add_or", () => DefaultImage16.AddOr);
        [NotNull]
        public static readonly Images16 AddTwoCol = new Images16("addtwocol", () => DefaultImage16.AddTwoCol);
        [NotNull]
        public static readonly Images16 Admin = new Images16("admin", () => DefaultImage16.Admin);
        [NotNull]
        public static readonly Images16 AdvancedSearch = new Images16("advanced_search", () => DefaultImage16.AdvancedSearch);
        /// <summary>
        /// Torvivia's key is its field name in lower case, but TorviviaFlat's key "amagnoflat"
        /// shares no text with its field name. A search over image names for this entry must use
        /// that key.
        /// </summary>
        [NotNull]
        public static readonly Images16 Torvivia = new Images16("torvivia", () => DefaultImage16.Torvivia);
        [NotNull]
        public static readonly Images16 TorviviaFlat = new Images16("amagnoflat", () => DefaultImage16.TorviviaFlat);
        [NotNull]
        public static readonly Images16 Anchor = new Images16("anchor", () => DefaultImage16.Anchor);
        /// <summary>
        /// Line and marker annotation keys are built as rem_, then the kind, then the colour. For
        /// example, AnnotationLineBlue gives "rem_line_blue", and the Annotation prefix of the
        /// field never appears in the key. Both kinds come in black, blue, green, red and yellow,
        /// so a new colour needs one key string and one DefaultImage16 property per kind.
        /// </summary>
        [NotNull]
        public static readonly Images16 AnnotationLineBlack = new Images16("rem_line_black", () => DefaultImage16.AnnotationLineBlack);
        [NotNull]
        public static readonly Images16 AnnotationLineBlue = new Images16("rem_line_blue", () => DefaultImage16.AnnotationLineBlue);
        [NotNull]
        public static readonly Images16 AnnotationLineGreen = new Images16("rem_line_green", () => DefaultImage16.AnnotationLineGreen);
        [NotNull]
        public static readonly Images16 AnnotationLineRed = new Images16("rem_line_red", () => DefaultImage16.AnnotationLineRed);
        [NotNull]
        public static readonly Images16 AnnotationLineYellow = new Images16("rem_line_yellow", () => DefaultImage16.AnnotationLineYellow);
        [NotNull]
        public static readonly Images16 AnnotationMarkerBlack = new Images16("rem_marker_black", () => DefaultImage16.AnnotationMarkerBlack);
        [NotNull]
        public static readonly Images16 AnnotationMarkerBlue = new Images16("rem_marker_blue", () => DefaultImage16.AnnotationMarkerBlue);
        [NotNull]
        public static readonly Images16 AnnotationMarkerGreen = new Images16("rem_marker_green", () => DefaultImage16.AnnotationMarkerGreen);
        [NotNull]
        public static readonly Images16 AnnotationMarkerRed = new Images16("rem_marker_red", () => DefaultImage16.AnnotationMarkerRed);
        [NotNull]
        public static readonly Images16 AnnotationMarkerYellow = new Images16("rem_marker_yellow", () => DefaultImage16.AnnotationMarkerYellow);
        /// <summary>
        /// Note entries use "notice" in the key where the field says Note; for example,
        /// AnnotationNoteBlue maps to "rem_notice_blue". There is no black note entry, so note
        /// colours are only blue, green, red and yellow.
        /// </summary>
        [NotNull]
        public static readonly Images16 AnnotationNoteBlue = new Images16("rem_notice_blue", () => DefaultImage16.AnnotationNoteBlue);
        /// <summary>
        /// AnnotationNoteComments sits among the rem_notice entries but keeps the full annotation_
        /// prefix in its key. A scan for rem_ keys alone misses it, and likewise AnnotationOff and
        /// AnnotationOn.
        /// </summary>
        [NotNull]
        public static readonly Images16 AnnotationNoteComments = new Images16("annotation_note_comments", () => DefaultImage16.AnnotationNoteComments);
        [NotNull]
        public static readonly Images16 AnnotationNoteGreen = new Images16("rem_notice_green", () => DefaultImage16.AnnotationNoteGreen);
        [NotNull]
        public static readonly Images16 AnnotationNoteRed = new Images16("rem_notice_red", () => DefaultImage16.AnnotationNoteRed);
        [NotNull]
        public static readonly Images16 AnnotationNoteYellow = new Images16("rem_notice_yellow", () => DefaultImage16.AnnotationNoteYellow);
        /// <summary>
        /// AnnotationOff and AnnotationOn form an on/off pair through their key endings
        /// "annotation_off" and "annotation_on". Each has its own DefaultImage16 fallback, so the
        /// two states stay distinct even if one key is renamed.
        /// </summary>
        [NotNull]
        public static readonly Images16 AnnotationOff = new Images16("annotation_off", () => DefaultImage16.AnnotationOff);
        [NotNull]
        public static readonly Images16 AnnotationOn = new Images16("annotation_on", () => DefaultImage16.AnnotationOn);
        /// <summary>
        /// Text annotation keys follow the same rem_ pattern as lines and markers, as "rem_text_"
        /// plus a colour. Like notes, this kind has blue, green, red and yellow, with no black
        /// entry.
        /// </summary>
        [NotNull]
        public static readonly Images16 AnnotationTextBlue = new Images16("rem_text_blue", () => DefaultImage16.AnnotationTextBlue);
        [NotNull]
        public static readonly Images16 AnnotationTextGreen = new Images16("rem_text_green", () => DefaultImage16.AnnotationTextGreen);
        [NotNull]
        public static readonly Images16 AnnotationTextRed = new Images16("rem_text_red", () => DefaultImage16.AnnotationTextRed);
        [NotNull]
        public static readonly Images16 AnnotationTextYellow = new Images16("rem_text_yellow", () => DefaultImage16.AnnotationTextYellow);
        [NotNull]
        public static readonly Images16 Annotations = new Images16("annotations", () => DefaultImage16.Annotations);
        /// <summary>
        /// Archived and ArchivedEnd differ only by the "_end" suffix in the key. The underscore
        /// before end is part of the string and must be kept for the key to match.
        /// </summary>
        [NotNull]
        public static readonly Images16 Archived = new Images16("archived", () => DefaultImage16.Archived);
        [NotNull]
        public static readonly Images16 ArchivedEnd = new Images16("archived_end", () => DefaultImage16.ArchivedEnd);
        [NotNull]
        public static readonly Images16 Archiving = new Images16("archiving", () => DefaultImage16.Archiving);
        /// <summary>
        /// The four arrange entries cover down, left, right and up, each built as "arrange_" plus
        /// the direction. The two arrow entries use "arrow_" plus left or right, with no up or down
        /// arrow.
        /// </summary>
        [NotNull]
        public static readonly Images16 ArrangeDown = new Images16("arrange_down", () => DefaultImage16.ArrangeDown);
        [NotNull]
        public static readonly Images16 ArrangeLeft = new Images16("arrange_left", () => DefaultImage16.ArrangeLeft);
        [NotNull]
        public static readonly Images16 ArrangeRight = new Images16("arrange_right", () => DefaultImage16.ArrangeRight);
        [NotNull]
        public static readonly Images16 ArrangeUp = new Images16("arrange_up", () => DefaultImage16.ArrangeUp);
        [NotNull]
        public static readonly Images16 ArrowLeft = new Images16("arrow_left", () => DefaultImage16.ArrowLeft);
        [NotNull]
        public static readonly Images16 ArrowRight = new Images16("arrow_right", () => DefaultImage16.ArrowRight);
        [NotNull]
        public static readonly Images16 AutoMailImport = new Images16("automailimport", () => DefaultImage16.AutoMailImport);
        [NotNull]
        public static readonly Images16 Away = new Images16("away", () => DefaultImage16.Away);
        [NotNull]
        public static readonly Images16 Beam = new Images16("beam", () => DefaultImage16.Beam);
        /// <summary>
        /// BranchColumns and BranchColumnsPersonal use keys under "colview_". The suffixes "design"
        /// and "personal" tell them apart, and the Branch part of the field names is not in the
        /// keys.
        /// </summary>
        [NotNull]
        public static readonly Images16 BranchColumns = new Images16("colview_design", () => DefaultImage16.BranchColumns);
        [NotNull]
        public static readonly Images16 BranchColumnsPersonal = new Images16("colview_personal", () => DefaultImage16.BranchColumnsPersonal);
        [NotNull]
        public static readonly Images16 Busy = new Images16("busy", () => DefaultImage16.Busy);
        [NotNull]
        public static readonly Images16 Cancel = new Images16("cancel", () => DefaultImage16.Cancel);
        [NotNull]
        public static readonly Images16 CheckMailAccount = new Images16("checkmailaccount", () => DefaultImage16.CheckMailAccount);
        [NotNull]
        public static readonly Images16 ClickFinder = new Images16("clickfinder", () => DefaultImage16.ClickFinder);
        /// <summary>
        /// The clipboard keys start from "clipboard" and add "_add", "_anchor", "_ref" and
        /// "_remove" for the variants. So each variant key equals the base key plus an underscore
        /// suffix, and the base entry stands on its own.
        /// </summary>
        [NotNull]
        public static readonly Images16 Clipboard = new Images16("clipboard", () => DefaultImage16.Clipboard);
        [NotNull]
        public static readonly Images16 ClipboardAdd = new Images16("clipboard_add", () => DefaultImage16.ClipboardAdd);
        [NotNull]
        public static readonly Images16 ClipboardAnchor = new Images16("clipboard_anchor", () => DefaultImage16.ClipboardAnchor);
        [NotNull]
        public static readonly Images16 ClipboardRef = new Images16("clipboard_ref", () => DefaultImage16.ClipboardRef);
        [NotNull]
        public static readonly Images16 ClipboardRemove = new Images16("clipboard_remove", () => DefaultImage16.ClipboardRemove);
        [NotNull]
        public static readonly Images16 Comment = new Images16("comment", () => DefaultImage16.Comment);
        [NotNull]
        public static readonly Images16 Commenting = new Images16("commenting", () => DefaultImage16.Commenting);
        /// <summary>
        /// The condition entries mirror the add_ set with "cond_and", "cond_nor" and "cond_or".
        /// Their DefaultImage16 fallbacks are separate properties from AddAnd, AddNor and AddOr,
        /// not shared ones.
        /// </summary>
        [NotNull]
        public static readonly Images16 CondAnd = new Images16("cond_and", () => DefaultImage16.CondAnd);
        [NotNull]
        public static readonly Images16 CondNor = new Images16("cond_nor", () => DefaultImage16.CondNor);
        [NotNull]
        public static readonly Images16 CondOr = new Images16("cond_or", () => DefaultImage16.CondOr);
        /// <summary>
        /// The connection keys run "connection_busy", "connection_ok" and "connection_verybusy". In
        /// the last one, Very and Busy are joined with no underscore, unlike the field name's two
        /// words.
        /// </summary>
        [NotNull]
        public static readonly Images16 ConnectionBusy = new Images16("connection_busy", () => DefaultImage16.ConnectionBusy);
        [NotNull]
        public static readonly Images16 ConnectionOk = new Images16("connection_ok", () => DefaultImage16.ConnectionOk);
        [NotNull]
        public static readonly Images16 ConnectionVeryBusy = new Images16("connection_verybusy", () => DefaultImage16.ConnectionVeryBusy);
        [NotNull]
        public static readonly Images16 Contact = new Images16("contact", () => DefaultImage16.Contact);
        [NotNull]
        public static readonly Images16 Contacts = new Images16("contacts", () => DefaultImage16.Contacts);
        /// <summary>
        /// "content_copy" and "content_move" extend "content" with an underscore, but ContentView
        /// uses "contentview". So only the copy and move entries share the "content_" prefix.
        /// </summary>
        [NotNull]
        public static readonly Images16 Content = new Images16("content", () => DefaultImage16.Content);
        [NotNull]
        public static readonly Images16 ContentCopy = new Images16("content_copy", () => DefaultImage16.ContentCopy);
        [NotNull]
        public static readonly Images16 ContentMove = new Images16("content_move", () => DefaultImage16.ContentMove);
        [NotNull]
        public static readonly Images16 ContentView = new Images16("contentview", () => DefaultImage16.ContentView);
        /// <summary>
        /// The cube entries build keys as "cube_" plus blue, green, grey or yellow. The colour set
        /// differs from the annotation colours: it has grey and lacks black and red.
        /// </summary>
        [NotNull]
        public static readonly Images16 CubeBlue = new Images16("cube_blue", () => DefaultImage16.CubeBlue);
        [NotNull]
        public static readonly Images16 CubeGreen = new Images16("cube_green", () => DefaultImage16.CubeGreen);
        [NotNull]
        public static readonly Images16 CubeGrey = new Images16("cube_grey", () => DefaultImage16.CubeGrey);
        [NotNull]
        public static readonly Images16 CubeYellow = new Images16("cube_yellow", () => DefaultImage16.CubeYellow);
        [NotNull]
        public static readonly Images16 Dashboard = new Images16("dashboard", () => DefaultImage16.Dashboard);
        /// <summary>
        /// The deferred file import entries swap their long field prefix for "fi_" in the key. For
        /// example, DefferedFileImportOverwrite maps to "fi_overwrite", and the six entries differ
        /// only in that suffix.
        /// </summary>
        [NotNull]
        public static readonly Images16 DefferedFileImportAnchorExisting = new Images16("fi_anchorexisting", () => DefaultImage16.DefferedFileImportAnchorExisting);
        [NotNull]
        public static readonly Images16 DefferedFileImportAutoRename = new Images16("fi_autorename", () => DefaultImage16.DefferedFileImportAutoRename);
        [NotNull]
        public static readonly Images16 DefferedFileImportIgnore = new Images16("fi_ignore", () => DefaultImage16.DefferedFileImportIgnore);
        [NotNull]
        public static readonly Images16 DefferedFileImportImportAgain = new Images16("fi_importagain", () => DefaultImage16.DefferedFileImportImportAgain);
        [NotNull]
        public static readonly Images16 DefferedFileImportOverwrite = new Images16("fi_overwrite", () => DefaultImage16.DefferedFileImportOverwrite);
        [NotNull]
        public static readonly Images16 DefferedFileImportStillImport = new Images16("fi_stillimport", () => DefaultImage16.DefferedFileImportStillImport);
        [NotNull]
        public static readonly Images16 DeleteFinally = new Images16("deletefinally", () => DefaultImage16.DeleteFinally);
        [NotNull]
        public static readonly Images16 Design = new Images16("design", () => DefaultImage16.Design);
        [NotNull]
        public static readonly Images16 DocTask = new Images16("doctask", () => DefaultImage16.DocTask);
        [NotNull]
        public static readonly Images16 Dock = new Images16("dock", () => DefaultImage16.Dock);
        [NotNull]
        public static readonly Images16 Document = new Images16("document", () => DefaultImage16.Document);
        [NotNull]
        public static readonly Images16 Edit = new Images16("edit", () => DefaultImage16.Edit);
        [NotNull]
        public static readonly Images16 EmailAction = new Images16("emailaction", () => DefaultImage16.EmailAction);
        [NotNull]
        public static readonly Images16 EmailRecipient = new Images16("emailrecipient", () => DefaultImage16.EmailRecipient);
        [NotNull]
        public static readonly Images16 Embedded = new Images16("embedded", () => DefaultImage16.Embedded);
        [NotNull]
        public static readonly Images16 Empty = new Images16("empty", () => DefaultImage16.Empty);
        [NotNull]
        public static readonly Images16 Expand = new Images16("expand", () => DefaultImage16.Expand);
        [NotNull]
        public static readonly Images16 Favorite = new Images16("favorite", () => DefaultImage16.Favorite);
        [NotNull]
        public static readonly Images16 FileExport = new Images16("fileexport", () => DefaultImage16.FileExport);
        [NotNull]
        public static readonly Images16 Find = new Images16("find", () => DefaultImage16.Find);
        [NotNull]
        public static readonly Images16 Flag = new Images16("flag", () => DefaultImage16.Flag);
        [NotNull]
        public static readonly Images16 Folder = new Images16("folder", () => DefaultImage16.Folder);
        [NotNull]
        public static readonly Images16 Font = new Images16("font", () => DefaultImage16.Font);
        [NotNull]
        public static readonly Images16 Gift = new Images16("gift", () => DefaultImage16.Gift);
        /// <summary>
        /// GreyFavorite and GreyMagnet put the colour word first in the field but last in the key:
        /// "favorite_grey" and "magnet_grey". Each grey key therefore begins with the key of its
        /// plain counterpart, "favorite" or "magnet".
        /// </summary>
        [NotNull]
        public static readonly Images16 GreyFavorite = new Images16("favorite_grey", () => DefaultImage16.GreyFavorite);
        [NotNull]
        public static readonly Images16 GreyMagnet = new Images16("magnet_grey", () => DefaultImage16.GreyMagnet);
        [NotNull]
        public static readonly Images16 Group = new Images16("group", () => DefaultImage16.Group);
        [NotNull]
        public static readonly Images16 GroupQuit = new Images16("groupquit", () => DefaultImage16.GroupQuit);
        /// <summary>
        /// GroupSearchQuery and PersonalSearchQuery further down share the "_searchquery" ending.
        /// The prefixes "group" and "personal" are the only difference between their keys.
        /// </summary>
        [NotNull]
        public static readonly Images16 GroupSearchQuery = new Images16("group_searchquery", () => DefaultImage16.GroupSearchQuery);
        [NotNull]
        public static readonly Images16 Groups = new Images16("groups", () => DefaultImage16.Groups);
        [NotNull]
        public static readonly Images16 Help = new Images16("help", () => DefaultImage16.Help);
        [NotNull]
        public static readonly Images16 History = new Images16("history", () => DefaultImage16.History);
        [NotNull]
        public static readonly Images16 Import = new Images16("import", () => DefaultImage16.Import);
        [NotNull]
        public static readonly Images16 InProgress = new Images16("inprogress", () => DefaultImage16.InProgress);
        [NotNull]
        public static readonly Images16 InputSupport = new Images16("inputsupport", () => DefaultImage16.InputSupport);
        [NotNull]
        public static readonly Images16 InputSupportSearch = new Images16("inputsupportsearch", () => DefaultImage16.InputSupportSearch);
        [NotNull]
        public static readonly Images16 Invitation = new Images16("invitation", () => DefaultImage16.Invitation);
        [NotNull]
        public static readonly Images16 InvitationPin = new Images16("invitationpin", () => DefaultImage16.InvitationPin);
        /// <summary>
        /// The item keys use "item_" plus the action. The two checkout variants extend
        /// "item_checkout" with "_myself" and "_other", so those three keys share the same start.
        /// </summary>
        [NotNull]
        public static readonly Images16 ItemCancelEdit = new Images16("item_canceledit", () => DefaultImage16.ItemCancelEdit);
        [NotNull]
        public static readonly Images16 ItemCheckIn = new Images16("item_checkin", () => DefaultImage16.ItemCheckIn);
        [NotNull]
        public static readonly Images16 ItemCheckOut = new Images16("item_checkout", () => DefaultImage16.ItemCheckOut);
        [NotNull]
        public static readonly Images16 ItemCheckOutMyself = new Images16("item_checkout_myself", () => DefaultImage16.ItemCheckOutMyself);
        [NotNull]
        public static readonly Images16 ItemCheckOutOther = new Images16("item_checkout_other", () => DefaultImage16.ItemCheckOutOther);
        /// <summary>
        /// ItemRef has the bare key "itemref", and the down and up entries add "_down" and "_up" to
        /// it.
        /// </summary>
        [NotNull]
        public static readonly Images16 ItemRef = new Images16("itemref", () => DefaultImage16.ItemRef);
        [NotNull]
        public static readonly Images16 ItemRefDown = new Images16("itemref_down", () => DefaultImage16.ItemRefDown);
        [NotNull]
        public static readonly Images16 ItemRefUp = new Images16("itemref_up", () => DefaultImage16.ItemRefUp);
        [NotNull]
        public static readonly Images16 Keyword = new Images16("keyword", () => DefaultImage16.Keyword);
        [NotNull]
        public static readonly Images16 LastEdited = new Images16("lastedited", () => DefaultImage16.LastEdited);
        [NotNull]
        public static readonly Images16 Layout = new Images16("layout", () => DefaultImage16.Layout);
        [NotNull]
        public static readonly Images16 Logging = new Images16("logging", () => DefaultImage16.Logging);
        [NotNull]
        public static readonly Images16 Magnet = new Images16("magnet", () => DefaultImage16.Magnet);
        [NotNull]
        public static readonly Images16 Merge = new Images16("merge", () => DefaultImage16.Merge);
        /// <summary>
        /// The message filter keys are "messagefilter" plus optional "_big", "_medium" or "_small".
        /// Each size is its own entry with its own DefaultImage16 fallback, not a scaled copy of
        /// the base entry.
        /// </summary>
        [NotNull]
        public static readonly Images16 MessageFilter = new Images16("messagefilter", () => DefaultImage16.MessageFilter);
        [NotNull]
        public static readonly Images16 MessageFilterBig = new Images16("messagefilter_big", () => DefaultImage16.MessageFilterBig);
        [NotNull]
        public static readonly Images16 MessageFilterMedium = new Images16("messagefilter_medium", () => DefaultImage16.MessageFilterMedium);
        [NotNull]
        public static readonly Images16 MessageFilterSmall = new Images16("messagefilter_small", () => DefaultImage16.MessageFilterSmall);
        [NotNull]
        public static readonly Images16 Messages = new Images16("messages", () => DefaultImage16.Messages);
        [NotNull]
        public static readonly Images16 MobileOnline = new Images16("mobileonline", () => DefaultImage16.MobileOnline);
        /// <summary>
        /// NavigateLeft and NavigateRight are separate from ArrowLeft and ArrowRight: they use
        /// "navigate_" keys and their own fallback properties.
        /// </summary>
        [NotNull]
        public static readonly Images16 NavigateLeft = new Images16("navigate_left", () => DefaultImage16.NavigateLeft);
        [NotNull]
        public static readonly Images16 NavigateRight = new Images16("navigate_right", () => DefaultImage16.NavigateRight);
        [NotNull]
        public static readonly Images16 NewImport = new Images16("newimport", () => DefaultImage16.NewImport);
        [NotNull]
        public static readonly Images16 NewItems = new Images16("newitems", () => DefaultImage16.NewItems);
        [NotNull]
        public static readonly Images16 NewMessage = new Images16("newmessage", () => DefaultImage16.NewMessage);
        [NotNull]
        public static readonly Images16 Ok = new Images16("ok", () => DefaultImage16.Ok);
        [NotNull]
        public static readonly Images16 Online = new Images16("online", () => DefaultImage16.Online);
        /// <summary>
        /// Search operator entries use "op_" keys. Most keys are the lower-cased field suffix, as
        /// in OpBeginWith to "op_beginwith".
        /// </summary>
        [NotNull]
        public static readonly Images16 OpAll = new Images16("op_all", () => DefaultImage16.OpAll);
        [NotNull]
        public static readonly Images16 OpBeginWith = new Images16("op_beginwith", () => DefaultImage16.OpBeginWith);
        [NotNull]
        public static readonly Images16 OpEqual = new Images16("op_equal", () => DefaultImage16.OpEqual);
        [NotNull]
        public static readonly Images16 OpExists = new Images16("op_exists", () => DefaultImage16.OpExists);
        [NotNull]
        public static readonly Images16 OpFuture = new Images16("op_future", () => DefaultImage16.OpFuture);
        /// <summary>
        /// OpGreaterThan maps to "op_higherthan" and OpLessThan to "op_lowerthan", while the
        /// or-equal forms OpGtoe and OpLtoe keep "gtoe" and "ltoe". So the four comparison keys do
        /// not follow one naming rule.
        /// </summary>
        [NotNull]
        public static readonly Images16 OpGreaterThan = new Images16("op_higherthan", () => DefaultImage16.OpGreaterThan);
        [NotNull]
        public static readonly Images16 OpGtoe = new Images16("op_gtoe", () => DefaultImage16.OpGtoe);
        [NotNull]
        public static readonly Images16 OpLessThan = new Images16("op_lowerthan", () => DefaultImage16.OpLessThan);
        [NotNull]
        public static readonly Images16 OpLtoe = new Images16("op_ltoe", () => DefaultImage16.OpLtoe);
        [NotNull]
        public static readonly Images16 OpNearby = new Images16("op_nearby", () => DefaultImage16.OpNearby);
        [NotNull]
        public static readonly Images16 OpPast = new Images16("op_past", () => DefaultImage16.OpPast);
        [NotNull]
        public static readonly Images16 OpRegex = new Images16("op_regex", () => DefaultImage16.OpRegex);
        [NotNull]
        public static readonly Images16 OpSome = new Images16("op_some", () => DefaultImage16.OpSome);
        [NotNull]
        public static readonly Images16 Overwritten = new Images16("overwritten", () => DefaultImage16.Overwritten);
        [NotNull]
        public static readonly Images16 Palette = new Images16("palette", () => DefaultImage16.Palette);
        [NotNull]
        public static readonly Images16 Pdf = new Images16("pdf", () => DefaultImage16.Pdf);
        [NotNull]
        public static readonly Images16 PersonalSearchQuery = new Images16("personal_searchquery", () => DefaultImage16.PersonalSearchQuery);
        [NotNull]
        public static readonly Images16 PlaceOfDiscovery = new Images16("placeofdiscovery", () => DefaultImage16.PlaceOfDiscovery);
        [NotNull]
        public static readonly Images16 Play = new Images16("play", () => DefaultImage16.Play);
        [NotNull]
        public static readonly Images16 Preview = new Images16("preview", () => DefaultImage16.Preview);
        [NotNull]
        public static readonly Images16 PrinterDriver = new Images16("printerdriver", () => DefaultImage16.PrinterDriver);
        [NotNull]
        public static readonly Images16 Problems = new Images16("problems", () => DefaultImage16.Problems);
        [NotNull]
        public static readonly Images16 Process = new Images16("process", () => DefaultImage16.Process);
        [NotNull]
        public static readonly Images16 PropGroup = new Images16("propgroup", () => DefaultImage16.PropGroup);
        [NotNull]
        public static readonly Images16 Properties = new Images16("properties", () => DefaultImage16.Properties);
        [NotNull]
        public static readonly Images16 Read = new Images16("read", () => DefaultImage16.Read);
        [NotNull]
        public static readonly Images16 Refresh = new Images16("refresh", () => DefaultImage16.Refresh);
        [NotNull]
        public static readonly Images16 RegisterNewUser = new Images16("registernewuser", () => DefaultImage16.RegisterNewUser);
        /// <summary>
        /// RemoveColumn's "col_del" pairs with AddColumn's "col_add". The field says Remove while
        /// the key says del.
        /// </summary>
        [NotNull]
        public static readonly Images16 RemoveColumn = new Images16("col_del", () => DefaultImage16.RemoveColumn);
        [NotNull]
        public static readonly Images16 Repair = new Images16("repair", () => DefaultImage16.Repair);
        [NotNull]
        public static readonly Images16 Restore = new Images16("restore", () => DefaultImage16.Restore);
        /// <summary>
        /// "rubberstamp_white" extends "rubberstamp" with a colour suffix, and only a white variant
        /// is defined.
        /// </summary>
        [NotNull]
        public static readonly Images16 Rubberstamp = new Images16("rubberstamp", () => DefaultImage16.Rubberstamp);
        [NotNull]
        public static readonly Images16 RubberstampWhite = new Images16("rubberstamp_white", () => DefaultImage16.RubberstampWhite);
        [NotNull]
        public static readonly Images16 Save = new Images16("save", () => DefaultImage16.Save);
        [NotNull]
        public static readonly Images16 SaveClose = new Images16("saveclose", () => DefaultImage16.SaveClose);
        [NotNull]
        public static readonly Images16 SaveNext = new Images16("savenext", () => DefaultImage16.SaveNext);
        /// <summary>
        /// ScAddRow and ScSplitRow use the "sc_" prefix, and so do the search enabled and disabled
        /// entries below. So "sc_" alone does not mark one family.
        /// </summary>
        [NotNull]
        public static readonly Images16 ScAddRow = new Images16("sc_addrow", () => DefaultImage16.ScAddRow);
        [NotNull]
        public static readonly Images16 ScSplitRow = new Images16("sc_splitrow", () => DefaultImage16.ScSplitRow);
        [NotNull]
        public static readonly Images16 Scanner = new Images16("scanner", () => DefaultImage16.Scanner);
        [NotNull]
        public static readonly Images16 SearchBoxSearch = new Images16("searchbox_search", () => DefaultImage16.SearchBoxSearch);
        /// <summary>
        /// The search toggle entries swap the field prefix Search for "sc_" and end in "_disabled"
        /// or "_enabled". They cover four subjects, document, group, magnet and user, in both
        /// states, giving eight entries that must be kept paired.
        /// </summary>
        [NotNull]
        public static readonly Images16 SearchDocumentDisabled = new Images16("sc_document_disabled", () => DefaultImage16.SearchDocumentDisabled);
        [NotNull]
        public static readonly Images16 SearchDocumentEnabled = new Images16("sc_document_enabled", () => DefaultImage16.SearchDocumentEnabled);
        [NotNull]
        public static readonly Images16 SearchGroupDisabled = new Images16("sc_group_disabled", () => DefaultImage16.SearchGroupDisabled);
        [NotNull]
        public static readonly Images16 SearchGroupEnabled = new Images16("sc_group_enabled", () => DefaultImage16.SearchGroupEnabled);
        [NotNull]
        public static readonly Images16 SearchMagnetDisabled = new Images16("sc_magnet_disabled", () => DefaultImage16.SearchMagnetDisabled);
        [NotNull]
        public static readonly Images16 SearchMagnetEnabled = new Images16("sc_magnet_enabled", () => DefaultImage16.SearchMagnetEnabled);
        [NotNull]
        public static readonly Images16 SearchUserDisabled = new Images16("sc_user_disabled", () => DefaultImage16.SearchUserDisabled);
        [NotNull]
        public static readonly Images16 SearchUserEnabled = new Images16("sc_user_enabled", () => DefaultImage16.SearchUserEnabled);
        [NotNull]
        public static readonly Images16 Searching = new Images16("searching", () => DefaultImage16.Searching);
        [NotNull]
        public static readonly Images16 SeeAlso = new Images16("seealso", () => DefaultImage16.SeeAlso);
        [NotNull]
        public static readonly Images16 Selection = new Images16("selection", () => DefaultImage16.Selection);
        [NotNull]
        public static readonly Images16 SendFile = new Images16("sendfile", () => DefaultImage16.SendFile);
        [NotNull]
        public static readonly Images16 SendTo = new Images16("sendto", () => DefaultImage16.SendTo);
        [NotNull]
        public static readonly Images16 SendWebLink = new Images16("sendweblink", () => DefaultImage16.SendWebLink);
        [NotNull]
        public static readonly Images16 Seperator = new Images16("seperator", () => DefaultImage16.Seperator);
        [NotNull]
        public static readonly Images16 Server = new Images16("server", () => DefaultImage16.Server);
        [NotNull]
        public static readonly Images16 Settings = new Images16("settings", () => DefaultImage16.Settings);
        [NotNull]
        public static readonly Images16 ShiftKey = new Images16("shiftkey", () => DefaultImage16.ShiftKey);
        [NotNull]
        public static readonly Images16 Switch = new Images16("switch", () => DefaultImage16.Switch);
        [NotNull]
        public static readonly Images16 Sync = new Images16("sync", () => DefaultImage16.Sync);
        /// <summary>
        /// The tab keys are "tab_" plus the lower-cased field suffix. For example, TabFields gives
        /// "tab_fields", and TabHistory, TabMagnets, TabMessages and TabProperties follow the same
        /// form.
        /// </summary>
        [NotNull]
        public static readonly Images16 TabFields = new Images16("tab_fields", () => DefaultImage16.TabFields);
        [NotNull]
        public static readonly Images16 TabHistory = new Images16("tab_history", () => DefaultImage16.TabHistory);
        [NotNull]
        public static readonly Images16 TabMagnets = new Images16("tab_magnets", () => DefaultImage16.TabMagnets);
        /// <summary>
        /// TabMailSettings breaks the tab pattern: its key "tabmailsettings" has no underscore, so
        /// building the key as "tab_" plus the suffix would not give this string.
        /// </summary>
        [NotNull]
        public static readonly Images16 TabMailSettings = new Images16("tabmailsettings", () => DefaultImage16.TabMailSettings);
        [NotNull]
        public static readonly Images16 TabMessages = new Images16("tab_messages", () => DefaultImage16.TabMessages);
        [NotNull]
        public static readonly Images16 TabProperties = new Images16("tab_properties", () => DefaultImage16.TabProperties);
        [NotNull]
        public static readonly Images16 Trash = new Images16("trash", () => DefaultImage16.Trash);
        [NotNull]
        public static readonly Images16 Trashing = new Images16("trashing", () => DefaultImage16.Trashing);
        [NotNull]
        public static readonly Images16 TreeItem = new Images16("treeitem", () => DefaultImage16.TreeItem);
        [NotNull]
        public static readonly Images16 Undock = new Images16("undock", () => DefaultImage16.Undock);
        [NotNull]
        public static readonly Images16 User = new Images16("user", () => DefaultImage16.User);
        [NotNull]
        public static readonly Images16 VersionRestored = new Images16("version_restored", () => DefaultImage16.VersionRestored);
        /// <summary>
        /// ViewIcons uses "view_icons", and the three preview sizes extend "view_preview_" with
        /// large, medium or small. Each size needs its own entry and fallback.
        /// </summary>
        [NotNull]
        public static readonly Images16 ViewIcons = new Images16("view_icons", () => DefaultImage16.ViewIcons);
        [NotNull]
        public static readonly Images16 ViewPreviewLarge = new Images16("view_preview_large", () => DefaultImage16.ViewPreviewLarge);
        [NotNull]
        public static readonly Images16 ViewPreviewMedium = new Images16("view_preview_medium", () => DefaultImage16.ViewPreviewMedium);
        [NotNull]
        public static readonly Images16 ViewPreviewSmall = new Images16("view_preview_small", () => DefaultImage16.ViewPreviewSmall);
        [NotNull]
        public static readonly Images16 WebLink = new Images16("weblink", () => DefaultImage16.WebLink);
        [NotNull]
        public static readonly Images16 WebLinkItem = new Images16("weblinkitem", () => DefaultImage16.WebLinkItem);
        /// <summary>
        /// WindowsViewSettings maps to "windows_viewsettings": the underscore sits after windows,
        /// and view and settings are joined.
        /// </summary>
        [NotNull]
        public static readonly Images16 WindowsViewSettings = new Images16("windows_viewsettings", () => DefaultImage16.WindowsViewSettings);
        [NotNull]
        public static readonly Images16 WithoutMagnet = new Images16("withoutmagnet", () => DefaultImage16.WithoutMagnet);
        [NotNull]
        public static readonly Images16 Write = new Images16("write", () => DefaultImage16.Write);
        /// <summary>
        /// XmlImport is the last initializer, so it is created after every other entry. With no
        /// static constructor in the class, the runtime may run these initializers at any point
        /// before the first static field is read, and all of them run together at that time.
        /// </summary>
        [NotNull]
        public static readonly Images16 XmlImport = new Images16("xmlimport", () => DefaultImage16.XmlImport);

        #endregion
    }
}
