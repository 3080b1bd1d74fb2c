/*
 * Exercises stamps through the client's UI: creation with its stamp magnet, copying, deletion, and
 * a refused deletion while a magnet refers to the stamp. It also edits fields, allowed users and
 * the password setting, and shows a selection field in path notation. NewStamp answers the
 * StampInputDialog with a name and the magnet choice, runs AddStamp, waits for the group to list
 * the stamp and returns the client's object. Stored reads the store's copy by name under
 * Store.Sync. ConfirmDelete types the text formatted from StampDeleteDialog.Term that each delete
 * requires.
 */
using System;
using System.Linq;
using ClientTestKit;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using System.Windows.Forms;
using Xunit;
using static ClientTestKit.Kit;

namespace ClientFields.Tests
{
    [Collection("client")]
    public class StampTests
    {
        private readonly FieldsWindow _main;

        public StampTests(FieldsWindow main)
        {
            _main = main;
        }

        private TorviviaStamp Stored(string name)
        {
            // SingleOrDefault gives null once the stamp is gone and throws if two stamps share the
            // name.
            lock (_main.Store.Sync)
                return _main.Store.Stamps.Values.SingleOrDefault(s => s.Name == name);
        }

        private TorviviaStamp NewStamp(string name, bool magnet = true)
        {
            Ui.On<StampInputDialog>(d =>
            {
                d.TextBoxValue = name;
                ((System.Windows.Forms.CheckBox)Ui.Find(d, "stampMagnetCheckBox")).Checked = magnet;
                Ui.Click(d, "okButton");
            });
            Ui.Run(() => RunMenu(new StampsOfGroup(_main.GroupId), "MenuItem.AddStamp"));
            // The stamp-based magnet (checked by default) is made in a task that then shows the stamp.
            WaitFor(() => GroupControl.GetStamps(_main.GroupId).Any(s => s.Name == name));
            return Ui.Run(() => GroupControl.GetStamps(_main.GroupId).Single(s => s.Name == name));
        }

        private static void ConfirmDelete(string name) => Ui.On<InputDialog>(d =>
        {
            d.TextBoxValue = string.Format(LorvoMex.ResourceStrings.Get("StampDeleteDialog.Term"), name);
            Ui.Click(d, "okButton");
        });

        [Fact]
        public void StampIsCreatedWithItsMagnetCopiedAndDeletedButNotWhileItsMagnetRefersToIt()
        {
            var stamp = NewStamp("Approved");
            lock (_main.Store.Sync)
            {
                // A new stamp gets a visual design, lists its creator as its only user and has
                // exactly one magnet, named after it.
                Assert.True(_main.Store.VisualStampDefs.ContainsKey(stamp.Id));
                Assert.Equal(new[] { _main.Me }, _main.Store.Stamps[stamp.Id].UserIds);
                Assert.Equal("Approved", _main.Store.NameOf(_main.Store.Stamps[stamp.Id].MagnetIds.Single()));
            }

            string name = null;
            Ui.On<StampInputDialog>(d =>
            {
                // The copy keeps the name the dialog proposes; it is captured here so the copy can
                // be found and deleted by that name.
                name = d.TextBoxValue;
                ((System.Windows.Forms.CheckBox)Ui.Find(d, "stampMagnetCheckBox")).Checked = false;
                Ui.Click(d, "okButton");
            });
            Ui.Run(() => RunMenu(stamp, "MenuItem.Copy"));
            var copy = Stored(name);
            // The copy, made without a new magnet, has the same magnet ids as the original.
            Assert.Equal(Stored("Approved").MagnetIds, copy.MagnetIds);
            lock (_main.Store.Sync)
                Assert.True(_main.Store.VisualStampDefs.ContainsKey(copy.Id));

            ConfirmDelete(name);
            // The copy is looked up again among the group's stamps, so the delete runs on the
            // client's object for it.
            Ui.Run(() => RunMenu(GroupControl.GetStamps(_main.GroupId).Single(s => s.Id == copy.Id), "MenuItem.Delete"));
            Assert.Null(Stored(name));

            ConfirmDelete("Approved");
            Ui.OnMessage();
            // Deleted from its node in the group tree (the toolbox shows the tree's node again once the message is closed).
            Ui.Run(() =>
            {
                var control = Field<Panel>(Program.MainForm, "groupControlPanel").Controls.OfType<GroupControl>().Single();
                // Tree nodes expose their item through a ToolboxItem property read by reflection,
                // and nodes without that property give null and are skipped. The node holding this
                // stamp is selected first so the delete starts from the tree.
                Call(control, "SelectNode", All(Field<TreeView>(control, "treeView").Nodes).Single(n => n.GetType().GetProperty("ToolboxItem")?.GetValue(n) is TorviviaStamp s && s.Id == stamp.Id), ToolboxTab.Properties);
                RunMenu(stamp, "MenuItem.Delete");
            });
            // The stamp survives because its magnet still refers to it, and the toolbox ends on
            // the References tab.
            Assert.NotNull(Stored("Approved"));
            Assert.Equal(ToolboxTab.References, Ui.Run(() => Field<ToolboxControl>(Program.MainForm.Toolbox, "_toolboxControl").SelectedTab));
        }
    
