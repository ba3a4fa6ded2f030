using System;
using System.Management;
using System.Runtime.InteropServices;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.util;

namespace dradaria.agent.framework.wmi.common
{
    /// <summary>
    /// A WMI connection to a namespace of a host (this machine when the host is local: then no
    /// credentials are sent, as WMI takes none for local connections). Changing the namespace drops
    /// the connection; the next use connects again.
    /// </summary>
    public class WMIConnection
    {
        private string targetNamespace = @"root\cimv2";
        private ManagementScope scope;

        public WMIConnection()
        {
        }

        public WMIConnection(string hostName, string targetNamespace)
        {
            HostName = hostName;
            TargetNamespace = targetNamespace;
        }

        public WMIConnection(string hostName, string targetNamespace, string userName, string password)
            : this(hostName, targetNamespace)
        {
            UserName = userName;
            Password = password;
        }

        public WMIConnection(string hostName, string targetNamespace, string userName, string password, bool is64Bit)
            : this(hostName, targetNamespace, userName, password)
        {
            Is64Bit = is64Bit;
        }

        public string HostName { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Whether the 64-bit view of the host is asked for (the registry's 64-bit keys).
        /// </summary>
        public bool Is64Bit { get; set; }

        public string TargetNamespace
        {
            get { return targetNamespace; }
            set
            {
                if (!string.Equals(targetNamespace, value, StringComparison.OrdinalIgnoreCase))
                {
                    scope = null;
                }
                targetNamespace = value;
            }
        }

        /// <summary>
        /// The connected scope (connecting first when needed).
        /// </summary>
        public ManagementScope WMIScope
        {
            get
            {
                if (scope == null)
                {
                    scope = NewScope(targetNamespace);
                }
                return scope;
            }
        }

        internal bool IsLocal
        {
            get { return Utility.IsLocalHost(HostName); }
        }

        /// <summary>
        /// A scope on another namespace of the same host, with the same account.
        /// </summary>
        public ManagementScope NewScope(string nameSpace)
        {
            ConnectionOptions options = new ConnectionOptions();
            if (!IsLocal && !string.IsNullOrEmpty(UserName))
            {
                options.Username = UserName;
                options.Password = Password;
            }
            options.Authentication = AuthenticationLevel.Default;
            return new ManagementScope(@"\\" + (IsLocal ? "." : HostName) + @"\" + nameSpace, options);
        }

        /// <summary>
        /// Connects to the namespace; an unreachable host or a COM error of WMI is a WMIUnreachableException,
        /// a refused account a WMIAccessDenyException.
        /// </summary>
        public void Connect()
        {
            try
            {
                WMIScope.Connect();
            }
            catch (COMException ex)
            {
                scope = null;
                throw new WMIUnreachableException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_005", " " + HostName + " Error: " + ex.Message));
            }
            catch (UnauthorizedAccessException ex)
            {
                scope = null;
                throw new WMIAccessDenyException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_004", " " + HostName + " Error: " + ex.Message));
            }
        }

        public void Disconnect()
        {
            scope = null;
        }

        public bool IsConnected()
        {
            return scope != null && scope.IsConnected;
        }
    }
}
