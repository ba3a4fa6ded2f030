using System;

namespace FenteVio
{
    internal class CommandLineParameters
    {
        public string DomainName { get; set; }
        public string Source { get; set; }
        public string Command { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string Logging { get; set; }
        public string RestoreFolder { get; set; }
        public string Folder { get; set; }
        public string Logfilename { get; set; }
        public string Statusfilename { get; set; }
        public string Host { get; set; }
        public string NETusername { get; set; }
        public string NETpassword { get; set; }
        public string IMPusername { get; set; }
        public string IMPpassword { get; set; }
        public string VHDdestination { get; set; }
        public string NewIdFlag { get; set; }
        public string TempFolder { get; set; }
        public string IpSharedCopy { get; set; }
        public string ListIniPath { get; set; }
        public string Volumes { get; set; }
        public string VSSguids { get; set; }
        public string VSSpaths { get; set; }
        public string VirtualMachine { get; set; }
        public string VmGuids { get; set; }
        public string VmNames { get; set; }
        public string VmSections { get; set; }
        public string VmNodes { get; set; }
        public string Cluster { get; set; }
        public string CsvNames { get; set; }
        public string CsvPaths { get; set; }
        public string NofCopies { get; set; }
        public string BackupType { get; set; }
        public string BackupSets { get; set; }
        public string CopyBufferSize { get; set; }
        public string RemoteHost { get; set; }
        public string RemoteUser { get; set; }
        public string RemotePassword { get; set; }
        public string ReplicaMaxIncrementalNumber { get; set; }
        public string ReplicaVmName { get; set; }
    }

    internal class CommandLine
    {
        internal static CommandLineParameters Parameters;

        /// <summary>
        /// Finds " /name:" or " -name:" in the command line, without regard to case, and returns
        /// what follows the separator with its case kept: up to the closing quote for a quoted
        /// value, else up to the next space. The last occurrence wins; "" when absent.
        /// </summary>
        private static string FindParameter(string parameterName)
        {
            string line = Environment.CommandLine;
            string s = line.ToLower();
            int index = s.LastIndexOf(" /" + parameterName.ToLower() + ":");
            if (index < 0)
                index = s.LastIndexOf(" -" + parameterName.ToLower() + ":");
            if (index < 0)
                return "";
            int start = index + 2 + parameterName.Length + 1;
            if (start >= s.Length)
                return "";
            int end;
            if (s[start] == '"')
            {
                start++;
                end = s.IndexOf('"', start);
            }
            else
                end = s.IndexOf(' ', start);
            if (end < 0)
                end = s.Length;
            return line.Substring(start, end - start);
        }

        /// <summary>
        /// Fills Parameters from the command line. The call counts only with a command and a
        /// source equal to the upper-case MD5 of user + password + "-" + host; with another source
        /// the command is left empty.
        /// </summary>
        internal static bool CheckParameters()
        {
            Parameters = new CommandLineParameters
            {
                Source = FindParameter("source"),
                Command = FindParameter("command"),
                User = FindParameter("user"),
                Password = FindParameter("password"),
                Logging = FindParameter("logging"),
                RestoreFolder = FindParameter("restorefolder"),
                Folder = FindParameter("folder"),
                Logfilename = FindParameter("logfilename"),
                Statusfilename = FindParameter("statusfilename"),
                DomainName = FindParameter("domainname"),
                Host = FindParameter("host"),
                NETusername = FindParameter("netusername"),
                NETpassword = FindParameter("netpassword"),
                IMPusername = FindParameter("impusername"),
                IMPpassword = FindParameter("imppassword"),
                VHDdestination = FindParameter("vhddestination"),
                NewIdFlag = FindParameter("newidflag"),
                TempFolder = FindParameter("tempfolder"),
                IpSharedCopy = FindParameter("ipsharedcopy"),
                ListIniPath = FindParameter("listinipath"),
                Volumes = FindParameter("volumes"),
                VSSguids = FindParameter("vssguids"),
                VSSpaths = FindParameter("vsspaths"),
                VirtualMachine = FindParameter("virtualmachine"),
                VmGuids = FindParameter("vmguids"),
                VmNames = FindParameter("vmnames"),
                VmSections = FindParameter("vmsections"),
                VmNodes = FindParameter("vmnodes"),
                Cluster = FindParameter("cluster"),
                CsvNames = FindParameter("csvnames"),
                CsvPaths = FindParameter("csvpaths"),
                NofCopies = FindParameter("nofcopies"),
                BackupType = FindParameter("backuptype"),
                BackupSets = FindParameter("backupsets"),
                CopyBufferSize = FindParameter("copybuffersize"),
                RemoteHost = FindParameter("remotehost"),
                RemoteUser = FindParameter("remoteuser"),
                RemotePassword = FindParameter("remotepassword"),
                ReplicaMaxIncrementalNumber = FindParameter("replicamaxincrementalnumber"),
                ReplicaVmName = FindParameter("replicavmname"),
            };
            string hash = Utility.HashMD5(Parameters.User + Parameters.Password + "-" + Parameters.Host);
            if (Parameters.Source != hash)
            {
                // Only the caller knows the source; without it no command runs.
                Parameters.Command = "";
                return false;
            }
            return Parameters.Command != "";
        }

        /// <summary>
        /// Case-insensitive match against varglobal.accepted_command.
        /// </summary>
        internal static bool checkCMD(string command)
        {
            foreach (string accepted in varglobal.accepted_command)
            {
                if (accepted.ToUpper() == command.ToUpper())
                    return true;
            }
            return false;
        }
    }
}
