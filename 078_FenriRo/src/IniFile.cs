using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace FenriRo
{
    public class IniFile
    {
        public string path;

        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern long WritePrivateProfileStringW(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern int GetPrivateProfileStringW(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        Mutex iniMut = new Mutex();

        /// <summary>
        /// With Unicode set, a new file is created empty through a Unicode writer, so the profile
        /// API keeps writing it in Unicode; an existing file keeps its content.
        /// </summary>
        public IniFile(string INIPath, bool unicode = true)
        {
            path = INIPath;
            string folder = Path.GetDirectoryName(path);

            if (folder != "" && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            if (unicode && !File.Exists(INIPath))
            {
                using (var fs = new FileStream(INIPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                using (var sTw = new StreamWriter(fs, Encoding.Unicode))
                {
                    sTw.Flush();
                }
            }
        }

        /// <summary>
        /// Brackets and '=' would break the section and key syntax, so they are stored as
        /// character references; line breaks become spaces.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            iniMut.WaitOne();
            if (Value != null)
            {
                Value = Value.Replace("[", "&#91;").Replace("]", "&#93;").Replace("=", "&#61;");
                Value = Regex.Replace(Value, @"\r\n?|\n", " ");
                WritePrivateProfileStringW(Section, Key, Value, path);
            }
            iniMut.ReleaseMutex();
        }

        public string IniReadValue(string Section, string Key, string DefaultValue = "")
        {
            StringBuilder temp = new StringBuilder(32767);
            GetPrivateProfileStringW(Section, Key, "", temp, 32767, path);
            string ret = temp.ToString().Replace("&#91;", "[").Replace("&#93;", "]").Replace("&#61;", "=");
            return ret == "" && DefaultValue != "" ? DefaultValue : ret;
        }
    }
}
