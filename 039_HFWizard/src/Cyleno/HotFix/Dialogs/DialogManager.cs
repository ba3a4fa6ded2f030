using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyleno.HotFix.Dialogs
{
    /// <summary>
    /// Keeps the wizard's pages in their order with the properties they share: it checks a page
    /// before the wizard leaves it forward, passes skipped pages over, and hands the collected
    /// properties on to the install.
    /// </summary>
    public class DialogManager
    {
        public delegate DialogResult ShowMessageBoxFunc(string msg, MessageBoxButtons btn, MessageBoxIcon icon);
        public delegate void WriteLogFunc(string log);

        private readonly List<ICustomDialog> m_dialogs = new List<ICustomDialog>();
        private Dictionary<string, string> m_properties = new Dictionary<string, string>();
        private ShowMessageBoxFunc m_showMessageBox;
        private WriteLogFunc m_writeLog;

        public void SetDialogData(Dictionary<string, string> properties, ShowMessageBoxFunc showMessageBox, WriteLogFunc writeLog)
        {
            m_properties = properties;
            m_showMessageBox = showMessageBox;
            m_writeLog = writeLog;
        }

        public void AddDialog(ICustomDialog dialog)
        {
            m_dialogs.Add(dialog);
            dialog.SetDialogData(m_properties, this);
        }

        public bool IsForwardDirection(int oldIndex, int newIndex)
        {
            return newIndex > oldIndex;
        }

        public bool CheckDialog(int index)
        {
            bool result = m_dialogs[index].CheckDialog();
            WriteLog(string.Format("Dialog {0} check: {1}.", index, result));
            return result;
        }

        /// <summary>
        /// The first page from newIndex on, in the direction of the move, that is not skipped; the
        /// old index when there is none.
        /// </summary>
        public int GetNextIndex(int oldIndex, int newIndex)
        {
            int step = IsForwardDirection(oldIndex, newIndex) ? 1 : -1;
            for (int i = newIndex; i >= 0 && i < m_dialogs.Count; i += step)
            {
                if (!m_dialogs[i].IsSkipped)
                {
                    return i;
                }
            }
            return oldIndex;
        }

        public Dictionary<string, string> GetProperties()
        {
            return m_properties;
        }

        public DialogResult ShowMessageBox(string msg, MessageBoxButtons btn, MessageBoxIcon icon)
        {
            return m_showMessageBox(msg, btn, icon);
        }

        public void WriteLog(string log)
        {
            m_writeLog(log);
        }
    }
}
