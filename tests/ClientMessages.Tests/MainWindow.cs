using System;
using System.Linq;
using System.Reflection;
using ClientTestKit;
using Torvivia.ServerStandIn;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using GarleVia;
using Xunit;
using Program = Torvivia.WindowsClient.Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientMessages.Tests
{
    /// <summary>
    /// The stand-in and the client signed in as its first user (Anna) with its main window open, as
    /// Program.Main opens it (the licence reminder answered); Ben is the other user.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        public readonly StandIn StandIn = new StandIn();
        public readonly Guid Me, Ben;

        public MainWindow()
        {
            Me = StandIn.SignIn();
            lock (Store.Sync)
                Ben = Store.Accounts.First(a => a.User.Id != Me).User.Id;
            Ui.OnMessage();
            Ui.Run(() =>
            {
                TorviviaClientSettings.SupressFirstHelp = true;
                Program.MainForm = new MainForm();
                Program.MainForm.Show();
            }, 60);
            // The client polls for the events it has subscribed to (the stand-in has no event service).
            WaitFor(() => { lock (Store.Sync) return Store.FindAccount(Me).Subscribed != TorviviaEventType.None; });
        }

        internal Store Store => StandIn.Store;

        internal static MainForm Window => Program.MainForm;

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

        /// <summary>A group of the stand-in owned by Anna with Ben as editor; the client reloads its groups.</summary>
        internal TorviviaGroup NewGroup(string name)
        {
            Guid id;
            lock (Store.Sync)
            {
                var group = Store.NewGroup(name, Me, VersioningType.FourteenEditingDays, new ArchiveSettings { ArchiveType = ArchiveType.Manual, DateSettings = new DynamicDateSettings() });
                Store.SetRole(group, Ben, Role.Editor);
                id = group.Id;
            }
            return Ui.Run(() => Groups.Instance.GetGroups(true).Single(g => g.Id == id));
        }

        public void Dispose()
        {
            // Mono raises the contacts list's selection change while the window is disposed, when its toolbox is gone.
            // Mono's tray icon closes a balloon (the notifications of the tests) in its finalizer, after the UI has gone: the balloon goes now.
            Ui.Run(() =>
            {
                Field<LanbeVo.DataView>(Window, "contactsDataView").ClearDataRows(true);
                Field<System.Windows.Forms.NotifyIcon>(Window, "notifyIcon").Visible = false;
            });
            Ui.Run(() => Window.DoClose());
        }
    }

    [CollectionDefinition("client")]
    public sealed class ClientCollection : ICollectionFixture<MainWindow>
    {
    }
}
