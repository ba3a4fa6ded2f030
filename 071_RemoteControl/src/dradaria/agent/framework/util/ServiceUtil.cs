using System;
using System.ServiceProcess;
using Microsoft.Win32;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// Windows services by name: state, start and stop (optionally waiting), and the start mode kept
    /// in the service's key HKLM\SYSTEM\CurrentControlSet\Services\name (Start 4: disabled).
    /// </summary>
    public static class ServiceUtil
    {
        private const string SERVICES_KEY = @"SYSTEM\CurrentControlSet\Services\";
        private const int START_DISABLED = 4;

        public static bool IsRunning(string serviceName)
        {
            using (ServiceController service = new ServiceController(serviceName))
            {
                return service.Status == ServiceControllerStatus.Running;
            }
        }

        public static bool ServiceExists(string serviceName)
        {
            try
            {
                using (ServiceController service = new ServiceController(serviceName))
                {
                    return service.Status >= ServiceControllerStatus.Stopped;
                }
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        public static void StartService(string serviceName, bool waitForRunning, TimeSpan timeout)
        {
            using (ServiceController service = new ServiceController(serviceName))
            {
                if (service.Status == ServiceControllerStatus.Running || service.Status == ServiceControllerStatus.StartPending)
                {
                    return;
                }
                service.Start();
                if (waitForRunning)
                {
                    service.WaitForStatus(ServiceControllerStatus.Running, timeout);
                }
            }
        }

        public static void StopService(string serviceName, bool waitForStopped, TimeSpan timeout)
        {
            using (ServiceController service = new ServiceController(serviceName))
            {
                if (service.Status == ServiceControllerStatus.Stopped)
                {
                    return;
                }
                if (service.Status != ServiceControllerStatus.StopPending)
                {
                    service.Stop();
                }
                if (waitForStopped)
                {
                    service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                }
            }
        }

        /// <summary>Sets the service's start mode to disabled; a service that is not installed is left alone.</summary>
        public static void DisableService(string serviceName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SERVICES_KEY + serviceName, true))
            {
                if (key != null)
                {
                    key.SetValue("Start", START_DISABLED, RegistryValueKind.DWord);
                }
            }
        }

        /// <summary>Stops the service if it runs and disables it.</summary>
        public static void SetStartDisabled(string serviceName)
        {
            if (ServiceExists(serviceName))
            {
                StopService(serviceName, true, TimeSpan.FromMinutes(1));
                DisableService(serviceName);
            }
        }
    }
}
