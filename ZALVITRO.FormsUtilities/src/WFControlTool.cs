/*
 * Reads a WinForms control's native window style and reports which scrollbars are shown, by
 * testing the WS_HSCROLL and WS_VSCROLL bits. Each method reports none or false until the
 * control's handle exists.
 */
using System.Windows.Forms;

namespace ZALVITRO.FormsUtilities
{
    public static class WFControlTool
    {

        public static ScrollBars GetVisibleScrollbars(Control ctrl)
        {
            // Check this first, because reading ctrl.Handle would force the native window to be
            // created; with no handle there is no style to read.
            if (!ctrl.IsHandleCreated)
            {
                return ScrollBars.None;
            }

            int style = User32.GetWindowLong(ctrl.Handle, (int)User32.WindowLongParams.GWL_STYLE);
            bool hsVisible = (style & (int)User32.WindowCommand.WS_HSCROLL) != 0;
            bool vsVisible = (style & (int)User32.WindowCommand.WS_VSCROLL) != 0;
            
            if (!hsVisible && !vsVisible)
            {
                return ScrollBars.None;
            }
            // Only reached when at least one bit is set, so a missing horizontal bit means
            // vertical alone; a style with just WS_VSCROLL gives Vertical.
            if (!hsVisible)
            {
                return ScrollBars.Vertical;
            }
            if (!vsVisible)
            {
                return ScrollBars.Horizontal;
            }
            return ScrollBars.Both;
        }

        /// <summary>
        /// Tests only the WS_VSCROLL bit of the same style value.
        /// </summary>
        public static bool VerticalScrollBarVisible(this Control ctrl)
        {
            if (!ctrl.IsHandleCreated)
            {
                return false;
            }

            int style = User32.GetWindowLong(ctrl.Handle, (int)User32.WindowLongParams.GWL_STYLE);
            return (style & (int)User32.WindowCommand.WS_VSCROLL) != 0;
        }

        public static bool HorizontalScrollBarVisible(this Control ctrl)
        {
            if (!ctrl.IsHandleCreated)
            {
                return false;
            }

            int style = User32.GetWindowLong(ctrl.Handle, (int)User32.WindowLongParams.GWL_STYLE);
            return (style & (int)User32.WindowCommand.WS_HSCROLL) != 0;
        }

    }
}
