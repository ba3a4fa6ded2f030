/*
 * Runs a WMI scan task and turns the result into a DTOResponse. Execute calls ExecuteWMITask,
 * which parses the matrix and scan detail on the first scan and caches them in the task's
 * parameter table. It then opens a WMI connection, runs MatrixController over the cached objects
 * and packs the report with GenerateDTOResponse. ClearCachedMatrixData runs after every attempt
 * and moves current variable values into old ones, so a later delta scan has something to compare
 * against. Known failures become responses with a numeric prefix, while
 * WaitForNextPollingException and COM-looking errors go back to Execute for one retry.
 */
using System;
using NC = dradaria.agent.framework.NBaseModule;
using System.Collections;
using System.Management;
using log4net;
using dradaria.agent.framework;
using dradaria.agent.framework.serverproxy;
using dradaria.agent.framework.util;
using dradaria.agent.framework.wmi.common;
using dradaria.agent.module.GenericWMIModule.GenericMatrix;
using System.Collections.ObjectModel;
using dradaria.agent.framework.exception;
using System.Collections.Generic;
using System.Text;

namespace dradaria.agent.module.GenericWMIModule
{
    /// <summary>
    /// Generic WMI logger object.
    /// </summary>
    public class WMI : NBaseModule
    {
        /// <summary>
        /// Keys under which the parsed matrix and scan detail collections are stored in the task's
        /// parameter table after the first scan; later calls read them back with these same keys.
        /// </summary>
        const string MatrixObjectKey = "MatrixObject";
        const string ScanDetailObjectKey = "ScanDetailObject";
        const string SpecialHandlingMessage = "Special Handling Reqired";
        /// <summary>
        /// Written in lower case because IsContainCOMErrors lowercases the message before searching
        /// for this phrase and the next one.
        /// </summary>
        const string COMException = "comexception";
        const string COM_Exception = "com exception";

        /// <summary>
        /// Constructor
        /// </summary>
        public WMI()
        {
            moduleName = "WMIModule.dll";
        }

        #region public methods
        /// <summary>
        /// Execute the task.
        /// </summary>
        /// <param name="taskParameter">Task parameters</param>
        /// <returns>result of task</returns>
        public override DTOResponse Execute(DTORequest taskParameter)
        {
            DTOResponse returnData = null;
            try
            {
                // The first attempt runs with special handling off. A COM-looking error therefore
                // comes back as COMExceptionSpecialHandlingRequired instead of a response, which
                // gives the catch blocks below one chance to retry.
                returnData = ExecuteWMITask(ref taskParameter, false);
            }
            catch (WaitForNextPollingException ex)
            {
                Logger.DebugFormat("TASKID = {0} Executing second scan for the delta values.. Exception: {1}",
                taskParameter.TaskID, ex.Message);
                // The first call has already parsed the task and cleared its first-scan flag, so
                // this second call reads the cached matrix and compares against the old values
                // stored by the first pass. A second WaitForNextPollingException here is not
                // caught; a COM error gives a 201 response, as after the COM retry below.
                returnData = ExecuteWMITask(ref taskParameter, true);
            }
            catch (COMExceptionSpecialHandlingRequired ex)
            {
                System.Threading.Thread.Sleep(20 * 1000); //Sleep 20 seconds for the error to go away
                Logger.DebugFormat("TASKID = {0} Executing second scan for COM Related error. Exception: {1}",
                    taskParameter.TaskID, ex.Message);
                // The retry passes true, so a repeated COM-looking error becomes a 201 or 103
                // response inside ExecuteWMITask instead of being thrown again. Only one retry is
                // made.
                returnData = ExecuteWMITask(ref taskParameter, true);
            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled)
                    Logger.ErrorFormat("TASKID = {0} Execute: Generic Error .Error message = {1}", taskParameter.TaskID, "201 " + ex.Message);
                // Reached only for exceptions from the first call. An exception thrown by a retry
                // inside one of the catch blocks above is not handled by this sibling catch.
                returnData = new DTOResponse(taskParameter.TaskID.ToString(),
                    Utility.GetCurrentTimeString(),
                    "201 " + ex.Message);
            }

