namespace Torvivia.WindowsClient.TorviviaServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SendNewMessageResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SendNewMessageResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorCreatingMessage = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetAllowServersideImportResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetAllowServersideImportResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotLicensedFeature = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingAllowServersideImport = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetBranchColumnsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetBranchColumnsResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArgument = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingBranchColumns = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetClickFinderFieldResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetClickFinderFieldResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidPropDefId = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingClickFinderField = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetContentAssignmentResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetContentAssignmentResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArgument = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingContentAssignment = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetContentMagnetAttachmentResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetContentMagnetAttachmentResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidMagnetId = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingContentMagnetAttachment = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetDocumentsSyncStateResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetDocumentsSyncStateResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PartialSuccessfully = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidClientInstance = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingDocumentsSyncState = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetFavoritesResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetFavoritesResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingFavorites = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetGroupEmailAttachmentBlackListResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetGroupEmailAttachmentBlackListResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingGroupEmailAttachmentBlackList = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetImageRotationResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetImageRotationResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArgument = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAllowed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingImageRotation = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadonlyUserDocCountExceeded = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetImportBehaviourResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetImportBehaviourResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingImportBehaviour = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetLanguageResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetLanguageResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidLanguage = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingLanguage = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetMessageFiltersResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetMessageFiltersResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingMessageFilters = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetNameResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetNameResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentIsCurrentlyNotEditable = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingName = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadonlyUserDocCountExceeded = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NameExists = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetPlaceholderBehaviorResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetPlaceholderBehaviorResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingPlaceholderBehavior = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArgument = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetVersioningTypeResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SetVersioningTypeResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentIsCurrentlyNotEditable = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VersioningTypeOfContentCannotBeLoosen = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSettingVersioningType = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadonlyUserDocCountExceeded = 5,
    }
    
    public enum SortCriteria : byte {
        
        ChangeDate = 0,
        
        CreateDate = 1,
        
        Name = 2,
        
        FileVersion = 3,
        
        FileCreateDate = 4,
        
        FileChangeDate = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SplitOption", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SplitOption : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BySplitPage = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StampContentsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum StampContentsResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PartialSuccessfully = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorStampingContents = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadonlyUserDocCountExceeded = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StampToFieldReferenceType", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.FlagsAttribute()]
    public enum StampToFieldReferenceType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StampField = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VisualStampDef = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StampAction = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TemplateTextType", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum TemplateTextType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailSubject = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailBody = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TemplateType", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public enum TemplateType : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Group = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Common = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnsubscriptionResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public enum UnsubscriptionResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUnsubscribing = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateContentArchiveResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum UpdateContentArchiveResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PartialSuccessfully = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAllowed = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArguments = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUpdatingContentArchive = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadonlyUserDocCountExceeded = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateContentPropertiesResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum UpdateContentPropertiesResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotNecessary = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentIsCurrentlyNotEditable = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAllowed = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArgument = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUpdatingContentProperties = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadonlyUserDocCountExceeded = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateContentStreamResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum UpdateContentStreamResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReachedStorageLimit = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentIsCurrentlyNotEditable = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VisualStampedContentNotEditable = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUpdatingContentStream = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateDateTimePropertyResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum UpdateDateTimePropertyResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentIsCurrentlyNotEditable = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PropertyDoesNotExist = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAllowed = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUpdatingDateTimeProperty = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadonlyUserDocCountExceeded = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateGroupArchiveResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum UpdateGroupArchiveResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAllowed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUpdatingGroupArchive = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateInputSupportSettingsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum UpdateInputSupportSettingsResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSupported = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotLicensedFeature = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MissingKeyProperty = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidPropDefId = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidSQLConnectionString = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidSQLStatements = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUpdatingInputSupportSettings = 8,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateLongPropertyResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum UpdateLongPropertyResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentIsCurrentlyNotEditable = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PropertyDoesNotExist = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAllowed = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUpdatingLongProperty = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadonlyUserDocCountExceeded = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdatePropertyDefinitionResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum UpdatePropertyDefinitionResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArgument = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TypeChangeNotAllowed = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUpdatingPropertyDefinition = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeletionOfValueNotAllowed = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdatePropertyGroupResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public enum UpdatePropertyGroupResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotNecessary = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidName = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GroupWithSameNameAlreadyExists = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUpdatingPropertyGroup = 5,
    }
}
