/*
 * Answers questions about the macOS host: the running OS version, fixed 10.x milestones to compare
 * it against, the names of mounted visible volumes, and the serial ports. OSVersion reads
 * NSProcessInfo directly, while GetOSXVersion maps the Environment major number onto a 10.x
 * Version through a switch. The milestone properties return shared static Version instances, and
 * GetOSXVersion hands back those same instances.
 */
using System;
using System.Collections.Generic;

using Foundation;

namespace Client
{
    public static class SystemHelper
    {
        // ReSharper disable InconsistentNaming
        private static readonly Version VersionElCapitan = new Version(10, 11);
        private static readonly Version VersionCatalina = new Version(10, 15);
        private static readonly Version VersionHighSierra = new Version(10, 13);
        private static readonly Version VersionLion = new Version(10, 7);
        private static readonly Version VersionMaverick = new Version(10, 9);
        private static readonly Version VersionMojave = new Version(10, 14);
        private static readonly Version VersionMountainLion = new Version(10, 8);
        private static readonly Version VersionSierra = new Version(10, 12);
        private static readonly Version VersionYosemite = new Version(10, 10);

        public static Version OSVersion
        {
            get
            {
                // The patch number goes into Build, so 10.15.0 compares greater than OSXCatalina
                // (10.15), because a Version with an undefined Build sorts below one whose Build
                // is 0.
                var v = NSProcessInfo.ProcessInfo.OperatingSystemVersion;
                return new Version((int) v.Major, (int) v.Minor, (int) v.PatchVersion);
            }
        }

        public static Version OSXElCapitan => VersionElCapitan;

        public static Version OSXCatalina => VersionCatalina;
        public static Version OSXHighSierra => VersionHighSierra;
        
        public static Version OSXLion => VersionLion;
        public static Version OSXMaverick => VersionMaverick;
        public static Version OSXMojave => VersionMojave;
        public static Version OSXMountainLion => VersionMountainLion;
        public static Version OSXSierra => VersionSierra;
        public static Version OSXYosemite => VersionYosemite;

        public static string[] GetDrivesDisplayName()
        {
            // Only the volume-name resource is requested for each mounted URL.
            var attr = new[] { AppkitConstants.NSURLVolumeNameKey };
            var volUrls = NSFileManager.DefaultManager.GetMountedVolumes(NSArray.FromNSObjects(attr),
                NSVolumeEnumerationOptions.SkipHiddenVolumes);
            var names = new List<string>();
            foreach (var url in volUrls)
            {
                // A volume whose name can't be read is left out, so the result can be shorter than
                // the mounted list, or empty.
                if(url.TryGetResource(AppkitConstants.NSURLVolumeNameKey, out var value))
                    names.Add(value.ToString());
            }
            return names.ToArray();
        }

        public static Version GetOSXVersion()
        {
            // For majors 5 through 19 the minor is the major minus four: for example, 15 gives
            // 10.11 (El Capitan) and 19 gives 10.15 (Catalina).
            switch (Environment.OSVersion.Version.Major)
            {
                case 5: return new Version(10, 1);
                case 6: return new Version(10, 2);
                case 7: return new Version(10, 3);
                case 8: return new Version(10, 4);
                case 9: return new Version(10, 5);
                case 10: return new Version(10, 6);
                case 11: return OSXLion;
                case 12: return OSXMountainLion;
                case 13: return OSXMaverick;
                case 14: return OSXYosemite;
                case 15: return OSXElCapitan;
                case 16: return OSXSierra;
                case 17: return OSXHighSierra;
                case 18: return OSXMojave;
                case 19: return OSXCatalina;
                default:
                    // Only majors not listed above reach this branch, so the > 17 test catches 20
                    // and up. Those map to 999.999, which compares above every milestone. Majors
                    // below 5 return null, which callers have to handle.
                    if (Environment.OSVersion.Version.Major > 17) return new Version(999, 999);
                    return null;
            }
        }

        public static Dictionary<string, string> GetSerialPorts()
        {
            // Keys and values are converted with ToString into a managed dictionary; Add throws if
            // two keys produce the same string.
            var ports = Daldevel.NativeHelper.NativeHelper.SerialPorts;
            var result = new Dictionary<string, string>();
            foreach(var pair in ports) result.Add(pair.Key.ToString(), pair.Value.ToString());
            return result;
        }
    }
}
