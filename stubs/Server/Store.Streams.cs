// Stands in for the document-management server, which can't be had: uploaded streams (kept in the
// chunks the client sent, gzip-compressed as the client's StreamTool writes them) and downloads
// handed out in chunks.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class Store
    {
        internal sealed class Upload
        {
            internal Guid ContentId;
            internal readonly List<byte[]> Parts = new List<byte[]>();
            internal bool NotCompressed;
            internal bool Finished;
            internal byte[] Hash;
        }

        /// <summary>The chunk size of downloads, as the client uploads.</summary>
        internal const int ChunkSize = 262144;

        internal readonly Dictionary<Guid, Upload> Uploads = new Dictionary<Guid, Upload>();
        /// <summary>Downloads under way: the chunks still to send.</summary>
        internal readonly Dictionary<Guid, Queue<byte[]>> Downloads = new Dictionary<Guid, Queue<byte[]>>();

        /// <summary>
        /// The uncompressed content of an uploaded stream.
        /// </summary>
        internal byte[] FileBytes(Guid uploadId)
        {
            var upload = Uploads[uploadId];
            var data = upload.Parts.SelectMany(p => p).ToArray();
            if (upload.NotCompressed)
                return data;
            using (var gzip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var result = new MemoryStream())
            {
                gzip.CopyTo(result);
                return result.ToArray();
            }
        }

        /// <summary>
        /// The stream as the client reads a download: compressed, in its upload chunks.
        /// </summary>
        internal IEnumerable<byte[]> CompressedChunks(Guid uploadId)
        {
            var upload = Uploads[uploadId];
            return upload.NotCompressed ? Chunks(Compress(FileBytes(uploadId))) : upload.Parts;
        }

        internal static byte[] Compress(byte[] data)
        {
            using (var result = new MemoryStream())
            {
                using (var gzip = new GZipStream(result, CompressionMode.Compress, true))
                    gzip.Write(data, 0, data.Length);
                return result.ToArray();
            }
        }

        internal static IEnumerable<byte[]> Chunks(byte[] data)
        {
            for (var i = 0; i == 0 || i < data.Length; i += ChunkSize)
                yield return data.Skip(i).Take(ChunkSize).ToArray();
        }

        /// <summary>
        /// The first chunk of a download; the others follow under the returned id (empty when
        /// there are no more).
        /// </summary>
        internal byte[] StartDownload(IEnumerable<byte[]> chunks, out Guid downloadId, out int total)
        {
            var queue = new Queue<byte[]>(chunks);
            total = queue.Count;
            var first = queue.Count > 0 ? queue.Dequeue() : new byte[0];
            downloadId = queue.Count > 0 ? Guid.NewGuid() : Guid.Empty;
            if (downloadId != Guid.Empty)
                Downloads[downloadId] = queue;
            return first;
        }

        internal byte[] ContinueDownload(Guid downloadId, out Guid nextId)
        {
            var queue = Downloads[downloadId];
            var chunk = queue.Dequeue();
            nextId = downloadId;
            if (queue.Count == 0)
            {
                Downloads.Remove(downloadId);
                nextId = Guid.Empty;
            }
            return chunk;
        }

        internal bool SameFile(Guid uploadA, Guid uploadB)
        {
            var a = Uploads[uploadA];
            var b = Uploads[uploadB];
            if (a.Hash != null && b.Hash != null)
                return a.Hash.SequenceEqual(b.Hash);
            return FileBytes(uploadA).SequenceEqual(FileBytes(uploadB));
        }

        /// <summary>
        /// The pages of an image file (a multi-page TIFF has several); none when the file is no
        /// image the stand-in can read.
        /// </summary>
        internal Image[] Pages(Guid uploadId)
        {
            try
            {
                var image = Image.FromStream(new MemoryStream(FileBytes(uploadId)));
                var count = image.GetFrameCount(FrameDimension.Page);
                return Enumerable.Range(0, count).Select(i =>
                {
                    image.SelectActiveFrame(FrameDimension.Page, i);
                    return (Image)new Bitmap(image);
                }).ToArray();
            }
            catch (ArgumentException)
            {
                return new Image[0];
            }
        }

        /// <summary>
        /// A page scaled to fit a square of the size, as PNG.
        /// </summary>
        internal static byte[] Preview(Image page, int size)
        {
            var scale = size <= 0 ? 1 : (double)size / Math.Max(page.Width, page.Height);
            using (var preview = new Bitmap(page, Math.Max(1, (int)(page.Width * scale)), Math.Max(1, (int)(page.Height * scale))))
            using (var result = new MemoryStream())
            {
                preview.Save(result, ImageFormat.Png);
                return result.ToArray();
            }
        }
    }
}
