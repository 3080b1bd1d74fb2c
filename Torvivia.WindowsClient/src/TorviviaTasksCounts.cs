/*
 * Holds the last task counts fetched from the service, per magnet id and in total, behind one
 * lock. Refresh replaces the whole table from a server response. After releasing the lock it
 * raises the total-count event, one ContentEventHolder notification per changed count, and
 * MagnetIdsChanged when the set of magnets differs. Readers get 0 for unknown magnets and a copy
 * of the id set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public static class TorviviaTasksCounts
    {
        [NotNull]
        private static readonly object Sync = new object();
        [NotNull]
        private static readonly Dictionary<Guid, int> TasksCounts = new Dictionary<Guid, int>(GuidComparer.Instance);
        /// <summary>
        /// Query date of the last accepted response; responses dated earlier are dropped.
        /// </summary>
        private static long _queryDate;
        private static int _totalTasksCount;
        [NotNull]
        private static HashSet<Guid> _magnetIds = new HashSet<Guid>(GuidComparer.Instance);
        public static int TotalTasksCount
        {
            get
            {
                lock (Sync)
                {
                    return _totalTasksCount;
                }
            }
        }
        public static int MagnetTasksCount(Guid magnetId)
        {
            lock (Sync)
            {
                int result;
                // A magnet with no entry leaves result at 0.
                TasksCounts.TryGetValue(magnetId, out result);
                return result;
            }
        }
        public static HashSet<Guid> MagnetIds
        {
            get
            {
                lock (Sync)
                {
                    // A copy, so callers may change it without touching the shared set.
                    return new HashSet<Guid>(_magnetIds, GuidComparer.Instance);
                }
            }
        }
        public static event Action TotalTasksCountChanged;
        public static event Action MagnetIdsChanged;
        public static void Refresh()
        {
            GetTasksCountsResponse serverResult = ServiceClient.TorviviaServiceClient.GetTasksCounts(new GetTasksCountsArg());
            if (serverResult.Result != GetTasksCountsResult.Successfully) return;
            bool countChanged = false;
            var changedMagnetIds = new List<Guid>();
            bool magnetIdsChanged = false;
            lock (Sync)
            {
                // Equal dates are still accepted: with _queryDate at 100, a response dated 90 is
                // dropped but one dated 100 replaces the table.
                if (serverResult.QueryDate < _queryDate) return;
                _queryDate = serverResult.QueryDate;
                var oldTasksCounts = new Dictionary<Guid, int>(TasksCounts, GuidComparer.Instance);
                TasksCounts.Clear();
                int newTotalTasksCount = 0;
                if (serverResult.TasksCounts.HasValues())
                {
                    // Flattens the inner collections that pass Tools.CollectionHasValues into one
                    // sequence of magnet-id and count pairs; Dictionary.Add throws if one magnet
                    // id appears twice.
                    var pairs =
                        serverResult.TasksCounts.Values.Where(Tools.CollectionHasValues)
                                    .SelectMany(LambdaTools.GetSelf);
                    foreach (var pair in pairs)
                    {
                        newTotalTasksCount += pair.Value;
                        TasksCounts.Add(pair.Key, pair.Value);
                        int oldTasksCount;
                        // A magnet absent before reads as 0, so a new magnet with 2 tasks counts
                        // as changed while a new one with 0 does not.
                        oldTasksCounts.TryGetValue(pair.Key, out oldTasksCount);
                        if (oldTasksCount != pair.Value) changedMagnetIds.Add(pair.Key);
                    }
                }
                if (newTotalTasksCount != _totalTasksCount)
                {
                    countChanged = true;
                    _totalTasksCount = newTotalTasksCount;
                }
                var newMagnetIds = new HashSet<Guid>(TasksCounts.Keys, GuidComparer.Instance);
                if (!_magnetIds.SetEquals(newMagnetIds))
                {
                    magnetIdsChanged = true;
                    _magnetIds = newMagnetIds;
                }
            }
            // Handlers run outside the lock, so they can read these counts again without blocking.
            if (countChanged) TotalTasksCountChanged.InvokeAction();
            foreach (var magnetId in changedMagnetIds) ContentEventHolder.InvokeTasksCountChanged(magnetId);
            if (magnetIdsChanged) MagnetIdsChanged.InvokeAction();
        }
    }
}
