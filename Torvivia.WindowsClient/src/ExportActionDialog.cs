/*
 * Serves as the view for an export action: description, export path, the current-version flag and
 * the format selection are exposed as properties that read and write the dialog's controls, and OK
 * is only accepted after the controller set through SetController validates the input. Formats
 * appear as checkable nodes in a tree-view combo box, each node's Tag holding one ContentFileType
 * flag. LoadView must run before Format is used, because the nodes only exist after LoadFormats,
 * and SetController must be called before OK is clicked.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using LanbeVo;
using LorvoMex;
using GarleVia;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public partial class ExportActionDialog : TorviviaClientForm, IExportActionView
    {
        private ExportActionController _controller;

        public ExportActionDialog()
        {
            InitializeComponent();
        }

        public void SetController([NotNull] ExportActionController controller)
        {
            _controller = controller;
        }

        public string Description
        {
            get { return txtDescription.Text; }
            set { txtDescription.Text = value; }
        }

        public string ExportPath
        {
            get { return txtExportPath.Value; }
            set { txtExportPath.Value = value; }
        }

        public bool CurrentVersion
        {
            get { return cbxCurrentVersion.Checked; }
            set { cbxCurrentVersion.Checked = value; }
        }

        public ContentFileType Format
        {
            get
            {
                // Combines the Tag flags of all checked nodes with a bitwise OR, so checking PDF
                // and MetadataCSV yields PDF | MetadataCSV; with no node checked, or none loaded,
                // the result is default(ContentFileType).
                return cbxFormats.TreeView.Nodes.Cast<TreeNode>()
                    .Where(node => node.Checked)
                    .Aggregate(
                        default(ContentFileType),
                        (current, node) => current | (ContentFileType)node.Tag);
            }
            set
            {
                // A node is checked when its flag is contained in the value. Before LoadView no
                // nodes exist, so only the combo box text changes.
                foreach (TreeNode node in cbxFormats.TreeView.Nodes)
                {
                    node.Checked = value.HasFlag((ContentFileType)node.Tag);
                }
                SetFormatText(value);
            }
        }

        private void ExportActionDialogLoad(object sender, EventArgs e)
        {
            okButton.Image = Images16.Ok.Image;
            cancelButton.Image = Images16.Cancel.Image;
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
        protected override void SetResources()
        {
            Text = ResourceStrings.Get("ExportActionDialog.Title");

            okButton.Text = ResourceStrings.Get("ButtonText.Ok");
            cancelButton.Text = ResourceStrings.Get("ButtonText.Cancel");

            lblDescription.Text = ResourceStrings.Get("ExportActionDialog.Label.Description");
            lblExportPath.Text = ResourceStrings.Get("ExportActionDialog.Label.ExportPath");
            lblFormats.Text = ResourceStrings.Get("ExportActionDialog.Label.Formats");
            cbxCurrentVersion.Text = ResourceStrings.Get("ExportActionDialog.Label.CurrentVersion");
        }

        public void LoadView()
        {
            LoadFormats();
        }

        public void SetDatasource(IEnumerable<NamedString> dataSource)
        {
            txtExportPath.SetDataSource(dataSource);
        }

        private void AddFormat(ContentFileType format)
        {
            // Format is evaluated over the nodes already added, so the initial check state depends
            // only on earlier nodes.
            var node = new TreeNode
            {
                Text = ResourceStrings.Get("ContentFileType." + format),
                Tag = format,
                Checked = Format.HasFlag(format),
            };

            cbxFormats.TreeView.Nodes.Add(node);
        }

        private void LoadFormats()
        {
            AddFormat(ContentFileType.Original);
            AddFormat(ContentFileType.PDF);
            AddFormat(ContentFileType.PDFWithAnnotations);
            AddFormat(ContentFileType.MetadataCSV);
            AddFormat(ContentFileType.MetadataTxt);
            AddFormat(ContentFileType.MetadataXML);
            AddFormat(ContentFileType.TorviviaLink);

            // Checkboxes and the AfterCheck handler are enabled only after all nodes exist, so
            // building the list triggers no text updates.
            SetFormatText(Format);

            cbxFormats.TreeView.CheckBoxes = true;
            cbxFormats.TreeView.AfterCheck += AttachementTreeViewOnAfterCheck;
        }

        private void AttachementTreeViewOnAfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only user clicks or keys refresh the text; programmatic changes through the Format
            // setter call SetFormatText themselves.
            if (e.Action != TreeViewAction.ByKeyboard && e.Action != TreeViewAction.ByMouse)
            {
                return;
            }
            SetFormatText(Format);
        }

        private void SetFormatText(ContentFileType formats)
        {
            // Translates each flag returned by ToFlags through ResourceStrings and joins the names
            // with commas; an empty selection gives an empty text.
            cbxFormats.Text = string.Join(", ", formats.ToFlags().Select(format => ResourceStrings.Get("ContentFileType." + format))).Trim();
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // On failed validation DialogResult stays unset, so the dialog remains open for
            // correction.
            if (_controller.ValidateInput())
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
