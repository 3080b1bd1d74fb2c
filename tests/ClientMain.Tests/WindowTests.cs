using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClientTestKit;
using Microsoft.Win32;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using static ClientTestKit.Kit;

namespace ClientMain.Tests
{
    [Collection("client")]
    public class WindowTests
    {
        private readonly MainWindow _main;

        public WindowTests(MainWindow main)
        {
            _main = main;
        }

        /// <summary>
        /// PerformClick raises the item's Click handlers just as a user's click would, without the
        /// menu having to be opened.
        /// </summary>
        private static void Click(object owner, string menuItem) => Field<ToolStripItem>(owner, menuItem).PerformClick();

        [Fact]
        public void LeftTabsAndKeysShowTheirToolboxItemAndTheToolboxMovesIntoItsOwnWindowAndBack()
        {
            Ui.Run(() =>
            {
                // The contacts tab is switched by its toolbar button, while the tasks and groups
                // tabs are switched by Alt+A and Alt+G.
                Click(Window, "contactsButton");
                Assert.Same(Contacts.Instance, Window.Toolbox.Content);
                // The form's KeyDown handler is called directly, so the key mapping is tested
                // without the window needing keyboard focus.
                Call(Window, "MainFormKeyDown", Window, new KeyEventArgs(Keys.Alt | Keys.A));
                Assert.Same(Tasks.Instance, Window.Toolbox.Content);
                Call(Window, "MainFormKeyDown", Window, new KeyEventArgs(Keys.Alt | Keys.G));
                Assert.Same(Groups.Instance, Window.Toolbox.Content);

                // The toolbox exists twice, as a control inside the window and as a window of its
                // own; the item it shows must follow each switch.
                var embedded = Field<ToolboxControl>(Window, "toolboxControl");
                var window = Field<ToolboxWindow>(Window, "_toolboxWindow");
                Click(embedded, "standAloneViewMenuItem");
                Assert.True(window.Visible);
                Assert.False(embedded.Visible);
                // The groups item shown before the switch is still the content after it, and again
                // after switching back.
                Assert.Same(Groups.Instance, window.ToolboxControl.Content);
                Click(window.ToolboxControl, "embeddedViewMenuItem");
                Assert.False(window.Visible);
                Assert.True(embedded.Visible);
                Assert.Same(Groups.Instance, embedded.Content);
            });
        }

        [Fact]
        public void PresenceMenusSetTheUserStateAtTheServerAndClosingTheWindowKeepsItInTheTray()
        {
            var store = _main.StandIn.Store;
            UserState State()
            {
                lock (store.Sync)
                    return store.Accounts.Single(a => a.User.Id == _main.UserId).User.UserState;
            }
            // Busy is set from the window's user menu and read back at the server, not from the
            // client's own state.
            Ui.Run(() => Click(Window, "userBusyMenuItem"));
            Assert.Equal(UserState.Busy, State());
            // The tray's busy item turns disabled once the client knows it is busy; this is waited
            // for before the tray menu is used to go back online.
            WaitFor(() => !Field<ToolStripItem>(Window, "busyTrayMenuItem").Enabled);
            Ui.Run(() => Click(Window, "onlineTrayMenuItem"));
            Assert.Equal(UserState.Online, State());

            // (Minimizing needs a window manager, which Xvfb lacks.)
            Ui.Run(() => Window.Close());
            // After Close the form is neither disposed nor hidden.
            Assert.True(Ui.Run(() => !Window.IsDisposed && Window.Visible));
        }

        [Fact]
        public void AutoLogonAndAutoStartMenusToggleTheSettingAndTheRunEntryThatStartsMinimized()
        {
            const string run = @"Software\Microsoft\Windows\CurrentVersion\Run";
            // Makes sure the Run key exists, so that Entry's OpenSubKey finds it; the returned key
            // is disposed right away.
            Registry.CurrentUser.CreateSubKey(run).Dispose();
            // The starting value is kept, so the test holds whichever way an earlier run left the
            // setting; two clicks must bring it back.
            var autoLogin = TorviviaClientSettings.AutoLogin;
            Ui.Run(() => Click(Window, "autoLoginMenuItem"));
            Assert.Equal(!autoLogin, TorviviaClientSettings.AutoLogin);
            Ui.Run(() => Click(Window, "autoLoginMenuItem"));
            Assert.Equal(autoLogin, TorviviaClientSettings.AutoLogin);

            object Entry()
            {
                // Returns null once the client's value has been removed from the Run key.
                using (var key = Registry.CurrentUser.OpenSubKey(run))
                    return key.GetValue("torvivia Client");
            }
            Ui.Run(() => Click(Window, "autoStartMenuItem"));
            // The entry starts the client's own executable with the MINIMIZE argument.
            Assert.Equal(Application.ExecutablePath + " MINIMIZE", Entry());
            Ui.Run(() => Click(Window, "autoStartMenuItem"));
            Assert.Null(Entry());
        }

