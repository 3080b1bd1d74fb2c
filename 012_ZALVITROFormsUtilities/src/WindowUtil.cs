using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities
{
    /// <summary>
    /// Top-level windows of the desktop: listing, bringing to front, reading text from them.
    /// </summary>
    public static class WindowUtil
    {
        [NotNull, PublicAPI]
        public static IntPtr[] GetAllWindowHandles(bool onlyVisible)
        {
            var handles = new List<IntPtr>();
            User32.EnumWindows((hWnd, lParam) =>
            {
                if (!onlyVisible || User32.IsWindowVisible(hWnd))
                    handles.Add(hWnd);
                return true;
            }, IntPtr.Zero);
            return handles.ToArray();
        }

        /// <summary>
        /// Restores the window if it is minimized and makes it the foreground window.
        /// </summary>
        [PublicAPI]
        public static bool BringToFront(IntPtr hWnd)
        {
            if (User32.IsIconic(hWnd))
                User32.ShowWindow(hWnd, User32.SW_RESTORE);
            return User32.SetForegroundWindow(hWnd);
        }

        /// <summary>
        /// Runs the action (e.g. starting a mail program), then polls up to retries times, sleepMs
        /// apart, for windows that were not there before, and brings them to the front.
        /// </summary>
        [PublicAPI]
        public static void ProcessActionAndWaitForNewWindows([NotNull] Action action, int retries = 100, int sleepMs = 100)
        {
            var windowHandles = GetAllWindowHandles(true);
            action();
            while (--retries >= 0)
            {
                Thread.Sleep(sleepMs);
                var newHandles = GetAllWindowHandles(true).Except(windowHandles).ToArray();
                if (newHandles.Length <= 0)
                    continue;
                foreach (var hWnd in newHandles)
                    BringToFront(hWnd);
                break;
            }
        }

        /// <summary>
        /// Copies the selection of the foreground window with Ctrl+C and returns the copied text; the
        /// clipboard is put back as it was.
        /// </summary>
        [PublicAPI, CanBeNull]
        public static string GetForegroundWindowSelectedTextClipboard()
        {
            var saved = new ClipboardItem();
            try
            {
                ClipboardEx.Clear();
                SendKeys.SendWait("^c");
                return ClipboardEx.GetText();
            }
            finally
            {
                saved.Set();
            }
        }

        /// <summary>
        /// The text of the window (e.g. a link or label) under the mouse pointer.
        /// </summary>
        [PublicAPI, CanBeNull]
        public static string GetTextAtMousePosition()
        {
            var hWnd = User32.WindowFromPoint(Cursor.Position);
            if (hWnd == IntPtr.Zero)
                return null;
            var text = new StringBuilder(1024);
            return User32.GetWindowText(hWnd, text, text.Capacity) > 0 ? text.ToString() : null;
        }

        [PublicAPI, Pure]
        public static bool IsVisibleOnAnyScreen(this Rectangle bounds)
        {
            return Screen.AllScreens.Any(screen => screen.WorkingArea.IntersectsWith(bounds));
        }
    }
}
