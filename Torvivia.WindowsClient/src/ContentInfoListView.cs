using System;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Borderless one-column list of contents as used on the dashboard. It reports a changed
    /// selection once per change (not once per item), a click on the already selected item, and
    /// the Delete key.
    /// </summary>
    public sealed class ContentInfoListView : ListView
    {
        private bool _selectionChangePending;
        private ListViewItem _itemSelectedAtMouseDown;

        /// <summary>
        /// Raised once after the selected items changed.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Raised when the user clicks the item that was already selected.
        /// </summary>
        public event EventHandler ReClickAtSelectedItem;

        public event EventHandler DeleteKeyPressed;

        public ContentInfoListView()
        {
            Dock = DockStyle.Fill;
            BorderStyle = BorderStyle.None;
            View = View.Details;
            HeaderStyle = ColumnHeaderStyle.None;
            FullRowSelect = true;
            MultiSelect = false;
            HideSelection = false;
            // Details view needs a column for the names; FillContentListView sizes it.
            Columns.Add(string.Empty);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // Deselecting the old and selecting the new item raise two events; they are folded
            // into one SelectionChanged once the message queue is idle.
            if (_selectionChangePending || !IsHandleCreated)
                return;
            _selectionChangePending = true;
            BeginInvoke(new Action(() =>
            {
                _selectionChangePending = false;
                var handler = SelectionChanged;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var item = GetItemAt(e.X, e.Y);
            _itemSelectedAtMouseDown = item != null && item.Selected ? item : null;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var item = GetItemAt(e.X, e.Y);
            if (e.Button == MouseButtons.Left && item != null && ReferenceEquals(item, _itemSelectedAtMouseDown))
            {
                var handler = ReClickAtSelectedItem;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
            _itemSelectedAtMouseDown = null;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Delete)
            {
                var handler = DeleteKeyPressed;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
        }
    }
}
