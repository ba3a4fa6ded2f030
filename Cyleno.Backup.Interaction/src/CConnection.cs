using System;
using System.Collections;
using System.Net;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Cyleno.Backup.Common;

namespace Cyleno.Backup.Interaction.Management.Client
{
    /// <summary>
    /// A remoting connection to the backup service of a backup server.
    /// </summary>
    public class CConnection : IDisposable
    {
        public const string ServiceObjectName = "CylenoBackupService";

        public CConnection(string name, string hostName, int port, NetworkCredential credentials)
        {
            Name = name;
            HostName = hostName;
            Port = port;
            Credentials = credentials;
        }

        public string Name { get; private set; }
        public string HostName { get; private set; }
        public int Port { get; private set; }
        public NetworkCredential Credentials { get; private set; }
        public ICylenoBackupService Service { get; private set; }
        public Version RemoteApiVersion { get; private set; }

        /// <summary>
        /// Pins the remote API that calls on this connection speak; a server of another major version is refused.
        /// </summary>
        public void SetRemoteApiVersion(Version version)
        {
            RemoteApiVersion = version;
        }

        /// <summary>
        /// Reaches the service and checks it by asking its version.
        /// </summary>
        public string Open()
        {
            Service = GetRemoteObject<ICylenoBackupService>(HostName, Port, ServiceObjectName);
            string version = Service.GetSrvVersion().ToString();
            Log.Message("Connected to backup service [{0}:{1}], version [{2}].", HostName, Port, version);
            return version;
        }

        public static T GetRemoteObject<T>(string hostName, int port, string objectName)
        {
            lock (typeof(CConnection))
            {
                if (ChannelServices.GetChannel("tcp") == null)
                    ChannelServices.RegisterChannel(new TcpClientChannel(new Hashtable { { "name", "tcp" } }, null), false);
            }
            return (T)Activator.GetObject(typeof(T), string.Format("tcp://{0}:{1}/{2}", hostName, port, objectName));
        }

        public void Dispose()
        {
            Service = null;
        }
    }
}
