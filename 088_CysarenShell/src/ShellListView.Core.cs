namespace Cysaren.Shell
{
    public partial class ShellListView : IShellControl
    {
        /// <summary>
        /// Builds the columns of the shown folder: those saved for its kind of folder, else the
        /// shell's default columns.
        /// </summary>
        private void InitColumns()
        {
            if (ViewState != ViewState.Details && ViewState != ViewState.Tile)
                return;
            if (InternalColumns.Count > 0)
                return;
            if (!GenerateColumns() || InternalColumns.Count == 0)
            {
                InternalColumns.Clear();
                GenerateDefaultColumns();
            }
            OnCreatedColumns();
        }
    }
}
