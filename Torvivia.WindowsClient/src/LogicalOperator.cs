namespace Torvivia.WindowsClient.TorviviaServiceReference
{
    /// <summary>
    /// How a ConditionGroup joins its sub-conditions: all must hold (And), one must hold (Or), or
    /// none may hold (Nor).
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="LogicalOperator", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum LogicalOperator : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        And = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Or = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nor = 2,
    }
}
