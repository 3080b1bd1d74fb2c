/*
 * Drives the main window's search, tasks, toolbox and user menu as one part of MainForm. A search
 * starts in the search control. Its Search event points the main content view at GetSearchResult,
 * and the view then pulls pages: the first starts a server search and later ones page through its
 * results. Task, recycle bin and message counts arrive through events and go through InvokeAction
 * to update button images, taskbar badges and visibility. Opening a task stores its row provider
 * in _selectedRowProvider, which sort changes and content sources read later. Menu handlers flip
 * settings, change the user's state on the service, or open help pages and the log folder.
 */
namespace Torvivia.WindowsClient
{
    #region Using Directives

    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Diagnostics;
    using System.Windows.Forms;
    using ZALVITRO.FormsUtilities;
    using ZALVITRO.FormsUtilities.Controls;
    using GarleVia;
    using ZALVITRO.Utilities;
    using TorviviaServiceReference;
    using Torvivia.ClientExceptions;
    using LorvoMex;
    using LanbeVo;
    using JetBrains.ReSharper.Annotations;

    #endregion

    /// <summary>
    /// The startMainForm Window
    /// </summary>
    sealed partial class MainForm : TorviviaClientForm
    {
        /// <summary>
        /// Gets the toolbox associated with this MainForm instance.
        /// </summary>
        internal ToolboxWrapper Toolbox { get; private set; }

        /// <summary>
        /// Any thread may call this. A null count makes SetNewMessagesCount read
        /// MessageGroup.NewCount itself.
        /// </summary>
        internal void InvokeNewMessageCountChanged(int? count = null)
        {
            this.InvokeAction(SetNewMessagesCount, count, true);
        }
        private void SetNewMessagesCount(int? count)
        {
            if (count == null)
                count = MessageGroup.NewCount;

            // The count is capped at 100 because it indexes the image set and sets the taskbar
            // badge. For example, 250 new messages show image 100, while 7 show image 7.
            int max = count.Value.LimitTo(100);
            this.messagesButton.Image = Images32.Message[max].Image;
            TaskbarIconHandler.Set(TaskbarIconHandler.Type.Message, max);
        }


        internal void ShowMessagesTab()
        {
            this.SelectLeftTab(LeftPanel.Messages, Guid.Empty, null, null);
        }

        /// <summary>
        /// Searches the construct.
        /// </summary>
        private void SearchConstruct()
        {
            this.searchButton.BackgroundImage = Images16.Searching.Image;

            // The search control shares the main content's data view. It is added to components so
            // that it is disposed with the form.
            this._searchControl = new SearchControl(this.mainContentControl.ContentDataView) { Dock = DockStyle.Fill };
            this._searchControl.Search += SearchControlOnSearch;
            this.components.Add(this._searchControl);

            this.searchPanel.Controls.Add(this._searchControl);

            this.searchTabButton.Image = Images32.Find.Image;
            this.searchTabButton.Click += (s, e) => ShowSearchTab();
        }
        private void SearchControlOnSearch(object sender, EventArgs eventArgs)
        {
            // A null condition means there is nothing to search for, so the result list is cleared
            // instead of starting a search.
            if (this._searchControl.CurrentCondition == null)
                this.mainContentControl.ClearResultListView();
            else
                Search();
        }

        /// <summary>
        /// Searches this instance.
        /// </summary>
        private void Search()
        {
            // MaxItemCount starts at 1 so the view asks for a first page. That request reaches
            // GetSearchResult with start index 0, which replaces this placeholder with the real
            // total from the server.
            this.mainContentControl.ContentDataView.MaxItemCount = 1;
            this.mainContentControl.ContentDataView.AcquireRows = GetSearchResult;
            this.mainContentControl.Context = MainContentControl.ContentContext.Search;
            this.mainContentControl.ContentDataView.ViewType = TorviviaClientSettings.SearchDataViewType;

            // The same SearchResultView instance goes to both the content control and the toolbox.
            SearchResultView searchResultView = new SearchResultView(this._searchControl);
            mainContentControl.ShowData(searchResultView, null, this._searchControl.CurrentCondition);

            Program.MainForm.Toolbox.Show(searchResultView, null, true);

            ShowSearchControl();
        }

