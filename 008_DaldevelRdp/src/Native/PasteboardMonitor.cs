/*
 * Single shared monitor that polls the general pasteboard's change count every 500 ms on a
 * one-shot timer. The timer is re-armed after each tick, so polls never overlap.
 * OnPasteboardChanged is raised with the new count whenever the count differs from the last one
 * seen.
 */
using AppKit;
using System;
using System.Timers;

namespace Daldevel.Rdp.Native
{
    // there are no pasteboard change notifications in Cococa/AppKit
    // polling changeCount is the only way of checking if the pasteboard contents has been modified

    internal class PasteboardMonitor : IDisposable
    {
        /// <summary>
        /// Lazy&lt;T&gt; creates the monitor on first access to Instance, and creation is
        /// thread-safe by default.
        /// </summary>
        private static readonly Lazy<PasteboardMonitor> instance = new Lazy<PasteboardMonitor>(() => new PasteboardMonitor());
        internal static PasteboardMonitor Instance => instance.Value;

        private nint changeCount = 0;
        private NSPasteboard pasteboard;
        private Timer timer;

        internal delegate void OnPasteboardChangedEventHandler(uint changeCount);
        internal event OnPasteboardChangedEventHandler OnPasteboardChanged;

        /// <summary>
        /// The native change count is cast to uint.
        /// </summary>
        internal uint ChangeCount => (uint)changeCount;
        internal NSPasteboard Pasteboard => pasteboard;

        private PasteboardMonitor()
        {
            MainThread.InvokeOnMainThread(() => {
                pasteboard = NSPasteboard.GeneralPasteboard;
                changeCount = Pasteboard.ChangeCount;
            });

            // AutoReset is false and the timer is restarted in the finally block, so the next poll
            // is scheduled only after the current one completes, even if a handler throws.
            timer = new Timer(500);
            timer.Elapsed += Timer_Elapsed;
            timer.AutoReset = false;
            timer.Enabled = true;
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try {
                // The count is read on the main thread through MainThread and then compared with
                // the last value seen. Subscribers are invoked on the timer's thread-pool thread.
                var cc = changeCount;
                MainThread.InvokeOnMainThread(() => {
                    cc = Pasteboard.ChangeCount;
                });
                if (cc != changeCount) {
                    changeCount = cc;
                    OnPasteboardChanged?.Invoke((uint)changeCount);
                }
            } finally {
                timer.Start();
            }
        }

        /// <summary>
        /// Disposing the timer stops further polling.
        /// </summary>
        public void Dispose()
        {
            timer?.Dispose();
        }
    }
}
