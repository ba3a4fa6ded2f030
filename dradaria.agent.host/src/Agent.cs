using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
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
    public class Agent
    {
        private static readonly AgentLog Logger = new AgentLog(LogManager.GetLogger(typeof(Agent)), null, null);

        private readonly Dictionary<int, DTORequest> tasks = new Dictionary<int, DTORequest>();

        public static int Main(string[] args)
        {
            LogSetup.Configure(Path.Combine(Utility.GetLogFolder(), "agent.log"));
            ServeRemotingObject();
            bool stop = false;
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop = true; };
            Agent agent = new Agent();
            Console.WriteLine("Agent: session {0} with {1}:{2}", ServerProxy.Instance.SessionHello(), ServerConfig.Instance.ServerIP, ServerConfig.Instance.Port);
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
            ServerProxy.Instance.SessionQuit(true);
            return 0;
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
                Console.WriteLine("Agent: task {0} ran {1}", request.TaskID, request.ImplementationClass);
            }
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
            request.setImplementationClass(task.ImplementationClass, task.ModuleFile);
            Hashtable parameters = request.getTaskParameter();
            parameters[Keys.TASK_ID] = task.TaskID.ToString();
            foreach (T_KeyValuePair pair in task.Parameters ?? new T_KeyValuePair[0])
            {
                parameters[pair.Key] = pair.Value;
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