        private void ShowSearchControl()
        {
            // With no search text the caption is the generic contents title; otherwise the text is
            // formatted into the results caption.
            string caption = this._searchControl.SearchText.IsNullOrEmpty()
                                 ? ResourceStrings.Get("SearchTabDialog.Contents")
                                 : string.Format(ResourceStrings.Get("Search.ResultsFor"), this._searchControl.SearchText);
            this.ShowContentControl(caption, Images32.SearchBoxSearch.Image);
        }

        private void SetSearchResources()
        {
            this.searchTabButton.Text = ResourceStrings.Get("MainForm.SearchTabCaption");
            this._searchControl.SetResourceStrings();
            this.toolTip.SetToolTip(this.searchButton, ResourceStrings.Get("MainForm.SearchButton.ToolTip"));
        }

        /// <summary>
        /// A query without a condition is rejected with an error and nothing is shown. Otherwise
        /// its group id and condition are passed to the general overload.
        /// </summary>
        public void ShowSearchTab(TorviviaSearchQuery searchQuery, bool startSearch = false)
        {
            var searchCondition = searchQuery.Condition;
            if (searchCondition == null)
            {
                TorviviaMessageBox.ShowError("Error.ErrorGettingQuery");
                return;
            }
            ShowSearchTab(searchQuery.GroupId, searchCondition: searchCondition, startSearch: startSearch);
        }

        public void ShowSearchTab(Guid groupId = new Guid(), string searchTerm = null, Condition searchCondition = null, bool startSearch = false)
        {
            // When another left panel is active, SelectLeftTab switches to search and passes the
            // arguments along. When search is already shown, only the search control is
            // initialised again, and it is told whether the main content currently holds search
            // results.
            if (this._selectedLeftPanel != LeftPanel.Search)
            {
                SelectLeftTab(LeftPanel.Search, groupId, searchTerm, searchCondition);
            }
            else
            {
                this._searchControl.Initialize(groupId, this.mainContentControl.Context == MainContentControl.ContentContext.Search, searchCondition, searchTerm);
            }
            // StartSearch runs after the tab is set up, so the search uses the condition just
            // passed in.
            if (startSearch)
            {
                 StartSearch();
            }
        }

        private void SearchButtonClick(object sender, EventArgs e)
        {
            ShowSearchTab();
        }

        public void StartSearch()
        {
            this._searchControl.ShowSearchResults();
        }