            if (Logger.IsDebugEnabled)
                Logger.DebugFormat("Execute: End. Task ID = {0}", taskParameter.TaskID);

            return returnData;
        }

        /// <summary>
        /// Generate the DTOResponse object
        /// </summary>
        /// <param name="dataReport">The Report Data object</param>
        /// <param name="taskId">Task ID</param>
        /// <returns>DTO Result</returns>
        T_Data[] GenerateDTOResponse(ReportDataCollection dataReport, string taskId)
        {
            // Every report entry with exactly one value goes into one shared T_Data, each entry
            // with more values gets its own T_Data, and entries with no value are dropped. For
            // counts 1, 3, 0, 1 this gives two records: the three-value list first, then one
            // record holding the two single values. Returns null when no entry has a value.
            int dataSize = dataReport.Count;
            int singleCookedDataCount = 0;
            int listCookedDataCount = 0;
            int totalCookedDataArraySize = 0;

            if (Logger.IsDebugEnabled)
                Logger.DebugFormat(" GenerateDTOResponse: Started. TaskId = {0}", taskId);

            for (int i = 0; i < dataSize; i++)
            {

                if (dataReport[i].Count == 1)
                {
                    singleCookedDataCount++;
                }
                else if (dataReport[i].Count > 1)
                {
                    listCookedDataCount++;
                }
            }

            // One slot for each multi-value entry, plus one shared slot if any single-value entry
            // exists. The total only decides whether anything is built, since the ArrayList grows
            // on its own.
            totalCookedDataArraySize = listCookedDataCount;

            if (singleCookedDataCount > 0)
            {
                totalCookedDataArraySize = listCookedDataCount + 1;
            }

            if (totalCookedDataArraySize > 0)
            {
                ArrayList dataArray = new ArrayList();
                T_Data singleCookedData = null;

                if (singleCookedDataCount > 0)
                {
                    singleCookedData = new T_Data();
                    // Sized exactly by the counting loop above, so k in the second loop runs from
                    // 0 to singleCookedDataCount - 1.
                    singleCookedData.Cooked = new T_Cooked[singleCookedDataCount];
                }

                int k = 0;
                for (int i = 0; i < dataSize; i++)
                {
                    ReportData r = dataReport[i];
                    int rc = r.Count;
                    if (rc == 1)
                    {
                        T_Cooked c = new T_Cooked();
                        c.CookedData = r[0].DataValue;
                        c.ScanDetail = r[0].DataName;
                        singleCookedData.Cooked[k] = c;
                        k++;
                    }
                    else if (rc > 1)
                    {
                        T_Data listCookedData = new T_Data();
                        listCookedData.Cooked = new T_Cooked[rc];

                        for (int j = 0; j < rc; j++)
                        {
                            listCookedData.Cooked[j] = new T_Cooked();
                            listCookedData.Cooked[j].CookedData = r[j].DataValue;
                            listCookedData.Cooked[j].ScanDetail = r[j].DataName;
                        }
                        // taskId always holds digits, because ExecuteWMITask either leaves it as
                        // "0" or produces it from an int, so this parse does not fail.
                        listCookedData.TaskID = Convert.ToInt32(taskId);
                        listCookedData.LocalScanTime = Utility.GetCurrentTimeString();
                        dataArray.Add(listCookedData);
                    }
                }

                // The shared single-value record is added after all list records, so when it
                // exists it is the last element of the returned array.
                if (singleCookedData != null)
                {
                    singleCookedData.TaskID = Convert.ToInt32(taskId);
                    singleCookedData.LocalScanTime = Utility.GetCurrentTimeString();
                    dataArray.Add(singleCookedData);
                }

                return (T_Data[])dataArray.ToArray(typeof(T_Data));
            }
            return null;
        }

