namespace Torvivia.WindowsClient.TorviviaServiceReference {
    using System.Runtime.Serialization;
    using ZALVITRO.Utilities;
    
    
    /// <summary>
    /// A condition that checks field value with regular expression.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RegexCondition", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class RegexCondition : Torvivia.WindowsClient.TorviviaServiceReference.MultiFieldCondition {
        
        private string PatternField;
        
        /// <summary>
        /// Gets a condition type.
        /// </summary>
        public override GarleVia.ConditionType ConditionType
        {
            get
            {
                return GarleVia.ConditionType.RegexCondition;
            }
        }
        
        /// <summary>
        /// Gets or sets a reqular expression pattern to check against.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Pattern {
            get {
                return this.PatternField;
            }
            set {
                this.PatternField = value;
            }
        }

        public override bool RuleEquals(Condition other)
        {
            RegexCondition conditionToCompare = other as RegexCondition;
            return base.RuleEquals(conditionToCompare) && conditionToCompare.PatternField == PatternField;
        }

        protected override int GetRuleHashCode()
        {
            return base.GetRuleHashCode() ^ PatternField.HashCode();
        }
    }
}
