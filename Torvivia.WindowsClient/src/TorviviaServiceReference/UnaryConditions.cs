namespace Torvivia.WindowsClient.TorviviaServiceReference {
    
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
}
