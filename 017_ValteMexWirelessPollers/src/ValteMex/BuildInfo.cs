/*
 * Static build facts: a fixed application name, a build time parsed from a constant string, and
 * the executing assembly version.
 */
using System;

namespace ValteMex
{
    internal class BuildInfo
    {
        public static readonly string ApplicationName = "ValteMex.Wireless";
        public static readonly DateTime BuildTime = DateTime.Parse("1976-07-30T00:00:00", null, System.Globalization.DateTimeStyles.RoundtripKind);
        public static readonly Version Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
    }
}
