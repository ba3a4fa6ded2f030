/*
 * Small static helpers for string truncation, uppercase-hex MD5 and SHA-256 digests, and appending
 * timestamped lines to a log file. They also split a separated list of mailbox accounts and build
 * backup folder names. Logging is switched by the parsed command-line parameters, and getAccounts
 * writes its start and end through log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Management.Automation;
using System.Security.Cryptography;
using System.Text;


namespace FenriRo
{
    internal class Utility
    {
        internal static string Truncate(string value, int maxLength)
        {
            // Null or empty input is returned unchanged. Otherwise maxLength must be non-negative,
            // or Substring throws; "abcdef" with 3 gives "abc".
            if (string.IsNullOrEmpty(value)) return value;
            return value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }



        internal static string HashMD5(string input)
        {
            MD5 md5Hash = MD5.Create();
            // ASCII encoding turns any non-ASCII character into '?' before hashing, so such inputs
            // can share a digest.
            byte[] data_MD5 = Encoding.ASCII.GetBytes(input);
            byte[] hash_MD5 = md5Hash.ComputeHash(data_MD5);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash_MD5.Length; i++)
            {
                // "X2" gives two uppercase hex digits per byte, so the 16-byte digest becomes a
                // 32-character string.
                sb.Append(hash_MD5[i].ToString("X2"));
            }
            return sb.ToString();
        }








        internal static string HashSHA256(string input)
        {
            SHA256 mySHA256 = SHA256Managed.Create();
            byte[] ArrayInput_SHA256 = Encoding.ASCII.GetBytes(input);
            byte[] hashValue_SHA256 = mySHA256.ComputeHash(ArrayInput_SHA256);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hashValue_SHA256.Length; i++)
            {
                // Same hex encoding as HashMD5; the 32-byte SHA-256 digest yields 64 characters.
                sb.Append(hashValue_SHA256[i].ToString("X2"));
            }
            return sb.ToString();
        }


        internal static void log(string msg)
        {
            // A null Logging setting logs unconditionally to the default file. A set value logs
            // only when it upper-cases to "YES", and then honours a non-empty Logfilename.
            if (CommandLine.Parameters.Logging != null)
            {
                if (CommandLine.Parameters.Logging.ToUpper() == "YES")
                {
                    string logfilename = "";

                    if (CommandLine.Parameters.Logfilename != "")
                        logfilename = CommandLine.Parameters.Logfilename;
                    else
                        logfilename = varglobal.default_log_filename;

                    DateTime timestamp = DateTime.Now;
                    string output = timestamp.ToString("dd-MM-yyyy H:mm:ss") + " " + msg;
                    try
                    {
                        // Opens in append mode, so each call adds one line. Write failures fall
                        // into the empty catch, so a failed log never reaches the caller.
                        using (StreamWriter outputFile = new StreamWriter(logfilename, true, Encoding.UTF8))
                        {
                            outputFile.WriteLine(output);
                            outputFile.Flush();
                            outputFile.Close();
                        };
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                string logfilename = varglobal.default_log_filename;
                DateTime timestamp = DateTime.Now;
                string output = timestamp.ToString("dd-MM-yyyy H:mm:ss") + " " + msg;
                try
                {
                    using (StreamWriter outputFile = new StreamWriter(logfilename, true, Encoding.UTF8))
                    {
                        outputFile.WriteLine(output);
                        outputFile.Flush();
                        outputFile.Close();
                    };
                }
                catch
                {
                }
            }
        }



        internal static List<string> getAccounts(string accounts, char separator = ',')
        {
            log("Inizio Caricamento lista caselle email ");

            List<string> accounts_list = new List<string>();
            // Empty segments are dropped but others are not trimmed: "a@x,, b@x," gives "a@x" and
            // " b@x".
            string[] splitted = accounts.Split(separator);
            for (int i = 0; i < splitted.Length; i++)
            {
                if (splitted[i] != "")
                {
                    accounts_list.Add(splitted[i]);
                }
            }


            log("Fine Caricamento lista caselle email ");
            return accounts_list;
        }



        internal static string GetBackupFolderName(string path, string exchangeServer, int copyNumber)
        {
            // Copy 0 is the full backup. Other copies are zero-padded to three digits, so path
            // "D:\bk", server "EX1" and copy 7 give "D:\bk\\007_EX1". Numbers over 999 keep all
            // their digits.
            if (copyNumber == 0)
            {
                return path + "\\\\" + "FULL_" + exchangeServer;
            }
            else
            {
                return path + "\\\\" + copyNumber.ToString().PadLeft(3,'0') + "_" + exchangeServer;
            }
        }

        internal static string GetTempBackupFolderName(string path, string exchangeServer, int copyNumber)
        {
            if (copyNumber == 0)
            {
                // Same naming as GetBackupFolderName with an "_old_" prefix, so each live folder
                // has a matching temporary name.
                return path + "\\\\" + "_old_FULL_" + exchangeServer;
            }
            else
            {
                return path + "\\\\" + "_old_" + copyNumber.ToString().PadLeft(3, '0') + "_" + exchangeServer;
            }
        }

    }
}
