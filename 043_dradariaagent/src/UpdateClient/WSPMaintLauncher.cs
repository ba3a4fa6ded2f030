/*
 * Runs as a Windows service process by passing one WSPMaintService instance to ServiceBase.Run,
 * which blocks while the service control manager runs it.
 */
using System.ServiceProcess;
using log4net;

using dradaria.agent.common;
using Microsoft.Win32;

namespace dradaria.agent.UpdateClient
{
    static class WSPMaintLauncher
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] { new WSPMaintService() };
            ServiceBase.Run(ServicesToRun);
        }
    }
}
