/*
 * An empty TreeNode subclass that adds no members or behavior.
 */
using System.Windows.Forms;
namespace Cysaren.Shell{
    internal class BasicTreeNode :System.Windows.Forms.TreeNode {
    }
}
