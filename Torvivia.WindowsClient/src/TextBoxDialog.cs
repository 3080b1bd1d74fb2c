/*
 * Lets the user edit a long text in a multi-line, monospaced box that does not wrap and accepts
 * Return and Tab. Callers set Title and TextBoxValue, and read TextBoxValue back afterwards; the
 * OK and cancel buttons carry their DialogResult.
 */
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Dialog for editing a longer multi-line text, such as an SQL statement.
    /// </summary>
    public class TextBoxDialog : TorviviaClientForm
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public TextBoxDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The dialog title; without one the default title is shown.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// The edited text.
        /// </summary>
        public string TextBoxValue
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        /// <summary>
        /// Sets the text for UI controls
        /// </summary>
        protected override void SetResources()
        {
            Text = Title ?? ResourceStrings.Get("TextBoxDialog.Title");
            okButton.Text = ResourceStrings.Get("ButtonText.Ok");
            cancelButton.Text = ResourceStrings.Get("ButtonText.Cancel");
            okButton.Image = Images16.Ok.Image;
            cancelButton.Image = Images16.Cancel.Image;
            // The caret starts at the end, not with the whole text selected.
            textBox.Select(textBox.TextLength, 0);
        }

        #region Designer Created Code

        /// <summary>
        /// The text box is anchored on all sides above a bottom-docked button row; its first column
        /// stretches, which pushes OK and cancel to the right.
        /// </summary>
        private void InitializeComponent()
        {
            cancelButton = new TorviviaButton();
            okButton = new TorviviaButton();
            textBox = new TextBox();
            TableLayoutPanel buttonPanel = new TableLayoutPanel();

            controlsPanel.SuspendLayout();
            buttonPanel.SuspendLayout();
            SuspendLayout();

            controlsPanel.Controls.Add(textBox);
            controlsPanel.Controls.Add(buttonPanel);
            controlsPanel.Size = new System.Drawing.Size(540, 365);
            // 
            // buttonPanel
            // 
            buttonPanel.AutoSize = true;
            buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonPanel.ColumnCount = 3;
            buttonPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            buttonPanel.ColumnStyles.Add(new ColumnStyle());
            buttonPanel.ColumnStyles.Add(new ColumnStyle());
            buttonPanel.Controls.Add(cancelButton, 2, 0);
            buttonPanel.Controls.Add(okButton, 1, 0);
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Location = new System.Drawing.Point(0, 305);
            buttonPanel.Name = "buttonPanel";
            buttonPanel.RowCount = 1;
            buttonPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            buttonPanel.Size = new System.Drawing.Size(540, 60);
            buttonPanel.TabIndex = 1;
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Left;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(407, 5);
            cancelButton.Name = "cancelButton";
            cancelButton.TabIndex = 1;
            cancelButton.Text = "  Abbrechen";
            cancelButton.Width = 113;
            // 
            // okButton
            // 
            okButton.Anchor = AnchorStyles.Left;
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new System.Drawing.Point(308, 5);
            okButton.Margin = new Padding(20, 5, 20, 20);
            okButton.Name = "okButton";
            okButton.TabIndex = 0;
            okButton.Text = "  Ok";
            okButton.Width = 74;
            // 
            // textBox
            // 
            textBox.AcceptsReturn = true;
            textBox.AcceptsTab = true;
            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            textBox.Font = new System.Drawing.Font("Courier New", 9F);
            textBox.Location = new System.Drawing.Point(20, 20);
            textBox.MaxLength = int.MaxValue;
            textBox.Multiline = true;
            textBox.Name = "textBox";
            textBox.ScrollBars = ScrollBars.Both;
            textBox.Size = new System.Drawing.Size(500, 280);
            textBox.TabIndex = 0;
            textBox.WordWrap = false;
            // 
            // TextBoxDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(550, 400);
            MinimumSize = new System.Drawing.Size(400, 300);
            Name = "TextBoxDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Text";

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
        private TextBox textBox;

        #endregion
    }
}
