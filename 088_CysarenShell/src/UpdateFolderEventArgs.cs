/*
 * Two event argument classes. One pairs a ShellTreeNode with the object that raised the folder
 * update. The other offers a node with a CanAdd flag that handlers can clear.
 */
using System;

namespace Cysaren.Shell {
    public class UpdateFolderEventArgs : EventArgs {
        private ShellTreeNode node;
        private Object sender;
        public ShellTreeNode Node {
            get { return this.node; } 
        }
        public Object Sender {
            get { return this.sender; }
        }


        public UpdateFolderEventArgs(Object p_Sender, ShellTreeNode p_Node) {
            this.sender = p_Sender;
            this.node = p_Node;
        }
    }

    public class AddTreeNodeEventArgs : EventArgs {
        /// <summary>
        /// Starts true, so the node counts as addable unless a handler sets CanAdd to false.
        /// </summary>
        private bool canAdd = true;
        private ShellTreeNode node;
        public ShellTreeNode Node { get { return this.node; } }

        public AddTreeNodeEventArgs(ShellTreeNode aNode) {
            this.node = aNode;
        }

		[System.ComponentModel.DefaultValueAttribute(true)]
		public bool CanAdd {
            get { return this.canAdd; }
            set { this.canAdd = value; }
        }

        /// <summary>
        /// Reads FullPath from the node on each access, so a null node passed to the constructor
        /// makes this throw.
        /// </summary>
        public string FullPath { get { return this.node.FullPath; } }
    }
}
