using System;
using Contracts.Rpc;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AutomationManager.Tests
{
    /// <summary>
    /// The authenticated RPC client (016) against the automation manager service stand-in.
    /// </summary>
    [Collection("automation manager")]
    public class RpcClientTests
    {
        private static RpcClient.AMRpcClient Client(string endpoint)
        {
            return new RpcClient.AMRpcClient(log4net.LogManager.GetLogger("test"), AppConfiguration.AutomationManagerInterfaceId, RpcProtocol.NamedPipe, "localhost", endpoint);
        }

        [Fact]
        public void LargeResultIsFetchedFromTheServersCache()
        {
            using (RpcClient.AMRpcClient client = Client("AutomationManagerAgent"))
            {
                JsonRpc20Response response = client.Execute(new JsonRpc20Request("AM.GetPolicyInstanceStatus", new { PolicyInstanceId = Guid.NewGuid() }) { PageLength = 10 });

                Assert.Null(response.Error);
                Assert.Null(response.CachedResult);
                Assert.Equal(31007, (int)((JObject)response.Result)["ResultCode"]);
            }
        }

        [Fact]
        public void FailuresComeBackAsErrors()
        {
            using (RpcClient.AMRpcClient client = Client("AutomationManagerAgent"))
                Assert.Equal(JsonRpc20ErrorCode.MethodNotFound, client.Execute(new JsonRpc20Request("AM.Upgrade", null)).Error.Code);
            using (RpcClient.AMRpcClient client = Client("NoSuchEndpoint"))
                Assert.Equal(JsonRpc20ErrorCode.InternalError, client.Execute(new JsonRpc20Request("AM.Shutdown", null)).Error.Code);
        }
    }
}
