/*
 * Supplies fixed build facts: the application name, a build timestamp parsed once with its UTC
 * kind kept, and the version read from the executing assembly.
 */
using System;
using System.Reflection;

namespace ValteMex
{
    internal class BuildInfo
    {
        public static readonly string ApplicationName = "VIM";

        public static readonly DateTime BuildTime = DateTime.Parse(
            "2013-08-06T14:51:02.9204709Z",
            null,
            System.Globalization.DateTimeStyles.RoundtripKind);

        public static readonly Version Version = Assembly.GetExecutingAssembly().GetName().Version;
    }
}
