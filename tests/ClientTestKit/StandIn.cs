using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Windows.Forms;
using Torvivia.ServerStandIn;
using Torvivia.WindowsClient;
using ServerSettings = Torvivia.ServerStandIn.ServerSettings;

namespace ClientTestKit
{
    /// <summary>
    /// The server stand-in hosted in the test's process on 127.0.0.1 at a free port, with the users of
    /// its settings file and a fresh store: one per test class (IClassFixture&lt;StandIn&gt;). It starts
    /// the client (<see cref="Client.Start"/>) first.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        internal readonly ServerSettings Settings;
        internal readonly Store Store;
        internal readonly ServiceHost[] Hosts;
        public readonly Uri BaseUri;

        public StandIn()
        {
            // The stand-in's service threads wait in the thread pool that Mono's HTTP client needs for
            // every request it schedules: enough threads from the start, so no request waits for one.
            System.Threading.ThreadPool.SetMinThreads(64, 64);
            Client.Start();
            Settings = ServerSettings.Load(Path.Combine(Path.GetDirectoryName(typeof(Store).Assembly.Location), "server.settings.xml"));
            Store = new Store(Settings);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BaseUri = new Uri("http://" + IPAddress.Loopback + ":" + port + "/" + Settings.BasePath + "/");
            Hosts = Torvivia.ServerStandIn.Program.Open(Store, BaseUri, Settings.MaxUploadSize);
        }

        /// <summary>The password of a user of the stand-in's settings file.</summary>
        public string Password(string user) => Store.FindAccount(user).Password;

        /// <summary>
        /// The start with client settings that name this stand-in as the server used last: the server
        /// selection connects to it without showing its dialog (key exchange, server info).
        /// </summary>
        public void Connect()
        {
            TorviviaClientSettings.ServiceBaseUrl = BaseUri.AbsoluteUri;
            var server = TorviviaClientSettings.GetTorviviaServerIdByName("stand-in");
            if (server == null)
                TorviviaClientSettings.AddTorviviaServerId(new TorviviaServerId("stand-in", BaseUri));
            else
                server.Url = BaseUri;
            var result = Ui.Run(() =>
            {
                using (var selectServer = new SelectServer())
                    return selectServer.ShowDialog(Torvivia.WindowsClient.Program.IntroForm, true);
            });
            if (result != DialogResult.OK)
                throw new InvalidOperationException("The server selection gave " + result);
        }

        /// <summary>
        /// Connects and signs in as the user (default: the first of the settings file) with the user
        /// name and password the logon dialog hands the login provider; gives the user's id.
        /// </summary>
        public Guid SignIn(string user = null)
        {
            user = user ?? Settings.Users.First().Name;
            Connect();
            var status = Ui.Run(() =>
            {
                Torvivia.WindowsClient.Program.LoginProvider = new UsernamePasswordLoginProvider { Username = user };
                LogonDialog.Password = Password(user);
                return Torvivia.WindowsClient.Program.LoginProvider.Login();
            });
            if (status != LoginStatus.Success)
                throw new InvalidOperationException("The login gave " + status);
            return LogonDialog.AuthenticatedUserId;
        }

        public void Dispose()
        {
            foreach (var host in Hosts)
                host.Close();
        }
    }
}
