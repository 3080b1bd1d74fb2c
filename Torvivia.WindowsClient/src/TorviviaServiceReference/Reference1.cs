namespace Torvivia.WindowsClient.TorviviaServiceReference {
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Torvivia.WindowsClient.TorviviaServiceReference.ITorviviaEventService", CallbackContract=typeof(Torvivia.WindowsClient.TorviviaServiceReference.ITorviviaEventServiceCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface ITorviviaEventService {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITorviviaEventService/Subscribe", ReplyAction="http://tempuri.org/ITorviviaEventService/SubscribeResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.SubscriptionResponse Subscribe(Torvivia.WindowsClient.TorviviaServiceReference.SubscriptionArg arg);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(IsTerminating=true, Action="http://tempuri.org/ITorviviaEventService/Unsubscribe", ReplyAction="http://tempuri.org/ITorviviaEventService/UnsubscribeResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.UnsubscriptionResponse Unsubscribe(Torvivia.WindowsClient.TorviviaServiceReference.UnsubscriptionArg arg);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITorviviaEventService/IsUserSubscribed", ReplyAction="http://tempuri.org/ITorviviaEventService/IsUserSubscribedResponse")]
        Torvivia.WindowsClient.TorviviaServiceReference.IsSubscribedResponse IsUserSubscribed(Torvivia.WindowsClient.TorviviaServiceReference.IsUserSubscribedArg arg);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ITorviviaEventServiceCallback {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ITorviviaEventService/OnMessage")]
        void OnMessage(TorviviaMessage message);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ITorviviaEventService/OnUserStateChange")]
        void OnUserStateChange(UserStateChangedMessage message);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ITorviviaEventService/OnLogOffRequest")]
        void OnLogOffRequest();
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ITorviviaEventService/OnSystemMessage")]
        void OnSystemMessage(TorviviaSystemMessage message);
    }
}
