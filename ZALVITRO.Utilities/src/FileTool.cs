/*
 * Wraps common file and directory chores in retrying helpers that catch I/O failures and return
 * false or null or retry instead of failing at once, plus a few Windows shell and kernel lookups.
 * Retrying methods share one pattern: a loop, a countdown of retries and a sleep of
 * sleepCentiSeconds*10+1 ms between attempts. DeleteFilesAsync and DeleteDirectoriesAsync put
 * paths on shared static queues that one lazily started background thread per queue drains; each
 * thread stops itself after about a minute with an empty queue. Temporary streams come from
 * GetTempFileStream, whose TempFileStream deletes its file on close and also queues the path for
 * background deletion. Stream openers all funnel into GetFileStream, which retries I/O errors and
 * halves the buffer on memory failures.
 */
#region Using directives

using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using ZALVITRO.TempPathTool;
using ZALVITRO.TSCollections.Generic;
using JetBrains.ReSharper.Annotations;
using Microsoft.Win32.SafeHandles;

#endregion

namespace ZALVITRO.Utilities
{
	public static class FileTool
	{
		#region nested types

		/// <summary>
		/// FileStream over a temp file opened with DeleteOnClose, so disposing it removes the file.
		/// </summary>
		private sealed class TempFileStream : FileStream
		{
			readonly string _path;

			internal TempFileStream(string path, FileMode fileMode, FileAccess fileAccess, FileShare fileShare,
				int bufferSize) :
				base(path, fileMode, fileAccess, fileShare, bufferSize, FileOptions.DeleteOnClose)
			{
				this._path = path;
			}

			protected override void Dispose(bool disposing)
			{
				base.Dispose(disposing);
				// Also queues the path for background deletion; the deleter skips paths that no
				// longer exist, so a file already removed by DeleteOnClose costs only an existence
				// check.
				FileTool.DeleteFilesAsync(this._path);
			}
		}

		/// <summary>
		/// Filled by GetFileInformationByHandle; the field order and types must stay in the
		/// BY_HANDLE_FILE_INFORMATION layout for marshaling to work.
		/// </summary>
		private struct FileInformation
		{
			[UsedImplicitly] public uint FileAttributes;
			[UsedImplicitly] public System.Runtime.InteropServices.ComTypes.FILETIME CreationTime;
			[UsedImplicitly] public System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
			[UsedImplicitly] public System.Runtime.InteropServices.ComTypes.FILETIME LastWriteTime;
			[UsedImplicitly] public uint VolumeSerialNumber;
			[UsedImplicitly] public uint FileSizeHigh;
			[UsedImplicitly] public uint FileSizeLow;
			[UsedImplicitly] public uint NumberOfLinks;
			[UsedImplicitly] public uint FileIndexHigh;
			[UsedImplicitly] public uint FileIndexLow;
		}

		/// <summary>
		/// Flags for AssocQueryString; Init_ByExeName and Open_ByExeName share the value 0x2.
		/// </summary>
		[Flags]
		private enum AssocF
		{
			Init_NoRemapCLSID=0x1,
			Init_ByExeName=0x2,
			Open_ByExeName=0x2,
			Init_DefaultToStar=0x4,
			Init_DefaultToFolder=0x8,
			NoUserSettings=0x10,
			NoTruncate=0x20,
			Verify=0x40,
			RemapRunDll=0x80,
			NoFixUps=0x100,
			IgnoreBaseClass=0x200
		}

		private enum AssocStr
		{
			Command=1,
			Executable,
			FriendlyDocName,
			FriendlyAppName,
			NoOpen,
			ShellNewValue,
			DDECommand,
			DDEIfExec,
			DDEApplication,
			DDETopic
		}

		/// <summary>
		/// Each value is also passed to SHGetImageList as the image-list index (0 large, 1 small, 2
		/// extra large, 4 jumbo), so the numbers must not change.
		/// </summary>
		public enum IconSize
		{
			SmallIcon16=SHGFI_SMALLICON,
			MediumIcon32=SHGFI_LARGEICON,
			LargeIcon48=SHIL_EXTRALARGE,
			ExtraLargeIcon=SHIL_JUMBO
		}

		public struct SHFILEINFO
		{
			public IntPtr hIcon;
			public int    iIcon;
			public uint   dwAttributes;

			/// <summary>
			/// Fixed-size inline buffers; SizeConst must match the native struct or Marshal.SizeOf
			/// and the returned strings go wrong.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
			public string szDisplayName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
			public string szTypeName;
		}

