/*
 * Draws its own window frame for the form. A title panel with an icon, a caption and minimize,
 * maximize and close pictures sits above a controls panel, and a background panel behind both
 * shows through the padding as the border. SetBorder turns BorderSize, title visibility and the
 * Fullsize state into the form's Padding. Each property override pushes its base setting onto the
 * matching child control and then rechecks whether the title panel should show. Hovering over the
 * padding picks a resize edge, and a left-button drag there resizes the bounds, while a drag on
 * the title panel moves the form through a system message. ToggleFullsize and the maximize icon
 * share the saved bounds used to restore the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace LanbeVo
{
    public class TorviviaForm : TorviviaBaseForm
    {
        #region private constants
        /// <summary>
        /// Default thickness in pixels of the frame on each side, and also the designer default for
        /// BorderSize.
        /// </summary>
        private const int DefaultBorderSize = 5;
        /// <summary>
        /// Each resize flag is a distinct bit, so a corner is the sum of two, e.g. ResizeW +
        /// ResizeN = 5, and TorviviaFormMouseMove tests each axis with a bitwise AND.
        /// </summary>
        private const int ResizeN = 1;
        private const int ResizeS = 2;
        private const int ResizeW = 4;
        private const int ResizeE = 8;
        #endregion

        #region private fields
        /// <summary>
        /// Set by WndProc when a click lands on the close icon, cleared on the icon's MouseDown,
        /// and read on its MouseUp to decide whether to close.
        /// </summary>
        private bool _clickedCloseIcon;
        /// <summary>
        /// Window state saved on entering fullsize, so ToggleFullsize can return to Normal or
        /// Maximized.
        /// </summary>
        private FormWindowState _stateBeforeFullsize;
        /// <summary>
        /// Normal bounds saved before maximizing, or before entering fullsize from Normal;
        /// MaxIconClick and ToggleFullsize both restore the window from it.
        /// </summary>
        private Rectangle _boundsBeforeMaximize;
        private int _borderSize = DefaultBorderSize;
        private IContainer components;
        #endregion

        #region constructors
        #endregion
        protected TorviviaForm()
        {
            // Builds the child controls, then forces a first layout pass so Padding is set even
            // when the title panel's visibility already matches, and copies the base colors onto
            // the panels.
            InitializeComponent();
            SetTitlePanelVisibility(true);
            controlsPanel.BackColor = InnerBackColor;
            titlePanel.BackColor = TitleBarColor;
            base.MinimizeBox = minIcon.Visible;
            closeIcon.MouseDown += (sender, args) => _clickedCloseIcon = false;
            // Closing on MouseUp happens only when the flag is still true and the icon is visible.
            closeIcon.MouseUp += (sender, args) =>
            {
                if (_clickedCloseIcon && closeIcon.Visible)
                    Close();
            };
        }
        protected override CreateParams CreateParams
        {
            get
            {
                var baseParams = base.CreateParams;
                // The extra extended style is added only at runtime and only when AvoidFlicker
                // holds, which also needs an OS major version above 5.
                if (!DesignMode && AvoidFlicker)
                {
                    baseParams.ExStyle |= 33554432;
                }
                return baseParams;
            }
        }

        [DebuggerStepThrough]
        protected override void WndProc(ref Message m)
        {
            #region WM_PARENTNOTIFY
            // A WM_PARENTNOTIFY with WParam 513 carries the click position in LParam. The click
            // counts as on the close icon only if it hits the title panel and, converted to that
            // panel's coordinates, hits its close icon.
            if (m.Msg == 528)
            {
                if (m.WParam.ToInt32() == 513)
                {
                    Point screenCoordinates = m.LParam.ToPoint();
                    var titlePanelAtCoordinates = GetChildAtPoint(screenCoordinates) as TitlePanel;
                    _clickedCloseIcon = titlePanelAtCoordinates != null && titlePanelAtCoordinates.GetChildAtPoint(titlePanelAtCoordinates.PointToClient(PointToScreen(screenCoordinates))) == closeIcon;
                }
            }
            #endregion
            // Every message, whether inspected or not, still goes on to the base procedure.
            base.WndProc(ref m);
        }

        #region overrides
        protected override void OnLoad(EventArgs e)
        {
            // CenterParent without an owner has no parent to center on, so the form falls back to
            // CenterScreen.
            if (!DesignMode && StartPosition == FormStartPosition.CenterParent && Owner == null)
                StartPosition = FormStartPosition.CenterScreen;

            // Calling the leave handlers installs the inactive images, taken from any supplied
            // factory or from the defaults.
            CloseIconMouseLeave(null, EventArgs.Empty);
            MaxIconMouseLeave(null, EventArgs.Empty);
            MinIconMouseLeave(null, EventArgs.Empty);

            closeIcon.Visible = CloseBox;
            maxIcon.Visible = Maximizable && MaximizeBox;
            minIcon.Visible = MinimizeBox;
            titleLabel.Visible = ShowTitle;
            titleIcon.Visible = _showIcon;

            // Reapplies the border only if the title panel's visibility has changed since the
            // constructor's pass.
            SetTitlePanelVisibility();
            base.OnLoad(e);
        }

        /// <summary>
        /// Fullsize always hides the title bar; otherwise it shows when the icon, the title or any
        /// of the three buttons is enabled. Only Maximizable takes part in the test, not
        /// MaximizeBox.
        /// </summary>
        private bool GetTitlePanelVisibility()
        {
            return !Fullsize && (_showIcon || ShowTitle || MinimizeBox || Maximizable || CloseBox);
        }

        private void SetTitlePanelVisibility(bool firstTime = false)
        {
            var titlePanelVisible = GetTitlePanelVisibility();
            // firstTime forces SetBorder even when Visible already equals the computed value, so
            // Padding is applied at least once.
            if (firstTime || titlePanelVisible != titlePanel.Visible)
            {
                titlePanel.Visible = titlePanelVisible;
                SetBorder(titlePanelVisible);
            }
        }
        /// <summary>
        /// With no argument the title visibility is recomputed.
        /// </summary>
        private void SetBorder(bool? titlePanelVisible = null)
        {
            var titlePanelVisibleFinal = titlePanelVisible ?? GetTitlePanelVisibility();
            // E.g. a border of 5 with a 25-pixel title panel gives Padding(5, 30, 5, 5); with no
            // title it is 5 all round, and Fullsize drops the padding entirely.
            base.Padding = Fullsize ? Padding.Empty : titlePanelVisibleFinal ? new Padding(_borderSize, _borderSize + titlePanel.Height, _borderSize, _borderSize) : new Padding(_borderSize);
            SetBackgroundPanelBounds();
        }
        private void SetBackgroundPanelBounds()
        {
            // Leaves a one-pixel margin on each side; the 482 by 262 designer form gives a 480 by
            // 260 panel at (1, 1).
            backgroundPanel.SetBounds(1, 1, Width - 2, Height - 2);
        }
        /// <summary>
        /// Mirrors the caption into the title label as well as into the window text.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                titleLabel.Text = value;
                base.Text = value;
            }
        }
        #endregion

        #region properties
        #region extensions that need better description
        /// <summary>
        /// Padding is read-only from outside; only SetBorder writes it through base.Padding, so it
        /// follows BorderSize and the title panel.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [PublicAPI]
        [Browsable(false)]
        public new Padding Padding
        {
            get { return base.Padding; }
        }
        [DefaultValue(DefaultBorderSize)]
        [Category("Appearance")]
        [PublicAPI]
        public virtual int BorderSize
        {
            get { return _borderSize; }
            set
            {
                // Zero is accepted and leaves the title panel height as the only inset; a negative
                // value throws before any state changes.
                if (value < 0)
                    throw new ArgumentOutOfRangeException("value", value, "BorderSize may not be negative");
                _borderSize = value;
                SetBorder();
            }
        }

        /// <summary>
        /// Holds the requested value; the getter also requires an OS major version above 5 before
        /// CreateParams uses it.
        /// </summary>
        private bool _avoidFlicker = true;
        public bool AvoidFlicker
        {
            private get { return Environment.OSVersion.Version.Major > 5 && _avoidFlicker; }
            set
            {
                // Returning on an unchanged value avoids a needless reassignment of MaximizeBox.
                if (_avoidFlicker == value)
                    return;
                _avoidFlicker = value;
                // updates the createparams property of the form.
                MaximizeBox = MaximizeBox;
            }
        }


        /// <summary>
        /// The border color shows through the background panel, which lies behind the other panels
        /// and is visible in the padding band.
        /// </summary>
        public override Color BorderColor
        {
            set
            {
                base.BorderColor = value;
                backgroundPanel.BackColor = value;
            }
        }
        public override Color InnerBackColor
        {
            set
            {
                base.InnerBackColor = value;
                controlsPanel.BackColor = value;
            }
        }
        public override Color TitleBarColor
        {
            set
            {
                base.TitleBarColor = value;
                titlePanel.BackColor = value;
            }
        }
        /// <summary>
        /// Hiding the title can hide the whole title bar if nothing else in it is enabled.
        /// </summary>
        public override bool ShowTitle
        {
            set
            {
                base.ShowTitle = value;
                titleLabel.Visible = value;
                SetTitlePanelVisibility();
            }
        }


        /// <summary>
        /// Starts true, and is read by GetTitlePanelVisibility and OnLoad.
        /// </summary>
        private bool _showIcon = true;
        [PublicAPI]
        protected bool ShowIcon
        {
            get { return _showIcon; }
            set
            {
                _showIcon = value;
                titleIcon.Visible = value;
                SetTitlePanelVisibility();
            }
        }
        protected Image IconImage
        {
            set
            {
                titleIcon.Image = value;
            }
        }


        /// <summary>
        /// Optional factories for the button images. Each is called every time its image is needed,
        /// and a null factory or a null result falls back to a default image.
        /// </summary>
        private Func<Image> _getActiveMinimizeBoxImage;
        protected Func<Image> ActiveMinimizeBoxImage
        {
            set { _getActiveMinimizeBoxImage = value; }
        }
        private Func<Image> _getInactiveMinimizeBoxImage;
        protected Func<Image> InactiveMinimizeBoxImage
        {
            set { _getInactiveMinimizeBoxImage = value; }
        }

        [NotNull]
        private Image GetActiveMinimizeBoxImage()
        {
            Image image = null;
            if (_getActiveMinimizeBoxImage != null)
                image = _getActiveMinimizeBoxImage();
            // The final fallback to DefaultImages7 keeps the NotNull promise.
            return image ?? DefaultImages7.MinimizeBoxActive;
        }
        [NotNull]
        private Image GetInactiveMinimizeBoxImage()
        {
            Image image = null;
            if (_getInactiveMinimizeBoxImage != null)
                image = _getInactiveMinimizeBoxImage();
            return image ?? DefaultImages7.MinimizeBoxInactive;
        }

        public override bool MinimizeBox
        {
            set
            {
                base.MinimizeBox = value;
                minIcon.Visible = value;
                SetTitlePanelVisibility();
            }
        }


        private Func<Image> _getActiveMaximizeBoxImage;
        protected Func<Image> ActiveMaximizeBoxImage
        {
            set { _getActiveMaximizeBoxImage = value; }
        }
        private Func<Image> _getInactiveMaximizeBoxImage;
        protected Func<Image> InactiveMaximizeBoxImage
        {
            set { _getInactiveMaximizeBoxImage = value; }
        }
        [NotNull]
        private Image GetActiveMaximizeBoxImage()
        {
            Image image = null;
            if (_getActiveMaximizeBoxImage != null)
                image = _getActiveMaximizeBoxImage();
            return image ?? DefaultImages7.MaximizeBoxActive;
        }
        [NotNull]
        private Image GetInactiveMaximizeBoxImage()
        {
            Image image = null;
            if (_getInactiveMaximizeBoxImage != null)
                image = _getInactiveMaximizeBoxImage();
            return image ?? DefaultImages7.MaximizeBoxInactive;
        }

        public override bool MaximizeBox
        {
            // The max icon shows only when both MaximizeBox and Maximizable are true. This setter
            // skips the title panel check because that check ignores MaximizeBox.
            set
            {
                base.MaximizeBox = value;
                maxIcon.Visible = Maximizable && value;
            }
        }
        public override bool Maximizable
        {
            set
            {
                // The assignment stores the base value first, and its result is then combined with
                // MaximizeBox.
                maxIcon.Visible = (base.Maximizable = value) && MaximizeBox;
                SetTitlePanelVisibility();
            }
        }

        private Func<Image> _getActiveCloseBoxImage;
        protected Func<Image> ActiveCloseBoxImage
        {
            set { _getActiveCloseBoxImage = value; }
        }
        private Func<Image> _getInactiveCloseBoxImage;
        protected Func<Image> InactiveCloseBoxImage
        {
            set { _getInactiveCloseBoxImage = value; }
        }
        [NotNull]
        private Image GetActiveCloseBoxImage()
        {
            Image image = null;
            if (_getActiveCloseBoxImage != null)
                image = _getActiveCloseBoxImage();
            return image ?? DefaultImages7.CloseBoxActive;
        }
        [NotNull]
        private Image GetInactiveCloseBoxImage()
        {
            Image image = null;
            if (_getInactiveCloseBoxImage != null)
                image = _getInactiveCloseBoxImage();
            return image ?? DefaultImages7.CloseBoxInactive;
        }
        public override bool CloseBox
        {
            // Hiding the close icon also stops closing by both click paths, since each checks
            // closeIcon.Visible.
            set
            {
                base.CloseBox = value;
                closeIcon.Visible = value;
                SetTitlePanelVisibility();
            }
        }

        #region custom properties below

        /// <summary>
        /// Set only by ToggleFullsize.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [PublicAPI]
        [Browsable(false)]
        public bool Fullsize { get; private set; }
        #endregion
        #endregion

        #region events
        protected void TitlePanelMouseMove(object sender, MouseEventArgs e)
        {
            // Dragging needs the left button and is off in fullsize.
            if (Fullsize || e.Button != MouseButtons.Left)
                return;

            // Capture is released first so the system can take the mouse for its own move loop.
            // Mono has no user32 ReleaseCapture: there the title bar does not move the form.
            try { User32.ReleaseCapture(); } catch (EntryPointNotFoundException) { return; }
            // Sends a non-client button-down message to the form's own handle so that the system
            // starts moving it.
            User32.SendMessage(Handle, User32.WM_NCLBUTTONDOWN, 2, 0);
        }
        /// <summary>
        /// A double-click on the title acts like a click on the maximize icon.
        /// </summary>
        protected void TitlePanelMouseDoubleClick(object sender, MouseEventArgs e)
        {
            MaxIconClick(sender, e);
        }
        private void CloseIconClick(object sender, EventArgs e)
        {
            if (closeIcon.Visible)
                Close();
        }
        private void MaxIconClick(object sender, EventArgs e)
        {
            // A click is ignored in fullsize and on a form that is not maximizable.
            if (Fullsize)
                return;

            if (!Maximizable)
                return;

            // Caps the maximized size at the working area of the current screen.
            MaximumSize = Screen.FromControl(this).WorkingArea.Size;
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
                Bounds = _boundsBeforeMaximize;
            }
            else
            {
                // Bounds are saved before maximizing so the restore branch can put the window back
                // exactly.
                _boundsBeforeMaximize = Bounds;
                WindowState = FormWindowState.Maximized;
            }
        }
        private void MinIconClick(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }
        private void TorviviaFormSizeChanged(object sender, EventArgs e)
        {
            // Keeps the title panel spanning the width inside the side padding, e.g. a width of
            // 492 with padding 5 + 5 gives 482.
            titlePanel.Width = Width - Padding.Horizontal;
            SetBackgroundPanelBounds();
        }

        /// <summary>
        /// Edge chosen while hovering and kept while the left button drags; 0 means the pointer is
        /// over no resize zone.
        /// </summary>
        private int _resizeDirection;
        private void TorviviaFormMouseMove(object sender, MouseEventArgs e)
        {
            // No resizing happens when the form is not Resizable, when it is maximized, or when
            // equal minimum and non-empty maximum sizes fix its size.
            if (!Resizable || WindowState == FormWindowState.Maximized || (!MaximumSize.IsEmpty && MinimumSize == MaximumSize))
                return;

            // With no button held, the pointer position only picks the zone and the cursor;
            // corners are the first or last 10 pixels along an edge and combine two flags.
            if (e.Button == MouseButtons.None)
            {
                if (e.X < titlePanel.Top)
                {
                    if (e.Y < 10)
                    {
                        Cursor = Cursors.SizeNWSE;
                        _resizeDirection = ResizeW + ResizeN;
                    }
                    else if (e.Y >= Height - 10)
                    {
                        Cursor = Cursors.SizeNESW;
                        _resizeDirection = ResizeW + ResizeS;
                    }
                    else
                    {
                        Cursor = Cursors.SizeWE;
                        _resizeDirection = ResizeW;
                    }
                }
                else if (e.X >= titlePanel.Right)
                {
                    if (e.Y < 10)
                    {
                        Cursor = Cursors.SizeNESW;
                        _resizeDirection = ResizeE + ResizeN;
                    }
                    else if (e.Y >= Height - 10)
                    {
                        Cursor = Cursors.SizeNWSE;
                        _resizeDirection = ResizeE + ResizeS;
                    }
                    else
                    {
                        Cursor = Cursors.SizeWE;
                        _resizeDirection = ResizeE;
                    }
                }
                else if (e.Y < titlePanel.Top)
                {
                    if (e.X < 10)
                    {
                        Cursor = Cursors.SizeNWSE;
                        _resizeDirection = ResizeW + ResizeN;
                    }
                    else if (e.X >= Width - 10)
                    {
                        Cursor = Cursors.SizeNESW;
                        _resizeDirection = ResizeN + ResizeE;
                    }
                    else
                    {
                        Cursor = Cursors.SizeNS;
                        _resizeDirection = ResizeN;
                    }
                }
                else if (e.Y >= Height - Padding.Bottom)
                {
                    if (e.X < 10)
                    {
                        Cursor = Cursors.SizeNESW;
                        _resizeDirection = ResizeW + ResizeS;
                    }
                    else if (e.X >= Width - 10)
                    {
                        Cursor = Cursors.SizeNWSE;
                        _resizeDirection = ResizeE + ResizeS;
                    }
                    else
                    {
                        Cursor = Cursors.SizeNS;
                        _resizeDirection = ResizeS;
                    }
                }
                else
                {
                    Cursor = Cursors.Arrow;
                    _resizeDirection = 0;
                }
            }
            else if (e.Button == MouseButtons.Left && _resizeDirection != 0)
            {
                // A zero maximum dimension means no limit, so the virtual screen size is used in
                // its place.
                var maxWidth = MaximumSize.Width == 0 ? SystemInformation.VirtualScreen.Width : MaximumSize.Width;
                var maxHeight = MaximumSize.Height == 0 ? SystemInformation.VirtualScreen.Height : MaximumSize.Height;

                var bounds = Bounds;

                // Horizontal and vertical flags are handled separately, so a corner drag changes
                // both dimensions in one move.
                if ((_resizeDirection & ResizeW) != 0)
                {
                    // The left crop amount is clamped between Width - maxWidth and Width -
                    // MinimumSize.Width. E.g. width 500, minimum 200 and pointer X 350 give
                    // min(300, max(500 - maxWidth, 350)) = 300, leaving 200 pixels.
                    bounds = bounds.CropLeft(Math.Min(Width - MinimumSize.Width, Math.Max(Width - maxWidth, e.X)));
                }
                else if ((_resizeDirection & ResizeE) != 0)
                {
                    // For the right edge the pointer X itself becomes the new width, clamped to
                    // the minimum and the maximum; with a minimum of 200, an X of 150 gives 200.
                    bounds = bounds.TrimToWidth(Math.Min(maxWidth, Math.Max(MinimumSize.Width, e.X)));
                }

                if ((_resizeDirection & ResizeN) != 0)
                {
                    // The top edge uses the same clamp as the left edge, applied to heights.
                    bounds = bounds.CropTop(Math.Min(Height - MinimumSize.Height, Math.Max(Height - maxHeight, e.Y)));
                }
                else if ((_resizeDirection & ResizeS) != 0)
                {
                    bounds = bounds.TrimToHeight(Math.Min(maxHeight, Math.Max(MinimumSize.Height, e.Y)));
                }

                // Bounds are assigned once, after both axes are computed.
                Bounds = bounds;
            }
        }
        private void TorviviaFormMouseLeave(object sender, EventArgs e)
        {
            // Leaving the form or the background panel always restores the arrow cursor.
            Cursor = Cursors.Arrow;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Children go into controlsPanel, which fills the area inside the padding, and not onto
        /// the form itself.
        /// </summary>
        public override void AddControl(Control control)
        {
            controlsPanel.Controls.Add(control);
        }
        #endregion

        #region protected methods
        protected void ToggleFullsize()
        {
            // Minimized windows are left alone.
            if (WindowState == FormWindowState.Minimized)
                return;

            if (!Fullsize)
            {
                // Fullsize is set before SetTitlePanelVisibility so that the title bar hides and
                // the padding drops to zero.
                Fullsize = true;
                SetTitlePanelVisibility();
                _stateBeforeFullsize = WindowState;
                // The limit becomes the full screen bounds instead of the working area, so the
                // maximized window can cover the whole screen.
                MaximumSize = Screen.FromControl(this).Bounds.Size;
                // An already maximized window is set to the working area, switched to Normal, set
                // again, and then maximized under the new limit; its earlier normal bounds stay
                // saved.
                if (WindowState == FormWindowState.Maximized)
                {
                    Bounds = Screen.FromControl(this).WorkingArea;
                    WindowState = FormWindowState.Normal;
                    Bounds = Screen.FromControl(this).WorkingArea;
                }
                else
                {
                    // From Normal, the current bounds are saved for the return.
                    _boundsBeforeMaximize = Bounds;
                }
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                Fullsize = false;
                SetTitlePanelVisibility();
                // Leaving fullsize puts the limit back to the working area before the previous
                // state is restored.
                MaximumSize = Screen.FromControl(this).WorkingArea.Size;
                if (_stateBeforeFullsize == FormWindowState.Normal)
                {
                    // Bounds are set on both sides of the switch to Normal, ending on the saved
                    // rectangle.
                    Bounds = _boundsBeforeMaximize;
                    WindowState = FormWindowState.Normal;
                    Bounds = _boundsBeforeMaximize;
                }
                else
                {
                    // A window that was maximized before is dropped to Normal, given the working
                    // area and maximized again.
                    WindowState = FormWindowState.Normal;
                    Bounds = Screen.FromControl(this).WorkingArea;
                    WindowState = FormWindowState.Maximized;
                }
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Hover swaps in the active image and leave swaps back the inactive one, each through the
        /// factory-or-default getters.
        /// </summary>
        private void MinIconMouseHover(object sender, EventArgs e)
        {
            minIcon.Image = GetActiveMinimizeBoxImage();
        }
        private void MinIconMouseLeave(object sender, EventArgs e)
        {
            minIcon.Image = GetInactiveMinimizeBoxImage();
        }
        private void MaxIconMouseHover(object sender, EventArgs e)
        {
            maxIcon.Image = GetActiveMaximizeBoxImage();
        }
        private void MaxIconMouseLeave(object sender, EventArgs e)
        {
            maxIcon.Image = GetInactiveMaximizeBoxImage();
        }
        private void CloseIconMouseHover(object sender, EventArgs e)
        {
            closeIcon.Image = GetActiveCloseBoxImage();
        }
        private void CloseIconMouseLeave(object sender, EventArgs e)
        {
            closeIcon.Image = GetInactiveCloseBoxImage();
        }
        #endregion
        #endregion

        #region Dispose/InitializeComponent
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The title panel holds the icon, the label and the three right-docked
        /// button pictures, and mouse moves on the panel and label drag the form while those on the
        /// form and background panel drive resizing. controlsPanel is added first and
        /// backgroundPanel last, so backgroundPanel lies behind the others.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(TorviviaForm));
            minIcon = new PictureBox();
            maxIcon = new PictureBox();
            closeIcon = new PictureBox();
            titleLabel = new SolidLabel();
            titleIcon = new PictureBox();
            controlsPanel = new ControlsPanel();
            titlePanel = new TitlePanel();
            backgroundPanel = new BackgroundPanel();
            ((ISupportInitialize)(minIcon)).BeginInit();
            ((ISupportInitialize)(maxIcon)).BeginInit();
            ((ISupportInitialize)(closeIcon)).BeginInit();
            ((ISupportInitialize)(titleIcon)).BeginInit();
            titlePanel.SuspendLayout();
            SuspendLayout();
            // 
            // minIcon
            // 
            minIcon.Dock = DockStyle.Right;
            minIcon.Image = DefaultImages7.MinimizeBoxInactive;
            minIcon.Location = new Point(418, 0);
            minIcon.Margin = new Padding(0);
            minIcon.Name = "minIcon";
            minIcon.Padding = new Padding(3, 9, 0, 0);
            minIcon.Size = new Size(18, 25);
            minIcon.TabIndex = 5;
            minIcon.TabStop = false;
            minIcon.Click += MinIconClick;
            minIcon.MouseLeave += MinIconMouseLeave;
            minIcon.MouseHover += MinIconMouseHover;
            // 
            // maxIcon
            // 
            maxIcon.Dock = DockStyle.Right;
            maxIcon.Image = DefaultImages7.MaximizeBoxInactive;
            maxIcon.Location = new Point(436, 0);
            maxIcon.Margin = new Padding(0);
            maxIcon.Name = "maxIcon";
            maxIcon.Padding = new Padding(3, 9, 0, 0);
            maxIcon.Size = new Size(18, 25);
            maxIcon.TabIndex = 4;
            maxIcon.TabStop = false;
            maxIcon.Click += MaxIconClick;
            maxIcon.MouseLeave += MaxIconMouseLeave;
            maxIcon.MouseHover += MaxIconMouseHover;
            // 
            // closeIcon
            // 
            closeIcon.Dock = DockStyle.Right;
            closeIcon.Image = DefaultImages7.CloseBoxInactive;
            closeIcon.Location = new Point(454, 0);
            closeIcon.Margin = new Padding(0);
            closeIcon.Name = "closeIcon";
            closeIcon.Padding = new Padding(3, 9, 0, 0);
            closeIcon.Size = new Size(18, 25);
            closeIcon.TabIndex = 3;
            closeIcon.TabStop = false;
            closeIcon.Click += CloseIconClick;
            closeIcon.MouseLeave += CloseIconMouseLeave;
            closeIcon.MouseHover += CloseIconMouseHover;
            // 
            // titleLabel
            // 
            titleLabel.Dock = DockStyle.Fill;
            titleLabel.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            titleLabel.ForeColor = Color.White;
            titleLabel.Location = new Point(25, 3);
            titleLabel.Margin = new Padding(3);
            titleLabel.Name = "titleLabel";
            titleLabel.Size = new Size(390, 19);
            titleLabel.TabIndex = 2;
            titleLabel.Text = "Title";
            titleLabel.MouseDoubleClick += TitlePanelMouseDoubleClick;
            titleLabel.MouseMove += TitlePanelMouseMove;
            // 
            // titleIcon
            // 
            titleIcon.Image = DefaultImages16.TorviviaFlat;
            titleIcon.Location = new Point(3, 3);
            titleIcon.Name = "titleIcon";
            titleIcon.Size = new Size(16, 16);
            titleIcon.TabIndex = 1;
            titleIcon.TabStop = false;
            // 
            // controlsPanel
            // 
            controlsPanel.Dock = DockStyle.Fill;
            controlsPanel.Location = new Point(0, 0);
            controlsPanel.Name = "controlsPanel";
            controlsPanel.Size = new Size(482, 262);
            controlsPanel.TabIndex = 1;
            // 
            // titlePanel
            // 
            titlePanel.ColumnCount = 5;
            titlePanel.ColumnStyles.Add(new ColumnStyle());
            titlePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            titlePanel.ColumnStyles.Add(new ColumnStyle());
            titlePanel.ColumnStyles.Add(new ColumnStyle());
            titlePanel.ColumnStyles.Add(new ColumnStyle());
            titlePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            titlePanel.Controls.Add(titleIcon, 0, 0);
            titlePanel.Controls.Add(titleLabel, 1, 0);
            titlePanel.Controls.Add(minIcon, 2, 0);
            titlePanel.Controls.Add(maxIcon, 3, 0);
            titlePanel.Controls.Add(closeIcon, 4, 0);
            titlePanel.Location = new Point(5, 5);
            titlePanel.Name = "titlePanel";
            titlePanel.RowCount = 1;
            titlePanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            titlePanel.Size = new Size(472, 25);
            titlePanel.TabIndex = 6;
            titlePanel.MouseDoubleClick += TitlePanelMouseDoubleClick;
            titlePanel.MouseMove += TitlePanelMouseMove;
            // 
            // backgroundPanel
            // 
            backgroundPanel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            backgroundPanel.Location = new Point(1, 1);
            backgroundPanel.Name = "backgroundPanel";
            backgroundPanel.Size = new Size(480, 260);
            backgroundPanel.TabIndex = 0;
            backgroundPanel.MouseLeave += TorviviaFormMouseLeave;
            backgroundPanel.MouseMove += TorviviaFormMouseMove;
            // 
            // TorviviaForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(482, 262);
            Controls.Add(controlsPanel);
            Controls.Add(titlePanel);
            Controls.Add(backgroundPanel);
            DoubleBuffered = true;
            Font = new Font("Tahoma", 8.25F);
            Icon = (Icon)(resources.GetObject("$this.Icon"));
            Name = "TorviviaForm";
            SizeChanged += TorviviaFormSizeChanged;
            MouseLeave += TorviviaFormMouseLeave;
            MouseMove += TorviviaFormMouseMove;
            ((ISupportInitialize)(minIcon)).EndInit();
            ((ISupportInitialize)(maxIcon)).EndInit();
            ((ISupportInitialize)(closeIcon)).EndInit();
            ((ISupportInitialize)(titleIcon)).EndInit();
            titlePanel.ResumeLayout(false);
            ResumeLayout(false);

        }

        private PictureBox minIcon;
        private PictureBox maxIcon;
        private PictureBox closeIcon;
        private SolidLabel titleLabel;
        private PictureBox titleIcon;
        /// <summary>
        /// Protected so derived forms can reach the content area directly; AddControl also adds to
        /// it.
        /// </summary>
        protected ControlsPanel controlsPanel;
        private TitlePanel titlePanel;
        private BackgroundPanel backgroundPanel;
        #endregion

    }
}
