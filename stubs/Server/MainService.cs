// Stands in for the document-management server, which can't be had: its main service. This part:
// who calls (the HTTP Basic credentials of the request) and what every operation shares.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    internal sealed partial class MainService : ITorviviaService
    {
        private readonly Store _store;

        internal MainService(Store store)
        {
            _store = store;
        }

        /// <summary>
        /// The signed-in caller: the HTTP listener has already checked the user name and password
        /// of the request's Basic authentication against the store.
        /// </summary>
        private Store.Account Caller
        {
            get
            {
                var request = (HttpRequestMessageProperty)OperationContext.Current.IncomingMessageProperties[HttpRequestMessageProperty.Name];
                var header = request.Headers[HttpRequestHeader.Authorization] ?? "";
                var credentials = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(header.IndexOf(' ') + 1)));
                var colon = credentials.IndexOf(':');
                var account = _store.SignIn(credentials.Substring(0, colon), credentials.Substring(colon + 1));
                if (account == null)
                    throw new FaultException("UnknownUser");
                return account;
            }
        }

        private Guid Me => Caller.User.Id;

        private static T[] Array<T>(IEnumerable<T> items) => items?.ToArray() ?? new T[0];
    }
}
