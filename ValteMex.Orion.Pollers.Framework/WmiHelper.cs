using System;
using System.Management;
using System.Threading;
using ValteMex.Net.WMI;
using ValteMex.Orion.Core.SharedCredentials.Credentials;

namespace ValteMex.Orion.Pollers.Framework.WMI
{
    public static class WmiHelper
    {
        /// <summary>
        /// True when the node answers a query of its operating system with the credential; a WMI error is retried
        /// WmiRetries times, WmiRetryInterval milliseconds apart, and then thrown when throwOnError is set.
        /// </summary>
        public static bool ValidateNode(WmiGlobalSettings globals, WmiSettings settings, UsernamePasswordCredential credentials, bool throwOnError)
        {
            var request = new WmiRequest(null, new ObjectQuery("SELECT Caption FROM Win32_OperatingSystem"))
            {
                Timeout = settings.Timeout, Credential = credentials, Culture = settings.WmiCulture
            };
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (var reader = new WmiManager(settings.TargetIP.ToString()).Query(request))
                        return reader.Read();
                }
                catch (WmiExceptionBase)
                {
                    if (attempt >= globals.WmiRetries)
                    {
                        if (throwOnError)
                            throw;
                        return false;
                    }
                    Thread.Sleep(Math.Max(0, globals.WmiRetryInterval));
                }
            }
        }
    }
}
