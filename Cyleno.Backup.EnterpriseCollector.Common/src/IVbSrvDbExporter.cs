using System;
using System.Data;

namespace Cyleno.Backup.EnterpriseCollector.Common
{
    /// <summary>
    /// Exports the changes of a backup server's configuration database, counted by update sequence
    /// numbers (USN), for the collector's copy of it.
    /// </summary>
    public interface IVbSrvDbExporter
    {
        ulong HighestUsn { get; }
        Guid DbInstanceUid { get; }
        TimeSpan UtcOffset { get; }
        IVbSrvClientSponsor ClientSponsor { get; }
        IVbSrvDbTableExporter GetTableDataFeeder(string tableName, string[] fields, string[] computeFields, ulong startUsn, ulong endUsn);
        IVbSrvDbMicroChangesFeeder GetMicroChangesFeeder(string[] tableNames, string[][] fields, string[][] computeFields);
        void Close();
    }

    /// <summary>
    /// The changes of one table between two USNs.
    /// </summary>
    public interface IVbSrvDbTableExporter
    {
        DataTable GetUpdatedOrChangedData();
        Guid[] GetDeletedObjects();
        DataTable GetForceCollectData(string[] needCollectColumns, bool collectWithoutUpdatedRows);
    }

    /// <summary>The change feed of several tables at once, on newer servers only.</summary>
    public interface IVbSrvDbMicroChangesFeeder
    {
    }
}
