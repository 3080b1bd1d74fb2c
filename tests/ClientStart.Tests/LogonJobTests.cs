/*
 * Exercises the client's logon path before the main window opens: server selection, the logon
 * dialog with saved passwords and Windows sign-on, forgotten passwords, registration, changing a
 * generated password and the licence reminder. Each test connects to or signs in on the class's
 * StandIn fixture and registers handlers for the dialogs and message boxes it expects. It then
 * opens LogonDialog or calls a private method of Program or MainForm by reflection on the UI
 * thread. Shown messages are collected in Ui.Messages as their resource keys, and the tests
 * compare them in order. Client settings such as the selected server and saved passwords carry
 * over from one logon to the next, and the second logons rely on that.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ClientTestKit;
using Torvivia.ServerStandIn;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using ZALVITRO.FormsUtilities.Controls;
using Program = Torvivia.WindowsClient.Program;

namespace ClientStart.Tests
{
    /// <summary>The start's jobs before the main window (A2 to A6).</summary>
    public class LogonJobTests : IClassFixture<StandIn>
    {
        private readonly StandIn _standIn;

        public LogonJobTests(StandIn standIn)
        {
            _standIn = standIn;
        }

        /// <summary>Program's logon round: the server selection, then the logon dialog.</summary>
        private static DialogResult Logon(bool firstCall) =>
            Ui.Run(() => (DialogResult)typeof(Program).GetMethod("Logon", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { firstCall }));

        private static DialogResult ShowLogonDialog() =>
            Ui.Run(() => { using (var dialog = new LogonDialog()) return dialog.ShowDialog(Program.IntroForm); });

        [Fact]
        public void ChangingTheServerInTheLogonDialogRunsTheServerSelectionAgain()
        {
            _standIn.Connect();
            // A second server instance to switch to, disposed of at the end of the test.
            using (var other = new StandIn())
            {
                Ui.On<LogonDialog>(d => Ui.Click(d, "serverSelectLabel"));
                // Clicking the server link ends the first round with Retry.
                Assert.Equal(DialogResult.Retry, Logon(true));

                Ui.On<SelectServer>(s =>
                {
                    Ui.Fill(s, "serverComboBox", "other");
                    Ui.Fill(s, "urlTextBox", other.BaseUri.AbsoluteUri);
                    Ui.Click(s, "connectButton");
                });
                Ui.On<LogonDialog>(d => d.DialogResult = DialogResult.Cancel);
                Assert.Equal(DialogResult.Cancel, Logon(false));
                // The client took over the second server's key and stored its name as the selected
                // server.
                Assert.Equal(((InitService)other.Hosts[0].SingletonInstance).ServerKey, Program.ServiceKey);
                Assert.Equal("other", TorviviaClientSettings.SelectedTorviviaServerName);
            }
        }

        [Fact]
        public void LogonWithUserNameAndPasswordOffersWindowsSignOnOnlyWhereTheServerDoes()
        {
            _standIn.Connect();
            var windowsOffered = new List<bool>();
            Ui.On<LogonDialog>(d =>
            {
                windowsOffered.Add(Ui.Find(d, "authTypePanel").Visible);
                // The user name is typed with a leading space and capitals. The next logon must
                // offer it trimmed and in lower case.
                Ui.Fill(d, "logonUserEmailText", " Ben@Example.com");
                Ui.Fill(d, "logonUserPasswordText", _standIn.Password("ben@example.com"));
                ((CheckBox)Ui.Find(d, "savePasswdCheckBox")).Checked = true;
                Ui.Click(d, "submitButton");
            });
            Assert.Equal(DialogResult.OK, ShowLogonDialog());
            Assert.Equal(_standIn.Store.FindAccount("ben@example.com").User.Id, LogonDialog.AuthenticatedUserId);

            // The next logon offers the user name and the saved password.
            Program.ServerInfo.AuthType = AuthenticationType.Username | AuthenticationType.Windows;
            string[] offered = null;
            Ui.On<LogonDialog>(d =>
            {
                windowsOffered.Add(Ui.Find(d, "authTypePanel").Visible);
                offered = new[] { ((CommentedTextBox)Ui.Find(d, "logonUserEmailText")).GetText(), ((CommentedTextBox)Ui.Find(d, "logonUserPasswordText")).GetText() };
                d.DialogResult = DialogResult.Cancel;
            });
            ShowLogonDialog();
            Assert.Equal(new[] { false, true }, windowsOffered);
            Assert.Equal(new[] { "ben@example.com", _standIn.Password("ben@example.com") }, offered);
        }

        [Fact]
        public void ForgottenPasswordHasTheServerMakeANewOne()
        {
            _standIn.Connect();
            var account = _standIn.Store.FindAccount("anna@example.com");
            var password = account.Password;
            Ui.On<LogonDialog>(d =>
            {
                // With an empty address, the link only reports that no mail address is given. With
                // an address it asks, gets Yes, and reports success.
                Ui.Fill(d, "logonUserEmailText", "");
                Ui.Click(d, "forgottenPasswordLabel");
                Ui.Fill(d, "logonUserEmailText", "anna@example.com");
                Ui.Click(d, "forgottenPasswordLabel");
                d.DialogResult = DialogResult.Cancel;
            });
            Ui.OnMessage();
            Ui.OnMessage(DialogResult.Yes);
            Ui.OnMessage();
            ShowLogonDialog();
            Assert.Equal(new[] { "LogonDialog.OrderNewPasswordNoMail", "LogonDialog.ForgottenPasswordQuestion", "LogonDialog.OrderNewPasswordSuccess" }, Ui.Messages);
            // The server replaced the password and flagged it as generated.
            Assert.NotEqual(password, account.Password);
            Assert.True(account.PasswordGenerated);
        }

        [Fact]
        public void RegistrationCreatesTheAccountWhereTheServerEnablesIt()
        {
            _standIn.Connect();
            string userName = null;
            var registrationOffered = new List<bool>();
            Ui.On<LogonDialog>(d =>
            {
                registrationOffered.Add(Ui.Find(d, "registerButton").Visible);
                Ui.Click(d, "registerButton");
                // After registering, the dialog's user name field holds the new account's address.
                userName = Ui.Find(d, "logonUserEmailText").Text;
                d.DialogResult = DialogResult.Cancel;
            });
            Ui.On<RegistrationDialog>(r =>
            {
                Ui.Fill(r, "nameTextBox", "Carla Diaz");
                Ui.Fill(r, "emailTextBox", "carla@example.com");
                Ui.Click(r, "registerButton");
            });
            Ui.OnMessage();
            ShowLogonDialog();
            Assert.Equal(new[] { "RegistrationDialog.NewUserCreated" }, Ui.Messages);
            Assert.Equal("carla@example.com", userName);
            var account = _standIn.Store.FindAccount("carla@example.com");
            Assert.Equal("Carla Diaz", _standIn.Store.Names[account.User.Id]);
            Assert.True(account.PasswordGenerated);

            // With registration switched off, the register button must be hidden on the next
            // logon.
            Program.EmailRegistrationEnabled = false;
            Ui.On<LogonDialog>(d =>
            {
                registrationOffered.Add(Ui.Find(d, "registerButton").Visible);
                d.DialogResult = DialogResult.Cancel;
            });
            ShowLogonDialog();
            Assert.Equal(new[] { true, false }, registrationOffered);
        }

        [Fact]
        public void GeneratedPasswordIsChangedAndTheLicenceReminderShows()
        {
            _standIn.SignIn("ben@example.com");
            var account = _standIn.Store.FindAccount("ben@example.com");
            var password = account.Password;
            // A generated password makes the server report that a change is necessary.
            account.PasswordGenerated = true;
            Assert.Equal(IsPasswordChangeNecessaryResult.PasswordGenerated,
                Ui.Run(() => ServiceClient.TorviviaServiceClient.IsPasswordChangeNecessary(new IsPasswordChangeNecessaryArg { Password = LogonDialog.Password }).Result));

            // The current password, a new one, the new one again.
            foreach (var text in new[] { password, "new secret", "new secret" })
                Ui.On<InputDialog>(d =>
                {
                    // Each handler captures its own text, because a foreach variable is new for
                    // every iteration in C# 5 and later.
                    d.TextBoxValue = text;
                    Ui.Click(d, "okButton");
                });
            Ui.OnMessage();
            // The three InputDialogs supply the current password, the new one and its repetition.
            // Afterwards both the account and the client's remembered password hold the new one.
            Assert.True(Ui.Run(() => TorviviaUser.ChangePassword(false)));
            Assert.Equal(new[] { "ChangePasswordDialog.Success" }, Ui.Messages);
            Assert.Equal("new secret", account.Password);
            Assert.False(account.PasswordGenerated);
            Assert.Equal("new secret", LogonDialog.Password);

            // The stand-in's licence has ended: the reminder shows.
            Ui.OnMessage();
            // CheckLicense is private and static, so it is invoked by reflection without an
            // instance or arguments.
            Ui.Run(() => typeof(MainForm).GetMethod("CheckLicense", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
            Assert.Equal(new[] { "Message.License.ReminderRemainingLicensedDays" }, Ui.Messages);
        }

        [Fact]
        public void AMistypedPasswordAfterASavedLogonLeavesTheSavedPassword()
        {
            _standIn.Connect();
            var password = _standIn.Password("ben@example.com");
            Ui.On<LogonDialog>(d =>
            {
                Ui.Fill(d, "logonUserEmailText", "ben@example.com");
                Ui.Fill(d, "logonUserPasswordText", password);
                ((CheckBox)Ui.Find(d, "savePasswdCheckBox")).Checked = true;
                Ui.Click(d, "submitButton");
            });
            Assert.Equal(DialogResult.OK, ShowLogonDialog());

            Ui.On<LogonDialog>(d =>
            {
                // Only the password is typed over. The user name is the one the dialog comes with
                // after the saved logon.
                Ui.Fill(d, "logonUserPasswordText", "mistyped");
                Ui.Click(d, "submitButton");
                d.DialogResult = DialogResult.Cancel;
            });
            // The error message for the wrong password.
            Ui.OnMessage();
            ShowLogonDialog();
            // The password saved for this server and user is still the correct one, not the
            // mistyped one.
            Assert.Equal(password, Ui.Run(() => TorviviaLocalSettings.GetPassword(TorviviaClientSettings.ServiceBaseUrl, "ben@example.com")));
        }
    }
}
