/*
 * Shows a stamp row as two side-by-side text boxes filled from a row definition, and writes their
 * edited text back into that same definition when asked. Stored texts pass through ReplaceIdMakros
 * before display and through ReplaceNamedMakros when read back out.
 */
using System.ComponentModel;
using GarleVia;
using ZALVITRO.FormsUtilities.Controls;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Stamp row with two texts side by side; fields of the group can be inserted into both.
    /// </summary>
    public sealed class DoubleColumnStampRow : VisualStampRow
    {
        private readonly TorviviaVisualStampDoubleColumnRowDef _rowDef;
        private TextBoxWithDataSource textBox1;
        private TextBoxWithDataSource textBox2;

        public DoubleColumnStampRow(IContainer container, VisualStampDesigner stampDesigner, TorviviaVisualStampDoubleColumnRowDef rowDef)
            : base(container, stampDesigner, rowDef.Font, rowDef.Color)
        {
            _rowDef = rowDef;
            textBox1 = StampRowTextBox.Create(controlsPanel, stampDesigner, 0, 2, ReplaceIdMakros(rowDef.Text));
            textBox2 = StampRowTextBox.Create(controlsPanel, stampDesigner, 1, 2, ReplaceIdMakros(rowDef.Text2));
            // Focusing either box marks the whole row as selected.
            textBox1.Enter += (s, e) => Selected = true;
            textBox2.Enter += (s, e) => Selected = true;
        }

        protected override TorviviaVisualStampRowDef StampRowDef
        {
            get { return _rowDef; }
        }

        internal override TorviviaVisualStampRowDef GetStampRowDef()
        {
            // This changes and returns the definition object given to the constructor rather than
            // a copy, so anyone else holding that rowDef sees the new texts too.
            _rowDef.Text = ReplaceNamedMakros(textBox1.Value);
            _rowDef.Text2 = ReplaceNamedMakros(textBox2.Value);
            return _rowDef;
        }
    }
}
