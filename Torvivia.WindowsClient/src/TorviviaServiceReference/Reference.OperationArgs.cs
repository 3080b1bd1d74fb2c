namespace Torvivia.WindowsClient.TorviviaServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckUserEmailSettingsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class CheckUserEmailSettingsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClearRecycleBinArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class ClearRecycleBinArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewGroupArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class CreateNewGroupArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ArchiveSettings ArchiveSettingsField;
        
        private System.Guid[] EditorsField;
        
        private string NameField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.VersioningType VersioningTypeField;
        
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
        public System.Guid[] Editors {
            get {
                return this.EditorsField;
            }
            set {
                this.EditorsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.VersioningType VersioningType {
            get {
                return this.VersioningTypeField;
            }
            set {
                this.VersioningTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewSearchQueryArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class CreateNewSearchQueryArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private bool ForAllGroupMembersField;
        
        private System.Guid GroupIdField;
        
        private string NameField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.Condition SearchConditionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool ForAllGroupMembers {
            get {
                return this.ForAllGroupMembersField;
            }
            set {
                this.ForAllGroupMembersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.Condition SearchCondition {
            get {
                return this.SearchConditionField;
            }
            set {
                this.SearchConditionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewStampArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class CreateNewStampArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private System.Guid[] MagnetIdsField;
        
        private bool MagnetIdsIsWhiteListField;
        
        private string NameField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.PasswordRequired PasswordRequiredField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.StampField[] StampFieldsField;
        
        private System.Guid[] UserIdsField;
        
        private bool UserIdsIsWhiteListField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
        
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
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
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
        public Torvivia.WindowsClient.TorviviaServiceReference.StampField[] StampFields {
            get {
                return this.StampFieldsField;
            }
            set {
                this.StampFieldsField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewUserArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class CreateNewUserArg : Torvivia.WindowsClient.TorviviaServiceReference.DataContractObject {
        
        private string InvitationPinField;
        
        private string LanguageField;
        
        private string NameField;
        
        private string UserNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string InvitationPin {
            get {
                return this.InvitationPinField;
            }
            set {
                this.InvitationPinField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Language {
            get {
                return this.LanguageField;
            }
            set {
                this.LanguageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateWebLinkArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class CreateWebLinkArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private string UserLinkField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaWebLink WebLinkField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string UserLink {
            get {
                return this.UserLinkField;
            }
            set {
                this.UserLinkField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaWebLink WebLink {
            get {
                return this.WebLinkField;
            }
            set {
                this.WebLinkField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteSearchQueryArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class DeleteSearchQueryArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid SearchQueryIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid SearchQueryId {
            get {
                return this.SearchQueryIdField;
            }
            set {
                this.SearchQueryIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteStampArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class DeleteStampArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid StampIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StampId {
            get {
                return this.StampIdField;
            }
            set {
                this.StampIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteWebLinkArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class DeleteWebLinkArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private string LinkField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Link {
            get {
                return this.LinkField;
            }
            set {
                this.LinkField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EventSubscriptionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class EventSubscriptionArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private GarleVia.TorviviaEventType EventTypesField;
        
        private string PasswordField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.TorviviaEventType EventTypes {
            get {
                return this.EventTypesField;
            }
            set {
                this.EventTypesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                this.PasswordField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAutoUpdaterArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetAutoUpdaterArg : Torvivia.WindowsClient.TorviviaServiceReference.DataContractObject {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAutoUpdaterGuiArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetAutoUpdaterGuiArg : Torvivia.WindowsClient.TorviviaServiceReference.DataContractObject {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCheckedOutContentsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetCheckedOutContentsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCheckedOutContentsInfosArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetCheckedOutContentsInfosArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCommonGroupsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetCommonGroupsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetConditionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetConditionArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid MagnetIdField;
        
        private System.Guid SearchQueryIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid MagnetId {
            get {
                return this.MagnetIdField;
            }
            set {
                this.MagnetIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid SearchQueryId {
            get {
                return this.SearchQueryIdField;
            }
            set {
                this.SearchQueryIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContactArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetContactArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid UserIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid UserId {
            get {
                return this.UserIdField;
            }
            set {
                this.UserIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContactsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetContactsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentTreeArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetContentTreeArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private GarleVia.ContentId[] IdsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.ContentId[] Ids {
            get {
                return this.IdsField;
            }
            set {
                this.IdsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetEventMessagesArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetEventMessagesArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetFavoritesArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetFavoritesArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLogonStatusArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetLogonStatusArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetWithParentsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetMagnetWithParentsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid MagnetIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid MagnetId {
            get {
                return this.MagnetIdField;
            }
            set {
                this.MagnetIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMessageArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetMessageArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private bool IncludeCommentsField;
        
        private System.Guid MessageIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IncludeComments {
            get {
                return this.IncludeCommentsField;
            }
            set {
                this.IncludeCommentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid MessageId {
            get {
                return this.MessageIdField;
            }
            set {
                this.MessageIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductChangesArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetProductChangesArg : Torvivia.WindowsClient.TorviviaServiceReference.ProductVersion {
        
        private string LanguageField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Language {
            get {
                return this.LanguageField;
            }
            set {
                this.LanguageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSearchResultsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetSearchResultsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private byte CountField;
        
        private System.Guid ForGroupIdField;
        
        private int StartIndexField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte Count {
            get {
                return this.CountField;
            }
            set {
                this.CountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ForGroupId {
            get {
                return this.ForGroupIdField;
            }
            set {
                this.ForGroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int StartIndex {
            get {
                return this.StartIndexField;
            }
            set {
                this.StartIndexField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetServerInfoArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetServerInfoArg : Torvivia.WindowsClient.TorviviaServiceReference.DataContractObject {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSettingsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetSettingsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStampImageArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetStampImageArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private System.Collections.Generic.Dictionary<int, System.DateTime> DateTimeFieldUserInputField;
        
        private System.Collections.Generic.Dictionary<int, System.Nullable<long>> LongFieldUserInputField;
        
        private System.Collections.Specialized.StringDictionary NamedTextUserInputField;
        
        private System.Collections.Generic.Dictionary<int, System.Guid[]> SelectionFieldUserInputField;
        
        private System.Guid StampIdField;
        
        private System.Collections.Generic.Dictionary<int, string> TextFieldUserInputField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<int, System.DateTime> DateTimeFieldUserInput {
            get {
                return this.DateTimeFieldUserInputField;
            }
            set {
                this.DateTimeFieldUserInputField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<int, System.Nullable<long>> LongFieldUserInput {
            get {
                return this.LongFieldUserInputField;
            }
            set {
                this.LongFieldUserInputField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Specialized.StringDictionary NamedTextUserInput {
            get {
                return this.NamedTextUserInputField;
            }
            set {
                this.NamedTextUserInputField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<int, System.Guid[]> SelectionFieldUserInput {
            get {
                return this.SelectionFieldUserInputField;
            }
            set {
                this.SelectionFieldUserInputField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StampId {
            get {
                return this.StampIdField;
            }
            set {
                this.StampIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<int, string> TextFieldUserInput {
            get {
                return this.TextFieldUserInputField;
            }
            set {
                this.TextFieldUserInputField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTasksCountsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetTasksCountsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTokenArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetTokenArg : Torvivia.WindowsClient.TorviviaServiceReference.DataContractObject {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetUserSettingsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetUserSettingsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetWindowsClientArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GetWindowsClientArg : Torvivia.WindowsClient.TorviviaServiceReference.DataContractObject {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="HasLogOffRequestArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class HasLogOffRequestArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadLayerImageStreamArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class LoadLayerImageStreamArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private int PageNoField;
        
        private int SizeField;
        
        private System.Guid StreamIdField;
        
        private int VersionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int PageNo {
            get {
                return this.PageNoField;
            }
            set {
                this.PageNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Size {
            get {
                return this.SizeField;
            }
            set {
                this.SizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StreamId {
            get {
                return this.StreamIdField;
            }
            set {
                this.StreamIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogOffArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class LogOffArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogOffOtherInstanceArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class LogOffOtherInstanceArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private bool ImmediatelyField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Immediately {
            get {
                return this.ImmediatelyField;
            }
            set {
                this.ImmediatelyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PingArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class PingArg : Torvivia.WindowsClient.TorviviaServiceReference.DataContractObject {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReadSystemMessageArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class ReadSystemMessageArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid IdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RedeemCouponArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class RedeemCouponArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private string CouponField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Coupon {
            get {
                return this.CouponField;
            }
            set {
                this.CouponField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveAnnotationsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class SaveAnnotationsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaAnnotation[] AnnotationsField;
        
        private System.Guid ContentIdField;
        
        private int VersionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaAnnotation[] Annotations {
            get {
                return this.AnnotationsField;
            }
            set {
                this.AnnotationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchContentArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class SearchContentArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private byte CountField;
        
        private bool DescendingField;
        
        private System.Guid[] GroupIdsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.Condition SearchConditionField;
        
        private System.Guid SortFieldIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte Count {
            get {
                return this.CountField;
            }
            set {
                this.CountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Descending {
            get {
                return this.DescendingField;
            }
            set {
                this.DescendingField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] GroupIds {
            get {
                return this.GroupIdsField;
            }
            set {
                this.GroupIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.Condition SearchCondition {
            get {
                return this.SearchConditionField;
            }
            set {
                this.SearchConditionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid SortFieldId {
            get {
                return this.SortFieldIdField;
            }
            set {
                this.SortFieldIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchContentSimpleArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class SearchContentSimpleArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetAllowServersideImportArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class SetAllowServersideImportArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ServerSideImport AllowServersideImportField;
        
        private System.Guid GroupIdField;
        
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
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetBranchColumnsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class SetBranchColumnsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.BranchColumns BranchColumnsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.BranchColumns BranchColumns {
            get {
                return this.BranchColumnsField;
            }
            set {
                this.BranchColumnsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetContentAssignmentArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class SetContentAssignmentArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] ChildIdsField;
        
        private bool DeAssignField;
        
        private System.Guid ParentIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ChildIds {
            get {
                return this.ChildIdsField;
            }
            set {
                this.ChildIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool DeAssign {
            get {
                return this.DeAssignField;
            }
            set {
                this.DeAssignField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ParentId {
            get {
                return this.ParentIdField;
            }
            set {
                this.ParentIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetContentMagnetAttachmentArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class SetContentMagnetAttachmentArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] ContentIdsField;
        
        private bool DeAttachField;
        
        private System.Guid MagnetIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ContentIds {
            get {
                return this.ContentIdsField;
            }
            set {
                this.ContentIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool DeAttach {
            get {
                return this.DeAttachField;
            }
            set {
                this.DeAttachField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid MagnetId {
            get {
                return this.MagnetIdField;
            }
            set {
                this.MagnetIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetGroupEmailAttachmentBlackListArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class SetGroupEmailAttachmentBlackListArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private string BlackListField;
        
        private System.Guid GroupIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string BlackList {
            get {
                return this.BlackListField;
            }
            set {
                this.BlackListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetGroupEmailAttachmentWhiteListArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class SetGroupEmailAttachmentWhiteListArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private string WhiteListField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string WhiteList {
            get {
                return this.WhiteListField;
            }
            set {
                this.WhiteListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetImportBehaviourArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class SetImportBehaviourArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ExistingFilenameImportBehaviour ImportBehaviourField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetLanguageArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class SetLanguageArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private string LanguageField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Language {
            get {
                return this.LanguageField;
            }
            set {
                this.LanguageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetMessageFiltersArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class SetMessageFiltersArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private GarleVia.MessageFilters[] MessageFiltersField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.MessageFilters[] MessageFilters {
            get {
                return this.MessageFiltersField;
            }
            set {
                this.MessageFiltersField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetUserSettingsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class SetUserSettingsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private GarleVia.HotKey SearchHotKeyField;
        
        private GarleVia.HotKeyModifier SearchHotKeyModifierField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.HotKey SearchHotKey {
            get {
                return this.SearchHotKeyField;
            }
            set {
                this.SearchHotKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.HotKeyModifier SearchHotKeyModifier {
            get {
                return this.SearchHotKeyModifierField;
            }
            set {
                this.SearchHotKeyModifierField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StampContentsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class StampContentsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] ContentIdsField;
        
        private System.Collections.Generic.Dictionary<int, System.DateTime> DateTimeFieldUserInputField;
        
        private bool HighPriorityField;
        
        private System.Collections.Generic.Dictionary<int, System.Nullable<long>> LongFieldUserInputField;
        
        private System.Collections.Specialized.StringDictionary NamedTextUserInputField;
        
        private System.Collections.Generic.Dictionary<int, System.Guid[]> SelectionFieldUserInputField;
        
        private System.Guid StampIdField;
        
        private System.Collections.Generic.Dictionary<int, string> TextFieldUserInputField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ContentIds {
            get {
                return this.ContentIdsField;
            }
            set {
                this.ContentIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<int, System.DateTime> DateTimeFieldUserInput {
            get {
                return this.DateTimeFieldUserInputField;
            }
            set {
                this.DateTimeFieldUserInputField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HighPriority {
            get {
                return this.HighPriorityField;
            }
            set {
                this.HighPriorityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<int, System.Nullable<long>> LongFieldUserInput {
            get {
                return this.LongFieldUserInputField;
            }
            set {
                this.LongFieldUserInputField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Specialized.StringDictionary NamedTextUserInput {
            get {
                return this.NamedTextUserInputField;
            }
            set {
                this.NamedTextUserInputField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<int, System.Guid[]> SelectionFieldUserInput {
            get {
                return this.SelectionFieldUserInputField;
            }
            set {
                this.SelectionFieldUserInputField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StampId {
            get {
                return this.StampIdField;
            }
            set {
                this.StampIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<int, string> TextFieldUserInput {
            get {
                return this.TextFieldUserInputField;
            }
            set {
                this.TextFieldUserInputField = value;
            }
        }
        
        private System.Nullable<Torvivia.WindowsClient.TorviviaServiceReference.AnnotationAppearance> VisualStampAppearanceField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<Torvivia.WindowsClient.TorviviaServiceReference.AnnotationAppearance> VisualStampAppearance {
            get {
                return this.VisualStampAppearanceField;
            }
            set {
                this.VisualStampAppearanceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SubscriptionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class SubscriptionArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private GarleVia.TorviviaEventType EventTypesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.TorviviaEventType EventTypes {
            get {
                return this.EventTypesField;
            }
            set {
                this.EventTypesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnsubscriptionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class UnsubscriptionArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private GarleVia.TorviviaEventType EventTypesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.TorviviaEventType EventTypes {
            get {
                return this.EventTypesField;
            }
            set {
                this.EventTypesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateContentArchiveArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class UpdateContentArchiveArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ArchiveSettings ArchiveSettingsField;
        
        private System.Guid ContentIdField;
        
        private System.Guid[] ContentIdsField;
        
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
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ContentIds {
            get {
                return this.ContentIdsField;
            }
            set {
                this.ContentIdsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateContentPropertiesArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class UpdateContentPropertiesArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaProperty[] PropertiesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaProperty[] Properties {
            get {
                return this.PropertiesField;
            }
            set {
                this.PropertiesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateEmailImportBehaviourArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class UpdateEmailImportBehaviourArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.EmailImportBehaviour EmailImportBehaviourField;
        
        private System.Guid IdField;
        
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
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateEmailImportTypeArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class UpdateEmailImportTypeArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.EmailImportType EmailImportTypeField;
        
        private System.Guid IdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.EmailImportType EmailImportType {
            get {
                return this.EmailImportTypeField;
            }
            set {
                this.EmailImportTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateGroupArchiveArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class UpdateGroupArchiveArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ArchiveSettings ArchiveSettingsField;
        
        private System.Guid GroupIdField;
        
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
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateGroupEmailsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class UpdateGroupEmailsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Collections.Generic.Dictionary<System.Guid, Torvivia.WindowsClient.TorviviaServiceReference.GroupEmail[]> GroupEmailsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<System.Guid, Torvivia.WindowsClient.TorviviaServiceReference.GroupEmail[]> GroupEmails {
            get {
                return this.GroupEmailsField;
            }
            set {
                this.GroupEmailsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdatePropertyDefinitionArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class UpdatePropertyDefinitionArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition PropertyDefinitionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition PropertyDefinition {
            get {
                return this.PropertyDefinitionField;
            }
            set {
                this.PropertyDefinitionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateStampArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class UpdateStampArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid[] MagnetIdsField;
        
        private System.Nullable<bool> MagnetIdsIsWhiteListField;
        
        private System.Nullable<Torvivia.WindowsClient.TorviviaServiceReference.PasswordRequired> PasswordRequiredField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.StampAction[] StampActionsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.StampField[] StampFieldsField;
        
        private System.Guid StampIdField;
        
        private System.Guid[] UserIdsField;
        
        private System.Nullable<bool> UserIdsIsWhiteListField;
        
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
        public System.Nullable<bool> MagnetIdsIsWhiteList {
            get {
                return this.MagnetIdsIsWhiteListField;
            }
            set {
                this.MagnetIdsIsWhiteListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<Torvivia.WindowsClient.TorviviaServiceReference.PasswordRequired> PasswordRequired {
            get {
                return this.PasswordRequiredField;
            }
            set {
                this.PasswordRequiredField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.StampAction[] StampActions {
            get {
                return this.StampActionsField;
            }
            set {
                this.StampActionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.StampField[] StampFields {
            get {
                return this.StampFieldsField;
            }
            set {
                this.StampFieldsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StampId {
            get {
                return this.StampIdField;
            }
            set {
                this.StampIdField = value;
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
        public System.Nullable<bool> UserIdsIsWhiteList {
            get {
                return this.UserIdsIsWhiteListField;
            }
            set {
                this.UserIdsIsWhiteListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateUserEmailSettingsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class UpdateUserEmailSettingsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.EmailSettings EmailSettingsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.EmailSettings EmailSettings {
            get {
                return this.EmailSettingsField;
            }
            set {
                this.EmailSettingsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateVisualStampDefArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class UpdateVisualStampDefArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid StampIdField;
        
        private GarleVia.TorviviaVisualStampDef VisualStampDefField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StampId {
            get {
                return this.StampIdField;
            }
            set {
                this.StampIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.TorviviaVisualStampDef VisualStampDef {
            get {
                return this.VisualStampDefField;
            }
            set {
                this.VisualStampDefField = value;
            }
        }
    }
}
