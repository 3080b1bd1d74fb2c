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
    
}
