using System;
using System.ComponentModel;

namespace Contracts.Rpc
{
    public interface IRpcClient : IDisposable
    {
        JsonRpc20Response Execute(object request);
    }

    public enum JsonRpc20ErrorCode
    {
        /// <summary>
        /// Empty description marks the no-error value; the others follow the JSON-RPC 2.0 reserved
        /// codes.
        /// </summary>
        [Description("")]
        None = 0,
        // Invalid JSON was received by the server. An error occurred on the server while parsing the JSON text.
        [Description("Invalid JSON was received by the server. An error occurred on the server while parsing the JSON text.")]
        ParseError = -32700,
        // The JSON sent is not a valid Request object.
        [Description("The JSON sent is not a valid Request object.")]
        InvalidRequest = -32600,
        // The method does not exist / is not available.
        [Description("The method does not exist / is not available.")]
        MethodNotFound = -32601,
        // Invalid method parameter(s).
        [Description("Invalid method parameter(s).")]
        InvalidParams = -32602,
        // Internal JSON-RPC error.
        [Description("Internal JSON-RPC error.")]
        InternalError = -32603,
        // Server error.
        [Description("Server error.")]
        ServerError = -32000
    }

    public enum RpcProtocol
    {
        /// <summary>
        /// Zero member, so an unset RpcProtocol field reads as None rather than a transport.
        /// </summary>
        None = 0,
        Tcp = 1,
        Pipes = 2,
        NamedPipe = Pipes
    }
}
