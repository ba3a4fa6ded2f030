/*
 * Worker thread body used by the service, the console debug mode and the in-process starter.
 * ThreadMain points DataStore at the configured server, passes the current session id and
 * appliance id to GRPCMainService, and starts it. A failure in any of these steps is logged and
 * the rest of the setup is skipped. The thread then calls GRPCClientThreadManager.WaitForStop
 * before logging that it stopped.
 */
using System;
using System.Diagnostics;
using dradaria.agent.framework;
using dradaria.agent.framework.rpc;
using dradaria.agent.framework.util;
using GRPCClient.ServiceManager;
using GRPCClient.ThreadManager;
using GRPCLogger;
using GRPCServices;
using log4net;

namespace GRPCClient
{
    public class GRPCClientMainThread : GRPCClientThread
    {
        private static readonly GRPCClientLogger Logger = new GRPCClientLogger(LogManager.GetLogger("GRPCClient"));

        public GRPCClientMainThread() : base("GRPCMainThread") {}

        protected override void ThreadMain()
        {
            try
            {
                int pid = Process.GetCurrentProcess().Id;

                if (Logger != null) Logger.Trace("ThreadMain=> Starts.");

                string[] args = GRPCClientServiceManager.CommandLineArguments;

                // As a service or in debug mode no agent has set the server's address: it comes from
                // the same settings.
                DataStore.GrpcService.Host = ServerConfig.Instance.ServerIP;
                DataStore.GrpcService.Port = uint.Parse(ServerConfig.Instance.Port.ToString());

                // Both ids are handed over before GRPCMainService.Start is called.
                GRPCMainService.Instance.SetSessionId(StatusMachine.Instance.GetSessionId(ServerProxyType.Normal));
                GRPCMainService.Instance.SetApplianceId(ApplianceConfig.Instance.ApplianceID);
                GRPCMainService.Instance.Start();

            }
            catch (Exception e)
            {
                if (Logger != null && Logger.IsErrorEnabled)
                    Logger.ErrorFormat("ThreadMain=> caught exception: {0}", e.Message);
            }

            // This is reached whether or not the setup above succeeded.
            GRPCClientThreadManager.WaitForStop();

            if (Logger != null) Logger.TraceFormat("ThreadMain=> [{0}] Stopped.", WorkerThread.Name);
        }
    }
}
