/*
 * Watches the monitor folder for new metadata files and processes the pcap file with the same base
 * name on a dedicated thread, with at most MaxParallelProcess units running at once. The watcher's
 * Created callback queues pcap paths and signals hasFileToProcess. ProcessFiles wakes on that
 * event, drains the queue and starts one ProcessFileAsync task per path without awaiting it. Those
 * tasks share the concurrency counter and the processLock semaphore. Start must come before any
 * work is queued; Stop disables the watcher, wakes the thread so it can leave its loop, and waits
 * for in-flight tasks when there are any.
 */
using Microsoft.Extensions.Logging;

using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Daldevel.Processor
{
    class Processor : IDisposable
    {
        private readonly ILogger logger;
        private readonly string monitorFolder;
        private readonly Thread processingThread;
        /// <summary>
        /// Caps how many ProcessingUnit runs proceed at once; its initial count is
        /// MaxParallelProcess, so with 2 a third file waits in ProcessFileAsync until one of the
        /// first two releases it.
        /// </summary>
        private readonly SemaphoreSlim processLock;
        private readonly Recording.Settings settings;

        /// <summary>
        /// Manual-reset event that ProcessFiles blocks on; OnChanged sets it when paths are queued,
        /// and Stop sets it to wake the thread for exit.
        /// </summary>
        private readonly ManualResetEvent hasFileToProcess = new ManualResetEvent(false);
        private readonly ConcurrentQueue<string> processingQueue = new ConcurrentQueue<string>();
        /// <summary>
        /// Completed by the last ProcessFileAsync to finish once shutting down, which is what Stop
        /// awaits while work is still in flight.
        /// </summary>
        private readonly TaskCompletionSource<bool> shutdownDoneTaskSource = new TaskCompletionSource<bool>();
        private readonly Recording.PollingFileWatcher watcher = new Recording.PollingFileWatcher();

        /// <summary>
        /// Number of ProcessFileAsync calls that have started and not yet finished, including those
        /// still waiting on processLock; changed only through Interlocked.
        /// </summary>
        private int concurrency = 0;

        private bool disposed = false;
        private bool running = false;
        private bool shuttingDown = false;

        public Processor(Recording.Settings settings, ILogger logger)
        {
            this.logger = logger;
            this.settings = settings;
            this.monitorFolder = settings.MonitorFolder;
            this.processLock = new SemaphoreSlim(settings.MaxParallelProcess);

            // The thread is created here but started only in Start; as a foreground thread it
            // keeps the process alive until ProcessFiles returns.
            this.processingThread = new Thread(new ThreadStart(this.ProcessFiles));
        }

        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }

            this.logger.LogDebug("Disposing processor...");

            // Blocks until Stop has waited for in-flight units, so the semaphore is not disposed
            // while tasks still release it.
            this.Stop().Wait();
            this.processLock.Dispose();
            this.watcher.Dispose();

            this.disposed = true;
        }

        public void Start()
        {
            if (this.running)
            {
                return;
            }

            this.running = true;

            this.watcher.Path = this.monitorFolder;
            // Only files with the metadata extension are watched; OnChanged then queues the
            // matching pcap.
            this.watcher.Filter = $"*.{Recording.Info.SessionRecordingInfo.FileExtension}";
            this.watcher.Created += this.OnChanged;
            // True here unless an earlier Stop has already set shuttingDown.
            this.watcher.EnableRaisingEvents = this.running && !this.shuttingDown;

            this.processingThread.Start();
        }

        public async Task Stop()
        {
            if (this.disposed || !this.running)
            {
                return;
            }

            this.shuttingDown = true;
            this.logger.LogInformation("Stopping processor...");
            // Disabling the watcher first stops new paths from being queued while the rest of
            // shutdown runs.
            this.watcher.EnableRaisingEvents = false;

            this.running = false;
            // Clearing running makes the drain loop stop taking paths, and setting the event
            // releases ProcessFiles from WaitOne so it can see shuttingDown and return.
            this.hasFileToProcess.Set();

            // With no unit in flight nothing would ever complete shutdownDoneTaskSource, so the
            // wait is skipped.
            if (this.concurrency != 0)
            {
                await this.shutdownDoneTaskSource.Task;
            }

            this.logger.LogInformation("Processor stopped.");
        }

        private void OnChanged(string[] newFiles)
        {
            if (!this.running)
            {
                return;
            }

            foreach (var file in newFiles)
            {
                this.logger.LogInformation($"New file, {file}, detected.");

                // Each detected metadata path becomes the pcap path with the same base name, e.g.
                // a/rec1 with the metadata extension queues a/rec1.pcap; ProcessingUnit later
                // derives the metadata path back from it.
                var fileToProcess = Path.ChangeExtension(file, Recording.PcapStream.FileExtension);
                this.processingQueue.Enqueue(fileToProcess);
            }

            this.hasFileToProcess.Set();
        }

        private void ProcessFiles()
        {
            while (!this.shuttingDown)
            {
                // Will return only once there is a least 1 file to process or when shutting down.
                this.hasFileToProcess.WaitOne();
                // Reset right after waking, so paths queued after this point set the event again
                // and trigger another pass.
                this.hasFileToProcess.Reset();

                while (this.running && this.processingQueue.TryDequeue(out var fileToProcess))
                {
                    // ProcessFileAsync contains a main try/catch.
                    _ = this.ProcessFileAsync(fileToProcess);
                }
            }
        }

        private async Task ProcessFileAsync(string path)
        {
            try
            {
                this.logger.LogInformation($"Waiting for processor to be available...");

                // Counted before waiting on the semaphore, so Stop also waits for units that have
                // not yet acquired it.
                Interlocked.Increment(ref this.concurrency);

                this.processLock.Wait();
                this.logger.LogInformation($"Processing {path}");

                var processingUnit = new Recording.ProcessingUnit(this.settings, path, this.logger);

                await processingUnit.ProcessAsync();

                this.logger.LogInformation($"Finished processing {path}.");
            }
            catch (Exception e)
            {
                this.logger.LogError($"Error encountered processing {path}. Cause: {e.Message}");
            }
            finally
            {
                this.logger.LogDebug($"Releasing lock...");
                this.processLock.Release();
                // The decrement's return value is used rather than re-reading the field, so the
                // task that brings the count to zero completes the shutdown source; TrySetResult
                // tolerates a repeat.
                var count = Interlocked.Decrement(ref this.concurrency);

                if (this.shuttingDown && count == 0)
                {
                    this.shutdownDoneTaskSource.TrySetResult(true);
                }
            }
        }
    }
}
