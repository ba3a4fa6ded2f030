using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Controls;
using System.Drawing;
using Cysaren.Shell;

namespace Cysaren.Shell.WPF.Controls.Winforms
{
    /// <summary>
    /// A ShellListView control
    /// </summary>
    /// <remarks>
    /// <para>The ShellListView control is a Windows Forms component for WPF. The ShellListView class provides an
    /// enhanced version of the standard ListView control, with all the features of the Windows
    /// Explorer, including:</para>
    /// <list type="bullet">
    ///	<item>Folder tracking</item>
    ///	<item>Column sorting by clicking the header</item>
    /// <item>Drag-and-drop support including files and folders</item>
    /// <item>Built-in display of shell context menus</item>
    ///	<item>Built-in display of shell context informational ToolTips</item>
    /// <item>Column selection from a context menu</item>
    /// </list>
    /// <para>As with the ListView control, the ShellListView control can display items as icons
    /// or in a detailed list. When displaying the detailed view it will always fill the available
    /// width, expand it, if the sum of the column widths becomes to large or it will shrink if there is
    /// too much space. When the Details property is true, all available properties are displayed
    /// as columns. Also, a context menu at the column header allows you to remove the least
    /// important columns. If the Details property is set to false, a detailed view is shown only
    /// when the mouse hovers over an item. Additionally, the control dynamically sends tooltip
    /// notifications as the pointer passes over the items.</para>
    /// <para>The ShellListView control monitors the ContextMenu property and displays its value as a
    /// shell context menu in addition, if ShellContextMenu is true.</para>
    /// <para>The ShellListView control also automatically receives and sends drag-and-drop
    /// operations to other controls through its drag-and-drop event handlers, as with the ListView
    /// control. To send drag-and-drop messages to other controls, set the AllowDrag property to
    /// true.</para>
    /// <para>Many properties in the ShellListView control are similar or identical to properties in the
    /// ListView control. Public properties that have been added or changed in the ShellListView
    /// control include:
    ///	<list type="bullet">
    ///	<item>AllowDrag</item>
    ///	<item>AutomaticRefresh</item>
    ///	<item>CheckBoxes</item>
    ///	<item>Columns</item>
    ///	<item>Filter</item>
    ///	<item>Path</item>
    ///	<item>ShellContextMenu</item>
    ///	<item>ShellControlConnector</item>
    ///	<item>ShowFiles</item>
    ///	<item>ShowInfoToolTips</item>
    ///	<item>SpecialFolder</item>
    ///	<item>ThumbnailSize</item>
    ///	<item>UseSystemStyles</item>
    ///	<item>ViewState</item>
    /// </list></para>
    /// </remarks>
    [ToolboxBitmap(typeof(ShellListView))]
    [DesignTimeVisible(true)]
    public class ShellListView : CysarenWindowsFormsHost
    {
        #region Fields
        #region DependencyProperty Fields
        public static readonly DependencyProperty ViewStateProperty;
        public static readonly DependencyProperty FolderIdListProperty;
        #endregion
        #region RoutedEvent Fields
        public static readonly RoutedEvent SelectionChangedEvent;
        #endregion
        #region Other Fields
        /// <summary>
        /// The hosted Windows Forms list that every setting and event of this class is passed
        /// through to; it is created once in the constructor and never replaced.
        /// </summary>
        private Cysaren.Shell.ShellListView m_wndShellListView;
        /// <summary>
        /// Reused buffer for SelectedItemIdLists; each read clears and refills it, so callers get
        /// the same instance back every time.
        /// </summary>
        private CysarenItemIdListCollection m_itemIdLists;
        private System.Windows.Controls.ContextMenu m_backgroundContextMenu;
        private System.Windows.Controls.ContextMenu m_headerContextMenu;
        #endregion
        #endregion

