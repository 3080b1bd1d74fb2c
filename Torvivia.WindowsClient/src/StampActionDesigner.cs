using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarleVia;
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Designer of the parameters of a URL stamp action: one row per parameter (name and value,
    /// the value may hold field placeholders), with a row menu to add a row below the selected one
    /// or remove it.
    /// </summary>
    public class StampActionDesigner : UserControl
    {
        /// <summary>
        /// The fields of the group a parameter value may refer to.
        /// </summary>
        internal IList<PropertyDefinition> PropertyDefinitions
        {
            get { return Array.AsReadOnly(_propertyDefinitions); }
        }

        public StampActionDesigner()
        {
            InitializeComponent();
            _propertyDefinitions = Empty<PropertyDefinition>.Array;
        }

        /// <summary>
        /// Loads the fields of the group that stamp actions may refer to.
        /// </summary>
        internal void LoadPropDefs(Guid groupId)
        {
            var response = ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(new GetPropertyDefinitionsArg
            {
                Filter = new GetPropertyDefinitionsFilter
                {
                    GroupIds = groupId.WrapInArray(),
                    ContentTypeFilter = ContentType.Content,
                    SourceFilter = PropDefSourceType.All,
                    TypeFilter = PropDefType.All,
                    ReferencableFromStampActionsAndVisualStampRowsFilter = true,
                }
            });

            if (response.Result != GetPropertyDefinitionsResult.Successfully || response.Definitions == null)
            {
                TorviviaMessageBox.ShowError("ErrorMessage.ErrorGettingPropertyDefinitions", true);
                return;
            }

            Array.Sort(response.Definitions, VisualStampDesigner.PropDefComparer);
            _propertyDefinitions = response.Definitions;
        }

        /// <summary>
        /// Shows one row per parameter; without parameters one empty row.
        /// </summary>
        internal void ProvideParams(UrlStampActionParam[] parameters)
        {
            HideMenu();
            foreach (Control row in actionLinesPanel.Controls.Cast<Control>().ToArray())
                row.Dispose();
            actionLinesPanel.Controls.Clear();

            if (parameters.IsNullOrEmpty())
                actionLinesPanel.Controls.Add(new UrlStampActionParamRow(components, this, null));
            else
                foreach (var parameter in parameters)
                    actionLinesPanel.Controls.Add(new UrlStampActionParamRow(components, this, parameter));
        }

        /// <summary>
        /// The parameters of the rows top down; rows without name and value are left out.
        /// </summary>
        internal UrlStampActionParam[] GetParams()
        {
            return actionLinesPanel.Controls.Cast<UrlStampActionParamRow>()
                                   .Select(row => row.GetParam())
                                   .Where(parameter => parameter != null)
                                   .ToArray();
        }

        /// <summary>
        /// Shows the row menu below the given row (location in screen coordinates).
        /// </summary>
        internal void ShowMenu(VisualActionRowBase actionRow, Point location)
        {
            // Opening the menu on another row deselects the previous one.
            if (_activeActionRow != null && _activeActionRow != actionRow)
                _activeActionRow.Selected = false;
            _activeActionRow = actionRow;
            // With one row left, Remove is hidden, so there is always a row to type into.
            stampActionsRowMenuControl.RemoveButtonVisible = actionLinesPanel.Controls.Count > 1;
            stampActionsRowMenuControl.Location = stampActionsRowMenuControl.Parent.PointToClient(location);
            stampActionsRowMenuControl.BringToFront();
            stampActionsRowMenuControl.Visible = true;
        }

        private void HideMenu()
        {
            if (_activeActionRow != null)
                _activeActionRow.Selected = false;
            _activeActionRow = null;
            stampActionsRowMenuControl.Visible = false;
        }

        private void StampActionsRowMenuControlAppendDouble(object sender, EventArgs e)
        {
            var newRow = new UrlStampActionParamRow(components, this, null);
            actionLinesPanel.Controls.Add(newRow);
            // Add puts the row last; it is moved just below the active row.
            actionLinesPanel.Controls.SetChildIndex(newRow, actionLinesPanel.Controls.GetChildIndex(_activeActionRow) + 1);
            HideMenu();
            newRow.FocusName();
        }

        private void StampActionsRowMenuControlRemove(object sender, EventArgs e)
        {
            var row = _activeActionRow;
            HideMenu();
            actionLinesPanel.Controls.Remove(row);
            row.Dispose();
        }

        private void StampActionDesignerSizeChanged(object sender, EventArgs e)
        {
            foreach (Control row in actionLinesPanel.Controls)
                row.Width = Width - Padding.Horizontal;
        }

        private void StampActionDesignerLeave(object sender, EventArgs e)
        {
            HideMenu();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The row whose menu is open.
        /// </summary>
        private VisualActionRowBase _activeActionRow;

        private PropertyDefinition[] _propertyDefinitions;

        #region Designer generated code

        private IContainer components;

        /// <summary>
        /// The flow is top-down, so the child index is the parameter's position.
        /// </summary>
        private FlowLayoutPanel actionLinesPanel;

        private StampActionsRowMenuControl stampActionsRowMenuControl;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.stampActionsRowMenuControl = new Torvivia.WindowsClient.StampActionsRowMenuControl(this.components);
            this.actionLinesPanel = new System.Windows.Forms.FlowLayoutPanel();
            var containerPanel = new ContainerPanel();
            containerPanel.SuspendLayout();
            this.actionLinesPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // containerPanel
            //
            containerPanel.Controls.Add(this.stampActionsRowMenuControl);
            containerPanel.Controls.Add(this.actionLinesPanel);
            containerPanel.Name = "containerPanel";
            containerPanel.TabIndex = 0;
            containerPanel.Click += StampActionDesignerLeave;
            //
            // stampActionsRowMenuControl
            //
            this.stampActionsRowMenuControl.Location = new System.Drawing.Point(0, 3);
            this.stampActionsRowMenuControl.Name = "stampActionsRowMenuControl";
            this.stampActionsRowMenuControl.TabIndex = 1;
            this.stampActionsRowMenuControl.Visible = false;
            this.stampActionsRowMenuControl.AppendDouble += StampActionsRowMenuControlAppendDouble;
            this.stampActionsRowMenuControl.Remove += StampActionsRowMenuControlRemove;
            //
            // actionLinesPanel
            //
            this.actionLinesPanel.AutoSize = true;
            this.actionLinesPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.actionLinesPanel.FlowDirection = FlowDirection.TopDown;
            this.actionLinesPanel.WrapContents = false;
            this.actionLinesPanel.Location = new System.Drawing.Point(0, 0);
            this.actionLinesPanel.Margin = new System.Windows.Forms.Padding(0);
            this.actionLinesPanel.Name = "actionLinesPanel";
            this.actionLinesPanel.Size = new System.Drawing.Size(400, 1);
            this.actionLinesPanel.TabIndex = 0;
            this.actionLinesPanel.Click += StampActionDesignerLeave;
            //
            // StampActionDesigner
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(containerPanel);
            this.Name = "StampActionDesigner";
            this.Size = new System.Drawing.Size(400, 200);
            this.SizeChanged += new System.EventHandler(this.StampActionDesignerSizeChanged);
            this.Click += StampActionDesignerLeave;
            this.Leave += new System.EventHandler(this.StampActionDesignerLeave);
            containerPanel.ResumeLayout(false);
            containerPanel.PerformLayout();
            this.actionLinesPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
