/*
 * Reads named options from the process command line and keeps them in one shared object.
 * CommandLine.CheckParameters calls FindParameter once per option name and fills the static
 * Parameters object. It then reports whether the call passes a check: the source option must equal
 * a SHA-256 hash built from the status file name and the command, and the command must not be
 * empty. FindParameter relies on LastKeyIndex to match whole option names. checkCMD separately
 * tests a command against the accepted list in Utility.varglobal.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Management;

namespace ValviTia
{
    /// <summary>
    /// Holds one string per recognised option. FindParameter returns "" for an option that is
    /// absent or has no value, so CheckParameters leaves none of these null.
    /// </summary>
    class CommandLineParameters
    {
        public string Source { get; set; }
        public string Command { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string Logging { get; set; }
        public string VdPath { get; set; }
        public string DestinationDisk { get; set; }
        public string Folder { get; set; }
        public string ExcludeUSB { get; set; }
        public string Logfilename { get; set; }
        public string Statusfilename { get; set; }
        public string Show { get; set; }
        public string ServerName { get; set; }
        public string Domain { get; set; }
        public string Outputfile { get; set; }
        public string NETusername { get; set; }
        public string NETpassword { get; set; }
        public string TempFolder { get; set; }
        public string Overwrite { get; set; }
        public string CreateFileOptions { get; set; }
        public string CaptureImageOptions { get; set; }
        public string CompressionType { get; set; }
        public string SrcDiskType { get; set; }
        public string OutputVdFormat { get; set; }
        public string Volumes { get; set; }
        public string Partitions { get; set; }
        public string WinVolume { get; set; }
        public string RestoreBoot { get; set; }
        public string KeepIdPart { get; set; }
        public string WinPartIndex { get; set; }
        public string IMPusername { get; set; }
        public string IMPpassword { get; set; }
        public string CheckFile { get; set; }
        public string DoVss { get; set; }
        public string SourceDisk { get; set; }
        public string DisableExtDasdIo { get; set; }
        public string ExcludeVirtual { get; set; }
        public string KeepTable { get; set; }
        public string JobName { get; set; }
        public string DriveLetters { get; set; }
        public string DiskGuids { get; set; }
        public string BackupType { get; set; }
        public string NofCopies { get; set; }
        public string BackupSets { get; set; }
        public string ResetCBT { get; set; }
        public string UseCBT { get; set; }
        public string SetContainerFlag { get; set; }
    }
    class CommandLine
    {
        /// <summary>
        /// Null until CheckParameters runs. That method assigns it even when it returns false, so
        /// the values can be read whatever the check result.
        /// </summary>
        internal static CommandLineParameters Parameters;
        /// <summary>
        /// Returns the position of the last occurrence of key that is not followed by a letter or
        /// digit, or -1. Each rejected match narrows the search to the text before it. For key "
        /// /user" in " /user=b /username=a", the last hit " /username" is followed by 'n', so the
        /// search moves left and returns the position of " /user=b". When an option appears twice,
        /// the later one wins.
        /// </summary>
        private static int LastKeyIndex(string cmd, string key)
        {
            int index = cmd.LastIndexOf(key);
            while (index >= 0 && index + key.Length < cmd.Length && char.IsLetterOrDigit(cmd[index + key.Length]))
                index = cmd.Substring(0, index).LastIndexOf(key);
            return index;
        }
        private static string FindParameter(string parameterName)
        {
            // Matching runs on a lower-cased copy, so option names match in any case. The value is
            // later cut from the original line at the same positions, which keeps the value's own
            // case.
            string CMD = Environment.CommandLine.ToLower();
            string paramkey = " /" + parameterName.ToLower(); //parameter key with space in front must exist! e.g. " /param1"
            string paramkey2 = " -" + parameterName.ToLower(); //or " -param1"
            // A match needs a leading space, so a key at the very start of the line is never
            // found. A key followed by a letter or digit is skipped, so " /user" does not match " /username".
            if (CMD.Contains(paramkey) || CMD.Contains(paramkey2))
            {
                // The Contains test can pass while LastKeyIndex still returns -1. For example,
                // only " /username" is present when "user" is asked for; the result is then "".
                int startindex = LastKeyIndex(CMD, paramkey); //param key position in string
                // The '-' form is tried only when the '/' form gave no position, so " /x" takes
                // precedence over " -x" wherever both appear.
                if (startindex <= 0)
                    startindex = LastKeyIndex(CMD, paramkey2); //param key position in string

                if (startindex > 0)
                {
                    // Skips the space, the '/' or '-', the name and one separator character, e.g.
                    // " /source=abc" starts the value at "abc". If the key ends the line,
                    // the value is "".
                    int paramLength = 2 + parameterName.Length + 1; // / + parameterName + space
                    int valueLength = 0;
                    startindex += paramLength;
                    if (startindex >= CMD.Length)
                        return "";
                    // A quoted value runs up to the next quote, and the quotes are not returned.
                    // For ' /vdpath="c:\a b.vmdk"' the value is 'c:\a b.vmdk', spaces included.
                    // Without a closing quote, everything after the opening quote is returned.
                    if (CMD[startindex] == '\"')
                    { // inside " we have the value. i.e /param1="2-c:\Program Files\File.vmdk,1-c:\File2.vmdk"
                        int endIndex = CMD.IndexOf('\"', startindex + 1);
                        if (endIndex <= 0) endIndex = CMD.Length;
                        valueLength = endIndex - startindex - 1;
                        ++startindex; // start character after '\"'
                    }
                    else
                    {
                        // An unquoted value ends at the next space or at the end of the line, so
                        // it cannot contain spaces.
                        int endIndex = CMD.IndexOf(' ', startindex);
                        if (endIndex <= 0) endIndex = CMD.Length;
                        valueLength = endIndex - startindex;
                    }
                    return Environment.CommandLine.Substring(startindex, valueLength);
                }
                else
                {
                    return "";
                }
            }
            return "";
        }
        /// <summary>
        /// Fills Parameters from the command line. Returns true only when source equals the hash of
        /// statusfilename + "-" + command and command is not empty; an empty command fails even if
        /// the hash matches.
        /// </summary>
        internal static bool CheckParameters()
        {
            string source = FindParameter("source");
            string command = FindParameter("command");
            string username = FindParameter("user");
            string password = FindParameter("password");
            string loggingLevel = FindParameter("logging");
            string vdPath = FindParameter("vdpath");
            string destinationDisk = FindParameter("destinationdisk");
            string folder = FindParameter("folder");
            string excludeUsb = FindParameter("excludeusb");
            string logfilename = FindParameter("logfilename");
            string statusfilename = FindParameter("statusfilename");
            string show = FindParameter("show");
            string servername = FindParameter("servername");
            string domain = FindParameter("domain");
            string outputfile = FindParameter("outputfile");
            string netusername = FindParameter("netusername");
            string netpassword = FindParameter("netpassword");
            string tempfolder = FindParameter("tempfolder");
            string overwrite = FindParameter("overwrite");
            string createFileOptions = FindParameter("createfileoptions");
            string captureImageOptions = FindParameter("captureimageoptions");
            string compressionType = FindParameter("compressiontype");
            string srcDiskType = FindParameter("srcdisktype");
            string outputVdFormat = FindParameter("outputvdformat");
            string volumes = FindParameter("volumes");
            string partitions = FindParameter("partitions");
            string winVolume = FindParameter("winvolume");
            string restoreBoot = FindParameter("restoreboot");
            string keepIdPart = FindParameter("keepidpart");
            string winPartIndex = FindParameter("winpartindex");
            string impUsername = FindParameter("impusername");
            string impPassword = FindParameter("imppassword");
            string checkFile = FindParameter("checkfile");
            string doVss = FindParameter("dovss");
            string srcDisk = FindParameter("sourcedisk");
            string disableExtDasdIo = FindParameter("disableextdasdio");
            string excludeVirtual = FindParameter("excludevirtual");
            string keepTable = FindParameter("keeptable");
            string jobName = FindParameter("jobname");
            string driveLetters = FindParameter("driveletters");
            string diskGuids = FindParameter("diskguids");
            string nofcopies = FindParameter("nofcopies");
            string backupType = FindParameter("backuptype");
            string backupSets = FindParameter("backupsets");
            string resetCbt = FindParameter("resetcbt");
            string useCbt = FindParameter("usecbt");
            string setContainerFlag = FindParameter("setcontainerflag");

            bool result = false;

            // Both inputs are "" when absent, so the hash is still computed. The comparison with
            // source uses string ==, so it is exact and case-sensitive.
            string statusCheck = Utilities.HashSHA256(statusfilename + "-" + command);
            result = (source == statusCheck);

            // Built before the result is returned, so later code sees every option even after a
            // failed check.
            Parameters = new CommandLineParameters
            {
                Source = source,
                Command = command,
                User = username,
                Password = password,
                Logging = loggingLevel,
                VdPath = vdPath,
                DestinationDisk = destinationDisk,
                Folder = folder,
                ExcludeUSB = excludeUsb,
                Logfilename = logfilename,
                Statusfilename = statusfilename,
                Show = show,
                ServerName = servername,
                Domain = domain,
                Outputfile = outputfile,
                NETusername = netusername,
                NETpassword = netpassword,
                TempFolder = tempfolder,
                Overwrite = overwrite,
                CreateFileOptions = createFileOptions,
                CaptureImageOptions = captureImageOptions,
                CompressionType = compressionType,
                SrcDiskType = srcDiskType,
                OutputVdFormat = outputVdFormat,
                Volumes = volumes,
                Partitions = partitions,
                WinVolume = winVolume,
                RestoreBoot = restoreBoot,
                KeepIdPart = keepIdPart,
                WinPartIndex = winPartIndex,
                IMPusername = impUsername,
                IMPpassword = impPassword,
                CheckFile = checkFile,
                DoVss = doVss,
                SourceDisk = srcDisk,
                DisableExtDasdIo = disableExtDasdIo,
                ExcludeVirtual = excludeVirtual,
                KeepTable = keepTable,
                JobName = jobName,
                DriveLetters = driveLetters,
                DiskGuids = diskGuids,
                BackupType = backupType,
                NofCopies = nofcopies,
                BackupSets = backupSets,
                ResetCBT = resetCbt,
                UseCBT = useCbt,
                SetContainerFlag = setContainerFlag,
            };


            // Logged on every call, whatever the check result.
            Utilities.log("PROGRAM VERSION : " + Utility.varglobal.program_version);

            if (result && command != "")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Searches Utility.varglobal.accepted_command without regard to case and stops at the
        /// first match. Returns false when the list is empty or nothing matches. command must not
        /// be null, since ToUpper is called on it.
        /// </summary>
        internal static bool checkCMD(string command)
        {
            bool fcandidate = false;
            for (int faux = 0; faux < Utility.varglobal.accepted_command.Length; faux++)
            {
                if (Utility.varglobal.accepted_command[faux].ToUpper() == command.ToUpper())
                {
                    fcandidate = true;
                    break;
                }
            }
            return fcandidate;
        }
    }
}
