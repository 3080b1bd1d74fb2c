/*
 * Caches whether the service reports a finished, existing PDF conversion, keyed either by content
 * id or by version, with both dictionaries guarded by one shared lock. Each lookup checks its
 * cache under the lock, calls the service outside it, then rechecks and stores an answer only once
 * the conversion is no longer in progress. Provide fetches answers for many content ids in one
 * call, and Remove drops a content-id entry so the next lookup asks the service again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using VersionId = Torvivia.WindowsClient.TorviviaServiceReference.VersionId;

namespace Torvivia.WindowsClient
{
	internal static class PDFPreviews
	{
		/// <summary>
		/// Service calls run outside this lock, so a slow call does not block other threads' cache
		/// reads.
		/// </summary>
		private static readonly object Sync = new object();
		private static readonly Dictionary<Guid, bool> Cache =
			new Dictionary<Guid, bool>(GuidComparer.Instance);

		private static readonly Dictionary<VersionId, bool> VersionCache =
			new Dictionary<VersionId, bool>();

		internal static bool HasPreview(Guid contentId)
		{

			bool result;
			lock (Sync)
			{
				if (Cache.TryGetValue(contentId, out result))
				{
					return result;
				}
			}

			var pdfResult = ServiceClient.TorviviaServiceClient.GetPDFConversions(
				new GetPDFConversionsArg(new[] { contentId }));
			lock (Sync)
			{
				// Another thread may have stored an answer during the service call; that stored
				// value is returned instead.
				if (Cache.TryGetValue(contentId, out result))
				{
					return result;
				}

				if (pdfResult.Result == GetPDFConversionsResult.Successfully && pdfResult.Conversions != null)
				{
				    var conversion = Array.Find(pdfResult.Conversions,
				                                cnv => cnv.ContentId == contentId);
				    // A missing or in-progress conversion is not cached, so result keeps the false
				    // left by TryGetValue and the next call asks again.
				    if (conversion != null &&
                        conversion.Existence != PDFConversionStatus.InProgress)
				    {
				        Debug.Assert(conversion.EndConversionDateSpecified);
				        Cache[contentId] = result =
				                           conversion.Existence == PDFConversionStatus.Existent;
				    }
				}
			}

			return result;
		}

		internal static bool HasPreview(VersionId versionId)
		{
			bool result;
			lock (Sync)
			{
				if (VersionCache.TryGetValue(versionId, out result))
				{
					return result;
				}
			}

            var pdfResult = ServiceClient.TorviviaServiceClient.GetPDFConversion(
                new GetPDFConversionArg { ContentId = (Guid)versionId, FileVersion = versionId.Version });
			lock (Sync)
			{
				if (VersionCache.TryGetValue(versionId, out result))
				{
					return result;
				}

				// As with content ids, a failed call or an in-progress status returns false
				// without caching.
				if (pdfResult.Result == GetPDFConversionResult.Successfully &&
				    pdfResult.ConversionStatus != PDFConversionStatus.InProgress)
				{
				    VersionCache[versionId] = result =
				                              pdfResult.ConversionStatus == PDFConversionStatus.Existent;
				}
			}
			return result;
		}

		internal static void Provide(Guid[] contentIds)
		{
			if (contentIds.IsNullOrEmpty())
				return;

			lock (Sync)
			{
				// Only uncached ids are requested; of three ids with one cached, the call sends
				// two.
				contentIds = Array.FindAll(contentIds,
				                           id => !Cache.ContainsKey(id));
			}

			if (contentIds.Length <= 0)
				return;

            var result = ServiceClient.TorviviaServiceClient.GetPDFConversions(
                new GetPDFConversionsArg(contentIds));
			if (result.Result != GetPDFConversionsResult.Successfully ||
			    !result.Conversions.HasValues())
			{
				return;
			}

			lock (Sync)
			{
				foreach (var conv in result.Conversions)
				{
				    // The ContainsKey check keeps any entry a concurrent lookup stored first.
				    if (conv.Existence != PDFConversionStatus.InProgress &&
						!Cache.ContainsKey(conv.ContentId))
					{
						Debug.Assert(conv.EndConversionDateSpecified);
						Cache[conv.ContentId] = conv.Existence == PDFConversionStatus.Existent;
					}
				}
			}
		}

		internal static void Remove(Guid contentId)
		{

			lock (Sync)
			{
				Cache.Remove(contentId);
			}
		}
	}
}