        /// <summary>
        /// Clear the cached variable value.
        /// </summary>
        /// <param name="matrixList">The all the matrix list.</param>
        void ClearCachedMatrixData(Collection<Matrix> matrixList)
        {
            // Called from ExecuteWMITask's finally block after every attempt. A variable with a
            // delta value and at least one current value gets its first current value as its only
            // old value and its current scan time as its last scan time. Every other variable just
            // has its current values emptied.
            if (Logger.IsDebugEnabled)
                Logger.DebugFormat("ClearCachedMatrixData: begin");

            try
            {
                // A null or empty list is skipped; matrix is still null when the task id check or
                // parsing failed before it was assigned.
                if ((matrixList != null) && (matrixList.Count > 0))
                {
                    StringBuilder sb = new StringBuilder();
                    int j;
                    Variable curVar;
                    string key;
                    string timeKey;

                    foreach (Matrix matrix in matrixList)
                    {
                        for (j = 0; j < matrix.Variables.Count; j++)
                        {
                            curVar = matrix.Variables[j];

                            if (curVar.HasDeltaValue && (curVar.CurValue.Count >= 1))
                            {
                                // Update old value for the variable.
                                sb.Remove(0, sb.Length);
                                // The builder is emptied before each key because it is reused. The
                                // key has the shape
                                // MatrixPrefix.MatrixIndex.VarPrefix.VarIndex.VarOldValueKey, so
                                // matrix 2, variable 5 gives
                                // "<MatrixPrefix>.2.<VarPrefix>.5.<VarOldValueKey>".
                                key = sb.AppendFormat("{0}.{1}.{2}.{3}.{4}",
                                    MatrixParser.MatrixPrefix,
                                    curVar.MatrixIndex.ToString(),
                                    MatrixParser.VarPrefix,
                                    curVar.VarIndex.ToString(),
                                    MatrixParser.VarOldValueKey).ToString();

                                // Update last scan time.
                                sb.Remove(0, sb.Length);
                                timeKey = sb.AppendFormat("{0}.{1}.{2}.{3}.{4}",
                                    MatrixParser.MatrixPrefix,
                                    curVar.MatrixIndex.ToString(),
                                    MatrixParser.VarPrefix,
                                    curVar.VarIndex.ToString(),
                                    MatrixParser.VarOldTimeStampKey).ToString();

                                if (Logger.IsDebugEnabled)
                                    Logger.DebugFormat("SynchronizeVariableValue: update the old value of variable {0}. Key = {1}, Value = {2}",
                                        curVar.Name, key, (string)curVar.CurValue[0]);
                                if (Logger.IsDebugEnabled)
                                    Logger.DebugFormat("SynchronizeVariableValue: update the last scan time of variable {0}. Key = {1}, Value = {2}",
                                        curVar.Name, timeKey, curVar.CurScanTime.ToString());

                                // Only CurValue[0] is carried over. When a variable had several
                                // current values, the others are not kept as old values.
                                curVar.OldValue.Clear();
                                curVar.OldValue.Add(curVar.CurValue[0]);
                                curVar.CurValue.Clear();
                                curVar.LastScanTime = curVar.CurScanTime;
                            }
                            else
                            {
                                //variable does not have a delta value.
                                curVar.CurValue.Clear();
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so this cleanup, which runs in a finally block,
                // never replaces the scan's result or the exception being passed to Execute.
                if (Logger.IsErrorEnabled)
                    Logger.ErrorFormat("ClearCachedMatrixData: exception caught: {0}", ex.Message);
            }

            if (Logger.IsDebugEnabled)
                Logger.DebugFormat("ClearCachedMatrixData: end");
        }

        /// <summary>
        /// Dump the task parameter
        /// </summary>
        /// <returns>ArrayList of task parameter(s)</returns>
        public virtual ArrayList DumpTaskParameter()
        {
            // The base version returns no parameters; derived classes may override it.
            return null;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Execute the WMI task.
        /// </summary>
        /// <param name="taskParameter">The task parameter passed by the agent.</param>
        /// <returns>The DTO result</returns>
        private DTOResponse ExecuteWMITask(ref DTORequest taskParameter, bool SpecialHandling)
        {
            // The steps run in order: read the target and task id, get the matrix and scan detail,
            // open a WMI connection, run the controller and pack its report. Known exception types
            // become error responses. WaitForNextPollingException is always thrown on to Execute,
            // and COM-looking errors are thrown on only while SpecialHandling is false.
            Collection<Matrix> matrix = null;
            Collection<ScanDetail> scanDetail = null;
            MatrixController matrixController = null;
            DTOResponse result = null;
            ReportDataCollection dataReport = null;
            WMIConnection wc = null;
            // Stays "0" when the task id is missing, so the error response still carries a task
            // id.
            string taskId = "0";
            string matrixURI = null;

            try
            {
                if (Logger.IsDebugEnabled) Logger.DebugFormat("Execute: Started.");

                matrixURI = MatrixParser.ParseString(taskParameter.getTaskParameter(),
                     Keys.TARGET_URI);

                if (taskParameter.getTaskParameter()[Keys.TASK_ID] != null)
                {
                    // The cast expects the stored task id to be a boxed int. Any other type throws
                    // InvalidCastException, which ends in the generic catch below.
                    taskId = Convert.ToString((int)taskParameter.getTaskParameter()[Keys.TASK_ID]);
                }
                else
                {
                    if (Logger.IsErrorEnabled) Logger.Error("Execute: task id is missing.");
                    throw new InvalidParameterException("102 " + NLocalMsg.Get_Exception_String("AG_ERR_MIS_009"));
                }

                if (Logger.IsDebugEnabled)
                    Logger.DebugFormat("Execute: TargetURI = {0}, TaskID ={1}",
                        matrixURI, taskId);

                // On the first scan the raw parameter table is replaced by one that holds only the
                // parsed objects, the task id and the target URI, and the first-scan flag is
                // cleared. Later calls and the retries in Execute therefore skip parsing.
                if (taskParameter.isFirstScan())
                {
                    //First Time scanning.
                    if (Logger.IsDebugEnabled) Logger.DebugFormat("Execute: First time scan.");

                    matrix = MatrixParser.ParseMatrix(
                        taskParameter.getTaskParameter(),
                        Logger);

                    scanDetail = MatrixParser.ParseScanDetail(
                       taskParameter.getTaskParameter(),
                       Logger);

                    Hashtable newTaskParams = new Hashtable();
                    newTaskParams.Add(MatrixObjectKey, matrix);
                    newTaskParams.Add(ScanDetailObjectKey, scanDetail);
                    newTaskParams.Add(Keys.TASK_ID, taskParameter.getTaskParameter()[Keys.TASK_ID]);
                    newTaskParams.Add(Keys.TARGET_URI, taskParameter.getTaskParameter()[Keys.TARGET_URI]);
                    taskParameter.SetTaskParameters(newTaskParams);
                    taskParameter.setFirstScan(false);
                }
                else
                {
                    //Not the first time scanning for this task
                    if (Logger.IsDebugEnabled)
                        Logger.DebugFormat("Execute: Read matrix, scan detail objects from cache.");

                    // These casts rely on the table written by the first-scan branch. The Matrix
                    // objects read here still hold the old values and scan times set by
                    // ClearCachedMatrixData on earlier runs.
                    matrix = (Collection<Matrix>)taskParameter.getTaskParameter()[MatrixObjectKey];
                    scanDetail = (Collection<ScanDetail>)taskParameter.getTaskParameter()[ScanDetailObjectKey];
                }

                // Dump the parsing result.
                string parsingResult = MatrixParser.DumpMatrixIntoString(matrix, scanDetail);
                string[] resultLines = parsingResult.Split('\n');
                if (resultLines != null && resultLines.Length > 0)
                {
                    if (Logger.IsDebugEnabled) Logger.DebugFormat("Exceute: Dump parsing result:");
                    foreach (string rsl in resultLines)
                    {
                        if (Logger.IsDebugEnabled) Logger.DebugFormat("Execute:  {0}", rsl);
                    }
                }

                // Process the matrix, scan detail.
                matrixController = new MatrixController(false);

                if (new System.Version(ApplianceConfig.Instance.ApplianceVersion) <= new System.Version("9.0.0.1069") )
                {
                    wc = GetWMIConnection(matrixURI,
                          "root\\cimv2",
                          CredentialsConfig.Instance.AgentUserName,
                          CredentialsConfig.Instance.AgentPassword,
                          taskId);
                }
                else
                {
                    wc = GetWMIConnection64bitSupported(matrixURI,
                          "root\\cimv2",
                          CredentialsConfig.Instance.AgentUserName,
                          CredentialsConfig.Instance.AgentPassword,
                          taskId);
                }



                // Run gets the cached Matrix objects themselves, and the finally block later reads
                // and clears CurValue on these same objects.
                dataReport = matrixController.Run(wc, matrix, scanDetail);

                T_Data[] resultData = GenerateDTOResponse(dataReport, taskId);

                // Null means no report entry had any value; an empty response is returned in that
                // case.
                if (resultData != null)
                {
                    result = new DTOResponse(resultData);
                }
                else
                {
                    result = new DTOResponse();
                }

            }
            catch (WaitForNextPollingException ex)
            {
                // Passed on so Execute can run the delta scan. The finally block still runs first,
                // so current values are already moved into old values before that second call.
                throw new WaitForNextPollingException(ex.Message);
            }
            catch (InvalidParameterException ex)
            {
                if (Logger.IsErrorEnabled)
                    Logger.ErrorFormat("TASKID = {0} Execute: Misconfig .Error message = {1}", taskId, "102 " + ex.Message);

                result = new DTOResponse(taskId,
                    Utility.GetCurrentTimeString(),
                    "102 " + ex.Message);
            }
            catch (WMIUnreachableException ex)
            {
                // Added special handling required flag to reduce amount of Script timeouts. 
                if (!SpecialHandling && IsContainCOMErrors(ex.Message))
                {
                    Logger.DebugFormat("TASKID = {0} Execute: COM Exception found, set Special handling required to TRUE. Exception: {1}", taskId, ex.Message);
                    // Only the first attempt escalates. On the retry SpecialHandling is true, and
                    // the same error becomes the 201 response below.
                    throw new COMExceptionSpecialHandlingRequired(ex.Message);
                }

                if (Logger.IsErrorEnabled)
                    Logger.ErrorFormat("TASKID = {0} Execute: Misconfig .Error message = {1}", taskId, "201 " + ex.Message);

                result = new DTOResponse(taskId,
                    Utility.GetCurrentTimeString(),
                    "201 " + ex.Message);
            }
            catch (WMIAccessDenyException ex)
            {
                // Added special handling required flag to reduce amount of Script timeouts. 
                if (!SpecialHandling && IsContainCOMErrors(ex.Message))
                {
                    Logger.DebugFormat("TASKID = {0} Execute: COM Exception found, set Special handling required to TRUE. Exception: {1}", taskId, ex.Message);
                    // As above, but on the retry this error becomes a 103 response instead of a
                    // 201.
                    throw new COMExceptionSpecialHandlingRequired(ex.Message);
                }

                if (Logger.IsErrorEnabled)
                    Logger.ErrorFormat("TASKID = {0} Execute: Misconfig .Error message = {1}", taskId, "103 " + ex.Message);

                result = new DTOResponse(taskId,
                    Utility.GetCurrentTimeString(),
                    "103 " + ex.Message);
            }
            catch (GenericException ex)
            {
                // Added special handling required flag to reduce amount of Script timeouts. 
                if (!SpecialHandling && IsContainCOMErrors(ex.Message))
                {
                    Logger.DebugFormat("TASKID = {0} Execute: COM Exception found, set Special handling required to TRUE. Exception: {1}", taskId, ex.Message);
                    throw new COMExceptionSpecialHandlingRequired(ex.Message);
                }

                if (Logger.IsErrorEnabled)
                    Logger.ErrorFormat("TASKID = {0} Execute: Misconfig .Error message = {1}", taskId, "201 " + ex.Message);

                result = new DTOResponse(taskId,
                    Utility.GetCurrentTimeString(),
                    "201 " + ex.Message);
            }

            catch (Exception ex)
            {
                // Added special handling required flag to reduce amount of Script timeouts. 
                if (!SpecialHandling && IsContainCOMErrors(ex.Message))
                {
                    Logger.DebugFormat("TASKID = {0} Execute: COM Exception found, set Special handling required to TRUE. Exception: {1}", taskId, ex.Message);
                    throw new COMExceptionSpecialHandlingRequired(ex.Message);
                }

                if (Logger.IsErrorEnabled)
                    Logger.ErrorFormat("TASKID = {0} Execute: Generic Error .Error message = {1}", taskId, "201 " + ex.Message);

                result = new DTOResponse(taskId,
                    Utility.GetCurrentTimeString(),
                    "201 " + ex.Message);
            }
            finally
            {
                // Runs on every path, including the exceptions thrown on to Execute, so variables
                // are rolled over and the connection released before any retry.
                ClearCachedMatrixData(matrix);

                // wc is still null when the failure came before a connection was created.
                if (wc != null)
                {
                    // Clean up
                    wc.Disconnect();
                    wc = null;
                }
            }

            if (Logger.IsDebugEnabled)
                Logger.DebugFormat("Execute: End. Task ID = {0}", taskId);

            return result;
        }

        private bool IsContainCOMErrors(string errorMsg)
        {
            if (string.IsNullOrEmpty(errorMsg))
            {
                return false;
            }

            // Null or empty messages never match. The two error identifiers are matched
            // case-sensitively and the two phrases in lower case, so "Unexpected COMException" and
            // "COM Exception" both return true.
            if (errorMsg.Contains("AG_ERR_WMI_005") || errorMsg.Contains("AG_ERR_WMIREG_002") || errorMsg.ToLower().Contains(COMException)
                || errorMsg.ToLower().Contains(COM_Exception))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns a non 64 bit supporting WMI connection
        /// </summary>
        /// <param name="targetURI"></param>
        /// <param name="WMINameSpace"></param>
        /// <param name="WMIUserName"></param>
        /// <param name="WMIPassword"></param>
        /// <param name="taskId"></param>
        /// <returns></returns>
        private WMIConnection GetWMIConnection(string targetURI, string WMINameSpace, string WMIUserName, string WMIPassword, string taskId)
        {
            WMIConnection wc = null;

            if (Logger.IsDebugEnabled)
                Logger.Debug("Execute: WMI Connect with out x64bit handling.");

            // Builds the connection from host name and credentials through property setters,
            // without the 64-bit flag that GetWMIConnection64bitSupported passes.
            wc = new WMIConnection();
            wc.HostName = targetURI;
            wc.UserName = WMIUserName;
            wc.Password = WMIPassword;
            // The nested if has no braces, so the user name is logged only when an agent user name
            // is set and debug logging is on.
            if (CredentialsConfig.Instance.AgentUserName != null)
                if (Logger.IsDebugEnabled)
                    Logger.DebugFormat("Execute: WMI Credential:{0}.", WMIUserName);

            return wc;
        }

        /// <summary>
        /// Returns an 64 bit supporting WMI connection
        /// </summary>
        /// <param name="targetURI"></param>
        /// <param name="WMINameSpace"></param>
        /// <param name="WMIUserName"></param>
        /// <param name="WMIPassword"></param>
        /// <param name="taskId"></param>
        /// <returns></returns>
        private WMIConnection GetWMIConnection64bitSupported(string targetURI, string WMINameSpace, string WMIUserName, string WMIPassword, string taskId)
        {
            WMIConnection wc = null;
            // Starts as false, so a remote target whose architecture query returns anything other
            // than X64Bit gets a connection without the 64-bit flag.
            bool appliance64Bit = false;

            // For the local machine, or when the agent is deployed as software, the appliance's
            // own bitness is used. Only other remote targets are asked over WMI for their OS
            // architecture.
            if (Utility.IsLocalHost(targetURI) || ApplianceConfig.Instance.DeployType == ApplianceConfig.AgentDeployType.Software)
            {
                appliance64Bit = ApplianceConfig.Instance.Is64Bit;
            }
            else if (WMIHelper.GetOSArchitecture(targetURI, WMIUserName, WMIPassword) ==
                    WMIHelper.OSArchitecture.X64Bit)
            {
                appliance64Bit = true;
            }

            if (Logger.IsWarnEnabled)
                Logger.WarnFormat("Execute: TaskID ={0}, TargetURI = {1},  UserName= {2}, Use64BitFlag = {3}",
                    taskId, targetURI, WMIUserName, appliance64Bit);

            // Unlike GetWMIConnection, this constructor also receives the namespace and the 64-bit
            // flag.
            wc = new WMIConnection(targetURI,
                        WMINameSpace,
                        WMIUserName,
                        WMIPassword, appliance64Bit);
            return wc;
        }
        #endregion
    }
}
