/*
 * Reads and writes key/value pairs in a Windows-style INI file through the kernel32
 * private-profile functions, creating the file's folder on construction and, in Unicode mode,
 * making sure the file exists before any profile call touches it. Writes pass values through an
 * escaping step that stores square brackets and equals signs as numeric character references, and
 * reads reverse it. Writes are serialized by a per-instance mutex. Whole sections can be pulled as
 * raw strings through an unmanaged buffer that is freed before returning.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

namespace FenteVio
{
    public class IniFile
    {
        public string path;

        #region Functions
        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern long WritePrivateProfileStringW(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern int GetPrivateProfileStringW(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);
        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern uint GetPrivateProfileSectionW([In, MarshalAs(UnmanagedType.LPWStr)] string strSectionName, [In] IntPtr pReturnedString, [In] uint nSize, [In, MarshalAs(UnmanagedType.LPWStr)] string strFileName);
        /// <summary>
        /// Unnamed mutex, so it only serializes writers in this process that share this instance;
        /// only IniWriteValue takes it.
        /// </summary>
        Mutex iniMut = new Mutex();
        #endregion
        #region Constructor
        public IniFile(string INIPath, bool unicode = true)
        {
            path = INIPath;
            string folder = System.IO.Path.GetDirectoryName(path);

            // GetDirectoryName gives an empty string for a bare file name, and this check keeps
            // CreateDirectory from being called without a folder.
            if (!string.IsNullOrEmpty(folder) && !System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }

            //se è unicode
            if (unicode)
            {
                // Opening in Append mode and closing without writing leaves an existing file's
                // content as it is.
                if (System.IO.File.Exists(INIPath))
                {
                    FileStream fs = new FileStream(INIPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                    StreamWriter sTw = new StreamWriter(fs, Encoding.Unicode);
                    sTw.Close();
                    fs.Close();

                }
                else
                {
                    // Creating the file through a StreamWriter with Encoding.Unicode and closing
                    // it leaves only the UTF-16 byte-order mark, so the later W profile calls find
                    // a Unicode file.
                    FileStream fs = new FileStream(INIPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                    StreamWriter sTw = new StreamWriter(fs, Encoding.Unicode);
                    sTw.Close();
                    fs.Close();
                }
            }

        }
        #endregion
        #region Private functions
        /// <summary>
        /// Encodes '[' as &amp;#91;, ']' as &amp;#93; and '=' as &amp;#61;; for example "a=[b]"
        /// becomes "a&amp;#61;&amp;#91;b&amp;#93;". An empty string comes back unchanged.
        /// </summary>
        private string controlSpecialCharToWrite(string value)
        {
            string ret = value;
            if (ret != "")
            {
                ret = ret.Replace("[", "&#91;");
                ret = ret.Replace("]", "&#93;");
                ret = ret.Replace("=", "&#61;");
            }
            return ret;
        }
        private string controlSpecialCharToRead(string value)
        {
            string ret = value;
            if (ret != "")
            {
                ret = ret.Replace("&#91;", "[");
                ret = ret.Replace("&#93;", "]");
                ret = ret.Replace("&#61;", "=");
            }
            return ret;
        }
        #endregion
        #region Public functions
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // Blocks until no other writer holds the mutex; it is released only at the end of the
            // method, after the pause.
            this.iniMut.WaitOne();

            // A null value writes nothing; only the wait, the pause and the release still happen.
            if (Value != null)
            {
                Value = controlSpecialCharToWrite(Value);
                // Line breaks (CRLF, lone CR or lone LF) become single spaces because a profile
                // value sits on one line; "a\r\nb" is stored as "a b".
                Value = Regex.Replace(Value, @"\r\n?|\n", " ");
                Value = Regex.Replace(Value, @"=", " ");

                WritePrivateProfileStringW(Section, Key, Value, this.path);
            }
            // Every call holds the mutex for at least 50 ms, so ten writes in a row take at least
            // half a second.
            Thread.Sleep(50);

            this.iniMut.ReleaseMutex();
        }

        public string IniReadValue(string Section, string Key)
        {

            StringBuilder temp = new StringBuilder(1000000);

            // A missing section or key yields the empty default, which is returned without
            // decoding.
            GetPrivateProfileStringW(Section, Key, "", temp, 1000000, this.path);

            string ret = temp.ToString();

            if (ret != "")
            {
                ret = controlSpecialCharToRead(ret);
            }

            return ret;
        }

        /// <summary>
        /// The buffer holds 32767 characters, and the API is told the same size; the result is read as
        /// null-separated Unicode strings until the returned count is used up.
        /// </summary>
        public string[] GetAllKeysInIniFileSection(string strSectionName)
        {
            //declare the variable representing the pointer to the buffer
            IntPtr pBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(32767 * sizeof(char));
            string[] strArray = new string[0];
            //varible to hold the number of returned characterr returned by the DLLImport

            uint s = 0;
            // s counts the characters copied, not the final terminator; a missing or empty section
            // gives 0 and so an empty array.
            s = GetPrivateProfileSectionW(strSectionName, pBuffer, 32767, path);


            // The pointer is converted to a 64-bit value, which holds in both 32-bit and 64-bit
            // processes.
            long k = pBuffer.ToInt64();  // start point
            long end = k + (long)s * sizeof(char);
            // Each entry is a whole key=value line, returned without undoing the write escaping.
            // Example: buffer "a=1\0b=2\0\0" gives s = 8 and end = start + 16 bytes; "a=1" moves k
            // by 8 bytes, "b=2" by 8 more, reaching end.
            while (k < end)
            {
                int ll = strArray.Length;
                System.Array.Resize<string>(ref strArray, ll + 1);
                string strResult = System.Runtime.InteropServices.Marshal.PtrToStringUni(new System.IntPtr(k)); //lets copy the values in string
                strArray[ll] = strResult;
                k = k + (strResult.Length + 1) * sizeof(char);
            }
            System.Runtime.InteropServices.Marshal.FreeHGlobal(pBuffer);
            pBuffer = IntPtr.Zero;
            return strArray;
        }
        #endregion
    }
}
