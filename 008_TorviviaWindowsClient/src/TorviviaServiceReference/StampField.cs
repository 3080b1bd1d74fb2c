namespace Torvivia.WindowsClient.TorviviaServiceReference {
    
    
    /// <summary>
    /// A field of a stamp: the values it sets, each falling back to its property definition's default.
    /// </summary>
    public partial class StampField {
        
        public string PropDefCaption {
            get { return PropertyDefinition != null ? PropertyDefinition.GetCaption(PropertyDefinition) : Cache.PropertyDefinitions.GetCaption(PropDefId); }
        }
        
        public AddType EffectiveAddOption {
            get { return AddOption ?? PropertyDefinition.DefaultAddOption; }
        }
        
        public OverwriteType EffectiveOverwriteOption {
            get { return OverwriteOption ?? PropertyDefinition.DefaultOverwriteOption; }
        }
        
        public bool EffectiveUserInput {
            get { return UserInput ?? PropertyDefinition.UserInput; }
        }
        
        public string EffectiveStringValue {
            get {
                var textPropDef = PropertyDefinition as TextPropDef;
                return StringValue ?? (textPropDef != null ? textPropDef.DefaultValue : null);
            }
        }
        
        public string FormatedEffectiveLongValue {
            get {
                var longPropDef = PropertyDefinition as LongPropDef;
                if (longPropDef == null)
                    return null;
                return longPropDef.FormatedValue(OverwritesDefaultLongValue ? LongValue : longPropDef.DefaultValue);
            }
        }
        
        /// <summary>
        /// A copy to edit; the arrays are copied too.
        /// </summary>
        public StampField CloneObj() {
            var clone = (StampField)MemberwiseClone();
            if (DefaultSelectedIdsField != null)
                clone.DefaultSelectedIdsField = (System.Guid[])DefaultSelectedIdsField.Clone();
            return clone;
        }
        
        /// <summary>
        /// A copy to send: a stored definition goes by its id, only a new one (no id yet) goes whole.
        /// </summary>
        public StampField CloneForSave() {
            var clone = CloneObj();
            if (!ZALVITRO.Utilities.GuidExtensions.IsEmpty(PropDefId))
                clone.PropertyDefinitionField = null;
            return clone;
        }
    }
}
