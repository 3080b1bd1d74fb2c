/*
 * Supplies the client's icons from .ico files on disk and falls back, one icon at a time, to the
 * built-in DefaultIcons entry when a file can't be loaded. Each getter builds its icon or array
 * the first time it is read, stores it in a static field and returns that same instance on every
 * later read. The three private loaders differ only in which subfolder of AppGlobal.IconsPath they
 * read. Each turns any load failure into null so that the getters' ?? fallback takes over.
 * IsCachedIcon checks by reference whether an icon is one of the instances held in these caches.
 */
using System;
using System.IO;
using System.Drawing;
using SysIcon = System.Drawing.Icon;

namespace Torvivia.WindowsClient
{
	/// <summary>
	/// Static class used to retrieve Torvivia icons.
	/// </summary>
	static class TorviviaIcons
	{
		#region FIELDS

		/// <summary>
		/// Cached main icon. It stays null until Torvivia is first read, and IsCachedIcon compares
		/// against it whether or not it is set.
		/// </summary>
		private static SysIcon _torvivia;
		/// <summary>
		/// Cached icon arrays, each null until its property is first read. IsCachedIcon skips any
		/// that are still null, so an icon is reported as cached only once its set has been built.
		/// </summary>
		private static SysIcon[] _taskIcons, _busyIcons, _greenNotifyIcons, _yellowNotifyIcons;

		#endregion

		#region PROPERTIES

		#region internal

		/// <summary>
		/// Loaded once on first read. A missing or unreadable torvivia.ico falls back to the
		/// built-in icon, so this never returns null as long as that icon exists.
		/// </summary>
		internal static SysIcon Torvivia
		{
			// GetIcon runs only while the field is null, and the assignment stores whichever icon
			// the ?? chain produced.
			get { return _torvivia ?? (_torvivia = GetIcon("torvivia") ?? DefaultIcons.Torvivia); }
		}

