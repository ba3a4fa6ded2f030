using System;
using System.Collections;
using dradaria.agent.framework;
using dradaria.agent.framework.util;

namespace dradaria.agent.module.upgrade
{
    /// <summary>
    /// The agent's upgrade module: reads the upgrade task into a DTOUpdateInfo, and when the
    /// server's asset image label differs from the installed one, writes the connection file and
    /// runs the updater FentaTra.
    /// </summary>
    public class UpgradeModule : NBaseModule
    {
        public UpgradeModule()
        {
            moduleName = "041_dradariaagentmoduleupgrade.dll";
        }

        public override DTOResponse Execute(DTORequest request)
        {
            string localScanTime = Utility.GetCurrentTimeString();
            string taskId = request.TaskID.ToString();
            try
            {
                DTOUpdateInfo info = Read(request.getTaskParameter());
                if (!info.Validate())
                {
                    return new DTOResponse(taskId, localScanTime, "102 " + info.ErrorMessage);
                }
                FentaTraLauncher launcher = new FentaTraLauncher();
                if (!launcher.IsUpgradeRequired(info.AssetImageLabel))
                {
                    return new DTOResponse(taskId, localScanTime, "200 Upgrade not required: " + info.AssetImageLabel);
                }
                if (!launcher.BuildCommandLineParameters(info.AssetImageLabel))
                {
                    return new DTOResponse(taskId, localScanTime, "201 Cannot build the updater's parameters");
                }
                new ConnectionWriter(Logger).Write();
                bool success = launcher.StartNewUpdate(null);
                return new DTOResponse(taskId, localScanTime, (success ? "200 Upgraded to " : "201 Upgrade failed: ") + info.AssetImageLabel);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new DTOResponse(taskId, localScanTime, "201 " + ex.Message);
            }
        }

        private static DTOUpdateInfo Read(Hashtable parameters)
        {
            DTOUpdateInfo info = new DTOUpdateInfo();
            info.TaskId = Int32.Parse((string)parameters["UpgradeTaskId"] ?? "0");
            info.Version = (string)parameters["Version"] ?? "";
            info.AgentInstallName = (string)parameters["AgentInstallName"] ?? "";
            info.AgentInstallURL = (string)parameters["AgentInstallURL"] ?? "";
            info.AgentInstallSHA1 = (string)parameters["AgentInstallSHA1"] ?? "";
            info.AssetImageLabel = (string)parameters["AssetImageLabel"] ?? "";
            return info;
        }
    }
}
