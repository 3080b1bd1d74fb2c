using System;
using System.ComponentModel;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities.Controls
{
    /// <summary>
    /// Tool strip that can take a click while its window is inactive (ClickThrough) and can leave
    /// out the line the renderer draws along its border (HideWhiteLine).
    /// </summary>
    [PublicAPI]
    public class ToolStripEx : ToolStrip
    {
        private const int MA_ACTIVATE = 1;
        private const int MA_ACTIVATEANDEAT = 2;

        private bool _hideWhiteLine;

        /// <summary>
        /// The first click on an inactive window activates it and also clicks the item.
        /// </summary>
        [Category("Behavior"), DefaultValue(false)]
        public bool ClickThrough { get; set; }

        [Category("Appearance"), DefaultValue(false)]
        public bool HideWhiteLine
        {
            get { return _hideWhiteLine; }
            set
            {
                _hideWhiteLine = value;
                if (value)
                    Renderer = new NoBorderRenderer();
                else
                    RenderMode = ToolStripRenderMode.ManagerRenderMode;
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (ClickThrough && m.Msg == WindowMessage.MouseActivate && m.Result == (IntPtr)MA_ACTIVATEANDEAT)
                m.Result = (IntPtr)MA_ACTIVATE;
        }

        private sealed class NoBorderRenderer : ToolStripProfessionalRenderer
        {
            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
            }
        }
    }
}
