/*
 * Shows the logon form, collects a user name and password or selects Windows single sign-on, and
 * runs the login through Program.LoginProvider, which this form replaces whenever the
 * authentication type changes. Load picks the authentication type from the server's capabilities
 * and the stored settings, restores the saved user name and password, warns once about a non-96
 * DPI display and may log in automatically. Login then acts on the provider's status. On success
 * it saves the settings and closes with OK. If another client instance holds the session, it
 * queries the logon status, may ask the user, requests a log-off, polls until that takes effect
 * and logs in again. UserName and Password are static pass-throughs to the current provider, so
 * both are lost when the provider is replaced.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
  internal sealed class LogonDialog : TorviviaClientForm
  {
    /// <summary>
    /// Static, so it outlives the dialog: each successful logon sets it, and it decides whether
    /// later assignments to Password are also written to the local settings.
    /// </summary>
    private static bool _savePassword;

    #region Construction

    /// <summary>
    /// Order matters: the controls must exist before the combos are filled, and the authentication
    /// items added here are the ones the AuthType setter searches during Load.
    /// </summary>
    public LogonDialog()
    {
      this.InitializeComponent();

      this.FillLangCombo();

      this.FillAuthCombo();
    }

    #endregion

    #region Language combo

    /// <summary>
    /// Rebuilds the language picker from scratch: the old combo is removed from the panel and a new
    /// one is created with one item per entry of ResourceStrings.Languages, preselecting the entry
    /// equal to ResourceStrings.UsedCulture.
    /// </summary>
    private void FillLangCombo()
    {
      String[] languages = ResourceStrings.Languages;

      int usedIndex = Array.IndexOf(languages, ResourceStrings.UsedCulture);
      this.langButtonPanel.Controls.Clear();
      PictureComboBox<CultureInfo> langCombo =
        new PictureComboBox<CultureInfo>(
          languages
            .Select(lang => new CultureInfo(lang))
            .Select(culture => new PictureComboBoxItem<CultureInfo>
              {
                TextAndToolTip = culture.NativeName,
                Tag = culture,
                Image = Images16.Flag.Image
              }).ToArray(),
          usedIndex) { AutoSize = true };
      (components ?? (components = new Container())).Add(langCombo);
      // Choosing a language switches the program culture, reapplies all texts and then recreates
      // this combo, so its captions (native language names) and its selection match the new state.
      // The combo is registered in components so that it is disposed with the form.
      langCombo.SelectedItemChanged += (s, e) =>
        {
          Program.CurrentCulture = e.SelectedItem;
          this.SetResources();
          this.FillLangCombo();
        };
      this.langButtonPanel.Controls.Add(langCombo);
    }

    #endregion

    #region Resources

    /// <summary>
    /// Sets every localized caption and reruns on each language change, so every text set here must
    /// come from ResourceStrings. The registration texts depend on whether e-mail registration is
    /// enabled, and two captions are formatted with the selected server name.
    /// </summary>
    protected override void SetResources()
    {
      this.Text = ResourceStrings.Get("LogonDialog.Title");

      this.reguserHeadline.Text = Program.EmailRegistrationEnabled
                                    ? ResourceStrings.Get("LogonDialog.RegisterUser")
                                    : ResourceStrings.Get("LogonDialog.RegisterUserDisallowed");
      this.registerUserInfoLabel.Text = String.Format(
        Program.EmailRegistrationEnabled
          ? ResourceStrings.Get("LogonDialog.RegisterUserInfoText")
          : ResourceStrings.Get("LogonDialog.RegisterUserInfoTextDisallowed"),
        TorviviaClientSettings.SelectedTorviviaServerName);
      this.registerButton.Text = ResourceStrings.Get("LogonDialog.RegisterUserButton");

      this.logonUserHeadline.Text = ResourceStrings.Get("LogonDialog.LogonAsUser");
      this.logonUserEmailText.CommentText = ResourceStrings.Get("LogonDialog.Comment.EMail");
      this.logonUserPasswordText.CommentText = ResourceStrings.Get("LogonDialog.Comment.Password");
      this.forgottenPasswordLabel.Text = ResourceStrings.Get("LogonDialog.ForgottenPassword");
      this.submitButton.Text = ResourceStrings.Get("ButtonText.Logon");

      this.serverLabel.Text = String.Format(ResourceStrings.Get("LogonDialog.ServerConnection"),
                                            TorviviaClientSettings.SelectedTorviviaServerName);
      this.serverSelectLabel.Text = ResourceStrings.Get("LogonDialog.SwitchServerConnection");
      this.savePasswdCheckBox.Text = ResourceStrings.Get("LogonDialog.SavePassword");
    }

    #endregion

    #region OnLoad

    /// <summary>
    /// Load runs in this order: images, registration visibility, authentication type, stored
    /// credentials, DPI check, then the optional automatic login, which therefore uses the restored
    /// user name and password.
    /// </summary>
    private void LogonDialogLoad(object sender, EventArgs e)
    {
      this.SetImages();
      this.registerButton.Visible = Program.EmailRegistrationEnabled;

      // Windows authentication is offered only when the server's AuthType flags include it;
      // otherwise the selector is hidden and username login is forced. Assigning AuthType also
      // installs the matching login provider.
      if (Program.ServerInfo.AuthType.HasFlag(AuthenticationType.Windows)) {
        this.AuthType = TorviviaClientSettings.AuthenticationType;
        this.authTypePanel.Visible = true;
      }
      else {
        this.AuthType = AuthenticationType.Username;
        this.authTypePanel.Visible = false;
      }

      // Credentials are restored only for username login. The saved password is looked up by
      // service URL and user name, and a non-empty result means a password was saved earlier, so
      // the checkbox is ticked again.
      if (this.AuthType == AuthenticationType.Username)
      {
        logonUserEmailText.SetText(TorviviaClientSettings.LogonUserName);
        logonUserPasswordText.SetText(TorviviaLocalSettings.GetPassword(TorviviaClientSettings.ServiceBaseUrl, TorviviaClientSettings.LogonUserName));
        if (!logonUserPasswordText.GetText().IsNullOrEmpty())
          savePasswdCheckBox.Checked = true;
      }

      this.CheckDpi();

      // Automatic login takes the same path as the submit button.
      if (TorviviaClientSettings.AutoLogin) Login();
    }

    /// <summary>
    /// Shows the warning at most once, while WrongDpiShown is still false. The screen DPI is
    /// checked first. Only when both axes report about 96 does it read the LogPixels value under
    /// Control Panel\Desktop of the current user, and any value other than 96 counts as
    /// unsupported.
    /// </summary>
    private void CheckDpi()
    {
      bool wrongDpi = false;
      if (!TorviviaClientSettings.WrongDpiShown)
      {
        using (Graphics graphics = this.CreateGraphics())
        {
          if (!graphics.DpiX.ApproximatelyEquals(96) ||
              !graphics.DpiY.ApproximatelyEquals(96))
            wrongDpi = true;
        }

        if (!wrongDpi)
        {
          //  read registry
          try
          {
            var registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Control Panel");
            if (registryKey != null)
            {
              var subKey = registryKey.OpenSubKey("Desktop");
              if (subKey != null)
              {
                var key = subKey.GetValue("LogPixels");
                if (key != null && key.ToString() != "96")
                  wrongDpi = true;
              }

            }
          }
          catch (System.Threading.ThreadAbortException)
          {
            // A thread abort is passed on rather than treated like a missing registry key.
            throw;
          }
          catch (Exception ex)
          {
            // Any other failure is wrapped but not rethrown, so wrongDpi stays false and the check
            // carries on.
            new ClientExceptions.TorviviaClientException(ex, true);
            // no problem, seems that the key does not exists.
          }
        }

        if (wrongDpi)
        {
          TorviviaMessageBox.ShowInfo(this, "Error.NotSupportedResolution", MessageBoxIcon.Asterisk);
          TorviviaClientSettings.WrongDpiShown = true;
        }
      }
    }

    /// <summary>
    /// Both entries are the shared singletons of AuthComboBoxItem, which lets the AuthType setter
    /// find them by their type.
    /// </summary>
    private void FillAuthCombo()
    {
      authComboBox.Items.Add(AuthComboBoxItem.Username);
      authComboBox.Items.Add(AuthComboBoxItem.Windows);
    }

    #endregion

    #region Images

    private void SetImages()
    {
      this.bannerPicture.Image = CommonImage.LogonLogo.Image;
      this.topicDeviderPicture.BackgroundImage = CommonImage.LogonDevider.Image;
      this.shadowTopPicture.BackgroundImage = CommonImage.LogonTop.Image;
      this.shadowBottomPicture.BackgroundImage = CommonImage.LogonBottom.Image;
      this.registerButton.Image = Images16.RegisterNewUser.Image;
      this.submitButton.Image = Images16.Ok.Image;
      this.serverPicture.Image = Images16.Server.Image;
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Normalizes the e-mail field for login and password reset: it is trimmed and lower-cased with
    /// invariant rules, so "  Name " becomes "name". An empty field yields an empty string.
    /// </summary>
    [NotNull]
    private String GetUsername()
    {
      return this.logonUserEmailText.GetText().Trim().ToLowerInvariant();
    }

    #endregion

    #region Events

    #region Dialog

    /// <summary>
    /// Password gets focus when a user name is already filled, otherwise the register button does.
    /// </summary>
    private void LogonDialogShown(object sender, EventArgs e)
    {
      if (logonUserEmailText.GetText().Length > 0)
        logonUserPasswordText.Focus();
      else
        registerButton.Focus();
    }

    /// <summary>
    /// With KeyPreview on, the form sees Escape (char 27) first. It cancels the dialog only when
    /// neither text box has focus; otherwise Escape is left to the focused text box.
    /// </summary>
    private void LogonDialogKeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar != (char)27 ||
          logonUserEmailText.Focused ||
          logonUserPasswordText.Focused)
        return;

      e.Handled = true;
      this.DialogResult = DialogResult.Cancel;
    }

    #endregion

    #region Text keypress

    /// <summary>
    /// Enter (char 13) in the password box submits, and in the e-mail box moves focus to the
    /// password. Only those two cases mark the key handled; any other sender falls through
    /// unhandled.
    /// </summary>
    private void TextKeyPress(object sender, KeyPressEventArgs e)
    {
      switch (e.KeyChar)
      {
        case (char)13:
          if (sender == this.logonUserPasswordText)
            this.SubmitButtonClick(sender, e);
          else if (sender == this.logonUserEmailText)
            this.logonUserPasswordText.Focus();
          else
            break;

          e.Handled = true;
          break;
      }
    }

    #endregion

    #region ForgottenPassword

    /// <summary>
    /// Requests a password reset for the typed user name after a confirmation whose default answer
    /// is No. Any exception from the service call becomes ErrorResetingPassword, so the user always
    /// sees one of the two messages. The password box is cleared either way, and on success it gets
    /// focus so the new password can be typed.
    /// </summary>
    private void ForgottenPasswordLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      String username = GetUsername();
      if (username.Length <= 0)
      {
        TorviviaMessageBox.ShowError(this, "LogonDialog.OrderNewPasswordNoMail");
        return;
      }
      if (TorviviaMessageBox.ShowQuestion(this, "LogonDialog.ForgottenPasswordQuestion",
                                        MessageBoxIcon.Question, MessageBoxButtons.YesNo,
                                        MessageBoxDefaultButton.Button2) !=
          DialogResult.Yes)
        return;

      ResetPasswordResponse response;
      using (WaitCursor waitCursor = new WaitCursor(this))
      {
        try
        {
          response = BasicServiceClient.TorviviaBasicServiceClient.ResetPassword(new ResetPasswordArg { UserName = username });
        }
        catch
        {
          response = new ResetPasswordResponse
            {
              Result = ResetPasswordResult.ErrorResetingPassword
            };
        }

        if (response.Result == ResetPasswordResult.Reseted)
          TorviviaMessageBox.ShowInfo(this, "LogonDialog.OrderNewPasswordSuccess", MessageBoxIcon.Asterisk);
        else
          TorviviaMessageBox.ShowError(this, "LogonDialog.ErrorResettingPassword");

        this.logonUserPasswordText.ClearToComment();
        if (response.Result == ResetPasswordResult.Reseted)
          this.logonUserPasswordText.Focus();
        else
          this.forgottenPasswordLabel.Focus();
      }
    }

    #endregion

    #region Logon

    /// <summary>
    /// The user name and the cleaned password are written to the current provider before Login,
    /// because the provider reads its credentials from itself. Statuses other than the three
    /// handled ones leave the dialog open, with no message from here.
    /// </summary>
    private void Login()
    {
      UserName = this.GetUsername();
      // Trim removes these characters only at the ends: "secret\r\n" becomes "secret", while an
      // inner tab stays.
      string passwd = this.logonUserPasswordText.GetText();
      // remove carriage return, line feed and tabs, to prevent failed login because of unmatched password
      Program.LoginProvider.Password = passwd == null ? null : passwd.Trim(new char[] { '\n', '\r', '\t' });
      LoginStatus result;
      using (WaitCursor waitCursor = new WaitCursor(this))
      {
        result = Program.LoginProvider.Login();
        switch (result)
        {
          case LoginStatus.Success:
            HandleSuccessfullLogon(Program.LoginProvider.User);
            break;
          case LoginStatus.AnotherInstance:
            HandleLoggedOnAtOtherInstance(Program.LoginProvider.OtherInstance);
            break;
          case LoginStatus.UnexpectedFailure:
            TorviviaMessageBox.ShowError("LogonDialog.UnexpectedErrorAtLogon", true);
            break;
        }
      }
    }

    private void SubmitButtonClick(object sender, EventArgs e)
    {
      this.Login();
    }

    #endregion

    #region Switch server

    /// <summary>
    /// Closes the modal dialog with Retry, a result distinct from OK and Cancel, so a server switch
    /// can be told apart from a logon or an abort.
    /// </summary>
    private void ServerSelectLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      this.DialogResult = DialogResult.Retry;
    }

    #endregion

    #region Registration

    /// <summary>
    /// After a successful registration, the new e-mail is filled in and the password box is reset
    /// to its comment text, ready for the password.
    /// </summary>
    private void RegisterButtonClick(object sender, EventArgs e)
    {
      using (RegistrationDialog regDialog = new RegistrationDialog())
      {
        if (regDialog.ShowDialog(this) != DialogResult.OK)
          return;

        this.logonUserEmailText.SetText(regDialog.EMail);
        this.logonUserPasswordText.ClearToComment();
        this.logonUserPasswordText.Focus();
      }
    }

    /// <summary>
    /// Started through Tools.StartTask after each successful logon, separately from closing the
    /// dialog.
    /// </summary>
    private static void AfterSuccessfullLogon()
    {
      ServiceClient.TorviviaServiceClient.RemoveContentsWithMissingFile(new RemoveContentsWithMissingFileArg());
    }

    #endregion

    #region After Logon

    /// <summary>
    /// Finishes a successful logon; a null user is logged and reported instead. Otherwise the
    /// program culture follows the user's language, and the user name and authentication type are
    /// saved. The password is read from the provider, which Login filled. It is stored under
    /// service URL and user name only for username login with the checkbox ticked; otherwise it is
    /// removed.
    /// </summary>
    private void HandleSuccessfullLogon(TorviviaUser user)
    {
      if (user == null)
      {
        new ClientExceptions.LogMessage("Error handling login: User is NULL");
        TorviviaMessageBox.ShowError(this, "LogonDialog.UnexpectedErrorAtLogon");
        return;
      }

      // do things like removing contents with missing file here, in thread.
      Tools.StartTask(AfterSuccessfullLogon, false);
      
      // set the language
      Program.CurrentCulture = CultureInfo.CreateSpecificCulture(user.Language);

      TorviviaClientSettings.LogonUserName = UserName;
      TorviviaClientSettings.AuthenticationType = AuthType;
      TorviviaClientSettings.Save();

      // _savePassword is updated before storing, so later Password assignments follow the same
      // choice.
      _savePassword = AuthType == AuthenticationType.Username && savePasswdCheckBox.Checked;
      if (_savePassword)
        TorviviaLocalSettings.SetPassword(TorviviaClientSettings.ServiceBaseUrl, TorviviaClientSettings.LogonUserName, Password);
      else
        TorviviaLocalSettings.RemovePassword(TorviviaClientSettings.ServiceBaseUrl, TorviviaClientSettings.LogonUserName);
      TorviviaLocalSettings.Save();

      this.DialogResult = DialogResult.OK;

      this.Close();
    }

    /// <summary>
    /// Handles status after logged on at other instance.
    /// </summary>
    private void HandleLoggedOnAtOtherInstance(ClientInstance otherInstance)
    {
      if (otherInstance == null)
      {
        new ClientExceptions.LogMessage("Error handling login: OtherInstance is NULL");
        TorviviaMessageBox.ShowError(this, "LogonDialog.UnexpectedErrorAtLogon");
        return;
      }

      // The server reports whether the other instance is still active. For any other result
      // neither case below runs, and only the log entry is written.
      GetLogonStatusResponse logonStatus = ServiceClient.TorviviaServiceClient.GetLogonStatus(new GetLogonStatusArg());
      switch (logonStatus.Result)
      {
        case GetLogonStatusResult.ErrorGettingLogonStatus:
          TorviviaMessageBox.ShowFormated(this, "LogonDialog.ErrorGettingLogonStatus", MessageBoxIcon.Error, otherInstance);
          return;
        // An inactive instance is logged off immediately without asking, unless it holds contents
        // that are not synchronized; in that case the user must confirm after seeing their names.
        // A second Login follows because the first one was refused.
        case GetLogonStatusResult.OtherLoggedOnInactive:
          if (logonStatus.NotSynchronizedContents.IsNullOrEmpty() ||
              ConfirmLogOffOtherInactiveInstance(otherInstance, logonStatus))
          {
            LogOffOtherInstanceResponse logOffResponse = ServiceClient.TorviviaServiceClient.LogOffOtherInstance(new LogOffOtherInstanceArg { Immediately = true });
            if (logOffResponse.Result == LogOffOtherInstanceResult.ErrorCreatingLogOffRequest)
              TorviviaMessageBox.ShowFormated(this, "LogonDialog.ErrorCreatingLogOffRequestForInactiveInstance",
                                            MessageBoxIcon.Error, otherInstance);
            else if (Program.LoginProvider.Login() == LoginStatus.Success)
              HandleSuccessfullLogon(Program.LoginProvider.User);
            else
            {
              new ClientExceptions.LogMessage("Error at login");
              TorviviaMessageBox.ShowError(this, "LogonDialog.UnexpectedErrorAtLogon");
            }
          }
          break;
        // An active instance gets an ordinary log-off request once the user agrees. Unless the
        // server says none is needed, the progress-dialog wait must confirm that the other
        // instance is gone before logging in again.
        case GetLogonStatusResult.OtherLoggedOnActive:
          if (TorviviaMessageBox.ShowFormatedQuestion(this, "LogonDialog.QuestionLogOffOtherActiveInstance", otherInstance) ==
              DialogResult.Yes)
          {
            LogOffOtherInstanceResponse logOffResponse = ServiceClient.TorviviaServiceClient.LogOffOtherInstance(new LogOffOtherInstanceArg());
            if (logOffResponse.Result == LogOffOtherInstanceResult.ErrorCreatingLogOffRequest)
              TorviviaMessageBox.ShowError(this, "LogonDialog.ErrorCreatingLogOffRequest");
            else if (logOffResponse.Result == LogOffOtherInstanceResult.NotNecessary ||
                     WaitForOtherInstanceToLogOff())
            {
              if (Program.LoginProvider.Login() == LoginStatus.Success)
                HandleSuccessfullLogon(Program.LoginProvider.User);
              else
              {
                new ClientExceptions.LogMessage("Error at login");
                TorviviaMessageBox.ShowError(this, "LogonDialog.UnexpectedErrorAtLogon");
              }
            }
          }
          break;
      }

      new ClientExceptions.LogMessage(String.Format("Error: handling logged on at other instance resulted '{0}' in '{1}'.", logonStatus.Result, this.Name));
    }

    /// <summary>
    /// Lists each unsynchronized content on its own line, indented four spaces, with names resolved
    /// through Cache.Names.GetContentName. Two ids give a leading newline, two indented names and a
    /// final newline. Returns true only for a Yes answer.
    /// </summary>
    private bool ConfirmLogOffOtherInactiveInstance(ClientInstance otherInstance, GetLogonStatusResponse logonStatus)
    {
      return TorviviaMessageBox.ShowFormatedQuestion(this, "LogonDialog.QuestionLogOffOtherInactiveInstance", otherInstance,
                                     Environment.NewLine +
                                     String.Join(Environment.NewLine,
                                                 Array.ConvertAll(logonStatus.NotSynchronizedContents,
                                                                  id => "    " + Cache.Names.GetContentName(id, null, "Name.System"))) +
                                     Environment.NewLine) ==
             DialogResult.Yes;
    }

    /// <summary>
    /// Polls the logon status every 500 ms behind a cancelable progress dialog. It returns true
    /// once the other instance is gone, and false if the wait fails or is canceled.
    /// </summary>
    private static Boolean WaitForOtherInstanceToLogOff()
    {
      Int32 step = 1;
      Int32 stepCounter = step * 6;
      Int32 tableCounter = 0;
      // The bar has 21 steps, but the post-decrement leaves 20 for counting. Steps slow down over
      // time: one per poll for 6 polls, then one per 2 polls for 12 polls, then one per 3, and so
      // on. So 20 steps span 6+12+18+8 = 44 polls, about 22 seconds; after that the bar stops
      // moving but polling continues.
      Int32 maxSteps = 21;
      Int32 errorCounter = 0;
      using (ProgressDialog progressDlg = new ProgressDialog(new ProgressSettings
        {
          Steps = maxSteps--,
          StepTitle = ResourceStrings.Get("LogonDialog.ProgressMessage"),
          ShowCancelButton = true
        }))
      {
        do
        {
          // Twenty failed status calls in a row end the wait, and any successful call resets the
          // count.
          if (errorCounter == 20)
          {
            progressDlg.ShowMessageBox("LogonDialog.RecurrentErrorGettingLogonStatus", true, null,
                                       MessageBoxButtons.OK, MessageBoxIcon.Error,
                                       MessageBoxDefaultButton.Button1);
            return false;
          }
          // While errors occur at step 1 the bar pauses; the short-circuit also skips incrementing
          // tableCounter then.
          if (maxSteps > 0 && (errorCounter == 0 || step > 1) && ++tableCounter % step == 0)
          {
            maxSteps--;
            progressDlg.PerformStep();
            if (tableCounter == stepCounter)
            {
              tableCounter = 0;
              stepCounter = 6 * ++step;
            }
          }

          System.Threading.Thread.Sleep(500);

          if (progressDlg.Canceled)
            return false;

          GetLogonStatusResponse response = ServiceClient.TorviviaServiceClient.GetLogonStatus(new GetLogonStatusArg());
          if (response.Result == GetLogonStatusResult.ErrorGettingLogonStatus)
          {
            errorCounter++;
            continue;
          }

          errorCounter = 0;
          // An active instance is given time to log off on its own while maxSteps is above 10,
          // that is for the first 14 error-free polls (about 7 seconds), after 6 single and 4
          // double steps.
          if (response.Result == GetLogonStatusResult.OtherLoggedOnActive &&
              maxSteps > 10)
            continue;
          // Any result other than the two logged-on states means the other session is gone.
          if (response.Result != GetLogonStatusResult.OtherLoggedOnInactive &&
              response.Result != GetLogonStatusResult.OtherLoggedOnActive)
            return true;

          // Without unsynchronized contents, the other instance can be logged off at once, whether
          // it is active or inactive.
          if (response.NotSynchronizedContents.IsNullOrEmpty())
          {
            LogOffOtherInstanceResponse logOffResponse =
              ServiceClient.TorviviaServiceClient.LogOffOtherInstance(new LogOffOtherInstanceArg { Immediately = true });
            if (logOffResponse.Result != LogOffOtherInstanceResult.ErrorCreatingLogOffRequest)
              return true;

            progressDlg.ShowMessageBox("LogonDialog.ErrorCreatingLogOffRequest", true, null,
                                       MessageBoxButtons.OK, MessageBoxIcon.Error,
                                       MessageBoxDefaultButton.Button1);
            return false;
          }
          // An inactive instance that still holds unsynchronized contents will not log off by
          // waiting, so the wait fails. An active one with such contents keeps being polled.
          if (response.Result != GetLogonStatusResult.OtherLoggedOnActive)
          {
            progressDlg.ShowMessageBox("LogonDialog.CouldNotLogOffOtherInstance", true, null,
                                       MessageBoxButtons.OK, MessageBoxIcon.Error,
                                       MessageBoxDefaultButton.Button1);
            return false;
          }
        } while (!progressDlg.Canceled);
      }
      return false;
    }

    #endregion

    #endregion

    #region Help

    /// <summary>
    /// Opens the general help, with no topic passed.
    /// </summary>
    private void LogonDialogHelpRequested(object sender, HelpEventArgs hlpevent)
    {
      Tools.ShowHelp(null);
    }

    #endregion

    /// <summary>
    /// Fixed combo entries, one per supported authentication type. The combo displays ToString, a
    /// localized key such as "AuthenticationType.Windows", so the captions follow the current
    /// language.
    /// </summary>
    private class AuthComboBoxItem
    {
      public static readonly AuthComboBoxItem Username = new AuthComboBoxItem(AuthenticationType.Username);
      public static readonly AuthComboBoxItem Windows = new AuthComboBoxItem(AuthenticationType.Windows);

      public readonly AuthenticationType Type;

      private AuthComboBoxItem(AuthenticationType type)
      {
        Type = type;
      }

      public override string ToString()
      {
        return ResourceStrings.Get("AuthenticationType." + Type);
      }
    }

    /// <summary>
    /// The getter falls back to Username when nothing is selected. The setter selects the matching
    /// entry, which may raise SelectedIndexChanged and install a provider there, then installs a
    /// fresh provider itself; any other type throws. Each assignment discards the credentials held
    /// by the previous provider.
    /// </summary>
    private AuthenticationType AuthType
    {
      get
      {
        AuthComboBoxItem item = this.authComboBox.SelectedItem as AuthComboBoxItem;
        return item != null
                 ? item.Type
                 : AuthenticationType.Username;
      }
      set
      {
        AuthComboBoxItem item = this.authComboBox.Items.OfType<AuthComboBoxItem>().FirstOrDefault(i => i.Type == value);
        if (item != null)
          this.authComboBox.SelectedIndex = this.authComboBox.Items.IndexOf(item);
        switch (value)
        {
          case AuthenticationType.Username:
            Program.LoginProvider = new UsernamePasswordLoginProvider();
            break;
          case AuthenticationType.Windows:
            Program.LoginProvider = new SSOLoginProvider();
            break;
          default:
            throw new NotSupportedValueException<AuthenticationType>(value);
        }
      }
    }

    /// <summary>
    /// Reads through to whichever login provider is current.
    /// </summary>
    public static Guid AuthenticatedUserId { get { return Program.LoginProvider.AuthenticatedUserId; } }

    /// <summary>
    /// Stored on the provider rather than on the form, so the value is lost whenever AuthType
    /// replaces the provider.
    /// </summary>
    internal static String UserName { get { return Program.LoginProvider.Username; } private set { Program.LoginProvider.Username = value; } }
    /// <summary>
    /// Setting the password also saves it when the last successful logon chose to save passwords,
    /// keyed by service URL and the saved logon user name.
    /// </summary>
    internal static String Password
    {
      get { return Program.LoginProvider.Password; }
      set
      {
        Program.LoginProvider.Password = value;
        if (_savePassword)
        {
          TorviviaLocalSettings.SetPassword(TorviviaClientSettings.ServiceBaseUrl, TorviviaClientSettings.LogonUserName, value);
          TorviviaLocalSettings.Save();          
        }
      }
    }

    /// <summary>
    /// Reacts to the user's selection: installs the matching provider and shows the user name and
    /// password panel only for username login.
    /// </summary>
    private void AuthComboBoxSelectedIndexChanged(object sender, EventArgs e)
    {
      switch (this.AuthType)
      {
        case AuthenticationType.Username:
          Program.LoginProvider = new UsernamePasswordLoginProvider();
          this.torviviaAuthPanel.Visible = true;
          break;
        case AuthenticationType.Windows:
          Program.LoginProvider = new SSOLoginProvider();
          this.torviviaAuthPanel.Visible = false;
          break;
        default:
          throw new NotSupportedValueException<AuthenticationType>(this.AuthType);
      }
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Also owns the language combos created at runtime, so Dispose releases them together with the
    /// designer components.
    /// </summary>
    private IContainer components;
    private PictureBox bannerPicture;
    private TorviviaButton registerButton;
    private TorviviaLinkLabel serverSelectLabel;
    private SolidLabel serverLabel;
    private FlexLabel reguserHeadline;
    private CommentedTextBox logonUserEmailText;
    private TorviviaButton submitButton;
    private CommentedTextBox logonUserPasswordText;
    private TorviviaLinkLabel forgottenPasswordLabel;
    private FlexLabel logonUserHeadline;
    private Panel shadowTopPicture;
    private Panel shadowBottomPicture;
    private Panel topicDeviderPicture;
    private PictureBox serverPicture;
    private LabelBase registerUserInfoLabel;
    private Panel langButtonPanel;
    private CheckBox savePasswdCheckBox;
    private Panel torviviaAuthPanel;
    private ComboBox authComboBox;
    private LabelBase authTypeLabel;
    private Panel authTypePanel;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The German default texts set here are overwritten by SetResources with
    /// localized ones.
    /// </summary>
    private void InitializeComponent()
    {
      TableLayoutPanel bottomPanel;
      TableLayoutPanel logonPanel;
      ComponentResourceManager resources = new ComponentResourceManager(typeof(LogonDialog));
      this.serverPicture = new PictureBox();
      this.serverLabel = new SolidLabel();
      this.serverSelectLabel = new TorviviaLinkLabel();
      this.logonUserEmailText = new CommentedTextBox();
      this.logonUserPasswordText = new CommentedTextBox();
      this.forgottenPasswordLabel = new TorviviaLinkLabel();
      this.bannerPicture = new PictureBox();
      this.registerButton = new TorviviaButton();
      this.reguserHeadline = new FlexLabel();
      this.submitButton = new TorviviaButton();
      this.logonUserHeadline = new FlexLabel();
      this.shadowTopPicture = new Panel();
      this.shadowBottomPicture = new Panel();
      this.topicDeviderPicture = new Panel();
      this.registerUserInfoLabel = new LabelBase();
      this.langButtonPanel = new Panel();
      this.savePasswdCheckBox = new CheckBox();
      this.torviviaAuthPanel = new Panel();
      this.authComboBox = new ComboBox();
      this.authTypeLabel = new LabelBase();
      this.authTypePanel = new Panel();
      bottomPanel = new TableLayoutPanel();
      logonPanel = new TableLayoutPanel();
      this.controlsPanel.SuspendLayout();
      bottomPanel.SuspendLayout();
      ((ISupportInitialize)(this.serverPicture)).BeginInit();
      logonPanel.SuspendLayout();
      ((ISupportInitialize)(this.bannerPicture)).BeginInit();
      this.torviviaAuthPanel.SuspendLayout();
      this.authTypePanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // controlsPanel
      // 
      this.controlsPanel.Controls.Add(this.registerUserInfoLabel);
      this.controlsPanel.Controls.Add(this.authTypePanel);
      this.controlsPanel.Controls.Add(this.langButtonPanel);
      this.controlsPanel.Controls.Add(this.shadowTopPicture);
      this.controlsPanel.Controls.Add(this.bannerPicture);
      this.controlsPanel.Controls.Add(this.topicDeviderPicture);
      this.controlsPanel.Controls.Add(this.shadowBottomPicture);
      this.controlsPanel.Controls.Add(bottomPanel);
      this.controlsPanel.Controls.Add(this.logonUserHeadline);
      this.controlsPanel.Controls.Add(this.torviviaAuthPanel);
      this.controlsPanel.Controls.Add(this.submitButton);
      this.controlsPanel.Controls.Add(this.reguserHeadline);
      this.controlsPanel.Controls.Add(this.registerButton);
      this.controlsPanel.Size = new Size(679, 428);
      // 
      // bottomPanel
      // 
      bottomPanel.BackColor = Color.White;
      bottomPanel.ColumnCount = 3;
      bottomPanel.ColumnStyles.Add(new ColumnStyle());
      bottomPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      bottomPanel.ColumnStyles.Add(new ColumnStyle());
      bottomPanel.Controls.Add(this.serverPicture, 0, 0);
      bottomPanel.Controls.Add(this.serverLabel, 1, 0);
      bottomPanel.Controls.Add(this.serverSelectLabel, 2, 0);
      bottomPanel.Dock = DockStyle.Bottom;
      bottomPanel.Location = new Point(0, 396);
      bottomPanel.Name = "bottomPanel";
      bottomPanel.RowCount = 1;
      bottomPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      bottomPanel.Size = new Size(679, 32);
      bottomPanel.TabIndex = 12;
      // 
      // serverPicture
      // 
      this.serverPicture.Image = DefaultImage16.Server;
      this.serverPicture.Location = new Point(8, 8);
      this.serverPicture.Margin = new Padding(8, 8, 6, 6);
      this.serverPicture.Name = "serverPicture";
      this.serverPicture.Size = new Size(16, 16);
      this.serverPicture.TabIndex = 18;
      this.serverPicture.TabStop = false;
      // 
      // serverLabel
      // 
      this.serverLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.serverLabel.Location = new Point(33, 9);
      this.serverLabel.Margin = new Padding(3, 9, 3, 0);
      this.serverLabel.Name = "serverLabel";
      this.serverLabel.Size = new Size(507, 13);
      this.serverLabel.TabIndex = 13;
      // 
      // serverSelectLabel
      // 
      this.serverSelectLabel.Location = new Point(546, 9);
      this.serverSelectLabel.Margin = new Padding(3, 9, 6, 0);
      this.serverSelectLabel.Name = "serverSelectLabel";
      this.serverSelectLabel.Size = new Size(127, 13);
      this.serverSelectLabel.TabIndex = 0;
      this.serverSelectLabel.Text = "torvivia Server wechseln";
      this.serverSelectLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.ServerSelectLabelLinkClicked);
      // 
      // logonPanel
      // 
      logonPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      logonPanel.AutoSize = true;
      logonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      logonPanel.ColumnCount = 1;
      logonPanel.ColumnStyles.Add(new ColumnStyle());
      logonPanel.Controls.Add(this.logonUserEmailText, 0, 0);
      logonPanel.Controls.Add(this.logonUserPasswordText, 0, 1);
      logonPanel.Location = new Point(14, 6);
      logonPanel.Name = "logonPanel";
      logonPanel.RowCount = 3;
      logonPanel.RowStyles.Add(new RowStyle());
      logonPanel.RowStyles.Add(new RowStyle());
      logonPanel.RowStyles.Add(new RowStyle());
      logonPanel.Size = new Size(216, 63);
      logonPanel.TabIndex = 4;
      // 
      // logonUserEmailText
      // 
      this.logonUserEmailText.Location = new Point(3, 3);
      this.logonUserEmailText.Margin = new Padding(3, 3, 3, 12);
      this.logonUserEmailText.Name = "logonUserEmailText";
      this.logonUserEmailText.Size = new Size(210, 21);
      this.logonUserEmailText.TabIndex = 0;
      this.logonUserEmailText.KeyPress += new KeyPressEventHandler(this.TextKeyPress);
      // 
      // logonUserPasswordText
      // 
      this.logonUserPasswordText.Location = new Point(3, 39);
      this.logonUserPasswordText.Name = "logonUserPasswordText";
      this.logonUserPasswordText.Size = new Size(210, 21);
      this.logonUserPasswordText.TabIndex = 1;
      this.logonUserPasswordText.UseSystemPasswordChar = true;
      this.logonUserPasswordText.KeyPress += new KeyPressEventHandler(this.TextKeyPress);
      // 
      // forgottenPasswordLabel
      // 
      this.forgottenPasswordLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.forgottenPasswordLabel.Location = new Point(116, 95);
      this.forgottenPasswordLabel.Margin = new Padding(0);
      this.forgottenPasswordLabel.Name = "forgottenPasswordLabel";
      this.forgottenPasswordLabel.Size = new Size(111, 13);
      this.forgottenPasswordLabel.TabIndex = 0;
      this.forgottenPasswordLabel.Text = "Kennwort vergessen?";
      this.forgottenPasswordLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.ForgottenPasswordLabelLinkClicked);
      // 
      // bannerPicture
      // 
      this.bannerPicture.BackColor = Color.White;
      this.bannerPicture.Dock = DockStyle.Top;
      this.bannerPicture.Image = DefaultCommonImage.LogonLogo;
      this.bannerPicture.Location = new Point(0, 0);
      this.bannerPicture.Name = "bannerPicture";
      this.bannerPicture.Size = new Size(679, 90);
      this.bannerPicture.TabIndex = 11;
      this.bannerPicture.TabStop = false;
      // 
      // registerButton
      // 
      this.registerButton.Image = DefaultImage16.RegisterNewUser;
      this.registerButton.Location = new Point(86, 333);
      this.registerButton.Name = "registerButton";
      this.registerButton.TabIndex = 1;
      this.registerButton.Text = "  Jetzt registrieren";
      this.registerButton.Width = 143;
      this.registerButton.Click += new EventHandler(this.RegisterButtonClick);
      // 
      // reguserHeadline
      // 
      this.reguserHeadline.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.reguserHeadline.Location = new Point(40, 158);
      this.reguserHeadline.Name = "reguserHeadline";
      this.reguserHeadline.Size = new Size(128, 13);
      this.reguserHeadline.TabIndex = 9;
      this.reguserHeadline.Text = "Benutzer registrieren";
      // 
      // submitButton
      // 
      this.submitButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.submitButton.Image = DefaultImage16.Ok;
      this.submitButton.Location = new Point(477, 333);
      this.submitButton.Name = "submitButton";
      this.submitButton.TabIndex = 0;
      this.submitButton.Text = "  Anmelden";
      this.submitButton.Width = 108;
      this.submitButton.Click += new EventHandler(this.SubmitButtonClick);
      // 
      // logonUserHeadline
      // 
      this.logonUserHeadline.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.logonUserHeadline.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.logonUserHeadline.Location = new Point(370, 158);
      this.logonUserHeadline.Name = "logonUserHeadline";
      this.logonUserHeadline.Size = new Size(64, 13);
      this.logonUserHeadline.TabIndex = 3;
      this.logonUserHeadline.Text = "Anmelden";
      // 
      // shadowTopPicture
      // 
      this.shadowTopPicture.BackgroundImage = DefaultCommonImage.LogonTop;
      this.shadowTopPicture.Dock = DockStyle.Top;
      this.shadowTopPicture.Location = new Point(0, 90);
      this.shadowTopPicture.Name = "shadowTopPicture";
      this.shadowTopPicture.Size = new Size(679, 11);
      this.shadowTopPicture.TabIndex = 0;
      // 
      // shadowBottomPicture
      // 
      this.shadowBottomPicture.BackgroundImage = DefaultCommonImage.LogonBottom;
      this.shadowBottomPicture.Dock = DockStyle.Bottom;
      this.shadowBottomPicture.Location = new Point(0, 385);
      this.shadowBottomPicture.Name = "shadowBottomPicture";
      this.shadowBottomPicture.Size = new Size(679, 11);
      this.shadowBottomPicture.TabIndex = 2;
      // 
      // topicDeviderPicture
      // 
      this.topicDeviderPicture.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
      this.topicDeviderPicture.BackgroundImage = DefaultCommonImage.LogonDevider;
      this.topicDeviderPicture.BackgroundImageLayout = ImageLayout.Center;
      this.topicDeviderPicture.Location = new Point(279, 130);
      this.topicDeviderPicture.Name = "topicDeviderPicture";
      this.topicDeviderPicture.Size = new Size(10, 241);
      this.topicDeviderPicture.TabIndex = 1;
      // 
      // registerUserInfoLabel
      // 
      this.registerUserInfoLabel.Location = new Point(43, 186);
      this.registerUserInfoLabel.Name = "registerUserInfoLabel";
      this.registerUserInfoLabel.Size = new Size(230, 123);
      this.registerUserInfoLabel.TabIndex = 10;
      this.registerUserInfoLabel.UseMnemonic = false;
      // 
      // langButtonPanel
      // 
      this.langButtonPanel.BackColor = Color.White;
      this.langButtonPanel.Location = new Point(634, 35);
      this.langButtonPanel.Name = "langButtonPanel";
      this.langButtonPanel.Size = new Size(24, 24);
      this.langButtonPanel.TabIndex = 2;
      // 
      // savePasswdCheckBox
      // 
      this.savePasswdCheckBox.AutoSize = true;
      this.savePasswdCheckBox.Location = new Point(17, 71);
      this.savePasswdCheckBox.Name = "savePasswdCheckBox";
      this.savePasswdCheckBox.Size = new Size(121, 17);
      this.savePasswdCheckBox.TabIndex = 7;
      this.savePasswdCheckBox.Text = "Kennwort speichern";
      this.savePasswdCheckBox.UseVisualStyleBackColor = true;
      // 
      // torviviaAuthPanel
      // 
      this.torviviaAuthPanel.Controls.Add(this.savePasswdCheckBox);
      this.torviviaAuthPanel.Controls.Add(this.forgottenPasswordLabel);
      this.torviviaAuthPanel.Controls.Add(logonPanel);
      this.torviviaAuthPanel.Location = new Point(359, 208);
      this.torviviaAuthPanel.Name = "torviviaAuthPanel";
      this.torviviaAuthPanel.Size = new Size(247, 116);
      this.torviviaAuthPanel.TabIndex = 18;
      // 
      // authComboBox
      // 
      this.authComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this.authComboBox.FormattingEnabled = true;
      this.authComboBox.Location = new Point(88, 4);
      this.authComboBox.Name = "authComboBox";
      this.authComboBox.Size = new Size(138, 21);
      this.authComboBox.TabIndex = 0;
      this.authComboBox.SelectedIndexChanged += new EventHandler(this.AuthComboBoxSelectedIndexChanged);
      // 
      // authTypeLabel
      // 
      this.authTypeLabel.AutoSize = true;
      this.authTypeLabel.Location = new Point(14, 7);
      this.authTypeLabel.Name = "authTypeLabel";
      this.authTypeLabel.Size = new Size(71, 13);
      this.authTypeLabel.TabIndex = 20;
      this.authTypeLabel.Text = "Anmelden mit";
      // 
      // authTypePanel
      // 
      this.authTypePanel.Controls.Add(this.authTypeLabel);
      this.authTypePanel.Controls.Add(this.authComboBox);
      this.authTypePanel.Location = new Point(359, 179);
      this.authTypePanel.Name = "authTypePanel";
      this.authTypePanel.Size = new Size(247, 29);
      this.authTypePanel.TabIndex = 21;
      // 
      // LogonDialog
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.ClientSize = new Size(689, 463);
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.InnerBackColor = Color.FromArgb(240, 240, 240);
      this.KeyPreview = true;
      this.Maximizable = false;
      this.MaximizeBox = false;
      this.MinimumSize = new Size(600, 420);
      this.Name = "LogonDialog";
      this.Resizable = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "torvivia Anmeldung";
      this.Load += new EventHandler(this.LogonDialogLoad);
      this.Shown += new EventHandler(this.LogonDialogShown);
      this.HelpRequested += new HelpEventHandler(this.LogonDialogHelpRequested);
      this.KeyPress += new KeyPressEventHandler(this.LogonDialogKeyPress);
      this.controlsPanel.ResumeLayout(false);
      this.controlsPanel.PerformLayout();
      bottomPanel.ResumeLayout(false);
      bottomPanel.PerformLayout();
      ((ISupportInitialize)(this.serverPicture)).EndInit();
      logonPanel.ResumeLayout(false);
      logonPanel.PerformLayout();
      ((ISupportInitialize)(this.bannerPicture)).EndInit();
      this.torviviaAuthPanel.ResumeLayout(false);
      this.torviviaAuthPanel.PerformLayout();
      this.authTypePanel.ResumeLayout(false);
      this.authTypePanel.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
