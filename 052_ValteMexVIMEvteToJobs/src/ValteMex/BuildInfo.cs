/*
 * Holds static build metadata: the application name, the executing assembly's version and a build
 * time parsed in round-trip form.
 */
using System;
using System.Reflection;

namespace ValteMex
{
  internal class BuildInfo
  {
    public static readonly string ApplicationName = "VIM";
    public static readonly Version Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
    public static readonly DateTime BuildTime = DateTime.Parse("2013-08-06T14:51:02.9204709Z", null, System.Globalization.DateTimeStyles.RoundtripKind);
  }
}