		/// <summary>
		/// Task count icons in a fixed order: index n-1 holds the TaskCountn icon for n from 1 to
		/// 99, and index 99 holds TaskCount99Plus, for 100 entries. For example, TaskIcons[4] is
		/// loaded from IconsPath, TaskIcons, TaskCount5.ico, or is DefaultIcons.TaskCount5 if that
		/// file fails.
		/// </summary>
		internal static SysIcon[] TaskIcons
		{
			get
			{
				// Built once. Each of the 100 slots falls back on its own, so one missing file
				// swaps in only that slot's built-in icon and the rest still come from disk.
				if (_taskIcons == null)
				{
					_taskIcons = new[]
					{
						GetTaskIcon("TaskCount1") ?? DefaultIcons.TaskCount1,
						GetTaskIcon("TaskCount2") ?? DefaultIcons.TaskCount2,
						GetTaskIcon("TaskCount3") ?? DefaultIcons.TaskCount3,
						GetTaskIcon("TaskCount4") ?? DefaultIcons.TaskCount4,
						GetTaskIcon("TaskCount5") ?? DefaultIcons.TaskCount5,
						GetTaskIcon("TaskCount6") ?? DefaultIcons.TaskCount6,
						GetTaskIcon("TaskCount7") ?? DefaultIcons.TaskCount7,
						GetTaskIcon("TaskCount8") ?? DefaultIcons.TaskCount8,
						GetTaskIcon("TaskCount9") ?? DefaultIcons.TaskCount9,
						GetTaskIcon("TaskCount10") ?? DefaultIcons.TaskCount10,
						GetTaskIcon("TaskCount11") ?? DefaultIcons.TaskCount11,
						GetTaskIcon("TaskCount12") ?? DefaultIcons.TaskCount12,
						GetTaskIcon("TaskCount13") ?? DefaultIcons.TaskCount13,
						GetTaskIcon("TaskCount14") ?? DefaultIcons.TaskCount14,
						GetTaskIcon("TaskCount15") ?? DefaultIcons.TaskCount15,
						GetTaskIcon("TaskCount16") ?? DefaultIcons.TaskCount16,
						GetTaskIcon("TaskCount17") ?? DefaultIcons.TaskCount17,
						GetTaskIcon("TaskCount18") ?? DefaultIcons.TaskCount18,
						GetTaskIcon("TaskCount19") ?? DefaultIcons.TaskCount19,
						GetTaskIcon("TaskCount20") ?? DefaultIcons.TaskCount20,
						GetTaskIcon("TaskCount21") ?? DefaultIcons.TaskCount21,
						GetTaskIcon("TaskCount22") ?? DefaultIcons.TaskCount22,
						GetTaskIcon("TaskCount23") ?? DefaultIcons.TaskCount23,
						GetTaskIcon("TaskCount24") ?? DefaultIcons.TaskCount24,
						GetTaskIcon("TaskCount25") ?? DefaultIcons.TaskCount25,
						GetTaskIcon("TaskCount26") ?? DefaultIcons.TaskCount26,
						GetTaskIcon("TaskCount27") ?? DefaultIcons.TaskCount27,
						GetTaskIcon("TaskCount28") ?? DefaultIcons.TaskCount28,
						GetTaskIcon("TaskCount29") ?? DefaultIcons.TaskCount29,
						GetTaskIcon("TaskCount30") ?? DefaultIcons.TaskCount30,
						GetTaskIcon("TaskCount31") ?? DefaultIcons.TaskCount31,
						GetTaskIcon("TaskCount32") ?? DefaultIcons.TaskCount32,
						GetTaskIcon("TaskCount33") ?? DefaultIcons.TaskCount33,
						GetTaskIcon("TaskCount34") ?? DefaultIcons.TaskCount34,
						GetTaskIcon("TaskCount35") ?? DefaultIcons.TaskCount35,
						GetTaskIcon("TaskCount36") ?? DefaultIcons.TaskCount36,
						GetTaskIcon("TaskCount37") ?? DefaultIcons.TaskCount37,
						GetTaskIcon("TaskCount38") ?? DefaultIcons.TaskCount38,
						GetTaskIcon("TaskCount39") ?? DefaultIcons.TaskCount39,
						GetTaskIcon("TaskCount40") ?? DefaultIcons.TaskCount40,
						GetTaskIcon("TaskCount41") ?? DefaultIcons.TaskCount41,
						GetTaskIcon("TaskCount42") ?? DefaultIcons.TaskCount42,
						GetTaskIcon("TaskCount43") ?? DefaultIcons.TaskCount43,
						GetTaskIcon("TaskCount44") ?? DefaultIcons.TaskCount44,
						GetTaskIcon("TaskCount45") ?? DefaultIcons.TaskCount45,
						GetTaskIcon("TaskCount46") ?? DefaultIcons.TaskCount46,
						GetTaskIcon("TaskCount47") ?? DefaultIcons.TaskCount47,
						GetTaskIcon("TaskCount48") ?? DefaultIcons.TaskCount48,
						GetTaskIcon("TaskCount49") ?? DefaultIcons.TaskCount49,
						GetTaskIcon("TaskCount50") ?? DefaultIcons.TaskCount50,
						GetTaskIcon("TaskCount51") ?? DefaultIcons.TaskCount51,
						GetTaskIcon("TaskCount52") ?? DefaultIcons.TaskCount52,
						GetTaskIcon("TaskCount53") ?? DefaultIcons.TaskCount53,
						GetTaskIcon("TaskCount54") ?? DefaultIcons.TaskCount54,
						GetTaskIcon("TaskCount55") ?? DefaultIcons.TaskCount55,
						GetTaskIcon("TaskCount56") ?? DefaultIcons.TaskCount56,
						GetTaskIcon("TaskCount57") ?? DefaultIcons.TaskCount57,
						GetTaskIcon("TaskCount58") ?? DefaultIcons.TaskCount58,
						GetTaskIcon("TaskCount59") ?? DefaultIcons.TaskCount59,
						GetTaskIcon("TaskCount60") ?? DefaultIcons.TaskCount60,
						GetTaskIcon("TaskCount61") ?? DefaultIcons.TaskCount61,
						GetTaskIcon("TaskCount62") ?? DefaultIcons.TaskCount62,
						GetTaskIcon("TaskCount63") ?? DefaultIcons.TaskCount63,
						GetTaskIcon("TaskCount64") ?? DefaultIcons.TaskCount64,
						GetTaskIcon("TaskCount65") ?? DefaultIcons.TaskCount65,
						GetTaskIcon("TaskCount66") ?? DefaultIcons.TaskCount66,
						GetTaskIcon("TaskCount67") ?? DefaultIcons.TaskCount67,
						GetTaskIcon("TaskCount68") ?? DefaultIcons.TaskCount68,
						GetTaskIcon("TaskCount69") ?? DefaultIcons.TaskCount69,
						GetTaskIcon("TaskCount70") ?? DefaultIcons.TaskCount70,
						GetTaskIcon("TaskCount71") ?? DefaultIcons.TaskCount71,
						GetTaskIcon("TaskCount72") ?? DefaultIcons.TaskCount72,
						GetTaskIcon("TaskCount73") ?? DefaultIcons.TaskCount73,
						GetTaskIcon("TaskCount74") ?? DefaultIcons.TaskCount74,
						GetTaskIcon("TaskCount75") ?? DefaultIcons.TaskCount75,
						GetTaskIcon("TaskCount76") ?? DefaultIcons.TaskCount76,
						GetTaskIcon("TaskCount77") ?? DefaultIcons.TaskCount77,
						GetTaskIcon("TaskCount78") ?? DefaultIcons.TaskCount78,
						GetTaskIcon("TaskCount79") ?? DefaultIcons.TaskCount79,
						GetTaskIcon("TaskCount80") ?? DefaultIcons.TaskCount80,
						GetTaskIcon("TaskCount81") ?? DefaultIcons.TaskCount81,
						GetTaskIcon("TaskCount82") ?? DefaultIcons.TaskCount82,
						GetTaskIcon("TaskCount83") ?? DefaultIcons.TaskCount83,
						GetTaskIcon("TaskCount84") ?? DefaultIcons.TaskCount84,
						GetTaskIcon("TaskCount85") ?? DefaultIcons.TaskCount85,
						GetTaskIcon("TaskCount86") ?? DefaultIcons.TaskCount86,
						GetTaskIcon("TaskCount87") ?? DefaultIcons.TaskCount87,
						GetTaskIcon("TaskCount88") ?? DefaultIcons.TaskCount88,
						GetTaskIcon("TaskCount89") ?? DefaultIcons.TaskCount89,
						GetTaskIcon("TaskCount90") ?? DefaultIcons.TaskCount90,
						GetTaskIcon("TaskCount91") ?? DefaultIcons.TaskCount91,
						GetTaskIcon("TaskCount92") ?? DefaultIcons.TaskCount92,
						GetTaskIcon("TaskCount93") ?? DefaultIcons.TaskCount93,
						GetTaskIcon("TaskCount94") ?? DefaultIcons.TaskCount94,
						GetTaskIcon("TaskCount95") ?? DefaultIcons.TaskCount95,
						GetTaskIcon("TaskCount96") ?? DefaultIcons.TaskCount96,
						GetTaskIcon("TaskCount97") ?? DefaultIcons.TaskCount97,
						GetTaskIcon("TaskCount98") ?? DefaultIcons.TaskCount98,
						GetTaskIcon("TaskCount99") ?? DefaultIcons.TaskCount99,
						GetTaskIcon("TaskCount99Plus") ?? DefaultIcons.TaskCount99Plus
					};
				}
				return _taskIcons;
			}
		}

