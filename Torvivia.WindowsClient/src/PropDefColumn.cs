/*
 * Represents one data-view column bound to a property definition and identified by its PropDefId.
 * The constructor picks the detail: the name column shows the content count and every other column
 * shows an aggregation. It also subscribes to the static CaptionChanged event so the header text
 * can update. The Dispose method reverses both steps.
 */
using System;
using ZALVITRO.Utilities;
using LorvoMex;
using static Torvivia.WindowsClient.Cache;
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;
using GarleVia;

namespace Torvivia.WindowsClient
{
	public sealed class PropDefColumn : DataViewColumn, IDisposable
	{
		public readonly Guid PropDefId;
		private readonly bool _neverSortable;
		private readonly DataViewColumnDetail _columnDetail;

		public PropDefColumn(BranchInfo branchInfo, ColumnInfo columnInfo, bool neverSortable = false)
		{
			PropDefId = columnInfo.PropDefId;
			Width = columnInfo.Width;
			_neverSortable = neverSortable;
			// IsNameColumn reads PropDefId, so PropDefId must already be assigned when this line
			// runs.
			_columnDetail = IsNameColumn
								? new ContentCountColumnDetail(branchInfo)
								: new PropDefColumnDetail(columnInfo);

			PropertyDefinitions.CaptionChanged += PropertyDefinitionOnCaptionChanged;
		}

		private void PropertyDefinitionOnCaptionChanged(object sender, PropertyDefinitions.CaptionChangedEventArgs captionChangedEventArgs)
		{
			// CaptionChanged is raised for every property definition, so only the caption of this
			// column's PropDefId raises a header update.
			if (captionChangedEventArgs.PropDefId == PropDefId)
				InvokeHeaderTextChanged();
		}

		public override DataViewColumnType ColumnType { get { return DataViewColumnType.Text; } }
		public override bool IsNameColumn { get { return PropDefId == PropertyDefinitionInfo.Name.Id; } }

		public override bool RightAligned
		{
			get
			{
				// Date and long values are right-aligned, and every other property type is
				// left-aligned.
				switch (PropertyDefinitions.GetPropType(PropDefId))
				{
					case PropertyDefinitionType.DateTimePropDef:
					case PropertyDefinitionType.LongPropDef:
						return true;
					default:
						return false;
				}
			}
		}

		public override string HeaderText { get { return PropertyDefinitions.GetCaption(PropDefId); } }
		/// <summary>
		/// The neverSortable flag overrides the property definition, so such a column cannot be
		/// sorted even when its property allows sorting.
		/// </summary>
		public override bool Sortable { get { return !_neverSortable && PropertyDefinitions.IsSortable(PropDefId); } }
		public override DataViewColumnDetail ColumnDetail { get { return _columnDetail; } }

		/// <summary>
		/// Two columns are equal when they bind the same PropDefId, whatever their width or detail.
		/// </summary>
		public override bool Equals(DataViewColumn other)
		{
			var pdc = other as PropDefColumn;

			return pdc != null && pdc.PropDefId == PropDefId;
		}

		/// <summary>
		/// The detail is disposed through TryDispose because its static type is
		/// DataViewColumnDetail.
		/// </summary>
		void IDisposable.Dispose()
		{
			(_columnDetail as IDisposable).TryDispose();

			PropertyDefinitions.CaptionChanged -= PropertyDefinitionOnCaptionChanged;
		}
	}
}
