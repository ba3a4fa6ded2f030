namespace Core
{
    /// <summary>
    /// A table of rows handed between the client's layers, with the data table it was copied from.
    /// </summary>
    public class DataTable : System.Data.DataTable
    {
        public System.Data.DataTable OriginalDataTable { get; set; }
    }
}
