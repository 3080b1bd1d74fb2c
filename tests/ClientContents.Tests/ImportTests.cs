/*
 * Runs the client's group import from the group's New > Import Files menu and checks the outcome
 * in the server Store that the Session exposes. Each test builds its own group and files, hands Ui
 * the file paths and the dialog answers, and then opens the menu. It then waits for the import to
 * finish before asserting. The wait is either a poll of the Store or a spin on
 * FileImporter.FileGetsImportedCurrently. Store reads and writes happen under Store.Sync, and the
 * Session injected for the "client" collection is shared across these tests, so no test relies on
 * another's group.
 */
using System.IO;
using System.Linq;
using ClientTestKit;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;

namespace ClientContents.Tests
{
    [Collection("client")]
    public class ImportTests
    {
        /// <summary>
        /// The Session from the collection fixture, which supplies the Store, the user id and the
        /// helpers that make groups, files and documents.
        /// </summary>
        private readonly Session _s;

        public ImportTests(Session session)
        {
            _s = session;
        }

        [Fact]
        public void ImportFilesFromTheGroupsNewMenu()
        {
            var group = _s.NewGroup();
            var file = _s.NewFile("report.txt", "hello world");
            var folder = Path.GetDirectoryName(file);
            // Three more files in report.txt's folder, each holding its own path as text, so all
            // four paths come from one folder.
            var others = new[] { "b.txt", "c.txt", "d.txt" }.Select(n => Path.Combine(folder, n)).ToArray();
            foreach (var other in others)
                File.WriteAllText(other, other);
            // Session.Open shows the group, and the private contentDataView field is its list. The
            // single preview child of that list is expected to gain one control per imported file.
            var list = Session.Field<LanbeVo.DataView>(Session.Open(group), "contentDataView");
            // The group's list gets its new tiles on the UI thread (not on the thread that hears of the import).
            var preview = list.Controls.OfType<LanbeVo.DataViewPreview>().Single();
            // This flag is set if any control is added while InvokeRequired is true, which means
            // the add came from a thread that does not own preview. Because of the |=, a later add
            // on the right thread cannot clear it.
            var otherThread = false;
            preview.ControlAdded += (s, e) => otherThread |= preview.InvokeRequired;
            // Four files at once, as the dialog's multiple selection gives them.
            Ui.OnFile(string.Join(" ", new[] { file }.Concat(others).Select(f => "\"" + f + "\"")));
            // The menu path is given by resource keys, not displayed text.
            Session.Menu(group, ToolboxTab.Properties, "MenuItem.New", "MenuItem.ImportFiles");
            Session.AwaitImport(new[] { file }.Concat(others).ToArray());
            // The import is also waited out in the Store, because the assertions below read the
            // Store directly.
            _s.WaitFor(() => _s.Store.DocsOf(group.Id).Count() == 4);
            // Single throws if report.txt is missing or present twice, so this also shows that no
            // name clash arose.
            var doc = _s.Store.DocsOf(group.Id).Single(d => _s.Store.NameOf(d.Content.Id) == "report.txt");
            Assert.Equal("hello world", _s.Text(doc));
            // The tile count is polled for up to 200 × 100 ms (20 s) before the final check.
            for (var i = 0; i < 200 && Ui.Run(() => preview.Controls.Count) < 4; i++)
                System.Threading.Thread.Sleep(100);
            Assert.Equal(4, Ui.Run(() => preview.Controls.Count));
            Assert.False(otherThread);
        }
        [Fact]
        public void ADuplicateIgnoredAfterARenameLeavesNoDocument()
        {
            var group = _s.NewGroup();
            // The group's settings change directly in the Store under its lock. With
            // GenerateNonExistingFilename a name clash leads to a new name, and with
            // AllowDuplicatedContentType.No the same content is refused.
            lock (_s.Store.Sync)
            {
                _s.Store.Groups[group.Id].ImportBehaviour = ExistingFilenameImportBehaviour.GenerateNonExistingFilename;
                _s.Store.Groups[group.Id].AllowDuplicatedContent = AllowDuplicatedContentType.No;
            }
            // This call follows every group change in these tests, before the client acts on the
            // group.
            Ui.Run(() => Groups.Instance.GetGroups(true));
            // The existing alpha.txt and the local file share both name and content, so the import
            // meets a name clash first and then duplicate content.
            var first = _s.NewDoc(group.Id, "alpha.txt", "same");
            var file = _s.NewFile("alpha.txt", "same");
            Ui.OnFile(file);
            Session.Menu(group, ToolboxTab.Properties, "MenuItem.New", "MenuItem.ImportFiles");
            // The name clash: a new name (the group's behaviour); then the same content: ignored.
            Ui.On<InputDialog>(d => Ui.Click(d, "okButton"));
            Ui.On<InputDialog>(d => Ui.Click(d, "okButton"));
            Ui.Run(() =>
            {
                // The loop spins while the file is still being imported, pumping Windows Forms
                // messages so that the import's dialogs can appear and be answered. The cap is
                // 2000 × 10 ms, about 20 s.
                for (var i = 0; i < 2000 && FileImporter.FileGetsImportedCurrently(file); i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            });
            // The original must be the only document left; the renamed duplicate may leave nothing
            // behind.
            lock (_s.Store.Sync)
                Assert.Equal(new[] { first }, _s.Store.DocsOf(group.Id).ToArray());
        }

        [Fact]
        public void NameClashIsSettledInTheDeferredImportDialogByTheGroupsImportBehaviour()
        {
            var group = _s.NewGroup();
            lock (_s.Store.Sync)
                _s.Store.Groups[group.Id].ImportBehaviour = ExistingFilenameImportBehaviour.GenerateNonExistingFilename;
            Ui.Run(() => Groups.Instance.GetGroups(true));
            // "first" and "second" differ, so only the name clash is tested, not duplicate
            // content.
            var first = _s.NewDoc(group.Id, "report.txt", "first");
            var file = _s.NewFile("report.txt", "second");
            Ui.OnFile(file);
            Session.Menu(group, ToolboxTab.Properties, "MenuItem.New", "MenuItem.ImportFiles");
            // The clash offers the group's behaviour (a new name) first; the user confirms it with
            // OK, which lies within the dialog.
            var okShown = false;
            Ui.On<InputDialog>(d =>
            {
                var ok = Ui.Find(d, "okButton");
                // The OK button's own rectangle is taken to screen coordinates and then into the
                // dialog's. The Rectangle overload of Contains is true only if the whole button
                // lies within the dialog's client area.
                okShown = d.ClientRectangle.Contains(d.RectangleToClient(ok.RectangleToScreen(ok.ClientRectangle)));
                Ui.Click(d, "okButton");
            });
            // The import's thread has the UI thread show the dialog; the answer is taken while the test waits.
            Ui.Run(() =>
            {
                // The wait ends when two documents have a file: the original and the renamed
                // import. The cap is 12000 × 10 ms, about two minutes.
                for (var i = 0; i < 12000 && _s.Store.DocsOf(group.Id).Count(d => d.Files.Count > 0) < 2; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            });
            lock (_s.Store.Sync)
            {
                // Single throws unless exactly one document other than the original exists.
                var renamed = _s.Store.DocsOf(group.Id).Single(d => d != first);
                Assert.NotEqual("report.txt", _s.Store.NameOf(renamed.Content.Id));
                Assert.Equal("second", _s.Text(renamed));
                Assert.Equal("first", _s.Text(first));
            }
            Assert.True(okShown);
        }

        [Fact]
        public void ARenameTheServerRefusesPausesTheImportAndAsksAgain()
        {
            var group = _s.NewGroup();
            lock (_s.Store.Sync)
                _s.Store.Groups[group.Id].ImportBehaviour = ExistingFilenameImportBehaviour.GenerateNonExistingFilename;
            Ui.Run(() => Groups.Instance.GetGroups(true));
            var first = _s.NewDoc(group.Id, "memo.txt", "first");
            var file = _s.NewFile("memo.txt", "second");
            Ui.OnFile(file);
            Session.Menu(group, ToolboxTab.Properties, "MenuItem.New", "MenuItem.ImportFiles");
            // A new name for the clash, while the user has lost the right to add documents meanwhile.
            Ui.On<InputDialog>(d =>
            {
                // The role is lowered inside the dialog's handler, after the clash is known but
                // before the renamed document is added.
                lock (_s.Store.Sync)
                    _s.Store.SetRole(_s.Store.Groups[group.Id], _s.Me, Role.Guest);
                Ui.Click(d, "okButton");
            });
            // The server refuses: the import pauses; the user goes on, is told again, and cancels.
            Ui.OnMessage(System.Windows.Forms.DialogResult.OK);
            Ui.OnMessage(System.Windows.Forms.DialogResult.Cancel);
            Ui.Run(() =>
            {
                for (var i = 0; i < 2000 && FileImporter.FileGetsImportedCurrently(file); i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            });
            // The refused add must leave only the original memo.txt.
            lock (_s.Store.Sync)
                Assert.Equal(new[] { first }, _s.Store.DocsOf(group.Id).ToArray());
        }
    }
}
