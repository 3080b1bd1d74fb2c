/*
 * Holds the designer layout of the group view and the static entry points that the rest of the
 * client uses to reach an open group by its id. The layout puts a header above a splitter: the
 * header shows an icon, a title, a search button and a close button, with a navigation strip below
 * them, and the splitter holds a tree on the left and a content data view on the right. Open
 * controls are kept in GroupControls, keyed by group id. Most static methods look the id up and,
 * when it is found, pass the call on through InvokeAction or InvokeFunc. Otherwise they do nothing
 * or return a neutral value such as null, false or Guid.Empty. A few methods build and register a
 * new control when the group is not yet open but Groups.Instance.Exists confirms it. Content
 * refreshes are throttled: an instant refresh runs at most once every 5 seconds per group, and
 * requests inside that window only mark a delayed refresh through UpdateContentList.
 */
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient {
    public sealed partial class GroupControl : UserControl {
        #region Component Designer generated code
        /// <summary>
        /// Builds the control tree and hooks up the tree and content view events; layout is
        /// suspended on every container first and resumed at the end, so the layout is calculated
        /// once instead of after each property. The splitter and both panels are locals, so they
        /// are reachable only through the control tree. The header is a 4-column table: icon, title
        /// stretched at 100%, search and close on a 54-pixel row, with the navigation strip
        /// spanning all four columns on a 26-pixel row. That makes 80 pixels, which matches the
        /// header height and the splitter's Y position of 80.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            treeView = new TreeViewEx();
            treeViewContextMenu = new ContextMenuStrip(components);
            contentDataView = new TorviviaContentDataView(components);
            contentListViewContextMenu = new ContextMenuStrip(components);
            headerPanel = new TableLayoutPanel();
            closeIcon = new TorviviaCloseButton();
            searchButton = new FlatButton();
            headerIcon = new PictureBox();
            headerLabel = new FlexLabel();
            navigationToolStrip = new ToolStripEx();
            SplitContainer splitContainer = new SplitContainer();
            Panel treePanel = new Panel();
            Panel contentsPanel = new Panel();
            ((ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            treePanel.SuspendLayout();
            contentsPanel.SuspendLayout();
            headerPanel.SuspendLayout();
            ((ISupportInitialize)closeIcon).BeginInit();
            ((ISupportInitialize)headerIcon).BeginInit();
            SuspendLayout();
            // 
            // splitContainer
            // 
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Location = new Point(0, 80);
            splitContainer.Margin = new Padding(0);
            splitContainer.Name = "splitContainer";
            splitContainer.Panel1.Controls.Add(treePanel);
            splitContainer.Panel1MinSize = 150;
            splitContainer.Panel2.Controls.Add(contentsPanel);
            splitContainer.Panel2MinSize = 232;
            splitContainer.Size = new Size(668, 340);
            splitContainer.SplitterDistance = 225;
            splitContainer.SplitterWidth = 2;
            splitContainer.TabIndex = 5;
            // 
            // treePanel
            // 
            treePanel.Controls.Add(treeView);
            treePanel.Dock = DockStyle.Fill;
            treePanel.Location = new Point(0, 0);
            treePanel.Name = "treePanel";
            treePanel.Size = new Size(225, 340);
            treePanel.TabIndex = 1;
            // 
            // treeView
            // 
            treeView.AllowDrop = true;
            treeView.ContextMenuStrip = treeViewContextMenu;
            treeView.Dock = DockStyle.Fill;
            treeView.Font = new Font("Tahoma", 8.25F);
            treeView.HideSelection = false;
            treeView.Indent = 21;
            treeView.ItemHeight = 18;
            treeView.Location = new Point(0, 0);
            treeView.Name = "treeView";
            treeView.Size = new Size(225, 340);
            treeView.TabIndex = 0;
            treeView.AfterExpand += TreeViewAfterExpand;
            treeView.ItemDrag += TreeViewItemDrag;
            treeView.AfterSelect += TreeViewAfterSelect;
            treeView.DragDrop += TreeViewDragDrop;
            treeView.DragEnter += TreeViewDragEnterAndOver;
            treeView.DragOver += TreeViewDragEnterAndOver;
            treeView.MouseClick += TreeViewMouseClick;
            treeView.MouseDoubleClick += TreeViewMouseDoubleClick;
            // 
            // treeViewContextMenu
            // 
            treeViewContextMenu.Name = "treeViewContextMenu";
            treeViewContextMenu.Size = new Size(61, 4);
            // 
            // contentsPanel
            // 
            contentsPanel.Controls.Add(contentDataView);
            contentsPanel.Dock = DockStyle.Fill;
            contentsPanel.Location = new Point(0, 0);
            contentsPanel.Margin = new Padding(0);
            contentsPanel.Name = "contentsPanel";
            contentsPanel.Size = new Size(441, 340);
            contentsPanel.TabIndex = 2;
            // 
            // contentDataView
            // 
            contentDataView.AcquireRows = null;
            contentDataView.BackColor = Color.Transparent;
            contentDataView.ContextMenuStrip = contentListViewContextMenu;
            contentDataView.Dock = DockStyle.Fill;
            contentDataView.Location = new Point(0, 0);
            contentDataView.Name = "contentDataView";
            contentDataView.Size = new Size(441, 340);
            contentDataView.TabIndex = 3;
            contentDataView.ItemDrag += ContentDataViewItemDrag;
            contentDataView.SelectionChanged += ContentDataViewSelectionChanged;
            contentDataView.ReSelectSelectedItem += ContentDataViewReSelectSelectedItem;
            contentDataView.ClickedAtEmptyArea += ContentDataViewClickedAtEmptyArea;
            contentDataView.ColumnResized += ContentDataViewColumnResized;
            contentDataView.ColumnSelected += ContentDataViewColumnSelected;
            contentDataView.SortChanged += ContentDataViewSortChanged;
            contentDataView.ViewTypeChanged += ContentDataViewViewTypeChanged;
            contentDataView.CopyKeyPressed += ContentDataViewCopyKeyPressed;
            contentDataView.DeleteKeyPressed += ContentDataViewDeleteKeyPressed;
            contentDataView.EnterKeyPressed += ContentDataViewEnterKeyPressed;
            contentDataView.Load += ContentDataViewLoad;
            contentDataView.DragDrop += ContentsDataViewDragDrop;
            contentDataView.DragEnter += ContentsDataViewEnterAndOver;
            contentDataView.DragOver += ContentsDataViewEnterAndOver;
            contentDataView.MouseDoubleClick += ContentDataViewMouseDoubleClick;
            // 
            // contentListViewContextMenu
            // 
            contentListViewContextMenu.Name = "contentListViewContextMenu";
            contentListViewContextMenu.Size = new Size(61, 4);
            // 
            // headerPanel
            // 
            headerPanel.BackColor = Color.FromArgb(64, 64, 64);
            headerPanel.ColumnCount = 4;
            headerPanel.ColumnStyles.Add(new ColumnStyle());
            headerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            headerPanel.ColumnStyles.Add(new ColumnStyle());
            headerPanel.ColumnStyles.Add(new ColumnStyle());
            headerPanel.Controls.Add(closeIcon, 3, 0);
            headerPanel.Controls.Add(searchButton, 2, 0);
            headerPanel.Controls.Add(headerIcon, 0, 0);
            headerPanel.Controls.Add(headerLabel, 1, 0);
            headerPanel.Controls.Add(navigationToolStrip, 0, 1);
            headerPanel.Dock = DockStyle.Top;
            headerPanel.Location = new Point(0, 0);
            headerPanel.Name = "headerPanel";
            headerPanel.RowCount = 2;
            headerPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 54F));
            headerPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            headerPanel.Size = new Size(668, 80);
            headerPanel.TabIndex = 4;
            headerPanel.DoubleClick += ShowGroupInToolbox;
            // 
            // closeIcon
            // 
            closeIcon.Location = new Point(650, 10);
            closeIcon.Margin = new Padding(3, 10, 0, 3);
            closeIcon.Name = "closeIcon";
            closeIcon.Size = new Size(18, 18);
            closeIcon.TabIndex = 1;
            closeIcon.TabStop = false;
            // 
            // searchButton
            // 
            searchButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            searchButton.BackColor = Color.Transparent;
            searchButton.BackgroundImage = DefaultImage16.Searching;
            searchButton.BackgroundImageLayout = ImageLayout.Center;
            searchButton.FlatAppearance.BorderSize = 0;
            searchButton.FocusedBackColor = Color.FromArgb(150, 150, 150);
            searchButton.Font = new Font("Tahoma", 8.25F);
            searchButton.Location = new Point(619, 3);
            searchButton.Name = "searchButton";
            searchButton.Size = new Size(25, 48);
            searchButton.TabIndex = 5;
            searchButton.TextImageRelation = TextImageRelation.ImageAboveText;
            searchButton.UseVisualStyleBackColor = false;
            searchButton.Click += SearchButtonClick;
            // 
            // headerIcon
            // 
            headerIcon.BackColor = Color.Transparent;
            headerIcon.Location = new Point(10, 11);
            headerIcon.Margin = new Padding(10, 11, 3, 3);
            headerIcon.Name = "headerIcon";
            headerIcon.Size = new Size(32, 32);
            headerIcon.TabIndex = 3;
            headerIcon.TabStop = false;
            headerIcon.DoubleClick += ShowGroupInToolbox;
            // 
            // headerLabel
            // 
            headerLabel.BackColor = Color.Transparent;
            headerLabel.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headerLabel.ForeColor = Color.White;
            headerLabel.Location = new Point(51, 15);
            headerLabel.Margin = new Padding(6, 15, 3, 0);
            headerLabel.Name = "headerLabel";
            headerLabel.Size = new Size(178, 25);
            headerLabel.TabIndex = 2;
            headerLabel.Text = "Loading Group ...";
            headerLabel.DoubleClick += ShowGroupInToolbox;
            // 
            // navigationToolStrip
            // 
            navigationToolStrip.BackColor = Color.FromArgb(240, 240, 240);
            navigationToolStrip.BackgroundImageLayout = ImageLayout.None;
            navigationToolStrip.ClickThrough = true;
            headerPanel.SetColumnSpan(navigationToolStrip, 4);
            navigationToolStrip.Dock = DockStyle.Fill;
            navigationToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            navigationToolStrip.HideWhiteLine = true;
            navigationToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            navigationToolStrip.Location = new Point(0, 54);
            navigationToolStrip.Name = "navigationToolStrip";
            navigationToolStrip.Padding = new Padding(10, 0, 10, 0);
            navigationToolStrip.Size = new Size(668, 26);
            navigationToolStrip.TabIndex = 4;
            // 
            // GroupControl
            // 
            Controls.Add(splitContainer);
            Controls.Add(headerPanel);
            MinimumSize = new Size(400, 200);
            Name = "GroupControl";
            Padding = new Padding(0, 0, 0, 1);
            Size = new Size(668, 421);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            treePanel.ResumeLayout(false);
            contentsPanel.ResumeLayout(false);
            headerPanel.ResumeLayout(false);
            headerPanel.PerformLayout();
            ((ISupportInitialize)closeIcon).EndInit();
            ((ISupportInitialize)headerIcon).EndInit();
            ResumeLayout(false);
        }
        #endregion
        #region Static methods
        internal static void CloseGroup(Guid groupId) {
            GroupControl groupControl;
            // Closing a group that is not open does nothing.
            if (!GroupControls.TryGetValue(groupId, out groupControl)) {
                return;
            }
            // The control is only reached when the lookup found it.
            groupControl.Close();
        }

        /// <summary>
        /// ViewType is assigned directly on the caller's thread, not through InvokeAction as in the
        /// neighbouring methods.
        /// </summary>
        internal static void SetGroupViewType(Guid groupId, TorviviaContentDataViewType viewType) {
            GroupControl groupControl;
            if (GroupControls.TryGetValue(groupId, out groupControl)) {
                groupControl.ViewType = viewType;
            }
        }

        /// <summary>
        /// Each pass-through like this one silently does nothing when the group is not open;
        /// otherwise the call runs through the control's InvokeAction.
        /// </summary>
        internal static void ToggleShowSubMagnetContents(Guid groupId) {
            GroupControl groupControl;
            if (GroupControls.TryGetValue(groupId, out groupControl)) {
                groupControl.InvokeAction(groupControl.ToggleShowSubMagnetContents);
            }
        }

        internal static void EditDetailsView(Guid groupId) {
            GroupControl groupControl;
            if (GroupControls.TryGetValue(groupId, out groupControl)) {
                groupControl.InvokeAction(groupControl.EditDetailsView);
            }
        }

        internal static BranchColumns GetBranchColumns(Guid groupId) {
            GroupControl groupControl;
            // Column settings are only returned from a visible control; a hidden or closed group
            // yields null.
            if (GroupControls.TryGetValue(groupId, out groupControl) && groupControl.Visible) {
                return groupControl.contentDataView.BranchColumns;
            }
            return null;
        }

        internal static bool ShowsSubMagnetContents(Guid groupId) {
            GroupControl groupControl;
            // Returns false when the group is not open, even though IsPersonalDetailsView returns
            // true for the same case.
            return GroupControls.TryGetValue(groupId, out groupControl) && groupControl.ShowSubMagnetContents;
        }

        internal static bool IsPersonalDetailsView(Guid groupId) {
            GroupControl groupControl;
            // When the group is not open this returns true, so a closed group counts as a personal
            // details view.
            return !GroupControls.TryGetValue(groupId, out groupControl) || groupControl.PersonalDetailsView;
        }

        /// <summary>
        /// Groups that no longer exist are ignored. An open group is shown again through its own
        /// thread; otherwise a new control is built and registered under the id.
        /// </summary>
        internal static void ShowGroup(Guid groupId, bool showInToolbox = true) {
            if (!Groups.Instance.Exists(groupId)) {
                return;
            }
            // The using block disposes the WaitCursor over the main form when the block ends,
            // including when the GroupControl constructor throws.
            using (new WaitCursor(Program.MainForm)) {
                GroupControl groupControl;
                if (GroupControls.TryGetValue(groupId, out groupControl)) {
                    groupControl.InvokeAction(groupControl.ShowGroup, showInToolbox);
                } else {
                    // The control is stored only after its constructor returns, so a failing
                    // constructor leaves nothing registered for the id.
                    GroupControls[groupId] = new GroupControl(groupId, null, showInToolbox);
                }
            }
        }

        internal static void ShowGroupWithMagnet(Guid groupId, Guid magnetId, ToolboxTab? toolboxTab = null) {
            // ShowGroup can return without opening anything when the group does not exist, so the
            // lookup below may still fail and the selection is skipped.
            ShowGroup(groupId);
            GroupControl groupControl;
            if (GroupControls.TryGetValue(groupId, out groupControl)) {
                // SelectMagnet is called directly on the caller's thread, whereas
                // ShowGroupWithStamp routes its selection through InvokeAction; the same holds for
                // the field group and field variants below.
                groupControl.SelectMagnet(magnetId, toolboxTab);
            }
        }

        internal static void ShowGroupWithFieldGroup(Guid groupId, Guid fieldGroupId) {
            ShowGroup(groupId);
            GroupControl groupControl;
            if (GroupControls.TryGetValue(groupId, out groupControl)) {
                groupControl.SelectFieldGroup(fieldGroupId);
            }
        }

        /// <summary>
        /// Here toolboxTab defaults to ToolboxTab.None, while ShowGroupWithMagnet defaults to null;
        /// callers relying on the default get different values.
        /// </summary>
        internal static void ShowGroupWithField(Guid groupId, Guid fieldId, ToolboxTab? toolboxTab = ToolboxTab.None) {
            ShowGroup(groupId);
            GroupControl groupControl;
            if (GroupControls.TryGetValue(groupId, out groupControl)) {
                groupControl.SelectField(fieldId, toolboxTab);
            }
        }

        /// <summary>
        /// Unlike ShowGroup, the existence check only runs when the group is not yet open, and the
        /// group is never shown in the toolbox.
        /// </summary>
        internal static void ShowGroupWithStamp(Guid groupId, Guid stampId, ToolboxTab? toolboxTab = ToolboxTab.None) {
            GroupControl groupControl;
            if (GroupControls.TryGetValue(groupId, out groupControl)) {
                // An existing control is re-shown with showInToolbox false, and no WaitCursor is
                // used on this branch.
                groupControl.InvokeAction(groupControl.ShowGroup, false);
            } else {
                if (!Groups.Instance.Exists(groupId)) {
                    return;
                }
                using (new WaitCursor(Program.MainForm)) {
                    // The chained assignment registers the control and keeps it in groupControl
                    // for the SelectStamp call below.
                    GroupControls[groupId] = groupControl = new GroupControl(groupId, null, false);
                }
            }
            // groupControl is always set here, either from the lookup or from the new control
            // created above.
            groupControl.InvokeAction(groupControl.SelectStamp, stampId, toolboxTab);
        }

        internal static bool GroupIsOpen(Guid groupId) {
            // Only registration counts here; unlike GetBranchColumns, a hidden control still
            // reports as open.
            return GroupControls.ContainsKey(groupId);
        }

        /// <summary>
        /// Update content which is shown on a group control
        /// </summary>
        internal static void UpdateContent(
            [NotNull] params Guid[] contentIds)
        {
            // With no ids there is nothing to update, so no control is called at all.
            if (contentIds.Length > 0)
                foreach (GroupControl groupControl in new List<GroupControl>(GroupControls.Values))
                    groupControl.InvokeAction(groupControl.DoUpdateContent, contentIds);
        }

        internal static void UpdateContentListInstant(params Guid[] groupIds) {
            // An empty groupIds array selects all open groups, as in UpdateContentList.
            foreach (GroupControl groupControl in new List<GroupControl>(GroupControls.Values).Where(
                ctl => groupIds.Length == 0 || groupIds.Contains(ctl.GroupId))) {
                // Both values are taken per control, so with many groups each one is compared
                // against its own current time.
                DateTime lastUpdateTime;
                DateTime curTime = DateTime.Now;
                // A group refreshes at once at most every 5 seconds; a request inside that window
                // goes to the delayed path instead. Example: refreshed at 10:00:00, a call at
                // 10:00:03 is deferred, a call at 10:00:05 refreshes again and resets the
                // timestamp.
                if (!UpdateContentHistory.TryGetValue(groupControl.GroupId, out lastUpdateTime) || lastUpdateTime.AddSeconds(5) <= curTime) {
                    // The timestamp is written before ShowContent runs, so a request that arrives
                    // during the refresh already falls inside the 5-second window.
                    UpdateContentHistory[groupControl.GroupId] = curTime;
                    groupControl.ShowContent(true);
                } else {
                    // Only this one group is passed on, so the other groups in the loop are not
                    // marked for a delayed refresh.
                    UpdateContentList(groupControl.GroupId.WrapInArray());
                }
            }
        }

        internal static void UpdateContentList(params Guid[] groupIds) {
            // The values are copied into a new list before iterating, so opening or closing a
            // group while this runs cannot change the dictionary being enumerated. An empty
            // groupIds array means every open group.
            foreach (GroupControl groupControl in new List<GroupControl>(GroupControls.Values).Where(
                ctl => groupIds.Length == 0 || groupIds.Contains(ctl.GroupId))) {
                // Must start as false for the ref overload of Monitor.Enter, which sets it to true
                // only once the lock is held.
                bool lockTaken = false;
                try {
                    // The lock is taken per control, so requests for one group never block those
                    // for another; lockTaken makes sure Exit only runs when Enter actually got the
                    // lock.
                    Monitor.Enter(groupControl._delayedShowContentSync, ref lockTaken);
                    // The last request time is always updated, even when a call is already
                    // pending, so the deferred refresh can see requests that arrived after it was
                    // scheduled.
                    groupControl._lastShowContentRequest = DateTime.Now;
                    // DateTime.MaxValue marks that no delayed refresh is pending; only then is the
                    // next call scheduled for now, so repeated requests keep one pending call
                    // instead of pushing it back.
                    if (groupControl._nextShowContentCall == DateTime.MaxValue) {
                        groupControl._nextShowContentCall = DateTime.Now;
                    }

                } finally {
                    if (lockTaken) {
                        Monitor.Exit(groupControl._delayedShowContentSync);
                    }
                }
            }
        }

        internal static void UpdateOnSubContentDeleted(Guid groupId, Guid subContentId) {
            GroupControl groupControl;
            if (GroupControls.TryGetValue(groupId, out groupControl)) {
                groupControl.InvokeAction(groupControl.UpdateTreeOnSubContentDeleted, subContentId);
            }
        }

        /// <summary>
        /// Uses an early return instead of the nested if used elsewhere; the behaviour matches the
        /// other pass-throughs.
        /// </summary>
        internal static void UpdateDesktop(Guid groupId)
        {
            GroupControl groupControl;

            if (!GroupControls.TryGetValue(groupId, out groupControl))
                return;

            groupControl.InvokeAction(groupControl.UpdateDesktop);
        }

        internal static void AddMagnetToTree(Guid groupId, Guid magnetId) {
            GroupControl groupControl;
            if (GroupControls.TryGetValue(groupId, out groupControl)) {
                groupControl.InvokeAction(groupControl.AddMagnetToTree, magnetId);
            }
        }

        /// <summary>
        /// This overload hands over an already loaded magnet object, whereas the one above passes
        /// only its id.
        /// </summary>
        internal static void AddMagnetToTree(Guid groupId, TorviviaMagnet magnet) {
            GroupControl groupControl;
            if (GroupControls.TryGetValue(groupId, out groupControl)) {
                groupControl.InvokeAction(groupControl.AddMagnetToTree, magnet);
            }
        }

        internal static void ClearStamps(Guid groupId) {
            GroupControl groupControl;
            if (GroupControls.TryGetValue(groupId, out groupControl)) {
                groupControl.InvokeAction(groupControl.ClearStamps);
            }
        }

        internal static void UpdateStampTree(Guid groupId) {
            GroupControl groupControl;
            if (GroupControls.TryGetValue(groupId, out groupControl)) {
                groupControl.InvokeAction(groupControl.UpdateStampTree);
            }
        }

        internal static void AddToStampTree(Guid groupId, TorviviaStamp newStamp) {
            GroupControl groupControl;
            if (GroupControls.TryGetValue(groupId, out groupControl)) {
                groupControl.InvokeAction(groupControl.AddToStampTree, newStamp);
            }
        }

        /// <summary>
        /// The list is passed to the control as is, so the caller must not change it while the
        /// action may still be running.
        /// </summary>
        internal static void UpdateVisualStamp(Guid groupId, List<Guid> stampIds, bool visualStampExists) {
            GroupControl groupControl;
            if (GroupControls.TryGetValue(groupId, out groupControl)) {
                groupControl.InvokeAction(groupControl.UpdateVisualStamp, stampIds, visualStampExists);
            }
        }

        internal static TorviviaContent GetContentById(Guid groupId, Guid id) {
            // Returns the content from the first open control of the group, or null when none is
            // open.
            return
                new List<GroupControl>(GroupControls.Values).Where(ctl => ctl._groupId == groupId).Select(
                    (ctl) => ctl.InvokeFunc(ctl.GetContentById, id)).FirstOrDefault();
        }

        /// <summary>
        /// Null is returned when no open control holds the magnet and either fromServiceIfNotCached
        /// is false or the service call does not succeed with at least one magnet.
        /// </summary>
        [CanBeNull]
        internal static TorviviaMagnet GetMagnetById(Guid groupId, Guid id, bool fromServiceIfNotCached = true) {
            TorviviaMagnet result = new List<GroupControl>(GroupControls.Values).Where(
                ctl => ctl._groupId == groupId).Select((ctl) => ctl.InvokeFunc(ctl.GetMagnetById, id)).FirstOrDefault();
            if (result == null && fromServiceIfNotCached) {
                // This fallback is a synchronous service call on the caller's thread, and it runs
                // even when the group is not open.
                GetMagnetsByIdsResponse response = ServiceClient.TorviviaServiceClient.GetMagnetsByIds(new GetMagnetsByIdsArg(new[] { id }));
                // Only the first magnet is used, since exactly one id was requested.
                if (response.Result == GetMagnetsByIdsResult.Successfully && response.Magnets.Length > 0) {
                    result = response.Magnets[0];
                }
            }
            return result;
        }

        internal static void GenerateMagnetStructure(Guid groupId, TorviviaMagnet[] magnets) {
            GroupControl groupControl;
            if (GroupControls.TryGetValue(groupId, out groupControl)) {
                // The magnet array is handed to the control unchanged.
                groupControl.InvokeAction(groupControl.GenerateMagnetStructure, magnets);
            }
        }


        /// <summary>
        /// Select checked out / opened content by groupControl. 
        /// groupControl.GroupControl opens with tree on viewmode. Select the content and shows
        /// highlighted in tree
        /// </summary>
        /// <param name="contentId">Id of checked out / opened content</param>
        /// <param name="groupId">groupControl Id who holds the checked out / opened content</param>
        internal static void SelectCheckedOutContent(Guid contentId, Guid groupId) {
            // If the group is not open but exists, a control is created and shown in the toolbox
            // before the content is selected; a missing group does nothing.
            GroupControl groupControl;
            if (!GroupControls.TryGetValue(groupId, out groupControl)) {
                if (!Groups.Instance.Exists(groupId)) {
                    return;
                }
                using (new WaitCursor(Program.MainForm)) {
                    // Unlike ShowGroupWithStamp, a newly built control here is created with
                    // showInToolbox true.
                    GroupControls[groupId] = groupControl = new GroupControl(groupId, null, true);
                }
            }
            groupControl.InvokeAction(groupControl.SelectCheckedOutContent, contentId);
        }

        internal static Guid GetCurrentMagnetId(Guid groupId) {
            GroupControl groupControl;
            // Guid.Empty is returned when the group is not open.
            return GroupControls.TryGetValue(groupId, out groupControl) ? groupControl.InvokeFunc(groupControl.GetCurrentMagnetId) : Guid.Empty;
        }
        #endregion
    }
}
