using System;
using System.Collections.Generic;
using System.Linq;
using GarleVia;

namespace Torvivia.WindowsClient.TorviviaServiceReference {
    /// <summary>
    /// PastDateTimeCondition is a condition on a date within a past interval of time up to the current moment.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="PastDateTimeCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContract" +
        "s")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class PastDateTimeCondition : Torvivia.WindowsClient.TorviviaServiceReference.DynamicRangeDateTimeCondition {
        
        public PastDateTimeCondition() {
            StartDateRoundType = GarleVia.DateTimeRoundType.BeginOfDay;
        }
        
        /// <summary>
        /// The type of the condition.
        /// </summary>
        public override GarleVia.ConditionType ConditionType {
            get {
                return GarleVia.ConditionType.PastDateTimeCondition;
            }
        }
        
        /// <summary>
        /// Checks whether the given value meets the condition.
        /// </summary>
        /// <param name="value">The value.</param>
        public override bool Matches(System.DateTime value) {
            System.DateTime endDate = System.DateTime.Now;
            System.DateTime startDate = endDate.Add(Unit, -Span);
            
            return endDate >= value && value >= startDate;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DynamicDateSettings", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContract" +
        "s")]
    public class DynamicDateSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.IEquatable<DynamicDateSettings> {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private long AddToDateTimeValueField;
        
        private GarleVia.DateUnit AddToDateTimeValueTypeField;
        
        private System.Nullable<System.DateTime> DateTimeValueField;
        
        private System.Nullable<System.Guid> FieldRefIdField;
        
        private GarleVia.DateTimeRoundType RoundDateTimeField;
        
        private long SubtractFromDateTimeValueField;
        
        private GarleVia.DateUnit SubtractFromDateTimeValueTypeField;

        public DynamicDateSettings()
        {
            AddToDateTimeValueType = GarleVia.DateUnit.Ticks;
            SubtractFromDateTimeValueType = GarleVia.DateUnit.Ticks;
            RoundDateTime = GarleVia.DateTimeRoundType.None;
        }

        /// <summary>
        /// Returns the string representation of a <see cref="DynamicDateSettings"/> object.
        /// </summary>
        public override string ToString()
        {
            GetPropertyDefinitionsResponse result = Torvivia.WindowsClient.ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(new GetPropertyDefinitionsArg { Filter = new GetPropertyDefinitionsFilter { ContentTypeFilter = GarleVia.ContentType.Content, SourceFilter = PropDefSourceType.All, TypeFilter = PropDefType.DateTime } });
            if (result.Result != GetPropertyDefinitionsResult.Successfully)
            {
                return string.Empty;
            }
            return 
                (FieldRefId.HasValue ? Torvivia.WindowsClient.Cache.PropertyDefinitions.GetCaption(FieldRefId.Value) : (
                    DateTimeValue.HasValue ? DateTimeValue.Value.ToString("G") : 
                    LorvoMex.ResourceStrings.Get("DateTimeDialog.SelectionType.CurrentTimeStamp"))) + ", " +
                (AddToDateTimeValue > 0 ? 
                    '+' +
                    (AddToDateTimeValueType == GarleVia.DateUnit.Ticks ? 
                    (AddToDateTimeValue / TimeSpan.TicksPerDay) + " " + LorvoMex.ResourceStrings.Get("DateTimeUnit.Day") :
                    AddToDateTimeValue % 12 == 0 ?
                        (AddToDateTimeValue / 12) + " " + LorvoMex.ResourceStrings.Get("DateTimeUnit.Year") : 
                        AddToDateTimeValue + " " + LorvoMex.ResourceStrings.Get("DateTimeUnit.Month")) + ", " : 
                    string.Empty) +
                (SubtractFromDateTimeValue > 0 ?
                    '-' +
                    (SubtractFromDateTimeValueType == GarleVia.DateUnit.Ticks ? 
                        (SubtractFromDateTimeValue / TimeSpan.TicksPerDay) + " " + LorvoMex.ResourceStrings.Get("DateTimeUnit.Day") :
                        SubtractFromDateTimeValue % 12 == 0 ?
                            (SubtractFromDateTimeValue / 12) + " " + LorvoMex.ResourceStrings.Get("DateTimeUnit.Year") : 
                            SubtractFromDateTimeValue + " " + LorvoMex.ResourceStrings.Get("DateTimeUnit.Month")) + ", " :
                    string.Empty) +
                    new RoundSelection(RoundDateTime);
        }

        /// <summary>
        /// Creates a copy of the <see cref="DynamicDateSettings"/> object.
        /// </summary>
        public DynamicDateSettings Clone()
        {
            return (DynamicDateSettings)MemberwiseClone();
        }

        public bool Equals(DynamicDateSettings other)
        {
            return other != null &&
                other.DateTimeValue == DateTimeValue &&
                other.FieldRefId == FieldRefId &&
                other.AddToDateTimeValueType == AddToDateTimeValueType &&
                other.AddToDateTimeValue == AddToDateTimeValue &&
                other.SubtractFromDateTimeValueType == SubtractFromDateTimeValueType &&
                other.SubtractFromDateTimeValue == SubtractFromDateTimeValue &&
                other.RoundDateTime == RoundDateTime;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DynamicDateSettings);
        }

        public override int GetHashCode()
        {
            return DateTimeValueField.GetHashCode() ^
                FieldRefIdField.GetHashCode() ^
                AddToDateTimeValueTypeField.GetHashCode() ^
                AddToDateTimeValueField.GetHashCode() ^
                SubtractFromDateTimeValueTypeField.GetHashCode() ^
                SubtractFromDateTimeValueField.GetHashCode() ^
                RoundDateTimeField.GetHashCode();
        }

        public static bool Equals(DynamicDateSettings dds1, DynamicDateSettings dds2)
        {
            return dds1 != null ? dds1.Equals(dds2) : dds2 == null;
        }
        
        public DateTime CalculateDate(IEnumerable<DateTimeProperty> dateTimeProperties)
        {
            DateTime result;
            if (DateTimeValueField.HasValue)
                result = DateTimeValueField.Value;
            else if (FieldRefIdField.HasValue)
            {
                var dateTimeProperty = dateTimeProperties.LastOrDefault(dtp => dtp.PropertyDefId == FieldRefIdField.Value);
                result = (dateTimeProperty != null && dateTimeProperty.Value > DateTime.MinValue && dateTimeProperty.Value < DateTime.MaxValue) ? dateTimeProperty.Value : DateTime.Now;
            }
            else
                result = DateTime.Now;
            if (AddToDateTimeValueField != 0)
            {
                if (AddToDateTimeValueTypeField == GarleVia.DateUnit.Ticks)
                    result = result.AddTicks(AddToDateTimeValueField);
                else
                {
                    int value = Convert.ToInt32(AddToDateTimeValueField);
                    result = result.AddMonths(value);
                }
            }
            if (SubtractFromDateTimeValueField != 0)
            {
                if (SubtractFromDateTimeValueTypeField == GarleVia.DateUnit.Ticks)
                    result = result.AddTicks(-SubtractFromDateTimeValueField);
                else
                {
                    int value = Convert.ToInt32(SubtractFromDateTimeValueField);
                    result = result.AddMonths(-value);
                }
            }
            return result.Round(RoundDateTimeField);
        }
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long AddToDateTimeValue {
            get {
                return this.AddToDateTimeValueField;
            }
            set {
                this.AddToDateTimeValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GarleVia.DateUnit AddToDateTimeValueType {
            get {
                return this.AddToDateTimeValueTypeField;
            }
            set {
                this.AddToDateTimeValueTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DateTimeValue {
            get {
                return this.DateTimeValueField;
            }
            set {
                this.DateTimeValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> FieldRefId {
            get {
                return this.FieldRefIdField;
            }
            set {
                this.FieldRefIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GarleVia.DateTimeRoundType RoundDateTime {
            get {
                return this.RoundDateTimeField;
            }
            set {
                this.RoundDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long SubtractFromDateTimeValue {
            get {
                return this.SubtractFromDateTimeValueField;
            }
            set {
                this.SubtractFromDateTimeValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GarleVia.DateUnit SubtractFromDateTimeValueType {
            get {
                return this.SubtractFromDateTimeValueTypeField;
            }
            set {
                this.SubtractFromDateTimeValueTypeField = value;
            }
        }
    }
}
