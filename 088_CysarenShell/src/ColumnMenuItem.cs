/*
 * A ToolStripMenuItem that also holds an SHCOLUMNID, read and written through ColumnId; the
 * constructor only passes the text to the base.
 */
using System.Windows.Forms;

namespace Cysaren.Shell
{
    internal class ColumnMenuItem : ToolStripMenuItem
    {
        private SHCOLUMNID _columnId;
        public ColumnMenuItem(string pText) : base(pText)
        {

        }
        public SHCOLUMNID ColumnId
        {
            get
            {
                return _columnId;
            }
            set
            {
                _columnId = value;
            }
        }
    }
}
