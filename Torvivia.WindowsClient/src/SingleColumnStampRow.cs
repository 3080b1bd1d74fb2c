using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarleVia;
using ZALVITRO.FormsUtilities.Controls;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Stamp row with one text; fields of the group can be inserted into it.
    /// </summary>
    public sealed class SingleColumnStampRow : VisualStampRow
    {
        private readonly TorviviaVisualStampSingleColumnRowDef _rowDef;
        private TextBoxWithDataSource textBox;

        public SingleColumnStampRow(IContainer container, VisualStampDesigner stampDesigner, TorviviaVisualStampSingleColumnRowDef rowDef)
            : base(container, stampDesigner, rowDef.Font, rowDef.Color)
        {
            _rowDef = rowDef;
            textBox = StampRowTextBox.Create(controlsPanel, stampDesigner, 0, 1, ReplaceIdMakros(rowDef.Text));
            textBox.Enter += (s, e) => Selected = true;
        }

        protected override TorviviaVisualStampRowDef StampRowDef
        {
            get { return _rowDef; }
        }

        internal override TorviviaVisualStampRowDef GetStampRowDef()
        {
            _rowDef.Text = ReplaceNamedMakros(textBox.Value);
            return _rowDef;
        }
    }

    internal static class StampRowTextBox
    {
        /// <summary>
        /// Places text box number <paramref name="column"/> of <paramref name="columns"/> side by
        /// side in the row's panel, offering the designer's fields.
        /// </summary>
        internal static TextBoxWithDataSource Create(Panel panel, VisualStampDesigner stampDesigner, int column, int columns, string text)
        {
            var textBox = new TextBoxWithDataSource
            {
                MinimumSize = new Size(40, 21),
                TabIndex = column,
            };
            textBox.SetDataSource(stampDesigner.PropertyDefinitions.Select(pd => pd.ToNamedString()).ToArray());
            textBox.Value = text ?? string.Empty;
            panel.Controls.Add(textBox);
            // The columns share the panel's width and follow it.
            EventHandler place = (s, e) =>
            {
                const int margin = 3;
                var width = (panel.Width - margin * (columns + 1)) / columns;
                textBox.SetBounds(margin + column * (width + margin), 6, width, 21);
            };
            place(panel, EventArgs.Empty);
            panel.Resize += place;
            return textBox;
        }
    }
}
