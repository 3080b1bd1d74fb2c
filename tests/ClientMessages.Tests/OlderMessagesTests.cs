using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClientTestKit;
using GarleVia;
using LanbeVo;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using static ClientTestKit.Kit;

namespace ClientMessages.Tests
{
    /// <summary>G2, G3: older messages from the Messaging menu and a conversation's tab; a message sent from a document's tab.</summary>
    [Collection("client")]
    public class OlderMessagesTests
    {
        private readonly MainWindow _main;

        public OlderMessagesTests(MainWindow main)
        {
            _main = main;
        }

        /// <summary>
        /// Posts from any user to one recipient under the store's lock, so either side of a
        /// conversation can be the sender.
        /// </summary>
        private UserMessage Post(string text, Guid from, Guid to)
        {
            lock (_main.Store.Sync)
                return _main.Store.Post(new UserMessage { Message = text, TargetId = to, ItemMessageType = ItemMessageType.UserMessage }, from, new[] { to });
        }

        /// <summary>Messages the client missed: posted with what it has not yet fetched cleared.</summary>
        private T Missed<T>(Func<T> post)
        {
            // Posting and clearing under one lock keeps the client's polling from picking up the
            // messages in between the two steps.
            lock (_main.Store.Sync)
            {
                var posted = post();
                _main.Store.FindAccount(_main.Me).Events.Clear();
                return posted;
            }
        }

        /// <summary>
        /// A message the signed-in user sent is kept in the conversation with its target; any other
        /// message is kept in the conversation with its sender.
        /// </summary>
        private static bool Shown(TorviviaMessage message) =>
            MessageGroup.Main.GetResemblingItem(message.InitiatorId == LogonDialog.AuthenticatedUserId ? ((ItemMessage)message).TargetId : message.InitiatorId, Guid.Empty) is MessageGroup conversation
            && conversation.Elements.OfType<TorviviaMessage>().Any(m => m.Id == message.Id);

        /// <summary>
        /// The client's message load at logon: the thread StartMessageHandling starts that asks the
        /// server for the newest messages (the fixture signed in with none).
        /// </summary>
        private static void LoadAsAtLogon()
        {
            // The candidates are MainForm's private parameterless methods whose names start with
            // <StartMessageHandling>; the one whose body holds the metadata token of
            // ITorviviaService.GetMessages is picked.
            var token = BitConverter.GetBytes(typeof(ITorviviaService).GetMethod("GetMessages").MetadataToken);
            var load = typeof(MainForm).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Single(m => m.Name.StartsWith("<StartMessageHandling>") && m.GetParameters().Length == 0
                && m.GetMethodBody().GetILAsByteArray() is byte[] il && Enumerable.Range(0, il.Length - 3).Any(i => il.Skip(i).Take(4).SequenceEqual(token)));
            // Invoked on the calling thread, against the test's window.
            load.Invoke(Window, null);
        }

        [Fact]
        public void LoadMessagesInTheMessagingMenuBringsTheFiftyBeforeTheOldestShownAndThenTheOnesBeforeThose()
        {
            // 120 missed messages, sent[0] being the oldest and sent[119] the newest.
            var sent = Missed(() => Enumerable.Range(1, 120).Select(i => Post("Older " + i, _main.Ben, _main.Me)).ToArray());
            LoadAsAtLogon();
            // The logon load brings the newest fifty, sent[70] to sent[119], and nothing older.
            Assert.True(Ui.Run(() => Shown(sent[70]) && !Shown(sent[69])));

            Ui.Run(() => RunMenu(Messaging.Instance, "MenuItem.LoadMessages"));
            // Each load brings the fifty before the oldest one shown, here sent[20] to sent[69].
            Assert.True(Ui.Run(() => sent.Skip(20).All(Shown) && !Shown(sent[19])));
            Ui.Run(() => RunMenu(Messaging.Instance, "MenuItem.LoadMessages"));
            // The second load brings the remaining twenty, sent[0] to sent[19].
            Assert.True(Ui.Run(() => sent.All(Shown)));
        }

