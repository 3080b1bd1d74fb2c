namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TorviviaBasicServiceClient : System.ServiceModel.ClientBase<Torvivia.WindowsClient.TorviviaServiceReference.ITorviviaBasicService>, Torvivia.WindowsClient.TorviviaServiceReference.ITorviviaBasicService {
        
        public TorviviaBasicServiceClient() {
        }
        
        public TorviviaBasicServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public TorviviaBasicServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TorviviaBasicServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TorviviaBasicServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaServiceInfoResponse TorviviaServiceInfo() {
            return base.Channel.TorviviaServiceInfo();
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaCaptcha GetCaptcha() {
            return base.Channel.GetCaptcha();
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateNewUserResponse CreateNewUser(Torvivia.WindowsClient.TorviviaServiceReference.CreateNewUserArg arg) {
            return base.Channel.CreateNewUser(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.ResetPasswordResponse ResetPassword(Torvivia.WindowsClient.TorviviaServiceReference.ResetPasswordArg arg) {
            return base.Channel.ResetPassword(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetProductChangesResponse GetProductChanges(Torvivia.WindowsClient.TorviviaServiceReference.GetProductChangesArg arg) {
            return base.Channel.GetProductChanges(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetAutoUpdaterResponse GetAutoUpdater(Torvivia.WindowsClient.TorviviaServiceReference.GetAutoUpdaterArg arg) {
            return base.Channel.GetAutoUpdater(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetWindowsClientResponse GetWindowsClient(Torvivia.WindowsClient.TorviviaServiceReference.GetWindowsClientArg arg) {
            return base.Channel.GetWindowsClient(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.SetClientInstanceResponse SetClientInstance(Torvivia.WindowsClient.TorviviaServiceReference.SetClientInstanceArg arg) {
            return base.Channel.SetClientInstance(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetPrinterDriverResponse GetPrinterDriver(Torvivia.WindowsClient.TorviviaServiceReference.GetPrinterDriverArg arg) {
            return base.Channel.GetPrinterDriver(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetAutoUpdaterGuiResponse GetAutoUpdaterGui(Torvivia.WindowsClient.TorviviaServiceReference.GetAutoUpdaterGuiArg arg) {
            return base.Channel.GetAutoUpdaterGui(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetContentToWebLinkResponse GetContentToWebLink(Torvivia.WindowsClient.TorviviaServiceReference.GetContentToWebLinkArg arg) {
            return base.Channel.GetContentToWebLink(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.LoadStreamToDownloadTicketResponse LoadStreamToDownloadTicket(Torvivia.WindowsClient.TorviviaServiceReference.LoadStreamToDownloadTicketArg arg) {
            return base.Channel.LoadStreamToDownloadTicket(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.GetServerInfoResponse GetServerInfo(Torvivia.WindowsClient.TorviviaServiceReference.GetServerInfoArg arg) {
            return base.Channel.GetServerInfo(arg);
        }
        
        public Torvivia.WindowsClient.TorviviaServiceReference.PingResponse Ping(Torvivia.WindowsClient.TorviviaServiceReference.PingArg arg) {
            return base.Channel.Ping(arg);
        }
    }
}
