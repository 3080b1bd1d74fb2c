/*
 * Drives the client's field-group and field commands through its UI and checks the results in the
 * server's store, always read under Store.Sync. Every test uses the shared FieldsWindow, with its
 * GroupId and Store. NewGroup writes a group straight into the store and then drops the client's
 * cached group list, so the next Get reloads it with the new group. Stored reads the store's copy
 * back and gives null for a deleted id. The tests cover rename and delete, a drag to another
 * group, saving input support, tabs hidden without a licence, and an unchanged counter save.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ClientTestKit;
using Torvivia.ServerStandIn;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using Program = Torvivia.WindowsClient.Program;
using static ClientTestKit.Kit;

namespace ClientFields.Tests
{
    /// <summary>
    /// Tests in the "client" collection share the collection's FieldsWindow, and xUnit never runs
    /// tests of one collection in parallel.
    /// </summary>
    [Collection("client")]
    public class FieldGroupTests
    {
        private readonly FieldsWindow _main;

        public FieldGroupTests(FieldsWindow main)
        {
            _main = main;
        }

        private PropertyGroup NewGroup(string caption)
        {
            Guid id;
            lock (_main.Store.Sync)
            {
                id = Guid.NewGuid();
                _main.Store.PropertyGroups[id] = new PropertyGroup(_main.GroupId) { Id = id, Caption = caption };
            }
            return Ui.Run(() =>
            {
                // Without this removal, a cached list loaded before the group existed could be
                // returned, and Single would then throw.
                Cache.PropertyGroups.Remove(_main.GroupId);
                return Cache.PropertyGroups.Get(_main.GroupId).Single(g => g.Id == id);
            });
        }

        private PropertyGroup Stored(Guid id)
        {
            lock (_main.Store.Sync)
                return _main.Store.PropertyGroups.TryGetValue(id, out var group) ? group : null;
        }

        [Fact]
        public void FieldGroupIsRenamedAndDeleted()
        {
            var group = NewGroup("Supplier");
            Ui.On<InputDialog>(d =>
            {
                d.TextBoxValue = "Vendor";
                Ui.Click(d, "okButton");
            });
            Ui.Run(() => new PropGroup(group).EditPropGroup(), 60);
            // The caption is read from the store, so this passes only once the rename has reached
            // the server.
            Assert.Equal("Vendor", Stored(group.Id).Caption);

            Ui.OnMessage(DialogResult.Yes);
            Ui.Run(() => RunMenu(group, "MenuItem.DeleteFieldGroup"), 60);
            // Deletion is polled for instead of asserted at once, because the group may leave the
            // store after the menu command returns.
            WaitFor(() => Stored(group.Id) == null);
        }

        [Fact]
        public void FieldIsRenamedAndDeleted()
        {
            var id = _main.NewField("Order date");
            var field = Ui.Run(() => Cache.PropertyDefinitions.Get(id));
            Ui.On<InputDialog>(d =>
            {
                d.TextBoxValue = "Delivery date";
                Ui.Click(d, "okButton");
            });
            Ui.Run(() => RunMenu(field, "MenuItem.Edit"), 60);
            lock (_main.Store.Sync)
                Assert.Equal("Delivery date", _main.Store.PropertyDefinitions[id].Caption);

            // Dragged onto a field group it moves there; OK in its Edit dialog, nothing changed, keeps it there.
            var target = NewGroup("Shipping");
            // The group tree is reached through the main form's groupControlPanel, which must hold
            // exactly one GroupControl.
            var control = Ui.Run(() => Field<Panel>(Program.MainForm, "groupControlPanel").Controls.OfType<GroupControl>().Single());
            var tree = Ui.Run(() => Field<TreeView>(control, "treeView"));
            Func<string, TreeNode> node = text => Nodes(tree.Nodes).FirstOrDefault(n => n.Text == text);
            // The tree is refreshed, and the test polls until both the field and its target group
            // have nodes, since the drop below needs both.
            Ui.Run(() => GroupControl.UpdateStampTree(_main.GroupId));
            WaitFor(() => node("Delivery date") != null && node("Shipping") != null);
            Ui.Run(() =>
            {
                node("Shipping").EnsureVisible();
                var at = tree.PointToScreen(node("Shipping").Bounds.Location);
                // The drop point is 2 pixels right of and below the Shipping node's top-left
                // corner, in screen coordinates, so it lands inside that node. EnsureVisible first
                // keeps those bounds on screen.
                Call(control, "TreeViewDragDrop", tree, new DragEventArgs(new DataObject(node("Delivery date")), 0, at.X + 2, at.Y + 2, DragDropEffects.Move, DragDropEffects.Move));
            });
            WaitFor(() => node("Delivery date").Parent.Text == "Shipping");
            Ui.On<InputDialog>(d => Ui.Click(d, "okButton"));
            // The toolbox content, which is the moved field, is edited with no change. A
            // PropGroupId that is still Shipping's shows that OK did not move it back.
            Ui.Run(() => RunMenu(Program.MainForm.Toolbox.Content, "MenuItem.Edit"), 60);
            lock (_main.Store.Sync)
                Assert.Equal(target.Id, _main.Store.PropertyDefinitions[id].PropGroupId);

            field = Ui.Run(() => Cache.PropertyDefinitions.Get(id));
            Ui.On<InputDialog>(d =>
            {
                // Deletion is confirmed only by typing the PropDefDeleteDialog.Term text formatted
                // with the field's Name.
                d.TextBoxValue = string.Format(LorvoMex.ResourceStrings.Get("PropDefDeleteDialog.Term"), field.Name);
                Ui.Click(d, "okButton");
            });
            Ui.OnMessage();
            Ui.Run(() =>
            {
                RunMenu(field, "MenuItem.Delete");
                // The result comes from a task as a message box.
                for (var i = 0; i < 2400 && Ui.Messages.Count == 0; i++)
                {
                    // Pumping messages lets the task's message box appear, waiting at most 2400
                    // rounds of 50 ms, which is 120 s.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
            }, 60);
            // Exactly one message may have been shown, and it must be the successful removal's
            // resource key.
            Assert.Equal(new[] { "RemovePropertyDefinitionResult.Successfully" }, Ui.Messages);
            lock (_main.Store.Sync)
                Assert.False(_main.Store.PropertyDefinitions.ContainsKey(id));
        }

        /// <summary>
        /// Flattens a tree depth first, each node before its children, so a lookup by text searches
        /// every level.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));

        private static ToolboxControl Toolbox => Field<ToolboxControl>(Program.MainForm.Toolbox, "_toolboxControl");

        [Fact]
        public void InputSupportFromEarlierInputIsSavedWithItsKeyFieldAndSqlIsNotOffered()
        {
            var group = NewGroup("Address");
            var street = _main.NewField("Street", group.Id);
            _main.NewField("Town", group.Id);
            Ui.Run(() =>
            {
                Program.MainForm.Toolbox.Show(group, selectedTab: ToolboxTab.InputSupport);
                var combo = Field<ComboBox>(Toolbox, "inputSupportComboBox");
                // No SQL without the server's licence for it.
                Assert.Equal(new[] { "InputSupportType.None", "InputSupportType.Cache" }.Select(LorvoMex.ResourceStrings.Get), combo.Items.Cast<object>().Select(i => i.ToString()));
                // Index 1 is the Cache entry, the second of the two items asserted above.
                combo.SelectedIndex = 1;
                var grid = Field<DataGridView>(Toolbox, "inputSupportDataGrid");
                // Column 2 of Street's row is ticked, which makes Street the only key field the
                // final assert expects.
                grid.Rows.Cast<DataGridViewRow>().Single(r => ((PropertyDefinition)r.Tag).Id == street).Cells[2].Value = true;
                // Selecting the same field group again (a click on its node) keeps the unsaved settings.
                Program.MainForm.Toolbox.Show(group, selectedTab: ToolboxTab.InputSupport);
                RunMenu(group, "MenuItem.SaveChanges", ToolboxTab.InputSupport);
            });
            // The save is awaited through the stored InputSupportType. After that, only Street may
            // be marked IsKeyProp among the group's fields.
            WaitFor(() => { lock (_main.Store.Sync) return Stored(group.Id).InputSupportType == InputSupportType.Cache; });
            lock (_main.Store.Sync)
                Assert.Equal(new[] { "Street" }, _main.Store.PropertyDefinitions.Values.Where(d => d.PropGroupId == group.Id && d.IsKeyProp).Select(d => d.Caption));
        }

        [Fact]
        public void FieldImportRulesAreNotOfferedWithoutTheServersLicence()
        {
            var id = _main.NewField("Invoice number");
            var tabs = Ui.Run(() =>
            {
                Program.MainForm.Toolbox.Show(Cache.PropertyDefinitions.Get(id), ignoreEqualContent: false);
                return Field<TabControl>(Toolbox, "toolboxTabs").TabPages.Cast<TabPage>().Select(t => t.Name).ToList();
            });
            // No tabFieldImportDefinition: metadata import is licensed and the stand-in grants no licence.
            Assert.Equal(new[] { "tabProps", "tabReferences" }, tabs);
        }

        [Fact]
        public void ACounterWithDecimalPlacesIsSavedUnchangedWithItsDefault()
        {
            // The counter is added through the service client, with 2 decimal places and default
            // 12345, bypassing any dialog.
            var id = Ui.Run(() => ServiceClient.TorviviaServiceClient.AddPropertyDefinition(new AddPropertyDefinitionArg
            {
                PropertyDefinition = new CounterPropDef { GroupId = _main.GroupId, Name = "Running number", DecimalPlaces = 2, DefaultValue = 12345 }
            }).PropertyDefinition.Id);
            var counter = Ui.Run(() =>
            {
                // Clearing the cache makes the following Get load the new definition again.
                Cache.PropertyDefinitions.Clear();
                return Cache.PropertyDefinitions.Get(id);
            });
            // OK in its Edit dialog, nothing changed, saves it: no message, no second dialog.
            Ui.On<InputDialog>(d => Ui.Click(d, "okButton"));
            Ui.Run(() => RunMenu(counter, "MenuItem.Edit"), 15);
            // The stored definition is read as a LongPropDef, and its DefaultValue must still be
            // 12345 after the unchanged save.
            lock (_main.Store.Sync)
                Assert.Equal(12345L, ((LongPropDef)_main.Store.PropertyDefinitions[id]).DefaultValue);
        }
    }
}
