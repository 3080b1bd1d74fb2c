using System;
using System.Linq;
using System.Reflection;
using ClientTestKit;
using Torvivia.ServerStandIn;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using Program = Torvivia.WindowsClient.Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientFields.Tests
{
    /// <summary>The client signed in as the stand-in's first user, main window open, with one group of his opened (stamps and fields are designed in the open group).</summary>
    public sealed class FieldsWindow : IDisposable
    {
        public readonly StandIn StandIn = new StandIn();
        public readonly Guid Me;
        public readonly Guid GroupId;

        public FieldsWindow()
        {
            Me = StandIn.SignIn();
            Ui.Run(() => Program.MainForm = new MainForm(), 60);
            Ui.Run(() => DesktopDialog.Synchronizing = false);
            TorviviaClientSettings.SupressFirstHelp = true;
            Ui.OnMessage();
            Ui.Run(() => Program.MainForm.Show(), 60);
            lock (Store.Sync)
            {
                var group = Store.NewGroup("Design group", Me, VersioningType.All, new ArchiveSettings { ArchiveType = ArchiveType.Manual, DateSettings = new DynamicDateSettings() });
                Store.SetRole(group, Other, Role.Editor);
                GroupId = group.Id;
            }
            Ui.Run(() =>
            {
                Groups.Instance.GetGroups(true);
                Contacts.Refresh();
                GroupControl.ShowGroup(GroupId, true);
            });
        }

        internal Store Store => StandIn.Store;

        internal Guid Other { get { lock (StandIn.Store.Sync) return Store.Accounts.First(a => a.User.Id != Me).User.Id; } }

        /// <summary>A text field of the group, added through the service as the client adds it; gives its id.</summary>
        internal Guid NewField(string caption, Guid propGroupId = default(Guid)) => Ui.Run(() =>
        {
            var response = ServiceClient.TorviviaServiceClient.AddPropertyDefinition(new AddPropertyDefinitionArg
            {
                PropertyDefinition = new SingleLineTextPropDef { GroupId = GroupId, Name = caption, PropGroupId = propGroupId }
            });
            Assert.Equal(AddPropertyDefinitionResult.Successfully, response.Result);
            Cache.PropertyDefinitions.Clear();
            return response.PropertyDefinition.Id;
        });

        /// <summary>Runs the action of the toolbox item's menu entry with that resource key (searched through submenus).</summary>
        public static void RunMenu(IToolboxItem item, string key, ToolboxTab tab = ToolboxTab.Properties)
        {
            var menu = Find(item.Menus(tab, null), LorvoMex.ResourceStrings.Get(key)) ?? throw new InvalidOperationException("no menu " + key);
            menu.MenuAction(item);
        }

        private static ContentMenuDef Find(System.Collections.Generic.IEnumerable<ContentMenuDef> menus, string title) =>
            menus?.Select(m => m.MenuAction != null && m.Title == title ? m : Find(m.SubMenus, title)).FirstOrDefault(m => m != null);

        public static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        public static T Field<T>(object target, string field) =>
            (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        /// <summary>Waits (up to 20 s) until the condition, asked on the UI thread, holds.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 200 && !Ui.Run(condition); i++)
                System.Threading.Thread.Sleep(100);
            Assert.True(Ui.Run(condition));
        }

        public void Dispose()
        {
            Ui.Run(() => Program.MainForm.DoClose());
            StandIn.Dispose();
            // The UI thread's loop ends here, so the test domain unloads without aborting it.
            Ui.Run(System.Windows.Forms.Application.ExitThread);
        }
    }

    [CollectionDefinition("client")]
    public sealed class ClientCollection : ICollectionFixture<FieldsWindow>
    {
    }
}
