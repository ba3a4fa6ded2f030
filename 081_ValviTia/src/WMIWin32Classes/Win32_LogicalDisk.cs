/*
 * Turns a WMI Win32_LogicalDisk ManagementObject into an object with public fields named after the
 * WMI properties, such as free space, size, file system and volume details. The explicit cast
 * reads through a ManagementBaseObject view of the source. The first four properties go through
 * PropertyData from the Properties collection and the rest through the indexer. Numbers and
 * booleans land in nullable fields, so absent properties become null; InstallDate is the exception
 * and falls back to DateTime.MinValue.
 */
using System;
using System.Management;

namespace ValviTia.WMIWin32Classes
{
    public class Win32_LogicalDisk
    {
        public Nullable<UInt16> Access;
        public Nullable<UInt16> Availability;
        public Nullable<UInt64> BlockSize;
        public String Caption;
        public Nullable<bool> Compressed;
        public Nullable<uint> ConfigManagerErrorCode;
        public Nullable<bool> ConfigManagerUserConfig;
        public String CreationClassName;
        public String Description;
        public String DeviceID;
        public Nullable<uint> DriveType;
        public Nullable<bool> ErrorCleared;
        public String ErrorDescription;
        public String ErrorMethodology;
        public String FileSystem;
        /// <summary>
        /// FreeSpace and Size can both be null, so check HasValue before doing arithmetic with
        /// them.
        /// </summary>
        public Nullable<UInt64> FreeSpace;
        public DateTime InstallDate;
        public Nullable<uint> LastErrorCode;
        public Nullable<uint> MaximumComponentLength;
        /// <summary>
        /// Stored as a number here, while the disk drive class keeps its MediaType as a string; the
        /// cast must match whichever boxed type WMI returns.
        /// </summary>
        public Nullable<uint> MediaType;
        public String Name;
        public Nullable<UInt64> NumberOfBlocks;
        public String PNPDeviceID;
        public Nullable<UInt16>[] PowerManagementCapabilities;
        public Nullable<bool> PowerManagementSupported;
        public String ProviderName;
        public String Purpose;
        public Nullable<bool> QuotasDisabled;
        public Nullable<bool> QuotasIncomplete;
        public Nullable<bool> QuotasRebuilding;
        public Nullable<UInt64> Size;
        public String Status;
        public UInt16? StatusInfo;
        public Nullable<bool> SupportsDiskQuotas;
        public Nullable<bool> SupportsFileBasedCompression;
        public String SystemCreationClassName;
        public String SystemName;
        public Nullable<bool> VolumeDirty;
        public String VolumeName;
        public String VolumeSerialNumber;
        public string __RELPATH;
        /// <summary>
        /// The cast never assigns this field, so it stays null; unlike the other two classes, the
        /// source object is not kept.
        /// </summary>
        private ManagementObject logicaldisk;

