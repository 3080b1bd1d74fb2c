namespace Torvivia.WindowsClient.TorviviaServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTasksArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public sealed partial class GetTasksArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private byte MaxTasksPerMagnetField;
        
        public GetTasksArg() {
            this.MaxTasksPerMagnetField = ((byte)(11));
        }
        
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
        public byte MaxTasksPerMagnet {
            get {
                return this.MaxTasksPerMagnetField;
            }
            set {
                if ((this.MaxTasksPerMagnetField.Equals(value) != true)) {
                    this.MaxTasksPerMagnetField = value;
                    this.RaisePropertyChanged("MaxTasksPerMagnet");
                }
            }
        }
    }
}
