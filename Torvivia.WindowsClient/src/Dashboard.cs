namespace Torvivia.WindowsClient
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Torvivia.WindowsClient.TorviviaServiceReference;

    using ZALVITRO.Utilities;

    using JetBrains.ReSharper.Annotations;
    using Shared = GarleVia;

    #endregion

    /// <summary>
    /// Class that encapsulates contents which are necessary for display application dashboard.
    /// </summary>
    public sealed class Dashboard
    {
        #region Fields

        /// <summary>
        /// Dashboard.
        /// </summary>
        public static readonly Dashboard Instance = new Dashboard();

        /// <summary>
        /// Synchronization object for <see cref="_newDocs"/> list.
        /// </summary>
        private readonly Object _newDocsSync = new Object();
        /// <summary>
        /// The newest contents.
        /// </summary>
        private readonly List<ContentInfo> _newDocs = new List<ContentInfo>();
        /// <summary>
        /// Value indicating whether <see cref="_newDocs"/> are loaded.
        /// </summary>
        private bool _newDocsLoaded;

        /// <summary>
        /// Synchronization object for <see cref="_lastEdited"/> list.
        /// </summary>
        private readonly Object _lastEditedSync = new Object();
        /// <summary>
        /// The last edited.
        /// </summary>
        private readonly List<ContentInfo> _lastEdited = new List<ContentInfo>();
        /// <summary>
        /// Value indicating whether <see cref="_lastEdited"/> are loaded.
        /// </summary>
        private bool _lastEditedLoaded;

        /// <summary>
        /// Synchronization object for <see cref="_favorites"/> list.
        /// </summary>
        private readonly Object _favoritesSync = new Object();
        /// <summary>
        /// The favorites.
        /// </summary>
        private readonly List<ContentInfo> _favorites = new List<ContentInfo>();
        /// <summary>
        /// Value indicating whether <see cref="_favorites"/> are loaded.
        /// </summary>
        private bool _favoritesLoaded;

        /// <summary>
        /// Synchronization object for <see cref="_onDesktop"/> list.
        /// </summary>
        private readonly Object _onDesktopSync = new Object();
        /// <summary>
        /// The on desktop.
        /// </summary>
        private readonly List<ContentInfo> _onDesktop = new List<ContentInfo>();
        /// <summary>
        /// Value indicating whether <see cref="_onDesktop"/> are loaded.
        /// </summary>
        private bool _onDesktopLoaded;

        #endregion

        #region Private constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Dashboard"/> class.
        /// </summary>
        private Dashboard() {}

        #endregion

        #region Methods

        /// <summary>
        /// Fills the new docs.
        /// </summary>
        /// <returns>New docs.</returns>
        private ContentInfo[] GetNewDocs()
        {
            // Set only when the list was reloaded, so the event fires once per successful reload
            // and never for a cached read.
            var hadChanges = false;
            try
            {
                // The lock covers the server call, so concurrent callers wait for one load instead
                // of each querying the server.
                lock (_newDocsSync)
                {
                    // After a failed response the flag stays false, so the next read queries the
                    // server again and the previous contents are kept.
                    if (!_newDocsLoaded)
                    {
                        var response = ServiceClient.TorviviaServiceClient.GetNewestContents(new GetNewestContentsArg());

                        if (response.Result == GetNewestContentsResult.Successfully)
                        {
                            // The list is cleared only after a successful response, so a failure
                            // never leaves an empty cache marked as loaded.
                            _newDocs.Clear();
                            hadChanges = true;
                            foreach (var contentInfo in response.ContentInfos)
                            {
                                _newDocs.Add(contentInfo);
                            }
                            _newDocsLoaded = true;
                        }
                    }
                    // A copy is returned so callers can sort or keep the array while the cached
                    // list is replaced under the lock.
                    return _newDocs.ToArray();
                }
            }
            finally
            {
                // The event is raised in the finally block, outside the lock, so handlers that
                // read the dashboard again do not run while this lock is held.
                if (hadChanges)
                {
                    NewDocsChanged.InvokeEvent(this);
                }
            }
        }

        /// <summary>
        /// Fills the last edited list.
        /// </summary>
        /// <returns>Last edited contents.</returns>
        private ContentInfo[] GetLastEdited()
        {
            var hadChanges = false;
            try
            {
                lock (_lastEditedSync)
                {
                    if (!_lastEditedLoaded)
                    {
                        var response = ServiceClient.TorviviaServiceClient.GetLastEditedContents(
                            new GetLastEditedContentsArg());

                        if (response.Result == GetLastEditedContentsResult.Successfully)
                        {
                            _lastEdited.Clear();
                            hadChanges = true;
                            foreach (var contentInfo in response.ContentInfos)
                            {
                                _lastEdited.Add(contentInfo);
                            }
                            _lastEditedLoaded = true;
                        }
                    }
                    return _lastEdited.ToArray();
                }
            }
            finally
            {
                if (hadChanges)
                {
                    LastEditedChanged.InvokeEvent(this);
                }
            }
        }

        /// <summary>
        /// Fills the favorites list.
        /// </summary>
        /// <returns>Favorites.</returns>
        private ContentInfo[] GetFavorites()
        {
            var hadChanges = false;
            try
            {
                lock (_favoritesSync)
                {
                    if (!_favoritesLoaded)
                    {
                        // Favorites are kept sorted by binary insertion, which lets IsFavorite use
                        // a binary search and drops duplicate entries from the response.
                        var response = ServiceClient.TorviviaServiceClient.GetFavorites(new GetFavoritesArg());

                        if (response.Result == GetFavoritesResult.Successfully)
                        {
                            _favorites.Clear();
                            hadChanges = true;
                            foreach (var contentInfo in response.Favorites)
                            {
                                // Passing null leaves the comparison to the default ordering of
                                // ContentInfo, which IsFavorite and RemoveBinary rely on as well.
                                _favorites.InsertBinaryIfNotExists(contentInfo, null);
                            }
                            _favoritesLoaded = true;
                        }
                    }
                    return _favorites.ToArray();
                }
            }
            finally
            {
                if (hadChanges)
                {
                    FavoritesChanged.InvokeEvent(this);
                }
            }
        }

        /// <summary>
        /// Fills the on desktop list.
        /// </summary>
        /// <returns>On desktop contents.</returns>
        private ContentInfo[] GetOnDesktop()
        {
            var hadChanges = false;
            try
            {
                lock (_onDesktopSync)
                {
                    if (!_onDesktopLoaded)
                    {
                        // Checked-out contents are kept in the same sorted, duplicate-free order
                        // as favorites, so UpdateOnDesktop can insert and remove them by binary
                        // search.
                        var response = ServiceClient.TorviviaServiceClient.GetCheckedOutContentsInfos(
                            new GetCheckedOutContentsInfosArg());

                        if (response.Result == GetCheckedOutContentsInfosResult.Successfully)
                        {
                            _onDesktop.Clear();
                            hadChanges = true;
                            foreach (var contentInfo in response.ContentsInfos)
                            {
                                _onDesktop.InsertBinaryIfNotExists(contentInfo, null);
                            }
                            _onDesktopLoaded = true;
                        }
                    }
                    return _onDesktop.ToArray();
                }
            }
            finally
            {
                if (hadChanges)
                {
                    OnDesktopChanged.InvokeEvent(this);
                }
            }
        }

        /// <summary>
        /// Initializes image and PDF preview cache with content ids.
        /// </summary>
        public void Initialize()
        {
            // Each of the four getters loads its list on first use, so the first call to
            // Initialize waits for up to four server requests on the calling thread.
            var ids = new List<Guid>(1024);
            // Only documents are collected for previews; other content types are left out.
            ids.AddRange(Array.ConvertAll(Array.FindAll(GetNewDocs(), ci => ci.Id.ContentType == Shared.ContentType.Content), ci => ci.Id.Id));
            ids.AddRange(Array.ConvertAll(Array.FindAll(GetLastEdited(), ci => ci.Id.ContentType == Shared.ContentType.Content), ci => ci.Id.Id));
            ids.AddRange(Array.ConvertAll(Array.FindAll(GetFavorites(), ci => ci.Id.ContentType == Shared.ContentType.Content), ci => ci.Id.Id));
            ids.AddRange(Array.ConvertAll(Array.FindAll(GetOnDesktop(), ci => ci.Id.ContentType == Shared.ContentType.Content), ci => ci.Id.Id));

            // The ids are passed as the task state rather than captured, and preview loading runs
            // off the calling thread.
            Task.Factory.StartNew(
                arg =>
                {
                    // A content may appear in several lists, so the ids are de-duplicated before
                    // previews are requested.
                    var id = ((List<Guid>) arg).ToDistinctSortedArray();
                    ImagePreviews.Provide(id);
                    PDFPreviews.Provide(id);
                },
                ids);
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when new docs are changed.
        /// </summary>
        [CanBeNull]
        public event EventHandler NewDocsChanged;

        /// <summary>
        /// Occurs when last edited are changed.
        /// </summary>
        [CanBeNull]
        public event EventHandler LastEditedChanged;

        /// <summary>
        /// Occurs when favorites are changed.
        /// </summary>
        [CanBeNull]
        public event EventHandler FavoritesChanged;

        /// <summary>
        /// Occurs when on desktop is changed.
        /// </summary>
        [CanBeNull]
        public event EventHandler OnDesktopChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the new docs.
        /// </summary>
        /// <value>
        /// The new docs.
        /// </value>
        [NotNull]
        public ContentInfo[] NewDocs
        {
            get { return GetNewDocs(); }
        }

        /// <summary>
        /// Gets the count of new documents.
        /// </summary>
        /// <value>
        /// The count of new documents.
        /// </value>
        public int NewDocsCount
        {
            get
            {
                lock (_newDocsSync)
                {
                    // A loaded list is counted directly, which avoids copying it into an array.
                    if (_newDocsLoaded) return _newDocs.Count;
                }
                // The lock is released before the fallback because GetNewDocs takes the same lock
                // and raises its event outside it.
                return GetNewDocs().Length;
            }
        }

        /// <summary>
        /// Gets the last edited.
        /// </summary>
        /// <value>
        /// The last edited.
        /// </value>
        [NotNull]
        public ContentInfo[] LastEdited
        {
            get { return GetLastEdited(); }
        }

        /// <summary>
        /// Gets the count of last edited contents.
        /// </summary>
        /// <value>
        /// The count of last edited contents.
        /// </value>
        public int LastEditedCount
        {
            get
            {
                lock (_lastEditedSync)
                {
                    if (_lastEditedLoaded) return _lastEdited.Count;
                }
                return GetLastEdited().Length;
            }
        }

        /// <summary>
        /// Gets the favorites.
        /// </summary>
        /// <value>
        /// The favorites.
        /// </value>
        [NotNull]
        public ContentInfo[] Favorites
        {
            get
            {
                var favorites = GetFavorites();
                // Sorting happens on the returned copy, so the cached list keeps the order that
                // binary search depends on.
                Array.Sort(
                    favorites,
                    (fav1, fav2) => String.Compare(fav1.Name, fav2.Name, StringComparison.CurrentCultureIgnoreCase));
                return favorites;
            }
        }

        /// <summary>
        /// Gets the count of favorite content.
        /// </summary>
        /// <value>
        /// The count of favorite content.
        /// </value>
        public int FavoritesCount
        {
            get
            {
                lock (_favoritesSync)
                {
                    if (_favoritesLoaded) return _favorites.Count;
                }
                return GetFavorites().Length;
            }
        }

        /// <summary>
        /// Gets the on desktop.
        /// </summary>
        /// <value>
        /// On desktop contents.
        /// </value>
        [NotNull]
        public ContentInfo[] OnDesktop
        {
            get
            {
                var onDesktop = GetOnDesktop();
                Array.Sort(
                    onDesktop,
                    (ci1, ci2) => String.Compare(ci1.Name, ci2.Name, StringComparison.CurrentCultureIgnoreCase));
                return onDesktop;
            }
        }

        /// <summary>
        /// Gets the count of on desktop contents.
        /// </summary>
        /// <value>
        /// The count of on desktop contents.
        /// </value>
        public int OnDesktopCount
        {
            get
            {
                lock (_onDesktopSync)
                {
                    if (_onDesktopLoaded) return _onDesktop.Count;
                }
                return GetOnDesktop().Length;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clears all collections and starts to refill them.
        /// </summary>
        public void Update()
        {
            // Each flag is cleared under its own lock; Initialize then reloads all four lists and
            // raises their change events.
            lock (_newDocsSync)
            {
                _newDocsLoaded = false;
            }
            lock (_lastEditedSync)
            {
                _lastEditedLoaded = false;
            }
            lock (_favoritesSync)
            {
                _favoritesLoaded = false;
            }
            lock (_onDesktopSync)
            {
                _onDesktopLoaded = false;
            }
            Initialize();
        }

        /// <summary>
        /// Updates the list of new docs.
        /// </summary>
        public void UpdateNewDocs()
        {
            lock (_newDocsSync)
            {
                _newDocsLoaded = false;
            }
            GetNewDocs();
        }

        /// <summary>
        /// Updates the list of last edited contents.
        /// </summary>
        public void UpdateLastEdited()
        {
            lock (_lastEditedSync)
            {
                _lastEditedLoaded = false;
            }
            GetLastEdited();
        }

        /// <summary>
        /// Determines whether the specified content is favorite.
        /// </summary>
        /// <param name="contentId">Content id.</param>
        /// <returns>
        /// True - the specified content is favorite; otherwise, false.
        /// </returns>
        public bool IsFavorite(Guid contentId)
        {
            var favorites = GetFavorites();
            // This works only because the cached favorites stay in the sort order used by the
            // binary insertion; the Guid is converted to a ContentInfo as the search key.
            return Array.BinarySearch(favorites, (ContentInfo) contentId) >= 0;
        }

        /// <summary>
        /// Sets the specified content status as favorite.
        /// </summary>
        /// <param name="contentInfo">Content info.</param>
        /// <param name="remove">Value indicating whether state should be removed.</param>
        public bool SetFavorite(ContentInfo contentInfo, bool remove = false)
        {
            // The server is updated first; the local cache is changed only after it reports
            // success.
            var response = ServiceClient.TorviviaServiceClient.SetFavorites(new SetFavoritesArg
                                                                          {
                                                                              Ids = contentInfo.Id.Id.WrapInArray(),
                                                                              Remove = remove
                                                                          });
            if (response.Result != SetFavoritesResult.Successfully) return false;

            bool hadChanges;
            lock (_favoritesSync)
            {
                if (remove)
                {
                    hadChanges = _favorites.RemoveBinary(contentInfo, null);
                }
                else if (response.IgnoredIds == null || Array.IndexOf(response.IgnoredIds, (Guid) contentInfo) < 0)
                {
                    hadChanges = _favorites.InsertBinaryIfNotExists(contentInfo, null);
                }
                else return false;
            }

            if (hadChanges)
            {
                FavoritesChanged.InvokeEvent(this);
            }
            return true;
        }

        /// <summary>
        /// Removes content from favorites.
        /// </summary>
        /// <param name="contentInfo">Content info.</param>
        public void RemoveFavorite(ContentInfo contentInfo)
        {
            bool hadChanges;
            lock (_favoritesSync)
            {
                // This only changes the local cache, without a server call.
                hadChanges = _favorites.RemoveBinary(contentInfo, null);
            }

            if (hadChanges)
            {
                FavoritesChanged.InvokeEvent(this);
            }
        }

        /// <summary>
        /// Updates the content.
        /// </summary>
        /// <param name="checkedOutContentsInfos">Checked out contents infos.</param>
        public void UpdateOnDesktop([NotNull] IEnumerable<ContentInfo> checkedOutContentsInfos)
        {
            bool hadChanges = false;
            lock (_onDesktopSync)
            {
                // Each content is added when checked out by the current user and removed
                // otherwise; one event is raised for the whole batch.
                foreach (var contentInfo in checkedOutContentsInfos)
                {
                    if (contentInfo.CheckedOutByMe
                            ? _onDesktop.InsertBinaryIfNotExists(contentInfo, null)
                            : _onDesktop.RemoveBinary(contentInfo, null))
                    {
                        hadChanges = true;
                    }
                }
            }

            if (hadChanges)
            {
                // The event is raised from a separate task, so handlers do not run on the caller's
                // thread.
                Tools.StartTask(() => OnDesktopChanged.InvokeEvent(this), false, null);
            }
        }

        #endregion
    }
}
