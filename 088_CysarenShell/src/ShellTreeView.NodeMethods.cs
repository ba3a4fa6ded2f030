using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cysaren.Windows;
using Cysaren.Windows.NativeMethods;

namespace Cysaren.Shell
{
    #region ShellTreeView Control

    public partial class ShellTreeView : TreeView, IShellControl, IShellControlConnectorTarget,
                                         ISupportInitialize, ISupportInitializeNotification, IComparer,
                                         IShellCommandInvokable
    {
        #region Private Methods

        /// <summary>
        /// Returns null and adds nothing for a null or invalid id list.
        /// </summary>
        private ShellTreeNode CreateNodeForItem(ItemIdList p_IdList)
        {
            if (p_IdList == null || p_IdList.IsInvalid) return null;

            ShellTreeNode pFirstNode = RootNode;

            ShellTreeNode pNode = null;

            // When a root already exists and visual styles are in use on Vista or later, an extra
            // marked node with the empty id list is added ahead of the new root. Reusing pNode
            // below means the caller always gets the real root, not this extra node.
            if (pFirstNode != null)
            {
                if (ShellBrowserBase.IsVistaOrLater)
                {
                    if (Application.RenderWithVisualStyles && UseSystemStyles)
                    {
                        pNode = new ShellTreeNode(ItemIdList.EmptyIdList, null, null,
                            true);
                        pNode.IsMarked = true;
                        Nodes.Add(pNode);
                        pNode.ResetVisualStyle();
                    }
                }
            }
            pNode = new ShellTreeNode(p_IdList, null, null,
                true);
            if (p_IdList.SpecialFolder == ShellFolder.Desktop)
            {
                pNode.Text = ShellBrowserBase.GetDesktopName();
                Nodes.Add(pNode);
                // The desktop root is always given an expand button.
                pNode.HasChildren = true;
            }
            else
            {
                browser.AbsoluteItemIdList = p_IdList;
                pNode.Text = p_IdList.Caption;
                Nodes.Add(pNode);
                // With files or hidden items shown the root is made expandable without asking the
                // shell. Otherwise browser, pointed at this id list just above, decides through
                // HasSubFolders.
                pNode.HasChildren = ShowFiles || ShowHidden || browser.HasSubFolders;
            }

            pNode.ImageIndex = SystemImageList.GetIndexFromItemIdList(p_IdList, false);
            // The second index is the icon for the selected state.
            pNode.SelectedImageIndex = SystemImageList.GetIndexFromItemIdList(p_IdList, true);
            return pNode;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds a root node to the ShellTreeView using a file path.
        /// </summary>
        /// <param name="pFolderPath">The file path.</param>
        /// <returns></returns>
        public ShellTreeNode AddRoot(string pFolderPath)
        {
            ShellTreeNode pResult = null;
            ItemIdList pIdList = ItemIdList.Parse(pFolderPath);
            if (!pIdList.IsInvalid)
            {
                pResult = CreateNodeForItem(pIdList);
            }
            // Null when the path does not parse to a valid id list.
            return pResult;
        }

        /// <summary>
        /// Adds a root node to the ShellTreeView using a special folder.
        /// </summary>
        /// <param name="pSpecialFolder">The shell special folder.</param>
        /// <returns></returns>
        public ShellTreeNode AddRoot(ShellFolder pSpecialFolder)
        {
            ShellTreeNode pResult = null;
            // None and Custom cannot be turned into an id list, so they give null and add no node.
            if (!pSpecialFolder.Equals(ShellFolder.None) && !pSpecialFolder.Equals(ShellFolder.Custom))
            {
                ItemIdList pIdList = new ItemIdList(pSpecialFolder);
                if (!pIdList.IsInvalid)
                {
                    pResult = CreateNodeForItem(pIdList);
                }
            }
            return pResult;
        }

        public void ClearRoots()
        {
            BeginUpdate();
            SuspendLayout();
            try
            {
                // Supress re-fetch
                SelectedNode = null;
                // The change notifier is detached from the root of the tree being cleared.
                ShellChangeNotifier.RootFolder = null;
                Nodes.Clear();
            }
            finally
            {
                // Runs even if clearing throws, so layout and painting are always resumed.
                ResumeLayout();
                EndUpdate();
            }
        }

        /// <summary>
        /// Seek for a specified sub folder and select it.
        /// </summary>
        /// <param name="p_FolderName">The folder name to look for.</param>
        /// <returns></returns>
        public bool SelectSubFolder(string p_FolderName)
        {
            if (p_FolderName == null) throw new ArgumentNullException("p_FolderName");

            if (SelectedNode != null)
            {
                if (!SelectedNode.IsExpanded)
                {
                    // A collapsed node is expanded first so its children exist before they are
                    // searched.
                    SelectedNode.Expand();
                }

                foreach (ShellTreeNode pNode in SelectedNode.Nodes)
                {
                    // Exact, case-sensitive match; the first child with that text wins.
                    if (pNode.Text.Equals(p_FolderName))
                    {
                        SelectedNode = pNode;
                        return true;
                    }
                }
            }
            // Also false when nothing is selected.
            return false;
        }

        /// <summary>
        /// Creates a new directory in the current folder.
        /// </summary>
        [Description("Creates a new directory in the current folder.")]
        public void CreateDir(string p_Path, string p_FolderName, bool p_EditMode)
        {
            // An empty or null name falls back to LocalizedStrings.OsSpecificText.
            if (String.IsNullOrEmpty(p_FolderName))
            {
                p_FolderName = LocalizedStrings.OsSpecificText;
            }

            String path = Cysaren.Shell.IO.ShellPathHelper.Combine(p_Path, p_FolderName);

            ShellDragHelper.NativeDragDrop.ExecuteShellSafely(path, ShowErrorMessages);

            ShellChangeNotifier.SendChangeNotify(NotificationEvents.CreateFolder, path);

            if (p_EditMode)
            {
                // The tree is refreshed before going to the new folder so it has a node to edit.
                FullRefresh();
                GotoFolderIdList(new ItemIdList(path), GotoFolderIdListAction.Edit);
            }
        }

        /// <summary>
        /// Creates the dir.
        /// </summary>
        /// <param name="p_FolderName">Name of the p_ folder.</param>
        /// <param name="p_EditMode">if set to <c>true</c> [p_ edit mode].</param>
        /// <returns></returns>
        public bool CreateDir(string p_FolderName, bool p_EditMode)
        {
            if (String.IsNullOrEmpty(p_FolderName))
            {
                p_FolderName = LocalizedStrings.OsSpecificText;
            }

            bool pResult = false;
            if (SelectedNode != null)
            {
                if (SelectedNode.CreateFolder(p_FolderName))
                {
                    // True once the folder is created, even if no node with that name is found
                    // below.
                    pResult = true;
                    // Expanding a collapsed node fills in its children, the new folder included.
                    // An already expanded node needs SmartRefresh to pick it up, then is expanded
                    // again if the refresh left it collapsed.
                    if (!SelectedNode.IsExpanded)
                    {
                        SelectedNode.Expand();
                    }
                    else
                    {
                        SmartRefresh();
                        if (!SelectedNode.IsExpanded)
                        {
                            SelectedNode.Expand();
                        }
                    }
                    IEnumerator pEnumNode = SelectedNode.Nodes.GetEnumerator();
                    while (pEnumNode.MoveNext())
                    {
                        ShellTreeNode pNode = pEnumNode.Current as ShellTreeNode;
                        if (pNode != null)
                        {
                            // Exact, case-sensitive match; the search stops at the first hit.
                            if (pNode.Text.Equals(p_FolderName))
                            {
                                SelectedNode = pNode;
                                if (p_EditMode)
                                {
                                    // Editing starts from a 20 ms WinForms timer rather than
                                    // directly, so BeginEdit runs later on the UI thread.
                                    editDelayTimer = new Timer();
                                    editDelayTimer.Interval = 20;
                                    editDelayTimer.Tick += OnEditDelayTick;
                                    editDelayTimer.Start();
                                }
                                break;
                            }
                        }
                    }
                }
            }

            return pResult;
        }

        private void OnEditDelayTick(Object myObject, EventArgs myEventArgs)
        {
            // Stopping on the first tick makes the edit start only once. It applies to whatever
            // node is selected when the tick fires.
            editDelayTimer.Stop();
            SelectedNode.BeginEdit();
        }

        #endregion

        /// <summary> 
        /// This event is raised by the 
        /// OnAddTreeNode method for each AddTreeNodeEventArgs object to indicate 
        /// whether or not the OnAddTreeNode method should add the tree nodes or not. 
        /// </summary>
        /// <param name="p_Node">The new Node being considered for addition/exclusion from the browser.</param>
        protected bool OnAddTreeNode(ShellTreeNode p_Node)
        {
            // With no handler every node is added; otherwise the handler's CanAdd decides.
            EventHandler<AddTreeNodeEventArgs> pHandler = addTreeNodeHandler;
            if (pHandler != null)
            {
                AddTreeNodeEventArgs pNodes = new AddTreeNodeEventArgs(p_Node);
                addTreeNodeHandler(this, pNodes);
                return pNodes.CanAdd;
            }
            return true;
        }


        /// <summary>
        /// Creates a ShellTreeNode based upon a ShellBrowser and the current instances nodes.
        /// </summary>
        /// <param name="p_Parent">Node to query for ShellTreeNodes currently connected to the browser</param>
        /// <param name="pShellBrowser">ShellBrowser properties to create a new ShellTreeNode from</param>
        /// <returns></returns>
        protected ShellTreeNode CreateShellTreeNode(ShellTreeNode p_Parent, ShellBrowser pShellBrowser)
        {
            // On Windows 7 or later, when files are shown under the desktop, an item named
            // LocalizedStrings.LabelText (any case) is skipped unless it is enumerable.
            if (ShellBrowserBase.IsWindows7OrLater)
            {
                if (ShowFiles && p_Parent.AbsoluteItemIdList.IsSpecialFolder(ShellFolder.Desktop))
                {
                    if (pShellBrowser.GetShellObjectName().Equals(LocalizedStrings.LabelText, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (!pShellBrowser.IsEnumerable)
                        {
                            return null;
                        }
                    }
                }
            }

            if (ShowOptionsShouldShow(pShellBrowser) == false)
            {
                return null;
            }

            // Children of MyDocuments get true for this argument even when not enumerable.
            ShellTreeNode pNewNode =
                new ShellTreeNode(pShellBrowser.AbsoluteItemIdList, pShellBrowser.GetShellObjectName(),
                                  null, pShellBrowser.IsFolder,
                                  pShellBrowser.IsEnumerable || p_Parent.SpecialFolder == ShellFolder.MyDocuments);

            // A node rejected by the AddTreeNode handler is dropped before its HasChildren is set.
            if (OnAddTreeNode(pNewNode) == false)
            {
                return null;
            }

            // With files shown, only enumerable folders get an expand button. Otherwise every node
            // gets one, and CompleteDetails queues RefreshNodeState to correct it later.
            if (ShowFiles)
            {
                pNewNode.HasChildren = pShellBrowser.IsFolder && pShellBrowser.IsEnumerable;
            }
            else
            {
                pNewNode.HasChildren = true;
            }

            return pNewNode;
        }


        /// <summary>
        /// Creates a node for the shell item and adds it to the parent node.
        /// </summary>
        /// <param name="pParent"></param>
        /// <param name="pShellBrowser"></param>
        /// <returns></returns>
        protected ShellTreeNode AddShellItem(ShellTreeNode pParent, ShellBrowser pShellBrowser)
        {
            ShellTreeNode pResult = CreateShellTreeNode(pParent, pShellBrowser);

            if (pResult != null)
            {
                int numItems = pParent.Nodes.Count;
                // A BasicTreeNode in the first slot is removed as soon as a real child is added.
                if (numItems > 0 && pParent.Nodes[0] is BasicTreeNode)
                {
                    pParent.Nodes.RemoveAt(0);
                }
                pParent.Nodes.Add(pResult);
                // A parent waiting on a refresh is expanded once a child arrives.
                if (pParent.RefreshPending)
                {
                    pParent.Expand();
                }
            }
            return pResult;
        }

        /// <summary>
        /// Runs on a worker thread, queued from CompleteDetails.
        /// </summary>
        private void RefreshNodeState(object state)
        {
            // We need to declare these in advance
            bool hasSubFolders = false, isEnumerable = false;

            // The state object must be cast to the correct type, because the 
            // signature of the WaitCallback delegate specifies type Object. 
            ShellTreeNode pShellTreeNode = state as ShellTreeNode;

            if (pShellTreeNode == null)
                throw new ArgumentNullException("state");
            TreeView pTreeView = pShellTreeNode.TreeView;
            // A node no longer in a tree is ignored.
            if (pTreeView == null) return;
            ShellBrowser pShellBrowser = new ShellBrowser();

            try
            {
                // Nothing is queried once the control has no handle or is being disposed.
                if (pTreeView.IsHandleCreated == false || pTreeView.Disposing)
                {
                    return;
                }

                // The node keeps its expand button only when the item both has subfolders and is
                // enumerable.
                pShellBrowser.AbsoluteItemIdList = pShellTreeNode.AbsoluteItemIdList;

                //HasSubFolders
                hasSubFolders = pShellBrowser.HasSubFolders;

                //IsEnumerable
                isEnumerable = pShellBrowser.IsEnumerable;

                // Update the node
                SetHasChildrenSafe(pShellTreeNode, hasSubFolders && isEnumerable);
            }
            catch (InvalidOperationException)
            {
                // If the TreeView control has been destroyed, ignore the invocation exception.
                return;
            }
            finally
            {
                // The browser is disposed on every path, the early returns included.
                if (pShellBrowser != null)
                {
                    ((IDisposable)pShellBrowser).Dispose();
                }
            }
        }

        private void SetHasChildrenSafe(ShellTreeNode p_Node, bool p_Bool)
        {
            try
            {
                // From a worker thread the update is queued with BeginInvoke and not waited for.
                // The handle is checked again when the delegate runs, since it may be gone by
                // then.
                if (InvokeRequired)
                {
                    MethodInvoker pDelegate = delegate
                    {
                        if (IsHandleCreated)
                        {
                            p_Node.HasChildren = p_Bool;
                        }
                    };

                    BeginInvoke(pDelegate);
                }
                else // set directly
                {
                    p_Node.HasChildren = p_Bool;
                }
            }
            catch (InvalidAsynchronousStateException)
            {
                // Ignore  InvalidAsynchronousStateException gets thrown spuriously.... 
                // We're trying to invoke on a handle that is being destroyed. 
                // We shouldn't be trying to update the node if it's handle is destroyed. 
                // For some reason we can't check IsHandleCreated as a shortcut before the Invoke. 
                // It had the same problem that the InvokeRequired had.
            }
            catch (InvalidOperationException)
            {
                // If the Form control has been destroyed, ignore the invocation exception.
                return;
            }
        }

        /// <summary>
        /// This method does a lot: Among other things, set the ShellTreeNode's text, icon and fore color
        /// and calls the ShellTreeNode's RefreshCheckState
        /// </summary>
        /// <param name="p_Node">p_Node to complete</param>
        /// <param name="p_FullRefresh"></param>
        /// <param name="p_ShellBrowser"></param>
        protected internal void CompleteDetails(ShellTreeNode p_Node, bool p_FullRefresh, ShellBrowser p_ShellBrowser)
        {
            // A null browser falls back to the shared browser field.
            if (p_ShellBrowser == null)
                p_ShellBrowser = browser;

            if (p_Node == null)
                throw new ArgumentNullException("p_Node");

            string pNewName = p_ShellBrowser.GetShellObjectName();
            // The text is assigned only when it differs ordinally.
            if (p_Node.Text.Equals(pNewName, StringComparison.Ordinal) == false)
            {
                p_Node.Text = pNewName;
            }

            // -1 means no icon yet; a generic folder or extension icon is shown until the async
            // fetch below replaces it through SetIcon.
            if (p_Node.ImageIndex == -1)
            {
                p_Node.ImageIndex = p_Node.IsFolder ? SystemImageList.GetFolderIconNumber(false, SystemImageListSize.Small) : SystemImageList.GetIndexFromExtension(Cysaren.Shell.IO.ShellPathHelper.GetExtension(p_Node.FullPath));
            }
            SystemImageListHelper.FetchIconAsync(p_Node.AbsoluteItemIdList, p_Node.IsSelected, false, SystemImageListSize.Small, p_Node.SetIcon, InstanceHash);

            if (ShowFiles == false)
            {
                // With files hidden, expandability is rechecked in the background.
                WorkerThreadPool.Instance.QueueUserWorkItem(RefreshNodeState, p_Node, InstanceHash);
            }

            if (ShowOverlayIcons)
            {
                if (ShowColorCompressed != null && p_ShellBrowser.IsCompressed())
                {
                    p_Node.ForeColor = ShowColorCompressed;
                }
                // Checked after compression, so encrypted colour wins when both apply.
                if (ShowColorEncrypted != null && p_ShellBrowser.IsEncrypted())
                {
                    p_Node.ForeColor = ShowColorEncrypted;
                }
            }

            if (CheckBoxes)
            {
                p_Node.RefreshCheckState();
            }
            if (p_ShellBrowser.HasAttributes(SFGAOF.Ghosted | SFGAOF.Hidden))
            {
                p_Node.Cut = true;
            }

            // Overlays are fetched only on a full refresh with overlay icons shown; otherwise any
            // overlay is cleared to -1.
            if (p_FullRefresh && ShowOverlayIcons)
            {
                using (new SystemImageListOperation(IconFetchFlags.Overlays))
                {
                    SystemImageListHelper.FetchIconAsync(p_Node.AbsoluteItemIdList, false, true, SystemImageListSize.Small, p_Node.SetIcon, InstanceHash);
                }
            }
            else
            {
                p_Node.OverlayImage = -1;
            }

            OnFolderUpdated(new UpdateFolderEventArgs(this, p_Node));
        }


        /// <summary>
        /// Gets a value indicating whether this instance is editing.
        /// </summary>
        /// <value> <c>true</c> if this instance is editing; otherwise, <c>false</c>. </value>
        protected bool IsEditing
        {
            // False when nothing is selected.
            get { return SelectedNode != null && SelectedNode.IsEditing; }
        }

        internal void RefreshNodeSafe(ShellTreeNode pShellTreeNode, bool p_ShowNonFileSystem)
        {
            try
            {
                // Any exception from the refresh is swallowed, so callers never see a failure.
                RefreshNode(pShellTreeNode, p_ShowNonFileSystem, true);
            }
            catch (Exception)
            {
            }
        }

        internal void HandleShellItemChange(BasicTreeNode pShellTreeNode, bool p_ShowNonFileSystem)
        {
        }
    }

    #endregion
}
