using System;
using System.Windows.Forms;
using LanbeVo;
using ZALVITRO.FormsUtilities.Controls;

namespace Torvivia.WindowsClient
{
    partial class GroupEmailDialog
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new LanbeVo.TorviviaButton();
            this.okButton = new LanbeVo.TorviviaButton();
            this.descriptionLabel = new WrapLabel();
            this.helpLabel = new SolidLabel();
            this.groupEmailContainer = new GroupEmailContainer();
            TableLayoutPanel buttonPanel = new TableLayoutPanel();
            Panel descriptionPanel = new Panel();
            Panel helpPanel = new Panel();
            controlsPanel.SuspendLayout();
            buttonPanel.SuspendLayout();
            descriptionPanel.SuspendLayout();
            helpPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add(this.groupEmailContainer);
            this.controlsPanel.Controls.Add(descriptionPanel);
            this.controlsPanel.Controls.Add(buttonPanel);
            this.controlsPanel.Controls.Add(helpPanel);
            this.controlsPanel.Size = new System.Drawing.Size(690, 415);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Left;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Image = DefaultImage16.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(363, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "  Abbrechen";
            this.cancelButton.Width = 113;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Left;
            this.okButton.DialogResult = DialogResult.Yes;
            this.okButton.Image = DefaultImage16.Ok;
            this.okButton.Location = new System.Drawing.Point(264, 5);
            this.okButton.Margin = new Padding(20, 5, 20, 20);
            this.okButton.Name = "okButton";
            this.okButton.TabIndex = 5;
            this.okButton.Text = "  Ok";
            this.okButton.Width = 74;
            this.okButton.Click += new EventHandler(this.OkButtonClick);
            // 
            // buttonPanel
            // 
            buttonPanel.AutoSize = true;
            buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonPanel.ColumnCount = 3;
            buttonPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            buttonPanel.ColumnStyles.Add(new ColumnStyle());
            buttonPanel.ColumnStyles.Add(new ColumnStyle());
            buttonPanel.Controls.Add(this.cancelButton, 2, 0);
            buttonPanel.Controls.Add(this.okButton, 1, 0);
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Location = new System.Drawing.Point(0, 355);
            buttonPanel.Name = "buttonPanel";
            buttonPanel.RowCount = 1;
            buttonPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            buttonPanel.Size = new System.Drawing.Size(496, 60);
            buttonPanel.TabIndex = 7;
            // 
            // descriptionPanel
            // 
            descriptionPanel.AutoSize = true;
            descriptionPanel.Controls.Add(this.descriptionLabel);
            descriptionPanel.Dock = DockStyle.Top;
            descriptionPanel.Location = new System.Drawing.Point(0, 0);
            descriptionPanel.Name = "descriptionPanel";
            descriptionPanel.Size = new System.Drawing.Size(496, 39);
            descriptionPanel.TabIndex = 8;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.descriptionLabel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (240)))), ((int) (((byte) (240)))), ((int) (((byte) (240)))));
            this.descriptionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.descriptionLabel.Location = new System.Drawing.Point(0, 0);
            this.descriptionLabel.Margin = new Padding(0);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Padding = new Padding(13);
            this.descriptionLabel.Size = new System.Drawing.Size(496, 39);
            this.descriptionLabel.TabIndex = 22;
            this.descriptionLabel.Text = "Loading ...";
            // 
            // helpPanel
            // 
            helpPanel.BackColor = System.Drawing.Color.LightSlateGray;
            helpPanel.Controls.Add(this.helpLabel);
            helpPanel.Dock = DockStyle.Right;
            helpPanel.Location = new System.Drawing.Point(496, 0);
            helpPanel.Name = "helpPanel";
            helpPanel.Size = new System.Drawing.Size(194, 415);
            helpPanel.TabIndex = 9;
            // 
            // helpLabel
            // 
            this.helpLabel.Dock = DockStyle.Fill;
            this.helpLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.helpLabel.ForeColor = System.Drawing.Color.White;
            this.helpLabel.Location = new System.Drawing.Point(0, 0);
            this.helpLabel.Name = "helpLabel";
            this.helpLabel.Padding = new Padding(10);
            this.helpLabel.Size = new System.Drawing.Size(194, 415);
            this.helpLabel.TabIndex = 0;
            // 
            // groupEmailContainer
            // 
            this.groupEmailContainer.Dock = DockStyle.Fill;
            this.groupEmailContainer.Location = new System.Drawing.Point(0, 39);
            this.groupEmailContainer.Name = "groupEmailContainer";
            this.groupEmailContainer.Size = new System.Drawing.Size(496, 316);
            this.groupEmailContainer.TabIndex = 0;
            // 
            // GroupEmailDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(700, 450);
            this.MinimumSize = new System.Drawing.Size(700, 450);
            this.Name = "GroupEmailDialog";
            this.Text = "GroupEmailDialog";
            this.Load += new EventHandler(this.GroupEmailDialogLoad);
            controlsPanel.ResumeLayout(false);
            controlsPanel.PerformLayout();
            buttonPanel.ResumeLayout(false);
            buttonPanel.PerformLayout();
            descriptionPanel.ResumeLayout(false);
            helpPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private GroupEmailContainer groupEmailContainer;
        private TorviviaButton cancelButton;
        private TorviviaButton okButton;
        protected WrapLabel descriptionLabel;
        protected SolidLabel helpLabel;
    }
}
