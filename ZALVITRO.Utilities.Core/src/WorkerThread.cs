/*
 * Runs one caller-supplied action at a time on a single background thread, which the first
 * accepted Invoke starts. Invoke stores the action and its Argument under _sync and signals
 * _startWork. Worker then wakes, runs the action, records any exception in Argument.Exc and
 * signals the Argument's done event, which the invoking thread waits on through ActionHasFinished.
 * Shutdown sets a flag and wakes Worker, which leaves its loop. On exit Worker completes any job
 * still queued, disposes the event and runs the afterShutdown callback.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using JetBrains.ReSharper.Annotations;

// ReSharper disable ConvertClosureToMethodGroup

#pragma warning disable 1591

namespace ZALVITRO.Utilities
{
	[PublicAPI]
	public sealed class WorkerThread
	{
		/// <summary>
		/// Run once on the worker thread as it exits, then released.
		/// </summary>
		private Action _afterShutdown;
		
		// ReSharper disable once InconsistentNaming
		private readonly object _sync = new object();
		
		/// <summary>
		/// Created with the thread on the first accepted Invoke and set to wake Worker, either for
		/// a job or for shutdown; disposed and nulled when Worker exits.
		/// </summary>
		private AutoResetEvent _startWork;
		
		/// <summary>
		/// True from job acceptance until Worker finishes the job; while it is true, Invoke refuses
		/// new jobs.
		/// </summary>
		private bool _working;

		// Will never be set to false again
		private bool _shutdown;
		
		/// <summary>
		/// Set only by the exiting Worker; after that, Shutdown does nothing.
		/// </summary>
		private bool _disposed;
		
		private Action<Argument> _action;
		
		private Argument _actionArg;
		
		[PublicAPI]
		public WorkerThread([CanBeNull] Action afterShutdown)
		{
			_afterShutdown = afterShutdown;
		}

		/// <summary>
		/// Queues the job and returns true at once without waiting for it, or returns false without
		/// queuing while a job is still running or the worker is shut down. Example: two quick
		/// calls return true then false, and later calls return false until the first action
		/// completes.
		/// </summary>
		[PublicAPI]
		public bool Invoke<T>
		(
			[NotNull] Action<T> action,
			[NotNull] T arg
		)
			where T : Argument
		{
			if (action == null)
			{
				throw new ArgumentNullException(nameof(action));
			}
			
			if (arg == null)
			{
				throw new ArgumentNullException(nameof(arg));
			}


			lock (_sync)
			{
				if (!_working && !_shutdown)
				{
					if (_startWork == null)
					{
						try
						{
							_startWork = new AutoResetEvent(initialState: false);
							new Thread(Worker).Start();
						}
						catch
						{
							// If the thread cannot start, the event is dropped so that a later
							// Invoke tries to create it again.
							if (_startWork != null)
							{
								_startWork.Dispose();
								_startWork = null;
							}
							
							throw;
						}
					}
					
					// Runs only when the job will be queued, so a refused call leaves the Argument
					// usable for a retry while a reused Argument still throws.
					arg.PrepareForInvoke();
					
					// Wraps the typed action; the cast succeeds because the stored argument is
					// that same T.
					_action = a => action((T)a);
					_actionArg = arg;
					
					try
					{
						_working = true;

						_startWork.Set();
					}
					catch
					{
						// Undo the busy flag if signalling failed, so later calls are not refused
						// forever.
						_working = false;
						throw;
					}
					
					Thread.Sleep(millisecondsTimeout: 1);
					
					return true;
				}
			}

			return false;
		}
		
		// After Shutdown, the thread will be finished
		// but objects may be still referenced
		[PublicAPI]
		public void Shutdown()
		{
			lock (_sync)
			{
				if (!_disposed)
				{
					_shutdown = true;

					if (_startWork != null)
					{
						_startWork.Set();
					}
				}
			}
		}
		
		[PublicAPI]
		// Not thread safe; can change when Alive is about to return
		public bool Alive
		{
			get
			{
				lock (_sync)
				{
					// True until Shutdown is called or the worker thread has exited.
					return !_shutdown;
				}
			}
		}

		[SuppressMessage(
			category: "Microsoft.Design",
			checkId: "CA1031:DoNotCatchGeneralExceptionTypes",
			Justification =
				"The exception will be or wil know its original enclosing exception. " +
				"Usually the event is raised on the calling thread, observing " +
				"that action() (the thread's action) has ended or someone " +
				"an exception from the action propagated to the thread."
		)]
		// ReSharper disable once CognitiveComplexity
		private void Worker()
		{
			try
			{
				// The flag is checked again after each wake, because Shutdown also sets the event.
				while (!_shutdown)
				{
					_startWork.WaitOne();
					
					if (!_shutdown)
					{
						try
						{
							try
							{
								_action(_actionArg);
							}
							catch (Exception exc)
							{
								// An abort is wrapped and reset so the loop survives and keeps
								// serving jobs.
								if (exc is ThreadAbortException)
								{
									_actionArg.Exc = new Exception("Thread has been aborted", exc);
									Thread.ResetAbort();
								}
								else
								{
									_actionArg.Exc = exc;
								}

							}
						}
						finally
						{
							// Both updates happen under _sync, so Invoke never sees the worker
							// free while the job is still unsignalled.
							lock (_sync)
							{
								_working = false;
								_actionArg.SetDone();
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				if (exc is ThreadAbortException)
				{
					Thread.ResetAbort();
				}
			}
			finally
			{
				// Marks the instance finished for good, so Invoke returns false and Shutdown
				// becomes a no-op.
				lock (_sync)
				{
					_shutdown = true;
					_disposed = true;
					if (_working)
					{
						// A queued job that never ran still reports completion to its caller.
						_working = false;
						_actionArg.Exc = new InvalidOperationException("Worker thread was shut down before the action ran");
						_actionArg.SetDone();
					}
					_startWork.Dispose();
					_startWork = null;
				}
				
				try
				{
					// Runs the callback on the worker thread; any exception it throws is
					// swallowed.
					_afterShutdown.InvokeAction();
				}
				catch (Exception exc)
				{
					if (exc is ThreadAbortException)
					{
						Thread.ResetAbort();
					}
				}

				_afterShutdown = null;
			}
		}
		
		/// <summary>
		/// Single-use carrier between the caller and the worker that can be subclassed to pass
		/// data; Exc stays null when the action completed normally.
		/// </summary>
		public class Argument : IDisposable
		{
			[PublicAPI]
			public Exception Exc { get; internal set; }
			
			// ReSharper disable once InconsistentlySynchronizedField
			private Thread _invokingThread;
			
			private readonly ManualResetEvent _done = new ManualResetEvent(false);

			public Argument()
			{
			}

			/// <summary>
			/// Binds the argument to the calling thread; a second call throws, so one Argument
			/// serves only one job.
			/// </summary>
			internal void PrepareForInvoke()
			{
				if (_invokingThread != null)
				{
					throw new InvalidOperationException
					(
						$"{nameof(Argument)} cannot be reused for a second invoke"
					);
				}
				
				_invokingThread = Thread.CurrentThread;
			}
			
			/// <summary>
			/// Returns false if the argument was never queued; otherwise it waits up to the timeout
			/// for completion, and only the thread that queued it may call.
			/// </summary>
			[PublicAPI]
			public bool ActionHasFinished(int millisecondsTimeout)
			{
				if (_invokingThread == null)
				{
					return false;
				}
				
				if (!ReferenceEquals(Thread.CurrentThread, _invokingThread))
				{
					throw new InvalidOperationException
					(
						$"{nameof(ActionHasFinished)} can only be called by the " +
						"Thread that has invoked the action."
					);
				}
				
				return _done.WaitOne(millisecondsTimeout);
			}
			
			internal void SetDone() => _done.Set();

			/// <summary>
			/// Releases the done event, then lets subclasses release their own resources.
			/// </summary>
			void IDisposable.Dispose()
			{
				_done.Dispose();
				Dispose(disposing: true);
			}
			
			// ReSharper disable once UnusedParameter.Global
			[PublicAPI]
			protected virtual void Dispose(bool disposing)
			{
			}
		}
	}
}
