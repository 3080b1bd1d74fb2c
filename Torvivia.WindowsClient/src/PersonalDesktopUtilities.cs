/*
 * Holds the helpers behind the personal desktop: a generic settings file serialized with
 * DataContractSerializer, and one GroupDesktop per group, each a subfolder of the desktop.
 * GroupDesktop's static constructor maps group ids to existing folders by their torvivia.agrp
 * files; Get reuses, renames or creates a folder and caches the instance. Each instance watches
 * its folder with two threads: one forces a rescan at least once a minute, the other waits for a
 * quiet second and hands finished files to TorviviaGroup.DragFilesOnDesktop. Remove stops an
 * instance and deletes its folder; RemoveDeletedGroupFolders deletes found folders that have no
 * instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Torvivia.ClientExceptions;
using LanbeVo;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
	partial class PersonalDesktop
	{
		/// <summary>
		/// Each closed type T gets its own serializer and lock, since static fields of a generic
		/// class exist once per T.
		/// </summary>
		[DataContract]
		internal abstract class FolderSettings<T> where T : FolderSettings<T>, new()
		{
			private static readonly object SerializerSync = new object();
			private static readonly DataContractSerializer SettingsSerializer = new DataContractSerializer(typeof(T));

			protected abstract string Filename { get; }

			/// <summary>
			/// If opening for overwrite fails, the read-only flag is cleared and one more try is
			/// made; a second failure, or a flag that cannot be cleared, is rethrown. The file is
			/// unhidden before opening and hidden again before writing, and the stream is closed in
			/// finally.
			/// </summary>
			internal void Save([NotNull] string folder)
			{
				//---- save the settings
				string file = Path.Combine(folder, Filename);
				FileStream stream = null;
				try
				{
					FileTool.UnHideFile(file, 2, 10);

					bool tryFixReadOnly = true;
					while (true)
					{
						try
						{
							stream = FileTool.GetFileStream(file, FileMode.Create, FileAccess.Write);
							break;
						}
						catch (Exception)
						{
							if (!tryFixReadOnly || !FileTool.SetReadOnlyAttribute(file, false))
							{
								throw;
							}
							tryFixReadOnly = false;
							continue;
						}
					}

					FileTool.SetReadOnlyAttribute(file, false);
					FileTool.HideFile(file, 2, 10);

					lock (SerializerSync)
					{
						SettingsSerializer.WriteObject(stream, this);
					}
				}
				finally
				{
					if (stream != null)
					{
						stream.Close();
					}
				}
			}

			/// <summary>
			/// Creates a throwaway T only to read Filename. Returns null when the file is missing;
			/// read or deserialization errors reach the caller.
			/// </summary>
			internal static T GetSettings([NotNull] string folder)
			{
				T settings = new T();
				string file = Path.Combine(folder, settings.Filename);
				if (File.Exists(file))
				{
					using (FileStream stream = FileTool.GetReadFileStream(file))
					{
						lock (SerializerSync)
						{
							return (T)SettingsSerializer.ReadObject(stream);
						}
					}
				}
				return null;
			}
		}

		private sealed class GroupDesktop : IGroupDesktop
		{
			private static readonly object InstancesSync = new object();
			/// <summary>
			/// Instances holds one GroupDesktop per group id; GroupFolder holds the folders found
			/// by the static constructor. After that constructor, both change only under
			/// InstancesSync.
			/// </summary>
			private static readonly Dictionary<Guid, GroupDesktop> Instances = new Dictionary<Guid, GroupDesktop>(GuidComparer.Instance);
			private static readonly Dictionary<Guid, string> GroupFolder = new Dictionary<Guid, string>(GuidComparer.Instance);

			/// <summary>
			/// Folders without a settings file are left out; errors other than ThreadAbortException
			/// do not stop the scan.
			/// </summary>
			static GroupDesktop()
			{
				try
				{
					foreach (string folder in Directory.GetDirectories(Program.DesktopPath))
					{
						try
						{
							GroupDesktopSettings settings = GroupDesktopSettings.GetSettings(folder);
							if (settings != null)
							{
								GroupFolder[settings.Id] = folder;
							}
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
				catch (Exception ex)
				{
					new TorviviaClientException(ex, "Error initializing group desktops", true);
				}
			}

			[CanBeNull]
			internal static GroupDesktop Get([NotNull] TorviviaGroup group, [NotNull] PersonalDesktop personalDesktop)
			{
				lock (InstancesSync)
				{
					GroupDesktop desktop;
					if (!Instances.TryGetValue(group.Id, out desktop))
					{
						int i;
						string validName = group.Name.ToValidFilename(100);
						if (validName == null)
						{
							return null;
						}
						string[] name = validName.WrapInArray();

						string folder;
						long lastCheck = 0;

						if (GroupFolder.TryGetValue(group.Id, out folder))
						{
							try
							{
								lastCheck = GroupDesktopSettings.GetSettings(folder).LastCheck;
								name[0] = Path.GetFileName(folder);
								if (!string.Equals(name[0], validName, StringComparison.InvariantCultureIgnoreCase))
								{
									string newFolder = Path.Combine(Program.DesktopPath, validName);
									if (!Directory.Exists(newFolder))
									{
										FileTool.MoveDirectory(folder, newFolder);
										folder = newFolder;
										name[0] = validName;
									}
								}
							}
							catch (Exception ex)
							{
								if (ex is ThreadAbortException)
								{
									throw;
								}
							}
						}
						else
						{
							i = 1;
							while (true)
							{
								if (Instances.Values.All(g => g._name != name[0]))
								{
									try
									{
										GroupDesktopSettings settings = null;
										folder = Path.Combine(Program.DesktopPath, name[0]);
										if (!Directory.Exists(folder))
										{
											Directory.CreateDirectory(folder);
										}
										else
										{
											settings = GroupDesktopSettings.GetSettings(folder);
										}

										if (settings == null)
										{
											(new GroupDesktopSettings
											{
												Id = group.Id,
												LastCheck = 0
											}).Save(folder);
											break;
										}

										if (settings.Id == group.Id)
										{
											lastCheck = settings.LastCheck;
											break;
										}
									}
									catch
									{
										return null;
									}
								}
								
								name[0] = validName + " (" + ++i + ")";
							}
						}

						Instances[group.Id] = desktop = new GroupDesktop(group.Id, personalDesktop, lastCheck, name[0], folder);
					}

					return desktop;
				}
			}

			/// <summary>
			/// Deletes, with contents, every folder in GroupFolder whose id has no entry in
			/// Instances.
			/// </summary>
			internal static void RemoveDeletedGroupFolders()
			{
				if (!Groups.Instance.GroupsLoaded)
				{
					return;
				}

				var deletedGroups = new List<Guid>();
				lock (InstancesSync)
				{
					deletedGroups.AddRange(from pair in GroupFolder where !Instances.ContainsKey(pair.Key) select pair.Key);
					if (deletedGroups.Count <= 0)
					{
						return;
					}

					foreach (var group in deletedGroups)
					{
						FileTool.DeleteDirectory(GroupFolder[group], true);
						GroupFolder.Remove(group);
					}
				}
			}

			/// <summary>
			/// Ids without an instance are ignored; for known ones the folder is deleted before
			/// both maps drop the id, all while holding InstancesSync.
			/// </summary>
			internal static void Remove(IEnumerable<Guid> groupIds)
			{
				lock (InstancesSync)
				{
					foreach (var id in groupIds)
					{
						GroupDesktop group;
						if (Instances.TryGetValue(id, out group))
						{
							group.Remove();
							Instances.Remove(id);
							GroupFolder.Remove(id);
						}
					}
				}
			}

			private readonly Guid _id;
			private readonly PersonalDesktop _personalDesktop;
			/// <summary>
			/// _lastChange holds ticks of the last relevant file event; _lastCheck holds the
			/// _lastChange value the last finished scan covered, so equal values mean nothing new
			/// to scan.
			/// </summary>
			private long _lastCheck;
			private long _lastChange;
			private readonly string _name;
			private readonly string _path;
			private bool _stop;
			/// <summary>
			/// _stop asks both threads to end; _stopped is set once the scanning thread has exited
			/// and disposed the watcher, which Remove waits for.
			/// </summary>
			private bool _stopped;

			private GroupDesktop(Guid groupId, PersonalDesktop personalDesktop, long lastCheck, string name, string path)
			{
				_id = groupId;
				_personalDesktop = personalDesktop;
				_lastCheck = lastCheck;
				_lastChange = DateTime.Now.Ticks;
				_name = name;
				_path = path;

				// Changed, Created and Renamed bump _lastChange; deletions do not trigger a scan.
				FileSystemWatcher fsw = new FileSystemWatcher(path);
				fsw.Changed += (s, e) =>
				{
					if (!IgnoreFile(e.Name))
					{
						_lastChange = DateTime.Now.Ticks;
					}
				};
				fsw.Created += (s, e) =>
				{
					if (!IgnoreFile(e.Name))
					{
						_lastChange = DateTime.Now.Ticks;
					}
				};
				fsw.Renamed += (s, e) =>
				{
					if (!IgnoreFile(e.Name))
					{
						_lastChange = DateTime.Now.Ticks;
					}
				};
				fsw.EnableRaisingEvents = true;

				// After 60 seconds without an event (600000000 ticks), _lastChange is set to now,
				// which makes it differ from _lastCheck and forces a rescan about once a minute.
				new Thread(delegate()
				{
					while (!_stop && Program.MainForm.IsRunning)
					{
						DateTime dt = DateTime.Now;
						if (dt.Ticks - _lastChange > 600000000)
						{
							_lastChange = DateTime.Now.Ticks;
						}
						Thread.Sleep(200);
					}
				}).Start();

				new Thread(delegate()
				{
					try
					{
						List<string> changedFiles = new List<string>();

						int holdUntil = 0;

						while (!_stop && Program.MainForm.IsRunning)
						{
							// Idles about one second (ten 100 ms sleeps, cut short by _stop) while
							// a hold counts down, nothing changed since the last scan, the last
							// change is under one second old (10000000 ticks), or the user is not
							// an editor of the group.
							if ((holdUntil > 0 || _lastChange == _lastCheck) ||
									(DateTime.Now.Ticks - _lastChange < 10000000) || !Groups.Instance.IsEditor(_id))
							{
								if (holdUntil > 0)
								{
									holdUntil--;
								}

								for (int i = 10; i > 0; i--)
								{
									if (_stop)
									{
										break;
									}
									Thread.Sleep(100);
								}
								continue;
							}

							// Snapshot of the change being scanned; a new event makes it differ
							// from _lastChange and ends the loop early.
							long lastChange = _lastChange;

							string[] files;
							try
							{
								files = Directory.GetFiles(path);
							}
							catch
							{
								Thread.Sleep(500);
								continue;
							}

							changedFiles.Clear();

							foreach (string file in files)
							{
								if (_stop || lastChange != _lastChange)
								{
									break;
								}

								if (FileImporter.FileGetsImportedCurrently(file))
								{
									continue;
								}

								string filename = (Path.GetFileName(file) ?? string.Empty).ToLowerInvariant();
								if (IgnoreFile(filename) || _personalDesktop.IsCheckedOut(file))
								{
									continue;
								}

								try
								{
									FileInfo info = new FileInfo(file);
									if ((info.Attributes & (FileAttributes.Hidden | FileAttributes.Temporary)) != 0)
									{
										continue;
									}

									DateTime now = DateTime.Now;
									// Only files untouched for over 8 seconds (80000000 ticks)
									// that open for reading are collected; a locked file sets a
									// hold of five idle rounds, about five seconds.
									if (now.Ticks - info.LastWriteTime.Ticks > 80000000)
									{
										try
										{
											FileStream fs = FileTool.GetReadFileStream(file, 8192, 0);
											fs.Close();
										}
										catch
										{
											holdUntil = 5;
											throw;
										}

										changedFiles.Add(file);
									}
									else
									{
										// Resetting lastChange to _lastCheck marks the scan
										// incomplete; the next file check then sees it differ from
										// _lastChange and stops.
										lastChange = _lastCheck;
									}
								}
								catch
								{
									lastChange = _lastCheck;
									continue;
								}
							}

							if (_stop)
							{
								break;
							}
							
							// Files collected so far are imported when the scan finished unchanged
							// (_lastCheck catches up and the thread idles) and when a file was too
							// new or locked (_lastCheck stays, so the folder is scanned again). A
							// scan cut off by a new event imports nothing.
							if (lastChange == _lastCheck || lastChange == _lastChange)
							{
								if (changedFiles.Count > 0)
								{
									TorviviaGroup.DragFilesOnDesktop(this, changedFiles.ToArray(), false, null, true, false);
								}

								_lastCheck = lastChange;
							}
						}
					}
					finally
					{
						_stopped = true;
						fsw.EnableRaisingEvents = false;
						fsw.Dispose();
					}
				}).Start();
			}

			/// <summary>
			/// Compares against lowercase literals; the scan lowercases names first. torvivia.agrp
			/// is the group's own settings file.
			/// </summary>
			private static bool IgnoreFile(string filename)
			{
				return filename.IsNullOrEmpty() || filename[0] == '~' || filename.EndsWith(".tmp") || filename.EndsWith(".$$$") ||
					filename.Equals("thumbs.db") || filename.Equals("desktop.ini") || filename.Equals("torvivia.agrp");
			}

			/// <summary>
			/// Returns at once if the folder is gone; otherwise spins in 50 ms steps until the
			/// scanning thread ends, then deletes the folder recursively.
			/// </summary>
			private void Remove()
			{
				_stop = true;
				if (!Directory.Exists(_path))
				{
					return;
				}

				while (!_stopped)
				{
					Thread.Sleep(50);
				}

				FileTool.DeleteDirectory(_path, true);
			}

			IToolboxItem IHasToolboxItem.ToolboxItem
			{
				get { return this; }
			}

			public Guid Id
			{
				get { return _id; }
			}

			public string Name
			{
				get { return ResourceStrings.Get("GroupControl.Desktop"); }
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
			/// No actions unless this group is active, and only the Properties tab gets them;
			/// check-in, revert and save appear only while the group has checked-out content.
			/// </summary>
			List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
			{
				var menuList = new List<ContentMenuDef>(4);

				if (!Program.MainForm.IsActiveGroup(_id))
				{
					return menuList;
				}

				if (tab == ToolboxTab.Properties)
				{
					menuList.Add(new ContentMenuDef("MenuItem.ImportFiles", MenuImage.NewImport, (content) =>
					{
						OpenFileDialog ofd = new OpenFileDialog
						{
							CheckFileExists = true,
							CheckPathExists = true,
							Multiselect = true,
							ValidateNames = true
						};
						if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK && ofd.FileNames.HasValues())
						{
							TorviviaGroup.DragFilesOnDesktop(this, ofd.FileNames, false, null, false, false);
						}
					}, null, true));

					if (_personalDesktop.GetCheckedOutContents(_id).Length > 0)
					{
						menuList.Add(new ContentMenuDef("MenuItem.CheckIn", MenuImage.ItemCheckIn,
							 (content) => CheckIn(_personalDesktop.GetCheckedOutContents(_id)), null, true));
						menuList.Add(new ContentMenuDef("MenuItem.RevertCheckOut", MenuImage.ItemCancelEdit, (content) =>
							RevertCheckOut(_personalDesktop.GetCheckedOutContents(_id), _id), null, true));
						menuList.Add(new ContentMenuDef("MenuItem.SaveDesktop", MenuImage.Sync, (content) => _personalDesktop.UploadChanges(_personalDesktop.GetCheckedOutContents(_id)), null, true));
					}
				}

				return menuList;
			}

			bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
			{
				return ReferenceEquals(this, other);
			}

			public ToolBoxItemType ToolBoxItemType
			{
				get { return ToolBoxItemType.GroupDesktop; }
			}

			public Guid GroupId
			{
				get { return _id; }
			}

			ITorviviaContent[] IGroupDesktop.Content
			{
				get
				{
					return _personalDesktop.GetCheckedOutContents(_id);
				}
			}

			string IGroupDesktop.FolderPath
			{
				get
				{
					return _path;
				}
			}

			/// <summary>
			/// torvivia.agrp records which group owns a folder and its LastCheck, read back by Get.
			/// </summary>
			[DataContract]
			private sealed class GroupDesktopSettings : FolderSettings<GroupDesktopSettings>
			{
				[DataMember]
				internal Guid Id;
				[DataMember]
				internal long LastCheck;

				protected override string Filename
				{
					get { return "torvivia.agrp"; }
				}
			}
		}
	}
}
