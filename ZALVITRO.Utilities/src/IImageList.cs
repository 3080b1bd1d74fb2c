/*
 * COM interop declarations for the Windows image list interface, which is identified by the Guid
 * below, plus two structs that its methods use. The methods are declared in vtable order, so
 * inserting, removing or reordering them would send calls to the wrong native slot.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZALVITRO.Utilities {
	/// <summary>
	/// https://code.google.com/p/powershell-toast-notification/source/browse/trunk/PsToastNotification/Assembly/VistaBridge/Interop/IImageList.cs?r=9
	/// </summary>
	[Guid("46EB5926-582E-4017-9FDF-E8998DAA0950")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IImageList
	{
		/// <summary>
		/// PreserveSig keeps the native HRESULT as the int return value instead of turning failures
		/// into exceptions, so callers must check it; pi receives the new image index.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int Add(IntPtr hbmImage, IntPtr hbmMask, ref int pi);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int ReplaceIcon(int i, IntPtr hicon, ref int pi);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int SetOverlayImage(int iImage, int iOverlay);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int Replace(int i, IntPtr hbmImage, IntPtr hbmMask);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int AddMasked(IntPtr hbmImage, int crMask, ref int pi);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int Draw(ref IMAGELISTDRAWPARAMS pimldp);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int Remove(int i);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int GetIcon(int i, int flags, ref IntPtr picon);
	}

	public struct IMAGEINFO
	{
		public IntPtr hbmImage;
		public IntPtr hbmMask;
		public int Unused1;
		public int Unused2;
		public RECT rcImage;
	}

	/// <summary>
	/// C# structs are laid out sequentially by default, so the field order must match the native
	/// struct; cbSize is conventionally set to Marshal.SizeOf of this struct.
	/// </summary>
	public struct IMAGELISTDRAWPARAMS
	{
		public int cbSize;
		public IntPtr himl;
		public int i;
		public IntPtr hdcDst;
		public int x;
		public int y;
		public int cx;
		public int cy;
		public int xBitmap;        // x offest from the upperleft of bitmap
		public int yBitmap;        // y offset from the upperleft of bitmap
		public int rgbBk;
		public int rgbFg;
		public int fStyle;
		public int dwRop;
		public int fState;
		public int Frame;
		public int crEffect;
	}
}
