/*
 * Runs a background thread that, every 10 seconds until cancelled, copies progress counters from a
 * COfflinePointsCleanuper into an ICatalogToolsView, then pushes one last update once it is
 * cancelled. StartTracking creates and starts the thread, so it has to come before WaitForStop,
 * which joins it. Stop and Dispose both signal the shared AutoResetEvent to end the loop. The
 * thread itself clears m_started when it exits.
 */
using System;
using System.Threading;

using Cyleno.Backup.Common;

namespace VBRCatalogTools
{
	/// <summary>
    /// Handles updates view controls.
    /// </summary>
    internal class CStatTracker : IDisposable
    {
        private COfflinePointsCleanuper m_cleanuper;
        private ICatalogToolsView m_view;
        private Thread m_thread;
        private AutoResetEvent m_evtCancel;
        private bool m_started;
        private readonly object m_lock = new object();

        public CStatTracker(ICatalogToolsView view)
        {
            m_view      = view;
            m_evtCancel = new AutoResetEvent(false);
        }

        public bool IsRunning
        {
            get { lock(m_lock) { return m_started; } }
        }

        public void StartTracking(COfflinePointsCleanuper cleanuper)
        {
            Log.Message("Starting tracking...");
            lock(m_lock)
            {
                m_cleanuper = cleanuper;
                m_thread    = new Thread(TrackingFunc);
                m_thread.IsBackground = true;
                // Reset clears any signal left from an earlier Stop, so a newly started thread
                // does not leave its loop at once.
                m_evtCancel.Reset();
                m_thread.Start();
                m_started   = true;
            }
        }

        internal void Stop()
        {
            Log.Message("Stopping tracking...");
            lock(m_lock)
            {
                m_started = false;
                m_evtCancel.Set();
            }
        }

        private void TrackingFunc()
        {
            try
            {
                // WaitOne returns false when the 10 second timeout passes, so the view is
                // refreshed every 10 seconds, and true once Stop or Dispose sets the event, which
                // ends the loop.
                while(!m_evtCancel.WaitOne(TimeSpan.FromSeconds(10), false))
                {
                    UpdateView();
                }
                // A final refresh after cancellation, so the view shows the counters as they were
                // when tracking stopped.
                UpdateView();
                
                Log.Message("Tracker was stopped.");
            }
            finally
            {
                m_started = false;
            }   
        }

        private void UpdateView()
        {
            m_view.SetProcessedVms(m_cleanuper.TotalVmsCount, m_cleanuper.ProcessedVmsCount);
            m_view.SetProcessedRestorePoints(m_cleanuper.CurVmRestorePointsCount, m_cleanuper.CurVmProcessedRestorePointsCount);
            m_view.SetCurerntProcessedVm(m_cleanuper.CurrentProcessVmName);
        }

        internal void WaitForStop()
        {
            // A thread that was never started cannot be joined, so the join is skipped in that
            // state.
            if( m_thread.ThreadState != ThreadState.Unstarted )
            {
                Log.Message("Joining thread...");
                m_thread.Join();
            }
        }

        void IDisposable.Dispose()
        {
            lock(m_lock)
            {
                m_evtCancel.Set();
            }
        }
    }
}
