using System;
using System.IO;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities
{
    /// <summary>
    /// Provides numerous extension methods for a <see cref="Stream"/> 
    /// (some of them being overloads/implementing its standard methods).
    /// </summary>
    public static class StreamExtensions
    {
        /// <summary>
        /// Determines whether two <see cref="Stream"/> instances
        /// are identical. If both are <c>null</c> or reference the same
        /// object <c>true</c> is returned, <c>false</c> is returned if
        /// exactly one is <c>null</c>.
        /// If the lengths of both streams are readable and differ `false`
        /// is returned. Otherwise both streams are read completely, each
        /// using a buffer of 128kB; `false` is returned as soon as the 
        /// numbers of bytes read or the bytes themselves differ.
        /// Throws an <see cref="ArgumentException"/> if a stream is not readable.
        /// The position of each stream will be set to `0` (zero) before 
        /// starting reading and to its (input of the method)
        /// initial value when ending using `finally` syntax so no Exception
        /// is able to precede restoring position.<br/>
        /// Call the method and, by default, 
        /// any changes won't be locked, it is possible
        /// the content of one or both streams is changed during reading. Declare 
        /// and write in the documentation of your application if needed.
        /// </summary>
        /// 
        /// <param name="s1">
        /// The first instance <see cref="Stream"/>.
        /// </param>
        /// <param name="s2">
        /// The second instance of <see cref="Stream"/>.
        /// </param>
        [ContractAnnotation("s1:null,s2:null=>true; s1:null,s2:notnull=>false; s1:notnull,s2:null=>false")]
        [JetBrains.Annotations.PublicAPI]
        public static bool Equals(
            [CanBeNull] Stream s1, 
            [CanBeNull] Stream s2)
        {
            // Reference equality covers two nulls and the same instance, so nothing is read in
            // those cases.
            if (ReferenceEquals(s1, s2))
                return true;

            if (s1 == null || s2 == null)
                return false;

            // Comparing lengths is only a shortcut. Streams that cannot report a length throw
            // NotSupportedException, and those fall through to a full byte-by-byte comparison.
            try
            {
                if (s1.Length != s2.Length)
                    return false;
            }
            catch (NotSupportedException)
            {
                // ignored
            }


            if (!s1.CanRead)
                throw new ArgumentException("The stream is not readable", "s1");

            if (!s2.CanRead)
                throw new ArgumentException("The stream is not readable", "s2");

            // A buffer of 131072 bytes is 128 * 1024, the 128kB given in the summary.
            const int bufferSizeInBytes = 131072;

            var buffer1 = new byte[bufferSizeInBytes];
            var buffer2 = new byte[bufferSizeInBytes];

            // The savers restore each stream's saved position on dispose, including when an early
            // return or an exception leaves the loop.
            using (new StreamPositionSaver(s1))

            using (new StreamPositionSaver(s2))
            {
                for (;;)
                {
                    // Both streams read the same requested size every round. A stream that returns
                    // fewer bytes than the other in one round counts as different, even if the
                    // full contents would match.
                    int count1 = s1.ReadAndCheckReturnValue(buffer1, 0, bufferSizeInBytes);
                    int count2 = s2.ReadAndCheckReturnValue(buffer2, 0, bufferSizeInBytes);

                    // When the first stream is exhausted, the result depends only on whether the
                    // second one is exhausted too.
                    if (count1 == 0)
                        return count2 == 0;


                    if (count1 != count2)
                        return false;

                    // Only the first count1 bytes of each buffer hold fresh data. Stale bytes past
                    // that point are never compared.
                    while (--count1 >= 0)
                    {
                        if (buffer1[count1] != buffer2[count1])
                            return false;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the current <see cref="Stream"/> (which is able to be
        /// <c>null</c>) and releases resources.
        /// Does not throw an exception while closing, except a 
        /// <see cref="System.Threading.ThreadAbortException"/>.
        /// </summary>
        [JetBrains.Annotations.PublicAPI]
        public static void TryClose(this Stream stream)
        {
            if (stream != null)
            {
                try
                {
                    stream.Close();
                }
                catch (Exception ex)
                {
                    // A ThreadAbortException is rethrown explicitly. Every other exception raised
                    // while closing is swallowed.
                    if (ex is System.Threading.ThreadAbortException)
                        throw;
                }
            }
        }


        /// <summary>
        /// Gets the position of the current stream. If it is not supported
        /// <paramref name="defaultValue"/> is returned.
        /// </summary>
        /// 
        /// <param name="defaultValue">
        /// The value which is returned in case of exception.
        /// </param>
        [JetBrains.Annotations.PublicAPI]
        public static long GetPosition(
            [NotNull] this Stream stream, 
            long defaultValue = -1)
        {
            try
            {
                return stream.Position;
            }
            catch (NotSupportedException)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Gets the length of the specified stream. If it is, for example,
        /// not seekable ( CanSeek ) <paramref name="defaultValue"/> is returned.
        /// </summary>
        /// 
        /// <param name="defaultValue">
        /// The value which is returned in case of exception.
        /// </param>
        [JetBrains.Annotations.PublicAPI]
        public static long GetLength(
            [NotNull] this Stream stream, 
            long defaultValue = -1)
        {
            try
            {
                return stream.Length;
            }
            catch (NotSupportedException)
            {
                return defaultValue;
            }
        }


        /// <summary>
        /// Converts the current <see cref="Stream"/> to an equal <see cref="Array"/> of 
        /// <see cref="byte"/> and returns it. `null` is returned if
        /// <paramref name="stream"/> is <c>null</c>.
        /// </summary>
        /// 
        /// <param name="stream">
        /// The current <see cref="Stream"/> object which is readable and, by default, 
        /// stands at its first byte.
        /// </param>
        /// 
        /// <param name="retriesForReadAtEndOfStream">
        /// Number of retries if the return value of <c>Stream.Read</c> is zero.
        /// When reading the final bytes from a stream (for example from a 
        /// <see cref="System.Net.Sockets.NetworkStream"/> each call of 
        /// <see cref="Stream.Read"/> can be successful returning less bytes
        /// than specified, if there are more bytes available, or returning zero
        /// if there are no more bytes available.)
        /// </param>
        /// 
        /// <param name="sleepCentiSeconds">
        /// Number of ten times of milliseconds to `sleep` after a read 
        /// returning zero before retrying.
        /// </param>
        [ContractAnnotation("stream:null=>null; stream:notnull=>notnull")]
        [JetBrains.Annotations.PublicAPI]
        public static byte[] ToArray(
            this Stream stream,
            byte retriesForReadAtEndOfStream = 2,
            byte sleepCentiSeconds = 10)
        {
            const int BufferSize = 131072;

            if (stream == null)
                return null;

            // A length of -1 means the stream cannot report its length. Zero returns the shared
            // empty array without reading.
            long length = stream.GetLength(-1);
            if (length == 0)
                return Empty<byte>.Array;

            byte retry = 0;

            int toRead;
            int total = 0;
            byte[] buffer;
            bool exactLength;
            if (length > 0)
            {
                if (length > int.MaxValue)
                    throw new Exception("The stream is too long (> " + int.MaxValue + ')');

                // With a known length the buffer is allocated to exactly that size. The method
                // returns as soon as toRead counts down to zero.
                toRead = (buffer = new byte[length]).Length;
                exactLength = true;
            }
            else
            {
                // With an unknown length, reading starts with a 128kB buffer. After each
                // successful read the buffer grows by another toRead bytes, so there is always
                // room for the next read at offset total.
                buffer = new byte[toRead = BufferSize];
                exactLength = false;
            }


            using (new StreamPositionSaver(stream))
            {
                for (;;)
                {
                    // In exact-length mode total is not yet advanced when a read completes the
                    // buffer. That is harmless because the method returns right away.
                    int read = stream.ReadAndCheckReturnValue(buffer, total, toRead);

                    if (exactLength)
                    {
                        if ((toRead -= read) == 0)
                        {
                            return buffer;
                        }
                    }

                    if (read > 0)
                    {
                        // Any successful read resets the retry counter, so only consecutive
                        // zero-length reads count against the retry limit.
                        retry = 0;

                        total += read;

                        if (!exactLength)
                            Array.Resize(ref buffer, checked(total + toRead));
                    }
                    else
                    {
                        // Zero-byte reads are retried up to retriesForReadAtEndOfStream times.
                        // With the defaults of 2 retries and 10, each wait is 10 * 10 + 1 = 101
                        // ms.
                        if (retry >= retriesForReadAtEndOfStream)
                            break;
                        retry++;
                        System.Threading.Thread.Sleep(sleepCentiSeconds * 10 + 1);
                    }
                }

                // The buffer is trimmed to the bytes actually read. This also covers an
                // exact-length stream that ended early.
                Array.Resize(ref buffer, total);
                return buffer;
            }
        }

        /// <summary>
        /// Reads a sequence of bytes from the current <see cref="Stream"/> and advances
        /// (according to <see cref="Stream.Position"/>) within the stream by the number of bytes that
        /// were read. Returns how many bytes were read. Throws an
        /// <see cref="ReturnValueOutOfRangeException{T}"/> if the
        /// value returned by <see cref="Stream.Read"/> is out of inclusive range [0..<paramref name="count"/>].
        /// Is able to return `0` (zero) if the specified <see cref="Stream"/>
        /// currently is null -> can be used, for example, as
        /// <c>bytesWritten += strm.ReadAndCheckReturnValue(buf, 0, max);</c>.
        /// </summary>
        /// 
        /// <param name="stream">
        /// The <see cref="Stream"/> to be read.
        /// </param>
        /// 
        /// <param name="buffer">
        /// The buffer with <c>length</c> of at least offset + count.
        /// </param>
        /// 
        /// <param name="offset">
        /// The offset in the buffer at which to begin storing the data read
        /// from the current stream.
        /// </param>
        /// 
        /// <param name="count">
        /// The maximal number of bytes to be read from the current stream.
        /// </param>
        [ContractAnnotation("buffer:null=>halt")]
        [JetBrains.Annotations.PublicAPI]
        public static int ReadAndCheckReturnValue(
            [CanBeNull] this Stream stream,
            [NotNull] byte[] buffer,
            int offset,
            int count)
        {
            if (stream == null)
                return 0;

            int read;
            // The unsigned cast makes a negative return value look like a large number, so one
            // comparison rejects anything outside the range 0 to count.
            if ((uint)(read = stream.Read(buffer, offset, count)) > count)
                throw new ReturnValueOutOfRangeException<int>(0, count, read, "Cannot handle return value of stream.Read(buffer, offset, " + count + ").");

            return read;
        }

        /// <summary>
        /// Checks `this` Stream if it <c>CanRead</c>, calls 
        /// <see cref="ReadAndCheckReturnValue(Stream, byte[], int, int)"/>
        /// and returns <c>false</c> if the byte-array <paramref name="buffer"/> 
        /// was filled completely. Else, the array is resized to the actual 
        /// byte count read (an empty array if `0` (zero) bytes were read) 
        /// and <c>true</c> is returned.
        /// </summary>
        /// 
        /// <param name="stream">
        /// Current <see cref="Stream"/> to be read.
        /// </param>
        /// 
        /// <param name="buffer">
        /// Byte array reference which length will be resized, as described in summary,
        /// dependent of how many bytes are actually read.
        /// </param>
        [ContractAnnotation("stream:null=>halt; buffer:null=>halt")]
        [JetBrains.Annotations.PublicAPI]
        public static bool ReadAndTrimBuffer(
            [NotNull] this Stream stream,
            [NotNull] ref byte[] buffer)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            if (!stream.CanRead)
                throw new ArgumentException("the stream must be readable", "stream");

            if (buffer == null)
                throw new ArgumentNullException("buffer");

            int length = buffer.Length;
            // A zero-length buffer is rejected, because a read of zero bytes would then equal the
            // length and report a full buffer.
            if (length <= 0)
                throw new ArgumentException("the length of buffer must be greater than zero", "buffer");

            int read = stream.ReadAndCheckReturnValue(buffer, 0, length);

            // A return of false means the buffer was filled exactly, so more data may follow. A
            // return of true means a short read, with the buffer shrunk to the bytes read.
            if (read == length)
                return false;

            if (read == 0)
                buffer = Empty<byte>.Array;
            else
                Array.Resize(ref buffer, read);

            return true;
        }

        /// <summary>
        /// Writes all <see cref="byte"/>s from the input readable 
        /// <see cref="Stream"/> to the specified writeable output 
        /// <see cref="Stream"/>.
        /// Throws an <see cref="ArgumentException"/> if the 
        /// input stream is not readable or the output is not writeable.
        /// Ability to break loop if <paramref name="cancel"/> method in <c>Func{bool}</c>
        /// mode returns `true`. `true` is returned if
        /// all bytes are read from input (isn't cancelled).
        /// </summary>
        /// 
        /// <param name="bufferSize">Size of buffer in byte, must be greater than zero.</param>
        /// 
        /// <param name="input">The input <see cref="Stream"/> to be copied to <paramref name="output"/>.</param>
        /// <param name="output">The output <see cref="Stream"/> to be written.</param>
        /// <param name="cancel">Method to stop copying, return 'false' to continue and 'true' to cancel.
        /// <i>Be careful with this condition to not produce an infinite copying
        /// of <paramref name="input"/>, in general, only <see cref="Stream.CanTimeout"/> can be used to 
        /// terminate it.</i></param>
        [ContractAnnotation("input:null=>halt; output:null=>halt; cancel:null=>halt")]
        [JetBrains.Annotations.PublicAPI]
        public static bool CopyTo(
            [NotNull] this Stream input, 
            [NotNull] Stream output, 
            [NotNull] Func<bool> cancel,
            int bufferSize = 131072)
        {
            if (input == null)
                throw new ArgumentNullException("input");
            if (!input.CanRead)
                throw new ArgumentException("the input stream must be readable", "input");

            if (output == null)
                throw new ArgumentNullException("output");
            if (!output.CanWrite)
                throw new ArgumentException("the output stream must be writeable", "output");

            if (cancel == null)
                throw new ArgumentNullException("cancel");

            if (bufferSize <= 0)
                throw new ArgumentOutOfRangeException("bufferSize", bufferSize, "bufferSize must be greater than zero");

            var buffer = new byte[bufferSize];
            int read;
            do
            {
                // Each chunk is written before cancel is checked, so a cancelled copy may already
                // have written that chunk. The final zero-byte read writes nothing.
                output.Write(buffer, 0, 
                    read = input.ReadAndCheckReturnValue(buffer, 0, bufferSize));

                // The cancel delegate is checked once per loop, after each write.
                if (cancel())
                    return false;

            } while (read > 0);

            return true;
        }

        /// <summary>
        /// Copies the input readable <paramref name="stream"/> to a new 
        /// <see cref="FileStream"/> using specified filename <paramref name="newFilePath"/>
        /// (have to be non-existent).<br/>
        /// The arguments <paramref name="bufferSize"/> determines the size of
        /// the internal buffer used for reading from the <paramref name="stream"/> 
        /// and writing to the file. The minimum allowed value is 1.
        /// </summary>
        /// 
        /// <param name="bufferSize">Size of buffer in byte. Must be greater than zero.</param>
        /// <param name="stream">Readable stream which content will be saved as a file with
        /// specified filename/path (non existent).</param>
        /// <param name="newFilePath">A <see cref="String"/> with a valid path, which is not existent.</param>
        [ContractAnnotation("stream:null=>halt; newFilePath:null=>halt")]
        [JetBrains.Annotations.PublicAPI]
        public static void CopyToNewFile(
            [NotNull] this Stream stream,
            [NotNull] string newFilePath,
            int bufferSize = 131072)
        {
            using (var fs = FileTool.CreateNewWriteFileStream(newFilePath, bufferSize))
            {
                try
                {
                    stream.CopyTo(fs, bufferSize);

                    // Flush(true) also flushes the operating system's buffers to disk before the
                    // file is treated as complete.
                    fs.Flush(true);
                }
                catch
                {
                    // On any failure the partly written file is deleted and the original exception
                    // is rethrown.
                    FileTool.DeleteFilesAsync(newFilePath);
                    throw;
                }
            }
        }

        /// <summary>
        /// Copies the input readable <paramref name="stream"/> to a new 
        /// <see cref="FileStream"/> using temporary filename, returns its 
        /// path and name.<br/>
        /// A buffer of 128kB is used for reading from the <paramref name="stream"/> 
        /// and writing to the file.
        /// </summary>
        /// 
        /// <param name="bufferSize">Not used.</param>
        /// <param name="stream">Readable stream which content will be saved as a file using
        /// a temporary path and filename</param>
        [ContractAnnotation("stream:null=>halt; =>notnull")]
        [JetBrains.Annotations.PublicAPI]
        public static string CopyToNewFile(
            [NotNull] this Stream stream,
            int bufferSize = 131072)
        {
            string filename = 
                TempPathTool.
                TempPath.
                GetFilename(null);

            // The file is always written with a 131072-byte buffer. The bufferSize argument is
            // ignored.
            CopyToNewFile(stream, filename, 131072);

            return filename;
        }

        /// <summary>
        /// Copies the input readable <paramref name="stream"/> to a new
        /// <see cref="FileStream"/> with a random filename (using a
        /// random-sub-folder in the default-temp-directory, even the 
        /// returned file-/path-string isn't based on the specified 
        /// <paramref name="stream"/>) and returns its <c>Path</c> and name.<br/>
        /// A buffer of 128kB is used for reading from the <paramref name="stream"/> 
        /// and writing to the file.<br/>
        /// Sub folder
        /// should be removed after last file was deleted from it, otherwise
        /// the folder stays undeleted which collects the mess...
        /// </summary>
        /// 
        /// <param name="bufferSize">Not used.</param>
        /// <param name="stream">Readable stream which content will be saved as a file with
        /// new sub-directory and random-filename.</param>
        [ContractAnnotation("stream:null=>halt; =>notnull")]
        [JetBrains.Annotations.PublicAPI]
        public static string CopyToNewFileInNewSubFolder(
            [NotNull] this Stream stream,
            int bufferSize = 131072)
        {
            // dirPath starts as null so the catch block can still run when creating the folder
            // fails. In that case the folder delete receives null.
            string dirPath = null;
            try
            {
                dirPath = TempPathTool.TempPath.GetNewSubFolder();

                string filePath =
                    System.IO.Path.
                        Combine(
                        dirPath,
                        TempPathTool.TempPath.RandomFilename.Get());
                // The random name is placed inside a freshly created sub-folder, and the file is
                // always written with a 131072-byte buffer.
                CopyToNewFile(stream, filePath, 131072);

                return filePath;
            }
            catch
            {
                // On failure the whole sub-folder is removed, including the file that was only
                // partly written.
                FileTool.DeleteDirectoryAsync(dirPath);
                throw;
            }
        }
    }
}
