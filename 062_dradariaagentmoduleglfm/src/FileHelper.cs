using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using log4net;
using dradaria.agent.framework;
using System.Collections;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.util;
using dradaria.agent.framework.serverproxy;

namespace dradaria.agent.module.glfm
{
    /// <summary>
    /// Generic log file monitor helper.
    /// Locates the newest file matching the file spec, reads it line by line, collects
    /// statistics for each configured regular expression and returns the results
    /// to the Agent as a T_Data object.  
    /// </summary>
    public class FileHelper
    {

        #region private data
            

        /// <summary>
        /// Reset to 0 at the start of parseFile; it is the line count of the whole file, not only
        /// the newly appended lines.
        /// </summary>
        private long mNumOfLinesInFile = 0;
        private FileInfo mFileInfo;
        private ArrayList mRegexList = new ArrayList();
        private string mErrorMessage;
        private StringBuilder mFirstFiveLines = new StringBuilder();
        private ArrayList mLastFiveLines = new ArrayList();
        private string mFileSpec;
        private string mTaskId;
        private string mGenericLogPrefix;
        private string sha1Signature;
        private bool isBatch;
        /// <summary>
        /// When true, each line is fingerprinted until the stored signature is found, instead of
        /// only the line at LastLineProcessed.
        /// </summary>
        private bool mCheckSignatureOnly = false;//the default is in the original code, the check signature is false.

        private int mFirstFiveIdx = 0;
        private string mLastLineProcessed;
        private static AgentLog Logger = new AgentLog(LogManager.GetLogger(typeof(FileHelper)), null, null);

        /// <summary>
        /// On input this is the LastLineProcessed from the previous run; parseFile overwrites it
        /// with the current line count of a non-empty file.
        /// </summary>
        private long mLastLineNumber = 0;
        /// <summary>
        /// -1 means nothing new to scan, 0 means rescan from the first line, and n means scan from
        /// line n onward.
        /// </summary>
        private long mStartLineNumber = 0;

        private static string regexParamCount = "TotalRegularExpressionParameterCount";

        /// <summary>
        /// Keys Reg1 to Reg999999999; the key must be exactly this form and case, so "reg1" or
        /// "Reg01x" is ignored.
        /// </summary>
        private static string REGEX_PARAMETER_MATCH = "^Reg[0-9]{1,9}$";

        #endregion

        public FileHelper(bool pIsBatch)
        {
            isBatch = pIsBatch;
        }

        /// <summary>
        /// Builds one RegexInfo per non-blank RegN parameter, ordered by key. The count parameter
        /// is only compared against what is found, for logging; a missing or bad count never stops
        /// the scan.
        /// </summary>
        private static ArrayList FindRegexKeys(Hashtable t, string prefix)
        {
            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("Log FindRegexKeys: in");
            }

            ArrayList list = new ArrayList();
            int regCount = 0; //TotalRegularExpressionParameterCount

         
            try
            {
          

                if (t.ContainsKey(regexParamCount) && t[regexParamCount] != null && Int32.TryParse((string)t[regexParamCount], out regCount))
                {
                    Logger.DebugFormat("FindRegexKeys: key:[{0}]=[{1}]", regexParamCount, regCount);
                }
                else if (t.ContainsKey(regexParamCount) && t[regexParamCount] != null)
                {
                    Logger.ErrorFormat("FindRegexKeys: key:[{0}]=[{1}] key value is invalid integer ", regexParamCount, t[regexParamCount]);
                }
                else if (t.ContainsKey(regexParamCount))
                {
                    Logger.ErrorFormat("FindRegexKeys: key:[{0}]=[null] key value is null ", regexParamCount);
                }
                else
                {
                    Logger.ErrorFormat("FindRegexKeys: key:[{0}] not Found ", regexParamCount);
                }
            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("FindRegexKeys: key:[{0}] cast to string failed [{1}]", regexParamCount, ex);
                }
            }

            Regex keyRegex = new Regex(REGEX_PARAMETER_MATCH);
            // Keys are sorted as strings, so Reg10 comes before Reg2; the output names use the
            // number, so each result keeps its own index.
            SortedDictionary<string, int> keyNumberDic = new SortedDictionary<string, int>();

