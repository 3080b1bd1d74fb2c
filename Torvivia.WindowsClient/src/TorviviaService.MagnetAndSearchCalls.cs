/*
 * Forwards each magnet, condition, property, reference, search, recycle-bin, group-email, content
 * and event request to the matching ServiceClient operation through the shared CallServiceMethod
 * helper. Each call passes the operation name as a string and a factory for a fallback response.
 * Every method returns what that helper returns, except GetReferences, which on success also gives
 * the ContentIds in the reply to Cache.ProvideNamesAndIcons before handing the response back. The
 * methods hold no state of their own and impose no call order among themselves.
 */
using System;
using System.Collections.Generic;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
	internal sealed partial class TorviviaService : ITorviviaService
	{
		/// <summary>
		/// The wrappers below share one shape: a lambda that calls ServiceClient with the argument,
		/// the operation name spelled exactly as the method, the caller's arg passed on unchanged,
		/// and a lambda that builds a response whose Result is the operation's error value. Adding
		/// an operation means copying this shape and keeping the name string in step with the
		/// method name.
		/// </summary>
		public CreateNewMagnetResponse CreateNewMagnet(CreateNewMagnetArg arg)
		{
			// The fallback lambda ignores its authenticationError parameter, so the response it
			// builds carries only Result set to ErrorCreatingMagnet, with no other member set by
			// this lambda.
			return CallServiceMethod
				(
				a => ServiceClient.CreateNewMagnet(a),
				"CreateNewMagnet",
				arg,
				authenticationError => new CreateNewMagnetResponse { Result = CreateNewMagnetResult.ErrorCreatingMagnet }
				);
		}

		public GetMagnetsResponse GetMagnets(GetMagnetsArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.GetMagnets(a),
				"GetMagnets",
				arg,
				authenticationError => new GetMagnetsResponse { Result = GetMagnetsResult.ErrorGettingMagnets }
				);
		}

		public GetConditionResponse GetCondition(GetConditionArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.GetCondition(a),
				"GetCondition",
				arg,
				authenticationError => new GetConditionResponse { Result = GetConditionResult.ErrorGettingCondition }
				);
		}

		public GetPropertyDefinitionsResponse GetPropertyDefinitions(GetPropertyDefinitionsArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.GetPropertyDefinitions(a),
				"GetPropertyDefinitions",
				arg,
				authenticationError => new GetPropertyDefinitionsResponse { Result = GetPropertyDefinitionsResult.ErrorGettingPropertyDefinitions }
				);
		}

		public GetPropertyDefinitionResponse GetPropertyDefinition(GetPropertyDefinitionArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.GetPropertyDefinition(a),
				"GetPropertyDefinition",
				arg,
				authenticationError => new GetPropertyDefinitionResponse { Result = GetPropertyDefinitionResult.ErrorGettingPropertyDefinition }
				);
		}

		public UpdateConditionResponse UpdateCondition(UpdateConditionArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.UpdateCondition(a),
				"UpdateCondition",
				arg,
				authenticationError => new UpdateConditionResponse { Result = UpdateConditionResult.ErrorUpdatingCondition }
				);
		}

		public GetReferencesResponse GetReferences(GetReferencesArg arg)
		{
			// Unlike the other wrappers, this one holds the response so it can be inspected before
			// it is returned.
			var response = CallServiceMethod
				(
				a => ServiceClient.GetReferences(a),
				"GetReferences",
				arg,
				authenticationError => new GetReferencesResponse { Result = GetReferencesResult.ErrorGettingReferences }
				);

			// Only a Successfully result feeds the cache. An error response, including the
			// fallback built above, goes back without touching Cache.
			if (response.Result == GetReferencesResult.Successfully)
			{
				// The ids are gathered in one list so that Cache receives a single array per call.
				// Attaching magnets come first, then content references, each in the order of its
				// array.
				var idList = new List<ContentId>();
				// Either array may be null in a successful response, and each is skipped on its
				// own. If both are null, the cache is still called, with an empty array.
				if (response.AttachingMagnets != null)
					idList.AddRange(Array.ConvertAll(response.AttachingMagnets, MagnetAttachment.ToContentId));
				if (response.ContentReferences != null)
					idList.AddRange(Array.ConvertAll(response.ContentReferences, ContentAssignment.ToContentId));

				// This call runs before the return statement with no handler around it, so any
				// exception it raises reaches the caller of GetReferences in place of the
				// response.
				Cache.ProvideNamesAndIcons(idList.ToArray());
			}

			// The same response object is returned, whatever its Result, and this method does not
			// modify it.
			return response;
		}

		public SearchContentResponse SearchContent(SearchContentArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.SearchContent(a),
				"SearchContent",
				arg,
				authenticationError => new SearchContentResponse { Result = SearchContentResult.ErrorSearchingContent }
				);
		}

		/// <summary>
		/// This method shares SearchContentResponse and its ErrorSearchingContent fallback with
		/// SearchContent, so a failed Result alone does not show which of the two search calls
		/// produced it.
		/// </summary>
		public SearchContentResponse SearchContentSimple(SearchContentSimpleArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.SearchContentSimple(a),
				"SearchContentSimple",
				arg,
				authenticationError => new SearchContentResponse { Result = SearchContentResult.ErrorSearchingContent }
				);
		}

		public GetSearchResultsResponse GetSearchResults(GetSearchResultsArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.GetSearchResults(a),
				"GetSearchResults",
				arg,
				authenticationError => new GetSearchResultsResponse { Result = GetSearchResultsResult.ErrorGettingSearchResults }
				);
		}

		/// <summary>
		/// TrashContents, RestoreContents, RestoreAllContentsOfGroup, DeleteTrashedContents and
		/// ClearRecycleBin each only forward their argument. No check that content was trashed
		/// before it is restored or deleted is made here.
		/// </summary>
		public TrashContentsResponse TrashContents(TrashContentsArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.TrashContents(a),
				"TrashContents",
				arg,
				authenticationError => new TrashContentsResponse { Result = TrashContentsResult.ErrorTrashingContent }
				);
		}

		public RestoreContentsResponse RestoreContents(RestoreContentsArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.RestoreContents(a),
				"RestoreContents",
				arg,
				authenticationError => new RestoreContentsResponse { Result = RestoreContentsResult.ErrorRestoringContent }
				);
		}

		public RestoreAllContentsOfGroupResponse RestoreAllContentsOfGroup(RestoreAllContentsOfGroupArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.RestoreAllContentsOfGroup(a),
				"RestoreAllContentsOfGroup",
				arg,
				authenticationError => new RestoreAllContentsOfGroupResponse { Result = RestoreAllContentsOfGroupResult.ErrorRestoringAllContentsOfGroup }
				);
		}

		public DeleteTrashedContentsResponse DeleteTrashedContents(DeleteTrashedContentsArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.DeleteTrashedContents(a),
				"DeleteTrashedContents",
				arg,
				authenticationError => new DeleteTrashedContentsResponse { Result = DeleteTrashedContentsResult.ErrorDeletingTrashedContents }
				);
		}

		public ClearRecycleBinResponse ClearRecycleBin(ClearRecycleBinArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.ClearRecycleBin(a),
				"ClearRecycleBin",
				arg,
				authenticationError => new ClearRecycleBinResponse { Result = ClearRecycleBinResult.ErrorClearingRecycleBin }
				);
		}

		public GetGroupEmailsResponse GetGroupEmails(GetGroupEmailsArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.GetGroupEmails(a),
				"GetGroupEmails",
				arg,
				authenticationError => new GetGroupEmailsResponse { Result = GetGroupEmailsResult.ErrorGettingGroupEmails }
				);
		}

		public UpdateGroupEmailsResponse UpdateGroupEmails(UpdateGroupEmailsArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.UpdateGroupEmails(a),
				"UpdateGroupEmails",
				arg,
				authenticationError => new UpdateGroupEmailsResponse { Result = UpdateGroupEmailsResult.ErrorUpdatingGroupEmails }
				);
		}

		public SetContentMagnetAttachmentResponse SetContentMagnetAttachment(SetContentMagnetAttachmentArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.SetContentMagnetAttachment(a),
				"SetContentMagnetAttachment",
				arg,
				authenticationError => new SetContentMagnetAttachmentResponse { Result = SetContentMagnetAttachmentResult.ErrorSettingContentMagnetAttachment }
				);
		}

		public GetContentPropertiesResponse GetContentProperties(GetContentPropertiesArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.GetContentProperties(a),
				"GetContentProperties",
				arg,
				authenticationError => new GetContentPropertiesResponse { Result = GetContentPropertiesResult.ErrorGettingContentProperties }
				);
		}

		public SetContentAssignmentResponse SetContentAssignment(SetContentAssignmentArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.SetContentAssignment(a),
				"SetContentAssignment",
				arg,
				authenticationError => new SetContentAssignmentResponse { Result = SetContentAssignmentResult.ErrorSettingContentAssignment }
				);
		}

		/// <summary>
		/// The blacklist and whitelist are set by separate calls, and nothing here keeps the two
		/// consistent with each other.
		/// </summary>
		public SetGroupEmailAttachmentBlackListResponse SetGroupEmailAttachmentBlackList(SetGroupEmailAttachmentBlackListArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.SetGroupEmailAttachmentBlackList(a),
				"SetGroupEmailAttachmentBlackList",
				arg,
				authenticationError => new SetGroupEmailAttachmentBlackListResponse { Result = SetGroupEmailAttachmentBlackListResult.ErrorSettingGroupEmailAttachmentBlackList }
				);
		}

		public SetGroupEmailAttachmentWhiteListResponse SetGroupEmailAttachmentWhiteList(SetGroupEmailAttachmentWhiteListArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.SetGroupEmailAttachmentWhiteList(a),
				"SetGroupEmailAttachmentWhiteList",
				arg,
				authenticationError => new SetGroupEmailAttachmentWhiteListResponse { Result = SetGroupEmailAttachmentWhiteListResult.ErrorSettingGroupEmailAttachmentWhiteList }
				);
		}

		public GetContentTreeResponse GetContentTree(GetContentTreeArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.GetContentTree(a),
				"GetContentTree",
				arg,
				authenticationError => new GetContentTreeResponse { Result = GetContentTreeResult.ErrorGettingContentTree }
				);
		}

		public GetMessageResponse GetMessage(GetMessageArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.GetMessage(a),
				"GetMessage",
				arg,
				authenticationError => new GetMessageResponse { Result = GetMessageResult.ErrorGettingMessage }
				);
		}

		/// <summary>
		/// This method breaks the naming pattern of the other wrappers: the argument type is
		/// EventSubscriptionArg and the response type is SubscriptionResponse, while the name
		/// string stays "SubscribeEvents".
		/// </summary>
		public SubscriptionResponse SubscribeEvents(EventSubscriptionArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.SubscribeEvents(a),
				"SubscribeEvents",
				arg,
				authenticationError => new SubscriptionResponse { Result = SubscriptionResult.ErrorSubscribing }
				);
		}

		/// <summary>
		/// Each request for event messages is a plain forwarded call, and its fallback Result is
		/// ErrorGettingEventMessages.
		/// </summary>
		public GetEventMessagesResponse GetEventMessages(GetEventMessagesArg arg)
		{
			return CallServiceMethod
				(
				a => ServiceClient.GetEventMessages(a),
				"GetEventMessages",
				arg,
				authenticationError => new GetEventMessagesResponse { Result = GetEventMessagesResult.ErrorGettingEventMessages }
				);
		}
	}
}
