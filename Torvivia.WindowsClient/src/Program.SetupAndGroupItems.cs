/*
 * Startup helpers for the Windows client, followed by the toolbox nodes shown for a group. The
 * Program part defines the client version, the default login provider and the command-line
 * parameter names. It also rewrites the SendTo shortcut, deletes logs older than seven days,
 * rebuilds the printer driver registry values and picks message box captions. RootOfGroup builds
 * the context menus for a group's content root, and StampsManagement and StampsOfGroup represent
 * the stamp nodes. Each of these three classes derives its id by combining the group id with its
 * own fixed Guid through CombineXor, so every node kind of a group gets a distinct, repeatable id.
 * RadioCheckBoxControler keeps check marks of related menu items in step.
 */
namespace Torvivia.WindowsClient {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography.X509Certificates;
    using System.ServiceProcess;
    using System.Threading;
    using System.Windows;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Torvivia.InitLib;
    using LanbeVo;
    using GarleVia;
    using LorvoMex;
    using NorvaRel;
    using Torvivia.WindowsClient.TorviviaServiceReference;
    using ZALVITRO.Utilities;
    using ClientExceptions;
    using Microsoft.WindowsAPICodePack.Taskbar;
    using Properties;
    using ProductVersion = Torvivia.WindowsClient.TorviviaServiceReference.ProductVersion;
    using Timer = System.Threading.Timer;
    using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
    using WinFormsApplication = System.Windows.Forms.Application;

    internal static partial class Program {
        /// <summary>
        /// Version of this client as Major 4, Minor 8, Build 19, typed as the service reference's
        /// ProductVersion.
        /// </summary>
        internal static readonly ProductVersion Version = new ProductVersion {Major = 4, Minor = 8, Build = 19};

        /// <summary>
        /// Not readonly, so the username/password provider set here is only the default and can be
        /// replaced at runtime.
        /// </summary>
        internal static ILoginProvider LoginProvider = new UsernamePasswordLoginProvider();

        /// <summary>
        /// Command-line parameter names recognised by the client; arguments are matched against
        /// them with Eq rather than ==.
        /// </summary>
        private static class AppParameters {
            internal const string Print = "PRINT";
            internal const string PrintComplete = "PRINTCOMPLETE";
            internal const string Url = "URL";
            internal const string Open = "OPEN";
            internal const string SendTo = "SENDTO";
            internal const string Minimize = "MINIMIZE";

