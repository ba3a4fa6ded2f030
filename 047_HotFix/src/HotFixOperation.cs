/*
 * Wraps one hot-fix step as optional delegates for backup, install, commit, rollback and backup
 * restore, and uses two flags so each later phase runs its delegate only after the earlier phase
 * completed. The expected order is Backup, then Install, then Commit or Rollback. Install sets
 * m_bExecuted and Commit clears it. Backup sets m_bBackedup and a successful RollbackBackup clears
 * it. Phases report to the status callback with ProgressEvent objects and log through the shared
 * static WriteLine, while HFUtil classifies the running Windows release from its version numbers
 * plus the product type returned by GetVersionEx.
 */
using System;
using System.Windows.Forms;

namespace HotFix
{
    public delegate void OperatonFunction();
    public delegate void ProgressEventFunc(ProgressEvent evt);
    public delegate string GetFileToCheckFunction();
    public delegate void LoggerFunc(string str);

    public class HotFixOperation : IDisposable
    {
        /// <summary>
        /// Each phase delegate is optional; when one is null its phase does nothing apart from the
        /// status report or log line.
        /// </summary>
        public OperatonFunction BackupOperation;
        public OperatonFunction InstallOperation;
        public OperatonFunction CommitOperation;
        public OperatonFunction RollbackOperation;
        public OperatonFunction RollbackBackupOperation;
        /// <summary>
        /// Supplies the path of a file to check; HasFileToCheckLock only tests it for null and
        /// GetFileToCheck calls it.
        /// </summary>
        public GetFileToCheckFunction GetFileToCheckOp;
        /// <summary>
        /// Backup, Install and Commit send it a step-forward event every time, and Rollback sends a
        /// step-back event only when both flags are set; when it is null each of these logs a line
        /// instead.
        /// </summary>
        public ProgressEventFunc status;
        /// <summary>
        /// Static, so it is shared by every instance; invoking it while null throws
        /// NullReferenceException, so it must be assigned before any phase that logs.
        /// </summary>
        public static LoggerFunc WriteLine;

        /// <summary>
        /// Set only after InstallOperation returns and cleared only after CommitOperation returns;
        /// Rollback and Commit call their delegates only while it is true.
        /// </summary>
        public bool m_bExecuted;
        /// <summary>
        /// Set only after BackupOperation returns and cleared only when RollbackBackupOperation
        /// returns without throwing; RollbackBackup does nothing while it is false.
        /// </summary>
        public bool m_bBackedup;

