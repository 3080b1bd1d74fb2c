/*
 * Shows the files of an import that were not taken. The constructor stores two maps of file name
 * to text, and SetResources fills the texts and the list from them. Duplicates are listed first,
 * each formatted through the DuplicateOf resource string. Errors follow, with their reason shown
 * as given, and the columns are then sized to fit.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Reports the files of an import or check-in that were not taken: those already stored in the
    /// group (file name and name of the existing document) and those that failed (file name and
    /// reason).
    /// </summary>
    public class ImportResultDialog : TorviviaClientForm
    {
        /// <summary>
        /// Keys are file names; each value is inserted into the DuplicateOf format string as its
        /// only argument.
        /// </summary>
        private readonly IDictionary<string, string> _duplicates;
        /// <summary>
        /// Optional, so it stays null when the caller passes only duplicates; values are shown
        /// verbatim in the result column.
        /// </summary>
        private readonly IDictionary<string, string> _errors;

        /// <summary>
        /// Used only through this() by the public constructor, so the fields are always assigned
        /// after InitializeComponent has run.
        /// </summary>
        private ImportResultDialog()
        {
            InitializeComponent();
        }

        public ImportResultDialog(IDictionary<string, string> duplicates, IDictionary<string, string> errors = null)
            : this()
        {
            _duplicates = duplicates;
            _errors = errors;
        }

        protected override void SetResources()
        {
            Text = ResourceStrings.Get("ImportResultDialog.Title");
            okButton.Text = ResourceStrings.Get("ButtonText.Ok");
            okButton.Image = Images16.Ok.Image;
            infoLabel.Text = ResourceStrings.Get("ImportResultDialog.Info");
            fileColumn.Text = ResourceStrings.Get("ImportResultDialog.File");
            resultColumn.Text = ResourceStrings.Get("ImportResultDialog.Result");

            // The list is cleared first, so calling SetResources again rebuilds the rows instead
            // of appending duplicates.
            resultListView.Items.Clear();
            if (_duplicates.HasValues())
                foreach (var duplicate in _duplicates)
                    resultListView.Items.Add(new ListViewItem(new[]
                        {
                            duplicate.Key,
                            string.Format(ResourceStrings.Get("ImportResultDialog.DuplicateOf"), duplicate.Value)
                        }));
            if (_errors.HasValues())
                foreach (var error in _errors)
                    resultListView.Items.Add(new ListViewItem(new[] { error.Key, error.Value }));
            // Sizing to content replaces the designer widths of 200 and 250 with the width of the
            // longest entry in each column.
            resultListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        #region Designer Created Code

        /// <summary>
        /// controlsPanel comes from the base form and only receives the list, label and button
        /// panel here. The German texts set below are replaced by the resource strings in
        /// SetResources.
        /// </summary>
        private void InitializeComponent()
        {
            okButton = new TorviviaButton();
            infoLabel = new SolidLabel();
            resultListView = new ListView();
            fileColumn = new ColumnHeader();
            resultColumn = new ColumnHeader();
            TableLayoutPanel buttonPanel = new TableLayoutPanel();

            controlsPanel.SuspendLayout();
            buttonPanel.SuspendLayout();
            SuspendLayout();

            controlsPanel.Controls.Add(resultListView);
            controlsPanel.Controls.Add(infoLabel);
            controlsPanel.Controls.Add(buttonPanel);
            controlsPanel.Size = new System.Drawing.Size(500, 300);
            // 
            // buttonPanel
            // 
            buttonPanel.AutoSize = true;
            buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonPanel.ColumnCount = 2;
            buttonPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            buttonPanel.ColumnStyles.Add(new ColumnStyle());
            buttonPanel.Controls.Add(okButton, 1, 0);
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Location = new System.Drawing.Point(0, 240);
            buttonPanel.Name = "buttonPanel";
            buttonPanel.RowCount = 1;
            buttonPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            buttonPanel.Size = new System.Drawing.Size(500, 60);
            buttonPanel.TabIndex = 2;
            // 
            // okButton
            // 
            okButton.Anchor = AnchorStyles.Left;
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new System.Drawing.Point(406, 5);
            okButton.Margin = new Padding(20, 5, 20, 20);
            okButton.Name = "okButton";
            okButton.TabIndex = 0;
            okButton.Text = "  Ok";
            okButton.Width = 74;
            // 
            // infoLabel
            // 
            infoLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            infoLabel.Location = new System.Drawing.Point(20, 20);
            infoLabel.Name = "infoLabel";
            infoLabel.Size = new System.Drawing.Size(460, 30);
            infoLabel.TabIndex = 0;
            infoLabel.Text = "Folgende Dateien wurden nicht importiert:";
            // 
            // resultListView
            // 
            resultListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            resultListView.Columns.AddRange(new[] { fileColumn, resultColumn });
            resultListView.FullRowSelect = true;
            resultListView.Location = new System.Drawing.Point(20, 55);
            resultListView.MultiSelect = false;
            resultListView.Name = "resultListView";
            resultListView.Size = new System.Drawing.Size(460, 180);
            resultListView.TabIndex = 1;
            resultListView.View = View.Details;
            // 
            // fileColumn
            // 
            fileColumn.Text = "Datei";
            fileColumn.Width = 200;
            // 
            // resultColumn
            // 
            resultColumn.Text = "Ergebnis";
            resultColumn.Width = 250;
            // 
            // ImportResultDialog
            // 
            AcceptButton = okButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            CancelButton = okButton;
            ClientSize = new System.Drawing.Size(510, 335);
            MinimumSize = new System.Drawing.Size(400, 250);
            Name = "ImportResultDialog";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Importergebnis";

            controlsPanel.ResumeLayout(false);
            controlsPanel.PerformLayout();
            buttonPanel.ResumeLayout(false);
            buttonPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #region Designer Created Fields

        private TorviviaButton okButton;
        private SolidLabel infoLabel;
        private ListView resultListView;
        private ColumnHeader fileColumn;
        private ColumnHeader resultColumn;

        #endregion
    }
}
