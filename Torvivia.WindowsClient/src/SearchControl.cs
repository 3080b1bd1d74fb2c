/*
 * Hosts either a simple search box or an extended condition editor in the top panel of a
 * horizontal split container, with a list of saved search queries and recently used search terms
 * in the bottom panel. Initialize clears that top panel, disposes any previous condition control,
 * loads the searchable property definitions from the service and builds the control for the chosen
 * mode. Both modes end in ShowSearchResults, which stores the condition in CurrentCondition and
 * raises Search. The list pulls its rows from GetTermsQueries: the group's cached queries, then
 * the recent terms, which live in one static list shared by every instance and capped at ten.
 * Double-click or Enter opens a search tab for the selected row, and deleting removes queries
 * through the service and terms from the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torvivia.ClientExceptions;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using LanbeVo;
using LorvoMex;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Search control for simple and extended search.
    /// </summary>
    sealed class SearchControl: UserControl
    {
        #region Fields

        /// <summary>
        /// Result view handed in by the constructor; ViewType reads and writes its view type and
        /// stores it in the client settings.
        /// </summary>
        private readonly TorviviaContentDataView _dataView;

        /// <summary>
        /// The control now in Panel1, either the simple or the extended one. It is null before
        /// Initialize and after DisposeRootConditionControl, and SearchCondition reads it without a
        /// null check.
        /// </summary>
        private IRootConditionControl _rootConditionControl;

        /// <summary>
        /// Set only by InitSimpleSearchControl and not reset when extended mode is built.
        /// GetTermsQueries and SelectTermQuery test it against null to decide whether recent terms
        /// are listed and whether a selection opens a tab.
        /// </summary>
        private SimpleSearchControl _simpleSearchControl;

        /// <summary>
        /// Last height applied to the splitter, so the layout handler changes SplitterDistance only
        /// when the condition control's height really changes.
        /// </summary>
        private int _rootConditionHeight;

        /// <summary>
        /// True while the simple control is active; SearchText returns a term only in this mode.
        /// </summary>
        private bool _simpleSearch;

        /// <summary>
        /// Maximum number of saved search terms.
        /// </summary>
        private const int MaxSavedSearchTerms = 10;

        /// <summary>
        /// Saved last used terms.
        /// </summary>
        private static readonly List<string> LastUsedSearchTerms = new List<string>(MaxSavedSearchTerms);

        /// <summary>
        /// Condition captured by ShowSearchResults. Unlike SearchCondition, it does not change
        /// while the user goes on editing.
        /// </summary>
        public Condition CurrentCondition;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the search condition.
        /// </summary>
        public Condition SearchCondition { get { return _rootConditionControl.ToCondition(true); } }

        /// <summary>
        /// Returns the simple control's term in simple mode, otherwise string.Empty.
        /// </summary>
        public string SearchText
        {
            get
            {
                return _simpleSearch && _simpleSearchControl != null ? _simpleSearchControl.SearchTerm : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the view type of the search results.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(DataViewType.Details)]
        [Browsable(false)]
        public DataViewType ViewType
        {
            // The cast depends on a conversion from TorviviaContentDataViewType to DataViewType.
            get { return (DataViewType)_dataView.ViewType; }
            set
            {
                // The chained assignment gives one new view type to both the data view and the
                // persisted setting, so the next SearchControl starts with it. The second argument
                // is true only for Icon view.
                _dataView.ViewType = TorviviaClientSettings.SearchDataViewType =
                    new TorviviaContentDataViewType(value, value == DataViewType.Icon);
            }
        }

        /// <summary>
        /// Gets the group id.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Guid GroupId { get; private set; }

        /// <summary>
        /// Gets the branch columns of the search results.
        /// </summary>
        public BranchColumns BranchColumns { get { return _dataView.BranchColumns; } }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when searching.
        /// </summary>
        public event EventHandler Search;

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first, because InitMenuStrip reads searchTermsQueries and
        /// contextMenuStrip, which it creates.
        /// </summary>
        public SearchControl(TorviviaContentDataView dataView)
        {
            InitializeComponent();

            _dataView = dataView;
            // Restores the view type saved by the last ViewType assignment.
            _dataView.ViewType = TorviviaClientSettings.SearchDataViewType;
            InitMenuStrip();
        }

        #endregion


        #region Methods

        #region (private) SearchControlLoad
        /// <summary>
        /// MaxItemCount starts at 1. GetTermsQueries replaces it with the real row count on every
        /// fetch, once AcquireRows points to it.
        /// </summary>
        private void SearchControlLoad(object sender, EventArgs e)
        {
            searchTermsQueries.MaxItemCount = 1;
            searchTermsQueries.AcquireRows = GetTermsQueries;
            searchTermsQueries.RefreshDisplay(false, false);

            // Dispose removes this handler again.
            Cache.SearchQueries.SearchQueriesChanged += OnSearchQueriesChanged;
        }

        /// <summary>
        /// Ignores changes to other groups' queries; for this group it refreshes the list through
        /// InvokeAction.
        /// </summary>
        private void OnSearchQueriesChanged(Guid groupId)
        {
            if (GroupId != groupId)
                return;

            this.InvokeAction(() =>
            {
                searchTermsQueries.RefreshDisplay(true);
            }, false);
        }
        #endregion

        #region (public) SetResourceStrings

        /// <summary>
        /// Sets the resource strings.
        /// </summary>
        public void SetResourceStrings()
        {
            // Replaces the designer's fixed menu text with the localized one and passes the call
            // on to the condition control, if there is one.
            deleteSearchQueryMenuItem.Text = ResourceStrings.Get("MenuItem.Delete");

            if (_rootConditionControl != null)
                _rootConditionControl.SetResourceStrings();
        }

        #endregion

        #region (public) GetContentIds
        /// <summary>
        /// Gets the content ids to the current search result.
        /// </summary>
        /// <returns>The content ids to the current search result.</returns>
        public ContentId[] GetContentIds()
        {
            // A failed call or an empty id set both give the shared empty array, never null.
            var resp = ServiceClient.GetSearchResultContentIds(null);

            if (resp.Result != GetSearchResultContentIdsResult.Successfully || !resp.ContentIds.HasValues())
                return Empty<ContentId>.Array;

            return resp.ContentIds.Select(id => id.ToContentId()).ToArray();
        }
        #endregion

        #region (internal) Initialize

        /// <summary>
        /// Initializes this control.
        /// </summary>
        /// <param name="groupId">The group id.</param>
        /// <param name="searchContext">Indicates whether to show the condition and search results as
        /// one of the tab pages of the workspace.</param>
        /// <param name="searchCondition">Search condition, if extended search is being initialized.</param>
        /// <param name="searchTerm">Search term, if this is simple search.</param>
        internal void Initialize(Guid groupId, bool searchContext, Condition searchCondition = null, string searchTerm = null)
        {
            // The mode depends only on searchCondition: null means simple search, even when
            // searchTerm is null too.
            bool simple = searchCondition == null;

            // Takes the old condition control out of Panel1 before it is disposed below.
            searchConditionResultSplitContainer.Panel1.Controls.Clear();

            GroupId = groupId;

            if (searchContext)
            {
                // Only with a search context: reloads the data view for the group's branch and
                // reapplies the saved view type, which also writes it back to the settings.
                _dataView.RefreshDisplay(new BranchInfo(new BranchId(groupId)), true);
                ViewType = (DataViewType)TorviviaClientSettings.SearchDataViewType;
            }

            // Unhooks and disposes the old control before the new one is built, so its handlers no
            // longer reach this control.
            if (_rootConditionControl != null)
                DisposeRootConditionControl();

            // Example: Initialize(g, true) with no term calls InitSimpleSearchControl(g, null,
            // true) and loads the fields on a task. With a term given, the fields are loaded
            // before the method returns.
            if (simple)
                InitSimpleSearchControl(groupId, searchTerm, searchTerm == null);
            else
                InitSearchControl(groupId, searchCondition);

            // Refreshes the list so that it shows the new group's saved queries.
            searchTermsQueries.RefreshDisplay(true, false);
        }
        #endregion

        #region (private) GetSearchProperties
        /// <summary>
        /// Gets the property definitions. In case of searching over the whole tree,
        /// all content properties are used.
        /// </summary>
        private static GetPropertyDefinitionsResponse GetSearchProperties(Guid groupId)
        {
            // An empty group id builds a filter without GroupIds, so searchable content properties
            // of every group come back; any other id limits them to that group. Callers check
            // Result themselves.
            var retVal = ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(new GetPropertyDefinitionsArg
            {
                Filter = groupId.IsEmpty() ?
                new GetPropertyDefinitionsFilter
                {
                    ContentTypeFilter = ContentType.Content,
                    SourceFilter = PropDefSourceType.All,
                    TypeFilter = PropDefType.All,
                    SearchableFilter = true
                }
                : new GetPropertyDefinitionsFilter
                {
                    ContentTypeFilter = ContentType.Content,
                    GroupIds = groupId.WrapInArray(),
                    SourceFilter = PropDefSourceType.All,
                    TypeFilter = PropDefType.All,
                    SearchableFilter = true
                }
            });

            return retVal;
        }
        #endregion

        #region (private) InitSimpleSearchControl
        /// <summary>
        /// Initializes the simple search mode.
        /// </summary>
        private void InitSimpleSearchControl(Guid groupId, string searchTerm, bool async = false)
        {
            _simpleSearch = true;

            // On each search the results are shown first. The term is added to the recent list
            // only if the control reports ValidCondition, so an invalid entry still raises Search
            // but is not remembered.
            _simpleSearchControl = new SimpleSearchControl(searchConditionResultSplitContainer.Panel1.Width,
                searchTerm, (s, e) =>
                {
                    ShowSearchResults();
                    if(_simpleSearchControl != null && _simpleSearchControl.ValidCondition)
                        AddSearchTerm(_simpleSearchControl.SearchTerm);
                }, groupId)
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };

            // With async set, Tools.StartTask runs the service call, so this method does not wait
            // for the field definitions.
            if(async)
            {
                Tools.StartTask(() =>
                {
                    SetSimpleSearchPropDefs(groupId);
                }, true, this);
            } else
            {
                SetSimpleSearchPropDefs(groupId);
            }


            ConditionControlBase rootConditionControl;
            // The same control is needed as ConditionControlBase for InitRootConditionControl and
            // as IRootConditionControl in the field.
            ObjectTool.Set(out rootConditionControl,
                out _rootConditionControl, _simpleSearchControl);

            // The splitter is fixed in simple mode; extended mode lets the user move it.
            searchConditionResultSplitContainer.IsSplitterFixed = true;
            InitRootConditionControl(rootConditionControl);
        }

        /// <summary>
        /// On failure the simple control keeps whatever field definitions it had, and an error is
        /// shown; the control itself stays in use.
        /// </summary>
        private void SetSimpleSearchPropDefs(Guid groupId)
        {
            GetPropertyDefinitionsResponse resp = GetSearchProperties(groupId);

            if (resp.Result == GetPropertyDefinitionsResult.Successfully)
            {
                _simpleSearchControl.FieldDefinitions = resp.Definitions;
            }
            else
            {
                new LogMessage("Error getting property definitions for search: " + resp.Result);
                TorviviaMessageBox.ShowError("Error.ErrorGettingFields", true);
            }
        }
        #endregion

        #region (private) InitSearchControl
        /// <summary>
        /// Initializes the extended search mode.
        /// </summary>
        private void InitSearchControl(Guid groupId, Condition searchCondition)
        {
            // The button is created here and handed to RootConditionControl. Its Localize delegate
            // lets its text be set again when the language changes.
            LocalizableFlatButton searchButton = new LocalizableFlatButton
            {
                Image = Images16.SearchBoxSearch.Image,
                ImageAlign = ContentAlignment.MiddleLeft,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink
            };

            searchButton.Localize = delegate
            {
                searchButton.Text = ResourceStrings.Get("Search.SearchButtonText");
            };

            searchButton.Click += delegate
            {
                ShowSearchResults();
            };

            // Sets the text once now, so the auto-sized button has its caption before layout.
            searchButton.Localize();

            _simpleSearch = false;

            // If this fails the method returns after the old control was disposed, so Panel1 stays
            // empty and _rootConditionControl stays null.
            GetPropertyDefinitionsResponse resp = GetSearchProperties(groupId);

            if (resp.Result != GetPropertyDefinitionsResult.Successfully)
            {
                new LogMessage("Error getting property definitions for search: " + resp.Result);
                TorviviaMessageBox.ShowError("Error.ErrorGettingFields", true);
                return;
            }

            ConditionControlBase rootConditionControl;
            ObjectTool.Set(out rootConditionControl,
                out _rootConditionControl, new RootConditionControl(searchConditionResultSplitContainer.Panel1.Width,
                resp.Definitions, groupId.IsEmpty() ? ContentType.Content : ContentType.Content,
                searchCondition, searchButton, true, groupId)
                {
                    Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
                });

            // Unlike simple mode, the user may resize the condition area.
            searchConditionResultSplitContainer.IsSplitterFixed = false;

            InitRootConditionControl(rootConditionControl);

            // Shows the SearchView in the toolbox unless this is a whole-tree search while the
            // members tab is showing. OnRootConditionControlClick uses the same rule.
            if (groupId.IsNotEmpty() || !Program.MainForm.Toolbox.ShowsMembersTab)
            {
                Program.MainForm.Toolbox.Show(new SearchView(this), null, true);
            }
        }
        #endregion

        #region (private) InitRootConditionControl
        /// <summary>
        /// Handles the root condition control.
        /// </summary>
        private void InitRootConditionControl(ConditionControlBase rootConditionControl)
        {
            // Adding the control to components means this control's Dispose also disposes it. Both
            // Click and ShowToolboxItem lead to OnRootConditionControlClick.
            components.Add(rootConditionControl);
            rootConditionControl.Click += OnRootConditionControlClick;
            _rootConditionControl.ShowToolboxItem += OnRootConditionControlClick;
            searchConditionResultSplitContainer.Panel1.Controls.Add(rootConditionControl);

            _rootConditionHeight = rootConditionControl.Height;
            // SplitterDistance is set again after Panel1MinSize, so the splitter ends at the
            // control's height once the minimum is in place.
            searchConditionResultSplitContainer.SplitterDistance = _rootConditionHeight;
            searchConditionResultSplitContainer.Panel1MinSize = _rootConditionHeight;
            searchConditionResultSplitContainer.SplitterDistance = _rootConditionHeight;


            // The layout handler follows later height changes. The Paint handler runs once and
            // then removes itself.
            rootConditionControl.Layout += RootConditionControlLayout;
            rootConditionControl.Paint += SetFocus;
        }

        private void RootConditionControlLayout(object sender, LayoutEventArgs e)
        {
            // Example: if a new row makes the control grow from 60 to 90 pixels, both the field
            // and SplitterDistance become 90. An unchanged height does nothing.
            if (_rootConditionHeight != _rootConditionControl.Height)
            {
                searchConditionResultSplitContainer.SplitterDistance = _rootConditionHeight = _rootConditionControl.Height;
            }
        }
        #endregion

        #region (private) DisposeRootConditionControl
        /// <summary>
        /// Disposes the root condition control.
        /// </summary>
        private void DisposeRootConditionControl()
        {
            // Reverses InitRootConditionControl: it removes the control from components so the
            // container does not dispose it again, detaches every handler, then disposes it and
            // clears the field.
            if (_rootConditionControl == null)
                return;

            components.Remove(_rootConditionControl);
            _rootConditionControl.Click -= OnRootConditionControlClick;
            _rootConditionControl.ShowToolboxItem -= OnRootConditionControlClick;
            _rootConditionControl.Layout -= RootConditionControlLayout;
            _rootConditionControl.Paint -= SetFocus;
            _rootConditionControl.Dispose();
            _rootConditionControl = null;
        }
        #endregion

        #region (private) OnRootConditionControlClick
        /// <summary>
        /// Called when root condition control is clicked.
        /// </summary>
        private void OnRootConditionControlClick(object s, EventArgs e)
        {
            // A whole-tree search while the members tab is showing leaves the toolbox alone.
            // Otherwise a SearchView is shown, unless the toolbox already shows content with the
            // same Id.
            if (GroupId.IsEmpty() && Program.MainForm.Toolbox.ShowsMembersTab)
                return;

            var search = new SearchView(this);

            if (search.Id != Program.MainForm.Toolbox.ContentId)
                Program.MainForm.Toolbox.Show(search, null, true);
        }
        #endregion

        #region (private) SetFocus
        /// <summary>
        /// Sets the focus to the root condition control.
        /// </summary>
        private static void SetFocus(object sender, EventArgs e)
        {
            // Static handler; the cast requires a sender that implements IRootConditionControl,
            // which holds because it is attached only to root condition controls.
            IRootConditionControl control = (IRootConditionControl) sender;
            // Unsubscribes on the first paint, so focus is set only once per control.
            control.Paint -= SetFocus;
            control.SetFocus();
        }
        #endregion

        #region (internal) ShowSearchResults
        /// <summary>
        /// Shows the search results.
        /// </summary>
        internal void ShowSearchResults()
        {
            // CurrentCondition is set before Search is raised, so handlers that read it get the
            // new condition.
            CurrentCondition = SearchCondition;
            searchTermsQueries.RefreshDisplay(true, false);
            Search.InvokeEvent(this);
        }
        #endregion

        #region (internal) EditDetailsView
        /// <summary>
        /// Edits the details view.
        /// </summary>
        internal void EditDetailsView()
        {
            // Opens the data view's branch columns in the toolbox for editing.
            Program.MainForm.Toolbox.Show(_dataView.BranchColumns, null, true);
        }
        #endregion

        #region (private) GetTermsQueries

        /// <summary>
        /// Paging callback for the list. It returns the group's saved queries (ForGroupMembers
        /// false before true, then by name), then the recent terms, newest first. Example: 3
        /// queries and 4 terms with index 5 and count 10 give the last two terms, and MaxItemCount
        /// becomes 7.
        /// </summary>
        private IDataRow[] GetTermsQueries(int index, int count)
        {
            List<IDataRow> set = new List<IDataRow>(32);

            // An empty group id, a whole-tree search, lists no saved queries.
            if (GroupId.IsNotEmpty())
            {
                var queries = Cache.SearchQueries.Get(GroupId);
                if (queries.Length > 0)
                    set.AddRange(queries.OrderBy(s => s.ForGroupMembers).ThenBy(s => s.Name));
            }

            // Recent terms appear only once a simple search control has been created.
            if (_simpleSearchControl != null && LastUsedSearchTerms.Count > 0)
                set.AddRange(LastUsedSearchTerms.Select(term => new SearchTermDataRow(term)));

            searchTermsQueries.MaxItemCount = set.Count;
            return set.Skip(index).Take(count).ToArray();
        }

        /// <summary>
        /// List row for a recent term: fixed search icon, no column text, no pages and no row
        /// events. Each construction draws a new Guid, so the same term gets a different row id on
        /// every fetch.
        /// </summary>
        private class SearchTermDataRow : ISearchDataRow
        {
            public readonly string Term;

            public IRowId RowId { get; private set; }
            public int NumberOfPages { get { return 0; } }
            public Image GetImage(DataViewFormatProvider formatProvider, DataViewType viewType = DataViewType.Icon, int pageIndex = 0)
            {
                return Images16.SearchBoxSearch.Image;
            }

            public string RowName { get; private set; }

            public string GetColumnText(DataViewFormatProvider formatProvider, DataViewColumn column)
            {
                return string.Empty;
            }

            public RowEventsContainer RowEvents { get { return null; } }

            public SearchTermDataRow(string searchTerm)
            {
                Term = RowName = searchTerm;
                RowId = new DataViewRowId(Guid.NewGuid());
            }
        }
        #endregion

        #region (private) SearchTermsQueriesMouseDoubleClick
        /// <summary>
        /// Only a left double-click opens the selection.
        /// </summary>
        private void SearchTermsQueriesMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                SelectTermQuery();
        }
        #endregion

        #region (private) SearchTermsQueriesEnterKeyPressed
        private void SearchTermsQueriesEnterKeyPressed(object sender, EventArgs e)
        {
            SelectTermQuery();
        }
        #endregion

        #region (private) SelectTermQuery
        /// <summary>
        /// Does nothing if no simple control was ever created. It acts only when exactly one row is
        /// selected: a term opens a search tab for this group with that term, and a saved query
        /// opens its own tab. Other row types are ignored.
        /// </summary>
        private void SelectTermQuery()
        {
            if (_simpleSearchControl == null)
            {
                return;
            }

            ISearchDataRow row;

            if (searchTermsQueries.SelectedRows<ISearchDataRow>().TryGetSingle(out row))
            {
                if (row is SearchTermDataRow)
                {
                    Program.MainForm.ShowSearchTab(GroupId, ((SearchTermDataRow)row).Term);
                }
                else
                {
                    TorviviaSearchQuery query = row as TorviviaSearchQuery;
                    if (query != null)
                        Program.MainForm.ShowSearchTab(query);
                }
            }
        }
        #endregion

        #region (private) DeleteSearchQueryMenuItemClick
        /// <summary>
        /// The context menu deletes without asking, while the Delete key passes true and asks
        /// first.
        /// </summary>
        private void DeleteSearchQueryMenuItemClick(object sender, EventArgs e)
        {
            DeleteQuery();
        }
        #endregion

        #region (private) DeleteQuery
        /// <summary>
        /// The question defaults to No. Queries are deleted one at a time through the service; each
        /// success reports SearchQueryDeleted, and each failure is logged and shown while the rest
        /// go on. Selected terms are removed from the static list, and the list is refreshed at the
        /// end.
        /// </summary>
        private void DeleteQuery(bool deleteDialog = false)
        {
            ISearchDataRow[] rows = searchTermsQueries.SelectedRows<ISearchDataRow>();
            if (rows.Length > 0)
            {
                if (deleteDialog)
                {
                    if (TorviviaMessageBox.ShowQuestion("Message.Caption.DeleteFinallySearchQuery",
                        MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2)
                            != DialogResult.Yes)
                        return;
                }

                foreach (var query in rows.OfType<TorviviaSearchQuery>())
                {
                    Guid id = query.Id;
                    DeleteSearchQueryResponse resp = ServiceClient.TorviviaServiceClient.DeleteSearchQuery(
                        new DeleteSearchQueryArg { SearchQueryId = id });

                    if (resp.Result == DeleteSearchQueryResult.Successfully)
                    {
                        ContentEventHolder.InvokeSearchQueryDeleted(GroupId, id);
                    }
                    else
                    {
                        new LogMessage("Error deleting search query: " + resp.Result);
                        TorviviaMessageBox.ShowError("Error.ErrorDeletingQuery", true);
                    }
                }

                foreach (var query in rows.OfType<SearchTermDataRow>())
                {
                    RemoveSearchTerm(query.Term);
                }

                searchTermsQueries.RefreshDisplay(true);
            }
        }
        #endregion

        #region (private) AddSearchTerm
        /// <summary>
        /// Moves the term to the front, or inserts it there, then trims the list to ten. Example:
        /// ten terms plus a new "x" make eleven, and RemoveRange(10, 1) drops the oldest; searching
        /// an existing "b" again only moves it to the front. Matching uses string equality, so case
        /// matters.
        /// </summary>
        private void AddSearchTerm(string searchTerm)
        {
            LastUsedSearchTerms.Remove(searchTerm);
            LastUsedSearchTerms.Insert(0, searchTerm);
            if (LastUsedSearchTerms.Count > MaxSavedSearchTerms)
                LastUsedSearchTerms.RemoveRange(MaxSavedSearchTerms, LastUsedSearchTerms.Count - MaxSavedSearchTerms);

            searchTermsQueries.RefreshDisplay(true);
        }

        /// <summary>
        /// Removing a term that is not in the list changes nothing, but the list is still
        /// refreshed.
        /// </summary>
        private void RemoveSearchTerm(string term)
        {
            LastUsedSearchTerms.Remove(term);
            searchTermsQueries.RefreshDisplay(true);
        }
        #endregion

        #region (private) InitMenuStrip
        /// <summary>
        /// The menu holds the delete item only when list rows are selected; otherwise it is left
        /// empty and hidden.
        /// </summary>
        private void InitMenuStrip()
        {
            contextMenuStrip.Items.Clear();

            // queries.
            if (searchTermsQueries.SelectedRows<ISearchDataRow>().Length > 0)
            {
                contextMenuStrip.Items.Add(deleteSearchQueryMenuItem);
                return;
            }

            contextMenuStrip.Visible = false;
        }
        #endregion

        #region (private) SearchDataViewSelectionChanged
        /// <summary>
        /// Rebuilds the context menu whenever the list selection changes.
        /// </summary>
        private void SearchDataViewSelectionChanged(object sender, DataViewSelectionChangedEventArgs dataViewSelectionChangedEventArgs)
        {
            InitMenuStrip();
        }
        #endregion

        #region (private) SearchTermsQueriesDeleteKeyPressed
        /// <summary>
        /// The Delete key deletes after a confirmation.
        /// </summary>
        private void SearchTermsQueriesDeleteKeyPressed(object sender, EventArgs e)
        {
            DeleteQuery(true);
        }
        #endregion

        #endregion

        #region Designer

        /// <summary>
        /// Designer container. It also owns the context menu and every condition control added in
        /// InitRootConditionControl.
        /// </summary>
        private IContainer components;
        private SplitContainer searchConditionResultSplitContainer;
        private LanbeVo.DataView searchTermsQueries;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem deleteSearchQueryMenuItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Removes the cache handler added in SearchControlLoad, so the cache no longer holds a
            // reference to this control.
            if (disposing)
                Cache.SearchQueries.SearchQueriesChanged -= OnSearchQueriesChanged;
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panel1 is fixed, so when the control is resized the extra height goes to the list, which
        /// keeps at least 200 pixels. AcquireRows stays null until SearchControlLoad assigns
        /// GetTermsQueries.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            searchConditionResultSplitContainer = new SplitContainer();
            searchTermsQueries = new LanbeVo.DataView();
            contextMenuStrip = new ContextMenuStrip(components);
            deleteSearchQueryMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)searchConditionResultSplitContainer).BeginInit();
            searchConditionResultSplitContainer.Panel2.SuspendLayout();
            searchConditionResultSplitContainer.SuspendLayout();
            contextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // searchConditionResultSplitContainer
            // 
            searchConditionResultSplitContainer.BackColor = Color.FromArgb(240, 240, 240);
            searchConditionResultSplitContainer.Dock = DockStyle.Fill;
            searchConditionResultSplitContainer.FixedPanel = FixedPanel.Panel1;
            searchConditionResultSplitContainer.Location = new Point(0, 0);
            searchConditionResultSplitContainer.Margin = new Padding(0);
            searchConditionResultSplitContainer.Name = "searchConditionResultSplitContainer";
            searchConditionResultSplitContainer.Orientation = Orientation.Horizontal;
            searchConditionResultSplitContainer.Panel1.AutoScroll = true;
            searchConditionResultSplitContainer.Panel1.BackColor = Color.White;
            searchConditionResultSplitContainer.Panel2.BackColor = Color.White;
            searchConditionResultSplitContainer.Panel2.Controls.Add(searchTermsQueries);
            searchConditionResultSplitContainer.Panel2MinSize = 200;
            searchConditionResultSplitContainer.Size = new Size(250, 300);
            searchConditionResultSplitContainer.SplitterDistance = 25;
            searchConditionResultSplitContainer.TabIndex = 0;
            // 
            // searchTermsQueries
            // 
            searchTermsQueries.AcquireRows = null;
            searchTermsQueries.BackColor = Color.Transparent;
            searchTermsQueries.ContextMenuStrip = contextMenuStrip;
            searchTermsQueries.Dock = DockStyle.Fill;
            searchTermsQueries.InitialViewType = DataViewType.Details;
            searchTermsQueries.Location = new Point(0, 0);
            searchTermsQueries.Name = "searchTermsQueries";
            searchTermsQueries.Size = new Size(250, 271);
            searchTermsQueries.TabIndex = 2;
            searchTermsQueries.ViewTypeChangeable = false;
            searchTermsQueries.SelectionChanged += SearchDataViewSelectionChanged;
            searchTermsQueries.DeleteKeyPressed += SearchTermsQueriesDeleteKeyPressed;
            searchTermsQueries.EnterKeyPressed += SearchTermsQueriesEnterKeyPressed;
            searchTermsQueries.MouseDoubleClick += SearchTermsQueriesMouseDoubleClick;
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Items.AddRange(new ToolStripItem[] { deleteSearchQueryMenuItem });
            contextMenuStrip.Name = "searchQueriesContextMenuStrip";
            contextMenuStrip.Size = new Size(119, 26);
            // 
            // deleteSearchQueryMenuItem
            // 
            deleteSearchQueryMenuItem.Image = DefaultImage16.Cancel;
            deleteSearchQueryMenuItem.Name = "deleteSearchQueryMenuItem";
            deleteSearchQueryMenuItem.Size = new Size(118, 22);
            deleteSearchQueryMenuItem.Text = "Löschen";
            deleteSearchQueryMenuItem.Click += DeleteSearchQueryMenuItemClick;
            // 
            // SearchControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.Transparent;
            Controls.Add(searchConditionResultSplitContainer);
            Font = new Font("Tahoma", 8.25F);
            MinimumSize = new Size(250, 300);
            Name = "SearchControl";
            Size = new Size(250, 300);
            Load += SearchControlLoad;
            searchConditionResultSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)searchConditionResultSplitContainer).EndInit();
            searchConditionResultSplitContainer.ResumeLayout(false);
            contextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

    }
}
