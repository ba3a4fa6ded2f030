/*
 * Helpers used by Service. Three getters read the values that LFRService.Install wrote under
 * HKLM\SYSTEM\CurrentControlSet\Services\{Name}\Parameters, returning an empty string when the key
 * or value is absent. A WMI lookup of parent process ids pairs an evteto-vmx process with the
 * player that started it. The EULA helpers build two preference lines, one carrying the build
 * number taken from the player executable's file version; they check for both lines in
 * preferences.ini or append them.
 */
using System;

using System.IO;
using System.Diagnostics;
using System.Management;

using Microsoft.Win32;

namespace Cyleno.Backup.FileRestore.Service
{
    public static class ServiceHelper
    {
        /// <summary>
        /// Get EvteTo Player path
        /// </summary>
        /// <returns>Path to EvteTo Player</returns>
        public static string GetVMPlayerPath()
        {
            try
            {
                string path = string.Empty;

                // OpenSubKey opens read-only and returns null when the key is missing; in that
                // case the empty default is returned.
                RegistryKey service = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + Properties.Settings.Default.Name + @"\Parameters");
                if (service != null)
                {
                    // The cast throws if the value is stored as a non-string type; the catch below
                    // wraps that.
                    path = (string)service.GetValue("VMPlayer", string.Empty);
                    service.Close();
                }

                return path;
            }
            catch (Exception ex)
            {
                throw new Exception("Cannot get parameter \"VMPlayer\" from regisrty", ex);
            }
        }

        /// <summary>
        /// Get VMX path
        /// </summary>
        /// <returns>Path to VMX</returns>
        public static string GetVMX()
        {
            try
            {
                string path = string.Empty;

                RegistryKey service = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + Properties.Settings.Default.Name + @"\Parameters");
                if (service != null)
                {
                    path = (string)service.GetValue("VMX", string.Empty);
                    service.Close();
                }

                return path;
            }
            catch (Exception ex)
            {
                throw new Exception("Cannot get parameter \"VMX\" from regisrty", ex);
            }
        }

        /// <summary>
        /// Get application work directory
        /// </summary>
        /// <returns>Path to application work directory</returns>
        public static string GetWorkingDir()
        {
            try
            {
                string path = string.Empty;

                RegistryKey service = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + Properties.Settings.Default.Name + @"\Parameters");
                if (service != null)
                {
                    path = (string)service.GetValue("WorkingDir", string.Empty);
                    service.Close();
                }

                return path;
            }
            catch (Exception ex)
            {
                throw new Exception("Cannot get application's directory from regisrty", ex);
            }
        }

        public static int getParentProcessId(int Id)
        {
            int parentPid = 0;
            // WQL query for the single process with this id.
            using (ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT ParentProcessId FROM win32_process WHERE ProcessId='" + Id.ToString() + "'"))
            {
                try
                {
                    foreach (ManagementObject mo in mos.Get())
                    {
                        // Only the first row is used; when no row matches, parentPid stays 0.
                        parentPid = Convert.ToInt32(mo["ParentProcessId"]);
                        break;
                    }
                }
                catch (ManagementException)
                {
                    // -1 signals a WMI failure, as distinct from 0 for a process that is not
                    // found.
                    return -1;
                }
            }
            return parentPid;
        }

        /// <summary>
        /// Returns the evteto-vmx process whose parent is the given player, or null when none is.
        /// </summary>
        public static Process getProcEvteToVMX(int iVMPlayerProcId)
        {
            try
            {
                int iProceNum = 0;
                Process procEvteToVMX;
                // The name is matched without the ".exe" extension.
                Process[] processes = Process.GetProcessesByName("evteto-vmx");
                if (processes.Length == 0)
                    return null;
                //searching for right evteto-vmx process
                do
                {
                    procEvteToVMX = processes[iProceNum];
                    if (getParentProcessId(procEvteToVMX.Id) == iVMPlayerProcId)
                        break;
                } while (++iProceNum < processes.Length);
                if (iProceNum == processes.Length)
                    return null;

                return procEvteToVMX;
            }
            catch (Exception ex)
            {
                throw new Exception("Cannot get EvteTo-VMX process", ex);
            }
        }

        /// <summary>
        /// Get EvteTo Player build number by existing vmplayer.exe (file's meta data)
        /// </summary>
        /// <param name="VMPlayerPath">path to EvteTo Player</param>
        /// <returns>Build number of EvteTo Player</returns>
        static string GetVMPlayerBuildNumber(string VMPlayerPath)
        {
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(VMPlayerPath);
            // Keeps the text after the first '-'; for example, "1.2.3-4567" gives "4567". With no
            // '-', IndexOf returns -1, so the start index is 0 and the whole version string is
            // returned.
            return info.FileVersion.Substring(info.FileVersion.IndexOf('-') + 1);
        }

        static bool IsStringExistInFile(string file, string str)
        {
            using (StreamReader reader = new StreamReader(file))
            {
                while (!reader.EndOfStream)
                {
                    // Compares whole lines exactly with no trimming, so the spaces around '=' and
                    // the quotes must match.
                    if (reader.ReadLine() == str)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Ckeck VMPlayer EULA
        /// </summary>
        /// <param name="sPreferences">path to preferences.ini</param>
        /// <returns>true - accepted, false - not accepted</returns>
        public static bool IsVMPLayerEULAAccepted(string sPreferences)
        {
            string str1 = @"pref.eula.0.appName = ""EvteTo Player""";
            // The build number comes from the player path in the registry, so the expected line
            // follows the installed player version.
            string str2 = string.Format(@"pref.eula.0.buildNumber = ""{0}""", GetVMPlayerBuildNumber(GetVMPlayerPath()));

            // Returns false when either line is absent; both must be present to count as accepted.
            if (!IsStringExistInFile(sPreferences, str1) ||
                !IsStringExistInFile(sPreferences, str2))
                return false;

            return true;
        }

        /// <summary>
        /// Accept VMPlayer EULA
        /// </summary>
        /// <param name="sPrefences">path to preferences.ini</param>
        public static void AcceptVMPLayerEULA(string sPrefences)
        {
            string str1 = @"pref.eula.0.appName = ""EvteTo Player""";
            string str2 = string.Format(@"pref.eula.0.buildNumber = ""{0}""", GetVMPlayerBuildNumber(GetVMPlayerPath()));
            // Opens in append mode, creating the file if it does not exist; existing lines are
            // kept.
            using (StreamWriter sw = new StreamWriter(sPrefences, true))
            {
                // The leading blank line keeps the first new line from joining a last line that
                // has no line break.
                sw.WriteLine();
                sw.WriteLine(str1);
                sw.WriteLine(str2);
            }
        }
    }
}
