namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TorviviaStamp", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public partial class TorviviaStamp : Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent, Torvivia.WindowsClient.IClosableToolboxItem, Torvivia.WindowsClient.IToolboxItem, Torvivia.WindowsClient.INamedItem, Torvivia.WindowsClient.IIdItem, Torvivia.WindowsClient.IHasToolboxItem, System.IEquatable<Torvivia.WindowsClient.TorviviaServiceReference.TorviviaStamp>, System.ICloneable, Torvivia.WindowsClient.IHasReferences, Torvivia.WindowsClient.IImageItem {
        private System.Guid[] MagnetIdsField;
        
        private bool MagnetIdsIsWhiteListField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.PasswordRequired PasswordRequiredField;
        
        private System.Guid[] UserIdsField;
        
        private bool UserIdsIsWhiteListField;
        
        private bool VisualStampDefExistsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] MagnetIds {
            get {
                return this.MagnetIdsField;
            }
            set {
                this.MagnetIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool MagnetIdsIsWhiteList {
            get {
                return this.MagnetIdsIsWhiteListField;
            }
            set {
                this.MagnetIdsIsWhiteListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.PasswordRequired PasswordRequired {
            get {
                return this.PasswordRequiredField;
            }
            set {
                this.PasswordRequiredField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] UserIds {
            get {
                return this.UserIdsField;
            }
            set {
                this.UserIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool UserIdsIsWhiteList {
            get {
                return this.UserIdsIsWhiteListField;
            }
            set {
                this.UserIdsIsWhiteListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool VisualStampDefExists {
            get {
                return this.VisualStampDefExistsField;
            }
            set {
                this.VisualStampDefExistsField = value;
            }
        }
    }
}
