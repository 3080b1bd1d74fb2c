/*
 * Collects a name, an e-mail address and an optional invitation PIN in a Windows Forms dialog,
 * checks them and asks the basic service client to create a new user. The register button's click
 * handler checks the fields in order and stops at the first failure with an error message. Only
 * when every check passes does it call Register, which sends the request and turns the result into
 * a message and a DialogResult. SetResources replaces the designer's fixed German texts with
 * localized strings, and the load handler sets the header and button images.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanbeVo;
using LorvoMex;
using NorvaRel;

using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
  internal sealed class RegistrationDialog : TorviviaClientForm
  {
    #region Fields

    private IContainer components;
    private CommentedTextBox emailTextBox;
    private LabelBase emailLabel;
    private CommentedTextBox nameTextBox;
    private LabelBase nameLabel;
    private CommentedTextBox pinTextBox;
    private LabelBase pinLabel;
    private SolidLabel infoLabel;
    private SolidLabel headerLabel;
    private PictureBox headerPictureBox;
    private ToolTip toolTip;
    private TorviviaButton registerButton;
    private TorviviaButton cancelButton;

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the RegistrationDialog class.
    /// </summary>
    public RegistrationDialog()
    {
      InitializeComponent();
    }

    #endregion

    #region Properties

    internal string EMail
    {
      // Returns the box's text without trimming, unlike the trimmed address that Register sends.
      get { return emailTextBox.GetText(); }
    }

    #endregion

    #region Methods

    #region Protected

    /// <summary>
    /// components owns the tool tip, which is created with it in InitializeComponent, so disposing
    /// the container here releases the tool tip as well.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Private

    private void RegistrationDialogLoad(object sender, EventArgs e)
    {
      headerPictureBox.Image = Images32.RegisterNewUser.Image;
      cancelButton.Image = Images16.Cancel.Image;
      registerButton.Image = Images16.Ok.Image;
    }

    protected override void SetResources()
    {
      Text = ResourceStrings.Get("RegistrationDialog.WindowTitle");

      headerLabel.Text = ResourceStrings.Get("RegistrationDialog.Label.Header");
      infoLabel.Text = ResourceStrings.Get("RegistrationDialog.Label.InfoText");
      nameLabel.Text = ResourceStrings.Get("RegistrationDialog.Label.Name");
      emailLabel.Text = ResourceStrings.Get("RegistrationDialog.Label.EMail");
      pinLabel.Text = ResourceStrings.Get("RegistrationDialog.Label.InvitationPin");

      nameTextBox.CommentText = ResourceStrings.Get("RegistrationDialog.Comment.Name");
      emailTextBox.CommentText = ResourceStrings.Get("RegistrationDialog.Comment.EMail");
      pinTextBox.CommentText = ResourceStrings.Get("RegistrationDialog.Comment.InvitationPin");

      toolTip.SetToolTip(nameLabel, ResourceStrings.Get("RegistrationDialog.ToolTip.Name"));
      toolTip.SetToolTip(emailLabel, ResourceStrings.Get("RegistrationDialog.ToolTip.EMail"));
      toolTip.SetToolTip(pinLabel, ResourceStrings.Get("RegistrationDialog.ToolTip.InvitationPin"));

      cancelButton.Text = ResourceStrings.Get("ButtonText.Cancel");
      registerButton.Text = ResourceStrings.Get("RegistrationDialog.ButtonText.Register");
    }

    private void RegisterButtonClick(object sender, EventArgs e)
    {
      var name = nameTextBox.GetText().Trim();
      // Trimming first means a name made only of spaces counts as missing.
      if (name.Length <= 0)
      {
        TorviviaMessageBox.ShowError(this, "RegistrationDialog.Message.MissingName");
        return;
      }

      var email = emailTextBox.GetText().TrimToNull();
      if (!TorviviaStringTool.IsValidEmailAddress(email))
      {
        TorviviaMessageBox.ShowError(this, "RegistrationDialog.Message.InvalidEMail");
        return;
      }

      var pin = pinTextBox.GetText().TrimToNull();
      // A null PIN skips the check and is sent as it stands, so the invitation PIN is optional.
      if (pin != null && !pin.IsInvitationPin())
      {
        TorviviaMessageBox.ShowError(this, "RegistrationDialog.Message.InvalidInvitationPin");
        return;
      }

      Register(name, email, pin);
    }

    /// <summary>
    /// Any exception from CreateNewUser leads to exactly one more attempt with retry set to true,
    /// and a second failure is rethrown to the caller. The wait cursor stays up through the nested
    /// attempt as well.
    /// </summary>
    private void Register(string name, string email, string pin, bool retry = false)
    {
      using (new WaitCursor(this))
      {
        var basicServiceClient = BasicServiceClient.TorviviaBasicServiceClient;
        TorviviaServiceReference.CreateNewUserResponse response;
        try
        {
          response =
            basicServiceClient.CreateNewUser(
              new TorviviaServiceReference.CreateNewUserArg
              {
                Name = name,
                UserName = email,
                InvitationPin = pin,
                Language = System.Threading.Thread.CurrentThread.CurrentCulture.Name,
              });
        }
        catch
        {
          if (retry)
            throw;

          Register(name, email, pin, true);
          return;
        }

        switch (response.Result)
        {
          case TorviviaServiceReference.CreateNewUserResult.Created:
            TorviviaMessageBox.ShowInfo(
              this,
              "RegistrationDialog.NewUserCreated",
              MessageBoxIcon.Asterisk);
            // A dialog shown modally closes with OK, and the caller can then read EMail.
            DialogResult = DialogResult.OK;
            break;

          case TorviviaServiceReference.CreateNewUserResult.LicenseExpired:
          case TorviviaServiceReference.CreateNewUserResult.MaxUsersReached:
            // The message key comes from the enum name, so MaxUsersReached looks up
            // "LogonDialog.MaxUsersReached".
            TorviviaMessageBox.ShowError(this, "LogonDialog." + response.Result);
            DialogResult = DialogResult.Cancel;
            break;

          // Other results are logged with the form's Name and an error is shown. DialogResult is
          // not set, so the dialog stays open for another try.
          default:
            new ClientExceptions.LogMessage(
              string.Format("Error: creating new user resulted '{0}' in '{1}'.",
                            response.Result,
                            Name));
            TorviviaMessageBox.ShowError(this, "RegistrationDialog.ErrorCreatingNewUser");
            break;
        }
      }
    }

    private void RegistrationDialogHelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // Opens help by passing null to Tools.ShowHelp rather than a topic for this dialog.
      Tools.ShowHelp(null);
    }

    /// <summary>
    /// Places the header, main and bottom panels inside controlsPanel while layout is suspended.
    /// registerButton is the AcceptButton, so pressing Enter runs the same checks as a click.
    /// cancelButton is the CancelButton and closes the dialog with Cancel.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      Panel headerPanel;
      Panel bottomPanel;
      TableLayoutPanel buttonPanel;
      Panel mainPanel;
      var resources = new ComponentResourceManager(typeof(RegistrationDialog));
      headerPictureBox = new PictureBox();
      headerLabel = new SolidLabel();
      registerButton = new TorviviaButton();
      cancelButton = new TorviviaButton();
      infoLabel = new SolidLabel();
      pinTextBox = new CommentedTextBox();
      pinLabel = new LabelBase();
      emailTextBox = new CommentedTextBox();
      emailLabel = new LabelBase();
      nameTextBox = new CommentedTextBox();
      nameLabel = new LabelBase();
      toolTip = new ToolTip(components);
      headerPanel = new Panel();
      bottomPanel = new Panel();
      buttonPanel = new TableLayoutPanel();
      mainPanel = new Panel();
      controlsPanel.SuspendLayout();
      headerPanel.SuspendLayout();
      ((ISupportInitialize)(headerPictureBox)).BeginInit();
      bottomPanel.SuspendLayout();
      buttonPanel.SuspendLayout();
      mainPanel.SuspendLayout();
      SuspendLayout();
      // 
      // controlsPanel
      // 
      controlsPanel.Controls.Add(mainPanel);
      controlsPanel.Controls.Add(bottomPanel);
      controlsPanel.Controls.Add(headerPanel);
      controlsPanel.Size = new Size(594, 313);
      // 
      // headerPanel
      // 
      headerPanel.BackColor = Color.White;
      headerPanel.Controls.Add(headerPictureBox);
      headerPanel.Controls.Add(headerLabel);
      headerPanel.Dock = DockStyle.Top;
      headerPanel.Location = new Point(0, 0);
      headerPanel.Name = "headerPanel";
      headerPanel.Size = new Size(594, 60);
      headerPanel.TabIndex = 0;
      // 
      // headerPictureBox
      // 
      headerPictureBox.Location = new Point(13, 13);
      headerPictureBox.Name = "headerPictureBox";
      headerPictureBox.Size = new Size(32, 32);
      headerPictureBox.TabIndex = 0;
      headerPictureBox.TabStop = false;
      // 
      // headerLabel
      // 
      headerLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      headerLabel.Font = new Font("Tahoma", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      headerLabel.Location = new Point(49, 17);
      headerLabel.Name = "headerLabel";
      headerLabel.Size = new Size(518, 32);
      headerLabel.TabIndex = 1;
      headerLabel.Text = "Registrierung";
      // 
      // bottomPanel
      // 
      bottomPanel.AutoSize = true;
      bottomPanel.Controls.Add(buttonPanel);
      bottomPanel.Dock = DockStyle.Bottom;
      bottomPanel.Location = new Point(0, 253);
      bottomPanel.Name = "bottomPanel";
      bottomPanel.Padding = new Padding(0, 0, 28, 0);
      bottomPanel.Size = new Size(594, 60);
      bottomPanel.TabIndex = 14;
      // 
      // buttonPanel
      // 
      buttonPanel.AutoSize = true;
      buttonPanel.ColumnCount = 3;
      buttonPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      buttonPanel.ColumnStyles.Add(new ColumnStyle());
      buttonPanel.ColumnStyles.Add(new ColumnStyle());
      buttonPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      buttonPanel.Controls.Add(registerButton, 1, 0);
      buttonPanel.Controls.Add(cancelButton, 2, 0);
      buttonPanel.Dock = DockStyle.Fill;
      buttonPanel.Location = new Point(0, 0);
      buttonPanel.Name = "buttonPanel";
      buttonPanel.RowCount = 1;
      buttonPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      buttonPanel.Size = new Size(566, 60);
      buttonPanel.TabIndex = 15;
      // 
      // registerButton
      // 
      registerButton.DisableNotifyDefault = false;
      registerButton.Image = DefaultImage16.Ok;
      registerButton.Location = new Point(289, 5);
      registerButton.Name = "registerButton";
      registerButton.TabIndex = 18;
      registerButton.Text = "  Registrieren";
      registerButton.Width = 119;
      registerButton.Click += new EventHandler(RegisterButtonClick);
      // 
      // cancelButton
      // 
      cancelButton.DialogResult = DialogResult.Cancel;
      cancelButton.Image = DefaultImage16.Cancel;
      cancelButton.Location = new Point(433, 5);
      cancelButton.Name = "cancelButton";
      cancelButton.TabIndex = 19;
      cancelButton.Text = "  Abbrechen";
      cancelButton.Width = 113;
      // 
      // mainPanel
      // 
      mainPanel.Controls.Add(infoLabel);
      mainPanel.Controls.Add(pinTextBox);
      mainPanel.Controls.Add(pinLabel);
      mainPanel.Controls.Add(emailTextBox);
      mainPanel.Controls.Add(emailLabel);
      mainPanel.Controls.Add(nameTextBox);
      mainPanel.Controls.Add(nameLabel);
      mainPanel.Dock = DockStyle.Fill;
      mainPanel.Location = new Point(0, 60);
      mainPanel.Name = "mainPanel";
      mainPanel.Size = new Size(594, 193);
      mainPanel.TabIndex = 2;
      // 
      // infoLabel
      // 
      infoLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      infoLabel.BackColor = Color.Transparent;
      infoLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      infoLabel.Location = new Point(49, 15);
      infoLabel.Name = "infoLabel";
      infoLabel.Size = new Size(497, 53);
      infoLabel.TabIndex = 3;
      infoLabel.Text = "Info";
      // 
      // pinTextBox
      // 
      pinTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      pinTextBox.CommentColor = Color.Gray;
      pinTextBox.Location = new Point(197, 151);
      pinTextBox.Name = "pinTextBox";
      pinTextBox.Size = new Size(349, 21);
      pinTextBox.TabIndex = 13;
      pinTextBox.TextColor = Color.Black;
      // 
      // pinLabel
      // 
      pinLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      pinLabel.AutoSize = true;
      pinLabel.Location = new Point(49, 154);
      pinLabel.Name = "pinLabel";
      pinLabel.Size = new Size(101, 13);
      pinLabel.TabIndex = 12;
      pinLabel.Text = "Ihre Einladungs PIN";
      // 
      // emailTextBox
      // 
      emailTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      emailTextBox.CommentColor = Color.Gray;
      emailTextBox.Location = new Point(197, 117);
      emailTextBox.Name = "emailTextBox";
      emailTextBox.Size = new Size(349, 21);
      emailTextBox.TabIndex = 7;
      emailTextBox.TextColor = Color.Black;
      // 
      // emailLabel
      // 
      emailLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      emailLabel.AutoSize = true;
      emailLabel.Location = new Point(49, 120);
      emailLabel.Name = "emailLabel";
      emailLabel.Size = new Size(100, 13);
      emailLabel.TabIndex = 6;
      emailLabel.Text = "Ihre E-Mail Adresse";
      // 
      // nameTextBox
      // 
      nameTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      nameTextBox.CommentColor = Color.Gray;
      nameTextBox.Location = new Point(197, 83);
      nameTextBox.Name = "nameTextBox";
      nameTextBox.Size = new Size(349, 21);
      nameTextBox.TabIndex = 5;
      nameTextBox.TextColor = Color.Black;
      // 
      // nameLabel
      // 
      nameLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      nameLabel.AutoEllipsis = true;
      nameLabel.AutoSize = true;
      nameLabel.Location = new Point(49, 86);
      nameLabel.Name = "nameLabel";
      nameLabel.Size = new Size(121, 13);
      nameLabel.TabIndex = 4;
      nameLabel.Text = "Ihr Vor - und Nachname";
      // 
      // toolTip
      // 
      toolTip.IsBalloon = true;
      // 
      // RegistrationDialog
      // 
      AcceptButton = registerButton;
      AutoScaleDimensions = new SizeF(6F, 13F);
      CancelButton = cancelButton;
      ClientSize = new Size(604, 348);
      Icon = ((Icon)(resources.GetObject("$this.Icon")));
      MaximizeBox = false;
      MinimumSize = new Size(604, 348);
      Name = "RegistrationDialog";
      StartPosition = FormStartPosition.CenterScreen;
      Text = "torvivia Registrierung";
      Load += new EventHandler(RegistrationDialogLoad);
      HelpRequested += new HelpEventHandler(RegistrationDialogHelpRequested);
      controlsPanel.ResumeLayout(false);
      controlsPanel.PerformLayout();
      headerPanel.ResumeLayout(false);
      ((ISupportInitialize)(headerPictureBox)).EndInit();
      bottomPanel.ResumeLayout(false);
      bottomPanel.PerformLayout();
      buttonPanel.ResumeLayout(false);
      buttonPanel.PerformLayout();
      mainPanel.ResumeLayout(false);
      mainPanel.PerformLayout();
      ResumeLayout(false);
    }

    #endregion

    #endregion
  }
}
