/*
 * Tracks which activities are running on which endpoints and periodically logs the ones running
 * longer than a threshold. AddActivity and RemoveActivity record and clear a start time per IP and
 * activity type in a nested dictionary. Both take one lock that is shared with the timer callback.
 * A timer calls CheckActivities every checkPeriod, starting at once. Each check collects entries
 * older than the threshold and logs their count, and at debug level logs each one, longest first.
 * It then drops IPs with no activities left. Dispose stops the timer and waits for a running
 * callback to finish.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ValteMex.Logging;
using ValteMex.Orion.Discovery.Contract.Interfaces;


namespace ValteMex.Orion.Discovery.Framework
{
    public class ActivityStateWatcher : IDisposable, IActivityWatcher
    {
        private static readonly Log log = new Log();
        
        /// <summary>
        /// Age above which an activity is reported. The constructor rejects values under 10
        /// seconds.
        /// </summary>
        private readonly TimeSpan longTimeForActivityExecution;

        /// <summary>
        /// Guards the dictionary between callers of AddActivity or RemoveActivity and the timer
        /// thread.
        /// </summary>
        private readonly object syncRoot = new object();

        // ip -> type_of_activity -> start_of_the_processing
        private readonly Dictionary<string, Dictionary<string, DateTime>> wtachedActivities =
            new Dictionary<string, Dictionary<string, DateTime>>();

        // timer check activities 

        private Timer checkActivityTimer;

        /// <summary>
        /// The timer starts in the constructor with due time 0, so the first check runs at once.
        /// checkPeriod is truncated to whole milliseconds and cast to int. A period of 0 makes the
        /// timer fire only once.
        /// </summary>
        public ActivityStateWatcher(TimeSpan longTimeForActivityExecution, TimeSpan checkPeriod)
        {
            if (longTimeForActivityExecution.TotalSeconds < 10)
            {
                throw new ArgumentException("Minimal activity run lasting is 10s");
            }

            StateLogger.DebugFormat("Activities will be monitored when executing more than {0}", longTimeForActivityExecution);

            this.longTimeForActivityExecution = longTimeForActivityExecution;

            checkActivityTimer = new Timer(_ => CheckActivities(), null, 0, (int) checkPeriod.TotalMilliseconds);
        }

        public void Dispose()
        {
            var manualEvent = new AutoResetEvent(false);
            // Dispose(WaitHandle) returns true when the handle will be signaled once pending
            // callbacks finish. Waiting on it ensures CheckActivities is not still running when
            // Dispose returns.
            if (checkActivityTimer.Dispose(manualEvent))
            {
                manualEvent.WaitOne();
            }
        }

        public void AddActivity(string ip, string activityType)
        {
            try
            {
                lock (syncRoot)
                {
                    if (!wtachedActivities.ContainsKey(ip))
                    {
                        wtachedActivities[ip] = new Dictionary<string, DateTime>();
                    }

                    // Adding the same IP and type again overwrites the start time, so the age
                    // counts from the latest call.
                    wtachedActivities[ip][activityType] = DateTime.Now;
                }
            }
            catch (Exception e)
            {
                log.Error(String.Format("Unahandled exception occured when adding activity {0} on endpoint {1} to whatch list", activityType, ip), e);
            }
        }

        public void RemoveActivity(string ip, string activityType)
        {
            try
            {
                lock (syncRoot)
                {
                    // Removing an unknown IP or activity type only logs an error.
                    if (!wtachedActivities.ContainsKey(ip))
                    {
                        log.ErrorFormat("Unable remove {0} - {1}", ip, activityType);
                        return;
                    }

                    var ac = wtachedActivities[ip];

                    if (!ac.ContainsKey(activityType))
                    {
                        log.ErrorFormat("Unable remove {0} - {1}", ip, activityType);
                        return;
                    }

                    // An emptied inner dictionary is left in place here. CheckActivities removes
                    // it later.
                    ac.Remove(activityType);
                }
            }
            catch (Exception e)
            {
                log.Error(String.Format("Unahandled exception occured when removing activity {0} on endpoint {1} from whatch list", activityType, ip), e);
            }
        }

        private void CheckActivities()
        {
            try
            {
                // Keys are display strings "[duration] ip - type", mapped to durations so they can
                // be sorted longest first.
                var longTimeActivities = new Dictionary<string, TimeSpan>();

                lock (syncRoot)
                {
                    foreach (var ip in wtachedActivities.Keys)
                    {
                        foreach (var activityType in wtachedActivities[ip])
                        {
                            // Both times come from the local clock. For example, with a 30 s
                            // threshold, an entry added 45 s ago gives a duration of 00:00:45 and
                            // is reported.
                            var duration = DateTime.Now - activityType.Value;

                            if (duration > longTimeForActivityExecution)
                            {
                                longTimeActivities[String.Format("[{0}] {1} - {2}", duration, ip, activityType.Key)] = duration;
                            }
                        }
                    }
                }

                // Logging happens outside the lock, so slow logging does not block AddActivity or
                // RemoveActivity.
                if (longTimeActivities.Count > 0)
                {
                    StateLogger.InfoFormat("There are {0} long running activities at {1}", longTimeActivities.Count,
                                     DateTime.Now);
                    if (StateLogger.IsDebugEnabled)
                    {
                        foreach (string activityType in
                            longTimeActivities
                                .OrderByDescending(i => i.Value)
                                .Select(kvp => kvp.Key))
                        {
                            StateLogger.Debug(activityType);
                        }
                    }
                }
                else
                {
                    StateLogger.InfoFormat("There are no long running activities at {0}", DateTime.Now);
                }

                lock (syncRoot)
                {
                    // Keys are copied to a list first, because removing from a dictionary while
                    // enumerating it would throw.
                    var keys = wtachedActivities.Select(wa => wa.Key).ToList();
                    keys.ForEach(ipKey => {
                        if (wtachedActivities[ipKey].Count == 0)
                        {
                            wtachedActivities.Remove(ipKey);
                        }
                    });
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged here, so the timer callback itself never throws.
                log.Error("Exception occured during activity execution duration check", e);
            }
        }
    }
}
