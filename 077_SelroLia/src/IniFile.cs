/*
 * Wraps the Win32 private-profile functions to read and write string values in one INI file whose
 * path is set at construction.
 */
using System.Text;
using System.Runtime.InteropServices;
 
namespace SelroLia
{
 
    public class IniFile
    {
            /// <summary>
            /// Public and writable, so changing it redirects all later reads and writes.
            /// </summary>
            public string path;
     
            [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
            static extern long WritePrivateProfileString(string Section, string Key, string Value, string FilePath);
     
            [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
            static extern int GetPrivateProfileString(string Section, string Key, string Default, StringBuilder RetVal, int Size, string FilePath);
     
     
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
              StringBuilder temp = new StringBuilder(255);
     
              // The 255-character buffer cuts longer values, and a missing key reads as an empty
              // string.
              GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
     
              // An empty result, whether from a missing key or an empty value, is replaced by
              // DefaultValue unless DefaultValue is itself empty.
              if(temp.ToString() == "" & DefaultValue != "")
              {
                return DefaultValue;
              }
              else
              {
                return temp.ToString();
               }
              
            }
    }
 
}
