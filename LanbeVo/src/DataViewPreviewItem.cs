/*
 * Shows one data row as a tile: a preview image, a name label and, when the view is sorted by a
 * column other than the name column, a sort-value label. Mouse, drag and key events from the child
 * controls are passed to the tile's own overrides, with locations mapped to the tile, and those
 * overrides raise the Item* events. The tile subscribes to the row's change notifications, and
 * Update moves those handlers from the old row to the new one. Rows with several pages get
 * prev/next buttons over the image, shown only while the pointer is over the tile.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using JetBrains.Annotations;

namespace LanbeVo
{
	public sealed class DataViewPreviewItem : UserControl, IDataViewItem
	{
		/// <summary>
		/// Tile size without margins; UsedWidth and UsedHeight add Margin, so a width of 120 with
		/// the designer's Margin of 10 gives UsedWidth 140.
		/// </summary>
		private int _computedWidth;
		private int _computedHeight;
		private DataViewPreview _dataView;
		private readonly DataViewType _viewType;
		private int _currentPageIndex;
		private bool _dragEntered;
		private bool _mouseOver;
		/// <summary>
		/// Set on a left or right press and cleared on release, double-click, or entry with no
		/// button held; OnMouseMove raises ItemDrag once StartDrag reports the pointer has moved
		/// past 4 from it.
		/// </summary>
		private DragStartInfo _dragStartInfo;

		public int UsedWidth { get { return _computedWidth + Margin.Left + Margin.Right; } }

		public int UsedHeight { get { return _computedHeight + Margin.Top + Margin.Bottom; } }

		public DataViewPreviewItem([NotNull] IDataRow row, [NotNull] DataViewPreview dataView, DataViewType viewType)
		{
			if (row == null) throw new ArgumentNullException("row");
			if (dataView == null) throw new ArgumentNullException("dataView");
			InitializeComponent();
			BackColor = Color.Transparent;
			Row = row;
			_dataView = dataView;
			_viewType = viewType;
			// The enum's numeric value feeds the first size estimate, with width at least 120: a
			// value of 48 gives max(120, 98) = 120. OnLoad's SetSize later replaces both values
			// from the loaded image.
			var additional = 50 + (int)viewType;
			_computedWidth = Math.Max(120, additional);
			_computedHeight = additional + label.Height + SortColumnHeight + pictureBox.Padding.Vertical;
			SetBounds(0, 0, _computedWidth, _computedHeight, BoundsSpecified.Size);
			// With no argument AddEvents subscribes to Row, so Row must be assigned before this
			// call.
			AddEvents();
		}

		[PublicAPI]
		public event EventHandler<DataViewItemMouseEventArgs<IDataViewItem>> ItemMouseDown;
		[PublicAPI]
		public event EventHandler<DataViewItemMouseEventArgs<IDataViewItem>> ItemMouseUp;
		[PublicAPI]
		public event EventHandler<DataViewItemMouseEventArgs<IDataViewItem>> ItemMouseMove;
		[PublicAPI]
		public event EventHandler<ItemDragEventArgs> ItemDrag;
		[PublicAPI]
		public event EventHandler<DataViewItemMouseClickEventArgs<IDataViewItem>> ItemMouseClick;
		[PublicAPI]
		public event EventHandler<DataViewItemMouseClickEventArgs<IDataViewItem>> ItemMouseDoubleClick;
		#region child events

		private void OnChildMouseClick(object sender, [NotNull] MouseEventArgs e)
		{
			// Re-raising through the tile's own override makes a click on any child count as a
			// click on the tile.
			OnMouseClick(e.ToParentLocation(sender));
		}

		private void OnChildMouseDoubleClick(object sender, [NotNull] MouseEventArgs e)
		{
			OnMouseDoubleClick(e.ToParentLocation(sender));
		}

		private void OnChildMouseDown(object sender, [NotNull] MouseEventArgs e)
		{
			OnMouseDown(e.ToParentLocation(sender));
		}

		private void OnChildMouseUp(object sender, [NotNull] MouseEventArgs e)
		{
			OnMouseUp(e.ToParentLocation(sender));
		}

		private void OnChildMouseMove(object sender, [NotNull] MouseEventArgs e)
		{
			OnMouseMove(e.ToParentLocation(sender));
		}

		private void OnChildDragEnter(object sender, [NotNull] DragEventArgs e)
		{
			OnDragEnter(e.ToParentLocation(sender));
		}

		private void OnChildDragOver(object sender, [NotNull] DragEventArgs e)
		{
			OnDragOver(e.ToParentLocation(sender));
		}

		private void OnChildDragLeave(object sender, EventArgs e)
		{
			// DragLeave carries no location, so it is passed on unchanged.
			OnDragLeave(e);
		}

		private void OnChildDragDrop(object sender, [NotNull] DragEventArgs e)
		{
			OnDragDrop(e.ToParentLocation(sender));
		}

		private void OnChildMouseEnter(object sender, EventArgs e)
		{
			OnMouseEnter(e);
		}

		private void OnChildMouseLeave(object sender, EventArgs e)
		{
			// Moving from one child to another fires a leave while the pointer is still inside the
			// tile; skipping it keeps the nav buttons from hiding.
			if (ClientRectangle.Contains(PointToClient(MousePosition))) return;
			OnMouseLeave(e);
		}

		private void OnChildPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			OnPreviewKeyDown(e);
		}

		#endregion

		#region row events
		public Color NameColor { set { label.ForeColor = value; } }
		public Color SortValueColor { set { sortValueLabel.ForeColor = value; } }

		private DataViewColumn SortColumn { get { return _dataView.SortedColumn; } }
		/// <summary>
		/// True only when sorted by a column other than the name column; only then is the sort
		/// label filled and counted in the height.
		/// </summary>
		private bool IsCustomSortColumn { get { return SortColumn != null && !SortColumn.IsNameColumn; } }
		private int SortColumnHeight { get { return IsCustomSortColumn ? sortValueLabel.Height : 0; } }

		public void SetSelected(bool selected)
		{
			BorderStyle = selected ? BorderStyle.FixedSingle : BorderStyle.None;
		}

		public IDataRow Row { get; set; }

		internal void ReleaseEvents()
		{
			// AddEvents subscribed nothing for a row without RowEvents, so there is nothing to
			// detach.
			if (Row.RowEvents == null) return;
			Row.RowEvents.NameChanged -= OnRowNameChanged;
			Row.RowEvents.ImageChanged -= OnRowImageChanged;
			Row.RowEvents.DetailsChanged -= OnRowDetailsChanged;
		}

		public void Update(IDataRow item)
		{
			// ReleaseEvents reads Row, so it must run before Row is replaced.
			ReleaseEvents();
			AddEvents(item);
			Row = item;
			SetName();
			SetSortValue();
			// SetImage adds its argument to the current index, so 0 reloads the current page; an
			// index past the new row's last page falls back to the first, as in OnRowImageChanged.
			if (_currentPageIndex >= Row.NumberOfPages) _currentPageIndex = 0;
			SetImage(0);
			SetButtonVisibility();
		}

		private void AddEvents(IDataRow row = null)
		{
			if (row == null) row = Row;
			if (row.RowEvents == null) return;
			row.RowEvents.NameChanged += OnRowNameChanged;
			row.RowEvents.ImageChanged += OnRowImageChanged;
			row.RowEvents.DetailsChanged += OnRowDetailsChanged;
		}

		private void SetSize()
		{
			// Needs a loaded image. An image 96 high, label 20, hidden sort label and padding 2
			// per side gives height 96+20+0+4 = 120 and width max(146, 120) = 146.
			var imageHeight = pictureBox.Image.Height;
			Width = _computedWidth = Math.Max(imageHeight + 50, 120);
			Height = _computedHeight = imageHeight + label.Height + SortColumnHeight + pictureBox.Padding.Vertical;
		}

		private void SetButtonVisibility(bool? mouseOver = null)
		{
			// A value equal to the stored hover state returns early; a call with no argument just
			// recomputes after a page change.
			if (mouseOver != null && _mouseOver == mouseOver.Value) return;
			if (mouseOver != null) _mouseOver = mouseOver.Value;
			var maxIndex = Row.NumberOfPages - 1;
			// Buttons need hover, a view type above 48 and at least two pages; with 3 pages at
			// index 2, maxIndex is 2, so only prev shows.
			var visible = _mouseOver && (int)_viewType > 48 && maxIndex > 0;
			prevButton.Visible = visible && _currentPageIndex > 0;
			nextButton.Visible = visible && _currentPageIndex < maxIndex;
		}

		private void PlaceNavButtons()
		{
			// Layout is suspended while both buttons move, so it runs once afterwards.
			using (this.GetLayoutSuspender())
			{
				prevButton.Height = nextButton.Height = pictureBox.Image.Height;
				// With a picture box 200 wide, an image 96 wide and a button 20 wide, horWidth is
				// (200-96-20)/2 = 42, so prev sits at x 42 and next at 96+42 = 138; verWidth is
				// the top of the vertically centred image.
				var horWidth = Math.Max(pictureBox.Width - pictureBox.Image.Width - prevButton.Width, 0) / 2;
				var verWidth = (pictureBox.Height - pictureBox.Image.Height) / 2;
				prevButton.Location = new Point(horWidth, verWidth);
				nextButton.Location = new Point(pictureBox.Image.Width + horWidth, verWidth);
				SetButtonVisibility();
			}
		}

		private void SetName()
		{
			var newName = Row.RowName;
			label.Text = newName;
			labelToolTip.SetToolTip(label, newName);
			imageToolTip.SetToolTip(pictureBox, newName);
		}

		private void SetImage(int indexDiff)
		{
			// After Dispose clears _dataView, image requests do nothing.
			if (_dataView == null) return;
			// The index is relative; PrevPage and NextPage check the bounds first, and Update and
			// OnRowImageChanged reset an out-of-range index to 0.
			_currentPageIndex += indexDiff;
			pictureBox.Image = Row.GetImage(_dataView.FormatProvider, _viewType, _currentPageIndex);
		}

		private void SetSortValue()
		{
			// Without a custom sort column the label is left untouched.
			if (!IsCustomSortColumn) return;
			sortValueLabel.Text = Row.GetColumnText(_dataView.FormatProvider, SortColumn);
			sortValueLabelToolTip.SetToolTip(sortValueLabel, SortColumn.HeaderText);
			sortValueLabel.Visible = true;
		}
		#endregion

		#region Events
		protected override void OnLoad(EventArgs e)
		{
			//need to be added here
			prevButton.Parent = pictureBox;
			nextButton.Parent = pictureBox;
			base.OnLoad(e);
			SetName();
			SetSortValue();
			SetImage(0);
			// SetSize reads the image loaded by SetImage, and PlaceNavButtons uses the resulting
			// picture box size, so this order is required.
			SetSize();
			PlaceNavButtons();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Clearing the view makes later SetImage calls return early.
			_dataView = null;
			base.Dispose(disposing);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			ItemMouseClick.InvokeEvent(this, () => new DataViewItemMouseClickEventArgs<IDataViewItem>(this, Row, e.Button, e.Clicks));
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			// The second press of a double-click has just set a drag start; discarding it stops
			// the double-click from starting a drag.
			_dragStartInfo = null;
			base.OnMouseDoubleClick(e);
			ItemMouseDoubleClick.InvokeEvent(this, () => new DataViewItemMouseClickEventArgs<IDataViewItem>(this, Row, e.Button, e.Clicks));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Only the first press records a start point; further presses keep the original point.
			if (e.Button.LeftOrRight() && _dragStartInfo == null) _dragStartInfo = new DragStartInfo(e.Location);
			ItemMouseDown.InvokeEvent(this, () =>
			{
				var childAtPoint = GetChildAtPoint(e.Location);
				// The last flag is false when the press lands on a nav button and true otherwise;
				// up and move always pass false.
				return new DataViewItemMouseEventArgs<IDataViewItem>(this, Row, e.Button, PointToScreen(e.Location), childAtPoint != prevButton && childAtPoint != nextButton);
			});
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			_dragStartInfo = null;
			ItemMouseUp.InvokeEvent(this, () => new DataViewItemMouseEventArgs<IDataViewItem>(this, Row, e.Button, PointToScreen(e.Location), false));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// Once the drag threshold is passed, ItemDrag is raised and ItemMouseMove is skipped
			// for that move.
			if (_dragStartInfo != null && _dragStartInfo.StartDrag(e.Location, 4))
			{
				ItemDrag.InvokeEvent(this, new ItemDragEventArgs(e.Button));
				return;
			}
			ItemMouseMove.InvokeEvent(this, () => new DataViewItemMouseEventArgs<IDataViewItem>(this, Row, e.Button, PointToScreen(e.Location), false));
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			// Entering with no button held discards a drag start left by a button released
			// elsewhere.
			if (!MouseButtons.LeftOrRight()) _dragStartInfo = null;
			SetButtonVisibility(true);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			SetButtonVisibility(false);
		}

		protected override void OnDragEnter(DragEventArgs e)
		{
			// The tile and its children each raise DragEnter as the pointer crosses them; the flag
			// lets only the first reach the base.
			if (_dragEntered) return;
			base.OnDragEnter(e);
			_dragEntered = true;
		}

		protected override void OnDragLeave(EventArgs e)
		{
			// Crossing between children fires DragLeave while still inside, so only a leave
			// outside the tile resets the flag.
			if (ClientRectangle.Contains(PointToClient(MousePosition))) return;
			base.OnDragLeave(e);
			_dragEntered = false;
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			// A drop ends the drag without a DragLeave, so the next drag's enter reaches the host.
			_dragEntered = false;
			base.OnDragDrop(e);
		}

		protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			base.OnPreviewKeyDown(e);
			// Only Alt+Left and Alt+Right, without Ctrl or Shift, change pages.
			if (e.Alt && !e.Control && !e.Shift)
			{
				switch (e.KeyCode)
				{
					case Keys.Left:
						PrevPage(); break;
					case Keys.Right:
						NextPage(); break;
				}
			}
		}

		#endregion

		#region button events

		private void PrevPage()
		{
			// The first page has no previous page, so the call stops here.
			if (_currentPageIndex <= 0) return;
			SetImage(-1);
			PlaceNavButtons();
		}

		private void NextPage()
		{
			// The last page is NumberOfPages - 1; past it the call stops.
			if (_currentPageIndex >= Row.NumberOfPages - 1) return;
			SetImage(1);
			PlaceNavButtons();
		}


		private void PrevButtonClick(object sender, EventArgs e)
		{
			PrevPage();
		}

		private void NextButtonClick(object sender, EventArgs e)
		{
			NextPage();
		}
		#endregion

		private void OnRowNameChanged(object sender, EventArgs e)
		{
			this.InvokeAction(SetName, false);
		}

		private void OnRowImageChanged(object sender, EventArgs e)
		{
			// If the row now has fewer pages than the current index, it returns to the first page
			// before reloading.
			if (_currentPageIndex >= Row.NumberOfPages) _currentPageIndex = 0;
			if (!IsDisposed) this.InvokeAction(SetImage, 0, false);
		}

		private void OnRowDetailsChanged(object sender, EventArgs e)
		{
			this.InvokeAction(SetSortValue, false);
		}

		#region CreateControls
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		private PictureBox pictureBox;
		private LabelBase label;
		private ToolTip labelToolTip;
		private ToolTip imageToolTip;
		private TransparentButton nextButton;
		private TransparentButton prevButton;
		private SolidLabel sortValueLabel;
		private ToolTip sortValueLabelToolTip;

		/// <summary>
		/// Every child forwards its drag, enter, leave, move and key events; the buttons do not
		/// forward click, press or release, so presses on them raise only their Click.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			pictureBox = new PictureBox();
			label = new LabelBase();
			labelToolTip = new ToolTip(components);
			imageToolTip = new ToolTip(components);
			sortValueLabelToolTip = new ToolTip(components);
			prevButton = new TransparentButton();
			nextButton = new TransparentButton();
			sortValueLabel = new SolidLabel();

			((System.ComponentModel.ISupportInitialize)(pictureBox)).BeginInit();
			SuspendLayout();

			// pictureBox
			pictureBox.Dock = DockStyle.Fill;
			pictureBox.Location = new Point(0, 0);
			pictureBox.Margin = new Padding(0);
			pictureBox.Name = "pictureBox";
			pictureBox.Padding = new Padding(2);
			pictureBox.Size = new Size(634, 634);
			pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
			pictureBox.TabIndex = 0;
			pictureBox.TabStop = false;
			pictureBox.DragDrop += OnChildDragDrop;
			pictureBox.DragEnter += OnChildDragEnter;
			pictureBox.DragOver += OnChildDragOver;
			pictureBox.DragLeave += OnChildDragLeave;
			pictureBox.MouseClick += OnChildMouseClick;
			pictureBox.MouseDoubleClick += OnChildMouseDoubleClick;
			pictureBox.MouseDown += OnChildMouseDown;
			pictureBox.MouseEnter += OnChildMouseEnter;
			pictureBox.MouseLeave += OnChildMouseLeave;
			pictureBox.MouseMove += OnChildMouseMove;
			pictureBox.MouseUp += OnChildMouseUp;
			pictureBox.PreviewKeyDown += OnChildPreviewKeyDown;

			// label
			label.AutoEllipsis = true;
			label.Dock = DockStyle.Bottom;
			label.Location = new Point(0, 648);
			label.Margin = new Padding(0);
			label.Name = "label";
			label.Padding = new Padding(2);
			label.Size = new Size(634, 20);
			label.TabIndex = 1;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.UseCompatibleTextRendering = true;
			label.DragDrop += OnChildDragDrop;
			label.DragEnter += OnChildDragEnter;
			label.DragOver += OnChildDragOver;
			label.DragLeave += OnChildDragLeave;
			label.MouseClick += OnChildMouseClick;
			label.MouseDoubleClick += OnChildMouseDoubleClick;
			label.MouseDown += OnChildMouseDown;
			label.MouseEnter += OnChildMouseEnter;
			label.MouseLeave += OnChildMouseLeave;
			label.MouseMove += OnChildMouseMove;
			label.MouseUp += OnChildMouseUp;
			label.PreviewKeyDown += OnChildPreviewKeyDown;

			// prevButton
			prevButton.Anchor = AnchorStyles.Left;
			prevButton.AutoSize = false;
			prevButton.BackColor = Color.FromArgb(128, 211, 211, 211);
			prevButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(128, 211, 211, 211);
			prevButton.ForeColor = Color.Black;
			prevButton.Height = 49;
			prevButton.Location = new Point(3, 269);
			prevButton.Margin = new Padding(0);
			prevButton.Name = "prevButton";
			prevButton.TabIndex = 3;
			prevButton.Text = "<";
			prevButton.UseFocusedBackColor = false;
			prevButton.Width = 20;
			prevButton.Click += PrevButtonClick;
			prevButton.DragDrop += OnChildDragDrop;
			prevButton.DragEnter += OnChildDragEnter;
			prevButton.DragOver += OnChildDragOver;
			prevButton.DragLeave += OnChildDragLeave;
			prevButton.MouseEnter += OnChildMouseEnter;
			prevButton.MouseLeave += OnChildMouseLeave;
			prevButton.MouseMove += OnChildMouseMove;
			prevButton.PreviewKeyDown += OnChildPreviewKeyDown;

			// nextButton
			nextButton.Anchor = AnchorStyles.Right;
			nextButton.AutoSize = false;
			nextButton.BackColor = Color.FromArgb(128, 211, 211, 211);
			nextButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(128, 211, 211, 211);
			nextButton.ForeColor = Color.Black;
			nextButton.Height = 49;
			nextButton.Location = new Point(611, 269);
			nextButton.Margin = new Padding(0);
			nextButton.Name = "nextButton";
			nextButton.TabIndex = 2;
			nextButton.Text = ">";
			nextButton.UseFocusedBackColor = false;
			nextButton.Width = 20;
			nextButton.Click += NextButtonClick;
			nextButton.DragDrop += OnChildDragDrop;
			nextButton.DragEnter += OnChildDragEnter;
			nextButton.DragOver += OnChildDragOver;
			nextButton.DragLeave += OnChildDragLeave;
			nextButton.MouseEnter += OnChildMouseEnter;
			nextButton.MouseLeave += OnChildMouseLeave;
			nextButton.MouseMove += OnChildMouseMove;
			nextButton.PreviewKeyDown += OnChildPreviewKeyDown;

			// sortValueLabel
			sortValueLabel.Dock = DockStyle.Bottom;
			sortValueLabel.ForeColor = Color.LightSlateGray;
			sortValueLabel.Location = new Point(0, 634);
			sortValueLabel.Margin = new Padding(0);
			sortValueLabel.Name = "sortValueLabel";
			sortValueLabel.Padding = new Padding(2, 0, 2, 0);
			sortValueLabel.Size = new Size(634, 14);
			sortValueLabel.TabIndex = 4;
			sortValueLabel.TextAlign = ContentAlignment.MiddleCenter;
			sortValueLabel.UseCompatibleTextRendering = true;
			sortValueLabel.Visible = false;
			sortValueLabel.DragDrop += OnChildDragDrop;
			sortValueLabel.DragEnter += OnChildDragEnter;
			sortValueLabel.DragOver += OnChildDragOver;
			sortValueLabel.DragLeave += OnChildDragLeave;
			sortValueLabel.MouseClick += OnChildMouseClick;
			sortValueLabel.MouseDoubleClick += OnChildMouseDoubleClick;
			sortValueLabel.MouseDown += OnChildMouseDown;
			sortValueLabel.MouseEnter += OnChildMouseEnter;
			sortValueLabel.MouseLeave += OnChildMouseLeave;
			sortValueLabel.MouseMove += OnChildMouseMove;
			sortValueLabel.MouseUp += OnChildMouseUp;
			sortValueLabel.PreviewKeyDown += OnChildPreviewKeyDown;

			// DataViewPreviewItem
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Transparent;
			Controls.Add(prevButton);
			Controls.Add(nextButton);
			Controls.Add(pictureBox);
			Controls.Add(sortValueLabel);
			Controls.Add(label);
			Margin = new Padding(10);
			Name = "DataViewPreviewItem";
			Size = new Size(634, 668);

			((System.ComponentModel.ISupportInitialize)(pictureBox)).EndInit();
			ResumeLayout(false);
		}
		#endregion
	}
}
