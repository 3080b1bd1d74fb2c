using System.Reflection;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
	/// <summary>
	/// Only the members declared here are reachable through this interface; each property's DispId
	/// must match the shortcut object's dispatch ids, and the _VtblGap members hold the slots of the
	/// members left out, so each member keeps its place in the shortcut object's vtable.
	/// </summary>
	[ComImport, Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"), TypeIdentifier, DefaultMember("FullName")]
	public interface IWshShortcut
	{
		void _VtblGap1_1();
		string Arguments
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1000)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(1000)]
			set;
		}
		void _VtblGap2_7();
		string TargetPath
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1005)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(1005)]
			set;
		}
		void _VtblGap3_5();
		/// <summary>
		/// Nothing reaches the shortcut file until Save runs.
		/// </summary>
		[DispId(2001)]
		void Save();
	}
}
