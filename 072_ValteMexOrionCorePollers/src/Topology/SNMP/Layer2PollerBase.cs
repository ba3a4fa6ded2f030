using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

using ValteMex.Logging;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Common;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Core.Pollers.Topology.Settings;
using ValteMex.Net.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
	/// <summary>
	/// Base for SNMP layer 2 forwarding-table pollers: validates typed settings, then delegates to
	/// the parameterless DoPoll and DoInventory.
	/// </summary>
	public abstract class Layer2PollerBase : TopologyPollerBase
	{
        #region privateness

        #region properties - private

        private string pollerType;

        protected abstract NodeLayer2Result DoPoll();

        protected abstract InventoryPollerResult DoInventory();

        #endregion // properties - private

        #endregion // privateness

        #region properties - public

        protected VlanIDsPollerSettings PollerSettings { get; set; }
        protected VlanIDsInventorySettings InventorySettings { get; set; }

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription
                {
                    PollerType = pollerType,
                    ResultType = typeof(NodeLayer2Result).Name
                };
            }
        }
        #endregion // properties - public

        #region constructors

        protected Layer2PollerBase(string pollerType)
        {
            // An empty type is rejected as well as null, because the type is reported through
            // Description.
            if (string.IsNullOrEmpty(pollerType))
            {
                throw new ArgumentNullException("pollerType");
            }

            this.pollerType = pollerType;
        }

        #endregion // constructors

        #region methods overrides

        protected override PollerResultBase CreateResultInstance()
        {
            return new NodeLayer2Result();
        }

        protected override PollerResultBase DoPoll (PollerSettingsBase pollerSettings)
		{
            PollerSettings = SettingsHelper.ValidatePollerSettings<VlanIDsPollerSettings>(pollerSettings);
			
			return DoPoll();
		}

		protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
		{
			InventorySettings = SettingsHelper.ValidateInventorySettings<VlanIDsInventorySettings>(inventorySettings);
			
			return DoInventory();
		}

		#endregion


		#region protected helper functions
		
		/// <summary>
		/// Walks the port, status and MAC columns together and appends one item per row to entries.
		/// Rows with a missing port or status get 0. If the MAC column is missing, the MAC is
		/// parsed from the port row's OID suffix, or left empty.
		/// </summary>
		protected void GetL2Entries(ref List<Layer2TopologyItem> entries, int? vlanID, string portOID, string macOID, string statusOID)
		{
			// we need some prefix to make sure walk only this device
			string correctOid = SnmpHelper.CorrectMissingDotInOID(portOID);
            COID[][] table = GetTable(new string[] { portOID, statusOID, macOID });
			if (table != null && table.Length > 0)
			{
				// Rows are indexed from the first returned column while values are read from
				// columns 1 to 3, so the table is assumed to hold one leading column plus the
				// three requested ones.
				for (int i = 0; i < table[0].Length; i++)
				{
					entries.Add(new Layer2TopologyItem
					{
						VlanId = vlanID,
						Port = table[1][i] != null ? Convert.ToInt32(table[1][i].NumberValue) : 0,
						Status = table[2][i] != null ? Convert.ToInt32(table[2][i].NumberValue) : 0,
						// 1st try to get mac address from table; if it does not work, get it from port OID; finally, set it to EmptyString
						MacAddress = (table[3][i] != null) ? table[3][i].HexValue : (table[1][i] != null) ? GetMacAddressesFromPortOID(correctOid, table[1][i].OID) : string.Empty,   
					});
				}
			}
		}

		// frequently used with MacAddressOID 
		internal static string GetMacAddressesFromPortOID(string prefix, string oid)
		{
			// Takes the last six dot-separated numbers after the prefix as MAC octets, each
			// written as at least two hex digits. For example, suffix .0.26.43.60.77.94 gives
			// 001A2B3C4D5E. Returns empty unless all six parse.
			if (!string.IsNullOrEmpty(oid) &&
				oid.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
			{
				string octets = oid.Substring(prefix.Length);
				string[] aletrs = octets.Split('.');
				// mac address contains six or more segmets that can be converted to integer
				if (aletrs.Length >= 6)
				{
					StringBuilder mac = new StringBuilder();
					int i = 1;
					int conversionSuccessful = 0;
					// pick six segments from the end of array and than check how many were convertible
					for (; i <= 6; i++)
					{
						int integerSegment;
						if ((aletrs.Length - i >= 0) &&
							int.TryParse(aletrs[aletrs.Length - i], out integerSegment))
						{
							// convert and fill it with zero if needed 
							string octetHex = integerSegment.ToString("X").PadLeft(2, '0');
							// Octets are read from the end backwards, so each one is inserted at
							// the front to keep the original order.
							mac.Insert(0, octetHex);
							conversionSuccessful++;
						}
					}
					// we need to succesfully covert six integers to valid MAC addres
					if (conversionSuccessful == 6)
					{
						return mac.ToString();
					}
				}
			}
			return string.Empty;
		}

		#endregion
	}
}
