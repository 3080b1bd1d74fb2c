using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClientTestKit;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientMain.Tests
{
    /// <summary>
    /// The stand-in and the client signed in as its first user with its main window open, as
    /// Program.Main opens it (the licence reminder answered): one for all tests of the project.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        public readonly StandIn StandIn = new StandIn();
        public readonly Guid UserId;

        public MainWindow()
        {
            UserId = StandIn.SignIn();
            Ui.OnMessage();
            Ui.Run(() =>
            {
                TorviviaClientSettings.SupressFirstHelp = true;
                Program.MainForm = new MainForm();
                Program.MainForm.Show();
            }, 60);
        }

        internal static MainForm Window => Program.MainForm;

        /// <summary>Calls a handler or other member of the main window (or another object) by name.</summary>
        public static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        public static T Field<T>(object target, string field) =>
            (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        /// <summary>Runs the action of the toolbox item's menu entry with that resource key (searched through submenus).</summary>
        public static void RunMenu(IToolboxItem item, string key, ToolboxTab tab = ToolboxTab.Properties)
        {
            var menu = Find(item.Menus(tab, null), LorvoMex.ResourceStrings.Get(key)) ?? throw new InvalidOperationException("no menu " + key);
            menu.MenuAction(item);
        }

        private static ContentMenuDef Find(System.Collections.Generic.IEnumerable<ContentMenuDef> menus, string title) =>
            menus?.Select(m => m.MenuAction != null && m.Title == title ? m : Find(m.SubMenus, title)).FirstOrDefault(m => m != null);

        /// <summary>Waits (up to 20 s) until the condition, asked on the UI thread, holds.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 200 && !Ui.Run(condition); i++)
                System.Threading.Thread.Sleep(100);
            Assert.True(Ui.Run(condition));
        }

        /// <summary>A group of the stand-in with the signed-in user in the role (and the other user as owner, when the role is not Owner); the client reloads its groups.</summary>
        internal TorviviaGroup NewGroup(string name, Role role = Role.Admin)
        {
            var store = StandIn.Store;
            Guid id;
            lock (store.Sync)
            {
                var other = store.Accounts.First(a => a.User.Id != UserId).User.Id;
                var group = store.NewGroup(name, role == Role.Owner ? UserId : other, VersioningType.FourteenEditingDays, new ArchiveSettings { ArchiveType = ArchiveType.Manual, DateSettings = new DynamicDateSettings() });
                if (role != Role.Owner)
                    store.SetRole(group, UserId, role);
                id = group.Id;
            }
            return Ui.Run(() => Groups.Instance.GetGroups(true).Single(g => g.Id == id));
        }

        /// <summary>The user logs off from the user menu: the window closes, the server has the user logged off.</summary>
        public void Dispose()
        {
            Ui.Run(() => Field<ToolStripItem>(Window, "userLogoffMenuItem").PerformClick());
            lock (StandIn.Store.Sync)
                Assert.Equal(UserState.LoggedOff, StandIn.Store.Accounts.Single(a => a.User.Id == UserId).User.UserState);
            WaitFor(() => Window.IsDisposed);
            // The toolbox window, hidden once shown, stays undisposed under Mono: its controls'
            // finalizers would fail after the run (the X display is gone by then).
            Ui.Run(() => Field<ToolboxWindow>(Window, "_toolboxWindow").Dispose());
            StandIn.Dispose();
        }
    }

    [CollectionDefinition("client")]
    public sealed class ClientCollection : ICollectionFixture<MainWindow>
    {
    }
}
