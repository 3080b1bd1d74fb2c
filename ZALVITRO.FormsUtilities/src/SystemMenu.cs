/*
 * Wraps the handle of a form's window system menu, obtained through GetSystemMenu; FromForm is the
 * only way to get an instance, and the insert and append methods pass the stored handle to the
 * native menu calls and report success as a bool.
 */
using System;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities {
  using static User32;

  [PublicAPI]
  public sealed class SystemMenu {
    private readonly         IntPtr  _sysMenu;
    private SystemMenu(IntPtr sysMenu) { _sysMenu = sysMenu; }

    /// <summary>
    /// Separators are inserted by position with id 0 and empty text.
    /// </summary>
    [PublicAPI]
    public bool InsertSeparator(int pos) { return InsertMenu(pos, ItemFlags.ByPosition | ItemFlags.Separator, 0, string.Empty); }

    [PublicAPI]
    public bool InsertMenu(int pos, int                  id,    [LocalizationRequired] string item) { return InsertMenu(pos, ItemFlags.ByPosition, id, item); }

    /// <summary>
    /// Returns true when the native call succeeded (returned non-zero).
    /// </summary>
    [PublicAPI]
    public bool InsertMenu(int     pos, ItemFlags flags, int id, [LocalizationRequired] string item) { return ApiInsertMenu(_sysMenu, pos, (int)flags, id, item) != 0; }

    [PublicAPI]
    public bool AppendSeparator() { return AppendMenu(0, string.Empty, ItemFlags.Separator); }

    [PublicAPI]
    public bool AppendMenu(int id, [LocalizationRequired] string item, ItemFlags flags = ItemFlags.Unchecked) { return ApiAppendMenu(_sysMenu, (int)flags, id, item) != 0; }

    /// <summary>
    /// Passing true asks GetSystemMenu to restore the default system menu, discarding items added
    /// through this class; the returned handle is ignored.
    /// </summary>
    [PublicAPI]
    public static void ResetSystemMenu([NotNull] Form form) { ApiGetSystemMenu(form.Handle, Bool.True); }

    [PublicAPI, CanBeNull]
    public static SystemMenu FromForm([NotNull] Form form) {
      if (!form.IsHandleCreated || form.Disposing) { return null; }

      var sysMenu = new SystemMenu(ApiGetSystemMenu(form.Handle, Bool.False));

      return sysMenu._sysMenu == IntPtr.Zero ? null : sysMenu;
    }
  }
}
