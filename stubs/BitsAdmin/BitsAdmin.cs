// Stand-in for the Windows program bitsadmin.exe, for the background transfer service's proxy settings of an
// account (no transfer service here):
//   bitsadmin /util /getieproxy <account>        prints "Proxy usage: <usage>" and, for MANUAL_PROXY, the
//                                                 proxy list and bypass list
//   bitsadmin /util /setieproxy <account> NO_PROXY | AUTODETECT | MANUAL_PROXY <proxy list> <bypass list>
// The settings are kept in <temp>/BitsAdmin/<account>.ieproxy (usage, proxy list, bypass list, one a line);
// an account without settings uses NO_PROXY. Exit code 0, or 1 with a message for any other command line.
using System;
using System.IO;

namespace BitsAdmin
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length >= 3 && Is(args[0], "/util") && Is(args[1], "/getieproxy"))
            {
                string[] settings = File.Exists(SettingsFile(args[2])) ? File.ReadAllLines(SettingsFile(args[2])) : new[] { "NO_PROXY" };
                Console.WriteLine("Proxy usage: " + settings[0]);
                if (settings[0] == "MANUAL_PROXY")
                {
                    Console.WriteLine("Proxy list: " + settings[1]);
                    Console.WriteLine("Proxy bypass: " + settings[2]);
                }
                return 0;
            }
            if (args.Length >= 4 && Is(args[0], "/util") && Is(args[1], "/setieproxy"))
            {
                string usage = args[3].ToUpperInvariant();
                if (usage == "NO_PROXY" || usage == "AUTODETECT" || usage == "MANUAL_PROXY" && args.Length >= 5)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile(args[2])));
                    File.WriteAllLines(SettingsFile(args[2]), new[] { usage, args.Length > 4 ? args[4] : "", args.Length > 5 ? args[5] : "" });
                    Console.WriteLine("Internet proxy settings for account " + args[2] + " set.");
                    return 0;
                }
            }
            Console.WriteLine("Unable to complete command - invalid arguments: " + string.Join(" ", args));
            return 1;
        }

        private static bool Is(string arg, string name)
        {
            return string.Equals(arg, name, StringComparison.OrdinalIgnoreCase);
        }

        private static string SettingsFile(string account)
        {
            return Path.Combine(Path.GetTempPath(), "BitsAdmin", account.ToLowerInvariant() + ".ieproxy");
        }
    }
}
