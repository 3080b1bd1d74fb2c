#region Using Directives

// Standard Library
using System;
using System.Drawing;
using System.Windows.Forms;

// Extention Library
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;

// Jetbrains
using JetBrains.ReSharper.Annotations;

#endregion

namespace LanbeVo
{
    public sealed partial class DataViewItem : Panel, IDataViewItem
    {
        #region Variables

        [CanBeNull]
        private DragStartInfo _dragStartInfo;

        [NotNull]
        private readonly IDataView _dataView;

        #endregion

        #region Properties
        
        public Color NameColor
        {
            set { itemLabel.ForeColor = value; }
        }

        public Color SortValueColor { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Selection is shown as a single-line border. Padding drops from 1 to 0 at the same time,
        /// so the border takes the space the padding held and the docked children keep the same
        /// area.
        /// </summary>
        public void SetSelected(bool selected)
        {
            BorderStyle = selected ? BorderStyle.FixedSingle : BorderStyle.None;
            Padding = new Padding(selected ? 0 : 1);
        }

        /// <summary>
        /// ReleaseEvents reads Row, so it must run before Row is replaced, or the old row would
        /// keep calling back into this item. AddEvents gets the new row explicitly because Row
        /// still holds the old one at that point. Only after the swap do the four refresh steps
        /// read the new row.
        /// </summary>
        public void Update(IDataRow item)
        {
            ReleaseEvents();
            AddEvents(item);

            Row = item;

            SetName();
            SetImage();
            SetInfo();
            SetToolTip();
        }

        #endregion

        #region IDataViewItem Members

        public IDataRow Row { get; set; }

        #region Events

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

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because the Set methods write to the
        /// designer-created children. Row and _dataView must be assigned before SetImage, which
        /// reads both. AddEvents with no argument falls back to Row.
        /// </summary>
        public DataViewItem([NotNull] IDataRow row, [NotNull] IDataView dataView)
        {
            InitializeComponent();

            BackColor = Color.Transparent;

            Row = row;
            _dataView = dataView;

            SetName();
            SetImage();
            SetInfo();
            SetToolTip();

            AddEvents();
        }
        
        #endregion

        #region Overrides

        /// <summary>
        /// Clicks on the panel itself and clicks forwarded from any child end up here. They are
        /// re-raised as ItemMouseClick with this item, its current Row, the button and the click
        /// count.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            ItemMouseClick.InvokeEvent(this, () =>
                new DataViewItemMouseClickEventArgs<IDataViewItem>(this, Row, e.Button, e.Clicks));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // During a double click the second press has already recorded a drag start in
            // OnMouseDown. Clearing it here means moving the mouse after a double click raises no
            // ItemDrag until a fresh press.
            _dragStartInfo = null;

            base.OnMouseDoubleClick(e);

            ItemMouseDoubleClick.InvokeEvent(this, () =>
                new DataViewItemMouseClickEventArgs<IDataViewItem>(this, Row, e.Button, e.Clicks));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Taking focus lets key input reach this item; children also forward PreviewKeyDown to
            // it.
            Focus();

            // Only left or right presses begin drag tracking. The null check keeps the location of
            // the first press if another button goes down while one is held.
            if (e.Button.LeftOrRight() && _dragStartInfo == null)
                _dragStartInfo = new DragStartInfo(e.Location);

            ItemMouseDown.InvokeEvent(this, () => new DataViewItemMouseEventArgs<IDataViewItem>
                (this, Row, e.Button, PointToScreen(e.Location), true));
            }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing the button ends any pending drag, so later moves raise ItemMouseMove
            // again.
            _dragStartInfo = null;

            ItemMouseUp.InvokeEvent(this, () => new DataViewItemMouseEventArgs<IDataViewItem>
                (this, Row, e.Button, PointToScreen(e.Location), false));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Once StartDrag reports that the pointer has left the start location by the threshold
            // of 4, ItemDrag is raised with the button. That move is then not reported as
            // ItemMouseMove.
            if (_dragStartInfo != null && _dragStartInfo.StartDrag(e.Location, 4))
            {
                ItemDrag.InvokeEvent(this, new ItemDragEventArgs(e.Button));
                return;
            }

