using System;
using System.IO;
using System.Management.Automation.Runspaces;
using System.Reflection;

namespace FenriRo
{
    /// <summary>
    /// Shared run state kept entirely in static members.
    /// </summary>
    public class varglobal
    {
        public static bool WrongSessParam { get; set; } //flag che segnala se e' stato inserito un parametro errato per la session_id
        public static bool refreshcatch { get; set; } //azzerato ogni qual volta viene chiamata nuovamente Import-ExchangeServer
        public static bool flagfail { get; set; } //bool che indica che si è verificato un errore nell esportazione (multiple support)
        public static bool IsExchange2010 { get; set; }
        public static bool IsPipelineRunning { get; set; }
        public static string currExport_status { get; set; }
        public static int totalProgress { get; set; }
        public static int DefaultBadItemsLimit = 50;
        public static DateTime start_app;
        public static DateTime last_refresh;
        public static TimeSpan refreshInterval = TimeSpan.FromMinutes(10);
        public static WSManConnectionInfo connectionInfo;
        public static Runspace remoteRunspace;

        public static string program_version;

        public static string Risultato;
        public static string ErrorID;
        public static string Error;
        public static string[] flagged; //array di container utilizzato per conoscere e soddisfare i casi di errore nell'iniziare l'esportazione
        public static string[] failerror; //array container con indicazione errori del comando Export-Mailbox
        public static bool abortcalled; //indica se è stato invocato l'abort completo dello stop dell'esportazione
        public static string status;
        public static string default_log_filename = "log.txt";
        public static string default_status_filename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\status.ini";

        /// <summary>
        /// Commands accepted on the command line, all in uppercase.
        /// </summary>
        public static string[] accepted_command = { "LIST", "BACKUP", "SINGLERESTORE", "MULTIRESTORE" };
        public static IniFile ini;
    }
}
