/*
 * Registers or unregisters a WMI server by running an installer method from a helper assembly
 * found next to the server file, inside a separate AppDomain. The constructor derives the helper
 * assembly path from the server's folder. It then attaches Unregister to the backup and rollback
 * steps, Register to the install and rollback-of-backup steps, and NOP to commit. Register and
 * Unregister differ only in the method name they pass to Invoke. Invoke builds a fresh domain,
 * runs the call through a WmiSvcServerRegistrator proxy in it, and unloads the domain afterwards.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.IO;
using System.Reflection;

namespace HotFix
{
    // * Calls MsiInstall with wmi server file passed
    public class WmiSvcRegOperation : HotFixOperation
    {
        private string Folder { get; set; }

        private string WmiServer { get; set; }

        private string AsmToCall { get; set; }

        private string Class { get; set; }

        private string MethodReg { get; set; }

        private string MethodUnReg { get; set; }

        public WmiSvcRegOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string wmiServer)
        {
            // The helper DLL is expected in the same folder as the server file, e.g. a server at
            // "C:\x\srv.exe" gives Folder "C:\x".
            Folder = Path.GetDirectoryName(wmiServer);
            AsmToCall = Path.Combine(Folder, "Cyleno.Backup.WmiServer.Core.dll");
            Class = "Cyleno.Backup.WmiServer.Core.CWmiInstaller";
            MethodReg = "MsiInstall";
            MethodUnReg = "MsiUninstall";
            
            WmiServer = wmiServer;            

            // Each forward step is paired with its reverse: backup and rollback both unregister,
            // while install and rollback-of-backup both register.
            BackupOperation += Unregister;
            InstallOperation += Register;
            CommitOperation += NOP;
            RollbackOperation += Unregister;
            RollbackBackupOperation += Register;
        }

        private void Register()
        {
            WriteLine(string.Format("Registering Wmi-server '{0}'...", WmiServer));
            Invoke(MethodReg);
            WriteLine("Registering Wmi-server. Success.");
        }

        private void Unregister()
        {
            WriteLine(string.Format("Unregistering Wmi-server '{0}'...", WmiServer));
            Invoke(MethodUnReg);
            WriteLine("Unregistering Wmi-server. Success.");
        }

        private void Invoke(string method)
        {
            // Each call gets its own domain, and the finally block unloads it whether the call
            // succeeds or throws, so the loaded assembly does not remain afterwards.
            var domain = AppDomain.CreateDomain("CylenoHotFix");
            try
            {
                WriteLine(
                    string.Format("Assembly: {0}. Class: {1}. Invoke method: {2}.", AsmToCall, Class, method));

                // The registrator is created inside the new domain from this assembly's file;
                // because it derives from MarshalByRefObject, p is a proxy and the call runs in
                // that domain.
                var p = domain.CreateInstanceFromAndUnwrap(
                    typeof(WmiSvcServerRegistrator).Assembly.Location,
                    typeof(WmiSvcServerRegistrator).FullName);

                WriteLine(string.Format("Wmi server path: {0}.", WmiServer));
                dynamic iClassInstance = p;
                iClassInstance.Invoke(AsmToCall, Class, method, WmiServer);               
            }
            catch (Exception ex)
            {
                // Rethrowing the inner exception when there is one surfaces the underlying error
                // rather than its wrapper.
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                else
                {
                    throw ex;
                }
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }
}
