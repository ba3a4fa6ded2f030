/*
 * Reads switches written as /name or -name followed by one separator character and a value from
 * the raw process command line, and gathers them into one shared CommandLineParameters object.
 * CheckParameters must run before any code reads CommandLine.Parameters. It looks up every known
 * switch through FindParameter and stores the results. It approves the run only when a command is
 * given and the source switch equals the hash of the server name and command. checkCMD separately
 * tests a command name against the accepted list in varglobal.
 */
namespace SelroLia
{
    using System;
    using System.IO;
    /// <summary>
    /// Holds every switch as raw text; a switch absent from the command line is stored as an empty
    /// string, never null, because FindParameter returns "" in that case.
    /// </summary>
    internal class CommandLineParameters
    {
        public string ServerName { get; set; }
        public string DomainName { get; set; }
        public string Source { get; set; }
        public string Command { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string Logging { get; set; }
        public string Port { get; set; }
        public string RestoreFolder { get; set; }
        public string Folder { get; set; }
        public string Accounts { get; set; }
        public string Logfilename { get; set; }
        public string Statusfilename { get; set; }
        public string Show { get; set; }
        public string SingleImportMailbox { get; set; }
        public string Pstname { get; set; }
        public string SingleThread { get; set; }
        }
    

    internal class CommandLine
    {
        /// <summary>
        /// Set only by CheckParameters, so it stays null until that call has run;
        /// IniWriteExportState reads Command from it.
        /// </summary>
        internal static CommandLineParameters Parameters;

        private static string FindParameter(string parameterName)
        {
            
            // Searching is case-insensitive because both the command line and the switch name are
            // lowered, but the value is cut from the original string, so its case is kept.
            string command = Environment.CommandLine.ToLower();
            string par1 = " /" + parameterName.ToLower();
            string par2 = " -" + parameterName.ToLower();

        
            if (command.Contains(par1) || command.Contains(par2))
            {
                // When a switch appears more than once, the last slash form wins; the dash form is
                // searched only when no slash form lies past position 0.
                int index = command.LastIndexOf(par1);
                if (index <= 0) { index = command.LastIndexOf(par2); }

                if (index > 0)
                {
                    // The value starts after the leading space, the slash or dash, the name and
                    // one separator character: for " /user:bob" found at index 10, start = 10 + 2
                    // + 4 + 1 = 17, the 'b'. A switch with nothing after it yields "".
                    int start = index + 2 + parameterName.Length + 1;
                    if (start >= command.Length) { return ""; }
                    int length = 0;
                    // A quoted value runs to the next quote and drops both quotes: with the
                    // opening quote at 17 and the closing one at 21, length = 21 - 17 - 1 = 3 and
                    // start moves to 18. A missing closing quote takes the rest of the line.
                    if (command[start] == '\"')
                    {
                        int endIndex = command.IndexOf('\"', start + 1);
                        if (endIndex <= 0)
                        {
                            endIndex = command.Length;
                        }
                        length = endIndex - start - 1;
                        start++;
                    }
                    else
                    {
                        // An unquoted value ends at the next space or, if there is none, at the
                        // end of the command line.
                        int endIndex = command.IndexOf(' ', start);
                        if (endIndex <= 0)
                        {
                            endIndex = command.Length;
                        }
                        length = endIndex - start;
                    }


                    return Environment.CommandLine.Substring(start, length);
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        internal static bool CheckParameters()
        {
            string servername = FindParameter("servername");
            string source = FindParameter("source");
            string command = FindParameter("command");
            string user = FindParameter("user");
            string password = FindParameter("password");
            string logging = FindParameter("logging");
            string port = FindParameter("port");
            string restorefolder = FindParameter("restorefolder");
            string folder = FindParameter("folder");
            string accounts = FindParameter("accounts");
            string logfilename = FindParameter("logfilename");
            string statusfilename = FindParameter("statusfilename");
            string show = FindParameter("show");
            string domainname = FindParameter("domainname");
            string importmailbox = FindParameter("singleimportmailbox");
            string pstname = FindParameter("pstname");
            string singlethread = FindParameter("singlethread");

            // The expected source value is the hash of the server name and command joined by a
            // dash, for example "srv-cmd"; Utility.HashMD5 decides its text form.
            var listaparametri = servername + "-" + command;
            var hash = Utility.HashMD5(listaparametri);
            string[] tempstring;   //string temporaneo in cui mettere il "contenuto" del file di testo
            tempstring = new string[] { hash };

            // Writes the computed hash as the only line of listhash.txt in the user's Personal
            // folder; this StreamWriter constructor replaces any earlier content.
            using (StreamWriter sw = new StreamWriter(Environment.GetFolderPath(Environment.
            SpecialFolder.Personal) + "\\listhash.txt"))
            {
                foreach (string line in tempstring)
                {
                    sw.WriteLine(line);
                }
            }
            // The string comparison is ordinal and case-sensitive, so the source switch must match
            // the hash text exactly.
            var sourcecheck = source == hash;
            // Parameters is filled even when the check fails, so callers can still read the parsed
            // values after a false result.
            Parameters = new CommandLineParameters() { ServerName = servername, Source = source, Command = command, User = user, Password = password, Logging = logging, Port = port, RestoreFolder = restorefolder, Folder = folder, Accounts = accounts, Logfilename = logfilename, Statusfilename = statusfilename, Show = show, DomainName = domainname, SingleImportMailbox = importmailbox, Pstname = pstname, SingleThread = singlethread}; Utility.log("PROGRAM VERSION : " + SelroLia.varglobal.program_version);
            if (sourcecheck && command != "") { return true; }
            return false;
        }

        /// <summary>
        /// Scans varglobal.accepted_command case-insensitively and stops at the first match; it
        /// returns false for an empty list or when nothing matches.
        /// </summary>
        internal static bool checkCMD(string command)
        {
            bool check = false;
            for (int i = 0; i < SelroLia.varglobal.accepted_command.Length; i++)
            {
                if (SelroLia.varglobal.accepted_command[i].ToUpper() == (command.ToUpper())) { check = true; break; }
            }
            return check;
        }
    }
}
