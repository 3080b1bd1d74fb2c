// Stands in for the document-management server, which can't be had: runs every operation of a
// service under the store's lock, so the services (each on its own host) see one state at a time.
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Torvivia.ServerStandIn
{
    internal sealed class Serialized : IServiceBehavior
    {
        private readonly object _sync;

        internal Serialized(object sync)
        {
            _sync = sync;
        }

        public void ApplyDispatchBehavior(ServiceDescription description, ServiceHostBase host)
        {
            foreach (ChannelDispatcher channel in host.ChannelDispatchers)
                foreach (var endpoint in channel.Endpoints)
                    foreach (var operation in endpoint.DispatchRuntime.Operations)
                        operation.Invoker = new Invoker(_sync, operation.Invoker);
        }

        public void AddBindingParameters(ServiceDescription description, ServiceHostBase host, Collection<ServiceEndpoint> endpoints, BindingParameterCollection parameters) { }

        public void Validate(ServiceDescription description, ServiceHostBase host) { }

        private sealed class Invoker : IOperationInvoker
        {
            private readonly object _sync;
            private readonly IOperationInvoker _inner;

            internal Invoker(object sync, IOperationInvoker inner)
            {
                _sync = sync;
                _inner = inner;
            }

            /// <summary>
            /// A fixed true, whatever the wrapped invoker reports, so the WCF dispatcher calls
            /// Invoke, the path that takes the lock, for every operation.
            /// </summary>
            public bool IsSynchronous => true;

            public object[] AllocateInputs() => _inner.AllocateInputs();

            public object Invoke(object instance, object[] inputs, out object[] outputs)
            {
                lock (_sync)
                    return _inner.Invoke(instance, inputs, out outputs);
            }

            public IAsyncResult InvokeBegin(object instance, object[] inputs, AsyncCallback callback, object state) => _inner.InvokeBegin(instance, inputs, callback, state);

            public object InvokeEnd(object instance, out object[] outputs, IAsyncResult result) => _inner.InvokeEnd(instance, out outputs, result);
        }
    }
}
