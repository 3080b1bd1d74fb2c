/*
 * Keeps a flat button's own background and swaps in a focus color while it holds the focus. On
 * getting focus the current background is saved and the focus color shown; on losing focus the
 * saved color is put back. The _focusColorShown flag ties the two handlers together, so only a
 * swap that really happened is undone.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities.Controls
{
    /// <summary>
    /// Button drawn flat, that shows <see cref="FocusedBackColor"/> as its background while it has
    /// the focus.
    /// </summary>
    [PublicAPI]
    public class FlatButton : Button
    {
        private Color _backColorBeforeFocus;
        /// <summary>
        /// Set only while the focus color is on screen, so a second GotFocus without a LostFocus
        /// between them leaves the saved color alone instead of saving the focus color over it.
        /// </summary>
        private bool _focusColorShown;

        public FlatButton()
        {
            FlatStyle = FlatStyle.Flat;
        }

        /// <summary>
        /// Empty keeps the normal background while focused.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "")]
        public Color FocusedBackColor { get; set; }

        private bool _useFocusedBackColor = true;

        [Category("Appearance")]
        [DefaultValue(true)]
        public bool UseFocusedBackColor
        {
            get { return _useFocusedBackColor; }
            set { _useFocusedBackColor = value; }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (!UseFocusedBackColor || FocusedBackColor.IsEmpty || _focusColorShown)
                return;
            _backColorBeforeFocus = base.BackColor;
            _focusColorShown = true;
            base.BackColor = FocusedBackColor;
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (_focusColorShown)
            {
                _focusColorShown = false;
                // Restores even when UseFocusedBackColor was turned off during the focus, and
                // replaces any BackColor set meanwhile. It runs before base.OnLostFocus so
                // LostFocus handlers see the restored color.
                base.BackColor = _backColorBeforeFocus;
            }
            base.OnLostFocus(e);
        }
    }
}
