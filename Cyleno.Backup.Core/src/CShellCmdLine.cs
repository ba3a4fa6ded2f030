using System;
using Cyleno.Backup.Common;

namespace Cyleno.Backup.Core
{
    /// <summary>
    /// The command line of a shell program: the switch "/menu" (or "-menu") asks for the menu mode.
    /// </summary>
    public class CShellCmdLine
    {
        public CShellCmdLine(string[] args)
        {
            foreach (string arg in args ?? new string[0])
            {
                string name = arg.TrimStart('/', '-');
                if (string.Equals(name, "menu", StringComparison.OrdinalIgnoreCase))
                    IsMenu = true;
            }
        }

        public bool IsMenu { get; private set; }
    }

    /// <summary>
    /// Reports to the local backup service that the recovery appliance was started on this machine.
    /// </summary>
    public static class CAzureDeployStatisticService
    {
        public static bool TryUpdateDeployStatistic()
        {
            try
            {
                SCylenoBackupService.Instance.Service.UpdateAzureDeployStatistic(Environment.MachineName);
                return true;
            }
            catch (Exception ex)
            {
                Log.Exception(ex, "Failed to update deploy statistic.");
                return false;
            }
        }
    }
}
