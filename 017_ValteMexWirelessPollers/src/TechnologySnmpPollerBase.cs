using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Core.SharedCredentials;

namespace ValteMex.Wireless.Pollers
{
	public abstract class TechnologySnmpPollerBase : SnmpPollerBase, IInventory
	{
		protected PollerSettingsBase PollerSettings { get; set; }
		protected TechnologySnmpInventorySettings InventorySettings { get; set; }

		/// <summary>
		/// Override for processing polling request
		/// </summary>
		/// <returns>result <see cref="PollerResultBase"/></returns>
		protected abstract PollerResultBase DoPoll();
		
		/// <summary>
		/// Perform polling for the core platform
		/// </summary>
		/// <param name="pollerSettings">Poller request settings</param>
		/// <returns>result <see cref="PollerResultBase"/></returns>
		protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
		{
			// Keeps the settings for DoPoll() overrides, which take no parameter.
			PollerSettings = pollerSettings;
			var result = DoPoll();
			if (result is Models.WirelessPackagePollerResult)
				Models.WirelessPollerResultHelper.LogWirelessPollerResult(log, (Models.WirelessPackagePollerResult)result);
			return result;
		}

		/// <summary>
		/// Returns all rows of a requested table. 
		/// If the system fails when requesting a part of the table then the method returns a partialy filled table.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public Dictionary<string, T> GetTable<T>() where T : class, new()
		{
			// Maps each column OID to the first PropertyOID found on each public field of T. Two
			// fields with the same OID leave only the last one.
			Dictionary<string, PropertyInfo> cachedObjectInfo = new Dictionary<string, PropertyInfo>();
			Type type = typeof(T);
			foreach (FieldInfo fieldInfo in type.GetFields())
			{
				foreach (Attribute attribute in fieldInfo.GetCustomAttributes(typeof(PropertyOID), true))
				{
					PropertyOID SnmpInfo = attribute as PropertyOID;
					if (SnmpInfo != null)
					{
						cachedObjectInfo[SnmpInfo.OID] = new PropertyInfo() { SnmpInfo = SnmpInfo, TypeInfo = fieldInfo };
						break;
					}
				}
			}

			Dictionary<string, T> result = new Dictionary<string, T>();
			foreach (KeyValuePair<string, PropertyInfo> oidInfo in cachedObjectInfo)
			{
				string oid = oidInfo.Key;
				PropertyInfo info = oidInfo.Value;

				List<COID> snmpResult = null;
				try
				{
					// A failed walk keeps whatever rows it had already returned, so the table can
					// come back partly filled.
					snmpResult = GetSubTree(oid);
				}
				catch (SnmpSubTreeResponseException ex)
				{
					log.DebugFormat("GetSubTree({0}) failed for IP {1}. {3} results can be used. {2}", oid, Settings.TargetIP, ex, ex.PartialResult.Count);
					snmpResult = ex.PartialResult;
				}

				foreach (COID COID in snmpResult)
				{
					// The row key is the OID suffix after the column OID and its dot, for example
					// column 1.2.3 with 1.2.3.7.1 gives 7.1. One T is created per suffix, and its
					// fields are filled column by column.
					string itemId = COID.OID.Substring(oid.Length + 1);
					if (!result.ContainsKey(itemId))
						result[itemId] = (T)Activator.CreateInstance(typeof(T));

					T item = result[itemId];
					// The HexValue flag on the attribute picks the hex form of the value instead
					// of the plain one.
					object snmpValue = info.SnmpInfo.HexValue ? COID.HexValue : COID.Value;
					object value;
					if (info.TypeInfo.FieldType.IsEnum)
					{
						// Enum fields go through Int32, so the SNMP value must be numeric.
						value = Enum.ToObject(info.TypeInfo.FieldType, Convert.ToInt32(snmpValue));
					}
					else
					{
						value = Convert.ChangeType(snmpValue, info.TypeInfo.FieldType);
					}
					info.TypeInfo.SetValue(item, value);
				}
			}

			return result;
		}

