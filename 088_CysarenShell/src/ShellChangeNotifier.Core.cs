using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Cysaren.Shell
{
    public partial class ShellChangeNotifier
    {
        private readonly NativeNotifier notifierCore;

        public ShellChangeNotifier()
        {
            notifierCore = new NativeNotifier(this);
        }

        public ShellChangeNotifier(System.ComponentModel.IContainer container)
            : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// Tells every notifier of this process about a change that the program made itself.
        /// </summary>
        public static void SendChangeNotify(NotificationEvents pEvent, string pPath)
        {
            NativeNotifier.Broadcast(pEvent, pPath, null);
        }
    }

    /// <summary>
    /// Watches the registered folders of the file system and hands their changes to the notifier
    /// on the thread that enabled it.
    /// </summary>
    public sealed class NativeNotifier : IDisposable
    {
        private static readonly List<NativeNotifier> instances = new List<NativeNotifier>();

        private readonly IShellChangeNotifier target;
        private readonly PathCollection directories = new PathCollection();
        private readonly List<FileSystemWatcher> watchers = new List<FileSystemWatcher>();
        private System.Windows.Forms.Control invoker;
        private ItemIdList rootFolder;
        private NotificationEvents eventFilter = NotificationEvents.SHCNE_ALLEVENTS;
        private bool enabled;
        private bool recursive;
        private int updateCount;

        public NativeNotifier(IntPtr pWindow, IShellChangeNotifier pTarget)
            : this(pTarget)
        {
        }

        public NativeNotifier(IShellChangeNotifier pTarget)
        {
            target = pTarget;
            directories.Change += delegate
            {
                if (listLock == 0)
                    Restart();
            };
        }

        public bool GetEnabled() { return enabled; }

        public void SetEnabled(bool pEnabled)
        {
            if (enabled == pEnabled)
                return;
            enabled = pEnabled;
            if (enabled)
                Start();
            else
                Stop();
        }

        public bool GetRecursive() { return recursive; }

        public void SetRecursive(bool pRecursive)
        {
            recursive = pRecursive;
            Restart();
        }

        public void SetRecursiveFlag(bool pRecursive) { SetRecursive(pRecursive); }

        public void SetFilter(NotificationEvents pFilter) { SetEventFilter(pFilter); }

        public void SetItemIDList(ItemIdList pRootFolder) { SetRootFolder(pRootFolder); }

        public PathCollection GetDirectoryList() { return directories; }

        private int listLock;

        /// <summary>
        /// Changes of the directory list between LockList and UnlockList restart the watchers once.
        /// </summary>
        public void LockList() { listLock++; }

        public void UnlockList()
        {
            if (listLock > 0 && --listLock == 0)
                Restart();
        }

        public void DllCallback(IntPtr pWindow, int pMessage, IntPtr pWParam, IntPtr pLParam, bool pPathEvent)
        {
            HandleNotification(pWindow, pMessage, pWParam, pLParam, pPathEvent);
        }

        public static void SendChangeNotify(NotificationEvents pEvent, string pPath)
        {
            Broadcast(pEvent, pPath, null);
        }

        public static void SendChangeNotify(NotificationEvents pEvent, string pPath1, string pPath2)
        {
            Broadcast(pEvent, pPath1, pPath2);
        }

        public NotificationEvents GetEventFilter() { return eventFilter; }

        public void SetEventFilter(NotificationEvents pFilter) { eventFilter = pFilter; }

        public PathCollection GetDirectories() { return directories; }

        public bool GetAllDrivesWatched() { return (object)rootFolder == null && directories.Count == 0; }

        public void SetRootFolder(ItemIdList pRootFolder)
        {
            rootFolder = pRootFolder;
            Restart();
        }

        public void BeginUpdate() { Interlocked.Increment(ref updateCount); }

        public void EndUpdate()
        {
            if (Interlocked.Decrement(ref updateCount) < 0)
                updateCount = 0;
        }

        public bool IsUpdating() { return updateCount > 0; }

        public void Start()
        {
            Stop();
            if (!enabled)
                return;
            // Mono's WinForms synchronization context posts to the first UI thread of the process,
            // so the changes go through a control of the thread that starts the watchers.
            if (invoker == null && SynchronizationContext.Current != null)
            {
                invoker = new System.Windows.Forms.Control();
                invoker.CreateControl();
            }
            List<string> paths = new List<string>();
            if ((object)rootFolder != null && !string.IsNullOrEmpty(rootFolder.Path))
                paths.Add(rootFolder.Path);
            foreach (string path in directories)
                paths.Add(path);
            foreach (string path in paths)
            {
                if (!Directory.Exists(path))
                    continue;
                FileSystemWatcher watcher = new FileSystemWatcher(path);
                watcher.IncludeSubdirectories = recursive;
                watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.Size;
                watcher.Created += delegate(object s, FileSystemEventArgs e) { Post(Directory.Exists(e.FullPath) ? NotificationEvents.SHCNE_MKDIR : NotificationEvents.SHCNE_CREATE, e.FullPath, null); };
                watcher.Deleted += delegate(object s, FileSystemEventArgs e) { Post(NotificationEvents.SHCNE_DELETE, e.FullPath, null); };
                watcher.Changed += delegate(object s, FileSystemEventArgs e) { Post(Directory.Exists(e.FullPath) ? NotificationEvents.SHCNE_UPDATEDIR : NotificationEvents.SHCNE_UPDATEITEM, e.FullPath, null); };
                watcher.Renamed += delegate(object s, RenamedEventArgs e) { Post(Directory.Exists(e.FullPath) ? NotificationEvents.SHCNE_RENAMEFOLDER : NotificationEvents.SHCNE_RENAMEITEM, e.OldFullPath, e.FullPath); };
                watcher.EnableRaisingEvents = true;
                watchers.Add(watcher);
            }
            lock (instances)
            {
                if (!instances.Contains(this))
                    instances.Add(this);
            }
        }

        public void Stop()
        {
            foreach (FileSystemWatcher watcher in watchers)
            {
                try
                {
                    watcher.EnableRaisingEvents = false;
                    watcher.Dispose();
                }
                catch (ObjectDisposedException)
                {
                    // Finalized before the notifier.
                }
            }
            watchers.Clear();
            lock (instances)
                instances.Remove(this);
        }

        public void Restart()
        {
            if (enabled)
                Start();
        }

        public void Clear()
        {
            directories.Clear();
        }

        /// <summary>
        /// Window messages carry no notifications here; the watchers post them instead.
        /// </summary>
        public void HandleNotification(IntPtr pWindow, int pMessage, IntPtr pWParam, IntPtr pLParam, bool pPathEvent)
        {
        }

        public static void Broadcast(NotificationEvents pEvent, string pPath1, string pPath2)
        {
            List<NativeNotifier> current;
            lock (instances)
                current = new List<NativeNotifier>(instances);
            foreach (NativeNotifier core in current)
                core.Post(pEvent, pPath1, pPath2);
        }

        private bool IsWatched(string pPath)
        {
            if (string.IsNullOrEmpty(pPath))
                return false;
            List<string> roots = new List<string>();
            if ((object)rootFolder != null && !string.IsNullOrEmpty(rootFolder.Path))
                roots.Add(rootFolder.Path);
            foreach (string path in directories)
                roots.Add(path);
            foreach (string root in roots)
            {
                if (PathCollection.IsSubPathOf(root, pPath) &&
                    (recursive || PathCollection.SamePath(Path.GetDirectoryName(pPath), root)))
                    return true;
            }
            return false;
        }

        private void Post(NotificationEvents pEvent, string pPath1, string pPath2)
        {
            if (!enabled || (eventFilter & pEvent) == 0 || !IsWatched(pPath1))
                return;
            SendOrPostCallback deliver = delegate
            {
                if (!enabled || IsUpdating())
                    return;
                target.OnChange(pEvent, pPath1, pPath2);
                target.OnChangePIDL(pEvent, new ItemIdList(pPath1), pPath2 == null ? null : new ItemIdList(pPath2));
            };
            if (invoker != null)
            {
                try
                {
                    invoker.BeginInvoke(deliver, new object[] { null });
                }
                catch (InvalidOperationException)
                {
                    // The control is gone with its thread.
                }
            }
            else
                deliver(null);
        }

        public void Dispose()
        {
            enabled = false;
            Stop();
            if (invoker != null)
                invoker.Dispose();
        }
    }
}
