/*
 * Client-side data contracts for rule conditions exchanged with the service, serialized by the
 * DataContractSerializer under the Torvivia.ExternalServiceContracts namespace. The KnownType
 * lists on each abstract base let the serializer rebuild the right concrete condition when only a
 * base type is declared. Each concrete condition reports a fixed ConditionType. Date conditions
 * test a DateTime and selection conditions test a Guid array through their Matches overrides. Rule
 * equality is layered: each RuleEquals runs its base check first and then compares its own fields,
 * and each GetRuleHashCode XORs the base hash with the hashes of those same fields.
 * ContentAssignment is a separate value type that compares by its three data fields and resolves
 * display names through Cache.Names.
 */
namespace Torvivia.WindowsClient.TorviviaServiceReference {
    using System.Runtime.Serialization;
    using System;
    using GarleVia;
    using ZALVITRO.Utilities;
    
    
    /// <summary>
    /// Abstract base for date windows measured from the current moment: a Span counted in Unit,
    /// plus a rounding choice for each end. The KnownType entries let FutureDateTimeCondition and
    /// PastDateTimeCondition arrive where only this base type is declared.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="DynamicRangeDateTimeCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.FutureDateTimeCondition))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.PastDateTimeCondition))]
    public abstract class DynamicRangeDateTimeCondition : Torvivia.WindowsClient.TorviviaServiceReference.DynamicDateTimeCondition {
        
        /// <summary>
        /// Rounding applied to the end of the window. It is compared and hashed here, and
        /// FutureDateTimeCondition's constructor sets it to EndOfDay.
        /// </summary>
        private GarleVia.DateTimeRoundType EndDateRoundTypeField;
        
        /// <summary>
        /// Number of Unit steps in the window. FutureDateTimeCondition passes Unit and Span
        /// together as start.Add(Unit, Span), so a Span of 3 with a day Unit becomes Add(Day, 3).
        /// </summary>
        private long SpanField;
        
        private GarleVia.DateTimeRoundType StartDateRoundTypeField;
        
        private GarleVia.DateUnit UnitField;
        
        /// <summary>
        /// The `as` cast yields null when other is not this type. Because &amp;&amp;
        /// short-circuits, the field reads on cond run only after base.RuleEquals(cond) has
        /// returned true, so the base check is what those reads depend on.
        /// </summary>
        public override bool RuleEquals(Torvivia.WindowsClient.TorviviaServiceReference.Condition other) {
            Torvivia.WindowsClient.TorviviaServiceReference.DynamicRangeDateTimeCondition cond = other as Torvivia.WindowsClient.TorviviaServiceReference.DynamicRangeDateTimeCondition;
            return
                base.RuleEquals(cond) &&
                cond.EndDateRoundTypeField == this.EndDateRoundTypeField &&
                cond.SpanField == this.SpanField &&
                cond.StartDateRoundTypeField == this.StartDateRoundTypeField &&
                cond.UnitField == this.UnitField;
        }
        
        /// <summary>
        /// Must hash exactly the fields RuleEquals compares, so that equal rules get equal hashes.
        /// XOR ignores order, so swapping the start and end round types gives the same hash;
        /// RuleEquals still tells those two rules apart.
        /// </summary>
        protected override int GetRuleHashCode() {
            return
                base.GetRuleHashCode() ^
                this.EndDateRoundTypeField.GetHashCode() ^
                this.SpanField.GetHashCode() ^
                this.StartDateRoundTypeField.GetHashCode() ^
                this.UnitField.GetHashCode();
        }
        
