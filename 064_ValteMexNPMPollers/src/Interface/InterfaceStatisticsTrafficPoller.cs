using ValteMex.NPM.Pollers.Interface;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.NPM.Pollers
{
    /// <summary>
    /// The traffic counters of one interface that the inventories assign: the 64-bit ifXTable ones when the settings
    /// allow 64-bit counters and the device has them, else the 32-bit ifTable ones.
    /// </summary>
    public class InterfaceStatisticsTrafficPoller : SnmpPollerBase
    {
        private static PollerDescription description = new PollerDescription()
        {
            PollerType = "I.StatisticsTraffic.SNMP.Universal",
            ResultType = typeof(NPMPollerResult).Name
        };

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            var npmSettings = (NPMPollerSetting)pollerSettings;
            if (npmSettings.Allow64BitCounters)
            {
                var result = (NPMPollerResult)new InterfaceStatisticsTraffic64bPoller().DoPoll(Globals, Settings, npmSettings, Credentials);
                if (result.Outcome == ResultState.Success && result.ExistsProperty("InTotalBytes"))
                    return result;
                log.DebugFormat("No 64-bit counters for index {0} on {1}, 32-bit ones are polled", npmSettings.InterfaceIndex, Settings.TargetIP);
            }
            return new InterfaceStatisticsTraffic32bPoller().DoPoll(Globals, Settings, npmSettings, Credentials);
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
