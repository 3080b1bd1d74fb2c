// Stands in for the document-management server, which can't be had: the collections behind the
// main service, and the rules of membership and roles.
using System;
using System.Collections.Generic;
using System.Linq;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class Store
    {
        /// <summary>
        /// A document with what belongs to it besides its data contract.
        /// </summary>
        internal sealed class Doc
        {
            internal TorviviaContent Content;
            /// <summary>The uploaded stream of each file version; index FileVersion - 1.</summary>
            internal readonly List<Guid> Files = new List<Guid>();
            /// <summary>A stream uploaded while checked out, applied by ApplyNewVersions.</summary>
            internal Guid NewFile;
            /// <summary>The content as it was before NewFile came, restored when the check-out is reverted.</summary>
            internal TorviviaContent BeforeNewFile;
            internal Guid CheckedOutInstance;
            internal bool Synchronized = true;
            /// <summary>The content as it was at each earlier version.</summary>
            internal readonly List<TorviviaContent> Versions = new List<TorviviaContent>();
            internal TorviviaAnnotation[] Annotations = new TorviviaAnnotation[0];
            /// <summary>The annotations as they were at each earlier version.</summary>
            internal readonly Dictionary<int, TorviviaAnnotation[]> OldAnnotations = new Dictionary<int, TorviviaAnnotation[]>();

            internal TorviviaAnnotation[] VersionAnnotations(int version) => OldAnnotations.TryGetValue(version, out var annotations) ? annotations : new TorviviaAnnotation[0];
            internal readonly List<ContentAssignment> Assignments = new List<ContentAssignment>();
        }

        internal readonly Dictionary<Guid, TorviviaGroup> Groups = new Dictionary<Guid, TorviviaGroup>();
        internal readonly Dictionary<Guid, Doc> Docs = new Dictionary<Guid, Doc>();
        internal readonly Dictionary<Guid, TorviviaIcon> Icons = new Dictionary<Guid, TorviviaIcon>();

        internal Role RoleOf(Guid groupId, Guid userId)
        {
            TorviviaGroup group;
            if (!Groups.TryGetValue(groupId, out group) || group.Members == null)
                return Role.None;
            foreach (var pair in group.Members)
                if (pair.Value != null && pair.Value.Contains(userId))
                    return pair.Key;
            return Role.None;
        }

        internal bool IsMember(Guid groupId, Guid userId) => RoleOf(groupId, userId) != Role.None;

        internal bool CanEdit(Guid groupId, Guid userId) => RoleOf(groupId, userId) >= Role.Editor;

        internal bool IsAdmin(Guid groupId, Guid userId) => RoleOf(groupId, userId) >= Role.Admin;

        internal IEnumerable<TorviviaGroup> GroupsOf(Guid userId) => Groups.Values.Where(g => IsMember(g.Id, userId));

        internal IEnumerable<Guid> MembersOf(Guid groupId)
        {
            TorviviaGroup group;
            return Groups.TryGetValue(groupId, out group) && group.Members != null
                ? group.Members.Values.Where(ids => ids != null).SelectMany(ids => ids).Distinct()
                : Enumerable.Empty<Guid>();
        }

        /// <summary>
        /// Puts the user in the group with the role, taking him out of any other role there; Role.None
        /// takes him out of the group.
        /// </summary>
        internal void SetRole(TorviviaGroup group, Guid userId, Role role)
        {
            var members = group.Members ?? new Dictionary<Role, Guid[]>();
            foreach (var key in members.Keys.ToList())
                members[key] = members[key].Where(id => id != userId).ToArray();
            if (role != Role.None)
                members[role] = (members.TryGetValue(role, out var ids) ? ids : new Guid[0]).Concat(new[] { userId }).ToArray();
            group.Members = members;
        }

        /// <summary>
        /// Users who share a group with the user, himself included.
        /// </summary>
        internal IEnumerable<Account> ContactsOf(Guid userId)
        {
            var ids = new HashSet<Guid>(GroupsOf(userId).SelectMany(g => MembersOf(g.Id))) { userId };
            return Accounts.Where(a => ids.Contains(a.User.Id));
        }

        internal string NameOf(Guid id) => Names.TryGetValue(id, out var name) ? name : null;

        internal IEnumerable<Doc> DocsOf(Guid groupId) => Docs.Values.Where(d => d.Content.GroupId == groupId);
    }
}
