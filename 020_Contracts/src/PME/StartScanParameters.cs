/*
 * Serializable flags for starting an update scan, with no logic of their own. Every bool starts
 * false and PreferredUpdateServices starts null, so each feature a caller wants must be set on
 * purpose. OomFailSafe here has no true default, unlike the property of the same name in
 * StartActionsParameters.
 */
using System;

namespace Contracts.PME
{
    [Serializable]
    public class StartScanParameters
    {
        public bool IsPmDisabled { get; set; }

        public bool OnlyUseWsus { get; set; }

        public bool IncludePotentiallySupersededUpdates { get; set; }

        public bool SearchForUpdatesOnline { get; set; }

        public bool OomFailSafe { get; set; }

        public string PreferredUpdateServices { get; set; }

        public bool FeatureUpdatesFeatureEnabled { get; set; }

        public bool SecurityUpdatesFeatureEnabled { get; set; }

        public bool FeatureUpdatesExtendedScanFeatureEnabled { get; set; }

        public bool SupersededUpdatesFilterEnabled { get; set; }

        public bool WmiUpdatesFilterEnabled { get; set; }

        public bool RegistryUpdatesFilterEnabled { get; set; }

        public bool IsThirdPartyPatchingEnabled { get; set; }

        public bool IsMicrosoftPatchingEnabled { get; set; }
    }
}
