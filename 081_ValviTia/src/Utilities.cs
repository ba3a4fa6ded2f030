using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ValviTia.Utility;

namespace ValviTia
{
    /// <summary>
    /// Logging, hashing and naming helpers shared by the commands. log reads CommandLine.Parameters,
    /// so it writes nothing before the command line is parsed.
    /// </summary>
    public static class Utilities
    {
        private static readonly object logLock = new object();

        /// <summary>
        /// Appends a line to the log file when /logging:yes (the file of /logfilename, else the
        /// default log beside the program).
        /// </summary>
        internal static void log(string msg)
        {
            if (CommandLine.Parameters == null || (CommandLine.Parameters.Logging ?? "").ToUpper() != "YES")
                return;
            string logFilename = string.IsNullOrEmpty(CommandLine.Parameters.Logfilename) ? varglobal.default_log_filename : CommandLine.Parameters.Logfilename;
            string line = DateTime.Now.ToString("dd-MM-yyyy H:mm:ss") + " " + msg;
            lock (logLock)
            {
                try
                {
                    using (var sw = new StreamWriter(logFilename, true))
                    {
                        sw.WriteLine(line);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Upper-case hex SHA-256 of the UTF-8 bytes of the text.
        /// </summary>
        internal static string HashSHA256(string input)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                byte[] hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(input));
                var sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// The name an existing copy folder takes while its replacement is written: "$" and the
        /// copy number in three digits, in the disk folder.
        /// </summary>
        internal static string GetTempBackupFolderName(string diskFolder, int copyNumber)
        {
            return Path.Combine(diskFolder, "$" + copyNumber.ToString("000"));
        }

        /// <summary>
        /// The folder of a rotating backup set: "SET" and the set number in two digits.
        /// </summary>
        internal static string GetBackupSetFolderName(string mainBackupFolder, int setIndex)
        {
            return Path.Combine(mainBackupFolder, "SET" + setIndex.ToString("00"));
        }

        /// <summary>
        /// A byte count as the largest unit that keeps it at 1 or more, one decimal: "465.8 GB".
        /// </summary>
        internal static string ConvertSizeToLabel(ulong size)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB", "PB" };
            double value = size;
            int unit = 0;
            while (value >= 1024 && unit < units.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            return value.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + " " + units[unit];
        }
    }
}
