/*
 * Adds a field group through its parent's menu and then a single-line text field under it,
 * checking each in the server's store. Name supplies the text and OK for the InputDialog that each
 * add command opens. Group finds the new group in the client's cache by caption, and Stored reads
 * it back from the store under Store.Sync.
 */
using System;
using System.Linq;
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

        private static void Name(string text) => Ui.On<InputDialog>(d =>
        {
            d.TextBoxValue = text;
            Ui.Click(d, "okButton");
        });

        /// <summary>
        /// SingleOrDefault gives null if no group has the caption and throws if two do.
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
            Assert.NotNull(Stored(group.Id));

            Name("Customer number");
            Ui.Run(() => RunMenu(group, "MenuItem.AddNewSingleLineTextPropDef"));
            // The new field must belong to the group it was added from.
            lock (_main.Store.Sync)
                Assert.Equal(group.Id, _main.Store.PropertyDefinitions.Values.Single(d => d.Caption == "Customer number").PropGroupId);
        }
    }
}
