/*
 * Polls one interface's name and operational status from a vendor-specific interface table in one
 * SNMP request. The vendor status code is translated to an IfOperStatus value. A request failure
 * returns a Failed result; otherwise whichever of the two values came back is stored as a
 * property.
 */
using System;
using System.Collections.Generic;
using ValteMex.Net.SNMP;
using ValteMex.NPM.Common;
using ValteMex.NPM.Common.Enums;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.NPM.Pollers.Netscreen
{
    public class InterfaceStatusPoller : SnmpPollerBase
    {
        /// <summary>
        /// Column prefixes; DoPoll appends the interface index to address one row.
        /// </summary>
        private const string IsnAttachIfNameOid = "1.3.6.1.4.1.3224.9.1.1.2"; 

        private const string IsnOperStatusOid = "1.3.6.1.4.1.3224.9.1.1.5";

        private static PollerDescription description = new PollerDescription()
                                                            {
                                                                PollerType = "I.Status.SNMP.nsIfTable",
                                                                ResultType = typeof (NPMPollerResult).Name
                                                            };

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            var npmSettings = (NPMPollerSetting) pollerSettings;

            var pollerResult = new NPMPollerResult
                {
                    Outcome = ResultState.Success,
                    Index = npmSettings.InterfaceIndex
                };
            var ifIndex = npmSettings.InterfaceIndex.ToString();

            // Both columns of the same interface row go into a single request.
            var keys = new List<string> {IsnAttachIfNameOid + "." + ifIndex, IsnOperStatusOid + "." + ifIndex};

            List<COID> coids;

            try
            {
                coids = TryGetOids(keys);
            }
            catch (Exception e)
            {
                log.DebugFormat("TryGetOids failed for {0} poller and index {1}. {2}", description.PollerType, ifIndex, e);
                pollerResult.Outcome = ResultState.Failed;
                return pollerResult;
            }

            // Set only once the request has succeeded.
            pollerResult.PollingFinished = DateTime.UtcNow;

            foreach (var coid in coids)
            {
                if (coid.OID.StartsWith(IsnAttachIfNameOid + "."))
                {
                    pollerResult.SetProperty("InterfaceName", coid.Value);
                }
                else if (coid.OID.StartsWith(IsnOperStatusOid + "."))
                {
                    // The raw number is cast to NsIfStatus and mapped by
                    // InterfaceHelper.NetscreenStatusToIfOperStatus. The result is then stored as
                    // the integer of that IfOperStatus value.
                    pollerResult.SetProperty("OperStatus", (int)InterfaceHelper.NetscreenStatusToIfOperStatus((NsIfStatus)coid.NumberValue));
                }
            }

            return pollerResult;
        }

        public override PollerDescription Description
        {
            get { return description; }
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new NPMPollerResult();   
        }
    }
}