		[Flags]
		private enum SHGetFileInfoConstants
		{
			SHGFI_ICON         =0x100,     // get icon
			SHGFI_DISPLAYNAME  =0x200,     // get display name
			SHGFI_TYPENAME     =0x400,     // get type name
			SHGFI_ATTRIBUTES   =0x800,     // get attributes
			SHGFI_ICONLOCATION =0x1000,    // get icon location
			SHGFI_EXETYPE      =0x2000,    // return exe type
			SHGFI_SYSICONINDEX =0x4000,    // get system icon index
			SHGFI_LINKOVERLAY  =0x8000,    // put a link overlay on icon
			SHGFI_SELECTED     =0x10000,   // show icon in selected state
			SHGFI_ATTR_SPECIFIED=0x20000,  // get only specified attributes
			/// <summary>
			/// Zero, so it adds nothing when ORed; large is the default whenever SHGFI_SMALLICON is
			/// absent.
			/// </summary>
			SHGFI_LARGEICON=0x0,           // get large icon
			SHGFI_SMALLICON=0x1,           // get small icon
			SHGFI_OPENICON=0x2,            // get open icon
			SHGFI_SHELLICONSIZE=0x4,       // get shell size icon
			SHGFI_PIDL=0x8,                // pszPath is a pidl
			SHGFI_USEFILEATTRIBUTES=0x10,  // use passed dwFileAttribute
			SHGFI_ADDOVERLAYS=0x20,        // apply the appropriate overlays
			SHGFI_OVERLAYINDEX=0x40,       // Get the index of the overlay
		}

		#endregion

		#region DLL-import-related definitions

		private const int SHGFI_SMALLICON=1;
		private const int SHGFI_LARGEICON=0;
		private const int SHIL_JUMBO=4;
		private const int SHIL_EXTRALARGE=2;

		[DllImport("user32.dll", SetLastError=true)]
		static extern bool DestroyIcon(IntPtr hIcon);

		[DllImport("shell32")]
		private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes,
			ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

		[DllImport("shell32.dll")]
		static extern int SHGetImageList(int iImageList, ref Guid riid, out IImageList ppv);

		[DllImport("Shlwapi.dll", CharSet=CharSet.Auto, SetLastError=true)]
		static extern uint AssocQueryString(
			AssocF flags,
			AssocStr str,
			string pszAssoc,
			string pszExtra,
			[Out] System.Text.StringBuilder sOut,
			[In, Out] ref uint nOut);

		[DllImport("kernel32.dll", SetLastError=true)]
		private static extern bool GetFileInformationByHandle(IntPtr fileHandle, out FileInformation fileInformation);

		#endregion

		#region Fields

		/// <summary>
		/// Guards creation and replacement of _fileDeleteThread; the queue itself is shared with
		/// the thread through SimpleList's own synchronization.
		/// </summary>
		private static readonly object                 FileDeleteThreadSync=new object();
		private static readonly SimpleList<string>     FilesToDelete       =new SimpleList<string>();
		private static Thread                          _fileDeleteThread;

		private static readonly object                 DirectoryDeleteThreadSync=new object();
		private static readonly SimpleList<string>     DirectoriesToDelete       =new SimpleList<string>();
		private static Thread                          _directoryDeleteThread;
		#endregion

		#region Ctor

		/// <summary>
		/// Subscribes once per process so a shutdown request can detach both deleter threads.
		/// </summary>
		static FileTool()
		{
			BasicTools.ShutdownBackgroundThreadsRequested+=OnShutdownBackgroundThreadsRequested;
		}

		/// <summary>
		/// Clearing the references makes each running deleter see it is no longer the current
		/// thread and leave its loop; queued paths are not touched.
		/// </summary>
		private static void OnShutdownBackgroundThreadsRequested(object sender, BasicTools.ShutdownBackgroundThreadsEventArgs e)
		{
			lock(FileDeleteThreadSync)
				_fileDeleteThread=null;
			lock(DirectoryDeleteThreadSync)
				_directoryDeleteThread=null;
		}
		#endregion

		#region other methods

