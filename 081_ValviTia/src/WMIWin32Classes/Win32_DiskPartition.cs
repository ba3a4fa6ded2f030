/*
 * Turns a WMI Win32_DiskPartition ManagementObject into an object with public fields named after
 * the WMI properties, through the explicit cast from ManagementObject. The cast reads each
 * property once and unboxes numbers and booleans into nullable fields, so absent values become
 * null. It also keeps the source object in a private field. The logicalDisk and volume fields link
 * the partition to related objects, but the cast does not set them, so they stay null until other
 * code fills them.
 */
using System;
using System.Management;

namespace ValviTia.WMIWin32Classes
{
    public class Win32_DiskPartition
    {
        /// <summary>
        /// This one-element array lasts only until the cast runs. The cast replaces it with
        /// whatever WMI returns, which is null when the property is absent.
        /// </summary>
        public string[] IdentifyingDescriptions = new string[1];
        /// <summary>
        /// The cast never assigns AdditionalAvailability, OtherIdentifyingInfo, PowerOnHours or
        /// TotalPowerOnHours, so they stay null after conversion.
        /// </summary>
        public Nullable<UInt16> AdditionalAvailability;
        public Nullable<UInt16> Availability;
        public Nullable<UInt16>[] PowerManagementCapabilities;
        public Nullable<UInt64> MaxQuiesceTime;
        public Nullable<UInt64> OtherIdentifyingInfo;
        public Nullable<UInt16> StatusInfo;
        public Nullable<UInt64> PowerOnHours;
        public Nullable<UInt64> TotalPowerOnHours;
        public Nullable<UInt16> Access;
        public Nullable<UInt64> BlockSize;
        public Nullable<bool> Bootable;
        public Nullable<bool> BootPartition;
        public String Caption;
        public Nullable<uint> ConfigManagerErrorCode;
        /// <summary>
        /// Private, unlike its neighbours, so the value the cast reads here can be seen only from
        /// inside this class.
        /// </summary>
        private Nullable<bool> ConfigManagerUserConfig;
        public String CreationClassName;
        public String Description;
        public String DeviceID;
        public Nullable<uint> DiskIndex;
        public Nullable<bool> ErrorCleared;
        public String ErrorDescription;
        public String ErrorMethodology;
        public Nullable<uint> HiddenSectors;
        public Nullable<uint> Index;
        public DateTime InstallDate;
        public Nullable<uint> LastErrorCode;
        public String Name;
        public Nullable<UInt64> NumberOfBlocks;
        public String PNPDeviceID;
        public Nullable<bool> PowerManagementSupported;
        public Nullable<bool> PrimaryPartition;
        public String Purpose;
        public Nullable<bool> RewritePartition;
        public Nullable<UInt64> Size;
        public Nullable<UInt64> StartingOffset;
        public String Status;
        public String SystemCreationClassName;
        public String SystemName;
        public String Type;
        public String __RELPATH;
        /// <summary>
        /// Holds the source ManagementObject the cast was given.
        /// </summary>
        private ManagementObject partition;
        /// <summary>
        /// Neither logicalDisk nor volume is set by the cast; both remain null until assigned
        /// elsewhere.
        /// </summary>
        public ManagementObject logicalDisk;
        public Win32_Volume volume;

