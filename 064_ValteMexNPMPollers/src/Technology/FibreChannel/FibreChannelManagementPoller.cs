/*
 * Reads a node's SNMP Fibre Channel management tables (connectivity units, ports, sensors and
 * revisions) and returns them as one result. DoInventory reports support by checking two column
 * prefixes. DoPoll calls GetTable for each private row class, whose fields carry PropertyOID
 * attributes naming their column OIDs. It then copies every row into the matching result model
 * under the same key. An exception stops the poll at that point and marks the whole result Failed.
 */
using ValteMex.NPM.Common.Models;
using ValteMex.NPM.Pollers.Technology.FibreChannel.Models;
using ValteMex.Orion.Pollers.Framework;
using System;
using System.Collections.Generic;

namespace ValteMex.NPM.Pollers.Technology.FibreChannel
{
    /// <summary>
    /// Poller to obtain SAN information via SNMP
    /// </summary>
    public class FibreChannelManagementPoller : TechnologySnmpPollerBase
    {
        /// <summary>
        /// Public, so other code can refer to this poller type without building an instance.
        /// </summary>
        public const string PollerType = "N.FibreChannel.SNMP.Management";

        // OID prefixes
        private const string FC_UNIT_ID = "1.3.6.1.3.94.1.6.1.1";
        /// <summary>
        /// Unit table columns; the unit ID column above is also one of the two probes used by
        /// DoInventory.
        /// </summary>
        private const string FC_UNIT_TYPE = "1.3.6.1.3.94.1.6.1.3";
        private const string FC_UNIT_NUMPORTS = "1.3.6.1.3.94.1.6.1.4";
        private const string FC_UNIT_STATE = "1.3.6.1.3.94.1.6.1.5";
        private const string FC_UNIT_STATUS = "1.3.6.1.3.94.1.6.1.6";
        private const string FC_UNIT_PRODUCT = "1.3.6.1.3.94.1.6.1.7";
        private const string FC_UNIT_SN = "1.3.6.1.3.94.1.6.1.8";
        private const string FC_UNIT_NAME = "1.3.6.1.3.94.1.6.1.20";

        /// <summary>
        /// Port table columns; the WWN column is the second DoInventory probe.
        /// </summary>
        private const string FC_PORT_INDEX = "1.3.6.1.3.94.1.10.1.2";
        private const string FC_PORT_TYPE = "1.3.6.1.3.94.1.10.1.3";
        private const string FC_PORT_WWN = "1.3.6.1.3.94.1.10.1.10";
        private const string FC_PORT_SPEED = "1.3.6.1.3.94.1.10.1.15";
        private const string FC_PORT_HW_STATE = "1.3.6.1.3.94.1.10.1.23";
        // SWNETPERF-3699 (Nimble Storage 2.3.0 broke original mib value mapping)
        private const string FC_PORT_PHYSICAL_NUMBER = "1.3.6.1.3.94.1.10.1.18";

        /// <summary>
        /// Sensor table columns.
        /// </summary>
        private const string FC_SENSOR_NAME = "1.3.6.1.3.94.1.8.1.3";
        private const string FC_SENSOR_STATUS = "1.3.6.1.3.94.1.8.1.4";
        private const string FC_SENSOR_INFO = "1.3.6.1.3.94.1.8.1.5";
        private const string FC_SENSOR_MESSAGE = "1.3.6.1.3.94.1.8.1.6";
        private const string FC_SENSOR_TYPE = "1.3.6.1.3.94.1.8.1.7";
        private const string FC_SENSOR_CHARACTERISTIC = "1.3.6.1.3.94.1.8.1.8";

        /// <summary>
        /// Revision table columns.
        /// </summary>
        private const string FC_REVISION_ID = "1.3.6.1.3.94.1.7.1.3";
        private const string FC_REVISON_DESCR = "1.3.6.1.3.94.1.7.1.4";        

