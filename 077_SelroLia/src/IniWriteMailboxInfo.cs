/*
 * Stores per-database mailbox statistics in varglobal as pipe-separated strings, one entry per
 * database in the order given: {"DB1","DB2"} becomes "DB1|DB2".
 */
namespace SelroLia
{
    using System.Linq;
    using System;
    using System.Management.Automation.Runspaces;
    using System.Management.Automation;
	
	public class IniWriteMailboxInfo
    {
        public static void WriteInfo(string[] db, string[] totitsize, string[] totitdelsize, 
                                     string[] itcount, string[] itdelcount, 
                                     string[] logfoldpath, string[] edbpath, string[] guidlist)
        {
            // guidlist may be null, and then guidstring keeps its earlier value; the other arrays
            // are joined without a null check.
            if (guidlist != null) { 
            varglobal.guidstring = String.Join("|", guidlist);
            }
            varglobal.maildatabase = String.Join("|", db );
            varglobal.ItSize = String.Join("|", totitsize);
            varglobal.DelItSize = String.Join("|", totitdelsize);
            varglobal.ItCount = String.Join("|", itcount);
            varglobal.DelItCount = String.Join("|", itdelcount);
            varglobal.DbLogfolderPath = String.Join("|", logfoldpath);
            varglobal.EdbFilePath = String.Join("|", edbpath);
        }
    }
}
