using System;
using System.Runtime.InteropServices;

namespace dradaria.agent.framework.util
{
    public interface IImpersonatorUtil
    {
        bool CheckIfUserIsValid(string domain, string user, string password);
    }

    /// <summary>
    /// Checks an account by logging it on (network logon) and closing the token at once.
    /// </summary>
    public class ImpersonatorUtil : IImpersonatorUtil
    {
        private const int LOGON32_LOGON_NETWORK = 3;
        private const int LOGON32_PROVIDER_DEFAULT = 0;

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool LogonUser(string user, string domain, string password, int logonType, int logonProvider, out IntPtr token);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        public bool CheckIfUserIsValid(string domain, string user, string password)
        {
            IntPtr token;
            if (!LogonUser(user, string.IsNullOrEmpty(domain) ? "." : domain, password, LOGON32_LOGON_NETWORK, LOGON32_PROVIDER_DEFAULT, out token))
                return false;
            CloseHandle(token);
            return true;
        }
    }
}
