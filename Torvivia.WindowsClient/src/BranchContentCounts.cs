namespace Torvivia.WindowsClient
{
    using System;
    using System.Collections.Generic;
    using ZALVITRO.Utilities;
    using JetBrains.ReSharper.Annotations;

    /// <summary>
    /// Caches the number of contents under certain branches =&gt; possibly heavy load is avoided.
    /// </summary>
    public static class BranchContentCounts
    {
        /// <summary>
        /// Holder of changed-event.
        /// </summary>
        public interface IEventHolder
        {
            /// <summary>
            /// Event.
            /// </summary>
            [CanBeNull] event EventHandler<ZALVITRO.Utilities.ValueSetEventArgs<long>> Changed;
        }



        /// <summary>
        /// Event holder.
        /// </summary>
        sealed class EventHolder : IEventHolder
        {
            /// <summary>
            /// Events.
            /// </summary>
            [CanBeNull] EventHandler<ZALVITRO.Utilities.ValueSetEventArgs<long>> _changed;

            /// <summary>
            /// Private so that holders are only created through GetEventHolder, which keeps one
            /// holder per branch in the Instances map.
            /// </summary>
            EventHolder()
            {
            }

            /// <summary>
            /// Event
            /// </summary>
            [CanBeNull] public event EventHandler<ZALVITRO.Utilities.ValueSetEventArgs<long>> Changed
            {
                // Lock-free add: retry until no other thread swapped the delegate between the read
                // and the CompareExchange, so concurrent subscriptions are never lost.
                add
                {
                    EventHandler<ZALVITRO.Utilities.ValueSetEventArgs<long>> eh = _changed;
                    EventHandler<ZALVITRO.Utilities.ValueSetEventArgs<long>> c;
                    do
                    {
                        c = eh;
                        EventHandler<ZALVITRO.Utilities.ValueSetEventArgs<long>> n =
                            (EventHandler<ZALVITRO.Utilities.ValueSetEventArgs<long>>) Delegate.Combine(c, value);
                        // CompareExchange returns the value it found; if that differs from c
                        // another thread changed the delegate and the loop combines again from the
                        // newer value.
                        eh = System.Threading.Interlocked.CompareExchange(ref _changed, n, c);
                    } while (eh != c);
                }
                // Same retry scheme as add, so a concurrent add or remove cannot be overwritten.
                remove
                {
                    EventHandler<ZALVITRO.Utilities.ValueSetEventArgs<long>> eh = _changed;
                    EventHandler<ZALVITRO.Utilities.ValueSetEventArgs<long>> c;
                    do
                    {
                        c = eh;
                        EventHandler<ZALVITRO.Utilities.ValueSetEventArgs<long>> n =
                            (EventHandler<ZALVITRO.Utilities.ValueSetEventArgs<long>>) Delegate.Remove(c, value);
                        eh = System.Threading.Interlocked.CompareExchange(ref _changed, n, c);
                    } while (eh != c);
                }
            }



            static readonly object InstancesSync = new object();
            /// <summary>
            /// Holders are never removed, so every branch that was ever subscribed keeps its holder
            /// for the life of the process.
            /// </summary>
            static readonly Dictionary<BranchInfo, EventHolder> Instances = new Dictionary<BranchInfo, EventHolder>();

            /// <summary>
            /// Invokes 'Changed' event for <paramref name="branchInfo"/>.
            /// </summary>
            /// <param name="branchInfo">Branch info.</param>
            /// <param name="count">Count.</param>
            public static void InvokeChanged(BranchInfo branchInfo, long count)
            {
                // Passes false so that raising an event for a branch nobody subscribed to does not
                // create a holder.
                EventHolder eh = GetEventHolder(branchInfo, false);
                if (eh != null)
                    eh._changed.InvokeEvent(branchInfo, () => new ZALVITRO.Utilities.ValueSetEventArgs<long>(count));
            }

            /// <summary>
            /// Gets the event holder for <paramref name="branchInfo"/>.
            /// </summary>
            /// <param name="branchInfo">Branch info.</param>
            /// <param name="createIfNotExists">If <c>true</c> create a new holder if not existing.</param>
            [ContractAnnotation("createIfNotExists:true=>notnull; createIfNotExists:false=>canbenull")]
            public static EventHolder GetEventHolder(BranchInfo branchInfo, bool createIfNotExists = true)
            {
                // Lookup and insert happen under one lock so two threads cannot create two holders
                // for the same branch.
                lock (InstancesSync)
                {
                    EventHolder eh;
                    if (!Instances.TryGetValue(branchInfo, out eh))
                        if (createIfNotExists)
                            Instances[branchInfo] = eh = new EventHolder();
                    return eh;
                }
            }
        }



        static readonly object Sync = new object();
        /// <summary>
        /// Keyed by BranchInfo, so the cache relies on its equality and hash code.
        /// </summary>
        static readonly Dictionary<BranchInfo, long> ContentCounts = new Dictionary<BranchInfo, long>();

        /// <summary>
        /// Sets the content count of <paramref name="branchInfo"/>.
        /// </summary>
        /// <param name="branchInfo">Branch info.</param>
        /// <param name="count">Count.</param>
        public static void Set(BranchInfo branchInfo, long count)
        {
            // The event fires for a first value and for any value that differs from the cached
            // one; setting the same count again stays silent.
            bool eventChanged = true;
            long cachedCount;
            lock (Sync)
            {
                if (ContentCounts.TryGetValue(branchInfo, out cachedCount) && cachedCount == count)
                    eventChanged = false;
                else
                    ContentCounts[branchInfo] = count;
            }
            // Raised outside the lock so handlers can call Get or Set without deadlocking on Sync.
            if (eventChanged)
                EventHolder.InvokeChanged(branchInfo, count);
        }

        /// <summary>
        /// Gets the cached content count of <paramref name="branchInfo"/>.
        /// </summary>
        /// <param name="branchInfo">Branch info.</param>
        [CanBeNull]
        public static long? Get(BranchInfo branchInfo)
        {
            lock (Sync)
            {
                long c;
                // Null means the count was never cached, which is different from a cached zero.
                return ContentCounts.TryGetValue(branchInfo, out c) ? c : (long?) null;
            }
        }

        /// <summary>
        /// Gets event holder for a branch.
        /// </summary>
        /// <param name="branchInfo">Branch info.</param>
        [NotNull]
        public static IEventHolder GetEventHolder(BranchInfo branchInfo)
        {
            return EventHolder.GetEventHolder(branchInfo);
        }

    }
}
