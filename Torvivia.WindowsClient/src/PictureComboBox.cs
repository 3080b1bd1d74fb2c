/*
 * Shows only the selected item's picture, centred in a small focusable control. Every item, with
 * its picture, text and tooltip, is listed in a context menu that opens below the control on a
 * click or on Space, Return, Down or Alt+Up. A menu entry goes through Select, which stores the
 * item, checks the matching entry by reference, sets the tooltip, repaints and raises
 * SelectedItemChanged with the item's Tag. The constructor's initial selection uses
 * SetSelectedItem directly, so no event is raised for it. The preferred size follows the selected
 * picture plus padding.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Combo box that shows only the picture of the selected item; a click (or Space, Return, Down)
    /// opens a drop-down with picture and text of every item.
    /// </summary>
    public sealed class PictureComboBox<T> : Control
    {
        /// <summary>
        /// Carries the chosen item's Tag, not the item itself.
        /// </summary>
        public sealed class SelectedItemChangedEventArgs : EventArgs
        {
            public SelectedItemChangedEventArgs(T selectedItem)
            {
                SelectedItem = selectedItem;
            }

            public T SelectedItem { get; private set; }
        }

        /// <summary>
        /// Space on each side of the picture. A 32 by 32 picture gives a preferred size of 40 by
        /// 40.
        /// </summary>
        private const int PicturePadding = 4;

        private readonly PictureComboBoxItem<T>[] _items;
        private readonly ContextMenuStrip _dropDown = new ContextMenuStrip();
        private readonly ToolTip _toolTip = new ToolTip();
        /// <summary>
        /// Stays null until a selection is made, for example when the constructor gets an index
        /// outside the items.
        /// </summary>
        private PictureComboBoxItem<T> _selectedItem;

        public event EventHandler<SelectedItemChangedEventArgs> SelectedItemChanged;

        public PictureComboBox([NotNull] PictureComboBoxItem<T>[] items, int selectedIndex)
        {
            _items = items;
            // Selectable and TabStop let the control take keyboard focus. The painting styles
            // leave all drawing to OnPaint, double-buffered.
            SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            TabStop = true;
            UseFocusedBackColor = true;
            Cursor = Cursors.Hand;

            foreach (var item in items)
            {
                // Each menu entry's click handler gets its own copy of the item.
                var pictureItem = item;
                // Tag holds the item so SetSelectedItem can find the entry to check by reference.
                var menuItem = new ToolStripMenuItem(item.Text, item.Image) { ToolTipText = item.ToolTip, Tag = item };
                // Goes through Select, so picking from the menu raises SelectedItemChanged.
                menuItem.Click += (s, e) => Select(pictureItem);
                _dropDown.Items.Add(menuItem);
            }

            // An index outside the items leaves the box without a selection.
            if (selectedIndex >= 0 && selectedIndex < items.Length)
                SetSelectedItem(items[selectedIndex]);

            // Sized after the selection so it fits the selected picture. With no selection or no
            // picture it is 24 by 24.
            Size = GetPreferredSize(Size.Empty);
        }

        /// <summary>
        /// When set, the box takes the highlight colour while it has the focus.
        /// </summary>
        public bool UseFocusedBackColor { get; set; }

        [CanBeNull]
        public PictureComboBoxItem<T> SelectedItem
        {
            get { return _selectedItem; }
        }

        /// <summary>
        /// Shows the given item, which need not be one of the drop-down items, and raises
        /// SelectedItemChanged.
        /// </summary>
        public void Select([NotNull] PictureComboBoxItem<T> item)
        {
            // Unlike the constructor's path, this always raises the event, even when the item is
            // already selected.
            SetSelectedItem(item);
            var handler = SelectedItemChanged;
            if (handler != null)
                handler(this, new SelectedItemChangedEventArgs(item.Tag));
        }

        private void SetSelectedItem(PictureComboBoxItem<T> item)
        {
            _selectedItem = item;
            foreach (ToolStripMenuItem menuItem in _dropDown.Items)
                menuItem.Checked = ReferenceEquals(menuItem.Tag, item);
            _toolTip.SetToolTip(this, item.ToolTip);
            Invalidate();
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            var image = _selectedItem != null ? _selectedItem.Image : null;
            // Without a picture the size fits a 16 pixel square plus padding: 16 + 2 × 4 = 24 on
            // each side. The proposed size is ignored.
            return image == null
                       ? new Size(16 + 2 * PicturePadding, 16 + 2 * PicturePadding)
                       : new Size(image.Width + 2 * PicturePadding, image.Height + 2 * PicturePadding);
        }

        private void ShowDropDown()
        {
            // With no items the menu does not open.
            if (_items.Length > 0)
                _dropDown.Show(this, 0, Height);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Focus();
            ShowDropDown();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Up and Down count as input keys so they reach OnKeyDown instead of moving the focus
            // to another control.
            return keyData == Keys.Down || keyData == Keys.Up || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Up alone does nothing. Only Alt+Up opens the menu, like Down, Space and Return.
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return || e.KeyCode == Keys.Down || (e.Alt && e.KeyCode == Keys.Up))
            {
                e.Handled = true;
                ShowDropDown();
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Repaints so the focus colour and the focus rectangle follow the focus.
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The highlight fill applies only while focused and when UseFocusedBackColor is set.
            // Otherwise BackColor fills the control.
            var focused = Focused && UseFocusedBackColor;
            using (var brush = new SolidBrush(focused ? SystemColors.Highlight : BackColor))
                e.Graphics.FillRectangle(brush, ClientRectangle);

            var image = _selectedItem != null ? _selectedItem.Image : null;
            if (image != null)
            {
                // Centred, so a box squeezed to the picture's size shows just the picture.
                e.Graphics.DrawImage(image, (Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
            }

            // The focus rectangle is drawn last, over the picture, and only while the system asks
            // for focus cues.
            if (Focused && ShowFocusCues)
                ControlPaint.DrawFocusRectangle(e.Graphics, ClientRectangle);
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The drop-down and tooltip are created by this control and released with it.
                _dropDown.Dispose();
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
