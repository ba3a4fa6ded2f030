using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace Cysaren.Shell
{
    /// <summary>
    /// Provides the basic functionality for the SelectedItemsList and the ClipboardList.
    /// </summary>
    [Serializable]
    public abstract class BaseSelectionList : WinFormsPathCollection
    {
        #region - Private fields -

        private bool m_CalculateFileSize = true;
        protected long m_Size = 0;
        protected int m_FileCount = 0;
        protected int m_FolderCount = 0;

        #endregion

        #region - Protected abstract methods -

        protected abstract void CalculateAndUpdateSize(string p_Path, bool p_Subtract);
        protected abstract CheckState PathSelected(string pPath, out bool pIsSubItemOf);
        protected abstract string CompletePathSelected(string p_Path);

        #endregion
        #region - Public abstract methods -

        /// <summary>
        /// Adds the specified string to the list.
        /// </summary>
        /// <param name="p_Path">A string that represents the text to add to the collection, it can be either a path to 
        /// a file or a directory or a pattern containing the wildcards * and/or ?, ex: C:\Windows, This path is added 
        /// twice C:Windows\*.exe.</param>
        public abstract void AddPathToSelection(string p_Path);

        /// <summary>
        /// Removes the specified path from the list.
        /// </summary>
        /// <param name="p_Path">A string that represents the text to remove from the collection, it can be either a path to 
        /// a file or a directory or a pattern containing the wildcards * and/or ?.</param>
        public abstract void RemovePathFromSelection(string p_Path);

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseSelectionList"/> class.
        /// </summary>
        protected BaseSelectionList()
        {
            CheckIfExists = true;
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the object is reclaimed by garbage collection.
        /// </summary>
        ~BaseSelectionList()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The thread pool is only touched on an explicit Dispose, never from the finalizer,
            // which passes false.
            if (disposing)
                AbortSizeCalculation();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Aborts the calculation of the selected files size.
        /// </summary>
        [Description("Aborts the calculation of the selected files size.")]
        protected void AbortSizeCalculation()
        {
            // Work items queued under this list's hash code are stopped first, and only then are
            // the totals zeroed.
            WorkerThreadPool.Instance.TerminateWorkItemsForTag(this.GetHashCode());

            // Adding the negated current value brings each total back to zero.
            Interlocked.Add(ref m_FolderCount, -m_FolderCount);
            Interlocked.Add(ref m_Size, -m_Size);
            Interlocked.Add(ref m_FileCount, -m_FileCount);
        }

        /// <summary>
        /// Returns the item at the specified index in the collection.
        /// </summary>
        protected string GetListItem(int pIndex)
        {
            return base.BaseGet(pIndex).ToString();
        }

        /// <summary>
        /// Clears the collection removing all its items.
        /// </summary>
        public override void Clear()
        {
            // The totals are zeroed before the items are removed.
            Interlocked.Add(ref m_FolderCount, -m_FolderCount);
            Interlocked.Add(ref m_Size, -m_Size);
            Interlocked.Add(ref m_FileCount, -m_FileCount);

            base.Clear();
        }

        /// <summary>
        /// Get the total size of the selected items.
        /// </summary>
        [Description("Get the total size of the selected items.")]
        public long Size {
            get { return m_Size; }
            protected set { m_Size = value; }
        }

        /// <summary>
        /// Get the total number of selected files.
        /// </summary>
        [Description("Get the total number of selected files.")]
        public int FileCount {
            get { return m_FileCount; }
            protected set { m_FileCount = value; }
        }

        /// <summary>
        /// Get the total number of selected folders.
        /// </summary>
        [Description("Get the total number of selected folders.")]
        public int FolderCount {
            get { return m_FolderCount; }
            protected set { m_FolderCount = value; }
        }

        /// <summary>
        /// Controls whether the size and count of the selected files is calculated.
        /// </summary>
        [Description("Controls whether the size and count of the selected files is calculated.")]
        public bool CalculateSelectedFiles {
            get { return m_CalculateFileSize; }
            set {
                // Setting the same value again returns here, so the totals are neither zeroed nor
                // recounted.
                if (value == m_CalculateFileSize) return;

                m_CalculateFileSize = value;

                // Size and file count are zeroed on either switch. Turned off, they stay at zero;
                // turned on, they are rebuilt from every item below.
                Interlocked.Add(ref m_Size, -m_Size);
                Interlocked.Add(ref m_FileCount, -m_FileCount);

                // enumerate item

                if (m_CalculateFileSize)
                {
                    // Each item is counted with p_Subtract false, so its size is added to the
                    // totals.
                    foreach (string list_item in this)
                        CalculateAndUpdateSize(list_item, false);
                }
            }
        }
    }
}
