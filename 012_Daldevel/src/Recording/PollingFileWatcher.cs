using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;

namespace Daldevel.Recording
{
    /// <summary>
    /// Polls a folder for files created newer than the last poll.
    /// </summary>
    public class PollingFileWatcher : IDisposable
    {
        /// <summary>
        /// PollingFileWatcher with default polling interval of 5000ms
        /// </summary>
        public PollingFileWatcher()
            : this(5000)
        {
        }

        /// <summary>
        /// Create a new observer to poll a folder for file creations/changes
        /// </summary>
        /// <param name="pollingInterval">Polling interval in milliseconds</param>
        public PollingFileWatcher(int pollingInterval)
        {
            pollTimer = new Timer(pollingInterval);
            pollTimer.Elapsed += OnPollTimer;
        }

        /// <summary>Gets or sets Path to poll</summary>
        public string Path { get; set; }

        /// <summary>Gets or sets Filter (like "*.cs") to describe what types of files to poll for</summary>
        public string Filter { get; set; }

        /// <summary>The delegate or function to invoke when files are found</summary>
        /// <param name="files">List of files that were found since last poll</param>
        public Action<string[]> Created { get; set; }

        private bool disposedValue;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Enable polling by enabling this property. Or disable polling by setting this property to false;</summary>
        public bool EnableRaisingEvents
        {
            get => pollTimer.Enabled;
            set => pollTimer.Enabled = value;
        }

        private readonly System.Timers.Timer pollTimer;

        private DateTime lastPolledTime = DateTime.MinValue;

        private string lastPolledPath;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    pollTimer.Elapsed -= OnPollTimer;
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Reports files whose creation time is newer than the newest file seen in earlier polls.
        /// </summary>
        private void OnPollTimer(object sender, ElapsedEventArgs args)
        {
            List<string> results = new List<string>();

            // Store current poll time so that next poll can compare time filters
            DateTime thisPollTime = lastPolledTime;

            if (string.IsNullOrEmpty(Path))
                return;

            foreach (string file in Directory.GetFiles(Path, Filter))
            {
                DateTime creationTime = File.GetCreationTime(file);
                // Strictly greater: a file created with the exact same timestamp as the previous
                // newest one is never reported.
                if (creationTime > lastPolledTime)
                {
                    results.Add(file);
                    if (creationTime > thisPollTime)
                        thisPollTime = creationTime;
                }
            }

            if (results.Count > 0)
                Created?.Invoke(results.ToArray());

            // Advance this last polled time for next poll
            lastPolledTime = thisPollTime;
        }
    }
}
