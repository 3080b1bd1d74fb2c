using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using ClientTestKit;
using Store = Torvivia.ServerStandIn.Store;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientContents.Tests
{
    [CollectionDefinition("client")]
    public class ClientCollection : ICollectionFixture<Session>
    {
    }

    /// <summary>The stand-in, the first user signed in and the client's main window open, for all tests.</summary>
    public sealed class Session : IDisposable
    {
        public readonly StandIn StandIn;
        public readonly Guid Me;

        public Session()
        {
            StandIn = new StandIn();
            Me = StandIn.SignIn();
            TorviviaClientSettings.SupressFirstHelp = true;
            // The hidden desktop window before the start, so the licence reminder is the newest window.
            Ui.Run(() => Program.MainForm = new MainForm(), 60);
            Ui.Run(() => DesktopDialog.Synchronizing = false);
            Ui.OnMessage();
            Ui.Run(() => Program.MainForm.Show(), 60);
        }

        internal Store Store => StandIn.Store;

        /// <summary>A new group of the user, known to the client.</summary>
        internal TorviviaGroup NewGroup()
        {
            var group = Store.NewGroup("G" + Guid.NewGuid().ToString("N").Substring(0, 6), Me, VersioningType.All, new ArchiveSettings { ArchiveType = ArchiveType.Manual, DateSettings = new DynamicDateSettings() });
            Ui.Run(() => Groups.Instance.GetGroups(true));
            return Groups.Instance.TryGetGroup(group.Id);
        }

        internal string NewFile(string name, string text)
        {
            var folder = Path.Combine(Client.Folder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>The text of the newest file version of the document, as the stand-in holds it.</summary>
        internal string Text(Store.Doc doc) => System.Text.Encoding.UTF8.GetString(Store.FileBytes(doc.Files.Last()));

        /// <summary>Runs the menu entry of the item as the toolbox's button does: the entry titled by the last resource key, searched through the submenus.</summary>
        internal static void Menu(IToolboxItem item, ToolboxTab tab, params string[] keys)
        {
            Ui.Run(() =>
            {
                var menu = Find(item.Menus(tab), LorvoMex.ResourceStrings.Get(keys.Last())) ?? throw new InvalidOperationException("no menu " + keys.Last());
                menu.MenuAction(item);
            });
        }

        private static ContentMenuDef Find(System.Collections.Generic.IEnumerable<ContentMenuDef> menus, string title) =>
            menus?.Select(m => m.MenuAction != null && m.Title == title ? m : Find(m.SubMenus, title)).FirstOrDefault(m => m != null);

        /// <summary>Waits until the file import of the files has ended.</summary>
        internal static void AwaitImport(params string[] files)
        {
            for (var i = 0; i < 300 && files.Any(FileImporter.FileGetsImportedCurrently); i++)
                Thread.Sleep(100);
        }

        /// <summary>A document with a text file, as an import leaves it; in the folder, if given.</summary>
        internal Store.Doc NewDoc(Guid groupId, string name, string text, Guid folderId = default(Guid))
        {
            lock (Store.Sync)
            {
                var doc = Store.NewDoc(groupId, name, Me);
                var upload = new Store.Upload { ContentId = doc.Content.Id, Finished = true };
                upload.Parts.Add(Store.Compress(System.Text.Encoding.UTF8.GetBytes(text)));
                var fileId = Guid.NewGuid();
                Store.Uploads[fileId] = upload;
                doc.Files.Add(fileId);
                doc.Content.FileVersion = 1;
                doc.Content.FileId = fileId.ToString("N");
                doc.Content.FileLength = text.Length;
                if (folderId != Guid.Empty)
                    Store.AttachedTo(folderId).Add(doc.Content.Id);
                return doc;
            }
        }

        internal static T Item<T>(Guid id) where T : TorviviaContent =>
            (T)Ui.Run(() => ServiceClient.TorviviaServiceClient.GetContentByIds(new GetContentByIdsArg(new[] { id })).Contents.Single());

        /// <summary>Opens the group from the groups list as a double-click does; gives its group control.</summary>
        internal static GroupControl Open(TorviviaGroup group) => Ui.Run(() =>
        {
            Program.MainForm.FillGroups();
            Field<LanbeVo.DataView>(Program.MainForm, "groupDataView").SelectRow(TorviviaContent.GetRowId(group.Id));
            Call(Program.MainForm, "GroupDataViewMouseDoubleClick", null, null);
            return Field<System.Windows.Forms.Panel>(Program.MainForm, "groupControlPanel").Controls.OfType<GroupControl>().Single();
        });

        internal static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        internal static T Field<T>(object target, string field) =>
            (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        /// <summary>Waits (up to 20 s) until the condition, asked under the store's lock, holds.</summary>
        internal void WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 200; i++)
            {
                lock (Store.Sync)
                    if (condition())
                        return;
                Thread.Sleep(100);
            }
            lock (Store.Sync)
                Assert.True(condition());
        }

        public void Dispose()
        {
            // closed as the user quits, so no window is left to Mono's finalizers at unload
            Ui.Run(() =>
            {
                Program.MainForm.DoClose();
                foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Assembly == typeof(MainForm).Assembly).ToArray())
                    form.Dispose();
            });
            StandIn.Dispose();
        }
    }
}
