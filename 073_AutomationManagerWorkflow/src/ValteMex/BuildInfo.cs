/*
 * Static build details: the version read from the executing assembly, a build time parsed from a
 * fixed literal, and the application name.
 */
using System;
using System.Reflection;

namespace ValteMex
{
	class BuildInfo
	{
		public static readonly Version Version = Assembly.GetExecutingAssembly().GetName().Version;
		public static readonly DateTime BuildTime = DateTime.Parse("1976-07-30T00:00:00", null, System.Globalization.DateTimeStyles.RoundtripKind);
		public static readonly string ApplicationName = "Automation Manager";
	}
}
