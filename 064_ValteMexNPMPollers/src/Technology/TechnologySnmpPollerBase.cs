/*
 * Gives SNMP technology pollers a common base: the entry points validate settings and credentials
 * and then call the subclass's DoPoll or DoInventory. GetTable maps SNMP table columns onto
 * PropertyOID-tagged fields through reflection, building one object per row key. The Timeouts
 * counter is reset at the start of each poll and incremented on timeout-type SNMP errors. Once it
 * passes ConfigSettings.MaxSnmpTimeouts, it throws and aborts the subclass poll. CheckGetNextOids
 * tests whether columns have any rows, for inventory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ValteMex.NPM.Pollers.Helpers;
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Core.SharedCredentials;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Net.SNMP;

namespace ValteMex.NPM.Pollers.Technology
{
    /// <summary>
    /// Subclasses supply DoPoll and DoInventory and call GetTable and CheckGetNextOids from them.
    /// </summary>
    public abstract class TechnologySnmpPollerBase : SnmpPollerBase, IInventory
    {
        #region Properties

        protected abstract PollerResultBase DoPoll();
        protected ValteMex.Orion.Pollers.Framework.PollerSettingsBase PollerSettings { get; set; }
        protected TechnologySnmpInventorySettings InventorySettings { get; set; }
        /// <summary>
        /// Shared by every GetTable call within one poll; reset only in DoPoll(PollerSettingsBase).
        /// </summary>
        private int timeouts;

        /// <summary>
        /// The setter enforces the limit: with MaxSnmpTimeouts at 5, counts 1 to 5 pass and the
        /// sixth assignment throws, ending the poll through the subclass's catch.
        /// </summary>
        protected int Timeouts
        {
            get { return timeouts; }
            set
            {
                timeouts = value;
                if (ConfigSettings.MaxSnmpTimeouts > -1 && timeouts > ConfigSettings.MaxSnmpTimeouts)
                {
                    throw new Exception("To many snmp timeouts occured during polling, node is probably down or unreachable.");
                }
            }
        }

        #endregion

        #region Implemented SnmpPollerBase methods

        /// <summary>
        /// Stores the settings and clears the timeout count before the subclass poll runs, so
        /// counts never carry over from a previous poll.
        /// </summary>
        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            this.PollerSettings = pollerSettings;
            Timeouts = 0;
            return DoPoll();
        }

        #endregion

        #region Helper methods

        //
        // Table helper methods
        //

        private class PropertyInfo
        {
            public PropertyOID SnmpInfo;
            public FieldInfo TypeInfo;
        }

        /// <summary>
        /// Walks each tagged column with a subtree request and groups the answers by row suffix.
        /// For example, column 1.2.3 returning 1.2.3.7.1 and 1.2.3.7.2 yields rows "7.1" and "7.2".
        /// A row missing from some column keeps default values in those fields. Conversion failures
        /// are not caught here, so they reach the caller.
        /// </summary>
        public Dictionary<string, T> GetTable<T>() where T : class, new()
        {
            Dictionary<string, PropertyInfo> dict = new Dictionary<string, PropertyInfo>();
            Type tableType = typeof(T);
            // Only public fields are inspected, and only the first PropertyOID attribute of each
            // field is used, because of the break.
            foreach (FieldInfo fieldInfo in tableType.GetFields())
            {
                foreach (Attribute attribute in fieldInfo.GetCustomAttributes(typeof(PropertyOID), true))
                {
                    PropertyOID info = attribute as PropertyOID;
                    if (info != null)
                    {
                        // Keyed by OID, so two fields with the same OID leave only the later one
                        // mapped.
                        dict[info.OID] = new PropertyInfo { SnmpInfo = info, TypeInfo = fieldInfo };
                        break;
                    }
                }
            }

            Dictionary<string, T> results = new Dictionary<string, T>();
            foreach (KeyValuePair<string, PropertyInfo> entry in dict)
            {
                var entryOID = entry.Key;
                var property = entry.Value;

                List<COID> oids = null;
                try
                {
                    // A failed walk can still return rows: the exception's partial result is used
                    // instead of aborting the table.
                    oids = GetSubTree(entryOID);
                }
                catch (SnmpSubTreeResponseException ex)
                {
                    log.DebugFormat("GetSubTree({0}) failed for IP {1}. {3} results can be used. {2}", entryOID, Settings.TargetIP, ex, ex.PartialResult.Count);
                    // Only error number 31040 adds to Timeouts, and that can throw from the setter
                    // and abort the poll.
                    if (ex.ErrorNumber == 31040)
                    {
                        Timeouts += 1;
                    }
                    // sometimes can be used even if error was thrown !
                    oids = ex.PartialResult;
                }

                foreach (COID result in oids)
                {
                    // Strips the column OID and the following dot, leaving the row suffix that
                    // identifies the row across all columns.
                    string fullRowId = result.OID.Substring(entryOID.Length + 1);
                    if (!results.ContainsKey(fullRowId))
                    {
                        // The row object is created by whichever column first reports that suffix.
                        results[fullRowId] = (T)Activator.CreateInstance(typeof(T));
                    }

                    T entity = results[fullRowId];

                    // HexValue columns take the hex text of the value, while others take the plain
                    // value.
                    var val = property.SnmpInfo.HexValue ? (object)result.HexValue : result.Value;

                    // convert loaded value to the corresponding value type
                    object targetVal;
                    // Enums are filled from the integer value; other field types go through
                    // Convert.ChangeType, which throws on text that does not fit.
                    if (property.TypeInfo.FieldType.IsEnum)
                    {
                        targetVal = Enum.ToObject(property.TypeInfo.FieldType, Convert.ToInt32(val));
                    }
                    else
                    {
                        targetVal = Convert.ChangeType(val, property.TypeInfo.FieldType);
                    }

                    property.TypeInfo.SetValue(entity, targetVal);
                }
            }
            return results;
        }


        /// <summary>
        /// Reads one row by requesting each tagged column OID followed by "." and rowID in a single
        /// request. It returns null when the request fails or when no answered OID matches a
        /// column.
        /// </summary>
        public T GetTable<T>(string rowID) where T : class, new()
        {
            Dictionary<string, PropertyInfo> dict = new Dictionary<string, PropertyInfo>();
            Type tableType = typeof(T);
            foreach (FieldInfo fieldInfo in tableType.GetFields())
            {
                foreach (Attribute attribute in fieldInfo.GetCustomAttributes(typeof(PropertyOID), true))
                {
                    PropertyOID info = attribute as PropertyOID;
                    if (info != null)
                    {
                        dict[info.OID + '.' + rowID] = new PropertyInfo { SnmpInfo = info, TypeInfo = fieldInfo };
                        break;
                    }
                }
            }

            List<COID> results = new List<COID>();
            try
            {
                // Unlike the subtree walk, a failure here discards everything and returns null,
                // after counting timeouts.
                results = TryGetOids(dict.Keys.ToList());
            }
            catch (SnmpResponseException ex)
            {
                log.DebugFormat("TryGetOids failed for IP {0} and rowID {1}. {2}", Settings.TargetIP, rowID, ex);
                if (ex.ErrorNumber == 31040)
                {
                    Timeouts += 1;
                }
                return default(T);
            }

            // Created lazily, so only a row with at least one matching answer produces an object.
            T entity = default(T);
            foreach (COID result in results)
            {
                PropertyInfo info;
                // Answers whose OID is not one of the requested column keys are ignored.
                if (dict.TryGetValue(result.OID, out info))
                {
                    var val = info.SnmpInfo.HexValue ? (object)result.HexValue : result.Value;

                    // convert loaded value to the corresponding value type
                    object targetVal;
                    if (info.TypeInfo.FieldType.IsEnum)
                    {
                        targetVal = Enum.ToObject(info.TypeInfo.FieldType, Convert.ToInt32(val));
                    }
                    else
                    {
                        targetVal = Convert.ChangeType(val, info.TypeInfo.FieldType);
                    }

                    if (entity == null)
                    {
                        entity = (T)Activator.CreateInstance(typeof(T));
                    }

                    info.TypeInfo.SetValue(entity, targetVal);
                }
            }
            return entity;
        }

        public bool CheckGetNextOids(List<string> oids)
        {
            foreach (string oid in oids)
            {
                var result = GetNextOids(new List<string> { oid });
                if (!result[0].OID.StartsWith(oid + "."))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region IInventory Members

        /// <summary>
        /// Validates and stores the global settings, node settings, credentials and inventory
        /// settings before the subclass check runs. Any exception becomes an unsupported result
        /// with Error outcome, and SNMP errors keep their error number.
        /// </summary>
        public InventoryResultBase DoInventory(GlobalSettingsBase globalSettings, SettingsBase nodeSettings,
            InventorySettingsBase inventorySettings, Credential credentials)
        {
            this.Globals = globalSettings.ValidateGlobalSettings<SnmpGlobalSettings>();
            this.Settings = nodeSettings.ValidateSettings<SnmpSettings>();
            this.Credentials = credentials.ValidateCredentials<SnmpCredentials>();
            this.InventorySettings = inventorySettings.ValidateInventorySettings<TechnologySnmpInventorySettings>();

            try
            {
                return DoInventory();
            }
            catch (SnmpResponseException snmpEx)
            {
                return new InventoryPollerResult
                {
                    IsSupported = false,
                    Outcome = ResultState.Error,
                    Error = new ResultError(snmpEx.ErrorNumber, snmpEx.Message)
                };
            }
            catch (Exception ex)
            {
                return new InventoryPollerResult
                {
                    IsSupported = false,
                    Outcome = ResultState.Error,
                    Error = new ResultError { ErrorMessage = ex.Message }
                };
            }
        }

        /// <summary>
        /// Runs after all settings and credentials above are stored, so implementations can read
        /// InventorySettings and issue SNMP requests.
        /// </summary>
        protected abstract InventoryPollerResult DoInventory();

        #endregion
    }
}
