using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DallaNia;

namespace Cysaren.Shell
{
    /// <summary>
    /// This class can be used to monitor the file system for important changes such as copy, rename and delete operations.
    /// </summary>
    /// <example>
    /// <code lang="C#">
    /// shellChangeNotifier.Change += delegate(object sender, ChangeNotificationEventArgs e)
    /// {
    ///     switch (e.Event)
    ///     {
    ///         case NotificationEvents.FolderCreate:
    ///             folderItem.Text = "created : " + e.Path1;
    ///             break;
    ///         case NotificationEvents.FolderDelete:
    ///             folderItem.Text = "deleted : " + e.Path1;
    ///             break;
    ///         case NotificationEvents.FolderRename:
    ///             folderItem.Text = "renamed " + e.Path1 + "to " + e.Path2;
    ///             break;
    ///         case NotificationEvents.Update:
    ///             folderItem.Text = "updated : " + e.Path1;
    ///             break;
    ///     }
    ///   };
    /// </code>
    /// </example>
    [ToolboxBitmap(typeof(NoOpHost), "Cysaren.Shell.Resources.ShellChangeNotifier.png")]
    [Description("Use this component to get information about changes in the file system (copy, move or delete operations) " +
                  "and other changes relevant for shell operations. The Directory property decides which part of the shell " +
                  "namespace will be watched for changes.")]
    [DefaultEvent("Change")]
    public partial class ShellChangeNotifier : Component, IShellChangeNotifier, ISupportInitialize
    {
        private ShellMessageWindow messageWindow;
        private bool initializing;
        private bool pendingEnabled;

        /// <summary>
        /// Raised when a notification arrives. In this case the notification informations are passed not as strings 
        /// but as PIDLs to directly access the shell namespace.
        /// </summary>
        /// <remarks>
        /// Note that you must use a ShellChangeNotifier instance on your Winforms form, or handle the
        /// notification messages manually, as otherwise the notifications will never get delivered to the event handler.
        /// </remarks>
        public event EventHandler<ChangeNotificationPidlEventArgs> ChangePIDL;

