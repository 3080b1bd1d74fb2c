namespace Torvivia.WindowsClient
{
    partial class SimpleConditionGroupControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.andRadioButton = new System.Windows.Forms.RadioButton();
            this.orRadioButton = new System.Windows.Forms.RadioButton();
            this.norRadioButton = new System.Windows.Forms.RadioButton();
            this.conditionsTable = new System.Windows.Forms.TableLayoutPanel();
            this.addButton = new System.Windows.Forms.Button();
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel.Controls.Add(this.andRadioButton, 0, 0);
            tableLayoutPanel.Controls.Add(this.orRadioButton, 1, 0);
            tableLayoutPanel.Controls.Add(this.norRadioButton, 2, 0);
            tableLayoutPanel.Controls.Add(this.conditionsTable, 0, 1);
            tableLayoutPanel.Controls.Add(this.addButton, 0, 2);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel.MinimumSize = new System.Drawing.Size(388, 57);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel.Size = new System.Drawing.Size(388, 57);
            tableLayoutPanel.TabIndex = 0;
            // 
            // andRadioButton
            // 
            this.andRadioButton.AutoSize = true;
            this.andRadioButton.Location = new System.Drawing.Point(3, 3);
            this.andRadioButton.Name = "andRadioButton";
            this.andRadioButton.Size = new System.Drawing.Size(107, 17);
            this.andRadioButton.TabIndex = 1;
            this.andRadioButton.Text = "Alle Bedingungen";
            this.andRadioButton.UseVisualStyleBackColor = true;
            this.andRadioButton.CheckedChanged += new System.EventHandler(this.GroupOperationRadioButtonCheckedChanged);
            // 
            // orRadioButton
            // 
            this.orRadioButton.AutoSize = true;
            this.orRadioButton.Location = new System.Drawing.Point(116, 3);
            this.orRadioButton.Name = "orRadioButton";
            this.orRadioButton.Size = new System.Drawing.Size(155, 17);
            this.orRadioButton.TabIndex = 2;
            this.orRadioButton.Text = "Mindestens eine Bedingung";
            this.orRadioButton.UseVisualStyleBackColor = true;
            this.orRadioButton.CheckedChanged += new System.EventHandler(this.GroupOperationRadioButtonCheckedChanged);
            // 
            // norRadioButton
            // 
            this.norRadioButton.AutoSize = true;
            this.norRadioButton.Location = new System.Drawing.Point(277, 3);
            this.norRadioButton.Name = "norRadioButton";
            this.norRadioButton.Size = new System.Drawing.Size(104, 17);
            this.norRadioButton.TabIndex = 3;
            this.norRadioButton.Text = "Keine Bedingung";
            this.norRadioButton.UseVisualStyleBackColor = true;
            this.norRadioButton.CheckedChanged += new System.EventHandler(this.GroupOperationRadioButtonCheckedChanged);
            // 
            // conditionsTable
            // 
            this.conditionsTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.conditionsTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.conditionsTable.ColumnCount = 4;
            tableLayoutPanel.SetColumnSpan(this.conditionsTable, 3);
            this.conditionsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.conditionsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.conditionsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.conditionsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.conditionsTable.Location = new System.Drawing.Point(0, 23);
            this.conditionsTable.Margin = new System.Windows.Forms.Padding(0);
            this.conditionsTable.MinimumSize = new System.Drawing.Size(388, 0);
            this.conditionsTable.Name = "conditionsTable";
            this.conditionsTable.RowCount = 1;
            this.conditionsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.conditionsTable.Size = new System.Drawing.Size(388, 0);
            this.conditionsTable.TabIndex = 4;
            // 
            // addButton
            // 
            this.addButton.AutoSize = true;
            this.addButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel.SetColumnSpan(this.addButton, 3);
            this.addButton.Image = global::Torvivia.WindowsClient.Properties.Resources.add1;
            this.addButton.Location = new System.Drawing.Point(1, 26);
            this.addButton.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.addButton.Name = "addButton";
            this.addButton.Padding = new System.Windows.Forms.Padding(2);
            this.addButton.Size = new System.Drawing.Size(22, 22);
            this.addButton.TabIndex = 5;
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.AddButtonClick);
            // 
            // SimpleConditionGroupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(tableLayoutPanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(388, 0);
            this.Name = "SimpleConditionGroupControl";
            this.Size = new System.Drawing.Size(388, 57);
            this.Load += new System.EventHandler(this.SimpleConditionGroupControlLoad);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton andRadioButton;
        private System.Windows.Forms.RadioButton orRadioButton;
        private System.Windows.Forms.RadioButton norRadioButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.TableLayoutPanel conditionsTable;


    }
}
