namespace Torvivia.WindowsClient
{
	partial class ExportDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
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
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.cancelButton = new LanbeVo.TorviviaButton();
			this.okButton = new LanbeVo.TorviviaButton();
			this.settingsContainer = new ZALVITRO.FormsUtilities.Controls.SimpleContainer();
			this.exportPathLabel = new LanbeVo.SolidLabel();
			this.browseExportPath = new LanbeVo.BrowseFileSystemPanel();
			System.Windows.Forms.TableLayoutPanel buttonPanel = new System.Windows.Forms.TableLayoutPanel();
			this.controlsPanel.SuspendLayout();
			buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// controlsPanel
			// 
			this.controlsPanel.Controls.Add(this.browseExportPath);
			this.controlsPanel.Controls.Add(this.exportPathLabel);
			this.controlsPanel.Controls.Add(this.settingsContainer);
			this.controlsPanel.Controls.Add(buttonPanel);
			this.controlsPanel.Size = new System.Drawing.Size(540, 365);
			// 
			// buttonPanel
			// 
			buttonPanel.AutoSize = true;
			buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			buttonPanel.ColumnCount = 3;
			buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			buttonPanel.Controls.Add(this.cancelButton, 2, 0);
			buttonPanel.Controls.Add(this.okButton, 1, 0);
			buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			buttonPanel.Location = new System.Drawing.Point(0, 305);
			buttonPanel.Name = "buttonPanel";
			buttonPanel.RowCount = 1;
			buttonPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			buttonPanel.Size = new System.Drawing.Size(540, 60);
			buttonPanel.TabIndex = 7;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Image = DefaultImage16.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(407, 5);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "  Abbrechen";
			this.cancelButton.Width = 113;
			// 
			// okButton
			// 
			this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.okButton.Image = DefaultImage16.Ok;
			this.okButton.Location = new System.Drawing.Point(308, 5);
			this.okButton.Margin = new System.Windows.Forms.Padding(20, 5, 20, 20);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 0;
			this.okButton.Text = "  Ok";
			this.okButton.Width = 74;
			this.okButton.Click += new System.EventHandler(this.OkButtonClick);
			// 
			// settingsContainer
			// 
			this.settingsContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.settingsContainer.Caption = "Einstellungen";
			this.settingsContainer.Location = new System.Drawing.Point(19, 83);
			this.settingsContainer.Name = "settingsContainer";
			this.settingsContainer.Size = new System.Drawing.Size(492, 193);
			this.settingsContainer.TabIndex = 1;
			// 
			// exportPathLabel
			// 
			this.exportPathLabel.AutoSize = true;
			this.exportPathLabel.Location = new System.Drawing.Point(25, 19);
			this.exportPathLabel.Name = "exportPathLabel";
			this.exportPathLabel.Size = new System.Drawing.Size(61, 13);
			this.exportPathLabel.TabIndex = 9;
			this.exportPathLabel.Text = "Exportpfad";
			// 
			// browseExportPath
			// 
			this.browseExportPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.browseExportPath.BackColor = System.Drawing.Color.Transparent;
			this.browseExportPath.BrowserTitleText = null;
			this.browseExportPath.Location = new System.Drawing.Point(28, 35);
			this.browseExportPath.Name = "browseExportPath";
			this.browseExportPath.Size = new System.Drawing.Size(483, 31);
			this.browseExportPath.TabIndex = 0;
			// 
			// ExportDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(550, 400);
			this.MinimumSize = new System.Drawing.Size(430, 330);
			this.Name = "ExportDialog";
			this.Text = "ExportDialog";
			this.controlsPanel.ResumeLayout(false);
			this.controlsPanel.PerformLayout();
			buttonPanel.ResumeLayout(false);
			buttonPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private LanbeVo.TorviviaButton cancelButton;
		private LanbeVo.TorviviaButton okButton;
		private ZALVITRO.FormsUtilities.Controls.SimpleContainer settingsContainer;
		private LanbeVo.SolidLabel exportPathLabel;
		private LanbeVo.BrowseFileSystemPanel browseExportPath;
	}
}