        private static ToolboxControl Toolbox => Field<ToolboxControl>(Program.MainForm.Toolbox, "_toolboxControl");

        [Fact]
        public void StampFieldsAndAllowedUsersAreEditedAndSaved()
        {
            var field = _main.NewField("Reviewer");
            var stamp = NewStamp("Reviewed", false);
            var ben = _main.Other;
            Ui.Run(() =>
            {
                Program.MainForm.Toolbox.Show(stamp, null, false, ToolboxTab.StampFields);
                // The stamp fields editor is the first control inside fieldsTabPanel.
                var fields = (StampFieldsControl)Field<Panel>(Toolbox, "fieldsTabPanel").Controls[0];
                // Existing fields are listed in one submenu per letter. The item tagged with the
                // new field's definition is clicked to add it.
                Field<ToolStripDropDownItem>(fields, "existingFieldMenuButton").DropDownItems.Cast<ToolStripDropDownItem>()
                    .SelectMany(letter => letter.DropDownItems.Cast<ToolStripItem>()).Single(i => ((PropertyDefinition)i.Tag).Id == field).PerformClick();
                // Index 1 makes the user list a white list, as asserted below, and only the Other
                // user's row is ticked.
                Field<ComboBox>(Toolbox, "usersBlackOrWhiteListComboBox").SelectedIndex = 1;
                Field<DataGridView>(Toolbox, "usersDataGridView").Rows.Cast<DataGridViewRow>().Single(r => (Guid)r.Tag == ben).Cells[0].Value = true;
                RunMenu(stamp, "MenuItem.SaveChanges", ToolboxTab.Users);
            });
            // The save reaches the store asynchronously. UserIds is polled until it is not empty,
            // at most 1200 times 100 ms, which is 120 s.
            for (var i = 0; i < 1200 && _main.Store.Stamps[stamp.Id].UserIds.Length == 0; i++)
                System.Threading.Thread.Sleep(100);
            lock (_main.Store.Sync)
            {
                Assert.Equal(new[] { field }, _main.Store.StampFields[stamp.Id].Select(f => f.PropDefId));
                Assert.True(_main.Store.Stamps[stamp.Id].UserIdsIsWhiteList);
                Assert.Equal(new[] { ben }, _main.Store.Stamps[stamp.Id].UserIds);
            }
            // Saved: leaving the stamp asks nothing.
            Assert.True(Ui.Run(() => GroupControl.GetStamps(_main.GroupId).Single(s => s.Id == stamp.Id).Close(), 10));

            Ui.On<EnumComboBoxInputDialog<PasswordRequired>>(d =>
            {
                // The selection is switched between 0 and 1, whichever is current, and the dialog
                // must then report PasswordRequired.True.
                Field<ComboBox>(d, "comboBox").SelectedIndex = d.SelectedComboBoxValue == 0 ? 1 : 0;
                Assert.Equal(PasswordRequired.True, d.SelectedValue);
                Ui.Click(d, "okButton");
            });
            Ui.Run(() =>
            {
                Program.MainForm.Toolbox.Show(stamp, null, false, ToolboxTab.Properties);
                // EditProperty runs on the list item whose tag holds the PasswordRequired combo
                // box property in its non-public Tag field.
                Call(Toolbox, "EditProperty", Field<ListView>(Toolbox, "lvProps").Items.Cast<ListViewItem>().Single(i => i.Tag != null && i.Tag.GetType().GetField("Tag", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(i.Tag) is EnumComboBoxProperty<PasswordRequired>));
            });
            lock (_main.Store.Sync)
                Assert.Equal(PasswordRequired.True, _main.Store.Stamps[stamp.Id].PasswordRequired);
        }

        [Fact]
        public void StampSelectionFieldShowsItsChosenValuesSeparatedInPathNotation()
        {
            var id = Ui.Run(() =>
            {
                // Builds an active selection value with the given child values.
                SelectionValueNode Node(string value, params SelectionValueNode[] nodes) => new SelectionValueNode { Value = value, Active = true, Nodes = nodes };
                // Route uses MaxSelect 0, selectable inner nodes and path notation over two roots:
                // Region, with North and South, and Type, with Invoice.
                var response = ServiceClient.TorviviaServiceClient.AddPropertyDefinition(new AddPropertyDefinitionArg
                {
                    PropertyDefinition = new SelectionPropDef
                    {
                        GroupId = _main.GroupId, Name = "Route", MaxSelect = 0, InnerNodeSelectable = true, SelectionNotation = SelectionNotation.Path,
                        SelectionValueNodes = new[] { Node("Region", Node("North"), Node("South")), Node("Type", Node("Invoice")) }
                    }
                });
                // Clearing the cache lets the client load the new definition when the field menu
                // is built.
                Cache.PropertyDefinitions.Clear();
                return response.PropertyDefinition.Id;
            });
            var stamp = NewStamp("Routed", false);
            StampFieldsControl Fields() => (StampFieldsControl)Field<Panel>(Toolbox, "fieldsTabPanel").Controls[0];
            LinkLabel Label() => Field<TableLayoutPanel>(Fields(), "fieldsTable").Controls.OfType<LinkLabel>().Single(l => ((StampField)l.Tag).PropDefId == id);
            // The user checks North, South and Invoice in the field's selection editor.
            Ui.On<InputDialog>(d =>
            {
                var tree = Descendants(d).OfType<TreeView>().Single(t => t.Nodes.Cast<TreeNode>().Any(n => n.Text == "Region"));
                // Only the three leaves are checked, and the inner nodes Region and Type stay
                // unchecked.
                foreach (var node in All(tree.Nodes).Where(n => n.Text != "Region" && n.Text != "Type"))
                    node.Checked = true;
                Ui.Click(d, "okButton");
            });
            Ui.Run(() =>
            {
                Program.MainForm.Toolbox.Show(stamp, null, false, ToolboxTab.StampFields);
                Field<ToolStripDropDownItem>(Fields(), "existingFieldMenuButton").DropDownItems.Cast<ToolStripDropDownItem>()
                    .SelectMany(letter => letter.DropDownItems.Cast<ToolStripItem>()).Single(i => ((PropertyDefinition)i.Tag).Id == id).PerformClick();
                // Clicking the field's link opens the selection editor answered above.
                Call(Label(), "OnClick", EventArgs.Empty);
                RunMenu(stamp, "MenuItem.SaveChanges", ToolboxTab.StampFields);
            }, 60);
            // The stored stamp field must hold three default selected ids, one for each checked
            // leaf.
            WaitFor(() => { lock (_main.Store.Sync) return _main.Store.StampFields.TryGetValue(stamp.Id, out var fields) && fields.Any(f => f.DefaultSelectedIds?.Length == 3); });
            // Shown again, the field lists the stored choice.
            var text = Ui.Run(() =>
            {
                Program.MainForm.Toolbox.Show(stamp, null, false, ToolboxTab.StampFields);
                return Label().Text;
            });
            // Each choice is shown as its path from the root, and the paths are joined by commas.
            Assert.Equal("Region/North, Region/South, Type/Invoice", text);
        }

        /// <summary>
        /// Yields every control nested below the given one, depth first, so dialog controls inside
        /// panels are found.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
    }
}
