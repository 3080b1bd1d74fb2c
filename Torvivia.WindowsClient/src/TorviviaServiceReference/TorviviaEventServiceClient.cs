namespace Torvivia.WindowsClient.TorviviaServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class TorviviaEventServiceClient : System.ServiceModel.DuplexClientBase<Torvivia.WindowsClient.TorviviaServiceReference.ITorviviaEventService>, Torvivia.WindowsClient.TorviviaServiceReference.ITorviviaEventService {
        
        public TorviviaEventServiceClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public TorviviaEventServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public TorviviaEventServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public TorviviaEventServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SubscriptionResponse Subscribe(Torvivia.WindowsClient.TorviviaServiceReference.SubscriptionArg arg) {
            return base.Channel.Subscribe(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.UnsubscriptionResponse Unsubscribe(Torvivia.WindowsClient.TorviviaServiceReference.UnsubscriptionArg arg) {
            return base.Channel.Unsubscribe(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.IsSubscribedResponse IsUserSubscribed(Torvivia.WindowsClient.TorviviaServiceReference.IsUserSubscribedArg arg) {
            return base.Channel.IsUserSubscribed(arg);
        }
    }
}
