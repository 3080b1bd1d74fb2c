/*
 * Handles the toolbox control's tab switching, list column resizing, magnet tree building, group
 * member context menu, view menu and the version comparison view. Selecting a tab decides which
 * panels show, fills the magnets and references tabs the first time they are opened, and on the
 * versions tab starts a diff. Two trackbars choose a selected version and a comparison version.
 * Each is stored as an index (Maximum - Value) into _versionInfos, where index 0 is treated as the
 * current version. ShowDiff compares the two on a background task, caching the last compared pair,
 * and builds the result table back on the UI thread through BeginInvoke.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using Torvivia.ClientExceptions;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.TSCollections.Generic;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

#endregion

namespace Torvivia.WindowsClient
{
	public sealed partial class ToolboxControl : UserControl
	{
		/// <summary>
		/// Splits a change in the control's Width between the caption and content columns in
		/// proportion to their current widths. The lock keeps _oldWidth and the column widths
		/// consistent. Nothing happens until _oldWidth holds a positive starting width.
		/// </summary>
		private void LvPropsSizeChanged(object sender, EventArgs e)
		{
			if (_oldWidth <= 0) return;

			lock (_sizeChangedSync)
			{
				var deltaWidth = Width - _oldWidth;
				_oldWidth = Width;
				// Example: caption 100 and content 300, width grows by 40: d = 40*100/400 = 10, so
				// caption gains 10 and content 30. Integer division truncates, and the content
				// column takes the remainder, so the total change always equals deltaWidth.
				var d = deltaWidth * clmCaption.Width / (clmCaption.Width + clmContent.Width);
				clmCaption.Width += d;
				clmContent.Width += deltaWidth - d;
			}
		}

		/// <summary>
		/// Runs with layout suspended. It is idle when the tabs are disabled or nothing is
		/// selected. Even then, AvoidFlicker is updated before returning; it is switched off only
		/// for the stamp design and input support tabs.
		/// </summary>
		private void ToolboxTabsSelectedIndexChanged(object sender, EventArgs eventArgs)
		{
			using (this.GetLayoutSuspender())
			{
				TabPage tabPage = null;
				var idle = true;
				if (toolboxTabs.Enabled && toolboxTabs.SelectedIndex >= 0)
				{
					tabPage = toolboxTabs.SelectedTab;
					idle = false;
				}

				var parentForm = ParentForm as TorviviaForm;
				if (parentForm != null)
				{
					parentForm.AvoidFlicker = tabPage != tabStampDesign && tabPage != tabInputSupport;
				}

				if (idle) return;

				var torviviaContent = Content as ITorviviaContent;
				if (torviviaContent != null && tabPage == tabProps)
				{
					ShowProperties(torviviaContent);
				}

				var tab = tabPage == null ? ToolboxTab.Properties : (ToolboxTab)tabPage.Tag;
				ShowMenu(tab);

				if (tab == ToolboxTab.Messages)
				{
					mainMessageGroupControl.ReloadOlderMessages(true);
				}

				// The versions tab swaps the preview for the diff panel and rebuilds the
				// comparison for the current trackbar positions.
				if (tabPage == tabVersions)
				{
					previewPanel.Visible = false;
					splitter.Visible = true;
					diffAndPreviewPanel.Visible = true;
					diffPanel.Visible = true;
					ShowDiff();
				}
				else
				{
					diffPanel.Visible = false;
				}

				if (tabPage == tabStampDesign)
				{
					RebuildVisualStampDefTab();
				}
				else if (tabPage == tabMagnets)
				{
					// The magnet tree is built only once, while _stampMagnetsNodes is still empty.
					// Input is sorted by parent id and then name, which is not depth order, so a
					// child can come before its parent's node exists.
					lock (_stampMagnetsNodesSync)
					{
						var stamp = Content as TorviviaStamp;
						if (stamp == null)
						{
							new LogMessage("Showing magnets tab for non stamp");
						}
						if (stamp != null && _stampMagnetsNodes.Count <= 0)
						{
							var magnetInfos = ServiceClient.TorviviaServiceClient.
								GetMagnetInfos(new GetMagnetInfosArg(stamp.GroupId)).
								MagnetInfos.NullToEmpty().OrderBy(m => m.ParentMagnetId).ThenBy(m => m.Name, StringComparer.CurrentCultureIgnoreCase).ToArray();
							var notprocessed = new List<MagnetInfo>();
							var addedImageKeys = new List<string>();
							// Runs in passes. Each pass attaches root magnets and magnets whose
							// parent node already exists, and defers the rest to the next pass.
							// Example: child C listed before parent P is deferred once and
							// attached in pass two. A pass that adds nothing ends the loop, so
							// magnets whose parent never appears are left out.
							while (magnetInfos.Length > 0)
							{
								var added = false;
								foreach (var magnetInfo in magnetInfos)
								{
									TreeNodeCollection nodes;
									if (magnetInfo.ParentMagnetId.IsEmpty())
									{
										nodes = magnetsTreeView.Nodes;
									}
									else
									{
										TreeNode parentNode;
										if (!_stampMagnetsNodes.TryGetValue(magnetInfo.ParentMagnetId, out parentNode))
										{
											notprocessed.Add(magnetInfo);
											continue;
										}
										nodes = parentNode.Nodes;
									}

									var image16 = magnetInfo.Image16();
									var imageKey = image16.Key;
									// addedImageKeys is kept sorted by binary insertion so each
									// image key is registered in the ImageList only once.
									if (addedImageKeys.InsertBinaryIfNotExists(imageKey))
									{
										magnetsTreeView.ImageList.Images.Add(imageKey, image16.Image);
									}

									// Checked only if the magnet has a condition and its id is in
									// stamp.MagnetIds. Array.BinarySearch requires MagnetIds to be
									// sorted ascending.
									var node = new TreeNode(magnetInfo.Name) { Tag = magnetInfo, ImageKey = imageKey, SelectedImageKey = imageKey, Checked = magnetInfo.HasCondition && Array.BinarySearch(stamp.MagnetIds, magnetInfo.Id) >= 0 };
									nodes.Add(node);
									_stampMagnetsNodes[magnetInfo.Id] = node;
									added = true;
								}

								if (!added) break;
								magnetInfos = notprocessed.ToArray();
								notprocessed.Clear();
							}
						}
					}
				}
				else if (tabPage == tabReferences)
				{
					// Filled lazily, only while the tab has no controls. Property definitions get
					// a PropDefSeeAlsoTreeView and stamps a StampSeeAlsoTreeView; any other
					// IHasReferences content leaves the tab empty.
					if (Content is IHasReferences && tabReferences != null && tabReferences.Controls.Count == 0)
					{
						if (Content is PropertyDefinition)
						{
							tabReferences.Controls.Add(new PropDefSeeAlsoTreeView(ContentId) { Dock = DockStyle.Fill, Indent = 20, HideSelection = false, ItemHeight = 20, Margin = new Padding(0) });
						}
						else
						{
							var stamp = (Content as TorviviaStamp);
							if (stamp != null) tabReferences.Controls.Add(new StampSeeAlsoTreeView(stamp.Id, stamp.GroupId) { Dock = DockStyle.Fill, Indent = 20, HideSelection = false, ItemHeight = 20, Margin = new Padding(0) });
						}
					}
				}
				else if (tabPage == tabInputSupport && !Contacts.Me.SQLInputSupport && GetInputSupportType() == InputSupportType.SQL)
				{
					TorviviaMessageBox.ShowError("ErrorMessage.SQLInputSupportNotActivated");
				}
				else if (tabPage != tabVersions)
				{
					// When no preview can be shown, the splitter and the whole diff/preview area
					// are hidden so the tabs take the full height.
					if (!ShowPreview(Content as ITorviviaContent))
					{
						splitter.Visible = false;
						diffAndPreviewPanel.Visible = false;
					}

					if (tabPage == tabUsers)
					{
						usersDataGridView.Rows[0].Cells[0].Selected = false;
						usersDataGridView.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Marshals to the UI thread and relabels the node from its Tag object. The new text comes
		/// from that object's current Name, so the object must already carry the new name. Unknown
		/// ids are ignored.
		/// </summary>
		private void UpdateMagnetName(Guid id)
		{
			this.InvokeAction(() =>
			{
				lock (_magnetNodesSync)
				{
					TreeNode node;
					if (!_magnetNodes.TryGetValue(id, out node)) return;

					var magnetInfo = (INamedItem)node.Tag;
					node.Text = magnetInfo.Name;
				}
			}, false);
		}

		private void UpdateMagnetIcon(Guid id)
		{
			this.InvokeAction(() =>
			{
				lock (_magnetNodesSync)
				{
					using (seeAlsoTreeView.GetUpdateSuspender())
					{
						TreeNode node;
						if (!_magnetNodes.TryGetValue(id, out node)) return;

						var magnetInfo = (INamedItem)node.Tag;
						// Each update registers the image under a fresh GUID key, so the node
						// points at a new image rather than reusing the old key's picture.
						var key = Guid.NewGuid().ToString();
						seeAlsoTreeView.ImageList.Images.Add(key, magnetInfo.Image16().Image);
						node.ImageKey = key;
						node.SelectedImageKey = key;
					}
				}
			}, false);
		}

		private void RemoveGroupMemberToolStripMenuItemClick(object sender, EventArgs e)
		{
			// Relies on the node remembered by TvMemberMouseUp when the context menu was opened.
			var user = (TorviviaUser)_contextSelectedMemberNode.Tag;
			Program.MainForm.AddMessagePredicate(ItemMessageType.RemovedUserFromGroup, Content.Id, user.Id,
				() => ServiceClient.TorviviaServiceClient.RemoveUserFromGroup(new RemoveUserFromGroupArg { GroupId = Content.Id, UserId = user.Id }),
				RemoveUserFromGroupResult.Successfully
			);
		}

		/// <summary>
		/// Right click only. It remembers the clicked node for the menu handlers.
		/// </summary>
		private void TvMemberMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right) return;

			_contextSelectedMemberNode = tvMember.GetNodeAt(e.X, e.Y);
			if (_contextSelectedMemberNode == null) return;

			tvMember.SelectedNode = _contextSelectedMemberNode;

			var user = _contextSelectedMemberNode.Tag as TorviviaUser;
			// No menu for non-user nodes or for the only member under the "mbAdmin" node, so the
			// last admin cannot be offered for removal. && binds tighter than ||.
			if (user == null || _contextSelectedMemberNode.Parent == tvMember.Nodes["mbAdmin"] &&
				_contextSelectedMemberNode.Parent.Nodes.Count < 2)
				return;

			// The menu opens for group admins, or when the clicked user is the logged-on user.
			if (((TorviviaGroup)Content).IsAdmin || 
				user.Id == LogonDialog.AuthenticatedUserId)
				groupMemberContextMenuStrip.Show(tvMember, e.X, e.Y);
		}

		int DirectContentVersion
		{
			get
			{
				var torviviaContent = Content as TorviviaContent;
				// -1 means Content is not a TorviviaContent.
				return torviviaContent == null ? -1 : torviviaContent.Version;
			}
		}

		/// <summary>
		/// Returns null unless this magnet is the shown content and magnetTabPanel holds exactly
		/// one control, which is then used as the root condition control.
		/// </summary>
		[CanBeNull]
		public Condition GetNewCondition(Guid magnetId, bool showError = true)
		{
			return Content == null || Content.Id != magnetId || magnetTabPanel.Controls.Count != 1 ? null : ((IRootConditionControl)magnetTabPanel.Controls[0]).ToCondition(showError);
		}

		[CanBeNull]
		public Condition GetOriginalCondition(Guid magnetId)
		{
			return Content == null || Content.Id != magnetId || magnetTabPanel.Controls.Count != 1 ? null : ((ConditionControl)magnetTabPanel.Controls[0]).OriginalCondition;
		}

		private void ViewMenuButtonClick(object sender, EventArgs e)
		{
			// X = button width - menu width aligns the menu's right edge with the button's.
			// Example: button 20, menu 150 gives x = -130.
			viewContextMenuStrip.Show(viewMenuButton, viewMenuButton.Width - viewContextMenuStrip.PreferredSize.Width, 0);
		}

		internal void SetViewState(ToolboxState toolboxState)
		{
			embeddedViewMenuItem.Enabled = toolboxState != ToolboxState.Embedded;
			dockedViewMenuItem.Enabled = toolboxState != ToolboxState.Docked;
			standAloneViewMenuItem.Enabled = toolboxState != ToolboxState.StandAlone;
		}

		private void FilePreviewMenuItemClick(object sender, EventArgs e)
		{
			// Checked takes the old _hidePreview value before the toggle, so afterwards it is true
			// exactly when the preview is shown. The new state is persisted to the client
			// settings.
			filePreviewMenuItem.Checked = _hidePreview;
			TorviviaClientSettings.ToolboxHidePreview = _hidePreview = !_hidePreview;
			if (_hidePreview)
			{
				previewPanel.Visible = false;
			}
			else ShowPreview(Content as TorviviaContent);
		}

		private void ViewContextMenuStripOpened(object sender, EventArgs e)
		{
			viewMenuSeparator.Visible = filePreviewMenuItem.Visible;
		}

		private void PreviewPanelSizeChanged(object sender, EventArgs e)
		{
			// The height is saved only while visible, so size changes of a hidden panel do not
			// overwrite the stored height.
			if (previewPanel.Visible)
				TorviviaClientSettings.ToolboxPreviewHeight = previewPanel.Height;
		}

		private void MagnetTabPanelResize(object sender, EventArgs e)
		{
			if (magnetTabPanel.Controls.IsNullOrEmpty()) return;
			var rootConditionControl = magnetTabPanel.Controls.Cast<Control>().OfType<RootConditionControl>().FirstOrDefault();
			if (rootConditionControl != null)
			{
				// Follows the panel width but never shrinks below the control's MinimumSize width.
				rootConditionControl.Width = Math.Max(rootConditionControl.MinimumSize.Width, magnetTabPanel.Width);
			}
		}

		private void FieldsTabPanelResize(object sender, EventArgs e)
		{
			if (fieldsTabPanel.Controls.IsNullOrEmpty()) return;
			var stampFieldsControl = fieldsTabPanel.Controls.Cast<Control>().OfType<StampFieldsControl>().FirstOrDefault();
			if (stampFieldsControl != null)
			{
				stampFieldsControl.Width = Math.Max(stampFieldsControl.MinimumSize.Width, fieldsTabPanel.Width);
			}
		}

		public bool ShowsMembersTab
		{
			get
			{
				var tabPage = toolboxTabs.SelectedTab;
				// Tag holds a boxed ToolboxTab, hence Equals rather than ==.
				return tabPage != null && (tabPage.Tag.Equals(ToolboxTab.Members) || tabPage.Tag.Equals(ToolboxTab.Users));
			}
		}

		/// <summary>
		/// Maps the trackbar to a version index: Maximum 5 and Value 5 give 0, Value 2 gives 3. A
		/// string.Empty sender with an unchanged index does nothing. A null sender updates labels
		/// and the grid but leaves the menu and tab pages alone.
		/// </summary>
		private void ShowDiffInfo(object sender)
		{
			var selectedVersion = versionTrackBar.Maximum - versionTrackBar.Value;
			if (_selectedVersion == selectedVersion && string.Empty.Equals(sender)) return;

			_selectedVersion = selectedVersion;

			// Rows match version indexes. Column 4 of the selected row is highlighted, and the
			// grid scrolls to it when it is off-screen.
			var cell = versionsDataGridView[4, _selectedVersion];
			versionsDataGridView.ClearSelection();
			cell.Selected = true;
			if (!cell.Displayed && versionsDataGridView.FirstDisplayedScrollingRowIndex != -1)
			{
				versionsDataGridView.FirstDisplayedScrollingRowIndex = _selectedVersion;
			}

			_imageViewer = null;

			if (sender != null) ShowMenu(ToolboxTab.Versions);

			var versionInfo = _versionInfos[_selectedVersion];

			// ChangeDate is stored as ticks, hence new DateTime(ticks).
			string currentVersionText = String.Format(ResourceStrings.Get("Toolbox.Versions.Title"), versionInfo.FileVersion, new DateTime(versionInfo.ChangeDate).ToString("dd.MM.yyyy HH:mm"), Cache.Names.GetUsername(versionInfo.EditorId));
			versionLabel.Text = currentVersionText;
			versionTrackBarToolTip.RemoveAll();
			versionTrackBarToolTip.SetToolTip(versionTrackBar, currentVersionText);

			diffVersionInfo1Label.Text = string.Format("V{0} v. {1}", versionInfo.FileVersion, new DateTime(versionInfo.ChangeDate).ToString("dd.MM.yy"));

			// Index 0 is the current version: green, with the Messages and SeeAlso tabs reinserted
			// at their positions in _visibleTabs if they were removed. Other versions are red and
			// drop the Messages tab.
			if (_selectedVersion == 0)
			{
				versionPanel.BackColor = Color.YellowGreen;
				if (sender != null)
				{
					// Show Messages and SeeAlso tabs
					int tabIndex = _visibleTabs.IndexOf(tabMessages);
					if (tabIndex >= 0 && !toolboxTabs.TabPages.Contains(tabMessages))
					{
						toolboxTabs.TabPages.Insert(tabIndex, tabMessages);
						toolboxTabs.Invalidate();
					}
					tabIndex = _visibleTabs.IndexOf(tabSeeAlso);
					if (tabIndex >= 0 && !toolboxTabs.TabPages.Contains(tabSeeAlso))
					{
						toolboxTabs.TabPages.Insert(tabIndex, tabSeeAlso);
						toolboxTabs.Invalidate();
					}
				}
			}
			else // old version
			{
				versionPanel.BackColor = Color.Red;
				if (sender != null)
				{
					// Hide Messages tab
					toolboxTabs.TabPages.Remove(tabMessages);
					toolboxTabs.Invalidate();
					UpdateWebLinks(ContentId);
				}
			}
		}

		private void UpdateTrackbarInfo()
		{
			// Uses the same Maximum - Value mapping as the version trackbar and stores the
			// comparison index used by ShowDiff.
			_diffVersion = diffTrackBar.Maximum - diffTrackBar.Value;
			var versionInfo = _versionInfos[_diffVersion];
			versionTrackBarToolTip.RemoveAll();
			versionTrackBarToolTip.SetToolTip(diffTrackBar, String.Format(ResourceStrings.Get("Toolbox.Versions.Title"), versionInfo.FileVersion, new DateTime(versionInfo.ChangeDate).ToString("dd.MM.yyyy HH:mm"), Cache.Names.GetUsername(versionInfo.EditorId)));
			diffVersionInfo2Label.Text = string.Format("V{0} v. {1}", versionInfo.FileVersion, new DateTime(versionInfo.ChangeDate).ToString("dd.MM.yy"));
		}

		private void VersionTrackBarScroll(object sender, EventArgs e)
		{
			ShowDiffInfo(sender);
		}

		private void DiffTrackBarScroll(object sender, EventArgs e)
		{
			UpdateTrackbarInfo();
		}

		/// <summary>
		/// The diff is rebuilt only when scrolling ends, not on every scroll step.
		/// </summary>
		private void TrackBarScrollEnd(object sender, EventArgs e)
		{
			ShowDiff();
		}

		private void VersionsDataGridViewMouseClick(object sender, MouseEventArgs e)
		{
			ShowDiff();
		}
		/// <summary>
		/// Compares version _diffVersion (first) with _selectedVersion (second). Identical indexes
		/// hide the panel. The pair last built (_diffv1, _diffv2) reuses the existing controls. The
		/// cache fields are set before the background task starts.
		/// </summary>
		private void ShowDiff()
		{
			if (_selectedVersion == _diffVersion)
			{
				innerDiffPanel.Visible = false;
				return;
			}

			if (_selectedVersion == _diffv2 && _diffVersion == _diffv1)
			{
				innerDiffPanel.Visible = true;
				return;
			}

			var version1 = ToContentVersion(Content, _diffVersion) as TorviviaContent;
			if (version1 == null)
			{
				innerDiffPanel.Visible = false;
				return;
			}

			var version2 = ToContentVersion(Content, _selectedVersion) as TorviviaContent;
			if (version2 == null)
			{
				innerDiffPanel.Visible = false;
				return;
			}

			_diffv2 = _selectedVersion;
			_diffv1 = _diffVersion;

			innerDiffPanel.Controls.Clear();
			innerDiffPanel.Visible = true;
			Tools.StartTask(() =>
			{
				var rows = new SimpleList<RowDiff>();
				Fulltexts fulltexts;
				List<DiffTool.Word> fullTextDiff = null;

				using (new WaitCursor(this))
				{
					if (version1.Name != version2.Name)
					{
						rows.Add(new RowDiff(ResourceStrings.Get("Properties.Name"), DiffTool.GetDifferences(version1.Name, version2.Name)));
					}

					// Union of property definition ids from both versions, keeping the first
					// caption seen.
					var propIds = new List<(Guid Id, string Caption)>(0);
					var propLists = new TorviviaProperty[][] {
						PropertiesCache.GetProperties(version1, null),
						PropertiesCache.GetProperties(version2, null)
					};
					foreach (var props in propLists)
					{
						foreach (var prop in props)
						{
							var propId = prop.PropertyDefId;
							if (!propIds.Exists(t => t.Id == propId)) propIds.Add((propId, prop.PropDefCaption));
						}
					}

					Parallel.ForEach(propIds, propId =>
					{
						var propId2 = propId.Id;
						var prop1 = Array.Find(propLists[0], p => p.PropertyDefId == propId2);
						var prop2 = Array.Find(propLists[1], p => p.PropertyDefId == propId2);

						// A property missing on one side compares as an empty string. Example:
						// only version2 has "A", so val1 "" vs val2 "A" produces a row.
						var val1 = prop1 == null ? string.Empty : prop1.DisplayValue.NullToEmpty();
						var val2 = prop2 == null ? string.Empty : prop2.DisplayValue.NullToEmpty();

						if (!String.Equals(val1, val2))
						{
							rows.Add(new RowDiff(propId.Caption, DiffTool.GetDifferences(val1, val2)));
						}
					});

					fulltexts = GetFullText4Compare(version1, version2);
					if (fulltexts != null)
						fullTextDiff = DiffTool.GetDifferences(fulltexts.Text1, fulltexts.Text2, true);
				}

				// Controls are created on the UI thread through BeginInvoke. Each property diff
				// gets an auto-sized row, and the full-text diff fills the remaining space across
				// both columns.
				if (fulltexts != null || rows.Count > 0)
				{
					this.BeginInvoke(new Action(() =>
					{
						using (new WaitCursor(this))
						{
							RichTextBox fullTextRichTextBox = null;
							if (fulltexts != null)
								fullTextRichTextBox = FormatedDiffText(fullTextDiff, true);
							int count = rows.Count;
							if (fullTextRichTextBox != null)
							{
								count++;
							}
							else if (count == 0)
							{
								return;
							}
							var diffTable = new TableLayoutPanel
							{
								Dock = DockStyle.Fill,
								RowCount = count,
								ColumnCount = 2
							};
							foreach (var row in rows.ExtractAll())
							{
								diffTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
								diffTable.Controls.Add(new SolidLabel { Text = row.RowCaption });
								diffTable.Controls.Add(FormatedDiffText(row.Words));
							}
							if (fullTextRichTextBox != null)
							{
								diffTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
								fullTextRichTextBox.Dock = DockStyle.Fill;
								diffTable.Controls.Add(fullTextRichTextBox);
								diffTable.SetColumnSpan(fullTextRichTextBox, 2);
							}
							innerDiffPanel.Controls.Add(diffTable);
						}
					}));
				}
			});
		}

		/// <summary>
		/// Returns null, meaning no full-text row, when both share a file version, when either
		/// fetch fails, or when the texts are equal.
		/// </summary>
		static Fulltexts GetFullText4Compare(TorviviaContent v1, TorviviaContent v2)
		{
			if (v1.FileVersion == v2.FileVersion) return null;
			var response = ServiceClient.TorviviaServiceClient.GetFulltext(new GetFulltextArg(v1.Id, v1.FileVersion));
			if (response.Result != GetFulltextResult.Successfully) return null;

			var text1 = response.Fulltext;
			response = ServiceClient.TorviviaServiceClient.GetFulltext(new GetFulltextArg(v2.Id, v2.FileVersion));
			if (response.Result != GetFulltextResult.Successfully) return null;

			var text2 = response.Fulltext;

			if (text1 == text2) return null;
			return new Fulltexts(text1, text2);
		}

		/// <summary>
		/// Appends each word through SelectedText with the current selection font and color.
		/// Unchanged words are black, inserted ones green underlined, removed ones dark orange
		/// struck out. A null Value prints a gray " ... " gap. Trailing whitespace keeps the word's
		/// formatting.
		/// </summary>
		static RichTextBox FormatedDiffText(IEnumerable<DiffTool.Word> words, bool autoSize = false)
		{
			var normalFont = new Font("Tahoma", 8.25F, FontStyle.Regular);
			var strikeoutFont = new Font(normalFont, FontStyle.Strikeout);
			var underlineFont = new Font(normalFont, FontStyle.Underline);
			var rtb = new RichTextBox
			{
				BorderStyle = BorderStyle.None,
				AcceptsTab = true,
				AllowDrop = false,
				AutoSize = autoSize,
				Dock = DockStyle.Top,
				Multiline = true,
				ReadOnly = true,
				WordWrap = true,
			  Font = normalFont
			};
			int lines = 1;
			foreach (DiffTool.Word item in words)
			{
				rtb.SelectionFont = normalFont;
				if (item.Value != null)
				{
					switch (item.Change)
					{
						case DiffTool.ChangeType.None:
							rtb.SelectionColor = Color.Black;
							break;
						case DiffTool.ChangeType.Inserted:
							rtb.SelectionColor = Color.Green;
							rtb.SelectionFont = underlineFont;
							break;
						case DiffTool.ChangeType.Removed:
							rtb.SelectionColor = Color.DarkOrange;
							rtb.SelectionFont = strikeoutFont;
							break;
					}
					rtb.SelectedText = item.Value;
				}
				else
				{
					rtb.SelectionColor = Color.DarkGray;
					rtb.SelectedText = " ... ";
				}
				switch (item.TrailingWhiteSpace)
				{
					case DiffTool.CharType.Space:
						rtb.SelectedText = " ";
						break;
					case DiffTool.CharType.NewLine:
						rtb.SelectedText = Environment.NewLine;
						lines++;
						break;
				}
			}
			// Fixed height of 15 per line, capped at 50: 2 lines give 30, 4 lines give 50.
			if (!autoSize) rtb.Height = Math.Min(50, lines * 15);
			return rtb;
		}

		public void SetPreviewMaximumHeight()
		{
			// Grows the diff/preview area by the tabs panel height, leaving the tabs only the
			// splitter's MinExtra.
			diffAndPreviewPanel.Height = diffAndPreviewPanel.Height + tabsPanel.Height - splitter.MinExtra;
		}

		private void DiffAndPreviewPanelSizeChanged(object sender, EventArgs e)
		{
			// Both child panels overlay the container and are kept the same size as it.
			diffPanel.Size = diffAndPreviewPanel.Size;
			previewPanel.Size = diffAndPreviewPanel.Size;
		}
	}
}