        /// <summary>
        /// Raised when a notification arrives.
        /// </summary>
        /// <remarks>
        /// Note that you must use a ShellChangeNotifier instance on your Winforms form, or handle the
        /// notification messages manually, as otherwise the notifications will never get delivered to the event handler.
        /// </remarks>
        [Category("ShellBrowser")]
        public event EventHandler<ChangeNotificationEventArgs> Change;

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Disabling comes first and also runs for finalizer calls, so listening stops even
                // when managed cleanup is skipped; base.Dispose still runs if this throws.
                Enabled = false;
                if (disposing)
                {
                    // The message window is shut down before the core is disposed, so no late
                    // message can reach HandleMessage after the core is gone.
                    if (messageWindow != null)
                        messageWindow.Shutdown();
                    messageWindow = null;
                    notifierCore.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Starts listening to change notifications, if the notifier is enabled.
        /// </summary>
        protected void Start()
        {
            // Nothing is started in the designer, and a disabled notifier stays idle even when
            // Start is called.
            if (Enabled && !DesignMode)
                notifierCore.Start();
        }

        /// <summary>
        /// Stops listening to change notifications.
        /// </summary>
        protected void Stop()
        {
            notifierCore.Stop();
        }

        /// <summary>
        /// Clears the registered notifications.
        /// </summary>
        public void Clear()
        {
            notifierCore.Clear();
        }

        /// <summary>
        /// Raised only when a handler is attached; no event arguments are built otherwise.
        /// </summary>
        void IShellChangeNotifier.OnChange(NotificationEvents pEvent, string pPath1, string pPath2)
        {
            // The handler is invoked on the thread that handles the message, so subscribers can
            // touch the form's controls directly.
            if (Change != null)
                Change(this, new ChangeNotificationEventArgs(pEvent, pPath1, pPath2));
        }

        /// <summary>
        /// Raised only when a PIDL handler is attached; the item identifier lists are passed on as
        /// they are received.
        /// </summary>
        void IShellChangeNotifier.OnChangePIDL(NotificationEvents pEvent, ItemIdList pItemIdList1, ItemIdList pItemIdList2)
        {
            if (ChangePIDL != null)
                ChangePIDL(this, new ChangeNotificationPidlEventArgs(pEvent, pItemIdList1, pItemIdList2));
        }

        internal void HandleMessage(ref Message e)
        {
            // The last argument tells the core whether a path-based Change handler is attached, so
            // it can skip work that only that event needs.
            notifierCore.HandleNotification(e.HWnd, e.Msg, e.WParam, e.LParam, Change != null);
            // The message is always reported as handled with a zero result, whatever the core did
            // with it.
            e.Result = IntPtr.Zero;
        }

        /// <summary>
        /// Restarts the ShellChangeNotifier instance.
        /// </summary>
        public void Restart()
        {
            notifierCore.Restart();
        }

        /// <summary>
        /// Called at the beginning of the designer initialization of the component. 
        /// You should not call this method directly. 
        /// </summary>
        public void BeginInit()
        {
            initializing = true;
        }

        /// <summary>
        /// Called at the end of the designer initialization of the component. 
        /// You should not call this method directly. 
        /// </summary>
        public void EndInit()
        {
            // The flag must be cleared before assigning Enabled, otherwise the setter would store
            // the value again instead of applying it.
            initializing = false;
            Enabled = pendingEnabled;
        }

        /// <summary>
        /// Returns the current version of the ShellBrowser assembly.
        /// </summary>
        [Category("ShellBrowser")]
        [Description("The current version of the ShellBrowser.")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Version
        {
            get
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                // Reports the version of the assembly containing this component, not of the
                // hosting application.
                return assembly.GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Write-only; the root folder is handed to the core and cannot be read back through this
        /// component.
        /// </summary>
        internal ItemIdList RootFolder
        {
            set
            {
                notifierCore.SetRootFolder(value);
            }
        }

        /// <summary>
        /// Gets or sets whether to enable change notifications.
        /// </summary>
        [Description("Set to true to enable listening to change notifications.")]
        [Category("ShellBrowser")]
        public bool Enabled
        {
            get
            {
                return notifierCore.GetEnabled();
            }
            set
            {
                // In the designer the value is both applied and remembered, so a later EndInit
                // reapplies the same state instead of an outdated one.
                if (DesignMode)
                {
                    pendingEnabled = value;
                    notifierCore.SetEnabled(value);
                }
                else if (initializing)
                    pendingEnabled = value;
                else
                    notifierCore.SetEnabled(value);
            }
        }

        /// <summary>
        /// Pauses the ChangeNotifier by incrementing an internal update counter. Listening to change notifications 
        /// is suspended until EndUpdate has been called as often as BeginUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            // Calls must be paired with EndUpdate; listening resumes only when every BeginUpdate
            // has been matched.
            notifierCore.BeginUpdate();
        }

        /// <summary>
        /// Resumes the ChangeNotifier by decrementing an internal update counter. Listening to change notifications 
        /// is resumed when the update counter reaches zero.
        /// </summary>
        public void EndUpdate()
        {
            notifierCore.EndUpdate();
        }

        /// <summary>
        /// Checks to see whether the user is in the process of updating the ChangeNotifier.
        /// </summary>
        public bool IsUpdating()
        {
            return notifierCore.IsUpdating();
        }

        /// <summary>
        /// Gets or sets whether to watch the registered PIDLs recursivly.
        /// </summary>
        [Description("Set to true, if change notifications for subfolders are desired as well.")]
        [Category("ShellBrowser")]
        public bool Recursive
        {
            get
            {
                return notifierCore.GetRecursive();
            }
            set
            {
                notifierCore.SetRecursive(value);
            }
        }

        /// <summary>
        /// Gets or sets the events the ShellChangeNotifier should listen for.
        /// </summary>
        [Description("Allows to define which shell change events should be reported.")]
        [Category("ShellBrowser")]
        [Editor(typeof(FlagsEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public NotificationEvents EventFilter
        {
            get
            {
                return notifierCore.GetEventFilter();
            }
            set
            {
                notifierCore.SetEventFilter(value);
            }
        }

        /// <summary>
        /// Gets the directories to receive change notifications for.
        /// </summary>
        [Description("The directories to receive change notifications for. Leave empty to receive change notifications for the whole file system.")]
        [Category("ShellBrowser")]
        [Browsable(false)]
        public PathCollection Directories
        {
            // Returns the core's collection; an empty collection means the whole file system is
            // watched.
            get
            {
                return notifierCore.GetDirectories();
            }
        }

        /// <summary>
        /// Returns true, if all drives are watched, otherwise false.
        /// </summary>
        public bool AllDrivesWatched
        {
            get
            {
                return notifierCore.GetAllDrivesWatched();
            }
        }
    }

    internal sealed class ShellMessageWindow : NativeWindow
    {
        private ShellChangeNotifier notifier;
        private bool destroyed;

        public ShellMessageWindow(ShellChangeNotifier changeNotifier)
        {
            this.notifier = changeNotifier;
            // The handle exists from construction on, so notification messages can be routed to
            // this window as soon as the instance is created.
            this.CreateHandle(new CreateParams());
        }

        protected override void WndProc(ref Message message)
        {
            // Once Shutdown has run, messages still arriving during or after handle destruction
            // are dropped so they never reach a notifier that is being disposed.
            if (destroyed)
                return;

            // Only this message number is forwarded to the notifier; everything else falls through
            // to the default window procedure unchanged.
            if (message.Msg == 2011)
                notifier.HandleMessage(ref message);

            base.WndProc(ref message);
        }

        /// <summary>
        /// Releases the notifier instance. Once this method has been called
        /// there is no way to undo the effects.
        /// </summary>
        public void Shutdown()
        {
            // The flag is set before DestroyHandle so that messages dispatched while the handle is
            // torn down are already ignored by WndProc.
            destroyed = true;
            this.DestroyHandle();
        }
    }

    /// <summary>
    /// Event arguments for various shell operations like copy, move or delete.
    /// </summary>
    public class OperationEventArgs : EventArgs
    {
        private IShellControl source;
        private ShellOperation operation;
        private PathCollection affectedObjects;
        private string destination;

        /// <summary>
        /// All values are captured once here; the event arguments expose them read-only afterwards.
        /// </summary>
        internal OperationEventArgs(IShellControl source, ShellOperation operation, PathCollection affectedObjects, string destination) :
            base()
        {
            this.source = source;
            this.operation = operation;
            this.affectedObjects = affectedObjects;
            this.destination = destination;
        }

        /// <summary>
        /// Gets the ShellControl on which the shell operation took place.
        /// </summary>
        public IShellControl ShellControl
        {
            get
            {
                return source;
            }
        }

        /// <summary>
        /// Gets the operation performed.
        /// </summary>
        public ShellOperation Operation
        {
            get
            {
                return operation;
            }
        }

        /// <summary>
        /// Gets the objects affected by the operation.
        /// </summary>
        public PathCollection AffectedObjects
        {
            get
            {
                return affectedObjects;
            }
        }

        /// <summary>
        /// Gets the destination path of the operation, if applicable. null, otherwise.
        /// </summary>
        public string Destination
        {
            get
            {
                return destination;
            }
        }
    }
}
