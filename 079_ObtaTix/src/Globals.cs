/*
 * Holds process-wide static state for WMI access: management scopes and connection options that
 * stay null until assigned, a result string and error fields, the accepted command words, and a
 * log path. It also defines plain data classes describing a virtual machine and its disks.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Management;

namespace ObtaTix
{
    public class Globals
    {
        public static ManagementScope manScopeCim = null;

        public static string AppVersion = Assembly.GetExecutingAssembly().FullName.Split(',')[1].Split('=')[1];
        public static string Risultato = "Success";
        public static string ErrorID = "";
        public static string Error = "";
        public static string[] accepted_command ={
        "START",
        "STOP",
        "SAVE",
        "LIST"
    };

        public static ManagementScope manScope = null;
        public static ManagementScope clusterManScope = null;
        public static ConnectionOptions connOpts = null;
        public static bool UseMIV2 = false;
        public static String stringConn = "";

        /// <summary>
        /// The default log path is wmif.log in the folder holding the executing assembly; PFIni
        /// starts from it but can be reassigned.
        /// </summary>
        private static string PFIniDef = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\wmif.log";
        public static string PFIni = PFIniDef;
        public static int contLog = 1;

        public class ElementVM
        {
            public int Number_Snapshot{get; set;}
            public string Name { get; set; }
            public UInt64 RAM { get; set; }
            public bool VSS { get; set; }
            /// <summary>
            /// The constructor does not set this, so it stays null until a caller assigns a list;
            /// VSS likewise starts false.
            /// </summary>
            public List<DiskInfo> VHD { get; set; }
            public UInt16 Stato { get; set; }
            public string PathConfig { get; set; }
            public string VMVersion { get; set; }
            public ElementVM()
            {
                Number_Snapshot = 0;
                Name = "";
                RAM = 0;
                Stato = 0;
                PathConfig = "";
                VMVersion = "";
            }
        }

        public class DiskInfo
        {
            public string Path { get; set; }
            public UInt64 Size { get; set; }
            public bool Snapshot { get; set; }
            public DiskInfo()
            {
                Snapshot = false;
                Path = "";
                Size = 0;
            }
        }
        
    }
}
