namespace Cysaren.Shell
{
    public partial class CysarenShellColumnCollection
    {
        /// <summary>
        /// Shows the column of a shell field at a position (-1: at the end); a column that is
        /// shown already is returned as it is.
        /// </summary>
        public CysarenShellColumnHeader Show(SHCOLUMNID pShellColumnId, int pPosition)
        {
            CysarenShellColumnHeader header = GetColumnBySHColumnID(pShellColumnId);
            if (header != null)
                return header;
            BeforeShellColumnChangedCancelArgs args = new BeforeShellColumnChangedCancelArgs(pShellColumnId, false);
            m_OwnerListView.OnBeforeShellColumnChanged(args);
            if (args.Cancel)
                return null;
            header = AddHeader(pPosition, pShellColumnId);
            m_OwnerListView.FinalizeColumnVisibilityChange();
            m_OwnerListView.UpdateHeaderMenuCheckStates(pShellColumnId);
            return header;
        }
    }
}
