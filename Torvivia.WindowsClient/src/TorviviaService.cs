/*
 * Implements the ITorviviaService contract by passing each operation, as a lambda, to retry and
 * returning whatever retry yields. Each lambda closes over the method's own arguments and calls
 * the operation of the same name on the object it is given; LoadPreviewStream is the one
 * exception, since it calls LoadStream. Five methods (GetCheckedOutContentsInfos,
 * GetLastEditedContents, GetNewestContents, GetFavorites and GetMagnetInfos) turn a list in the
 * response into new ContentId values. The other operations hand back the response object as
 * received. Nothing in these members stores a result, so every call goes through retry again and
 * reaches the server afresh.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.ServiceModel.Discovery;
using GarleVia;
using GarleVia.ClickFiner;
using GarleVia.ContentServiceData;
using GarleVia.Events;
using GarleVia.Exporting;
using GarleVia.FullTextIndexing;
using GarleVia.Messaging;
using GarleVia.ServerAdmin;
using GarleVia.Settings;
using GarleVia.Stamping;
using GarleVia.Userhandling;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Proxy class for <see cref="TorviviaServiceClient"/> to conveniently make calls to
    /// the Torvivia server.
    /// </summary>
    internal sealed partial class TorviviaService : TorviviaServiceReference.ITorviviaService
    {

        #region ITorviviaService

        /// <summary>
        /// Every member below follows one pattern: the lambda receives the client as c and makes a
        /// single server call, and retry decides how often that call runs. The lambda captures its
        /// arguments, so each attempt sends the very same values and the very same request
        /// instance.
        /// </summary>
        public LoadPDFStreamResponse LoadPDFStream(int contentId) {
            // None of these members has a try or catch, so any exception that leaves retry reaches
            // the caller unchanged. The response is also returned without this class reading or
            // checking any of its fields.
            return retry(c => c.LoadPDFStream(contentId));
        }

        /// <summary>
        /// GetImageConversions takes only the content id, while GetImageConversion below also takes
        /// an ImageConversionType. Both forward their arguments exactly as passed, and this class
        /// makes no range or enum check.
        /// </summary>
        public GetImageConversionsResponse GetImageConversions(int contentId) {
            return retry(c => c.GetImageConversions(contentId));
        }

        public GetImageConversionResponse GetImageConversion(int contentId, ImageConversionType imageConversionType) {
            return retry(c => c.GetImageConversion(contentId, imageConversionType));
        }

        /// <summary>
        /// The first argument is named as an image conversion id, not a content id. It is forwarded
        /// as given, so if a content id is passed here by mistake, nothing on this side catches it.
        /// </summary>
        public LoadPreviewImageStreamResponse LoadPreviewImageStream(int imageConversionId, ImageConversionType imageConversionType) {
            return retry(c => c.LoadPreviewImageStream(imageConversionId, imageConversionType));
        }

        /// <summary>
        /// The request is forwarded without a null check, so a null request reaches the server call
        /// as null. The same holds for every member here that takes a request object.
        /// </summary>
        public AddPropertyDefinitionResponse AddPropertyDefinition(AddPropertyDefinitionRequest request) {
            return retry(c => c.AddPropertyDefinition(request));
        }

        /// <summary>
        /// Int ids are forwarded as they are. Zero or negative values are not rejected on the
        /// client, and whatever they mean is decided beyond this method.
        /// </summary>
        public DeleteFromDesktopResponse DeleteFromDesktop(int contentId) {
            return retry(c => c.DeleteFromDesktop(contentId));
        }

        /// <summary>
        /// Counts content in a group by a bare groupId. GetMagnetContentCount further down does the
        /// same job for magnets but takes a request object instead.
        /// </summary>
        public GetGroupContentCountResponse GetGroupContentCount(int groupId) {
            return retry(c => c.GetGroupContentCount(groupId));
        }

        public SetVersioningTypeResponse SetVersioningType(SetVersioningTypeRequest request) {
            return retry(c => c.SetVersioningType(request));
        }

        /// <summary>
        /// GetVersionInfos is keyed by a content id, while GetVersion below takes a version id.
        /// Nothing in this class converts one kind of id into the other.
        /// </summary>
        public GetVersionInfosResponse GetVersionInfos(int contentId) {
            return retry(c => c.GetVersionInfos(contentId));
        }

        public GetVersionResponse GetVersion(int versionId) {
            return retry(c => c.GetVersion(versionId));
        }

        /// <summary>
        /// Unlike GetVersion and GetVersionInfos, RestoreContentVersion takes a whole request
        /// object. It sends whatever that object holds at the moment the lambda runs.
        /// </summary>
        public RestoreContentVersionResponse RestoreContentVersion(RestoreContentVersionRequest request) {
            return retry(c => c.RestoreContentVersion(request));
        }

        /// <summary>
        /// The stamp members are independent calls. No list from GetStamps is kept, so after
        /// CreateNewStamp, UpdateStamp or DeleteStamp, a caller that wants the current stamps must
        /// fetch them again.
        /// </summary>
        public GetStampsResponse GetStamps() {
            return retry(c => c.GetStamps());
        }

        /// <summary>
        /// GetStampFields takes a stamp id as a bare int, whereas GetStampsByIds below takes a
        /// request object. Both reach the server unaltered.
        /// </summary>
        public GetStampFieldsResponse GetStampFields(int stampId) {
            return retry(c => c.GetStampFields(stampId));
        }

        public CreateNewStampResponse CreateNewStamp(CreateNewStampRequest request) {
            return retry(c => c.CreateNewStamp(request));
        }

        public UpdateStampResponse UpdateStamp(UpdateStampRequest request) {
            return retry(c => c.UpdateStamp(request));
        }

        public DeleteStampResponse DeleteStamp(DeleteStampRequest request) {
            return retry(c => c.DeleteStamp(request));
        }

        /// <summary>
        /// StampContents makes one server call per lambda run for the whole request. It does not
        /// loop over the contents named inside that request.
        /// </summary>
        public StampContentsResponse StampContents(StampContentsRequest request) {
            return retry(c => c.StampContents(request));
        }

        /// <summary>
        /// The property definition members (add, update, get, get-all, references, remove) are
        /// separate calls with no shared cache. Reading definitions after a change therefore goes
        /// to the server again.
        /// </summary>
        public UpdatePropertyDefinitionResponse UpdatePropertyDefinition(UpdatePropertyDefinitionRequest request) {
            return retry(c => c.UpdatePropertyDefinition(request));
        }

        public GetMagnetsByIdsResponse GetMagnetsByIds(GetMagnetsByIdsRequest request) {
            return retry(c => c.GetMagnetsByIds(request));
        }

        public GetStampsByIdsResponse GetStampsByIds(GetStampsByIdsRequest request) {
            return retry(c => c.GetStampsByIds(request));
        }

        /// <summary>
        /// SetAllowServersideImport and SetImportBehaviour are distinct operations with distinct
        /// request types. Setting one sends nothing for the other.
        /// </summary>
        public SetAllowServersideImportResponse SetAllowServersideImport(SetAllowServersideImportRequest request) {
            return retry(c => c.SetAllowServersideImport(request));
        }

        public SetImportBehaviourResponse SetImportBehaviour(SetImportBehaviourRequest request) {
            return retry(c => c.SetImportBehaviour(request));
        }

        public RedeemCouponResponse RedeemCoupon(RedeemCouponRequest request) {
            return retry(c => c.RedeemCoupon(request));
        }

        /// <summary>
        /// Takes no arguments, so the lambda captures nothing and every run issues the same
        /// parameterless call.
        /// </summary>
        public GetTasksCountsResponse GetTasksCounts() {
            return retry(c => c.GetTasksCounts());
        }

        public GetGroupResponse GetGroup(int groupId) {
            return retry(c => c.GetGroup(groupId));
        }

        /// <summary>
        /// Fetches a single contact by int id. GetContactList below takes an IdsRequestParams
        /// instead and returns a GetContactsResponse rather than a GetContactResponse.
        /// </summary>
        public GetContactResponse GetContact(int id) {
            return retry(c => c.GetContact(id));
        }

        public SetLanguageResponse SetLanguage(SetLanguageRequest request) {
            return retry(c => c.SetLanguage(request));
        }

        /// <summary>
        /// Saved search queries are managed here together with CreateNewSearchQuery and
        /// DeleteSearchQuery. The delete operation takes a bare int searchId rather than a request.
        /// </summary>
        public GetSearchQueriesResponse GetSearchQueries() {
            return retry(c => c.GetSearchQueries());
        }

        /// <summary>
        /// This is one of several condition reads, alongside GetChildConditionsWithResult,
        /// GetCondition and the ClickFinder condition calls. Each calls its own server operation,
        /// and none derives its result from another.
        /// </summary>
        public GetConditionsWithResultResponse GetConditionsWithResult(GetConditionsWithResultRequest request) {
            return retry(c => c.GetConditionsWithResult(request));
        }

        /// <summary>
        /// ExtractContent takes a request and is a different server operation from
        /// GetTextExtraction. GetTextExtraction is keyed by a bare content id.
        /// </summary>
        public ExtractContentResponse ExtractContent(ExtractContentRequest request) {
            return retry(c => c.ExtractContent(request));
        }

        /// <summary>
        /// Unlike the other members, this makes no server call and does not go through retry. Each
        /// read returns C.TempPathTool as it is at that moment.
        /// </summary>
        public TempPathTool.TempPathTool TempPathTool {
            get {
                return C.TempPathTool;
            }
        }

        public GetTextPropertyValuesResponse GetTextPropertyValues() {
            return retry(c => c.GetTextPropertyValues());
        }

        /// <summary>
        /// Uses a request object to count a magnet's content, whereas GetGroupContentCount takes a
        /// bare group id.
        /// </summary>
        public GetMagnetContentCountResponse GetMagnetContentCount(GetMagnetContentCountRequest request) {
            return retry(c => c.GetMagnetContentCount(request));
        }

        /// <summary>
        /// Returns the raw response. Unlike the five list-converting methods at the end of the
        /// class, no ContentId values are built from the ids here.
        /// </summary>
        public GetSearchResultContentIdsResponse GetSearchResultContentIds(GetSearchResultContentIdsRequest request) {
            return retry(c => c.GetSearchResultContentIds(request));
        }

        public GetPasswordPolicyResponse GetPasswordPolicy(GetPasswordPolicyRequest request) {
            return retry(c => c.GetPasswordPolicy(request));
        }

        /// <summary>
        /// GetPasswordPolicy, IsPasswordChangeNecessary and SetPassword forward their requests
        /// without reading any field. Any policy check therefore happens beyond this method.
        /// </summary>
        public IsPasswordChangeNecessaryResponse IsPasswordChangeNecessary(IsPasswordChangeNecessaryRequest request) {
            return retry(c => c.IsPasswordChangeNecessary(request));
        }

        /// <summary>
        /// CopyGroup and CopyMagnet are separate operations, each with its own request type.
        /// Neither one calls the other.
        /// </summary>
        public CopyGroupResponse CopyGroup(CopyGroupRequest request) {
            return retry(c => c.CopyGroup(request));
        }

        public GetServerStateResponse GetServerState() {
            return retry(c => c.GetServerState());
        }

        public GetPropertyDefinitionReferencesResponse GetPropertyDefinitionReferences(GetPropertyDefinitionReferencesRequest request) {
            return retry(c => c.GetPropertyDefinitionReferences(request));
        }

        /// <summary>
        /// This class does not call GetPropertyDefinitionReferences before a removal, and likewise
        /// does not call GetStampReferences before DeleteStamp. Any such check-then-delete order is
        /// up to the caller.
        /// </summary>
        public RemovePropertyDefinitionResponse RemovePropertyDefinition(RemovePropertyDefinitionRequest request) {
            return retry(c => c.RemovePropertyDefinition(request));
        }

        public GetStampReferencesResponse GetStampReferences(GetStampReferencesRequest request) {
            return retry(c => c.GetStampReferences(request));
        }

        public SetAllowDuplicatedContentResponse SetAllowDuplicatedContent(SetAllowDuplicatedContentRequest request) {
            return retry(c => c.SetAllowDuplicatedContent(request));
        }

        public MergeContentsResponse MergeContents(MergeContentsRequest request) {
            return retry(c => c.MergeContents(request));
        }

        public CopyMagnetResponse CopyMagnet(CopyMagnetRequest request) {
            return retry(c => c.CopyMagnet(request));
        }

        /// <summary>
        /// Takes no ids. The lambda captures nothing, so the server alone decides which contents
        /// are affected.
        /// </summary>
        public RemoveContentsWithMissingFileResponse RemoveContentsWithMissingFile() {
            return retry(c => c.RemoveContentsWithMissingFile());
        }

        /// <summary>
        /// UpdateTemplateType, GetContentTemplates, CreateContentWithTemplate and GetTemplateText
        /// are the template-related calls. Each maps one-to-one onto its server operation.
        /// </summary>
        public UpdateTemplateTypeResponse UpdateTemplateType(UpdateTemplateTypeRequest request) {
            return retry(c => c.UpdateTemplateType(request));
        }

        public GetContentTemplatesResponse GetContentTemplates() {
            return retry(c => c.GetContentTemplates());
        }

        public CreateContentWithTemplateResponse CreateContentWithTemplate(CreateContentWithTemplateRequest request) {
            return retry(c => c.CreateContentWithTemplate(request));
        }

        public SetImageRotationResponse SetImageRotation(SetImageRotationRequest request) {
            return retry(c => c.SetImageRotation(request));
        }

        /// <summary>
        /// Parameterless. The server decides which user counts as authenticated, and this class
        /// sends no user id for it.
        /// </summary>
        public GetAuthenticatedUserResponse GetAuthenticatedUser() {
            return retry(c => c.GetAuthenticatedUser());
        }

        /// <summary>
        /// CreateNewGroup and DeleteGroup both take request objects. Unlike most reads here,
        /// neither takes a bare group id.
        /// </summary>
        public CreateNewGroupResponse CreateNewGroup(CreateNewGroupRequest request) {
            return retry(c => c.CreateNewGroup(request));
        }

        public SetPasswordResponse SetPassword(SetPasswordRequest request) {
            return retry(c => c.SetPassword(request));
        }

        public SetUserStateResponse SetUserState(SetUserStateRequest request) {
            return retry(c => c.SetUserState(request));
        }

        public GetGroupsResponse GetGroups() {
            return retry(c => c.GetGroups());
        }

        /// <summary>
        /// GetGroups takes no arguments, while GetCommonGroups narrows the request through its own
        /// request object. Both return the response unchanged.
        /// </summary>
        public GetCommonGroupsResponse GetCommonGroups(GetCommonGroupsRequest request) {
            return retry(c => c.GetCommonGroups(request));
        }

        public InviteResponse Invite(InviteRequest request) {
            return retry(c => c.Invite(request));
        }

        /// <summary>
        /// Invite and AcceptInvitation are separate calls. Nothing in this class carries data from
        /// an Invite response into an AcceptInvitation request.
        /// </summary>
        public AcceptInvitationResponse AcceptInvitation(AcceptInvitationRequest request) {
            return retry(c => c.AcceptInvitation(request));
        }

        public MoveUserRoleResponse MoveUserRole(MoveUserRoleRequest request) {
            return retry(c => c.MoveUserRole(request));
        }

        /// <summary>
        /// Group membership is changed through AddUsersToGroup, MoveUserRole and
        /// RemoveUserFromGroup. Each is a single server call with its own request type.
        /// </summary>
        public AddUsersToGroupResponse AddUsersToGroup(AddUsersToGroupRequest request) {
            return retry(c => c.AddUsersToGroup(request));
        }

        public GetMessagesResponse GetMessages(GetMessagesRequest request) {
            return retry(c => c.GetMessages(request));
        }

        /// <summary>
        /// GetSystemMessage and ReadSystemMessage take a bare int id. GetMessage and GetMessages
        /// take request objects instead.
        /// </summary>
        public GetSystemMessageResponse GetSystemMessage(int id) {
            return retry(c => c.GetSystemMessage(id));
        }

        /// <summary>
        /// Parameterless read. Its lambda captures no arguments.
        /// </summary>
        public GetContentDetailsResponse GetContentDetails() {
            return retry(c => c.GetContentDetails());
        }

        public SendNewMessageResponse SendNewMessage(SendNewMessageRequest request) {
            return retry(c => c.SendNewMessage(request));
        }

        public CreateNewCommentResponse CreateNewComment(CreateNewCommentRequest request) {
            return retry(c => c.CreateNewComment(request));
        }

        public SetNameResponse SetName(SetNameRequest request) {
            return retry(c => c.SetName(request));
        }

        /// <summary>
        /// SetName and SetIcon each carry their whole input in one request object, which is
        /// forwarded untouched.
        /// </summary>
        public SetIconResponse SetIcon(SetIconRequest request) {
            return retry(c => c.SetIcon(request));
        }

        /// <summary>
        /// Calls c.LoadStream, the same server operation that LoadStream below calls, and returns
        /// the same response type. Only the method name differs.
        /// </summary>
        public LoadStreamResponse LoadPreviewStream(int contentId) {
            return retry(c => c.LoadStream(contentId));
        }

        public CreateNewContentResponse CreateNewContent(CreateNewContentRequest request) {
            return retry(c => c.CreateNewContent(request));
        }

        /// <summary>
        /// Content creation and stream changes are distinct operations: CreateNewContent,
        /// AddStreamToContent and UpdateContentStream. Each takes its own request, and none of them
        /// calls another.
        /// </summary>
        public AddStreamToContentResponse AddStreamToContent(AddStreamToContentRequest request) {
            return retry(c => c.AddStreamToContent(request));
        }

        public UpdateContentStreamResponse UpdateContentStream(UpdateContentStreamRequest request) {
            return retry(c => c.UpdateContentStream(request));        
        }

        /// <summary>
        /// GetGroupContent takes a GroupContentRequest. GetMagnetContent and GetMagnetChildren both
        /// take a MagnetContentRequest, so the same request object can be passed to either of those
        /// two.
        /// </summary>
        public GetGroupContentResponse GetGroupContent(GroupContentRequest request) {
            return retry(c => c.GetGroupContent(request));
        }

        public GetMagnetContentResponse GetMagnetContent(MagnetContentRequest request) {
            return retry(c => c.GetMagnetContent(request));
        }

        /// <summary>
        /// Takes a request of its own type, separate from the MagnetContentRequest used by
        /// GetMagnetContent.
        /// </summary>
        public GetNextMagnetContentResponse GetNextMagnetContent(GetNextMagnetContentRequest request) {
            return retry(c => c.GetNextMagnetContent(request));
        }

        public GetContentByIdsResponse GetContentByIds(GetContentByIdsRequest request) {
            return retry(c => c.GetContentByIds(request));
        }

        public GetEditableContentStateResponse GetEditableContentState(GetEditableContentStateRequest request) {
            return retry(c => c.GetEditableContentState(request));
        }

        /// <summary>
        /// Each value kind has its own update operation: single-line text, date-time and long here,
        /// plus UpdateSelectionProperty and UpdateContentProperties further down. The caller picks
        /// the one that matches the property.
        /// </summary>
        public UpdateSingleLineTextPropertyResponse UpdateSingleLineTextProperty(UpdateSingleLineTextPropertyRequest request) {
            return retry(c => c.UpdateSingleLineTextProperty(request));
        }

        public UpdateDateTimePropertyResponse UpdateDateTimeProperty(UpdateDateTimePropertyRequest request) {
            return retry(c => c.UpdateDateTimeProperty(request));
        }

        public UpdateLongPropertyResponse UpdateLongProperty(UpdateLongPropertyRequest request) {
            return retry(c => c.UpdateLongProperty(request));
        }

        public CreateNewMagnetResponse CreateNewMagnet(CreateNewMagnetRequest request) {
            return retry(c => c.CreateNewMagnet(request));
        }

        /// <summary>
        /// Returns a GetMagnetsResponse, not a GetMagnetContentResponse, even though it takes the
        /// same request type as GetMagnetContent.
        /// </summary>
        public GetMagnetsResponse GetMagnetChildren(MagnetContentRequest request) {
            return retry(c => c.GetMagnetChildren(request));
        }

        public GetConditionResponse GetCondition(GetConditionRequest request) {
            return retry(c => c.GetCondition(request));
        }

        public GetPropertyDefinitionsResponse GetPropertyDefinitions() {
            return retry(c => c.GetPropertyDefinitions());
        }

        public GetPropertyDefinitionResponse GetPropertyDefinition(GetPropertyDefinitionRequest request) {
            return retry(c => c.GetPropertyDefinition(request));
        }

        /// <summary>
        /// Takes a ConditionRequest, not an UpdateConditionRequest. Only the server operation
        /// called here decides what gets updated.
        /// </summary>
        public UpdateConditionResponse UpdateCondition(ConditionRequest request) {
            return retry(c => c.UpdateCondition(request));
        }

        public GetReferencesResponse GetReferences(GetReferencesRequest request) {
            return retry(c => c.GetReferences(request));
        }

        /// <summary>
        /// Returns the same response type as SearchContent, though the request type differs, so
        /// callers can handle both results alike.
        /// </summary>
        public SearchContentResponse BeamSearch(BeamSearchRequest request) {
            return retry(c => c.BeamSearch(request));
        }

        /// <summary>
        /// Takes a SearchRequest. Its results are read separately through GetSearchResults,
        /// GetSearchResultContentIds and GetSearchResultsAggregations, each of which is its own
        /// call.
        /// </summary>
        public SearchContentResponse SearchContent(SearchRequest request) {
            return retry(c => c.SearchContent(request));
        }

        public GetSearchResultsResponse GetSearchResults(GetSearchResultsRequest request) {
            return retry(c => c.GetSearchResults(request));
        }

        /// <summary>
        /// The lambda captures the contentIds array by reference. Any change made to its elements
        /// before retry returns alters what later attempts send.
        /// </summary>
        public TrashContentsResponse TrashContents(int[] contentIds) {
            return retry(c => c.TrashContents(contentIds));
        }

        /// <summary>
        /// Like TrashContents, the array is forwarded as is. An empty array still causes a server
        /// call, and a null array is passed on as null.
        /// </summary>
        public RestoreContentsResponse RestoreContents(int[] contentIds) {
            return retry(c => c.RestoreContents(contentIds));
        }

        /// <summary>
        /// Works on a whole group by id instead of taking an array of content ids.
        /// </summary>
        public RestoreAllContentsOfGroupResponse RestoreAllContentsOfGroup(int groupId) {
            return retry(c => c.RestoreAllContentsOfGroup(groupId));
        }

        public DeleteTrashedContentsResponse DeleteTrashedContents(int[] contentIds) {
            return retry(c => c.DeleteTrashedContents(contentIds));
        }

        /// <summary>
        /// Parameterless. The lambda sends no ids, so which contents are removed is not chosen on
        /// this side.
        /// </summary>
        public ClearRecycleBinResponse ClearRecycleBin() {
            return retry(c => c.ClearRecycleBin());
        }

        public GetGroupEmailsResponse GetGroupEmails(GetGroupEmailsRequest request) {
            return retry(c => c.GetGroupEmails(request));
        }

        /// <summary>
        /// GetGroupEmails and UpdateGroupEmails use separate request types. A value read through
        /// the first does not flow into the second unless the caller copies it over.
        /// </summary>
        public UpdateGroupEmailsResponse UpdateGroupEmails(UpdateGroupEmailsRequest request) {
            return retry(c => c.UpdateGroupEmails(request));
        }

        public SetContentMagnetAttachmentResponse SetContentMagnetAttachment(SetContentMagnetAttachmentRequest request) {
            return retry(c => c.SetContentMagnetAttachment(request));
        }

        public GetContentPropertiesResponse GetContentProperties(GetContentPropertiesRequest request) {
            return retry(c => c.GetContentProperties(request));
        }

        /// <summary>
        /// SetContentAssignment and SetContentMagnetAttachment each take a single request. Neither
        /// splits that request into several calls.
        /// </summary>
        public SetContentAssignmentResponse SetContentAssignment(SetContentAssignmentRequest request) {
            return retry(c => c.SetContentAssignment(request));
        }

        /// <summary>
        /// The blacklist and whitelist setters take the same request type. Only the server
        /// operation called differs between them.
        /// </summary>
        public SetGroupEmailAttachmentBlackListResponse SetGroupEmailAttachmentBlackList(SetGroupEmailAttachmentListRequest request) {
            return retry(c => c.SetGroupEmailAttachmentBlackList(request));
        }

        public SetGroupEmailAttachmentWhiteListResponse SetGroupEmailAttachmentWhiteList(SetGroupEmailAttachmentListRequest request) {
            return retry(c => c.SetGroupEmailAttachmentWhiteList(request));
        }

        public GetContentTreeResponse GetContentTree(GetContentTreeRequest request) {
            return retry(c => c.GetContentTree(request));
        }

        public GetMessageResponse GetMessage(GetMessageRequest request) {
            return retry(c => c.GetMessage(request));
        }

        /// <summary>
        /// Returns a SubscriptionResponse and takes a SubscriptionRequest; both type names differ
        /// from the method name.
        /// </summary>
        public SubscriptionResponse SetSubscription(SubscriptionRequest request) {
            return retry(c => c.SetSubscription(request));
        }

        public GetEventMessagesResponse GetEventMessages() {
            return retry(c => c.GetEventMessages());
        }

        /// <summary>
        /// The ClickFinder members map one-to-one onto their server operations.
        /// GetClickFinderConditionsById takes a GetClickFinderConditionsRequest, the only
        /// ClickFinder request named without "ById".
        /// </summary>
        public SetClickFinderFieldResponse SetClickFinderField(SetClickFinderFieldRequest request) {
            return retry(c => c.SetClickFinderField(request));
        }

        public GetClickFinderFieldIdsResponse GetClickFinderFieldIds() {
            return retry(c => c.GetClickFinderFieldIds());
        }

        public GetClickFinderConditionsResponse GetClickFinderConditions() {
            return retry(c => c.GetClickFinderConditions());
        }

        public GetClickFinderConditionsByIdResponse GetClickFinderConditionsById(GetClickFinderConditionsRequest request) {
            return retry(c => c.GetClickFinderConditionsById(request));
        }

        public GetChildConditionsWithResultResponse GetChildConditionsWithResult(GetChildConditionsWithResultRequest request) {
            return retry(c => c.GetChildConditionsWithResult(request));
        }

        /// <summary>
        /// Reads a single content by a bare int id. GetContentByIds takes a request object instead.
        /// </summary>
        public GetTorviviaContentByIdResponse GetTorviviaContentById(int contentId) {
            return retry(c => c.GetTorviviaContentById(contentId));
        }

        /// <summary>
        /// Takes a SetEmailImportTypeRequest even though the method is named Update. The same
        /// naming holds for UpdateEmailImportBehaviour below.
        /// </summary>
        public UpdateEmailImportTypeResponse UpdateEmailImportType(SetEmailImportTypeRequest request) {
            return retry(c => c.UpdateEmailImportType(request));
        }

        public UpdateEmailImportBehaviourResponse UpdateEmailImportBehaviour(SetEmailImportBehaviourRequest request) {
            return retry(c => c.UpdateEmailImportBehaviour(request));
        }

        public CheckUserEmailSettingsResponse CheckUserEmailSettings(CheckUserEmailSettingsRequest request) {
            return retry(c => c.CheckUserEmailSettings(request));
        }

        public DeleteMagnetResponse DeleteMagnet(DeleteMagnetRequest request) {
            return retry(c => c.DeleteMagnet(request));
        }

        /// <summary>
        /// Takes a SetMessageFilterRequest, singular, while the method and its response use the
        /// plural form.
        /// </summary>
        public SetMessageFiltersResponse SetMessageFilters(SetMessageFilterRequest request) {
            return retry(c => c.SetMessageFilters(request));
        }

        /// <summary>
        /// CreateWebLink, DeleteWebLink and GetWebLinksToContent are independent. A link created
        /// here is not tracked by this class.
        /// </summary>
        public CreateWebLinkResponse CreateWebLink(CreateWebLinkRequest request) {
            return retry(c => c.CreateWebLink(request));
        }

        public DeleteWebLinkResponse DeleteWebLink(DeleteWebLinkRequest request) {
            return retry(c => c.DeleteWebLink(request));
        }

        public GetWebLinksToContentResponse GetWebLinksToContent(GetWebLinksToContentRequest request) {
            return retry(c => c.GetWebLinksToContent(request));
        }

        public UpdateGroupArchiveResponse UpdateGroupArchive(UpdateGroupArchiveRequest request) {
            return retry(c => c.UpdateGroupArchive(request));
        }

        public UpdateContentArchiveResponse UpdateContentArchive(UpdateContentArchiveRequest request) {
            return retry(c => c.UpdateContentArchive(request));
        }

        /// <summary>
        /// GetVisualStampDefs is keyed by content id, whereas GetStampImage takes a visual stamp
        /// id. The two ids are forwarded as they are.
        /// </summary>
        public GetVisualStampDefsResponse GetVisualStampDefs(int contentId) {
            return retry(c => c.GetVisualStampDefs(contentId));
        }

        public UpdateVisualStampDefResponse UpdateVisualStampDef(UpdateVisualStampDefRequest request) {
            return retry(c => c.UpdateVisualStampDef(request));
        }

        public GetStampImageResponse GetStampImage(int visualStampId) {
            return retry(c => c.GetStampImage(visualStampId));
        }

        public SaveAnnotationsResponse SaveAnnotations(SaveAnnotationsRequest request) {
            return retry(c => c.SaveAnnotations(request));
        }

        /// <summary>
        /// GetAnnotations takes a bare content id, while SaveAnnotations takes a full request
        /// object.
        /// </summary>
        public GetAnnotationsResponse GetAnnotations(int contentId) {
            return retry(c => c.GetAnnotations(contentId));
        }

        public LoadLayerImageStreamResponse LoadLayerImageStream(LoadLayerImageStreamRequest request) {
            return retry(c => c.LoadLayerImageStream(request));
        }

        public GetFulltextResponse GetFulltext(GetFulltextRequest request) {
            return retry(c => c.GetFulltext(request));
        }

        public RemoveUserFromGroupResponse RemoveUserFromGroup(RemoveUserFromGroupRequest request) {
            return retry(c => c.RemoveUserFromGroup(request));
        }

        public DeleteGroupResponse DeleteGroup(DeleteGroupRequest request) {
            return retry(c => c.DeleteGroup(request));
        }

        public CreateNewSearchQueryResponse CreateNewSearchQuery(CreateNewSearchQueryRequest request) {
            return retry(c => c.CreateNewSearchQuery(request));
        }

        /// <summary>
        /// Deletes a saved query by int searchId, unlike CreateNewSearchQuery, which takes a
        /// request object.
        /// </summary>
        public DeleteSearchQueryResponse DeleteSearchQuery(int searchId) {
            return retry(c => c.DeleteSearchQuery(searchId));
        }

        public ReadSystemMessageResponse ReadSystemMessage(int id) {
            return retry(c => c.ReadSystemMessage(id));
        }

        /// <summary>
        /// Takes IdsRequestParams rather than a request type named after the method, and returns
        /// GetContactsResponse.
        /// </summary>
        public GetContactsResponse GetContactList(IdsRequestParams request) {
            return retry(c => c.GetContactList(request));
        }

        public GetUserSettingsResponse GetUserSettings() {
            return retry(c => c.GetUserSettings());
        }

        /// <summary>
        /// User settings are read and written through this pair. GetSettings, further down, is a
        /// different operation.
        /// </summary>
        public SetUserSettingsResponse SetUserSettings(SetUserSettingsRequest request) {
            return retry(c => c.SetUserSettings(request));
        }

        public GetPDFConversionsResponse GetPDFConversions(int contentId) {
            return retry(c => c.GetPDFConversions(contentId));
        }

        /// <summary>
        /// Both PDF conversion reads take only a content id. Unlike GetImageConversion, the
        /// single-item read takes no type argument.
        /// </summary>
        public GetPDFConversionResponse GetPDFConversion(int contentId) {
            return retry(c => c.GetPDFConversion(contentId));
        }

        /// <summary>
        /// Returns the raw response. GetCheckedOutContentsInfos below calls a different server
        /// operation and converts its result into ContentId values.
        /// </summary>
        public GetCheckedOutContentsResponse GetCheckedOutContents() {
            return retry(c => c.GetCheckedOutContents());
        }

        public LogOffOtherInstanceResponse LogOffOtherInstance(LogOffOtherInstanceRequest request) {
            return retry(c => c.LogOffOtherInstance(request));
        }

        /// <summary>
        /// Takes a LogoffRequest, spelled with a lowercase o, unlike the method and its response.
        /// </summary>
        public LogOffResponse LogOff(LogoffRequest request) {
            return retry(c => c.LogOff(request));
        }

        public HasLogOffRequestResponse HasLogOffRequest() {
            // Parameterless, like GetLogonStatus below. Any logon state lives beyond this class
            // and is read afresh on each call.
            return retry(c => c.HasLogOffRequest());
        }

        /// <summary>
        /// Forwards the sync-state request in one call, however many documents it names.
        /// </summary>
        public SetDocumentsSyncStateResponse SetDocumentsSyncState(SetDocumentsSyncStateRequest request) {
            return retry(c => c.SetDocumentsSyncState(request));
        }

        public GetLogonStatusResponse GetLogonStatus() {
            return retry(c => c.GetLogonStatus());
        }

        public UpdateUserEmailSettingsResponse UpdateUserEmailSettings(UpdateUserEmailSettingsRequest request) {
            return retry(c => c.UpdateUserEmailSettings(request));
        }

        public GetTextExtractionResponse GetTextExtraction(int contentId) {
            return retry(c => c.GetTextExtraction(contentId));
        }

        public GetStampActionsResponse GetStampActions() {
            return retry(c => c.GetStampActions());
        }

        /// <summary>
        /// DeleteStampAction takes a request, while GetStampActions is parameterless.
        /// </summary>
        public DeleteStampActionResponse DeleteStampAction(DeleteStampActionRequest request) {
            return retry(c => c.DeleteStampAction(request));
        }

        public GetSelectionValueNodeResponse GetSelectionValueNode(GetSelectionValueNodeRequest request) {            
            return retry(c => c.GetSelectionValueNode(request));
        }

        /// <summary>
        /// Field import definitions are saved here with no matching read in this class.
        /// </summary>
        public SaveFieldImportDefinitionsResponse SaveFieldImportDefinitions(SaveFieldImportDefinitionsRequest request) {
            return retry(c => c.SaveFieldImportDefinitions(request));
        }

        public UpdateSelectionPropertyResponse UpdateSelectionProperty(UpdateSelectionPropertyRequest request) {
            return retry(c => c.UpdateSelectionProperty(request));
        }

        public UpdateContentPropertiesResponse UpdateContentProperties(UpdateContentPropertiesRequest request) {
            return retry(c => c.UpdateContentProperties(request));
        }

        /// <summary>
        /// Takes a bare int named contentId and returns the magnet together with its parents.
        /// </summary>
        public GetMagnetWithParentsResponse GetMagnetWithParents(int contentId) {
            return retry(c => c.GetMagnetWithParents(contentId));
        }

        public GetPropertyGroupsResponse GetPropertyGroups() {
            return retry(c => c.GetPropertyGroups());
        }

        /// <summary>
        /// The property group members (get, add, update, remove, move definitions) are separate
        /// calls. None of them refreshes GetPropertyGroups on its own.
        /// </summary>
        public AddPropertyGroupResponse AddPropertyGroup(AddPropertyGroupRequest request) {
            return retry(c => c.AddPropertyGroup(request));
        }

        public UpdatePropertyGroupResponse UpdatePropertyGroup(UpdatePropertyGroupRequest request) {
            return retry(c => c.UpdatePropertyGroup(request));
        }

        public RemovePropertyGroupResponse RemovePropertyGroup(RemovePropertyGroupRequest request) {
            return retry(c => c.RemovePropertyGroup(request));
        }

        public MovePropDefsToPropGroupResponse MovePropDefsToPropGroup(MovePropDefsToPropGroupRequest request) {
            return retry(c => c.MovePropDefsToPropGroup(request));
        }

        /// <summary>
        /// UpdateInputSupportSettings and GetInputSets are unrelated calls. This class does not
        /// re-read input sets after an update.
        /// </summary>
        public UpdateInputSupportSettingsResponse UpdateInputSupportSettings(UpdateInputSupportSettingsRequest request) {
            return retry(c => c.UpdateInputSupportSettings(request));
        }

        public GetInputSetsResponse GetInputSets() {
            return retry(c => c.GetInputSets());
        }

        /// <summary>
        /// Returns plain ContentId values instead of the raw response, unlike most members here.
        /// </summary>
        public IList<ContentId> GetCheckedOutContentsInfos()
        {
            // The result of retry is dereferenced at once. A null response or a null ContentInfos
            // throws NullReferenceException here instead of yielding an empty list. An empty
            // ContentInfos gives an empty list. ConvertAll keeps the server's order and builds a
            // new ContentId from each entry's ContentId, GroupId and Ext. The caller gets a new
            // list that is separate from the response, so changing it leaves the response
            // untouched.
            return retry(c => c.GetCheckedOutContentsInfos()).ContentInfos.ConvertAll(info => new ContentId(info.ContentId, info.GroupId, info.Ext));
        }

        public IList<ContentId> GetLastEditedContents(int groupId, int number)
        {
            // Same conversion as GetCheckedOutContentsInfos, but it reads Contents. groupId and
            // number go to the server unchanged, and the client never trims the result. If the
            // server returns 20 entries, the caller gets 20, whatever number was passed.
            return retry(c => c.GetLastEditedContents(groupId, number)).Contents.ConvertAll(info => new ContentId(info.ContentId, info.GroupId, info.Ext));
        }

        public IList<ContentId> GetNewestContents(int groupId, int number)
        {
            // Same conversion and null behaviour as GetLastEditedContents. The list length and
            // order come only from the server's Contents.
            return retry(c => c.GetNewestContents(groupId, number)).Contents.ConvertAll(info => new ContentId(info.ContentId, info.GroupId, info.Ext));
        }

        /// <summary>
        /// Unlike GetFavorites, this returns the raw response with no conversion. The lambda
        /// captures contentIds by reference, so changes to the array before retry returns reach
        /// later attempts.
        /// </summary>
        public SetFavoritesResponse SetFavorites(int groupId, int[] contentIds)
        {
            return retry(c => c.SetFavorites(groupId, contentIds));
        }

        public IList<ContentId> GetFavorites()
        {
            // Converts Contents into ContentId values. A null response or a null Contents throws
            // NullReferenceException, and an empty Contents gives an empty list.
            return retry(c => c.GetFavorites()).Contents.ConvertAll(content => new ContentId(content.ContentId, content.GroupId, content.Ext));
        }
       
        public IList<ContentId> GetMagnetInfos(int groupId)
        {
            // Reads MagnetInfos rather than Contents, but builds each ContentId from the same
            // three fields. A null response or a null MagnetInfos throws NullReferenceException.
            return retry(c => c.GetMagnetInfos(groupId)).MagnetInfos.ConvertAll(info => new ContentId(info.ContentId, info.GroupId, info.Ext));
        }

        /// <summary>
        /// Parameterless. This is a different server operation from GetUserSettings.
        /// </summary>
        public GetSettingsResponse GetSettings()
        {
            return retry(c => c.GetSettings());
        }

        /// <summary>
        /// Shares its server operation with LoadPreviewStream above. For the same contentId, both
        /// methods send the identical call.
        /// </summary>
        public LoadStreamResponse LoadStream(int contentId)
        {
            return retry(c => c.LoadStream(contentId));
        }

        public GetGroupColumnsResponse GetGroupColumns()
        {
            // Column changes go through DeleteBranchColumns and SetBranchColumns. GetGroupColumns
            // reads them again from the server on every call.
            return retry(c => c.GetGroupColumns());
        }

        public DeleteBranchColumnsResponse DeleteBranchColumns(DeleteBranchColumnsRequest request)
        {
            return retry(c => c.DeleteBranchColumns(request));
        }

        public SetBranchColumnsResponse SetBranchColumns(SetBranchColumnsRequest request)
        {
            return retry(c => c.SetBranchColumns(request));
        }

        public GetGroupContentAggregationsResponse GetGroupContentAggregations(GetGroupContentAggregationsRequest request)
        {
            // One aggregation call exists for each listing source: group, magnet and search
            // results. Each one pairs with GetGroupContent, GetMagnetContent or GetSearchResults
            // respectively and uses its own request type.
            return retry(c => c.GetGroupContentAggregations(request));
        }

        public GetMagnetContentAggregationsResponse GetMagnetContentAggregations(GetMagnetContentAggregationsRequest request)
        {
            return retry(c => c.GetMagnetContentAggregations(request));
        }

        public GetSearchResultsAggregationsResponse GetSearchResultsAggregations(GetSearchResultsAggregationsRequest request)
        {
            return retry(c => c.GetSearchResultsAggregations(request));
        }

        public SetPlaceholderBehaviorResponse SetPlaceholderBehavior(SetPlaceholderBehaviorRequest request)
        {
            return retry(c => c.SetPlaceholderBehavior(request));
        }

        public GetTemplateTextResponse GetTemplateText(int contentId)
        {
            // Takes only a content id. Any placeholder behaviour is set separately through
            // SetPlaceholderBehavior.
            return retry(c => c.GetTemplateText(contentId));
        }

        public RegisterUserDeviceResponse RegisterUserDevice(RegisterUserDeviceRequest request)
        {
            // RegisterUserDevice and DeregisterUserDevice each take their own request type.
            // Nothing in this class records which device was registered.
            return retry(c => c.RegisterUserDevice(request));
        }

        public DeregisterUserDeviceResponse DeregisterUserDevice(DeregisterUserDeviceRequest request)
        {
            return retry(c => c.DeregisterUserDevice(request));
        }

        public BeamDocumentResponse BeamDocument(BeamDocumentRequest request)
        {
            // BeamDocument takes a request and returns a BeamDocumentResponse, unlike BeamSearch,
            // which returns a SearchContentResponse.
            return retry(c => c.BeamDocument(request));
        }

        #endregion

    }
}
