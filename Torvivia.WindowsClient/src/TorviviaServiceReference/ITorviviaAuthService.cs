namespace Torvivia.WindowsClient.TorviviaServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://torvivia.com/TorviviaAuthService", ConfigurationName="Torvivia.WindowsClient.TorviviaServiceReference.ITorviviaAuthService")]
    public interface ITorviviaAuthService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaAuthService/ITorviviaAuthService/GetToken", ReplyAction="http://torvivia.com/TorviviaAuthService/ITorviviaAuthService/GetTokenResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.GetTokenResponse GetToken(Torvivia.WindowsClient.TorviviaServiceReference.GetTokenArg arg);
    }
}
