using System;
using System.Text;
using System.Runtime.InteropServices;

namespace VmManagedSetupLibRestricted
{
    /// <summary>
    /// Owns one Windows Installer record handle. Field 0 holds a format template, fields 1..n
    /// hold the values.
    /// </summary>
    public class VmMsiRecord : VmMsiHandle
    {
        public VmMsiRecord()
        {
        }

        public VmMsiRecord(IntPtr handle)
            : base(handle)
        {
        }

        public void Create(int fieldCount)
        {
            this.Attach(MsiCreateRecord((uint)fieldCount));
        }

        public int FieldCount
        {
            get
            {
                return (int)MsiRecordGetFieldCount(this.Handle);
            }
        }

        public void SetStream(int field, string filePath)
        {
            this.CheckError(MsiRecordSetStreamW(this.Handle, (uint)field, filePath));
        }

        public void SetString(int field, string value)
        {
            this.CheckError(MsiRecordSetStringW(this.Handle, (uint)field, value));
        }

        public int GetInteger(int field)
        {
            return MsiRecordGetInteger(this.Handle, (uint)field);
        }

        /// <summary>
        /// Asks with an empty buffer first; on ERROR_MORE_DATA the size comes back without the
        /// terminator, so one is added and the call is repeated.
        /// </summary>
        public string GetString(int field)
        {
            uint size = 0;
            StringBuilder sb = new StringBuilder(1);
            uint result = MsiRecordGetStringW(this.Handle, (uint)field, sb, ref size);
            if ((WINERROR)result == WINERROR.ERROR_MORE_DATA)
            {
                size++;
                sb = new StringBuilder((int)size);
                result = MsiRecordGetStringW(this.Handle, (uint)field, sb, ref size);
            }
            this.CheckError(result);
            return sb.ToString();
        }

        [DllImport(VmMsiCommon.MSI_DLL, EntryPoint = "MsiCreateRecord", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr MsiCreateRecord(uint fieldCount);
        [DllImport(VmMsiCommon.MSI_DLL, EntryPoint = "MsiRecordGetFieldCount", CallingConvention = CallingConvention.StdCall)]
        private static extern uint MsiRecordGetFieldCount(IntPtr record);
        [DllImport(VmMsiCommon.MSI_DLL, EntryPoint = "MsiRecordSetStreamW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint MsiRecordSetStreamW(IntPtr record, uint field, string filePath);
        [DllImport(VmMsiCommon.MSI_DLL, EntryPoint = "MsiRecordSetStringW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint MsiRecordSetStringW(IntPtr record, uint field, string value);
        [DllImport(VmMsiCommon.MSI_DLL, EntryPoint = "MsiRecordGetInteger", CallingConvention = CallingConvention.StdCall)]
        private static extern int MsiRecordGetInteger(IntPtr record, uint field);
        [DllImport(VmMsiCommon.MSI_DLL, EntryPoint = "MsiRecordGetStringW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint MsiRecordGetStringW(IntPtr record, uint field, [Out] StringBuilder value, ref uint size);
    }
}
