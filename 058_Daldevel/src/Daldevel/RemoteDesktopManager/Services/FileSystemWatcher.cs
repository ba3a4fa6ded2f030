/*
 * Watches a directory tree through a macOS FSEvents stream and reports matching file changes
 * through a Changed event shaped like the one in System.IO. Path, Latency, NotifyFilter and Filter
 * configure the watcher; turning EnableRaisingEvents on builds a stream over Path with per-file
 * events and schedules it on the calling thread's run loop. Each batch of native events is
 * screened first by the flag mask derived from NotifyFilter and then by the Filter substring, and
 * is then converted to FileSystemEventArgs. Path and Latency are read only when the stream is
 * built, so changes to them take effect the next time EnableRaisingEvents is set.
 */
using System;
using System.IO;
using System.Linq;
using Foundation;
using CoreServices;

namespace Daldevel.RemoteDesktopManager.Services
{
    
    //same as .net FileSystemWatcher but for supporting nested subfolders on MAC OSX
    //https://developer.apple.com/library/mac/documentation/Darwin/Reference/FSEvents_Ref/Reference/reference.html#//apple_ref/c/func/FSEventStreamCreate
    public class FileSystemWatcher
    {
        #region Fields

        /// <summary>
        /// Mask of native flags derived from NotifyFilter. It starts at zero, and while it is zero
        /// no event passes the check in EventStream_Events, so NotifyFilter must be set for Changed
        /// to fire at all.
        /// </summary>
        CoreServices.FSEventStreamEventFlags eventSubFiltering;
        /// <summary>
        /// Non-null exactly while watching; EnableRaisingEvents reports its state from this field.
        /// </summary>
        CoreServices.FSEventStream eventStream;
        NotifyFilters notifyFilter;
        FileSystemEventHandler changedEvent;
        string filter;
        TimeSpan latency;
        string path;

        #endregion

        #region Events

        /// <summary>
        /// Both accessors use a lock-free compare-and-swap loop. Each builds a new combined
        /// delegate from a snapshot and publishes it only if changedEvent still equals that
        /// snapshot; otherwise it retries with the newer value, so concurrent subscriptions are not
        /// lost.
        /// </summary>
        public event FileSystemEventHandler Changed
        {
            add
            {
                FileSystemEventHandler eventHandle = changedEvent;

                FileSystemEventHandler subscribed;

                do
                {
                    subscribed = eventHandle;
                    FileSystemEventHandler newValue = (FileSystemEventHandler)Delegate.Combine(subscribed, value);
                    eventHandle = System.Threading.Interlocked.CompareExchange(ref changedEvent, newValue, subscribed);
                }
                while (eventHandle != subscribed);
            }
            remove
            {
                FileSystemEventHandler eventHandle2 = changedEvent;

                FileSystemEventHandler subscribed;

                do
                {
                    subscribed = eventHandle2;
                    FileSystemEventHandler newValue = (FileSystemEventHandler)Delegate.Remove(subscribed, value);
                    eventHandle2 = System.Threading.Interlocked.CompareExchange(ref changedEvent, newValue, subscribed);
                }
                while (eventHandle2 != subscribed);
            }
        }

        #endregion

        #region Properties

        public bool EnableRaisingEvents
        {
            get { return eventStream != null; }
            // Any assignment, true or false, first stops, unhooks, invalidates and disposes the
            // current stream, so setting true while already watching restarts with the current
            // Path and Latency.
            set
            {
                if (eventStream != null)
                {
                    eventStream.Stop();
                    eventStream.Events -= EventStream_Events;
                    eventStream.Invalidate();
                    eventStream.Dispose();
                    eventStream = null;
                }

                if (value)
                {
                    // Enabling without a Path throws InvalidOperationException; the old stream has
                    // already been torn down here, so the watcher is left disabled.
                    if (String.IsNullOrEmpty(Path))
                    {
                        throw new InvalidOperationException();
                    }

                    eventStream = new CoreServices.FSEventStream(new string[] { Path }, Latency, CoreServices.FSEventStreamCreateFlags.FileEvents);
                    eventStream.Events += EventStream_Events;
                    // Events are delivered on the run loop of the thread that enables the watcher,
                    // so that run loop must be running for the handler to be called.
                    eventStream.ScheduleWithRunLoop(NSRunLoop.Current);
                    bool started = eventStream.Start();
                }
            }
        }

        public string Filter
        {
            get
            {
                return filter;
            }
            set
            {
                filter = value;
            }
        }

        public TimeSpan Latency
        {
            get
            {
                return latency;
            }
            set
            {
                latency = value;
            }
        }

