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
using static ClientTestKit.Kit;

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

        /// <summary>
        /// Sent only to _main.Me, so the message lands in the client's conversation that is keyed
        /// by the sender's id.
        /// </summary>
        private UserMessage PostFromBen(string text)
        {
            lock (_main.Store.Sync)
                return _main.Store.Post(new UserMessage { Message = text, TargetId = _main.Me, ItemMessageType = ItemMessageType.UserMessage }, _main.Ben, new[] { _main.Me });
        }

        /// <summary>
        /// An empty second id selects a user's conversation; a group's changes are found instead
        /// with the group's id given twice.
        /// </summary>
        private static MessageGroup Conversation(Guid userId) => (MessageGroup)MessageGroup.Main.GetResemblingItem(userId, Guid.Empty);

        [Fact]
        public void AMessageOfAnotherUserArrivesByPollingAndCountsOnTheTaskbarAndTheServerStateIsShown()
        {
            var message = PostFromBen("Hello Anna");
            // The comparison with true keeps the wait going while the conversation does not exist
            // yet, when the lookup gives null.
            WaitFor(() => Conversation(_main.Ben)?.Elements.OfType<TorviviaMessage>().Any(m => m.Id == message.Id) == true);
            var count = MessageGroup.NewCount;
            Assert.True(count > 0);
            // TaskIcons is indexed from zero: a new count of 1 must show TaskIcons[0], a count of
            // 3 TaskIcons[2].
            WaitFor(() => TaskbarManager.Instance.OverlayIcon == TorviviaIcons.TaskIcons[MessageGroup.NewCount - 1]);

            WaitFor(() => ServerState.ServerStateToolTip != null);
            var label = Field<Label>(Window, "syncStateLabel");
            // The status label follows the server state text once a tooltip for the state exists.
            WaitFor(() => label.Text == ServerState.ServerStateText);
        }

        /// <summary>How often the text stands in the client's log, once all logged before it is written.</summary>
        private static int Logged(string text)
        {
            // The log's thread writes in order: a mark logged now stands there once all before it does.
            var mark = Guid.NewGuid().ToString();
            // The exception object is made only for its log entry and is not kept.
            new Torvivia.ClientExceptions.TorviviaClientException(mark, true);
            for (var i = 0; ; i++)
            {
                // A file that is being written can throw IOException; it counts as empty for this
                // pass and is read again on the next one.
                var logs = string.Concat(System.IO.Directory.GetFiles(TorviviaClientSettings.LogsPath, "*.xml", System.IO.SearchOption.AllDirectories).Select(f =>
                {
                    try { return System.IO.File.ReadAllText(f); }
                    catch (System.IO.IOException) { return ""; }
                }));
                // The loop gives up after 300 passes of 100 ms, about 30 seconds, and then counts
                // in whatever it has read.
                if (logs.Contains(mark) || i == 300)
                    return (logs.Length - logs.Replace(text, "").Length) / text.Length;
                System.Threading.Thread.Sleep(100);
            }
        }

        [Fact]
        public void AnUnreachableEventServiceIsTriedAgainAtMostEvery30Seconds()
        {
            // The stand-in has no event service; the client's polling reads the subscription twice a second.
            var before = Logged("Error creating EventServiceClient");
            // Three reads in a row must log at most one failed connect; an attempt logged just
            // before these reads is why zero is allowed as well.
            for (var i = 0; i < 3; i++)
                Assert.False(EventServiceClient.IsSubscribedToEventService);
            Assert.InRange(Logged("Error creating EventServiceClient") - before, 0, 1);
        }

        [Fact]
        public void AMessageSentToAContactIsReadByHim()
        {
            // A shared group makes _main.Ben one of the contacts.
            _main.NewGroup("Shared group");
            Ui.Run(() =>
            {
                Contacts.Refresh();
                Window.UpdateContacts();
                // LeftPanel is a private nested enum, so its Contacts value is found by name and
                // passed to the private SelectLeftTab.
                Call(Window, "SelectLeftTab", Enum.Parse(typeof(MainForm).GetNestedType("LeftPanel", System.Reflection.BindingFlags.NonPublic), "Contacts"), Guid.Empty, null, null);
                Field<DataView>(Window, "contactsDataView").SelectRow(TorviviaContent.GetRowId(_main.Ben));
                // A double-click on the selected contact opens the conversation with him in the
                // toolbox, where the message is typed and sent.
                Call(Window, "ContactsDataViewDoubleClick", null, EventArgs.Empty);
                var toolbox = Field<ToolboxControl>(Window, "toolboxControl");
                var control = Field<MainMessageGroupControl>(toolbox, "mainMessageGroupControl");
                Ui.Fill(control, "newMessageTextBox", "Hello Ben");
                Ui.Click(control, "sendMessageButton");
            });
            lock (_main.Store.Sync)
                Assert.Contains(_main.Store.MessagesOf(_main.Ben).Select(p => p.Message), m => m is UserMessage u && u.Message == "Hello Ben" && m.InitiatorId == _main.Me);
        }
    
        /// <summary>
        /// The stream on the main window, which is a different control from the toolbox's own
        /// MainMessageGroupControl.
        /// </summary>
        private static MainMessageGroupControl MainControl => Field<MainMessageGroupControl>(Window, "mainMessageGroupControl");

        [Fact]
        public void TheStreamLoadsOlderMessagesOpensAConversationWhereAClickReadsAMessageAndItsFilterHidesChanges()
        {
            var group = _main.NewGroup("Stream group");
            ItemMessage change;
            UserMessage missed;
            lock (_main.Store.Sync)
            {
                change = _main.Store.Post(new ItemMessage { GroupId = group.Id, TargetId = group.Id, ItemMessageType = ItemMessageType.GroupMessage }, _main.Ben, new[] { _main.Me });
                missed = PostFromBen("Missed while away");
                // Clearing the account's pending events means the client can only get these two
                // messages by loading them from the server.
                _main.Store.FindAccount(_main.Me).Events.Clear();
            }
            Ui.Run(() =>
            {
                // Loading brings both messages: the user message into the conversation, and the
                // group change into the group's item.
                RunMenu(Messaging.Instance, "MenuItem.LoadMessages");
                Field<ToolStripButton>(Window, "messagesButton").PerformClick();
                Assert.Same(Messaging.Instance, Window.Toolbox.Content);
            });
            var conversation = Conversation(_main.Ben);
            var message = conversation.Elements.OfType<TorviviaMessage>().Single(m => m.Id == missed.Id);
            Assert.NotNull(MessageGroup.Main.GetResemblingItem(group.Id, group.Id));

            var before = MessageGroup.NewCount;
            Ui.Run(() =>
            {
                // The conversation's line is found by comparing each line's _group with the
                // conversation from MessageGroup.Main by reference.
                var line = Field<Panel>(MainControl, "elementsPanel").Controls.OfType<MessageGroupControl>().Single(c => Field<IMessageBase>(c, "_group") == conversation);
                Call(line, "GroupClick", null, EventArgs.Empty);
                var control = Field<Panel>(MainControl, "elementsPanel").Controls.OfType<MessageControl>().Single(c => Field<TorviviaMessage>(c, "_message") == message);
                // Clicking the line opens the conversation, and clicking the message in it marks
                // it as read.
                Call(control, "MessageClick", null, EventArgs.Empty);
            });
            // Reading exactly one message lowers the new count by exactly one, and the client
            // settings record it as read.
            Assert.Equal(before - 1, MessageGroup.NewCount);
            Assert.True(TorviviaClientSettings.MessageIsRead(missed.Id));

            var stored = (ItemMessage)MessageGroup.Main.GetResemblingItem(group.Id, group.Id).Elements.Single(m => ((TorviviaMessage)m).Id == change.Id);
            // The UserMessages filter hides group changes in the client and is stored at the
            // server as MessageFilter.None for GroupMessage.
            Ui.Run(() => RunMenu(Messaging.Instance, "Messaging.FilterMenu.UserMessages"));
            Assert.False(stored.Visible);
            lock (_main.Store.Sync)
                Assert.Equal(MessageFilter.None, _main.Store.FindAccount(_main.Me).MessageFilters.Single().Filters[ItemMessageType.GroupMessage]);
            Ui.Run(() => RunMenu(Messaging.Instance, "Messaging.FilterMenu.AllMessages"));
            Assert.True(stored.Visible);
        }

        [Fact]
        public void AMessageIsCommentedFromItsLine()
        {
            var message = PostFromBen("Please comment");
            WaitFor(() => Conversation(_main.Ben)?.Elements.OfType<TorviviaMessage>().Any(m => m.Id == message.Id) == true);
            var shown = Conversation(_main.Ben).Elements.OfType<TorviviaMessage>().Single(m => m.Id == message.Id);
            Ui.On<InputDialog>(d =>
            {
                d.TextBoxValue = "Done";
                Ui.Click(d, "okButton");
            });
            Ui.Run(() =>
            {
                // The line is built here for the message shown in the conversation and disposed
                // after the click; the comment dialog is answered with "Done".
                using (var line = new MessageControl(shown, Conversation(_main.Ben)))
                    Call(line, "CommentPictureBoxClick", null, EventArgs.Empty);
            });
            lock (_main.Store.Sync)
                Assert.Contains(_main.Store.MessagesOf(_main.Ben).Select(p => p.Message), m => m is MessageComment c && c.CommentedMessageId == message.Id && c.Message == "Done");
            // The comment then also shows under the message in the client, once the client has
            // polled it.
            WaitFor(() => shown.Elements.OfType<MessageComment>().Any(c => c.Message == "Done"));
        }
    }
}
