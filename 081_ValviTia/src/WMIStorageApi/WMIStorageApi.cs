/*
 * Wraps Windows storage WMI partitions, volumes and the partition-to-volume association in plain
 * objects whose public fields copy the WMI properties. The explicit conversions build these
 * objects. The ManagementObject overloads also keep the WMI object privately, and AddAccessPath,
 * DeleteObject, SetAttributes and Format invoke through it, returning the method's ReturnValue as
 * a uint. A partition records MBR or GPT by filling either MbrType or GptType, with 999 in MbrType
 * as the GPT marker that the XML writer reads. LoadVolume then fills a partition's _volume by
 * querying its associated volumes.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;


namespace ValviTia.WMIStorageApi
{
    /// <summary>
    /// The private partition field is set only by the ManagementObject conversion, so
    /// AddAccessPath, DeleteObject and SetAttributes need an instance made that way.
    /// </summary>
    public class MSFT_Partition
    {
        public ushort SourceDiskType;
        private ManagementObject partition;
        public string[] AccessPaths;
        public string DiskId;
        public uint DiskNumber;
        public char DriveLetter;
        public string GptType;
        public string Guid;
        public bool IsActive;
        public bool IsBoot;
        public bool IsDAX;
        public bool IsHidden;
        public bool IsOffline;
        public bool IsReadOnly;
        public bool IsShadowCopy;
        public bool IsSystem;
        public ushort MbrType;
        public bool NoDefaultDriveLetter;
        public string ObjectId;
        public ulong Offset;
        public ushort OperationalStatus;
        public uint PartitionNumber;
        public ulong Size;
        public ushort TransitionState;
        public string UniqueId;
        public string __PATH;
        public string __RELPATH;
        /// <summary>
        /// Stays null until LoadVolume finds an associated volume; WriteXmlPartitionInfo uses null
        /// to leave out the Volume element.
        /// </summary>
        public MSFT_Volume _volume;

        /// <summary>
        /// A true AssignDriveLetter is sent as true, while a false one is sent as null, so that
        /// parameter is left unset in the call. The result is the WMI method's ReturnValue, unboxed
        /// as uint.
        /// </summary>
        public uint AddAccessPath([In] string AccessPath, [In] bool AssignDriveLetter)
        {
            ManagementBaseObject inParams = partition.GetMethodParameters("AddAccessPath");
            inParams["AccessPath"] = AccessPath;
            if (AssignDriveLetter == true)
                inParams["AssignDriveLetter"] = AssignDriveLetter;
            else
                inParams["AssignDriveLetter"] = null;
            ManagementBaseObject result = partition.InvokeMethod("AddAccessPath", inParams, null);
            return (uint)result["ReturnValue"];
        }

        /// <summary>
        /// Invokes the WMI DeleteObject method on the stored object with no parameters and returns
        /// its ReturnValue.
        /// </summary>
        public uint DeleteObject()
        {
            ManagementBaseObject result = partition.InvokeMethod("DeleteObject", null, null);
            return (uint)result["ReturnValue"];
        }

        /// <summary>
        /// Builds the parameters sparsely. IsHidden is always sent; each other flag is sent only
        /// when true, mbrType only when nonzero and gptType only when not null. Passing false for a
        /// flag therefore sends nothing for it.
        /// </summary>
        public uint SetAttributes([In] bool IsReadOnly, [In] bool NoDefaultDriveLetter, [In] bool IsActive, [In] bool IsHidden, [In] bool IsShadowCopy, [In] bool IsDAX, [In] ValviTia.WMIStorageApi.MbrType mbrType, [In] ValviTia.WMIStorageApi.GptType gptType)
        {
            ManagementBaseObject inParams = partition.GetMethodParameters("SetAttributes");
            inParams["IsHidden"] = IsHidden;
            if (IsReadOnly == true)
                inParams["IsReadOnly"] = IsReadOnly;
            if (NoDefaultDriveLetter == true)
                inParams["NoDefaultDriveLetter"] = NoDefaultDriveLetter;
            if (IsActive == true)
                inParams["IsActive"] = IsActive;
            if (IsShadowCopy == true)
                inParams["IsShadowCopy"] = IsShadowCopy;
            if (IsDAX == true)
                inParams["IsDAX"] = IsDAX;
            if (mbrType != 0)
                inParams["mbrType"] = mbrType;
            if (gptType != null)
                inParams["GptType"] = gptType;

            ManagementBaseObject result = partition.InvokeMethod("SetAttributes", inParams, null);
            return (uint)result["ReturnValue"];
        }

        /// <summary>
        /// Uses the global mainScope rather than a scope argument, and keeps only the first
        /// associated volume. With none, GetVolumesByRELPATH returns an empty list and writes its
        /// message to varglobal.result, so _volume becomes null.
        /// </summary>
        public void LoadVolume()
        {
            _volume = WMIStorageFunctions.GetVolumesByRELPATH(this, Utility.varglobal.mainScope).FirstOrDefault();
        }

        /// <summary>
        /// Converts a WMI partition and stores it in the private field so the WMI methods can be
        /// invoked later. Optional booleans that come back null become false.
        /// </summary>
        public static explicit operator MSFT_Partition(ManagementObject v)
        {
            var partition = new MSFT_Partition();

            // A null GptType means an MBR partition, so MbrType is unboxed and must then be
            // present. Otherwise GptType keeps the string and MbrType is set to 999, which
            // WriteXmlPartitionInfo reads as GPT.
            var _gptType = v["GptType"];
            if (_gptType == null)
            {
                partition.MbrType = (System.UInt16)v["MbrType"];
                partition.GptType = null;
            }
            else
            {
                partition.GptType = (string)v["GptType"];
                partition.MbrType = 999;
            }
            partition.partition = v;
            partition.AccessPaths = ((System.String[])(v["AccessPaths"]));
            partition.DiskId = ((System.String)(v["DiskId"]));
            partition.DiskNumber = ((System.UInt32)(v["DiskNumber"]));
            // A null DriveLetter is stored as '\0', as the volume conversion does.
            partition.DriveLetter = (v["DriveLetter"] == null) ? '\0' : ((System.Char)(v["DriveLetter"]));
            partition.Guid = ((System.String)(v["Guid"]));
            partition.IsActive = v["IsActive"] != null ? (bool)v["IsActive"] : false;
            partition.IsBoot = v["IsBoot"] != null ? (bool)v["IsBoot"] : false;
            partition.IsDAX = v["IsDAX"] != null ? (bool)v["IsDAX"] : false;
            partition.IsHidden = v["IsHidden"] != null ? (bool)v["IsHidden"] : false;
            partition.IsOffline = v["IsOffline"] != null ? (bool)v["IsOffline"] : false;
            partition.IsReadOnly = v["IsReadOnly"] != null ? (bool)v["IsReadOnly"] : false;
            partition.IsShadowCopy = v["IsShadowCopy"] != null ? (bool)v["IsShadowCopy"] : false;
            partition.IsSystem = v["IsSystem"] != null ? (bool)v["IsSystem"] : false;
            partition.NoDefaultDriveLetter = v["NoDefaultDriveLetter"] != null ? (bool)v["NoDefaultDriveLetter"] : false;
            // These unboxing casts need each property to be present with exactly that CLR type; a
            // null or differently typed value throws.
            partition.ObjectId = ((System.String)(v["ObjectId"]));
            partition.Offset = ((System.UInt64)(v["Offset"]));
            partition.OperationalStatus = ((System.UInt16)(v["OperationalStatus"]));
            partition.PartitionNumber = ((System.UInt32)(v["PartitionNumber"]));
            partition.Size = ((System.UInt64)(v["Size"]));
            partition.TransitionState = ((System.UInt16)(v["TransitionState"]));
            partition.UniqueId = ((System.String)(v["UniqueId"]));
            partition.__PATH = ((System.String)(v["__PATH"]));
            partition.__RELPATH = ((System.String)(v["__RELPATH"]));

            return partition;
        }
        /// <summary>
        /// Same mapping from a base object, but the object is not stored, so the method wrappers
        /// cannot run on the result. IsActive, IsBoot, IsHidden, IsOffline and IsSystem are unboxed
        /// directly here and must not be null.
        /// </summary>
        public static explicit operator MSFT_Partition(ManagementBaseObject v)
        {
            var partition = new MSFT_Partition();

            var _gptType = v["GptType"];
            if (_gptType == null)
            {
                partition.MbrType = (System.UInt16)v["MbrType"];
                partition.GptType = null;
            }
            else
            {
                partition.GptType = (string)v["GptType"];
                partition.MbrType = 999;
            }

            partition.AccessPaths = ((System.String[])(v["AccessPaths"]));
            partition.DiskId = ((System.String)(v["DiskId"]));
            partition.DiskNumber = ((System.UInt32)(v["DiskNumber"]));
            partition.DriveLetter = (v["DriveLetter"] == null) ? '\0' : ((System.Char)(v["DriveLetter"]));
            partition.Guid = ((System.String)(v["Guid"]));
            partition.IsActive = ((System.Boolean)(v["IsActive"]));
            partition.IsBoot = ((System.Boolean)(v["IsBoot"]));
            partition.IsDAX = v["IsDAX"] != null ? (bool)v["IsDAX"] : false;
            partition.IsHidden = ((System.Boolean)(v["IsHidden"]));
            partition.IsOffline = ((System.Boolean)(v["IsOffline"]));
            partition.IsReadOnly = v["IsReadOnly"] != null ? (bool)v["IsReadOnly"] : false;
            partition.IsShadowCopy = v["IsShadowCopy"] != null ? (bool)v["IsShadowCopy"] : false;
            partition.IsSystem = ((System.Boolean)(v["IsSystem"]));
            partition.NoDefaultDriveLetter = v["NoDefaultDriveLetter"] != null ? (bool)v["NoDefaultDriveLetter"] : false;
            partition.ObjectId = ((System.String)(v["ObjectId"]));
            partition.Offset = ((System.UInt64)(v["Offset"]));
            partition.OperationalStatus = ((System.UInt16)(v["OperationalStatus"]));
            partition.PartitionNumber = ((System.UInt32)(v["PartitionNumber"]));
            partition.Size = ((System.UInt64)(v["Size"]));
            partition.TransitionState = ((System.UInt16)(v["TransitionState"]));
            partition.UniqueId = ((System.String)(v["UniqueId"]));
            partition.__PATH = ((System.String)(v["__PATH"]));
            partition.__RELPATH = ((System.String)(v["__RELPATH"]));

            return partition;
        }
    }


    /// <summary>
    /// Holds one pair of association references as strings; GetPartitionToVolume fills partition
    /// and volume but leaves _p and _v unset.
    /// </summary>
    public class MSFT_PartitionToVolume
    {
        public string partition { get; set; }
        public string volume { get; set; }

        //Custom class properties
        public MSFT_Partition _p { get; set; }
        public MSFT_Volume _v { get; set; }


        /// <summary>
        /// MSFT_Partition defines no equality, so this compares references. Only the very instance
        /// held in _p gives true; a separately converted copy of the same partition gives false.
        /// </summary>
        public bool ContainsPartition(MSFT_Partition _partition)
        {
            if (_p == _partition)
                return true;
            else
                return false;
        }
    }



    /// <summary>
    /// As with the partition, only the ManagementObject conversion sets the private volume field
    /// that Format invokes on.
    /// </summary>
    public class MSFT_Volume
    {
        private ManagementObject volume;
        public uint AllocationUnitSize;
        public uint DedupMode;
        public char DriveLetter;
        public uint DriveType;
        public string FileSystem;
        public string FileSystemLabel;
        public ushort FileSystemType;
        public ushort HealthStatus;
        public string ObjectId;
        public ushort[] OperationalStatus;
        public string Path;
        public ulong Size;
        public ulong SizeRemaining;
        public string UniqueId;
        public string __PATH;

        /// <summary>
        /// Every argument is sent except SetIntegrityStreams, which is sent only when it has a
        /// value, so null leaves that parameter unset. Returns the Format method's ReturnValue as
        /// uint.
        /// </summary>
        public uint Format([In] string FileSystem, [In] string FileSystemLabel, [In] uint AllocationUnitSize, [In] bool Full, [In] bool Force, [In] bool Compress, [In] bool ShortFileNameSupport, [In] bool? SetIntegrityStreams, [In] bool UseLargeFRS, [In] bool DisableHeatGathering)
        {
            ManagementBaseObject inParams = volume.GetMethodParameters("Format");
            inParams["FileSystem"] = FileSystem;
            inParams["FileSystemLabel"] = FileSystemLabel;
            inParams["AllocationUnitSize"] = AllocationUnitSize;
            inParams["Full"] = Full;
            inParams["Force"] = Force;
            inParams["Compress"] = Compress;
            inParams["ShortFileNameSupport"] = ShortFileNameSupport;
            if (SetIntegrityStreams != null)
                inParams["SetIntegrityStreams"] = SetIntegrityStreams;
            inParams["UseLargeFRS"] = UseLargeFRS;
            inParams["DisableHeatGathering"] = DisableHeatGathering;

            ManagementBaseObject result = volume.InvokeMethod("Format", inParams, null);
            return (uint)result["ReturnValue"];
        }

        public static explicit operator MSFT_Volume(ManagementObject v)
        {
            var volume = new MSFT_Volume();

            volume.volume = v;
            volume.AllocationUnitSize = ((System.UInt32)(v["AllocationUnitSize"]));
            volume.DedupMode = ((System.UInt32)(v["DedupMode"]));
            // A volume without a drive letter yields '\0', which WriteXmlPartitionInfo writes out
            // as "None".
            volume.DriveLetter = (v["DriveLetter"] == null) ? '\0' : ((System.Char)(v["DriveLetter"]));
            volume.DriveType = ((System.UInt32)(v["DriveType"]));
            volume.FileSystem = ((System.String)(v["FileSystem"]));
            volume.FileSystemLabel = ((System.String)(v["FileSystemLabel"]));
            volume.FileSystemType = ((System.UInt16)(v["FileSystemType"]));
            volume.HealthStatus = ((System.UInt16)(v["HealthStatus"]));
            volume.ObjectId = ((System.String)(v["ObjectId"]));
            volume.OperationalStatus = ((System.UInt16[])(v["OperationalStatus"]));
            volume.Path = ((System.String)(v["Path"]));
            volume.Size = ((System.UInt64)(v["Size"]));
            volume.SizeRemaining = ((System.UInt64)(v["SizeRemaining"]));
            volume.UniqueId = ((System.String)(v["UniqueId"]));
            volume.__PATH = ((System.String)(v["__PATH"]));

            return volume;
        }
    }
}
