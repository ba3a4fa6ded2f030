/*
 * Virtual list view bound to ESXFileSystemInfo items, adding nothing beyond its base class.
 */
using System.Windows.Forms;
using Cyleno.Backup.UI.Common;
using Cyleno.Backup.EsxManager;

namespace Cyleno.Backup.FileRestore
{
    public class CLinFlrListView : CVirtualListView<ESXFileSystemInfo>
    {
        public CLinFlrListView() : base() { }
    }
}
