/*
 * Shows the shell namespace as an owner-drawn folder tree that fills each node only when it is
 * first expanded and stays in sync with shell change notifications. OnCreateControl reassigns
 * RootedAt so the tree is built and then restores the earlier selection. OnHandleCreated attaches
 * the system image list and subscribes ChangeNotificationHandler, which maps each notification
 * type to a GotoFolderIdList action. OnBeforeExpand calls FillFolder while the first child is a
 * BasicTreeNode placeholder, and FillFolder lists the children through a per-node ShellBrowser and
 * sorts them with this control as the comparer. In-place rename is gated by CanRename, and change
 * notifications are suppressed while the rename runs.
 */
using System;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using Cysaren.Shell.Com;
using System.Runtime.InteropServices.ComTypes;
using System.ComponentModel;
using System.Collections;
using System.Threading;
using DWORD = System.Int32;
using System.Drawing;
namespace Cysaren.Shell {
    #region ShellTreeView
    [ToolboxBitmap(typeof(NoOpHost), "Cysaren.Shell.Resources.ShellTreeView.png"),
    Description("The ShellTreeView Component is an Explorer compatible filetree supporting the win32 shell extensions and much more")
    ]
    public partial class ShellTreeView : TreeView, IShellControl, IShellControlConnectorTarget, ISupportInitialize, ISupportInitializeNotification, IComparer, IShellCommandInvokable {
        #region Private Members
        /// <summary>
        /// Starting value of changeDelayMs, which the constructor assigns.
        /// </summary>
        internal const int DefaultChangeDelay = 500;
        private const int InitialExpandLevel = 1;
        private const int PendingChangeDelay = 500;

        // custom notification raised when a node has to drop its cached browser
        private const NotificationEvents ReleaseBrowserEvent = (NotificationEvents)0x20000000;

        /// <summary>
        /// Template browser: FillFolder and OnBeforeLabelEdit build their own ShellBrowser
        /// instances from it, and OnAfterLabelEdit compares the selected path against its Folder.
        /// </summary>
        private ShellBrowser browser = new ShellBrowser();
        private ShellFolder rootFolder = ShellTreeNode.SF_UNDEFINED;
        private string fileSystemFolderPath;
        /// <summary>
        /// The constructor calls BeginInit on it and enables it. OnHandleCreated sets its filter
        /// and handler, OnBeforeExpand brackets population with BeginUpdate/EndUpdate, FillFolder
        /// registers UNC folders with it, and Dispose disposes it.
        /// </summary>
        private ShellChangeNotifier changeNotifier = new ShellChangeNotifier();
        /// <summary>
        /// Applied only when no ImageList has been assigned by the time the handle is created.
        /// </summary>
        private SystemImageListHelper systemImageList = new SystemImageListHelper(SystemImageListSize.small, true);
        /// <summary>
        /// Its Tick runs OnRefreshTimerTick. FillFolder saves its Enabled state and restores it
        /// afterwards.
        /// </summary>
        private System.Windows.Forms.Timer changeTimer = new System.Windows.Forms.Timer();
        private int changeDelayMs;
        private bool isRenaming;
        private ItemIdList absoluteIdList;
        private int cachedHashCode = -1;

        private bool initializationDone;
        private bool checkBoxesEnabled;
        private IDropTargetHelper comDropTarget;
        private System.Runtime.InteropServices.ComTypes.IDataObject comDataObject;
        private bool allowDragEnabled = true;
        private ShellTreeNode currentDragNode;
        /// <summary>
        /// Default drag effects are scroll, move and copy, with no link.
        /// </summary>
        private System.Windows.Forms.DragDropEffects copyMode = System.Windows.Forms.DragDropEffects.Scroll | System.Windows.Forms.DragDropEffects.Move | System.Windows.Forms.DragDropEffects.Copy;
        private IDropTarget dropHandler;
        private ShellTreeNode anchorNode;
        private ShellTreeNode dropTargetNode;
        private int dragKeyState;
        private int dragStartY;

