/*
 * A WinForms text box that paints its own border, gray normally or 2 pixels red when flagged, and
 * can host a clickable image button at its right edge. Focus events set the red flag only when
 * ShowHighlightBorder is on and ExternalFocusControl is off; otherwise callers drive
 * SetShowHighlightBorder themselves. The button is a PictureBox child whose width comes from its
 * image. Each resize places it inside the border and sets the edit control's right margin so typed
 * text stays clear of it. The border is drawn after the base window procedure has painted, so it
 * lands on top.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using JetBrains.Annotations;

namespace LanbeVo
{
    [PublicAPI]
    public class HighlightingTextBox : TextBox, IHighlightable, IActionButton
    {
        private readonly ToolTip _toolTip = new ToolTip();
        /// <summary>
        /// Read by WndProc on every paint; SetShowHighlightBorder is its only writer and
        /// invalidates, so the next paint shows the change.
        /// </summary>
        private bool _showRedBorder;
        private readonly PictureBox _pictureBox;

        public bool ShowHighlightBorder { get; set; }

        public bool ExternalFocusControl { get; set; }

        public HighlightingTextBox()
        {
            BorderStyle = BorderStyle.FixedSingle;
            // Starting hidden with width 0 keeps the right margin at 0 until SetButtonImage gives
            // the box a width.
            _pictureBox = new PictureBox
            {
                Cursor = Cursors.Default,
                Width = 0,
                Visible = false
            };
            // Any size change of the button, such as the width set from an image, reruns the
            // layout and the margin update.
            _pictureBox.SizeChanged += (o, e) => OnResize(e);
            Controls.Add(_pictureBox);

            LostFocus += OnLostFocus;
            GotFocus += OnGotFocus;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        private void OnGotFocus(object sender, EventArgs eventArgs)
        {
            // With ExternalFocusControl on, focus changes leave the border alone and the caller
            // owns its state.
            if (ShowHighlightBorder && !ExternalFocusControl)
                SetShowHighlightBorder(true);
        }

        private void OnLostFocus(object sender, EventArgs eventArgs)
        {
            if (ShowHighlightBorder && !ExternalFocusControl)
                SetShowHighlightBorder(false);
        }

        public void SetShowHighlightBorder(bool value)
        {
            _showRedBorder = value;
            Invalidate();
        }

        public event EventHandler ButtonClick
        {
            add { _pictureBox.Click += value; }
            remove { _pictureBox.Click -= value; }
        }

        public void SetButtonImage([NotNull] Image img)
        {
            _pictureBox.Image = img;
            _pictureBox.Visible = true;
            // The width change fires SizeChanged, which repositions the button and widens the text
            // margin to match.
            _pictureBox.Width = img.Width;
            Invalidate();
        }

        public void SetActionButtonToolTip(string toolTip)
        {
            _toolTip.SetToolTip(_pictureBox, toolTip);
        }

        public string GetActionText() => Text;

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // With a 100x20 client area and a 16-pixel image, the button becomes 16x16 at (82,2),
            // inset by the 2-pixel red border.
            _pictureBox.Size = new Size(_pictureBox.Width, ClientSize.Height - 4);
            _pictureBox.Location = new Point(ClientSize.Width - _pictureBox.Width - 2, 2);
            // EM_SETMARGINS reads the right margin from the high word of lParam, hence the 16-bit
            // shift; the low word, the left margin, is 0 and ignored under EC_RIGHTMARGIN.
            SendMessage(Handle, EM_SETMARGINS, (IntPtr)EC_RIGHTMARGIN, (IntPtr)(_pictureBox.Width << 16));
        }

        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hdc);
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        //WM_ messages
        private const int WM_NCPAINT = 0x85;
        private const int WM_ERASEBKGND = 0x14;
        private const int WM_PAINT = 0xF;

        //EM_ messages
        private const int EM_SETMARGINS = 0xD3;
        private const int EC_RIGHTMARGIN = 0x2;

        protected override void WndProc(ref Message msg)
        {
            // Default painting runs first; drawing before it would be painted over.
            base.WndProc(ref msg);

            switch (msg.Msg)
            {
                case WM_NCPAINT:
                case WM_ERASEBKGND:
                case WM_PAINT:
                    {

                        var hdc = IntPtr.Zero;
                        try
                        {
                            // GetDC gives a client-area context, so the border is drawn just
                            // inside the client rectangle rather than on the non-client frame.
                            // Mono has no user32 GetDC: there the border is left to the default painting.
                            try { hdc = GetDC(msg.HWnd); } catch (EntryPointNotFoundException) { }
                            if (hdc != IntPtr.Zero)
                            {
                                using (var g = Graphics.FromHdc(hdc))
                                {
                                    if (_showRedBorder)
                                    {
                                        ControlPaint.DrawBorder(g, ClientRectangle, Color.Red, 2, ButtonBorderStyle.Solid,
                                            Color.Red, 2, ButtonBorderStyle.Solid, Color.Red, 2,
                                            ButtonBorderStyle.Solid, Color.Red, 2, ButtonBorderStyle.Solid);
                                    }
                                    else
                                    {
                                        ControlPaint.DrawBorder(g, ClientRectangle, Color.Gray,
                                                                ButtonBorderStyle.Solid);
                                    }

                                    // Result is set to 1 only when a border was actually drawn.
                                    msg.Result = (IntPtr)1;
                                }
                            }
                        }
                        finally
                        {
                            if (hdc != IntPtr.Zero) {
                                // Every DC taken by GetDC is released here, even if drawing
                                // throws.
                                ReleaseDC(msg.HWnd, hdc);
                            }
                        }
                    }
                    return;
            }
        }
    }
}
