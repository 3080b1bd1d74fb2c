/*
 * Keeps 128x128 preview icons for content items in memory and fetches missing ones on one
 * background thread. Get returns a cached image or queues the id. The worker takes the queue head,
 * asks ImagePreviews whether a preview exists, then records a null entry, rotates the id to the
 * back while conversion is in progress, or downloads, frames and stores the image and raises the
 * icon-changed event. Cache and Tasks are shared with callers and touched only under Sync.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using Torvivia.ClientExceptions;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    public static class PreviewIconCache
    {
        private static readonly object Sync = new object();
        /// <summary>
        /// Each value pairs the time stored with the image; a null image marks content with no
        /// preview.
        /// </summary>
        private static readonly Dictionary<Guid, Tuple<DateTime, Image>> Cache = new Dictionary<Guid, Tuple<DateTime, Image>>();
        /// <summary>
        /// Ids waiting for an icon; the worker reads index 0 and moves ids to the end.
        /// </summary>
        private static readonly List<Guid> Tasks = new List<Guid>();

        static PreviewIconCache()
        {
            // The static constructor runs on first use of the class, so the worker starts then.
            new Thread(() =>
            {
                new LogMessage("preview icon cache thread started");
                while (Program.MainForm.IsRunning)
                {
                    try
                    {
                        var contentId = Guid.Empty;

                        lock (Sync)
                        {
                            if (Tasks.Count > 0)
                                contentId = Tasks[0];
                        }

                        if (contentId != Guid.Empty)
                        {
                            // Called outside the lock so Get callers are not blocked during the
                            // request.
                            var status = ImagePreviews.HasPreview(contentId);
                            lock (Sync)
                            {
                                Tasks.RemoveAt(0);

                                if (status == ImageConversionStatus.NonExistent)
                                {
                                    Cache[contentId] = new Tuple<DateTime, Image>(DateTime.Now, null);
                                    continue;
                                }

                                // Re-adding at the end rotates the queue, so one pending id cannot
                                // block the others.
                                Tasks.Add(contentId);

                                if (status == ImageConversionStatus.InProgress)
                                    contentId = Guid.Empty;
                            }
                        }
                        
                        if (contentId == Guid.Empty)
                        {
                            Thread.Sleep(500);
                            continue;
                        }

                        // On a null result the id stays at the queue end and is retried on a later
                        // pass.
                        var icon = TorviviaContent.GetPreviewImage(contentId, 1, 126, Guid.NewGuid().ToString("N"));
                        if (icon != null)
                        {
                            var image = new Bitmap(128, 128);
                            using (var graphics = Graphics.FromImage(image))
                            {
                                // Centers the icon, e.g. 100x80 gives x=14, y=24, with a border
                                // one pixel outside it.
                                var x = 64 - icon.Width / 2;
                                var y = 64 - icon.Height / 2;
                                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                graphics.DrawImage(icon, x, y);
                                graphics.DrawRectangle(new Pen(Color.Black), x - 1, y - 1, icon.Width + 1, icon.Height + 1);
                            }
                            icon.Dispose();
                            lock (Sync)
                            {
                                Cache[contentId] = new Tuple<DateTime, Image>(DateTime.Now, image);
                                // Removes the copy re-added at the queue end above.
                                Tasks.Remove(contentId);
                            }
                            // Raised after the lock is released, so handlers can call Get.
                            ContentEventHolder.InvokeIconChanged(contentId);
                        }
                    }
                    catch (Exception x)
                    {
                        if (x is ThreadAbortException)
                            new TorviviaClientException("preview icon cache thread aborted", true);
                        else
                        {
                            new TorviviaClientException("Error in preview icon cache thread", x, true);
                            // The pause keeps a repeating error from spinning the loop.
                            Thread.Sleep(500);
                        }
                    }
                }
                new LogMessage("preview icon cache thread finished");

            }).Start();
        }

        /// <summary>
        /// Cached ids return their image, or null when none exists; uncached ids are queued once,
        /// unless the caller opts out.
        /// </summary>
        internal static Image Get(Guid contentId, bool dontAddTaskIfNotCached = false)
        {
            lock (Sync)
            {
                Tuple<DateTime, Image> cached;
                if (Cache.TryGetValue(contentId, out cached))
                {
                    return cached.Item2;
                }

                if (!dontAddTaskIfNotCached && !Tasks.Contains(contentId))
                    Tasks.Add(contentId);

                return null;
            }
        }

        /// <summary>
        /// After removal the next Get queues the id again.
        /// </summary>
        internal static void Remove(Guid contentId)
        {
            lock (Sync)
            {
                Cache.Remove(contentId);
            }
        }
    }
}
