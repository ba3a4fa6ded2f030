using System;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32;


namespace ObtaTix
{
    public static class IniWriteVMInfo
    {
        //SCRITTURA DESCRIZIONE VM E WORKER ALL'INTERNO DELL'INI
        public static void WriteInfo(string[] VMname, string[] VMguid, string[] VMsnapfolder, string[] VMstate, string[] assignedRAM, string[] currentHD)
        {

            // Writes dimensione sections, VM[0] up to VM[dimensione-1]. Each one takes element i
            // of the arrays.
            for (int i = 0; i < varglobal.dimensione; i++)
            {


                varglobal.ini.IniWriteValue("VM[" + i + "]", "Name", VMname[i]);
                varglobal.ini.IniWriteValue("VM[" + i + "]", "Guid", VMguid[i]);
                varglobal.ini.IniWriteValue("VM[" + i + "]", "State", VMstate[i]);
                varglobal.ini.IniWriteValue("VM[" + i + "]", "MemoryAssigned", assignedRAM[i]);
                varglobal.ini.IniWriteValue("VM[" + i + "]", "", assignedRAM[i]);
                // When currentHD has no entry for this VM, assignedRAM[i] is written instead.
                varglobal.ini.IniWriteValue("VM[" + i + "]", "CurrentHD", (currentHD != null && currentHD.Length > i) ? currentHD[i] : assignedRAM[i]);
                varglobal.ini.IniWriteValue("VM[" + i + "]", "SnapshotFolder", VMsnapfolder[i] + @"\Snapshots");
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));

            }



        }
    }
}
