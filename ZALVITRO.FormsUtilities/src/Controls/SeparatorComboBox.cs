using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities.Controls
{
    /// <summary>
    /// Combo box that draws separator lines between groups of items.
    /// </summary>
    [PublicAPI]
    public class SeparatorComboBox : ComboBox
    {
        private readonly List<int> _separatorsBefore = new List<int>();

        public SeparatorComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Marks a separator at the index in the whole list of values and separators; it is drawn
        /// above the next value added.
        /// </summary>
        public void SetSeparator(int index)
        {
            _separatorsBefore.Add(index - _separatorsBefore.Count);
        }

        public void AddValue(object value)
        {
            Items.Add(value);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                // Only in the drop-down list, not in the edit part of the box.
                if ((e.State & DrawItemState.ComboBoxEdit) == 0 && _separatorsBefore.Contains(e.Index))
                    e.Graphics.DrawLine(SystemPens.GrayText, e.Bounds.Left, e.Bounds.Top, e.Bounds.Right, e.Bounds.Top);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
