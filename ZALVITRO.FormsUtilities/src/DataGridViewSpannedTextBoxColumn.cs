using System;
using System.Drawing;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities
{
    /// <summary>
    /// A cell that may cover the cells below it in its column.
    /// </summary>
    public interface ISpannedCell
    {
        /// <summary>
        /// The number of rows the cell covers, its own included (1 = no span).
        /// </summary>
        int RowSpan { get; set; }
    }

    /// <summary>
    /// Text box column whose cells can span rows: a spanning cell is drawn once over all rows it
    /// covers, e.g. one year cell beside the versions of that year.
    /// </summary>
    [PublicAPI]
    public class DataGridViewSpannedTextBoxColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewSpannedTextBoxColumn()
        {
            CellTemplate = new DataGridViewSpannedTextBoxCell();
        }
    }

    [PublicAPI]
    public class DataGridViewSpannedTextBoxCell : DataGridViewTextBoxCell, ISpannedCell
    {
        private int _rowSpan = 1;

        public int RowSpan
        {
            get { return _rowSpan; }
            set
            {
                if (value < 1)
                    throw new ArgumentOutOfRangeException("value", value, "value must be at least 1");
                _rowSpan = value;
                if (DataGridView != null && ColumnIndex >= 0)
                    DataGridView.InvalidateColumn(ColumnIndex);
            }
        }

        public override object Clone()
        {
            var clone = (DataGridViewSpannedTextBoxCell)base.Clone();
            clone._rowSpan = _rowSpan;
            return clone;
        }

        /// <summary>
        /// The cell whose span covers the row: this cell, or one above it in the column.
        /// </summary>
        private DataGridViewSpannedTextBoxCell GetOwner(int rowIndex)
        {
            for (var row = rowIndex - 1; row >= 0; row--)
            {
                var cell = DataGridView.Rows[row].Cells[ColumnIndex] as DataGridViewSpannedTextBoxCell;
                if (cell != null && row + cell._rowSpan > rowIndex)
                    return cell;
            }
            return this;
        }

        /// <summary>
        /// Each covered row paints its slice of the owner cell drawn over the whole span, so the
        /// text and borders appear once for the span.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value,
                                      object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                      DataGridViewPaintParts paintParts)
        {
            if (DataGridView == null || rowIndex < 0)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }

            var owner = GetOwner(rowIndex);
            var ownerRow = owner == this ? rowIndex : owner.RowIndex;
            var rows = DataGridView.Rows;
            var top = cellBounds.Top;
            for (var row = ownerRow; row < rowIndex; row++)
                top -= rows[row].Height;
            var height = 0;
            for (var row = ownerRow; row < Math.Min(ownerRow + owner._rowSpan, rows.Count); row++)
                height += rows[row].Height;
            var spanBounds = new Rectangle(cellBounds.X, top, cellBounds.Width, height);

            var state = graphics.Save();
            try
            {
                graphics.IntersectClip(cellBounds);
                if (owner == this)
                    base.Paint(graphics, clipBounds, spanBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                else
                    owner.Paint(graphics, clipBounds, spanBounds, ownerRow, cellState, owner.Value, owner.FormattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
            finally
            {
                graphics.Restore(state);
            }
        }
    }
}
