/*
 * Runs as a Windows service unless given an install or uninstall argument, in which case it
 * registers or removes this executable through the .NET installer helper; constantValue holds the
 * protocol, naming, timing and port values shared across the program.
 */
using System;
using System.ServiceProcess;
using System.Configuration.Install;
using System.Reflection;

namespace PrilaTra
{
    public class constantValue
    {
        public const String  protocolVersion = "2.0";
        public const String  protocolVersionPrefix = "2.";
        /// <summary>
        /// 1024 * 1024 = 1,048,576 bytes.
        /// </summary>
        public const int     maxLogFileSizeInByte = 1024 * 1024; // 1M
        public const String  localListenAppName = "APP-REQLISTEN";
        public const String  localRegisterAppName = "APP-REGSERVER";
        public const String  remoteAppName = "ISS-SERVER";
        public const int     maxTaskNum = 3;
        public const int     maxReconnectTime = 300;
        public const int     reconnectTimePeriod = 60;
        public const int     periodReconnectCheckTime = 60;
        public const int     portListenVWC = 5556;
        public const String  osTyppe = "EvteTo";
        public const String  osVersion = "vCenter";
        public const int     vpdPage83 = 83;
        public const int     initCommandSN = 0;
     }

    
    static class Program
    {
        static void Main(string[] args)
        {
            // Only exactly one argument of two or more characters is matched against the install
            // and uninstall words; no arguments, or more than one, run the service instead.
            if (args != null && args.Length == 1 && 1 < args[0].Length)
            {
                // ToLower makes the match case-insensitive; a word that matches no case leaves
                // Main returning without installing or running anything.
                switch (args[0].ToLower())
                {
                    case "install":
                    case "i":
                        ServiceInstaller.Install();
                        break;

                    case "uninstall":
                    case "u":
                        ServiceInstaller.Uninstall();
                        break;
                }
            }
            else
            {
                ServiceBase[] ServicesToRun;
                ServicesToRun = new ServiceBase[] 
                {
                    new AlmedorSnapService(),
                };
                ServiceBase.Run(ServicesToRun);
            }
        }
    }

    static class ServiceInstaller
    {
        /// <summary>
        /// Install and Uninstall pass the executable's path to InstallHelper, with "/u" selecting
        /// removal, and turn any exception into false.
        /// </summary>
        public static bool Install()
        {
            try
            {
                ManagedInstallerClass.InstallHelper(new string[] { exe });
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        public static bool Uninstall()
        {
            try
            {
                ManagedInstallerClass.InstallHelper(new string[] { "/u", exe });
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Path of the running assembly, fixed once when the class is initialized.
        /// </summary>
        private static readonly string exe = Assembly.GetExecutingAssembly().Location;
    }
}
