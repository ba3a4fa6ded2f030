/*
 * Reads the command-line switches into CommandLine.Parameters and accepts them only when the
 * source switch matches a hash of user, password and host and a command is given. checkCMD checks
 * a command against varglobal.accepted_command. PSErrorAdd supplies the error-stream handler that
 * CopySpeedTest.speedtest attaches to its PowerShell instance. Parameters stays null until
 * CheckParameters has run.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Security.Principal;
using System.Windows.Forms;
using System.Management;

namespace ObtaTix
{
    internal class PSErrorAdd
    {

        /// <summary>
        /// Runs for each record added to the error stream it is attached to; it ignores the record
        /// and only marks the run failed. speedtest's failure branches later set Risultato to "E",
        /// replacing this value.
        /// </summary>
        internal static void Error_DataAdded(object sender, DataAddedEventArgs e) //EVENTO PER INDIVIDUARE GLI ERRORI NELLA TEST AGENT
        {
            varglobal.Pflag = false;
            varglobal.Sflag = false;
            varglobal.Risultato = "PowerShellCodeFAIL";

        }
    }




    /// <summary>
    /// Each property holds the raw text of one switch as found by CommandLine.FindParameter, or ""
    /// when the switch is absent.
    /// </summary>
    internal class CommandLineParameters
    {
        public string DomainName { get; set; }
        public string Source { get; set; }
        public string Command { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string Logging { get; set; }
        public string Port { get; set; }
        public string RestoreFolder { get; set; }
        public string Folder { get; set; }
        public string VMachines { get; set; }
        public string Logfilename { get; set; }
        public string Statusfilename { get; set; }
        public string Show { get; set; }
        public string VMHDs { get; set; }
        public string VMSnapshots { get; set; }
        public string Host { get; set; }
        public string Outputfile { get; set; }
        public string NETusername { get; set; }
        public string NETpassword { get; set; }
        public string VHDdestination { get; set; }
        public string NewIdFlag { get; set; }
        public string TempFolder { get; set; }
        public string IpSharedCopy { get; set; }
        public string ListIniPath { get; set; }
        public string Volumes { get; set; }
        public string VSSguids { get; set; }
        public string VSSpaths { get; set; }

    }

    internal class CommandLine
    {
        /// <summary>
        /// Assigned in CheckParameters whether or not the check passes.
        /// </summary>
        internal static CommandLineParameters Parameters;
        /// <summary>
        /// Searches a lowercased copy of the whole command line for " /name" or " -name",
        /// preferring the last slash form, and takes the value from the original line so its case
        /// is kept. A quoted value may contain spaces; any other value ends at the next space or at
        /// the end of the line.
        /// </summary>
        private static string FindParameter(string parameterName)
        {
            String s = Environment.CommandLine.ToLower();
            String parameterMask = " /" + parameterName.ToLower();
            String parameterMask2 = " -" + parameterName.ToLower();
            if (s.Contains(parameterMask) || s.Contains(parameterMask2))
            {
                int index = s.LastIndexOf(parameterMask);

                if (index <= 0)
                {
                    index = s.LastIndexOf(parameterMask2);
                }

                if (index > 0)
                {
                    // Skips the space, the / or -, the name and one separator character: for "
                    // /user:Admin" the value starts at A and is returned as Admin.
                    int start = index + 2 + parameterName.Length + 1;
                    int charsCount = 0;
                    if (start >= s.Length) return "";
                    // Quoted form: /folder "C:\My Dir" yields C:\My Dir without quotes; with no
                    // closing quote the rest of the line is returned.
                    if (s[start] == '"')
                    {
                        int end = s.IndexOf('"', start + 1);
                        if (end <= 0) end = s.Length;
                        charsCount = end - start - 1;
                        start++;
                    }
                    else
                    {
                        int end = s.IndexOf(' ', start);
                        if (end <= 0) end = s.Length;
                        charsCount = end - start;
                    }
                    return Environment.CommandLine.Substring(start, charsCount);
                }
                else return "";
            }

            return "";

        }



        internal static bool CheckParameters()
        {

            String source = FindParameter("source");
            String command = FindParameter("command");
            String user = FindParameter("user");
            String password = FindParameter("password");
            String logging = FindParameter("logging");
            String port = FindParameter("port");
            String restorefolder = FindParameter("restorefolder");
            String folder = FindParameter("folder");
            String vmachines = FindParameter("vmachines");
            String logfilename = FindParameter("logfilename");
            String statusfilename = FindParameter("statusfilename");
            String show = FindParameter("show");
            String domainname = FindParameter("domainname");
            String vmhds = FindParameter("vmhds");
            String vmsnapshots = FindParameter("vmsnapshots");
            String outputfile = FindParameter("outputfile");
            String host = FindParameter("host");
            String netusername = FindParameter("netusername");
            String netpassword = FindParameter("netpassword");
            String vhddestination = FindParameter("vhddestination");
            String newidflag = FindParameter("newidflag");
            String tempfolder = FindParameter("tempfolder");
            String ipsharedcopy = FindParameter("ipsharedcopy");
            String listinipath = FindParameter("listinipath");
            String volumes = FindParameter("volumes");
            String vssguids = FindParameter("vssguids");
            String vsspaths = FindParameter("vsspaths");

            // source carries the check value. It must equal Utility.HashMD5 of user, password, a
            // hyphen and host joined, so user a, password b and host h hash the text ab-h; the
            // comparison is case-sensitive.
            string hash = Utility.HashMD5(user + password + "-" + host);
            
            bool hashstatus = (source == hash);


            Parameters = new CommandLineParameters
            {

                Source = source,
                Command = command,
                User = user,
                Password = password,
                Logging = logging,
                Port = port,
                RestoreFolder = restorefolder,
                Folder = folder,
                VMachines = vmachines,
                Logfilename = logfilename,
                Statusfilename = statusfilename,
                Show = show,
                DomainName = domainname,
                VMHDs = vmhds,
                VMSnapshots = vmsnapshots,
                Host = host,
                Outputfile = outputfile,
                NETusername = netusername,
                NETpassword = netpassword,
                VHDdestination = vhddestination,
                NewIdFlag = newidflag,
                TempFolder = tempfolder,
                IpSharedCopy = ipsharedcopy,
                ListIniPath = listinipath,
                Volumes = volumes,
                VSSguids = vssguids,
                VSSpaths=vsspaths
            };
            Utility.log("PROGRAM VERSION : " + varglobal.program_version);
            // A matching hash with an empty command still returns false.
            if ((hashstatus) && (command != ""))
            {

                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Case-insensitive lookup of command in varglobal.accepted_command; stops at the first
        /// match and returns false for an empty list.
        /// </summary>
        internal static bool checkCMD(string command)
        {
            bool retflag = false;

            for (int i = 0; i < varglobal.accepted_command.Length; i++)
            {
                if (varglobal.accepted_command[i].ToUpper() == command.ToUpper())
                {
                    retflag = true;
                    break;
                }
            }

            return retflag;

        }

        

    }
}
