namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TorviviaGroup", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public partial class TorviviaGroup : Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent, Torvivia.WindowsClient.IToolboxItem, Torvivia.WindowsClient.INamedItem, Torvivia.WindowsClient.IIdItem, Torvivia.WindowsClient.IHasToolboxItem, Torvivia.WindowsClient.IMagnetParent {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.AllowDuplicatedContentType AllowDuplicatedContentField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ServerSideImport AllowServersideImportField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ArchiveSettings ArchiveSettingsField;
        
        private string EmailAttachmentBlackListField;
        
        private string EmailAttachmentWhiteListField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.EmailImportBehaviour EmailImportBehaviourField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.EmailImportType EmailImportTypeField;
        
        private System.Guid[] FormerMembersField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ExistingFilenameImportBehaviour ImportBehaviourField;
        
        private System.Collections.Generic.Dictionary<Torvivia.WindowsClient.TorviviaServiceReference.Role, System.Guid[]> MembersField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.AllowDuplicatedContentType AllowDuplicatedContent {
            get {
                return this.AllowDuplicatedContentField;
            }
            set {
                this.AllowDuplicatedContentField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ServerSideImport AllowServersideImport {
            get {
                return this.AllowServersideImportField;
            }
            set {
                this.AllowServersideImportField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ArchiveSettings ArchiveSettings {
            get {
                return this.ArchiveSettingsField;
            }
            set {
                this.ArchiveSettingsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string EmailAttachmentBlackList {
            get {
                return this.EmailAttachmentBlackListField;
            }
            set {
                this.EmailAttachmentBlackListField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string EmailAttachmentWhiteList {
            get {
                return this.EmailAttachmentWhiteListField;
            }
            set {
                this.EmailAttachmentWhiteListField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.EmailImportBehaviour EmailImportBehaviour {
            get {
                return this.EmailImportBehaviourField;
            }
            set {
                this.EmailImportBehaviourField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.EmailImportType EmailImportType {
            get {
                return this.EmailImportTypeField;
            }
            set {
                this.EmailImportTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] FormerMembers {
            get {
                return this.FormerMembersField;
            }
            set {
                this.FormerMembersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ExistingFilenameImportBehaviour ImportBehaviour {
            get {
                return this.ImportBehaviourField;
            }
            set {
                this.ImportBehaviourField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<Torvivia.WindowsClient.TorviviaServiceReference.Role, System.Guid[]> Members {
            get {
                return this.MembersField;
            }
            set {
                this.MembersField = value;
            }
        }
    }
}