        private int autoExpandDelay = 1600;
        private int autoScrollDelay = 150;
        private bool isSortingEnabled = true;
        private bool isDragging;
        private ContextMenuStrip contextMenuStrip;
        private bool isContextMenuOpen;
        private ShellTreeNode cutNode;
        private ShellTreeNode lastSelectedNode;
        private MultipleRoots multipleRoots;

        /// <summary>
        /// Captured on the thread that runs the constructor and handed to GetTreeViewChildren for
        /// every child enumeration.
        /// </summary>
        private System.Threading.SynchronizationContext uiSyncContext;
        private PathCollection pasteFiles;
        /// <summary>
        /// SetEditableCaption writes this through a ref argument when editing starts.
        /// OnAfterLabelEdit cancels when the committed label still equals it.
        /// </summary>
        private string editedLabel = string.Empty;
        /// <summary>
        /// Set only while OnAfterLabelEdit runs, so ChangeNotificationHandler ignores the
        /// notifications caused by the control's own rename.
        /// </summary>
        private bool fileChangeSuppressed;
        /// <summary>
        /// Scratch list reused by every FillFolder call. It is cleared at the start, sorted with
        /// this control as the IComparer, then copied into the node in one AddRange.
        /// </summary>
        private System.Collections.ArrayList pendingNodes = new ArrayList();

        private System.Windows.Forms.Timer editDelayTimer;
        private System.Windows.Forms.Timer collapseTimer;
        private int pendingOperationCount;

        private const int FolderIconIndex = 19;
        private const int ShellIconIndex = 35;

        #endregion

        #region Delegates
        private System.EventHandler<AddTreeNodeEventArgs> addTreeNodeHandler;
        private System.EventHandler<UpdateFolderEventArgs> folderUpdated;
        private System.EventHandler<OperationEventArgs> operationHandler;
        private System.EventHandler<BeforeShellCommandEventArgs> beforeShellCommandHandler;
        private System.EventHandler<InvokeCommandEventArgs> beforeInvokeCommandHandler;
        private System.EventHandler<BeforeShellDropEventArgs> beforeShellDrop;
        #endregion

        private bool contextMenuPending;
        private ShellControlConnector controlConnector;
        private EventHandler initializedHandler;
        private bool showFilesFlag = true;
        private bool needsRefresh = true;
        private bool isLoadingFolder;
        private bool contextMenuEnabled = true;
        private bool isCheckStateRefreshing;
        private bool autoExpandFlag = true;
        private bool filesShown;
        private Color compressedColor;
        private Color encryptedColor;
        private EventHandler checkStateHandler;
        private EventHandler<NodeCheckStateChangedEventArgs> checkStateChangedHandler;


        #region Initialization and OnCreateControl


        /// <summary>
        /// Creates a ShellTreeView
        /// </summary>
        public ShellTreeView()
            : base() {
            // If the constructing thread has no synchronization context, this is null and
            // enumeration receives null.
            uiSyncContext = SynchronizationContext.Current;

            base.ShowRootLines = false;
            base.ShowLines = false;
            base.HideSelection = false;
            this.changeDelayMs = DefaultChangeDelay;
            this.ChangeInterval = this.ChangeDelay;
            this.changeTimer.Tick += this.OnRefreshTimerTick;
            base.Sorted = false;
            this.LabelEdit = true;
            this.AllowDrop = true;
            this.ShellContextMenu = true;
            this.multipleRoots = Cysaren.Shell.MultipleRoots.MultipleRoots;
            this.ShowRootLines = true;
            this.changeNotifier.BeginInit();
            this.changeNotifier.Enabled = true;
            // Every node is drawn by the control itself, not by the native tree.
            this.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            this.UseSystemFont = true;
            this.ShellDragDrop = true;
        }

