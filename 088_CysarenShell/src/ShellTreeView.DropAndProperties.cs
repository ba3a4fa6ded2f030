using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cysaren.Shell.IO;

namespace Cysaren.Shell
{
	public partial class ShellTreeView : TreeView, IShellControl, IShellControlConnectorTarget, ISupportInitialize, ISupportInitializeNotification, IComparer, IShellCommandInvokable
	{
		/// <summary>
		/// Clears the drop highlight, tells any pending shell drop target and drop handler that the
		/// drag ended, and nulls them so the next drag starts with no leftover state. OnDragDrop
		/// also calls this with null.
		/// </summary>
		protected override void OnDragLeave(EventArgs e)
		{
			if (DesignMode)
				return;

			if (!ShellDragDrop)
			{
				base.OnDragLeave(e);
				return;
			}

			if (RootNode != null)
				RootNode.DropHighlight = false;

			if (currentDragNode != null)
				currentDragNode.DropHighlight = false;

			if (comDropTarget != null)
			{
				comDropTarget.DragLeave();
				comDropTarget = null;
			}

			if (dropHandler != null)
			{
				dropHandler.DragLeave();
				dropHandler = null;
			}

			dragKeyState = 0;
			currentDragNode = null;
		}

		/// <summary>
		/// With ShellDragDrop on, the drop goes to the shell drop handler first. Only if that
		/// handler is absent or fails is the drop effect read back from the data object and
		/// reported through OnOperation.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			if (DesignMode)
				return;

			if (ShellDragDrop == false)
			{
				base.OnDragDrop(drgevent);
				return;
			}

			try
			{
				PathCollection paths = new WinFormsPathCollection(drgevent.Data);
				DragDropEffects copyMode = drgevent.AllowedEffect;

				// DragDropEffects.All means no restriction. Any other CopyMode is ANDed in, so the
				// handler is only offered effects that both the source and this control allow.
				if (CopyMode != DragDropEffects.All)
					copyMode &= CopyMode;

				bool result = false;
				BeforeShellDropEventArgs args = new BeforeShellDropEventArgs(currentDragNode, paths, drgevent.Data);
				if (dropHandler != null)
				{
					// A BeforeShellDrop subscriber can cancel the drop. Returning here still
					// passes through the finally, so highlights and handlers are cleared anyway.
					OnBeforeShellDrop(args);

					if (!args.ExecuteShellDrop)
						return;

					result = NativeMenuMethods.Succeeded(dropHandler.Drop(drgevent.Data as System.Runtime.InteropServices.ComTypes.IDataObject, dragKeyState,
						new ScreenPoint(drgevent.X, drgevent.Y), ref copyMode));
				}

				DragDropEffects de = DragDropEffects.None;
				if (result == false && args.ExecuteShellDrop)
				{
					ShellOperation so = ShellOperation.Drop;
					// "Performed DropEffect" is the shell clipboard format that holds the effect
					// the source actually performed, as a 32-bit value.
					MemoryStream ms = (MemoryStream)drgevent.Data.GetData("Performed DropEffect");

					if (ms != null)
					{
						byte[] data = ms.ToArray();
						// Fewer than four bytes makes ToUInt32 throw an ArgumentException. It is
						// swallowed and de stays None.
						try
						{
							de = (DragDropEffects)System.BitConverter.ToUInt32(data, 0);
						}
						catch (ArgumentException)
						{
						}
					}

					if (de != DragDropEffects.None)
					{
						if (de == DragDropEffects.Move)
							so |= ShellOperation.Move;

						if (de == DragDropEffects.Copy)
							so |= ShellOperation.Copy;

						if (currentDragNode != null)
							OnOperation(so, paths, currentDragNode.FullPath);
					}
					else
					{
						drgevent.Effect = DragDropEffects.None;

						if (paths != null && paths.Count > 0)
						{
							so |= ShellOperation.Move;
							if (currentDragNode != null)
								OnOperation(so, paths, currentDragNode.FullPath);
						}
					}

					if (currentDragNode != null)
						currentDragNode.Refresh(false);
				}
			}
			finally
			{
				// Runs on every exit path, including a cancelled drop or an exception, so no node
				// stays highlighted.
				OnDragLeave(null);
			}
		}

		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			// While a context menu is pending, nodes are not drawn at all, not even by the base
			// class.
			if (contextMenuPending)
				return;

