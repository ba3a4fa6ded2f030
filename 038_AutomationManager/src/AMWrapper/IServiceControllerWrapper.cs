/*
 * Name-based service checks and a conditional start, each keyed only by the service name.
 */
namespace AutomationManager.AMWrapper
{
    public interface IServiceControllerWrapper
    {
        bool IsServiceInstalled(string serviceName);
        bool IsServiceStopped(string serviceName);
        bool StartServiceIfNeeded(string serviceName);
    }
}
