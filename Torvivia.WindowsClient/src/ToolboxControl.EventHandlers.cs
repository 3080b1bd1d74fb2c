/*
 * Handles the toolbox control's grid, tree, list, combo and button events for whatever item is
 * held in Content, and turns the stamp editor's controls back into data. GetCurrentStamp reads
 * those controls into a clone of the shown stamp. GetUpdateableStampProperties builds on it, but
 * only for designers of the stamp's group. The Build and Rebuild methods fill the action list and
 * the visual design tab from Content, so they must run after Content is set. The see-also handlers
 * pick an action from the type of the node's Tag. The e-mail settings handler edits the logged-on
 * user's settings in a dialog and saves them on a background task.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LorvoMex;
using GarleVia;
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;

// ReSharper disable once CheckNamespace
namespace Torvivia.WindowsClient
{
	public sealed partial class ToolboxControl
	{
		#region methods

		private void VersionsDataGridViewSelectionChanged(object sender, EventArgs e)
		{
			// Only a single selected cell in column 4 moves the version trackbar.
			if (versionsDataGridView.SelectedCells.Count != 1)	// selecting the whole row isn't a valid move
				return;
				
			var cell = versionsDataGridView.SelectedCells[0];
			if (cell.ColumnIndex != 4)
				return;
			
			// Rows map to trackbar values in reverse order: with Maximum 5, row 0 gives 5 and row
			// 2 gives 3. The scroll handler is then called directly, so the same code runs as when
			// the trackbar is dragged.
			versionTrackBar.Value = versionTrackBar.Maximum - cell.RowIndex;
			VersionTrackBarScroll(string.Empty, e);
		}
		
		#region stamp

		public TorviviaStamp GetCurrentStamp()
		{			
			// Commits a pending checkbox edit, so the Cells[0].Value reads below see the user's
			// latest click.
			usersDataGridView.EndEdit();
			
			var currentStamp = Content as TorviviaStamp;
			if (currentStamp == null)
				return null;
			
			// Works on a clone, so the control values written below leave Content untouched.
			currentStamp = currentStamp.CloneObj();
			currentStamp.VisualStampDef = GetVisualStampDef(currentStamp.Id);
			currentStamp.UserIdsIsWhiteList = ((BlackWhiteListBehaviour)usersBlackOrWhiteListComboBox.SelectedItem).Value;
			currentStamp.MagnetIdsIsWhiteList = ((BlackWhiteListBehaviour)magnetsBlackOrWhiteListComboBox.SelectedItem).Value;
			currentStamp.StampActions = lvActions.Items.Cast<ListViewItem>().Select(action => (StampAction)action.Tag).ToArray();
			
			// Takes the rows whose first cell is checked; each row's Tag holds that user's Guid.
			currentStamp.UserIds =
				usersDataGridView.Rows.Cast<DataGridViewRow>().Where(row => (bool)row.Cells[0].Value)
				.Select(row => (Guid)row.Tag).ToDistinctSortedArray();

			// In black-list mode the magnet ids are an empty array. In white-list mode they are
			// null when _stampMagnetsNodes is empty, and otherwise the ids of the checked tree
			// nodes.
			currentStamp.MagnetIds = currentStamp.MagnetIdsIsWhiteList
				? (_stampMagnetsNodes.Count <= 0
						? null
						: Array.ConvertAll(magnetsTreeView.Nodes.CheckedNodes(), tn => ((MagnetInfo)tn.Tag).Id.Id).ToDistinctSortedArray())
				: Empty<Guid>.Array;
			
			// StampFields is null when no fields control is hosted; otherwise each field of the
			// first control in fieldsTabPanel is cloned with CloneForSave.
			currentStamp.StampFields = (fieldsTabPanel.Controls.Count <= 0)
				? null
				: Array.ConvertAll(((StampFieldsControl)fieldsTabPanel.Controls[0]).StampFields, sf => sf.CloneForSave());
			
			return currentStamp;
		}

		public UpdateStampArg GetUpdateableStampProperties()
		{
			var stamp = GetCurrentStamp();		
			// Returns null when no stamp is shown or the user is not a designer of its group. The
			// argument copies only the listed properties; VisualStampDef is not among them.
			if (stamp == null || !Groups.Instance.IsDesigner(stamp.GroupId))
				return null;

			return new UpdateStampArg
			{
				PasswordRequired = stamp.PasswordRequired,
				UserIdsIsWhiteList = stamp.UserIdsIsWhiteList,
				MagnetIdsIsWhiteList = stamp.MagnetIdsIsWhiteList,
				StampActions = stamp.StampActions,
				UserIds = stamp.UserIds,
				MagnetIds = stamp.MagnetIds,
				StampFields = stamp.StampFields
			};
		}
		
		private void MagnetsBlackOrWhiteListComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			var item = (BlackWhiteListBehaviour)magnetsBlackOrWhiteListComboBox.SelectedItem;
			// The magnet tree is shown only in white-list mode, the only mode in which
			// GetCurrentStamp reads its checked nodes.
			magnetsTreeView.Visible = item.Value;
			magnetsComboBoxToolTip.RemoveAll();
			magnetsComboBoxToolTip.SetToolTip(magnetsBlackOrWhiteListComboBox, item.ToolTip);
		}
		
		private void UsersBlackOrWhiteListComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			usersComboBoxToolTip.RemoveAll();
			usersComboBoxToolTip.SetToolTip(usersBlackOrWhiteListComboBox, usersBlackOrWhiteListComboBox.SelectedItem.ToString());
		}
		
		private static void LanguageChanged(string language)
		{
			// Only a successful response switches the culture and reloads the resources; any other
			// result leaves the client's language unchanged.
			var setLanguageResponse = ServiceClient.TorviviaServiceClient.SetLanguage(new SetLanguageArg { Language = language });
			
			if (setLanguageResponse.Result == SetLanguageResult.Successfully)
			{
				Program.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo(language);
				Program.MainForm.ResetResources();
			}
		}

		private void ArchiveClick(object sender, MouseEventArgs e)
		{
			var c = Content as TorviviaContent;
			if (c != null)
				c.Archive();
		}
		
		private void CheckOutStatusClicked(object sender, MouseEventArgs e)
		{
			// The label's Tag is a bool. When true, the checked-out copy is opened and selected in
			// its group; when false, a shown checked-out item leads back to its main content.
			if ((bool)checkOutStatusLabel.Tag)
			{
				var ci = PersonalDesktop.AllContents.GetCheckedOutContent(Content.Id);
				if (ci != null)
					ShowContent(ci, null, true, ToolboxTab.None);
				
				GroupControl.SelectCheckedOutContent(Content.Id, ((ITorviviaContent)Content).GroupId);
			}
			else
			{
				var co = Content as CheckedOutContent;
				if (co == null)
					return;
				
				var mainContent = co.MainContent;
				if (mainContent != null)
					Program.MainForm.Toolbox.Show(mainContent, null, true, ToolboxTab.None, false, null);
			}
		}
		
		private void InheritedBranchColumnsClicked(object sender, MouseEventArgs e)
		{
			var branchToUpdate = Content as BranchColumns;
			
			if (branchToUpdate != null)
			{
				var inheritedFrom = branchToUpdate.InheritedFrom;
				
				// The source columns are shown only when their group is the active one.
				if (inheritedFrom != null && Program.MainForm.IsActiveGroup(inheritedFrom.BranchId.GroupId))
					GroupControl.ShowBranchColumns(inheritedFrom);
			}
		}

		internal TorviviaVisualStampDef GetVisualStampDef(Guid stampId)
		{
			var currentStamp = Content as TorviviaStamp;
			// Returns null unless the shown stamp has the given id and has either a stored or a
			// temporary visual definition.
			if (currentStamp == null || currentStamp.Id != stampId ||
				(!currentStamp.VisualStampDefExists && currentStamp.TemporaryVisualStampDef == null))
			{
				return null;
			}

			// Returns the designer's own object after writing into it the grid position: X becomes
			// the column and Y the row.
			var visualStampDef = visualStampDesigner.VisualStampDef;

			var gridPosition = visualStampPositioningControl.GridPosition;
			visualStampDef.VisualStampPositioningColumn = gridPosition.X;
			visualStampDef.VisualStampPositioningRow = gridPosition.Y;

			return visualStampDef;
		}

		internal void RebuildVisualStampDefTab()
		{
			BuildVisualStampDefTab();

			// Re-shows the menu only when the design tab is the current tab.
			if (toolboxTabs.SelectedTab == tabStampDesign)
				ShowMenu(ToolboxTab.StampDesign);
		}

		internal void RebuildActionTab()
		{
			BuildActionTab();
		}

		private void BuildActionTab()
		{
			// Clears the list first, so repeated rebuilds do not duplicate items.
			lvActions.Items.Clear();

			var stamp = Content as TorviviaStamp;
			if (stamp == null)
				return;

			foreach (var action in stamp.StampActions)
			{ 
				switch (action.ActionType)
				{
					case StampActionType.Url:
						// Each item holds a clone of its action, so editing the list does not
						// change Content; GetCurrentStamp later reads the clones back from the
						// tags.
						lvActions.Items.Add(new ListViewItem { Text = action.Description, ImageKey = Images16.WebLink.Key , Tag = action.Clone() });
						break;
					case StampActionType.Email:
						lvActions.Items.Add(new ListViewItem { Text = action.Description, ImageKey = Images16.EmailAction.Key, Tag = action.Clone() });
						break;
					case StampActionType.Export:
						lvActions.Items.Add(new ListViewItem { Text = action.Description, ImageKey = Images16.FileExport.Key, Tag = action.Clone() });
						break;
					default:
						// Any action type other than Url, Email or Export throws.
						throw new NotSupportedValueException<StampActionType>(action.ActionType);
				}
			}
		}
		
		private void BuildVisualStampDefTab()
		{
			var stamp = Content as TorviviaStamp;
			
			// The design panels are shown only for a stamp whose user is a designer of its group
			// and whose VisualStampDef is not null; otherwise all three are hidden.
			var visualStampDef = (stamp != null && Groups.Instance.IsDesigner(stamp.GroupId)) ? stamp.VisualStampDef : null;
			if (visualStampDef == null)
			{
				visualStampPositioningPanel.Visible = false;
				visualStampDesigner.Visible = false;
				diffAndPreviewPanel.Visible = false;
			}
			else
			{
				diffAndPreviewPanel.Height = _defaultPanelHeight;
				visualStampPositioningControl.GridPosition = new Point(visualStampDef.VisualStampPositioningColumn, visualStampDef.VisualStampPositioningRow);
				visualStampDesigner.Show(stamp.GroupId, visualStampDef);
				visualStampPositioningPanel.Visible = true;
				visualStampDesigner.Visible = true;
				// The diff and preview panel is visible only while the design tab is selected.
				diffAndPreviewPanel.Visible = (toolboxTabs.SelectedTab == tabStampDesign);
			}
		}
		
		#endregion
		#region see also
		
		private void SeeAlsoTreeViewMouseDoubleClick(object sender, MouseEventArgs e)
		{
			var tn = seeAlsoTreeView.SelectedNode;
			if (tn == null)
				return;

			var seeAlsoContent = tn.Tag as ITorviviaContent;
			// A magnet attachment only shows its group and leaves seeAlsoContent null, so the
			// method ends at the next null check.
			if (seeAlsoContent == null)	// double click was not on a content node, resolve an assignment or show the attached magnet
			{
				var currentContent = Content as ITorviviaContent;
				if (currentContent == null)
					return;
				
				if (tn.Tag is ContentAssignment)
				{
					var contentId = ((ContentAssignment)tn.Tag).ContentId;
					// The assigned item is looked up in the loaded group first, and fetched from
					// the service only if it is not found there.
					seeAlsoContent = GroupControl.GetContentById(currentContent.GroupId, contentId) ??
						ServiceClient.TorviviaServiceClient.GetTorviviaContentById(new GetTorviviaContentByIdArg { Id = contentId }).Content;
				}
				else
				{
					if (tn.Tag is MagnetAttachment)
					{
						var magnetId = ((MagnetAttachment)tn.Tag).MagnetId;
						GroupControl.ShowGroupWithMagnet(currentContent.GroupId, magnetId);
					}
				}
			}

			var content = seeAlsoContent as TorviviaContent;
			if (content == null)
				return;
			
			// Magnets and groups are opened in the group view; any other item is shown in the
			// toolbox.
			if (content is TorviviaMagnet)
			{
				GroupControl.ShowGroupWithMagnet(content.GroupId, content.Id);
			}
			else
			{
				if (content is TorviviaGroup)
					GroupControl.ShowGroup(content.Id, true);
				else
					Program.MainForm.Toolbox.Show(content, null, false, ToolboxTab.None, false, null);
			}
		}
		
		// See also: copies the double-clicked link
		private void SeeAlsoTreeViewNodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (seeAlsoTreeView.SelectedNode.Tag is TorviviaWebLink)
				CopyWebLink();
			
			if (seeAlsoTreeView.SelectedNode.Tag == _internalLink)
				CopyInternalLink();
		}
		
		private void SeeAlsoTreeViewMouseUp(object sender, MouseEventArgs args)
		{
			var clickedNode = seeAlsoTreeView.GetNodeAt(args.X, args.Y); // the node where the right click occurred
			
			if (clickedNode == null)
				return;
			// Any mouse button selects the clicked node and clears the old menu items; a menu is
			// then built only for a right click by an editor of the group.
			seeAlsoTreeView.SelectedNode = clickedNode;
			seeAlsoContextMenuStrip.Items.Clear();
			
			if (args.Button == MouseButtons.Right && Groups.Instance.IsEditor(((ITorviviaContent)Content).GroupId)) // show context menu only for editors
			{
				// Link nodes get Copy, and web links also get Delete.
				if (clickedNode.Tag is TorviviaWebLink || clickedNode.Tag == _internalLink)
				{
					var isWebLink = clickedNode.Tag is TorviviaWebLink;
					seeAlsoContextMenuStrip.Items.Add(ResourceStrings.Get("MenuItem.Copy"), null, (o, eventArgs) =>
					                                  {
					                                  	if (isWebLink)
															CopyWebLink();
					                                  	else
					                                  		CopyInternalLink();
					                                  });
					
					if (isWebLink)
						seeAlsoContextMenuStrip.Items.Add(ResourceStrings.Get("MenuItem.Delete"), null, (s, e) => DeleteWebLink());
					
					seeAlsoContextMenuStrip.Show(seeAlsoTreeView, args.X, args.Y);
				}
				else
				{
					// Only static magnet attachments and user-defined assignments offer Detach;
					// any other node shows no menu.
					if (clickedNode.Tag is MagnetAttachment && ((MagnetAttachment)clickedNode.Tag).Affinity == MagnetAffinity.Static)
					{
						seeAlsoContextMenuStrip.Items.Add(ResourceStrings.Get("MenuItem.Detach"), null,
						                                  (s, e) => DetachContentMagnetAssignment(((ITorviviaContent)Content).GroupId));	// this content would be detached
						seeAlsoContextMenuStrip.Show(seeAlsoTreeView, args.X, args.Y);
					}
					else
					{
						if (clickedNode.Tag is ContentAssignment)
						{
							var assign = (ContentAssignment)clickedNode.Tag;
							if (assign.Type == ContentAssignType.UserDefined)
							{
								seeAlsoContextMenuStrip.Items.Add(ResourceStrings.Get("MenuItem.Detach"), null,
																  (s, e) => DetachContentAssignment());
								seeAlsoContextMenuStrip.Show(seeAlsoTreeView, args.X, args.Y);
							}
						}
					}
				}
			}
		}
		
		private void SeeAlsoTreeViewKeyUp(object sender, KeyEventArgs e)
		{
			if (seeAlsoTreeView.SelectedNode == null)
				return;

			var isWebLink = (seeAlsoTreeView.SelectedNode.Tag is TorviviaWebLink);
			// Keys act only on link nodes, and only when the event is not already handled and
			// neither Shift nor Alt is held.
			if (!isWebLink && seeAlsoTreeView.SelectedNode.Tag != _internalLink ||
			    e.Handled || e.Shift || e.Alt)
			{
				return;
			}
			
			if (e.Control && e.KeyCode == Keys.C)
			{
				if (isWebLink)
					CopyWebLink();
				else
					CopyInternalLink();
				e.Handled = true;
			}
			else if (!e.Control && e.KeyCode == Keys.Delete)
			{
				DeleteWebLink();
				e.Handled = true;
			}
		}

		#endregion
		#region User EmailSettings

		private void UserEmailListViewMouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (userEmailListView.SelectedItems.Count != 1)
				return;

			var tag = userEmailListView.SelectedItems[0].Tag as PropertyTag;
			if (tag == null)
				return;

			var ues = tag.Tag as UpdateUserEmailSettingsArg;
			var user = Content as TorviviaUser;
			// Only the authenticated user's own settings can be edited, through an item whose
			// PropertyTag wraps an UpdateUserEmailSettingsArg.
			if (ues == null || user == null || user.Id != LogonDialog.AuthenticatedUserId)
				return;

			var emailServer = new StringValue(StringValue.Type.SingleLine, short.MaxValue, false)
			{ Caption = ResourceStrings.Get("Properties.EmailServer"), Value = user.EmailSettings.EmailServer };
			var emailPort = new LongValue(user.EmailSettings.EmailPort, 0, "N0", false)
			{ Caption = ResourceStrings.Get("Properties.EmailPort") };
			var emailSecurity = new EnumComboBoxValue<EmailSecurity>(user.EmailSettings.EmailSecurity)
			{ Caption = ResourceStrings.Get("Properties.EmailSecurity") };
			var emailUsername = new StringValue(StringValue.Type.SingleLine, short.MaxValue, false)
			{ Caption = ResourceStrings.Get("Properties.EmailUsername"), Value = user.EmailSettings.EmailUsername };
			var emailPassword = new StringValue(StringValue.Type.Password, short.MaxValue, false)
			{ Caption = ResourceStrings.Get("Properties.EmailPassword"), Value = user.EmailSettings.EmailPassword };

			using (var dialog = new InputDialog(new InputValue[] { emailServer, emailPort, emailSecurity, emailUsername, emailPassword }, InputDialog.InputType.Props)
			{
				Image = Images32.Properties,
				DialogTitle = ResourceStrings.Get("EditUserEmailSettings.Title"),
				Description = ResourceStrings.Get("EditUserEmailSettings.Description"),
				DialogHelpText = ResourceStrings.Get("EditUserEmailSettings.HelpText")
			})
			{
				dialog.OkAction = d =>
				{
					try
					{
						// An empty port becomes 0. The password is sent as null when the field
						// still equals the current value.
						var emailSettings = new EmailSettings
						{
							EmailServer = emailServer.Value,
							EmailPort = Convert.ToInt32(emailPort.Value ?? 0),
							EmailSecurity = emailSecurity.SelectedValue,
							EmailUsername = emailUsername.Value,
							EmailPassword = emailPassword.Value == user.EmailSettings.EmailPassword ? null : emailPassword.Value,
							EmailSettingsType = Contacts.Me.EmailSettings.EmailSettingsType
						};
						ues.EmailSettings = emailSettings;

						Program.MainForm.AddMessagePredicate(ItemMessageType.AdditionalPropertiesChanged, Guid.Empty, LogonDialog.AuthenticatedUserId);
						// The service call runs off the UI thread; a result other than
						// Successfully leaves the user object unchanged.
						Tools.StartTask(() =>
						{
							if (ServiceClient.TorviviaServiceClient.UpdateUserEmailSettings(ues).Result != UpdateUserEmailSettingsResult.Successfully)
								return;

							user.EmailSettings = emailSettings;
							// A null password means it was left unchanged, so the typed value,
							// equal to the old one, is put back. Otherwise the stored value is
							// replaced by one 'o' per character, so a 6-character password becomes
							// "oooooo".
							if (user.EmailSettings.EmailPassword == null)
								user.EmailSettings.EmailPassword = emailPassword.Value;
							else
							{
								var password = string.Empty;
								var i = 0;
								while (i++ < user.EmailSettings.EmailPassword.Length)
								{
									password += "o";
								}

								user.EmailSettings.EmailPassword = password;
							}

							// The settings view is updated on the UI thread through InvokeAction.
							this.InvokeAction(() => UpdateEmailSettings(user));
							TorviviaUser.CheckUserEmailSettings(false);
						});
					}
					catch (Exception ex)
					{
						// Every exception except ThreadAbortException is swallowed, and OkAction
						// returns true either way.
						if (ex is System.Threading.ThreadAbortException)
							throw;
					}

					return true;
				};

				dialog.ShowDialog();
			}
		}

		private void ErrorPanelMouseClick(object sender, MouseEventArgs e)
		{
			// Switches to the e-mail settings tab only when that tab is among the visible tabs.
			if (_visibleTabs.Contains(tabUserEmailSettings))
				toolboxTabs.SelectTab(tabUserEmailSettings);
		}

		#endregion

		private void LvPropsKeyPress(object sender, KeyPressEventArgs e)
		{
			var keyChar = e.KeyChar;
			
			// Enter edits the first selected property.
			if (keyChar == '\r' && lvProps.SelectedItems.HasValues())
				EditProperty(lvProps.SelectedItems[0]);
		}
		
		private void EditStampAction()
		{
			var stamp = Content as TorviviaStamp;
			if (stamp == null || lvActions.SelectedItems.IsNullOrEmpty())
				return;

			var stampAction = lvActions.SelectedItems[0].Tag as StampAction;
			if (stampAction == null)
				return;

			EditStampAction(stamp, stampAction);
		}
		
		#region ClickFinder
		
		private void AutoMagFieldsDataGridCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Only column 2, the checkbox column, is tracked.
			if (e.ColumnIndex != 2) // CheckBox cell
				return;
			
			if (!(Content is ClickFinder))
				return;
			
			var row = ClickFinderFieldsDataGrid.Rows[e.RowIndex];
			if (row.Tag == null) // Mono raises the event while ShowContent adds the row, before its tag is set
				return;
			// The latest checkbox state per field Guid is stored; a later change to the same row
			// overwrites the earlier one.
			_updateClickFinderFields[(Guid)row.Tag] = (bool)row.Cells[2].Value;
		}
		
		private void AutoMagFieldsDataGridCurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// Commits a checkbox edit at once, so CellValueChanged fires on the click rather than
			// when the cell loses focus.
			if (ClickFinderFieldsDataGrid.CurrentCell.OwningColumn is DataGridViewCheckBoxColumn)
				ClickFinderFieldsDataGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}
		
		#endregion
		
		#region favorite
		
		private void FavButtonClick(object sender, EventArgs e)
		{
			if (!favButton.Visible)
				return;
			
			var content = Content as ITorviviaContent;
			if (content == null)
				return;
			
			// The button's Tag holds the current favorite state. The button flips and the menus
			// are refreshed only when SetFavorite returns true.
			var isFavorite = (bool)favButton.Tag;
			if (Dashboard.Instance.SetFavorite(content.ToContentInfo(), isFavorite))
			{
				SetFavButton(!isFavorite);
				UpdateMenu();
				Program.MainForm.UpdateContextMenus();
				
				// The group's context menu is also refreshed for a content item with a non-empty
				// group id.
				if (!content.GroupId.IsEmpty() && content.IsContent)
					GroupControl.UpdateContextMenu(content.GroupId);
			}
		}
		
		private void SetFavButton(bool isFavorite)
		{
			favButton.Tag = isFavorite;
			favButton.Image = isFavorite ? Images16.Favorite.Image : Images16.GreyFavorite.Image;
		}
		
		#endregion
	
		private void MagnetsTreeViewBeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			if (e.Node == null)
				return;

			var tag = e.Node.Tag as MagnetInfo;
			// Checking is cancelled only for MagnetInfo nodes without a condition; nodes with
			// other tags or with a condition can be checked.
			if (tag == null || tag.HasCondition)
				return;
			
			TorviviaMessageBox.ShowInfo("Message.FoldersNotSelectableInStamp", MessageBoxIcon.Asterisk);
			e.Cancel = true;
		}
		
		private void VersionsDataGridViewKeyUp(object sender, KeyEventArgs e)
		{
			// Runs on KeyUp, so the selection has already moved by the time the diff is shown for
			// these navigation keys.
			switch (e.KeyCode)
			{
				case Keys.Prior:
				case Keys.Next:
				case Keys.End:
				case Keys.Home:
				case Keys.Up:
				case Keys.Down:
					ShowDiff();
					break;
			}
		}
		#endregion
	}
}
