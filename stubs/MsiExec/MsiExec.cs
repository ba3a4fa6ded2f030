// Stand-in for the Windows Installer's program msiexec.exe, for removing a product: "msiexec /X{ProductCode} [/qn]
// [PROPERTY=value ...]" removes the product's entry under
// HKLM\SOFTWARE\[Wow6432Node\]Microsoft\Windows\CurrentVersion\Uninstall (both registry views, in Mono's registry)
// and its lines in the product catalogue of the msi.dll stand-in (MSI_CATALOGUE, default /etc/msi-catalogue).
// Exit code 0, or 1605 (ERROR_UNKNOWN_PRODUCT) when the product is in neither, 1639 (ERROR_INVALID_COMMAND_LINE)
// for any other command line. Files of the product are not removed: the stand-in keeps no record of them.
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace MsiExec
{
    public static class Program
    {
        private static readonly string[] UninstallKeys =
        {
            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
            @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall",
        };

        public static int Main(string[] args)
        {
            string remove = args.Select((a, i) => a.StartsWith("/x", StringComparison.OrdinalIgnoreCase)
                ? (a.Length > 2 ? a.Substring(2) : i + 1 < args.Length ? args[i + 1] : "") : null).FirstOrDefault(a => a != null);
            if (string.IsNullOrEmpty(remove))
            {
                Console.Error.WriteLine("msiexec: only /X{ProductCode} is known");
                return 1639;
            }
            bool known = false;
            foreach (string path in UninstallKeys)
            {
                using (RegistryKey uninstall = Registry.LocalMachine.OpenSubKey(path, true))
                {
                    if (uninstall != null && uninstall.GetSubKeyNames().Contains(remove, StringComparer.OrdinalIgnoreCase))
                    {
                        uninstall.DeleteSubKeyTree(remove);
                        known = true;
                    }
                }
            }
            string catalogue = Environment.GetEnvironmentVariable("MSI_CATALOGUE") ?? "/etc/msi-catalogue";
            if (File.Exists(catalogue))
            {
                string[] lines = File.ReadAllLines(catalogue);
                string[] kept = lines.Where(l => !l.Split('\t').Skip(1).Take(1).Contains(remove, StringComparer.OrdinalIgnoreCase)).ToArray();
                if (kept.Length != lines.Length)
                {
                    File.WriteAllLines(catalogue, kept);
                    known = true;
                }
            }
            Console.WriteLine(known ? "msiexec: removed " + remove : "msiexec: unknown product " + remove);
            return known ? 0 : 1605;
        }
    }
}
