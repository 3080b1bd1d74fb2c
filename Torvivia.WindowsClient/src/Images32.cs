/*
 * Provides a fixed catalogue of 32-pixel icons as shared static Images32 objects, plus two
 * 101-entry arrays that pick a numbered badge icon by count. Each entry pairs a file name with a
 * lambda that yields a built-in default bitmap. Every catalogue entry goes through the private
 * constructor, which fixes the extension to ".png" and hands the name and the lambda to ImageBase.
 * The two public constructors build further instances from a memory-cached image or by laying one
 * image over another. The ImageFolder and FolderName overrides give the base this size class's
 * location, a "32" subfolder of AppGlobal.ImagesPath, and its label "32x32". All static fields are
 * set up by the type initializer in the order written, so an exception from any base constructor
 * call surfaces as a TypeInitializationException and leaves every static member unusable from then
 * on.
 */
using System.Drawing;
using System.IO;
using System;
using JetBrains.ReSharper.Annotations;

// ReSharper disable InconsistentNaming

namespace Torvivia.WindowsClient
{
	/// <summary>
	/// Sealed subclass for the 32x32 size class. Everything specific to this size is in the
	/// constructor's extension argument and the two property overrides; the rest of the behaviour
	/// comes from ImageBase.
	/// </summary>
	public sealed class Images32 : ImageBase
	{
		#region /////////// definition

		private Images32(string filename, 
		[NotNull] Func<Bitmap> getResourceImage) : base(filename, getResourceImage, ".png")
		{
		}

		/// <summary>
		/// Public way to wrap an image held in a MemCachedImage under the given key. It passes no
		/// file name, extension or fallback lambda; only the cache object and the key reach the
		/// base, while the folder overrides below still apply to the instance.
		/// </summary>
		public Images32([NotNull] MemCachedImage memCachedImage, string key)
			: base(memCachedImage, key)
		{
		}

		/// <summary>
		/// Passes baseImage, overlayImage and the alignment to the base for a combined image, with
		/// the alignment defaulting to BottomRight when omitted. The key handed on is
		/// baseImage.Key, so the composite reuses the key of the image underneath instead of
		/// receiving its own. The overlay is typed ImageBase rather than Images32, so an image of
		/// another size class can be passed. baseImage.Key is evaluated as an argument before the
		/// base constructor runs, so a null baseImage throws NullReferenceException here despite
		/// the NotNull hint.
		/// </summary>
		public Images32([NotNull] Images32 baseImage, [NotNull] ImageBase overlayImage, ContentAlignment contentAlignment = ContentAlignment.BottomRight)
			: base(baseImage, overlayImage, contentAlignment, baseImage.Key)
		{
		}

		#endregion

		#region /////////// instances


