/*
 * Adapts a server database exporter to the collector's exporter interface. USN, instance id, UTC
 * offset and Close are forwarded, and each returned table feeder and client sponsor is wrapped in
 * an adapter from this assembly. The server name is kept only to build the error that the
 * micro-changes request always raises.
 */
using Cyleno.Backup.Interaction.DataCollector;
using Cyleno.Backup.EnterpriseCollector.Common;
using AVbSrvDbExporter = Cyleno.Backup.EnterpriseCollector.Common.IVbSrvDbExporter;
using Cyleno.Backup.Common;

namespace Cyleno.Backup.EnterpriseCollector._6
{
   internal class CVbSrvDbExporter : AVbSrvDbExporter
   {
      IVbDbExporter _srvDbExporter;
      string _vbSrvName;

      ulong AVbSrvDbExporter.HighestUsn
      {
         get { return _srvDbExporter.HighestUsn; }
      }

      System.Guid AVbSrvDbExporter.DbInstanceUid
      {
         get { return _srvDbExporter.DbInstanceUid; }
      }

      System.TimeSpan AVbSrvDbExporter.UtcOffset
      {
         get { return _srvDbExporter.UtcOffset; }
      }

      /// <summary>
      /// Each call wraps the inner feeder that the server returns for the given USN range in a
      /// disposable adapter whose Dispose reaches that feeder.
      /// </summary>
      IVbSrvDbTableExporter AVbSrvDbExporter.GetTableDataFeeder( string tableName, string[] fields, string[] computeFields, ulong startUsn, ulong endUsn )
      {
         return new CVbSrvTableExporter(
            _srvDbExporter.GetTableDataFeeder(tableName, fields, computeFields, startUsn, endUsn));
      }

      void AVbSrvDbExporter.Close()
      {
         _srvDbExporter.Close();
      }

      IVbSrvClientSponsor AVbSrvDbExporter.ClientSponsor
      {
         // A new adapter is built on every read of this property.
         get { return new CVbSrvClientSponsor(_srvDbExporter.ClientSponsor); }
      }

      IVbSrvDbMicroChangesFeeder AVbSrvDbExporter.GetMicroChangesFeeder( string[] tableNames, string[][] fields, string[][] computeFields )
      {
         throw new CAppException("Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", new object[] { _vbSrvName, "6.0" });
      }

      public CVbSrvDbExporter(IVbDbExporter srvDbExporter, string vbSrvName)
      {
         _srvDbExporter = srvDbExporter;
         _vbSrvName = vbSrvName;
      }
   }
}
