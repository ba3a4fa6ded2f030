using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace FenteVio
{
    /// <summary>
    /// Runs the thread as another Windows user (LogonUser, new credentials for the network) until
    /// disposed.
    /// </summary>
    class Impersonation : IDisposable
    {
        private const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
        private const int LOGON32_PROVIDER_WINNT50 = 3;

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string user, string domain, string password, int logonType, int logonProvider, out IntPtr token);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        private readonly IntPtr token;
        private readonly WindowsImpersonationContext context;

        public Impersonation(string domain, string user, string password)
        {
            if (!LogonUser(user, domain, password, LOGON32_LOGON_NEW_CREDENTIALS, LOGON32_PROVIDER_WINNT50, out token))
                throw new Win32Exception(Marshal.GetLastWin32Error());
            context = WindowsIdentity.Impersonate(token);
        }

        public void Dispose()
        {
            context.Undo();
            CloseHandle(token);
        }
    }
}