        /// <summary>
        /// Supplies rows to the main content view during a search. It returns the requested window
        /// of rows and, on the first page, updates the total the view pages over. A null condition
        /// returns an empty array without a service call.
        /// </summary>
        private IDataRow[] GetSearchResult(int startIndex, int itemCount)
        {
            Condition condition = this._searchControl.CurrentCondition;
            if (condition == null)
                return Empty<IDataRow>.Array;

            // Filled by the action below, and stays null when a response is not successful.
            TorviviaContent[] content = null;

            Action searchAction = () =>
                                      {
                                          bool error;

                                          // Page 0 starts a new search on the service with the
                                          // condition, group, sort field and direction. Later
                                          // pages send only the start index and count, so they
                                          // page through the results of the last page-0 search.
                                          if (startIndex == 0)
                                          {
                                              // An empty group id sends no group list at all,
                                              // rather than an array holding Guid.Empty. The item
                                              // count passes through LimitToByte before it is
                                              // sent.
                                              var response = ServiceClient.TorviviaServiceClient.SearchContent(
                                                  new SearchContentArg
                                                  {
                                                      SearchCondition = condition,
                                                      GroupIds = ZALVITRO.Utilities.GuidExtensions.IsEmpty(this._searchControl.GroupId) ? null : this._searchControl.GroupId.WrapInArray(),
                                                      Count = itemCount.LimitToByte(),
                                                      SortFieldId = this.mainContentControl.SortField,
                                                      Descending = this.mainContentControl.SortDescending
                                                  });
                                              content = (response.Result == SearchContentResult.Successfully) ? response.FoundContent : null;
                                              error = response.Result != SearchContentResult.Successfully;

                                              // The server total replaces the placeholder of 1 set
                                              // in Search, so the view knows how many rows exist.
                                              this.mainContentControl.ContentDataView.MaxItemCount = (int)response.TotalResults;

                                              // The same total is also recorded for the searched
                                              // group's branch.
                                              BranchContentCounts.Set(new BranchInfo(new BranchId(this._searchControl.GroupId)), response.TotalResults);
                                          }
                                          else
                                          {
                                              var response = ServiceClient.TorviviaServiceClient.GetSearchResults(new GetSearchResultsArg { StartIndex = startIndex, Count = itemCount.LimitToByte() });
                                              content = (response.Result == GetSearchResultsResult.Successfully) ? response.FoundContent : null;
                                              error = response.Result != GetSearchResultsResult.Successfully;
                                          }

                                          if (content != null)
                                          {
                                              // Names and icons for all found items are requested
                                              // in one batch before the rows are displayed.
                                              Cache.ProvideNamesAndIcons(Array.ConvertAll(content, TorviviaContent.GetContentId));
                                          }

                                          // Both outcomes touch controls, so they run through
                                          // InvokeAction. On error the list is cleared after the
                                          // message box.
                                          if (error)
                                          {
                                              this.InvokeAction(() =>
                                                               {
                                                                   TorviviaMessageBox.ShowError("ErrorMessage.ErrorSearchingContent");
                                                                   this.mainContentControl.ClearResultListView();
                                                               }, false);
                                          }
                                          else
                                          {
                                              this.InvokeAction(() =>
                                                               {
                                                                   // The search info shows only when the total is 0. On
                                                                   // later pages it reflects the total kept from page
                                                                   // 0.
                                                                   this.mainContentControl.SearchInfoVisible = this.mainContentControl.ContentDataView.MaxItemCount == 0;
                                                               }, false);
                                          }
                                      };

            // Off the UI thread the action runs as is. On the UI thread, a wait cursor on the main
            // form covers the blocking service calls.
            if (InvokeRequired)
            {
                searchAction();
            }
            else
            {
                using (new WaitCursor(Program.MainForm))
                {
                    searchAction();
                }
            }
            // After a failed call content is null; the NullOrEmptyConversion.ToEmpty conversion
            // decides which rows are returned in that case.
            return ((ICollection<IDataRow>)content).ToArray(NullOrEmptyConversion.ToEmpty);
        }

        /// <summary>
        /// Constructs the tasks.
        /// </summary>
        private void TasksConstruct()
        {
            // Each handler goes through InvokeAction, so the update runs on the form's thread
            // whichever thread raises the event. A recycle bin count change updates both the task
            // badge, which includes bin items, and the bin view.
            TorviviaTasksCounts.TotalTasksCountChanged += () => this.InvokeAction(this.UpdateTaskImage, false);
            RecycleBin.Instance.CountChanged += (sender, args) => this.InvokeAction(this.UpdateTaskImage, false);
            RecycleBin.Instance.CountChanged += (sender, args) => this.InvokeAction(this.UpdateRecycleBinDataView, false);
            RecycleBin.Instance.SourceChanged += (sender, args) => this.InvokeAction(this.UpdateRecycleBinDataView, false);
            TasksDataRowProvider.Instance.CountChanged += (sender, args) => this.InvokeAction(this.UpdateTasksVisibility, false);

            // The controller binds the tasks list in the left panel to
            // TasksDataRowProvider.Instance.
            this._tasksController = new DataViewController(this.tasksDataView, TasksDataRowProvider.Instance);

            this.tasksButton.Image = Images32.DocTask.Image;
            this.tasksButton.Click += (s, e) => SelectLeftTab(LeftPanel.Tasks, Guid.Empty, null, null);

            // Sort changes in the main content view are forwarded to the opened task's row
            // provider.
            this.mainContentControl.ContentDataView.SortChanged += MainContentDataViewOnSortChanged;
        }

