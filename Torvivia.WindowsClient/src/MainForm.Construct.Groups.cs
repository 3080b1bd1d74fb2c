/*
 * Drives the groups tab of the main form. It covers a virtual data view whose rows are a leading
 * "create new group" row followed by the cached group list, a toolbox and context menu that follow
 * the selection, and a panel that hosts group controls. FillGroups reloads the cache and then
 * refreshes the view on the UI thread, and GetGroups pages over that cache, so the cache must be
 * filled before rows are requested. Activating a row either opens the group or runs the menu row's
 * action. Dropping existing files onto a group row whose IsEditor is set imports them into that
 * group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient {
	internal sealed partial class MainForm {
		private void GroupsConstruct() {
			groupsButton.Image = Images32.Groups.Image;
			groupsButton.Click += (s, e) => ShowGroups();
			groupDataView.AcquireRows = GetGroups;
		}

		private void SetGroupsResources() {
			groupsButton.Text = ResourceStrings.Get("MainForm.GroupTabCaption");
		}

		#region Methods

		public void FillGroups() {
			_torviviaGroups = Groups.Instance.GetGroups();
			this.InvokeAction(() => {
				// The extra one is the leading create-new row, so 3 groups give 4 rows.
				groupDataView.MaxItemCount = _torviviaGroups.Length + 1;
				groupDataView.RefreshDisplay(true, false);
				SetGroupsContextMenuAndToolBox();
			}, false);
		}

		public void UpdateContextMenus() {
			switch (_selectedLeftPanel) {
				case LeftPanel.Groups:
					this.InvokeFunc(SetGroupsContextMenu);
					break;
				case LeftPanel.Contacts:
					this.InvokeAction(ContactsDataViewSelectionChanged, (object)null, EventArgs.Empty, false);
					break;
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Row 0 is always the create-new row, so group i sits at view index i+1. The full list is
		/// rebuilt on each call and then sliced: with 3 groups the list is [new, g1, g2, g3], and
		/// startIndex 2 with count 10 returns g2 and g3.
		/// </summary>
		private IDataRow[] GetGroups(int startIndex, int count) {
			var result = new List<IDataRow> { new CreateNewGroupMenuItemRow() };
			result.AddRange(_torviviaGroups);
			return result.Skip(startIndex).Take(count).ToArray();
		}

		#endregion

		#region Events handling

		private void GroupDataViewSelectionChanged(object sender, EventArgs e) {
			SetGroupsContextMenuAndToolBox();
		}

		private void GroupDataViewReSelectSelectedItem(object sender, EventArgs e) {
			SetGroupsContextMenuAndToolBox();
		}

		private void GroupDataViewEnterKeyPressed(object sender, EventArgs e) => SelectGroup();

		private void GroupDataViewMouseDoubleClick(object sender, MouseEventArgs e) => SelectGroup();

		private void GroupDataViewSizeChanged(object sender, EventArgs e) {
			groupDataView.RefreshDisplay(false, false);
		}

		#endregion
		#region Context menu

		private void SetGroupsContextMenuAndToolBox() {
			// The toolbox shows the same item the context menu was just built from, and selecting
			// the view afterwards hands focus back to the list.
			Toolbox.Show(SetGroupsContextMenu(), null, true);
			groupDataView.Select();
		}

		[NotNull]
		private IToolboxItem SetGroupsContextMenu() {
			IToolboxItem result;
			var torviviaGroups = groupDataView.SelectedRows<IDataRow>();
			ClearContextMenuItems();

			// Only a single selected TorviviaGroup gets its own menu. No selection, several rows,
			// or the create-new row all fall back to the groups-level item.
			switch (torviviaGroups.Count()) {
				case 0:
					result = Groups.Instance;
					break;
				case 1:
					// The create-new row is not a TorviviaGroup, so the cast yields null and ??
					// picks Groups.Instance.
					result = (IToolboxItem)(torviviaGroups[0] as TorviviaGroup) ?? Groups.Instance;
					break;
				default:
					result = Groups.Instance;
					break;
			}

			WinformsTools.CreateContextMenu(result, generalCtxMenu, SetMenuItemChangedEvent);

			return result;
		}

		#endregion

		#region Show/Select group

		private void ShowGroups() {
			// Switches the content area to the group panel only when a group control is already
			// hosted; otherwise the current view stays.
			if (groupControlPanel.Controls.HasValues()) {
				mainContentControl.Visible = dashboard.Visible = false;
				groupControlPanel.Visible = true;
			}

			SetGroupsContextMenuAndToolBox();
			SelectLeftTab(LeftPanel.Groups);
		}

		private void SelectGroup() {
			var groups = groupDataView.SelectedRows<IDataRow>();
			// Zero or several selected rows just show the groups-level toolbox.
			if (groups.Length != 1) {
				Toolbox.Show(Groups.Instance);
				return;
			}
			IDataRow group = groups[0];
			var torviviaGroup = group as TorviviaGroup;
			if (torviviaGroup != null) {
				GroupControl.ShowGroup(torviviaGroup.Id, true);
			} else {
				var menuItemRow = group as MenuItemRow;
				if (menuItemRow != null) {
					menuItemRow.MenuAction();
				}
			}
		}

		internal bool IsActiveGroup(Guid groupId) {
			// Only the first hosted control is checked, which matches ShowGroup keeping a single
			// control in the panel.
			if (groupControlPanel.Controls.FirstOrDefault() is GroupControl activeGroup) {
				return activeGroup.GroupId == groupId;
			}

			return false;
		}

		internal void ShowGroup(GroupControl groupControl, bool showOnToolbox = true) {
			// Clearing before adding leaves exactly one group control in the panel.
			groupControlPanel.Controls.Clear();
			groupControlPanel.Controls.Add(groupControl);
			groupControlPanel.Visible = true;
			mainContentControl.Visible = dashboard.Visible = false;
			if (showOnToolbox) {
				Program.MainForm.Toolbox.Show(Groups.Instance.TryGetGroup(groupControl.GroupId));
			}

			groupControl.FocusSelectedNode();
		}

		internal void CloseGroup(GroupControl groupControl) {
			groupControlPanel.Controls.Remove(groupControl);
			// Closing the last hosted group falls back to the dashboard.
			if (groupControlPanel.Controls.Count <= 0) {
				ShowDashBoard();
			}
		}
		#endregion

		private void GroupDataViewDragEnterAndOver(object sender, DragEventArgs e) {
			var row = groupDataView.GetRowAt(new System.Drawing.Point(e.X, e.Y)) as TorviviaGroup;
			// Copy is offered only over a group row with IsEditor set and only for file drops;
			// every other case refuses the drop.
			if (row != null && e.Data.GetDataPresent(DataFormats.FileDrop) && row.IsEditor) {

				e.Effect = DragDropEffects.Copy;
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

		private void GroupDataViewDragDrop(object sender, DragEventArgs e) {
			var row = groupDataView.GetRowAt(new System.Drawing.Point(e.X, e.Y)) as TorviviaGroup;
			// The drop checks the same conditions again at the drop point.
			if (row != null && e.Data.GetDataPresent(DataFormats.FileDrop) && row.IsEditor) {
				var files = e.Data.GetData(DataFormats.FileDrop) as string[];

				if (files.IsNullOrEmpty()) {
					return;
				}

				var file = new List<string>();
				foreach (var f in files) {
					// File.Exists is false for directories, so dropped folders and missing paths
					// are skipped.
					if (System.IO.File.Exists(f)) {
						file.Add(f);
					}
				}

				FileImporter.ImportFiles(file, row.Id, Guid.Empty);
			}
		}
	}
}