            /// <summary>
            /// Determines whether arg a equals the specified parameter. 
            /// </summary>
            /// <param name="arg">The arg.</param>
            /// <param name="parameter">The parameter.</param>
            internal static bool Eq(String arg, String parameter) {
                // Invariant culture ignoring case, so "print", "Print" and "PRINT" all match
                // Print; arg must not be null, since Equals is called on it.
                return arg.Equals(parameter, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Rebuilds the SendTo entry on every call: removes any earlier torvivia.lnk, then writes a
        /// new shortcut to the running executable with the SENDTO argument, so the client started
        /// from that menu can tell this launch apart.
        /// </summary>
        private static void InitSendToSettings() {
            var sendToPath = Environment.GetFolderPath(Environment.SpecialFolder.SendTo);
            var torviviaShortcut = Path.Combine(sendToPath, "torvivia.lnk");

            // Removing the old file first means the new shortcut always reflects the current
            // ExecutablePath, even if the program was moved.
            if (File.Exists(torviviaShortcut)) {
                torviviaShortcut.DeleteFile(false);
            }

            // The .lnk file is written through the Windows Script Host COM interop, since the
            // framework has no shortcut API.
            var wsh = new IWshRuntimeLibrary.WshShell();
            var shortcut =
                (IWshRuntimeLibrary.IWshShortcut) wsh.CreateShortcut(torviviaShortcut);
            shortcut.TargetPath = WinFormsApplication.ExecutablePath;
            shortcut.Arguments = AppParameters.SendTo;
            shortcut.Save();
        }

        //all files which are 1 weak old will be deleted
        private static void DeleteOldLogFiles() {
            // Searches the log folder and all of its subfolders, so old files in nested folders
            // are removed as well.
            DirectoryInfo loggingDir = new DirectoryInfo(TorviviaClientSettings.LogsPath);

            //Log-file will be deleted when it is 7 days old, Subfolders too
            FileInfo[] files = loggingDir.GetFiles("*.*", SearchOption.AllDirectories);
            TimeSpan maxTimeSpan = new TimeSpan(7, 0, 0, 0);
            foreach (FileInfo fi in files) {
                // Cutoff is now minus 7 days, taken from creation time, not last write: a file
                // created 8 days ago is deleted, one created 6 days ago is kept, even if it was
                // written to today.
                if (fi.CreationTime < (DateTime.Now.Subtract(maxTimeSpan))) {
                    fi.FullName.DeleteFile(false);
                }
            }

            // Runs after the file loop, so folders emptied by the deletions above are removed too.
            TorviviaClientSettings.LogsPath.DeleteEmptyDirectories(false);
        }

        /// <summary>
        /// Makes sure the PrinterOutput folder exists under the local application path, then
        /// rebuilds HKCU\SOFTWARE\torvivia\PrinterDriver from scratch so that only the values below
        /// remain. Registry errors are caught inside the method.
        /// </summary>
        public static void InitPrinterSettings() {
            //Set torvivia printer settings: output path and output format to tiff
            //setting amagnoprinter output path
            var outputPath = Path.Combine(TorviviaClientSettings.LocalApplicationPath, "PrinterOutput");
            if (!Directory.Exists(outputPath)) {
                Directory.CreateDirectory(outputPath);
            }

            try {
                RegistryKey currentUserKey = Registry.CurrentUser;
                // Opened writable (true) because DeleteSubKeyTree needs write access; when
                // SOFTWARE\torvivia does not exist the result is null and nothing is deleted.
                using (RegistryKey torviviaPrinterDriver = currentUserKey.OpenSubKey(@"SOFTWARE\torvivia", true)) {
                    if (torviviaPrinterDriver != null) {
                        if (torviviaPrinterDriver.OpenSubKey("PrinterDriver") != null) {
                            // Deleting the whole subtree drops any values from earlier runs before
                            // the key is created again.
                            torviviaPrinterDriver.DeleteSubKeyTree("PrinterDriver");
                        }
                    }
                }

                // CreateSubKey creates SOFTWARE\torvivia and PrinterDriver if they are missing, or
                // opens them if present.
                using (RegistryKey dynamsoftPrinterDriver = currentUserKey
                    .CreateSubKey(@"SOFTWARE\torvivia\PrinterDriver")) {
                        if (dynamsoftPrinterDriver != null) {
                            // The same output folder is written both as the output directory and
                            // as the preprocessing output directory.
                            dynamsoftPrinterDriver.SetValue("Output Directory", outputPath);
                            dynamsoftPrinterDriver.SetValue("Preprocessing: Output Directory", outputPath);
                            // Int32 values are stored as DWORD registry values; EMF output is
                            // switched off and TIFF output switched on.
                            dynamsoftPrinterDriver.SetValue("EMF: Enabled", 0);
                            dynamsoftPrinterDriver.SetValue("TIFF: Enabled", 1);
                            dynamsoftPrinterDriver.SetValue("TIFF: Compression", 8);
                        }
                    }
            } catch (Exception ex) {
                new TorviviaClientException("Error changing torvivia printer settings: " + ex);
            }
        }

        /// <summary>
        /// Hand shares its value with Error and Stop, so all three get the error title; Question
        /// gets the question title; every other icon, including None and Warning, falls back to the
        /// info title.
        /// </summary>
        private static String GetMessageBoxCaption(MessageBoxIcon icon) {
            switch (icon) {
            case MessageBoxIcon.Hand:
                return ResourceStrings.Get("MessageBoxTitle.Error");
            case MessageBoxIcon.Question:
                return ResourceStrings.Get("MessageBoxTitle.Question");
            default:
                return ResourceStrings.Get("MessageBoxTitle.Info");
            }
        }
    }

    /// <summary>
    /// Groups menu items by the ContentMenuDef they were built from, so that one definition can
    /// drive several visible items, and Refresh sets all of them from that definition's current
    /// state.
    /// </summary>
    sealed class RadioCheckBoxControler {
        private readonly Dictionary<ContentMenuDef, List<ToolStripMenuItem>> _assignment =
            new Dictionary<ContentMenuDef, List<ToolStripMenuItem>>();

        /// <summary>
        /// Write-only indexer: assigning appends the item to the definition's list instead of
        /// replacing an earlier one, so assigning twice for the same definition keeps both items.
        /// </summary>
        public ToolStripMenuItem this[ContentMenuDef md] {
            set {
                List<ToolStripMenuItem> menuItems;
                // The first item for a definition creates its list; later items reuse it.
                if (!_assignment.TryGetValue(md, out menuItems)) {
                    _assignment[md] = menuItems = new List<ToolStripMenuItem>();
                }
                menuItems.Add(value);
            }
        }

        internal void Refresh() {
            foreach (var pair in _assignment) {
                // IsChecked is evaluated once per definition and the same value is applied to
                // every item registered for it.
                bool isChecked = pair.Key.IsChecked();
                pair.Value.ForEach(mi => mi.Checked = isChecked);
            }
        }
    }

    /// <summary>
    /// Toolbox node for all content of one group. It supplies the group's New, View and Clipboard
    /// menus and acts as the top of the magnet parent chain.
    /// </summary>
    public sealed class RootOfGroup : IGroupItem, IMagnetParent {
        private readonly Guid _groupId;
        private readonly Guid _id;

        /// <summary>
        /// Fixed per-class base; RootOfGroup, StampsManagement and StampsOfGroup each use a
        /// different one, so their ids for the same group differ.
        /// </summary>
        private static readonly Byte[] BaseId = new Guid("{C34FE580-A703-435E-9207-6166CABBBE87}").ToByteArray();

        internal RootOfGroup(Guid groupId) {
            _groupId = groupId;
            // The id depends only on the group id and BaseId, so a node created again for the same
            // group gets the same id.
            _id = groupId.CombineXor(BaseId);
        }

        IToolboxItem IHasToolboxItem.ToolboxItem { get { return this; } }

        Guid IIdItem.Id { get { return _id; } }

        String INamedItem.Name { get { return ResourceStrings.Get("GroupControl.ContentAll"); } }

        Images16 INamedItem.Image16() {
            return Images16.Content;
        }

        Images32 INamedItem.Image32(Boolean withOverlay) {
            return Images32.Content;
        }

        /// <summary>
        /// Returns an empty list unless this group is the active one in the main form. Editors and
        /// designers get a New submenu, everyone gets a View submenu, and designers also get a
        /// Clipboard submenu when the group clipboard holds magnets.
        /// </summary>
        List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource) {
            var menus = new List<ContentMenuDef>();
            if (!Torvivia.WindowsClient.Program.MainForm.IsActiveGroup(_groupId)) {
                return menus;
            }
            var isDesigner = Groups.Instance.IsDesigner(_groupId);
            // Designer rights include editor rights here, so a designer sees the New submenu even
            // if IsEditor is false.
            var isEditorOrDesigner = isDesigner || Groups.Instance.IsEditor(_groupId);

            if (isEditorOrDesigner) {
                var items = new List<ContentMenuDef> {
                    new ContentMenuDef("MenuItem.ImportFiles", MenuImage.NewImport, content => {
                        var ofd = new OpenFileDialog {
                            CheckFileExists = true,
                            CheckPathExists = true,
                            Multiselect = true,
                            ValidateNames = true
                        };
                        // Import runs only after OK with at least one file selected; a cancelled
                        // dialog does nothing.
                        if (ofd.ShowDialog() == DialogResult.OK && ofd.FileNames.HasValues()) {
                            FileImporter.ImportFiles(ofd.FileNames, _groupId);
                        }
                    }, toolBarButton: true),
                    new ContentMenuDef("MenuItem.ScanDocuments", MenuImage.Scanner, content=>TorviviaGroup.Scan(_groupId), toolBarButton: true)
                };

                // Template entries for the group follow the import and scan entries.
                items.AddRange(ContentTemplate.GetMenus(_groupId));

                if (isDesigner) {
                    // The argument-less entry separates the template entries from the
                    // designer-only folder and magnet entries.
                    items.Add(new ContentMenuDef());

                    items.Add(new ContentMenuDef("MenuItem.AddFolder", MenuImage.Folder, content => {
                        using (var inputDialog = new InputDialog(InputDialogBase.InputType.SingleLineText) {
                            DialogTitle = ResourceStrings.Get("CreateFolderDialog.Title"),
                            Description = ResourceStrings.Get("CreateFolderDialog.Description"),
                            DialogHelpText = ResourceStrings.Get("CreateFolderDialog.HelpText"),
                            Image = Images32.Folder,
                            TextBoxMaxLength = 255
                        }) {
                            // The dialog is shown again after an empty name. After a non-empty
                            // name the loop ends whether or not creation worked, and Cancel ends
                            // it without creating anything.
                            while (inputDialog.ShowDialog() == DialogResult.OK) {
                                String text = inputDialog.TextBoxValue.TrimToNull();
                                if (text == null) {
                                    TorviviaMessageBox.ShowError("CreateFolderDialog.NoName");
                                } else {
                                    // A null result from CreateFolder is treated as failure and
                                    // reported; no retry follows.
                                    if (ServiceClient.CreateFolder(text, _groupId) == null) {
                                        TorviviaMessageBox.ShowError("Error.ErrorCreatingFolder");
                                    }
                                    break;
                                }
                            }
                        }
                    }, toolBarButton: true));
                    items.Add(new ContentMenuDef("MenuItem.AddMagnet", MenuImage.Magnet, content => {
                        // Asks the service for this group's searchable property definitions on
                        // content, over all sources and types; they are passed to the magnet
                        // dialog to build its condition.
                        var ted = ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(new GetPropertyDefinitionsArg {
                            Filter = new GetPropertyDefinitionsFilter {
                                GroupIds = _groupId.WrapInArray(),
                                ContentTypeFilter = ContentType.Content,
                                SourceFilter = PropDefSourceType.All,
                                TypeFilter = PropDefType.All,
                                SearchableFilter = true
                            }
                        });
                        // Any result other than Successfully logs the result, shows an error and
                        // leaves without opening the dialog.
                        if (ted.Result != GetPropertyDefinitionsResult.Successfully) {
                            // ToString() here belongs to the enclosing RootOfGroup instance, which
                            // the lambda captures.
                            new LogMessage($"Error: getting property definitions resulted '{ted.Result}' in '{ToString()}'.");
                            TorviviaMessageBox.ShowError("ErrorMessage.ErrorPropertyDefinition");
                            return;
                        }
                        using (var inputDialog = new SimpleMagnetInputDialog(null,
                            ted.Definitions, _groupId) {
                            DialogTitle = ResourceStrings.Get("CreateMagnetDialog.Title"),
                            Description = ResourceStrings.Get("CreateMagnetDialog.Description"),
                            DialogHelpText = ResourceStrings.Get("CreateMagnetDialog.HelpText"),
                            Image = Images32.Magnet,
                            TextBoxMaxLength = 255
                        }) {
                            // Same retry loop as the folder dialog; the condition chosen in the
                            // dialog is sent along with the name.
                            while (inputDialog.ShowDialog() == DialogResult.OK) {
                                String text = inputDialog.TextBoxValue.TrimToNull();
                                if (text == null) {
                                    TorviviaMessageBox.ShowError("CreateMagnetDialog.NoName");
                                } else {
                                    if (
                                        ServiceClient.CreateMagnet(text, _groupId, inputDialog.Condition) ==
                                        null) {
                                        TorviviaMessageBox.ShowError("Error.ErrorCreatingMagnet");
                                    }
                                    break;
                                }
                            }
                        }
                    }, toolBarButton: true));
                }

                // The New submenu exists only for editors and designers, so plain members see only
                // the View menu.
                menus.Add(new ContentMenuDef("MenuItem.New", MenuImage.Add, items.ToArray()));
            }

            // One controller is created for each Menus call and passed to every view-type entry.
            // Their checked functions compare the group's stored view type, so at most one of them
            // shows as checked at a time.
            var radioControler = new RadioCheckBoxControler();
            var viewItems = new List<ContentMenuDef> {
                new ContentMenuDef("GroupControl.ViewMenu.DetailsPersonal", MenuImage.ViewDetailsPersonal, content => {
                    GroupControl.SetGroupViewType(_groupId, TorviviaContentDataViewType.PersonalDetails);
                }, () => TorviviaClientSettings.GetGroupContentDataViewType(_groupId) == TorviviaContentDataViewType.PersonalDetails, radioControler) };
            // The design details view is offered only to designers; personal details is offered to
            // everyone.
            if (isDesigner) {
                viewItems.Add(new ContentMenuDef("GroupControl.ViewMenu.Details", MenuImage.ViewDetails,
                    content => {
                        GroupControl.SetGroupViewType(_groupId, TorviviaContentDataViewType.DesignDetails);
                    }, () => TorviviaClientSettings.GetGroupContentDataViewType(_groupId) == TorviviaContentDataViewType.DesignDetails, radioControler));
            }
            viewItems.Add(new ContentMenuDef("GroupControl.ViewMenu.EditDetails", MenuImage.Empty, content => {
                GroupControl.EditDetailsView(_groupId);
            }, null, true));
            viewItems.Add(new ContentMenuDef());

            viewItems.Add(new ContentMenuDef("GroupControl.ViewMenu.Icons", MenuImage.ViewIcons, content => {
                GroupControl.SetGroupViewType(_groupId, TorviviaContentDataViewType.LargeIcon);
            }, () => TorviviaClientSettings.GetGroupContentDataViewType(_groupId) == TorviviaContentDataViewType.LargeIcon, radioControler));
            viewItems.Add(new ContentMenuDef("GroupControl.ViewMenu.SmallPreview", MenuImage.ViewPreviewSmall,
                content => {
                    GroupControl.SetGroupViewType(_groupId, TorviviaContentDataViewType.SmallPreview);
                }, () => TorviviaClientSettings.GetGroupContentDataViewType(_groupId) == TorviviaContentDataViewType.SmallPreview, radioControler));
            viewItems.Add(new ContentMenuDef("GroupControl.ViewMenu.MediumPreview", MenuImage.ViewPreviewMedium,
                content => {
                    GroupControl.SetGroupViewType(_groupId, TorviviaContentDataViewType.MediumPreview);
                }, () => TorviviaClientSettings.GetGroupContentDataViewType(_groupId) == TorviviaContentDataViewType.MediumPreview, radioControler));
            viewItems.Add(new ContentMenuDef("GroupControl.ViewMenu.LargePreview", MenuImage.ViewPreviewLarge, content => {
                GroupControl.SetGroupViewType(_groupId, TorviviaContentDataViewType.LargePreview);
            }, () => TorviviaClientSettings.GetGroupContentDataViewType(_groupId) == TorviviaContentDataViewType.LargePreview, radioControler));
            viewItems.Add(new ContentMenuDef());
            // The toggle entries get null instead of the controller, so they are checked on their
            // own and are not part of the view-type group.
            viewItems.Add(new ContentMenuDef("GroupControl.ViewMenu.ShowSubMagnetContents", MenuImage.Empty,
                content => {
                    GroupControl.ToggleShowSubMagnetContents(_groupId);
                }, () => GroupControl.ShowsSubMagnetContents(_groupId), null));
            viewItems.Add(new ContentMenuDef("GroupControl.ViewMenu.OpenContentWithPreview", MenuImage.Empty,
                content => {
                    TorviviaClientSettings.ToggleOpenContentWithPreview();
                }, () => TorviviaClientSettings.OpenContentWithPreview, null));
            viewItems.Add(new ContentMenuDef("GroupControl.ViewMenu.ShowWithAnnotations", MenuImage.Empty,
                content => {
                    TorviviaClientSettings.ToggleShowWithAnnotations();
                }, () => TorviviaClientSettings.ShowWithAnnotations, null));

            menus.Add(new ContentMenuDef("GroupControl.ViewMenu", MenuImage.Layout, viewItems.ToArray()));

            // Clipboard entries are offered only to designers and only when the group clipboard
            // holds at least one item.
            if (isDesigner) {
                var clipboard = GroupContentClipboard.Get(_groupId);
                if (clipboard.ContentCount > 0) {
                    var items = new List<ContentMenuDef>();
                    var contentType = clipboard.ContentType;
                    // Only magnet content produces entries; for any other content type the list
                    // stays empty and no Clipboard submenu is added.
                    switch (contentType) {
                    case ContentType.Magnet:
                        items.Add(new ContentMenuDef("MenuItem.MoveMagnetsFromClipboard", MenuImage.ContentMove,
                            TorviviaMagnet.MoveMagnetsFromClipBoard,
                            "ToolTip.MoveMagnetsFromClipboard", true));
                        items.Add(new ContentMenuDef("MenuItem.CopyMagnetsFromClipboard", MenuImage.ContentCopy,
                            TorviviaMagnet.CopyMagnetsFromClipBoard, "ToolTip.CopyMagnetsFromClipboard", true));
                        break;
                    }
                    if (items.Count > 0) {
                        menus.Add(new ContentMenuDef("MenuItem.Clipboard", MenuImage.Clipboard, items.ToArray()));
                    }
                }
            }

            return menus;
        }

		Boolean IToolboxItem.EqualsForToolbox(IToolboxItem other) {
			// Reference equality: two RootOfGroup objects for the same group count as different
			// toolbox items even though their ids are equal.
			return ReferenceEquals(this, other);
        }

        ToolBoxItemType IToolboxItem.ToolBoxItemType { get { return ToolBoxItemType.RootOfGroup; } }

        Guid IGroupItem.GroupId { get { return _groupId; } }

        /// <summary>
        /// As a magnet parent the root has an empty id, no parent magnet id and a null parent, so
        /// walking up a chain of parents stops here.
        /// </summary>
        Guid IMagnetParent.Id { get { return Guid.Empty; } }

        Guid IMagnetParent.GroupId { get { return _groupId; } }

        Boolean IMagnetParent.IsMagnet { get { return false; } }

        Guid IMagnetParent.ParentMagnetId { get { return Guid.Empty; } }

        ContentState IMagnetParent.State {
            get {
                var group = Groups.Instance.TryGetGroup(_groupId);
                // If the group is not found, the state is reported as InPreparation instead of
                // failing.
                return @group == null ? ContentState.InPreparation : group.State;
            }
        }

        IMagnetParent IMagnetParent.GetParent() {
            return null;
        }
    }

