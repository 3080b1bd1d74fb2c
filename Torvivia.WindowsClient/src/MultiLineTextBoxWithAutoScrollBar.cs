/*
 * Chooses which scroll bars a multi-line text box shows whenever its text, size or font changes.
 * It measures every line with TextRenderer and compares the result with the client area. A
 * horizontal bar is considered only without word wrap. The ScrollBars property is written only
 * when the outcome differs.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Multi-line text box that shows its scroll bars only while the text does not fit.
    /// </summary>
    public class MultiLineTextBoxWithAutoScrollBar : TextBox
    {
        public MultiLineTextBoxWithAutoScrollBar()
        {
            Multiline = true;
            AcceptsReturn = true;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            UpdateScrollBars();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateScrollBars();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateScrollBars();
        }

        private void UpdateScrollBars()
        {
            if (!Multiline)
                return;
            var lines = Lines;
            var flags = TextFormatFlags.NoPrefix | TextFormatFlags.TextBoxControl;
            // Gives the height of one line in this font, measured on a two-letter sample with the
            // same flags used for the widths.
            var lineHeight = TextRenderer.MeasureText("Wg", Font, Size.Empty, flags).Height;
            // Takes the widest line. With no lines the width is 0, because Max would throw on an
            // empty sequence.
            var textWidth = lines.Length == 0 ? 0 : lines.Max(l => TextRenderer.MeasureText(l, Font, Size.Empty, flags).Width);
            var client = ClientSize;

            // For example, 10 lines of 13 pixels need 130 pixels, so a client height of 120 turns
            // the vertical bar on.
            var vertical = lines.Length * lineHeight > client.Height;
            var horizontal = !WordWrap && textWidth > client.Width - (vertical ? SystemInformation.VerticalScrollBarWidth : 0);
            // A horizontal bar takes height, which can make the vertical one necessary.
            if (horizontal && !vertical)
                vertical = lines.Length * lineHeight > client.Height - SystemInformation.HorizontalScrollBarHeight;

            var scrollBars = vertical && horizontal ? ScrollBars.Both
                             : vertical ? ScrollBars.Vertical
                             : horizontal ? ScrollBars.Horizontal
                             : ScrollBars.None;
            // Assigned only on a change, so repeated events with the same result leave the
            // property untouched.
            if (ScrollBars != scrollBars)
                ScrollBars = scrollBars;
        }
    }
}
