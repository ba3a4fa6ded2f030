// Stand-in for the remote-support agent (MSPA) that the remote-control maintenance (071) installs: one program
// that is its installer, its service program and its uninstaller (no remote-support service runs here).
//   <installer> /S /D=<folder>   installs: copies itself into the folder as MSPAService.exe and Uninstall.exe
//   Uninstall.exe /S             uninstalls: removes the folder it is in
// Its file version (AssemblyFileVersion below) is the installed agent's version.
using System;
using System.IO;
using System.Reflection;

[assembly: AssemblyFileVersion("9.2.0.0")]

namespace MspaAgent
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string self = Assembly.GetExecutingAssembly().Location;
            foreach (string arg in args)
            {
                if (arg.StartsWith("/D=", StringComparison.OrdinalIgnoreCase))
                {
                    string folder = arg.Substring(3);
                    Directory.CreateDirectory(folder);
                    File.Copy(self, Path.Combine(folder, "MSPAService.exe"), true);
                    File.Copy(self, Path.Combine(folder, "Uninstall.exe"), true);
                    Console.WriteLine("Installed into " + folder);
                    return 0;
                }
            }
            if (string.Equals(Path.GetFileName(self), "Uninstall.exe", StringComparison.OrdinalIgnoreCase))
            {
                Directory.Delete(Path.GetDirectoryName(self), true);
                Console.WriteLine("Uninstalled " + Path.GetDirectoryName(self));
                return 0;
            }
            Console.WriteLine("usage: <installer> /S /D=<folder> | Uninstall.exe /S");
            return 1;
        }
    }
}
