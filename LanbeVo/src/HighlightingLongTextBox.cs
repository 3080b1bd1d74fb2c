/*
 * Draws its own frame and hosts an optional image button inside the right edge of a LongTextBox.
 * After the base window procedure paints, WndProc draws a gray single-pixel frame, or a two-pixel
 * red one when _showRedBorder is set. Focus events or direct SetShowHighlightBorder calls change
 * that flag. OnResize re-lays out the hidden-until-used PictureBox whenever the control or the
 * picture box resizes.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace LanbeVo
{
    [PublicAPI]
    public class HighlightingLongTextBox : LongTextBox, IHighlightable, IActionButton
    {
        /// <summary>
        /// Starts hidden with zero width, so OnResize reserves no room for it until SetButtonImage
        /// supplies an image.
        /// </summary>
        private readonly PictureBox _pictureBox;
        private bool _showRedBorder;

        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hdc);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        public bool ShowHighlightBorder { get; set; }
        public bool ExternalFocusControl { get; set; }

        private readonly ToolTip _toolTip = new ToolTip();

        public HighlightingLongTextBox()
        {
            BorderStyle = BorderStyle.FixedSingle;
            _pictureBox = new PictureBox
                          {
                              Cursor = Cursors.Default,
                              Width = 0,
                              Visible = false
                          };
            // The width change in SetButtonImage raises this, which reruns OnResize to move the
            // button to the right edge.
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
            // With ExternalFocusControl set, focus changes leave the border alone and the owner
            // must call SetShowHighlightBorder itself.
            if (ShowHighlightBorder && !ExternalFocusControl)
            {
                SetShowHighlightBorder(true);
            }
        }

        private void OnLostFocus(object sender, EventArgs eventArgs)
        {
            if (ShowHighlightBorder && !ExternalFocusControl)
            {
                SetShowHighlightBorder(false);
            }
        }

        public void SetShowHighlightBorder(bool value)
        {
            _showRedBorder = value;
            // Causes a repaint, after which WndProc draws the frame in the colour the new flag
            // selects.
            Invalidate();
        }

        public event EventHandler ButtonClick
        {
            add { _pictureBox.Click += value; }
            remove { _pictureBox.Click -= value; }
        }

        public void SetButtonImage(Image img)
        {
            _pictureBox.Image = img;
            _pictureBox.Visible = true;
            // img must not be null, since its Width is read; this width change fires the
            // SizeChanged handler that lays the button out.
            _pictureBox.Width = img.Width;
            // redraw things
            Invalidate();
        }

        public void SetActionButtonToolTip(string toolTip)
        {
            _toolTip.SetToolTip(_pictureBox, toolTip);
        }


        public string GetActionText()
        {
            return Text;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps a 2-pixel inset: with a 200x24 client area and a 16-pixel image, the button
            // becomes 16x20 at (182, 2).
            _pictureBox.Size = new Size(_pictureBox.Width, ClientSize.Height - 4);
            _pictureBox.Location = new Point(ClientSize.Width - _pictureBox.Width - 2, 2);
            // Passes the button width to the native control in the high 16 bits of the last
            // argument, e.g. width 16 gives 16 << 16 = 1048576.
            SendMessage(Handle, 0x00D3, (IntPtr)2, (IntPtr)(_pictureBox.Width << 16));
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Drawing only after base.WndProc puts the frame on top of whatever the default
            // handling painted for these three messages.
            if (m.Msg == 0x85 || m.Msg == 0x14 || m.Msg == 0xf)
            {
                var hdc = IntPtr.Zero;
                try
                {
                    // Mono has no user32 GetDC: there the border is left to the default painting.
                    try { hdc = GetDC(m.HWnd); } catch (EntryPointNotFoundException) { }
                    // A zero handle, from the catch above or a failed GetDC, skips drawing and
                    // leaves m.Result as the base set it.
                    if (hdc != IntPtr.Zero)
                    {
                        using (var gr = Graphics.FromHdc(hdc))
                        {
                            if(_showRedBorder)
                            {
                                ControlPaint.DrawBorder(gr, ClientRectangle, Color.Red, 2, ButtonBorderStyle.Solid, Color.Red, 2,
                                    ButtonBorderStyle.Solid, Color.Red, 2, ButtonBorderStyle.Solid, Color.Red, 2,
                                    ButtonBorderStyle.Solid);
                            }
                            else
                            {
                                ControlPaint.DrawBorder(gr, ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
                            }
                        }
                        m.Result = (IntPtr)1;
                    }

                }
                finally
                {
                    // Released only when acquired, and in finally, so an exception while drawing
                    // still returns the device context.
                    if (hdc != IntPtr.Zero)
                    {
                        ReleaseDC(m.HWnd, hdc);
                    }
                }
            }
        }

    }
}
