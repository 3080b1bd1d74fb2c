using System;
using System.IO;
using System.Linq;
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
            Ui.OnMessage();
            Ui.Run(() => { Program.MainForm = new MainForm(); Program.MainForm.Show(); }, 60);
        }

        internal Store Store => StandIn.Store;

        /// <summary>A new group of the user, known to the client.</summary>
        internal TorviviaGroup NewGroup()
        {
            var group = Store.NewGroup("G" + Guid.NewGuid().ToString("N").Substring(0, 6), Me, VersioningType.All, new ArchiveSettings());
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

        /// <summary>Runs the menu entry (title path of resource keys) of the item as the toolbox's button does.</summary>
        internal static void Menu(IToolboxItem item, ToolboxTab tab, params string[] keys)
        {
            Ui.Run(() =>
            {
                var menus = item.Menus(tab);
                ContentMenuDef def = null;
                foreach (var key in keys)
                {
                    def = menus.Single(m => m.Title == LorvoMex.ResourceStrings.Get(key));
                    menus = def.SubMenus?.ToList();
                }
                def.MenuAction(item);
            });
        }

        /// <summary>Waits until the file import of the files has ended.</summary>
        internal static void AwaitImport(params string[] files)
        {
            for (var i = 0; i < 300 && files.Any(FileImporter.FileGetsImportedCurrently); i++)
                Thread.Sleep(100);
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
