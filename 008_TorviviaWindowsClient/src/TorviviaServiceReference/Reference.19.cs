namespace Torvivia.WindowsClient.TorviviaServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddSingleLineTextPropertiesArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public partial class AddSingleLineTextPropertiesArg : AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private SingleLineTextProperty[] PropertiesField;
        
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
        public SingleLineTextProperty[] Properties {
            get {
                return this.PropertiesField;
            }
            set {
                if ((object.ReferenceEquals(this.PropertiesField, value) != true)) {
                    this.PropertiesField = value;
                    this.RaisePropertyChanged("Properties");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FulltextIndexPropDef", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public partial class FulltextIndexPropDef : PropertyDefinition {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnaryCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UnaryStartsNotWithCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UnaryContainsNotCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UnaryContainsCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UnaryStartsWithCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UnaryRegexCondition))]
    [System.SerializableAttribute()]
    public partial class UnaryCondition : Condition {
        
        private System.Guid FieldIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FieldId {
            get {
                return this.FieldIdField;
            }
            set {
                if ((this.FieldIdField.Equals(value) != true)) {
                    this.FieldIdField = value;
                    this.RaisePropertyChanged("FieldId");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnaryStartsNotWithCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public partial class UnaryStartsNotWithCondition : UnaryCondition {
        
        private string SubStringField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SubString {
            get {
                return this.SubStringField;
            }
            set {
                if ((object.ReferenceEquals(this.SubStringField, value) != true)) {
                    this.SubStringField = value;
                    this.RaisePropertyChanged("SubString");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnaryContainsNotCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public partial class UnaryContainsNotCondition : UnaryCondition {
        
        private string SubStringField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SubString {
            get {
                return this.SubStringField;
            }
            set {
                if ((object.ReferenceEquals(this.SubStringField, value) != true)) {
                    this.SubStringField = value;
                    this.RaisePropertyChanged("SubString");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnaryContainsCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public partial class UnaryContainsCondition : UnaryCondition {
        
        private string SubStringField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SubString {
            get {
                return this.SubStringField;
            }
            set {
                if ((object.ReferenceEquals(this.SubStringField, value) != true)) {
                    this.SubStringField = value;
                    this.RaisePropertyChanged("SubString");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnaryStartsWithCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public partial class UnaryStartsWithCondition : UnaryCondition {
        
        private string SubStringField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SubString {
            get {
                return this.SubStringField;
            }
            set {
                if ((object.ReferenceEquals(this.SubStringField, value) != true)) {
                    this.SubStringField = value;
                    this.RaisePropertyChanged("SubString");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnaryRegexCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public partial class UnaryRegexCondition : UnaryCondition {
        
        private string PatternField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Pattern {
            get {
                return this.PatternField;
            }
            set {
                if ((object.ReferenceEquals(this.PatternField, value) != true)) {
                    this.PatternField = value;
                    this.RaisePropertyChanged("Pattern");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddSingleLineTextPropertiesResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public partial struct AddSingleLineTextPropertiesResponse : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AddSingleLineTextPropertiesResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public AddSingleLineTextPropertiesResult Result {
            get {
                return this.ResultField;
            }
            set {
                if ((this.ResultField.Equals(value) != true)) {
                    this.ResultField = value;
                    this.RaisePropertyChanged("Result");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddSingleLineTextPropertiesResult", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum AddSingleLineTextPropertiesResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successfully = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentIsCurrentlyNotEditable = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddingSingleLineTextProperties = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ItemMessageType", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum ItemMessageType : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StateChanged = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NameChanged = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IconChanged = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StreamChanged = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AdditionalPropertiesChanged = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Trashed = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Restored = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deleted = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExtractionUpdated = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VersioningTypeChanged = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Stamped = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImportBehaviourChanged = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddedUserToGroup = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemovedUserFromGroup = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChangedUserRole = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentCreated = 96,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AttachedContentToMagnet = 97,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnattachedContentFromMagnet = 98,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckedOutContent = 99,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckedInContent = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewVersionApplied = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RevertedCheckOut = 102,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OldVersionRestored = 103,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MagnetCreated = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MagnetConditionChanged = 129,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StampCreated = 144,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StampChanged = 145,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserTaskCreated = 160,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserTaskDeleted = 161,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserMessage = 255,
    }
}
