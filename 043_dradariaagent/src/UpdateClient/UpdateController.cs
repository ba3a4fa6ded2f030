/*
 * Keeps a Windows service and its process running and applies file drops to its install tree,
 * driven by start and stop from the host. start builds a one-minute timer, a watcher on a shared
 * folder whose change events call worker.update, and a watcher that starts a code drop when a
 * *.codedrop file is deleted from a temp folder. Each timer tick restarts the service if it is
 * stopped, runs hourly heal actions and acts on a kill-request file. A code drop stops the
 * service, checks versions, backs up and copies the files listed in CodeDropMeta.xml, and records
 * progress in CodeDropStats. The timer, the shared-folder handler and the code drop all lock the
 * static worker, so their main work never overlaps, and the code drop leaves the service restart
 * to the next tick after it re-enables the timer.
 */
#region Using directives

using log4net;
using System;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using dradaria.agent.framework.xmpp;
using System.Xml.Serialization;
using System.Diagnostics;
using Microsoft.Win32;
using dradaria.agent.UpdateClient.ServerHealActions;

#endregion Using directives

namespace dradaria.agent.UpdateClient
{
    /// <summary>
    /// The worker and both ServiceController fields are static, so every instance shares them and
    /// the lock taken on worker; the watchers, timer and code-drop state belong to each instance.
    /// </summary>
    public class UpdateController
    {
        #region Fields
         
        private static readonly ILog Logger = LogManager.GetLogger(typeof(UpdateController));
        /// <summary>
        /// Only opened, never created here: EnsureProcessStopped reads the existence of a mutex
        /// with this system-wide name as a sign that the service is still shutting down.
        /// </summary>
        public static readonly string AGENT_SHUTDOWN_MUTEX_NAME = "Global\\SelsaRexShutdownMutex";

        /// <summary>
        /// Raises Changed events for the shared folder; created in start, detached and disposed in
        /// stop.
        /// </summary>
        private FileSystemWatcher updateWatcher = null;
        /// <summary>
        /// Raises Deleted events for *.codedrop files in codeDropTempDir; the deletion, not the
        /// arrival, is what starts a code drop.
        /// </summary>
        private FileSystemWatcher codeDropWatcher = null;

        /// <summary>
        /// Fires MonitorTimerCallback every 60 seconds; the callback and the code-drop handler
        /// switch Enabled off and back on to pause it.
        /// </summary>
        private System.Timers.Timer monitorTimer = null;

        /// <summary>
        /// Compared against Running to decide whether a stopped warning goes to the event log when
        /// the timer finds the service stopped.
        /// </summary>
        private ServiceControllerStatus lastServiceStatus = ServiceControllerStatus.Paused;
        /// <summary>
        /// Serves as the lock object for all three entry points besides doing the update work, so
        /// any code that calls worker must hold the same lock.
        /// </summary>
        private static Worker worker = new Worker(null);
        /// <summary>
        /// The 1970 year is a sentinel meaning HandleServerActions has not yet run; the first call
        /// replaces it with a randomised start time.
        /// </summary>
        private DateTime serverMMSCallTime = new DateTime(1970, 1, 1);
        /// <summary>
        /// Name passed to ServiceController; it also appears in every event log message this class
        /// writes.
        /// </summary>
        private string serviceName = "Windows Software Probe Service";
        /// <summary>
        /// Event log source used for the stopped and started entries; MonitorTimerCallback creates
        /// it in the Application log on first need.
        /// </summary>
        private string sourceName = "Windows Software Probe Maintenance service";
        /// <summary>
        /// Created in start and used by the timer, the kill-file check and the code drop; every use
        /// happens under the worker lock.
        /// </summary>
        private static ServiceController agentServiceController = null;
        /// <summary>
        /// Created anew in each code drop that has files, just before that service is stopped.
        /// </summary>
        private static ServiceController patchCacheController = null;
        /// <summary>
        /// Passed to Process.GetProcessesByName, which matches the process name without its
        /// extension.
        /// </summary>
        private string processName = "wsp";
        /// <summary>
        /// Name of the kill-request file looked up in the Temp folder under the parent of the base
        /// directory.
        /// </summary>
        private string fileName = "KillProbeProcess.txt";

        /// <summary>
        /// Progress record of the current code drop, replaced at the start of each drop and
        /// appended to by both copy methods, so those methods depend on
        /// CompleteCodeDropEventHandler having set it first.
        /// </summary>
        private CodeDropStats codeDropData;
        /// <summary>
        /// Set once in start and read by the code-drop handler and DeleteAllTempFiles; it holds the
        /// code files, CodeDropMeta.xml and the *.codedrop markers.
        /// </summary>
        private string codeDropTempDir;

        #endregion Fields

