// Stands in for the document-management server, which can't be had: keeps the caption of a
// property definition the client sends. The client's PropertyDefinition hands its caption to the
// client's caption cache when it is deserialized and forgets it (OnDeserialized in its data
// contract), which in the stand-in's process would lose it; so it is read from the message itself.
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace Torvivia.ServerStandIn
{
    internal sealed class Captions : IEndpointBehavior, IDispatchMessageInspector
    {
        internal const string Property = "PropertyDefinition.Caption";

        /// <summary>
        /// The caption the request to add or change a property definition carried; null when none.
        /// </summary>
        internal static string OfRequest()
        {
            return OperationContext.Current.IncomingMessageProperties.TryGetValue(Property, out var caption) ? (string)caption : null;
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            var action = request.Headers.Action ?? "";
            if (!action.EndsWith("/AddPropertyDefinition") && !action.EndsWith("/UpdatePropertyDefinition"))
                return null;
            var buffer = request.CreateBufferedCopy(int.MaxValue);
            request = buffer.CreateMessage();
            using (var reader = buffer.CreateMessage().GetReaderAtBodyContents())
                while (reader.Read())
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "Caption")
                    {
                        var caption = reader.ReadElementContentAsString();
                        if (caption.Length > 0)
                            OperationContext.Current.IncomingMessageProperties[Property] = caption;
                        break;
                    }
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState) { }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(this);
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }

        public void Validate(ServiceEndpoint endpoint) { }
    }
}
