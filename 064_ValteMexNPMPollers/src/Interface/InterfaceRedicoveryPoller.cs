using System;
using System.Collections.Generic;
using ValteMex.Net.SNMP;
using ValteMex.NPM.Pollers.Helpers;
using ValteMex.NPM.Pollers.OIDs;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.NPM.Pollers.Interface
{
    /// <summary>Reads again the name, type, address and alias of one interface from the standard interface tables.</summary>
    public class InterfaceRedicoveryPoller : SnmpPollerBase
    {
        private static PollerDescription description = new PollerDescription()
        {
            PollerType = "I.Rediscovery.SNMP.IfTable",
            ResultType = typeof(NPMPollerResult).Name
        };

        /// <summary>Property names of the columns.</summary>
        private static readonly Dictionary<string, string> columns = new Dictionary<string, string>
        {
            { StandardOids.ifDescrDot, "InterfaceName" },
            { StandardOids.ifTypeDot, "InterfaceType" },
            { StandardOids.ifPhysAddressDot, "PhysicalAddress" },
            { StandardOids.ifNameDot, "IfName" },
            { StandardOids.ifAliasDot, "InterfaceAlias" }
        };

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            var polSettings = (NPMPollerSetting)pollerSettings;
            var pResult = new NPMPollerResult { Outcome = ResultState.Success, Index = polSettings.InterfaceIndex };
            var ifIndex = polSettings.InterfaceIndex.ToString();

            List<COID> coids;
            try
            {
                coids = TryGetOids(new List<string>(columns.Keys).ConvertAll(column => column + ifIndex));
            }
            catch (Exception ex)
            {
                log.DebugFormat("TryGetOids failed for {0} poller and index {1}. {2}", description.PollerType, ifIndex, ex);
                pResult.Outcome = ResultState.Timeout;
                return pResult;
            }

            pResult.PollingFinished = DateTime.UtcNow;
            foreach (var coid in coids)
            {
                var column = coid.OID.Substring(0, coid.OID.Length - ifIndex.Length);
                if (column == StandardOids.ifTypeDot)
                    pResult.SetProperty("InterfaceType", (int)coid.NumberValue);
                else if (columns.ContainsKey(column))
                    pResult.SetProperty(columns[column], column == StandardOids.ifPhysAddressDot ? coid.HexValue : coid.Value);
            }
            InterfaceInventoryHelper.VerifyPolledData(log, pResult);
            return pResult;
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