        /// <summary>
        /// Builds a new PollerDescription on every read. ResultType names FibreChannelPollerResult,
        /// matching what DoPoll returns.
        /// </summary>
        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription()
                {
                    PollerType = FibreChannelManagementPoller.PollerType,
                    ResultType = typeof(FibreChannelPollerResult).Name
                };
            }
        }

        /// <summary>
        /// The blank result starts as NoResult rather than Success.
        /// </summary>
        protected override PollerResultBase CreateResultInstance()
        {
            return new FibreChannelPollerResult()
            {
                Outcome = ResultState.NoResult
            };
        }

        protected override PollerResultBase DoPoll()
        {
            // Starts as Success; only the catch block below changes it.
            var fibreChannelPollerResult = new FibreChannelPollerResult()
            {
                Outcome = ResultState.Success
            };
            #region poll FC Unit
            // One try covers all four tables, so a failure in a later table keeps the rows already
            // copied from earlier tables but still ends Failed.
            try
            {
                // Units
                Dictionary<string, Unit> unitTable = GetTable<Unit>();
                // A null table is skipped and the remaining tables are still read.
                if (unitTable != null)
                {
                    foreach (KeyValuePair<string, Unit> unitKey in unitTable)
                    {
                        // ParseWWN splits the hex ID into colon-separated byte pairs and strips a
                        // run of eight zero bytes. For example, "2000000011223344" followed by
                        // sixteen zeros becomes "20:00:00:00:11:22:33:44".
                        fibreChannelPollerResult.Units.Add(
                            unitKey.Key, new FCUnit()
                                {
                                    ConnUnitID = FibreChannelHelper.ParseWWN(unitKey.Value.connUnitId),
                                    Name = unitKey.Value.connUnitName,
                                    Ports = unitKey.Value.connUnitNumports,
                                    Product = unitKey.Value.connUnitProduct,
                                    SerialNumber = unitKey.Value.connUnitSn,
                                    State = unitKey.Value.connUnitState,
                                    Status = unitKey.Value.connUnitStatus,
                                    Type = unitKey.Value.connUnitType
                                }
                            );
                    }
                }

                // Ports
                Dictionary<string, Port> portTable = GetTable<Port>();
                if (portTable != null)
                {
                    foreach (KeyValuePair<string, Port> portKey in portTable)
                    {
                        fibreChannelPollerResult.Ports.Add(
                            portKey.Key, new FCPort()
                                {
                                    Index = portKey.Value.connUnitPortIndex,
                                    WWN = FibreChannelHelper.ParseWWN(portKey.Value.connUnitPortWwn),
                                    HWState = portKey.Value.connUnitPortHWState,
                                    PhysicalNumber = portKey.Value.connUnitPortPhysicalNumber,
                                    Type = portKey.Value.connUnitPortType
                                }
                            );
                    }
                }

                // Sensors
                Dictionary<string, Sensor> sensorTable = GetTable<Sensor>();
                if (sensorTable != null)
                {
                    foreach (KeyValuePair<string, Sensor> sensorKey in sensorTable)
                    {
                        fibreChannelPollerResult.Sensors.Add(
                            sensorKey.Key, new FCSensor()
                                {
                                    Characteristics = sensorKey.Value.connUnitSensorCharacteristic,
                                    Message = sensorKey.Value.connUnitSensorMessage,
                                    Name = sensorKey.Value.connUnitSensorName,
                                    Status = sensorKey.Value.connUnitSensorStatus,
                                    Type = sensorKey.Value.connUnitSensorType
                                }
                            );
                    }
                }

                // Revisions
                Dictionary<string, Revision> revisionTable = GetTable<Revision>();
                if (revisionTable != null)
                {
                    foreach (KeyValuePair<string, Revision> revisionKey in revisionTable)
                    {
                        fibreChannelPollerResult.Revisions.Add(
                            revisionKey.Key, new FCRevision()
                                {
                                    RevisionID = revisionKey.Value.connUnitRevsId,
                                    RevisionDescription = revisionKey.Value.connUnitRevsDescr
                                }
                            );
                    }
                }

                // Set only when all four tables were read without an exception.
                fibreChannelPollerResult.PollingFinished = DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                // Logged at error level with the target IP. The result is still returned, carrying
                // any rows copied before the failure.
                log.ErrorFormat("Poller {0} failed for IP {1}. {2}", PollerType, Settings.TargetIP, ex);
                fibreChannelPollerResult.Outcome = ResultState.Failed;
            }
            #endregion poll FC Unit

            return fibreChannelPollerResult;
        }

        protected override InventoryPollerResult DoInventory()
        {
            // Supported only when CheckGetNextOids accepts the unit ID and port WWN column
            // prefixes together.
            if (!CheckGetNextOids(new List<string> { FC_UNIT_ID, FC_PORT_WWN }))
            {
                return InventoryPollerResult.NotSupportedResult;
            }
            return InventoryPollerResult.SupportedResult;
        }

        #region Helper classes

        /// <summary>
        /// Row shape for the unit table; each field's PropertyOID names the column it is read from.
        /// </summary>
        private class Unit
        {
            /// <summary>
            /// Marked HexValue, and the string is then given to ParseWWN, which splits its input
            /// into two-character pairs.
            /// </summary>
            [PropertyOID(FC_UNIT_ID, HexValue = true)]
            public string connUnitId;
            [PropertyOID(FC_UNIT_TYPE)]
            public FCUnitType connUnitType;
            [PropertyOID(FC_UNIT_NUMPORTS)]
            public int connUnitNumports;
            [PropertyOID(FC_UNIT_STATE)]
            public FCUnitState connUnitState;
            [PropertyOID(FC_UNIT_STATUS)]
            public FCUnitStatus connUnitStatus;
            [PropertyOID(FC_UNIT_PRODUCT)]
            public string connUnitProduct;
            [PropertyOID(FC_UNIT_SN)]
            public string connUnitSn;
            [PropertyOID(FC_UNIT_NAME)]
            public string connUnitName;
        }

        /// <summary>
        /// Row shape for the port table; DoPoll copies the index, type, WWN, hardware state and
        /// physical number into FCPort.
        /// </summary>
        private class Port
        {
            [PropertyOID(FC_PORT_INDEX)]
            public int connUnitPortIndex;
            [PropertyOID(FC_PORT_TYPE)]
            public FCPortType connUnitPortType;
            [PropertyOID(FC_PORT_WWN, HexValue = true)]
            public string connUnitPortWwn;
            [PropertyOID(FC_PORT_SPEED)]
            public int connUnitPortSpeedKBps;
            [PropertyOID(FC_PORT_HW_STATE)]
            public FCPortHWState connUnitPortHWState;
            [PropertyOID(FC_PORT_PHYSICAL_NUMBER)]
            public int connUnitPortPhysicalNumber;
        }

        /// <summary>
        /// Row shape for the sensor table, one instance per sensor row.
        /// </summary>
        private class Sensor
        {
            [PropertyOID(FC_SENSOR_NAME)]
            public string connUnitSensorName;
            [PropertyOID(FC_SENSOR_STATUS)]
            public FCSensorStatus connUnitSensorStatus;
            [PropertyOID(FC_SENSOR_INFO)]
            public string connUnitSensorInfo;
            [PropertyOID(FC_SENSOR_MESSAGE)]
            public string connUnitSensorMessage;
            [PropertyOID(FC_SENSOR_TYPE)]
            public FCSensorType connUnitSensorType;
            [PropertyOID(FC_SENSOR_CHARACTERISTIC)]
            public FCSensorCharacteristics connUnitSensorCharacteristic;
        }

        /// <summary>
        /// Row shape for the revision table, holding an ID and a description per row.
        /// </summary>
        private class Revision
        {
            [PropertyOID(FC_REVISION_ID)]
            public string connUnitRevsId;
            [PropertyOID(FC_REVISON_DESCR)]
            public string connUnitRevsDescr;
        }

        #endregion Helper classes
    }
}
