using System;
using System.Management;

namespace FenriRo
{
    internal class Win32Share
    {
        internal ManagementClass sh;
        public Win32Share(ManagementScope managScope)
        {
            // The class path is the scope path joined to the class name with a colon, e.g.
            // "\\srv\root\CIMV2:Win32_Share".
            ManagementPath path = new ManagementPath(managScope.Path.ToString() + ":" + "Win32_Share");
            sh = new ManagementClass(managScope, path, new ObjectGetOptions());
        }

        /// <summary>
        /// Only Path, Name and Type reach the WMI call; maximumAllowed, description and password
        /// are accepted but never set. A non-zero result never returns false: it is logged, marks
        /// the run result as "E" and throws.
        /// </summary>
        internal bool Create(string path, string name, Type type, uint maximumAllowed, string description, string password)
        {
            ManagementBaseObject methodParameters = sh.GetMethodParameters("Create");
            methodParameters["Path"] = path;
            methodParameters["Name"] = name;
            methodParameters["Type"] = type;
            // Win32_Share.Create reports failure through ReturnValue rather than by throwing, so
            // the code has to check it.
            uint ret = (uint)sh.InvokeMethod("Create", methodParameters, null)["ReturnValue"];
            if (ret == 0)
            {
                return true;
            }
            else
            {
                Utility.log("Error while creating share: " + ((ReturnValue)ret).ToString());
                string err = ((ReturnValue)ret).ToString();
                varglobal.Risultato = "E";
                throw new System.Exception(err);
            }
        }

        #region Nested Classes

        /// <summary>
        /// Enumeration of supported share types.
        /// </summary>
        internal enum Type : uint
        {
            DiskDrive = 0x0,
            PrintQueue = 0x1,
            Device = 0x2,
            IPC = 0x3,
            DiskDriveAdmin = 0x80000000,
            PrintQueueAdmin = 0x80000001,
            DeviceAdmin = 0x80000002,
            IPCAdmin = 0x80000003,
        }
        /// <summary>
        /// Codes returned by Win32_Share.Create; a code with no member here prints as its number.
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
            OtherX = 0xFFFFFFFF,
        }
        #endregion Nested Classes
    }
}
