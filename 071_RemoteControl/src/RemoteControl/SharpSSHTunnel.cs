using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Renci.SshNet;
using dradaria.agent.framework;
using dradaria.agent.module.tunnel_common;
using dradaria.agent.module.tunnel_common.interfaces;

namespace RemoteControl
{
    public enum AuthenticationMode
    {
        Key,
        Password
    }

    public enum TunnelConnectionResult
    {
        Success,
        UnknownFailure
    }

    public class SSHConnectException : Exception
    {
        public SSHConnectException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public delegate void TunnelDisconnectedHandler(ISSHTunnel tunnel);

    /// <summary>An SSH tunnel of a remote-control task.</summary>
    public interface ISSHTunnel : ITunnel
    {
        TunnelID TunnelID { get; }
        void Disconnect();
    }

    /// <summary>
    /// The SSH tunnel of one remote-control task: logs in to the tunnel server (ServerHost:ServerPort)
    /// as SSHUsername, with a private key (OpenSSHStylePrivateKey, else the key files in
    /// PrivateKeyDirectory) or the password, and has the server forward a port of its own loopback
    /// (chosen by the server: RemotePort) to TargetHost:TargetPort on this side.
    /// </summary>
    public class SharpSSHTunnel : ISSHTunnel
    {
        private readonly AgentLog logger = new AgentLog(log4net.LogManager.GetLogger(typeof(SharpSSHTunnel)));
        private readonly TunnelID tunnelID;
        private readonly SSHTunnelInfo tunnelInfo;
        private readonly object connectionLock = new object();
        private SshClient client;
        private ForwardedPortRemote forwardedPort;
        private volatile bool started;
        private volatile bool stopped;
        private DateTime lastUpdated = DateTime.Now;

        public event TunnelDisconnectedHandler TunnelDisconnected;

        public SharpSSHTunnel(int remoteControlTaskID, TunnelID.RemoteControlType remoteControlType, SSHTunnelInfo tunnelInfo)
        {
            this.tunnelID = new TunnelID(remoteControlTaskID, TunnelID.TunnelType.SSH, remoteControlType);
            this.tunnelInfo = tunnelInfo;
        }

        public TunnelID TunnelID
        {
            get { return tunnelID; }
        }

        /// <summary>The port on the server's loopback that leads to the target; 0 while not connected.</summary>
        public uint RemotePort
        {
            get { return forwardedPort == null ? 0 : forwardedPort.BoundPort; }
        }

        public TunnelConnectionResult Connect(AuthenticationMode authenticationMode)
        {
            lock (connectionLock)
            {
                Close();
                try
                {
                    AuthenticationMethod method = authenticationMode == AuthenticationMode.Key
                        ? (AuthenticationMethod) new PrivateKeyAuthenticationMethod(tunnelInfo.SSHUsername, PrivateKeys())
                        : new PasswordAuthenticationMethod(tunnelInfo.SSHUsername, tunnelInfo.SSHPassword ?? string.Empty);
                    client = new SshClient(new ConnectionInfo(tunnelInfo.ServerHost, tunnelInfo.ServerPort, tunnelInfo.SSHUsername, method));
                    client.KeepAliveInterval = TimeSpan.FromSeconds(30);
                    client.ErrorOccurred += (sender, e) => OnConnectionLost(e.Exception);
                    client.Connect();
                    forwardedPort = new ForwardedPortRemote("127.0.0.1", 0, tunnelInfo.TargetHost, (uint) tunnelInfo.TargetPort);
                    forwardedPort.Exception += (sender, e) => logger.Warn("SSH tunnel " + tunnelID + ": forwarding failed", e.Exception);
                    client.AddForwardedPort(forwardedPort);
                    forwardedPort.Start();
                    started = true;
                    stopped = false;
                    lastUpdated = DateTime.Now;
                    logger.InfoFormat("Tunnel Connected: {0}, server port {1} leads to {2}:{3}", tunnelID, forwardedPort.BoundPort, tunnelInfo.TargetHost, tunnelInfo.TargetPort);
                    return TunnelConnectionResult.Success;
                }
                catch (Exception e)
                {
                    logger.Warn(string.Format("SSH tunnel {0}: connecting with {1} failed", tunnelID, authenticationMode), e);
                    Close();
                    return TunnelConnectionResult.UnknownFailure;
                }
            }
        }

        private PrivateKeyFile[] PrivateKeys()
        {
            List<PrivateKeyFile> keys = new List<PrivateKeyFile>();
            if (!string.IsNullOrEmpty(tunnelInfo.OpenSSHStylePrivateKey))
            {
                keys.Add(new PrivateKeyFile(new MemoryStream(Encoding.ASCII.GetBytes(tunnelInfo.OpenSSHStylePrivateKey))));
            }
            else if (Directory.Exists(tunnelInfo.PrivateKeyDirectory))
            {
                foreach (string file in Directory.GetFiles(tunnelInfo.PrivateKeyDirectory))
                {
                    try
                    {
                        keys.Add(new PrivateKeyFile(file));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            if (keys.Count == 0)
            {
                throw new InvalidOperationException("No private key for the SSH tunnel in " + tunnelInfo.PrivateKeyDirectory);
            }
            return keys.ToArray();
        }

        private void OnConnectionLost(Exception e)
        {
            logger.Warn("SSH tunnel " + tunnelID + ": connection lost", e);
            Disconnect();
        }

        private void Close()
        {
            if (forwardedPort != null)
            {
                try
                {
                    forwardedPort.Stop();
                }
                catch (Exception)
                {
                }
                forwardedPort = null;
            }
            if (client != null)
            {
                client.Dispose();
                client = null;
            }
        }

        /// <summary>Ends the tunnel and tells TunnelDisconnected (once per connection).</summary>
        public void Disconnect()
        {
            bool wasConnected;
            lock (connectionLock)
            {
                wasConnected = started && !stopped;
                Close();
                stopped = true;
            }
            TunnelDisconnectedHandler handler = TunnelDisconnected;
            if (wasConnected && handler != null)
            {
                logger.InfoFormat("SSH tunnel {0} disconnected.", tunnelID);
                handler(this);
            }
        }

        public void stop()
        {
            Disconnect();
        }

        public bool isStarted() { return started; }
        public bool isStopped() { return stopped; }

        public DateTime LastUpdated
        {
            get { return lastUpdated; }
        }
    }
}
