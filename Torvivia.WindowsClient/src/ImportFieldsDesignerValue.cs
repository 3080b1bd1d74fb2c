/*
 * Provides a designer row for editing an import field's query, extension and process mode. The
 * constructor only stores the initial values, and the child controls are created when the Load
 * event fires. The Extension, Query and ProcessMode properties read those live controls, so they
 * depend on Load having run. Picking a mode other than XPath disables the extension box.
 */
using System;
using System.Windows.Forms;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    public class ImportFieldsDesignerValue : ImportFieldsDesignerControl
    {
        /// <summary>
        /// Wraps a process mode so the combo box shows its localized resource text; the same
        /// ToString result is used to find the item to preselect.
        /// </summary>
        private class ProcessModeItem
        {
            public readonly FieldImportProcessMode Value;
            public ProcessModeItem(FieldImportProcessMode processMode)
            {
                Value = processMode;
            }

            public override string ToString()
            {
                return ResourceStrings.Get("FieldImportProcessMode." + Value);
            }
        }

        TextBox _textBoxQuery;
        TextBox _textBoxExtension;
        ComboBox _comboProcess;
        private System.ComponentModel.IContainer components;
        private readonly string _extension = string.Empty;
        private readonly string _query = string.Empty;
        private readonly FieldImportProcessMode _processMode;

        public ImportFieldsDesignerValue(string query, string extension, FieldImportProcessMode processMode)
        {
            InitializeComponent();
            _query = query;
            _extension = extension;
            _processMode = processMode;
        }

        public string Extension { get { return _textBoxExtension.Text; } }
        public string Query { get { return _textBoxQuery.Text; } }

        public FieldImportProcessMode ProcessMode
        {
            get
            {
                var selectedItem = _comboProcess.SelectedItem as ProcessModeItem;
                // With no selected item, XPath is reported by default.
                return selectedItem != null ? selectedItem.Value : FieldImportProcessMode.XPath;
            }
        }

        void ImportFieldsDesignerSingleTextControlLoad(object sender, EventArgs e)
        {
            var panel = new TableLayoutPanel { Dock = DockStyle.Fill, Size = new System.Drawing.Size(0, 25) };
            panel.ColumnStyles.Add(new ColumnStyle { SizeType = SizeType.AutoSize });
            panel.ColumnStyles.Add(new ColumnStyle { SizeType = SizeType.AutoSize });
            panel.ColumnStyles.Add(new ColumnStyle { SizeType = SizeType.AutoSize });

            _comboProcess = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Padding = Padding.Empty, Height = 23 };
            _textBoxExtension = new TextBox { Padding = Padding.Empty, Height = 23, Text = _extension };
            _textBoxQuery = new TextBox { Dock = DockStyle.Fill, Text = _query, Padding = Padding.Empty, Height = 23 };
            // Focusing any of the three controls marks this row as Selected.
            _textBoxQuery.Enter += (s, args) => Selected = true;
            _textBoxExtension.Enter += (s, args) => Selected = true;
            _comboProcess.Enter += (s, args) => Selected = true;
            // The handler is attached before the selection is made, so the SelectedIndex change
            // below also sets the initial enabled state of the extension box.
            _comboProcess.SelectedIndexChanged += (o, args) =>
            {
                _textBoxExtension.Enabled = ProcessMode == FieldImportProcessMode.XPath;
            };

            _comboProcess.Items.Add(new ProcessModeItem(FieldImportProcessMode.XPath));
            _comboProcess.Items.Add(new ProcessModeItem(FieldImportProcessMode.XPathStream));
            // Selects the item whose text matches the stored mode's localized name; an unmatched
            // name gives -1, which leaves nothing selected, so ProcessMode reports XPath.
            _comboProcess.SelectedIndex = _comboProcess.FindStringExact(new ProcessModeItem(_processMode).ToString());

            // Extension sits in column 0, the mode combo in column 1 and the query in column 2,
            // where it fills the remaining width.
            panel.Controls.Add(_comboProcess, 1, 0);
            panel.Controls.Add(_textBoxExtension, 0, 0);
            panel.Controls.Add(_textBoxQuery, 2, 0);
            AddControl(panel);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only sizing and the Load hookup; the child controls are built in the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // TreeDesignerSingleTextControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Name = "TreeDesignerSingleTextControl";
            this.Size = new System.Drawing.Size(0, 0);
            this.Load += ImportFieldsDesignerSingleTextControlLoad;
            this.ResumeLayout(false);
        }
    }
}
