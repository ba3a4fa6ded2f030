namespace ValviTia
{
    public partial class MainMethods
    {
        /// <summary>
        /// Called by the copy timers: an abort asked for through the status file (STATUS,
        /// Abort=1) sets varglobal.mustAbort.
        /// </summary>
        private static void CheckForAbort()
        {
            if (Utility.varglobal.ini != null && Utility.varglobal.ini.IniReadValue("STATUS", "Abort", "0") == "1" && !Utility.varglobal.mustAbort)
            {
                Utility.varglobal.mustAbort = true;
                Utilities.log("Abort requested through the status file.");
            }
        }
    }
}