        private void MainContentDataViewOnSortChanged(object sender, DataViewSortChangedEventArgs dataViewSortChangedEventArgs)
        {
            // The provider is copied to a local once, so the null check and the call use the same
            // instance. With no task opened, the sort change is not forwarded.
            var selectedLeftPanelRowProvider = this._selectedRowProvider;
            if(selectedLeftPanelRowProvider == null)
                return;

            selectedLeftPanelRowProvider.SetSortSettings(dataViewSortChangedEventArgs.SortColumn, dataViewSortChangedEventArgs.SortOrder);
            // RefreshDisplay reads the rows again so the new order appears.
            this.mainContentControl.ContentDataView.RefreshDisplay(true, true);
        }

        private void UpdateRecycleBinDataView()
        {
            // Runs only while the main content view takes its rows from the recycle bin, which is
            // checked by comparing the AcquireRows delegates. Delegates are equal when their
            // target and method match, so any other content is left alone.
            if (this.mainContentControl.ContentDataView.AcquireRows != ((LanbeVo.IDataRowProvider)RecycleBin.Instance).AcquireRows)
                return;
            this.mainContentControl.ContentDataView.MaxItemCount = RecycleBin.Instance.Count;
            this.mainContentControl.ContentDataView.RefreshDisplay(true);
        }

        private void UpdateTasksVisibility()
        {
            // While tasks remain, the button stays visible. At zero it is hidden, and if the tasks
            // panel is selected, the groups panel takes over so that no hidden panel stays active.
            var count = TasksDataRowProvider.Instance.Count;

            if (count > 0)
            {
                this.tasksButton.Visible = true;
                return;
            }

            this.tasksButton.Visible = false;
            if (this._selectedLeftPanel == LeftPanel.Tasks)
                SelectLeftTab(LeftPanel.Groups, Guid.Empty, null, null);
        }

        private void SetTasksResources()
        {
            this.tasksButton.Text = ResourceStrings.Get("MainForm.TasksTabCaption");
        }

        /// <summary>
        /// Updates the group members.
        /// </summary>
        private void UpdateGroupMembers(Guid groupId)
        {
            // The group id goes in the second list and the first list is empty. The group is then
            // looked up again and its members are shown in the embedded toolbox control.
            Groups.Instance.Update(new List<Guid>(), new List<Guid>(groupId.WrapInArray()));
            TorviviaGroup torviviaGroup = Groups.Instance.TryGetGroup(groupId);
            this.toolboxControl.UpdateMembers(torviviaGroup);
        }

        private void UpdateTaskImage()
        {
            // The badge counts tasks plus recycle bin items, capped at 100. For example, 30 tasks
            // and 80 bin items give 110, which becomes 100.
            var count = (TorviviaTasksCounts.TotalTasksCount + RecycleBin.Instance.Count).LimitTo(100);
            this.tasksButton.Image = Images32.DocTasks[count].Image;
            TaskbarIconHandler.Set(TaskbarIconHandler.Type.Task, count);
        }


        /// <summary>
        /// A null item is ignored. Otherwise the caption and 32-pixel image are set through
        /// InvokeAction.
        /// </summary>
        private void ShowItem([CanBeNull] INamedItem item)
        {
            if (item != null)
            {
                this.InvokeAction(() => ShowContentControl(item.Name, item.Image32(false).Image), false);
            }
        }

        internal void ShowTasksTab()
        {
            SelectLeftTab(LeftPanel.Tasks, Guid.Empty, null, null);
            // If a task provider was opened before, its read-only columns, branch and view type
            // are applied again to the main content view after the switch.
            var rowProvider = this._selectedRowProvider;
            if (rowProvider == null)
                return;

            this.mainContentControl.ContentDataView.ReadonlyColumns = rowProvider.ReadonlyColumns;
            this.mainContentControl.ContentDataView.BranchInfo = rowProvider.BranchInfo;
            this.mainContentControl.ContentDataView.ViewType = rowProvider.ViewType;
        }

        [CanBeNull]
        private IContentSource GetTasksSource(Guid skippedContentId)
        {
            // Passed to ShowData as the content source callback. It asks the opened task's
            // provider for a source that skips skippedContentId, and returns null when no task is
            // open.
            var rowProvider = this._selectedRowProvider;
            return rowProvider == null ? null : rowProvider.GetContentSource(skippedContentId);
        }