        [Fact]
        public void LoadOlderInAContactsMessagesTabBringsTheMessagesOfBothUsers()
        {
            Guid carl;
            lock (_main.Store.Sync)
            {
                carl = _main.Store.AddAccount("carl@example.com", "carl", "Carl Dorn", "en").User.Id;
                var group = _main.Store.NewGroup("Carl's group", _main.Me, VersioningType.All, new ArchiveSettings { ArchiveType = ArchiveType.Manual, DateSettings = new DynamicDateSettings() });
                // As an editor in a group of _main.Me, the new account becomes one of the contacts
                // after the refresh.
                _main.Store.SetRole(group, carl, Role.Editor);
            }
            Ui.Run(() =>
            {
                Contacts.Refresh();
                Window.UpdateContacts();
            });
            var older = Missed(() => new[] { Post("Older from Carl", carl, _main.Me), Post("Older from Anna", _main.Me, carl) });
            // The newest message is delivered as usual; waiting for it ensures the conversation
            // exists before older messages are loaded into it.
            var newest = Post("Newest from Carl", carl, _main.Me);
            WaitFor(() => Shown(newest));

            Ui.Run(() =>
            {
                Call(Window, "SelectLeftTab", Enum.Parse(typeof(MainForm).GetNestedType("LeftPanel", BindingFlags.NonPublic), "Contacts"), Guid.Empty, null, null);
                Field<DataView>(Window, "contactsDataView").SelectRow(TorviviaContent.GetRowId(carl));
                Call(Window, "ContactsDataViewDoubleClick", null, EventArgs.Empty);
                var toolbox = Field<ToolboxControl>(Window, "toolboxControl");
                Field<TabControl>(toolbox, "toolboxTabs").SelectedTab = Field<TabPage>(toolbox, "tabMessages");
                // The toolbox's load button is found by its localized text among the toolbox
                // menu's buttons.
                Field<ToolStrip>(toolbox, "toolboxMenu").Items.OfType<ToolStripButton>().Single(b => b.Text == LorvoMex.ResourceStrings.Get("MenuItem.LoadMessages")).PerformClick();
            });
            // Both the received and the sent older message are shown.
            Assert.True(Ui.Run(() => older.All(Shown)));
        }

        [Fact]
        public void AMessageSentFromADocumentsMessagesTabShowsInThatTab()
        {
            // The text is long enough to wrap to more than two lines in the row's text box.
            const string Text = "A1 Danke Ben! Die Zahlen kommen morgen frueh, ich rechne heute noch die Kosten fuer das zweite Quartal nach. Ende-A1";
            var group = _main.NewGroup("Discussed group");
            Guid id;
            lock (_main.Store.Sync)
                id = _main.Store.NewDoc(group.Id, "Discussed.txt", _main.Me).Content.Id;
            var doc = Item<TorviviaContent>(id);
            var toolbox = Field<ToolboxControl>(Window, "toolboxControl");
            var control = Field<MainMessageGroupControl>(toolbox, "mainMessageGroupControl");
            Ui.Run(() =>
            {
                Window.Toolbox.Show(doc);
                Field<TabControl>(toolbox, "toolboxTabs").SelectedTab = Field<TabPage>(toolbox, "tabMessages");
                Ui.Fill(control, "newMessageTextBox", Text);
                Ui.Click(control, "sendMessageButton");
            });
            // Null until the sent message's row has appeared in the document's tab.
            MessageControl Row() => Field<Panel>(control, "elementsPanel").Controls.OfType<MessageControl>().SingleOrDefault(c => Field<TorviviaMessage>(c, "_message") is UserMessage u && u.Message == Text);
            WaitFor(() => Row() != null);

            // Its row's text box is high enough for all the lines its text is wrapped to, and no line higher.
            var (lines, bottom, height, line) = Ui.Run(() =>
            {
                var box = Field<RichTextBox>(Row(), "richTextBox");
                // Measured in one pass: the line count is the index of the last character's line
                // plus one, and the bottom is that line's top plus the font's height.
                return (box.GetLineFromCharIndex(box.TextLength - 1) + 1, box.GetPositionFromCharIndex(box.TextLength - 1).Y + box.Font.Height, box.Height, box.Font.Height);
            });
            Assert.True(lines > 2, lines + " lines");
            // For example, with the last line's top at 48 and a font height of 16, the bottom is
            // 64, so the box's height must lie between 64 and 79.
            Assert.InRange(height, bottom, bottom + line - 1);
        }
    }
}
