/*
 * Adapts one server table feeder to the collector's table exporter interface, forwarding deleted
 * ids and change data and passing disposal on to the feeder.
 */
using System.Data;
using Cyleno.Backup.Interaction.DataCollector;
using AVbSrvDbTableExporter = Cyleno.Backup.EnterpriseCollector.Common.IVbSrvDbTableExporter;

namespace Cyleno.Backup.EnterpriseCollector._6
{
   internal class CVbSrvTableExporter : AVbSrvDbTableExporter, System.IDisposable
   {
      IVbDbTableExporter _tableDbExporter;

      System.Guid[] AVbSrvDbTableExporter.GetDeletedObjects()
      {
         return _tableDbExporter.GetDeletedObjects();
      }

      DataTable AVbSrvDbTableExporter.GetForceCollectData(string[] needCollectColumns, bool collectWithoutUpdatedRows)
      {
         return _tableDbExporter.GetForceCollectData(needCollectColumns, collectWithoutUpdatedRows);
      }

      DataTable AVbSrvDbTableExporter.GetUpdatedOrChangedData()
      {
         return _tableDbExporter.GetUpdatedOrChangedData();
      }

      /// <summary>
      /// Reachable only through IDisposable, as in a using block. The cast throws
      /// InvalidCastException if the feeder does not implement IDisposable.
      /// </summary>
      void System.IDisposable.Dispose()
      {
         ((System.IDisposable)_tableDbExporter).Dispose();
      }

      public CVbSrvTableExporter(IVbDbTableExporter tableDbExporter)
      {
         _tableDbExporter = tableDbExporter;
      }
   }
}
