/*
 * Logs the remote session state shared through varglobal until the session is Opened and
 * Available, or until other code clears Sflag.
 */
namespace SelroLia
{
    public class SessionStateThread
    {
        public static void ThreadProc()
        {
            while (varglobal.Sflag )
            {
                // Clearing Sflag here ends the loop after one last log of the open state.
                if (varglobal.statesess == "Opened" && varglobal.sessavail == "Available")
                {
                    Utility.log("STATO SESSIONE: " + varglobal.statesess);
                    Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail);
                    varglobal.Sflag = false;
                }
                // The state is logged whenever check is set, and check is then cleared;
                // ImportMulti sets check before the script starts.
                if (varglobal.check) { Utility.log("STATO SESSIONE: " + varglobal.statesess); Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail); varglobal.check = false; }
                string prevsess = varglobal.statesess; string prevavail = varglobal.sessavail;
                if (varglobal.statesess != prevsess || varglobal.sessavail != prevavail)  { Utility.log("STATO SESSIONE: " + prevsess); Utility.log("DISPONIBILITA' SESSIONE: " + prevavail); }
            }
        }
    }
}
