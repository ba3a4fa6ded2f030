/*
 * Wraps the Win32 WritePrivateProfileString and GetPrivateProfileString calls for the ini file
 * named by path, with each read or write a separate call on that file.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace ObtaTix
{
    public class IniFile
    {
        public string path;

        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size,string filePath);

        public IniFile(string INIPath)
        {
            path = INIPath;
        }
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.path);
        }

        public string IniReadValue(string Section, string Key, string DefaultValue = "")
        {
            StringBuilder buffer = new StringBuilder(1000000);
            GetPrivateProfileString(Section, Key, "", buffer, 1000000, path);
            // A missing key and a key with an empty value both read as "", so either returns
            // DefaultValue when one is given.
            if(buffer.ToString()=="" && DefaultValue != "") { return DefaultValue; } else { return buffer.ToString(); }         
            
        }




    }


}
