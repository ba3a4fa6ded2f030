using System;
using AutomationManager.Objects;
using Contracts.Rpc;
using dradaria.agent.common;
using dradaria.agent.framework;
using log4net;
using Newtonsoft.Json.Linq;

namespace AutomationManager.AMWrapper
{
    /// <summary>
    /// The automation manager agent's calls (RpcMethodName) over its local RPC interface, and the
    /// check and start of the agent's service. The client connects on the first call; a call that
    /// cannot reach Address is tried once on FallbackAddress.
    /// </summary>
    public class AutomationManagerWrapper : IDisposable
    {
        private static readonly ILog Log = LogManager.GetLogger("AutomationManagerInterface");

        private readonly IAppConfiguration _configuration;
        private readonly IServiceControllerWrapper _serviceController;
        private IRpcClient _client;

        public AutomationManagerWrapper(IAppConfiguration configuration)
        {
            _configuration = configuration;
            _serviceController = new ServiceControllerWrapper(new AgentLog(Log));
        }

        public void StartAMAgentIfNeeded()
        {
            if (_serviceController.IsServiceInstalled(Constants.AMAGENT_SERVICENAME))
                _serviceController.StartServiceIfNeeded(Constants.AMAGENT_SERVICENAME);
            else
                Log.WarnFormat("The {0} service is not installed.", Constants.AMAGENT_SERVICENAME);
        }

        public bool IsAMAgentStopped()
        {
            return _serviceController.IsServiceInstalled(Constants.AMAGENT_SERVICENAME)
                && _serviceController.IsServiceStopped(Constants.AMAGENT_SERVICENAME);
        }

        public AutomationManagerResponse Initialize(AutomationManagerConfiguration configuration)
        {
            return Call<AutomationManagerResponse>(RpcMethodName.Initialize, configuration);
        }

        public AutomationManagerResponse UpdateConfiguration(AutomationManagerConfiguration configuration)
        {
            return Call<AutomationManagerResponse>(RpcMethodName.UpdateConfiguration, configuration);
        }

        public AutomationManagerResponse Shutdown()
        {
            return Call<AutomationManagerResponse>(RpcMethodName.Shutdown, null);
        }

        public PolicyRunningStatusResponse IsPolicyInstanceRunning(string policyInstanceId)
        {
            return Call<PolicyRunningStatusResponse>(RpcMethodName.IsPolicyInstanceRunning, Instance(policyInstanceId));
        }

        public ExecutePolicyResponse ExecutePolicy(AutomationPolicyParameters parameters)
        {
            return Call<ExecutePolicyResponse>(RpcMethodName.ExecutePolicy, parameters);
        }

        public AutomationManagerResponse StopPolicy(string policyInstanceId)
        {
            return Call<AutomationManagerResponse>(RpcMethodName.StopPolicy, Instance(policyInstanceId));
        }

        public PolicyInstanceStatusResponse GetPolicyInstanceStatus(string policyInstanceId)
        {
            return Call<PolicyInstanceStatusResponse>(RpcMethodName.GetPolicyInstanceStatus, Instance(policyInstanceId));
        }

        public PolicyInstanceLogResponse GetPolicyInstanceLog(string policyInstanceId)
        {
            return Call<PolicyInstanceLogResponse>(RpcMethodName.GetPolicyInstanceLog, Instance(policyInstanceId));
        }

        private static object Instance(string policyInstanceId)
        {
            return new { PolicyInstanceId = Guid.Parse(policyInstanceId) };
        }

        /// <summary>
        /// The call's result; an error answer throws with the agent's message.
        /// </summary>
        private T Call<T>(string method, object parameters)
        {
            JsonRpc20Response response = Client(_configuration.Address).Execute(new JsonRpc20Request(method, parameters));
            if (response.Error != null && response.Error.Code == JsonRpc20ErrorCode.InternalError && !string.IsNullOrEmpty(_configuration.FallbackAddress))
            {
                Log.WarnFormat("{0} failed on {1} ({2}), trying {3}", method, _configuration.Address, response.Error.Message, _configuration.FallbackAddress);
                _client.Dispose();
                _client = null;
                response = Client(_configuration.FallbackAddress).Execute(new JsonRpc20Request(method, parameters));
            }
            if (response.Error != null)
                throw new InvalidOperationException(string.Format("{0} failed: {1} ({2})", method, response.Error.Message, response.Error.Code));
            if (response.Result == null)
                throw new InvalidOperationException(method + " returned no result.");
            return JToken.FromObject(response.Result).ToObject<T>();
        }

        private IRpcClient Client(string address)
        {
            if (_client == null)
                _client = new RpcClient.AMRpcClient(Log, _configuration.IId, _configuration.Protocol, address, _configuration.Id);
            return _client;
        }

        public void Dispose()
        {
            if (_client != null)
                _client.Dispose();
            _client = null;
        }
    }
}
