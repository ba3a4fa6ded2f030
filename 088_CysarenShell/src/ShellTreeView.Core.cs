using System.Windows.Forms;

namespace Cysaren.Shell
{
    public partial class ShellTreeView
    {
        internal ShellBrowser workerShellBrowser = new ShellBrowser();
        internal ShellTreeNode dropHighlightRestoreNode;

        /// <summary>
        /// True while a verb of the context menu may open the item after navigating to it.
        /// </summary>
        internal bool PerformOpenActionAfterNavigation { get; set; }

        /// <summary>
        /// The tag of this tree's background work.
        /// </summary>
        internal int workerGroup
        {
            get { return InstanceHash; }
        }

        /// <summary>
        /// True when the tree is rooted at a file-system folder rather than a special folder.
        /// </summary>
        internal bool UsingFileSystemPath
        {
            get { return !string.IsNullOrEmpty(fileSystemFolderPath); }
        }

        internal void RefreshNode(ShellTreeNode p_Node, bool p_Recursive)
        {
            RefreshNode(p_Node, p_Recursive, false);
        }

        private void SetCheckBoxImageList(ImageList pImageList)
        {
            StateImageList = pImageList;
        }

        /// <summary>
        /// Finds the node of an item id list and applies the action to it; false when the node is
        /// not in the tree.
        /// </summary>
        protected bool GotoFolderIdList(ItemIdList p_ItemIdList, GotoFolderIdListAction p_Action)
        {
            if (ItemIdList.IsNullOrInvalid(p_ItemIdList) && p_Action != GotoFolderIdListAction.Delete)
                return false;
            if ((object)p_ItemIdList == null)
                return false;

            ShellTreeNode node;
            switch (p_Action)
            {
                case GotoFolderIdListAction.Select:
                case GotoFolderIdListAction.Edit:
                    node = FindNode(p_ItemIdList, true);
                    if (node == null)
                        return false;
                    SelectedNode = node;
                    node.EnsureVisible();
                    if (p_Action == GotoFolderIdListAction.Edit && LabelEdit)
                        node.BeginEdit();
                    return true;

                case GotoFolderIdListAction.Refresh:
                    node = FindNode(p_ItemIdList, false);
                    if (node == null)
                        return false;
                    RefreshNode(node, false, false);
                    return true;

                case GotoFolderIdListAction.Delete:
                    node = FindNode(p_ItemIdList, false);
                    if (node == null)
                        return false;
                    node.Remove();
                    return true;

                default:
                    // Add, Check and RefreshParent refresh the parent's node, which adds the new
                    // child or drops the vanished one.
                    ItemIdList parent = p_ItemIdList.Parent;
                    if ((object)parent == null)
                        return false;
                    node = FindNode(parent, false);
                    if (node == null)
                        return false;
                    if (p_Action == GotoFolderIdListAction.Check && !node.IsExpanded)
                    {
                        node.HasChildren = true;
                        return true;
                    }
                    RefreshNode(node, false, false);
                    return true;
            }
        }
    }
}
