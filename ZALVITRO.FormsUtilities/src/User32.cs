/*
 * Collects platform invoke declarations for user32 functions that change a window's system menu,
 * read its style, count GUI resources, send messages and bring a window forward, with the
 * constants and enums their integer arguments take. Nothing here holds state; callers cast the
 * enum values to int where the signatures expect int.
 */
using System;
using System.Runtime.InteropServices;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities {
  /// <summary>
  /// Declarations of the user32.dll functions and values the forms utilities call.
  /// </summary>
  [PublicAPI]
  // ReSharper disable InconsistentNaming
  public static class User32 {
    public const int WM_NCLBUTTONDOWN = 0x00A1;

    /// <summary>
    /// Passed as GetSystemMenu's revert argument, which the native function takes as a four-byte
    /// BOOL.
    /// </summary>
    public enum Bool {
      False = 0,
      True  = 1
    }

    /// <summary>
    /// Menu flag bits combined for InsertMenu and AppendMenu, which take them as an int.
    /// </summary>
    [Flags]
    public enum ItemFlags {
      Unchecked  = 0x0000,
      ByPosition = 0x0400,
      Separator  = 0x0800
    }

    public enum WindowLongParams {
      GWL_STYLE = -16
    }

    /// <summary>
    /// Style bits, to be tested against the value GetWindowLong returns for GWL_STYLE.
    /// </summary>
    public enum WindowCommand {
      WS_HSCROLL = 0x00100000,
      WS_VSCROLL = 0x00200000
    }

    /// <summary>
    /// CharSet.Auto marshals the item text as Unicode on Windows NT-based systems.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "InsertMenu", CharSet = CharSet.Auto)]
    public static extern int ApiInsertMenu(IntPtr hMenu, int position, int flags, int newItemId, string newItem);

    [DllImport("user32.dll", EntryPoint = "AppendMenu", CharSet = CharSet.Auto)]
    public static extern int ApiAppendMenu(IntPtr hMenu, int flags, int newItemId, string newItem);

    [DllImport("user32.dll", EntryPoint = "GetSystemMenu")]
    public static extern IntPtr ApiGetSystemMenu(IntPtr hWnd, Bool revert);

    [DllImport("user32.dll")]
    public static extern int GetWindowLong(IntPtr hWnd, int index);

    [DllImport("user32.dll")]
    public static extern int GetGuiResources(IntPtr hProcess, int flags);

    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

    /// <summary>
    /// Command for ShowWindow that restores a minimized window, the state IsIconic reports.
    /// </summary>
    public const int SW_RESTORE = 9;

    [DllImport("user32.dll")]
    public static extern bool IsIconic(IntPtr hWnd);

    [DllImport("user32.dll")]
    public static extern bool ShowWindow(IntPtr hWnd, int command);

    [DllImport("user32.dll")]
    public static extern bool SetForegroundWindow(IntPtr hWnd);
  }
}
