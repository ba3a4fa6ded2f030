using System;
using System.Management;

namespace ValviTia
{
    class Win32Share
    {
        internal ManagementClass sh;

        public Win32Share(ManagementScope managScope)
        {
            // The class path is built as the scope path, then ":Win32_Share". A null scope path
            // leaves just ":Win32_Share".
            ManagementPath  sharePath= new ManagementPath(managScope.Path?.ToString() + ":Win32_Share");
            sh = new ManagementClass(managScope, sharePath , options: new ObjectGetOptions()); 
        }

        /// <summary>
        /// Only path, name and type are passed to WMI. On success it returns true; any nonzero
        /// result marks the global result "E" and throws, so it never returns false.
        /// </summary>
        internal bool Create(string path, string name, Type type, uint maximumAllowed, string description, string password)
        {
            ManagementBaseObject inArgs = sh.GetMethodParameters("Create");
            inArgs["Path"] = path;
            inArgs["Name"] = name;
            inArgs["Type"] = type;

            ManagementBaseObject outParams = sh.InvokeMethod("Create", inArgs, options: null);

            // The cast assumes ReturnValue comes back as a uint. A code not in the enum is logged
            // as its number.
            uint retVal = (uint)outParams["ReturnValue"];
            if (retVal == 0)
            {
                return true;
            }
            else
            {
                Utilities.log("Error while creating share: " + ((ReturnValue)retVal).ToString());
                string error = ((ReturnValue)retVal).ToString();
                Utility.varglobal.result = "E";
                throw new System.Exception(error);
            }
        }

        /// <summary>
        /// WMI Win32_Share.Create return codes.
        /// </summary>
        internal enum ReturnValue : uint
    {
        Success = 0,
        AccessDenied = 2,
        UnknownFailure = 8,
        InvalidName = 9,
        InvalidLevel = 10,
        InvalidParameter = 21,
        DuplicateShare = 22,
        RedirectedPath = 23,
        UnknownDeviceOrDirectory = 24,
        NetNameNotFound = 25,
        Other = 26,
        OtherX = 4294967295,
        }

        internal enum Type : uint
        {
            DiskDrive = 0,
            PrintQueue = 1,
            Device = 2,
            IPC = 3,
            /// <summary>
            /// Values with the high bit set are the administrative variants of the four base types.
            /// </summary>
            DiskDriveAdmin = 0x80000000,
            PrintQueueAdmin = 0x80000001,
            DeviceAdmin = 0x80000002,
            IPCAdmin = 0x80000003,
        }
    }
}
