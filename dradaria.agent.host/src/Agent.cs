using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using AutomationManager.Utilities;
using dradaria.agent.framework;
using dradaria.agent.framework.logger;
using dradaria.agent.framework.rpc;
using dradaria.agent.framework.serverproxy;
using dradaria.agent.framework.util;
using log4net;

namespace dradaria.agent.host
{
    /// <summary>
    /// The agent: opens a session with the central server, then every few seconds takes the
    /// tasks the server lists, runs the module each task names and submits the responses.
    /// A task that comes again keeps the parameters its module wrote on earlier runs.
    /// </summary>
    public partial class Agent
    {
        private static readonly AgentLog Logger = new AgentLog(LogManager.GetLogger(typeof(Agent)), null, null);

        private readonly Dictionary<int, DTORequest> tasks = new Dictionary<int, DTORequest>();

        public static int Main(string[] args)
        {
            LogSetup.Configure(Path.Combine(Utility.GetLogFolder(), "agent.log"));
            ServeRemotingObject();
            bool stop = false;
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop = true; StatusMachine.Instance.Status = AgentStatus.Shutdown; };
            StartAutomationManager();
            Agent agent = new Agent();
            Console.WriteLine("Agent: session {0} with {1}:{2}", ServerProxy.Instance.SessionHello(), ServerConfig.Instance.ServerIP, ServerConfig.Instance.Port);
            StartRemoteControl();
            while (!stop)
            {
                try
                {
                    agent.Poll();
                }
                catch (Exception ex)
                {
                    Logger.Error("Agent.Poll", ex);
                    Console.WriteLine("Agent: {0}", ex.Message);
                }
                for (int i = 0; i < 50 && !stop; i++)
                {
                    Thread.Sleep(100);
                }
            }
            StopRemoteControl();
            StopAutomationManager();
            ServerProxy.Instance.SessionQuit(true);
            return 0;
        }

        /// <summary>
        /// Starts the automation manager's upkeep (temporary files, download cache): the agent
        /// service's when its endpoint is installed, else the in-process engine's. Each is touched
        /// only in its own method, so that the other is never created.
        /// </summary>
        public static void StartAutomationManager()
        {
            if (IntegrationPointManager.IsAmAgentEndpointPresent())
                StartAutomationManagerService();
            else
                StartAutomationEngine();
        }

        public static void StopAutomationManager()
        {
            if (IntegrationPointManager.IsAmAgentEndpointPresent())
                StopAutomationManagerService();
            else
                StopAutomationEngine();
        }

        private static void StartAutomationManagerService()
        {
            AutomationManager.AutomationManager.Instance.Start();
        }

        private static void StartAutomationEngine()
        {
            AutomationManagerObsolete.AutomationManagerObsolete.Instance.Start();
        }

        private static void StopAutomationManagerService()
        {
            AutomationManager.AutomationManager.Instance.Stop();
            AutomationManager.AutomationManager.Instance.Shutdown();
        }

        private static void StopAutomationEngine()
        {
            AutomationManagerObsolete.AutomationManagerObsolete.Instance.Stop();
            AutomationManagerObsolete.AutomationManagerObsolete.Instance.Shutdown();
        }

        public static void ServeRemotingObject()
        {
            ChannelServices.RegisterChannel(new IpcServerChannel("AgentIpcChannel"), false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemotingObject), "RemotingObject", WellKnownObjectMode.Singleton);
        }

        /// <summary>
        /// Runs the tasks that the server lists now; returns how many ran.
        /// </summary>
        public int Poll()
        {
            T_ManagementTask[] list = ServerProxy.Instance.TaskList(false);
            foreach (T_ManagementTask task in list)
            {
                DTORequest request = Take(task);
                DTOResponse response = Run(request);
                DataSender.getInstance().EnqueueForSubmit(response, request.TaskID);
                if (response.GetActionReports() != null)
                {
                    ServerProxy.Instance.RemediationActionReport(response.GetActionReports());
                }
                Console.WriteLine("Agent: task {0} ran {1}", request.TaskID, request.ImplementationClass);
            }
            RunScanTasks();
            DataSender.getInstance().Submit();
            return list.Length;
        }

        private DTORequest Take(T_ManagementTask task)
        {
            DTORequest request;
            if (!tasks.TryGetValue(task.TaskID, out request))
            {
                request = new DTORequest();
                request.TaskID = task.TaskID;
                tasks[task.TaskID] = request;
            }
            request.ServiceID = task.ServiceID;
            request.NextUTCScanTime = DateTime.UtcNow;
            Dictionary<string, ThresholdParams> thresholds = new Dictionary<string, ThresholdParams>();
            foreach (ThresholdParams threshold in task.Thresholds ?? new ThresholdParams[0])
            {
                thresholds[threshold.ScanDetail_Name] = threshold;
            }
            request.setThresholdParamList(thresholds);
            request.setImplementationClass(task.ImplementationClass, task.ModuleFile);
            Hashtable parameters = request.getTaskParameter();
            parameters[Keys.TASK_ID] = task.TaskID;
            parameters[Keys.SERVICE_ID] = task.ServiceID;
            foreach (T_KeyValuePair pair in task.Parameters ?? new T_KeyValuePair[0])
            {
                parameters[pair.Key] = pair.Value;
            }
            if (parameters.ContainsKey(Keys.SCAN_INTERVAL))
            {
                QSchedulerUtil.SetJobNextScanTimeUTC(task.TaskID.ToString(), Keys.Q_SERVICE_TASK,
                    request.NextUTCScanTime.AddMinutes(Double.Parse((string)parameters[Keys.SCAN_INTERVAL])));
            }
            return request;
        }

        private DTOResponse Run(DTORequest request)
        {
            try
            {
                Assembly module = Assembly.LoadFrom(Path.Combine(Utility.GetBinFolder(), request.ModuleFile));
                NBaseModule instance = (NBaseModule)Activator.CreateInstance(module.GetType(request.ImplementationClass, true));
                return instance.Execute(request);
            }
            catch (Exception ex)
            {
                Logger.Error("Agent.Run: task " + request.TaskID, ex);
                return new DTOResponse(request.TaskID.ToString(), Utility.GetCurrentTimeString(), "201 " + ex.Message);
            }
        }
    }
}
