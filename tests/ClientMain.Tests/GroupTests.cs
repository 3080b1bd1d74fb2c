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
    /// Tests of the "client" collection share one MainWindow fixture, which xUnit passes to the
    /// constructor, and do not run in parallel with one another. Group names must therefore differ
    /// from test to test, since every test's groups stay in the same store.
    /// </summary>
    [Collection("client")]
    public class GroupTests
    {
        private readonly MainWindow _main;

        public GroupTests(MainWindow main)
        {
            _main = main;
        }

        /// <summary>
        /// Finds a group in the store by its display name. SingleOrDefault gives null when no group
        /// has the name and throws when two do.
        /// </summary>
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
    
        /// <summary>
        /// Reads the store's private "_invitations" map by reflection. Its key is the invitation
        /// pin and its value pairs the group id with the role offered; the pin test takes the key
        /// of the single entry for its group.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.KeyValuePair<Guid, Role>> Invitations =>
            Field<System.Collections.Generic.Dictionary<string, System.Collections.Generic.KeyValuePair<Guid, Role>>>(_main.StandIn.Store, "_invitations");

        [Fact]
        public void InvitationByTheGroupsCreatorGivesThePersonAPinForTheGroupAndRole()
        {
            Ui.On<InputDialog>(d =>
            {
                d.TextBoxValue = "Invitation group";
                Ui.Click(d, "okButton");
            });
            Ui.Run(() => RunMenu(Groups.Instance, "MenuItem.CreateGroup"));
            // The client's own group object is used, not the stored one, matched by the id that
            // the store gave the new group.
            var group = Ui.Run(() => Groups.Instance.GetGroups(true).Single(g => g.Id == StoredGroup("Invitation group").Id));
            // The creator sees himself among the group's members.
            Ui.Run(() => Window.Toolbox.Show(group, null, false, ToolboxTab.Members));
            // The member tree has one top-level node per role, and each member is a child node
            // whose Tag is the TorviviaUser. Flattening the second level gives every member id.
            Assert.Contains(Ui.Run(() => Field<TreeView>(Field<ToolboxControl>(Window, "toolboxControl"), "tvMember").Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => ((TorviviaUser)n.Tag).Id).ToList()), id => id == _main.UserId);
            Ui.On<InvitationDialog>(d =>
            {
                Assert.Equal(group.Id, d.SelectedGroup.Id);
                ((ComboBox)Ui.Find(d, "roleCombo")).SelectedIndex = 1;
                Ui.Fill(d, "nameText", "Carla Diaz");
                Ui.Fill(d, "emailText", "carla@example.com");
                Ui.Click(d, "okButton");
            });
            // Expects the one message box that the invitation shows after the dialog closes.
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
                // The group is created by another account, so the signed-in user is not a member
                // until the pin is used.
                var ben = store.Accounts.First(a => a.User.Id != _main.UserId).User.Id;
                group = store.NewGroup("Joined group", ben, VersioningType.FourteenEditingDays, new ArchiveSettings());
                store.Invite(group.Id, Role.Editor, new SimpleContact { Name = "Anna", EMail = "anna@example.com" });
                pin = Invitations.Single(i => i.Value.Key == group.Id).Key;
            }
            // Two dialog answers are queued, the upper-cased pin first and the real pin second.
            // The foreach variable is fresh on each pass, so each handler keeps its own text.
            foreach (var text in new[] { pin.ToUpperInvariant(), pin })
                Ui.On<InputDialog>(d =>
                {
                    d.TextBoxValue = text;
                    Ui.Click(d, "okButton");
                });
            Ui.OnMessage();
            Ui.Run(() =>
            {
                // The first run gets the upper-cased pin and must be refused with a message. The
                // second run gets the real pin and joins.
                RunMenu(Groups.Instance, "MenuItem.InvitationPIN");
                RunMenu(Groups.Instance, "MenuItem.InvitationPIN");
            });
            // Exactly one message, the invalid-pin one, proves the malformed pin was refused and
            // the good one was not.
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
                // The delete dialog is confirmed by typing the resource's confirmation term,
                // formatted with the group's name.
                d.TextBoxValue = string.Format(LorvoMex.ResourceStrings.Get("GroupDeleteDialog.Term"), group.Name);
                Ui.Click(d, "okButton");
            });
            Ui.Run(() => RunMenu(group, "MenuItem.Delete"));
            // The deletion reaches the client's group list later than the store, so the test waits
            // for the group to be gone there.
            WaitFor(() => Groups.Instance.TryGetGroup(group.Id) == null);
            Assert.Null(StoredGroup("Copied group"));
        }
    
        [Fact]
        public void MembersAreAddedFromTheContactsMovedToAnotherRoleAndRemoved()
        {
            _main.NewGroup("Shared group");
            var group = _main.NewGroup("Members group", Role.Owner);
            var store = _main.StandIn.Store;
            Guid benId;
            lock (store.Sync)
                benId = store.Accounts.First(a => a.User.Id != _main.UserId).User.Id;
            var toolbox = Field<ToolboxControl>(Window, "toolboxControl");
            var tree = Field<TreeView>(toolbox, "tvMember");
            // The group as the client has it now (the server's messages may not have come yet), shown in
            // the same UI turn as the action (a toolbox update of an earlier test may still come in).
            void Show() => Window.Toolbox.Show(Groups.Instance.GetGroups(true).Single(g => g.Id == group.Id), null, false, ToolboxTab.Members);
            // Simulates a drag onto a role node by calling the toolbox's private drag handlers.
            // The point is taken 2 pixels inside the node and turned into screen coordinates,
            // which is what DragEventArgs carries. If DragEnterAndOver leaves the effect at None,
            // the drop target refused the data, and the test fails before the drop.
            void Drop(object data, string roleNode) => Ui.Run(() =>
            {
                // An earlier test's toolbox update may have replaced the content, so the group is
                // shown again before the drop.
                if ((toolbox.Content as TorviviaGroup)?.Id != group.Id)
                    Show();
                var node = tree.Nodes[roleNode];
                var point = tree.PointToScreen(new System.Drawing.Point(node.Bounds.X + 2, node.Bounds.Y + 2));
                var e = new DragEventArgs(new DataObject(data), 0, point.X, point.Y, DragDropEffects.All, DragDropEffects.None);
                Call(toolbox, "TvMemberDragEnterAndOver", tree, e);
                Assert.NotEqual(DragDropEffects.None, e.Effect);
                Call(toolbox, "TvMemberDragDrop", tree, e);
            });
            // The role in the store is the result; Role.None means the user is not a member.
            Role RoleOfBen() { lock (store.Sync) return store.RoleOf(group.Id, benId); }
            // Searches only the second tree level, where the member nodes are, and gives null when
            // the user is not listed.
            TreeNode NodeOfBen() => tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).SingleOrDefault(n => ((TorviviaUser)n.Tag).Id == benId);
            void Reload() => Ui.Run(Show);

            Ui.Run(() =>
            {
                Contacts.Refresh();
                Window.Toolbox.Show(group, null, false, ToolboxTab.Members);
            });
            // Dropping a contact row on the "mbWrite" node adds the user as Role.Editor.
            Drop(new IDataRow[] { Ui.Run(() => Contacts.GetUser(benId)) }, "mbWrite");
            Assert.Equal(Role.Editor, RoleOfBen());

            Reload();
            Assert.Equal("mbWrite", Ui.Run(() => NodeOfBen().Parent.Name));
            // Dragging the member's own node onto "mbDesign" moves the user to Role.Designer.
            Drop(Ui.Run(NodeOfBen), "mbDesign");
            Assert.Equal(Role.Designer, RoleOfBen());

            Reload();
            Assert.Equal("mbDesign", Ui.Run(() => NodeOfBen().Parent.Name));
            Ui.Run(() =>
            {
                if ((toolbox.Content as TorviviaGroup)?.Id != group.Id)
                    Show();
                var bounds = NodeOfBen().Bounds;
                // A right-button mouse-up on the member's node selects it for the context menu.
                // The menu is then closed and its remove handler is called directly, so no popup
                // is left open.
                Call(toolbox, "TvMemberMouseUp", tree, new MouseEventArgs(MouseButtons.Right, 1, bounds.X + 2, bounds.Y + 2, 0));
                Field<ContextMenuStrip>(toolbox, "groupMemberContextMenuStrip").Close();
                Call(toolbox, "RemoveGroupMemberToolStripMenuItemClick", null, EventArgs.Empty);
            });
            Assert.Equal(Role.None, RoleOfBen());
        }

        [Fact]
        public void LeavingAGroupTakesTheUserOutAndClosesIt()
        {
            var group = _main.NewGroup("Left group", Role.Editor);
            // The leave item is taken from the menus of the Members tab.
            Ui.Run(() => RunMenu(group, "MenuItem.LeaveGroup", ToolboxTab.Members));
            lock (_main.StandIn.Store.Sync)
                Assert.False(_main.StandIn.Store.IsMember(group.Id, _main.UserId));
        }
    
        [Fact]
        public void OpeningAGroupFromTheListShowsItsTreeAndItsDocuments()
        {
            var group = _main.NewGroup("Workspace group");
            Guid docId;
            lock (_main.StandIn.Store.Sync)
                docId = _main.StandIn.Store.NewDoc(group.Id, "Offer.txt", _main.UserId).Content.Id;
            Ui.Run(() =>
            {
                Window.FillGroups();
                // Selects the group's row and then calls the double-click handler, which opens the
                // selected group; the handler is called with null arguments.
                Field<DataView>(Window, "groupDataView").SelectRow(TorviviaContent.GetRowId(group.Id));
                Call(Window, "GroupDataViewMouseDoubleClick", null, null);
            });
            var control = Ui.Run(() => Field<Panel>(Window, "groupControlPanel").Controls.OfType<GroupControl>().Single());
            Assert.Equal(group.Id, control.GroupId);
            // The opened GroupControl must have built its tree.
            Assert.True(Ui.Run(() => Field<TreeView>(control, "treeView").Nodes.Count > 0));
            var list = Field<TorviviaContentDataView>(control, "contentDataView");
            // The documents list fills after the group opens, so the test waits for the new
            // document's row.
            WaitFor(() => list.GetRowById(TorviviaContent.GetRowId(docId)) != null);
        }
    
        /// <summary>
        /// Depth-first: each child is followed by all of its own descendants, so nested controls
        /// inside dialogs are found too.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        /// <summary>Edits the toolbox's property row whose tag holds a value of the type, as a double-click on it does.</summary>
        private static void EditRow<T>(Func<object, bool> takes = null)
        {
            var toolbox = Field<ToolboxControl>(Window, "toolboxControl");
            // First throws when no property row matches, which makes a test fail if the row is not
            // offered.
            var row = Field<ListView>(toolbox, "lvProps").Items.Cast<ListViewItem>().First(i =>
            {
                // Each row's Tag is an object whose private "Tag" field holds the property value.
                // A row without such a field gives null and never matches.
                var tag = i.Tag?.GetType().GetField("Tag", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(i.Tag);
                return tag is T && (takes == null || takes(tag));
            });
            Call(toolbox, "EditProperty", row);
        }

        [Fact]
        public void GroupSettingsAreEditedInTheToolboxProperties()
        {
            var group = _main.NewGroup("Settings group");
            Ui.On<EnumComboBoxInputDialog<VersioningType>>(d =>
            {
                var combo = (ComboBox)Ui.Find(d, "comboBox");
                // The last item of the versioning combo is the value asserted below,
                // VersioningType.All.
                combo.SelectedIndex = combo.Items.Count - 1;
                Ui.Click(d, "okButton");
            });
            Ui.On<InputDialog>(d =>
            {
                // The text values the group's documents hold are offered in a combo box.
                var name = Descendants(d).OfType<AutoCompleteComboBox>().Single();
                // Refresh follows the text change, before OK is clicked.
                name.Text = "Renamed group";
                name.Refresh();
                Ui.Click(d, "okButton");
            });
            Ui.Run(() =>
            {
                Window.Toolbox.Show(group, null, false, ToolboxTab.Properties);
                EditRow<EnumComboBoxProperty<VersioningType>>();
                EditRow<NameProperty>();
            });
            // The client's group (which the toolbox shows) gets the new versioning once the server's message came.
            WaitFor(() => Groups.Instance.TryGetGroup(group.Id).Versioning == VersioningType.All);
            lock (_main.StandIn.Store.Sync)
            {
                Assert.Equal(VersioningType.All, _main.StandIn.Store.Groups[group.Id].Versioning);
                Assert.Equal("Renamed group", _main.StandIn.Store.NameOf(group.Id));
            }

            // Duplicates allowed, an archive type, and duplicates no longer allowed show in their rows at once
            // (in the group clicked in the list: the list's refill after the change keeps no selection).
            string Shown(string row)
            {
                Field<LanbeVo.DataView>(Window, "groupDataView").SelectRow(TorviviaContent.GetRowId(group.Id));
                return Field<ListView>(Field<ToolboxControl>(Window, "toolboxControl"), "lvProps").Items.Cast<ListViewItem>()
                    .FirstOrDefault(i => i.Text == LorvoMex.ResourceStrings.Get("Properties." + row))?.SubItems[1].Text;
            }
            void Set<T>(T value, string row) where T : struct, IComparable, IFormattable, IConvertible
            {
                Ui.On<EnumComboBoxInputDialog<T>>(d =>
                {
                    ((ComboBox)Ui.Find(d, "comboBox")).SelectedIndex = Convert.ToInt32(value);
                    Ui.Click(d, "okButton");
                });
                Ui.Run(() =>
                {
                    Window.Toolbox.Show(Groups.Instance.TryGetGroup(group.Id), null, false, ToolboxTab.Properties);
                    EditRow<EnumComboBoxProperty<T>>();
                });
                // The row shows the resource text keyed by type and value, for example
                // "ArchiveType.Manual".
                WaitFor(() => Shown(row) == LorvoMex.ResourceStrings.Get(typeof(T).Name + "." + value), 1);
            }
            // Two rounds, (Yes, Manual) then (No, Automatic), so each row's value changes on every
            // round and the wait cannot succeed on a stale value.
            foreach (var (allow, archive) in new[] { (AllowDuplicatedContentType.Yes, ArchiveType.Manual), (AllowDuplicatedContentType.No, ArchiveType.Automatic) })
            {
                Set(allow, "AllowDuplicatedContent");
                Set(archive, "ArchiveType");
            }
        }
    
        [Fact]
        public void GroupEmailAddressIsAddedInTheToolboxAndAMemberAllowsItInTheDialog()
        {
            var store = _main.StandIn.Store;
            var group = _main.NewGroup("Mail group");
            // The group takes mail in its properties (offered as the server gives the user mail settings).
            Ui.On<EnumComboBoxInputDialog<EmailImportType>>(d =>
            {
                ((ComboBox)Ui.Find(d, "comboBox")).SelectedIndex = (int)EmailImportType.ManualAndAutomated;
                Ui.Click(d, "okButton");
            });
            Ui.Run(() =>
            {
                Window.Toolbox.Show(group, null, false, ToolboxTab.Properties);
                EditRow<EnumComboBoxProperty<EmailImportType>>();
            });
            GroupEmail Stored()
            {
                lock (store.Sync)
                    return store.GroupEmails[group.Id].Single();
            }
            // The toolbox offers the addresses once the client has the group's new setting from the server's event.
            WaitFor(() => Groups.Instance.TryGetGroup(group.Id)?.EmailImportType == EmailImportType.ManualAndAutomated);
            Ui.Run(() =>
            {
                Window.Toolbox.Show(Groups.Instance.GetGroups(true).Single(g => g.Id == group.Id), null, false, ToolboxTab.EmailAddresses);
                var emails = Field<GroupEmailGroup>(Field<ToolboxControl>(Window, "toolboxControl"), "groupEmailGroup");
                Ui.Fill(emails, "newEmailTextBox", "scans@example.com");
                // The icon button submits the typed address; the store gets it later, so the next
                // line waits for it.
                Ui.Click(emails, "iconButton1");
            });
            WaitFor(() => { lock (store.Sync) return store.GroupEmails.ContainsKey(group.Id); });
            // Both values are compared in one assertion: the address and the group-side state,
            // "Active".
            Assert.Equal(new[] { "scans@example.com", "Active" }, new[] { Stored().Email, Stored().GroupState.ToString() });

            // An address the member has not answered yet is shown at start-up for allowing or ignoring.
            lock (store.Sync)
                Stored().UserState = GroupEmailState.None;
            Ui.On<GroupEmailDialog>(d =>
            {
                var choice = Descendants(d).OfType<ComboBoxButton>().Single();
                // Item 0 of the choice button's private menu is the choice that makes the member's
                // state Active, as the last assertion checks.
                Field<ContextMenuStrip>(choice, "_menu").Items[0].PerformClick();
                Ui.Click(d, "okButton");
            });
            Ui.Run(() =>
            {
                // Gathers, for each group, the addresses the user has not answered yet. Groups
                // with none are dropped before the dialog gets them.
                var open = Cache.GroupEmails.GetAll(true).ToDictionary(p => p.Key, p => p.Value.Where(e => e.UserState == GroupEmailState.None).ToList());
                using (var dialog = new GroupEmailDialog(open.Where(p => p.Value.Count > 0).ToDictionary(p => p.Key, p => p.Value)))
                    dialog.ShowDialog();
            });
            Assert.Equal(GroupEmailState.Active, Stored().UserState);
        }
    
        private TorviviaContent NewDoc(Guid groupId, string name)
        {
            Guid id;
            lock (_main.StandIn.Store.Sync)
                id = _main.StandIn.Store.NewDoc(groupId, name, _main.UserId).Content.Id;
            // The document is fetched through the service client so the test has it as the client
            // sees it, not the store's object.
            return Ui.Run(() => (TorviviaContent)ServiceClient.TorviviaServiceClient.GetContentByIds(new GetContentByIdsArg(new[] { id })).Contents.Single());
        }

        [Fact]
        public void ViewMenuSetsTheListLayoutAndTheDetailsColumnsAddedAreSaved()
        {
            var group = _main.NewGroup("Layout group");
            // The group list's refill after the server's message of the new membership shows the groups' toolbox:
            // the view is set after it (a refill later took the toolbox from the columns).
            WaitFor(() => Window.Toolbox.Content is Groups);
            IToolboxItem view = null;
            Ui.Run(() =>
            {
                // Opens the group's control before the view menu is run.
                GroupControl.ShowGroup(group.Id);
                view = new GroupView(group.Id, Guid.Empty);
                RunMenu(view, "GroupControl.ViewMenu.Details");
            });
            var list = Field<TorviviaContentDataView>(Field<Panel>(Window, "groupControlPanel").Controls.OfType<GroupControl>().Single(), "contentDataView");
            // The chosen layout is both saved for the group in the client settings and applied to
            // the open list.
            Assert.Equal(TorviviaContentDataViewType.DesignDetails, TorviviaClientSettings.GetGroupContentDataViewType(group.Id));
            Assert.Equal(TorviviaContentDataViewType.DesignDetails, Ui.Run(() => list.ViewType));

            // Editing the details switches the list to PersonalDetails and shows the branch's
            // columns in the toolbox, which the next lines wait for.
            Ui.Run(() => RunMenu(view, "GroupControl.ViewMenu.EditDetails"));
            Assert.Equal(TorviviaContentDataViewType.PersonalDetails, Ui.Run(() => list.ViewType));
            WaitFor(() => Window.Toolbox.Content is BranchColumns);
            var columns = Ui.Run(() => (BranchColumns)Window.Toolbox.Content);
            PropertyDefinition added = null;
            Ui.On<InputDialog>(d =>
            {
                // Takes the first field node under the first-level nodes, checks it and remembers
                // its definition for the final assertion.
                var field = Descendants(d).OfType<PropDefTreeView>().Single().Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.OfType<PropDefTreeNode>()).First();
                field.Checked = true;
                added = field.PropDef;
                Ui.Click(d, "okButton");
            });
            Ui.Run(() =>
            {
                RunMenu(columns, "MenuItem.BranchColumns.AddColumn");
                RunMenu(columns, "MenuItem.BranchColumns.Save");
            });
            lock (_main.StandIn.Store.Sync)
                Assert.Contains(added.Id, _main.StandIn.Store.Columns.Single(c => c.Columns.BranchId.GroupId == group.Id && c.UserId == _main.UserId).Columns.Columns.Select(c => c.PropDefId));
        }

        [Fact]
        public void DocumentsAreCollectedOnTheGroupClipboardRemovedAndCleared()
        {
            var group = _main.NewGroup("Clipboard group");
            var offer = NewDoc(group.Id, "Offer.txt");
            var order = NewDoc(group.Id, "Order.txt");
            NewDoc(group.Id, "Invoice.txt");
            // Each group has its own clipboard, got by the group's id.
            var clipboard = GroupContentClipboard.Get(group.Id);
            var control = Ui.Run(() =>
            {
                GroupControl.ShowGroup(group.Id);
                RunMenu(offer, "MenuItem.Clipboard");
                RunMenu(order, "MenuItem.Clipboard");
                var shown = Field<Panel>(Window, "groupControlPanel").Controls.OfType<GroupControl>().Single();
                // Selecting the clipboard node makes the content list show the clipboard's
                // documents.
                Field<TreeView>(shown, "treeView").SelectedNode = Field<TreeNode>(shown, "_clipboardNode");
                return shown;
            });
            // The clipboard's list shows the documents on it; a listed one is offered for removal.
            var list = Field<TorviviaContentDataView>(control, "contentDataView");
            // Both added documents must be listed before one of them is removed through its own
            // menu.
            WaitFor(() => list.MaxItemCount == 2 && list.GetRowById(TorviviaContent.GetRowId(offer.Id)) != null);
            Ui.Run(() => RunMenu((TorviviaContent)list.GetRowById(TorviviaContent.GetRowId(offer.Id)), "MenuItem.RemoveFromClipboard"));
            Assert.False(clipboard.ContainsContent(offer.Id));
            Assert.True(clipboard.ContainsContent(order.Id));
            // One document is left after the removal, and none after the clear.
            WaitFor(() => list.MaxItemCount == 1);
            Ui.Run(() => RunMenu(clipboard, "MenuItem.ClearClipboard"));
            Assert.Equal(0, clipboard.ContentCount);
            WaitFor(() => list.MaxItemCount == 0);
        }

        [Fact]
        public void ArchiveScheduleOfARemovedFieldOpensAndTakesNoOffsetBeyondTheRangeOfDates()
        {
            var store = _main.StandIn.Store;
            var group = _main.NewGroup("Removed field group");
            var removed = Guid.NewGuid();
            lock (store.Sync)
                store.Groups[group.Id].ArchiveSettings = new ArchiveSettings { ArchiveType = ArchiveType.Automatic, DateSettings = new DynamicDateSettings { FieldRefId = removed } };
            Ui.On<DateTimeDialog>(d =>
            {
                // 3000 years back leave the range of dates: no offset is taken
                ((ComboBox)Ui.Find(d, "deductingComboBox")).SelectedIndex = 2;
                Ui.Fill(d, "deductingTextBox", "3000");
                Ui.Click(d, "okButton");
            });
            Ui.Run(() =>
            {
                Window.Toolbox.Show(Groups.Instance.GetGroups(true).Single(g => g.Id == group.Id), null, false, ToolboxTab.Properties);
                EditRow<DynamicDateSettings>();
            });
            lock (store.Sync)
            {
                // Opening the dialog must not keep the field id that no longer exists.
                Assert.NotEqual(removed, store.Groups[group.Id].ArchiveSettings.DateSettings.FieldRefId);
                // The out-of-range offset leaves the subtraction at 0.
                Assert.Equal(0, store.Groups[group.Id].ArchiveSettings.DateSettings.SubtractFromDateTimeValue);
            }
        }
    }
}
