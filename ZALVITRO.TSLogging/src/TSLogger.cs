/*
 * Writes exceptions to daily XML files under a root folder, with one logger per full root path
 * shared through a static registry. Log only queues the exception and makes sure a background
 * worker thread exists. That worker drains the queue and hands each entry to the nested LogFile
 * under a lock that Clear also takes. LogFile keeps the day's entries in one XmlDocument and
 * rewrites the whole document for every entry through a temporary file that is then moved over the
 * target. The shutdown event detaches every worker, and after the final shutdown request no new
 * worker or logger is created.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using ZALVITRO.TSCollections.Generic;
using ZALVITRO.Utilities;

namespace ZALVITRO.TSLogging {
  public sealed class TSLogger {
    private static readonly object LoggersSync       = new object();
    /// <summary>
    /// Keys are full paths as returned by DirectoryInfo and are compared case-sensitively by the
    /// default string comparer, so two spellings that differ only in case get separate loggers.
    /// </summary>
    private static readonly Dictionary<string, TSLogger> Loggers = new Dictionary<string, TSLogger>();

    private readonly SimpleList<Exception> _exceptions  = new SimpleList<Exception>();
    private readonly string _rootPath;
    private readonly object _currentLogFileSync = new object();
    private LogFile _currentLogFile;
    private readonly object _loggingThreadSync = new object();
    /// <summary>
    /// On each pass the worker checks that it is still the thread stored here, so setting this to
    /// null or replacing it makes the running worker leave its loop after the current entry.
    /// </summary>
    private       Thread _loggingThread;

    static TSLogger() {
      BasicTools.ShutdownBackgroundThreadsRequested += OnShutdownBackgroundThreadsRequested;
    }
    /// <summary>
    /// Each worker is detached by clearing its field and exits on its next check. A later Log call
    /// starts a new worker unless the final shutdown has been requested.
    /// </summary>
    private static void OnShutdownBackgroundThreadsRequested(object sender, BasicTools.ShutdownBackgroundThreadsEventArgs e) {
      lock (LoggersSync)
        foreach (var logger in Loggers.Values)
          // ReSharper disable InconsistentlySynchronizedField
          lock (logger._loggingThreadSync)
            logger._loggingThread = null;
          // ReSharper restore InconsistentlySynchronizedField
    }
    /// <summary>
    /// Creates the root folder before the lookup, even when the call then throws, and normalizes
    /// the path so relative and absolute spellings of one folder share a logger. An existing logger
    /// is still returned after the final shutdown request; only creating a new one is refused.
    /// </summary>
    public static TSLogger Get(string rootPath) {
      if (rootPath == null)
        throw new ArgumentNullException("rootPath");

      lock (LoggersSync) {
        if (!Directory.Exists(rootPath))
          Directory.CreateDirectory(rootPath);
        rootPath = new DirectoryInfo(rootPath).FullName;

        TSLogger logger;
        if (!Loggers.TryGetValue(rootPath, out logger)) {
          if (BasicTools.FinallyShutdownBackgroundThreadsRequested)
            throw new InvalidOperationException("Will not create new logger after final shutdown request");
          Loggers[rootPath] = logger = new TSLogger(rootPath);
        }

        return logger;
      }
    }
    private TSLogger(string rootPath) {
      // Constructing the LogFile already creates the current month folder and recovers or deletes
      // leftover temporary files there.
      _currentLogFile = new LogFile(_rootPath = rootPath, DateTime.Now);
    }

    /// <summary>
    /// Returns as soon as the exception is queued, and the worker writes it later. If the final
    /// shutdown has been requested or starting the thread fails, the entry stays queued until a
    /// later call manages to start a worker.
    /// </summary>
    public void Log(Exception exception) {
      if (exception == null)
        throw new ArgumentNullException("exception");

      _exceptions.Add(exception);
      try {
        // The outer check skips the lock while a worker is alive, and the repeated check under the
        // lock keeps two callers from starting two workers.
        if (_loggingThread == null || !_loggingThread.IsAlive)
          lock (_loggingThreadSync)
            if (_loggingThread == null || !_loggingThread.IsAlive)
              if (!BasicTools.FinallyShutdownBackgroundThreadsRequested)
                (_loggingThread = new Thread(() => {
                  while (!BasicTools.FinallyShutdownBackgroundThreadsRequested && Thread.CurrentThread.Equals(_loggingThread)) {
                    Exception currentException = null;
                    try {
                      // A null result is treated as an empty queue, so an idle worker keeps
                      // polling every 100 ms instead of ending.
                      currentException = _exceptions.ExtractFirst();
                      if (currentException != null)
                        lock (_currentLogFileSync)
                          _currentLogFile.Log(currentException);
                      else
                        Thread.Sleep(100);
                    } catch (Exception loggingError) {
                      // An entry that failed for a reason other than its own content is put back at
                      // the front, so it is written first by the next thread that Log starts.
                      if (currentException != null && !(loggingError is XmlException || loggingError is ArgumentException))
                        _exceptions.Insert(0, currentException);
                      // Any failure ends this worker, and the next Log call starts a new one. An
                      // entry that failed with XmlException or ArgumentException, for example
                      // while its XML node was being built, is not put back and so is never
                      // retried.
                      _loggingThread = null;
                      break;
                    }
                  }
                }) { IsBackground = true, Priority = ThreadPriority.BelowNormal }).Start();
      } catch (Exception loggingException) { if (loggingException is ThreadAbortException) throw; }
    }
    /// <summary>
    /// Deletes every subfolder of the root and skips any that fail, but leaves files directly in
    /// the root and entries still queued in memory. The old LogFile is discarded together with any
    /// entries it had not yet saved.
    /// </summary>
    public void Clear() {
      lock (_currentLogFileSync) {
        try {
          foreach (var directory in Directory.GetDirectories(_rootPath))
            try { Directory.Delete(directory, true); }
            catch (Exception e) { if (e is ThreadAbortException) throw; }
          // Holding the file lock stops writes during deletion. The log file is reset and the
          // current month folder is recreated afterwards.
          Thread.Sleep(100);
          _currentLogFile = new LogFile(_rootPath, DateTime.Now);
          Directory.CreateDirectory(_currentLogFile.FolderPath);
        }
        catch (Exception e) { if (e is ThreadAbortException) throw; }
      }
    }

    /// <summary>
    /// Numbers files within a day: when yyyyMMdd.xml and yyyyMMdd.1.xml already exist,
    /// SetPath(false) settles on yyyyMMdd.2.xml. A new LogFile therefore starts a file of its own,
    /// and files from earlier runs are not loaded back into the document.
    /// </summary>
    private sealed class LogFile {
      private readonly string _rootPath;
      /// <summary>
      /// Collects the temp and backup paths created by saves and deletes them together once a save
      /// completes, so the temp file from a failed final move is kept until then.
      /// </summary>
      private readonly List<string> _oldDocuments = new List<string>();
      private DateTime _date;
      private string   _name;
      private ulong    _no;
      private string   _path;
      /// <summary>
      /// True while the file on disk matches the document, and false from the start of Save until
      /// its final move succeeds.
      /// </summary>
      private bool _saved;

      private XmlDocument _document;

      internal string FolderPath { get; private set; }

      internal LogFile(string rootPath, DateTime date) {
        _rootPath = rootPath;
        _saved    = true;
        _date     = date.Date;
        SetDirAndName();

        Clear(true);
        try {
          // Only the newest file in the month folder by creation time is considered. If it is a
          // .new temp file, a save stopped before its final move, so the file is moved to the
          // current path and numbering advances for new entries.
          var fileNames = Directory.GetFiles(FolderPath);
          if (fileNames.Length > 0) {
            var bestFileName      = fileNames[0];
            var bestCreationTime = new FileInfo(bestFileName).CreationTime;
            // The pre-decrement runs before each test, so the loop visits indexes Length-1 down to
            // 1 while index 0 is the starting candidate; with three files it checks 2 and then 1.
            for (var i = fileNames.Length; --i > 0; ) {
              var creationTime = new FileInfo(fileNames[i]).CreationTime;
              if (creationTime > bestCreationTime) {
                bestCreationTime = creationTime;
                bestFileName      = fileNames[i];
              }
            }

            if (bestFileName.ToLowerInvariant().EndsWith(".new") && FileTool.MoveFile(bestFileName, _path, 4, 10))
              SetPath(true);

            // Leftover .old backups anywhere in the month folder are deleted without waiting for
            // the deletion to finish.
            FileTool.DeleteFilesAsync(Array.FindAll(fileNames, f => f.ToLowerInvariant().EndsWith(".old")));
          }
        }
        catch (Exception e) { if (e is ThreadAbortException) throw; }
      }

      private void SetDirAndName() {
        // Folders are per month and files per day, and both are formatted with the invariant
        // culture so their names do not depend on the current culture.
        FolderPath = Path.Combine(_rootPath, _date.ToString("yyyy-MM", CultureInfo.InvariantCulture));
        if(!Directory.Exists(FolderPath))
          Directory.CreateDirectory(FolderPath);
        _name = _date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
      }
      /// <summary>
      /// Passing true moves at least one number past the current one, and false restarts at 0.
      /// Either way the loop then skips every number whose file exists; number 0 gets no suffix.
      /// </summary>
      private void SetPath(bool increase) {
        if(increase)
          _no++;
        else
          _no = 0;
        while(File.Exists(_path = Path.Combine(FolderPath, _name + (_no > 0 ? "." + _no : string.Empty) + ".xml")))
          _no++;
      }
      /// <summary>
      /// A new date restarts numbering, and otherwise the next free number is used. Either way the
      /// in-memory document is left holding only an empty exceptions root.
      /// </summary>
      private void Clear(bool newDate) {
        SetPath(!newDate);
        _document = new XmlDocument();
        _document.AppendChild(_document.CreateElement("exceptions"));
      }

      internal void Log(Exception e) {
        var dt = DateTime.Now.Date;
        // The date rolls over only after the last save completed, because Clear would otherwise
        // discard entries not yet on disk. Until then, entries written after midnight keep going
        // into the previous day's file.
        if (_saved && dt > _date) {
          _date = dt;
          SetDirAndName();
          Clear(true);
        }

        if (_document.DocumentElement == null)
          throw new InvalidOperationException("Should never be thrown");
        // The node is built outside the try, so any exception from building it propagates to the
        // worker instead of being retried here.
        _document.DocumentElement.AppendChild(CreateExceptionNode(e, _document));
        // Records whether the document matched the disk before this entry was appended.
        var signX = _saved;
        try {
          Save();
        }
        catch {
          // If the earlier entries were already on disk, a fresh document on the next numbered
          // file gets only this entry. Otherwise the document still holds unsaved entries, so it
          // is kept and only the target number advances. A second failure is swallowed, and the
          // entry counts as handled.
          if (signX) {
            Clear(false);
            _document.DocumentElement.AppendChild(CreateExceptionNode(e, _document));
          } else SetPath(true);

          try {
            Save();
          } catch (Exception ex) { if (ex is ThreadAbortException) throw; }
        }
      }
      /// <summary>
      /// Writes the document to a uniquely named .new file first, moves the existing file aside to
      /// a .old file, and then moves the .new file into place. A crash in between leaves the .new
      /// file for the constructor to recover.
      /// </summary>
      private void Save() {
        _saved = false;
        // ReSharper disable StringLiteralTypo
        var newPath = _path + '_' + TempPathTool.TempPath.RandomFilename.Get() + ".new";
        // ReSharper restore StringLiteralTypo
        try { _document.Save(newPath); }
        catch (DirectoryNotFoundException) {
          // If the month folder no longer exists, it is recreated once and the write is retried; a
          // second failure propagates to Log.
          Directory.CreateDirectory(FolderPath);
          _document.Save(newPath);
        }
        _oldDocuments.Add(newPath);

        Thread.Sleep(100);
        // If the current file cannot be moved aside, the path advances to the next free number and
        // the old file stays where it is.
        if (File.Exists(_path)) {
          // ReSharper disable StringLiteralTypo
          var oldPath = _path + '_' + TempPathTool.TempPath.RandomFilename.Get() + ".old";
          // ReSharper restore StringLiteralTypo
          if (FileTool.MoveFile(_path, oldPath, 4, 10))
            _oldDocuments.Add(oldPath);
          else SetPath(true);
        }

        // A failed final move returns without an exception and leaves _saved false. The next Log
        // then keeps the same date and retries with a new temp name, while the stranded .new file
        // stays listed in _oldDocuments.
        if (!FileTool.MoveFile(newPath, _path, 4, 10))
          return;

        _oldDocuments.Remove(newPath);
        _saved = true;
        // Once the new file is in place, all collected temp and backup files are deleted without
        // waiting for the deletion to finish.
        FileTool.DeleteFilesAsync(_oldDocuments.ToArray());
        _oldDocuments.Clear();
      }
      /// <summary>
      /// Builds one exception element with its details as attributes and its message and stack as
      /// child elements, nesting the InnerException chain recursively. The fallback name is the
      /// short type name, unlike the full name ToString uses. The stack is the raw StackTrace text,
      /// even for IStackTraceException types.
      /// </summary>
      private static XmlNode CreateExceptionNode(Exception e, XmlDocument document) {
        var exceptionNode = document.CreateElement("exception");
        if (exceptionNode.Attributes == null)
          throw new InvalidOperationException("Should never be thrown");

        var namedException = e as INamedException;
        var op = document.CreateNode(XmlNodeType.Attribute, "Name", null);
        op.Value = namedException != null ? namedException.Name : e.GetType().Name;
        // ReSharper disable PossibleNullReferenceException
        exceptionNode.Attributes.SetNamedItem(op);

        var datedException = e as IDatedException;
        if (datedException != null) {
          op = document.CreateNode(XmlNodeType.Attribute, "Date", null);
          op.Value = datedException.CreateDate.ToString("o");
          exceptionNode.Attributes.SetNamedItem(op);
        }
        var threadIdentifiedException = e as IThreadIdentifiedException;
        if (threadIdentifiedException != null) {
          op = document.CreateNode(XmlNodeType.Attribute, "ThreadId", null);
          op.Value = threadIdentifiedException.ThreadId.ToString(CultureInfo.InvariantCulture);
          exceptionNode.Attributes.SetNamedItem(op);
        }
        var memTrackingException = e as IMemTrackingException;
        if (memTrackingException != null) {
          op = document.CreateNode(XmlNodeType.Attribute, "UsedMemory", null);
          // Formatted with the current culture, so 1234567 becomes "Total used memory: 1,234,567"
          // where the group separator is a comma.
          op.Value = string.Format("Total used memory: {0:#,0}", memTrackingException.UsedMemory);
          exceptionNode.Attributes.SetNamedItem(op);
        }
        var extendedException = e as IExtendedException;
        if (extendedException != null && extendedException.AdditionalInfo != null)
          foreach (var info in extendedException.AdditionalInfo) {
            // SetNamedItem replaces an attribute of the same name, so a caption that repeats
            // another one, or equals Name, Date, ThreadId or UsedMemory, overwrites that value.
            op = document.CreateNode(XmlNodeType.Attribute, info.Caption, null);
            op.Value = info.Value;
            exceptionNode.Attributes.SetNamedItem(op);
          }

        if (!string.IsNullOrEmpty(e.Message)) {
          var messageNode = document.CreateElement("message");
          // InnerText stores the message as a text node, so characters such as < are escaped when
          // the document is saved.
          messageNode.InnerText = e.Message;
          exceptionNode.AppendChild(messageNode);
        }

        if (!string.IsNullOrEmpty(e.StackTrace)) {
          var stackNode = document.CreateElement("stack");
          stackNode.InnerText = e.StackTrace;
          exceptionNode.AppendChild(stackNode);
        }

        if (e.InnerException != null)
          exceptionNode.AppendChild(CreateExceptionNode(e.InnerException, document));

        return exceptionNode;
        // ReSharper restore PossibleNullReferenceException
      }
    }
  }
}
