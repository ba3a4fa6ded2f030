/*
 * Holds the host, port, credentials and client type used to connect to the backup service. It also
 * decides whether those values are complete enough to attempt a connection. Default builds a
 * localhost spec for the current Windows user. Its port comes from the registry, or 9392 when the
 * registry has no usable value.
 */
using System;
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Microsoft.Win32;

namespace Cyleno.Backup.FileRestore
{
    [Serializable]
    public class CServiceConnectionSpec
    {
        /// <summary>
        /// A call with exactly six arguments binds to this overload, because it needs no optional
        /// parameter filled in. Both overloads give ClientType 1 in that case.
        /// </summary>
        public CServiceConnectionSpec(String hostName, int port, String userName,
                                      String domainName, String password, Boolean logAsCurrent)
        {
            DomainName = domainName;
            LogAsCurrent = logAsCurrent;
            Password = password;
            UserName = userName;
            Port = port;
            HostName = hostName;
            ClientType = 1;
        }

        public CServiceConnectionSpec(String hostName, int port, String userName,
                                      String domainName, String password, Boolean logAsCurrent, int clientType = 1)
        {
            DomainName = domainName;
            LogAsCurrent = logAsCurrent;
            Password = password;
            UserName = userName;
            Port = port;
            HostName = hostName;
            ClientType = clientType;
        }

        /// <summary>
        /// True only with a host name, a non-zero port, and either a non-empty user name and
        /// password or LogAsCurrent. For example, host "srv", port 9392, empty password and
        /// LogAsCurrent true gives true. The same values with LogAsCurrent false give false.
        /// </summary>
        public Boolean ReadyForConnection
        {
            get
            {
                return
                    (!string.IsNullOrEmpty(HostName)) &&
                    ((Port != 0)) &&
                    (((!string.IsNullOrEmpty(UserName)) && (!string.IsNullOrEmpty(Password))) ||// logon with inputted credentials
                    ((LogAsCurrent)));// or use logon of current user
            }
        }

        public String             HostName      { get; private set; }

        public int                 Port       { get; private set; }
        
        public String             UserName      { get; private set; }

        public String             DomainName    { get; private set; }

        /// <summary>
        /// Unlike the identity fields, Password and ClientType can be changed after construction.
        /// </summary>
        public String             Password      { get; set;     }

        public Boolean            LogAsCurrent  { get; private set; }

        public int               ClientType    { get; set; }


        /// <summary>
        /// Each read builds a new instance. It has an empty password and LogAsCurrent true, so
        /// ReadyForConnection depends only on the port being non-zero.
        /// </summary>
        public static CServiceConnectionSpec Default
        {
            get
            {
                return new CServiceConnectionSpec(
                                 "localhost",
                                 DefaultPort,
                                 Environment.UserName,
                                 Environment.UserDomainName,
                                 String.Empty,
                                 true);
            }
        }

        private static int DefaultPort
        {
            get
            {
                int defaultPort = 9392;
                try
                {
                    using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Cyleno\Cyleno Backup and Replication\", false))
                    {
                        if (key != null)
                        {
                            // A missing value yields the fallback. A value that Convert.ToInt32
                            // cannot parse throws, and the empty catch below then keeps 9392.
                            defaultPort = Convert.ToInt32(key.GetValue("BackupServerPort", defaultPort));
                        }
                    }
                }
                catch (Exception)//if something wrong with registry, default value in method will be used
                { }

                return defaultPort;
            }
        }

        /// <summary>
        /// Only the host name is shown, so port and user do not appear where the spec is displayed
        /// as text.
        /// </summary>
        public override String ToString()
        {
            return HostName;
        }
    }
}
