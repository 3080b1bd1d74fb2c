// Stands in for the document-management server, which can't be had: messages, comments, the
// events the client polls for, and the counts of its tasks.
using System;
using System.Collections.Generic;
using System.Linq;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class MainService
    {
        private const int MessagePage = 50;

        /// <summary>
        /// A page of the caller's messages, newest first: with No -1 the newest, else those before
        /// message number No; GroupId and TargetId narrow them to one group or item (a user: the
        /// messages between him and the caller, both ways).
        /// </summary>
        public GetMessagesResponse GetMessages(GetMessagesArg arg)
        {
            var me = Me;
            var messages = _store.MessagesOf(me).Select(p => p.Message)
                .Where(m => !(m is MessageComment) && (arg.No < 0 || m.No < arg.No) && m.CreationDate <= arg.Date)
                .Where(m => arg.GroupId == null || (m as ItemMessage)?.GroupId == arg.GroupId)
                .Where(m => arg.TargetId == null || (m as ItemMessage)?.TargetId == arg.TargetId || m is UserMessage u && u.InitiatorId == arg.TargetId && u.TargetId == me)
                .OrderByDescending(m => m.No).Take(MessagePage);
            return new GetMessagesResponse { Result = GetMessagesResult.Successfully, Messages = Array(messages) };
        }

        public GetMessageResponse GetMessage(GetMessageArg arg)
        {
            var mine = _store.MessagesOf(Me).Select(p => p.Message).ToList();
            var message = mine.Find(m => m.Id == arg.MessageId);
            if (message == null)
                return new GetMessageResponse { Result = GetMessageResult.InvalidArgument };
            return new GetMessageResponse
            {
                Result = GetMessageResult.Successfully,
                Message = message,
                Comments = arg.IncludeComments ? Array(mine.OfType<MessageComment>().Where(c => c.CommentedMessageId == arg.MessageId)) : null
            };
        }

        /// <summary>
        /// The target is a user (a personal message to him), a group (to its members) or a content
        /// (to the members of its group).
        /// </summary>
        public SendNewMessageResponse SendNewMessage(SendNewMessageArg arg)
        {
            var me = Me;
            IEnumerable<Guid> recipients;
            Guid groupId;
            if (_store.FindAccount(arg.TargetId) != null)
            {
                recipients = new[] { arg.TargetId };
                groupId = Guid.Empty;
            }
            else
            {
                groupId = _store.Groups.ContainsKey(arg.TargetId) ? arg.TargetId : _store.GroupOf(arg.TargetId);
                if (!_store.IsMember(groupId, me))
                    return new SendNewMessageResponse { Result = SendNewMessageResult.NotAuthorized };
                recipients = _store.MembersOf(groupId);
            }
            var message = _store.Post(new UserMessage { Message = arg.Message, TargetId = arg.TargetId, GroupId = groupId, ItemMessageType = ItemMessageType.UserMessage }, me, recipients);
            return new SendNewMessageResponse { Result = SendNewMessageResult.Successfully, MessageId = message.Id };
        }

        public CreateNewCommentResponse CreateNewComment(CreateNewCommentArg arg)
        {
            var me = Me;
            var commented = _store.MessagesOf(me).FirstOrDefault(p => p.Message.Id == arg.CommentedMessageId);
            if (commented == null || string.IsNullOrEmpty(arg.Comment))
                return new CreateNewCommentResponse { Result = CreateNewCommentResult.ErrorCreatingComment };
            _store.Post(new MessageComment { CommentedMessageId = arg.CommentedMessageId, Message = arg.Comment }, me, commented.Recipients);
            return new CreateNewCommentResponse { Result = CreateNewCommentResult.Successfully };
        }

        /// <summary>
        /// The stand-in sends no system messages, so there is none to read.
        /// </summary>
        public ReadSystemMessageResponse ReadSystemMessage(ReadSystemMessageArg arg)
        {
            return new ReadSystemMessageResponse { Result = ReadSystemMessageResult.ErrorReadingSystemMessage };
        }

        public SetMessageFiltersResponse SetMessageFilters(SetMessageFiltersArg arg)
        {
            Caller.MessageFilters = arg.MessageFilters;
            return new SetMessageFiltersResponse { Result = SetMessageFiltersResult.Successfully };
        }

        /// <summary>
        /// The event service stays out; the client polls: from now on the caller's events of these
        /// types are kept for GetEventMessages.
        /// </summary>
        public SubscriptionResponse SubscribeEvents(EventSubscriptionArg arg)
        {
            var account = Caller;
            if (arg.Password != account.Password)
                return new SubscriptionResponse { Result = SubscriptionResult.ErrorSubscribing };
            account.Subscribed = arg.EventTypes;
            return new SubscriptionResponse { Result = SubscriptionResult.Successfully };
        }

        public GetEventMessagesResponse GetEventMessages(GetEventMessagesArg arg)
        {
            var account = Caller;
            account.Seen[arg.ClientInstanceId] = DateTime.Now;
            var response = new GetEventMessagesResponse
            {
                Result = GetEventMessagesResult.Successfully,
                LogOffRequest = account.LogOffRequested == arg.ClientInstanceId,
                Messages = account.Events.ToArray(),
                UserStates = new Dictionary<Guid, UserState>(account.UserStates),
                SystemMessages = new TorviviaSystemMessage[0]
            };
            account.Events.Clear();
            account.UserStates.Clear();
            if (response.LogOffRequest)
                account.LogOffRequested = Guid.Empty;
            return response;
        }

        /// <summary>
        /// The caller's tasks: per group, the magnets whose condition selects him, with the number of
        /// contents its rule takes (those the client lists for the task).
        /// </summary>
        public GetTasksCountsResponse GetTasksCounts(GetTasksCountsArg arg)
        {
            var me = Me;
            var counts = new Dictionary<Guid, Dictionary<Guid, int>>();
            foreach (var group in _store.GroupsOf(me))
            {
                var tasks = new Dictionary<Guid, int>();
                foreach (var magnet in _store.MagnetsOf(group.Id).Where(m => _store.SelectsUser(m.Id, me)))
                    tasks[magnet.Id] = _store.ContentsOfMagnet(magnet.Id, MagnetAffinity.Dynamic).Count();
                if (tasks.Count > 0)
                    counts[group.Id] = tasks;
            }
            return new GetTasksCountsResponse { Result = GetTasksCountsResult.Successfully, QueryDate = DateTime.Now.Ticks, TasksCounts = counts };
        }

        // The client never calls this one.
        public GetSystemMessageResponse GetSystemMessage(GetSystemMessageArg arg) => throw Store.NotOffered();
    }
}
