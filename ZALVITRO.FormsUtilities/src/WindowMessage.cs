/*
 * Names Win32 window message numbers as int constants, so code that reads a message number can
 * switch on names instead of hex, for example in a WndProc override reading Message.Msg. Each
 * value is const, so it can serve as a case label, and its value is copied into calling assemblies
 * when they compile; a change here reaches callers only after they rebuild. Several names share
 * one value, and some First/Last pairs mark the inclusive bounds of a range rather than one
 * message.
 */
using System;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities {
    /// <summary>
    /// PublicAPI, from the JetBrains annotations, tells code analysis that these members are meant
    /// for outside callers, so they are not reported as unused.
    /// </summary>
    [PublicAPI]
    // ReSharper disable once InconsistentNaming
    public static class WindowMessage {
        /// <summary>
        /// Values mostly rise in declaration order but not strictly; Quit 0x0012 comes after
        /// EndSession 0x0016, for example, so find a number by its value rather than by its
        /// position.
        /// </summary>
        [PublicAPI] public const int Null = 0x0000;
        [PublicAPI] public const int Create = 0x0001;
        [PublicAPI] public const int Destroy = 0x0002;
        [PublicAPI] public const int Move = 0x0003;

        [PublicAPI] public const int Size = 0x0005;

        [PublicAPI] public const int Activate = 0x0006;

        /// <summary>
        /// SetFocus goes to the window gaining keyboard focus and KillFocus to the one losing it.
        /// </summary>
        [PublicAPI] public const int SetFocus = 0x0007;

        [PublicAPI] public const int KillFocus = 0x0008;

        [PublicAPI] public const int Enable = 0x000A;

        /// <summary>
        /// SetRedraw carries a flag that turns drawing off and back on, which is used around bulk
        /// updates to avoid flicker.
        /// </summary>
        [PublicAPI] public const int SetRedraw = 0x000B;

        [PublicAPI] public const int SetText = 0x000C;

        [PublicAPI] public const int GetText = 0x000D;

        /// <summary>
        /// GetTextLength reports the length of the text so a buffer can be sized before GetText
        /// fills it.
        /// </summary>
        [PublicAPI] public const int GetTextLength = 0x000E;

        [PublicAPI] public const int Paint = 0x000F;

        [PublicAPI] public const int Close = 0x0010;

        /// <summary>
        /// QueryEndSession asks whether the session may end, and EndSession then reports the
        /// outcome, so a window sees them in that order.
        /// </summary>
        [PublicAPI]
        public const int QueryEndSession = 0x0011;

        [PublicAPI] public const int QueryOpen = 0x0013;

        [PublicAPI]
        public const int EndSession = 0x0016;

        [PublicAPI] public const int Quit = 0x0012;
        [PublicAPI] public const int EraseBkgnd = 0x0014;
        [PublicAPI] public const int SysColorChange = 0x0015;

        [PublicAPI] public const int ShowWindow = 0x0018;

        /// <summary>
        /// WinIniChange and SettingChange are both 0x001A. One switch cannot use both as case
        /// labels, because the compiler rejects a duplicate case value.
        /// </summary>
        [PublicAPI]
        public const int WinIniChange = 0x001A;

        [PublicAPI]
        public const int SettingChange = 0x001A;

        [PublicAPI]
        public const int DevModeChange = 0x001B;

        [PublicAPI]
        public const int ActivateApp = 0x001C;

        [PublicAPI]
        public const int FontChange = 0x001D;

        [PublicAPI]
        public const int TimeChange = 0x001E;

        [PublicAPI] public const int CancelMode = 0x001F;

        [PublicAPI] public const int SetCursor = 0x0020;

        [PublicAPI]
        public const int MouseActivate = 0x0021;

        [PublicAPI] public const int ChildActivate = 0x0022;
        [PublicAPI] public const int QueueSync = 0x0023;

        [PublicAPI]
        public const int GetMinMaxInfo = 0x0024;

        [PublicAPI]
        public const int PaintIcon = 0x0026;

        [PublicAPI]
        public const int IconEraseBkgnd = 0x0027;

        [PublicAPI]
        public const int NextDlgCtl = 0x0028;

        [PublicAPI]
        public const int SpoolerStatus = 0x002A;

        /// <summary>
        /// Drawitem, MeasureItem, DeleteItem and CompareItem go to the owner of an owner-drawn
        /// control, so it can size, paint, release and sort its items.
        /// </summary>
        [PublicAPI]
        public const int Drawitem = 0x002B;

        [PublicAPI]
        public const int MeasureItem = 0x002C;

        [PublicAPI]
        public const int DeleteItem = 0x002D;

        [PublicAPI]
        public const int VKeyToItem = 0x002E;

        [PublicAPI]
        public const int CharToItem = 0x002F;

        [PublicAPI] public const int SetFont = 0x0030;

        [PublicAPI] public const int GetFont = 0x0031;
        [PublicAPI] public const int SetHotkey = 0x0032;
        [PublicAPI] public const int GetHotkey = 0x0033;

        [PublicAPI]
        public const int QueryDragIcon = 0x0037;

        [PublicAPI]
        public const int CompareItem = 0x0039;

        [PublicAPI]
        public const int GetObject = 0x003D;

        [PublicAPI]
        public const int Compacting = 0x0041;

        [PublicAPI]
        public const int CommNotify = 0x0044;

        [PublicAPI]
        public const int WindowPosChanging = 0x0046;

        [PublicAPI]
        public const int WindowPosChanged = 0x0047;

        [PublicAPI] public const int Power = 0x0048;

        /// <summary>
        /// CopyData carries a block of data from one window to another, including across processes.
        /// </summary>
        [PublicAPI]
        public const int CopyData = 0x004A;

        [PublicAPI]
        public const int CancelJournal = 0x004B;

        /// <summary>
        /// Notify is how common controls send notifications to their parent; the lParam points to a
        /// header that names the sender and the notification code.
        /// </summary>
        [PublicAPI]
        public const int Notify = 0x004E;

        [PublicAPI]
        public const int InputLangChangeRequest = 0x0050;

        [PublicAPI]
        public const int InputLangChange = 0x0051;
        [PublicAPI] public const int TCard = 0x0052;
        [PublicAPI] public const int Help = 0x0053;
        [PublicAPI] public const int UserChanged = 0x0054;

        [PublicAPI]
        public const int NotifyFormat = 0x0055;

        [PublicAPI]
        public const int ContextMenu = 0x007B;

        [PublicAPI]
        public const int StyleChanging = 0x007C;

        [PublicAPI]
        public const int StyleChanged = 0x007D;

        [PublicAPI]
        public const int DisplayChange = 0x007E;
        [PublicAPI]
        public const int GetIcon = 0x007F;

        [PublicAPI] public const int SetIcon = 0x0080;
        /// <summary>
        /// NcCreate arrives before Create, and NcDestroy arrives after Destroy, so they bracket the
        /// whole life of a window.
        /// </summary>
        [PublicAPI] public const int NcCreate = 0x0081;
        [PublicAPI] public const int NcDestroy = 0x0082;

        [PublicAPI]
        public const int NcCalcSize = 0x0083;

        /// <summary>
        /// The value returned for NcHitTest tells the system which part of the window a point is
        /// in. Overriding it is how a borderless form can be made draggable.
        /// </summary>
        [PublicAPI]
        public const int NcHitTest = 0x0084;

        [PublicAPI]
        public const int NcPaint = 0x0085;

        [PublicAPI]
        public const int NcActivate = 0x0086;

        [PublicAPI]
        public const int GetDlgCode = 0x0087;

        [PublicAPI]
        public const int SyncPaint = 0x0088;

        /// <summary>
        /// Each Nc mouse message is its client-area counterpart minus 0x0160. For example,
        /// LButtonDown 0x0201 − 0x0160 gives NcLButtonDown 0x00A1, and XButtonDown 0x020B gives
        /// NcXButtonDown 0x00AB.
        /// </summary>
        [PublicAPI]
        public const int NcMouseMove = 0x00A0;

        [PublicAPI]
        public const int NcLButtonDown = 0x00A1;

        [PublicAPI]
        public const int NcLButtonUp = 0x00A2;

        [PublicAPI]
        public const int NcLButtonDblClk = 0x00A3;

        [PublicAPI]
        public const int NcRButtonDown = 0x00A4;

        [PublicAPI]
        public const int NcRButtonUp = 0x00A5;

        [PublicAPI]
        public const int NcRButtonDblClk = 0x00A6;

        [PublicAPI]
        public const int NcMButtonDown = 0x00A7;

        [PublicAPI]
        public const int NcMButtonUp = 0x00A8;

        [PublicAPI]
        public const int NcMButtonDblClk = 0x00A9;

        [PublicAPI]
        public const int NcXButtonDown = 0x00AB;

        [PublicAPI]
        public const int NcXButtonUp = 0x00AC;

        [PublicAPI]
        public const int NcXButtonDblClk = 0x00AD;

        [PublicAPI]
        public const int InputDeviceChange = 0x00FE;
        /// <summary>
        /// Input 0x00FF carries raw input data. It sits just below the keyboard range that starts
        /// at KeyFirst.
        /// </summary>
        [PublicAPI] public const int Input = 0x00FF;
        /// <summary>
        /// KeyFirst shares 0x0100 with KeyDown, and ImeKeyLast shares 0x010F with ImeComposition. A
        /// range check value &gt;= KeyFirst &amp;&amp; value &lt;= ImeKeyLast covers all 16
        /// keyboard messages, while a switch can list only one name from each pair.
        /// </summary>
        [PublicAPI] public const int KeyFirst = 0x0100;
        [PublicAPI] public const int KeyDown = 0x0100;
        [PublicAPI] public const int KeyUp = 0x0101;
        [PublicAPI] public const int Char = 0x0102;

        [PublicAPI]
        public const int DeadChar = 0x0103;

        /// <summary>
        /// The Sys key messages come when Alt is held or F10 is pressed, and they are kept apart
        /// from plain KeyDown and Char.
        /// </summary>
        [PublicAPI]
        public const int SysKeyDown = 0x0104;

        [PublicAPI]
        public const int SysKeyUp = 0x0105;

        [PublicAPI]
        public const int SysChar = 0x0106;

        [PublicAPI]
        public const int SysDeadChar = 0x0107;

        [PublicAPI]
        public const int UniChar = 0x0109;

        [PublicAPI]
        public const int ImeStartComposition = 0x010D;

        [PublicAPI]
        public const int ImeEndComposition = 0x010E;

        [PublicAPI]
        public const int ImeComposition = 0x010F;

        [PublicAPI]
        public const int ImeKeyLast = 0x010F;

        [PublicAPI]
        public const int InitDialog = 0x0110;
        /// <summary>
        /// Command comes from menus, accelerators and child controls, while SysCommand comes from
        /// the window menu and title-bar buttons.
        /// </summary>
        [PublicAPI] public const int Command = 0x0111;
        [PublicAPI] public const int SysCommand = 0x0112;

        [PublicAPI]
        public const int Timer = 0x0113;

        [PublicAPI]
        public const int HScroll = 0x0114;

        [PublicAPI]
        public const int VScroll = 0x0115;

        [PublicAPI]
        public const int InitMenu = 0x0116;

        [PublicAPI]
        public const int InitMenuPopup = 0x0117;

        [PublicAPI]
        public const int Gesture = 0x0119;

        [PublicAPI]
        public const int GestureNotify = 0x011A;

        [PublicAPI]
        public const int MenuSelect = 0x011F;

        [PublicAPI]
        public const int MenuChar = 0x0120;

        [PublicAPI]
        public const int EnterIdle = 0x0121;

        [PublicAPI]
        public const int MenuRButtonUp = 0x0122;

        [PublicAPI]
        public const int MenuDrag = 0x0123;

        [PublicAPI]
        public const int MenuGetObject = 0x0124;

        [PublicAPI]
        public const int UnInitMenuPopup = 0x0125;

        [PublicAPI]
        public const int MenuCommand = 0x0126;

        [PublicAPI]
        public const int ChangeUiState = 0x0127;

        [PublicAPI]
        public const int UpdateUiState = 0x0128;

        [PublicAPI]
        public const int QueryUiState = 0x0129;
        /// <summary>
        /// The seven CtlColor messages, 0x0132 through 0x0138, are consecutive. They reach a parent
        /// before a child control paints, so the parent can choose its colors and brush.
        /// </summary>
        [PublicAPI] public const int CtlColorMsgBox = 0x0132;
        [PublicAPI] public const int CtlColorEdit = 0x0133;
        [PublicAPI] public const int CtlColorListBox = 0x0134;
        [PublicAPI] public const int CtlColorBtn = 0x0135;
        [PublicAPI] public const int CtlColorDlg = 0x0136;
        [PublicAPI] public const int CtlColorScrollBar = 0x0137;
        [PublicAPI] public const int CtlColorStatic = 0x0138;

        [PublicAPI]
        public const int GetHMenu = 0x01E1;

        /// <summary>
        /// MouseFirst shares 0x0200 with MouseMove, and the client mouse messages run up to
        /// MouseHWheel 0x020E. That makes 15 values inclusive, and ParentNotify 0x0210 lies outside
        /// them.
        /// </summary>
        [PublicAPI]
        public const int MouseFirst = 0x0200;
        [PublicAPI] public const int MouseMove = 0x0200;
        [PublicAPI] public const int LButtonDown = 0x0201;
        [PublicAPI] public const int LButtonUp = 0x0202;

        [PublicAPI]
        public const int LButtonDblClk = 0x0203;

        [PublicAPI]
        public const int RButtonDown = 0x0204;

        [PublicAPI]
        public const int RButtonUp = 0x0205;

        [PublicAPI]
        public const int RButtonDblClk = 0x0206;

        [PublicAPI]
        public const int MButtonDown = 0x0207;

        [PublicAPI]
        public const int MButtonUp = 0x0208;

        [PublicAPI]
        public const int MButtonDblClk = 0x0209;

        /// <summary>
        /// MouseWheel reports vertical wheel turns and MouseHWheel horizontal ones; both carry a
        /// signed delta in the high word of wParam.
        /// </summary>
        [PublicAPI]
        public const int MouseWheel = 0x020A;

        [PublicAPI]
        public const int XButtonDown = 0x020B;

        [PublicAPI]
        public const int XButtonUp = 0x020C;

        [PublicAPI]
        public const int XButtonDblClk = 0x020D;

        [PublicAPI]
        public const int MouseHWheel = 0x020E;

        [PublicAPI]
        public const int ParentNotify = 0x0210;

        [PublicAPI]
        public const int EnterMenuLoop = 0x0211;

        [PublicAPI]
        public const int ExitMenuLoop = 0x0212;

        [PublicAPI] public const int NextMenu = 0x0213;
        /// <summary>
        /// Sizing and Moving repeat while the user drags. They fall between EnterSizeMove 0x0231
        /// and ExitSizeMove 0x0232.
        /// </summary>
        [PublicAPI] public const int Sizing = 0x0214;

        [PublicAPI]
        public const int CaptureChanged = 0x0215;
        [PublicAPI] public const int Moving = 0x0216;

        [PublicAPI]
        public const int PowerBroadcast = 0x0218;

        [PublicAPI]
        public const int DeviceChange = 0x0219;

        /// <summary>
        /// The MDI messages 0x0220 to 0x0229 are consecutive. MdiSetMenu then jumps to 0x0230, and
        /// MdiRefreshMenu to 0x0234, past the size/move and DropFiles values.
        /// </summary>
        [PublicAPI]
        public const int MdiCreate = 0x0220;

        [PublicAPI]
        public const int MdiDestroy = 0x0221;

        [PublicAPI]
        public const int MdiActivate = 0x0222;

        [PublicAPI]
        public const int MdiRestore = 0x0223;
        [PublicAPI] public const int MdiNext = 0x0224;

        [PublicAPI]
        public const int MdiMaximize = 0x0225;
        [PublicAPI] public const int MdiTile = 0x0226;

        [PublicAPI]
        public const int MdiCascade = 0x0227;

        [PublicAPI]
        public const int MdiIconArrange = 0x0228;

        [PublicAPI]
        public const int MdiGetActive = 0x0229;

        [PublicAPI]
        public const int MdiSetMenu = 0x0230;

        [PublicAPI]
        public const int EnterSizeMove = 0x0231;

        [PublicAPI]
        public const int ExitSizeMove = 0x0232;

        [PublicAPI]
        public const int DropFiles = 0x0233;

        [PublicAPI]
        public const int MdiRefreshMenu = 0x0234;

        [PublicAPI]
        public const int Touch = 0x0240;

        [PublicAPI]
        public const int ImeSetContext = 0x0281;
        [PublicAPI] public const int ImeNotify = 0x0282;
        [PublicAPI] public const int ImeControl = 0x0283;

        [PublicAPI]
        public const int ImeCompositionFull = 0x0284;
        [PublicAPI] public const int ImeSelect = 0x0285;
        [PublicAPI] public const int ImeChar = 0x0286;

        [PublicAPI]
        public const int ImeRequest = 0x0288;

        [PublicAPI]
        public const int ImeKeyDown = 0x0290;

        [PublicAPI]
        public const int ImeKeyUp = 0x0291;

        /// <summary>
        /// The hover and leave values interleave: NcMouseHover 0x02A0, MouseHover 0x02A1,
        /// NcMouseLeave 0x02A2, MouseLeave 0x02A3. They are declared client first, so the
        /// declaration order is not the numeric order.
        /// </summary>
        [PublicAPI] public const int MouseHover = 0x02A1;

        [PublicAPI]
        public const int MouseLeave = 0x02A3;

        [PublicAPI]
        public const int NcMouseHover = 0x02A0;

        [PublicAPI]
        public const int NcMouseLeave = 0x02A2;

        [PublicAPI]
        public const int WtsSessionChange = 0x02B1;

        /// <summary>
        /// TabletFirst and TabletLast are inclusive bounds, 0x02C0 through 0x02DF, for 32 values,
        /// rather than single messages.
        /// </summary>
        [PublicAPI]
        public const int TabletFirst = 0x02c0;

        [PublicAPI]
        public const int TabletLast = 0x02df;

        /// <summary>
        /// Cut, Copy, Paste, Clear and Undo run consecutively from 0x0300 to 0x0304 and can be sent
        /// to edit controls to act on their selection.
        /// </summary>
        [PublicAPI]
        public const int Cut = 0x0300;
        [PublicAPI] public const int Copy = 0x0301;
        [PublicAPI] public const int Paste = 0x0302;
        [PublicAPI] public const int Clear = 0x0303;
        [PublicAPI] public const int Undo = 0x0304;

        [PublicAPI]
        public const int RenderFormat = 0x0305;

        [PublicAPI]
        public const int RenderAllFormats = 0x0306;

        [PublicAPI]
        public const int DestroyClipboard = 0x0307;

        /// <summary>
        /// DrawClipboard and ChangeCbChain belong to the clipboard viewer chain. ClipboardUpdate
        /// 0x031D goes to windows registered as clipboard format listeners.
        /// </summary>
        [PublicAPI]
        public const int DrawClipboard = 0x0308;

        [PublicAPI]
        public const int PaintClipboard = 0x0309;

        [PublicAPI]
        public const int VScrollClipboard = 0x030a;

        [PublicAPI]
        public const int SizeClipboard = 0x030b;

        [PublicAPI]
        public const int AskCbFormatName = 0x030c;

        [PublicAPI]
        public const int ChangeCbChain = 0x030d;

        [PublicAPI]
        public const int HScrollClipboard = 0x030e;

        [PublicAPI]
        public const int QueryNewPalette = 0x030f;

        [PublicAPI]
        public const int PaletteIsChanging = 0x0310;

        [PublicAPI]
        public const int PaletteChanged = 0x0311;

        /// <summary>
        /// HotKey 0x0312 arrives when a registered hot key is pressed. It is a different message
        /// from SetHotkey 0x0032 and GetHotkey 0x0033.
        /// </summary>
        [PublicAPI]
        public const int HotKey = 0x0312;
        [PublicAPI] public const int Print = 0x0317;

        [PublicAPI]
        public const int PrintClient = 0x0318;

        [PublicAPI]
        public const int AppCommand = 0x0319;

        [PublicAPI]
        public const int ThemeChanged = 0x031A;

        [PublicAPI]
        public const int ClipboardUpdate = 0x031D;

        /// <summary>
        /// The Dwm messages, 0x031E through 0x0326, report changes to desktop composition and its
        /// colors, and requests for thumbnails and previews.
        /// </summary>
        [PublicAPI]
        public const int DwmCompositionChanged = 0x031E;

        [PublicAPI]
        public const int DwmNcRenderingChanged = 0x031F;

        [PublicAPI]
        public const int DwmColorizationColorChanged = 0x0320;

        [PublicAPI]
        public const int DwmWindowMaximizedChange = 0x0321;

        [PublicAPI]
        public const int DwmSendIconIcThumbnail = 0x0323;

        [PublicAPI]
        public const int DwmSendIconIcLivePreviewBitmap = 0x0326;

        [PublicAPI]
        public const int GetTitleBarInfoEx = 0x033F;

        /// <summary>
        /// These are three more inclusive ranges: Handheld 0x0358 to 0x035F has 8 values, Afx
        /// 0x0360 to 0x037F has 32, and PenWin 0x0380 to 0x038F has 16.
        /// </summary>
        [PublicAPI]
        public const int HandheldFirst = 0x0358;

        [PublicAPI]
        public const int HandheldLast = 0x035F;
        [PublicAPI] public const int AfxFirst = 0x0360;
        [PublicAPI] public const int AfxLast = 0x037F;

        [PublicAPI]
        public const int PenWinFirst = 0x0380;

        [PublicAPI]
        public const int PenWinLast = 0x038F;

        /// <summary>
        /// User 0x0400 (1024) is the base for messages private to one window class; for example,
        /// User + 1 is 0x0401. App 0x8000 (32768) starts a range for messages that are private to
        /// the application.
        /// </summary>
        [PublicAPI]
        public const int User = 0x0400;
        [PublicAPI] public const int App = 0x8000;
    }
}
