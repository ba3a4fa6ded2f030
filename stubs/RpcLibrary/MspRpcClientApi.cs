// Stand-in for MspPlatform.Interop.RpcLibrary's client (a fork of CSharpTest.Net.RpcLibrary that
// authenticates; over the Windows RPC runtime, not served): the calls go to the local endpoint through
// RpcLibrary.RpcConnection, which names the authenticated user to the server when it connects.
using System;
using System.Net;
using RpcLibrary;

namespace MspPlatform.Interop.RpcLibrary
{
    public enum RpcProtseq
    {
        NamedPipe,
        LocalProcedure
    }

    public enum RpcProtectionLevel
    {
        PacketPrivacy
    }

    public enum RpcAuthentication
    {
        WinNT
    }

    public class RpcClientApi : IDisposable
    {
        /// <summary>
        /// The credentials of the calling process.
        /// </summary>
        public static readonly NetworkCredential Self = new NetworkCredential(Environment.UserName, (string)null, Environment.UserDomainName);

        private readonly RpcConnection connection;

        public RpcClientApi(Guid iid, RpcProtseq protocol, string server, string endpoint)
        {
            connection = new RpcConnection(iid, protocol == RpcProtseq.NamedPipe, server, endpoint);
        }

        public void AuthenticateAs(string serverPrincipalName, NetworkCredential credentials, RpcProtectionLevel level, RpcAuthentication authentication)
        {
            connection.User = string.IsNullOrEmpty(credentials.Domain) ? credentials.UserName : credentials.Domain + "\\" + credentials.UserName;
        }

        public byte[] Execute(byte[] input)
        {
            return connection.Execute(input);
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
