/*
 * Adds color properties for compressed and encrypted items, an internal event-suppression flag and
 * small helper types to the tree view. Setting either color first runs a full refresh and then the
 * show-option-changed notification, but only when the new value differs from the stored one. The
 * nested classes package an owner and its arguments behind a parameterless method that calls
 * SetHasChildrenSafe or OnOperation. NodeCallbacks supplies per-node methods matching the
 * NodeAction signature.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cysaren.Shell {
    public partial class ShellTreeView : System.Windows.Forms.TreeView, IShellControl, IShellControlConnectorTarget, global::System.ComponentModel.ISupportInitialize, global::System.ComponentModel.ISupportInitializeNotification, global::System.Collections.IComparer, IShellCommandInvokable {


        [global::System.ComponentModel.DefaultValueAttribute(null), global::System.ComponentModel.DescriptionAttribute("If set, compressed files an folders will be shown in that particular color, show normally otherwise (if null)."), global::System.ComponentModel.CategoryAttribute("Appearance")]
        public global::System.Drawing.Color ShowColorCompressed {
            get {
                return this.compressedColor;
            }
            set {
                // Color.Equals compares value, state and name, so a named color and an ARGB color
                // with the same components count as different and still cause a refresh.
                if (!compressedColor.Equals(value)) {
                    compressedColor = value;
                    // FullRefresh returns before OnShowOptionChanged runs, so listeners are
                    // notified only after the refresh call has finished.
                    this.FullRefresh();
                    this.OnShowOptionChanged();
                }
            }
        }


        [global::System.ComponentModel.DescriptionAttribute("If set, encrypted files an folders will be shown in that particular color, show normally otherwise (if null)."), global::System.ComponentModel.CategoryAttribute("Appearance"), global::System.ComponentModel.DefaultValueAttribute(null)]
        public global::System.Drawing.Color ShowColorEncrypted {
            get {
                return this.encryptedColor;
            }
            set {
                if (!encryptedColor.Equals(value)) {
                    encryptedColor = value;
                    this.FullRefresh();
                    this.OnShowOptionChanged();
                }
            }
        }

        /// <summary>
        ///   Gets or sets a value indicating whether lines are shown
        ///   between root nodes, ie top level nodes (default: False).
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("Indicates whether lines are displayed between root nodes."), global::System.ComponentModel.CategoryAttribute("Behavior"), global::System.ComponentModel.DefaultValueAttribute(false)]
        public new bool ShowRootLines {
            get {
                return base.ShowRootLines;
            }
            // Both accessors pass straight through to TreeView.ShowRootLines; the new declaration
            // changes only the attributes.
            set {
                base.ShowRootLines = value;
            }
        }

        internal bool SuppressEvents {
            get {
                return fileChangeSuppressed;
            }
            // Only reads and writes the fileChangeSuppressed field, with no refresh or
            // notification.
            set {
                fileChangeSuppressed = value;
            }
        }



        /* MISC helper methods */
        private void ExpandIfNeeded(ShellTreeNode node, object arg) {
            // Marked nodes are left alone, and any other node is refreshed with the true flag. The
            // arg parameter is ignored so the method fits the NodeAction shape.
            if (!node.IsMarked) {
                this.RefreshNodeSafe(node, true);
            }
        }

        private delegate void NodeFlagHandler(ShellTreeNode node, bool value);
        private delegate void NodeAction(ShellTreeNode node, object arg);

        /// <summary>
        /// Holds owner, node and recursion flag so Apply can call SetHasChildrenSafe with no
        /// arguments; Owner must be set before Apply or the call throws.
        /// </summary>
        private sealed class HasChildrenUpdate {
            public ShellTreeView Owner;
            public global::Cysaren.Shell.ShellTreeNode Node;
            public bool Recursive;

            internal void Apply() {
                this.Owner.SetHasChildrenSafe(this.Node, this.Recursive);
            }
        }

        private sealed class AfterCommandState {
            public global::Cysaren.Shell.ShellTreeView Owner;
            public global::Cysaren.Shell.ShellCommandEventArgs Args;

            /// <summary>
            /// Reports a Copy operation for the paths in Args and passes null as the last argument.
            /// </summary>
            internal void Execute() {
                this.Owner.OnOperation(global::Cysaren.Shell.ShellOperation.Copy, Args.Paths, null);
            }
        }

        [Serializable]
        private sealed class NodeCallbacks {
            /// <summary>
            /// These static delegates are shared by every ShellTreeView and are null until
            /// assigned, so invoking one before that throws.
            /// </summary>
            public static NodeAction ExpandAction;
            public static NodeAction RefreshAction;
            public static readonly NodeCallbacks Instance = new NodeCallbacks();

            internal void ExpandUnloaded(ShellTreeNode node, object arg) {
                // Only a node whose ImageIndex is -2 has its visual style reset; any other index
                // leaves the node unchanged.
                if (node.ImageIndex == -2) {
                    node.ResetVisualStyle();
                }
            }

            internal void RefreshChecks(ShellTreeNode node, object arg) {
                // Recomputes the node's check state in the DESCEND direction; arg is unused.
                node.RefreshCheckState(ShellTreeNode.RefreshDirection.DESCEND);
            }
        }

        /// <summary>
        /// Seven members with default underlying values 0 through 6, in declaration order.
        /// </summary>
        public enum GotoFolderIdListAction {
            Select,
            Refresh,
            RefreshParent,
            Delete,
            Add,
            Check,
            Edit
        }
    }
}
