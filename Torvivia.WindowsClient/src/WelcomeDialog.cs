/*
 * Shows a fixed-size welcome form with links to the first steps, the manual, the videos and the
 * FAQ. The public constructor chains to the private one that builds the controls, then decides
 * whether the "do not show again" box appears. SetResources replaces the texts and images set in
 * InitializeComponent with resource strings and images. Closing the form writes the box back to
 * the settings, but only when it was shown at start-up.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using ZALVITRO.FormsUtilities.Controls;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// First help: a short welcome with links to the first steps, the manual, the videos and the
    /// FAQ. Shown at start-up (with a box to stop that) unless
    /// <see cref="TorviviaClientSettings.SupressFirstHelp"/> is set, and from the help menu.
    /// </summary>
    public class WelcomeDialog : TorviviaClientForm
    {
        private readonly bool _showAtStartup;

        private WelcomeDialog()
        {
            InitializeComponent();
        }

        /// <param name="showAtStartup">True when shown at start-up; only then the "do not show
        /// again" box is offered and its state stored.</param>
        public WelcomeDialog(bool showAtStartup)
            : this()
        {
            _showAtStartup = showAtStartup;
            dontShowAgainCheckBox.Visible = showAtStartup;
            // The box starts from the stored setting, so reopening keeps the earlier choice.
            dontShowAgainCheckBox.Checked = TorviviaClientSettings.SupressFirstHelp;
        }

        protected override void SetResources()
        {
            Text = ResourceStrings.Get("WelcomeDialog.Title");
            headlineLabel.Text = ResourceStrings.Get("WelcomeDialog.Headline");
            welcomeLabel.Text = ResourceStrings.Get("WelcomeDialog.Text");
            firstStepsLinkLabel.Text = ResourceStrings.Get("WelcomeDialog.FirstSteps");
            manualLinkLabel.Text = ResourceStrings.Get("WelcomeDialog.Manual");
            videosLinkLabel.Text = ResourceStrings.Get("WelcomeDialog.Videos");
            faqLinkLabel.Text = ResourceStrings.Get("WelcomeDialog.FAQ");
            dontShowAgainCheckBox.Text = ResourceStrings.Get("WelcomeDialog.DontShowAgain");
            closeButton.Text = ResourceStrings.Get("ButtonText.Close");
            closeButton.Image = Images16.Ok.Image;
            pictureBox.Image = Images32.Torvivia.Image;
        }

        private void FirstStepsLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The file name is a resource string joined to the first-steps folder. If that file is
            // missing, the folder itself is opened instead.
            var firstSteps = Path.Combine(AppGlobal.ResourcesFirstStepPath, ResourceStrings.Get("Link.FirstSteps"));
            try
            {
                Process.Start(File.Exists(firstSteps) ? firstSteps : AppGlobal.ResourcesFirstStepPath);
            }
            catch (Exception exception)
            {
                // A thread abort is rethrown at once so it does not first show the error box. Any
                // other failure to start the process reports the missing first steps.
                if (exception is System.Threading.ThreadAbortException)
                    throw;
                TorviviaMessageBox.ShowError("WelcomeDialog.FirstStepsMissing");
            }
        }

        private void ManualLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Tools.ShowHelp();
        }

        private void VideosLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Tools.CheckAndOpenUrl(ResourceStrings.Get("HelpUrl.Videos"));
        }

        private void FaqLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Tools.CheckAndOpenUrl(ResourceStrings.Get("HelpUrl.FAQ"));
        }

        private void WelcomeDialogFormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs however the form closes, including by Esc through CancelButton. When the form
            // was opened from the help menu, the stored setting is left untouched.
            if (_showAtStartup)
                TorviviaClientSettings.SupressFirstHelp = dontShowAgainCheckBox.Checked;
        }

        #region Designer Created Code

        /// <summary>
        /// The checkbox column takes all spare width, pushing the close button to the right of the
        /// bottom-docked button row. The close button is both AcceptButton and CancelButton, so
        /// Enter and Esc both close the form.
        /// </summary>
        private void InitializeComponent()
        {
            pictureBox = new PictureBox();
            headlineLabel = new FlexLabel();
            welcomeLabel = new WrapLabel();
            firstStepsLinkLabel = new TorviviaLinkLabel();
            manualLinkLabel = new TorviviaLinkLabel();
            videosLinkLabel = new TorviviaLinkLabel();
            faqLinkLabel = new TorviviaLinkLabel();
            dontShowAgainCheckBox = new CheckBox();
            closeButton = new TorviviaButton();
            TableLayoutPanel buttonPanel = new TableLayoutPanel();

            controlsPanel.SuspendLayout();
            buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).BeginInit();
            SuspendLayout();

            controlsPanel.Controls.Add(pictureBox);
            controlsPanel.Controls.Add(headlineLabel);
            controlsPanel.Controls.Add(welcomeLabel);
            controlsPanel.Controls.Add(firstStepsLinkLabel);
            controlsPanel.Controls.Add(manualLinkLabel);
            controlsPanel.Controls.Add(videosLinkLabel);
            controlsPanel.Controls.Add(faqLinkLabel);
            controlsPanel.Controls.Add(buttonPanel);
            controlsPanel.Size = new System.Drawing.Size(440, 300);
            // 
            // pictureBox
            // 
            pictureBox.Location = new System.Drawing.Point(20, 20);
            pictureBox.Name = "pictureBox";
            pictureBox.Size = new System.Drawing.Size(32, 32);
            pictureBox.TabStop = false;
            // 
            // headlineLabel
            // 
            headlineLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            headlineLabel.Location = new System.Drawing.Point(64, 20);
            headlineLabel.Name = "headlineLabel";
            headlineLabel.Size = new System.Drawing.Size(356, 16);
            headlineLabel.Text = "Willkommen bei torvivia";
            // 
            // welcomeLabel
            // 
            welcomeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            welcomeLabel.Location = new System.Drawing.Point(64, 44);
            welcomeLabel.Name = "welcomeLabel";
            welcomeLabel.Size = new System.Drawing.Size(356, 80);
            // 
            // firstStepsLinkLabel
            // 
            firstStepsLinkLabel.AutoSize = true;
            firstStepsLinkLabel.Location = new System.Drawing.Point(64, 134);
            firstStepsLinkLabel.Name = "firstStepsLinkLabel";
            firstStepsLinkLabel.TabIndex = 0;
            firstStepsLinkLabel.Text = "Erste Schritte";
            firstStepsLinkLabel.LinkClicked += FirstStepsLinkLabelLinkClicked;
            // 
            // manualLinkLabel
            // 
            manualLinkLabel.AutoSize = true;
            manualLinkLabel.Location = new System.Drawing.Point(64, 158);
            manualLinkLabel.Name = "manualLinkLabel";
            manualLinkLabel.TabIndex = 1;
            manualLinkLabel.Text = "Handbuch";
            manualLinkLabel.LinkClicked += ManualLinkLabelLinkClicked;
            // 
            // videosLinkLabel
            // 
            videosLinkLabel.AutoSize = true;
            videosLinkLabel.Location = new System.Drawing.Point(64, 182);
            videosLinkLabel.Name = "videosLinkLabel";
            videosLinkLabel.TabIndex = 2;
            videosLinkLabel.Text = "Videos";
            videosLinkLabel.LinkClicked += VideosLinkLabelLinkClicked;
            // 
            // faqLinkLabel
            // 
            faqLinkLabel.AutoSize = true;
            faqLinkLabel.Location = new System.Drawing.Point(64, 206);
            faqLinkLabel.Name = "faqLinkLabel";
            faqLinkLabel.TabIndex = 3;
            faqLinkLabel.Text = "FAQ";
            faqLinkLabel.LinkClicked += FaqLinkLabelLinkClicked;
            // 
            // buttonPanel
            // 
            buttonPanel.AutoSize = true;
            buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonPanel.ColumnCount = 2;
            buttonPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            buttonPanel.ColumnStyles.Add(new ColumnStyle());
            buttonPanel.Controls.Add(dontShowAgainCheckBox, 0, 0);
            buttonPanel.Controls.Add(closeButton, 1, 0);
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Location = new System.Drawing.Point(0, 240);
            buttonPanel.Name = "buttonPanel";
            buttonPanel.RowCount = 1;
            buttonPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            buttonPanel.Size = new System.Drawing.Size(440, 60);
            buttonPanel.TabIndex = 4;
            // 
            // dontShowAgainCheckBox
            // 
            dontShowAgainCheckBox.Anchor = AnchorStyles.Left;
            dontShowAgainCheckBox.AutoSize = true;
            dontShowAgainCheckBox.Margin = new Padding(20, 5, 3, 20);
            dontShowAgainCheckBox.Name = "dontShowAgainCheckBox";
            dontShowAgainCheckBox.TabIndex = 1;
            dontShowAgainCheckBox.Text = "Nicht mehr anzeigen";
            dontShowAgainCheckBox.UseVisualStyleBackColor = true;
            // 
            // closeButton
            // 
            closeButton.Anchor = AnchorStyles.Left;
            closeButton.Margin = new Padding(20, 5, 20, 20);
            closeButton.Name = "closeButton";
            closeButton.TabIndex = 0;
            closeButton.Text = "  Schließen";
            closeButton.Width = 113;
            closeButton.Click += (s, e) => Close();
            // 
            // WelcomeDialog
            // 
            AcceptButton = closeButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            CancelButton = closeButton;
            ClientSize = new System.Drawing.Size(450, 335);
            Maximizable = false;
            MaximizeBox = false;
            Name = "WelcomeDialog";
            Resizable = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Erste Hilfe";
            FormClosed += WelcomeDialogFormClosed;

            controlsPanel.ResumeLayout(false);
            controlsPanel.PerformLayout();
            buttonPanel.ResumeLayout(false);
            buttonPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Designer Created Fields

        /// <summary>
        /// All are created in InitializeComponent. The checkbox and close button sit in a local
        /// button panel, not directly in controlsPanel.
        /// </summary>
        private PictureBox pictureBox;
        private FlexLabel headlineLabel;
        private WrapLabel welcomeLabel;
        private TorviviaLinkLabel firstStepsLinkLabel;
        private TorviviaLinkLabel manualLinkLabel;
        private TorviviaLinkLabel videosLinkLabel;
        private TorviviaLinkLabel faqLinkLabel;
        private CheckBox dontShowAgainCheckBox;
        private TorviviaButton closeButton;

        #endregion
    }
}
