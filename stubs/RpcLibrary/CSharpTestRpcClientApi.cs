// Stand-in for CSharpTest.Net.RpcLibrary's client (over the Windows RPC runtime, not served): the calls
// go to the local endpoint through RpcLibrary.RpcConnection.
using System;
using RpcLibrary;

namespace CSharpTest.Net.RpcLibrary
{
    public enum RpcProtseq
    {
        NamedPipe,
        LocalProcedure
    }

    public class RpcClientApi : IDisposable
    {
        private readonly RpcConnection connection;

        public RpcClientApi(Guid iid, RpcProtseq protocol, string server, string endpoint)
        {
            connection = new RpcConnection(iid, protocol == RpcProtseq.NamedPipe, server, endpoint);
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