        /// <summary>
        /// Uses the same unboxing rules as the disk drive cast. A null property gives a null field,
        /// and a boxed value of a type other than the target throws InvalidCastException, which
        /// ends the conversion.
        /// </summary>
        public static explicit operator Win32_DiskPartition(ManagementObject v)
        {
            Win32_DiskPartition partition = new Win32_DiskPartition();
            // A missing date leaves InstallDate at DateTime.MinValue instead of throwing on the
            // conversion.
            if (v["InstallDate"] != null)
            {
                partition.InstallDate = ManagementDateTimeConverter.ToDateTime((System.String)v["InstallDate"]);
            }
            // Here partition is the local new object, so partition.partition is its private field,
            // and it receives the source object.
            partition.partition = v;
            partition.Availability = (Nullable<System.UInt16>)v["Availability"];
            partition.Access = (Nullable<System.UInt16>)v["Access"];
            partition.BlockSize = (Nullable<System.UInt64>)v["BlockSize"];
            // Absent booleans become null, so Bootable and BootPartition are three-state: true,
            // false or unknown.
            partition.Bootable = (v["Bootable"] == null) ? (Nullable<bool>)null : (Nullable<bool>)v["Bootable"];
            partition.BootPartition = (v["BootPartition"] == null) ? (Nullable<bool>)null : (Nullable<bool>)v["BootPartition"];
            partition.Caption = (System.String)v["Caption"];
            partition.ConfigManagerErrorCode = (Nullable<System.UInt32>)v["ConfigManagerErrorCode"];
            partition.ConfigManagerUserConfig = (v["ConfigManagerUserConfig"] == null) ? (Nullable<bool>)null : (Nullable<bool>)v["ConfigManagerUserConfig"];
            partition.CreationClassName = (System.String)v["CreationClassName"];
            partition.Description = (System.String)v["Description"];
            partition.DeviceID = (System.String)v["DeviceID"];
            partition.DiskIndex = (Nullable<System.UInt32>)v["DiskIndex"];
            partition.ErrorCleared = (v["ErrorCleared"] == null) ? (Nullable<bool>)null : (Nullable<bool>)v["ErrorCleared"];
            partition.HiddenSectors = (Nullable<System.UInt32>)v["HiddenSectors"];
            partition.ErrorDescription = (System.String)v["ErrorDescription"];
            partition.ErrorMethodology = (System.String)v["ErrorMethodology"];
            partition.Index = (Nullable<System.UInt32>)v["Index"];
            // This overwrites the field initializer's one-element array, even with null.
            partition.IdentifyingDescriptions = (string[])v["IdentifyingDescriptions"];
            partition.LastErrorCode = (Nullable<System.UInt32>)v["LastErrorCode"];
            partition.MaxQuiesceTime = (Nullable<System.UInt64>)v["MaxQuiesceTime"];
            partition.Name = (System.String)v["Name"];
            partition.NumberOfBlocks = (Nullable<System.UInt64>)v["NumberOfBlocks"];
            partition.PNPDeviceID = (System.String)v["PNPDeviceID"];
            // The null check is required because Array.ConvertAll rejects a null array; the
            // elements produced are never null.
            partition.PowerManagementCapabilities = (v["PowerManagementCapabilities"] == null) ? null : Array.ConvertAll((System.UInt16[])v["PowerManagementCapabilities"], c => (Nullable<System.UInt16>)c);
            partition.PowerManagementSupported = (v["PowerManagementSupported"] == null) ? (Nullable<bool>)null : (Nullable<bool>)v["PowerManagementSupported"];
            partition.PrimaryPartition = (v["PrimaryPartition"] == null) ? (Nullable<bool>)null : (Nullable<bool>)v["PrimaryPartition"];
            partition.Purpose = (System.String)v["Purpose"];
            partition.RewritePartition = (v["RewritePartition"] == null) ? (Nullable<bool>)null : (Nullable<bool>)v["RewritePartition"];
            partition.Size = (Nullable<System.UInt64>)v["Size"];
            partition.StartingOffset = (Nullable<System.UInt64>)v["StartingOffset"];
            partition.Status = (System.String)v["Status"];
            partition.StatusInfo = (Nullable<System.UInt16>)v["StatusInfo"];
            partition.SystemCreationClassName = (System.String)v["SystemCreationClassName"];
            partition.SystemName = (System.String)v["SystemName"];
            partition.Type = (System.String)v["Type"];
            partition.__RELPATH = (System.String)v["__RELPATH"];
            return partition;
        }

    }
}
