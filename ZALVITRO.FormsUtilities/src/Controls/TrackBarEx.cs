using System;
using System.Windows.Forms;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities.Controls
{
    /// <summary>
    /// Track bar that also tells when the user has finished moving the slider (mouse or key
    /// released after a scroll).
    /// </summary>
    [PublicAPI]
    public class TrackBarEx : TrackBar
    {
        private bool _scrolled;

        public event EventHandler ScrollEnd;

        protected override void OnScroll(EventArgs e)
        {
            _scrolled = true;
            base.OnScroll(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            RaiseScrollEnd();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            RaiseScrollEnd();
        }

        private void RaiseScrollEnd()
        {
            if (!_scrolled)
                return;
            _scrolled = false;
            ScrollEnd.InvokeEvent(this);
        }
    }
}