		/// <summary>
		/// Each named field below follows one shape: the string is the file name handed to the
		/// base, and the lambda returns the matching DefaultImage32 member. Being static readonly,
		/// each field holds one shared instance, so every use of Images32.Add yields the same
		/// reference. Being first in textual order, this is the first ImageBase constructor call
		/// the type initializer makes.
		/// </summary>
		public static readonly Images32 Add               = new Images32("add", ()=>DefaultImage32.Add);
		/// <summary>
		/// The string need not match the field name. AddColumn passes "col_add" and RemoveColumn
		/// further down passes "col_del", so searching the code by field name alone does not find
		/// the file name an entry uses.
		/// </summary>
		public static readonly Images32 AddColumn         = new Images32("col_add", ()=>DefaultImage32.AddColumn);
		public static readonly Images32 Torvivia            = new Images32("torvivia", ()=>DefaultImage32.Torvivia);
		public static readonly Images32 Anchor            = new Images32("anchor", ()=>DefaultImage32.Anchor);
		public static readonly Images32 AnnotationOff     = new Images32("annotation_off", ()=>DefaultImage32.AnnotationOff);
		public static readonly Images32 AnnotationOn      = new Images32("annotation_on", ()=>DefaultImage32.AnnotationOn);
		public static readonly Images32 Annotations       = new Images32("annotations", ()=>DefaultImage32.Annotations);
		public static readonly Images32 Archived          = new Images32("archived", ()=>DefaultImage32.Archived);
		public static readonly Images32 ArchivedEnd       = new Images32("archived_end", ()=>DefaultImage32.ArchivedEnd);
		public static readonly Images32 Archiving         = new Images32("archiving", ()=>DefaultImage32.Archiving);
		public static readonly Images32 Away              = new Images32("away", ()=>DefaultImage32.Away);
		public static readonly Images32 Beam              = new Images32("beam", ()=>DefaultImage32.Beam);
		/// <summary>
		/// BranchColumns and BranchColumnsPersonal pass "colview_design" and "colview_personal",
		/// names unrelated to their fields. The string, not the field name, is what ties each entry
		/// to its image name.
		/// </summary>
		public static readonly Images32 BranchColumns     = new Images32("colview_design", ()=>DefaultImage32.BranchColumns);
		public static readonly Images32 BranchColumnsPersonal     = new Images32("colview_personal", ()=>DefaultImage32.BranchColumnsPersonal);
		public static readonly Images32 Busy              = new Images32("busy", ()=>DefaultImage32.Busy);
		public static readonly Images32 CancelAction      = new Images32("cancelaction", ()=>DefaultImage32.CancelAction);
		public static readonly Images32 CheckMailAccount  = new Images32("checkmailaccount", ()=>DefaultImage32.CheckMailAccount);
		public static readonly Images32 ClickFill         = new Images32("clickfill", ()=>DefaultImage32.ClickFill);
		public static readonly Images32 ClickFinder       = new Images32("clickfinder", ()=>DefaultImage32.ClickFinder);
		public static readonly Images32 Clipboard         = new Images32("clipboard", ()=>DefaultImage32.Clipboard);
		public static readonly Images32 ClipboardAdd      = new Images32("clipboard_add", ()=>DefaultImage32.ClipboardAdd);
		public static readonly Images32 ClipboardAnchor   = new Images32("clipboard_anchor", ()=>DefaultImage32.ClipboardAnchor);
		public static readonly Images32 ClipboardRef      = new Images32("clipboard_ref", ()=>DefaultImage32.ClipboardRef);
		public static readonly Images32 ClipboardRemove   = new Images32("clipboard_remove", ()=>DefaultImage32.ClipboardRemove);
		public static readonly Images32 Comment           = new Images32("comment", ()=>DefaultImage32.Comment);
		public static readonly Images32 Contact           = new Images32("contact", ()=>DefaultImage32.Contact);
		public static readonly Images32 Contacts          = new Images32("contacts", ()=>DefaultImage32.Contacts);
		public static readonly Images32 Content           = new Images32("content", ()=>DefaultImage32.Content);
		public static readonly Images32 ContentCopy       = new Images32("content_copy", ()=>DefaultImage32.ContentCopy);
		public static readonly Images32 ContentMove       = new Images32("content_move", ()=>DefaultImage32.ContentMove);
		public static readonly Images32 ContentView       = new Images32("contentview", ()=>DefaultImage32.ContentView);
		public static readonly Images32 CubeBlue          = new Images32("cube_blue", ()=>DefaultImage32.CubeBlue);
		public static readonly Images32 CubeGreen         = new Images32("cube_green", ()=>DefaultImage32.CubeGreen);
		public static readonly Images32 CubeGrey          = new Images32("cube_grey", ()=>DefaultImage32.CubeGrey);
		public static readonly Images32 CubeYellow        = new Images32("cube_yellow", ()=>DefaultImage32.CubeYellow);
		public static readonly Images32 DeleteFinally     = new Images32("deletefinally", ()=>DefaultImage32.DeleteFinally);
		/// <summary>
		/// DocTask here and DocTasks[0] are two distinct instances that both read
		/// DefaultImage32.DocTask. Their names, "doctask" and "DocTask", differ only in letter
		/// case.
		/// </summary>
		public static readonly Images32 DocTask           = new Images32("doctask", ()=>DefaultImage32.DocTask);
		public static readonly Images32 Document          = new Images32("document", ()=>DefaultImage32.Document);
		public static readonly Images32 Edit              = new Images32("edit", ()=>DefaultImage32.Edit);
		public static readonly Images32 EmailAction       = new Images32("emailaction", ()=>DefaultImage32.EmailAction);
		public static readonly Images32 EmailRecipient    = new Images32("emailrecipient", ()=>DefaultImage32.EmailRecipient);
		/// <summary>
		/// Empty is an ordinary catalogue entry with its own name and DefaultImage32 member, not a
		/// null placeholder. Like every field here, it is non-null once the type is initialized.
		/// </summary>
		public static readonly Images32 Empty             = new Images32("empty", ()=>DefaultImage32.Empty);
		public static readonly Images32 Favorite          = new Images32("favorite", ()=>DefaultImage32.Favorite);
		public static readonly Images32 FileExport        = new Images32("fileexport", ()=>DefaultImage32.FileExport);
		public static readonly Images32 Find              = new Images32("find", ()=>DefaultImage32.Find);
		public static readonly Images32 Folder            = new Images32("folder", ()=>DefaultImage32.Folder);
		public static readonly Images32 Gift              = new Images32("gift", ()=>DefaultImage32.Gift);
		/// <summary>
		/// GreyMagnet passes "magnet_grey", reversing the word order of the field name. The cube
		/// entries above keep theirs, as CubeBlue does with "cube_blue".
		/// </summary>
		public static readonly Images32 GreyMagnet        = new Images32("magnet_grey", ()=>DefaultImage32.GreyMagnet);
		public static readonly Images32 Group             = new Images32("group", ()=>DefaultImage32.Group);
		public static readonly Images32 GroupQuit         = new Images32("groupquit", ()=>DefaultImage32.GroupQuit);
		public static readonly Images32 Groups            = new Images32("groups", ()=>DefaultImage32.Groups);
		public static readonly Images32 Home              = new Images32("home", ()=>DefaultImage32.Home);
		public static readonly Images32 Invitation        = new Images32("invitation", ()=>DefaultImage32.Invitation);
		public static readonly Images32 InvitationPin     = new Images32("invitationpin", ()=>DefaultImage32.InvitationPin);
		public static readonly Images32 ItemCancelEdit    = new Images32("item_canceledit", ()=>DefaultImage32.ItemCancelEdit);
		public static readonly Images32 ItemCheckIn       = new Images32("item_checkin", ()=>DefaultImage32.ItemCheckIn);
		public static readonly Images32 ItemCheckOut      = new Images32("item_checkout", ()=>DefaultImage32.ItemCheckOut);
		/// <summary>
		/// ItemCheckOutMyself and ItemCheckOutOther read DefaultImage32.ItemCheckoutMyself and
		/// ItemCheckoutOther, spelled with a lower-case o. A search using the field spelling
		/// therefore does not find the property these entries use.
		/// </summary>
		public static readonly Images32 ItemCheckOutMyself= new Images32("item_checkout_myself", ()=>DefaultImage32.ItemCheckoutMyself);
		public static readonly Images32 ItemCheckOutOther = new Images32("item_checkout_other", ()=>DefaultImage32.ItemCheckoutOther);
		public static readonly Images32 Keyword           = new Images32("keyword", ()=>DefaultImage32.Keyword);
		public static readonly Images32 Layout            = new Images32("layout", ()=>DefaultImage32.Layout);
		public static readonly Images32 Logging           = new Images32("logging", ()=>DefaultImage32.Logging);
		public static readonly Images32 Magnet            = new Images32("magnet", ()=>DefaultImage32.Magnet);
		public static readonly Images32 Merge             = new Images32("merge", ()=>DefaultImage32.Merge);
		public static readonly Images32 MessageFilter     = new Images32("messagefilter", ()=>DefaultImage32.MessageFilter);
		/// <summary>
		/// The "_big", "_medium" and "_small" suffixes distinguish separate icons within this
		/// class. All three still come from the single folder given by the ImageFolder override.
		/// </summary>
		public static readonly Images32 MessageFilterBig  = new Images32("messagefilter_big", ()=>DefaultImage32.MessageFilterBig);
		public static readonly Images32 MessageFilterMedium = new Images32("messagefilter_medium", ()=>DefaultImage32.MessageFilterMedium);
		public static readonly Images32 MessageFilterSmall= new Images32("messagefilter_small", ()=>DefaultImage32.MessageFilterSmall);
		public static readonly Images32 Messages          = new Images32("messages", ()=>DefaultImage32.Messages);
		public static readonly Images32 MobileOnline      = new Images32("mobileonline", ()=>DefaultImage32.MobileOnline);
		public static readonly Images32 NavigateLeft      = new Images32("navigate_left", ()=>DefaultImage32.NavigateLeft);
		public static readonly Images32 NavigateRight     = new Images32("navigate_right", ()=>DefaultImage32.NavigateRight);
		public static readonly Images32 NewImport         = new Images32("newimport", ()=>DefaultImage32.NewImport);
		public static readonly Images32 Online            = new Images32("online", ()=>DefaultImage32.Online);
		public static readonly Images32 Pdf               = new Images32("pdf", ()=>DefaultImage32.Pdf);
		public static readonly Images32 Play              = new Images32("play", ()=>DefaultImage32.Play);
		public static readonly Images32 Preview           = new Images32("preview", ()=>DefaultImage32.Preview);
		public static readonly Images32 PrinterDriver     = new Images32("printerdriver", ()=>DefaultImage32.PrinterDriver);
		public static readonly Images32 Properties        = new Images32("properties", ()=>DefaultImage32.Properties);
		public static readonly Images32 Refresh           = new Images32("refresh", ()=>DefaultImage32.Refresh);
		public static readonly Images32 RegisterNewUser   = new Images32("registernewuser", ()=>DefaultImage32.RegisterNewUser);
		public static readonly Images32 RemoveColumn      = new Images32("col_del", ()=>DefaultImage32.RemoveColumn);
		public static readonly Images32 Repair            = new Images32("repair", ()=>DefaultImage32.Repair);
		public static readonly Images32 Restore           = new Images32("restore", ()=>DefaultImage32.Restore);
		public static readonly Images32 Rotate            = new Images32("rotate", ()=>DefaultImage32.Rotate);
		public static readonly Images32 Rubberstamp       = new Images32("rubberstamp", ()=>DefaultImage32.Rubberstamp);
		public static readonly Images32 ScanImport        = new Images32("scanimport", ()=>DefaultImage32.ScanImport);
		public static readonly Images32 Scanner           = new Images32("scanner", ()=>DefaultImage32.Scanner);
		public static readonly Images32 SearchBoxSearch   = new Images32("searchbox_search", ()=>DefaultImage32.SearchBoxSearch);
		public static readonly Images32 Selection         = new Images32("selection", ()=>DefaultImage32.Selection);
		public static readonly Images32 SendFile          = new Images32("sendfile", ()=>DefaultImage32.SendFile);
		public static readonly Images32 SendTo            = new Images32("sendto", ()=>DefaultImage32.SendTo);
		public static readonly Images32 SendWebLink       = new Images32("sendweblink", ()=>DefaultImage32.SendWebLink);
		public static readonly Images32 Server            = new Images32("server", ()=>DefaultImage32.Server);
		public static readonly Images32 Settings          = new Images32("settings", ()=>DefaultImage32.Settings);
		public static readonly Images32 Switch            = new Images32("switch", ()=>DefaultImage32.Switch);
		public static readonly Images32 Sync              = new Images32("sync", ()=>DefaultImage32.Sync);
		public static readonly Images32 Trash             = new Images32("trash", ()=>DefaultImage32.Trash);
		public static readonly Images32 Trashing          = new Images32("trashing", ()=>DefaultImage32.Trashing);
		public static readonly Images32 VersionRestored   = new Images32("version_restored", ()=>DefaultImage32.VersionRestored);
		public static readonly Images32 ViewIcons         = new Images32("view_icons", ()=>DefaultImage32.ViewIcons);
		/// <summary>
		/// As with the message-filter entries, Large, Medium and Small in these names select
		/// distinct DefaultImage32 members. Each entry remains a member of this 32x32 class.
		/// </summary>
		public static readonly Images32 ViewPreviewLarge  = new Images32("view_preview_large", ()=>DefaultImage32.ViewPreviewLarge);
		public static readonly Images32 ViewPreviewMedium = new Images32("view_preview_medium", ()=>DefaultImage32.ViewPreviewMedium);
		public static readonly Images32 ViewPreviewSmall  = new Images32("view_preview_small", ()=>DefaultImage32.ViewPreviewSmall);
		public static readonly Images32 WebLink           = new Images32("weblink", ()=>DefaultImage32.WebLink);
		public static readonly Images32 WithoutMagnet     = new Images32("withoutmagnet", ()=>DefaultImage32.WithoutMagnet);
		public static readonly Images32 ZoomIn            = new Images32("zoom_in", ()=>DefaultImage32.ZoomIn);
		/// <summary>
		/// Adding an icon means adding another field of this shape: a file name plus a lambda
		/// reading a DefaultImage32 member. That member must exist or the lambda does not compile.
		/// </summary>
		public static readonly Images32 ZoomOut           = new Images32("zoom_out", ()=>DefaultImage32.ZoomOut);

