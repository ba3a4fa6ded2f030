/*
 * Entry point and in-process starter for the gRPC client. Main copies the service name into the
 * shared base class. With no arguments it runs as a Windows service; otherwise it hands one
 * command-line verb to the inherited install, start, stop and debug helpers. Start is reached
 * through the singleton Instance: it fills DataStore with the server address and agent id,
 * registers StartMainThread once as a watched critical thread, and then starts watching it.
 * StartMainThread starts the thread manager and then the main worker, and marks the watch entry
 * aborted when it leaves.
 */
using System.Diagnostics;
using dradaria.agent.framework;
using dradaria.agent.framework.rpc;
using dradaria.agent.framework.util;
using GRPCClient.ServiceManager;
using GRPCClient.ThreadManager;
using GRPCLogger;
using GRPCServices;
using log4net;


namespace GRPCClient {
	public class GRPCClient : GRPCClientServiceManager {
	    private static readonly GRPCClientLogger Logger = new GRPCClientLogger(LogManager.GetLogger("GRPCClient"));
	    private static readonly GRPCClient instance = new GRPCClient();

        /// <summary>
        /// Static, so a second Start call sees the earlier registration and does not add the thread
        /// again.
        /// </summary>
        private static IThreadInfo workerThreadInfo;

        public static GRPCClient Instance { get { return instance; } }

		public void Start() {
		    
            /// There could be a delay between agent start and NetClient start, so we need to setup these values here.
            DataStore.GrpcService.Host = ServerConfig.Instance.ServerIP;
            // Port is converted through its string form. A non-numeric or negative value makes
            // uint.Parse throw here, before the logging try block.
            DataStore.GrpcService.Port = uint.Parse(ServerConfig.Instance.Port.ToString());
		    DataStore.AgentId = AMTSupportConfig.Instance.AgentID.ToString();

            try {
                int pid = Process.GetCurrentProcess().Id;
                try {
                    if (Logger.IsDebugEnabled) Logger.DebugFormat("******************** STARTING GRPC Client ******************** PID ({0})", pid);
                    
                    if (workerThreadInfo == null)
                    {
                        workerThreadInfo = CriticalThreads.Instance.AddThread(StartMainThread, "GRPCCLient");
                    }
				}
				catch (System.Exception e) {
					if(Logger.IsErrorEnabled) Logger.Error("Error starting GRPCClient:" + e.Message);
					// A thread name that is already taken is treated as harmless. Any other
					// failure is rethrown to the outer handler, which logs it again and rethrows
					// it to the caller.
					if (e.Message.Contains("already used")){
						if (Logger.IsErrorEnabled) Logger.Error("Ignoring exception because thread is already registered.");
					}
                    else
                    {
						throw e;
					}
				}
			    // Watching begins only after registration, whether that happened in this call or
			    // an earlier one.
			    workerThreadInfo.StartWatching();
			}
			catch (System.Exception e) {
				if(Logger.IsErrorEnabled) Logger.Error("Error starting GRPCClient:" + e.Message);
			    throw e;
			}
		}

        private static void StartMainThread()
        {
            try {
                // The thread manager is started before the worker, the same order the service and
                // debug paths use.
                var t = new GRPCClientThreadManager("GRPCClientThread");
                t.Start();
                var client = new GRPCClientMainThread();
                client.Start();
            } finally {
                // This finally block runs however StartMainThread leaves, so once the worker's
                // Start returns or throws, a registered watch entry is marked aborted.
                if (workerThreadInfo != null)
                {
                    if (Logger.IsWarnEnabled) Logger.Warn("workerThreadInfo on Criticalthread is being aborted.");
                    workerThreadInfo.Abort();
                }
                if (Logger.IsWarnEnabled) Logger.Warn("GRPCCLientThread.StartMainThread() is being aborted.");
            }
        }

        private static void Main(string[] args)
        {
            // This must run first, because the install, start, stop and recovery helpers all
            // address the service by this shared name.
            GRPCClientServiceManager.GRPCServiceName = GRPCClientService.GRPCServiceName;
            if (args.Length > 0)
            {
                if (Logger != null) Logger.TraceFormat("Main=> command argument is [ {0} ]", args[0]);
                ProcessCommandLine(args);
            }
            else
            {
                RunService<GRPCClientService>();
            }
        }

        private static void ProcessCommandLine(string[] args)
        {
            var arg = string.Empty;
            if (args.Length > 0)
                arg = args[0];

            switch (arg)
            {
                case "install":
                        InstallService();
                    break;
                case "uninstall":
                        UninstallService();
                    break;
                case "start":
                        StartService();
                    break;
                case "restart":
                        RestartService();
                    break;
                case "stop":
                        StopService();
                    break;
                default:
                        // Any argument other than the five verbs runs the main worker
                        // interactively in the console.
                        RunServiceInDebug<GRPCClientMainThread>(args);
                    break;
            }
        }
	}
}
