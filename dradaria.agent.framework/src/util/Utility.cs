using System;
using System.Globalization;
using System.IO;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// Folders of the installed appliance (the program's folder is bin, its parent the base)
    /// and the time format of scan results.
    /// </summary>
    public static partial class Utility
    {
        public static string ApplianceBaseDirectory
        {
            get { return Path.GetDirectoryName(GetBinFolder()); }
        }

        public static string GetBinFolder()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        }

        public static string GetTempFolder()
        {
            return Folder("Temp");
        }

        public static string GetConfigFolder()
        {
            return Folder("Config");
        }

        public static string GetLogFolder()
        {
            return Folder("log");
        }

        private static string Folder(string name)
        {
            string path = Path.Combine(ApplianceBaseDirectory, name);
            Directory.CreateDirectory(path);
            return path;
        }

        public static string GetCurrentTimeString()
        {
            return FormatTimeString(DateTime.Now);
        }

        public static string FormatTimeString(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
