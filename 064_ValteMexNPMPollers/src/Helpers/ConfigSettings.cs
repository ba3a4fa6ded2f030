/*
 * Reads three poller settings once, on first use of the class; each lookup passes its setting key
 * and the value used as a fallback.
 */
using ValteMex.NPM.Common;

namespace ValteMex.NPM.Pollers.Helpers
{
   internal static class ConfigSettings
   {
      internal static readonly bool InterfacesDiscovery_VerifyPolledData = ConfigSettingHelper.GetBool("InterfacesDiscovery_VerifyPolledData", true);
      internal static readonly bool InterfacesDiscovery_VerifyInterfaceAlias = ConfigSettingHelper.GetBool("InterfacesDiscovery_VerifyInterfaceAlias", false);
      /// <summary>
      /// A negative value turns the limit off, because TechnologySnmpPollerBase.Timeouts checks the
      /// limit only when it is greater than -1.
      /// </summary>
      internal static readonly int MaxSnmpTimeouts = ConfigSettingHelper.GetInt("MaxSnmpTimeouts", 5);
   }
}
