#pragma warning disable 1591

namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://torvivia.com/TorviviaService", ConfigurationName="Torvivia.WindowsClient.TorviviaServiceReference.ITorviviaService")]
    public interface ITorviviaService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetClickFinderField", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetClickFinderFieldResponse")]
        SetClickFinderFieldResponse SetClickFinderField(SetClickFinderFieldArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetClickFinderFieldIds", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetClickFinderFieldIdsResponse")]
        GetClickFinderFieldIdsResponse GetClickFinderFieldIds(GetClickFinderFieldIdsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetClickFinderConditions", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetClickFinderConditionsResponse")]
        GetClickFinderConditionsResponse GetClickFinderConditions(GetClickFinderConditionsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetClickFinderConditionsById", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetClickFinderConditionsByIdResponse")]
        GetClickFinderConditionsByIdResponse GetClickFinderConditionsById(GetClickFinderConditionsByIdArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetChildConditionsWithResult", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetChildConditionsWithResultResponse")]
        GetChildConditionsWithResultResponse GetChildConditionsWithResult(GetChildConditionsWithResultArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetSelectionValueNode", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetSelectionValueNodeResponse")]
        GetSelectionValueNodeResponse GetSelectionValueNode(GetSelectionValueNodeArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateSelectionProperty", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateSelectionPropertyResponse")]
        UpdateSelectionPropertyResponse UpdateSelectionProperty(UpdateSelectionPropertyArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetConditionsWithResult", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetConditionsWithResultResponse")]
        GetConditionsWithResultResponse GetConditionsWithResult(GetConditionsWithResultArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/ExtractContent", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/ExtractContentResponse")]
        ExtractContentResponse ExtractContent(ExtractContentArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetTextPropertyValues", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetTextPropertyValuesResponse")]
        GetTextPropertyValuesResponse GetTextPropertyValues(GetTextPropertyValuesArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetPropertyGroups", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetPropertyGroupsResponse")]
        GetPropertyGroupsResponse GetPropertyGroups(GetPropertyGroupsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/AddPropertyGroup", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/AddPropertyGroupResponse")]
        AddPropertyGroupResponse AddPropertyGroup(AddPropertyGroupArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdatePropertyGroup", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdatePropertyGroupResponse")]
        UpdatePropertyGroupResponse UpdatePropertyGroup(UpdatePropertyGroupArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/RemovePropertyGroup", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/RemovePropertyGroupResponse")]
        RemovePropertyGroupResponse RemovePropertyGroup(RemovePropertyGroupArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/MovePropDefsToPropGroup", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/MovePropDefsToPropGroupResponse")]
        MovePropDefsToPropGroupResponse MovePropDefsToPropGroup(MovePropDefsToPropGroupArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateInputSupportSettings", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateInputSupportSettingsResponse")]
        UpdateInputSupportSettingsResponse UpdateInputSupportSettings(UpdateInputSupportSettingsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetInputSets", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetInputSetsResponse")]
        GetInputSetsResponse GetInputSets(GetInputSetsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetCheckedOutContentsInfos", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetCheckedOutContentsInfosResponse")]
        GetCheckedOutContentsInfosResponse GetCheckedOutContentsInfos(GetCheckedOutContentsInfosArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetLastEditedContents", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetLastEditedContentsResponse")]
        GetLastEditedContentsResponse GetLastEditedContents(GetLastEditedContentsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetNewestContents", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetNewestContentsResponse")]
        GetNewestContentsResponse GetNewestContents(GetNewestContentsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetFavorites", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetFavoritesResponse")]
        GetFavoritesResponse GetFavorites(GetFavoritesArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetFavorites", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetFavoritesResponse")]
        SetFavoritesResponse SetFavorites(SetFavoritesArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetMagnetInfos", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetMagnetInfosResponse")]
        GetMagnetInfosResponse GetMagnetInfos(GetMagnetInfosArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetSettings", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetSettingsResponse")]
        GetSettingsResponse GetSettings(GetSettingsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetMagnetContentCount", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetMagnetContentCountResponse")]
        GetMagnetContentCountResponse GetMagnetContentCount(GetMagnetContentCountArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetGroupColumns", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetGroupColumnsResponse")]
        GetGroupColumnsResponse GetGroupColumns(GetGroupColumnsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/DeleteBranchColumns", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/DeleteBranchColumnsResponse")]
        DeleteBranchColumnsResponse DeleteBranchColumns(DeleteBranchColumnsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetBranchColumns", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetBranchColumnsResponse")]
        SetBranchColumnsResponse SetBranchColumns(SetBranchColumnsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetGroupContentAggregations", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetGroupContentAggregationsResponse")]
        GetGroupContentAggregationsResponse GetGroupContentAggregations(GetGroupContentAggregationsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetMagnetContentAggregations", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetMagnetContentAggregationsResponse")]
        GetMagnetContentAggregationsResponse GetMagnetContentAggregations(GetMagnetContentAggregationsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetSearchResultsAggregations", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetSearchResultsAggregationsResponse")]
        GetSearchResultsAggregationsResponse GetSearchResultsAggregations(GetSearchResultsAggregationsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetSearchResultContentIds", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetSearchResultContentIdsResponse")]
        GetSearchResultContentIdsResponse GetSearchResultContentIds(GetSearchResultContentIdsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetPasswordPolicy", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetPasswordPolicyResponse")]
        GetPasswordPolicyResponse GetPasswordPolicy(GetPasswordPolicyArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/IsPasswordChangeNecessary", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/IsPasswordChangeNecessaryResponse")]
        IsPasswordChangeNecessaryResponse IsPasswordChangeNecessary(IsPasswordChangeNecessaryArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/CopyGroup", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/CopyGroupResponse")]
        CopyGroupResponse CopyGroup(CopyGroupArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetServerState", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetServerStateResponse")]
        GetServerStateResponse GetServerState(GetServerStateArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetPropertyDefinitionReferences", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetPropertyDefinitionReferencesResponse")]
        GetPropertyDefinitionReferencesResponse GetPropertyDefinitionReferences(GetPropertyDefinitionReferencesArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/RemovePropertyDefinition", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/RemovePropertyDefinitionResponse")]
        RemovePropertyDefinitionResponse RemovePropertyDefinition(RemovePropertyDefinitionArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetStampReferences", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetStampReferencesResponse")]
        GetStampReferencesResponse GetStampReferences(GetStampReferencesArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetAllowDuplicatedContent", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetAllowDuplicatedContentResponse")]
        SetAllowDuplicatedContentResponse SetAllowDuplicatedContent(SetAllowDuplicatedContentArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/MergeContents", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/MergeContentsResponse")]
        MergeContentsResponse MergeContents(MergeContentsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/CopyMagnet", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/CopyMagnetResponse")]
        CopyMagnetResponse CopyMagnet(CopyMagnetArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/RemoveContentsWithMissingFile", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/RemoveContentsWithMissingFileResponse")]
        RemoveContentsWithMissingFileResponse RemoveContentsWithMissingFile(RemoveContentsWithMissingFileArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateTemplateType", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateTemplateTypeResponse")]
        UpdateTemplateTypeResponse UpdateTemplateType(UpdateTemplateTypeArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetContentTemplates", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetContentTemplatesResponse")]
        GetContentTemplatesResponse GetContentTemplates(GetContentTemplatesArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetPlaceholderBehavior", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetPlaceholderBehaviorResponse")]
        SetPlaceholderBehaviorResponse SetPlaceholderBehavior(SetPlaceholderBehaviorArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/CreateContentWithTemplate", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/CreateContentWithTemplateResponse")]
        CreateContentWithTemplateResponse CreateContentWithTemplate(CreateContentWithTemplateArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetImageRotation", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetImageRotationResponse")]
        SetImageRotationResponse SetImageRotation(SetImageRotationArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetTemplateText", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetTemplateTextResponse")]
        GetTemplateTextResponse GetTemplateText(GetTemplateTextArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/RegisterUserDevice", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/RegisterUserDeviceResponse")]
        RegisterUserDeviceResponse RegisterUserDevice(RegisterUserDeviceArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/DeregisterUserDevice", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/DeregisterUserDeviceResponse")]
        DeregisterUserDeviceResponse DeregisterUserDevice(DeregisterUserDeviceArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/BeamDocument", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/BeamDocumentResponse")]
        BeamDocumentResponse BeamDocument(BeamDocumentArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetAuthenticatedUser", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetAuthenticatedUserResponse")]
        GetAuthenticatedUserResponse GetAuthenticatedUser(GetAuthenticatedUserArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/CreateNewGroup", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/CreateNewGroupResponse")]
        CreateNewGroupResponse CreateNewGroup(CreateNewGroupArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetPassword", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetPasswordResponse")]
        SetPasswordResponse SetPassword(SetPasswordArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetUserState", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetUserStateResponse")]
        SetUserStateResponse SetUserState(SetUserStateArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetGroups", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetGroupsResponse")]
        GetGroupsResponse GetGroups(GetGroupsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetCommonGroups", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetCommonGroupsResponse")]
        GetCommonGroupsResponse GetCommonGroups(GetCommonGroupsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/Invite", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/InviteResponse")]
        InviteResponse Invite(InviteArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/AcceptInvitation", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/AcceptInvitationResponse")]
        AcceptInvitationResponse AcceptInvitation(AcceptInvitationArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/MoveUserRole", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/MoveUserRoleResponse")]
        MoveUserRoleResponse MoveUserRole(MoveUserRoleArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/AddUsersToGroup", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/AddUsersToGroupResponse")]
        AddUsersToGroupResponse AddUsersToGroup(AddUsersToGroupArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetMessages", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetMessagesResponse")]
        GetMessagesResponse GetMessages(GetMessagesArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetSystemMessage", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetSystemMessageResponse")]
        GetSystemMessageResponse GetSystemMessage(GetSystemMessageArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetContentDetails", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetContentDetailsResponse")]
        GetContentDetailsResponse GetContentDetails(GetContentDetailsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SendNewMessage", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SendNewMessageResponse")]
        SendNewMessageResponse SendNewMessage(SendNewMessageArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/CreateNewComment", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/CreateNewCommentResponse")]
        CreateNewCommentResponse CreateNewComment(CreateNewCommentArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetName", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetNameResponse")]
        SetNameResponse SetName(SetNameArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetIcon", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetIconResponse")]
        SetIconResponse SetIcon(SetIconArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SaveStream", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SaveStreamResponse")]
        SaveStreamResponse SaveStream(SaveStreamArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/LoadStream", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/LoadStreamResponse")]
        LoadStreamResponse LoadStream(LoadStreamArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/CreateNewContent", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/CreateNewContentResponse")]
        CreateNewContentResponse CreateNewContent(CreateNewContentArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/AddStreamToContent", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/AddStreamToContentResponse")]
        AddStreamToContentResponse AddStreamToContent(AddStreamToContentArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateContentStream", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateContentStreamResponse")]
        UpdateContentStreamResponse UpdateContentStream(UpdateContentStreamArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetGroupContent", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetGroupContentResponse")]
        GetGroupContentResponse GetGroupContent(GetGroupContentArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetMagnetContent", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetMagnetContentResponse")]
        GetMagnetContentResponse GetMagnetContent(GetMagnetContentArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetNextMagnetContent", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetNextMagnetContentResponse")]
        GetNextMagnetContentResponse GetNextMagnetContent(GetNextMagnetContentArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetContentByIds", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetContentByIdsResponse")]
        GetContentByIdsResponse GetContentByIds(GetContentByIdsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetEditableContentState", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetEditableContentStateResponse")]
        GetEditableContentStateResponse GetEditableContentState(GetEditableContentStateArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateSingleLineTextProperty", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateSingleLineTextPropertyResponse")]
        UpdateSingleLineTextPropertyResponse UpdateSingleLineTextProperty(UpdateSingleLineTextPropertyArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateDateTimeProperty", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateDateTimePropertyResponse")]
        UpdateDateTimePropertyResponse UpdateDateTimeProperty(UpdateDateTimePropertyArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateLongProperty", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateLongPropertyResponse")]
        UpdateLongPropertyResponse UpdateLongProperty(UpdateLongPropertyArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/CreateNewMagnet", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/CreateNewMagnetResponse")]
        CreateNewMagnetResponse CreateNewMagnet(CreateNewMagnetArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetMagnets", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetMagnetsResponse")]
        GetMagnetsResponse GetMagnets(GetMagnetsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetMagnetWithParents", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetMagnetWithParentsResponse")]
        GetMagnetWithParentsResponse GetMagnetWithParents(GetMagnetWithParentsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SaveFieldImportDefinitions", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SaveFieldImportDefinitionsResponse")]
        SaveFieldImportDefinitionsResponse SaveFieldImportDefinitions(SaveFieldImportDefinitionsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetTextExtraction", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetTextExtractionResponse")]
        GetTextExtractionResponse GetTextExtraction(GetTextExtractionArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetCondition", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetConditionResponse")]
        GetConditionResponse GetCondition(GetConditionArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetPropertyDefinitions", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetPropertyDefinitionsResponse")]
        GetPropertyDefinitionsResponse GetPropertyDefinitions(GetPropertyDefinitionsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetPropertyDefinition", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetPropertyDefinitionResponse")]
        GetPropertyDefinitionResponse GetPropertyDefinition(GetPropertyDefinitionArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateCondition", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateConditionResponse")]
        UpdateConditionResponse UpdateCondition(UpdateConditionArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetReferences", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetReferencesResponse")]
        GetReferencesResponse GetReferences(GetReferencesArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SearchContent", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SearchContentResponse")]
        SearchContentResponse SearchContent(SearchContentArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SearchContentSimple", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SearchContentSimpleResponse")]
        SearchContentResponse SearchContentSimple(SearchContentSimpleArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetSearchResults", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetSearchResultsResponse")]
        GetSearchResultsResponse GetSearchResults(GetSearchResultsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/TrashContents", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/TrashContentsResponse")]
        TrashContentsResponse TrashContents(TrashContentsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/RestoreContents", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/RestoreContentsResponse")]
        RestoreContentsResponse RestoreContents(RestoreContentsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/RestoreAllContentsOfGroup", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/RestoreAllContentsOfGroupResponse")]
        RestoreAllContentsOfGroupResponse RestoreAllContentsOfGroup(RestoreAllContentsOfGroupArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/DeleteTrashedContents", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/DeleteTrashedContentsResponse")]
        DeleteTrashedContentsResponse DeleteTrashedContents(DeleteTrashedContentsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/ClearRecycleBin", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/ClearRecycleBinResponse")]
        ClearRecycleBinResponse ClearRecycleBin(ClearRecycleBinArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetTorviviaContentById", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetTorviviaContentByIdResponse")]
        GetTorviviaContentByIdResponse GetTorviviaContentById(GetTorviviaContentByIdArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/DeleteMagnet", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/DeleteMagnetResponse")]
        DeleteMagnetResponse DeleteMagnet(DeleteMagnetArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetFulltext", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetFulltextResponse")]
        GetFulltextResponse GetFulltext(GetFulltextArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/RemoveUserFromGroup", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/RemoveUserFromGroupResponse")]
        RemoveUserFromGroupResponse RemoveUserFromGroup(RemoveUserFromGroupArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/DeleteGroup", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/DeleteGroupResponse")]
        DeleteGroupResponse DeleteGroup(DeleteGroupArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/DeleteStampAction", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/DeleteStampActionResponse")]
        DeleteStampActionResponse DeleteStampAction(DeleteStampActionArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetPDFConversions", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetPDFConversionsResponse")]
        GetPDFConversionsResponse GetPDFConversions(GetPDFConversionsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetPDFConversion", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetPDFConversionResponse")]
        GetPDFConversionResponse GetPDFConversion(GetPDFConversionArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/LoadPDFStream", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/LoadPDFStreamResponse")]
        LoadPDFStreamResponse LoadPDFStream(LoadPDFStreamArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetImageConversions", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetImageConversionsResponse")]
        GetImageConversionsResponse GetImageConversions(GetImageConversionsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetImageConversion", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetImageConversionResponse")]
        GetImageConversionResponse GetImageConversion(GetImageConversionArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/LoadPreviewImageStream", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/LoadPreviewImageStreamResponse")]
        LoadPreviewImageStreamResponse LoadPreviewImageStream(LoadPreviewImageStreamArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/AddPropertyDefinition", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/AddPropertyDefinitionResponse")]
        AddPropertyDefinitionResponse AddPropertyDefinition(AddPropertyDefinitionArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/CheckOutContents", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/CheckOutContentsResponse")]
        CheckOutContentsResponse CheckOutContents(CheckOutContentsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/ApplyNewVersions", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/ApplyNewVersionsResponse")]
        ApplyNewVersionsResponse ApplyNewVersions(ApplyNewVersionsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetCheckedOutContents", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetCheckedOutContentsResponse")]
        GetCheckedOutContentsResponse GetCheckedOutContents(GetCheckedOutContentsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/RevertCheckOut", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/RevertCheckOutResponse")]
        RevertCheckOutResponse RevertCheckOut(RevertCheckOutArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/LogOffOtherInstance", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/LogOffOtherInstanceResponse")]
        LogOffOtherInstanceResponse LogOffOtherInstance(LogOffOtherInstanceArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/LogOff", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/LogOffResponse")]
        LogOffResponse LogOff(LogOffArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/HasLogOffRequest", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/HasLogOffRequestResponse")]
        HasLogOffRequestResponse HasLogOffRequest(HasLogOffRequestArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetDocumentsSyncState", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetDocumentsSyncStateResponse")]
        SetDocumentsSyncStateResponse SetDocumentsSyncState(SetDocumentsSyncStateArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetLogonStatus", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetLogonStatusResponse")]
        GetLogonStatusResponse GetLogonStatus(GetLogonStatusArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/DeleteFromDesktop", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/DeleteFromDesktopResponse")]
        DeleteFromDesktopResponse DeleteFromDesktop(DeleteFromDesktopArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetGroupContentCount", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetGroupContentCountResponse")]
        GetGroupContentCountResponse GetGroupContentCount(GetGroupContentCountArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetVersioningType", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetVersioningTypeResponse")]
        SetVersioningTypeResponse SetVersioningType(SetVersioningTypeArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetVersionInfos", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetVersionInfosResponse")]
        GetVersionInfosResponse GetVersionInfos(GetVersionInfosArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetVersion", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetVersionResponse")]
        GetVersionResponse GetVersion(GetVersionArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/RestoreContentVersion", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/RestoreContentVersionResponse")]
        RestoreContentVersionResponse RestoreContentVersion(RestoreContentVersionArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetStamps", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetStampsResponse")]
        GetStampsResponse GetStamps(GetStampsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetStampFields", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetStampFieldsResponse")]
        GetStampFieldsResponse GetStampFields(GetStampFieldsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetStampActions", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetStampActionsResponse")]
        GetStampActionsResponse GetStampActions(GetStampActionsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/CreateNewStamp", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/CreateNewStampResponse")]
        CreateNewStampResponse CreateNewStamp(CreateNewStampArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateStamp", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateStampResponse")]
        UpdateStampResponse UpdateStamp(UpdateStampArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/DeleteStamp", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/DeleteStampResponse")]
        DeleteStampResponse DeleteStamp(DeleteStampArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/StampContents", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/StampContentsResponse")]
        StampContentsResponse StampContents(StampContentsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateContentProperties", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateContentPropertiesResponse")]
        UpdateContentPropertiesResponse UpdateContentProperties(UpdateContentPropertiesArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdatePropertyDefinition", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdatePropertyDefinitionResponse")]
        UpdatePropertyDefinitionResponse UpdatePropertyDefinition(UpdatePropertyDefinitionArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetMagnetsByIds", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetMagnetsByIdsResponse")]
        GetMagnetsByIdsResponse GetMagnetsByIds(GetMagnetsByIdsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetStampsByIds", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetStampsByIdsResponse")]
        GetStampsByIdsResponse GetStampsByIds(GetStampsByIdsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetAllowServersideImport", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetAllowServersideImportResponse")]
        SetAllowServersideImportResponse SetAllowServersideImport(SetAllowServersideImportArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetImportBehaviour", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetImportBehaviourResponse")]
        SetImportBehaviourResponse SetImportBehaviour(SetImportBehaviourArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/RedeemCoupon", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/RedeemCouponResponse")]
        RedeemCouponResponse RedeemCoupon(RedeemCouponArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetTasksCounts", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetTasksCountsResponse")]
        GetTasksCountsResponse GetTasksCounts(GetTasksCountsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetGroup", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetGroupResponse")]
        GetGroupResponse GetGroup(GetGroupArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetContact", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetContactResponse")]
        GetContactResponse GetContact(GetContactArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetLanguage", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetLanguageResponse")]
        SetLanguageResponse SetLanguage(SetLanguageArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetSearchQueries", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetSearchQueriesResponse")]
        GetSearchQueriesResponse GetSearchQueries(GetSearchQueriesArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/CreateNewSearchQuery", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/CreateNewSearchQueryResponse")]
        CreateNewSearchQueryResponse CreateNewSearchQuery(CreateNewSearchQueryArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/DeleteSearchQuery", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/DeleteSearchQueryResponse")]
        DeleteSearchQueryResponse DeleteSearchQuery(DeleteSearchQueryArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/ReadSystemMessage", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/ReadSystemMessageResponse")]
        ReadSystemMessageResponse ReadSystemMessage(ReadSystemMessageArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetContacts", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetContactsResponse")]
        GetContactsResponse GetContacts(GetContactsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetUserSettings", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetUserSettingsResponse")]
        GetUserSettingsResponse GetUserSettings(GetUserSettingsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetUserSettings", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetUserSettingsResponse")]
        SetUserSettingsResponse SetUserSettings(SetUserSettingsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetMessageFilters", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetMessageFiltersResponse")]
        SetMessageFiltersResponse SetMessageFilters(SetMessageFiltersArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/CreateWebLink", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/CreateWebLinkResponse")]
        CreateWebLinkResponse CreateWebLink(CreateWebLinkArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/DeleteWebLink", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/DeleteWebLinkResponse")]
        DeleteWebLinkResponse DeleteWebLink(DeleteWebLinkArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetWebLinksToContent", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetWebLinksToContentResponse")]
        GetWebLinksToContentResponse GetWebLinksToContent(GetWebLinksToContentArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateGroupArchive", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateGroupArchiveResponse")]
        UpdateGroupArchiveResponse UpdateGroupArchive(UpdateGroupArchiveArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateContentArchive", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateContentArchiveResponse")]
        UpdateContentArchiveResponse UpdateContentArchive(UpdateContentArchiveArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetVisualStampDefs", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetVisualStampDefsResponse")]
        GetVisualStampDefsResponse GetVisualStampDefs(GetVisualStampDefsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateVisualStampDef", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateVisualStampDefResponse")]
        UpdateVisualStampDefResponse UpdateVisualStampDef(UpdateVisualStampDefArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetStampImage", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetStampImageResponse")]
        GetStampImageResponse GetStampImage(GetStampImageArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SaveAnnotations", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SaveAnnotationsResponse")]
        SaveAnnotationsResponse SaveAnnotations(SaveAnnotationsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetAnnotations", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetAnnotationsResponse")]
        GetAnnotationsResponse GetAnnotations(GetAnnotationsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/LoadLayerImageStream", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/LoadLayerImageStreamResponse")]
        LoadLayerImageStreamResponse LoadLayerImageStream(LoadLayerImageStreamArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateEmailImportType", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateEmailImportTypeResponse")]
        UpdateEmailImportTypeResponse UpdateEmailImportType(UpdateEmailImportTypeArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateEmailImportBehaviour", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateEmailImportBehaviourResponse")]
        UpdateEmailImportBehaviourResponse UpdateEmailImportBehaviour(UpdateEmailImportBehaviourArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateUserEmailSettings", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateUserEmailSettingsResponse")]
        UpdateUserEmailSettingsResponse UpdateUserEmailSettings(UpdateUserEmailSettingsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/CheckUserEmailSettings", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/CheckUserEmailSettingsResponse")]
        CheckUserEmailSettingsResponse CheckUserEmailSettings(CheckUserEmailSettingsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetGroupEmails", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetGroupEmailsResponse")]
        GetGroupEmailsResponse GetGroupEmails(GetGroupEmailsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/UpdateGroupEmails", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/UpdateGroupEmailsResponse")]
        UpdateGroupEmailsResponse UpdateGroupEmails(UpdateGroupEmailsArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetContentMagnetAttachment", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetContentMagnetAttachmentResponse")]
        SetContentMagnetAttachmentResponse SetContentMagnetAttachment(SetContentMagnetAttachmentArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetContentProperties", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetContentPropertiesResponse")]
        GetContentPropertiesResponse GetContentProperties(GetContentPropertiesArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetContentAssignment", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetContentAssignmentResponse")]
        SetContentAssignmentResponse SetContentAssignment(SetContentAssignmentArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetGroupEmailAttachmentBlackList", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetGroupEmailAttachmentBlackListResponse")]
        SetGroupEmailAttachmentBlackListResponse SetGroupEmailAttachmentBlackList(SetGroupEmailAttachmentBlackListArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SetGroupEmailAttachmentWhiteList", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SetGroupEmailAttachmentWhiteListResponse")]
        SetGroupEmailAttachmentWhiteListResponse SetGroupEmailAttachmentWhiteList(SetGroupEmailAttachmentWhiteListArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetContentTree", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetContentTreeResponse")]
        GetContentTreeResponse GetContentTree(GetContentTreeArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetMessage", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetMessageResponse")]
        GetMessageResponse GetMessage(GetMessageArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/SubscribeEvents", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/SubscribeEventsResponse")]
        SubscriptionResponse SubscribeEvents(EventSubscriptionArg arg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaService/ITorviviaService/GetEventMessages", ReplyAction="http://torvivia.com/TorviviaService/ITorviviaService/GetEventMessagesResponse")]
        GetEventMessagesResponse GetEventMessages(GetEventMessagesArg arg);
    }
}

#pragma warning restore 1591
