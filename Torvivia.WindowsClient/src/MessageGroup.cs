using System;
using System.Collections.Generic;
using System.Linq;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// The client's tree of loaded messages. <see cref="Main"/> holds one group per Torvivia group
    /// (TargetId = GroupId) and one per user conversation (empty GroupId); a group holds the
    /// messages about the group itself and one sub-group per target (content, folder, stamp). A
    /// comment is kept by the message it comments. The tree also counts the visible messages the
    /// user has not read yet (<see cref="NewCount"/>).
    /// </summary>
    public sealed class MessageGroup : IMessageBase
    {
        private static readonly object Sync = new object();

        internal static readonly MessageGroup Main = new MessageGroup(Guid.Empty, Guid.Empty, false);

        private static int _newCount;

        /// <summary>
        /// Raised with the new number of unread visible messages.
        /// </summary>
        internal static event Action<int?> NewMessageCountChanged;

        internal static int NewCount
        {
            get { return _newCount; }
        }

        private readonly List<IMessageBase> _elements = new List<IMessageBase>();

        private MessageGroup(Guid targetId, Guid groupId, bool isTemp)
        {
            TargetId = targetId;
            GroupId = groupId;
            IsTemp = isTemp;
        }

        internal Guid TargetId { get; private set; }

        public Guid GroupId { get; private set; }

        /// <summary>
        /// A group handed out for a target that has no messages yet; it is not part of the tree.
        /// </summary>
        internal bool IsTemp { get; private set; }

        /// <summary>
        /// The id a new message to this group is sent to.
        /// </summary>
        internal Guid TargetOrGroupId
        {
            get { return TargetId.IsEmpty() ? GroupId : TargetId; }
        }

        #region Static

        /// <summary>
        /// Files the message into the tree: a comment under the message it comments, a user
        /// message to a user under the conversation with the other user, any other item message
        /// (a user message to a group or content too) under its group and target.
        /// </summary>
        internal static AddMessageResult Add(TorviviaMessage message)
        {
            AddMessageResult result;
            lock (Sync)
            {
                var comment = message as MessageComment;
                var itemMessage = message as ItemMessage;
                if (comment != null)
                {
                    var commented = Main.FindMessage(comment.CommentedMessageId);
                    if (commented == null)
                        return AddMessageResult.MissingParent;
                    result = commented.Add(comment);
                }
                else if (itemMessage != null)
                {
                    MessageGroup group;
                    var targetId = itemMessage.GetTargetId();
                    if (itemMessage is UserMessage && itemMessage.GroupId.IsEmpty())
                        group = Main.GetOrAddChild(itemMessage.InitiatorId == LogonDialog.AuthenticatedUserId ? targetId : itemMessage.InitiatorId, Guid.Empty);
                    else if (itemMessage.GroupId.IsEmpty())
                        group = Main.GetOrAddChild(targetId, Guid.Empty);
                    else
                    {
                        group = Main.GetOrAddChild(itemMessage.GroupId, itemMessage.GroupId);
                        if (targetId.IsNotEmpty() && targetId != itemMessage.GroupId)
                            group = group.GetOrAddChild(targetId, itemMessage.GroupId);
                    }
                    if (group._elements.OfType<TorviviaMessage>().Any(m => m.Id == message.Id))
                        return AddMessageResult.MessageAlreadyExists;
                    group._elements.Add(message);
                    message.Parent = group;
                    result = AddMessageResult.Added;
                }
                else
                    return AddMessageResult.WrongMessageType;
            }
            if (result == AddMessageResult.Added && message.CountAsNew)
                SetNewCount(_newCount + 1);
            return result;
        }

        /// <summary>
        /// Counts the unread visible messages again, e.g. after the message filters changed.
        /// </summary>
        internal static void ReCount()
        {
            int count;
            lock (Sync)
                count = Main.CountVisibleNotPerceivedRecursive;
            SetNewCount(count);
        }

        /// <summary>
        /// Called when a message that was counted as new has been read.
        /// </summary>
        internal static void OnMessagePerceived()
        {
            SetNewCount(Math.Max(_newCount - 1, 0));
        }

        private static void SetNewCount(int count)
        {
            _newCount = count;
            NewMessageCountChanged?.Invoke(count);
        }

        #endregion

        /// <summary>
        /// The group of the target in the given Torvivia group (empty for a user); a temporary
        /// group when no message about it is loaded yet.
        /// </summary>
        internal MessageGroup GetGroup(Guid targetId, Guid groupId)
        {
            lock (Sync)
                return GetResemblingItem(targetId, groupId) as MessageGroup ?? new MessageGroup(targetId, groupId, true);
        }

        /// <summary>
        /// The element that stands for the same thing as item: the same message, or the group of
        /// the same target.
        /// </summary>
        internal IMessageBase GetResemblingChild(IMessageBase item)
        {
            var message = item as TorviviaMessage;
            lock (Sync)
                return _elements.FirstOrDefault(e => message != null
                    ? e is TorviviaMessage && ((TorviviaMessage)e).Id == message.Id
                    : e is MessageGroup && e.Resembles(item));
        }

        private MessageGroup GetOrAddChild(Guid targetId, Guid groupId)
        {
            var child = _elements.OfType<MessageGroup>().FirstOrDefault(g => g.TargetId == targetId && g.GroupId == groupId);
            if (child == null)
            {
                child = new MessageGroup(targetId, groupId, false) { Parent = this };
                _elements.Add(child);
            }
            return child;
        }

        private TorviviaMessage FindMessage(Guid messageId)
        {
            return _elements.OfType<TorviviaMessage>().FirstOrDefault(m => m.Id == messageId)
                   ?? _elements.OfType<MessageGroup>().Select(g => g.FindMessage(messageId)).FirstOrDefault(m => m != null);
        }

        /// <summary>
        /// The newest message of this group or its sub-groups.
        /// </summary>
        private TorviviaMessage NewestMessage
        {
            get
            {
                var newest = Elements.FirstOrDefault();
                return newest as TorviviaMessage ?? (newest as MessageGroup)?.NewestMessage;
            }
        }

        #region IMessageBase

        public string Title
        {
            get
            {
                if (this == Main)
                    return ResourceStrings.Get("Messages.AllMessages");
                if (GroupId.IsEmpty())
                    return Cache.Names.GetUsername(TargetId);
                if (TargetId == GroupId)
                    return Cache.Names.GetGroupName(GroupId);
                return Cache.Names.Get(TargetId);
            }
        }

        public string ItemTitle
        {
            get { return Title; }
        }

        public MessageBaseType BaseType
        {
            get { return MessageBaseType.MessageGroup; }
        }

        public bool HasElements
        {
            get
            {
                lock (Sync)
                    return _elements.Count > 0;
            }
        }

        /// <summary>
        /// Newest first.
        /// </summary>
        public IEnumerable<IMessageBase> Elements
        {
            get
            {
                lock (Sync)
                    return _elements.OrderByDescending(e => e.Date).ToArray();
            }
        }

        public IMessageBase GetResemblingItem(Guid targetId, Guid groupId)
        {
            if (TargetId == targetId && GroupId == groupId && this != Main)
                return this;
            lock (Sync)
                return _elements.OfType<MessageGroup>().Select(g => g.GetResemblingItem(targetId, groupId)).FirstOrDefault(i => i != null);
        }

        public MessageGroup Parent { get; set; }

        /// <summary>
        /// The date of the newest element; DateTime.MinValue for an empty group.
        /// </summary>
        public DateTime Date
        {
            get
            {
                lock (Sync)
                    return _elements.Count == 0 ? DateTime.MinValue : _elements.Max(e => e.Date);
            }
        }

        public List<TorviviaMessage> NewMessages
        {
            get
            {
                lock (Sync)
                    return _elements.SelectMany(e => e.NewMessages).ToList();
            }
        }

        public void MarkAsRead(bool save, bool recursive)
        {
            foreach (var element in Elements)
                element.MarkAsRead(false, recursive);
            MarkedAsRead?.Invoke(this);
            if (save)
                TorviviaClientSettings.Save();
        }

        public Images16 ItemImage16(Images16 parentImage = null)
        {
            if (GroupId.IsEmpty())
            {
                var user = Contacts.TryGetUser(TargetId);
                return user != null ? user.Image16() : Images16.User;
            }
            if (TargetId == GroupId)
            {
                var group = Groups.Instance.TryGetGroup(GroupId);
                return group != null ? group.Image16() : Images16.Group;
            }
            var newest = NewestMessage;
            return newest != null ? newest.ItemImage16(parentImage) : Images16.Document;
        }

        public Images16 ActionImage16
        {
            get { return Images16.Messages; }
        }

        public void ShowTargetInToolbox()
        {
            if (GroupId.IsEmpty())
            {
                var user = Contacts.TryGetUser(TargetId);
                if (user != null)
                    Program.MainForm.Toolbox.Show(user);
                return;
            }
            if (TargetId == GroupId)
            {
                var group = Groups.Instance.TryGetGroup(GroupId);
                if (group == null)
                    return;
                Program.MainForm.Toolbox.Show(group);
                GroupControl.ShowGroup(GroupId);
                return;
            }
            var newest = NewestMessage;
            if (newest != null)
                newest.ShowTargetInToolbox();
        }

        public void ShowItemInToolbox()
        {
            ShowTargetInToolbox();
        }

        public bool Resembles(IMessageBase item)
        {
            var group = item as MessageGroup;
            if (group != null)
                return group.TargetId == TargetId && group.GroupId == GroupId;
            var itemMessage = item as ItemMessage;
            return itemMessage != null && itemMessage.GetTargetId() == TargetId && itemMessage.GroupId == GroupId;
        }

        public event Action<IMessageBase> MarkedAsRead;

        /// <summary>
        /// Set once the server has no older messages for this group.
        /// </summary>
        public bool OldestMessageLoaded { get; private set; }

        /// <summary>
        /// Loads the messages older than the oldest one loaded (the newest ones when none is
        /// loaded) for this group from the server.
        /// </summary>
        public int ReloadOlderMessages()
        {
            var response = ServiceClient.TorviviaServiceClient.GetMessages(new GetMessagesArg
            {
                Date = DateTime.Now,
                No = OldestMessageNo,
                GroupId = GroupId.IsEmpty() ? (Guid?)null : GroupId,
                TargetId = TargetId.IsEmpty() || TargetId == GroupId ? (Guid?)null : TargetId
            });
            if (!response.Messages.HasValues())
            {
                OldestMessageLoaded = true;
                return 0;
            }
            return response.Messages.Count(message => Add(message) == AddMessageResult.Added);
        }

        /// <summary>
        /// The number of the oldest loaded message; -1 (the newest) when none is loaded.
        /// </summary>
        public long OldestMessageNo
        {
            get
            {
                lock (Sync)
                    return _elements.Count == 0 ? -1 : _elements.Min(e => e.OldestMessageNo);
            }
        }

        /// <summary>
        /// A group that shows nothing yet loads its messages when it is opened.
        /// </summary>
        public bool ShouldReload
        {
            get { return !OldestMessageLoaded && !HasElements; }
        }

        public int CountRecursive
        {
            get
            {
                lock (Sync)
                    return _elements.Sum(e => e.CountRecursive);
            }
        }

        public int CountVisibleNotPerceivedRecursive
        {
            get
            {
                lock (Sync)
                    return _elements.Sum(e => e.CountVisibleNotPerceivedRecursive);
            }
        }

        public bool Visible
        {
            get
            {
                lock (Sync)
                    return _elements.Any(e => e.Visible);
            }
        }

        #endregion
    }
}
