using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace LanbeVo
{
	/// <summary>
	/// Shows MaxItemCount rows that it fetches page by page through AcquireRows and keeps in a
	/// DataViewRowCache. Details with columns show in a grid with sortable, movable columns and a
	/// footer of column details; every other view type, and details without columns, shows the rows
	/// of the current page in a DataViewPreview scrolled by this view.
	/// </summary>
	public class DataView : UserControl
	{
		private const int PageSize = 100;

		private readonly DataViewRowCache _cache = new DataViewRowCache();
		private readonly DetailsGrid _grid = new DetailsGrid();
		private readonly DataViewPreview _preview = new DataViewPreview();
		private readonly VScrollBar _scrollBar = new VScrollBar();
		private readonly Panel _footer = new Panel();

		private DataViewType _viewType = DataViewType.Details;
		[NotNull]
		private DataViewColumn[] _columns = Empty<DataViewColumn>.Array;
		private DataViewColumn _sortColumn;
		private SortOrder _sortOrder = SortOrder.None;
		private DataViewFormatProvider _formatProvider;
		private int _maxItemCount;
		private int _firstIndex;
		private bool _footerVisible = true;
		private bool _updating;
		private bool _reselect;
		private bool _gridShown;
		private DragStartInfo _dragStartInfo;
		[NotNull]
		private IDataRow[] _watchedRows = Empty<IDataRow>.Array;
		private IRowId[] _keptSelection;
		private bool _askWithoutCount;

		[Category("Behavior")]
		public event EventHandler<DataViewSelectionChangedEventArgs> SelectionChanged;
		[Category("Behavior")]
		public event EventHandler ReSelectSelectedItem;
		[Category("Action")]
		public event EventHandler ClickedAtEmptyArea;
		[Category("Action")]
		public event EventHandler<ItemDragEventArgs> ItemDrag;
		[Category("Key")]
		public event EventHandler EnterKeyPressed;
		[Category("Key")]
		public event EventHandler DeleteKeyPressed;
		[Category("Key")]
		public event EventHandler EscapeKeyPressed;
		[Category("Key")]
		public event EventHandler CopyKeyPressed;
		[Category("Behavior")]
		public event EventHandler<DataViewSortChangedEventArgs> SortChanged;
		[Category("Behavior")]
		public event EventHandler ColumnOrderChanged;
		[Category("Behavior")]
		public event EventHandler<DataViewColumnResizedEventArgs> ColumnResized;
		[Category("Behavior")]
		public event EventHandler<DataViewColumnSelectedEventArgs> ColumnSelected;
		[Category("Behavior")]
		public event EventHandler ViewTypeChanged;

		public DataView()
		{
			SuspendLayout();
			_grid.Dock = DockStyle.Fill;
			_grid.VirtualMode = true;
			_grid.ReadOnly = true;
			_grid.AllowUserToAddRows = false;
			_grid.AllowUserToDeleteRows = false;
			_grid.AllowUserToResizeRows = false;
			_grid.AllowUserToOrderColumns = true;
			_grid.RowHeadersVisible = false;
			_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			_grid.BorderStyle = BorderStyle.None;
			_grid.BackgroundColor = System.Drawing.SystemColors.Window;
			_grid.AllowDrop = true;
			_grid.Visible = false;
			_grid.CellValueNeeded += GridOnCellValueNeeded;
			_grid.ColumnHeaderMouseClick += GridOnColumnHeaderMouseClick;
			_grid.ColumnWidthChanged += GridOnColumnWidthChanged;
			_grid.ColumnDisplayIndexChanged += GridOnColumnDisplayIndexChanged;
			_grid.Scroll += (s, e) => LayoutFooter();
			_grid.SelectionChanged += ViewOnSelectionChanged;
			_grid.BeforeMouseDown += GridOnBeforeMouseDown;
			_grid.MouseMove += GridOnMouseMove;
			_grid.MouseUp += GridOnMouseUp;
			_grid.MouseWheel += (s, e) => { if (ModifierKeys.HasFlag(Keys.Control)) ChangeViewType(e.Delta > 0 ? 1 : -1); };
			_grid.CellMouseDoubleClick += (s, e) => { if (e.RowIndex >= 0) OnItemDoubleClick(e.Button); };
			AttachDragEvents(_grid);

			_preview.Dock = DockStyle.Fill;
			_preview.AllowVerticalScroll = false;
			_preview.SelectionChanged += ViewOnSelectionChanged;
			_preview.ReSelectSelectedItem += (s, e) => Raise(ReSelectSelectedItem);
			_preview.ClickedAtEmptyArea += (s, e) => Raise(ClickedAtEmptyArea);
			_preview.ItemDrag += (s, e) => { if (ItemDrag != null) ItemDrag(this, e); };
			_preview.ItemMouseDoubleClick += (s, e) => OnItemDoubleClick(e.Button);
			_preview.MouseScroll += PreviewOnMouseScroll;
			_preview.PreviewKeyDown += PreviewOnPreviewKeyDown;
			AttachDragEvents(_preview);

			_scrollBar.Dock = DockStyle.Right;
			_scrollBar.Scroll += ScrollBarOnScroll;

			_footer.Dock = DockStyle.Bottom;
			_footer.Height = 28;
			_footer.Visible = false;

			// Docking runs from the last added control, so the footer and the scroll bar take
			// their edges before the views fill the rest.
			Controls.Add(_grid);
			Controls.Add(_preview);
			Controls.Add(_scrollBar);
			Controls.Add(_footer);
			ResumeLayout(false);
		}

		#region Properties

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Func<int, int, IDataRow[]> AcquireRows { get; set; }

		/// <summary>
		/// Number of rows AcquireRows can give; shown by the next RefreshDisplay.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MaxItemCount
		{
			get { return _maxItemCount; }
			set { _cache.MaxItemCount = _maxItemCount = Math.Max(value, 0); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataViewFormatProvider FormatProvider
		{
			get { return _formatProvider; }
			set { _preview.FormatProvider = _formatProvider = value; }
		}

		[DefaultValue(true)]
		[Category("Behavior")]
		public bool MultiSelect
		{
			get { return _preview.MultiSelect; }
			set { _grid.MultiSelect = _preview.MultiSelect = value; }
		}

		[DefaultValue(true)]
		[Category("Appearance")]
		public bool FooterVisible
		{
			get { return _footerVisible; }
			set
			{
				_footerVisible = value;
				ApplyMode();
			}
		}

		/// <summary>
		/// Whether Ctrl and the mouse wheel step through DataViewTypes.UsedValues.
		/// </summary>
		[DefaultValue(true)]
		[Category("Behavior")]
		public bool ViewTypeChangeable { get; set; } = true;

		[DefaultValue(DataViewType.Details)]
		[Category("Appearance")]
		public DataViewType InitialViewType
		{
			get { return _viewType; }
			set { SetViewType(value); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataViewType ViewType
		{
			get { return _viewType; }
		}

		/// <summary>
		/// Position among GetColumns() of the column whose header was clicked last; -1 before any.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedColumnIndex { get; private set; } = -1;

		/// <summary>
		/// Only details with columns use the grid.
		/// </summary>
		private bool GridMode
		{
			get { return _viewType == DataViewType.Details && _columns.Length > 0; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// updateCount drops the cached rows and the selection, so the rows are fetched again for
		/// the current MaxItemCount; without it the selected rows stay selected where they are
		/// still shown. scrollToFirstRow shows the list from its first row.
		/// </summary>
		public void RefreshDisplay(bool updateCount = true, bool scrollToFirstRow = false)
		{
			// The selection is read from the rows shown so far, before they are dropped.
			var selected = SelectedRowIds();
			if (updateCount)
				ClearCache();
			if (scrollToFirstRow)
				_firstIndex = 0;
			_askWithoutCount = updateCount;
			try
			{
				ShowRows(scrollToFirstRow, updateCount ? Empty<IRowId>.Array : selected, selected);
			}
			finally
			{
				_askWithoutCount = false;
			}
		}

		public void ClearDataRows(bool resetScroll)
		{
			var selected = SelectedRowIds();
			ClearCache();
			if (resetScroll)
				_firstIndex = 0;
			_updating = true;
			try
			{
				_preview.ClearRows();
				_grid.RowCount = 0;
			}
			finally
			{
				_updating = false;
			}
			if (selected.Length > 0)
				OnSelectionChanged(false);
		}

		public void SetViewType(DataViewType viewType, bool setDefaultColumns = false)
		{
			using (GetDelayedDisplayRefresher(false, false))
			{
				var selected = SelectedRowIds();
				_viewType = viewType;
				if (setDefaultColumns)
					BuildGridColumns();
				ApplyMode(selected);
			}
		}

		/// <summary>
		/// Replaces the columns; replaced columns that are IDisposable are disposed, as this view
		/// owns them.
		/// </summary>
		public void SetColumns([NotNull] DataViewColumn[] columns, DataViewColumn sortColumn, bool descending)
		{
			var selected = SelectedRowIds();
			foreach (var old in _columns)
			{
				if (Array.IndexOf(columns, old) >= 0)
					continue;
				old.HeaderTextChanged -= ColumnOnHeaderTextChanged;
				var disposable = old as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}
			foreach (var column in columns)
			{
				column.HeaderTextChanged -= ColumnOnHeaderTextChanged;
				column.HeaderTextChanged += ColumnOnHeaderTextChanged;
			}
			_columns = columns;
			_sortColumn = sortColumn;
			_sortOrder = sortColumn == null ? SortOrder.None : descending ? SortOrder.Descending : SortOrder.Ascending;
			_preview.SortedColumn = sortColumn;
			BuildGridColumns();
			ApplyMode(selected);
		}

		/// <summary>
		/// The columns in the order they are shown.
		/// </summary>
		[NotNull]
		public DataViewColumn[] GetColumns()
		{
			return _grid.Columns.Cast<DataGridViewColumn>()
						.OrderBy(c => c.DisplayIndex)
						.Select(c => c.Tag)
						.OfType<DataViewColumn>()
						.ToArray();
		}

		[NotNull]
		public T[] SelectedRows<T>() where T : IDataRow
		{
			if (!GridMode)
				return _preview.SelectedRows<T>();
			return _grid.SelectedRows.Cast<DataGridViewRow>()
						.Select(r => r.Index)
						.OrderBy(i => i)
						.Select(GetRow)
						.OfType<T>()
						.ToArray();
		}

		public bool IsSelected([NotNull] IRowId rowId)
		{
			return SelectedRows<IDataRow>().Any(row => rowId.Equals(row.RowId));
		}

		/// <summary>
		/// Looks only at the rows fetched last.
		/// </summary>
		[CanBeNull]
		public IDataRow GetRowById([NotNull] IRowId rowId)
		{
			return _cache.GetRowById(rowId);
		}

		/// <summary>
		/// The row under a point in screen coordinates, or null.
		/// </summary>
		[CanBeNull]
		public IDataRow GetRowAt(System.Drawing.Point screenLocation)
		{
			if (!GridMode)
				return _preview.GetRowAt(screenLocation);
			var location = _grid.PointToClient(screenLocation);
			var hit = _grid.HitTest(location.X, location.Y);
			return hit.Type == DataGridViewHitTestType.Cell ? GetRow(hit.RowIndex) : null;
		}

		/// <summary>
		/// Selects a row that has been fetched; add keeps the current selection when MultiSelect is
		/// on.
		/// </summary>
		public void SelectRow([NotNull] IRowId rowId, bool add = false)
		{
			if (!GridMode)
			{
				_preview.SelectRow(rowId, add);
				return;
			}
			// The shown rows are fetched first, so a row is found even before the grid painted.
			GetRow(Math.Max(_grid.FirstDisplayedScrollingRowIndex, 0));
			for (var i = 0; i < _maxItemCount; i++)
			{
				if (!_cache.Contains(i, 1) || !rowId.Equals(_cache.Get(i, 1)[0].RowId))
					continue;
				if (!add || !MultiSelect)
					_grid.ClearSelection();
				_grid.Rows[i].Selected = true;
				if (!_grid.Rows[i].Displayed)
					_grid.FirstDisplayedScrollingRowIndex = i;
				return;
			}
		}

		/// <summary>
		/// Shows a new version of a row that has the same row id.
		/// </summary>
		public void UpdateItem([NotNull] IDataRow row)
		{
			_cache.Replace(row);
			if (!GridMode)
			{
				_preview.UpdateItem(row);
				return;
			}
			var index = Array.FindIndex(_watchedRows, r => r.RowId.Equals(row.RowId));
			if (index >= 0)
			{
				SetRowEvents(_watchedRows[index], false);
				_watchedRows[index] = row;
				SetRowEvents(row, true);
			}
			_grid.Invalidate();
		}

		#endregion

		/// <summary>
		/// Gives the object whose disposal refreshes the display once after several changes.
		/// </summary>
		protected virtual IDisposable GetDelayedDisplayRefresher(bool clearCache, bool resetIndex)
		{
			return new DisplayRefresher(this, clearCache, resetIndex);
		}

		#region Rows

		[CanBeNull]
		private IDataRow GetRow(int index)
		{
			if (index < 0 || index >= _maxItemCount)
				return null;
			if (!_cache.Contains(index, 1))
				Fetch(Math.Max(0, index - PageSize / 4), PageSize);
			var rows = _cache.Get(index, 1);
			return rows.Length > 0 ? rows[0] : null;
		}

		[NotNull]
		private IDataRow[] GetRows(int startIndex, int count)
		{
			if (!_cache.Contains(startIndex, count))
				Fetch(startIndex, Math.Max(count, PageSize));
			return _cache.Get(startIndex, count);
		}

		private void Fetch(int startIndex, int count)
		{
			var acquireRows = AcquireRows;
			var maxItemCount = _maxItemCount;
			var rows = (acquireRows != null ? acquireRows(startIndex, count) : null) ?? Empty<IDataRow>.Array;
			UnwatchRows();
			_cache.Set(startIndex, rows);
			// A source that sets MaxItemCount while it is asked for rows changes the grid's row
			// count afterwards, outside the grid's own request for cell values.
			if (maxItemCount != _maxItemCount && GridMode && IsHandleCreated)
				BeginInvoke((Action)(() => ShowRows(false)));
			// The preview items follow their own rows; the grid is repainted on any change of a
			// fetched row.
			if (!GridMode)
				return;
			_watchedRows = rows.ToArray();
			foreach (var row in _watchedRows)
				SetRowEvents(row, true);
		}

		private void ClearCache()
		{
			UnwatchRows();
			_cache.Clear();
		}

		private void UnwatchRows()
		{
			foreach (var row in _watchedRows)
				SetRowEvents(row, false);
			_watchedRows = Empty<IDataRow>.Array;
		}

		private void SetRowEvents([NotNull] IDataRow row, bool enabled)
		{
			var events = row.RowEvents;
			if (events == null)
				return;
			events.NameChanged -= RowOnChanged;
			events.ImageChanged -= RowOnChanged;
			events.InfoChanged -= RowOnChanged;
			events.DetailsChanged -= RowOnChanged;
			if (enabled)
			{
				events.NameChanged += RowOnChanged;
				events.ImageChanged += RowOnChanged;
				events.InfoChanged += RowOnChanged;
				events.DetailsChanged += RowOnChanged;
			}
			events.Enabled = enabled;
		}

		private void RowOnChanged(object sender, EventArgs e)
		{
			if (IsHandleCreated)
				BeginInvoke((Action)_grid.Invalidate);
		}

		/// <summary>
		/// While the view type changes, the selection of the view shown before.
		/// </summary>
		[NotNull]
		private IRowId[] SelectedRowIds()
		{
			return _keptSelection ?? SelectedRows<IDataRow>().Select(row => row.RowId).ToArray();
		}

		/// <summary>
		/// Shows the rows again and selects the rows of restore (by default the selected ones)
		/// where they are still shown; a selection that changes by this is reported as not direct.
		/// </summary>
		private void ShowRows(bool scrollToFirstRow, IRowId[] restore = null, IRowId[] selected = null)
		{
			selected = selected ?? SelectedRowIds();
			_updating = true;
			try
			{
				if (GridMode)
					ShowGridRows(scrollToFirstRow, restore ?? selected);
				else
					FillPreview(restore ?? selected);
			}
			finally
			{
				_updating = false;
				_keptSelection = null;
			}
			var now = SelectedRowIds();
			if (now.Length != selected.Length || now.Where((id, i) => !id.Equals(selected[i])).Any())
				OnSelectionChanged(false);
		}

		private void ShowGridRows(bool scrollToFirstRow, [NotNull] IRowId[] selected)
		{
			// As in FillPreview: a refresh that updates the count asks even while it is 0.
			if (_askWithoutCount && _maxItemCount == 0)
				GetRows(0, 1);
			_grid.RowCount = _maxItemCount;
			if (scrollToFirstRow && _maxItemCount > 0)
				_grid.FirstDisplayedScrollingRowIndex = 0;
			_grid.ClearSelection();
			var first = _grid.FirstDisplayedScrollingRowIndex;
			if (selected.Length > 0 && first >= 0)
			{
				var last = Math.Min(first + _grid.DisplayedRowCount(true), _maxItemCount);
				for (var i = first; i < last; i++)
				{
					var row = GetRow(i);
					if (row != null && Array.Exists(selected, id => id.Equals(row.RowId)))
						_grid.Rows[i].Selected = true;
				}
			}
			_grid.Invalidate();
		}

		/// <summary>
		/// Fills the preview with the page from _firstIndex. The first item gives the item size,
		/// from which the page size and the first index of the last page follow.
		/// </summary>
		private void FillPreview([NotNull] IRowId[] selected)
		{
			_preview.SuspendLayout();
			try
			{
				_preview.ClearRows();
				var itemViewType = _viewType <= DataViewType.Icon ? DataViewType.Icon : _viewType;
				var capacity = 1;
				var perRow = 1;
				_firstIndex = _firstIndex.LimitTo(Math.Max(_maxItemCount - 1, 0), 0);
				// Some sources set MaxItemCount only when they are asked for rows, so a refresh that
				// updates the count asks even while it is 0.
				var rows = _maxItemCount > 0 || _askWithoutCount ? GetRows(_firstIndex, 1) : Empty<IDataRow>.Array;
				if (rows.Length > 0)
				{
					_preview.AddItem(rows[0], itemViewType);
					capacity = Math.Max(_preview.MaxVisibleItemCount, 1);
					perRow = _preview.ItemsPerRow;
					var rowCount = (_maxItemCount + perRow - 1) / perRow;
					var first = Math.Min(_firstIndex / perRow, Math.Max(rowCount - capacity / perRow, 0)) * perRow;
					if (first != _firstIndex)
					{
						_preview.ClearRows();
						_firstIndex = first;
					}
					rows = GetRows(_firstIndex, capacity);
					foreach (var row in rows.Skip(_preview.VisibleItemCount))
						_preview.AddItem(row, itemViewType);
				}
				_preview.MaxItemCount = _preview.VisibleItemCount;
				foreach (var id in selected)
					_preview.SelectRow(id, true);

				_scrollBar.Maximum = Math.Max(_maxItemCount - 1, 0);
				_scrollBar.LargeChange = capacity;
				_scrollBar.SmallChange = perRow;
				_scrollBar.Value = Math.Min(_firstIndex, _scrollBar.Maximum);
				_scrollBar.Enabled = _maxItemCount > capacity;
			}
			finally
			{
				_preview.ResumeLayout();
			}
		}

		private void ScrollTo(int firstIndex)
		{
			_firstIndex = Math.Max(firstIndex, 0);
			ShowRows(false);
		}

		#endregion

		#region Columns

		private void BuildGridColumns()
		{
			_updating = true;
			try
			{
				_grid.Columns.Clear();
				var imageColumn = new DataGridViewImageColumn
				{
					Width = 22,
					Resizable = DataGridViewTriState.False,
					Frozen = true,
					SortMode = DataGridViewColumnSortMode.NotSortable
				};
				// Without this a row without image would show the missing-image sign.
				imageColumn.DefaultCellStyle.NullValue = null;
				_grid.Columns.Add(imageColumn);
				foreach (var column in _columns)
				{
					var gridColumn = new DataGridViewTextBoxColumn
					{
						HeaderText = column.HeaderText,
						Width = Math.Max(column.Width ?? 100, 20),
						Tag = column,
						SortMode = column.Sortable ? DataGridViewColumnSortMode.Programmatic : DataGridViewColumnSortMode.NotSortable
					};
					gridColumn.DefaultCellStyle.Alignment = column.RightAligned ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
					if (column.Sortable && column.Equals(_sortColumn))
						gridColumn.HeaderCell.SortGlyphDirection = _sortOrder;
					_grid.Columns.Add(gridColumn);
				}
				BuildFooter();
			}
			finally
			{
				_updating = false;
			}
		}

		private void BuildFooter()
		{
			var labels = _footer.Controls.Cast<Control>().ToArray();
			_footer.Controls.Clear();
			foreach (var label in labels)
				label.Dispose();
			foreach (var column in _columns)
			{
				if (column.ColumnDetail != null)
					_footer.Controls.Add(new AggregationLabel(16, column.ColumnDetail) { Tag = column });
			}
			LayoutFooter();
		}

		/// <summary>
		/// Puts each detail below its column, following the columns' order, widths and horizontal
		/// scrolling.
		/// </summary>
		private void LayoutFooter()
		{
			var x = -_grid.HorizontalScrollingOffset;
			foreach (var gridColumn in _grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
			{
				var label = _footer.Controls.Cast<Control>().FirstOrDefault(c => c.Tag != null && c.Tag == gridColumn.Tag);
				if (label != null)
					label.SetBounds(x + 2, 0, gridColumn.Width - 4, 0, BoundsSpecified.X | BoundsSpecified.Width);
				x += gridColumn.Width;
			}
		}

		/// <summary>
		/// Shows the grid or the preview; on a change, the given selection is kept for the next
		/// display.
		/// </summary>
		private void ApplyMode(IRowId[] selected = null)
		{
			var gridMode = GridMode;
			_updating = true;
			try
			{
				if (gridMode != _gridShown && selected != null)
					_keptSelection = selected;
				// Rows fetched for the other view are dropped, so that the grid watches the rows it
				// shows.
				if (gridMode && !_gridShown)
				{
					_preview.ClearRows();
					ClearCache();
				}
				else if (!gridMode && _gridShown)
				{
					UnwatchRows();
					_grid.RowCount = 0;
				}
				_gridShown = _grid.Visible = gridMode;
				_preview.Visible = !gridMode;
				_footer.Visible = gridMode && _footerVisible;
				// The scroll bar keeps its place in the preview, so the page size does not change
				// when it is needed.
				_scrollBar.Visible = !gridMode;
			}
			finally
			{
				_updating = false;
			}
		}

		private void ColumnOnHeaderTextChanged(object sender, EventArgs e)
		{
			Action update = () =>
			{
				foreach (var gridColumn in _grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Tag == sender))
					gridColumn.HeaderText = ((DataViewColumn)sender).HeaderText;
			};
			if (InvokeRequired)
				BeginInvoke(update);
			else
				update();
		}

		private int ColumnPosition(DataViewColumn column)
		{
			return Array.IndexOf(GetColumns(), column);
		}

		#endregion

		#region Grid events

		private void GridOnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			var row = GetRow(e.RowIndex);
			if (row == null)
				return;
			var column = _grid.Columns[e.ColumnIndex].Tag as DataViewColumn;
			e.Value = column == null ? (object)row.GetImage(_formatProvider, DataViewType.Details) : row.GetColumnText(_formatProvider, column);
		}

		/// <summary>
		/// Any header click selects its column; a left click on a sortable column sorts by it,
		/// ascending first and reversed on each further click.
		/// </summary>
		private void GridOnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			var gridColumn = _grid.Columns[e.ColumnIndex];
			var column = gridColumn.Tag as DataViewColumn;
			if (column == null)
				return;
			SelectedColumnIndex = ColumnPosition(column);
			if (ColumnSelected != null)
				ColumnSelected(this, new DataViewColumnSelectedEventArgs(column));
			if (e.Button != MouseButtons.Left || !column.Sortable)
				return;
			var sortOrder = column.Equals(_sortColumn) && _sortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
			foreach (DataGridViewColumn c in _grid.Columns)
				c.HeaderCell.SortGlyphDirection = c == gridColumn ? sortOrder : SortOrder.None;
			_sortColumn = column;
			_sortOrder = sortOrder;
			_preview.SortedColumn = column;
			if (SortChanged != null)
				SortChanged(this, new DataViewSortChangedEventArgs(column, sortOrder));
		}

		private void GridOnColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			var column = e.Column.Tag as DataViewColumn;
			if (_updating || column == null)
				return;
			column.Width = e.Column.Width;
			LayoutFooter();
			if (ColumnResized != null)
				ColumnResized(this, new DataViewColumnResizedEventArgs(column, ColumnPosition(column), e.Column.Width));
		}

		private void GridOnColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (_updating)
				return;
			LayoutFooter();
			Raise(ColumnOrderChanged);
		}

		/// <summary>
		/// Runs before the grid handles the press, while the selection is still the old one.
		/// </summary>
		private void GridOnBeforeMouseDown(object sender, MouseEventArgs e)
		{
			_reselect = false;
			var hit = _grid.HitTest(e.X, e.Y);
			if (hit.Type == DataGridViewHitTestType.None)
			{
				_grid.ClearSelection();
				Raise(ClickedAtEmptyArea);
				return;
			}
			if (hit.Type != DataGridViewHitTestType.Cell || !e.Button.LeftOrRight())
				return;
			var row = _grid.Rows[hit.RowIndex];
			_reselect = e.Button == MouseButtons.Left && ModifierKeys == Keys.None && row.Selected && _grid.SelectedRows.Count == 1;
			// A right click keeps a selection that holds the row, so a context action applies to
			// all of it.
			if (e.Button == MouseButtons.Right && !row.Selected)
			{
				_grid.ClearSelection();
				row.Selected = true;
			}
			_dragStartInfo = new DragStartInfo(e.Location);
		}

		private void GridOnMouseMove(object sender, MouseEventArgs e)
		{
			if (_dragStartInfo == null || !_dragStartInfo.StartDrag(e.Location, 4))
				return;
			_reselect = false;
			if (ItemDrag != null)
				ItemDrag(this, new ItemDragEventArgs(e.Button));
		}

		private void GridOnMouseUp(object sender, MouseEventArgs e)
		{
			_dragStartInfo = null;
			if (!_reselect)
				return;
			_reselect = false;
			Raise(ReSelectSelectedItem);
		}

		#endregion

		#region Preview and shared events

		private void ViewOnSelectionChanged(object sender, EventArgs e)
		{
			if (!_updating && !_grid.Rebinding)
				OnSelectionChanged(true);
		}

		private void OnSelectionChanged(bool direct)
		{
			if (SelectionChanged != null)
				SelectionChanged(this, new DataViewSelectionChangedEventArgs(direct));
		}

		private void OnItemDoubleClick(MouseButtons button)
		{
			var location = PointToClient(MousePosition);
			// Raised from within Mono's button-up handling: an error of a handler (an opening the
			// shell fails) goes to the thread-exception handler here, not through that handling,
			// which would keep its click count and take the next button-up, a right one too, for a
			// double-click.
			try
			{
				OnMouseDoubleClick(new MouseEventArgs(button, 2, location.X, location.Y, 0));
			}
			catch (Exception e)
			{
				Application.OnThreadException(e);
			}
		}

		private void PreviewOnMouseScroll(object sender, ScrollEventArgs e)
		{
			if (ModifierKeys.HasFlag(Keys.Control))
				ChangeViewType(e.NewValue);
			else
				ScrollTo(_firstIndex - e.NewValue * _preview.ItemsPerRow);
		}

		/// <summary>
		/// Runs before the preview moves its focus, so a move off the page first scrolls the page by
		/// one row; the selection stays on the same row and the preview's move then reaches the
		/// next one.
		/// </summary>
		private void PreviewOnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.Alt)
				return;
			var perRow = _preview.ItemsPerRow;
			switch (e.KeyCode)
			{
				case Keys.Up:
					if (_preview.FirstRowSelected && _firstIndex > 0)
						ScrollTo(_firstIndex - perRow);
					break;
				case Keys.Down:
					if (_preview.LastRowSelected && _firstIndex + _preview.VisibleItemCount < _maxItemCount)
						ScrollTo(_firstIndex + perRow);
					break;
				case Keys.PageUp:
					ScrollTo(_firstIndex - _scrollBar.LargeChange);
					break;
				case Keys.PageDown:
					ScrollTo(_firstIndex + _scrollBar.LargeChange);
					break;
			}
		}

		private void ScrollBarOnScroll(object sender, ScrollEventArgs e)
		{
			ScrollTo(e.NewValue);
			e.NewValue = _scrollBar.Value;
		}

		/// <summary>
		/// Steps through DataViewTypes.UsedValues; a type between two of them counts as the lower.
		/// </summary>
		private void ChangeViewType(int step)
		{
			if (!ViewTypeChangeable)
				return;
			var values = DataViewTypes.UsedValues;
			var index = Math.Max(Array.FindLastIndex(values, v => v <= _viewType), 0);
			var viewType = values[(index + step).LimitTo(values.Length - 1, 0)];
			if (viewType == _viewType)
				return;
			SetViewType(viewType);
			Raise(ViewTypeChanged);
		}

		private void AttachDragEvents(Control view)
		{
			view.DragEnter += (s, e) => OnDragEnter(e);
			view.DragOver += (s, e) => OnDragOver(e);
			view.DragDrop += (s, e) => OnDragDrop(e);
			view.DragLeave += (s, e) => OnDragLeave(e);
		}

		private void Raise(EventHandler handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Enter, Delete, Escape and Ctrl+C are taken from whichever part has the focus, but only
		/// when someone listens for them.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			EventHandler handler;
			switch (keyData)
			{
				case Keys.Enter:
					handler = EnterKeyPressed;
					break;
				case Keys.Delete:
					handler = DeleteKeyPressed;
					break;
				case Keys.Escape:
					handler = EscapeKeyPressed;
					break;
				case Keys.Control | Keys.C:
					handler = CopyKeyPressed;
					break;
				default:
					handler = null;
					break;
			}
			if (handler == null)
				return base.ProcessCmdKey(ref msg, keyData);
			handler(this, EventArgs.Empty);
			return true;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ShowRows(false);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (!GridMode && IsHandleCreated)
				ShowRows(false);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (GridMode)
				_grid.Focus();
			else
				_preview.Focus();
		}

		protected override void OnContextMenuStripChanged(EventArgs e)
		{
			base.OnContextMenuStripChanged(e);
			_grid.ContextMenuStrip = _preview.ContextMenuStrip = ContextMenuStrip;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				UnwatchRows();
				foreach (var column in _columns.OfType<IDisposable>())
					column.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		private sealed class DisplayRefresher : IDisposable
		{
			private readonly bool _clearCache;
			private readonly bool _resetIndex;
			private DataView _dataView;

			public DisplayRefresher(DataView dataView, bool clearCache, bool resetIndex)
			{
				_dataView = dataView;
				_clearCache = clearCache;
				_resetIndex = resetIndex;
			}

			public void Dispose()
			{
				if (_dataView == null)
					return;
				_dataView.RefreshDisplay(_clearCache, _resetIndex);
				_dataView = null;
			}
		}

		/// <summary>
		/// Tells of a press before the grid acts on it, and keeps the grid from selecting its first
		/// row by itself when its handle or binding context is made.
		/// </summary>
		private sealed class DetailsGrid : DataGridView
		{
			public event MouseEventHandler BeforeMouseDown;

			public bool Rebinding { get; private set; }

			public DetailsGrid()
			{
				DoubleBuffered = true;
			}

			protected override void OnHandleCreated(EventArgs e)
			{
				Rebind(() => base.OnHandleCreated(e));
			}

			protected override void OnBindingContextChanged(EventArgs e)
			{
				Rebind(() => base.OnBindingContextChanged(e));
			}

			private void Rebind(Action rebind)
			{
				var selected = SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).ToArray();
				Rebinding = true;
				try
				{
					rebind();
					ClearSelection();
					foreach (var index in selected)
						Rows[index].Selected = true;
				}
				finally
				{
					Rebinding = false;
				}
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				if (BeforeMouseDown != null)
					BeforeMouseDown(this, e);
				base.OnMouseDown(e);
			}
		}
	}
}
