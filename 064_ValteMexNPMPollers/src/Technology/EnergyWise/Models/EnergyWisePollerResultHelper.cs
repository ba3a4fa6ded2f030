using System;
using ValteMex.Logging;

namespace ValteMex.NPM.Pollers.Technology.EnergyWise.Models
{
    public static class EnergyWisePollerResultHelper
    {
        /// <summary>Writes the device, its entities, events and neighbours to the debug log, one line each.</summary>
        public static void LogEnergyWisePollerResult(Log log, EnergyWisePollerResult result)
        {
            if (result == null) throw new ArgumentNullException("result");

            if (!log.IsDebugEnabled || result.Empty)
                return;
            var device = result.Device;
            log.DebugFormat("EWDevice: [{0}] domain \"{1}\", enabled {2}, {3} neighbours, version \"{4}\"", device.DeviceID, device.DomainName,
                device.Enable, device.NeighborCount, device.Version);
            foreach (var entity in result.Entities.Values)
                log.DebugFormat("EWEntity: [{0}] \"{1}\" interface {2}, level {3}, usage {4} x {5}, importance {6}, {7}/{8}", entity.Index, entity.Name,
                    entity.InterfaceIndex, entity.EnergyLevel, entity.EnergyUsage, entity.EnergyUnits, entity.Importance, entity.AdminStatus, entity.OperStatus);
            foreach (var item in result.Events.Values)
                log.DebugFormat("EWEvent: [{0}] parent {1}, level {2}, time \"{3}\"", item.Index, item.ParentID, item.Level, item.Time);
            foreach (var neighbor in result.Neighbors.Values)
                log.DebugFormat("EWNeighbor: [{0}] \"{1}\" {2}, status {3}", neighbor.Index, neighbor.NeighborID, neighbor.Type, neighbor.Status);
        }
    }
}
