using System.Diagnostics;

namespace ZALVITRO.FormsUtilities {
  using static User32;

  /// <summary>
  /// https://blogs.msdn.microsoft.com/winsdk/2012/08/06/tracking-user-interface-gdi-handles-you-can-blame-gdi-for-your-gdi-handles/
  /// </summary>
  public static class ProcessResources {
    /// <summary>
    /// The second argument selects the counter: 0 counts GDI objects, 1 counts USER objects of this
    /// process.
    /// </summary>
    public static int GdiCount                               { get { return GuiResources(0); } }
    public static int UserHandles                            { get { return GuiResources(1); } }
    /// <summary>
    /// Kernel handle count, unlike the two GUI object counters above.
    /// </summary>
    public static int Handles                                { get { return Process.GetCurrentProcess().HandleCount; } }

    /// <summary>
    /// 0 where user32 is missing (Mono), so that readers such as the exception log still work.
    /// </summary>
    private static int GuiResources(int flags) {
      try { return GetGuiResources(Process.GetCurrentProcess().Handle, flags); }
      catch (System.DllNotFoundException) { return 0; }
      catch (System.EntryPointNotFoundException) { return 0; }
    }
  }
}
