/*
 * Provides two Windows helpers: one runs a delegate on a control's UI thread, and one maps the
 * running Windows version to a named release. GetOSVersion reads the major and minor numbers from
 * Environment.OSVersion. It also uses the product type that GetProductType gets from the native
 * GetVersionEx call, so one version number can yield either a client or a server name.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HFWizard
{
    public static class HFUtil
    {
        /// <summary>
        /// Mirrors the native extended version structure field by field in sequential layout so
        /// GetVersionEx can fill it; szCSDVersion is marshaled inline as a 128-character buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }

        [DllImport("kernel32.dll")]
        private static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);

        /// <summary>
        /// Runs the action on the thread that owns the control: from another thread it blocks in
        /// Invoke until the UI thread has run it, otherwise it runs inline.
        /// </summary>
        public static void InvokeIfNeeded(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action);
                return;
            }
            action();
        } 

        /// <summary>
        /// Returns the wProductType byte written by GetVersionEx, or -1 when the call fails.
        /// </summary>
        public static int GetProductType()
        {
            int rez = -1; ;
            OSVERSIONINFOEX osvi = new OSVERSIONINFOEX();
            OperatingSystem os = Environment.OSVersion;
            // The size field must be set before the call so the native function knows which
            // structure layout it is filling.
            osvi.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));
            if (GetVersionEx(ref osvi))
            {
                rez = osvi.wProductType;
            }
            return rez;
        }

        public enum OSVersion
        {
            WinXP,
            Win2003,
            Win2008,
            WinVista,
            Win2008R2,
            Win7,
            Win8,
            Win2012,
            Win81,
            Win2012r2,
            Greater
        }

        public static OSVersion GetOSVersion()
        {
            OSVersion ret = OSVersion.WinXP;
            int productType = GetProductType();
            // Product types 2 and 3 (domain controller and server in the native structure) select
            // server names; a failed call (-1) counts as client.
            bool server = 3 == productType || 2 == productType;
            if (5 == Environment.OSVersion.Version.Major)
            {
                ret = (2 == Environment.OSVersion.Version.Minor) ? (server ? OSVersion.Win2003 : OSVersion.WinXP) : OSVersion.WinXP;
            }
            else
            if (6 == Environment.OSVersion.Version.Major)
            {
                // Example: 6.1 with product type 3 gives Win2008R2, with type 1 gives Win7; 6.4
                // and up, and any major version of 7 or more, give Greater, while a major version
                // below 5 stays WinXP.
                if (0 == Environment.OSVersion.Version.Minor)
                {
                    ret = server ? OSVersion.Win2008 : OSVersion.WinVista;
                }
                else 
                    if (1 == Environment.OSVersion.Version.Minor)
                    {
                        ret = server ? OSVersion.Win2008R2 : OSVersion.Win7;
                    }
                else
                        if(2 == Environment.OSVersion.Version.Minor)
                        {
                            ret = server ? OSVersion.Win2012 : OSVersion.Win8;
                        }                
                    else 
                        if(3 == Environment.OSVersion.Version.Minor)
                        {
                            ret = server ? OSVersion.Win2012r2 : OSVersion.Win81;
                        }
                        else
                        if (3 < Environment.OSVersion.Version.Minor)
                        {
                            ret = OSVersion.Greater;
                        }
            }
            else
                if (7 <= Environment.OSVersion.Version.Major)
                {
                    ret = OSVersion.Greater;
                }
            return ret;
        }

    }
}
