/*
 * Hosts the WinForms shell tree view inside WPF and keeps one WPF-side selection value in step
 * with it. A tree selection raises AfterSelect, which writes the node's absolute ItemIdList into
 * SelectedItemIdList. That property change reaches OnPropertyChanged, which pushes the value into
 * the inner control's CurrentItemIdList. The host's Initialized event runs AfterInit, which copies
 * AllowDrop across and pushes the current selection. Setting any host font property switches the
 * inner control's UseSystemFont off, and SelectedPath and SpecialFolder are conversions layered on
 * SelectedItemIdList.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace Cysaren.Shell.WPF.Controls.Winforms
{
	/// <summary>
	/// WPF host around Cysaren.Shell.ShellTreeView. Nearly every property and event forwards straight
	/// to the inner control. They are plain CLR members, so they cannot be binding targets. Only
	/// SelectedItemIdList is a dependency property.
	/// </summary>
	[ToolboxBitmap(typeof(ShellTreeView))]
	[DesignTimeVisible(true)]
	public class ShellTreeView : CysarenWindowsFormsHost
	{
		/// <summary>
		/// The single inner control. The constructor also assigns it to WrappedControl and Child,
		/// and every forwarding member reads and writes through this field.
		/// </summary>
		private Cysaren.Shell.ShellTreeView treeView;

		static ShellTreeView()
		{
			// Registered in the static constructor so the property exists before any instance.
			// EmptyIdList is the value read until something sets it, and AfterInit pushes that
			// default to the tree if nothing has.
			SelectedItemIdListProperty = DependencyProperty.Register("SelectedItemIdList", typeof(ItemIdList), typeof(ShellTreeView), new PropertyMetadata(ItemIdList.EmptyIdList));
			// Changes the inherited AllowDrop default to true for this type only. AfterInit reads
			// it once to set the inner control's AllowDrop.
			UIElement.AllowDropProperty.OverrideMetadata(typeof(ShellTreeView), new FrameworkPropertyMetadata(true));
		}

		public ShellTreeView() : base()
		{
			// Runs before the inner control is created, since WinForms applies visual styles only
			// to controls created after this call.
			System.Windows.Forms.Application.EnableVisualStyles();

			Cysaren.Shell.ShellTreeView newTreeView = new Cysaren.Shell.ShellTreeView();
			treeView = newTreeView;
			this.WrappedControl = newTreeView;
			// AfterInit depends on this event; nothing else in this class calls it.
			this.Initialized += OnInitialized;

			// This handler is the only path from a selection in the tree into SelectedItemIdList.
			treeView.AfterSelect += OnAfterSelect;
			this.Child = treeView;
		}

		/// <summary>
		/// AfterSelect can report a node that is not selected, or one that is a plain TreeNode.
		/// Both are ignored and leave SelectedItemIdList as it was.
		/// </summary>
		private void OnAfterSelect(object sender, TreeViewEventArgs e)
		{
			if (e.Node.IsSelected)
			{
				if (e.Node is ShellTreeNode)
				{
					this.SelectedItemIdList = ((ShellTreeNode)e.Node).AbsoluteItemIdList;
				}
			}
		}

		/// <summary>
		/// Runs from the host's Initialized event, after WPF has applied the values set on the
		/// element, so the settings it copies reflect what was declared. The AllowDrop copy happens
		/// only here: OnPropertyChanged does not handle AllowDropProperty, so later changes to the
		/// host's AllowDrop do not reach the tree.
		/// </summary>
		protected override void AfterInit()
		{
			base.AfterInit();
			System.Windows.Forms.Control control = treeView;
			bool allowDrop = AllowDrop;
			control.AllowDrop = allowDrop;
			// base.ContextMenu is the WPF context menu set on the host. The strip handling below
			// runs only when one is assigned.
			var contextMenu = base.ContextMenu;
			if (contextMenu != null)
			{
				treeView.ContextMenuStrip = WrappedControl.ContextMenuStrip;
				WrappedControl.ContextMenuStrip = null;
			}

			// Pushes the current SelectedItemIdList into the tree once initialization is done.
			// This is the registered default if nothing has set it yet.
			UpdateSelectedItemIdList();
		}

		private void OnInitialized(object sender, System.EventArgs e)
		{
			AfterInit();
		}

		/// <summary>
		/// Exposes the inner control for members this host does not forward. It is hidden from the
		/// property grid.
		/// </summary>
		[Browsable(false)]
		public Cysaren.Shell.ShellTreeView Control
		{
			get
			{
				return treeView;
			}
		}

		[Browsable(false), DefaultValue(null), Category("ShellBrowser"), Description("Connects this control to a ShellControlConnector component, which allows to synchronize several shell controls.")]
		public ShellControlConnector ShellControlConnector
		{
			get
			{
				return treeView.ShellControlConnector;
			}
			set
			{
				treeView.ShellControlConnector = value;
			}
		}

		[DefaultValue(true), Category("ShellBrowser"), Description("Activates/deactivates the internal drag drop handling of the component.")]
		public bool ShellDragDrop
		{
			get
			{
				return treeView.ShellDragDrop;
			}
			set
			{
				treeView.ShellDragDrop = value;
			}
		}

		[DefaultValue(false), Category("ShellBrowser"), Description("If a popup menu is already assigned to the control and this property is true, the Windows Explorer context menu will be added on top, otherwise on bottom of the popup menu")]
		public bool ShowShellContextMenuOnTop
		{
			get
			{
				return treeView.ShowShellContextMenuOnTop;
			}
			set
			{
				treeView.ShowShellContextMenuOnTop = value;
			}
		}

		[DefaultValue(false), Category("ShellBrowser"), Description("Use this property to turn on or off the checkboxes for file and folder selection. The checkboxes will only work, if a ShellControlConnector instance has been assigned to the ShellControlConnector property of this component. It will automatically synchronize the selection state of the items in multiple shell controls linked together with this ShellControlConnector.")]
		public bool CheckBoxes
		{
			get
			{
				return treeView.CheckBoxes;
			}
			set
			{
				treeView.CheckBoxes = value;
			}
		}

		[DefaultValue(true), Category("Behavior"), Description("Gets or sets a value indicating whether the label text of the tree nodes can be edited.")]
		public bool LabelEdit
		{
			get
			{
				return treeView.LabelEdit;
			}
			set
			{
				treeView.LabelEdit = value;
			}
		}

		[DefaultValue(false), Category("ShellBrowser"), Description("Use FileSystemOnly to specify, if only file system objects should be displayed.")]
		public bool FileSystemOnly
		{
			get
			{
				return treeView.FileSystemOnly;
			}
			set
			{
				treeView.FileSystemOnly = value;
			}
		}

		[DefaultValue(true), Category("ShellBrowser"), Description("Indicates whether the Windows ShellContextMenu should be shown or not.")]
		public bool ShellContextMenu
		{
			get
			{
				return treeView.ShellContextMenu;
			}
			set
			{
				treeView.ShellContextMenu = value;
			}
		}

		[DefaultValue(true), Category("ShellBrowser"), Description("Use this property to turn on or off drag support with the Windows Explorer.")]
		public bool AllowDrag
		{
			get
			{
				return treeView.AllowDrag;
			}
			set
			{
				treeView.AllowDrag = value;
			}
		}

		[DefaultValue(System.Windows.Forms.DragDropEffects.All), Category("ShellBrowser"), Description("Copy mode allows you to control the behaviour when files or folders get dropped.")]
		public System.Windows.Forms.DragDropEffects CopyMode
		{
			get
			{
				return treeView.CopyMode;
			}
			set
			{
				treeView.CopyMode = value;
			}
		}

		[DefaultValue(true), Category("ShellBrowser"), Description("Use this property to turn on or off the usage of the system specific design, i.e. enable Vista visual styles of the explorer components.")]
		public bool UseSystemStyles
		{
			get
			{
				return treeView.UseSystemStyles;
			}
			set
			{
				treeView.UseSystemStyles = value;
			}
		}

		[DefaultValue(true), Category("ShellBrowser"), Description("Set this property to true if you want the component to utilize the default system font. It is also set to true if the UseSystemStyles property is set.")]
		public bool UseSystemFont
		{
			get
			{
				return treeView.UseSystemFont;
			}
			set
			{
				treeView.UseSystemFont = value;
			}
		}

		[DefaultValue(500), Category("ShellBrowser"), Description("Specifies the delay (in ms) between selection of a node and processing the event.")]
		public int ChangeDelay
		{
			get
			{
				return treeView.ChangeDelay;
			}
			set
			{
				treeView.ChangeDelay = value;
			}
		}

		[DefaultValue(true), Category("ShellBrowser"), Description("Enables the automatic refreshes of the control, e.g. when a file is added or deleted in the current directory.")]
		public bool AutomaticRefresh
		{
			get
			{
				return treeView.AutomaticRefresh;
			}
			set
			{
				treeView.AutomaticRefresh = value;
			}
		}

		[DefaultValue(1600), Category("ShellBrowser"), Description("The delay in milliseconds after that a folder is expanded automatically during a drag and drop operation.")]
		public int AutoExpandDelay
		{
			get
			{
				return treeView.AutoExpandDelay;
			}
			set
			{
				treeView.AutoExpandDelay = value;
			}
		}

		[DefaultValue(150), Category("ShellBrowser"), Description("The delay in milliseconds after that the control scrolls automatically during a drag and drop operation.")]
		public int AutoScrollDelay
		{
			get
			{
				return treeView.AutoScrollDelay;
			}
			set
			{
				treeView.AutoScrollDelay = value;
			}
		}

		[DefaultValue(false), Category("ShellBrowser")]
		public bool HideSelection
		{
			get
			{
				return treeView.HideSelection;
			}
			set
			{
				treeView.HideSelection = value;
			}
		}

		[DefaultValue(true), Category("ShellBrowser"), Description("Is set to 'true', hidden elements will be shown too")]
		public bool ShowHidden
		{
			get
			{
				return treeView.ShowHidden;
			}
			set
			{
				treeView.ShowHidden = value;
			}
		}

		[DefaultValue(true), Category("ShellBrowser"), Description("If set to 'false', the Network Neighbourhood will be hidden")]
		public bool ShowNetHood
		{
			get
			{
				return treeView.ShowNetHood;
			}
			set
			{
				treeView.ShowNetHood = value;
			}
		}

		[DefaultValue(false), Category("ShellBrowser"), Description("If set to 'false', no overlay icons will be show, which improves the performance of the control")]
		public bool ShowOverlayIcons
		{
			get
			{
				return treeView.ShowOverlayIcons;
			}
			set
			{
				treeView.ShowOverlayIcons = value;
			}
		}

		[DefaultValue(true), Category("ShellBrowser"), Description("If set to true, the Windows Explorer context menu will be shown, if the user right-clicks")]
		public bool ShowContextMenu
		{
			get
			{
				return treeView.ShowContextMenu;
			}
			set
			{
				treeView.ShowContextMenu = value;
			}
		}

		[DefaultValue(false), Category("ShellBrowser"), Description("If set to true, the control will not fill automatically after it was created. The FullRefresh method must be called explicitly. Since filling shell control with the appropriate items is a costly operation, this property can be useful to prevent unneccessary refreshes of the control")]
		public bool NoFillOnStartup
		{
			get
			{
				return treeView.NoFillOnStartup;
			}
			set
			{
				treeView.NoFillOnStartup = value;
			}
		}

		[DefaultValue(true), Category("ShellBrowser"), Description("If set to true, the recycly bin will be visible, otherwise hidden")]
		public bool ShowRecycleBin
		{
			get
			{
				return treeView.ShowRecycleBin;
			}
			set
			{
				treeView.ShowRecycleBin = value;
			}
		}

		[DefaultValue(false), Category("ShellBrowser"), Description("If set to true, messages boxes will be shown to the user for errors that occured.")]
		public bool ShowErrorMessages
		{
			get
			{
				return treeView.ShowErrorMessages;
			}
			set
			{
				treeView.ShowErrorMessages = value;
			}
		}

		[DefaultValue(false), Category("ShellBrowser"), Description("If set to true, files will be shown in the control")]
		public bool ShowFiles
		{
			get
			{
				return treeView.ShowFiles;
			}
			set
			{
				treeView.ShowFiles = value;
			}
		}

		[DefaultValue(false), Category("ShellBrowser"), Description("Indicates whether lines are displayed between root nodes.")]
		public bool ShowRootLines
		{
			get
			{
				return treeView.ShowRootLines;
			}
			set
			{
				treeView.ShowRootLines = value;
			}
		}

		[DefaultValue(Cysaren.Shell.MultipleRoots.MultipleRoots), Category("ShellBrowser"), Description("Configuration of the roots that are displayed.")]
		public MultipleRoots MultipleRoots
		{
			get
			{
				return treeView.MultipleRoots;
			}
			set
			{
				treeView.MultipleRoots = value;
			}
		}

		/// <summary>
		/// RootedAt and RootedAtFileSystemFolder only forward to the tree. Neither touches
		/// SelectedItemIdList.
		/// </summary>
		[Category("ShellBrowser"), Description("Defines the root folder the ShellTreeView will display.")]
		public ShellFolder RootedAt
		{
			get
			{
				return treeView.RootedAt;
			}
			set
			{
				treeView.RootedAt = value;
			}
		}

		[Category("ShellBrowser"), Description("You can use this property to set the specific folder, which should be used as root for the ShellTreeView. ")]
		public string RootedAtFileSystemFolder
		{
			get
			{
				return treeView.RootedAtFileSystemFolder;
			}
			set
			{
				treeView.RootedAtFileSystemFolder = value;
			}
		}

		/// <summary>
		/// Key for SelectedItemIdList. The CLR property below only wraps GetValue and SetValue, so
		/// bindings and direct SetValue calls bypass its setter and still reach OnPropertyChanged.
		/// </summary>
		public static readonly DependencyProperty SelectedItemIdListProperty;

		[Category("ShellBrowser"), Description("You can use this property to track the ItemIdList of the selected element.")]
		public ItemIdList SelectedItemIdList
		{
			get
			{
				return (ItemIdList)GetValue(SelectedItemIdListProperty);
			}
			set
			{
				// WPF raises OnPropertyChanged only when it judges the new value different from
				// the old one. Assigning an equal value therefore does not write CurrentItemIdList
				// again.
				SetValue(SelectedItemIdListProperty, value);
			}
		}

		[Browsable(true), Category("ShellBrowser"), Description("Gets or sets the full pathname of the file/shell item to be displayed.")]
		public string SelectedPath
		{
			get
			{
				// A null list gives an empty string. An invalid list still reports its Path, and a
				// valid one reports DisplayPath.
				if (this.SelectedItemIdList is null)
				{
					return string.Empty;
				}
				else if (this.SelectedItemIdList.IsInvalid)
				{
					return this.SelectedItemIdList.Path;
				}
				else
				{
					return this.SelectedItemIdList.DisplayPath;
				}
			}
			set
			{
				// The parsed list goes through SelectedItemIdList, so setting a path also reaches
				// the tree's CurrentItemIdList via OnPropertyChanged.
				this.SelectedItemIdList = ItemIdList.Parse(value);
			}
		}

		[Category("ShellBrowser"), Description("Gets or sets the special folder to be displayed.")]
		public ShellFolder SpecialFolder
		{
			get
			{
				// Null maps to ShellFolder.Invalid; otherwise the folder comes from the current
				// list.
				if (SelectedItemIdList is null)
				{
					return ShellFolder.Invalid;
				}
				else
				{
					return this.SelectedItemIdList.SpecialFolder;
				}
			}
			set
			{
				// Invalid, Path and AllFileSystemObjects are dropped without effect, leaving the
				// selection unchanged. Every other value builds a new ItemIdList and stores it
				// through SelectedItemIdList. For example, when the getter returns Path for a path
				// selection, writing Path back does nothing.
				switch (value)
				{
					case ShellFolder.Invalid:
					case ShellFolder.Path:
					case ShellFolder.AllFileSystemObjects:
						{
							break;
						}

					default:
						{
							SelectedItemIdList = new ItemIdList(value);
							break;
						}
				}
			}
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced), Description("Returns the root element of this treeview")]
		public ShellTreeNode RootNode
		{
			get
			{
				return treeView.RootNode;
			}
		}

		[Browsable(false), Category("ShellBrowser"), Description("Returns a collection containing all child ShellTreeNodes of the ShellTreeNode."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TreeNodeCollection Nodes
		{
			get
			{
				return treeView.Nodes;
			}
		}

		/// <summary>
		/// Unlike SelectedPath, this does not go through SelectedItemIdList. The dependency
		/// property changes only if the inner tree raises AfterSelect for the node.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ShellTreeNode SelectedNode
		{
			get
			{
				return treeView.SelectedNode;
			}
			set
			{
				treeView.SelectedNode = value;
			}
		}

		/// <summary>
		/// Each event's add and remove go to the inner control, so handlers are stored there and
		/// the host keeps no list of its own.
		/// </summary>
		[Category("ShellBrowser"), Description("This Event is triggered every time a ShellTreeNode is added to the ShellTreeView,that is, it's structure changed.")]
		public event System.EventHandler<AddTreeNodeEventArgs> AddTreeNode
		{
			add
			{
				treeView.AddTreeNode += value;
			}
			remove
			{
				treeView.AddTreeNode -= value;
			}
		}

		[Category("ShellBrowser"), Description("This Event is triggered every time the details of a Node are updated")]
		public event System.EventHandler<UpdateFolderEventArgs> FolderUpdated
		{
			add
			{
				treeView.FolderUpdated += value;
			}
			remove
			{
				treeView.FolderUpdated -= value;
			}
		}

		[Category("ShellBrowser"), Description("This event is fired after a ShellTreeView executed a shell operation like pasting.")]
		public event System.EventHandler<OperationEventArgs> OperationPerformed
		{
			add
			{
				treeView.OperationPerformed += value;
			}
			remove
			{
				treeView.OperationPerformed -= value;
			}
		}

		[Category("ShellBrowser"), Description("This event is fired when a shell command is to be executed, ie. via the context menu" + "It is possible to permit the execution of the shell command by modifying the BeforeShellCommandEventArgs")]
		public event System.EventHandler<BeforeShellCommandEventArgs> BeforeShellCommand
		{
			add
			{
				treeView.BeforeShellCommand += value;
			}
			remove
			{
				treeView.BeforeShellCommand -= value;
			}
		}

		[Category("ShellBrowser"), Description("Assign this event to be able to control the behaviour of the control when the user double-clicks on an item to start the default action"), System.Obsolete("Use BeforeShellCommand instead")]
		public event System.EventHandler<InvokeCommandEventArgs> BeforeInvokeCommandOnSelected
		{
			add
			{
				treeView.BeforeInvokeCommandOnSelected += value;
			}
			remove
			{
				treeView.BeforeInvokeCommandOnSelected -= value;
			}
		}

		[Category("ShellBrowser"), Description("This event is fired before a ShellTreeView executes a shell drop.")]
		public event System.EventHandler<BeforeShellDropEventArgs> BeforeShellDrop
		{
			add
			{
				treeView.BeforeShellDrop += value;
			}
			remove
			{
				treeView.BeforeShellDrop -= value;
			}
		}

		/// <summary>
		/// Unlike the host's Initialized event, which drives AfterInit, this forwards to the inner
		/// control's own Initialized event.
		/// </summary>
		[Category("ShellBrowser"), Description("This event occurs when initialization of the component is completed.")]
		public event System.EventHandler ControlInitialized
		{
			add
			{
				treeView.Initialized += value;
			}
			remove
			{
				treeView.Initialized -= value;
			}
		}

		[Category("ShellBrowser"), Description("This event is fired when the state of a checkbox was changed by the user.")]
		public event System.EventHandler<NodeCheckStateChangedEventArgs> CheckStateChanged
		{
			add
			{
				treeView.CheckStateChanged += value;
			}
			remove
			{
				treeView.CheckStateChanged -= value;
			}
		}

		private void UpdateSelectedItemIdList()
		{
			// treeView is null only until the constructor body assigns it. A SelectedItemIdList
			// change raised before then is not pushed to the tree.
			if (treeView is object)
			{
				// CurrentItemIdList is written on every change of SelectedItemIdList and once from AfterInit.
				// Selecting a node in the tree sets the property, so that value also comes back
				// through here.
				treeView.CurrentItemIdList = SelectedItemIdList;
			}
		}

		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);
			// switch (true) with when-guards works as an if/else chain. The boxed true matches
			// every object _ pattern, so the first guard whose e.Property comparison holds wins,
			// and any other property gets only the base call.
			switch (true)
			{
				case object _ when e.Property == WindowsFormsHost.FontFamilyProperty:
				case object _ when e.Property == WindowsFormsHost.FontStyleProperty:
				case object _ when e.Property == WindowsFormsHost.FontWeightProperty:
				case object _ when e.Property == WindowsFormsHost.FontSizeProperty:
					{
						// Any explicit font change on the host, for example setting FontSize to
						// 14, turns UseSystemFont off on the inner tree. Nothing here turns it
						// back on.
						UseSystemFont = false;
						break;
					}

				case object _ when e.Property == SelectedItemIdListProperty:
					{
						// Covers every route into the property: tree selection, SelectedPath,
						// SpecialFolder, direct assignment and bindings.
						UpdateSelectedItemIdList();
						break;
					}
			}
		}
	}
}
