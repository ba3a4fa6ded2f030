/*
 * Turns collected variable values, grouped in matrices, into report items by running each scan
 * detail's recipe in list order. ProcessScanDetails first indexes every matrix variable by name in
 * m_varMap. It then sends each scan detail, by its type, to the list, compare, string/boolean or
 * math handler, and each handler appends ReportData entries to m_dataToReport, which DataToReport
 * exposes. Math results are written back into m_varMap under the scan detail's name, so a scan
 * detail can read the result of an earlier one but not of a later one. Handlers change the shared
 * Variable objects (pruning null data, setting HasDeltaValue), and a math recipe that needs a
 * previous poll's value is only signalled through WaitForNextPollingException after every scan
 * detail has run. Whether Double is accepted, and which type-matching rules apply, depends on the
 * appliance version read from ApplianceConfig.
 */
using System;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Collections;
using System.Text;
using System.Globalization;
using dradaria.agent.framework;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.wmi.common;
using dradaria.agent.framework.util;

namespace dradaria.agent.module.GenericWMIModule.GenericMatrix
{
    /// <summary>
    /// Process the input parameters.
    /// </summary>
    public class RecipeProcessor
    {

        #region Local memeber variable
        /// <summary>
        /// When false, ProcessMatrixList strips null entries from every variable of the matrix
        /// before counting instances. The removal changes the shared Variable objects, so later
        /// scan details see the pruned values too.
        /// </summary>
        private bool m_allowNullData;
        /// <summary>
        /// Matrices in the order given to the constructor. A "$MatrixN" list recipe indexes this
        /// collection with N, and compare recipes use a variable's MatrixIndex to reach its
        /// matrix's Comparings and FilterType here.
        /// </summary>
        private Collection<Matrix> m_matrixList;
        /// <summary>
        /// Processed strictly in this order, which matters because a math result becomes visible in
        /// m_varMap only to the scan details after it.
        /// </summary>
        private Collection<ScanDetail> m_scanDetailList;
        /// <summary>
        /// Maps a variable name to its Variable, using Hashtable's default case-sensitive string
        /// equality. Hashtable.Add throws ArgumentException on a name already present, whether the
        /// duplicate comes from two matrices or from a math result named like an existing variable.
        /// </summary>
        private Hashtable m_varMap = new Hashtable();
        /// <summary>
        /// Collects one ReportData per reported row or value across all scan details. It is never
        /// cleared, so items from scan details processed before an exception stay in it.
        /// </summary>
        private ReportDataCollection m_dataToReport = new ReportDataCollection();
        #endregion

        #region constructor
        /// <summary>
        /// Hidden so that instances are built through the public constructor, which supplies the
        /// matrix and scan detail lists.
        /// </summary>
        private RecipeProcessor()
        {

        }
        /// <summary>
        /// Read after ProcessScanDetails. The same collection instance is returned, so the caller
        /// also sees partial results when processing stopped on an exception.
        /// </summary>
        public ReportDataCollection DataToReport
        {
            get
            {
                return m_dataToReport;
            }
        }
        /// <summary>
        /// Stores the caller's collections by reference without copying them. The Variable objects
        /// inside them are modified during processing.
        /// </summary>
        public RecipeProcessor(Collection<Matrix> matrixs, Collection<ScanDetail> scanDetails, bool allowNullData)
        {
            m_matrixList = matrixs;
            m_scanDetailList = scanDetails;
            m_allowNullData = allowNullData;
        }
        #endregion



        /// <summary>
        /// One static logger shared by all instances. Most output is guarded by the Is...Enabled
        /// checks so that messages are only formatted when that level is on.
        /// </summary>
        static private dradaria.agent.framework.AgentLog Logger = new dradaria.agent.framework.AgentLog(log4net.LogManager.GetLogger(typeof(RecipeProcessor)));

        /// <summary>
        /// Create variable hashtable.
        /// </summary>
        /// <param name="matrixs"></param>
        private void CreateVarMap(Collection<Matrix> matrixs)
        {
            // Indexes each variable of each matrix by its Name, skipping matrices whose Variables
            // is null. Entries are added, not replaced, so this must run once per instance: a
            // second call re-adds every name and Hashtable.Add throws.
            foreach (Matrix matrix in matrixs)
            {
                if (matrix.Variables != null)
                {
                    foreach (Variable var in matrix.Variables)
                    {
                        m_varMap.Add(var.Name, var);
                    }
                }
            }

        }

        /// <summary>
        /// Process raw data in matrixs according to recipies in scan details.
        /// </summary>
        public void ProcessScanDetails()
        {
            //create variable map.
            CreateVarMap(m_matrixList);
            // CreateVarMap has already run, so every handler can look variables up by name. This
            // flag is set when any math recipe needs a value from a previous poll; the loop keeps
            // going so the other scan details are still reported, and the wait is signalled only
            // after the loop.
            bool isSecondPollRequired = false;
            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("ProcessScanDetails: Start to process scan details. Count = {0}", m_scanDetailList.Count);
            }
            // check framework for selective execution of New Framework changes
            Logger.DebugFormat("ProcessScanDetails framework check");
            // process each scan details serially. Details may rely on the results of the preceeding data.
            for (int i = 0; i < m_scanDetailList.Count;i++ )
            {
                // The appliance version is parsed on every iteration, and new Version throws if
                // ApplianceVersion is not a dotted numeric string. At or below the fixed version
                // the inline switch is used; it has no Double case, so a Double scan detail
                // reaches the default branch and throws InvalidParameterException. Above that
                // version, ProcessScandetails accepts Double as a math type.
                Version appversion = new Version(dradaria.agent.framework.ApplianceConfig.Instance.ApplianceVersion);
                if (appversion <= new Version("11.1.0.647"))
                {
                    Logger.DebugFormat("ProcessScanDetails old framework");
                    switch (m_scanDetailList[i].ScanDetailType)
                    {
                        case AgentDataType.GenericWMILIST:
                            ProcessList(i);
                            break;
                        case AgentDataType.GenericWMICOMPARE:
                            ProcessCompare(i);
                            break;
                        case AgentDataType.GenericWMIBOOLEANRECIPE:
                            ProcessBooleanRecipe(i);
                            break;
                        case AgentDataType.String:
                            ProcessString(i, false);
                            break;
                        case AgentDataType.TimeStamp:
                            ProcessTimeStamp(i);
                            break;
                        case AgentDataType.GenericWMIUINT:
                        case AgentDataType.GenericWMIINT:
                        case AgentDataType.Byte:
                        case AgentDataType.SByte:
                        case AgentDataType.UInt16:
                        case AgentDataType.Int16:
                        case AgentDataType.UInt32:
                        case AgentDataType.Int32:
                        case AgentDataType.UInt64:
                        case AgentDataType.Int64:
                        case AgentDataType.Decimal:
                            // A WaitForNextPollingException from a math recipe is absorbed here so
                            // the remaining scan details still run. Any other exception leaves
                            // this method at once and skips the rest of the list.
                            try
                            {

                                ProcessMathRecipe(i);

                            }
                            catch (WaitForNextPollingException)
                            {
                                // Only the flag is set. The scan detail that threw adds nothing,
                                // and processing moves on to the next index.
                                isSecondPollRequired = true;
                            }
                            break;
                        // An unknown type stops the whole run: nothing after this index is
                        // processed, while items already added to m_dataToReport remain.
                        default:
                            StringBuilder errMsg = new StringBuilder();
                            errMsg.AppendFormat("Invalid Scandetail type. Index = {0}. Type = {1}", i, m_scanDetailList[i].ScanDetailType);
                            if (Logger.IsErrorEnabled)
                            {
                                Logger.Error(errMsg.ToString());
                            }
                            throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_027", "AG_ERR_WMI_034", i.ToString()));
                    }
                }
                else
                {
                    // process new framework
                    ProcessScandetails(m_scanDetailList[i].ScanDetailType, Logger, ref isSecondPollRequired ,  i);
                }
            }
            // Raised only after all scan details ran, so the caller gets both the partial
            // DataToReport and the signal to poll again. The scan details that needed old values
            // reported nothing this time.
            if (isSecondPollRequired) throw new WaitForNextPollingException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_005"));
        }

