using System;

namespace ValteMex.Net.WMI
{
    /// <summary>Access to WMI on the host was denied for the credential.</summary>
    public class WmiSecurityException : WmiExceptionBase
    {
        public const uint AccessDenied = 0x80070005;

        public WmiSecurityException(string message, Exception inner) : base(AccessDenied, message, inner)
        {
        }
    }

    public class WmiInvalidNamespaceException : WmiExceptionBase
    {
        public WmiInvalidNamespaceException(uint errorNumber, string message, Exception inner) : base(errorNumber, message, inner)
        {
        }
    }

    /// <summary>The host answered with an error to a query.</summary>
    public class WmiResponseException : WmiExceptionBase
    {
        public WmiResponseException(uint errorNumber, string message, Exception inner) : base(errorNumber, message, inner)
        {
        }
    }

    /// <summary>Opens WMI connections to a host and runs queries.</summary>
    public interface IWmiManager
    {
        WmiConnection OpenConnection(string host, WmiRequest request);
    }

    /// <summary>The WMI manager of the process: one WmiManager per host asked.</summary>
    public sealed class WmiManagerAdapter : IWmiManager
    {
        public static readonly IWmiManager Instance = new WmiManagerAdapter();

        public WmiConnection OpenConnection(string host, WmiRequest request)
        {
            return new WmiManager(host).OpenConnection(request);
        }
    }
}
