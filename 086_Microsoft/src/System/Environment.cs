/*
 * Supplies the machine name from the current host's localized name, fetched once and cached.
 */
using System;

namespace System
{
    public static class Environment
    {
        static string machineName;
        public static string MachineName
        {
            get
            {
                // A null cache means not fetched yet, so a null host name is looked up again on
                // each call.
                if (machineName == null)
                {
                    machineName = Foundation.NSHost.Current.LocalizedName;
                }
                return machineName;
            }
        }
    }
}
