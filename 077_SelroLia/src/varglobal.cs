using System.Reflection;
using System.IO;

namespace SelroLia
{
    /// <summary>
    /// Shared run state kept entirely in static members; the private constructor means no instance
    /// is created from outside.
    /// </summary>
    public class varglobal
    {

        /// <summary>
        /// These assignments run only if an instance is built inside this class; static members
        /// otherwise start at their type defaults.
        /// </summary>
        private varglobal() {

            Valore = 0;
            barraimport = 0;
            dimensione = 0;
            dateflag = false;
        }
      


      
        public static bool WrongSessParam { get; set; } //flag che segnala se e' stato inserito un parametro errato per la session_id
        public static bool Sflag { get; set; } //segnala se l'opzione status update è stata attivata
        public static bool Pflag { get; set; } //segnala se l'opzione progess bar è stata attivata
        public static bool SflagText { get; set; } //segnala che è attivo lo status update su finestra di testo
        public static bool FLAG { get; set; } //flag finalize check function bool
        public static bool check { get; set; } //flag finalize check function for multiple support
        public static bool refreshcatch { get; set; } //azzerato ogni qual volta viene chiamata nuovamente Import-ExchangeServer
        public static bool ImpExpRight { get; set; } //flag che rappresenta presenza dei ruoli necessari alle operazioni di Import
        public static bool ServerInfoRight { get; set; } //flag che rappresenta presenza dei ruoli necessari a ottenere le info di versione server
        public static bool GetMailStatsRight { get; set; } //flag che rappresenta presenza dei ruoli necessari a ottenere le statistiche sulle caselle

        public static string LogMessage { get; set; }
        public static bool IfErr { get; set; } //segnala se si verifica errore durante una chiamata di FindExport(se è true risponde con messaggio d'errore)
        public static int Valore { get; set; } //valore della progress bar
        /// <summary>
        /// Counts fully imported PST files, added on top of Valore for the import progress bar with
        /// multiple files.
        /// </summary>
        public static int barraimport { get; set; } //valore aggiuntivo [progress bar Import] indica quanti pst sono stati totalmente importati (multiple support)
        /// <summary>
        /// Percentage share out of 100 that the PST currently being exported represents, for the
        /// multi-export progress bar.
        /// </summary>
        public static int dimensione { get; set; } //valore aggiuntivo [progress bar Export] indica quanti percento, su 100, rappresenta l'attuale PST che si sta esportando (multiple support)
        /// <summary>
        /// Expected size of indexarray.
        /// </summary>
        public static int IndexDim { get; set; } //grandezza della variabile indexarray che contiene gl index
        public static int multibar { get; set; } //indice attuale dei percorsi PST selezionati per l'esportazione (multiple support)
        public static bool flagfail { get; set; } //bool che indica che si è verificato un errore nell esportazione o del controllo di uno dei PST scelti per l'esportazione (multiple support)
        public static bool OldVersionExchange { get; set; }

        public static string maildatabase { get; set; }//database della mailbox attualmente processata / in uso
        public static string ItSize { get; set; } //grandezza della mailbox attualmente processata / in uso
        public static string DelItSize { get; set; } //grandezza del deleted item della mailbox attualmente processata / in uso
        public static string ItCount { get; set; } //numero di item della mailbox attualmente processata
        public static string DelItCount { get; set; } //numero di item deleted della mailbox attualmente processata
        public static string DbLogfolderPath { get; set; } //container del Logs Path
        public static string EdbFilePath { get; set; } //container dell'Edb File Path
        public static int dbnum { get; set; } //container del numero di database presenti sul server exchange
        public static string guidstring { get; set; }

        /// <summary>
        /// Stays true once at least one mailbox has been processed.
        /// </summary>
        public static bool statusflag {get; set;} //tiene traccia se almeno una mailbox è stata processata
        
        public static string[] importstatusmulti { get; set; } //array di container dei result di Import in caso di importazione di file multipli
        public static string[] importnamemulti { get; set; } //array di container del nome del file PST importato
        public static string[] toimport { get; set; }  //contiene un container temporaneo delle mailbox presenti sul server prima di effettuare l'import

        public static string[] importedPSTsize { get; set; } //array che indica la grandezza del pst che si è importato (in caso di multiimport)

        public static string importstatus { get; set; } //container del valore di return del cmdlt Get-MailboxImportRequest
        public static string sessionstate { get; set; } //aggiornato come sopra
        public static string sessionavail { get; set; } //aggiornato come sopra.
       
        /// <summary>
        /// Set only the first time the date is read through Get-MailboxImportRequest; when that
        /// fails another method supplies the date.
        /// </summary>
        public static bool dateflag { get; set; } //settato giusto quando si recupera tramite il cmdlt Get-MailboxImportRequest la data, per la prima volta; in caso di errore si utilizza un altro metodo

        public static bool folderflag { get; set; }

        public static string statesess { get; set; }
        public static string sessavail { get; set; }

        public static string EXname { get; set; }
        public static string EXsite { get; set; }
        public static string EXserverRole { get; set; }
        public static string EXedition { get; set; }
        public static string EXversion { get; set; }
        public static bool singlethread { get; set; }


        public static string program_version;

        public static string Risultato;
        public static string ErrorID;
        public static string Error;
        public static string[] stringarray; //array di container di stringhe
        public static int[] indexarray; //array dei folder indexes
        public static string[] toexport; //array container utilizzato per il multiexport
        public static int[] percarray; //percentuale di ogni singolo file da esportare (multiexport)
        public static string[] exported; //array di indicazione se un file è stato esportato o meno (multiexport)
        public static string[] flagged; //array di container utilizzato per conoscere e soddisfare i casi di errore nell'iniziare l'esportazione
        public static string[] failerror; //array container con indicazione errori del comando Export-Mailbox
        public static bool abortcalled; //indica se è stato invocato l'abort completo dello stop dell'esportazione
        public static string[] exportstatusarray; //utilizzato per il multistatus update
        public static string[] exportstatus; //container del valore di return del cmdlt Get-MailboxExportRequest
        public static string[] exportname; //container del nome del file di Export
        public static string[] exportsize; //container del dimensione del file PST importato
        public static string[] foldersarray;
        public static string status;
        /// <summary>
        /// Relative name, so the log lands in the current working directory, not beside the
        /// executable.
        /// </summary>
        public static string default_log_filename = "log.txt";
        /// <summary>
        /// Built once from the running assembly's folder, so the status file always sits next to
        /// the executable whatever the working directory.
        /// </summary>
        public static string default_status_filename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\status.ini";
        

      
        /// <summary>
        /// Commands accepted on the command line, all in uppercase.
        /// </summary>
        public static string[] accepted_command = { "LIST", "BACKUP", "SINGLERESTORE", "MULTIRESTORE" };
        public static IniFile ini;

     


    }
}
