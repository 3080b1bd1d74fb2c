namespace TormeNo.TorviviaServiceReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteStampActionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class DeleteStampActionArg : AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private System.Guid StampActionIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                if ((this.GroupIdField.Equals(value) != true)) {
                    this.GroupIdField = value;
                    this.RaisePropertyChanged("GroupId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StampActionId {
            get {
                return this.StampActionIdField;
            }
            set {
                if ((this.StampActionIdField.Equals(value) != true)) {
                    this.StampActionIdField = value;
                    this.RaisePropertyChanged("StampActionId");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPDFConversionsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetPDFConversionsArg : AuthenticatedArg {
        
        private System.Guid[] ContentIdsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ContentIds {
            get {
                return this.ContentIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.ContentIdsField, value) != true)) {
                    this.ContentIdsField = value;
                    this.RaisePropertyChanged("ContentIds");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPDFConversionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetPDFConversionArg : AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FileVersionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                if ((this.ContentIdField.Equals(value) != true)) {
                    this.ContentIdField = value;
                    this.RaisePropertyChanged("ContentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FileVersion {
            get {
                return this.FileVersionField;
            }
            set {
                if ((this.FileVersionField.Equals(value) != true)) {
                    this.FileVersionField = value;
                    this.RaisePropertyChanged("FileVersion");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadPDFStreamArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class LoadPDFStreamArg : AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private System.Guid StreamIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool WithAnnotationsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                if ((this.ContentIdField.Equals(value) != true)) {
                    this.ContentIdField = value;
                    this.RaisePropertyChanged("ContentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StreamId {
            get {
                return this.StreamIdField;
            }
            set {
                if ((this.StreamIdField.Equals(value) != true)) {
                    this.StreamIdField = value;
                    this.RaisePropertyChanged("StreamId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                if ((this.VersionField.Equals(value) != true)) {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool WithAnnotations {
            get {
                return this.WithAnnotationsField;
            }
            set {
                if ((this.WithAnnotationsField.Equals(value) != true)) {
                    this.WithAnnotationsField = value;
                    this.RaisePropertyChanged("WithAnnotations");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetImageConversionsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetImageConversionsArg : AuthenticatedArg {
        
        private System.Guid[] ContentIdsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ContentIds {
            get {
                return this.ContentIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.ContentIdsField, value) != true)) {
                    this.ContentIdsField = value;
                    this.RaisePropertyChanged("ContentIds");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetImageConversionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetImageConversionArg : AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VersionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                if ((this.ContentIdField.Equals(value) != true)) {
                    this.ContentIdField = value;
                    this.RaisePropertyChanged("ContentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                if ((this.VersionField.Equals(value) != true)) {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadPreviewImageStreamArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class LoadPreviewImageStreamArg : AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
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
                if ((this.ContentIdField.Equals(value) != true)) {
                    this.ContentIdField = value;
                    this.RaisePropertyChanged("ContentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int FileVersion {
            get {
                return this.FileVersionField;
            }
            set {
                if ((this.FileVersionField.Equals(value) != true)) {
                    this.FileVersionField = value;
                    this.RaisePropertyChanged("FileVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int PageNo {
            get {
                return this.PageNoField;
            }
            set {
                if ((this.PageNoField.Equals(value) != true)) {
                    this.PageNoField = value;
                    this.RaisePropertyChanged("PageNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Size {
            get {
                return this.SizeField;
            }
            set {
                if ((this.SizeField.Equals(value) != true)) {
                    this.SizeField = value;
                    this.RaisePropertyChanged("Size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StreamId {
            get {
                return this.StreamIdField;
            }
            set {
                if ((this.StreamIdField.Equals(value) != true)) {
                    this.StreamIdField = value;
                    this.RaisePropertyChanged("StreamId");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddPropertyDefinitionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class AddPropertyDefinitionArg : AuthenticatedArg {
        
        private PropertyDefinition PropertyDefinitionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public PropertyDefinition PropertyDefinition {
            get {
                return this.PropertyDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.PropertyDefinitionField, value) != true)) {
                    this.PropertyDefinitionField = value;
                    this.RaisePropertyChanged("PropertyDefinition");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckOutContentsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class CheckOutContentsArg : AuthenticatedArg {
        
        private System.Guid[] ContentIdsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ContentIds {
            get {
                return this.ContentIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.ContentIdsField, value) != true)) {
                    this.ContentIdsField = value;
                    this.RaisePropertyChanged("ContentIds");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ApplyNewVersionsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class ApplyNewVersionsArg : AuthenticatedArg {
        
        private bool CheckInField;
        
        private System.Guid[] ContentIdsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool CheckIn {
            get {
                return this.CheckInField;
            }
            set {
                if ((this.CheckInField.Equals(value) != true)) {
                    this.CheckInField = value;
                    this.RaisePropertyChanged("CheckIn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ContentIds {
            get {
                return this.ContentIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.ContentIdsField, value) != true)) {
                    this.ContentIdsField = value;
                    this.RaisePropertyChanged("ContentIds");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCheckedOutContentsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetCheckedOutContentsArg : AuthenticatedArg {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RevertCheckOutArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class RevertCheckOutArg : AuthenticatedArg {
        
        private System.Guid[] ContentIdsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ContentIds {
            get {
                return this.ContentIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.ContentIdsField, value) != true)) {
                    this.ContentIdsField = value;
                    this.RaisePropertyChanged("ContentIds");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogOffOtherInstanceArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class LogOffOtherInstanceArg : AuthenticatedArg {
        
        private bool ImmediatelyField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Immediately {
            get {
                return this.ImmediatelyField;
            }
            set {
                if ((this.ImmediatelyField.Equals(value) != true)) {
                    this.ImmediatelyField = value;
                    this.RaisePropertyChanged("Immediately");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogOffArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class LogOffArg : AuthenticatedArg {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="HasLogOffRequestArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class HasLogOffRequestArg : AuthenticatedArg {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetDocumentsSyncStateArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class SetDocumentsSyncStateArg : AuthenticatedArg {
        
        private SyncState[] DocumentsSyncStateField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public SyncState[] DocumentsSyncState {
            get {
                return this.DocumentsSyncStateField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentsSyncStateField, value) != true)) {
                    this.DocumentsSyncStateField = value;
                    this.RaisePropertyChanged("DocumentsSyncState");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLogonStatusArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetLogonStatusArg : AuthenticatedArg {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteFromDesktopArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class DeleteFromDesktopArg : AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                if ((this.ContentIdField.Equals(value) != true)) {
                    this.ContentIdField = value;
                    this.RaisePropertyChanged("ContentId");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupContentCountArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetGroupContentCountArg : AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private MagnetAffinity IgnoreMagnetAffinityField;
        
        private VisibilityStatus VisibilityStatusField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                if ((this.GroupIdField.Equals(value) != true)) {
                    this.GroupIdField = value;
                    this.RaisePropertyChanged("GroupId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MagnetAffinity IgnoreMagnetAffinity {
            get {
                return this.IgnoreMagnetAffinityField;
            }
            set {
                if ((this.IgnoreMagnetAffinityField.Equals(value) != true)) {
                    this.IgnoreMagnetAffinityField = value;
                    this.RaisePropertyChanged("IgnoreMagnetAffinity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public VisibilityStatus VisibilityStatus {
            get {
                return this.VisibilityStatusField;
            }
            set {
                if ((this.VisibilityStatusField.Equals(value) != true)) {
                    this.VisibilityStatusField = value;
                    this.RaisePropertyChanged("VisibilityStatus");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetVersioningTypeArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class SetVersioningTypeArg : AuthenticatedArg {
        
        private System.Guid IdField;
        
        private VersioningType NewVersioningTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public VersioningType NewVersioningType {
            get {
                return this.NewVersioningTypeField;
            }
            set {
                if ((this.NewVersioningTypeField.Equals(value) != true)) {
                    this.NewVersioningTypeField = value;
                    this.RaisePropertyChanged("NewVersioningType");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetVersionInfosArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetVersionInfosArg : AuthenticatedArg {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid ContentIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                if ((this.ContentIdField.Equals(value) != true)) {
                    this.ContentIdField = value;
                    this.RaisePropertyChanged("ContentId");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetVersionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetVersionArg : AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private int VersionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                if ((this.ContentIdField.Equals(value) != true)) {
                    this.ContentIdField = value;
                    this.RaisePropertyChanged("ContentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                if ((this.VersionField.Equals(value) != true)) {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RestoreContentVersionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class RestoreContentVersionArg : AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private int VersionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                if ((this.ContentIdField.Equals(value) != true)) {
                    this.ContentIdField = value;
                    this.RaisePropertyChanged("ContentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                if ((this.VersionField.Equals(value) != true)) {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetStampsArg : AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                if ((this.GroupIdField.Equals(value) != true)) {
                    this.GroupIdField = value;
                    this.RaisePropertyChanged("GroupId");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampFieldsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetStampFieldsArg : AuthenticatedArg {
        
        private System.Guid StampIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StampId {
            get {
                return this.StampIdField;
            }
            set {
                if ((this.StampIdField.Equals(value) != true)) {
                    this.StampIdField = value;
                    this.RaisePropertyChanged("StampId");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampActionsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetStampActionsArg : AuthenticatedArg {
        
        private System.Guid StampIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StampId {
            get {
                return this.StampIdField;
            }
            set {
                if ((this.StampIdField.Equals(value) != true)) {
                    this.StampIdField = value;
                    this.RaisePropertyChanged("StampId");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewStampArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class CreateNewStampArg : AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private System.Guid[] MagnetIdsField;
        
        private bool MagnetIdsIsWhiteListField;
        
        private string NameField;
        
        private StampField[] StampFieldsField;
        
        private System.Guid[] UserIdsField;
        
        private bool UserIdsIsWhiteListField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                if ((this.GroupIdField.Equals(value) != true)) {
                    this.GroupIdField = value;
                    this.RaisePropertyChanged("GroupId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] MagnetIds {
            get {
                return this.MagnetIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.MagnetIdsField, value) != true)) {
                    this.MagnetIdsField = value;
                    this.RaisePropertyChanged("MagnetIds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool MagnetIdsIsWhiteList {
            get {
                return this.MagnetIdsIsWhiteListField;
            }
            set {
                if ((this.MagnetIdsIsWhiteListField.Equals(value) != true)) {
                    this.MagnetIdsIsWhiteListField = value;
                    this.RaisePropertyChanged("MagnetIdsIsWhiteList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public StampField[] StampFields {
            get {
                return this.StampFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.StampFieldsField, value) != true)) {
                    this.StampFieldsField = value;
                    this.RaisePropertyChanged("StampFields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] UserIds {
            get {
                return this.UserIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.UserIdsField, value) != true)) {
                    this.UserIdsField = value;
                    this.RaisePropertyChanged("UserIds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool UserIdsIsWhiteList {
            get {
                return this.UserIdsIsWhiteListField;
            }
            set {
                if ((this.UserIdsIsWhiteListField.Equals(value) != true)) {
                    this.UserIdsIsWhiteListField = value;
                    this.RaisePropertyChanged("UserIdsIsWhiteList");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateStampArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class UpdateStampArg : AuthenticatedArg {
        
        private System.Guid[] MagnetIdsField;
        
        private System.Nullable<bool> MagnetIdsIsWhiteListField;
        
        private StampField[] StampFieldsField;
        
        private System.Guid StampIdField;
        
        private UrlStampAction[] UrlStampActionsField;
        
        private System.Guid[] UserIdsField;
        
        private System.Nullable<bool> UserIdsIsWhiteListField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] MagnetIds {
            get {
                return this.MagnetIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.MagnetIdsField, value) != true)) {
                    this.MagnetIdsField = value;
                    this.RaisePropertyChanged("MagnetIds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<bool> MagnetIdsIsWhiteList {
            get {
                return this.MagnetIdsIsWhiteListField;
            }
            set {
                if ((this.MagnetIdsIsWhiteListField.Equals(value) != true)) {
                    this.MagnetIdsIsWhiteListField = value;
                    this.RaisePropertyChanged("MagnetIdsIsWhiteList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public StampField[] StampFields {
            get {
                return this.StampFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.StampFieldsField, value) != true)) {
                    this.StampFieldsField = value;
                    this.RaisePropertyChanged("StampFields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StampId {
            get {
                return this.StampIdField;
            }
            set {
                if ((this.StampIdField.Equals(value) != true)) {
                    this.StampIdField = value;
                    this.RaisePropertyChanged("StampId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public UrlStampAction[] UrlStampActions {
            get {
                return this.UrlStampActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.UrlStampActionsField, value) != true)) {
                    this.UrlStampActionsField = value;
                    this.RaisePropertyChanged("UrlStampActions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] UserIds {
            get {
                return this.UserIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.UserIdsField, value) != true)) {
                    this.UserIdsField = value;
                    this.RaisePropertyChanged("UserIds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<bool> UserIdsIsWhiteList {
            get {
                return this.UserIdsIsWhiteListField;
            }
            set {
                if ((this.UserIdsIsWhiteListField.Equals(value) != true)) {
                    this.UserIdsIsWhiteListField = value;
                    this.RaisePropertyChanged("UserIdsIsWhiteList");
                }
            }
        }
    }
}
