namespace Torvivia.WindowsClient
{
    using LanbeVo;
    using ZALVITRO.FormsUtilities.Controls;
    using System.Windows.Forms;

    partial class ExportActionDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TableLayoutPanel buttonPanel;
        private TorviviaButton cancelButton;
        private TorviviaButton okButton;
        private TextBox txtDescription;
        private SolidLabel lblDescription;
        private TreeViewComboBox cbxFormats;
        private SolidLabel lblFormats;
        private CheckBox cbxCurrentVersion;
        private SolidLabel lblExportPath;
        private TextBoxWithDataSource txtExportPath;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportActionDialog));
            this.buttonPanel = new System.Windows.Forms.TableLayoutPanel();
            this.cancelButton = new LanbeVo.TorviviaButton();
            this.okButton = new LanbeVo.TorviviaButton();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new LanbeVo.SolidLabel();
            this.cbxFormats = new ZALVITRO.FormsUtilities.Controls.TreeViewComboBox();
            this.lblFormats = new LanbeVo.SolidLabel();
            this.cbxCurrentVersion = new System.Windows.Forms.CheckBox();
            this.lblExportPath = new LanbeVo.SolidLabel();
            this.txtExportPath = new ZALVITRO.FormsUtilities.Controls.TextBoxWithDataSource();
            this.controlsPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add(this.txtExportPath);
            this.controlsPanel.Controls.Add(this.lblExportPath);
            this.controlsPanel.Controls.Add(this.cbxCurrentVersion);
            this.controlsPanel.Controls.Add(this.cbxFormats);
            this.controlsPanel.Controls.Add(this.lblFormats);
            this.controlsPanel.Controls.Add(this.txtDescription);
            this.controlsPanel.Controls.Add(this.lblDescription);
            this.controlsPanel.Size = new System.Drawing.Size(490, 315);
            //
            // buttonPanel
            //
            this.buttonPanel.AutoSize = true;
            this.buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonPanel.BackColor = System.Drawing.Color.White;
            this.buttonPanel.ColumnCount = 3;
            this.buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.buttonPanel.Controls.Add(this.cancelButton, 2, 0);
            this.buttonPanel.Controls.Add(this.okButton, 1, 0);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(5, 285);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.RowCount = 1;
            this.buttonPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.buttonPanel.Size = new System.Drawing.Size(490, 60);
            this.buttonPanel.TabIndex = 7;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Image = global::Torvivia.WindowsClient.DefaultImage16.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(357, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "  Abbrechen";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Width = 113;
            this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // okButton
            // 
            this.okButton.Image = global::Torvivia.WindowsClient.DefaultImage16.Ok;
            this.okButton.Location = new System.Drawing.Point(258, 5);
            this.okButton.Name = "okButton";
            this.okButton.TabIndex = 0;
            this.okButton.Text = "  Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Width = 74;
            this.okButton.Click += new System.EventHandler(this.OkButtonClick);
            //
            // txtDescription
            //
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(28, 37);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(442, 21);
            this.txtDescription.TabIndex = 0;
            //
            // lblDescription
            //
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(28, 19);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(71, 13);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Beschreibung";
            //
            // cbxFormats
            //
            this.cbxFormats.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxFormats.AutoEllipsis = true;
            this.cbxFormats.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxFormats.Location = new System.Drawing.Point(28, 147);
            this.cbxFormats.Name = "cbxFormats";
            this.cbxFormats.Size = new System.Drawing.Size(442, 23);
            this.cbxFormats.TabIndex = 2;
            this.cbxFormats.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbxFormats.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.cbxFormats.UseVisualStyleBackColor = true;
            //
            // lblFormats
            //
            this.lblFormats.AutoSize = true;
            this.lblFormats.Location = new System.Drawing.Point(28, 131);
            this.lblFormats.Name = "lblFormats";
            this.lblFormats.Size = new System.Drawing.Size(47, 13);
            this.lblFormats.TabIndex = 4;
            this.lblFormats.Text = "Formate";
            //
            // cbxCurrentVersion
            //
            this.cbxCurrentVersion.AutoSize = true;
            this.cbxCurrentVersion.Location = new System.Drawing.Point(28, 189);
            this.cbxCurrentVersion.Name = "cbxCurrentVersion";
            this.cbxCurrentVersion.Size = new System.Drawing.Size(102, 17);
            this.cbxCurrentVersion.TabIndex = 3;
            this.cbxCurrentVersion.Text = "Aktuelle Version";
            this.cbxCurrentVersion.UseVisualStyleBackColor = true;
            //
            // lblExportPath
            //
            this.lblExportPath.AutoSize = true;
            this.lblExportPath.Location = new System.Drawing.Point(28, 76);
            this.lblExportPath.Name = "lblExportPath";
            this.lblExportPath.Size = new System.Drawing.Size(119, 13);
            this.lblExportPath.TabIndex = 7;
            this.lblExportPath.Text = "Exportpfaderweiterung";
            //
            // txtExportPath
            //
            this.txtExportPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExportPath.Location = new System.Drawing.Point(28, 92);
            this.txtExportPath.MaximumSize = new System.Drawing.Size(2048, 21);
            this.txtExportPath.MaxLength = 32767;
            this.txtExportPath.MinimumSize = new System.Drawing.Size(40, 21);
            this.txtExportPath.Name = "txtExportPath";
            this.txtExportPath.Size = new System.Drawing.Size(442, 21);
            this.txtExportPath.TabIndex = 1;
            this.txtExportPath.Value = "";
            //
            // ExportActionDialog
            //
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(500, 350);
            this.Controls.Add(this.buttonPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(320, 320);
            this.Name = "ExportActionDialog";
            this.Text = "ExportActionDialog";
            this.Load += new System.EventHandler(this.ExportActionDialogLoad);
            this.Controls.SetChildIndex(this.controlsPanel, 0);
            this.Controls.SetChildIndex(this.buttonPanel, 0);
            this.controlsPanel.ResumeLayout(false);
            this.controlsPanel.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
