/*
 * Presents one magnet as a row in a data view and also as the provider of that magnet's task rows.
 * The constructor adds a handler to the magnet's ContentEventHolder so task-count changes raise
 * CountChanged, and Dispose removes it again, so a row should be disposed once it leaves a view.
 * Sort settings chosen in the view are kept in two fields. AcquireRows sends them with each page
 * request, and GetContentSource passes them to each content source it builds. A nested events
 * container adds name, icon and info notifications only while the view enables it.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using LanbeVo;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using SortOrder = System.Windows.Forms.SortOrder;
namespace Torvivia.WindowsClient
{
    public sealed class MagnetTaskRow : IDataRow, IDataRowInfo, IHasToolboxItem, IDisposable, ITorviviaDataRowProvider, IDataRowProvider
    {
        /// <summary>
        /// SetSortSettings falls back to this value when the view asks for no sort order, so an
        /// unsorted view lists ascending.
        /// </summary>
        private const bool DefaultDescending = false;
        private bool _descending = DefaultDescending;
        [NotNull]
        private readonly DataViewRowId _rowId;
        [NotNull]
        private readonly ContentId _magnetId;
        [NotNull]
        private readonly MagnetTaskRowEventsContainer _rowEventsContainer;
        /// <summary>
        /// Starts at the change-date property definition and returns to it whenever the chosen sort
        /// column is not a PropDefColumn.
        /// </summary>
        private Guid _sortFieldId = DefaultSortFieldId;
        /// <summary>
        /// Builds the row for the magnet with this Guid and registers a handler on its
        /// ContentEventHolder, which keeps the row reachable from that holder until Dispose runs.
        /// </summary>
        internal MagnetTaskRow(Guid magnetId)
        {
            _rowId = new DataViewRowId(magnetId);
            _magnetId = magnetId.ToMagnetId();
            // Must follow the _magnetId assignment, because the container copies the magnet id
            // from this row in its own constructor.
            _rowEventsContainer = new MagnetTaskRowEventsContainer(this);
            ContentEventHolder.Get(magnetId).TasksCountChanged += OnTasksCountChanged;
        }
        internal Guid MagnetId
        {
            get
            {
                return _magnetId;
            }
        }
        /// <summary>
        /// Looked up on each access rather than stored, so AcquireRows, BranchInfo, ViewType and
        /// GetContentSource each use the cached value current at that call.
        /// </summary>
        private Guid GroupId
        {
            get
            {
                return Cache.GroupId.ValueOrDefault(_magnetId);
            }
        }
        /// <summary>
        /// Notifications arrive for any content id, so only those for this magnet raise
        /// CountChanged.
        /// </summary>
        private void OnTasksCountChanged(Guid contentId)
        {
            if (contentId == _magnetId) CountChanged.InvokeEvent(this);
        }
        #region IDataRow Membres

        IRowId IDataRow.RowId
        {
            [DebuggerStepThrough]
            get
            {
                return _rowId;
            }
        }

        int IDataRow.NumberOfPages
        {
            get { return 0; }
        }

        Image IDataRow.GetImage(DataViewFormatProvider formatProvider, DataViewType viewType, int pageIndex)
        {
            // Details and Icon views use the 16-pixel magnet icon and LargeIcon uses the 48-pixel
            // one.
            switch (viewType)
            {
                case DataViewType.Details:
                case DataViewType.Icon:
                    return Cache.Icons.Get16(_magnetId, Images16.Magnet).Image;
                case DataViewType.LargeIcon:
                    return Cache.Icons.Get48(_magnetId, Images48.Magnet).Image;
                case DataViewType.SmallPreview:
                case DataViewType.MediumPreview:
                case DataViewType.LargePreview:
                    // The numeric value of the preview view type is used directly as the square
                    // thumbnail's edge length in pixels.
                    int thumbnailSize = (int)viewType;
                    Image originalImage = Cache.Icons.Get48(_magnetId, Images48.Magnet).Image;
                    // Builds a square filled with a lighter shade of the icon's dominant colour,
                    // as ImageTool computes it, and centres the 48-pixel icon on it; the
                    // intermediate square is disposed once the overlay has been made.
                    using (Image preImage = ImageTool.GetBrightColor(ImageTool.GetDominantColor(originalImage, Color.WhiteSmoke), 150).ToImage(new Size(thumbnailSize, thumbnailSize)))
                    {
                        return ImageTool.OverlayImage(preImage, originalImage, ContentAlignment.MiddleCenter);
                    }
                default:
                    throw new NotSupportedValueException<DataViewType>(viewType);
            }
        }

        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
        string IDataRow.RowName
        {
            get
            {
                return Cache.Names.Get(_magnetId, null, "Name.System");
            }
        }

        /// <summary>
        /// Magnet rows show no per-column text; every column reads as empty.
        /// </summary>
        string IDataRow.GetColumnText(DataViewFormatProvider formatProvider, DataViewColumn column)
        {
            return string.Empty;
        }

        RowEventsContainer IDataRow.RowEvents
        {
            get { return _rowEventsContainer; }
        }

        #endregion

        #region IDataRowInfo Members

        Control IDataRowInfo.InfoControl
        {
            get
            {
                // The info panel shows the magnet's cached task count, which is 0 when
                // TorviviaTasksCounts has no entry for the magnet.
                return DataRowInfoTool.GetInfoControl(TorviviaTasksCounts.MagnetTasksCount(_magnetId));
            }
        }

        #endregion

        #region IToolboxItem Members

        IToolboxItem IHasToolboxItem.ToolboxItem
        {
            // A new toolbox item is built on each read.
            get { return new MagnetTaskToolboxItem(_magnetId); }
        }

        #endregion

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            // Undoes the constructor's subscription; the events container's own handlers are
            // removed only when the container is disabled.
            ContentEventHolder.Get(_magnetId).TasksCountChanged -= OnTasksCountChanged;
        }

        #endregion

        #region IDataRowProvider Members

        int IDataRowProvider.Count
        {
            [DebuggerStepThrough]
            get
            {
                // The count comes from the last Refresh of TorviviaTasksCounts, not from the
                // service, so it holds until the next refresh.
                return TorviviaTasksCounts.MagnetTasksCount(_magnetId);
            }
        }
        public event EventHandler CountChanged;
        IDataRow[] IDataRowProvider.AcquireRows(int startIndex, int itemCount)
        {
            // Requests one page from the service with the current sort fields, dynamic affinity
            // and any checked-out state; StartRow is startIndex plus one, so a request for index 0
            // with 20 items is sent as StartRow 1 and Count 20.
            ServiceClient.GetContentResponse result =
                ServiceClient.GetContent(
                    new GetMagnetContentArg
                    {
                        GroupId = GroupId,
                        MagnetId = _magnetId,
                        AffinityType = MagnetAffinity.Dynamic,
                        CheckedOutStateFilter = CheckedOutStateFilter.Any,
                        StartRow = startIndex + 1,
                        Count = itemCount.LimitToUShort(),
                        Descending = _descending,
                        SortFieldId = _sortFieldId,
                    });
            // A null or empty Contents list becomes an empty array rather than null.
            return result.Contents.ToArray(NullOrEmptyConversion.ToEmpty);
        }

        public event EventHandler SourceChanged;
        /// <summary>
        /// Only stores the settings; the next AcquireRows or GetContentSource call uses them.
        /// </summary>
        void IDataRowProvider.SetSortSettings(DataViewColumn sortColumn, SortOrder sortOrder)
        {
            switch (sortOrder)
            {
                case SortOrder.None:
                    _descending = DefaultDescending;
                    break;
                case SortOrder.Ascending:
                    _descending = false;
                    break;
                case SortOrder.Descending:
                    _descending = true;
                    break;
                default:
                    throw new NotSupportedValueException<SortOrder>(sortOrder);
            }
            var sortPropertyColumn = sortColumn as PropDefColumn;
            // Only a PropDefColumn supplies a field id; any other column, or a null one, sorts by
            // change date.
            _sortFieldId = sortPropertyColumn == null ? DefaultSortFieldId : sortPropertyColumn.PropDefId;
        }

        #endregion

        #region ITorviviaDataRowProvider

        bool ITorviviaDataRowProvider.ReadonlyColumns
        {
            [DebuggerStepThrough]
            get { return false; }
        }
        BranchInfo ITorviviaDataRowProvider.BranchInfo
        {
            [DebuggerStepThrough]
            get { return new BranchInfo(new BranchId(GroupId, _magnetId)); }
        }
        TorviviaContentDataViewType ITorviviaDataRowProvider.ViewType
        {
            [DebuggerStepThrough]
            get { return TorviviaClientSettings.GetGroupContentDataViewType(GroupId); }
        }
        IContentSource ITorviviaDataRowProvider.GetContentSource(Guid skippedContentId)
        {
            // Group, magnet and sort settings are passed as values, so a later sort change does
            // not alter a source already built.
            return new MagnetContentSource(GroupId, _magnetId, skippedContentId, _sortFieldId, _descending);
        }

        private static readonly Guid DefaultSortFieldId = PropertyDefinitionInfo.ChangeDate.Id;
        #endregion

        /// <summary>
        /// Raises name, image and info notifications for the owning row, and is subscribed to the
        /// magnet's ContentEventHolder only while enabled.
        /// </summary>
        private sealed class MagnetTaskRowEventsContainer : RowEventsContainer
        {
            private readonly Guid _magnetId;
            [NotNull]
            private readonly MagnetTaskRow _magnetTaskRow;

            internal MagnetTaskRowEventsContainer([NotNull] MagnetTaskRow magnetTaskRow)
            {
                _magnetId = magnetTaskRow._magnetId;
                _magnetTaskRow = magnetTaskRow;
            }
            /// <summary>
            /// A true NewValue adds the three handlers and a false one removes them, so the holder
            /// keeps no handler of this container after it is disabled.
            /// </summary>
            protected override void OnChangingEnabled(CancelValueChangingEventArgs<bool> e)
            {
                ContentEventHolder eventHolder = ContentEventHolder.Get(_magnetId);
                if (e.NewValue)
                {
                    eventHolder.NameChanged += OnNameChanged;
                    eventHolder.IconChanged += OnIconChanged;
                    eventHolder.TasksCountChanged += OnTasksCountChanged;
                }
                else
                {
                    eventHolder.NameChanged -= OnNameChanged;
                    eventHolder.IconChanged -= OnIconChanged;
                    eventHolder.TasksCountChanged -= OnTasksCountChanged;
                }
            }
            private void OnNameChanged(Guid id)
            {
                if (id == _magnetId) InvokeNameChanged(_magnetTaskRow);
            }
            private void OnIconChanged(Guid id)
            {
                if (id == _magnetId) InvokeImageChanged(_magnetTaskRow);
            }
            /// <summary>
            /// A task-count change refreshes the row's info display; the row's own handler raises
            /// CountChanged separately for the same notification.
            /// </summary>
            private void OnTasksCountChanged(Guid id)
            {
                if (id == _magnetId) InvokeInfoChanged(_magnetTaskRow);
            }
        }
    }
}
