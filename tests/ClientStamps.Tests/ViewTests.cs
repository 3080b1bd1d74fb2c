/*
 * Drives the signed-in client through viewing, annotating, stamping, the Versions tab and the
 * toolbox. Each test seeds documents straight into the server's Store under Store.Sync, then acts
 * as the user would through menu entries, dialogs and reflective calls into private members.
 * Viewer is the class fixture that signs in once and creates the group holding every document of
 * the class. Ui.Run executes a call on the UI thread, and Ui.On registers a handler for the next
 * dialog of a type, so handlers are set up before the Ui.Run that opens their dialogs. Work the
 * client does in the background is awaited by polling loops with a fixed upper count.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ClientTestKit;
using Torvivia.ServerStandIn;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using GarleVia;
using Xunit;
using Program = Torvivia.WindowsClient.Program;
using static ClientTestKit.Kit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: CleanUi]

namespace ClientStamps.Tests
{
    /// <summary>
    /// The client signed in with its main window open (see <see cref="SignedIn"/>), and a group of the
    /// user: one for all tests of the class.
    /// </summary>
    public sealed class Viewer : SignedIn
    {
        /// <summary>
        /// Created once in the constructor. Every NewDoc and NewStamp of ViewTests puts its items
        /// here, so documents and stamps of earlier tests stay in the group.
        /// </summary>
        internal readonly TorviviaGroup Group;

        public Viewer()
        {
            Group = NewGroup("Viewed");
        }
    }

    /// <summary>
    /// Viewing, annotating and stamping documents (D1-D6, F1), started as the user starts them,
    /// against the stand-in.
    /// </summary>
    public partial class ViewTests : IClassFixture<Viewer>
    {
        /// <summary>
        /// Reaches private and public members alike, as needed for LoadPDF and for FullTextDialog's
        /// static fields.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly StandIn _standIn;
        private readonly Guid _me;
        private readonly TorviviaGroup _group;

        public ViewTests(Viewer viewer)
        {
            _standIn = viewer.StandIn;
            _me = viewer.Me;
            _group = viewer.Group;
        }

        private Store Store => _standIn.Store;

        /// <summary>A document with the file, as an import leaves it.</summary>
        private Store.Doc NewDoc(string name, byte[] data)
        {
            // Store.Sync guards the Store against concurrent use, so the document is built whole
            // under it before the client can fetch it.
            lock (Store.Sync)
            {
                var doc = Store.NewDoc(_group.Id, name, _me);
                // The Guid AddFile registered, stored as 32 hex digits without hyphens (format
                // "N").
                doc.Content.FileId = AddFile(doc, data).ToString("N");
                doc.Content.FileVersion = 1;
                // The length in bytes, not characters: "dear reader" gives 11.
                doc.Content.FileLength = data.Length;
                doc.Content.FileImportPath = Path.Combine(Client.Folder, name);
                return doc;
            }
        }

        /// <summary>A file uploaded for the document (a new file version once the store records the change).</summary>
        private Guid AddFile(Store.Doc doc, byte[] data)
        {
            // A finished upload with one compressed part, kept under a new file id that is also
            // appended to the document's file list.
            var upload = new Store.Upload { ContentId = doc.Content.Id, Finished = true };
            upload.Parts.Add(Store.Compress(data));
            var fileId = Guid.NewGuid();
            Store.Uploads[fileId] = upload;
            doc.Files.Add(fileId);
            return fileId;
        }

        /// <summary>
        /// Encodes a 200 x 100 px image filled with one colour as PNG. The tests later look for
        /// that colour in previews and PDF page images.
        /// </summary>
        private static byte[] Png(Color color)
        {
            using (var bitmap = new Bitmap(200, 100))
            using (var stream = new MemoryStream())
            {
                using (var g = Graphics.FromImage(bitmap))
                    g.Clear(color);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Fetches the content freshly through the client's service proxy on the UI thread. Single
        /// throws unless exactly one content comes back for the id.
        /// </summary>
        private static TorviviaContent Item(Guid id) =>
            Ui.Run(() => ServiceClient.TorviviaServiceClient.GetContentByIds(new GetContentByIdsArg(new[] { id })).Contents.Single());

        /// <summary>The click on the item's menu entry, by the keys of its titles (through submenus).</summary>
        private static Action Menu(IToolboxItem item, params string[] path)
        {
            // Starts from the Properties tab's menus. Each title in the path picks one entry and
            // descends into its SubMenus, so ("MenuItem.PreviewFile", "MenuItem.Preview") ends at
            // the submenu entry.
            var menus = Ui.Run(() => item.Menus(ToolboxTab.Properties, null)).ToArray();
            ContentMenuDef menu = null;
            foreach (var title in path)
            {
                menu = menus.Single(m => m.Title == title);
                // An entry without submenus yields an empty array, so a path going past a leaf
                // fails in Single and not with a null reference.
                menus = menu.SubMenus ?? new ContentMenuDef[0];
            }
            // The click is returned but not run. Callers register their dialog handlers first,
            // then run it through Ui.Run.
            return () => menu.MenuAction(item);
        }

        [Fact]
        public void OpeningADocumentHandsTheShellAReadOnlyCopyOfItsFile()
        {
            var doc = NewDoc("letter.txt", Encoding.UTF8.GetBytes("dear reader"));
            var content = Item(doc.Content.Id);
            // The menu entry calls View: LoadOriginal, then FileOpener.ViewFile (the shell) with the path.
            var path = Ui.Run(() => content.LoadOriginal());
            Assert.Equal("letter.txt", Path.GetFileName(path));
            Assert.Equal("dear reader", File.ReadAllText(path));
            // The copy must be read-only, which is why Delete clears the flag before removing it.
            Assert.True(new FileInfo(path).IsReadOnly);
            Delete(path);
        }

        /// <summary>Deletes a read-only copy the client left in the temp folder.</summary>
        private static void Delete(string path)
        {
            // File.Delete refuses a read-only file, so the attribute is cleared first.
            new FileInfo(path).IsReadOnly = false;
            File.Delete(path);
        }

        [Fact]
        public void ADocumentIsViewedAsPdfAndAsPdfWithItsAnnotations()
        {
            var doc = NewDoc("plan.png", Png(Color.White));
            lock (Store.Sync)
            {
                // One red highlight on page 1. AnnotatedPDFExists is set together with it, and the
                // test then expects the annotated PDF entry to be offered.
                doc.Annotations = new TorviviaAnnotation[] { new TorviviaHighlightAnnotation { Color = Color.Red.ToColorValue(), Appearance = new AnnotationAppearance { PageNo = 1, RelX = 50, RelY = 50, RelWidth = 40, RelHeight = 40 } } };
                doc.Content.AnnotatedPDFExists = true;
            }
            var content = Item(doc.Content.Id);
            var entries = Ui.Run(() => ((IToolboxItem)content).Menus(ToolboxTab.Properties, null)).Single(m => m.Title == "MenuItem.PreviewFile").SubMenus.Select(m => m.Title).ToArray();
            Assert.Contains("MenuItem.PreviewFilePDF", entries);
            Assert.Contains("MenuItem.PreviewFileAnnotatedPDF", entries);
            // The entries call ViewPDF: LoadPDF, then FileOpener.ViewFile (the shell) with the path.
            var load = typeof(TorviviaContent).GetMethod("LoadPDF", Any, null, new[] { typeof(bool) }, null);
            // false loads the plain PDF and true the annotated one. The same page check then
            // expects red only for true.
            foreach (var annotated in new[] { false, true })
            {
                var path = Ui.Run(() => (string)load.Invoke(content, new object[] { annotated }));
                Assert.True(new FileInfo(path).IsReadOnly);
                var pdf = File.ReadAllBytes(path);
                Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
                // The page image: red in its middle where the highlight lies.
                using (var page = PdfPage(pdf))
                {
                    var middle = page.GetPixel(page.Width / 2, page.Height / 2);
                    // Red counts when R exceeds G by more than 50: white gives 255 - 255 = 0 and
                    // fails, while pure red gives 255.
                    Assert.Equal(annotated, middle.R - middle.G > 50);
                }
                Delete(path);
            }
        }

        /// <summary>The first page image of a PDF of the stand-in (a JPEG stream).</summary>
        private static Bitmap PdfPage(byte[] pdf)
        {
            // Finds the first JPEG image by its /DCTDecode filter, then the data just past the
            // next "stream\n", whose 7 characters are skipped.
            var start = Encoding.ASCII.GetString(pdf).IndexOf("/DCTDecode", StringComparison.Ordinal);
            start = Encoding.ASCII.GetString(pdf).IndexOf("stream\n", start, StringComparison.Ordinal) + 7;
            // The stream runs from there to the end of the PDF. With "stream\r\n" no match is
            // found, IndexOf gives -1 and start becomes 6.
            return new Bitmap(new MemoryStream(pdf, start, pdf.Length - start));
        }

        [Fact]
        public void AnnotationsDrawnInTheImageEditorAreSavedAndShownOnReopening()
        {
            var doc = NewDoc("page.png", Png(Color.White));
            var content = Item(doc.Content.Id);
            // The Preview entry under PreviewFile. Its click opens ImageEditDialog modally, so the
            // handler below runs inside Ui.Run(preview).
            var preview = Menu(content, "MenuItem.PreviewFile", "MenuItem.Preview");
            Ui.On<ImageEditDialog>(dialog =>
            {
                var toolBox = Field<ImageToolBox>(dialog, "imageToolBox");
                var viewer = Field<ImageEditor>(dialog, "imageEditor").annotationViewer;
                // InsertHighlight arms the highlight tool, and the mouse down, move and up that
                // follow draw it as a drag.
                Call(toolBox, "InsertHighlight", Color.Yellow);
                // Over the middle half of the page (200 x 100 px, smaller than the preview size).
                var r = viewer.ViewerState.ImageRectInViewer;
                // The drag runs from a quarter to three quarters of the shown image rectangle on
                // each axis. For a rectangle at X 10 and 200 wide, it goes from 60 to 160.
                Call(viewer, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, (int)(r.X + r.Width / 4), (int)(r.Y + r.Height / 4), 0));
                Call(viewer, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, (int)(r.X + r.Width * 3 / 4), (int)(r.Y + r.Height * 3 / 4), 0));
                Call(viewer, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, (int)(r.X + r.Width * 3 / 4), (int)(r.Y + r.Height * 3 / 4), 0));
                // Saving stores the annotations while the dialog stays open. The Cancel result
                // afterwards only closes it.
                Ui.Click(dialog, "saveButton");
                dialog.DialogResult = DialogResult.Cancel;
            });
            Ui.Run(preview);
            // Exactly one annotation reached the Store from that save.
            Assert.Single(Store.Docs[doc.Content.Id].Annotations);

            // On the second opening the handler only counts the annotations the editor loaded back
            // from the server.
            var shown = 0;
            Ui.On<ImageEditDialog>(dialog =>
            {
                shown = Field<ImageEditor>(dialog, "imageEditor").annotationViewer.GetAnnotations().Length;
                dialog.DialogResult = DialogResult.Cancel;
            });
            Ui.Run(preview);
            Assert.Equal(1, shown);

            // The annotated PDF has the highlight where it was drawn: yellow inside, white outside.
            var load = typeof(TorviviaContent).GetMethod("LoadPDF", Any, null, new[] { typeof(bool) }, null);
            // Fetched again after the save, before its annotated PDF is loaded.
            content = Item(doc.Content.Id);
            var path = Ui.Run(() => (string)load.Invoke(content, new object[] { true }));
            using (var page = PdfPage(File.ReadAllBytes(path)))
                foreach (var f in new[] { 0.2, 0.3, 0.7, 0.8 })
                {
                    // Samples at 0.2, 0.3, 0.7 and 0.8 along the middle row and column. Yellow has
                    // a low blue channel, so B < 200 must hold only at 0.3 and 0.7, inside the
                    // drawn quarter-to-three-quarter band, and not at 0.2 and 0.8 on white.
                    Assert.Equal(f > 0.25 && f < 0.75, page.GetPixel((int)(page.Width * f), page.Height / 2).B < 200);
                    Assert.Equal(f > 0.25 && f < 0.75, page.GetPixel(page.Width / 2, (int)(page.Height * f)).B < 200);
                }
            Delete(path);
        }

        /// <summary>A stamp of the group with one text field that asks the user for its value.</summary>
        private TorviviaStamp NewStamp(string name, PasswordRequired password, out Guid fieldId)
        {
            // The field definition, the stamp, its name and its single StampField are entered
            // together under the lock, so the client never sees the stamp without its field.
            lock (Store.Sync)
            {
                // UserInput is true, so stamping asks for this field's value in an InputDialog, as
                // the stamping tests expect.
                var field = new SingleLineTextPropDef { Id = Guid.NewGuid(), GroupId = _group.Id, Caption = name + " field", PropType = PropertyDefinitionType.SingleLineTextPropDef, PropSourceType = PropertyDefinitionSourceType.UserDefined, ContentType = ContentType.Content, UserInput = true };
                Store.PropertyDefinitions[field.Id] = field;
                var stamp = Store.Init(new TorviviaStamp { Id = Guid.NewGuid(), GroupId = _group.Id, CreatorId = _me, EditorId = _me, Version = 1, State = ContentState.Ready, VisibilityStatus = VisibilityStatus.Normal, PasswordRequired = password, MagnetIds = new Guid[0], UserIds = new Guid[0] });
                Store.Stamps[stamp.Id] = stamp;
                Store.Names[stamp.Id] = name;
                Store.StampFields[stamp.Id] = new[] { new StampField { PropDefId = field.Id, PropertyDefinition = field } };
                fieldId = field.Id;
                return stamp;
            }
        }

        /// <summary>
        /// Reads from the Store's copy of the document, not the client's. It is null when the field
        /// was never set.
        /// </summary>
        private string StampedValue(Store.Doc doc, Guid fieldId) =>
            doc.Content.Properties.OfType<SingleLineTextProperty>().SingleOrDefault(p => p.PropertyDefId == fieldId)?.Value;

        [Fact]
        public void StampingAsksTheFieldValueAndThePasswordAndStoresTheValueOnTheDocument()
        {
            var stamp = NewStamp("Approved", PasswordRequired.True, out var fieldId);
            var doc = NewDoc("invoice.txt", Encoding.UTF8.GetBytes("pay 12"));
            var content = Item(doc.Content.Id);
            var click = Menu(content, "MenuItem.Stamp", "Approved");
            // Handlers in the order the dialogs appear: the field value, then a wrong password,
            // its error message, and finally the right password of the first configured user.
            Ui.On<InputDialog>(d => { d.TextBoxValue = "checked by anna"; Ui.Click(d, "okButton"); });
            Ui.On<InputDialog>(d => { d.TextBoxValue = "not my password"; Ui.Click(d, "okButton"); });
            Ui.OnMessage();
            Ui.On<InputDialog>(d => { d.TextBoxValue = _standIn.Password(_standIn.Settings.Users.First().Name); Ui.Click(d, "okButton"); });
            Ui.Run(click);
            // The one wrong attempt produced exactly one message before the correct password let
            // the stamp through.
            Assert.Equal(new[] { "PasswordDialog.WrongPassword" }, Ui.Messages);
            Assert.Equal("checked by anna", StampedValue(doc, fieldId));
            Assert.Equal(stamp.Id, doc.Content.StampedInfos.Single().StampId);

            // Stamped a second time, the document is still read (its stamps are sorted then) and its Stamps rows list both.
            NewStamp("Checked", PasswordRequired.False, out _);
            // The menu is built from a fresh fetch, so the new stamp's entry is present.
            click = Menu(Item(doc.Content.Id), "MenuItem.Stamp", "Checked");
            Ui.On<InputDialog>(d => { d.TextBoxValue = "ok"; Ui.Click(d, "okButton"); });
            Ui.Run(click);
            content = Item(doc.Content.Id);
            var rows = Ui.Run(() =>
            {
                Program.MainForm.Toolbox.Show(content);
                // The Stamps rows are the first-column texts of the toolbox's lvProps list.
                return Field<ListView>(Field<ToolboxControl>(Program.MainForm, "toolboxControl"), "lvProps").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
            });
            Assert.Contains("Approved", rows);
            Assert.Contains("Checked", rows);

            // A cancelled password leaves the document unstamped.
            var other = NewDoc("receipt.txt", Encoding.UTF8.GetBytes("paid"));
            click = Menu(Item(other.Content.Id), "MenuItem.Stamp", "Approved");
            Ui.On<InputDialog>(d => { d.TextBoxValue = "checked"; Ui.Click(d, "okButton"); });
            Ui.On<InputDialog>(d => Ui.Click(d, "cancelButton"));
            Ui.Run(click);
            // Neither the value nor a stamp record reached the second document, although its field
            // value had been entered.
            Assert.Null(StampedValue(other, fieldId));
            Assert.Empty(other.Content.StampedInfos);
        }

        [Fact]
        public void AVisualStampIsPlacedInTheImageEditorWithTheEnteredValueAndStoredOnSaving()
        {
            var stamp = NewStamp("Received", PasswordRequired.False, out var fieldId);
            lock (Store.Sync)
            {
                // One single-column row whose content is TorviviaStringTool.ToMakro of the field
                // id, so the entered value is drawn into the stamp image.
                Store.VisualStampDefs[stamp.Id] = TorviviaVisualStampDef.Random(new TorviviaVisualStampRowDef[] { TorviviaVisualStampSingleColumnRowDef.Default(NorvaRel.TorviviaStringTool.ToMakro(fieldId)) });
                stamp.VisualStampDefExists = true;
            }
            var doc = NewDoc("scan.png", Png(Color.White));
            var click = Menu(Item(doc.Content.Id), "MenuItem.Stamp", "Received");
            // Set inside the handler to the editor's current stamp image, right after the stamp is
            // placed.
            Vintasoft.Imaging.VintasoftImage placed = null;
            Ui.On<ImageEditDialog>(dialog =>
            {
                var toolBox = Field<ImageToolBox>(dialog, "imageToolBox");
                // The window's activation (no window manager under Xvfb gives it) applies the stamp.
                Call(dialog, "OnActivated", EventArgs.Empty);
                // The stamp's one text field. Single fails if the panel shows none or several.
                var input = AllControls(Field<Control>(toolBox, "panelStampFields")).OfType<TextBox>().Single();
                input.Text = "received 3 May";
                Ui.Click(toolBox, "nextStepButton");
                placed = Field<Vintasoft.Annotation.EmbeddedImageAnnotation>(Field<ImageEditor>(dialog, "imageEditor"), "_currentStampAnnotation").Image;
                Ui.Click(toolBox, "saveButton");
                // The stamped message reloads the page with the stored stamp.
                for (var i = 0; i < 2000 && toolBox.SaveNeeded; i++)
                {
                    // DoEvents lets the save's reply be handled on this UI thread while waiting.
                    // The wait is at most 2000 x 50 ms = 100 s.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                dialog.DialogResult = DialogResult.Cancel;
            });
            Ui.Run(click);
            // More than 20 px wide means a stamp was rendered. The stored image must then have the
            // same width.
            Assert.True(placed.Width > 20);
            var stored = (TorviviaStampAnnotation)Store.Docs[doc.Content.Id].Annotations.Single();
            using (var image = Image.FromStream(new MemoryStream(stored.Image)))
                Assert.Equal(placed.Width, image.Width);
            Assert.Equal("received 3 May", StampedValue(doc, fieldId));
            Assert.True(doc.Content.IsVisualStamped);
        }

        /// <summary>
        /// Walks depth-first, yielding each control before its descendants.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));

        [Fact]
        public void TheVersionsTabComparesTheFullTextsAndAnOlderVersionIsRestored()
        {
            var doc = NewDoc("minutes.txt", Encoding.UTF8.GetBytes("agreed on monday"));
            lock (Store.Sync)
            {
                // A second file, recorded by Store.Changed as the document's next version.
                AddFile(doc, Encoding.UTF8.GetBytes("agreed on friday"));
                Store.Changed(doc, _me, true);
            }
            var content = Item(doc.Content.Id);
            var toolbox = Field<ToolboxControl>(Program.MainForm, "toolboxControl");
            Ui.Run(() =>
            {
                Program.MainForm.Toolbox.Show(content, selectedTab: ToolboxTab.Versions);
                // Calls the grid's click handler directly with null event arguments, which starts
                // the diff of the current version against the one before.
                Call(toolbox, "VersionsDataGridViewMouseClick", toolbox, null);
            });
            // The diff of the current version with the one before is built in the background.
            string diff = null;
            // Polls every 100 ms, up to 1200 times (two minutes), reading the diff box's text on
            // the UI thread. It stays null until a RichTextBox exists.
            for (var i = 0; i < 1200 && diff == null; i++)
            {
                System.Threading.Thread.Sleep(100);
                diff = Ui.Run(() => AllControls(Field<Control>(toolbox, "innerDiffPanel")).OfType<RichTextBox>().FirstOrDefault()?.Text);
            }
            Assert.Contains("monday", diff);
            Assert.Contains("friday", diff);

            // ToContentVersion gives the content as of version 1. Its Versions-tab menu carries
            // the restore entry.
            var older = Ui.Run(() => (TorviviaContent)Call(toolbox, "ToContentVersion", content, 1));
            var restore = Ui.Run(() => ((IToolboxItem)older).Menus(ToolboxTab.Versions, null)).Single(m => m.Title == "MenuItem.RestoreVersion");
            Ui.Run(() => restore.MenuAction(older));
            Assert.Equal("agreed on monday", Store.Text(doc));
            // Restoring adds version 3 with version 1's text rather than going back to 1.
            Assert.Equal(3, doc.Content.FileVersion);
        }

        [Fact]
        public void TheToolboxShowsTheSelectedDocumentsPreviewItsFolderAndItsLinkedDocument()
        {
            var doc = NewDoc("drawing.png", Png(Color.Blue));
            var linked = NewDoc("offer.txt", Encoding.UTF8.GetBytes("offer"));
            lock (Store.Sync)
            {
                // A magnet named Plans with the document attached. The toolbox lists it as the
                // document's folder.
                var folder = Store.NewMagnet(_group.Id, Guid.Empty, "Plans", null, _me);
                Store.AttachedTo(folder.Id).Add(doc.Content.Id);
                // The link is entered on both sides: the child reference on the document and the
                // parent reference on the linked one.
                doc.Assignments.Add(new ContentAssignment { ContentId = linked.Content.Id, IsChildReference = true, Type = ContentAssignType.UserDefined });
                linked.Assignments.Add(new ContentAssignment { ContentId = doc.Content.Id, IsChildReference = false, Type = ContentAssignType.UserDefined });
            }
            var content = Item(doc.Content.Id);
            var toolbox = Field<ToolboxControl>(Program.MainForm, "toolboxControl");
            var seeAlso = Ui.Run(() =>
            {
                Program.MainForm.Toolbox.Show(content);
                // All nodes, nested ones included, so the check does not depend on how the tree
                // groups its entries.
                return AllNodes(Field<TreeView>(toolbox, "seeAlsoTreeView").Nodes).Select(n => n.Text).ToArray();
            });
            Assert.Contains("Plans", seeAlso);
            Assert.Contains("offer.txt", seeAlso);
            var viewer = Ui.Run(() => Field<Control>(toolbox, "previewPanel").Controls.OfType<ImageViewer>().Single());
            // The page preview is loaded in the background.
            Color shown = Color.Empty;
            // Waits up to 1200 x 100 ms for the preview's middle pixel to turn blue. ToArgb is
            // compared because Color equality also compares names, and a pixel read back has none.
            for (var i = 0; i < 1200 && shown.ToArgb() != Color.Blue.ToArgb(); i++)
            {
                System.Threading.Thread.Sleep(100);
                shown = Ui.Run(() => viewer.BackgroundImage is Bitmap b ? b.GetPixel(b.Width / 2, b.Height / 2) : Color.Empty);
            }
            Assert.Equal(Color.Blue.ToArgb(), shown.ToArgb());
        }

        /// <summary>
        /// Walks depth-first, yielding each node before its children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(AllNodes(n.Nodes)));

        [Fact]
        public void CtrlAltVShowsTheIndexedFullTextOfTheDocumentInTheToolbox()
        {
            var doc = NewDoc("indexed.txt", Encoding.UTF8.GetBytes("words of the index"));
            var content = Item(doc.Content.Id);
            Ui.Run(() => Program.MainForm.Toolbox.Show(content));
            // Calls the main form's KeyDown handler directly with Ctrl+Alt+V instead of sending
            // keys.
            Ui.Run(() => Call(Program.MainForm, "MainFormKeyDown", Program.MainForm, new KeyEventArgs(Keys.V | Keys.Control | Keys.Alt)));
            FullTextDialog dialog = null;
            for (var i = 0; i < 1200 && dialog == null; i++)
            {
                System.Threading.Thread.Sleep(100);
                // FullTextDialog keeps its open dialogs per content id in a static dictionary
                // guarded by its static Sync. The test takes the same lock and accepts a dialog
                // only once its window handle has been created.
                lock (typeof(FullTextDialog).GetField("Sync", Any).GetValue(null))
                    dialog = typeof(FullTextDialog).GetField("Dialogs", Any).GetValue(null) is System.Collections.Generic.Dictionary<Guid, FullTextDialog> d && d.TryGetValue(doc.Content.Id, out var f) && f.Created ? f : null;
            }
            Assert.NotNull(dialog);
            // The window runs on the UI thread: Mono's one caret crashed the client when windows on threads of their own used it.
            Assert.False(Ui.Run(() => dialog.InvokeRequired));
            Assert.Equal("words of the index", Ui.Run(() => Field<TextBox>(dialog, "contentTextBox").Text));
            // Closed on the UI thread, so later tests find no leftover window.
            Ui.Run(dialog.Close);
        }

        [Fact]
        public void AnnotationsTheServerRefusesOnOkStayInTheOpenEditor()
        {
            var doc = NewDoc("refused.png", Png(Color.White));
            var preview = Menu(Item(doc.Content.Id), "MenuItem.PreviewFile", "MenuItem.Preview");
            // Starts as true, so the check below also fails if the handler never ran.
            var closedWithOk = true;
            var kept = 0;
            Ui.On<ImageEditDialog>(dialog =>
            {
                var viewer = Field<ImageEditor>(dialog, "imageEditor").annotationViewer;
                Call(Field<ImageToolBox>(dialog, "imageToolBox"), "InsertHighlight", Color.Yellow);
                var r = viewer.ViewerState.ImageRectInViewer;
                Call(viewer, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, (int)(r.X + r.Width / 4), (int)(r.Y + r.Height / 4), 0));
                Call(viewer, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, (int)(r.X + r.Width * 3 / 4), (int)(r.Y + r.Height * 3 / 4), 0));
                Call(viewer, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, (int)(r.X + r.Width * 3 / 4), (int)(r.Y + r.Height * 3 / 4), 0));
                // Meanwhile the other user has checked the document out: the server refuses the annotations.
                lock (Store.Sync)
                    doc.Content.CheckedOutById = Store.Accounts.First(a => a.User.Id != _me).User.Id;
                // OK tries to save. After the refusal the dialog must stay open, so its
                // DialogResult is not OK.
                Ui.Click(dialog, "okButton");
                closedWithOk = dialog.DialogResult == DialogResult.OK;
                // The drawn highlight is still in the viewer after the refusal.
                kept = viewer.GetAnnotations().Length;
                dialog.DialogResult = DialogResult.Cancel;
            });
            // the refusal, then the question on closing whether to save
            Ui.OnMessage();
            // The closing question is answered No, so nothing is saved on the way out.
            Ui.OnMessage(DialogResult.No);
            Ui.Run(preview);
            Assert.False(closedWithOk);
            Assert.Equal(1, kept);
            // The Store holds no annotation for the document: neither OK nor closing saved one.
            lock (Store.Sync)
                Assert.Empty(Store.Docs[doc.Content.Id].Annotations);
        }
    }
}
