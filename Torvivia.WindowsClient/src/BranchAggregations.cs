/*
 * Fetches column aggregation values for a branch in the background and passes them to subscribers
 * keyed by aggregation type and property definition id. A static map holds one BranchAggregations
 * per distinct BranchInfo, created on first use. Refresh starts a task that picks one of three
 * service calls: for a click-finder branch, a magnet, or a group. The task then raises Changed on
 * each matching EventHolder with the property's display value. Subscribers register through
 * AddEvent and RemoveEvent. DoRefresh never creates holders, so values for properties nobody has
 * subscribed to are dropped.
 */
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Torvivia.WindowsClient
{
	public sealed class BranchAggregations
	{
        [NotNull]
        private readonly BranchInfo _branchInfo;

        /// <summary>
        /// One event source per aggregation type and property definition id, shared by every
        /// branch. A single refresh therefore notifies all subscribers of that pair, whatever
        /// branch they show.
        /// </summary>
        private sealed class EventHolder
		{
		    [NotNull]
		    private readonly static object EventHolderSync;
		    [CanBeNull]
		    private readonly static Dictionary<ColumnAggregationType, Dictionary<Guid, EventHolder>> EventHolderInstances;

            public event EventHandler<ValueSetEventArgs<string>> Changed;

            public void InvokeChanged([CanBeNull] string newValue)
            {
                Changed.InvokeEvent(this, new ValueSetEventArgs<string>(newValue));
            }

            private EventHolder()
            {
            }

            /// <summary>
            /// Prefills an inner dictionary for every ColumnAggregationType value, so Get can index
            /// EventHolderInstances[aggregationType] without a missing-key check.
            /// </summary>
            static EventHolder()
            {
                EventHolderSync = new object();
                EventHolderInstances = new Dictionary<ColumnAggregationType, Dictionary<Guid, EventHolder>>();
                // ReSharper disable PossibleNullReferenceException
                foreach (ColumnAggregationType aggregationType in Enum.GetValues(typeof(ColumnAggregationType))) {
                    EventHolderInstances[aggregationType] = new Dictionary<Guid, EventHolder>(GuidComparer.Instance);
                }
                // ReSharper restore PossibleNullReferenceException
            }

            /// <summary>
            /// Looks up the holder under the lock. It creates and stores one only when
            /// createIfNotExists is true; otherwise an unknown id returns null.
            /// </summary>
            [ContractAnnotation("createIfNotExists:true=>notnull; createIfNotExists:false=>canbenull")]
		    public static EventHolder Get(ColumnAggregationType aggregationType, Guid propDefId, bool createIfNotExists = false)
		    {
                EventHolder eventHolder;

                lock (EventHolderSync) {
		            var dict = EventHolderInstances[aggregationType];
                    if (!dict.TryGetValue(propDefId, out eventHolder)) {
                        if (createIfNotExists) {
                            dict[propDefId] = eventHolder = new EventHolder();
                        }
                    }
                }

                return eventHolder;
		    }
		}

		[NotNull]
		private static readonly object Sync = new Object();
		[NotNull]
		private static readonly Dictionary<BranchInfo, BranchAggregations> Instances = new Dictionary<BranchInfo, BranchAggregations>();

        private BranchAggregations([NotNull] BranchInfo branchInfo)
        {
            _branchInfo = branchInfo;
        }

		/// <summary>
		/// A null or empty id list returns at once, so no service call is made for a branch without
		/// columns.
		/// </summary>
		private void Refresh([CanBeNull] Guid[] propDefIds)
		{
		    if (propDefIds.IsNullOrEmpty())
		    {
		        return;
		    }

		    // DoRefresh runs as a task, so Refresh returns before the service call finishes, and
		    // Changed handlers are raised from inside that task.
		    Task.Factory.StartNew(DoRefresh, propDefIds);
		}

        [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
		private void DoRefresh(object arg)
		{
		    var propDefIds = (Guid[])arg;
            Dictionary<ColumnAggregationType, TorviviaProperty[]> aggregations;

		    // Search results are aggregated by group id, magnet branches by magnet id with
		    // affinity and the dynamic-child flag, and plain groups by group id with affinity and
		    // visibility status.
		    if (_branchInfo.BranchId.IsClickFinderBranchId)
		    {
		        aggregations = ServiceClient.TorviviaServiceClient
                                            .GetSearchResultsAggregations(new GetSearchResultsAggregationsArg { ForGroupId = _branchInfo.BranchId.GroupId, PropDefIds = propDefIds }).Aggregations;
		    }
		    else if (_branchInfo.BranchId.MagnetId.IsNotEmpty())
		    {
		        aggregations = ServiceClient.TorviviaServiceClient
                                            .GetMagnetContentAggregations(new GetMagnetContentAggregationsArg {MagnetId = _branchInfo.BranchId.MagnetId, PropDefIds = propDefIds, AffinityType = _branchInfo.Affinity, IgnoreDynContWithDynChildAffinity = _branchInfo.IgnoreDynContWithDynChildAffinity}).Aggregations;
		    }
		    else
		    {
		        aggregations = ServiceClient.TorviviaServiceClient
                                            .GetGroupContentAggregations(new GetGroupContentAggregationsArg { GroupId = _branchInfo.BranchId.GroupId, PropDefIds = propDefIds, IgnoreMagnetAffinity = _branchInfo.Affinity, VisibilityStatus = _branchInfo.VisibilityStatus }).Aggregations;
		    }

		    // A null map from the service means there is nothing to report, and no handler is
		    // called.
		    if (aggregations == null) {
		        return;
		    }

            foreach (var pair in aggregations) {
                // If server has no cached aggregation value for a requested property aggregation of a branch then value is a array with length 0.
                if (pair.Value.HasValues()) {
                    foreach (var torviviaProperty in pair.Value) {
                        // Without createIfNotExists, this yields null when no one subscribed for
                        // the pair, and the ?. call skips it.
                        var eventHolder = EventHolder.Get(pair.Key, torviviaProperty.PropertyDefId);
                        eventHolder?.InvokeChanged(torviviaProperty.DisplayValue);
                    }
                }
            }
		}

		/// <summary>
		/// Returns the cached instance for this BranchInfo or creates it under the lock. Keys match
		/// through BranchInfo.Equals, so two equal infos share one instance.
		/// </summary>
		private static BranchAggregations Get(BranchInfo branchInfo)
		{
		    BranchAggregations ret;

			lock (Sync)
			{
				if (!Instances.TryGetValue(branchInfo, out ret)) {
					Instances[branchInfo] = ret = new BranchAggregations(branchInfo);
				}
			}

			return ret;
		}

        public static void Refresh(BranchInfo branchInfo, [CanBeNull] BranchColumns branchColumns)
		{
			if (branchColumns != null) {
				// Sends the PropDefId of every column as the list of properties to aggregate. A
				// null branchColumns does nothing.
				Get(branchInfo).Refresh(Array.ConvertAll(branchColumns.Columns, ci => ci.PropDefId));
			}
		}

	    public static void AddEvent(ColumnAggregationType aggregationType, Guid propDefId, [NotNull] EventHandler<ValueSetEventArgs<string>> eventHandler)
	    {
	        EventHolder.Get(aggregationType, propDefId, true).Changed += eventHandler;
	    }

	    public static void RemoveEvent(ColumnAggregationType aggregationType, Guid propDefId, [NotNull] EventHandler<ValueSetEventArgs<string>> eventHandler)
	    {
	        // Even removal creates the holder if it is missing, because Get is called with
	        // createIfNotExists set to true.
	        EventHolder.Get(aggregationType, propDefId, true).Changed -= eventHandler;
	    }
    }
}
