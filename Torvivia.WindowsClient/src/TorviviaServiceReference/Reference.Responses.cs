namespace Torvivia.WindowsClient.TorviviaServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AcceptInvitationResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct AcceptInvitationResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.AcceptInvitationResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.AcceptInvitationResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.AcceptInvitationResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddPropertyDefinitionResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct AddPropertyDefinitionResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.AddPropertyDefinitionResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition PropertyDefinitionField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.AddPropertyDefinitionResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition PropertyDefinition {
            get {
                return this.PropertyDefinitionField;
            }
            set {
                this.PropertyDefinitionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.AddPropertyDefinitionResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddPropertyGroupResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct AddPropertyGroupResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.AddPropertyGroupResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.PropertyGroup PropertyGroupField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.AddPropertyGroupResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.PropertyGroup PropertyGroup {
            get {
                return this.PropertyGroupField;
            }
            set {
                this.PropertyGroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.AddPropertyGroupResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddStreamToContentResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct AddStreamToContentResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.AddStreamToContentResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid IdOfDuplicateField;
        
        private string NameOfDuplicateField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.AddStreamToContentResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid IdOfDuplicate {
            get {
                return this.IdOfDuplicateField;
            }
            set {
                this.IdOfDuplicateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string NameOfDuplicate {
            get {
                return this.NameOfDuplicateField;
            }
            set {
                this.NameOfDuplicateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.AddStreamToContentResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ApplyNewVersionsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct ApplyNewVersionsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.ApplyNewVersionsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.Dictionary<string, string> DuplicatedContentsField;
        
        private System.Guid[] NotAppliedContentIdsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ApplyNewVersionsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<string, string> DuplicatedContents {
            get {
                return this.DuplicatedContentsField;
            }
            set {
                this.DuplicatedContentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] NotAppliedContentIds {
            get {
                return this.NotAppliedContentIdsField;
            }
            set {
                this.NotAppliedContentIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ApplyNewVersionsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BeamDocumentResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct BeamDocumentResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.BeamDocumentResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.BeamDocumentResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.BeamDocumentResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckOutContentsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct CheckOutContentsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.CheckOutContentsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid[] NotCheckedOutContentIdsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.CheckOutContentsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] NotCheckedOutContentIds {
            get {
                return this.NotCheckedOutContentIdsField;
            }
            set {
                this.NotCheckedOutContentIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.CheckOutContentsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckUserEmailSettingsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct CheckUserEmailSettingsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.CheckUserEmailSettingsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.CheckUserEmailSettingsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.CheckUserEmailSettingsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CopyGroupResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct CopyGroupResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.CopyGroupResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.CopyGroupResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.CopyGroupResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CopyMagnetResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct CopyMagnetResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.CopyMagnetResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid NewMagnetIdField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.CopyMagnetResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid NewMagnetId {
            get {
                return this.NewMagnetIdField;
            }
            set {
                this.NewMagnetIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.CopyMagnetResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateContentWithTemplateResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct CreateContentWithTemplateResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.CreateContentWithTemplateResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid ContentIdField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.CreateNewContentResult CreateNewContentResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.CreateContentWithTemplateResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateNewContentResult CreateNewContentResult {
            get {
                return this.CreateNewContentResultField;
            }
            set {
                this.CreateNewContentResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateContentWithTemplateResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewCommentResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct CreateNewCommentResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.CreateNewCommentResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.CreateNewCommentResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateNewCommentResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewGroupResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct CreateNewGroupResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.CreateNewGroupResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaGroup GroupField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.CreateNewGroupResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaGroup Group {
            get {
                return this.GroupField;
            }
            set {
                this.GroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateNewGroupResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewMagnetResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct CreateNewMagnetResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.CreateNewMagnetResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaMagnet MagnetField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.CreateNewMagnetResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaMagnet Magnet {
            get {
                return this.MagnetField;
            }
            set {
                this.MagnetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateNewMagnetResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewSearchQueryResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct CreateNewSearchQueryResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.CreateNewSearchQueryResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.CreateNewSearchQueryResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaSearchQuery SearchQueryField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateNewSearchQueryResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaSearchQuery SearchQuery {
            get {
                return this.SearchQueryField;
            }
            set {
                this.SearchQueryField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewUserResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct CreateNewUserResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.CreateNewUserResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.CreateNewUserResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateNewUserResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateWebLinkResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct CreateWebLinkResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.CreateWebLinkResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.CreateWebLinkResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaWebLink WebLinkField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateWebLinkResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaWebLink WebLink {
            get {
                return this.WebLinkField;
            }
            set {
                this.WebLinkField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteBranchColumnsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct DeleteBranchColumnsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.DeleteBranchColumnsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.DeleteBranchColumnsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteBranchColumnsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteFromDesktopResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct DeleteFromDesktopResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.DeleteFromDesktopResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.DeleteFromDesktopResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteFromDesktopResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteGroupResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct DeleteGroupResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.DeleteGroupResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.DeleteGroupResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteGroupResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteMagnetResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct DeleteMagnetResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.DeleteMagnetResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.DeleteMagnetResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteMagnetResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteSearchQueryResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct DeleteSearchQueryResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.DeleteSearchQueryResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.DeleteSearchQueryResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteSearchQueryResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteStampActionResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct DeleteStampActionResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.DeleteStampActionResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.DeleteStampActionResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteStampActionResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteStampResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct DeleteStampResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.DeleteStampResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.DeleteStampResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteStampResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteWebLinkResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct DeleteWebLinkResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.DeleteWebLinkResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.DeleteWebLinkResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteWebLinkResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeregisterUserDeviceResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct DeregisterUserDeviceResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.DeregisterUserDeviceResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.DeregisterUserDeviceResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.DeregisterUserDeviceResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExtractContentResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct ExtractContentResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.ExtractContentResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ExtractContentResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ExtractContentResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAnnotationsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetAnnotationsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetAnnotationsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaAnnotation[] AnnotationsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetAnnotationsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaAnnotation[] Annotations {
            get {
                return this.AnnotationsField;
            }
            set {
                this.AnnotationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetAnnotationsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAutoUpdaterGuiResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetAutoUpdaterGuiResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetAutoUpdaterGuiResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private byte[] AutoUpdaterGuiPackageField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetAutoUpdaterGuiResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] AutoUpdaterGuiPackage {
            get {
                return this.AutoUpdaterGuiPackageField;
            }
            set {
                this.AutoUpdaterGuiPackageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetAutoUpdaterGuiResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAutoUpdaterResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetAutoUpdaterResponse : System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCheckedOutContentsInfosResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetCheckedOutContentsInfosResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetCheckedOutContentsInfosResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ContentInfo[] ContentsInfosField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetCheckedOutContentsInfosResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ContentInfo[] ContentsInfos {
            get {
                return this.ContentsInfosField;
            }
            set {
                this.ContentsInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetCheckedOutContentsInfosResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCheckedOutContentsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetCheckedOutContentsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetCheckedOutContentsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent[] ContentsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetCheckedOutContentsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent[] Contents {
            get {
                return this.ContentsField;
            }
            set {
                this.ContentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetCheckedOutContentsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetChildConditionsWithResultResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetChildConditionsWithResultResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetChildConditionsWithResultResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid[] ChildConditionsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetChildConditionsWithResultResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ChildConditions {
            get {
                return this.ChildConditionsField;
            }
            set {
                this.ChildConditionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetChildConditionsWithResultResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetClickFinderConditionsByIdResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetClickFinderConditionsByIdResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderConditionsByIdResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.Condition[] ConditionsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderConditionsByIdResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.Condition[] Conditions {
            get {
                return this.ConditionsField;
            }
            set {
                this.ConditionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderConditionsByIdResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetClickFinderConditionsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetClickFinderConditionsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderConditionsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.Condition[] ConditionsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderConditionsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.Condition[] Conditions {
            get {
                return this.ConditionsField;
            }
            set {
                this.ConditionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderConditionsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetClickFinderFieldIdsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetClickFinderFieldIdsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderFieldIdsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid[] PropDefIdsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderFieldIdsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] PropDefIds {
            get {
                return this.PropDefIdsField;
            }
            set {
                this.PropDefIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetClickFinderFieldIdsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCommonGroupsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetCommonGroupsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetCommonGroupsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetCommonGroupsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetCommonGroupsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetConditionResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetConditionResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetConditionResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.Condition ConditionField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetConditionResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.Condition Condition {
            get {
                return this.ConditionField;
            }
            set {
                this.ConditionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetConditionResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetConditionsWithResultResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetConditionsWithResultResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetConditionsWithResultResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetConditionsWithResultResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetConditionsWithResultResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContactResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetContactResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetContactResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetContactResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetContactResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaUser UserField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaUser User {
            get {
                return this.UserField;
            }
            set {
                this.UserField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContactsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetContactsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetContactsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetContactsResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaUser[] UsersField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetContactsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaUser[] Users {
            get {
                return this.UsersField;
            }
            set {
                this.UsersField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentByIdsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetContentByIdsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetContentByIdsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent[] ContentsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetContentByIdsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent[] Contents {
            get {
                return this.ContentsField;
            }
            set {
                this.ContentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetContentByIdsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentDetailsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetContentDetailsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetContentDetailsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ContentDetail[] ContentDetailsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetContentDetailsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ContentDetail[] ContentDetails {
            get {
                return this.ContentDetailsField;
            }
            set {
                this.ContentDetailsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetContentDetailsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentTemplatesResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetContentTemplatesResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetContentTemplatesResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetContentTemplatesResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent[] TemplatesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetContentTemplatesResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent[] Templates {
            get {
                return this.TemplatesField;
            }
            set {
                this.TemplatesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentToWebLinkResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetContentToWebLinkResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetContentToWebLinkResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool AnonymousField;
        
        private bool CompressedField;
        
        private System.Guid DownloadIdField;
        
        private string FilenameField;
        
        private bool InlineField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetContentToWebLinkResult ResultField;
        
        private string StreamIdField;
        
        private bool ZippedField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Anonymous {
            get {
                return this.AnonymousField;
            }
            set {
                this.AnonymousField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Compressed {
            get {
                return this.CompressedField;
            }
            set {
                this.CompressedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid DownloadId {
            get {
                return this.DownloadIdField;
            }
            set {
                this.DownloadIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Filename {
            get {
                return this.FilenameField;
            }
            set {
                this.FilenameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Inline {
            get {
                return this.InlineField;
            }
            set {
                this.InlineField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetContentToWebLinkResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string StreamId {
            get {
                return this.StreamIdField;
            }
            set {
                this.StreamIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Zipped {
            get {
                return this.ZippedField;
            }
            set {
                this.ZippedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentTreeResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetContentTreeResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetContentTreeResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ContentTreeFolder[] ContentTreesField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetContentTreeResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ContentTreeFolder[] ContentTrees {
            get {
                return this.ContentTreesField;
            }
            set {
                this.ContentTreesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetContentTreeResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetEditableContentStateResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetEditableContentStateResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetEditableContentStateResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid CheckedOutByIdField;
        
        private string NewNameField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetEditableContentStateResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ContentState StateField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.VisibilityStatus VisibilityStatusField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid CheckedOutById {
            get {
                return this.CheckedOutByIdField;
            }
            set {
                this.CheckedOutByIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string NewName {
            get {
                return this.NewNameField;
            }
            set {
                this.NewNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetEditableContentStateResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ContentState State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.VisibilityStatus VisibilityStatus {
            get {
                return this.VisibilityStatusField;
            }
            set {
                this.VisibilityStatusField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetEventMessagesResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetEventMessagesResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetEventMessagesResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool LogOffRequestField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaMessage[] MessagesField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetEventMessagesResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaSystemMessage[] SystemMessagesField;
        
        private System.Collections.Generic.Dictionary<System.Guid, Torvivia.WindowsClient.TorviviaServiceReference.UserState> UserStatesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool LogOffRequest {
            get {
                return this.LogOffRequestField;
            }
            set {
                this.LogOffRequestField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaMessage[] Messages {
            get {
                return this.MessagesField;
            }
            set {
                this.MessagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetEventMessagesResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaSystemMessage[] SystemMessages {
            get {
                return this.SystemMessagesField;
            }
            set {
                this.SystemMessagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<System.Guid, Torvivia.WindowsClient.TorviviaServiceReference.UserState> UserStates {
            get {
                return this.UserStatesField;
            }
            set {
                this.UserStatesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetFavoritesResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetFavoritesResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetFavoritesResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ContentInfo[] FavoritesField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetFavoritesResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ContentInfo[] Favorites {
            get {
                return this.FavoritesField;
            }
            set {
                this.FavoritesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetFavoritesResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetFulltextResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetFulltextResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetFulltextResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string FulltextField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetFulltextResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Fulltext {
            get {
                return this.FulltextField;
            }
            set {
                this.FulltextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetFulltextResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupColumnsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetGroupColumnsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetGroupColumnsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.BranchColumns[] BranchColumnsesField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetGroupColumnsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.BranchColumns[] BranchColumnses {
            get {
                return this.BranchColumnsesField;
            }
            set {
                this.BranchColumnsesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetGroupColumnsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupContentAggregationsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetGroupContentAggregationsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentAggregationsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.Dictionary<Torvivia.WindowsClient.TorviviaServiceReference.ColumnAggregationType, Torvivia.WindowsClient.TorviviaServiceReference.TorviviaProperty[]> AggregationsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentAggregationsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<Torvivia.WindowsClient.TorviviaServiceReference.ColumnAggregationType, Torvivia.WindowsClient.TorviviaServiceReference.TorviviaProperty[]> Aggregations {
            get {
                return this.AggregationsField;
            }
            set {
                this.AggregationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentAggregationsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupContentCountResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetGroupContentCountResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentCountResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentCountResult ResultField;
        
        private long TotalCountField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentCountResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long TotalCount {
            get {
                return this.TotalCountField;
            }
            set {
                this.TotalCountField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupContentResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetGroupContentResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent[] ContentsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentResult ResultField;
        
        private long TotalCountField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent[] Contents {
            get {
                return this.ContentsField;
            }
            set {
                this.ContentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetGroupContentResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long TotalCount {
            get {
                return this.TotalCountField;
            }
            set {
                this.TotalCountField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupEmailsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetGroupEmailsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetGroupEmailsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.Dictionary<System.Guid, Torvivia.WindowsClient.TorviviaServiceReference.GroupEmail[]> GroupEmailsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetGroupEmailsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<System.Guid, Torvivia.WindowsClient.TorviviaServiceReference.GroupEmail[]> GroupEmails {
            get {
                return this.GroupEmailsField;
            }
            set {
                this.GroupEmailsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetGroupEmailsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetGroupResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetGroupResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaGroup GroupField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetGroupResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaGroup Group {
            get {
                return this.GroupField;
            }
            set {
                this.GroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetGroupResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetGroupsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetGroupsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaGroup[] GroupsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetGroupsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaGroup[] Groups {
            get {
                return this.GroupsField;
            }
            set {
                this.GroupsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetGroupsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetImageConversionResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetImageConversionResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetImageConversionResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ImageConversion ImageConversionField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetImageConversionResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ImageConversion ImageConversion {
            get {
                return this.ImageConversionField;
            }
            set {
                this.ImageConversionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetImageConversionResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetImageConversionsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetImageConversionsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetImageConversionsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ImageConversion[] ConversionsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetImageConversionsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ImageConversion[] Conversions {
            get {
                return this.ConversionsField;
            }
            set {
                this.ConversionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetImageConversionsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetInputSetsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetInputSetsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetInputSetsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private GarleVia.InputSet[][] InputSetsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetInputSetsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.InputSet[][] InputSets {
            get {
                return this.InputSetsField;
            }
            set {
                this.InputSetsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetInputSetsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLastEditedContentsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetLastEditedContentsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetLastEditedContentsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ContentInfo[] ContentInfosField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetLastEditedContentsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ContentInfo[] ContentInfos {
            get {
                return this.ContentInfosField;
            }
            set {
                this.ContentInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetLastEditedContentsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLogonStatusResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetLogonStatusResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetLogonStatusResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid[] NotSynchronizedContentsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetLogonStatusResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] NotSynchronizedContents {
            get {
                return this.NotSynchronizedContentsField;
            }
            set {
                this.NotSynchronizedContentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetLogonStatusResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetContentAggregationsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetMagnetContentAggregationsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentAggregationsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.Dictionary<Torvivia.WindowsClient.TorviviaServiceReference.ColumnAggregationType, Torvivia.WindowsClient.TorviviaServiceReference.TorviviaProperty[]> AggregationsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentAggregationsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<Torvivia.WindowsClient.TorviviaServiceReference.ColumnAggregationType, Torvivia.WindowsClient.TorviviaServiceReference.TorviviaProperty[]> Aggregations {
            get {
                return this.AggregationsField;
            }
            set {
                this.AggregationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentAggregationsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetContentCountResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetMagnetContentCountResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentCountResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentCountResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentCountResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetContentResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetMagnetContentResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent[] ContentsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentResult ResultField;
        
        private long TotalCountField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent[] Contents {
            get {
                return this.ContentsField;
            }
            set {
                this.ContentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetContentResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long TotalCount {
            get {
                return this.TotalCountField;
            }
            set {
                this.TotalCountField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetInfosResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetMagnetInfosResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetInfosResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.MagnetInfo[] MagnetInfosField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetInfosResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.MagnetInfo[] MagnetInfos {
            get {
                return this.MagnetInfosField;
            }
            set {
                this.MagnetInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetInfosResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetWithParentsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetMagnetWithParentsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetWithParentsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaMagnet[] MagnetsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetWithParentsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaMagnet[] Magnets {
            get {
                return this.MagnetsField;
            }
            set {
                this.MagnetsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetWithParentsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetsByIdsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetMagnetsByIdsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetsByIdsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaMagnet[] MagnetsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetsByIdsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaMagnet[] Magnets {
            get {
                return this.MagnetsField;
            }
            set {
                this.MagnetsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetsByIdsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetMagnetsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaMagnet[] MagnetsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaMagnet[] Magnets {
            get {
                return this.MagnetsField;
            }
            set {
                this.MagnetsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMagnetsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMessageResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetMessageResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetMessageResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.MessageComment[] CommentsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaMessage MessageField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetMessageResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.MessageComment[] Comments {
            get {
                return this.CommentsField;
            }
            set {
                this.CommentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaMessage Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMessageResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMessagesResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetMessagesResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetMessagesResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaMessage[] MessagesField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetMessagesResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaMessage[] Messages {
            get {
                return this.MessagesField;
            }
            set {
                this.MessagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetMessagesResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetNewestContentsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetNewestContentsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetNewestContentsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ContentInfo[] ContentInfosField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetNewestContentsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ContentInfo[] ContentInfos {
            get {
                return this.ContentInfosField;
            }
            set {
                this.ContentInfosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetNewestContentsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetNextMagnetContentResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetNextMagnetContentResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetNextMagnetContentResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent ContentField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetNextMagnetContentResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent Content {
            get {
                return this.ContentField;
            }
            set {
                this.ContentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetNextMagnetContentResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPDFConversionResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetPDFConversionResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetPDFConversionResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.PDFConversionStatus ConversionStatusField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetPDFConversionResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.PDFConversionStatus ConversionStatus {
            get {
                return this.ConversionStatusField;
            }
            set {
                this.ConversionStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPDFConversionResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPDFConversionsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetPDFConversionsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetPDFConversionsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.PDFConversion[] ConversionsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetPDFConversionsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.PDFConversion[] Conversions {
            get {
                return this.ConversionsField;
            }
            set {
                this.ConversionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPDFConversionsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPasswordPolicyResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetPasswordPolicyResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetPasswordPolicyResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.PasswordPolicy PasswordPolicyField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetPasswordPolicyResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.PasswordPolicy PasswordPolicy {
            get {
                return this.PasswordPolicyField;
            }
            set {
                this.PasswordPolicyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPasswordPolicyResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPrinterDriverResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetPrinterDriverResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetPrinterDriverResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private byte[] PrinterDriverPackageField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetPrinterDriverResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] PrinterDriverPackage {
            get {
                return this.PrinterDriverPackageField;
            }
            set {
                this.PrinterDriverPackageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPrinterDriverResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductChangesResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetProductChangesResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetProductChangesResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ProductChange[] ChangesField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetProductChangesResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ProductChange[] Changes {
            get {
                return this.ChangesField;
            }
            set {
                this.ChangesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetProductChangesResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPropertyDefinitionReferencesResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetPropertyDefinitionReferencesResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionReferencesResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.Dictionary<System.Guid, Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinitionReferences> ReferencesesField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionReferencesResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<System.Guid, Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinitionReferences> Referenceses {
            get {
                return this.ReferencesesField;
            }
            set {
                this.ReferencesesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionReferencesResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPropertyDefinitionResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetPropertyDefinitionResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition DefinitionField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition Definition {
            get {
                return this.DefinitionField;
            }
            set {
                this.DefinitionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPropertyGroupsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetPropertyGroupsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyGroupsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.PropertyGroup[] PropertyGroupsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyGroupsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.PropertyGroup[] PropertyGroups {
            get {
                return this.PropertyGroupsField;
            }
            set {
                this.PropertyGroupsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyGroupsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetReferencesResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetReferencesResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetReferencesResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.MagnetAttachment[] AttachingMagnetsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ContentAssignment[] ContentReferencesField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetReferencesResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.MagnetAttachment[] AttachingMagnets {
            get {
                return this.AttachingMagnetsField;
            }
            set {
                this.AttachingMagnetsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ContentAssignment[] ContentReferences {
            get {
                return this.ContentReferencesField;
            }
            set {
                this.ContentReferencesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetReferencesResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSearchQueriesResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetSearchQueriesResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetSearchQueriesResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetSearchQueriesResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaSearchQuery[] SearchQueriesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetSearchQueriesResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaSearchQuery[] SearchQueries {
            get {
                return this.SearchQueriesField;
            }
            set {
                this.SearchQueriesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSearchResultContentIdsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetSearchResultContentIdsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultContentIdsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid[] ContentIdsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultContentIdsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultContentIdsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSearchResultsAggregationsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetSearchResultsAggregationsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultsAggregationsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.Generic.Dictionary<Torvivia.WindowsClient.TorviviaServiceReference.ColumnAggregationType, Torvivia.WindowsClient.TorviviaServiceReference.TorviviaProperty[]> AggregationsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultsAggregationsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<Torvivia.WindowsClient.TorviviaServiceReference.ColumnAggregationType, Torvivia.WindowsClient.TorviviaServiceReference.TorviviaProperty[]> Aggregations {
            get {
                return this.AggregationsField;
            }
            set {
                this.AggregationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultsAggregationsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSearchResultsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetSearchResultsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent[] FoundContentField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent[] FoundContent {
            get {
                return this.FoundContentField;
            }
            set {
                this.FoundContentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetSearchResultsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSelectionValueNodeResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetSelectionValueNodeResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetSelectionValueNodeResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetSelectionValueNodeResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetSelectionValueNodeResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetServerInfoResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetServerInfoResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetServerInfoResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetServerInfoResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaServerInfo ServerInfoField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetServerInfoResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaServerInfo ServerInfo {
            get {
                return this.ServerInfoField;
            }
            set {
                this.ServerInfoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetServerStateResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetServerStateResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetServerStateResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private long EstimatedTimeField;
        
        private int JobCountField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetServerStateResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long EstimatedTime {
            get {
                return this.EstimatedTimeField;
            }
            set {
                this.EstimatedTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int JobCount {
            get {
                return this.JobCountField;
            }
            set {
                this.JobCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetServerStateResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSettingsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetSettingsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetSettingsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetSettingsResult ResultField;
        
        private string WebLinksBaseUrlField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetSettingsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string WebLinksBaseUrl {
            get {
                return this.WebLinksBaseUrlField;
            }
            set {
                this.WebLinksBaseUrlField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampActionsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetStampActionsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetStampActionsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.StampAction[] ActionsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetStampActionsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.StampAction[] Actions {
            get {
                return this.ActionsField;
            }
            set {
                this.ActionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetStampActionsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampFieldsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetStampFieldsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetStampFieldsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetStampFieldsResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.StampField[] StampFieldsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetStampFieldsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.StampField[] StampFields {
            get {
                return this.StampFieldsField;
            }
            set {
                this.StampFieldsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampImageResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetStampImageResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetStampImageResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.NotStamped[] NotStampedContentIdsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetStampImageResult ResultField;
        
        private byte[] StampImageField;
        
        private byte XField;
        
        private byte YField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.NotStamped[] NotStampedContentIds {
            get {
                return this.NotStampedContentIdsField;
            }
            set {
                this.NotStampedContentIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetStampImageResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] StampImage {
            get {
                return this.StampImageField;
            }
            set {
                this.StampImageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte X {
            get {
                return this.XField;
            }
            set {
                this.XField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte Y {
            get {
                return this.YField;
            }
            set {
                this.YField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampReferencesResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetStampReferencesResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetStampReferencesResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.StampReferences ReferencesField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetStampReferencesResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.StampReferences References {
            get {
                return this.ReferencesField;
            }
            set {
                this.ReferencesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetStampReferencesResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampsByIdsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetStampsByIdsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetStampsByIdsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetStampsByIdsResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaStamp[] StampsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetStampsByIdsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaStamp[] Stamps {
            get {
                return this.StampsField;
            }
            set {
                this.StampsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetStampsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetStampsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetStampsResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaStamp[] StampsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetStampsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaStamp[] Stamps {
            get {
                return this.StampsField;
            }
            set {
                this.StampsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSystemMessageResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetSystemMessageResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetSystemMessageResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetSystemMessageResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetSystemMessageResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTemplateTextResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetTemplateTextResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetTemplateTextResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private byte[] CompressedTemplateTextField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetTemplateTextResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] CompressedTemplateText {
            get {
                return this.CompressedTemplateTextField;
            }
            set {
                this.CompressedTemplateTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetTemplateTextResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTextExtractionResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetTextExtractionResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetTextExtractionResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetTextExtractionResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TextExtraction TextExtractionField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetTextExtractionResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TextExtraction TextExtraction {
            get {
                return this.TextExtractionField;
            }
            set {
                this.TextExtractionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTextPropertyValuesResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetTextPropertyValuesResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetTextPropertyValuesResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetTextPropertyValuesResult ResultField;
        
        private System.Collections.Generic.Dictionary<System.Guid, string[]> TextValuesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetTextPropertyValuesResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<System.Guid, string[]> TextValues {
            get {
                return this.TextValuesField;
            }
            set {
                this.TextValuesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTokenResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetTokenResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetTokenResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetTokenResult ResultField;
        
        private string TokenField;
        
        private System.Guid UserIdField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetTokenResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Token {
            get {
                return this.TokenField;
            }
            set {
                this.TokenField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid UserId {
            get {
                return this.UserIdField;
            }
            set {
                this.UserIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTorviviaContentByIdResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetTorviviaContentByIdResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetTorviviaContentByIdResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent ContentField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetTorviviaContentByIdResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent Content {
            get {
                return this.ContentField;
            }
            set {
                this.ContentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetTorviviaContentByIdResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetUserSettingsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetUserSettingsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetUserSettingsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private GarleVia.MessageFilters[] MessageFiltersField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetUserSettingsResult ResultField;
        
        private System.Nullable<GarleVia.HotKey> SearchHotKeyField;
        
        private System.Nullable<GarleVia.HotKeyModifier> SearchHotKeyModifierField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.MessageFilters[] MessageFilters {
            get {
                return this.MessageFiltersField;
            }
            set {
                this.MessageFiltersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetUserSettingsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<GarleVia.HotKey> SearchHotKey {
            get {
                return this.SearchHotKeyField;
            }
            set {
                this.SearchHotKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<GarleVia.HotKeyModifier> SearchHotKeyModifier {
            get {
                return this.SearchHotKeyModifierField;
            }
            set {
                this.SearchHotKeyModifierField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetVersionInfosResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetVersionInfosResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetVersionInfosResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetVersionInfosResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.VersionInfo[] VersionsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetVersionInfosResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.VersionInfo[] Versions {
            get {
                return this.VersionsField;
            }
            set {
                this.VersionsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetVersionResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetVersionResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetVersionResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent ContentField;
        
        private string NameField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetVersionResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent Content {
            get {
                return this.ContentField;
            }
            set {
                this.ContentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetVersionResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetVisualStampDefsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetVisualStampDefsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetVisualStampDefsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetVisualStampDefsResult ResultField;
        
        private System.Collections.Generic.Dictionary<System.Guid, GarleVia.TorviviaVisualStampDef> VisualStampDefsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetVisualStampDefsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<System.Guid, GarleVia.TorviviaVisualStampDef> VisualStampDefs {
            get {
                return this.VisualStampDefsField;
            }
            set {
                this.VisualStampDefsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetWebLinksToContentResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetWebLinksToContentResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetWebLinksToContentResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetWebLinksToContentResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaWebLink[] WebLinksField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetWebLinksToContentResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaWebLink[] WebLinks {
            get {
                return this.WebLinksField;
            }
            set {
                this.WebLinksField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetWindowsClientResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetWindowsClientResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.GetWindowsClientResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetWindowsClientResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetWindowsClientResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="HasLogOffRequestResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct HasLogOffRequestResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.HasLogOffRequestResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.HasLogOffRequestResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.HasLogOffRequestResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InviteResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct InviteResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.InviteResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.InviteResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.InviteResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="IsPasswordChangeNecessaryResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct IsPasswordChangeNecessaryResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.IsPasswordChangeNecessaryResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.IsPasswordChangeNecessaryResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.IsPasswordChangeNecessaryResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="IsSubscribedResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct IsSubscribedResponse : System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool IsSubscribedField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaEventServiceResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IsSubscribed {
            get {
                return this.IsSubscribedField;
            }
            set {
                this.IsSubscribedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaEventServiceResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadLayerImageStreamResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct LoadLayerImageStreamResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.LoadLayerImageStreamResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private byte[] BufferField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.LoadLayerImageStreamResult ResultField;
        
        private System.Guid StreamIdField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] Buffer {
            get {
                return this.BufferField;
            }
            set {
                this.BufferField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.LoadLayerImageStreamResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StreamId {
            get {
                return this.StreamIdField;
            }
            set {
                this.StreamIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadPDFStreamResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct LoadPDFStreamResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.LoadPDFStreamResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private byte[] BufferField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.LoadPDFStreamResult ResultField;
        
        private System.Guid StreamIdField;
        
        private int TotalPackagesField;
        
        private bool WithAnnotationsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] Buffer {
            get {
                return this.BufferField;
            }
            set {
                this.BufferField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.LoadPDFStreamResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StreamId {
            get {
                return this.StreamIdField;
            }
            set {
                this.StreamIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int TotalPackages {
            get {
                return this.TotalPackagesField;
            }
            set {
                this.TotalPackagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool WithAnnotations {
            get {
                return this.WithAnnotationsField;
            }
            set {
                this.WithAnnotationsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadPreviewImageStreamResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct LoadPreviewImageStreamResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.LoadPreviewImageStreamResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private byte[] BufferField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.LoadPreviewImageStreamResult ResultField;
        
        private System.Guid StreamIdField;
        
        private int TotalPackagesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] Buffer {
            get {
                return this.BufferField;
            }
            set {
                this.BufferField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.LoadPreviewImageStreamResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StreamId {
            get {
                return this.StreamIdField;
            }
            set {
                this.StreamIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int TotalPackages {
            get {
                return this.TotalPackagesField;
            }
            set {
                this.TotalPackagesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadStreamResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct LoadStreamResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.LoadStreamResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private byte[] BufferField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.LoadStreamResult ResultField;
        
        private System.Guid StreamIdField;
        
        private int TotalPackagesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] Buffer {
            get {
                return this.BufferField;
            }
            set {
                this.BufferField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.LoadStreamResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StreamId {
            get {
                return this.StreamIdField;
            }
            set {
                this.StreamIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int TotalPackages {
            get {
                return this.TotalPackagesField;
            }
            set {
                this.TotalPackagesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadStreamToDownloadTicketResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct LoadStreamToDownloadTicketResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.LoadStreamToDownloadTicketResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private byte[] BufferField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.LoadStreamToDownloadTicketResult ResultField;
        
        private System.Guid StreamIdField;
        
        private int TotalPackagesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] Buffer {
            get {
                return this.BufferField;
            }
            set {
                this.BufferField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.LoadStreamToDownloadTicketResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StreamId {
            get {
                return this.StreamIdField;
            }
            set {
                this.StreamIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int TotalPackages {
            get {
                return this.TotalPackagesField;
            }
            set {
                this.TotalPackagesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogOffOtherInstanceResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct LogOffOtherInstanceResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.LogOffOtherInstanceResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.LogOffOtherInstanceResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.LogOffOtherInstanceResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogOffResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct LogOffResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.LogOffResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.LogOffResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.LogOffResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MergeContentsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct MergeContentsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.MergeContentsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.MergeContentsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.MergeContentsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MovePropDefsToPropGroupResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct MovePropDefsToPropGroupResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.MovePropDefsToPropGroupResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.MovePropDefsToPropGroupResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.MovePropDefsToPropGroupResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PingResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct PingResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.PingResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.PingResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.PingResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReadSystemMessageResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct ReadSystemMessageResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.ReadSystemMessageResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ReadSystemMessageResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ReadSystemMessageResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RedeemCouponResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct RedeemCouponResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.RedeemCouponResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private long LeftContingentField;
        
        private long NewCapacityField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.RedeemCouponResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long LeftContingent {
            get {
                return this.LeftContingentField;
            }
            set {
                this.LeftContingentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long NewCapacity {
            get {
                return this.NewCapacityField;
            }
            set {
                this.NewCapacityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.RedeemCouponResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RegisterUserDeviceResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct RegisterUserDeviceResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.RegisterUserDeviceResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.RegisterUserDeviceResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.RegisterUserDeviceResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveContentsWithMissingFileResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct RemoveContentsWithMissingFileResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.RemoveContentsWithMissingFileResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.RemoveContentsWithMissingFileResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.RemoveContentsWithMissingFileResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemovePropertyDefinitionResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct RemovePropertyDefinitionResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.RemovePropertyDefinitionResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.RemovePropertyDefinitionResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.RemovePropertyDefinitionResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemovePropertyGroupResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct RemovePropertyGroupResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.RemovePropertyGroupResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.RemovePropertyGroupResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.RemovePropertyGroupResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveUserFromGroupResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct RemoveUserFromGroupResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.RemoveUserFromGroupResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.RemoveUserFromGroupResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.RemoveUserFromGroupResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResetPasswordResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct ResetPasswordResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.ResetPasswordResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ResetPasswordResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ResetPasswordResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RestoreAllContentsOfGroupResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct RestoreAllContentsOfGroupResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.RestoreAllContentsOfGroupResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.RestoreAllContentsOfGroupResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.RestoreAllContentsOfGroupResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RestoreContentVersionResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct RestoreContentVersionResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.RestoreContentVersionResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.RestoreContentVersionResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.RestoreContentVersionResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RevertCheckOutResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct RevertCheckOutResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.RevertCheckOutResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid[] NotRevertedContentIdsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.RevertCheckOutResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] NotRevertedContentIds {
            get {
                return this.NotRevertedContentIdsField;
            }
            set {
                this.NotRevertedContentIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.RevertCheckOutResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveAnnotationsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SaveAnnotationsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SaveAnnotationsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SaveAnnotationsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SaveAnnotationsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveFieldImportDefinitionsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SaveFieldImportDefinitionsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SaveFieldImportDefinitionsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SaveFieldImportDefinitionsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SaveFieldImportDefinitionsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveStreamResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SaveStreamResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SaveStreamResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SaveStreamResult ResultField;
        
        private System.Guid StreamIdField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SaveStreamResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StreamId {
            get {
                return this.StreamIdField;
            }
            set {
                this.StreamIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchContentResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SearchContentResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SearchContentResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent[] FoundContentField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SearchContentResult ResultField;
        
        private long TotalResultsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent[] FoundContent {
            get {
                return this.FoundContentField;
            }
            set {
                this.FoundContentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SearchContentResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long TotalResults {
            get {
                return this.TotalResultsField;
            }
            set {
                this.TotalResultsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SendNewMessageResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SendNewMessageResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SendNewMessageResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid MessageIdField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SendNewMessageResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid MessageId {
            get {
                return this.MessageIdField;
            }
            set {
                this.MessageIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SendNewMessageResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetAllowDuplicatedContentResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetAllowDuplicatedContentResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetAllowDuplicatedContentResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetAllowDuplicatedContentResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetAllowDuplicatedContentResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetAllowServersideImportResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetAllowServersideImportResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetAllowServersideImportResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetAllowServersideImportResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetAllowServersideImportResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetBranchColumnsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetBranchColumnsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetBranchColumnsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetBranchColumnsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetBranchColumnsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetClickFinderFieldResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetClickFinderFieldResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetClickFinderFieldResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetClickFinderFieldResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetClickFinderFieldResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetClientInstanceResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetClientInstanceResponse : System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetContentAssignmentResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetContentAssignmentResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetContentAssignmentResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetContentAssignmentResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetContentAssignmentResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetDocumentsSyncStateResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetDocumentsSyncStateResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetDocumentsSyncStateResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid[] NotChangedField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetDocumentsSyncStateResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] NotChanged {
            get {
                return this.NotChangedField;
            }
            set {
                this.NotChangedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetDocumentsSyncStateResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetFavoritesResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetFavoritesResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetFavoritesResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid[] IgnoredIdsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetFavoritesResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] IgnoredIds {
            get {
                return this.IgnoredIdsField;
            }
            set {
                this.IgnoredIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetFavoritesResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetGroupEmailAttachmentBlackListResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetGroupEmailAttachmentBlackListResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetGroupEmailAttachmentBlackListResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetGroupEmailAttachmentBlackListResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetGroupEmailAttachmentBlackListResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetGroupEmailAttachmentWhiteListResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetGroupEmailAttachmentWhiteListResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetGroupEmailAttachmentWhiteListResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetGroupEmailAttachmentWhiteListResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetGroupEmailAttachmentWhiteListResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetIconResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetIconResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetIconResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetIconResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetIconResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetImageRotationResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetImageRotationResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetImageRotationResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetImageRotationResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetImageRotationResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetImportBehaviourResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetImportBehaviourResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetImportBehaviourResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetImportBehaviourResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetImportBehaviourResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetLanguageResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetLanguageResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetLanguageResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetLanguageResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetLanguageResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetMessageFiltersResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetMessageFiltersResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetMessageFiltersResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetMessageFiltersResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetMessageFiltersResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetNameResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetNameResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetNameResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetNameResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetNameResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetPasswordResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetPasswordResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetPasswordResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetPasswordResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetPasswordResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetPlaceholderBehaviorResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetPlaceholderBehaviorResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetPlaceholderBehaviorResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetPlaceholderBehaviorResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetPlaceholderBehaviorResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetUserSettingsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetUserSettingsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetUserSettingsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetUserSettingsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetUserSettingsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetUserStateResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetUserStateResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetUserStateResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetUserStateResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetUserStateResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetVersioningTypeResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SetVersioningTypeResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SetVersioningTypeResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SetVersioningTypeResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetVersioningTypeResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StampContentsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct StampContentsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.StampContentsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.NotStamped[] NotStampedContentIdsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.StampContentsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.NotStamped[] NotStampedContentIds {
            get {
                return this.NotStampedContentIdsField;
            }
            set {
                this.NotStampedContentIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.StampContentsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SubscriptionResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SubscriptionResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.SubscriptionResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SubscriptionResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SubscriptionResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TrashContentsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct TrashContentsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.TrashContentsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TrashContentsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TrashContentsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateConditionResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateConditionResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateConditionResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateConditionResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateConditionResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateContentArchiveResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateContentArchiveResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentArchiveResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentArchiveResult ResultField;
        
        private System.Collections.Generic.Dictionary<System.Guid, Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentArchiveResult> SingleResultsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentArchiveResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<System.Guid, Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentArchiveResult> SingleResults {
            get {
                return this.SingleResultsField;
            }
            set {
                this.SingleResultsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateContentPropertiesResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateContentPropertiesResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentPropertiesResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentPropertiesResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentPropertiesResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateContentStreamResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateContentStreamResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentStreamResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentStreamResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateContentStreamResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateDateTimePropertyResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateDateTimePropertyResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateDateTimePropertyResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateDateTimePropertyResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateDateTimePropertyResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateEmailImportBehaviourResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateEmailImportBehaviourResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateEmailImportBehaviourResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateEmailImportBehaviourResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateEmailImportBehaviourResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateEmailImportTypeResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateEmailImportTypeResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateEmailImportTypeResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateEmailImportTypeResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateEmailImportTypeResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateGroupArchiveResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateGroupArchiveResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateGroupArchiveResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateGroupArchiveResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateGroupArchiveResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateGroupEmailsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateGroupEmailsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateGroupEmailsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateGroupEmailsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateGroupEmailsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateInputSupportSettingsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateInputSupportSettingsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateInputSupportSettingsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateInputSupportSettingsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateInputSupportSettingsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateLongPropertyResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateLongPropertyResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateLongPropertyResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateLongPropertyResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateLongPropertyResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdatePropertyDefinitionResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdatePropertyDefinitionResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdatePropertyDefinitionResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition PropertyDefinitionField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdatePropertyDefinitionResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition PropertyDefinition {
            get {
                return this.PropertyDefinitionField;
            }
            set {
                this.PropertyDefinitionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdatePropertyDefinitionResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdatePropertyGroupResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdatePropertyGroupResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdatePropertyGroupResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdatePropertyGroupResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdatePropertyGroupResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateSelectionPropertyResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateSelectionPropertyResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateSelectionPropertyResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateSelectionPropertyResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateSelectionPropertyResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateSingleLineTextPropertyResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateSingleLineTextPropertyResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateSingleLineTextPropertyResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateSingleLineTextPropertyResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateSingleLineTextPropertyResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateStampResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateStampResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateStampResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateStampResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateStampResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateTemplateTypeResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateTemplateTypeResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateTemplateTypeResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateTemplateTypeResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateTemplateTypeResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateUserEmailSettingsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateUserEmailSettingsResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateUserEmailSettingsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateUserEmailSettingsResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateUserEmailSettingsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateVisualStampDefResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct UpdateVisualStampDefResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<Torvivia.WindowsClient.TorviviaServiceReference.UpdateVisualStampDefResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UpdateVisualStampDefResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UpdateVisualStampDefResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
}
