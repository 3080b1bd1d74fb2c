namespace Torvivia.WindowsClient
{
    partial class ImageToolBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (_imageEditor != null)
            {
                _imageEditor.CurrentStampDeleted -= ImageEditorOnCurrentStampDeleted;
                _imageEditor.Dispose();
                _imageEditor = null;
            }

            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolbarPanel = new System.Windows.Forms.Panel();
            this.toolBarStrip = new ZALVITRO.FormsUtilities.Controls.ToolStripEx();
            this.zoomInButton = new System.Windows.Forms.ToolStripButton();
            this.zoomOutButton = new System.Windows.Forms.ToolStripButton();
            this.rotateButton = new System.Windows.Forms.ToolStripButton();
            this.stampButton = new System.Windows.Forms.ToolStripButton();
            this.annotationsButton = new System.Windows.Forms.ToolStripButton();
            this.clickFillButton = new System.Windows.Forms.ToolStripButton();
            this.actionPanel = new ZALVITRO.FormsUtilities.Controls.ListViewEx();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.previewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelButton = new LanbeVo.IconButton();
            this.nextStepButton = new LanbeVo.TorviviaButton();
            this.saveButton = new LanbeVo.IconButton();
            this.okButton = new LanbeVo.IconButton();
            this.infoPanel = new System.Windows.Forms.Panel();
            this.infoLabel = new ZALVITRO.FormsUtilities.Controls.WrapLabel();
            this.welcomeInfoLabel = new ZALVITRO.FormsUtilities.Controls.WrapLabel();
            this.panelStampFields = new System.Windows.Forms.TableLayoutPanel();
            this.welcomeInfoPanel = new System.Windows.Forms.Panel();
            this.wrapLabel1 = new ZALVITRO.FormsUtilities.Controls.WrapLabel();
            this.annotationsDataView = new LanbeVo.DataView();
            this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.nextContentButton = new LanbeVo.IconButton();
            this.toolbarPanel.SuspendLayout();
            this.toolBarStrip.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.infoPanel.SuspendLayout();
            this.welcomeInfoPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.AutoSize = true;
            this.toolbarPanel.Controls.Add(this.toolBarStrip);
            this.toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolbarPanel.Location = new System.Drawing.Point(0, 0);
            this.toolbarPanel.Name = "toolbarPanel";
            this.toolbarPanel.Size = new System.Drawing.Size(299, 39);
            this.toolbarPanel.TabIndex = 0;
            // 
            // toolBarStrip
            // 
            this.toolBarStrip.ClickThrough = false;
            this.toolBarStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBarStrip.HideWhiteLine = false;
            this.toolBarStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolBarStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInButton,
            this.zoomOutButton,
            this.rotateButton,
            this.stampButton,
            this.annotationsButton,
            this.clickFillButton});
            this.toolBarStrip.Location = new System.Drawing.Point(0, 0);
            this.toolBarStrip.Name = "toolBarStrip";
            this.toolBarStrip.Size = new System.Drawing.Size(299, 39);
            this.toolBarStrip.TabIndex = 0;
            this.toolBarStrip.Text = "toolBarStrip";
            // 
            // zoomInButton
            // 
            this.zoomInButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomInButton.Image = DefaultImage32.ZoomIn;
            this.zoomInButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomInButton.Name = "zoomInButton";
            this.zoomInButton.Size = new System.Drawing.Size(36, 36);
            this.zoomInButton.Text = "toolStripButton1";
            this.zoomInButton.Click += new System.EventHandler(this.ZoomInButtonClick);
            // 
            // zoomOutButton
            // 
            this.zoomOutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomOutButton.Image = DefaultImage32.ZoomOut;
            this.zoomOutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomOutButton.Name = "zoomOutButton";
            this.zoomOutButton.Size = new System.Drawing.Size(36, 36);
            this.zoomOutButton.Text = "toolStripButton2";
            this.zoomOutButton.Click += new System.EventHandler(this.ZoomOutButtonClick);
            // 
            // rotateButton
            // 
            this.rotateButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rotateButton.Image = DefaultImage32.Rotate;
            this.rotateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rotateButton.Name = "rotateButton";
            this.rotateButton.Size = new System.Drawing.Size(36, 36);
            this.rotateButton.Text = "toolStripButton1";
            this.rotateButton.Click += new System.EventHandler(this.RotateButtonClick);
            // 
            // stampButton
            // 
            this.stampButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stampButton.Image = DefaultImage32.Rubberstamp;
            this.stampButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stampButton.Name = "stampButton";
            this.stampButton.Size = new System.Drawing.Size(36, 36);
            this.stampButton.Text = "toolStripButton2";
            this.stampButton.Click += new System.EventHandler(this.StampButtonClick);
            // 
            // annotationsButton
            // 
            this.annotationsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.annotationsButton.Image = DefaultImage32.Annotations;
            this.annotationsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.annotationsButton.Name = "annotationsButton";
            this.annotationsButton.Size = new System.Drawing.Size(36, 36);
            this.annotationsButton.Text = "toolStripButton3";
            this.annotationsButton.Click += new System.EventHandler(this.AnnotationsButtonClick);
            // 
            // clickFillButton
            // 
            this.clickFillButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.clickFillButton.Image = DefaultImage32.ClickFill;
            this.clickFillButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.clickFillButton.Name = "clickFillButton";
            this.clickFillButton.Size = new System.Drawing.Size(36, 36);
            this.clickFillButton.Text = "toolStripButton1";
            this.clickFillButton.Click += new System.EventHandler(this.ClickFillButtonClick);
            // 
            // _actionPanel
            // 
            this.actionPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.actionPanel.ContextMenuStrip = this.contextMenu;
            this.actionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionPanel.HideSelection = false;
            this.actionPanel.Location = new System.Drawing.Point(0, 39);
            this.actionPanel.Margin = new System.Windows.Forms.Padding(0);
            this.actionPanel.MultiSelect = false;
            this.actionPanel.Name = "actionPanel";
            this.actionPanel.ShowItemToolTips = true;
            this.actionPanel.Size = new System.Drawing.Size(299, 263);
            this.actionPanel.TabIndex = 1;
            this.actionPanel.UseCompatibleStateImageBehavior = false;
            this.actionPanel.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ActionPanelItemDrag);
            this.actionPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ActionPanelMouseDoubleClick);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.previewMenuItem,
            this.iconMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(116, 48);
            // 
            // previewMenuItem
            // 
            this.previewMenuItem.Name = "previewMenuItem";
            this.previewMenuItem.Size = new System.Drawing.Size(115, 22);
            this.previewMenuItem.Text = "Preview";
            this.previewMenuItem.Click += new System.EventHandler(this.PreviewMenuItemClick);
            // 
            // iconMenuItem
            // 
            this.iconMenuItem.Name = "iconMenuItem";
            this.iconMenuItem.Size = new System.Drawing.Size(115, 22);
            this.iconMenuItem.Text = "Icon";
            this.iconMenuItem.Click += new System.EventHandler(this.IconMenuItemClick);
            // 
            // _cancelButton
            // 
            this.cancelButton.Height = 34;
            this.cancelButton.Image = DefaultImage16.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(217, 8);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Padding = new System.Windows.Forms.Padding(5);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Width = 34;
            this.cancelButton.VisibleChanged += new System.EventHandler(this.ButtonVisibleChanged);
            this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // _nextStepButton
            // 
            this.nextStepButton.Image = DefaultImage16.Ok;
            this.nextStepButton.Location = new System.Drawing.Point(8, 8);
            this.nextStepButton.Margin = new System.Windows.Forms.Padding(3);
            this.nextStepButton.Name = "nextStepButton";
            this.nextStepButton.Padding = new System.Windows.Forms.Padding(5);
            this.nextStepButton.TabIndex = 2;
            this.nextStepButton.Text = "  Weiter";
            this.nextStepButton.UseVisualStyleBackColor = true;
            this.nextStepButton.Visible = false;
            this.nextStepButton.Width = 83;
            this.nextStepButton.VisibleChanged += new System.EventHandler(this.ButtonVisibleChanged);
            this.nextStepButton.Click += new System.EventHandler(this.NextButtonClick);
            // 
            // _saveButton
            // 
            this.saveButton.Height = 34;
            this.saveButton.Image = DefaultImage16.Save;
            this.saveButton.Location = new System.Drawing.Point(137, 8);
            this.saveButton.Margin = new System.Windows.Forms.Padding(3);
            this.saveButton.Name = "saveButton";
            this.saveButton.Padding = new System.Windows.Forms.Padding(5);
            this.saveButton.TabIndex = 1;
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Width = 34;
            this.saveButton.VisibleChanged += new System.EventHandler(this.ButtonVisibleChanged);
            this.saveButton.Click += new System.EventHandler(this.SaveButtonClick);
            // 
            // _okButton
            // 
            this.okButton.Height = 34;
            this.okButton.Image = DefaultImage16.SaveClose;
            this.okButton.Location = new System.Drawing.Point(97, 8);
            this.okButton.Margin = new System.Windows.Forms.Padding(3);
            this.okButton.Name = "okButton";
            this.okButton.Padding = new System.Windows.Forms.Padding(5);
            this.okButton.TabIndex = 0;
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Width = 34;
            this.okButton.VisibleChanged += new System.EventHandler(this.ButtonVisibleChanged);
            this.okButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // _infoPanel
            // 
            this.infoPanel.Controls.Add(this.infoLabel);
            this.infoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoPanel.Location = new System.Drawing.Point(0, 39);
            this.infoPanel.Name = "infoPanel";
            this.infoPanel.Size = new System.Drawing.Size(299, 263);
            this.infoPanel.TabIndex = 3;
            this.infoPanel.Visible = false;
            // 
            // _infoLabel
            // 
            this.infoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoLabel.ForeColor = System.Drawing.Color.Gray;
            this.infoLabel.Location = new System.Drawing.Point(0, 0);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Padding = new System.Windows.Forms.Padding(5, 10, 5, 0);
            this.infoLabel.Size = new System.Drawing.Size(299, 23);
            this.infoLabel.TabIndex = 1;
            this.infoLabel.Text = "wrapLabel1";
            // 
            // _welcomeInfoLabel
            // 
            this.welcomeInfoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.welcomeInfoLabel.ForeColor = System.Drawing.Color.Gray;
            this.welcomeInfoLabel.Location = new System.Drawing.Point(0, 0);
            this.welcomeInfoLabel.Name = "welcomeInfoLabel";
            this.welcomeInfoLabel.Padding = new System.Windows.Forms.Padding(5, 10, 5, 0);
            this.welcomeInfoLabel.Size = new System.Drawing.Size(299, 23);
            this.welcomeInfoLabel.TabIndex = 1;
            this.welcomeInfoLabel.Text = "wrapLabel1";
            // 
            // _panelStampFields
            // 
            this.panelStampFields.AutoScroll = true;
            this.panelStampFields.ColumnCount = 1;
            this.panelStampFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelStampFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStampFields.Location = new System.Drawing.Point(0, 39);
            this.panelStampFields.Name = "panelStampFields";
            this.panelStampFields.RowCount = 1;
            this.panelStampFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelStampFields.Size = new System.Drawing.Size(299, 263);
            this.panelStampFields.TabIndex = 2;
            this.panelStampFields.Visible = false;
            // 
            // _welcomeInfoPanel
            // 
            this.welcomeInfoPanel.Controls.Add(this.welcomeInfoLabel);
            this.welcomeInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.welcomeInfoPanel.Location = new System.Drawing.Point(0, 39);
            this.welcomeInfoPanel.Name = "welcomeInfoPanel";
            this.welcomeInfoPanel.Size = new System.Drawing.Size(299, 263);
            this.welcomeInfoPanel.TabIndex = 4;
            this.welcomeInfoPanel.Visible = false;
            // 
            // wrapLabel1
            // 
            this.wrapLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wrapLabel1.ForeColor = System.Drawing.Color.Gray;
            this.wrapLabel1.Location = new System.Drawing.Point(0, 0);
            this.wrapLabel1.Name = "wrapLabel1";
            this.wrapLabel1.Padding = new System.Windows.Forms.Padding(5, 10, 5, 0);
            this.wrapLabel1.Size = new System.Drawing.Size(227, 23);
            this.wrapLabel1.TabIndex = 1;
            this.wrapLabel1.Text = "wrapLabel1";
            // 
            // _annotationsDataView
            // 
            this.annotationsDataView.AcquireRows = null;
            this.annotationsDataView.BackColor = System.Drawing.Color.Transparent;
            this.annotationsDataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.annotationsDataView.InitialViewType = LanbeVo.DataViewType.Details;
            this.annotationsDataView.Location = new System.Drawing.Point(0, 39);
            this.annotationsDataView.MultiSelect = false;
            this.annotationsDataView.Name = "annotationsDataView";
            this.annotationsDataView.Size = new System.Drawing.Size(299, 263);
            this.annotationsDataView.TabIndex = 2;
            this.annotationsDataView.ViewTypeChangeable = false;
            this.annotationsDataView.SelectionChanged += new System.EventHandler<LanbeVo.DataViewSelectionChangedEventArgs>(this.AnnotationsDataViewSelectionChanged);
            this.annotationsDataView.EscapeKeyPressed += new System.EventHandler(this.AnnotationsDataViewEscapeKeyPressed);
            // 
            // _buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.nextStepButton);
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Controls.Add(this.saveButton);
            this.buttonPanel.Controls.Add(this.nextContentButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 302);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Padding = new System.Windows.Forms.Padding(5);
            this.buttonPanel.Size = new System.Drawing.Size(299, 50);
            this.buttonPanel.TabIndex = 2;
            // 
            // nextContentButton
            // 
            this.nextContentButton.Height = 34;
            this.nextContentButton.Image = DefaultImage16.SaveNext;
            this.nextContentButton.Location = new System.Drawing.Point(177, 8);
            this.nextContentButton.Margin = new System.Windows.Forms.Padding(3);
            this.nextContentButton.Name = "nextContentButton";
            this.nextContentButton.Padding = new System.Windows.Forms.Padding(5);
            this.nextContentButton.TabIndex = 4;
            this.nextContentButton.UseVisualStyleBackColor = true;
            this.nextContentButton.Width = 34;
            this.nextContentButton.VisibleChanged += new System.EventHandler(this.ButtonVisibleChanged);
            this.nextContentButton.Click += new System.EventHandler(this.NextContentButtonClick);
            // 
            // ImageToolBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.welcomeInfoPanel);
            this.Controls.Add(this.actionPanel);
            this.Controls.Add(this.infoPanel);
            this.Controls.Add(this.annotationsDataView);
            this.Controls.Add(this.panelStampFields);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.toolbarPanel);
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "ImageToolBox";
            this.Size = new System.Drawing.Size(299, 352);
            this.Load += new System.EventHandler(this.ImageToolBoxLoad);
            this.toolbarPanel.ResumeLayout(false);
            this.toolbarPanel.PerformLayout();
            this.toolBarStrip.ResumeLayout(false);
            this.toolBarStrip.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            this.infoPanel.ResumeLayout(false);
            this.welcomeInfoPanel.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Panel toolbarPanel;
        private ZALVITRO.FormsUtilities.Controls.ToolStripEx toolBarStrip;
        private System.Windows.Forms.ToolStripButton zoomInButton;
        private System.Windows.Forms.ToolStripButton zoomOutButton;
        private ZALVITRO.FormsUtilities.Controls.ListViewEx actionPanel;
        private LanbeVo.IconButton okButton;
        private LanbeVo.IconButton saveButton;
        private System.Windows.Forms.Panel infoPanel;
        private ZALVITRO.FormsUtilities.Controls.WrapLabel infoLabel;
        private ZALVITRO.FormsUtilities.Controls.WrapLabel welcomeInfoLabel;
        private System.Windows.Forms.TableLayoutPanel panelStampFields;
        private LanbeVo.TorviviaButton nextStepButton;
        private System.Windows.Forms.ToolStripButton clickFillButton;
        private System.Windows.Forms.Panel welcomeInfoPanel;
        private ZALVITRO.FormsUtilities.Controls.WrapLabel wrapLabel1;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem previewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iconMenuItem;
        private System.Windows.Forms.ToolStripButton annotationsButton;
        private System.Windows.Forms.ToolStripButton stampButton;
        private LanbeVo.DataView annotationsDataView;
        private System.Windows.Forms.ToolStripButton rotateButton;
        private LanbeVo.IconButton cancelButton;
        private System.Windows.Forms.FlowLayoutPanel buttonPanel;
        private LanbeVo.IconButton nextContentButton;
    }
}
