// Stand-in for the virtual machine player (vmplayer): takes the .vmx path, starts the virtual
// machine process evteto-vmx (a copy of sleep, beside this program) as its child, and runs until
// it is killed. Its FileVersion carries the build number that the player's EULA entry names.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

[assembly: AssemblyFileVersion("1.0.0 build-1234")]

namespace VMPlayer
{
    internal class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0 || !File.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: VMPlayer.exe <existing .vmx file>");
                return 2;
            }
            string vm = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "evteto-vmx");
            using (Process process = Process.Start(new ProcessStartInfo(vm, "infinity") { UseShellExecute = false }))
            {
                Console.WriteLine("{0} runs {1} as process {2}", Path.GetFileName(vm), args[0], process.Id);
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