        private void OpenTask()
        {
            var rows = this.tasksDataView.SelectedRows<IDataRow>();
            // The assignment happens before the null check. Selecting zero rows, several rows, or
            // a row that is not a task provider therefore clears _selectedRowProvider, and later
            // sort changes and source requests do nothing.
            var rowProvider = this._selectedRowProvider = rows.SingleOrNothing() as ITorviviaDataRowProvider;
            if (rowProvider == null)
                return;

            this.mainContentControl.Context = MainContentControl.ContentContext.Task;
            // The count and row source are set before ShowData, so the view pages through the
            // task's rows with the task's own column and view settings.
            this.mainContentControl.ContentDataView.MaxItemCount = rowProvider.Count;
            this.mainContentControl.ContentDataView.AcquireRows = rowProvider.AcquireRows;
            this.mainContentControl.ContentDataView.ReadonlyColumns = rowProvider.ReadonlyColumns;
            this.mainContentControl.ContentDataView.BranchInfo = rowProvider.BranchInfo;
            this.mainContentControl.ContentDataView.ViewType = rowProvider.ViewType;

            // A provider without a toolbox item is shown with null, and ShowItem then leaves the
            // caption unchanged.
            var hasToolboxItem = rowProvider as IHasToolboxItem;
            var toolboxItem = hasToolboxItem == null ? null : hasToolboxItem.ToolboxItem;
            this.mainContentControl.ShowData(toolboxItem, GetTasksSource);
            ShowItem(toolboxItem);

            // Focus returns to the tasks list so keyboard navigation continues there.
            this.tasksDataView.Select();
            this.tasksDataView.Focus();
        }

        private void TasksDataViewSelectionChanged(object sender, EventArgs e)
        {
            IToolboxItem toolboxItem = null;
            var hasToolboxItem = this.tasksDataView.SelectedRows<IDataRow>().SingleOrNothing() as IHasToolboxItem;
            if (hasToolboxItem != null)
            {
                toolboxItem = hasToolboxItem.ToolboxItem;
            }
            // When there is not exactly one selected row carrying a toolbox item, the toolbox
            // falls back to the general Tasks entry.
            Program.MainForm.Toolbox.Show(toolboxItem ?? Tasks.Instance);
        }
        private void TasksDataViewMouseDoubleClick(object sender, MouseEventArgs e)
        {
            OpenTask();
        }
        private void TasksDataViewReSelectSelectedItem(object sender, EventArgs e)
        {
            // Running the selection handler again shows the toolbox item for a selection that has
            // not changed.
            this.TasksDataViewSelectionChanged(null, EventArgs.Empty);
        }
        private void TasksDataViewEnterKeyPressed(object sender, EventArgs e)
        {
            OpenTask();
        }
        void TasksDataViewSizeChanged(object sender, EventArgs eventArgs)
        {
            this.tasksDataView.RefreshDisplay(false);
        }

        /// <summary>
        /// Toolboxes the construct.
        /// </summary>
        private void ToolboxConstruct()
        {
            // A stored width is used only when it is greater than 290. Smaller or unset values
            // keep the designer width.
            if (TorviviaClientSettings.ToolboxEmbeddedWidth > 290)
                this.rightPanel.Width = TorviviaClientSettings.ToolboxEmbeddedWidth;

            // Toolbox wraps the embedded control first; SetToolboxState later switches it to the
            // window's control.
            this.Toolbox = new ToolboxWrapper(this.toolboxControl);
            this._toolboxWindow = new ToolboxWindow();
        }

