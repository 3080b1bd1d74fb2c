/*
 * Keeps property arrays for content items, keyed by content id and tagged with a version. They are
 * fetched lazily from the service. Items that are not content, and items still carrying their own
 * Properties, are answered directly from the object. For other content, the cache is used and
 * refetched when there is no entry or the entry is older than content.Version. SetProperties moves
 * a content item's sorted properties into the cache and clears them on the object. Every cache
 * access happens under Sync, including the service calls, so concurrent callers wait for one
 * another.
 */
namespace Torvivia.WindowsClient
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using TorviviaServiceReference;
    using ZALVITRO.Utilities;
    using JetBrains.ReSharper.Annotations;

    static class PropertiesCache
    {
        /// <summary>
        /// GroupId lets RemoveGroup drop entries by group, and Version decides whether an entry is
        /// stale.
        /// </summary>
        class PropertyCacheEntry
        {
            public readonly Guid GroupId;
            public readonly int Version;
            [NotNull] public readonly TorviviaProperty[] Properties;

            public PropertyCacheEntry(Guid groupId, int version,
                                      [CanBeNull] TorviviaProperty[] properties)
            {
                GroupId = groupId;
                Version = version;
                // A null array is stored as an empty array, so readers never need a null check.
                Properties = properties ?? Empty<TorviviaProperty>.Array;
            }
        }

        [NotNull] static readonly object Sync = new object();
        [NotNull]
        static readonly Dictionary<Guid, PropertyCacheEntry> CachedProperties = new Dictionary<Guid, PropertyCacheEntry>(GuidComparer.Instance);

        [NotNull]
        internal static TorviviaProperty[] GetProperties(
            [CanBeNull] this ITorviviaContent content,
            Func<TorviviaProperty, bool> match = null)
        {
            if (content == null)
            {
                return Empty<TorviviaProperty>.Array;
            }

            // For an item that is not content, null properties are treated as empty and the cache
            // is never touched.
            if (!content.IsContent)
            {
                return match != null
                           ? content.Properties.NullToEmpty()
                                    .Where(match)
                                    .ToArray()
                           : content.Properties.NullToEmpty()
                                    .CloneObj();
            }

            if (content.Properties != null)
            {
                return match != null
                           ? content.Properties
                                    .Where(match)
                                    .ToArray()
                           : content.Properties.CloneObj();
            }

            lock (Sync)
            {
                PropertyCacheEntry pce;
                // Refetches when the cached version is lower. Example: cached 3, content 4 fetches
                // again; cached 4, content 3 keeps the cached entry.
                if (!CachedProperties.TryGetValue(content.Id, out pce) || pce.Version < content.Version)
                {
                    var r =
                        ServiceClient.TorviviaServiceClient.GetContentProperties(
                            new GetContentPropertiesArg(content.Id));
                    if (r.Result == GetContentPropertiesResult.Successfully)
                    {
                        CachedProperties[content.Id] = pce =
                            new PropertyCacheEntry(content.GroupId, r.Version, r.Properties);
                    }
                    else
                    {
                        // On failure an empty entry is returned without being stored, so the next
                        // call tries the service again.
                        pce = new PropertyCacheEntry(Guid.Empty, 0, null);
                    }
                }
                return match != null ? pce.Properties.Where(match).ToArray() : pce.Properties.CloneObj();
            }
        }

        [NotNull]
        internal static IEnumerable<T> GetProperties<T>(
            [CanBeNull] this ITorviviaContent content,
            Guid propDefId) where T : TorviviaProperty
        {
            // The type and definition-id filters are applied lazily over the array returned by
            // GetProperties.
            return
                GetProperties(content)
                    .OfType<T>()
                    .Where(p => p.PropertyDefId == propDefId);
        }

        [ContractAnnotation("content:null=>false; match:null=>halt")]
        internal static bool PropertyExists([CanBeNull] this ITorviviaContent content, [NotNull] Predicate<TorviviaProperty> match)
        {
            if (content == null)
            {
                return false;
            }

            if (!content.IsContent)
            {
                // Unlike the content path, a null array here simply means no match.
                return content.Properties != null && Array.Exists(content.Properties, match);
            }

            if (content.Properties != null)
            {
                return Array.Exists(content.Properties, match);
            }

            lock (Sync)
            {
                PropertyCacheEntry pce;
                if (!CachedProperties.TryGetValue(content.Id, out pce) || pce.Version < content.Version)
                {
                    var r =
                        ServiceClient.TorviviaServiceClient.GetContentProperties(
                            new GetContentPropertiesArg(content.Id));
                    if (r.Result == GetContentPropertiesResult.Successfully)
                    {
                        CachedProperties[content.Id] = pce =
                            new PropertyCacheEntry(content.GroupId, r.Version, r.Properties);
                    }
                    else
                    {
                        // A failed fetch reports no match and caches nothing.
                        return false;
                    }
                }
                return Array.Exists(pce.Properties, match);
            }
        }

        /// <summary>
        /// Never calls the service. It is true only when the object carries properties or a cache
        /// entry is at least as new as the content.
        /// </summary>
        [ContractAnnotation("null=>false")]
        internal static bool HasProperties([CanBeNull] TorviviaContent content)
        {
            if (content == null)
            {
                return false;
            }

            if (content.Properties != null)
            {
                return true;
            }

            lock (Sync)
            {
                PropertyCacheEntry pce;
                return CachedProperties.TryGetValue(content.Id, out pce)
                       && pce.Version >= content.Version;
            }
        }

        internal static void SetProperties([NotNull] TorviviaContent content)
        {
            if (content.Properties == null)
                return;
            // The array is sorted by Position in place, even for items that are not content and
            // are never cached.
            Array.Sort(content.Properties, (p1, p2) => p1.Position.CompareTo(p2.Position));
            if (content.IsContent)
            {
                lock (Sync)
                {
                    PropertyCacheEntry pce;
                    // An equal version replaces the entry (<=), while readers refetch only for a
                    // strictly lower one. The properties are cleared on the object only when they
                    // are stored; otherwise the object keeps them.
                    if (!CachedProperties.TryGetValue(content.Id, out pce) || pce.Version <= content.Version)
                    {
                        CachedProperties[content.Id] = new PropertyCacheEntry(content.GroupId, content.Version,
                                                                              content.Properties);
                        content.Properties = null;
                    }
                }
            }
        }

        internal static void RemoveGroup(Guid groupId)
        {
            lock (Sync)
            {
                // The snapshot made by ToArray allows removing entries while the filtered pairs
                // are being enumerated.
                foreach (var pair in CachedProperties.ToArray().Where(pair => pair.Value.GroupId == groupId))
                {
                    CachedProperties.Remove(pair.Key);
                }
            }
        }
    }
}
