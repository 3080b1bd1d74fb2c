/*
 * Adds client-side behavior to the group data type: the toolbox context menus, and the dialogs and
 * service calls behind them for inviting, importing, scanning, exporting, copying, leaving and
 * deleting. Menu entries are built on each call from the group's State and from the current user's
 * role. RoleOf reads that role from the Members dictionary, and IsAdmin, IsDesigner and IsEditor
 * cache it on first read. EqualsForToolbox decides whether two group snapshots differ in anything
 * the toolbox compares. DragFilesOnDesktop writes dropped files into matching existing contents
 * and hands the rest to the importer, while the IMagnetParent members present the group as a root
 * with no parent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Torvivia.ClientExceptions;
using LanbeVo;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient.TorviviaServiceReference
{
    public sealed partial class TorviviaGroup : IToolboxItem
    {
        #region PROPERTIES

        /// <summary>
        /// Fixed kind markers: this property and ClipboardItemType both report Group for every
        /// instance.
        /// </summary>
        internal override ContentType ContentType
        {
            get { return ContentType.Group; }
        }

        public override ClipboardItemType ClipboardItemType
        {
            get { return ClipboardItemType.Group; }
        }

        /// <summary>
        ///   Checks whether this instance is being copied.
        /// </summary>
        public bool IsCopied
        {
            // The plain preparation state and the state delayed by an exhausted user quota both
            // count as being copied; every other state yields false.
            get { return this.State == ContentState.InPreparation || this.State == ContentState.PreparationDelayedDueToExhaustedUserQuota; }
        }

        #endregion

        #region IToolboxItem Members

        /// <summary>
        /// Builds a new menu list on every call. Each entry's action captures this instance, so it
        /// acts on the group the menu was built for. contentSource is not read here.
        /// </summary>
        List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNullAttribute] IContentSource contentSource)
        {
            // Created first because it is the only entry returned while the group is not Ready,
            // and that early return comes before the IsAdmin check that guards Delete on the
            // Properties tab.
            var delete = new ContentMenuDef("MenuItem.Delete", MenuImage.DeleteFinally, content => this.Delete());
            if (this.State != ContentState.Ready)
                return new List<ContentMenuDef> { delete };

            var res = new List<ContentMenuDef>();
            // Shared by the Properties and Members tabs. The Invite request maps the single role
            // picked in the dialog to a one-element contact array built from the entered name and
            // e-mail. It sends the id of the dialog's SelectedGroup, which starts as this group.
            // Any result other than Successfully shows one generic error.
            var invitation = new ContentMenuDef("MenuItem.Invitation", MenuImage.Invitation, content =>
            {
                var invitationDialog = new InvitationDialog { SelectedGroup = this };
                if (invitationDialog.ShowDialog() != DialogResult.OK)
                    return;
                var inviteResponse = ServiceClient.TorviviaServiceClient.Invite(new InviteArg
                {
                    GroupId = invitationDialog.SelectedGroup.Id,
                    Invitations = new Dictionary<Role, SimpleContact[]> { { invitationDialog.SelectedRole, new SimpleContact { Name = invitationDialog.FullName, EMail = invitationDialog.EMail }.WrapInArray() } }
                });
                if (inviteResponse.Result == InviteResult.Successfully)
                    TorviviaMessageBox.ShowInfo("Message.InvitationSended", MessageBoxIcon.Asterisk);
                else
                    TorviviaMessageBox.ShowError("ErrorMessage.ErrorAtInvitation");
            });

            switch (tab)
            {
                case ToolboxTab.Properties:
                {
                    // Editors get the New submenu and a SendTo submenu whose entries depend on
                    // admin rights and favorite status. Everyone else gets SendTo with only
                    // Favorites, and only if the group is not already a favorite.
                    if (this.IsEditor && this.State == ContentState.Ready)
                    {
                        if (tab == ToolboxTab.Properties)
                        {
                            var importFiles = new ContentMenuDef("MenuItem.ImportFiles", MenuImage.NewImport, content =>
                            {
                                // Multiselect allows several files in one import; ImportFiles runs
                                // only when the user confirms and at least one name was chosen.
                                var openFileDialog = new OpenFileDialog { CheckFileExists = true, CheckPathExists = true, Multiselect = true, ValidateNames = true };
                                if (openFileDialog.ShowDialog() == DialogResult.OK && openFileDialog.FileNames.HasValues())
                                    FileImporter.ImportFiles(openFileDialog.FileNames, Id);
                            });
                            var scanDocuments = new ContentMenuDef("MenuItem.ScanDocuments", MenuImage.Scanner, content => Scan(Id));
                            var menuItems = new List<ContentMenuDef>(new[] { importFiles, scanDocuments });
                            // Template entries for this group are appended after the fixed import
                            // and scan entries, so they appear last in the New submenu.
                            menuItems.AddRange(ContentTemplate.GetMenus(Id));

                            res.Add(new ContentMenuDef("MenuItem.New", MenuImage.Add, menuItems.ToArray()));
                        }

                        var shareMenuItems = new List<ContentMenuDef>(new[] { invitation });
                        if (this.IsAdmin)
                            shareMenuItems.Add(new ContentMenuDef("MenuItem.Export", MenuImage.FileExport, content =>
                            {
                                var exportDialog = new ExportDialog();
                                // Export is offered to admins only. The property definitions come
                                // from BranchColumns for this group's id, and if LoadView returns
                                // false the dialog is never shown.
                                var exportController = new ExportController(exportDialog, this.GetContentId(), BranchColumns.GetPropertyDefinitions(true, new BranchId(Id)), false);
                                if (!exportController.LoadView())
                                    return;
                                exportDialog.ShowDialog();
                            }));
                        if (!Dashboard.Instance.IsFavorite(this.Id))
                            shareMenuItems.Add(new ContentMenuDef("MenuItem.Favorites", MenuImage.Favorite, this.SetAsFavorite));
                        res.Add(new ContentMenuDef("MenuItem.SendTo", MenuImage.SendTo,
                                                   shareMenuItems.ToArray()));
                    }
                    else if (!Dashboard.Instance.IsFavorite(this.Id))
                        res.Add(new ContentMenuDef("MenuItem.SendTo", MenuImage.SendTo, new ContentMenuDef("MenuItem.Favorites", MenuImage.Favorite, this.SetAsFavorite)));

                    // Copy and Delete sit at the top level of the menu and are added only for
                    // admins.
                    if (this.IsAdmin)
                    {
                        res.Add(new ContentMenuDef("MenuItem.Copy", MenuImage.ContentCopy, c => this.Copy()));
                        res.Add(delete);
                    }
                    break;
                }
                case ToolboxTab.Members:
                {
                    if (this.IsEditor)
                        res.Add(new ContentMenuDef("MenuItem.SendTo", MenuImage.SendTo, invitation));
                    // Leaving is offered to every member, editor or not, and removes the signed-in
                    // user (Contacts.Me) from this group.
                    res.Add(new ContentMenuDef("MenuItem.LeaveGroup", MenuImage.GroupQuit, content =>
                    {
                        var arg = new RemoveUserFromGroupArg { GroupId = Id, UserId = Contacts.Me.Id };
                        var removeUserFromGroupResponse = ServiceClient.TorviviaServiceClient.RemoveUserFromGroup(arg);
                        switch (removeUserFromGroupResponse.Result)
                        {
                            case RemoveUserFromGroupResult.Successfully:
                                GroupControl.CloseGroup(Id);
                                Program.MainForm.Toolbox.Show(Contacts.Me);
                                break;
                            // The service refuses to remove the last admin, and that case gets its
                            // own message instead of the generic error.
                            case RemoveUserFromGroupResult.CannotRemoveLastAdmin:
                                TorviviaMessageBox.ShowError("ErrorMessage.CannotDeleteLastAdmin");
                                break;
                            case RemoveUserFromGroupResult.NotAuthorized:
                            default:
                                TorviviaMessageBox.ShowError("ErrorMessage.ErrorRemovingUserFromGroup");
                                break;
                        }
                    }));
                    break;
                }
                // None and unknown tabs return the list as it stands, which is still empty at this
                // point.
                case ToolboxTab.None:
                default:
                    return res;
            };

            return res;
        }

        /// <summary>
        ///   Copies this group.
        /// </summary>
        private void Copy()
        {
            // Each option is a check box that starts ticked, so by default contents, members,
            // e-mail settings and weblinks are all copied.
            var copyContents = new BoolValue(true) { Caption = ResourceStrings.Get("CopyGroupDialog.CopyContents") };
            var copyUsers = new BoolValue(true) { Caption = ResourceStrings.Get("CopyGroupDialog.CopyMembers") };
            var copyEmailSettings = new BoolValue(true) { Caption = ResourceStrings.Get("CopyGroupDialog.CopyEmailSettings") };
            var copyWeblinks = new BoolValue(true) { Caption = ResourceStrings.Get("CopyGroupDialog.RecreateWeblinks") };
            using (var dialog = new InputDialog(new InputValue[] { copyContents, copyUsers, copyEmailSettings, copyWeblinks },
                InputDialogBase.InputType.SingleLineTextAndProps)
            {
                // The proposed name is made by inserting the current Name into the NewGroupName
                // format string.
                DialogTitle = ResourceStrings.Get("CopyGroupDialog.Title"),
                DialogHelpText = ResourceStrings.Get("CopyGroupDialog.HelpText"),
                Description = ResourceStrings.Get("CopyGroupDialog.Description"),
                TextBoxValue = String.Format(ResourceStrings.Get("CopyGroupDialog.NewGroupName"), Name),
            })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                var newGroupName = dialog.TextBoxValue;
                // Each ticked box adds its bit to the flags. For example, ticking only contents
                // and members yields CopyGroupContents | CopyGroupMembers, and unticking all four
                // leaves None.
                var options = CopyGroupOption.None;
                if (copyContents.Value)
                    options |= CopyGroupOption.CopyGroupContents;
                if (copyUsers.Value)
                    options |= CopyGroupOption.CopyGroupMembers;
                if (copyEmailSettings.Value)
                    options |= CopyGroupOption.CopyEmailSettings;
                if (copyWeblinks.Value)
                    options |= CopyGroupOption.RecreateWeblinks;
                // The new name is sent exactly as entered; this method does not check it for empty
                // or duplicate values.
                var copyGroupResponse = ServiceClient.TorviviaServiceClient.CopyGroup(new CopyGroupArg { Name = newGroupName, GroupId = Id, Options = options });
                // On failure the message key is built from the result name, so every
                // CopyGroupResult value needs a resource string named CopyGroupResult followed by
                // a dot and that value's name.
                if (copyGroupResponse.Result == CopyGroupResult.Successfully)
                    TorviviaMessageBox.ShowInfo("CopyGroupResult.Successfully", MessageBoxIcon.Asterisk);
                else
                    TorviviaMessageBox.ShowError("CopyGroupResult." + copyGroupResponse.Result);
            }
        }

        /// <summary>
        /// Static so the New submenu can call it with this group's Id.
        /// </summary>
        internal static void Scan(Guid groupId)
        {
            try
            {
                new ScannerDialog(groupId).ShowDialog();
            }
            catch (Exception ex)
            {
                // An exception from the dialog is caught and passed to a new
                // TorviviaClientException, and Scan returns without rethrowing it.
                new TorviviaClientException("Error while scanning", ex, true);
            }
        }

        #endregion

        #region CompareByToolboxProperties

        /// <summary>
        /// Returns true only when other is a group that matches in the base comparison, in every
        /// import, e-mail, archive and duplicate setting, and in the members of each role.
        /// ArchiveSettingsField is compared with Equals called on this instance, so it must not be
        /// null here. The black-list and white-list strings compare by value.
        /// </summary>
        protected override bool EqualsForToolbox(TorviviaContent other)
        {
            var g = other as TorviviaGroup;
            if (g == null || !base.EqualsForToolbox(g) || g.EmailImportTypeField != this.EmailImportTypeField || g.EmailImportBehaviourField != this.EmailImportBehaviourField ||
                this.AllowServersideImportField != g.AllowServersideImportField
                || this.ImportBehaviourField != g.ImportBehaviourField || !this.ArchiveSettingsField.Equals(g.ArchiveSettingsField) || this.EmailAttachmentBlackListField != g.EmailAttachmentBlackListField ||
                this.EmailAttachmentWhiteListField != g.EmailAttachmentWhiteListField || this.AllowDuplicatedContentField != g.AllowDuplicatedContentField)
                return false;

            // The same dictionary reference, including both being null, counts as equal without
            // checking any roles.
            if (this.MembersField == g.MembersField)
                return true;
            foreach (var role in Roles.All)
            {
                // A null dictionary and a missing role key both yield a null array, so a role
                // present on only one side is compared as null against the other side's array.
                Guid[] membersA, membersB;
                if (this.MembersField != null)
                    this.MembersField.TryGetValue(role, out membersA);
                else
                    membersA = null;
                if (g.MembersField != null)
                    g.MembersField.TryGetValue(role, out membersB);
                else
                    membersB = null;
                // Every role in Roles.All is checked, and the first difference returns false.
                if (!membersA.HasSameValues(membersB, GuidComparer.Instance))
                    return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Null until IsAdmin is first read. After that, the computed answer stays in this instance
        /// and is not recomputed.
        /// </summary>
        private bool? _isAdmin;

        /// <summary>
        /// Does the authenticated user have the <see cref="Role.Admin"/> role (incl. <see cref="Role.Owner"/>) in this group.
        /// </summary>
        internal bool IsAdmin
        {
            get
            {
                // The role is taken from RoleOf for the logged-on user id, and the check relies on
                // the ordering of the Role values.
                if (!_isAdmin.HasValue)
                    _isAdmin = RoleOf(LogonDialog.AuthenticatedUserId) >= Role.Admin;
                return _isAdmin.Value;
            }
        }

        /// <summary>
        /// Same first-read cache as for IsAdmin, for the Designer threshold.
        /// </summary>
        private bool? _isDesigner;

        /// <summary>
        /// Does the authenticated user have the <see cref="Role.Designer"/> role (incl. <see cref="Role.Owner"/> and <see cref="Role.Admin"/>) in this group.
        /// </summary>
        internal bool IsDesigner
        {
            get
            {
                if (!_isDesigner.HasValue)
                    _isDesigner = RoleOf(LogonDialog.AuthenticatedUserId) >= Role.Designer;
                return _isDesigner.Value;
            }
        }

        /// <summary>
        /// Same first-read cache, for the Editor threshold that the menu code checks.
        /// </summary>
        private bool? _isEditor;

        /// <summary>
        /// Does the authenticated user have at least the <see cref="Role.Editor"/> role (includes <see cref="Role.Owner"/>, <see cref="Role.Admin"/> and <see cref="Role.Designer"/>) in this group.
        /// </summary>
        internal bool IsEditor
        {
            get
            {
                if (!_isEditor.HasValue)
                    _isEditor = RoleOf(LogonDialog.AuthenticatedUserId) >= Role.Editor;
                return _isEditor.Value;
            }
        }

        /// <summary>
        /// Does the <paramref name="userId"/> have at least the <see cref="Role.Editor"/> role (includes <see cref="Role.Owner"/>, <see cref="Role.Admin"/> and <see cref="Role.Designer"/>)?
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <returns><see langword="true" /> if the user has edit rights; otherwise, <see langword="false" />.</returns>
        internal bool HasEditRights(Guid userId)
        {
            // Unlike IsEditor, this is not cached, so it reads the current Members on every call.
            return this.RoleOf(userId) >= Role.Editor;
        }

        /// <summary>
        /// Gets the role of the specified member in this group.
        /// </summary>
        /// <param name="memberId">The member id.</param>
        internal Role RoleOf(Guid memberId)
        {
            Guid[] members;
            // Walks Roles.All in order and returns the first role whose member array contains
            // memberId. A null Members dictionary, a missing key or a null array skips that role.
            // If no role contains the id, FirstOrDefault returns default(Role), the enum's zero
            // value. A user listed under several roles gets whichever of them comes first in
            // Roles.All.
            return Roles.All.FirstOrDefault(role => this.Members != null && this.Members.TryGetValue(role, out members) && members != null && Array.IndexOf(members, memberId) >= 0);
        }

        /// <summary>
        ///   Deletes this group.
        /// </summary>
        private void Delete()
        {
            // Nothing happens unless the user confirms the dialog, which is shown with the group's
            // Name.
            if (!WinformsTools.DeleteConfirmed("GroupDeleteDialog", Name))
                return;
            // The service call and all follow-up steps run inside the action given to
            // Tools.StartTask.
            Tools.StartTask(() =>
            {
                var response = ServiceClient.TorviviaServiceClient.DeleteGroup(new DeleteGroupArg(Id));
                // Results not listed in this switch show no message.
                switch (response.Result)
                {
                    // On success the group view is closed and the toolbox falls back to the user's
                    // own contact. The id is then passed to Groups.Instance.Update in the first
                    // list with an empty second list, and the main form's group list is refilled.
                    case DeleteGroupResult.Successfully:
                        GroupControl.CloseGroup(Id);
                        Program.MainForm.Toolbox.Show(Contacts.Me);
                        Groups.Instance.Update(new List<Guid> { Id }, new List<Guid>());
                        Program.MainForm.FillGroups();
                        break;
                    case DeleteGroupResult.ArchivedContentNotDeletable:
                        TorviviaMessageBox.ShowFormated("GroupDeleteDialog.GroupHasArchivedContent", MessageBoxIcon.Asterisk, Name);
                        break;
                    case DeleteGroupResult.ErrorDeletingGroup:
                        TorviviaMessageBox.ShowError("ErrorMessage.ErrorDeletingGroup");
                        break;
                }
            }, false);
        }

        /// <summary>
        /// Writes dropped files into existing group contents with the same file name and imports
        /// the rest as new files. Dropped folders expand to every file beneath them. The method
        /// returns at once when items is null or empty, when group is null, or when no file is left
        /// after expansion.
        /// </summary>
        internal static void DragFilesOnDesktop(IGroupDesktop group, string[] items, bool cancelable = false, string overwritingFilename = null, bool deleteIfIgnoredOrRenamed = false, bool deleteFiles = false)
        {
            if (items.IsNullOrEmpty() || group == null)
                return;
            var filenames = new List<string>();
            foreach (string draggedItem in items)
            {
                // Paths that are neither an existing file nor an existing folder are skipped
                // without notice.
                if (File.Exists(draggedItem))
                    filenames.Add(draggedItem);
                else if (Directory.Exists(draggedItem))
                    filenames.AddRange(Directory.GetFiles(draggedItem, "*", SearchOption.AllDirectories));
            }
            if (filenames.Count <= 0)
                return;
            // Holds files with no name match. It is filled during the loop and imported in
            // finally, so the files gathered so far are imported even when the loop ends early.
            var unknownFilenames = new List<string>(filenames.Count);
            ProgressDialog progressDialog = null;
            try
            {
                var buttons = cancelable ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK;
                var countTextFormat = ResourceStrings.Get("ProgressDialog.FileProgress");
                // Each file gets a step of length 2; five files give StepLengths {2,2,2,2,2}.
                // Unmatched files are counted too, though no InitStep or PerformStep call is made
                // for them.
                var dialogSettings = new ProgressSettings
                {
                    StepLengths = filenames.ConvertAll(f => (byte)2).ToArray(),
                    StepTitle = ResourceStrings.Get("ProgressMessage.UploadFiles"),
                    ShowSubProgressBar = true,
                    SubProgressBarMargin = new Padding(10, 5, 10, cancelable ? 5 : 15),
                    GetCountMessage = (step, total) => string.Format(countTextFormat, step, total),
                    ShowCancelButton = cancelable
                };
                progressDialog = new ProgressDialog(dialogSettings);
                var content = group.Content;
                // True with four or more files: three files give false and four give true. The
                // value is passed on to UpdateStream.
                var multiStep = filenames.Count > 3;
                foreach (string draggedItem in filenames)
                {
                    var filename = Path.GetFileName(draggedItem);
                    // Matching uses the file name alone, ignoring case and folder, against the
                    // group's current Content, and the first match wins.
                    var torviviaContent = Array.Find(content, c => string.Equals(c.Name, filename, StringComparison.InvariantCultureIgnoreCase));
                    if (torviviaContent == null)
                    {
                        unknownFilenames.Add(draggedItem);
                        continue;
                    }
                    // Cancellation is checked only for matched files, after the name lookup, so
                    // unmatched files keep being collected.
                    if (progressDialog.Canceled)
                        return;
                    progressDialog.InitStep(null, draggedItem);
                    var filePath = torviviaContent.CheckedOutFilePath;
                    // If the dropped path already is the checked-out file, no copy is made.
                    // Otherwise the checked-out file is overwritten with the dropped one.
                    if (!String.Equals(filePath, draggedItem, StringComparison.InvariantCultureIgnoreCase))
                    {
                        try
                        {
                            File.Copy(draggedItem, filePath, true);
                        }
                        catch
                        {
                            // When the copy fails the user sees an error. Cancel, which exists
                            // only when cancelable is true, ends the whole run; OK skips this file
                            // without calling UpdateStream.
                            if (progressDialog.ShowMessageBox(string.Format(ResourceStrings.Get("ErrorCopyingFileToDesktop"), draggedItem), false, null, buttons, MessageBoxIcon.Error) == DialogResult.Cancel)
                                return;
                            progressDialog.PerformStep();
                            continue;
                        }
                    }
                    // The matched content receives the shared progress dialog and the multiStep
                    // flag for its UpdateStream call.
                    torviviaContent.UpdateStream(false, progressDialog, multiStep);
                    if (progressDialog.Canceled)
                        return;
                    progressDialog.PerformStep();
                }
            }
            finally
            {
                // finally runs after normal completion and after every early return alike, so a
                // created progress dialog is cancelled in each case.
                if (progressDialog != null)
                    progressDialog.Cancel();
                // When any file had no match, the unmatched files go to FileImporter with the
                // group id and the caller's options. Otherwise PersonalDesktop.AllContents is
                // refreshed instead.
                if (unknownFilenames.Count > 0)
                {
                    FileImporter.ImportFiles(unknownFilenames, group.GroupId, Guid.Empty, cancelable, overwritingFilename, true, deleteIfIgnoredOrRenamed, deleteFiles);
                }
                else
                    PersonalDesktop.AllContents.Refresh();
            }
        }

        protected override Images16 GetDefaultImage16()
        {
            return Images16.Group;
        }

        protected override Images32 GetDefaultImage32()
        {
            return Images32.Group;
        }

        protected override Images48 GetDefaultImage48()
        {
            return Images48.Group;
        }

        #region IMagnetParent Members

        /// <summary>
        /// Presents the group as the root of the magnet hierarchy: its own magnet id and
        /// ParentMagnetId are Guid.Empty, it gives its Id as GroupId, it is not a magnet, and
        /// GetParent returns null.
        /// </summary>
        Guid IMagnetParent.Id
        {
            get { return Guid.Empty; }
        }

        Guid IMagnetParent.GroupId
        {
            get { return Id; }
        }

        bool IMagnetParent.IsMagnet
        {
            get { return false; }
        }

        Guid IMagnetParent.ParentMagnetId
        {
            get { return Guid.Empty; }
        }

        ContentState IMagnetParent.State
        {
            get { return State; }
        }

        IMagnetParent IMagnetParent.GetParent()
        {
            return null;
        }

        #endregion
    }
}
