using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Editor for a tree of entries, such as the values of a selection field. The main designer
    /// (the one that is its own <see cref="MainDesignerControl"/>) scrolls and holds the top-level
    /// entries as rows; every entry (<see cref="TreeDesignerSelectionValue"/>) shows its own
    /// controls and holds its sub-entries in indented blocks, which are plain designers again.
    /// One entry of the whole tree is selected; the main designer's
    /// <see cref="TreeDesignerMenuControl"/> is shown beside it.
    /// </summary>
    public class TreeDesignerControl : UserControl
    {
        private readonly IContainer components = new Container();

        /// <summary>
        /// Holds the rows (the child designers), so a row's Parent.Parent is the designer holding
        /// it.
        /// </summary>
        private readonly Panel _rowsPanel = new Panel { Name = "rowsPanel" };

        private readonly List<Control> _contents = new List<Control>();
        private readonly List<TreeDesignerControl> _rows = new List<TreeDesignerControl>();
        private TreeDesignerMenuControl _menuControl;
        private TreeDesignerControl _selectedControl;
        private TreeDesignerControl _mainDesignerControl;

        public TreeDesignerControl()
        {
            ActiveBackColor = Color.SlateGray;
            Controls.Add(_rowsPanel);
        }

        #region Properties

        /// <summary>
        /// The designer the whole tree belongs to; the main designer is its own main designer and
        /// scrolls.
        /// </summary>
        public TreeDesignerControl MainDesignerControl
        {
            get { return _mainDesignerControl; }
            set
            {
                _mainDesignerControl = value;
                if (value == this)
                    AutoScroll = true;
            }
        }

        /// <summary>
        /// The selection field input the main designer edits.
        /// </summary>
        public SelectionValue SelectionValue { get; set; }

        /// <summary>
        /// Back colour of the selected entry; read from the main designer.
        /// </summary>
        public Color ActiveBackColor { get; set; }

        /// <summary>
        /// The child designers, top down.
        /// </summary>
        public TreeDesignerControl[] Childs
        {
            get { return _rows.ToArray(); }
        }

        /// <summary>
        /// Position of this designer among the rows of the designer holding it, or -1.
        /// </summary>
        public int Row
        {
            get
            {
                var container = ContainerDesigner;
                return container == null ? -1 : container._rows.IndexOf(this);
            }
        }

        /// <summary>
        /// The selected entry of the whole tree.
        /// </summary>
        public TreeDesignerControl SelectedControl
        {
            get { return GetParent()._selectedControl; }
        }

        /// <summary>
        /// The menu of the whole tree, shown beside the selected entry.
        /// </summary>
        public TreeDesignerMenuControl MenuControl
        {
            get
            {
                var root = GetParent();
                if (root._menuControl == null)
                {
                    root._menuControl = new TreeDesignerMenuControl(root, root.components) { Visible = false };
                }
                return root._menuControl;
            }
        }

        public bool Selected
        {
            get { return SelectedControl == this; }
            set
            {
                var root = GetParent();
                if (value)
                {
                    var previous = root._selectedControl;
                    root._selectedControl = this;
                    if (previous != null && previous != this)
                        previous.ResetBackColor();
                    BackColor = root.ActiveBackColor;
                    root.PlaceMenu();
                }
                else if (root._selectedControl == this)
                {
                    root._selectedControl = null;
                    ResetBackColor();
                    if (root._menuControl != null)
                        root._menuControl.HideMenu();
                }
            }
        }

        /// <summary>
        /// The designer holding this one as a row.
        /// </summary>
        private TreeDesignerControl ContainerDesigner
        {
            get { return Parent != null ? Parent.Parent as TreeDesignerControl : null; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The topmost designer this one is part of (itself when it is not placed in another).
        /// </summary>
        public TreeDesignerControl GetParent()
        {
            var root = this;
            for (var container = ContainerDesigner; container != null; container = container.ContainerDesigner)
                root = container;
            return root;
        }

        public void AddMenuButton(TreeDesignerMenuControl.TreeDesignerButton button)
        {
            MenuControl.AddButton(button);
        }

        /// <summary>
        /// Adds a control of the entry itself; these are shown above the rows.
        /// </summary>
        public void AddControl(Control control)
        {
            control.Dock = DockStyle.None;
            _contents.Add(control);
            Controls.Add(control);
            control.SizeChanged += PartSizeChanged;
            PerformLayout();
        }

        /// <summary>
        /// Inserts a child designer at the given row (clamped to the rows there are); without a row
        /// it is appended.
        /// </summary>
        public void AddRow(TreeDesignerControl control, int? row = null)
        {
            var index = row.HasValue ? Math.Max(0, Math.Min(row.Value, _rows.Count)) : _rows.Count;
            _rows.Insert(index, control);
            _rowsPanel.Controls.Add(control);
            control.SizeChanged += PartSizeChanged;
            PerformLayout();
        }

        /// <summary>
        /// Removes and disposes a child designer; a control that is no row of this one is left
        /// alone.
        /// </summary>
        public void RemoveControl(TreeDesignerControl control)
        {
            if (Detach(control))
                control.Dispose();
        }

        private bool Detach(TreeDesignerControl control)
        {
            if (!_rows.Remove(control))
                return false;
            control.SizeChanged -= PartSizeChanged;
            _rowsPanel.Controls.Remove(control);
            PerformLayout();
            return true;
        }

        /// <summary>
        /// Moves this entry one step: up or down among its siblings, left out of its block behind
        /// the entry owning the block, or right into the block of the entry above it.
        /// </summary>
        public void MoveControl(bool up, bool left, bool down, bool right)
        {
            var root = GetParent();
            var container = ContainerDesigner;
            if (container == null)
                return;
            var index = container._rows.IndexOf(this);

            if (up || down)
            {
                var newIndex = index + (up ? -1 : 1);
                if (newIndex < 0 || newIndex >= container._rows.Count)
                    return;
                container._rows.RemoveAt(index);
                container._rows.Insert(newIndex, this);
                container.PerformLayout();
            }
            else if (left)
            {
                var owner = container.ContainerDesigner;
                var ownerContainer = owner == null ? null : owner.ContainerDesigner;
                if (ownerContainer == null)
                    return;
                container.Detach(this);
                ownerContainer.AddRow(this, ownerContainer._rows.IndexOf(owner) + 1);
                // An emptied block is dropped.
                if (container._rows.Count == 0)
                    owner.RemoveControl(container);
            }
            else if (right)
            {
                var previous = index > 0 ? container._rows[index - 1] as TreeDesignerSelectionValue : null;
                if (previous == null)
                    return;
                var block = previous._rows.FirstOrDefault(r => !(r is TreeDesignerSelectionValue));
                if (block == null)
                {
                    block = new TreeDesignerControl { Padding = new Padding(previous.Padding.Left + 20, 0, 0, 0) };
                    previous.AddRow(block);
                }
                container.Detach(this);
                block.AddRow(this);
            }
            root.PlaceMenu();
        }

        /// <summary>
        /// Shows the menu at the right end of the selected entry's own controls.
        /// </summary>
        private void PlaceMenu()
        {
            var selected = _selectedControl;
            if (selected == null || selected == this || selected.IsDisposed)
                return;
            var menu = MenuControl;
            var top = selected.Padding.Top + selected._contents.Sum(c => c.Height);
            menu.ShowMenu(selected.PointToScreen(new Point(Math.Max(0, selected.Width - menu.Width), top)));
        }

        private void PartSizeChanged(object sender, EventArgs e)
        {
            PerformLayout();
        }

        private int ContentHeight()
        {
            return Padding.Vertical + _contents.Sum(c => c.Height) + _rows.Sum(r => r.Height);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            return new Size(Width, ContentHeight());
        }

        /// <summary>
        /// Stacks the entry's controls and then the rows, each as wide as the designer less its
        /// padding; a designer in another one takes the height of its parts, the main designer
        /// scrolls them.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            var x = Padding.Left;
            var y = Padding.Top + (AutoScroll ? AutoScrollPosition.Y : 0);
            var width = Math.Max(0, ClientSize.Width - Padding.Horizontal);
            foreach (var content in _contents)
            {
                content.SetBounds(x, y, width, content.Height);
                y += content.Height;
            }
            var rowsHeight = 0;
            foreach (var row in _rows)
            {
                row.SetBounds(0, rowsHeight, width, row.Height);
                rowsHeight += row.Height;
            }
            _rowsPanel.SetBounds(x, y, width, rowsHeight);

            if (AutoScroll)
            {
                AutoScrollMinSize = new Size(0, ContentHeight());
                if (_menuControl != null && _menuControl.Visible)
                    PlaceMenu();
            }
            else if (Height != ContentHeight())
                Height = ContentHeight();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }
}
