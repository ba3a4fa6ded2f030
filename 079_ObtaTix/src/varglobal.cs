/*
 * Keeps the program's shared mutable state as static members, so every part of the program reads
 * and writes one copy. Only the two lists, the two file names and accepted_command get initial
 * values. Every other array, IniFile and string member starts null, and numeric and bool members
 * start at zero and false until some caller assigns them.
 */
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace ObtaTix
{
    public class varglobal
    {
        /// <summary>
        /// Created empty when the type initializes, so callers can add to these without a null
        /// check, unlike the arrays below.
        /// </summary>
        public static List<string> VOL_LIST = new List<string>();
        public static List<string> VMachinesPath = new List<string>();
        public static string default_log_filename = "log.txt";
        /// <summary>
        /// Resolves to status.ini beside the executing assembly, whereas default_log_filename is a
        /// bare name that .NET would resolve against the current working directory if opened as is.
        /// </summary>
        public static string default_status_filename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\status.ini";
        /// <summary>
        /// None of these arrays is allocated here; each stays null until a caller assigns one, so
        /// indexing before that throws NullReferenceException.
        /// </summary>
        public static double[] percent;
        public static bool incompfound { get; set; }
        public static string[] incompID;
        public static string[] stringarray;
        public static int[] indexarray;
        public static string[] toexport;
        public static int[] percarray;
        public static string[] exported;
        public static string[] flagged;
        public static string[] failerror;
        public static bool abortcalled;
        public static string[] exportstatusarray;
        public static string[] exportstatus;
        public static string[] vmHARDDISKSper;
        public static string[] vmSNAPSHOTSper;
        public static string[] vmHARDDISKS;
        public static string[] vmSNAPSHOTS;
        public static List<string[]> listHDarray;
        public static List<string[]> listSNAParray;
        public static string[] VSSIDarray;
        public static string[] VSSPathName;
        public static string[] GUIDarray;
        public static string[] VssToDel;
        public static string[] VssPathToDel;
        public static string[] foldersarray;
        public static string status;
        public static string program_version;
        /// <summary>
        /// These have the same names as in Globals but are separate fields. Here they start null,
        /// whereas Globals sets Risultato to "Success" and the errors to empty strings, so code
        /// must use the matching class consistently.
        /// </summary>
        public static string Risultato;
        public static string ErrorID;
        public static string Error;
        /// <summary>
        /// Null until created elsewhere; no IniFile is constructed in this class.
        /// </summary>
        public static IniFile ini;
        public static IniFile FIni;
        public static IniFile listIni;
        /// <summary>
        /// Shares only LIST with Globals.accepted_command, which holds START, STOP, SAVE and LIST.
        /// A check against this array accepts BACKUP, RESTORE and VSSDEL, while one against the
        /// Globals array would not.
        /// </summary>
        public static string[] accepted_command = {
        "LIST",
        "BACKUP",
        "RESTORE",
        "VSSDEL"
    };
        /// <summary>
        /// These flags start false and the counters start at zero through default static
        /// initialization, not through the constructor below.
        /// </summary>
        public static bool WrongSessParam { get; set; }
        public static bool Sflag { get; set; }
        public static bool Pflag { get; set; }
        public static bool SflagText { get; set; }
        public static bool FLAG { get; set; }
        public static bool check { get; set; }
        public static bool refreshcatch { get; set; }
        public static bool completedFLAG { get; set; }
        public static string LogMessage { get; set; }
        public static bool IfErr { get; set; }
        public static int ErrorCounter { get; set; }
        public static int incompNum { get; set; }
        /// <summary>
        /// These start at zero until assigned, so an integer ratio using totalsize before then
        /// throws DivideByZeroException.
        /// </summary>
        public static float speedrate { get; set; }
        public static long totalsize { get; set; }
        public static long approxTime { get; set; }
        public static long elapsTime { get; set; }
        public static string filetotest { get; set; }
        public static string tempFolder { get; set; }
        public static string VMtoImport { get; set; }
        public static string VMCompareScript { get; set; }
        public static string copyIxlebex { get; set; }
        public static string VSSid { get; set; }
        public static string VSSidTYPE { get; set; }
        public static int Valore { get; set; }
        public static int barraimport { get; set; }

        public static int dimensione { get; set; }

        public static int IndexDim { get; set; }

        public static int multibar { get; set; }
        public static bool flagfail { get; set; }
        public static string maildatabase { get; set; }

        public static string ItSize { get; set; }
        public static string DelItSize { get; set; }
        public static string ItCount { get; set; }
        public static string DelItCount { get; set; }
        public static string DbLogfolderPath { get; set; }
        public static string EdbFilePath { get; set; }
        public static int dbnum { get; set; }
        public static string prova { get; set; }
        public static string prova2 { get; set; }
        public static string prova3 { get; set; }
        public static string destpath { get; set; }
        public static int counter { get; set; }
        public static string currInCopy { get; set; }
        public static int TestNum { get; set; }
        public static string CopyJobState { get; set; }
        public static int NofVssToDel { get; set; }
        public static bool statusflag { get; set; }
        public static bool ErrTestFlag { get; set; }
        public static string VmachPath { get; set; }
        public static string ImportName { get; set; }
        public static string ImportPath { get; set; }
        public static string[] importstatusmulti { get; set; }
        public static string[] importnamemulti { get; set; }
        public static string[] toimport { get; set; }
        public static string[] importedPSTsize { get; set; }
        public static string importstatus { get; set; }
        public static string sessionstate { get; set; }
        public static string sessionavail { get; set; }
        public static bool dateflag { get; set; }
        public static bool folderflag { get; set; }
        public static string statesess{ get; set; }
        public static string sessavail{ get; set; }
        public static string EXname{ get; set; }
        public static string EXsite{ get; set; }
        public static string EXserverRole{ get; set; }
        public static string EXedition{ get; set; }
        public static string EXversion{ get; set; }

        /// <summary>
        /// Being private, this can be called only from inside varglobal. Because the members are
        /// static, running it would reset these shared values for every user of the class, not just
        /// for a new instance.
        /// </summary>
        private varglobal()
        {
            Valore = 0;
            barraimport = 0;
            dimensione = 0;
            dateflag = false;
            ErrorCounter = 0;
        }
    }
}
