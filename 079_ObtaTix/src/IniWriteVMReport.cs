/*
 * Writes the report for one VM into the ini section REPORT_<index> (REPORT_2 for index 2), stamps
 * STATUS/LastWrite, and stores the incompatibility message IDs in varglobal.incompID.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32;


namespace ObtaTix
{
    public static class IniWriteVMReport
    {

        public static void WriteMethod(int index, string vmname, string guid, string vmdest, string vmpath, string snappath, string vhdoptdest, string vhdsource, string checkpointpath, string[] Incomp, string[] IncompMessID, string err)
        {
            // Key order differs from parameter order: vhdsource goes to VM_VHDSOURCEPATH, and
            // vhdoptdest, which comes first in the parameters, goes to VM_VHDDESTINATIONPATH.
            varglobal.ini.IniWriteValue("REPORT_" + index.ToString(), "VM_NAME", vmname);
            varglobal.ini.IniWriteValue("REPORT_" + index.ToString(), "VM_GUID", guid);
            varglobal.ini.IniWriteValue("REPORT_" + index.ToString(), "VM_DESTINATION", vmdest);
            varglobal.ini.IniWriteValue("REPORT_" + index.ToString(), "VM_SOURCEPATH", vmpath);
            varglobal.ini.IniWriteValue("REPORT_" + index.ToString(), "VM_SNAPSHOTPATH", snappath);
            varglobal.ini.IniWriteValue("REPORT_" + index.ToString(), "VM_VHDSOURCEPATH", vhdsource);
            varglobal.ini.IniWriteValue("REPORT_" + index.ToString(), "VM_VHDDESTINATIONPATH", vhdoptdest);
            varglobal.ini.IniWriteValue("REPORT_" + index.ToString(), "VM_CHECKPOINTPATH", checkpointpath);
            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));

            // Each entry i becomes key INCOMPATIBILITY_i and IncompMessID[i] is copied, so
            // IncompMessID must be at least as long as Incomp; when Incomp is null, incompNum and
            // incompID keep their previous values.
            if (Incomp != null)
            {
                varglobal.incompNum = Incomp.Count();
                varglobal.incompID = new string[varglobal.incompNum];
                for (int i = 0; i < Incomp.Count(); i++)
                {
                    varglobal.ini.IniWriteValue("REPORT_" + index.ToString(), "INCOMPATIBILITY_" + i.ToString(), Incomp[i]);
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));
                    varglobal.incompID[i] = IncompMessID[i];

                }
            }

            // TEST_ERROR is written only while varglobal.ErrTestFlag is set; otherwise err is not
            // used.
            if (varglobal.ErrTestFlag == true)
            {
                varglobal.ini.IniWriteValue("REPORT_" + index.ToString(), "TEST_ERROR", err);

            }
            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));



        }


    }
}
