using System;
using ValteMex.Orion.Core.Common;

namespace ValteMex.VIM.Common
{
    /// <summary>
    /// This class provide basic information about VIM license
    /// </summary>
    public static class LicenseInfo
    {
        // Version of VIM
        public static readonly Version Version;

        // Version formatted as a single string
        public static readonly string VersionDisplayString;

        // Application name used for licensing
        public static readonly string ApplicationName;

        public static readonly DateTime BuildTime;

        static LicenseInfo()
        {
            LicenseInfo.ApplicationName = BuildInfo.ApplicationName;
            LicenseInfo.Version = BuildInfo.Version;
            // ToString(4) always gives four parts, as in 1.2.0.0.
            LicenseInfo.VersionDisplayString = LicenseInfo.Version.ToString(4);
            LicenseInfo.BuildTime = BuildInfo.BuildTime;
        }

        public static ModuleLicense CreateModuleLicense()
        {
            // The license limit is keyed on the node count feature.
            return new ModuleLicense(ApplicationName, Version, BuildTime, "Core.FeatureManager.MaxElementCount.Nodes");
        }
    }
}