        /// <summary>
        /// Process the scan detail according to its type
        /// </summary>
        /// <param name="scandetail">AgentDataType</param>
        /// <param name="logger">Error logger writer</param>
        /// <param name="isSecondPollRequired">Flag to indicate need to poll second time</param>
        /// <param name="i">Index of the item requiring processing</param>
        public void ProcessScandetails(AgentDataType scandetail, IAgentLog logger, ref bool isSecondPollRequired ,int i)
        {
            // Same dispatch as the inline switch in ProcessScanDetails, with AgentDataType.Double
            // added to the math group. isSecondPollRequired is only ever set to true here, never
            // cleared, so the caller's accumulated value survives across calls. The error text
            // reads the type again from m_scanDetailList[i], so i must be a valid index into that
            // list.
            switch (scandetail)
            {
                case AgentDataType.GenericWMILIST:
                    ProcessList(i);
                    break;
                case AgentDataType.GenericWMICOMPARE:
                    ProcessCompare(i);
                    break;
                case AgentDataType.GenericWMIBOOLEANRECIPE:
                    ProcessBooleanRecipe(i);
                    break;
                case AgentDataType.String:
                    ProcessString(i, false);
                    break;
                case AgentDataType.TimeStamp:
                    ProcessTimeStamp(i);
                    break;
                case AgentDataType.GenericWMIUINT:
                case AgentDataType.GenericWMIINT:
                case AgentDataType.Byte:
                case AgentDataType.SByte:
                case AgentDataType.UInt16:
                case AgentDataType.Int16:
                case AgentDataType.UInt32:
                case AgentDataType.Int32:
                case AgentDataType.UInt64:
                case AgentDataType.Int64:
                case AgentDataType.Decimal:
                case AgentDataType.Double:
                    try
                    {

                        ProcessMathRecipe(i);

                    }
                    catch (WaitForNextPollingException)
                    {
                        isSecondPollRequired = true;
                    }
                    break;
                default:
                    StringBuilder errMsg = new StringBuilder();
                    errMsg.AppendFormat("Invalid Scandetail type. Index = {0}. Type = {1}", i, m_scanDetailList[i].ScanDetailType);
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.Error(errMsg.ToString());
                    }
                    throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_027", "AG_ERR_WMI_034", i.ToString()));
            }
        }

        /// <summary>
        /// Process list recipe. 
        /// Note: Type AgentDataType.GenericWMILIST
        /// </summary>
        /// <param name="scanDetailIndex"></param>
        private void ProcessList(int scanDetailIndex)
        {
            // A list recipe is "$" followed either by "MatrixN", which reports every instance row
            // of matrix N, or by a variable name, which reports that variable as one item. Spaces
            // and + - * / are rejected after the '$' is stripped, so a list recipe carries no
            // arithmetic.
            string recipe = m_scanDetailList[scanDetailIndex].ScanDetailRecipe;

            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("ProcessList: Start. Index = {0}, Recipe = {1}", scanDetailIndex, recipe);
            }

            if (recipe != null)
            {
                recipe = recipe.Trim();
            }
            StringBuilder errMsg = new StringBuilder();
            // Trimming first makes a recipe of only spaces count as empty.
            if (String.IsNullOrEmpty(recipe))
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessList: Empty recipe. Index ={0}", scanDetailIndex);
                }
                errMsg.AppendFormat("Empty recipe. Index = {0}", scanDetailIndex);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_026", 2) + recipe);
            }
            if (recipe[0] != '$')
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessList: Invalid Recipe. Index = {0}. Recipe = {1}", scanDetailIndex, recipe);
                }
                errMsg.AppendFormat("Invalid recipe. Index = {0}. Recipe = {1}", scanDetailIndex, recipe);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_026", 2) + recipe);
            }
            recipe = recipe.Remove(0, 1);
            if (recipe.IndexOfAny(new char[] { ' ', '+', '-', '*', '/' }) != -1)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessList: Mathematic operator found in the recipe of \"List\" type. Index = {0}. Recipe = ${1}", scanDetailIndex, recipe);
                }
                errMsg.AppendFormat("Mathematic operator found in the recipe of \"List\" type. Index = {0}. Recipe = ${1}", scanDetailIndex, recipe);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_014", "AG_ERR_INV_026" + recipe));
            }

            //Recipe $MatrixX
            if ((recipe.Length > "Matrix".Length) && (String.Compare(recipe.Substring(0, "Matrix".Length), "Matrix", true) == 0))
            {
                // The "Matrix" prefix is compared case-insensitively and must be followed by at
                // least one more character, so "$Matrix" alone goes to the variable branch with
                // the name "Matrix". Any variable whose name starts with "Matrix" is taken as a
                // matrix reference, so "$MatrixName" fails the integer conversion below.
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("ProcessList: Matrix List found. Index = {0}, Recipe ={1}", scanDetailIndex, recipe);
                }
                int matrixIndex;
                try
                {
                    // Parses the text after the prefix, e.g. "Matrix2" gives 2. A non-numeric
                    // tail, or one too large for Int32, is turned into InvalidParameterException
                    // by the catch.
                    matrixIndex = System.Convert.ToInt32(recipe.Remove(0, "Matrix".Length));
                }
                catch
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("ProcessList: Invalid matrix index in recipe : {0}", recipe);
                    }
                    errMsg.AppendFormat("Invalid matrix index. Index = {0}. Recipe = ${1}", scanDetailIndex, recipe);
                    throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_008", scanDetailIndex));
                }
                // Valid indexes run from 0 to Count - 1; with three matrices, "$Matrix3" is
                // rejected here.
                if (matrixIndex < 0 || matrixIndex >= m_matrixList.Count)
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("ProcessList: Matrix Index ({0}) is out of bound.", matrixIndex);
                    }
                    errMsg.AppendFormat("Matrix index is out of boud in the  Scandetail recipe. Index = {0}. Recipe = {1}", scanDetailIndex, recipe);
                    throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_009", scanDetailIndex));
                }
                // The rows carry the matrix variables' names; the scan detail's own name does not
                // appear in them.
                ProcessMatrixList(scanDetailIndex, matrixIndex);
            }
            else
            //Recipe is $VarName
            {
                ProcessVarList(scanDetailIndex, recipe);
            }
        }

        /// <summary>
        /// Reports the named variable as a single GenericWMILIST item under the scan detail's name,
        /// with the Variable's own ToString as its value. varName already has its '$' removed.
        /// Because m_varMap also holds math results of earlier scan details, those can be listed
        /// too; an unknown name throws InvalidParameterException.
        /// </summary>
        private void ProcessVarList(int scanDetailIndex, string varName)
        {
            string recipe = m_scanDetailList[scanDetailIndex].ScanDetailRecipe;
            if (String.IsNullOrEmpty(varName))
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessVarList: Empty or null variable name.");
                }
                StringBuilder errMsg = new StringBuilder();
                errMsg.AppendFormat("Variable name is empty or null in the recipe. Index = {0}, Recipe ={1}", scanDetailIndex, recipe);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_010", scanDetailIndex));
            }
            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("ProcessVarList: Start. Index = {0}, var name = {1}", scanDetailIndex, varName);
            }


            Variable var = (Variable)m_varMap[varName];
            if (var == null)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessVarList: Null reference to variable object. variable name = {0}", varName);
                }
                StringBuilder errMsg = new StringBuilder();
                errMsg.AppendFormat("Null reference to variable object when process scan detail. variable name = {0}, index = {1}, recipe = {2}", varName, scanDetailIndex, recipe);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_011", "AG_ERR_WMI_034", scanDetailIndex.ToString()));
            }
            //add varibale value into Report data 

            ReportData reportData = new ReportData();
            ReportDataItem dataItem = new ReportDataItem();
            dataItem.DataName = m_scanDetailList[scanDetailIndex].ScanDetailName;
            dataItem.DataType = AgentDataType.GenericWMILIST;
            dataItem.DataValue = var.ToString();
            reportData.AddDataItem(dataItem);
            // Added as its own ReportData, so a variable list yields exactly one row.
            m_dataToReport.Add(reportData);

        }


        /// <summary>
        /// Process variables in matrix.
        /// </summary>
        /// <param name="matrixIndex"></param>
        private void ProcessMatrixList(int scanDetailIndex, int matrixIndex)
        {
            // Reports matrix matrixIndex as rows: one ReportData per instance index n, with one
            // item per variable holding that variable's n-th value. All variables must end with
            // the same instance count and at least one instance, otherwise
            // InvalidParameterException is thrown before anything is added. Variables must be
            // non-null here, unlike in CreateVarMap.
            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("ProcessMatrixList: Start. scan detail index = {0}, matrix index = {1}", scanDetailIndex, matrixIndex);
            }
            string recipe = m_scanDetailList[scanDetailIndex].ScanDetailRecipe;
            if (recipe != null)
            {
                recipe = recipe.Trim();
            }

            StringBuilder errMsg = new StringBuilder();
            Matrix matrix = m_matrixList[matrixIndex];
            int numberOfInstances = 0;
            // Pruning and counting happen in one pass, so variable 0's count after pruning is the
            // reference for every later variable. Example: counts 3, 3 and 2 throw on the third
            // variable, while counts 0 and 0 pass this loop and fail the zero check below.
            for (int i = 0; i < matrix.Variables.Count; i++)
            {
                if (!m_allowNullData)
                {
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("ProcessMatrixList: Remove all null data from variable {0}", matrix.Variables[i].Name);
                    }

                    // Changes the variable in place, so the counts checked below are the counts
                    // after removal.
                    matrix.Variables[i].RemoveNullData();
                }
                if (i == 0)
                {
                    //Take the first variable's instance data as reference.
                    numberOfInstances = matrix.Variables[i].CurValue.Count;
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("ProcessMatrixList: The size of first variable {0} is {1}", matrix.Variables[i].Name, numberOfInstances);
                    }
                }
                else
                {
                    if (numberOfInstances != matrix.Variables[i].CurValue.Count)
                    {
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.ErrorFormat("ProcessMatrixList: The size of variable {0} is {1} and is different from the first variable {2}", matrix.Variables[i].Name, matrix.Variables[i].CurValue.Count, matrix.Variables[0].Name);
                        }

                        errMsg.AppendFormat("Variable {0}'s instance number doesn't match when processing recipe :{1}", matrix.Variables[i].Name, recipe);
                        throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_013", matrix.Variables[i].Name));

                    }
                }

            }
            // Also reached when the matrix has no variables at all, because numberOfInstances
            // stays 0.
            if (numberOfInstances == 0)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessMatrixList: No instance found.");
                }
                StringBuilder error = new StringBuilder();
                error.AppendFormat("No instance data found when process scan detail. Index = {0}, Recipe = {1}", scanDetailIndex, recipe);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_012", "AG_ERR_WMI_034", scanDetailIndex.ToString()));
            }
            //Create ReportDataItem for each instance data. Data Name is "Variable_Name Instance_Number". 
            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("ProcessMatrixList: all variables have {0} instance data.", numberOfInstances);
            }
            // Rows are emitted in instance order. A filtered row leaves no gap marker, so there
            // can be fewer ReportData entries than numberOfInstances.
            for (int n = 0; n < numberOfInstances; n++)
            {
                // Only the first variable's value decides the hot-fix filter. With FilterType
                // RemoveHotFix, a row is skipped when that value contains both words of any pair
                // Windows/HotFix, Windows/Update, Security/Update or Microsoft/HotFix, as found by
                // RegexCommand.Search. For example, a value containing "Security" and "Update" is
                // skipped, while one containing only "Update" is kept. Values are cast to string,
                // so CurValue entries must be strings.
                string DataStore = (string)matrix.Variables[0].CurValue[n];
                if ((matrix.FilterType == MatrixFilterType.RemoveHotFix) &&
                     ((RegexCommand.Search(DataStore, "Windows", true) &&
                     RegexCommand.Search(DataStore, "HotFix", true)) ||
                     (RegexCommand.Search(DataStore, "Windows", true) &&
                     RegexCommand.Search(DataStore, "Update", true)) ||
                     (RegexCommand.Search(DataStore, "Security", true) &&
                     RegexCommand.Search(DataStore, "Update", true)) ||
                     (RegexCommand.Search(DataStore, "Microsoft", true) &&
                     RegexCommand.Search(DataStore, "HotFix", true))))
                {
                    // The empty statement is the skip path: nothing is added for this row.
                    ;
                }
                else
                {
                    // Each item carries the variable's name and declared DataType, not the scan
                    // detail's name or type.
                    ReportData reportData = new ReportData();
                    for (int i = 0; i < matrix.Variables.Count; i++)
                    {
                        ReportDataItem dataItem = new ReportDataItem();
                        dataItem.DataName = matrix.Variables[i].Name;
                        dataItem.DataType = matrix.Variables[i].DataType;
                        dataItem.DataValue = (string)matrix.Variables[i].CurValue[n];
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("ProcessMatrixList: add one cooked data. Instance Index = {0}, Variable name = {1}, Type = {2}, Value = {3}",
                                n, dataItem.DataName, dataItem.DataType.ToString(), dataItem.DataValue);
                        }

                        reportData.AddDataItem(dataItem);
                    }
                    // One ReportData per kept instance, with its items in variable order.
                    m_dataToReport.Add(reportData);
                }
            }
        }

        #region Compare Recipe Member functions

        /// <summary>
        /// Check if  the item  in the fullList and is bounded by ","
        /// </summary>
        /// <param name="fullList"></param>
        /// <param name="item"></param>
        private bool IsMatchedCompareList(string fullList, string item)
        {
            // Starts the search at the beginning of the comma-wrapped list.
            return IsMatchedCompareList(fullList, item, 0);
        }

        /// <summary>
        /// Search in fullList for "item", and determin if "," is before and after "item".
        /// Inputs: fullList does not have preceding and lagging ",".
        ///		  item has not preceding and lagging spaces.
        /// </summary>
        /// <param name="fullList"></param>
        /// <param name="item"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        private bool IsMatchedCompareList(string fullList, string item, int startIndex)
        {
            // Finds item only as a whole entry between commas, so fullList must be wrapped like
            // ",a,b," for the first and last entries to have commas on both sides. When a hit is
            // only part of a longer entry, the search restarts one character past the hit.
            // Example: for fullList ",KB10,KB1," and item "KB1", the hit at 1 is followed by '0',
            // so the search restarts at 2, hits at 6 with ',' at 5 and 9, and returns true.
            bool isMatch = false;
            // String.IndexOf(string, int) compares with the current culture and is case-sensitive,
            // so "kb1" does not match "KB1".
            int currentIndex = fullList.IndexOf(item, startIndex);
            if (currentIndex != -1)
            {
                int endIndex = currentIndex + item.Length;
                currentIndex--;
                // A hit at position 0, or one that ends on the last character, has no room for
                // both commas, and the search returns false there without looking further. The
                // comma wrapping keeps real entries away from both ends.
                if (currentIndex >= 0 && endIndex <= fullList.Length - 1)
                {
                    if (fullList.Substring(currentIndex, 1) == ","
                        && fullList.Substring(endIndex, 1) == ",")
                    {
                        isMatch = true;
                    }
                    else
                    {
                        isMatch = IsMatchedCompareList(fullList, item, currentIndex + 2);
                    }
                }
            }
            return isMatch;
        }

        /// <summary>
        /// Compare claim items from GenericWinUpdate.mtrx and data colleted from current machine.
        ///
        /// </summary>
        /// <param name="compareList"></param>
        /// <param name="dataList"></param>
        /// <returns>StringCollection that contains items which are in dataList but don't match any elements in compareList. 
        /// If there is no item found, a zero length StringCollection will be returned</returns>
        private StringCollection CompareStringList(StringCollection compareList, Hashtable dataList)
        {
            // Returns the data keys that match no compare entry. If both sides are null or empty
            // the result is empty; an empty compare list reports every data key; an empty data
            // list reports nothing, even when compare entries exist. Data keys have commas turned
            // into spaces and are trimmed, because the comma is the delimiter in the joined
            // compare list.
            StringCollection resultList = new StringCollection();

            if ((compareList == null || compareList.Count == 0) && (dataList == null || dataList.Count == 0))
            {
                return resultList;
            }
            else if (compareList == null || compareList.Count == 0)// in case the compareList is null and the dataList is not null 
            {
                //Replace "," in string with " " to make sure the compare operation is correct.
                foreach (DictionaryEntry dictionaryEntry in dataList)
                {
                    //Remove, and trim.
                    resultList.Add(((string)dictionaryEntry.Key).Replace(',', ' ').Trim());
                }
                return resultList;
            }
            else if (dataList == null || dataList.Count == 0)// in case the dataList are null and the compareList is not null 
            {
                return resultList;
            }
            else
            {
                // Joins the compare entries as ",e1,e2,...,en," so that IsMatchedCompareList can
                // require a comma on both sides of a hit; entries "KB1" and "KB2" give
                // ",KB1,KB2,". Entries are joined as given, without trimming, so an entry with
                // leading or trailing spaces matches no trimmed data key.
                StringBuilder claimItemsList = new StringBuilder("");
                foreach (string listItem in compareList)
                {
                    claimItemsList.Append(",");
                    claimItemsList.Append(listItem);
                }
                claimItemsList.Append(",");
                string subStringCompareList = claimItemsList.ToString();

                string subStringDataList;

                // Hashtable enumeration order is not defined, so the order of unmatched items in
                // the result, and in the reported strings, is not defined either.
                foreach (DictionaryEntry dictionaryEntry in dataList)
                {
                    //Replace "," in string with " " to make sure the compare operation is correct.
                    //Remove, and trim.
                    subStringDataList = ((string)dictionaryEntry.Key).Replace(',', ' ').Trim();
                    if (!IsMatchedCompareList(subStringCompareList, subStringDataList))
                    {
                        resultList.Add(subStringDataList);
                    }
                }

                return resultList;
            }
        }

        /// <summary>
        /// Encode each string in dataSource into new StringCollection to make 
        /// the total length of each string in the new string collection is less than 8K.
        /// When the new string collection is passed through .NET Remoting channel, 
        /// the length of all strings in one string collection can't exceed 8K.
        /// </summary>
        /// <returns>Newly created StringCollection.</returns>
        private StringCollection EncodeStringList(StringCollection dataSource)
        {
            // Packs items, in order, into as few strings as possible, joining items within a chunk
            // with ",," and starting a new chunk when the next item plus separator would pass 8192
            // characters. The separator length is counted even for the first item of a chunk.
            // Example with item lengths 5000, 3000 and 2000: 5000 fits; 5000+2+3000 = 8002 fits;
            // 8002+2+2000 = 10004 does not, so the 8002-character chunk is closed and the last
            // item starts a second one, giving two strings.
            StringCollection encodedStringCollection = new StringCollection();
            if (dataSource == null || dataSource.Count == 0)
            {
                return encodedStringCollection;
            }

            StringBuilder temp = new StringBuilder();

            int instanceCounter = 0;
            foreach (string item in dataSource)
            {
                if ((temp.Length + ",,".Length + item.Length) > 8192)
                {
                    // An item is never split. With an empty buffer nothing is flushed and the item
                    // is appended alone, so a chunk can exceed 8192 characters only when it holds
                    // one such item.
                    if (temp.Length > 0)
                    {
                        encodedStringCollection.Add(temp.ToString());
                        temp.Remove(0, temp.Length);
                        // Reset so that the first item of the new chunk gets no leading separator.
                        instanceCounter = 0;
                    }
                    temp.Append(item);
                }
                else
                {
                    if (instanceCounter > 0)
                    {
                        temp.Append(",,");
                    }
                    temp.Append(item);
                }
                // Counts the items in the current chunk; only whether it is nonzero matters,
                // because that decides whether ",," is written before the next item.
                instanceCounter++;
            }

            if (temp.Length > 0)
            {
                encodedStringCollection.Add(temp.ToString());
            }
            return encodedStringCollection;
        }

        /// <summary>
        /// 1. Find all strings in claim items don't match any data items in variable.
        /// 2. truncate the number of these unmatched strings to be no more than 5
        /// 3. put the compare result  and truncate unmatched strings into report data
        /// </summary>
        /// <param name="scanDetailIndex"></param>
        private void ProcessCompare(int scanDetailIndex)
        {
            //Get recipe first since most error Logger will need it.
            string recipe = m_scanDetailList[scanDetailIndex].ScanDetailRecipe;
            // The recipe must be "$VariableName" with no space or operator. The variable's values
            // are trimmed, empty values are dropped, hot-fix entries are filtered when the matrix
            // asks for it, and duplicates are merged; the result is then compared against the
            // matrix's Comparings list. One boolean item reports whether every collected value was
            // found, followed by up to five String items listing the unmatched values.
            if (recipe != null)
            {
                recipe = recipe.Trim();
            }

            StringBuilder claimMess = new StringBuilder();
            if (String.IsNullOrEmpty(recipe))
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessCompare: Empty or null recipe. Index = {0}", scanDetailIndex);
                }
                claimMess.AppendFormat("Empty or null recipe. Index = {0}", scanDetailIndex);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_026", "AG_ERR_WMI_034", scanDetailIndex.ToString()));
            }
            if (recipe[0] != '$')
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessCompare: Invalid recipe for compare type. Index = {0}, Recipe = {1}", scanDetailIndex, recipe);
                }
                claimMess.AppendFormat("Invalid Scandetail recipe. Index = {0}. Recipe = {1}", scanDetailIndex, recipe);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_026", "AG_ERR_WMI_034", scanDetailIndex.ToString()));
            }
            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("ProcessCompare: Start. Index = {0}, Recipe = {1}", scanDetailIndex, recipe);
            }
            //trim the $ out
            recipe = recipe.Remove(0, 1);
            if (recipe.IndexOfAny(new char[] { ' ', '+', '-', '*', '/' }) != -1)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessCompare: Mathematic operator found in the recipe. Index = {0}, Recipe =${1}", scanDetailIndex, recipe);
                }
                claimMess.AppendFormat("Mathematic operator found in the recipe. Index = {0}. Recipe = ${1}", scanDetailIndex, recipe);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_026", "AG_ERR_WMI_014", "AG_ERR_WMI_034", scanDetailIndex.ToString()));
            }
            // The variable's MatrixIndex is used below to reach its matrix, so the name must
            // belong to a matrix variable. A math result stored in m_varMap has MatrixIndex -1,
            // and indexing m_matrixList with -1 throws ArgumentOutOfRangeException.
            Variable var = (Variable)m_varMap[recipe];
            if (var == null)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessCompare: Null reference to the variable object defined in the recipe. Index = {0}, Recipe = ${1}", scanDetailIndex, recipe);
                }
                claimMess.AppendFormat("Null reference to the variable object defined in the recipe. Index = {0}, Recipe = ${1}", scanDetailIndex, recipe);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_015", "AG_ERR_WMI_034", scanDetailIndex.ToString()));
            }
            // Keys are the trimmed values, so " KB1" and "KB1" collapse into one entry. Only
            // non-empty values enter, and each value is cast to string, so CurValue entries must
            // be strings or null.
            Hashtable inDataStoreList = new Hashtable(var.CurValue.Count);
            //Create a new hashtable based on var.CurValue with trimmed and 
            //"," removed data. Dulicate items are removed also.
            for (int i = 0; i < var.CurValue.Count; i++)
            {
                string listItem = (string)var.CurValue[i];
                if (listItem != null)
                {
                    listItem = listItem.Trim();
                }
                if (listItem != null && listItem.Length > 0)
                {
                    // A value is kept when its matrix is not set to RemoveHotFix, or when it
                    // matches none of the word pairs used by the filter in ProcessMatrixList.
                    // Unlike that filter, this one tests every value of the variable itself.
                    if (
                        (m_matrixList[var.MatrixIndex].FilterType != MatrixFilterType.RemoveHotFix) ||
                        !
                        (
                            (RegexCommand.Search(listItem, "Windows", true) &&
                            RegexCommand.Search(listItem, "HotFix", true)) ||
                            (RegexCommand.Search(listItem, "Windows", true) &&
                            RegexCommand.Search(listItem, "Update", true)) ||
                            (RegexCommand.Search(listItem, "Security", true) &&
                            RegexCommand.Search(listItem, "Update", true)) ||
                            (RegexCommand.Search(listItem, "Microsoft", true) &&
                            RegexCommand.Search(listItem, "HotFix", true))
                        )
                      )
                    {
                        if (!inDataStoreList.ContainsKey(listItem))
                        {
                            inDataStoreList.Add(listItem, listItem);
                        }
                    }
                }
                else
                {
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("ProcessCompare: Remove one null or empty data value.");
                    }
                }
            }

            //Generate one Result item of type AgentDataType.GenericWMIBOOLEANRECIPE
            ReportData reportDataForSceanDetail = new ReportData();
            ReportDataItem dataItemForSceanDetail = new ReportDataItem();
            dataItemForSceanDetail.DataType = AgentDataType.GenericWMIBOOLEANRECIPE;
            // The boolean item takes the suffix "0" and the String items below take "1" to "5", so
            // a scan detail named "Upd" reports "Upd0", "Upd1" and so on.
            dataItemForSceanDetail.DataName = m_scanDetailList[scanDetailIndex].ScanDetailName + "0";

            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("ProcessCompare: Before compare: data list = {0}, compare list = {1}",
                    m_matrixList[var.MatrixIndex].Comparings.ToString(), inDataStoreList.ToString());
            }
            StringCollection unmatchedList = CompareStringList(m_matrixList[var.MatrixIndex].Comparings, inDataStoreList);
            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("ProcessCompare: After compare: unmatchList = {0}, Count = {1}", unmatchedList.ToString(), unmatchedList.Count);
            }
            // "1" means nothing collected was missing from the compare list, and "0" means at
            // least one value was. Example: Comparings {"A","B"} with data {"A"} gives "1"; data
            // {"A","C"} gives "0", with "C" listed below; empty data gives "1" even with a
            // non-empty compare list.
            if (unmatchedList.Count > 0)
            {
                dataItemForSceanDetail.DataValue = "0";
            }
            else
            {
                dataItemForSceanDetail.DataValue = "1";
            }
            reportDataForSceanDetail.AddDataItem(dataItemForSceanDetail);
            m_dataToReport.Add(reportDataForSceanDetail);


            //Encode string list to split the too long string into small piece.
            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("ProcessCompare: Start encode unmatched string list.");
            }
            StringCollection encodedStringCollection = EncodeStringList(unmatchedList);
            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("ProcessCompare: {0} string list is created after encoding.", encodedStringCollection.Count);
            }
            //Generate the first 5 encoded items of type String
            int maxItemToReport = encodedStringCollection.Count;
            // Chunks beyond the fifth are dropped without notice, so at most five String items
            // follow the boolean item; an empty unmatched list adds none.
            if (maxItemToReport > 5)
            {
                maxItemToReport = 5;
            }
            for (int i = 0; i < maxItemToReport; i++)
            {
                ReportData reportData = new ReportData();
                ReportDataItem dataItem = new ReportDataItem();
                // Names start at suffix 1, right after the boolean item's suffix 0.
                dataItem.DataName = m_scanDetailList[scanDetailIndex].ScanDetailName + System.Convert.ToString(i + 1);
                dataItem.DataType = AgentDataType.String;


                dataItem.DataValue = encodedStringCollection[i];

                reportData.AddDataItem(dataItem);
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("ProcessCompare: added one data item. Name = {0}, Type = {1}, Value = {2}", dataItem.DataName, dataItem.DataType.ToString(), dataItem.DataValue);
                }
                m_dataToReport.Add(reportData);

            }
        }


        #endregion


        #region String type and boolean type member function

        /// <summary>
        /// Process the recipe that include $stringVar. <br/>
        /// 
        /// This function is not possible to know the if the result data is string or boolean. 
        /// The type of scan detail would be boolean if the the data is boolean. 
        /// The type of scan detail is string otherwise.<br/>
        /// Note: type AgentDataType.GenericWMIBOOLEANRECIPE uses "0" and "1" 
        /// for the recipe to express "false" and "true".
        /// </summary>
        /// <param name="scanDetailIndex"></param>
        private void ProcessBooleanRecipe(int scanDetailIndex)
        {
            // Shares ProcessString's parsing and checks; the true flag makes it report "0" or "1"
            // derived from the variable's first value.
            ProcessString(scanDetailIndex, true);
        }

        /// <summary>
        /// process reicpe $varName. varName is either string or boolean type
        /// Not only process string type scan detail( isBooleanValue is false) but also
        /// boolean type scan detail ( isBooleanValue is true).
        /// Note: type AgentDataType.GenericWMIBOOLEANRECIPE uses "0" and "1" for the recipe to 
        /// express "false" and "true".
        /// </summary>
        /// <param name="scanDetailIndex"></param>
        private void ProcessString(int scanDetailIndex, bool isBooleanValue)
        {
            // Reports the first value of one variable named as "$name". The recipe must have one
            // '$' at the start and no space or + - * /. The variable must exist, have at least one
            // instance and a non-null first value, and have a DataType that IsTypeMatch accepts
            // for the scan detail's type. The item keeps the variable's DataType rather than the
            // scan detail's. It is reached for String and TimeStamp types, through
            // ProcessBooleanRecipe, and from ProcessMathRecipe for numeric recipes without
            // operators.
            string recipe = m_scanDetailList[scanDetailIndex].ScanDetailRecipe;
            if (recipe != null)
            {
                recipe = recipe.Trim();
            }

            StringBuilder claimMess = new StringBuilder();
            //should contain one and only $
            if (String.IsNullOrEmpty(recipe))
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessString: Null or empty recipe. Index = {0}", scanDetailIndex);
                }
                claimMess.AppendFormat("Empty or null recipe. Index = {0}", scanDetailIndex);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_26", "AG_ERR_WMI_034", scanDetailIndex.ToString()));
            }
            if (recipe[0] != '$')
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessString: Invalid recipe. Index = {0}, Recipe ={1}", scanDetailIndex, recipe);
                }
                claimMess.AppendFormat("Invalid recipe. Index = {0}. Recipe = {1}", scanDetailIndex, recipe);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_026", "AG_ERR_WMI_034", scanDetailIndex.ToString()));
            }
            if (isBooleanValue)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("ProcessString: Start to process boolean recipe. Index = {0}, Receip ={1}", scanDetailIndex, recipe);
                }
            }
            else
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("ProcessString: Start to process string recipe. Index = {0}, Receip ={1}", scanDetailIndex, recipe);
                }
            }
            recipe = recipe.Remove(0, 1);	//remove '$';
            // '$' is in this set to reject recipes that name more than one variable, such as
            // "$a$b".
            if (recipe.IndexOfAny(new char[] { '$', ' ', '+', '-', '*', '/' }) != -1)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessString: Mathematic operator found in the recipe. Index = {0}, Recipe = ${1}", scanDetailIndex, recipe);
                }
                claimMess.AppendFormat("Mathematic operator found in the recipe. Index = {0}. Recipe = ${1}", scanDetailIndex, recipe);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_014", "AG_ERR_WMI_034", scanDetailIndex.ToString()));
            }
            // The lookup also finds math results stored by earlier scan details, since
            // ProcessMathRecipe adds them to m_varMap.
            Variable var = (Variable)m_varMap[recipe];
            if (var == null)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessString: null reference to variable object. Index = {0}, Recipe = ${1}", scanDetailIndex, recipe);
                }
                claimMess.AppendFormat("Null reference to variable object when process scan detail. Index ={0} Recipe = ${1}", scanDetailIndex, recipe);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_015", "AG_ERR_WMI_034", scanDetailIndex.ToString()));
            }
            // Checked before the type test, so an empty variable reports the missing-instance
            // error rather than a type error.
            if (var.CurValue == null || var.CurValue.Count == 0)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessString: variable {0} doesn't have instance data.", var.Name);
                }
                claimMess.AppendFormat("No instance data found. Index = {0}, Recipe = ${1}", scanDetailIndex, recipe);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_012", "AG_ERR_WMI_034", scanDetailIndex.ToString()));
            }
            // Argument order matters because the variable's type is the first argument. A String
            // variable passes for any scan detail type, while a numeric variable feeding a String
            // scan detail fails. Example: an Int32 variable with a String scan detail gives false
            // and throws; a String variable with a GenericWMIBOOLEANRECIPE scan detail gives true,
            // and its value is then parsed as a number.
            if (!IsTypeMatch(var.DataType, m_scanDetailList[scanDetailIndex].ScanDetailType))
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessString: variable type doesn't match recipe type. Variable type = {0}, Recipe type = {1}, Index ={2}",
                       var.DataType.ToString(), m_scanDetailList[scanDetailIndex].ScanDetailType.ToString(), scanDetailIndex);
                }
                claimMess.AppendFormat("Invalid Recipe type. Index = {0}, Recipe = {1}, Type = {2}",
                    scanDetailIndex, recipe, m_scanDetailList[scanDetailIndex].ScanDetailType.ToString());
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_027", scanDetailIndex.ToString()));
            }

            // Extra instances are ignored after a warning; only CurValue[0] is used.
            if (var.CurValue.Count > 1)
            {
                if (Logger.IsWarnEnabled)
                {
                    Logger.WarnFormat("ProcessString:  {0}instance data found and only first instance data will be returned. Index = {1}, Recipe = ${2}",
                        var.CurValue.Count, scanDetailIndex, recipe);
                }
            }
            // Only the first entry is checked for null, and it must be a string for the cast to
            // succeed.
            String dataValue = (string)var.CurValue[0];
            if (dataValue == null)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessString: null data found. Index = {0}, Recipe = ${1}", scanDetailIndex, recipe);
                }
                claimMess.AppendFormat("Null data found when process recipe. Index = {0}, Recipe =${1}", scanDetailIndex, recipe);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_015", scanDetailIndex.ToString()));
            }
            ReportData reportData = new ReportData();
            ReportDataItem dataItem = new ReportDataItem();
            if (isBooleanValue)
            {
                // Convert.ToUInt16 parses with the current culture and accepts 0 to 65535.
                // Anything else, such as "-1", "1.5" or "true", throws and is reported as
                // InvalidParameterException. Zero reports "0" and every other accepted value
                // reports "1", so "7" becomes "1".
                ushort value;
                try
                {
                    value = System.Convert.ToUInt16(dataValue);
                }
                catch
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("ProcessString: Unable to convert {0} to boolean . Index = {1}, Recipe = ${2}", dataValue, scanDetailIndex, recipe);
                    }
                    claimMess.AppendFormat("Unable to convert {0} to boolean value. Index = {1}, Recipe = ${2}", dataValue, scanDetailIndex, recipe);
                    throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_016", scanDetailIndex.ToString()));
                }
                dataItem.DataName = m_scanDetailList[scanDetailIndex].ScanDetailName;
                dataItem.DataType = var.DataType;
                if (value == 0)
                {
                    dataItem.DataValue = "0";
                }
                else
                {
                    dataItem.DataValue = "1";
                }
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("ProcessString: added one cooked data. Name = {0}, Type = {1}, Value ={2}", dataItem.DataName, dataItem.DataType.ToString(), dataItem.DataValue);
                }
                reportData.AddDataItem(dataItem);
            }
            else
            {
                //String type
                dataItem.DataName = m_scanDetailList[scanDetailIndex].ScanDetailName;
                dataItem.DataType = var.DataType;
                dataItem.DataValue = dataValue;
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("ProcessString: added one cooked data. Name = {0}, Type = {1}, Value ={2}", dataItem.DataName, dataItem.DataType.ToString(), dataItem.DataValue);
                }
                reportData.AddDataItem(dataItem);
            }
            m_dataToReport.Add(reportData);
        }

        /// <summary>
        ///  Process  recipe " $varName". Treat GenerciWMITimeStamp as String type.
        /// </summary>
        /// <param name="scanDetailIndex"></param>
        private void ProcessTimeStamp(int scanDetailIndex)
        {
            // Handled exactly like a string scan detail. Inside ProcessString, IsTypeMatch accepts
            // a String or TimeStamp variable for a TimeStamp scan detail and rejects a numeric
            // one.
            ProcessString(scanDetailIndex, false);
        }
        #endregion 	//end compare member

        #region Math Recipe memeber function
        /// <summary>
        /// Process Math recipe following with RPN rules.
        /// </summary>
        /// <param name="scanDetailIndex"></param>
        private void ProcessMathRecipe(int scanDetailIndex)
        {
            // A numeric scan detail either names a single variable, in which case ProcessString
            // reports it unchanged, or holds an expression. An expression is turned into an RPN
            // string of numbers, evaluated, formatted for the scan detail's type, reported, and
            // stored back in m_varMap under the scan detail's name. A WaitForNextPollingException
            // from GenerateRPNString passes up to the dispatcher, and nothing is reported or
            // stored for this scan detail in that case.
            string recipe = m_scanDetailList[scanDetailIndex].ScanDetailRecipe;
            if (recipe != null)
            {
                recipe = recipe.Trim();
            }
            StringBuilder claimMess = new StringBuilder();
            if (String.IsNullOrEmpty(recipe))
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ProcessMathRecipe: Empty or null recipe. Index ={0}", scanDetailIndex);
                }
                claimMess.AppendFormat("Empty or null recipe.Index = {0}", scanDetailIndex);
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_026", scanDetailIndex.ToString()));
            }
            //if the recipe is for string, treat it as string scan detail.
            if (recipe.IndexOfAny(new char[] { '^', '@', '+', '-', '*', '/' }) == -1)
            {
                //String recipe..
                ProcessString(scanDetailIndex, false);
            }
            else
            {
                // Reached when the trimmed recipe holds any of ^ @ + - * /, which includes a '-'
                // inside a variable name, so such a name is handled by this path rather than by
                // ProcessString. Example recipe: "$Used $Total / 100 *".
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("ProcessMathRecipe: started. Index = {0}, Recipe = {1}", scanDetailIndex, recipe);
                }
                string rpnString = GenerateRPNString(recipe, scanDetailIndex);
                string result = CalculateRPN(rpnString, scanDetailIndex);
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("ProcessMathRecipe: Calculation result = {0}", result);
                }
                ReportData reportData = new ReportData();
                ReportDataItem dataItem = new ReportDataItem();
                dataItem.DataName = m_scanDetailList[scanDetailIndex].ScanDetailName;
                // The reported type is the scan detail's type, which also chose the formatting
                // done in CalculateRPN.
                dataItem.DataType = m_scanDetailList[scanDetailIndex].ScanDetailType; ;
                dataItem.DataValue = result;
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("ProcessMatchRecipe: added one cooked data. Name = {0}, Type = {1}, Value ={2}", dataItem.DataName, dataItem.DataType.ToString(), dataItem.DataValue);
                }
                reportData.AddDataItem(dataItem);
                // The report item is added before the result is stored in m_varMap, so if the Add
                // below throws on a duplicate name, the item is already in DataToReport.
                m_dataToReport.Add(reportData);

                //Add the variable with this scandetail name into variable map (m_varMap)
                //so that other scandetail can use the result.
                Variable resultVar = new Variable("", m_scanDetailList[scanDetailIndex].ScanDetailName);
                // Marks the result as belonging to no matrix and no variable slot. Hashtable.Add
                // throws if the scan detail name is already in the map, for example when it equals
                // a matrix variable's name or the name of an earlier math scan detail. Later scan
                // details can read this result as "$ScanDetailName".
                resultVar.VarIndex = -1;
                resultVar.MatrixIndex = -1;
                resultVar.DataType = m_scanDetailList[scanDetailIndex].ScanDetailType;
                resultVar.CurValue.Add(result);
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("ProcessMatchRecipe: Insert {0} into variable map for reference by other recipes.",
                        m_scanDetailList[scanDetailIndex].ScanDetailName);
                }
                m_varMap.Add(resultVar.Name, resultVar);
            }
        }
        /// <summary>
        /// Generate Reverse Polish Notation expression based on mathmatic recipe. The operator in mathmatic recipe is split with at least one sapce.
        /// Scandetail who processes list data won't call this function.
        /// </summary>
        /// <param name="recipe"></param>
        /// <returns>The generated Reverse Polish Notation expression.</returns>
        private string GenerateRPNString(string recipe, int scanDetailIndex)
        {
            // Splits the recipe on spaces and keeps the token order. Each $name, ^name or @name
            // token is replaced by a number, and every other token is copied unchanged, so the
            // recipe must already be written in the order the RPN evaluator reads. Example: with
            // Used = "30" and Total = "120", "$Used $Total / 100 *" becomes "30 120 / 100 *".
            // Operators must be separate tokens: "$a+$b" is one token, looks up a variable named
            // "a+$b", and fails.
            string[] temp = recipe.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder result = new StringBuilder();
            StringBuilder errMess = new StringBuilder();
            bool needAnotherPass = false;
            string currentElement = null;
            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("GenerateRPNString: start. index = {0}, recipe = {1}", scanDetailIndex, recipe);
            }
            for (int i = 0; i < temp.Length; i++)
            {
                currentElement = temp[i].Trim();
                // '$' takes the variable's current value, '^' its GetDeltaValue and '@' its
                // GetAverageValue; the last two need a stored old value.
                if (currentElement[0] == '$' || currentElement[0] == '^' || currentElement[0] == '@')
                {
                    char opCode = currentElement[0];
                    string varName = currentElement.Substring(1);	// trim the first char
                    Variable var = (Variable)m_varMap[varName];
                    if (var == null)
                    {
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.ErrorFormat("GenerateRPNString: Null reference to Variable {0} found.", varName);
                        }
                        errMess.AppendFormat("The value of variable referred in the recipe is not defined. Variabe Name ={0}, Index = {1}, Recipe ={2}",
                            varName, scanDetailIndex, m_scanDetailList[scanDetailIndex].ScanDetailRecipe);
                        // Any unknown name fails here, including the name of a later scan detail
                        // or of a math scan detail that had to wait. A recipe can only read
                        // results of earlier scan details that completed.
                        throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_018", scanDetailIndex.ToString()));
                    }
                    //Remove null or empty data items
                    var.RemoveNullData();

                    // RemoveNullData has already pruned the variable in place, so a variable
                    // holding only nulls ends up here and throws WMINoInstanceFoundException.
                    if (var.CurValue == null || var.CurValue.Count == 0)
                    {
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.ErrorFormat("GenerateRPNString: Variable {0} 's data is null. ", varName);
                        }
                        errMess.AppendFormat("The variable referred in the recipe has null value. Variabe Name = {0} Index ={1},Recipe = {2}.",
                            varName, scanDetailIndex, m_scanDetailList[scanDetailIndex].ScanDetailRecipe);
                        throw new WMINoInstanceFoundException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_019", scanDetailIndex.ToString()));
                    }
                    if (var.CurValue.Count > 1 && Logger.IsWarnEnabled)
                    {
                        Logger.WarnFormat("GenerateRPNString: Variable {0} has {1} instance data.", varName, var.CurValue.Count);
                    }
                    switch (opCode)
                    {
                        case '$':
                            // Only the first value is used, trimmed. It is not validated here; the
                            // character check after the loop rejects anything that is not a plain
                            // number.
                            result.AppendFormat("{0} ", ((string)var.CurValue[0]).Trim());
                            break;
                        case '^':
                            //Calculate Delta value 
                            if (var.OldValue == null || var.OldValue.Count == 0)
                            {
                                //second try
                                var.HasDeltaValue = true;
                                // Without an old value no delta can be formed yet. The loop
                                // continues instead of throwing at once, so every ^ or @ variable
                                // in this recipe gets HasDeltaValue set in the same pass.
                                needAnotherPass = true;
                                if (Logger.IsDebugEnabled)
                                {
                                    Logger.DebugFormat("GenereateRPNString: No old value found for variable {0}. Wait for the next polling.", var.Name);
                                }
                            }
                            else
                            {
                                result.AppendFormat("{0} ", var.GetDeltaValue());
                            }
                            break;
                        case '@':
                            //Calculate average value
                            if (var.OldValue == null || var.OldValue.Count == 0)
                            {
                                //second try
                                needAnotherPass = true;
                                // An average also needs an old value, so it takes the same wait
                                // path and sets the same HasDeltaValue flag as '^'.
                                var.HasDeltaValue = true;
                                if (Logger.IsDebugEnabled)
                                {
                                    Logger.DebugFormat("GenereateRPNString: No old value found for variable {0}. Wait for the next polling.", var.Name);
                                }
                            }
                            else
                            {
                                result.AppendFormat("{0} ", var.GetAverageValue());
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Don't treat '-' as op code, or it will be treated as separate character.
                    //For example: "a - b" will be treated as "a","-" and "b"
                    result.AppendFormat("{0} ", currentElement);
                }
            }

            // Thrown only after all tokens were seen. The dispatcher turns it into a single
            // WaitForNextPollingException after its loop, so the empty message here is not what
            // the caller finally receives.
            if (needAnotherPass)
            {
                //needs another pass
                throw new WaitForNextPollingException("");
            }

            //remove the last space char
            string rpnCandidate = result.ToString().Trim();

            //check if the string include invalid char for RPN processing. 
            //Only the following chars are supported: all digits, ' ', '.', '+','-','*','/'
            bool hasInvalidChar = false;
            // Accepts only digits, '.', space and + - * /. Any letter, comma or other character
            // rejects the string, so values like "1,024", "1E+10" or "NaN" and unknown operator
            // tokens throw WMIRecipeMathLogicOpException. The check runs on the substituted
            // string, so it also covers the text of delta and average values.
            for (int i = 0; i < rpnCandidate.Length; i++)
            {
                switch (rpnCandidate[i])
                {
                    case ' ':
                    case '.':
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                    case '+':
                    case '-':
                    case '*':
                    case '/':
                        break;
                    default:
                        hasInvalidChar = true;
                        break;
                }
                if (hasInvalidChar)
                {
                    break;
                }
            }

            if (hasInvalidChar)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("GenerateRPNString: Generated RPN String includes invalid char. RPN string = {0}", rpnCandidate);
                }
                errMess.AppendFormat("Invalid string for RPN Processing. RPN String: {0}. Recipe = {1}.", rpnCandidate, recipe);
                throw new WMIRecipeMathLogicOpException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_020", recipe));
            }

            return rpnCandidate;

        }

        /// <summary>
        /// Calculate the result based on RPNString
        /// </summary>
        /// <param name="rpnString"></param>
        /// <param name="scanDetailIndex"></param>
        /// <returns>Calculaiton Result</returns>
        private string CalculateRPN(string rpnString, int scanDetailIndex)
        {
            // Evaluates the RPN string with RPNCalculation and maps its status code. OK formats
            // the double for the scan detail's type, DivideByZero reports 0 instead of failing,
            // and every other code becomes WMIRecipeMathLogicOpException. The formatted string is
            // what ProcessMathRecipe reports and stores.
            RPNCalculation rpn = new RPNCalculation();
            double resultData = 0;
            String resultStr = null;
            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("CalculateRPN: Start. RPN string = {0}, index = {1}, Recipe = {2}",
                   rpnString, scanDetailIndex, m_scanDetailList[scanDetailIndex].ScanDetailRecipe);
            }
            // Calculate writes the value into resultData by reference and returns a status code
            // that is compared against RPNCalculation's constants.
            int errorCode = rpn.Calculate(rpnString, ref resultData, Logger);
            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("CaclculateRPN: Calculation error code = {0}", errorCode);
            }
            StringBuilder errMess = new StringBuilder();
            switch (errorCode)
            {
                // Division by zero is not treated as an error: the result is forced to 0 and then
                // formatted like any good result, so "5 0 /" reports "0" for an Int32 scan detail
                // and "0.0" for Decimal.
                case RPNCalculation.DivideByZero:
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.Debug("Divide by Zero occured: Returning zero as result");
                    }
                    resultData = 0;
                    goto case RPNCalculation.OK;
                case RPNCalculation.EmptyExpression:
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("CalculateRPN: Failure reason: Empty RPN expression.");
                    }
                    errMess.AppendFormat("RPN processing failure: Empty RPN expression. RPN String = {0}, Index = {1}, Recipe = {2}.",
                       rpnString, scanDetailIndex, m_scanDetailList[scanDetailIndex].ScanDetailRecipe);
                    throw new WMIRecipeMathLogicOpException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_020", scanDetailIndex.ToString()));
                case RPNCalculation.InvalidExpression:
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("CalculateRPN: Failure reason: Invalid RPN expression.");
                    }
                    errMess.AppendFormat("RPN processing failure: Invalid RPN expression. RPN String = {0}, Index = {1}, Recipe = {2}.",
                        rpnString, scanDetailIndex, m_scanDetailList[scanDetailIndex].ScanDetailRecipe);
                    throw new WMIRecipeMathLogicOpException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_020", scanDetailIndex.ToString()));
                case RPNCalculation.InvalidFormat:
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("CalculateRPN: Failure reason: Invalid RPN format.");
                    }
                    errMess.AppendFormat("RPN processing failure: Invalid RPN format. RPN String = {0}, Index = {1}, Recipe = {2}.",
                        rpnString, scanDetailIndex, m_scanDetailList[scanDetailIndex].ScanDetailRecipe);
                    throw new WMIRecipeMathLogicOpException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_020", scanDetailIndex.ToString()));
                case RPNCalculation.UnknownError:
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("CalculateRPN: Failure reason: Unknown error.");
                    }
                    errMess.AppendFormat("RPN processing failure: Unknown error. RPN String = {0}, Index = {1}, Recipe = {2}.",
                        rpnString, scanDetailIndex, m_scanDetailList[scanDetailIndex].ScanDetailRecipe);
                    throw new WMIRecipeMathLogicOpException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_020", scanDetailIndex.ToString()));
                default:
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("CalculateRPN: Failure reason: Unknown error.");
                    }
                    errMess.AppendFormat("RPN processing failure: Unknown error. RPN String = {0}, Index = {1}, Recipe = {2}.",
                       rpnString, scanDetailIndex, m_scanDetailList[scanDetailIndex].ScanDetailRecipe);
                    throw new WMIRecipeMathLogicOpException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_020", scanDetailIndex.ToString()));
                case RPNCalculation.OK:
                    // check framework for selective execution of New Framework changes 
                    Logger.DebugFormat("IsMatch framework check");
                    // Same appliance version gate as in ProcessScanDetails. The branch at or below
                    // the fixed version has no Double case and leaves the result null for that
                    // type; otherwise both branches format the same way.
                    Version appversion = new Version(dradaria.agent.framework.ApplianceConfig.Instance.ApplianceVersion);
                    if (appversion <= new Version("11.1.0.647"))
                    {
                        Logger.DebugFormat("CalculateRPN old framework");
                        // process the old way on 11.1.0.647 and earlier.
                        switch (m_scanDetailList[scanDetailIndex].ScanDetailType)
                        {
                            // The integral conversions round to the nearest integer with halves to
                            // even, and throw OverflowException when out of range: 2.5 gives "2",
                            // 3.5 gives "4", and -1 as Byte throws.
                            case AgentDataType.Byte:
                                resultStr = System.Convert.ToString(System.Convert.ToByte(resultData));
                                break;
                            case AgentDataType.UInt16:
                                resultStr = System.Convert.ToString(System.Convert.ToUInt16(resultData));
                                break;
                            case AgentDataType.UInt32:
                                resultStr = System.Convert.ToString(System.Convert.ToUInt32(resultData));
                                break;
                            case AgentDataType.UInt64:
                                resultStr = System.Convert.ToString(System.Convert.ToUInt64(resultData));
                                break;
                            case AgentDataType.SByte:
                                resultStr = System.Convert.ToString(System.Convert.ToSByte(resultData));
                                break;
                            case AgentDataType.Int16:
                                resultStr = System.Convert.ToString(System.Convert.ToInt16(resultData));
                                break;
                            case AgentDataType.Int32:
                                resultStr = System.Convert.ToString(System.Convert.ToInt32(resultData));
                                break;
                            case AgentDataType.Int64:
                                resultStr = System.Convert.ToString(System.Convert.ToInt64(resultData));
                                break;
                            case AgentDataType.Decimal:
                                resultStr = String.Format(nfi, "{0:0.0######}", resultData);
                                break;
                            case AgentDataType.GenericWMIUINT:
                            case AgentDataType.GenericWMIINT:
                                resultStr = System.Convert.ToString(System.Convert.ToInt16(resultData));
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Formatting is delegated to SwitchCase, which adds Double to the Decimal
                        // format.
                        Logger.DebugFormat("CalculateRPN new frameworks");
                        // process the new way.
                        SwitchCase(m_scanDetailList[scanDetailIndex].ScanDetailType, resultData, ref resultStr);
                    }
                    break;
            }
            return resultStr;
        }

        /// <summary>
        /// Calculates the data based on data colleted and returns the Cooked Data
        /// </summary>
        /// <param name="scandetail">AgentDataType</param>
        /// <param name="resultData">Result</param>
        /// <param name="resultStr">Conveted Data</param>
        public void SwitchCase(AgentDataType scandetail, double resultData, ref string resultStr)
        {
            // Converts the evaluated double to text for the given type. Integral types go through
            // Convert, which rounds to nearest with halves to even and throws OverflowException
            // when out of range; for Byte, 255.4 gives "255" and 255.6 throws. Decimal and Double
            // use nfi with at least one and at most seven decimals: 12 gives "12.0", and 2.0/3
            // gives "0.6666667". GenericWMIUINT and GenericWMIINT both convert through Int16,
            // limiting them to -32768..32767. Any other type leaves resultStr unchanged.
            switch (scandetail)
            {
                case AgentDataType.Byte:
                    resultStr = System.Convert.ToString(System.Convert.ToByte(resultData));
                    break;
                case AgentDataType.UInt16:
                    resultStr = System.Convert.ToString(System.Convert.ToUInt16(resultData));
                    break;
                case AgentDataType.UInt32:
                    resultStr = System.Convert.ToString(System.Convert.ToUInt32(resultData));
                    break;
                case AgentDataType.UInt64:
                    resultStr = System.Convert.ToString(System.Convert.ToUInt64(resultData));
                    break;
                case AgentDataType.SByte:
                    resultStr = System.Convert.ToString(System.Convert.ToSByte(resultData));
                    break;
                case AgentDataType.Int16:
                    resultStr = System.Convert.ToString(System.Convert.ToInt16(resultData));
                    break;
                case AgentDataType.Int32:
                    resultStr = System.Convert.ToString(System.Convert.ToInt32(resultData));
                    break;
                case AgentDataType.Int64:
                    resultStr = System.Convert.ToString(System.Convert.ToInt64(resultData));
                    break;
                case AgentDataType.Decimal:
                case AgentDataType.Double:
                    resultStr = String.Format(nfi, "{0:0.0######}", resultData);
                    break;
                case AgentDataType.GenericWMIUINT:
                case AgentDataType.GenericWMIINT:
                    resultStr = System.Convert.ToString(System.Convert.ToInt16(resultData));
                    break;
                default:
                    break;
            }

        }

        #endregion 	//end of math recipe member functions

        #region Utility Member Function
        /// <summary>
        /// An en-US number format with user overrides off, so Decimal and Double results use '.' as
        /// the decimal separator whatever the machine culture. This matches the '.' that the RPN
        /// character check accepts when a stored result is read back through m_varMap.
        /// </summary>
        NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;
        /// <summary>
        /// Decides whether a variable of type1 may feed a scan detail of type2. A String variable
        /// fits any scan detail, a TimeStamp variable fits only a TimeStamp one, and numeric or
        /// boolean variables fit only numeric or boolean ones; list and compare types never match.
        /// Above the version gate, IsMatch also counts Double as numeric on both sides; at or below
        /// it, Double matches nothing.
        /// </summary>
        private bool IsTypeMatch(AgentDataType type1, AgentDataType type2)
        {
            bool isMatched = false;
            // check framework for selective execution of New Framework changes 
            Logger.DebugFormat("IsMatch framework check");
            // Read on every call, so each ProcessString call parses the appliance version again.
            Version appversion = new Version(dradaria.agent.framework.ApplianceConfig.Instance.ApplianceVersion);
            if (appversion <= new Version("11.1.0.647"))
            {
                Logger.DebugFormat("IsMatch old framework");
                // process as old way with only numeric types if 11.1.0.647 or before
                switch (type1)
                {
                    case AgentDataType.GenericWMILIST:   //Can't be boolean. Can't be processed by this function.
                    case AgentDataType.GenericWMICOMPARE:
                        break;
                    case AgentDataType.String:
                        isMatched = true;
                        break;
                    case AgentDataType.TimeStamp:
                        if (type2 == AgentDataType.TimeStamp)
                        {
                            isMatched = true;
                        }
                        break;
                    case AgentDataType.GenericWMIBOOLEANRECIPE:
                    case AgentDataType.Byte:
                    case AgentDataType.SByte:
                    case AgentDataType.UInt16:
                    case AgentDataType.Int16:
                    case AgentDataType.UInt32:
                    case AgentDataType.Int32:
                    case AgentDataType.UInt64:
                    case AgentDataType.Int64:
                    case AgentDataType.Decimal:
                    case AgentDataType.GenericWMIUINT:
                    case AgentDataType.GenericWMIINT:
                        switch (type2)
                        {
                            case AgentDataType.GenericWMIBOOLEANRECIPE:
                            case AgentDataType.Byte:
                            case AgentDataType.SByte:
                            case AgentDataType.UInt16:
                            case AgentDataType.Int16:
                            case AgentDataType.UInt32:
                            case AgentDataType.Int32:
                            case AgentDataType.UInt64:
                            case AgentDataType.Int64:
                            case AgentDataType.Decimal:
                            case AgentDataType.GenericWMIUINT:
                            case AgentDataType.GenericWMIINT:
                                isMatched = true;
                                break;
                            default:
                                //Can't be other type or string
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                IsMatch(type1, type2, ref isMatched);
            }
            return isMatched;
        }
        /// <summary>
        /// Checks if the data is valid
        /// </summary>
        /// <param name="type1">Datatype Byte, SByte, UInt16, Int16, UInt32, Int32, UInt64, Int64, Decimal</param>
        /// <param name="type2">Datatype Byte, SByte, UInt16, Int16, UInt32, Int32, UInt64, Int64, Decimal</param>
        /// <param name="ret">Validity of data -- true/false</param>
        public void IsMatch(AgentDataType type1, AgentDataType type2, ref bool ret)
        {
            // only used with New Framework changes 
            Logger.DebugFormat("IsMatch new framework");
            // Only sets ret to true, never to false, so the caller must pass it in as false, as
            // IsTypeMatch does. Example: String with any type sets true, Int32 with Double sets
            // true, and Int32 with String leaves ret unchanged.
            switch (type1)
            {
                case AgentDataType.GenericWMILIST:   //Can't be boolean. Can't be processed by this function.
                case AgentDataType.GenericWMICOMPARE:
                    break;
                case AgentDataType.String:
                    ret = true;
                    break;
                case AgentDataType.TimeStamp:
                    if (type2 == AgentDataType.TimeStamp)
                    {
                        ret = true;
                    }
                    break;
                case AgentDataType.GenericWMIUINT:
                case AgentDataType.GenericWMIINT:
                case AgentDataType.GenericWMIBOOLEANRECIPE:
                case AgentDataType.Byte:
                case AgentDataType.SByte:
                case AgentDataType.UInt16:
                case AgentDataType.Int16:
                case AgentDataType.UInt32:
                case AgentDataType.Int32:
                case AgentDataType.UInt64:
                case AgentDataType.Int64:
                case AgentDataType.Decimal:
                case AgentDataType.Double:
                    switch (type2)
                    {
                        case AgentDataType.GenericWMIUINT:
                        case AgentDataType.GenericWMIINT:
                        case AgentDataType.GenericWMIBOOLEANRECIPE:
                        case AgentDataType.Byte:
                        case AgentDataType.SByte:
                        case AgentDataType.UInt16:
                        case AgentDataType.Int16:
                        case AgentDataType.UInt32:
                        case AgentDataType.Int32:
                        case AgentDataType.UInt64:
                        case AgentDataType.Int64:
                        case AgentDataType.Decimal:
                        case AgentDataType.Double:
                            ret = true;
                            break;
                        default:
                            //Can't be other type or string
                            break;
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
