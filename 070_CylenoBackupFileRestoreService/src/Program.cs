/*
 * Process entry point for the service. It opens a log file in a Cyleno\Backup folder under the
 * common application data folder, then hands control to the service control manager with a single
 * Service instance. It returns 0 once ServiceBase.Run returns, or 1 after logging any exception.
 */
using System;
using System.ServiceProcess;
using System.IO;

using Cyleno.Backup.Common;

namespace Cyleno.Backup.FileRestore.Service
{
    internal class Program
    {
        private static int Main(string[] args)
        {
            try
            {
                // Session log folder
                string sFolderForLog = String.Format("{1}{0}{2}{0}{3}{0}",
                            System.IO.Path.DirectorySeparatorChar,
                            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                            "Cyleno",
                            "Backup");

                // Log initialization
                Log.NewFileLog(System.IO.Path.Combine(sFolderForLog, "LinuxFileRestoreService.log"), false);

                ServiceBase[] ServicesToRun = { new Service() };
                // Blocks until the service control manager stops the service.
                ServiceBase.Run(ServicesToRun);
                return 0;
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return 1;
            }
        }
    }
}