        /// <summary>
        /// Sets Program's private static _args by reflection, so HandleArgs sees these values as if
        /// they had been passed at start.
        /// </summary>
        private static void Args(params string[] args) =>
            typeof(Program).GetField("_args", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, args);

        [Fact]
        public void ArgumentsOfAStartAreHandedToTheRunningWindow()
        {
            try
            {
                Args("PRINT");
                // A PRINT argument on its own is not handed to the running window: HandleArgs
                // returns false.
                Assert.False(Ui.Run(() => Program.HandleArgs(Window.Handle)));

                // The files go to a numbered file that the message (user32's) names.
                var folder = TorviviaClientSettings.LocalApplicationPath;
                // The folder's files are listed before the handover, so the one file that it
                // creates can be told apart afterwards.
                var before = Directory.GetFiles(folder);
                Args("SENDTO", "a.pdf", "b.pdf");
                Assert.True(Ui.Run(() => Program.HandleArgs(Window.Handle)));
                var file = Directory.GetFiles(folder).Except(before).Single();
                // The file names are written one per line, in the order they were given.
                Assert.Equal("a.pdf" + Environment.NewLine + "b.pdf", File.ReadAllText(file));
                Assert.True(int.TryParse(Path.GetFileName(file), out _));
                File.Delete(file);
            }
            finally
            {
                // No arguments are left behind for later tests, even when an assert above failed.
                Args();
            }
        }
    

        [Fact]
        public void StartFilledTheWindowAndItsBackgroundInitSetsUpThePrinterAndDropsLogsOfLastWeek()
        {
            Ui.Run(() =>
            {
                Assert.True(Window.Visible);
                // The window's start has already loaded the user's own contact and the groups.
                Assert.Equal(Contacts.Me.Id, _main.UserId);
                Assert.NotEmpty(Groups.Instance.GetGroups(false));
            });
            // A log in a month folder of a long past year, dated eight days back, is older than a
            // week.
            var old = Path.Combine(TorviviaClientSettings.LogsPath, "2001-01", "20010101.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(old));
            File.WriteAllText(old, "<exceptions />");
            // (Mono takes a file's creation time as the older of its change and write times.)
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-8));
            // All other logs, today's included, are listed before Init runs, so the test can check
            // afterwards that they survived.
            var today = Directory.GetFiles(TorviviaClientSettings.LogsPath, "*.xml", SearchOption.AllDirectories).Except(new[] { old }).ToArray();

            // Init is private and static; invoked here it runs synchronously on the test's thread.
            typeof(Program).GetMethod("Init", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            // The whole month folder is removed, not just the old file inside it.
            Assert.False(Directory.Exists(Path.GetDirectoryName(old)));
            Assert.All(today, f => Assert.True(File.Exists(f)));
            var output = Path.Combine(TorviviaClientSettings.LocalApplicationPath, "PrinterOutput");
            Assert.True(Directory.Exists(output));
            // The printer driver's per-user key must name the same PrinterOutput folder that Init
            // created.
            using (var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\torvivia\PrinterDriver"))
                Assert.Equal(output, key.GetValue("Output Directory"));
        }

        [Fact]
        public void ServerOfferingANewerClientShowsTheUpdateWhoseInstallWaitsForTheLicence()
        {
            var store = _main.StandIn.Store;
            // The version the store offered before is kept and put back in finally, so later
            // connects are not offered an update.
            var offered = store.AvailableClientVersion;
            // One build above the running client's version is enough to count as newer.
            store.AvailableClientVersion = new ProductVersion { Major = Program.Version.Major, Minor = Program.Version.Minor, Build = Program.Version.Build + 1 };
            try
            {
                var shown = false;
                // The update form's Install button stays disabled until the licence box is ticked;
                // the form is then cancelled, which refuses the update.
                Ui.On<AutoUpdateForm>(form =>
                {
                    var install = Ui.Find(form, "installButton");
                    Assert.False(install.Enabled);
                    ((CheckBox)Ui.Find(form, "acceptLicenseCheckBox")).Checked = true;
                    Assert.True(install.Enabled);
                    shown = true;
                    Ui.Click(form, "cancelButton");
                });
                Ui.OnMessage(DialogResult.Yes);
                var result = Ui.Run(() => typeof(SelectServer).GetMethod("Connect", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { Window, _main.StandIn.BaseUri }));
                Assert.True(shown);
                // Install starts the updater's window from the client's own folder.
                Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(typeof(SelectServer).Assembly.Location), "Torvivia.UpdaterGui.exe")));
                // The update is offered, not needed: refusing it keeps the connection.
                Assert.Equal(DialogResult.OK, result);
            }
            finally
            {
                store.AvailableClientVersion = offered;
            }
        }
    }
}
