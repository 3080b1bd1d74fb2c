namespace Torvivia.WindowsClient.TorviviaServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSearchQueriesArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetSearchQueriesArg : AuthenticatedArg
    {
        
        private System.Guid GroupIdField;

        public GetSearchQueriesArg(System.Guid groupId)
        {
            this.GroupIdField = groupId;
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId
        {
            get
            {
                return this.GroupIdField;
            }
            set
            {
                this.GroupIdField = value;
            }
        }
    }
}
