using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClientTestKit;
using GarleVia;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using Program = Torvivia.WindowsClient.Program;
using static ClientTestKit.Kit;

namespace ClientMessages.Tests
{
    /// <summary>G5-G10: recycle bin, favourites, presence, profile, password, e-mail account.</summary>
    [Collection("client")]
    public class UserTests
    {
        private readonly MainWindow _main;

        public UserTests(MainWindow main)
        {
            _main = main;
        }

        /// <summary>
        /// The document is made in the store, and then fetched through the client's service client,
        /// so that the menus act on the same TorviviaContent the client would have.
        /// </summary>
        private TorviviaContent Doc(Guid groupId, string name, VisibilityStatus visibility = VisibilityStatus.Normal)
        {
            Guid id;
            lock (_main.Store.Sync)
            {
                var doc = _main.Store.NewDoc(groupId, name, _main.Me);
                doc.Content.VisibilityStatus = visibility;
                id = doc.Content.Id;
            }
            return Ui.Run(() => ServiceClient.TorviviaServiceClient.GetContentByIds(new GetContentByIdsArg(new[] { id })).Contents.Single());
        }

        /// <summary>
        /// Null once the document is gone from the store, so a final delete reads as null and a
        /// restore reads as Normal.
        /// </summary>
        private VisibilityStatus? Stored(Guid id)
        {
            lock (_main.Store.Sync)
                return _main.Store.Docs.TryGetValue(id, out var doc) ? doc.Content.VisibilityStatus : (VisibilityStatus?)null;
        }

        [Fact]
        public void TheRecycleBinListsTrashedDocumentsOfAllGroupsRestoresThemAndDeletesOneFinally()
        {
            var group = _main.NewGroup("Bin group");
            var first = Doc(group.Id, "First.txt");
            var second = Doc(group.Id, "Second.txt");
            var third = Doc(group.Id, "Third.txt");
            var list = Ui.Run(() =>
            {
                GroupControl.ShowGroup(group.Id);
                RunMenu(new GroupView(group.Id, Guid.Empty), "GroupControl.ViewMenu.Details");
                // The group is shown in its details view, and that group control's content list is
                // what Listed reads.
                return Field<TorviviaContentDataView>(Field<Panel>(Window, "groupControlPanel").Controls.OfType<GroupControl>().Single(c => c.GroupId == group.Id), "contentDataView");
            });
            bool Listed(TorviviaContent doc) => list.GetRowById(TorviviaContent.GetRowId(doc.Id)) != null;
            WaitFor(() => Listed(first) && Listed(second) && Listed(third));
            foreach (var doc in new[] { first, second, third })
                Ui.Run(() => RunMenu(doc, "MenuItem.Delete"));
            // The bin must hold all three documents, and the open group list must drop them.
            WaitFor(() => RecycleBin.Instance.Count == 3 && !Listed(first) && !Listed(second));
            // The first ten rows of the bin, which are enough to hold all three documents.
            var rows = Ui.Run(() => ((LanbeVo.IDataRowProvider)RecycleBin.Instance).AcquireRows(0, 10));
            // Both sides are sorted, so the bin's order does not matter.
            Assert.Equal(new[] { first.Id, second.Id, third.Id }.OrderBy(i => i), rows.Cast<TorviviaContent>().Select(c => c.Id).OrderBy(i => i));

            // A final delete removes the document from the store at once, so it can never be
            // restored.
            Ui.Run(() => RunMenu((IToolboxItem)rows.Cast<TorviviaContent>().Single(c => c.Id == third.Id), "MenuItem.DeleteFinally"));
            Assert.Null(Stored(third.Id));
            // A Yes answer is set up for the question that RestoreAll asks.
            Ui.OnMessage(DialogResult.Yes);
            Ui.Run(() => RunMenu(RecycleBin.Instance, "MenuItem.RestoreAll"));
            // Only the two documents still in the bin come back with Normal visibility.
            WaitFor(() => Stored(first.Id) == VisibilityStatus.Normal && Stored(second.Id) == VisibilityStatus.Normal);
            // The open group lists them again.
            WaitFor(() => Listed(first) && Listed(second));
        }

