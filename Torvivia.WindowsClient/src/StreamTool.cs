using System.IO;
using System.IO.Compression;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// GZip compression of streams exchanged with the server: uploads are compressed, compressed
    /// texts from the server are decompressed. Neither stream is closed.
    /// </summary>
    internal static class StreamTool
    {
        /// <summary>
        /// Compresses input from its current position into output; with rewindOutput the output is
        /// set back to where the compressed data starts, ready to be read.
        /// </summary>
        internal static void Compress(Stream input, Stream output, bool rewindOutput, int bufferSize)
        {
            var start = rewindOutput ? output.Position : 0;
            using (var gzip = new GZipStream(output, CompressionMode.Compress, true))
                input.CopyTo(gzip, bufferSize);
            if (rewindOutput)
                output.Position = start;
        }

        /// <summary>
        /// Decompresses input from its current position into output; with rewindOutput the output
        /// is set back to where the decompressed data starts.
        /// </summary>
        internal static void Decompress(Stream input, Stream output, bool rewindOutput, int bufferSize)
        {
            var start = rewindOutput ? output.Position : 0;
            using (var gzip = new GZipStream(input, CompressionMode.Decompress, true))
                gzip.CopyTo(output, bufferSize);
            if (rewindOutput)
                output.Position = start;
        }
    }
}
