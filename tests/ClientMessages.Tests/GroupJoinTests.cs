using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClientTestKit;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using static ClientTestKit.Kit;

namespace ClientMessages.Tests
{
    /// <summary>B6, G7: a user who joins a group by its invitation PIN.</summary>
    [Collection("client")]
    public class GroupJoinTests
    {
        private readonly MainWindow _main;

        public GroupJoinTests(MainWindow main)
        {
            _main = main;
        }

        [Fact]
        public void TheJoinerSeesTheGroupsAdminAmongItsMembersAndInHisContactsAtOnce()
        {
            // A user who shares no group with Anna yet: her group, and the PIN she invited Anna with.
            var store = _main.Store;
            Guid carla, groupId;
            string pin;
            lock (store.Sync)
            {
                carla = store.AddAccount("carla@example.com", "carla", "Carla Diaz", "en").User.Id;
                groupId = store.NewGroup("Carla's group", carla, VersioningType.FourteenEditingDays, new ArchiveSettings { ArchiveType = ArchiveType.Manual, DateSettings = new DynamicDateSettings() }).Id;
                store.Invite(groupId, Role.Editor, new SimpleContact { Name = "Anna", EMail = "anna@example.com" });
                // _invitations maps each PIN to its group and role; Single fails unless exactly
                // one invitation names this group.
                pin = Field<Dictionary<string, KeyValuePair<Guid, Role>>>(store, "_invitations").Single(i => i.Value.Key == groupId).Key;
            }
            Ui.On<InputDialog>(d =>
            {
                d.TextBoxValue = pin;
                Ui.Click(d, "okButton");
            });
            // The menu raises the InputDialog, and that dialog is filled with the PIN and
            // confirmed.
            Ui.Run(() => RunMenu(Groups.Instance, "MenuItem.InvitationPIN"));

            // The join's results reach the client later, so the test waits until both the group
            // and the admin as a user are known.
            WaitFor(() => Groups.Instance.TryGetGroup(groupId) != null && Contacts.TryGetUser(carla) != null);
            var admins = Ui.Run(() =>
            {
                Window.Toolbox.Show(Groups.Instance.TryGetGroup(groupId), null, false, ToolboxTab.Members);
                // The members tab lists the admins under the mbAdmin node, each child tagged with
                // its TorviviaUser; only the group's creator may be listed there.
                return Field<TreeView>(Field<ToolboxControl>(Window, "toolboxControl"), "tvMember").Nodes["mbAdmin"].Nodes.Cast<TreeNode>().Select(n => ((TorviviaUser)n.Tag).Id).ToList();
            });
            Assert.Equal(new[] { carla }, admins);
        }
    }
}
