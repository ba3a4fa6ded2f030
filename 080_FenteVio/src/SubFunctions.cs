using System;
using System.Management;

namespace FenteVio
{
    class SubFunctions
    {
        /// <summary>
        /// Turns the backup's checkpoint into a reference point and records its id, with the time
        /// and the backup type, in the copy's section of the tracking file. The checkpoint object
        /// is gone afterwards, so snap is cleared.
        /// </summary>
        internal static bool ConvertToRefPoint(ManagementObject snapshotService, ref ManagementObject snap, IniFile trackingIni, int copyNumber, string backupType)
        {
            varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "CONVERT");
            ManagementObject refPoint = RCTHyperV.VmSnapshot.ConvertToReferencePoint(snapshotService, snap);
            if (refPoint == null)
            {
                varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "CONVERT_ERR");
                return false;
            }
            string refPointId = (string)refPoint["InstanceId"];
            Utility.log("Reference point created: " + refPointId);
            trackingIni.IniWriteValue(copyNumber.ToString(), "RefPointId", refPointId);
            trackingIni.IniWriteValue(copyNumber.ToString(), "DateTime", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
            trackingIni.IniWriteValue(copyNumber.ToString(), "BackupType", backupType);
            varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "CONVERT_OK");
            snap = null;
            return true;
        }

        /// <summary>Removes the backup's checkpoint from the machine.</summary>
        internal static bool DeleteSnapshot(ManagementObject snapshotService, ref ManagementObject snap, string vmId)
        {
            if (snap == null)
                return true;
            Utility.log("Deleting snapshot of the virtual machine " + vmId);
            if (!RCTHyperV.VmSnapshot.DeleteSnapshot(snapshotService, snap))
            {
                Utility.log("Error in deleting snapshot of the virtual machine " + vmId);
                return false;
            }
            snap = null;
            return true;
        }

        /// <summary>
        /// The change tracking id that a reference point holds for the disk: the disk's
        /// VirtualDiskId picks the entry at the same index; null when the disk is not there.
        /// </summary>
        internal static string GetMatchingRctId(string[] diskIdentifiers, string[] rctIdentifiers, string vhdFile, ManagementScope scope)
        {
            RCTHyperV.VirtualHardDiskSettingData settings = RCTHyperV.VmImage.GetVirtualHardDiskSettingData(GenericWmi.GetImageManagementService(scope), vhdFile);
            if (settings == null || diskIdentifiers == null || rctIdentifiers == null)
                return null;
            for (int i = 0; i < diskIdentifiers.Length && i < rctIdentifiers.Length; i++)
            {
                if (string.Equals(diskIdentifiers[i], settings.VirtualDiskId, StringComparison.OrdinalIgnoreCase))
                    return rctIdentifiers[i];
            }
            return null;
        }
    }
}
