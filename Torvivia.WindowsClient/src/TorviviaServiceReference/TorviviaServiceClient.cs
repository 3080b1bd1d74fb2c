namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TorviviaServiceClient : System.ServiceModel.ClientBase<Torvivia.WindowsClient.TorviviaServiceReference.ITorviviaService>, Torvivia.WindowsClient.TorviviaServiceReference.ITorviviaService {
        
        public TorviviaServiceClient() {
        }
        
        public TorviviaServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public TorviviaServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TorviviaServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TorviviaServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetClickFinderFieldResponse SetClickFinderField(Torvivia.WindowsClient.TorviviaServiceReference.SetClickFinderFieldArg arg) {
            return base.Channel.SetClickFinderField(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderFieldIdsResponse GetClickFinderFieldIds(Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderFieldIdsArg arg) {
            return base.Channel.GetClickFinderFieldIds(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderConditionsResponse GetClickFinderConditions(Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderConditionsArg arg) {
            return base.Channel.GetClickFinderConditions(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderConditionsByIdResponse GetClickFinderConditionsById(Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderConditionsByIdArg arg) {
            return base.Channel.GetClickFinderConditionsById(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetChildConditionsWithResultResponse GetChildConditionsWithResult(Torvivia.WindowsClient.TorviviaServiceReference.GetChildConditionsWithResultArg arg) {
            return base.Channel.GetChildConditionsWithResult(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetSelectionValueNodeResponse GetSelectionValueNode(Torvivia.WindowsClient.TorviviaServiceReference.GetSelectionValueNodeArg arg) {
            return base.Channel.GetSelectionValueNode(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateSelectionPropertyResponse UpdateSelectionProperty(Torvivia.WindowsClient.TorviviaServiceReference.UpdateSelectionPropertyArg arg) {
            return base.Channel.UpdateSelectionProperty(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetConditionsWithResultResponse GetConditionsWithResult(Torvivia.WindowsClient.TorviviaServiceReference.GetConditionsWithResultArg arg) {
            return base.Channel.GetConditionsWithResult(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.ExtractContentResponse ExtractContent(Torvivia.WindowsClient.TorviviaServiceReference.ExtractContentArg arg) {
            return base.Channel.ExtractContent(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetTextPropertyValuesResponse GetTextPropertyValues(Torvivia.WindowsClient.TorviviaServiceReference.GetTextPropertyValuesArg arg) {
            return base.Channel.GetTextPropertyValues(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyGroupsResponse GetPropertyGroups(Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyGroupsArg arg) {
            return base.Channel.GetPropertyGroups(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.AddPropertyGroupResponse AddPropertyGroup(Torvivia.WindowsClient.TorviviaServiceReference.AddPropertyGroupArg arg) {
            return base.Channel.AddPropertyGroup(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdatePropertyGroupResponse UpdatePropertyGroup(Torvivia.WindowsClient.TorviviaServiceReference.UpdatePropertyGroupArg arg) {
            return base.Channel.UpdatePropertyGroup(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.RemovePropertyGroupResponse RemovePropertyGroup(Torvivia.WindowsClient.TorviviaServiceReference.RemovePropertyGroupArg arg) {
            return base.Channel.RemovePropertyGroup(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.MovePropDefsToPropGroupResponse MovePropDefsToPropGroup(Torvivia.WindowsClient.TorviviaServiceReference.MovePropDefsToPropGroupArg arg) {
            return base.Channel.MovePropDefsToPropGroup(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateInputSupportSettingsResponse UpdateInputSupportSettings(Torvivia.WindowsClient.TorviviaServiceReference.UpdateInputSupportSettingsArg arg) {
            return base.Channel.UpdateInputSupportSettings(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetInputSetsResponse GetInputSets(Torvivia.WindowsClient.TorviviaServiceReference.GetInputSetsArg arg) {
            return base.Channel.GetInputSets(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetCheckedOutContentsInfosResponse GetCheckedOutContentsInfos(Torvivia.WindowsClient.TorviviaServiceReference.GetCheckedOutContentsInfosArg arg) {
            return base.Channel.GetCheckedOutContentsInfos(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetLastEditedContentsResponse GetLastEditedContents(Torvivia.WindowsClient.TorviviaServiceReference.GetLastEditedContentsArg arg) {
            return base.Channel.GetLastEditedContents(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetNewestContentsResponse GetNewestContents(Torvivia.WindowsClient.TorviviaServiceReference.GetNewestContentsArg arg) {
            return base.Channel.GetNewestContents(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetFavoritesResponse GetFavorites(Torvivia.WindowsClient.TorviviaServiceReference.GetFavoritesArg arg) {
            return base.Channel.GetFavorites(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetFavoritesResponse SetFavorites(Torvivia.WindowsClient.TorviviaServiceReference.SetFavoritesArg arg) {
            return base.Channel.SetFavorites(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetInfosResponse GetMagnetInfos(Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetInfosArg arg) {
            return base.Channel.GetMagnetInfos(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetSettingsResponse GetSettings(Torvivia.WindowsClient.TorviviaServiceReference.GetSettingsArg arg) {
            return base.Channel.GetSettings(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentCountResponse GetMagnetContentCount(Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentCountArg arg) {
            return base.Channel.GetMagnetContentCount(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetGroupColumnsResponse GetGroupColumns(Torvivia.WindowsClient.TorviviaServiceReference.GetGroupColumnsArg arg) {
            return base.Channel.GetGroupColumns(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteBranchColumnsResponse DeleteBranchColumns(Torvivia.WindowsClient.TorviviaServiceReference.DeleteBranchColumnsArg arg) {
            return base.Channel.DeleteBranchColumns(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetBranchColumnsResponse SetBranchColumns(Torvivia.WindowsClient.TorviviaServiceReference.SetBranchColumnsArg arg) {
            return base.Channel.SetBranchColumns(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentAggregationsResponse GetGroupContentAggregations(Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentAggregationsArg arg) {
            return base.Channel.GetGroupContentAggregations(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentAggregationsResponse GetMagnetContentAggregations(Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentAggregationsArg arg) {
            return base.Channel.GetMagnetContentAggregations(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultsAggregationsResponse GetSearchResultsAggregations(Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultsAggregationsArg arg) {
            return base.Channel.GetSearchResultsAggregations(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultContentIdsResponse GetSearchResultContentIds(Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultContentIdsArg arg) {
            return base.Channel.GetSearchResultContentIds(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPasswordPolicyResponse GetPasswordPolicy(Torvivia.WindowsClient.TorviviaServiceReference.GetPasswordPolicyArg arg) {
            return base.Channel.GetPasswordPolicy(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.IsPasswordChangeNecessaryResponse IsPasswordChangeNecessary(Torvivia.WindowsClient.TorviviaServiceReference.IsPasswordChangeNecessaryArg arg) {
            return base.Channel.IsPasswordChangeNecessary(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.CopyGroupResponse CopyGroup(Torvivia.WindowsClient.TorviviaServiceReference.CopyGroupArg arg) {
            return base.Channel.CopyGroup(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetServerStateResponse GetServerState(Torvivia.WindowsClient.TorviviaServiceReference.GetServerStateArg arg) {
            return base.Channel.GetServerState(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionReferencesResponse GetPropertyDefinitionReferences(Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionReferencesArg arg) {
            return base.Channel.GetPropertyDefinitionReferences(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.RemovePropertyDefinitionResponse RemovePropertyDefinition(Torvivia.WindowsClient.TorviviaServiceReference.RemovePropertyDefinitionArg arg) {
            return base.Channel.RemovePropertyDefinition(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetStampReferencesResponse GetStampReferences(Torvivia.WindowsClient.TorviviaServiceReference.GetStampReferencesArg arg) {
            return base.Channel.GetStampReferences(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetAllowDuplicatedContentResponse SetAllowDuplicatedContent(Torvivia.WindowsClient.TorviviaServiceReference.SetAllowDuplicatedContentArg arg) {
            return base.Channel.SetAllowDuplicatedContent(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.MergeContentsResponse MergeContents(Torvivia.WindowsClient.TorviviaServiceReference.MergeContentsArg arg) {
            return base.Channel.MergeContents(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.CopyMagnetResponse CopyMagnet(Torvivia.WindowsClient.TorviviaServiceReference.CopyMagnetArg arg) {
            return base.Channel.CopyMagnet(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.RemoveContentsWithMissingFileResponse RemoveContentsWithMissingFile(Torvivia.WindowsClient.TorviviaServiceReference.RemoveContentsWithMissingFileArg arg) {
            return base.Channel.RemoveContentsWithMissingFile(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateTemplateTypeResponse UpdateTemplateType(Torvivia.WindowsClient.TorviviaServiceReference.UpdateTemplateTypeArg arg) {
            return base.Channel.UpdateTemplateType(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetContentTemplatesResponse GetContentTemplates(Torvivia.WindowsClient.TorviviaServiceReference.GetContentTemplatesArg arg) {
            return base.Channel.GetContentTemplates(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetPlaceholderBehaviorResponse SetPlaceholderBehavior(Torvivia.WindowsClient.TorviviaServiceReference.SetPlaceholderBehaviorArg arg) {
            return base.Channel.SetPlaceholderBehavior(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateContentWithTemplateResponse CreateContentWithTemplate(Torvivia.WindowsClient.TorviviaServiceReference.CreateContentWithTemplateArg arg) {
            return base.Channel.CreateContentWithTemplate(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetImageRotationResponse SetImageRotation(Torvivia.WindowsClient.TorviviaServiceReference.SetImageRotationArg arg) {
            return base.Channel.SetImageRotation(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetTemplateTextResponse GetTemplateText(Torvivia.WindowsClient.TorviviaServiceReference.GetTemplateTextArg arg) {
            return base.Channel.GetTemplateText(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.RegisterUserDeviceResponse RegisterUserDevice(Torvivia.WindowsClient.TorviviaServiceReference.RegisterUserDeviceArg arg) {
            return base.Channel.RegisterUserDevice(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.DeregisterUserDeviceResponse DeregisterUserDevice(Torvivia.WindowsClient.TorviviaServiceReference.DeregisterUserDeviceArg arg) {
            return base.Channel.DeregisterUserDevice(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.BeamDocumentResponse BeamDocument(Torvivia.WindowsClient.TorviviaServiceReference.BeamDocumentArg arg) {
            return base.Channel.BeamDocument(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetAuthenticatedUserResponse GetAuthenticatedUser(Torvivia.WindowsClient.TorviviaServiceReference.GetAuthenticatedUserArg arg) {
            return base.Channel.GetAuthenticatedUser(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateNewGroupResponse CreateNewGroup(Torvivia.WindowsClient.TorviviaServiceReference.CreateNewGroupArg arg) {
            return base.Channel.CreateNewGroup(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetPasswordResponse SetPassword(Torvivia.WindowsClient.TorviviaServiceReference.SetPasswordArg arg) {
            return base.Channel.SetPassword(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetUserStateResponse SetUserState(Torvivia.WindowsClient.TorviviaServiceReference.SetUserStateArg arg) {
            return base.Channel.SetUserState(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetGroupsResponse GetGroups(Torvivia.WindowsClient.TorviviaServiceReference.GetGroupsArg arg) {
            return base.Channel.GetGroups(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetCommonGroupsResponse GetCommonGroups(Torvivia.WindowsClient.TorviviaServiceReference.GetCommonGroupsArg arg) {
            return base.Channel.GetCommonGroups(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.InviteResponse Invite(Torvivia.WindowsClient.TorviviaServiceReference.InviteArg arg) {
            return base.Channel.Invite(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.AcceptInvitationResponse AcceptInvitation(Torvivia.WindowsClient.TorviviaServiceReference.AcceptInvitationArg arg) {
            return base.Channel.AcceptInvitation(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.MoveUserRoleResponse MoveUserRole(Torvivia.WindowsClient.TorviviaServiceReference.MoveUserRoleArg arg) {
            return base.Channel.MoveUserRole(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.AddUsersToGroupResponse AddUsersToGroup(Torvivia.WindowsClient.TorviviaServiceReference.AddUsersToGroupArg arg) {
            return base.Channel.AddUsersToGroup(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMessagesResponse GetMessages(Torvivia.WindowsClient.TorviviaServiceReference.GetMessagesArg arg) {
            return base.Channel.GetMessages(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetSystemMessageResponse GetSystemMessage(Torvivia.WindowsClient.TorviviaServiceReference.GetSystemMessageArg arg) {
            return base.Channel.GetSystemMessage(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetContentDetailsResponse GetContentDetails(Torvivia.WindowsClient.TorviviaServiceReference.GetContentDetailsArg arg) {
            return base.Channel.GetContentDetails(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SendNewMessageResponse SendNewMessage(Torvivia.WindowsClient.TorviviaServiceReference.SendNewMessageArg arg) {
            return base.Channel.SendNewMessage(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateNewCommentResponse CreateNewComment(Torvivia.WindowsClient.TorviviaServiceReference.CreateNewCommentArg arg) {
            return base.Channel.CreateNewComment(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetNameResponse SetName(Torvivia.WindowsClient.TorviviaServiceReference.SetNameArg arg) {
            return base.Channel.SetName(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetIconResponse SetIcon(Torvivia.WindowsClient.TorviviaServiceReference.SetIconArg arg) {
            return base.Channel.SetIcon(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SaveStreamResponse SaveStream(Torvivia.WindowsClient.TorviviaServiceReference.SaveStreamArg arg) {
            return base.Channel.SaveStream(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.LoadStreamResponse LoadStream(Torvivia.WindowsClient.TorviviaServiceReference.LoadStreamArg arg) {
            return base.Channel.LoadStream(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateNewContentResponse CreateNewContent(Torvivia.WindowsClient.TorviviaServiceReference.CreateNewContentArg arg) {
            return base.Channel.CreateNewContent(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.AddStreamToContentResponse AddStreamToContent(Torvivia.WindowsClient.TorviviaServiceReference.AddStreamToContentArg arg) {
            return base.Channel.AddStreamToContent(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentStreamResponse UpdateContentStream(Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentStreamArg arg) {
            return base.Channel.UpdateContentStream(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentResponse GetGroupContent(Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentArg arg) {
            return base.Channel.GetGroupContent(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentResponse GetMagnetContent(Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentArg arg) {
            return base.Channel.GetMagnetContent(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetNextMagnetContentResponse GetNextMagnetContent(Torvivia.WindowsClient.TorviviaServiceReference.GetNextMagnetContentArg arg) {
            return base.Channel.GetNextMagnetContent(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetContentByIdsResponse GetContentByIds(Torvivia.WindowsClient.TorviviaServiceReference.GetContentByIdsArg arg) {
            return base.Channel.GetContentByIds(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetEditableContentStateResponse GetEditableContentState(Torvivia.WindowsClient.TorviviaServiceReference.GetEditableContentStateArg arg) {
            return base.Channel.GetEditableContentState(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateSingleLineTextPropertyResponse UpdateSingleLineTextProperty(Torvivia.WindowsClient.TorviviaServiceReference.UpdateSingleLineTextPropertyArg arg) {
            return base.Channel.UpdateSingleLineTextProperty(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateDateTimePropertyResponse UpdateDateTimeProperty(Torvivia.WindowsClient.TorviviaServiceReference.UpdateDateTimePropertyArg arg) {
            return base.Channel.UpdateDateTimeProperty(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateLongPropertyResponse UpdateLongProperty(Torvivia.WindowsClient.TorviviaServiceReference.UpdateLongPropertyArg arg) {
            return base.Channel.UpdateLongProperty(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateNewMagnetResponse CreateNewMagnet(Torvivia.WindowsClient.TorviviaServiceReference.CreateNewMagnetArg arg) {
            return base.Channel.CreateNewMagnet(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetsResponse GetMagnets(Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetsArg arg) {
            return base.Channel.GetMagnets(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetWithParentsResponse GetMagnetWithParents(Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetWithParentsArg arg) {
            return base.Channel.GetMagnetWithParents(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SaveFieldImportDefinitionsResponse SaveFieldImportDefinitions(Torvivia.WindowsClient.TorviviaServiceReference.SaveFieldImportDefinitionsArg arg) {
            return base.Channel.SaveFieldImportDefinitions(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetTextExtractionResponse GetTextExtraction(Torvivia.WindowsClient.TorviviaServiceReference.GetTextExtractionArg arg) {
            return base.Channel.GetTextExtraction(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetConditionResponse GetCondition(Torvivia.WindowsClient.TorviviaServiceReference.GetConditionArg arg) {
            return base.Channel.GetCondition(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionsResponse GetPropertyDefinitions(Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionsArg arg) {
            return base.Channel.GetPropertyDefinitions(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionResponse GetPropertyDefinition(Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionArg arg) {
            return base.Channel.GetPropertyDefinition(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateConditionResponse UpdateCondition(Torvivia.WindowsClient.TorviviaServiceReference.UpdateConditionArg arg) {
            return base.Channel.UpdateCondition(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetReferencesResponse GetReferences(Torvivia.WindowsClient.TorviviaServiceReference.GetReferencesArg arg) {
            return base.Channel.GetReferences(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SearchContentResponse SearchContent(Torvivia.WindowsClient.TorviviaServiceReference.SearchContentArg arg) {
            return base.Channel.SearchContent(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SearchContentResponse SearchContentSimple(Torvivia.WindowsClient.TorviviaServiceReference.SearchContentSimpleArg arg) {
            return base.Channel.SearchContentSimple(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultsResponse GetSearchResults(Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultsArg arg) {
            return base.Channel.GetSearchResults(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.TrashContentsResponse TrashContents(Torvivia.WindowsClient.TorviviaServiceReference.TrashContentsArg arg) {
            return base.Channel.TrashContents(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.RestoreContentsResponse RestoreContents(Torvivia.WindowsClient.TorviviaServiceReference.RestoreContentsArg arg) {
            return base.Channel.RestoreContents(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.RestoreAllContentsOfGroupResponse RestoreAllContentsOfGroup(Torvivia.WindowsClient.TorviviaServiceReference.RestoreAllContentsOfGroupArg arg) {
            return base.Channel.RestoreAllContentsOfGroup(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteTrashedContentsResponse DeleteTrashedContents(Torvivia.WindowsClient.TorviviaServiceReference.DeleteTrashedContentsArg arg) {
            return base.Channel.DeleteTrashedContents(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.ClearRecycleBinResponse ClearRecycleBin(Torvivia.WindowsClient.TorviviaServiceReference.ClearRecycleBinArg arg) {
            return base.Channel.ClearRecycleBin(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetTorviviaContentByIdResponse GetTorviviaContentById(Torvivia.WindowsClient.TorviviaServiceReference.GetTorviviaContentByIdArg arg) {
            return base.Channel.GetTorviviaContentById(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteMagnetResponse DeleteMagnet(Torvivia.WindowsClient.TorviviaServiceReference.DeleteMagnetArg arg) {
            return base.Channel.DeleteMagnet(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetFulltextResponse GetFulltext(Torvivia.WindowsClient.TorviviaServiceReference.GetFulltextArg arg) {
            return base.Channel.GetFulltext(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.RemoveUserFromGroupResponse RemoveUserFromGroup(Torvivia.WindowsClient.TorviviaServiceReference.RemoveUserFromGroupArg arg) {
            return base.Channel.RemoveUserFromGroup(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteGroupResponse DeleteGroup(Torvivia.WindowsClient.TorviviaServiceReference.DeleteGroupArg arg) {
            return base.Channel.DeleteGroup(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteStampActionResponse DeleteStampAction(Torvivia.WindowsClient.TorviviaServiceReference.DeleteStampActionArg arg) {
            return base.Channel.DeleteStampAction(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPDFConversionsResponse GetPDFConversions(Torvivia.WindowsClient.TorviviaServiceReference.GetPDFConversionsArg arg) {
            return base.Channel.GetPDFConversions(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPDFConversionResponse GetPDFConversion(Torvivia.WindowsClient.TorviviaServiceReference.GetPDFConversionArg arg) {
            return base.Channel.GetPDFConversion(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.LoadPDFStreamResponse LoadPDFStream(Torvivia.WindowsClient.TorviviaServiceReference.LoadPDFStreamArg arg) {
            return base.Channel.LoadPDFStream(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetImageConversionsResponse GetImageConversions(Torvivia.WindowsClient.TorviviaServiceReference.GetImageConversionsArg arg) {
            return base.Channel.GetImageConversions(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetImageConversionResponse GetImageConversion(Torvivia.WindowsClient.TorviviaServiceReference.GetImageConversionArg arg) {
            return base.Channel.GetImageConversion(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.LoadPreviewImageStreamResponse LoadPreviewImageStream(Torvivia.WindowsClient.TorviviaServiceReference.LoadPreviewImageStreamArg arg) {
            return base.Channel.LoadPreviewImageStream(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.AddPropertyDefinitionResponse AddPropertyDefinition(Torvivia.WindowsClient.TorviviaServiceReference.AddPropertyDefinitionArg arg) {
            return base.Channel.AddPropertyDefinition(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.CheckOutContentsResponse CheckOutContents(Torvivia.WindowsClient.TorviviaServiceReference.CheckOutContentsArg arg) {
            return base.Channel.CheckOutContents(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.ApplyNewVersionsResponse ApplyNewVersions(Torvivia.WindowsClient.TorviviaServiceReference.ApplyNewVersionsArg arg) {
            return base.Channel.ApplyNewVersions(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetCheckedOutContentsResponse GetCheckedOutContents(Torvivia.WindowsClient.TorviviaServiceReference.GetCheckedOutContentsArg arg) {
            return base.Channel.GetCheckedOutContents(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.RevertCheckOutResponse RevertCheckOut(Torvivia.WindowsClient.TorviviaServiceReference.RevertCheckOutArg arg) {
            return base.Channel.RevertCheckOut(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.LogOffOtherInstanceResponse LogOffOtherInstance(Torvivia.WindowsClient.TorviviaServiceReference.LogOffOtherInstanceArg arg) {
            return base.Channel.LogOffOtherInstance(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.LogOffResponse LogOff(Torvivia.WindowsClient.TorviviaServiceReference.LogOffArg arg) {
            return base.Channel.LogOff(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.HasLogOffRequestResponse HasLogOffRequest(Torvivia.WindowsClient.TorviviaServiceReference.HasLogOffRequestArg arg) {
            return base.Channel.HasLogOffRequest(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetDocumentsSyncStateResponse SetDocumentsSyncState(Torvivia.WindowsClient.TorviviaServiceReference.SetDocumentsSyncStateArg arg) {
            return base.Channel.SetDocumentsSyncState(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetLogonStatusResponse GetLogonStatus(Torvivia.WindowsClient.TorviviaServiceReference.GetLogonStatusArg arg) {
            return base.Channel.GetLogonStatus(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteFromDesktopResponse DeleteFromDesktop(Torvivia.WindowsClient.TorviviaServiceReference.DeleteFromDesktopArg arg) {
            return base.Channel.DeleteFromDesktop(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentCountResponse GetGroupContentCount(Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentCountArg arg) {
            return base.Channel.GetGroupContentCount(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetVersioningTypeResponse SetVersioningType(Torvivia.WindowsClient.TorviviaServiceReference.SetVersioningTypeArg arg) {
            return base.Channel.SetVersioningType(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetVersionInfosResponse GetVersionInfos(Torvivia.WindowsClient.TorviviaServiceReference.GetVersionInfosArg arg) {
            return base.Channel.GetVersionInfos(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetVersionResponse GetVersion(Torvivia.WindowsClient.TorviviaServiceReference.GetVersionArg arg) {
            return base.Channel.GetVersion(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.RestoreContentVersionResponse RestoreContentVersion(Torvivia.WindowsClient.TorviviaServiceReference.RestoreContentVersionArg arg) {
            return base.Channel.RestoreContentVersion(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetStampsResponse GetStamps(Torvivia.WindowsClient.TorviviaServiceReference.GetStampsArg arg) {
            return base.Channel.GetStamps(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetStampFieldsResponse GetStampFields(Torvivia.WindowsClient.TorviviaServiceReference.GetStampFieldsArg arg) {
            return base.Channel.GetStampFields(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetStampActionsResponse GetStampActions(Torvivia.WindowsClient.TorviviaServiceReference.GetStampActionsArg arg) {
            return base.Channel.GetStampActions(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateNewStampResponse CreateNewStamp(Torvivia.WindowsClient.TorviviaServiceReference.CreateNewStampArg arg) {
            return base.Channel.CreateNewStamp(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateStampResponse UpdateStamp(Torvivia.WindowsClient.TorviviaServiceReference.UpdateStampArg arg) {
            return base.Channel.UpdateStamp(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteStampResponse DeleteStamp(Torvivia.WindowsClient.TorviviaServiceReference.DeleteStampArg arg) {
            return base.Channel.DeleteStamp(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.StampContentsResponse StampContents(Torvivia.WindowsClient.TorviviaServiceReference.StampContentsArg arg) {
            return base.Channel.StampContents(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentPropertiesResponse UpdateContentProperties(Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentPropertiesArg arg) {
            return base.Channel.UpdateContentProperties(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdatePropertyDefinitionResponse UpdatePropertyDefinition(Torvivia.WindowsClient.TorviviaServiceReference.UpdatePropertyDefinitionArg arg) {
            return base.Channel.UpdatePropertyDefinition(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetsByIdsResponse GetMagnetsByIds(Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetsByIdsArg arg) {
            return base.Channel.GetMagnetsByIds(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetStampsByIdsResponse GetStampsByIds(Torvivia.WindowsClient.TorviviaServiceReference.GetStampsByIdsArg arg) {
            return base.Channel.GetStampsByIds(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetAllowServersideImportResponse SetAllowServersideImport(Torvivia.WindowsClient.TorviviaServiceReference.SetAllowServersideImportArg arg) {
            return base.Channel.SetAllowServersideImport(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetImportBehaviourResponse SetImportBehaviour(Torvivia.WindowsClient.TorviviaServiceReference.SetImportBehaviourArg arg) {
            return base.Channel.SetImportBehaviour(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.RedeemCouponResponse RedeemCoupon(Torvivia.WindowsClient.TorviviaServiceReference.RedeemCouponArg arg) {
            return base.Channel.RedeemCoupon(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetTasksCountsResponse GetTasksCounts(Torvivia.WindowsClient.TorviviaServiceReference.GetTasksCountsArg arg) {
            return base.Channel.GetTasksCounts(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetGroupResponse GetGroup(Torvivia.WindowsClient.TorviviaServiceReference.GetGroupArg arg) {
            return base.Channel.GetGroup(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetContactResponse GetContact(Torvivia.WindowsClient.TorviviaServiceReference.GetContactArg arg) {
            return base.Channel.GetContact(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetLanguageResponse SetLanguage(Torvivia.WindowsClient.TorviviaServiceReference.SetLanguageArg arg) {
            return base.Channel.SetLanguage(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetSearchQueriesResponse GetSearchQueries(Torvivia.WindowsClient.TorviviaServiceReference.GetSearchQueriesArg arg) {
            return base.Channel.GetSearchQueries(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateNewSearchQueryResponse CreateNewSearchQuery(Torvivia.WindowsClient.TorviviaServiceReference.CreateNewSearchQueryArg arg) {
            return base.Channel.CreateNewSearchQuery(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteSearchQueryResponse DeleteSearchQuery(Torvivia.WindowsClient.TorviviaServiceReference.DeleteSearchQueryArg arg) {
            return base.Channel.DeleteSearchQuery(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.ReadSystemMessageResponse ReadSystemMessage(Torvivia.WindowsClient.TorviviaServiceReference.ReadSystemMessageArg arg) {
            return base.Channel.ReadSystemMessage(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetContactsResponse GetContacts(Torvivia.WindowsClient.TorviviaServiceReference.GetContactsArg arg) {
            return base.Channel.GetContacts(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetUserSettingsResponse GetUserSettings(Torvivia.WindowsClient.TorviviaServiceReference.GetUserSettingsArg arg) {
            return base.Channel.GetUserSettings(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetUserSettingsResponse SetUserSettings(Torvivia.WindowsClient.TorviviaServiceReference.SetUserSettingsArg arg) {
            return base.Channel.SetUserSettings(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetMessageFiltersResponse SetMessageFilters(Torvivia.WindowsClient.TorviviaServiceReference.SetMessageFiltersArg arg) {
            return base.Channel.SetMessageFilters(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateWebLinkResponse CreateWebLink(Torvivia.WindowsClient.TorviviaServiceReference.CreateWebLinkArg arg) {
            return base.Channel.CreateWebLink(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteWebLinkResponse DeleteWebLink(Torvivia.WindowsClient.TorviviaServiceReference.DeleteWebLinkArg arg) {
            return base.Channel.DeleteWebLink(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetWebLinksToContentResponse GetWebLinksToContent(Torvivia.WindowsClient.TorviviaServiceReference.GetWebLinksToContentArg arg) {
            return base.Channel.GetWebLinksToContent(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateGroupArchiveResponse UpdateGroupArchive(Torvivia.WindowsClient.TorviviaServiceReference.UpdateGroupArchiveArg arg) {
            return base.Channel.UpdateGroupArchive(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentArchiveResponse UpdateContentArchive(Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentArchiveArg arg) {
            return base.Channel.UpdateContentArchive(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetVisualStampDefsResponse GetVisualStampDefs(Torvivia.WindowsClient.TorviviaServiceReference.GetVisualStampDefsArg arg) {
            return base.Channel.GetVisualStampDefs(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateVisualStampDefResponse UpdateVisualStampDef(Torvivia.WindowsClient.TorviviaServiceReference.UpdateVisualStampDefArg arg) {
            return base.Channel.UpdateVisualStampDef(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetStampImageResponse GetStampImage(Torvivia.WindowsClient.TorviviaServiceReference.GetStampImageArg arg) {
            return base.Channel.GetStampImage(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SaveAnnotationsResponse SaveAnnotations(Torvivia.WindowsClient.TorviviaServiceReference.SaveAnnotationsArg arg) {
            return base.Channel.SaveAnnotations(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetAnnotationsResponse GetAnnotations(Torvivia.WindowsClient.TorviviaServiceReference.GetAnnotationsArg arg) {
            return base.Channel.GetAnnotations(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.LoadLayerImageStreamResponse LoadLayerImageStream(Torvivia.WindowsClient.TorviviaServiceReference.LoadLayerImageStreamArg arg) {
            return base.Channel.LoadLayerImageStream(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateEmailImportTypeResponse UpdateEmailImportType(Torvivia.WindowsClient.TorviviaServiceReference.UpdateEmailImportTypeArg arg) {
            return base.Channel.UpdateEmailImportType(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateEmailImportBehaviourResponse UpdateEmailImportBehaviour(Torvivia.WindowsClient.TorviviaServiceReference.UpdateEmailImportBehaviourArg arg) {
            return base.Channel.UpdateEmailImportBehaviour(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateUserEmailSettingsResponse UpdateUserEmailSettings(Torvivia.WindowsClient.TorviviaServiceReference.UpdateUserEmailSettingsArg arg) {
            return base.Channel.UpdateUserEmailSettings(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.CheckUserEmailSettingsResponse CheckUserEmailSettings(Torvivia.WindowsClient.TorviviaServiceReference.CheckUserEmailSettingsArg arg) {
            return base.Channel.CheckUserEmailSettings(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetGroupEmailsResponse GetGroupEmails(Torvivia.WindowsClient.TorviviaServiceReference.GetGroupEmailsArg arg) {
            return base.Channel.GetGroupEmails(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateGroupEmailsResponse UpdateGroupEmails(Torvivia.WindowsClient.TorviviaServiceReference.UpdateGroupEmailsArg arg) {
            return base.Channel.UpdateGroupEmails(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetContentMagnetAttachmentResponse SetContentMagnetAttachment(Torvivia.WindowsClient.TorviviaServiceReference.SetContentMagnetAttachmentArg arg) {
            return base.Channel.SetContentMagnetAttachment(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetContentPropertiesResponse GetContentProperties(Torvivia.WindowsClient.TorviviaServiceReference.GetContentPropertiesArg arg) {
            return base.Channel.GetContentProperties(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetContentAssignmentResponse SetContentAssignment(Torvivia.WindowsClient.TorviviaServiceReference.SetContentAssignmentArg arg) {
            return base.Channel.SetContentAssignment(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetGroupEmailAttachmentBlackListResponse SetGroupEmailAttachmentBlackList(Torvivia.WindowsClient.TorviviaServiceReference.SetGroupEmailAttachmentBlackListArg arg) {
            return base.Channel.SetGroupEmailAttachmentBlackList(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetGroupEmailAttachmentWhiteListResponse SetGroupEmailAttachmentWhiteList(Torvivia.WindowsClient.TorviviaServiceReference.SetGroupEmailAttachmentWhiteListArg arg) {
            return base.Channel.SetGroupEmailAttachmentWhiteList(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetContentTreeResponse GetContentTree(Torvivia.WindowsClient.TorviviaServiceReference.GetContentTreeArg arg) {
            return base.Channel.GetContentTree(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMessageResponse GetMessage(Torvivia.WindowsClient.TorviviaServiceReference.GetMessageArg arg) {
            return base.Channel.GetMessage(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SubscriptionResponse SubscribeEvents(Torvivia.WindowsClient.TorviviaServiceReference.EventSubscriptionArg arg) {
            return base.Channel.SubscribeEvents(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetEventMessagesResponse GetEventMessages(Torvivia.WindowsClient.TorviviaServiceReference.GetEventMessagesArg arg) {
            return base.Channel.GetEventMessages(arg);
        }
    }
}
