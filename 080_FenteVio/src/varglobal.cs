/*
 * Keeps process-wide mutable state as static members of one class. This covers command-line
 * results, progress and error counters, paths and IDs gathered during a run, INI file handles, WMI
 * connection objects and a PowerShell runspace. A second class is a plain data holder with one
 * member per virtual system setting. Apart from the path and collection initializers nothing here
 * computes; other code reads and writes the values directly, and the whole process shares one copy
 * of each. Arrays, INI handles and most strings stay null until some caller assigns them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Reflection;
using FenteVio.IniFiles;

namespace FenteVio
{
    /// <summary>
    /// Every member is static, so the class acts as one shared store rather than as an object with
    /// its own state.
    /// </summary>
    public class varglobal
    {
        /// <summary>
        /// Private, so other types cannot create instances; ErrorCounter is an int and already
        /// reads 0 before any assignment.
        /// </summary>
        private varglobal()
        {
            ErrorCounter = 0;
        }

        // Id default del vm in caso di problemi
        public static string VSSid
        {
            get;
            set;
        }

        // Tipo di copia!!!
        public static string VSSidTYPE
        {
            get;
            set;
        }
        // se va bene esiste. Proseguire con una FULL normale che verra salvata con VHD_Fixed.vhd e non piu differentials
        public static bool incompfound
        {
            get;
            set;
        }
        public static bool completedFLAG
        {
            get;
            set;
        }

        /// <summary>
        /// Null until a caller allocates it; no length is kept alongside it here.
        /// </summary>
        public static double[] percent;

        // Command line elements 
        public static string destpath
        {
            get;
            set;
        }

        // id of the incomplete machine
        public static string[] incompID;
        public static int incompNum
        {
            get;
            set;
        }
        public static int counter
        {
            get;
            set;
        }

        // id of temporary vm not completed to restore
        public static string currInCopy
        {
            get;
            set;
        }
        /// <summary>
        /// Starts null until assigned.
        /// </summary>
        public static string[] toexport;
        public static string LogMessage
        {
            get;
            set;
        }
        /// <summary>
        /// Starts null until assigned.
        /// </summary>
        public static string[] failerror;

        public static int TestNum
        {
            get;
            set;
        }

        public static string CopyJobState
        {
            get;
            set;
        }
        /// <summary>
        /// A plain field rather than a property, defaulting to false.
        /// </summary>
        public static bool abortcalled;
        public static bool IfErr
        {
            get;
            set;
        }
        public static int NofVssToDel
        {
            get;
            set;
        }

        //SNAPSHOT STATUS INI FILE
        public static string[] exportstatusarray;
        public static string[] exportstatus;
        public static bool statusflag
        {
            get;
            set;
        }

        /// <summary>
        /// Plain int field, 0 until set.
        /// </summary>
        public static int IndexDim;

        public static bool ErrTestFlag
        {
            get;
            set;
        }

        // Error counter
        public static int ErrorCounter
        {
            get;
            set;
        }

        //monitor data
        public static int ProcessedFiles
        {
            get;
            set;
        }

        public static long ProcessedSize
        {
            get;
            set;
        }

        public static long CurrentVmProcessedSize
        {
            get;
            set;
        }

        public static string VmachPath
        {
            get;
            set;
        }

        public static string ImportName
        {
            get;
            set;
        }

        public static string ImportPath
        {
            get;
            set;
        }

        /// <summary>
        /// The collections below are created by their initializers when the type is first used, so
        /// callers can add to them without a null check. Being static, their contents persist
        /// between calls until something clears them.
        /// </summary>
        public static List<string> ProcessedFilesList = new List<string>();
        public static List<string> VOL_LIST = new List<string>();
        /// <summary>
        /// Keys are unique: Add with an existing key throws, while assignment through the indexer
        /// replaces the value.
        /// </summary>
        public static Dictionary<string, string> CSV_VOL_LIST = new Dictionary<string, string>();
        /// <summary>
        /// Resolved once, at type initialization, to the all-users Documents folder path that
        /// Windows reports.
        /// </summary>
        public static string defaultPublicDocumentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
        public static List<string> mklinkPathList = new List<string>();
        public static List<string> VMachinesPath = new List<string>();

        /// <summary>
        /// vmVhdFiles, vmVhdRctIds and vmConfigFiles stay null until assigned, while the matching
        /// _vssPaths lists below start empty.
        /// </summary>
        public static string[] vmVhdFiles;
        public static string[] vmVhdRctIds;
        public static string[] vmConfigFiles;
        public static List<string> vmVhd_vssPaths = new List<string>();
        public static List<string> vmConfig_vssPaths = new List<string>();

        public static string[] VSSPathName;
        /// <summary>
        /// Starts empty; as with CSV_VOL_LIST, each key maps to one string value.
        /// </summary>
        public static Dictionary<string, string> VolumeVss = new Dictionary<string, string>();

        /// <summary>
        /// GUIDarray starts null while VSSIDarray starts as an empty list, so the two need
        /// different empty checks.
        /// </summary>
        public static string[] GUIDarray;
        public static List<string> VSSIDarray = new List<string>();

        /// <summary>
        /// VssToDel and VssPathToDel are independent arrays, and NofVssToDel is a separate count
        /// that is not derived from either.
        /// </summary>
        public static string[] VssToDel;
        public static string[] VssPathToDel;

        public static string status;
        /// <summary>
        /// Null until assigned; Utility.WriteIniBasicInfo writes whatever it holds into the PROGRAM
        /// and STATUS sections.
        /// </summary>
        public static string program_version;
        public static string Risultato;
        public static string ErrorID;
        public static string Error;
        public static float speedrate
        {
            get;
            set;
        }
        public static long totalsize
        {
            get;
            set;
        }
        public static long approxTime
        {
            get;
            set;
        }
        public static long elapsTime
        {
            get;
            set;
        }
        public static string filetotest
        {
            get;
            set;
        }
        public static string tempFolder
        {
            get;
            set;
        }
        public static string VMtoImport
        {
            get;
            set;
        }
        public static string VMCompareScript
        {
            get;
            set;
        }//no UNC - obsoleto

        public static string copyIxlebex
        {
            get;
            set;
        }
        /// <summary>
        /// Built once from the folder of the executing assembly, so the log sits next to the
        /// program whatever the working directory. Utility.log uses it when no Logfilename is
        /// given, and log_diskShadow takes its folder.
        /// </summary>
        public static string default_log_filename = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\HyperV_Default_Log.log";

        /// <summary>
        /// Same folder rule as the default log, with an .ini file name.
        /// </summary>
        public static string default_status_filename = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\HyperV_Default_Status.ini";

        /// <summary>
        /// Nine command names, all upper case; Contains and Equals comparisons against this array
        /// are case-sensitive.
        /// </summary>
        public static string[] accepted_command = new[] { "LIST", "BACKUP", "RESTORE", "SCAN", "VSSDEL", "SAVE", "START", "RCTBACKUP", "REPLICA" };
        /// <summary>
        /// Three names, each of which also appears in accepted_command.
        /// </summary>
        public static string[] oldCommands = new[] { "LIST", "SAVE", "START" };

        /// <summary>
        /// These INI handles, including the IniFileX ones below, start null.
        /// </summary>
        public static IniFile ini;
        public static IniFile FIni;
        public static IniFile listIni;
        public static IniFiles.IniFileX newIni;
        public static IniFiles.IniFileX newFIni;
        public static IniFiles.IniFileX newListIni;

        /// <summary>
        /// No initializer, so it is 0 until set; DefaultBufferSize below holds 1048576, the same
        /// 1024 * 1024 bytes as DiffCopyBufferSize.
        /// </summary>
        public static int BufferSize;
        public static int DiffCopyBufferSize = 1024 * 1024; //1MB
        /// <summary>
        /// Both WMI scopes and the connection options start null and the connection string empty;
        /// UseMIV2 starts false.
        /// </summary>
        public static ManagementScope manScope = null;
        public static string stringConn = "";
        public static ConnectionOptions connOpts = null;
        public static bool UseMIV2 = false;
        public static ManagementScope manScopeCim = null;

        public static bool winsrv2008standard = false;

        /// <summary>
        /// The session and flag fields down to multibar use language defaults: null strings, false
        /// booleans and 0 for the int.
        /// </summary>
        public static string statesess;
        public static string sessavail;
        public static string importstatus;
        public static bool WrongSessParam;
        public static bool Sflag;
        public static bool Pflag;
        public static bool check;
        public static bool SflagText;
        public static int multibar;

        public static bool flagfail;

        /// <summary>
        /// Starts as an empty list of ErrorWmi entries.
        /// </summary>
        public static List<ErrorWmi> ErrorList = new List<ErrorWmi>();
        public static bool backupAborted = false;
        public static bool atLeastOneError = false;
        /// <summary>
        /// Codes are held as strings, so a lookup such as Contains("24004") matches only text, and
        /// a numeric code must be converted to a string first.
        /// </summary>
        public static List<string> solvableErrors = new List<string>() { "24004", "33012", "40010" };

        /// <summary>
        /// Auto-property with no initializer, so it is null until assigned; being static, one
        /// runspace is shared by all callers.
        /// </summary>
        public static Runspace remoteRunspace { get; set; }

        /// <summary>
        /// Backup sets are off by default, and the set count below starts at 1.
        /// </summary>
        public static bool useBackupSets = false;
        public static int nOfBackupSets = 1;
        public static int DefaultBufferSize = 1048576;
        /// <summary>
        /// Starts at 50.
        /// </summary>
        public static int DefaultRaiseProgressCounter = 50;
    }
    /// <summary>
    /// Plain data holder for one set of virtual system settings, with no logic, so each member
    /// holds only what the code filling it assigns.
    /// </summary>
    public class VirtualSystemSettingData
    {
        /// <summary>
        /// String members such as this start null, bool members false and ushort members 0.
        /// </summary>
        public string BIOSGUID
        {
            get;
            set;
        }
        public string BIOSSerialNumber
        {
            get;
            set;
        }
        public string BaseBoardSerialNumber
        {
            get;
            set;
        }
        public string ChassisSerialNumber
        {
            get;
            set;
        }

        public string ChassisAssetTag
        {
            get;
            set;
        }

        public string VirtualSystemIdentifier
        {
            get;
            set;
        }

        /// <summary>
        /// These three, like RecoveryFile below, are public fields rather than properties, so
        /// reflection that lists only properties, such as Type.GetProperties, does not see them.
        /// </summary>
        public ushort AutomaticStartupActionSequenceNumber;
        public ushort AutomaticShutdownAction;
        public ushort AutomaticRecoveryAction;
        public bool BIOSNumLock
        {
            get;
            set;
        }
        /// <summary>
        /// ushort values, while BootSourceOrder below holds strings; nothing here links the two.
        /// </summary>
        public ushort[] BootOrder
        {
            get;
            set;
        }
        public string[] BootSourceOrder
        {
            get;
            set;
        }
        public string Parent
        {
            get;
            set;
        }
        public string ElementName
        {
            get;
            set;
        }
        public ushort UserSnapshotType
        {
            get;
            set;
        }
        public bool IsSaved
        {
            get;
            set;
        }
        public string RecoveryFile;
        public string AdditionalRecoveryInformation
        {
            get;
            set;
        }
        public bool AllowFullSCSICommandSet
        {
            get;
            set;
        }
        public int DebugChannelId
        {
            get;
            set;
        }
        public ushort DebugPortEnabled
        {
            get;
            set;
        }
        public int DebugPort
        {
            get;
            set;
        }
        public string Version
        {
            get;
            set;
        }
        public bool IncrementalBackupEnabled //V2!
        {
            get;
            set;
        }
        public bool VirtualNumaEnabled
        {
            get;
            set;
        }

        // returns the size in bytes. In (GB) need to be divide by (1024 * 1024 * 1024)
        public ulong LowMmioGapSize
        {
            // For example, 536870912 bytes divided by 1073741824.0 gives 0.5 GB; the divisor must
            // be floating point, since integer division on ulong would give 0.
            get;
            set;
        }

        // returns the size in bytes. In (GB) need to be divide by (1024 * 1024 * 1024)
        public ulong HighMmioGapSize
        {
            get;
            set;
        }
        public bool AllowReducedFcRedundancy
        {
            get;
            set;
        }
        public string VirtualSystemSubType
        {
            get;
            set;
        }
        public bool SecureBootEnabled
        {
            get;
            set;
        }
        public string SecureBootTemplateId
        {
            get;
            set;
        }
        public bool PauseAfterBootFailure
        {
            get;
            set;
        }
        public ushort NetworkBootPreferredProtocol
        {
            get;
            set;
        }
        public ushort ConsoleMode //0= StandardConsole, 1=EnhancedConsole, 32768=DoNotChange --> V2
        {
            get;
            set;
        }
        public ushort AutomaticCriticalErrorAction
        {
            get;
            set;
        }
        /// <summary>
        /// A DateTime, so it reads DateTime.MinValue until assigned.
        /// </summary>
        public DateTime AutomaticCriticalErrorActionTimeout
        {
            get;
            set;
        }
        public bool LockOnDisconnect
        {
            get;
            set;
        }
        public bool GuestControlledCacheTypes
        {
            get;
            set;
        }
        public string VirtualSystemType
        {
            get;
            set;
        }
        /// <summary>
        /// Null until set.
        /// </summary>
        public String[] Notes
        {
            get;
            set;
        }
        /// <summary>
        /// DateTime.MinValue until assigned.
        /// </summary>
        public DateTime CreationTime
        {
            get;
            set;
        }
        public string ConfigurationID
        {
            get;
            set;
        }
        public string ConfigurationDataRoot
        {
            get;
            set;
        }
        public string ConfigurationFile
        {
            get;
            set;
        }
        public string SnapshotDataRoot
        {
            get;
            set;
        }
        public string SuspendDataRoot
        {
            get;
            set;
        }
        public string SwapFileDataRoot
        {
            get;
            set;
        }
        public string LogDataRoot
        {
            get;
            set;
        }
        public ushort AutomaticStartupAction
        {
            get;
            set;
        }
        /// <summary>
        /// A DateTime like AutomaticCriticalErrorActionTimeout, reading DateTime.MinValue until
        /// set.
        /// </summary>
        public DateTime AutomaticStartupActionDelay
        {
            get;
            set;
        }
    }
}
