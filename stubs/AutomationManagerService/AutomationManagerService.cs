// Stand-in for the automation manager agent service ("AutomationManagerAgent"): serves the AM.* calls
// of the agent (JSON-RPC 2.0 over the RPC library stand-in, on the named pipe endpoint and interface of
// its config) and runs the policies with the engine stand-in (AgentImpl). A result longer than the
// request's PageLength is kept and answered with a CachedResult, which RpcServer.GetCachedResponse
// hands out once. AutomationManagerService.exe runs it under the service host of stubs/ServiceControl;
// "/i" installs it as a service (its image is this program), "/u" removes it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Configuration.Install;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using AutomationEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RpcLibrary;

namespace AutomationManagerService
{
    public class AutomationManagerService : ServiceBase
    {
        public const string Name = "AutomationManagerAgent";

        private readonly AgentImpl engine = new AgentImpl();
        private readonly Dictionary<string, JToken> cachedResults = new Dictionary<string, JToken>();
        private RpcServer server;

        public AutomationManagerService()
        {
            ServiceName = Name;
        }

        public static void Main(string[] args)
        {
            if (args.Length > 0 && (args[0] == "/i" || args[0] == "/u"))
            {
                ManagedInstallerClass.InstallHelper(args[0] == "/u"
                    ? new[] { "/u", Assembly.GetExecutingAssembly().Location }
                    : new[] { Assembly.GetExecutingAssembly().Location });
                return;
            }
            Run(new ServiceBase[] { new AutomationManagerService() });
        }

        protected override void OnStart(string[] args)
        {
            server = new RpcServer(new Guid(ConfigurationManager.AppSettings["InterfaceId"]), true, ConfigurationManager.AppSettings["Endpoint"], Serve);
            server.Start();
            Console.WriteLine("{0} serves its RPC interface on {1}", Name, ConfigurationManager.AppSettings["Endpoint"]);
        }

        protected override void OnStop()
        {
            server.Dispose();
            engine.Shutdown();
        }

        private byte[] Serve(string user, byte[] input)
        {
            JObject request = JObject.Parse(Encoding.UTF8.GetString(input));
            string id = (string)Get(request, "Id");
            string method = (string)Get(request, "Method");
            JToken parameters = Get(request, "Params");
            JObject response = new JObject { ["Jsonrpc"] = "2.0", ["Id"] = id };
            Console.WriteLine("{0} {1} from {2}", DateTime.Now.ToString("s"), method, user ?? "(anonymous)");
            try
            {
                JToken result = method == "RpcServer.GetCachedResponse" ? TakeCached(parameters) : JToken.FromObject(Call(method, parameters));
                int pageLength = (int?)Get(request, "PageLength") ?? 1024 * 1024;
                string text = result.ToString(Formatting.None);
                if (text.Length > pageLength)
                {
                    string cacheId = Guid.NewGuid().ToString();
                    lock (cachedResults)
                        cachedResults[cacheId] = result;
                    response["CachedResult"] = new JObject { ["CacheId"] = cacheId, ["ResultSize"] = text.Length };
                }
                else
                {
                    response["Result"] = result;
                }
            }
            catch (Exception ex)
            {
                int code = ex is MissingMethodException ? -32601 : ex is FormatException || ex is ArgumentException ? -32602 : -32603;
                response["Error"] = new JObject { ["Code"] = code, ["Message"] = ex.Message };
            }
            return Encoding.UTF8.GetBytes(response.ToString(Formatting.None));
        }

        private JToken TakeCached(JToken parameters)
        {
            string cacheId = null;
            foreach (JToken parameter in parameters ?? new JArray())
            {
                string text = (string)parameter;
                if (text != null && text.StartsWith("cacheId="))
                    cacheId = text.Substring("cacheId=".Length);
            }
            lock (cachedResults)
            {
                JToken result;
                if (cacheId == null || !cachedResults.TryGetValue(cacheId, out result))
                    throw new ArgumentException("No cached result " + cacheId);
                cachedResults.Remove(cacheId);
                return result;
            }
        }

        private object Call(string method, JToken parameters)
        {
            switch (method)
            {
                case "AM.Initialize":
                    return new { ResultCode = engine.Initialize((string)Get(parameters, "ConfigString"), (string)Get(parameters, "LogFilePath")) };
                case "AM.UpdateConfiguration":
                    Console.WriteLine("Download cache: {0}", (string)Get(parameters, "ProxyCacheServiceConfig") ?? "none");
                    return new { ResultCode = 0 };
                case "AM.Shutdown":
                    return new { ResultCode = engine.Shutdown() };
                case "AM.ExecutePolicy":
                    Guid instanceId = Guid.Empty;
                    int code = engine.ExecutePolicy(Guid.Parse((string)Get(parameters, "PolicyId")), (int?)Get(parameters, "PayloadLength") ?? 0,
                        (string)Get(parameters, "PayloadDigest"), (string)Get(parameters, "Parameters"), (string)Get(parameters, "User"),
                        (string)Get(parameters, "Domain"), (string)Get(parameters, "Password"), ref instanceId, (bool?)Get(parameters, "RunAsLoggedOnUser") ?? false);
                    return new { ResultCode = code, PolicyInstanceId = instanceId };
                case "AM.IsPolicyInstanceRunning":
                    string startTime = string.Empty;
                    int resultCode;
                    bool running = engine.IsPolicyInstanceRunning(Instance(parameters), ref startTime, out resultCode);
                    int status;
                    engine.GetPolicyInstanceStatus(Instance(parameters), out status);
                    return new { ResultCode = running ? 0 : resultCode, IsRunning = running, PolicyStatus = status, StartTime = startTime };
                case "AM.StopPolicy":
                    return new { ResultCode = engine.Stop(Instance(parameters)) };
                case "AM.GetPolicyInstanceStatus":
                    int instanceStatus;
                    return new { ResultCode = engine.GetPolicyInstanceStatus(Instance(parameters), out instanceStatus), Status = instanceStatus };
                case "AM.GetPolicyInstanceLog":
                    string log = null;
                    return new { ResultCode = engine.GetPolicyInstanceLog(Instance(parameters), ref log), Log = log };
            }
            throw new MissingMethodException("The method " + method + " is not served.");
        }

        private static Guid Instance(JToken parameters)
        {
            return Guid.Parse((string)Get(parameters, "PolicyInstanceId"));
        }

        /// <summary>
        /// A member of an object by name in any case; null when there is none.
        /// </summary>
        private static JToken Get(JToken token, string name)
        {
            JObject o = token as JObject;
            return o == null ? null : o.GetValue(name, StringComparison.OrdinalIgnoreCase);
        }
    }

    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            Installers.Add(new ServiceProcessInstaller { Account = ServiceAccount.LocalSystem });
            Installers.Add(new ServiceInstaller { ServiceName = AutomationManagerService.Name, DisplayName = "Automation Manager Agent", StartType = ServiceStartMode.Automatic });
        }
    }
}
