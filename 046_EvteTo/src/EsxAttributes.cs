/*
 * Attributes that map a field to a dotted property path on the host and turn the value fetched for
 * that path into objects the program can use. The base class keeps the path and its last segment
 * as the property name, plus the FieldInfo and ServiceInstance that the reading code assigns; its
 * CookData returns the data as is. Each subclass overrides CookData to convert one raw VimApi
 * shape. Most wrap arrays in small read-only adapters; the LUN attribute fetches extra data
 * through the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using VimApi;

namespace EvteTo
{
    /// <summary>
    /// FieldInfo and Server are assigned after construction, so a CookData override that uses
    /// Server depends on the caller setting it first.
    /// </summary>
    internal class EsxPropertyAttribute : Attribute
    {
        private string _Path;
        private string _ValueType;
        private string _EsxName;
        private FieldInfo _fieldInfo;
        protected ServiceInstance _server;

        /// <summary>
        /// The last dot-separated segment becomes the property name, e.g. "a.b.c" gives "c"; a path
        /// without dots is its own name.
        /// </summary>
        public EsxPropertyAttribute(string path)
        {
            _Path = path;
            string[] sParts = _Path.Split('.');
            _EsxName = sParts[sParts.Length - 1];
        }

        public string Path { get { return _Path; } }
        public FieldInfo FieldInfo { get { return _fieldInfo; } set { _fieldInfo = value; }}
        public ServiceInstance Server { get { return _server; } set { _server = value; } }
        public string EsxPropertyName { get { return _EsxName; } }
        public virtual object CookData(object data) { return data; }
    }

    internal class EsxPropertyHostLunAttribute : EsxPropertyAttribute
    {
        public EsxPropertyHostLunAttribute(string path) : base(path) { }
 
        /// <summary>
        /// Expects the host's managed object reference and needs Server set beforehand. An empty
        /// property result gives null. Otherwise each LUN becomes a LogicalDrive if it is a
        /// HostScsiDisk, or a plain HostLun if not, and all are returned as a HostLun array.
        /// </summary>
        public override object CookData(object data)
        {
            ServiceInstance server = _server;
            ManagedObjectReference hostMor = (ManagedObjectReference)data;
            Dictionary<string, object> result = server.GetProperties(hostMor, new string[] { "storageDeviceInfo" });
            if (result == null || result.Count == 0)
                return null;

            HostStorageDeviceInfo storageInfo = (HostStorageDeviceInfo)result["storageDeviceInfo"];
            List<EvteTo.AssetClasses.HostLun> returnValue = new List<EvteTo.AssetClasses.HostLun>();

            foreach (ScsiLun scsiLun in storageInfo.scsiLun)
            {
                HostScsiDisk disk = scsiLun as HostScsiDisk;
                if (disk != null)
                {                    
                    returnValue.Add(new EvteTo.AssetClasses.LogicalDrive(disk));
                }
                else
                {
                    returnValue.Add(new EvteTo.AssetClasses.HostLun(scsiLun));
                }
            }

            

            return returnValue.ToArray();
        }
    }

    internal class EsxPropertyElementInfoAttribute : EsxPropertyAttribute
    {
        public EsxPropertyElementInfoAttribute(string path) : base(path) { }

        public override object CookData(object data)
        {
            List<KeyValuePair<string, string>> returnValue = new List<KeyValuePair<string, string>>();
            HostHardwareElementInfo[] values = (HostHardwareElementInfo[])data;
            foreach (HostHardwareElementInfo item in values)
            {
                // Each element becomes a pair of its name and its status label, in input order.
                returnValue.Add(new KeyValuePair<string, string>(item.name, item.status.label));
            }
            return returnValue.ToArray();
        }
    }

    internal class EsxPropertyNicInfoAttribute : EsxPropertyAttribute
    {
        private class GuestNicInfoEx : IGuestNicInfo
        {
            private GuestNicInfo _nicInfo;

            public GuestNicInfoEx(GuestNicInfo nicInfo)
            {
                _nicInfo = nicInfo;
            }

            #region IGuestNicInfo Members

            public string[] IpAddress { get { return _nicInfo.ipAddress; } }
            public string MacAddress { get { return _nicInfo.macAddress; } }
            public string Network { get { return _nicInfo.network; } }

            #endregion
        }
        public EsxPropertyNicInfoAttribute(string path) : base(path) { }
        /// <summary>
        /// Wraps each guest NIC so callers see only IGuestNicInfo; the array keeps the input order.
        /// </summary>
        public override object CookData(object data)
        {
            List<IGuestNicInfo> returnValue = new List<IGuestNicInfo>();
            GuestNicInfo[] values = (GuestNicInfo[])data;
            foreach (GuestNicInfo item in values)
            {
                returnValue.Add(new GuestNicInfoEx(item));
            }
            return returnValue.ToArray();
        }
    }

    internal class EsxPropertyDiskInfoAttribute : EsxPropertyAttribute
    {
        private class GuestDiskInfoEx : IGuestDiskInfo
        {
            private GuestDiskInfo _diskInfo;

            public GuestDiskInfoEx(GuestDiskInfo diskInfo)
            {
                _diskInfo = diskInfo;
            }

            #region IGuestDiskInfo Members

            public long Capacity { get { return _diskInfo.capacity; } }
            public string DiskPath { get { return _diskInfo.diskPath; } }
            public long FreeSpace { get { return _diskInfo.freeSpace; } }

            #endregion
        }

        public EsxPropertyDiskInfoAttribute(string path) : base(path) { }
        /// <summary>
        /// Wraps each guest disk so callers see only capacity, path and free space through
        /// IGuestDiskInfo, in input order.
        /// </summary>
        public override object CookData(object data)
        {
            List<IGuestDiskInfo> returnValue = new List<IGuestDiskInfo>();
            GuestDiskInfo[] values = (GuestDiskInfo[])data;
            foreach (GuestDiskInfo item in values)
            {
                returnValue.Add(new GuestDiskInfoEx(item));
            }
            return returnValue.ToArray();
        }
    }
}
