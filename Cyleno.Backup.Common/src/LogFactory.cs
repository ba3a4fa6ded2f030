using System;
using System.IO;

namespace Cyleno.Backup.Common
{
    /// <summary>
    /// Opens the log of a component in the product's common log folder.
    /// </summary>
    public static partial class LogFactory
    {
        public static string LogFolder
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    Path.Combine("Cyleno", Path.Combine("Backup", "Logs")));
            }
        }

        public static void InitializeComponentLog(string fileName)
        {
            Log.NewFileLog(Path.Combine(LogFolder, fileName), false);
        }
    }
}
