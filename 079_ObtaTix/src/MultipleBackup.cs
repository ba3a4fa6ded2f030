using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;

namespace ObtaTix
{
    /// <summary>
    /// BACKUP: a client-accessible shadow copy of each volume on the host, shared under the
    /// shadow copy's id (VSSIDarray, VSSPathName the share's path), which VSSDEL removes again.
    /// Without the shared copy (IpSharedCopy NO)
    /// the machines' disks and snapshots are also copied from the shadow copies into Folder\name.
    /// </summary>
    class MultipleBackup
    {
        public static void BackupMulti(string folder, string user, string pass, string server, string domain, string vmachines, string vmhds, string vmsnapshots,
            string netUser, string netPass, string tempFolder, string ipSharedCopy, string listIniPath, string volumes)
        {
            varglobal.status = "C";
            varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
            varglobal.VOL_LIST = volumes.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            var ids = new List<string>();
            var paths = new List<string>();
            try
            {
                ConnectionOptions options = string.IsNullOrEmpty(user) ? new ConnectionOptions() : new ConnectionOptions { Username = user, Password = pass, Authority = "ntlmdomain:" };
                ManagementScope scope = new ManagementScope(string.Format(@"\\{0}\root\CIMV2", server), options);
                ManagementClass shadowCopy = new ManagementClass(scope, new ManagementPath("Win32_ShadowCopy"), null);
                ManagementClass share = new ManagementClass(scope, new ManagementPath("Win32_Share"), null);
                foreach (string volume in varglobal.VOL_LIST)
                {
                    Utility.log("Shadow copy of volume " + volume);
                    ManagementBaseObject inParams = shadowCopy.GetMethodParameters("Create");
                    inParams["Volume"] = volume;
                    inParams["Context"] = "ClientAccessible";
                    ManagementBaseObject outParams = shadowCopy.InvokeMethod("Create", inParams, null);
                    if ((uint)outParams["ReturnValue"] != 0)
                        throw new Exception("Shadow copy of volume " + volume + " failed -> cod " + outParams["ReturnValue"]);
                    string id = (string)outParams["ShadowID"];
                    string device = "";
                    foreach (ManagementObject copy in new ManagementObjectSearcher(scope, new ObjectQuery("SELECT * FROM Win32_ShadowCopy WHERE ID='" + id + "'")).Get())
                        device = (string)copy["DeviceObject"];
                    ManagementBaseObject shareParams = share.GetMethodParameters("Create");
                    shareParams["Path"] = device + "\\";
                    shareParams["Name"] = id;
                    shareParams["Type"] = 0u;
                    if ((uint)share.InvokeMethod("Create", shareParams, null)["ReturnValue"] != 0)
                        throw new Exception("Share of shadow copy " + id + " failed");
                    ids.Add(id);
                    paths.Add("\\\\" + server + "\\" + id);
                    if (ipSharedCopy.ToUpper() == "NO")
                        CopyMachines(device, volume, folder, vmachines, vmhds, vmsnapshots);
                }
                varglobal.status = "F";
                varglobal.Risultato = "O";
            }
            catch (Exception ex)
            {
                Utility.log("Error in backup: " + ex.Message);
                varglobal.ErrorID = "EXCEXPT_ERR";
                varglobal.Error = ex.Message;
                varglobal.status = "F";
                varglobal.Risultato = "E";
            }
            varglobal.VSSIDarray = ids.ToArray();
            varglobal.VSSPathName = paths.ToArray();
        }

        // Files of the volume are read through its shadow copy; each machine's files go to folder\name.
        private static void CopyMachines(string device, string volume, string folder, string vmachines, string vmhds, string vmsnapshots)
        {
            string[] names = vmachines.Split('|');
            string[] disks = vmhds.Split('|');
            string[] snapshots = vmsnapshots.Split('|');
            for (int i = 0; i < names.Length; i++)
            {
                if (names[i] == "")
                    continue;
                string target = Path.Combine(folder, names[i]);
                Directory.CreateDirectory(target);
                foreach (string file in (i < disks.Length ? disks[i] : "").Split(',').Concat((i < snapshots.Length ? snapshots[i] : "").Split(',')))
                {
                    if (file == "" || !file.StartsWith(volume.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase))
                        continue;
                    string source = device + file.Substring(volume.TrimEnd('\\', '/').Length);
                    Utility.log("Copy " + source + " -> " + target);
                    File.Copy(source, Path.Combine(target, Path.GetFileName(file.Replace('\\', '/'))), true);
                }
            }
        }
    }
}
