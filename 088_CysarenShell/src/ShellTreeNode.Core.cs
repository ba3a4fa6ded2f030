using System;
using System.Runtime.InteropServices;

namespace Cysaren.Shell
{
    public partial class ShellTreeNode
    {
        /// <summary>
        /// The root of a tree that is not rooted at any folder yet.
        /// </summary>
        internal const ShellFolder SF_UNDEFINED = ShellFolder.Undefined;

        /// <summary>
        /// The extended state of a tree item (TVITEMEX).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct ItemState2
        {
            public ItemMask mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            public IntPtr pszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
            public int iIntegral;
            public int stateEx;
        }

        /// <summary>
        /// Sorts the children with the tree's order.
        /// </summary>
        public void Sort()
        {
            ShellTreeView tree = this.TreeView;
            if (tree == null || this.Nodes.Count < 2)
                return;
            System.Collections.ArrayList children = new System.Collections.ArrayList(this.Nodes);
            children.Sort(tree);
            tree.BeginUpdate();
            try
            {
                this.Nodes.Clear();
                foreach (System.Windows.Forms.TreeNode child in children)
                    this.Nodes.Add(child);
            }
            finally
            {
                tree.EndUpdate();
            }
        }
    }

    /// <summary>
    /// The child of a node whose children are not loaded yet.
    /// </summary>
    internal class PlaceholderNode : BasicTreeNode
    {
    }
}
