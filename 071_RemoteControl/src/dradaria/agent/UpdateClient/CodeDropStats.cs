using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using log4net;
using System.Security.Cryptography;
using System.Diagnostics;

namespace dradaria.agent.UpdateClient
{
    /// <summary>
    /// Records one applied code drop: its id, apply time, status and the files and bugs it covered.
    /// It is written as XML into the AppliedCodeDrops folder under the file name chosen at
    /// construction.
    /// </summary>
    public class CodeDropStats
    {
        public enum CodeDropStatus
        {
            unknown,
            started,
            agentstopped,
            error,
            done
        }

        #region PrivateVars
        private string tm;
        private string codeDropID = string.Empty;
        internal string finalStatus = string.Empty;
        private string codeDropFileName;
        private string uploadTriggerFileName;
        private List<CodeDropFileStats> files = new List<CodeDropFileStats>();
        private List<Bug> bugs = new List<Bug>();
        private ILog logger;
        private string codeDropFolder;
        CodeDropStatus status;
        [ThreadStatic]
        private static bool reading;
        #endregion PrivateVars

        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="logger"></param>
        public CodeDropStats(ILog logger)
        {
            this.logger = logger;
            Init();
        }

        /// <summary>
        /// constructor
        /// </summary>
        public CodeDropStats()

        {
            Init();
        }

        private void Init()
        {
            // The file name carries the construction time to the second, e.g.
            // "CodeDrop-2024-03-05_14-07-09.xml", so two instances created within the same second
            // share one file.
            codeDropFileName = string.Format("CodeDrop-{0:yyyy-MM-dd_HH-mm-ss}.xml", DateTime.Now);
            // The trigger file sits beside the running assembly, while the XML results go to a
            // sibling Config folder one level up.
            uploadTriggerFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CodeDropStop.cfg");
            DirectoryInfo appDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Parent is taken from the base directory; if that directory is a drive root, Parent
            // is null and the next line throws.
            DirectoryInfo root = appDir.Parent;
            codeDropFolder = Path.Combine(root.FullName, "Config", "AppliedCodeDrops");
            // A failure to create the folder is only logged, so later writes into it fail inside
            // WriteXML and are logged there.
            if (!Directory.Exists(codeDropFolder))
            {
                // Could occur when unit testing
                // or when the code is run on a different machine
                try
                {
                    Directory.CreateDirectory(codeDropFolder);
                }
                catch (Exception ee)
                {
                    // The logger is null when the parameterless constructor is used, which
                    // XmlSerializer relies on, so every log call is guarded.
                    if (logger != null && logger.IsWarnEnabled)
                    {
                        logger.WarnFormat("CodeDropStats: Failed creating codeDropFolder ({0}). Error:{1}", CodeDropFolder, ee.Message);
                    }
                }
            }
        }
        #endregion Construction

