using System;
using System.Data;
using Cyleno.Backup.Interaction.DataCollector;

namespace Cyleno.Backup.Interaction
{
    /// <summary>
    /// Renews the leases of a session's (or an exporter's) remote objects on the server.
    /// </summary>
    public interface IClientSponsor : IVbClientSponsor
    {
    }
}

namespace Cyleno.Backup.Interaction.DataCollector
{
    /// <summary>
    /// The keep-alive of remote objects, under the name that version 5.0 servers use.
    /// </summary>
    public interface IVbClientSponsor
    {
        void KeepAlive();
    }

    /// <summary>
    /// The server's configuration database as the data collector reads it: changes counted by update
    /// sequence numbers (USN).
    /// </summary>
    public interface IVbDbExporter
    {
        ulong HighestUsn { get; }
        Guid DbInstanceUid { get; }
        TimeSpan UtcOffset { get; }
        IClientSponsor ClientSponsor { get; }
        IVbDbTableExporter GetTableDataFeeder(string tableName, string[] fields, string[] computeFields, ulong startUsn, ulong endUsn);
        void Close();
    }

    /// <summary>
    /// The rows of one table changed or deleted with a USN after startUsn up to endUsn.
    /// </summary>
    public interface IVbDbTableExporter : IDisposable
    {
        DataTable GetUpdatedOrChangedData();
        Guid[] GetDeletedObjects();
        DataTable GetForceCollectData(string[] needCollectColumns, bool collectWithoutUpdatedRows);
    }
}
