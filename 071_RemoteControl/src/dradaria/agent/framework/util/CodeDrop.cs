using System.Collections.Generic;
using System.IO;
using dradaria.agent.UpdateClient;
using dradaria.agent.framework.rpc;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// The results of the code drops applied to this appliance (the CodeDropStats files in
    /// Config/AppliedCodeDrops that carry a final status), reported to the server as component CodeDrop.
    /// </summary>
    public static class CodeDrop
    {
        public const string COMPONENT_NAME = "CodeDrop";

        public static List<Dictionary<string, string>> CollectCodeDropResults(AgentLog logger)
        {
            List<Dictionary<string, string>> results = new List<Dictionary<string, string>>();
            CodeDropStats reader = new CodeDropStats(logger.ILog);
            foreach (string file in Directory.GetFiles(reader.CodeDropFolder, "CodeDrop-*.xml"))
            {
                CodeDropStats stats = new CodeDropStats(logger.ILog).ReadXML(Path.GetFileName(file));
                if (stats == null || string.IsNullOrEmpty(stats.FinalStatus))
                {
                    continue;
                }
                Dictionary<string, string> result = new Dictionary<string, string>();
                result["CodeDropID"] = stats.CodeDropID;
                result["ApplyTime"] = stats.ApplyTime;
                result["Status"] = stats.Status.ToString();
                result["FinalStatus"] = stats.FinalStatus;
                result["Files"] = string.Join(",", stats.CodeDroppedFiles.ConvertAll(f => f.Name + (f.Copied ? "" : " (not copied)")).ToArray());
                result["Bugs"] = string.Join(",", stats.CodeDroppedBugs.ConvertAll(b => b.Number).ToArray());
                results.Add(result);
            }
            return results;
        }

        public static void SubmitCodeDropResults(List<Dictionary<string, string>> results, AgentLog logger)
        {
            foreach (Dictionary<string, string> result in results)
            {
                OneDeepComplexTConfig codeDrop = new OneDeepComplexTConfig(COMPONENT_NAME);
                foreach (KeyValuePair<string, string> value in result)
                {
                    codeDrop.AddComplexValue(value.Key, value.Value);
                }
                ServerProxy.Instance.ComponentStatusUpdate(codeDrop.ToArray());
                logger.InfoFormat("Code drop {0} reported: {1}", result["CodeDropID"], result["FinalStatus"]);
            }
        }
    }
}