		/// <summary>
		/// Badge icons indexed by count, 101 entries in all: index 0 holds the plain "DocTask",
		/// DocTasks[n] holds "DocTask" followed by n for n from 1 to 99, and index 100 holds
		/// "DocTask99Plus". A count of 7 selects DocTasks[7], named "DocTask7", and a count of 0
		/// selects the plain icon. A count of 150 has no slot and throws IndexOutOfRangeException,
		/// as does any negative count, so callers must cap counts at 100, for example with
		/// Math.Min, to reach the 99Plus icon. Only the array reference is readonly; its elements
		/// can still be replaced.
		/// </summary>
		public static readonly Images32[] DocTasks =
		new[]
		{
			new Images32("DocTask", ()=>DefaultImage32.DocTask),
			new Images32("DocTask1", ()=>DefaultImage32.DocTask1),
			new Images32("DocTask2", ()=>DefaultImage32.DocTask2),
			new Images32("DocTask3", ()=>DefaultImage32.DocTask3),
			new Images32("DocTask4", ()=>DefaultImage32.DocTask4),
			new Images32("DocTask5", ()=>DefaultImage32.DocTask5),
			new Images32("DocTask6", ()=>DefaultImage32.DocTask6),
			new Images32("DocTask7", ()=>DefaultImage32.DocTask7),
			new Images32("DocTask8", ()=>DefaultImage32.DocTask8),
			new Images32("DocTask9", ()=>DefaultImage32.DocTask9),
			new Images32("DocTask10", ()=>DefaultImage32.DocTask10),
			new Images32("DocTask11", ()=>DefaultImage32.DocTask11),
			new Images32("DocTask12", ()=>DefaultImage32.DocTask12),
			new Images32("DocTask13", ()=>DefaultImage32.DocTask13),
			new Images32("DocTask14", ()=>DefaultImage32.DocTask14),
			new Images32("DocTask15", ()=>DefaultImage32.DocTask15),
			new Images32("DocTask16", ()=>DefaultImage32.DocTask16),
			new Images32("DocTask17", ()=>DefaultImage32.DocTask17),
			new Images32("DocTask18", ()=>DefaultImage32.DocTask18),
			new Images32("DocTask19", ()=>DefaultImage32.DocTask19),
			new Images32("DocTask20", ()=>DefaultImage32.DocTask20),
			new Images32("DocTask21", ()=>DefaultImage32.DocTask21),
			new Images32("DocTask22", ()=>DefaultImage32.DocTask22),
			new Images32("DocTask23", ()=>DefaultImage32.DocTask23),
			new Images32("DocTask24", ()=>DefaultImage32.DocTask24),
			new Images32("DocTask25", ()=>DefaultImage32.DocTask25),
			new Images32("DocTask26", ()=>DefaultImage32.DocTask26),
			new Images32("DocTask27", ()=>DefaultImage32.DocTask27),
			new Images32("DocTask28", ()=>DefaultImage32.DocTask28),
			new Images32("DocTask29", ()=>DefaultImage32.DocTask29),
			new Images32("DocTask30", ()=>DefaultImage32.DocTask30),
			new Images32("DocTask31", ()=>DefaultImage32.DocTask31),
			new Images32("DocTask32", ()=>DefaultImage32.DocTask32),
			new Images32("DocTask33", ()=>DefaultImage32.DocTask33),
			new Images32("DocTask34", ()=>DefaultImage32.DocTask34),
			new Images32("DocTask35", ()=>DefaultImage32.DocTask35),
			new Images32("DocTask36", ()=>DefaultImage32.DocTask36),
			new Images32("DocTask37", ()=>DefaultImage32.DocTask37),
			new Images32("DocTask38", ()=>DefaultImage32.DocTask38),
			new Images32("DocTask39", ()=>DefaultImage32.DocTask39),
			new Images32("DocTask40", ()=>DefaultImage32.DocTask40),
			new Images32("DocTask41", ()=>DefaultImage32.DocTask41),
			new Images32("DocTask42", ()=>DefaultImage32.DocTask42),
			new Images32("DocTask43", ()=>DefaultImage32.DocTask43),
			new Images32("DocTask44", ()=>DefaultImage32.DocTask44),
			new Images32("DocTask45", ()=>DefaultImage32.DocTask45),
			new Images32("DocTask46", ()=>DefaultImage32.DocTask46),
			new Images32("DocTask47", ()=>DefaultImage32.DocTask47),
			new Images32("DocTask48", ()=>DefaultImage32.DocTask48),
			new Images32("DocTask49", ()=>DefaultImage32.DocTask49),
			new Images32("DocTask50", ()=>DefaultImage32.DocTask50),
			new Images32("DocTask51", ()=>DefaultImage32.DocTask51),
			new Images32("DocTask52", ()=>DefaultImage32.DocTask52),
			new Images32("DocTask53", ()=>DefaultImage32.DocTask53),
			new Images32("DocTask54", ()=>DefaultImage32.DocTask54),
			new Images32("DocTask55", ()=>DefaultImage32.DocTask55),
			new Images32("DocTask56", ()=>DefaultImage32.DocTask56),
			new Images32("DocTask57", ()=>DefaultImage32.DocTask57),
			new Images32("DocTask58", ()=>DefaultImage32.DocTask58),
			new Images32("DocTask59", ()=>DefaultImage32.DocTask59),
			new Images32("DocTask60", ()=>DefaultImage32.DocTask60),
			new Images32("DocTask61", ()=>DefaultImage32.DocTask61),
			new Images32("DocTask62", ()=>DefaultImage32.DocTask62),
			new Images32("DocTask63", ()=>DefaultImage32.DocTask63),
			new Images32("DocTask64", ()=>DefaultImage32.DocTask64),
			new Images32("DocTask65", ()=>DefaultImage32.DocTask65),
			new Images32("DocTask66", ()=>DefaultImage32.DocTask66),
			new Images32("DocTask67", ()=>DefaultImage32.DocTask67),
			new Images32("DocTask68", ()=>DefaultImage32.DocTask68),
			new Images32("DocTask69", ()=>DefaultImage32.DocTask69),
			new Images32("DocTask70", ()=>DefaultImage32.DocTask70),
			new Images32("DocTask71", ()=>DefaultImage32.DocTask71),
			new Images32("DocTask72", ()=>DefaultImage32.DocTask72),
			new Images32("DocTask73", ()=>DefaultImage32.DocTask73),
			new Images32("DocTask74", ()=>DefaultImage32.DocTask74),
			new Images32("DocTask75", ()=>DefaultImage32.DocTask75),
			new Images32("DocTask76", ()=>DefaultImage32.DocTask76),
			new Images32("DocTask77", ()=>DefaultImage32.DocTask77),
			new Images32("DocTask78", ()=>DefaultImage32.DocTask78),
			new Images32("DocTask79", ()=>DefaultImage32.DocTask79),
			new Images32("DocTask80", ()=>DefaultImage32.DocTask80),
			new Images32("DocTask81", ()=>DefaultImage32.DocTask81),
			new Images32("DocTask82", ()=>DefaultImage32.DocTask82),
			new Images32("DocTask83", ()=>DefaultImage32.DocTask83),
			new Images32("DocTask84", ()=>DefaultImage32.DocTask84),
			new Images32("DocTask85", ()=>DefaultImage32.DocTask85),
			new Images32("DocTask86", ()=>DefaultImage32.DocTask86),
			new Images32("DocTask87", ()=>DefaultImage32.DocTask87),
			new Images32("DocTask88", ()=>DefaultImage32.DocTask88),
			new Images32("DocTask89", ()=>DefaultImage32.DocTask89),
			new Images32("DocTask90", ()=>DefaultImage32.DocTask90),
			new Images32("DocTask91", ()=>DefaultImage32.DocTask91),
			new Images32("DocTask92", ()=>DefaultImage32.DocTask92),
			new Images32("DocTask93", ()=>DefaultImage32.DocTask93),
			new Images32("DocTask94", ()=>DefaultImage32.DocTask94),
			new Images32("DocTask95", ()=>DefaultImage32.DocTask95),
			new Images32("DocTask96", ()=>DefaultImage32.DocTask96),
			new Images32("DocTask97", ()=>DefaultImage32.DocTask97),
			new Images32("DocTask98", ()=>DefaultImage32.DocTask98),
			new Images32("DocTask99", ()=>DefaultImage32.DocTask99),
			new Images32("DocTask99Plus", ()=>DefaultImage32.DocTask99Plus),
		};

