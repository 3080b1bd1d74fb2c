/*
 * A dialog that offers a new client version and lets the user install it only after ticking the
 * license checkbox. SetResources fills the texts and asks the basic service for the change notes
 * of the version passed to the constructor, showing them as HTML in the embedded browser. The
 * install button sets _doUpdate and then DialogResult OK. Any other close goes through the
 * FormClosing handler, which asks for confirmation (worded more strongly when the update is
 * mandatory) and can keep the form open.
 */
namespace Torvivia.WindowsClient
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.Threading;
	using System.Windows.Forms;
	using ZALVITRO.FormsUtilities;
	using LanbeVo;
	using Torvivia.WindowsClient.TorviviaServiceReference;
	using Resources = LorvoMex;

	public sealed class AutoUpdateForm : TorviviaClientForm
	{
		#region Fields

		/// <summary>Flag indicating that the update must be performed (version check)</summary>
		readonly bool _mustUpdate;
		/// <summary>
		/// Its Major, Minor and Build values choose which change notes the service returns.
		/// </summary>
		readonly ProductVersion _versionInfo;

		/// <summary>
		/// Read by the FormClosing handler so that a close started by the install button skips the
		/// confirmation question.
		/// </summary>
		bool _doUpdate;

		System.ComponentModel.IContainer components;
		SolidLabel infoLabel;
		TorviviaButton installButton;
		TorviviaButton cancelButton;
		WebBrowser webBrowser;
		CheckBox acceptLicenseCheckBox;
		TorviviaLinkLabel licenseLinkLabel;
		ToolTip toolTip;
		Panel infoPanel;
		ZALVITRO.FormsUtilities.Controls.WrapLabel serverLabel;

		#endregion

		#region Construction

		/// <summary>
		/// Builds the controls only; the internal constructor chains here so the buttons exist
		/// before their images are set.
		/// </summary>
		AutoUpdateForm()
		{
			InitializeComponent();
		}

        /// <summary>Initializes a new instance of the <see cref="AutoUpdateForm" /> class.</summary>
        /// <param name="mustUpdate">If set to <c>true</c> the update is required (version changed).</param>
        /// <param name="versionInfo">The version information with informations about the changes.</param>
		internal
        AutoUpdateForm(bool mustUpdate, ProductVersion versionInfo)
			: this()
		{
			_mustUpdate = mustUpdate;
			_versionInfo = versionInfo;

			cancelButton.Image = Images16.Cancel.Image;
			installButton.Image = Images16.Ok.Image;
		}
		#endregion

        /// <summary>Sets resource-based values to controls.</summary>
        protected override void SetResources()
        {
            // Titles
            Text = Resources.ResourceStrings.Get("FormTitle.Update");
            // The tooltip always shows the default URL, while a click picks the German one for
            // German cultures.
            toolTip.SetToolTip(licenseLinkLabel, Properties.Resources.LicenseAgreementUrl);
            licenseLinkLabel.LinkClicked += delegate
            {
                try
                {
                    // A culture string such as "de-DE" or "de" opens LicenseAgreementUrlDe; any
                    // other opens LicenseAgreementUrl.
                    Process.Start(Resources.ResourceStrings.CurrentCulture.StartsWith("de")
                        ? Properties.Resources.LicenseAgreementUrlDe
                        : Properties.Resources.LicenseAgreementUrl);
                }
                catch (Exception e)
                {
                    // A failure to open the link is ignored except for thread aborts.
                    if (e is ThreadAbortException)
                        throw;
                }
            };

            licenseLinkLabel.Text = Resources.ResourceStrings.Get("Text.LicenseReadAndAccept");
            cancelButton.Text = Resources.ResourceStrings.Get("ButtonText.Cancel");
            installButton.Text = Resources.ResourceStrings.Get("ButtonText.InstallUpdate");
            infoLabel.Text = Resources.ResourceStrings.Get("Text.NewVersionAvailable");
            serverLabel.Text = string.Format(Resources.ResourceStrings.Get("LogonDialog.ServerConnection"), TorviviaClientSettings.SelectedTorviviaServerName);

            // Changes
			try
			{
				// The language sent is the current thread's culture name, e.g. "de-DE", not
				// ResourceStrings.CurrentCulture.
				var productChanges = BasicServiceClient.TorviviaBasicServiceClient.GetProductChanges(
					new GetProductChangesArg
					{
						Major = _versionInfo.Major,
						Minor = _versionInfo.Minor,
						Build = _versionInfo.Build,
						Language = System.Threading.Thread.CurrentThread.CurrentCulture.Name
					});

				// For any other result the browser stays empty.
				if (productChanges.Result == GetProductChangesResult.Successfully)
				{
					// The Changes strings of all entries are joined with newlines and placed
					// unchanged inside the body, so they are rendered as HTML markup.
					webBrowser.DocumentText =
						"<html><body style=\"font-family: Tahoma, Verdana, Geneva, sans-serif; font-size: x-small; font-color: #C0C0C0\">" +
						String.Join(Environment.NewLine, Array.ConvertAll(productChanges.Changes, ch => ch.Changes)) +
						"</body></html>";
				}
			}
			catch (Exception e)
			{
				// A failed service call leaves the change list empty and shows nothing to the
				// user.
				if (e is ThreadAbortException)
					throw;

				// do not show a msg box
			}
		}

		/// <summary>Called when the accept license check box value is changed.</summary>
		void AcceptLicenseCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			// The designer starts the install button disabled, so it is only usable while the
			// license is accepted.
			installButton.Enabled = acceptLicenseCheckBox.Checked;
		}

		/// <summary>Called when Close clicked.</summary>
        void AutoUpdateFormFormClosing(Object sender, FormClosingEventArgs e)
        {
            if (_doUpdate)
                return;

            var msg = _mustUpdate ? "WarningMustUpdateOnCancel"
                          : "Question.RealyCancelInstallation";

            // Any answer but Yes cancels the close, so the dialog stays open.
            if (TorviviaMessageBox.ShowQuestion(this, msg, MessageBoxIcon.Exclamation, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

			// Setting this ensures the caller sees Cancel even when the form was closed from the
			// title bar.
			DialogResult = DialogResult.Cancel;
		}

        /// <summary>Handles the Click event of the InstallButton.</summary>
        void InstallButtonClick(Object sender, EventArgs e)
        {
            // This must be set before DialogResult, because when the form is shown modally,
            // setting DialogResult starts the close that reads _doUpdate.
            _doUpdate = true;
            DialogResult = DialogResult.OK;
        }

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			TableLayoutPanel bottomPanel;
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoUpdateForm));
			acceptLicenseCheckBox = new CheckBox();
			licenseLinkLabel = new TorviviaLinkLabel();
			installButton = new TorviviaButton();
			cancelButton = new TorviviaButton();
			serverLabel = new ZALVITRO.FormsUtilities.Controls.WrapLabel();
			infoLabel = new SolidLabel();
			webBrowser = new WebBrowser();
			toolTip = new ToolTip(components);
			infoPanel = new Panel();
			bottomPanel = new TableLayoutPanel();
			controlsPanel.SuspendLayout();
			bottomPanel.SuspendLayout();
			infoPanel.SuspendLayout();
			SuspendLayout();
			//
			// controlsPanel
			//
			controlsPanel.Controls.Add(infoPanel);
			controlsPanel.Size = new Size(579, 360);
			//
			// bottomPanel
			//
			bottomPanel.AutoSize = true;
			bottomPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			bottomPanel.ColumnCount = 4;
			bottomPanel.ColumnStyles.Add(new ColumnStyle());
			bottomPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			bottomPanel.ColumnStyles.Add(new ColumnStyle());
			bottomPanel.ColumnStyles.Add(new ColumnStyle());
			bottomPanel.Controls.Add(acceptLicenseCheckBox, 0, 0);
			bottomPanel.Controls.Add(licenseLinkLabel, 1, 0);
			bottomPanel.Controls.Add(installButton, 2, 1);
			bottomPanel.Controls.Add(cancelButton, 3, 1);
			bottomPanel.Controls.Add(serverLabel, 1, 1);
			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.Location = new Point(0, 270);
			bottomPanel.Name = "bottomPanel";
			bottomPanel.RowCount = 2;
			bottomPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			bottomPanel.RowStyles.Add(new RowStyle());
			bottomPanel.Size = new Size(579, 90);
			bottomPanel.TabIndex = 0;
			bottomPanel.TabStop = true;
			//
			// acceptLicenseCheckBox
			//
			acceptLicenseCheckBox.AutoSize = true;
			acceptLicenseCheckBox.Location = new Point(10, 3);
			acceptLicenseCheckBox.Margin = new Padding(10, 3, 3, 3);
			acceptLicenseCheckBox.Name = "acceptLicenseCheckBox";
			acceptLicenseCheckBox.Padding = new Padding(0, 5, 0, 0);
			acceptLicenseCheckBox.Size = new Size(15, 19);
			acceptLicenseCheckBox.TabIndex = 1;
			acceptLicenseCheckBox.UseVisualStyleBackColor = true;
			acceptLicenseCheckBox.CheckedChanged += AcceptLicenseCheckBoxCheckedChanged;
			//
			// licenseLinkLabel
			//
			bottomPanel.SetColumnSpan(licenseLinkLabel, 3);
			licenseLinkLabel.LinkColor = Color.Black;
			licenseLinkLabel.Location = new Point(28, 2);
			licenseLinkLabel.Margin = new Padding(0, 2, 3, 0);
			licenseLinkLabel.Name = "licenseLinkLabel";
			licenseLinkLabel.Padding = new Padding(0, 5, 0, 0);
			licenseLinkLabel.Size = new Size(296, 18);
			licenseLinkLabel.TabIndex = 2;
			licenseLinkLabel.Text = "Ich habe die Lizenzvereinbarung gelesen und akzeptiere sie.";
			//
			// installButton
			//
			installButton.Enabled = false;
			installButton.Image = DefaultImage16.Ok;
			installButton.Location = new Point(307, 35);
			installButton.Name = "installButton";
			installButton.TabIndex = 3;
			installButton.Text = "  &Installieren";
			installButton.Width = 114;
			installButton.Click += InstallButtonClick;
			//
			// cancelButton
			//
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Image = DefaultImage16.Cancel;
			cancelButton.Location = new Point(446, 35);
			cancelButton.Name = "cancelButton";
			cancelButton.TabIndex = 4;
			cancelButton.Text = "  Abbre&chen";
			cancelButton.Width = 113;
			//
			// serverLabel
			//
			serverLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			serverLabel.Location = new Point(28, 35);
			serverLabel.Margin = new Padding(0, 5, 3, 0);
			serverLabel.Name = "serverLabel";
			serverLabel.Size = new Size(271, 13);
			serverLabel.TabIndex = 5;
			serverLabel.Text = "Sie sind mit dem Server '' verbunden.";
			//
			// infoLabel
			//
			infoLabel.Dock = DockStyle.Top;
			infoLabel.Font = new Font("Tahoma", 18F);
			infoLabel.ForeColor = Color.Gray;
			infoLabel.Location = new Point(0, 0);
			infoLabel.Name = "infoLabel";
			infoLabel.Padding = new Padding(10, 10, 10, 4);
			infoLabel.Size = new Size(579, 47);
			infoLabel.TabIndex = 0;
			infoLabel.Text = "Es ist eine neue Version von torvivia verfügbar.";
			//
			// webBrowser
			//
			webBrowser.Dock = DockStyle.Fill;
			webBrowser.Location = new Point(0, 47);
			webBrowser.MinimumSize = new Size(20, 20);
			webBrowser.Name = "webBrowser";
			webBrowser.Size = new Size(579, 223);
			webBrowser.TabIndex = 0;
			//
			// infoPanel
			//
			infoPanel.Controls.Add(webBrowser);
			infoPanel.Controls.Add(infoLabel);
			infoPanel.Controls.Add(bottomPanel);
			infoPanel.Dock = DockStyle.Fill;
			infoPanel.Location = new Point(0, 0);
			infoPanel.Name = "infoPanel";
			infoPanel.Size = new Size(579, 360);
			infoPanel.TabIndex = 1;
			//
			// AutoUpdateForm
			//
			AcceptButton = installButton;
			AutoScaleDimensions = new SizeF(6F, 13F);
			CancelButton = cancelButton;
			ClientSize = new Size(589, 395);
			Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			InnerBackColor = Color.FromArgb(240, 240, 240);
			KeyPreview = true;
			MinimumSize = new Size(350, 200);
			Name = "AutoUpdateForm";
			Text = "torvivia Update";
			TopMost = true;
			FormClosing += AutoUpdateFormFormClosing;
			controlsPanel.ResumeLayout(false);
			bottomPanel.ResumeLayout(false);
			bottomPanel.PerformLayout();
			infoPanel.ResumeLayout(false);
			infoPanel.PerformLayout();
			ResumeLayout(false);
		}

		#endregion

    }
}
