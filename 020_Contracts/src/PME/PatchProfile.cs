/*
 * A plain serializable set of patch-profile settings with no logic; every property starts at null,
 * false or zero until it is assigned.
 */
using System;

namespace Contracts.PME
{
    [Serializable]
    public class PatchProfile
    {
        public string ProfileType { get; set; }
        public bool PatchManagementEnabled { get; set; }
        public bool CanBypassProxyCache { get; set; }
        public int BypassProxyCacheServiceTimeoutSeconds { get; set; }
        public string DetectionMethod { get; set; }
    }
}
