using System;
using System.Runtime.InteropServices;
using System.Text;
using VmManagedSetupLibRestricted;

namespace VmManagedSetupLib
{
    /// <summary>
    /// Message types of MsiProcessMessage; the low bits may carry the message box style.
    /// </summary>
    public enum INSTALLMESSAGE
    {
        INSTALLMESSAGE_FATALEXIT = 0x00000000,
        INSTALLMESSAGE_ERROR = 0x01000000,
        INSTALLMESSAGE_WARNING = 0x02000000,
        INSTALLMESSAGE_USER = 0x03000000,
        INSTALLMESSAGE_INFO = 0x04000000,
        INSTALLMESSAGE_FILESINUSE = 0x05000000,
        INSTALLMESSAGE_RESOLVESOURCE = 0x06000000,
        INSTALLMESSAGE_OUTOFDISKSPACE = 0x07000000,
        INSTALLMESSAGE_ACTIONSTART = 0x08000000,
        INSTALLMESSAGE_ACTIONDATA = 0x09000000,
        INSTALLMESSAGE_PROGRESS = 0x0A000000,
        INSTALLMESSAGE_COMMONDATA = 0x0B000000,
        INSTALLMESSAGE_INITIALIZE = 0x0C000000,
        INSTALLMESSAGE_TERMINATE = 0x0D000000,
        INSTALLMESSAGE_SHOWDIALOG = 0x0E000000
    }

    public class VmMsiRecord : VmManagedSetupLibRestricted.VmMsiRecord
    {
    }

    /// <summary>
    /// Wraps the handle of a running installer session: its properties. A caller that only
    /// borrows the handle detaches it before Dispose, so the session stays open.
    /// </summary>
    public class VmMsiInstall : VmMsiHandle
    {
        public VmMsiInstall(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Asks with an empty buffer first; on ERROR_MORE_DATA the size comes back without the
        /// terminator, so one is added and the call is repeated. A property that is not set reads
        /// as "".
        /// </summary>
        public string GetProperty(string name)
        {
            uint size = 0;
            StringBuilder sb = new StringBuilder(1);
            uint result = MsiGetPropertyW(this.Handle, name, sb, ref size);
            if ((WINERROR)result == WINERROR.ERROR_MORE_DATA)
            {
                size++;
                sb = new StringBuilder((int)size);
                result = MsiGetPropertyW(this.Handle, name, sb, ref size);
            }
            this.CheckError(result);
            return sb.ToString();
        }

        public void SetProperty(string name, string value)
        {
            this.CheckError(MsiSetPropertyW(this.Handle, name, value));
        }

        [DllImport(VmMsiCommon.MSI_DLL, EntryPoint = "MsiGetPropertyW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint MsiGetPropertyW(IntPtr install, string name, [Out] StringBuilder value, ref uint size);
        [DllImport(VmMsiCommon.MSI_DLL, EntryPoint = "MsiSetPropertyW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint MsiSetPropertyW(IntPtr install, string name, string value);
    }
}
