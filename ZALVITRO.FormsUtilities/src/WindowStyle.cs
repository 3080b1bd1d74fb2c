/*
 * Window style bits as int constants, combined with bitwise OR into one style value; the composite
 * constants at the end are such unions.
 */
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities {
    [PublicAPI]
    // ReSharper disable once InconsistentNaming
    public static class WindowStyle {
        [PublicAPI] public const int Overlapped = 0x00000000;
        /// <summary>
        /// 0x80000000 exceeds int.MaxValue, so unchecked keeps the bits and Popup is negative; test
        /// it with (style &amp; Popup) != 0.
        /// </summary>
        [PublicAPI] public const int Popup = unchecked((int)0x80000000);
        [PublicAPI] public const int Child = 0x40000000;
        [PublicAPI] public const int Minimize = 0x20000000;
        [PublicAPI] public const int Visible = 0x10000000;
        [PublicAPI] public const int Disabled = 0x08000000;
        [PublicAPI] public const int ClipSiblings = 0x04000000;
        [PublicAPI] public const int ClipChildren = 0x02000000;
        [PublicAPI] public const int Maximize = 0x01000000;
        /// <summary>
        /// Caption is Border 0x00800000 | DlgFrame 0x00400000, so checking for it needs (style
        /// &amp; Caption) == Caption.
        /// </summary>
        [PublicAPI] public const int Caption = 0x00C00000;
        [PublicAPI] public const int Border = 0x00800000;
        [PublicAPI] public const int DlgFrame = 0x00400000;
        [PublicAPI] public const int VScroll = 0x00200000;
        [PublicAPI] public const int HScroll = 0x00100000;
        [PublicAPI] public const int SysMenu = 0x00080000;
        [PublicAPI] public const int ThickFrame = 0x00040000;
        [PublicAPI] public const int Group = 0x00020000;
        [PublicAPI] public const int TabStop = 0x00010000;
        /// <summary>
        /// MinimizeBox and MaximizeBox reuse the Group and TabStop bits.
        /// </summary>
        [PublicAPI] public const int MinimizeBox = 0x00020000;
        [PublicAPI] public const int MaximizeBox = 0x00010000;
        [PublicAPI] public const int Tiled = 0x00000000;
        [PublicAPI] public const int Iconic = 0x20000000;
        [PublicAPI] public const int SizeBox = 0x00040000;
        [PublicAPI] public const int TiledWindow = 0x00CF0000;
        /// <summary>
        /// Caption | SysMenu | ThickFrame | MinimizeBox | MaximizeBox = 0x00CF0000.
        /// </summary>
        [PublicAPI] public const int OverlappedWindow = 0x00CF0000;
        [PublicAPI] public const int PopupWindow = unchecked((int)0x80880000);
        [PublicAPI] public const int ChildWindow = 0x40000000;
    }
}
