/*
 * Caches image conversion results from the service, keyed by content id and separately by content
 * version, and fetches them on a miss. Each lookup checks the cache under the lock and calls the
 * service outside it. It then checks again under the lock before storing, so an entry stored
 * meanwhile by another thread is used instead. Conversions still in progress are never stored and
 * are requested again next time. Page lists are sorted by page number before use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;


namespace Torvivia.WindowsClient
{
	internal static class ImagePreviews
	{
		[NotNull]
		private static readonly object Sync = new object();
		[NotNull]
		private static readonly Dictionary<Guid, ImageConversion> Cache = new Dictionary<Guid, ImageConversion>(GuidComparer.Instance);
		[NotNull]
		private static readonly Dictionary<VersionId, ImageConversion> VersionCache = new Dictionary<VersionId, ImageConversion>();

		public static int MaxPreviewSize { get { return 1260; } }

		[CanBeNull]
		internal static IList<PageInfo> PageInfos(Guid contentId)
		{
			ImageConversion conversion;
			lock (Sync)
				if (Cache.TryGetValue(contentId, out conversion))
					return conversion.PageInfos.CloneObj();

			// The service is called outside the lock so other lookups are not blocked during the
			// request.
			GetImageConversionsResponse response = ServiceClient.TorviviaServiceClient.GetImageConversions(
				new GetImageConversionsArg(new[] {contentId}));

			lock(Sync)
			{
				// Another thread may have stored this id during the service call; its entry wins.
				if (Cache.TryGetValue(contentId, out conversion))
					return conversion.PageInfos.CloneObj();

				if(response.Result == GetImageConversionsResult.Successfully && response.Conversions != null)
				{
					// Only an entry for this id whose conversion has finished is accepted.
					conversion = Array.Find(response.Conversions, cnv => cnv.ContentId == contentId && cnv.Existence != ImageConversionStatus.InProgress);
					if(conversion != null)
					{
						Cache[conversion.ContentId] = conversion;
						// A finished conversion without pages is still cached, but the method
						// returns null.
						if(PrepareConversion(conversion)) 
							return conversion.PageInfos.CloneObj();
					}
				}
			}

			return null;
		}

		internal static void Remove(Guid contentId, bool removeAllVersions = false)
		{
			lock (Sync)
			{
				Cache.Remove(contentId);
				// Without removeAllVersions, only the per-id entry is dropped.
				if (!removeAllVersions) return;

				// Keys are collected first because a dictionary cannot be changed while it is
				// enumerated.
				List<VersionId> deleteKeys = new List<VersionId>();
				foreach (VersionId versionId in VersionCache.Keys)
					if ((Guid) versionId == contentId)
						deleteKeys.Add(versionId);

				foreach (VersionId deleteKey in deleteKeys)
					VersionCache.Remove(deleteKey);
			}
		}

		[CanBeNull]
		internal static IList<PageInfo> PageInfos(VersionId versionId)
		{
			ImageConversion conversion;
			lock (Sync)
				if (VersionCache.TryGetValue(versionId, out conversion))
					return conversion.PageInfos.CloneObj();

			GetImageConversionResponse response = ServiceClient.TorviviaServiceClient.GetImageConversion(
				new GetImageConversionArg {ContentId = (Guid)versionId, Version = versionId.Version});

			lock (Sync)
			{
				if (VersionCache.TryGetValue(versionId, out conversion))
					return conversion.PageInfos.CloneObj();

				if (response.Result == GetImageConversionResult.Successfully)
				{
					conversion = response.ImageConversion;
					if (conversion != null && conversion.Existence != ImageConversionStatus.InProgress)
					{
						VersionCache[versionId] = conversion;
						if(PrepareConversion(conversion))
							return conversion.PageInfos.CloneObj();
					}
				}
			}

			return null;
		}

		internal static ImageConversionStatus HasPreview(Guid contentId)
		{
			ImageConversion conversion;
			lock (Sync)
				if (Cache.TryGetValue(contentId, out conversion))
					return conversion.Existence;

			GetImageConversionsResponse response = ServiceClient.TorviviaServiceClient.GetImageConversions(
				new GetImageConversionsArg(new[] { contentId }));

			lock (Sync)
			{
				if (Cache.TryGetValue(contentId, out conversion))
					return conversion.Existence;

				if (response.Result == GetImageConversionsResult.Successfully && response.Conversions != null)
				{
					conversion = Array.Find(response.Conversions, cnv => cnv.ContentId == contentId && cnv.Existence != ImageConversionStatus.InProgress);
					if (conversion != null)
					{
						// Unlike PageInfos, the entry is prepared before it is stored; the status
						// is returned whether or not pages exist.
						PrepareConversion(conversion);
						Cache[conversion.ContentId] = conversion;
						return conversion.Existence;
					}
				}
			}

			// InProgress is reported whenever no finished conversion is known, including after a
			// failed service call.
			return ImageConversionStatus.InProgress;
		}

		internal static void Provide(Guid[] contentIds)
		{
			if (contentIds.IsNullOrEmpty())
				return;

			GetImageConversionsResponse response;
			// Already cached ids are dropped under the lock, so only missing ones are requested.
			lock (Sync) contentIds = Array.FindAll(contentIds, id => !Cache.ContainsKey(id));

			if (contentIds.Length <= 0) return;

			response = ServiceClient.TorviviaServiceClient.GetImageConversions(new GetImageConversionsArg(contentIds));

			if (response.Result == GetImageConversionsResult.Successfully && response.Conversions.HasValues())
			{
				lock (Sync)
					foreach (ImageConversion conversion in response.Conversions)
						if (conversion.Existence != ImageConversionStatus.InProgress && !Cache.ContainsKey(conversion.ContentId))
						{
							PrepareConversion(conversion);
							Cache[conversion.ContentId] = conversion;
						}
			}
		}

		/// <summary>
		/// Sorts pages in place by ascending PageNo (e.g. 3, 1, 2 becomes 1, 2, 3) and returns true
		/// only when pages exist. An empty array is replaced by null.
		/// </summary>
		private static bool PrepareConversion([NotNull] ImageConversion conversion)
		{
			if(conversion.PageInfos != null)
				if (conversion.PageInfos.Length > 0)
				{
					Array.Sort(conversion.PageInfos, (pi1, pi2) => pi1.PageNo.CompareTo(pi2.PageNo));
					return true;
				}
				else conversion.PageInfos = null;
			return false;
		}
	}
}