        #region Static Constructor
        /// <summary>
        /// Registers the dependency properties and the routed event once per type. AllowDrop is
        /// overridden to default to true, and AfterInit copies it to the hosted list.
        /// </summary>
        static ShellListView()
        {
            //
            // Register Dependency Properties
            //
            ViewStateProperty = DependencyProperty.Register("ViewState",
                typeof(ViewState), typeof(ShellListView),
                new PropertyMetadata(ViewState.Details));
            // The default is ItemIdList.EmptyIdList rather than null. Path and SpecialFolder still
            // handle null because a caller can set null explicitly.
            FolderIdListProperty = DependencyProperty.Register(
                "FolderIdList", typeof(ItemIdList), typeof(ShellListView),
                new PropertyMetadata(ItemIdList.EmptyIdList));

            //
            // Register Routed Events
            //
            SelectionChangedEvent = EventManager.RegisterRoutedEvent(
                "SelectionChanged",
                RoutingStrategy.Bubble,
                typeof(SelectionChangedEventHandler),
                typeof(ShellListView));

            //
            // Override Metadata
            //
            UIElement.AllowDropProperty.OverrideMetadata(typeof(ShellListView),
                new FrameworkPropertyMetadata(true));
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new ShellListView object.
        /// </summary>
        public ShellListView()
            : base()
        {
            // Turns on Windows Forms visual styles for the process before the hosted control is
            // created, so the control picks them up.
            System.Windows.Forms.Application.EnableVisualStyles();

            m_wndShellListView = new Cysaren.Shell.ShellListView();
            // WrappedControl has to be assigned before any property set below that might depend on
            // the base class knowing the wrapped control.
            WrappedControl = m_wndShellListView;

            // This goes through the setter below, which turns on both the info tooltips and the
            // item tooltips of the hosted list.
            ShowInfoToolTips = true;

            // Subscribed once for the lifetime of this object and never removed; the hosted list
            // does not outlive it.
            m_wndShellListView.ItemSelectionChanged +=
                new ListViewItemSelectionChangedEventHandler(ShellListView_ItemSelectionChanged);
            m_wndShellListView.PathChanged += new EventHandler(m_wndShellListView_PathChanged);

            m_itemIdLists = new CysarenItemIdListCollection();
            base.Child = m_wndShellListView;
            // The remaining setup is deferred to AfterInit, which runs once WPF has applied all
            // XAML-set properties, including ContextMenu, BackgroundContextMenu and FolderIdList.
            Initialized += new EventHandler(ShellListView_Initialized);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Mirrors navigation done inside the hosted list, for example a double-click into a
        /// folder, into the FolderIdList dependency property so WPF bindings see the new folder.
        /// Setting the property leads back to UpdateFolderIdList, which finds both sides equal and
        /// stops there.
        /// </summary>
        private void m_wndShellListView_PathChanged(object sender, EventArgs e)
        {
            FolderIdList = m_wndShellListView.FolderIdList;
        }

        /// <summary>
        /// Completes the initialization of the hosted control.
        /// </summary>
        protected override void AfterInit()
        {
            base.AfterInit();
            m_wndShellListView.AllowDrop = AllowDrop;

            // When a WPF context menu is present, the strip that the base class set on the wrapped
            // control stays on the hosted list, which is the wrapped control itself.
            System.Windows.Controls.ContextMenu cm = base.ContextMenu;
            if (cm != null)
            {
                m_wndShellListView.ContextMenuStrip = this.WrappedControl.ContextMenuStrip;
            }
            // BackgroundContextMenu and HeaderContextMenu are converted only here. Setting them
            // after initialization stores the WPF menu but does not reach the hosted list.
            if (BackgroundContextMenu != null)
            {
                m_wndShellListView.BackgroundContextMenu =
                    MenuConverter.ToContextMenuStrip(BackgroundContextMenu);
            }
            if (m_headerContextMenu != null)
            {
                m_wndShellListView.HeaderMenuStrip =
                    MenuConverter.ToContextMenuStrip(HeaderContextMenu);
            }

            // Applies the initial folder before EndInit, so the first fill, unless NoFillOnStartup
            // is set, uses the folder from XAML or a binding.
            UpdateFolderIdList();
            m_wndShellListView.EndInit();
        }

        private void ShellListView_Initialized(object sender, EventArgs e)
        {
            this.AfterInit();
        }
        #endregion

        #region Friend Properties

        /// <summary>
        /// Gets the internal control.
        /// </summary>
        [Browsable(false)]
        public Cysaren.Shell.ShellListView Control
        {
            get { return m_wndShellListView; }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the ShellControlConnector which keeps two shell controls in synchronisation.
        /// </summary>
        /// <value>The ShellControlConnector which keeps the control synchronized.</value>
        /// <remarks>Use this property to connect a ShellControlConnector component with this control,
        /// which is necessary for some functions e.g. displaying the contents of a folder.</remarks>
        [Description("Connects this control to a ShellControlConnector component, which allows to "
            + "synchronize several shell controls.")]
        [DefaultValue(null)]
        [Category("ShellBrowser")]
        [Browsable(false)]
        public ShellControlConnector ShellControlConnector
        {
            get { return m_wndShellListView.ShellControlConnector; }
            set { m_wndShellListView.ShellControlConnector = value; }
        }


        /// <summary>
        /// Gets or sets a value that determines whether visual styles of the explorer windows
        /// of Windows Vista are used.
        /// </summary>
        [Description("Use this property to turn on or off the usage of the system specific "
            + "design, i.e. enable Vista visual styles of the explorer components.")]
        [Category("ShellBrowser")]
        [DefaultValue(true)]
        public bool UseSystemStyles
        {
            get { return m_wndShellListView.UseSystemStyles; }
            set { m_wndShellListView.UseSystemStyles = value; }
        }

        /// <summary>
        /// Property that determines whether the default system font is set for the control.
        /// </summary>
        [Description("Set this property to true if you want the component to utilize the default "
            + "system font. It is also set to true if the UseSystemStyles property is set.")]
        [Category("ShellBrowser")]
        [DefaultValue(true)]
        public bool UseSystemFont
        {
            get { return m_wndShellListView.UseSystemFont; }
            set
            {
                m_wndShellListView.UseSystemFont = value;
            }
        }

        /// <summary>
        /// Deprecated. Gets or sets a value indicating whether the control should show the
        /// details of each item when in Details ViewState.
        /// </summary>
        [Description("Use this property to control whether the control should show the "
            + "details of each item when in Details ViewState.")]
        [Category("ShellBrowser")]
        [DefaultValue(true)]
        [Obsolete("Not supported")]
        public bool Details
        {
            get { return m_wndShellListView.Details; }
            set { m_wndShellListView.Details = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control shows only files.
        /// </summary>
        [Description("Use FileSystemOnly to specify, if only file system objects should be displayed.")]
        [Category("ShellBrowser")]
        [DefaultValue(false)]
        public bool FileSystemOnly
        {
            get { return m_wndShellListView.FileSystemOnly; }
            set { m_wndShellListView.FileSystemOnly = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the label text of the list items can be edited.
        /// </summary>
        /// <value>True if the labels can be edited otherwise false.</value>
        [Category("Behavior")]
        [Description("Gets or sets a value indicating whether the label text of the list items can be edited.")]
        [DefaultValue(true)]
        public bool LabelEdit
        {
            get { return m_wndShellListView.LabelEdit; }
            set { m_wndShellListView.LabelEdit = value; }
        }

        /// <summary>
        /// Gets or sets the filter of the displayed items.
        /// </summary>
        [Description("Allows you to filter objects by filename patterns.")]
        [Category("ShellBrowser")]
        public string Filter
        {
            get { return m_wndShellListView.Filter; }
            set { m_wndShellListView.Filter = value; }
        }

        /// <summary>
        /// Gets or sets the background context menu.
        /// </summary>
        /// <value>The background context menu.</value>
        /// <remarks>The ContextMenu that is displayed if no item of the ListView is under
        /// the cursor if the user clicks the right mouse button.</remarks>
        [Description("Gets or sets the ContextMenu that is displayed if no item of the listview" +
            " is under the cursor if the user clicks the right mouse button")]
        [Category("ShellBrowser")]
        [DefaultValue(null)]
        public System.Windows.Controls.ContextMenu BackgroundContextMenu
        {
            get { return m_backgroundContextMenu; }
            set { m_backgroundContextMenu = value; }
        }

        /// <summary>
        /// Gets or sets the header context menu.
        /// </summary>
        /// <value>The header context menu.</value>
        /// <remarks>The ContextMenu that is displayed if the user clicks the right
        /// mouse button and the cursor is hovering over the header bar.</remarks>
        [Browsable(false)]
        public System.Windows.Controls.ContextMenu HeaderContextMenu
        {
            get { return m_headerContextMenu; }
            set { m_headerContextMenu = value; }
        }

        /// <summary>
        /// Gets or sets the index of the column according to which sorting will be performed.
        /// </summary>
        /// <value>The column index.</value>
        /// <remarks>The column according to which the listed objects are sorted.
        /// If this is set to a negative value, sorting is disabled, this is useful
        /// to insert large amounts of items, e.g. during a search.</remarks>
        [Description("The column according to which the listed objects are sorted."
            + "If this is set to a negative value, sorting is disabled, this is useful "
            + "to insert large amounts of items, e.g. during a search.")]
        [DefaultValue(0)]
        [Category("ShellBrowser")]
        public int SortColumn
        {
            get { return m_wndShellListView.SortColumn; }
            set { m_wndShellListView.SortColumn = value; }
        }

        /// <summary>
        /// Gets or sets the type of sorting for the columns.
        /// </summary>
        /// <value>The specified sorting order.</value>
        [Description("Gets or sets the sort order for items in the control.")]
        public SortOrder Sorting
        {
            get { return m_wndShellListView.Sorting; }
            set { m_wndShellListView.Sorting = value; }
        }

        /// <summary>
        /// Gets or sets how items are displayed in the ShellListView control.
        /// </summary>
        /// <value><see cref="Cysaren.Shell.ViewState"/></value>
        [Category("ShellBrowser")]
        [Description("Gets or sets how items are displayed in the ShellListView control.")]
        [DefaultValue(ViewState.Details)]
        [Browsable(true)]
        public ViewState ViewState
        {
            get { return (ViewState)GetValue(ViewStateProperty); }
            set { SetValue(ViewStateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the copy mode.
        /// </summary>
        /// <value>
        /// The copy mode.
        /// </value>
        [Description("Copy mode allows you to control the behaviour when files or folders get dropped.")]
        [Category("ShellBrowser")]
        [DefaultValue(System.Windows.Forms.DragDropEffects.All)]
        public System.Windows.Forms.DragDropEffects CopyMode
        {
            get { return m_wndShellListView.CopyMode; }
            set { m_wndShellListView.CopyMode = value; }
        }

        /// <summary>
        /// Gets or sets the auto scroll delay, time in ms.
        /// </summary>
        /// <value>The auto scroll delay.</value>
        [Description("The delay in milliseconds after that the control scrolls automatically"
            + " during a drag and drop operation.")]
        [Category("ShellBrowser")]
        [DefaultValue(150)]
        public int AutoScrollDelay
        {
            get { return m_wndShellListView.AutoScrollDelay; }
            set { m_wndShellListView.AutoScrollDelay = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show hidden elements.
        /// </summary>
        /// <value><c>true</c> if hidden elements are to be shown; otherwise, <c>false</c>.</value>
        [Description("Is set to \'true\', hidden elements will be shown too")]
        [DefaultValue(true)]
        [Category("ShellBrowser")]
        public bool ShowHidden
        {
            get { return m_wndShellListView.ShowHidden; }
            set { m_wndShellListView.ShowHidden = value; }
        }

        /// <summary>
        /// Gets or sets a value determining whether network neighbourhood is to be shown.
        /// </summary>
        /// <remarks>
        /// If set to <see langword="false" />, the Network Neighbourhood will be hidden.
        /// </remarks>
        [Description("If set to \'false\', the Network Neighbourhood will be hidden")]
        [DefaultValue(true)]
        [Category("ShellBrowser")]
        public bool ShowNetHood
        {
            get { return m_wndShellListView.ShowNetHood; }
            set { m_wndShellListView.ShowNetHood = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether overlay icons should be shown
        /// next to icons..
        /// </summary>
        /// <remarks>
        /// This setting can improve the performance of this control if set to <see langword="false" />.
        /// </remarks>
        [Description("If set to \'false\', no overlay icons will be show, which improves" +
            " the performance of the control")]
        [DefaultValue(false)]
        [Category("ShellBrowser")]
        public bool ShowOverlayIcons
        {
            get { return m_wndShellListView.ShowOverlayIcons; }
            set { m_wndShellListView.ShowOverlayIcons = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the recycle bin should be shown.
        /// </summary>
        /// <value><c>true</c> the recycle bin is to be shown; otherwise, <c>false</c>.</value>
        [Description("If set to true, the recycly bin will be visible, otherwise hidden")]
        [DefaultValue(true)]
        [Category("ShellBrowser")]
        public bool ShowRecycleBin
        {
            get { return m_wndShellListView.ShowRecycleBin; }
            set { m_wndShellListView.ShowRecycleBin = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether files should be shown.
        /// </summary>
        /// <value><c>true</c> of files are to be shown; otherwise, <c>false</c>.</value>
        [Description("If set to true, files will be shown in the control")]
        [DefaultValue(false)]
        [Category("ShellBrowser")]
        public bool ShowFiles
        {
            get { return m_wndShellListView.ShowFiles; }
            set { m_wndShellListView.ShowFiles = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show folders.
        /// </summary>
        /// <value><c>true</c> if folders are to be shown; otherwise, <c>false</c>.</value>
        [Description("Allow folders in the control.")]
        [DefaultValue(true)]
        [Category("ShellBrowser")]
        public bool ShowFolders
        {
            get { return m_wndShellListView.ShowFolders; }
            set { m_wndShellListView.ShowFolders = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the parent folder, i.e. a '..' foled
        /// within the control.
        /// </summary>
        /// <value>
        /// <c>true</c> if parent folders should be shown; otherwise, <c>false</c>.
        /// </value>
        [Description("Use this property to show an additional folder \"..\" to navigate upwards")]
        [DefaultValue(false)]
        [Category("ShellBrowser")]
        public bool ShowParentFolder
        {
            get { return m_wndShellListView.ShowParentFolder; }
            set { m_wndShellListView.ShowParentFolder = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show informational ToolTips.
        /// </summary>
        /// <value>
        /// <c>true</c> if informational shell ToolTips are to be shown; otherwise, <c>false</c>.
        /// </value>
        [Category("ShellBrowser")]
        [Description("Whether to show the informational shell tooltips, the default is true")]
        [DefaultValue(true)]
        public bool ShowInfoToolTips
        {
            // The getter reports only ShowItemToolTips; the setter always assigns both flags
            // together, so they stay equal when set through this property.
            get { return this.Control.ShowItemToolTips; }
            set
            {
                this.Control.ShowInfoToolTips = this.Control.ShowItemToolTips
                    = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether slow ToolTips should be used.
        /// </summary>
        /// <value>
        /// <c>true</c> if slow shell ToolTips are shown; otherwise, <c>false</c>.
        /// </value>
        [Category("ShellBrowser")]
        [Description("If true, the slow tooltip that contains additional information like the " +
            "folder size is used. Setting this value to false increases the performance.")]
        [DefaultValue(false)]
        public bool UseSlowInfoTip
        {
            get { return m_wndShellListView.UseSlowInfoTip; }
            set { m_wndShellListView.UseSlowInfoTip = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether checkboxes should be displayed
        /// next to items.
        /// </summary>
        /// <remarks>
        /// Checkboxes will only work if a <see cref="ShellControlConnector"/> component has been assigned to
        /// the <see cref="ShellControlConnector"/> property of this component. If this is the case, the synchronize the
        /// selection of items within different shell controls, all controls must use the same
        /// connector.
        /// </remarks>
        [Description("Use this property to turn on or off the checkboxes for file and folder selection. " +
"The checkboxes will only work, if a ShellControlConnector has been assigned " +
"to the ShellControlConnector property of this component. It will automatically synchronize the " +
"selection state of the items in multiple shell controls linked together with this ShellControlConnector.")]
        [Category("ShellBrowser")]
        [DefaultValue(false)]
        public bool CheckBoxes
        {
            get { return m_wndShellListView.CheckBoxes; }
            set { m_wndShellListView.CheckBoxes = value; }
        }

        /// <summary>
        /// Gets or sets the size of the thumbnail images.
        /// </summary>
        /// <value>The size of the thumbnail.</value>
        [Description("Indicates the size (in pixels) of the thumbnail images.")]
        [Category("ShellBrowser")]
        public System.Drawing.Size ThumbnailSize
        {
            get { return m_wndShellListView.ThumbnailSize; }
            set { m_wndShellListView.ThumbnailSize = value; }
        }

        /// <summary>
        /// Gets or sets if the 'AutomaticRefresh' feature should be used.
        /// </summary>
        /// <value><c>true</c> if automatic refresh is to be used.</value>
        [Description("Enables the automatic refreshes of the control, e.g. when a file is" +
" added or deleted in the current directory.")]
        [Category("ShellBrowser")]
        [DefaultValue(true)]
        public bool AutomaticRefresh
        {
            get { return m_wndShellListView.AutomaticRefresh; }
            set { m_wndShellListView.AutomaticRefresh = value; }
        }

        /// <summary>
        /// Gets or sets if the user is allowed to drag elements to another app.
        /// </summary>
        /// <value><c>true</c> if dragging is to be permitted; otherwise, <c>false</c>.</value>
        [Description("Use this property to turn on or off drag support with the Windows Explorer.")]
        [Category("ShellBrowser")]
        [DefaultValue(true)]
        public bool AllowDrag
        {
            get { return m_wndShellListView.AllowDrag; }
            set { m_wndShellListView.AllowDrag = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether internal drag drop handling should be activated,
        /// i.e. automatically copy dropped files down from another program.
        /// </summary>
        /// <value><c>true</c> if internal drag & drop support is to be used; otherwise, <c>false</c>.</value>
        /// <remarks>Set this property to <see langword="true"/> if you want this control to handle
        /// dragging and dropping internally.</remarks>
        [Description("Activates/deactivates the internal drag drop handling of the component.")]
        [Category("ShellBrowser")]
        [DefaultValue(true)]
        public bool ShellDragDrop
        {
            get { return m_wndShellListView.ShellDragDrop; }
            set { m_wndShellListView.ShellDragDrop = value; }
        }

        /// <summary>
        /// Gets or sets whether the shell context menu should be displayed or not.
        /// </summary>
        /// <value><c>true</c> is the shell context menu is to be shown; otherwise, <c>false</c>.</value>
        [Description("Indicates whether the Windows ShellContextMenu should be shown or not.")]
        [Category("ShellBrowser")]
        [DefaultValue(true)]
        public bool ShellContextMenu
        {
            get { return m_wndShellListView.ShellContextMenu; }
            set { m_wndShellListView.ShellContextMenu = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the shell context menu is shown on top
        /// of a user de3fined context menu, if one is also provided.
        /// </summary>
        /// <value> <c>true</c> if shell context menu is shown on top of user defined context menu;
        /// otherwise, if <c>false</c>. </value>
        /// <remarks>
        /// If a popup menu is already assigned to the control and this
        /// property is <see langword="true"/>, the Windows Explorer context menu
        /// will be added on top, otherwise on bottom of the popup menu
        /// </remarks>
        [Description("If a popup menu is already assigned to the control and this property "
            +"is true, the Windows Explorer context menu will be added on top, "
            +"otherwise on bottom of the popup menu")]
        [Category("ShellBrowser")]
        [DefaultValue(false)]
        public bool ShowShellContextMenuOnTop
        {
            get { return m_wndShellListView.ShowShellContextMenuOnTop; }
            set { m_wndShellListView.ShowShellContextMenuOnTop = value; }
        }

        /// <summary>
        /// Gets or sets whether errors should be displayed in an error message box or not.
        /// </summary>
        /// <value><c>True</c> if error messages should be shown; otherwise, <c>false</c>.</value>
        [Description("If set to true, messages boxes will be shown to the user for errors that occured.")]
        [DefaultValue(false)]
        [Category("ShellBrowser")]
        public bool ShowErrorMessages
        {
            get { return m_wndShellListView.ShowErrorMessages; }
            set { m_wndShellListView.ShowErrorMessages = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the default context menu provided by Windows
        /// is activated.
        /// </summary>
        /// <value><c>true</c> if the context menu is to be used; otherwise, <c>false</c>.</value>
        /// <remarks>This does not influence user defined context menus, i.e. items that are set with
        /// the ContextMenu property.</remarks>
        [Description("If set to true, the context menu will be shown, if a right click event occurs.")]
        [DefaultValue(true)]
        [Category("ShellBrowser")]
        public bool ShowContextMenu
        {
            get { return m_wndShellListView.ShowContextMenu; }
            set { m_wndShellListView.ShowContextMenu = value; }
        }

        /// <summary>
        /// Property that determines whether a folder ShellTreeView automatically fills every time it is created.
        /// </summary>
        /// <value><c>true</c> if the folder is not to be filled after it is created; otherwise, <c>false</c>.</value>
        /// <remarks>
        /// If set to true, the control will not fill automatically after it was created.
        /// The FullRefresh method must be called explicitly Since filling shell control
        /// with the appropriate items is a costly operation, this property can be useful to
        /// prevent unnecessary refreshes of the control.
        /// </remarks>
        [Description("If set to true, the control will not fill automatically after it was created."
        + " The FullRefresh method must be called explicitly "
        + "Since filling shell control with the appropriate items is a costly operation, this property can be useful to "
        + "prevent unnecessary refreshes of the control.")]
        [Category("ShellBrowser")]
        [DefaultValue(false)]
        public virtual bool NoFillOnStartup
        {
            get { return m_wndShellListView.NoFillOnStartup; }
            set { m_wndShellListView.NoFillOnStartup = value; }
        }

        /// <summary>
        /// Gets or sets the index of the column to be resized automatically so that it fills
        /// the complete horizontal space in Details view.
        /// </summary>
        /// <value>The auto size column.</value>
        [Description("Adjust the size of the given column index so that it fills the remaining " +
                     "horizontal space.")]
        [Category("ShellBrowser")]
        [Browsable(true)]
        public int AutoSizeColumn
        {
            get { return m_wndShellListView.AutoSizeColumn; }
            set { m_wndShellListView.AutoSizeColumn = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether selected items are remain highlighted when the
        /// ListView control has lost the focus.
        /// </summary>
        /// <value><c>true</c> if selected items remain highlighted; otherwise, <c>false</c>.</value>
        [Description("Gets or sets a value indicating whether the selected item in the control " +
       "remains highlighted when the control loses focus.")]
        public bool HideSelection
        {
            get { return m_wndShellListView.HideSelection; }
            set { m_wndShellListView.HideSelection = value; }
        }

        /// <summary>
        /// Gets the columns for the ShellListView.
        /// </summary>
        /// <value>The columns.</value>
        [Browsable(false)]
        public ICysarenShellColumnCollection Columns
        {
            get { return m_wndShellListView.Columns; }
        }

        /// <summary>
        /// Contains a list of all selected paths.
        /// </summary>
        /// <value>The selected files.</value>
        /// <remarks>Call this property to get a list of the paths of all selected files.
        /// This list is updated only when the <see cref="CysarenBaseShellListView.SelectedIndexChanged"/> event
        /// occurs.</remarks>
        [Category("ShellBrowser")]
        [Description("Provides a list of all selected files.")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PathCollection SelectedFiles
        {
            // Read from the hosted list at each call; its documentation states that it is updated
            // when the selected index changes.
            get { return m_wndShellListView.SelectedFiles; }
        }

        /// <summary>
        /// Gets the collection of selected items in the ShellListView control.
        /// </summary>
        /// <value>The selected items.</value>
        public CysarenBaseShellListView.ShellListViewSelectedItemCollection<ShellListItem> SelectedItems
        {
            get { return m_wndShellListView.SelectedItems; }
        }

        /// <summary>
        /// Gets the indices of the selected items in the ShellListView control.
        /// </summary>
        /// <value>The selected indices.</value>
        public System.Windows.Forms.ListView.SelectedIndexCollection SelectedIndices
        {
            get { return m_wndShellListView.SelectedIndices; }
        }

        /// <summary>
        /// Gets the items contained in the control.
        /// </summary>
        /// <value>The items.</value>
        [Description("Returns a collection containing all ShellListItems in the ShellListView.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CysarenBaseShellListView.ShellListViewItemCollection<ShellListItem> Items
        {
            get { return m_wndShellListView.Items; }
        }

        /// <summary>
        /// Gets and sets the IdItemList of the displayed folder.
        /// </summary>
        [Description("FolderIdList contains a pointer to the ItemIdList of the current folder.")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ItemIdList FolderIdList
        {
            get { return (ItemIdList)GetValue(FolderIdListProperty); }
            set { SetValue(FolderIdListProperty, value); }
        }

        /// <summary>
        /// Builds the absolute item id lists of the current selection at the moment of the call, in
        /// the order SelectedItems yields them; it is empty when nothing is selected.
        /// </summary>
        public CysarenItemIdListCollection SelectedItemIdLists
        {
            get
            {
                // The same collection object is cleared on every read, so a reference kept from an
                // earlier read changes when the property is read again.
                m_itemIdLists.Clear();

                foreach (ShellListItem item in this.SelectedItems)
                {
                    m_itemIdLists.Add(item.AbsoluteItemIdList);
                }

                return m_itemIdLists;
            }
        }

        /// <summary>
        /// Gets or sets a the path of the folder to open and display in the control.
        /// </summary>
        [Description("This property allows you to get or set the folder, "
            +"which contents should be displayed.")]
        [Category("ShellBrowser")]
        public string Path
        {
            // Returns an empty string when no folder is set. For an invalid id list it falls back
            // to Path, otherwise it returns the display path.
            get
            {
                if (FolderIdList == null) return string.Empty;

                if (FolderIdList.IsInvalid)
                    return FolderIdList.Path;
                else
                    return FolderIdList.DisplayPath;
            }
            set
            {
                // Parsing is left to ItemIdList.Parse; the result reaches the hosted list through
                // the FolderIdList change handling.
                FolderIdList = ItemIdList.Parse(value);
            }
        }

        /// <summary>
        /// Gets or sets the special folder to display contents from.
        /// </summary>
        [Description("Gets or sets the special folder to be displayed.")]
        [Category("ShellBrowser")]
        public ShellFolder SpecialFolder
        {
            // ShellFolder.None stands for no folder set.
            get
            {
                if (FolderIdList == null)
                    return ShellFolder.None;

                return FolderIdList.SpecialFolder;
            }
            set
            {
                // None, Invalid and Custom do not name a special folder to open, so such values
                // are ignored and the current folder stays.
                if (value != ShellFolder.None && value != ShellFolder.Invalid
                    && value != ShellFolder.Custom)
                    FolderIdList = new ItemIdList(value);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Is fired if the component has finished a full update of its content.
        /// </summary>
        [Description("This event is fired when a FullRefresh() has been executed.")]
        [Category("ShellBrowser")]
        public event EventHandler BeforeFullRefresh
        {
            add { m_wndShellListView.BeforeFullRefresh += value; }
            remove { m_wndShellListView.BeforeFullRefresh -= value; }
        }

        /// <summary>
        /// Occurs when a command in the context menu is to be executed.
        /// </summary>
        /// <remarks>
        /// <para>Use the <see cref="BeforeInvokeCommandOnSelectedEventArgs.Cancel"/> property within the event
        /// handler to prevent execution of the command.</para>
        /// </remarks>
        [Description("This event is fired when a shell command is to be executed, ie. via the context menu"
            + "It is possible to permit the execution of the shell command by "
            + "modifying the BeforeShellCommandEventArgs")]
        [Category("ShellBrowser")]
        public event EventHandler<BeforeShellCommandEventArgs> BeforeShellCommand
        {
            add { m_wndShellListView.BeforeShellCommand += value; }
            remove { m_wndShellListView.BeforeShellCommand -= value; }
        }

        [Description("This event is fired after a ShellListView was filled completely.")]
        [Category("ShellBrowser")]
        public event EventHandler Populated
        {
            add { m_wndShellListView.Populated += value; }
            remove { m_wndShellListView.Populated -= value; }
        }

        [Description("This event is fired when the users changes the path.")]
        [Category("ShellBrowser")]
        public event EventHandler PathChanged
        {
            add { m_wndShellListView.PathChanged += value; }
            remove { m_wndShellListView.PathChanged -= value; }
        }

        /// <summary>
        /// Occurs when a new item is added to a ShellListView
        /// </summary>
        [Description("This event is fired whenever a new item is added to a ShellListView")]
        [Category("ShellBrowser")]
        public event EventHandler<AddItemEventArgs> AddItem
        {
            add { m_wndShellListView.AddItem += value; }
            remove { m_wndShellListView.AddItem -= value; }
        }

        /// <summary>
        /// Occurs after the necessary columns were created.
        /// </summary>
        [Description("This event is fired after a the necessary columns were created.")]
        [Category("ShellBrowser")]
        public event EventHandler CreatedColumns
        {
            add { m_wndShellListView.CreatedColumns += value; }
            remove { m_wndShellListView.CreatedColumns -= value; }
        }

        /// <summary>
        /// Occurs when a shell command has been executed.
        /// </summary>
        /// <remarks>Is called for the following commands: Copy, Move, Delete and Rename operations.</remarks>
        [Description("This event is fired after a FileList executed a shell operation like copying.")]
        [Category("ShellBrowser")]
        public event EventHandler<OperationEventArgs> OperationPerformed
        {
            add { m_wndShellListView.OperationPerformed += value; }
            remove { m_wndShellListView.OperationPerformed -= value; }
        }

        [Description("This event is fired when a column is selected/deselected from the context menu of the list header.")]
        [Category("ShellBrowser")]
        public event EventHandler<BeforeShellColumnChangedCancelArgs> BeforeShellColumnChanged
        {
            add { m_wndShellListView.BeforeShellColumnChanged += value; }
            remove { m_wndShellListView.BeforeShellColumnChanged -= value; }
        }

        /// <summary>
        /// Occurs before a shell item is dropped.
        /// </summary>
        [Category("ShellBrowser")]
        [Description("This event is fired before a shell item is dropped on the list.")]
        public event EventHandler<BeforeShellDropEventArgs> BeforeShellDrop
        {
            add { m_wndShellListView.BeforeShellDrop += value; }
            remove { m_wndShellListView.BeforeShellDrop -= value; }
        }

        /// <summary>
        /// Occurs after the state of a check box was changed by the user.
        /// </summary>
        [Description("This event is fired when the state of a checkbox was changed by the user.")]
        [Category("ShellBrowser")]
        public event EventHandler<CheckStateChangedEventArgs> CheckStateChanged
        {
            add { m_wndShellListView.CheckStateChanged += value; }
            remove { m_wndShellListView.CheckStateChanged -= value; }
        }

        /// <summary>
        /// occurs when the control was initialized.
        /// </summary>
        [Category("ShellBrowser")]
        [Description("This event occurs when initialization of the component is completed.")]
        public event EventHandler ControlInitialized
        {
            // Forwards to the hosted list's own Initialized event, not to the WPF Initialized
            // event of this host.
            add { m_wndShellListView.Initialized += value; }
            remove { m_wndShellListView.Initialized -= value; }
        }

        [Description("Assign this event to be able to control the behaviour of the control when"+
" the user double-clicks on an item to start the default action")]
        [Category("ShellBrowser")]
        [Obsolete("Use BeforeShellCommand instead")]
        public event EventHandler<InvokeCommandEventArgs> BeforeInvokeCommandOnSelected
        {
            add { m_wndShellListView.BeforeInvokeCommandOnSelected += value; }
            remove { m_wndShellListView.BeforeInvokeCommandOnSelected -= value; }
        }

        public event SystemListView.ShowToolTipEventHandler ItemShowToolTip
        {
            add { m_wndShellListView.ItemShowToolTip += value; }
            remove { m_wndShellListView.ItemShowToolTip -= value; }
        }

        [Category("Behavior")]
        [Description("Occurs when the selection of the ShellListView changes.")]
        public event SelectionChangedEventHandler SelectionChanged
        {
            // Routed event: handlers added here also receive the bubbling events raised by
            // ShellListView_ItemSelectionChanged.
            add { this.AddHandler(SelectionChangedEvent, value); }
            remove { this.RemoveHandler(SelectionChangedEvent, value); }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Translates one Windows Forms item selection change into a bubbling WPF SelectionChanged
        /// event. Each event carries exactly one item, in the added list when it became selected or
        /// in the removed list when it was deselected; the other list is empty.
        /// </summary>
        private void ShellListView_ItemSelectionChanged(object sender,
            ListViewItemSelectionChangedEventArgs e)
        {
            List<ShellListItem> newItems = new List<ShellListItem>();
            List<ShellListItem> oldItems = new List<ShellListItem>();

            if (e.IsSelected == true)
                newItems.Add((ShellListItem)e.Item);
            else
                oldItems.Add((ShellListItem)e.Item);

            // Raised once per item. Selecting five items with one click therefore produces five
            // separate routed events.
            this.RaiseEvent(new SelectionChangedEventArgs(
                ShellListView.SelectionChangedEvent,
                oldItems, newItems));
        }
        #endregion

        #region Protected Member Functions
        /// <summary>
        /// Copies the FolderIdList dependency property into the hosted list. It is called from
        /// AfterInit and on every FolderIdList change.
        /// </summary>
        private void UpdateFolderIdList()
        {
            // Guards against a property change arriving before the constructor has created the
            // hosted list.
            if (m_wndShellListView == null) return;

            // Pushes the WPF value down only when it differs from the hosted list's folder. The
            // hosted PathChanged handler writes the hosted folder back into FolderIdList, which
            // calls this method again; with the comparison that second call is a no-op instead of
            // a redundant navigation.
            if (m_wndShellListView.FolderIdList.CompareTo(FolderIdList) != 0)
                m_wndShellListView.FolderIdList = FolderIdList;
        }

        /// <summary>
        /// Forwards selected dependency property changes to the hosted list. The checks return
        /// early, so a single change is handled by at most one branch.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Any explicit font setting on the WPF side turns off the system font on the hosted
            // list, so the host's font can take effect.
            if (e.Property == FontFamilyProperty ||
                e.Property == FontSizeProperty ||
                e.Property == FontStyleProperty ||
                e.Property == FontWeightProperty)
            {
                this.UseSystemFont = false;

                return;
            }

            // Keeps the hosted list's folder in line with bindings and with direct sets of
            // FolderIdList, Path or SpecialFolder.
            if (e.Property == FolderIdListProperty)
            {
                UpdateFolderIdList();
                return;
            }

            // ViewState lives as a dependency property on the WPF side; only changes are
            // forwarded. The default, Details, is never pushed down here by itself, so the hosted
            // list's own initial view state applies until the property is changed.
            if (e.Property == ViewStateProperty)
            {
                m_wndShellListView.ViewState = (ViewState)e.NewValue;
                return;
            }
        }
        #endregion
    }
}
