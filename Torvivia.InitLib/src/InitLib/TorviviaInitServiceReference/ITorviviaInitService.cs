namespace Torvivia.InitLib.TorviviaInitServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://torvivia.com/TorviviaInitService", ConfigurationName="TorviviaInitServiceReference.ITorviviaInitService")]
    public interface ITorviviaInitService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaInitService/ITorviviaInitService/Get", ReplyAction="http://torvivia.com/TorviviaInitService/ITorviviaInitService/GetResponse")]
        Torvivia.InitLib.TorviviaInitServiceReference.InitValue Get(Torvivia.InitLib.TorviviaInitServiceReference.InitArg arg);

        [System.ServiceModel.OperationContractAttribute(Action = "http://torvivia.com/TorviviaInitService/ITorviviaInitService/GetMaintenanceMessage", ReplyAction = "http://torvivia.com/TorviviaInitService/ITorviviaInitService/GetMaintenanceMessageResponse")]
        string GetMaintenanceMessage();

        [System.ServiceModel.OperationContractAttribute(Action = "http://torvivia.com/TorviviaInitService/ITorviviaInitService/GetServerTimeUTC", ReplyAction = "http://torvivia.com/TorviviaInitService/ITorviviaInitService/GetServerTimeUTCResponse")]
        long GetServerTimeUTC();

        [System.ServiceModel.OperationContractAttribute(Action = "http://torvivia.com/TorviviaInitService/ITorviviaInitService/GetMaxUploadSize", ReplyAction = "http://torvivia.com/TorviviaInitService/ITorviviaInitService/GetMaxUploadSizeResponse")]
        int GetMaxUploadSize();
    }
}
