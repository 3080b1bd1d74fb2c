/*
 * Switches the toolbox panel to a new item and rebuilds everything it shows, with redrawing
 * suspended for the whole block. If the item equals the one already shown, only the requested tab
 * is selected and the rest is skipped. Otherwise the current item may veto the switch through
 * Close, stale server flags on content are reloaded, and version and diff state is reset or kept.
 * Name and icon handlers move from the old item to the new one. The tabs that fit the item's kind
 * and the user's rights are collected in _visibleTabs, pruned, and put into toolboxTabs in one
 * step. Last, the status panels and the header are set.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using WindowsClientResources = LorvoMex.ResourceStrings;
using LanbeVo;
using GarleVia;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
	public sealed partial class ToolboxControl : UserControl
	{
		#region internal void ShowContent(IToolboxItem content, Condition condition = null, bool ignoreEqualContent = true, ToolboxTab selectTab = ToolboxTab.None, IContentSource contentSource = null)

		/// <summary>
		/// A non-null condition marks a search display, and selectTab, when not None, wins over the
		/// previously shown page. ignoreEqualContent set to false forces a full rebuild even for
		/// the same item.
		/// </summary>
		internal void ShowContent([NotNull] IToolboxItem content, [CanBeNull] Condition condition = null, bool ignoreEqualContent = true, ToolboxTab selectTab = ToolboxTab.None, IContentSource contentSource = null)
		{
			using (this.GetRedrawSuspender())
			{
				// Short-circuit: with no new condition, or the same one as the current
				// SearchCondition, an item that EqualsForToolbox the current Content is not
				// rebuilt; only selectTab is applied.
				if (ignoreEqualContent)
				{
					if ((condition == null) || (condition == this.SearchCondition))
					{
						if (content.EqualsForToolbox(this.Content))
						{
							this.ShowTab(selectTab);
							return;
						}
					}
				}
				// This runs before any state is touched, so a Close that returns false leaves the
				// panel exactly as it was.
				var closableToolboxItem = this.Content as IClosableToolboxItem;
				if ((closableToolboxItem != null) && !closableToolboxItem.Close())
					return;
				// The check is by reference, so a different instance of the same stamp also has
				// its TemporaryVisualStampDef cleared when it is left.
				if (!ReferenceEquals(this.Content, content))
				{
					var stamp = this.Content as TorviviaStamp;
					if (stamp != null)
						stamp.TemporaryVisualStampDef = null;
				}
				this.SetResourceStrings();
				// Two views of the same item: torviviaContent covers any ITorviviaContent, while
				// torviviaContent1 is non-null only for TorviviaContent instances and guards the
				// content-only fields used below.
				var torviviaContent = content as ITorviviaContent;
				var torviviaContent1 = content as TorviviaContent;
				// The server is asked only for real content (IsContent) while a lazily filled
				// field is still missing: IsVisualStamped or InitVersionExists unset, StampedInfos
				// null, or, for TorviviaContent, VersionIsManipulated unset. Once all are filled,
				// later shows make no call.
				if (((torviviaContent != null) && torviviaContent.IsContent) && (!torviviaContent.IsVisualStamped.HasValue || ((!torviviaContent.InitVersionExists.HasValue || (torviviaContent.StampedInfos == null)) || (torviviaContent1 != null && !torviviaContent1.VersionIsManipulated.HasValue))))
				{
					// One id is requested, so Contents[0] is that item; on any other result the
					// fields stay unset and display goes on without them.
					var contentByIds = ServiceClient.TorviviaServiceClient.GetContentByIds(new GetContentByIdsArg(new[] { torviviaContent.Id }));
					if (contentByIds.Result == GetContentByIdsResult.Successfully)
					{
						var content1 = contentByIds.Contents[0];
						torviviaContent.IsVisualStamped = content1.IsVisualStamped;
						torviviaContent.InitVersionExists = content1.InitVersionExists;
						torviviaContent.StampedInfos = content1.StampedInfos;
						torviviaContent.WebLinks = content1.WebLinks;
						torviviaContent.VersionInfos = content1.VersionInfos;
						torviviaContent.TemplateType = content1.TemplateType;
						torviviaContent.PlaceholderBehavior = content1.PlaceholderBehavior;
						if (torviviaContent1 != null)
						{
							torviviaContent1.ContentIsManipulated = content1.ContentIsManipulated;
							torviviaContent1.VersionIsManipulated = content1.VersionIsManipulated;
							torviviaContent1.State = content1.State;
						}
					}
				}
				// The cached version list and selection survive only when the same id is shown
				// again as a TorviviaContent whose Version equals DirectContentVersion; any other
				// case starts from selection 0 and diff 1.
				if ((this.ContentId != content.Id) || (torviviaContent1 == null) || (torviviaContent1.Version != this.DirectContentVersion))
				{
					this._versions.Clear();
					this._selectedVersion = 0;
					this._diffVersion = 1;
				}
				// The earlier selection is kept in the local selectedVersion and reapplied after
				// the version grid is rebuilt; _selectedVersion stays 0 until then.
				this._diffv1 = this._diffv2 = -1;
				var selectedVersion = this._selectedVersion;
				this._selectedVersion = 0;
				this._visibleTabs.Clear();
				this._imageViewer = null;
				this._updateClickFinderFields.Clear();
				// The page to reselect afterwards is null for a different item; for the same item
				// it is the search result tab when a condition is given, or else the tab now
				// selected.
				var page = (this.ContentId != content.Id) ? null : ((condition != null) ? this.tabSearchResult : this.toolboxTabs.SelectedTab);

				// Reshowing the same item with a null condition keeps the active search. A new
				// item, no active search or a given condition replaces it.
				if ((this.Content == null) || (content.Id != this.Content.Id) || (this.SearchCondition == null) || (condition != null))
					this.SearchCondition = condition;

				// Handlers must be detached while this.Content still points to the old item,
				// before it is replaced below. For a group, the handlers on every member
				// (second-level tvMember nodes whose Tag is a TorviviaUser) are detached as well.
				if (this.Content is ITorviviaContent)
				{
					var eventHolder = ContentEventHolder.Get(this.Content.Id);
					eventHolder.NameChanged -= this.UpdateName;
					eventHolder.IconChanged -= this.UpdateIcon;
					if (this.Content is TorviviaGroup)
					{
						foreach (TreeNode parent in this.tvMember.Nodes)
						{
							foreach (TreeNode child in parent.Nodes)
							{
								eventHolder = ContentEventHolder.Get(((TorviviaUser)child.Tag).Id);
								eventHolder.NameChanged -= this.MemberNameChanged;
								eventHolder.IconChanged -= this.MemberIconChanged;
							}
						}
					}
				}
				// _stampMagnetsNodes is shared under _stampMagnetsNodesSync, so it is cleared only
				// while holding that lock.
				lock (this._stampMagnetsNodesSync)
					this._stampMagnetsNodes.Clear();
				this.Content = content;
				this._contentSource = contentSource;
				// Subscribing tests the same ITorviviaContent interface as the unsubscribe above,
				// so each attach has a matching detach when the item is later replaced.
				if (torviviaContent != null)
				{
					var eventHolder = ContentEventHolder.Get(this.Content.Id);
					eventHolder.NameChanged += this.UpdateName;
					eventHolder.IconChanged += this.UpdateIcon;
				}
				// Every optional panel starts hidden; the sections below show only the ones that
				// apply.
				this.errorPanel.Visible = this.archivePanel.Visible = this.versionPanel.Visible = this.previewPanel.Visible = this.diffPanel.Visible = this.diffAndPreviewPanel.Visible = this.splitter.Visible = this.visualStampPositioningPanel.Visible = false;
				// The search may have been kept from the previous call, so results are rebuilt
				// whenever one is active and the item is a TorviviaContent.
				if ((this.SearchCondition != null) && (torviviaContent1 != null))
					this.CreateSearchResults(torviviaContent1);
				// Any ITorviviaContent gets the properties tab. Other items choose by
				// ToolBoxItemType: a GroupContentCollection only when ContentCount > 0, and
				// unlisted types get none.
				if (torviviaContent != null)
					this._visibleTabs.Add(this.tabProps);
				else
				{
					switch (content.ToolBoxItemType)
					{
						case ToolBoxItemType.GroupContentCollection:
							var group = (GroupContentCollection)content;
							if (group.ContentCount > 0)
							{
								this._visibleTabs.Add(this.tabProps);
								this.ShowProperties(group, group.GroupId);
							}
							break;

						case ToolBoxItemType.PropertyDefinition:
							this._visibleTabs.Add(this.tabProps);
							this.ShowPropertyDefinition(content as PropertyDefinition);
							break;

						case ToolBoxItemType.PropertyGroup:
							this._visibleTabs.Add(this.tabProps);
							this.ShowPropGroup(content as PropertyGroup);
							break;

						case ToolBoxItemType.GroupDesktop:
							this._visibleTabs.Add(this.tabProps);
							this.ClearProperties();
							this.ShowProperties();
							break;
					}
				}
				// The messages tab appears only when GetCurrentMessageGroup returns a group.
				this._msgGroup = this.GetCurrentMessageGroup(content);
				if (this._msgGroup != null)
				{
					this.mainMessageGroupControl.Show(this._msgGroup, null);
					this._visibleTabs.Add(this.tabMessages);
				}
				this._roleInGroup = Role.None;
				var group1 = content as TorviviaGroup;
				// For a group, the logged-in user's role is stored and the member tree gets a
				// fresh image list, disposing the old one. Read, Write, Design and Admin are added
				// in that order at indexes 0 to 3.
				if (group1 != null)
				{
					this._roleInGroup = group1.RoleOf(LogonDialog.AuthenticatedUserId);
					this.tvMember.ImageList.TryDispose();
					this.tvMember.ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16), TransparentColor = Color.White };
					this.tvMember.ImageList.Add(Images16.Read);
					this.tvMember.ImageList.Add(Images16.Write);
					this.tvMember.ImageList.Add(Images16.Design);
					this.tvMember.ImageList.Add(Images16.Admin);
					this.UpdateMembers(group1);
				}

				//versions
				{
					this.diffPanel.Visible = false;
					this._versionInfos = null;
					// The saved selection is reused only when the versions tab was the page in
					// view; otherwise it restarts at 0, and _diffVersion is set to -1 so it is
					// recomputed below.
					if (page != this.tabVersions)
					{
						selectedVersion = 0;
						this._diffVersion = -1;
					}
					// The version panel needs versioned content with Version > 1 and editor rights
					// in its group. The tab itself also needs at least two version infos, since a
					// diff takes two entries.
					if ((torviviaContent1 != null) && (torviviaContent1.IsContent && (torviviaContent1.Versioning != VersioningType.None)) && ((torviviaContent1.Version > 1) && Groups.Instance.IsEditor(torviviaContent1.GroupId)))
					{
						this.versionPanel.Visible = true;
						var versionInfos = torviviaContent1.GetVersionInfos();
						if ((versionInfos != null) && (versionInfos.Length > 1))
						{
							this._versionInfos = versionInfos;
							this._visibleTabs.Add(this.tabVersions);
							this.versionsDataGridView.Rows.Clear();
							// The grid groups equal values: each of the year, month, day and
							// version columns shows a value only where it differs from the
							// previous row in that same column. The first cell of each run has its
							// RowSpan stretched. Example: three entries on one day at rows 0 to 2
							// give day RowSpan 2 at i=1 and 3 at i=2.
							string yearOld = null;
							string monthOld = null;
							string dayOld = null;
							string versionOld = null;
							int i = 0;
							int lastModifiedYearIndex = 0, lastModifiedMonthIndex = 0, lastModifiedDayIndex = 0, lastModifiedVersionIndex = 0;
							foreach (var vi in this._versionInfos)
							{
							    // ChangeDate holds ticks.
							    DateTime d = new DateTime(vi.ChangeDate);

                                string year = d.Year.ToString(CultureInfo.InvariantCulture); 
							    if (year == yearOld)
							        year = null;
							    else
							    {
							        yearOld = year;
							        lastModifiedYearIndex = i;
							    }

							    // The month uses the current culture's abbreviated name, while
							    // year and day use the invariant culture.
							    string month = d.ToString("MMM");
							    if (month == monthOld)
							        month = null;
							    else
							    {
							        monthOld = month;
							        lastModifiedMonthIndex = i;
							    }

                                string day = d.Day.ToString(CultureInfo.InvariantCulture);
							    if (day == dayOld)
							        day = null;
							    else
							    {
							        dayOld = day;
							        lastModifiedDayIndex = i;
							    }

							    string vsn = "V" + vi.FileVersion;
							    if (vsn == versionOld)
							        vsn = null;
							    else
							    {
							        versionOld = vsn;
							        lastModifiedVersionIndex = i;
							    }

                                string description = d.ToString("HH:mm ") + Cache.Names.GetUsername(vi.EditorId);
								this.versionsDataGridView.Rows.Add(year, month, day, vsn, description);

							    if (year == null)
							        ((ISpannedCell)this.versionsDataGridView[0, lastModifiedYearIndex]).RowSpan = i - lastModifiedYearIndex + 1;
							    if (month == null)
							        ((ISpannedCell)this.versionsDataGridView[1, lastModifiedMonthIndex]).RowSpan = i - lastModifiedMonthIndex + 1;
							    if (day == null)
							        ((ISpannedCell)this.versionsDataGridView[2, lastModifiedDayIndex]).RowSpan = i - lastModifiedDayIndex + 1;
							    if (vsn == null)
							        ((ISpannedCell)this.versionsDataGridView[3, lastModifiedVersionIndex]).RowSpan = i - lastModifiedVersionIndex + 1;

							    i++;
							}
							// Both trackbars span indexes 0 to Length-1 in reverse: a value equals
							// Maximum minus the index. Example: 5 infos give Maximum 4, and
							// selected index 1 sits at value 3.
							int maximum = versionInfos.Length - 1;
							this.diffTrackBar.Maximum = this.versionTrackBar.Maximum = maximum;

							// Clamps the restored selection in case the list got shorter.
							this._selectedVersion = selectedVersion > this.versionTrackBar.Maximum ? this.versionTrackBar.Maximum : selectedVersion;
							// When the diff target is unset or out of range, it becomes the first
							// entry after the selection with a different FileVersion. It stops at
							// Maximum if none differs. Example: file versions 3,3,2 with selection
							// 0 give diff 2.
							if ((this._diffVersion < 0) || (this._diffVersion > this.versionTrackBar.Maximum))
							{
								var fileVersion = this._versionInfos[this._selectedVersion].FileVersion;
								this._diffVersion = this._selectedVersion;
								while (this._diffVersion < this.versionTrackBar.Maximum && this._versionInfos[this._diffVersion].FileVersion == fileVersion)
									this._diffVersion++;
							}
							this.versionTrackBar.Value = this.versionTrackBar.Maximum - this._selectedVersion;
							this.diffTrackBar.Value = this.diffTrackBar.Maximum - this._diffVersion;
							this.ShowDiffInfo(null);
							this.UpdateTrackbarInfo();
						}
					}
				}

				// The magnet field tab needs two successful calls: the group's searchable content
				// property definitions and the magnet's stored condition. If either fails, the tab
				// stays hidden.
				this.magnetTabPanel.Controls.Clear();
				var magnet = content as TorviviaMagnet;
				if (magnet != null)
				{
					var propDefResult = ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(new GetPropertyDefinitionsArg { Filter = new GetPropertyDefinitionsFilter { GroupIds = magnet.GroupId.WrapInArray(), ContentTypeFilter = ContentType.Content, SourceFilter = PropDefSourceType.All, TypeFilter = PropDefType.All, SearchableFilter = true } });
					if (propDefResult.Result == GetPropertyDefinitionsResult.Successfully)
					{
						var conditionResult = ServiceClient.TorviviaServiceClient.GetCondition(new GetConditionArg { MagnetId = magnet.Id });
						if (conditionResult.Result == GetConditionResult.Successfully)
						{
							var rccProvider = new RootConditionControl(this.magnetTabPanel.Width, propDefResult.Definitions, ContentType.Content, conditionResult.Condition, null, false, magnet.GroupId) { Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };

							// The condition editor is anchored to stretch with the panel, but
							// never narrower than its own MinimumSize.
							rccProvider.Width = Math.Max(rccProvider.MinimumSize.Width, this.magnetTabPanel.Width);
							this.magnetTabPanel.Controls.Add(rccProvider);
							this._visibleTabs.Add(this.tabMagnetfield);
						}
					}
				}

				// See-also has priority: the references tab appears only when BuildSeeAlsoTreeView
				// returns false and the item implements IHasReferences.
				this.tabReferences.Controls.Clear();
				this.linkedContentPanel.Visible = false;
				if (this.BuildSeeAlsoTreeView(torviviaContent, torviviaContent1))
					this._visibleTabs.Add(this.tabSeeAlso);
				else if (this.Content is IHasReferences)
				{
					this._visibleTabs.Add(this.tabReferences);
				}

				// Only the logged-in user's own profile gets the email settings tab, and only when
				// an email settings type other than None is set.
				if ((this.Content is TorviviaUser) && (this.Content.Id == LogonDialog.AuthenticatedUserId))
				{
					if ((Contacts.Me.EmailSettings != null) && (Contacts.Me.EmailSettings.EmailSettingsType != EmailSettingsType.None))
					{
						this._visibleTabs.Add(this.tabUserEmailSettings);
					}
				}

				// Group admins, or any group desktop, get the email addresses tab. It also needs
				// the user's own email settings and the group's EmailImportType set to
				// ManualAndAutomated.
				if (((this.Content is TorviviaGroup) && Groups.Instance.IsAdmin(this.Content.Id)) || this.Content is IGroupDesktop)
				{
					if ((Contacts.Me.EmailSettings != null) && (Contacts.Me.EmailSettings.EmailSettingsType != EmailSettingsType.None))
					{
						if (Groups.Instance.TryGetGroup(this.Content.Id).EmailImportType == EmailImportType.ManualAndAutomated)
						{
							this._visibleTabs.Add(this.tabEmailAddresses);
							this.groupEmailGroup.SetAllGroupsMode(false);
							this.groupEmailGroup.SetGroupInfo(this.Content.Id);
							this.groupEmailGroup.ForGroup = this.Content is TorviviaGroup;
							var groupEmails = Cache.GroupEmails.Get(this.Content.Id);
							this.groupEmailGroup.SetEntries(groupEmails.ToArray());
						}
					}
				}
				{
					// For designers of the item's group, the grid lists each searchable definition
					// of the four allowed types that is UsableForClickFinder, sorted by
					// PropDefComparer. A row is ticked when its id is in the stored field ids, and
					// its Tag holds the definition id. If either call fails, the tab shows with an
					// empty grid.
					var content1 = content as ClickFinder;
					if (content1 != null && Groups.Instance.IsDesigner(content1.GroupId))
					{
						this.ClickFinderFieldsDataGrid.Rows.Clear();
						this._visibleTabs.Add(this.tabClickFinderSettings);
						var soredIdsResult = ServiceClient.TorviviaServiceClient.GetClickFinderFieldIds(new GetClickFinderFieldIdsArg(content1.GroupId));
						var pdResult = ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(new GetPropertyDefinitionsArg {Filter = new GetPropertyDefinitionsFilter {ContentTypeFilter = ContentType.Content, GroupIds = content1.GroupId.WrapInArray(), SearchableFilter = true, SourceFilter = PropDefSourceType.All, TypeFilter = PropDefType.SingleLineText | PropDefType.DateTime | PropDefType.Selection | PropDefType.Long}});
						if (soredIdsResult.Result == GetClickFinderFieldIdsResult.Successfully && pdResult.Result == GetPropertyDefinitionsResult.Successfully)
						{
							var definitions = Array.FindAll(pdResult.Definitions, pd => pd.UsableForClickFinder);
							Array.Sort(definitions, VisualStampDesigner.PropDefComparer);
							foreach (var definition in definitions)
							{
								this.ClickFinderFieldsDataGrid.Rows[this.ClickFinderFieldsDataGrid.Rows.Add(new object[] { definition.PropSourceType.ToImage16().Image, definition.Name, Array.IndexOf(soredIdsResult.PropDefIds, definition.Id) >= 0 })].Tag = definition.Id;
							}
						}
					}
				}

				// Cleared every time, so an item that is not a stamp leaves no stale field editor
				// or user rows behind.
				this.fieldsTabPanel.Controls.Clear();
				this.usersDataGridView.Rows.Clear();
				this.usersDataGridView.EndEdit();
				{
					var stamp = content as TorviviaStamp;
					// Stamp designers get the fields, magnets, users and design tabs, plus actions
					// when the server reports StampActions.
					if (stamp != null && Groups.Instance.IsDesigner(stamp.GroupId))
					{
						var fieldsTabContent = new StampFieldsControl(stamp.GroupId, stamp.StampFields.NullToEmpty()) { Width = this.fieldsTabPanel.Width };

						fieldsTabContent.Width = Math.Max(fieldsTabContent.MinimumSize.Width, this.fieldsTabPanel.Width);
						this.fieldsTabPanel.Controls.Add(fieldsTabContent);
						this._visibleTabs.Add(this.tabStampFields);

						// Index 1 stands for a whitelist and 0 otherwise, for both the magnets and
						// users combo boxes.
						this.magnetsBlackOrWhiteListComboBox.SelectedIndex = stamp.MagnetIdsIsWhiteList ? 1 : 0;
						// The magnets tree is emptied and its image list replaced under the same
						// lock that guards _stampMagnetsNodes.
						lock (this._stampMagnetsNodesSync)
						{
							using (this.magnetsTreeView.GetUpdateSuspender())
							{
								this.magnetsTreeView.Nodes.Clear();
								this.magnetsTreeView.ImageList.TryDispose();
								this.magnetsTreeView.ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16), TransparentColor = Color.White };
							}
						}
						this._visibleTabs.Add(this.tabMagnets);

						this.usersBlackOrWhiteListComboBox.SelectedIndex = stamp.UserIdsIsWhiteList ? 1 : 0;
						var grp = Groups.Instance.TryGetGroup(stamp.GroupId);
						// Only contacts with edit rights in the stamp's group are listed. A row is
						// ticked when the user id is in stamp.UserIds, and its Tag carries the id.
						foreach (var user in Array.FindAll(Contacts.GetContacts(false), usr => grp.HasEditRights(usr.Id)))
						{
							var index = this.usersDataGridView.Rows.Add();
							var row = this.usersDataGridView.Rows[index];
							row.Tag = user.Id;
							row.Cells[0].Value = Array.IndexOf(stamp.UserIds, user.Id) >= 0;
							row.Cells[1].Value = user.Image16().Image;
							row.Cells[2].Value = user.RowName;
						}
						this._visibleTabs.Add(this.tabUsers);
						this.usersDataGridView.EndEdit();

						this._visibleTabs.Add(this.tabStampDesign);
						this.BuildVisualStampDefTab();

						if (Program.ServerInfo.StampActions)
						{
							this._visibleTabs.Add(this.tabActions);
							this.BuildActionTab();
							// A new context menu is built each time a stamp is shown. Delete
							// ignores an empty selection or a Tag that is not a StampAction. An
							// action with an empty id is only removed from the list. Otherwise,
							// after confirmation, the server delete runs through
							// AddMessagePredicate; only on success are the cached actions and
							// stamp.StampActions cleared and the item removed.
							var cms = new ContextMenuStrip();
							var miEdit = new ToolStripMenuItem(WindowsClientResources.Get("MenuItem.Edit"), Images16.Edit.Image, (sender, args) => this.EditStampAction()) { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
							cms.Items.Add(miEdit);
							var miDelete = new ToolStripMenuItem(WindowsClientResources.Get("MenuItem.Delete"), Images16.Cancel.Image) { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
							miDelete.Click += (s, e) =>
							{
								if (this.lvActions.SelectedItems.IsNullOrEmpty())
									return;
								var action = this.lvActions.SelectedItems[0].Tag as StampAction;
								if (action == null)
									return;
								if (action.StampActionId.IsEmpty())
								{
									this.lvActions.Items.Remove(this.lvActions.SelectedItems[0]);
									return;
								}
								if (TorviviaMessageBox.ShowFormatedQuestion("Actions.DeleteAction", action.Description) == DialogResult.Yes)
								{
									var rsp2 = Program.MainForm.AddMessagePredicate(ItemMessageType.StampChanged, stamp.GroupId, (Guid?)stamp.Id, () => ServiceClient.TorviviaServiceClient.DeleteStampAction(new DeleteStampActionArg {StampActionId = action.StampActionId}), DeleteStampActionResult.Successfully);
									if (rsp2.Result != DeleteStampActionResult.Successfully)
										return;
									Cache.StampActions.Remove(stamp.Id);
									stamp.StampActions = null;
									this.lvActions.Items.Remove(this.lvActions.SelectedItems[0]);
									this.UpdateMenu();
								}
							};
							cms.Items.Add(miDelete);
							this.lvActions.ContextMenuStrip = cms;
						}
					}
				}
			    this.toolboxTabs.Enabled = false;
				this.toolboxTabs.TabPages.Clear();
				this.toolboxTabs.Enabled = true;

				// With an older version selected, the messages and see-also tabs are dropped.
				if (this._selectedVersion > 0)
				{
					this._visibleTabs.Remove(this.tabMessages);
					this._visibleTabs.Remove(this.tabSeeAlso);
				}

				// A copied group loses the messages and member tabs.
				if (group1 != null && group1.IsCopied)
				{
					this._visibleTabs.Remove(this.tabMessages);
					this._visibleTabs.Remove(this.tabMember);
				}

				// An explicit selectTab that is visible wins over the remembered page. When no new
				// selection is set, the selection handler is called directly so the tab contents
				// still refresh.
				if (this._visibleTabs.Count > 0)
				{
					this.toolboxTabs.TabPages.AddRange(this._visibleTabs.ToArray());
					this.toolboxTabs.Visible = true;
					var tb = selectTab != ToolboxTab.None ? this._tabs[selectTab] : null;
					if ((tb != null) && this._visibleTabs.Contains(tb))
						page = tb;
					if ((page != null) && this._visibleTabs.Contains(page) && !ReferenceEquals(this.toolboxTabs.SelectedTab, page))
						this.toolboxTabs.SelectedTab = page;
					else
						this.ToolboxTabsSelectedIndexChanged(null, EventArgs.Empty);
				}
				else
				{
					// With no tabs the tab control is hidden, but the menu is still updated.
					this.toolboxTabs.Visible = false;
					this.UpdateMenu();
				}

				// ShowPreview receives null for any item that is not a TorviviaContent.
				this.ShowPreview(torviviaContent1);

				// ArchiveEndDate is in ticks: the icon depends on whether it lies in the future,
				// and DateTime.MaxValue.Ticks means unlimited. The note about a missing initial
				// version appears only when InitVersionExists is false; unset counts as true.
				if ((torviviaContent1 != null) && (torviviaContent1.ArchiveEndDate != null))
				{
					this.archivePanel.Visible = true;
					this.archiveImage.Image = ((torviviaContent1.ArchiveEndDate > DateTime.Now.Ticks) ? Images16.Archived : Images16.ArchivedEnd).Image;
					this.archiveLabel.Text = (torviviaContent1.ArchiveEndDate != DateTime.MaxValue.Ticks) ? (string.Format(WindowsClientResources.Get("Toolbox.ArchiveEnd"), new DateTime(torviviaContent1.ArchiveEndDate.Value).ToShortDateString()) + (torviviaContent1.InitVersionExists.GetValueOrDefault(true) ? string.Empty : (' ' + WindowsClientResources.Get("Toolbox.ArchiveInitVersionNotExists")))) : WindowsClientResources.Get("Toolbox.ArchivedUnlimited");
				}

				{
					// Content checked out by the current user shows orange with the link enabled,
					// and by someone else orange-red with it disabled. A CheckedOutContent whose
					// main content has Version > 0 gets the go-to-published text instead. The
					// label Tag, true or false, tells these two cases apart.
					var tn = content as CheckedOutContent;
					this.checkOutStatusPanel.Visible = false;
					if (torviviaContent1 != null)
					{
						if (torviviaContent1.CheckedOutById != Guid.Empty)
						{
							this.checkOutStatusPanel.Visible = true;
							this.checkOutStatusLabel.Tag = true;
							if (torviviaContent1.CheckedOutById == LogonDialog.AuthenticatedUserId)
							{
								this.checkOutStatusPanel.BackColor = Color.Orange;
								this.checkOutStatusImage.Image = Images16.ItemCheckOutMyself.Image;
								this.checkOutStatusLabel.Text = string.Format(WindowsClientResources.Get("Toolbox.CheckedOutStatus.Myself"), torviviaContent1.CheckedOutDate.ToString("g"));
								this.checkOutStatusLabel.Links[0].Enabled = true;
							}
							else
							{
								this.checkOutStatusPanel.BackColor = Color.OrangeRed;
								this.checkOutStatusImage.Image = Images16.ItemCheckOutOther.Image;
								this.checkOutStatusLabel.Text = string.Format(WindowsClientResources.Get("Toolbox.CheckedOutStatus.Other"), Cache.Names.GetUsername(torviviaContent1.CheckedOutById), torviviaContent1.CheckedOutDate.ToString("g"));
								this.checkOutStatusLabel.Links[0].Enabled = false;
							}
						}
					}
					else if ((tn != null))
					{
						var mainContentProvider = tn.MainContent;
                        if (mainContentProvider != null && mainContentProvider.Version > 0)
						{
							this.checkOutStatusPanel.Visible = true;
							this.checkOutStatusPanel.BackColor = Color.Orange;
							this.checkOutStatusImage.Image = Images16.ItemCheckOutMyself.Image;
							this.checkOutStatusLabel.Text = WindowsClientResources.Get("Toolbox.CheckedOutStatus.GotoPublishedVersion");
							this.checkOutStatusLabel.Links[0].Enabled = true;
							this.checkOutStatusLabel.Tag = false;
						}
					}
				}

				// Hidden by default and shown only for trashed content.
				this.visibilityStatusPanel.Visible = false;
				if ((torviviaContent1 != null) && (torviviaContent1.VisibilityStatus == VisibilityStatus.Trashed))
				{
					this.visibilityStatusPanel.Visible = true;
					this.visibilityStatusLabel.Text = WindowsClientResources.Get("Toolbox.TrashedStatus");
				}

				// Priority: manipulated version, then manipulated content, then any state other
				// than Ready. Unset flags count as false, and the state's enum name forms the
				// resource key.
				this.statusPanel.Visible = false;
				if (torviviaContent1 != null)
				{
					if (torviviaContent1.VersionIsManipulated.GetValueOrDefault())
					{
						this.statusImage.Image = Images16.Problems.Image;
						this.statusPanel.BackColor = Color.Firebrick;
						this.statusPanel.Visible = true;
						this.statusLabel.Text = WindowsClientResources.Get("ItemStatus.VersionIsManipulated");
					}
					else if (torviviaContent1.ContentIsManipulated.GetValueOrDefault())
					{
						this.statusImage.Image = Images16.Problems.Image;
						this.statusPanel.BackColor = Color.Firebrick;
						this.statusPanel.Visible = true;
						this.statusLabel.Text = WindowsClientResources.Get("ItemStatus.ContentIsManipulated");
					}
					else if (torviviaContent1.State != ContentState.Ready)
					{
						this.statusImage.Image = Images16.Process.Image;
						this.statusPanel.BackColor = Color.DarkOrange;
						this.statusPanel.Visible = true;
						this.statusLabel.Text = WindowsClientResources.Get("ItemStatus." + torviviaContent1.State);
					}
				}

				// A copied group overrides the status panel with its own State.
				if (group1 != null && group1.IsCopied)
				{
					this.statusImage.Image = Images16.Process.Image;
					this.statusPanel.BackColor = Color.DarkOrange;
					this.statusPanel.Visible = true;
					this.statusLabel.Text = WindowsClientResources.Get("ItemStatus." + group1.State);
					this._visibleTabs.Remove(this.tabMessages);
					this._visibleTabs.Remove(this.tabMember);
				}

				// The banner appears only when the columns are inherited from a branch with a
				// non-empty group id. Its color depends on whether that branch is Personal.
				var columns = content as BranchColumns;
				var inheritedFrom = columns != null ? columns.InheritedFrom : null;
				if (inheritedFrom != null && inheritedFrom.BranchId.GroupId.IsNotEmpty())
				{
					this.inheritedBranchColumnsPanel.BackColor = inheritedFrom.Personal
						? Color.FromArgb(255, 131, 170, 21)
						: Color.FromArgb(255, 93, 139, 194);
					this.inheritedBranchColumnsImage.Image = inheritedFrom.Image16().Image;
					this.inheritedBranchColumnsLabel.Text =
						WindowsClientResources.Get("Properties.BranchColumns.InheritedFrom") + " " + '\'' +
						inheritedFrom.BranchName + '\'';
					inheritedBranchColumnsPanel.Visible = true;
				}
				else
					this.inheritedBranchColumnsPanel.Visible = false;

				// The header shows the item's name and 32-pixel image.
				this.itemLabel.Text = content.Name;
				this.itemImage.Image = content.Image32(true).Image;
				// The favourite button is hidden for items that are not content and for the user's
				// own contact.
				if (torviviaContent != null && torviviaContent.Id != Contacts.Me.Id)
				{
					this.favButton.Visible = true;
					this.SetFavButton(Dashboard.Instance.IsFavorite(torviviaContent.Id));
				}
				else
					this.favButton.Visible = false;
				var user1 = content as TorviviaUser;
				// For the logged-in user's own email settings, the error panel shows when they are
				// inactive. The MMC type picks the second message key.
				if (user1 != null && user1.Id == LogonDialog.AuthenticatedUserId && user1.EmailSettings != null)
					this.SetErrorPanelVisible(!user1.EmailSettings.Active, user1.EmailSettings.EmailSettingsType == EmailSettingsType.MMC ? "Toolbox.CheckEmailSettingsError2" : "Toolbox.CheckEmailSettingsError");
				// A search brings the main form to the front.
				if (condition != null)
					Program.MainForm.GoToFront();
			}
			// ReSharper disable once PossibleNullReferenceException
			if (this.toolboxTabs.SelectedTab == this.tabStampDesign)
				this.Invalidate(true);
		}

		#endregion
	}
}
