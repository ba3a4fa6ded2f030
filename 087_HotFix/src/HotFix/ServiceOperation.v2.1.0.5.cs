/*
 * Wraps a Windows service as a hotfix step: the service is disabled and stopped during backup,
 * then its saved startup mode is restored and it is restarted if it was running when the operation
 * was built. Init records that starting state, folding pending and paused states into Running or
 * Stopped. SetOperations wires StopService and StartService into the base class phases.
 * StopService saves the registry Start value that EnableService later writes back, so StopService
 * must run before StartService on the same instance. VmServiceHandle and VmServiceHelper wrap the
 * Service Control Manager calls that change the startup type.
 */
using System;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;
using System.Diagnostics;
using System.ComponentModel;

namespace HotFix
{
    /// <summary>
    /// Stopping escalates in three steps: ServiceController.Stop with retries, then waiting on the
    /// service's process, then a native kill call.
    /// </summary>
    public class ServiceOperation : HotFixOperation
    {
        // ---------------- Service management ----------------
        [DllImport("ServiceKiller.dll", EntryPoint = "KillService", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint KillService(string strServiceName);

        /// <summary>
        /// The 64-bit import is picked at run time by IntPtr.Size, so only the DLL matching the
        /// process bitness is ever loaded.
        /// </summary>
        [DllImport("ServiceKiller64.dll", EntryPoint = "KillService", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint KillService64(string strServiceName);

        /// <summary>
        /// The returned value is used as a process id, and is only looked up as a process when
        /// greater than zero.
        /// </summary>
        [DllImport("ServiceKiller.dll", EntryPoint = "GetServicePID", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetServicePID(string strServiceName);

        /// <summary>
        /// Same entry point as above, imported from the 64-bit DLL.
        /// </summary>
        [DllImport("ServiceKiller64.dll", EntryPoint = "GetServicePID", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetServicePID64(string strServiceName);

        /// <summary>
        /// Registry Start value captured by StopService and written back by EnableService. It stays
        /// null until StopService has run.
        /// </summary>
        private object m_OldValue;

        /// <summary>
        /// Shared between the thread running StartService and the StepProgressBar thread, which
        /// keeps ticking while this is true.
        /// </summary>
        private bool m_waitInterval = false;

        private string m_strServiceName = null;
        public string ServiceName { get { return m_strServiceName; } }
        /// <summary>
        /// One controller, created in Init and reused by every method. Its Status is cached, which
        /// is why WaitForStableStatus and the Is* checks call Refresh first.
        /// </summary>
        System.ServiceProcess.ServiceController m_ctrl = null;

        /// <summary>
        /// After Init this holds only Running or Stopped, and it decides whether StartService
        /// issues a Start at all.
        /// </summary>
        protected ServiceControllerStatus m_initialstatus;

        /// <summary>
        /// In seconds; StartService sleeps this long after a successful start, with 0 meaning no
        /// wait.
        /// </summary>
        private int m_nDelayAfterStart = 0; // seconds
        /// <summary>
        /// Every constructor calls this before assigning its delay or timeout, so those fields
        /// still hold their defaults here. WriteLine is static, so the logger set here is shared by
        /// every HotFixOperation.
        /// </summary>
        protected virtual void Init(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strServiceName)
        {
            HotFixOperation.WriteLine = logFunc;
            this.status = progEventFunc;
            m_strServiceName = strServiceName;

            m_ctrl = new System.ServiceProcess.ServiceController(strServiceName);

            // For example, a service found Paused maps to Stopped, so it is left down after the
            // patch rather than resumed.
            switch (m_ctrl.Status)
            {
                case System.ServiceProcess.ServiceControllerStatus.StartPending:
                case System.ServiceProcess.ServiceControllerStatus.Running:
                case System.ServiceProcess.ServiceControllerStatus.ContinuePending:
                    m_initialstatus = ServiceControllerStatus.Running;
                    break;
                case System.ServiceProcess.ServiceControllerStatus.Stopped:
                case System.ServiceProcess.ServiceControllerStatus.StopPending:
                case System.ServiceProcess.ServiceControllerStatus.PausePending:
                case System.ServiceProcess.ServiceControllerStatus.Paused:
                    m_initialstatus = ServiceControllerStatus.Stopped;
                    break;
                default:
                    break;
            }

            // SetOperations is virtual and runs from the constructor, so a derived override
            // executes before the derived constructor body.
            SetOperations();
            HotFixOperation.WriteLine("Creating service operation. Service: '" + strServiceName + "'.");
            HotFixOperation.WriteLine("Current service state: '" + m_initialstatus + "'.");
        }

        /// <summary>
        /// Install does nothing. Commit and both rollback paths all start the service, so it is
        /// brought back whether or not the patch succeeds.
        /// </summary>
        protected virtual void SetOperations()
        {
            this.BackupOperation += this.StopService;
            this.InstallOperation += NOP;
            this.CommitOperation += this.StartService;
            this.RollbackOperation += this.StartService;
            this.RollbackBackupOperation += this.StartService;
        }

        /// <summary>
        /// The strings are parsed with Convert.ToInt32. Non-numeric text throws FormatException,
        /// and a null string gives 0. The timeout is in minutes.
        /// </summary>
        public ServiceOperation(
            LoggerFunc logFunc,
            ProgressEventFunc progEventFunc,
            string strServiceName,
            string strDelayAfterStart,
            string strTimeOutMin)
        {
            Init(logFunc, progEventFunc, strServiceName);
            m_nDelayAfterStart = Convert.ToInt32(strDelayAfterStart);
            m_nTimeOutMin = Convert.ToInt32(strTimeOutMin);
        }

        /// <summary>
        /// Leaves the timeout at its 5-minute default.
        /// </summary>
        public ServiceOperation(
            LoggerFunc logFunc,
            ProgressEventFunc progEventFunc,
            string strServiceName,
            int nDelayAfterStart)
        {
            Init(logFunc, progEventFunc, strServiceName);
            m_nDelayAfterStart = nDelayAfterStart;
        }

        /// <summary>
        /// Stop-wait budget: up to 10 sleeps of 15 seconds, 150 seconds in total. The counter is
        /// decremented on the field itself, so the budget is shared by every StopService call on
        /// this instance.
        /// </summary>
        private int m_nDelayAfterStop = 15;
        private int m_nDelayAfterStopCount = 10;
        private int m_nTimeOutMin = 5;

        /// <summary>
        /// Delay given as text; the timeout keeps its default.
        /// </summary>
        public ServiceOperation(
            LoggerFunc logFunc,
            ProgressEventFunc progEventFunc,
            string strServiceName,
            string strDelayAfterStart)
        {
            Init(logFunc, progEventFunc, strServiceName);
            m_nDelayAfterStart = Convert.ToInt32(strDelayAfterStart);
        }

        /// <summary>
        /// No delay after start, and a 5-minute timeout.
        /// </summary>
        public ServiceOperation(
            LoggerFunc logFunc,
            ProgressEventFunc progEventFunc,
            string strServiceName)
        {
            Init(logFunc, progEventFunc, strServiceName);
        }

        /// <summary>
        /// Restores the startup mode, starts the service if it was running at creation, waits for
        /// it to settle, and then optionally pauses while ticking progress.
        /// </summary>
        protected void StartService()
        {
            HotFixOperation.WriteLine("Starting '" + ServiceName + "' service...");

            if (this.status != null)
            {
                this.status(new ProgressEvent(String.Format(global::ServiceOperation.Properties.Resources.IDS_FMT_SVC_START, ServiceName).ToString()));
            }

            // Lets any transition already in progress finish first, so Start is not issued against
            // a pending service.
            bool bStatus = WaitForStableStatus();

            // A disabled service cannot be started, so the saved startup type has to be written
            // back before Start.
            EnableService();

            // A service that was stopped at creation is only re-enabled here, not started.
            if (ServiceControllerStatus.Running == m_initialstatus)
            {
                HotFixOperation.WriteLine(String.Format("Starting {0} service.", this.ServiceName).ToString());

                try
                {
                    m_ctrl.Start();
                }
                catch (InvalidOperationException ex)
                {
                    // An InvalidOperationException is accepted only when the controller reports
                    // Running; any other state rethrows it to the caller.
                    if (ServiceControllerStatus.Running != m_ctrl.Status)
                    {
                        HotFixOperation.WriteLine(ex.Message);
                        throw ex;
                    }
                    else
                    {
                        HotFixOperation.WriteLine("Service already started.");
                    }
                }
            }

            bool bStarted = false;
            try
            {
                // Waits for StartPending to reach Running. An exception here is logged and counted
                // as a failure rather than propagated.
                bStarted = WaitForStableStatus();
            }
            catch (Exception ex)
            {
                HotFixOperation.WriteLine(string.Format("Failed to start {0} service.", ServiceName).ToString());
                HotFixOperation.WriteLine(ex.ToString());

                bStarted = false;
            }

            // When the service was left stopped, WaitForStableStatus sees no pending state and
            // returns true, so this branch runs in that case too.
            if (true == bStarted)
            {
                HotFixOperation.WriteLine("Service has been started.");

                if (m_nDelayAfterStart > 0)
                {
                    // The worker ticks every 100 ms while this thread sleeps. A 30-second delay
                    // sleeps 30000 ms, which is about 300 ticks, and clearing the flag ends the
                    // loop.
                    m_waitInterval = true;
                    Thread t = new Thread(new ThreadStart(this.StepProgressBar));
                    t.Start();
                    if (this.status != null)
                        this.status(new ProgressEvent(String.Format(global::ServiceOperation.Properties.Resources.IDS_FMT_SERVICE_WAIT, ServiceName).ToString()));
                    System.Threading.Thread.Sleep(m_nDelayAfterStart * 1000);
                    m_waitInterval = false;
                }
            }
            else
            {
                // A failed start is reported as an error notification at 0 of 100 and does not
                // throw.
                string strError = String.Format(global::ServiceOperation.Properties.Resources.IDS_ERR_SVC_CANNOT_START, ServiceName);
                HotFixOperation.WriteLine(strError);
                if (this.status != null)
                    this.status(new ProgressEvent(0, 100, strError, (ProgressEvent.ProgressEventFlags)(ProgressEvent.ProgressEventFlags.PF_ERROR_NOTIFY)));
            }
        }

        /// <summary>
        /// Registry Start values share their numbering with SCM start types, for example 2 for
        /// automatic and 4 for disabled, so the saved value passes straight to ChangeServiceConfig.
        /// </summary>
        protected void EnableService()
        {
            HotFixOperation.WriteLine(String.Format("Enabling {0} service...", this.ServiceName));
            VmServiceHelper.ChangeStartupMode(m_ctrl, Convert.ToUInt32(m_OldValue.ToString()));
            HotFixOperation.WriteLine("Service has been enabled.");
        }

        /// <summary>
        /// Records and replaces the startup type with Disabled, then stops the service, escalating
        /// to a native kill if the stop does not settle.
        /// </summary>
        protected void StopService()
        {
            HotFixOperation.WriteLine("Stopping '" + ServiceName + "' service...");
            if (this.status != null)
            {

                this.status(new ProgressEvent(String.Format(global::ServiceOperation.Properties.Resources.IDS_FMT_SVC_STOP, ServiceName).ToString()));
            }

            // Settles any pending transition before the configuration is touched.
            bool bStatus = WaitForStableStatus();
            // Opened writable under HKLM; only the Start value is read from it.
            RegistryKey rk = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\" + ServiceName, true);

            m_OldValue = rk.GetValue("Start");
            // A missing Start value is treated as Automatic (2), so EnableService restores
            // automatic start.
            if (m_OldValue == null)
            {
                m_OldValue = (int)ServiceStartMode.Automatic;
            }

            // While disabled the service cannot be started, so it stays down until EnableService
            // runs.
            VmServiceHelper.ChangeStartupMode(m_ctrl, Convert.ToUInt32(ServiceStartMode.Disabled));
            HotFixOperation.WriteLine("Service has been disabled.");
            // This Status comes from the Refresh inside the preceding WaitForStableStatus. Stopped
            // and Paused services skip the whole stop sequence.
            if (ServiceControllerStatus.Stopped != m_ctrl.Status
            && ServiceControllerStatus.Paused != m_ctrl.Status)
            {
                int nPID = 0;
                // An 8-byte pointer means a 64-bit process.
                if (8 == IntPtr.Size) // 64bit
                {
                    nPID = GetServicePID64(m_strServiceName);
                }
                else //IntPtr.Size == 4
                {
                    nPID = GetServicePID(m_strServiceName);
                }

                HotFixOperation.WriteLine("Service PID:" + nPID + ".");

                // try to get name of the process that is holding the service
                string strProcess = string.Empty;
                // The name is kept so the later wait can confirm that the PID still belongs to the
                // same process. ArgumentException means no such process exists; it is logged and
                // the name stays empty.
                try
                {
                    using (Process process = Process.GetProcessById(nPID))
                    {
                        strProcess = process.ProcessName;
                        HotFixOperation.WriteLine("Service process name:" + strProcess + ".");
                    }
                }
                catch (ArgumentException ex)
                {
                    HotFixOperation.WriteLine(String.Format("Failed to get process {0}.", nPID));

                    if (ex.InnerException != null)
                        HotFixOperation.WriteLine(ex.InnerException.Message);
                    else
                        HotFixOperation.WriteLine(ex.Message);
                }

                {
                    // Stop services
                    bool bStartStop = false;

                    // Up to six Stop attempts. An InvalidOperationException retries immediately,
                    // and the first success sets bStartStop and breaks out.
                    for (int i = 0; i < 6; i++)
                    {
                        HotFixOperation.WriteLine(String.Format("Stoping {0} service...", this.ServiceName).ToString());
                        try
                        {
                            m_ctrl.Stop();

                            bStartStop = true;
                        }
                        catch (InvalidOperationException ex)
                        {
                            HotFixOperation.WriteLine(ex.Message);

                            continue;
                        }

                        break;
                    }

                    try
                    {
                        // Waits only when the PID is positive and the live process with that id
                        // has the same name, compared case-insensitively.
                        if (nPID > 0)
                        {
                            using (Process process = Process.GetProcessById(nPID))
                            {
                                // finding pid and check that it still exists
                                if (!process.HasExited
                                && String.Compare(strProcess, process.ProcessName, true) == 0)
                                {
                                    HotFixOperation.WriteLine("Service process '" + strProcess + "' does not exited.");
                                    // HasExited is checked before each sleep, so a process that
                                    // exits early ends the wait at the next check.
                                    while (m_nDelayAfterStopCount > 0)
                                    {
                                        m_nDelayAfterStopCount--;
                                        if (process.HasExited)
                                            break;
                                        HotFixOperation.WriteLine("Waiting " + m_nDelayAfterStop + " seconds...");
                                        System.Threading.Thread.Sleep(m_nDelayAfterStop * 1000);
                                    }
                                }
                            }
                        }
                    }
                    catch (ArgumentException ex)
                    {
                        HotFixOperation.WriteLine(String.Format("Failed to get process {0}.", nPID));

                        if (ex.InnerException != null)
                            HotFixOperation.WriteLine(ex.InnerException.Message);
                        else
                            HotFixOperation.WriteLine(ex.Message);
                    }

                    {
                        bool bWaitStauts = false;
                        try
                        {
                            // Waits for StopPending to reach Stopped, up to the timeout. An
                            // exception counts as not settled.
                            bWaitStauts = WaitForStableStatus();
                        }
                        catch (Exception ex)
                        {
                            HotFixOperation.WriteLine("Failed to wait for service stable status.");
                            HotFixOperation.WriteLine(ex.ToString());

                            bWaitStauts = false;
                        }

                        // Falls back to the native kill when no Stop call succeeded or the state
                        // did not settle. A nonzero return is thrown with its code.
                        if (false == bStartStop || false == bWaitStauts)
                        {
                            HotFixOperation.WriteLine(String.Format("Failed to stop {0} service.", ServiceName).ToString());

                            uint uRet = 0;

                            if (8 == IntPtr.Size) // 64bit
                            {
                                uRet = KillService64(ServiceName);
                            }
                            else
                            {
                                uRet = KillService(ServiceName);
                            }

                            if (uRet != 0)
                            {
                                throw new Exception(String.Format(global::ServiceOperation.Properties.Resources.IDS_ERR_TERMINATE_FMT, uRet).ToString());
                            }
                        }
                    }
                }
            }

            // Final settle so the next phase sees a stable state.
            WaitForStableStatus();
        }

        /// <summary>
        /// Waiting service stable status to avoid "an error has occurred while attempting to control the"
        /// </summary>
        private bool WaitForStableStatus()
        {
            // True when nothing is pending, or when the awaited state was reached.
            bool bStatus = true;
            bool bLoop = true;

            m_ctrl.Refresh();

            // Maps each pending state to the state it is heading for, for example StopPending to
            // Stopped.
            System.ServiceProcess.ServiceControllerStatus waitForState = System.ServiceProcess.ServiceControllerStatus.Running;
            switch (m_ctrl.Status)
            {
                case System.ServiceProcess.ServiceControllerStatus.StartPending:
                case System.ServiceProcess.ServiceControllerStatus.ContinuePending:
                    // A STARTED state, waiting for the service to complete startup.
                    waitForState = System.ServiceProcess.ServiceControllerStatus.Running;
                    break;
                case System.ServiceProcess.ServiceControllerStatus.PausePending:
                    // A STARTED state, waiting for the service to pause.
                    waitForState = System.ServiceProcess.ServiceControllerStatus.Paused;
                    break;
                case System.ServiceProcess.ServiceControllerStatus.StopPending:
                    // A STOPPED state, waiting for the service to complete stopping.
                    waitForState = System.ServiceProcess.ServiceControllerStatus.Stopped;
                    break;
                // Running, Stopped and Paused are already stable: no wait, and the result is true.
                default:
                    bLoop = false;
                    break;
            }

            if (bLoop)
            {
                try
                {
                    // A timeout is only logged; success is decided by re-reading the status below.
                    m_ctrl.WaitForStatus(waitForState, GetWaitTime());
                }
                catch (System.ServiceProcess.TimeoutException ex)
                {
                    HotFixOperation.WriteLine("Failed to wait for service stable status.");
                    HotFixOperation.WriteLine(ex.ToString());
                }

                m_ctrl.Refresh();

                if (m_ctrl.Status != waitForState)
                    bStatus = false;
            }

            return bStatus;
        }

        /// <summary>
        /// Runs on its own thread. Without a status callback it returns at once.
        /// </summary>
        private void StepProgressBar()
        {
            if (this.status != null)
            {
                while (m_waitInterval)
                {
                    System.Threading.Thread.Sleep(100);
                    this.status(new ProgressEvent(true));
                }
            }
        }

        /// <summary>
        /// Derived classes may override this. The default is m_nTimeOutMin minutes, so 5 gives
        /// 00:05:00.
        /// </summary>
        protected virtual TimeSpan GetWaitTime()
        {
            return new TimeSpan(0, m_nTimeOutMin, 0);
        }

        /// <summary>
        /// Refreshes first so the answer reflects the SCM and not the controller's cached status.
        /// </summary>
        protected bool IsServiceStopped()
        {
            m_ctrl.Refresh();
            return ServiceControllerStatus.Stopped == m_ctrl.Status;
        }

        /// <summary>
        /// Refreshes first so the answer reflects the SCM and not the controller's cached status.
        /// </summary>
        protected bool IsServiceRunned()
        {
            m_ctrl.Refresh();
            return ServiceControllerStatus.Running == m_ctrl.Status;
        }
        #region HotFixUtility Member

        /// <summary>
        /// Reports the service name as the name of the object this operation acts on.
        /// </summary>
        public override string GetObjectName()
        {
            return ServiceName;
        }

        #endregion
    }

    /// <summary>
    /// General handle for the patterns - unsafe, safe and critical (Reliability!)
    /// 
    /// Windows handles...
    ///  value of zero or -1 indicates that hndl is an invalid handle,
    /// we need to define these two states in the SafeHandle or \
    /// SafeHandleMinusOneIsInvalid class
    /// 
    ///  we need to derive special handle classes to implement
    /// appropriate  ReleaseHandle method.
    /// </summary>
    public class VmServiceHandle : System.Runtime.InteropServices.SafeHandle
    {
        #region API functions, safe handles are a preferred way

        /// <summary>
        /// Releases SCM and service handles; ReleaseHandle is its only caller.
        /// </summary>
        [DllImport("advapi32.dll")]
        static extern bool CloseServiceHandle(
             IntPtr hSCObject);
        #endregion

        #region Constructors
        /// <summary>
        /// SafeHandle type class, consider it as a pure Windows SCM handle wrapper class
        /// So, hServiceHandle is really a service handle,  abd thus may be:
        /// SC_HANDLE, SERVICE_STATUS_HANDLE ... 
        /// </summary>
        public VmServiceHandle()
            : base(IntPtr.Zero, true)
        { }


        /// <summary>
        /// Takes ownership of the raw handle and closes it on release, because ownsHandle is true.
        /// </summary>
        public VmServiceHandle(IntPtr hServiceHandle)
            : base(IntPtr.Zero, true)
        {
            this.SetHandle(hServiceHandle);
        }

        /// <summary>
        /// Moves ownership: ext is marked invalid so that only this instance closes the handle.
        /// </summary>
        public VmServiceHandle(VmServiceHandle ext)
            : base(IntPtr.Zero, true)
        {
            this.SetHandle(ext.DangerousGetHandle());
            ext.SetHandleAsInvalid();
        }
        #endregion

        #region public
        /// <summary>
        /// Only zero counts as invalid, matching the NULL that the SCM open functions return on
        /// failure.
        /// </summary>
        public override bool IsInvalid
        {
            get { return IntPtr.Zero == handle; }
        }

        #endregion

        #region Private/helpers


        /// <summary>
        /// Closes only a handle that is open and valid, and returns CloseServiceHandle's result.
        /// </summary>
        protected override bool ReleaseHandle()
        {
            bool bRet = false;

            if (false == IsClosed && false == IsInvalid)
            {
                bRet = CloseServiceHandle(handle);
                if (bRet)
                    SetHandleAsInvalid();
            }
            return bRet;
        }

        #endregion
    }

    /// <summary>
    /// Static helper that changes a service's start type through the SCM, wrapping results in
    /// VmServiceHandle.
    /// </summary>
    public class VmServiceHelper
    {
        #region P/Invoke wrappers for API functions 

        /// <summary>
        /// Passed for any numeric setting that should keep its current value.
        /// </summary>
        private const uint SERVICE_NO_CHANGE = 0xffffffff;
        private const uint SERVICE_QUERY_CONFIG = 0x00000001;
        private const uint SERVICE_CHANGE_CONFIG = 0x00000002;
        /// <summary>
        /// Full access to the SCM database; SERVICE_QUERY_CONFIG and SERVICE_CHANGE_CONFIG below
        /// are the rights requested on the service itself.
        /// </summary>
        private const uint SC_MANAGER_ALL_ACCESS = 0x000F003F;

        #region External Methods

        /// <summary>
        /// Null string arguments leave the matching settings unchanged.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ChangeServiceConfig(
            VmServiceHandle hService,
            uint dwServiceType,
            uint dwStartType,
            uint dwErrorControl,
           [MarshalAs(UnmanagedType.LPWStr)] string lpBinaryPathName,
           [MarshalAs(UnmanagedType.LPWStr)] string lpLoadOrderGroup,
            IntPtr lpdwTagId,
           [MarshalAs(UnmanagedType.LPWStr)] string lpDependencies,
           [MarshalAs(UnmanagedType.LPWStr)] string lpServiceStartName,
           [MarshalAs(UnmanagedType.LPWStr)] string lpPassword,
           [MarshalAs(UnmanagedType.LPWStr)] string lpDisplayName
       );

        /// <summary>
        /// The returned handle is marshalled straight into a VmServiceHandle, which owns it.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern VmServiceHandle OpenService(VmServiceHandle hSCManager,
            [MarshalAs(UnmanagedType.LPWStr)] string lpServiceName,
            uint dwDesiredAccess);

        /// <summary>
        /// The explicit OpenSCManagerW entry point with ExactSpelling selects the Unicode export.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "OpenSCManagerW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        static extern VmServiceHandle OpenSCManager(string lpMachineName, string lpDatabaseName, uint dwAccess);

        #endregion

        /// <summary>
        /// Opens the SCM on the local machine, opens the service by its controller's name, and
        /// changes the start type. Each failure throws a Win32Exception built from the last Win32
        /// error.
        /// </summary>
        public static void ChangeStartupMode(System.ServiceProcess.ServiceController svc, uint dwStartupMode)
        {
            VmServiceHandle hSCM = OpenSCManager(null, null, SC_MANAGER_ALL_ACCESS);
            if (hSCM.IsInvalid)
            {
                int lastError = Marshal.GetLastWin32Error();
                throw new Win32Exception(lastError);
            }

            VmServiceHandle hService = OpenService(hSCM, svc.ServiceName, SERVICE_QUERY_CONFIG | SERVICE_CHANGE_CONFIG);
            if (hService.IsInvalid)
            {
                int lastError = Marshal.GetLastWin32Error();
                throw new Win32Exception(lastError);
            }

            // Only dwStartType carries a value. Service type and error control pass
            // SERVICE_NO_CHANGE, and every string is null.
            bool bChangeSuccess = ChangeServiceConfig(
                hService,
                SERVICE_NO_CHANGE,
                dwStartupMode,
                SERVICE_NO_CHANGE,
                null, null, IntPtr.Zero, null, null, null, null);
            if (!bChangeSuccess)
            {
                int lastError = Marshal.GetLastWin32Error();
                throw new Win32Exception(lastError);
            }
        }
        #endregion
    }
}