            ItemMouseMove.InvokeEvent(this, () => new DataViewItemMouseEventArgs<IDataViewItem>
                (this, Row, e.Button, PointToScreen(e.Location), false));
        }

        #endregion

        #region Private Methods

        private void SetName()
        {
            itemLabel.Text = Row.RowName;
        }

        /// <summary>
        /// The icon is fetched with the view's format provider and index 0. With no image the
        /// picture box is hidden, so the docked label takes its space.
        /// </summary>
        private void SetImage()
        {
            Image rowImage = Row.GetImage(_dataView.FormatProvider, DataViewType.Icon, 0);

            itemPicture.Visible = rowImage != null;
            itemPicture.Image = rowImage;
        }

        /// <summary>
        /// The handlers on the previous info control are detached before the panel is cleared, so a
        /// control from an earlier row no longer forwards events to this item. The panel is hidden
        /// when the row offers no info.
        /// </summary>
        private void SetInfo()
        {
            IDataRowInfo dataRowInfo = Row as IDataRowInfo;
            
            infoPanel.Visible = dataRowInfo != null;
            foreach (Control oldControl in infoPanel.Controls)
                ReleaseInfoControl(oldControl);
            infoPanel.Controls.Clear();

            if (dataRowInfo == null) return;

            Control infoControl = dataRowInfo.InfoControl;
            
            infoControl.DragDrop += OnChildDragDrop;
            infoControl.DragEnter += OnChildDragEnter;
            infoControl.DragOver += OnChildDragOver;
            infoControl.DragLeave += OnChildDragLeave;
            
            infoControl.MouseClick += OnChildMouseClick;
            infoControl.MouseDoubleClick += OnChildMouseDoubleClick;
            infoControl.MouseDown += OnChildMouseDown;
            infoControl.MouseEnter += OnChildMouseEnter;
            infoControl.MouseLeave += OnChildMouseLeave;
            infoControl.MouseMove += OnChildMouseMove;
            infoControl.MouseUp += OnChildMouseUp;
            
            infoControl.PreviewKeyDown += OnChildPreviewKeyDown;

            infoPanel.Controls.Add(infoControl);

            // The control is right-aligned with an 8 gap and vertically centred, with both clamped
            // at 0. For example, a 44x32 panel with a 20x16 control gives (16, 8); a 50-wide
            // control gives x = 0.
            int xLoc = Math.Max(infoPanel.Width - 8 - infoControl.Width, 0);
            int yLoc = Math.Max((infoPanel.Height - infoControl.Height) / 2, 0);
            infoControl.Location = new Point(xLoc, yLoc);
        }

        /// <summary>
        /// This must mirror every subscription made in SetInfo, or a detached control keeps raising
        /// events on this item.
        /// </summary>
        private void ReleaseInfoControl(Control infoControl)
        {
            infoControl.DragDrop -= OnChildDragDrop;
            infoControl.DragEnter -= OnChildDragEnter;
            infoControl.DragOver -= OnChildDragOver;
            infoControl.DragLeave -= OnChildDragLeave;

            infoControl.MouseClick -= OnChildMouseClick;
            infoControl.MouseDoubleClick -= OnChildMouseDoubleClick;
            infoControl.MouseDown -= OnChildMouseDown;
            infoControl.MouseEnter -= OnChildMouseEnter;
            infoControl.MouseLeave -= OnChildMouseLeave;
            infoControl.MouseMove -= OnChildMouseMove;
            infoControl.MouseUp -= OnChildMouseUp;

            infoControl.PreviewKeyDown -= OnChildPreviewKeyDown;
        }

        /// <summary>
        /// The text is set on each direct child and on their children, which reaches the info
        /// control inside infoPanel. When the row offers no tooltip the method returns without
        /// changing existing ones.
        /// </summary>
        private void SetToolTip()
        {
            IDataRowToolTip dataRowToolTip = Row as IDataRowToolTip;
            if (dataRowToolTip == null) return;

            foreach (Control control in Controls)
            {
                itemToolTip.SetToolTip(control, dataRowToolTip.ToolTipText);

                foreach (Control childControl in control.Controls)
                    itemToolTip.SetToolTip(childControl, dataRowToolTip.ToolTipText);
            }
        }

        /// <summary>
        /// Rows whose RowEvents is null were never subscribed in AddEvents, so there is nothing to
        /// detach.
        /// </summary>
        internal void ReleaseEvents()
        {
            if (Row.RowEvents == null) return;

            Row.RowEvents.NameChanged -= OnRowNameChanged;
            Row.RowEvents.ImageChanged -= OnRowImageChanged;
            Row.RowEvents.InfoChanged -= OnRowInfoChanged;
        }

        /// <summary>
        /// With no argument the current Row is used; Update passes the incoming row because Row is
        /// not yet swapped.
        /// </summary>
        private void AddEvents(IDataRow row = null)
        {
            if (row == null) row = Row;
            if (row.RowEvents == null) return;

            row.RowEvents.NameChanged += OnRowNameChanged;
            row.RowEvents.ImageChanged += OnRowImageChanged;
            row.RowEvents.InfoChanged += OnRowInfoChanged;
        }

        #endregion

        #region Private Events

        /// <summary>
        /// Every child handler converts the event location from the child's coordinates to this
        /// panel's with ToParentLocation. This lets the drag threshold and the screen points built
        /// in the overrides work in one coordinate space.
        /// </summary>
        private void OnChildMouseClick(object sender, [NotNull] MouseEventArgs e)
        {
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

        /// <summary>
        /// DragLeave carries no location, so it is forwarded unchanged.
        /// </summary>
        private void OnChildDragLeave(object sender, EventArgs e)
        {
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
        
        /// <summary>
        /// A child raises MouseLeave when the pointer moves onto a sibling or the panel's padding.
        /// The leave is forwarded only when the pointer is really outside this item's client area,
        /// so moving between children does not count as leaving.
        /// </summary>
        private void OnChildMouseLeave(object sender, EventArgs e)
        {
            if (ClientRectangle.Contains(PointToClient(MousePosition)))
                return;

            OnMouseLeave(e);
        }

        /// <summary>
        /// Forwarding keys from the children lets the item react to keys whichever child holds
        /// focus.
        /// </summary>
        private void OnChildPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Each row notification re-runs only its matching refresh step, passed through the
        /// InvokeAction helper on this control with false.
        /// </summary>
        private void OnRowNameChanged(object sender, EventArgs e)
            => this.InvokeAction(SetName, false);

        private void OnRowImageChanged(object sender, EventArgs e)
            => this.InvokeAction(SetImage, false);

        /// <summary>
        /// Rebuilding the info replaces the hosted control, detaching the old one's handlers first.
        /// </summary>
        private void OnRowInfoChanged(object sender, EventArgs e)
            => this.InvokeAction(SetInfo, false);

        #endregion
    }
}
