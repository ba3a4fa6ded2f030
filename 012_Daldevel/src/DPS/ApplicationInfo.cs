/*
 * Reports the running app's identity for the DPS login: the operating system detected at runtime,
 * a fixed client source value, and the entry assembly's version. The version is read once and kept
 * in a static field shared by all instances.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Daldevel.RemoteDesktopManager;

namespace Daldevel.DPS
{
    public class ApplicationInfo
    {
        private static Version version;

        public ApplicationPlatform ApplicationPlatform
        {
            get
            {
                // Checks run in order Windows, macOS, Linux, and any other OS yields Unknown.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    return ApplicationPlatform.Windows;
                }

                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                {
                    return ApplicationPlatform.MacOS;
                }

                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    return ApplicationPlatform.Linux;
                }

                return ApplicationPlatform.Unknown;
            }
        }

        public ApplicationSource ApplicationSource => ApplicationSource.DaldevelPurpleSubmitter;

        public Version Version
        {
            get
            {
                // Only the first call reads the assembly; later calls, from any instance, reuse
                // the cached value.
                if (version == null)
                {
                    InitializeVersion();
                }

                return version;
            }
        }

        private void InitializeVersion()
        {
            var entryAssembly = Assembly.GetEntryAssembly();
            version = entryAssembly.GetName().Version;
        }
    }
}
