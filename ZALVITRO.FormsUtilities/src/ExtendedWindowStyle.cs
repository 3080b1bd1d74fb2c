/*
 * Defines the Win32 extended window style bits as int constants, meant to be combined with bitwise
 * OR into one style value; two entries are prebuilt combinations of the others.
 */
using System.Diagnostics.CodeAnalysis;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities
{
    // ReSharper disable InconsistentNaming
    public static class ExtendedWindowStyle
    {
        [PublicAPI] public const int DlgModalFrame = 0x00000001;
        [PublicAPI] public const int NoParentNotify = 0x00000004;
        [PublicAPI] public const int Topmost = 0x00000008;
        [PublicAPI] public const int AcceptFiles = 0x00000010;
        [PublicAPI] public const int Transparent = 0x00000020;
        [PublicAPI] public const int MdiChild = 0x00000040;
        [PublicAPI] public const int ToolWindow = 0x00000080;
        [PublicAPI] public const int WindowEdge = 0x00000100;
        [PublicAPI] public const int ClientEdge = 0x00000200;
        [PublicAPI] public const int ContextHelp = 0x00000400;
        [PublicAPI] public const int Right = 0x00001000;
        /// <summary>
        /// Left, LtrReading and RightScrollBar are zero. They name the default that applies when
        /// the matching nonzero bit is clear, and OR-ing them into a value changes nothing.
        /// </summary>
        [PublicAPI] public const int Left = 0x00000000;
        [PublicAPI] public const int RtlReading = 0x00002000;
        [PublicAPI] public const int LtrReading = 0x00000000;
        [PublicAPI] public const int LeftScrollBar = 0x00004000;
        [PublicAPI] public const int RightScrollBar = 0x00000000;
        [PublicAPI] public const int ControlParent = 0x00010000;
        [PublicAPI] public const int StaticEdge = 0x00020000;
        [PublicAPI] public const int AppWindow = 0x00040000;
        [PublicAPI] public const int OverlappedWindow = (WindowEdge | ClientEdge);
        /// <summary>
        /// PaletteWindow works out to 0x100 | 0x80 | 0x8 = 0x188, just as OverlappedWindow is 0x100
        /// | 0x200 = 0x300.
        /// </summary>
        [PublicAPI] public const int PaletteWindow = (WindowEdge | ToolWindow | Topmost);
        [PublicAPI] public const int Layered = 0x00080000;
        [PublicAPI] public const int Composited = 0x02000000;
    }
}
