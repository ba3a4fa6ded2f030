using System;
using System.IO;

namespace IxlebexVDL.Streams
{
    /// <summary>
    /// Reads the INI files that describe a backup's change files (.ictm, .ibhv), whether the
    /// writer stored them as UTF-16 (with its byte-order mark) or as UTF-8.
    /// </summary>
    public class IniFile
    {
        public string path;

        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        /// <summary>
        /// The value of Key in Section, compared without regard to case, or Default when the file,
        /// the section or the key is missing.
        /// </summary>
        public string IniReadValue(string Section, string Key, string Default)
        {
            if (!File.Exists(path))
                return Default;
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (inSection && eq > 0 && string.Equals(line.Substring(0, eq).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(eq + 1).Trim();
            }
            return Default;
        }
    }
}