        public NotifyFilters NotifyFilter
        {
            get
            {
                return notifyFilter;
            }

            set
            {
                notifyFilter = value;
                // The native mask is recomputed on every assignment, so the filter can change
                // while the stream runs and applies from the next batch.
                eventSubFiltering = ConvertNotifyFilter(notifyFilter);
            }
        }

        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// One callback can carry several native events; each is tested on its own, and one
        /// FileSystemEventArgs is raised for each event that passes both checks.
        /// </summary>
        void EventStream_Events(object sender, FSEventStreamEventsArgs e)
        {
            foreach (CoreServices.FSEvent funEvent in e.Events)
            {
                if ((funEvent.Flags & eventSubFiltering) != 0)
                {
                    // Filter is a plain substring test on the full path, not a wildcard pattern:
                    // Filter "log" matches "/data/catalog/a.txt" because "catalog" contains it. A
                    // null or empty Filter lets every path through.
                    if (String.IsNullOrEmpty(Filter) || funEvent.Path.Contains(Filter, StringComparison.InvariantCulture))
                    {
                        // The full native path is split into the directory and file name that
                        // FileSystemEventArgs expects.
                        changedEvent?.Invoke(this, new FileSystemEventArgs(ConvertEventFlags(funEvent.Flags), System.IO.Path.GetDirectoryName(funEvent.Path), System.IO.Path.GetFileName(funEvent.Path)));
                    }
                }
            }
        }

        //See map : https://developer.apple.com/library/ios/documentation/Darwin/Reference/FSEvents_Ref/#//apple_ref/c/tag/FSEventStreamEventFlags
        static System.IO.WatcherChangeTypes ConvertEventFlags(CoreServices.FSEventStreamEventFlags event_)
        {
            // Native flags can combine several changes, so the result is a bitwise union:
            // ItemCreated with ItemModified gives Created | Changed. Flags outside the four mapped
            // ones add nothing, which can leave the result at zero.
            System.IO.WatcherChangeTypes changeType = (System.IO.WatcherChangeTypes)0;

            if ((event_ & CoreServices.FSEventStreamEventFlags.ItemRemoved) == CoreServices.FSEventStreamEventFlags.ItemRemoved)
            {
                changeType |= System.IO.WatcherChangeTypes.Deleted;
            }

            if (((event_ & CoreServices.FSEventStreamEventFlags.ItemCreated) == CoreServices.FSEventStreamEventFlags.ItemCreated))
            {
                changeType |= System.IO.WatcherChangeTypes.Created;
            }

            if (((event_ & CoreServices.FSEventStreamEventFlags.ItemModified) == CoreServices.FSEventStreamEventFlags.ItemModified))
            {
                changeType |= System.IO.WatcherChangeTypes.Changed;
            }

            if (((event_ & CoreServices.FSEventStreamEventFlags.ItemRenamed) == CoreServices.FSEventStreamEventFlags.ItemRenamed))
            {
                changeType |= System.IO.WatcherChangeTypes.Renamed;
            }

            return changeType;
        }

        static CoreServices.FSEventStreamEventFlags ConvertNotifyFilter(NotifyFilters filter)
        {
            // NotifyFilters values with no case here, such as Size, LastAccess or Security, add no
            // bits. For example, LastWrite | FileName becomes ItemModified | ItemRenamed |
            // ItemRemoved, and Attributes adds the extended-attribute and Finder-info flags.
            CoreServices.FSEventStreamEventFlags eventStreamFiltering = (CoreServices.FSEventStreamEventFlags)0;

            if ((filter & NotifyFilters.Attributes) == NotifyFilters.Attributes)
            {
                eventStreamFiltering |= CoreServices.FSEventStreamEventFlags.ItemXattrMod | CoreServices.FSEventStreamEventFlags.ItemFinderInfoMod;
            }

            if ((filter & NotifyFilters.CreationTime) == NotifyFilters.CreationTime)
            {
                eventStreamFiltering |= CoreServices.FSEventStreamEventFlags.ItemCreated;
            }

            // Directory and file name filters both map to the rename and removed flags; they are
            // not told apart.
            if ((filter & NotifyFilters.DirectoryName) == NotifyFilters.DirectoryName || (filter & NotifyFilters.FileName) == NotifyFilters.FileName)
            {
                eventStreamFiltering |= CoreServices.FSEventStreamEventFlags.ItemRenamed | CoreServices.FSEventStreamEventFlags.ItemRemoved;
            }

            if ((filter & NotifyFilters.LastWrite) == NotifyFilters.LastWrite)
            {
                eventStreamFiltering |= CoreServices.FSEventStreamEventFlags.ItemModified;
            }

            return eventStreamFiltering;
        }

        #endregion

    }
}
