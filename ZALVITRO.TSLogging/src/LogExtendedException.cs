/*
 * Defines a base exception that records the local time, the managed thread id and the GC's total
 * memory estimate when it is constructed. Each of these values is exposed through a small
 * interface, so log writers can read whichever details an exception supports, and exceptions not
 * derived from this base can implement the interfaces on their own. ToString walks the whole
 * InnerException chain and renders each level as an indented block. It uses these interfaces where
 * an exception implements them and falls back to Exception's own type name and stack trace
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;

namespace ZALVITRO.TSLogging {
  public interface INamedException {
    string Name { get; }
  }

  public interface IStackTraceException {
    string[] GetStackTrace();
  }

  public interface IDatedException {
    DateTime CreateDate { get; }
  }

  public interface IThreadIdentifiedException {
    int ThreadId { get; }
  }

  public interface IMemTrackingException {
    long UsedMemory { get; }
  }

  /// <summary>
  /// Supplies extra caption and value pairs, where null means none. In TSLogger's XML output each
  /// caption becomes an attribute name, so it has to be a legal XML name.
  /// </summary>
  public interface IExtendedException {
    NamedString[] AdditionalInfo { get; }
  }

  public abstract class LogExtendedException : Exception, IDatedException, IThreadIdentifiedException, IMemTrackingException, INamedException, IExtendedException, IStackTraceException {
    /// <summary>
    /// Field initializers run for every constructor, including the serialization one, so a
    /// deserialized instance reports the time, thread and memory of deserialization rather than
    /// those of the original instance.
    /// </summary>
    private readonly DateTime _createDate = DateTime.Now;
    private readonly int _threadId = Thread.CurrentThread.ManagedThreadId;
    /// <summary>
    /// Passing false tells GC.GetTotalMemory not to wait for a collection, so the figure is a cheap
    /// estimate that still counts garbage not yet collected.
    /// </summary>
    private readonly long _usedMemory = GC.GetTotalMemory(false);

    // ReSharper disable ConvertToConstant.Local
    public DateTime CreateDate { get { return _createDate; } }
    public int ThreadId { get { return _threadId; } }
    public long UsedMemory { get { return _usedMemory; } }
    public virtual string Name { get { return GetType().FullName; } }
    public virtual NamedString[] AdditionalInfo { get { return null; } }
    // ReSharper restore ConvertToConstant.Local

    public virtual string[] GetStackTrace() {
      var stackTrace = new List<string>(8);
      foreach (var line in (StackTrace ?? string.Empty).Split('\n')) {
        var stackLine = line.Trim();
        if (!string.IsNullOrEmpty(stackLine))
          stackTrace.Add(stackLine);
      }
      return stackTrace.ToArray();
    }

    protected LogExtendedException() : base() { }
    protected LogExtendedException(string message) : base(message) { }
    /// <summary>
    /// Passing string.Empty keeps Message empty instead of the default text Exception generates for
    /// a null message, and ToString then prints one blank line for it.
    /// </summary>
    protected LogExtendedException(Exception innerException) : base(string.Empty, innerException) { }
    protected LogExtendedException(string message, Exception innerException) : base(message, innerException) { }
    protected LogExtendedException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    /// <summary>
    /// Each pass of the loop renders one exception and then moves to its InnerException. It adds a
    /// tab to linePrefix each time, so every line of an exception two levels deep starts with two
    /// tabs. The loop ends when InnerException is null.
    /// </summary>
    public override string ToString() {
      var stringBuilder = new StringBuilder(4096);
      var linePrefix = string.Empty;
      // ReSharper disable TooWideLocalVariableScope
      string stackLine;
      // ReSharper restore TooWideLocalVariableScope

      for (Exception exception = this; ; ) {
        var namedException = exception as INamedException;
        var datedException = exception as IDatedException;
        var threadIdentifiedException = exception as IThreadIdentifiedException;
        var memTrackingException = exception as IMemTrackingException;
        var extendedException = exception as IExtendedException;
        var fileNotFoundException = exception as FileNotFoundException;
        var stackTraceException = exception as IStackTraceException;

        // Message lines are split on '\n' and stripped of '\r', so both LF and CRLF messages come
        // out as separate prefixed lines.
        foreach (var line in exception.Message.Trim().Split('\n'))
          stringBuilder.Append(linePrefix).AppendLine(line.Trim('\r'));

        stringBuilder.Append(linePrefix).Append("Type:        ").AppendLine(namedException != null ? namedException.Name : exception.GetType().FullName);
        // ReSharper disable PossibleNullReferenceException
        if (fileNotFoundException != null) stringBuilder.Append(linePrefix).Append("Filename:    ").AppendLine(fileNotFoundException.FileName);
        // The round-trip "o" format keeps full precision and the DateTimeKind, so DateTime.Now
        // values print with their local offset.
        if (datedException != null) stringBuilder.Append(linePrefix).Append("Date:        ").AppendLine(datedException.CreateDate.ToString("o"));
        if (threadIdentifiedException != null) stringBuilder.Append(linePrefix).Append("Thread id:   ").AppendLine(threadIdentifiedException.ThreadId.ToString());
        if (memTrackingException != null) stringBuilder.Append(linePrefix).Append("Used memory: ").AppendLine(memTrackingException.UsedMemory.ToString());
        if (extendedException != null && extendedException.AdditionalInfo != null)
          foreach (var info in extendedException.AdditionalInfo)
            stringBuilder.Append(linePrefix).Append(info.Caption + ": ").AppendLine(info.Value);

        var stackTrace = new List<string>(8);
        // Exceptions with their own GetStackTrace use it. The StackTrace string of any other
        // exception is split and trimmed the same way GetStackTrace does it.
        if (stackTraceException != null) stackTrace.AddRange(stackTraceException.GetStackTrace());
        // ReSharper restore PossibleNullReferenceException
        else foreach (var line in (exception.StackTrace ?? string.Empty).Split('\n')) {
            stackLine = line.Trim();
            if (!string.IsNullOrEmpty(stackLine))
              stackTrace.Add(stackLine);
          }

        // The header is written only when at least one line remains, so a never-thrown exception
        // gets no stack trace section.
        if (stackTrace.Count > 0) {
          stringBuilder.Append(linePrefix).Append("Stack trace: ").AppendLine();
          foreach (var item in stackTrace)
            stringBuilder.Append(linePrefix).Append('\t').AppendLine(item);
        }

        exception = exception.InnerException;
        if (exception == null)
          break;
        stringBuilder.Append(linePrefix).AppendLine("Inner exception:");
        linePrefix += '\t';
      }

      return stringBuilder.ToString();
    }
  }
}
