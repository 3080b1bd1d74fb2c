namespace Torvivia.WindowsClient.TorviviaServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BeamDocumentResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum BeamDocumentResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FoundNoDevices = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorBeamingDocument = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateContentWithTemplateResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum CreateContentWithTemplateResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorCreatingContentWithTemplate = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewCommentResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum CreateNewCommentResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorCreatingComment = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewGroupResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum CreateNewGroupResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorCreatingGroup = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteFromDesktopResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum DeleteFromDesktopResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorDeletingFromDesktop = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteSearchQueryResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum DeleteSearchQueryResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorDeletingSearchQuery = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteStampActionResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum DeleteStampActionResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorDeletingStampAction = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteTrashedContentsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum DeleteTrashedContentsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadonlyUserDocCountExceeded = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorDeletingTrashedContents = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteWebLinkResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum DeleteWebLinkResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorDeletingWebLink = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeregisterUserDeviceResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum DeregisterUserDeviceResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorDeregisteringUserDevice = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExtractContentResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum ExtractContentResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorExtractingContent = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAnnotationsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetAnnotationsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingAnnotation = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAuthenticatedUserResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetAuthenticatedUserResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LoggedOnAtOtherInstance = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingUser = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCheckedOutContentsInfosResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetCheckedOutContentsInfosResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingCheckedOutContentsInfos = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCheckedOutContentsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetCheckedOutContentsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingCheckedOutContents = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetChildConditionsWithResultResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetChildConditionsWithResultResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGetChildConditionsWithResult = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetClickFinderConditionsByIdResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetClickFinderConditionsByIdResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingClickFinderCondition = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetClickFinderConditionsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetClickFinderConditionsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingClickFinderConditions = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetClickFinderFieldIdsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetClickFinderFieldIdsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingClickFinderFieldIds = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCommonGroupsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetCommonGroupsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingCommonGroups = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetConditionResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetConditionResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingCondition = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetConditionsWithResultResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetConditionsWithResultResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingConditionsWithResult = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContactResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetContactResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingContact = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContactsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetContactsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingContacts = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentByIdsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetContentByIdsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingContentByIds = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentDetailsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetContentDetailsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingDetails = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentPropertiesResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetContentPropertiesResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingContentProperties = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentTemplatesResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetContentTemplatesResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingContentTemplates = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentTreeResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetContentTreeResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PartiallyNotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingContentTree = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetEditableContentStateResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetEditableContentStateResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentDoesNotExist = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingEditableContentState = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetEventMessagesResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetEventMessagesResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingEventMessages = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetFavoritesResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetFavoritesResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingFavorites = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetFulltextResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetFulltextResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingFulltext = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupColumnsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetGroupColumnsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingGroupColumns = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupContentAggregationsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetGroupContentAggregationsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingGroupContentAggregations = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupContentCountResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetGroupContentCountResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingGroupContentCount = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupContentResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetGroupContentResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingGroupContent = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupEmailsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetGroupEmailsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingGroupEmails = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetGroupResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingGroup = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetGroupsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingGroups = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetImageConversionResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetImageConversionResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingImageConversion = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetImageConversionsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetImageConversionsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingImageConversions = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetInputSetsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetInputSetsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingInputSets = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLastEditedContentsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetLastEditedContentsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingLastEditedContents = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLogonStatusResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetLogonStatusResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LoggedOn = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OtherLoggedOnActive = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OtherLoggedOnInactive = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingLogonStatus = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetContentAggregationsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetMagnetContentAggregationsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingMagnetContentAggregations = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetContentCountResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetMagnetContentCountResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingMagnetContentCount = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetContentResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetMagnetContentResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingMagnetContent = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetsByIdsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetMagnetsByIdsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingMagnetsByIds = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMessagesResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetMessagesResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingMessages = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetNewestContentsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetNewestContentsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingNewestContents = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetNextMagnetContentResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetNextMagnetContentResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArgument = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingNextMagnetContent = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPDFConversionResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetPDFConversionResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingPDFConversion = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPropertyDefinitionReferencesResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetPropertyDefinitionReferencesResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingPropertyDefinitionReferences = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPropertyDefinitionResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetPropertyDefinitionResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingPropertyDefinition = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSearchResultsAggregationsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetSearchResultsAggregationsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingSearchResultsAggregations = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSearchResultsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetSearchResultsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingSearchResults = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampActionsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetStampActionsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingStampActions = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampReferencesResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetStampReferencesResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingStampReferences = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetStampsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingStamps = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTemplateTextResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetTemplateTextResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingTemplateText = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTextExtractionResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetTextExtractionResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingTextExtraction = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTextPropertyValuesResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetTextPropertyValuesResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingTextPropertyValues = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTorviviaContentByIdResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetTorviviaContentByIdResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingTorviviaContentById = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetUserSettingsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetUserSettingsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingUserSettings = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetVersionInfosResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetVersionInfosResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingVersionInfos = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetVersionResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetVersionResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingVersion = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InviteResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum InviteResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorInviting = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadLayerImageStreamResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum LoadLayerImageStreamResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorLoadingLayerImageStream = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadStreamResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum LoadStreamResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorLoadingStream = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogOffOtherInstanceResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum LogOffOtherInstanceResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotNecessary = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorCreatingLogOffRequest = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogOffResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum LogOffResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorLoggingOff = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RegisterUserDeviceResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum RegisterUserDeviceResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorRegisteringUserDevice = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemovePropertyGroupResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum RemovePropertyGroupResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorRemovingPropertyGroup = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetAllowDuplicatedContentResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetAllowDuplicatedContentResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingAllowDuplicatedContent = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetGroupEmailAttachmentWhiteListResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetGroupEmailAttachmentWhiteListResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingGroupEmailAttachmentWhiteList = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetIconResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetIconResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingIcon = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetPasswordResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetPasswordResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotMatchingPasswordPolicy = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingPassword = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetUserSettingsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetUserSettingsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingUserSettings = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetUserStateResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetUserStateResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingUserState = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SubscriptionResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SubscriptionResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSubscribing = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TrashContentsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum TrashContentsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadonlyUserDocCountExceeded = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorTrashingContent = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateConditionResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum UpdateConditionResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUpdatingCondition = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateEmailImportBehaviourResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum UpdateEmailImportBehaviourResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUpdatingEmailImportBehaviour = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateEmailImportTypeResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum UpdateEmailImportTypeResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUpdatingEmailImportType = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateGroupEmailsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum UpdateGroupEmailsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUpdatingGroupEmails = 1,
    }
}
