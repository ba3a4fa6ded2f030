/*
 * Static helpers shared by the program: string hashing and hex decoding, and timestamped logging
 * to a file chosen from command-line settings. It also splits account lists, creates symbolic
 * links through kernel32 with a Unicode retry, builds numbered backup folder names and writes
 * basic INI status entries. Last, it reads, writes or removes a VSS CreateTimeout registry value
 * and restarts two services. log is the common sink: several helpers report through it, and it
 * does nothing unless logging is enabled, so failures they catch leave no trace when logging is
 * off. The registry helpers call RestartService only after the registry actually changes, and none
 * of them rethrow.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;

namespace FenteVio
{
    /// <summary>
    /// Holds only static members, so callers use it without creating an instance.
    /// </summary>
    class Utility
    {
        /// <summary>
        /// Passed unchanged as the dwFlags argument of both symbolic-link imports, so the numeric
        /// values are what kernel32 receives.
        /// </summary>
        internal enum SYMBOLIC_LINK_FLAG
        {
            /// <summary>
            /// 0 asks for a link to a file.
            /// </summary>
            File = 0,
            /// <summary>
            /// 1 asks for a link to a directory.
            /// </summary>
            Directory = 1
        }
        /// <summary>
        /// Imported by ordinal rather than by name; it is private to this class and IsWindowsServer
        /// is its only caller.
        /// </summary>
        [DllImport("shlwapi.dll", SetLastError = true, EntryPoint = "#437")]
        static extern bool IsOS(int os);
        /// <summary>
        /// Handed to IsOS by IsWindowsServer to ask whether the running Windows is any server
        /// edition.
        /// </summary>
        const int OS_ANYSERVER = 29;

        /// <summary>
        /// No CharSet is given, so both strings are marshaled as ANSI, and the I1 attribute reads
        /// the result as a single byte. MKLink tries this declaration first.
        /// </summary>
        [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool CreateSymbolicLink(string lpSymlinkFileName, string lpTargetFileName, SYMBOLIC_LINK_FLAG dwFlags);
        /// <summary>
        /// Unicode declaration of the same call, returning the raw result as an int; the Unicode
        /// wrapper below calls it and MKLink falls back to it.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        static extern int CreateSymbolicLinkW([MarshalAs(UnmanagedType.LPWStr)]string lpSymlinkFileName,
                [MarshalAs(UnmanagedType.LPWStr)]string lpTargetFileName, SYMBOLIC_LINK_FLAG dwFlags);

        #region HashFunctions
        /// <summary>
        /// Produce un hash MD5 di una stringa
        /// </summary>
        /// <param name="input">stringa originale</param>
        /// <returns>hash MD5</returns>
        internal static string HashMD5(string input)
        {
            // Use input string to calculate MD5 hash
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            // UTF-8, so each non-ASCII character contributes several bytes; HashSha256 encodes as
            // ASCII instead, so the two hashes of one non-ASCII string are not computed over the
            // same bytes.
            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
            byte[] hashBytes = md5.ComputeHash(inputBytes);
            // Convert the byte array to hexadecimal string
            StringBuilder sb = new StringBuilder();
            // X2 gives two uppercase hex digits per byte, so the 16-byte digest becomes 32
            // characters; a byte of value 10 becomes "0A".
            for (int i = 0; i < hashBytes.Length; i++)
            {
                sb.Append(hashBytes[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Produce un hash SHA256 di una stringa
        /// </summary>
        /// <param name="input">stringa originale</param>
        /// <returns>hash SHA256</returns>
        internal static string HashSha256(string input)
        {
            // The using block disposes the SHA256 instance even when encoding or hashing throws.
            using (System.Security.Cryptography.SHA256 sha256 = System.Security.Cryptography.SHA256.Create())
            {
                // Converti la stringa in un array di byte
                byte[] inputBytes = Encoding.ASCII.GetBytes(input);

                // Calcola l'hash SHA256
                byte[] hashBytes = sha256.ComputeHash(inputBytes);

                // Converti l'hash SHA256 da un array di byte a una rappresentazione esadecimale
                StringBuilder sb = new StringBuilder();
                // The 32 digest bytes become 64 uppercase hex characters, in the same format as
                // HashMD5.
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    sb.Append(hashBytes[i].ToString("X2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Decodes space-separated hexadecimal code points into text: "48 69" parses to 72 and 105
        /// and yields "Hi". A token such as "1F600" above the Basic Multilingual Plane becomes a
        /// surrogate pair. Empty input returns an empty string; tokens that fail to parse or are
        /// not valid code points raise an exception out of this method.
        /// </summary>
        public static string HextoString(string hexValues)
        {
            string strValue = "";
            if (hexValues != "")
            {
                String[] hexValuesSplit = hexValues.Split(' ');
                foreach (String hex in hexValuesSplit)
                {
                    // Convert the number expressed in base-16 to an integer.
                    int value = Convert.ToInt32(hex, 16);
                    // Get the character corresponding to the integral value.
                    string stringValue = char.ConvertFromUtf32(value);
                    // Concatenation copies the text built so far on each token, so cost grows with
                    // the square of the token count.
                    strValue = strValue + stringValue;
                }
            }
            return strValue;
        }
        #endregion

        /// <summary>
        /// Asks IsOS on every call; nothing is cached.
        /// </summary>
        public static bool IsWindowsServer()
        {
            return IsOS(OS_ANYSERVER);
        }

        /// <summary>
        /// Appends one line when the Logging parameter equals YES in any letter case, using
        /// Logfilename or, when that is empty, varglobal.default_log_filename. A line is the local
        /// date as day-month-year, the hour without a leading zero, minutes, seconds, a space and
        /// the message. The file is opened in append mode and closed on each call. Any exception
        /// while opening or writing it is swallowed, so a locked file or missing folder only loses
        /// the line.
        /// </summary>
        internal static void log(string msg)
        {
            if (CommandLine.Parameters.Logging.ToUpper() == "YES")
            {
                string _log_filename = "";
                if (CommandLine.Parameters.Logfilename != "")
                {
                    _log_filename = CommandLine.Parameters.Logfilename;
                }
                else
                {
                    _log_filename = varglobal.default_log_filename;
                }
                // Local time, unlike the UTC LastWrite value that WriteIniBasicInfo stores.
                DateTime dt = DateTime.Now;
                string log_message = dt.ToString("dd-MM-yyyy H:mm:ss") + " " + msg;
                try
                {
                    // The true argument appends, creating the file when it does not exist.
                    StreamWriter sw = new StreamWriter(_log_filename, true);

                    sw.WriteLine(log_message);
                    sw.Flush();
                    sw.Close();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same rules as log, but always writes diskshadow_log.log in the folder of the chosen log
        /// path: Logfilename C:\Logs\run.log gives C:\Logs\diskshadow_log.log. A Logfilename with
        /// no folder part gives an empty directory, so the file is resolved against the current
        /// working directory.
        /// </summary>
        internal static void log_diskShadow(string msg)
        {
            if (CommandLine.Parameters.Logging.ToUpper() == "YES")
            {
                string _log_filename = "";
                if (CommandLine.Parameters.Logfilename != "")
                {
                    _log_filename = (Path.Combine(Path.GetDirectoryName(CommandLine.Parameters.Logfilename), "diskshadow_log.log"));
                }
                else
                {
                    _log_filename = (Path.Combine(Path.GetDirectoryName(varglobal.default_log_filename), "diskshadow_log.log"));
                }
                DateTime dt = DateTime.Now;
                string log_message = dt.ToString("dd-MM-yyyy H:mm:ss") + " " + msg;
                try
                {
                    StreamWriter sw = new StreamWriter(_log_filename, true);

                    sw.WriteLine(log_message);
                    sw.Flush();
                    sw.Close();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Splits accounts on separator and keeps each non-empty piece in order, without trimming
        /// or removing duplicates: "a,,b, b" gives a, b and " b". It logs start and end through
        /// log, and the separator defaults to a comma.
        /// </summary>
        internal static List<string> getAccounts(string accounts, char separator = ',')
        {
            List<string> accList = new List<string>();
            log("Inizio Caricamento lista caselle email ");
            List<string> caselle_mail = new List<string>();
            string[] mailboxes = accounts.Split(separator);
            for (int i = 0; i < mailboxes.Length; i++)
            {
                if (mailboxes[i] != "") caselle_mail.Add(mailboxes[i]);
            }
            log("Fine Caricamento lista caselle email ");
            return caselle_mail;
        }

        /// <summary>
        /// Creates a link at linkedPath pointing to inputFilename with the ANSI import. When that
        /// fails with last error 123, it retries through the Unicode wrapper below. It returns true
        /// on success and otherwise throws an Exception whose message is the error number, so it
        /// never returns false. If the retry also fails, the message still carries 123, not the
        /// retry's own code.
        /// </summary>
        internal static bool MKLink(string linkedPath, string inputFilename, SYMBOLIC_LINK_FLAG IsDirectory)
        {
            bool result = Utility.CreateSymbolicLink(linkedPath, inputFilename, IsDirectory);
            if (result == false)
            {
                // Read immediately after the failed call, before another P/Invoke can overwrite
                // it; SetLastError = true on the import is what makes it available.
                int lastError = Marshal.GetLastWin32Error();
                if (lastError == 123)
                {
                    int fixResult = Utility.CreateSymbolicLinkFix(linkedPath, inputFilename, IsDirectory);
                    if (fixResult == 0) return true;
                    else throw new Exception(lastError.ToString());
                }
                else
                {
                    throw new Exception(lastError.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Returns 0 when the Unicode call reports 1, and otherwise the Win32 last error, so
        /// callers test for zero rather than for true.
        /// </summary>
        public static int CreateSymbolicLinkFix(string lpSymlinkFileName, string lpTargetFileName, SYMBOLIC_LINK_FLAG dwFlags)
        {
            int result = CreateSymbolicLinkW(lpSymlinkFileName, lpTargetFileName, dwFlags);
            if (result != 1)
            {
                return Marshal.GetLastWin32Error();
            }
            return 0;
        }

        /// <summary>
        /// Builds the folder for one copy of one machine by plain concatenation. Copy 0 is the full
        /// copy, so path D:\Bk and vmId ABC give D:\Bk\FULL_ABC, while copy 7 gives D:\Bk\007_ABC.
        /// Numbers are padded to three digits but never cut, so 1234 stays 1234.
        /// </summary>
        internal static string GetBackupFolderName(string path, string vmId, int copyNumber)
        {
            string returnValue = "";

            if (copyNumber == 0)
            {
                returnValue = path + "\\FULL_" + vmId;
            }
            else
            {
                returnValue = path + "\\" + copyNumber.ToString().PadLeft(3, '0') + "_" + vmId;
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the SET_ folder under path with a three-digit number: set 1 gives SET_001 and
        /// set 12 gives SET_012. The first branch yields the same text the general branch would.
        /// Path.Combine adds a separator only when path lacks one.
        /// </summary>
        internal static string GetBackupSetFolderName(string path, int setNumber)
        {
            if (setNumber == 1)
            {
                return Path.Combine(path, "SET_001");
            }
            else
            {
                return Path.Combine(path, "SET_" + setNumber.ToString().PadLeft(3, '0'));
            }
        }

        /// <summary>
        /// Counterpart of GetBackupFolderName with an _old_ prefix on the name, giving
        /// _old_FULL_ABC for copy 0 and _old_007_ABC for copy 7.
        /// </summary>
        internal static string GetTempBackupFolderName(string path, string vmId, int copyNumber)
        {
            string returnValue = "";

            if (copyNumber == 0)
            {
                returnValue = path + "\\\\_old_FULL_" + vmId;
            }
            else
            {
                returnValue = path + "\\\\_old_" + copyNumber.ToString().PadLeft(3, '0') + "_" + vmId;
            }
            return returnValue;
        }

        /// <summary>
        /// write the basic informations and does not save
        /// </summary>
        internal static void WriteIniBasicInfo(IniFile ini)
        {
            // The program version is written to both the PROGRAM and STATUS sections.
            ini.IniWriteValue("PROGRAM", "Version", varglobal.program_version);
            ini.IniWriteValue("STATUS", "Application Version", varglobal.program_version);
            ini.IniWriteValue("STATUS", "Command", CommandLine.Parameters.Command);
            // UTC as 14 digits from year down to seconds, so stored values sort as text in time
            // order.
            ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
        }
		
		/// <summary>
		/// Reports whether the SPP key under HKLM holds a CreateTimeout value, opening the key
		/// read-only. A missing key, a missing value and any exception, such as denied access, all
		/// return false, each with a log line.
		/// </summary>
		public static bool CheckTimeoutVSS() 
            { 
				try 
				{ 
					// Specifica il percorso della chiave di registro
					string registryPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\SPP";
					string valueName = "CreateTimeout";

					using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registryPath, false)) 
						{ 
							// Only presence is checked; the stored number and its registry kind
							// are ignored.
							if (key != null && key.GetValue(valueName) != null) 
							{ 
								log("Il valore Timeout esiste nel registro.");
								return true; 
							} 
							else 
							{ 
								log("Il valore Timeout non esiste nel registro.");
								return false; 
							} 
						} 
				} 
				catch (Exception ex) 
				{ 
					log("Errore durante il controllo del valore Timeout: " + ex.Message);
					return false; 
				} 
            }


        /// <summary>
        /// Writes timeoutValue as a DWORD named CreateTimeout under the same SPP key, opened for
        /// writing, then restarts the VSS and swprv services. The default 1200000 ms is 1200
        /// seconds, or 20 minutes. If the key cannot be opened it logs and returns without
        /// restarting anything. Exceptions, such as lacking rights to write HKLM, are logged with
        /// source, stack trace and HResult and not rethrown.
        /// </summary>
        public static void SetTimeoutVSS(int timeoutValue = 1200000)
            {
				try 
				{
					string registryPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\SPP";
					string valueName = "CreateTimeout";

					using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registryPath, true))
					{
						if (key != null)
						{
							// Replaces any value already present under that name.
							key.SetValue(valueName, timeoutValue, Microsoft.Win32.RegistryValueKind.DWord);
							log($"Timeout VSS impostato a {timeoutValue} ms con successo.");
						}
						else
						{
							log("Errore: impossibile accedere alla chiave di registro.");
							return;
						}
					}

					// Riavvia i servizi legati a VSS
					RestartService("VSS");
					// RestartService catches and logs its own failures, so a failed stop or start
					// does not stop the success line below from being written.
					RestartService("swprv"); // Provider Software Shadow Copy

					log("Modifica completata con successo. I servizi VSS sono stati riavviati.");
				}
				catch (Exception ex)
				{
					log("ErrorSource: " + ex.Source);
					log("ErrorStackTrace: " + ex.StackTrace);
					log("ErrorCode: " + ex.HResult.ToString());
				}
            }
			
        /// <summary>
        /// Removes CreateTimeout from the SPP key and restarts the same two services, but only when
        /// the value was present. When the value is absent or the key cannot be opened, it logs and
        /// returns without touching the services. Errors are logged as in SetTimeoutVSS.
        /// </summary>
        public static void UnsetTimeoutVSS()
            {
				try 
				{
					string registryPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\SPP";
					string valueName = "CreateTimeout";

					using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registryPath, true))
					{
						if (key != null)
						{
							 if (key.GetValue(valueName) != null)
							 {
								// DeleteValue throws when the value is missing; the GetValue check
								// above keeps that from happening.
								key.DeleteValue(valueName);
								log("Timeout VSS rimosso con successo.");
							 }
							 else
							 {
								log("Il valore Timeout non esiste, nessuna modifica effettuata.");
								return;
							 }
						}
						else
						{
							log("Errore: impossibile accedere alla chiave di registro.");
							return;
						}
					}

					// Riavvia i servizi legati a VSS
					RestartService("VSS");
					RestartService("swprv"); // Provider Software Shadow Copy

					log("Modifica completata con successo. I servizi VSS sono stati riavviati.");
				}
				catch (Exception ex)
				{
					log("ErrorSource: " + ex.Source);
					log("ErrorStackTrace: " + ex.StackTrace);
					log("ErrorCode: " + ex.HResult.ToString());
				}
            }


        /// <summary>
        /// Stops the service if it is running and waits up to 10 seconds, then starts it and waits
        /// up to 10 seconds for Running. A service in any other state, such as one still stopping,
        /// is started without waiting for it to stop. A timeout or start failure raises an
        /// exception that is caught and logged here, so callers get no result and carry on.
        /// </summary>
        public static void RestartService(string serviceName)
        {
            try
            {
                // Targets the named service on the local machine; an unknown name surfaces as an
                // exception when Status is read and ends in the catch.
                using (var service = new ServiceController(serviceName))
                {
                    // Controlla se il servizio è in esecuzione
                    if (service.Status == ServiceControllerStatus.Running)
                    {
                        log($"Arresto del servizio {serviceName}...");
                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(10));
                    }

                    // Avvia il servizio
                    log($"Avvio del servizio {serviceName}...");
                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));

                    log($"Il servizio {serviceName} è stato riavviato con successo.");
                }
            }
            catch (Exception ex)
            {
                // Gestione degli errori
                log("ErrorSource: " + ex.Source);
                log("ErrorStackTrace: " + ex.StackTrace);
                log("ErrorCode: " + ex.HResult.ToString());
            }
        }

    }
}
