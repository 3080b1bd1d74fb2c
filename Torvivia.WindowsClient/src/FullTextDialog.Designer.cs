using System.ComponentModel;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
    public sealed partial class FullTextDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.contentTextBox = new TextBox();
            this.controlsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add(this.contentTextBox);
            this.controlsPanel.Size = new System.Drawing.Size(274, 227);
            // 
            // contentTextBox
            // 
            this.contentTextBox.Dock = DockStyle.Fill;
            this.contentTextBox.Font = new System.Drawing.Font("Tahoma", 9.5F);
            this.contentTextBox.Location = new System.Drawing.Point(0, 0);
            this.contentTextBox.Multiline = true;
            this.contentTextBox.Name = "contentTextBox";
            this.contentTextBox.ReadOnly = true;
            this.contentTextBox.ScrollBars = ScrollBars.Both;
            this.contentTextBox.Size = new System.Drawing.Size(274, 227);
            this.contentTextBox.TabIndex = 0;
            // 
            // FullTextDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "FullTextDialog";
            this.Text = "FullTextDialog";
            this.Activated += new System.EventHandler(this.FullTextDialogActivated);
            this.FormClosing += new FormClosingEventHandler(this.FullTextDialogFormClosing);
            this.controlsPanel.ResumeLayout(false);
            this.controlsPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private TextBox contentTextBox;
    }
}
