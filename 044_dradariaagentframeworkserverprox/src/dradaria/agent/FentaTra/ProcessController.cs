/*
 * Stops and restarts the Windows services and processes of an Agent or Probe installation around
 * an update. StopServices picks the service set from isProbe. For each service, Stop asks the
 * service to stop and waits, then waits the same time again on any matching process under the
 * company folder and kills it if it is still running. For the Agent, helper processes are also
 * killed by name. StartService finds a service by case-insensitive name, waits out a pending stop,
 * starts it and reports whether it ended up Running.
 */
using dradaria.agent.common;
using dradaria.agent.framework.logger;
using System;
using System.Diagnostics;
using System.ServiceProcess;
namespace dradaria.agent.FentaTra
{
    public class ProcessController : IProcessController
    {
        /// <summary>
        /// The wait used in Stop for secondary services such as maintenance, syslog and patch
        /// repository: 5 seconds for the service, and again for each leftover process.
        /// </summary>
        private const int MIN_SERVICE_AND_PROCESS_STOP_WAIT_MILLISECONDS = 5000;
        /// <summary>
        /// The longer wait, 40 seconds, used for the main Agent or Probe service and for the
        /// AMAGENT service.
        /// </summary>
        private const int MAX_SERVICE_AND_PROCES_STOP_WAIT_MILLISECONDS = 40000;
        /// <summary>
        /// Measured in seconds, not milliseconds: StartService builds TimeSpan(0, 0, 300), which is
        /// a five-minute wait.
        /// </summary>
        private const int TIMEOUT = 300;
        private ILogger _logger;
        public ProcessController(ILogger logger)
        {
            _logger = logger;
        }
        /// <summary>
        /// Returns false when no installed service has this name. Otherwise it returns true only if
        /// the service ends up Running.
        /// </summary>
        public bool StartService(string servicename)
        {
            bool bret = false;
            ServiceController[] services = ServiceController.GetServices();
            ServiceController service = GetService(services, servicename);
            if (service != null)
            {
                if (service.Status == ServiceControllerStatus.StopPending)
                {
                    try
                    {
                        // A stop that outlasts the wait throws. That exception is ignored, and the
                        // start below is still tried.
                        service.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, TIMEOUT));
                    }
                    catch
                    {
                    }
                }
                if (service.Status != ServiceControllerStatus.Running)
                {
                    // its stopped, so reactivate it
                    try
                    {
                        this._logger.Log(string.Format("StartService: starting:{0}", servicename));
                        // Start failures are logged rather than thrown, including a start that
                        // doesn't reach Running in time.
                        service.Start();
                        service.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, TIMEOUT));
                    }
                    catch (Exception ex)
                    {
                        this._logger.Log(string.Format("ProcessController.StartService {0}", ex.Message));
                    }
                }
                if (service.Status == ServiceControllerStatus.Running)
                {
                    bret = true;
                }
            }
            return bret;
        }
        /// <summary>
        /// Searches the installed services in order with a case-insensitive compare. It returns the
        /// first match, or null when there is none.
        /// </summary>
        private ServiceController GetService(ServiceController[] sc, string servicename)
        {
            ServiceController service_result = null;
            for (int i = 0; i < sc.Length; i++)
            {
                if (string.Compare(sc[i].ServiceName, servicename, true) == 0)
                {
                    service_result = sc[i];
                    break;
                }
            }
            return service_result;
        }
        /// <summary>
        /// Each Stop call finishes, waits included, before the next one begins, so the maintenance
        /// service is down before the main one is stopped. AMAGENT is stopped for both kinds of
        /// install. Anything thrown outside Stop's own handling is logged and rethrown to Main,
        /// whose finally still restarts the service.
        /// </summary>
        public void StopServices(bool isProbe)
        {
            try
            {
                this._logger.Log("StopServices - Begin stopping services");
                if (isProbe)
                {
                    Stop(Constants.WSP_MAINTENANCE_SERVICENAME, Constants.PROBE_MAINTENANCE_PROCESS_NAME, MIN_SERVICE_AND_PROCESS_STOP_WAIT_MILLISECONDS);
                    Stop(Constants.WSP_SERVICENAME, Constants.PROBE_PROCESS_NAME, MAX_SERVICE_AND_PROCES_STOP_WAIT_MILLISECONDS);
                    Stop(Constants.PROBE_SYSLOG_SERVICE_NAME, Constants.PROBE_SYSLOG_PROCESS_NAME, MIN_SERVICE_AND_PROCESS_STOP_WAIT_MILLISECONDS);
                    Stop(Constants.BRANOVIK_PATCH_REPOSITORY_SERVICE, Constants.BRANOVIK_PATCH_REPOSITORY_PROCESS_NAME, MIN_SERVICE_AND_PROCESS_STOP_WAIT_MILLISECONDS);
                }
                else
                {
                    Stop(Constants.AGENT_MAINTENANCE_SERVICE_NAME, Constants.AGENT_MAINTENANCE_PROCESS_NAME, MIN_SERVICE_AND_PROCESS_STOP_WAIT_MILLISECONDS);
                    this._logger.Log(string.Format("ProcessController.StopServices: Stopping {0}, maximum wait time - {1}", Constants.AGENT_SERVICENAME, MAX_SERVICE_AND_PROCES_STOP_WAIT_MILLISECONDS));
                    Stop(Constants.AGENT_SERVICENAME, Constants.AGENT_PROCESS_NAME, MAX_SERVICE_AND_PROCES_STOP_WAIT_MILLISECONDS);
                    this._logger.Log("Cleaning up support processes:start");
                    KillProcess("AgentMonitor");
                    KillProcess("DisconnectNetworkPrinter");
                    KillProcess("BranovikCommandPromptManager32");
                    KillProcess("BranovikCommandPromptManager64");
                    KillProcess("BranovikReactiveManagement");
                    KillProcess("BranovikSixtyFourBitManager");
                    this._logger.Log("Cleaning up support processes:end");
                }
                try
                {
                    Stop(Constants.AMAGENT_SERVICENAME, Constants.AMAGENT_PROCESSNAME, MAX_SERVICE_AND_PROCES_STOP_WAIT_MILLISECONDS);
                }
                catch (Exception ex)
                {
                    _logger.Log("StopServices - exception caught: " + ex.Message);
                }
                this._logger.Log("StopServices - End");
            }
            catch (Exception ex)
            {
                this._logger.Log("ProcessController.StopServices Error: " + ex.Message);
                throw;
            }
        }
        /// <summary>
        /// Works in two phases: first it requests the service stop and waits, then it handles
        /// processes with the executable name. A service that isn't installed or is already stopped
        /// only logs an error, and the process phase still runs.
        /// </summary>
        private void Stop(string serviceName, string executableName, int waitMilliSeconds)
        {
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(waitMilliSeconds);
                ServiceController service = new ServiceController(serviceName);
                _logger.Log(String.Format("StartService: stopping:{0}", serviceName));
                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
            }
            catch (Exception ex)
            {

                _logger.Log(String.Format("ProcessController.Stop: Unexpected exception caught while stopping service [{0}] Error:{1}", serviceName, ex.Message));
            }

            try
            {
                Process[] processes = Process.GetProcessesByName(executableName);
                foreach (Process process in processes)
                {
                    try
                    {
                        // Only processes whose main module path contains the company folder are
                        // touched. Reading MainModule can throw, and that is logged per process.
                        // With a 40000 ms wait and one stuck process, stopping can take about 80
                        // seconds before the kill.
                        if (process.MainModule.FileName.Contains(Constants.BRANOVIK_COMPANY_DIR))
                        {
                            if (!process.WaitForExit(waitMilliSeconds))
                            {
                                _logger.Log(string.Format("Unable to stop service [{0}] after: {1}ms. Will attempt to kill process", serviceName, waitMilliSeconds));
                                process.Kill();
                                process.WaitForExit();
                                _logger.Log(String.Format("Process [{0}] killed.", executableName));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Log(string.Format("Unable to access process {0}. Continuing... Error:{1}", executableName, ex.Message));
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Log(String.Format("Exception caught: {0}", ex.Message));
            }
        }
        private void KillProcess(string ProcessName)
        {
            try
            {
                // Every process with this name is killed, whatever its path. The try surrounds the
                // whole loop, so an exception skips the remaining processes of that name.
                Process[] localByName = Process.GetProcessesByName(ProcessName);
                foreach (Process pro in localByName)
                {
                    _logger.Log("KillProcess started " + pro.ProcessName);

                    pro.Kill();
                    pro.WaitForExit();

                    _logger.Log("KillProcess ended " + ProcessName);
                }
            }
            catch (Exception ex)
            {
                _logger.Log("ProcessController.KillProcess exception" + ProcessName + " " + ex.Message);
            }
        }
    }
}