        internal void SetToolboxState(ToolboxState toolboxState)
        {
            // The state is saved and applied to both toolbox controls, and then only one host
            // stays visible.
            TorviviaClientSettings.ToolboxState = toolboxState;
            this.toolboxControl.SetViewState(toolboxState);
            this._toolboxWindow.ToolboxControl.SetViewState(toolboxState);

            switch (toolboxState)
            {
                case ToolboxState.Embedded:
                    this.rightSplitter.Visible = true;
                    this.rightPanel.Visible = true;
                    this._toolboxWindow.Hide();

                    this.Toolbox.Switch(this.toolboxControl);
                    break;
                case ToolboxState.Docked:
                    this.rightSplitter.Visible = false;
                    this.rightPanel.Visible = false;
                    this._toolboxWindow.Show(this, toolboxState);

                    // In Docked state the wrapper switches only if the window actually became
                    // visible; otherwise it keeps the embedded control. StandAlone switches
                    // without that check.
                    if (this._toolboxWindow.Visible)
                        this.Toolbox.Switch(this._toolboxWindow.ToolboxControl);
                    break;
                case ToolboxState.StandAlone:
                    this.rightSplitter.Visible = false;
                    this.rightPanel.Visible = false;
                    this._toolboxWindow.Show(this, toolboxState);

                    this.Toolbox.Switch(this._toolboxWindow.ToolboxControl);
                    break;

            }
        }

        void MainFormLocationChanged(object sender, EventArgs e)
        {
            // Move and resize events can fire before ToolboxConstruct creates the window, which is
            // why the null check is needed. After that, the window follows the form and the window
            // properties are saved.
            if (this._toolboxWindow == null)
                return;

            this._toolboxWindow.UpdateLocationAndSize();
            SaveWindowProps();
        }
        void MainFormSizeChanged(object sender, EventArgs e)
        {
            if (this._toolboxWindow == null)
                return;

            this._toolboxWindow.UpdateLocationAndSize();
            SaveWindowProps();
        }

        /// <summary>
        /// Sets all user menu items to the resource values for the active user caption.
        /// </summary>
        private void SetUserMenuResources()
        {
            var user = Contacts.Me;

            this.userMenuBtn.Font = new Font(this.Font.Name, 16);
            this.userMenuBtn.ForeColor = Color.White;
            this.userMenuBtn.Image = user.Image48().Image;
            // Ampersands are doubled because WinForms treats a single one in control text as a
            // mnemonic marker.
            this.userMenuBtn.Text = user.Name.Replace("&", "&&");


            // One font instance is shared by all the menu items below.
            var font = new Font(this.Font.Name, 8.25F);

            this.openTrayMenuItem.Image = Images16.Torvivia.Image;
            this.openTrayMenuItem.Font = font;
            this.openTrayMenuItem.Text = ResourceStrings.Get("NotifyIcon.MenuItemOpen");

            // Each state item has a twin in the tray menu. The chained assignments keep the image,
            // font and text of both menus the same.
            this.userBusyMenuItem.Image = this.busyTrayMenuItem.Image = Images16.Busy.Image;
            this.userBusyMenuItem.Font = this.busyTrayMenuItem.Font = font;
            this.userBusyMenuItem.Text = this.busyTrayMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemBusy");

            this.userLogoffMenuItem.Image = this.logOffTrayMenuItem.Image = Images16.Away.Image;
            this.userLogoffMenuItem.Font = this.logOffTrayMenuItem.Font = font;
            this.userLogoffMenuItem.Text = this.logOffTrayMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemLogoff");

            this.userOnlineMenuItem.Image = this.onlineTrayMenuItem.Image = Images16.Online.Image;
            this.userOnlineMenuItem.Font = this.onlineTrayMenuItem.Font = font;
            this.userOnlineMenuItem.Text = this.onlineTrayMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemOnline");

            this.userProfileMenuItem.Image = user.Image16().Image;
            this.userProfileMenuItem.Font = font;
            this.userProfileMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemProfile") + ' ' + user.Name.Replace("&", "&&");

            this.settingsMenuItem.Image = Images16.Settings.Image;
            this.settingsMenuItem.Font = font;
            this.settingsMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemSettings");

            this.helpMenuItem.Image = Images16.Help.Image;
            this.helpMenuItem.Font = font;
            this.helpMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemHelp");

            this.firstHelpMenuItem.Font = font;
            this.firstHelpMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemFirstHelp");

            this.videosMenuItem.Font = font;
            this.videosMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemVideos");

            this.faqMenuItem.Font = font;
            this.faqMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemFAQ");

            this.supportMenuItem.Font = font;
            this.supportMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemSupport");

            this.activatePrinterInstallMessage.Font = font;
            this.activatePrinterInstallMessage.Text = ResourceStrings.Get("MainForm.MenuItemActivatePrinterInstallMessage");

            this.restartPrinterService.Font = font;
            this.restartPrinterService.Text = ResourceStrings.Get("MainForm.MenuItemRestartPrinter");

            this.openLogFolderMenuItem.Font = font;
            this.openLogFolderMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemOpenLogFolder");

            this.mainSupportMenuItem.Font = font;
            this.mainSupportMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemMainSupport");

            this.smartGuideItem.Font = font;
            this.smartGuideItem.Text = ResourceStrings.Get("MainForm.MenuItemManual");

            this.repairToolMenuItem.Font = font;
            this.repairToolMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemRepairTool");

            this.supportToolsMenuItem.Font = font;
            this.supportToolsMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemTools");

            // Auto login and auto start get only their text here; their font is set together with
            // the dev mode item below.
            this.autoLoginMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemAutoLogin");
            this.autoStartMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemAutoStart");

            this.devModeMenuItem.Font = this.autoLoginMenuItem.Font = this.autoStartMenuItem.Font = font;
            this.devModeMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemDevModus");
        }

