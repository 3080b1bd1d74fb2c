/*
 * Builds the toolbox's search snippets, its tab-dependent menu strip and its status refreshes.
 * Search results become read-only RichTextBoxes in which matched values are colored and long
 * stretches between them are cut down with gray ellipses. ShowMenu clears the strip and adds items
 * that the recursive CreateMenu builds from the selected content version's menu definitions, then
 * appends buttons for some tabs. The name and icon handlers run their work through InvokeAction
 * and update tree nodes, labels or the property list. Property rows gather in _props and
 * _propGroups through CreateProp and AddProp until ShowProperties rebuilds lvProps from them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using LanbeVo;
using LorvoMex;
using GarleVia;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using TorviviaGroup = Torvivia.WindowsClient.TorviviaServiceReference.TorviviaGroup;
using TorviviaUser = Torvivia.WindowsClient.TorviviaServiceReference.TorviviaUser;
using MagnetInfo = Torvivia.WindowsClient.TorviviaServiceReference.MagnetInfo;
using Torvivia.WindowsClient.TorviviaServiceReference;
using FieldImportDefinition = Torvivia.WindowsClient.TorviviaServiceReference.FieldImportDefinition;
using FieldImportProcessMode = Torvivia.WindowsClient.TorviviaServiceReference.FieldImportProcessMode;
using Condition = Torvivia.WindowsClient.TorviviaServiceReference.Condition;

namespace Torvivia.WindowsClient
{
	public sealed partial class ToolboxControl : UserControl
	{
        #region Search

        /// <summary>
        /// With no selected values the whole text counts as a single match at index 0, so it is all
        /// drawn in the first highlight color. Otherwise GetStringMatches locates the occurrences.
        /// </summary>
        private static RichTextBox GetFormatedSearchResultText(string text, string[] selectedValues = null)
		{
			var matches = (selectedValues == null)
              ? new []{new SearchMatch(text, 0)}
              : GetStringMatches(text, selectedValues);
			return GetFormatedSearchResultText(text, matches);
		}

		/// <summary>
		/// Matches turns the conditions into match positions, and the renderer below does the
		/// drawing.
		/// </summary>
		private static RichTextBox GetFormatedSearchResultText(string text, List<Condition> conditions, bool autoSize = false, bool onlyFirstMatch = false)
		{
			return GetFormatedSearchResultText(text, Matches(text, conditions), autoSize, onlyFirstMatch);
		}

		/// <summary>
		/// Each segment is appended by setting SelectionColor and then SelectedText. Matches must
		/// be ordered by index and must not overlap, because a negative gap throws
		/// InvalidOperationException.
		/// </summary>
		private static RichTextBox GetFormatedSearchResultText(string text, SearchMatch[] searchMatches, bool autoSize = false, bool onlyFirstMatch = false)
		{
			RichTextBox result = new RichTextBox
			                     	{
			                     		BorderStyle = BorderStyle.None,
			                     		AllowDrop = false,
			                     		AutoSize = autoSize,
			                     		Dock = DockStyle.Top,
			                     		Multiline = true,
			                     		ReadOnly = true,
			                     		WordWrap = true,
			                     		Font = new Font("Tahoma", 8.25f, FontStyle.Regular),
			                     	};

			var prevIndex = 0;
			// Values are stored lowercased, so each distinct value gets a stable color index
			// whatever its case. For example, "Foo", "bar", "FOO" get indexes 0, 1, 0.
			var usedValues = new List<string>( );
            foreach (var match in searchMatches)
			{
				var selIndex = usedValues.IndexOf(match.Value.ToLower());
				
				// With onlyFirstMatch, a repeat of a value already shown is skipped and prevIndex
				// is not advanced. The following gap then includes the skipped text in black.
				if (selIndex < 0)
				{
					selIndex = usedValues.Count;
                    usedValues.Add(match.Value.ToLower());
				}
				else if(onlyFirstMatch)
					continue;

				result.SelectionColor = Color.Black;
				var diff = match.Index - prevIndex;
				if(diff < 0)
					throw new InvalidOperationException( );
				if (diff > 0)
				{
					// A lead-in before the first match that is longer than 33 characters shows a
					// gray "..." and then only the last 30 characters. For example, a first match
					// at index 50 gives "..." plus text[20..50].
					if (prevIndex == 0)
					{
						if (diff > 33)
						{
							result.SelectionColor = Color.LightGray;
							result.SelectedText = "...";
							result.SelectionColor = Color.Black;
							result.SelectedText = text.Substring(prevIndex + diff - 30, 30);

						}
						else
							result.SelectedText = text.Substring(prevIndex, diff);
					}
					else if (diff > 63)
					{
						// A gap between two matches that is longer than 63 characters keeps 30
						// characters after the previous match and 30 before the next, with a gray
						// "..." between them. For example, prevIndex 10 and a match at 100 give
						// text[10..40], "...", text[70..100].
						result.SelectedText = text.Substring(prevIndex, 30);
						result.SelectionColor = Color.LightGray;
						result.SelectedText = "...";
						result.SelectionColor = Color.Black;
						result.SelectedText = text.Substring(prevIndex + diff - 30, 30);
					}
					else
						result.SelectedText = text.Substring(prevIndex, diff);
				}

				// The color cycles through HighlightColors by the value's distinct index, wrapping
				// with modulo once the palette runs out.
				result.SelectionColor = HighlightColors[selIndex % HighlightColors.Length];
				result.SelectedText = match.Value;

				prevIndex = match.Index + match.Length;
			}
			{
				// The tail after the last match shows at most 30 characters. A gray "..." follows
				// only when more than 33 characters remain, so 40 remaining characters give 30
				// characters and "...", while 33 are shown in full.
				var diff = text.Length - prevIndex;
				if (diff > 0)
				{
					result.SelectionColor = Color.Black;
					result.SelectedText = text.Substring(prevIndex, diff > 33 ? 30 : diff);
					if (diff > 33)
					{
						result.SelectionColor = Color.LightGray;
						result.SelectedText = "...";
					}
				}

				// Without autoSize the box is fixed at a 15-pixel height.
				if (!autoSize) result.Height = 15;
				return result;
			}
		}


		#endregion

		
		#region Menu Handling

		/// <summary>
		/// A null rcbcs marks the top level of the strip. There, leaves become ToolStripButtons
		/// with the 32-pixel image above the text. When rcbcs is given, leaves become
		/// ToolStripMenuItems with the 16-pixel image. Definitions with SubMenus recurse into a
		/// drop-down.
		/// </summary>
		private ToolStripItem CreateMenu(IToolboxItem content, ContentMenuDef md, List<RadioCheckBoxControler> rcbcs = null)
		{
			if (md.MenuType == ContentMenuType.Separator)
				return new ToolStripSeparator();
			if (md.SubMenus == null)
			{
				if (rcbcs == null)
				{
					var menuitembutton = new ToolStripButton
					                     	{
					                     		Text = md.Title,
					                     		ToolTipText = md.ToolTipText,
					                     		Image = md.Image32.Image,
					                     		TextImageRelation = TextImageRelation.ImageAboveText
					                     	};
					menuitembutton.Click += (sender, args) => md.MenuAction(content);
					// The icon updater passed here matches the image size used, so a later change
					// redraws with the right image set.
					SetMenuItemChangedEvent(md, menuitembutton, UpdateToolboxMenuItemIcon32);
					return menuitembutton;
				}
				else
				{
					var menu = new ToolStripMenuItem
					{
						Text = md.Title,
						ToolTipText = md.ToolTipText,
						Image = md.Image16.Image,
						TextImageRelation = TextImageRelation.ImageBeforeText,
					};
					SetMenuItemChangedEvent(md, menu, UpdateToolboxMenuItemIcon16);

					switch (md.MenuType)
					{
						case ContentMenuType.CheckBox:
							// After the action runs, IsChecked is read again, so the check mark
							// follows the definition's state and is not just toggled.
							menu.Checked = md.IsChecked();
							menu.Click += (sender, args) =>
							{
								md.MenuAction(content);
								menu.Checked = md.IsChecked();
							};
							break;
						case ContentMenuType.RadioCheckBox:
							// Each radio controller is recorded once per drop-down level, and this
							// item is registered with it under md. After a click the shared
							// controller is refreshed, not just this item.
							if(!rcbcs.Contains(md.RadioCheckBoxControler))
								rcbcs.Add(md.RadioCheckBoxControler);
							md.RadioCheckBoxControler[md] = menu;
							menu.Checked = md.IsChecked();
							menu.Click += (sender, args) =>
							{
								md.MenuAction(content);
								md.RadioCheckBoxControler.Refresh();
							};
							break;
                        default:
                            menu.Click += (sender, args) => md.MenuAction(content);
                            break;
					}

					return menu;
				}
			}

			// subRcbcs collects the radio controllers of this drop-down's direct children. Hidden
			// children are left out.
			List<RadioCheckBoxControler> subRcbcs = new List<RadioCheckBoxControler>( );
			var contextmenu = new ContextMenuStrip { ShowCheckMargin = true };
			foreach (var submd in md.SubMenus.Where(m => !m.Hidden))
				contextmenu.Items.Add(CreateMenu(content, submd, subRcbcs));

			// A nested drop-down becomes a menu item with a 16-pixel image, and a top-level one
			// becomes a drop-down button with a 32-pixel image.
			ToolStripDropDownItem submenu = rcbcs != null
				? (ToolStripDropDownItem) new ToolStripMenuItem
				{
					Text = md.Title,
					ToolTipText = md.ToolTipText,
					Image = md.Image16.Image,
					TextImageRelation = TextImageRelation.ImageBeforeText,
					DropDown = contextmenu,
				}
				: new ToolStripDropDownButton
				{
					Text = md.Title,
					ToolTipText = md.ToolTipText,
					Image = md.Image32.Image,
					TextImageRelation = TextImageRelation.ImageAboveText,
					DropDown = contextmenu,
				};

			// The children's radio controllers are refreshed on every opening, so check marks are
			// current each time the drop-down appears.
			submenu.DropDownOpening += (s, e) => subRcbcs.ForEach(rcbc => rcbc.Refresh());
            // The explicit Action<Guid> gives the conditional operator a common type for its two
            // method groups.
            SetMenuItemChangedEvent(md, submenu, rcbcs!=null ? new Action<Guid>(UpdateToolboxMenuItemIcon16) : UpdateToolboxMenuItemIcon32);
            return submenu;
		}

		/// <summary>
		/// The strip is cleared first. If the selected version cannot be resolved, the menu stays
		/// empty. Otherwise the generic definitions come first and the tab-specific buttons after
		/// them.
		/// </summary>
		private void ShowMenu(ToolboxTab tab)
		{
			ClearContextMenuItems();

			var content = ToContentVersion(Content, _selectedVersion);
			if (content == null) return;

			var mds = content.Menus(tab, _contentSource);
			foreach (var md in mds.Where(m => !m.Hidden))
				toolboxMenu.Items.Add(CreateMenu(content, md));

			switch (tab)
			{
				case ToolboxTab.Messages:
					// The load button is added only while the message group reports that older
					// messages may exist.
					if(mainMessageGroupControl.CouldHaveOlderMessages)
					{
						var loadmsgsmenu = new ToolStripButton
						                   	{
						                   		Text = ResourceStrings.Get("MenuItem.LoadMessages"),
												Image = Images32.Refresh.Image,
												TextImageRelation = TextImageRelation.ImageAboveText,
											};
						loadmsgsmenu.Click += (s,e) => mainMessageGroupControl.ReloadOlderMessages(false);
						toolboxMenu.Items.Add(loadmsgsmenu);
					}
					break;
				case ToolboxTab.ClickFinderSettings:
					var clickFinder = content as ClickFinder;
					// If the content is not a ClickFinder, the method returns with only the
					// generic items.
					if (clickFinder == null) return;
					var savecfitem = new ToolStripButton
					{
						Text = ResourceStrings.Get("MenuItem.SaveChanges"),
						Image = Images32.Play.Image,
						TextImageRelation = TextImageRelation.ImageAboveText,
					};
					// The pending field changes of the click finder settings grid are sent.
					savecfitem.Click += new ClickFinderFieldsHandler { groupEmails = new GroupEmailsHandler { owner = this, content = content }, clickFinder = clickFinder }.ApplyClickFinderFields;
					toolboxMenu.Items.Add(savecfitem);
					break;
				case ToolboxTab.EmailAddresses:
					var recivereportitem = new ToolStripButton
					{
						Text = ResourceStrings.Get("MenuItem.SaveChanges"),
						Image = Images32.Play.Image,
						TextImageRelation = TextImageRelation.ImageAboveText,
					};
					// The group's e-mail import addresses as edited in the tab are saved.
					recivereportitem.Click += new GroupEmailsHandler { owner = this, content = content }.SaveGroupEmails;
					toolboxMenu.Items.Add(recivereportitem);
					break;
				case ToolboxTab.FieldImportDefinition:
					var savefieldimportdefitem = new ToolStripButton
					{
						Text = ResourceStrings.Get("MenuItem.SaveChanges"),
						Image = Images32.Play.Image,
						TextImageRelation = TextImageRelation.ImageAboveText,
					};
					// When the import checkbox is off, the list stays empty and an empty
					// definition set is saved. Rows with process mode 0 and no extension, or with
					// an empty query, are skipped.
					savefieldimportdefitem.Click += (s,e) =>
					{
						var enabled = _importFieldsEnabled.Checked;

						var defs = new List<FieldImportDefinition>();
						if (enabled)
						{
							foreach (var item in _importFieldsDesigner.Childs.OfType<ImportFieldsDesignerValue>())
							{
								if (item.ProcessMode == 0 && string.IsNullOrEmpty(item.Extension)) continue;
								if (string.IsNullOrEmpty(item.Query)) continue;
								// Queries are checked as XPath only for process mode 0 and
								// XPathStream. Other modes are saved unchecked.
								if (item.ProcessMode == 0 || item.ProcessMode == FieldImportProcessMode.XPathStream)
								{
									if(!item.Query.IsValidXPath())
									{
										TorviviaMessageBox.ShowInfo(string.Format(ResourceStrings.Get("Error.NotValidXpath"), item.Extension), MessageBoxIcon.Asterisk);
										// Nothing is saved when any XPath is invalid.
										return;
									}
								}

							    defs.Add(
							        new FieldImportDefinition
							        {
							            Query = item.Query, 
                                        ProcessMode = item.ProcessMode,
                                        Extension = item.Extension
							        });
							}
						}

						// The definitions are saved for the designer's group and
						// _currentPropDefId. On any non-successful result an error is shown, and
						// the stamp tree is not refreshed.
						var saveresponse = ServiceClient.TorviviaServiceClient.SaveFieldImportDefinitions(new SaveFieldImportDefinitionsArg{
                                                FieldImportDefinitions = defs.ToArray(),
                                                GroupId = _importFieldsDesigner.GroupId,
                                                PropDefId = _currentPropDefId
						                    });
						if(saveresponse.Result != SaveFieldImportDefinitionsResult.Successfully)
						{
							TorviviaMessageBox.ShowError("Error.SavingFieldImportDefinitions", true);
							return;
						}

						GroupControl.UpdateStampTree(_importFieldsDesigner.GroupId);
					};
					toolboxMenu.Items.Add(savefieldimportdefitem);
					break;
			}
		}

		/// <summary>
		/// Each tab's Tag holds its ToolboxTab value.
		/// </summary>
		internal void UpdateMenu()
		{
			var tab = toolboxTabs.SelectedTab;
			// With no tab selected the Properties tab's menu is shown.
			ShowMenu(tab == null ? ToolboxTab.Properties : (ToolboxTab)tab.Tag);
		}

		#endregion

		#region Status

		/// <summary>
		/// The node is looked up under _groupNodesSync. An id without a node is ignored, and the
		/// text comes from the group stored in the node's Tag.
		/// </summary>
		private void UpdateGroupName(Guid id)
		{
			this.InvokeAction(()=>
			                  	{
			                  		TreeNode groupNode;
			                  		TorviviaGroup group;
			                  		lock (_groupNodesSync)
			                  		{
			                  			if(!_groupNodes.TryGetValue(id, out groupNode))
			                  				return;
			                  			else
			                  				group = (TorviviaGroup) groupNode.Tag;
			                  			groupNode.Text = group.Name;
			                  		}
			                  	}, false);
		}

		/// <summary>
		/// Every update adds the image under a fresh GUID key, so it cannot clash with a key
		/// already in the shared ImageList. Drawing is suspended while the node is switched to the
		/// new key.
		/// </summary>
		private void UpdateGroupIcon(Guid id)
		{
			this.InvokeAction(() =>
			                  	{
			                  		TreeNode groupNode;
			                  		TorviviaGroup group;
			                  		lock (_groupNodesSync)
			                  		{
			                  			using (seeAlsoTreeView.GetUpdateSuspender())
			                  			{
			                  				if(!_groupNodes.TryGetValue(id, out groupNode))
			                  					return;
			                  				else
			                  					group = (TorviviaGroup) groupNode.Tag;
			                  				string key = Guid.NewGuid().ToString();
			                  				seeAlsoTreeView.ImageList.Images.Add(key, group.Image16().Image);
			                  				groupNode.ImageKey = key;
			                  				groupNode.SelectedImageKey = key;
			                  			}
			                  		}
			                  	}, false);
		}

		/// <summary>
		/// The label and properties come from the control's current Content, not from the id.
		/// Content that is not Ready is reloaded instead. Properties are re-shown only for version
		/// 0 while the Properties tab is selected.
		/// </summary>
		private void UpdateName(Guid id)
		{
			this.InvokeAction(() =>
			                  	{
			                  		itemLabel.Text = Content.Name;
			                  		ITorviviaContent ac;
			                  		if ((ac = Content as ITorviviaContent) != null)
			                  		{
			                  			if (ac.State != ContentState.Ready)
										{
											ReloadContent(ac, true);
											return;
										}

										if (_selectedVersion == 0 && toolboxTabs.SelectedTab == tabProps)
			                  			{
			                  				ShowProperties(ac);
			                  			}
			                  		}

			                  	}, false);
		}

		/// <summary>
		/// The header image is always refreshed. The property list is rebuilt only under the same
		/// version-0 and Properties-tab conditions as names.
		/// </summary>
		private void UpdateIcon(Guid id)
		{
			this.InvokeAction(() =>
			                  	{
			                  		itemImage.Image = Content.Image32(true).Image;
			                  		ITorviviaContent ac;
			                  		if (_selectedVersion == 0 && toolboxTabs.SelectedTab == tabProps &&
			                  		    (ac = Content as ITorviviaContent) != null)
			                  			ShowProperties(ac);
			                  	}, false);
		}

		/// <summary>
		/// Every assignment node whose key has this ContentId is renamed from the name cache, so
		/// the same content can appear several times.
		/// </summary>
		private void ContentNameChanged(Guid id)
		{
			this.InvokeAction(() =>
				{
					foreach (var toolboxTreeView in _contentassignNodes)
						if (toolboxTreeView.Key.ContentId == id)
							toolboxTreeView.Value.Text = Cache.Names.GetContentName(id);
				}, false);
		}

		/// <summary>
		/// Member nodes sit under category nodes and are keyed by the id's string form. The search
		/// stops at the first category that holds the member.
		/// </summary>
		private void MemberNameChanged(Guid id)
		{
			this.InvokeAction(() =>
                {
                    foreach (TreeNode catNode in tvMember.Nodes)
                    {
                        var usrNode = catNode.Nodes[id.ToString()];
                        if (usrNode != null)
                        {
                            usrNode.Text = Cache.Names.GetUsername( id );
                            break;
                        }
                    }
                }, false);
		}

		/// <summary>
		/// Nothing happens for an id that Contacts cannot resolve. Only the first node found gets
		/// the new image under a fresh key.
		/// </summary>
		private void MemberIconChanged(Guid id)
		{
			this.InvokeAction(() =>
			{
				TorviviaUser user = Contacts.TryGetUser(id);
				if (user == null) return;
			    foreach (TreeNode catNode in tvMember.Nodes)
			    {
			        var usrNode = catNode.Nodes[id.ToString()];
			        if (usrNode == null) continue;
			        var key = Guid.NewGuid().ToString("N");
			        using (tvMember.GetUpdateSuspender())
			        {
			            tvMember.ImageList.Images.Add(key, user.Image16().Image);
			            usrNode.ImageKey = key;
			            usrNode.SelectedImageKey = key;
			            break;
			        }
			    }
			}, false);
		}
		/// <summary>
		/// Renames stamp-magnet nodes under _stampMagnetsNodesSync, taking the text from the
		/// MagnetInfo in the node's Tag. An id without a node is ignored.
		/// </summary>
		private void AnyNameChanged(Guid id)
		{
			this.InvokeAction(() =>
			{
				TreeNode groupNode;
				MagnetInfo magnetInfo;
                lock (_stampMagnetsNodesSync)
                {
                    if (!_stampMagnetsNodes.TryGetValue(id, out groupNode))
                        return;
                    else
                        magnetInfo = (Torvivia.WindowsClient.TorviviaServiceReference.MagnetInfo)groupNode.Tag;
                    groupNode.Text = magnetInfo.Name;
                }
            }, false);
		}

		/// <summary>
		/// The node's own TreeView and ImageList are used here, so this works for whichever tree
		/// holds the magnet node.
		/// </summary>
		private void AnyIconChanged(Guid id)
		{
			this.InvokeAction(() =>
			{
				TreeNode groupNode;
				MagnetInfo magnetInfo;
                lock (_stampMagnetsNodesSync)
                {
                    if(!_stampMagnetsNodes.TryGetValue(id, out groupNode))
                        return;
                    else
                        magnetInfo = (Torvivia.WindowsClient.TorviviaServiceReference.MagnetInfo)groupNode.Tag;

                    string key = Guid.NewGuid().ToString();
                    using (groupNode.TreeView.GetUpdateSuspender())
                    {
                        groupNode.TreeView.ImageList.Images.Add(key, magnetInfo.Image16().Image);
                        groupNode.ImageKey = key;
                        groupNode.SelectedImageKey = key;
                    }
                }
            }, false);
		}

		/// <summary>
		/// Rows with no tag or a read-only tag are drawn gray. The value sub-item is named with
		/// PropertiesListViewValueSubItemKey so it can be found later. This overload adds to _props
		/// only and registers no group.
		/// </summary>
		private ListViewItem CreateProp(string title, string value, string imageKey,
		                                PropertyTag tag = null, bool @add = true)
		{
			var result = new ListViewItem
			             	{
			             		Text = title,
			             		ImageKey = imageKey,
			             		Tag = tag,
			             		ForeColor = ((tag==null)||tag.ReadOnly)?Color.Gray:Color.Black
			             	};
			result.SubItems.Add(value).Name = PropertiesListViewValueSubItemKey;
			if (@add) _props.Add(result);
			return result;
		}

		/// <summary>
		/// Resolves the group info from the cache and delegates to the grouped overload, so the row
		/// is always added and its group registered.
		/// </summary>
		private void CreateProp(string title, string value, string imageKey,
            Guid groupId, Guid propGroupId,
		                        PropertyTag tag = null)
		{
			CreateProp(title, value, imageKey, Cache.PropertyGroups.GetPropertyGroupInfo(groupId, propGroupId), tag);
		}

        private GroupedListViewItem CreateProp(string title, string value, string imageKey,
            GarleVia.PropertyGroupInfo propGroupInfo,
                                PropertyTag tag = null, bool @add = true)
        {
            GroupedListViewItem result = new GroupedListViewItem
            {
                Text = title,
                ImageKey = imageKey,
                Tag = tag,
                ForeColor = ((tag==null)||tag.ReadOnly)?Color.Gray:Color.Black,
                PropGroupInfo = propGroupInfo
            };
            result.SubItems.Add(value).Name = PropertiesListViewValueSubItemKey;
            if (@add) AddProp(result);
            return result;
        }

        /// <summary>
        /// Each group is registered once, in order of first use, and that order is the group order
        /// ShowProperties creates.
        /// </summary>
        void AddProp(GroupedListViewItem prop)
        {
            _props.Add(prop);
            GarleVia.PropertyGroupInfo propGroup = prop.PropGroupInfo;
            if(!_propGroups.Contains(propGroup))
                _propGroups.Add(propGroup);
        }

		/// <summary>
		/// Both lists must be cleared together, or the next ShowProperties would show stale groups
		/// or rows.
		/// </summary>
		void ClearProperties()
        {
            _propGroups.Clear();
            _props.Clear();
        }

		/// <summary>
		/// The list is rebuilt inside an update suspender. One ListViewGroup is created per
		/// registered group, keyed by its Id string and expanded or collapsed by its Open flag.
		/// Grouped rows are then attached to their group, and plain ListViewItems stay ungrouped.
		/// </summary>
		private void ShowProperties()
		{
		    using (lvProps.GetUpdateSuspender())
		    {
		        lvProps.Items.Clear();
		        lvProps.Groups.Clear();
		        foreach (var propGroup in _propGroups)
		        {
		            ListViewGroup propListGroup = lvProps.Groups.Add(propGroup.Id.ToString(),
		                                                             propGroup.LocalizedCaption());
                    if(propGroup.Open)
                        lvProps.Expand(propListGroup, false);
                    else
                        lvProps.Collapse(propListGroup, false);
		        }

		        GroupedListViewItem tmp;
		        foreach (ListViewItem prop in _props)
		        {
		            if((tmp = prop as GroupedListViewItem) != null)
                        prop.Group = lvProps.Groups[tmp.PropGroupInfo.Id.ToString()];
		        }

		        lvProps.Items.AddRange(_props.ToArray());
		        lvProps.Refresh();
		    }
		}
        #endregion
    }
}