        public HotFixOperation()
        {
            m_bExecuted = false;
            m_bBackedup = false;
        }
        ~HotFixOperation()
        {
            Dispose();
            status = null;
            BackupOperation = null;
            InstallOperation = null;
            CommitOperation = null;
            RollbackOperation = null;
            RollbackBackupOperation = null;

            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Reports only whether a file-check delegate is assigned, without calling it.
        /// </summary>
        public bool HasFileToCheckLock()
        {
            bool bRet = false;
            if (GetFileToCheckOp != null)
            {
                bRet = true;
            }
            return bRet;
        }
        public void NOP()
        {
        }
        public void Dispose()
        {
        }
        public void Backup()
        {
            if (status != null)
                status(new ProgressEvent(true));
            else
                WriteLine("HotFixOperation.Backup: status is null.");

            // The flag is set after the delegate returns, so an exception from BackupOperation
            // leaves m_bBackedup false and RollbackBackup will later skip the restore.
            if (BackupOperation != null)
            {
                WriteLine("Performing backup operation...");
                BackupOperation();
                m_bBackedup = true;
            }
        }
        /// <summary>
        /// Yields the empty string when no file-check delegate is assigned.
        /// </summary>
        public string GetFileToCheck()
        {
            string strRet = "";
            if (GetFileToCheckOp != null)
            {
                strRet = GetFileToCheckOp();
            }
            return strRet;
        }
        public void Install()
        {
            if (status != null)
                status(new ProgressEvent(true));
            else
                WriteLine("HotFixOperation.Install: status is null.");

            // If InstallOperation throws, m_bExecuted stays false, so Rollback will not call
            // RollbackOperation for that attempt but can still restore the backup.
            if (InstallOperation != null)
            {
                WriteLine("Performing install operation...");
                InstallOperation();

                m_bExecuted = true;
            }
        }

        public void Rollback()
        {
            if (status != null)
            {
                // The step-back event is sent only when a backup was taken and an install
                // completed.
                if (m_bBackedup && m_bExecuted)
                    status(new ProgressEvent(false));
            }
            else
                WriteLine("HotFixOperation.Rollback: status is null.");

            // With no RollbackOperation assigned, this method never reaches RollbackBackup even if
            // a backup exists; RollbackBackup is public and can be called directly.
            if (RollbackOperation != null)
            {
                if (m_bExecuted)
                {
                    WriteLine("Performing rollback...");
                    // Errors from the rollback delegate are logged and swallowed so that the
                    // backup restore below still runs.
                    try
                    {
                        RollbackOperation();
                    }
                    catch (System.Exception e)
                    {
                        WriteLine("Ignoring error while rollback. Info: " + e.ToString());
                    }
                }

                // Runs whether or not the install was undone: if BackupOperation succeeded but
                // InstallOperation threw, m_bExecuted is false, RollbackOperation is skipped, and
                // the backup is still restored here.
                RollbackBackup();
            }
        }
        public void RollbackBackup()
        {
            if (m_bBackedup && RollbackBackupOperation != null)
            {
                WriteLine("Performing rollback backup...");
                try
                {
                    RollbackBackupOperation();
                    // Reached only when the restore delegate returns normally, so a restore that
                    // throws leaves m_bBackedup true and a later call tries the restore again.
                    UnSetBackup();
                }
                catch (System.Exception e)
                {
                    WriteLine("Ignoring error while rollback backup. Info: " + e.ToString());
                }
            }
        }
        private void UnSetBackup()
        {
            m_bBackedup = false;
        }
        public void Commit()
        {
            if (status != null)
                status(new ProgressEvent(true));
            else
                WriteLine("HotFixOperation.Commit: status is null.");

            // Commit needs a completed install; because m_bExecuted is then cleared, a later
            // Rollback skips both RollbackOperation and the step-back event but can still restore
            // the backup.
            if (CommitOperation != null && m_bExecuted)
            {
                WriteLine("Performing commit...");
                CommitOperation();

                m_bExecuted = false;
            }
        }

        /// <summary>
        /// The base implementation returns the empty string; derived classes can override it.
        /// </summary>
        public virtual string GetObjectName()
        {
            return "";
        }
    }

    public static class HFUtil
    {
        /// <summary>
        /// GetVersionEx fills the struct in place and needs dwOSVersionInfoSize set to the struct
        /// size before the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);

        /// <summary>
        /// Sequential layout with a 128-character inline szCSDVersion matches the Win32
        /// OSVERSIONINFOEX layout, so Marshal.SizeOf yields the size that GetVersionEx expects.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        private struct OSVERSIONINFOEX
        {
            public System.Int32 dwOSVersionInfoSize;
            public System.Int32 dwMajorVersion;
            public System.Int32 dwMinorVersion;
            public System.Int32 dwBuildNumber;
            public System.Int32 dwPlatformId;
            [System.Runtime.InteropServices.MarshalAs(
             System.Runtime.InteropServices.UnmanagedType.ByValTStr,
             SizeConst = 128)]
            public string szCSDVersion;
            public System.Int16 wServicePackMajor;
            public System.Int16 wServicePackMinor;
            public System.Int16 wSuiteMask;
            public System.Byte wProductType;
            public System.Byte wReserved;
        }


        /// <summary>
        /// Returns wProductType widened to Int32, or -1 when GetVersionEx returns false or when
        /// kernel32 or the entry point cannot be found.
        /// </summary>
        public static System.Int32 GetProductType()
        {
            System.Int32 productType = -1;
            OSVERSIONINFOEX osVersionInfo = new OSVERSIONINFOEX();

            // Get the OS version information.
            osVersionInfo.dwOSVersionInfoSize
            = System.Runtime.InteropServices.Marshal.SizeOf(
            typeof(OSVERSIONINFOEX));

            // Retrieve the OS version.
            try
            {
                // DllNotFoundException and EntryPointNotFoundException are caught below and leave
                // productType at -1, which GetOSVersion treats as a desktop system.
                if (GetVersionEx(ref osVersionInfo))
                {
                    productType = osVersionInfo.wProductType;
                }
            }
            catch (System.EntryPointNotFoundException)
            {
            }
            catch (System.DllNotFoundException)
            {
            }

            return productType;
        } // End Function