        #region MyProfile

        void UserProfileMenuItemClick(object sender, EventArgs e)
        {
            this.Toolbox.Show(Contacts.Me);
        }

        #endregion

        #region Logoff... and Cancel

        void UserLogoffMenuItemClick(object sender, EventArgs e)
        {
            SetUserState(UserState.LoggedOff);
        }

        #endregion

        #region Status...

        void UserOnlineMenuItemClick(object sender, EventArgs e)
        {
            SetUserState(UserState.Online);
        }
        void UserBusyMenuItemClick(object sender, EventArgs e)
        {
            SetUserState(UserState.Busy);
        }

        private void SetUserState(UserState state)
        {
            // Logging off first requires DoClose to return true. If it returns false, no state is
            // sent to the service.
            if ((state == UserState.LoggedOff) && !DoClose())
                return;

            SetUserStateResponse response = ServiceClient.TorviviaServiceClient.SetUserState(new SetUserStateArg { State = state });
            if (response.Result == SetUserStateResult.Successfully)
            {
                // After a successful call, the local contact state is updated only while the app
                // is not ending.
                if (!this._endApp)
                {
                    Contacts.UpdateUserState(LogonDialog.AuthenticatedUserId, state);
                }
            }
            else
            {
                // On failure, the result and the form name are logged and an error box is shown.
                // The local state stays unchanged.
                new LogMessage(String.Format("Error: setting user state resulted '{0}' in '{1}'.", response.Result, this.Name));
                TorviviaMessageBox.ShowError(this, "MainForm.ErrorSettingState");
            }
        }

        private void UserStateChanged(UserState newState)
        {
            // The item for the previous state is enabled again before the new one is disabled, so
            // in both menus only the current state's item is greyed out. Both dictionaries need an
            // entry for every state that can arrive.
            this._disabledUserMenuItem.Enabled = true;
            this._disabledTrayMenuItem.Enabled = true;

            this._disabledUserMenuItem = this._userStateMenu[newState];
            this._disabledTrayMenuItem = this._userStateTrayMenu[newState];

            this._disabledUserMenuItem.Enabled = false;
            this._disabledTrayMenuItem.Enabled = false;

            // The user button image is read again from Contacts.Me after the change.
            this.userMenuBtn.Image = Contacts.Me.Image48().Image;
        }


        #endregion

        #region Settings Tab Event/Delegate Area Boilerplate

        void SettingsMenuItemClick(object sender, EventArgs e)
        {
            this.Toolbox.Show(CSettings.Instance);
        }

        #endregion

        #region Help Tab Event/Delegate Area Boilerplate

        private void FirstHelpMenuItemClick(object sender, EventArgs e)
        {
            var welcomeForm = new WelcomeDialog(false);
            welcomeForm.Show(this);
        }


