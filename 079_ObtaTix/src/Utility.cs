using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ObtaTix
{
    class Utility
    {
        /// <summary>Upper-case hex MD5 of the ASCII bytes of the input.</summary>
        internal static string HashMD5(string input)
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(input));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }

        /// <summary>
        /// Appends a timestamped line to Logfilename (or the default log) when Logging is "YES";
        /// write errors are ignored.
        /// </summary>
        internal static void log(string msg)
        {
            if (CommandLine.Parameters == null || CommandLine.Parameters.Logging.ToUpper() != "YES")
                return;
            string file = CommandLine.Parameters.Logfilename != "" ? CommandLine.Parameters.Logfilename : varglobal.default_log_filename;
            try
            {
                using (StreamWriter writer = new StreamWriter(file, true))
                    writer.WriteLine(DateTime.Now.ToString("dd-MM-yyyy H:mm:ss") + " " + msg);
            }
            catch
            {
            }
        }
    }
}
