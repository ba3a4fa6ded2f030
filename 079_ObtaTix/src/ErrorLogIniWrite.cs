/*
 * Takes the error details collected by the catch block of the copy-test script, marks the run as
 * failed in varglobal (IfErr set, Risultato "E", Sflag and Pflag cleared) and logs each error as
 * seven lines.
 */
using System;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management.Automation;
using System.Text.RegularExpressions;



namespace ObtaTix
{
    public static class ErrorLogIniWrite
    {
        public static void WriteError(int ErrNum, string[] Category, string[] Activity, string[] Reason, string[] TargetName, string[] TargetType, string[] InvocInfo, string[] ExecptionMess)
        {
            varglobal.ErrorCounter = ErrNum;
            varglobal.IfErr = true;
            varglobal.Risultato = "E";
            varglobal.Sflag = false;
            varglobal.Pflag = false;
            // Only the first exception message, flattened to one line, goes into varglobal.Error;
            // every array needs at least ErrNum entries.
            varglobal.Error = Regex.Replace(ExecptionMess[0], @"\r\n?|\n", " ");  
            for (int i = 0; i < ErrNum; i++)
            {
                Utility.log("ERROR_" + i + "_FOUND AT: " + Regex.Replace(InvocInfo[i], @"\r\n?|\n", " "));
                Utility.log("CATEGORY: " + Category[i]);
                Utility.log("ACTIVITY: " + Activity[i]);
                Utility.log("REASON: " + Reason[i]);
                Utility.log("TARGET_NAME: " + TargetName[i]);
                Utility.log("TARGET_TYPE: " + TargetType[i]);
                Utility.log("EXCEPTION_MESSAGE: " + Regex.Replace(ExecptionMess[i], @"\r\n?|\n", " "));

            }

        }
    }
}
