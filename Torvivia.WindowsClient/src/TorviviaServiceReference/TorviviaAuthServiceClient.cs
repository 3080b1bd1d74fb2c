namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TorviviaAuthServiceClient : System.ServiceModel.ClientBase<Torvivia.WindowsClient.TorviviaServiceReference.ITorviviaAuthService>, Torvivia.WindowsClient.TorviviaServiceReference.ITorviviaAuthService {
        
        public TorviviaAuthServiceClient() {
        }
        
        public TorviviaAuthServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public TorviviaAuthServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TorviviaAuthServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TorviviaAuthServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetTokenResponse GetToken(Torvivia.WindowsClient.TorviviaServiceReference.GetTokenArg arg) {
            return base.Channel.GetToken(arg);
        }
    }
}
