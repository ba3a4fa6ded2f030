/*
 * Builds a WQL SELECT statement from a matrix's variables, class name and constraints, runs it
 * over the given WMI connection and writes the results back into the matrix's variables. FetchData
 * calls FormWQLString before any other step. For a Count matrix every variable receives the number
 * of returned instances as a single INT value. Otherwise each property value of each instance is
 * appended to the matching variable. Failures from System.Management are mapped to the agent's
 * exceptions: access problems to WMIAccessDenyException, COM failures to WMIUnreachableException,
 * and a bad class, namespace or query to InvalidParameterException.
 */
using System;
using System.Text;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.util;
using System.Management;
using dradaria.agent.framework.wmi.common;
namespace dradaria.agent.module.GenericWMIModule.GenericMatrix
{
    /// <summary>
    /// Derived matrix processors should implement the following methods:
    ///     MatrixProcessor.FetchData
    /// </summary>
    public class MatrixQueryProcessor : MatrixProcessor
    {
        /// <summary>
        /// Builds the query left to right: the select list, the From clause, then an optional Where
        /// clause whose terms are joined by each constraint's own And/Or type, with no parentheses.
        /// For example, variables Name and State on class Win32_Service with constraints Name (And)
        /// and State (Or) give "Select Name, State From Win32_Service Where Name=&lt;value&gt; OR
        /// State=&lt;value&gt;". The final Trim removes the trailing space.
        /// </summary>
        private string FormWQLString(Matrix matrix)
        {
            // Holds the current constraint's value after escaping and quoting; it is overwritten
            // for every constraint.
            string constraint_key = "";
            // Set only for win32_service, and used only to choose which quoting helper is applied
            // to quoted constraints.
            bool bQueryServices = false;
            if (matrix == null)
            {
                if (Logger.IsErrorEnabled)
                    Logger.Error("FormWQLString:  Null reference to a matrix object.");
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_001"));
            }
            int n_OfVariable = matrix.Variables.Count;
            // With no variables the select list would be empty ("Select From ..."), so the method
            // stops here with the matrix index in the message.
            if (n_OfVariable == 0)
            {
                if (Logger.IsErrorEnabled)
                    Logger.ErrorFormat("FormWQLString: no variable defined for matrix {0}", matrix.MatrixIndex);
                throw new InvalidParameterException(
                    NLocalMsg.Get_Exception_String(
                        new string[] { "AG_ERR_WMI_002", matrix.MatrixIndex.ToString() }
                        )
                    );
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Select ");
            for (int i = 0; i < n_OfVariable; i++)
            {
                // The last column is followed by a space instead of a comma, so the From keyword
                // joins cleanly.
                if (i == n_OfVariable - 1)
                    sb.AppendFormat("{0} ", matrix.Variables[i].PropertyName);
                else
                    sb.AppendFormat("{0}, ", matrix.Variables[i].PropertyName);
            }
            sb.AppendFormat("From {0} ", matrix.ClassName);
            // The comparison ignores case, so "Win32_Service" also matches.
            if (String.Compare(matrix.ClassName, "win32_service", true) == 0)
            {
                bQueryServices = true;
            }
            int n_OfConstraint = matrix.Constraints.Count;
            if (n_OfConstraint > 0)
            {
                sb.AppendFormat("Where ");
                for (int i = 0; i < n_OfConstraint; i++)
                {
                    // The connector written before a term comes from that term's own constraint.
                    // The first constraint's type only matters for the debug message below.
                    if (i > 0)
                    {
                        if (matrix.Constraints[i].ConstraintType
                            == MatrixConstraintType.And)
                            sb.AppendFormat("AND ");
                        else
                            sb.AppendFormat("OR ");
                    }
                    else if (matrix.Constraints[i].ConstraintType == MatrixConstraintType.Or)
                    {
                        if (Logger.IsDebugEnabled)
                            Logger.Debug("FormWQLString: element 0 == OR. This should not happen");
                    }
                    constraint_key = matrix.Constraints[i].ConstraintValue;
                    
                    // Path padding doubles every backslash, so C:\Temp becomes C:\\Temp. This runs
                    // before quoting, so PathAndQuotes gets the doubled backslashes and then the
                    // quotes, in that order.
                    if (matrix.Constraints[i].ConstraintPaddingType == MatrixConstraintPaddingType.Path
                        || matrix.Constraints[i].ConstraintPaddingType == MatrixConstraintPaddingType.PathAndQuotes)
                    {
                        constraint_key = constraint_key.Replace("\\", "\\\\");
                    }
                    if (matrix.Constraints[i].ConstraintPaddingType == MatrixConstraintPaddingType.DoubleQuote
                        || matrix.Constraints[i].ConstraintPaddingType == MatrixConstraintPaddingType.PathAndQuotes)
                    {
                        // Quoted constraints on win32_service go through SQLQuoteNoTrim. All other
                        // classes use SQLQuote.
                        if (bQueryServices)
                        {
                            constraint_key = Utility.SQLQuoteNoTrim(constraint_key, Logger);
                        }
                        else
                        {
                            constraint_key = Utility.SQLQuote(constraint_key);
                        }

                    }
                    // The constraint name is inserted as given, with no spaces around '='. A value
                    // with neither Path nor quote padding is appended unchanged.
                    sb.AppendFormat("{0}={1} "
                        , matrix.Constraints[i].ConstraintName
                        , constraint_key);
                }
            }
            if (Logger.IsDebugEnabled)
                Logger.DebugFormat("FormWQLString: query = {0}"
                                   , sb.ToString());
            return sb.ToString().Trim();
        }

        /// <exception cref="GenericException">
        /// <li> Null reference to a matrix object </li>
        /// </exception>
        /// <exception cref="InvalidParameterException">
        /// <li> Empty query string </li>
        /// <li> Invalid WQL query </li>
        /// <li> Invalid WMI namespace </li>
        /// </exception>
        /// <exception cref="WMIUnreachableException">
        /// <li> Service unavaliable or dedicated by authority </li>
        /// <li> Service uninstalled </li>
        /// <li> Service with unsupported build </li>
        /// </exception>
        /// <exception cref="WMIAccessDenyException">
        /// <li> Access denied </li>
        /// </exception>
        protected override void FetchData(WMIConnection wmiConnection, Matrix matrix)
        {
            // Runs before the argument checks, so a null matrix is reported by FormWQLString. An
            // empty variable list raises InvalidParameterException even when wmiConnection is also
            // null.
            String wqlstring = FormWQLString(matrix);
            if (wmiConnection == null)
            {
                if (Logger.IsErrorEnabled)
                    Logger.Error("FetchData: Null reference to a wmi connection object.");
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_035", 2) + matrix.MatrixIndex);
            }
            if (matrix == null)
            {
                if (Logger.IsErrorEnabled)
                    Logger.Error("FetchData: Null reference to a matrix object.");
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_001"));
            }
            if (!String.IsNullOrEmpty(wqlstring))
            {
                // The connection is opened lazily. Connect is called outside the try below, so its
                // failures are not translated by the catch blocks.
                if (!wmiConnection.IsConnected())
                {
                    wmiConnection.Connect();
                }
                try
                {
                    ObjectQuery objectQuery = new ObjectQuery(wqlstring);
                    using (ManagementObjectSearcher mos
                        = new ManagementObjectSearcher(wmiConnection.WMIScope, objectQuery))
                    {
                        // ReturnImmediately lets Get return before all results are gathered; the
                        // instances are pulled as the collection is enumerated.
                        EnumerationOptions option = new EnumerationOptions();
                        option.ReturnImmediately = true;
                        mos.Options = option;
                        using (ManagementObjectCollection moCol = mos.Get())
                        {

                            // In Count mode each variable's CurValue is cleared first and then
                            // holds only the count. For example, 3 instances give every variable
                            // the single value "3" with type INT and the same scan time.
                            if (matrix.ProcessType == MatrixProcessingType.Count)
                            {
                                if (Logger.IsDebugEnabled)
                                    Logger.DebugFormat("FetchData: process matrix of \"count\" type.");
                                int rowCount = moCol.Count;
                                if (Logger.IsDebugEnabled)
                                    Logger.DebugFormat("FetchData: {0} instances fetched for matrix {1}", rowCount, matrix.MatrixIndex);
                                for (int i = 0; i < matrix.Variables.Count; i++)
                                {
                                    matrix.Variables[i].CurValue.Clear();
                                    matrix.Variables[i].CurValue.Add(Convert.ToString(rowCount));
                                    matrix.Variables[i].DataType = AgentDataType.INT;
                                    matrix.Variables[i].CurScanTime = DateTime.UtcNow;
                                }
                            }
                            else
                            {
                                if (Logger.IsDebugEnabled)
                                    Logger.DebugFormat("FetchData: process matrix of {0} type", matrix.ProcessType);
                                // Counts converted property values, not instances: 2 instances and
                                // 3 variables give 6. It stays 0 only when no instance comes back.
                                // In this branch values are appended to CurValue without clearing
                                // it.
                                int fetchedCount = 0;
                                foreach (ManagementObject mo in moCol)
                                {
                                    int n_OfVarbl = matrix.Variables.Count;
                                    for (int i = 0; i < n_OfVarbl; i++)
                                    {
                                        PropertyData propData = mo.Properties[matrix.Variables[i].PropertyName];
                                        // A null property is only logged here. The conversion
                                        // below decides whether it is handled or becomes an
                                        // exception.
                                        if (propData == null && Logger.IsInfoEnabled)
                                        {
                                            Logger.InfoFormat("FetchData: null value fetched . Matrix = {0}. Variable = {1}, Property = {2}"
                                                                         , matrix.MatrixIndex
                                                                         , matrix.Variables[i].Name
                                                                         , matrix.Variables[i].PropertyName);
                                        }
                                        WMIPropertyData data_value = default(WMIPropertyData);
                                        try
                                        {
                                            data_value
                                                = WMIHelper.ConvertWMIDataType(propData);
                                        }
                                        catch (NullReferenceException nfe)
                                        {
                                            if (Logger.IsErrorEnabled)
                                            {
                                                Logger.ErrorFormat("Null reference exception for property: {0}\n{1}", matrix.Variables[i].PropertyName, nfe.Message);
                                            }
                                            // Only ScriptExecutionTime survives a null conversion;
                                            // it gets a fixed DATETIME of 1970-01-01 00:00:00. Any
                                            // other property aborts the whole fetch with
                                            // AG_ERR_WMI_057 and the property name.
                                            if (String.Compare(matrix.Variables[i].PropertyName, "ScriptExecutionTime", true) == 0)
                                            { //Special handling of this property when it is null.
                                                if (Logger.IsErrorEnabled)
                                                {
                                                    Logger.ErrorFormat("Null reference exception for SPECIAL property - substituting special date: continuing: {0}", matrix.Variables[i].PropertyName);
                                                }
                                                data_value = default(WMIPropertyData); 
                                                DateTime special = new System.DateTime(1970, 1, 1, 0, 0, 0);  //Substitute this known date.
                                                // The en-US culture fixes the text form regardless
                                                // of the machine's locale, giving "1/1/1970 12:00:00
                                                // AM".
                                                System.Globalization.CultureInfo UScultureinfo = new System.Globalization.CultureInfo("en-US");
                                                data_value.DataValue = Convert.ToString(special, UScultureinfo);
                                                data_value.DataType = AgentDataType.DATETIME;
                                            } else { //Default throw behavior
                                                // This GenericException is not caught by the sibling
                                                // catch (Exception) below, because catch clauses of
                                                // one try do not catch each other's throws.
                                                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_057", 2) + " " + matrix.Variables[i].PropertyName);                                               
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            if (Logger.IsErrorEnabled)
                                            {
                                                Logger.ErrorFormat("Exception while converting WMI data type for property: {0}\n{1}", matrix.Variables[i].PropertyName, ex.Message);
                                            }
                                            // Any other conversion failure is wrapped in a
                                            // GenericException with AG_ERR_CIRC_022 and the
                                            // original message. The outer catches do not handle
                                            // GenericException, so it reaches the caller
                                            // unchanged.
                                            throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_CIRC_022", 2) + ex.Message);
                                        }
                                        if (Logger.IsDebugEnabled)
                                        {
                                            Logger.DebugFormat("FetchData: Get one instance data. Matrix = {0}, Variable ={1}, Property = {2}, Value = {3}, Type ={4}",
                                                               matrix.MatrixIndex,
                                                               matrix.Variables[i].Name,
                                                               matrix.Variables[i].PropertyName,
                                                               data_value.DataValue,
                                                               data_value.DataType.ToString());
                                        }
                                        // DataType is overwritten for each instance, so the type
                                        // converted from the last instance is the one kept.
                                        matrix.Variables[i].DataType = data_value.DataType;
                                        matrix.Variables[i].CurValue.Add(data_value.DataValue);
                                        matrix.Variables[i].CurScanTime = DateTime.UtcNow;
                                        fetchedCount++;
                                    }

                                }
                                // No instances means no data for the matrix. The message carries
                                // the matrix index and the WQL text, and propagates unchanged like
                                // the other GenericExceptions.
                                if (fetchedCount < 1)
                                {
                                    throw new GenericException(
                                        NLocalMsg.Get_Exception_String(
                                            new string[] {"AG_ERR_WMI_003",
                                            matrix.MatrixIndex.ToString(),
                                            " WQL = ",
                                            wqlstring})
                                            );
                                }
                            }
                        }


                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    // An UnauthorizedAccessException from the query is reported as
                    // WMIAccessDenyException with AG_ERR_WMI_004 and the matrix index.
                    if (Logger.IsErrorEnabled)
                        Logger.Error("FetchData: UnauthorizedAccessException", ex);
                    throw new WMIAccessDenyException(
                        NLocalMsg.Get_Exception_String(
                            new string[] { "AG_ERR_WMI_004", matrix.MatrixIndex.ToString() }
                            )
                        );
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // COM failures become WMIUnreachableException, keeping the COM message next to
                    // the matrix index.
                    if (Logger.IsErrorEnabled)
                        Logger.Error("FetchData: COMException", ex);
                    throw new WMIUnreachableException(
                        NLocalMsg.Get_Exception_String(
                            new string[] { "AG_ERR_WMI_005", matrix.MatrixIndex.ToString()+ " Error: "+ex.Message }
                            )
                        );
                }
                catch (ManagementException ex)
                {
                    if (Logger.IsErrorEnabled)
                        Logger.Error("FetchData: ManagementException", ex);
                    // The ManagementStatus code chooses the exception. Invalid class and invalid
                    // query append the WQL text, and invalid namespace appends the connection's
                    // target namespace.
                    ManagementStatus managementStatus = ex.ErrorCode;
                    switch (managementStatus)
                    {
                        case ManagementStatus.AccessDenied:
                            throw new WMIAccessDenyException(
                                NLocalMsg.Get_Exception_String(
                                    new string[] { "AG_ERR_WMI_006", matrix.MatrixIndex.ToString() }
                                    )
                                );
                        case ManagementStatus.InvalidClass:
                            throw new InvalidParameterException(
                                NLocalMsg.Get_Exception_String(
                                    new string[] { "AG_ERR_WMI_054", matrix.MatrixIndex.ToString() }
                                    )
                                + " WQL = " + wqlstring
                                );
                        case ManagementStatus.InvalidNamespace:
                            throw new InvalidParameterException(
                                NLocalMsg.Get_Exception_String(
                                    new string[] { "AG_ERR_WMI_055", matrix.MatrixIndex.ToString() }
                                    )
                                + " Namespace = " + wmiConnection.TargetNamespace
                                );
                        case ManagementStatus.InvalidQuery:
                            throw new InvalidParameterException(
                                NLocalMsg.Get_Exception_String(
                                    "AG_ERR_WMI_003", 2)
                                + wqlstring);

                        // Any other status becomes a GenericException that reuses the
                        // AG_ERR_WMI_005 text used for COM failures.
                        default:
                            throw new GenericException(
                                NLocalMsg.Get_Exception_String(
                                    new string[] { "AG_ERR_WMI_005", matrix.MatrixIndex.ToString() + " Error: " + ex.Message}
                                    )
                                );
                    }
                }
            }
            else
            {
                // Reached only when FormWQLString returns null or an empty string.
                if (Logger.IsErrorEnabled)
                    Logger.ErrorFormat("FetchData: Null or empty WQL query string.");
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_003", 2) + wqlstring);
            }
        }
    }
}
