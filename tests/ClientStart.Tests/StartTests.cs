/*
 * Runs the client's start steps against the StandIn fixture and checks what they leave in the
 * static state of Program and LogonDialog. xUnit shares one StandIn instance across both tests of
 * the class. The assembly attribute turns off parallel runs, because these tests read and write
 * process-wide statics and show modal dialogs.
 */
using System;
using System.Windows.Forms;
using ClientTestKit;
using Torvivia.ServerStandIn;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using Program = Torvivia.WindowsClient.Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientStart.Tests
{
    /// <summary>The start against the server stand-in: server selection and logon.</summary>
    public class StartTests : IClassFixture<StandIn>
    {
        private readonly StandIn _standIn;

        public StartTests(StandIn standIn)
        {
            _standIn = standIn;
        }

        [Fact]
        public void ServerSelectionLearnsTheKeyAndTheServerInfo()
        {
            _standIn.Connect();
            // Connect must run first in this test, because the asserts read the key and server
            // info it leaves in Program's statics. The key must equal the ServerKey of the
            // singleton InitService behind the first host.
            Assert.Equal(((InitService)_standIn.Hosts[0].SingletonInstance).ServerKey, Program.ServiceKey);
            Assert.Equal(AuthenticationType.Username, Program.ServerInfo.AuthType);
            // LicenseExpiresAt holds DateTime ticks, and the value served here lies in the past.
            Assert.True(new DateTime(Program.ServerInfo.LicenseExpiresAt) < DateTime.Now);
            Assert.Equal(TorviviaServerType.Network, Program.ServerType);
            Assert.True(Program.EmailRegistrationEnabled);
            Assert.Empty(Program.EMailAttachmentBlackList);
        }

        [Fact]
        public void LoginGivesTheUsersIdAndAnEmptyUserNameIsRefused()
        {
            // SignIn yields the id of the user it signed in, which must match the account the
            // store holds for that address.
            Assert.Equal(_standIn.Store.FindAccount("ben@example.com").User.Id, _standIn.SignIn("ben@example.com"));

            Ui.On<LogonDialog>(d =>
            {
                Ui.Fill(d, "logonUserEmailText", "");
                Ui.Fill(d, "logonUserPasswordText", "ben");
                Ui.Click(d, "submitButton");
                // Setting DialogResult on a modal form closes it, which lets the ShowDialog call
                // below return.
                d.DialogResult = DialogResult.Cancel;
            });
            Ui.OnMessage();
            Ui.Run(() => { using (var dialog = new LogonDialog()) dialog.ShowDialog(Program.IntroForm); });
            Assert.Equal(new[] { "LogonDialog.UnexpectedErrorAtLogon" }, Ui.Messages);
            // Guid.Empty shows that the refused attempt authenticated no user.
            Assert.Equal(Guid.Empty, LogonDialog.AuthenticatedUserId);
        }
    }
}
