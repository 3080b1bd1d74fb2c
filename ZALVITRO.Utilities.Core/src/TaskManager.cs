namespace ZALVITRO.Utilities
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using JetBrains.ReSharper.Annotations;
	using Annotations = JetBrains.Annotations;

	/// <summary>
	/// <para>
	///		Provides availability which allow to schedule heavy tasks and process them in background threads.
	/// </para>
	/// </summary>
	public sealed class TaskManager
	{
		/// <summary>
		/// This holds every task that is queued or running, keyed by Id. It is what makes Add
		/// reject or re-prioritise a duplicate Id.
		/// </summary>
		private readonly Dictionary<ITaskId, TaskContainer> _tasksById = new Dictionary<ITaskId, TaskContainer>();

		/// <summary>
		/// This is the head of a doubly linked list. Add inserts at the head and workers take from
		/// the head, so the newest task runs first.
		/// </summary>
		private TaskContainer _nextTask;
		private bool _stoped;
		private readonly object _sync = new object();

		/// <summary>
		/// Initializes a new instance of the <see cref="TaskManager"/> class.
		/// </summary>
		/// <param name="threadCount">The count of the threads to use, or 0 to use one thread per logic processor.</param>
		/// <param name="threadPriority">The priority of the threads to use.</param>
		/// <param name="background">Specifies if the threads to use should be background threads.</param>
		/// <remarks>
		/// 	<para>
		/// 		The default value of the threadPriority parameter is <see cref="ThreadPriority.Normal"/>.
		/// 	</para>
		/// 	<para>
		/// 		The default value of the background parameter is true. If the specified value is false
		/// 		then it is necessary to stop the threads manually see <see cref="Stop"/> method.
		/// 	</para>
		/// </remarks>
		/// <exception cref="ArgumentException">
		/// 	<paramref name="threadPriority"/> is of an unsupported value.
		/// </exception>
		/// <exception cref="InvalidOperationException">The request to stop all background threads has already been requested.</exception>
		public TaskManager(byte threadCount = 0, ThreadPriority threadPriority = ThreadPriority.Normal, bool background = true)
		{
			if (threadCount == 0)
			{
				threadCount = Environment.ProcessorCount.LimitToByte();
			}

			// This throws if the processor count still yields zero threads.
			if (threadCount == 0)
			{
				throw new InvalidOperationException();
			}

			// Workers lock _sync before taking a task. Starting them under the lock keeps them
			// idle until the shutdown flag has been read below.
			lock (_sync)
			{
				int count = threadCount;

				while (--count >= 0)
				{
					try
					{
						new Thread(Worker) { Priority = threadPriority, IsBackground = background }.Start();
					}
					catch
					{
						// A failed start sets the stop flag, so threads already started exit.
						_stoped = true;
						throw;
					}
				}

				// Subscribing before reading the flag means a shutdown request arriving between
				// the two lines is not lost.
				BasicTools.ShutdownBackgroundThreadsRequested += (sender, args) => _stoped = true;
				_stoped = BasicTools.FinallyShutdownBackgroundThreadsRequested;
				if (_stoped)
				{
					throw new InvalidOperationException();
				}
			}
		}

		/// <summary>
		/// Schedules the specified task to be processed next. If a task with the same id is already waiting,
		/// it is moved to the front of the queue.
		/// </summary>
		/// <param name="task">The task to schedule.</param>
		/// <returns>True if the task has been added; otherwise, false.</returns>
		[PublicAPI]
		public bool Add(ITask task)
		{
			if (task == null)
			{
				return false;
			}

			TaskContainer container;
			lock (_sync)
			{
				if (!_tasksById.TryGetValue(task.Id, out container))
				{
					container = new TaskContainer(task);
					_tasksById[task.Id] = container;

					if (_nextTask != null)
					{
						_nextTask.Prev = container;
						container.Next = _nextTask;
					}

					_nextTask = container;

					return true;
				}

				// A running task keeps its Id in the dictionary until it ends, so it is left
				// alone. Note that Add returns false even when a waiting task was moved.
				if (!container.Started && container != _nextTask)
				{
					if (container.Prev != null) container.Prev.Next = container.Next;
					if (container.Next != null) container.Next.Prev = container.Prev;
					// _nextTask is non-null here because an unstarted container that is not the
					// head implies a head exists.
					_nextTask.Prev = container;
					container.Next = _nextTask;
					container.Prev = null;
					_nextTask = container;
				}
			}

			return false;
		}

		/// <summary>
		/// Requests to stop processing tasks.
		/// </summary>
		[PublicAPI]
		public void Stop()
		{
			_stoped = true;
		}

		private void Worker()
		{
			ITask removed = null;

			while (!_stoped)
			{
				try
				{
					try
					{
						lock (_sync)
						{
							if (_nextTask != null)
							{
								removed = _nextTask.Task;
								_nextTask.Started = true;
								_nextTask = _nextTask.Next;
							}
						}

						if (!_stoped)
						{
							if (removed != null)
							{
								// A false result means run again. The Id is removed first so Add
								// treats the task as new and puts it at the head. Clearing removed
								// stops the finally block from deleting the new entry.
								if (!removed.Run())
								{
									lock (_sync)
									{
										_tasksById.Remove(removed.Id);
									}

									Add(removed);
									removed = null;
								}
							}
							else
							{
								// With nothing queued, the worker polls every 50 ms.
								Thread.Sleep(50);
							}
						}
					}
					catch (Exception ex)
					{
						if (ex is ThreadAbortException)
						{
							// ResetAbort keeps this worker alive after Thread.Abort, and the
							// finally block still releases the task's Id.
							Thread.ResetAbort();
						}
					}
				}
				finally
				{
					// This releases the Id of a task that finished, threw or was aborted, so the
					// same Id can be added again.
					if (removed != null)
					{
						lock (_sync)
						{
							_tasksById.Remove(removed.Id);
						}

						removed = null;
					}
				}
			}
		}

		private sealed class TaskContainer
		{
			public readonly ITask Task;

			public bool Started;
			public TaskContainer Prev;
			public TaskContainer Next;

			public TaskContainer(ITask task)
			{
				Task = task;
			}
		}
	}
}