        /// <summary>
        /// IsRequired makes deserialization fail when the incoming data lacks this member, so every
        /// sender must write it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.DateTimeRoundType EndDateRoundType {
            get { return this.EndDateRoundTypeField; }
            set { this.EndDateRoundTypeField = value; }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long Span {
            get { return this.SpanField; }
            set { this.SpanField = value; }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.DateTimeRoundType StartDateRoundType {
            get { return this.StartDateRoundTypeField; }
            set { this.StartDateRoundTypeField = value; }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.DateUnit Unit {
            get { return this.UnitField; }
            set { this.UnitField = value; }
        }
    }
    
    /// <summary>
    /// Multi-field condition holding an optional flag, FieldIsFilled, which takes part in rule
    /// equality.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="FieldExistsCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class FieldExistsCondition : Torvivia.WindowsClient.TorviviaServiceReference.MultiFieldCondition {
        
        /// <summary>
        /// Three states: null, true and false. All three are kept distinct by RuleEquals.
        /// </summary>
        private System.Nullable<bool> FieldIsFilledField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<bool> FieldIsFilled {
            get { return this.FieldIsFilledField; }
            set { this.FieldIsFilledField = value; }
        }
        
        public override GarleVia.ConditionType ConditionType {
            get { return GarleVia.ConditionType.FieldExistsCondition; }
        }
        
        public override bool RuleEquals(Torvivia.WindowsClient.TorviviaServiceReference.Condition other) {
            Torvivia.WindowsClient.TorviviaServiceReference.FieldExistsCondition cond = other as Torvivia.WindowsClient.TorviviaServiceReference.FieldExistsCondition;
            // Nullable<bool>.Equals treats two nulls as equal and null as unequal to false, so a
            // rule with no flag never equals a rule whose flag is false.
            if (base.RuleEquals(cond)) return cond.FieldIsFilledField.Equals(this.FieldIsFilledField);
            return false;
        }
        
        protected override int GetRuleHashCode() {
            // A null Nullable hashes to 0, and false.GetHashCode() is also 0, so null and false
            // give the same hash. This is allowed because RuleEquals still separates them.
            return base.GetRuleHashCode() ^ this.FieldIsFilledField.GetHashCode();
        }
    }
    
    /// <summary>
    /// Adds no data of its own; it differs from its base only by reporting FieldNotExistsCondition
    /// as its ConditionType.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="FieldNotExistsCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class FieldNotExistsCondition : Torvivia.WindowsClient.TorviviaServiceReference.MultiFieldCondition {
        
        public override GarleVia.ConditionType ConditionType {
            get { return GarleVia.ConditionType.FieldNotExistsCondition; }
        }
    }
    
    /// <summary>
    /// Abstract base for conditions anchored on one absolute Date. The KnownType list includes the
    /// grandchildren as well as FixedRangeDateTimeConditionBase, so all of them resolve through
    /// this base.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="FixedDateTimeCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.FixedRangeDateTimeCondition))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.FixedRangeDateTimeConditionBase))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GtoeDateTimeCondition))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.LtoeDateTimeCondition))]
    public abstract class FixedDateTimeCondition : Torvivia.WindowsClient.TorviviaServiceReference.DateTimeCondition {
        
        /// <summary>
        /// The anchor date. FixedRangeDateTimeCondition uses it as the inclusive start,
        /// GtoeDateTimeCondition as the inclusive lower bound and LtoeDateTimeCondition as the
        /// inclusive upper bound.
        /// </summary>
        private System.DateTime DateField;
        
        public override bool RuleEquals(Torvivia.WindowsClient.TorviviaServiceReference.Condition other) {
            Torvivia.WindowsClient.TorviviaServiceReference.FixedDateTimeCondition cond = other as Torvivia.WindowsClient.TorviviaServiceReference.FixedDateTimeCondition;
            // Dates are compared with the imported IsEqual extension rather than ==, while the
            // hash uses DateTime.GetHashCode. Any change to either must still give equal hashes to
            // dates that IsEqual accepts.
            return
                base.RuleEquals(cond) &&
                cond.DateField.IsEqual(this.DateField);
        }
        
        protected override int GetRuleHashCode() {
            return
                base.GetRuleHashCode() ^
                this.DateField.GetHashCode();
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime Date {
            get { return this.DateField; }
            set { this.DateField = value; }
        }
    }
    
