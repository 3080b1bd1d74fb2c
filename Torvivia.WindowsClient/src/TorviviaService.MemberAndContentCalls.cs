using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// TorviviaService.
    /// </summary>
    internal sealed partial class TorviviaService : ITorviviaService
    {
        #region ITorviviaService methods

        #region Member

        #region Sync

        /// <summary>
        /// Sets the password.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public SetPasswordResponse SetPassword(SetPasswordArg arg) =>
            CallServiceMethod((a) =>
                ServiceClient.SetPassword(a), nameof(SetPassword), arg,
                authenticationError => new SetPasswordResponse
                {
                    Result = SetPasswordResult.ErrorSettingPassword
                });

        /// <summary>
        /// Sets the user state.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public SetUserStateResponse SetUserState(SetUserStateArg arg) =>
            CallServiceMethod((a) => ServiceClient.SetUserState(a), nameof(SetUserState), arg,
                authenticationError => new SetUserStateResponse
                {
                    Result = SetUserStateResult.ErrorSettingUserState
                });

        /// <summary>
        /// Gets the groups.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public GetGroupsResponse GetGroups(GetGroupsArg arg) =>
            CallServiceMethod((a) => ServiceClient.GetGroups(a), nameof(GetGroups), arg,
                authenticationError => new GetGroupsResponse
                {
                    Result = GetGroupsResult.ErrorGettingGroups
                });

        /// <summary>
        /// Gets the common groups.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public GetCommonGroupsResponse GetCommonGroups(GetCommonGroupsArg arg) =>
            CallServiceMethod((a) => ServiceClient.GetCommonGroups(a), nameof(GetCommonGroups), arg,
                authenticationError => new GetCommonGroupsResponse
                {
                    Result = GetCommonGroupsResult.ErrorGettingCommonGroups
                });

        /// <summary>
        /// Invites.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public InviteResponse Invite(InviteArg arg) =>
            CallServiceMethod((a) => ServiceClient.Invite(a), nameof(Invite), arg,
                authenticationError => new InviteResponse
                {
                    Result = InviteResult.ErrorInviting
                });

        /// <summary>
        /// Accepts the invitation.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public AcceptInvitationResponse AcceptInvitation(AcceptInvitationArg arg) =>
            CallServiceMethod((a) => ServiceClient.AcceptInvitation(a), nameof(AcceptInvitation), arg,
                authenticationError => new AcceptInvitationResponse
                {
                    Result = AcceptInvitationResult.ErrorAcceptingInvitation
                });

        /// <summary>
        /// Moves the user role.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public MoveUserRoleResponse MoveUserRole(MoveUserRoleArg arg) =>
            CallServiceMethod((a) => ServiceClient.MoveUserRole(a), nameof(MoveUserRole), arg,
                authenticationError => new MoveUserRoleResponse
                {
                    Result = MoveUserRoleResult.ErrorMovingUserRoles
                });

        /// <summary>
        /// Adds the users to the group.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public AddUsersToGroupResponse AddUsersToGroup(AddUsersToGroupArg arg) =>
            CallServiceMethod((a) => ServiceClient.AddUsersToGroup(a), nameof(AddUsersToGroup), arg,
                authenticationError => new AddUsersToGroupResponse
                {
                    Result = AddUsersToGroupResult.ErrorAddingUsers
                });

        /// <summary>
        /// Gets the messages.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public GetMessagesResponse GetMessages(GetMessagesArg arg) =>
            CallServiceMethod((a) => ServiceClient.GetMessages(a), nameof(GetMessages), arg,
                authenticationError => new GetMessagesResponse
                {
                    Result = GetMessagesResult.ErrorGettingMessages
                });

        /// <summary>
        /// Gets the system message.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public GetSystemMessageResponse GetSystemMessage(GetSystemMessageArg arg) =>
            CallServiceMethod((a) => ServiceClient.GetSystemMessage(a), nameof(GetSystemMessage), arg,
                authenticationError => new GetSystemMessageResponse
                {
                    Result = GetSystemMessageResult.ErrorGettingSystemMessage
                });

        /// <summary>
        /// Gets the content details.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public GetContentDetailsResponse GetContentDetails(GetContentDetailsArg arg) =>
            CallServiceMethod((a) => ServiceClient.GetContentDetails(a), nameof(GetContentDetails), arg,
                authenticationError => new GetContentDetailsResponse
                {
                    Result = GetContentDetailsResult.ErrorGettingDetails
                });

        /// <summary>
        /// Sends the new message.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public SendNewMessageResponse SendNewMessage(SendNewMessageArg arg) =>
            CallServiceMethod((a) => ServiceClient.SendNewMessage(a), nameof(SendNewMessage), arg,
                authenticationError => new SendNewMessageResponse
                {
                    Result = SendNewMessageResult.ErrorCreatingMessage
                });

        /// <summary>
        /// Creates the new comment.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public CreateNewCommentResponse CreateNewComment(CreateNewCommentArg arg) =>
            CallServiceMethod((a) => ServiceClient.CreateNewComment(a), nameof(CreateNewComment), arg,
                authenticationError => new CreateNewCommentResponse
                {
                    Result = CreateNewCommentResult.ErrorCreatingComment
                });

        /// <summary>
        /// Sets the name.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public SetNameResponse SetName(SetNameArg arg) =>
            CallServiceMethod((a) => ServiceClient.SetName(a), nameof(SetName), arg,
                authenticationError => new SetNameResponse
                {
                    Result = SetNameResult.ErrorSettingName
                });

        /// <summary>
        /// Sets the icon.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public SetIconResponse SetIcon(SetIconArg arg) =>
            CallServiceMethod((a) => ServiceClient.SetIcon(a), nameof(SetIcon), arg,
                authenticationError => new SetIconResponse
                {
                    Result = SetIconResult.ErrorSettingIcon
                });

        /// <summary>
        /// Saves the stream.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public SaveStreamResponse SaveStream(SaveStreamArg arg)
        {
            // SaveStream is often called without security tokens and it gets an exception.

            // Sometimes, answer is not necessary (when many streams are added sequencely).
            try
            {
                // Unlike every other method in this partial class, SaveStream calls ServiceClient
                // directly instead of going through CallServiceMethod, so the shared handler's
                // naming, argument passing and error-response factory are all bypassed here. A
                // maintainer who converts this to the CallServiceMethod pattern changes its
                // failure behaviour, because whatever the shared handler does on an authentication
                // error then applies to stream saves as well.
                var response = ServiceClient.SaveStream(arg);
                // The server's response is returned exactly as received, with no inspection of its
                // Result, so a response that reports a failure in its own Result passes straight
                // through to the caller. Only a thrown exception is turned into the error response
                // below.
                return response;
            }
            catch
            {
                // The bare catch swallows every exception, including ones unrelated to security
                // tokens, and reports each as ErrorSavingStream. No exception detail reaches the
                // caller, so a caller cannot tell a missing token apart from any other failure,
                // and nothing here records the exception. Callers saving many streams in sequence
                // can keep going after one fails, since no exception escapes this method; a caller
                // that needs to know whether a save succeeded must check Result for
                // ErrorSavingStream.
                return new SaveStreamResponse
                {
                    Result = SaveStreamResult.ErrorSavingStream
                };
            }
        }

        /// <summary>
        /// Loads the stream.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public LoadStreamResponse LoadStream(LoadStreamArg arg) =>
            CallServiceMethod((a) => ServiceClient.LoadStream(a), nameof(LoadStream), arg,
                authenticationError => new LoadStreamResponse
                {
                    Result = LoadStreamResult.ErrorLoadingStream
                });

        /// <summary>
        /// Creates the new content.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public CreateNewContentResponse CreateNewContent(CreateNewContentArg arg) =>
            CallServiceMethod((a) => ServiceClient.CreateNewContent(a), nameof(CreateNewContent), arg,
                authenticationError => new CreateNewContentResponse
                {
                    Result = CreateNewContentResult.ErrorCreatingContent
                });

        /// <summary>
        /// Adds the stream to content.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public AddStreamToContentResponse AddStreamToContent(AddStreamToContentArg arg) =>
            CallServiceMethod((a) => ServiceClient.AddStreamToContent(a), nameof(AddStreamToContent), arg,
                authenticationError => new AddStreamToContentResponse
                {
                    Result = AddStreamToContentResult.ErrorAddingStreamToContent
                });

        /// <summary>
        /// Updates the content stream.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public UpdateContentStreamResponse UpdateContentStream(UpdateContentStreamArg arg) =>
            CallServiceMethod((a) => ServiceClient.UpdateContentStream(a), nameof(UpdateContentStream), arg,
                authenticationError => new UpdateContentStreamResponse
                {
                    Result = UpdateContentStreamResult.ErrorUpdatingContentStream
                });

        /// <summary>
        /// Gets the group content.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public GetGroupContentResponse GetGroupContent(GetGroupContentArg arg) =>
            CallServiceMethod((a) => ServiceClient.GetGroupContent(a), nameof(GetGroupContent), arg,
                authenticationError => new GetGroupContentResponse
                {
                    Result = GetGroupContentResult.ErrorGettingGroupContent
                });

        /// <summary>
        /// Gets the content of the magnet.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public GetMagnetContentResponse GetMagnetContent(GetMagnetContentArg arg) =>
            CallServiceMethod((a) => ServiceClient.GetMagnetContent(a), nameof(GetMagnetContent), arg,
                authenticationError => new GetMagnetContentResponse
                {
                    Result = GetMagnetContentResult.ErrorGettingMagnetContent
                });

        /// <summary>
        /// Gets the next content of the magnet.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public GetNextMagnetContentResponse GetNextMagnetContent(GetNextMagnetContentArg arg) =>
            CallServiceMethod((a) => ServiceClient.GetNextMagnetContent(a), nameof(GetNextMagnetContent), arg,
                authenticationError => new GetNextMagnetContentResponse
                {
                    Result = GetNextMagnetContentResult.ErrorGettingNextMagnetContent
                });

        /// <summary>
        /// Gets the content with Ids.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public GetContentByIdsResponse GetContentByIds(GetContentByIdsArg arg) =>
            CallServiceMethod((a) => ServiceClient.GetContentByIds(a), nameof(GetContentByIds), arg,
                authenticationError => new GetContentByIdsResponse
                {
                    Result = GetContentByIdsResult.ErrorGettingContentByIds
                });

        /// <summary>
        /// Gets the state of the editable content.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public GetEditableContentStateResponse GetEditableContentState(GetEditableContentStateArg arg) =>
            CallServiceMethod((a) => ServiceClient.GetEditableContentState(a), nameof(GetEditableContentState), arg,
                authenticationError => new GetEditableContentStateResponse
                {
                    Result = GetEditableContentStateResult.ErrorGettingEditableContentState
                });

        /// <summary>
        /// Updates the single line text property.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public UpdateSingleLineTextPropertyResponse UpdateSingleLineTextProperty(UpdateSingleLineTextPropertyArg arg) =>
            CallServiceMethod((a) => ServiceClient.UpdateSingleLineTextProperty(a),
                nameof(UpdateSingleLineTextProperty), arg,
                authenticationError => new UpdateSingleLineTextPropertyResponse
                {
                    Result = UpdateSingleLineTextPropertyResult.ErrorUpdatingSingleLineTextProperty
                });

        /// <summary>
        /// Updates the date time property.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public UpdateDateTimePropertyResponse UpdateDateTimeProperty(UpdateDateTimePropertyArg arg) =>
            CallServiceMethod((a) => ServiceClient.UpdateDateTimeProperty(a), nameof(UpdateDateTimeProperty), arg,
                authenticationError => new UpdateDateTimePropertyResponse
                {
                    Result = UpdateDateTimePropertyResult.ErrorUpdatingDateTimeProperty
                });

        /// <summary>
        /// Updates the long property.
        /// </summary>
        /// <param name="arg">Arg.</param>
        /// <returns>Response.</returns>
        public UpdateLongPropertyResponse UpdateLongProperty(UpdateLongPropertyArg arg) =>
            CallServiceMethod((a) => ServiceClient.UpdateLongProperty(a), nameof(UpdateLongProperty), arg,
                authenticationError => new UpdateLongPropertyResponse
                {
                    Result = UpdateLongPropertyResult.ErrorUpdatingLongProperty
                });

        #endregion

        #endregion

        #endregion
    }
}