		/// <summary>
		/// Same layout as DocTasks: Message[0] is "Messages", Message[n] is "Messages" followed by
		/// n for 1 to 99, and Message[100] is "Messages99Plus". A count of 42 maps to Message[42],
		/// and anything from 100 up must be capped to 100 before indexing. Message[0] reads
		/// DefaultImage32.Messages like the Messages field above, but it is a separate instance
		/// whose name differs from "messages" only in letter case.
		/// </summary>
		public static readonly Images32[] Message =
		new[]
		{
			new Images32("Messages", ()=>DefaultImage32.Messages),
			new Images32("Messages1", ()=>DefaultImage32.Messages1),
			new Images32("Messages2", ()=>DefaultImage32.Messages2),
			new Images32("Messages3", ()=>DefaultImage32.Messages3),
			new Images32("Messages4", ()=>DefaultImage32.Messages4),
			new Images32("Messages5", ()=>DefaultImage32.Messages5),
			new Images32("Messages6", ()=>DefaultImage32.Messages6),
			new Images32("Messages7", ()=>DefaultImage32.Messages7),
			new Images32("Messages8", ()=>DefaultImage32.Messages8),
			new Images32("Messages9", ()=>DefaultImage32.Messages9),
			new Images32("Messages10", ()=>DefaultImage32.Messages10),
			new Images32("Messages11", ()=>DefaultImage32.Messages11),
			new Images32("Messages12", ()=>DefaultImage32.Messages12),
			new Images32("Messages13", ()=>DefaultImage32.Messages13),
			new Images32("Messages14", ()=>DefaultImage32.Messages14),
			new Images32("Messages15", ()=>DefaultImage32.Messages15),
			new Images32("Messages16", ()=>DefaultImage32.Messages16),
			new Images32("Messages17", ()=>DefaultImage32.Messages17),
			new Images32("Messages18", ()=>DefaultImage32.Messages18),
			new Images32("Messages19", ()=>DefaultImage32.Messages19),
			new Images32("Messages20", ()=>DefaultImage32.Messages20),
			new Images32("Messages21", ()=>DefaultImage32.Messages21),
			new Images32("Messages22", ()=>DefaultImage32.Messages22),
			new Images32("Messages23", ()=>DefaultImage32.Messages23),
			new Images32("Messages24", ()=>DefaultImage32.Messages24),
			new Images32("Messages25", ()=>DefaultImage32.Messages25),
			new Images32("Messages26", ()=>DefaultImage32.Messages26),
			new Images32("Messages27", ()=>DefaultImage32.Messages27),
			new Images32("Messages28", ()=>DefaultImage32.Messages28),
			new Images32("Messages29", ()=>DefaultImage32.Messages29),
			new Images32("Messages30", ()=>DefaultImage32.Messages30),
			new Images32("Messages31", ()=>DefaultImage32.Messages31),
			new Images32("Messages32", ()=>DefaultImage32.Messages32),
			new Images32("Messages33", ()=>DefaultImage32.Messages33),
			new Images32("Messages34", ()=>DefaultImage32.Messages34),
			new Images32("Messages35", ()=>DefaultImage32.Messages35),
			new Images32("Messages36", ()=>DefaultImage32.Messages36),
			new Images32("Messages37", ()=>DefaultImage32.Messages37),
			new Images32("Messages38", ()=>DefaultImage32.Messages38),
			new Images32("Messages39", ()=>DefaultImage32.Messages39),
			new Images32("Messages40", ()=>DefaultImage32.Messages40),
			new Images32("Messages41", ()=>DefaultImage32.Messages41),
			new Images32("Messages42", ()=>DefaultImage32.Messages42),
			new Images32("Messages43", ()=>DefaultImage32.Messages43),
			new Images32("Messages44", ()=>DefaultImage32.Messages44),
			new Images32("Messages45", ()=>DefaultImage32.Messages45),
			new Images32("Messages46", ()=>DefaultImage32.Messages46),
			new Images32("Messages47", ()=>DefaultImage32.Messages47),
			new Images32("Messages48", ()=>DefaultImage32.Messages48),
			new Images32("Messages49", ()=>DefaultImage32.Messages49),
			new Images32("Messages50", ()=>DefaultImage32.Messages50),
			new Images32("Messages51", ()=>DefaultImage32.Messages51),
			new Images32("Messages52", ()=>DefaultImage32.Messages52),
			new Images32("Messages53", ()=>DefaultImage32.Messages53),
			new Images32("Messages54", ()=>DefaultImage32.Messages54),
			new Images32("Messages55", ()=>DefaultImage32.Messages55),
			new Images32("Messages56", ()=>DefaultImage32.Messages56),
			new Images32("Messages57", ()=>DefaultImage32.Messages57),
			new Images32("Messages58", ()=>DefaultImage32.Messages58),
			new Images32("Messages59", ()=>DefaultImage32.Messages59),
			new Images32("Messages60", ()=>DefaultImage32.Messages60),
			new Images32("Messages61", ()=>DefaultImage32.Messages61),
			new Images32("Messages62", ()=>DefaultImage32.Messages62),
			new Images32("Messages63", ()=>DefaultImage32.Messages63),
			new Images32("Messages64", ()=>DefaultImage32.Messages64),
			new Images32("Messages65", ()=>DefaultImage32.Messages65),
			new Images32("Messages66", ()=>DefaultImage32.Messages66),
			new Images32("Messages67", ()=>DefaultImage32.Messages67),
			new Images32("Messages68", ()=>DefaultImage32.Messages68),
			new Images32("Messages69", ()=>DefaultImage32.Messages69),
			new Images32("Messages70", ()=>DefaultImage32.Messages70),
			new Images32("Messages71", ()=>DefaultImage32.Messages71),
			new Images32("Messages72", ()=>DefaultImage32.Messages72),
			new Images32("Messages73", ()=>DefaultImage32.Messages73),
			new Images32("Messages74", ()=>DefaultImage32.Messages74),
			new Images32("Messages75", ()=>DefaultImage32.Messages75),
			new Images32("Messages76", ()=>DefaultImage32.Messages76),
			new Images32("Messages77", ()=>DefaultImage32.Messages77),
			new Images32("Messages78", ()=>DefaultImage32.Messages78),
			new Images32("Messages79", ()=>DefaultImage32.Messages79),
			new Images32("Messages80", ()=>DefaultImage32.Messages80),
			new Images32("Messages81", ()=>DefaultImage32.Messages81),
			new Images32("Messages82", ()=>DefaultImage32.Messages82),
			new Images32("Messages83", ()=>DefaultImage32.Messages83),
			new Images32("Messages84", ()=>DefaultImage32.Messages84),
			new Images32("Messages85", ()=>DefaultImage32.Messages85),
			new Images32("Messages86", ()=>DefaultImage32.Messages86),
			new Images32("Messages87", ()=>DefaultImage32.Messages87),
			new Images32("Messages88", ()=>DefaultImage32.Messages88),
			new Images32("Messages89", ()=>DefaultImage32.Messages89),
			new Images32("Messages90", ()=>DefaultImage32.Messages90),
			new Images32("Messages91", ()=>DefaultImage32.Messages91),
			new Images32("Messages92", ()=>DefaultImage32.Messages92),
			new Images32("Messages93", ()=>DefaultImage32.Messages93),
			new Images32("Messages94", ()=>DefaultImage32.Messages94),
			new Images32("Messages95", ()=>DefaultImage32.Messages95),
			new Images32("Messages96", ()=>DefaultImage32.Messages96),
			new Images32("Messages97", ()=>DefaultImage32.Messages97),
			new Images32("Messages98", ()=>DefaultImage32.Messages98),
			new Images32("Messages99", ()=>DefaultImage32.Messages99),
			new Images32("Messages99Plus", ()=>DefaultImage32.Messages99Plus),
		};

		#endregion

		#region /////////// overrides

		/// <summary>
		/// The folder is derived from the application's images path rather than fixed. Path.Combine
		/// runs on every access, so a change to AppGlobal.ImagesPath shows up the next time this
		/// property is read.
		/// </summary>
		protected override string ImageFolder
		{
			// With an images path of "Images", Path.Combine yields "Images\32" on Windows, adding
			// a separator only when the first part does not already end with one. If
			// AppGlobal.ImagesPath is empty the result is just "32", and if it is null
			// Path.Combine throws ArgumentNullException.
			get { return Path.Combine(AppGlobal.ImagesPath, "32"); }
		}

		/// <summary>
		/// The label differs from the folder segment: this returns the constant "32x32", while
		/// ImageFolder ends in "32". The two values are not interchangeable when deriving another
		/// size class from ImageBase.
		/// </summary>
		protected override string FolderName
		{
			get { return "32x32"; }
		}

		#endregion
	}
}