        void VideosMenuItemClick(object sender, EventArgs e)
        {
            Tools.CheckAndOpenUrl(ResourceStrings.Get("HelpUrl.Videos"));
        }

        void FAQMenuItemClick(object sender, EventArgs e)
        {
            Tools.CheckAndOpenUrl(ResourceStrings.Get("HelpUrl.FAQ"));
        }
        void SupportMenuItemClick(object sender, EventArgs e)
        {
            Tools.CheckAndOpenUrl(ResourceStrings.Get("HelpUrl.Support"));
        }

        #endregion

        #region Special Tab Event/Delegate Area Boilerplate

        void ActivatePrinterInstallMessage(object sender, EventArgs e)
        {
            TorviviaClientSettings.SuppressPrinterSetup = false;
            TorviviaMessageBox.ShowInfo("MainForm.ActivatePrinterInstall", MessageBoxIcon.Asterisk);
        }

        void OnRestartPrinterService(object sender, EventArgs e)
        {
            // Printer settings are initialised before the printer service is restarted.
            Torvivia.WindowsClient.Program.InitPrinterSettings();
            Program.MainForm.RestartPrinterService();
        }

        void SupportToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Log folders are named after the current year and month in yyyy-MM form, using
                // the invariant culture so the name does not depend on the user's locale.
                string logFolder = Path.Combine(TorviviaClientSettings.LogsPath, DateTime.Now.ToString(@"yyyy-MM", CultureInfo.InvariantCulture));
                // Quotes are removed from the path before it is wrapped in quotes, so explorer's
                // /select argument stays a single quoted path.
                Process.Start("explorer.exe", "/select, \"" + logFolder.Replace("\"", string.Empty) + "\"");
            }
            catch (Exception exception)
            {
                // Every failure is swallowed except ThreadAbortException, which is rethrown.
                if (exception is System.Threading.ThreadAbortException)
                    throw;
            }
        }

        void SmartGuideItemClick(object sender, EventArgs e)
        {
            Tools.ShowHelp();
        }

        void AutoLoginMenuItemClick(object sender, EventArgs e)
        {
            // One chained assignment flips the setting and copies the new value into the check
            // mark.
            TorviviaClientSettings.AutoLogin = this.autoLoginMenuItem.Checked = !TorviviaClientSettings.AutoLogin;
        }

        void MainFormHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Tools.ShowHelp();
        }

        void AutoStartMenuItemClick(object sender, EventArgs e)
        {
            // Autostart is toggled against the value from GetAutostartIsActivce, not against the
            // menu check mark.
            SetAutostart(!GetAutostartIsActivce());
        }

        void RepairModeMenuItemClick(object sender, EventArgs e)
        {

            // After repair mode is flipped, the toolbox reloads its content.
            TorviviaClientSettings.RepairMode = this.repairToolMenuItem.Checked = !TorviviaClientSettings.RepairMode;
            Toolbox.ReloadContent(null, false);
        }

        void DevModeMenuItemClick(object sender, EventArgs e)
        {
            TorviviaClientSettings.DevMode = this.devModeMenuItem.Checked = !TorviviaClientSettings.DevMode;
            Toolbox.ReloadContent(null, false);
        }

        #endregion

        private void InstallSearchHotKey(object sender, EventArgs e)
        {
            HotKey hotKey = UserSettings.SearchHotKey;
            HotKeyModifier modifier = UserSettings.SearchHotKeyModifier;
            // Unsuitable key combinations are skipped. The installed flag and the press handler
            // are set only after AddHotKey succeeds under the name TorviviaSearch.
            if (HotKeyTool.GetSuitability(hotKey, modifier) == Suitability.NotSuitable)
                return;

            var hotKeyContainer = new HotKeyContainer(this);
            if (!hotKeyContainer.AddHotKey(hotKey, modifier, "TorviviaSearch"))
                return;

            UserSettings.SearchHotKeyInstalled = true;
            hotKeyContainer.HotKeyPressed += ExHotKeyPressed;
        }
    }
}
