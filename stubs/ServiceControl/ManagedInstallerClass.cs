// Stand-in for System.Configuration.Install.ManagedInstallerClass: InstallHelper runs the
// [RunInstaller(true)] installers of the assemblies named in its arguments through AssemblyInstaller.
using System.Collections;
using System.Collections.Generic;

namespace System.Configuration.Install
{
    public static class ManagedInstallerClass
    {
        /// <summary>
        /// Arguments are options ("/u" or "/uninstall" uninstalls; others such as "/logfile=..." go to
        /// the installers' context) and assembly paths.
        /// </summary>
        public static void InstallHelper(string[] args)
        {
            bool uninstall = false;
            var options = new List<string>();
            var assemblies = new List<string>();
            foreach (string arg in args)
            {
                // A path here starts with '/' as well, so an existing file counts as an assembly.
                if (IO.File.Exists(arg) || !arg.StartsWith("/") && !arg.StartsWith("-"))
                    assemblies.Add(arg);
                else if (string.Equals(arg.Substring(1), "u", StringComparison.OrdinalIgnoreCase) || string.Equals(arg.Substring(1), "uninstall", StringComparison.OrdinalIgnoreCase))
                    uninstall = true;
                else
                    options.Add(arg);
            }
            if (assemblies.Count == 0)
                throw new InvalidOperationException("No assembly was named to install.");

            foreach (string path in assemblies)
            {
                var installer = new AssemblyInstaller(path, options.ToArray());
                if (uninstall)
                    installer.Uninstall(new Hashtable());
                else
                    installer.Install(new Hashtable());
            }
        }
    }
}
