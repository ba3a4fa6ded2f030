// Stand-in for the central server's message-queue API (service QueueAPI of 056_GRPCServices/protos/queue.proto):
// a gRPC server with TLS on 127.0.0.1. It works on a data folder:
//   server.crt, server.key  its certificate and private key (PEM), made by whoever starts it.
//   queue/*.msg    queue notifications, one "Key=Value" a line: ApplianceId (absent: every appliance), InvalidTasks
//                  and MalformedTasks (ids separated by ',') make a task-submit notification, Inventory=true an
//                  inventory notification. A registered appliance's stream gets each, in file-name order, as it
//                  appears; it then moves to queue/done/. A stream is held open 5 seconds, then ends (the client
//                  registers again).
//   configs/*.cfg  the appliance configuration, one item a file, "Key=Value" a line: AgentType, ItemType, Key1, Key2,
//                  ValueType, Values (separated by '|'). GetApplianceConfig streams the items of the asked ItemTypes
//                  (all when none is asked); CheckApplianceConfig one CheckConfig per ItemType, signed with the MD5
//                  of its items.
//   results/       calls.log (a line per call); tasks.log (a line per submitted task, with its message id);
//                  assets-<JobID>.log (a line per submitted CIM table); cim-hashes.txt (the content hash held per
//                  asset and CIM table: a delta whose last hash is not the one held is asked for again in full).
// Start: QueueServer.exe <port> <data folder>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Dravovik.Queue.V1;
using Google.Protobuf;
using Grpc.Core;

namespace QueueServer
{
    public class QueueServer : QueueAPI.QueueAPIBase
    {
        private readonly string folder;
        private readonly Server server;
        private const int HoldSeconds = 5;
        private readonly object sync = new object();

        public QueueServer(int port, string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(Path.Combine(folder, "queue", "done"));
            Directory.CreateDirectory(Path.Combine(folder, "configs"));
            Directory.CreateDirectory(Path.Combine(folder, "results"));
            var certificate = new KeyCertificatePair(File.ReadAllText(Path.Combine(folder, "server.crt")), File.ReadAllText(Path.Combine(folder, "server.key")));
            server = new Server
            {
                Services = { QueueAPI.BindService(this) },
                Ports = { new ServerPort("127.0.0.1", port, new SslServerCredentials(new[] { certificate })) }
            };
        }

