/*
 * Reads a virtual machine's backup settings from the BACKUP section of an INI file into static
 * properties. Because the properties are static, every instance shares them, and each new instance
 * overwrites what an earlier one loaded.
 */
using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using IxlebexVDL.Vhdx;
using IxlebexVDL.Vhd;
using IxlebexVDL.Streams;
using DiscUtils;

namespace FenteVio.RCT
{
    public class RctBackupSettings
    {
        public RctBackupSettings(IniFile IBHVIniFilePath)
        {
            VmId = IBHVIniFilePath.IniReadValue("BACKUP", "VmId");
            VmName = IBHVIniFilePath.IniReadValue("BACKUP", "VmName");

            int vTemp = 0;
            // A missing or non-numeric value leaves NumOfCopies at 0, because TryParse outputs 0
            // when it fails; LastCopy is read the same way.
            int.TryParse(IBHVIniFilePath.IniReadValue("BACKUP", "NumOfCopies"), out vTemp);
            NumOfCopies = vTemp;
            vTemp = 0;

            int.TryParse(IBHVIniFilePath.IniReadValue("BACKUP", "LastCopy"), out vTemp);
            LastCopy = vTemp;

            // BackupType and FirstExecution are stored as raw strings, with no parsing or
            // validation.
            BackupType = IBHVIniFilePath.IniReadValue("BACKUP", "BackupType");

            FirstExecution = IBHVIniFilePath.IniReadValue("BACKUP", "FirstExecution");
        }
        public static string VmId { get; set; }

        public static string VmName { get; set; }


        public static Int32 NumOfCopies { get; set; }

        public static Int32 LastCopy { get; set; }




        public static string BackupType { get; set; }

        public static string FirstExecution { get; set; }
    }
}
