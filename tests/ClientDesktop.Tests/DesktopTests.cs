/*
 * Drives the personal desktop's check-out cycle through the client's own menu actions and checks
 * both the server Store and the copies under Program.DesktopPath. Each test seeds a group and
 * documents directly in the Store under Store.Sync and has the client reload its groups. It then
 * runs Edit, check-in, save, revert or delete as menu entries and asserts on the document's fields
 * and on the local files. Private GroupControl members (GroupControls, _desktopNode, SelectNode,
 * contentDataView) and PersonalDesktop.WatchFiles are reached by reflection, so renaming them
 * breaks these tests at run time rather than at compile time. Tests never run in parallel, and
 * each uses its own group name, and so its own desktop folder.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using ClientTestKit;
using Torvivia.ServerStandIn;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using Program = Torvivia.WindowsClient.Program;
using static ClientTestKit.Kit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: CleanUi]

namespace ClientDesktop.Tests
{
    /// <summary>The client signed in with its main window open (see <see cref="SignedIn"/>).</summary>
    public sealed class Desktop : SignedIn
    {
    }

    /// <summary>
    /// The personal desktop: check-out, check-in, revert, discard and synchronisation, started as
    /// the user starts them, against the stand-in.
    /// </summary>
    public class DesktopTests : IClassFixture<Desktop>
    {
        /// <summary>
        /// The fixture's StandIn, whose Store the tests read and write directly.
        /// </summary>
        private readonly StandIn _standIn;
        /// <summary>
        /// The signed-in user's id, used as creator and owner and as the expected CheckedOutById
        /// after a check-out.
        /// </summary>
        private readonly Guid _me;

        public DesktopTests(Desktop desktop)
        {
            _standIn = desktop.StandIn;
            _me = desktop.Me;
        }

        private Store Store => _standIn.Store;

        /// <summary>
        /// Creates the group directly in the Store with VersioningType.All and manual archiving,
        /// then has the client reload its groups so that it knows the new one. The name also
        /// becomes the group's folder under the desktop path (see DesktopFile).
        /// </summary>
        private TorviviaGroup NewGroup(string name)
        {
            TorviviaGroup group;
            lock (Store.Sync)
                group = Store.NewGroup(name, _me, VersioningType.All, new ArchiveSettings { ArchiveType = ArchiveType.Manual, DateSettings = new DynamicDateSettings() });
            Ui.Run(() => Groups.Instance.GetGroups(true));
            return group;
        }

        /// <summary>A document with a text file, as an import leaves it.</summary>
        private Store.Doc NewDoc(Guid groupId, string name, string text)
        {
            // Builds a document as a finished upload leaves it. Its one compressed part sits under
            // a fresh file id in Uploads, that id is the document's only file, FileVersion is 1
            // and FileId is the id as 32 hex digits (the "N" format).
            lock (Store.Sync)
            {
                var doc = Store.NewDoc(groupId, name, _me);
                var upload = new Store.Upload { ContentId = doc.Content.Id, Finished = true };
                upload.Parts.Add(Store.Compress(Encoding.UTF8.GetBytes(text)));
                var fileId = Guid.NewGuid();
                Store.Uploads[fileId] = upload;
                doc.Files.Add(fileId);
                doc.Content.FileVersion = 1;
                doc.Content.FileId = fileId.ToString("N");
                // text.Length is the char count, which equals the stored UTF-8 byte count for the
                // ASCII texts these tests pass.
                doc.Content.FileLength = text.Length;
                doc.Content.FileImportPath = Path.Combine(Client.Folder, name);
                return doc;
            }
        }

        /// <summary>Runs the item's menu entry with that resource key (Properties tab).</summary>
        private static void RunMenu(IToolboxItem item, string key)
        {
            // The entry is matched by exact title, and the menus are built and the action run in
            // two separate Ui.Run calls. No match throws with the key in the message, and
            // SingleOrDefault also throws when two entries share the title.
            var menu = Ui.Run(() => item.Menus(ToolboxTab.Properties, null)).SingleOrDefault(m => m.Title == key) ?? throw new InvalidOperationException("no menu " + key);
            Ui.Run(() => menu.MenuAction(item));
        }

        private string Text(Store.Doc doc)
        {
            // Files.Last is the most recently added file, so this reads the document's newest
            // version.
            lock (Store.Sync)
                return Encoding.UTF8.GetString(Store.FileBytes(doc.Files.Last()));
        }

        /// <summary>
        /// The copy's path is Program.DesktopPath, then the group name, then the file name.
        /// </summary>
        private static string DesktopFile(TorviviaGroup group, string name) => Path.Combine(Program.DesktopPath, group.Name, name);

        /// <summary>The document's "Edit" entry.</summary>
        private static void Edit(Store.Doc doc)
        {
            // The copy opens in the program the shell names for it: the host (Mono's shell has none here).
            var shell = Record.Exception(() => RunMenu(Item<TorviviaContent>(doc.Content.Id), "MenuItem.Edit"));
            // Record.Exception keeps a throw from failing the test here. Only no exception or a
            // Win32Exception passes, and anything else is shown in full as the assert message.
            Assert.True(shell == null || shell is Win32Exception, shell?.ToString());
        }

        /// <summary>The document's row in the list of its group's Desktop node, selected as a click on the node does.</summary>
        private static IToolboxItem OnDesktop(Store.Doc doc)
        {
            // The group is shown first, so that its GroupControl is present in the private static
            // GroupControls map. Its Desktop node is then passed to the private SelectNode with
            // ToolboxTab.None, and the list is read from contentDataView.
            var list = Ui.Run(() =>
            {
                GroupControl.ShowGroup(doc.Content.GroupId);
                var control = ((System.Collections.Generic.IDictionary<Guid, GroupControl>)typeof(GroupControl).GetField("GroupControls", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))[doc.Content.GroupId];
                var node = typeof(GroupControl).GetField("_desktopNode", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                typeof(GroupControl).GetMethod("SelectNode", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new[] { node, (object)ToolboxTab.None });
                return (LanbeVo.DataView)typeof(GroupControl).GetField("contentDataView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
            });
            // Until the list has the Desktop node's rows: before, it may still show the group's own row of the document.
            CheckedOutContent row = null;
            // The loop polls 100 × 100 ms. The as-cast yields null for a row of any other type, so
            // the loop also waits out a row that is not yet a CheckedOutContent, and it returns
            // null if the time runs out.
            for (var i = 0; i < 100 && row == null; i++, Thread.Sleep(100))
                row = Ui.Run(() => list.GetRowById(TorviviaContent.GetRowId(doc.Content.Id)) as CheckedOutContent);
            return row;
        }

        /// <summary>The Desktop node of the group, opened.</summary>
        private static IToolboxItem GroupDesktop(TorviviaGroup group) => Ui.Run(() =>
        {
            GroupControl.ShowGroup(group.Id);
            // PersonalDesktop.AllContents.GetGroup returns the group's desktop item, whose menus
            // hold SaveDesktop and CheckIn for all its documents.
            return PersonalDesktop.AllContents.GetGroup(group.Id);
        });

        /// <summary>Saves the desktop copy as an editor does (a later time than the loaded copy's).</summary>
        private static void Save(string path, string text)
        {
            File.WriteAllText(path, text);
            // The write time is set 5 s ahead. Otherwise a save made right after Edit could carry
            // the same time as the copy the check-out wrote.
            File.SetLastWriteTime(path, DateTime.Now.AddSeconds(5));
        }

        [Fact]
        public void EditingADocumentChecksItOutToTheGroupsDesktopFolder()
        {
            var group = NewGroup("Edited");
            var doc = NewDoc(group.Id, "letter.txt", "first text");
            // Edit alone must check the document out to _me and write its text to the group's
            // desktop folder, whatever the shell does next.
            Edit(doc);

            Assert.Equal(_me, doc.Content.CheckedOutById);
            Assert.Equal("first text", File.ReadAllText(DesktopFile(group, "letter.txt")));
        }
    
        [Fact]
        public void EditFromARowsContextMenuChecksTheDocumentOutAndSelectsItOnceTheMenuHasClosed()
        {
            var group = NewGroup("EditedFromTheList");
            // A document without a file yet: there is no copy for the host to open.
            Store.Doc doc;
            lock (Store.Sync)
                doc = Store.NewDoc(group.Id, "note", _me);
            var control = Ui.Run(() =>
            {
                GroupControl.ShowGroup(group.Id);
                return ((System.Collections.Generic.IDictionary<Guid, GroupControl>)typeof(GroupControl).GetField("GroupControls", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))[group.Id];
            });
            var list = (LanbeVo.DataView)typeof(GroupControl).GetField("contentDataView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
            var row = TorviviaContent.GetRowId(doc.Content.Id);
            // The loop waits up to 10 s for the document's row to appear before the context menu
            // is opened.
            for (var i = 0; i < 100 && Ui.Run(() => list.GetRowById(row) == null); i++)
                Thread.Sleep(100);
            var menu = list.ContextMenuStrip;
            // rebuilt counts items added to or removed from the menu, and whileOpen counts those
            // that happen while the menu is still visible. The test requires whileOpen to stay 0.
            int rebuilt = 0, whileOpen = 0;
            System.Windows.Forms.ToolStripItemEventHandler changed = (s, e) => { rebuilt++; whileOpen += menu.Visible ? 1 : 0; };
            Ui.Run(() =>
            {
                list.SelectRow(row);
                menu.Show(list, new System.Drawing.Point(10, 10));
                // The handlers are attached after Show, so items the menu gets while opening are
                // not counted.
                menu.ItemAdded += changed;
                menu.ItemRemoved += changed;
                var item = menu.Items.Cast<System.Windows.Forms.ToolStripItem>().Single(m => m.Text == "MenuItem.Edit");
                // The user's click on the entry: the pointer over it, pressed and let go.
                var at = new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, item.Bounds.X + 5, item.Bounds.Y + item.Bounds.Height / 2, 0);
                // The mouse handlers are non-public members of ToolStrip, so they are called by
                // reflection. X + 5 and half the height put the point inside the Edit item's
                // bounds.
                foreach (var step in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
                    typeof(System.Windows.Forms.ToolStrip).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { at });
            });
            // The check-out is already done when the simulated click returns.
            Assert.Equal(_me, doc.Content.CheckedOutById);
            // The checked-out document is selected, and the menu rebuilt for it, once the menu has closed.
            for (var i = 0; i < 100 && Ui.Run(() => rebuilt) == 0; i++)
                Thread.Sleep(100);
            Assert.NotEqual(0, rebuilt);
            Assert.Equal(0, whileOpen);
        }

        [Fact]
        public void CheckingInADocumentMakesTheSavedCopyItsNewVersion()
        {
            var group = NewGroup("CheckedIn");
            var doc = NewDoc(group.Id, "report.txt", "draft");
            Edit(doc);
            var path = DesktopFile(group, "report.txt");
            Save(path, "final");
            // Check-in is started from the row under the Desktop node. The saved copy must become
            // version 2, the check-out must end and the desktop file must be removed.
            RunMenu(OnDesktop(doc), "MenuItem.CheckIn");

            Assert.Equal(Guid.Empty, doc.Content.CheckedOutById);
            Assert.Equal("final", Text(doc));
            Assert.Equal(2, doc.Content.FileVersion);
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void TheGroupDesktopSavesItsChangesThenChecksInAllItsDocuments()
        {
            var group = NewGroup("AllIn");
            var changed = NewDoc(group.Id, "changed.txt", "old");
            var kept = NewDoc(group.Id, "kept.txt", "kept");
            Edit(changed);
            Edit(kept);
            Save(DesktopFile(group, "changed.txt"), "new");
            var desktop = GroupDesktop(group);
            // SaveDesktop uploads only copies that changed: changed gets a NewFile with the saved
            // text, and kept gets none. The check-out of changed stays in place.
            RunMenu(desktop, "MenuItem.SaveDesktop");
            lock (Store.Sync)
            {
                Assert.Equal("new", Encoding.UTF8.GetString(Store.FileBytes(changed.NewFile)));
                Assert.Equal(Guid.Empty, kept.NewFile);
            }
            Assert.Equal(_me, changed.Content.CheckedOutById);

            // CheckIn on the group's desktop item checks in every document, and only the changed
            // one gains a version.
            RunMenu(desktop, "MenuItem.CheckIn");

            Assert.Equal(new[] { Guid.Empty, Guid.Empty }, new[] { changed.Content.CheckedOutById, kept.Content.CheckedOutById });
            Assert.Equal(new[] { "new", "kept" }, new[] { Text(changed), Text(kept) });
            Assert.Equal(new[] { 2, 1 }, new[] { changed.Content.FileVersion, kept.Content.FileVersion });
            // DesktopFile(group, "x") is used only for its folder, where no .txt copy may remain.
            Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(DesktopFile(group, "x"))).Where(f => f.EndsWith(".txt")));
        }
    
        [Fact]
        public void RevertingACheckOutDropsTheDesktopCopyAndAnAdminMayRevertAnothersCheckOut()
        {
            var group = NewGroup("Reverted");
            var doc = NewDoc(group.Id, "memo.txt", "kept text");
            // Anonymous types compare by value, so this snapshot of length and change date is
            // later compared field by field.
            var file = new { doc.Content.FileLength, doc.Content.FileChangeDate };
            Edit(doc);
            var path = DesktopFile(group, "memo.txt");
            Save(path, "dropped text");
            // the changed copy uploaded, then discarded
            RunMenu(GroupDesktop(group), "MenuItem.SaveDesktop");
            // The saved copy is already on the server as NewFile, so the revert has to discard an
            // upload as well as the local file.
            Assert.NotEqual(Guid.Empty, doc.NewFile);
            RunMenu(OnDesktop(doc), "MenuItem.RevertCheckOut");

            Assert.Equal(Guid.Empty, doc.Content.CheckedOutById);
            Assert.Equal("kept text", Text(doc));
            Assert.Equal(1, doc.Content.FileVersion);
            Assert.Equal(file, new { doc.Content.FileLength, doc.Content.FileChangeDate });
            Assert.False(File.Exists(path));

            var other = NewDoc(group.Id, "theirs.txt", "theirs");
            lock (Store.Sync)
                other.Content.CheckedOutById = Store.Accounts.First(a => a.User.Id != _me).User.Id;
            RunMenu(Item<TorviviaContent>(other.Content.Id), "MenuItem.RevertOtherCheckOut");
            Assert.Equal(Guid.Empty, other.Content.CheckedOutById);
        }

        [Fact]
        public void ANewFileOnTheGroupDesktopIsImportedCheckedOutAndCanBeDiscarded()
        {
            var group = NewGroup("Dropped");
            Ui.Run(() => PersonalDesktop.AllContents.GetGroup(group.Id));
            // The group open, its Desktop node counting its documents.
            var node = Ui.Run(() =>
            {
                GroupControl.ShowGroup(group.Id);
                var control = ((System.Collections.Generic.IDictionary<Guid, GroupControl>)typeof(GroupControl).GetField("GroupControls", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))[group.Id];
                return (System.Windows.Forms.TreeNode)typeof(GroupControl).GetField("_desktopNode", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
            });
            // The file is put directly into the group's desktop folder, with no document behind
            // it.
            var path = DesktopFile(group, "fresh.txt");
            File.WriteAllText(path, "fresh");
            // The watcher imports files left alone for 8 seconds.
            File.SetLastWriteTime(path, DateTime.Now.AddMinutes(-1));
            Store.Doc doc = null;
            // The loop polls up to 600 × 200 ms (2 min) for fresh.txt with at least one file, so a
            // document still waiting for its upload is not taken.
            for (var i = 0; i < 600 && doc == null; i++, Thread.Sleep(200))
                lock (Store.Sync)
                    doc = Store.DocsOf(group.Id).FirstOrDefault(d => Store.NameOf(d.Content.Id) == "fresh.txt" && d.Files.Count > 0);
            Assert.NotNull(doc);
            Assert.Equal("fresh", Text(doc));
            Assert.Equal(_me, doc.Content.CheckedOutById);
            // The loop waits up to 20 s for the node's label to end with the count "(1)".
            for (var i = 0; i < 100 && !Ui.Run(() => node.Text).EndsWith("(1)"); i++)
                Thread.Sleep(200);
            Assert.EndsWith("(1)", Ui.Run(() => node.Text));

            // Delete on the desktop row must remove both the Store document and the local file.
            RunMenu(OnDesktop(doc), "MenuItem.Delete");
            lock (Store.Sync)
                Assert.False(Store.Docs.ContainsKey(doc.Content.Id));
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void TheWatcherUploadsAFileLeftUnchangedFor16MinutesAndMarksNewerChangesUnsynchronized()
        {
            var group = NewGroup("Watched");
            var old = NewDoc(group.Id, "old.txt", "old");
            var recent = NewDoc(group.Id, "recent.txt", "recent");
            Edit(old);
            Edit(recent);
            File.WriteAllText(DesktopFile(group, "old.txt"), "old, changed long ago");
            // The write time is set 17 minutes back, past the 16 minutes the watcher waits.
            // recent's Save instead puts its time 5 s ahead.
            File.SetLastWriteTime(DesktopFile(group, "old.txt"), DateTime.Now.AddMinutes(-17));
            Save(DesktopFile(group, "recent.txt"), "recent, changed now");
            // Two passes of the desktop's file watcher (its thread runs one every 25 s).
            var watch = typeof(PersonalDesktop).GetMethod("WatchFiles", BindingFlags.Instance | BindingFlags.NonPublic);
            for (var i = 0; i < 2; i++)
                watch.Invoke(PersonalDesktop.AllContents, new object[] { true });
            // The watcher's own thread may be in its pass at the same time and upload the file itself.
            for (var i = 0; i < 600 && old.NewFile == Guid.Empty; i++)
                Thread.Sleep(200);

            // old must be uploaded and marked Synchronized, while recent, changed too lately, must
            // have no upload and stay unsynchronized.
            lock (Store.Sync)
            {
                Assert.Equal("old, changed long ago", Encoding.UTF8.GetString(Store.FileBytes(old.NewFile)));
                Assert.True(old.Synchronized);
                Assert.Equal(Guid.Empty, recent.NewFile);
                Assert.False(recent.Synchronized);
            }
        }
    }
}
