/*
 * Lets the user choose how to open one content item: the program tied to its file extension, a
 * preview, the client's toolbox, or cancel. The constructor stores the content and replaces the
 * designer's placeholder images with runtime ones, and SetResources fills in the localized title
 * and captions. Each click handler does its action and then sets DialogResult, which ends a
 * ShowDialog call and reports OK or Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
	/// <summary>
	/// Represents the 'Open with' dialog
	/// </summary>
	public sealed class OpenWithDialog : TorviviaClientForm
	{
		private readonly TorviviaContent _content;
		private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private TransparentButton applicationButton;
		private TransparentButton cancelButton;
		private TransparentButton torviviaButton;
		private TransparentButton previewButton;
		private ToolTip toolTip;

		/// <summary>
		/// Initializes a new instance of the <see cref="OpenWithDialog"/> class 
		/// to view the specified content.
		/// </summary>
		/// <param name="content">A content.</param>
		public OpenWithDialog(TorviviaContent content)
		{
			InitializeComponent();
			_content = content;

			// The designer gives this button a placeholder PDF image; here it gets the icon
			// matching the content's file extension.
			applicationButton.Image = SystemIcon32.Get(content.FileExt, Images32.Document).Image;
			torviviaButton.Image = Images32.Torvivia.Image;
			previewButton.Image = Images32.Preview.Image;
			cancelButton.Image = Images32.CancelAction.Image;

			if (!_content.HasPreview)
			{
				// Taking the button out of the panel hides it, while the other three buttons keep
				// their fixed columns.
				tableLayoutPanel1.Controls.Remove(previewButton);
			}
		}

		#region Methods (5)

		// Protected Methods (1) 


		/// <summary>
		/// Sets the resources for each control inside the form.
		/// </summary>
		protected override void SetResources()
		{
			Text = string.Format(ResourceStrings.Get("OpenWithDialog.Title"), _content.Name);
			var applicationName = FileTool.GetApplicationName(_content.FileExt).TrimToEmpty();
			// The caption is shortened to fit the 90-pixel-wide button, and the tooltip below
			// keeps the full application name.
			applicationButton.Text = applicationName.Truncate(11, "…", true);
			toolTip.SetToolTip(applicationButton, applicationName);
			previewButton.Text = ResourceStrings.Get("MenuItem.Preview");
			cancelButton.Text = ResourceStrings.Get("ButtonText.Cancel");
		}

		// Private Methods (4) 

		private void ApplicationButtonClick(object sender, EventArgs e)
		{
			_content.View();
			DialogResult = DialogResult.OK;
		}

		private void PreviewButtonClick(object sender, EventArgs e)
		{
			// The dialog is TopMost, so it is hidden first so that it does not cover the toolbox
			// and the preview opened next.
			Hide();
			Program.MainForm.Toolbox.Show(_content, null, true, ToolboxTab.None, false, null);
			_content.ViewPreview(null);
			DialogResult = DialogResult.OK;
		}

		private void TorviviaButtonClick(object sender, EventArgs e)
		{
			Program.MainForm.Toolbox.Show(_content, null, true, ToolboxTab.None, false, null);
			Program.MainForm.GoToFront();
			DialogResult = DialogResult.OK;
		}

		private void CancelButtonClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		#endregion Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components owns the tooltip, so disposing it releases the tooltip as well.
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.previewButton = new LanbeVo.TransparentButton();
			this.applicationButton = new LanbeVo.TransparentButton();
			this.cancelButton = new LanbeVo.TransparentButton();
			this.torviviaButton = new LanbeVo.TransparentButton();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.controlsPanel.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// controlsPanel
			// 
			this.controlsPanel.Controls.Add(this.tableLayoutPanel1);
			this.controlsPanel.Size = new System.Drawing.Size(361, 70);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.previewButton, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.applicationButton, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cancelButton, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.torviviaButton, 2, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(360, 68);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// previewButton
			// 
			this.previewButton.AutoSize = false;
			this.previewButton.ForeColor = System.Drawing.Color.Black;
			this.previewButton.Height = 68;
			this.previewButton.Image = global::Torvivia.WindowsClient.DefaultImage32.Preview;
			this.previewButton.Location = new System.Drawing.Point(90, 0);
			this.previewButton.Name = "previewButton";
			this.previewButton.TabIndex = 1;
			this.previewButton.Text = "Preview";
			this.previewButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.previewButton.UseVisualStyleBackColor = true;
			this.previewButton.Width = 90;
			this.previewButton.Click += new System.EventHandler(this.PreviewButtonClick);
			// 
			// applicationButton
			// 
			this.applicationButton.AutoSize = false;
			this.applicationButton.ForeColor = System.Drawing.Color.Black;
			this.applicationButton.Height = 68;
			this.applicationButton.Image = global::Torvivia.WindowsClient.DefaultImage32.Pdf;
			this.applicationButton.Location = new System.Drawing.Point(0, 0);
			this.applicationButton.Name = "applicationButton";
			this.applicationButton.TabIndex = 0;
			this.applicationButton.Text = "Application";
			this.applicationButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.applicationButton.UseVisualStyleBackColor = true;
			this.applicationButton.Width = 90;
			this.applicationButton.Click += new System.EventHandler(this.ApplicationButtonClick);
			// 
			// cancelButton
			// 
			this.cancelButton.AutoSize = false;
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.Height = 68;
			this.cancelButton.Image = global::Torvivia.WindowsClient.DefaultImage32.CancelAction;
			this.cancelButton.Location = new System.Drawing.Point(270, 0);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Width = 90;
			this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
			// 
			// torviviaButton
			// 
			this.torviviaButton.AutoSize = false;
			this.torviviaButton.ForeColor = System.Drawing.Color.Black;
			this.torviviaButton.Height = 68;
			this.torviviaButton.Image = global::Torvivia.WindowsClient.DefaultImage32.Torvivia;
			this.torviviaButton.Location = new System.Drawing.Point(180, 0);
			this.torviviaButton.Name = "torviviaButton";
			this.torviviaButton.TabIndex = 2;
			this.torviviaButton.Text = "torvivia";
			this.torviviaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.torviviaButton.UseVisualStyleBackColor = true;
			this.torviviaButton.Width = 90;
			this.torviviaButton.Click += new System.EventHandler(this.TorviviaButtonClick);
			// 
			// OpenWithDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(371, 105);
			this.Maximizable = false;
			this.MaximizeBox = false;
			this.Name = "OpenWithDialog";
			this.Resizable = false;
			this.Text = "Dokument.docx öffnen mit...";
			this.TopMost = true;
			this.controlsPanel.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
