using System;
using System.Linq;
using ClientTestKit;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using static ClientFields.Tests.FieldsWindow;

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
            lock (_main.Store.Sync)
                return _main.Store.Stamps.Values.SingleOrDefault(s => s.Name == name);
        }

        private TorviviaStamp NewStamp(string name)
        {
            Ui.On<StampInputDialog>(d =>
            {
                d.TextBoxValue = name;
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
                Assert.True(_main.Store.VisualStampDefs.ContainsKey(stamp.Id));
                Assert.Equal(new[] { _main.Me }, _main.Store.Stamps[stamp.Id].UserIds);
                Assert.Equal("Approved", _main.Store.NameOf(_main.Store.Stamps[stamp.Id].MagnetIds.Single()));
            }

            string name = null;
            Ui.On<StampInputDialog>(d =>
            {
                name = d.TextBoxValue;
                ((System.Windows.Forms.CheckBox)Ui.Find(d, "stampMagnetCheckBox")).Checked = false;
                Ui.Click(d, "okButton");
            });
            Ui.Run(() => RunMenu(stamp, "MenuItem.Copy"));
            var copy = Stored(name);
            Assert.Equal(Stored("Approved").MagnetIds, copy.MagnetIds);
            lock (_main.Store.Sync)
                Assert.True(_main.Store.VisualStampDefs.ContainsKey(copy.Id));

            ConfirmDelete(name);
            Ui.Run(() => RunMenu(GroupControl.GetStamps(_main.GroupId).Single(s => s.Id == copy.Id), "MenuItem.Delete"));
            Assert.Null(Stored(name));

            ConfirmDelete("Approved");
            Ui.OnMessage();
            Ui.Run(() => RunMenu(stamp, "MenuItem.Delete"));
            Assert.NotNull(Stored("Approved"));
            Assert.Equal(ToolboxTab.References, Ui.Run(() => Field<ToolboxControl>(Program.MainForm.Toolbox, "_toolboxControl").SelectedTab));
        }
    }
}