    /// <summary>
    /// Empty abstract layer that groups the three fixed-date conditions. Its KnownType list repeats
    /// them so they resolve when this type is the declared one.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="FixedRangeDateTimeConditionBase", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.FixedRangeDateTimeCondition))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.GtoeDateTimeCondition))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.LtoeDateTimeCondition))]
    public abstract class FixedRangeDateTimeConditionBase : Torvivia.WindowsClient.TorviviaServiceReference.FixedDateTimeCondition {
    }
    
    /// <summary>
    /// Closed range from the inherited Date to EndDate.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="FixedRangeDateTimeCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class FixedRangeDateTimeCondition : Torvivia.WindowsClient.TorviviaServiceReference.FixedRangeDateTimeConditionBase {
        
        /// <summary>
        /// Inclusive upper bound of the range. It joins Date in RuleEquals and GetRuleHashCode.
        /// </summary>
        private DateTime EndDateField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public DateTime EndDate {
            get { return this.EndDateField; }
            set { this.EndDateField = value; }
        }
        
        public override GarleVia.ConditionType ConditionType {
            get { return GarleVia.ConditionType.FixedRangeDateTimeCondition; }
        }
        
        /// <summary>
        /// Both ends are inclusive, and DateTime comparison uses full ticks. With Date Jan 1 00:00
        /// and EndDate Jan 31 00:00, Jan 31 00:00 matches but Jan 31 12:00 does not. If EndDate is
        /// before Date, no value can satisfy both tests.
        /// </summary>
        public override bool Matches(System.DateTime value) {
            return (
                    (value >= this.Date) &&
                    (value <= this.EndDate));
        }
        
        /// <summary>
        /// Byte-sized classification that GetDateType derives from the sort key of GetSort.
        /// </summary>
        public enum DateType : byte {
            
            Day,
            
            Month,
            
            Year,
        }
        
        /// <summary>
        /// Reads only the Month and Day parts of the two dates; year and time of day are not read.
        /// The result is 1 when the months differ, 2 when the month is the same but the day
        /// differs, and 3 when both match. For example, Jan 1 to Dec 31 gives 1, Mar 1 to Mar 31
        /// gives 2, and Mar 5 to Mar 5 gives 3.
        /// </summary>
        public override long GetSort() {
            return (
                    this.Date.Month == this.EndDate.Month ? 
                        (this.Date.Day != this.EndDate.Day ? 2 : 3) :
                        1);
        }
        
        /// <summary>
        /// The inherited check covers Date, and this override adds EndDate, so two ranges are equal
        /// only when both bounds match.
        /// </summary>
        public override bool RuleEquals(Torvivia.WindowsClient.TorviviaServiceReference.Condition other) {
            Torvivia.WindowsClient.TorviviaServiceReference.FixedRangeDateTimeCondition cond = other as Torvivia.WindowsClient.TorviviaServiceReference.FixedRangeDateTimeCondition;
            return
                base.RuleEquals(cond) &&
                cond.EndDateField.IsEqual(this.EndDateField);
        }
        
        protected override int GetRuleHashCode() {
            return
                base.GetRuleHashCode() ^
                this.EndDateField.GetHashCode();
        }
        
        /// <summary>
        /// Translates the sort key into a DateType: 1 becomes Year, 2 becomes Month, and anything
        /// else, in practice 3, becomes Day. Mar 1 to Mar 31 therefore yields Month.
        /// </summary>
        public Torvivia.WindowsClient.TorviviaServiceReference.FixedRangeDateTimeCondition.DateType GetDateType() {
            long sort = this.GetSort();
            switch (sort) {
                case 1:
                    return Torvivia.WindowsClient.TorviviaServiceReference.FixedRangeDateTimeCondition.DateType.Year;
                case 2:
                    return Torvivia.WindowsClient.TorviviaServiceReference.FixedRangeDateTimeCondition.DateType.Month;
                default:
                    return Torvivia.WindowsClient.TorviviaServiceReference.FixedRangeDateTimeCondition.DateType.Day;
            }
        }
    }
    
    /// <summary>
    /// Dynamic window that starts at the present moment and reaches Span Units ahead.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="FutureDateTimeCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class FutureDateTimeCondition : Torvivia.WindowsClient.TorviviaServiceReference.DynamicRangeDateTimeCondition {
        