        [Fact]
        public void ADocumentBecomesAFavouriteOnTheDashboardAndTheStarTakesItOff()
        {
            var group = _main.NewGroup("Favourite group");
            var doc = Doc(group.Id, "Liked.txt");
            // A copy of the account's favourites, taken under the lock, so the check does not race
            // the server's threads.
            HashSet<Guid> Favorites() { lock (_main.Store.Sync) return new HashSet<Guid>(_main.Store.FindAccount(_main.Me).Favorites); }
            Ui.Run(() => RunMenu(doc, "MenuItem.Favorites"));
            Assert.Contains(doc.Id, Favorites());
            // The dashboard knows of the favourite at once, while its list shows it only after a
            // refresh, which is waited for.
            Assert.True(Ui.Run(() => Dashboard.Instance.IsFavorite(doc.Id)));
            var list = Field<ListView>(Field<DashboardControl>(Window, "dashboard"), "favoritesListView");
            // Each row of the list is tagged with a ContentInfo whose Id.Id is the document's id.
            WaitFor(() => list.Items.Cast<ListViewItem>().Any(i => ((ContentInfo)i.Tag).Id.Id == doc.Id));
            Ui.Run(() =>
            {
                Field<Button>(Window, "dashboardButton").PerformClick();
                Window.Toolbox.Show(doc);
                // The star button of the toolbox that shows the document takes it off both the
                // server's list and the dashboard.
                Call(Field<ToolboxControl>(Window, "toolboxControl"), "FavButtonClick", null, EventArgs.Empty);
            });
            Assert.DoesNotContain(doc.Id, Favorites());
            Assert.False(Ui.Run(() => Dashboard.Instance.IsFavorite(doc.Id)));
        }

        [Fact]
        public void AContactComingOnlineShowsInTheContacts()
        {
            // A shared group makes _main.Ben one of the contacts, and the refresh loads him.
            _main.NewGroup("Presence group");
            Ui.Run(() => Contacts.Refresh());
            lock (_main.Store.Sync)
                _main.Store.SetUserState(_main.Store.FindAccount(_main.Ben), UserState.Online);
            WaitFor(() => Contacts.TryGetUser(_main.Ben)?.UserState == UserState.Online);
        }

        [Fact]
        public void ThePasswordIsChangedOnlyToOneThePolicyAllows()
        {
            string password;
            lock (_main.Store.Sync)
            {
                password = _main.Store.FindAccount(_main.Me).Password;
                // The policy requires at least 8 characters and at least one digit.
                _main.Store.PasswordPolicy = new PasswordPolicy { PasswordLength = 8, DigitMinCount = 1 };
            }
            // Answers in the order the dialogs come, assumed to be old, new and repeated password;
            // "short1" has 6 characters and is refused, "longer12" has 8 characters with digits
            // and is accepted.
            foreach (var text in new[] { password, "short1", "short1", password, "longer12", "longer12" })
                Ui.On<InputDialog>(d =>
                {
                    d.TextBoxValue = text;
                    Ui.Click(d, "okButton");
                });
            Ui.OnMessage();
            Ui.OnMessage();
            try
            {
                Ui.Run(() =>
                {
                    Field<ToolStripMenuItem>(Window, "userProfileMenuItem").PerformClick();
                    RunMenu(Window.Toolbox.Content, "MenuItem.ChangePassword");
                });
                var messages = Ui.Messages.ToArray();
                // The expected text is formatted with an equal policy object, so it matches for as
                // long as the message shows the policy's text form.
                Assert.Equal(string.Format(LorvoMex.ResourceStrings.Get("ChangePasswordDialog.Error.NotMatchingPasswordPolicy"), new PasswordPolicy { PasswordLength = 8, DigitMinCount = 1 }), messages[0]);
                lock (_main.Store.Sync)
                    Assert.Equal("longer12", _main.Store.FindAccount(_main.Me).Password);
                // The password the client keeps for its logon follows the change.
                Assert.Equal("longer12", LogonDialog.Password);
            }
            finally
            {
                lock (_main.Store.Sync)
                    _main.Store.PasswordPolicy = new PasswordPolicy();
            }
        }
    