    /// <summary>
    /// Stamp management node of a group; it has no menus and uses its own base Guid for its id.
    /// </summary>
    public sealed class StampsManagement : IGroupItem {
        private readonly Guid _groupId;
        private readonly Guid _id;

        private static readonly Byte[] BaseId = new Guid("{C84C69C2-45B6-4810-9A42-566D51365FB3}").ToByteArray();

        internal StampsManagement(Guid groupId) {
            _groupId = groupId;
            _id = groupId.CombineXor(BaseId);
        }

        IToolboxItem IHasToolboxItem.ToolboxItem { get { return this; } }

        Guid IIdItem.Id { get { return _id; } }

        String INamedItem.Name { get { return ResourceStrings.Get("GroupControl.StampsManagement"); } }

        Images16 INamedItem.Image16() {
            return Images16.Rubberstamp;
        }

        Images32 INamedItem.Image32(Boolean withOverlay) {
            return Images32.Rubberstamp;
        }

        List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource) {
            // Always returns an empty list, whatever the tab, content source or user role.
            return new List<ContentMenuDef>();
        }

		Boolean IToolboxItem.EqualsForToolbox(IToolboxItem other) {
			return ReferenceEquals(this, other);
        }

        /// <summary>
        /// Implemented as public members here, while RootOfGroup implements the same members
        /// explicitly.
        /// </summary>
        public ToolBoxItemType ToolBoxItemType { get { return ToolBoxItemType.StampManagement; } }

