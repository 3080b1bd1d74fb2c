/*
 * Keeps control characters, and whitespace other than a plain space, out of the box. OnKeyPress
 * blocks them as they are typed, except the listed editing shortcuts, and OnTextChanged strips any
 * that arrive another way, such as by pasting.
 */
using System;
using System.Windows.Forms;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace LanbeVo
{
    [PublicAPI]
    public class SearchValueTextBox : TextBox
    {
        // ReSharper disable once InconsistentNaming
        private static readonly char[] AllowedSpecialChars =
        {
            //Ctrl+A, Ctrl+C, Backspace, Ctrl+V, Ctrl+X, Ctrl+Y, Ctrl+Z, Space
            '\x0001', '\x0003', '\x0008', '\x0016', '\x0018', '\x0019', '\x001A', ' '
        };

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Tab is both whitespace and a control character and is not listed, so Handled becomes
            // true and it is dropped; Ctrl+C passes.
            e.Handled = (char.IsWhiteSpace(e.KeyChar) || char.IsControl(e.KeyChar))
                        && Array.IndexOf(AllowedSpecialChars, e.KeyChar) < 0;
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            var text = Text;
            var cleanText = text.RemoveInvalidChars(ch => char.IsControl(ch) || ch != ' ' && char.IsWhiteSpace(ch));
            // Setting Text raises OnTextChanged again; this check ends that second pass once the
            // text no longer changes.
            if (cleanText != text)
            {
                Text = cleanText;
            }
            base.OnTextChanged(e);
        }
    }
}
