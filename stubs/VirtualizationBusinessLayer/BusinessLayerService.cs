// Stand-in for the virtualization module's business-layer service (the product's server behind
// IVirtualizationBusinessLayer, which no part holds). It serves the contract over WCF NetTcp without transport
// security on net.tcp://127.0.0.1:<port>/orion/vim/businesslayer (port from the argument or the "Port" setting)
// and keeps what the calls give it in memory: credentials, credential assignments, polling state and method of
// nodes, thresholds, node-to-entity assignments and the tasks that schedule calls start. It runs no jobs: a
// scheduled task is finished as soon as it is asked for, and a credential test reports each node as polling.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using ValteMex.VIM.Common;
using ValteMex.VIM.Common.Models;

namespace VirtualizationBusinessLayer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, IncludeExceptionDetailInFaults = true)]
    public class BusinessLayerService : IVirtualizationBusinessLayer
    {
        private readonly Dictionary<long, Credential> credentials = new Dictionary<long, Credential>();
        private readonly Dictionary<int, long> nodeCredentials = new Dictionary<int, long>();
        private readonly Dictionary<Guid, int[]> tasks = new Dictionary<Guid, int[]>();
        private readonly Dictionary<int, bool> pollingEnabled = new Dictionary<int, bool>();
        private readonly Dictionary<int, HostPollingMethod> pollingMethods = new Dictionary<int, HostPollingMethod>();
        private readonly Dictionary<string, string> permissions = new Dictionary<string, string>();
        private readonly List<Threshold> thresholds = new List<Threshold>
        {
            new Threshold { ThresholdId = 1, TypeID = 1, Warning = 80, High = 90, Maximum = 100 },
            new Threshold { ThresholdId = 2, TypeID = 2, Warning = 70, High = 85, Maximum = 100 }
        };
        private long nextCredentialId = 1;

        public List<string> Calls { get; } = new List<string>();

        private void Record(string call, params object[] args)
        {
            Calls.Add(call + "(" + string.Join(", ", args.Select(a => a is Array ? string.Join(" ", ((Array)a).Cast<object>()) : Convert.ToString(a))) + ")");
        }

        private Guid NewTask(int[] nodeIds)
        {
            Guid id = Guid.NewGuid();
            tasks[id] = nodeIds ?? new int[0];
            return id;
        }

        public void ScheduleEvteToJobForESX(int nodeId, bool executeImmediately) { Record("ScheduleEvteToJobForESX", nodeId, executeImmediately); NewTask(new[] { nodeId }); }

        public void ScheduleEvteToJobForVCenter(int nodeId, bool executeImmediately) { Record("ScheduleEvteToJobForVCenter", nodeId, executeImmediately); NewTask(new[] { nodeId }); }

        public Guid ScheduleEvteToProbeJobs(int[] nodeIds, long credentialId, string username, string password, bool editingExistingNodes)
        {
            Record("ScheduleEvteToProbeJobs", nodeIds, credentialId, username, editingExistingNodes);
            return NewTask(nodeIds);
        }

        public Guid ScheduleEvteToCredentialsTestProbeJobs(int[] nodeIds, long credentialId, string username, string password, bool updateStatus)
        {
            Record("ScheduleEvteToCredentialsTestProbeJobs", nodeIds, credentialId, username, updateStatus);
            return NewTask(nodeIds);
        }

        public Guid ScheduleEvteToCredentialsTestProbeIPJobs(string[] ipAddresses, int engineId, long credentialId, string username, string password)
        {
            Record("ScheduleEvteToCredentialsTestProbeIPJobs", ipAddresses, engineId, credentialId, username);
            return NewTask(ipAddresses.Select((a, i) => i).ToArray());
        }

        public void RemoveEvteToPollingFromNodes(int[] nodeIds)
        {
            Record("RemoveEvteToPollingFromNodes", nodeIds);
            foreach (int node in nodeIds)
            {
                pollingEnabled.Remove(node);
                nodeCredentials.Remove(node);
            }
        }

        public IDictionary<int, HostStatus> GetEvteToCredentialsTestProbeJobsResults(Guid taskId)
        {
            int[] nodes;
            if (!tasks.TryGetValue(taskId, out nodes))
                throw new FaultException("Task " + taskId + " not found.");
            return nodes.ToDictionary(n => n, n => HostStatus.Polling);
        }

        public BusinessLayerTaskStatus GetTaskStatus(Guid taskId)
        {
            return tasks.ContainsKey(taskId) ? BusinessLayerTaskStatus.Finished : BusinessLayerTaskStatus.NotFound;
        }

        private List<Credential> Sorted(IEnumerable<Credential> items, string orderBy, bool ascending)
        {
            List<Credential> list = items.ToList();
            list.Sort((a, b) => a.CompareTo(b, orderBy ?? "ID", ascending));
            return list;
        }

        public List<Credential> GetAllEvteToCredentials(string orderBy, bool ascending)
        {
            return Sorted(credentials.Values, orderBy, ascending);
        }

        public List<Credential> GetEvteToCredentials(string orderBy, bool ascending, int offset, int lines, out int rows)
        {
            rows = credentials.Count;
            return GetAllEvteToCredentials(orderBy, ascending).Skip(offset).Take(lines).ToList();
        }

        public List<Credential> GetAllEvteToCredentialsCorruptedIncluded(string orderBy, bool ascending)
        {
            return GetAllEvteToCredentials(orderBy, ascending);
        }

        public List<Credential> GetEvteToCredentialsCorruptedIncluded(string orderBy, bool ascending, int offset, int lines, out int rows)
        {
            return GetEvteToCredentials(orderBy, ascending, offset, lines, out rows);
        }

        public void DeleteEvteToCredentials(long[] credentialIDs)
        {
            foreach (long id in credentialIDs)
            {
                credentials.Remove(id);
            }
        }

        public long AddEvteToCredential(Credential credential)
        {
            if (!CheckEvteToCredentialName(credential.Description))
                throw new FaultException("A credential named " + credential.Description + " exists.");
            credential.ID = nextCredentialId++;
            credentials[credential.ID] = credential;
            return credential.ID;
        }

        public bool CheckEvteToCredentialName(string credentialName)
        {
            return !credentials.Values.Any(c => string.Equals(c.Description, credentialName, StringComparison.OrdinalIgnoreCase));
        }

        public void UpdateEvteToCredential(Credential credential, bool changePassword)
        {
            Credential stored;
            if (!credentials.TryGetValue(credential.ID, out stored))
                throw new FaultException("Credential " + credential.ID + " not found.");
            stored.Description = credential.Description;
            stored.Username = credential.Username;
            if (changePassword)
                stored.Password = credential.Password;
        }

        public void AssignEvteToCredential(int[] nodeIds, long credentialId)
        {
            if (!credentials.ContainsKey(credentialId))
                throw new FaultException("Credential " + credentialId + " not found.");
            foreach (int node in nodeIds)
            {
                nodeCredentials[node] = credentialId;
            }
        }

        public long GetEvteToCredentialIdForNode(int nodeId)
        {
            long id;
            return nodeCredentials.TryGetValue(nodeId, out id) ? id : 0;
        }

        public void UpdateHyperVPollingStatus(int[] nodeIds, bool enable) { Record("UpdateHyperVPollingStatus", nodeIds, enable); }

        public void UpdateEvteToPollingStatus(int[] nodeIds, bool enable)
        {
            Record("UpdateEvteToPollingStatus", nodeIds, enable);
            foreach (int node in nodeIds)
            {
                pollingEnabled[node] = enable;
            }
        }

        public void UpdateHostPollingMethod(int[] nodeIds, HostPollingMethod pollingMethod)
        {
            Record("UpdateHostPollingMethod", nodeIds, pollingMethod);
            foreach (int node in nodeIds)
            {
                pollingMethods[node] = pollingMethod;
            }
        }

        public void AssignNodeToVIMEntity(int nodeId, VimEntityType type, int entityId) { Record("AssignNodeToVIMEntity", nodeId, type, entityId); }

        public List<Threshold> GetEvteToThresholds()
        {
            return thresholds.ToList();
        }

        public Threshold UpdateEvteToThreshold(Threshold threshold)
        {
            int index = thresholds.FindIndex(t => t.ThresholdId == threshold.ThresholdId);
            if (index < 0)
                throw new FaultException("Threshold " + threshold.ThresholdId + " not found.");
            thresholds[index] = threshold;
            return threshold;
        }

        public void ProcessFinishedProbeJobResults(string finishedJobInfo) { Record("ProcessFinishedProbeJobResults", VimFinishedJobInfo.FromXmlString(finishedJobInfo).ScheduledJobId); }

        public void ProcessFailedProbeJobResults(string finishedJobInfo) { Record("ProcessFailedProbeJobResults", VimFinishedJobInfo.FromXmlString(finishedJobInfo).ScheduledJobId); }

        public int GetTotalCountOfManagedEntities()
        {
            return pollingEnabled.Count(p => p.Value);
        }

        public string GetWebUserPermission(string accountId, string permissionName, string defaultValue = null)
        {
            string value;
            return permissions.TryGetValue(accountId + "/" + permissionName, out value) ? value : defaultValue;
        }

        public int SetWebUserPermission(string accountId, string permissionName, string permissionValue)
        {
            permissions[accountId + "/" + permissionName] = permissionValue;
            return 1;
        }

        public void Dispose()
        {
        }

        public static ServiceHostBase Start(BusinessLayerService service, int port)
        {
            ContractHost host = new ContractHost(service);
            host.AddServiceEndpoint(typeof(IVirtualizationBusinessLayer).FullName, new NetTcpBinding(SecurityMode.None), "net.tcp://127.0.0.1:" + port + "/orion/vim/businesslayer");
            host.Open();
            return host;
        }

        /// <summary>
        /// Hosts the service instance with the contract described from the interface alone: Mono's ServiceHost,
        /// which describes it together with the service class, adds each operation behaviour twice when the
        /// contract interface derives from another interface (here IDisposable) and fails.
        /// </summary>
        private class ContractHost : ServiceHostBase
        {
            private readonly object instance;

            public ContractHost(object instance)
            {
                this.instance = instance;
                InitializeDescription(new UriSchemeKeyedCollection());
            }

            protected override System.ServiceModel.Description.ServiceDescription CreateDescription(out IDictionary<string, System.ServiceModel.Description.ContractDescription> implementedContracts)
            {
                System.ServiceModel.Description.ContractDescription contract = System.ServiceModel.Description.ContractDescription.GetContract(typeof(IVirtualizationBusinessLayer));
                implementedContracts = new Dictionary<string, System.ServiceModel.Description.ContractDescription> { { typeof(IVirtualizationBusinessLayer).FullName, contract } };
                System.ServiceModel.Description.ServiceDescription description = new System.ServiceModel.Description.ServiceDescription { ServiceType = instance.GetType(), Name = instance.GetType().Name, Namespace = contract.Namespace };
                ServiceBehaviorAttribute behavior = (ServiceBehaviorAttribute)Attribute.GetCustomAttribute(instance.GetType(), typeof(ServiceBehaviorAttribute));
                behavior.SetWellKnownSingleton(instance);
                description.Behaviors.Add(behavior);
                return description;
            }
        }

        public static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
            BusinessLayerService service = new BusinessLayerService();
            using (Start(service, port))
            {
                Console.WriteLine("business-layer stand-in listening on net.tcp://127.0.0.1:" + port + "/orion/vim/businesslayer");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
