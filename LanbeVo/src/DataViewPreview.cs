/*
 * A FlowLayoutPanel that shows one child control per data row and keeps a multi-item selection
 * over those children. Icon view rows become DataViewItem controls and every other view type
 * becomes a DataViewPreviewItem. Both kinds have their events forwarded to the panel's own
 * handlers. Mouse presses on items, rubber-band drags on the empty area and arrow keys all build a
 * new list of child indices in SelectControl or SelectControls. They hand it to
 * SetSelectedIndices, the one place that repaints selected and deselected colors and raises
 * SelectionChanged. Separately from the selection, a single focused item is tracked, along with
 * the range anchors _selectionStart/_selectionEnd used by Shift navigation.
 */
namespace LanbeVo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;
    using ZALVITRO.FormsUtilities;
    using ZALVITRO.Utilities;
    using JetBrains.ReSharper.Annotations;

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once ClassNeverInstantiated.Global
    public class DataViewPreview : FlowLayoutPanel, IDataView
    {
        /// <summary>
        /// Re-raised from any item's ItemDrag with this panel as sender; only the mouse button is
        /// passed on.
        /// </summary>
        [Category("Action")]
        public event EventHandler<ItemDragEventArgs> ItemDrag;
        [Category("Behavior")]
        public event EventHandler SelectionChanged;
        /// <summary>
        /// Raised by SetSelectedIndices in place of SelectionChanged when the same single item is
        /// selected again.
        /// </summary>
        [Category("Behavior")]
        public event EventHandler ReSelectSelectedItem;
        [Category("Action")]
        public event EventHandler<ScrollEventArgs> MouseScroll;
        /// <summary>
        /// Raised when a press on the panel itself, not on an item, ends without a rubber-band
        /// drag, just before the selection is cleared.
        /// </summary>
        [Category("Action")]
        public event EventHandler ClickedAtEmptyArea;
        [Category("Mouse")]
        public event EventHandler<DataViewItemMouseClickEventArgs<IDataViewItem>> ItemMouseDoubleClick;
        /// <summary>
        /// Positions in Controls of the selected children, in the order they were added to the
        /// selection; null after a clear.
        /// </summary>
        private int[] _selectedIndices;
        /// <summary>
        /// The item currently marked through SetSelected(true); it can differ from the selected
        /// items, e.g. after Ctrl+arrow.
        /// </summary>
        private IDataViewItem _focusedItem;
        private IContainer components;
        /// <summary>
        /// The selection colors are only read when SetSelectedIndices or SetSelectedControl
        /// repaints an item, so changing them does not recolor items already on screen.
        /// </summary>
        private Color _selectedNameColor = SystemColors.HighlightText;
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        [PublicAPI]
        [DefaultValue(typeof(Color), "HighlightText")]
        public Color SelectedNameColor
        {
            get { return _selectedNameColor; }
            set { _selectedNameColor = value; }
        }

        private Color _deselectedNameColor = SystemColors.WindowText;
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        [PublicAPI]
        [DefaultValue(typeof(Color), "WindowText")]
        public Color DeselectedNameColor
        {
            get { return _deselectedNameColor; }
            set { _deselectedNameColor = value; }
        }

        private Color _selectedSortValueColor = SystemColors.HighlightText;
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        [PublicAPI]
        [DefaultValue(typeof(Color), "HighlightText")]
        public Color SelectedSortValueColor
        {
            get { return _selectedSortValueColor; }
            set { _selectedSortValueColor = value; }
        }

        private Color _deselectedSortValueColor = SystemColors.GrayText;
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        [PublicAPI]
        [DefaultValue(typeof(Color), "GrayText")]
        public Color DeselectedSortValueColor
        {
            get { return _deselectedSortValueColor; }
            set { _deselectedSortValueColor = value; }
        }

        private Color _selectedControlColor = SystemColors.Highlight;
        [Category("Appearance")]
        [PublicAPI]
        [DefaultValue(typeof(Color), "Highlight")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color SelectedControlColor
        {
            get { return _selectedControlColor; }
            set { _selectedControlColor = value; }
        }

        /// <summary>
        /// Also used as the starting background of every item created in AddItem.
        /// </summary>
        private Color _deselectedControlColor = SystemColors.Window;
        [Category("Appearance")]
        [PublicAPI]
        [DefaultValue(typeof(Color), "Window")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color DeselectetedControlColor
        {
            get { return _deselectedControlColor; }
            set { _deselectedControlColor = value; }
        }

        /// <summary>
        /// Throws when single-select is on and more than one index is passed. An unchanged
        /// selection returns early. Otherwise it repaints only the items that leave the selection
        /// and paints the new ones. Example: current [1,3], new [3,5]: item 1 gets the deselected
        /// colors, 3 and 5 get the selected colors, and _selectedIndices becomes [3,5].
        /// </summary>
        private void SetSelectedIndices(int[] value)
        {
            int valueLength = value.GetLength();
            if (!_multiSelect && valueLength > 1) throw new ArgumentException("Too much indexes", "value");

            int count;
            bool hasValues = _selectedIndices.HasValues(out count);
            // Same count and same values means nothing changed, so SelectionChanged is not raised;
            // a repeated single selection raises ReSelectSelectedItem instead.
            if (count == valueLength && _selectedIndices.HasSameValues(value))
            {
                if (valueLength == 1) ReSelectSelectedItem.InvokeEvent(this);
                return;
            }

            if (hasValues)
            {
                foreach (int idx in _selectedIndices)
                {
                    // Indices that stay selected are skipped so they are not painted deselected
                    // and then selected again.
                    if (value != null && Array.IndexOf(value, idx) >= 0) continue;

                    var control = GetItem(idx);
                    if (control == null) continue;
                    control.BackColor = DeselectetedControlColor;
                    control.NameColor = DeselectedNameColor;
                    control.SortValueColor = DeselectedSortValueColor;
                }
            }

            // SetSelectedControl both paints each index and acts as the filter, so indices that
            // are out of range or point at a non-item child are dropped from the stored selection.
            _selectedIndices = value != null ? Array.FindAll(value, SetSelectedControl) : null;
            // With no selection, the Shift range anchors fall back to index 0.
            if (_selectedIndices == null) _selectionStart = _selectionEnd = 0;

            SelectionChanged.InvokeEvent(this);
        }

        private bool IndexIsSelected(int index)
        {
            return _selectedIndices.HasValues() && Array.IndexOf(_selectedIndices, index) >= 0;
        }

        /// <summary>
        /// Copy of the selection taken when a Ctrl rubber-band drag starts; Toggle mode in
        /// SelectControls combines the rectangle's items with it.
        /// </summary>
        private readonly List<int> _selectedIndicesAtStartSelection = new List<int>();
        /// <summary>
        /// The first item's size is used for every grid calculation. A preview item reports its
        /// UsedWidth/UsedHeight, and any other item reports TotalSize of the control.
        /// </summary>
        private Size ItemSize
        {
            get
            {
                var control = Controls.OfType<IDataViewItem>().FirstOrDefault() as Control;
                var item = control as DataViewPreviewItem;
                return item != null
                    ? new Size(item.UsedWidth, item.UsedHeight)
                    : (Controls.OfType<IDataViewItem>().FirstOrDefault() as Control).TotalSize();
            }
        }

        private Control FocusedControl
        {
            get
            {
                return _focusedItem as Control;
            }
        }

        private void SetFocused(Control c)
        {
            SetFocused(c as IDataViewItem);
        }

        /// <summary>
        /// Moves the focus marker by calling SetSelected(false) on the old item and
        /// SetSelected(true) on the new one. Passing the current item does nothing, and passing
        /// null only clears the old marker.
        /// </summary>
        private void SetFocused(IDataViewItem control)
        {
            if (_focusedItem == control) return;

            if (_focusedItem != null) _focusedItem.SetSelected(false);
            _focusedItem = control;
            if (_focusedItem != null) _focusedItem.SetSelected(true);
        }

        public DataViewPreview()
        {
            InitializeComponent();
            // Overrides the SystemColors.Window set in InitializeComponent.
            BackColor = Color.Transparent;
            // Double buffering with UserPaint lets the rubber-band rectangle drawn in
            // DataViewPreviewPaint repaint on every mouse move without flicker; ResizeRedraw
            // repaints on resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        #region Properties
        public DataViewColumn SortedColumn { get; set; }

        #endregion

        /// <summary>
        /// ClearRows runs only when disposing, so child handlers are detached and row events
        /// disabled before the base disposes the children; the finalizer's thread leaves the
        /// children alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing) ClearRows();
            base.Dispose(disposing);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DataViewFormatProvider FormatProvider { get; set; }

        /// <summary>
        /// Appends one item for the row, so its index is the previous Controls.Count. Icon rows get
        /// a full-width anchored DataViewItem and other view types a DataViewPreviewItem. Both
        /// start in the deselected color with their row events enabled and the panel's handlers
        /// attached.
        /// </summary>
        public void AddItem(IDataRow rowData, DataViewType viewType)
        {
            if (viewType == DataViewType.Icon)
            {
                DataViewItem item = new DataViewItem(rowData, this)
                                        {
                                            Width = DataViewItemWidth,
                                            Anchor = AnchorStyles.Left | AnchorStyles.Right
                                        };
                AttachEvents(item);
                if (rowData.RowEvents != null) rowData.RowEvents.Enabled = true;
                item.BackColor = DeselectetedControlColor;
                Controls.Add(item);
                return;
            }

            var itemPreview = new DataViewPreviewItem(rowData, this, viewType);
            AttachEvents(itemPreview);
            if (rowData.RowEvents != null) rowData.RowEvents.Enabled = true;
            itemPreview.BackColor = DeselectetedControlColor;
            Controls.Add(itemPreview);
        }

        /// <summary>
        /// Finds the first child whose row has the same RowId and updates it in place. Each child
        /// is cast to IDataViewItem in the foreach, so every child must be an item. An unknown id
        /// changes nothing.
        /// </summary>
        public void UpdateItem(IDataRow item)
        {
            var rowId = item.RowId;
            foreach (IDataViewItem c in Controls)
            {
                if (rowId.Equals(c.Row.RowId))
                {
                    if (item.RowEvents != null) item.RowEvents.Enabled = true;
                    c.Update(item);
                    break;
                }
            }
        }

        public IDataRow GetRowAt(Point screenLocation)
        {
            // GetChildAtPoint needs client coordinates; over empty space or a non-item child the
            // result is null.
            var child = GetChildAtPoint(PointToClient(screenLocation)) as IDataViewItem;
            return child != null ? child.Row : null;
        }

        /// <summary>
        /// Counts every child, whether or not it is scrolled into view.
        /// </summary>
        public int VisibleItemCount
        {
            get { return Controls.Count; }
        }

        /// <summary>
        /// Upper bound used by Down and Right keyboard navigation; nothing in this class assigns
        /// it.
        /// </summary>
        public int MaxItemCount;
        /// <summary>
        /// How many items fit in the client area, with at least one column and one row. Example: a
        /// 500x300 client and 120x100 items give 4 columns and 3 rows, so 12. Returns -1 when the
        /// item size is empty.
        /// </summary>
        public int MaxVisibleItemCount
        {
            get
            {
                Size clientSize = this.ClientSize;
                Size itemSize = this.ItemSize;
                if (itemSize == Size.Empty) return -1;
                int columns = Math.Max(Math.Abs(clientSize.Width / itemSize.Width), 1);
                int rows = Math.Max(Math.Abs(clientSize.Height / itemSize.Height), 1);
                return columns * rows;
            }
        }

        /// <summary>
        /// Rows come back in selection order, not display order, and rows that are not a T are left
        /// out.
        /// </summary>
        public T[] SelectedRows<T>() where T : IDataRow
        {
            if (!_selectedIndices.IsNullOrEmpty())
            {
                return _selectedIndices
                    .Select(idx => Controls[idx])
                    .OfType<IDataViewItem>()
                    .Where(c => c.Row is T)
                    .Select(c => (T) c.Row)
                    .ToArray();
            }
            return Empty<T>.Array;
        }

        public void SelectFirst()
        {
            var firstControl = Controls.OfType<IDataViewItem>().FirstOrDefault() as Control;
            if (firstControl != null) SelectControl(firstControl);
        }

        public void SelectLast()
        {
            var idx = Controls.Count - 1;
            if (idx < 0) return;
            // Nothing is selected when the last child is not an item.
            var lastControl = (Controls[idx] as IDataViewItem) as Control;
            if (lastControl != null) SelectControl(lastControl);
        }

        public void SelectRow(IRowId rowId, bool add = false)
        {
            // Adding to the selection is only allowed when multi-select is on. Because add is
            // passed as both SelectControl flags, the row is added to the selection and never
            // toggled off; without add it replaces the selection.
            add &= _multiSelect;
            foreach (IDataViewItem c in Controls.OfType<IDataViewItem>())
            {
                if (rowId.Equals(c.Row.RowId))
                {
                    SelectControl(c as Control, add, add);
                    break;
                }
            }
        }

        /// <summary>
        /// Removes from the last index down, so the remaining indices stay valid while detaching
        /// and disposing each item. Selection and focus are cleared first so no deselect repaint
        /// touches disposed items.
        /// </summary>
        public void ClearRows()
        {
            SetSelectedIndices(null);
            _focusedItem = null;
            var idx = this.Controls.Count;
            while ((idx -= 1) >= 0)
            {
                Remove(idx);
            }
            Controls.Clear();
        }

        public bool AllowVerticalScroll
        {
            set
            {
                // Write-only; it only switches the panel's AutoScroll.
                this.AutoScroll = value;
            }
        }

        /// <summary>
        /// Columns that fit across the client width, at least 1, and 1 when there is no item to
        /// measure. Example: width 500 with 120-wide items gives 4.
        /// </summary>
        public int ItemsPerRow
        {
            get
            {
                Size clientSize = this.ClientSize;
                Size itemSize = ItemSize;
                return itemSize != Size.Empty ? Math.Max(Math.Abs(clientSize.Width / itemSize.Width), 1) : 1;
            }
        }

        public bool FirstRowSelected
        {
            get
            {
                // True only for a single selection in the top row. Example: with 4 per row,
                // indices 0 to 3 qualify.
                return _selectedIndices.TryGetSingle(out int idx) && idx < ItemsPerRow;
            }
        }

        public bool LastRowSelected
        {
            get
            {
                // Measured against the visible grid capacity, not the number of rows loaded.
                // Example: capacity 12 with 4 per row means any single index above 7.
                return _selectedIndices.TryGetSingle(out int idx) && idx > MaxVisibleItemCount - ItemsPerRow - 1;
            }
        }

        /// <summary>
        /// When false, SetSelectedIndices rejects more than one index and Shift/Ctrl modifiers are
        /// ignored by the mouse and key handlers.
        /// </summary>
        private bool _multiSelect = true;
        public bool MultiSelect
        {
            get { return _multiSelect; }
            set { _multiSelect = value; }
        }
        #region Methods

        #region Attach / Dettach Events
        /// <summary>
        /// Hooks the same panel handlers on either item type. Drags, clicks, key presses and focus
        /// entry on a child are routed to the panel's own On... methods, so they behave as if they
        /// happened on the panel. Any other control type is ignored.
        /// </summary>
        private void AttachEvents(Control c)
        {
            DataViewItem nexDataViewItem = null;
            DataViewPreviewItem previewItem;
            if (c == null || ((previewItem = c as DataViewPreviewItem) == null && (nexDataViewItem = c as DataViewItem) == null))
                return;
            if (previewItem != null)
            {
                previewItem.ItemMouseDown += OnItemMouseDown;
                previewItem.ItemMouseUp += OnItemMouseUp;
                previewItem.ItemDrag += OnItemDrag;
                previewItem.MouseClick += ControlMouseClick;
                previewItem.DragDrop += ControlOnDragDrop;
                previewItem.DragEnter += ControlOnDragEnter;
                previewItem.DragOver += ControlOnDragOver;
                previewItem.MouseDoubleClick += ControlOnMouseDoubleClick;
                previewItem.ItemMouseDoubleClick += ControlOnItemMouseDoubleClick;
                previewItem.PreviewKeyDown += ControlPreviewKeyDown;
                previewItem.Enter += ControlEnter;
                return;
            }
            nexDataViewItem.ItemMouseDown += OnItemMouseDown;
            nexDataViewItem.ItemMouseUp += OnItemMouseUp;
            nexDataViewItem.ItemDrag += OnItemDrag;
            nexDataViewItem.MouseClick += ControlMouseClick;
            nexDataViewItem.DragDrop += ControlOnDragDrop;
            nexDataViewItem.DragEnter += ControlOnDragEnter;
            nexDataViewItem.DragOver += ControlOnDragOver;
            nexDataViewItem.MouseDoubleClick += ControlOnMouseDoubleClick;
            nexDataViewItem.ItemMouseDoubleClick += ControlOnItemMouseDoubleClick;
            nexDataViewItem.PreviewKeyDown += ControlPreviewKeyDown;
            nexDataViewItem.Enter += ControlEnter;
        }

        /// <summary>
        /// Reverse of AttachEvents. It also disables the row's events and calls ReleaseEvents on
        /// the item before its handlers are removed. Objects that are neither item type are
        /// ignored.
        /// </summary>
        private void DettachEvents(IDisposable c)
        {
            DataViewItem dataViewItem = null;
            DataViewPreviewItem previewItem;
            if (c == null || ((previewItem = c as DataViewPreviewItem) == null && (dataViewItem = c as DataViewItem) == null))
                return;
            if (previewItem != null)
            {
                if (previewItem.Row.RowEvents != null) previewItem.Row.RowEvents.Enabled = false;
                previewItem.ReleaseEvents();
                previewItem.ItemMouseDown -= OnItemMouseDown;
                previewItem.ItemMouseUp -= OnItemMouseUp;
                previewItem.ItemDrag -= OnItemDrag;
                previewItem.MouseClick -= ControlMouseClick;
                previewItem.DragDrop -= ControlOnDragDrop;
                previewItem.DragEnter -= ControlOnDragEnter;
                previewItem.DragOver -= ControlOnDragOver;
                previewItem.MouseDoubleClick -= ControlOnMouseDoubleClick;
                previewItem.ItemMouseDoubleClick -= ControlOnItemMouseDoubleClick;
                previewItem.PreviewKeyDown -= ControlPreviewKeyDown;
                previewItem.Enter -= ControlEnter;
                return;
            }
            if (dataViewItem.Row.RowEvents != null) dataViewItem.Row.RowEvents.Enabled = false;
            dataViewItem.ReleaseEvents();
            dataViewItem.ItemMouseDown -= OnItemMouseDown;
            dataViewItem.ItemMouseUp -= OnItemMouseUp;
            dataViewItem.ItemDrag -= OnItemDrag;
            dataViewItem.MouseClick -= ControlMouseClick;
            dataViewItem.DragDrop -= ControlOnDragDrop;
            dataViewItem.DragEnter -= ControlOnDragEnter;
            dataViewItem.DragOver -= ControlOnDragOver;
            dataViewItem.MouseDoubleClick -= ControlOnMouseDoubleClick;
            dataViewItem.ItemMouseDoubleClick -= ControlOnItemMouseDoubleClick;
            dataViewItem.PreviewKeyDown -= ControlPreviewKeyDown;
            dataViewItem.Enter -= ControlEnter;
        }
        #endregion

        #region Control Selection & Highlighting

        /// <summary>
        /// Out-of-range indices are ignored. Handlers are removed before the child leaves Controls,
        /// and the child is disposed only after removal.
        /// </summary>
        private void Remove(int index)
        {
            if (index < 0 || index >= Controls.Count) return;

            var c = Controls[index];
            DettachEvents(c);
            Controls.RemoveAt(index);
            c.Dispose();
        }

        private Control GetControl(int indexOfControl)
        {
            // Returns null rather than throwing for an index off either end, which keyboard
            // navigation relies on.
            return (indexOfControl < 0 || indexOfControl >= Controls.Count) ? null : Controls[indexOfControl];
        }

        private IDataViewItem GetItem(int idx)
        {
            // Also null when the child at that index is not an IDataViewItem.
            return idx >= 0 && idx < Controls.Count ? Controls[idx] as IDataViewItem : null;
        }

        /// <summary>
        /// Paints the selected colors and reports whether the index is a real item. It is used as
        /// the FindAll predicate in SetSelectedIndices, so an index that returns false is dropped
        /// from the selection.
        /// </summary>
        private bool SetSelectedControl(int indexOfControl)
        {
            if (indexOfControl >= 0)
            {
                var control = GetItem(indexOfControl);
                if (control != null)
                {
                    control.BackColor = SelectedControlColor;
                    control.NameColor = SelectedNameColor;
                    control.SortValueColor = SelectedSortValueColor;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Select replaces the selection, Add joins the given items to it, Deselect removes them,
        /// and Toggle combines rectangle items with the snapshot taken at the start of a Ctrl drag.
        /// </summary>
        private enum SelectMode
        {
            Select,
            Add,
            Toggle,
            Deselect
        }

        /// <summary>
        /// Maps the given controls to their indices, dropping any that are not children. It merges
        /// them with the current selection as the mode says and passes the result to
        /// SetSelectedIndices while layout is suspended. Focus moves first when focusControl is
        /// given. With no controls, Select clears the selection, Toggle still runs, and Add and
        /// Deselect change nothing.
        /// </summary>
        private void SelectControls(ICollection<Control> controls, SelectMode add = SelectMode.Select, IDataViewItem focusControl = null)
        {
            using (this.GetLayoutSuspender())
            {
                if (focusControl != null) SetFocused(focusControl);
                if (controls.HasValues(false) || add == SelectMode.Toggle)
                {
                    var indexes = (controls ?? Empty<Control>.Array)
                        .Select(c => this.Controls.IndexOf(c))
                        .Where(idx => idx >= 0);
                    var newList = indexes.ToList();
                    if (add == SelectMode.Deselect)
                    {
                        // Keeps the current selection minus the given indices; with nothing
                        // selected the list is emptied, so the selection is cleared.
                        if (_selectedIndices.HasValues()) newList = Array.FindAll(_selectedIndices, ind => !newList.Contains(ind)).ToList(NullOrEmptyConversion.ToEmpty);
                        else newList.Clear();
                    }
                    else if (add != SelectMode.Select && _selectedIndices.HasValues())
                    {
                        var oldList = _selectedIndices.ToList(NullOrEmptyConversion.NoConversion);
                        switch (add)
                        {
                            case SelectMode.Add:
                                // Existing order is kept and only indices not yet selected are
                                // appended. Example: [2,5] plus [5,7] gives [2,5,7].
                                oldList.AddRange(newList.FindAll(ind => !oldList.Contains(ind)));
                                newList = oldList;
                                break;
                            case SelectMode.Toggle:
                                // Without a snapshot, Toggle leaves the rectangle's indices as the
                                // new selection. Otherwise a copy of the snapshot and the
                                // rectangle indices go through RemoveIntersection with an equality
                                // comparer, and what is left of the copy is appended.
                                if (_selectedIndicesAtStartSelection.Count > 0)
                                {
                                    var intersection = new List<int>(_selectedIndicesAtStartSelection);
                                    CollectionTool.RemoveIntersection(newList, intersection, (i1, i2) => i1 == i2, true);
                                    newList.AddRange(intersection);
                                }
                                break;
                            default:
                                throw new NotSupportedValueException<SelectMode>(add);
                        }
                    }
                    // An empty result becomes null, so SetSelectedIndices treats it as a clear.
                    SetSelectedIndices(newList.ToArray(NullOrEmptyConversion.ToNull));
                }
                else if (add == SelectMode.Select) SetSelectedIndices(null);
            }
        }

        /// <summary>
        /// A control that is not a child, including null, clears the selection unless multiSelect
        /// is set. With multiSelect and an existing selection, add=true appends the index if
        /// absent. Add=false toggles it: Remove succeeds when present, otherwise the index is
        /// added. Example: [2,5] toggling 5 gives [2]; toggling 7 gives [2,5,7]. Otherwise the item
        /// becomes the only selection.
        /// </summary>
        private void SelectControl(Control c, bool multiSelect = false, bool add = false)
        {
            using (this.GetLayoutSuspender())
            {
                int indexOfControl = Controls.IndexOf(c);
                if (indexOfControl >= 0)
                {
                    SetFocused(c);
                    if (multiSelect && _selectedIndices.HasValues())
                    {
                        var indices = new List<int>(_selectedIndices);
                        if (add ? !indices.Contains(indexOfControl) : !indices.Remove(indexOfControl)) indices.Add(indexOfControl);
                        SetSelectedIndices(indices.ToArray());
                    }
                    else SetSelectedIndices(indexOfControl.WrapInArray());
                    // The clicked index becomes both Shift anchors, even when it was just toggled
                    // off.
                    _selectionEnd = _selectionStart = indexOfControl;
                }
                else if (!multiSelect) SetSelectedIndices(null);
            }
        }

        /// <summary>
        /// Arrow-key movement on a grid of ItemsPerRow columns; at an edge the target stays on the
        /// current item. Example with 4 per row from index 7: Left gives 6, Up gives 3, Down gives
        /// 11 if MaxItemCount is above 11. Right stays at 7 because 8 starts a new row. The focused
        /// item is the starting point, then any child that has keyboard focus.
        /// </summary>
        private void FocusNextControl(bool up, bool down, bool left, bool right)
        {
            var keys = Control.ModifierKeys;
            // Alt+arrow is left to other handlers; without multi-select, Shift and Ctrl are
            // treated as absent.
            if (keys.HasFlag(Keys.Alt)) return;
            if (!_multiSelect) keys = Keys.None;
            var c = FocusedControl ?? (Control)Controls.OfType<DataViewItem>().FirstOrDefault(uc => uc.Focused) ?? Controls.OfType<DataViewPreviewItem>().FirstOrDefault(item => item.Focused);
            if (c == null) return;
            int index = 0;
            int currentIndex = Controls.IndexOf(c);
            if (up)
            {
                index = currentIndex - ItemsPerRow;
                if (index < 0) index = currentIndex;
            }
            else if (down)
            {
                index = currentIndex + ItemsPerRow;
                if (index >= MaxItemCount) index = currentIndex;
            }
            else if (left)
            {
                index = currentIndex - 1;
                if (currentIndex % ItemsPerRow == 0 || index < 0) index = currentIndex;
            }
            else if (right)
            {
                index = currentIndex + 1;
                if (index % ItemsPerRow == 0 || index >= MaxItemCount) index = currentIndex;
            }

            // Shift grows or shrinks the range between the anchors toward the target and replaces
            // the selection with it. Example: anchors 4..4, Shift+Right to 5 gives 4..5.
            // Shift+Left back to 4 then collapses the range to 4..4 because the start anchor
            // equals the target.
            if (keys.HasFlag(Keys.Shift))
            {
                int start = Math.Min(_selectionStart, index);
                int end = Math.Max(_selectionEnd, index);
                if (up || left)
                {
                    if (_selectionStart == index) start = end = index;
                    else if (_selectionStart < index) end = index;
                }
                else
                {
                    if (_selectionEnd == index) start = end = index;
                    else if (_selectionEnd > index) start = index;

                }
                var controls = new List<Control>();
                for (int i = start; i <= end; i++)
                {
                    controls.Add(Controls[i]);
                }
                var focusedControl = GetItem(index);
                SelectControls(controls.ToArray(), SelectMode.Select, focusedControl);
                _selectionStart = start;
                _selectionEnd = end;
                return;
            }
            var newControl = GetControl(index);
            if (newControl != null)
            {
                // Ctrl+arrow moves only the focus marker, so Space can later toggle that item
                // without changing the rest of the selection.
                if (keys.HasFlag(Keys.Control))
                {
                    SetFocused(newControl);
                    return;
                }
                SelectControl(newControl, false, false);
            }
        }

        /// <summary>
        /// Index of an already selected item pressed without modifiers, or -1. The collapse to that
        /// single item waits until the button is released on the same item, so an existing
        /// multi-selection stays intact while the button is down.
        /// </summary>
        private int _selectAtItemMouseUp = -1;
        private void OnItemMouseDown(object s, DataViewItemMouseEventArgs<IDataViewItem> e)
        {
            if (!e.Button.LeftOrRight()) return;

            var c = e.Control as Control;
            if (c == null) return;

            int indexSelected = Controls.IndexOf(c);
            if (indexSelected < 0) return;

            _selectAtItemMouseUp = -1;

            // A right press keeps the current selection when it is on a selected item; otherwise
            // it selects just that item.
            if (e.Button.Right())
            {
                if (!IndexIsSelected(indexSelected)) SelectControl(c);
                return;
            }

            bool shift = _multiSelect && Control.ModifierKeys.HasFlag(Keys.Shift);
            bool ctrl = _multiSelect && Control.ModifierKeys.HasFlag(Keys.Control);

            if (!ctrl && !shift)
            {
                if (!IndexIsSelected(indexSelected)) SelectControl(c);
                else _selectAtItemMouseUp = indexSelected;
                return;
            }
            // Shift selects the whole range from the focused item to the clicked one; with no
            // focused child the range is just the clicked item. Example: focus 2, Shift-click 6
            // selects 2..6. With Ctrl as well, the range is added when the focused item was
            // selected and removed otherwise, and focus moves to the clicked item.
            if (shift)
            {
                int focusedIndex = Controls.IndexOf(FocusedControl);
                bool focusIsSelected = IndexIsSelected(focusedIndex);
                if (focusedIndex < 0) focusedIndex = indexSelected;

                var indices = Enumerable.Range(Math.Min(focusedIndex, indexSelected), Math.Abs(indexSelected - focusedIndex) + 1);
                SelectControls(indices.Select(i => Controls[i]).ToArray(), ctrl ? (focusIsSelected ? SelectMode.Add : SelectMode.Deselect) : SelectMode.Select, ctrl ? e.Control : null);
            }
            else
            {
                // Ctrl alone toggles the clicked item within the selection.
                SelectControl(c, true);
            }
        }

        private void OnItemMouseUp(object s, DataViewItemMouseEventArgs<IDataViewItem> e)
        {
            if (!e.Button.Left()) return;

            var c = e.Control as Control;
            if (c == null) return;

            int index = Controls.IndexOf(c);
            // Only a release on the same item whose press was deferred completes the single
            // selection.
            if (index < 0 || index != _selectAtItemMouseUp) return;

            _selectAtItemMouseUp = -1;
            SelectControl(c);
        }
        #endregion

        private void OnItemDrag(object s, ItemDragEventArgs e)
        {
            ItemDrag.InvokeEvent(this, new ItemDragEventArgs(e.Button));
        }

        private int DataViewItemWidth
        {
            // Leaves 3 pixels of the panel's width unused by icon items.
            get { return Width - 3; }
        }

        #region Overrides

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            int width = DataViewItemWidth;
            // Only icon items are stretched to the new width; preview items keep their own size.
            foreach (var control in this.Controls.OfType<DataViewItem>())
            {
                control.Width = width;
            }
        }

        /// <summary>
        /// Pending press on the panel's empty area; non-null from mouse down until mouse up, which
        /// also blocks a second button press from restarting it.
        /// </summary>
        private DragStartInfo _selectStartInfo;
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!e.Button.LeftOrRight() || _selectStartInfo != null) return;
            // With multi-select the press may begin a rubber-band drag, so clearing waits for
            // OnMouseUp; in single-select mode the selection is cleared at once.
            if (_multiSelect)
            {
                _selectStartInfo = new DragStartInfo(e.Location);
                return;
            }
            this.Invalidate();
            ClickedAtEmptyArea.InvokeEvent(this);
            SelectControl(null, false, false);
        }

        private Rectangle? _selectionRectangle;
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!e.Button.LeftOrRight() || _selectStartInfo == null) return;
            // A press that never became a drag counts as a click on empty space and clears the
            // selection; either way the rectangle is erased.
            bool start = !_selectStartInfo.DragStarted;
            _selectStartInfo = null;
            _selectionRectangle = null;
            this.Invalidate();
            if (start)
            {
                ClickedAtEmptyArea.InvokeEvent(this);
                SelectControl(null, false, false);
            }
        }

        int _selectionStart, _selectionEnd;
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_selectStartInfo == null) return;
            bool ctrl = Control.ModifierKeys.HasFlag(Keys.Control);

            // The drag starts only once StartDrag accepts the move with a threshold of 4. At that
            // moment the selection is copied when Ctrl is held; releasing Ctrl later in the drag
            // discards the copy.
            if (!_selectStartInfo.DragStarted)
            {
                if (!_selectStartInfo.StartDrag(e.Location, 4)) return;
                _selectedIndicesAtStartSelection.Clear();
                if (ctrl && _selectedIndices.HasValues()) _selectedIndicesAtStartSelection.AddRange(_selectedIndices);
            }
            else if (!ctrl) _selectedIndicesAtStartSelection.Clear();

            var newRectangle = _selectStartInfo.StartLocation.ToRectangle(e.Location);
            // Skips reselection and repaint while the rectangle has not changed.
            if (_selectionRectangle.HasValue && _selectionRectangle.Value == newRectangle) return;
            _selectionRectangle = newRectangle;
            this.Invalidate();
            // Every child whose bounds touch the rectangle is selected, with Toggle mode while
            // Ctrl is held. Bounds and the mouse location are both in the panel's client
            // coordinates.
            SelectControls(Controls.Cast<Control>().Where(c => newRectangle.IntersectsWith(c.Bounds)).ToArray(), ctrl ? SelectMode.Toggle : SelectMode.Select);
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            switch (e.KeyCode)
            {
                // Space toggles the focused item in multi-select mode, or makes it the only
                // selection otherwise.
                case Keys.Space:
                    SelectControl(FocusedControl, _multiSelect, false);
                    break;
                case Keys.Left:
                    FocusNextControl(false, false, true, false);
                    break;
                case Keys.Up:
                    FocusNextControl(true, false, false, false);
                    break;
                case Keys.Right:
                    FocusNextControl(false, false, false, true);
                    break;
                case Keys.Down:
                    FocusNextControl(false, true, false, false);
                    break;
            }
        }

        private void ControlOnDragDrop(object sender, DragEventArgs e)
        {
            OnDragDrop(e);
        }

        private void ControlOnDragEnter(object sender, DragEventArgs e)
        {
            OnDragEnter(e);
        }

        private void ControlOnDragOver(object sender, DragEventArgs e)
        {
            OnDragOver(e);
        }

        private void ControlMouseClick(object sender, MouseEventArgs e)
        {
            OnMouseClick(e);
        }

        private void ControlOnMouseDoubleClick(object s, MouseEventArgs e)
        {
            OnMouseDoubleClick(e);
        }

        private void ControlOnItemMouseDoubleClick(object sender, DataViewItemMouseClickEventArgs<IDataViewItem> dataViewItemMouseClickEventArgs)
        {
            ItemMouseDoubleClick.InvokeEvent(this, dataViewItemMouseClickEventArgs);
        }

        /// <summary>
        /// Key presses on a child are handled here, so arrow keys work while a child has focus.
        /// </summary>
        private void ControlPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            OnPreviewKeyDown(e);
        }

        private void ControlEnter(object sender, EventArgs e)
        {
            OnEnter(e);
        }

        /// <summary>
        /// While a rubber-band drag is active, fills the rectangle with the highlight color at
        /// alpha 128 and outlines it in the solid color.
        /// </summary>
        private void DataViewPreviewPaint(object sender, PaintEventArgs e)
        {
            if (!_selectionRectangle.HasValue) return;
            var c = Color.FromKnownColor(KnownColor.Highlight);
            using (var pen = new Pen(c) { DashStyle = DashStyle.Solid })
            using (var brush = new SolidBrush(Color.FromArgb(128, c.R, c.G, c.B)))
            {
                e.Graphics.FillRectangle(brush, _selectionRectangle.Value);
                e.Graphics.DrawRectangle(pen, _selectionRectangle.Value);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // MouseScroll gets +1 for a positive wheel delta and -1 otherwise, before the base
            // scrolls the panel.
            MouseScroll.InvokeEvent(this, new ScrollEventArgs(ScrollEventType.EndScroll, e.Delta > 0 ? 1 : -1));
            base.OnMouseWheel(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // With exactly one selected item, keyboard focus passes to that child.
            if (_selectedIndices == null || _selectedIndices.Length != 1) return;
            Controls[_selectedIndices[0]].Focus();
        }

        #endregion

        #endregion


        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AllowDrop = true;
            this.BackColor = SystemColors.Window;
            this.BorderStyle = BorderStyle.None;
            this.Size = new Size(30, 30);
            this.Paint += DataViewPreviewPaint;

            this.ResumeLayout(false);
        }

        /// <summary>
        /// The interface only allows setting visibility, not reading it.
        /// </summary>
        bool IDataView.Visible { set => Visible = value; }
        bool IDataView.Focus()
        {
            return this.Focus();
        }
        bool IDataView.ContainsFocus => ContainsFocus;
    }
}
