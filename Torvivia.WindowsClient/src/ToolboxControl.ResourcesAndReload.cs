/*
 * Sets the localized captions of the toolbox control, finds earlier versions of content, keeps
 * context menu titles and icons in step with their content, and reloads or shows content by
 * choosing a branch on its concrete type. Version lookups first check the _versions cache and only
 * then ask the service, which also fills the cache. Menu items whose title or icon can change are
 * kept in a map keyed by Guid, and every access to that map happens under _toolboxMenuItemSync.
 * Both ReloadContent and ShowContent(ContentInfo) look for the item in local stores first, fall
 * back to the service, and then pass it to the other ShowContent overload.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Torvivia.WindowsClient.Properties;
using JetBrains.ReSharper.Annotations;
using Shared = GarleVia;

namespace Torvivia.WindowsClient
{
	public sealed partial class ToolboxControl : UserControl
	{
		private void SetResourceStrings()
		{
			Text = ResourceStrings.Get("Toolbox.Title");
			tabProps.Text = ResourceStrings.Get("Toolbox.TabProperties");
			tabFieldImportDefinition.Text = ResourceStrings.Get("Toolbox.TabFieldImport");
			tabMessages.Text = ResourceStrings.Get("Toolbox.TabMessages");
            tabUserEmailSettings.Text = ResourceStrings.Get("Toolbox.TabUserEmailSettings");
			tabMember.Text = ResourceStrings.Get("Toolbox.Member");
			tabVersions.Text = ResourceStrings.Get("Toolbox.Versions");
			tabMagnetfield.Text = ResourceStrings.Get("Toolbox.Rules");
			tabSeeAlso.Text = ResourceStrings.Get("Toolbox.SeeAlso");
			tabReferences.Text = ResourceStrings.Get("Toolbox.SeeAlso");
			tabSearchResult.Text = ResourceStrings.Get("Toolbox.SearchResult");
			tabStampFields.Text = ResourceStrings.Get("Toolbox.StampFields");
			tabMagnets.Text = ResourceStrings.Get("Toolbox.Magnets");
			tabUsers.Text = ResourceStrings.Get("Toolbox.Users");
			tabSearch.Text = ResourceStrings.Get("SearchView.Caption");
			tabStampDesign.Text = ResourceStrings.Get("Toolbox.StampDesign");
			visualStampPositionInfoLabel.Text = ResourceStrings.Get("Toolbox.StampPositionInfo");
			tabEmailAddresses.Text = ResourceStrings.Get("Toolbox.EmailAddresses");
			tabClickFinderSettings.Text = ResourceStrings.Get("Toolbox.ClickFinderSettings");
			tabActions.Text = ResourceStrings.Get("Toolbox.Actions");
			tabInputSupport.Text = ResourceStrings.Get("ToolBox.InputSupport");
			errorLabel.Text = ResourceStrings.Get("Toolbox.CheckEmailSettingsError");

			usersBlackOrWhiteListLabel.Text = ResourceStrings.Get("Toolbox.StampUsers.Behaviour");
			// The Value of the first item is read before the list is cleared, so rebuilding the
			// list with new captions keeps the current setting. Items must already hold at least
			// one BlackWhiteListBehaviour, or this cast fails.
			bool value = ((BlackWhiteListBehaviour)usersBlackOrWhiteListComboBox.Items[0]).Value;
			usersBlackOrWhiteListComboBox.Items.Clear();
			usersBlackOrWhiteListComboBox.Items.Add(new BlackWhiteListBehaviour
			{
				CaptionAndToolTip = ResourceStrings.Get("Toolbox.StampUsers.Behaviour.BlackList"),
				Value = value,
			});
			usersBlackOrWhiteListComboBox.Items.Add(new BlackWhiteListBehaviour
			{
				CaptionAndToolTip = ResourceStrings.Get("Toolbox.StampUsers.Behaviour.WhiteList"),
				Value = !value,
			});
			// The selected index points at whichever item now has Value true. For example, if
			// value is false, the items hold false and true, and index 1 selects the second item.
			usersBlackOrWhiteListComboBox.SelectedIndex = value ? 0 : 1;


			magnetsBlackOrWhiteListLabel.Text = ResourceStrings.Get("Toolbox.StampMagnets.Behaviour");
			value = ((BlackWhiteListBehaviour)magnetsBlackOrWhiteListComboBox.Items[0]).Value;
			magnetsBlackOrWhiteListComboBox.Items.Clear();
			magnetsBlackOrWhiteListComboBox.Items.Add(new BlackWhiteListBehaviour
			{
				CaptionAndToolTip = ResourceStrings.Get("Toolbox.StampMagnets.Behaviour.EmptyBlackList"),
				Value = value,
			});
			// Unlike the other three items, this one gets a separate Caption and ToolTip instead
			// of CaptionAndToolTip.
			magnetsBlackOrWhiteListComboBox.Items.Add(new BlackWhiteListBehaviour
			{
				Caption = ResourceStrings.Get("Toolbox.StampMagnets.Behaviour.WhiteList"),
				ToolTip = ResourceStrings.Get("Toolbox.StampMagnets.Behaviour.WhiteList.ToolTip"),
				Value = !value,
			});
			magnetsBlackOrWhiteListComboBox.SelectedIndex = value ? 0 : 1;

			connectionStringLabel.Text = ResourceStrings.Get("ToolBox.InputSupport.ConnectionString");
			connectionStringTextBox.CommentText = ResourceStrings.Get("ToolBox.InputSupport.ConnectionStringComment");
			inputSupportTypeLabel.Text = ResourceStrings.Get("ToolBox.InputSupport.InputSupportType");
			// With the default argument, all three input support types are offered, including SQL.
			InitSupportComboBoxItems();

			clmCaption.Text = ResourceStrings.Get("Toolbox.TabProperties.ColCaption");
			clmContent.Text = ResourceStrings.Get("Toolbox.TabProperties.ColContent");
			removeGroupMemberToolStripMenuItem.Text = ResourceStrings.Get("Toolbox.Members.MenuItemText.Remove");
			embeddedViewMenuItem.Text = ResourceStrings.Get("Toolbox.ViewMenuItem.Embedded");
			dockedViewMenuItem.Text = ResourceStrings.Get("Toolbox.ViewMenuItem.Docked");
			standAloneViewMenuItem.Text = ResourceStrings.Get("Toolbox.ViewMenuItem.StandAlone");
			filePreviewMenuItem.Text = ResourceStrings.Get("Toolbox.ViewMenuItem.FilePreview");

			YearColumn.HeaderText = ResourceStrings.Get("Toolbox.Versions.ColumnHeader.Year");
			MonthColumn.HeaderText = ResourceStrings.Get("Toolbox.Versions.ColumnHeader.Month");
			DayColumn.HeaderText = ResourceStrings.Get("Toolbox.Versions.ColumnHeader.Day");
			FileVersionColumn.HeaderText = ResourceStrings.Get("Toolbox.Versions.ColumnHeader.Version");
			VersionInfoColumn.HeaderText = ResourceStrings.Get("Toolbox.Versions.ColumnHeader.Info");
		}

		/// <summary>
		/// The items are rebuilt from scratch on each call. If withSql is false, only None and
		/// Cache are left.
		/// </summary>
		private void InitSupportComboBoxItems(bool withSql = true)
		{
			inputSupportComboBox.Items.Clear();
			inputSupportComboBox.Items.Add(new InputSupportTypeComboBox(InputSupportType.None));
			inputSupportComboBox.Items.Add(new InputSupportTypeComboBox(InputSupportType.Cache));
			if (withSql)
			{
				inputSupportComboBox.Items.Add(new InputSupportTypeComboBox(InputSupportType.SQL));
			}
		}

		/// <summary>
		/// Возращает элемент справочника определенной версии
		/// </summary>
		/// <param name="content">Элемент, версию которого необходимо получить</param>
		/// <param name="version">Номер версии</param>
		private IToolboxItem ToContentVersion(IToolboxItem content, Int32 version)
		{
			// Version 0 returns the content unchanged. So does content that is not
			// ITorviviaContent, and a TorviviaContent whose IsContent is false.
			if (content == null || version == 0)
				return content;
			var torviviaContent = content as ITorviviaContent;
			if (torviviaContent == null)
				return content;

			var cnt = content as TorviviaContent;
			if (cnt != null && !cnt.IsContent)
				return content;

			TorviviaContent findContent;
			// version is an index into _versionInfos, not the version number itself. The resolved
			// number v is the key of the _versions cache. For example, if _versionInfos[2].Version
			// is 7, a call with version 2 looks up and caches under 7.
			int v = _versionInfos[version].Version;
			if (_versions.TryGetValue(v, out findContent))
				return findContent;

			// On a cache miss the service is asked. On success the returned content is marked as a
			// version with its name, cached and returned. Any other result gives null, while the
			// early exits above give back the original content.
			GetVersionResponse gvr = ServiceClient.TorviviaServiceClient.GetVersion(
				new GetVersionArg
				{
					ContentId = torviviaContent.Id,
					Version = v
				});
			if (gvr.Result == GetVersionResult.Successfully)
			{
				gvr.Content.MarkAsVersion(gvr.Name);
				_versions[v] = gvr.Content;
				return gvr.Content;
			}
			return null;
		}


		/// <summary>
		/// Showing the panel also replaces its message, opens the signed-in user's contact in the
		/// toolbox and switches to the email settings tab. Hiding the panel only changes its
		/// visibility and leaves the label text as it was.
		/// </summary>
		public void SetErrorPanelVisible(bool value, string messageId)
		{
			if (value)
			{
				errorLabel.Text = ResourceStrings.Get(messageId);
				Program.MainForm.Toolbox.Show(Contacts.Me, null, true, ToolboxTab.None, false, null);
				toolboxTabs.SelectTab(tabUserEmailSettings);
			}

			errorPanel.Visible = value;
		}

		private void ClearContextMenuItems()
		{
			// Each tracked item is unsubscribed from its ContentMenuDef before the map and the
			// menu are cleared, so later title or icon events find no entry. The cast relies on
			// the Tag that SetMenuItemChangedEvent sets.
			lock (_toolboxMenuItemSync)
			{
				foreach (IconChangingMenuItem item in _toolboxMenuItemsWithChangeableImage.Values)
				{
					((ContentMenuDef)item.MenuItem.Tag).RemoveImageAndNameChangedEvents(
						UpdateToolboxMenuItemTitle,
						item.OnIconChanged);
				}

				_toolboxMenuItemsWithChangeableImage.Clear();
				toolboxMenu.Items.Clear();
			}
		}

		private void SetMenuItemChangedEvent(ContentMenuDef md, ToolStripItem menuItem, Action<Guid> onIconChanged)
		{
			lock (_toolboxMenuItemSync)
			{
				// If the returned id is empty, the menu item is not tracked and its Tag stays
				// unset. The indexer assignment replaces any entry that has the same id instead of
				// throwing.
				Guid id = md.SetImageAndNameChangedEvents(UpdateToolboxMenuItemTitle, onIconChanged);
				if (id.IsEmpty())
					return;

				menuItem.Tag = md;
				_toolboxMenuItemsWithChangeableImage[id] = new IconChangingMenuItem(menuItem, onIconChanged);
			}
		}

		/// <summary>
		/// This is the title callback passed to SetImageAndNameChangedEvents. Ids missing from the
		/// map, such as those removed by ClearContextMenuItems, are ignored.
		/// </summary>
		private void UpdateToolboxMenuItemTitle(Guid id)
		{
			lock (_toolboxMenuItemSync)
			{
				IconChangingMenuItem iconChangingMenuItem;
				if (!_toolboxMenuItemsWithChangeableImage.TryGetValue(id, out iconChangingMenuItem))
					return;

				iconChangingMenuItem.MenuItem.Text =
					((ContentMenuDef)iconChangingMenuItem.MenuItem.Tag).Title;
			}
		}

		/// <summary>
		/// Works like UpdateToolboxMenuItemTitle but copies the 16-pixel image from the
		/// ContentMenuDef in the Tag.
		/// </summary>
		private void UpdateToolboxMenuItemIcon16(Guid id)
		{
			lock (_toolboxMenuItemSync)
			{
				IconChangingMenuItem iconChangingMenuItem;
				if (!_toolboxMenuItemsWithChangeableImage.TryGetValue(id, out iconChangingMenuItem))
					return;

				iconChangingMenuItem.MenuItem.Image =
					((ContentMenuDef)iconChangingMenuItem.MenuItem.Tag).Image16.Image;
			}
		}

		/// <summary>
		/// Same as the 16-pixel variant but uses Image32.
		/// </summary>
		private void UpdateToolboxMenuItemIcon32(Guid id)
		{
			lock (_toolboxMenuItemSync)
			{
				IconChangingMenuItem iconChangingMenuItem;
				if (!_toolboxMenuItemsWithChangeableImage.TryGetValue(id, out iconChangingMenuItem))
					return;

				iconChangingMenuItem.MenuItem.Image =
					((ContentMenuDef)iconChangingMenuItem.MenuItem.Tag).Image32.Image;
			}
		}

		/// <summary>
		/// Reloads only when the argument has the same Id as the currently shown Content, and
		/// returns true only if ShowContent was called. The type checks run in order, and the first
		/// match decides the branch.
		/// </summary>
		private bool ReloadContent(ITorviviaContent torviviaContent, bool ignoreEqualContent = true)
		{
			if (torviviaContent == null
				|| Content == null
				|| Content.Id != torviviaContent.Id)
				return false;

			if (torviviaContent is TorviviaGroup)
			{
				TorviviaGroup group = Groups.Instance.TryGetGroup(torviviaContent.Id);
				if (group != null)
				{
					ShowContent(group, null, ignoreEqualContent);
					return true;
				}
			}
			else if (torviviaContent is TorviviaUser)
			{
				TorviviaUser user = Contacts.TryGetUser(torviviaContent.Id);
				if (user != null)
				{
					ShowContent(user, null, ignoreEqualContent);
					return true;
				}
			}
			else if (torviviaContent is TorviviaMagnet)
			{
				// Prefers the current copy held in the group's content list and falls back to the
				// passed object. Because of this, the magnet and stamp branches always return
				// true.
				IToolboxItem magnet = GroupControl.GetContentById(((TorviviaMagnet)torviviaContent).GroupId,
					torviviaContent.Id);
				if (magnet == null)
					magnet = torviviaContent;
                ShowContent(magnet, null, ignoreEqualContent);
				return true;
			}
			else if (torviviaContent is TorviviaStamp)
			{
				IToolboxItem stamp = GroupControl.GetContentById(((TorviviaStamp)torviviaContent).GroupId,
					torviviaContent.Id);
				if (stamp == null)
					stamp = torviviaContent;
				ShowContent(stamp, null, ignoreEqualContent);
				return true;
			}
			else if (torviviaContent is TorviviaContent)
			{
				// Plain content is fetched again by id and shown with the current SearchCondition.
				// A failed call or an empty result falls through to false.
				GetContentByIdsResponse gar = ServiceClient.TorviviaServiceClient.GetContentByIds(
					new GetContentByIdsArg(new[] { torviviaContent.Id }));
				if (gar.Result == GetContentByIdsResult.Successfully
					&& gar.Contents.HasValues())
				{
					ShowContent(gar.Contents[0], SearchCondition, ignoreEqualContent);
					return true;
				}
			}
			else if (torviviaContent is CheckedOutContent)
			{
				// The desktop list is refreshed before the lookup so that a newly checked-out copy
				// can be found. A copy found there is shown with ignoreEqualContent forced to
				// true. Otherwise the content is fetched from the service as in the branch above.
				PersonalDesktop.AllContents.Refresh();
				ITorviviaContent content = PersonalDesktop.AllContents.GetCheckedOutContent(torviviaContent.Id);
				if (content != null)
				{
					ShowContent(content, SearchCondition, true);
					return true;
				}

				GetContentByIdsResponse gar = ServiceClient.TorviviaServiceClient.GetContentByIds(
					new GetContentByIdsArg(new[] { torviviaContent.Id }));
				if (gar.Result == GetContentByIdsResult.Successfully
					&& gar.Contents.HasValues())
				{
					ShowContent(gar.Contents[0], SearchCondition, ignoreEqualContent);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Acts only if the item is the one shown now. It passes false for the flag that
		/// ReloadContent calls ignoreEqualContent, and then rebuilds the menu.
		/// </summary>
		internal void Update([NotNull]IToolboxItem item)
		{
			if (item.Id == ContentId)
			{
				ShowContent(item, null, false);
				UpdateMenu();
			}
		}

		/// <summary>
		/// If the requested content is already shown, nothing is reloaded. With desktopVersion, the
		/// user's checked-out copy replaces the item when the current item is checked out by the
		/// signed-in user and is not already a CheckedOutContent, and the Properties tab is forced.
		/// The item is shown again only when a tab was requested.
		/// </summary>
		internal void ShowContent(ContentInfo contentInfo, ToolboxTab selectTab = ToolboxTab.None, bool desktopVersion = false)
		{
			IToolboxItem item = Content;
			if (item != null && contentInfo.Id == item.Id)
			{
				if (desktopVersion)
				{
					ITorviviaContent torviviaContent = item as ITorviviaContent;
					if (torviviaContent != null
						&& torviviaContent.CheckedOutById == LogonDialog.AuthenticatedUserId
						&& !(item is CheckedOutContent))
					{
						ITorviviaContent coutContent = PersonalDesktop.AllContents.GetCheckedOutContent(item.Id);
						if (coutContent != null)
						{
							item = coutContent;
							selectTab = ToolboxTab.Properties;
						}
					}
				}
				if (selectTab != ToolboxTab.None)
					ShowContent(item, SearchCondition, true, selectTab);
				return;
			}
			// For other content, users come from Contacts and groups from Groups. Any other type
			// tries the checked-out copy (only when desktopVersion is set), then the group's
			// content, then the service. If all of these return null, nothing is shown.
			switch (contentInfo.Id.ContentType)
			{
				case ContentType.User:
					item = Contacts.GetUser(contentInfo.Id);
					break;
				
				case ContentType.Group:
					item = Groups.Instance.TryGetGroup(contentInfo.Id);
					break;
				default:
					item = (desktopVersion ? PersonalDesktop.AllContents.GetCheckedOutContent(contentInfo.Id) : null)
						   ?? GroupControl.GetContentById(contentInfo.GroupId, contentInfo.Id);
					if (item == null)
					{
						GetTorviviaContentByIdResponse resp = ServiceClient.TorviviaServiceClient.GetTorviviaContentById(
							new GetTorviviaContentByIdArg { Id = contentInfo.Id });
						if (resp.Result == GetTorviviaContentByIdResult.Successfully)
							item = resp.Content;
					}
					break;
			}
			if (item != null)
				ShowContent(item, null, true, selectTab);
		}

		/// <summary>
		/// None is ignored. The page is selected only if it is currently in the tab control and not
		/// already selected, so a removed tab is never shown again this way.
		/// </summary>
		internal void ShowTab(ToolboxTab selectTab)
		{
			if (selectTab != ToolboxTab.None)
			{
				TabPage page = _tabs[selectTab];
				if (toolboxTabs.TabPages.Contains(page) && toolboxTabs.SelectedTab != page)
					toolboxTabs.SelectedTab = page;
			}
		}
	}
}
