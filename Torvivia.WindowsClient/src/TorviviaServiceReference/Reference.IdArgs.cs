namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPDFConversionsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetPDFConversionsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] ContentIdsField;
        
        public GetPDFConversionsArg(params System.Guid[] contentIds)
        {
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPropertyDefinitionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetPropertyDefinitionArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid PropDefIdField;
        
        public GetPropertyDefinitionArg(System.Guid propDefId)
        {
			this.PropDefIdField = propDefId;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid PropDefId {
            get {
                return this.PropDefIdField;
            }
            set {
                this.PropDefIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPropertyGroupsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetPropertyGroupsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] GroupIdsField;
        
        public GetPropertyGroupsArg(params System.Guid[] groupIds)
        {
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetReferencesArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetReferencesArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        public GetReferencesArg(System.Guid contentId)
        {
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetStampsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        public GetStampsArg(System.Guid groupId)
        {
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampsByIdsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetStampsByIdsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] StampIdsField;
        
        public GetStampsByIdsArg(params System.Guid[] stampIds)
        {
			this.StampIdsField = stampIds;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] StampIds {
            get {
                return this.StampIdsField;
            }
            set {
                this.StampIdsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetVersionInfosArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetVersionInfosArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        public GetVersionInfosArg(System.Guid contentId)
        {
			this.ContentIdField = contentId;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetVisualStampDefsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetVisualStampDefsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] StampIdsField;
        
        public GetVisualStampDefsArg(params System.Guid[] stampIds)
        {
			this.StampIdsField = stampIds;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] StampIds {
            get {
                return this.StampIdsField;
            }
            set {
                this.StampIdsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RestoreAllContentsOfGroupArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class RestoreAllContentsOfGroupArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid GroupIdField;

        public RestoreAllContentsOfGroupArg()
        {
        }

        public RestoreAllContentsOfGroupArg(System.Guid groupId)
        {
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RestoreContentsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class RestoreContentsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] ContentIdsField;
        
        public RestoreContentsArg(params System.Guid[] contentIds)
        {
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RevertCheckOutArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class RevertCheckOutArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] ContentIdsField;
        
        public RevertCheckOutArg(params System.Guid[] contentIds)
        {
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
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TrashContentsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class TrashContentsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] ContentIdsField;
        
        public TrashContentsArg(params System.Guid[] contentIds)
        {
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
}
