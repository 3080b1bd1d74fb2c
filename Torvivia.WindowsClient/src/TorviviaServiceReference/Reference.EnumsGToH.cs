namespace Torvivia.WindowsClient.TorviviaServiceReference {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetInfosResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetMagnetInfosResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingMagnetInfos = 2,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetWithParentsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetMagnetWithParentsResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingMagnetWithParents = 2,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetMagnetsResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingMagnets = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMessageResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetMessageResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArgument = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingMessage = 2,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPDFConversionsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetPDFConversionsResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingPDFConversions = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPasswordPolicyResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetPasswordPolicyResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingPasswordPolicy = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductChangesResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetProductChangesResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingProductChanges = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPropertyDefinitionsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetPropertyDefinitionsResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingPropertyDefinitions = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPropertyGroupsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetPropertyGroupsResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingPropertyGroups = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetReferencesResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetReferencesResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArgument = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingReferences = 2,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSearchQueriesResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetSearchQueriesResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidGroupId = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingSearchQueries = 2,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSearchResultContentIdsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetSearchResultContentIdsResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingSearchResultContentIds = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSelectionValueNodeResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetSelectionValueNodeResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArgument = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingSelectionValueNode = 2,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetServerStateResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetServerStateResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingServerState = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSettingsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetSettingsResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingSettings = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampFieldsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetStampFieldsResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingStampFields = 2,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampImageResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetStampImageResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingStampImage = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampsByIdsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetStampsByIdsResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingStampsByIds = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSystemMessageResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetSystemMessageResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingSystemMessage = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoNewSystemMessageExists = 2,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTasksCountsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetTasksCountsResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingTasksCounts = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTokenResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetTokenResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingToken = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetVisualStampDefsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetVisualStampDefsResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidArguments = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MoreThanOneGroup = 2,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 3,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingVisualStamps = 4,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetWebLinksToContentResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetWebLinksToContentResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebLinksNotEnabled = 1,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 2,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingWebLink = 3,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetWindowsClientResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum GetWindowsClientResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingWindowsClient = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="HasLogOffRequestResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum HasLogOffRequestResult : int {
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorCheckingLogOffRequest = 1,
    }
}
