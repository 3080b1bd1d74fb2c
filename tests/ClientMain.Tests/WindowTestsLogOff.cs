using System;
using System.Windows.Forms;
using ClientTestKit;
using LanbeVo;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using static ClientTestKit.Kit;

namespace ClientMain.Tests
{
    /// <summary>
    /// A7: log off ends the main window's message loop (Program.Main's Application.Run). The window is gone then:
    /// the class runs last of the collection (its classes run in the order of their names).
    /// </summary>
    [Collection("client")]
    public class WindowTestsLogOff
    {
        private readonly MainWindow _main;

        public WindowTestsLogOff(MainWindow main)
        {
            _main = main;
        }

        [Fact]
        public void LogOffAfterAContactsMessagesTabEndsTheMainWindowsLoop()
        {
            // The other user owns the group: he is a contact.
            _main.NewGroup("Log off group");
            Ui.Run(() =>
            {
                Contacts.Refresh();
                Window.UpdateContacts();
                Field<ToolStripItem>(Window, "contactsButton").PerformClick();
                Field<DataView>(Window, "contactsDataView").SelectRow(TorviviaContent.GetRowId(_main.Other));
                Call(Window, "ContactsDataViewDoubleClick", null, EventArgs.Empty);
                Assert.Equal(ToolboxTab.Messages, Field<TabControl>(Field<ToolboxControl>(Window, "toolboxControl"), "toolboxTabs").SelectedTab.Tag);
            });
            // The context Program.Main's Application.Run gives the window: it ends the loop once the window's handle has gone.
            var ended = false;
            Ui.Run(() => new ApplicationContext(Window).ThreadExit += (s, e) => ended = true);
            Ui.Run(() => Field<ToolStripItem>(Window, "userLogoffMenuItem").PerformClick());
            WaitFor(() => ended);
        }
    }
}
