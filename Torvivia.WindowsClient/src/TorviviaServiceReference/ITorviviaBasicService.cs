namespace Torvivia.WindowsClient.TorviviaServiceReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://torvivia.com/TorviviaBasicService", ConfigurationName="Torvivia.WindowsClient.TorviviaServiceReference.ITorviviaBasicService")]
    public interface ITorviviaBasicService {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/TorviviaServiceInfo", ReplyAction="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/TorviviaServiceInfoRespo" +
            "nse")]
        Torvivia.WindowsClient.TorviviaServiceReference.TorviviaServiceInfoResponse TorviviaServiceInfo();
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/GetCaptcha", ReplyAction="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/GetCaptchaResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.TorviviaCaptcha GetCaptcha();
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/CreateNewUser", ReplyAction="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/CreateNewUserResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.CreateNewUserResponse CreateNewUser(Torvivia.WindowsClient.TorviviaServiceReference.CreateNewUserArg arg);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/ResetPassword", ReplyAction="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/ResetPasswordResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.ResetPasswordResponse ResetPassword(Torvivia.WindowsClient.TorviviaServiceReference.ResetPasswordArg arg);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/GetProductChanges", ReplyAction="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/GetProductChangesResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.GetProductChangesResponse GetProductChanges(Torvivia.WindowsClient.TorviviaServiceReference.GetProductChangesArg arg);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/GetAutoUpdater", ReplyAction="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/GetAutoUpdaterResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.GetAutoUpdaterResponse GetAutoUpdater(Torvivia.WindowsClient.TorviviaServiceReference.GetAutoUpdaterArg arg);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/GetWindowsClient", ReplyAction="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/GetWindowsClientResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.GetWindowsClientResponse GetWindowsClient(Torvivia.WindowsClient.TorviviaServiceReference.GetWindowsClientArg arg);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/SetClientInstance", ReplyAction="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/SetClientInstanceResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.SetClientInstanceResponse SetClientInstance(Torvivia.WindowsClient.TorviviaServiceReference.SetClientInstanceArg arg);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/GetPrinterDriver", ReplyAction="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/GetPrinterDriverResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.GetPrinterDriverResponse GetPrinterDriver(Torvivia.WindowsClient.TorviviaServiceReference.GetPrinterDriverArg arg);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/GetAutoUpdaterGui", ReplyAction="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/GetAutoUpdaterGuiResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.GetAutoUpdaterGuiResponse GetAutoUpdaterGui(Torvivia.WindowsClient.TorviviaServiceReference.GetAutoUpdaterGuiArg arg);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/GetContentToWebLink", ReplyAction="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/GetContentToWebLinkResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.GetContentToWebLinkResponse GetContentToWebLink(Torvivia.WindowsClient.TorviviaServiceReference.GetContentToWebLinkArg arg);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/LoadStreamToDownloadTicket", ReplyAction="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/LoadStreamToDownloadTicketR" +
            "esponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.LoadStreamToDownloadTicketResponse LoadStreamToDownloadTicket(Torvivia.WindowsClient.TorviviaServiceReference.LoadStreamToDownloadTicketArg arg);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/GetServerInfo", ReplyAction="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/GetServerInfoResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.GetServerInfoResponse GetServerInfo(Torvivia.WindowsClient.TorviviaServiceReference.GetServerInfoArg arg);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/Ping", ReplyAction="http://torvivia.com/TorviviaBasicService/ITorviviaBasicService/PingResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.PingResponse Ping(Torvivia.WindowsClient.TorviviaServiceReference.PingArg arg);
    }
}
