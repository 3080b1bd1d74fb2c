namespace ZALVITRO.Utilities
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;
	using JetBrains.ReSharper.Annotations;
	using Annotations = JetBrains.Annotations;

	/// <summary>
	/// Defines the methods to support the use of multithreading in synchronous and asynchronous programming patterns.
	/// </summary>
	public static class ThreadingTools
	{
		/// <summary>
		/// Creates a STA thread that runs the specified function and that times out if it does not finish
		/// after the specified timeout.
		/// </summary>
		/// <typeparam name="T">The type of the returned value.</typeparam>
		/// <param name="func">The <see cref="Func{TResult}"/> to execute.</param>
		/// <param name="millisecondsTimeout">The maximum number of milliseconds to wait for the thread to finish.
		/// The default value is 5000 milliseconds.</param>
		/// <returns>The result of the function that has been run.</returns>
		/// <remarks>
		/// <para>
		/// If the thread times out, this method returns the default value of <typeparamref name="T"/>.
		/// </para>
		/// </remarks>
		public static T StartTimeoutTaskSta<T>(Func<T> func, int millisecondsTimeout = 5000)
		{
			bool timeoutReached;
			// timeoutReached is discarded, so a timeout and a real default(T) result look the same
			// to the caller.
			T retVal = StartTimeoutTask(func, millisecondsTimeout, out timeoutReached, true);

			return retVal;
		}

		/// <summary>
		/// Creates a thread that runs the specified function and that times out if it does
		/// not finish after the specified timeout.
		/// </summary>
		/// <typeparam name="T">The type of the returned value.</typeparam>
		/// <param name="func">The <see cref="Func{TResult}"/> to execute.</param>
		/// <param name="millisecondsTimeout">The maximum number of milliseconds to wait for the thread to finish.
		/// The default value is 5000 milliseconds.</param>
		/// <returns>The result of the function that has been run.</returns>
		/// <remarks>
		/// <para>
		/// If the thread times out, this method returns the default value of <typeparamref name="T"/>.
		/// </para>
		/// </remarks>
		public static T StartTimeoutTask<T>(Func<T> func, int millisecondsTimeout = 5000)
		{
			bool timeoutReached;
			T retVal = StartTimeoutTask(func, millisecondsTimeout, out timeoutReached);

			return retVal;
		}

		/// <summary>
		/// Creates a thread that runs the specified function and that times out if it does
		/// not finish after the specified timeout.
		/// </summary>
		/// <typeparam name="T">The type of the returned value.</typeparam>
		/// <param name="func">The <see cref="Func{TResult}"/> to execute.</param>
		/// <param name="millisecondsTimeout">The maximum number of milliseconds to wait for the thread to finish.
		/// The default value is 5000 milliseconds.</param>
		/// <param name="timeoutReached">True if the full specified <paramref name="millisecondsTimeout"/>
		/// value has been reached.</param>
		/// <param name="sta">Specify 'true' to use single apartment thread.</param>
		/// <returns>The result of the function that has been run.</returns>
		/// <exception cref="Exception">
		/// 	The exception raised by <paramref name="func"/> is rethrown.
		/// </exception>
		[PublicAPI]
		public static T StartTimeoutTask<T>(Func<T> func, int millisecondsTimeout, out bool timeoutReached, bool sta = false)
		{
			timeoutReached = false;
			T returnValue = default(T);
			Exception exception = null;

			var thread = new Thread(
				() =>
				{
					try
					{
						// returnValue and exception are written on the worker thread. They are
						// read only after Join returns true, which orders those writes before the
						// reads.
						returnValue = func();
					}
					catch (Exception ex)
					{
						if (ex is ThreadAbortException)
						{
							exception = new Exception("The thread has been aborted", ex);
							// Without ResetAbort, the abort would be rethrown at the end of this
							// catch. Here the worker ends normally with the abort recorded as an
							// exception.
							Thread.ResetAbort();
						}
						else
						{
							exception = ex;
						}
					}
				});

			if (sta)
			{
				// The apartment state must be set before Start, because SetApartmentState on a
				// started thread throws.
				thread.SetApartmentState(ApartmentState.STA);
			}

			thread.Start();
			// Timeout.Infinite (-1) waits without limit, and other negative values make Join throw
			// ArgumentOutOfRangeException.
			if (thread.Join(millisecondsTimeout))
			{
				if (exception != null)
				{
					// An exception from func surfaces on the caller's thread only when the thread
					// finished in time.
					throw exception;
				}

				return returnValue;
			}

			try
			{
				// Abort only requests termination, so func may keep running past this point. A
				// ThreadStateException is ignored, and the call still reports a timeout.
				thread.Abort();
			}
			catch (ThreadStateException)
			{
			}

			timeoutReached = true;
			return default(T);
		}

		/// <summary>
		/// Runs the specified action on a single-thread apartment thread, and that times out if it doesn't finish,
		/// after specified timeout.
		/// </summary>
		/// <param name='action'>The <see cref="Action"/> delegate to execute.</param>
		/// <param name='millisecondsTimeout'>The maximum number of milliseconds to wait for the thread to finish.
		/// The default value is 5000 milliseconds.</param>
		public static void StartTimeoutActionSta(Action action, int millisecondsTimeout = 5000)
		{
			bool timeoutReached;
			StartTimeoutTask(
				() =>
				{
					// The action is wrapped as a Func<int> returning 0 to reuse the timeout logic.
					// Exceptions from the action are rethrown, and a timeout is silent.
					action();
					return 0;
				}, millisecondsTimeout, out timeoutReached, true);
		}

		/// <summary>
		/// Runs the specified action on a single-thread apartment thread, and that times out if it doesn't finish,
		/// after specified timeout.
		/// </summary>
		/// <typeparam name="T">Specific<see cref="Action{T}"/> type.</typeparam>
		/// <param name='action'>The <see cref="Action{T}"/> to execute.</param>
		/// <param name="arg">The argument to pass to the specified action.</param>
		/// <param name='millisecondsTimeout'>The maximum number of milliseconds to wait for the thread to finish.
		/// The default value is 5000 milliseconds.</param>
		[PublicAPI]
		public static void StartTimeoutActionSta<T>(Action<T> action, T arg, int millisecondsTimeout = 5000)
		{
			bool timeoutReached;
			StartTimeoutTask(
				() =>
				{
					action(arg);
					return 0;
				}, millisecondsTimeout, out timeoutReached, true);
		}

		/// <summary>
		/// Representing a delegate of <see cref="Thread.Start(object)"/> that accepts an argument.
		/// </summary>
		/// <param name="action">The <see cref="ParameterizedThreadStart"/> delegate to execute.</param>
		/// <param name="arg">The argument to pass to the specified action.</param>
		/// <param name="millisecondsTimeout">The maximum number of milliseconds to wait for the thread to finish.
		/// The default value is 5000 milliseconds.</param>
		[PublicAPI]
		public static void StartTimeoutActionSta(ParameterizedThreadStart action, object arg, int millisecondsTimeout = 5000)
		{
			bool timeoutReached;
			StartTimeoutTask(
				() =>
				{
					action(arg);
					return 0;
				}, millisecondsTimeout, out timeoutReached, true);
		}

		/// <summary>
		/// Runs the specified action in a separated thread and that times out if it doesn't finish, after
		/// 5000 milliseconds.
		/// </summary>
		/// <typeparam name="T">Specific<see cref="Action{T}"/> type.</typeparam>
		/// <param name='action'>The <see cref="Action{T}"/> to execute.</param>
		/// <param name="arg">The argument to pass to the specified action.</param>
		[PublicAPI]
		public static void StartTimeoutAction<T>(Action<T> action, T arg)
		{
			bool timeoutReached;
			StartTimeoutTask(
				() =>
				{
					action(arg);
					return 0;
				}, 5000, out timeoutReached);
		}

		/// <summary>
		/// Executes a foreach operation with canceling support on an <see cref="System.Collections.Generic.IEnumerable{T}"/> in which iterations may run in parallel.
		/// </summary>
		/// <typeparam name="T">The type of the data in the data source.</typeparam>
		/// <param name="list">The enumerable data source.</param>
		/// <param name="action">The <see cref="Action{T}"/> to invoke on each list item.</param>
		/// <param name="waitOne">The <see cref="WaitOneDelegate"/> that should be called internally to execute a cancellation check.</param>
		/// <param name="throwOnFirstException">The value to use to set the <see cref="System.Threading.CancellationTokenSource.Cancel(bool)"/> parameter.
		/// Specify true to throw an exception immediately after one occurs.</param>
		/// <param name="maxDegreeOfParallelism">The value to use to set the <see cref="ParallelOptions.MaxDegreeOfParallelism"/>
		/// property. This value determines whether and how many threads to use during the iterations. Specify 1 to run sequentially,
		/// and specify -1 to use all available threads during the iteration.</param>
		/// <returns>	True if the loop has been canceled; otherwise, false.	</returns>
		/// <exception cref="ArgumentNullException">
		/// 	<paramref name="waitOne"/> is null.
		/// </exception>
		/// <exception cref="ObjectDisposedException">The cancellation check failed.</exception>
		[PublicAPI]
		[Annotations.ContractAnnotation("waitOne:null=>halt")]
		public static bool CancelableForEach<T>(
			this System.Collections.Generic.IEnumerable<T> list,
			Action<T, IsCancellationRequestedDelegate> action,
			[Annotations.NotNull] WaitOneDelegate waitOne,
			bool? throwOnFirstException = null, int? maxDegreeOfParallelism = null)
		{
			if(waitOne == null) throw new ArgumentNullException("waitOne");
			// A null list runs no iterations and returns the result of a 1 ms cancellation check.
			if(list == null) return waitOne(1);

			try
			{
				// Disposing makes IsCancellationRequested return true, which also ends the polling
				// task.
				using (var cts = new SynchronizedCancellationTokenSource(waitOne, throwOnFirstException))
				{
					// A canceled loop throws OperationCanceledException, caught below. IsCompleted
					// is false only if the loop stopped without completing.
					return !Parallel.ForEach(list, cts.GetParallelOptions(maxDegreeOfParallelism), item =>
					{
						// A null action is allowed, and each item then only runs the cancellation
						// check.
						if (action != null && !cts.IsCancellationRequested)
						{
							// Long-running actions get a delegate to poll cancellation themselves.
							action(item, () => cts.IsCancellationRequested);
						}
						// This throws after each item, so pending items are abandoned once
						// cancellation is seen.
						cts.ThrowIfCancellationRequested();
					}
					).IsCompleted;
				}
			}
			catch (OperationCanceledException)
			{
				return true;
			}
		}

		private sealed class SynchronizedCancellationTokenSource : IDisposable
		{
			private bool _disposed;
			private readonly object _sync = new object();
			private readonly CancellationTokenSource _cts = new CancellationTokenSource();

			internal SynchronizedCancellationTokenSource([Annotations.NotNull] WaitOneDelegate waitOne, bool? throwOnFirstException = null)
			{
				// A pool task polls waitOne every 10 ms. It stops once cancellation is requested
				// or the source is disposed, since both make IsCancellationRequested true.
				Task.Factory.StartNew(
					arg =>
					{
						var cArg = (CancellationArg)arg;

						while (!IsCancellationRequested)
						{
							if (cArg.WaitOne(10))
							{
								try
								{
									// A null throwOnFirstException uses Cancel(), which behaves
									// like Cancel(false). An AggregateException from token
									// callbacks is swallowed so the polling loop can end.
									if (cArg.ThrowOnFirstException == null) Cancel();
									else Cancel(cArg.ThrowOnFirstException.Value);
								}
								catch (AggregateException)
								{
								}
							}
						}
					}, new CancellationArg(waitOne, throwOnFirstException)
				);
			}

			private void Cancel()
			{
				lock (_sync)
				{
					// The lock and the disposed check together ensure the token source is never
					// canceled after it has been disposed.
					if (!_disposed && !_cts.IsCancellationRequested)
					{
						_cts.Cancel();
					}
				}
			}

			private void Cancel(bool throwOnFirstException)
			{
				lock (_sync)
				{
					if (!_disposed && !_cts.IsCancellationRequested)
					{
						_cts.Cancel(throwOnFirstException);
					}
				}
			}

			internal bool IsCancellationRequested
			{
				get
				{
					lock (_sync)
					{
						// Disposed counts as canceled, which lets the poller and the iterations
						// stop.
						return _disposed || _cts.IsCancellationRequested;
					}
				}
			}

			internal void ThrowIfCancellationRequested()
			{
				lock (_sync)
				{
					// This is the ObjectDisposedException the public method documents.
					if(_disposed) throw new ObjectDisposedException("SynchronizedCancellationTokenSource");
					_cts.Token.ThrowIfCancellationRequested();
				}
			}

			internal ParallelOptions GetParallelOptions(int? maxDegreeOfParallelism = null)
			{
				lock (_sync)
				{
					// A disposed source yields null, and Parallel.ForEach throws
					// ArgumentNullException for null options. MaxDegreeOfParallelism rejects 0 and
					// values below -1.
					return _disposed ? null : new ParallelOptions
					{
						CancellationToken = _cts.Token,
						MaxDegreeOfParallelism = maxDegreeOfParallelism ?? Environment.ProcessorCount
					};
				}
			}

			void IDisposable.Dispose()
			{
				lock (_sync)
				{
					// Disposing and setting the flag happen under one lock, so no caller sees a
					// disposed source with the flag still false.
					if (!_disposed)
					{
						_cts.Dispose();
						_disposed = true;
					}
				}
			}

			/// <summary>
			/// This is passed as the StartNew state object so the poller receives both settings in
			/// one argument.
			/// </summary>
			private struct CancellationArg
			{
				public readonly WaitOneDelegate WaitOne;
				public readonly bool? ThrowOnFirstException;

				public CancellationArg(WaitOneDelegate waitOne, bool? throwOnFirstException)
				{
					WaitOne = waitOne;
					ThrowOnFirstException = throwOnFirstException;
				}
			}
		}
	}
}
