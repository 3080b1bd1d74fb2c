using System;
using System.Linq;
using System.Windows.Forms;
using ClientTestKit;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using static ClientTestKit.Kit;

namespace ClientFields.Tests
{
    [Collection("client")]
    public class FieldTests
    {
        private readonly FieldsWindow _main;

        public FieldTests(FieldsWindow main)
        {
            _main = main;
        }

        /// <summary>
        /// The handler must be set before the menu entry that shows the dialog runs, as both uses
        /// below do.
        /// </summary>
        private static void Name(string text) => Ui.On<InputDialog>(d =>
        {
            d.TextBoxValue = text;
            Ui.Click(d, "okButton");
        });

        /// <summary>
        /// Searches the client's cache for the fixture's group; null when no group has the caption,
        /// and SingleOrDefault throws if two share it.
        /// </summary>
        private PropertyGroup Group(string caption) => Ui.Run(() => Cache.PropertyGroups.Get(_main.GroupId).SingleOrDefault(g => g.Caption == caption));

        private PropertyGroup Stored(Guid id)
        {
            lock (_main.Store.Sync)
                return _main.Store.PropertyGroups.TryGetValue(id, out var group) ? group : null;
        }

        [Fact]
        public void FieldGroupIsAddedAndGetsANewField()
        {
            Name("Customer");
            Ui.Run(() => RunMenu(new FieldsOfGroup(_main.GroupId), "MenuItem.AddFieldGroup"));
            var group = Group("Customer");
            // The cached group's id must also exist in the server's store, not only in the
            // client's cache.
            Assert.NotNull(Stored(group.Id));

            Name("Customer number");
            Ui.Run(() => RunMenu(group, "MenuItem.AddNewSingleLineTextPropDef"));
            // Single also proves that exactly one definition got the caption.
            lock (_main.Store.Sync)
                Assert.Equal(group.Id, _main.Store.PropertyDefinitions.Values.Single(d => d.Caption == "Customer number").PropGroupId);
        }

        private static ToolboxControl Toolbox => Field<ToolboxControl>(Program.MainForm.Toolbox, "_toolboxControl");

        /// <summary>
        /// Depth-first: each control comes before its own children, down through every level.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        [Fact]
        public void ADocumentsSelectionFieldThatAllowsThreeValuesTakesTwoInTheToolbox()
        {
            // Another client of the server made the field (up to three of the group's members) and gave a document of the group a value of it.
            var field = new SelectionPropDef { Id = Guid.NewGuid(), GroupId = _main.GroupId, Caption = "Reviewers", ContentType = GarleVia.ContentType.Content, SelectionDefType = SelectionDefinitionType.GroupMembers, MaxSelect = 3 };
            Guid id;
            lock (_main.Store.Sync)
            {
                _main.Store.PropertyDefinitions[field.Id] = field;
                var doc = _main.Store.NewDoc(_main.GroupId, "minutes.txt", _main.Other);
                doc.Content.Properties = new TorviviaProperty[] { new SelectionProperty { PropertyDefId = field.Id, SelectedIds = new[] { _main.Other } } };
                id = doc.Content.Id;
            }
            var content = Item<TorviviaContent>(id);
            // The user ticks both members in the field's editor.
            Ui.On<InputDialog>(d =>
            {
                // Picks the one tree view that holds a node tagged with the other user's id, and
                // ticks the nodes All gives from it.
                foreach (var node in All(Descendants(d).OfType<TreeView>().Single(t => t.Nodes.Cast<TreeNode>().Any(n => n.Tag is Guid g && g == _main.Other)).Nodes))
                    node.Checked = true;
                Ui.Click(d, "okButton");
            });
            Ui.Run(() =>
            {
                Program.MainForm.Toolbox.Show(content, null, false, ToolboxTab.Properties);
                // The row is chosen by the non-public Tag field of its Tag object, which holds the
                // SelectionProperty.
                Call(Toolbox, "EditProperty", Field<ListView>(Toolbox, "lvProps").Items.Cast<ListViewItem>().First(i =>
                    i.Tag?.GetType().GetField("Tag", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(i.Tag) is SelectionProperty));
            }, 60);
            // Ticking both members gives two selected ids, under the limit of three.
            lock (_main.Store.Sync)
                Assert.Equal(2, _main.Store.Docs[id].Content.Properties.OfType<SelectionProperty>().Single().SelectedIds.Length);
        }
    }
}
