using System;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities
{
    /// <summary>
    /// Top-level windows of the desktop.
    /// </summary>
    public static class WindowUtil
    {
        /// <summary>
        /// Restores the window if it is minimized and makes it the foreground window.
        /// </summary>
        [PublicAPI]
        public static bool BringToFront(IntPtr hWnd)
        {
            try
            {
                if (User32.IsIconic(hWnd))
                    User32.ShowWindow(hWnd, User32.SW_RESTORE);
                return User32.SetForegroundWindow(hWnd);
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                // No user32 (as under Mono): the window is left where it is.
                return false;
            }
        }
    }
}
