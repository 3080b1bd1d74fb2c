/*
 * Keeps an in-memory list of the user's groups, fetched from the service and sorted by name, and
 * presents that collection as a toolbox entry whose menus create a group or accept an invitation
 * PIN. GetGroups loads the list once, or again on reload, and every query method below derives its
 * answer from the array copy it returns. Update patches single entries after changes and raises a
 * per-group change event for each refreshed id. A lock object guards the list, and a loading flag
 * makes nested calls during a load return the current contents instead of calling the service
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Torvivia.ClientExceptions;
using LanbeVo;
using LorvoMex;
using GarleVia;
using NorvaRel;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;


namespace Torvivia.WindowsClient
{
	//====================================================================================================
	/// <summary>Groups-related code</summary>
	internal sealed class Groups : IToolboxItem
	{
		/// <summary>
		/// Single shared instance; the private constructor prevents any other.
		/// </summary>
		internal static readonly Groups Instance = new Groups();
		/// <summary>
		/// Fixed id returned through IIdItem.Id, so this toolbox entry has the same identity on
		/// every run.
		/// </summary>
		private static readonly Guid GroupsId = new Guid("{C5D3E14F-3A1E-495E-BC11-9DBBE450E6FF}");

		/// <summary>
		/// Guards only the contents of _groups; GroupsLoaded and _groupsLoading are read and
		/// written outside the lock.
		/// </summary>
		private readonly object _groupsSync = new object();
		private readonly List<TorviviaGroup> _groups = new List<TorviviaGroup>();
		/// <summary>
		/// Becomes true only after a successful full load and false after an unsuccessful response;
		/// an exception during loading leaves it unchanged.
		/// </summary>
		public bool GroupsLoaded;
		/// <summary>
		/// Set for the duration of a GetGroups call so that calls made meanwhile skip loading.
		/// </summary>
		private bool _groupsLoading;

		//============================================================================================================
		private Groups()
		{
		}

		//============================================================================================================
		internal event Action OnGroupsChanged;

		//============================================================================================================
		internal void Update(
			[CanBeNull] List<Guid> removedGroups,
			[NotNull] List<Guid> changedGroups)
		{
			// removedGroups may be null per its annotation; changedGroups is required because it
			// is both read and edited below.
			if (changedGroups == null)
				throw new ArgumentNullException("changedGroups");

			//update my list of groups database
			lock (_groupsSync)
			{
				//remove deleted groups
				if (removedGroups.HasValues())
					_groups.RemoveAll(g => removedGroups.Contains(g.Id));

				//replace changed groups with fresh copies
				foreach (var groupId in changedGroups.ToArray())
				{
					// Each changed group is fetched one by one while the lock is held, so other
					// readers of the list wait until all of them are fetched.
					var resp = ServiceClient.TorviviaServiceClient.GetGroup(new GetGroupArg(groupId));
					if (resp.Result == GetGroupResult.Successfully && resp.Group != null)
					{
						// An existing entry is replaced in place and keeps its position; a new one
						// is appended at the end, so the name order from the last full load is not
						// kept for it.
						var index = _groups.FindIndex(g => g.Id == resp.Group.Id);
						if (index >= 0)
							_groups[index] = resp.Group;
						else
							_groups.Add(resp.Group);
					}
					else
					{
						// The caller's list is edited, which is why the loop walks a ToArray
						// snapshot; e.g. with changedGroups [A, B] and B failing, the list
						// afterwards holds only [A], and only A gets a change event, while removed
						// ids raise none.
						changedGroups.Remove(groupId);
					}
				}
			}

			//if some groups changed...
			if (!removedGroups.IsNullOrEmpty() || changedGroups.Count > 0)
			{
				//...inform all group control instances about every one of them asynchronously; 
				//...synchronously updating all controls may result in an unresponsive application in case some control's data retrieval takes too much time
				foreach (var g in changedGroups)
					GroupEventHolder.InvokeGroupChanged(g);
			}
		}

		//============================================================================================================
		[NotNull]
		internal TorviviaGroup[] GetGroups(bool reload = false)
		{
			// Another call made while a load is running gets the current contents without starting
			// a second service request.
			if (_groupsLoading)
			{
				//a thread may be calling this method to obtain info about my groups somewhere from my constructors
				lock (_groupsSync)
					return _groups.ToArray();
			}
			try
			{
				// Set before the load check so that calls made during loading take the early path
				// above.
				_groupsLoading = true;
				// The service is contacted only when nothing is loaded yet or a reload is
				// requested; otherwise the stored list is returned.
				if (!GroupsLoaded || reload)
				{
					var resp = ServiceClient.TorviviaServiceClient.GetGroups(new GetGroupsArg());
					if (resp.Result == GetGroupsResult.Successfully)
					{
						//get all user and group contacts from groups
						var ids = new List<ContentId>();
						// Gathers the ids of all groups and of their members in every role, so
						// names and icons are requested in one batch.
						foreach (var group in resp.Groups)
						{
							ids.InsertBinaryIfNotExists(group.Id.ToGroupId());
							if (group.Members != null)
							{
								foreach (var userId in group.Members.Where(m => m.Value != null).SelectMany(m => m.Value))
									ids.InsertBinaryIfNotExists(userId.ToUserId());
							}
						}
						Cache.ProvideNamesAndIcons(ids.ToArray());

						//sort groups by their names
						var sortNames = resp.Groups.ToNames();
						// Sorts the groups array in step with its names, case-insensitively; e.g.
						// groups named "beta" and "Alpha" end up with Alpha first.
						Array.Sort(sortNames, resp.Groups, StringComparer.CurrentCultureIgnoreCase);

						//store obtained groups in memory
						lock (_groupsSync)
						{
							// Clear and AddRange happen under one lock, so a reader never sees a
							// half-filled list.
							_groups.Clear();
							_groups.AddRange(resp.Groups);
						}

						//note that groups are loaded only after everything is ok
						GroupsLoaded = true;

						//ensure all the icons and names to come
						foreach (var g in resp.Groups)
							PersonalDesktop.AllContents.GetGroup(g.Id);
					}
					else
					{
						// Marking as not loaded makes the next call retry; the previous contents
						// stay in the list and are still returned.
						GroupsLoaded = false;
						new LogMessage(string.Format("Error: getting groups resulted '{0}' in '{1}'.", resp.Result, Name));
						TorviviaMessageBox.ShowError("Error." + resp.Result);
					}
				}
				lock (_groupsSync)
					return _groups.ToArray();
			}
			catch (Exception exc)
			{
				// The exception is wrapped but not rethrown; the caller gets whatever the list
				// currently holds, which is empty if nothing was ever loaded.
				new TorviviaClientException(exc);
				lock (_groupsSync)
					return _groups.ToArray();
			}
			finally
			{
				// Cleared in every case so a failed load does not leave later calls stuck on the
				// early path.
				_groupsLoading = false;
			}
		}

		//============================================================================================================
		internal TorviviaGroup[] GetGroups(Role role)
		{
			// Keeps only groups in which the logged-on user is listed under the given role; groups
			// without members or without that role are left out.
			return Array.FindAll(GetGroups(), g =>
				g.Members != null
				&& g.Members.TryGetValue(role, out var members)
				&& members != null
				&& Array.IndexOf(members, LogonDialog.AuthenticatedUserId) >= 0);
		}

		//============================================================================================================
		internal Guid[] GetMemberIds()
		{
			// Flattens the members of all groups across all roles and removes duplicates, so a
			// user in several groups or roles appears once.
			return GetGroups()
				.Where(group => group.Members != null)
				.SelectMany(group => group.Members.Where(pair => pair.Value != null).SelectMany(pair => pair.Value))
				.Distinct(GuidComparer.Instance).
				ToArray();
		}

		//============================================================================================================
		internal TorviviaGroup[] GetCommonGroups(Guid contactId)
		{
			// A group matches when the contact is listed under any role value; the set of roles is
			// read from the enum on each call.
			return Array.FindAll(
				GetGroups(),
				g => g.Members != null && ((Role[])Enum.GetValues(typeof(Role))).Any(role => g.Members.TryGetValue(role, out var members) && members != null && Array.IndexOf(members, contactId) >= 0)
			);
		}

		//============================================================================================================
		[CanBeNull]
		internal TorviviaGroup TryGetGroup(Guid id)
		{
			// Like the other lookups, this may trigger the first load of the list.
			return GetGroups().FindById(id);
		}

		//============================================================================================================
		internal bool Exists(Guid id)
		{
			return GetGroups().IdExists(id);
		}

		//============================================================================================================
		internal bool IsAdmin(Guid groupId)
		{
			// An unknown id yields false rather than an error; the same holds for the designer and
			// editor checks below.
			var group = GetGroups().FindById(groupId);
			return group != null && group.IsAdmin;
		}

		//============================================================================================================
		internal bool IsDesigner(Guid groupId)
		{
			var group = GetGroups().FindById(groupId);
			return group != null && group.IsDesigner;
		}

		//============================================================================================================
		internal bool IsEditor(Guid groupId)
		{
			var group = GetGroups().FindById(groupId);
			return group != null && group.IsEditor;
		}

		//============================================================================================================
		#region IHasToolboxItem Members

		//============================================================================================================
		IToolboxItem IHasToolboxItem.ToolboxItem
		{
			get { return this; }
		}

		#endregion

		#region IIdItem Members

		//============================================================================================================
		Guid IIdItem.Id
		{
			// Returns the fixed id, not the id of any group.
			get { return GroupsId; }
		}

		#endregion

		#region INamedItem Members

		//============================================================================================================
		public string Name
		{
			get { return ResourceStrings.Get("MainForm.TabGroups"); }
		}

		#endregion

		#region IImageItem Members

		//============================================================================================================
		public Images16 Image16()
		{
			return Images16.Groups;
		}

		//============================================================================================================
		public Images32 Image32(bool withOverlay)
		{
			return Images32.Groups;
		}

		#endregion

		#region IToolboxItem Members

		//============================================================================================================
		List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
		{
			// Both entries are shown as toolbar buttons; the content argument passed to their
			// actions is ignored.
			var result = new List<ContentMenuDef>
			{
				new ContentMenuDef(
					"MenuItem.CreateGroup",
					MenuImage.Add,
					content => CreateGroupDialog(),
					toolBarButton: true
				),

				new ContentMenuDef(
				    "MenuItem.InvitationPIN",
					MenuImage.InvitationPin,
					content =>
					{
						string invitationPin;
						using (var dlg = new InputDialog(InputDialogBase.InputType.SingleLineText)
						{
							Description = ResourceStrings.Get("DialogInvitationPIN.Description"),
							Image = Images32.InvitationPin,
							DialogTitle = ResourceStrings.Get("DialogInvitationPIN.Title"),
							DialogHelpText = ResourceStrings.Get("DialogInvitationPIN.HelpText")
						})
						{
							if (dlg.ShowDialog() != DialogResult.OK)
								return;

							// Whitespace-only input becomes null and then fails the PIN check
							// below.
							invitationPin = dlg.TextBoxValue.TrimToNull();
						}
						// The PIN format is checked locally before any service call is made.
						if (!invitationPin.IsInvitationPin())
						{
							TorviviaMessageBox.ShowError("RegistrationDialog.Message.InvalidInvitationPin", true);
							return;
						}

						// Success shows nothing further here; any other result is shown as a
						// message keyed by "Error." plus the result name.
						var resp = ServiceClient.TorviviaServiceClient.AcceptInvitation(new AcceptInvitationArg {Pin = invitationPin});
						if (resp.Result != AcceptInvitationResult.Successfully)
							TorviviaMessageBox.ShowError("Error." + resp.Result);
					},
					toolBarButton: true
				)
			};
			return result;
		}

		//============================================================================================================
		public bool CreateGroupDialog()
		{
			// Defaults preselected in the dialog; the user may change both.
			var versioningType = new EnumComboBoxValue<VersioningType>(VersioningType.FourteenEditingDays)
			{
				Caption = ResourceStrings.Get("CreateGroupDialog.VersioningType.Caption")
			};

			var archiveType = new EnumComboBoxValue<ArchiveType>(ArchiveType.Manual)
			{
				Caption = ResourceStrings.Get("CreateGroupDialog.ArchiveType.Caption")
			};

			var props = new InputValue[]
			{
				versioningType,
				archiveType
			};
			
			string name;
			using (var dlg = new InputDialog(props, InputDialogBase.InputType.SingleLineTextAndProps)
			{
				DialogTitle = ResourceStrings.Get("CreateGroupDialog.Title"),
				Description = ResourceStrings.Get("CreateGroupDialog.Description"),
				DialogHelpText = ResourceStrings.Get("CreateGroupDialog.HelpText"),
				PropertiesLabel = ResourceStrings.Get("CreateGroupDialog.PropertiesLabel"),
				Image = Images32.Group,
				TextBoxMaxLength = 255,
				OkAction = dlg =>
				{
					// Keeps the dialog open and refocuses the text box while the name is blank.
					if (!string.IsNullOrWhiteSpace(dlg.TextBoxValue))
						return true;
					
					dlg.FocusTextBox();
					return false;
				}
			})
			{
				if (dlg.ShowDialog() != DialogResult.OK)
					return false;
				name = dlg.TextBoxValue.TrimToNull();
			}

			// DateSettings starts empty and is handed to the date dialog below when automatic
			// archiving is chosen.
			var archiveSetting = new ArchiveSettings {ArchiveType = archiveType.SelectedValue, DateSettings = new DynamicDateSettings()};

			var resp = ServiceClient.TorviviaServiceClient.CreateNewGroup(new CreateNewGroupArg
				{
					Name = name,
					VersioningType = versioningType.SelectedValue,
					ArchiveSettings = archiveSetting
				});
			if (resp.Result == CreateNewGroupResult.Successfully)
			{
				if (resp.Group != null)
				{
					//we may need to add just created group into appropriate list manually because it will take some time
					//for the mailbox to cache and receive a notification
					Update(new List<Guid>(), new List<Guid> {resp.Group.Id});

					// Prefers the stored copy of the group and falls back to the response object
					// if Update did not store it.
					Program.MainForm.Toolbox.Show( //to show group name
						TryGetGroup(resp.Group.Id) ?? resp.Group,
						null,
						true,
						ToolboxTab.None,
						false
					);

					GroupControl.ShowGroup(resp.Group.Id, true);

					// Automatic archiving needs dates, which are asked for only after creation and
					// then sent as a separate update.
					if (archiveType.SelectedValue == ArchiveType.Automatic)
					{
						using var dlg = new DateTimeDialog(
							resp.Group,
							archiveSetting.DateSettings,
							0,
							ResourceStrings.Get("ArchiveSettings.Title")
						);
						if (dlg.ShowDialog() == DialogResult.OK)
						{
							var updateResp = ServiceClient.TorviviaServiceClient.UpdateGroupArchive(
								new UpdateGroupArchiveArg
								{
									GroupId = resp.Group.Id,
									ArchiveSettings = new ArchiveSettings
									{
										ArchiveType = archiveSetting.ArchiveType,
										DateSettings = dlg.DateSettings
									}
								});

							if (updateResp.Result != UpdateGroupArchiveResult.Successfully)
								TorviviaMessageBox.ShowError(updateResp.Result.ToString());
						}
					}
				}
				else
				{
					// Without a group in the response, a full reload is the only way to pick up
					// the new group.
					GetGroups(true);
				}

				// Raised after both branches so listeners refresh once the list has changed.
				OnGroupsChanged.InvokeAction(); //to update unit control
				return true;
			}
			// Failure is logged and shown to the user, and no local state is changed.
			new LogMessage(string.Format("Error: creating new group resulted '{0}' in '{1}'.", resp.Result, Name));
			TorviviaMessageBox.ShowError("Error." + resp.Result);
			return false;
		}

		//============================================================================================================
		bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
		{
			// Reference equality is enough because only the single instance exists.
			return ReferenceEquals(this, other);
		}

		//============================================================================================================
		public ToolBoxItemType ToolBoxItemType
		{
			get { return ToolBoxItemType.Groups; }
		}

		#endregion
	}
}