        /// <summary>
        /// The end of a future range defaults to EndOfDay. A deserialized value still overwrites
        /// this, because the member is required.
        /// </summary>
        public FutureDateTimeCondition() {
            this.EndDateRoundType = GarleVia.DateTimeRoundType.EndOfDay;
        }
        
        public override GarleVia.ConditionType ConditionType {
            get { return GarleVia.ConditionType.FutureDateTimeCondition; }
        }
        
        /// <summary>
        /// The window is rebuilt on every call, so the same value can match now and fail later as
        /// the clock moves. Only Unit and Span shape the window here, and both ends are inclusive.
        /// </summary>
        public override bool Matches(DateTime value) {
            // DateTime.Now is local time, and DateTime comparison ignores Kind, so values passed
            // in must also be local for the bounds to line up.
            DateTime start = DateTime.Now;
            DateTime end = start.Add(this.Unit, this.Span);
            return
                    (value >= start) &&
                    (value <= end);
        }
    }
    
    /// <summary>
    /// Matches values at or after the inherited Date.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="GtoeDateTimeCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GtoeDateTimeCondition : Torvivia.WindowsClient.TorviviaServiceReference.FixedRangeDateTimeConditionBase {
        
        public override GarleVia.ConditionType ConditionType {
            get { return GarleVia.ConditionType.GtoeDateTimeCondition; }
        }
        
        public override bool Matches(System.DateTime value) {
            // Inclusive: a value exactly equal to Date matches.
            return (value >= this.Date);
        }
    }
    
    /// <summary>
    /// Matches values at or before the inherited Date.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="LtoeDateTimeCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class LtoeDateTimeCondition : Torvivia.WindowsClient.TorviviaServiceReference.FixedRangeDateTimeConditionBase {
        
        public override GarleVia.ConditionType ConditionType {
            get { return GarleVia.ConditionType.LtoeDateTimeCondition; }
        }
        
        public override bool Matches(System.DateTime value) {
            // Inclusive: a value exactly equal to Date matches.
            return (value <= this.Date);
        }
    }
    
    /// <summary>
    /// Abstract base for conditions that test a set of Guid ids against the rule's SelectedIds. The
    /// KnownType list covers all four descendants, including the two that sit beneath
    /// SelectionContainsIdCondition.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SelectionCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SelectionEqualsCondition))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SelectionContainsIdCondition))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SelectionContainsAnyIdCondition))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SelectionContainsAllIdsCondition))]
    public abstract class SelectionCondition : Torvivia.WindowsClient.TorviviaServiceReference.MultiFieldCondition {
        
        /// <summary>
        /// The rule's own ids. Equality uses the order-aware helpers HasSameValues and
        /// AggregatedHashCode from the imported utilities, not array reference equality.
        /// </summary>
        private Guid[] SelectedIdsField;
        
        /// <summary>
        /// Kind of selection. It takes part in equality and hashing, but none of the Matches
        /// overrides read it.
        /// </summary>
        private SelectionDefinitionType SelectionTypeField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Guid[] SelectedIds {
            get { return this.SelectedIdsField; }
            set { this.SelectedIdsField = value; }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public SelectionDefinitionType SelectionType {
            get { return this.SelectionTypeField; }
            set { this.SelectionTypeField = value; }
        }
        
        /// <summary>
        /// Default result for a subclass that does not override Matches: nothing matches.
        /// </summary>
        public virtual bool Matches(Guid[] selectedIds) {
            return false;
        }
        
        /// <summary>
        /// Compares the selection type first and the id arrays last. As in the other overrides,
        /// cond is dereferenced only after the base check has passed.
        /// </summary>
        public override bool RuleEquals(Torvivia.WindowsClient.TorviviaServiceReference.Condition other) {
            Torvivia.WindowsClient.TorviviaServiceReference.SelectionCondition cond = other as Torvivia.WindowsClient.TorviviaServiceReference.SelectionCondition;
            return
                base.RuleEquals(cond) &&
                cond.SelectionTypeField == this.SelectionTypeField &&
                cond.SelectedIdsField.HasSameValues(this.SelectedIdsField);
        }
        
        /// <summary>
        /// Pairs with RuleEquals: the ids go through AggregatedHashCode so that arrays
        /// HasSameValues considers equal can hash alike.
        /// </summary>
        protected override int GetRuleHashCode() {
            return
                base.GetRuleHashCode() ^
                this.SelectionTypeField.GetHashCode() ^
                this.SelectedIdsField.AggregatedHashCode();
        }
    }
    
    /// <summary>
    /// Requires every one of the rule's ids to appear in the content's selection.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SelectionContainsAllIdsCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class SelectionContainsAllIdsCondition : Torvivia.WindowsClient.TorviviaServiceReference.SelectionContainsIdCondition {
        
        public override GarleVia.ConditionType ConditionType {
            get { return GarleVia.ConditionType.SelectionContainsAllIdsCondition; }
        }
        
        /// <summary>
        /// The ids passed in (the selection of a content) must contain every one of this rule's
        /// SelectedIds.
        /// </summary>
        public override bool Matches(Guid[] selectedIds) {
            // Rule ids {A, B} with input {A, B, C} give true, while input {A} gives false because
            // B is missing.
            return selectedIds.ContainsAll(this.SelectedIds);
        }
    }
    
    /// <summary>
    /// Requires at least one id shared between the rule and the input.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SelectionContainsAnyIdCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class SelectionContainsAnyIdCondition : Torvivia.WindowsClient.TorviviaServiceReference.SelectionContainsIdCondition {
        
        public override GarleVia.ConditionType ConditionType {
            get { return GarleVia.ConditionType.SelectionContainsAnyIdCondition; }
        }

        public override bool Matches(Guid[] selectedIds) {
            // Rule ids {A, B} with input {B, C} give true through the shared B; input {C} gives
            // false.
            return this.SelectedIds.ContainsAny(selectedIds);
        }
    }
    
    /// <summary>
    /// Empty abstract grouping for the "contains" family. Its KnownType list makes the Any and All
    /// variants resolvable through this base.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SelectionContainsIdCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SelectionContainsAnyIdCondition))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.SelectionContainsAllIdsCondition))]
    public abstract class SelectionContainsIdCondition : Torvivia.WindowsClient.TorviviaServiceReference.SelectionCondition {
    }
    
    /// <summary>
    /// Requires the input selection to hold the same ids as the rule.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SelectionEqualsCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class SelectionEqualsCondition : Torvivia.WindowsClient.TorviviaServiceReference.SelectionCondition {
        
        public override GarleVia.ConditionType ConditionType {
            get { return GarleVia.ConditionType.SelectionEqualsCondition; }
        }
        
        public override bool Matches(Guid[] selectedIds) {
            // The length check runs first and short-circuits the containment test. Rule {A, B}
            // with input {B, A} passes both steps; input {A, B, C} fails at the length check.
            return (this.SelectedIds.GetLength() == selectedIds.GetLength()) && this.SelectedIds.ContainsAll(selectedIds);
        }
    }
    
    /// <summary>
    /// Multi-field condition matching one exact string Value.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="StringEqualsCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class StringEqualsCondition : Torvivia.WindowsClient.TorviviaServiceReference.MultiFieldCondition {
        
        /// <summary>
        /// The string to compare. It is used in RuleEquals and in the hash.
        /// </summary>
        private string ValueField;
        
        public override GarleVia.ConditionType ConditionType {
            get { return GarleVia.ConditionType.StringEqualsCondition; }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Value {
            get { return this.ValueField; }
            set { this.ValueField = value; }
        }
        
        public override bool RuleEquals(Torvivia.WindowsClient.TorviviaServiceReference.Condition other) {
            Torvivia.WindowsClient.TorviviaServiceReference.StringEqualsCondition cond = other as Torvivia.WindowsClient.TorviviaServiceReference.StringEqualsCondition;
            // String == compares by value, ordinally and case-sensitively, so "a" and "A" differ
            // and two null values are equal.
            return
                base.RuleEquals(cond) &&
                cond.ValueField == this.ValueField;
        }
        
        /// <summary>
        /// The string is hashed with the HashCode extension from the imported utilities rather than
        /// string.GetHashCode.
        /// </summary>
        protected override int GetRuleHashCode() {
            return
                base.GetRuleHashCode() ^
                this.ValueField.HashCode();
        }
    }
    
    /// <summary>
    /// Derives directly from Condition rather than MultiFieldCondition, and tests a single
    /// ContentType value.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="TypeCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class TypeCondition : Torvivia.WindowsClient.TorviviaServiceReference.Condition {
        
        /// <summary>
        /// The content type this rule refers to. It is compared with == and hashed through the
        /// enum.
        /// </summary>
        private GarleVia.ContentType TypeField;
        
        public override GarleVia.ConditionType ConditionType {
            get { return GarleVia.ConditionType.TypeCondition; }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.ContentType Type {
            get { return this.TypeField; }
            set { this.TypeField = value; }
        }
        
        public override bool RuleEquals(Torvivia.WindowsClient.TorviviaServiceReference.Condition other) {
            Torvivia.WindowsClient.TorviviaServiceReference.TypeCondition cond = other as Torvivia.WindowsClient.TorviviaServiceReference.TypeCondition;
            return
                base.RuleEquals(cond) &&
                cond.TypeField == this.TypeField;
        }
        
        protected override int GetRuleHashCode() {
            return
                base.GetRuleHashCode() ^
                this.TypeField.GetHashCode();
        }
    }
    
    /// <summary>
    /// Value type linking a content id to an assignment kind. Through IExtensibleDataObject it
    /// carries unknown members from newer contract versions across a deserialize-serialize round
    /// trip.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ContentAssignment", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public struct ContentAssignment : System.IEquatable<Torvivia.WindowsClient.TorviviaServiceReference.ContentAssignment>, System.Runtime.Serialization.IExtensibleDataObject {
        
        /// <summary>
        /// Holds members the serializer met but this struct does not declare. Equals ignores it, so
        /// two assignments can be equal while carrying different extension data.
        /// </summary>
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid ContentIdField;
        
        private bool IsChildReferenceField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.ContentAssignType TypeField;
        
        /// <summary>
        /// Converts the Guid through its ToContentId extension. Only the id is used;
        /// IsChildReference and Type are dropped.
        /// </summary>
        public static GarleVia.ContentId ToContentId(Torvivia.WindowsClient.TorviviaServiceReference.ContentAssignment ca) {
            return ca.ContentIdField.ToContentId();
        }
        
        /// <summary>
        /// Forwards to the static overload. Because this is a struct, the call receives a copy of
        /// this instance.
        /// </summary>
        public GarleVia.ContentId ToContentId() {
            return ToContentId(this);
        }
        
        /// <summary>
        /// Compares the three data fields by value, so a child reference and a direct reference to
        /// the same content are unequal.
        /// </summary>
        public bool Equals(ContentAssignment other) {
            return
                this.ContentIdField == other.ContentIdField &&
                this.IsChildReferenceField == other.IsChildReferenceField &&
                this.TypeField == other.TypeField;
        }
        
        /// <summary>
        /// Looks the name up afresh in Cache.Names on every access. The null argument is the
        /// fallback passed when the lookup finds nothing.
        /// </summary>
        public string Name {
            get { return Cache.Names.Get(this.ToContentId(), null); }
        }
        
        /// <summary>
        /// Passes string.Empty as the lookup fallback rather than null, so FileExtension is always
        /// called on a non-null default when no name is cached.
        /// </summary>
        public string FileExt {
            get { return Cache.Names.Get(this.ToContentId(), string.Empty).FileExtension(); }
        }
        
        /// <summary>
        /// Read and written by the serializer to preserve unknown members; application code
        /// normally leaves it alone.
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
        /// Required on the wire. Its value is the key for ToContentId and for both cache lookups
        /// above.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IsChildReference {
            get {
                return this.IsChildReferenceField;
            }
            set {
                this.IsChildReferenceField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.ContentAssignType Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
    }
}
