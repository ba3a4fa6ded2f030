namespace dradaria.agent.framework.xmpp
{
    /// <summary>
    /// The description of a code drop (CodeDropMeta.xml beside its files): its id, the bugs it fixes,
    /// its files with the folders they go to, where the replaced files are backed up and whether the
    /// staged files are deleted afterwards.
    /// </summary>
    public class CodeDropMeta
    {
        public string CodeDropID;
        public Bug[] Bugs;
        public FileElement[] FileElements;
        public BackupLocation BackupLocation_;
        public TemporaryFiles TemporaryFiles_;

        public class BackupLocation
        {
            /// <summary>The probe's backup folder under its CodeDrop folder.</summary>
            public string Probe;
        }

        public class TemporaryFiles
        {
            public bool Delete;
        }
    }

    public class FileElement
    {
        public string Name;
        /// <summary>The folders the file goes to, relative to the folder holding the product's folder.</summary>
        public string[] Locations;
        /// <summary>Whether the installed file must have the version of the staged one.</summary>
        public bool CheckRevision;
    }

    public class Bug
    {
        public string Number;
        public string Description;
    }
}
