/*
 * Holds native-interop helpers. WaykManager sets up a native logger once from the option settings.
 * Utf8StringContainer turns managed strings into null-terminated UTF-8 buffers in unmanaged memory
 * for those native calls. SerialToken is a plain serializable pair of a data source ID and a
 * serial string.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Tie.Shared;

namespace Daldevel.RemoteDesktopManager.Services
{
    [Serializable()]
    public class SerialToken
    {
        public SerialToken()
        {
            
        }

        #region Properties

        public Guid DataSourceID { get; set; }

        public string Serial { get; set; }

        #endregion
    }


    public class WaykManager
    {
        #region Constructors

        public WaykManager()
        {
            
        }

        #endregion

        #region Methods

        /// <summary>
        /// Process-wide flag that makes InitLog a one-time action; it is set only after the native
        /// call returns, so a throw during setup leaves later calls free to try again.
        /// </summary>
        static bool isLogInit = false;

        public static void InitLog()
        {
            if(isLogInit || string.IsNullOrWhiteSpace(OptionManager.Options.WaykNowLogPath))
                return;
            
            // A missing log file is created before the native logger is set up.
            if(!System.IO.File.Exists(OptionManager.Options.WaykNowLogPath))
                System.IO.File.Create(OptionManager.Options.WaykNowLogPath);

            // Each string converts implicitly into a container holding an unmanaged copy, and each
            // container converts implicitly to IntPtr for the native call; the using blocks free
            // all three buffers as soon as the call returns.
            using (Utf8StringContainer filter = OptionManager.Options.WaykNowLogFilter)
            using (Utf8StringContainer logPath = System.IO.Path.GetDirectoryName(OptionManager.Options.WaykNowLogPath))
            using (Utf8StringContainer logfilename = System.IO.Path.GetFileName(OptionManager.Options.WaykNowLogPath))
            {
                NativeNowLog.NowLog_Init ((int)OptionManager.Options.WaykNowLogLevel, filter, logPath, logfilename);
                isLogInit = true;
            }
        }

        #endregion
    }

    public class Utf8StringContainer : IDisposable
    {
        #region Properties

        public IntPtr Handle { get; protected set; }

        #endregion

        #region Constructors

        /// <summary>
        /// A null string gives a zero handle and no buffer. Otherwise one extra byte is allocated
        /// for the terminator: "ab" encodes to two bytes, so three are allocated and the last is
        /// set to 0.
        /// </summary>
        public Utf8StringContainer(string str)
        {
            if (str == null) {
                Handle = IntPtr.Zero;
                return;
            }
            
            byte[] bytes = Encoding.UTF8.GetBytes (str);
            this.Handle = Marshal.AllocHGlobal (bytes.Length + 1);
            Marshal.Copy (bytes, 0, this.Handle, bytes.Length);
            Marshal.WriteByte (this.Handle + bytes.Length, 0);
        }

        #endregion

        #region Methods

        public static implicit operator IntPtr(Utf8StringContainer container)
        {
            return container == null ? IntPtr.Zero : container.Handle;
        }

        /// <summary>
        /// Each conversion allocates a new unmanaged buffer that the receiver must dispose.
        /// </summary>
        public static implicit operator Utf8StringContainer(string str)
        {
            return new Utf8StringContainer(str); 
        }

        /// <summary>
        /// Handle is reset to zero after freeing, so a second Dispose call frees nothing.
        /// </summary>
        public virtual void Dispose ()
        {
            if (Handle != IntPtr.Zero) {
                Marshal.FreeHGlobal (Handle);
                Handle = IntPtr.Zero;
            }
        }

        #endregion
    }
}
