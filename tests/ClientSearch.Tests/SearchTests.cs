/*
 * Drives the signed-in client's simple and condition search, saved searches, folders, magnets and
 * click finder through its private handlers and menus, and checks the outcome in the client's data
 * views or in the store behind its service. Each test seeds a new group of its own, with fields,
 * documents and magnets, through the shared MainWindow fixture, then touches controls only inside
 * Ui.Run, on the UI thread. Results arrive asynchronously, so checks poll with WaitFor before
 * asserting. Store reads take Store.Sync, the lock the fixture's seeding also holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClientTestKit;
using GarleVia;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using static ClientSearch.Tests.MainWindow;
using static ClientTestKit.Kit;

namespace ClientSearch.Tests
{
    /// <summary>
    /// The collection hands every test the one MainWindow fixture, so the client signs in once and
    /// tests never reset it; each builds its own group instead.
    /// </summary>
    [Collection("client")]
    public class SearchTests
    {
        private readonly MainWindow _main;

        public SearchTests(MainWindow main)
        {
            _main = main;
        }

        [Fact]
        public void SimpleSearchFindsTheDocumentsWhoseNameOrTextHoldsTheTerm()
        {
            var group = _main.NewGroup("Search group");
            // Of the three documents, one holds the term only in its name and one only in its
            // text; the third holds it in neither.
            _main.NewDoc(group.Id, "quokka report.txt", "nothing here");
            _main.NewDoc(group.Id, "letter.txt", "a quick brown quokka");
            _main.NewDoc(group.Id, "other.txt", "a lazy dog");
            Ui.Run(() => Call(Window, "SearchButtonClick", null, EventArgs.Empty));
            var simple = Ui.Run(() => Field<SimpleSearchControl>(Field<SearchControl>(Window, "_searchControl"), "_simpleSearchControl"));
            // The term is entered only once the control has its field definitions, which arrive
            // after the tab opens.
            WaitFor(() => simple.FieldDefinitions != null);
            Ui.Run(() =>
            {
                Ui.Find(simple, "textBox").Text = "quokka";
                Call(simple, "SearchButtonClick", null, EventArgs.Empty);
            });
            // The view is fetched before its rows arrive; RowNames reads only the rows it has
            // cached so far.
            var view = Ui.Run(() => Field<MainContentControl>(Window, "mainContentControl").ContentDataView);
            WaitFor(() => RowNames(view).Length > 0);
            // RowNames sorts by name, so "letter.txt" comes before "quokka report.txt";
            // "other.txt" must be absent.
            Assert.Equal(new[] { "letter.txt", "quokka report.txt" }, Ui.Run(() => RowNames(view)));
        }

        [Fact]
        public void ConditionSearchFindsTheDocumentsWhoseFieldMatches()
        {
            var group = _main.NewGroup("Condition group");
            var customer = _main.NewField(group.Id, "Customer");
            // b.txt has "Miller" only in its text and c.txt only as part of a longer value, so a
            // field-equals match must skip both.
            _main.NewDoc(group.Id, "a.txt", fields: new[] { _main.Text(customer, "Miller") });
            _main.NewDoc(group.Id, "b.txt", "Miller", new[] { _main.Text(customer, "Smith") });
            _main.NewDoc(group.Id, "c.txt", fields: new[] { _main.Text(customer, "Miller & Sons") });
            // The group id limits the search to this test's group.
            Ui.Run(() => Window.ShowSearchTab(group.Id));
            var simple = Ui.Run(() => Field<SimpleSearchControl>(Field<SearchControl>(Window, "_searchControl"), "_simpleSearchControl"));
            WaitFor(() => simple.FieldDefinitions != null);
            // The advanced button brings up the root condition control that SetCondition fills.
            Ui.Run(() => Call(simple, "AdvancedSearchButtonClick", null, EventArgs.Empty));
            Ui.Run(() =>
            {
                var root = Field<RootConditionControl>(Field<SearchControl>(Window, "_searchControl"), "_rootConditionControl");
                // The lowercase "miller" still has to find a.txt, whose value is "Miller".
                SetCondition(root, "Customer", "SingleConditionControl.Operator.Equals", "miller");
                root.ClickButton();
            });
            var view = Ui.Run(() => Field<MainContentControl>(Window, "mainContentControl").ContentDataView);
            WaitFor(() => RowNames(view).Length > 0);
            Assert.Equal(new[] { "a.txt" }, Ui.Run(() => RowNames(view)));
        }
    

        [Fact]
        public void SearchIsSavedRunFromTheSavedListAndDeleted()
        {
            var group = _main.NewGroup("Saved search group");
            _main.NewDoc(group.Id, "fox.txt", "a fox");
            _main.NewDoc(group.Id, "dog.txt", "a dog");
            var search = Ui.Run(() => Field<SearchControl>(Window, "_searchControl"));
            Ui.Run(() =>
            {
                Window.ShowSearchTab(group.Id, "fox");
                Call(search, "OnRootConditionControlClick", null, EventArgs.Empty);
                // The handler is registered before the menu runs, because the name dialog is modal
                // and would block the UI thread.
                Ui.On<InputDialog>(d =>
                {
                    d.TextBoxValue = "Foxes";
                    Ui.Click(d, "okButton");
                });
                RunMenu(Window.Toolbox.Content, "SearchView.SaveMenu.SearchTerm");
            });
            TorviviaSearchQuery query;
            // Single also fails if saving stored more than one query for the group.
            lock (_main.Store.Sync)
                query = _main.Store.SearchQueries.Values.Single(q => q.GroupId == group.Id);
            Assert.Equal("Foxes", query.Name);

            // Run from the saved list: the search tab opens with the saved condition.
            var list = Ui.Run(() => Field<LanbeVo.DataView>(search, "searchTermsQueries"));
            // The saved list fills asynchronously; the query is selected only once its row is
            // there.
            WaitFor(() => RowNames(list).Contains("Foxes"));
            var view = Ui.Run(() => Field<MainContentControl>(Window, "mainContentControl").ContentDataView);
            Ui.Run(() =>
            {
                // Reopened without a term, so the result can only come from the saved condition.
                Window.ShowSearchTab(group.Id);
                list.SelectRow(query);
                Call(search, "SelectTermQuery");
                search.ShowSearchResults();
            });
            // Only fox.txt holds "fox", so the saved condition, not an empty search, produced the
            // rows.
            WaitFor(() => RowNames(view).SequenceEqual(new[] { "fox.txt" }));

            Ui.Run(() =>
            {
                list.SelectRow(query);
                Call(search, "DeleteSearchQueryMenuItemClick", null, EventArgs.Empty);
            });
            // Checked without waiting, so the delete must reach the store before its handler
            // returns.
            lock (_main.Store.Sync)
                Assert.DoesNotContain(_main.Store.SearchQueries.Values, q => q.GroupId == group.Id);
        }
    
        [Fact]
        public void FolderAndMagnetAreCreatedFromTheGroupTree()
        {
            var group = _main.NewGroup("Folder group");
            var customer = _main.NewField(group.Id, "Customer");
            var control = OpenGroup(group);
            // The tree's root is found by its resource caption, so the menus run on the group's
            // top level.
            var root = Ui.Run(() => Node(control, LorvoMex.ResourceStrings.Get("GroupControl.ContentAll")));
            Ui.Run(() =>
            {
                // Each dialog handler is set up before the menu entry that opens its dialog.
                Ui.On<InputDialog>(d =>
                {
                    d.TextBoxValue = "Letters";
                    Ui.Click(d, "okButton");
                });
                RunMenu(root, "MenuItem.AddFolder");
                Ui.On<SimpleMagnetInputDialog>(d =>
                {
                    d.TextBoxValue = "Miller";
                    SetCondition(d.Controls.Find("simpleMagnetConditionPanel", true).Single().Controls.OfType<RootConditionControl>().Single(), "Customer", "SingleConditionControl.Operator.Equals", "Miller");
                    Ui.Click(d, "okButton");
                });
                RunMenu(root, "MenuItem.AddMagnet");
            });
            lock (_main.Store.Sync)
            {
                // Keyed by name, so a second folder or magnet with the same name makes
                // ToDictionary throw.
                var magnets = _main.Store.Magnets.Values.Where(m => m.GroupId == group.Id).ToDictionary(m => _main.Store.Names[m.Id]);
                // A folder is a magnet with no condition entry; the magnet's entry holds the value
                // typed in the dialog.
                Assert.False(_main.Store.Conditions.ContainsKey(magnets["Letters"].Id));
                Assert.Equal("Miller", ((StringEqualsCondition)_main.Store.Conditions[magnets["Miller"].Id]).Value);
            }
            WaitFor(() => Node(control, "Letters") != null && Node(control, "Miller") != null);

            // A search's SaveMenu → Magnet opens the dialog with the search's condition.
            var search = Ui.Run(() => Field<SearchControl>(Window, "_searchControl"));
            var simple = Ui.Run(() => { Window.ShowSearchTab(group.Id); return Field<SimpleSearchControl>(search, "_simpleSearchControl"); });
            WaitFor(() => simple.FieldDefinitions != null);
            string shown = null;
            Ui.Run(() =>
            {
                Call(simple, "AdvancedSearchButtonClick", null, EventArgs.Empty);
                SetCondition(Field<RootConditionControl>(search, "_rootConditionControl"), "Customer", "SingleConditionControl.Operator.Equals", "Smith");
                Call(search, "OnRootConditionControlClick", null, EventArgs.Empty);
                Ui.On<SimpleMagnetInputDialog>(d =>
                {
                    var single = Field<SingleConditionControl>(d.Controls.Find("simpleMagnetConditionPanel", true).Single().Controls.OfType<RootConditionControl>().Single(), "_conditionControl");
                    // The dialog's field and value are joined with a space, which gives "Customer
                    // Smith" when the search's condition was carried over.
                    shown = Field<Control>(single, "_fieldComboBox").Text + " " + Field<Control>(single, "_value1")?.Text;
                    // Cancelled, so no magnet is created from the search.
                    Ui.Click(d, "cancelButton");
                });
                RunMenu(Window.Toolbox.Content, "SearchView.SaveMenu.Magnet");
            });
            Assert.Equal("Customer Smith", shown);
        }
    
        [Fact]
        public void MagnetRulesAreEditedAndCleared()
        {
            var group = _main.NewGroup("Rules group");
            var customer = _main.NewField(group.Id, "Customer");
            // The condition refers to the field together with its content type.
            var fieldIds = new[] { new SearchFieldId { FieldId = customer, ContentType = GarleVia.ContentType.Content } };
            var id = _main.NewMagnet(group.Id, "Customers", new StringEqualsCondition { Id = Guid.NewGuid(), FieldIds = fieldIds, Value = "Miller" });
            var control = OpenGroup(group);
            WaitFor(() => Node(control, "Customers") != null);
            var magnet = Ui.Run(() => Node(control, "Customers"));
            var panel = Ui.Run(() => Field<Panel>(Field<ToolboxControl>(Window, "toolboxControl"), "magnetTabPanel"));
            Ui.Run(() => Window.Toolbox.Show(magnet));
            // The rules panel fills asynchronously; its single control is the root condition
            // control cast below.
            WaitFor(() => panel.Controls.Count == 1);
            Ui.Run(() =>
            {
                SetCondition((RootConditionControl)panel.Controls[0], "Customer", "SingleConditionControl.Operator.Equals", "Smith");
                // The entry comes from the menus of the MagnetFields tab, not the default
                // Properties tab.
                RunMenu(magnet, "MenuItem.SaveChanges", ToolboxTab.MagnetFields);
            });
            lock (_main.Store.Sync)
                Assert.Equal("Smith", ((StringEqualsCondition)_main.Store.Conditions[id]).Value);

            // Clearing the rules removes the magnet's condition entry, not the magnet.
            Ui.Run(() => RunMenu(magnet, "MenuItem.DeleteRules", ToolboxTab.MagnetFields));
            lock (_main.Store.Sync)
                Assert.False(_main.Store.Conditions.ContainsKey(id));
        }

        [Fact]
        public void FoldersAreCopiedMovedAndDeletedThroughTheClipboard()
        {
            var group = _main.NewGroup("Copy group");
            var source = _main.NewMagnet(group.Id, "Source");
            _main.NewMagnet(group.Id, "Child", parentId: source);
            var target = _main.NewMagnet(group.Id, "Target");
            var control = OpenGroup(group);
            WaitFor(() => Node(control, "Source") != null && Node(control, "Target") != null);
            // Gives the parent ids of the group's magnets with that name: the length says how many
            // exist, the ids say where they sit.
            Func<string, Guid[]> named = name =>
            {
                lock (_main.Store.Sync)
                    return _main.Store.Magnets.Values.Where(m => m.GroupId == group.Id && _main.Store.NameOf(m.Id) == name).Select(m => m.ParentMagnetId).ToArray();
            };

            // Copied into its own child, the folder stays single: the copy's message box says so over its
            // progress window, with a caption, on the UI thread.
            WaitFor(() => Node(control, "Child") != null);
            Ui.Run(() =>
            {
                RunMenu(Node(control, "Source"), "MenuItem.Clipboard");
                RunMenu(Node(control, "Child"), "MenuItem.CopyMagnetsFromClipboard");
            });
            Form box = null;
            // The message box is looked up by its type name among the open forms, since it is not
            // referenced from here.
            WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm")) != null);
            // Asked on the UI thread, InvokeRequired is false only if the box was created on that
            // thread; its caption must not be empty.
            var overProgress = Ui.Run(() => box.Owner is ProgressDialogForm && !box.InvokeRequired && box.Text != "");
            // Setting DialogResult closes the box so the copy can finish.
            Ui.Run(() => box.DialogResult = DialogResult.OK);
            Assert.True(overProgress);
            // Still one folder named Source: the copy into its own child was refused.
            Assert.Single(named("Source"));

            Ui.Run(() =>
            {
                RunMenu(Node(control, "Source"), "MenuItem.Clipboard");
                RunMenu(Node(control, "Target"), "MenuItem.CopyMagnetsFromClipboard");
            });
            WaitFor(() => named("Source").Length == 2);
            // The copy sits under Target; its Child was copied along, so two folders are named
            // Child.
            Assert.Contains(target, named("Source"));
            Assert.Equal(2, named("Child").Length);

            Ui.Run(() =>
            {
                // The answer is queued before Delete asks for confirmation.
                Ui.OnMessage(DialogResult.Yes);
                RunMenu(Node(control, "Source"), "MenuItem.Delete");
            });
            WaitFor(() => named("Source").Length == 1);
            // Only the copy under Target remains, so the original Source was removed.
            Assert.Equal(new[] { target }, named("Source"));
        }

        [Fact]
        public void ARenamedFolderKeepsItsNewNameWhenItLoadsAgain()
        {
            var group = _main.NewGroup("Rename group");
            var shelf = _main.NewMagnet(group.Id, "Shelf");
            var source = _main.NewMagnet(group.Id, "Source");
            var doc = _main.NewDoc(group.Id, "letter.txt");
            lock (_main.Store.Sync)
                _main.Store.AttachedTo(_main.NewMagnet(group.Id, "March", parentId: _main.NewMagnet(group.Id, "2024", parentId: source))).Add(doc);
            var control = OpenGroup(group);
            var toolbox = Ui.Run(() => Field<ToolboxControl>(Window, "toolboxControl"));
            WaitFor(() => Node(control, "Shelf") != null && Node(control, "Source") != null);
            // SingleOrDefault throws if a folder gets more than one child and gives Guid.Empty
            // while it has none.
            Func<Guid, Guid> under = parent => { lock (_main.Store.Sync) return _main.Store.Magnets.Values.SingleOrDefault(m => m.ParentMagnetId == parent)?.Id ?? Guid.Empty; };
            // Finds the node by the magnet behind it, read through reflection, since a copy's name
            // matches the original's.
            Func<Guid, TreeNode> folder = id => All(Field<TreeView>(control, "treeView").Nodes).FirstOrDefault(n => (n.GetType().GetProperty("ToolboxItem")?.GetValue(n) as TorviviaMagnet)?.Id == id);

            // The copy stands in the tree without its sub-folders; selected, it loads them.
            Ui.Run(() =>
            {
                RunMenu(Node(control, "Source"), "MenuItem.Clipboard");
                RunMenu(Node(control, "Shelf"), "MenuItem.CopyMagnetsFromClipboard");
            });
            WaitFor(() => folder(under(shelf)) != null);
            var copy = under(shelf);
            Ui.Run(() => Call(control, "SelectNode", folder(copy), ToolboxTab.None));
            // Selecting the copy loads its sub-folders; the wait also lasts until the node no
            // longer reports IsWorking.
            WaitFor(() => folder(under(copy)) != null && !(bool)folder(copy).GetType().GetProperty("IsWorking").GetValue(folder(copy)));

            // Renamed in its properties.
            Ui.On<InputDialog>(d =>
            {
                // Walks every nested control of the dialog, at any depth, to reach the name box.
                IEnumerable<Control> below(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(below(x)));
                var name = below(d).OfType<LanbeVo.AutoCompleteComboBox>().Single();
                name.Text = "Archive";
                name.Refresh();
                Ui.Click(d, "okButton");
            });
            Ui.Run(() =>
            {
                Window.Toolbox.Show((IToolboxItem)folder(copy).GetType().GetProperty("ToolboxItem").GetValue(folder(copy)), null, false, ToolboxTab.Properties);
                // Edits the property list entry whose item carries a NameProperty in its
                // non-public Tag field.
                Call(toolbox, "EditProperty", Field<ListView>(toolbox, "lvProps").Items.Cast<ListViewItem>()
                    .First(i => i.Tag?.GetType().GetField("Tag", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(i.Tag) is NameProperty));
            });
            WaitFor(() => folder(copy).Text == "Archive");

            // The document's copied folder, opened from its See-also tab, loads the renamed folder again on its way.
            var march = under(under(copy));
            var content = Item<TorviviaContent>(doc);
            Ui.Run(() =>
            {
                Window.Toolbox.Show(content, null, false, ToolboxTab.SeeAlso);
                var tree = Field<TreeView>(toolbox, "seeAlsoTreeView");
                tree.SelectedNode = All(tree.Nodes).First(n => n.Tag is MagnetAttachment a && a.MagnetId == march);
                Call(toolbox, "SeeAlsoTreeViewMouseDoubleClick", tree, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            });
            // The double-click must select March's copy in the group tree, loading the renamed
            // folder on the way.
            Assert.Same(Ui.Run(() => folder(march)), Ui.Run(() => Field<TreeView>(control, "treeView").SelectedNode));
            // The reload on the way must not bring the copy's old name back.
            Assert.Equal("Archive", Ui.Run(() => folder(copy).Text));
        }
    
        [Fact]
        public void ClickFinderFieldIsSavedInItsSettingsAndDrilledDown()
        {
            var group = _main.NewGroup("Click finder group");
            var customer = _main.NewField(group.Id, "Customer");
            _main.NewDoc(group.Id, "a.txt", fields: new[] { _main.Text(customer, "Miller") });
            _main.NewDoc(group.Id, "b.txt", fields: new[] { _main.Text(customer, "Smith") });
            _main.NewDoc(group.Id, "c.txt", fields: new[] { _main.Text(customer, "Miller") });
            var control = OpenGroup(group);
            var toolbox = Ui.Run(() => Field<ToolboxControl>(Window, "toolboxControl"));
            var tree = Ui.Run(() => Field<TreeView>(control, "treeView"));
            var list = Ui.Run(() => Field<TorviviaContentDataView>(control, "contentDataView"));
            var creator = LorvoMex.ResourceStrings.Get("Properties.Creator");
            // Ticks a user field first, then the built-in author field, each saved on its own
            // pass.
            foreach (var field in new[] { customer, PropertyDefinitionInfo.Author.Id })
            {
                Ui.Run(() =>
                {
                    Window.Toolbox.Show(Node(control, LorvoMex.ResourceStrings.Get("GroupControl.ClickFinder")), null, true, ToolboxTab.ClickFinderSettings);
                    // The field's check box is ticked by a mouse click, as the grid gets it; Save follows at once.
                    var grid = Field<DataGridView>(toolbox, "ClickFinderFieldsDataGrid");
                    // Column 2 of the row tagged with the field holds its check box; the click
                    // lands at that cell's centre.
                    var box = grid.GetCellDisplayRectangle(2, grid.Rows.Cast<DataGridViewRow>().Single(r => (Guid)r.Tag == field).Index, false);
                    var click = new MouseEventArgs(MouseButtons.Left, 1, box.X + box.Width / 2, box.Y + box.Height / 2, 0);
                    // Down, click and up are sent in the order a real click gives them, so the
                    // grid toggles the box.
                    foreach (var step in new[] { "OnMouseDown", "OnMouseClick", "OnMouseUp" })
                        Call(grid, step, click);
                    Field<ToolStrip>(toolbox, "toolboxMenu").Items.Cast<ToolStripItem>().Single(i => i.Text == LorvoMex.ResourceStrings.Get("MenuItem.SaveChanges")).PerformClick();
                });
                // The click finder's tree offers the field's values. Each Save rebuilds the tree once; the next field
                // is saved once it has (a rebuild that comes while a value is selected first tells the user).
                WaitFor(() => All(tree.Nodes).Any(n => n.Text == (field == customer ? "Smith" : creator)));
            }
            lock (_main.Store.Sync)
                Assert.Equal(new[] { customer, PropertyDefinitionInfo.Author.Id }, _main.Store.ClickFinderFields(group.Id));

            // A value lists the documents that have it.
            // The value is selected again while its node is gone or new: a rebuild of the tree still under way replaces the nodes.
            WaitFor(() =>
            {
                // Miller followed by Smith picks the top-level value list, not a Miller node
                // deeper in the tree.
                var miller = All(tree.Nodes).FirstOrDefault(n => n.Text == "Miller" && n.NextNode?.Text == "Smith");
                // Selected again only when it differs, so repeated polls do not reselect the same
                // node.
                if (miller != null && tree.SelectedNode != miller)
                    Call(control, "SelectNode", miller, ToolboxTab.None);
                // A node whose TreeView is null has been replaced by a rebuild, so the poll goes
                // on.
                return tree.SelectedNode?.TreeView != null && RowNames(list).SequenceEqual(new[] { "a.txt", "c.txt" });
            });

            // Below a value come the other ticked fields: the Right key expands the selected node or goes to its
            // first child, down Miller > creator field > anna, whose documents are those of Miller too.
            WaitFor(() =>
            {
                // Each poll sends one Right key, stepping down until the selection sits under
                // creator under Miller.
                Call(tree, "OnKeyDown", new KeyEventArgs(Keys.Right));
                return tree.SelectedNode?.Parent?.Text == creator && tree.SelectedNode.Parent.Parent.Text == "Miller"
                    && RowNames(list).SequenceEqual(new[] { "a.txt", "c.txt" });
            });
            // No field shows under its own value: no node repeats the text of a node above it.
            Assert.DoesNotContain(Ui.Run(() => All(tree.Nodes).ToList()), n => { for (var up = n.Parent; up != null; up = up.Parent) if (up.Text == n.Text) return true; return false; });
        }
    }
}
