/*
 * Starts export, send-to, links, mail, web links, beam, printing and the search hot key as the
 * user or the shell would. It checks the files on disk, the Store, the client settings and the
 * message keys collected in Ui.Messages. Seeding goes directly into the Store under Store.Sync.
 * The Menu helper turns a chain of title resource keys into a deferred action, and HandOver
 * imitates a second program start by writing an argument file and passing its number to the main
 * form's WndProc. Non-public client members (WndProc, InitSendToSettings, ExHotKeyPressed,
 * _searchControl) and Mono's XplatUIX11.DisplayHandle are reached by reflection, so these tests
 * depend on those exact names. Tests never run in parallel, and each makes its own group.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ClientTestKit;
using Torvivia.ServerStandIn;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using Program = Torvivia.WindowsClient.Program;
using static ClientTestKit.Kit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: CleanUi]

namespace ClientExport.Tests
{
    /// <summary>
    /// Export, e-mail, web links, beam, send-to, virtual printer, links and the search hot key,
    /// started as the user starts them, against the stand-in (one signed-in client for all).
    /// </summary>
    public partial class ExportTests : IClassFixture<ExportTests.MainWindow>
    {
        /// <summary>The client signed in with its main window open (see <see cref="SignedIn"/>).</summary>
        public sealed class MainWindow : SignedIn
        {
        }

        /// <summary>
        /// The fixture's StandIn, whose Store the tests read and write directly.
        /// </summary>
        private readonly StandIn _standIn;
        /// <summary>
        /// The signed-in user's id, used as creator and owner of everything seeded here.
        /// </summary>
        private readonly Guid _me;

        public ExportTests(MainWindow window)
        {
            _standIn = window.StandIn;
            _me = window.Me;
        }

        private Store Store => _standIn.Store;

        /// <summary>
        /// Adds the group to the Store under its lock with default ArchiveSettings, then has the
        /// client reload groups so that menus and combo boxes list it.
        /// </summary>
        private TorviviaGroup NewGroup(string name)
        {
            TorviviaGroup group;
            lock (Store.Sync)
                group = Store.NewGroup(name, _me, VersioningType.All, new ArchiveSettings());
            Ui.Run(() => Groups.Instance.GetGroups(true));
            return group;
        }

        /// <summary>A document with a text file, as an import leaves it; in the folder, if given.</summary>
        private Store.Doc NewDoc(Guid groupId, string name, string text, Guid folderId = default(Guid), byte[] data = null)
        {
            lock (Store.Sync)
                return NewDocLocked(groupId, name, text, folderId, data);
        }

        /// <summary>
        /// The caller must hold Store.Sync. When data is given it replaces the UTF-8 text as both
        /// the file's bytes and its length, which lets a test store PNG bytes with text null. A
        /// non-empty folderId attaches the document to that magnet.
        /// </summary>
        private Store.Doc NewDocLocked(Guid groupId, string name, string text, Guid folderId, byte[] data)
        {
            var doc = Store.NewDoc(groupId, name, _me);
            var upload = new Store.Upload { ContentId = doc.Content.Id, Finished = true };
            upload.Parts.Add(Store.Compress(data ?? Encoding.UTF8.GetBytes(text)));
            var fileId = Guid.NewGuid();
            Store.Uploads[fileId] = upload;
            doc.Files.Add(fileId);
            doc.Content.FileVersion = 1;
            doc.Content.FileId = fileId.ToString("N");
            doc.Content.FileLength = (data ?? Encoding.UTF8.GetBytes(text)).Length;
            doc.Content.FileImportPath = Path.Combine(Client.Folder, name);
            if (folderId != Guid.Empty)
                Store.AttachedTo(folderId).Add(doc.Content.Id);
            return doc;
        }

        /// <summary>The click on the item's menu entry, by the keys of its titles; null when the menu lacks it.</summary>
        private static Action Menu(IToolboxItem item, ToolboxTab tab, params string[] path)
        {
            // Walks the path one level at a time, and a null SubMenus counts as empty. Each title
            // must match exactly one entry, since SingleOrDefault throws on two. A missing level
            // returns null, which the web-link test relies on.
            var menus = Ui.Run(() => item.Menus(tab, null)).ToArray();
            ContentMenuDef menu = null;
            foreach (var title in path)
            {
                menu = menus.SingleOrDefault(m => m.Title == title);
                if (menu == null)
                    return null;
                menus = menu.SubMenus ?? new ContentMenuDef[0];
            }
            // The action is returned unrun, so a test can make its Ui.On calls first and then pass
            // it to Ui.Run.
            return () => menu.MenuAction(item);
        }

        private static string NewFolder(string name)
        {
            // Folders sit under Client.Folder, and CreateDirectory leaves an existing folder as it
            // is.
            var path = Path.Combine(Client.Folder, name);
            Directory.CreateDirectory(path);
            return path;
        }

        [Fact]
        public void ExportOfAGroupWritesItsFolderTreeAndACsvOfTheDocumentsProperties()
        {
            var group = NewGroup("Exported");
            TorviviaMagnet folder;
            // Letters is a top-level magnet (parent Guid.Empty). b is attached to it, so
            // BasedOnMagnets must put b.txt under Exported/Letters.
            lock (Store.Sync)
                folder = Store.NewMagnet(group.Id, Guid.Empty, "Letters", null, _me);
            var a = NewDoc(group.Id, "a.txt", "root file");
            var b = NewDoc(group.Id, "b.txt", "file in a folder", folder.Id);
            var target = NewFolder("export");
            var export = Menu(Item<TorviviaGroup>(group.Id), ToolboxTab.Properties, "MenuItem.SendTo", "MenuItem.Export");
            Ui.On<ExportDialog>(dialog =>
            {
                dialog.ExportPath = target;
                dialog.Version = new ExportDialog.SettingVersion(ExportDialog.SettingVersion.Version.Current);
                dialog.FolderStructure = new ExportDialog.SettingFolderStructure(ExportDialog.SettingFolderStructure.FolderStructure.BasedOnMagnets);
                dialog.Properties = new ExportDialog.SettingProperties(ExportDialog.SettingProperties.Properties.AllColumnsCsv);
                Ui.Click(dialog, "okButton");
            });
            Ui.Run(export);

            Assert.Equal("root file", File.ReadAllText(Path.Combine(target, "Exported", "a.txt")));
            Assert.Equal("file in a folder", File.ReadAllText(Path.Combine(target, "Exported", "Letters", "b.txt")));
            // The CSV is split on ';' with a header row of resource keys, so each column is found
            // by its key rather than its position. Rows are ordered by their first column before
            // being compared with a then b.
            var lines = File.ReadAllLines(Path.Combine(target, "export.csv"));
            var header = lines[0].Split(';');
            var rows = lines.Skip(1).Select(l => l.Split(';')).OrderBy(r => r[0]).ToArray();
            Assert.Equal(new[] { "a.txt", "b.txt" }, rows.Select(r => r[Array.IndexOf(header, "Properties.Name")]));
            Assert.Equal(new[] { a, b }.Select(d => d.Content.DocumentNo.ToString()), rows.Select(r => r[Array.IndexOf(header, "Properties.DocumentNo")]));
        }
    
        [Fact]
        public void ExportOfAllVersionsNamesTheOlderFilesByVersionAndRefusesAPropertyTable()
        {
            var group = NewGroup("Versions");
            var doc = NewDoc(group.Id, "c.txt", "first");
            var second = Guid.NewGuid();
            // A second finished upload is added as the document's newest file, so the document has
            // two versions to export.
            var upload = new Store.Upload { ContentId = doc.Content.Id, Finished = true };
            upload.Parts.Add(Store.Compress(Encoding.UTF8.GetBytes("second")));
            lock (Store.Sync)
            {
                Store.Uploads[second] = upload;
                doc.Files.Add(second);
                // Store.Changed is called under the lock after the new file is added.
                Store.Changed(doc, _me, true);
            }
            var target = NewFolder("versions");
            var export = Menu(Item<TorviviaContent>(doc.Content.Id), ToolboxTab.Properties, "MenuItem.SendTo", "MenuItem.Export");
            // The first answer asks for all versions together with a TXT property table. The test
            // expects a refusal message and the dialog again, and the second answer then drops the
            // property table.
            Ui.On<ExportDialog>(dialog =>
            {
                dialog.ExportPath = target;
                dialog.Version = new ExportDialog.SettingVersion(ExportDialog.SettingVersion.Version.All);
                dialog.Properties = new ExportDialog.SettingProperties(ExportDialog.SettingProperties.Properties.AllColumnsTxt);
                Ui.Click(dialog, "okButton");
            });
            Ui.OnMessage();
            Ui.On<ExportDialog>(dialog =>
            {
                // Nothing may have been written before the refusal.
                Assert.Empty(Directory.GetFiles(target));
                dialog.Properties = new ExportDialog.SettingProperties(ExportDialog.SettingProperties.Properties.None);
                Ui.Click(dialog, "okButton");
            });
            Ui.Run(export);

            Assert.Equal(new[] { "ExportDialog.ErrorAllVersionExportMetaData" }, Ui.Messages);
            // The older version is named with ".v1" before the extension, and the current one
            // keeps the plain name. A count of exactly two shows that no property table was
            // written.
            Assert.Equal("first", File.ReadAllText(Path.Combine(target, "c.v1.txt")));
            Assert.Equal("second", File.ReadAllText(Path.Combine(target, "c.txt")));
            Assert.Equal(2, Directory.GetFiles(target).Length);
        }
    
        /// <summary>
        /// What a second start of the program hands over (Program.HandleArgs): the arguments after
        /// the command in a numbered file, the number with the window message to the main form.
        /// </summary>
        private static void HandOver(int message, params string[] args)
        {
            // A random positive number names the argument file, which holds one argument per line.
            // WndProc is then called directly with the given message id and the number as LParam,
            // on the main form's handle.
            var number = new Random().Next(1, int.MaxValue);
            File.WriteAllText(Path.Combine(TorviviaClientSettings.LocalApplicationPath, number.ToString(CultureInfo.InvariantCulture)), string.Join(Environment.NewLine, args));
            var wndProc = typeof(MainForm).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            Ui.Run(() => wndProc.Invoke(Program.MainForm, new object[] { Message.Create(Program.MainForm.Handle, message, IntPtr.Zero, (IntPtr)number) }));
        }

        /// <summary>
        /// Argument files are recognised by a name that parses as an int, and the tests expect none
        /// to remain after a hand-over.
        /// </summary>
        private static string[] HandOverFiles() =>
            Directory.GetFiles(TorviviaClientSettings.LocalApplicationPath).Where(f => int.TryParse(Path.GetFileName(f), out _)).ToArray();

        private static void Select(Control form, string comboBox, Guid groupId)
        {
            var box = (ComboBox)Ui.Find(form, comboBox);
            // The item whose ImageComboItem.Tag is the group with that id is selected. Single
            // throws if the group is missing or listed twice.
            box.SelectedItem = box.Items.Cast<object>().Single(i => ((TorviviaGroup)((ImageComboItem)i).Tag).Id == groupId);
        }

        private Store.Doc WaitForDoc(Guid groupId, string name)
        {
            // The loop polls up to 600 × 200 ms (2 min) and returns null if the time runs out. The
            // lock is held only during each check, not during the sleep.
            for (var i = 0; i < 600; i++)
            {
                lock (Store.Sync)
                {
                    // A document counts only once it has a file, so one still waiting for its
                    // upload is skipped.
                    var doc = Store.DocsOf(groupId).FirstOrDefault(d => Store.NameOf(d.Content.Id) == name && d.Files.Count > 0);
                    if (doc != null)
                        return doc;
                }
                Thread.Sleep(200);
            }
            return null;
        }

        [Fact]
        public void FilesSentFromTheShellLandInTheChosenGroup()
        {
            // A second group makes the combo-box choice matter.
            NewGroup("Other");
            var group = NewGroup("Inbox");
            var file = Path.Combine(NewFolder("sent"), "sent.txt");
            File.WriteAllText(file, "sent to the client");
            Ui.On<SendToDialog>(dialog =>
            {
                Select(dialog, "groupComboBox", group.Id);
                Ui.Click(dialog, "okButton");
            });
            HandOver(32772, file);

            var doc = WaitForDoc(group.Id, "sent.txt");
            Assert.NotNull(doc);
            Assert.Equal("sent to the client", Encoding.UTF8.GetString(Store.FileBytes(doc.Files.Last())));
            // The chosen group must be stored as TorviviaClientSettings.SendToGroup, and the
            // argument file must be gone.
            Assert.Equal(group.Id, TorviviaClientSettings.SendToGroup);
            Assert.Empty(HandOverFiles());

            // The shell's Send-To shortcut, made at each start (no Send-To folder here: the current one).
            var current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = NewFolder("sendto");
            try
            {
                // InitSendToSettings is private and static. The finally restores the current
                // directory so that later tests are not affected.
                typeof(Program).GetMethod("InitSendToSettings", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                Assert.Contains("Arguments=SENDTO", File.ReadAllLines("torvivia.lnk"));
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }
        }

        [Fact]
        public void ALinkOrALinkFileOpensItsDocument()
        {
            var group = NewGroup("Linked");
            var doc = NewDoc(group.Id, "linked.txt", "linked");
            Ui.On<OpenWithDialog>(dialog => Ui.Click(dialog, "torviviaButton"));
            HandOver(32773, "torvivia://" + doc.Content.Id.ToString("N") + "/");
            Assert.Equal(doc.Content.Id, Program.MainForm.Toolbox.Content.Id);

            var other = NewDoc(group.Id, "other.txt", "other");
            var linkFile = Path.Combine(NewFolder("links"), "other.torvivia");
            // The link file holds the bytes GarleVia.TorviviaFile writes for the content id.
            using (var stream = new GarleVia.TorviviaFile(other.Content.Id).ToMemoryStream())
                File.WriteAllBytes(linkFile, stream.ToArray());
            Ui.On<OpenWithDialog>(dialog => Ui.Click(dialog, "torviviaButton"));
            HandOver(32774, linkFile);
            Assert.Equal(other.Content.Id, Program.MainForm.Toolbox.Content.Id);
            Assert.Empty(HandOverFiles());
        }

        [Fact]
        public void WebLinksAreOfferedOnlyWhereTheServerEnablesThem()
        {
            var group = NewGroup("Web");
            var content = Item<TorviviaContent>(NewDoc(group.Id, "web.txt", "web").Content.Id);
            // Web links are off by default, so the web-link entries must be absent while the plain
            // link entry is present.
            Assert.False(Program.WebLinksEnabled);
            Assert.Null(Menu(content, ToolboxTab.Properties, "MenuItem.SendTo", "MenuItem.EmailRecipient", "MenuItem.AsWeblink"));
            Assert.NotNull(Menu(content, ToolboxTab.Properties, "MenuItem.SendTo", "MenuItem.EmailRecipient", "MenuItem.AsLink"));
            Assert.Null(Menu(content, ToolboxTab.SeeAlso, "MenuItem.CreateWebLink"));
            try
            {
                // A server that tells the client it offers web links, but refuses to make one.
                Program.WebLinksEnabled = true;
                var create = Menu(content, ToolboxTab.SeeAlso, "MenuItem.CreateWebLink");
                // The expected order is OK on the input dialog, then the error message, then the
                // dialog again, which is cancelled.
                Ui.On<InputDialog>(dialog => Ui.Click(dialog, "okButton"));
                Ui.OnMessage();
                Ui.On<InputDialog>(dialog => Ui.Click(dialog, "cancelButton"));
                Ui.Run(create);
                Assert.Equal(new[] { "ErrorMessage.ErrorCreatingWebLink" }, Ui.Messages);
            }
            finally
            {
                // The static flag is reset so that later tests see the default.
                Program.WebLinksEnabled = false;
            }
        }

        [Fact]
        public void ADocumentSentByMailIsDownloadedForTheMailProgram()
        {
            var group = NewGroup("Mail");
            var content = Item<TorviviaContent>(NewDoc(group.Id, "mailed.txt", "mailed").Content.Id);
            var send = Menu(content, ToolboxTab.Properties, "MenuItem.SendTo", "MenuItem.EmailRecipient", "MenuItem.AsAttachment", "MenuItem.PreviewFileOriginal");
            Ui.Run(send);
            Assert.Empty(Ui.Messages);
            // The attachment copy may be written under the temp path or under Client.Folder, so
            // both are searched recursively for mailed*.txt holding the text.
            var attached = Directory.GetFiles(Path.GetTempPath(), "mailed*.txt", SearchOption.AllDirectories).Concat(Directory.GetFiles(Client.Folder, "mailed*.txt", SearchOption.AllDirectories)).ToArray();
            Assert.Contains(attached, f => File.ReadAllText(f) == "mailed");
        }
    
        [Fact]
        public void APrintJobReachesThePrinterDialogAndItsIniFile()
        {
            var group = NewGroup("Printed");
            var ini = Path.Combine(NewFolder("printer"), "job.ini");
            // A minimal ini with a Document section and a PDF section whose File0 names a PDF
            // beside the ini.
            File.WriteAllText(ini, "[Document]\r\nName=letter.doc\r\nJobID=7\r\n[PDF]\r\nFile0=" + ini + ".pdf\r\n");
            // The printer service's ini file is read through kernel32, which Mono lacks: the
            // dialog tells so and closes; the finished job's ini file is dropped unread.
            Ui.OnMessage();
            HandOver(32770, ini);
            Assert.Equal(new[] { "VirtualPrinterDialog.Error.SavingPrintInfo" }, Ui.Messages);
            // The second hand-over uses the same ini. The file must be deleted, with no argument
            // file left and no document imported.
            HandOver(32771, ini);
            Assert.False(File.Exists(ini));
            Assert.Empty(HandOverFiles());
            Assert.Empty(Store.DocsOf(group.Id));
        }

        [Fact]
        public void BeamingADocumentWithoutDevicesOffersTheBeamPage()
        {
            var group = NewGroup("Beam");
            var image = new MemoryStream();
            using (var bitmap = new System.Drawing.Bitmap(40, 20))
                bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
            // A 40 × 20 PNG becomes the file, and text is null because data supplies the bytes.
            var content = Item<TorviviaContent>(NewDoc(group.Id, "page.png", null, data: image.ToArray()).Content.Id);
            var beam = Menu(content, ToolboxTab.Properties, "MenuItem.SendTo", "MenuItem.Beam");
            Ui.OnMessage(DialogResult.No);
            Ui.Run(() =>
            {
                beam();
                // The loop pumps messages for up to 2000 × 50 ms until a message has been
                // collected, since the beam question may follow after the action returns.
                for (var i = 0; i < 2000 && Ui.Messages.Count == 0; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            });
            Assert.Equal(new[] { "Beam.InfoQuestion" }, Ui.Messages);
        }

        [DllImport("libX11")]
        private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

        [Fact]
        public void TheSearchHotKeyOpensTheSelectedLinkOrSearchesTheSelectedNumberOrText()
        {
            var group = NewGroup("HotKey");
            var doc = NewDoc(group.Id, "hot.txt", "hot");
            // ExHotKeyPressed is private. It is called with a null sender and with event args
            // built by reflection from its second parameter's type, carrying the name
            // "TorviviaSearch".
            var handler = typeof(MainForm).GetMethod("ExHotKeyPressed", BindingFlags.Instance | BindingFlags.NonPublic);
            var searchControl = typeof(MainForm).GetField("_searchControl", BindingFlags.Instance | BindingFlags.NonPublic);
            Form other = null;
            // Each press closes the previous helper form, shows a new one with the given text
            // selected, gives it the input focus and then calls the handler.
            Action<string> press = selected => Ui.Run(() =>
            {
                // The selection of the window in front, which the handler copies with Ctrl+C.
                other?.Close();
                other = new Form();
                var box = new TextBox { Text = selected };
                other.Controls.Add(box);
                other.Show();
                box.Focus();
                box.SelectAll();
                // Under Xvfb no window manager gives the window the input focus.
                var display = (IntPtr)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("DisplayHandle", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                XSetInputFocus(display, other.Handle, 1, IntPtr.Zero);
                Application.DoEvents();
                handler.Invoke(Program.MainForm, new object[] { null, Activator.CreateInstance(handler.GetParameters()[1].ParameterType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { "TorviviaSearch" }, null) });
            });

            Ui.On<OpenWithDialog>(dialog => Ui.Click(dialog, "torviviaButton"));
            press("torvivia://" + doc.Content.Id.ToString("N"));
            Assert.Equal(doc.Content.Id, Program.MainForm.Toolbox.Content.Id);

            press("#" + doc.Content.DocumentNo);
            // "#" followed by the document number must give a ComparingLongCondition whose value
            // equals TorviviaDocumentNo's value for that number.
            var number = Assert.IsType<ComparingLongCondition>(((SearchControl)searchControl.GetValue(Program.MainForm)).CurrentCondition);
            Assert.Equal(new GarleVia.TorviviaDocumentNo(doc.Content.DocumentNo).Value, number.Value);

            press("hot words");
            // Plain text must lead to some other kind of search condition.
            var text = ((SearchControl)searchControl.GetValue(Program.MainForm)).CurrentCondition;
            Assert.IsNotType<ComparingLongCondition>(text);
            Ui.Run(() => other.Close());
        }
    }
}
