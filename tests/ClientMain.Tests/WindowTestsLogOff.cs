using System;
using System.Linq;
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
            // The other user logs on: the balloon that tells of it is a window of the UI thread (under Mono only that
            // thread hides it again), and the log off below closes it there, not the tray icon's finalizer.
            bool Balloon() => Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.GetType().Name == "BalloonWindow" && !f.InvokeRequired);
            lock (_main.Store.Sync)
                _main.Store.SetUserState(_main.Store.FindAccount(_main.Other), UserState.Online);
            WaitFor(Balloon);
            // The context Program.Main's Application.Run gives the window: it ends the loop once the window's handle has gone.
            var ended = false;
            Ui.Run(() => new ApplicationContext(Window).ThreadExit += (s, e) => ended = true);
            Ui.Run(() => Field<ToolStripItem>(Window, "userLogoffMenuItem").PerformClick());
            WaitFor(() => ended);
            Assert.False(Ui.Run(Balloon));
        }
    }
}
