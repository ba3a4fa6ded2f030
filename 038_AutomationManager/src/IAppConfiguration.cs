/*
 * Read-write RPC connection settings: identifiers, the protocol, and a primary address and a
 * fallback address.
 */
using System;
using Contracts.Rpc;

namespace AutomationManager
{
    public interface IAppConfiguration
    {
        Guid IId { get; set; }
        RpcProtocol Protocol { get; set; }
        string Id { get; set; }
        string Address { get; set; }
        string FallbackAddress { get; set; }
    }
}