            foreach (object obj in t.Keys)
            {
                try
                {
                    if (obj != null && !String.IsNullOrEmpty((string)obj))
                    {
                        string curKey = (string)obj;

                        if (keyRegex.IsMatch(curKey))
                        {
                            
                            Logger.DebugFormat("Regex key found [{0}]", curKey);
                            int regKeyNumber;
                            if (ExtractNumber(curKey, out regKeyNumber))
                            {
                                // Hashtable keys are unique, so Add cannot meet a duplicate here.
                                keyNumberDic.Add(curKey, regKeyNumber);
                            }
                            else
                            {
                                Logger.DebugFormat("Regex key found [{0}] error parsing the Regnumber", curKey);
                            }
                        }
                    }
                    else
                    {
                        Logger.WarnFormat(" Null Key for Key Value Pair");
                    }
                }
                catch { }
            }

           
            // regCount stays 0 when the count parameter is missing or invalid, so any RegN keys
            // found will then trigger this warning.
            if (keyNumberDic.Count != regCount)
            {
                Logger.WarnFormat("Agent Reg[{0}]  != DMS Reg[{1}] ", keyNumberDic.Count, regCount);
            }

            foreach (KeyValuePair<string, int> p in keyNumberDic)
            {
                try
                {
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("FindRegexKeys: looking for key:{0} value:[{1}]", p.Key, p.Value);
                    }
                    
                    string rx_value = (string)t[p.Key];
                    // Blank patterns are dropped, so fewer RegexInfo objects can exist than
                    // matched keys.
                    if (!String.IsNullOrWhiteSpace(rx_value))
                    {
                        rx_value = rx_value.Trim();
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("Found Regex key:{0} = [{1}] ", p.Key, rx_value);
                        }

                       // need to set them in the correct order, because we don't get them back in the correct
                        // numerical order in the hashtable, if we go in order we'll get them back in the correct order
                        RegexInfo rx = new RegexInfo(rx_value, "REGEX"+ p.Value, "REG" + p.Value + "LINE", "REG" + p.Value + "COUNT", prefix);
                        list.Add(rx);
                    }
                }
                catch (Exception ex)
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("excepion caught: processFile:FindRegexKeys: key:{0} : {1}", p.Key, ex.Message);
                    }
                }
             }//end of for each key
            
            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("FindRegexKeys: out: found {0} regex keys", list.Count);
            }
            
            return list;
        }

        /// <summary>
        /// Joins every digit in the key, e.g. "Reg12" gives 12. Fails on no digits or on a value
        /// that overflows Int32, such as "Reg999999999" parsed fine but ten digits would not.
        /// </summary>
        private static bool ExtractNumber(string regex, out int regNumber)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                foreach (char c in regex)
                {
                    if (Char.IsDigit(c))
                    {
                        sb.Append(c);
                    }
                }
            }
            catch (Exception)
            {
                sb = new StringBuilder();
            }

            string num;
            if (sb.Length > 0)
            {
                num = sb.ToString();
            }
            else
            {
                num = string.Empty;
            }

            return Int32.TryParse(num, out regNumber);
        }

        /*Signature: value of the following keys in the task parameter are read, results are wrapped with prefix
         * TotalRegularExpressionParameterCount	
         * Reg1	
         * Reg2	
         * Reg3	
         * Reg4	
         * FileSpec
         * GenericLogPrefix	
         * CheckSignatureOnly	
         * LastLineProcessed	
         * LogSignature	
         */


        public DTOResponse processFile(String pTaskId, Hashtable t)
        {
            this.mFileSpec = (string)t[Keys.FILE_SPEC];
            this.mGenericLogPrefix = (string)t[Keys.GENERIC_LOG_PREFIX];
            this.mTaskId = pTaskId;

          

            //the pre 15.1 use has this hardcode, use it if the parameter doesn't exist
            //this will get carried over from the Cooked data as we are using it in 15.2 style "matching"
            this.mGenericLogPrefix = (string)t[Keys.GENERIC_LOG_PREFIX];

            //the pre 15.1 use has this hardcode, use it if the parameter doesn't exist
            //this will get carried over from the Cooked data as we are using it in 15.2 style "matching" and "appending"
            this.mFileSpec = (string)t[Keys.FILE_SPEC];

            // Any value other than a case-insensitive "true" leaves signature-only mode off.
            if (t.Contains(Keys.GENERIC_LOG_CHECK_SIGNATURE_ONLY))
            {
                //This value must be true or false
                string checkSig = (string)t[Keys.GENERIC_LOG_CHECK_SIGNATURE_ONLY];
                if (String.Compare(checkSig, "true", true) == 0)
                { 
                    this.mCheckSignatureOnly = true;}
            }

            mRegexList = FindRegexKeys(t, mGenericLogPrefix);

            //from Cooked data 
            //15.1 append mode uses LastLineNumber processed, later versions should use LogSignature
            //get the log signature to match or not
            sha1Signature = (string)t[Keys.LOG_SIGNATURE];

            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("The LogSignature is: " + sha1Signature);
            }

            //get the last line processed from the previous run for 15.1 mode
            string lineCount = (string)t[Keys.LAST_LINE_PROCESSED];
            if (String.IsNullOrEmpty(lineCount))
            {
                mLastLineNumber = 0;
            }
            else {
                // A non-numeric value throws here; in append mode ValidateInput has already parsed
                // it the same way.
                mLastLineNumber = int.Parse(lineCount);
            }

            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("The LastLineProcessed is: " + mLastLineNumber.ToString());
            }
            // loadFile must run first because parseFile and makeResponse read mFileInfo.
            loadFile();
            parseFile(t);

            // The second pass runs only when there are patterns and parseFile found new or
            // unrecognised lines. In batch mode the first pass has already counted every line.
            if (!(isBatch) && (mStartLineNumber != -1) && (mRegexList.Count > 0))
            {
                regexProcessForAppend();
            }          

            return makeResponse();

        }//end of processFile()


        protected void parseFile(Hashtable t)
        {

            StreamReader sReader = null;
            try
            {
                string _line = null;
                mNumOfLinesInFile = 0;
                bool matched = false;
                long matchLine = 0;
                
                // FileShare.ReadWrite lets the file be read while the writing process still has it
                // open.
                FileStream fs = new FileStream(this.mFileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                sReader = new StreamReader(fs);
                while ((_line = sReader.ReadLine()) != null)
                {
                    //save the last line as we go and accumulate the keep for next use and sha1
                    mLastLineProcessed = _line;

                    mNumOfLinesInFile++;
                    updateLineHolder(_line);

                    //Check the signature only if not batch mode and not last line processed 
                    //updated for Check signature only
                    //if signature only null, and its processing a line past that line or...
                    if (!(isBatch) &&
                        ((mNumOfLinesInFile == mLastLineNumber && !mCheckSignatureOnly) ||
                        (mCheckSignatureOnly && !matched)))
                    {



                        String sha1 = SHA1Helper.encodeString(_line, null);

                        if (!mCheckSignatureOnly)
                        {
                            if (Logger.IsDebugEnabled)
                            {
                                Logger.Debug("The target line in file is: " + _line);
                            }
                            if (Logger.IsDebugEnabled)
                            {
                                Logger.Debug("The SHA1 checksum for the target line is: " + sha1);
                            }
                        }

                        // If sha1Signature is null, Equals is false, so no match is ever recorded.
                        if (sha1.Equals(sha1Signature))
                        {
                            matched = true;
                            matchLine = mNumOfLinesInFile;
                            if (Logger.IsDebugEnabled)
                            {
                                Logger.Debug("Signature matched");
                            }
                            if (mCheckSignatureOnly)
                            {
                                if (Logger.IsDebugEnabled)
                                {
                                    Logger.DebugFormat("Matched at line {0}: {1}", mNumOfLinesInFile, _line);
                                }
                            }
                        }
                    }

                    //For batch or unprocessed lines
                    //when in append mode or 15.1
                    //if its a match



                    if (isBatch || mLastLineNumber == 0)
                    {

                        //jsut count the data as usual for collect stats we know we are in batch mode or we dont't have a match yet
                        foreach (RegexInfo rx in mRegexList)
                        {
                            rx.collectLineStats(_line);
                        }

                    }
                }//edn of while reading a file

                //out of the while loop after processing a file
                if (!isBatch)
                {
                    // Unchanged file: the signature matched on the last line. Example: last run
                    // stopped at line 100, the file still has 100 lines and line 100 matches. Old
                    // line number 0 also gives -1, because the first pass has already counted the
                    // whole file.
                    if ( ( matched && mNumOfLinesInFile == matchLine) || (mLastLineNumber == 0))
                    { //the file has not changed

                        //we can mark -1 because we do a last line check that went through the collect stats for the whole file no need for 
                        //append mode will be taken care of properly at end
                        mStartLineNumber = -1;

                    }
                    else if (matched && (mNumOfLinesInFile > matchLine))
                    { //the file has been appended and we should start after the last match (but not the last line in the file
                        //but we also want to avoid re-processing the same line again and count it.
                        mStartLineNumber = matchLine + 1;
                    }
                    else
                    {  //no match found 
                        // No match, such as after a rotation or a rewrite, so the whole file is
                        // rescanned from the start.
                        mStartLineNumber = 0;
                    }
                    if (mStartLineNumber == -1)
                    {
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.Debug("File has not changed - will not process");
                        }
                    }
                    else
                    {

                        if (Logger.IsDebugEnabled)
                        {
                            Logger.Debug("Start reading from line: " + mStartLineNumber.ToString());
                        }
                    }
                }
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("The line number in the file is: " + mNumOfLinesInFile.ToString());
                }

                if (mNumOfLinesInFile > 0)
                {
                    // Stored as the resume point; an empty file leaves the stored line number and
                    // signature unchanged.
                    mLastLineNumber = mNumOfLinesInFile;
                    // If not batch mode, save the shat signature and last line processed to file system so that it will 
                    // be sent to next run
                        
                    if (!isBatch)
                    {
                        sha1Signature = SHA1Helper.encodeString(mLastLineProcessed, null);

                        if (Logger.IsDebugEnabled)
                        {
                            Logger.Debug("The last line is: " + mLastLineProcessed);
                        }

                        if (Logger.IsDebugEnabled)
                        {
                            Logger.Debug("The new signature is: " + sha1Signature);
                        }

                        //This will cause the module to save the new values for next run
                        t[Keys.LOG_SIGNATURE] = sha1Signature;
                        // Writing into the shared parameter table is how the new position is
                        // handed to the next run.
                        t[Keys.LAST_LINE_PROCESSED] = mLastLineNumber.ToString();
                    }
                    
                }
                         
            }
            catch (Exception ex)
            {
                // Rethrowing with throw ex resets the stack trace; the exception then reaches
                // Execute's generic catch.
                throw ex;
            }
            finally
            {
                if (sReader != null)
                    sReader.Close();
            }
        }

        /// <summary>
        /// same as parse file but this runs through the whole file using start line number, called only in append mode
        /// </summary>
        protected void regexProcessForAppend()
        {
            StreamReader sReader = null;
            try
            {
                FileStream fs = new FileStream(this.mFileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                sReader = new StreamReader(fs);
                string _line = null;
                long lineCount = 0;
                while ((_line = sReader.ReadLine()) != null)
                {
                    lineCount++;

                    // With a start of 0 every line passes, because lineCount is already at least
                    // 1.
                    if (lineCount >= mStartLineNumber)
                    {
                        foreach (RegexInfo rx in mRegexList)
                        {
                            if (rx.collectLineStats(_line) )
                            {
                                //this code is run in append mode so just a sanity check to see if it maches
                                //optionally don't need the if block since we are not doing anything here just logging
                                if (Logger.IsDebugEnabled)
                                {
                                    Logger.DebugFormat("match: regx[{0}] line[{1}]", rx.getRegEx(), _line);                                
                                }
                            }
                        }
                    }
                }//edn of while reading a file
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (sReader != null)
                    sReader.Close();
            }

        }

        /// <summary>
        /// Keeps the first five and the last five trimmed lines, each cut to 40 characters, for the
        /// FIRST5 and LAST5 fields. Five lines of 40 characters total 200, under the 250 cap in
        /// makeResponse.
        /// </summary>
        protected void updateLineHolder(string line)
        {
            string _l = line.Trim();
            int lenor = _l.Length;

            if (mFirstFiveIdx < 5)
            {
                if (lenor > 40)
                {
                    mFirstFiveLines.Append(_l.Remove(40));                    
                }
                else
                {
                    mFirstFiveLines.Append(_l);
                }
                mFirstFiveIdx++;
            }

            // Acts as a five-line sliding window; the oldest line is dropped first.
            if (mLastFiveLines.Count == 5)
                mLastFiveLines.RemoveAt(0);

            if (lenor > 40)
            {
                mLastFiveLines.Add(_l.Remove(40));
            }
            else {
                mLastFiveLines.Add(_l);
            }            
        }

        protected DTOResponse makeResponse()
        {
            DTOResponse retResponse = null;

            string localScanTime = Utility.GetCurrentTimeString();
            // mErrorMessage is set only in loadFile just before it throws, so in the normal flow
            // this branch always builds data.
            if (mErrorMessage == null)
            {
                T_Data tdata = new T_Data();

                // Get the task ID
                tdata.TaskID = Int32.Parse(mTaskId);
                tdata.LocalScanTime = Utility.GetCurrentTimeString();

                // Make an array list of cooked items collected from the file
                ArrayList cookedList = new ArrayList();
             

                StringBuilder detailBuilder = new StringBuilder(mGenericLogPrefix).Append("SIZE");
                T_Cooked cooked = new T_Cooked();
                cooked.ScanDetail = detailBuilder.ToString();
                cooked.CookedData = mFileInfo.Length.ToString();
                cookedList.Add(cooked);

                detailBuilder = new StringBuilder(mGenericLogPrefix).Append("LINECNT");
                cooked = new T_Cooked();
                cooked.ScanDetail = detailBuilder.ToString();
                cooked.CookedData = mNumOfLinesInFile.ToString();
                cookedList.Add(cooked);

                detailBuilder = new StringBuilder(mGenericLogPrefix).Append("CTIME");
                cooked = new T_Cooked();
                cooked.ScanDetail = detailBuilder.ToString();
                cooked.CookedData = Utility.FormatTimeString(mFileInfo.CreationTime);
                cookedList.Add(cooked);

                detailBuilder = new StringBuilder(mGenericLogPrefix).Append("MTIME");
                cooked = new T_Cooked();
                cooked.ScanDetail = detailBuilder.ToString();
                cooked.CookedData = Utility.FormatTimeString(mFileInfo.LastWriteTime);
                cookedList.Add(cooked);

                // time elapsed since the file was last written
                TimeSpan ts = DateTime.Now - mFileInfo.LastWriteTime;

                // Batch mode reports LOFFSET, LTZ and a UTC creation time; append mode reports
                // MOFFSET, the line samples and the signature instead.
                if (isBatch)

                {

                    detailBuilder = new StringBuilder(mGenericLogPrefix).Append("LOFFSET");
                    cooked = new T_Cooked();
                    cooked.ScanDetail = detailBuilder.ToString();
                    cooked.CookedData = ((int)ts.TotalMinutes).ToString();
                    cookedList.Add(cooked);

                    detailBuilder = new StringBuilder(mGenericLogPrefix).Append("LTZ");
                    cooked = new T_Cooked();
                    cooked.ScanDetail = detailBuilder.ToString();
                    TimeSpan tsz = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
                    // Whole hours only, so a +5:30 offset reports 5.
                    cooked.CookedData = ((int)tsz.TotalHours).ToString();
                    cookedList.Add(cooked);

                    DateTime u = mFileInfo.CreationTime.ToUniversalTime();
                detailBuilder = new StringBuilder(mGenericLogPrefix).Append("LTIME");
                cooked = new T_Cooked();
                cooked.ScanDetail = detailBuilder.ToString();//gqi_generic_log_create_time_utc
                cooked.CookedData = Utility.FormatTimeString(u);
                cookedList.Add(cooked);
                }
                

                if (!isBatch)
                {

                    detailBuilder = new StringBuilder(mGenericLogPrefix).Append("MOFFSET");
                    cooked = new T_Cooked();
                    cooked.ScanDetail = detailBuilder.ToString();
                    cooked.CookedData = ((int)ts.TotalMinutes).ToString();
                    cookedList.Add(cooked);


                    // Note: first five lines add initial fields
                    cooked = new T_Cooked();
                    cooked.ScanDetail = new StringBuilder(mGenericLogPrefix).Append("FIRST5").ToString();
                    string result = mFirstFiveLines.ToString();

                    if (result.Length > 250)
                    {
                        result = result.Substring(0, 250); // substring reads to the end only
                    }
                    cooked.CookedData = result.Trim();

                    cookedList.Add(cooked);

                    // Note: last five lines
                    cooked = new T_Cooked();
                    cooked.ScanDetail = new StringBuilder(mGenericLogPrefix).Append("LAST5").ToString();

                    StringBuilder lastL = new StringBuilder();
                    for (int x = 0; x < mLastFiveLines.Count; x++)
                    {

                        string l = (string)mLastFiveLines[x];
                        if (l != null)
                        {
                            lastL.Append(l);
                        }
                    }

                    string lastR = lastL.ToString();
                    if (lastR.Length > 250)
                    {
                        lastR = lastR.Substring(0, 250); // substring reads to the end only
                    }
                    cooked.CookedData = lastR.Trim();

                    cookedList.Add(cooked);

                    // signature of the last line, used to resume on the next run
                    cooked = new T_Cooked();
                    cooked.ScanDetail = new StringBuilder(mGenericLogPrefix).Append("SIGNATURE").ToString();
                    // The newly computed last-line signature; it is still the incoming value if
                    // the file was empty.
                    cooked.CookedData = sha1Signature;
                    cookedList.Add(cooked);
                }
                        
                // Each pattern adds three entries in sorted key order: the found flag, the count
                // and the first matching line.
                foreach (RegexInfo rx in mRegexList)
                {
                    T_Cooked rxFoundCooked = rx.getRegexStatusInfo();
                    cookedList.Add(rxFoundCooked);

                    T_Cooked rxCountCooked = rx.getRegexCountInfo();
                    cookedList.Add(rxCountCooked);

                    // Note: add first lines
                    T_Cooked firstLineCooked = rx.getFirstLineInfo();
                    cookedList.Add(firstLineCooked);


                }
                cookedList.TrimToSize();

                if (cookedList.Count > 0)
                {
                    T_Cooked[] cooked_array = new T_Cooked[cookedList.Count];
                    cookedList.CopyTo(cooked_array);
                    tdata.Cooked = cooked_array;
                }

                //now produce a return response
                {
                    T_Data[] data = new T_Data[1] { tdata };
                    retResponse = new DTOResponse(data);
                }
            }
            else
            {
                retResponse = new DTOResponse(mTaskId, localScanTime, mErrorMessage);

            }
            return retResponse;
        }

        protected void loadFile() 
        {
            // Get file path and pattern
            int index = mFileSpec.LastIndexOf('\\');
            // The spec must contain a directory part ending in a backslash; the text after the
            // last backslash is the file pattern.
            if (index == -1)
            {
                mErrorMessage = "FileSpec parameter is invalid because it doesn't contain a \\";
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_GLFM_001"));
            }

            // Read file directory
            String path = mFileSpec.Substring(0, index + 1);
            if (!Directory.Exists(path))
            {
                mErrorMessage = "Path not found. FileSpec: " + mFileSpec;
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_GLFM_002", 2) + mFileSpec);
            }

            // Get file patterns
            String fileSpec = mFileSpec.Substring(index + 1);

            // Check if there's matched file in the same directory
            DirectoryInfo directoryInfo = null;
          
            try
            {
                directoryInfo = new DirectoryInfo(path);
            }
            catch (ArgumentException ex)
            {
                mErrorMessage = ex.Message + "FileSpec: " + mFileSpec;
                throw new InvalidParameterException(mErrorMessage);
            }
            catch (PathTooLongException ex)
            {
                mErrorMessage = ex.Message + "FileSpec: " + mFileSpec;
                throw new InvalidParameterException(mErrorMessage);
            }

            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("The directory is: " + path);
            }
            
            // GetFiles takes wildcard patterns; this is not a regular expression.
            FileInfo[] files = directoryInfo.GetFiles(fileSpec);

            // The newest file wins. Files with an equal write time keep the first one enumerated,
            // and anything at or before 1900 is never chosen.
            DateTime lastWriteTime = new DateTime(1900, 1, 1);
            foreach (FileInfo f in files)
            {
                if (f.LastWriteTime > lastWriteTime)
                {
                    lastWriteTime = f.LastWriteTime;
                    mFileInfo = f;
                }
            }

            // mErrorMessage is not set on this path, so Execute reports the failure as a 201
            // error.
            if (mFileInfo == null)
            {
                throw new Exception(NLocalMsg.Get_Exception_String("AG_ERR_GLFM_003", 2) + mFileSpec);
            }

            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("The file will be read is: " + mFileInfo.FullName);
            }
        }
    }
}
