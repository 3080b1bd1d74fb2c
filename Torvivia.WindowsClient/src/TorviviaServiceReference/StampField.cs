namespace Torvivia.WindowsClient.TorviviaServiceReference {
    
    
    /// <summary>
    /// A field of a stamp: the values it sets, each falling back to its property definition's default.
    /// </summary>
    public partial class StampField : System.IEquatable<StampField> {
        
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
        /// A copy to send, with its definition: once saved, the stamp keeps the fields it sent
        /// (TorviviaStamp.SaveChanges) and shows them again with their definitions.
        /// </summary>
        public StampField CloneForSave() {
            return CloneObj();
        }
        
        /// <summary>
        /// The same values (a stamp's fields against the toolbox's edited copy): a stored definition
        /// counts by its id, only a new one by itself.
        /// </summary>
        public bool Equals(StampField other) {
            return other != null && PropDefId == other.PropDefId && AddOption == other.AddOption && OverwriteOption == other.OverwriteOption
                   && UserInput == other.UserInput && StringValue == other.StringValue && LongValue == other.LongValue
                   && OverwritesDefaultLongValue == other.OverwritesDefaultLongValue && DynamicDateSettings.Equals(DynamicDateSettings, other.DynamicDateSettings)
                   && System.Linq.Enumerable.SequenceEqual(DefaultSelectedIds ?? new System.Guid[0], other.DefaultSelectedIds ?? new System.Guid[0])
                   && (!ZALVITRO.Utilities.GuidExtensions.IsEmpty(PropDefId) || ReferenceEquals(PropertyDefinition, other.PropertyDefinition));
        }
        
        public override bool Equals(object obj) {
            return Equals(obj as StampField);
        }
        
        public override int GetHashCode() {
            return PropDefId.GetHashCode();
        }
    }
}
