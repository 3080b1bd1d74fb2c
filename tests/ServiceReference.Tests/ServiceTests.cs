/*
 * A single Server object plays both services and the password check, on two ServiceHosts at a free
 * loopback port. The test then uses reflection to point the client's settings at that port, set a
 * service key and put credentials into the client's login provider. It calls both services through
 * the proxies the client itself builds. Server records the user name it validated, which shows
 * that the client sent the provider's credentials, and both hosts are closed even when an
 * assertion fails.
 */
using System;
using System.IdentityModel.Selectors;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;

namespace ServiceReference.Tests
{
    // The client's endpoints (its App.config is this test's configuration) against a server on
    // 127.0.0.1 with the bindings the server offers: the main service with HTTP Basic sign-in, the
    // Basic service as a WSHttpBinding without security.
    public class ServiceTests
    {
        /// <summary>
        /// WCF builds message actions from the contract namespace, the contract name and the
        /// operation name. These must therefore equal the client's contract, even though only the
        /// operation used here is declared.
        /// </summary>
        [ServiceContract(Namespace = "http://torvivia.com/TorviviaService", Name = "ITorviviaService")]
        public interface IMain
        {
            [OperationContract]
            GetTextPropertyValuesResponse GetTextPropertyValues(GetTextPropertyValuesArg arg);
        }

        [ServiceContract(Namespace = "http://torvivia.com/TorviviaBasicService", Name = "ITorviviaBasicService")]
        public interface IBasic
        {
            [OperationContract]
            PingResponse Ping(PingArg arg);
        }

        /// <summary>
        /// ServiceHost accepts an existing object only when InstanceContextMode is Single. The test
        /// relies on this so that both hosts share this instance and its SignedIn field.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        private class Server : UserNamePasswordValidator, IMain, IBasic
        {
            internal string SignedIn;

            /// <summary>
            /// Any user name passes with the expected password. Otherwise SecurityTokenException
            /// rejects the request, and SignedIn keeps the last name accepted.
            /// </summary>
            public override void Validate(string userName, string password)
            {
                if (password != "secret")
                    throw new System.IdentityModel.Tokens.SecurityTokenException();
                SignedIn = userName;
            }

            /// <summary>
            /// Echoes SearchTerm under GroupId, so the response proves that the argument arrived
            /// intact.
            /// </summary>
            public GetTextPropertyValuesResponse GetTextPropertyValues(GetTextPropertyValuesArg arg) =>
                new GetTextPropertyValuesResponse { Result = GetTextPropertyValuesResult.Successfully, TextValues = new System.Collections.Generic.Dictionary<Guid, string[]> { { arg.GroupId, new[] { arg.SearchTerm } } } };

            public PingResponse Ping(PingArg arg) => new PingResponse { Result = PingResult.Successfully };
        }

        private static void SetInternal(string typeName, string property, object value)
        {
            var type = typeof(GetTextPropertyValuesArg).Assembly.GetType(typeName, true);
            type.GetProperty(property, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
                .SetValue(null, value);
        }

        private static object GetInternal(string typeName, string property) =>
            typeof(GetTextPropertyValuesArg).Assembly.GetType(typeName, true)
                .GetProperty(property, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);

        [Fact]
        public void ClientCallsTheMainAndTheBasicService()
        {
            // Port 0 lets the system pick a free port. The listener is stopped right away, so that
            // the service hosts can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var baseUri = new Uri("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/");
            listener.Stop();

            var server = new Server();
            var basic = new ServiceHost(server, new Uri(baseUri, "TorviviaService.svc/Basic"));
            basic.AddServiceEndpoint(typeof(IBasic), new WSHttpBinding(SecurityMode.None), "");
            var main = new ServiceHost(server, new Uri(baseUri, "TorviviaService.svc"));
            // A text encoder over plain HTTP with Basic authentication. The credentials travel in
            // the transport, and the service checks them with the validator set up below.
            main.AddServiceEndpoint(typeof(IMain), new CustomBinding(new TextMessageEncodingBindingElement(), new HttpTransportBindingElement { AuthenticationScheme = AuthenticationSchemes.Basic }), "");
            var credentials = new ServiceCredentials();
            credentials.UserNameAuthentication.UserNamePasswordValidationMode = System.ServiceModel.Security.UserNamePasswordValidationMode.Custom;
            credentials.UserNameAuthentication.CustomUserNamePasswordValidator = server;
            // Description.Behaviors is keyed by type and refuses a second ServiceCredentials, so
            // the default one is removed before the one with the custom validator is added.
            main.Description.Behaviors.Remove<ServiceCredentials>();
            main.Description.Behaviors.Add(credentials);
            basic.Open();
            main.Open();
            try
            {
                SetInternal("Torvivia.WindowsClient.TorviviaClientSettings", "ServiceBaseUrl", baseUri.AbsoluteUri);
                // ToXmlString(false) exports only the public parameters of a freshly generated RSA
                // key.
                SetInternal("Torvivia.WindowsClient.Program", "ServiceKey", new System.Security.Cryptography.RSACryptoServiceProvider().ToXmlString(false));
                var provider = (Torvivia.WindowsClient.ILoginProvider)typeof(GetTextPropertyValuesArg).Assembly.GetType("Torvivia.WindowsClient.Program", true)
                    .GetField("LoginProvider", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
                provider.Username = "anna";
                provider.Password = "secret";

                var client = (ITorviviaService)GetInternal("Torvivia.WindowsClient.ServiceClient", "TorviviaServiceClient");
                var groupId = Guid.NewGuid();
                var response = client.GetTextPropertyValues(new GetTextPropertyValuesArg { GroupId = groupId, SearchTerm = "invoice" });
                Assert.Equal(GetTextPropertyValuesResult.Successfully, response.Result);
                Assert.Equal(new[] { "invoice" }, response.TextValues[groupId]);
                // The validator must have seen the user name that was set on the provider.
                Assert.Equal("anna", server.SignedIn);

                var basicClient = (TorviviaBasicServiceClient)GetInternal("Torvivia.WindowsClient.BasicServiceClient", "TorviviaBasicServiceClient");
                Assert.IsType<WSHttpBinding>(basicClient.Endpoint.Binding);
                Assert.Equal(PingResult.Successfully, basicClient.Ping(new PingArg()).Result);
            }
            finally
            {
                // Runs in finally, so both hosts release the port even after a failed assertion.
                main.Close();
                basic.Close();
            }
        }
    }
}