        public enum OSVersion
        {
            WinXP = 0,     //nVersionMajor == 5 && nVersionMinor == 1
            Win2003 = 1,   //nVersionMajor == 5 && nVersionMinor == 2
            Win2008 = 2,   //nVersionMajor == 6 && nVersionMinor == 0 server
            WinVista = 3,  //nVersionMajor == 6 && nVersionMinor == 0 dektop
            Win2008R2 = 4, //nVersionMajor == 6 && nVersionMinor == 1 server
            Win7 = 5,   //nVersionMajor == 6 && nVersionMinor == 1 desktop
            Win8 = 6,      //nVersionMajor == 6 && nVersionMinor == 2 desktop
            Win2012 = 7,   //nVersionMajor == 6 && nVersionMinor == 2 server
            Win81 = 8,      //nVersionMajor == 6 && nVersionMinor == 3 desktop
            Win2012r2 = 9,      //nVersionMajor == 6 && nVersionMinor == 3 server
            Greater = 10,
            /// <summary>
            /// Alias with the same value 10 as Greater.
            /// </summary>
            alternative = Greater
        };

        /// <summary>
        /// The values 3 (server) and 2 (domain controller) from GetProductType pick the server release
        /// of each major/minor pair; any other value, including -1, picks the desktop one.
        /// </summary>
        public static OSVersion GetOSVersion()
        {
            // Major versions below 5, and 5 or 6 with a minor not tested below, all
            // return this default.
            OSVersion osver = OSVersion.WinXP;

            System.Int32 productType = GetProductType();
            // For example, a product type of 3 on version 6.1 gives Win2008R2, while 1 gives Win7.
            bool server = 3 == productType || 2 == productType;

            // Major and minor come from Environment.OSVersion; GetVersionEx contributes only the
            // server flag.
            if (5 == System.Environment.OSVersion.Version.Major)
            {
                if (System.Environment.OSVersion.Version.Minor == 1)
                {
                    osver = OSVersion.WinXP;
                }
                else if (System.Environment.OSVersion.Version.Minor == 2)
                {
                    if (server)
                    {
                        osver = OSVersion.Win2003;
                    }
                    else
                    {
                        osver = OSVersion.WinXP;
                    }
                }
            }
            else if (6 == System.Environment.OSVersion.Version.Major)
            {
                if (System.Environment.OSVersion.Version.Minor == 0)
                {
                    if (server)
                    {
                        osver = OSVersion.Win2008;
                    }
                    else
                    {
                        osver = OSVersion.WinVista;
                    }
                }
                else if (System.Environment.OSVersion.Version.Minor == 1)
                {
                    if (server)
                    {
                        osver = OSVersion.Win2008R2;
                    }
                    else
                    {
                        osver = OSVersion.Win7;
                    }
                }
                else if (System.Environment.OSVersion.Version.Minor == 2)
                {
                    if (server)
                    {
                        osver = OSVersion.Win2012;
                    }
                    else
                    {
                        osver = OSVersion.Win8;
                    }
                }
                else if (System.Environment.OSVersion.Version.Minor == 3)
                {
                    if (server)
                    {
                        osver = OSVersion.Win2012r2;
                    }
                    else
                    {
                        osver = OSVersion.Win81;
                    }
                }
                else if (System.Environment.OSVersion.Version.Minor > 3)
                {
                    // Any 6.x release with a minor number above 3 is reported as Greater, whatever
                    // the server flag is.
                    osver = OSVersion.Greater;
                }
            }
            else if (7 <= System.Environment.OSVersion.Version.Major)
            {
                // Major version 7 or above is Greater regardless of the server flag.
                osver = OSVersion.Greater;
            }

            return osver;
        }// get OSVersion
    }

