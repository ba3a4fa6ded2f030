/*
 * Turns a WMI Win32_DiskDrive ManagementObject into a plain object whose public fields carry the
 * same names as the WMI properties. A drive is built only through the explicit cast from
 * ManagementObject. The cast reads each property once by name and stores it in a field of matching
 * C# type, so the fields are a snapshot taken at cast time. The cast also keeps the source object
 * and sets up two fields that WMI data does not fill: IsGPT and an empty volume list.
 */
using System;
using System.Collections.Generic;
using System.Management;

namespace ValviTia.WMIWin32Classes
{
    /// <summary>
    /// Nullable fields hold null when WMI gave no value for that property, and string and array
    /// fields hold a plain null in the same case.
    /// </summary>
    public class Win32_DiskDrive
    {
        public Nullable<UInt16> Availability;
        public Nullable<uint> BytesPerSector;
        public UInt16[] Capabilities;
        public string[] CapabilityDescriptions;
        public String Caption;
        public String CompressionMethod;
        public Nullable<uint> ConfigManagerErrorCode;
        public Nullable<bool> ConfigManagerUserConfig;
        public String CreationClassName;
        public Nullable<UInt64> DefaultBlockSize;
        public String Description;
        public String DeviceID;
        public Nullable<bool> ErrorCleared;
        public String ErrorDescription;
        public String ErrorMethodology;
        public String FirmwareRevision;
        public Nullable<uint> Index;
        public DateTime InstallDate;
        public String InterfaceType;
        public Nullable<uint> LastErrorCode;
        public String Manufacturer;
        public Nullable<UInt64> MaxBlockSize;
        public Nullable<UInt64> MaxMediaSize;
        public Nullable<bool> MediaLoaded;
        public String MediaType;
        public Nullable<UInt64> MinBlockSize;
        public String Model;
        public String Name;
        public Nullable<bool> NeedsCleaning;
        public Nullable<uint> NumberOfMediaSupported;
        public Nullable<uint> Partitions;
        public String PNPDeviceID;
        /// <summary>
        /// The element type is nullable, but the cast fills this from a UInt16[], so every element
        /// it produces has a value; only the array itself can be null.
        /// </summary>
        public Nullable<UInt16>[] PowerManagementCapabilities;
        public Nullable<bool> PowerManagementSupported;
        public Nullable<UInt32> SCSIBus;
        public Nullable<UInt16> SCSILogicalUnit;
        public Nullable<UInt16> SCSIPort;
        public Nullable<UInt16> SCSITargetId;
        public Nullable<UInt32> SectorsPerTrack;
        public String SerialNumber;
        public Nullable<uint> Signature;
        public Nullable<UInt64> Size;
        public String Status;
        public Nullable<UInt16> StatusInfo;
        public String SystemCreationClassName;
        public String SystemName;
        public Nullable<UInt64> TotalCylinders;
        public Nullable<uint> TotalHeads;
        public Nullable<UInt64> TotalSectors;
        public Nullable<UInt64> TotalTracks;
        public Nullable<uint> TracksPerCylinder;
        public String __RELPATH;
        /// <summary>
        /// Not read from WMI. The cast always sets it to false, so a true value has to be assigned
        /// after conversion.
        /// </summary>
        public bool IsGPT;
        /// <summary>
        /// Holds the ManagementObject this drive was built from, by reference; only code inside
        /// this class can reach it.
        /// </summary>
        private ManagementObject disk;
        /// <summary>
        /// The cast sets this to an empty list, never null, so volumes can be added without a null
        /// check.
        /// </summary>
        public List<Win32_Volume> volumes;

