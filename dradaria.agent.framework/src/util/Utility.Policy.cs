using System;
using System.Globalization;
using System.Text;
using Microsoft.Win32;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// Helpers of the modules that run automation policies: task parameter decoding, user names,
    /// scan detail value kinds and the PowerShell check.
    /// </summary>
    public static partial class Utility
    {
        private const string PowerShellEngineKey = @"SOFTWARE\Microsoft\PowerShell\1\PowerShellEngine";

        /// <summary>
        /// The kind of value a scan detail is cooked from.
        /// </summary>
        public enum CookIDType
        {
            [StringValue("Unknown")] Unknown = 0,
            [StringValue("Value")] Value = 1,
            [StringValue("Date")] DateObject = 2
        }

        public static string Base64DecodeUTF8(string encoded)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(encoded));
        }

        public static string DtTm_ToString_InvariantCulture(DateTime time, string format)
        {
            return time.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Splits "domain\user" or "user@domain"; a name without a domain is the user's alone.
        /// </summary>
        public static void SplitUserNameIfRequired(string name, ref string domain, ref string user)
        {
            int slash = name.IndexOf('\\');
            int at = name.LastIndexOf('@');
            if (slash >= 0)
            {
                domain = name.Substring(0, slash);
                user = name.Substring(slash + 1);
            }
            else if (at > 0)
            {
                domain = name.Substring(at + 1);
                user = name.Substring(0, at);
            }
            else
            {
                user = name;
            }
        }

        /// <summary>
        /// Logs each public property of the object, a line each.
        /// </summary>
        public static void LogObjectVerbosely(object value, IAgentLog logger)
        {
            foreach (System.Reflection.PropertyInfo property in value.GetType().GetProperties())
            {
                logger.InfoFormat("    {0}: {1}", property.Name, property.GetValue(value, null));
            }
        }

        /// <summary>
        /// Whether the 64-bit or the 32-bit PowerShell engine is registered; true when either is.
        /// </summary>
        public static bool IsPowerShelllInstalledBothVersions(IAgentLog logger, ref bool x64Installed, ref bool x86Installed)
        {
            x64Installed = IsPowerShellEngineRegistered(RegistryView.Registry64);
            x86Installed = IsPowerShellEngineRegistered(RegistryView.Registry32);
            if (logger != null && logger.IsDebugEnabled)
                logger.DebugFormat("PowerShell installed: x64 {0}, x86 {1}", x64Installed, x86Installed);
            return x64Installed || x86Installed;
        }

        private static bool IsPowerShellEngineRegistered(RegistryView view)
        {
            using (RegistryKey machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
            using (RegistryKey engine = machine.OpenSubKey(PowerShellEngineKey))
            {
                return engine != null && engine.GetValue("PowerShellVersion") != null;
            }
        }
    }
}
