/*
 * Event data for a changed check state on a ShellTreeNode, passing the node and its previous
 * CheckState to the generic base.
 */
namespace Cysaren.Shell {
    public class NodeCheckStateChangedEventArgs : ItemCheckStateChangedEventArgs<ShellTreeNode> {
        public NodeCheckStateChangedEventArgs(ShellTreeNode node, CheckState oldCheckState)
            :
            base(node, oldCheckState) {
        }
    }
}
