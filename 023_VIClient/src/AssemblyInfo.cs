using System;
using System.Reflection;
using System.Runtime.CompilerServices;

// Information about this assembly is defined by the following attributes.

[assembly: AssemblyTitle("VIClient")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyCompany("CompanyName")]
[assembly: AssemblyProduct("VIClient")]
[assembly: AssemblyCopyright("Copyright ©  2012")]
[assembly: AssemblyTrademark("")]

[assembly: CLSCompliant(true)]

// The assembly version has following format :
//
// Major.Minor.Build.Revision

[assembly: AssemblyVersion("1.0.0.1")]
