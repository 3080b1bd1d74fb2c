namespace Torvivia.WindowsClient.TorviviaServiceReference {

    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddUsersToGroupResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContra" +
        "cts")]
    public partial struct AddUsersToGroupResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<AddUsersToGroupResult>, System.Runtime.Serialization.IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private System.Guid[] AddedUsersField;

        private System.Guid[] ErrorUsersField;

        private Torvivia.WindowsClient.TorviviaServiceReference.AddUsersToGroupResult ResultField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] AddedUsers {
            get {
                return this.AddedUsersField;
            }
            set {
                this.AddedUsersField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ErrorUsers {
            get {
                return this.ErrorUsersField;
            }
            set {
                this.ErrorUsersField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.AddUsersToGroupResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewContentResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContra" +
        "cts")]
    public partial struct CreateNewContentResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<CreateNewContentResult>, System.Runtime.Serialization.IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private bool AttachedToMagnetField;

        private System.Guid ContentIdField;

        private string NameField;

        private Torvivia.WindowsClient.TorviviaServiceReference.CreateNewContentResult ResultField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool AttachedToMagnet {
            get {
                return this.AttachedToMagnetField;
            }
            set {
                this.AttachedToMagnetField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateNewContentResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetContentMagnetAttachmentResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContra" +
        "cts")]
    public partial struct SetContentMagnetAttachmentResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<SetContentMagnetAttachmentResult>, System.Runtime.Serialization.IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private System.Guid[] IgnoredContentIdsField;

        private System.Guid[] NotNeccessaryIdsField;

        private Torvivia.WindowsClient.TorviviaServiceReference.SetContentMagnetAttachmentResult ResultField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] IgnoredContentIds {
            get {
                return this.IgnoredContentIdsField;
            }
            set {
                this.IgnoredContentIdsField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] NotNeccessaryIds {
            get {
                return this.NotNeccessaryIdsField;
            }
            set {
                this.NotNeccessaryIdsField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SetContentMagnetAttachmentResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MoveUserRoleResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContra" +
        "cts")]
    public partial struct MoveUserRoleResponse : Torvivia.WindowsClient.TorviviaServiceReference.IResponse<MoveUserRoleResult>, System.Runtime.Serialization.IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private System.Guid[] ErrorUsersField;

        private System.Guid[] MovedUsersField;

        private Torvivia.WindowsClient.TorviviaServiceReference.MoveUserRoleResult ResultField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ErrorUsers {
            get {
                return this.ErrorUsersField;
            }
            set {
                this.ErrorUsersField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] MovedUsers {
            get {
                return this.MovedUsersField;
            }
            set {
                this.MovedUsersField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.MoveUserRoleResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
}