        /// <summary>
        /// Each (Nullable&lt;T&gt;)v[name] is an unboxing cast. A null property gives a null field,
        /// but a boxed value of any type other than exactly T throws InvalidCastException. So each
        /// field's type must match the type WMI boxes for that property. Any exception here, from a
        /// cast or the date parse, ends the conversion and no drive is returned.
        /// </summary>
        public static explicit operator Win32_DiskDrive(ManagementObject v)
        {
            Win32_DiskDrive drive = new Win32_DiskDrive();
            // Without this guard, a missing date would throw on the conversion. When the guard
            // skips the assignment, InstallDate stays at default(DateTime), which is
            // DateTime.MinValue, so callers cannot tell "absent" from that value.
            if (v["InstallDate"] != null)
            {
                // ToDateTime parses the DMTF-format date string that WMI uses; a malformed string
                // throws here.
                drive.InstallDate = ManagementDateTimeConverter.ToDateTime((System.String)v["InstallDate"]);
            }
            drive.disk = v;
            drive.Availability = (Nullable<System.UInt16>)v["Availability"];
            drive.BytesPerSector = (Nullable<System.UInt32>)v["BytesPerSector"];
            // A null property leaves Capabilities null; otherwise the array from WMI is stored as
            // one unit, without converting its elements.
            drive.Capabilities = (v["Capabilities"] != null) ? (System.UInt16[])v["Capabilities"] : null;
            drive.CapabilityDescriptions = (string[])v["CapabilityDescriptions"];
            drive.Caption = (System.String)v["Caption"];
            drive.CompressionMethod = (System.String)v["CompressionMethod"];
            drive.ConfigManagerErrorCode = (Nullable<System.UInt32>)v["ConfigManagerErrorCode"];
            drive.ConfigManagerUserConfig = (v["ConfigManagerUserConfig"] == null) ? (Nullable<bool>)null : (Nullable<bool>)v["ConfigManagerUserConfig"];
            drive.CreationClassName = (System.String)v["CreationClassName"];
            drive.DefaultBlockSize = (Nullable<System.UInt64>)v["DefaultBlockSize"];
            drive.Description = (System.String)v["Description"];
            drive.DeviceID = (System.String)v["DeviceID"];
            drive.ErrorCleared = (v["ErrorCleared"] == null) ? (Nullable<bool>)null : (Nullable<bool>)v["ErrorCleared"];
            drive.ErrorDescription = (System.String)v["ErrorDescription"];
            drive.ErrorMethodology = (System.String)v["ErrorMethodology"];
            drive.FirmwareRevision = (System.String)v["FirmwareRevision"];
            drive.Index = (Nullable<System.UInt32>)v["Index"];
            drive.InterfaceType = (System.String)v["InterfaceType"];
            drive.LastErrorCode = (Nullable<System.UInt32>)v["LastErrorCode"];
            drive.Manufacturer = (System.String)v["Manufacturer"];
            drive.MaxBlockSize = (Nullable<System.UInt64>)v["MaxBlockSize"];
            drive.MaxMediaSize = (Nullable<System.UInt64>)v["MaxMediaSize"];
            drive.MediaLoaded = (v["MediaLoaded"] == null) ? (Nullable<bool>)null : (Nullable<bool>)v["MediaLoaded"];
            drive.MediaType = (System.String)v["MediaType"];
            drive.MinBlockSize = (Nullable<System.UInt64>)v["MinBlockSize"];
            drive.Model = (System.String)v["Model"];
            drive.Name = (System.String)v["Name"];
            drive.NeedsCleaning = (v["NeedsCleaning"] == null) ? (Nullable<bool>)null : (Nullable<bool>)v["NeedsCleaning"];
            drive.NumberOfMediaSupported = (Nullable<System.UInt32>)v["NumberOfMediaSupported"];
            drive.Partitions = (Nullable<System.UInt32>)v["Partitions"];
            drive.PNPDeviceID = (System.String)v["PNPDeviceID"];
            // The guard is needed because Array.ConvertAll throws ArgumentNullException on a null
            // array. Each UInt16 is lifted to UInt16?, so {4, 5} becomes {4, 5} with no null
            // elements.
            drive.PowerManagementCapabilities = (v["PowerManagementCapabilities"] != null) ? Array.ConvertAll((System.UInt16[])v["PowerManagementCapabilities"], c => (Nullable<System.UInt16>)c) : null;
            drive.PowerManagementSupported = (v["PowerManagementSupported"] == null) ? (Nullable<bool>)null : (Nullable<bool>)v["PowerManagementSupported"];
            drive.SCSIBus = (Nullable<System.UInt32>)v["SCSIBus"];
            drive.SCSILogicalUnit = (Nullable<System.UInt16>)v["SCSILogicalUnit"];
            drive.SCSIPort = (Nullable<System.UInt16>)v["SCSIPort"];
            drive.SCSITargetId = (Nullable<System.UInt16>)v["SCSITargetId"];
            drive.SectorsPerTrack = (Nullable<System.UInt32>)v["SectorsPerTrack"];
            drive.SerialNumber = (System.String)v["SerialNumber"];
            drive.Signature = (Nullable<System.UInt32>)v["Signature"];
            drive.Size = (Nullable<System.UInt64>)v["Size"];
            drive.Status = (System.String)v["Status"];
            drive.StatusInfo = (Nullable<System.UInt16>)v["StatusInfo"];
            drive.SystemCreationClassName = (System.String)v["SystemCreationClassName"];
            drive.SystemName = (System.String)v["SystemName"];
            drive.TotalCylinders = (Nullable<System.UInt64>)v["TotalCylinders"];
            drive.TotalHeads = (Nullable<System.UInt32>)v["TotalHeads"];
            drive.TotalSectors = (Nullable<System.UInt64>)v["TotalSectors"];
            drive.TotalTracks = (Nullable<System.UInt64>)v["TotalTracks"];
            drive.TracksPerCylinder = (Nullable<System.UInt32>)v["TracksPerCylinder"];
            // __RELPATH is the WMI system property holding the instance's relative path, which
            // identifies it within its class.
            drive.__RELPATH = (System.String)v["__RELPATH"];
            drive.IsGPT = false;
            drive.volumes = new List<Win32_Volume>();
            return drive;
        }

    }
}
