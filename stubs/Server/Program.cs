// Stands in for the document-management server, which can't be had: a console program that hosts,
// on 127.0.0.1 and the port of its settings file, the init, Basic and main services the client
// calls. Its state lives in memory. Message security does not run on Mono, so the caller's user
// name and password travel as HTTP Basic authentication of the main service.
using System;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using System.Threading;
using System.Xml;
using Torvivia.InitLib.TorviviaInitServiceReference;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    internal static class Program
    {
        /// <summary>
        /// Usage: Torvivia.ServerStandIn.exe [settings file]; without one, server.settings.xml beside
        /// the program. Runs until it is stopped.
        /// </summary>
        private static void Main(string[] args)
        {
            var settings = ServerSettings.Load(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server.settings.xml"));
            var baseUri = new Uri("http://127.0.0.1:" + settings.Port + "/" + (settings.BasePath.Length > 0 ? settings.BasePath + "/" : ""));
            foreach (var host in Open(new Store(settings), baseUri, settings.MaxUploadSize))
                Console.WriteLine("listening at " + host.BaseAddresses[0]);
            Console.WriteLine("service base address for the client: " + baseUri);
            new ManualResetEvent(false).WaitOne();
        }

        internal static ServiceHost[] Open(Store store, Uri baseUri, int maxUploadSize)
        {
            var init = new ServiceHost(new InitService(new RSACryptoServiceProvider().ToXmlString(false), maxUploadSize), new Uri(baseUri, "TorviviaInitService.svc"));
            init.AddServiceEndpoint(typeof(ITorviviaInitService), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max }, "");

            // Mono misroutes the Basic requests when this WSHttpBinding and the main service's
            // CustomBinding share one ServiceHost, so each service has its own.
            var basic = new ServiceHost(new BasicService(store), new Uri(baseUri, "TorviviaService.svc/Basic"));
            var wsHttp = new WSHttpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max };
            basic.AddServiceEndpoint(typeof(ITorviviaBasicService), wsHttp, "");

            var main = new ServiceHost(new MainService(store), new Uri(baseUri, "TorviviaService.svc"));
            var transport = new HttpTransportBindingElement { AuthenticationScheme = AuthenticationSchemes.Basic, MaxReceivedMessageSize = int.MaxValue, MaxBufferSize = int.MaxValue };
            var encoding = new TextMessageEncodingBindingElement();
            XmlDictionaryReaderQuotas.Max.CopyTo(encoding.ReaderQuotas);
            main.AddServiceEndpoint(typeof(ITorviviaService), new CustomBinding(encoding, transport), "").Behaviors.Add(new Captions());
            // Mono's ServiceHost has no ServiceCredentials behaviour of its own; without one the
            // HTTP listener turns every Basic sign-in away.
            var credentials = new ServiceCredentials();
            credentials.UserNameAuthentication.UserNamePasswordValidationMode = UserNamePasswordValidationMode.Custom;
            credentials.UserNameAuthentication.CustomUserNamePasswordValidator = new Validator(store);
            main.Description.Behaviors.Remove<ServiceCredentials>();
            main.Description.Behaviors.Add(credentials);

            basic.Description.Behaviors.Add(new Serialized(store.Sync));
            main.Description.Behaviors.Add(new Serialized(store.Sync));
            var hosts = new[] { init, basic, main };
            foreach (var host in hosts)
            {
                var debug = host.Description.Behaviors.Find<ServiceDebugBehavior>();
                debug.IncludeExceptionDetailInFaults = true;
                host.Open();
            }
            return hosts;
        }

        private sealed class Validator : UserNamePasswordValidator
        {
            private readonly Store _store;

            internal Validator(Store store)
            {
                _store = store;
            }

            public override void Validate(string userName, string password)
            {
                if (_store.SignIn(userName, password) == null)
                    throw new SecurityTokenException("Unknown user or wrong password.");
            }
        }
    }
}