        /// <summary>
        /// Acts as a one-shot timer: it stops itself and sets the interval to 1 ms for the next
        /// start, then reports the currently selected node as the new path.
        /// </summary>
        private void OnRefreshTimerTick(object sender, EventArgs e) {
            changeTimer.Enabled = false;
            changeTimer.Interval = 1;
            InformPathChanged(SelectedNode);
        }

        /// <summary>
        /// Forces native handle creation so that handle-dependent calls can run before the control
        /// is shown.
        /// </summary>
        internal void EnsureHandleCreated() {
            if (!base.IsHandleCreated) {
                this.CreateHandle();
            }
        }

        internal System.Windows.Forms.Timer RefreshTimer {
            get {
                return changeTimer;
            }
        }

        /// <summary>
        /// SF_UNDEFINED is the sentinel meaning no root has been set; rootFolder also starts with
        /// this value.
        /// </summary>
        internal bool HasRootedFolder() {
            return this.RootedAt != ShellTreeNode.SF_UNDEFINED;
        }

        /// <summary>
        /// Initializes the <see cref="ShellTreeView"/>
        /// </summary>
        protected override void OnCreateControl() {
            base.OnCreateControl();

            // Runs only when the tree is empty or holds a single node, so a tree that is already
            // populated is left alone.
            if (this.Nodes.Count <= 1) {
                // Captured before RootedAt is reassigned, because the reassignment rebuilds the
                // nodes; the selection is restored from this id list afterwards if it is still
                // valid.
                ItemIdList pathForSelection = (this.SelectedNode != null) ? this.SelectedNode.AbsoluteItemIdList : null;
                // this triggers default initialization
                this.RootedAt = this.RootedAt;
                if ((pathForSelection != null) && (pathForSelection.IsInvalid == false)) {
                    this.GotoFolderIdList(pathForSelection, GotoFolderIdListAction.Select);
                }
            }

            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }


        /// <summary>
        /// Private method. Used for initializing structures
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(System.EventArgs e) {
            base.OnHandleCreated (e);
            // A caller-supplied ImageList is kept; the system small-icon list is used only as a
            // fallback.
            if ((base.ImageList == null)) {
                this.systemImageList.SetSystemImageList(this);
            }

            //Set the default filter for (shell) filesystem events
            changeNotifier.EventFilter = NotificationEvents.SHCNE_DELETE | NotificationEvents.SHCNE_MKDIR | NotificationEvents.SHCNE_RMDIR
                | NotificationEvents.SHCNE_MEDIAINSERTED | NotificationEvents.SHCNE_MEDIAREMOVED | NotificationEvents.SHCNE_DRIVEREMOVED
                | NotificationEvents.SHCNE_DRIVEADD | NotificationEvents.SHCNE_NETSHARE | NotificationEvents.SHCNE_UPDATEDIR
                | NotificationEvents.SHCNE_DRIVEADDGUI | NotificationEvents.SHCNE_RENAMEFOLDER;
            // SHCNE_DELETE is already in the base filter. Showing files adds item creation and
            // item rename, so file nodes are kept current as well.
            if (this.ShowFiles == true) {
                this.changeNotifier.EventFilter |= NotificationEvents.SHCNE_DELETE | NotificationEvents.SHCNE_CREATE | NotificationEvents.SHCNE_RENAMEITEM;
            }

            this.changeNotifier.ChangePIDL += new EventHandler<ChangeNotificationPidlEventArgs>(this.ChangeNotificationHandler);
            this.changeNotifier.Recursive = true;
        }

        #endregion
        #region FilesystemNotification




