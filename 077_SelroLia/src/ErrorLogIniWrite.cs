/*
 * Records a PowerShell failure handed over by the import script's catch block: it marks the run as
 * failed in varglobal and logs the details of each error.
 */
namespace SelroLia
{
    using System;
    using System.Text.RegularExpressions;

    public static class ErrorLogIniWrite
    {
        public static void WriteError(int ErrNum, string[] Category, string[] Activity, string[] Reason, string[] TargetName, string[] TargetType, string[] InvocInfo, string[] ExecptionMess)
        {
            varglobal.IfErr = true;
            varglobal.Risultato = "PWFAIL";
            varglobal.Sflag = false;
            varglobal.Pflag = false;
            // Only the first exception message is kept, with each line break turned into a space;
            // ExecptionMess must hold at least one entry and every array at least ErrNum entries.
            varglobal.Error = Regex.Replace(ExecptionMess[0], @"\r\n?|\n", " ");

            for (int i = 0; i < ErrNum; i++) { 
            
                Utility.log("ERROR_"+i+"_FOUND AT: "+Regex.Replace(InvocInfo[i], @"\r\n?|\n", " "));
                Utility.log("CATEGORY: " + Category[i]); Utility.log("ACTIVITY: " + Activity[i]); Utility.log("REASON: " + Reason[i]);
                Utility.log("TARGET_NAME: " + TargetName[i]); Utility.log("TARGET_TYPE: " + TargetType[i]);
                Utility.log("EXCEPTION_MESSAGE: " + Regex.Replace(ExecptionMess[i], @"\r\n?|\n", " "));
            }
        }
    }
}
