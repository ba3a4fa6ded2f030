/*
 * Produces remapping data for devices whose interfaces are read from a vendor-specific table
 * instead of the standard ifTable. It reuses the inherited PollSubtree to merge three column walks
 * into one record per index. The first walk creates the records, and the description and
 * physical-address walks only fill in existing ones. Any walk failure yields a Failure result.
 * Every interface is published with sub type 1 and a fixed interface type, and with no interface
 * name.
 */
using System.Collections.Generic;
using ValteMex.Logging;
using ValteMex.NPM.Common;
using ValteMex.NPM.Pollers.Helpers;
using ValteMex.NPM.Pollers.Technology;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.NPM.Pollers.NodeRemap
{
	/// <summary>
	/// Inherits RemappingPoller for PollSubtree and the ModifyInterfaceInfo callback type, and
	/// replaces its poll and description.
	/// </summary>
	public class NetscreenRemappingPoller : RemappingPoller
	{
	    private static PollerDescription description = new PollerDescription()
	    {
	        PollerType = "N.Remap.SNMP.NetScreen",
	        ResultType = typeof (RemapPollerResult).Name
	    };

		protected override PollerResultBase CreateResultInstance()
		{
			return new RemapPollerResult();
		}

        public override PollerDescription Description
        {
            get { return description; }
        }
        
        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            RemapPollerResult result = new RemapPollerResult();
            var interfaces = new Dictionary<int, InterfaceRemapInfo>();

            try
            {
                // Creating walk: each row's last OID component becomes both the dictionary key and
                // the stored IfIndex.
                PollSubtree(interfaces, "1.3.6.1.4.1.3224.9.1.1.1", false, delegate(InterfaceRemapInfo i, Net.SNMP.COID value)
                                                            {
                                                                i.IfIndex = InterfaceInventoryHelper.LastValueFromOID(value.OID);    
                                                            });
                
                // Update-only walks run after the creating one; reversing the order would leave
                // the dictionary empty and skip them.
                PollSubtree(interfaces, "1.3.6.1.4.1.3224.9.1.1.2", true, delegate(InterfaceRemapInfo i, Net.SNMP.COID value) 
                                                            { 
                                                                i.IfDescr = value.Value;
                                                            });

                PollSubtree(interfaces, "1.3.6.1.4.1.3224.9.1.1.11", true, delegate(InterfaceRemapInfo i, Net.SNMP.COID value)
                                                            {
                                                                string hexAddress = value.HexValue;
                                                                if (hexAddress.Length <= 50) // Field limit is 50 chars. Ignore anything longer.
                                                                    i.IfPhysAddress = hexAddress;
                                                            } );

            }
			catch ( System.Exception ex )
            {
                log.Debug("Netscreen remapping poll failed - device may not be responding.", ex);
                result.Outcome = ResultState.Failure;
                return result;
            }

            foreach (var iface in interfaces.Values)
            {
                // Sub type 1 sets these identifiers apart from the "index:0" ones made by the
                // standard poller, so interface 3 becomes "3:1".
                iface.IfSubType = 1;
                string identifier = RemapHelper.InterfaceIdentifier(iface.IfIndex, iface.IfSubType);

                result.SetProperty(identifier, "IfIndex", iface.IfIndex.ToString());
                result.SetProperty(identifier, "IfDescr", iface.IfDescr);
                result.SetProperty(identifier, "IfPhysAddress", iface.IfPhysAddress);
                // The type comes from a shared constant, not from a polled column.
                result.SetProperty(identifier, "IfType", InterfaceHelper.NetScreenIfType);
                result.SetProperty(identifier, "IfSubType", iface.IfSubType);
            }

            result.Outcome = ResultState.Success;
            return result;
        }
	}
}
