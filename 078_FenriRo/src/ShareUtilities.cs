using System;
using System.Runtime.InteropServices;

namespace FenriRo
{
    internal static class ShareUtilities
    {
        [DllImport("Netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int NetShareGetInfo(string serverName, string netName, int level, out IntPtr bufPtr);
        [DllImport("Netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int NetShareSetInfo(string serverName, string netName, int level, IntPtr buf, out int parmErr);
        [DllImport("Netapi32.dll")]
        private static extern int NetApiBufferFree(IntPtr buffer);
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern void BuildExplicitAccessWithName(ref EXPLICIT_ACCESS explicitAccess, string trusteeName, uint accessPermissions, int accessMode, uint inheritance);
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int SetEntriesInAcl(int countOfExplicitEntries, ref EXPLICIT_ACCESS listOfExplicitEntries, IntPtr oldAcl, out IntPtr newAcl);
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool GetSecurityDescriptorDacl(IntPtr securityDescriptor, out bool daclPresent, out IntPtr dacl, out bool daclDefaulted);
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool InitializeSecurityDescriptor(IntPtr securityDescriptor, uint revision);
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool SetSecurityDescriptorDacl(IntPtr securityDescriptor, bool daclPresent, IntPtr dacl, bool daclDefaulted);
        [DllImport("kernel32.dll")]
        private static extern IntPtr LocalFree(IntPtr mem);

        private const uint FULL_CONTROL = 2032127;
        private const int GRANT_ACCESS = 1;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct TRUSTEE
        {
            public IntPtr pMultipleTrustee;
            public int MultipleTrusteeOperation;
            public int TrusteeForm;
            public int TrusteeType;
            public IntPtr ptstrName;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct EXPLICIT_ACCESS
        {
            public uint grfAccessPermissions;
            public int grfAccessMode;
            public uint grfInheritance;
            public TRUSTEE Trustee;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHARE_INFO_502
        {
            public string netname;
            public uint type;
            public string remark;
            public int permissions;
            public int max_uses;
            public int current_uses;
            public string path;
            public string passwd;
            public int reserved;
            public IntPtr security_descriptor;
        }

        /// <summary>
        /// Adds a full-control entry for the account to the share's access list, keeping the
        /// entries already there; false when the share or the account cannot be found.
        /// </summary>
        internal static bool AddPermissions(string shareName, string account)
        {
            IntPtr buffer;
            if (NetShareGetInfo(null, shareName, 502, out buffer) != 0)
            {
                Utility.log("Share not found: " + shareName);
                return false;
            }
            IntPtr newAcl = IntPtr.Zero;
            IntPtr descriptor = Marshal.AllocHGlobal(64);
            try
            {
                SHARE_INFO_502 info = (SHARE_INFO_502)Marshal.PtrToStructure(buffer, typeof(SHARE_INFO_502));
                bool present, defaulted;
                IntPtr oldAcl = IntPtr.Zero;
                if (info.security_descriptor != IntPtr.Zero)
                {
                    GetSecurityDescriptorDacl(info.security_descriptor, out present, out oldAcl, out defaulted);
                }
                EXPLICIT_ACCESS access = new EXPLICIT_ACCESS();
                BuildExplicitAccessWithName(ref access, account, FULL_CONTROL, GRANT_ACCESS, 0);
                int ret = SetEntriesInAcl(1, ref access, oldAcl, out newAcl);
                if (ret != 0)
                {
                    Utility.log("Error " + ret + " while adding " + account + " to share " + shareName);
                    return false;
                }
                InitializeSecurityDescriptor(descriptor, 1);
                SetSecurityDescriptorDacl(descriptor, true, newAcl, false);
                info.security_descriptor = descriptor;
                IntPtr infoPtr = Marshal.AllocHGlobal(Marshal.SizeOf(info));
                try
                {
                    Marshal.StructureToPtr(info, infoPtr, false);
                    int parmErr;
                    return NetShareSetInfo(null, shareName, 502, infoPtr, out parmErr) == 0;
                }
                finally
                {
                    Marshal.FreeHGlobal(infoPtr);
                }
            }
            finally
            {
                if (newAcl != IntPtr.Zero)
                {
                    LocalFree(newAcl);
                }
                Marshal.FreeHGlobal(descriptor);
                NetApiBufferFree(buffer);
            }
        }
    }
}