		/// <summary>
		/// Returns a row of a requested table. Both table and row must exist. 
		/// If the system fails when requesting a well known OID then the method returns null.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public T GetTable<T>(string rowID) where T : class, new()
		{
			Dictionary<string, PropertyInfo> cachedObjectInfo = new Dictionary<string, PropertyInfo>();
			Type type = typeof(T);
			foreach (FieldInfo fieldInfo in type.GetFields())
			{
				foreach (Attribute attribute in fieldInfo.GetCustomAttributes(typeof(PropertyOID), true))
				{
					PropertyOID SnmpInfo = attribute as PropertyOID;
					if (SnmpInfo != null)
					{
						// Each key is the full instance OID, column OID plus "." plus rowID, so
						// responses can be matched back to their field.
						cachedObjectInfo[SnmpInfo.OID + '.' + rowID] = new PropertyInfo() { SnmpInfo = SnmpInfo, TypeInfo = fieldInfo };
						break;
					}
				}
			}

			List<COID> result = new List<COID>();
			try
			{
				result = TryGetOids(cachedObjectInfo.Keys.ToList());
			}
			catch (Exception ex)
			{
				log.DebugFormat("TryGetOids failed for IP {0} and rowID {1}. {2}", Settings.TargetIP, rowID, ex);
				// Any failure fetching the row gives null, not a partial item.
				return null;
			}

			T item = null;
			foreach (COID COID in result)
			{
				PropertyInfo info;
				if (cachedObjectInfo.TryGetValue(COID.OID, out info))
				{
					object snmpValue = info.SnmpInfo.HexValue ? COID.HexValue : COID.Value;
					object value;
					if (info.TypeInfo.FieldType.IsEnum)
					{
						value = Enum.ToObject(info.TypeInfo.FieldType, Convert.ToInt32(snmpValue));
					}
					else
					{
						value = Convert.ChangeType(snmpValue, info.TypeInfo.FieldType);
					}

					// The item is created only when a returned OID matches a field, so a row with
					// no matches also gives null.
					if (item == null)
					{
						item = (T)Activator.CreateInstance(typeof(T));
					}

					info.TypeInfo.SetValue(item, value);
				}
			}

			return item;
		}

		/// <summary>
		/// Check for empty tables. In some vendor's implementations the SNMP getnext can return 
		/// another object so we cannot just check its nullity by Dictionary.Count.
		/// </summary>
		/// <param name="oids"></param>
		/// <returns></returns>
		public bool CheckGetNextOids(List<string> oids)
		{
			foreach (var oid in oids)
			{
				List<COID> result = GetNextOids(new List<string>() { oid });
				// Each OID is checked on its own. If getnext returns something outside the OID's
				// subtree, that table is empty and the result is false. If every table has at
				// least one row, the result is true.
				if (!result[0].OID.StartsWith(oid + "."))
				{
					return false;
				}
			}

			return true;
		}


        /// <summary>
        /// Returns inventory details about a device.
        /// </summary>
        public InventoryResultBase DoInventory(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, InventorySettingsBase inventorySettings, Credential credentials)
        {
            // All settings are validated and stored before polling, because DoInventory() reads
            // them from these properties.
            Globals = SettingsHelper.ValidateGlobalSettings<SnmpGlobalSettings>(globalSettings);
            Settings = SettingsHelper.ValidateSettings<SnmpSettings>(nodeSettings);
            Credentials = SettingsHelper.ValidateCredentials<SnmpCredentials>(credentials);
            InventorySettings = SettingsHelper.ValidateInventorySettings<TechnologySnmpInventorySettings>(inventorySettings);

            try
            {
                return DoInventory();
            }
            catch (SnmpResponseException ex)
            {
                // Errors are returned, not thrown. SNMP errors keep their error number, while
                // other exceptions keep only the message.
                return new InventoryPollerResult() { IsSupported = false, Outcome = ResultState.Error, Error = new ResultError(ex.ErrorNumber, ex.Message) };
            }
            catch (Exception ex)
            {
                return new InventoryPollerResult() { IsSupported = false, Outcome = ResultState.Error, Error = new ResultError() { ErrorMessage = ex.Message } };
            }
        }

        protected abstract InventoryPollerResult DoInventory();

        private class PropertyInfo
        {
            public PropertyOID SnmpInfo;
            public FieldInfo TypeInfo;
        }
	}
}
