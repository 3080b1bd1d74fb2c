namespace Torvivia.InitLib.TorviviaInitServiceReference
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TorviviaInitServiceClient : System.ServiceModel.ClientBase<Torvivia.InitLib.TorviviaInitServiceReference.ITorviviaInitService>, Torvivia.InitLib.TorviviaInitServiceReference.ITorviviaInitService
    {
        
        public TorviviaInitServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public Torvivia.InitLib.TorviviaInitServiceReference.InitValue Get(Torvivia.InitLib.TorviviaInitServiceReference.InitArg arg)
        {
            return base.Channel.Get(arg);
        }
        
        public string GetMaintenanceMessage()
        {
            return base.Channel.GetMaintenanceMessage();
        }
        
        public long GetServerTimeUTC()
        {
            return base.Channel.GetServerTimeUTC();
        }
        
        public int GetMaxUploadSize()
        {
            return base.Channel.GetMaxUploadSize();
        }
    }
}
