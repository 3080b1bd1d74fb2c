/*
 * Wraps a TorviviaContent that is checked out for editing and forwards nearly every
 * ITorviviaContent, IDataRow and IClipboardItem member to it. It also holds a second copy of the
 * same content, fetched from the service by id, called the main content. The one-argument
 * constructor fetches it at once; the two-argument one accepts a value that may be null. Whenever
 * a non-null main content is stored, its InitVersionExists and IsVisualStamped flags are copied
 * onto the wrapped content. The Properties-tab menu reads the main content's Version to choose
 * between reverting the checkout and deleting the content.
 */
using LanbeVo;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using JetBrains.Annotations;
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Inhalt bzw. Familie von Inhalten, die zum Bearbeiten ausgecheckt worden ist.
    /// </summary>
    public sealed class CheckedOutContent : ITorviviaContent
    {
        /// <summary>
        /// The wrapped content that all forwarding members read from and write to. It is set once
        /// in the constructor and cannot be null after that check.
        /// </summary>
        private readonly TorviviaContent _torviviaContent;
        
        #region MainContent

        /// <summary>
        /// Null means one of three things: the main content was never supplied, the service lookup
        /// failed, or the lookup found nothing. Menus reads this field directly, so building a menu
        /// never triggers a service call.
        /// </summary>
        [CanBeNull]
        TorviviaContent _mainContent;

        /// <summary>
        /// Lazily loaded: while the field stays null, each read calls the service again, so a
        /// failed lookup is retried on the next read rather than cached.
        /// </summary>
        [CanBeNull]
        internal TorviviaContent MainContent
        {
            get
            {
                // Tests the field, not the property, because reading the property here would
                // recurse.
                if (_mainContent == null)
                {
                    // Assigns through the private setter rather than the field, so a freshly
                    // loaded content also copies its flags onto the wrapped content.
                    MainContent = GetMainContent(_torviviaContent.Id);
                }
                return _mainContent;
            }
            private set
            {
                // A null value only clears the field. The wrapped content keeps whatever flag
                // values it already had.
                if (value != null)
                {
                    // Copying here means these two wrapped-content flags are overwritten by the
                    // main content's values each time a non-null main content is stored. This can
                    // replace values set earlier through the InitVersionExists or IsVisualStamped
                    // setters.
                    _torviviaContent.InitVersionExists = value.InitVersionExists;
                    _torviviaContent.IsVisualStamped = value.IsVisualStamped;
                }
                _mainContent = value;
            }
        }

        // Hilfsmethode, um den Konstruktor von MainContent trennen zu können
        // => Der Aufruf vom Konstruktor "this" forciert eine frühzeitige
        // Materialisierung der Datenbankabfrage,
        // sobal "this" konstruiert ist. Mit der Hilfsmethode erreichen wir eine spätere
        // Materialisierung, nur dann, wenn wir die Information tatsächlich brauchen.
        // Vorteil: Wenn wir aufgrund vorhergehender Checks wissen, dass wir die Information
        // nicht brauchen, sparen wir uns die Datenbankabfrage ganz.
        private static TorviviaContent GetMainContent(Guid id)
        {
            try
            {
                // Sends a one-element id array and then picks the entry with that id out of the
                // returned Contents.
                return ServiceClient.TorviviaServiceClient.GetContentByIds(new GetContentByIdsArg(new[] { id }))
                                    .Contents.FindById(id);
            }
            catch
            {
                // Every exception, from the call or from reading its result, becomes null. Callers
                // cannot tell a failed call from a missing content.
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Initialisiert eine neue <see cref="CheckedOutContent" />-Instanz.
        /// </summary>
        public CheckedOutContent([NotNull] TorviviaContent torviviaContent)
            : this(torviviaContent, GetMainContent(torviviaContent.Id))
        {
        }

        /// <summary>
        /// Initialisiert eine neue <see cref="CheckedOutContent" />-Instanz.
        /// </summary>
        public CheckedOutContent([NotNull] TorviviaContent torviviaContent, TorviviaContent mainContent)
        {
            // Checked before any member reads the field; the one-argument constructor already
            // reads torviviaContent.Id while building its call to this one, so a null there fails
            // earlier with a NullReferenceException.
            if (torviviaContent == null) throw new ArgumentNullException("torviviaContent");
            _torviviaContent = torviviaContent;
            // Must come after the field assignment, because the MainContent setter writes flags
            // into _torviviaContent and would otherwise dereference null.
            MainContent = mainContent;
        }

        /// <summary>
        /// Returns the wrapper, not the wrapped content, so the toolbox uses this class's Menus and
        /// EqualsForToolbox.
        /// </summary>
        IToolboxItem IHasToolboxItem.ToolboxItem
        {
            get
            {
                return this;
            }
        }

        #region ITorviviaContent Members

        #region IListItem Members

        /// <summary>
        /// Eindeutige ID dieses Inhalts.
        /// </summary>
        public Guid Id
        {
            get
            {
                return _torviviaContent.Id;
            }
        }

        /// <summary>
		/// Name oder Benennung des Inhalts, wie er in der Liste erscheint.
		/// </summary>
        public string Name
        {
            get
            {
                return _torviviaContent.Name;
            }
        }

        public Images16 Image16()
        {
            return _torviviaContent.Image16();
        }

        public Images32 Image32(bool withOverlay)
        {
            return _torviviaContent.Image32(withOverlay);
        }
        #endregion IListItem Members

        #region IToolboxItem Members

        /// <summary>
        /// Only ToolboxTab.Properties produces entries. Every other tab gets an empty list.
        /// contentSource is not used.
        /// </summary>
        System.Collections.Generic.List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
        {
            var mnuList = new System.Collections.Generic.List<ContentMenuDef>();
            switch (tab)
            {
                case ToolboxTab.Properties:
                    // Edit goes through View, which calls EditOrView on the wrapped content.
                    mnuList.Add(new ContentMenuDef("MenuItem.Edit", MenuImage.ItemCheckOut, content => View()));
                    // Check-in calls ApplyNewVersion(true) on the wrapped content. The menu's
                    // content argument is ignored.
                    mnuList.Add(new ContentMenuDef("MenuItem.CheckIn", MenuImage.ItemCheckIn,
                        content => _torviviaContent.ApplyNewVersion(true)));
                    // Reads the field, not the property, so building the menu makes no service
                    // call. If the main content is absent, the third entry is left out and only
                    // Edit and CheckIn appear.
                    if (_mainContent != null)
                    {
                        // The choice uses the main content's version, not the wrapped one. For
                        // example, a main version of 3 offers RevertCheckOut, while a version of 0
                        // (or less) offers Delete, which calls DeleteFromDesktop(true).
                        mnuList.Add(_mainContent.Version > 0
                            ? new ContentMenuDef("MenuItem.RevertCheckOut", MenuImage.ItemCancelEdit,
                                content => _torviviaContent.RevertCheckOut())
                            : new ContentMenuDef("MenuItem.Delete", MenuImage.DeleteFinally,
                                content => _torviviaContent.DeleteFromDesktop(true)));
                    }
                    break;
            }
            return mnuList;
        }

        bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
        {
            // ReSharper disable PossibleNullReferenceException
            var casted = other as CheckedOutContent;
            // Two wrappers count as equal when their wrapped contents are equal by the wrapped
            // content's own EqualsForToolbox. A bare TorviviaContent, or any other type, fails the
            // cast and compares unequal.
            return casted != null && ((IToolboxItem)_torviviaContent).EqualsForToolbox(casted._torviviaContent);

            // ReSharper restore PossibleNullReferenceException
        }

        #endregion IToolboxItem Members

        #region IGroupItem Members

        public ToolBoxItemType ToolBoxItemType
        {
            get
            {
                // A fixed value that does not depend on the wrapped content. It marks this entry
                // as a checked-out item.
                return ToolBoxItemType.CheckOutContent;
            }
        }

        /// <summary>
        /// ID der übergeordneten Gruppe, auf deren Desktop dieser Inhalt existiert bzw.
        /// wird
        /// <see cref="Guid.Empty"/>,
        /// falls dieses Element auf einem privaten Desktop platziert ist.
        /// </summary>
        public Guid GroupId
        {
            get
            {
                return _torviviaContent.GroupId;
            }
        }

        #endregion IGroupItem Members

        public int Version
        {
            get
            {
                return _torviviaContent.Version;
            }
        }

        public ContentState State
        {
            get
            {
                return _torviviaContent.State;
            }
        }

        public VisibilityStatus VisibilityStatus
        {
            get
            {
                return _torviviaContent.VisibilityStatus;
            }
        }

        public TorviviaProperty[] Properties
        {
            get
            {
                return _torviviaContent.Properties;
            }
        }

        public DateTime CreateDate
        {
            get
            {
                return _torviviaContent.CreateDate;
            }
        }

        public Guid CreatorId
        {
            get
            {
                return _torviviaContent.CreatorId;
            }
        }

        public DateTime ChangeDate
        {
            get
            {
                return _torviviaContent.ChangeDate;
            }
        }

        public Guid EditorId
        {
            get
            {
                return _torviviaContent.EditorId;
            }
        }

        public string FileImportPath
        {
            get
            {
                return _torviviaContent.FileImportPath;
            }
        }

        public DateTime FileCreateDate
        {
            get
            {
                return _torviviaContent.FileCreateDate;
            }
        }

        public DateTime FileChangeDate
        {
            get
            {
                return _torviviaContent.FileChangeDate;
            }
        }

        public float CompressedTo
        {
            get
            {
                return _torviviaContent.CompressedTo;
            }
        }

        public bool IsContent
        {
            get
            {
                return _torviviaContent.IsContent;
            }
        }

        public Image GetPreviewImage(int pageNo, int size, bool loadInstantIfNotExist)
        {
            // The cast makes the call go through the ITorviviaContent interface member of the
            // wrapped content.
            return ((ITorviviaContent)_torviviaContent).GetPreviewImage(pageNo, size, loadInstantIfNotExist);
        }

        public void SaveFileToStream(System.IO.Stream stream, bool forDesktop)
        {
            ((ITorviviaContent)_torviviaContent).SaveFileToStream(stream, forDesktop);
        }

        public long FileLength
        {
            get
            {
                return _torviviaContent.FileLength;
            }
        }

        /// <summary>
        /// Fixed at false and does not consult the wrapped content.
        /// </summary>
        public bool CanCheckOut()
        {
            return false;
        }

        public void View()
        {
            // Both the Edit menu entry and direct callers end up in EditOrView.
            _torviviaContent.EditOrView();
        }

        public bool UpdateStream(bool delete, ProgressDialog progress = null, bool lowPriority = false)
        {
            return _torviviaContent.UpdateStream(delete, progress, lowPriority);
        }

        public DateTime TimeOfLastFileChange()
        {
            return _torviviaContent.TimeOfLastFileChange();
        }

        public Guid CheckedOutById
        {
            get
            {
                return _torviviaContent.CheckedOutById;
            }
        }

        public string CheckedOutFilePath
        {
            get
            {
                return _torviviaContent.CheckedOutFilePath;
            }
        }

        public bool RemoveCachedFileIfOutOfDate(bool isSynchronized)
        {
            return _torviviaContent.RemoveCachedFileIfOutOfDate(isSynchronized);
        }

        public VersioningType Versioning
        {
            get
            {
                return _torviviaContent.Versioning;
            }
        }

        public long? ArchiveEndDate
        {
            get
            {
                return _torviviaContent.ArchiveEndDate;
            }
        }

        public int FileVersion
        {
            get
            {
                return _torviviaContent.FileVersion;
            }
        }

        public ContentInfo ToContentInfo()
        {
            return _torviviaContent.ToContentInfo();
        }

        /// <summary>
        /// Informationen über Stempelkästen (anwendungsabhängig)
        /// oder <see langword="null" />.
        /// </summary>
        public StampedInfo[] StampedInfos
        {
            get
            {
                return _torviviaContent.StampedInfos;
            }
            // Writes straight through to the wrapped content. Reads return the same array
            // reference the wrapped content holds.
            set
            {
                _torviviaContent.StampedInfos = value;
            }
        }

        public bool? InitVersionExists
        {
            get
            {
                return _torviviaContent.InitVersionExists;
            }
            // A non-null main content stored later through MainContent replaces the value written
            // here.
            set
            {
                _torviviaContent.InitVersionExists = value;
            }
        }

        public bool? IsVisualStamped
        {
            get
            {
                return _torviviaContent.IsVisualStamped;
            }
            // Same caveat as InitVersionExists: storing a non-null main content replaces this
            // value.
            set
            {
                _torviviaContent.IsVisualStamped = value;
            }
        }

        /// <summary>
        /// Write-only on this wrapper. The value goes to the wrapped content.
        /// </summary>
        public TorviviaWebLink[] WebLinks
        {
            set
            {
                _torviviaContent.WebLinks = value;
            }
        }

        public VersionInfo[] VersionInfos
        {
            set
            {
                _torviviaContent.VersionInfos = value;
            }
        }
        #endregion ITorviviaContent Members

        #region IDataRow Members

        public IRowId RowId
        {
            get
            {
                return _torviviaContent.RowId;
            }
        }

        public int NumberOfPages
        {
            get
            {
                // Fixed at 0, not forwarded to the wrapped content.
                return 0;
            }
        }

        public Image GetImage(DataViewFormatProvider formatProvider, DataViewType viewType, int pageIndex = 0)
        {
            return _torviviaContent.GetImage(formatProvider, viewType, pageIndex);
        }

        /// <summary>
        /// Gibt den Namen dieser Datei in der Dateiliste zurück.
        /// </summary>
        public string RowName
        {
            get
            {
                // Returns the same value as Name.
                return _torviviaContent.Name;
            }
        }

        public string GetColumnText(DataViewFormatProvider formatProvider, DataViewColumn column)
        {
            return _torviviaContent.GetColumnText(formatProvider, column);
        }

        public RowEventsContainer RowEvents
        {
            get
            {
                return _torviviaContent.RowEvents;
            }
        }

        #endregion

        #region ITorviviaContent Members

        public void DeleteFromDesktop(bool refresh)
        {
            _torviviaContent.DeleteFromDesktop(refresh);
        }

        public ContentId GetContentId()
        {
            return _torviviaContent.GetContentId();
        }

        public bool FileTypeHasPlaceholderBehavior
        {
            get
            {
                return _torviviaContent.FileTypeHasPlaceholderBehavior;
            }
        }

        public TemplateType TemplateType
        {
            get
            {
                return _torviviaContent.TemplateType;
            }
            set
            {
                _torviviaContent.TemplateType = value;
            }
        }

        public PlaceholderBehavior PlaceholderBehavior
        {
            get
            {
                return _torviviaContent.PlaceholderBehavior;
            }
            set
            {
                _torviviaContent.PlaceholderBehavior = value;
            }
        }
        #endregion

        #region IClipboardItem Members

        public ClipboardItemType ClipboardItemType
        {
            get
            {
                // A fixed clipboard type, so the clipboard sees a checked-out entry rather than
                // the wrapped content's own type.
                return ClipboardItemType.CheckedOutContent;
            }
        }

        public Guid ClipboardGroupId
        {
            get
            {
                return _torviviaContent.ClipboardGroupId;
            }
        }

        #endregion
    }
}
