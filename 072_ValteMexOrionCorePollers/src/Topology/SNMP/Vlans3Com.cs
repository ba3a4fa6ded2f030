using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Net.SNMP;
using ValteMex.Logging;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
	/// <summary>
	///	Poller collecting 3Com vlans topology.
	/// </summary>
	/// <remarks>
	///     http://www.3com.com/other/pdfs/products/en_US/400763.pdf
	///     
	///	To query for a specific port (by index) we use the Vlan SNMP index
	///	and append the port index
	///	Syntax: <Vlan Index>.1.5.1.7.<Port Index>
	///	
	/// We reach out to the proprietary enterprise MIB ise47-8.mib / ise50-0.mib / ise61-0.mib, depending on the firmware version of the hardware.
	///		After being downloaded from 3Com in a single delivery, The MIBS were divided into separate files, and are named as follows:
    ///			1/ The enterprise MIB ID is at the start of the MIB name, e.g. ise47-8.mib   4790120.mib
    ///			2/ After the ise61-0.mib, 'ise82-0.mib has a new MIB ID - 1311497.mib
    /// </remarks>
	public class Vlans3Com : VlansPollerBase
	{
        /// <summary>
        /// The poller type
        /// </summary>
        public const string PollerType = "N.Topology_Vlans.SNMP.3Com";

		/// <summary>
		/// Initializes a new instance of the <see cref="Vlans3Com" /> class.
		/// </summary>
		public Vlans3Com()
            : base(PollerType)
		{
		}

		/// <summary>
		/// Specific vlan OIDs, to be implemented by the specific poller
		/// </summary>
		protected override string[] VlanInventoryOIDs
		{
			get
			{
				return new string[] {"1.3.6.1.4.1.43.45.1.2.23.1.2.1.1.1.2",//vlanIndex
                                     "1.3.6.1.4.1.43.45.1.2.23.1.2.1.2.1.5"//vlanStatus
				}; 
			}
		}

		/// <summary>
		/// Specific Poller execution code
		/// </summary>
		/// <param name="resultList"></param>
		protected override void DoPollInternal(List<VlanItem> resultList)
		{
			// Names come from the vlanIndex column. The last OID component is the VLAN ID, and
			// every VLAN starts out Active.
			List<COID> Vlans = GetSubTree(SnmpHelper.CorrectMissingDotInOID("1.3.6.1.4.1.43.45.1.2.23.1.2.1.1.1.2"));

            resultList.AddRange(from p in Vlans
                                select new VlanItem { VlanID = SnmpHelper.GetIndexFromOid(p),
                                                      VlanName = p.Value,
                                    
                                    //Note that in 3COM the VlanStatus value is not available from the Vlan Index table,
                                    //and needs to be taken from the Port Table (values are mapped 1 status = 1 port per Vlan (native vlan)). 
                                    //A solution is to expand the whole MIB, as OIDs are dynamically built with the Vlan Index, 
                                    //so for native Vlan 3 the OID will be .1.3.6.1.4.1.47.1.3.20.1.1.5.1.7.3
                                                      
                                    // Indexes here == PortsVlans Table. ".<Port Index>"
                                    VlanStatus = VlanStatus.Active,
                                    //Other Vlan values will be queried later on, in 'DoPollInternal'
                                    VlanIfIndex = null,
                                    VlanTag = null
                                    }
                                );

            //Old MIBs have both vlan status and interface index, new MIBs only have vlan status
            if (PollerSettings.InventoryPoll)
                return;

            // The table columns are matched by row position i, so the same row index must describe
            // the same VLAN in every column.
            string[] oidToGet = new string[] {"1.3.6.1.4.1.43.45.1.2.23.1.2.1.2.1.5", //dot1qVlanCurrentEgressPorts
                                              "1.3.6.1.4.1.43.45.1.2.23.1.2.1.2.1.9"}; //dot1qVlanCurrentUntaggedPorts

            COID[][] results = GetTable(oidToGet);
            // Two OIDs are requested, yet three columns are expected. When the count differs, the
            // VLANs keep their defaults of Active status and no ifIndex.
            if (results != null && results.Length == 3)
            {
                for (int i = 0; i < results[0].Length; i++)
                {
                    // The VLAN is looked up by the index of column 1. Rows with no VLAN in
                    // resultList are ignored.
                    int vlanId = SnmpHelper.GetIndexFromOid(results[1][i]);
                    var vlan = resultList.Find(p => 
                    {
                        return p.VlanID == vlanId;
                    });

                    if (vlan != null)
                    {
                        // A status value of 2 marks the VLAN as NonExistent.
                        if (results[1][i]!=null && results[1][i].NumberValue == 2)
						{
							vlan.VlanStatus = VlanStatus.NonExistent;
						}
						// The ifIndex is set only when the value is positive, so zero or missing
						// leaves it null.
						if (results[2][i]!=null && results[2][i].NumberValue > 0)
							vlan.VlanIfIndex = (Int32)results[2][i].NumberValue;
					}
				}
			}
		}
	}
}