    /// <summary>
    /// Message passed to the status callback; which fields carry meaning depends on the constructor
    /// used and the flag it sets.
    /// </summary>
    public class ProgressEvent
    {
        /// <summary>
        /// Values can be combined as bits; SHOW_MESSAGE_BOX is pefMB | pefMBCustom, 0x80 | 0x400 =
        /// 0x480, and most other upper-case names alias single bits.
        /// </summary>
        [Flags]
        public enum ProgressEventFlags : System.Int32
        {
            pefValue = 0x00001,
            pefMaxValue = 0x00002,
            pefText = 0x00004,
            pefIncreaseValue = 0x00008,
            pefDecreaseValue = 0x00010,
            pefNext = 0x00020,
            pefExit = 0x00040,
            pefMB = 0x00080,
            pefStep = 0x00100,
            pefRebootRequired = 0x00200,
            pefMBCustom = 0x00400,
            PERFORMSTEP = pefValue,
            STEPVALUE = pefMaxValue,
            MODIFY = pefText,
            STEPFORWARD = pefIncreaseValue,
            STEPBACKWARD = pefDecreaseValue,
            GO_NEXT = pefNext,
            MESSAGE_ERROR = pefExit,
            SHOW_MESSAGE_BOX = pefMB | pefMBCustom,
            Message = SHOW_MESSAGE_BOX,
            MAXIMUM = pefStep,
            REBOOT = pefRebootRequired,
            Reboot = pefRebootRequired,
            ProgressEvent_RequireReboot = pefRebootRequired,
            INTERNAL_ERROR = 0x00800,
            Cancel = INTERNAL_ERROR,
            PF_ERROR_NOTIFY = 0x01000
        };
        private int m_nProgressValue;
        /// <summary>
        /// Every constructor except the four-argument one keeps this default of 100.
        /// </summary>
        private int m_nProgressMaxValue = 100;
        private string m_strProgressText = "";
        private int m_nStep;
        private System.Windows.Forms.MessageBoxButtons mbCustomButtons;
        private System.Windows.Forms.MessageBoxIcon mbCustomIcon;
        /// <summary>
        /// No constructor sets it; it can only be set through ReturnValue after construction.
        /// </summary>
        private object m_objReturnValue;
        private ProgressEventFlags m_flags;

        public int ProgressValue { get { return m_nProgressValue; } }
        public int ProgressMaxValue { get { return m_nProgressMaxValue; } }
        public string ProgressText { get { return m_strProgressText; } }
        public int Step { get { return m_nStep; } }
        public MessageBoxButtons MBCustomButtons
        {
            get
            {
                return mbCustomButtons;
            }
            set
            {
                mbCustomButtons = value;
            }
        }
        public MessageBoxIcon MBCustomIcon
        {
            get
            {
                return mbCustomIcon;
            }
            set
            {
                mbCustomIcon = value;
            }
        }

        public object ReturnValue
        {
            get
            {
                return m_objReturnValue;
            }
            set
            {
                m_objReturnValue = value;
            }
        }
        public ProgressEventFlags Flags { get { return m_flags; } }

        public ProgressEvent(int nProgressValue, int nProgressMaxValue,
                                 string strProgressText, ProgressEventFlags flags)
        {
            m_nProgressValue = nProgressValue;
            m_nProgressMaxValue = nProgressMaxValue;
            m_strProgressText = strProgressText;
            m_flags = flags;
            // The other constructors leave these fields at their default enum values, which are
            // also OK and None.
            MBCustomButtons = MessageBoxButtons.OK;
            MBCustomIcon = MessageBoxIcon.None;
        }

        /// <summary>
        /// Produces tab-separated flags, value, text and maximum; for new ProgressEvent(5) the part
        /// after the flag names is "5", an empty text and "100".
        /// </summary>
        public override string ToString()
        {
            return Flags.ToString() + "\t" + ProgressValue.ToString() +
                "\t" + ProgressText.ToString() +
                "\t" + ProgressMaxValue.ToString();
        }

        public ProgressEvent(int nProgressValue)
        {
            m_nProgressValue = nProgressValue;
            m_flags = ProgressEventFlags.pefValue;
        }
        public ProgressEvent(string strProgressText)
        {
            m_strProgressText = strProgressText;
            m_flags = ProgressEventFlags.pefText;
        }
        /// <summary>
        /// HotFixOperation uses true for the step forward sent by Backup, Install and Commit and
        /// false for the step back sent by Rollback.
        /// </summary>
        public ProgressEvent(bool bIncrease)
        {
            if (bIncrease)
                m_flags = ProgressEventFlags.pefIncreaseValue;
            else
                m_flags = ProgressEventFlags.pefDecreaseValue;
        }
        /// <summary>
        /// With no arguments the event carries only pefNext.
        /// </summary>
        public ProgressEvent()
        {
            m_flags = ProgressEventFlags.pefNext;
        }
        public ProgressEvent(ProgressEventFlags flags)
        {
            m_flags = flags;
        }
    }
}