		/// <summary>
		/// Returns true when the file is gone, including when it never existed. With retries=2 and
		/// sleepCentiSeconds=20 it makes up to 3 attempts with 201 ms pauses, then returns false.
		/// </summary>
		public static bool DeleteFile(this string path, bool removeReadOnly=false, byte retries=2, byte sleepCentiSeconds=20)
		{
			while(File.Exists(path))
			{
				try
				{
					if(removeReadOnly)
					{
						// A failure to clear read-only is swallowed; File.Delete below then fails
						// and the retry path takes over.
						try { new FileInfo(path).IsReadOnly=false; /*set file to RW from RO*/ }
						catch(Exception exc)
						{
							// ThreadAbortException is always rethrown here and throughout, so
							// aborting a thread still works while other errors are swallowed.
							if(exc is ThreadAbortException) throw;
						}
					}

					File.Delete(path);
					return true;
				}
				catch(Exception exc)
				{
					if(exc is ThreadAbortException) throw;
					if(retries-->0)
						Thread.Sleep(sleepCentiSeconds*10+1);
					else
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Tries a recursive delete; if that fails it deletes what it can piece by piece and
		/// retries the whole delete. Returns true when the directory is gone, false once retries
		/// run out.
		/// </summary>
		public static bool DeleteDirectory(string path, bool removeReadOnly=false, byte retries=2, byte sleepCentiSeconds=20)
		{
			while(Directory.Exists(path))
			{
				try
				{
					if(removeReadOnly)
					{
						try { new DirectoryInfo(path).Attributes&=~FileAttributes.ReadOnly; /*set file to RW from RO*/ }
						catch(Exception exc)
						{
							if(exc is ThreadAbortException) throw;
						}
					}

					Directory.Delete(path, true);
					return true;
				}
				catch(Exception exc)
				{
					if(exc is ThreadAbortException) throw;
					try
					{
						// Files get a single attempt each, then every subdirectory recurses with
						// the full retry budget, so locked items are cleared away before the next
						// Directory.Delete try.
						string[] files=Directory.GetFiles(path, "*", SearchOption.AllDirectories);
						foreach(string f in files)
							DeleteFile(f, removeReadOnly, 0, 0);

						string[] dirs=Directory.GetDirectories(path, "*", SearchOption.AllDirectories);
						foreach(string d in dirs)
							DeleteDirectory(d, removeReadOnly, retries, sleepCentiSeconds);
					}
					catch(Exception e) { if(e is ThreadAbortException) throw; }

					if(retries-->0)
						Thread.Sleep(sleepCentiSeconds*10+1);
					else
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Post-order walk: children are pruned first, so a tree containing only empty folders
		/// collapses fully, path itself included. Any error, such as a missing path, stops that
		/// level silently while siblings already processed stay deleted.
		/// </summary>
		public static void DeleteEmptyDirectories(this string path, bool removeReadOnly=false)
		{
			try
			{
				string[] dirs=Directory.GetDirectories(path);

				foreach(string d in dirs)
					DeleteEmptyDirectories(d, removeReadOnly);

				if(Directory.GetFileSystemEntries(path).Length==0)
				{
					if(removeReadOnly)
					{
						try { new DirectoryInfo(path).Attributes&=~FileAttributes.ReadOnly; /*set file to RW from RO*/ }
						catch(Exception exc)
						{
							if(exc is ThreadAbortException) throw;
						}
					}

					Directory.Delete(path);
				}
			}
			catch(Exception exc)
			{
				if(exc is ThreadAbortException) throw;
			}
		}

		/// <summary>
		/// Throws if the source is missing or the destination exists. Moves within one volume root
		/// use Directory.Move; across roots it copies then deletes the source, removing a partial
		/// copy if anything throws.
		/// </summary>
		public static void MoveDirectory(string srcDir, string destDir)
		{
			bool createdDestDir=false;
			try
			{
				if(!Directory.Exists(srcDir)) throw new Exception("Source directory does not exist");
				if(Directory.Exists(destDir)) throw new Exception("Destination directory already exists");
				
				if(Directory.GetDirectoryRoot(srcDir)==Directory.GetDirectoryRoot(destDir))
					Directory.Move(srcDir, destDir);
				else
				{
					// Set before copying so the catch block removes whatever part of the
					// destination was already written.
					createdDestDir=true;
					CopyDirectory(new DirectoryInfo(srcDir), new DirectoryInfo(destDir));
					DeleteDirectory(srcDir, true);
				}
			}
			catch
			{
				if(createdDestDir)
					DeleteDirectory(destDir, true);
				throw;
			}
		}

		/// <summary>
		/// Recursively copies files and folders, carrying over attributes. Without overwrite, an
		/// existing destination file makes CopyTo throw, and existing folder attributes are left as
		/// they are.
		/// </summary>
		private static void CopyDirectory(DirectoryInfo srcDir, DirectoryInfo destDir, bool overwrite=false)
		{
			if(!destDir.Exists)
			{
				destDir.Create();
				destDir.Attributes=srcDir.Attributes;
			}
			else if(overwrite)
				destDir.Attributes=srcDir.Attributes;

			// Copy each file into it's new directory.
			foreach(FileInfo fi in srcDir.GetFiles())
			{
				FileInfo newFile=new FileInfo(Path.Combine(destDir.FullName, fi.Name));
				fi.CopyTo(newFile.FullName, overwrite);
				newFile.Attributes=fi.Attributes;
			}

			// Copy each subdirectory using recursion.
			foreach(DirectoryInfo diSourceSubDir in srcDir.GetDirectories())
			{
				DirectoryInfo nextTargetSubDir=new DirectoryInfo(Path.Combine(destDir.FullName, diSourceSubDir.Name));
				CopyDirectory(diSourceSubDir, nextTargetSubDir, overwrite);
			}
		}

		/// <summary>
		/// Ignores null so callers can pass a possibly unset name, as GetTempFileStream does on
		/// failure.
		/// </summary>
		public static void DeleteFileAsync(string file)
		{
			if(file!=null)
				DeleteFilesAsync(file);
		}

		/// <summary>
		/// Queues files for deletion on a background thread and returns at once. After final
		/// shutdown has been requested no thread is used: each file gets one synchronous attempt
		/// and those that fail get one more.
		/// </summary>
		public static void DeleteFilesAsync(params string[] files)
		{
			if(files==null || files.Length==0)
				return;

			if(BasicTools.FinallyShutdownBackgroundThreadsRequested)
			{
				foreach(string file in Array.FindAll(files, delegate(string f) { return !DeleteFile(f, false, 0); }))
					DeleteFile(file, false, 0);
				return;
			}

			// Enqueue before checking the thread, so a live thread or the one started below finds
			// the new entries.
			FilesToDelete.AddRange(files);

			// Double-checked: the unlocked test avoids the lock on the common path, the locked
			// test keeps two callers from starting two threads.
			if(_fileDeleteThread==null || !_fileDeleteThread.IsAlive)
			{
				lock(FileDeleteThreadSync)
					if(_fileDeleteThread==null || !_fileDeleteThread.IsAlive)
					{
						#pragma warning disable 420
						Thread thread=new Thread(
							delegate()
							{
								const byte longPauseTicksTo=60; //wait for 60 seconds
								int longPauseTicks=0;

								while(true)
								{
									string file=null;
									try
									{
										// Takes the oldest entry; a delete that fails while the
										// file still exists puts it back at the end, so a locked
										// file is retried after the others.
										file=FilesToDelete.ExtractFirst();
										if(file!=null && File.Exists(file)) File.Delete(file);
									}
									catch { if(file!=null && File.Exists(file)) FilesToDelete.Add(file); }

									if(file==null)
									{
										// Each idle pass sleeps 1000 ms, so the thread ends after
										// 61 consecutive empty passes, roughly a minute. The
										// emptiness test and clearing of the reference run
										// together inside DoSynchronized, so the thread only quits
										// with an empty queue.
										if(++longPauseTicks>longPauseTicksTo &&
											FilesToDelete.DoSynchronized(delegate(SimpleList<string> l)
												{
													if(l.Count>0) return false;
													lock(FileDeleteThreadSync) _fileDeleteThread=null;
													return true;
												}))
											return;
									}
									else
										longPauseTicks=0;

									// Leaves when the shutdown handler cleared the reference or
									// another thread replaced this one.
									if(!Thread.CurrentThread.Equals(_fileDeleteThread))
										return;

									if(BasicTools.FinallyShutdownBackgroundThreadsRequested)
									{
										// Drains the queue into DeleteFilesAsync, which now
										// deletes synchronously because the final-shutdown flag is
										// set.
										DeleteFilesAsync(FilesToDelete.ExtractAll().ToArray());
										return;
									}

									// 200 ms between deletes only while at least two files are
									// waiting; otherwise 1000 ms.
									Thread.Sleep(file==null || FilesToDelete.Count<2 ? 1000 : 200);
								}
							}
						) {IsBackground=true, Priority=ThreadPriority.Normal};
						#pragma warning restore 420
							
						_fileDeleteThread=thread;
						thread.Start();
					}
			}
		}

		public static void DeleteDirectoryAsync(string directory)
		{
			if(directory!=null)
				DeleteDirectoriesAsync(directory);
		}

		/// <summary>
		/// Same queue-and-thread scheme as DeleteFilesAsync for directories, deleted recursively;
		/// null entries are dropped first. When final shutdown has been requested the directories
		/// stay queued and no thread is started.
		/// </summary>
		public static void DeleteDirectoriesAsync(params string[] directories)
		{
			if(directories==null || directories.Length==0)
				return;

			if(Array.IndexOf(directories, null)>=0)
			{
				directories=Array.FindAll(directories, delegate(string d) { return d!=null; });
				if(directories.Length<=0) return;
			}

			DirectoriesToDelete.AddRange(directories);
			try
			{
				lock(DirectoryDeleteThreadSync)
					if(_directoryDeleteThread==null || !_directoryDeleteThread.IsAlive)
					{
						if(!BasicTools.FinallyShutdownBackgroundThreadsRequested)
						{							
							#pragma warning disable 420
							Thread thread=new Thread(
								delegate()
								{
									const byte longPauseTicksTo=60; //wait for 60 seconds
									int longPauseTicks=0;

									// Unlike the file thread, this loop ends on final shutdown
									// without draining the queue.
									while(!BasicTools.FinallyShutdownBackgroundThreadsRequested && Thread.CurrentThread.Equals(_directoryDeleteThread))
									{
										string directory=null;
										try
										{
											directory=DirectoriesToDelete.ExtractFirst();
											if(directory!=null && Directory.Exists(directory))
												Directory.Delete(directory, true);
										}
										catch { if(directory!=null && Directory.Exists(directory)) DirectoriesToDelete.Add(directory); }

										if(directory==null)
										{
											if(++longPauseTicks>longPauseTicksTo &&
												DirectoriesToDelete.DoSynchronized(delegate(SimpleList<string> l)
													{
														if(l.Count>0) return false;
														lock(DirectoryDeleteThreadSync) _directoryDeleteThread=null;
														return true;
													}))
												return;
										}
										else
											longPauseTicks=0;

										Thread.Sleep(directory==null || DirectoriesToDelete.Count<2 ? 1000 : 200);
									}
								}
							) {IsBackground=true, Priority=ThreadPriority.Normal};
							#pragma warning restore 420
							
							_directoryDeleteThread=thread;
							thread.Start();
						}
					}
			}
			catch(Exception exc)
			{
				if(exc is ThreadAbortException) throw;
			}
		}

		/// <summary>
		/// Default retries=0 means a single attempt; retries=2 allows 3 attempts with sleeps of
		/// sleepCentiSeconds*10+1 ms between them. Returns false rather than throwing.
		/// </summary>
		public static bool MoveFile(string source, string dest, byte retries=0, byte sleepCentiSeconds=10)
		{
			while(true)
			{
				try
				{
					File.Move(source, dest);
					return true;
				}
				catch(ThreadAbortException)
				{
					throw;
				}
				catch
				{
					if(retries--==0) return false;
					Thread.Sleep(sleepCentiSeconds*10+1);
				}
			}
		}

		public static bool ExistsAndCompletelyNotHidden(string path, string rootPath=null)
		{
			// A missing file or one hidden itself fails before any parent is looked at.
			if(!File.Exists(path) || (new FileInfo(path).Attributes&FileAttributes.Hidden)!=0)
				return false;

			string dir=path;
			// Walks up through the parent directories, stopping at rootPath (an exact string
			// match) or at the volume root, which is not checked.
			while((dir=Path.GetDirectoryName(dir))!=null && !string.IsNullOrEmpty(dir) && dir!=rootPath && dir!=Path.GetPathRoot(dir))
				if((new DirectoryInfo(dir).Attributes&FileAttributes.Hidden)!=0) return false;
			return true;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static bool HideFile([NotNull] string path, byte retries=2, byte sleepCentiSeconds=10)
		{
			while(true)
			{
				try
				{
					new FileInfo(path).Attributes|=FileAttributes.Hidden;
					return true;
				}
				catch(ThreadAbortException) { throw; }
				catch(FileNotFoundException) { return false; }
				catch(DirectoryNotFoundException) { return false; }
				catch(IOException) { }
				catch(Exception) { return false; }
				if(retries--==0) break;
				Thread.Sleep(sleepCentiSeconds*10+1);
			}
			return false;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static bool UnHideFile([NotNull] string path, byte retries=2, byte sleepCentiSeconds=10)
		{
			while(true)
			{
				try
				{
					new FileInfo(path).Attributes&=~FileAttributes.Hidden;
					return true;
				}
				catch(ThreadAbortException) { throw; }
				catch(FileNotFoundException) { return false; }
				catch(DirectoryNotFoundException) { return false; }
				catch(IOException) { }
				catch(Exception) { return false; }
				if(retries--==0) break;
				Thread.Sleep(sleepCentiSeconds*10+1);
			}
			return false;
		}

		/// <summary>
		/// Returns false when the file is missing or the attribute change fails, true after setting
		/// or clearing read-only.
		/// </summary>
		public static bool SetReadOnlyAttribute(string path, bool value)
		{
			try
			{
				if(File.Exists(path))
				{
					FileInfo file=new FileInfo(path);

					if(value)
						file.Attributes|=FileAttributes.ReadOnly;
					else
						file.Attributes&=~FileAttributes.ReadOnly;

					return true;
				}
			}
			catch(Exception exc)
			{
				if(exc is ThreadAbortException) throw;
			}

			return false;
		}

		[NotNull]
		public static System.IO.FileStream GetFileStream
		(
			[NotNull] this string path,
			FileMode fileMode,
			FileAccess fileAccess,
			FileShare fileShare=FileShare.None,
			int bufferSize=0x2000,
			byte retries=2,
			byte sleepCentiSeconds=10,
			FileOptions fileOptions=FileOptions.None
		)
		{
			while(true)
			{
				try
				{
					return new FileStream(path, fileMode, fileAccess, fileShare, bufferSize, fileOptions);
				}
				catch(IOException exc)
				{
					if(exc is FileNotFoundException || exc is DirectoryNotFoundException || retries--==0)
						throw;
					Thread.Sleep(sleepCentiSeconds*10+1);
				}
				catch(OutOfMemoryException)
				{
					// Out-of-memory halves the buffer and collects garbage without using a retry:
					// 8192 goes to 4096, 2048 and onward, and it throws once the size is below 16.
					if(bufferSize<0x10) throw;
					bufferSize/=2;
					GC.Collect();
					continue;
				}
			}
		}

		[NotNull]
		public static System.IO.FileStream CreateNewReadWriteFileStream
		(
			[NotNull] string path,
			int bufferSize=0x2000,
			byte retries=2,
			byte sleepCentiSeconds=10,
			FileShare fileShare=FileShare.None,
			FileOptions fileOptions=FileOptions.None
		)
		{
			return GetFileStream(path, FileMode.CreateNew, FileAccess.ReadWrite, fileShare, bufferSize, retries, sleepCentiSeconds, fileOptions);
		}

		[NotNull]
		public static System.IO.FileStream CreateNewWriteFileStream
		(
			[NotNull] string path,
			int bufferSize=0x2000,
			byte retries=2,
			byte sleepCentiSeconds=10,
			FileShare fileShare=FileShare.None,
			FileOptions fileOptions=FileOptions.None
		)
		{
			return GetFileStream(path, FileMode.CreateNew, FileAccess.Write, fileShare, bufferSize, retries, sleepCentiSeconds, fileOptions);
		}

		[NotNull]
		public static System.IO.FileStream CreateWriteFileStream
		(
			[NotNull] string path,
			int bufferSize=0x2000,
			byte retries=2,
			byte sleepCentiSeconds=10,
			FileShare fileShare=FileShare.None,
			FileOptions fileOptions=FileOptions.None
		)
		{
			return GetFileStream(path, FileMode.Create, FileAccess.Write, fileShare, bufferSize, retries, sleepCentiSeconds, fileOptions);
		}

		[NotNull]
		public static System.IO.FileStream GetReadFileStream
		(
			[NotNull] this string path,
			int bufferSize=0x2000,
			byte retries=2,
			byte sleepCentiSeconds=10,
			FileShare fileShare=FileShare.None,
			FileOptions fileOptions=FileOptions.None
		)
		{
			return GetFileStream(path, FileMode.Open, FileAccess.Read, fileShare, bufferSize, retries, sleepCentiSeconds, fileOptions);
		}

		[NotNull]
		public static System.IO.FileStream GetSequentialReadFileStream
		(
			[NotNull] string path,
			int bufferSize=0x2000,
			byte retries=2,
			byte sleepCentiSeconds=10,
			FileShare fileShare=FileShare.None,
			FileOptions fileOptions=FileOptions.SequentialScan
		)
		{
			return GetFileStream(path, FileMode.Open, FileAccess.Read, fileShare, bufferSize, retries, sleepCentiSeconds, fileOptions);
		}

		[NotNull]
		public static MemoryStream ReadFileIntoMemory
		(
			[NotNull] string path,
			byte retries=2,
			byte sleepCentiSeconds=10
		)
		{
			const int bufferSize=0x20000;
			using(FileStream file=GetSequentialReadFileStream(path, bufferSize, retries, sleepCentiSeconds))
			{
				if(file.Length>int.MaxValue)
					throw new InvalidOperationException("The file is too large to be copied into a memory stream");

				MemoryStream ms=null;
				try
				{
					ms=new MemoryStream((int) file.Length);
					byte[] buffer=new byte[bufferSize];
					while(true)
					{
						int actRead=file.Read(buffer, 0, bufferSize);
						if(actRead<=0) break;
						ms.Write(buffer, 0, actRead);
					}
					ms.Position=0;
					return ms;
				}
				catch
				{
					// The stream is only handed out on success; on any failure it is disposed
					// before rethrowing.
					if(ms!=null) ms.Dispose();
					throw;
				}
			}
		}

		/// <summary>
		/// Opens a new read-write temp file that is deleted when the returned stream is disposed.
		/// </summary>
		public static FileStream GetTempFileStream(int bufferSize=0x2000, byte retries=2, byte sleepCentiSeconds=10)
		{
			return GetTempFileStream(ref bufferSize, retries, sleepCentiSeconds);
		}

		#pragma warning disable 420
		/// <summary>
		/// bufferSize is by ref so a caller sees any size reduced by an out-of-memory retry and can
		/// size its own buffer to match.
		/// </summary>
		private static FileStream GetTempFileStream(ref int bufferSize, byte retries, byte sleepCentiSeconds)
		{
			// Floor of 16 bytes; repeated memory failures can still halve it to 8, after which the
			// next one throws.
			if(bufferSize<0x10) bufferSize=0x10;

			string fileName=null;

			try
			{
				while(true)
				{
					try
					{
						if(fileName==null) fileName=TempPath.GetFilename();

						// CreateNew, so an existing file with the chosen name is an IOException
						// that counts as a retry.
						return new TempFileStream(fileName, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None, bufferSize);
					}
					catch(IOException exc)
					{
						#pragma warning restore 420
						if(retries--==0) throw;
	
						if(exc is FileNotFoundException || exc is DirectoryNotFoundException)
							fileName=null; //the Temp directory, but not the temp file name, might be removed
						
						Thread.Sleep(sleepCentiSeconds*10+1);
					}
					catch(OutOfMemoryException)
					{
						if(bufferSize<0x10) throw;
						bufferSize>>=1;
						GC.Collect();
					}
				}
			}
			catch
			{
				// Queues any temp file that may have been created before the failure;
				// DeleteFileAsync ignores a null name when none was ever chosen.
				DeleteFileAsync(fileName);
				throw;
			}
		}

		[NotNull, PublicAPI]
		public static Stream CopyToTempStream([NotNull] Stream stream, int bufferSize=0x2000, byte retries=2, byte sleepCentiSeconds=10)
		{
			if(stream==null)
				throw new ArgumentNullException("stream");

			long streamLength=stream.Length;
			if(streamLength<bufferSize)
				bufferSize=(int) streamLength;

			if(bufferSize<0x10) bufferSize=0x10;

			Stream fileStream=null;
			try
			{
				// May shrink bufferSize, so the buffer is allocated only after this call.
				fileStream=GetTempFileStream(ref bufferSize, retries, sleepCentiSeconds);

				byte[] buffer=new byte[bufferSize];
				while(true)
				{
					int actRead=stream.Read(buffer, 0, bufferSize);
					if(actRead<=0) break;
					fileStream.Write(buffer, 0, actRead);
				}
				fileStream.Flush();
				fileStream.Position=0;

				return fileStream;
			}
			catch
			{
				if(fileStream!=null)
					try
					{
						// Disposing the temp stream also deletes its file; an error from dispose
						// is swallowed so the original exception propagates.
						fileStream.Dispose();
					}
					catch(Exception exc)
					{
						if(exc is ThreadAbortException) throw;
					}
				throw;
			}
		}

		public static byte[] GetBytesFromFile(string filePath, int bufferSize=0x2000, byte retries=2, byte sleepCentiSeconds=10,
			bool nullInstaedOfException=true)
		{
			try
			{
				using(FileStream sourceStream=GetSequentialReadFileStream(
					filePath, bufferSize, retries, sleepCentiSeconds, FileShare.None, FileOptions.SequentialScan))
				{
					if(sourceStream.Length>int.MaxValue)
					{
						if(nullInstaedOfException) return null;
						throw new NotSupportedException("Too large file");
					}

					byte[] buffer;
					try
					{
						buffer=new byte[sourceStream.Length];
					}
					catch(OutOfMemoryException)
					{
						// One allocation retry after a forced collection; a second
						// OutOfMemoryException goes to the outer handler.
						GC.Collect();
						buffer=new byte[sourceStream.Length];
					}

					sourceStream.Read(buffer, 0, buffer.Length);
					return buffer;
				}
			}
			catch
			{
				if(nullInstaedOfException) return null;
				throw;
			}
		}

		#pragma warning disable 420

		///<summary>
		///If <paramref name="action"/> fails due to an <see cref="IOException"/>, monitors the file's directory until the file has changed (up to 5 times).
		///</summary>
		public static void TryFileAction(string path, Action<string> action)
		{
			// ReSharper disable ImplicitlyCapturedClosure
			AutoResetEvent fileChangedEvent=new AutoResetEvent(false);
			// actions++>=5 means up to 6 calls of action; any exception other than IOException
			// passes straight out.
			int actions=0;
			while(true)
				try
				{
					action(path);
					break;
				}
				catch(IOException)
				{
					if(actions++>=5) throw;

					FileSystemWatcher watcher=null;
					// Full paths are compared so relative and absolute spellings of the same file
					// match.
					FileSystemEventHandler changedHandler=(_, e)=>
						{if(Path.GetFullPath(e.FullPath)==Path.GetFullPath(path)) fileChangedEvent.Set();};

					try
					{
						string dir=Path.GetDirectoryName(path);
						if(dir!=null && Directory.Exists(dir))
						{
							watcher=new FileSystemWatcher(dir){EnableRaisingEvents=true};
							watcher.Changed+=changedHandler;
						}

						// Waits at most 5 s per failure; when the directory is missing no watcher
						// exists and the full 5 s elapse. The event is auto-reset and reused
						// across failures.
						fileChangedEvent.WaitOne(5000);
					}
					finally
					{
						if(watcher!=null)
						{
							watcher.Changed-=changedHandler;
							watcher.Dispose();
						}
					}
				}
			// ReSharper restore ImplicitlyCapturedClosure
		}
		#pragma warning restore 420

		/// <summary>
		/// Looks up the shell icon for an extension such as ".txt" without needing a real file,
		/// because SHGFI_USEFILEATTRIBUTES is set. Any failure returns unknownIcon.
		/// </summary>
		public static Icon GetIconForExtension(this string extension, Icon unknownIcon=null, IconSize iconSize=IconSize.MediumIcon32)
		{
			SHFILEINFO shilIcon=new SHFILEINFO();
			IntPtr imlIcon=IntPtr.Zero;
			try
			{
				try
				{
					imlIcon=GetIconHandleFromFilePathWithFlags(extension, iconSize, ref shilIcon,
						((uint) FileAttributes.Normal),
						((uint) SHGetFileInfoConstants.SHGFI_TYPENAME | (uint) SHGetFileInfoConstants.SHGFI_ICON | (uint) SHGetFileInfoConstants.SHGFI_USEFILEATTRIBUTES | (uint) SHGetFileInfoConstants.SHGFI_SMALLICON)
						);
					// Cloned so the returned Icon owns its own copy of the handle that the finally
					// block destroys.
					return Icon.FromHandle(imlIcon).Clone() as Icon;
				}
				finally
				{
					// The SHGetFileInfo icon and the image-list icon are destroyed; only the clone
					// of the image-list icon is returned.
					DestroyIcon(shilIcon.hIcon);
					if(imlIcon!=IntPtr.Zero) DestroyIcon(imlIcon);
				}
			}
			catch
			{
			}

			return unknownIcon;
		}

		/// <summary>
		/// SHGetFileInfo supplies the system icon index, then the icon at that index is taken from
		/// the image list selected by iconsize. Throws FileNotFoundException when the shell returns
		/// zero, which the caller turns into unknownIcon.
		/// </summary>
		private static IntPtr GetIconHandleFromFilePathWithFlags(string filepath, IconSize iconsize,
			ref SHFILEINFO shinfo, uint fileAttributeFlag, uint flags)
		{
			IntPtr ret=SHGetFileInfo(filepath, fileAttributeFlag, ref shinfo, (uint) Marshal.SizeOf(shinfo), flags);
			if(ret==IntPtr.Zero) throw new FileNotFoundException();

			// Get the index of the icon
			int iconIndex=shinfo.iIcon;
			Guid guil=new Guid("46EB5926-582E-4017-9FDF-E8998DAA0950"); //GUID for the shell image list for Vista icons
			IImageList iml;
			SHGetImageList((int) iconsize, ref guil, out iml);
			IntPtr hIcon=IntPtr.Zero;
			iml.GetIcon(iconIndex, 1, ref hIcon);

			return hIcon;
		}

		/// <summary>
		/// Returns the friendly application name registered for an extension with its dot, such as
		/// ".pdf", or null when none is found.
		/// </summary>
		public static string GetApplicationName(string fileExtensionIncludingDot)
		{
			uint len=0; //get length
			try
			{
				// The first call passes no buffer and expects S_FALSE (1) with the required length
				// in len; the second call then expects S_OK (0).
				if(AssocQueryString(AssocF.Verify, AssocStr.FriendlyAppName, fileExtensionIncludingDot, null, null, ref len)!=1)
					return null;
			}
			catch(DllNotFoundException)
			{
				// shlwapi is Windows' own; without it (Mono) no application is known for the type.
				return null;
			}

			System.Text.StringBuilder appName=new System.Text.StringBuilder((int) len);
			if(AssocQueryString(AssocF.Verify, AssocStr.FriendlyAppName, fileExtensionIncludingDot, null, appName, ref len)!=0)
				return null;
			return appName.ToString();
		}

		/// <summary>
		/// Returns the NTFS file index as one 64-bit number, or 0 when the file is missing or any
		/// step fails, so 0 means "no id".
		/// </summary>
		public static ulong GetFileId(string path)
		{
			if(!File.Exists(path))
				return 0;
			try
			{
				FileInformation fileInformation;
				// FileShare.ReadWrite lets this open succeed while other processes have the file
				// open for reading or writing.
				using(FileStream fileStream=new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					SafeFileHandle handle=fileStream.SafeFileHandle;
					if(handle==null || !GetFileInformationByHandle(handle.DangerousGetHandle(), out fileInformation))
						return 0;
				}
				// High half shifted into the upper 32 bits: high 1 and low 2 give 4294967298.
				return ((ulong) fileInformation.FileIndexHigh<<32) | fileInformation.FileIndexLow;
			}
			catch(Exception)
			{
				return 0;
			}
		}

		#endregion

	}
}
