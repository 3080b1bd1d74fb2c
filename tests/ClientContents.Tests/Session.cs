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
[assembly: CleanUi]

namespace ClientContents.Tests
{
    [CollectionDefinition("client")]
    public class ClientCollection : ICollectionFixture<Session>
    {
    }

    /// <summary>The client signed in with its main window open (see <see cref="SignedIn"/>), for all tests.</summary>
    public sealed class Session : SignedIn
    {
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
        internal static void Menu(IToolboxItem item, ToolboxTab tab, params string[] keys) => Ui.Run(() => RunMenu(item, keys.Last(), tab));

        /// <summary>Waits until the file import of the files has ended.</summary>
        internal static void AwaitImport(params string[] files)
        {
            for (var end = DateTime.UtcNow.AddSeconds(30 * Ui.Busy); files.Any(FileImporter.FileGetsImportedCurrently) && DateTime.UtcNow < end; )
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

        /// <summary>Opens the group from the groups list as a double-click does; gives its group control.</summary>
        internal static GroupControl Open(TorviviaGroup group) => OpenGroup(group);

        /// <summary>Waits until the condition, asked under the store's lock, holds.</summary>
        internal new void WaitFor(Func<bool> condition) => Kit.WaitFor(() => { lock (Store.Sync) return condition(); });
    }
}
