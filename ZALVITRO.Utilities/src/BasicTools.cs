/*
 * Small shared pieces: a command-line parser that turns -key, --key, /key, key=value and key:value
 * forms into a string lookup, a process-wide shutdown signal that background workers can subscribe
 * to or poll, event-argument base types carrying one value or an old and new pair, and a
 * null-tolerant comparison for reference types. When a shutdown request is final, a sticky flag is
 * set under a lock before the event is raised, so a handler that polls
 * FinallyShutdownBackgroundThreadsRequested already sees true.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Security.Principal;
using System.Text.RegularExpressions;
using JetBrains.Annotations;

namespace ZALVITRO.Utilities
{
  public static class BasicTools
  {
    [PublicAPI]
    public class ApplicationArguments
    {
      /// <summary>
      /// Keys are stored in a StringDictionary, so lookups ignore case; the first value stored for
      /// a key wins and later repeats are dropped.
      /// </summary>
      private readonly StringDictionary _parameters;

      [PublicAPI]
      public ApplicationArguments([NotNull] IEnumerable<string> args)
      {
        _parameters = new StringDictionary();
        // Splitting with a limit of 3 keeps any later '=' or ':' inside the value: /path:C:\dir
        // becomes an empty string, path, and C:\dir. An argument like -x gives 2 parts, and a bare
        // word gives 1.
        var regex = new Regex("^-{1,2}|^/|=|:", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        // Strips at most one leading and one trailing quote, single or double, so 'abc' and "abc"
        // both become abc.
        var trimChars = new Regex("^['\"]?(.*?)['\"]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        // Holds a key read without an attached value, waiting for the next bare argument to become
        // its value; if another key or the end of input comes first, it is stored as "true".
        // Example: -v -out file gives v=true and out=file.
        string lastKey = null;
        foreach(var arg in args)
        {
          // Look for new parameters (-,/ or --) and a possible enclosed value (=,:)
          var parts = regex.Split(arg, 3);
          switch(parts.Length)
          {
            // Found a value (for the last parameter found (space seperator))
            case 1:
              if(lastKey != null)
              {
                if(!_parameters.ContainsKey(lastKey))
                {
                  parts[0] = trimChars.Replace(parts[0], "$1");
                  _parameters.Add(lastKey, parts[0]);
                }
                lastKey = null;
              }
              // else Error: no parameter waiting for a value (skipped)
              break;

            // Found just a parameter
            case 2:
              // The last parameter is still waiting. With no value, set it to true.
              if(lastKey != null && !_parameters.ContainsKey(lastKey))
                _parameters.Add(lastKey, "true");
              lastKey = parts[1];
              break;

            // Parameter with enclosed value
            case 3:
              // The last parameter is still waiting. With no value, set it to true.
              if(lastKey != null && !_parameters.ContainsKey(lastKey))
                _parameters.Add(lastKey, "true");
              lastKey = parts[1];
              // Remove possible enclosing characters (",')
              if(!_parameters.ContainsKey(lastKey))
              {
                parts[2] = trimChars.Replace(parts[2], "$1");
                _parameters.Add(lastKey, parts[2]);
              }
              lastKey = null;
              break;
          }
        }
        if(lastKey != null && !_parameters.ContainsKey(lastKey))
          _parameters.Add(lastKey, "true");
      }

      /// <summary>
      /// A key that was never seen yields null, as StringDictionary's indexer returns null for
      /// missing keys.
      /// </summary>
      [PublicAPI]
      public string this[string param]
      {
        [Pure]
        get{return _parameters[param];}
      }
    }

    [PublicAPI]
    public class ShutdownBackgroundThreadsEventArgs : ValueEventArgs<bool>
    {
      public ShutdownBackgroundThreadsEventArgs(bool fin)
        : base(fin)
      {
      }

      public bool Finally
      {
        // ReSharper disable once ConvertPropertyToExpressionBody
        get{return Value;}
      }
    }

    [PublicAPI]
    public static event EventHandler<ShutdownBackgroundThreadsEventArgs> ShutdownBackgroundThreadsRequested;

    // ReSharper disable once InconsistentNaming, RedundantNameQualifier
    private static readonly object ShutdownSync = new System.Object();
    /// <summary>
    /// This code only ever sets it to true; nothing here clears it.
    /// </summary>
    private static bool _finallyShutdownBackgroundThreadsRequested;

    [PublicAPI]
    public static bool FinallyShutdownBackgroundThreadsRequested
    {
      [Pure]
      get
      {
        lock(ShutdownSync)
          return _finallyShutdownBackgroundThreadsRequested;
      }
    }

    [PublicAPI]
    public static void RequestShutdownBackgroundThreads(object sender, [NotNull] ShutdownBackgroundThreadsEventArgs eventArgs)
    {
      // A null or non-final request only raises the event and leaves the flag unchanged.
      if(eventArgs != null && eventArgs.Finally)
      {
        lock(ShutdownSync)
          _finallyShutdownBackgroundThreadsRequested = true;
      }

      // The delegate is copied to a local so that a handler unsubscribing on another thread
      // between the null check and the call cannot cause a null invocation.
      var handlers = ShutdownBackgroundThreadsRequested;
      if(handlers != null)
        handlers(sender, eventArgs);
    }
  }

  public abstract class ValueEventArgs<T> : EventArgs
  {
    protected readonly T Value;

    protected ValueEventArgs(T value)
    {
      this.Value = value;
    }
  }

  public class CancelValueChangingEventArgs<T> : System.ComponentModel.CancelEventArgs
  {
    public readonly T OldValue;
    public readonly T NewValue;

    public CancelValueChangingEventArgs(T oldValue, T newValue, bool cancel = false)
      : base(cancel)
    {
      this.OldValue = oldValue;
      this.NewValue = newValue;
    }
  }

  public static class ClassComparison<T>
    where T : class, IComparable<T>
  {
    [PublicAPI]
    public static readonly Comparison<T> Compare = (x, y) =>
    {
      // The same reference, including two nulls, gives 0. A null x is ordered by negating y's
      // comparison against null; if y.CompareTo(null) returns 1, as is usual for an instance
      // against null, the result is -1 and null sorts first.
      if(!ReferenceEquals(x, y))
      {
        if(x == null)
          // special: x is null, y is not
          return -y.CompareTo(null);
        return x.CompareTo(y);
      }
      return 0;
    };

    [PublicAPI]
    public static readonly Comparison<T> Null;
    // ReSharper disable once RedundantNameQualifier
    private static Comparison<T> _overrideNull;
  }
}