		/// <summary>
		/// Eight busy icons. File icon_busy_01 sits at index 0 with DefaultIcons.BusyIcon0 as its
		/// fallback, so file numbers run one ahead of the index and the fallback names.
		/// </summary>
		internal static SysIcon[] BusyIcons
		{
			get
			{
				if (_busyIcons == null)
				{
					_busyIcons = new[]
					{
						GetStatusIcon("icon_busy_01") ?? DefaultIcons.BusyIcon0,
						GetStatusIcon("icon_busy_02") ?? DefaultIcons.BusyIcon1,
						GetStatusIcon("icon_busy_03") ?? DefaultIcons.BusyIcon2,
						GetStatusIcon("icon_busy_04") ?? DefaultIcons.BusyIcon3,
						GetStatusIcon("icon_busy_05") ?? DefaultIcons.BusyIcon4,
						GetStatusIcon("icon_busy_06") ?? DefaultIcons.BusyIcon5,
						GetStatusIcon("icon_busy_07") ?? DefaultIcons.BusyIcon6,
						GetStatusIcon("icon_busy_08") ?? DefaultIcons.BusyIcon7
					};
				}
				return _busyIcons;
			}
		}

		/// <summary>
		/// Six green notify icons from the Statusicons folder: files _01 to _06 fill indices 0 to
		/// 5, with GreenNotifyIcon0 to GreenNotifyIcon5 as fallbacks.
		/// </summary>
		internal static SysIcon[] GreenNotifyIcons
		{
			get
			{
				if (_greenNotifyIcons == null)
				{
					_greenNotifyIcons = new[]
					{
						GetStatusIcon("icon_tasklist_torvivia_green_01") ?? DefaultIcons.GreenNotifyIcon0,
						GetStatusIcon("icon_tasklist_torvivia_green_02") ?? DefaultIcons.GreenNotifyIcon1,
						GetStatusIcon("icon_tasklist_torvivia_green_03") ?? DefaultIcons.GreenNotifyIcon2,
						GetStatusIcon("icon_tasklist_torvivia_green_04") ?? DefaultIcons.GreenNotifyIcon3,
						GetStatusIcon("icon_tasklist_torvivia_green_05") ?? DefaultIcons.GreenNotifyIcon4,
						GetStatusIcon("icon_tasklist_torvivia_green_06") ?? DefaultIcons.GreenNotifyIcon5,
					};
				}
				return _greenNotifyIcons;
			}
		}

