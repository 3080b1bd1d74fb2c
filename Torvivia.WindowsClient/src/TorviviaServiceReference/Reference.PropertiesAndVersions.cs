namespace Torvivia.WindowsClient.TorviviaServiceReference {
    using System;
    using LanbeVo;
    using LorvoMex;
    using ZALVITRO.Utilities;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TorviviaProperty", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.DateTimeProperty))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.LongProperty))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SelectionProperty))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SingleLineTextProperty))]
    public abstract partial class TorviviaProperty : Torvivia.WindowsClient.TorviviaServiceReference.DataContractObject, System.IEquatable<Torvivia.WindowsClient.TorviviaServiceReference.TorviviaProperty> {
        
        private double PositionField;
        
        private System.Guid PropertyDefIdField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition _propertyDefinition;
        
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
        public System.Guid PropertyDefId {
            get {
                return this.PropertyDefIdField;
            }
            set {
                this.PropertyDefIdField = value;
            }
        }
        
        [System.Runtime.Serialization.OnDeserializedAttribute()]
        private void OnDeserialized(System.Runtime.Serialization.StreamingContext context) {
            Validate();
        }
        
        /// <summary>
        /// Puts the received values in order; called after deserialization.
        /// </summary>
        protected virtual void Validate() {
        }
        
        /// <summary>
        /// The definition set on this property, else the cached one of PropertyDefId.
        /// </summary>
        public Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition PropertyDefinition {
            get {
                return _propertyDefinition ?? (PropertyDefId.IsEmpty() ? null : Cache.PropertyDefinitions.Get(PropertyDefId));
            }
            set {
                _propertyDefinition = value;
            }
        }
        
        public string PropDefCaption {
            get { return Cache.PropertyDefinitions.GetCaption(PropertyDefId); }
        }
        
        public System.Guid PropGroupId {
            get { return Cache.PropertyDefinitions.GetPropGroupId(PropertyDefId); }
        }
        
        public bool IsReadOnly {
            get { return Cache.PropertyDefinitions.IsReadOnly(PropertyDefId); }
        }
        
        public bool FromExtraction {
            get { return Cache.PropertyDefinitions.IsExtraction(PropertyDefId); }
        }
        
        public string Image12Key {
            get { return Cache.PropertyDefinitions.GetImage12Key(PropertyDefId); }
        }
        
        public virtual string DisplayValue {
            get { return string.Empty; }
        }
        
        public virtual bool Searchable {
            get { return Cache.PropertyDefinitions.IsSearchable(PropertyDefId); }
        }
        
        internal virtual string InputDialogTitle { get; set; }
        
        internal virtual string InputDialogDescription { get; set; }
        
        internal virtual string InputDialogHelpText { get; set; }
        
        internal virtual Images32 InputDialogImage { get; set; }
        
        internal virtual string InputDialogImageKey { get; set; }
        
        /// <summary>
        /// Same kind of property for the same definition at the same position.
        /// </summary>
        public virtual bool Equals(Torvivia.WindowsClient.TorviviaServiceReference.TorviviaProperty other) {
            return other != null && other.GetType() == this.GetType() && other.PropertyDefIdField == this.PropertyDefIdField && other.PositionField == this.PositionField;
        }
        
        public override bool Equals(object obj) {
            return Equals(obj as Torvivia.WindowsClient.TorviviaServiceReference.TorviviaProperty);
        }
        
        public override int GetHashCode() {
            return PropertyDefIdField.GetHashCode();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SingleLineTextProperty", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class SingleLineTextProperty : Torvivia.WindowsClient.TorviviaServiceReference.TorviviaProperty, Torvivia.WindowsClient.ISingleLineTextProperty {
        
        private string ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
        
        public string EditableValue {
            get { return ValueField; }
        }
        
        public override string DisplayValue {
            get { return ValueField; }
        }
        
        public override bool Equals(TorviviaProperty other) {
            var otherproperty = other as SingleLineTextProperty;
            return base.Equals(otherproperty) && otherproperty.ValueField == ValueField;
        }
        
        public virtual void SetValue(Guid contentId, Guid? groupId, string newValue) {
            Func<UpdateSingleLineTextPropertyResponse> update = () => ServiceClient.TorviviaServiceClient.UpdateSingleLineTextProperty(new UpdateSingleLineTextPropertyArg
                {
                    ContentId = contentId,
                    NewValue = newValue,
                    PropDefId = PropertyDefId,
                    Position = Position
                });
            var rs = groupId == null
                ? update()
                : Program.MainForm.AddMessagePredicate<UpdateSingleLineTextPropertyResponse, UpdateSingleLineTextPropertyResult>(
                    GarleVia.ItemMessageType.AdditionalPropertiesChanged,
                    groupId: groupId.Value,
                    targetId: groupId.Value == contentId ? default(Guid?) : contentId.ToNullable(),
                    func: update,
                    result: UpdateSingleLineTextPropertyResult.Successfully);
            if (rs.Result != UpdateSingleLineTextPropertyResult.Successfully) {
                if (rs.Result == UpdateSingleLineTextPropertyResult.ReadonlyUserDocCountExceeded) {
                    TorviviaMessageBox.ShowError("Error.ReadonlyUserDocCountExceeded", true);
                    return;
                }
                new Torvivia.ClientExceptions.LogMessage(string.Format("Error: updating single line text property resulted '{0}' in '{1}'.", rs.Result, ToString()));
                TorviviaMessageBox.ShowError("ErrorMessage.ErrorSavingProperty", true);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TextPropDef", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SingleLineTextPropDef))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.MultiLineTextPropDef))]
    public abstract partial class TextPropDef : Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition {
        
        private string DefaultValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultValue {
            get {
                return this.DefaultValueField;
            }
            set {
                this.DefaultValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SingleLineTextPropDef", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed partial class SingleLineTextPropDef : Torvivia.WindowsClient.TorviviaServiceReference.TextPropDef {
        
        public SingleLineTextPropDef() {
            PropType = PropertyDefinitionType.SingleLineTextPropDef;
            PropSourceType = PropertyDefinitionSourceType.UserDefined;
            DefaultAddOption = AddType.IfNotExists;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultiLineTextPropDef", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed partial class MultiLineTextPropDef : Torvivia.WindowsClient.TorviviaServiceReference.TextPropDef {
        
        public MultiLineTextPropDef() {
            PropType = PropertyDefinitionType.MultiLineTextPropDef;
            PropSourceType = PropertyDefinitionSourceType.UserDefined;
            DefaultAddOption = AddType.IfNotExists;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConditionGroup", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed partial class ConditionGroup : Torvivia.WindowsClient.TorviviaServiceReference.Condition {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.LogicalOperator OperatorField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.Condition[] SubConditionsField;
        
        public override GarleVia.ConditionType ConditionType {
            get { return GarleVia.ConditionType.ConditionGroup; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.LogicalOperator Operator {
            get {
                return this.OperatorField;
            }
            set {
                this.OperatorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.Condition[] SubConditions {
            get {
                return this.SubConditionsField;
            }
            set {
                this.SubConditionsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContainsAllStringsCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed partial class ContainsAllStringsCondition : Torvivia.WindowsClient.TorviviaServiceReference.ContainsStringCondition {
        
        public override GarleVia.ConditionType ConditionType {
            get { return GarleVia.ConditionType.ContainsAllStringsCondition; }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UrlStampAction", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class UrlStampAction : Torvivia.WindowsClient.TorviviaServiceReference.StampAction {
        
        private string GetErrorMessageXPathField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UrlStampActionParam[] ParametersField;
        
        private string SuccessParametersField;
        
        private string UrlField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UrlExecutionMode UrlExecutionModeField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.UrlRequestMethod UrlRequestMethodField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GetErrorMessageXPath {
            get {
                return this.GetErrorMessageXPathField;
            }
            set {
                this.GetErrorMessageXPathField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UrlStampActionParam[] Parameters {
            get {
                return this.ParametersField;
            }
            set {
                this.ParametersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuccessParameters {
            get {
                return this.SuccessParametersField;
            }
            set {
                this.SuccessParametersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Url {
            get {
                return this.UrlField;
            }
            set {
                this.UrlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UrlExecutionMode UrlExecutionMode {
            get {
                return this.UrlExecutionModeField;
            }
            set {
                this.UrlExecutionModeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.UrlRequestMethod UrlRequestMethod {
            get {
                return this.UrlRequestMethodField;
            }
            set {
                this.UrlRequestMethodField = value;
            }
        }
        
        public override GarleVia.StampActionType ActionType {
            get { return GarleVia.StampActionType.Url; }
        }
        
        public override object Clone() {
            var clone = (UrlStampAction)MemberwiseClone();
            if (ParametersField != null)
                clone.ParametersField = Array.ConvertAll(ParametersField, p => (UrlStampActionParam)p.Clone());
            return clone;
        }
        
        public override bool Equals(StampAction other) {
            var that = other as UrlStampAction;
            return base.Equals(that) && that.UrlField == UrlField && that.UrlExecutionModeField == UrlExecutionModeField && that.UrlRequestMethodField == UrlRequestMethodField &&
                   that.SuccessParametersField == SuccessParametersField && that.GetErrorMessageXPathField == GetErrorMessageXPathField && ParametersField.EqRefListEquals(that.ParametersField);
        }
        
        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StampReferences", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class StampReferences : Torvivia.WindowsClient.TorviviaServiceReference.ConditionReferences {
        
        private long ArchivedContentField;
        
        private System.Guid[] MagnetIdsField;
        
        private long NonArchivedContentField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long ArchivedContent {
            get {
                return this.ArchivedContentField;
            }
            set {
                this.ArchivedContentField = value;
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
        public long NonArchivedContent {
            get {
                return this.NonArchivedContentField;
            }
            set {
                this.NonArchivedContentField = value;
            }
        }
        
        public override bool IsEmpty {
            get { return base.IsEmpty && ArchivedContentField == 0 && NonArchivedContentField == 0 && !MagnetIdsField.HasValues(); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchFieldId", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct SearchFieldId : System.IEquatable<Torvivia.WindowsClient.TorviviaServiceReference.SearchFieldId> {
        
        private GarleVia.ContentType ContentTypeField;
        
        private System.Guid FieldIdField;
        
        public SearchFieldId(System.Guid fieldId, GarleVia.ContentType contentType) {
            this.FieldIdField = fieldId;
            this.ContentTypeField = contentType;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.ContentType ContentType {
            get {
                return this.ContentTypeField;
            }
            set {
                this.ContentTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FieldId {
            get {
                return this.FieldIdField;
            }
            set {
                this.FieldIdField = value;
            }
        }
        
        public bool Equals(SearchFieldId other) {
            return other.FieldIdField == FieldIdField && other.ContentTypeField == ContentTypeField;
        }
        
        public override bool Equals(object obj) {
            return obj is SearchFieldId && Equals((SearchFieldId)obj);
        }
        
        public override int GetHashCode() {
            return FieldIdField.GetHashCode() ^ (int)ContentTypeField;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PDFConversion", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial class PDFConversion : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid ContentIdField;
        
        private System.Nullable<System.DateTime> EndConversionDateField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.PDFConversionStatus ExistenceField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> EndConversionDate {
            get {
                return this.EndConversionDateField;
            }
            set {
                this.EndConversionDateField = value;
            }
        }
        
        public bool EndConversionDateSpecified {
            get { return this.EndConversionDateField.HasValue; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.PDFConversionStatus Existence {
            get {
                return this.ExistenceField;
            }
            set {
                this.ExistenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TorviviaServiceVersion", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public partial struct TorviviaServiceVersion : System.Runtime.Serialization.IExtensibleDataObject, System.IEquatable<Torvivia.WindowsClient.TorviviaServiceReference.TorviviaServiceVersion> {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int DataVersionField;
        
        private int MethodsVersionField;
        
        public TorviviaServiceVersion(int dataVersion, int methodsVersion) {
            this.extensionDataField = null;
            this.DataVersionField = dataVersion;
            this.MethodsVersionField = methodsVersion;
        }
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int DataVersion {
            get {
                return this.DataVersionField;
            }
            set {
                this.DataVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int MethodsVersion {
            get {
                return this.MethodsVersionField;
            }
            set {
                this.MethodsVersionField = value;
            }
        }
        
        public bool Equals(TorviviaServiceVersion other) {
            return other.DataVersionField == DataVersionField && other.MethodsVersionField == MethodsVersionField;
        }
        
        public override bool Equals(object obj) {
            return obj is TorviviaServiceVersion && Equals((TorviviaServiceVersion)obj);
        }
        
        public override int GetHashCode() {
            return (DataVersionField * 397) ^ MethodsVersionField;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductVersion", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.TorviviaServiceInfoResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GetProductChangesArg))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.ProductChange))]
    public partial class ProductVersion : Torvivia.WindowsClient.TorviviaServiceReference.DataContractObject {
        
        private int BuildField;
        
        private int MajorField;
        
        private int MinorField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Build {
            get {
                return this.BuildField;
            }
            set {
                this.BuildField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Major {
            get {
                return this.MajorField;
            }
            set {
                this.MajorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Minor {
            get {
                return this.MinorField;
            }
            set {
                this.MinorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserMessage", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed partial class UserMessage : Torvivia.WindowsClient.TorviviaServiceReference.ItemMessage {
        
        private string MessageField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }
        
        public override string Title { get { return MessageField; } }
        
        public override IMessageBase GetResemblingItem(Guid targetId, Guid groupId) {
            return null;
        }
        
        public override Images16 ItemImage16(Images16 parentImage = null) {
            var actor = Contacts.TryGetUser(InitiatorId);
            return actor != null ? actor.Image16() : Images16.User;
        }
        
        public override Images16 ActionImage16 {
            get { return Images16.User; }
        }
        
        public override void ShowTargetInToolbox() {
            var user = Contacts.TryGetUser(InitiatorId);
            if (user != null)
                Program.MainForm.Toolbox.Show(user);
        }
        
        public override bool Resembles(IMessageBase item) {
            return false;
        }
        
        public override bool Visible {
            get { return true; }
        }
    }
}
