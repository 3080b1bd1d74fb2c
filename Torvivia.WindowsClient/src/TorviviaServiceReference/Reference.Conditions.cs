namespace Torvivia.WindowsClient.TorviviaServiceReference {
    using System.Runtime.Serialization;
    using System;
    using ZALVITRO.Utilities;
    
    
    /// <summary>
    /// Describes a column instance in the grid.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ColumnInfo", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public partial struct ColumnInfo : System.IEquatable<ColumnInfo>, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Torvivia.WindowsClient.TorviviaServiceReference.ColumnAggregationType AggregationTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid PropDefIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> WidthField;
        
        /// <summary>
        /// Initializes a new instance of the ColumnInfo struct.
        /// </summary>
        public ColumnInfo(System.Guid propDefId, Torvivia.WindowsClient.TorviviaServiceReference.ColumnAggregationType aggregationType = Torvivia.WindowsClient.TorviviaServiceReference.ColumnAggregationType.None) {
            this.PropDefIdField = propDefId;
            this.AggregationTypeField = aggregationType;
            this.extensionDataField = null;
            this.WidthField = default(System.Nullable<int>);
        }

        /// <summary>
        /// Creates a column info matcing a property definition.
        /// </summary>
        /// <param name="propDef">Property definition.</param>
        /// <returns>New column info struct.</returns>
        public static ColumnInfo FromPropDef(PropertyDefinition propDef) {
            return new ColumnInfo(propDef.Id,
                (propDef.UserDefined && propDef.GetType() == typeof(LongPropDef))
                    ? ColumnAggregationType.Sum
                    : ColumnAggregationType.None);
        }
        
        /// <summary>
        /// Checks whether this structure equals another one.
        /// </summary>
        /// <param name="other">Other column info instance.</param>
        /// <returns>True if equals, false if doesn't.</returns>
        public bool Equals(ColumnInfo other) {
            return other.PropDefIdField == this.PropDefIdField && other.AggregationTypeField == this.AggregationTypeField && other.WidthField == this.WidthField;
        }
        
        /// <summary>
        /// Gets or sets an object that contains extra data that can only be recognized by someone familiar with the type, when it is encountered.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the value to use for this column.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ColumnAggregationType AggregationType {
            get {
                return this.AggregationTypeField;
            }
            set {
                this.AggregationTypeField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the identifier of a property definition.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid PropDefId {
            get {
                return this.PropDefIdField;
            }
            set {
                this.PropDefIdField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the column width.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> Width {
            get {
                return this.WidthField;
            }
            set {
                this.WidthField = value;
            }
        }
    }
    
    /// <summary>
    /// References to all lists involved in a search condition.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConditionReferences", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StampReferences))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PropertyDefinitionReferences))]
    [System.SerializableAttribute()]
    public partial class ConditionReferences : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid[] MagnetIdsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Torvivia.WindowsClient.TorviviaServiceReference.SearchQueryReference[] SearchQueryReferencesField;
        
        /// <summary>
        /// Gets whether the reference collection is empty.
        /// </summary>
        public virtual bool IsEmpty {
            get { return this.MagnetIdsField.IsNullOrEmpty() && this.SearchQueryReferencesField.IsNullOrEmpty(); }
        }
        
        /// <summary>
        /// Gets or sets an object that contains extra data that can only be recognized by someone familiar with the type, when it is encountered.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets collection of item IDs to search in.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] MagnetIds {
            get {
                return this.MagnetIdsField;
            }
            set {
                this.MagnetIdsField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets collection of search query references.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SearchQueryReference[] SearchQueryReferences {
            get {
                return this.SearchQueryReferencesField;
            }
            set {
                this.SearchQueryReferencesField = value;
            }
        }
    }
    
    /// <summary>
    /// A condition that can be applied to a source.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Condition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultiFieldCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DynamicDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DynamicRangeDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PastDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FutureDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FixedDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FixedRangeDateTimeConditionBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GtoeDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FixedRangeDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LtoeDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultiTermsStringCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContainsStringCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContainsAllStringsCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContainsAnyStringCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContainsAllStringsNearbyCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FieldStartsWithAnyStringCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RegexCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StringEqualsCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelectionCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelectionContainsIdCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelectionContainsAllIdsCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelectionContainsAnyIdCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelectionEqualsCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FieldExistsCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FieldNotExistsCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LongCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FixedRangeLongConditionBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ComparingLongCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FixedRangeLongCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConditionGroup))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AlwaysTrueCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TypeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StampedCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContentIsStampedCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContentIsNotStampedCondition))]
    [System.SerializableAttribute()]
    public abstract partial class Condition : Torvivia.WindowsClient.TorviviaServiceReference.DataContractObject, LanbeVo.IRowId, System.IEquatable<LanbeVo.IRowId> {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        /// <summary>
        /// Type of the set of rules included in condition.
        /// </summary>
        public abstract GarleVia.ConditionType ConditionType {
            get;
        }
        
        /// <summary>
        /// Gets or sets user string representation of the condition.
        /// </summary>
        public string Text {
            get;
            set;
        }
        
        /// <summary>
        /// Gets the sort order of a condition. Lowest sort order means first in sql query.
        /// </summary>
        /// <returns>Sort as a long.</returns>
        public virtual long GetSort() {
            return 1;
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="other">The object to compare with the current object. </param>
        [JetBrains.Annotations.ContractAnnotationAttribute("null=>false")]
        public virtual bool RuleEquals(Condition other) {
            return other != null && other.ConditionType == this.ConditionType;
        }
        
        /// <summary>
        /// Determines serves as a hash function for a particular type.
        /// </summary>
        protected virtual int GetRuleHashCode() {
            return this.ConditionType.GetHashCode();
        }
        
        /// <summary>
        /// Indicates whether the current row ID is equal to another object of the same type.
        /// </summary>
        /// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(LanbeVo.IRowId other) {
            if (other is Condition) {
                return ((Condition)other).Id.Equals(this.Id);
            }
            return false;
        }
        
        /// <summary>
        /// Gets or sets a unique identifier of current instance.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        /// <summary>
        /// Provides an equality comparer for rules using <see cref="M:Torvivia.WindowsClient.TorviviaServiceReference.Condition.RuleEquals(Torvivia.WindowsClient.TorviviaServiceReference.Condition)"/>.
        /// </summary>
        protected sealed class RuleEqualityComparer : System.Collections.Generic.IEqualityComparer<Condition> {
            private RuleEqualityComparer() {
            }
            
            /// <summary>
            /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
            /// </summary>
            /// <param name="x">The condition to compare with the current object. </param>
            /// <param name="y">The object to compare with the current object. </param>
            public bool Equals(Condition x, Condition y) {
                if (x == null) {
                    return y == null;
                }
                return x.RuleEquals(y);
            }
            
            /// <summary>
            /// Determines serves as a hash function for a particular type.
            /// </summary>
            /// <param name="obj">Condition to get a hash code for.</param>
            public int GetHashCode(Condition obj) {
                if (obj != null) {
                    return obj.GetRuleHashCode();
                }
                return 0;
            }
            
            /// <summary>
            /// Default rule equality comparer.
            /// </summary>
            public static readonly Condition.RuleEqualityComparer Instance = new Condition.RuleEqualityComparer();
        }
    }
    
    /// <summary>
    /// A condition applied to one or more fields.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultiFieldCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LongCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FixedRangeLongConditionBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ComparingLongCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FixedRangeLongCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DynamicDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DynamicRangeDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PastDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FutureDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FixedDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FixedRangeDateTimeConditionBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GtoeDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FixedRangeDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LtoeDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultiTermsStringCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContainsStringCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContainsAllStringsCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContainsAnyStringCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContainsAllStringsNearbyCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FieldStartsWithAnyStringCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RegexCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StringEqualsCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelectionCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelectionContainsIdCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelectionContainsAllIdsCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelectionContainsAnyIdCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelectionEqualsCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FieldExistsCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FieldNotExistsCondition))]
    [System.SerializableAttribute()]
    public abstract partial class MultiFieldCondition : Torvivia.WindowsClient.TorviviaServiceReference.Condition {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Torvivia.WindowsClient.TorviviaServiceReference.SearchFieldId[] FieldIdsField;
        
        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="other">The object to compare with the current object. </param>
        public override bool RuleEquals(Torvivia.WindowsClient.TorviviaServiceReference.Condition other) {
            MultiFieldCondition o = other as MultiFieldCondition;
            return
                base.RuleEquals(o) &&
                o.FieldIdsField.HasSameValues(this.FieldIdsField);
        }
        
        /// <summary>
        /// Determines serves as a hash function for a particular type.
        /// </summary>
        protected override int GetRuleHashCode() {
            return base.GetRuleHashCode() ^ this.FieldIdsField.AggregatedHashCode();
        }
        
        /// <summary>
        /// Gets or sets ID list of field to compare with.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SearchFieldId[] FieldIds {
            get {
                return this.FieldIdsField;
            }
            set {
                this.FieldIdsField = value;
            }
        }
    }
    
    /// <summary>
    /// A condition for long value in a field.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LongCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FixedRangeLongConditionBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ComparingLongCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FixedRangeLongCondition))]
    [System.SerializableAttribute()]
    public abstract partial class LongCondition : Torvivia.WindowsClient.TorviviaServiceReference.MultiFieldCondition {
    }
    
    /// <summary>
    /// A condition for long value in a field.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FixedRangeLongConditionBase", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ComparingLongCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FixedRangeLongCondition))]
    [System.SerializableAttribute()]
    public abstract partial class FixedRangeLongConditionBase : Torvivia.WindowsClient.TorviviaServiceReference.LongCondition {

        /// <summary>
        /// See <see cref="M:Torvivia.WindowsClient.TorviviaServiceReference.Condition.RuleEquals(Torvivia.WindowsClient.TorviviaServiceReference.Condition)"/>.
        /// </summary>
        public override bool RuleEquals(Torvivia.WindowsClient.TorviviaServiceReference.Condition other) {
            var otherCondition = other as FixedRangeLongConditionBase;
            return
                base.RuleEquals(otherCondition) &&
                otherCondition.IncludingLowerBound == this.IncludingLowerBound &&
                otherCondition.IncludingUpperBound == this.IncludingUpperBound;
        }
        
        /// <summary>
        /// Determines serves as a hash function for a particular type.
        /// </summary>
        protected override int GetRuleHashCode() {
            return 
                base.GetRuleHashCode() ^ 
                this.IncludingLowerBound.GetHashCode() ^ 
                this.IncludingUpperBound.GetHashCode();
        }

        internal abstract long IncludingLowerBound {
            get;
        }

        internal abstract long IncludingUpperBound {
            get;
        }

    }

    /// <summary>
    /// A condition that validates a long value in a field.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ComparingLongCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public sealed partial class ComparingLongCondition : FixedRangeLongConditionBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Torvivia.WindowsClient.TorviviaServiceReference.ValueComparingOperator OperatorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ValueField;
        
        /// <summary>
        /// <see cref="P:Torvivia.WindowsClient.TorviviaServiceReference.Condition.ConditionType"/>
        /// </summary>
        public override GarleVia.ConditionType ConditionType {
            get {
                return (GarleVia.ConditionType)(384);
            }
        }
        
        /// <summary>
        /// Gets or sets comparison operator.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ValueComparingOperator Operator {
            get {
                return this.OperatorField;
            }
            set {
                this.OperatorField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets value to compare with the value of the field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }

        internal override long IncludingLowerBound {
            get {
                switch (this.Operator) {
                    case ValueComparingOperator.LessThan:
                        if (this.Value == long.MinValue) {
                            throw new InvalidOperationException();
                        }
                        return long.MinValue;
                    case ValueComparingOperator.LessThanOrEqual:
                        return long.MinValue;
                    case ValueComparingOperator.Equals:
                    case ValueComparingOperator.GreaterThanOrEqual:
                        return this.Value;
                    case ValueComparingOperator.GreaterThan:
                        return checked(this.Value + 1);
                    default:
                        throw new NotSupportedValueException<ValueComparingOperator>(this.Operator);
                }
            }
        }

        internal override long IncludingUpperBound {
            get {
                switch (this.Operator) {
                    case ValueComparingOperator.LessThan:
                        return checked(this.Value - 1);
                    case ValueComparingOperator.Equals:
                    case ValueComparingOperator.LessThanOrEqual:
                        return this.Value;
                    case ValueComparingOperator.GreaterThanOrEqual:
                        return long.MaxValue;
                    case ValueComparingOperator.GreaterThan:
                        if (this.Value == long.MaxValue) {
                            throw new InvalidOperationException();
                        }
                        return long.MaxValue;
                    default:
                        throw new NotSupportedValueException<ValueComparingOperator>(this.Operator);
                }
            }
        }
    }
    
    /// <summary>
    /// A condition that validates a long value in a field.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FixedRangeLongCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public sealed partial class FixedRangeLongCondition : FixedRangeLongConditionBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long LowerBoundFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long UpperBoundFieldField;
        
        /// <summary>
        /// <see cref="P:Torvivia.WindowsClient.TorviviaServiceReference.Condition.ConditionType"/>
        /// </summary>
        public override GarleVia.ConditionType ConditionType {
            get {
                return (GarleVia.ConditionType)(385);
            }
        }

        public override long GetSort() {
            return this.LowerBoundField;
        }

        /// <summary>
        /// Gets or sets lower bound of long value in a field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long LowerBoundField {
            get {
                return this.LowerBoundFieldField;
            }
            set {
                this.LowerBoundFieldField = value;
            }
        }

        /// <summary>
        /// Gets or sets upper bound of long value in a field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long UpperBoundField {
            get {
                return this.UpperBoundFieldField;
            }
            set {
                this.UpperBoundFieldField = value;
            }
        }

        internal override long IncludingLowerBound {
            get {
                return this.LowerBoundFieldField;
            }
        }

        internal override long IncludingUpperBound {
            get {
                return this.UpperBoundFieldField;
            }
        }
    }
    
    /// <summary>
    /// A condition for stamps
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StampedCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContentIsStampedCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContentIsNotStampedCondition))]
    [System.SerializableAttribute()]
    public abstract partial class StampedCondition : Torvivia.WindowsClient.TorviviaServiceReference.Condition {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid StampIdField;
        
        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="other">The object to compare with the current object. </param>
        public override bool RuleEquals(Torvivia.WindowsClient.TorviviaServiceReference.Condition other) {
            var otherCondition = other as StampedCondition;
            return
                base.RuleEquals(otherCondition) &&
                otherCondition.StampIdField == this.StampIdField;
        }
        
        /// <summary>
        /// Determines serves as a hash function for a particular type.
        /// </summary>
        protected override int GetRuleHashCode() {
            return base.GetRuleHashCode() ^ this.StampIdField.GetHashCode();
        }
        
        /// <summary>
        /// Gets or sets an ID of the stamp to check for.
        /// </summary>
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

    /// <summary>
    /// A condition that checks whether a particular stamp has been applied to the parent container or sub-item,
    /// but does not exist for any of the sub-item(s). This condition will ignore deleted sub-items (regardless if they
    /// were stamped before deletion).
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContentIsNotStampedCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public sealed partial class ContentIsNotStampedCondition : Torvivia.WindowsClient.TorviviaServiceReference.StampedCondition {

        /// <summary>
        /// <see cref="P:Torvivia.WindowsClient.TorviviaServiceReference.Condition.ConditionType"/>
        /// </summary>
        public override GarleVia.ConditionType ConditionType {
            get {
                return (GarleVia.ConditionType)(321);
            }
        }
    }

    /// <summary>
    /// A condition that checks whether a particular stamp has been applied to a parent container or any of its non-deleted
    /// sub-item(s).
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContentIsStampedCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public sealed partial class ContentIsStampedCondition : Torvivia.WindowsClient.TorviviaServiceReference.StampedCondition {

        /// <summary>
        /// <see cref="P:Torvivia.WindowsClient.TorviviaServiceReference.Condition.ConditionType"/>
        /// </summary>
        public override GarleVia.ConditionType ConditionType {
            get {
                return (GarleVia.ConditionType)(320);
            }
        }
    }

    /// <summary>
    /// A condition that always returns TRUE.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AlwaysTrueCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public partial class AlwaysTrueCondition : Torvivia.WindowsClient.TorviviaServiceReference.Condition {

        /// <summary>
        /// <see cref="P:Torvivia.WindowsClient.TorviviaServiceReference.Condition.ConditionType"/>
        /// </summary>
        public override GarleVia.ConditionType ConditionType {
            get {
                return (GarleVia.ConditionType)(1);
            }
        }
    }

    /// <summary>
    /// A condition for multiple string terms in a field.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultiTermsStringCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContainsStringCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContainsAllStringsCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContainsAnyStringCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContainsAllStringsNearbyCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FieldStartsWithAnyStringCondition))]
    [System.SerializableAttribute()]
    public abstract partial class MultiTermsStringCondition : Torvivia.WindowsClient.TorviviaServiceReference.MultiFieldCondition {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] TermsField;
        
        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="other">The object to compare with the current object. </param>
        public override bool RuleEquals(Torvivia.WindowsClient.TorviviaServiceReference.Condition other) {
            var otherCondition = other as MultiTermsStringCondition;
            return
                base.RuleEquals(otherCondition) &&
                otherCondition.TermsField.HasSameValues(this.TermsField);
        }
        
        /// <summary>
        /// Determines serves as a hash function for a particular type.
        /// </summary>
        protected override int GetRuleHashCode() {
            return base.GetRuleHashCode() ^ this.TermsField.AggregatedHashCode();
        }
        
        /// <summary>
        /// Gets or sets the strings to check for.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string[] Terms {
            get {
                return this.TermsField;
            }
            set {
                this.TermsField = value;
            }
        }
    }
    
    /// <summary>
    /// A condition for multiple string terms in a field.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContainsStringCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContainsAllStringsCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContainsAnyStringCondition))]
    [System.SerializableAttribute()]
    public abstract partial class ContainsStringCondition : Torvivia.WindowsClient.TorviviaServiceReference.MultiTermsStringCondition {
    }
    
    /// <summary>
    /// A condition for DateTime value in a field.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DateTimeCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DynamicDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FixedRangeDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PastDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FutureDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DynamicRangeDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FixedRangeDateTimeConditionBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GtoeDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FixedDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LtoeDateTimeCondition))]
    [System.SerializableAttribute()]
    public abstract partial class DateTimeCondition : Torvivia.WindowsClient.TorviviaServiceReference.MultiFieldCondition {

        /// <summary>
        /// Checks whether a DateTime value matches a condition.
        /// </summary>
        /// <param name="value">Value to check.</param>
        /// <returns>True if condition has been met, false if it has not.</returns>
        public virtual bool Matches(System.DateTime value) {
            return false;
        }
    }

    /// <summary>
    /// A condition for DateTime value in a field.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DynamicDateTimeCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DynamicRangeDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PastDateTimeCondition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FutureDateTimeCondition))]
    [System.SerializableAttribute()]
    public abstract partial class DynamicDateTimeCondition : Torvivia.WindowsClient.TorviviaServiceReference.DateTimeCondition {
    }
}
