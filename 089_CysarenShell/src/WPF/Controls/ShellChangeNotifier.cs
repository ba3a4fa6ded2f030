/*
 * Watches a set of shell folders for change notifications inside WPF and turns them into .NET
 * events. ShellChangeNotifier pushes its dependency-property values and the entries of its
 * Directories collection into a NativeNotifier that it owns. A hidden ChangeNotifyWindow supplies
 * the window handle for that native notifier. The window's hook passes message 2011 back through
 * ForwardWindowMessage to NativeNotifier.DllCallback. The native side then calls OnChange or
 * OnChangePIDL, which raise Change or ChangePIDL. Dispose releases the window first and then the
 * native notifier.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Interop;
using Cysaren.Shell;
using System.Collections.ObjectModel;

namespace Cysaren.Shell.WPF.Controls
{
    /// <summary>
    /// Monitors directories for shell change notifications and raises events when changes occur.
    /// </summary>
    [ToolboxItem(true)]
    public partial class ShellChangeNotifier : DependencyObject, IShellChangeNotifier, IDisposable
    {
        /// <summary>
        /// Created in the constructor and set to null by Dispose. Its handle is the one given to
        /// NativeNotifier, so its hook receives the shell messages.
        /// </summary>
        private ChangeNotifyWindow _hostWindow;

        /// <summary>
        /// Backing delegates for the two events. The custom add and remove accessors update them,
        /// and the callbacks read them directly to raise the events.
        /// </summary>
        private EventHandler<ChangeNotificationPidlEventArgs> pidlChangedDelegate;
        private EventHandler<ChangeNotificationEventArgs> changedDelegate;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="ShellChangeNotifier"/>.
        /// </summary>
        public ShellChangeNotifier()
        {
            // The license check runs before any window or native object exists, so a failing check
            // creates neither of them.
            LicenseGuard<ShellLicenseChecker>.GetInstance().Check();
            _hostWindow = new ChangeNotifyWindow(this);
            // The window is built first because its handle is an argument to the NativeNotifier
            // constructor.
            _changeNotifier = new NativeNotifier(_hostWindow == null ? IntPtr.Zero : _hostWindow.GetHandle(), this);

            // OnPropertyChanged only reports changes, so the default values (Recursive true,
            // Enabled false) are pushed here by hand. Without this the native notifier would never
            // see them.
            _changeNotifier.SetRecursiveFlag(Recursive);
            _changeNotifier.SetEnabled(Enabled);
            // A local value gives each instance its own collection. The metadata default is a
            // single collection shared by every instance, so editing it would change all of them.
            this.SetValue(DirectoriesProperty, new ObservableCollection<ICysarenItemIdList>());
            // The handler is attached after the local value is set, so it watches this instance's
            // collection and not the shared default.
            this.Directories.CollectionChanged += new NotifyCollectionChangedEventHandler(Directories_CollectionChanged);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the object.
        /// <para>See the .NET Framework documentation for more information on Dispose.</para>
        /// </summary>
        public void Dispose()
        {
            if (_hostWindow != null) _hostWindow.Dispose();
            _hostWindow = null;

            if (_changeNotifier != null)
                _changeNotifier.Dispose();
            _changeNotifier = null;
        }
        #endregion

        #region Events

        public event EventHandler<ChangeNotificationPidlEventArgs> ChangePIDL
        {
            add
            {
                // Lock-free subscribe. If another thread replaces the delegate between the read
                // and CompareExchange, the returned value differs from oldHandler and the loop
                // retries with that newer delegate. A handler is therefore never lost.
                EventHandler<ChangeNotificationPidlEventArgs> oldHandler;
                EventHandler<ChangeNotificationPidlEventArgs> currentHandler = pidlChangedDelegate;
                do
                {
                    oldHandler = currentHandler;
                    EventHandler<ChangeNotificationPidlEventArgs> newHandler = (EventHandler<ChangeNotificationPidlEventArgs>)System.Delegate.Combine(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref pidlChangedDelegate, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }
            remove
            {
                // Same retry loop as add, but with Delegate.Remove. Removing a handler that was
                // never added leaves the delegate unchanged.
                EventHandler<ChangeNotificationPidlEventArgs> oldHandler;
                EventHandler<ChangeNotificationPidlEventArgs> currentHandler = pidlChangedDelegate;
                do
                {
                    oldHandler = currentHandler;
                    EventHandler<ChangeNotificationPidlEventArgs> newHandler = (EventHandler<ChangeNotificationPidlEventArgs>)System.Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref pidlChangedDelegate, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }
        }

        /// <summary>
        /// Occurs when a shell change is reported.
        /// </summary>
        [Category("ShellBrowser")]
        public event EventHandler<ChangeNotificationEventArgs> Change
        {
            add
            {
                EventHandler<ChangeNotificationEventArgs> oldHandler;
                EventHandler<ChangeNotificationEventArgs> currentHandler = changedDelegate;
                do
                {
                    oldHandler = currentHandler;
                    EventHandler<ChangeNotificationEventArgs> newHandler = (EventHandler<ChangeNotificationEventArgs>)System.Delegate.Combine(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref changedDelegate, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }
            remove
            {
                EventHandler<ChangeNotificationEventArgs> oldHandler;
                EventHandler<ChangeNotificationEventArgs> currentHandler = changedDelegate;
                do
                {
                    oldHandler = currentHandler;
                    EventHandler<ChangeNotificationEventArgs> newHandler = (EventHandler<ChangeNotificationEventArgs>)System.Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref changedDelegate, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Sets an Item ID List.
        /// </summary>
        public ItemIdList ItemIdList
        {
            // Write-only property. The value goes straight to the native notifier and is not kept
            // in this object.
            set { _changeNotifier.SetItemIDList(value); }
        }

        /// <summary>
        /// Enables and disables change notification events.
        /// </summary>
        public bool Enabled {
            get { return (bool)GetValue(EnabledProperty); }
            set { SetValue(EnabledProperty, value); }
        }

        /// <summary>
        /// This identifies the Enabled dependency property
        /// </summary>
        public static readonly DependencyProperty EnabledProperty =
            DependencyProperty.Register("Enabled", typeof(bool), typeof(ShellChangeNotifier), new PropertyMetadata(false));

        // Using a DependencyProperty as the backing store for Recursive.
        public bool Recursive
        {
            get { return (bool)GetValue(RecursiveProperty); }
            set { SetValue(RecursiveProperty, value); }
        }

        /// <summary>
        /// The default is true, unlike Enabled, so recursive watching is on unless it is turned
        /// off.
        /// </summary>
        public static readonly DependencyProperty RecursiveProperty =
          DependencyProperty.Register("RecursiveProperty", typeof(bool), typeof(ShellChangeNotifier), new PropertyMetadata(true));

        public ObservableCollection<ICysarenItemIdList> Directories
        {
            get { return (ObservableCollection<ICysarenItemIdList>)GetValue(DirectoriesProperty); }
        }

        /// <summary>
        /// This default instance is shared by every notifier. The constructor replaces it with a
        /// fresh collection for each instance.
        /// </summary>
        public static readonly DependencyProperty DirectoriesProperty =
            DependencyProperty.Register("Directories", typeof(ObservableCollection<ICysarenItemIdList>), typeof(ShellChangeNotifier), new PropertyMetadata(new ObservableCollection<ICysarenItemIdList>()));
        
        /// <summary>
        /// This identifies the EventFilter dependency property.
        /// <para>Allows to define which shell change events should be reported. This is a dependency property.</para>
        /// </summary>
        [Category("ShellBrowser")]
        [Description("Allows to define which shell change events should be reported. This is a dependency property.")]
        public NotificationEvents EventFilter
        {
            get { return (NotificationEvents)GetValue(EventFilterProperty); }
            set { SetValue(EventFilterProperty, value); }
        }

        /// <summary>
        /// The default is the enum's zero value. Unlike Enabled and Recursive, the constructor does
        /// not push this default to the native notifier.
        /// </summary>
        public static readonly DependencyProperty EventFilterProperty =
            DependencyProperty.Register("EventFilter", typeof(NotificationEvents), typeof(ShellChangeNotifier), new PropertyMetadata(default(NotificationEvents)));

        #endregion

        #region ChangeNotifier Callbacks

        /// <summary>
        /// Called by the native notifier with string paths. No event-args object is allocated when
        /// nobody is subscribed.
        /// </summary>
        void IShellChangeNotifier.OnChange(NotificationEvents pEvent, string pPath1, string pPath2)
        {
            if(changedDelegate != null)
                changedDelegate(this, new ChangeNotificationEventArgs(pEvent, pPath1, pPath2));
        }

        /// <summary>
        /// Same as OnChange, but it carries item ID lists instead of paths and raises ChangePIDL.
        /// </summary>
        void IShellChangeNotifier.OnChangePIDL(NotificationEvents pEvent, ItemIdList pItemIdList1, ItemIdList pItemIdList2)
        {
            if(pidlChangedDelegate != null)
                pidlChangedDelegate(this, new ChangeNotificationPidlEventArgs(pEvent, pItemIdList1, pItemIdList2));
        }
        #endregion

        #region SetDirectoryList
        /// <summary>
        /// Mirrors edits to Directories into the native directory list by Path. The list stays
        /// locked for the whole update, and the finally block unlocks it even if reading a Path
        /// throws.
        /// </summary>
        private void Directories_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _changeNotifier.LockList();
            try
            {
                // Reset, from Directories.Clear(), has null OldItems and NewItems, so only this
                // rebuild runs. The rebuild leaves the native list empty when Directories is
                // empty.
                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    // A Reset carries no old items, so the native list is rebuilt from the
                    // current contents of Directories.
                    _changeNotifier.GetDirectoryList().Clear();
                    foreach (ICysarenItemIdList obj in Directories)
                    {
                        _changeNotifier.GetDirectoryList().Add(obj.Path);
                    }
                }

                // Old items are removed before new ones are added. For a Replace of A by B, A's
                // path is removed and then B's path is added. For a Move, the same item is in both
                // lists, so its path is removed and then added back.
                if (e.OldItems != null)
                {
                    foreach (ICysarenItemIdList obj in e.OldItems)
                    {
                        _changeNotifier.GetDirectoryList().Remove(obj.Path);
                    }
                }

                if (e.NewItems != null)
                {
                    foreach (ICysarenItemIdList obj in e.NewItems)
                    {
                        _changeNotifier.GetDirectoryList().Add(obj.Path);
                    }
                }
            }
            finally
            {
                _changeNotifier.UnlockList();
            }
        }
        #endregion

        /// <summary>
        /// The last argument tells DllCallback whether any Change handler is subscribed. ChangePIDL
        /// subscribers are not counted in it.
        /// </summary>
        internal void ForwardWindowMessage(IntPtr hwnd, Int32 msg, IntPtr wparam, IntPtr lparam)
        {
            _changeNotifier.DllCallback(hwnd, msg, wparam, lparam, changedDelegate != null);
        }

        #region OnPropertyChanged
        /// <summary>
        /// The base call comes first so that dependency-property bookkeeping completes before the
        /// native notifier is updated. Only the three watched properties are forwarded; any other
        /// property change is ignored here.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == ShellChangeNotifier.EventFilterProperty)
                _changeNotifier.SetFilter((NotificationEvents)e.NewValue);
            else if (e.Property == ShellChangeNotifier.EnabledProperty)
                _changeNotifier.SetEnabled((bool)e.NewValue);
            else if (e.Property == ShellChangeNotifier.RecursiveProperty)
                _changeNotifier.SetRecursiveFlag((bool)e.NewValue);
        }
        #endregion

        #region Change Notification

        /// <summary>
        /// Begins the monitoring of change events
        /// </summary>
        protected void Start()
        {
            // Monitoring starts only when Enabled is true and the object is not in a designer.
            // Otherwise the call does nothing.
            if (Enabled && !DesignerProperties.GetIsInDesignMode(this))
                _changeNotifier.Start();
        }

        /// <summary>
        /// Stops the monitoring of change events
        /// </summary>
        protected void Stop()
        {
            // Stop is not guarded by Enabled or design mode, unlike Start.
            _changeNotifier.Stop();
        }

        /// <summary>
        /// Clears the items monitored for change
        /// </summary>
        public void Clear()
        {
            // Delegates to the native notifier's Clear. The Directories collection is not changed
            // by this call.
            _changeNotifier.Clear();
        }

        /// <summary>
        /// Restarts the change notifcation 
        /// </summary>
        public void Restart()
        {
            // Restarts through the native notifier directly, without the Enabled and design-mode
            // checks that Start applies.
            _changeNotifier.Restart();
        }

        /// <summary>
        /// Send a change notifcation event to the shell
        /// </summary>
        /// <param name="p_Event">Event to be sent to the shell</param>
        /// <param name="p_Path">Affeccted path</param>
        public static void SendChangeNotify(NotificationEvents p_Event, string p_Path)
        {
            // Static, so it works without an instance or the hidden window.
            NativeNotifier.SendChangeNotify(p_Event, p_Path);
        }

        /// <summary>
        /// Send a change notifcation event to the shell
        /// </summary>
        /// <param name="p_Event">Event to be sent to the shell</param>
        /// <param name="p_Path1">Affeccted path</param>
        /// <param name="p_Path2">Affeccted path</param>
        public static void SendChangeNotify(NotificationEvents p_Event, string p_Path1, string p_Path2)
        {
            // The two-path overload, for events that involve a second path.
            NativeNotifier.SendChangeNotify(p_Event, p_Path1, p_Path2);
        }
        #endregion

    }

    #region HwdSourceHost
    /// <summary>
    /// Internal HWND Wrapper
    /// </summary>
    internal class ChangeNotifyWindow : IDisposable
    {
        /// <summary>
        /// The message number that the native notifier sends to this window for shell events. Only
        /// this message is forwarded.
        /// </summary>
        private const int WM_SHELLEVENT = 2011;

        private HwndSource _hwndSource;
        private ShellChangeNotifier _shellChangeNotifier;
        /// <summary>
        /// Checked by the hook so that messages arriving after disposal are ignored.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// Constructor
        /// </summary>
        internal ChangeNotifyWindow(ShellChangeNotifier browser)
        {
            _shellChangeNotifier = browser;
            // Default parameters create a window that is never shown. It exists only so that the
            // native notifier has a handle to send messages to.
            _hwndSource = new HwndSource(new HwndSourceParameters());
            // The hook runs for every message the window receives. Each message except 2011 passes
            // through untouched.
            _hwndSource.AddHook(new HwndSourceHook(WndProcHook));
        }

        /// <summary>
        /// Sets the _disposed Value
        /// </summary>
        public void Dispose()
        {
            // The flag is set before the hook is removed, so a message that arrives during
            // teardown returns at once.
            _disposed = true;
            // A new delegate for the same instance and method compares equal to the one added, so
            // this removes the original hook.
            _hwndSource.RemoveHook(new HwndSourceHook(WndProcHook));
            _hwndSource.Dispose();
        }

        /// <summary>
        /// Wraps the ShellChangeNotifier.ForwardWindowMessage
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wparam"></param>
        /// <param name="lparam"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        private IntPtr WndProcHook(IntPtr hwnd, Int32 msg, IntPtr wparam, IntPtr lparam, ref Boolean handled)
        {
            // After disposal, handled is left false and zero is returned, so the message reaches
            // default processing.
            if (_disposed)
            {
                return IntPtr.Zero;
            }

            switch (msg)
            {
                // Only this message is marked handled. That stops further processing of it once
                // ShellChangeNotifier has forwarded it.
                case WM_SHELLEVENT:
                    _shellChangeNotifier.ForwardWindowMessage(hwnd, msg, wparam, lparam);
                    handled = true;
                    break;
                default:
                    break;
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Returns the window handle
        /// </summary>
        /// <returns></returns>
        public IntPtr GetHandle()
        {
            // This is valid only while the HwndSource is alive. The constructor reads it once,
            // right after the window is created.
            return _hwndSource.Handle;
        }
    }
    #endregion
}
