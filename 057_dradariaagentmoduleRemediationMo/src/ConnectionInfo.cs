using System;
using Renci.SshNet;

namespace dradaria.agent.module.RemediationModule
{
    /// <summary>
    /// The SSH connection to a macOS or Linux target: its address on port 22, or "address:port" for a device whose
    /// SSH server listens on another port.
    /// </summary>
    class ConnectionInfo : Renci.SshNet.ConnectionInfo
    {
        public ConnectionInfo(string target, string username, params AuthenticationMethod[] authenticationMethods)
            : base(Host(target), Port(target), username, authenticationMethods)
        {
        }

        private static string Host(string target)
        {
            int colon = target.LastIndexOf(':');
            return colon > 0 && target.IndexOf(':') == colon ? target.Substring(0, colon) : target;
        }

        private static int Port(string target)
        {
            int colon = target.LastIndexOf(':');
            return colon > 0 && target.IndexOf(':') == colon ? Int32.Parse(target.Substring(colon + 1)) : 22;
        }
    }
}
