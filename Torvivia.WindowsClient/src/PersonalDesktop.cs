/*
 * Keeps the signed-in user's local desktop folder and the list of documents they have checked out,
 * and tracks which of those documents have local edits not yet on the server. The static
 * constructor swaps desktop folders when the user or server changes, then creates the single
 * AllContents instance. IsInitialized loads the server's unsynchronized ids, runs one WatchFiles
 * pass and starts a thread that repeats it; both share _notSynchronizedContent under
 * _notSynchronizedContentSync and raise OnSyncStateChanged when the set becomes empty or
 * non-empty. UploadChanges, CheckIn and RevertCheckOut push edits, then Refresh forces the cached
 * checked-out list to be fetched again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Torvivia.ClientExceptions;
using LanbeVo;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using System.Collections;

namespace Torvivia.WindowsClient
{
	public sealed partial class PersonalDesktop : IToolboxItem
	{
		private static readonly Guid PersonalDesktopId = new Guid(0xC3A7E122, 0x242C, 0x4097, 0x81, 0x5D, 0x7E, 0x6A, 0x66, 0x95, 0x27, 0x9C);
		internal static readonly PersonalDesktop AllContents;
		private readonly object _checkedOutContentSync = new object();
		private List<ITorviviaContent> _checkedOutContent = new List<ITorviviaContent>();
		/// <summary>
		/// Ticks of the last successful fetch of _checkedOutContent; Refresh sets it to 0 so the
		/// next read fetches again.
		/// </summary>
		private long _checkedOutContentDate;
		private readonly object _notSynchronizedContentSync = new object();
		/// <summary>
		/// Ids of checked-out documents whose local file differs from the server copy, mapped to
		/// the file time WatchFiles last recorded; DateTime.MinValue marks ids taken from the
		/// server at logon that no pass has recorded yet.
		/// </summary>
		private readonly SortedList<Guid, DateTime> _notSynchronizedContent = new SortedList<Guid, DateTime>(GuidComparer.Instance);
		private bool _initialized;
		private bool _stopWatcher;
		/// <summary>
		/// Invoked with false when the set gains its first entry and with true when it becomes
		/// empty.
		/// </summary>
		private Action<bool> _onSyncStateChanged;

		/// <summary>
		/// Runs before first use of the class and makes Program.DesktopPath belong to the
		/// authenticated user on the selected server; folder errors are rethrown as
		/// TorviviaClientException.
		/// </summary>
		static PersonalDesktop()
		{
			// Parked desktops of other logons live under desktops\<server>\<user id in N format>.
			string dsktpSrvr = Path.Combine(TorviviaClientSettings.LocalApplicationPath, "desktops");

			DesktopSettings settings;
			try
			{
				settings = DesktopSettings.GetSettings(Program.DesktopPath);
			}
			catch (Exception ex)
			{
				throw new TorviviaClientException(ex, "Error getting torvivia desktop settings", true)
					{ ErrorCode = ClientErrorCode.ErrorReadingPersonalDesktopSettings };
			}

			// A missing settings file, or one written for another user or server, means the folder
			// in place is not this logon's desktop.
			if (settings == null || settings.UserId != LogonDialog.AuthenticatedUserId || settings.Server != TorviviaClientSettings.SelectedTorviviaServerName)
			{
				//---- the desktop folder isn't for current user, so put it away
				if (settings != null)
				{
					try
					{
						string dir = Path.Combine(dsktpSrvr, settings.Server);

						if (!Directory.Exists(dir))
						{
							Directory.CreateDirectory(dir);
						}

						// Parks the previous owner's desktop under their server and user id, where
						// the restore step below finds it when that user logs on again.
						FileTool.MoveDirectory(Program.DesktopPath, Path.Combine(dir, settings.UserId.ToString("N")));
					}
					catch (Exception ex)
					{
						throw new TorviviaClientException(ex, "Error saving desktop folder of previous logon", true)
							{ ErrorCode = ClientErrorCode.ErrorPreparingDesktopFolder };
					}
				}

				//---- if the user have desktop folder without settings file, then move the folder to create a new one
				if (settings == null && Directory.Exists(Program.DesktopPath))
				{
					try
					{
						// An empty folder without settings is deleted; errors are ignored because
						// the rename below still handles a folder that remains.
						if (Directory.GetFileSystemEntries(Program.DesktopPath).Length <= 0)
						{
							FileTool.DeleteDirectory(Program.DesktopPath, false);
						}
					}
					catch (Exception ex)
					{
						if (ex is ThreadAbortException)
						{
							throw;
						}
					}
					if (Directory.Exists(Program.DesktopPath))
					{
						string newName;

						int i = 0;
						// Picks the first free suffix: with DesktopPath_old1 already present, the
						// folder becomes DesktopPath_old2.
						do
						{
							newName = Program.DesktopPath + "_old" + (++i);
						} while (Directory.Exists(newName));

						try
						{
							FileTool.MoveDirectory(Program.DesktopPath, newName);
						}
						catch (Exception ex)
						{
							throw new TorviviaClientException(ex, "Error renaming old desktop folder", true)
								{ ErrorCode = ClientErrorCode.ErrorPreparingDesktopFolder };
						}
					}
				}

				//---- moving desktop folder of new logged in user to current location
				try
				{
					// Restores this user's parked desktop if one exists, otherwise starts an empty
					// one, then stamps it with the current user and server so the check above
					// passes next time.
					string dir = Path.Combine(dsktpSrvr, TorviviaClientSettings.SelectedTorviviaServerName, LogonDialog.AuthenticatedUserId.ToString("N"));
					if (Directory.Exists(dir))
					{
						FileTool.MoveDirectory(dir, Program.DesktopPath);
					}
					else
					{
						Directory.CreateDirectory(Program.DesktopPath);
					}

					(new DesktopSettings
					{
						Server = TorviviaClientSettings.SelectedTorviviaServerName,
						UserId = LogonDialog.AuthenticatedUserId
					}).Save(Program.DesktopPath);
				}
				catch (Exception ex)
				{
					throw new TorviviaClientException(ex, "Error preparing desktop folder", true)
						{ ErrorCode = ClientErrorCode.ErrorPreparingDesktopFolder };
				}
			}

			// desktop.ini with a .ShellClassInfo section gives the folder the application icon in
			// Explorer; it is written as Unicode and marked System and Hidden, and a failure here
			// only loses the icon.
			string desktopIni = Path.Combine(Program.DesktopPath, "desktop.ini");
			if (!File.Exists(desktopIni))
			{
				try
				{
					File.WriteAllText(desktopIni,
						new StringBuilder()
							.AppendLine()
							.AppendLine("[.ShellClassInfo]")
							.Append("IconResource=")
							.Append(Path.Combine(AppGlobal.IconsPath, "torvivia.ico"))
							.AppendLine(",0")
							.Append("IconFile=")
							.AppendLine(Path.Combine(AppGlobal.IconsPath, "torvivia.ico"))
							.AppendLine("IconIndex=0")
							.ToString(),
						Encoding.Unicode);
					new FileInfo(desktopIni).Attributes |= FileAttributes.System | FileAttributes.Hidden;
				}
				catch (Exception ex)
				{
					if (ex is ThreadAbortException)
					{
						throw;
					}
				}
			}

			AllContents = new PersonalDesktop();
		}

		private PersonalDesktop()
		{
		}

		/// <summary>
		/// Refetched at most every 15 seconds (150000000 ticks of 100 ns). Null entries are dropped
		/// and the rest sorted by id; each is wrapped with its main content from a second call
		/// whose failure leaves that lookup null. If the server call fails or reports no success,
		/// the old list and date stay, so the next read retries. A copy is returned so callers
		/// iterate outside the lock.
		/// </summary>
		[NotNull]
		private ITorviviaContent[] CheckedOutContent
		{
			get
			{
				lock (_checkedOutContentSync)
				{
					// Working data is updated every 15 Seconds
					DateTime dt = DateTime.Now;
					if (dt.Ticks - _checkedOutContentDate > 150000000)
					{
						try
						{
							GetCheckedOutContentsResponse resp = ServiceClient.TorviviaServiceClient.GetCheckedOutContents(new GetCheckedOutContentsArg());
							if (resp.Result == GetCheckedOutContentsResult.Successfully)
							{
								_checkedOutContentDate = DateTime.Now.Ticks;
								var contents = new List<TorviviaContent>(resp.Contents.NullToEmpty());
								contents.RemoveAll(ObjectTool.IsNull);
								contents.Sort(TorviviaContent.ContentIdComparer);
								Cache.ProvideNamesAndIcons(contents.ConvertAll(TorviviaContent.GetContentId).ToArray());

								TorviviaContent[] mainContents;
								try
								{
									mainContents = ServiceClient.GetContentByIds(new GetContentByIdsArg(contents.ToIds())).Contents;
								}
								catch
								{
									mainContents = null;
								}

								_checkedOutContent = contents.ConvertAll(c => new CheckedOutContent(c, mainContents.FindById(c.Id)) as ITorviviaContent);
							}
						}
						catch (Exception ex)
						{
							new TorviviaClientException("Error getting CheckOutContents", ex, true);
						}
					}

					return _checkedOutContent.ToArray();
				}
			}
		}

		/// <summary>
		/// Double-checked under _notSynchronizedContentSync so only one caller sets up watching;
		/// returns false while the server does not report LoggedOn, so later calls retry.
		/// RemoveCachedFileIfOutOfDate gets true when the id is not in the server's unsynchronized
		/// list; if it returns true the document is reported synchronized. One WatchFiles pass runs
		/// before the FileWatcher thread starts.
		/// </summary>
		internal bool IsInitialized()
		{
			if (_initialized)
			{
				return true;
			}

			lock (_notSynchronizedContentSync)
			{
				if (_initialized)
				{
					return true;
				}

				GetLogonStatusResponse resp = ServiceClient.TorviviaServiceClient.GetLogonStatus(new GetLogonStatusArg());
				if (resp.Result == GetLogonStatusResult.LoggedOn)
				{
					if (resp.NotSynchronizedContents.HasValues())
					{
						foreach (Guid id in resp.NotSynchronizedContents)
						{
							_notSynchronizedContent[id] = DateTime.MinValue;
						}
					}

					foreach (ITorviviaContent content in CheckedOutContent)
					{
						if (content.RemoveCachedFileIfOutOfDate(!_notSynchronizedContent.ContainsKey(content.Id)))
						{
							_notSynchronizedContent.Remove(content.Id);
							ServiceClient.TorviviaServiceClient.SetDocumentsSyncState(
								new SetDocumentsSyncStateArg
								{
									DocumentsSyncState =
										new SyncState
										{
											ContentId = content.Id,
											Synchronized = true
										}.WrapInArray()
								});
						}
					}

					WatchFiles(false);

					new Thread(FileWatcher).Start();

					_initialized = true;
				}
			}

			return _initialized;
		}

		internal void StopWatcher()
		{
			_stopWatcher = true;
		}

		/// <summary>
		/// Runs WatchFiles on the first turn and then once every 256 turns: the byte counter wraps
		/// from 255 to 0, and the 255 turns between sleep 100 ms each, about 25.5 seconds.
		/// Exceptions other than ThreadAbortException are swallowed so the loop runs until
		/// StopWatcher or the main form stops.
		/// </summary>
		private void FileWatcher()
		{
			byte x = 0;
			while (!_stopWatcher && Program.MainForm.IsRunning)
			{
				try
				{
					if (x++ > 0)
					{
						Thread.Sleep(100);
						continue;
					}

					WatchFiles(true);
				}
				catch (Exception ex)
				{
					if (ex is ThreadAbortException)
					{
						throw;
					}
				}
			}
		}

		/// <summary>
		/// The watcher thread takes _notSynchronizedContentSync per document; the call from
		/// IsInitialized already holds that lock, so it uses a throwaway object.
		/// </summary>
		private void WatchFiles(bool watcher)
		{
			object sync = watcher ? _notSynchronizedContentSync : new object();
			foreach (ITorviviaContent content in CheckedOutContent)
			{
				// ReSharper disable PossibleMultipleEnumeration
				lock (sync)
				{
					if (watcher && _stopWatcher)
					{
						break;
					}

					DateTime lastChange = content.TimeOfLastFileChange();

					// MaxValue leaves the set untouched; MinValue or a time equal to
					// FileChangeDate means the file matches the server copy, so the id leaves the
					// set.
					if (lastChange == DateTime.MaxValue)
					{
						continue;
					}

					if (lastChange == content.FileChangeDate || lastChange == DateTime.MinValue)
					{
						if (_notSynchronizedContent.Remove(content.Id))
						{
							if (_notSynchronizedContent.Count <= 0)
							{
								_onSyncStateChanged.InvokeAction(true);
							}
						}
						continue;
					}

					DateTime fileChange;
					// First sighting of a change: the server is told the document is not
					// synchronized, and the document is skipped until that succeeds. fileChange
					// then stays default(DateTime), which differs from lastChange, so the time is
					// recorded below.
					if (!_notSynchronizedContent.TryGetValue(content.Id, out fileChange))
					{
						SetDocumentsSyncStateResponse resp = ServiceClient.TorviviaServiceClient.SetDocumentsSyncState(
							new SetDocumentsSyncStateArg
							{
								DocumentsSyncState =
									new SyncState
									{
										ContentId = content.Id
									}.WrapInArray()
							});

						if (resp.Result != SetDocumentsSyncStateResult.Successfully)
						{
							continue;
						}
					}

					// A new time restarts the wait; only the change from an empty set raises
					// false.
					if (lastChange != fileChange)
					{
						if (_notSynchronizedContent.Count <= 0)
						{
							_onSyncStateChanged.InvokeAction(false);
						}
						_notSynchronizedContent[content.Id] = lastChange;
					}
					else if (lastChange != DateTime.MinValue)
					{
						// upload changes if a document isn't changed for 16 minutes
						if (DateTime.Now.Ticks - lastChange.Ticks > 9600000000)
						{
							// 9600000000 ticks is 960 s: a file last written at 10:00 and seen
							// unchanged on later passes is uploaded on the first pass after 10:16.
							// Content checked out by another user leaves the set without an
							// upload.
							if (content.CheckedOutById != LogonDialog.AuthenticatedUserId || content.UpdateStream(false))
							{
								if (_notSynchronizedContent.Remove(content.Id))
								{
									if (_notSynchronizedContent.Count <= 0)
									{
										_onSyncStateChanged.InvokeAction(true);
									}
								}
							}
						}
					}
				}
				// ReSharper restore PossibleMultipleEnumeration
			}
		}

		internal bool IsSynchronized
		{
			get { return _notSynchronizedContent.Count <= 0; }
		}

		internal event Action<bool> OnSyncStateChanged
		{
			add { _onSyncStateChanged += value; }
			remove { _onSyncStateChanged -= value; }
		}

		/// <summary>
		/// Only ids already in the set are reported, and the id is removed only after the server
		/// accepts the state.
		/// </summary>
		internal void SetSynchronized(Guid id)
		{
			lock (_notSynchronizedContentSync)
			{
				if (_notSynchronizedContent.ContainsKey(id))
				{
					if (ServiceClient.TorviviaServiceClient.SetDocumentsSyncState(
						new SetDocumentsSyncStateArg
						{
							DocumentsSyncState =
								new SyncState
								{
									ContentId = id,
									Synchronized = true
								}.WrapInArray()
						}).Result == SetDocumentsSyncStateResult.Successfully && _notSynchronizedContent.Remove(id))
					{
						if (_notSynchronizedContent.Count <= 0)
						{
							_onSyncStateChanged.InvokeAction(true);
						}
					}
				}
			}
		}

		internal void Refresh()
		{
			_checkedOutContentDate = 0;
		}

		internal void UploadChanges(bool lowPriority = true)
		{
			Refresh();
			UploadChanges(CheckedOutContent, lowPriority);
		}

		/// <summary>
		/// Uploads each document under a cancellable progress dialog, one step of length 2 per
		/// document titled group/name. Successful ids still in the set go to the server in one
		/// call; on full or partial success, ids in NotChanged stay in the set and the rest are
		/// removed. True is raised only if this call emptied the set.
		/// </summary>
		private void UploadChanges(ITorviviaContent[] contents, bool lowPriority = true)
		{
			if (contents.IsNullOrEmpty())
			{
				return;
			}

			using (var prog = new ProgressDialog(new ProgressSettings
			{
				StepLengths = Array.ConvertAll(contents, c => (byte)2),
				StepTitle = ResourceStrings.Get("ProgressMessage.UploadFiles"),
				ShowSubProgressBar = true,
				GetCountMessage = (step, total) => string.Format(ResourceStrings.Get("ProgressDialog.FileProgress"), step, total),
				ShowCancelButton = true
			}))
			{
				var contentIds = new List<Guid>();

				foreach (ITorviviaContent content in contents)
				{
					// ReSharper disable once PossibleMultipleEnumeration
					prog.InitStep(null, Cache.Names.GetGroupName(content.GroupId) + '/' + content.Name);

					if (content.UpdateStream(false, prog, lowPriority))
					{
						contentIds.Add(content.Id);
					}

					// Canceling stops before PerformStep; documents already uploaded are still
					// reported below.
					if (prog.Canceled)
					{
						break;
					}
					// ProgressDialog.PerformStep has to be called before ProgressDialog is disposed,
					// else the ProgressBar will be not completely progressed if the operation contains only 1 step.
					prog.PerformStep();
				}

				if (contentIds.Count <= 0)
				{
					return;
				}

				lock (_notSynchronizedContentSync)
				{
					contentIds.RemoveAll(id => !_notSynchronizedContent.ContainsKey(id));

					if (contentIds.Count > 0)
					{
						SetDocumentsSyncStateResponse resp = ServiceClient.TorviviaServiceClient.SetDocumentsSyncState(
							new SetDocumentsSyncStateArg
							{
								DocumentsSyncState =
									contentIds.ConvertAll(id => new SyncState {ContentId = id, Synchronized = true})
										.ToArray()
							});

						if (resp.Result == SetDocumentsSyncStateResult.Successfully ||
							resp.Result == SetDocumentsSyncStateResult.PartialSuccessfully)
						{
							if (resp.NotChanged.HasValues())
							{
								contentIds.RemoveAll(id => Array.IndexOf(resp.NotChanged, id) >= 0);
							}

							foreach (Guid content in contentIds)
							{
								_notSynchronizedContent.Remove(content);
							}

							if (contentIds.Count > 0 && _notSynchronizedContent.Count <= 0)
							{
								_onSyncStateChanged.InvokeAction(true);
							}
						}
					}
				}
			}
		}

		internal ITorviviaContent GetCheckedOutContent(Guid id)
		{
			return CheckedOutContent.FindById(id);
		}

		/// <summary>
		/// Returns null when the group is unknown or its GroupDesktop cannot be created.
		/// </summary>
		internal IGroupDesktop GetGroup(Guid groupId)
		{
			// ReSharper disable PossibleMultipleEnumeration
			TorviviaGroup group = Groups.Instance.GetGroups(false).FindById(groupId);
			// ReSharper restore PossibleMultipleEnumeration
			try
			{
				return group == null ? null : GroupDesktop.Get(group, this);
			}
			catch
			{
				return null;
			}
		}

		internal ITorviviaContent[] Content
		{
			get
			{
				return CheckedOutContent;
			}
		}

		[NotNull]
		private ITorviviaContent[] GetCheckedOutContents(Guid groupId)
		{
			return Array.FindAll(CheckedOutContent, c => c.GroupId == groupId);
		}

		IToolboxItem IHasToolboxItem.ToolboxItem
		{
			get { return this; }
		}

		Guid IIdItem.Id
		{
			get { return PersonalDesktopId; }
		}

		public string Name
		{
			get { return ResourceStrings.Get("Desktop.AllContents"); }
		}

		public Images16 Image16()
		{
			return Contacts.Me.Image16();
		}
		public Images32 Image32(bool withOverlay)
		{
			return Contacts.Me.Image32(false);
		}

		/// <summary>
		/// The three actions appear only while something is checked out; each re-reads
		/// CheckedOutContent when clicked.
		/// </summary>
		List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
		{
			var menuList = new List<ContentMenuDef>(3);
			if (CheckedOutContent.Length > 0)
			{
				menuList.Add(new ContentMenuDef("MenuItem.CheckIn", MenuImage.ItemCheckIn,
					(content) => CheckIn(CheckedOutContent), null, true));
				menuList.Add(new ContentMenuDef("MenuItem.RevertCheckOut", MenuImage.ItemCancelEdit,
					(content) => RevertCheckOut(CheckedOutContent, CheckedOutContent[0].GroupId), null, true));
				menuList.Add(new ContentMenuDef("MenuItem.SaveDesktop", MenuImage.Sync,
					(content) => UploadChanges(), null, true));
			}
			return menuList;
		}

		bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
		{
			return ReferenceEquals(this, other);
		}

		public ToolBoxItemType ToolBoxItemType
		{
			get { return ToolBoxItemType.PersonalDesktop; }
		}

		/// <summary>
		/// Lets group desktop scans skip files of checked-out documents; paths compare
		/// case-insensitively.
		/// </summary>
		private bool IsCheckedOut(string file)
		{
			return Array.Exists(CheckedOutContent, delegate(ITorviviaContent content)
			{
				return string.Equals(content.CheckedOutFilePath, file, System.StringComparison.InvariantCultureIgnoreCase);
			});
		}

		/// <summary>
		/// Shows one warning listing the names that failed, then calls Refresh so the next read
		/// reflects the result.
		/// </summary>
		internal static void CheckIn(ITorviviaContent[] contents)
		{
			string[] failedCheckIns = TorviviaContent.ApplyNewVersions(contents, true).ToNames();
			if (failedCheckIns.Length > 0)
			{
				TorviviaMessageBox.Show(ResourceStrings.Get("DesktopDialog.Message.CouldNotCheckInFollowingDocuments") + Constants.IndentedNewLine +
						string.Join(Constants.IndentedNewLine, failedCheckIns), MessageBoxIcon.Warning);
			}
			AllContents.Refresh();
		}

		internal static void RevertCheckOut(IEnumerable<ITorviviaContent> contents, Guid groupId)
		{
			string[] failedCheckIns = TorviviaContent.RevertCheckOut(contents, groupId).ToNames();
			if (failedCheckIns.Length > 0)
			{
				TorviviaMessageBox.Show(ResourceStrings.Get("DesktopDialog.Message.CouldNotRevertCheckOutForFollowingDocuments") + Constants.IndentedNewLine +
						string.Join(Constants.IndentedNewLine, failedCheckIns), MessageBoxIcon.Warning);
			}
			AllContents.Refresh();
		}

		internal static void RemoveGroups(IEnumerable<Guid> groupIds)
		{
			GroupDesktop.Remove(groupIds);
		}

		internal static void RemoveDeletedGroups()
		{
			GroupDesktop.RemoveDeletedGroupFolders();
		}

		/// <summary>
		/// Stored as torvivia.apds in the desktop folder; the static constructor compares it with
		/// the current logon.
		/// </summary>
		[DataContract]
		private sealed class DesktopSettings : FolderSettings<DesktopSettings>
		{
			[DataMember]
			internal Guid UserId;
			[DataMember]
			internal string Server;

			protected override string Filename
			{
				get { return "torvivia.apds"; }
			}
		}
	}
}
