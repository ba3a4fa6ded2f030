/*
 * Detects and polls EnergyWise data on Cisco devices over SNMP. DoInventory decides support from
 * the sysObjectID prefix, the system description and a probe of the device-ID OID. DoPoll reads
 * the scalar Device group, works out whether the device is enabled, and only then reads entities;
 * rediscovery polls also read events and neighbours. Entities are located by joining the
 * entity-to-interface mapping from GetEntityMapping, the parent-ID table and the interfaces listed
 * in the poller settings. Nested private classes map their fields to OIDs through PropertyOID and
 * are read with GetTable. IGetEWEntity turns entity rows into result objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using ValteMex.NPM.Common;
using ValteMex.NPM.Pollers.Helpers;
using ValteMex.NPM.Pollers.Technology.EnergyWise.Models;
using ValteMex.Orion.Pollers.Framework;


namespace ValteMex.NPM.Pollers.Technology.EnergyWise
{
    /// <summary>
    ///     Poller for cisco energywise protocol 
	///     specifications : http://dnaserver.cisco.com/eBusiness/cmc_egs/Usable.aspx?region=1_1010_1065&programid=10254&elementid=1590562&linkid=1590658
    /// </summary>
    public class CiscoEnergyWisePoller : TechnologySnmpPollerBase
    {
        /// <summary>
        /// The same string is returned in Description and written into log messages.
        /// </summary>
        public const string PollerType = "N.EnergyWise.SNMP.Cisco";

        /// <summary>
        /// Matches strings made only of '0' characters, e.g. "0000" matches and "0010" does not. It
        /// is used to treat an all-zero device ID or parent ID as absent.
        /// </summary>
        private readonly Regex NullStringRegex = new Regex("^[0]*$", RegexOptions.Compiled);
        /// <summary>
        /// A match requires one non-digit character after "SE", e.g. "Version 12.2(50)SE," matches
        /// while "Version 12.2(50)SE1" does not. Case is ignored.
        /// </summary>
        private readonly Regex NotSupportedVersionsRegex = new Regex(@"Version 12\.2\(50\)SE[^0-9]", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// Neighbour type codes outside 1 to 3 leave the neighbour's Type unset.
        /// </summary>
        private static readonly Dictionary<int, string> NeighborType = new Dictionary<int, string>{ { 1, "static" }, { 2, "dynamic" }, { 3, "child" }};

        public override PollerDescription Description
        {
            get
            {
                // A new description object is built on each access.
                return new PollerDescription
                           {
                               PollerType = PollerType,
                               ResultType = typeof(EnergyWisePollerResult).Name
                           };
            }
        }

        protected override PollerResultBase CreateResultInstance()
        {
            // An instance created here starts as Failed, whereas DoPoll builds its own result
            // starting as Success.
            return new EnergyWisePollerResult
                       {
                           Outcome = ResultState.Failed,
                       };
        }

        protected EnergyWisePollerSettings PollerSettings
        {
            // Yields null when the base settings are not EnergyWisePollerSettings. DoPoll's first
            // access then throws inside its try block, so the poll ends as Timeout.
            get { return base.PollerSettings as EnergyWisePollerSettings; }
        }

        #region polling implementation

        protected override PollerResultBase DoPoll()
        {
            var result = new EnergyWisePollerResult
                             {
                                 Outcome = ResultState.Success,
                             };
            try
            {
                // This is copied before any table read, so the final debug log can name the poll
                // kind even if a later step throws.
                result.RediscoveryPoll = PollerSettings.RediscoveryPoll;

                // The scalar group is read at instance "0". If it returns null, Device stays unset
                // and the result remains Success.
                var device = GetTable<Device>("0");
                if (device != null)
                {
                    // Enable is taken from the device's enable column when that column is
                    // positive: 1 means true, and 2 or any other positive value means false. When
                    // it is 0 or still -1, the device counts as enabled only if its ID is not all
                    // zeros. For example, Enable -1 with DeviceID "0000" gives false.
                    var ewD = new EWDevice
                                  {
                                      DeviceID = device.DeviceID,
                                      DomainName = device.DomainName,
                                      NeighborCount = device.NeighborCount,
                                      MaximumImportance = device.MaximumImportance,
                                      MaximumImportanceID = device.MaximumImportanceID,
                                      Version = device.Version,
                                      Enable = device.Enable > 0 ?
                                          (device.Enable == 1) : // 1 = true, 2 = false
                                            !NullStringRegex.Match(device.DeviceID).Success,
                                  };

                    result.Device = ewD;

                    // Events are kept only for entities already in result.Entities, so
                    // PollEWEntities must run before PollEWEvents.
                    if (ewD.Enable)
                    {
                        // poll additional rediscovery values
                        if (PollerSettings.RediscoveryPoll)
                        {
                            PollEWEntities<Entity>(result);
                            PollEWEvents(result);
                            PollEWNeighbors(result);
                        }
                        else
                        {
                            PollEWEntities<Entity>(result);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the table reads ends the poll here. Device, entities and
                // other data already stored in result are kept.
                log.ErrorFormat("Poller {0} failed for IP {1}. {2}", PollerType, Settings.TargetIP, ex);
                result.Outcome = ResultState.Timeout;
            }

            // This is stamped on both the success and the failure path.
            result.PollingFinished = DateTime.UtcNow;

            if (log.IsDebugEnabled)
            {
                log.DebugFormat("EW {0} poll finished for Node {1}", result.RediscoveryPoll ? "rediscovery" : "statistics", Settings.TargetIP);
                EnergyWisePollerResultHelper.LogEnergyWisePollerResult(log, result);
            }

            return result;
        }

        /// <summary>
        /// Maps each physical index to an entity index. The physical index is the integer after the
        /// last '.' of the row's alias, and the entity index is the row key up to its first '.'.
        /// For example, key "7.1" with alias "x.y.42" maps 42 to "7". A later row with the same
        /// physical index overwrites an earlier one.
        /// </summary>
        private Dictionary<int, string> GetEntityMapping()
        {   // <entity.physicalIndex, entity.index>
            var retval = new Dictionary<int, string>();

            var table = GetTable<EntityToInterfaceMapping>();
            if (table != null)
            {
                foreach (var kvp in table)
                {
                    var alias = kvp.Value.PhysicalAlias;
                    var index = kvp.Key;

                    if (!string.IsNullOrEmpty(alias))
                    {
                        var pos = alias.LastIndexOf('.') + 1;
                        var entryPos = index.IndexOf('.');

                        // Rows are skipped when the key has no '.' or starts with one, when the
                        // alias has no '.' or ends with one, or when the alias tail is not an int.
                        if (entryPos > 0 && pos > 0 && pos < alias.Length)
                        {
                            int physicalIndex;
                            if (int.TryParse(alias.Substring(pos), out physicalIndex))
                            {
                                retval[physicalIndex] = index.Substring(0, entryPos);
                            }
                        }
                    }
                }
            }

            return retval;
        }

        private void PollEWEvents(EnergyWisePollerResult result)
        {
            if (result == null)
                throw new ArgumentNullException("result");

            if (result.Entities.Count > 0)
            {   // only when there are any observed entities
                // Each row key is read as an OID whose first value is the parent entity ID and
                // whose second is the event index, e.g. key "3.12" gives parent 3 and event 12.
                var events = GetTable<Event>();

                foreach (var kvp in events)
                {
                    var oid = new Oid(kvp.Key);

                    var parentID = oid.Values[0];
                    var index = oid.Values[1];

                    if (result.Entities.ContainsKey(parentID))
                    {
                        // An event whose index is already present replaces the earlier one. Status
                        // is true only when the column equals 1.
                        result.Events[index] = new EWEvent
                        {
                            Index = index,
                            ParentID = parentID,
                            Level = kvp.Value.Level,
                            Recurrence = Parser.TruthValue(kvp.Value.Recurrence),
                            Status = kvp.Value.Status == 1,
                            Time = kvp.Value.Time,
                        };
                    }
                }
            }
        }

        private void PollEWNeighbors(EnergyWisePollerResult result)
        {
            if (result == null)
                throw new ArgumentNullException("result");

            var table = GetTable<Neighbor>();
            foreach (var kvp in table)
            {
                uint index;
                // Keys that are not a single unsigned integer are skipped, e.g. "1.2" or "-1".
                if (uint.TryParse(kvp.Key, out index))
                {   // index is unsigned int, however we store data as longs (negative numbers represent native cisco ids, positive numbers represent EW ids)
                    var n = new EWNeighbor
                                {
                                    Index = index,
                                    NeighborID = kvp.Value.NeighborID,
                                    Status = kvp.Value.Status,
                                    UpTime = kvp.Value.UpTime,
                                };

                    if (NeighborType.ContainsKey(kvp.Value.Type))
                    {   
                        n.Type = NeighborType[kvp.Value.Type];
                    }

                    // A neighbour whose index is already present replaces the earlier one.
                    result.Neighbors[index] = n;
                }
            }
        }

        /// <summary>
        /// Adds to result.Entities the top entity and one entity per configured interface that has
        /// a mapping. T decides which columns are read and how they are converted. Nothing is added
        /// unless the mapping is non-empty, the parent-ID table was read and the settings list at
        /// least one interface.
        /// </summary>
        private void PollEWEntities<T>(EnergyWisePollerResult result) where T : class, IGetEWEntity, new()
        {
            if (result == null)
                throw new ArgumentNullException("result");

            // poll common data (available as .3.1)
            var parentIDs = GetTable<EntityParentID>();

            var ifaceMapping = GetEntityMapping();
            if (ifaceMapping.Count() > 0 && parentIDs != null && PollerSettings.Interfaces.Count > 0)
            {
                #region poll the common data (available as .3.1)

                // poll the .3.1 entity that should not have a ParentID so that it is top entity
                var topParentId = parentIDs.FirstOrDefault(kvp=> NullStringRegex.Match(kvp.Value.ParentID).Success).Key;
                // The top entity is the first parent-ID row whose ParentID is all zeros. When no
                // row matches, FirstOrDefault returns a default pair, whose Key is null.
                if (topParentId != null)
                {
                    var table = GetTable<T>(topParentId);
                    if (table != null)
                    {
                        var common = table.GetEWEntity();

                        // The top entity gets InterfaceIndex 0, while interface entities get their
                        // physical index.
                        common.InterfaceIndex = 0;

                        uint index;
                        // An entity is stored only under a key that parses as an unsigned integer,
                        // e.g. "3" is stored under 3 but "3.1" is dropped.
                        if (uint.TryParse(topParentId, out index))
                        {   // index is unsigned int, however we store data as longs (negative numbers represent native cisco ids, positive numbers represent EW ids)
                            common.Index = index;
                            result.Entities[index] = common;
                        }
                    }
                }

                #endregion

                #region poll the interface-specific data (available as .3.1.3)

                // poll specific .3.1.3 sub-entities
                foreach (var ifg in PollerSettings.Interfaces)
                {
                    // Each setting pairs a physical index (key) with an interface ID (value).
                    var interfaceID = ifg.Value;
                    var physicalIndex = ifg.Key;

                    if (ifaceMapping.ContainsKey(physicalIndex))
                    {
                        // The row is read at the entity index found by GetEntityMapping, e.g.
                        // physical index 42 mapped to "7" reads the row at "7".
                        var table = GetTable<T>(ifaceMapping[physicalIndex]);
                        if (table != null)
                        {
                            var ewEntity = table.GetEWEntity();

                            ewEntity.InterfaceIndex = physicalIndex;
                            ewEntity.InterfaceID = interfaceID;

                            uint index;
                            if (uint.TryParse(ifaceMapping[physicalIndex], out index))
                            {   // index is unsigned int, however we store data as longs (negative numbers represent native cisco ids, positive numbers represent EW ids)
                                ewEntity.Index = index;
                                // An interface entity whose index matches the top entity or
                                // another interface replaces that entry.
                                result.Entities[index] = ewEntity;
                            }
                        }
                    }
                }

                #endregion
            }

        }

        #endregion

        #region SNMP table classes

        /// <summary>
        /// DoPoll reads this scalar group at instance "0".
        /// </summary>
        private class Device
        {
            [PropertyOID("1.3.6.1.4.1.9.9.683.1.1")]
            public string DeviceID;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.2")]
            public int NeighborCount;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.3")]
            public string DomainName;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.4")]
            public int MaximumImportance;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.5")]
            public string MaximumImportanceID;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.24")]
            public string Version;

            // value except for 1 and 2 only happens when snmpdevice send empty string instead of null => unavailable node is falsely discovered
            [PropertyOID("1.3.6.1.4.1.9.9.683.1.23")]
            public int Enable = -1;            
        }

        /// <summary>
        /// GetEntityMapping parses the row keys and aliases of this table.
        /// </summary>
        private class EntityToInterfaceMapping
        {
            [PropertyOID("1.3.6.1.2.1.47.1.3.2.1.2")]
            public string PhysicalAlias;
        }

        /// <summary>
        /// Only the parent-ID column is read here, so the top entity can be found before any full
        /// row is fetched.
        /// </summary>
        private class EntityParentID
        {
            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.16")]
            public string ParentID;
        }

        private class Entity:IGetEWEntity
        {
            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.16")]
            public string ParentID;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.2")]
            public uint NeighborIndex;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.3")]
            public string Keywords;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.4")]
            public string Name;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.5")]
            public string Role;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.6")]
            public string FullName;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.7")]
            public int EnergyUnits;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.8")]
            public uint EnergyUsage;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.9")]
            public UsageCaliber Caliber;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.10")]
            public int EnergyLevel;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.11")]
            public uint MaxPowerDraw;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.12")]
            public int Importance;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.13")]
            public uint SumImportance;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.14")]
            public int RelativeImportance;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.15")]
            public string ImportanceParentID;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.17")]
            public AdminStatus AdminStatus;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.18")]
            public OperStatus OperStatus;

            #region IGetEWEntity implementation

            /// <summary>
            /// EnergyUnits is treated as a power-of-ten exponent, e.g. -3 gives 0.001 and 0 gives
            /// 1. Each enum field becomes its name, and a value outside the enum becomes its number
            /// as text, e.g. OperStatus 4 becomes "4".
            /// </summary>
            public EWEntity GetEWEntity()
            {
                return new EWEntity
                           {
                               Name = Name,
                               FullName = FullName,
                               Keywords = Keywords,
                               NeighborIndex = NeighborIndex,
                               Role = Role,
                               EWParentID = ParentID,
                               EnergyLevel = EnergyLevel,
                               EnergyUsage = EnergyUsage,
                               EnergyUnits = Math.Pow(10, EnergyUnits),
                               MaxPowerDraw = MaxPowerDraw,
                               Importance = Importance,
                               ImportanceParentID = ImportanceParentID,
                               RelativeImportance = RelativeImportance,
                               SumImportance = SumImportance,
                               OperStatus = OperStatus.ToString(),
                               AdminStatus = AdminStatus.ToString(),
                               Caliber = Caliber.ToString(),
                           };
            }

            #endregion
        }

        /// <summary>
        /// Its GetEWEntity fills only the energy and importance values, leaving names, roles and
        /// statuses unset.
        /// </summary>
        private class EntityStatistics:IGetEWEntity
        {
            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.7")]
            public int EnergyUnits;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.8")]
            public uint EnergyUsage;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.10")]
            public int EnergyLevel;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.11")]
            public uint MaxPowerDraw;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.12")]
            public int Importance;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.17")]
            public int AdminStatus;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.6.1.18")]
            public int OperStatus;

            #region IGetEWEntity implementation

            public EWEntity GetEWEntity()
            {
                return new EWEntity
                           {
                               EnergyLevel = EnergyLevel,
                               EnergyUsage = EnergyUsage,
                               EnergyUnits = Math.Pow(10, EnergyUnits),
                               MaxPowerDraw = MaxPowerDraw,
                               Importance = Importance
                           };
            }

            #endregion
        }

        private enum AdminStatus
        {
            up = 1,
            down = 2
        }

        private enum OperStatus
        {
            up = 1,
            down = 2,
            error = 3
        }

        private enum UsageCaliber
        {
            max = 1,
            presumed = 2,
            unknown = 3,
            actual = 4,
            trusted = 5,
        }

        /// <summary>
        /// PollEWEvents reads the row key as the parent entity ID followed by the event index.
        /// </summary>
        private class Event
        {
            [PropertyOID("1.3.6.1.4.1.9.9.683.1.10.1.2")]
            public int Level;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.10.1.3")]
            public int Recurrence;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.10.1.4")]
            public string Time;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.10.1.6")]
            public int Status;
        }

        /// <summary>
        /// Rows are keyed by one neighbour index, and Type is looked up in NeighborType.
        /// </summary>
        private class Neighbor
        {
            [PropertyOID("1.3.6.1.4.1.9.9.683.1.9.1.2")]
            public string NeighborID;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.9.1.3")]
            public int Type;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.9.1.4")]
            public int UpTime;

            [PropertyOID("1.3.6.1.4.1.9.9.683.1.9.1.6")]
            public int Status;            
        }

        #endregion

        /// <summary>
        /// Lets PollEWEntities&lt;T&gt; read any row class and produce an EWEntity from it.
        /// </summary>
        private interface IGetEWEntity
        {
            /// <summary>
            ///     Convert from poller to node result object
            /// </summary>
            EWEntity GetEWEntity();
        }

        #region discovery

        /// <summary>
        /// The trailing dot in the prefix check admits only that enterprise subtree, e.g.
        /// "1.3.6.1.4.1.9.1.5" passes while "1.3.6.1.4.1.90.1" does not. Version exclusion is
        /// checked before any SNMP request is made.
        /// </summary>
        protected override InventoryPollerResult DoInventory()
        {
            // check oid first
            if (InventorySettings.SysObjectID.StartsWith("1.3.6.1.4.1.9."))
            {   // the poller is possible to use only with Cisco devices
                if (NotSupportedVersionsRegex.Match(InventorySettings.SysDescription).Success)
                {   // such IOS cannot provide EnergyWise data
                    return InventoryPollerResult.NotSupportedResult;
                }

                var oids = new List<string> 
                    { 
                        "1.3.6.1.4.1.9.9.683.1.1", // device id
                    };

                // Support is reported only when the probe from the device-ID OID succeeds.
                if (!CheckGetNextOids(oids))
                {
                    return InventoryPollerResult.NotSupportedResult;
                }

                return InventoryPollerResult.SupportedResult;
            }

            return InventoryPollerResult.NotSupportedResult;
        }

        #endregion
    }
}