        #region Methods
        /// <summary>
        /// Sets up everything in a fixed order: the service controller, the timer, the
        /// shared-folder watcher, then the code-drop folder and its watcher. Any exception is
        /// logged and swallowed, so a failure part way leaves the later pieces uncreated while the
        /// host goes on running.
        /// </summary>
        public void start()
        {
            if (Logger.IsInfoEnabled)
            {
                Logger.Info("Starting Windows Software Probe Maintenance service...");
            }

            try
            {
                agentServiceController = new ServiceController(serviceName);

                monitorTimer = new System.Timers.Timer();
                monitorTimer.AutoReset = true;
                monitorTimer.Enabled = true;
                // 60 × 1000 ms gives one tick a minute; AutoReset keeps it repeating until
                // MonitorTimerCallback switches it off during its own run.
                monitorTimer.Interval = 60 * 1000;
                monitorTimer.Elapsed += MonitorTimerCallback;

                //Get shared folder from registry

                String sharedFolder = null;

                // When the key or its value is missing, sharedFolder stays null and the fallback
                // below is used instead.
                var key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Branovik Technologies\\Windows Software Probe");
                if (key != null)
                {
                    sharedFolder = (string)key.GetValue("Shared");
                }

                if (sharedFolder == null)
                {
                    // Fallback is a Shared subfolder of the application base directory.
                    sharedFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Shared");
                }

                DirectoryInfo info = new DirectoryInfo(sharedFolder);

                // FileSystemWatcher refuses a directory that does not exist, so the folder is
                // created before the watcher is built.
                if (!info.Exists)
                {
                    info.Create();
                }

                // The default NotifyFilter covers writes, renames and creations of any file, but
                // only Changed is subscribed, so every content write in the folder calls
                // worker.update.
                updateWatcher = new FileSystemWatcher(sharedFolder);
                updateWatcher.Changed += UpdateEventHandler;
                updateWatcher.EnableRaisingEvents = true;

                if (Logger.IsInfoEnabled)
                {
                    Logger.Info("Successfully added watch to: " + sharedFolder);
                }

                codeDropTempDir = AppDomain.CurrentDomain.BaseDirectory;

                // Example: a base directory of C:\App\bin\Release\ is cut at its first \bin to
                // C:\App, and the Temp\CodeDropTmp suffix is then appended; with no \bin, or one
                // at index 0, the full base directory is kept.
                int indx = codeDropTempDir.IndexOf("\\bin");

                if (indx > 0)
                {
                    codeDropTempDir = codeDropTempDir.Substring(0, indx);
                }

                codeDropTempDir += "\\\\Temp\\CodeDropTmp";

                // Created up front because the watcher below needs an existing directory.
                if (!Directory.Exists(codeDropTempDir))
                {
                    Directory.CreateDirectory(codeDropTempDir);
                }

                codeDropWatcher = new FileSystemWatcher(Path.GetFullPath(codeDropTempDir));
                // With only FileName changes watched, content writes to the marker raise nothing;
                // creation, rename and deletion do, and just Deleted is handled.
                codeDropWatcher.NotifyFilter = NotifyFilters.FileName;

                codeDropWatcher.Filter = "*.codedrop";

                // The handler reads CodeDropMeta.xml and the code files straight away, so they
                // must already be in the temp folder when the marker is deleted.
                codeDropWatcher.Deleted += CompleteCodeDropEventHandler;
                codeDropWatcher.EnableRaisingEvents = true;

                if (Logger.IsInfoEnabled)
                {
                    Logger.InfoFormat("Successfully added file watcher to: {0} folder, watching file: {1}", codeDropTempDir, "*.codedrop");
                }
            }
            catch (Exception e)
            {
                // The exception is not rethrown, so the service host reports a successful start
                // even when setup failed.
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("*** An exception was caught when starting Windows Agent Maintenance service ***");
                }
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error(e, e);
                }
            }
        }

        /// <summary>
        /// Runs heal actions at most about once an hour, driven by the one-minute timer; it is a
        /// no-op while the disable file exists, and any failure only logs its message.
        /// </summary>
        private void HandleServerActions()
        {
            try
            {
                if (serverMMSCallTime.Year == 1970)
                {
                    // Next(1, 900) yields 1 to 899 seconds. Example: 600 puts the start time ten
                    // minutes in the past, so the first action comes on the first tick after about
                    // 50 more minutes, instead of a full hour after start.
                    int randomSecondsBack = (new Random()).Next(1, 900);
                    serverMMSCallTime = DateTime.Now.AddSeconds(-1 * randomSecondsBack);
                    Logger.InfoFormat("HandleServerActions=> Returning after initializing ServerMMSCallTime to:{0} ", serverMMSCallTime);
                    return;
                }
                string baseDir = AppDomain.CurrentDomain.BaseDirectory;

                // Only the presence of this file in the base directory counts; its content is
                // never read, and the check repeats on every tick.
                if (File.Exists(Path.Combine(baseDir, "MaintDisableServerAction.cfg")))
                {
                    Logger.InfoFormat("HandleServerActions=> MaintDisableServerAction.cfg found - skip running actions");
                    return;
                }
                bool doDebugging = false;
                // The debug file works the same way and only adds the two timing log lines below.
                if (File.Exists(Path.Combine(baseDir, "MaintDebug.cfg")))
                {
                    doDebugging = true;
                }
                if (doDebugging)
                {
                    Logger.DebugFormat("HandleServerActions=> ServerMMSCallTime:{0} CurrentTime:{1} ", serverMMSCallTime, DateTime.Now);
                }

                TimeSpan elapsedTime = DateTime.Now.Subtract(serverMMSCallTime);
                if (doDebugging)
                {
                    Logger.DebugFormat("HandleServerActions=> Delay:{0} Minutes Elapsed ", elapsedTime.TotalMinutes);
                }
                // Strictly over 60 minutes, and checked once a minute, so the action runs on the
                // first tick after the hour has passed.
                if (elapsedTime.TotalMinutes > 60.0)
                {
                    Logger.InfoFormat("HandleServerActions=> CurrentTime:{0} Minus ServerMMSCallTime:{1} > 60 minutes; calling n-central", DateTime.Now, serverMMSCallTime);
                    AgentHealAction action = new AgentHealAction(processName, Logger);
                    action.PerformActions();
                    // The timestamp moves only after PerformActions returns; if that throws, the
                    // catch logs it and the next tick about a minute later tries again.
                    serverMMSCallTime = DateTime.Now;
                }
            }
            catch (Exception e)
            {
                Logger.ErrorFormat("HandleServerActions Failed:{0}", e.Message);
            }
        }
        /// <summary>
        /// Waits rather than kills: it sleeps sleepTime once if the shutdown mutex exists and once
        /// more if any process with processName is running, so the call can take up to twice
        /// sleepTime (60 s by default, 240 s when called with 120000). Nothing is re-checked after
        /// either sleep.
        /// </summary>
        private void EnsureProcessStopped(int sleepTime = 30000)
        {
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("EnsureProcessStopped() Begin");
            }

            
            try{
                // OpenExisting throws WaitHandleCannotBeOpenedException when no such mutex exists;
                // when one does, the handle is closed at once because only its existence matters.
                var mutex = Mutex.OpenExisting(UpdateController.AGENT_SHUTDOWN_MUTEX_NAME);
                if(mutex != null) {
                    Logger.DebugFormat("OpenMutex: existing mutext found: waiting {0} milliseconds.", sleepTime);
                    mutex.Close();
                    Thread.Sleep(sleepTime);
                } else {
                    Logger.Debug("OpenMutex: no existing mutex");
                }

            } catch (WaitHandleCannotBeOpenedException){
                if(Logger.IsDebugEnabled) {
                    Logger.Debug("OpenMutex: Shutdown mutex does not exist.");
                }
            } catch(Exception e){
                if(Logger.IsDebugEnabled) {
                    Logger.Debug("OpenMutex exception: " + e.Message);
                }
            }

            // GetProcessesByName returns an empty array when nothing matches; one sleep covers any
            // number of matches.
            Process[] processList = Process.GetProcessesByName(processName);

            if (processList != null && processList.Length > 0)
            {
                if (Logger.IsWarnEnabled)
                {
                    Logger.WarnFormat("Process [ {0} ] found. Waiting {1} milliseconds.", processName, sleepTime);
                }

                Thread.Sleep(sleepTime);
            }
            else
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("No processes found");
                }
                
            }

            
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("EnsureProcessStopped() End");
            }
        }

        /// <summary>
        /// Each tick, under the worker lock, restarts the service if it is Stopped, then runs the
        /// heal actions and the kill-file check. The timer is off for the whole run, so a long tick
        /// delays the next one instead of overlapping it.
        /// </summary>
        private void MonitorTimerCallback(Object sender, ElapsedEventArgs e)
        {
            try
            {
                // The timer is Enabled on creation; we turn it off here to
                // prevent it from firing re-entrantly. We turn it back ON
                // when we are done.
                monitorTimer.Enabled = false;

                try
                {
                    // lock the same object that the other places do to make this threadsafe
                    lock (worker)
                    {
                        // ServiceController caches the status it read last, so Refresh is needed
                        // to see the current state.
                        agentServiceController.Refresh();
                        if (agentServiceController.Status == ServiceControllerStatus.Stopped)
                        {

                            if (Logger.IsDebugEnabled)
                            {
                                Logger.DebugFormat("In MonitorTimerCallback(), found [ {0} ] service has status Stopped.", serviceName);
                            }

                            // Gives a service that is still shutting down, or its lingering
                            // process, time to finish before Start is called.
                            EnsureProcessStopped();

                            if (Logger.IsDebugEnabled)
                            {
                                Logger.DebugFormat("In MonitorTimerCallback(), after ensuring [ {0} ] service is stopped.", serviceName);
                            }

                            // If creating the source throws, the inner catch logs it, and this
                            // tick skips the start, the heal actions and the kill check.
                            if (!EventLog.SourceExists(sourceName))
                            {
                                EventLog.CreateEventSource(sourceName, "Application");
                            }

                            if (lastServiceStatus == ServiceControllerStatus.Running)
                            {
                                EventLog.WriteEntry(sourceName, serviceName + " has been stopped.", EventLogEntryType.Warning);
                            }

                            if (lastServiceStatus == ServiceControllerStatus.Running || lastServiceStatus == ServiceControllerStatus.Stopped)
                            {
                                lastServiceStatus = agentServiceController.Status;
                            }

                            // Start asks the service manager to start the service and returns
                            // without waiting for Running, so the log lines below record the
                            // request.
                            agentServiceController.Start();

                            if (Logger.IsDebugEnabled)
                            {
                                Logger.DebugFormat("In MonitorTimerCallback(), [ {0} ] service started.", serviceName);
                            }
                            EventLog.WriteEntry(sourceName, serviceName + " has been started.", EventLogEntryType.Information);

                            if (Logger.IsInfoEnabled)
                            {
                                Logger.Info(serviceName + " has been started.");
                            }
                        }
                        // Both run on every tick whether or not a restart happened; since they
                        // hold the worker lock, a code drop or update that fires meanwhile waits
                        // for them to finish.
                        HandleServerActions();
                        CheckIfProcessShouldBeKilled();
                    }
                }
                catch (Exception exp) 
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.Error(exp.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("UpdateController.MonitorTimerCallback() Error.", ex);
                }
            }
            finally
            {
                // The finally runs after success or any caught error, so the timer is always
                // switched back on and a collection is forced once per tick.
                GC.Collect();
                monitorTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Acts on a kill-request file: waits until the file can be opened exclusively, deletes it,
        /// stops the service, waits for the process and kills it if it is still there. It runs
        /// inside the timer's lock, so up to about six minutes of waiting here hold back code drops
        /// and updates.
        /// </summary>
        private void CheckIfProcessShouldBeKilled()
        {
            try
            {
                DirectoryInfo baseDirPath = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                DirectoryInfo applianceParentDir = baseDirPath.Parent;
                // The Temp folder is a sibling of the base directory, under its parent, not inside
                // the base directory.
                string tempDir = Path.Combine(applianceParentDir.FullName, "Temp");

                if (Directory.Exists(tempDir))
                {
                    var killfilePath = Path.Combine(tempDir, fileName);
                    if (File.Exists(killfilePath))
                    {
                        if (Logger.IsWarnEnabled)
                        {
                            Logger.Warn("Kill process file found.");
                            Logger.Warn("Going to stop service and then kill process if required.");
                            Logger.WarnFormat("Process: [ {0} ] Kill file path: {1}", processName, killfilePath);
                        }

                        var isFileAvailableToAccess = true;
                        
                        var isFileAvailable = IsFileAvailable(killfilePath);

                        if (!isFileAvailable)
                        {
                            if (Logger.IsDebugEnabled) 
                            {
                                Logger.DebugFormat("File is not accessible at this moment. File: {0}", killfilePath);
                            }
                            isFileAvailableToAccess = false;

                            // Twelve retries ten seconds apart give the writer up to two minutes
                            // to release the file before the request is dropped.
                            int noOfRetries = 12;
                            while(noOfRetries-- >0) 
                            {
                                if (Logger.IsDebugEnabled) 
                                {
                                    Logger.Debug("Waiting for file to become accessible ....");
                                }
                                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(10.0));

                                if (IsFileAvailable(killfilePath)) 
                                {
                                    if (Logger.IsDebugEnabled) 
                                    {
                                        Logger.DebugFormat("File is available for access. File: {0}", killfilePath);
                                    }
                                    isFileAvailableToAccess = true;
                                    break;
                                }
                            }                            
                        }

                        // When the file stays locked it is left in place, so the check is repeated
                        // on the next tick.
                        if (!isFileAvailableToAccess)
                        {
                            if (Logger.IsDebugEnabled)
                            {
                                Logger.Debug("Kill process file is not available for access. Process will not be terminated.");
                            }
                            return;
                        }

                        // Delete the file so that the process won't be killed everytime by mistake.
                        File.Delete(killfilePath);

                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("Deleted kill file: {0}", killfilePath);
                        }

                        try 
                        {
                            // Stop throws when the service is already stopped or cannot be
                            // stopped; that is only logged, and the wait and kill below still run.
                            agentServiceController.Stop();
                        }
                        catch(Exception e) 
                        {

                            if (Logger.IsWarnEnabled)
                            {
                                Logger.WarnFormat("Error stopping service: {0}", e.Message);
                            }
                        }

                        // Passing 120000 lets this wait up to four minutes for the mutex and the
                        // process before the kill.
                        EnsureProcessStopped(120000);

                        KillProcess();
                    }
                }
            }
            catch(Exception e)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat(" *** ERROR *** Failed to check if process should be killed. Error: {0} Stack trace: {1}", e.Message, e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Kills a matching process through the search below and logs any failure as a warning
        /// without rethrowing, so callers carry on after a failed kill.
        /// </summary>
        private void KillProcess()
        {
            try
            {
                
                Process[] processes = Process.GetProcessesByName(processName);
                if (processes == null){
                    if (Logger.IsWarnEnabled) {
                        Logger.WarnFormat("No processes named:{0} found", processName);
                    }
                    return;
                }
                if (Logger.IsWarnEnabled)
                {
                    Logger.WarnFormat("Number of processes found: [ {0} ] Used search name: [ {1} ]",
                        processes.Length, processName);
                }

                if (processes != null && processes.Length > 0)
                {
                    foreach (Process p in processes)
                    {
                        // Only the probe process running from the product's installation tree is killed.
                        var mainmodulename = p.MainModule.FileName;
                        
                        // Only the first process whose path contains "Branovik Technologies" is
                        // killed; a same-named process elsewhere is left alone. Reading MainModule
                        // can throw for a process that cannot be inspected, which ends the whole
                        // loop through the catch.
                        if (mainmodulename.Contains("Branovik Technologies"))
                        {
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.WarnFormat("Process: {0} was found. Path: {1} Going to kill process.", processName, mainmodulename);
                            }
                            p.Kill();
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Logger.IsWarnEnabled)
                {
                    Logger.WarnFormat("Kill process failed: {0}", ex.Message);
                }
            }

        }

        /// <summary>
        /// True only when the file can be opened for read and write with no sharing, so the check
        /// fails while any other handle is open on it. A missing file or an access error also
        /// returns false, because every exception is caught.
        /// </summary>
        public static bool IsFileAvailable(string sFileFullPath)
        {
            try
            {
                using (FileStream m_FileStream = new FileStream(sFileFullPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    
                }
                return true;
            }
            catch
            {

            }

            return false;
        }
        /// <summary>
        /// Calls worker.update for each Changed event on the shared folder, under the worker lock,
        /// so it can wait while a timer tick or code drop is running; errors are logged and not
        /// rethrown.
        /// </summary>
        protected void UpdateEventHandler(object sender, FileSystemEventArgs e)
        {
            try
            {
                if (Logger.IsInfoEnabled)
                {
                    Logger.Info("Update event detected - type: " + e.ChangeType.ToString());
                }

                if (e.ChangeType == WatcherChangeTypes.Changed)
                {
                    // lock the same object that CompleteCodeDropEventHandler and MonitorTimerCallback do to make this threadsafe.
                    lock (worker)
                    {
                        worker.update();
                    }
                }

            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error(ex, ex);
                }
            }
        }
        /// <summary>
        /// Copies the installed versions of the files named in the drop into a backup folder before
        /// they are overwritten. Nothing is backed up when the metadata has no backup location or
        /// that location resolves outside the CodeDrop folder.
        /// </summary>
        private void BackupBeforeCodeDrop(CodeDropMeta codeDropMeta)
        {
            string baseDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName;

            // The parent of the base directory is cut just before the first of two install-folder
            // names, which leaves the install root ending with its separator; a name at index 0 or
            // no name at all leaves the parent path whole.
            int indx = baseDir.IndexOf("Windows Agent");

            if (indx > 0)
            {
                baseDir = baseDir.Substring(0, indx);
            }
            else
            {
                indx = baseDir.IndexOf("Windows Software Probe");

                if (indx > 0)
                {
                    baseDir = baseDir.Substring(0, indx);
                }
            }

            if (codeDropMeta.BackupLocation_ != null && !String.IsNullOrEmpty(codeDropMeta.BackupLocation_.Probe))
            {
                string baseSrcDir = baseDir + "Windows Software Probe";
                string dstDirName = baseSrcDir + "\\CodeDrop\\" + codeDropMeta.BackupLocation_.Probe;

                // A backup location that climbs out with .. segments or is rooted elsewhere fails
                // this check, and the whole backup is skipped.
                if (!IsPathInside(baseSrcDir + "\\CodeDrop", dstDirName))
                {
                    if (Logger.IsWarnEnabled)
                    {
                        Logger.WarnFormat("CodeDrop.BackupBeforeCodeDrop: backup location [{0}] is outside of {1}\\CodeDrop - skipping backup", codeDropMeta.BackupLocation_.Probe, baseSrcDir);
                    }
                    return;
                }

                if (!Directory.Exists(dstDirName))
                {
                    Directory.CreateDirectory(dstDirName);
                }

                // Both copies land flat in the same backup folder, so when bin and modules both
                // hold a file of that name, the modules copy replaces the bin copy.
                foreach (FileElement element in codeDropMeta.FileElements)
                {
                    Backupfiles(baseSrcDir, "bin", dstDirName, element.Name);
                    Backupfiles(baseSrcDir, "modules", dstDirName, element.Name);
                }
            }
        }

        /// <summary>
        /// Copies baseDir\subDir\fileName into backUpdir when the source exists; it does nothing
        /// when either path resolves outside its base folder, as with a file name holding ..
        /// segments.
        /// </summary>
        public void Backupfiles(string baseDir, string subDir, string backUpdir, string fileName) 
        {
            string baseSrcPath = baseDir + "\\" + subDir + "\\" + fileName;
            string baseDstPath = backUpdir + "\\" + fileName;

            if (!IsPathInside(baseDir, baseSrcPath) || !IsPathInside(backUpdir, baseDstPath))
            {
                if (Logger.IsWarnEnabled)
                {
                    Logger.WarnFormat("CodeDrop.Backupfiles: file [{0}] resolves outside of {1} or {2} - skipping", fileName, baseDir, backUpdir);
                }
                return;
            }

            if (File.Exists(baseSrcPath)) 
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("CodeDrop.Backupfiles: Copy file {0} to {1}", baseSrcPath, baseDstPath);
                }

                // Overwrite is on, so a later drop with the same backup location replaces earlier
                // backups of the same file.
                File.Copy(baseSrcPath, baseDstPath, true);
            }
        }
        /// <summary>
        /// Runs one code drop when a marker is deleted. The started status is saved before the lock
        /// is taken, so it is recorded even while the handler waits for a tick to finish. Inside
        /// the lock it reads the metadata, stops the services, backs up, checks versions and
        /// copies, saving status at each stage.
        /// </summary>
        protected void CompleteCodeDropEventHandler(object sender, FileSystemEventArgs e)
        {
            codeDropData = new CodeDropStats(Logger);
            codeDropData.Status = CodeDropStats.CodeDropStatus.started;
            codeDropData.Save();

            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("UpdateController.CompleteCodeDropEventHandler: started. " +
                        "MaintenanceService of {0}, Trigger File {1}", serviceName, e.Name);
            }

            // lock the same object that timer and updateEventHandler do to make this threadsafe.
            lock (worker)
            {
                // Switched off inside the lock, so any tick that was running has already finished
                // and no new tick can restart the service while files are replaced.
                monitorTimer.Enabled = false;

                try
                {
                    CodeDropMeta codeDropMeta = null;

                    XmlSerializer deserializer = new XmlSerializer(typeof(CodeDropMeta));
                    // The metadata must be in the temp folder; if it is missing or malformed, the
                    // exception goes to the outer catch and no service is stopped.
                    StreamReader reader = new StreamReader(codeDropTempDir + "\\CodeDropMeta.xml");
                    codeDropMeta = (CodeDropMeta)deserializer.Deserialize(reader);
                    reader.Close();

                    if (!String.IsNullOrEmpty(codeDropMeta.CodeDropID))
                    {
                        codeDropData.CodeDropID = codeDropMeta.CodeDropID;
                    }

                    if (codeDropMeta.Bugs != null)
                    {
                        // Each bug from the metadata is copied into the stats' own Bug type, field
                        // by field.
                        foreach (dradaria.agent.framework.xmpp.Bug framworkBug in codeDropMeta.Bugs)
                        {
                            Bug bug = new Bug();
                            bug.Number = framworkBug.Number;
                            bug.Description = framworkBug.Description;

                            codeDropData.CodeDroppedBugs.Add(bug);
                        }
                    }

                    // A null FileElements array throws into the catch; an empty one ends the drop
                    // as done without touching any service.
                    if (codeDropMeta.FileElements.Length > 0)
                    {
                        try
                        {
                            agentServiceController.Stop();

                            // The sequence is stop, wait a minute, kill the process; then the same
                            // for the second service, so this block takes at least two minutes and
                            // twenty seconds.
                            System.Threading.Thread.Sleep(1000 * 60 * 1);
                            CheckAndAttemptForceStop(agentServiceController);

                            //Also stop the patch cache service
                            patchCacheController = new ServiceController("BranovikPatchRepositoryService");
                            patchCacheController.Stop();
                            System.Threading.Thread.Sleep(1000 * 60 * 1);
                            CheckAndAttemptForceStop(patchCacheController);
                        }
                        catch (Exception ex) 
                        {
                            if (Logger.IsWarnEnabled) 
                            {
                                Logger.WarnFormat("UpdateController.CompleteCodeDropEventHandler: service stop failed:{0}", ex.Message);
                            }
                            // If any step above throws, both force-stops run, whichever service
                            // failed.
                            CheckAndAttemptForceStop(agentServiceController);
                            CheckAndAttemptForceStop(patchCacheController);
                        } 

                        // Recorded as agentstopped even when stopping failed and only the
                        // force-stop ran.
                        codeDropData.Status = CodeDropStats.CodeDropStatus.agentstopped;
                        codeDropData.Save();

                        BackupBeforeCodeDrop(codeDropMeta);

                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("UpdateController.CompleteCodeDropEventHandler: {0} service has been stopped!", serviceName);
                        }

                        string baseDir = AppDomain.CurrentDomain.BaseDirectory;
                        string baseSrcDir = "";
                        string baseSrcDirOld = "";

                        // The base directory is cut at the install folder name only when the
                        // trigger file's name contains probe.codedrop. Example: C:\P\<install
                        // folder>\bin\ becomes C:\P\, and metadata locations are then joined onto
                        // that root.
                        if (e.Name.Contains("probe.codedrop"))
                        {
                            baseSrcDir = "Windows Software Probe";
                        }

                        int indx = baseDir.IndexOf(baseSrcDir);

                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("UpdateController.CompleteCodeDropEventHandler: ApplianceBaseDirectory {0}, service dir {1}, index {2}!", baseDir, baseSrcDir, indx);
                        }

                        if (indx > 0)
                        {
                            baseDir = baseDir.Substring(0, indx);
                        }

                        bool versionMisMatchFail = false;
                        // Verification pass over elements marked CheckRevision, only at locations
                        // that pass the same name filter used for copying; the first mismatch ends
                        // both loops.
                        foreach (FileElement element in codeDropMeta.FileElements) 
                        {
                            if (element.CheckRevision)
                            {
                                foreach (string subDir in element.Locations)
                                {
                                    if (subDir.IndexOf(baseSrcDir, StringComparison.CurrentCultureIgnoreCase) != -1 ||
                                        ((!String.IsNullOrEmpty(baseSrcDirOld) &&
                                            subDir.IndexOf(baseSrcDirOld, StringComparison.CurrentCultureIgnoreCase) != -1)
                                            || subDir.IndexOf("AutomationManagerAgent", StringComparison.CurrentCultureIgnoreCase) != -1))
                                    {
                                        if (versionMisMatch(baseDir, subDir, codeDropTempDir, element.Name))
                                        {
                                            if (Logger.IsErrorEnabled)
                                            {
                                                Logger.ErrorFormat("UpdateController.CompleteCodeDropEventHandler: file [{0}] version check fails - abandon code drop", element.Name);
                                            }
                                            versionMisMatchFail = true;
                                            break;
                                        }
                                    }
                                }
                                if (versionMisMatchFail) break;
                            }
                        }
                        // After a mismatch nothing is copied and the temp files stay; the service
                        // is still stopped, and the re-enabled timer restarts it with the old
                        // files.
                        if (versionMisMatchFail)
                        {
                            codeDropData.Status = CodeDropStats.CodeDropStatus.error;
                            codeDropData.Save();
                        }
                        else
                        {
                            foreach (FileElement element in codeDropMeta.FileElements)
                            {
                                foreach (string subDir in element.Locations)
                                {
                                    if (Logger.IsDebugEnabled)
                                    {
                                        Logger.DebugFormat("UpdateController.CompleteCodeDropEventHandler: Code drop file name: {0}, Code drop location: {1}, base dir: {2}", element.Name, subDir, baseDir);

                                    }

                                    // Locations whose path contains this name are copied with
                                    // CopyAMCodeDropFile, which keeps the replaced file beside the
                                    // new one.
                                    var windowsAM = subDir.IndexOf("AutomationManagerAgent", StringComparison.CurrentCultureIgnoreCase) != -1;

                                    // A location or file name that resolves outside the install
                                    // root or the temp folder skips only this one copy; the other
                                    // locations and elements still run.
                                    if (!IsPathInside(baseDir, baseDir + "\\" + subDir + "\\" + element.Name) ||
                                        !IsPathInside(codeDropTempDir, codeDropTempDir + "\\" + element.Name))
                                    {
                                        if (Logger.IsWarnEnabled)
                                        {
                                            Logger.WarnFormat("Skipping a copy operation for file: [{0}]. The location in CodeDropMeta.xml resolves outside of the installation folder: [{1}]", element.Name, subDir);
                                        }
                                        continue;
                                    }

                                    if (subDir.IndexOf(baseSrcDir, StringComparison.CurrentCultureIgnoreCase) != -1 ||
                                        ((!String.IsNullOrEmpty(baseSrcDirOld) &&
                                            subDir.IndexOf(baseSrcDirOld, StringComparison.CurrentCultureIgnoreCase) != -1)
                                            || windowsAM))
                                    {
                                        if (Logger.IsDebugEnabled)
                                        {
                                            Logger.DebugFormat("UpdateController.CompleteCodeDropEventHandler: Copy: {0} to {1}", element.Name, subDir);
                                        }
                                        if (windowsAM)
                                        {
                                            CopyAMCodeDropFile(baseDir, subDir, codeDropTempDir, element.Name);
                                        }
                                        else
                                        {
                                            CopyCodeDropFile(baseDir, subDir, codeDropTempDir, element.Name);
                                        }
                                    }
                                    else 
                                    {
                                        if (Logger.IsWarnEnabled)
                                        {
                                            Logger.WarnFormat("Skipping a copy operation for file: [{0}]. The location in CodeDropMeta.xml is not correct for this appliance: [{1}]", element.Name, subDir);
                                        }
                                    }
                                }
                            }

                            // Deletes every file in the temp folder, including CodeDropMeta.xml,
                            // so a later marker with no new metadata ends in the catch below.
                            if (codeDropMeta.TemporaryFiles_.Delete == true)
                            {
                                if (Logger.IsDebugEnabled)
                                {
                                    Logger.Debug("Delete temporary files!");
                                }

                                DeleteAllTempFiles();
                            }
                            codeDropData.Status = CodeDropStats.CodeDropStatus.done;
                            codeDropData.Save();
                        }
                    }
                    else 
                    {
                        codeDropData.Status = CodeDropStats.CodeDropStatus.done;
                        codeDropData.Save();
                    }
                }
                catch (Exception exp)
                {
                    // Any exception from reading the metadata through copying lands here, and
                    // control still reaches the timer re-enable below.
                    codeDropData.Status = CodeDropStats.CodeDropStatus.error;
                    if (Logger.IsErrorEnabled) 
                    {
                        Logger.ErrorFormat("UpdateController.CompleteCodeDropEventHandler: cannot perform code drop. Exception: {0}", exp.Message);
                    }
                }

                // The agent service is not started here; once the timer is back on, the next tick
                // finds it Stopped and starts it, about a minute later.
                monitorTimer.Enabled = true;

                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("UpdateController.CompleteCodeDropEventHandler: Enable timer to start {0} service!", serviceName);
                }

            } // End lock


            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("UpdateController.CompleteCodeDropEventHandler: stopped");
            }
        }
        /// <summary>
        /// Kills a running process that matches processName, via KillProcess, then waits ten
        /// seconds before returning; it does not read the status of the controller passed in, and
        /// any exception is swallowed.
        /// </summary>
        private void CheckAndAttemptForceStop(ServiceController serviceController)
        {
            try
            {
                if (Logger.IsInfoEnabled)
                {
                    Logger.InfoFormat("Service Status of process: {0} before kill:{1}", processName, agentServiceController.Status.ToString());
                }

                KillProcess();

                System.Threading.Thread.Sleep(1000 * 10);
            }
            catch (Exception e)
            {
                if (Logger.IsWarnEnabled)
                {
                    Logger.Debug("CheckAndAttemptForceStop: Failed:" + e.Message);
                }
            }
        } 
        /// <summary>
        /// Returns true only when both the dropped and the installed file exist and their
        /// FileVersion strings differ; a missing file or an exception counts as no mismatch, so it
        /// never blocks a drop by itself.
        /// </summary>
        private bool versionMisMatch(string baseDir, string subDir, string tempdir, string fileName)
        {
            bool comparisonResult = false;
            string baseSrcPath = baseDir + "\\" + subDir + "\\" + fileName;
            string tmpSrcPath = tempdir + "\\" + fileName;

            if (File.Exists(tmpSrcPath) && File.Exists(baseSrcPath))
            {
                try
                {
                    var codeDropVersionInfo = FileVersionInfo.GetVersionInfo(tmpSrcPath);
                    var codeDropFileVersion = codeDropVersionInfo.FileVersion;

                    var installedFileVersionInfo = FileVersionInfo.GetVersionInfo(baseSrcPath);
                    var installedVersion = installedFileVersionInfo.FileVersion;

                    // Check versions comparing the main property
                    comparisonResult = String.Compare(codeDropFileVersion, installedVersion, true) != 0;
                    if (Logger.IsInfoEnabled)
                    {
                        Logger.InfoFormat("UpdateClient.versionMisMatch: mismatch check returning: [{0}] for file [{1}]", comparisonResult.ToString(), fileName);
                    }
                    return comparisonResult;
                }
                catch (Exception exp)
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("UpdateClient.versionMisMatch: caught exception testing versions for file [{0}] - error message: {1} ", fileName, exp.Message);
                    }
                }
            }
            else
            {
                if (Logger.IsInfoEnabled)
                {
                    Logger.Info("UpdateClient.versionMisMatch: unable to determine mismatch - defaulting to not assert a mismatch.");
                }
            }
            return comparisonResult;
        }
        /// <summary>
        /// Overwrites the installed file with the dropped one, trying up to four times, and always
        /// adds one stats entry that says whether it was copied.
        /// </summary>
        private void CopyCodeDropFile(string baseDir, string subDir, string tempdir, string fileName)
        {
            string baseSrcPath = baseDir + "\\" + subDir + "\\" + fileName;
            string tmpSrcPath = tempdir + "\\" + fileName;

            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("UpdateClient.CopyCodeDropfile: Try to copy file {0} to {1}", tmpSrcPath, baseSrcPath);
            }

            CodeDropFileStats file = new CodeDropFileStats();
            file.Copied = false;
            file.Location = baseSrcPath;

            // A missing source does not sleep: each of the four passes only logs it, and the entry
            // stays Copied = false.
            for (int retry = 0; retry < 4; retry++)
            {
                if (File.Exists(tmpSrcPath))
                {
                    try
                    {
                        File.Copy(tmpSrcPath, baseSrcPath, true);

                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("UpdateClient.CopyCodeDropFile: Copy file {0} to {1}", tmpSrcPath, baseSrcPath);
                        }

                        file.Copied = true;
                    }
                    catch (Exception exp)
                    {
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.ErrorFormat("UpdateClient.CopyCodeDropFile: retry:{3}: Failed to copy file {0} to {1}. Exception: {2}", tmpSrcPath, baseSrcPath, exp.Message, retry);
                        }

                        // Five seconds between failed attempts; the fourth failure also waits, so
                        // a copy that keeps failing spends about twenty seconds here.
                        System.Threading.Thread.Sleep(1000 * 5);
                        continue;
                    }
                    break;
                }

                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("UpdateClient.CopyCodeDropfile: Source file {0} does not exist.", tmpSrcPath);
                }
            }

            codeDropData.Add(file);
        }
        /// <summary>
        /// Same retry and stats scheme as CopyCodeDropFile, but an existing installed file is first
        /// moved aside to its name plus an underscore, so one previous version stays beside the new
        /// one.
        /// </summary>
        private void CopyAMCodeDropFile(string baseDir, string subDir, string tempdir, string fileName)
        {
            string baseSrcPath = baseDir + "\\" + subDir + "\\" + fileName;
            string tmpSrcPath = tempdir + "\\" + fileName;

            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("UpdateClient.CopyCodeDropfile: Try to copy file {0} to {1}", tmpSrcPath, baseSrcPath);
            }

            CodeDropFileStats file = new CodeDropFileStats();
            file.Copied = false;
            file.Location = baseSrcPath;

            for (int retry = 0; retry < 4; retry++)
            {
                if (File.Exists(tmpSrcPath))
                {
                    try
                    {
                        if (File.Exists(baseSrcPath))
                        {
                            string newSrcPath = fileName + "_";
                            string newBaseSrcPath = Path.Combine(baseDir, subDir, newSrcPath);

                            if (File.Exists(newBaseSrcPath))
                            {
                                // Any older aside copy is removed first, because the move below
                                // fails when its target exists.
                                File.Delete(newBaseSrcPath);
                            }
                            // If the copy fails after the move, the next attempt finds no
                            // installed file and takes the plain copy branch, while the moved file
                            // keeps the old version.
                            File.Move(baseSrcPath, newBaseSrcPath);
                            File.Copy(tmpSrcPath, baseSrcPath, true);
                        }
                        else
                        {
                            File.Copy(tmpSrcPath, baseSrcPath, true);
                        }

                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("UpdateClient.CopyCodeDropFile: Copy file {0} to {1}", tmpSrcPath, baseSrcPath);
                        }

                        file.Copied = true;
                    }
                    catch (Exception exp)
                    {
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.ErrorFormat("UpdateClient.CopyCodeDropFile: retry:{3}: Failed to copy file {0} to {1}. Exception: {2}", tmpSrcPath, baseSrcPath, exp.Message, retry);
                        }

                        System.Threading.Thread.Sleep(1000 * 5);
                        continue;
                    }
                    break;
                }

                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("UpdateClient.CopyCodeDropfile: Source file {0} does not exist.", tmpSrcPath);
                }
            }

            codeDropData.Add(file);
        }
        /// <summary>
        /// Checks containment after full resolution. Example: base C:\A and path C:\A\..\B\f
        /// resolve apart, so false; C:\AB\f fails because the prefix test needs C:\A plus a
        /// separator; C:\A\ equals C:\A once the trailing separator is trimmed, so true.
        /// </summary>
        private static bool IsPathInside(string baseFolder, string path)
        {
            try
            {
                string fullBase = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                return fullPath.Equals(fullBase, StringComparison.OrdinalIgnoreCase) ||
                    fullPath.StartsWith(fullBase + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // GetFullPath throws on malformed paths, and that counts as outside, so the caller
                // skips the operation.
                return false;
            }
        }
        /// <summary>
        /// Deletes only the files directly in the temp folder, not subfolders; a file that cannot
        /// be deleted is logged and the rest are still tried.
        /// </summary>
        private void DeleteAllTempFiles()
        {
            DirectoryInfo dir = new DirectoryInfo(codeDropTempDir);

            foreach (FileInfo file in dir.GetFiles())
            {
                try 
                {
                    file.Delete();
                } 
                catch (Exception e) 
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("UpdateClient.DeleteAllTempFiles: File {0} cannot be deleted. Exception {1}.", file.Name, e.Message);
                    }
                }
            }
        }
        /// <summary>
        /// Switches the timer off and detaches and disposes both watchers; a tick or code drop
        /// already running carries on to its end, and errors are logged, not rethrown.
        /// </summary>
        public void stop()
        {
            try
            {
                monitorTimer.Enabled = false;

                updateWatcher.EnableRaisingEvents = false;
                // A new delegate for the same method and instance compares equal to the subscribed
                // one, so this removes the handler.
                updateWatcher.Changed -= new FileSystemEventHandler(UpdateEventHandler);
                updateWatcher.Dispose();

                codeDropWatcher.EnableRaisingEvents = false;
                codeDropWatcher.Deleted -= CompleteCodeDropEventHandler;
                codeDropWatcher.Dispose();
            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error(ex, ex);
                }
            }
        }

        #endregion
    }
}