			DrawTreeNodeEventArgs ee = e;
			ee.DrawDefault = true;
			ShellTreeNode node;

			if (!(e.Node is BasicTreeNode))
			{
				Rectangle r = e.Bounds;

				// An image index of -1 marks a node whose details are not loaded yet. They are
				// loaded lazily, only once the node has a visible width.
				if (r.Width > 0 && e.Node.ImageIndex == -1)
				{
					node = (ShellTreeNode)e.Node;

					if (node.IsMarked)
						return;

					if (node.AbsoluteItemIdList != null && node.AbsoluteItemIdList.IsInvalid == false)
					{
						browser.AbsoluteItemIdList = node.AbsoluteItemIdList;
						CompleteDetails((ShellTreeNode)e.Node, true, browser);
					}
				}
			}

			base.OnDrawNode(e);
		}

		internal ShellBrowser Browser => browser;

		// This is to allow for safe call to GetHashCode...
		internal int InstanceHash
		{
			get
			{
				// Only a non-negative hash is cached. A negative GetHashCode result is recomputed
				// on every read.
				if (cachedHashCode < 0)
					cachedHashCode = GetHashCode();

				return cachedHashCode;
			}
		}

		/// <summary>
		/// Returns the reference to the <see cref="ShellChangeNotifier" /> that is associated with this instance.
		/// </summary>
		[Category("ShellBrowser")]
		[Description("Returns the reference to the ShellChangeNotifier that is associated with this instance.")]
		protected internal ShellChangeNotifier ShellChangeNotifier => changeNotifier;

		///<summary>Activates/deactivates the internal drag drop handling of the component.</summary>
		[Category("ShellBrowser")]
		[Description("Activates/deactivates the internal drag drop handling of the component.")]
		[DefaultValue(true)]
		public bool ShellDragDrop
		{
			get
			{
				return isRenaming;
			}
			set
			{
				isRenaming = value;
			}
		}

		/// <summary>
		/// If a popup menu is already assigned to the control and this property is true, the Windows Explorer
		/// context menu will be added on top, otherwise on bottom of the popup menu.
		/// </summary>
		[Category("ShellBrowser")]
		[Description("If a popup menu is already assigned to the control and this property is true, the Windows Explorer context menu will be added on top, otherwise on bottom of the popup menu")]
		[DefaultValue(false)]
		public bool ShowShellContextMenuOnTop
		{
			get
			{
				return Browser.ShowShellContextMenuOnTop;
			}
			set
			{
				Browser.ShowShellContextMenuOnTop = value;
			}
		}

		internal ShellTreeNode PendingNode
		{
			get
			{
				return lastSelectedNode;
			}
			set
			{
				lastSelectedNode = value;
			}
		}

		/// <summary>
		/// Use this property to turn on or off the checkboxes for file and folder selection.
		/// The checkboxes will only work, if a ShellControlConnector instance has been assigned to
		/// the ShellControlConnector property of this component.
		/// It will automatically synchronize the selection state of the items in multiple shell controls linked together with this ShellControlConnector.
		/// </summary>
		[Category("ShellBrowser")]
		[Description("Use this property to turn on or off the checkboxes for file and folder selection. The checkboxes will only work, if a ShellControlConnector instance has been assigned to the ShellControlConnector property of this component. It will automatically synchronize the selection state of the items in multiple shell controls linked together with this ShellControlConnector.")]
		[DefaultValue(false)]
		public new bool CheckBoxes
		{
			get
			{
				return checkBoxesEnabled;
			}
			set
			{
				if (checkBoxesEnabled == value)
					return;

				checkBoxesEnabled = value;

				if (value)
				{
					if (ShellControlConnector == null && DesignMode && IsInitializing == false)
					{
						checkBoxesEnabled = false;
						MessageBox.Show(Resources.CysarenComponentCheckboxWarning + GetType());
					}

					SetCheckBoxImageList(SystemImageListHelper.GetCheckboxImageList());
					Refresh(RefreshLevel.Checkboxes, (ItemIdList)null);
				}
				else
				{
					SetCheckBoxImageList(null);
					InvokeOnAllNodes(NodeCallbacks.Instance.ExpandUnloaded, null);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the label text of the tree nodes can be edited.
		/// </summary>
		[Description("Gets or sets a value indicating whether the label text of the tree nodes can be edited.")]
		[Category("Behavior")]
		[DefaultValue(true)]
		public new bool LabelEdit
		{
			get
			{
				return base.LabelEdit;
			}
			set
			{
				base.LabelEdit = value;
			}
		}

		/// <summary>
		/// Specifies the delay (in ms) between selection of a node and processing the event.
		/// </summary>
		[Category("ShellBrowser")]
		[Description("Specifies the delay (in ms) between selection of a node and processing the event.")]
		[DefaultValue(DefaultChangeDelay)]
		public int ChangeDelay
		{
			get
			{
				return changeDelayMs;
			}
			set
			{
				changeDelayMs = value;

				ChangeInterval = ChangeDelay;
			}
		}

		/// <summary>
		/// Use FileSystemOnly to specify, if only file system objects should be displayed.
		/// </summary>
		[Category("ShellBrowser")]
		[Description("Use FileSystemOnly to specify, if only file system objects should be displayed.")]
		[DefaultValue(false)]
		public bool FileSystemOnly
		{
			get
			{
				return browser.FileSystemOnly;
			}
			set
			{
				browser.FileSystemOnly = value;
				FullRefresh();
			}
		}

		/// <summary>
		/// Use this property to turn on or off drag and drop support with the Windows Explorer.
		/// </summary>
		[Category("ShellBrowser")]
		[Description("Use this property to turn on or off drag and drop support with the Windows Explorer.")]
		[DefaultValue(true)]
		public override bool AllowDrop
		{
			get
			{
				return base.AllowDrop;
			}
			set
			{
				base.AllowDrop = value;
			}
		}

		/// <summary>
		/// Use this property to turn on or off drag support with the Windows Explorer.
		/// </summary>
		[Category("ShellBrowser")]
		[Description("Use this property to turn on or off drag support with the Windows Explorer.")]
		[DefaultValue(true)]
		public bool AllowDrag
		{
			get
			{
				return allowDragEnabled;
			}
			set
			{
				allowDragEnabled = value;
			}
		}

		/// <summary>
		/// Use this property to turn on or off the usage of the system specific design, i.e. enable Vista visual styles 
		/// of the explorer components.
		/// </summary>
		[Category("ShellBrowser")]
		[Description("Use this property to turn on or off the usage of the system specific design, "
			+ "i.e. enable Vista visual styles of the explorer components.")]
		[DefaultValue(true)]
		public bool UseSystemStyles
		{
			get
			{
				return isSortingEnabled;
			}
			set
			{
				isSortingEnabled = value;
			}
		}

		///<summary>Set this property to true if you want the component to utilize the default system font. It is also set to true if the UseSystemStyles property is set.</summary>
		[Category("ShellBrowser")]
		[Description("Set this property to true if you want the component to utilize the default system font."
			+ " It is also set to true if the UseSystemStyles property is set.")]
		[DefaultValue(true)]
		public bool UseSystemFont
		{
			get
			{
				return isDragging;
			}
			set
			{
				isDragging = value;
				if (isDragging)
				{
					SetFont(SystemFonts.IconTitleFont);
					if (ShellBrowserBase.IsWindows8OrLater)
						base.ItemHeight = (int)Math.Truncate(Font.Height * 1.5);
					else
						base.ItemHeight = (int)Math.Truncate(Font.Height * 1.25);
				}
			}
		}

		protected void SetFont(Font value)
		{
			base.Font = value;
		}


		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
				// An explicit font set at run time switches off UseSystemFont. Assignments made
				// during initialization or in the designer leave it on.
				if (!IsInitializing && !DesignMode)
					UseSystemFont = false;
			}
		}

		/// <summary>
		/// Defines the root folder the ShellTreeView will display.
		/// </summary>
		[Category("ShellBrowser")]
		[Description("Defines the root folder the ShellTreeView will display.")]
		public ShellFolder RootedAt
		{
			get
			{
				Browser.SetDesignMode(DesignMode);
				return rootFolder;
			}
			set
			{
				// The same root is rebuilt anyway while the tree is still empty.
				if (value == rootFolder && Nodes.Count > 0)
					return;

				rootFolder = value;

				// UNKNOWN is stored but builds nothing. RootedAtFileSystemFolder sets rootFolder
				// directly, so it does not come through here.
				if (rootFolder == ShellFolder.UNKNOWN)
					return;

				if (rootFolder != ShellFolder.UNC)
				{
					// Any special-folder root except UNC discards a multiple-root layout and any
					// file-system root path.
					multipleRoots = Shell.MultipleRoots.SingleRoot;
					fileSystemFolderPath = string.Empty;
				}

				PopulateRoots();

				if (SelectedNode == null)
					SpecialFolder = value;
			}
		}

		[Category("ShellBrowser")]
		[Description("You can use this property to set the specific folder, which should be used as root for the CysarenShellTree. "
			+ " When this property is assigned with a valid file system path, then 'RootedAt' will be set to SF_UNKNOWN.")]
		public string RootedAtFileSystemFolder
		{
			get
			{
				return fileSystemFolderPath;
			}
			set
			{
				// The change timer is paused so a delayed selection event cannot fire while the
				// roots are rebuilt. It is restored in the finally even if the rebuild throws.
				bool iOld = changeTimer.Enabled;
				try
				{
					changeTimer.Enabled = false;

					if (string.IsNullOrEmpty(value))
						fileSystemFolderPath = string.Empty;

					else if (!FileChecks.Exists(value))
						ShowError(Resources.INVALIDPATH + " (" + value + ")");

					else
					{
						fileSystemFolderPath = value;
						if (multipleRoots == Shell.MultipleRoots.MultipleRoots)
							multipleRoots = Shell.MultipleRoots.SingleRoot;

						rootFolder = ShellFolder.UNC;

						PopulateRoots();

						if (SelectedNode == null)
							SelectedPath = value;
					}
				}
				finally
				{
					changeTimer.Enabled = iOld;
				}
			}
		}

		/// <summary>
		/// Returns the root element of this treeview
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Description("Returns the root element of this treeview")]
		public ShellTreeNode RootNode
		{
			get
			{
				if (this.Nodes.Count > 0)
					return (ShellTreeNode)this.Nodes[0];
				else
					return null;
			}
		}

		/// <summary>
		/// Returns a collection containing all root elements of this treeview
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("ShellBrowser")]
		[Description("Returns a collection containing all child ShellTreeNodes of the ShellTreeNode.")]
		public new TreeNodeCollection Nodes
		{
			get
			{
				return base.Nodes;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new ShellTreeNode SelectedNode
		{
			get
			{
				return (ShellTreeNode)base.SelectedNode;
			}
			set
			{
				base.SelectedNode = value;
			}
		}

		internal ItemIdList CurrentItemIdList
		{
			get
			{
				// Before initialization finishes, a list assigned earlier takes priority over the
				// selection.
				if (IsInitializing && absoluteIdList != null)
					return absoluteIdList;

				if (SelectedNode != null)
					return SelectedNode.AbsoluteItemIdList;

				// Never null: with no selection the empty list is returned.
				return ItemIdList.EmptyIdList;
			}
			set
			{
				if (ItemIdList.IsNullOrInvalid(value))
					return;

				// Before initialization the list is only stored, so navigation waits until the
				// control is ready.
				if (IsInitialized)
				{
					GotoFolderIdList(value);
					return;
				}

				absoluteIdList = value;
			}
		}

		private int ChangeInterval
		{
			get
			{
				// Timer.Interval must be at least 1, so a delay of 0 is stored as 1. Reading it
				// maps 1 back to 0, so setting 1 also reads back as 0.
				return (changeTimer.Interval == 1 ? 0 : changeTimer.Interval);
			}
			set
			{
				changeTimer.Interval = (value == 0 ? 1 : value); // 0 -> not allowed >> 1
			}
		}

		private void PopulateRoots()
		{
			using (var cursor = new SetCursor())
			{
				try
				{
					SuspendLayout();
					BeginUpdate();

					// The selection is kept as an item id list because Nodes.Clear discards the
					// node objects. It is reselected by id list once the new roots exist.
					ItemIdList oldSelectedFolder =
						(SelectedNode == null ? null : SelectedNode.AbsoluteItemIdList);

					SelectedNode = null;
					Nodes.Clear();

					if (MultipleRoots == Shell.MultipleRoots.SingleRoot)
					{
						ShellTreeNode root = null;

						if (rootFolder != ShellFolder.UNKNOWN &&
							 rootFolder != ShellFolder.File &&
							 rootFolder != ShellFolder.UNC)
						{
							root = AddRoot(rootFolder);
						}
						else if (rootFolder == ShellFolder.UNC)
						{
							if (!string.IsNullOrEmpty(fileSystemFolderPath))
								root = AddRoot(fileSystemFolderPath);
						}

						if (root != null)
						{
							if (!NoFillOnStartup)
								root.Expand();

							// The change notifier watches from the single root, so changes outside
							// it are not reported.
							changeNotifier.RootFolder = root.AbsoluteItemIdList;
						}
					}
					else
					{
						if (ShellBrowserBase.IsVistaOrLater)
						{
							// add root items
							if (ShellControlHelper.ShellShowFavorites())
								AddRoot(ShellFolder.Favorites).Expand();

							if (ShellControlHelper.ShellShowAllFolders())
							{
								if (ShellControlHelper.ShellShowOneDrive())
									AddRoot(ShellFolder.OneDrive);
								AddRoot(ShellFolder.Computer).Expand();
								if (ShellControlHelper.ShellShowLibraries())
									AddRoot(ShellFolder.Libraries);
								AddRoot(ShellFolder.Network);
							}
							else
							{
								AddRoot(ShellFolder.Desktop).Expand();
							}

							// On Vista and later the multiple-root layout always watches from
							// Computer, whatever roots were added.
							changeNotifier.RootFolder = new ItemIdList(ShellFolder.Computer);
						}
						else
						{
							AddRoot(ShellFolder.Desktop).Expand();
							changeNotifier.RootFolder = new ItemIdList(ShellFolder.Desktop);
						}
					}

					// Fallback so the tree is never left empty, except during initialization with
					// NoFillOnStartup.
					if (!(IsInitializing && NoFillOnStartup) && Nodes.Count == 0)
						AddRoot(ShellFolder.Desktop);

					if (oldSelectedFolder != null)
						GotoFolderIdList(oldSelectedFolder, GotoFolderIdListAction.Select);
				}
				finally
				{
					EndUpdate();
					ResumeLayout();
				}
			}
		}
	}
}