        /// <summary>
        /// Releases all resources used by the TreeView control
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources</param>
        protected override void Dispose(bool disposing) {
            // Managed cleanup runs only when disposing: the notifier stops delivering events and
            // the connector link is cleared.
            if (disposing) {
                if (this.changeNotifier != null) {
                    this.changeNotifier.Dispose();
                }
                this.ShellControlConnector = null;
            }
            // Runs even when finalizing, and cancels background work queued under this instance's
            // hash tag.
            WorkerThreadPool.Instance.TerminateWorkItemsForTag(this.InstanceHash);
            base.Dispose(disposing);
        }
         #region ChangeNotificationHandler
        /// <summary>
        /// Handles file/folder changes
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the shwlchangenotificationpidleventargs</param>
        /// <remarks>Self Maintained </remarks>
        protected void ChangeNotificationHandler(object sender, ChangeNotificationPidlEventArgs e) {
            // Notifications are dropped while initializing, before a handle exists, during a label
            // edit, during the control's own rename, and in the designer.
            bool ignoreNotification = 
                (this.IsInitializing) 
                ||
                (base.IsHandleCreated == false) 
                ||
                (this.IsEditing) 
                ||
                (this.fileChangeSuppressed)
                ||
                (base.DesignMode)
            ;

            if (ignoreNotification) {
                return;
            }


            if (e == null) {
                throw new ArgumentNullException("e");
            }

            ShellTreeNode itemNode = null;

            // Each event type chooses one GotoFolderIdList action. Any event not listed here
            // refreshes the parent of Pidl1.
            switch (e.Event) {
                case NotificationEvents.SHCNE_CREATE:
                case NotificationEvents.SHCNE_MKDIR:
                    // If the Check lookup returns false and a node is selected, the selected node
                    // is refreshed instead.
                    if (!this.GotoFolderIdList(e.Pidl1, ShellTreeView.GotoFolderIdListAction.Check) && this.SelectedNode != null) {
                        this.RefreshNodeSafe(this.SelectedNode, false);
                    }
                    break;
                case NotificationEvents.SHCNE_DELETE:
                case NotificationEvents.SHCNE_RMDIR:
                case NotificationEvents.SHCNE_DRIVEREMOVED:
                    this.GotoFolderIdList(e.Pidl1, ShellTreeView.GotoFolderIdListAction.Delete);
                    break;
                case NotificationEvents.SHCNE_MEDIAREMOVED:
                case NotificationEvents.SHCNE_NETSHARE:
                case NotificationEvents.SHCNE_NETUNSHARE:
                case NotificationEvents.SHCNE_UPDATEDIR:
                case NotificationEvents.SHCNE_UPDATEITEM:
                    this.GotoFolderIdList(e.Pidl1, ShellTreeView.GotoFolderIdListAction.Refresh);
                    break;
                case NotificationEvents.SHCNE_CONTENTSCHANGED:
                    this.GotoFolderIdList(e.Pidl1, ShellTreeView.GotoFolderIdListAction.Add);
                    break;
                // Custom event: the node matching Pidl1 drops its cached browser, and the tree is
                // not changed.
                case ReleaseBrowserEvent:
                    itemNode = this.FindNode(e.Pidl1, true);
                    if (itemNode != null) {
                        itemNode.ReleaseShellBrowser();
                    }
                    break;
                case NotificationEvents.SHCNE_RENAMEITEM:
                case NotificationEvents.SHCNE_RENAMEFOLDER:
                    // Nothing to do when there is no source or when the source and target are
                    // equal.
                    if (e.Pidl1 == null || e.Pidl1.Equals(e.Pidl2)) {
                        break;
                    }
                    itemNode = this.FindNode(e.Pidl1, false);
                    if (itemNode == null || ItemIdList.IsNullOrInvalid(e.Pidl2)) {
                        break;
                    }
                    // Pidl2 is reloaded before the lookup. If a node already exists for the new id
                    // list and it is this same node, UpdatePath is skipped.
                    e.Pidl2.Reload();
                    var node2 = this.FindNode(e.Pidl2, false);
                    if (node2 != itemNode) {
                        itemNode.UpdatePath(e.Pidl2);
                    }
                    break;
                default:
                    this.GotoFolderIdList(e.Pidl1, ShellTreeView.GotoFolderIdListAction.RefreshParent);
                    break;
            }

            // The cast to object forces a reference null test and bypasses any overloaded ==
            // operator.
            if ((object)this.ShellControlConnector != null) {
                // Bitmask test: the event is a rename of an item or folder and both id lists
                // exist, so the connector's selection list can follow the path change.
                if ((e.Event & (NotificationEvents.SHCNE_RENAMEITEM | NotificationEvents.SHCNE_RENAMEFOLDER)) != NotificationEvents.SHCNE_NONE
                    && e.Pidl1 != null && e.Pidl2 != null) {
                    this.ShellControlConnector.SelectionList.PathWasRenamed(e.Pidl1.Path, e.Pidl2.Path);
                }
            }
            // Second pass for items under My Computer. The My Computer prefix is removed and the
            // handler runs again with the shorter relative id lists. For example, if the My
            // Computer list has 1 item and Pidl1 has 3, then GetPart(1, 2) passes on the last 2
            // items.
            if (ItemIdList.GetForSpecialFolder(ShellFolder.MyComputer).IsParentOf(e.Pidl1)) {
                int index = ItemIdList.GetForSpecialFolder(ShellFolder.MyComputer).Count;
                ItemIdList nodePidl2 = null;
                // Only id lists strictly longer than the My Computer list qualify, so My Computer
                // itself is not dispatched again.
                if (e.Pidl1.Count > index) {
                    ItemIdList item;
                    try {
                        item = e.Pidl1.GetPart(index, e.Pidl1.Count - index);
                        if (!ItemIdList.IsNullOrInvalid(e.Pidl2)) {
                            if (ItemIdList.GetForSpecialFolder(ShellFolder.MyComputer).IsParentOf(e.Pidl2)) {
                                nodePidl2 = e.Pidl2.GetPart(index, e.Pidl2.Count - index);
                            }
                        }
                    } catch (ArgumentOutOfRangeException) {
                        return;
                    }
                    // nodePidl2 stays null when Pidl2 is invalid or lies outside My Computer.
                    ChangeNotificationPidlEventArgs changeNotificationPidlEventArgs = new ChangeNotificationPidlEventArgs(e.Event, item, nodePidl2);
                    this.ChangeNotificationHandler(sender, changeNotificationPidlEventArgs);
                }
            }
        }

