/*
 * Drives the Windows Forms client through one shared Session to check how documents are handled
 * end to end. Each test makes a fresh group and documents in the session's in-process store, then
 * works the client through private handlers, dialogs and menus, and finally reads the store back.
 * Dialogs are answered by handlers registered before the action that opens them, and message boxes
 * by Ui.OnMessage. Work the client does in the background is awaited by polling. Store reads and
 * writes are wrapped in lock on Store.Sync, so a group of checks sees the store at one moment.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ClientTestKit;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using static ClientContents.Tests.Session;
using static ClientTestKit.Kit;

namespace ClientContents.Tests
{
    /// <summary>Folder trees, new versions by drop, scanning, templates and the document jobs of the menus.</summary>
    [Collection("client")]
    public class ContentsTests
    {
        private readonly Session _s;

        /// <summary>
        /// xUnit passes in the Session shared by the "client" collection; the tests keep no state
        /// of their own beyond it.
        /// </summary>
        public ContentsTests(Session session)
        {
            _s = session;
        }

        /// <summary>
        /// Stands in for a real drop by calling the control's private TreeViewDragDrop handler
        /// directly. The drop point is 5 pixels into the node at half its height, turned into
        /// screen coordinates because DragEventArgs carries screen positions. No keys are held and
        /// Copy is the chosen effect.
        /// </summary>
        private static void DropOnNode(GroupControl control, TreeNode node, params string[] files)
        {
            var tree = Field<TreeView>(control, "treeView");
            var at = tree.PointToScreen(new Point(node.Bounds.X + 5, node.Bounds.Y + node.Bounds.Height / 2));
            Call(control, "TreeViewDragDrop", tree, new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.Copy));
        }

        [Fact]
        public void DroppedFolderTreeIsImportedAsFolders()
        {
            var group = _s.NewGroup();
            // The folder that holds a.txt is the one dropped, so a.txt sits at its top and b.txt
            // one level down, in 2024.
            var letters = Path.GetDirectoryName(_s.NewFile("a.txt", "in letters"));
            var sub = Directory.CreateDirectory(Path.Combine(letters, "2024")).FullName;
            File.WriteAllText(Path.Combine(sub, "b.txt"), "in 2024");
            var control = Open(group);
            // Queues Yes as the answer to a message box the drop shows.
            Ui.OnMessage(DialogResult.Yes);
            Ui.Run(() => DropOnNode(control, Field<TreeNode>(control, "_contentNode"), letters));
            AwaitImport(Path.Combine(letters, "a.txt"), Path.Combine(sub, "b.txt"));
            // Exactly two documents: the folders themselves must not be imported as documents.
            _s.WaitFor(() => _s.Store.DocsOf(group.Id).Count() == 2);
            lock (_s.Store.Sync)
            {
                // The dropped folder must be the group's only root magnet (ParentMagnetId empty),
                // with its subfolder as the only child; Single throws if either was imported
                // twice.
                var top = _s.Store.MagnetsOf(group.Id).Single(m => m.ParentMagnetId == Guid.Empty);
                var child = _s.Store.ChildrenOf(top.Id).Single();
                Assert.Equal(Path.GetFileName(letters), _s.Store.NameOf(top.Id));
                Assert.Equal("2024", _s.Store.NameOf(child.Id));
                Assert.Equal("a.txt", _s.Store.NameOf(_s.Store.AttachedTo(top.Id).Single()));
                Assert.Equal("b.txt", _s.Store.NameOf(_s.Store.AttachedTo(child.Id).Single()));
            }
        }

        [Fact]
        public void FileDroppedOnADocumentBecomesItsNewVersion()
        {
            var group = _s.NewGroup();
            var doc = _s.NewDoc(group.Id, "offer.txt", "first");
            var file = _s.NewFile("offer-2.txt", "second");
            var control = Open(group);
            var list = Field<LanbeVo.DataView>(control, "contentDataView");
            // The rows live on the DataView's private _grid, read by reflection, which gives the
            // screen position of a cell.
            var grid = (DataGridView)typeof(LanbeVo.DataView).GetField("_grid", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(list);
            // Polls up to 1200 times at 100 ms, about two minutes, until the document's row is
            // listed and the grid has rows. If that never happens the loop ends without failing,
            // and the drop below fails the test instead.
            for (var i = 0; i < 1200 && Ui.Run(() => list.GetRowById(TorviviaContent.GetRowId(doc.Content.Id)) == null || grid.RowCount == 0); i++)
                System.Threading.Thread.Sleep(100);
            Ui.OnMessage(DialogResult.Yes);
            Ui.Run(() =>
            {
                // Cell (0, 0) is the first column of the first row, the only document of the new
                // group; the file is dropped at its centre in screen coordinates.
                var cell = grid.GetCellDisplayRectangle(0, 0, false);
                var at = grid.PointToScreen(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
                Call(control, "ContentsDataViewDragDrop", list, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.Copy));
            });
            // A second file entry marks the new version, and the content keeps its name offer.txt
            // rather than the dropped file's name.
            _s.WaitFor(() => doc.Files.Count == 2);
            Assert.Equal("second", _s.Text(doc));
            Assert.Equal("offer.txt", _s.Store.NameOf(doc.Content.Id));
        }

        [Fact]
        public void ScanOnTheScannerIsImportedAsPdf()
        {
            var group = _s.NewGroup();
            Ui.On<ScannerDialog>(d =>
            {
                var devices = (ListView)Ui.Find(d, "scannerListView");
                // The last device in the list is chosen.
                devices.Items[devices.Items.Count - 1].Selected = true;
                Ui.Fill(d, "filenameCommentedTextBox", "scan");
                Ui.Click(d, "scanButton");
                d.Close();
            });
            // The success message is modal to the progress window, on that window's thread, while
            // the UI thread waits for it: answered from here, not by the UI thread's Ui.OnMessage.
            string message = null;
            Form progress = null;
            // Polls Application.OpenForms every 100 ms, up to 600 tries (about a minute), for a
            // visible form whose type is named MessageBoxForm. If none shows, box stays null,
            // box.Owner throws, and answer.Wait below rethrows that as an AggregateException.
            var answer = System.Threading.Tasks.Task.Run(() =>
            {
                Form box = null;
                for (var i = 0; i < 600 && box == null; i++, System.Threading.Thread.Sleep(100))
                    box = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                progress = box.Owner;
                // The box's text comes from its private msgbox_text field. BeginInvoke sets
                // DialogResult on the box's own thread, which closes the modal box.
                message = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box);
                box.BeginInvoke((MethodInvoker)(() => box.DialogResult = DialogResult.OK));
            });
            // Starts the scan; answer.Wait then ensures the message was seen and answered before
            // it is checked.
            Menu(group, ToolboxTab.Properties, "MenuItem.New", "MenuItem.ScanDocuments");
            answer.Wait();
            Assert.Equal(LorvoMex.ResourceStrings.Get("UploadSuccess"), message);
            // The progress window (the message box's owner) is disposed once the job is done, not
            // left to Mono's finalizer, which would relayout it from the finalizer thread.
            Kit.WaitFor(() => progress.IsDisposed);
            lock (_s.Store.Sync)
            {
                var doc = _s.Store.DocsOf(group.Id).Single();
                // The file name typed as scan gets the .pdf extension.
                Assert.Equal("scan.pdf", _s.Store.NameOf(doc.Content.Id));
                Assert.StartsWith("%PDF", _s.Text(doc));
            }
        }

        [Fact]
        public void ScanImportFolderFilesAreImportedAndRemoved()
        {
            var group = _s.NewGroup();
            // The scan folder comes from GetScanPath(true), called on the UI thread, and
            // letter.pdf is put straight into it before the scan starts.
            var scanned = Path.Combine(Ui.Run(() => Program.GetScanPath(true)), "letter.pdf");
            File.WriteAllText(scanned, "%PDF-1.4 scanned");
            Ui.On<ScannerDialog>(d =>
            {
                ((ListView)Ui.Find(d, "scannerListView")).Items[0].Selected = true;
                Ui.Click(d, "scanButton");
                d.Close();
            });
            Ui.On<ScanimportDialog>(d =>
            {
                // Polls with a Windows Forms timer every 100 ms until importedListView shows an
                // entry, then cancels the dialog. The timer has no limit, so a file that is never
                // imported leaves the dialog open.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    if (((ListView)Ui.Find(d, "importedListView")).Items.Count == 0)
                        return;
                    timer.Dispose();
                    Ui.Click(d, "cancelButton");
                };
                timer.Start();
            });
            Menu(group, ToolboxTab.Properties, "MenuItem.New", "MenuItem.ScanDocuments");
            // Imported files must be removed from the scan folder.
            Assert.False(File.Exists(scanned));
            lock (_s.Store.Sync)
                Assert.Equal("%PDF-1.4 scanned", _s.Text(_s.Store.DocsOf(group.Id).Single(d => _s.Store.NameOf(d.Content.Id) == "letter.pdf")));
        }

        [Fact]
        public void DocumentFromATemplateIsCreatedWithTheTemplatesFile()
        {
            var group = _s.NewGroup();
            var template = _s.NewDoc(group.Id, "Letter.txt", "Dear");
            // The template flag is set straight in the store.
            lock (_s.Store.Sync)
                template.Content.TemplateType = TemplateType.Group;
            // Sets Cache.ContentTemplate's static _cache to null by reflection, so the New menu
            // reads the templates again and finds Letter.txt.
            typeof(Cache.ContentTemplate).GetField("_cache", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            // Names the new document To Ben; the template's .txt extension is added to it.
            Ui.On<InputDialog>(d =>
            {
                d.TextBoxValue = "To Ben";
                Ui.Click(d, "okButton");
            });
            // The new file ends in the shell's editor (the host); Mono has no shell to hand it to.
            var shell = Record.Exception(() => Menu(group, ToolboxTab.Properties, "MenuItem.New", "Letter"));
            // Passes when the menu call completes or fails only with a Win32Exception, from
            // handing the file to the shell; otherwise the exception text becomes the failure
            // message.
            Assert.True(shell == null || shell is System.ComponentModel.Win32Exception, shell?.ToString());
            // The file is written into the group's desktop folder with the template's content.
            Assert.Equal("Dear", File.ReadAllText(Path.Combine(PersonalDesktop.AllContents.GetGroup(group.Id).FolderPath, "To Ben.txt")));
            lock (_s.Store.Sync)
            {
                // checked out to the desktop where the file is edited (not imported again as a new file)
                var created = _s.Store.DocsOf(group.Id).Single(d => d != template);
                Assert.Equal("To Ben.txt", _s.Store.NameOf(created.Content.Id));
                Assert.Equal(_s.Me, created.Content.CheckedOutById);
                Assert.Equal("Dear", _s.Text(created));
            }
        }

        /// <summary>
        /// Yields every control below the given one, each before its own children, leaving out the
        /// given control itself.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        /// <summary>Edits the toolbox's property row whose tag holds a value of the type, as a double-click on it does.</summary>
        private static void EditRow<T>(Func<T, bool> takes = null)
        {
            var toolbox = Field<ToolboxControl>(Program.MainForm, "toolboxControl");
            // Picks the first lvProps row whose tag object has a private instance field named Tag
            // holding a T that the predicate accepts (any T when no predicate is given). Rows with
            // no tag, or without such a field, give null and are skipped. First throws if no row
            // matches.
            var row = Field<ListView>(toolbox, "lvProps").Items.Cast<ListViewItem>().First(i =>
                i.Tag?.GetType().GetField("Tag", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(i.Tag) is T tag && (takes == null || takes(tag)));
            Call(toolbox, "EditProperty", row);
        }

        [Fact]
        public void DocumentPropertiesAreEditedInTheToolbox()
        {
            var group = _s.NewGroup();
            var doc = _s.NewDoc(group.Id, "invoice.txt", "sum");
            // Amount is a whole-number property shown with two decimal places, and the document
            // starts with the raw value 100.
            var amount = new LongPropDef { Id = Guid.NewGuid(), GroupId = group.Id, Caption = "Amount", PropType = PropertyDefinitionType.LongPropDef, ContentType = GarleVia.ContentType.Content, DecimalPlaces = 2 };
            lock (_s.Store.Sync)
            {
                _s.Store.PropertyDefinitions[amount.Id] = amount;
                doc.Content.Properties = new TorviviaProperty[] { new LongProperty { PropertyDefId = amount.Id, Value = 100 } };
                doc.Content.FileImportPath = Path.Combine(Client.Folder, "invoice.txt");
            }
            var content = Item<TorviviaContent>(doc.Content.Id);
            // Two InputDialog answers are queued in the order of the edits below: 12345 for
            // Amount, then OK for the name.
            Ui.On<InputDialog>(d =>
            {
                d.LongValue = 12345;
                Ui.Click(d, "okButton");
            });
            // OK with the name as it is
            Ui.On<InputDialog>(d => Ui.Click(d, "okButton"));
            Ui.Run(() =>
            {
                Program.MainForm.Toolbox.Show(content, null, false, ToolboxTab.Properties);
                // the CreatedAt row reads back, in the language's date-and-time format, as the creation date
                var created = Field<ListView>(Field<ToolboxControl>(Program.MainForm, "toolboxControl"), "lvProps").Items.Cast<ListViewItem>()
                    .First(i => i.Text == LorvoMex.ResourceStrings.Get("Properties.CreatedAt")).SubItems[1].Text;
                // The expected creation date is cut to whole seconds before comparing with text
                // parsed exactly in the resource's format. For example, 10:15:30.7 becomes
                // 10:15:30.
                Assert.Equal(content.CreateDate.AddTicks(-content.CreateDate.Ticks % TimeSpan.TicksPerSecond),
                    DateTime.ParseExact(created, LorvoMex.ResourceStrings.Get("Properties.DateTime"), null));
                EditRow<LongProperty>(p => p.PropertyDefId == amount.Id);
                EditRow<NameProperty>();
            });
            // Confirming the name unchanged must leave it as invoice.txt.
            lock (_s.Store.Sync)
                Assert.Equal("invoice.txt", _s.Store.NameOf(doc.Content.Id));
            Ui.On<InputDialog>(d =>
            {
                // The name without its extension; the names the group's documents hold are offered in a combo box.
                var combo = Descendants(d).FirstOrDefault(c => c.GetType().Name == "AutoCompleteComboBox");
                if (combo != null)
                    combo.Text = "bill";
                else
                    d.TextBoxValue = "bill";
                Ui.Click(d, "okButton");
            });
            Ui.Run(() => EditRow<NameProperty>());
            lock (_s.Store.Sync)
            {
                // Amount must hold 12345 as given, and the name must get its extension back,
                // giving bill.txt.
                Assert.Equal(12345L, _s.Store.FieldValue(doc, amount.Id));
                Assert.Equal("bill.txt", _s.Store.NameOf(doc.Content.Id));
            }
        }

        [Fact]
        public void ArchiveMenuSetsTheRetentionEndDate()
        {
            var group = _s.NewGroup();
            var doc = _s.NewDoc(group.Id, "contract.txt", "terms");
            var content = Item<TorviviaContent>(doc.Content.Id);
            Ui.On<DateTimeDialog>(d =>
            {
                // two years from now
                ((ComboBox)Ui.Find(d, "additionalComboBox")).SelectedIndex = 2;
                Ui.Fill(d, "additionalTextBox", "2");
                Ui.Click(d, "okButton");
            });
            Menu(content, ToolboxTab.Properties, "MenuItem.Archive");
            _s.WaitFor(() => doc.Content.ArchiveEndDate != null);
            // ArchiveEndDate holds ticks. The end must lie no more than one day before now plus
            // two years, and not after it.
            Assert.InRange(new DateTime(doc.Content.ArchiveEndDate.Value), DateTime.Now.AddYears(2).AddDays(-1), DateTime.Now.AddYears(2));
            // the archived document selected again shows its archive banner
            var archived = Item<TorviviaContent>(doc.Content.Id);
            Ui.Run(() => Program.MainForm.Toolbox.Show(archived, null, false, ToolboxTab.Properties));
            // The banner must be Toolbox.ArchiveEnd filled with the end date in short date format.
            Assert.Equal(string.Format(LorvoMex.ResourceStrings.Get("Toolbox.ArchiveEnd"), new DateTime(doc.Content.ArchiveEndDate.Value).ToShortDateString()), Ui.Run(() => Field<Control>(Field<ToolboxControl>(Program.MainForm, "toolboxControl"), "archiveLabel").Text));
        }

        [Fact]
        public void DeleteMenuMovesTheDocumentToTheRecycleBin()
        {
            var group = _s.NewGroup();
            var doc = _s.NewDoc(group.Id, "old.txt", "old");
            Menu(Item<TorviviaContent>(doc.Content.Id), ToolboxTab.Properties, "MenuItem.Delete");
            // Deleting trashes the document rather than removing it from the store.
            _s.WaitFor(() => doc.Content.VisibilityStatus == VisibilityStatus.Trashed);
        }

        [Fact]
        public void ClipboardDocumentsAreLinkedAndMerged()
        {
            var group = _s.NewGroup();
            var a = _s.NewDoc(group.Id, "a.txt", "a");
            var b = _s.NewDoc(group.Id, "b.txt", "b");
            var c = _s.NewDoc(group.Id, "c.txt", "the merged file");
            lock (_s.Store.Sync)
                c.Content.FileCreateDate = c.Content.FileChangeDate = new DateTime(2020, 1, 2, 3, 4, 5);
            var list = Field<LanbeVo.DataView>(Open(group), "contentDataView");
            bool Listed(Guid id) => list.GetRowById(TorviviaContent.GetRowId(id)) != null;
            // Waits until c, the last of the three documents made, is listed.
            WaitFor(() => Listed(c.Content.Id));
            var target = Item<TorviviaContent>(a.Content.Id);
            var linked = Item<TorviviaContent>(b.Content.Id);
            var merged = Item<TorviviaContent>(c.Content.Id);
            // b goes on the group's clipboard and is linked to a as a child reference.
            Ui.Run(() => GroupContentClipboard.Get(group.Id).AddOrReplaceContents(new[] { linked }));
            Menu(target, ToolboxTab.Properties, "MenuItem.SendTo", "MenuItem.LinkClipboardItems");
            Ui.Run(() =>
            {
                // For the merge, the clipboard is emptied and then holds only c.
                GroupContentClipboard.Get(group.Id).ClearContents();
                GroupContentClipboard.Get(group.Id).AddOrReplaceContents(new[] { merged });
            });
            // The target is shown again in the toolbox before its menu is used.
            Ui.Run(() => Program.MainForm.Toolbox.Show(target, null, false, ToolboxTab.Properties));
            Menu(target, ToolboxTab.Properties, "MenuItem.SendTo", "MenuItem.MergeWithClipboardItem");
            // the merged document leaves the list at once (not with the messages of the next 10 s), deleted, not in the recycle bin
            WaitFor(() => !Listed(c.Content.Id), 1);
            lock (_s.Store.Sync)
            {
                // The merged document must be removed from the store, not trashed, while a keeps
                // its link to b and takes c's file.
                Assert.False(_s.Store.Docs.ContainsKey(c.Content.Id));
                Assert.Contains(a.Assignments, x => x.ContentId == b.Content.Id && x.IsChildReference);
                Assert.Equal("the merged file", _s.Text(a));
            }
            // the target's Properties tab, reloaded on the server's message, has the merged file's size and dates
            WaitFor(() => ((TorviviaContent)Program.MainForm.Toolbox.Content).FileVersion == 2);
            var shown = Ui.Run(() => (TorviviaContent)Program.MainForm.Toolbox.Content);
            // 15 is the length of "the merged file" (3 + 1 + 6 + 1 + 4 characters), and both file
            // dates must be c's.
            Assert.Equal(new object[] { 15L, new DateTime(2020, 1, 2, 3, 4, 5), new DateTime(2020, 1, 2, 3, 4, 5) }, new object[] { shown.FileLength, shown.FileCreateDate, shown.FileChangeDate });
        }

        [Fact]
        public void ClipboardDocumentsAreFiledIntoAFolder()
        {
            var group = _s.NewGroup();
            Guid folderId;
            lock (_s.Store.Sync)
                folderId = _s.Store.NewMagnet(group.Id, _s.Store.NewMagnet(group.Id, Guid.Empty, "Letters", null, _s.Me).Id, "2024", null, _s.Me).Id;
            var doc = _s.NewDoc(group.Id, "letter.txt", "dear");
            var control = Open(group);
            var folder = Ui.Run(() =>
            {
                // Letters is expanded before 2024 is looked up among its nodes.
                var letters = Field<TreeNode>(control, "_contentNode").Nodes.Cast<TreeNode>().Single(n => n.Text == "Letters");
                letters.Expand();
                var node = letters.Nodes.Cast<TreeNode>().Single(n => n.Text == "2024");
                // The node's magnet comes from the ToolboxItem property declared on the node's
                // base type, read by reflection.
                return (TorviviaMagnet)node.GetType().BaseType.GetProperty("ToolboxItem").GetValue(node);
            });
            var content = Item<TorviviaContent>(doc.Content.Id);
            Ui.Run(() => GroupContentClipboard.Get(group.Id).AddOrReplaceContents(new[] { content }));
            // Anchors the clipboard's documents to the folder, which the store must show as a
            // static attachment.
            Menu(folder, ToolboxTab.Properties, "MenuItem.Clipboard", "MenuItem.AnchorFilesFromClipboard");
            lock (_s.Store.Sync)
                Assert.True(_s.Store.IsStatic(folderId, doc.Content.Id));

            // detached again with the See-also tab's menu on the folder's entry
            var filed = Item<TorviviaContent>(doc.Content.Id);
            Ui.Run(() =>
            {
                var toolbox = Field<ToolboxControl>(Program.MainForm, "toolboxControl");
                Program.MainForm.Toolbox.Show(filed, null, false, ToolboxTab.SeeAlso);
                var tree = Field<TreeView>(toolbox, "seeAlsoTreeView");
                tree.ExpandAll();
                // The folder's entry is the node whose tag is a MagnetAttachment for folderId,
                // searched for in the fully expanded tree.
                var entry = Descendants(tree.Nodes).First(n => n.Tag is MagnetAttachment a && a.MagnetId == folderId);
                // A right-button MouseUp over the entry opens the context menu; its Detach item is
                // then clicked by its text. MouseEventArgs takes the tree's client coordinates,
                // the same as the node bounds, so no screen conversion is needed here.
                Call(toolbox, "SeeAlsoTreeViewMouseUp", tree, new MouseEventArgs(MouseButtons.Right, 1, entry.Bounds.X + 5, entry.Bounds.Y + entry.Bounds.Height / 2, 0));
                Field<ContextMenuStrip>(toolbox, "seeAlsoContextMenuStrip").Items.Cast<ToolStripItem>().Single(i => i.Text == LorvoMex.ResourceStrings.Get("MenuItem.Detach")).PerformClick();
            });
            _s.WaitFor(() => !_s.Store.IsStatic(folderId, doc.Content.Id));
        }

        /// <summary>
        /// Yields every node of the collection and everything below, each before its children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeNode> Descendants(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Descendants(n.Nodes)));

        [Fact]
        public void ScanImportGoesOnAfterTheScanFolderWasBrieflyAway()
        {
            var group = _s.NewGroup();
            var scanPath = Ui.Run(() => Program.GetScanPath(true));
            var away = scanPath + ".away";
            Ui.On<ScannerDialog>(d =>
            {
                ((ListView)Ui.Find(d, "scannerListView")).Items[0].Selected = true;
                Ui.Click(d, "scanButton");
                d.Close();
            });
            Ui.On<ScanimportDialog>(d =>
            {
                // The folder is gone for a second (a network drive that drops out), then back with a scan.
                Directory.Move(scanPath, away);
                var ticks = 0;
                // Counts each 100 ms tick. On tick 10, about one second in, the folder comes back
                // holding late.pdf. The dialog is cancelled once an entry is imported or at tick
                // 100 (about ten seconds), so a missing import fails at Single below rather than
                // hanging.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    if (++ticks == 10)
                    {
                        Directory.Move(away, scanPath);
                        File.WriteAllText(Path.Combine(scanPath, "late.pdf"), "%PDF-1.4 late");
                    }
                    if (ticks < 100 && ((ListView)Ui.Find(d, "importedListView")).Items.Count == 0)
                        return;
                    timer.Dispose();
                    Ui.Click(d, "cancelButton");
                };
                timer.Start();
            });
            Menu(group, ToolboxTab.Properties, "MenuItem.New", "MenuItem.ScanDocuments");
            lock (_s.Store.Sync)
                Assert.Equal("%PDF-1.4 late", _s.Text(_s.Store.DocsOf(group.Id).Single(d => _s.Store.NameOf(d.Content.Id) == "late.pdf")));
        }

        [Fact]
        public void ADeletedDocumentLeavesTheGroupsClipboard()
        {
            var group = _s.NewGroup();
            var doc = _s.NewDoc(group.Id, "clipped.txt", "clipped");
            Open(group);
            var content = Item<TorviviaContent>(doc.Content.Id);
            Menu(content, ToolboxTab.Properties, "MenuItem.SendTo", "MenuItem.Clipboard");
            // Send To > Clipboard must put exactly this document on the group's clipboard.
            Assert.Equal(new[] { doc.Content.Id }, Ui.Run(() => GroupContentClipboard.Get(group.Id).GetContentIds()));
            Menu(content, ToolboxTab.Properties, "MenuItem.Delete");
            _s.WaitFor(() => doc.Content.VisibilityStatus == VisibilityStatus.Trashed);
            // After the deletion the clipboard must empty; GetContentIds is polled rather than
            // checked once.
            WaitFor(() => GroupContentClipboard.Get(group.Id).GetContentIds().Length == 0);
        }

        [Fact]
        public void ADocumentCheckedOutByTheUserDraggedFromTheListOntoAFolderIsFiledThere()
        {
            var group = _s.NewGroup();
            Guid folderId;
            lock (_s.Store.Sync)
                folderId = _s.Store.NewMagnet(group.Id, Guid.Empty, "Drafts", null, _s.Me).Id;
            var doc = _s.NewDoc(group.Id, "draft.txt", "text");
            // The document is checked out by the user before the group opens.
            lock (_s.Store.Sync)
                doc.Content.CheckedOutById = _s.Me;
            var control = Open(group);
            var content = Item<TorviviaContent>(doc.Content.Id);
            Ui.Run(() =>
            {
                var tree = Field<TreeView>(control, "treeView");
                var node = Field<TreeNode>(control, "_contentNode").Nodes.Cast<TreeNode>().Single(n => n.Text == "Drafts");
                var at = tree.PointToScreen(new Point(node.Bounds.X + 5, node.Bounds.Y + node.Bounds.Height / 2));
                // The data carries FileGroupDescriptorW and FileContents, the shell's virtual-file
                // formats, with empty streams. The documents themselves come from the
                // TorviviaContentClipboard below.
                var data = new DataObject();
                data.SetData(DataFormats.GetFormat("FileGroupDescriptorW").Name, new MemoryStream());
                data.SetData(DataFormats.GetFormat("FileContents").Name, new MemoryStream());
                // As the list's drag: its documents are on the drag clipboard while the mouse moves and drops.
                using (new TorviviaContentClipboard(new ITorviviaContent[] { content }))
                {
                    // Key state 1 is the left mouse button. The effect starts as None, so the
                    // DragEnterAndOver handler must set it, and it must choose Link.
                    var over = new DragEventArgs(data, 1, at.X, at.Y, DragDropEffects.All, DragDropEffects.None);
                    Call(control, "TreeViewDragEnterAndOver", tree, over);
                    Assert.Equal(DragDropEffects.Link, over.Effect);
                    // The drop uses the effect the over handler chose.
                    Call(control, "TreeViewDragDrop", tree, new DragEventArgs(data, 1, at.X, at.Y, DragDropEffects.All, over.Effect));
                }
            });
            lock (_s.Store.Sync)
            {
                Assert.True(_s.Store.IsStatic(folderId, doc.Content.Id));
                // Filing must leave the checkout with the user.
                Assert.Equal(_s.Me, doc.Content.CheckedOutById);
            }
        }
    }
}
