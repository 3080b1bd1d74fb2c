using System;
using System.Collections.Generic;
using GarleVia;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient.TorviviaServiceReference {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "PasswordPolicy", Namespace = "http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class PasswordPolicy : object, System.Runtime.Serialization.IExtensibleDataObject {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private int DigitMinCountField;
        private int LowercaseMinCountField;
        private int PasswordLengthField;
        private int SpecialCharMinCountField;
        private int UppercaseMinCountField;

        public override string ToString() {
            return string.Format(LorvoMex.ResourceStrings.Get("PasswordPolicyText"), PasswordLength,
                UppercaseMinCount, LowercaseMinCount, DigitMinCount, SpecialCharMinCount);
        }

        /// <remarks/>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DigitMinCount {
            get {
                return this.DigitMinCountField;
            }
            set {
                this.DigitMinCountField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LowercaseMinCount {
            get {
                return this.LowercaseMinCountField;
            }
            set {
                this.LowercaseMinCountField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PasswordLength {
            get {
                return this.PasswordLengthField;
            }
            set {
                this.PasswordLengthField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SpecialCharMinCount {
            get {
                return this.SpecialCharMinCountField;
            }
            set {
                this.SpecialCharMinCountField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UppercaseMinCount {
            get {
                return this.UppercaseMinCountField;
            }
            set {
                this.UppercaseMinCountField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ContainsAllStringsNearbyCondition", Namespace = "http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class ContainsAllStringsNearbyCondition : MultiTermsStringCondition {

        public override GarleVia.ConditionType ConditionType {
            get { return GarleVia.ConditionType.ContainsAllStringsNearbyCondition; }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ContainsAnyStringCondition", Namespace = "http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class ContainsAnyStringCondition : ContainsStringCondition {
             
        public override GarleVia.ConditionType ConditionType {
            get { return GarleVia.ConditionType.ContainsAnyStringCondition; }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "FieldStartsWithAnyStringCondition", Namespace = "http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class FieldStartsWithAnyStringCondition : MultiTermsStringCondition {

        public override GarleVia.ConditionType ConditionType {
            get { return GarleVia.ConditionType.FieldStartsWithAnyStringCondition; }
        }
    }
}


namespace Torvivia.WindowsClient.TorviviaServiceReference {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PropertyDefinition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CounterPropDef))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DateTimePropDef))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LongPropDef))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultiLineTextPropDef))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelectionPropDef))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SingleLineTextPropDef))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TextPropDef))]
    public abstract class PropertyDefinition : object, System.Runtime.Serialization.IExtensibleDataObject, IToolboxItem, INamedItem, IIdItem, IHasToolboxItem, IHasReferences {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string CaptionField;

        private GarleVia.ContentType ContentTypeField;

        private AddType DefaultAddOptionField;

        private OverwriteType DefaultOverwriteOptionField;

        private FieldImportDefinition[] FieldImportDefinitionsField;

        private System.Guid GroupIdField;

        private System.Guid IdField;

        private string InputSupportColumnField;

        private string InputSupportSQLField;

        private bool IsKeyPropField;

        private bool NotReferencableFromStampActionsAndVisualStampRowsField;

        private bool NotSearchableField;

        private bool NotSortableField;

        private bool NotStampableField;

        private System.Guid PropGroupIdField;

        private PropertyDefinitionSourceType PropSourceTypeField;

        private PropertyDefinitionType PropTypeField;

        private bool ReadOnlyField;

        private bool UserInputField;

        /// <remarks/>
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
        public string Caption {
            get {
                return this.CaptionField;
            }
            set {
                this.CaptionField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GarleVia.ContentType ContentType {
            get {
                return this.ContentTypeField;
            }
            set {
                this.ContentTypeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AddType DefaultAddOption {
            get {
                return this.DefaultAddOptionField;
            }
            set {
                this.DefaultAddOptionField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OverwriteType DefaultOverwriteOption {
            get {
                return this.DefaultOverwriteOptionField;
            }
            set {
                this.DefaultOverwriteOptionField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FieldImportDefinition[] FieldImportDefinitions {
            get {
                return this.FieldImportDefinitionsField;
            }
            set {
                this.FieldImportDefinitionsField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InputSupportColumn {
            get {
                return this.InputSupportColumnField;
            }
            set {
                this.InputSupportColumnField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InputSupportSQL {
            get {
                return this.InputSupportSQLField;
            }
            set {
                this.InputSupportSQLField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsKeyProp {
            get {
                return this.IsKeyPropField;
            }
            set {
                this.IsKeyPropField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NotReferencableFromStampActionsAndVisualStampRows {
            get {
                return this.NotReferencableFromStampActionsAndVisualStampRowsField;
            }
            set {
                this.NotReferencableFromStampActionsAndVisualStampRowsField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NotSearchable {
            get {
                return this.NotSearchableField;
            }
            set {
                this.NotSearchableField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NotSortable {
            get {
                return this.NotSortableField;
            }
            set {
                this.NotSortableField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NotStampable {
            get {
                return this.NotStampableField;
            }
            set {
                this.NotStampableField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PropGroupId {
            get {
                return this.PropGroupIdField;
            }
            set {
                this.PropGroupIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PropertyDefinitionSourceType PropSourceType {
            get {
                return this.PropSourceTypeField;
            }
            set {
                this.PropSourceTypeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PropertyDefinitionType PropType {
            get {
                return this.PropTypeField;
            }
            set {
                this.PropTypeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ReadOnly {
            get {
                return this.ReadOnlyField;
            }
            set {
                this.ReadOnlyField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UserInput {
            get {
                return this.UserInputField;
            }
            set {
                this.UserInputField = value;
            }
        }

        public bool AlwaysExists { get; private set; }

        [System.Runtime.Serialization.OnDeserialized()]
        private void OnDeserialized(System.Runtime.Serialization.StreamingContext context) {
            AlwaysExists = PropSourceTypeField == PropertyDefinitionSourceType.Default
                && (IdField == GarleVia.PropertyDefinitionInfo.Name.Id
                    || IdField == GarleVia.PropertyDefinitionInfo.Author.Id
                    || IdField == GarleVia.PropertyDefinitionInfo.Editor.Id
                    || IdField == GarleVia.PropertyDefinitionInfo.CreateDate.Id
                    || IdField == GarleVia.PropertyDefinitionInfo.ChangeDate.Id);
            Cache.PropertyDefinitions.Set(this);
            CaptionField = null;
        }

        public bool UsableForClickFinder {
            get {
                return (PropTypeField == PropertyDefinitionType.SingleLineTextPropDef
                        || PropTypeField == PropertyDefinitionType.SelectionPropDef
                        || PropTypeField == PropertyDefinitionType.DateTimePropDef
                        || PropTypeField == PropertyDefinitionType.LongPropDef)
                    && (PropSourceTypeField != PropertyDefinitionSourceType.Default
                        || GarleVia.PropertyDefinitionInfo.IsUseableForClickFinder(IdField) == true);
            }
        }

        public override string ToString() {
            return Cache.PropertyDefinitions.GetCaption(IdField);
        }

        public ZALVITRO.FormsUtilities.Controls.NamedString ToNamedString() {
            var caption = Cache.PropertyDefinitions.GetCaption(IdField);
            switch (PropSourceTypeField) {
                case PropertyDefinitionSourceType.Default:
                    return new ZALVITRO.FormsUtilities.Controls.NamedString("#" + caption + "#", caption,
                        PropSourceTypeField.ToImage16().Image);
                case PropertyDefinitionSourceType.Template:
                    return new ZALVITRO.FormsUtilities.Controls.NamedString("#[" + caption + "]#", caption,
                        PropSourceTypeField.ToImage16().Image);
                case PropertyDefinitionSourceType.UserDefined:
                    return new ZALVITRO.FormsUtilities.Controls.NamedString("#<" + caption + ">#", caption,
                        PropSourceTypeField.ToImage16().Image);
                case PropertyDefinitionSourceType.Extraction:
                    return new ZALVITRO.FormsUtilities.Controls.NamedString("#{" + caption + "}#", caption,
                        PropSourceTypeField.ToImage16().Image);
                default:
                    throw new ZALVITRO.Utilities.NotSupportedValueException<PropertyDefinitionSourceType>(PropSourceTypeField);
            }
        }

        public static string ReplaceIdMakros(string text, PropertyDefinition[] propertyDefintions) {
            if (!string.IsNullOrEmpty(text) && text.IndexOf('#') >= 0)
                foreach (var propDef in propertyDefintions)
                    text = text.Replace(NorvaRel.TorviviaStringTool.ToMakro(propDef.Id), propDef.ToNamedString().Value);
            return text;
        }

        public static string ReplaceNamedMakros(string text, PropertyDefinition[] propertyDefintions) {
            if (!string.IsNullOrEmpty(text) && text.IndexOf('#') >= 0)
                foreach (var propDef in propertyDefintions) {
                    var name = propDef.ToNamedString().Value;
                    if (name != null)
                        text = text.Replace(name, NorvaRel.TorviviaStringTool.ToMakro(propDef.Id));
                }
            return text;
        }

        public bool UserDefined {
            get { return PropSourceTypeField == PropertyDefinitionSourceType.UserDefined; }
        }

        public static string GetCaption([NotNull] PropertyDefinition pd) {
            return pd.Name;
        }

        public static Guid GetPropGroupId([NotNull] PropertyDefinition pd) {
            return !pd.PropGroupIdField.IsEmpty() ? pd.PropGroupIdField : GarleVia.PropertyGroupInfo.Common.Id;
        }

        public static readonly IComparer<PropertyDefinition> CaptionComparer = new ComparisonComparer<PropertyDefinition>(
            (x, y) => x == null ? y == null ? 0 : -1 : y == null ? 1 : String.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase));

        public static IComparer<PropertyDefinition> SourceTypeAndCaptionComparer([NotNull] IComparer<PropertyDefinitionSourceType> sourceTypeComparer) {
            return new ComparisonComparer<PropertyDefinition>((x, y) => {
                if (x == null)
                    return y == null ? 0 : -1;
                if (y == null)
                    return 1;
                var result = sourceTypeComparer.Compare(x.PropSourceTypeField, y.PropSourceTypeField);
                if (result != 0)
                    return result;
                return String.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase);
            });
        }

        public string Name {
            get { return CaptionField ?? (IdField.IsEmpty() ? null : Cache.PropertyDefinitions.GetCaption(IdField)); }
            set { CaptionField = value; }
        }

        Images16 INamedItem.Image16() {
            return PropSourceTypeField.ToImage16();
        }

        Images32 INamedItem.Image32(bool withOverlay) {
            return PropSourceTypeField.ToImage32();
        }

        IToolboxItem IHasToolboxItem.ToolboxItem {
            get { return this; }
        }

        List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource) {
            var result = new List<ContentMenuDef>();
            if (Groups.Instance.IsDesigner(this.GroupIdField))
            {
                var isDesigner = false;
                switch (tab) {
                    case ToolboxTab.Properties:
                        result.Add(new ContentMenuDef("MenuItem.Edit", MenuImage.Edit, delegate(IToolboxItem content) {
                            PropDefProperty.EditPropDef(content as PropertyDefinition);
                        }));
                        isDesigner = true;
                        break;
                    case ToolboxTab.References:
                        isDesigner = true;
                        break;
                }
                if (isDesigner && Groups.Instance.IsAdmin(this.GroupIdField))
                    result.Add(new ContentMenuDef("MenuItem.Delete", MenuImage.DeleteFinally, delegate(IToolboxItem content) {
                        DeletePropDef();
                    }));
            }
            return result;
        }

        private void DeletePropDef() {
            if (!WinformsTools.DeleteConfirmed("PropDefDeleteDialog", Name))
                return;

            Tools.StartTask(delegate {
                var response = Program.MainForm.AddMessagePredicate(GarleVia.ItemMessageType.PropDefRemoved,
                    GroupIdField, null, delegate {
                        return ServiceClient.TorviviaServiceClient.RemovePropertyDefinition(new RemovePropertyDefinitionArg {
                            PropDefId = IdField
                        });
                    },
                    RemovePropertyDefinitionResult.Successfully);

                LanbeVo.TorviviaMessageBox.ShowFormated("RemovePropertyDefinitionResult." + response.Result, response.Result == RemovePropertyDefinitionResult.Successfully ? System.Windows.Forms.MessageBoxIcon.Information : System.Windows.Forms.MessageBoxIcon.Information, Name);

                switch (response.Result) {
                    case RemovePropertyDefinitionResult.Successfully:
                        Cache.StampFields.Clear();
                        Cache.PropertyGroups.Remove(GroupIdField);
                        Cache.PropertyDefinitions.Update(IdField);
                        GroupControl.UpdateStampTree(GroupIdField);
                        break;
                    case RemovePropertyDefinitionResult.CannotRemovePropertyDefinitionWithReferences:
                        Program.MainForm.Toolbox.ShowTab(ToolboxTab.References);
                        break;
                }
            });
        }

        bool IToolboxItem.EqualsForToolbox(IToolboxItem other) {
            return ReferenceEquals(this, other);
        }

        public ToolBoxItemType ToolBoxItemType {
            get { return ToolBoxItemType.PropertyDefinition; }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LongPropDef", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CounterPropDef))]
    public class LongPropDef : PropertyDefinition {

        public const byte DefaultDecimalPlaces = 4;

        private byte DecimalPlacesField;

        private System.Nullable<long> DefaultValueField;

        private string FormatField;

        public LongPropDef() {
            this.PropType = PropertyDefinitionType.LongPropDef;
            this.PropSourceType = PropertyDefinitionSourceType.UserDefined;
            DefaultAddOption = AddType.IfNotExists;
            this.DecimalPlacesField = DefaultDecimalPlaces;
        }

        public static string DefaultFormat(byte decimalPlaces = DefaultDecimalPlaces) {
            return "N" + decimalPlaces;
        }

        public static string DefaultFormatedValue(long? value, byte decimalPlaces = DefaultDecimalPlaces) {
            return !value.HasValue ? string.Empty : value.ToString(decimalPlaces, DefaultDisplayFormat(value, decimalPlaces));
        }

        public string FormatedValue(long? value) {
            return !value.HasValue ? string.Empty : value.ToString(this.DecimalPlacesField, FormatField ?? DefaultDisplayFormat(value, this.DecimalPlacesField));
        }

        public string FormatedDefaultValue {
            get { return FormatedValue(DefaultValueField); }
        }

        private static string DefaultDisplayFormat(long? value, byte decimalPlaces = DefaultDecimalPlaces) {
            return !value.HasValue ? string.Empty : DefaultFormat(value.Value % MathExtensions.Pow(10L, decimalPlaces) == 0 ? Zero.Byte : decimalPlaces);
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte DecimalPlaces {
            get {
                return this.DecimalPlacesField;
            }
            set {
                this.DecimalPlacesField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> DefaultValue {
            get {
                return this.DefaultValueField;
            }
            set {
                this.DefaultValueField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Format {
            get {
                return this.FormatField;
            }
            set {
                this.FormatField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CounterPropDef", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class CounterPropDef : LongPropDef {

        public CounterPropDef() {
            DefaultAddOption = AddType.IfNotExistsElseIgnore;
            this.ReadOnly = true;
            this.UserInput = false;
            this.DefaultValue = 0;
            base.Format = "F0";
        }
    }
}
