namespace Torvivia.WindowsClient.TorviviaServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMessagesArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetMessagesArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.DateTime DateField;
        
        private System.Nullable<System.Guid> GroupIdField;
        
        private long NoField;
        
        private System.Nullable<System.Guid> TargetIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime Date {
            get {
                return this.DateField;
            }
            set {
                this.DateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<System.Guid> GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long No {
            get {
                return this.NoField;
            }
            set {
                this.NoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<System.Guid> TargetId {
            get {
                return this.TargetIdField;
            }
            set {
                this.TargetIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSystemMessageArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetSystemMessageArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentDetailsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetContentDetailsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private ContentDetailRequest[] RequestsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ContentDetailRequest[] Requests {
            get {
                return this.RequestsField;
            }
            set {
                this.RequestsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SendNewMessageArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class SendNewMessageArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private string MessageField;
        
        private System.Guid TargetIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid TargetId {
            get {
                return this.TargetIdField;
            }
            set {
                this.TargetIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewCommentArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class CreateNewCommentArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private string CommentField;
        
        private System.Guid CommentedMessageIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid CommentedMessageId {
            get {
                return this.CommentedMessageIdField;
            }
            set {
                this.CommentedMessageIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetNameArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class SetNameArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private string NewNameField;
        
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
        public string NewName {
            get {
                return this.NewNameField;
            }
            set {
                this.NewNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetIconArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class SetIconArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private bool GenerateIconField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaIcon NewIconField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GenerateIcon {
            get {
                return this.GenerateIconField;
            }
            set {
                this.GenerateIconField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaIcon NewIcon {
            get {
                return this.NewIconField;
            }
            set {
                this.NewIconField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveStreamArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class SaveStreamArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private byte[] BufferField;
        
        private System.Guid ContentIdField;
        
        private bool FinishField;
        
        private byte[] HashField;
        
        private bool NotCompressedField;
        
        private long PartNoField;
        
        private System.Guid StreamIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] Buffer {
            get {
                return this.BufferField;
            }
            set {
                this.BufferField = value;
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
        public bool Finish {
            get {
                return this.FinishField;
            }
            set {
                this.FinishField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Hash {
            get {
                return this.HashField;
            }
            set {
                this.HashField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NotCompressed {
            get {
                return this.NotCompressedField;
            }
            set {
                this.NotCompressedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long PartNo {
            get {
                return this.PartNoField;
            }
            set {
                this.PartNoField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadStreamArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class LoadStreamArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private int FileVersionField;
        
        private bool ForDesktopField;
        
        private System.Guid StreamIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FileVersion {
            get {
                return this.FileVersionField;
            }
            set {
                this.FileVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ForDesktop {
            get {
                return this.ForDesktopField;
            }
            set {
                this.ForDesktopField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewContentArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class CreateNewContentArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private bool CheckOutField;
        
        private System.DateTime FileChangeDateField;
        
        private System.DateTime FileCreateDateField;
        
        private string FileImportPathField;
        
        private long FileLengthField;
        
        private bool GenerateNonExistingNameIfNameExistsField;
        
        private System.Guid GroupIdField;
        
        private System.Guid MagnetIdField;
        
        private string NameField;
        
        private SplitOption SplitField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool CheckOut {
            get {
                return this.CheckOutField;
            }
            set {
                this.CheckOutField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime FileChangeDate {
            get {
                return this.FileChangeDateField;
            }
            set {
                this.FileChangeDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime FileCreateDate {
            get {
                return this.FileCreateDateField;
            }
            set {
                this.FileCreateDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FileImportPath {
            get {
                return this.FileImportPathField;
            }
            set {
                this.FileImportPathField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long FileLength {
            get {
                return this.FileLengthField;
            }
            set {
                this.FileLengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool GenerateNonExistingNameIfNameExists {
            get {
                return this.GenerateNonExistingNameIfNameExistsField;
            }
            set {
                this.GenerateNonExistingNameIfNameExistsField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid MagnetId {
            get {
                return this.MagnetIdField;
            }
            set {
                this.MagnetIdField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public SplitOption Split {
            get {
                return this.SplitField;
            }
            set {
                this.SplitField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddStreamToContentArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class AddStreamToContentArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private bool LowPriorityField;
        
        private System.Guid UploadedStreamIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool LowPriority {
            get {
                return this.LowPriorityField;
            }
            set {
                this.LowPriorityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid UploadedStreamId {
            get {
                return this.UploadedStreamIdField;
            }
            set {
                this.UploadedStreamIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateContentStreamArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class UpdateContentStreamArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private System.DateTime FileChangeDateField;
        
        private System.DateTime FileCreateDateField;
        
        private string FileImportPathField;
        
        private long FileLengthField;
        
        private bool LowPriorityField;
        
        private System.Guid UploadedStreamIdField;
        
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
        public System.DateTime FileChangeDate {
            get {
                return this.FileChangeDateField;
            }
            set {
                this.FileChangeDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime FileCreateDate {
            get {
                return this.FileCreateDateField;
            }
            set {
                this.FileCreateDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FileImportPath {
            get {
                return this.FileImportPathField;
            }
            set {
                this.FileImportPathField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long FileLength {
            get {
                return this.FileLengthField;
            }
            set {
                this.FileLengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool LowPriority {
            get {
                return this.LowPriorityField;
            }
            set {
                this.LowPriorityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid UploadedStreamId {
            get {
                return this.UploadedStreamIdField;
            }
            set {
                this.UploadedStreamIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupContentArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetGroupContentArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private ushort CountField;
        
        private bool DescendingField;
        
        private System.Guid GroupIdField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.MagnetAffinity IgnoreMagnetAffinityField;
        
        private System.Guid SortFieldIdField;
        
        private long StartRowField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.VisibilityStatus VisibilityStatusField;
        
        private bool WithPropertiesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ushort Count {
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
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.MagnetAffinity IgnoreMagnetAffinity {
            get {
                return this.IgnoreMagnetAffinityField;
            }
            set {
                this.IgnoreMagnetAffinityField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long StartRow {
            get {
                return this.StartRowField;
            }
            set {
                this.StartRowField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.VisibilityStatus VisibilityStatus {
            get {
                return this.VisibilityStatusField;
            }
            set {
                this.VisibilityStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool WithProperties {
            get {
                return this.WithPropertiesField;
            }
            set {
                this.WithPropertiesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetContentArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetMagnetContentArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.MagnetAffinity AffinityTypeField;
        
        private GarleVia.CheckedOutStateFilter CheckedOutStateFilterField;
        
        private ushort CountField;
        
        private bool DescendingField;
        
        private System.Guid GroupIdField;
        
        private bool IgnoreDynContWithDynChildAffinityField;
        
        private System.Guid MagnetIdField;
        
        private System.Guid SortFieldIdField;
        
        private long StartRowField;
        
        private bool WithPropertiesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.MagnetAffinity AffinityType {
            get {
                return this.AffinityTypeField;
            }
            set {
                this.AffinityTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public GarleVia.CheckedOutStateFilter CheckedOutStateFilter {
            get {
                return this.CheckedOutStateFilterField;
            }
            set {
                this.CheckedOutStateFilterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ushort Count {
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
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IgnoreDynContWithDynChildAffinity {
            get {
                return this.IgnoreDynContWithDynChildAffinityField;
            }
            set {
                this.IgnoreDynContWithDynChildAffinityField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid SortFieldId {
            get {
                return this.SortFieldIdField;
            }
            set {
                this.SortFieldIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long StartRow {
            get {
                return this.StartRowField;
            }
            set {
                this.StartRowField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool WithProperties {
            get {
                return this.WithPropertiesField;
            }
            set {
                this.WithPropertiesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetNextMagnetContentArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetNextMagnetContentArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.MagnetAffinity AffinityTypeField;
        
        private GarleVia.CheckedOutStateFilter CheckedOutStateFilterField;
        
        private bool DescendingField;
        
        private System.Guid GroupIdField;
        
        private bool IgnoreDynContWithDynChildAffinityField;
        
        private System.Guid MagnetIdField;
        
        private bool MustBeEditableField;
        
        private bool MustHavePreviewField;
        
        private System.Guid[] SkipContentIdsField;
        
        private System.Guid SortFieldIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.MagnetAffinity AffinityType {
            get {
                return this.AffinityTypeField;
            }
            set {
                this.AffinityTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public GarleVia.CheckedOutStateFilter CheckedOutStateFilter {
            get {
                return this.CheckedOutStateFilterField;
            }
            set {
                this.CheckedOutStateFilterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool Descending {
            get {
                return this.DescendingField;
            }
            set {
                this.DescendingField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool IgnoreDynContWithDynChildAffinity {
            get {
                return this.IgnoreDynContWithDynChildAffinityField;
            }
            set {
                this.IgnoreDynContWithDynChildAffinityField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool MustBeEditable {
            get {
                return this.MustBeEditableField;
            }
            set {
                this.MustBeEditableField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool MustHavePreview {
            get {
                return this.MustHavePreviewField;
            }
            set {
                this.MustHavePreviewField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid[] SkipContentIds {
            get {
                return this.SkipContentIdsField;
            }
            set {
                this.SkipContentIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateSingleLineTextPropertyArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class UpdateSingleLineTextPropertyArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private string NewValueField;
        
        private double PositionField;
        
        private System.Guid PropDefIdField;
        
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
        public string NewValue {
            get {
                return this.NewValueField;
            }
            set {
                this.NewValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double Position {
            get {
                return this.PositionField;
            }
            set {
                this.PositionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid PropDefId {
            get {
                return this.PropDefIdField;
            }
            set {
                this.PropDefIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateLongPropertyArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class UpdateLongPropertyArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private System.Nullable<long> NewValueField;
        
        private double PositionField;
        
        private System.Guid PropDefIdField;
        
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
        public System.Nullable<long> NewValue {
            get {
                return this.NewValueField;
            }
            set {
                this.NewValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double Position {
            get {
                return this.PositionField;
            }
            set {
                this.PositionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid PropDefId {
            get {
                return this.PropDefIdField;
            }
            set {
                this.PropDefIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewMagnetArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class CreateNewMagnetArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private string NameField;
        
        private System.Guid ParentMagnetIdField;
        
        private bool ReturnExistsingIfMagWithSameNameExistsUnderParentField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.Condition RulesField;
        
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
        public System.Guid ParentMagnetId {
            get {
                return this.ParentMagnetIdField;
            }
            set {
                this.ParentMagnetIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool ReturnExistsingIfMagWithSameNameExistsUnderParent {
            get {
                return this.ReturnExistsingIfMagWithSameNameExistsUnderParentField;
            }
            set {
                this.ReturnExistsingIfMagWithSameNameExistsUnderParentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.Condition Rules {
            get {
                return this.RulesField;
            }
            set {
                this.RulesField = value;
            }
        }
    }
}
