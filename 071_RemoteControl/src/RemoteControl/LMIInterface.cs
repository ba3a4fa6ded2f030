/*
 * Puts two Windows services, named by the constants, behind the LMIService choice of Main,
 * Maintenance or All, and calls ServiceUtil to query, stop, start and disable them. All stops
 * Maintenance before Main and starts Main before Maintenance. ShutdownAndDisable stops both
 * services before disabling them.
 */
using System;
using log4net;
using dradaria.agent.framework.util;
using dradaria.agent.framework;
using System.ServiceProcess;

namespace RemoteControl
{
    internal static class LMIInterface
    {
        public enum LMIService
        {
            Main,
            Maintenance,
            All
        }
        static AgentLog logger = new AgentLog(LogManager.GetLogger(typeof(LMIInterface)), null, null);
        const string SERVICE_NAME_MAIN = "LogMeIn";
        const string SERVICE_NAME_MAINTENANCE = "LMIMaint";

        /// <summary>
        /// For All, both services must be running. Any exception is logged as a warning and
        /// reported as not running, as is any value outside the three cases.
        /// </summary>
        public static bool IsServiceRunning(LMIService lmiService)
        {
            try
            {
                if (lmiService == LMIService.Main)
                {
                    return ServiceUtil.IsRunning(SERVICE_NAME_MAIN);
                }
                else if (lmiService == LMIService.Maintenance)
                {
                    return ServiceUtil.IsRunning(SERVICE_NAME_MAINTENANCE);
                }
                else if (lmiService == LMIService.All)
                {
                    return ServiceUtil.IsRunning(SERVICE_NAME_MAIN) && ServiceUtil.IsRunning(SERVICE_NAME_MAINTENANCE);
                }
            }
            catch (Exception)
            {
                if (logger.IsWarnEnabled)
                {
                    logger.Warn(string.Format("Exception caught in IsServiceRunning."));
                }
            }
            return false;
        }

        public static void StopService(LMIService lmiService)
        {
            TimeSpan timeout = new TimeSpan(0, 1, 0); //timeout 1 min

            // Maintenance is stopped before Main when All is given. StartService uses the reverse
            // order.
            if (lmiService == LMIService.Maintenance || lmiService == LMIService.All)
            {
                ServiceUtil.StopService(SERVICE_NAME_MAINTENANCE, true, timeout);
            }

            if (lmiService == LMIService.Main || lmiService == LMIService.All)
            {
                ServiceUtil.StopService(SERVICE_NAME_MAIN, true, timeout);
            }
        }

        public static void StartService(LMIService lmiService)
        {
            TimeSpan timeout = new TimeSpan(0, 1, 0); //timeout 1 min

            // Main starts first for All, then Maintenance, each with the same one-minute timeout.
            if (lmiService == LMIService.Main || lmiService == LMIService.All)
            {
                ServiceUtil.StartService(SERVICE_NAME_MAIN, true, timeout);
            }
            if (lmiService == LMIService.Maintenance || lmiService == LMIService.All)
            {
                ServiceUtil.StartService(SERVICE_NAME_MAINTENANCE, true, timeout);
            }
        }

        public static void ShutdownAndDisable()
        {

            // Both services are stopped through the All path first. Only then are Maintenance and
            // Main disabled, in that order.
            StopService(LMIService.All);
            ServiceUtil.DisableService(SERVICE_NAME_MAINTENANCE);
            ServiceUtil.DisableService(SERVICE_NAME_MAIN);

        }
    }
}
