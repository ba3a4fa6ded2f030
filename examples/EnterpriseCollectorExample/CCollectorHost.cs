using System;
using System.Collections;
using System.Net;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Cyleno.Backup.Common;
using Cyleno.Backup.EnterpriseCollector.Common;
using Cyleno.Backup.Interaction.Management.Client;

namespace Cyleno.Backup.EnterpriseCollector.Example
{
    /// <summary>
    /// The collector host's part: its client channel on the router sink provider, the server's version, and the
    /// adapter for it. Servers before 6 get the 5.0 adapter, the others the 6.0 one; the adapter refuses a server
    /// whose API it does not speak when a session is opened.
    /// </summary>
    public static class CCollectorHost
    {
        public static IVbSrvService Connect(string conName, string hostName, int hostPort, NetworkCredential creds)
        {
            lock (typeof(CConnection))
            {
                if (ChannelServices.GetChannel("tcp") == null)
                    ChannelServices.RegisterChannel(new TcpClientChannel(new Hashtable { { "name", "tcp" } },
                        _5.CVbSrvServiceProxy.CreateClientSinkProvider()), false);
            }
            var version = new Version(new CConnection(conName, hostName, hostPort, creds).Open());
            Log.Message("Backup server [{0}] has version [{1}].", hostName, version);
            if (version.Major < 6)
                return _5.CVbSrvServiceProxy.Create(conName, hostName, hostPort, creds);
            return _6.CVbSrvServiceProxy.Create(conName, hostName, hostPort, creds);
        }
    }
}
