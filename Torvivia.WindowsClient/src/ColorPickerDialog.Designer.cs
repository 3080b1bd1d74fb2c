namespace Torvivia.WindowsClient
{
    using System.Drawing;
    using System.Windows.Forms;

    using ZALVITRO.FormsUtilities.Controls;
    using LanbeVo;

    partial class ColorPickerDialog
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ColorPicker colorPicker;
        private IconButton cancelButton;
        private IconButton okButton;

        private void InitializeComponent()
        {
            this.colorPicker = new ColorPicker();
            this.okButton = new IconButton();
            this.cancelButton = new IconButton();
            this.controlsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add(this.cancelButton);
            this.controlsPanel.Controls.Add(this.okButton);
            this.controlsPanel.Controls.Add(this.colorPicker);
            this.controlsPanel.Size = new Size(230, 295);
            // 
            // colorPicker
            // 
            this.colorPicker.Location = new Point(10, 10);
            this.colorPicker.Name = "colorPicker";
            this.colorPicker.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Image = DefaultImage16.Ok;
            this.okButton.Location = new Point(161, 260);
            this.okButton.Name = "okButton";
            this.okButton.TabIndex = 1;
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Image = DefaultImage16.Cancel;
            this.cancelButton.Location = new Point(195, 260);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 2;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // ColorPickerDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(240, 330);
            this.Maximizable = false;
            this.MaximizeBox = false;
            this.Name = "ColorPickerDialog";
            this.Resizable = false;
            this.Text = "Farbauswahl";
            this.controlsPanel.ResumeLayout(false);
            this.controlsPanel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
