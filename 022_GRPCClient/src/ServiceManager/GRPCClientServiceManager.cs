/*
 * Static helpers for running, installing and controlling the gRPC client as a Windows service,
 * used through inheritance by the entry class. GRPCServiceName must be set before any helper that
 * names the service. RunService hands a ServiceBase to the service control manager, while
 * RunServiceInDebug runs a worker thread in the console until Escape is pressed. InstallService
 * registers the executable and then applies failure recovery and delayed start. StartService,
 * StopService and RestartService drive the installed service through ServiceController with
 * bounded one-second polling, and StopService also waits for other copies of this process to exit.
 * Most errors are logged rather than thrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Configuration.Install;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using GRPCClient.ThreadManager;
using GRPCLogger;
using log4net;
using Microsoft.Win32;

namespace GRPCClient.ServiceManager
{
    public class GRPCClientServiceManager
    {
        private static readonly GRPCClientLogger Logger = new GRPCClientLogger(LogManager.GetLogger("GRPCClient"));

        /// <summary>
        /// Checked only after each key press in the debug loop, so setting it from another thread
        /// ends the loop at the next key.
        /// </summary>
        public static bool     ExitCleanlyFromDebugMode = false;
        /// <summary>
        /// Filled by RunServiceInDebug for the worker to read; it stays null when running as a
        /// service.
        /// </summary>
        public static string[] CommandLineArguments;
        /// <summary>
        /// Empty until Main assigns it; every service-control helper here addresses the service by
        /// this value.
        /// </summary>
        protected static string GRPCServiceName = "";

        private static string _dynamicFilesPath;
        private static string _dynamicParentPath;

        /// <summary>
        /// Recomputed on each read from the executing assembly's CodeBase URI, giving the folder
        /// that holds this executable. The backing field only keeps the last result.
        /// </summary>
        protected static string DynamicFilesPath
        {
            get
            {
                var uri = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase);
                _dynamicFilesPath = Path.GetDirectoryName(uri.LocalPath);
                return _dynamicFilesPath;
            }
        }

        /// <summary>
        /// If that folder has no parent, the previously stored value is returned, which is null
        /// before any read that found a parent.
        /// </summary>
        protected static string DynamicParentPath
        {
            get
            {
                var info = new DirectoryInfo(DynamicFilesPath);
                if (info.Parent != null)
                    _dynamicParentPath = info.Parent.FullName;
                return _dynamicParentPath;
            }
        }

        /// <summary>
        /// T must be a worker thread type with a parameterless constructor. The manager is started
        /// before the worker and stopped after the key loop ends.
        /// </summary>
        protected static void RunServiceInDebug<T>(string[] args) where T : GRPCClientThread, new()
        {
            CommandLineArguments = args;

            GRPCClientThreadManager t = new GRPCClientThreadManager("GRPCDebuggingThread");
            t.Start();

            T s = new T();
            s.Start();

            Console.WriteLine(@"Press ESC to stop the program.\nPress 'p' to start a poll for commands.\n");
            ConsoleKeyInfo info;
            bool propagate;
            do
            {
                info = Console.ReadKey();
                if (info.Key == ConsoleKey.Escape)
                    break;
                // The Shift-aware overload sees each key first; the plain overload is called as
                // well only when it returns false.
                propagate = s.OnConsoleKeyPressed(info.Key, (info.Modifiers & ConsoleModifiers.Shift) == ConsoleModifiers.Shift);
                if (!propagate)
                {
                    s.OnConsoleKeyPressed(info.Key);
                }
            } while (!ExitCleanlyFromDebugMode && info.Key != ConsoleKey.Escape);

            t.Stop();
        }

        protected static void RunService<T>() where T : ServiceBase, new()
        {
            ServiceBase[] servicesToRun = { new T() };
            // ServiceBase.Run blocks until the service stops.
            ServiceBase.Run(servicesToRun);
        }

        /* This initializes the restart options for the service as we need it running always
         * of last resort we have these two registry modifications that should cover everything
         SYSTEM\CurrentControlSet\services\<service name> -- DelayedAutostart = dword: 00000001
         SYSTEM\CurrentControlSet\Control -- ServicesPipeTimeout = dword: 120000   
         */
        protected static void SetServiceRecoveryOptions(bool delayedStart = true)
        {
            try
            {
                int exitCode;
                using (var process = new Process())
                {
                    var outputDirectory = string.Empty;
                    
                    if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("SetServiceRecoveryOptions=> Setting service recovery options...");

                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.RedirectStandardOutput = true;                    
                    // With an empty directory the combined path is just sc.exe, so the system
                    // search path locates it and the working directory stays the current one.
                    process.StartInfo.FileName = Path.Combine(outputDirectory, "sc.exe");
                    process.StartInfo.WorkingDirectory = outputDirectory;
                    process.StartInfo.Verb = "runas";
                    // sc failure settings: restart 20000 ms after the first failure, restart 60000
                    // ms after the second, no action for later failures, and the failure count
                    // resets after 240 seconds.
                    process.StartInfo.Arguments = $"failure \"{GRPCServiceName}\" actions= restart/20000/restart/60000// reset= 240";

                    if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("SetServiceRecoveryOptions=> {0} {1}",   Path.Combine(outputDirectory, "sc.exe"), process.StartInfo.Arguments);
                                            
                    process.Start();
                    // Output is read to the end before WaitForExit, so the child cannot stall on a
                    // full redirected pipe while this side waits.
                    string rslt = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();

                    if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("SetServiceRecoveryOptions=> {0}", rslt);

                    exitCode = process.ExitCode;
                }
                // A non-zero exit is raised only so the catch below logs it; the delayed-start
                // step still runs afterwards.
                if (exitCode != 0)
                    throw new Exception("SC Process returned Exit code: " + exitCode);
            }
            catch (Exception e)
            {
                if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("SetServiceRecoveryOptions=> Caught exception: {0} Inner Exception: {1}", e.Message, (e.InnerException != null ? e.InnerException.Message : ""));
            }

            if (!delayedStart)
                return;
            
            try
            {
                EnsureDelayedAutoStartSettings();
            }
            catch (Exception e)
            {
                if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("SetServiceRecoveryOptions=> Caught exception: {0} Inner Exception: {1}", e.Message, (e.InnerException != null ? e.InnerException.Message : ""));
            }
        }

        /* This function ensures the delay autostart (and few other) settings are present in the registry
         */
        public static void EnsureDelayedAutoStartSettings()
        {
            try
            {
                var path = $@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services\{GRPCServiceName}";
                const string key = "DelayedAutostart";
                long rslt = 0;
                // Each registry value has its own try block, so a failure on the service key does
                // not skip the pipe-timeout step.
                try
                {
                    // GetValue returns the default 0 when the value is absent, which leads to a
                    // write of 1. When the key itself is absent it returns null, the cast throws,
                    // and the catch logs it.
                    rslt = (int)Registry.GetValue(path, key, 0);
                    if (rslt != 1)
                        Registry.SetValue(path, key, 1);
                }
                catch (Exception e)
                {
                    if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("EnsureDelayedAutoStartSettings=> Caught exception: {0}", e.Message);
                }

                path = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control";
                const string key1 = "ServicesPipeTimeout";
                try
                {
                    rslt = (int)Registry.GetValue(path, key1, 0);
                    // 120000 ms matches the two minutes OnStart requests through
                    // RequestAdditionalTime.
                    if (rslt != 120000)
                        Registry.SetValue(path, key1, 120000);
                }
                catch (Exception e)
                {
                    if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("EnsureDelayedAutoStartSettings=> Caught exception: {0}", e.Message);
                }
            }
            catch (Exception e)
            {
                if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("EnsureDelayedAutoStartSettings=> Caught exception: {0}", e.Message);
            }
        }

        protected static void InstallService()
        {
            try
            {
                // The install log goes to a log folder under the parent of the executable's
                // folder.
                var path = Path.Combine(DynamicParentPath, @"log\install.log");
                string[] args = { "/logfile=" + path, Assembly.GetExecutingAssembly().Location };
                // InstallHelper runs the assembly's installers. Recovery options are applied only
                // if it returns without throwing.
                ManagedInstallerClass.InstallHelper(args);
                
                SetServiceRecoveryOptions();
            }
            catch (Exception e)
            {
                if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("InstallService=> Caught exception: {0}", e.Message);
            }
        }

        protected static void UninstallService()
        {
            try
            {
                var path = Path.Combine(DynamicParentPath, @"log\uninstall.log");
                // The /u switch makes the same helper uninstall.
                string[] args = { "/u", "/logfile=" + path, Assembly.GetExecutingAssembly().Location };
                ManagedInstallerClass.InstallHelper(args);
            }
            catch (Exception e)
            {
                if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("UninstallService=> Caught exception: {0}", e.Message);
            }
        }

        protected static void StartService()
        {
            try
            {
                // Counts whole start-and-wait passes. The first pass leaves it at 1 and allows a
                // retry; the second leaves it at 0 and ends the loop, so there are at most two
                // passes.
                int allOuterRetries = 2;
                var sc = new ServiceController(GRPCServiceName);

                // A service that is already running on entry skips the loop entirely.
                while (sc.Status != ServiceControllerStatus.Running)
                {
                    allOuterRetries--;
                    bool moreRetries = true;

                    int retries = 0;
                    // Start is retried every second on failure, up to 151 attempts (about 2.5
                    // minutes), before this pass moves on to waiting.
                    while (moreRetries)
                    {
                        retries++;
                        try
                        {
                            sc.Start();
                            if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("StartService=> Succeeded.");
                            moreRetries = false;
                        }
                        catch (Exception e)
                        {
                            if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("StartService=> Caught exception: {0} Retrying in 1 second...", e.Message);
                            Thread.Sleep(1000);
                        }

                        if (retries > 150)
                        {
                            if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("StartService=> Waited over 2.5 minutes for service to be available. Giving up.");
                            break;
                        }
                    }

                    if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("StartService=> Waiting for service to have a status of Running");
                    retries = 0;
                    // ServiceController caches Status, so Refresh is needed for this loop to see a
                    // change. It polls at most 151 times, one second apart.
                    while (sc.Status != ServiceControllerStatus.Running)
                    {
                        retries++;
                        Thread.Sleep(1000);
                        sc.Refresh();
                        if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("StartService=> Current service status is {0}", sc.Status);

                        if (retries > 150)
                        {
                            if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("StartService=> Waited over 2.5 minutes for service to have a status of Running. Giving up.");
                            break;
                        }
                    }

                    if (sc.Status != ServiceControllerStatus.Running)
                    {
                        if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("StartService=> Current service status is still {0}", sc.Status);
                        if (allOuterRetries > 0)
                        {
                            if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("StartService=> Trying the whole process over...");
                        }
                        else
                        {
                            if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("StartService=> Aborting the whole service start process. Fatal error.");
                            break;
                        }
                    }
                    else
                    {
                        if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("StartService=> Current service status is now Running!");
                        break;
                    }

                }

            }
            catch (Exception e)
            {
                if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("StartService=> Caught exception: {0}", e.Message);
            }
        }

        protected static void RestartService()
        {
            // StopService returns only after its process-count wait, then the one-second pause
            // precedes the start.
            StopService();
            Thread.Sleep(1000);
            StartService();
        }

        protected static void StopService()
        {
            // This counter is shared by the stop polling and the retry path, so together they cap
            // the whole stop at about 300 one-second steps.
            int retries = 0;
            bool moreRetries = true;

            while (moreRetries)
            {
                // Cleared at the top of each pass, so a pass that finishes without an exception
                // ends the loop; only the catch sets it again.
                moreRetries = false;
                try
                {
                    var sc = new ServiceController(GRPCServiceName);
                    var checkStatus = sc.Status;
                    if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("StopService=> Current service status is {0}", checkStatus);
                    // Stop is not reissued while the service is already stopped or stopping, but
                    // the polling below still runs.
                    if (checkStatus != ServiceControllerStatus.Stopped && checkStatus != ServiceControllerStatus.StopPending)
                        sc.Stop();
                    if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("StopService=> succeeded.  Waiting for the status to change to STOPPED");
                    // secondsWaited counts per issued Stop. After 21 seconds of polling, the throw below
                    // sends control to the catch, which waits a second and issues Stop again.
                    var secondsWaited = 0;
                    while (sc.Status != ServiceControllerStatus.Stopped)
                    {
                        retries++;
                        secondsWaited++;
                        Thread.Sleep(1000);
                        sc.Refresh();

                        if (retries > 300)
                        {
                            if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("StopService=> Waited over 5 minutes for service to stop. Giving up.");
                            // This break leaves only the polling loop. Because moreRetries is
                            // false, the outer loop ends too.
                            break;
                        }
                        else if (secondsWaited > 20)
                        {
                            throw new Exception("Its been 20 seconds of waiting for the service to stop, lets issue the command again");
                        }
                    }

                    if (sc.Status == ServiceControllerStatus.Stopped)
                    {
                        if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("StopService=> succeeded. Service status is STOPPED");
                    }
                }
                catch (Exception e)
                {
                    if (e.InnerException != null)
                    {
                        if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("StopService=> Inner Exception: {0}", e.InnerException.Message);
                        // These messages are treated as the service not being installed, so there
                        // is nothing to stop and retrying ends.
                        if (e.InnerException.Message.Contains("0x80004005") || e.InnerException.Message.Contains("does not exist"))
                        {
                            break;
                        }
                    }
                    else if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("StopService=>  No inner exception");

                    if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("StopService=> Caught exception: {0}", e.Message);

                    // The timeout exception from the polling loop has no inner exception, so it
                    // always reaches this point and Stop is issued again.
                    moreRetries = true;
                    retries++;

                    Thread.Sleep(1000);

                    if (retries > 300)
                    {
                        if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("StopService=> Caught exception after 5 minutes. Giving up.");
                        break;
                    }
                }
            }

            if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("StopService=> succeeded. Waiting for the process to dissapear...");

            retries = 0;
            // The count includes this process, so more than one means another copy is still
            // running. The wait lasts up to 61 seconds.
            while (CurrentProcessRunningCount() > 1)
            {
                retries++;
                Thread.Sleep(1000);

                if (retries > 60)
                {
                    if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("StopService=> Waited over 1 minute for process to be gone. Giving up.");
                    break;
                }
            }

            // retries stays at or below 60 only when the wait ended because no other copy
            // remained.
            if (retries <= 60)
            {
                if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("StopService=> Process is GONE!  Our work here is done.");
            }
        }

        protected static void SendServiceControlMessage(int controlMessage)
        {
            try
            {
                var sc = new ServiceController(GRPCServiceName);
                var sStatus = sc.Status;

                if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("SendServiceControlMessage=> Service status {0}", sStatus);
                // Commands are sent only to a service that is neither stopped nor stopping.
                if (sStatus != ServiceControllerStatus.Stopped && sStatus != ServiceControllerStatus.StopPending)
                {
                    sc.ExecuteCommand(controlMessage);
                    if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("SendServiceControlMessage=> ExecuteCommand succeeded.");
                }
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                {
                    if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("SendServiceControlMessage=> Caught exception: {0} Inner Exception: {1}", e.Message, e.InnerException.Message);
                    if (e.InnerException.Message.Contains("0x80004005") || e.InnerException.Message.Contains("does not exist"))
                    {
                        if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("SendServiceControlMessage=> The service is not installed at all!");
                        return;
                    }
                }
                else if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("SendServiceControlMessage=> No inner exception. Caught exception: {0}", e.Message);
            }
        }

        /// <summary>
        /// Processes are matched by name only, so any process sharing this executable's name is
        /// counted.
        /// </summary>
        private static int CurrentProcessRunningCount()
        {
            var currProc = Process.GetCurrentProcess();
            string procName = currProc.ProcessName;

            Process[] processes = Process.GetProcessesByName(procName);
            if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("CurrentProcessRunningCount=> {0} copy(s) of our process are currently running.", processes.Length);
            return processes.Length;
        }
    }
}
