// Stand-in for System.ServiceProcess.ServiceController of the Windows service control manager
// (Mono's throws NotImplementedException): queries, starts and stops the services of ServiceTable.
using System.ComponentModel;
using System.Threading;
using Microsoft.Win32;
using Mono.Unix.Native;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public enum ServiceStartMode
    {
        Boot = 0,
        System = 1,
        Automatic = 2,
        Manual = 3,
        Disabled = 4
    }

    public class TimeoutException : SystemException
    {
        public TimeoutException(string message) : base(message)
        {
        }
    }

    public class ServiceController : Component
    {
        private readonly string name;
        private ServiceControllerStatus status;
        private bool statusRead;

        public ServiceController(string name)
        {
            this.name = name;
        }

        // The service control manager of another computer cannot be reached here: only this machine's (".",
        // localhost, 127.0.0.1 or its name) answers.
        public ServiceController(string name, string machineName) : this(name)
        {
            this.machineName = machineName;
        }

        private readonly string machineName = ".";

        public void Close()
        {
        }

        public string ServiceName
        {
            get { return name; }
        }

        /// <summary>
        /// The name the service was installed with for display (its service name when it has none).
        /// </summary>
        public string DisplayName
        {
            get
            {
                using (RegistryKey key = CheckInstalled())
                    return (string)key.GetValue("DisplayName") ?? name;
            }
        }

        /// <summary>
        /// The status when it was first read or last refreshed.
        /// </summary>
        public ServiceControllerStatus Status
        {
            get
            {
                if (!statusRead)
                {
                    CheckInstalled();
                    int processId;
                    status = ServiceTable.ReadState(name, out processId);
                    statusRead = true;
                }
                return status;
            }
        }

        /// <summary>
        /// A service accepts a stop request while it runs.
        /// </summary>
        public bool CanStop
        {
            get { return Status == ServiceControllerStatus.Running; }
        }

        public static ServiceController[] GetServices()
        {
            return Array.ConvertAll(ServiceTable.Names(), n => new ServiceController(n));
        }

        public void Refresh()
        {
            statusRead = false;
        }

        public void Start()
        {
            string imagePath;
            int startMode;
            using (RegistryKey key = CheckInstalled())
            {
                imagePath = (string)key.GetValue("ImagePath");
                startMode = Convert.ToInt32(key.GetValue("Start", (int)ServiceStartMode.Manual));
            }
            int processId;
            if (startMode == (int)ServiceStartMode.Disabled)
                throw Failure("start", new Win32Exception(1058, "The service cannot be started because it is disabled."));
            if (ServiceTable.ReadState(name, out processId) != ServiceControllerStatus.Stopped)
                throw Failure("start", new Win32Exception(1056, "An instance of the service is already running."));
            ServiceTable.ClearState(name);
            ServiceTable.WriteLaunched(name, ServiceTable.Launch(name, imagePath));
        }

        /// <summary>
        /// Asks the service's host to stop (SIGTERM); it runs OnStop and then ends.
        /// </summary>
        public void Stop()
        {
            CheckInstalled().Close();
            int processId;
            ServiceControllerStatus current = ServiceTable.ReadState(name, out processId);
            if (current == ServiceControllerStatus.Stopped)
                throw Failure("stop", new Win32Exception(1062, "The service has not been started."));
            if (current != ServiceControllerStatus.StopPending)
            {
                ServiceTable.WriteState(name, processId, ServiceControllerStatus.StopPending);
                Syscall.kill(processId, Signum.SIGTERM);
            }
        }

        /// <summary>
        /// A custom command (128 to 255) for a running service. No service here handles one (ServiceBase's own
        /// handling does nothing with it), so it is checked and goes no further.
        /// </summary>
        public void ExecuteCommand(int command)
        {
            CheckInstalled().Close();
            int processId;
            if (command < 128 || command > 255)
                throw Failure("control", new Win32Exception(87, "The parameter is incorrect."));
            if (ServiceTable.ReadState(name, out processId) != ServiceControllerStatus.Running)
                throw Failure("control", new Win32Exception(1062, "The service has not been started."));
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            WaitForStatus(desiredStatus, TimeSpan.MaxValue);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime start = DateTime.UtcNow;
            Refresh();
            while (Status != desiredStatus)
            {
                if (DateTime.UtcNow - start > timeout)
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                Thread.Sleep(250);
                Refresh();
            }
        }

        private RegistryKey CheckInstalled()
        {
            if (machineName != "." && machineName != "localhost" && machineName != "127.0.0.1" && !string.Equals(machineName, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException(string.Format("Cannot open Service Control Manager on computer '{0}'.", machineName));
            RegistryKey key = ServiceTable.OpenService(name, false);
            if (key == null || key.GetValue("ImagePath") == null)
            {
                if (key != null)
                    key.Close();
                throw new InvalidOperationException(string.Format("Service {0} was not found on computer '.'.", name),
                    new Win32Exception(1060, "The specified service does not exist as an installed service."));
            }
            return key;
        }

        private InvalidOperationException Failure(string action, Win32Exception reason)
        {
            return new InvalidOperationException(string.Format("Cannot {0} service {1} on computer '.'.", action, name), reason);
        }
    }
}
