/*
 * Turns WMI storage objects into typed C# classes and wraps the WQL queries and storage method
 * calls that produce and act on them. The volume type copies a Win32_Volume instance field by
 * field, while the query helpers run a SELECT or ASSOCIATORS query against a caller-given
 * ManagementScope and convert each result. When a query returns nothing, each helper logs a
 * message, writes it to varglobal.result and returns an empty list or null. MSFT_Disk keeps its
 * source ManagementObject so its methods can invoke storage methods on it and load its partitions
 * through varglobal.mainScope. GptType maps partition type GUID strings to display names.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Globalization;
using System.ComponentModel;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using ValviTia.WMIStorageApi;
using DiskCloningClasses;
using ValviTia.Utility;
using System.IO;

namespace ValviTia
{
    namespace WMIWin32Classes
    {
        /// <summary>
        /// Typed copy of one Win32_Volume instance, filled only by the explicit conversion below.
        /// Nullable numeric and flag fields keep an absent WMI value apart from zero or false,
        /// while most string fields turn an absent value into "".
        /// </summary>
        public class Win32_Volume
        {
            /// <summary>
            /// Source object kept by the conversion; a Win32_Volume created with new leaves it
            /// null.
            /// </summary>
            private ManagementObject volume;

            public ushort? Access;
            public bool? Automount;
            public ushort? Availability;
            public ulong? BlockSize;
            public ulong? Capacity;
            public string Caption;
            public bool? Compressed;
            public uint? ConfigManagerErrorCode;
            public bool? ConfigManagerUserConfig;
            public string CreationClassName;
            public string Description;
            public string DeviceID;
            public bool? DirtyBitSet;
            public string DriveLetter;
            public uint? DriveType;
            public bool? ErrorCleared;
            public string ErrorDescription;
            public string ErrorMethodology;
            public string FileSystem;
            public ulong? FreeSpace;
            public bool? IndexingEnabled;
            /// <summary>
            /// Not nullable, so a volume without an install date keeps default(DateTime) instead of
            /// null.
            /// </summary>
            public DateTime InstallDate;
            public string Label;
            public uint? LastErrorCode;
            public uint? MaximumFileNameLength;
            public string Name;
            public ulong? NumberOfBlocks;
            public string PNPDeviceID;
            /// <summary>
            /// Element type is nullable to match the other numeric fields; the whole array stays
            /// null when WMI gives no list.
            /// </summary>
            public ushort?[] PowerManagementCapabilities;
            public bool? PowerManagementSupported;
            public string Purpose;
            public bool? QuotasEnabled;
            public bool? QuotasIncomplete;
            public bool? QuotasRebuilding;
            public string Status;
            public ushort? StatusInfo;
            public string SystemCreationClassName;
            public string SystemName;
            public uint? SerialNumber;
            public bool? SupportsDiskQuotas;
            public bool? SupportsFileBasedCompression;
            public string __RELPATH;

            /// <summary>
            /// The conversion always sets this to false, so it becomes true only if a caller
            /// assigns it.
            /// </summary>
            public bool IsWinVolume;

            /// <summary>
            /// The conversion does not set any of the extent fields, so they keep their defaults
            /// (null, false, 0) until assigned.
            /// </summary>
            internal NativeMethods.DiskExtent[] VolumeExtents;
            public bool HasMultipleExtents;
            public bool IsSpanned;
            public ulong? StartingOffset;
            public Int64 ExtentSize;

            /// <summary>
            /// Copies every listed property from v into a new instance. Nullable value fields get
            /// null when the property is null. Unboxing to the exact type throws
            /// InvalidCastException if WMI boxes a different type, such as uint where ushort is
            /// expected. A property missing from the class makes the indexer throw, and only
            /// DriveLetter catches that.
            /// </summary>
            public static explicit operator Win32_Volume(ManagementObject v)
            {
                Win32_Volume WMIVolume = new Win32_Volume();

                // DriveLetter is the one guarded property: an indexer failure or a non-string
                // value both end in "", so drive-less volumes still convert.
                try
                {
                    WMIVolume.DriveLetter = (string)v["DriveLetter"];
                }
                catch (Exception)
                {
                    WMIVolume.DriveLetter = "";
                }

                // InstallDate comes as a DMTF datetime string, which ManagementDateTimeConverter
                // parses; a null skips the parse and the default date stays.
                if (v["InstallDate"] != null)
                {
                    WMIVolume.InstallDate = ManagementDateTimeConverter.ToDateTime((string)v["InstallDate"]);
                }

                // Kept so the instance still refers to the WMI object it was built from.
                WMIVolume.volume = v;
                WMIVolume.Access = v["Access"] == null ? (ushort?)null : (ushort?)v["Access"];
                WMIVolume.Automount = v["Automount"] == null ? (bool?)null : (bool?)v["Automount"];
                WMIVolume.Availability = v["Availability"] == null ? (ushort?)null : (ushort?)v["Availability"];
                WMIVolume.BlockSize = v["BlockSize"] == null ? (ulong?)null : (ulong?)v["BlockSize"];
                WMIVolume.Capacity = v["Capacity"] == null ? (ulong?)null : (ulong?)v["Capacity"];
                // String properties use the opposite rule from numeric ones: null becomes "", so
                // callers can compare Caption, Label, Name and the like without null checks.
                WMIVolume.Caption = v["Caption"] != null ? (string)v["Caption"] : ""; ;
                WMIVolume.Compressed = v["Compressed"] == null ? (bool?)null : (bool?)v["Compressed"];
                WMIVolume.ConfigManagerErrorCode = (v["ConfigManagerErrorCode"]) == null ? (uint?)null : (uint?)v["ConfigManagerErrorCode"];
                WMIVolume.ConfigManagerUserConfig = v["ConfigManagerUserConfig"] == null ? (bool?)null : (bool?)v["ConfigManagerUserConfig"];
                WMIVolume.CreationClassName = v["CreationClassName"] != null ? (string)v["CreationClassName"] : "";
                WMIVolume.Description = v["Description"] != null ? (string)v["Description"] : "";
                WMIVolume.DriveType = v["DriveType"] == null ? (uint?)null : (uint?)v["DriveType"];
                WMIVolume.DeviceID = v["DeviceID"] != null ? (string)v["DeviceID"] : "";
                WMIVolume.ErrorCleared = v["ErrorCleared"] == null ? (bool?)null : (bool?)v["ErrorCleared"];
                WMIVolume.ErrorDescription = v["ErrorDescription"] != null ? (string)v["ErrorDescription"] : "";
                WMIVolume.ErrorMethodology = v["ErrorMethodology"] != null ? (string)v["ErrorMethodology"] : "";
                WMIVolume.FileSystem = v["FileSystem"] != null ? (string)v["FileSystem"] : "";
                WMIVolume.FreeSpace = v["FreeSpace"] == null ? (ulong?)null : (ulong?)v["FreeSpace"];
                WMIVolume.IndexingEnabled = v["IndexingEnabled"] == null ? (bool?)null : (bool?)v["IndexingEnabled"];
                WMIVolume.Label = v["Label"] != null ? (string)v["Label"] : "";
                WMIVolume.LastErrorCode = v["LastErrorCode"] == null ? (uint?)null : (uint?)v["LastErrorCode"];
                WMIVolume.MaximumFileNameLength = v["MaximumFileNameLength"] == null ? (uint?)null : (uint?)v["MaximumFileNameLength"];
                WMIVolume.Name = v["Name"] != null ? (string)v["Name"] : "";
                WMIVolume.NumberOfBlocks = v["NumberOfBlocks"] == null ? (ulong?)null : (ulong?)v["NumberOfBlocks"];
                WMIVolume.PNPDeviceID = v["PNPDeviceID"] != null ? (string)v["PNPDeviceID"] : "";
                // Array.ConvertAll lifts each ushort to ushort?, so a WMI list of 3 values becomes
                // a 3-element nullable array, and an absent list stays null rather than empty.
                WMIVolume.PowerManagementCapabilities = v["PowerManagementCapabilities"] != null ? Array.ConvertAll((ushort[])v["PowerManagementCapabilities"], c => (ushort?)c) : null;
                WMIVolume.PowerManagementSupported = v["PowerManagementSupported"] == null ? (bool?)null : (bool?)v["PowerManagementSupported"];
                WMIVolume.Purpose = v["Purpose"] != null ? (string)v["Purpose"] : "";
                WMIVolume.QuotasEnabled = v["QuotasEnabled"] == null ? (bool?)null : (bool?)v["QuotasEnabled"];
                WMIVolume.QuotasIncomplete = v["QuotasIncomplete"] == null ? (bool?)null : (bool?)v["QuotasIncomplete"];
                WMIVolume.QuotasRebuilding = v["QuotasRebuilding"] == null ? (bool?)null : (bool?)v["QuotasRebuilding"];
                WMIVolume.SerialNumber = v["SerialNumber"] == null ? (uint?)null : (uint?)v["SerialNumber"];
                WMIVolume.Status = v["Status"] != null ? (string)v["Status"] : "";
                WMIVolume.StatusInfo = v["StatusInfo"] == null ? (ushort?)null : (ushort?)v["StatusInfo"];
                WMIVolume.SupportsDiskQuotas = v["SupportsDiskQuotas"] == null ? (bool?)null : (bool?)v["SupportsDiskQuotas"];
                WMIVolume.SupportsFileBasedCompression = v["SupportsFileBasedCompression"] == null ? (bool?)null : (bool?)v["SupportsFileBasedCompression"];
                WMIVolume.SystemCreationClassName = v["SystemCreationClassName"] != null ? (string)v["SystemCreationClassName"] : "";
                WMIVolume.SystemName = v["SystemName"] != null ? (string)v["SystemName"] : "";
                // Relative object path of the volume, kept in the same form that the ASSOCIATORS
                // helpers below wrap in braces.
                WMIVolume.__RELPATH = v["__RELPATH"] != null ? (string)v["__RELPATH"] : "";

                // Set explicitly so every converted volume starts as false whatever the caller's
                // defaults are.
                WMIVolume.IsWinVolume = false;

                return WMIVolume;
            }
        }

        /// <summary>
        /// Static query helpers with no state of their own. Each builds one WQL string, runs it
        /// synchronously through a ManagementObjectSearcher, and disposes the searcher and the
        /// result collection before returning.
        /// </summary>
        public class WMIWin32Functions
        {
            /// <summary>
            /// Looks up instances of className whose UniqueId equals uniqueId, and returns the
            /// object WMIUtilities picks from the matches. When nothing matches it returns null
            /// after recording the message.
            /// </summary>
            public static ManagementObject GetObjectById(string uniqueId, string className, ManagementScope scope)
            {
                ManagementObject deviceObject =null;

                // WQL string literals here are double-quoted, so backslashes are doubled first and
                // then quotes are escaped; the order matters, because escaping quotes first would
                // double the backslashes it adds. Example: a\b"c becomes a\\b\"c.
                var _uniqueId = uniqueId.Replace("\\", "\\\\").Replace("\"", "\\\"");

                // Initialize an object searcher
                string queryString = string
                    .Format(CultureInfo.InvariantCulture, "SELECT * FROM {0} WHERE UniqueId=\"{1}\"", className, _uniqueId);
                SelectQuery deviceQuery = new SelectQuery(queryString);

                using (ManagementObjectSearcher st = new ManagementObjectSearcher(scope, deviceQuery))
                {
                    // Ensure we actually have results to enumerate
                    using (ManagementObjectCollection managementObjects = st.Get())
                    {
                        if (managementObjects.Count == 0)
                        {
                            // The message shows the unescaped uniqueId, as the caller passed it.
                            Utilities.log(String.Format(CultureInfo.CurrentCulture,
                        "No {0} could be found with name \"{1}\"",
                        className, uniqueId));

                            // varglobal.result is written only on this empty path, so a later
                            // successful lookup leaves an earlier message in place.
                            varglobal.result = String.Format(CultureInfo.CurrentCulture,
                        "No {0} could be found with name \"{1}\"",
                        className, uniqueId);
                        }
                        else
                        {
                            // Only the object returned by GetFirstObjectFromCollection is passed
                            // back; other matches are not returned.
                            deviceObject = WMIUtilities.GetFirstObjectFromCollection(managementObjects);
                        }
                        return deviceObject;
                    }
                }
            }

            /// <summary>
            /// Selects every instance of className and converts each one with the Win32_DiskDrive
            /// explicit conversion. className goes into the query as given, so it must name a class
            /// whose instances that conversion accepts.
            /// </summary>
            public static List<Win32_DiskDrive> GetDiskCollection(string className, ManagementScope scope)
            {
                // Setup blank query
                List<Win32_DiskDrive> deviceObject = new List<Win32_DiskDrive>();

                // Initialize an object searcher
                string queryString = string
                    .Format(CultureInfo.InvariantCulture, "SELECT * FROM {0}", className);
                SelectQuery deviceQuery = new SelectQuery(queryString);

                using (ManagementObjectSearcher st = new ManagementObjectSearcher(scope, deviceQuery))
                {
                    // Ensure we actually have results to enumerate
                    using (ManagementObjectCollection managementObjects = st.Get())
                    {
                        // An empty result returns the empty list rather than null, so callers can
                        // iterate without a null check.
                        if (managementObjects.Count == 0 || managementObjects == null)
                        {
                            Utilities.log(String.Format(CultureInfo.CurrentCulture,
                        "No {0} could be found",
                        className));

                            varglobal.result = String.Format(CultureInfo.CurrentCulture,
                        "No {0} could be found",
                        className);

                            return deviceObject;
                        }
                        else
                        {
                            // The conversions run one by one; if any throws, the exception leaves
                            // the method and the items already converted are discarded.
                            foreach (ManagementObject disk in managementObjects)
                            {
                                Win32_DiskDrive b = (Win32_DiskDrive)disk;
                                deviceObject.Add(b);
                            }
                        }

                        return deviceObject;
                    }
                }
            }

            /// <summary>
            /// Returns the MSFT_Partition instances whose DiskId matches diskId, converted with the
            /// MSFT_Partition explicit conversion, or an empty list when there are none.
            /// </summary>
            public static List<MSFT_Partition> GetPartitionsByDiskId(string diskId, ManagementScope scope)
            {
                // This query quotes the literal with single quotes, so backslashes are doubled and
                // single quotes escaped. Example: a\b'c becomes a\\b\'c.
                var id = diskId.Replace("\\", "\\\\").Replace("'", "\\'");

                // Setup blank query
                List<MSFT_Partition> partitions = new List<MSFT_Partition>();

                // Initialize an object searcher
                string queryString = string
                    .Format(CultureInfo.InvariantCulture, "SELECT * FROM {0} WHERE DiskId='{1}'", "MSFT_Partition", id);
                // The class name is fixed here, unlike GetDiskCollection and GetVolumeCollection,
                // which take it from the caller.
                SelectQuery deviceQuery = new SelectQuery(queryString);

                using (ManagementObjectSearcher st = new ManagementObjectSearcher(scope, deviceQuery))
                {
                    // Ensure we actually have results to enumerate
                    using (ManagementObjectCollection managementObjects = st.Get())
                    {
                        if (managementObjects.Count == 0 || managementObjects == null)
                        {
                            Utilities.log(String.Format(CultureInfo.CurrentCulture,
                        "No {0} could be found",
                        "MSFT_Partition"));

                            varglobal.result = String.Format(CultureInfo.CurrentCulture,
                        "No {0} could be found",
                        "MSFT_Partition");

                            return partitions;
                        }
                        else
                        {
                            foreach (ManagementObject disk in managementObjects)
                            {
                                MSFT_Partition b = (MSFT_Partition)disk;
                                partitions.Add(b);
                            }
                        }

                        return partitions;
                    }
                }
            }

            /// <summary>
            /// Selects all instances of className and converts each one with the Win32_Volume
            /// conversion above, so className must name a class whose instances carry the
            /// properties that conversion reads without guards.
            /// </summary>
            public static List<Win32_Volume> GetVolumeCollection(string className, ManagementScope scope)
            {
                // Setup blank query
                List<Win32_Volume> deviceObject = new List<Win32_Volume>();

                // Initialize an object searcher
                string queryString = string
                    .Format(CultureInfo.InvariantCulture, "SELECT * FROM {0}", className);
                SelectQuery deviceQuery = new SelectQuery(queryString);

                using (ManagementObjectSearcher st = new ManagementObjectSearcher(scope, deviceQuery))
                {
                    // Ensure we actually have results to enumerate
                    using (ManagementObjectCollection managementObjects = st.Get())
                    {
                        if (managementObjects.Count == 0 || managementObjects == null)
                        {
                            Utilities.log(String.Format(CultureInfo.CurrentCulture,
                        "No {0} could be found",
                        className));

                            varglobal.result = String.Format(CultureInfo.CurrentCulture,
                        "No {0} could be found",
                        className);

                            return deviceObject;
                        }
                        else
                        {
                            foreach (ManagementObject disk in managementObjects)
                            {
                                // Per-item exceptions from the conversion, such as a mismatched
                                // boxed type, propagate out and end the call.
                                Win32_Volume b = (Win32_Volume)disk;
                                deviceObject.Add(b);
                            }
                        }

                        return deviceObject;
                    }
                }
            }

            /// <summary>
            /// Reads every MSFT_PartitionToVolume association and keeps only its two endpoint
            /// references. It returns an empty list when there are none.
            /// </summary>
            public static List<MSFT_PartitionToVolume> GetPartitionToVolume(ManagementScope scope)
            {
                // Setup blank query
                List<MSFT_PartitionToVolume> deviceObject = new List<MSFT_PartitionToVolume>();

                // Initialize an object searcher
                string queryString = string
                    .Format(CultureInfo.InvariantCulture, "SELECT * FROM {0}", "MSFT_PartitionToVolume");
                SelectQuery deviceQuery = new SelectQuery(queryString);

                using (ManagementObjectSearcher st = new ManagementObjectSearcher(scope, deviceQuery))
                {
                    // Ensure we actually have results to enumerate
                    using (ManagementObjectCollection managementObjects = st.Get())
                    {
                        if (managementObjects.Count == 0 || managementObjects == null)
                        {
                            Utilities.log(String.Format(CultureInfo.CurrentCulture,
                        "No {0} could be found",
                        "MSFT_PartitionToVolume"));

                            varglobal.result = String.Format(CultureInfo.CurrentCulture,
                        "No {0} could be found",
                        "MSFT_PartitionToVolume");

                            return deviceObject;
                        }
                        else
                        {
                            foreach (ManagementObject disk in managementObjects)
                            {
                                // Partition and Volume are the association's reference properties,
                                // read as object path strings. They are stored without being
                                // resolved, so callers match them against the paths of partition
                                // and volume objects themselves.
                                var partition = (string)disk["Partition"];
                                var volume = (string)disk["Volume"];

                                var obj = new MSFT_PartitionToVolume { partition = partition, volume = volume };
                                deviceObject.Add(obj);
                            }
                        }

                        return deviceObject;
                    }
                }
            }

            /// <summary>
            /// Uses the Win32_DiskDriveToDiskPartition association to find the partitions linked to
            /// the object at __RELPATH, normally a disk drive path. Each one is converted with the
            /// Win32_DiskPartition conversion.
            /// </summary>
            public static List<Win32_DiskPartition> GetPartitionsByRELPATH(string __RELPATH, ManagementScope scope)
            {
                List<Win32_DiskPartition> returnList = new List<Win32_DiskPartition>();

                // ASSOCIATORS OF needs the source object path inside braces. Example:
                // Win32_DiskDrive.DeviceID="X" becomes {Win32_DiskDrive.DeviceID="X"}. The path is
                // not escaped, so it must already be a valid WQL object path.
                var bracketedRELPATH = "{" + __RELPATH + "}";

                string formattedString = String.Format(CultureInfo.InvariantCulture,
                    "ASSOCIATORS OF {0} WHERE AssocClass=Win32_DiskDriveToDiskPartition",
                    bracketedRELPATH);
                ObjectQuery query = new ObjectQuery(formattedString);

                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query))
                {
                    // Ensure we actually have results to enumerate
                    using (ManagementObjectCollection managementObjects = searcher.Get())
                    {
                        if (managementObjects.Count == 0 || managementObjects == null)
                        {
                            Utilities.log(String.Format(CultureInfo.CurrentCulture,
                        "No {0} could be found",
                        "Win32_DiskPartition"));

                            varglobal.result = String.Format(CultureInfo.CurrentCulture,
                        "No {0} could be found",
                        "Win32_DiskPartition");

                            return returnList;
                        }
                        else
                        {
                            foreach (ManagementObject disk in managementObjects)
                            {
                                Win32_DiskPartition b = (Win32_DiskPartition)disk;
                                returnList.Add(b);
                            }
                        }

                        return returnList;
                    }
                }
            }

            /// <summary>
            /// Follows Win32_LogicalDiskToPartition from the object at __RELPATH, usually a
            /// partition path, and returns the associated object that WMIUtilities picks,
            /// unconverted.
            /// </summary>
            public static ManagementObject GetLogicalDiskByRELPATH(string __RELPATH, ManagementScope scope)
            {
                var bracketedRELPATH = "{" + __RELPATH + "}";

                string formattedString = String.Format(CultureInfo.InvariantCulture,
                    "ASSOCIATORS OF {0} WHERE AssocClass=Win32_LogicalDiskToPartition",
                    bracketedRELPATH);
                ObjectQuery query = new ObjectQuery(formattedString);

                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query))
                {
                    // Ensure we actually have results to enumerate
                    using (ManagementObjectCollection managementObjects = searcher.Get())
                    {
                        if (managementObjects.Count == 0 || managementObjects == null)
                        {
                            Utilities.log(String.Format(CultureInfo.CurrentCulture,
                        "No {0} could be found",
                        "Win32_DiskPartition"));

                            varglobal.result = String.Format(CultureInfo.CurrentCulture,
                        "No {0} could be found",
                        "Win32_DiskPartition");

                            // Unlike the list helpers, this one reports "not found" with null, so
                            // callers must null-check before using the result.
                            return null;
                        }
                        else
                        {
                            return WMIUtilities.GetFirstObjectFromCollection(managementObjects);
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the Win32_Volume instances whose property named _propertyName equals the
            /// value _property. Example: ("C:", "DriveLetter") builds SELECT * FROM Win32_Volume
            /// WHERE DriveLetter='C:'.
            /// </summary>
            public static List<Win32_Volume> GetVolumeByProperty(string _property, string _propertyName, ManagementScope scope)
            {
                var returnList = new List<Win32_Volume>();
                // Only the value is escaped for its single-quoted literal; _propertyName goes in
                // raw and must be a plain property name of Win32_Volume.
                _property = _property.Replace("\\", "\\\\").Replace("'", "\\'");

                // Placeholders are swapped: {1} takes the property name and {0} the value,
                // matching the argument order _property, _propertyName.
                var propQuery = String.Format(CultureInfo.InvariantCulture, "SELECT * FROM Win32_Volume WHERE {1}='{0}'",
                    _property, _propertyName);
                ObjectQuery Objectquery = new ObjectQuery(propQuery);

                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, Objectquery))
                {
                    // Ensure we actually have results to enumerate
                    using (ManagementObjectCollection managementObjects = searcher.Get())
                    {
                        if (managementObjects.Count == 0 || managementObjects == null)
                        {
                            // The message always speaks of a partition, whatever property was
                            // searched.
                            Utilities.log(String.Format(CultureInfo.CurrentCulture,
                        "No Volumes could be found for that partition"));

                            varglobal.result = String.Format(CultureInfo.CurrentCulture,
                        "No Volumes could be found for that partition");

                            return returnList;
                        }
                        else
                        {
                            foreach (ManagementObject volume in managementObjects)
                            {
                                Win32_Volume b = (Win32_Volume)volume;
                                returnList.Add(b);
                            }
                        }
                        return returnList;
                    }
                }
            }
        }
    }
    namespace WMIStorageApi
    {
        #region Class Definitions

        /// <summary>
        /// Typed copy of an MSFT_Disk instance that also lets callers run the disk's storage
        /// methods. Only the explicit conversion sets the private object reference, so an instance
        /// made with new throws NullReferenceException in any method that invokes WMI.
        /// </summary>
        public class MSFT_Disk
        {
            /// <summary>
            /// Every method call goes through this object, so its values reflect the disk when it
            /// was read, until Refresh is invoked and the disk is read again.
            /// </summary>
            private ManagementObject disk; /** Used to run methods on corresponding object **/
            public string Path;
            public string Location;
            public string FriendlyName;
            public UInt16 UniqueIdFormat;
            public uint Number;
            public string SerialNumber;
            public string AdapterSerialNumber;
            public string FirmwareVersion;
            public string Manufacturer;
            public string Model;
            public UInt64 Size;
            public UInt64 AllocatedSize;
            public UInt32 LogicalSectorSize;
            public UInt32 PhysicalSectorSize;
            public UInt64 LargestFreeExtent;
            public UInt32 NumberOfPartitions;
            public UInt16 ProvisioningType;
            public UInt16[] OperationalStatus;
            public UInt16 HealthStatus;
            public UInt16 BusType;
            public UInt16 PartitionStyle;
            public UInt32 Signature;
            public string Guid;
            public bool IsOffline;
            public UInt16 OfflineReason;
            public bool IsReadOnly;
            public bool IsSystem;
            public bool IsClustered;
            public bool IsBoot;
            public bool BootFromDisk;
            public bool IsHighlyAvailable;
            public bool IsScaleOut;
            public string __RELPATH;

            public string UniqueId { get; set; }
            /** PARTITION LIST **/
            public List<MSFT_Partition> _partitions;

            #region Methods

            /// <summary>
            /// Calls the CreatePartition method on the held disk object, filling only the
            /// parameters the arguments ask for and leaving the rest unset. It returns the method's
            /// ReturnValue.
            /// </summary>
            public UInt32 CreatePartition(UInt64 Size, bool UseMaximumSize, uint? Alignment, UInt64 Offset,
                char DriveLetter, bool AssignDriveLetter, UInt16 _MbrType, string _GptType, bool? IsHidden, bool? IsActive)
            {
                ManagementBaseObject inParams;

                // Obtain in-parameters for the method
                inParams = disk.GetMethodParameters("CreatePartition");

                // Add the input parameters.
                // Size is sent only when UseMaximumSize is not requested. Offset is always sent,
                // even when Alignment or UseMaximumSize are given.
                if (UseMaximumSize)
                {
                    inParams["UseMaximumSize"] = true;
                }
                else
                {
                    inParams["Size"] = Size;
                }
                inParams["Offset"] = Offset;
                // A false AssignDriveLetter leaves the parameter unset rather than sending false.
                if (AssignDriveLetter)
                {
                    inParams["AssignDriveLetter"] = true;
                }
                if (Alignment != null)
                {
                    inParams["Alignment"] = Alignment.Value;
                }

                // '\0' means no letter given; any other char is sent as the requested DriveLetter.
                if (DriveLetter != '\0')
                {
                    inParams["DriveLetter"] = DriveLetter;
                }

                if (IsHidden != null)
                {
                    inParams["IsHidden"] = IsHidden.Value;
                }

                // A null _GptType selects the MBR path, which sends MbrType and IsActive. A
                // non-null value sends only GptType and ignores _MbrType and IsActive. A null
                // IsActive is assigned as null.
                if (_GptType == null)
                {
                    inParams["MbrType"] = _MbrType;
                    inParams["IsActive"] = IsActive;
                }
                else
                {
                    inParams["GptType"] = _GptType;
                }

                // Execute the method and obtain the return values.
                ManagementBaseObject outParams = disk.InvokeMethod("CreatePartition", inParams, null);
                // ReturnValue is unboxed straight to UInt32, so a null or differently typed
                // ReturnValue throws instead of returning a code.
                var returnValue = (UInt32)outParams["ReturnValue"];

                return returnValue;
            }

            /// <summary>
            /// Invokes Initialize with the given partition style and returns the method's
            /// ReturnValue. The parameter type resolves to the PartitionStyle type, not to the
            /// field of the same name.
            /// </summary>
            public UInt32 Initialize(PartitionStyle partitionStyle)
            {

                ManagementBaseObject inParams;

                // Obtain in-parameters for the method
                inParams = disk.GetMethodParameters("Initialize");

                // Add the input parameters.
                inParams["PartitionStyle"] = partitionStyle;

                // Execute the method and obtain the return values.
                ManagementBaseObject outParams = disk.InvokeMethod("Initialize", inParams, null);
                var returnValue = (UInt32)outParams["ReturnValue"];

                return returnValue;
            }

            /// <summary>
            /// Runs Refresh with no input parameters (null inParams). Fields copied by the
            /// conversion are not updated afterwards.
            /// </summary>
            public UInt32 Refresh()
            {
                ManagementBaseObject outParams = disk.InvokeMethod("Refresh", null, null);
                var returnValue = (UInt32)outParams["ReturnValue"];

                return returnValue;
            }

            /// <summary>
            /// Sends all three flags to the Clear method and returns its ReturnValue.
            /// </summary>
            public UInt32 Clear(bool RemoveData, bool RemoveOEM, bool ZeroOutEntireDisk)
            {
                ManagementBaseObject inParams;

                // Obtain in-parameters for the method
                inParams = disk.GetMethodParameters("Clear");

                // Add the input parameters.
                inParams["RemoveData"] = RemoveData;
                inParams["RemoveOEM"] = RemoveOEM;
                inParams["ZeroOutEntireDisk"] = ZeroOutEntireDisk;

                // Execute the method and obtain the return values.
                ManagementBaseObject outParams = disk.InvokeMethod("Clear", inParams, null);
                var returnValue = (UInt32)outParams["ReturnValue"];

                return returnValue;
            }

            /// <summary>
            /// Invokes Online with no parameters. IsOffline keeps the value from the conversion
            /// until the object is converted again.
            /// </summary>
            public UInt32 Online()
            {
                ManagementBaseObject outParams = disk.InvokeMethod("Online", null, null);
                var returnValue = (UInt32)outParams["ReturnValue"];

                return returnValue;
            }

            /// <summary>
            /// Invokes Offline with no parameters; like Online, it does not update the cached
            /// IsOffline field.
            /// </summary>
            public UInt32 Offline()
            {
                ManagementBaseObject outParams = disk.InvokeMethod("Offline", null, null);
                var returnValue = (UInt32)outParams["ReturnValue"];

                return returnValue;
            }

            /// <summary>
            /// Builds a one-line label from the cached fields. Example: Number 1 and FriendlyName X
            /// give "&lt;style&gt; Disk 1 [X] &lt;size label&gt;", where the style is the
            /// PartitionStyle type's name for the field's value and the size label comes from
            /// Utilities.ConvertSizeToLabel.
            /// </summary>
            public override string ToString()
            {
                var size = Utilities.ConvertSizeToLabel(Size);
                return ((PartitionStyle)PartitionStyle).ToString() + " Disk " + Number.ToString() + " [" + FriendlyName + "] <" + size + ">";
            }

            /// <summary>
            /// Fills _partitions from the disk's __RELPATH using the shared varglobal.mainScope, so
            /// it needs the conversion to have set __RELPATH and the scope to be set up beforehand.
            /// </summary>
            public void LoadPartitions()
            {
                _partitions = WMIStorageFunctions.GetPartitionsByRELPATH(__RELPATH, Utility.varglobal.mainScope);
            }

            /// <summary>
            /// Must run after LoadPartitions: it asks each loaded partition to load its volume, and
            /// does nothing while _partitions is null.
            /// </summary>
            public void LoadVolumesFromPart()
            {
                if (_partitions != null)
                {
                    foreach (var partition in _partitions)
                    {
                        partition.LoadVolume();
                    }
                }
            }
            #endregion

            /// <summary>
            /// Copies each property from v with direct casts. String and array properties may come
            /// back null. A null in any value-type property, or a boxed type other than the one
            /// expected, throws, so the whole conversion fails for that disk. Signature and
            /// _partitions are not set here.
            /// </summary>
            public static explicit operator MSFT_Disk(ManagementObject v)
            {
                MSFT_Disk WMIDisk = new MSFT_Disk();
                WMIDisk.disk = v;
                WMIDisk.AdapterSerialNumber = (string)v["AdapterSerialNumber"];
                WMIDisk.AllocatedSize = (UInt64)v["AllocatedSize"];
                WMIDisk.BootFromDisk = (bool)v["BootFromDisk"];
                WMIDisk.BusType = (UInt16)v["BusType"];
                WMIDisk.FirmwareVersion = (string)v["FirmwareVersion"];
                WMIDisk.FriendlyName = (string)v["FriendlyName"];
                WMIDisk.Guid = (string)v["Guid"];
                WMIDisk.HealthStatus = (UInt16)v["HealthStatus"];
                WMIDisk.IsBoot = (bool)v["IsBoot"];
                WMIDisk.IsClustered = (bool)v["IsClustered"];
                WMIDisk.IsHighlyAvailable = (bool)v["IsHighlyAvailable"];
                WMIDisk.IsOffline = (bool)v["IsOffline"];
                WMIDisk.IsReadOnly = (bool)v["IsReadOnly"];
                WMIDisk.IsScaleOut = (bool)v["IsScaleOut"];
                WMIDisk.IsSystem = (bool)v["IsSystem"];
                WMIDisk.LargestFreeExtent = (UInt64)v["LargestFreeExtent"];
                WMIDisk.Location = (string)v["Location"];
                WMIDisk.LogicalSectorSize = (UInt32)v["LogicalSectorSize"];
                WMIDisk.Manufacturer = (string)v["Manufacturer"];
                WMIDisk.Model = (string)v["Model"];
                WMIDisk.Number = (UInt32)v["Number"];
                WMIDisk.NumberOfPartitions = (UInt32)v["NumberOfPartitions"];
                WMIDisk.OfflineReason = (UInt16)v["OfflineReason"];
                WMIDisk.PartitionStyle = (UInt16)v["PartitionStyle"];
                WMIDisk.Path = (string)v["Path"];
                WMIDisk.PhysicalSectorSize = (UInt32)v["PhysicalSectorSize"];
                WMIDisk.ProvisioningType = (UInt16)v["ProvisioningType"];
                WMIDisk.SerialNumber = (string)v["SerialNumber"];
                WMIDisk.Size = (UInt64)v["Size"];
                WMIDisk.UniqueId = (string)v["UniqueId"];
                WMIDisk.UniqueIdFormat = (UInt16)v["UniqueIdFormat"];
                // OperationalStatus is a reference cast, so a missing status list leaves the field
                // null rather than empty.
                WMIDisk.OperationalStatus = (UInt16[])v["OperationalStatus"];
                WMIDisk.__RELPATH = (string)v["__RELPATH"];

                return WMIDisk;
            }
        }

        /// <summary>
        /// Named constants for the partition type GUID strings, and a lookup from a GUID string to
        /// a display name.
        /// </summary>
        public class GptType
        {
            /** Gpt Guids can be found at https://msdn.microsoft.com/en-us/library/windows/desktop/dn923325(v=vs.85).aspx **/
            public const string SystemPartition = "{c12a7328-f81f-11d2-ba4b-00a0c93ec93b}";
            public const string MicrosoftReserved = "{e3c9e316-0b5c-4db8-817d-f92df00215ae}";
            public const string BasicData = "{ebd0a0a2-b9e5-4433-87c0-68b6b72699c7}";
            public const string LDMMetadata = "{5808c8aa-7e8f-42e0-85d2-e1e90434cfb3}";
            public const string LDMData = "{af9b60a0-1431-4f62-bc68-3311714a69ad}";
            public const string MicrosoftRecovery = "{de94bba4-06d1-4d40-a16a-bfd50179d6ac}";

            /// <summary>
            /// Compares the whole string exactly, so the input must be lowercase and in braces like
            /// the constants. An uppercase GUID or one without braces falls through to "Unknown".
            /// </summary>
            public static string GetGptTypeValue(string GptTypeGUID)
            {
                switch (GptTypeGUID)
                {
                    // The constants can serve as case labels only because they are const; any
                    // value not listed, including null, reaches default.
                    case (SystemPartition):
                        return "System Partition";
                    case (MicrosoftReserved):
                        return "Microsoft Reserved";
                    case (BasicData):
                        return "Basic Data";
                    case (LDMMetadata):
                        return "LDM Metadata";
                    case (LDMData):
                        return "LDM Data";
                    case (MicrosoftRecovery):
                        return "Microsoft Recovery";
                    default:
                        return "Unknown";
                }
            }
        }
        #endregion
    }
}
