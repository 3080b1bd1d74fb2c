namespace Torvivia.WindowsClient.TorviviaServiceReference {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Torvivia.WindowsClient.TorviviaServiceReference.ITorviviaInvokeEventService")]
    public interface ITorviviaInvokeEventService {

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ITorviviaInvokeEventService/InvokeMessage")]
        void InvokeMessage(TorviviaMessage message);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ITorviviaInvokeEventService/InvokeMessageForUser")]
        void InvokeMessageForUser(TorviviaMessage message, System.Guid userId);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ITorviviaInvokeEventService/InvokeUserStateChange")]
        void InvokeUserStateChange(UserStateChangedMessage message);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ITorviviaInvokeEventService/InvokeLogOffRequest")]
        void InvokeLogOffRequest(System.Guid userId);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ITorviviaInvokeEventService/InvokeSystemMessage")]
        void InvokeSystemMessage(TorviviaSystemMessage message);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITorviviaInvokeEventService/IsSubscribed", ReplyAction="http://tempuri.org/ITorviviaInvokeEventService/IsSubscribedResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.IsSubscribedResponse IsSubscribed(System.Guid userId);
    }
}
