namespace Torvivia.WindowsClient.TorviviaServiceReference {
    internal interface IResponse<out T> where T : struct, System.IComparable, System.IFormattable, System.IConvertible {
        T Result {
            get;
        }
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImageConversionStatus", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum ImageConversionStatus : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Existent = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InProgress = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonExistent = 2,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImageRotationType", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum ImageRotationType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rotate90 = 90,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rotate180 = 180,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rotate270 = 270,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IsPasswordChangeNecessaryResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum IsPasswordChangeNecessaryResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        No = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordPolicy = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordAge = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordGenerated = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingInfo = 4,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadPDFStreamResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum LoadPDFStreamResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorLoadingPDFStream = 1,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadPreviewImageStreamResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum LoadPreviewImageStreamResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorLoadingPreviewImageStream = 1,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MagnetAffinity", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.FlagsAttribute()]
    public enum MagnetAffinity : byte {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dynamic = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Static = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Any = 3,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MergeContentsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum MergeContentsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArgument = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CurrentlyNotMergable = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VisualStampedContentNotMergable = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DifferentGroups = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DifferentFileExtensions = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadonlyUserDocCountExceeded = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReachedStorageLimit = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SourceFileVersion = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorMergingContent = 10,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MovePropDefsToPropGroupResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum MovePropDefsToPropGroupResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArgument = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorMovingPropDefsToPropGroup = 3,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MoveUserRoleResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum MoveUserRoleResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PartialSuccessfully = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidRole = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorMovingUserRoles = 4,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotStampedReason", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum NotStampedReason : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StampIsNotAuthorizedForContent = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentIsNotInStampableState = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StampedValueIsNotAllowed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AbortedByStampAction = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExportPathTooLong = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AnErrorOccured = 5,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlaceholderBehavior", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum PlaceholderBehavior : byte {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Replace = 1,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PropDefSourceType", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.FlagsAttribute()]
    public enum PropDefSourceType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Template = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserDefined = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Extraction = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 15,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PropDefType", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.FlagsAttribute()]
    public enum PropDefType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SingleLineText = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiLineText = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateTime = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Selection = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Long = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 31,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PropertyDefinitionSourceType", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum PropertyDefinitionSourceType : byte {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Template = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserDefined = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Extraction = 3,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PropertyDefinitionType", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum PropertyDefinitionType : byte {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SingleLineTextPropDef = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiLineTextPropDef = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateTimePropDef = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SelectionPropDef = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LongPropDef = 5,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReadSystemMessageResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum ReadSystemMessageResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorReadingSystemMessage = 1,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RedeemCouponResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum RedeemCouponResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidCoupon = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotNecessary = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorRedeemingCoupon = 3,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveContentsWithMissingFileResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum RemoveContentsWithMissingFileResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorRemovingContentsWithMissingFile = 1,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemovePropertyDefinitionResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum RemovePropertyDefinitionResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArgument = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CannotRemovePropertyDefinitionWithArchivedContent = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CannotRemovePropertyDefinitionWithReferences = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorRemovingPropertyDefinition = 5,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveUserFromGroupResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum RemoveUserFromGroupResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CannotRemoveLastAdmin = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CannotRemoveUserThatIsUsedInDefaultSelection = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorRemovingUserFromGroup = 4,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResetPasswordResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum ResetPasswordResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Reseted = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WrongUserName = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorValidatingCredentials = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorResetingPassword = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSendingEMail = 4,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RestoreAllContentsOfGroupResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum RestoreAllContentsOfGroupResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadonlyUserDocCountExceeded = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorRestoringAllContentsOfGroup = 3,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RestoreContentVersionResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum RestoreContentVersionResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VersionNotAvailable = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotNecessary = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentIsCurrentlyNotEditable = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorRestoringContentVersion = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadonlyUserDocCountExceeded = 6,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RestoreContentsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum RestoreContentsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorRestoringContent = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadonlyUserDocCountExceeded = 2,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RevertCheckOutResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum RevertCheckOutResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PartiallySuccessfull = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorRevertingCheckOut = 2,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveAnnotationsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SaveAnnotationsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotNecessary = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArguments = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentIsCurrentlyNotEditable = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnknownAnnotationType = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSavingAnnotations = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadonlyUserDocCountExceeded = 7,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveFieldImportDefinitionsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SaveFieldImportDefinitionsResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidExtension = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidXPath = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidField = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSavingFieldImportDefinitions = 5,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveStreamResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SaveStreamResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArgument = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LicenseExpired = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LicenseManipulatedData = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadonlyUserMaxEditOps = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSavingStream = 6,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchContentResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SearchContentResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSearchingContent = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArguments = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnknownConditionType = 3,
    }
}
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SelectionNotation", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum SelectionNotation : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Path = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Value = 1,
    }
}
