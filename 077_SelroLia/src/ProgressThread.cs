/*
 * Keeps copying the import percentage to the INI Progress key while Pflag, statusflag and FLAG all
 * hold, then writes it once more only if it has reached 100.
 */
namespace SelroLia
{
    using System;

    public class ProgressThread
    {
        public static void ThreadProc()
        {
            while (varglobal.Pflag && varglobal.statusflag && varglobal.FLAG)
            {
                varglobal.ini.IniWriteValue("STATUS", "Progress", varglobal.multibar.ToString()); 
            }
            if (varglobal.multibar == 100)
            {
                varglobal.ini.IniWriteValue("STATUS", "Progress", varglobal.multibar.ToString());
            }

       }
    }
}
