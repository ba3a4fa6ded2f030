using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrilaTra
{
    /// <summary>
    /// Bridges the plug-in's requests to the storage units. The plug-in connects to TCP port
    /// portListenVWC and sends one JSON request a line; each gets one JSON reply a line.
    /// A request carries the header fields of VMSSRequestHeader, the unit's dsm_sn (address for
    /// register) at the top level, and its data as the unit's request has it.
    /// Sessions (register, connect, disconnect, unregister) run on the APP-REGSERVER comm over the
    /// unit's own connection; LUN and mirror requests run on the APP-REQLISTEN comm, each over a
    /// connection to the unit's address. At most maxTaskNum mirror tasks run at once.
    /// </summary>
    public class AlmedorSnapService : ServiceBase
    {
        public const string serviceName = "AlmedorSnapService";

        private const string statusConnected = "connected";
        private const string statusDisconnected = "disconnected";
        private const string statusOffline = "offline";

        private AlmedorComm regComm;
        private AlmedorComm reqComm;
        private TcpListener listener;
        private System.Timers.Timer reconnectTimer;
        private readonly Dictionary<string, RegisteredDSM> registeredDSMs = new Dictionary<string, RegisteredDSM>();
        private readonly Dictionary<string, DelegateParams> tasks = new Dictionary<string, DelegateParams>();
        private readonly object logLock = new object();
        private string logFile;
        private string pluginID;
        private int commandSN = constantValue.initCommandSN;

        public AlmedorSnapService()
        {
            ServiceName = serviceName;
        }

        protected override void OnStart(string[] args)
        {
            logFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, serviceName + ".log");

            regComm = new AlmedorComm();
            reqComm = new AlmedorComm();
            if (regComm.init(constantValue.localRegisterAppName) != 0 || reqComm.init(constantValue.localListenAppName) != 0)
                throw new InvalidOperationException("AlmedorComm could not be initialized.");

            listener = new TcpListener(IPAddress.Any, constantValue.portListenVWC);
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();

            reconnectTimer = new System.Timers.Timer(constantValue.periodReconnectCheckTime * 1000);
            reconnectTimer.Elapsed += (sender, e) => CheckRegisteredDSMs();
            reconnectTimer.Start();

            WriteLog("Service started on " + regComm.ip + ", listening on port " + constantValue.portListenVWC + ".");
        }

        protected override void OnStop()
        {
            reconnectTimer.Stop();
            listener.Stop();
            lock (regComm)
            {
                regComm.destroy();
            }
            lock (reqComm)
            {
                reqComm.destroy();
            }
            WriteLog("Service stopped.");
        }

        private void Listen()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
                    StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Trim().Length > 0)
                            writer.WriteLine(HandleRequest(line));
                    }
                }
                catch (IOException ex)
                {
                    WriteLog("Plug-in connection closed: " + ex.Message);
                }
            }
        }

        private string HandleRequest(string line)
        {
            JObject request;
            try
            {
                request = JObject.Parse(line);
            }
            catch (JsonException ex)
            {
                WriteLog("Bad request: " + ex.Message);
                return Fail(0, ErrorCode.UNKNOWN_ERROR);
            }

            int sn = (int?)request["command_sn"] ?? 0;
            string command = (string)request["command"];
            string version = (string)request["protocol_version"];
            if (version == null || !version.StartsWith(constantValue.protocolVersionPrefix))
                return Fail(sn, ErrorCode.PROTOCOL_VERSION_NOT_SUPPORT);
            if (request["plugin_id"] != null)
                pluginID = (string)request["plugin_id"];
            WriteLog("Request " + command + " (" + sn + ").");

            switch (command)
            {
                case "register":
                    return Register(sn, (string)request["address"], (string)request["data"]?["account"], (string)request["data"]?["password"]);
                case "register_reconnect":
                    return RegisterReconnect(sn, request.ToObject<RegisterReconnectRequest>());
                case "register_refresh":
                    return RegisterRefresh(sn);
                case "connect":
                case "disconnect":
                case "unregister":
                    return Session(sn, command, (string)request["dsm_sn"]);
                case "is_lun_supported":
                case "start_mirror":
                case "is_mirror_done":
                case "depart_relation":
                case "abort_task":
                    return RunTask(sn, command, (string)request["dsm_sn"], (string)request["data"]?["task_id"], (string)request["data"]?["source_lun"]);
                default:
                    return Fail(sn, ErrorCode.UNKNOWN_ERROR);
            }
        }

        private string Register(int sn, string address, string account, string password)
        {
            lock (regComm)
            {
                int fd = regComm.connect(address, constantValue.remoteAppName);
                if (fd < 0)
                {
                    WriteLog("Cannot connect to " + address + ".");
                    return Fail(sn, ErrorCode.UNKNOWN_ERROR);
                }
                JObject reply = Exchange(regComm, fd, new RegisterRequest(sn, pluginID, account, password));
                if (!Succeeded(reply))
                {
                    regComm.disconnect(fd);
                    WriteLog("Register on " + address + " failed: " + Error(reply) + ".");
                    return Reply(sn, reply);
                }

                string dsmSN = (string)reply["dsm_sn"];
                string key = (string)reply["key"];
                JObject connected = Exchange(regComm, fd, new ConnectRequest(sn, pluginID, key, account));
                if (!Succeeded(connected))
                {
                    regComm.disconnect(fd);
                    return Reply(sn, connected);
                }
                AddRegisteredDSM(new RegisteredDSM(dsmSN, fd, address, account, key, statusConnected, constantValue.maxReconnectTime, DateTime.Now));
                WriteLog("Registered " + dsmSN + " at " + address + ".");
                return Reply(sn, reply);
            }
        }

        private string RegisterReconnect(int sn, RegisterReconnectRequest request)
        {
            lock (regComm)
            {
                int fd = regComm.connect(request.address, constantValue.remoteAppName);
                if (fd < 0)
                    return Fail(sn, ErrorCode.UNKNOWN_ERROR);
                JObject reply = Exchange(regComm, fd, new ConnectRequest(sn, pluginID, request.key, request.account));
                if (!Succeeded(reply))
                {
                    regComm.disconnect(fd);
                    return Reply(sn, reply);
                }
                AddRegisteredDSM(new RegisteredDSM(request.dsm_sn, fd, request.address, request.account, request.key, statusConnected, constantValue.maxReconnectTime, DateTime.Now));
                WriteLog("Reconnected " + request.dsm_sn + " at " + request.address + ".");
                return Reply(sn, reply);
            }
        }

        private string RegisterRefresh(int sn)
        {
            JArray list = new JArray();
            lock (registeredDSMs)
            {
                foreach (RegisteredDSM dsm in registeredDSMs.Values)
                    list.Add(new JObject { ["dsm_sn"] = dsm.dsm_sn, ["address"] = dsm.address, ["account"] = dsm.account, ["status"] = dsm.status });
            }
            JObject reply = JObject.FromObject(new Response { command_sn = sn, success = true });
            reply["dsm_list"] = list;
            return reply.ToString(Formatting.None);
        }

        private string Session(int sn, string command, string dsmSN)
        {
            RegisteredDSM dsm = FindRegisteredDSM(dsmSN);
            if (dsm == null)
                return Fail(sn, ErrorCode.UNKNOWN_ERROR);

            lock (regComm)
            {
                VMSSRequestHeader request;
                if (command == "connect")
                    request = new ConnectRequest(sn, pluginID, dsm.key, dsm.account);
                else if (command == "disconnect")
                    request = new DisconnectRequest(sn, pluginID, dsm.key);
                else
                    request = new UnregisterRequest(sn, pluginID, dsm.key);

                JObject reply = Exchange(regComm, dsm.fd, request);
                if (Succeeded(reply) && command != "connect")
                {
                    regComm.disconnect(dsm.fd);
                    lock (registeredDSMs)
                    {
                        registeredDSMs.Remove(dsm.dsm_sn);
                    }
                }
                WriteLog(command + " " + dsm.dsm_sn + ": " + (Succeeded(reply) ? "done" : Error(reply)) + ".");
                return Reply(sn, reply);
            }
        }

        private string RunTask(int sn, string command, string dsmSN, string taskID, string lunID)
        {
            DelegateParams task = null;
            lock (tasks)
            {
                if (taskID != null)
                    tasks.TryGetValue(taskID, out task);
                if (task == null)
                {
                    RegisteredDSM dsm = FindRegisteredDSM(dsmSN);
                    if (dsm == null)
                        return Fail(sn, ErrorCode.UNKNOWN_ERROR);
                    task = new DelegateParams(taskID, dsm.dsm_sn, lunID, dsm.address, dsm.key, Thread.CurrentThread);
                    if (command == "start_mirror" && taskID != null)
                    {
                        if (tasks.Count >= constantValue.maxTaskNum)
                            return Fail(sn, ErrorCode.SYSTEM_BUSY);
                        tasks.Add(taskID, task);
                    }
                }
                else if (command == "start_mirror")
                {
                    return Fail(sn, ErrorCode.EXIST_SAME_TASK_ID);
                }
            }

            VMSSRequestHeader request;
            switch (command)
            {
                case "is_lun_supported":
                    request = new IsLUNSupportRequest(sn, pluginID, task.key, lunID ?? task.lunID);
                    break;
                case "start_mirror":
                    request = new StartMirrorRequest(sn, pluginID, task.key, task.taskID, task.lunID);
                    break;
                case "is_mirror_done":
                    request = new IsMirrorDoneRequest(sn, pluginID, task.key, task.taskID, task.lunID);
                    break;
                case "depart_relation":
                    request = new DepartRelationRequest(sn, pluginID, task.key, task.taskID, task.lunID);
                    break;
                default:
                    request = new AbortTaskRequest(sn, pluginID, task.key, task.taskID);
                    break;
            }

            JObject reply = null;
            lock (reqComm)
            {
                int fd = reqComm.connect(task.connetAddress, constantValue.remoteAppName);
                if (fd >= 0)
                {
                    reply = Exchange(reqComm, fd, request);
                    reqComm.disconnect(fd);
                }
            }

            bool ended = command == "start_mirror" ? !Succeeded(reply) : (command == "depart_relation" || command == "abort_task") && Succeeded(reply);
            if (ended && task.taskID != null)
            {
                lock (tasks)
                {
                    tasks.Remove(task.taskID);
                }
            }
            WriteLog(command + " " + task.taskID + " on " + task.dsmSN + ": " + (Succeeded(reply) ? "done" : Error(reply)) + ".");
            return Reply(sn, reply);
        }

        /// <summary>
        /// Every periodReconnectCheckTime seconds: a unit whose connection is lost is reconnected
        /// with its key, and is given up as offline once it has been away for its timeout.
        /// </summary>
        private void CheckRegisteredDSMs()
        {
            lock (registeredDSMs)
            {
                foreach (RegisteredDSM dsm in registeredDSMs.Values)
                {
                    if (dsm.status != statusOffline)
                        ThreadPool.QueueUserWorkItem(CheckDSMStatus, new DelegateCheckDSMStatusParams(dsm.fd, dsm.status));
                }
            }
        }

        private void CheckDSMStatus(object state)
        {
            DelegateCheckDSMStatusParams check = (DelegateCheckDSMStatusParams)state;
            RegisteredDSM dsm = null;
            lock (registeredDSMs)
            {
                foreach (RegisteredDSM registered in registeredDSMs.Values)
                {
                    if (registered.fd == check.fd)
                        dsm = registered;
                }
            }
            if (dsm == null)
                return;

            lock (regComm)
            {
                if (regComm.isConnected(dsm.address, constantValue.remoteAppName))
                {
                    dsm.last_updatedtime = DateTime.Now;
                    return;
                }
                regComm.disconnect(dsm.fd);
                int fd = regComm.connect(dsm.address, constantValue.remoteAppName);
                JObject reply = fd < 0 ? null : Exchange(regComm, fd, new ConnectRequest(Interlocked.Increment(ref commandSN), pluginID, dsm.key, dsm.account));
                if (Succeeded(reply))
                {
                    dsm.fd = fd;
                    dsm.status = statusConnected;
                    dsm.last_updatedtime = DateTime.Now;
                    WriteLog("Reconnected " + dsm.dsm_sn + ".");
                    return;
                }
                if (fd >= 0)
                    regComm.disconnect(fd);
                dsm.status = (DateTime.Now - dsm.last_updatedtime).TotalSeconds >= dsm.timeout ? statusOffline : statusDisconnected;
                WriteLog("Lost " + dsm.dsm_sn + ", now " + dsm.status + ".");
            }
        }

        /// <summary>
        /// Sends a request on the connection fd and waits for its answer; null when the connection fails.
        /// </summary>
        private JObject Exchange(AlmedorComm comm, int fd, VMSSRequestHeader request)
        {
            if (comm.send(fd, JsonConvert.SerializeObject(request)) < 0)
                return null;
            while (true)
            {
                AlmedorCommEvlp evlp = new AlmedorCommEvlp();
                evlp.init();
                try
                {
                    int ret = comm.receive(ref evlp);
                    int from = comm.getFdfromEvlp(ref evlp);
                    if (ret < 0 && (from == fd || from < 0))
                        return null;
                    if (ret >= 0 && from == fd)
                        return JObject.Parse(Marshal.PtrToStringAnsi(evlp.getCommEvlpData()));
                }
                finally
                {
                    evlp.destory();
                }
            }
        }

        private void AddRegisteredDSM(RegisteredDSM dsm)
        {
            lock (registeredDSMs)
            {
                RegisteredDSM old;
                if (registeredDSMs.TryGetValue(dsm.dsm_sn, out old) && old.fd != dsm.fd)
                    regComm.disconnect(old.fd);
                registeredDSMs[dsm.dsm_sn] = dsm;
            }
        }

        private RegisteredDSM FindRegisteredDSM(string dsmSN)
        {
            RegisteredDSM dsm = null;
            lock (registeredDSMs)
            {
                if (dsmSN != null)
                    registeredDSMs.TryGetValue(dsmSN, out dsm);
            }
            return dsm;
        }

        private static bool Succeeded(JObject reply)
        {
            return reply != null && reply.ToObject<Response>().success;
        }

        private static string Error(JObject reply)
        {
            return reply == null ? "no answer" : reply.ToObject<Response>().error.ToString();
        }

        private static string Reply(int sn, JObject reply)
        {
            return reply == null ? Fail(sn, ErrorCode.UNKNOWN_ERROR) : reply.ToString(Formatting.None);
        }

        private static string Fail(int sn, ErrorCode error)
        {
            return JsonConvert.SerializeObject(new Response { command_sn = sn, success = false, error = error });
        }

        private void WriteLog(string message)
        {
            lock (logLock)
            {
                try
                {
                    if (File.Exists(logFile) && new FileInfo(logFile).Length >= constantValue.maxLogFileSizeInByte)
                        File.Delete(logFile);
                    File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
