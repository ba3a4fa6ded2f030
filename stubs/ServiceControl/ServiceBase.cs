// Stand-in for System.ServiceProcess.ServiceBase and the Windows service control manager's
// service host: Run hosts the services in this process, marks them running in ServiceTable, and on
// SIGTERM (ServiceController.Stop, kill) or SIGINT runs their OnStop and returns.
using System.ComponentModel;
using Mono.Unix;
using Mono.Unix.Native;

namespace System.ServiceProcess
{
    public class ServiceBase : Component
    {
        public string ServiceName { get; set; }

        public int ExitCode { get; set; }

        public bool CanStop { get; set; } = true;

        public bool CanShutdown { get; set; }

        public bool CanPauseAndContinue { get; set; }

        public bool CanHandlePowerEvent { get; set; }

        /// <summary>
        /// The host here gives a service all the time it takes to start and stop: there is nothing to extend.
        /// </summary>
        public void RequestAdditionalTime(int milliseconds)
        {
        }

        protected virtual void OnStart(string[] args)
        {
        }

        protected virtual void OnStop()
        {
        }

        public static void Run(ServiceBase[] services)
        {
            int processId = Syscall.getpid();
            var running = new Collections.Generic.List<ServiceBase>();
            using (var terminate = new UnixSignal(Signum.SIGTERM))
            using (var interrupt = new UnixSignal(Signum.SIGINT))
            {
                foreach (ServiceBase service in services)
                {
                    ServiceTable.WriteState(service.ServiceName, processId, ServiceControllerStatus.StartPending);
                    try
                    {
                        service.OnStart(new string[0]);
                        ServiceTable.WriteState(service.ServiceName, processId, ServiceControllerStatus.Running);
                        running.Add(service);
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine("{0} service failed to start: {1}", service.ServiceName, ex);
                        ServiceTable.ClearState(service.ServiceName);
                    }
                }
                if (running.Count == 0)
                    return;

                UnixSignal.WaitAny(new[] { terminate, interrupt });
            }
            foreach (ServiceBase service in running)
            {
                ServiceTable.WriteState(service.ServiceName, processId, ServiceControllerStatus.StopPending);
                try
                {
                    service.OnStop();
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("{0} service failed to stop: {1}", service.ServiceName, ex);
                }
                ServiceTable.ClearState(service.ServiceName);
            }
        }
    }
}
