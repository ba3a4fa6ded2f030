/*
 * Hosts a native shell folder view inside a WPF element and keeps its dependency properties in
 * step with the hosted ShellHost. Loading, and later FullRefresh, initialize the host against this
 * element's window handle, fetch the shell view, hook thread messages and then navigate to
 * Location; DestroyWindowCore and FullRefresh tear that down through FreeShellBrowser. A nesting
 * counter marks update blocks, and OnPropertyChanged skips navigation and view-mode pushes while
 * it is above zero, so values written back by host callbacks do not loop back into the host.
 * Keyboard focus, Tab traversal and accelerators are routed between the host window and the shell
 * browser window, and commands run on the selection or folder through ShellContextMenuProvider.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Interop;
using System.Windows.Markup;
using Cysaren.Shell;
using Cysaren.Shell.Com;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cysaren.Shell.WPF.Controls
{
    /// <summary>
    /// Represents a ShellBrowser (EXPLORER) WPF Control Host.
    /// </summary>
    [DesignTimeVisible(true)]
    public class ExplorerBrowser : CysarenBaseHwndHost, IShellBrowser, IShellControlConnectorTarget
    {
        #region Statics and Constructors

        /// <summary>
        /// Backing dependency property for Location, with ItemIdList.EmptyIdList as default;
        /// changes are acted on in OnPropertyChanged rather than through a metadata callback.
        /// </summary>
        public static readonly DependencyProperty LocationProperty;

        /// <summary>
        /// Backing dependency property for View, defaulting to FolderViewMode.Auto; like Location,
        /// its changes are pushed to the host only from OnPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty ViewProperty;

        static ExplorerBrowser()
        {
            // Registration happens in the static constructor, so the property fields are set
            // before any instance can read or write them.
            LocationProperty = DependencyProperty.Register("Location", typeof(ItemIdList), typeof(ExplorerBrowser), new PropertyMetadata(ItemIdList.EmptyIdList));
            // Points the default style lookup at this type, so a theme style keyed on
            // ExplorerBrowser is applied instead of the base host's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExplorerBrowser), new FrameworkPropertyMetadata(typeof(ExplorerBrowser)));
            ViewProperty = DependencyProperty.Register("View", typeof(FolderViewMode), typeof(ExplorerBrowser), new PropertyMetadata(FolderViewMode.Auto));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExplorerBrowser" /> class.
        /// </summary>
        public ExplorerBrowser()
        {
            // The host object exists from construction, so the pass-through properties such as
            // ThumbnailSize and VisiblePanes can be read or set before the control is loaded; the
            // native view is only created on Loaded.
            m_Explorer = new ShellHost();
            this.Loaded += ExplorerBrowser_Loaded;
        }

        /// <summary>
        /// Runs once the element is in the visual tree and has a window handle, which
        /// InitializeInternal needs as the parent for the native view.
        /// </summary>
        void ExplorerBrowser_Loaded(object sender, RoutedEventArgs e)
        {
            // The update block makes the Location write below skip OnPropertyChanged's navigation;
            // navigation is done once, explicitly, by UpdateLocation after initialization.
            BeginUpdate();

            try
            {
                InitializeInternal(Handle, (int)ActualWidth, (int)ActualHeight);

                // A null or invalid location falls back to My Computer, so the first navigation
                // always has a usable target.
                if (Location == null || Location.IsInvalid)
                {
                    Location = new ItemIdList(ShellFolder.MyComputer);
                }

                var mode = this.View;

                // Read before navigating so the requested size is reapplied after UpdateLocation,
                // which changes the folder.
                int thumbnailSize = ThumbnailSize;

                UpdateLocation();

                // Auto leaves the view mode to the shell; Thumbnail passes the captured size, and
                // every other mode goes through SetViewMode(-1).
                if (mode != FolderViewMode.Auto)
                {
                    if (mode == FolderViewMode.Thumbnail)
                        m_Explorer.SetViewMode(mode, thumbnailSize);
                    else
                        m_Explorer.SetViewMode(-1);
                }
            }
            finally
            {
                // Runs even if initialization throws, keeping the update counter balanced so later
                // property changes are not ignored.
                EndUpdate();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Begins the control update.
        /// </summary>
        public void BeginUpdate()
        {
            // Interlocked keeps the counter correct if blocks are opened from more than one
            // thread; blocks may nest, e.g. two BeginUpdate calls need two EndUpdate calls before
            // IsUpdating turns false.
            Interlocked.Increment(ref m_IntegerLocker);
        }

        /// <summary>
        /// Ends the control update.
        /// </summary>
        public void EndUpdate()
        {
            // Each call must pair with an earlier BeginUpdate; an extra call drives the counter
            // below zero, and IsUpdating then stays false until enough BeginUpdate calls bring it
            // back above zero.
            Interlocked.Decrement(ref m_IntegerLocker);
        }

        /// <summary>
        /// True while at least one update block is open; OnPropertyChanged and FullRefresh use it
        /// to skip work during updates.
        /// </summary>
        public bool IsUpdating()
        {
            return m_IntegerLocker > 0;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the current version of ShellBrowser Components.
        /// </summary>
        [Description("The current version of ShellBrowser Components WPF.")]
        [Category("ShellBrowser")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Version { get { return ShellUtilities.GetVersionDescriptor(this); } }

        /// <summary>
        /// Gets or sets the current location.
        /// </summary>
        [Description("Gets or sets the current location.")]
        [Category("ShellBrowser")]
        [Browsable(true)]
        [TypeConverter(typeof(ItemIdListConverter))]
        public ItemIdList Location
        {
            get
            {
                return (ItemIdList)GetValue(LocationProperty);
            }
            set
            {
                SetValue(LocationProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the full pathname of the file/shell item to be displayed. 
        /// </summary>
        [Description("Gets or sets the full pathname of the file/shell item to be displayed.")]
        [Category("ShellBrowser")]
        [Browsable(false)]
        public string Path
        {
            get
            {
                // Returns an empty string when there is no location, otherwise the location's
                // display path.
                return Location == null ? string.Empty : Location.DisplayPath;
            }
            set
            {
                // Parses the text into an ItemIdList and assigns it to Location, so a path change
                // triggers the same navigation as setting Location directly.
                Location = ItemIdList.Parse(value);
            }
        }

        /// <summary>
        /// Gets or sets the special folder to be displayed.
        /// </summary>
        [Description("Gets or sets the special folder to be displayed.")]
        [Category("ShellBrowser")]
        [Browsable(false)]
        public ShellFolder SpecialFolder
        {
            get
            {
                // A null location reports Undefined rather than throwing.
                if (Location == null)
                    return ShellFolder.Undefined;
                else
                    return Location.SpecialFolder;
            }
            set
            {
                // Foreign, unknown and undefined values are ignored, leaving Location unchanged;
                // any other special folder becomes a new ItemIdList and navigates through
                // Location.
                if (value != ShellFolder.ForaignFolder &&
                    value != ShellFolder.Unknown &&
                    value != ShellFolder.Undefined)
                {
                    Location = new ItemIdList(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the size of the
        /// icons that is applied when ViewMode is set to FolderViewMode.Thumbnail
        /// </summary>
        [Category("ShellBrowser")]
        [Description("Gets or sets the size of the icons that is applied when ViewMode is set to FolderViewMode.Thumbnail")]
        public int ThumbnailSize
        {
            get
            {
                // Stored on the host; it is applied only when the view mode is set to Thumbnail,
                // in the Loaded handler or in FullRefresh through UpdateViewMode.
                return m_Explorer.ThumbnailSize;
            }
            set
            {
                m_Explorer.ThumbnailSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the panes that are/should be visible.
        /// </summary>
        [Category("ShellBrowser")]
        [Description("Gets or sets the panes that are/should be visible.")]
        [DefaultValue(ExplorerPane.Default)]
        public ExplorerPane VisiblePanes
        {
            get
            {
                return m_Explorer.VisiblePanes;
            }
            set
            {
                // Forwards directly to the host; the host reports layout changes back through
                // IShellBrowser.SetPaneVisibility, which re-sizes the view.
                m_Explorer.VisiblePanes = value;
            }
        }


        /// <summary>
        /// Allows to set the different view modes of the <see cref="ExplorerBrowser"/> control.
        /// </summary>
        [Category("ShellBrowser")]
        [Description("Allows to set the different view modes of the ExplorerBrowser control.")]
        [DefaultValue(FolderViewMode.Auto)]
        public FolderViewMode View
        {
            // Also written back from IShellBrowser.ViewChanged inside an update block, so a user
            // change of view mode in the shell updates this property without being pushed to the
            // host again.
            get
            {
                return (FolderViewMode)GetValue(ViewProperty);
            }
            set
            {
                SetValue(ViewProperty, value);
            }
        }

        /// <summary>
        /// Gets the View-Columns for the currently selected ViewMode, if any.
        /// </summary>
        /// <value>The columns.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ShellViewColumns Columns
        {
            get
            {
                // Reads the host's column set for the current view mode.
                return m_Explorer.Columns;
            }
        }


        /// <summary>
        /// Gets all potential columns for this browser instance
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ShellViewColumns AllColumns
        {
            get
            {
                // Unlike Columns, this is every column the host can offer for this browser, not
                // just the ones of the current view mode.
                return m_Explorer.AllColumns;
            }
        }


        /// <summary>
        /// A ShellItemFilter specifying filter criteria for the control.
        /// </summary>
        [Category("ShellBrowser")]
        [Description("A ShellItemFilter specifying filter criteria for the control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ShellItemFilter ContentFilter
        {
            get
            {
                return m_Explorer.ContentFilter;
            }
            set
            {
                m_Explorer.ContentFilter = value;
            }
        }

        /// <summary>
        /// Collection of items contained in the <see cref="ExplorerBrowser"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Collection of items contained in the ExplorerBrowser.")]
        public SystemShellListItemCollection<BaseShellItem> Items
        {
            get
            {
                // Live collection owned by the host; its indexes are the ones IndexOf, SelectItem,
                // CheckItem and EnsureVisible use.
                return m_Explorer.Items;
            }
        }

        /// <summary>
        /// Collection of items that are selected in the <see cref="ExplorerBrowser"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Collection of items that are selected in the ExplorerBrowser.")]
        public SystemShellListItemCollection<BaseShellItem> SelectedItems
        {
            get
            {
                // InvokeCommandOnSelected decides its target from the count of this collection.
                return m_Explorer.SelectedItems;
            }
        }

        /// <summary>
        /// Gets the checked items. Same as selected items.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Description("Gets the checked items. Same as selected items.")]
        public SystemShellListItemCollection<BaseShellItem> CheckedItems
        {
            get
            {
                // Per the summary this matches the selected items; the value comes from the host.
                return m_Explorer.CheckedItems;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control displays checkboxes
        /// </summary>
        [Category("ShellBrowser")]
        [Description(" Gets or sets a value indicating whether the control displays checkboxes")]
        [Browsable(false)]
        public bool AutoCheckSelect
        {
            get
            {
                // When true, IShellBrowser.DefaultAction runs the default command on the selection
                // and cancels the shell's own default action.
                return m_Explorer.AutoCheckSelect;
            }
            set
            {
                m_Explorer.AutoCheckSelect = value;
            }
        }

        /// <summary>
        /// Gets or sets a value defining the current <b>CheckMode</b>.
        /// NOTE: <see cref="Cysaren.Shell.Controls.CheckMode.Checkboxes"/> is not supported as it causes strange effects in conjuction with small icons view.
        /// Therefore <see cref="Cysaren.Shell.Controls.CheckMode.AutoSelect"/> will be used instead.
        /// </summary>
        [Category("ShellBrowser")]
        [Description("Gets or sets a value defining the current CheckMode. NOTE: CheckMode.Checkboxes is not supported as it causes strange effects in conjuction with small icons view. Therefore CheckMode.AutoSelect will be used instead.")]
        [DefaultValue(CheckMode.None)]
        public CheckMode CheckMode
        {
            get
            {
                return m_Explorer.CheckMode;
            }
            set
            {
                // Checkboxes is stored as AutoSelect, so reading CheckMode after setting
                // Checkboxes returns AutoSelect.
                if (value == CheckMode.Checkboxes)
                    m_Explorer.CheckMode = CheckMode.AutoSelect;
                else
                    m_Explorer.CheckMode = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if column headers should be shown.
        /// </summary>
        [Category("ShellBrowser")]
        [Description("Gets or sets a value indicating if column headers should be shown.")]
        [DefaultValue(ExplorerShowHeader.Auto)]
        public ExplorerShowHeader ShowHeader
        {
            get
            {
                return m_Explorer.ShowHeader;
            }
            set
            {
                m_Explorer.ShowHeader = value;
            }
        }

        /// <summary>
        /// Gets or sets the FolderFlags that specify how the ListView 
        /// displays its content.
        /// </summary>
        [Category("ShellBrowser")]
        [Description("Gets or sets the FolderFlags that specify how the ListView displays its content.")]
        [DefaultValue(FolderFlags.NoHeaderInAllViews)]
        public FolderFlags ViewFolderFlags
        { 
            get
            {
                return m_Explorer.ViewFolderFlags;
            }
            set
            {
                // The flags are written first and then the view is reset with SetViewMode(-1), the
                // same call the Loaded handler uses for non-thumbnail modes.
                m_Explorer.ViewFolderFlags = value;

                m_Explorer.SetViewMode(-1);
            }
        }

        public IShellControlConnector ShellControlConnector 
        {
            get
            {
                return m_ShellControlConnector;
            }
            set
            {
                // The old connector is told to forget this control before the new one registers
                // it; assigning the same connector again deregisters and re-registers it.
                if(m_ShellControlConnector != null)
                    m_ShellControlConnector.DeregisterShellControl(this);

                m_ShellControlConnector = value;

                if (m_ShellControlConnector != null)
                    m_ShellControlConnector.RegisterShellControl(this);
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// This event occurs if a <see cref="BaseShellItem"/> is to be added to the list.
        /// If the <see cref="AddBaseItemEventArgs.CanAdd"/> property of the event args is set to false in an event handler, 
        /// the item will not be added to the listview.
        /// </summary>
        [Category("ShellBrowser")]
        [Description("This event occurs if a ListItem is to be added to the list. If the CanAdd " +
        "property of the event args is set to false in an event handler, " +
        "the item will not be added to the listview.")]
        public event EventHandler<AddBaseItemEventArgs> AddItem 
        {
          // Backing delegate is passed to the host in InitializeInternal; delegates are immutable,
          // so handlers added after that point are not in the passed value until
          // InitializeInternal runs again in FullRefresh.
          add { m_AddItem += value; }
          remove { m_AddItem -= value; }
        }
        
        /// <summary>
        /// This event occurs, if a selection changed in the listview
        /// </summary>
        [Category("ShellBrowser")]
        [Description("This event occurs, if a selection changed in the listview")]
        public event EventHandler SelectionChanged
        {
            // Raised from HookedNativeEvents_SelectionChanged when the host reports a selection
            // change through IShellBrowser.StateChanged.
            add { m_SelectionChanged += value; }
            remove { m_SelectionChanged -= value; }
        }

        /// <summary>
        /// This event occurs right before the <see cref="FullRefresh"/> method
        /// is called.
        /// </summary>
        [Category("ShellBrowser")]
        [Description("This event occurs right before the FullRefresh method is called.")]
        public event EventHandler BeforeFullRefresh
        {
            // Raised by OnBeforeFullRefresh inside FullRefresh, after the re-entrance and loaded
            // checks pass and before the host is torn down.
            add { m_BeforeFullRefresh += value; }
            remove { m_BeforeFullRefresh -= value; }
        }

        /// <summary>
        /// This event happens on view changes of the control.
        /// </summary>
        [Category("ShellBrowser")]
        [Description("This event happens on view changes of the control.")]
        public event EventHandler ViewChanged
        {
            // Raised from IShellBrowser.ViewChanged after View has been updated from the host.
            add { m_ViewChanged += value; }
            remove { m_ViewChanged -= value; }
        }

        /// <summary>
        /// Occurs when navigating to a folder has been completed successfully.
        /// </summary>
        [Category("ShellBrowser")]
        [Description("Occurs when navigating to a folder has been completed successfully.")]
        public event EventHandler NavigationComplete
        {
            // Raised from IShellBrowser.NavigationCompleted after Location and any connected
            // controls have been updated.
            add { m_NavigationComplete += value; }
            remove { m_NavigationComplete -= value; }
        }

        /// <summary>
        /// Occurs when navigating to a folder has failed.
        /// </summary>
        [Category("ShellBrowser")]
        [Description("Occurs when navigating to a folder has failed.")]
        public event EventHandler NavigationFailed
        {
            // Like AddItem, the backing delegate is handed to the host in InitializeInternal
            // rather than raised from this class.
            add { m_NavigationFailed += value; }
            remove { m_NavigationFailed -= value; }
        }

        /// <summary>
        /// Occurs before navigating to a folder. The operation can be canceled using the <see cref="FolderChangingEventArgs.Cancel"/>
        /// property of the passed EventArgs. 
        /// </summary>
        [Category("ShellBrowser")]
        [Description("Occurs before navigating to a folder. The operation can be canceled using the Cancel property of the passed EventArgs. ")]
        public event EventHandler<FolderChangingEventArgs> NavigationPending
        {
            // Handed to the host in InitializeInternal; the cancel decision is made by the host
            // using FolderChangingEventArgs.Cancel.
            add { m_NavigationPending += value; }
            remove { m_NavigationPending -= value; }
        }

        /// <summary>
        /// This event occurs when the user triggers the default command, e.g. double clicked
        /// on an item.
        /// </summary>
        [Category("ShellBrowser")]
        [Description("This event occurs when the user triggers the default command, e.g. double clicked on an item.")]
        public event EventHandler<CancelEventArgs> DefaultAction
        {
            // Raised from IShellBrowser.DefaultAction before the AutoCheckSelect handling, so
            // handlers run even when that handling then cancels the action.
            add { m_DefaultAction += value; }
            remove { m_DefaultAction -= value; }
        }

        #endregion

        #region Framework Overrides

        /// <summary>
        /// Single dispatch point for the dependency properties this control reacts to; the base
        /// call comes first so WPF's own handling of the change is done before the host is touched.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs args)
        {
            base.OnPropertyChanged(args);

            // Navigation happens only outside update blocks, for a non-null value and only when it
            // differs from the old one by CompareTo; writes from NavigationCompleted or Loaded
            // therefore do not re-browse.
            if (args.Property == LocationProperty && !IsUpdating() && Location != null && Location.CompareTo((ItemIdList)args.OldValue) != 0)
            {
                UpdateLocation();
            }
            else if ((args.Property == FrameworkElement.ActualHeightProperty) || (args.Property == FrameworkElement.ActualWidthProperty))
            {
                // Resizes the native view to the new layout size; UpdateBounds itself does nothing
                // until the view exists.
                UpdateBounds();
            }
            else if (args.Property == ViewProperty)
            {
                // A View written by IShellBrowser.ViewChanged or during Loaded is inside an update
                // block and is not sent back to the host.
                if (IsUpdating()==false)
                {
                    m_Explorer.SetViewMode(View);
                }
            }
        }

        /// <summary>
        /// Occurs before the ExplorerBrowser is refreshed. Stubbed as a virtual function.
        /// </summary>
        protected virtual void OnBeforeFullRefresh()
        {
            // Virtual so derived classes can add work before a refresh; the base version only
            // raises BeforeFullRefresh when it has subscribers.
            if (m_BeforeFullRefresh != null)
                m_BeforeFullRefresh(this, new EventArgs());
        }

        /// <summary>
        /// Raised with the args the host passed, so a handler's Cancel setting reaches the host.
        /// </summary>
        void OnDefaultAction(CancelEventArgs args)
        {
            if (m_DefaultAction != null)
                m_DefaultAction(this, args);
        }

        /// <summary>
        /// The shell view and message hook are released before the base class destroys the hosting
        /// window.
        /// </summary>
        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            FreeShellBrowser();
            base.DestroyWindowCore(hwnd);
        }

        #endregion

        #region Internal/Private Methods

        /// <summary>
        /// Does nothing before loading or while no shell view exists, e.g. during layout passes
        /// before Loaded or after FreeShellBrowser.
        /// </summary>
        private void UpdateBounds()
        {
            if (!IsLoaded || m_ShellView == null)
                return;

            // The rectangle starts at the host origin and uses the element's actual size converted
            // through ChangeGuard.ToPixels.
            RECT r = new RECT(0, 0, ChangeGuard.ToPixels((int)ActualWidth), ChangeGuard.ToPixels((int)ActualHeight));

            m_Explorer.SetRect(r);
        }

        /// <summary>
        /// Creates the native view and wires it up; callers must later pair it with
        /// FreeShellBrowser, as DestroyWindowCore and FullRefresh do, to undo the hooks.
        /// </summary>
        private void InitializeInternal(IntPtr parent, int width, int height)
        {
            RECT r = new RECT(0, 0, width, height);

            // The last argument is true only when ChangeGuard.IsWinVista reports false.
            m_Explorer.Initialize(
                                parent,
                                r,
                                !ChangeGuard.IsWinVista());

            // Registers this control as the IShellBrowser callback target, which routes selection,
            // navigation, view and default-action notifications into the explicit interface
            // members below.
            m_Explorer.SetShellBrowser(this);
            // Passes the event delegates as they stand now; FreeShellBrowser detaches using the
            // fields' values at that later time.
            m_Explorer.AttachNavigationFailed(m_NavigationFailed);
            m_Explorer.AttachNavigationPending(m_NavigationPending);
            m_Explorer.AttachAddItem(m_AddItem);
            // Any filter change triggers FullRefresh, which rebuilds the whole view.
            m_Explorer.ContentFilter.FilterChanged += OwningShellBrowser_FilterChanged;

            // Stored for navigation, accelerator translation and focus handling; non-null also
            // marks the view as ready for UpdateBounds, UpdateLocation and the Tab logic.
            m_ShellView = m_Explorer.GetShellView();

            // The hook sees every message on this thread's dispatcher, which is why the handler
            // filters on the target window.
            ComponentDispatcher.ThreadPreprocessMessage += ExplorerBrowser_PreProcessMessage;
        }

        /// <summary>
        /// Detaches the hosted shell browser and releases the shell view.
        /// </summary>
        private void FreeShellBrowser()
        {
            // Undoes each hook from InitializeInternal in turn, then releases the host; clearing
            // m_ShellView makes the guarded methods skip their work until the view is re-created.
            ComponentDispatcher.ThreadPreprocessMessage -= ExplorerBrowser_PreProcessMessage;

            m_Explorer.DetachNavigationFailed(m_NavigationFailed);
            m_Explorer.DetachNavigationPending(m_NavigationPending);
            m_Explorer.DetachAddItem(m_AddItem);
            m_Explorer.ContentFilter.FilterChanged -= OwningShellBrowser_FilterChanged;
            m_Explorer.Release();

            m_ShellView = null;
        }

        /// <summary>
        /// Turns Ctrl plus mouse wheel over the hosted shell browser window into a zoom step on the
        /// host.
        /// </summary>
        void ExplorerBrowser_PreProcessMessage(ref System.Windows.Interop.MSG msg, ref bool handled)
        {
            const int WM_MOUSEWHEEL = 0x020A;
            if (msg.message == WM_MOUSEWHEEL)
            {
                // Either Ctrl key counts, and only messages addressed to the host's ShellBrowser
                // window are taken, so wheel messages for other windows pass through.
                if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && m_Explorer.ShellBrowser == msg.hwnd)
                {
                    // The wheel delta is the high word of wParam read as a signed short, e.g.
                    // wParam 0x00780000 gives 120 and high word 0xFF88 gives -120.
                    short delta = (short)(((long)msg.wParam >> 16) & 0xFFFF);
                    m_Explorer.Zoom(delta);
                    // Marking the message handled keeps it from being dispatched further, so the
                    // view does not also scroll.
                    handled = true;
                }
            }
        }

        /// <summary>
        /// Attached to the host's content filter in InitializeInternal and removed in
        /// FreeShellBrowser.
        /// </summary>
        void OwningShellBrowser_FilterChanged(object sender, EventArgs e)
        {
            FullRefresh();
        }

        /// <summary>
        /// Navigates the shell view to the current location.
        /// </summary>
        private void UpdateLocation()
        {
            // Before loading or without a shell view the call is a no-op; Loaded and FullRefresh
            // call it again once the view exists.
            if (!IsLoaded || m_ShellView == null)
                return;

            ItemIdList pidl = Location;

            // A null or invalid location is skipped rather than passed to the native browse call.
            if (pidl == null || pidl.IsInvalid)
                return;

            // The host is told the location first, then the shell view is browsed to the raw ID
            // list pointer with flags 0.
            m_Explorer.SetLocation(pidl);
            m_ShellView.BrowseToIDList(pidl.GetPointer(), 0u);
        }

        /// <summary>
        /// Does nothing before WPF initialization of the element finishes.
        /// </summary>
        private void EnableEvents(bool enable)
        {
            if (!IsInitialized)
                return;

            m_Explorer.EnableEvents(enable);
        }

        /// <summary>
        /// Only acts once the control is loaded; FullRefresh passes the thumbnail size captured
        /// before the view was rebuilt.
        /// </summary>
        private void UpdateViewMode(int thumbnailSize)
        {
            if (!IsLoaded)
                return;

            m_Explorer.SetViewMode(thumbnailSize);
        }

        /// <summary>
        /// Tears down and rebuilds the native view, then re-navigates to Location and reapplies the
        /// thumbnail size.
        /// </summary>
        public virtual void FullRefresh()
        {
            // Returning while an update is open also stops re-entrance, e.g. a filter change
            // raised during a refresh does not start a second one.
            if (IsUpdating() == true)
                return;

            // The update block is opened before the loaded check, so the early return inside the
            // try still reaches EndUpdate.
            BeginUpdate();

            try
            {
                if (IsLoaded == false)
                    return;

                OnBeforeFullRefresh();

                EnableEvents(false);

                // Captured before FreeShellBrowser releases the host, so the value can be
                // reapplied by UpdateViewMode after re-initialization.
                int thumbnailSize = ThumbnailSize;

                FreeShellBrowser();

                InitializeInternal(Handle, (int)ActualWidth, (int)ActualHeight);

                UpdateLocation();

                UpdateViewMode(thumbnailSize);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Nesting depth of BeginUpdate and EndUpdate; zero means no update is in progress.
        /// </summary>
        private int m_IntegerLocker = 0;

        public void InvokeCommandOnSelected(ShellContextMenuCommand pCommand)
        {
            // Casts the context-menu command to ShellCommand and uses the overload below.
            InvokeCommandOnSelected((ShellCommand)pCommand);
        }

        /// <summary>
        /// Picks the command target from the selection count: zero selected with paste targets the
        /// current folder, one item is handled specially, and every other case targets all selected
        /// items together.
        /// </summary>
        public void InvokeCommandOnSelected(ShellCommand pCommand)
        {
            SystemShellListItemCollection<BaseShellItem> selected = SelectedItems;

            int iSelectedCount = selected.Count;

            // Pasting with nothing selected goes to the current folder, e.g. pasting into an empty
            // folder view.
            if (iSelectedCount == 0 && ShellCommand.IsPaste(pCommand))
            {
                ShellContextMenuProvider provider = new ShellContextMenuProvider(Location);
                provider.ExecuteCommand(pCommand);

                return;
            }

            if (iSelectedCount == 1)
            {
                ItemIdList pidl = selected[0].AbsoluteItemIdList;
                ItemIdList linkTarget;
                
                // Commands other than open or default run directly on the single item.
                if ((ShellCommand.IsOpen(pCommand) || ShellCommand.IsDefault(pCommand)) == false)
                {
                    ShellContextMenuProvider provider = new ShellContextMenuProvider(pidl);
                    provider.ExecuteCommand(pCommand);

                    return;
                }

                // For open or default on a link, a valid folder target is navigated to inside this
                // view instead of being opened.
                if (pidl != null && 
                    (linkTarget = pidl.LinkTarget) != null &&
                     !linkTarget.IsInvalid && linkTarget.IsFolder)
                {
                    Location = linkTarget;
                    return;
                }

                // Opening a folder also navigates this view by setting Location, which triggers
                // UpdateLocation through OnPropertyChanged.
                if (pidl.IsFolder)
                {
                    Location = pidl;
                    return;
                }

                // Open or default on a non-folder item runs the command on the item itself.
                ShellContextMenuProvider provider2 = new ShellContextMenuProvider(pidl);
                provider2.ExecuteCommand(pCommand);

                return;
            }

            // Reached for two or more selected items, or for zero selected items with a command
            // other than paste, in which case the collection stays empty.
            CysarenItemIdListCollection ppidl = new CysarenItemIdListCollection(false);

            foreach (BaseShellItem item in selected)
            {
                ppidl.Add(item.AbsoluteItemIdList);
            }

            ShellContextMenuProvider provider3 = new ShellContextMenuProvider(ppidl);
            provider3.ExecuteCommand(pCommand);
        }

        public void InvokeCommandOnFolder(ShellContextMenuCommand pCommand)
        {
            // Enum.GetName gives the member's name as a string, which is then cast to
            // ShellCommand; an undefined value yields null from GetName.
            InvokeCommandOnFolder((ShellCommand)Enum.GetName(typeof(ShellContextMenuCommand), pCommand));
        }

        public void InvokeCommandOnFolder(ShellCommand pCommand)
        {
            // Runs the command against the current Location rather than the selection.
            ShellContextMenuProvider provider = new ShellContextMenuProvider(Location);
            provider.ExecuteCommand(pCommand);
        }

        public int IndexOf(ItemIdList pItemIdList)
        {
            // The host searches the Items collection, so the result indexes Items.
            return m_Explorer.IndexOf(pItemIdList, Items);
        }

        public void SelectItem(int pIndex, bool pAdd = true)
        {
            // The index refers to Items; pAdd defaults to true, and the host uses it when
            // selecting.
            m_Explorer.SelectItem(m_Explorer.ListViewHandle, Items, pIndex, pAdd);
        }

        public void CheckItem(int pIndex)
        {
            m_Explorer.CheckItem(m_Explorer.ListViewHandle, Items, pIndex);
        }

        public void EnsureVisible(int pIndex)
        {
            m_Explorer.EnsureVisible(m_Explorer.ListViewHandle, Items, pIndex);
        }

        public void DeselectAll()
        {
            m_Explorer.DeselectAll(m_Explorer.ListViewHandle);
        }

        #endregion

        #region Hooked Native Controls Events

        /// <summary>
        /// Raised only on the selection-change notification; other state changes are ignored by
        /// IShellBrowser.StateChanged.
        /// </summary>
        void HookedNativeEvents_SelectionChanged()
        {
            if (m_SelectionChanged != null)
                m_SelectionChanged(this, new EventArgs());
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Routes key messages: Tab moves focus between the host's windows, keys aimed at the
        /// focused host window are re-sent to it, and the rest go to the shell view's accelerator
        /// translation.
        /// </summary>
        protected override bool TranslateAcceleratorCore(ref System.Windows.Interop.MSG msg, System.Windows.Input.ModifierKeys modifiers)
        {
            int result;

            try
            {
                Key key = KeyInterop.KeyFromVirtualKey((int)msg.wParam);

                // Right after TabIntoCore the flag is set, and the first Tab is consumed without
                // moving focus; otherwise HandleTabKeyDown moves forward or, with Shift, backward.
                if (key == Key.Tab)
                {
                    if (!m_IsTranslating)
                        return HandleTabKeyDown((modifiers & ModifierKeys.Shift) != ModifierKeys.Shift);

                    return true;
                }

                // When the host window has focus, keys other than Ctrl+A are re-sent to it and
                // counted as handled; Ctrl+A falls to the shell view's translation.
                if (m_Explorer.Handle != IntPtr.Zero &&
                    Interop2.NativeMethods.GetFocus() == m_Explorer.Handle &&
                    !(modifiers == ModifierKeys.Control && key == Key.A))
                {
                    Interop2.NativeMethods.SendMessage(m_Explorer.Handle, msg.message, msg.wParam, msg.lParam);
                    result = 0;
                }
                else
                {
                    result = ((IShellInPlaceObject)m_ShellView).TranslateAcceleratorIO(ref msg);
                }
            }
            finally
            {
                // Cleared on every path, including the Tab returns, so only one Tab after a tab-in
                // is consumed.
                m_IsTranslating = false;
            }

            // A zero result counts as handled; any other value lets the base WPF handling process
            // the key.
            if (result != 0)
                return base.TranslateAcceleratorCore(ref msg, modifiers);

            return true;
        }

        /// <summary>
        /// Moves focus within the two-entry order of host window then shell browser window, e.g.
        /// forward from the host window focuses the shell browser, while forward from the shell
        /// browser gives index 2 and returns false.
        /// </summary>
        private bool HandleTabKeyDown(bool forward)
        {
            // Without a shell view there is nothing to move to, so false lets WPF move focus on.
            if (m_ShellView == null)
                return false;

            IntPtr hwndFocused = Interop2.NativeMethods.GetFocus();

            if (hwndFocused == IntPtr.Zero)
                return false;

            IntPtr[] hwndArray = new IntPtr[] { m_Explorer.Handle, m_Explorer.ShellBrowser };
            int focusIndex = Array.IndexOf(hwndArray, hwndFocused);

            // Focus outside both windows leaves Tab to WPF.
            if (focusIndex < 0)
                return false;

            if (forward)
            {
                focusIndex++;
            }
            else
            {
                focusIndex--;
            }

            // Stepping past either end returns false, which lets WPF move focus out of the
            // control.
            if ((focusIndex >= 0) && (focusIndex <= (hwndArray.Length - 1)))
            {
                IntPtr hWnd = hwndArray[focusIndex];

                // The target must belong to the host before it receives focus; otherwise the Tab
                // is left to WPF.
                if (m_Explorer.IsOwnWindow(hWnd))
                {
                    Interop2.NativeMethods.SetFocus(hWnd);
                    return true;
                }
                return false;
            }

            return false;
        }

        /// <summary>
        /// Places focus when WPF tabs into the control and sets the flag that makes
        /// TranslateAcceleratorCore consume the next Tab.
        /// </summary>
        protected override bool TabIntoCore(TraversalRequest request)
        {
            // Before the shell view exists, tabbing in falls back to the base behaviour.
            if (m_ShellView == null)
                return base.TabIntoCore(request);

            m_IsTranslating = true;

            // Tabbing in from the start lands on the host window when the Organize pane is
            // visible; every other case focuses the shell browser window.
            if (request.FocusNavigationDirection == FocusNavigationDirection.First &&
                m_Explorer.IsPaneVisible(ExplorerPane.Organize))
            {
                Interop2.NativeMethods.SetFocus(m_Explorer.Handle);
                return true;
            }

            Interop2.NativeMethods.SetFocus(m_Explorer.ShellBrowser);
            return true;
        }
        #endregion

        #region IExplorerPane Implementation

        /// <summary>
        /// Only selection changes are forwarded; other change kinds are ignored.
        /// </summary>
        void IShellBrowser.StateChanged(ShellBrowserChange pChange)
        {
            if (pChange == ShellBrowserChange.SelectionChanged)
                HookedNativeEvents_SelectionChanged();
        }

        /// <summary>
        /// Called by the host after a navigation finishes; the update block stops the Location
        /// write below from browsing again through OnPropertyChanged.
        /// </summary>
        void IShellBrowser.NavigationCompleted(ItemIdList pItemIdList)
        {
            this.BeginUpdate();

            try
            {
                // set this location
                Location = pItemIdList;

                // switch other explorer view to this dir
                if (m_ShellControlConnector != null)
                {
                    // Passes the new location to the connector so linked controls can follow this
                    // one.
                    m_ShellControlConnector.PathChanged(this, Location);
                }

                // instruct window that navigation has been completed
                if (m_NavigationComplete != null)
                    m_NavigationComplete(this, new EventArgs());
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// The update block keeps the View write from being pushed back to the host by
        /// OnPropertyChanged.
        /// </summary>
        void IShellBrowser.ViewChanged()
        {
            this.BeginUpdate();

            try
            {
                View = m_Explorer.View;

                if (m_ViewChanged != null)
                    m_ViewChanged(this, EventArgs.Empty);
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Subscribers to DefaultAction run first; with AutoCheckSelect on, the default command is
        /// then run on the selection and Cancel is forced to true, overriding whatever a handler
        /// set.
        /// </summary>
        void IShellBrowser.DefaultAction(CancelEventArgs pArgs)
        {
            OnDefaultAction(pArgs);

            if (AutoCheckSelect == true)
            {
                InvokeCommandOnSelected(ShellCommand.Default);
                pArgs.Cancel = true;
            }
        }

        /// <summary>
        /// Pane changes alter the layout, so the view is re-sized to the control's current size.
        /// </summary>
        void IShellBrowser.SetPaneVisibility()
        {
            UpdateBounds();
        }
        
        /// <summary>
        /// Called by the connector when a linked control changes folder; the Location write
        /// navigates this view unless an update block is open.
        /// </summary>
        void IShellControlConnectorTarget.FolderChanged(ItemIdList p_ItemIdList)
        {
            Location = p_ItemIdList;
        }

        /// <summary>
        /// Selected-file changes from the connector are accepted and not acted on.
        /// </summary>
        void IShellControlConnectorTarget.SelectedFileChange(ItemIdList p_ItemIdList)
        { }

        #endregion

        #region Data Members

        /// <summary>
        /// Created in the constructor and kept for the control's lifetime; FreeShellBrowser
        /// releases its native resources, and InitializeInternal sets them up again on the same
        /// object.
        /// </summary>
        private ShellHost m_Explorer;

        /// <summary>
        /// Null before InitializeInternal and after FreeShellBrowser; methods that use it check it
        /// first, except the accelerator translation cast.
        /// </summary>
        private IShellView m_ShellView;

        /// <summary>
        /// Kept so the setter can deregister this control from the previous connector before
        /// switching.
        /// </summary>
        private IShellControlConnector m_ShellControlConnector;

        /// <summary>
        /// Set by TabIntoCore and cleared on each pass through TranslateAcceleratorCore.
        /// </summary>
        private bool m_IsTranslating;

        /// <summary>
        /// Backing delegates for the custom event accessors; AddItem, NavigationPending and
        /// NavigationFailed are handed to the host, the rest are raised from this class.
        /// </summary>
        private EventHandler<AddBaseItemEventArgs> m_AddItem;
        private EventHandler m_SelectionChanged;
        private EventHandler m_BeforeFullRefresh;
        private EventHandler m_ViewChanged;
        private EventHandler m_NavigationComplete;
        private EventHandler<FolderChangingEventArgs> m_NavigationPending;
        private EventHandler m_NavigationFailed;
        private EventHandler<CancelEventArgs> m_DefaultAction;

        #endregion
    }
}
