namespace Torvivia.WindowsClient.TorviviaServiceReference {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadStreamToDownloadTicketArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class LoadStreamToDownloadTicketArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid DownloadTicketField;
        
        private System.Guid StreamIdField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid DownloadTicket {
            get {
                return this.DownloadTicketField;
            }
            set {
                this.DownloadTicketField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid StreamId {
            get {
                return this.StreamIdField;
            }
            set {
                this.StreamIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UrlStampActionParam", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class UrlStampActionParam : object, System.Runtime.Serialization.IExtensibleDataObject, System.IEquatable<UrlStampActionParam>, System.ICloneable {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string NameField;
        
        private string ValueField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }

        public override int GetHashCode() {
            int result = NameField != null ? NameField.GetHashCode() : 0;
            result = (result * 397) ^ (ValueField != null ? ValueField.GetHashCode() : 0);

            return result;
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public bool Equals(UrlStampActionParam other)
        {
            return other != null
                && this.NameField == other.NameField
                && this.ValueField == other.ValueField; 
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as UrlStampActionParam);
        }
    }
}
