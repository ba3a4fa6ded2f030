/*
 * Tracks smart-thread-pool work items and, on a timer, cancels those watched longer than
 * ThreadTimeout while dropping ones already completed or canceled. AddThread records when each
 * item was added, and the timer callback examines that map under the same lock. Dispose stops the
 * timer and waits for any running check to finish.
 */
using Amib.Threading;
using ValteMex.Logging;
using System;
using System.Collections.Generic;
using System.Threading;

namespace ValteMex.Orion.Discovery.Framework
{
	public class ThreadWatcher : IDisposable
	{
		private static readonly Log log = new Log();

		private readonly object syncRoot = new object();
		private readonly Dictionary<IWorkItemResult, DateTime> wtachedThreads = new Dictionary<IWorkItemResult, DateTime>();
		private readonly Timer checkThreadsTimer;

		public TimeSpan ThreadTimeout { get; private set; }

		public ThreadWatcher(TimeSpan threadTimeout, TimeSpan checkPeriod)
		{
			// A timeout under 10 seconds is refused; for example, 9.5 s throws and 10 s is
			// accepted.
			if (threadTimeout.TotalSeconds < 10)
			{
				throw new ArgumentException("Minimal thread age to kill is 10s");
			}

			log.DebugFormat("Thread timeout set to {0}", threadTimeout);

			this.ThreadTimeout = threadTimeout;

			// A due time of 0 starts the first check immediately on a pool thread, and checkPeriod
			// is truncated to whole milliseconds.
			checkThreadsTimer = new Timer(o => this.CheckThreads(), null, 0, (int) checkPeriod.TotalMilliseconds);
		}

		public void Dispose()
		{
			var release = new AutoResetEvent(false);
			// Timer.Dispose with a wait handle signals it once every queued callback has
			// completed, so CheckThreads no longer runs after Dispose returns.
			checkThreadsTimer.Dispose(release);
			release.WaitOne();
		}

		public void AddThread(IWorkItemResult thread)
		{
			lock (syncRoot)
			{
				// Adding the same item again restarts its age from now.
				wtachedThreads[thread] = System.DateTime.Now;
			}
		}

		private void CheckThreads()
		{
			log.DebugFormat("Performing thread check for {0} monitored items", wtachedThreads.Count);

			try
			{
				var timeoutedThreads = new List<IWorkItemResult>();

				int numberCanceled = 0;
				int numberDead = 0;

				lock (syncRoot)
				{
					foreach (var thread in wtachedThreads)
					{
						// Age counts from the time AddThread stored the item; for example, with a
						// 30 s timeout an item added 31 s ago is selected even while still
						// running.
						if ((System.DateTime.Now - thread.Value) > ThreadTimeout || thread.Key.IsCompleted || thread.Key.IsCanceled)
							timeoutedThreads.Add(thread.Key);
					}

					// Items are removed in a second loop because the dictionary cannot be changed
					// while it is being enumerated.
					foreach (var thread in timeoutedThreads)
					{
						if (thread.IsCompleted || thread.IsCanceled)
						{
							numberDead++;
						}
						else
						{
							thread.Cancel();
							numberCanceled++;
						}

						wtachedThreads.Remove(thread);
					}
				}

				log.DebugFormat("Removed {0} dead and canceled {1} of monitored items", numberDead, numberCanceled);
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed so that the timer keeps firing on later periods.
				log.Error("Exception occured during timeouted thread check", ex);
			}
		}
	}
}
