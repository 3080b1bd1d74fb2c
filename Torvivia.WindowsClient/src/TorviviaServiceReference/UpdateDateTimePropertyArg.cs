namespace Torvivia.WindowsClient.TorviviaServiceReference {
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System;

    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="UpdateDateTimePropertyArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [DebuggerStepThroughAttribute()]
    public partial class UpdateDateTimePropertyArg : AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private System.DateTime NewValueField;
        
        private double PositionField;
        
        private System.Guid PropDefIdField;
        
        [DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public System.DateTime NewValue {
            get {
                return this.NewValueField;
            }
            set {
                this.NewValueField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public double Position {
            get {
                return this.PositionField;
            }
            set {
                this.PositionField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public System.Guid PropDefId {
            get {
                return this.PropDefIdField;
            }
            set {
                this.PropDefIdField = value;
            }
        }
    }
}
