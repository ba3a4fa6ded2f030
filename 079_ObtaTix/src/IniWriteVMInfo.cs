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

            // Writes dimensione sections, VM[0] up to VM[dimensione-1]. Each one takes element 0
            // of the arrays.
            for (int i = 0; i < varglobal.dimensione; i++)
            {


                varglobal.ini.IniWriteValue("VM[" + i + "]", "Name", VMname[0]);
                varglobal.ini.IniWriteValue("VM[" + i + "]", "Guid", VMguid[0]);
                varglobal.ini.IniWriteValue("VM[" + i + "]", "State", VMstate[0]);
                varglobal.ini.IniWriteValue("VM[" + i + "]", "MemoryAssigned", assignedRAM[0]);
                varglobal.ini.IniWriteValue("VM[" + i + "]", "", assignedRAM[0]);
                // When currentHD is null or empty, assignedRAM[0] is written instead.
                varglobal.ini.IniWriteValue("VM[" + i + "]", "CurrentHD", (currentHD != null && currentHD.Length > 0) ? currentHD[0] : assignedRAM[0]);
                varglobal.ini.IniWriteValue("VM[" + i + "]", "SnapshotFolder", VMsnapfolder[0] + @"\Snapshots");
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));

            }



        }
    }
}