        public static void Main(string[] args)
        {
            QueueServer queueServer = new QueueServer(int.Parse(args[0]), args[1]);
            queueServer.Start();
            Console.WriteLine("Queue server stand-in on 127.0.0.1:{0}, data in {1}", args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            server.Start();
        }

        /// <summary>
        /// Ends the open streams and stops listening.
        /// </summary>
        public void Stop()
        {
            server.KillAsync().Wait();
        }

        public override async Task RegisterForQueueMessages(QueueRegistrationRequest request, IServerStreamWriter<QueueNotificationResponse> responseStream, ServerCallContext context)
        {
            Record("RegisterForQueueMessages " + request.ApplianceId);
            DateTime end = DateTime.UtcNow.AddSeconds(HoldSeconds);
            while (!context.CancellationToken.IsCancellationRequested && DateTime.UtcNow < end)
            {
                foreach (string file in Directory.GetFiles(Path.Combine(folder, "queue"), "*.msg").OrderBy(f => f, StringComparer.Ordinal))
                {
                    Dictionary<string, string> message = Read(file);
                    if (message.ContainsKey("ApplianceId") && long.Parse(message["ApplianceId"]) != request.ApplianceId)
                        continue;
                    lock (sync)
                    {
                        if (!File.Exists(file))
                            continue;
                        string done = Path.Combine(folder, "queue", "done", Path.GetFileName(file));
                        File.Delete(done);
                        File.Move(file, done);
                    }
                    var notification = new QueueNotificationResponse { ApplianceId = request.ApplianceId };
                    if (string.Equals(Get(message, "Inventory"), "true", StringComparison.OrdinalIgnoreCase))
                    {
                        notification.InventoryNotification = new InventoryNotification { ApplianceId = request.ApplianceId };
                    }
                    else
                    {
                        var taskSubmit = new TaskSubmitNotification { ApplianceId = request.ApplianceId };
                        taskSubmit.InvalidTasks.AddRange(Ids(Get(message, "InvalidTasks")));
                        taskSubmit.MalformedTasks.AddRange(Ids(Get(message, "MalformedTasks")));
                        notification.TaskSubmitNotification = taskSubmit;
                    }
                    await responseStream.WriteAsync(notification);
                    Record("queue message " + Path.GetFileName(file) + " to " + request.ApplianceId);
                }
                try
                {
                    await Task.Delay(500, context.CancellationToken);
                }
                catch (TaskCanceledException)
                {
                }
            }
        }

        public override async Task GetApplianceConfig(GetApplianceConfigRequest request, IServerStreamWriter<GetApplianceConfigResponse> responseStream, ServerCallContext context)
        {
            Record("GetApplianceConfig " + request.ApplianceId + " " + string.Join(",", request.ConfigTypes));
            var response = new GetApplianceConfigResponse { RequestID = Guid.NewGuid().ToString("N"), ApplianceId = request.ApplianceId };
            response.Configs.AddRange(Configs().Where(c => request.ConfigTypes.Count == 0 || request.ConfigTypes.Contains(c.ItemType)));
            await responseStream.WriteAsync(response);
        }

        public override async Task CheckApplianceConfig(CheckApplianceConfigRequest request, IServerStreamWriter<CheckApplianceConfigResponse> responseStream, ServerCallContext context)
        {
            Record("CheckApplianceConfig " + request.ApplianceId + " session " + request.SessionId);
            var response = new CheckApplianceConfigResponse { RequestID = Guid.NewGuid().ToString("N") };
            foreach (var items in Configs().GroupBy(c => c.ItemType))
            {
                var checkConfig = new CheckConfig { ConfigTypes = items.Key };
                checkConfig.ComplexValues.AddRange(items);
                using (MD5 md5 = MD5.Create())
                {
                    checkConfig.Signature = BitConverter.ToString(md5.ComputeHash(items.SelectMany(c => c.ToByteArray()).ToArray())).Replace("-", "");
                }
                response.CheckConfigs.Add(checkConfig);
            }
            await responseStream.WriteAsync(response);
        }

        /// <summary>
        /// Keeps the full and matching delta tables and answers with the tables to send again: a delta whose last
        /// content hash is not the one held for that asset and table.
        /// </summary>
        public override async Task SubmitAssetDiscoveryJobWithID(AssetDiscoJobSubmitWithIDRequest request, IServerStreamWriter<AssetDiscoJobSubmitWithIDResponse> responseStream, ServerCallContext context)
        {
            Record("SubmitAssetDiscoveryJobWithID " + request.ApplianceId + " job " + request.JobID + (request.JobComplete ? " complete" : ""));
            var response = new AssetDiscoJobSubmitWithIDResponse { RequestID = request.RequestID };
            if (request.ApplianceId <= 0)
                response.Error = QueueErrorCode.InvalidAppliance;
            else if (request.JobID <= 0)
                response.InvalidJob = true;
            else
            {
                lock (sync)
                {
                    string hashFile = Path.Combine(folder, "results", "cim-hashes.txt");
                    var hashes = File.Exists(hashFile)
                        ? File.ReadAllLines(hashFile).Select(l => l.Split('\t')).ToDictionary(f => f[0] + "\t" + f[1], f => f[2])
                        : new Dictionary<string, string>();
                    var log = new StringBuilder();
                    foreach (AssetData asset in request.AssetData)
                    {
                        var resend = new AssetResendList { PrimaryIP = asset.PrimaryIP };
                        foreach (CimData cim in asset.CimData)
                        {
                            string key = asset.PrimaryIP + "\t" + cim.CimTableName;
                            string held;
                            hashes.TryGetValue(key, out held);
                            if (cim.Delta && cim.LastContentHash != held)
                            {
                                resend.ResendCimList.Add(cim.CimTableName);
                                continue;
                            }
                            hashes[key] = cim.ContentHash;
                            log.AppendLine(string.Join("\t", asset.Name, asset.PrimaryIP, cim.CimTableName, cim.Delta ? "delta" : "full",
                                cim.CimRecords.Count + " records", cim.DeletedRecordIDs.Count + " deleted", asset.ExtraDetails.Count + " details"));
                        }
                        if (resend.ResendCimList.Count > 0)
                            response.AssetResendList.Add(resend);
                    }
                    File.AppendAllText(Path.Combine(folder, "results", "assets-" + request.JobID + ".log"), log.ToString());
                    File.WriteAllLines(hashFile, hashes.Select(h => h.Key + "\t" + h.Value).ToArray());
                }
            }
            await responseStream.WriteAsync(response);
        }

        public override Task<QueueMessageResponse> SubmitTaskData(QueueMessageRequest request, ServerCallContext context)
        {
            Record("SubmitTaskData " + request.AgentId);
            return Task.FromResult(new QueueMessageResponse { MessageId = SaveTasks(new[] { "agent " + request.AgentId }) });
        }

        public override Task<TaskSubmitWithStateReply> SubmitTaskDataWithState(TaskSubmitWithStateRequest request, ServerCallContext context)
        {
            Record("SubmitTaskDataWithState " + request.ApplianceId);
            string messageId = SaveTasks(request.DataArray.Select(d => "appliance " + request.ApplianceId + " task " + d.TaskId + " state " + d.TaskState));
            return Task.FromResult(new TaskSubmitWithStateReply { MessageId = messageId, ApplianceId = request.ApplianceId });
        }

        private string SaveTasks(IEnumerable<string> tasks)
        {
            string messageId = Guid.NewGuid().ToString("N");
            lock (sync)
            {
                File.AppendAllLines(Path.Combine(folder, "results", "tasks.log"), tasks.Select(t => messageId + " " + t));
            }
            return messageId;
        }

        private IEnumerable<TConfig> Configs()
        {
            foreach (string file in Directory.GetFiles(Path.Combine(folder, "configs"), "*.cfg").OrderBy(f => f, StringComparer.Ordinal))
            {
                Dictionary<string, string> item = Read(file);
                var config = new TConfig
                {
                    AgentType = Get(item, "AgentType"),
                    ItemType = Get(item, "ItemType"),
                    Key1 = Get(item, "Key1"),
                    Key2 = Get(item, "Key2"),
                    ValueType = Get(item, "ValueType")
                };
                config.Values.AddRange(Get(item, "Values").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                yield return config;
            }
        }

        private static Dictionary<string, string> Read(string file)
        {
            var values = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(file))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                    values[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
            return values;
        }

        private static string Get(Dictionary<string, string> values, string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }

        private static IEnumerable<long> Ids(string list)
        {
            return list.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(id => long.Parse(id.Trim()));
        }

        private void Record(string line)
        {
            lock (sync)
            {
                File.AppendAllText(Path.Combine(folder, "results", "calls.log"), DateTime.Now.ToString("HH:mm:ss ") + line + Environment.NewLine);
            }
        }
    }
}
