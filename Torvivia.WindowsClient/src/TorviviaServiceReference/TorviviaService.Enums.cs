namespace Torvivia.WindowsClient.TorviviaServiceReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTasksResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContra" +
        "cts")]
    public enum GetTasksResult : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingTasks = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContra" +
        "cts")]
    public enum GetContentResult : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingContent = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentCountResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceCo" +
        "ntracts")]
    public enum GetContentCountResult : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingContentCount = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewWebLinkResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.External" +
        "ServiceContracts")]
    public enum CreateNewWebLinkResult : int {
        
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
        InvalidContent = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorCreatingNewWebLink = 4,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultiDocumentStreamType", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.Exte" +
        "rnalServiceContracts")]
    public enum MultiDocumentStreamType : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pdf = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tiff = 1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSplittedStreamIdsResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.Exte" +
        "rnalServiceContracts")]
    public enum GetSplittedStreamIdsResult : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StilSplitting = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidTaskId = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSplittingDocumentStream = 3,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveMultiDocumentStreamResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia." +
        "ExternalServiceContracts")]
    public enum SaveMultiDocumentStreamResult : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SplittingStream = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSavingMultiDocumentStream = 2,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetUserStateChangesResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.Exte" +
        "rnalServiceContracts")]
    public enum GetUserStateChangesResult : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorGettingMessages = 1,
    }

    /// <remarks/>

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPropDefsFilter", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServ" +
        "iceContracts")]
    [System.FlagsAttribute()]
    public enum GetPropDefsFilter : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StampableDefault = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotStampableDefault = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentTemplate = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MagnetTemplate = 8,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GroupTemplate = 16,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserTemplate = 32,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Template = 60,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Extraction = 64,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserDefined = 128,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllStampable = 197,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllContent = 199,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllGroup = 207,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 255,
    }

    /// <remarks/>
    internal enum BoolOptionType : int {
        
        /// <remarks/>
        AllowServersideImport = 0,
    }

    /// <remarks/>
    public enum ConditionTypeDateTime : byte {
        
        /// <remarks/>
        FixedRangeDateTimeCondition = 0,
        
        /// <remarks/>
        LtoeDateTimeCondition = 1,
        
        /// <remarks/>
        GtoeDateTimeCondition = 2,
        
        /// <remarks/>
        PastDateTimeCondition = 3,
        
        /// <remarks/>
        FutureDateTimeCondition = 4,
        
        /// <remarks/>
        FieldExistsCondition = 5,
    }

    /// <remarks/>
    public enum ConditionTypeString : short {
        
        /// <remarks/>
        ContainsAllStringsCondition = 64,
        
        /// <remarks/>
        ContainsAllStringsNearbyCondition = 65,
        
        /// <remarks/>
        ContainsAnyStringCondition = 66,
        
        /// <remarks/>
        FieldStartsWithAnyStringCondition = 67,
        
        /// <remarks/>
        RegexCondition = 68,
        
        /// <remarks/>
        FieldExistsCondition = 69,
    }
}
