using System;
using System.Linq;
using System.Windows.Forms;
using ClientTestKit;
using LanbeVo;
using Microsoft.WindowsAPICodePack.Taskbar;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using GarleVia;
using static ClientMessages.Tests.MainWindow;

namespace ClientMessages.Tests
{
    /// <summary>G1-G3: live updates, the message stream, messages and comments.</summary>
    [Collection("client")]
    public class MessageTests
    {
        private readonly MainWindow _main;

        public MessageTests(MainWindow main)
        {
            _main = main;
        }

        private UserMessage PostFromBen(string text)
        {
            lock (_main.Store.Sync)
                return _main.Store.Post(new UserMessage { Message = text, TargetId = _main.Me, ItemMessageType = ItemMessageType.UserMessage }, _main.Ben, new[] { _main.Me });
        }

        private static MessageGroup Conversation(Guid userId) => (MessageGroup)MessageGroup.Main.GetResemblingItem(userId, Guid.Empty);

        [Fact]
        public void AMessageOfAnotherUserArrivesByPollingAndCountsOnTheTaskbarAndTheServerStateIsShown()
        {
            var message = PostFromBen("Hello Anna");
            WaitFor(() => Conversation(_main.Ben)?.Elements.OfType<TorviviaMessage>().Any(m => m.Id == message.Id) == true);
            var count = MessageGroup.NewCount;
            Assert.True(count > 0);
            WaitFor(() => TaskbarManager.Instance.OverlayIcon == TorviviaIcons.TaskIcons[MessageGroup.NewCount - 1]);

            WaitFor(() => ServerState.ServerStateToolTip != null);
            var label = Field<Label>(Window, "syncStateLabel");
            WaitFor(() => label.Text == ServerState.ServerStateText);
        }

        [Fact]
        public void AMessageSentToAContactIsReadByHim()
        {
            _main.NewGroup("Shared group");
            Ui.Run(() =>
            {
                Contacts.Refresh();
                Window.UpdateContacts();
                Call(Window, "SelectLeftTab", Enum.Parse(typeof(MainForm).GetNestedType("LeftPanel", System.Reflection.BindingFlags.NonPublic), "Contacts"), Guid.Empty, null, null);
                Field<DataView>(Window, "contactsDataView").SelectRow(TorviviaContent.GetRowId(_main.Ben));
                Call(Window, "ContactsDataViewDoubleClick", null, EventArgs.Empty);
                var toolbox = Field<ToolboxControl>(Window, "toolboxControl");
                var control = Field<MainMessageGroupControl>(toolbox, "mainMessageGroupControl");
                Ui.Fill(control, "newMessageTextBox", "Hello Ben");
                Ui.Click(control, "sendMessageButton");
            });
            lock (_main.Store.Sync)
                Assert.Contains(_main.Store.MessagesOf(_main.Ben).Select(p => p.Message), m => m is UserMessage u && u.Message == "Hello Ben" && m.InitiatorId == _main.Me);
        }
    }
}
