using System;
using Torvivia.ClientExceptions;
using LanbeVo;
using LorvoMex;
using GarleVia;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient.TorviviaServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DateTimePropDef", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public sealed class DateTimePropDef : PropertyDefinition {
        
        private Torvivia.WindowsClient.TorviviaServiceReference.DynamicDateSettings DefaultValueField;
        
        private string FormatField;
        
        private bool IncreaseOnlyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Torvivia.WindowsClient.TorviviaServiceReference.DynamicDateSettings DefaultValue {
            get {
                return this.DefaultValueField;
            }
            set {
                this.DefaultValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Format {
            get {
                return this.FormatField;
            }
            set {
                this.FormatField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IncreaseOnly {
            get {
                return this.IncreaseOnlyField;
            }
            set {
                this.IncreaseOnlyField = value;
            }
        }

        public DateTimePropDef(){
            PropType = PropertyDefinitionType.DateTimePropDef;
            PropSourceType = PropertyDefinitionSourceType.UserDefined;
            DefaultAddOption = AddType.IfNotExists;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DateTimeProperty", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DateTimeProperty : TorviviaProperty {
        
        private System.DateTime ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }

        public override bool Equals(TorviviaProperty other) {
            var otherproperty = other as DateTimeProperty;
            return base.Equals(otherproperty) && otherproperty.ValueField == ValueField;
        }


        public override string DisplayValue {
            get { return Value.ToString(Cache.PropertyDefinitions.GetLastKnownDateTimeFormat(PropertyDefId).EmptyToNull() ?? "d"); }
        }
    }

    internal sealed class EmailAttachmentBlackListProperty : TorviviaProperty, ISingleLineTextProperty {
        #region Constructors

        internal EmailAttachmentBlackListProperty(string value) {
            EditableValue = value;
        }

        #endregion
        #region Methods

        public string EditableValue { get; private set; }

        public void SetValue(Guid contentId, Guid? groupId, string newValue) {
            var result = Program.MainForm.AddMessagePredicate<SetGroupEmailAttachmentBlackListResponse, SetGroupEmailAttachmentBlackListResult>(
                ItemMessageType.AdditionalPropertiesChanged,
                groupId: contentId, targetId: null,
                func: () => ServiceClient.TorviviaServiceClient.SetGroupEmailAttachmentBlackList(new SetGroupEmailAttachmentBlackListArg {
                    GroupId = contentId,
                    BlackList = newValue,
                }),
                result: SetGroupEmailAttachmentBlackListResult.Successfully);

            if (result.Result != SetGroupEmailAttachmentBlackListResult.Successfully) {
                TorviviaMessageBox.ShowError(result.Result.ToString(), true);
            }
        }

        #endregion

        #region Overrides

        public override bool Equals(TorviviaProperty other) {
            var otherproperty = other as EmailAttachmentBlackListProperty;
            return base.Equals(otherproperty) && otherproperty.EditableValue == EditableValue;
        }

        internal override string InputDialogTitle {
            get { return ResourceStrings.Get("DialogEmailAttachmentBlackList.Title"); }
        }

        internal override string InputDialogDescription {
            get { return ResourceStrings.Get("DialogEmailAttachmentBlackList.Description"); }
        }

        internal override string InputDialogHelpText {
            get { return ResourceStrings.Get("DialogEmailAttachmentBlackList.HelpText"); }
        }

        internal override Images32 InputDialogImage {
            get { return Images32.Properties; }
        }

        #endregion
    }

    internal sealed class EmailAttachmentWhiteListProperty : TorviviaProperty, ISingleLineTextProperty {
        #region Constructors

        internal EmailAttachmentWhiteListProperty(string value) {
            EditableValue = value;
        }

        #endregion
        #region Methods

        public string EditableValue { get; private set; }

        public void SetValue(Guid contentId, Guid? groupId, string newValue) {
            var result = Program.MainForm.AddMessagePredicate<SetGroupEmailAttachmentWhiteListResponse, SetGroupEmailAttachmentWhiteListResult>(
                ItemMessageType.AdditionalPropertiesChanged,
                groupId: contentId, targetId: null,
                func: () => ServiceClient.TorviviaServiceClient.SetGroupEmailAttachmentWhiteList(new SetGroupEmailAttachmentWhiteListArg {
                    GroupId = contentId,
                    WhiteList = newValue,
                }),
                result: SetGroupEmailAttachmentWhiteListResult.Successfully);

            if (result.Result != SetGroupEmailAttachmentWhiteListResult.Successfully) {
                TorviviaMessageBox.ShowError(result.Result.ToString(), true);
            }
        }

        #endregion

        #region Overrides

        public override bool Equals(TorviviaProperty other) {
            var otherproperty = other as EmailAttachmentWhiteListProperty;
            return base.Equals(otherproperty) && otherproperty.EditableValue == EditableValue;
        }

        internal override string InputDialogTitle {
            get { return ResourceStrings.Get("DialogEmailAttachmentWhiteList.Title"); }
        }

        internal override string InputDialogDescription {
            get { return ResourceStrings.Get("DialogEmailAttachmentWhiteList.Description"); }
        }

        internal override string InputDialogHelpText {
            get { return ResourceStrings.Get("DialogEmailAttachmentWhiteList.HelpText"); }
        }

        internal override Images32 InputDialogImage {
            get { return Images32.Properties; }
        }

        #endregion
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LongProperty", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LongProperty : TorviviaProperty {
        
        private System.Nullable<long> ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<long> Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }


        #region Overrides

        public override bool Equals(TorviviaProperty other) {
            var otherproperty = other as LongProperty;
            return base.Equals(otherproperty) && otherproperty.ValueField == ValueField;
        }


        internal override string InputDialogTitle {
            get { return string.Format(ResourceStrings.Get("TextEditDialog.Title"), PropDefCaption); }
        }

        internal override string InputDialogDescription {
            get { return string.Format(ResourceStrings.Get("TextEditDialog.Description"), PropDefCaption); }
        }

        internal override string InputDialogHelpText {
            get { return null; }
        }

        internal override Images32 InputDialogImage {
            get { return Images32.Properties; }
        }

        public override string DisplayValue {
            get { return FormatedValue; }
        }

        #endregion
        /// <summary>
        ///  Formats property value using propertyDefinition format info. If propDef can't be
        ///  retrieved, formats value using DefaultFormatedValue
        /// </summary>
        public string FormatedValue {
            get {
                if (Value == null)
                    return string.Empty;
                var propDef = PropertyDefId.IsEmpty() ? null : Cache.PropertyDefinitions.Get(PropertyDefId) as LongPropDef;
                if (propDef != null)
                    return propDef.FormatedValue(Value.Value);
                return LongPropDef.DefaultFormatedValue(Value, 4);
            }
        }

        public void SetValue(Guid contentId, Guid? groupId, long? newValue) {
            UpdateLongPropertyResponse rs;
            if (groupId == null) {
                rs = ServiceClient.TorviviaServiceClient.UpdateLongProperty(new UpdateLongPropertyArg
                {
                    ContentId = contentId, 
                    NewValue = newValue, 
                    PropDefId = PropertyDefId, 
                    Position = Position
                });
            }
            else {
                rs = Program.MainForm.AddMessagePredicate<UpdateLongPropertyResponse, UpdateLongPropertyResult>(
                    ItemMessageType.AdditionalPropertiesChanged,
                    groupId: groupId.Value,
                    targetId: groupId.Value == contentId ? default(Guid?) : contentId.ToNullable(),
                    func: () => ServiceClient.TorviviaServiceClient.UpdateLongProperty(new UpdateLongPropertyArg
                    {
                        ContentId = contentId,
                        NewValue = newValue,
                        PropDefId = PropertyDefId,
                        Position = Position
                    }),
                    result: UpdateLongPropertyResult.Successfully);
            }
            
            if (rs.Result != UpdateLongPropertyResult.Successfully) {
                if (rs.Result == UpdateLongPropertyResult.ReadonlyUserDocCountExceeded) {
                    TorviviaMessageBox.ShowError("Error.ReadonlyUserDocCountExceeded", true);
                    return;
                }
                new LogMessage(string.Format("Error: updating long property resulted '{0}' in '{1}'.", rs.Result, ToString()));
                TorviviaMessageBox.ShowError("ErrorMessage.ErrorSavingProperty", true);
            }
        }
    }
}
