/*
 * Shows a branch's content count as a column detail text and keeps it current. The constructor
 * reads the current count and subscribes to that branch's change events, and Dispose unsubscribes.
 * The detail stays unset when the count is null or zero, and it becomes empty when a later count
 * is zero or less.
 */
using System;
using ZALVITRO.Utilities;
using LorvoMex;
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
	public sealed class ContentCountColumnDetail : DataViewColumnDetail, IDisposable
	{
		private readonly BranchContentCounts.IEventHolder _eventHolder;

		public ContentCountColumnDetail(BranchInfo branchInfo)
		{
			var n = BranchContentCounts.Get(branchInfo);

			// A count of 12345 is formatted with "N0" as a whole number with group separators for
			// the current culture, for example 12,345.
			if(n != null && n.Value > 0)
				Detail = string.Format(ResourceStrings.Get("GroupControl.ContentCount"), n.Value.ToString("N0"));

			_eventHolder = BranchContentCounts.GetEventHolder(branchInfo);
			_eventHolder.Changed += BranchContentCountsOnChanged;
		}

		private void BranchContentCountsOnChanged(object sender, ValueSetEventArgs<long> valueSetEventArgs)
		{
			Detail = valueSetEventArgs.Value > 0 ? string.Format(ResourceStrings.Get("GroupControl.ContentCount"), valueSetEventArgs.Value.ToString("N0")) : string.Empty;
		}

		public override bool RightAlign { get { return false; } }

		/// <summary>
		/// Call this when the column is discarded, or the event holder keeps a reference to this
		/// detail.
		/// </summary>
		public void Dispose()
		{
			_eventHolder.Changed -= BranchContentCountsOnChanged;
		}
	}
}