        /// <summary>
        /// A null property gives a null field, and a boxed value of a type other than the cast
        /// target throws InvalidCastException, which aborts the whole conversion.
        /// </summary>
        public static explicit operator Win32_LogicalDisk(ManagementObject logical)
        {
            Win32_LogicalDisk obj = new Win32_LogicalDisk();
            // Both the indexer and the Properties collection used below belong to
            // ManagementBaseObject, so reading through this base-class reference is enough.
            System.Management.ManagementBaseObject PARAM = (ManagementBaseObject)logical;
            // A missing date leaves InstallDate at DateTime.MinValue instead of throwing on the
            // conversion.
            if (PARAM["InstallDate"] != null)
            {
                obj.InstallDate = ManagementDateTimeConverter.ToDateTime((System.String)PARAM["InstallDate"]);
            }
            // _Caption is reused for the next three properties. Each PropertyData.Value is read
            // with the same null check and cast pattern as the indexer reads below.
            System.Management.PropertyData _Caption = PARAM.Properties["Caption"];
            obj.Caption = (System.String)_Caption.Value;
            _Caption = PARAM.Properties["Compressed"];
            // A null Value gives a null Compressed, and a boxed bool gives true or false.
            obj.Compressed = (_Caption.Value == null) ? (Nullable<bool>)null : (Nullable<bool>)_Caption.Value;
            _Caption = PARAM.Properties["ConfigManagerErrorCode"];
            obj.ConfigManagerErrorCode = (Nullable<System.UInt32>)_Caption.Value;
            _Caption = PARAM.Properties["ConfigManagerUserConfig"];
            obj.ConfigManagerUserConfig = (_Caption.Value == null) ? (Nullable<bool>)null : (Nullable<bool>)_Caption.Value;
            obj.Availability = (Nullable<System.UInt16>)PARAM["Availability"];
            obj.Access = (Nullable<System.UInt16>)PARAM["Access"];
            obj.BlockSize = (Nullable<System.UInt64>)PARAM["BlockSize"];
            // The value goes through the object o first; a null DeviceID is still null after the
            // string cast.
            object o = PARAM["DeviceID"];
            obj.DeviceID = (System.String)o;
            obj.DriveType = (Nullable<System.UInt32>)PARAM["DriveType"];
            obj.ErrorCleared = (PARAM["ErrorCleared"] == null) ? (Nullable<bool>)null : (Nullable<bool>)PARAM["ErrorCleared"];
            obj.ErrorDescription = (System.String)PARAM["ErrorDescription"];
            obj.ErrorMethodology = (System.String)PARAM["ErrorMethodology"];
            obj.LastErrorCode = (Nullable<System.UInt32>)PARAM["LastErrorCode"];
            obj.FileSystem = (System.String)PARAM["FileSystem"];
            obj.FreeSpace = (Nullable<System.UInt64>)PARAM["FreeSpace"];
            obj.MaximumComponentLength = (Nullable<System.UInt32>)PARAM["MaximumComponentLength"];
            obj.MediaType = (Nullable<System.UInt32>)PARAM["MediaType"];
            obj.Name = (System.String)PARAM["Name"];
            obj.NumberOfBlocks = (Nullable<System.UInt64>)PARAM["NumberOfBlocks"];
            obj.PNPDeviceID = (System.String)PARAM["PNPDeviceID"];
            // The null check is needed because Array.ConvertAll throws on a null array; when
            // present, each UInt16 becomes a non-null UInt16?.
            obj.PowerManagementCapabilities = (PARAM["PowerManagementCapabilities"] == null) ? null : Array.ConvertAll((System.UInt16[])PARAM["PowerManagementCapabilities"], v => (Nullable<System.UInt16>)v);
            obj.PowerManagementSupported = (PARAM["PowerManagementSupported"] == null) ? (Nullable<bool>)null : (Nullable<bool>)PARAM["PowerManagementSupported"];
            obj.ProviderName = (System.String)PARAM["ProviderName"];
            obj.Purpose = (System.String)PARAM["Purpose"];
            obj.QuotasDisabled = (PARAM["QuotasDisabled"] == null) ? (Nullable<bool>)null : (Nullable<bool>)PARAM["QuotasDisabled"];
            obj.QuotasIncomplete = (PARAM["QuotasIncomplete"] == null) ? (Nullable<bool>)null : (Nullable<bool>)PARAM["QuotasIncomplete"];
            obj.QuotasRebuilding = (PARAM["QuotasRebuilding"] == null) ? (Nullable<bool>)null : (Nullable<bool>)PARAM["QuotasRebuilding"];
            obj.Size = (Nullable<System.UInt64>)PARAM["Size"];
            obj.Status = (System.String)PARAM["Status"];
            obj.StatusInfo = (Nullable<System.UInt16>)PARAM["StatusInfo"];
            obj.SupportsDiskQuotas = (PARAM["SupportsDiskQuotas"] == null) ? (Nullable<bool>)null : (Nullable<bool>)PARAM["SupportsDiskQuotas"];
            obj.SupportsFileBasedCompression = (PARAM["SupportsFileBasedCompression"] == null) ? (Nullable<bool>)null : (Nullable<bool>)PARAM["SupportsFileBasedCompression"];
            obj.SystemCreationClassName = (System.String)PARAM["SystemCreationClassName"];
            obj.SystemName = (System.String)PARAM["SystemName"];
            // VolumeDirty is three-state like the other booleans; null means WMI gave no value.
            obj.VolumeDirty = (PARAM["VolumeDirty"] == null) ? (Nullable<bool>)null : (Nullable<bool>)PARAM["VolumeDirty"];
            obj.VolumeName = (System.String)PARAM["VolumeName"];
            obj.VolumeSerialNumber = (System.String)PARAM["VolumeSerialNumber"];
            // __RELPATH is the WMI system property with the instance's relative path within its
            // class.
            obj.__RELPATH = (System.String)PARAM["__RELPATH"];
            return obj;
        }
    }
}
