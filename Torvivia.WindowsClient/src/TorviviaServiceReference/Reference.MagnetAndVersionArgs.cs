namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class GetMagnetsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private System.Nullable<System.Guid> ParentMagnetIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ParentMagnetId {
            get {
                return this.ParentMagnetIdField;
            }
            set {
                this.ParentMagnetIdField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveFieldImportDefinitionsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class SaveFieldImportDefinitionsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.FieldImportDefinition[] FieldImportDefinitionsField;
        
        private System.Guid GroupIdField;
        
        private System.Guid PropDefIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.FieldImportDefinition[] FieldImportDefinitions {
            get {
                return this.FieldImportDefinitionsField;
            }
            set {
                this.FieldImportDefinitionsField = value;
            }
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTextExtractionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class GetTextExtractionArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private int PageNoField;
        
        private int VersionField;
        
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
        public int PageNo {
            get {
                return this.PageNoField;
            }
            set {
                this.PageNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPropertyDefinitionsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class GetPropertyDefinitionsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionsFilter FilterField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionsFilter Filter {
            get {
                return this.FilterField;
            }
            set {
                this.FilterField = value;
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateConditionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class UpdateConditionArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid MagnetIdField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.Condition NewConditionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid MagnetId {
            get {
                return this.MagnetIdField;
            }
            set {
                this.MagnetIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.Condition NewCondition {
            get {
                return this.NewConditionField;
            }
            set {
                this.NewConditionField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTorviviaContentByIdArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class GetTorviviaContentByIdArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid IdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteMagnetArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class DeleteMagnetArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid MagnetIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid MagnetId {
            get {
                return this.MagnetIdField;
            }
            set {
                this.MagnetIdField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveUserFromGroupArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class RemoveUserFromGroupArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private System.Guid UserIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteStampActionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class DeleteStampActionArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid StampActionIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StampActionId {
            get {
                return this.StampActionIdField;
            }
            set {
                this.StampActionIdField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPDFConversionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class GetPDFConversionArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private int FileVersionField;
        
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadPDFStreamArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class LoadPDFStreamArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private System.Guid StreamIdField;
        
        private int VersionField;
        
        private bool WithAnnotationsField;
        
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
        public System.Guid StreamId {
            get {
                return this.StreamIdField;
            }
            set {
                this.StreamIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool WithAnnotations {
            get {
                return this.WithAnnotationsField;
            }
            set {
                this.WithAnnotationsField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetImageConversionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class GetImageConversionArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private int VersionField;
        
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
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadPreviewImageStreamArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class LoadPreviewImageStreamArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private int FileVersionField;
        
        private int PageNoField;
        
        private int SizeField;
        
        private System.Guid StreamIdField;
        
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
        public int FileVersion {
            get {
                return this.FileVersionField;
            }
            set {
                this.FileVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int PageNo {
            get {
                return this.PageNoField;
            }
            set {
                this.PageNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Size {
            get {
                return this.SizeField;
            }
            set {
                this.SizeField = value;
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AddPropertyDefinitionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class AddPropertyDefinitionArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition PropertyDefinitionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition PropertyDefinition {
            get {
                return this.PropertyDefinitionField;
            }
            set {
                this.PropertyDefinitionField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ApplyNewVersionsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ApplyNewVersionsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private bool CheckInField;
        
        private System.Guid[] ContentIdsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool CheckIn {
            get {
                return this.CheckInField;
            }
            set {
                this.CheckInField = value;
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
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SetDocumentsSyncStateArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class SetDocumentsSyncStateArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SyncState[] DocumentsSyncStateField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SyncState[] DocumentsSyncState {
            get {
                return this.DocumentsSyncStateField;
            }
            set {
                this.DocumentsSyncStateField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupContentCountArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class GetGroupContentCountArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.MagnetAffinity IgnoreMagnetAffinityField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.VisibilityStatus VisibilityStatusField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.MagnetAffinity IgnoreMagnetAffinity {
            get {
                return this.IgnoreMagnetAffinityField;
            }
            set {
                this.IgnoreMagnetAffinityField = value;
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SetVersioningTypeArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class SetVersioningTypeArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid IdField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.VersioningType NewVersioningTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.VersioningType NewVersioningType {
            get {
                return this.NewVersioningTypeField;
            }
            set {
                this.NewVersioningTypeField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetVersionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class GetVersionArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private int VersionField;
        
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
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RestoreContentVersionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class RestoreContentVersionArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private int VersionField;
        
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
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampFieldsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class GetStampFieldsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid StampIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StampId {
            get {
                return this.StampIdField;
            }
            set {
                this.StampIdField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampActionsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class GetStampActionsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid StampIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StampId {
            get {
                return this.StampIdField;
            }
            set {
                this.StampIdField = value;
            }
        }
    }
}
