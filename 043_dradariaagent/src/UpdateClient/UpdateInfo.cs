/*
 * Holds one update description taken from a deserialized Hashtable: the source and destination
 * directories, the file names to copy and the services to restart. The constructor reads the
 * fields by fixed key names. Validate decides whether the description can be acted on, and it logs
 * the description file's path when it rejects one.
 */
using System;
using System.Collections;
using log4net;

namespace dradaria.agent.UpdateClient
{
    public class UpdateInfo
    {
        private static ILog Logger = LogManager.GetLogger(typeof(UpdateInfo));

        private string sourceDirectory;
        private string destDirectory;
        private string[] fileArray;
        private string[] restartServiceArray;
        private string xmlFile = "";

        /// <summary>
        /// A missing key gives null from the Hashtable indexer. A value of the wrong type makes the
        /// cast throw InvalidCastException out of the constructor. XmlFile is used only in the
        /// error messages of Validate.
        /// </summary>
        public UpdateInfo(Hashtable info, string XmlFile)
        {
            this.xmlFile = XmlFile;

            this.SourceDirectory = (String)info["SourceDirectory"];
            this.DestDirectory = (String)info["DestDirectory"];
            if (info["FileList"] != null)
            {
                this.FileArray = (String[])info["FileList"];
            }
            else
            {
                this.FileArray = null;
            }

            if (info["RestartServiceList"] != null)
            {
                this.RestartServiceArray = (String[])info["RestartServiceList"];
            }
            else
            {
                this.RestartServiceArray = null;
            }
        }

        public String SourceDirectory
        {
            get { return sourceDirectory; }
            set { sourceDirectory = value; }
        }
        public String DestDirectory
        {
            get { return destDirectory; }
            set { destDirectory = value; }
        }
        public String[] FileArray
        {
            get { return fileArray; }
            set { fileArray = value; }
        }
        public String[] RestartServiceArray
        {
            get { return restartServiceArray; }
            set { restartServiceArray = value; }
        }

        /// <summary>
        /// Returns false at the first failed check: a null source directory, a null destination
        /// directory, or a null or empty file list. RestartServiceArray is not checked, because a
        /// null list only makes StopService and StartService return at once.
        /// </summary>
        public Boolean Validate()
        {
            if (this.SourceDirectory == null)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("Invalid source directory in xml file: " + xmlFile );
                }
                return false;
            }
            if (this.DestDirectory == null)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("Invalid destination directory in xml file: " + xmlFile);
                }
                return false;
            }
            if (this.FileArray == null || this.FileArray.Length == 0)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("Invalid file list in xml file: " + xmlFile);
                }
                return false;
            }
            return true;
        }
    }       // end of UpdateInfo
}
