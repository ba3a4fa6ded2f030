/*
 * Fetches three per-interface SNMP values for one interface index and returns them as named
 * properties of an NPM poller result. DoPoll appends the index to three fixed column OIDs, reads
 * them in one TryGetOids call, then maps each returned OID back to a property by its column
 * prefix. If the read throws, the result is returned as Timeout and carries only the index;
 * otherwise it goes through InterfaceInventoryHelper.VerifyPolledData before being returned. The
 * static description supplies the poller type string and the result type name.
 */
using System;
using System.Collections.Generic;

using ValteMex.Net.SNMP;
using ValteMex.NPM.Common;
using ValteMex.NPM.Pollers.Helpers;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.NPM.Pollers.Netscreen
{
    public class InterfaceRedicoveryPoller : SnmpPollerBase
    {
        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            // The cast runs before the try block, so settings of another type throw
            // InvalidCastException here instead of producing a Timeout result.
            NPMPollerSetting polSettings = (NPMPollerSetting) pollerSettings;
            
            NPMPollerResult pResult = new NPMPollerResult();
            pResult.Outcome = ResultState.Success;
            pResult.Index = polSettings.InterfaceIndex;

            // The index becomes the instance suffix of each column OID, e.g. index 5 turns the
            // column-2 prefix "...9.1.1.2." into "...9.1.1.2.5".
            String ifIndex = polSettings.InterfaceIndex.ToString();
            List<COID> coids = new List<COID>();

            try
            {
                coids = TryGetOids(new List<string> { "1.3.6.1.4.1.3224.9.1.1.2." + ifIndex, "1.3.6.1.4.1.3224.9.1.1.11." + ifIndex, "1.3.6.1.4.1.3224.9.1.1.22." + ifIndex });
            }
            catch (Exception ex)
            {
                log.DebugFormat("TryGetOids failed for {0} poller and index {1}. {2}", description.PollerType, ifIndex, ex);
                pResult.Outcome = ResultState.Timeout;
                return pResult;
            }

            pResult.PollingFinished = DateTime.UtcNow;

            pResult.SetProperty("InterfaceType", InterfaceHelper.NetScreenIfType);
            foreach (var coid in coids)
            {
                // The trailing dot in each prefix keeps the columns apart: "...1.1.22.5" does not
                // start with "...1.1.2." because a '2' follows where the '.' is expected.
                if (coid.OID.StartsWith("1.3.6.1.4.1.3224.9.1.1.2."))
                {
                    pResult.SetProperty("InterfaceName", coid.Value);
                }
                else if (coid.OID.StartsWith("1.3.6.1.4.1.3224.9.1.1.11."))
                {
                    // This column is read through HexValue, while the other two use Value.
                    pResult.SetProperty("PhysicalAddress", coid.HexValue);
                }
                else if (coid.OID.StartsWith("1.3.6.1.4.1.3224.9.1.1.22."))
                {
                    pResult.SetProperty("InterfaceAlias", coid.Value);
                }
            }
            InterfaceInventoryHelper.VerifyPolledData(log, pResult);
            return pResult;
        }

        public override PollerDescription Description
        {
            get { return InterfaceRedicoveryPoller.description; }
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new NPMPollerResult();
        }

        private static PollerDescription description = new PollerDescription()
                                                 {
                                                     PollerType = "I.Rediscovery.SNMP.nsIfTable",
                                                     ResultType = typeof(NPMPollerResult).Name
                                                 };
    }
}
