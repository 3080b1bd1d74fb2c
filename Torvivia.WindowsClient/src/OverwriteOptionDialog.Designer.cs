using LanbeVo;
using ZALVITRO.FormsUtilities.Controls;

namespace Torvivia.WindowsClient
{
    sealed partial class OverwriteOptionDialog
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.cancelButton = new LanbeVo.TorviviaButton();
            this.yesButton = new LanbeVo.TorviviaButton();
            this.forAllCheckBox = new System.Windows.Forms.CheckBox();
            this.questionLabel = new ZALVITRO.FormsUtilities.Controls.WrapLabel();
            this.replaceRb = new System.Windows.Forms.RadioButton();
            this.discardRb = new System.Windows.Forms.RadioButton();
            this.renameRb = new System.Windows.Forms.RadioButton();
            System.Windows.Forms.TableLayoutPanel buttonPanel = new System.Windows.Forms.TableLayoutPanel();
            this.controlsPanel.SuspendLayout();
            buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add(this.renameRb);
            this.controlsPanel.Controls.Add(this.discardRb);
            this.controlsPanel.Controls.Add(this.replaceRb);
            this.controlsPanel.Controls.Add(buttonPanel);
            this.controlsPanel.Controls.Add(this.questionLabel);
            this.controlsPanel.Controls.Add(this.forAllCheckBox);
            this.controlsPanel.Size = new System.Drawing.Size(425, 277);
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
            buttonPanel.Controls.Add(this.yesButton, 1, 0);
            buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            buttonPanel.Location = new System.Drawing.Point(0, 217);
            buttonPanel.Name = "buttonPanel";
            buttonPanel.RowCount = 1;
            buttonPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            buttonPanel.Size = new System.Drawing.Size(425, 60);
            buttonPanel.TabIndex = 5;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Image = global::Torvivia.WindowsClient.DefaultImage16.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(292, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "  Abbrechen";
            this.cancelButton.Width = 113;
            // 
            // yesButton
            // 
            this.yesButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.yesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.yesButton.Image = global::Torvivia.WindowsClient.DefaultImage16.Ok;
            this.yesButton.Location = new System.Drawing.Point(193, 5);
            this.yesButton.Margin = new System.Windows.Forms.Padding(20, 5, 20, 20);
            this.yesButton.Name = "yesButton";
            this.yesButton.TabIndex = 0;
            this.yesButton.Text = "  Ok";
            this.yesButton.Width = 74;
            // 
            // forAllCheckBox
            // 
            this.forAllCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.forAllCheckBox.AutoSize = true;
            this.forAllCheckBox.Location = new System.Drawing.Point(19, 187);
            this.forAllCheckBox.Margin = new System.Windows.Forms.Padding(10, 3, 10, 10);
            this.forAllCheckBox.Name = "forAllCheckBox";
            this.forAllCheckBox.Size = new System.Drawing.Size(241, 17);
            this.forAllCheckBox.TabIndex = 2;
            this.forAllCheckBox.Text = "Auswahl für alle folgenden Fälle übernehmen";
            this.forAllCheckBox.UseVisualStyleBackColor = true;
            // 
            // questionLabel
            // 
            this.questionLabel.Location = new System.Drawing.Point(16, 20);
            this.questionLabel.Margin = new System.Windows.Forms.Padding(20);
            this.questionLabel.Name = "questionLabel";
            this.questionLabel.Size = new System.Drawing.Size(385, 13);
            this.questionLabel.TabIndex = 0;
            this.questionLabel.Text = "Es existiert bereits eine gleichnamige Datei. Soll diese überschrieben werden?";
            // 
            // replaceRb
            // 
            this.replaceRb.AutoSize = true;
            this.replaceRb.Checked = true;
            this.replaceRb.Location = new System.Drawing.Point(19, 82);
            this.replaceRb.Name = "replaceRb";
            this.replaceRb.Size = new System.Drawing.Size(185, 17);
            this.replaceRb.TabIndex = 0;
            this.replaceRb.TabStop = true;
            this.replaceRb.Text = "Überschreiben bzw. neue Version";
            this.replaceRb.UseVisualStyleBackColor = true;
            // 
            // discardRb
            // 
            this.discardRb.AutoSize = true;
            this.discardRb.Location = new System.Drawing.Point(19, 105);
            this.discardRb.Name = "discardRb";
            this.discardRb.Size = new System.Drawing.Size(75, 17);
            this.discardRb.TabIndex = 1;
            this.discardRb.Text = "Verwerfen";
            this.discardRb.UseVisualStyleBackColor = true;
            // 
            // renameRb
            // 
            this.renameRb.AutoSize = true;
            this.renameRb.Location = new System.Drawing.Point(19, 128);
            this.renameRb.Name = "renameRb";
            this.renameRb.Size = new System.Drawing.Size(149, 17);
            this.renameRb.TabIndex = 2;
            this.renameRb.Text = "Automatisch umbenennen";
            this.renameRb.UseVisualStyleBackColor = true;
            // 
            // OverwriteOptionDialog
            // 
            this.AcceptButton = this.yesButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(435, 312);
            this.Maximizable = false;
            this.MaximizeBox = false;
            this.Name = "OverwriteOptionDialog";
            this.Resizable = false;
            this.Text = "OverwriteOptionDialog";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.OverwriteOptionDialogLoad);
            this.controlsPanel.ResumeLayout(false);
            this.controlsPanel.PerformLayout();
            buttonPanel.ResumeLayout(false);
            buttonPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private TorviviaButton cancelButton;
        private TorviviaButton yesButton;
        private System.Windows.Forms.CheckBox forAllCheckBox;
        private WrapLabel questionLabel;
        private System.Windows.Forms.RadioButton renameRb;
        private System.Windows.Forms.RadioButton discardRb;
        private System.Windows.Forms.RadioButton replaceRb;
    }
}
