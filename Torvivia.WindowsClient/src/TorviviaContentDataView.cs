/*
 * A data view that builds its columns from stored per-branch column settings, which are either
 * personal or shared. Changing the branch or the personal mode clears the cached BranchColumns so
 * that RefreshColumns fetches them again. User sort and reorder changes are written back into that
 * BranchColumns object. Static change events from other views trigger a column refresh here.
 * RefreshDisplaySuspender defers display refreshes while it is active and then runs a single
 * refresh when it is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using System.Drawing;
using System.Windows.Forms;
using LorvoMex;
using System.ComponentModel;
using GarleVia;
using Button = System.Windows.Forms.Button;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
	public class TorviviaContentDataView : DataView, IDisposable
	{
		private BranchInfo _branchInfo;
		private IContainer components;

		[PublicAPI, DefaultValue(false)]
		[Category("Behavior")]
		public bool NeverSortable { get; set; }

		[PublicAPI, DefaultValue(false)]
		[Category("Behavior")]
		public bool ReadonlyColumns { get; set; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public BranchInfo BranchInfo
		{
			get { return _branchInfo; }
			set
			{
				// Setting the current branch again does nothing. A new branch discards the cached
				// columns and rebuilds them.
				if (_branchInfo.Equals(value))
					return;

				_branchInfo = value;
				BranchColumns = null;
				SetPersonal(_personal, refreshColumns: true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Personal
		{
			get { return _personal; }
		}

		/// <summary>
		/// BranchColumns is cleared only when the mode actually changes. The following
		/// RefreshColumns call then receives null and fetches the columns for the new mode.
		/// </summary>
		private void SetPersonal(bool value, bool refreshColumns = true)
		{
			if (_personal != value)
			{
				_personal = value;
				BranchColumns = null;
			}

			if (refreshColumns)
				RefreshColumns(BranchColumns);
		}

		private bool _personal = true;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BranchColumns BranchColumns { get; private set; }

        public TorviviaContentDataView(IContainer container)
		{
            InitializeComponent();
            container.Add(this);

			// These handlers are static events, so the view stays subscribed until Dispose
			// removes them.
			BranchColumns.Changed += BranchColumnsChanged;
			BranchColumns.Deleted += BranchColumnsChanged;
		}

		/// <summary>
		/// Events raised by this view itself are ignored. Refreshing only when the personal mode
		/// and branch match keeps changes for other branches from reloading this view.
		/// </summary>
		private void BranchColumnsChanged(object sender, BranchColumnsEventArgs e)
		{
			var branchColumns = BranchColumns;
			if (branchColumns != null && !ReferenceEquals(e.DataView, this) && branchColumns.Personal == e.Personal && branchColumns.BranchId.Equals(e.BranchId))
				RefreshColumns(dontRefresh: false);
		}

		public TorviviaContentDataViewType ViewType
		{
			get
			{
				return new TorviviaContentDataViewType(base.ViewType, _personal);
			}

			set
			{
				// Every view type resets the default columns. Only Details carries a personal or
				// shared choice, so other types leave _personal as it is.
				base.SetViewType((DataViewType)value, setDefaultColumns: true);

				if ((DataViewType)value == DataViewType.Details)
					SetPersonal(value == TorviviaContentDataViewType.PersonalDetails);
			}
		}

		public void RefreshColumns(BranchColumns branchColumns = null, bool dontRefresh = false)
		{
			if (branchColumns == null)
			{
				// When no columns are passed in, they are fetched for the current mode and branch.
				branchColumns = Torvivia.WindowsClient.TorviviaServiceReference.BranchColumns.Get(_personal, _branchInfo.BranchId, this);
			}

			
			BranchColumns = branchColumns;

			var list = new List<PropDefColumn>(branchColumns.Columns.Length);
			PropDefColumn sortableColumn = null;

			foreach (var columnInfo in branchColumns.Columns)
			{
				// && binds tighter than ||, so a column is unsortable when NeverSortable is set.
				// It is also unsortable when it is the group column in a branch with an empty
				// GroupId that is not trashed.
				var pdc = new PropDefColumn(_branchInfo, columnInfo, NeverSortable || columnInfo.PropDefId == PropertyDefinitionInfo.Group.Id && _branchInfo.BranchId.GroupId.IsEmpty() && !(_branchInfo.VisibilityStatus == VisibilityStatus.Trashed));

				// If the stored sort column is unsortable or absent, sortableColumn stays null and
				// the view has no sort column.
				if (pdc.Sortable && columnInfo.PropDefId == branchColumns.SortedPropDefId)
					sortableColumn = pdc;

				list.Add(pdc);
			}

			SetColumns(list.ToArray(), sortableColumn, descending: branchColumns.Descending);

			// While a suspender is active, this refresh is skipped and the suspender's Dispose
			// performs it instead.
			if (!_delayedRefreshingDisplay && !dontRefresh)
			{
				base.RefreshDisplay(false, false);
			}
		}

		public void RefreshDisplay(BranchInfo branchInfo, bool clearCache = true)
		{
			if(_branchInfo.Equals(branchInfo))
			{
				base.RefreshDisplay(clearCache, false);
				return;
			}

			// The suspender stops the BranchInfo setter's column rebuild from refreshing the
			// display. On disposal it refreshes once with resetIndex set to true.
			using(DisplayRefresher(clearCache, true))
			{
				BranchInfo = branchInfo;
			}
		}

		bool _delayedRefreshingDisplay;

		protected override IDisposable GetDelayedDisplayRefresher(bool clearCache, bool resetIndex)
		{
			return DisplayRefresher(clearCache, resetIndex);
		}

		private RefreshDisplaySuspender DisplayRefresher(bool clearCache, bool resetIndex)
		{
			return new RefreshDisplaySuspender(this, clearCache, resetIndex);
		}

		private sealed class RefreshDisplaySuspender : IDisposable
		{
			private readonly bool _clearCache;
			private readonly bool _resetIndex;
			private TorviviaContentDataView _dataView;

			public RefreshDisplaySuspender(TorviviaContentDataView dataView, bool clearCache, bool resetIndex)
			{
				_dataView = dataView;
				_resetIndex = resetIndex;
				_clearCache = clearCache;

				dataView._delayedRefreshingDisplay = true;
			}

			/// <summary>
			/// _dataView is set to null after the first call, so a second Dispose does not refresh
			/// again.
			/// </summary>
			void IDisposable.Dispose()
			{
				if (_dataView == null)
					return;

				_dataView._delayedRefreshingDisplay = false;
				_dataView.RefreshDisplay(_clearCache, _resetIndex);

				_dataView = null;
			}
		}

		private void TorviviaContentDataViewSortChanged(object sender, DataViewSortChangedEventArgs e)
		{
			// Sort order None throws here, so this handler accepts only ascending or descending
			// sorts.
			if (e.SortOrder == SortOrder.None)
				throw new InvalidOperationException();

			var pdc = e.SortColumn as PropDefColumn;
			if (pdc == null)
				return;

			var branchColumns = BranchColumns;
			branchColumns.SortedPropDefId = pdc.PropDefId;
			// These settings are written into the cached BranchColumns object.
			branchColumns.Descending = e.SortOrder == SortOrder.Descending;
		}

		private void TorviviaContentDataViewColumnOrderChanged(object sender, EventArgs e)
		{
			var branchColumns = BranchColumns;

			// Cast throws if any displayed column is not a PropDefColumn.
			var propDefIds =
				GetColumns().Cast<PropDefColumn>()
							.Select(pdc => pdc.PropDefId)
							.ToArray();

			// Stored columns are reordered to match their displayed position. A stored column that
			// is not displayed gets index -1 and moves to the front. OrderBy is stable, so stored
			// [A,B,C] with displayed [B,A] becomes [C,B,A].
			branchColumns.Columns =
				branchColumns.Columns.OrderBy(c => Array.FindIndex(propDefIds, id => id == c.PropDefId))
								.ToArray();
		}

		public void UpdateContents(Guid[] contentIds)
		{
			lock (_contentSync)
			{
				// Only ids whose rows are currently in the view are kept. When none remain, no
				// service call is made.
				contentIds = Array.FindAll(contentIds, id => GetRowById(TorviviaContent.GetRowId(id)) != null);
				if (contentIds.Length <= 0)
					return;

				var result = ServiceClient.GetContentByIds(new GetContentByIdsArg(contentIds));

				// If the call fails or returns no contents, no rows change and the aggregations
				// are not refreshed.
				if (result.Result != GetContentByIdsResult.Successfully ||
						result.Contents.IsNullOrEmpty())
					return;

				foreach(var content in result.Contents)
					UpdateItem(content);

				// The aggregations are recomputed after the updated rows are in place.
				BranchAggregations.Refresh(BranchInfo, BranchColumns);
			}
		}

		private readonly object _contentSync = new object();

        void IDisposable.Dispose()
        {
			Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// These are static events, so the view must unsubscribe here or the event keeps
				// the disposed view alive.
				BranchColumns.Changed -= BranchColumnsChanged;
				BranchColumns.Deleted -= BranchColumnsChanged;
			}
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup: the sort and column-order handlers wired here persist the user's changes
		/// into BranchColumns.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Transparent;
			Name = "TorviviaContentDataView";
			ColumnOrderChanged += TorviviaContentDataViewColumnOrderChanged;
			SortChanged += TorviviaContentDataViewSortChanged;
			ResumeLayout(false);
		}
	}
}
