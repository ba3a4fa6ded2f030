using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace FenriRo
{
    /// <summary>
    /// Runs the following work as another Windows user until disposed.
    /// </summary>
    public class Impersonation : IDisposable
    {
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool LogonUser(string userName, string domain, string password, int logonType, int logonProvider, out IntPtr token);
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        private const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
        private const int LOGON32_PROVIDER_WINNT50 = 3;

        private readonly IntPtr token;
        private readonly WindowsImpersonationContext context;

        public Impersonation(string domain, string username, string password)
        {
            if (!LogonUser(username, domain, password, LOGON32_LOGON_NEW_CREDENTIALS, LOGON32_PROVIDER_WINNT50, out token))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            context = WindowsIdentity.Impersonate(token);
        }

        public void Dispose()
        {
            context.Undo();
            CloseHandle(token);
        }
    }
}
