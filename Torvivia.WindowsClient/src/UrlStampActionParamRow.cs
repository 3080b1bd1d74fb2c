/*
 * Edits one name/value pair of a URL stamp action as two text boxes inside the inherited controls
 * panel. The constructor builds the boxes, offers the designer's property definitions as
 * insertable values and loads an existing parameter, passing its value through
 * VisualStampRowBase.ReplaceIdMakros for display. GetParam reverses this with ReplaceNamedMakros
 * when the row is read back.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities.Controls;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// One parameter of a URL stamp action in the <see cref="StampActionDesigner"/>: its name and its
    /// value, into which fields of the group can be inserted.
    /// </summary>
    public sealed class UrlStampActionParamRow : VisualActionRow
    {
        private TextBox nameTextBox;
        private TextBoxWithDataSource valueTextBox;

        public UrlStampActionParamRow(IContainer container, StampActionDesigner stampDesigner, [CanBeNull] UrlStampActionParam parameter)
            : base(container, stampDesigner)
        {
            InitializeControls();
            // Offers each of the designer's property definitions as a named string. This must
            // follow InitializeControls, which creates the box.
            valueTextBox.SetDataSource(stampDesigner.PropertyDefinitions.Select(pd => pd.ToNamedString()).ToArray());
            if (parameter != null)
            {
                nameTextBox.Text = parameter.Name;
                valueTextBox.Value = VisualStampRowBase.ReplaceIdMakros(parameter.Value);
            }
        }

        /// <summary>
        /// The parameter of this row with its field placeholders in id form, or null when name and
        /// value are empty.
        /// </summary>
        [CanBeNull]
        internal UrlStampActionParam GetParam()
        {
            var name = nameTextBox.Text.Trim();
            // Only the name is trimmed and the value keeps its spaces; a null value counts as
            // empty.
            var value = ReplaceNamedMakros(valueTextBox.Value ?? string.Empty);
            // Whitespace alone counts as empty. Name "  " with value " " gives null, while name ""
            // with value " x " still gives a parameter.
            if (name.Length == 0 && value.Trim().Length == 0)
                return null;
            return new UrlStampActionParam { Name = name, Value = value };
        }

        internal void FocusName()
        {
            nameTextBox.Focus();
        }

        private void InitializeControls()
        {
            nameTextBox = new TextBox();
            valueTextBox = new TextBoxWithDataSource();
            controlsPanel.SuspendLayout();
            // 
            // nameTextBox
            // 
            nameTextBox.Location = new Point(3, 6);
            nameTextBox.Name = "nameTextBox";
            nameTextBox.Size = new Size(140, 21);
            nameTextBox.TabIndex = 0;
            // Focusing either box sets the inherited Selected flag, so clicking into a row selects
            // it.
            nameTextBox.Enter += (s, e) => Selected = true;
            // 
            // valueTextBox
            // 
            valueTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            valueTextBox.Location = new Point(149, 6);
            valueTextBox.MinimumSize = new Size(40, 21);
            valueTextBox.Name = "valueTextBox";
            // The box starts 3 pixels right of the name box and leaves 3 pixels at the right edge.
            // A 400-pixel panel gives width 248, ending at 397, and the right anchor keeps that
            // gap on resize.
            valueTextBox.Size = new Size(controlsPanel.Width - 152, 21);
            valueTextBox.TabIndex = 1;
            valueTextBox.Value = "";
            valueTextBox.Enter += (s, e) => Selected = true;

            controlsPanel.Controls.Add(nameTextBox);
            controlsPanel.Controls.Add(valueTextBox);
            controlsPanel.ResumeLayout(false);
            controlsPanel.PerformLayout();
        }
    }
}
