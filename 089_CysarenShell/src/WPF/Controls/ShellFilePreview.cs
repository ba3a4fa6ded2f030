using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Threading;
using System.Windows.Controls;
using System.ComponentModel;
using Cysaren.Ole;
using System.Windows.Interop;
using System.Windows.Threading;
using Cysaren.Shell;
using Cysaren.ComponentModel;
using Cysaren.Extensions;
using Cysaren.WindowsAPI;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Cysaren.Shell.WPF.Controls
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(ShellFilePreview))]
    [Description("Use this component to display a preview of a file. Depending on the installed PreviewHandlers not all files types support a preview. If no preview is registered, a thumbnail of the file is shown. ")]
    public class ShellFilePreview : Control, ICommonPreviewHandlerHost, IDisposable, IShellControlConnectorTarget
    {
        private Border _thumbBorder;
        private WorkerThreadPool m_requestPool;
        private IShellPreviewHandler m_previewHandler;
        private ShellChangeNotifier m_notifier;
        private IShellControlConnector m_shellControlConnector;
        private SynchronizationContext m_syncContext;

        internal WorkerThreadPool GetWorkerPool()
        {
            return m_requestPool;
        }

        internal SynchronizationContext GetUiSyncContext()
        {
            return m_syncContext;
        }

        /// <summary>
        /// Initializes the <see cref="ShellFilePreview"/> class.
        /// </summary>
        static ShellFilePreview()
        {
            //This OverrideMetadata call tells the system that this element wants to provide
            //a style that is different than its base class.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ShellFilePreview), new FrameworkPropertyMetadata(typeof(ShellFilePreview)));
        }

        private void Control_Loaded(object sender, RoutedEventArgs e)
        {
            if (m_syncContext == null)
            {
                // The UI context is captured on the first load only, so later loads keep the
                // original one.
                SynchronizationContext ctx = SynchronizationContext.Current;
                if (ctx != null)
                    m_syncContext = SynchronizationContext.Current;
            }
            // Change monitoring lives only while the control is loaded; Unloaded turns it off
            // again.
            ApplyEnableChangeNotification(AutomaticRefresh);

            Open(Location);
        }

        private void Control_Unloaded(object sender, RoutedEventArgs e)
        {
            ApplyEnableChangeNotification(false);
        }

        void Changed_ItemIdList(object sender, ChangeNotificationPidlEventArgs e)
        {
            // Notifications for any item other than the one on display are ignored. Equality here
            // is on the item id list, not on the displayed path.
            if (!(e.Pidl1.Equals(Location)))
                return;

            switch (e.Event)
            {
                case NotificationEvents.Delete:
                    // SetCurrentValue leaves any binding on Location in place. The change to null
                    // runs through OnPropertyChanged, which reopens the control and shows the
                    // select-file message.
                    SetCurrentValue(LocationProperty, null);
                    return;
                case NotificationEvents.Renameitem:
                default:
                    //for renaming, the Path will be updated, and we'll try
                    //to refresh
                    Location.Reload();
                    break;
            }

            Open(Location);

        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            // Clear unloads the current handler, and resets Location, before the worker pool is
            // stopped.
            Clear();

            //stop processing
            try
            {
                // If the pool was already disposed, the ObjectDisposedException is caught below,
                // so a second Dispose does no harm.
                GetWorkerPool().CheckDisposed();
                // Processing is given 2000 ms to stop, then all work is awaited before the pool is
                // disposed.
                GetWorkerPool().TerminateProcessing(2000);
                GetWorkerPool().WaitFinish();
                GetWorkerPool().Dispose();
                ApplyEnableChangeNotification(false);
            }
            catch (ObjectDisposedException)
            {
                //nothing to do, the ThreadPool is already disposed
            }

            Tracer.Log("ThreadPool finished");
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Control_Disposed(object sender, EventArgs e)
        {
            Dispose();
        }
        #endregion

        /// <summary>
        /// Starts or stops monitoring changes 
        /// </summary>
        /// <param name="enable"></param>
        private void ApplyEnableChangeNotification(bool enable)
        {
            //automatic refresh enabled and not already listening
            if (enable)
            {
                if (m_notifier == null)
                {
                    m_notifier = new ShellChangeNotifier();
                    // The notifier starts on the Location current at creation. Open later
                    // retargets it to whatever item is shown.
                    m_notifier.ItemIdList = Location;
                    m_notifier.Recursive = false;
                    m_notifier.ChangePIDL += new EventHandler<ChangeNotificationPidlEventArgs>(Changed_ItemIdList);
                    // Update and delete events are added to the filter the notifier already has;
                    // none are replaced.
                    m_notifier.EventFilter = m_notifier.EventFilter | NotificationEvents.Updateitem | NotificationEvents.Delete;
                    m_notifier.Enabled = true;
                }
            }
            else
            {
                if (m_notifier != null)
                {
                    // The handler is detached before disabling and disposing, so no further change
                    // events reach this control.
                    m_notifier.ChangePIDL -= Changed_ItemIdList;
                    m_notifier.Enabled = false;
                    m_notifier.Dispose();
                    m_notifier = null;
                }
            }
        }


        /// <summary>
        /// The version of ShellBrowser.NET.
        /// </summary>
        [Description("The current version of ShellBrowser Components WPF.")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("ShellBrowser")]
        public string Version
        {
            get { return ControlHelpers.GetVersion(this); }
        }


        #region Location

        /// <summary>
        /// Dependency Property : The location of the file/shell item to be displayed.
        /// </summary>
        public static readonly DependencyProperty LocationProperty = DependencyProperty.Register("Location", typeof(ItemIdList), typeof(ShellFilePreview), new PropertyMetadata(ItemIdList.EmptyIdList));
        /// <summary>
        /// The location of the file/shell item to be displayed.
        /// </summary>
        [Description("The location of the file/shell item to be displayed.")]
        [Category("ShellBrowser")]
        [Browsable(true)]
        public ItemIdList Location
        {
            get { return (ItemIdList)GetValue(LocationProperty); }
            set { SetValue(LocationProperty, value); }
        }
        #endregion

        /// <summary>
        /// Gets or sets the full pathname of the file/shell item to be displayed.
        /// </summary>
        /// <value>The full pathname of the file.</value>
        [Description("Gets or sets the full pathname of the file/shell item to be displayed.")]
        [Category("ShellBrowser")]
        [Browsable(false)]
        public string Path
        {
            get
            {
                if (Location == null)
                    return string.Empty;

                if (Location.IsInvalid)
                    return Location.Path;

                return Location.DisplayPath;
            }
            set
            {
                Location = ItemIdList.Parse(value);
            }
        }


        #region StateMessage
        /// <summary>
        /// Dependency Property 
        /// </summary>
        internal static readonly DependencyProperty StateMessageProperty = DependencyProperty.Register("StateMessage", typeof(string), typeof(ShellFilePreview), new PropertyMetadata(string.Empty));

        /// <summary>
        /// A message that is displayed when no preview is available (loading failed, is disabled, no preview registered for file type).
        /// </summary>
        public string StateMessage
        {
            get { return (string)GetValue(StateMessageProperty); }
            set { SetValue(StateMessageProperty, value); }
        }

        /// <summary>
        /// A message that is displayed if loading the preview failed. If not set, the system default is retrieved.
        /// </summary>
        [Category("ShellBrowser"),
        Localizable(true),
        Description("A message that is displayed if loading the preview failed. If not set, the system default is retrieved.")]
        public string PreviewNotPossibleMessage
        {
            get;
            set;
        }

        /// <summary>
        /// A message to be displayed when no no item is active. If not set, the system default is retrieved.
        /// </summary>
        [Category("ShellBrowser"),
        Localizable(true),
        Description("A message to be displayed when no no item is active. If not set, the system default is retrieved.")]
        public string NoPreviewAvailableMessage
        {
            get;
            set;
        }

        /// <summary>
        /// A message to be displayed when no no item is active. If not set, the system default is retrieved.
        /// </summary>
        [Category("ShellBrowser"),
        Localizable(true),
        Description("A message to be displayed when no no item is active. If not set, the system default is retrieved.")]
        public string SelectFileMessage
        {
            get;
            set;
        }

        private enum PreviewMessageKind { SelectFile, NoPreviewAvailable, PreviewNotPossible }

        private void SetStateMessage(PreviewMessageKind type)
        {
            string result = string.Empty;

            switch (type)
            {
                case PreviewMessageKind.SelectFile:
                    // Only null falls back to the shell string. An empty string set by the user is
                    // shown as it is.
                    result = SelectFileMessage ?? Interop2.LoadShellString(ResourceId.PreviewSelectFile);
                    break;
                case PreviewMessageKind.NoPreviewAvailable:
                    result = NoPreviewAvailableMessage ?? Interop2.LoadShellString(ResourceId.PreviewNotAvailable);
                    break;
                case PreviewMessageKind.PreviewNotPossible:
                    result = PreviewNotPossibleMessage ?? Interop2.LoadShellString(ResourceId.PreviewNotPossible);
                    break;
            }

            StateMessage = result;
        }

        #endregion

        internal IShellPreviewHandler GetPreviewHandler()
        {
            return m_previewHandler;
        }

        /// <summary>
        /// Sets the used preview handler instance.
        /// </summary>
        /// <param name="handlerObject">The preview object.</param>
        internal void SetPreviewHandler(IShellPreviewHandler handlerObject)
        {
            // Setting the same instance again does nothing, so a handler is never unloaded while
            // it stays in use.
            IShellPreviewHandler old = m_previewHandler;
            IShellPreviewHandler newPreviewHandlerToBeLoaded = handlerObject;

            if (object.ReferenceEquals(old, newPreviewHandlerToBeLoaded))
                return;

            // The old handler is always unloaded before it is replaced. Passing null only unloads.
            if (m_previewHandler != null)
                m_previewHandler.Unload();

            m_previewHandler = handlerObject;
        }

        #region AutomaticRefresh

        /// <summary>
        /// Dependency Property <see cref="AutomaticRefresh"/>. 
        /// </summary>
        public static readonly DependencyProperty AutomaticRefreshProperty = DependencyProperty.Register("AutomaticRefresh", typeof(bool), typeof(ShellFilePreview), new PropertyMetadata(true));

        /// <summary>
        /// Controls whether the component automatically reloads the thumbnail when the file is changed.
        /// </summary>
        [Category("ShellBrowser"),
        Browsable(true),
        DefaultValue(true),
        Description("Controls whether the component automatically reloads the thumbnail when the file is changed.")]
        public bool AutomaticRefresh
        {
            get { return (bool)GetValue(AutomaticRefreshProperty); }
            set { SetValue(AutomaticRefreshProperty, value); }
        }
        #endregion

        public IShellControlConnector ShellControlConnector
        {
            get { return m_shellControlConnector; }
            set
            {
                // The old connector is deregistered before the new one is registered, so the
                // control is registered with at most one connector here.
                if (m_shellControlConnector != null)
                    m_shellControlConnector.DeregisterShellControl(this);
                m_shellControlConnector = value;
                if (m_shellControlConnector != null)
                    m_shellControlConnector.RegisterShellControl(this);
            }
        }

        #region AfterPreviewLoaded
        /// <summary>
        /// Occurs after loading a preview has finished or failed.
        /// </summary>
        [Category("ShellBrowser")]
        public event EventHandler<AfterLoadedPreviewEventArgs> AfterPreviewLoaded;
        #endregion


        /// <summary>
        /// Returns the the current preview visual presentation if any is set, or else <c>null</c>
        /// </summary>
        /// <returns></returns>
        private UIElement GetPreviewControl()
        {
            return m_previewHandler as UIElement;

        }


        #region OnPropertyChanged
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            //setting the Location
            if (e.Property == ShellFilePreview.LocationProperty)
            {
                //can't handle the location if not initialized,
                //and nothing to do if it stays null
                if (!(IsInitialized) || (Location == null && e.OldValue == null))
                    return;

                // Reopen when the new value is null or differs from the old one. Setting an equal
                // id list does not reload the preview.
                bool refresh = Location == null || (!(Location.Equals(e.OldValue)));

                if (refresh)
                    //reopen
                    this.Open(Location);

                return;
            }

            if (e.Property == AutomaticRefreshProperty)
            {
                // Toggling AutomaticRefresh only affects a notifier that already exists. None is
                // created here.
                if (m_notifier != null)
                    m_notifier.Enabled = AutomaticRefresh;
            }
        }
        #endregion

        #region AddRemovePreviewHandlerControl

        internal void AddToGrid(FrameworkElement element)
        {

            Grid parent = (ControlHelpers.FindVisualChild(this, typeof(Grid)) as Grid);
            if (parent != null)
            {
                parent.Children.Add(element);
            }
        }

        internal void RemoveFromGrid(FrameworkElement element)
        {
            Grid parent = (Grid)ControlHelpers.FindVisualChild(this, typeof(Grid));
            if (parent != null)
            {
                parent.Children.Remove(element);
            }


        }
        #endregion

        /// <summary>
        /// Gets the preview handler for a certain file type.
        /// </summary>
        /// <param name="overridingGuid"></param>
        /// <returns></returns>
        private IShellPreviewHandler GetPreviewHandlerForFileType(Guid? overridingGuid)
        {
            Guid readGuid = Guid.Empty;

            IShellPreviewHandler result = null;

            // Items without a file system path never get a preview handler.
            if (Location == null || string.IsNullOrEmpty(Location.Path))
                return result;


            if (overridingGuid.HasValue)
            {
                readGuid = overridingGuid.Value;
                Tracer.WriteMessage(String.Format("Overriden GUID for file {0}: {1}", Location.Path, readGuid));

            }
            else
            {
                if (!(ShellBrowserBase.IsVistaOrLater))
                {
                    Tracer.WriteMessage("PreviewHandlers are only available in Vista and higher");
                    return result;
                }

                //read the file extension from the path
                string extension = System.IO.Path.GetExtension(Location.Path).ToLowerInvariant();
                readGuid = ComPreviewHandlerFactory.GetPreviewHandlerGuid(extension);
                Tracer.WriteMessage(String.Format("GUID for extension {0}: {1}", extension, readGuid));
            }

            // Guid.Empty means no handler is registered for this type.
            if (readGuid == Guid.Empty)
                return result;


            try
            {
                ShellPreviewHost previewHandlerContainer = new ShellPreviewHost(this, readGuid, GetWorkerPool());
                // The host goes into the template grid before Load is called, so it is part of the
                // visual tree while loading.
                this.AddToGrid(previewHandlerContainer);
                result = previewHandlerContainer;
                result.Load(this, Location.Path, Location);
            }
            catch (COMException e)
            {
                Tracer.WriteError("Loading the previewHandler failed", e);
                // The COM error is passed on to Open, which shows the preview-not-possible message
                // and raises AfterPreviewLoaded with the error flag.
                throw e;
            }
            return result;
        }

        private bool HasToBeThumbnail(ItemIdList fileItemIdList)
        {
            if (fileItemIdList == null || fileItemIdList.IsInvalid || fileItemIdList.IsFolder)
                return false;

            if (String.IsNullOrEmpty(fileItemIdList.Path))
                return true;

            bool result;

            if (!(File.Exists(fileItemIdList.Path)))
                result = false;
            //.lnk are not supported yet
            else
                result = 0 != string.Compare(".lnk", System.IO.Path.GetExtension(fileItemIdList.Path), StringComparison.OrdinalIgnoreCase);

            return result;
        }

        /// <summary>
        /// Opens preview or thumb file.
        /// </summary>
        /// <param name="pFileItemIdList">The item to display.</param>
        protected virtual void Open(ItemIdList pFileItemIdList)
        {
            // An invalid id list is handled the same as no item for the rest of this call.
            if (pFileItemIdList != null && pFileItemIdList.IsInvalid)
                pFileItemIdList = null;

            if (!(IsEnabled))
                return;

            if (DesignerProperties.GetIsInDesignMode(this))
            {
                StateMessage = ControlHelpers.GetDesignTimeMessage(this);
                return;
            }

            // The message is reset first so that the empty check further down can tell whether
            // anything during loading set a message.
            StateMessage = string.Empty;

            //if the file is not set yet, nothing has to be done
            if (Location == null)
            {
                Clear();
                SetStateMessage(PreviewMessageKind.SelectFile);
                return;
            }

            try
            {
                // The previous handler is unloaded before anything new is shown, including on the
                // early return for items without a preview.
                FreePreviewIfNotPossible();

                //check file exists
                if (!(HasToBeThumbnail(Location)))
                {
                    SetStateMessage(PreviewMessageKind.NoPreviewAvailable);
                    return;
                }

                IShellPreviewHandler previewHandler = null;

                bool forceUsingPlaceholder = false;

                //doesnt't work on pre-vista
                if ((ShellBrowserBase.IsVistaOrLater && (!(string.IsNullOrEmpty(Location.Path)))) || forceUsingPlaceholder)
                {
                    try
                    {
                        previewHandler = GetPreviewHandlerForFileType(null);
                    }
                    catch (COMException)
                    {
                        SetStateMessage(PreviewMessageKind.PreviewNotPossible);

                        //propagate the error to the listeners
                        OnAfterPreviewLoaded(new AfterLoadedPreviewEventArgs(pFileItemIdList.DisplayPath, true));
                        return;
                    }


                    // A null handler falls through to the thumbnail. An existing message is left
                    // as it is rather than overwritten.
                    if (object.ReferenceEquals(null, previewHandler))
                    {
                        //if the handler is null but state message is set,
                        //something went wrong. Ignore in this case
                        if (StateMessage == string.Empty)
                            SetStateMessage(PreviewMessageKind.NoPreviewAvailable);
                    }
                    else
                    {
                        StateMessage = string.Empty;
                        //successfully loaded and initialized
                        return;
                    }
                }

                // Reached only when no preview handler was created.
                LoadThumbnail();
            }
            finally
            {
                //if the change notifier is already available, change the target to the new location
                if (!(object.ReferenceEquals(null, m_notifier)))
                {
                    // This runs on every exit path, including early returns, so the notifier
                    // always watches the current Location.
                    m_notifier.ItemIdList = Location;
                    m_notifier.Enabled = AutomaticRefresh;
                }
            }
        }

        /// <summary>
        /// Loads, initializes and displays a thumbnail
        /// </summary>
        private void LoadThumbnail()
        {
            // this thumbnail handling is used when no preview handler is available
            // and displays the registered thumb image of a file

            if (Location == null || Location.IsInvalid)
                return;

            ThumbnailPreviewHandler thandler = new ThumbnailPreviewHandler(_thumbBorder);
            SetPreviewHandler(thandler);


            // Path returns the display path for valid items and the raw path otherwise.
            bool succeeded = GetPreviewHandler().Load(this, this.Path, Location);

            if (succeeded)
            {
                GetPreviewHandler().Show();
            }
        }

        /// <summary>
        /// Clears this instance and frees the current preview.
        /// </summary>
        public virtual void Clear()
        {
            //free used previewHandler control
            Location = null;
            FreePreviewIfNotPossible();
        }


        /// <summary>
        /// Unloads the current preview handler.
        /// </summary>
        private void FreePreviewIfNotPossible()
        {
            //free used previewHandler control
            SetPreviewHandler(null);
        }


        /// <summary>
        /// Triggers the <see cref="AfterPreviewLoaded"/> event.
        /// </summary>
        /// <param name="eventArgs"></param>
        protected internal void OnAfterPreviewLoaded(AfterLoadedPreviewEventArgs eventArgs)
        {
            if (AfterPreviewLoaded != null)
                AfterPreviewLoaded(this, eventArgs);
        }


        #region ICommonPreviewHandlerHost Members

        public SynchronizationContext GetSynchronizationContext()
        {
            // Falls back to the caller's current context when the control has not been loaded yet.
            return GetUiSyncContext() != null ? GetUiSyncContext() : SynchronizationContext.Current;
        }

        public RECT GetDisplayRect()
        {
            // The position is relative to the window containing the control and truncated to whole
            // pixels, e.g. 10.7 becomes 10.
            System.Windows.Point p = this.TranslatePoint(new System.Windows.Point(0, 0), Window.GetWindow(this));
            return new RECT((int)p.X, (int)p.Y, (int)ActualWidth, (int)ActualHeight);
        }

        public IntPtr GetWindowHandle()
        {
            return new WindowInteropHelper(Window.GetWindow(this)).Handle;
        }

        public void OnCommonPreviewHandlerLoaded(IShellPreviewHandler sender, ItemIdList pItemIdList, bool succeeded, Exception loadException)
        {
            string message = String.Format("Id {2}, Thread {1}: Loading finished {0}", pItemIdList.Path, Thread.CurrentThread.ManagedThreadId, "-");
            Tracer.Log(message);

            // A result is used only if it is for the item still shown. A load that finishes after
            // Location changed is unloaded instead.
            if (succeeded && (pItemIdList == Location))
            {
                SetPreviewHandler(sender);

                try
                {
                    GetPreviewHandler().Show();
                    this.UpdateLayout();
                    OnAfterPreviewLoaded(new AfterLoadedPreviewEventArgs(pItemIdList.DisplayPath, false));
                }
                catch (COMException e)
                {
                    Tracer.WriteError("Loading file failed", e);
                    // If showing fails, the handler is released so the failed preview does not
                    // stay attached.
                    SetPreviewHandler(null);
                    SetStateMessage(PreviewMessageKind.PreviewNotPossible);
                    OnAfterPreviewLoaded(new AfterLoadedPreviewEventArgs(pItemIdList.DisplayPath, true));
                }
            }
            else if (pItemIdList == Location)
            {
                sender.Unload();
                SetStateMessage(PreviewMessageKind.PreviewNotPossible);
                LoadThumbnail();
            }
            else
                sender.Unload();

        }
        #endregion


        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Until a Location is opened, the control shows the select-file prompt.
            SetStateMessage(PreviewMessageKind.SelectFile);

            // This stays null when the template has no Border named PART_Thumb.
            _thumbBorder = Template.FindName("PART_Thumb", this) as Border;

            ControlHelpers.ApplyApplicationSettings(this);
        }

        #region IShellControlConnectorTarget Members

        public void FolderChanged(ItemIdList p_ItemIdList)
        {
            // A folder change clears the preview rather than keeping the old file on screen.
            Clear();
        }

        public void SelectedFileChange(ItemIdList p_ItemIdList)
        {
            // Setting Location triggers Open through OnPropertyChanged when the item differs.
            this.Location = p_ItemIdList;
        }

        #endregion


    }
}
