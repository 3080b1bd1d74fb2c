using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Represents a dialog class which is used to set / modify default values with long data type.
    /// </summary>
    public class DefaultLongValueDialog : TorviviaClientForm
    {
        /// <summary>
        /// Specifies whether field value should be inherited from the field or not.
        /// </summary>
        public bool Inherit
        {
            get { return inheritCheckBox.Checked; }
        }

        /// <summary>
        /// Returns the actually entered field value. If the field value should be inherited from field, value is null.
        /// </summary>
        public long? Value
        {
            // Reads the box even while inheriting, so callers should check Inherit first to tell
            // an inherited value from an entered one.
            get { return longTextBox.Value; }
        }


        /// <summary>
        /// Default constructor
        /// </summary>
        private DefaultLongValueDialog()
        {
            InitializeComponent();
        }


        /// <param name="decimalPlaces">
        /// The maximum allowed decimal places in the longTextBox
        /// </param>
        /// <param name="inheritedDefaultValue">
        /// The inherited default value, used if <paramref name="inherit"/> is true.
        /// </param>
        /// <param name="defaultValue">
        /// The default value for the field, used if <paramref name="inherit"/> is false.
        /// </param>
        /// <param name="inherit">
        /// Specifies whether the field's default value is inherited from the specified design component or not.
        /// </param>
        public DefaultLongValueDialog(byte decimalPlaces, long? inheritedDefaultValue, long? defaultValue, bool inherit)
            : this()
        {
            // Kept so the check box handler can restore the inherited value each time inheritance
            // is switched back on.
            _inheritedDefaultValue = inheritedDefaultValue;

            // Set before the value so the starting value is taken under the intended number of
            // decimal places.
            longTextBox.DecimalPlaces = decimalPlaces;
            // The box shows the inherited value while inheriting and the field's own default
            // otherwise; either may be null, which the box accepts because AllowEmpty is set.
            longTextBox.Value = inherit ? inheritedDefaultValue : defaultValue;
            longTextBox.Enabled = !inherit;
            inheritCheckBox.Checked = inherit;

            // OK follows the box's validity only from the first change onward; the constructor
            // sets the value before this handler is attached, so a value that starts out invalid
            // leaves OK in whatever state the designer gave it.
            longTextBox.ValueValidityChanged += (sender, args) => okButton.Enabled = (args.NewValue == NumericValueValidity.Valid);
            inheritCheckBox.CheckedChanged += (sender, args) =>
                                              {
                                                  longTextBox.Enabled = !inheritCheckBox.Checked;
                                                  // Checking the box always restores the inherited
                                                  // value, dropping any typed entry; unchecking keeps
                                                  // the shown value as the starting point for editing.
                                                  if (inheritCheckBox.Checked)
                                                      longTextBox.Value = _inheritedDefaultValue;
                                              };
        }

        /// <summary>
        /// Sets the text for UI controls
        /// </summary>
        protected override void SetResources()
        {
            Text = ResourceStrings.Get("DefaultLongValueDialog.Title");
            okButton.Text = ResourceStrings.Get("ButtonText.Ok");
            cancelButton.Text = ResourceStrings.Get("ButtonText.Cancel");
            inheritCheckBox.Text = ResourceStrings.Get("DefaultLongValueDialog.InheritValue");
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="DefaultLongValueDialog"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the base form releases the rest.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer Created Code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes the child controls of the given control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultLongValueDialog));
            cancelButton = new TorviviaButton();
            okButton = new TorviviaButton();
            inheritCheckBox = new CheckBox();
            longTextBox = new LongTextBox();
            System.Windows.Forms.TableLayoutPanel buttonPanel = new TableLayoutPanel();

            controlsPanel.SuspendLayout();
            buttonPanel.SuspendLayout();
            SuspendLayout();

            controlsPanel.Controls.Add(longTextBox);
            controlsPanel.Controls.Add(inheritCheckBox);
            controlsPanel.Controls.Add(buttonPanel);
            controlsPanel.Size = new System.Drawing.Size(252, 165);
            // 
            // buttonPanel
            // 
            buttonPanel.AutoSize = true;
            buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            buttonPanel.ColumnCount = 3;
            buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            buttonPanel.Controls.Add(cancelButton, 2, 0);
            buttonPanel.Controls.Add(okButton, 1, 0);
            buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            buttonPanel.Location = new System.Drawing.Point(0, 105);
            buttonPanel.Name = "buttonPanel";
            buttonPanel.RowCount = 1;
            buttonPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            buttonPanel.Size = new System.Drawing.Size(252, 60);
            buttonPanel.TabIndex = 0;
            // 
            // cancelButton
            // 
            cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Image = DefaultImage16.Cancel;
            cancelButton.Location = new System.Drawing.Point(119, 5);
            cancelButton.Name = "cancelButton";
            cancelButton.TabIndex = 4;
            cancelButton.Text = "  Abbrechen";
            cancelButton.Width = 113;
            // 
            // okButton
            // 
            okButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            okButton.DialogResult = DialogResult.OK;
            okButton.Image = DefaultImage16.Ok;
            okButton.Location = new System.Drawing.Point(20, 5);
            okButton.Margin = new System.Windows.Forms.Padding(20, 5, 20, 20);
            okButton.Name = "okButton";
            okButton.TabIndex = 3;
            okButton.Text = "  Ok";
            okButton.Width = 74;
            // 
            // inheritCheckBox
            // 
            inheritCheckBox.AutoSize = true;
            inheritCheckBox.Location = new System.Drawing.Point(20, 24);
            inheritCheckBox.Name = "inheritCheckBox";
            inheritCheckBox.Size = new System.Drawing.Size(130, 17);
            inheritCheckBox.TabIndex = 1;
            inheritCheckBox.Text = "Aus Feld übernehmen";
            inheritCheckBox.UseVisualStyleBackColor = true;
            // 
            // longTextBox
            // 
            longTextBox.AllowEmpty = true;
            longTextBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            longTextBox.Location = new System.Drawing.Point(20, 64);
            longTextBox.Name = "longTextBox";
            longTextBox.Size = new System.Drawing.Size(212, 21);
            longTextBox.TabIndex = 2;
            // 
            // DefaultLongValueDialog
            // 
            AcceptButton = okButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(262, 200);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Maximizable = false;
            MaximizeBox = false;
            Name = "DefaultLongValueDialog";
            Resizable = false;
            Text = "Vorgabewert";

            controlsPanel.ResumeLayout(false);
            controlsPanel.PerformLayout();
            buttonPanel.ResumeLayout(false);
            buttonPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #region Designer Created Fields

        private TorviviaButton cancelButton;
        private TorviviaButton okButton;
        private LongTextBox longTextBox;
        private CheckBox inheritCheckBox;
        private readonly long? _inheritedDefaultValue;

        #endregion
    }
}
