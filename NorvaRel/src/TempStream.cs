/*
 * Keeps temporary files as streams in a static registry keyed by a new Guid, so callers pass ids
 * instead of stream objects. A stream is first written (CreateStream, Write) and then switched
 * once to reading by GetStreamForRead, which flushes and rewinds it; after that, writes throw.
 * Member accesses stamp _lastAccess, and a background thread closes and deletes entries idle for
 * more than eight minutes. Remove deletes the file, while RemoveAndGetPath closes it but keeps it
 * and returns its path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ZALVITRO.TempPathTool;
using ZALVITRO.Utilities;

namespace NorvaRel
{
  /// <summary>
  /// Holds a file stream object
  /// </summary>
  public sealed class TempStream : FileStream
  {
    /// <summary>
    /// FileMode.CreateNew throws if the file already exists, so the path must be new; the stream is
    /// added to Streams only after the optional copy finishes.
    /// </summary>
    private TempStream(string path, Stream input = null)
      : base(path, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None, TorviviaConstants.DefaultBufferSize)
    {
      this._id = Guid.NewGuid();
      this._path = path;

      if (input != null)
      {
        input.CopyTo(this, TorviviaConstants.DefaultBufferSize);
        // A stream built from input starts in read mode at position 0 and can no longer be
        // written.
        this.MakeReadable();
      }

      this._lastAccess = DateTime.Now;
      lock (StreamsSync)
        Streams.Add(this._id, this);
    }

    #region Static

    private static readonly object StreamsSync = new object();
    private static readonly Dictionary<Guid, TempStream> Streams = new Dictionary<Guid, TempStream>(GuidComparer.Instance);

    static TempStream()
    {
      new Thread(delegate()
      {
        var removeList = new List<TempStream>(64);
        while (true)
        {
          try
          {
            Thread.Sleep(10000);
            removeList.Clear();
            // 4,800,000,000 ticks of 100 ns are 480 seconds, so a stream untouched for over eight
            // minutes expires; the check runs every 10 seconds.
            DateTime limit = DateTime.Now.AddTicks(-4800000000);
            lock (StreamsSync)
            {
              removeList.AddRange(Streams.Values.Where(stream => stream._lastAccess < limit));
            }

            // The snapshot was taken under the lock, so each time is checked again in case the
            // stream was used meanwhile; Remove takes the lock itself.
            foreach (TempStream stream in removeList)
            {
              if (stream._lastAccess < limit)
                Remove(stream._id);
            }

          }
          catch (ThreadAbortException)
          {
            // On abort the thread cancels the abort, closes and deletes every remaining stream,
            // then leaves the loop.
            Thread.ResetAbort();
            removeList.Clear();
            lock (StreamsSync)
            {
              removeList.AddRange(Streams.Values);
            }
            foreach (TempStream stream in removeList)
              Remove(stream._id);

            break;
          }
          catch
          {
            // ignored
          }
        }
      }) { IsBackground = true, Priority = ThreadPriority.BelowNormal }.Start();
    }

    public static Guid CreateStream(Stream input = null)
    {
      return new TempStream(TempPath.GetFilename(null), input)._id;
    }

    public static void Write(Guid id, byte[] buffer)
    {
      if (buffer == null)
        throw new ArgumentNullException("buffer");

      TempStream stream;
      lock (StreamsSync)
      {
        // The lock is held during the write, so writes to one id cannot interleave with Remove or
        // another Write; a stream already in read mode throws.
        if (!Streams.TryGetValue(id, out stream) || stream == null)
          throw new ArgumentException("Invalid id", "id");

        stream.Write(buffer, 0, buffer.Length);
      }
    }

    public static Stream GetStreamForRead(Guid id)
    {
      TempStream stream;
      lock (StreamsSync)
      {
        if (!Streams.TryGetValue(id, out stream) || stream == null)
          throw new ArgumentException("Invalid id", "id");

        // Only the first call rewinds; later calls keep the position. Closing the returned stream
        // runs Close, which unregisters it and deletes the file.
        stream.MakeReadable();
        stream._lastAccess = DateTime.Now;

        return stream;
      }
    }

    public static void Remove(Guid id)
    {
      TempStream stream;
      lock (StreamsSync)
      {
        if (!Streams.TryGetValue(id, out stream) || stream == null)
          return;

        // Unregisters, closes and deletes the file; unknown ids are ignored.
        stream.DoClose(true);
      }
    }

    public static string RemoveAndGetPath(Guid id)
    {
      lock (StreamsSync)
      {
        TempStream stream;
        if (!Streams.TryGetValue(id, out stream) || stream == null)
          return null;

        // With delete false, _deleteOnDispose stays false, so Dispose keeps the file and the
        // caller owns it.
        stream.DoClose(false);
        return stream._path;
      }
    }

    #endregion

    private readonly Guid _id;
    private readonly string _path;
    private DateTime _lastAccess;

    private bool _read;
    private bool _deleteOnDispose;

    /// <summary>
    /// One-way switch from write to read: flushes buffered writes to the file, then rewinds to the
    /// start.
    /// </summary>
    private void MakeReadable()
    {
      if (this._read)
        return;

      base.Flush();
      base.Position = 0;
      this._read = true;

    }

    public override void Flush()
    {
      base.Flush();
      this._lastAccess = DateTime.Now;
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
      this._lastAccess = DateTime.Now;
      return base.Seek(offset, origin);
    }

    public override void SetLength(long value)
    {
      base.SetLength(value);
      this._lastAccess = DateTime.Now;
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
      if (!this._read)
        throw new InvalidOperationException();

      this._lastAccess = DateTime.Now;

      return base.Read(buffer, offset, count);
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
      if (this._read)
        throw new InvalidOperationException();

      this._lastAccess = DateTime.Now;
      base.Write(buffer, offset, count);
      this._lastAccess = DateTime.Now;
    }

    public override bool CanRead
    {
      get
      {
        this._lastAccess = DateTime.Now;
        return this._read;
      }
    }

    public override bool CanSeek
    {
      get
      {
        this._lastAccess = DateTime.Now;
        return true;
      }
    }

    public override bool CanWrite
    {
      get
      {
        this._lastAccess = DateTime.Now;
        return !this._read;
      }
    }

    public override long Length
    {
      get
      {
        this._lastAccess = DateTime.Now;
        return base.Length;
      }
    }

    public override long Position
    {
      get
      {
        this._lastAccess = DateTime.Now;
        return base.Position;
      }
      set
      {
        base.Position = value;
        this._lastAccess = DateTime.Now;
      }
    }

    public override void Close()
    {
      lock (StreamsSync)
        Streams.Remove(this._id);

      base.Close();
      // If the synchronous delete reports failure, deletion is handed to
      // FileTool.DeleteFilesAsync.
      if (!FileTool.DeleteFile(this._path, true, 2, 20))
        FileTool.DeleteFilesAsync(new[] { this._path });
    }

    /// <summary>
    /// Callers already hold StreamsSync. base.Close ends in the Dispose override, which reads
    /// _deleteOnDispose, so the flag is set first.
    /// </summary>
    private void DoClose(bool delete)
    {
      Streams.Remove(this._id);
      this._deleteOnDispose = delete;
      base.Close();
      if (delete && !FileTool.DeleteFile(this._path, false, 2, 20))
        FileTool.DeleteFilesAsync(new[] { this._path });
    }

    protected override void Dispose(bool disposing)
    {
      lock (StreamsSync)
        Streams.Remove(this._id);

      base.Dispose(disposing);
      if (this._deleteOnDispose && !FileTool.DeleteFile(this._path, false, 2, 20))
        FileTool.DeleteFilesAsync(new[] { this._path });
    }
  }
}
