// Stands in for the document-management server, which can't be had: messages (the users' own and
// those telling of changes) and the events each signed-in client fetches by polling.
using System;
using System.Collections.Generic;
using System.Linq;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class Store
    {
        internal sealed class Posted
        {
            internal TorviviaMessage Message;
            internal HashSet<Guid> Recipients;
            internal readonly HashSet<Guid> ReadBy = new HashSet<Guid>();
        }

        internal readonly List<Posted> Messages = new List<Posted>();
        private long _messageNo;

        internal T Post<T>(T message, Guid initiatorId, IEnumerable<Guid> recipients, bool toInitiator = true) where T : TorviviaMessage
        {
            message.Id = Guid.NewGuid();
            message.No = ++_messageNo;
            message.CreationDate = DateTime.Now;
            message.InitiatorId = initiatorId;
            var posted = new Posted { Message = message, Recipients = new HashSet<Guid>(recipients) };
            if (toInitiator)
                posted.Recipients.Add(initiatorId);
            Messages.Add(posted);
            foreach (var account in Accounts.Where(a => posted.Recipients.Contains(a.User.Id) && (a.Subscribed & TorviviaEventType.Message) != 0))
                account.Events.Add(message);
            return message;
        }

        /// <summary>
        /// Tells the members of the group of a change.
        /// </summary>
        internal void Notify(Guid initiatorId, Guid groupId, Guid targetId, ItemMessageType type, string detail = null)
        {
            Post(new ItemMessage { GroupId = groupId, TargetId = targetId, ItemMessageType = type, Detail = detail }, initiatorId, MembersOf(groupId));
        }

        /// <summary>The group's tasks: each magnet with each document its rule takes.</summary>
        internal HashSet<(Guid, Guid)> Tasks(Guid groupId) =>
            new HashSet<(Guid, Guid)>(MagnetsOf(groupId).SelectMany(m => ContentsOfMagnet(m.Id, MagnetAffinity.Dynamic).Select(d => (m.Id, d.Content.Id))));

        /// <summary>
        /// Tells the users a magnet selects of each document that has become their task since
        /// <paramref name="before"/> (the client refreshes its tasks on that message).
        /// </summary>
        internal void NotifyNewTasks(Guid initiatorId, Guid groupId, HashSet<(Guid, Guid)> before)
        {
            foreach (var (magnetId, contentId) in Tasks(groupId).Except(before))
                Post(new ItemMessage { GroupId = groupId, TargetId = contentId, ItemMessageType = ItemMessageType.UserTaskCreated, Detail = groupId.ToString("N") }, initiatorId, MembersOf(groupId).Where(u => SelectsUser(magnetId, u)));
        }

        internal void SetUserState(Account account, UserState state)
        {
            account.User.UserState = state;
            foreach (var contact in ContactsOf(account.User.Id).Where(c => c != account && (c.Subscribed & TorviviaEventType.UserStateChange) != 0))
                contact.UserStates[account.User.Id] = state;
        }

        internal IEnumerable<Posted> MessagesOf(Guid userId) => Messages.Where(p => p.Recipients.Contains(userId));
    }
}
