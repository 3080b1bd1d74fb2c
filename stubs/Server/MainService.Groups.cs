// Stands in for the document-management server, which can't be had: groups, their members and
// roles, their settings (archive, versioning, import, e-mail) and their column layouts.
using System;
using System.Collections.Generic;
using System.Linq;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class MainService
    {
        public CreateNewGroupResponse CreateNewGroup(CreateNewGroupArg arg)
        {
            var me = Me;
            if (string.IsNullOrWhiteSpace(arg.Name))
                return new CreateNewGroupResponse { Result = CreateNewGroupResult.ErrorCreatingGroup };
            var group = _store.NewGroup(arg.Name.Trim(), me, arg.VersioningType, arg.ArchiveSettings);
            foreach (var editor in (arg.Editors ?? new Guid[0]).Where(id => id != me && _store.FindAccount(id) != null))
                _store.SetRole(group, editor, Role.Editor);
            foreach (var member in _store.MembersOf(group.Id))
                _store.Notify(me, group.Id, member, ItemMessageType.AddedUserToGroup, _store.RoleOf(group.Id, member).ToString());
            return new CreateNewGroupResponse { Result = CreateNewGroupResult.Successfully, Group = group };
        }

        public GetGroupsResponse GetGroups(GetGroupsArg arg)
        {
            return new GetGroupsResponse { Result = GetGroupsResult.Successfully, Groups = Array(_store.GroupsOf(Me)) };
        }

        public GetGroupResponse GetGroup(GetGroupArg arg)
        {
            if (!_store.Groups.TryGetValue(arg.GroupId, out var group) || !_store.IsMember(group.Id, Me))
                return new GetGroupResponse { Result = GetGroupResult.ErrorGettingGroup };
            return new GetGroupResponse { Result = GetGroupResult.Successfully, Group = group };
        }

        /// <summary>
        /// A new group with the settings of the old one, and what the options ask for: its
        /// contents (files, properties, folders and magnets), its members, its e-mail settings.
        /// </summary>
        public CopyGroupResponse CopyGroup(CopyGroupArg arg)
        {
            var me = Me;
            if (string.IsNullOrWhiteSpace(arg.Name))
                return new CopyGroupResponse { Result = CopyGroupResult.MissingName };
            if (!_store.Groups.TryGetValue(arg.GroupId, out var source))
                return new CopyGroupResponse { Result = CopyGroupResult.InvalidArgument };
            if (!_store.IsAdmin(source.Id, me))
                return new CopyGroupResponse { Result = CopyGroupResult.NotAuthorized };
            var copy = _store.NewGroup(arg.Name.Trim(), me, source.Versioning, source.ArchiveSettings);
            copy.AllowDuplicatedContent = source.AllowDuplicatedContent;
            copy.ImportBehaviour = source.ImportBehaviour;
            if ((arg.Options & CopyGroupOption.CopyGroupMembers) != 0)
                foreach (var member in _store.MembersOf(source.Id).Where(id => id != me))
                    _store.SetRole(copy, member, _store.RoleOf(source.Id, member));
            if ((arg.Options & CopyGroupOption.CopyEmailSettings) != 0)
            {
                copy.EmailImportType = source.EmailImportType;
                copy.EmailImportBehaviour = source.EmailImportBehaviour;
                copy.EmailAttachmentBlackList = source.EmailAttachmentBlackList;
                copy.EmailAttachmentWhiteList = source.EmailAttachmentWhiteList;
            }
            if ((arg.Options & CopyGroupOption.CopyGroupContents) != 0)
                _store.CopyContents(source.Id, copy.Id, me);
            foreach (var member in _store.MembersOf(copy.Id))
                _store.Notify(me, copy.Id, member, ItemMessageType.AddedUserToGroup, _store.RoleOf(copy.Id, member).ToString());
            return new CopyGroupResponse { Result = CopyGroupResult.Successfully };
        }

        public DeleteGroupResponse DeleteGroup(DeleteGroupArg arg)
        {
            var me = Me;
            if (!_store.Groups.TryGetValue(arg.GroupId, out var group) || !_store.IsAdmin(group.Id, me))
                return new DeleteGroupResponse { Result = DeleteGroupResult.NotAuthorized };
            if (_store.DocsOf(group.Id).Any(d => d.Content.ArchiveEndDate > DateTime.Now.Ticks))
                return new DeleteGroupResponse { Result = DeleteGroupResult.ArchivedContentNotDeletable };
            var members = _store.MembersOf(group.Id).ToList();
            // Each member is told that he is out (the client closes the group on that; on another member's removal it reloads the group).
            foreach (var member in members)
                _store.Post(new ItemMessage { GroupId = group.Id, TargetId = member, ItemMessageType = ItemMessageType.RemovedUserFromGroup, Detail = _store.NameOf(member) + "\u001F" + _store.NameOf(group.Id) }, me, new[] { member }, false);
            _store.DeleteGroup(group);
            return new DeleteGroupResponse { Result = DeleteGroupResult.Successfully };
        }

        public AddUsersToGroupResponse AddUsersToGroup(AddUsersToGroupArg arg)
        {
            var me = Me;
            if (!_store.Groups.TryGetValue(arg.GroupId, out var group) || !_store.IsAdmin(group.Id, me))
                return new AddUsersToGroupResponse { Result = AddUsersToGroupResult.NotAuthorized };
            if (arg.Role == Role.None || arg.Role > _store.RoleOf(group.Id, me))
                return new AddUsersToGroupResponse { Result = AddUsersToGroupResult.InvalidRole };
            var users = arg.Users ?? new Guid[0];
            var added = users.Where(id => _store.FindAccount(id) != null && !_store.IsMember(group.Id, id)).Distinct().ToArray();
            foreach (var user in added)
            {
                _store.SetRole(group, user, arg.Role);
                _store.Notify(me, group.Id, user, ItemMessageType.AddedUserToGroup, arg.Role.ToString());
            }
            var errors = users.Except(added).ToArray();
            return new AddUsersToGroupResponse
            {
                Result = errors.Length == 0 ? AddUsersToGroupResult.Successfully : added.Length > 0 ? AddUsersToGroupResult.PartialSuccessfully : AddUsersToGroupResult.ErrorAddingUsers,
                AddedUsers = added,
                ErrorUsers = errors
            };
        }

        public MoveUserRoleResponse MoveUserRole(MoveUserRoleArg arg)
        {
            var me = Me;
            if (!_store.Groups.TryGetValue(arg.GroupId, out var group) || !_store.IsAdmin(group.Id, me))
                return new MoveUserRoleResponse { Result = MoveUserRoleResult.NotAuthorized };
            if (arg.Role == Role.None || arg.Role > _store.RoleOf(group.Id, me))
                return new MoveUserRoleResponse { Result = MoveUserRoleResult.InvalidRole };
            var moved = new List<Guid>();
            var errors = new List<Guid>();
            foreach (var user in arg.Users ?? new Guid[0])
            {
                if (!_store.IsMember(group.Id, user) || _store.IsLastAdmin(group.Id, user) && arg.Role < Role.Admin)
                {
                    errors.Add(user);
                    continue;
                }
                _store.SetRole(group, user, arg.Role);
                _store.Notify(me, group.Id, user, ItemMessageType.ChangedUserRole, arg.Role.ToString());
                moved.Add(user);
            }
            return new MoveUserRoleResponse
            {
                Result = errors.Count == 0 ? MoveUserRoleResult.Successfully : moved.Count > 0 ? MoveUserRoleResult.PartialSuccessfully : MoveUserRoleResult.ErrorMovingUserRoles,
                MovedUsers = moved.ToArray(),
                ErrorUsers = errors.ToArray()
            };
        }

        /// <summary>
        /// A member may leave; an administrator may remove others. The last administrator stays.
        /// </summary>
        public RemoveUserFromGroupResponse RemoveUserFromGroup(RemoveUserFromGroupArg arg)
        {
            var me = Me;
            if (!_store.Groups.TryGetValue(arg.GroupId, out var group) || !_store.IsMember(group.Id, arg.UserId) || arg.UserId != me && !_store.IsAdmin(group.Id, me))
                return new RemoveUserFromGroupResponse { Result = RemoveUserFromGroupResult.NotAuthorized };
            if (_store.IsLastAdmin(group.Id, arg.UserId))
                return new RemoveUserFromGroupResponse { Result = RemoveUserFromGroupResult.CannotRemoveLastAdmin };
            _store.Notify(me, group.Id, arg.UserId, ItemMessageType.RemovedUserFromGroup, _store.NameOf(arg.UserId) + "\u001F" + _store.NameOf(group.Id));
            _store.SetRole(group, arg.UserId, Role.None);
            group.FormerMembers = (group.FormerMembers ?? new Guid[0]).Concat(new[] { arg.UserId }).Distinct().ToArray();
            return new RemoveUserFromGroupResponse { Result = RemoveUserFromGroupResult.Successfully };
        }

        public UpdateGroupArchiveResponse UpdateGroupArchive(UpdateGroupArchiveArg arg)
        {
            if (!_store.Groups.TryGetValue(arg.GroupId, out var group) || !_store.IsAdmin(group.Id, Me))
                return new UpdateGroupArchiveResponse { Result = UpdateGroupArchiveResult.NotAuthorized };
            group.ArchiveSettings = arg.ArchiveSettings;
            _store.Notify(Me, group.Id, Guid.Empty, ItemMessageType.AdditionalPropertiesChanged);
            return new UpdateGroupArchiveResponse { Result = UpdateGroupArchiveResult.Successfully };
        }

        public GetGroupContentCountResponse GetGroupContentCount(GetGroupContentCountArg arg)
        {
            if (arg.GroupId != Guid.Empty && !_store.IsMember(arg.GroupId, Me))
                return new GetGroupContentCountResponse { Result = GetGroupContentCountResult.ErrorGettingGroupContentCount };
            return new GetGroupContentCountResponse
            {
                Result = GetGroupContentCountResult.Successfully,
                TotalCount = GroupContents(arg.GroupId, arg.VisibilityStatus, arg.IgnoreMagnetAffinity).Count()
            };
        }

        /// <summary>
        /// The group's column layouts for all its members, and the caller's own.
        /// </summary>
        public GetGroupColumnsResponse GetGroupColumns(GetGroupColumnsArg arg)
        {
            var me = Me;
            if (!_store.IsMember(arg.GroupId, me))
                return new GetGroupColumnsResponse { Result = GetGroupColumnsResult.ErrorGettingGroupColumns };
            return new GetGroupColumnsResponse
            {
                Result = GetGroupColumnsResult.Successfully,
                BranchColumnses = Array(_store.Columns.Where(c => c.Columns.BranchId.GroupId == arg.GroupId && (!c.Columns.Personal || c.UserId == me)).Select(c => c.Columns))
            };
        }

        /// <summary>
        /// Shared layouts are the designers' to change; everyone has his own.
        /// </summary>
        public SetBranchColumnsResponse SetBranchColumns(SetBranchColumnsArg arg)
        {
            var me = Me;
            var columns = arg.BranchColumns;
            if (columns == null || !_store.IsMember(columns.BranchId.GroupId, me))
                return new SetBranchColumnsResponse { Result = SetBranchColumnsResult.InvalidArgument };
            if (!columns.Personal && _store.RoleOf(columns.BranchId.GroupId, me) < Role.Designer)
                return new SetBranchColumnsResponse { Result = SetBranchColumnsResult.NotAuthorized };
            _store.Columns.RemoveAll(c => c.Columns.BranchId == columns.BranchId && c.Columns.Personal == columns.Personal && (!columns.Personal || c.UserId == me));
            _store.Columns.Add(new Store.ColumnsOf { Columns = columns, UserId = me });
            return new SetBranchColumnsResponse { Result = SetBranchColumnsResult.Successfully };
        }

        public DeleteBranchColumnsResponse DeleteBranchColumns(DeleteBranchColumnsArg arg)
        {
            var me = Me;
            if (!_store.IsMember(arg.BranchId.GroupId, me))
                return new DeleteBranchColumnsResponse { Result = DeleteBranchColumnsResult.InvalidBranchId };
            if (!arg.Personal && _store.RoleOf(arg.BranchId.GroupId, me) < Role.Designer)
                return new DeleteBranchColumnsResponse { Result = DeleteBranchColumnsResult.NotAuthorized };
            _store.Columns.RemoveAll(c => c.Columns.BranchId == arg.BranchId && c.Columns.Personal == arg.Personal && (!arg.Personal || c.UserId == me));
            return new DeleteBranchColumnsResponse { Result = DeleteBranchColumnsResult.Successfully };
        }

        /// <summary>
        /// The sums of the number fields over the group's contents.
        /// </summary>
        public GetGroupContentAggregationsResponse GetGroupContentAggregations(GetGroupContentAggregationsArg arg)
        {
            if (!_store.IsMember(arg.GroupId, Me))
                return new GetGroupContentAggregationsResponse { Result = GetGroupContentAggregationsResult.ErrorGettingGroupContentAggregations };
            return new GetGroupContentAggregationsResponse
            {
                Result = GetGroupContentAggregationsResult.Successfully,
                Aggregations = _store.Sums(_store.GroupContents(arg.GroupId, arg.VisibilityStatus, arg.IgnoreMagnetAffinity), arg.PropDefIds)
            };
        }

        public GetGroupEmailsResponse GetGroupEmails(GetGroupEmailsArg arg)
        {
            var me = Me;
            return new GetGroupEmailsResponse
            {
                Result = GetGroupEmailsResult.Successfully,
                // No group ids ask for the addresses of all the user's groups (the client's start-up check).
                GroupEmails = (arg.GroupIds?.Length > 0 ? arg.GroupIds : _store.Groups.Keys.ToArray()).Where(id => _store.IsMember(id, me)).Distinct()
                    .ToDictionary(id => id, id => _store.GroupEmails.TryGetValue(id, out var emails) ? emails : new GroupEmail[0])
            };
        }

        public UpdateGroupEmailsResponse UpdateGroupEmails(UpdateGroupEmailsArg arg)
        {
            var me = Me;
            var emails = arg.GroupEmails ?? new Dictionary<Guid, GroupEmail[]>();
            if (emails.Keys.Any(id => !_store.IsAdmin(id, me)))
                return new UpdateGroupEmailsResponse { Result = UpdateGroupEmailsResult.ErrorUpdatingGroupEmails };
            foreach (var pair in emails)
                _store.GroupEmails[pair.Key] = (pair.Value ?? new GroupEmail[0]).Select(e =>
                {
                    if (e.Id == Guid.Empty)
                        e.Id = Guid.NewGuid();
                    return e;
                }).Where(e => e.GroupState != GroupEmailState.Deleted).ToArray();
            return new UpdateGroupEmailsResponse { Result = UpdateGroupEmailsResult.Successfully };
        }

        public SetGroupEmailAttachmentBlackListResponse SetGroupEmailAttachmentBlackList(SetGroupEmailAttachmentBlackListArg arg)
        {
            if (!_store.Groups.TryGetValue(arg.GroupId, out var group) || !_store.IsAdmin(group.Id, Me))
                return new SetGroupEmailAttachmentBlackListResponse { Result = SetGroupEmailAttachmentBlackListResult.NotAuthorized };
            group.EmailAttachmentBlackList = arg.BlackList;
            return new SetGroupEmailAttachmentBlackListResponse { Result = SetGroupEmailAttachmentBlackListResult.Successfully };
        }

        public SetGroupEmailAttachmentWhiteListResponse SetGroupEmailAttachmentWhiteList(SetGroupEmailAttachmentWhiteListArg arg)
        {
            if (!_store.Groups.TryGetValue(arg.GroupId, out var group) || !_store.IsAdmin(group.Id, Me))
                return new SetGroupEmailAttachmentWhiteListResponse { Result = SetGroupEmailAttachmentWhiteListResult.ErrorSettingGroupEmailAttachmentWhiteList };
            group.EmailAttachmentWhiteList = arg.WhiteList;
            return new SetGroupEmailAttachmentWhiteListResponse { Result = SetGroupEmailAttachmentWhiteListResult.Successfully };
        }

        public UpdateEmailImportTypeResponse UpdateEmailImportType(UpdateEmailImportTypeArg arg)
        {
            if (!_store.Groups.TryGetValue(arg.Id, out var group) || !_store.IsAdmin(group.Id, Me))
                return new UpdateEmailImportTypeResponse { Result = UpdateEmailImportTypeResult.ErrorUpdatingEmailImportType };
            group.EmailImportType = arg.EmailImportType;
            _store.Notify(Me, group.Id, Guid.Empty, ItemMessageType.EmailImportChanged);
            // The client reloads a group on this message (it has no handling for EmailImportChanged).
            _store.Notify(Me, group.Id, Guid.Empty, ItemMessageType.AdditionalPropertiesChanged);
            return new UpdateEmailImportTypeResponse { Result = UpdateEmailImportTypeResult.Successfully };
        }

        public UpdateEmailImportBehaviourResponse UpdateEmailImportBehaviour(UpdateEmailImportBehaviourArg arg)
        {
            if (!_store.Groups.TryGetValue(arg.Id, out var group) || !_store.IsAdmin(group.Id, Me))
                return new UpdateEmailImportBehaviourResponse { Result = UpdateEmailImportBehaviourResult.ErrorUpdatingEmailImportBehaviour };
            group.EmailImportBehaviour = arg.EmailImportBehaviour;
            _store.Notify(Me, group.Id, Guid.Empty, ItemMessageType.EmailImportChanged);
            return new UpdateEmailImportBehaviourResponse { Result = UpdateEmailImportBehaviourResult.Successfully };
        }

        /// <summary>
        /// Import from the server's own folders is a licensed feature; the stand-in grants no
        /// licence.
        /// </summary>
        public SetAllowServersideImportResponse SetAllowServersideImport(SetAllowServersideImportArg arg)
        {
            if (!_store.IsAdmin(arg.GroupId, Me))
                return new SetAllowServersideImportResponse { Result = SetAllowServersideImportResult.NotAuthorized };
            return new SetAllowServersideImportResponse { Result = SetAllowServersideImportResult.NotLicensedFeature };
        }

        public SetImportBehaviourResponse SetImportBehaviour(SetImportBehaviourArg arg)
        {
            if (!_store.Groups.TryGetValue(arg.GroupId, out var group) || !_store.IsAdmin(group.Id, Me))
                return new SetImportBehaviourResponse { Result = SetImportBehaviourResult.NotAuthorized };
            group.ImportBehaviour = arg.ImportBehaviour;
            _store.Notify(Me, group.Id, Guid.Empty, ItemMessageType.ImportBehaviourChanged);
            return new SetImportBehaviourResponse { Result = SetImportBehaviourResult.Successfully };
        }

        public SetAllowDuplicatedContentResponse SetAllowDuplicatedContent(SetAllowDuplicatedContentArg arg)
        {
            if (!_store.Groups.TryGetValue(arg.GroupId, out var group) || !_store.IsAdmin(group.Id, Me))
                return new SetAllowDuplicatedContentResponse { Result = SetAllowDuplicatedContentResult.ErrorSettingAllowDuplicatedContent };
            group.AllowDuplicatedContent = arg.AllowDuplicatedContent;
            _store.Notify(Me, group.Id, Guid.Empty, ItemMessageType.AdditionalPropertiesChanged);
            return new SetAllowDuplicatedContentResponse { Result = SetAllowDuplicatedContentResult.Successfully };
        }

        /// <summary>
        /// For a group or one content; a content keeps at least the versions its group keeps.
        /// </summary>
        public SetVersioningTypeResponse SetVersioningType(SetVersioningTypeArg arg)
        {
            var me = Me;
            if (_store.Groups.TryGetValue(arg.Id, out var group))
            {
                if (!_store.IsAdmin(group.Id, me))
                    return new SetVersioningTypeResponse { Result = SetVersioningTypeResult.NotAuthorized };
                group.Versioning = arg.NewVersioningType;
                // The client reloads a group on this message (it has no handling for VersioningTypeChanged).
                _store.Notify(me, group.Id, Guid.Empty, ItemMessageType.AdditionalPropertiesChanged);
            }
            else if (_store.Docs.TryGetValue(arg.Id, out var doc))
            {
                if (!_store.CanEdit(doc.Content.GroupId, me))
                    return new SetVersioningTypeResponse { Result = SetVersioningTypeResult.NotAuthorized };
                if (_store.Groups.TryGetValue(doc.Content.GroupId, out var docGroup) && arg.NewVersioningType < docGroup.Versioning)
                    return new SetVersioningTypeResponse { Result = SetVersioningTypeResult.VersioningTypeOfContentCannotBeLoosen };
                doc.Content.Versioning = arg.NewVersioningType;
            }
            else
                return new SetVersioningTypeResponse { Result = SetVersioningTypeResult.ErrorSettingVersioningType };
            _store.Notify(me, _store.Groups.ContainsKey(arg.Id) ? arg.Id : _store.GroupOf(arg.Id), arg.Id, ItemMessageType.VersioningTypeChanged);
            return new SetVersioningTypeResponse { Result = SetVersioningTypeResult.Successfully };
        }

        // The client never calls this one.
        public GetCommonGroupsResponse GetCommonGroups(GetCommonGroupsArg arg) => throw Store.NotOffered();
    }
}