		/// <summary>
		/// Same layout as GreenNotifyIcons: six entries, with file _01 at index 0 and
		/// YellowNotifyIcon0 to YellowNotifyIcon5 as fallbacks.
		/// </summary>
		internal static SysIcon[] YellowNotifyIcons
		{
			get
			{
				if (_yellowNotifyIcons == null)
				{
					_yellowNotifyIcons = new[]
					{
						GetStatusIcon("icon_tasklist_torvivia_yellow_01") ?? DefaultIcons.YellowNotifyIcon0,
						GetStatusIcon("icon_tasklist_torvivia_yellow_02") ?? DefaultIcons.YellowNotifyIcon1,
						GetStatusIcon("icon_tasklist_torvivia_yellow_03") ?? DefaultIcons.YellowNotifyIcon2,
						GetStatusIcon("icon_tasklist_torvivia_yellow_04") ?? DefaultIcons.YellowNotifyIcon3,
						GetStatusIcon("icon_tasklist_torvivia_yellow_05") ?? DefaultIcons.YellowNotifyIcon4,
						GetStatusIcon("icon_tasklist_torvivia_yellow_06") ?? DefaultIcons.YellowNotifyIcon5
					};
				}
				return _yellowNotifyIcons;
			}
		}

		#endregion

		#endregion

		#region METHODS

		#region STATIC

		/// <summary>
		/// Reads straight from the icons folder; for "torvivia" the path is IconsPath combined with
		/// torvivia.ico.
		/// </summary>
		private static SysIcon GetIcon(string name)
		{
			try
			{
				return new SysIcon(Path.Combine(AppGlobal.IconsPath, name + ".ico"));
			}
			catch
			{
				// Any exception from the constructor, such as a missing file or one that isn't a
				// valid icon, becomes null, so the caller's ?? picks the built-in icon instead of
				// throwing.
				return null;
			}
		}

		/// <summary>
		/// Reads from the Statusicons subfolder, which the busy and notify sets use, and returns
		/// null on failure like GetIcon.
		/// </summary>
		private static SysIcon GetStatusIcon(string name)
		{
			try
			{
				return new SysIcon(Path.Combine(AppGlobal.IconsPath, "Statusicons", name + ".ico"));
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Reads from the TaskIcons subfolder, which only TaskIcons uses, and also returns null on
		/// any load error.
		/// </summary>
		private static SysIcon GetTaskIcon(string name)
		{
			try
			{
				return new SysIcon(Path.Combine(AppGlobal.IconsPath, "TaskIcons", name + ".ico"));
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Compares by reference, not by image content, against the main icon and every array
		/// already built; it does not load sets that haven't been read yet. A new SysIcon made from
		/// the same file therefore reports false. A null argument matches while _torvivia is still
		/// unset, because both sides of the first comparison are then null.
		/// </summary>
		internal static bool IsCachedIcon(SysIcon icon)
		{
			return icon == _torvivia || (_busyIcons != null && Array.Exists(_busyIcons, delegate(SysIcon ic) { return ic == icon; })) ||
					(_greenNotifyIcons != null && Array.Exists(_greenNotifyIcons, delegate(SysIcon ic) { return ic == icon; })) ||
					(_yellowNotifyIcons != null && Array.Exists(_yellowNotifyIcons, delegate(SysIcon ic) { return ic == icon; })) ||
					(_taskIcons != null && Array.Exists(_taskIcons, delegate(SysIcon ic) { return ic == icon; }));
		}

		#endregion

		#endregion
	}
}
