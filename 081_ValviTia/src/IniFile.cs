using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace ValviTia
{
    /// <summary>
    /// Thin wrapper over the Win32 private-profile API; every read and write goes to the file on
    /// disk at path.
    /// </summary>
    public class IniFile
    {
        public string path;

        [DllImport("kernel32", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern long WritePrivateProfileString(string section, string key,
            string val, string filePath);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern int GetPrivateProfileString(string section,
            string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// INIFile Constructor.
        /// </summary>
        public IniFile(string INIPath, bool unicode = true)
        {
            //Make the path

            path = INIPath;

            //Make the directory if it doesn't exist
            string directory = Path.GetDirectoryName(path);

            // Path.GetDirectoryName returns "" for a bare file name, and CreateDirectory("")
            // throws.
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            //Open the file stream to create it if it doesn't exist

            if (unicode)
            {
                // Creates the file empty with a UTF-16 BOM, which makes the profile API write
                // Unicode. An existing file is opened in append mode and closed without writing,
                // so its contents and encoding are unchanged.
                StreamWriter file;

                if (File.Exists(INIPath))
                {
                    file = new StreamWriter(INIPath, true, Encoding.Unicode);
                }
                else
                {
                    file = new StreamWriter(INIPath, false, Encoding.Unicode);
                }

                file.Close();
            }
        }

        /// <summary>
        /// Write Data to the INI File
        /// </summary>
        /// <PARAM name="Section"></PARAM>
        /// Section name
        /// <PARAM name="Key"></PARAM>
        /// Key Name
        /// <PARAM name="Value"></PARAM>
        /// Value Name
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.path);
        }

        /// <summary>
        /// Read Data Value From the Ini File
        /// </summary>
        public string IniReadValue(string Section, string Key, string DefaultValue = "")
        {
            StringBuilder stringBuilder = new StringBuilder(1000000);
            // Values are silently truncated to 1000000 characters. A missing key and an empty
            // value both read as "".
            GetPrivateProfileString(Section, Key, "", stringBuilder, 1000000, this.path);
            // A DefaultValue of "" gives "" for a missing key, the same as the API default.
            if (stringBuilder.ToString() == "" && DefaultValue != "")
            {
                return DefaultValue;
            }
            return stringBuilder.ToString();
        }

        public int IniReadInteger(string Section, string Key, int DefaultValue = 0)
        {
            StringBuilder stringBuilder = new StringBuilder(1000000);
            GetPrivateProfileString(Section, Key, "", stringBuilder, 1000000, this.path);
            // With DefaultValue 0 an empty value goes on to TryParse, which fails and logs an
            // error for a missing key.
            if (stringBuilder.ToString() == "" && DefaultValue != 0)
            {
                return DefaultValue;
            }
            // An unparsable value returns the caller's default, and the log reports it.
            int parsedValue;
            bool TryParseSuccess = int.TryParse(stringBuilder.ToString(), out parsedValue);
            if (!TryParseSuccess)
            {
                Utilities.log(string.Format("Error in parsing integer from key {0} in section {1} from file {2}. DefaultValue = {3}", Key, Section, this.path, DefaultValue));
            }
            return TryParseSuccess ? parsedValue : DefaultValue;
        }


        public long IniReadLong(string Section, string Key, long DefaultValue = 0)
        {
            StringBuilder stringBuilder = new StringBuilder(1000000);
            GetPrivateProfileString(Section, Key, "", stringBuilder, 1000000, this.path);
            if (stringBuilder.ToString() == "" && DefaultValue != 0)
            {
                return DefaultValue;
            }
            // Same rule as the integer read: a failed parse returns the caller's default.
            long parsedValue;
            bool TryParseSuccess = long.TryParse(stringBuilder.ToString(), out parsedValue);
            if (!TryParseSuccess)
            {
                Utilities.log(string.Format("Error in parsing long from key {0} in section {1} from file {2}. DefaultValue = {3}", Key, Section, this.path, DefaultValue));
            }
            return TryParseSuccess ? parsedValue : DefaultValue;
        }
    }
}
