using System.Drawing;
using GarleVia;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient.TorviviaServiceReference {
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System;

    /// <summary>
    /// Email settings (EmailSettings).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="EmailSettings", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class EmailSettings : System.IEquatable<EmailSettings>, System.Runtime.Serialization.IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool ActiveField;
        
        private string EmailPasswordField;
        
        private int EmailPortField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.EmailSecurity EmailSecurityField;
        
        private string EmailServerField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.EmailSettingsType EmailSettingsTypeField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.EmailType EmailTypeField;
        
        private string EmailUsernameField;
        
        private bool SetPasswordField;
        
        #region Equals
        public bool Equals(EmailSettings other) {
            return other != null &&
                other.EmailPasswordField == EmailPasswordField &&
                other.EmailPortField == EmailPortField &&
                other.EmailSecurityField == EmailSecurityField &&
                other.EmailServerField == EmailServerField &&
                other.EmailSettingsTypeField == EmailSettingsTypeField &&
                other.EmailTypeField == EmailTypeField &&
                other.EmailUsernameField == EmailUsernameField &&
                other.SetPasswordField == SetPasswordField &&
                other.ActiveField == ActiveField;
        }

        public static bool Equals(EmailSettings dds1, EmailSettings dds2)
        {
            return dds1 == null ? dds2 == null : dds1.Equals(dds2);
        }
        #endregion
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public bool Active {
            get {
                return this.ActiveField;
            }
            set {
                if ((this.ActiveField.Equals(value) != true)) {
                    this.ActiveField = value;
                }
            }
        }
        
        [DataMemberAttribute()]
        public string EmailPassword {
            get {
                return this.EmailPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailPasswordField, value) != true)) {
                    this.EmailPasswordField = value;
                }
            }
        }
        
        [DataMemberAttribute()]
        public int EmailPort {
            get {
                return this.EmailPortField;
            }
            set {
                if ((this.EmailPortField.Equals(value) != true)) {
                    this.EmailPortField = value;
                }
            }
        }
        
        [DataMemberAttribute()]
        public Torvivia.WindowsClient.TorviviaServiceReference.EmailSecurity EmailSecurity {
            get {
                return this.EmailSecurityField;
            }
            set {
                if ((this.EmailSecurityField.Equals(value) != true)) {
                    this.EmailSecurityField = value;
                }
            }
        }
        
        [DataMemberAttribute()]
        public string EmailServer {
            get {
                return this.EmailServerField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailServerField, value) != true)) {
                    this.EmailServerField = value;
                }
            }
        }
        
        [DataMemberAttribute()]
        public Torvivia.WindowsClient.TorviviaServiceReference.EmailSettingsType EmailSettingsType {
            get {
                return this.EmailSettingsTypeField;
            }
            set {
                if ((this.EmailSettingsTypeField.Equals(value) != true)) {
                    this.EmailSettingsTypeField = value;
                }
            }
        }
        
        [DataMemberAttribute()]
        public Torvivia.WindowsClient.TorviviaServiceReference.EmailType EmailType {
            get {
                return this.EmailTypeField;
            }
            set {
                if ((this.EmailTypeField.Equals(value) != true)) {
                    this.EmailTypeField = value;
                }
            }
        }
        
        [DataMemberAttribute()]
        public string EmailUsername {
            get {
                return this.EmailUsernameField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailUsernameField, value) != true)) {
                    this.EmailUsernameField = value;
                }
            }
        }
        
        [DataMemberAttribute()]
        public bool SetPassword {
            get {
                return this.SetPasswordField;
            }
            set {
                if ((this.SetPasswordField.Equals(value) != true)) {
                    this.SetPasswordField = value;
                }
            }
        }
    }
    
    /// <summary>
    /// Stamp-Action for exporting contents (ExportStampAction).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="ExportStampAction", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class ExportStampAction : Torvivia.WindowsClient.TorviviaServiceReference.StampAction {
        
        private GarleVia.ContentFileType ContentFileTypeField;
        
        private bool CurrentVersionField;
        
        private string FilePathField;

        ///<summary>
        /// Creates a deep copy of this instance.
        ///</summary>
        public override object Clone() {
            return MemberwiseClone();
        }

        public override GarleVia.StampActionType ActionType
        {
            get
            {
                return GarleVia.StampActionType.Export;
            }
        }

        [DataMemberAttribute(IsRequired=true)]
        public GarleVia.ContentFileType ContentFileType {
            get {
                return this.ContentFileTypeField;
            }
            set {
                if ((this.ContentFileTypeField.Equals(value) != true)) {
                    this.ContentFileTypeField = value;
                }
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public bool CurrentVersion {
            get {
                return this.CurrentVersionField;
            }
            set {
                if ((this.CurrentVersionField.Equals(value) != true)) {
                    this.CurrentVersionField = value;
                }
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public string FilePath {
            get {
                return this.FilePathField;
            }
            set {
                if ((object.ReferenceEquals(this.FilePathField, value) != true)) {
                    this.FilePathField = value;
                }
            }
        }
    }
    
    /// <summary>
    /// Response for ClearRecycleBin method (ClearRecycleBinResponse).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="ClearRecycleBinResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct ClearRecycleBinResponse : IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        private Torvivia.WindowsClient.TorviviaServiceReference.ClearRecycleBinResult ResultField;

        #region Response Checker
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            switch (ResultField)
            {
                case ClearRecycleBinResult.Successfully:
                    Tools.StartTask(RecycleBin.Refresh);
                    break;
                case ClearRecycleBinResult.ReadonlyUserDocCountExceeded:
                    //Deleting of documents restricted to the read-only account because the limit on the number of documents is exceeded.
                    LanbeVo.TorviviaMessageBox.ShowWarning("Error.ReadonlyUserDocCountExceeded");
                    break;
            }
        }
        #endregion

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ClearRecycleBinResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    /// <summary>
    /// Response for DeleteTrashedContents method (DeleteTrashedContentsResponse).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="DeleteTrashedContentsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct DeleteTrashedContentsResponse : IResponse<DeleteTrashedContentsResult>, IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid[] DeletedContentIdsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.DeleteTrashedContentsResult ResultField;

        #region Response Checker
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            if(this.DeletedContentIds.HasValues())
                Tools.StartTask(RecycleBin.Refresh);
        }
        #endregion

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public System.Guid[] DeletedContentIds {
            get {
                return this.DeletedContentIdsField;
            }
            set {
                this.DeletedContentIdsField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.DeleteTrashedContentsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    /// <summary>
    /// Response for GetAuthenticatedUser method (GetAuthenticatedUserResponse).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="GetAuthenticatedUserResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetAuthenticatedUserResponse : IExtensibleDataObject {
        
        public bool AuthenticationError;

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaGroup[] GroupsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ClientInstance OtherInstanceField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetAuthenticatedUserResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaUser UserField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaGroup[] Groups {
            get {
                return this.GroupsField;
            }
            set {
                this.GroupsField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ClientInstance OtherInstance {
            get {
                return this.OtherInstanceField;
            }
            set {
                this.OtherInstanceField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetAuthenticatedUserResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaUser User {
            get {
                return this.UserField;
            }
            set {
                this.UserField = value;
            }
        }
    }
    
    /// <summary>
    /// Response for GetContentProperties method (GetContentPropertiesResponse).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="GetContentPropertiesResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetContentPropertiesResponse : IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaProperty[] PropertiesField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetContentPropertiesResult ResultField;
        
        private int VersionField;

        #region Response Checker
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            if (this.Properties != null)
                Array.Sort(this.Properties, (p1, p2) => p1.Position.CompareTo(p2.Position)); //sort properties by their position
        }
        #endregion

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaProperty[] Properties {
            get {
                return this.PropertiesField;
            }
            set {
                this.PropertiesField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetContentPropertiesResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }
    
    /// <summary>
    /// Response for GetPropertyDefinitions method (GetPropertyDefinitionsResponse).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="GetPropertyDefinitionsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetPropertyDefinitionsResponse : IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition[] DefinitionsField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionsResult ResultField;

        #region Response Checker
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            if (this.Definitions == null)
                this.Definitions = Empty<PropertyDefinition>.Array;
        }
        #endregion

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition[] Definitions {
            get {
                return this.DefinitionsField;
            }
            set {
                this.DefinitionsField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPropertyDefinitionsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    /// <summary>
    /// Response from GetTasksCounts method (GetTasksCountsResponse).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="GetTasksCountsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct GetTasksCountsResponse : IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private long QueryDateField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetTasksCountsResult ResultField;
        
        private System.Collections.Generic.Dictionary<Guid, System.Collections.Generic.Dictionary<Guid, int>> TasksCountsField;

        #region Response Checker
        [OnDeserialized]
        void OnDeserialized(StreamingContext context) {
            //cache group ids
            if(!this.TasksCounts.IsNullOrEmpty())
                foreach(var pair in this.TasksCounts)
                    if(!pair.Value.IsNullOrEmpty())
                        Cache.GroupId.Set(pair.Key, pair.Value.Keys);
        }
        #endregion

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public long QueryDate {
            get {
                return this.QueryDateField;
            }
            set {
                this.QueryDateField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetTasksCountsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<Guid, System.Collections.Generic.Dictionary<Guid, int>> TasksCounts {
            get {
                return this.TasksCountsField;
            }
            set {
                this.TasksCountsField = value;
            }
        }
    }
    
    /// <summary>
    /// Group email (GroupEmail).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="GroupEmail", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class GroupEmail :  IComparable<GroupEmail>, IIdItem, IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string EmailField;
        
        private GroupEmailState GroupStateField;
        
        private Guid IdField;
        
        private GroupEmailState UserStateField;

        #region IComparable<GroupEmail>
        /// <summary>
        /// Compares this instance with a specified object and indicates whether
        /// this instance precedes, follows, or appears in the same position
        /// in the sort order as the specified object.
        /// </summary>
        /// <param name="other">An instance to compare.</param>
        /// <see cref="IComparable.CompareTo" />
        public int CompareTo(GroupEmail other)
        {
            if (UserStateField != GroupEmailState.None)
            {
                if (other.UserStateField != GroupEmailState.None)
                    return String.CompareOrdinal(EmailField, other.EmailField);
                return 1; //other's UserState is None => this follows other
            }

            //UserState of this instance is None
            if (other.UserStateField != GroupEmailState.None)
                return -1; //other's UserState is not None => this precedes other

            return String.CompareOrdinal(EmailField, other.EmailField);
        }
        #endregion


        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                }
            }
        }
        
        [DataMemberAttribute()]
        public GroupEmailState GroupState {
            get {
                return this.GroupStateField;
            }
            set {
                if ((this.GroupStateField.Equals(value) != true)) {
                    this.GroupStateField = value;
                }
            }
        }
        
        [DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                }
            }
        }
        
        [DataMemberAttribute()]
        public GroupEmailState UserState {
            get {
                return this.UserStateField;
            }
            set {
                if ((this.UserStateField.Equals(value) != true)) {
                    this.UserStateField = value;
                }
            }
        }
    }
    
    /// <summary>
    /// A magnet's attachment (MagnetAttachment).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="MagnetAttachment", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct MagnetAttachment :  INamedItem, IIdItem, IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.MagnetAffinity AffinityField;
        
        private System.Guid MagnetIdField;
        
        private System.Guid ParentMagnetIdField;

        #region Contents
        /// <summary>
        /// Converts specified instance of <see cref="MagnetAttachment"/> to the <see cref="GarleVia.ContentId"/> equivalence (to the Magnet Id being more exact).
        /// </summary>
        /// <param name="ma">Instance to convert to the <see cref="GarleVia.ContentId"/> equivalence</param>
        /// <returns>New instance of <see cref="GarleVia.ContentId"/></returns>
        public static GarleVia.ContentId ToContentId(MagnetAttachment ma) { return ma.MagnetId.ToMagnetId(); }
        GarleVia.ContentId ToContentId() { return ToContentId(this); }
        #endregion

        #region ID
        public Guid Id
        {
            get { return MagnetId; }
        }
        #endregion

        #region Name
        /// <summary>
        /// Name of this magnet for this user.
        /// </summary>
        public string Name
        {
            get
            {
                return Cache.Names.Get(ToContentId(), (string)null, "Name.System");
            }
        }
        #endregion

        #region Image
        /// <summary>
        /// Gets an image for magnet.
        /// </summary>
        public Images16 Image16()
        {
            var of = (MagnetAffinity.Dynamic & AffinityField) == MagnetAffinity.Dynamic ? Images16.Magnet : Images16.GreyMagnet;
            return (MagnetAffinity.Static & AffinityField) == MagnetAffinity.Static
                ? new Images16(of, Images7.Anchor, ContentAlignment.BottomRight)
                : of;
        }

        /// <summary>
        /// Gets an image for magnet.
        /// </summary>
        /// <param name="withOverlay">Include overlay.</param>
        public Images32 Image32(bool withOverlay = false)
        {
            var of = (MagnetAffinity.Dynamic & AffinityField) == MagnetAffinity.Dynamic ? Images32.Magnet : Images32.GreyMagnet;
            return (MagnetAffinity.Static & AffinityField) == MagnetAffinity.Static
                ? new Images32(of, Images16.Anchor, ContentAlignment.BottomRight)
                : of;
        }
        #endregion
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.MagnetAffinity Affinity {
            get {
                return this.AffinityField;
            }
            set {
                this.AffinityField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public System.Guid MagnetId {
            get {
                return this.MagnetIdField;
            }
            set {
                this.MagnetIdField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public System.Guid ParentMagnetId {
            get {
                return this.ParentMagnetIdField;
            }
            set {
                this.ParentMagnetIdField = value;
            }
        }
    }
    
    /// <summary>
    /// General information on this magnet used for node (MagnetInfo).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="MagnetInfo", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed partial class MagnetInfo : ContentInfo {
        private bool HasConditionField;
        
        private System.Guid ParentMagnetIdField;

        #region Image
        public override Images16 Image16()
        {
            return Cache.Icons.Get16(Id, HasConditionField ? Images16.Magnet : Images16.Folder);
        }

        public override Images32 Image32(bool withOverlay = false)
        {
            return Cache.Icons.Get32(Id, HasConditionField ? Images32.Magnet : Images32.Folder);
        }
        #endregion
        
        [DataMemberAttribute(IsRequired=true)]
        public bool HasCondition {
            get {
                return this.HasConditionField;
            }
            set {
                this.HasConditionField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public System.Guid ParentMagnetId {
            get {
                return this.ParentMagnetIdField;
            }
            set {
                this.ParentMagnetIdField = value;
            }
        }
    }
    
    /// <summary>
    /// Message recipient (MessageRecipient).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="MessageRecipient", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.MessageRecipient.EmailAddress))]
    [KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.MessageRecipient.DynamicUser))]
    [KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.MessageRecipient.User))]
    public abstract partial class MessageRecipient :  ICloneable, IEquatable<MessageRecipient>, IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private GarleVia.RecipientType RecipientTypeField;

        ///<summary>
        /// Creates a deep copy of this instance.
        ///</summary>
        public abstract object Clone();

        #region Equality
        ///<summary>
        /// Indicates whether the current object is equal to another object of the same type.
        ///</summary>
        ///<returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        ///</returns>
        ///<param name="other">An object to compare with this object.</param>
        [JetBrains.Annotations.ContractAnnotation("null=>false")]
        public virtual bool Equals(MessageRecipient other)
        {
            return other != null &&
                other.RecipientTypeField == RecipientTypeField;
        }
        #endregion

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public GarleVia.RecipientType RecipientType {
            get {
                return this.RecipientTypeField;
            }
            set {
                this.RecipientTypeField = value;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [DebuggerStepThroughAttribute()]
        [DataContractAttribute(Name="MessageRecipient.EmailAddress", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
        public partial class EmailAddress : MessageRecipient {
            
            private string AddressField;

            ///<summary>
            /// Creates a deep copy of this instance.
            ///</summary>
            public override object Clone()
            {
                return MemberwiseClone();
            }

            public override bool Equals(MessageRecipient other) {
                var obj = other as EmailAddress;
                return
                    base.Equals(obj) &&
                    obj.AddressField == AddressField;
            }
            
            [DataMemberAttribute(IsRequired=true)]
            public string Address {
                get {
                    return this.AddressField;
                }
                set {
                    if ((object.ReferenceEquals(this.AddressField, value) != true)) {
                        this.AddressField = value;
                    }
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [DebuggerStepThroughAttribute()]
        [DataContractAttribute(Name="MessageRecipient.DynamicUser", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
        public partial class DynamicUser : MessageRecipient {
            ///<summary>
            /// Creates a deep copy of this instance.
            ///</summary>
            public override object Clone()
            {
                return MemberwiseClone();
            }

        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [DebuggerStepThroughAttribute()]
        [DataContractAttribute(Name="MessageRecipient.User", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
        public partial class User : MessageRecipient {
            
            private System.Guid UserIdField;

            ///<summary>
            /// Creates a deep copy of this instance.
            ///</summary>
            public override object Clone()
            {
                return MemberwiseClone();
            }

            public override bool Equals(MessageRecipient other) {
                var obj = other as User;
                return
                    base.Equals(obj) &&
                    obj.UserIdField == UserIdField;
            }
            
            [DataMemberAttribute(IsRequired=true)]
            public System.Guid UserId {
                get {
                    return this.UserIdField;
                }
                set {
                    if ((this.UserIdField.Equals(value) != true)) {
                        this.UserIdField = value;
                    }
                }
            }
        }
    }
}
