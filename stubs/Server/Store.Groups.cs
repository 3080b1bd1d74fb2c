// Stands in for the document-management server, which can't be had: groups as a whole (create,
// copy, delete) and what belongs to a group besides its documents.
using System;
using System.Collections.Generic;
using System.Linq;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class Store
    {
        internal sealed class ColumnsOf
        {
            internal BranchColumns Columns;
            internal Guid UserId;
        }

        internal readonly List<ColumnsOf> Columns = new List<ColumnsOf>();
        internal readonly Dictionary<Guid, GroupEmail[]> GroupEmails = new Dictionary<Guid, GroupEmail[]>();

        internal TorviviaGroup NewGroup(string name, Guid ownerId, VersioningType versioning, ArchiveSettings archive)
        {
            var now = DateTime.Now;
            var group = new TorviviaGroup
            {
                Id = Guid.NewGuid(),
                CreatorId = ownerId,
                EditorId = ownerId,
                CreateDate = now,
                ChangeDate = now,
                Version = 1,
                State = ContentState.Ready,
                VisibilityStatus = VisibilityStatus.Normal,
                Versioning = versioning,
                ArchiveSettings = archive,
                Members = new Dictionary<Role, Guid[]> { { Role.Admin, new[] { ownerId } } },
                FormerMembers = new Guid[0]
            };
            group.GroupId = group.Id;
            Init(group);
            Groups[group.Id] = group;
            Names[group.Id] = name;
            return group;
        }

        internal void DeleteGroup(TorviviaGroup group)
        {
            foreach (var doc in DocsOf(group.Id).ToList())
                Delete(doc);
            foreach (var magnet in MagnetsOf(group.Id).ToList())
                DeleteMagnet(magnet);
            foreach (var stamp in Stamps.Values.Where(s => s.GroupId == group.Id).ToList())
                Stamps.Remove(stamp.Id);
            foreach (var definition in PropertyDefinitions.Values.Where(d => d.GroupId == group.Id).ToList())
                PropertyDefinitions.Remove(definition.Id);
            foreach (var propGroup in PropertyGroups.Values.Where(g => g.GroupId == group.Id).ToList())
                PropertyGroups.Remove(propGroup.Id);
            Columns.RemoveAll(c => c.Columns.BranchId.GroupId == group.Id);
            GroupEmails.Remove(group.Id);
            Groups.Remove(group.Id);
        }

        /// <summary>
        /// Copies the visible documents (files, properties) and the folders and magnets of a group
        /// into another; the copies are attached to the copied magnets as the originals are.
        /// </summary>
        internal void CopyContents(Guid fromGroupId, Guid toGroupId, Guid userId)
        {
            var docIds = new Dictionary<Guid, Guid>();
            foreach (var doc in DocsOf(fromGroupId).Where(d => d.Content.VisibilityStatus == VisibilityStatus.Normal).ToList())
            {
                var copy = NewDoc(toGroupId, NameOf(doc.Content.Id), userId);
                copy.Files.AddRange(doc.Files);
                copy.Content.FileVersion = doc.Content.FileVersion;
                copy.Content.FileId = doc.Content.FileId;
                copy.Content.FileLength = doc.Content.FileLength;
                copy.Content.FileImportPath = doc.Content.FileImportPath;
                copy.Content.FileCreateDate = doc.Content.FileCreateDate;
                copy.Content.FileChangeDate = doc.Content.FileChangeDate;
                copy.Content.Properties = doc.Content.Properties;
                docIds[doc.Content.Id] = copy.Content.Id;
            }
            var magnetIds = new Dictionary<Guid, Guid> { { Guid.Empty, Guid.Empty } };
            foreach (var magnet in MagnetsOf(fromGroupId).OrderBy(Depth).ToList())
            {
                var copy = NewMagnet(toGroupId, magnetIds[magnet.ParentMagnetId], NameOf(magnet.Id), Conditions.TryGetValue(magnet.Id, out var c) ? c : null, userId);
                magnetIds[magnet.Id] = copy.Id;
                foreach (var id in AttachedTo(magnet.Id).Where(docIds.ContainsKey))
                    AttachedTo(copy.Id).Add(docIds[id]);
            }
        }

        private int Depth(TorviviaMagnet magnet)
        {
            var depth = 0;
            for (var m = magnet; m != null && Magnets.TryGetValue(m.ParentMagnetId, out m); depth++) { }
            return depth;
        }

        internal bool IsLastAdmin(Guid groupId, Guid userId)
        {
            return IsAdmin(groupId, userId) && !MembersOf(groupId).Any(id => id != userId && IsAdmin(groupId, id));
        }

        /// <summary>
        /// The group's documents of that visibility, without those that belong to magnets with the
        /// affinity to ignore.
        /// </summary>
        internal IEnumerable<Doc> GroupContents(Guid groupId, VisibilityStatus visibility, MagnetAffinity ignore)
        {
            return DocsOf(groupId).Where(d => (d.Content.VisibilityStatus & (visibility == VisibilityStatus.None ? VisibilityStatus.Normal : visibility)) != 0 &&
                                              (ignore == MagnetAffinity.None || (AffinityOf(d) & ignore) == 0));
        }

        /// <summary>
        /// The sum of each number field over the documents.
        /// </summary>
        internal Dictionary<ColumnAggregationType, TorviviaProperty[]> Sums(IEnumerable<Doc> docs, Guid[] propDefIds)
        {
            var list = docs.ToList();
            return new Dictionary<ColumnAggregationType, TorviviaProperty[]>
            {
                {
                    ColumnAggregationType.Sum,
                    (propDefIds ?? new Guid[0]).Select(id => (TorviviaProperty)new LongProperty
                    {
                        PropertyDefId = id,
                        Value = list.Select(d => FieldValue(d, id)).OfType<long>().Sum()
                    }).ToArray()
                }
            };
        }

        private readonly Dictionary<string, KeyValuePair<Guid, Role>> _invitations = new Dictionary<string, KeyValuePair<Guid, Role>>();

        /// <summary>
        /// A PIN for the group and role; the stand-in sends no e-mail and writes it to its console.
        /// </summary>
        internal void Invite(Guid groupId, Role role, SimpleContact contact)
        {
            var pin = Guid.NewGuid().ToString("N").Substring(0, 16);
            _invitations[pin] = new KeyValuePair<Guid, Role>(groupId, role);
            Console.WriteLine("invitation of " + contact.Name + " <" + contact.EMail + "> to " + NameOf(groupId) + ": PIN " + pin);
        }

        internal AcceptInvitationResult AcceptInvitation(Account account, string pin)
        {
            if (pin == null || !_invitations.TryGetValue(pin, out var invitation) || !Groups.TryGetValue(invitation.Key, out var group))
                return AcceptInvitationResult.InvalidInvitationPin;
            if (IsMember(group.Id, account.User.Id))
                return AcceptInvitationResult.UserIsAlreadyMemberOfThisGroup;
            _invitations.Remove(pin);
            SetRole(group, account.User.Id, invitation.Value);
            Notify(account.User.Id, group.Id, account.User.Id, ItemMessageType.AddedUserToGroup, invitation.Value.ToString());
            return AcceptInvitationResult.Successfully;
        }
    }
}
