/*
 * Polls a Fibre Channel device over SNMP and packs its units, ports, sensors and firmware
 * revisions into one FibreChannelPollerResult. Four private row classes map SNMP table columns to
 * fields through PropertyOID attributes. DoPoll asks the base class GetTable for each class in
 * turn and copies every row into the matching result dictionary under the same row key.
 * DoInventory first decides whether the device answers the unit and port columns at all. An
 * exception in any step ends the poll with an Error outcome, but the result keeps the tables
 * already copied.
 */
using System;
using System.Collections.Generic;
using ValteMex.NPM.Common.Models;
using ValteMex.NPM.Pollers.Helpers;
using ValteMex.NPM.Pollers.Technology.FibreChannel.Models;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.NPM.Pollers.Technology.FibreChannel
{
    public class FibreChannelAlliancePoller : TechnologySnmpPollerBase
    {
        public const String PollerType = "N.FibreChannel.SNMP.Alliance";

        #region Properties

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription
                           {
                               PollerType = PollerType,
                               ResultType = typeof (FibreChannelPollerResult).Name,
                           };
            }
        }

        #endregion

        #region Private types

        /// <summary>
        /// One row of the unit table: each attribute gives the column OID that GetTable walks, and
        /// the OID suffix after it becomes the row key. HexValue makes GetTable read the hex form
        /// of the identifier, which FibreChannelHelper.ParseWWN then converts.
        /// </summary>
        private class Unit
        {
            [PropertyOID("1.3.6.1.2.1.8888.1.1.3.1.1", HexValue = true)]
            public string connUnitId;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.3.1.3")]
            public FCUnitType connUnitType;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.3.1.4")]
            public int connUnitNumports;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.3.1.5")]
            public FCUnitState connUnitState;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.3.1.6")]
            public FCUnitStatus connUnitStatus;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.3.1.7")]
            public string connUnitProduct;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.3.1.8")]
            public string connUnitSn;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.3.1.17")]
            public string connUnitName;
        }

        /// <summary>
        /// One row of the port table, keyed the same way; only the WWN column is read in hex form.
        /// </summary>
        private class Port
        {
            [PropertyOID("1.3.6.1.2.1.8888.1.1.6.1.1")]
            public int connUnitPortIndex;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.6.1.2")]
            public FCPortType connUnitPortType;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.6.1.9", HexValue = true)]
            public string connUnitPortWwn;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.6.1.14")]
            public int connUnitPortSpeedKBps;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.6.1.21")]
            public FCPortHWState connUnitPortHWState;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.6.1.17")]
            public int connUnitPortPhysicalNumber;
        }

        /// <summary>
        /// One row of the sensor table; enum fields are filled from the integer SNMP value by
        /// GetTable.
        /// </summary>
        private class Sensor
        {
            [PropertyOID("1.3.6.1.2.1.8888.1.1.5.1.2")]
            public string connUnitSensorName;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.5.1.3")]
            public FCSensorStatus connUnitSensorStatus;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.5.1.4")]
            public string connUnitSensorInfo;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.5.1.5")]
            public string connUnitSensorMessage;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.5.1.6")]
            public FCSensorType connUnitSensorType;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.5.1.7")]
            public FCSensorCharacteristics connUnitSensorCharacteristic;
        }

        /// <summary>
        /// One row of the revision table, holding an identifier string and its description.
        /// </summary>
        private class Revision
        {
            [PropertyOID("1.3.6.1.2.1.8888.1.1.4.1.2")]
            public string connUnitRevsId;
            [PropertyOID("1.3.6.1.2.1.8888.1.1.4.1.3")]
            public string connUnitRevsDescr;
        }

        #endregion

        #region Overriden methods

        /// <summary>
        /// Gives the framework an empty result whose Outcome is Finished, unlike the Success that
        /// DoPoll starts from.
        /// </summary>
        protected override PollerResultBase CreateResultInstance()
        {
            return new FibreChannelPollerResult()
                       {
                           Outcome = ResultState.Finished,
                       };
        }

        /// <summary>
        /// Reads the four tables in a fixed order: units, ports, sensors, revisions. The outcome
        /// starts as Success and is switched to Error only by the catch below.
        /// </summary>
        protected override PollerResultBase DoPoll()
        {
            FibreChannelPollerResult result = new FibreChannelPollerResult() { Outcome = ResultState.Success };
            // GetTable throws once Timeouts passes ConfigSettings.MaxSnmpTimeouts, and conversion
            // errors also surface here. Either way the remaining tables are skipped.
            try
            {
                Dictionary<String, Unit> unitsTable = GetTable<Unit>();
                // A table with no rows yields an empty dictionary, so nothing is added; the null
                // check only guards the loop.
                if (unitsTable != null)
                    foreach (KeyValuePair<String, Unit> unit in unitsTable)
                    {
                        // Row keys come from one GetTable dictionary, so Add sees each key once. A
                        // column that answered nothing for the row leaves the field at its
                        // default.
                        result.Units.Add(unit.Key, new FCUnit
                                                       {
                                                           ConnUnitID = FibreChannelHelper.ParseWWN(unit.Value.
                                                                                                        connUnitId),
                                                           Name = unit.Value.connUnitName,
                                                           Ports = unit.Value.connUnitNumports,
                                                           Product = unit.Value.connUnitProduct,
                                                           SerialNumber = unit.Value.connUnitSn,
                                                           State = unit.Value.connUnitState,
                                                           Status = unit.Value.connUnitStatus,
                                                           Type = unit.Value.connUnitType,
                                                       });
                    }


                // Ports are keyed by their SNMP row suffix. The speed column is read but not
                // copied into FCPort.
                Dictionary<String, Port> portsTable = GetTable<Port>();
                if (portsTable != null)
                    foreach (KeyValuePair<String, Port> port in portsTable)
                    {
                        // The physical number is copied as read, without the ComputePhysicalNumber
                        // step that the Cisco MDS poller applies.
                        result.Ports.Add(port.Key, new FCPort
                                                       {
                                                           Index = port.Value.connUnitPortIndex,
                                                           WWN = FibreChannelHelper.ParseWWN(port.Value.connUnitPortWwn),
                                                           HWState = port.Value.connUnitPortHWState,
                                                           PhysicalNumber = port.Value.connUnitPortPhysicalNumber,
                                                           Type = port.Value.connUnitPortType,
                                                       });
                    }

                // Sensor rows keep their own row keys, which are independent of the unit and port
                // keys.
                Dictionary<string, Sensor> sensorsTable = GetTable<Sensor>();
                if (sensorsTable != null)
                    foreach (KeyValuePair<string, Sensor> sensor in sensorsTable)
                    {
                        result.Sensors.Add(sensor.Key, new FCSensor
                                                           {
                                                               Characteristics = sensor.Value.connUnitSensorCharacteristic
                                                                                 ,
                                                               Message = sensor.Value.connUnitSensorMessage,
                                                               Name = sensor.Value.connUnitSensorName,
                                                               Status = sensor.Value.connUnitSensorStatus,
                                                               Type = sensor.Value.connUnitSensorType
                                                           });
                    }

                // Revision rows are read last; a failure here still leaves units, ports and
                // sensors in the result.
                Dictionary<string, Revision> revisionsTable = GetTable<Revision>();
                if (revisionsTable != null)
                    foreach (KeyValuePair<string, Revision> revision in revisionsTable)
                    {
                        result.Revisions.Add(revision.Key,
                                             new FCRevision
                                                 {
                                                     RevisionID = revision.Value.connUnitRevsId,
                                                     RevisionDescription = revision.Value.connUnitRevsDescr
                                                 });
                    }


                // Set only on the success path, so an errored result keeps the default DateTime.
                result.PollingFinished = DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                // Logs the poller type, the target address and the full exception, then marks the
                // result as failed instead of rethrowing.
                log.ErrorFormat("Poller {0} failed for IP {1}. {2}", PollerType, Settings.TargetIP, ex);
                result.Outcome = ResultState.Error;
            }
            return result;
        }

        #endregion


        /// <summary>
        /// Supported only if a GETNEXT on both the unit identifier column and the port WWN column
        /// returns an OID inside that column, meaning each table has at least one row.
        /// </summary>
        protected override InventoryPollerResult DoInventory()
        {
            // An SNMP failure here propagates to the base DoInventory, which turns it into an
            // unsupported error result.
            if (!CheckGetNextOids(new List<string>{"1.3.6.1.2.1.8888.1.1.3.1.1", "1.3.6.1.2.1.8888.1.1.6.1.9"}))
            {
                return InventoryPollerResult.NotSupportedResult;
            }

            return InventoryPollerResult.SupportedResult;
        }
    }
}
