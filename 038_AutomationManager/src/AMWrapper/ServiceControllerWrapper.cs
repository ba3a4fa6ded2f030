/*
 * Checks and starts Windows services by name through ServiceController and logs each outcome to
 * the injected agent log. Each method opens and disposes its own controller, so the calls share no
 * state besides the logger and can run in any order.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using dradaria.agent.framework;

namespace AutomationManager.AMWrapper
{
    public class ServiceControllerWrapper : IServiceControllerWrapper
    {
        private readonly IAgentLog _logger;

        public ServiceControllerWrapper(IAgentLog logger)
        { 
            _logger = logger;
        }

        public bool IsServiceInstalled(string serviceName)
        {
            try
            {
                using (var service = new ServiceController(serviceName))
                {
                    // Creating the controller does not look the service up, but reading
                    // DisplayName does, and it throws InvalidOperationException when no such
                    // service exists. The length test is always true; it only forces that lookup.
                    // Other exception types are not caught and reach the caller.
                    return service.DisplayName.Length >= 0;
                }
            } catch (InvalidOperationException) {
                return false;
            }
        }

        public bool IsServiceStopped(string serviceName)
        {
            try
            {
                using (var service = new ServiceController(serviceName))
                {
                    // StopPending counts as stopped, so a service that is still shutting down
                    // returns true.
                    if (service.Status != ServiceControllerStatus.Stopped && service.Status != ServiceControllerStatus.StopPending)
                    {
                        _logger.WarnFormat("Service {0} is running.", serviceName);
                        return false;
                    }
                    _logger.WarnFormat("Service {0} is stopped.", serviceName);
                    return true;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(string.Format("Error when trying to check service stopped status {0}, error: {1}", serviceName, ex.Message), ex);
                // False here means the status could not be read, and callers cannot tell this
                // apart from a running service.
                return false;
            }
        }

        public bool StartServiceIfNeeded(string serviceName)
        {
            try
            {
                using (var service = new ServiceController(serviceName))
                {
                    // Running and StartPending skip the start, and any other status, such as
                    // Stopped or Paused, leads to Start.
                    if ((service.Status != ServiceControllerStatus.Running) && (service.Status != ServiceControllerStatus.StartPending))
                    {
                        _logger.WarnFormat("Service {0} is stopped, starting...", serviceName);
                        service.Start();
                        //Wait 1 second to give service a change to be starting
                        Thread.Sleep(1000);
                    }
                    // True does not mean the service reached Running, only that Start, if it was
                    // called, did not throw.
                    return true;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(string.Format("Error when trying to start service {0}, error: {1}", serviceName, ex.Message), ex);
                return false;
            }
        }
    }
}
