/*
 * Shows an aggregated value for one column, as a string. A handler is registered under the
 * column's aggregation type and PropDefId, and Dispose removes it under the same key.
 */
using System;
using ZALVITRO.Utilities;
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
	public sealed class PropDefColumnDetail : DataViewColumnDetail, IDisposable
	{
		private readonly ColumnInfo _columnInfo;

		public PropDefColumnDetail(ColumnInfo columnInfo)
		{
			_columnInfo = columnInfo;
			BranchAggregations.AddEvent(columnInfo.AggregationType, columnInfo.PropDefId, OnChanged);
		}

		public override bool RightAlign { get { return true; } }

		private void OnChanged(object sender, ValueSetEventArgs<string> eventArgs)
		{
			// The aggregation text is shown as received, with no formatting.
			Detail = eventArgs.Value;
		}

		public void Dispose()
		{
			var columnInfo = _columnInfo;

			BranchAggregations.RemoveEvent(columnInfo.AggregationType, _columnInfo.PropDefId, OnChanged);
		}
	}
}
