using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ClientTestKit;
using LanbeVo;
using DataView = LanbeVo.DataView;
using Store = Torvivia.ServerStandIn.Store;
using Torvivia.WindowsClient;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientSearch.Tests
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

        internal Store Store => StandIn.Store;

        /// <summary>Calls a member of the object (a handler of the main window…) by name.</summary>
        public static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        public static T Field<T>(object target, string field)
        {
            var type = target.GetType();
            while (type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) == null)
                type = type.BaseType;
            return (T)type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>Runs the action of the toolbox item's menu entry with that resource key (searched through submenus).</summary>
        public static void RunMenu(IToolboxItem item, string key, ToolboxTab tab = ToolboxTab.Properties)
        {
            var menu = Find(item.Menus(tab, null), LorvoMex.ResourceStrings.Get(key)) ?? throw new InvalidOperationException("no menu " + key);
            menu.MenuAction(item);
        }

        private static ContentMenuDef Find(IEnumerable<ContentMenuDef> menus, string title) =>
            menus?.Select(m => m.MenuAction != null && m.Title == title ? m : Find(m.SubMenus, title)).FirstOrDefault(m => m != null);

        /// <summary>Opens the group from the groups list, as a double-click does; gives its group control.</summary>
        internal static GroupControl OpenGroup(TorviviaGroup group) => Ui.Run(() =>
        {
            Window.FillGroups();
            Field<DataView>(Window, "groupDataView").SelectRow(TorviviaContent.GetRowId(group.Id));
            Call(Window, "GroupDataViewMouseDoubleClick", null, null);
            return Field<Panel>(Window, "groupControlPanel").Controls.OfType<GroupControl>().Single();
        });

        /// <summary>The toolbox item of the group tree's node with that text (null while there is none), asked on the UI thread.</summary>
        internal static IToolboxItem Node(GroupControl control, string name) =>
            All(Field<TreeView>(control, "treeView").Nodes).Where(n => n.Text == name).Select(n => (IToolboxItem)n.GetType().GetProperty("ToolboxItem").GetValue(n)).FirstOrDefault();

        internal static IEnumerable<TreeNode> All(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));

        /// <summary>Sets the condition control's first condition: field (by name), operator (by resource key), value.</summary>
        internal static void SetCondition(RootConditionControl root, string field, string op, string value)
        {
            var single = Field<SingleConditionControl>(root, "_conditionControl");
            var fields = Field<ZALVITRO.FormsUtilities.Controls.TreeViewComboBox>(single, "_fieldComboBox").TreeView;
            Call(fields, "OnAfterSelect", new TreeViewEventArgs(All(fields.Nodes).Single(n => n.Text == field), TreeViewAction.ByMouse));
            var operators = Field<ComboBox>(single, "_operatorComboBox");
            operators.SelectedItem = operators.Items.Cast<object>().Single(o => o.ToString() == op);
            Field<Control>(single, "_value1").Text = value;
        }

        /// <summary>Waits (up to 20 s) until the condition, asked on the UI thread, holds.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 200 && !Ui.Run(condition); i++)
                System.Threading.Thread.Sleep(100);
            Assert.True(Ui.Run(condition));
        }

        /// <summary>The rows the data view holds (those it has fetched), by name.</summary>
        public static string[] RowNames(DataView view)
        {
            var cache = Field<DataViewRowCache>(view, "_cache");
            var rows = Field<IDictionary>(cache, "_dataRowCache");
            lock (Field<object>(cache, "_dataRowCacheLock"))
                return rows.Values.Cast<IDataRow>().Select(r => r.RowName).OrderBy(n => n).ToArray();
        }

        /// <summary>A group of the stand-in in which the signed-in user is owner; the client reloads its groups.</summary>
        internal TorviviaGroup NewGroup(string name)
        {
            Guid id;
            lock (Store.Sync)
                id = Store.NewGroup(name, UserId, VersioningType.FourteenEditingDays, new ArchiveSettings { ArchiveType = ArchiveType.Manual, DateSettings = new DynamicDateSettings() }).Id;
            return Ui.Run(() => Groups.Instance.GetGroups(true).Single(g => g.Id == id));
        }

        /// <summary>A text field of the group.</summary>
        internal Guid NewField(Guid groupId, string caption)
        {
            var field = new SingleLineTextPropDef { Id = Guid.NewGuid(), GroupId = groupId, Caption = caption, PropType = PropertyDefinitionType.SingleLineTextPropDef, ContentType = ContentType.Content, PropSourceType = PropertyDefinitionSourceType.UserDefined };
            lock (Store.Sync)
                Store.PropertyDefinitions[field.Id] = field;
            return field.Id;
        }

        internal TorviviaProperty Text(Guid fieldId, string value) => new SingleLineTextProperty { PropertyDefId = fieldId, Value = value };

        /// <summary>A folder (no condition) or magnet of the group.</summary>
        internal Guid NewMagnet(Guid groupId, string name, Condition condition = null, Guid parentId = default(Guid))
        {
            lock (Store.Sync)
                return Store.NewMagnet(groupId, parentId, name, condition, UserId).Id;
        }

        /// <summary>A document of the group, with the text as its file and the fields when given.</summary>
        internal Guid NewDoc(Guid groupId, string name, string text = null, TorviviaProperty[] fields = null)
        {
            lock (Store.Sync)
            {
                var doc = Store.NewDoc(groupId, name, UserId);
                doc.Content.Properties = fields ?? doc.Content.Properties;
                if (text != null)
                {
                    var upload = new Store.Upload { ContentId = doc.Content.Id, NotCompressed = true, Finished = true };
                    upload.Parts.Add(Encoding.UTF8.GetBytes(text));
                    var id = Guid.NewGuid();
                    Store.Uploads[id] = upload;
                    doc.Files.Add(id);
                    doc.Content.FileVersion = 1;
                }
                return doc.Content.Id;
            }
        }

        public void Dispose()
        {
            Ui.Run(() => Window.DoClose());
            StandIn.Dispose();
            // The UI thread's loop ends here, so the test domain unloads without aborting it.
            Ui.Run(Application.ExitThread);
        }
    }

    [CollectionDefinition("client")]
    public sealed class ClientCollection : ICollectionFixture<MainWindow>
    {
    }
}
