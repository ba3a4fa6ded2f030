// Stand-in for regasm.exe of the framework folder (absent here): "regasm <assembly> [/codebase]" registers the
// assembly's COM-visible classes, "regasm <assembly> /u" removes them, through RegistrationServices of
// stubs/AssemblyRegistration; the exit code is 0 when done, 100 on an error, as regasm's is.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace AssemblyRegistration
{
    internal static class RegAsm
    {
        private static int Main(string[] args)
        {
            bool unregister = args.Contains("/u", StringComparer.OrdinalIgnoreCase);
            bool codeBase = args.Contains("/codebase", StringComparer.OrdinalIgnoreCase);
            string path = args.FirstOrDefault(a => !a.Equals("/u", StringComparison.OrdinalIgnoreCase) && !a.Equals("/codebase", StringComparison.OrdinalIgnoreCase));
            if (path == null)
            {
                Console.Error.WriteLine("usage: regasm <assembly> [/codebase] [/u]");
                return 100;
            }
            try
            {
                Assembly assembly = Assembly.LoadFrom(path);
                RegistrationServices services = new RegistrationServices();
                if (unregister)
                {
                    services.UnregisterAssembly(assembly);
                    Console.WriteLine("Types un-registered successfully");
                }
                else if (services.RegisterAssembly(assembly, codeBase ? AssemblyRegistrationFlags.SetCodeBase : AssemblyRegistrationFlags.None))
                {
                    Console.WriteLine("Types registered successfully");
                }
                else
                {
                    Console.WriteLine("RegAsm : warning : No types were registered");
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("RegAsm : error : " + ex.Message);
                return 100;
            }
        }
    }
}