        public Guid GroupId { get { return _groupId; } }
    }

    /// <summary>
    /// Node for a group's stamps; it offers an AddStamp entry to designers of the active group
    /// only.
    /// </summary>
    public sealed class StampsOfGroup : IGroupItem {
        private readonly Guid _groupId;
        private readonly Guid _id;

        private static readonly Byte[] BaseId = new Guid("{CAAA30A2-D832-4CFD-964B-A000E8CCA62B}").ToByteArray();

        internal StampsOfGroup(Guid groupId) {
            _groupId = groupId;
            _id = groupId.CombineXor(BaseId);
        }

        IToolboxItem IHasToolboxItem.ToolboxItem { get { return this; } }

        // ReSharper disable once UnusedMember.Global
        Guid IIdItem.Id { get { return _id; } }

        // ReSharper disable once UnusedMember.Global
        String INamedItem.Name { get { return ResourceStrings.Get("GroupControl.Stamps"); } }

        Images16 INamedItem.Image16() {
            return Images16.Rubberstamp;
        }

        Images32 INamedItem.Image32(Boolean withOverlay) {
            return Images32.Rubberstamp;
        }

        List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource) {
            var menus = new List<ContentMenuDef>();
            // As in RootOfGroup, an inactive group yields no menus at all.
            if (!Torvivia.WindowsClient.Program.MainForm.IsActiveGroup(_groupId)) {
                return menus;
            }
            // Only designers can add stamps; other members get an empty list.
            if (Groups.Instance.IsDesigner(_groupId)) {
                menus.Add(new ContentMenuDef("MenuItem.AddStamp", MenuImage.Add,
                    content => { 
                        TorviviaStamp.CreateNewStamp(_groupId, true, null, null, null, PasswordRequired.False, false, null);
                    }, null, true));
            }
            return menus;
        }

		Boolean IToolboxItem.EqualsForToolbox(IToolboxItem other) {
			// Reference equality, as in the other node classes.
			return ReferenceEquals(this, other);
        }

        // ReSharper disable once UnusedMember.Global
        public ToolBoxItemType ToolBoxItemType { get { return ToolBoxItemType.StampsOfGroup; } }

        // ReSharper disable once UnusedMember.Global
        public Guid GroupId { get { return _groupId; } }
    }
}
