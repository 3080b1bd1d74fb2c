namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticatedArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetNameArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetTorviviaContentByIdArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UnsubscriptionArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.IsUserSubscribedArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetClickFinderFieldArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderFieldIdsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderConditionsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderConditionsByIdArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetChildConditionsWithResultArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetSelectionValueNodeArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateSelectionPropertyArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetConditionsWithResultArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.ExtractContentArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetTextPropertyValuesArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyGroupsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.AddPropertyGroupArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdatePropertyGroupArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.RemovePropertyGroupArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.MovePropDefsToPropGroupArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateInputSupportSettingsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetInputSetsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetCheckedOutContentsInfosArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetLastEditedContentsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetNewestContentsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetFavoritesArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetFavoritesArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetInfosArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetSettingsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentCountArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetGroupColumnsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.DeleteBranchColumnsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetBranchColumnsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentAggregationsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentAggregationsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultsAggregationsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultContentIdsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetPasswordPolicyArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.IsPasswordChangeNecessaryArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.CopyGroupArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetServerStateArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionReferencesArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.RemovePropertyDefinitionArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetStampReferencesArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetAllowDuplicatedContentArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.MergeContentsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.CopyMagnetArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.RemoveContentsWithMissingFileArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateTemplateTypeArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetContentTemplatesArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetPlaceholderBehaviorArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.CreateContentWithTemplateArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetImageRotationArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetTemplateTextArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.RegisterUserDeviceArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.DeregisterUserDeviceArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.BeamDocumentArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetAuthenticatedUserArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.CreateNewGroupArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetPasswordArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetUserStateArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetGroupsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetCommonGroupsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.InviteArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.AcceptInvitationArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.MoveUserRoleArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.AddUsersToGroupArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetMessagesArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetSystemMessageArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetContentDetailsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SendNewMessageArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.CreateNewCommentArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetIconArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SaveStreamArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.LoadStreamArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.CreateNewContentArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.AddStreamToContentArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentStreamArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetNextMagnetContentArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetContentByIdsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetEditableContentStateArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateSingleLineTextPropertyArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateDateTimePropertyArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateLongPropertyArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.CreateNewMagnetArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetWithParentsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SaveFieldImportDefinitionsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetTextExtractionArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetConditionArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateConditionArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetReferencesArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SearchContentArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SearchContentSimpleArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.TrashContentsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.RestoreContentsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.RestoreAllContentsOfGroupArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.DeleteTrashedContentsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.ClearRecycleBinArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetMessageFiltersArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.CreateNewSearchQueryArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetFulltextArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.RemoveUserFromGroupArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.DeleteGroupArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.DeleteStampActionArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetPDFConversionsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetPDFConversionArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.LoadPDFStreamArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetImageConversionsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetImageConversionArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.LoadPreviewImageStreamArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.AddPropertyDefinitionArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.CheckOutContentsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.ApplyNewVersionsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetCheckedOutContentsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.RevertCheckOutArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.LogOffOtherInstanceArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.LogOffArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.HasLogOffRequestArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetDocumentsSyncStateArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetLogonStatusArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.DeleteFromDesktopArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentCountArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetVersioningTypeArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetVersionInfosArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetVersionArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.RestoreContentVersionArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetStampsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetStampFieldsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetStampActionsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.CreateNewStampArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateStampArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.DeleteStampArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.StampContentsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentPropertiesArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdatePropertyDefinitionArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetsByIdsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetStampsByIdsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetAllowServersideImportArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetImportBehaviourArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.RedeemCouponArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetTasksCountsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetGroupArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetContactArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetLanguageArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetSearchQueriesArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateGroupEmailsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.DeleteSearchQueryArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.ReadSystemMessageArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetContactsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetUserSettingsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetUserSettingsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.DeleteMagnetArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.CreateWebLinkArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.DeleteWebLinkArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetWebLinksToContentArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateGroupArchiveArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentArchiveArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetVisualStampDefsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateVisualStampDefArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetStampImageArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SaveAnnotationsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetAnnotationsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.LoadLayerImageStreamArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateEmailImportTypeArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateEmailImportBehaviourArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.UpdateUserEmailSettingsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.CheckUserEmailSettingsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetGroupEmailsArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetGroupEmailAttachmentWhiteListArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetContentMagnetAttachmentArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetContentPropertiesArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetContentAssignmentArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SetGroupEmailAttachmentBlackListArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetEventMessagesArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.EventSubscriptionArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetMessageArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetContentTreeArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.LoadStreamToDownloadTicketArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SubscriptionArg))]
    public abstract class AuthenticatedArg : Torvivia.WindowsClient.TorviviaServiceReference.DataContractObject {
        
        private System.Guid ClientInstanceIdField;

        protected AuthenticatedArg() {
            this.ClientInstanceIdField = TorviviaClientSettings.InstanceId;
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClientInstanceId {
            get {
                return this.ClientInstanceIdField;
            }
            set {
                this.ClientInstanceIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckOutContentsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class CheckOutContentsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] ContentIdsField;

        public CheckOutContentsArg(params System.Guid[] contentIds) {
            this.ContentIdsField = contentIds;
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ContentIds {
            get {
                return this.ContentIdsField;
            }
            set {
                this.ContentIdsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteFromDesktopArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class DeleteFromDesktopArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;

        public DeleteFromDesktopArg(System.Guid contentId) {
            this.ContentIdField = contentId;
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteGroupArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class DeleteGroupArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid GroupIdField;

        public DeleteGroupArg(System.Guid groupId) {
            this.GroupIdField = groupId;
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteTrashedContentsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class DeleteTrashedContentsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] ContentIdsField;

        public DeleteTrashedContentsArg(params System.Guid[] contentIds) {
            this.ContentIdsField = contentIds;
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ContentIds {
            get {
                return this.ContentIdsField;
            }
            set {
                this.ContentIdsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExtractContentArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class ExtractContentArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;

        public ExtractContentArg(System.Guid contentId) {
            this.ContentIdField = contentId;
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAnnotationsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetAnnotationsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private bool FromDesktopField;
        
        private System.Nullable<int> VersionField;
        
        public GetAnnotationsArg(System.Guid contentId) {
            this.ContentIdField = contentId;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool FromDesktop {
            get {
                return this.FromDesktopField;
            }
            set {
                this.FromDesktopField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetClickFinderConditionsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetClickFinderConditionsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        public GetClickFinderConditionsArg(System.Guid groupId) {
            this.GroupIdField = groupId;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetClickFinderFieldIdsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetClickFinderFieldIdsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        public GetClickFinderFieldIdsArg(System.Guid groupId) {
            this.GroupIdField = groupId;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentByIdsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetContentByIdsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] ContentIdsField;
        
        public GetContentByIdsArg(params System.Guid[] contentIds) {
            this.ContentIdsField = contentIds;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ContentIds {
            get {
                return this.ContentIdsField;
            }
            set {
                this.ContentIdsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentPropertiesArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetContentPropertiesArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        public GetContentPropertiesArg(System.Guid contentId) {
            this.ContentIdField = contentId;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetEditableContentStateArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetEditableContentStateArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        public GetEditableContentStateArg(System.Guid contentId) {
            this.ContentIdField = contentId;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetFulltextArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetFulltextArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private int FileVersionField;
        
        public GetFulltextArg(System.Guid contentId, int fileVersion = 0) {
            this.ContentIdField = contentId;
            this.FileVersionField = fileVersion;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FileVersion {
            get {
                return this.FileVersionField;
            }
            set {
                this.FileVersionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetGroupArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        public GetGroupArg(System.Guid groupId) {
            this.GroupIdField = groupId;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupEmailsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetGroupEmailsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] GroupIdsField;
        
        public GetGroupEmailsArg(params System.Guid[] groupIds) {
            this.GroupIdsField = groupIds;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] GroupIds {
            get {
                return this.GroupIdsField;
            }
            set {
                this.GroupIdsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetImageConversionsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetImageConversionsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] ContentIdsField;
        
        public GetImageConversionsArg(params System.Guid[] contentIds) {
            this.ContentIdsField = contentIds;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ContentIds {
            get {
                return this.ContentIdsField;
            }
            set {
                this.ContentIdsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetInfosArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetMagnetInfosArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        public GetMagnetInfosArg(System.Guid groupId) {
            this.GroupIdField = groupId;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetsByIdsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetMagnetsByIdsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] MagnetIdsField;
        
        public GetMagnetsByIdsArg(params System.Guid[] magnetIds) {
            this.MagnetIdsField = magnetIds;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] MagnetIds {
            get {
                return this.MagnetIdsField;
            }
            set {
                this.MagnetIdsField = value;
            }
        }
    }
}
