/*
 * Opens SSH tunnels for remote-control tasks in one of two ways. In process, Connect builds a
 * SharpSSHTunnel and tries key authentication, then password if one is given. On success it
 * records the tunnel in a dictionary keyed by task ID and with TunnelManager, and the tunnel's
 * TunnelDisconnected event later removes it again. Out of process, Connect writes the tunnel
 * settings to a file and starts a helper executable, retrying with growing pauses until the helper
 * prints that the tunnel is connected. One lock guards the dictionary, and ConnectionsInProgress
 * reports whether it holds any tunnel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Renci.SshNet;
using dradaria.agent.framework;
using dradaria.agent.module.tunnel_common;
using dradaria.agent.module.tunnel_common.interfaces;
using RemoteControlType = dradaria.agent.module.tunnel_common.TunnelID.RemoteControlType;

namespace RemoteControl
{
    /// <summary>
    /// Serializable carrier of tunnel settings. The six-argument constructor leaves SSHPassword and
    /// OpenSSHStylePrivateKey null; they are set through the properties.
    /// </summary>
    [Serializable]
    public class SSHTunnelInfo
    {
        string targetHost;
        int targetPort;
        string serverHost;
        int serverPort;
        string sshUsername;
        string sshPassword;
        string privateKeyDirectory;
        string openSSHStylePrivateKey;

        public SSHTunnelInfo()
        {
        }

        public SSHTunnelInfo(string targetHost, int targetPort, string serverHost, int serverPort, string sshUsername, string privateKeyDirectory)
        {
            this.targetHost = targetHost;
            this.targetPort = targetPort;
            this.serverHost = serverHost;
            this.serverPort = serverPort;
            this.sshUsername = sshUsername;
            this.privateKeyDirectory = privateKeyDirectory;
        }

        public string TargetHost { get { return targetHost; } set { targetHost = value; } }
        public int TargetPort { get { return targetPort; } set { targetPort = value; } }
        public string ServerHost { get { return serverHost; } set { serverHost = value; } }
        public int ServerPort { get { return serverPort; } set { serverPort = value; } }
        public string SSHUsername { get { return sshUsername; } set { sshUsername = value; } }
        public string SSHPassword { get { return sshPassword; } set { sshPassword = value; } }
        public string PrivateKeyDirectory { get { return privateKeyDirectory; } set { privateKeyDirectory = value; } }
        public string OpenSSHStylePrivateKey { get { return openSSHStylePrivateKey; } set { openSSHStylePrivateKey = value; } }

        /// <summary>
        /// Writes each value followed by "=" on its own line, in the order target host, target
        /// port, key directory, server port, server host, username; e.g. a target port of 22 gives
        /// the line "22=". The password and private key are left out.
        /// </summary>
        public override string ToString()
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine("{0}=", this.TargetHost);
            sw.WriteLine("{0}=", this.TargetPort);
            sw.WriteLine("{0}=", this.PrivateKeyDirectory);
            sw.WriteLine("{0}=", this.ServerPort);
            sw.WriteLine("{0}=", this.ServerHost);
            sw.WriteLine("{0}=", this.SSHUsername);

            return sw.ToString();
        }

    }

    public class SSHTunnelManager
    {
        private AgentLog logger = new AgentLog(log4net.LogManager.GetLogger(typeof(SSHTunnelManager)));

        /// <summary>
        /// Started by file name only, and the same name without .exe is used to find and kill
        /// earlier copies.
        /// </summary>
        const string LAUNCH_TUNNEL_APPLICATION_FILENAME = "LaunchPelveRo.exe";
        /// <summary>
        /// Maximum wait per launch for the helper's connected line. With ten attempts plus pauses,
        /// this bounds the out-of-process path at roughly 330 seconds: 10 x 30 s, plus 5 x 1 s and
        /// 5 x 5 s.
        /// </summary>
        const int TUNNEL_CONNECT_TIMEOUT_MILLISECONDS = 30000;

        /// <summary>
        /// Eagerly created singleton; the private constructor leaves Instance as the only way to
        /// get one.
        /// </summary>
        private static readonly SSHTunnelManager instance = new SSHTunnelManager();
        private SSHTunnelManager()
        {

        }
        public static SSHTunnelManager Instance { get { return instance; } }


        /// <summary>
        /// Guards tunnels. AddTunnel and RemoveTunnel take it even when the caller already holds
        /// it, which Monitor allows because it is reentrant.
        /// </summary>
        object tunnelsLock = new object();
        /// <summary>
        /// Keyed by remote-control task ID, so at most one tunnel is tracked per task. It holds
        /// only in-process tunnels, never the helper-process ones.
        /// </summary>
        Dictionary<int, ISSHTunnel> tunnels = new Dictionary<int, ISSHTunnel>();


        /// <summary>
        /// Returns true only when the helper process reports a connected tunnel; a failed start or
        /// an exception gives false.
        /// </summary>
        private bool LaunchConnectionProcess(string fullArgumentsFilePath)
        {
            try
            {
                logger.Info("LaunchConnectionProcess - begin");

                bool connected = false;

                //Kill any existing processes so we don't have more than one.
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName("LaunchPelveRo");
                // Kill failures are ignored, e.g. for a process that has already exited.
                foreach (System.Diagnostics.Process p in processes)
                {
                    try
                    {
                        p.Kill();
                    }
                    catch
                    {

                    }
                }


                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.Arguments = string.Format("\"{0}\"", fullArgumentsFilePath);
                startInfo.FileName = LAUNCH_TUNNEL_APPLICATION_FILENAME;
                startInfo.UseShellExecute = false;
                startInfo.RedirectStandardOutput = true;
                startInfo.RedirectStandardError = true;
                startInfo.CreateNoWindow = true;
                System.Diagnostics.Process testProcess = new System.Diagnostics.Process();
                testProcess.StartInfo = startInfo;

                bool started = testProcess.Start();
                if (started == false)
                {
                    return false;
                }

                // Returns true at the first output line containing "Tunnel Connected"; if the
                // helper closes its output first, or no such line arrives in time, the result is
                // false. The helper is left running after this returns.
                ManualResetEvent outputDone = new ManualResetEvent(false);
                bool sawConnected = false;
                testProcess.OutputDataReceived += (sender, args) =>
                {
                    if (args.Data == null)
                    {
                        outputDone.Set();
                    }
                    else if (args.Data.Contains("Tunnel Connected"))
                    {
                        sawConnected = true;
                        outputDone.Set();
                    }
                };
                // Standard error is read asynchronously with no handler attached, only to keep
                // that pipe drained.
                testProcess.BeginErrorReadLine();
                testProcess.BeginOutputReadLine();

                if (outputDone.WaitOne(TUNNEL_CONNECT_TIMEOUT_MILLISECONDS))
                {
                    connected = sawConnected;
                }

                return connected;
            }
            catch (Exception e)
            {
                logger.Warn(string.Format("Exception caught trying to launch the {0} process.", LAUNCH_TUNNEL_APPLICATION_FILENAME), e);
                return false;
            }
            finally
            {
                logger.Info("LaunchConnectionProcess - end");
            }
        }

        /// <summary>
        /// Pause after a failed attempt: attempts 0 to 4 wait 1000 ms, attempts 5 to 9 wait 5000
        /// ms, and anything else, including negative values, waits 10000 ms.
        /// </summary>
        private int GetConnectionRetryIntervalMilliseconds(int connectionAttempt)
        {
            if (0 <= connectionAttempt && connectionAttempt < 5)
            {
                return 1000;
            }

            if (5 <= connectionAttempt && connectionAttempt < 10)
            {
                return 5000;
            }

            return 10000;
        }

        /// <summary>
        /// Uses the in-process path; any exception is logged first and then wrapped in
        /// SSHConnectException.
        /// </summary>
        public TunnelConnectionResult Connect(int remoteControlTaskID, RemoteControlType remoteControlType, SSHTunnelInfo tunnelInfo)
        {
            try
            {
                return Connect(remoteControlTaskID, remoteControlType, tunnelInfo, false);
            }
            catch (Exception e)
            {
                logger.Error(e);
                throw new SSHConnectException(e.Message, e);
            }
        }

        /// <summary>
        /// With useNewProcess the result is only Success or UnknownFailure. Otherwise it is the key
        /// attempt's result on success, or the password attempt's result when a password exists, or
        /// else the key failure.
        /// </summary>
        public TunnelConnectionResult Connect(int remoteControlTaskID, RemoteControlType remoteControlType, SSHTunnelInfo tunnelInfo, bool useNewProcess)
        {
            logger.Info("Connect - begin");

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("tunnelInfo.TargetHost = {0}", tunnelInfo.TargetHost);
                logger.DebugFormat("tunnelInfo.TargetPort = {0}", tunnelInfo.TargetPort);
                logger.DebugFormat("tunnelInfo.PrivateKeyDirectory = {0}", tunnelInfo.PrivateKeyDirectory);
                logger.DebugFormat("tunnelInfo.ServerHost = {0}", tunnelInfo.ServerHost);
                logger.DebugFormat("tunnelInfo.ServerPort = {0}", tunnelInfo.ServerPort);
                // Only a star mask of the same length is logged, e.g. a 6-character password logs
                // "******".
                if (!string.IsNullOrEmpty(tunnelInfo.SSHPassword))
                {
                    int passwordLength = tunnelInfo.SSHPassword.Length;
                    string passwordStars = new string('*', passwordLength);
                    logger.DebugFormat("tunnelInfo.SSHPassword = {0}", passwordStars);
                }
                logger.DebugFormat("tunnelInfo.SSHUsername = {0}", tunnelInfo.SSHUsername);
                logger.DebugFormat("tunnelInfo.TaskID = {0}", remoteControlTaskID);
            }

            try
            {

                if (useNewProcess)
                {
                    //Write the input data to a file
                    string inputFilePath = Path.Combine(tunnelInfo.PrivateKeyDirectory, "TunnelArgs.txt");

                    using (StreamWriter sw = new StreamWriter(inputFilePath))
                    {
                        sw.WriteLine(tunnelInfo.TargetHost);
                        sw.WriteLine(tunnelInfo.TargetPort);
                        sw.WriteLine(tunnelInfo.PrivateKeyDirectory);
                        sw.WriteLine(tunnelInfo.ServerPort);
                        sw.WriteLine(tunnelInfo.ServerHost);
                        sw.WriteLine(tunnelInfo.SSHUsername);
                        sw.WriteLine(remoteControlTaskID);
                        sw.Flush();
                        sw.Close();
                    }

                    bool launchSuccessful = false;
                    int tries = 0;

                    // Trace: tries runs from 0 to 9, so there are up to ten launches. After
                    // failures 1 to 5 the pause is 1 s, after failures 6 to 10 it is 5 s, and the
                    // loop ends once tries reaches 10. The 10000 ms interval is not reached in
                    // this loop.
                    do
                    {
                        launchSuccessful = LaunchConnectionProcess(inputFilePath);

                        if (!launchSuccessful)
                        {
                            Thread.Sleep(GetConnectionRetryIntervalMilliseconds(tries));
                            tries += 1;
                        }

                    }
                    while (!launchSuccessful && tries <= 9);

                    if (launchSuccessful)
                    {
                        return TunnelConnectionResult.Success;
                    }
                    else
                    {
                        return TunnelConnectionResult.UnknownFailure;
                    }
                }
                else
                {
                    // The disconnect handler is attached before connecting, so a tunnel that drops
                    // later is removed from the dictionary.
                    SharpSSHTunnel tunnel = new SharpSSHTunnel(remoteControlTaskID, remoteControlType, tunnelInfo);
                    tunnel.TunnelDisconnected += OnTunnelDisconnected;

                    logger.Warn("Attempting to connect using key...");
                    TunnelConnectionResult tunnelConnectionResult = tunnel.Connect(AuthenticationMode.Key);
                    if (tunnelConnectionResult == TunnelConnectionResult.Success)
                    {
                        logger.Info("Succesfully connected using key.");
                        lock (tunnelsLock)
                        {
                            AddTunnel(tunnel);
                        }
                        return tunnelConnectionResult;
                    }
                    else
                    {
                        logger.WarnFormat("SSH tunnel connection failure - {0}.", tunnelConnectionResult.ToString());
                        if (!string.IsNullOrEmpty(tunnelInfo.SSHPassword))
                        {
                            // The same tunnel object is reused for the password attempt after a
                            // one-second pause.
                            Thread.Sleep(1000);
                            logger.Warn("Attempting to connect using password...");
                            tunnelConnectionResult = tunnel.Connect(AuthenticationMode.Password);
                            if (tunnelConnectionResult == TunnelConnectionResult.Success)
                            {
                                logger.Info("Succesfully connected using password.");
                                lock (tunnelsLock)
                                {
                                    AddTunnel(tunnel);
                                }
                            }
                            else
                            {
                                logger.WarnFormat("SSH tunnel connection failure - {0}.", tunnelConnectionResult.ToString());
                            }
                        }
                        return tunnelConnectionResult;
                    }
                }
            }
            finally
            {
                logger.Info("Connect - end");
            }
        }

        /// <summary>
        /// A missing task ID surfaces as KeyNotFoundException from the indexer and is logged as
        /// normal. The entry is not removed here; removal is left to OnTunnelDisconnected.
        /// </summary>
        public void Disconnect(int remoteExecutionTaskID)
        {
            try
            {
                logger.Warn("Disconnect - begin");
                lock (tunnelsLock)
                {
                    ISSHTunnel tunnel = tunnels[remoteExecutionTaskID];
                    if (tunnel != null)
                    {
                        tunnel.Disconnect();
                    }
                }
            }
            catch (KeyNotFoundException)
            {
                this.logger.InfoFormat("No tunnel exists for RemoteExecutionTaskID {0} (this is normal).", remoteExecutionTaskID);
            }
            catch (Exception e)
            {
                this.logger.Warn(string.Format("Exception caught in Disconnect for RemoteExecutionTaskID {0}.", remoteExecutionTaskID), e);
            }
            finally
            {
                logger.Warn("Disconnect - end");
            }
        }

        private void OnTunnelDisconnected(ISSHTunnel tunnel)
        {
            logger.Info("OnTunnelDisconnected - begin");
            try
            {
                RemoveTunnel(tunnel);
            }
            finally
            {
                logger.Info("OnTunnelDisconnected - end");
            }
        }
        /// <summary>
        /// Unregisters the tunnel from TunnelManager and drops its entry; Remove on an absent task
        /// ID returns false without throwing.
        /// </summary>
        private void RemoveTunnel(ISSHTunnel tunnel)
        {
            logger.Info("RemoveTunnel - begin");
            try
            {
                lock (tunnelsLock)
                {
                    TunnelManager.Instance.UnRegister(tunnel);
                    tunnels.Remove(tunnel.TunnelID.RemoteControlTaskID);
                }
            }
            finally
            {
                logger.Info("RemoveTunnel - end");
            }
        }
        /// <summary>
        /// Registers the tunnel with TunnelManager before adding it. A task ID that is already
        /// present makes Add throw after Register has already run.
        /// </summary>
        private void AddTunnel(ISSHTunnel tunnel)
        {
            logger.Info("AddTunnel - begin");
            try
            {
                lock (tunnelsLock)
                {
                    TunnelManager.Instance.Register(tunnel);
                    tunnels.Add(tunnel.TunnelID.RemoteControlTaskID, tunnel);
                }
            }
            finally
            {
                logger.Info("AddTunnel - end");
            }
        }

        /// <summary>
        /// True while at least one in-process tunnel is tracked; helper-process connections are not
        /// counted.
        /// </summary>
        public bool ConnectionsInProgress
        {
            get
            {
                lock (tunnelsLock)
                {
                    return (tunnels.Count > 0);
                }
            }
        }
    }

}
