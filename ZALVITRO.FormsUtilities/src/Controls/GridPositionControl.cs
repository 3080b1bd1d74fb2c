/*
 * Draws a grid of cells, highlights the one at GridPosition and moves that position to the cell
 * the user clicks. Painting gets each cell's rectangle from GetCell, and the click handler maps
 * the mouse point back to a column and row using the same counts. Every setter invalidates, so a
 * change of counts, margin or position repaints the whole grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities.Controls
{
    /// <summary>
    /// A grid of GridColumns x GridRows cells in which the user picks one cell by clicking;
    /// GridPosition is its column (X) and row (Y).
    /// </summary>
    [PublicAPI]
    public class GridPositionControl : Control
    {
        private int _gridColumns = 3, _gridRows = 3;
        private Padding _gridMargin;
        private Point _gridPosition;

        public GridPositionControl()
        {
            // Double buffering with all painting in WM_PAINT avoids flicker, and ResizeRedraw
            // repaints on every resize because the cell sizes depend on the client size.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        [Category("Layout"), DefaultValue(3)]
        public int GridColumns
        {
            get { return _gridColumns; }
            set
            {
                // Zero is refused because GetCell divides the client width by this count.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("value", value, "value must be greater than zero");
                _gridColumns = value;
                Invalidate();
            }
        }

        [Category("Layout"), DefaultValue(3)]
        public int GridRows
        {
            get { return _gridRows; }
            set
            {
                // Zero is refused because GetCell divides the client height by this count.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("value", value, "value must be greater than zero");
                _gridRows = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The space around each cell.
        /// </summary>
        [Category("Layout")]
        public Padding GridMargin
        {
            get { return _gridMargin; }
            set
            {
                _gridMargin = value;
                Invalidate();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Point GridPosition
        {
            get { return _gridPosition; }
            set
            {
                // Not checked against the grid: a position outside it highlights no cell.
                _gridPosition = value;
                Invalidate();
            }
        }

        private Rectangle GetCell(int column, int row)
        {
            // Integer division: with a width of 100 and 3 columns each cell is 33 pixels, at 0, 33
            // and 66, and the last pixel column stays empty. The margin is then taken from inside
            // each cell, so a margin of 2 all round gives cell 1 the rectangle X 35, width 29.
            var width = ClientSize.Width / _gridColumns;
            var height = ClientSize.Height / _gridRows;
            return new Rectangle(column * width + _gridMargin.Left, row * height + _gridMargin.Top,
                                 width - _gridMargin.Horizontal, height - _gridMargin.Vertical);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (var row = 0; row < _gridRows; row++)
            {
                for (var column = 0; column < _gridColumns; column++)
                {
                    var cell = GetCell(column, row);
                    if (column == _gridPosition.X && row == _gridPosition.Y)
                        e.Graphics.FillRectangle(SystemBrushes.Highlight, cell);
                    // DrawRectangle covers one pixel more than its width and height, so the minus
                    // one keeps the outline inside the cell, drawn over the fill.
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Scales the pixel into the grid: at x 50 of a width of 100 with 3 columns, 150 / 100
            // gives column 1. Math.Max keeps a zero client size from dividing by zero.
            var column = e.X * _gridColumns / Math.Max(1, ClientSize.Width);
            var row = e.Y * _gridRows / Math.Max(1, ClientSize.Height);
            // Points at or past the right or bottom edge give an index equal to the count or more
            // and are ignored.
            if (column < _gridColumns && row < _gridRows)
                GridPosition = new Point(column, row);
        }
    }
}
