using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClientTestKit;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using static ClientTestKit.Kit;

namespace ClientMain.Tests
{
    /// <summary>B9, B7: a group's changed e-mail import and its deletion, as the server's messages tell the client.</summary>
    [Collection("client")]
    public class GroupChangeTests
    {
        private readonly MainWindow _main;

        public GroupChangeTests(MainWindow main)
        {
            _main = main;
        }

        /// <summary>How often the text stands in the client's log, once all logged before it is written.</summary>
        private static int Logged(string text)
        {
            // The log's thread writes in order: a mark logged now stands there once all before it does.
            var mark = Guid.NewGuid().ToString();
            new Torvivia.ClientExceptions.TorviviaClientException(mark, true);
            for (var i = 0; ; i++)
            {
                var logs = string.Concat(Directory.GetFiles(TorviviaClientSettings.LogsPath, "*.xml", SearchOption.AllDirectories).Select(f =>
                {
                    try { return File.ReadAllText(f); }
                    catch (IOException) { return ""; }
                }));
                if (logs.Contains(mark) || i == 300)
                    return (logs.Length - logs.Replace(text, "").Length) / text.Length;
                System.Threading.Thread.Sleep(100);
            }
        }

        [Fact]
        public void ANewEmailImportTypeShowsAtOnceWithTheEmailAddressesTab()
        {
            var group = _main.NewGroup("Import type group");
            var toolbox = Field<ToolboxControl>(Window, "toolboxControl");
            // The group is opened from the list (the toolbox shows it), its Properties tab chosen.
            OpenGroup(group);
            Ui.On<EnumComboBoxInputDialog<EmailImportType>>(d =>
            {
                ((ComboBox)Ui.Find(d, "comboBox")).SelectedIndex = (int)EmailImportType.ManualAndAutomated;
                Ui.Click(d, "okButton");
            });
            Ui.Run(() =>
            {
                Window.Toolbox.Show(Groups.Instance.TryGetGroup(group.Id), null, false, ToolboxTab.Properties);
                // The row's double-click.
                var row = Field<ListView>(toolbox, "lvProps").Items.Cast<ListViewItem>().First(i =>
                    i.Tag?.GetType().GetField("Tag", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(i.Tag) is EnumComboBoxProperty<EmailImportType>);
                Call(toolbox, "EditProperty", row);
            });
            // The group clicked in the list (the list's refill after the change keeps no selection) shows the tab.
            WaitFor(() =>
            {
                Field<LanbeVo.DataView>(Window, "groupDataView").SelectRow(TorviviaContent.GetRowId(group.Id));
                return Window.Toolbox.ContentId == group.Id && Field<TabControl>(toolbox, "toolboxTabs").TabPages.Contains(Field<TabPage>(toolbox, "tabEmailAddresses"));
            }, 15);
            Assert.Equal(EmailImportType.ManualAndAutomated, Ui.Run(() => Groups.Instance.TryGetGroup(group.Id).EmailImportType));
        }

        [Fact]
        public void DeletingAGroupOfTwoMembersClosesItWithoutAnErrorInTheMessageHandling()
        {
            // Ben owns the group, Anna is its admin.
            var group = _main.NewGroup("Deleted shared group");
            var control = OpenGroup(group);
            var errors = Logged("Error in message handling thread");
            Ui.On<InputDialog>(d =>
            {
                d.TextBoxValue = string.Format(LorvoMex.ResourceStrings.Get("GroupDeleteDialog.Term"), group.Name);
                Ui.Click(d, "okButton");
            });
            Ui.Run(() => RunMenu(group, "MenuItem.Delete"));
            WaitFor(() => Groups.Instance.TryGetGroup(group.Id) == null && control.IsDisposed);
            // The deletion's messages have been handled once a message of Ben sent after them has come.
            Guid[] told;
            lock (_main.StandIn.Store.Sync)
                told = _main.StandIn.Store.MessagesOf(_main.UserId).Select(p => p.Message).OfType<ItemMessage>().Where(m => m.GroupId == group.Id && m.ItemMessageType == GarleVia.ItemMessageType.RemovedUserFromGroup).Select(m => m.Id).ToArray();
            Assert.NotEmpty(told);
            WaitFor(() => told.All(id => Call(MessageGroup.Main, "FindMessage", id) != null));
            UserMessage hello;
            lock (_main.StandIn.Store.Sync)
                hello = _main.StandIn.Store.Post(new UserMessage { Message = "Hello Anna", TargetId = _main.UserId, ItemMessageType = GarleVia.ItemMessageType.UserMessage }, _main.Other, new[] { _main.UserId });
            WaitFor(() => Call(MessageGroup.Main, "FindMessage", hello.Id) != null);
            Assert.Equal(errors, Logged("Error in message handling thread"));
        }
    }
}
