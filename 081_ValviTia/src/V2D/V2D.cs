/*
 * Wraps native routines from V2D.dll, plus SetDllDirectory from kernel32. These routines clean a
 * disk, switch it online or offline, install a driver from an INF file, open virtual disk files
 * and physical drives, validate VHD and VHDX structures, and copy image contents onto a physical
 * drive. Every wrapper turns a native failure into an Exception whose message carries a numeric
 * code: either the returned status mapped through VdsErrorCodes, or the last Win32 error. Handles
 * from HandleMethods feed the VhdMethods and VhdxMethods readers and dump routines. The full dumps
 * run on a background task while the calling thread polls an ini file, at the same path handed to
 * the native call, to print progress.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.Win32.SafeHandles;

namespace ValviTia.V2D
{
    internal static class DiskManagementMethods
    {
        #region V2D UnManaged Functions

        /// <summary>
        /// Each native disk call returns a uint status where 0 is success, and receives the ini
        /// path as a StringBuilder buffer.
        /// </summary>
        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern uint CleanDisk([MarshalAs(UnmanagedType.LPWStr)] string sDiskPath, bool force, bool forceOEM, bool zeroOut, StringBuilder iniPath);

        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern uint OnlineDisk([MarshalAs(UnmanagedType.LPWStr)] string sDiskPath, StringBuilder iniPath);

        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern uint OfflineDisk([MarshalAs(UnmanagedType.LPWStr)] string sDiskPath, StringBuilder iniPath);
        #endregion
        #region Disk Operations

        /// <summary>
        /// Zero returns true and any other status throws, so the method never returns false. The
        /// uint status widened to long keeps its value, and when it matches no VdsErrorCodes member
        /// the enum's ToString prints the bare number, e.g. a status of 123 gives the message
        /// "123-123".
        /// </summary>
        internal static bool DiskClean(String diskPath, bool force, bool forceOEM, bool zeroOut, string iniPath)
        {
            // The StringBuilder is given a capacity equal to the path length, so the native side
            // receives the ini path as a mutable character buffer rather than an immutable string.
            long result = CleanDisk(diskPath, force, forceOEM, zeroOut, new StringBuilder(iniPath, iniPath.Length));

            if (result == 0)
            {
                Utilities.log("Disk has been cleaned online.");
                return true;
            }
            else
            {
                VdsErrorCodes errorcode = (VdsErrorCodes)result;
                throw new Exception(result.ToString() + "-" + errorcode.ToString());
            }
        }


        /// <summary>
        /// VDS_E_DISK_NOT_OFFLINE is treated as success, so calling this on a disk that is already
        /// online returns true instead of throwing; every other non-zero status is logged and then
        /// thrown.
        /// </summary>
        internal static bool BringDiskOnline(String diskPath, String iniPath)
        {
            Utilities.log(String.Format("Bringing Disk {0} online...", diskPath));

            long result = OnlineDisk(diskPath, new StringBuilder(iniPath, iniPath.Length));

            if (result == 0)
            {
                Utilities.log("Disk has been put online.");
                return true;
            }
            else
            {
                VdsErrorCodes errorcode = (VdsErrorCodes)result;

                if (errorcode == VdsErrorCodes.VDS_E_DISK_NOT_OFFLINE)
                {
                    Utilities.log("Disk is already online.");
                    return true;
                }
                else
                {
                    Utilities.log("Error in bringing the disk online - ErrorCode: " + result);
                    throw new Exception(result.ToString() + "-" + errorcode.ToString());
                }
            }
        }



        /// <summary>
        /// Mirror of BringDiskOnline: VDS_E_DISK_NOT_ONLINE counts as success, so repeating the
        /// call on an offline disk returns true; other statuses are logged and thrown.
        /// </summary>
        internal static bool BringDiskOffline(String diskPath, String iniPath)
        {
            Utilities.log(String.Format("Bringing Disk {0} offline...", diskPath));

            long result = OfflineDisk(diskPath, new StringBuilder(iniPath, iniPath.Length));

            if (result == 0)
            {
                Utilities.log("Disk has been put offline");
                return true;
            }
            else
            {
                VdsErrorCodes errorcode = (VdsErrorCodes)result;

                if (errorcode == VdsErrorCodes.VDS_E_DISK_NOT_ONLINE)
                {
                    Utilities.log("Disk is already offline.");
                    return true;
                }
                else
                {
                    Utilities.log("Error in taking the disk offline - ErrorCode: " + result);
                    throw new Exception(result.ToString() + "-" + errorcode.ToString());
                }
            }
        }
        #endregion
    }

    internal static class DriverManagement
    {
        #region V2D unmanaged Function
        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern bool InfInstall([MarshalAs(UnmanagedType.LPWStr)] string driverInfPath);
        #endregion

        /// <summary>
        /// Installs the driver from Inf file.
        /// </summary>
        /// <param name="infPath">The inf path.</param>
        /// <exception cref="System.Exception">
        /// </exception>
        internal static bool InstallDriverFromInf(string infPath)
        {
            // InfInstall signals failure only by returning false, and because the import sets
            // SetLastError the Win32 last error supplies the code and system message for the
            // exception; a call that returns therefore always returns true.
            bool result = InfInstall(infPath);

            if (result == false)
            {
                int lasterror = Marshal.GetLastWin32Error();
                string errorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                throw new Exception(lasterror.ToString() + "-" + errorMessage);
            }
            else
                return result;
        }

    }

    internal static class HandleMethods
    {
        #region Unmanaged Functions

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern bool SetDllDirectory(string lpPathName);

        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern SafeFileHandle OpenVdFile([MarshalAs(UnmanagedType.LPWStr)] string sPath);

        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern SafeFileHandle OpenPhDrive([MarshalAs(UnmanagedType.LPWStr)] string sPath);

        #endregion

        /// <summary>
        /// V2D.dll is located by the loader when the first of its imports is invoked, so this must
        /// run before that first call if the DLL sits outside the default search path. A false
        /// result from SetDllDirectory becomes an exception with the Win32 code and message.
        /// </summary>
        internal static bool SetDllSearchDirectory(string PathName)
        {
            bool result = SetDllDirectory(PathName);
            if (result == true)
                return result;
            else
            {
                int lasterror = Marshal.GetLastWin32Error();
                string errorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                throw new Exception(lasterror.ToString() + "-" + errorMessage);
            }
        }

        /// <summary>
        /// The marshaller wraps the native handle in a SafeFileHandle, whose IsInvalid is true for
        /// 0 or -1; an invalid handle throws with the last Win32 error, and a valid one is owned by
        /// the caller, who must dispose it to close the file.
        /// </summary>
        internal static SafeFileHandle OpenVirtualDiskFile(string path)
        {

            SafeFileHandle result = OpenVdFile(path);

            if (result.IsInvalid == false)
                return result;
            else
            {
                int lasterror = Marshal.GetLastWin32Error();
                string errorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                throw new Exception(lasterror.ToString() + "-" + errorMessage);
            }

        }

        /// <summary>
        /// Same pattern as OpenVirtualDiskFile, applied to a physical drive path; the handle
        /// returned here is the target passed to the dump routines.
        /// </summary>
        internal static SafeFileHandle OpenPhysicalDrive(string path)
        {

            SafeFileHandle result = OpenPhDrive(path);

            if (result.IsInvalid == false)
                return result;
            else
            {
                int lasterror = Marshal.GetLastWin32Error();
                string errorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                throw new Exception(lasterror.ToString() + "-" + errorMessage);
            }

        }
    }

    internal static class VhdMethods
    {
        [StructLayout(LayoutKind.Sequential, Size = 64)]
        public class Test
        {
            public int power;
            public int plus;
        }

        /// <summary>
        /// ReadDynHeader fills this from native memory in declaration order; 8 + 4 + 4 + 4 bytes
        /// fill the declared Size of 20, so adding or reordering fields would misread the native
        /// block.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 20)]
        public class Vhd_DynHeader_Data
        {
            public UInt64 tableOffset;
            public UInt32 headerVersion;
            public UInt32 maxTableEntries;
            public UInt32 blockSize;
        }

        #region Unmanaged Functions

        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern bool ReadVhdFooter(SafeFileHandle m_hVhdFile);

        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr ReadVhdDynamicHeader(SafeFileHandle m_hVhdFile);

        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern bool DumpVHD(SafeFileHandle m_hVhdFile, SafeFileHandle m_hPhysicalDrive, StringBuilder iniPath);

        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern bool DumpBat(SafeFileHandle m_hVhdFile, SafeFileHandle m_hPhysicalDrive, uint b, StringBuilder iniPath);

        #endregion
        #region VHD Methods

        /// <summary>
        /// Three outcomes: true for a valid footer, false when the native call fails with last
        /// error 0, and an exception when it fails with a non-zero Win32 error, so callers can tell
        /// a footer that failed the check from a failure that set an error code.
        /// </summary>
        internal static bool IsFooterValid(SafeFileHandle m_hVhdFile)
        {

            bool result = ReadVhdFooter(m_hVhdFile);

            if (result == true)
                return true;
            else
            {
                int lasterror = Marshal.GetLastWin32Error();

                if (lasterror == 0)
                {
                    return false;
                }
                else
                {
                    string errorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                    throw new Exception(lasterror.ToString() + "-" + errorMessage);
                }
            }

        }

        /// <summary>
        /// The native call returns a pointer to a header block; its fields are copied into a new
        /// managed object before the block is released with FreeCoTaskMem, so the copy must come
        /// first and the pointer must not be used after the free.
        /// </summary>
        internal static Vhd_DynHeader_Data ReadDynHeader(SafeFileHandle VhdFileHandle)
        {
            IntPtr result = ReadVhdDynamicHeader(VhdFileHandle);

            Vhd_DynHeader_Data test = (Vhd_DynHeader_Data)Marshal.PtrToStructure(result, typeof(Vhd_DynHeader_Data));
            Marshal.FreeCoTaskMem(result);

            if (test != null)
                return test;
            else
            {
                int lasterror = Marshal.GetLastWin32Error();
                string errorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                throw new Exception(lasterror.ToString() + "-" + errorMessage);
            }
        }

        /// <summary>
        /// Runs DumpVHD on a thread-pool task and polls the ini file on the calling thread until
        /// Status reads E or F or the task finishes, printing progress against totalBats, which
        /// must be non-zero for the percentage division.
        /// </summary>
        internal static bool DumpVHDtoDisk(SafeFileHandle VhdFileHandle, SafeFileHandle PhysicalDriveHandle, string iniPath, uint totalBats)
        {
            String currentBlock = "0";
            String tempBlock = "";
            uint percent = 0;
            String currentStatus = "C";
            IniFile ini = new IniFile(iniPath, true);

            // Status and CurrentBlock are reset before the task starts so the loop does not pick
            // up values left in the same ini file by an earlier run.
            ini.IniWriteValue("VHD_RESTORE", "Status", "C");
            ini.IniWriteValue("VHD_RESTORE", "CurrentBlock", currentBlock);

            var task = Task<bool>.Factory.StartNew(() => DumpVHD(VhdFileHandle, PhysicalDriveHandle, new StringBuilder(iniPath, iniPath.Length)));

            // There is no delay in the loop, so the ini file is re-read continuously until one of
            // the three end conditions holds.
            while (currentStatus != "E" && currentStatus != "F" && !task.IsCompleted)
            {
                tempBlock = ini.IniReadValue("VHD_RESTORE", "CurrentBlock", "");
                // An empty read keeps the last known block instead of handing an empty string to
                // uint.Parse.
                if (!string.IsNullOrEmpty(tempBlock))
                {
                    currentBlock = tempBlock;
                }
                // Integer percentage with CurrentBlock counted from zero: totalBats 200 and
                // CurrentBlock "49" give 100 * 50 / 200 = 25.
                percent = 100 * (uint.Parse(currentBlock) + 1) / totalBats;
                Console.WriteLine("Progress: " + percent + " - " + currentBlock + " out of " + totalBats);
                currentStatus = ini.IniReadValue("VHD_RESTORE", "Status", "");

            }

            tempBlock = ini.IniReadValue("VHD_RESTORE", "CurrentBlock", "");
            percent = 100 * (uint.Parse(currentBlock) + 1) / totalBats;

            // completed_blocks is the one-based count for the final line, e.g. CurrentBlock "199"
            // of 200 gives 200 and 100 percent.
            uint completed_blocks = uint.Parse(currentBlock) + 1;
            // Only the final percentage is stored under PROGRESS/Percent; during the loop,
            // progress goes to the console only.
            ini.IniWriteValue("PROGRESS", "Percent", percent.ToString());
            Console.WriteLine("Progress: " + percent + " - " + completed_blocks + " out of " + totalBats);
            // Result blocks until the task ends, so even when polling stopped on status E or F the
            // returned value is DumpVHD's own result.
            return task.Result;

        }

        /// <summary>
        /// Copies one block, chosen by index, through DumpBat; on failure the exception holds only
        /// the Win32 message, without the numeric code the other wrappers prefix.
        /// </summary>
        internal static bool DumpBlock(SafeFileHandle VhdFileHandle, SafeFileHandle PhysicalDriveHandle, uint currentBlock, string iniPath)
        {

            bool result = DumpBat(VhdFileHandle, PhysicalDriveHandle, currentBlock, new StringBuilder(iniPath, iniPath.Length));

            if (result == false)
            {
                int lasterror = Marshal.GetLastWin32Error();
                string errorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                throw new Exception(errorMessage);
            }
            return result;
        }
        #endregion
    }

    internal class VhdxMethods
    {
        #region VHDX Structures

        #region VHDX
        /// <summary>
        /// GetRegionTableEntries fills this from native memory in declaration order; 8 + 8 + 4 + 4
        /// bytes match the declared Size of 24.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public class VHDX_REGIONS
        {
            public UInt64 metadata_offset;
            public UInt64 bat_offset;
            public UInt32 bat_length;
            public UInt32 metadata_length;

        }

        /// <summary>
        /// GetVhdxMetadata fills this sequentially with PtrToStructure, so field order must follow
        /// the native layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public class VHDX_METADATA
        {
            public UInt64 virtualDiskSize;
            public UInt32 blockSize;
            public UInt32 logicalSectorSize;
            public UInt32 physicalSectorSize;
            public Boolean hasParent;
            public Boolean leaveBlockAllocated;
        }

        /// <summary>
        /// Passed by value to DumpVhdx and also read by DumpVhdxToDisk to compute the block total,
        /// which needs non-zero blockSize and logicalSectorSize.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 28)]
        public struct VHDX_DUMP_INPUT
        {
            public UInt64 virtualDiskSize;
            public UInt32 blockSize;
            public UInt32 logicalSectorSize;
            public UInt32 bat_length;
            public UInt64 bat_offset;
        }
        #endregion

        #endregion

        #region Unmanaged Functions

        //VHDX
        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern bool ReadVhdxFileId(SafeFileHandle m_hVhdxFile);

        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern bool ReadVhdxFirstHeader(SafeFileHandle m_hVhdxFile);

        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern bool ReadVhdxSecondHeader(SafeFileHandle m_hVhdxFile);

        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr ParseRegionTable(SafeFileHandle m_hVhdxFile);

        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr ParseVhdxMetadata(SafeFileHandle m_hVhdxFile, long vhdxMetadataOffset);

        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern bool DumpVhdx(SafeFileHandle m_hVhdFile, SafeFileHandle m_hPhysicalDrive, VHDX_DUMP_INPUT pVhdxDumpInput, StringBuilder iniPath);

        [DllImport("V2D.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern bool DumpBat(SafeFileHandle m_hVhdFile, SafeFileHandle m_hPhysicalDrive, uint b, StringBuilder iniPath);
        #endregion

        #region VHDX Methods
        /// <summary>
        /// Same three-outcome contract as the VHD footer check: true for a valid identifier, false
        /// on failure with last error 0, an exception on failure with a non-zero Win32 error.
        /// </summary>
        internal static bool IsFileIdentifierValid(SafeFileHandle VhdxFileHandle)
        {

            bool result = ReadVhdxFileId(VhdxFileHandle);

            if (result == true)
                return true;
            else
            {
                int lasterror = Marshal.GetLastWin32Error();

                if (lasterror == 0)
                {
                    return false;
                }
                else
                {
                    string errorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                    throw new Exception(lasterror.ToString() + "-" + errorMessage);
                }
            }

        }

        /// <summary>
        /// Same contract as IsFileIdentifierValid, applied to the first header.
        /// </summary>
        internal static bool IsFirstHeaderValid(SafeFileHandle VhdxFileHandle)
        {
            bool result = ReadVhdxFirstHeader(VhdxFileHandle);

            if (result == true)
                return true;
            else
            {
                int lasterror = Marshal.GetLastWin32Error();

                if (lasterror == 0)
                {
                    return false;
                }
                else
                {
                    string errorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                    throw new Exception(lasterror.ToString() + "-" + errorMessage);
                }
            }
        }

        /// <summary>
        /// Same contract again, applied to the second header.
        /// </summary>
        internal static bool IsSecondHeaderValid(SafeFileHandle VhdxFileHandle)
        {
            bool result = ReadVhdxSecondHeader(VhdxFileHandle);

            if (result == true)
                return true;
            else
            {
                int lasterror = Marshal.GetLastWin32Error();

                if (lasterror == 0)
                {
                    return false;
                }
                else
                {
                    string errorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                    throw new Exception(lasterror.ToString() + "-" + errorMessage);
                }
            }
        }

        /// <summary>
        /// Copies the region table's metadata and BAT offsets and lengths out of native memory,
        /// then frees the block with FreeCoTaskMem; the copy has to happen before the free.
        /// </summary>
        internal static VHDX_REGIONS GetRegionTableEntries(SafeFileHandle VhdxFileHandle)
        {

            IntPtr result = ParseRegionTable(VhdxFileHandle);

            VHDX_REGIONS test = (VHDX_REGIONS)Marshal.PtrToStructure(result, typeof(VHDX_REGIONS));
            Marshal.FreeCoTaskMem(result);

            if (test != null)
                return test;
            else
            {
                int lasterror = Marshal.GetLastWin32Error();
                string errorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                throw new Exception(lasterror.ToString() + "-" + errorMessage);
            }

        }

        /// <summary>
        /// Reads metadata at the given offset with the same copy-then-free order as
        /// GetRegionTableEntries, so the returned object stays usable after the native buffer is
        /// gone.
        /// </summary>
        internal static VHDX_METADATA GetVhdxMetadata(SafeFileHandle VhdxFileHandle, long VhdxMetadataOffset)
        {
            IntPtr result = ParseVhdxMetadata(VhdxFileHandle, VhdxMetadataOffset);

            VHDX_METADATA test = (VHDX_METADATA)Marshal.PtrToStructure(result, typeof(VHDX_METADATA));
            Marshal.FreeCoTaskMem(result);

            if (test != null)
                return test;
            else
            {
                int lasterror = Marshal.GetLastWin32Error();
                string errorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                throw new Exception(lasterror.ToString() + "-" + errorMessage);
            }
        }

        /// <summary>
        /// Works like the VHD dump, except that status is polled under STATUS/Status while the
        /// block counter stays under VHDX_RESTORE, and the block total is derived here from the
        /// dump input instead of being passed in.
        /// </summary>
        internal static bool DumpVhdxToDisk(SafeFileHandle VhdFileHandle, SafeFileHandle PhysicalDriveHandle, VHDX_DUMP_INPUT vhdxDumpInput, string iniPath)
        {
            String currentBlock = "0";
            String tempBlock = "";
            uint percent = 0;
            String currentStatus = "C";
            IniFile ini = new IniFile(iniPath, true);
            ini.IniWriteValue("STATUS", "Status", "C");
            ini.IniWriteValue("VHDX_RESTORE", "CurrentBlock", currentBlock);
            // Data block count, rounded up so a partial last block counts: 10737418240 bytes with
            // 33554432-byte blocks gives 320.
            double currentVhdxDataBlocks = (double)vhdxDumpInput.virtualDiskSize / vhdxDumpInput.blockSize;
            double totalDataBlocks = Math.Ceiling(currentVhdxDataBlocks);
            // With 512-byte logical sectors and 33554432-byte blocks, 8388608 * 512 / 33554432 =
            // 128.
            double sectorRatio = Math.Pow(2, 23) * vhdxDumpInput.logicalSectorSize / vhdxDumpInput.blockSize;
            uint chunk_ratio = (uint)Math.Ceiling(totalDataBlocks / sectorRatio);
            // One extra block is added per full sectorRatio of data blocks after the first: 320 +
            // floor(319 / 128) = 322, the denominator used for progress.
            uint totalBlocks = (uint)(totalDataBlocks +
                Math.Floor(((totalDataBlocks - 1) / sectorRatio)));

            var task = Task<bool>.Factory.StartNew(() => DumpVhdx(VhdFileHandle, PhysicalDriveHandle, vhdxDumpInput, new StringBuilder(iniPath, iniPath.Length)));

            while (currentStatus != "E" && currentStatus != "F" && !task.IsCompleted)
            {
                tempBlock = ini.IniReadValue("VHDX_RESTORE", "CurrentBlock", "");
                if (!string.IsNullOrEmpty(tempBlock))
                {
                    currentBlock = tempBlock;
                }
                // Same zero-based percentage as the VHD loop against the derived total:
                // CurrentBlock "160" of 322 gives 100 * 161 / 322 = 50.
                percent = 100 * (uint.Parse(currentBlock) + 1) / totalBlocks;
                Console.WriteLine("Progress: " + percent + " - " + currentBlock + " out of " + totalBlocks);
                currentStatus = ini.IniReadValue("STATUS", "Status", "");
            }

            tempBlock = ini.IniReadValue("VHDX_RESTORE", "CurrentBlock", "");
            percent = 100 * (uint.Parse(currentBlock) + 1) / totalBlocks;
            uint completed_blocks = uint.Parse(currentBlock) + 1;
            ini.IniWriteValue("PROGRESS", "Percent", percent.ToString());
            Console.WriteLine("Progress: " + percent + " - " + completed_blocks + " out of " + totalBlocks);
            // Blocks on the task, so the returned bool is DumpVhdx's own result even if polling
            // stopped on status E or F.
            return task.Result;

        }

        /// <summary>
        /// Same single-block wrapper as VhdMethods.DumpBlock, bound to the DumpBat import declared
        /// in this class.
        /// </summary>
        internal static bool DumpBlock(SafeFileHandle VhdFileHandle, SafeFileHandle PhysicalDriveHandle, uint currentBlock, string iniPath)
        {

            bool result = DumpBat(VhdFileHandle, PhysicalDriveHandle, currentBlock, new StringBuilder(iniPath, iniPath.Length));

            if (result == false)
            {
                int lasterror = Marshal.GetLastWin32Error();
                string errorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                throw new Exception(errorMessage);
            }
            return result;
        }
        #endregion
    }
}