        #endregion

        #endregion



        

        #region OnBeforeExpand and OnBeforeCollapse
        


        /// <summary>
        /// Populates a folder before it is expanded
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e) {
            // Notifier updates are held while the folder is populated and released in finally, so
            // a failed fill cannot leave the notifier paused. The base event fires only
            // afterwards.
            this.changeNotifier.BeginUpdate();
            try {
                ShellTreeNode current = (ShellTreeNode)e.Node;
                // Nodes in the FavoritesTreeControlScope special folder get RefreshPending, which
                // makes FillFolder expand them once children are added.
                if (current.AbsoluteItemIdList != null
                    && current.AbsoluteItemIdList.IsSpecialFolder(ShellFolder.FavoritesTreeControlScope)) {
                    current.RefreshPending = true;
                }

                // A BasicTreeNode as the first child is the placeholder for a folder that has not
                // been listed yet. Nodes already filled are not listed again.
                if (current.HasChildren && (current.Nodes[0] is BasicTreeNode)) {
                    FillFolder(current);
                }
                // Pushes this node's check state down to the newly visible children.
                if (this.CheckBoxes) {
                    current.RefreshCheckState(ShellTreeNode.RefreshDirection.DESCEND);
                }
            } finally {
                this.changeNotifier.EndUpdate();
            }
            base.OnBeforeExpand(e);
        }
        /// <summary>
        /// Clears RefreshPending. For a folder marked access denied, the children and browser are
        /// dropped and HasChildren stays true, so the expand button remains.
        /// </summary>
        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e) {
            ShellTreeNode current = e.Node as ShellTreeNode;

            current.RefreshPending = false;
            base.OnBeforeCollapse(e);
            if (current.GetFlag(HeaderFlags.AccessDenied)) {
                current.ReleaseShellBrowser();
                current.Nodes.Clear();
                current.HasChildren = true;
            }
        }
        #endregion
        #region LabelEdit

        /// <param name="e"></param>  
        /// <remarks>This methods invokes the LabelEdit control on the selected filesystem object </remarks>
        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e) {
            // Nodes that are not ShellTreeNodes get no rename check and no base event.
            ShellTreeNode currentNode = e.Node as ShellTreeNode;
            if (currentNode == null) {
                return;
            }


            // A temporary browser copied from the template is pointed at the node. It falls back
            // to LastPart when it yields no relative id list. CanRename decides whether the edit
            // is cancelled, and using disposes the browser.
            if (currentNode.AbsoluteItemIdList != null && currentNode.AbsoluteItemIdList.IsInvalid == false) {
                using (var editSimulator = new ShellBrowser(browser)) {
                    editSimulator.AbsoluteItemIdList = currentNode.AbsoluteItemIdList;

                    if (editSimulator.ItemIdList == null) {

                        editSimulator.ItemIdList = currentNode.LastPart;
                    }

                    e.CancelEdit = !editSimulator.CanRename();
                }
            }

            // The base event fires after the rename check, so handlers see that result and can
            // still change CancelEdit.
            base.OnBeforeLabelEdit(e);   // fire event
            if (!e.CancelEdit) {

                // Sends message 4367 to the tree handle. A non-zero result is passed as a window
                // handle to SetEditableCaption, which also fills editedLabel.
                IntPtr hwnd = NativeMenuMethods.MenuApi.SendMessage(new HandleRef(this, base.Handle), 4367, IntPtr.Zero, IntPtr.Zero);
                if (hwnd != IntPtr.Zero) {
                    ShellControlHelper.SetEditableCaption(hwnd, currentNode, currentNode.Text, ref editedLabel);
                }
            }
        }


        /// <summary>
        /// Renames the file system object 
        /// </summary>
        /// <param name="e"></param>      
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e) {
            // The suppression flag is set inside try and cleared in finally, so the early returns
            // below also reset it.
            try {
                fileChangeSuppressed = true;
                // An empty label, or one equal to the label captured at edit start, cancels. For
                // example, "Docs" committed as "Docs" renames nothing.
                if (string.IsNullOrEmpty(e.Label) || editedLabel == e.Label) {
                    e.CancelEdit = true;
                }
                if (e.CancelEdit) {

                    return;
                }
                ShellTreeNode currentNode = e.Node as ShellTreeNode;


                // A node that is not a ShellTreeNode cancels the edit, which also keeps the rename
                // block below from running.
                if (currentNode == null) {
                    e.CancelEdit = true;
                }

                // Handlers of the "rename" command can take over. If they mark it processed, the
                // control does not rename the item itself.
                InvokeCommandEventArgs invokeCommand = new InvokeCommandEventArgs("rename");

                OnInvokeCommand(invokeCommand);


                if (invokeCommand.InvocationProcessed) {
                    e.CancelEdit = true;
                }
                if (!e.CancelEdit) {
                    PathCollection source = new PathCollection();
                    // Rename(e.Label, true) reports success. On success the operation is raised
                    // and the path change is reported; on failure the edit is cancelled and
                    // reopened so the user can try again.
                    if (currentNode.Rename(e.Label, true)) {
                        source.Add(currentNode.FullPath);
                        OnOperation(ShellOperation.Rename, source, currentNode.FullPath);

                        // If the selected node is the folder the template browser shows, that node
                        // is reported; otherwise the renamed node is.
                        if (this.SelectedNode != null && SelectedNode.FullPath.Equals(browser.Folder)) {
                            InformPathChanged(this.SelectedNode);
                        } else {
                            InformPathChanged(currentNode);
                        }
                    } else {
                        e.CancelEdit = true;
                        currentNode.BeginEdit();
                    }
                }
                // Reached only when the edit was not cancelled early, so the base event does not
                // fire for empty or unchanged labels.
                base.OnAfterLabelEdit(e);
            }
            finally {
                fileChangeSuppressed = false;
            }

        }





        #endregion


        #region Populators





        /// <summary>
        /// Populates TreeNode with Childnodes
        /// </summary>
        /// <param name="parentNode">The node to populate</param>
        protected void FillFolder(ShellTreeNode parentNode) {
            // Returns early for a null node, a marked node, an access-denied folder, or a missing
            // or invalid id list, leaving the node as it is.
            if ((parentNode == null)
                || (parentNode.IsMarked)
                || (parentNode.GetFlag(HeaderFlags.AccessDenied))
                || parentNode.AbsoluteItemIdList == null
                || parentNode.AbsoluteItemIdList.IsInvalid) {
                return;
            }


            // The change timer's Enabled state is saved here and restored in finally after
            // population.
            bool isEnabled = this.changeTimer.Enabled;
            using (new SetCursor()) {

                // Painting is suspended for the whole fill. EndUpdate in finally also covers the
                // early returns.
                base.BeginUpdate();
                pendingNodes.Clear();
                try {

                    // first clear the current node - always !
                    parentNode.Nodes.Clear();

                    // preinintialize the browser
                    parentNode.Browser = new ShellBrowser(browser);
                    // If the folder no longer exists, the method returns with the node already
                    // cleared and the browser assigned.
                    try {
                        parentNode.Browser.FolderIdList = parentNode.AbsoluteItemIdList;
                    } catch (System.IO.DirectoryNotFoundException) {
                        return;
                    }

                    try {
                        // populate node with sub folders and co
                        ShellBrowserBase.AsyncResult result = parentNode.Browser.GetTreeViewChildren(this.ShellChangeNotifier, uiSyncContext);
                        // An access-denied folder gets the flag that later makes this method
                        // return early, and that OnBeforeCollapse uses to reset the node.
                        if (result == ShellBrowserBase.AsyncResult.AccessDenied) {
                            parentNode.RefreshPending = true;
                            parentNode.SetFlag(HeaderFlags.AccessDenied, true);
                        } else {
                            while (result == ShellBrowserBase.AsyncResult.MoreDataAvailable) {
                                ShellTreeNode new_node = CreateShellTreeNode(parentNode, parentNode.Browser);

                                if (new_node != null) {
                                    pendingNodes.Add(new_node);
                                }

                                result = parentNode.Browser.GetTreeViewChildren(this.ShellChangeNotifier, uiSyncContext);
                            }
                            // The browser is needed only during enumeration, so it is released
                            // once listing ends.
                            parentNode.ReleaseShellBrowser();

                            if (pendingNodes.Count > 0) {

                                // Sorts children 
                                if (parentNode.SpecialFolder != ShellFolder.Desktop) {
                                    this.pendingNodes.Sort(this);
                                }

                                // Removes a leading placeholder if one is present before the real
                                // children are added.
                                if (parentNode.Nodes.Count > 0) {
                                    if (parentNode.Nodes[0] is BasicTreeNode) {
                                        parentNode.Nodes.RemoveAt(0);
                                    }
                                }

                                // All children are added in a single AddRange rather than one at a
                                // time.
                                ShellTreeNode[] children = (ShellTreeNode[])pendingNodes.ToArray(typeof(ShellTreeNode));
                                parentNode.Nodes.AddRange(children);

                                // Nodes flagged RefreshPending, such as the favorites scope, are
                                // expanded right away.
                                if (parentNode.RefreshPending) {
                                    parentNode.Expand();
                                }
                            }
                        }
                    } catch (System.UnauthorizedAccessException)  {
                    }

                    // Non-root nodes with a UNC path are registered with the notifier's directory
                    // list so their changes are reported.
                    if (parentNode.Level > 0) {
                        if (PathCollection.IsUNCPath(parentNode.FullPath)) {
                            changeNotifier.Directories.Add(parentNode.FullPath);
                        }
                    }
                    return;
                } finally {
                    base.EndUpdate();

                    this.changeTimer.Enabled = isEnabled;
                }
            }
        }



        #endregion


    }
    #endregion
}
