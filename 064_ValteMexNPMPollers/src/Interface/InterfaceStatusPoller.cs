using System;
using System.Collections.Generic;
using ValteMex.Net.SNMP;
using ValteMex.NPM.Pollers.OIDs;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.NPM.Pollers.Interface
{
    /// <summary>Polls the administrative and operational status of one interface from the standard interface table.</summary>
    public class InterfaceStatusPoller : SnmpPollerBase
    {
        private static PollerDescription description = new PollerDescription()
        {
            PollerType = "I.Status.SNMP.IfTable",
            ResultType = typeof(NPMPollerResult).Name
        };

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            var npmSettings = (NPMPollerSetting)pollerSettings;
            var pollerResult = new NPMPollerResult { Outcome = ResultState.Success, Index = npmSettings.InterfaceIndex };
            var ifIndex = npmSettings.InterfaceIndex.ToString();

            List<COID> coids;
            try
            {
                coids = TryGetOids(new List<string> { StandardOids.ifAdminStatusDot + ifIndex, StandardOids.ifOperStatusDot + ifIndex });
            }
            catch (Exception e)
            {
                log.DebugFormat("TryGetOids failed for {0} poller and index {1}. {2}", description.PollerType, ifIndex, e);
                pollerResult.Outcome = ResultState.Failed;
                return pollerResult;
            }

            pollerResult.PollingFinished = DateTime.UtcNow;
            foreach (var coid in coids)
                pollerResult.SetProperty(coid.OID.StartsWith(StandardOids.ifAdminStatusDot) ? "AdminStatus" : "OperStatus", (int)coid.NumberValue);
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
