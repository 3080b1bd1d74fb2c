/*
 * Returns one cached EventLog per log-name and source pair, creating the source when it is missing
 * and otherwise falling back to a cached Application log. The global Sync lock guards both
 * dictionaries, while a per-pair lock serialises checking and creating the same pair without
 * blocking other pairs. Failures are reported to the Application log and then resolved by the
 * caller's GetEventLogErrorBehaviour.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Security;
using System.Threading;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities
{
	public static class EventLogTool
	{
		private static readonly object Sync = new object();
		/// <summary>
		/// Holds one lock object per pair; entries are only ever added.
		/// </summary>
		private static readonly Dictionary<EventLogId, object> SyncObjects = new Dictionary<EventLogId, object>();
		private static readonly Dictionary<EventLogId, EventLog> EventLogs = new Dictionary<EventLogId, EventLog>();

		public enum GetEventLogErrorBehaviour
		{
			Rethrow,
			ReturnNull,
			ReturnDefaultOrNull,
			ReturnDefaultOrRethrow
		}

		public static EventLog GetEventLog([NotNull] string logName, [NotNull] string source, GetEventLogErrorBehaviour behaviour = GetEventLogErrorBehaviour.ReturnDefaultOrRethrow)
		{
			// The constructor rejects null or empty names, so bad arguments throw before any lock
			// is taken.
			var id = new EventLogId(logName, source);
			object sync;
			lock( Sync )
			{
				if( !SyncObjects.TryGetValue(id, out sync) )
					SyncObjects[id] = sync = new object();
			}
			lock( sync )
			{
				EventLog log;
				bool cached;
				lock( Sync )
					cached = EventLogs.TryGetValue(id, out log);
				if( cached )
					return log;
				// True when both log and source exist, false when either is missing, null when the
				// check itself threw.
				bool? allOk;
				try
				{
					allOk = EventLog.Exists(logName) && EventLog.SourceExists(source);
				}
				catch( SecurityException )
				{
					allOk = null;
				}
				catch
				{
					try
					{
						EventLog.WriteEntry("Application", String.Format("Cannot check existence of event source '{0}' in event log '{1}'", source, logName), EventLogEntryType.Error);
					}
					catch( Exception e )
					{
						// A failed report is swallowed, except a thread abort, so reporting never
						// changes which path runs next.
						if( e is ThreadAbortException ) throw;
					}
					allOk = null;
				}
				// Creation is attempted both for a known-missing source and for an unknown result.
				if( !allOk.GetValueOrDefault() )
				{
					try
					{
						EventLog.CreateEventSource(source, logName);
						allOk = true;
					}
					catch
					{
						// When existence was unknown, a creation failure is ignored and the log is
						// still tried below; only a known-missing source applies the behaviour
						// here.
						if( allOk != null )
						{
							try
							{
								EventLog.WriteEntry("Application", String.Format("Cannot create event source '{0}' in event log '{1}'", source, logName), EventLogEntryType.Error);
							}
							catch( Exception e )
							{
								if( e is ThreadAbortException ) throw;
							}
							if( behaviour == GetEventLogErrorBehaviour.Rethrow )
								throw;
							if( behaviour == GetEventLogErrorBehaviour.ReturnNull )
								return null;
						}
					}
				}
				if( allOk ?? true )
				{
					try
					{
						log = new EventLog(logName, ".", source);
						// When existence was never confirmed, this test write proves the source
						// usable; a failure goes to the catch.
						if( allOk == null )
							log.WriteEntry(String.Format("Got event log '{1}' with source '{0}'", source, logName));
						lock( Sync )
							EventLogs[id] = log;
						return log;
					}
					catch
					{
						try
						{
							EventLog.WriteEntry("Application", String.Format("Cannot get event log '{1}' for source '{0}'", source, logName), EventLogEntryType.Error);
						}
						catch( Exception e )
						{
							if( e is ThreadAbortException ) throw;
						}
						if( behaviour == GetEventLogErrorBehaviour.Rethrow )
							throw;
						if( behaviour == GetEventLogErrorBehaviour.ReturnNull )
							return null;
					}
				}
				// The fallback is cached under the requested pair, so later calls return it
				// without retrying.
				try
				{
					lock( Sync )
						EventLogs[id] = log = new EventLog("Application", ".", "Application");
					return log;
				}
				catch
				{
					// With ReturnDefaultOrNull a failure yields null; otherwise the exception
					// propagates.
					if( behaviour == GetEventLogErrorBehaviour.ReturnDefaultOrNull )
						return null;

					throw;
				}
			}
		}

		private sealed class EventLogId : IEquatable<EventLogId>
		{
			internal EventLogId([NotNull] string logName, [NotNull] string source)
			{
				if( logName == null ) throw new ArgumentNullException("logName");
				if( source == null ) throw new ArgumentNullException("source");
				if( logName.Length <= 0 ) throw new ArgumentException("logName cannot be empty", "logName");
				if( source.Length <= 0 ) throw new ArgumentException("source cannot be empty", "source");
				_logName = logName;
				_source = source;
			}

			public bool Equals(EventLogId other)
			{
				return other != null && other._logName == _logName && other._source == _source;
			}

			public override bool Equals(object obj)
			{
				return Equals(obj as EventLogId);
			}

			public override int GetHashCode()
			{
				// Equality is ordinal on both strings, consistent with this hash.
				return _logName.GetHashCode() ^ _source.GetHashCode();
			}

			private readonly string _logName;
			private readonly string _source;
		}
	}
}