        #region Properties
        /// <summary>
        /// Gets and sets the current status
        /// </summary>
        public CodeDropStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
                // Setting agentstopped writes the upload trigger as a side effect, on every
                // assignment of that value, even when the status is already agentstopped; not
                // while ReadXML reads a stored file.
                if (status == CodeDropStatus.agentstopped && !reading)
                {
                    CreateResultUploadTriggerFile();
                }
            }
        }

        /// <summary>
        /// Gets and sets the finalStatus string
        /// </summary>
        public string FinalStatus
        {
            set { finalStatus = value; }
            get { return finalStatus; }
        }

        /// <summary>
        /// Creates a trigger (with the current CodeDropStats fileName in it) to notify the Updater process
        /// that the result should be pushed to the server
        /// </summary>
        private void CreateResultUploadTriggerFile()
        {
            try
            {
                // The trigger holds only the results file name, so it must match the name WriteXML
                // uses; changing CodeDropFileName after this point makes the two disagree.
                File.WriteAllText(uploadTriggerFileName, codeDropFileName);
            }
            catch (Exception ee)
            {
                if (logger != null)
                {
                    logger.InfoFormat("Failed creating CodeDropStop.cfg. Error:{0}", ee.Message);
                }
            }
        }

        /// <summary>
        /// Gets or sets the CodeDroppedId
        /// </summary>
        public string CodeDropID
        {
            get
            {
                return codeDropID;
            }
            set
            {
                codeDropID = value;
            }
        }

        /// <summary>
        /// Gets or sets the fileName of the last triggered codedropfile
        /// </summary>
        public string CodeDropFileName
        {
            set { codeDropFileName = value; }
            get { return codeDropFileName; }
        }

        /// <summary>
        /// Gets the fileName of trigger for building codedrop results
        /// </summary>
        public string UploadTriggerFileName
        {
            get { return uploadTriggerFileName; }
        }

        /// <summary>
        /// Gets the folder holding the applied codedrop files
        /// </summary>
        public string CodeDropFolder
        {
            get { return codeDropFolder; }
        }

        /// <summary>
        /// Gets and sets the time of apply
        /// </summary>
        public string ApplyTime
        {
            get { return tm; }
            set { tm = value; }
        }

        /// <summary>
        /// Gets the list of codedropped files
        /// </summary>
        public List<CodeDropFileStats> CodeDroppedFiles
        {
            get { return files; }
        }

        /// <summary>
        /// Fills in checksum, version and name from the file on disk before storing it. If the file
        /// cannot be read for its version, the entry is dropped and only logged.
        /// </summary>
        internal void Add(CodeDropFileStats f)
        {
            try
            {
                string sha1 = GetSHA1(f.Location);
                // A null checksum means the file could not be opened, so any Checksum already set
                // on the entry is kept.
                if (sha1 != null)
                {
                    f.Checksum = sha1;
                }

                FileInfo fi = new FileInfo(f.Location);
                FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(fi.FullName);
                f.Version = fileVersion.FileVersion;
                // FileVersionInfo.FileName is a full path; the Name setter reduces it to the bare
                // file name.
                f.Name = fileVersion.FileName;

                files.Add(f);
            }
            catch (Exception ee)
            {
                if (logger != null)
                {
                    logger.InfoFormat("CodedropStatsAdd: exception caught:{0}", ee.Message);
                }
            }
        }

        public void Save()
        {
            // ApplyTime is stamped as local time text, e.g. "2024-03-05 14:07:09", just before
            // writing.
            tm = DateTime.Now.ToString(string.Format("yyyy-MM-dd HH:mm:ss"));
            WriteXML();
        }

        /// <summary>
        /// Reads the last codedrop (based on the codeDropFileName
        /// </summary>
        public CodeDropStats ReadXML(string latestCodeDrop)

        {
            try
            {
                // This overwrites this instance's file name, so a later Save on this instance
                // writes over the file that was read.
                codeDropFileName = latestCodeDrop; //Set it without saving. We are only reading it.
                XmlSerializer mySerializer = new XmlSerializer(typeof(CodeDropStats));
                string myFileName = Path.Combine(codeDropFolder, codeDropFileName);
                if (logger != null)
                {
                    logger.InfoFormat("CodeDropStats:Reading file :{0}", myFileName);
                }
                StreamReader myFileStreamReader = new StreamReader(myFileName);
                // The returned object is a new instance built by XmlSerializer. It has no logger,
                // and its Init ran with the current clock and folder.
                CodeDropStats myObject;
                reading = true;
                try
                {
                    myObject = (CodeDropStats)mySerializer.Deserialize(myFileStreamReader);
                }
                finally
                {
                    reading = false;
                }
                // The reader is not closed if Deserialize throws; the method then returns null.
                myFileStreamReader.Close();
                return myObject;
            }
            catch (Exception e)
            {
                if (logger != null)
                {
                    logger.InfoFormat(e.Message);
                }
            }
            return null;
        }

        public void WriteXML()
        {
            try
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(CodeDropStats));
                DirectoryInfo di = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);

                string myFileName = Path.Combine(codeDropFolder, codeDropFileName);
                if (logger != null)
                {
                    logger.InfoFormat("CodeDropStats:Writing file :{0}", myFileName);
                }
                // StreamWriter overwrites an existing file of the same name.
                StreamWriter myFileStreamWriter = new StreamWriter(myFileName);
                mySerializer.Serialize(myFileStreamWriter, this);
                myFileStreamWriter.Close();
            }
            catch (Exception e)
            {
                if (logger != null)
                {
                    logger.InfoFormat(e.Message);
                }
            }
        }

        /// <summary>
        /// Provide either full path or relative path on invocation of this function.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetSHA1(string fileName)
        {
            try
            {
                using (FileStream fs = File.OpenRead(fileName))
                {
                    SHA1 check = new SHA1CryptoServiceProvider();
                    // Produces uppercase hex pairs joined by dashes, e.g. "A9-4A-8F-…" (59
                    // characters for SHA-1), which is the format Verify compares against.
                    return BitConverter.ToString(check.ComputeHash(fs));
                }
            }
            catch (Exception)
            {
                // A missing or locked file yields null rather than an exception; callers must
                // treat null as "unknown".
                return null;
            }
        }


        /// <summary>
        /// Gets the list of bugs
        /// </summary>
        public List<Bug> CodeDroppedBugs
        {
            get { return bugs; }
        }
        #endregion Properties
    }

    #region CodeDropFileStats
    /// <summary>
    /// This class contains information for Codedropped files
    /// </summary>

    public class CodeDropFileStats
    {
        string name, version, sha1, path, msg;
        bool copied;

        /// <summary>
        /// Gets or sets the file name
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                try
                {
                    // Path.GetFileName throws on invalid path characters; in that case the
                    // previous name is silently kept.
                    name = Path.GetFileName(value);
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Gets or sets the version string of the file
        /// </summary>
        public string Version { get { return version; } set { version = value; } }
        /// <summary>
        /// Gets or sets the checksum
        /// </summary>
        public string Checksum { get { return sha1; } set { sha1 = value; } }

        /// <summary>
        /// Gets or sets the location of the codedropped file
        /// </summary>
        public string Location { get { return path; } set { path = value; } }

        /// <summary>
        /// Gets or sets the value indicates whether the file was copied to the RC folder
        /// </summary>
        public bool Copied { get { return copied; } set { copied = value; } }

        /// <summary>
        /// Verifies the copied file against the stored sha1
        /// </summary>
        /// <returns></returns>
        public bool Verify()
        {
            StringBuilder msgBuf = new StringBuilder();
            try
            {
                // A null hash from an unreadable file compares unequal to any stored checksum
                // except null, and null equals null, so an entry without a checksum and an
                // unreadable file count as success.
                string calc_sha1 = CodeDropStats.GetSHA1(Location);
                // The comparison ignores case, so a hex checksum stored in lowercase still
                // matches.
                if (string.Compare(calc_sha1, Checksum, true) == 0)
                {
                    msgBuf.AppendLine("Checksum Result:Success");
                    msg = msgBuf.ToString();
                    return true;
                }
                msgBuf.AppendLine("Checksum Result:Failure");
                msg = msgBuf.ToString();
            }
            catch (Exception e)
            {
                msgBuf.AppendLine(string.Format("Checksum Failure:{0}", e.Message));
                msg = msgBuf.ToString();
            }
            return false;
        }

        /// <summary>
        /// Gets/sets the file message
        /// </summary>
        public string Message { get { return msg; } set { msg = value; } }
    }
    #endregion CodeDropFileStats

    #region Bug
    /// <summary>
    /// This class contains information for Bugs
    /// </summary>
    public class Bug
    {
        string number, description;
        public string Number { get { return number; } set { number = value; } }
        public string Description { get { return description; } set { description = value; } }
    }
    #endregion Bug
}
