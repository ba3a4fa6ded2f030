/*
 * Holds process-wide configuration and run state as public static members that any code can read
 * or overwrite. When the type initializes, the default log and status file paths are built beside
 * the running assembly, and the bitmap folder is set under the common application data directory.
 * Other members cache storage objects, WMI connection settings, INI handles, file-copy progress
 * counters and cloning state. Most of them keep their type defaults until other code assigns them,
 * so readers must not assume they are set.
 */
using System;
using System.Collections.Generic;
using ValviTia.WMIStorageApi;
using System.Management;
using ValviTia.CBT;
using System.IO;
using System.Reflection;

namespace ValviTia.Utility
{
    public class varglobal
    {
        public static bool show = false;
        public static string status;
        public static string program_version;
        public static string result { get; set; }
        //                               LOG CONFIG                            //
        #region LOG CONFIG

        public static string default_log_filename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\log.log";
        /// <summary>
        /// Joined with a literal backslash rather than Path.Combine, so the result is a
        /// Windows-style path in the executable's folder.
        /// </summary>
        public static string default_status_filename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\status.ini";
        /// <summary>
        /// Full path of the assembly file itself, not its folder.
        /// </summary>
        public static string default_exe_path = Assembly.GetExecutingAssembly().Location;
        public static string custom_version = "2.3.0";

        #endregion LOG CONFIG
        public static string[] accepted_command = new string[] { "TEST", "LIST", "BACKUP", "RESTORE", "BOOTRES", "UPDATE", "CLONING" };
        /// <summary>
        /// Starts false and stays set once assigned until code clears it; no locking guards it.
        /// </summary>
        public static bool mustAbort = false;

        /// <summary>
        /// All three are declared in one statement and start null.
        /// </summary>
        public static string Risultato, ErrorID, Error;
        public static string error_message { get; set; }
        public static string error_source { get; set; }
        public static string error_stacktrace { get; set; }

        //                          INI FILE                                   //
        #region INI FILE

        public static IniFile ini;
        /// <summary>
        /// The three IniFile handles start null, so each must be assigned before use.
        /// </summary>
        public static IniFile FIni;
        public static IniFile listIni;
        #endregion
        //                           PARTITIONS                                //
        #region PARTITIONS

        public static string[] EXCLUSION_LIST = new string[] { "\\$ntfs.log", "\\hiberfil.sys", "\\pagefile.sys", "\\swapfile.sys", @"\System Volume Information", "\\RECYCLER", "\\$RECYCLE.BIN",
            "\\$Recycle.Bin", "\\Windows\\CSC", "\\EFI\\Microsoft\\Boot\\BCD", @"\EFI\Microsoft\Boot\BCD.LOG"};
        public static int NofPartitions { get; set; }
        /// <summary>
        /// WMI scope and options start null and the connection string empty until a connection is
        /// set up.
        /// </summary>
        public static System.Management.ManagementScope mainScope = null;
        public static System.Management.ConnectionOptions connOpts = null;
        public static string stringConn = "";
        /// <summary>
        /// Defaults to IntPtr.Zero until assigned.
        /// </summary>
        public static IntPtr vssDllptr;

        /// <summary>
        /// These three lists start null, unlike selected_partitions below, which is created empty
        /// when the type initializes.
        /// </summary>
        public static List<MSFT_Disk> Disks { get; set; }
        public static List<MSFT_Partition> Partitions { get; set; }
        public static List<MSFT_Volume> Volumes { get; set; }

        /// <summary>
        /// Created once and shared by every caller, so entries persist across uses until removed.
        /// </summary>
        public static List<MSFT_Partition> selected_partitions = new List<MSFT_Partition>();
        public static List<string> disksIDs_fromSelectedPartitions = new List<string>();
        #endregion
        //                              FIlE                                  //
        #region FILE

        public static int DiffCopyBufferSize = 1048576;
        /// <summary>
        /// Progress properties default to null, 0 or false; processedFiles below stays null until a
        /// list is assigned, so adding to it first needs one.
        /// </summary>
        public static string current_processedFile { get; set; }
        public static int percent_progressBar { get; set; }
        public static long number_processedFiles { get; set; }
        public static long number_copiedFiles { get; set; }
        public static string first_processedFile { get; set; }
        public static bool isProcessing { get; set; }
        public static bool abort_backup { get; set; }
        public static List<string> processedFiles { get; set; }
        /// <summary>
        /// Backup sets are off by default, with a count of one.
        /// </summary>
        public static bool useBackupSets = false;
        public static int nOfBackupSets = 1;
        public static int backup_result { get; set; }

        #endregion
        //                             BITMAPS                                //
        #region BITMAPS

        public static string DefaulBitmapFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IxlebexBackup", "DisksBmap");

        #endregion
        //                             CLONING                                //
        #region CLONING

        public static int currentDiskIndex { get; set; }
        /// <summary>
        /// Unsigned, so it cannot hold a negative size.
        /// </summary>
        public static ulong currentDiskPatchSize { get; set; }
        public static bool currentDiskIsPatching { get; set; }
        public static int numberOfDisks { get; set; }
        public static bool verificationStatus { get; set; }

        /// <summary>
        /// Defaults to false, like the other bool properties in this class.
        /// </summary>
        public static bool disableExtDasdIo  { get; set; }
        #endregion
        //                              P2V                                   //
        #region P2V

        public static CBT_CONTAINER_FLAG SetContainerFlag = CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE;

        #endregion
    }
}
