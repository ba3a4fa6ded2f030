/*
 * Runs WQL queries against a ManagementScope and turns the results into the wrapper objects
 * through their explicit conversions, or into plain lists. Each query method disposes its searcher
 * and result collection before returning. On an empty result, each one logs a message, copies the
 * same text to the shared varglobal.result, and returns an empty list, or null for GetObjectById.
 * Partitions and volumes are reached by DiskId or by ASSOCIATORS OF queries built from a
 * __RELPATH. WMIUtilities then serializes a disk, its partitions and their loaded volumes into an
 * XML string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Management;
using System.Xml;
using System.Xml.Linq;

namespace ValviTia.WMIStorageApi
{
    public class WMIStorageFunctions
    {
        /// <summary>
        /// Returns the first instance of className whose UniqueId equals uniqueId, or null when
        /// none matches. className is inserted into the query as it stands.
        /// </summary>
        public static ManagementObject GetObjectById(string uniqueId, String className, ManagementScope scope)
        {
            ManagementObject mo = null;
            // The id goes inside a double-quoted WQL literal, so backslashes are doubled first and
            // quotes escaped second. In the other order, the backslash added before a quote would
            // be doubled too. For example, A\B"C becomes A\\B\"C.
            string objectId = uniqueId.Replace("\\", "\\\\").Replace("\"", "\\\"");

            string queryString = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM {0} WHERE UniqueId=\"{1}\"", className, objectId);
            SelectQuery objectQuery = new SelectQuery(queryString);

            // Both the searcher and the result collection are disposed when the block ends,
            // including on the return from inside it.
            using (var objectSearcher = new ManagementObjectSearcher(scope, objectQuery))
            using (var objectCollection = objectSearcher.Get())
            {
                if (objectCollection.Count == 0)
                {
                    // The message shows the id before escaping; mo stays null and is returned.
                    Utilities.log(string.Format(CultureInfo.CurrentCulture, "No {0} could be found with name \"{1}\"", className, uniqueId));
                    ValviTia.Utility.varglobal.result = string.Format(CultureInfo.CurrentCulture, "No {0} could be found with name \"{1}\"", className, uniqueId);
                }
                else
                {
                    // Count is already known to be nonzero here, so this yields the first object
                    // the enumeration returns.
                    mo = WMIUtilities.GetFirstObjectFromCollection(objectCollection);
                }

                return mo;
            }
        }

        /// <summary>
        /// Returns every instance of className as raw ManagementObjects in enumeration order. An
        /// empty result gives an empty list along with the log and varglobal.result message.
        /// </summary>
        public static List<ManagementObject> GetObjectCollection<T>(String className, ManagementScope scope)
        {
            List<ManagementObject> genericObject = new List<ManagementObject>();

            //Load all the objects of specified class
            string queryString = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM {0}", className);
            SelectQuery objectQuery = new SelectQuery(queryString);
            using (var objectSearcher = new ManagementObjectSearcher(scope, objectQuery))
            using (var objectCollection = objectSearcher.Get())
            {
                if (objectCollection.Count == 0 || objectCollection == null)
                {
                    Utilities.log(string.Format(CultureInfo.CurrentCulture, "No {0} could be found", className));
                    ValviTia.Utility.varglobal.result = string.Format(CultureInfo.CurrentCulture, "No {0} could be found", className);
                    return genericObject;
                }

                foreach (ManagementObject item in objectCollection)
                {
                    genericObject.Add(item);
                }

                return genericObject;
            }
        }

        /// <summary>
        /// Same query shape as GetObjectCollection, but each object is converted through
        /// MSFT_Disk's explicit conversion from ManagementObject.
        /// </summary>
        public static List<MSFT_Disk> GetDiskCollection(String className, ManagementScope scope)
        {
            List<MSFT_Disk> genericObject = new List<MSFT_Disk>();

            //Load all the objects of specified class
            string queryString = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM {0}", className);
            SelectQuery objectQuery = new SelectQuery(queryString);
            using (var objectSearcher = new ManagementObjectSearcher(scope, objectQuery))
            using (var objectCollection = objectSearcher.Get())
            {
                if (objectCollection.Count == 0 || objectCollection == null)
                {
                    Utilities.log(string.Format(CultureInfo.CurrentCulture, "No {0} could be found", className));
                    ValviTia.Utility.varglobal.result = string.Format(CultureInfo.CurrentCulture, "No {0} could be found", className);
                    return genericObject;
                }

                foreach (ManagementObject mo in objectCollection)
                {
                    var item = (MSFT_Disk)mo;
                    genericObject.Add(item);
                }
                return genericObject;
            }
        }

        /// <summary>
        /// Returns the partitions whose DiskId equals diskId, each converted so it keeps its WMI
        /// object for the method wrappers.
        /// </summary>
        public static List<MSFT_Partition> GetPartitionsByDiskId(string diskId, ManagementScope scope)
        {
            // This literal is single-quoted, so backslashes are doubled first and single quotes
            // escaped second; \\?\x'y becomes \\\\?\\x\'y.
            string objectId = diskId.Replace("\\", "\\\\").Replace("'", "\\'");
            List<MSFT_Partition> genericObject = new List<MSFT_Partition>();

            string queryString = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM {0} WHERE DiskId='{1}'", "MSFT_Partition", objectId);
            SelectQuery objectQuery = new SelectQuery(queryString);
            using (var objectSearcher = new ManagementObjectSearcher(scope, objectQuery))
            using (var objectCollection = objectSearcher.Get())
            {
                if (objectCollection.Count == 0 || objectCollection == null)
                {
                    Utilities.log(string.Format(CultureInfo.CurrentCulture, "No {0} could be found", "MSFT_Partition"));
                    ValviTia.Utility.varglobal.result = string.Format(CultureInfo.CurrentCulture, "No {0} could be found", "MSFT_Partition");
                    return genericObject;
                }

                // Typing the loop variable as ManagementObject selects the conversion overload
                // that stores the object, rather than the ManagementBaseObject one.
                foreach (ManagementObject mo in objectCollection)
                {
                    var item = (MSFT_Partition)mo;
                    genericObject.Add(item);
                }
                return genericObject;
            }
        }

        /// <summary>
        /// Converts every instance of className through the MSFT_Volume conversion, whose unboxing
        /// casts need the class to expose those volume properties with matching types.
        /// </summary>
        public static List<MSFT_Volume> GetVolumeCollection(String className, ManagementScope scope)
        {
            List<MSFT_Volume> genericObject = new List<MSFT_Volume>();

            //Load all the objects of specified class
            string queryString = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM {0}", className);
            SelectQuery objectQuery = new SelectQuery(queryString);
            using (var objectSearcher = new ManagementObjectSearcher(scope, objectQuery))
            using (var objectCollection = objectSearcher.Get())
            {
                if (objectCollection.Count == 0 || objectCollection == null)
                {
                    Utilities.log(string.Format(CultureInfo.CurrentCulture, "No {0} could be found", className));
                    ValviTia.Utility.varglobal.result = string.Format(CultureInfo.CurrentCulture, "No {0} could be found", className);
                    return genericObject;
                }


                foreach (ManagementObject mo in objectCollection)
                {
                    var item = (MSFT_Volume)mo;
                    genericObject.Add(item);
                }
                return genericObject;
            }
        }

        /// <summary>
        /// Reads the association instances and keeps only their Partition and Volume references,
        /// leaving _p and _v null.
        /// </summary>
        public static List<MSFT_PartitionToVolume> GetPartitionToVolume(ManagementScope scope)
        {
            List<MSFT_PartitionToVolume> volumeObjects = new List<MSFT_PartitionToVolume>();

            //Load all the objects of specified class
            string queryString = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM {0}", "MSFT_PartitionToVolume");
            SelectQuery objectQuery = new SelectQuery(queryString);
            using (var objectSearcher = new ManagementObjectSearcher(scope, objectQuery))
            using (var objectCollection = objectSearcher.Get())
            {
                if (objectCollection.Count == 0 || objectCollection == null)
                {
                    Utilities.log(string.Format(CultureInfo.CurrentCulture, "No {0} could be found", "MSFT_PartitionToVolume"));
                    ValviTia.Utility.varglobal.result = string.Format(CultureInfo.CurrentCulture, "No {0} could be found", "MSFT_PartitionToVolume");
                    return volumeObjects;
                }

                foreach (ManagementObject mo in objectCollection)
                {
                    // Association properties are references held as object path strings, so they
                    // are read as strings, not converted to wrapper objects.
                    string partition = (string)mo["Partition"];
                    string volume = (string)mo["Volume"];
                    var item = new MSFT_PartitionToVolume()
                    {
                        partition = partition,
                        volume = volume
                    };

                    volumeObjects.Add(item);
                }
                return volumeObjects;
            }
        }

        /// <summary>
        /// Returns the objects associated with the one named by __RELPATH through
        /// MSFT_DiskToPartition, so a disk's __RELPATH yields its partitions.
        /// </summary>
        public static List<MSFT_Partition> GetPartitionsByRELPATH(String __RELPATH, ManagementScope scope)
        {
            List<MSFT_Partition> genericObject = new List<MSFT_Partition>();

            // ASSOCIATORS OF takes the object path inside braces; a path P becomes ASSOCIATORS OF
            // {P} WHERE AssocClass=MSFT_DiskToPartition. The path is inserted without escaping.
            String _relPath = "{" + __RELPATH + "}";
            string queryString = string.Format(CultureInfo.InvariantCulture, "ASSOCIATORS OF {0} WHERE AssocClass=MSFT_DiskToPartition", _relPath);
            ObjectQuery objectQuery = new ObjectQuery(queryString);
            using (var objectSearcher = new ManagementObjectSearcher(scope, objectQuery))
            using (var objectCollection = objectSearcher.Get())
            {
                if (objectCollection.Count == 0 || objectCollection == null)
                {
                    Utilities.log(string.Format(CultureInfo.CurrentCulture, "No {0} could be found", "MSFT_Partition"));
                    ValviTia.Utility.varglobal.result = string.Format(CultureInfo.CurrentCulture, "No {0} could be found", "MSFT_Partition");
                    return genericObject;
                }

                foreach (ManagementObject mo in objectCollection)
                {
                    var item = (MSFT_Partition)mo;
                    genericObject.Add(item);
                }
                return genericObject;
            }
        }

        /// <summary>
        /// Runs the same association query for volumes, starting from the partition's __RELPATH, so
        /// the partition must come from a conversion that filled that field. LoadVolume keeps only
        /// the first result.
        /// </summary>
        public static List<MSFT_Volume> GetVolumesByRELPATH(MSFT_Partition _partition, ManagementScope scope)
        {
            List<MSFT_Volume> _volumeObject = new List<MSFT_Volume>();

            String _relPath = "{" + _partition.__RELPATH + "}";
            string queryString = string.Format(CultureInfo.InvariantCulture, "ASSOCIATORS OF {0} WHERE AssocClass=MSFT_PartitionToVolume", _relPath);
            ObjectQuery objectQuery = new ObjectQuery(queryString);
            using (var objectSearcher = new ManagementObjectSearcher(scope, objectQuery))
            using (var objectCollection = objectSearcher.Get())
            {
                if (objectCollection.Count == 0 || objectCollection == null)
                {
                    // Here the empty-result message names the partition's UniqueId and DiskId
                    // rather than a class.
                    Utilities.log(string.Format(CultureInfo.CurrentCulture, "No Volumes could be found for partition {0} of disk {1}", _partition.UniqueId, _partition.DiskId));
                    ValviTia.Utility.varglobal.result = string.Format(CultureInfo.CurrentCulture, "No Volumes could be found for partition {0} of disk {1}", _partition.UniqueId, _partition.DiskId);
                    return _volumeObject;
                }

                foreach (ManagementObject mo in objectCollection)
                {
                    var item = (MSFT_Volume)mo;
                    _volumeObject.Add(item);
                }
                return _volumeObject;
            }
        }
    }


    public class WMIUtilities
    {
        /// <summary>
        /// Returns the first object the enumeration yields, or null when there is none. An empty
        /// collection is also logged, but nothing is thrown.
        /// </summary>
        public static ManagementObject GetFirstObjectFromCollection(ManagementObjectCollection collection)
        {
            if (collection.Count == 0)
            {
                Utilities.log("The collection contains no objects");
            }

            foreach (ManagementObject mo in collection)
            {
                return mo;
            }

            return null;
        }

        /// <summary>
        /// Names a few MbrType values and returns "Unknown" for any other. WriteXmlPartitionInfo
        /// does not call this and writes the number instead.
        /// </summary>
        public static string GetMbrTypeValue(MbrType MbrTypeNumber)
        {
            switch (MbrTypeNumber)
            {
                case MbrType.FAT12:
                    return "FAT12";
                case MbrType.FAT16:
                    return "FAT16";
                case MbrType.Extended:
                    return "Extended";
                case MbrType.Huge:
                    return "Huge";
                case MbrType.IFS:
                    return "IFS";
                case MbrType.FAT32:
                    return "FAT32";
                default:
                    return "Unknown";
            }
        }



        /// <summary>
        /// Serializes one disk and its partitions to an XML string. _disk._partitions must already
        /// be filled, and each partition's _volume loaded through LoadVolume, for Volume elements
        /// to appear.
        /// </summary>
        public static string WriteXmlDiskInfo(MSFT_Disk _disk)
        {
            Collection<XElement> _xPartitions = new Collection<XElement>();

            // Partition elements keep list order and become the Disk element's last children.
            foreach (var _part in _disk._partitions)
            {
                _xPartitions.Add(WriteXmlPartitionInfo(_part));
            }

            // The Index attribute is a constant 1 here and on every Partition and Volume element,
            // so it does not tell siblings apart.
            var _xBody = new XElement("IBDATA",
                                         new XElement("Disk",
                                                 new XAttribute("Index", 1),
                                                 new XElement("UniqueId", _disk.UniqueId), new XElement("Number", _disk.Number), new XElement("Size", _disk.Size),
                                                 new XElement("AllocatedSize", _disk.AllocatedSize), new XElement("FriendlyName", _disk.FriendlyName),
                                                 new XElement("Model", _disk.Model), new XElement("Location", _disk.Location), new XElement("IsBoot", _disk.IsBoot),
                                                 new XElement("IsSystem", _disk.IsSystem), new XElement("PartitionStyle", _disk.PartitionStyle), new XElement("NumberOfPartitions", _disk.NumberOfPartitions),
                                                 _xPartitions)
                                     );

            // XElement.ToString gives indented XML with no XML declaration.
            return _xBody.ToString();
        }

        /// <summary>
        /// Builds one Partition element, adding a nested Volume element only when _volume is set.
        /// </summary>
        public static XElement WriteXmlPartitionInfo(MSFT_Partition _partition)
        {
            bool hasVolume = _partition._volume == null ? false : true;
            // The 999 marker set by the conversions decides the type: 999 means GPT with the
            // GptType string as TypeId, anything else means MBR with the number, so MbrType 7
            // gives TypeId "7".
            bool hasMbrType = _partition.MbrType == 999 ? false : true;
            XElement _xbody;

            if (hasVolume)
            {
                // Inside Volume, a '\0' drive letter is written as "None" and any other as the
                // single letter, such as "C".
                _xbody = new XElement("Partition",
                                     new XAttribute("Index", 1),
                                     new XElement("UniqueId", _partition.UniqueId),
                                     new XElement("Type", hasMbrType ? "MBR" : "GPT"),
                                     new XElement("TypeId", hasMbrType ? _partition.MbrType.ToString() : _partition.GptType),
                                     new XElement("Size", _partition.Size),
                                     new XElement("PartitionNumber", _partition.PartitionNumber),
                                     new XElement("IsBoot", _partition.IsBoot),
                                     new XElement("IsSystem", _partition.IsSystem),
                                     new XElement("Volume",
                                            new XAttribute("Index", 1),
                                            new XElement("UniqueId", _partition._volume.UniqueId),
                                            new XElement("Size", _partition._volume.Size),
                                            new XElement("SizeRemaining", _partition._volume.SizeRemaining),
                                            new XElement("DriveLetter", _partition._volume.DriveLetter == '\0' ? "None" : _partition._volume.DriveLetter.ToString()),
                                            new XElement("DriveType", _partition._volume.DriveType),
                                            new XElement("FileSystem", _partition._volume.FileSystem),
                                            new XElement("FileSystemLabel", _partition._volume.FileSystemLabel),
                                            new XElement("FileSystemType", _partition._volume.FileSystemType),
                                            new XElement("FileSystemType", _partition._volume.Path)
                                            )
                                        );
            }
            else
            {
                // Without a volume, the element carries the same partition fields and no Volume
                // child.
                _xbody = new XElement("Partition",
                                     new XAttribute("Index", 1),
                                     new XElement("UniqueId", _partition.UniqueId),
                                     new XElement("Type", hasMbrType ? "MBR" : "GPT"),
                                     new XElement("TypeId", hasMbrType ? _partition.MbrType.ToString() : _partition.GptType),
                                     new XElement("Size", _partition.Size),
                                     new XElement("PartitionNumber", _partition.PartitionNumber),
                                     new XElement("IsBoot", _partition.IsBoot),
                                     new XElement("IsSystem", _partition.IsSystem));
            }

            return _xbody;

        }
    }
}
