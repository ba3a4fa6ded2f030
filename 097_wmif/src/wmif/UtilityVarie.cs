/*
 * Helper routines for the program: an MD5 hex digest used to check the source argument, INI
 * logging, collecting VM entries into a dictionary, and writing that dictionary as INI sections.
 * Every INI write goes to Globals.PFIni through Ini.IniFile.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography; 
using System.Collections.Generic;

namespace wmif {
    class UtilityVarie
    {
        /// <summary>
        /// Hashes the ASCII bytes of input, where non-ASCII characters become '?', and returns 32
        /// upper-case hex digits. CheckParameters compares this with the case-preserved source
        /// argument, so that argument must also be upper case.
        /// </summary>
        internal static string HashMD5( string input)
        {
            // Use input string to calculate MD5 hash
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // Convert the byte array to hexadecimal string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes msg only when logging was "yes", under section LOG with key Globals.contLog,
        /// which grows by one per entry so each line gets a new key. Any failure, including
        /// Parameters still being null, is swallowed.
        /// </summary>
        public static void ScriviLog(string msg)
        {
            try
            {
                if (CommandLine.Parameters.Logging)
                {
                    try
                    {
                        Ini.IniFile INI = new Ini.IniFile(Globals.PFIni);
                        DateTime d = DateTime.Now;
                        INI.IniWriteValue("LOG", Globals.contLog.ToString(), d.ToString("dd-MM-yyyy HH:mm:sss.ffff") + " - " + msg);
                       
                        Globals.contLog++;
                    }
                    catch { }
                }                
            }
            catch
            {

            }
        }

        public static void AddToListVM(ref Dictionary<string, Globals.ElementVM> elements, string ID, string Name, ulong RAM, bool VSS, List<Globals.DiskInfo> VHD, ushort Stato, string PathConfig, string Version, int number_snapshot)
        {
            try
            {
                Globals.ElementVM E = new Globals.ElementVM();
                E.Name = Name;
                E.RAM = RAM;
                E.VSS = VSS;
                E.VHD = VHD;
                E.Stato = Stato;
                E.PathConfig = PathConfig;
                E.VMVersion = Version;
                E.Number_Snapshot = number_snapshot;
                // Dictionary.Add throws on an existing ID; the catch logs it, so the first VM with
                // that identifier is kept.
                elements.Add(ID, E);
            }
            catch(Exception e)
            {
                ScriviLog("Errore AddToListVM: " + e.Message);
            }
        }
        

        /// <summary>
        /// Writes Count and one key per VM under VirtualMachines, plus a section WM1 to WMn for
        /// each VM, numbered in dictionary enumeration order.
        /// </summary>
        public static void StampaListVM(Dictionary<string, Globals.ElementVM> lista) 
        {
            Ini.IniFile INI = new Ini.IniFile(Globals.PFIni);
            int n=1;

            INI.IniWriteValue("VirtualMachines", "Count", lista.Count.ToString());
            
            foreach (var pair in lista)
            {
                // Recupera VHD
                Globals.ElementVM vm = pair.Value;

                
                INI.IniWriteValue("VirtualMachines", "WM" + n.ToString(), vm.Name);


                // Scrive file - Header         
                INI.IniWriteValue("WM" + n.ToString(), "GUID", pair.Key.ToString());
                INI.IniWriteValue("WM" + n.ToString(), "Version", vm.VMVersion);
                INI.IniWriteValue("WM" + n.ToString(), "Name", vm.Name);
                INI.IniWriteValue("WM" + n.ToString(), "RAM", vm.RAM.ToString());
                INI.IniWriteValue("WM" + n.ToString(), "IS", vm.VSS.ToString());

                // IsOn is "True" only for state 2.
                if (vm.Stato == (ushort)2)
                    INI.IniWriteValue("WM" + n.ToString(), "IsOn", "True");
                else
                    INI.IniWriteValue("WM" + n.ToString(), "IsOn", "False");
                
                INI.IniWriteValue("WM" + n.ToString(), "State", vm.Stato.ToString());
                INI.IniWriteValue("WM" + n.ToString(), "FileConfig", vm.PathConfig);

                INI.IniWriteValue("WM" + n.ToString(), "Snapshots", vm.Number_Snapshot.ToString());

                string disknames = "";
                string disksizes = "";
                // Names and sizes are joined in the same order, each followed by "|": two disks
                // give "a.vhdx|b.vhdx|" and "100|200|".
                foreach (Globals.DiskInfo dsk in vm.VHD)
                {
                    disknames = disknames + dsk.Path + "|";
                    disksizes = disksizes + dsk.Size.ToString() + "|";
                }

                INI.IniWriteValue("WM" + n.ToString(), "DiskNames", disknames);
                INI.IniWriteValue("WM" + n.ToString(), "DiskSizes", disksizes);
                n ++;
            }
        }
    }
    
}
