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

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientDesktop.Tests
{
    /// <summary>
    /// The personal desktop: check-out, check-in, revert, discard and synchronisation, started as
    /// the user starts them, against the stand-in (one signed-in client for all).
    /// </summary>
    public class DesktopTests : IClassFixture<StandIn>
    {
        private readonly StandIn _standIn;
        private static Guid _me;

        public DesktopTests(StandIn standIn)
        {
            _standIn = standIn;
            if (_me != Guid.Empty)
                return;
            _me = standIn.SignIn();
            Ui.Run(() => Program.MainForm = new MainForm(), 60);
            Ui.Run(() => DesktopDialog.Synchronizing = false);
            TorviviaClientSettings.SupressFirstHelp = true;
            Ui.OnMessage();
            Ui.Run(() => Program.MainForm.Show(), 60);
        }

        private Store Store => _standIn.Store;

        private TorviviaGroup NewGroup(string name)
        {
            TorviviaGroup group;
            lock (Store.Sync)
                group = Store.NewGroup(name, _me, VersioningType.All, new ArchiveSettings());
            Ui.Run(() => Groups.Instance.GetGroups(true));
            return group;
        }

        /// <summary>A document with a text file, as an import leaves it.</summary>
        private Store.Doc NewDoc(Guid groupId, string name, string text)
        {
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
                doc.Content.FileLength = text.Length;
                doc.Content.FileImportPath = Path.Combine(Client.Folder, name);
                return doc;
            }
        }

        private static T Item<T>(Guid id) where T : TorviviaContent =>
            (T)Ui.Run(() => ServiceClient.TorviviaServiceClient.GetContentByIds(new GetContentByIdsArg(new[] { id })).Contents.Single());

        /// <summary>Runs the item's menu entry with that resource key (Properties tab).</summary>
        private static void RunMenu(IToolboxItem item, string key)
        {
            var menu = Ui.Run(() => item.Menus(ToolboxTab.Properties, null)).SingleOrDefault(m => m.Title == key) ?? throw new InvalidOperationException("no menu " + key);
            Ui.Run(() => menu.MenuAction(item));
        }

        private string Text(Store.Doc doc)
        {
            lock (Store.Sync)
                return Encoding.UTF8.GetString(Store.FileBytes(doc.Files.Last()));
        }

        private static string DesktopFile(TorviviaGroup group, string name) => Path.Combine(Program.DesktopPath, group.Name, name);

        [Fact]
        public void EditingADocumentChecksItOutToTheGroupsDesktopFolder()
        {
            var group = NewGroup("Edited");
            var doc = NewDoc(group.Id, "letter.txt", "first text");
            // The copy opens in the program the shell names for it: the host (Mono's shell has none here).
            var shell = Record.Exception(() => RunMenu(Item<TorviviaContent>(doc.Content.Id), "MenuItem.Edit"));
            Assert.True(shell == null || shell is Win32Exception, shell?.ToString());

            Assert.Equal(_me, doc.Content.CheckedOutById);
            Assert.Equal("first text", File.ReadAllText(DesktopFile(group, "letter.txt")));
        }
    }
}
