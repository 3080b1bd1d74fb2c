/*
 * Each method forwards one operation to ServiceClient through the shared CallServiceMethod helper.
 * It passes a delegate that makes the client call, the operation name as a string, the caller's
 * argument, and a factory that builds a response whose only set field is an error Result. Most
 * methods hand the helper's response straight back. CreateWebLink and GetWebLinksToContent also
 * read the Result and clear the static Program.WebLinksEnabled flag when the server answers
 * WebLinksNotEnabled, so that flag is state shared with the rest of the client.
 */
using System.ServiceModel;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
	internal sealed partial class TorviviaService : ITorviviaService
	{
        /// <summary>
        /// The string passed to CallServiceMethod matches this method's name; keep the two in step
        /// when renaming an operation, because the helper receives no other label for the call.
        /// </summary>
        public SetClickFinderFieldResponse SetClickFinderField(SetClickFinderFieldArg arg)
        {
            // The factory ignores its authenticationError parameter and builds a response whose
            // only set field is Result, so callers must not expect any data field on that
            // response.
            return CallServiceMethod(a => ServiceClient.SetClickFinderField(a), "SetClickFinderField", arg,
                                     authenticationError =>
                                     new SetClickFinderFieldResponse {Result = SetClickFinderFieldResult.ErrorSettingClickFinderField});
        }

        /// <summary>
        /// Follows the same pattern, with ErrorGettingClickFinderFieldIds as the fallback Result a
        /// caller sees when the factory is used.
        /// </summary>
        public GetClickFinderFieldIdsResponse GetClickFinderFieldIds(GetClickFinderFieldIdsArg arg)
        {
            return CallServiceMethod(a => ServiceClient.GetClickFinderFieldIds(a), "GetClickFinderFieldIds", arg,
                                     authenticationError =>
                                     new GetClickFinderFieldIdsResponse { Result = GetClickFinderFieldIdsResult.ErrorGettingClickFinderFieldIds });
        }

        public GetClickFinderConditionsResponse GetClickFinderConditions(GetClickFinderConditionsArg arg)
        {
            return CallServiceMethod(a => ServiceClient.GetClickFinderConditions(a), "GetClickFinderConditions", arg,
                                     authenticationError =>
                                     new GetClickFinderConditionsResponse { Result = GetClickFinderConditionsResult.ErrorGettingClickFinderConditions });
        }

        /// <summary>
        /// The fallback Result name ErrorGettingClickFinderCondition is singular, unlike the method
        /// name; match it exactly when checking the outcome.
        /// </summary>
        public GetClickFinderConditionsByIdResponse GetClickFinderConditionsById(GetClickFinderConditionsByIdArg arg)
        {
            return CallServiceMethod(a => ServiceClient.GetClickFinderConditionsById(a), "GetClickFinderConditionsById", arg,
                                     authenticationError =>
                                     new GetClickFinderConditionsByIdResponse { Result = GetClickFinderConditionsByIdResult.ErrorGettingClickFinderCondition });
        }

        public GetChildConditionsWithResultResponse GetChildConditionsWithResult(GetChildConditionsWithResultArg arg)
        {
            return CallServiceMethod(a => ServiceClient.GetChildConditionsWithResult(a), "GetChildConditionsWithResult", arg,
                                     authenticationError =>
                                     new GetChildConditionsWithResultResponse { Result = GetChildConditionsWithResultResult.ErrorGetChildConditionsWithResult });
        }

        /// <summary>
        /// The fallback is GetTorviviaContentByIdResult.ErrorGettingTorviviaContentById; any
        /// content fields on that response are left at their defaults.
        /// </summary>
        public GetTorviviaContentByIdResponse GetTorviviaContentById(GetTorviviaContentByIdArg arg)
        {
            return CallServiceMethod(a => ServiceClient.GetTorviviaContentById(a), "GetTorviviaContentById", arg,
            authenticationError =>
            new GetTorviviaContentByIdResponse { Result = GetTorviviaContentByIdResult.ErrorGettingTorviviaContentById });
        }

        public UpdateEmailImportTypeResponse UpdateEmailImportType(UpdateEmailImportTypeArg arg)
		{
            return CallServiceMethod(a => ServiceClient.UpdateEmailImportType(a), "UpdateEmailImportType", arg,
			authenticationError =>
            new UpdateEmailImportTypeResponse { Result = UpdateEmailImportTypeResult.ErrorUpdatingEmailImportType });
		}

        public UpdateEmailImportBehaviourResponse UpdateEmailImportBehaviour(UpdateEmailImportBehaviourArg arg)
		{
            return CallServiceMethod(a => ServiceClient.UpdateEmailImportBehaviour(a), "UpdateEmailImportBehaviour", arg,
			authenticationError =>
            new UpdateEmailImportBehaviourResponse { Result = UpdateEmailImportBehaviourResult.ErrorUpdatingEmailImportBehaviour });
		}

        public CheckUserEmailSettingsResponse CheckUserEmailSettings(CheckUserEmailSettingsArg arg)
		{
            return CallServiceMethod(a => ServiceClient.CheckUserEmailSettings(a), "CheckUserEmailSettings", arg,
			authenticationError =>
            new CheckUserEmailSettingsResponse { Result = CheckUserEmailSettingsResult.ErrorCheckingUserEmailSettings });
		}

		/// <summary>
		/// Wraps DeleteMagnet in the same way, with ErrorDeletingMagnet built by the factory.
		/// </summary>
		public DeleteMagnetResponse DeleteMagnet(DeleteMagnetArg arg)
		{
            return CallServiceMethod(a => ServiceClient.DeleteMagnet(a), "DeleteMagnet", arg,
			authenticationError =>
            new DeleteMagnetResponse { Result = DeleteMagnetResult.ErrorDeletingMagnet });
		}

		public SetMessageFiltersResponse SetMessageFilters(SetMessageFiltersArg arg)
		{
            return CallServiceMethod(a => ServiceClient.SetMessageFilters(a), "SetMessageFilters", arg,
			authenticationError =>
            new SetMessageFiltersResponse { Result = SetMessageFiltersResult.ErrorSettingMessageFilters });
		}

		/// <summary>
		/// Unlike most methods here, the response is kept in a local so its Result can be inspected
		/// before it is returned.
		/// </summary>
		public CreateWebLinkResponse CreateWebLink(CreateWebLinkArg arg)
		{
			var response = CallServiceMethod(a => ServiceClient.CreateWebLink(a), "CreateWebLink", arg,
											authenticationError =>
											new CreateWebLinkResponse { Result = CreateWebLinkResult.ErrorCreatingNewWebLink });
			// This check runs on whatever CallServiceMethod returned. A fallback response carries
			// ErrorCreatingNewWebLink, not WebLinksNotEnabled, so it leaves the flag as it was.
			if (response.Result == CreateWebLinkResult.WebLinksNotEnabled)
			{
				// This method only ever sets the flag to false and has no path that sets it back
				// to true. For example, a WebLinksNotEnabled answer clears it, and a later Success
				// result from this method does not restore it.
				Program.WebLinksEnabled = false;
			}
			// The response is returned unchanged even after the flag is cleared, so callers still
			// see WebLinksNotEnabled and can react to it themselves.
			return response;
		}

		public DeleteWebLinkResponse DeleteWebLink(DeleteWebLinkArg arg)
		{
			return CallServiceMethod(a => ServiceClient.DeleteWebLink(a), "DeleteWebLink", arg,
											authenticationError =>
											new DeleteWebLinkResponse { Result = DeleteWebLinkResult.ErrorDeletingWebLink });
		}

		/// <summary>
		/// Applies the same flag handling as CreateWebLink, so listing links for a content item can
		/// also switch web links off client-wide.
		/// </summary>
		public GetWebLinksToContentResponse GetWebLinksToContent(GetWebLinksToContentArg arg)
		{
			var response = CallServiceMethod(a => ServiceClient.GetWebLinksToContent(a), "GetWebLinksToContent", arg,
											authenticationError =>
                                            new GetWebLinksToContentResponse { Result = GetWebLinksToContentResult.ErrorGettingWebLink });
			// Only the server's WebLinksNotEnabled answer clears the flag. The factory's
			// ErrorGettingWebLink Result does not.
			if (response.Result == GetWebLinksToContentResult.WebLinksNotEnabled)
			{
				Program.WebLinksEnabled = false;
			}
			return response;
		}

		/// <summary>
		/// The archive updates for groups and for content are separate operations, each with its
		/// own error Result.
		/// </summary>
		public UpdateGroupArchiveResponse UpdateGroupArchive(UpdateGroupArchiveArg arg)
		{
            return CallServiceMethod(a => ServiceClient.UpdateGroupArchive(a), "UpdateGroupArchive", arg,
			authenticationError =>
            new UpdateGroupArchiveResponse { Result = UpdateGroupArchiveResult.ErrorUpdatingGroupArchive });
		}

        public UpdateContentArchiveResponse UpdateContentArchive(UpdateContentArchiveArg arg)
		{
            return CallServiceMethod(a => ServiceClient.UpdateContentArchive(a), "UpdateContentArchive", arg,
			authenticationError =>
            new UpdateContentArchiveResponse { Result = UpdateContentArchiveResult.ErrorUpdatingContentArchive });
		}

		/// <summary>
		/// Fetches the visual stamp definitions. On the fallback path the Result is
		/// ErrorGettingVisualStamps.
		/// </summary>
		public GetVisualStampDefsResponse GetVisualStampDefs(GetVisualStampDefsArg arg)
		{
            return CallServiceMethod(a => ServiceClient.GetVisualStampDefs(a), "GetVisualStampDefs", arg,
			authenticationError =>
            new GetVisualStampDefsResponse { Result = GetVisualStampDefsResult.ErrorGettingVisualStamps });
		}

		public UpdateVisualStampDefResponse UpdateVisualStampDef(UpdateVisualStampDefArg arg)
		{
            return CallServiceMethod(a => ServiceClient.UpdateVisualStampDef(a), "UpdateVisualStampDef", arg,
			authenticationError =>
            new UpdateVisualStampDefResponse { Result = UpdateVisualStampDefResult.ErrorUpdatingVisualStamps });
		}

		/// <summary>
		/// The fallback for the stamp image is ErrorGettingStampImage, and no image data is set on
		/// it.
		/// </summary>
		public GetStampImageResponse GetStampImage(GetStampImageArg arg)
		{
			return CallServiceMethod(a => ServiceClient.GetStampImage(a), "GetStampImage", arg,
											authenticationError =>
                                            new GetStampImageResponse { Result = GetStampImageResult.ErrorGettingStampImage });
		}

		/// <summary>
		/// SaveAnnotations and GetAnnotations each have their own fallback Result,
		/// ErrorSavingAnnotations and ErrorGettingAnnotation.
		/// </summary>
		public SaveAnnotationsResponse SaveAnnotations(SaveAnnotationsArg arg)
		{
            return CallServiceMethod(a => ServiceClient.SaveAnnotations(a), "SaveAnnotations", arg,
			authenticationError =>
            new SaveAnnotationsResponse { Result = SaveAnnotationsResult.ErrorSavingAnnotations });
		}

		public GetAnnotationsResponse GetAnnotations(GetAnnotationsArg arg)
		{
			return CallServiceMethod(a => ServiceClient.GetAnnotations(a), "GetAnnotations", arg,
											authenticationError =>
                                            new GetAnnotationsResponse { Result = GetAnnotationsResult.ErrorGettingAnnotation });
		}

		/// <summary>
		/// A fallback response carries only ErrorLoadingLayerImageStream, so callers should check
		/// Result before using any stream it holds.
		/// </summary>
		public LoadLayerImageStreamResponse LoadLayerImageStream(LoadLayerImageStreamArg arg)
		{
			return CallServiceMethod(a => ServiceClient.LoadLayerImageStream(a), "LoadLayerImageStream", arg,
											authenticationError =>
                                            new LoadLayerImageStreamResponse { Result = LoadLayerImageStreamResult.ErrorLoadingLayerImageStream });
		}

		/// <summary>
		/// Requests full text through the helper, with ErrorGettingFulltext as the factory's
		/// Result.
		/// </summary>
		public GetFulltextResponse GetFulltext(GetFulltextArg arg)
		{
			return CallServiceMethod(a => ServiceClient.GetFulltext(a), "GetFulltext", arg,
											authenticationError =>
											new GetFulltextResponse { Result = GetFulltextResult.ErrorGettingFulltext });
		}

		/// <summary>
		/// Removes a user from a group through the same helper call shape as DeleteGroup below.
		/// </summary>
		public RemoveUserFromGroupResponse RemoveUserFromGroup(RemoveUserFromGroupArg arg)
		{
            return CallServiceMethod(a => ServiceClient.RemoveUserFromGroup(a), "RemoveUserFromGroup", arg,
											authenticationError =>
                                            new RemoveUserFromGroupResponse { Result = RemoveUserFromGroupResult.ErrorRemovingUserFromGroup });
		}

		/// <summary>
		/// Unlike the web link calls, a group deletion result does not change any client-side flag
		/// here.
		/// </summary>
		public DeleteGroupResponse DeleteGroup(DeleteGroupArg arg)
		{
            return CallServiceMethod(a => ServiceClient.DeleteGroup(a), "DeleteGroup", arg,
			authenticationError =>
            new DeleteGroupResponse { Result = DeleteGroupResult.ErrorDeletingGroup });
		}
	}
}
