using LanbeVo;

namespace Torvivia.WindowsClient
{
    partial class ImageEditDialog
    {
        private System.ComponentModel.IContainer components;
        private ImageToolBox imageToolBox;
        private ImageEditor imageEditor;
        private SolidLabel statusLabel;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageEditDialog));
            this.imageEditor = new ImageEditor(this.components);
            this.imageToolBox = new ImageToolBox();
            this.statusLabel = new SolidLabel();
            this.controlsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add(this.statusLabel);
            this.controlsPanel.Controls.Add(this.imageEditor);
            this.controlsPanel.Controls.Add(this.imageToolBox);
            this.controlsPanel.Size = new System.Drawing.Size(506, 365);
            // 
            // imageEditor
            // 
            this.imageEditor.BackColor = System.Drawing.Color.LightGray;
            this.imageEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageEditor.Location = new System.Drawing.Point(257, 0);
            this.imageEditor.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.imageEditor.Name = "imageEditor";
            this.imageEditor.Size = new System.Drawing.Size(249, 365);
            this.imageEditor.TabIndex = 0;
            // 
            // imageToolBox
            // 
            this.imageToolBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imageToolBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.imageToolBox.Location = new System.Drawing.Point(0, 0);
            this.imageToolBox.MinimumSize = new System.Drawing.Size(200, 200);
            this.imageToolBox.Name = "imageToolBox";
            this.imageToolBox.Size = new System.Drawing.Size(261, 365);
            this.imageToolBox.TabIndex = 1;
            // 
            // statusLabel
            // 
            this.statusLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.statusLabel.BackColor = System.Drawing.Color.DarkOrange;
            this.statusLabel.ForeColor = System.Drawing.Color.White;
            this.statusLabel.Location = new System.Drawing.Point(263, 3);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(238, 20);
            this.statusLabel.TabIndex = 2;
            this.statusLabel.Text = "Statustext";
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.statusLabel.Visible = false;
            // 
            // ImageEditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(516, 400);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MinimumSize = new System.Drawing.Size(450, 400);
            this.Name = "ImageEditDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "documentname.docx - Vorschau";
            this.Activated += new System.EventHandler(this.ImageEditDialogActivated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImageEditDialogFormClosing);
            this.Load += new System.EventHandler(this.ImageEditDialogLoad);
            this.LocationChanged += new System.EventHandler(this.ImageEditDialogBoundsChanged);
            this.SizeChanged += new System.EventHandler(this.ImageEditDialogBoundsChanged);
            this.controlsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
