/*
 * Keeps process-wide in-memory caches of data fetched through ServiceClient.TorviviaServiceClient:
 * display names and icons per content id, property definitions and groups, stamp fields and
 * actions, group emails, templates, search queries, recent fulltexts and two id maps. Most nested
 * classes work the same way: look up under their own lock, call the service on a miss, store a
 * successful result and return it, so a failed call leaves nothing cached and the next caller asks
 * again. Names, Icons and ProvideNamesAndIcons share the outer dictionaries and locks.
 * ProvideNamesAndIcons is the only method holding both locks, taking NamesSync before IconsSync.
 * Remove and Clear methods, and a few ContentEventHolder subscriptions, drop entries so the next
 * Get refetches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using ContentType = GarleVia.ContentType;
using GetContentDetailsArg = Torvivia.WindowsClient.TorviviaServiceReference.GetContentDetailsArg;

namespace Torvivia.WindowsClient
{
    internal static class Cache
    {
        /// <summary>
        /// Resource id returned for a ContentId whose Guid is empty; it is the default
        /// emptyGuidResourceId of every name getter.
        /// </summary>
        internal const string SystemNameResourceId = "Name.System";
        /// <summary>
        /// Fallback text when a name cannot be obtained and no defaultValue is given, also used for
        /// unknown property and group captions.
        /// </summary>
        private const string UnknownNameResourceId = "Name.Unknown";
        /// <summary>
        /// NamesSync guards CachedNames, SwitchedUserNames and NextTryGetNameTime; IconsSync guards
        /// CachedIcons.
        /// </summary>
        private static readonly object NamesSync = new object();
        private static readonly object IconsSync = new object();

        /// <summary>
        /// ContentId values are used directly as keys here, so they go through the type's implicit
        /// conversion to Guid.
        /// </summary>
        private static readonly Dictionary<Guid, string> CachedNames = new Dictionary<Guid, string>(GuidComparer.Instance);
        /// <summary>
        /// Holds the "last, first" form built by GetSwitchedUsername; every path that stores a
        /// fresh name removes the entry so it is rebuilt from the new name.
        /// </summary>
        private static readonly Dictionary<Guid, string> SwitchedUserNames = new Dictionary<Guid, string>(GuidComparer.Instance);
        /// <summary>
        /// Back-off state for single-name fetches in Names.TryGet; an entry exists from the first
        /// attempt until a name is stored or Remove is called.
        /// </summary>
        private static readonly Dictionary<Guid, NextTry> NextTryGetNameTime = new Dictionary<Guid, NextTry>(GuidComparer.Instance);
        /// <summary>
        /// May hold the shared Icons.Empty container as a negative entry meaning the server sent no
        /// icon, which keeps later getters from requesting it again.
        /// </summary>
        private static readonly Dictionary<Guid, IconContainer> CachedIcons = new Dictionary<Guid, IconContainer>(GuidComparer.Instance);

        /// <summary>
        /// Provides names and icons for given ids. 
        /// All names and icons are provided to <see cref="Cache.Names"/> and <see cref="Cache.Icons"/> via <see cref="CachedNames"/> and <see cref="CachedIcons"/> respectively.
        /// </summary>
        /// <param name="ids">Ids of objects for which names and icons should be loaded.</param>
        internal static void ProvideNamesAndIcons(ContentId[] ids)
        {
            // Null or empty input returns at once without a service call.
            if (ids.IsNullOrEmpty()) return;
            // Both locks are held for the whole method, including the service call, so concurrent
            // Names and Icons lookups wait for it to finish.
            lock (NamesSync)
            lock (IconsSync)
            {
                // Collects each id still lacking an icon, so a duplicate in ids yields only one
                // icon request, and later tells which response entries without an icon must be
                // cached as Icons.Empty.
                var idsToDebug = new HashSet<Guid>(GuidComparer.Instance);
                // Starts with a name-only request for every id not yet in CachedNames; icon needs
                // are merged into these below.
                var idsToRequest = Array.ConvertAll(
                    array: Array.FindAll(array: ids, match: id => !CachedNames.ContainsKey(id)),
                    converter: id => new ContentDetailRequest
                        {
                            ContentId = id,
                            ContentType = id.ContentType,
                            Type = ContentDetailType.Name
                        });
                var reqList = new List<ContentDetailRequest>();
                foreach (var id in ids)
                {
                    // Add returns false for an id already seen, so duplicates are handled once.
                    if (!CachedIcons.ContainsKey(id) && idsToDebug.Add(id))
                    {
                        // If a name request for the same id exists, the Icon flag is OR-ed into it
                        // so one request asks for both. Example: ids [A, B], A has a cached name
                        // but no icon, B has neither: idsToRequest = [B(Name)]; A gets a new
                        // A(Icon) entry, B becomes B(Name|Icon), and the final list is [A(Icon),
                        // B(Name|Icon)].
                        var ix = Array.FindIndex(idsToRequest, r => r.ContentId == id);
                        if (ix >= 0)
                        {
                            // The element is read, changed and written back, so the change lands
                            // in the array whether ContentDetailRequest is a value or a reference
                            // type.
                            var r = idsToRequest[ix];
                            r.Type |= ContentDetailType.Icon;
                            idsToRequest[ix] = r;
                        }
                        else reqList.Add(new ContentDetailRequest { ContentId = id, ContentType = id.ContentType, Type = ContentDetailType.Icon });
                    }
                }
                // Icon-only requests come first, followed by the name requests, which may carry
                // the Icon flag too.
                reqList.AddRange(idsToRequest);

                // With every name and icon already cached, no service call is made.
                if (reqList.Count > 0)
                {
                    var temp = ServiceClient.TorviviaServiceClient.GetContentDetails(new GetContentDetailsArg { Requests = reqList.ToArray() });
                    // An unsuccessful result caches nothing, so the same ids are requested again
                    // on the next call.
                    if (temp.Result == GetContentDetailsResult.Successfully)
                    foreach (var r in temp.ContentDetails)
                    {
                        // A name is stored only when the entry carries the Name flag and a
                        // non-null name; storing it drops the stale switched form and any back-off
                        // entry so TryGet stops waiting.
                        if ((r.Type & ContentDetailType.Name) != 0 && r.Name != null)
                        {
                            CachedNames[r.Id] = r.Name;
                            SwitchedUserNames.Remove(r.Id);
                            NextTryGetNameTime.Remove(r.Id);
                        }
                        // The 12-pixel image is scaled down from the 48-pixel bytes, while 16, 32
                        // and 48 use the sizes the server sent; each goes through
                        // MemCachedImage.Get under a "size id" key, and any size that comes back
                        // null leaves that field null.
                        if ((r.Type & ContentDetailType.Icon) != 0)
                        {
                            MemCachedImage img12;
                            using (var image64 = r.Icon.Icon48.ToImage())
                            using (var image12 = new Bitmap(image64, 12, 12))
                                img12 = MemCachedImage.Get(image12.ToByteArray(ImageFormat.Png), "12x12 " + r.Id, true);
                            var img16 = MemCachedImage.Get(r.Icon.Icon16, "16x16 " + r.Id, true);
                            var img32 = MemCachedImage.Get(r.Icon.Icon32, "32x32 " + r.Id, true);
                            var img48 = MemCachedImage.Get(r.Icon.Icon48, "48x48 " + r.Id, true);
                            CachedIcons[r.Id] = new IconContainer
                                {
                                    Name = r.Icon.OriginalFilename,
                                    Icon12 = img12 == null ? null : new Images12(img12, r.Id.ToString()),
                                    Icon16 = img16 == null ? null : new Images16(img16, r.Id.ToString()),
                                    Icon32 = img32 == null ? null : new Images32(img32, r.Id.ToString()),
                                    Icon48 = img48 == null ? null : new Images48(img48, r.Id.ToString())
                                };
                        }
                        else if (idsToDebug.Contains(r.Id)) CachedIcons[r.Id] = Icons.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Per-id image set; any size can be null, and Icons.Empty has all fields null.
        /// </summary>
        internal sealed class IconContainer
        {
            internal string Name;
            internal Images12 Icon12;
            internal Images16 Icon16;
            internal Images32 Icon32;
            internal Images48 Icon48;
        }

        /// <summary>
        /// Back-off record for a single name fetch: Time is the earliest moment a new attempt may
        /// start, and InWork is true while some thread is fetching.
        /// </summary>
        internal sealed class NextTry
        {
            public DateTime Time { get; private set; }
            public bool InWork { get; set; }

            private int _tries;

            public NextTry()
            {
                // A new entry is created by the thread that starts the first fetch, so it is
                // InWork at once; if that fetch fails, retries are refused for 500 ms from
                // creation.
                Time = DateTime.UtcNow.AddTicks(500 * TimeSpan.TicksPerMillisecond);
                InWork = true;
            }

            /// <summary>
            /// Called when a retry begins, before the fetch, so the next window is measured from
            /// now.
            /// </summary>
            public void Increase()
            {
                // The delay grows with the cube of the attempt count, capped at 10: first retry 1
                // s, second 8 s, third 27 s, tenth and later 1000 s.
                var mult = Math.Min(10, ++_tries);
                Time = DateTime.UtcNow.AddTicks(1000 * TimeSpan.TicksPerMillisecond * mult * mult * mult);
                InWork = true;
            }
        }

        internal static class Names
        {
            [NotNull]
            internal static string Get(ContentId id, string defaultValue = null, [NotNull] string emptyGuidResourceId = Cache.SystemNameResourceId)
            {
                // Falls back to defaultValue, then to the localized unknown name, when TryGet
                // fails.
                string s;
                return
                    TryGet(id, out s, emptyGuidResourceId) ? s :
                    defaultValue ?? ResourceStrings.Get(UnknownNameResourceId);
            }

            [ContractAnnotation("=>true,name:notnull; =>false,name:null")]
            private static bool TryGet(ContentId id, out string name, [NotNull] string emptyGuidResourceId = Cache.SystemNameResourceId)
            {
                // An empty Guid never reaches the service; it maps to the given resource string
                // and counts as found.
                if (id.Id.IsEmpty())
                {
                    name = ResourceStrings.Get(emptyGuidResourceId);
                    return true;
                }
                // nt holds the NextTry this thread marked InWork; the finally block uses it to
                // clear InWork if an exception escapes the fetch.
                NextTry nt = null;
                try
                {
                    bool inWork;
                    lock (NamesSync)
                    {
                        // A cached name wins over any back-off state.
                        if (CachedNames.TryGetValue(id, out name)) return true;
                        NextTry tp;
                        // An entry blocks a fetch while another thread is fetching (InWork) or its
                        // Time is still ahead. In the second case the method returns false at
                        // once; in the first it waits. With no entry, or once Time has passed,
                        // this thread fetches.
                        if (NextTryGetNameTime.TryGetValue(id, out tp))
                            if (tp.InWork || tp.Time > DateTime.UtcNow)
                            {
                                if (!tp.InWork) return false;
                                inWork = true;
                            }
                            else inWork = false;
                        else inWork = false;
                        // No entry yet: create one marked InWork. Existing entry past its Time:
                        // advance the back-off and take it over. An InWork entry is left as it is.
                        if (tp == null) NextTryGetNameTime[id] = nt = new NextTry();
                        else if (!inWork)
                        {
                            nt = tp;
                            tp.Increase();
                        }
                    }
                    // Waits outside the lock and starts over, recursing every 100 ms until the
                    // other thread clears InWork; by then its result is in CachedNames or the
                    // back-off rule answers.
                    if (inWork)
                    {
                        System.Threading.Thread.Sleep(100);
                        return TryGet(id, out name, emptyGuidResourceId);
                    }
                    // The single-id request runs without NamesSync held, so other names can be
                    // served meanwhile.
                    var temp = ServiceClient.TorviviaServiceClient.GetContentDetails(new GetContentDetailsArg
                        {
                            Requests = new ContentDetailRequest
                                {
                                    ContentId = id,
                                    ContentType = id.ContentType,
                                    Type = ContentDetailType.Name
                                }.WrapInArray()
                        });
                    // Failure covers an unsuccessful result, an empty detail array, a first entry
                    // without the Name flag, or a null name. The back-off entry stays, so calls
                    // before its Time return false. Whatever CachedNames holds is returned, since
                    // a batch Provide may have stored the name meanwhile.
                    if (temp.Result != GetContentDetailsResult.Successfully || temp.ContentDetails.IsNullOrEmpty() ||
                        (temp.ContentDetails[0].Type & ContentDetailType.Name) == 0 || (name = temp.ContentDetails[0].Name) == null)
                    {
                        lock (NamesSync)
                        {
                            // nt is cleared after InWork is reset so the finally block does not
                            // repeat it.
                            nt.InWork = false;
                            nt = null;
                            return CachedNames.TryGetValue(id, out name);
                        }
                    }
                    // Success ends the back-off for this id and invalidates any switched form
                    // built from an older name.
                    lock (NamesSync)
                    {
                        nt.InWork = false;
                        nt = null;
                        NextTryGetNameTime.Remove(id);
                        CachedNames[id] = name;
                        SwitchedUserNames.Remove(id);
                    }
                    return true;
                }
                finally
                {
                    // Reached only when an exception left InWork set; resetting it lets waiting
                    // threads stop sleeping. The entry itself stays, so back-off continues.
                    if (nt != null) lock (NamesSync) nt.InWork = false;
                }
            }

            /// <summary>
            /// These wrappers turn a bare Guid into a ContentId of the matching kind with the
            /// To...Id extensions and then use Get, so the kind goes into the request's
            /// ContentType.
            /// </summary>
            [NotNull]
            internal static String GetUsername(Guid userId, String defaultValue = null, [NotNull] String emptyGuidResourceId = SystemNameResourceId)
            {
                return Get(userId.ToUserId(), defaultValue, emptyGuidResourceId);
            }

            [NotNull]
            internal static String GetGroupName(Guid groupId, String defaultValue = null, [NotNull] String emptyGuidResourceId = SystemNameResourceId)
            {
                return Get(groupId.ToGroupId(), defaultValue, emptyGuidResourceId);
            }

            [NotNull]
            internal static String GetMagnetName(Guid magId, String defaultValue = null, [NotNull] String emptyGuidResourceId = SystemNameResourceId)
            {
                return Get(magId.ToMagnetId(), defaultValue, emptyGuidResourceId);
            }

            /// <summary>
            /// Unlike GetMagnetName it applies no fallback, and it returns false while the id is in
            /// back-off.
            /// </summary>
            [ContractAnnotation("=>true,magnetName:notnull; =>false,magnetName:null")]
            internal static Boolean TryGetMagnetName(Guid magId, out string magnetName, [NotNull] String emptyGuidResourceId = SystemNameResourceId)
            {
                return TryGet(magId.ToMagnetId(), out magnetName, emptyGuidResourceId);
            }

            [NotNull]
            internal static String GetStampName(Guid stampId, String defaultValue = null, [NotNull] String emptyGuidResourceId = SystemNameResourceId)
            {
                return Get(stampId.ToStampId(), defaultValue, emptyGuidResourceId);
            }

            [NotNull]
            internal static String GetContentName(Guid contentId, String defaultValue = null, [NotNull] String emptyGuidResourceId = SystemNameResourceId)
            {
                return Get(contentId.ToContentId(), defaultValue, emptyGuidResourceId);
            }

            [NotNull]
            internal static string GetSwitchedUsername(Guid userId)
            {
                // Empty Guid gives the system name without touching any cache.
                if (userId.IsEmpty()) return ResourceStrings.Get(SystemNameResourceId);
                string name;
                lock (NamesSync)
                    if (SwitchedUserNames.TryGetValue(userId, out name)) return name;
                // On failure the unknown name is returned and nothing is stored in
                // SwitchedUserNames, so a later call tries again.
                if (!TryGet(userId.ToUserId(), out name, SystemNameResourceId)) return ResourceStrings.Get(UnknownNameResourceId);
                int i;
                // If the name has a space and no comma after its first character, the part after
                // the last space moves to the front: "Ab Cd Ef" becomes "Ef, Ab Cd". "Ef, Ab" is
                // kept as it is, and a name without spaces is unchanged.
                var switched = name.IndexOf(',') <= 0 && (i = name.LastIndexOf(' ')) >= 0 ? name.Substring(i + 1) + ", " + name.Substring(0, i) : name;
                lock (NamesSync)
                {
                    // Another thread may have stored a switched name while the lock was released;
                    // the first stored value is kept so all callers get the same string.
                    if (SwitchedUserNames.TryGetValue(userId, out name))
                        return name;
                    SwitchedUserNames[userId] = switched;
                }
                return switched;
            }

            /// <summary>
            /// Returns one string per input id in the same order, duplicates included, with the
            /// unknown name for ids that could not be resolved.
            /// </summary>
            internal static string[] Get(ContentId[] ids)
            {
                if (ids.IsNullOrEmpty()) return Empty<string>.Array;
                Provide(ids);
                lock (NamesSync)
                    return Array.ConvertAll(
                        array: ids,
                        converter: id => CachedNames.TryGetValue(id, out var name) ? name : ResourceStrings.Get(UnknownNameResourceId));
            }

            /// <summary>
            /// Fetches all uncached names in one call while holding NamesSync for its whole
            /// duration.
            /// </summary>
            internal static void Provide(ContentId[] ids)
            {
                if (ids.IsNullOrEmpty()) return;
                lock (NamesSync)
                {
                    var idsToRequest = Array.ConvertAll(
                        array: Array.FindAll(array: ids, match: id => !CachedNames.ContainsKey(id)),
                        converter: id => new ContentDetailRequest
                            {
                                ContentId = id,
                                ContentType = id.ContentType,
                                Type = ContentDetailType.Name
                            });
                    // Nothing missing means no service call.
                    if (idsToRequest.Length == 0) return;
                    var temp = ServiceClient.TorviviaServiceClient.GetContentDetails(new GetContentDetailsArg
                        {
                            Requests = idsToRequest
                        });
                    // Ids absent from the response stay uncached and keep any back-off entry they
                    // had.
                    if (temp.Result == GetContentDetailsResult.Successfully && temp.ContentDetails.HasValues())
                        foreach (var r in temp.ContentDetails)
                            if ((r.Type & ContentDetailType.Name) != 0 && r.Name != null)
                            {
                                CachedNames[r.Id] = r.Name;
                                SwitchedUserNames.Remove(r.Id);
                                NextTryGetNameTime.Remove(r.Id);
                            }
                }
            }

            /// <summary>
            /// Clears the name, its switched form and its back-off, so the next lookup fetches at
            /// once.
            /// </summary>
            internal static void Remove(Guid id)
            {
                lock (NamesSync)
                {
                    CachedNames.Remove(id);
                    SwitchedUserNames.Remove(id);
                    NextTryGetNameTime.Remove(id);
                }
            }
        }

        internal static class Icons
        {
            /// <summary>
            /// Shared negative entry; it must not be modified, since every id without an icon
            /// points to this one instance.
            /// </summary>
            internal static readonly IconContainer Empty = new IconContainer();

            /// <summary>
            /// Returns null when the id is still uncached after Provide, which happens for an empty
            /// Guid or a failed call.
            /// </summary>
            internal static IconContainer Get(ContentId id)
            {
                IconContainer result;
                lock (IconsSync) if (CachedIcons.TryGetValue(id, out result)) return result;
                Provide(new[] { id });
                lock (IconsSync)
                {
                    CachedIcons.TryGetValue(id, out result);
                    return result;
                }
            }

            [CanBeNull]
            internal static Images12 Get12(ContentId id, Images12 defaultImage = null)
            {
                lock (IconsSync)
                {
                    IconContainer result;
                    if (CachedIcons.TryGetValue(id, out result)) return result.Icon12 ?? defaultImage;
                }
                Provide(id);
                lock (IconsSync)
                {
                    IconContainer result;
                    CachedIcons.TryGetValue(id, out result);
                    return result == null ? defaultImage : result.Icon12 ?? defaultImage;
                }
            }

            [ContractAnnotation("defaultImage:notnull=>notnull; defaultImage:null=>canbenull")]
            internal static Images16 Get16(ContentId id, Images16 defaultImage = null)
            {
                lock (IconsSync)
                {
                    IconContainer result;
                    if (CachedIcons.TryGetValue(id, out result)) return result.Icon16 ?? defaultImage;
                }
                Provide(id);
                lock (IconsSync)
                {
                    IconContainer result;
                    CachedIcons.TryGetValue(id, out result);
                    return result == null ? defaultImage : result.Icon16 ?? defaultImage;
                }
            }

            [CanBeNull]
            internal static Images32 Get32(ContentId id, Images32 defaultImage = null)
            {
                lock (IconsSync)
                {
                    IconContainer result;
                    if (CachedIcons.TryGetValue(id, out result)) return result.Icon32 ?? defaultImage;
                }
                Provide(id);
                lock (IconsSync)
                {
                    IconContainer result;
                    CachedIcons.TryGetValue(id, out result);
                    return result == null ? defaultImage : result.Icon32 ?? defaultImage;
                }
            }

            [ContractAnnotation("defaultImage:notnull=>notnull; defaultImage:null=>canbenull")]
            internal static Images48 Get48(ContentId id, Images48 defaultImage = null)
            {
                lock (IconsSync)
                {
                    IconContainer result;
                    if (CachedIcons.TryGetValue(id, out result)) return result.Icon48 ?? defaultImage;
                }
                Provide(id);
                lock (IconsSync)
                {
                    IconContainer result;
                    CachedIcons.TryGetValue(id, out result);
                    return result == null ? defaultImage : result.Icon48 ?? defaultImage;
                }
            }

            private static void Provide(params ContentId[] ids)
            {
                if (ids.IsNullOrEmpty()) return;
                lock (IconsSync)
                {
                    var idsToRequest = Array.ConvertAll(
                        array: Array.FindAll(array: ids, match: id => id.Id.IsNotEmpty() && !CachedIcons.ContainsKey(id)),
                        converter: id => new ContentDetailRequest
                            {
                                ContentId = id,
                                ContentType = id.ContentType,
                                Type = ContentDetailType.Icon
                            });
                    if (idsToRequest.Length == 0) return;
                    var temp = ServiceClient.TorviviaServiceClient.GetContentDetails(new GetContentDetailsArg
                        {
                            Requests = idsToRequest
                        });
                    // Each returned entry is cached either as a full container or as Empty. Ids
                    // missing from the response, or all ids after an unsuccessful result, stay
                    // uncached and are requested again next time.
                    if (temp.Result == GetContentDetailsResult.Successfully)
                        foreach (var r in temp.ContentDetails)
                            if ((r.Type & ContentDetailType.Icon) != 0)
                            {
                                MemCachedImage img12;
                                using (var image64 = r.Icon.Icon48.ToImage())
                                using (var image12 = new Bitmap(image64, 12, 12))
                                    img12 = MemCachedImage.Get(image12.ToByteArray(ImageFormat.Png), "12x12 " + r.Id, true);
                                var img16 = MemCachedImage.Get(r.Icon.Icon16, "16x16 " + r.Id, true);
                                var img32 = MemCachedImage.Get(r.Icon.Icon32, "32x32 " + r.Id, true);
                                var img48 = MemCachedImage.Get(r.Icon.Icon48, "48x48 " + r.Id, true);
                                CachedIcons[r.Id] = new IconContainer
                                    {
                                        Name = r.Icon.OriginalFilename,
                                        Icon12 = img12 == null ? null : new Images12(img12, r.Id.ToString()),
                                        Icon16 = img16 == null ? null : new Images16(img16, r.Id.ToString()),
                                        Icon32 = img32 == null ? null : new Images32(img32, r.Id.ToString()),
                                        Icon48 = img48 == null ? null : new Images48(img48, r.Id.ToString())
                                    };
                            }
                            else
                                CachedIcons[r.Id] = Empty;
                }
            }

            /// <summary>
            /// Drops the cache entry and calls Remove on each image wrapper that is present; for
            /// the shared Empty container every field is null, so nothing further happens.
            /// </summary>
            internal static void Remove(Guid id)
            {
                lock (IconsSync)
                {
                    IconContainer img;
                    if (CachedIcons.TryGetValue(id, out img))
                    {
                        CachedIcons.Remove(id);
                        if (img.Icon12 != null) img.Icon12.Remove();
                        if (img.Icon16 != null) img.Icon16.Remove();
                        if (img.Icon32 != null) img.Icon32.Remove();
                        if (img.Icon48 != null) img.Icon48.Remove();
                    }
                }
            }
        }

        internal static class StampFields
        {
            private static readonly object Sync = new object();
            private static readonly Dictionary<Guid, StampField[]> CachedStampFields = new Dictionary<Guid, StampField[]>(GuidComparer.Instance);

            /// <summary>
            /// The lock is held during the service call. On success a null field array is stored as
            /// an empty array. On failure the method returns null and caches nothing, so the next
            /// call retries.
            /// </summary>
            internal static StampField[] Get(Guid stampId)
            {
                lock (Sync)
                {
                    StampField[] result;
                    if (!CachedStampFields.TryGetValue(stampId, out result))
                    {
                        var temp = ServiceClient.TorviviaServiceClient.GetStampFields(new GetStampFieldsArg
                            {
                                StampId = stampId
                            });
                        if (temp.Result == GetStampFieldsResult.Successfully) CachedStampFields[stampId] = result = temp.StampFields.NullToEmpty();
                    }
                    return result;
                }
            }

            internal static void Remove(Guid stampId)
            {
                lock (Sync)
                {
                    CachedStampFields.Remove(stampId);
                }
            }

            /// <summary>
            /// Called from PropertyDefinitions.RemoveByGroup and PropertyDefinitions.Clear, since
            /// stamp fields depend on property definitions.
            /// </summary>
            internal static void Clear()
            {
                lock (Sync)
                {
                    CachedStampFields.Clear();
                }
            }
        }

        internal static class PropertyDefinitions
        {
            /// <summary>
            /// GroupSync guards only CachedPropertyDefinitionsByPropGroup; Sync guards the
            /// single-definition cache and all the per-id attribute maps.
            /// </summary>
            private static readonly object GroupSync = new object();
            private static readonly object Sync = new object();

            /// <summary>
            /// Keyed by property group id; filled by GetByGroup or by Set(Guid,
            /// PropertyDefinition[]).
            /// </summary>
            private static readonly Dictionary<Guid, PropertyDefinition[]> CachedPropertyDefinitionsByPropGroup =
                new Dictionary<Guid, PropertyDefinition[]>(GuidComparer.Instance);

            private static readonly Dictionary<Guid, PropertyDefinition> CachedPropertyDefinitions = new Dictionary<Guid, PropertyDefinition>(GuidComparer.Instance);
            /// <summary>
            /// These per-id maps are written only by Set(PropertyDefinition). Get and the Clear
            /// methods leave them untouched, so they keep the last known values after the
            /// definition cache is dropped.
            /// </summary>
            private static readonly Dictionary<Guid, string> LastKnownCaptions = new Dictionary<Guid, string>(GuidComparer.Instance);
            private static readonly Dictionary<Guid, string> LastKnownDateTimeFormat = new Dictionary<Guid, string>(GuidComparer.Instance);
            private static readonly Dictionary<Guid, Guid> PropGroupId = new Dictionary<Guid, Guid>(GuidComparer.Instance);
            private static readonly Dictionary<Guid, bool> ReadOnly = new Dictionary<Guid, bool>(GuidComparer.Instance);
            private static readonly Dictionary<Guid, bool> Searchable = new Dictionary<Guid, bool>(GuidComparer.Instance);
            private static readonly Dictionary<Guid, bool> Sortable = new Dictionary<Guid, bool>(GuidComparer.Instance);
            private static readonly Dictionary<Guid, PropertyDefinitionSourceType> SourceType = new Dictionary<Guid, PropertyDefinitionSourceType>(GuidComparer.Instance);
            private static readonly Dictionary<Guid, PropertyDefinitionType> PropType = new Dictionary<Guid, PropertyDefinitionType>(GuidComparer.Instance);

            /// <summary>
            /// Fixed resource keys for built-in definitions. This dictionary is private and never
            /// changed after initialization, so GetCaption reads it without a lock and without a
            /// service call.
            /// </summary>
            private static readonly Dictionary<Guid, string> DefaultPropDefCaptionResourceKey = new Dictionary<Guid, string>(GuidComparer.Instance)
                {
                    { PropertyDefinitionInfo.Name.Id, "Properties.Name" },
                    { PropertyDefinitionInfo.DocumentNo.Id, "Properties.DocumentNo" },
                    { PropertyDefinitionInfo.NameWithoutExt.Id, "Properties.NameWithoutExtension" },
                    { PropertyDefinitionInfo.Group.Id, "ContentType.Group" },
                    { PropertyDefinitionInfo.Ext.Id, "Magnet.Rules.Field.Fileextension" },
                    { PropertyDefinitionInfo.OriginalFileDirectory.Id, "Properties.ImportDirectory" },
                    { PropertyDefinitionInfo.OriginalFilename.Id, "Magnet.Rules.Field.Filename" },
                    { PropertyDefinitionInfo.Fulltext.Id, "Magnet.Rules.Field.Fulltext" },
                    { PropertyDefinitionInfo.Author.Id, "Properties.Creator" },
                    { PropertyDefinitionInfo.Editor.Id, "Properties.Editor" },
                    { PropertyDefinitionInfo.CheckedOutBy.Id, "Properties.CheckedOutBy" },
                    { PropertyDefinitionInfo.CreateDate.Id, "Magnet.Rules.Field.CreateDate" },
                    { PropertyDefinitionInfo.ChangeDate.Id, "Magnet.Rules.Field.ChangeDate" },
                    { PropertyDefinitionInfo.FileCreatedAt.Id, "Properties.FileCreatedAt" },
                    { PropertyDefinitionInfo.FileEditedAt.Id, "Properties.FileEditedAt" },
                    { PropertyDefinitionInfo.FileVersion.Id, "Properties.FileVersion" },
                    { PropertyDefinitionInfo.ArchiveEndDate.Id, "Properties.ArchiveEndDate" }
                };

            /// <summary>
            /// The base Value carries the definition id; PropDefId only exposes it under that name.
            /// </summary>
            public sealed class CaptionChangedEventArgs : ValueEventArgs<Guid>
            {
                [PublicAPI]
                public readonly String NewCaption;

                public CaptionChangedEventArgs(Guid propDefId, String newCaption) : base(propDefId)
                {
                    this.NewCaption = newCaption;
                }

                public Guid PropDefId { get { return this.Value; } }
            }

            /// <summary>
            /// Raised from Set while Sync is held, with the PropertyDefinition as sender.
            /// </summary>
            public static event EventHandler<CaptionChangedEventArgs> CaptionChanged;

            [CanBeNull]
            internal static PropertyDefinition Get(Guid propertyDefinitionId)
            {
                // An empty id is rejected before any cache or service access.
                if (propertyDefinitionId.IsEmpty()) throw new ArgumentException("propertyDefinitionId may not be empty", "propertyDefinitionId");
                lock (Sync)
                {
                    PropertyDefinition propertyDefinition;
                    if (!CachedPropertyDefinitions.TryGetValue(propertyDefinitionId, out propertyDefinition))
                    {
                        // Sync stays held during the call. A failed result returns null and is not
                        // cached, so the next call asks again.
                        var temp = ServiceClient.TorviviaServiceClient.GetPropertyDefinition(new GetPropertyDefinitionArg(propertyDefinitionId));
                        if (temp.Result != GetPropertyDefinitionResult.Successfully) return null;
                        CachedPropertyDefinitions[propertyDefinitionId] = propertyDefinition = temp.Definition;
                    }
                    return propertyDefinition;
                }
            }

            /// <summary>
            /// The cache key is propertyGroupId alone; groupId only shapes the request filter. The
            /// first groupId used for a property group decides the list cached for it.
            /// </summary>
            internal static PropertyDefinition[] GetByGroup(Guid propertyGroupId, Guid groupId)
            {
                lock (GroupSync)
                {
                    PropertyDefinition[] propDefs;
                    if (!CachedPropertyDefinitionsByPropGroup.TryGetValue(propertyGroupId, out propDefs))
                    {
                        var temp = ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(new GetPropertyDefinitionsArg
                            {
                                Filter = new GetPropertyDefinitionsFilter
                                    {
                                        GroupIds = groupId.WrapInArray(),
                                        ContentTypeFilter = ContentType.Content,
                                        SourceFilter = PropDefSourceType.UserDefined,
                                        TypeFilter = PropDefType.All
                                    }
                            });
                        // An unsuccessful or empty response returns null without caching. A
                        // successful response with no definitions in this property group caches an
                        // empty array.
                        if (temp.Result != GetPropertyDefinitionsResult.Successfully || temp.Definitions.IsNullOrEmpty()) return null;
                        // Only user-defined definitions for content in the group are requested; of
                        // those, the ones belonging to this property group are kept.
                        CachedPropertyDefinitionsByPropGroup[propertyGroupId] = propDefs = temp.Definitions.Where(f => f.PropGroupId == propertyGroupId).ToArray();
                    }
                    return propDefs;
                }
            }

            internal static String GetCaption(Guid propDefId)
            {
                String name;
                // Built-in definitions always use their localized resource caption, whatever the
                // server sends.
                if (DefaultPropDefCaptionResourceKey.TryGetValue(propDefId, out name)) return ResourceStrings.Get(name);
                lock (Sync)
                {
                    if (!LastKnownCaptions.TryGetValue(propDefId, out name))
                    {
                        // Get stores only the definition itself, so the second lookup finds a
                        // caption only if Set has recorded one by then; otherwise the unknown name
                        // is returned.
                        Get(propDefId);
                        if (!LastKnownCaptions.TryGetValue(propDefId, out name)) name = ResourceStrings.Get(UnknownNameResourceId);
                    }
                }
                return name;
            }

            [CanBeNull]
            internal static String GetLastKnownDateTimeFormat(Guid propDefId)
            {
                String name;
                lock (Sync)
                    if (!LastKnownDateTimeFormat.TryGetValue(propDefId, out name))
                    {
                        PropertyDefinitionType type;
                        // A definition whose type is known and not DateTime returns null without a
                        // call; an unknown type or a DateTime type triggers Get and a second
                        // lookup.
                        if (!PropType.TryGetValue(propDefId, out type) || type == PropertyDefinitionType.DateTimePropDef)
                        {
                            Get(propDefId);
                            LastKnownDateTimeFormat.TryGetValue(propDefId, out name);
                        }
                    }
                return name;
            }

            /// <summary>
            /// Records the definition and its attributes. Searchable and Sortable store the negated
            /// Not... flags, so true means allowed.
            /// </summary>
            internal static void Set(PropertyDefinition propDef)
            {
                lock (Sync)
                {
                    var propDefId = propDef.Id;
                    CachedPropertyDefinitions[propDefId] = propDef;
                    PropGroupId[propDefId] = propDef.PropGroupId;
                    ReadOnly[propDefId] = propDef.ReadOnly;
                    Searchable[propDefId] = !propDef.NotSearchable;
                    Sortable[propDefId] = !propDef.NotSortable;
                    SourceType[propDefId] = propDef.PropSourceType;
                    PropType[propDefId] = propDef.PropType;
                    var dp = propDef as DateTimePropDef;
                    // Only DateTime definitions record a format; earlier formats of other ids stay
                    // untouched.
                    if (dp != null) LastKnownDateTimeFormat[propDefId] = dp.Format;

                    // Default-source definitions get no stored caption, since GetCaption serves
                    // them from resources. The event fires only when the caption is new or
                    // differs: setting "X" stores it and fires; setting "X" again does nothing.
                    if (propDef.PropSourceType != PropertyDefinitionSourceType.Default)
                    {
                        var name = propDef.Name;
                        String prevName;
                        if (!LastKnownCaptions.TryGetValue(propDefId, out prevName) || prevName != name)
                        {
                            LastKnownCaptions[propDefId] = name; 
                            CaptionChanged.InvokeEvent(propDef, new CaptionChangedEventArgs(propDefId, name));
                        }
                    }
                }
            }

            /// <summary>
            /// Uses the recorded group first, then the cached or fetched definition; Guid.Empty
            /// when the definition is unavailable. The fetched value is not written into
            /// PropGroupId.
            /// </summary>
            internal static Guid GetPropGroupId(Guid propDefId)
            {
                lock (Sync)
                {
                    Guid groupId;
                    if (PropGroupId.TryGetValue(propDefId, out groupId)) return groupId;
                    var propDef = Get(propDefId);
                    return propDef != null ? propDef.PropGroupId : Guid.Empty;
                }
            }

            internal static Boolean IsReadOnly(Guid propDefId)
            {
                lock (Sync)
                {
                    Boolean readOnly;
                    if (ReadOnly.TryGetValue(propDefId, out readOnly)) return readOnly;
                    var propDef = Get(propDefId);
                    // A definition that cannot be loaded is treated as read-only.
                    return propDef == null || propDef.ReadOnly;
                }
            }

            internal static Boolean IsSortable(Guid propDefId)
            {
                lock (Sync)
                {
                    Boolean sortable;
                    if (Sortable.TryGetValue(propDefId, out sortable)) return sortable;
                    // The built-in group property is always sortable without a service call, and
                    // the answer is stored.
                    if (propDefId == PropertyDefinitionInfo.Group.Id)
                    {
                        Sortable[propDefId] = true;
                        return true;
                    }
                    var propDef = Get(propDefId);
                    // Unknown definitions count as not sortable.
                    return propDef != null && !propDef.NotSortable;
                }
            }

            internal static Boolean IsSearchable(Guid propDefId)
            {
                lock (Sync)
                {
                    Boolean searchable;
                    if (Searchable.TryGetValue(propDefId, out searchable)) return searchable;
                    var propDef = Get(propDefId);
                    // Unknown definitions count as not searchable.
                    return propDef != null && !propDef.NotSearchable;
                }
            }

            internal static PropertyDefinitionType? GetPropType(Guid propDefId)
            {
                lock (Sync)
                {
                    PropertyDefinitionType type;
                    if (PropType.TryGetValue(propDefId, out type)) return type;
                    var propDef = Get(propDefId);
                    // Null means the definition could not be loaded.
                    return propDef == null ? new PropertyDefinitionType?() : propDef.PropType.ToNullable();
                }
            }

            internal static Boolean IsExtraction(Guid propDefId)
            {
                lock (Sync)
                {
                    PropertyDefinitionSourceType source;
                    if (SourceType.TryGetValue(propDefId, out source)) return source == PropertyDefinitionSourceType.Extraction;
                    var propDef = Get(propDefId);
                    return propDef != null && propDef.PropSourceType == PropertyDefinitionSourceType.Extraction;
                }
            }

            internal static String GetImage12Key(Guid propDefId)
            {
                // Built-in ids always get the Default source image key, without lock or lookup.
                if (PropertyDefinitionInfo.IsDefault(propDefId)) return PropertyDefinitionSourceType.Default.ToImage12Key();
                lock (Sync)
                {
                    PropertyDefinitionSourceType source;
                    if (SourceType.TryGetValue(propDefId, out source)) return source.ToImage12Key();
                    var propDef = Get(propDefId);
                    // An unloadable definition gets the empty image key.
                    return propDef == null ? Images12.Empty.Key : propDef.PropSourceType.ToImage12Key();
                }
            }

            /// <summary>
            /// Runs on a background task, so the caller returns before the refetch. The cached
            /// definition is dropped and fetched again; if that fails it stays absent, and the
            /// attribute maps are not refreshed here.
            /// </summary>
            internal static void Update(Guid propDefId)
            {
                Tools.StartTask(() =>
                    {
                        lock (Sync)
                        {
                            CachedPropertyDefinitions.Remove(propDefId);
                            Get(propDefId);
                        }
                    });
            }

            /// <summary>
            /// Replaces the cached list for a property group without a service call.
            /// </summary>
            internal static void Set(Guid propertyGroupId, PropertyDefinition[] propertyDefinitions)
            {
                lock (GroupSync)
                    CachedPropertyDefinitionsByPropGroup[propertyGroupId] = propertyDefinitions;
            }

            /// <summary>
            /// Drops the group's list, every cached single definition in that property group, and
            /// all stamp fields. The matching keys are copied with ToList before removal, since
            /// changing a Dictionary while enumerating it throws.
            /// </summary>
            internal static void RemoveByGroup(Guid propertyGroupId)
            {
                lock (GroupSync)
                {
                    CachedPropertyDefinitionsByPropGroup.Remove(propertyGroupId);
                }
                lock (Sync)
                {
                    var defs = CachedPropertyDefinitions;
                    foreach (var id in defs.Where(pair => pair.Value.PropGroupId == propertyGroupId).Select(pair => pair.Key).ToList()) defs.Remove(id);
                }
                StampFields.Clear();
            }

            /// <summary>
            /// Locks are taken one after the other, never nested. The per-id attribute maps and
            /// last known captions are kept.
            /// </summary>
            internal static void Clear()
            {
                lock (GroupSync) CachedPropertyDefinitionsByPropGroup.Clear();
                lock (Sync) CachedPropertyDefinitions.Clear();
                StampFields.Clear();
            }
        }

        internal static class PropertyGroups
        {
            private static readonly object Sync = new object();
            private static readonly Dictionary<Guid, PropertyGroup[]> CachedPropertyGroups = new Dictionary<Guid, PropertyGroup[]>(GuidComparer.Instance);
            private static readonly Dictionary<Guid, String> LastKnownCaptions = new Dictionary<Guid, String>(GuidComparer.Instance);

            /// <summary>
            /// The lock is held during the call. A failed call returns null and caches nothing.
            /// </summary>
            internal static PropertyGroup[] Get(Guid groupId)
            {
                lock (Sync)
                {
                    PropertyGroup[] propertyGroups;
                    if (!CachedPropertyGroups.TryGetValue(groupId, out propertyGroups))
                    {
                        var propertyGroupsResp = ServiceClient.TorviviaServiceClient.GetPropertyGroups(new GetPropertyGroupsArg(groupId.WrapInArray()));
                        if (propertyGroupsResp.Result == GetPropertyGroupsResult.Successfully)
                        {
                            // A synthetic default group with the requested groupId as its id, a
                            // localized caption and Open set is always first. Example: two server
                            // groups give an array of three with the default at index 0.
                            var groups = new List<PropertyGroup>
                                {
                                    new PropertyGroup(groupId)
                                        {
                                            Caption = ResourceStrings.Get("PropertyGroup.DefaultGroupName"), 
                                            Open = true
                                        }
                                };
                            if (propertyGroupsResp.PropertyGroups != null)
                                foreach (var group in propertyGroupsResp.PropertyGroups)
                                {
                                    groups.Add(group);
                                    // Captions are recorded for server groups only, and they stay
                                    // after Remove.
                                    LastKnownCaptions[group.Id] = group.Caption;
                                }
                            CachedPropertyGroups[groupId] = propertyGroups = groups.ToArray();
                        }
                    }
                    return propertyGroups;
                }
            }

            internal static PropertyGroupInfo GetPropertyGroupInfo(Guid groupId, Guid propGroupId)
            {
                // An empty property group id means the common group; built-in groups are answered
                // without a service call.
                if (propGroupId.IsEmpty()) return PropertyGroupInfo.Common;
                var defaultPropertyGroup = PropertyGroupInfo.GetPropGroupInfo(propGroupId);
                if (defaultPropertyGroup != null)
                    return defaultPropertyGroup;

                var propertyGroups = Get(groupId);
                var group = propertyGroups.IsNullOrEmpty() ? null : propertyGroups.FirstOrDefault(p => p.Id == propGroupId);
                // A property group not found among the group's groups falls back to the common
                // group.
                return group == null ? PropertyGroupInfo.Common : new PropertyGroupInfo(group.Id, group.Caption, group.Open);
            }

            [NotNull]
            internal static String GetCaption(Guid groupId, Guid propGroupId)
            {
                // An empty id gives the default group caption without any lookup.
                if (propGroupId.IsEmpty()) return ResourceStrings.Get("PropertyGroup.DefaultGroupName");

                var defaultPropertyGroup = PropertyGroupInfo.GetPropGroupInfo(propGroupId);
                if (defaultPropertyGroup != null)
                    return defaultPropertyGroup.LocalizedCaption();

                String caption;
                // Cached captions are tried first; otherwise the group's list is loaded, which
                // records captions as a side effect, and then checked again.
                if (LastKnownCaptions.TryGetValue(propGroupId, out caption)) return caption;

                Get(groupId);
                if (!LastKnownCaptions.TryGetValue(propGroupId, out caption))
                    return ResourceStrings.Get(UnknownNameResourceId);
                return caption;
            }

            /// <summary>
            /// Drops only the cached list; LastKnownCaptions keeps its entries.
            /// </summary>
            internal static void Remove(Guid groupId)
            {
                lock (Sync)
                {
                    CachedPropertyGroups.Remove(groupId);
                }
            }
        }

        internal static class StampActions
        {
            private static readonly object Sync = new object();
            private static readonly Dictionary<Guid, StampAction[]> CachedStampActions = new Dictionary<Guid, StampAction[]>(GuidComparer.Instance);

            /// <summary>
            /// Same pattern as StampFields.Get, except that the array is stored as returned, so a
            /// null action list can be cached and returned.
            /// </summary>
            internal static StampAction[] Get(Guid stampId)
            {
                lock (Sync)
                {
                    StampAction[] result;
                    if (!CachedStampActions.TryGetValue(stampId, out result))
                    {
                        var temp = ServiceClient.TorviviaServiceClient.GetStampActions(new GetStampActionsArg
                            {
                                StampId = stampId
                            });
                        if (temp.Result == GetStampActionsResult.Successfully) CachedStampActions[stampId] = result = temp.Actions;
                    }
                    return result;
                }
            }

            internal static void Remove(Guid stampId)
            {
                lock (Sync)
                {
                    CachedStampActions.Remove(stampId);
                }
            }
        }

        internal static class Fulltext
        {
            /// <summary>
            /// Keeps at most ten recent texts for specific file versions, oldest first.
            /// </summary>
            private static readonly Queue<FulltextCacheEntry> CachedFulltext = new Queue<FulltextCacheEntry>(10);

            /// <summary>
            /// A fileVersion of zero or less always calls the service and is never cached. A
            /// positive version uses the queue, and only misses call the service.
            /// </summary>
            internal static String Get(Guid id, Int32 fileVersion = 0)
            {
                if (fileVersion > 0)
                {
                    var cacheEntry = CachedFulltext.FirstOrDefault(t => t.ContentId == id && t.FileVersion == fileVersion);
                    // FirstOrDefault on a miss yields a default struct with a null Text, so null
                    // marks a miss. Cached texts are never null because they pass through
                    // NullToEmpty.
                    if (cacheEntry.Text != null) return cacheEntry.Text;
                }
                try
                {
                    var output = ServiceClient.TorviviaServiceClient.GetFulltext(new GetFulltextArg(id, fileVersion));
                    if (output.Result != GetFulltextResult.Successfully) return null;
                    if (fileVersion > 0)
                    {
                        // Once ten entries are held, the oldest is dropped before the new one is
                        // added: the eleventh distinct version evicts the first.
                        if (CachedFulltext.Count == 10)
                            CachedFulltext.Dequeue();
                        CachedFulltext.Enqueue(new FulltextCacheEntry(id, fileVersion, output.Fulltext.NullToEmpty()));
                    }
                    return output.Fulltext.NullToEmpty();
                }
                catch
                {
                    return null;
                }
            }

            /// <summary>
            /// Immutable key and text pair for the fulltext queue.
            /// </summary>
            private struct FulltextCacheEntry
            {
                public readonly Guid ContentId;
                public readonly Int32 FileVersion;
                public readonly String Text;

                public FulltextCacheEntry(Guid id, Int32 fileVersion, String fulltext)
                {
                    this.ContentId = id;
                    this.FileVersion = fileVersion;
                    this.Text = fulltext;
                }
            }
        }

        internal static class GroupEmails
        {
            private static readonly object GroupEmailsSync = new object();

            private static readonly Dictionary<Guid, List<GroupEmail>> CachedGroupEmails =
                new Dictionary<Guid, List<GroupEmail>>(GuidComparer.Instance);

            private static bool _initialized;

            /// <summary>
            /// With renew set, or before the first success, the cache is cleared and refilled from
            /// a call with an empty id array. On failure it stays empty and _initialized stays
            /// false, so the next call retries. The live cached dictionary is returned, not a copy.
            /// </summary>
            internal static Dictionary<Guid, List<GroupEmail>> GetAll(bool renew)
            {
                lock (GroupEmailsSync)
                {
                    if (renew || !_initialized)
                    {
                        CachedGroupEmails.Clear();
                        var output = ServiceClient.TorviviaServiceClient.GetGroupEmails(new GetGroupEmailsArg(new Guid[0]));
                        if (output.Result == GetGroupEmailsResult.Successfully)
                        {
                            foreach (var item in output.GroupEmails.Where(item => !CachedGroupEmails.ContainsKey(item.Key)))
                                CachedGroupEmails.Add(item.Key, item.Value.ToList());
                            _initialized = true;
                        }
                        else
                        {
                            _initialized = false;
                        }
                    }
                    return CachedGroupEmails;
                }
            }

            /// <summary>
            /// A success with no values caches an empty list. A failed call caches nothing and
            /// returns a new empty list, so the result is never null.
            /// </summary>
            internal static List<GroupEmail> Get(Guid groupId)
            {
                lock (GroupEmailsSync)
                {
                    List<GroupEmail> groupEmails;
                    if (!CachedGroupEmails.TryGetValue(groupId, out groupEmails))
                    {
                        var output = ServiceClient.TorviviaServiceClient.GetGroupEmails(new GetGroupEmailsArg(new[] { groupId }));
                        if (output.Result == GetGroupEmailsResult.Successfully)
                            CachedGroupEmails[groupId] = groupEmails = output.GroupEmails.HasValues() ? output.GroupEmails[groupId].ToList() : new List<GroupEmail>();
                    }
                    return groupEmails ?? new List<GroupEmail>();
                }
            }

            /// <summary>
            /// renew first drops the given ids. All ids still missing are then fetched in a single
            /// call. The returned dictionary contains only ids present in the cache afterwards, so
            /// ids whose fetch failed are absent, and its lists are the cached instances.
            /// </summary>
            internal static Dictionary<Guid, List<GroupEmail>> Get(Guid[] groupIds, bool renew)
            {
                var groupsEmailsDictOut = new Dictionary<Guid, List<GroupEmail>>(GuidComparer.Instance);
                var requestedGroupIds = new List<Guid>();

                lock (GroupEmailsSync)
                {
                    if (renew)
                        foreach (var item in groupIds)
                            if (CachedGroupEmails.ContainsKey(item))
                                CachedGroupEmails.Remove(item);

                    foreach (var id in groupIds)
                        if (!CachedGroupEmails.ContainsKey(id))
                            requestedGroupIds.Add(id);

                    if (requestedGroupIds.Count > 0)
                    {
                        var output = ServiceClient.TorviviaServiceClient.GetGroupEmails(new GetGroupEmailsArg(requestedGroupIds.ToArray()));

                        if (output.Result == GetGroupEmailsResult.Successfully)
                            foreach (var item in output.GroupEmails)
                                CachedGroupEmails[item.Key] = item.Value.ToList();
                    }

                    foreach (var id in groupIds)
                        if (CachedGroupEmails.ContainsKey(id))
                            groupsEmailsDictOut.Add(id, CachedGroupEmails[id]);
                }

                return groupsEmailsDictOut;
            }

            /// <summary>
            /// The next Get for the group asks the service again.
            /// </summary>
            internal static void Remove(Guid groupId)
            {
                lock (GroupEmailsSync)
                {
                    if (CachedGroupEmails.ContainsKey(groupId)) CachedGroupEmails.Remove(groupId);
                }
            }
        }

        internal static class WebLinks
        {
            private static readonly object Sync = new object();
            /// <summary>
            /// Ids whose web links are stale, kept through the binary insert and remove helpers; an
            /// id is listed at most once.
            /// </summary>
            private static readonly List<Guid> ContentToUpdateWebLinks = new List<Guid>();

            /// <summary>
            /// Only marks the id; the fetch happens in the next UpdateIfNeeded for it.
            /// </summary>
            internal static void Update(Guid contentId)
            {
                lock (Sync)
                {
                    ContentToUpdateWebLinks.InsertBinaryIfNotExists(contentId);
                }
            }

            /// <summary>
            /// Refetches when the id was marked or no links were passed; otherwise returns webLinks
            /// unchanged without a call.
            /// </summary>
            internal static TorviviaWebLink[] UpdateIfNeeded(Guid contentId, TorviviaWebLink[] webLinks)
            {
                bool update;
                lock (Sync) update = ContentToUpdateWebLinks.RemoveBinary(contentId);
                if (update) webLinks = null;
                // The loop repeats when Update marks the id again during the fetch. Example:
                // marked, fetch succeeds, another Update arrives meanwhile, RemoveBinary returns
                // true and the links are fetched a second time.
                while (webLinks == null)
                {
                    var temp = ServiceClient.TorviviaServiceClient.GetWebLinksToContent(new GetWebLinksToContentArg(contentId));
                    if (temp.Result == GetWebLinksToContentResult.Successfully) webLinks = temp.WebLinks.NullToEmpty();
                    else
                    {
                        // On failure the mark this call consumed is put back, so a later call
                        // retries, and null is returned.
                        if (update) lock (Sync) ContentToUpdateWebLinks.InsertBinaryIfNotExists(contentId);
                        return null;
                    }
                    lock (Sync) update = ContentToUpdateWebLinks.RemoveBinary(contentId);
                    if (update) webLinks = null;
                }
                return webLinks;
            }
        }

        internal static class ContentTemplate
        {
            private static readonly object Sync = new object();
            private static List<TorviviaContent> _cache;

            /// <summary>
            /// Any template type change drops the whole list, so the next Get reloads every
            /// template.
            /// </summary>
            static ContentTemplate()
            {
                ContentEventHolder.TemplateTypeChanged += (Action<Guid>)(contentId =>
                    {
                        lock (Sync) _cache = null;
                    });
            }

            [NotNull]
            internal static TorviviaContent[] Get(Guid groupId)
            {
                lock (Sync)
                {
                    if (_cache == null)
                    {
                        var temp = ServiceClient.TorviviaServiceClient.GetContentTemplates(new GetContentTemplatesArg());
                        if (temp.Result == GetContentTemplatesResult.Successfully) _cache = new List<TorviviaContent>(temp.Templates);
                    }
                    return Find(groupId);
                }
            }

            [NotNull]
            private static TorviviaContent[] Find(Guid groupId)
            {
                return !_cache.IsNullOrEmpty()
                           ? _cache.Where(c => c.GroupId == groupId || c.TemplateType == TemplateType.Common).ToArray()
                           : Empty<TorviviaContent>.Array;
            }
        }

        internal static class SearchQueries
        {
            private static readonly object Sync = new object();
            /// <summary>
            /// Per group, the queries are ordered by their id in a SortedList, so cached reads come
            /// back in id order.
            /// </summary>
            private static readonly Dictionary<Guid, SortedList<Guid, TorviviaSearchQuery>> Cache = new Dictionary<Guid, SortedList<Guid, TorviviaSearchQuery>>(GuidComparer.Instance);

            static SearchQueries()
            {
                // A new query drops the group's cached list so the next Get reloads it. A deleted
                // query is removed from the cached list in place. Both raise SearchQueriesChanged
                // after the lock is released.
                ContentEventHolder.SearchQueryCreated += (Action<Guid, Guid>)((groupId, searchQueryId) =>
                    {
                        lock (Sync) Cache.Remove(groupId);
                        SearchQueriesChanged.InvokeAction(groupId);
                    });
                ContentEventHolder.SearchQueryDeleted += (Action<Guid, Guid>)((groupId, searchQueryId) =>
                    {
                        lock (Sync)
                            foreach (var pair in Cache)
                                if (pair.Key == groupId)
                                {
                                    pair.Value.Remove(searchQueryId);
                                    break;
                                }
                        SearchQueriesChanged.InvokeAction(groupId);
                    });
            }

            internal static event Action<Guid> SearchQueriesChanged;

            [NotNull]
            internal static TorviviaSearchQuery[] Get(Guid groupId)
            {
                lock (Sync)
                {
                    // A cache hit returns the values in id order.
                    if (Cache.TryGetValue(groupId, out var result)) return result.Values.ToArray(NullOrEmptyConversion.ToEmpty);
                }
                // The service call runs without Sync held.
                var temp = ServiceClient.TorviviaServiceClient.GetSearchQueries(new GetSearchQueriesArg(groupId));
                if (temp.Result == GetSearchQueriesResult.Successfully)
                    lock (Sync)
                    {
                        var sorted = new SortedList<Guid, TorviviaSearchQuery>(temp.SearchQueries.GetLength(), GuidComparer.Instance);
                        if (temp.SearchQueries != null)
                            foreach (var sq in temp.SearchQueries)
                                sorted.Add(sq.Id, sq);
                        Cache[groupId] = sorted;
                    }
                // The server array is returned as sent, or an empty array when it is null, even
                // after a failed call. A fresh load therefore comes back in server order, while
                // later cached reads come in id order.
                return temp.SearchQueries.NullToEmpty();
            }
        }

        internal static class MagnetState
        {
            private static readonly object Sync = new object();
            private static readonly Dictionary<Guid, ContentState> MagnetStates = new Dictionary<Guid, ContentState>(GuidComparer.Instance);

            /// <summary>
            /// On a miss the magnets are requested and the response is discarded. The second lookup
            /// finds a state only if Set stored one in the meantime; otherwise defaultValue is
            /// returned.
            /// </summary>
            internal static ContentState Get(Guid magnetId, ContentState defaultValue = ContentState.InPreparation)
            {
                lock (Sync)
                {
                    ContentState state;
                    if (MagnetStates.TryGetValue(magnetId, out state)) return state;
                }
                ServiceClient.TorviviaServiceClient.GetMagnetsByIds(new GetMagnetsByIdsArg(magnetId.WrapInArray()));
                lock (Sync)
                {
                    ContentState state;
                    if (MagnetStates.TryGetValue(magnetId, out state)) return state;
                }
                return defaultValue;
            }

            /// <summary>
            /// Overwrites any earlier state for the magnet.
            /// </summary>
            internal static void Set(Guid magnetId, ContentState state)
            {
                lock (Sync)
                    MagnetStates[magnetId] = state;
            }
        }

        internal static class GroupId
        {
            private static readonly object Sync = new object();
            private static readonly Dictionary<Guid, Guid> GroupIds = new Dictionary<Guid, Guid>(GuidComparer.Instance);

            /// <summary>
            /// Maps each magnet id to groupId, overwriting earlier mappings; magnetIds must not be
            /// null.
            /// </summary>
            internal static void Set(Guid groupId, [NotNull] IEnumerable<Guid> magnetIds)
            {
                lock (Sync)
                    foreach (var id in magnetIds) GroupIds[id] = groupId;
            }

            /// <summary>
            /// Returns Guid.Empty for an unknown magnet, since TryGetValue leaves the out value at
            /// its default.
            /// </summary>
            internal static Guid ValueOrDefault(Guid magnetId)
            {
                Guid groupId;
                lock (Sync) GroupIds.TryGetValue(magnetId, out groupId);
                return groupId;
            }
        }
    }
}
