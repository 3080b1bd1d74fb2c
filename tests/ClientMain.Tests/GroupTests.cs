using System;
using System.Linq;
using System.Windows.Forms;
using ClientTestKit;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using static ClientMain.Tests.MainWindow;

namespace ClientMain.Tests
{
    [Collection("client")]
    public class GroupTests
    {
        private readonly MainWindow _main;

        public GroupTests(MainWindow main)
        {
            _main = main;
        }

        private TorviviaGroup StoredGroup(string name)
        {
            lock (_main.StandIn.Store.Sync)
                return _main.StandIn.Store.Groups.Values.SingleOrDefault(g => _main.StandIn.Store.NameOf(g.Id) == name);
        }

        [Fact]
        public void CreateGroupMenuCreatesTheGroupAndOpensIt()
        {
            Ui.On<InputDialog>(d =>
            {
                d.TextBoxValue = "Created group";
                Ui.Click(d, "okButton");
            });
            Ui.Run(() => RunMenu(Groups.Instance, "MenuItem.CreateGroup"));
            var group = StoredGroup("Created group");
            Assert.NotNull(group);
            Assert.Equal(VersioningType.FourteenEditingDays, group.Versioning);
            Assert.Equal(group.Id, Window.Toolbox.ContentId);
            Assert.NotNull(Groups.Instance.TryGetGroup(group.Id));
        }
    
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.KeyValuePair<Guid, Role>> Invitations =>
            Field<System.Collections.Generic.Dictionary<string, System.Collections.Generic.KeyValuePair<Guid, Role>>>(_main.StandIn.Store, "_invitations");

        [Fact]
        public void InvitationOfAGroupAdminGivesThePersonAPinForTheGroupAndRole()
        {
            var group = _main.NewGroup("Invitation group");
            Ui.On<InvitationDialog>(d =>
            {
                Assert.Same(group, d.SelectedGroup);
                ((ComboBox)Ui.Find(d, "roleCombo")).SelectedIndex = 1;
                Ui.Fill(d, "nameText", "Carla Diaz");
                Ui.Fill(d, "emailText", "carla@example.com");
                Ui.Click(d, "okButton");
            });
            Ui.OnMessage();
            Ui.Run(() => RunMenu(group, "MenuItem.Invitation"));
            lock (_main.StandIn.Store.Sync)
                Assert.Contains(new System.Collections.Generic.KeyValuePair<Guid, Role>(group.Id, Role.Editor), Invitations.Values);
        }

        [Fact]
        public void InvitationPinJoinsTheGroupAndAMalformedPinIsRefusedBeforeAsking()
        {
            var store = _main.StandIn.Store;
            TorviviaGroup group;
            string pin;
            lock (store.Sync)
            {
                var ben = store.Accounts.First(a => a.User.Id != _main.UserId).User.Id;
                group = store.NewGroup("Joined group", ben, VersioningType.FourteenEditingDays, new ArchiveSettings());
                store.Invite(group.Id, Role.Editor, new SimpleContact { Name = "Anna", EMail = "anna@example.com" });
                pin = Invitations.Single(i => i.Value.Key == group.Id).Key;
            }
            foreach (var text in new[] { pin.ToUpperInvariant(), pin })
                Ui.On<InputDialog>(d =>
                {
                    d.TextBoxValue = text;
                    Ui.Click(d, "okButton");
                });
            Ui.OnMessage();
            Ui.Run(() =>
            {
                RunMenu(Groups.Instance, "MenuItem.InvitationPIN");
                RunMenu(Groups.Instance, "MenuItem.InvitationPIN");
            });
            Assert.Equal(new[] { LorvoMex.ResourceStrings.Get("RegistrationDialog.Message.InvalidInvitationPin") }, Ui.Messages);
            lock (store.Sync)
                Assert.Equal(Role.Editor, store.RoleOf(group.Id, _main.UserId));
        }

        [Fact]
        public void AdminCopiesAndDeletesAGroup()
        {
            var group = _main.NewGroup("Copied group");
            Ui.On<InputDialog>(d =>
            {
                d.TextBoxValue = "Copy of the group";
                Ui.Click(d, "okButton");
            });
            Ui.OnMessage();
            Ui.Run(() => RunMenu(group, "MenuItem.Copy"));
            Assert.NotNull(StoredGroup("Copy of the group"));

            Ui.On<InputDialog>(d =>
            {
                d.TextBoxValue = string.Format(LorvoMex.ResourceStrings.Get("GroupDeleteDialog.Term"), group.Name);
                Ui.Click(d, "okButton");
            });
            Ui.Run(() => RunMenu(group, "MenuItem.Delete"));
            WaitFor(() => Groups.Instance.TryGetGroup(group.Id) == null);
            Assert.Null(StoredGroup("Copied group"));
        }
    }
}
