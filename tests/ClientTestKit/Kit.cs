using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using Xunit.Sdk;

namespace ClientTestKit
{
    /// <summary>
    /// The tests' ways into the client: its members by name, its menus, its group tree, and waits for
    /// a state. A test file uses them through "using static ClientTestKit.Kit;" or through its
    /// fixture (derived from <see cref="SignedIn"/>), e.g. MainWindow.Call.
    /// </summary>
    public abstract class Kit
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly;

        internal static MainForm Window => Program.MainForm;

        /// <summary>Calls a handler or other member of the object (declared by its type or a base type) by name.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            for (var type = target.GetType(); ; type = type.BaseType ?? throw new MissingMethodException(method))
                if (type.GetMethod(method, Any) is MethodInfo found)
                    return found.Invoke(target, args);
        }

        /// <summary>The field of the object (declared by its type or a base type) by name.</summary>
        public static T Field<T>(object target, string field)
        {
            for (var type = target.GetType(); ; type = type.BaseType ?? throw new MissingFieldException(field))
                if (type.GetField(field, Any) is FieldInfo found)
                    return (T)found.GetValue(target);
        }

        /// <summary>Waits (up to the seconds on an idle machine: times Ui.Busy) until the condition, asked on the UI thread, holds.</summary>
        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds * Ui.Busy);
            while (!Ui.Run(condition) && DateTime.UtcNow < end)
                System.Threading.Thread.Sleep(100);
            Assert.True(Ui.Run(condition));
        }

        /// <summary>Runs the action of the toolbox item's menu entry with that resource key (searched through submenus).</summary>
        public static void RunMenu(IToolboxItem item, string key, ToolboxTab tab = ToolboxTab.Properties)
        {
            var menu = Find(item.Menus(tab, null), LorvoMex.ResourceStrings.Get(key)) ?? throw new InvalidOperationException("no menu " + key);
            menu.MenuAction(item);
        }

        internal static ContentMenuDef Find(IEnumerable<ContentMenuDef> menus, string title) =>
            menus?.Select(m => m.MenuAction != null && m.Title == title ? m : Find(m.SubMenus, title)).FirstOrDefault(m => m != null);

        /// <summary>The item as the server gives it to the client.</summary>
        internal static T Item<T>(Guid id) where T : TorviviaContent =>
            (T)Ui.Run(() => ServiceClient.TorviviaServiceClient.GetContentByIds(new GetContentByIdsArg(new[] { id })).Contents.Single());

        /// <summary>Opens the group from the groups list, as a double-click does; gives its group control.</summary>
        internal static GroupControl OpenGroup(TorviviaGroup group) => Ui.Run(() =>
        {
            Window.FillGroups();
            Field<LanbeVo.DataView>(Window, "groupDataView").SelectRow(TorviviaContent.GetRowId(group.Id));
            Call(Window, "GroupDataViewMouseDoubleClick", null, null);
            return Field<Panel>(Window, "groupControlPanel").Controls.OfType<GroupControl>().Single();
        });

        /// <summary>The toolbox item of the group tree's node with that text (null while there is none), asked on the UI thread.</summary>
        internal static IToolboxItem Node(GroupControl control, string name) =>
            All(Field<TreeView>(control, "treeView").Nodes).Where(n => n.Text == name).Select(n => (IToolboxItem)n.GetType().GetProperty("ToolboxItem").GetValue(n)).FirstOrDefault();

        internal static IEnumerable<TreeNode> All(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
    }

    /// <summary>Each test begins with the UI thread free and no answer, message or error of an earlier test left ([assembly: CleanUi]).</summary>
    public sealed class CleanUiAttribute : BeforeAfterTestAttribute
    {
        public override void Before(MethodInfo methodUnderTest) => Ui.Reset();
    }
}
