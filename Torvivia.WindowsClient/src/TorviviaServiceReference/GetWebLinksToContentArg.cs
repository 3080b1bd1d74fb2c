namespace Torvivia.WindowsClient.TorviviaServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetWebLinksToContentArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public sealed class GetWebLinksToContentArg : AuthenticatedArg
    {
        
        private System.Guid ContentIdField;

        public GetWebLinksToContentArg(System.Guid contentId)
        {
            this.ContentIdField = contentId;
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId
        {
            get
            {
                return this.ContentIdField;
            }
            set
            {
                this.ContentIdField = value;
            }
        }
    }
}
