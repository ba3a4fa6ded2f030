using System;

namespace HFWizard
{
    /// <summary>
    /// Expands the variables a plan's parameter may hold: %ComponentFolder% (the folder of the
    /// component's key path), %HotfixFolder% (the wizard's own folder, where the new files ship) and
    /// the environment's variables.
    /// </summary>
    public static class PathHelper
    {
        public static string ReplaceWellKnownVariables(string strValue, string strProductCode, string strComponentId)
        {
            if (strValue.IndexOf("%ComponentFolder%", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                string strFolder;
                MsiHelper.MsiGetComponentFolder(strProductCode, strComponentId, out strFolder);
                strValue = Replace(strValue, "%ComponentFolder%", strFolder);
            }
            strValue = Replace(strValue, "%HotfixFolder%", Program.StartUpPath.TrimEnd(System.IO.Path.DirectorySeparatorChar));
            return Environment.ExpandEnvironmentVariables(strValue);
        }

        private static string Replace(string strValue, string strVariable, string strText)
        {
            int index;
            while ((index = strValue.IndexOf(strVariable, StringComparison.OrdinalIgnoreCase)) >= 0)
            {
                strValue = strValue.Substring(0, index) + strText + strValue.Substring(index + strVariable.Length);
            }
            return strValue;
        }
    }
}
