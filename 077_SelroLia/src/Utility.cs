/*
 * Hashes strings to uppercase hex MD5, appends timestamped lines to a log file when the
 * command-line Logging parameter says yes, and splits a delimited account list into non-empty
 * entries, logging before and after.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;


namespace SelroLia
{
    class Utility
    {


        /// <summary>
        /// Encodes as ASCII, so non-ASCII characters hash as '?'; the 16-byte digest becomes 32
        /// uppercase hex characters, each byte as two digits (10 gives "0A").
        /// </summary>
        internal static string HashMD5(string input) //trova l'hash MD5 di una stringa
        {
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }

            return sb.ToString();
        }

        internal static void log(string msg)
        {
            // The ToUpper comparison is case-insensitive, so "yes" also enables logging; any other
            // value writes nothing.
            if (CommandLine.Parameters.Logging.ToUpper() == "YES")
            {
                string file;
                string text;
                // An empty name falls back to "log.txt", resolved against the current working
                // directory.
                if (CommandLine.Parameters.Logfilename != "")
                { file = CommandLine.Parameters.Logfilename; }
                else { file = varglobal.default_log_filename; }
                DateTime time = DateTime.Now;

                text = time.ToString("dd-MM-yyyy H:mm:ss") + " " + msg;
                try
                {
                    StreamWriter streamw = new StreamWriter(file, true);

                    streamw.WriteLine(text);

                    streamw.Flush();
                    streamw.Close();

                }
                catch
                {
                    // Write failures are swallowed so logging never throws to the caller.
                    return;
                }
            }
            return;
        }

        internal static List<string> getAccounts(string accounts, char separator = ',')
        {
            log("Inizio Caricamento lista caselle email ");

            List<string> list_temp = new List<string>();
            string[] stringarray = accounts.Split(separator);

            for (int y = 0; y < stringarray.Length; y++)
            {
                // Drops empty pieces from adjacent or trailing separators: "a,,b," yields a and b;
                // blank entries like " " are kept.
                if (stringarray[y] != "")
                {
                    list_temp.Add(stringarray[y]);
                }
            }

            log("Fine Caricamento lista caselle email ");
            return list_temp;
        }
    }
}