        /// <summary>Edits the toolbox's property row whose tag holds a value of the type, as a double-click on it does.</summary>
        private static void EditRow<T>()
        {
            var toolbox = Field<ToolboxControl>(Window, "toolboxControl");
            // A row's tag wraps the property in a private Tag field; rows whose tag has no such
            // field drop out through the null-conditional chain.
            var row = Field<ListView>(toolbox, "lvProps").Items.Cast<ListViewItem>().First(i =>
                i.Tag?.GetType().GetField("Tag", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(i.Tag) is T);
            Call(toolbox, "EditProperty", row);
        }

        [Fact]
        public void MyProfileTakesANewNameAndLanguage()
        {
            string language;
            lock (_main.Store.Sync)
                language = _main.Store.FindAccount(_main.Me).User.Language;
            var languages = LorvoMex.ResourceStrings.Languages;
            // Any language other than the current one, so the change can be seen.
            var other = languages.First(l => l != language);
            Ui.On<InputDialog>(d =>
            {
                d.TextBoxValue = "Anna Berg";
                Ui.Click(d, "okButton");
            });
            string chosen = null;
            // The second dialog picks the language by its native name, which is how the combo box
            // lists the languages.
            Ui.On<InputDialog>(d =>
            {
                var combo = Ui.Find(d, "comboBox") as ComboBox;
                combo.SelectedIndex = combo.Items.IndexOf(System.Globalization.CultureInfo.GetCultureInfo(other).NativeName);
                Ui.Click(d, "okButton");
            });
            Ui.Run(() =>
            {
                Field<ToolStripMenuItem>(Window, "userProfileMenuItem").PerformClick();
                EditRow<NameProperty>();
                EditRow<ComboBoxProperty>();
                // The UI culture is read on the same pass, right after the language was chosen.
                chosen = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            });
            lock (_main.Store.Sync)
            {
                // The name and the language are both stored at the server.
                Assert.Equal("Anna Berg", _main.Store.NameOf(_main.Me));
                Assert.Equal(other, _main.Store.FindAccount(_main.Me).User.Language);
            }
            Assert.Equal(other, chosen);
            // The profile, opened again from the user menu, shows the new language once the server told of the change.
            var toolbox = Field<ToolboxControl>(Window, "toolboxControl");
            WaitFor(() =>
            {
                Field<ToolStripMenuItem>(Window, "userProfileMenuItem").PerformClick();
                // The profile is opened again on each try until its row shows the new language's
                // native name.
                return Field<ListView>(toolbox, "lvProps").Items.Cast<ListViewItem>().Any(i => i.SubItems.Count > 1 && i.SubItems[1].Text == System.Globalization.CultureInfo.GetCultureInfo(other).NativeName);
            });
        }

        [Fact]
        public void ACouponTheServerDoesNotKnowIsRefused()
        {
            Ui.On<InputDialog>(d =>
            {
                d.TextBoxValue = "NO-SUCH-COUPON";
                Ui.Click(d, "okButton");
            });
            Ui.OnMessage();
            var offered = Program.PromotionCodesExists;
            // Forced on, so that the RedeemCoupon item is offered, and put back afterwards
            // whatever happens.
            Program.PromotionCodesExists = true;
            try
            {
                Ui.Run(() => RunMenu(Contacts.Me, "MenuItem.RedeemCoupon"));
            }
            finally
            {
                Program.PromotionCodesExists = offered;
            }
            // The only message shown is the invalid-coupon one.
            Assert.Equal(new[] { LorvoMex.ResourceStrings.Get("RedeemCouponDialog.InvalidCoupon") }, Ui.Messages);
        }
    
        /// <summary>
        /// Every control below the given one, depth-first, each parent before its children.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        [Fact]
        public void MyMailAccountIsEditedInItsTabAndChecked()
        {
            // Port 0 lets the system choose a free loopback port, which is read back from
            // LocalEndpoint; the check of the mail settings is pointed at it.
            var server = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            server.Start();
            var port = ((System.Net.IPEndPoint)server.LocalEndpoint).Port;
            EmailSettings Stored() { lock (_main.Store.Sync) return _main.Store.FindAccount(_main.Me).User.EmailSettings; }
            Ui.On<InputDialog>(d =>
            {
                // Only the visible boxes are filled: the LongTextBox takes the port, password
                // boxes take "secret" and the other boxes take "localhost".
                var boxes = Descendants(d).OfType<TextBox>().Where(b => b.Visible).ToArray();
                boxes.OfType<LanbeVo.LongTextBox>().Single().Value = port;
                foreach (var box in boxes.Where(b => !(b is LanbeVo.LongTextBox)))
                {
                    box.Text = box.UseSystemPasswordChar ? "secret" : "localhost";
                    // OnLostFocus runs each box's lost-focus handling, just as leaving the box
                    // would.
                    Call(box, "OnLostFocus", EventArgs.Empty);
                }
                Ui.Click(d, "okButton");
            });
            try
            {
                Ui.Run(() =>
                {
                    Field<ToolStripMenuItem>(Window, "userProfileMenuItem").PerformClick();
                    Window.Toolbox.Show(Contacts.Me, null, false, ToolboxTab.UserEmailSettings);
                    var toolbox = Field<ToolboxControl>(Window, "toolboxControl");
                    // The first row of the mail list is selected, and a double-click on it opens
                    // the editing dialog.
                    Field<ListView>(toolbox, "userEmailListView").Items[0].Selected = true;
                    Call(toolbox, "UserEmailListViewMouseDoubleClick", null, null);
                });
                WaitFor(() => Stored()?.EmailServer == "localhost");
                Assert.Equal(port, Stored().EmailPort);
                Assert.Equal("localhost", Stored().EmailUsername);
                Assert.Equal("secret", Stored().EmailPassword);

                Ui.OnMessage();
                Ui.Run(() =>
                {
                    RunMenu(Contacts.Me, "MenuItem.CheckUserEmailSettings", ToolboxTab.UserEmailSettings);
                    // The window's message loop is pumped with DoEvents for up to 20 seconds,
                    // until a message from the check has been recorded.
                    for (var end = DateTime.Now.AddSeconds(20); Ui.Messages.Count == 0 && DateTime.Now < end;)
                        Application.DoEvents();
                });
                Assert.Equal(new[] { LorvoMex.ResourceStrings.Get("ErrorCheckingUserEmailSettings.Successfully") }, Ui.Messages);
            }
            finally
            {
                // The listener is stopped even if a check above failed.
                server.Stop();
            }
            // After the good check, another item, then the profile again from the user menu shows no check error.
            var toolbox = Field<ToolboxControl>(Window, "toolboxControl");
            WaitFor(() =>
            {
                // Showing another item first makes the user menu load the profile again rather
                // than keep the item that was already shown.
                Window.Toolbox.Show(Groups.Instance);
                Field<ToolStripMenuItem>(Window, "userProfileMenuItem").PerformClick();
                return Window.Toolbox.ContentId == Contacts.Me.Id && !Field<Panel>(toolbox, "errorPanel").Visible;
            }, 15);
        }
    
        [Fact]
        public void AFolderThatSelectsMeIsATaskWhoseDocumentsOpenFromTheTasksList()
        {
            var group = _main.NewGroup("Task group");
            var doc = Doc(group.Id, "To approve.txt");
            // A user-defined selection field of the group's members, captioned Approver; it is put
            // straight into the store below.
            var field = new SelectionPropDef { Id = Guid.NewGuid(), GroupId = group.Id, Caption = "Approver", PropType = PropertyDefinitionType.SelectionPropDef, ContentType = ContentType.Content, PropSourceType = PropertyDefinitionSourceType.UserDefined, SelectionDefType = SelectionDefinitionType.GroupMembers };
            lock (_main.Store.Sync)
                _main.Store.PropertyDefinitions[field.Id] = field;
            // The document gets Anna by a stamp of the field, made on the group's Stamps node.
            Ui.On<StampInputDialog>(d =>
            {
                d.TextBoxValue = "Approve";
                ((CheckBox)Ui.Find(d, "stampMagnetCheckBox")).Checked = false;
                Ui.Click(d, "okButton");
            });
            Ui.Run(() => { GroupControl.ShowGroup(group.Id); RunMenu(new StampsOfGroup(group.Id), "MenuItem.AddStamp"); });
            WaitFor(() => GroupControl.GetStamps(group.Id).Any(s => s.Name == "Approve"));
            var stamp = Ui.Run(() => GroupControl.GetStamps(group.Id).Single(s => s.Name == "Approve"));
            // The field's value for the stamp: Anna ticked in the field's row.
            Ui.On<InputDialog>(d =>
            {
                // In the field's row the node tagged with the id of _main.Me is ticked; Nodes
                // searches the whole tree.
                Descendants(d).OfType<TreeView>().SelectMany(t => Nodes(t.Nodes)).First(n => n.Tag?.ToString() == _main.Me.ToString()).Checked = true;
                Ui.Click(d, "okButton");
            });
            Ui.Run(() =>
            {
                Window.Toolbox.Show(stamp, null, false, ToolboxTab.StampFields);
                var toolbox = Field<ToolboxControl>(Window.Toolbox, "_toolboxControl");
                Field<ToolStripDropDownItem>(Field<Panel>(toolbox, "fieldsTabPanel").Controls[0], "existingFieldMenuButton").DropDownItems.Cast<ToolStripDropDownItem>()
                    .SelectMany(letter => letter.DropDownItems.Cast<ToolStripItem>()).Single(i => ((PropertyDefinition)i.Tag).Id == field.Id).PerformClick();
                // Clicking the field's label on the stamp opens the value dialog that is answered
                // above; the change is then saved.
                Call(Descendants(Field<Panel>(toolbox, "fieldsTabPanel")).Single(l => l.Tag is StampField), "OnClick", EventArgs.Empty);
                RunMenu(stamp, "MenuItem.SaveChanges", ToolboxTab.StampFields);
            });
            // The store must hold exactly one field value for the stamp.
            WaitFor(() => { lock (_main.Store.Sync) return _main.Store.StampFields.TryGetValue(stamp.Id, out var f) && f.Length == 1; });
            Ui.Run(() =>
            {
                var item = ServiceClient.TorviviaServiceClient.GetContentByIds(new GetContentByIdsArg(new[] { doc.Id })).Contents.Single();
                var stamps = ((IToolboxItem)item).Menus(ToolboxTab.Properties, null).Single(m => m.Title == "MenuItem.Stamp");
                // Applying the stamp from the document's Stamp submenu gives the document the
                // field value that selects _main.Me.
                stamps.SubMenus.Single(m => m.Title == "Approve").MenuAction(item);
            });
            WaitFor(() => { lock (_main.Store.Sync) return _main.Store.Docs[doc.Id].Content.Properties?.OfType<SelectionProperty>().Any(p => p.SelectedIds.Contains(_main.Me)) == true; });
            // The folder is made in the group tree: its rule selects Anna in the field.
            Ui.On<SimpleMagnetInputDialog>(d =>
            {
                d.TextBoxValue = "My approvals";
                // The dialog's single condition is Approver equals _main.Me: the field is chosen
                // by raising the tree's AfterSelect, and the operator by its localized name.
                var single = Field<SingleConditionControl>(d.Controls.Find("simpleMagnetConditionPanel", true).Single().Controls.OfType<RootConditionControl>().Single(), "_conditionControl");
                var fields = Field<ZALVITRO.FormsUtilities.Controls.TreeViewComboBox>(single, "_fieldComboBox").TreeView;
                Call(fields, "OnAfterSelect", new TreeViewEventArgs(Nodes(fields.Nodes).Single(n => n.Text == "Approver"), TreeViewAction.ByMouse));
                var operators = Field<ComboBox>(single, "_operatorComboBox");
                operators.SelectedItem = operators.Items.Cast<object>().Single(o => o.ToString() == LorvoMex.ResourceStrings.Get("SingleConditionControl.Operator.Equals"));
                Field<SelectionTreeViewComboBox>(single, "_value1").CheckValuesById(new[] { _main.Me });
                Ui.Click(d, "okButton");
            });
            Ui.Run(() =>
            {
                GroupControl.ShowGroup(group.Id);
                var tree = Field<TreeView>(Field<Panel>(Window, "groupControlPanel").Controls.OfType<GroupControl>().Single(c => c.GroupId == group.Id), "treeView");
                var root = Nodes(tree.Nodes).Single(n => n.Text == LorvoMex.ResourceStrings.Get("GroupControl.ContentAll"));
                // The root node's ToolboxItem is read by reflection, and the new folder is added
                // from its menu.
                RunMenu((IToolboxItem)root.GetType().GetProperty("ToolboxItem").GetValue(root), "MenuItem.AddMagnet");
            });
            Guid magnetId;
            lock (_main.Store.Sync)
                magnetId = _main.Store.Magnets.Values.Single(m => m.GroupId == group.Id).Id;
            var button = Field<ToolStripButton>(Window, "tasksButton");
            // The tasks button shows only once a folder that selects the user exists, which is
            // what makes the folder a task.
            WaitFor(() => button.Available);
            var rows = Ui.Run(() =>
            {
                button.PerformClick();
                var list = Field<LanbeVo.DataView>(Window, "tasksDataView");
                list.SelectRow(TorviviaContent.GetRowId(magnetId));
                Call(Window, "TasksDataViewMouseDoubleClick", null, null);
                var content = Field<MainContentControl>(Window, "mainContentControl").ContentDataView;
                // A double-click on the folder in the tasks list opens its contents in the main
                // content view, and all its rows are read.
                return content.AcquireRows(0, content.MaxItemCount);
            });
            // Only the stamped document is in the folder.
            Assert.Equal(new[] { doc.Id }, rows.Cast<TorviviaContent>().Select(c => c.Id));
            // "Show in group" opens the folder in its group.
            Ui.Run(() => RunMenu(Window.Toolbox.Content, "GroupControl.Switch"));
            var control = Ui.Run(() => Field<Panel>(Window, "groupControlPanel").Controls.OfType<GroupControl>().Single(c => c.GroupId == group.Id));
            // The group opens with the folder selected and the document listed in it.
            WaitFor(() => Field<Guid?>(control, "_selectedMagnetId") == magnetId && Field<TorviviaContentDataView>(control, "contentDataView").GetRowById(TorviviaContent.GetRowId(doc.Id)) != null);
        }

        /// <summary>
        /// Every node of the tree, depth-first, each parent before its children.
        /// </summary>
        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
    }
}
