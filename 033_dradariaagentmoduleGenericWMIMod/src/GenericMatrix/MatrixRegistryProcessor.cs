/*
 * Reads registry values through a WMI connection for every variable of a matrix, across a base sub
 * key and the keys listed beneath it. The matrix's constraints give the root key, the sub key, the
 * value-reading method and a recursion flag. RegistryCommand lists the keys and fetches one value
 * per key and variable. On a 64-bit target, a sub key under Software\ is also read under
 * Wow6432Node, and those paths are queried first. Each variable collects one value per key read,
 * or for Count matrices the number of successful reads. Known exceptions are rethrown with the
 * matrix index appended.
 */
using System;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.util;
using dradaria.agent.framework.wmi.common;
using System.Collections;
using System.Management;

namespace dradaria.agent.module.GenericWMIModule.GenericMatrix
{
    /// <summary>
    /// Derived matrix processors should implement the following methods:
    ///     MatrixProcessor.FetchData
    /// </summary>
    public class MatrixRegistryProcessor : MatrixProcessor
    {

        /// <exception cref="GenericException">
        /// <li> Null reference to a matrix object </li>
        /// </exception>
        /// <exception cref="InvalidParameterException">
        /// <li> Query hive does not exist </li>
        /// <li> Query root key is invalid </li>
        /// <li> Null sub key </li>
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
            if (wmiConnection == null)
            {
                if (Logger.IsErrorEnabled)
                    Logger.Error("FetchData: Null reference to a wmi connection object.");
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_035"));
            }
            if (matrix == null)
            {
                if (Logger.IsErrorEnabled)
                    Logger.Error("FetchData: Null reference to a matrix object.");
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_001"));
            }
            // Exactly 3 or 4 constraints are accepted. Names are matched case-insensitively,
            // unknown names are ignored, and a repeated name keeps its last value.
            if (matrix.Constraints.Count != 3 && matrix.Constraints.Count != 4)
            {
                if (Logger.IsErrorEnabled)
                    Logger.ErrorFormat("FetchData: Contraint size is {0} when process matrix {1}",
                                       matrix.Constraints.Count,
                                       matrix.MatrixIndex);
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_INV_028", 2) + matrix.Constraints.Count.ToString());
            }
            String rootKey = null;
            String subKey = null;
            String valueName = null;
            Boolean recursiveQuery = false;
            for (int i = 0; i < matrix.Constraints.Count; i++)
            {
                Constraint constraint = matrix.Constraints[i];
                if (String.Compare(constraint.ConstraintName, "RootKey", true) == 0)
                {
                    rootKey = constraint.ConstraintValue;
                }
                else if (String.Compare(constraint.ConstraintName, "SubKey", true) == 0)
                {
                    subKey = constraint.ConstraintValue;
                }
                else if (String.Compare(constraint.ConstraintName, "Method", true) == 0)
                {
                    valueName = constraint.ConstraintValue;
                }
                else if (String.Compare(constraint.ConstraintName, "Recursive", true) == 0)
                {
                    // Recursion is on only when the trimmed value equals "True" in any case. "
                    // true " enables it; "1" or "yes" do not.
                    recursiveQuery = String.Compare(constraint.ConstraintValue.Trim(), "True", true) == 0;
                }
            }
            if (Logger.IsDebugEnabled)
                Logger.DebugFormat("FetchData: RootKey = {0}, SubKey = {1}, Method = {2}, matrix = {3}",
                                   rootKey,
                                   subKey,
                                   valueName,
                                   matrix.MatrixIndex
                    );
            // Connects only when needed, outside the try below, so connection errors are not
            // rewrapped with the matrix index.
            if (!wmiConnection.IsConnected())
            {
                wmiConnection.Connect();
            }
            try
            {
                ArrayList subKeys = new ArrayList();
                RegistryCommand regCommand = new RegistryCommand(wmiConnection);
                // The OS architecture is looked up on every call, using the connection's host name
                // and credentials.
                WMIHelper.OSArchitecture osArch = WMIHelper.GetOSArchitecture(wmiConnection.HostName, wmiConnection.UserName, wmiConnection.Password);
                // For example, "Software\Vendor\App" on a 64-bit host also yields
                // "Software\Wow6432Node\Vendor\App". Keys outside Software\ or already under
                // Wow6432Node get no second path. is64Bit stays set for the native-path reads that
                // follow.
                if (osArch == WMIHelper.OSArchitecture.OS64Bit && subKey.StartsWith(@"Software\", StringComparison.OrdinalIgnoreCase) && !subKey.StartsWith(@"Software\Wow6432Node\", StringComparison.OrdinalIgnoreCase))
                {
                    regCommand.is64Bit = true;
                    String subKey32Bit = subKey.Insert(@"Software\".Length, @"Wow6432Node\"); ;
                    ArrayList subKeys32Bit = regCommand.ListSubKeys(rootKey, subKey32Bit, recursiveQuery);
                    // The empty entry makes the base key itself part of the list, as the path
                    // "<subKey>\" with a trailing backslash.
                    subKeys32Bit.Add(String.Empty);
                    if(Logger.IsDebugEnabled)
                        Logger.DebugFormat("FetchData: {0} sub keys found for 32 bit node. ", subKeys32Bit.Count);
                    for(int i = 0; i< subKeys32Bit.Count; i++)
                    {
                        String registryKeyPath = subKey32Bit + @"\" + subKeys32Bit[i];
                        subKeys.Add(registryKeyPath);
                    }
                }                
                ArrayList subkeyList = regCommand.ListSubKeys(rootKey, subKey, recursiveQuery);
                subkeyList.Add(String.Empty);
                if (Logger.IsDebugEnabled)
                    Logger.DebugFormat("FetchData: {0} sub keys found. ", subkeyList.Count);
                for(int i = 0; i< subkeyList.Count; i++)
                {
                    String registryKeyPath = subKey + @"\" + subkeyList[i];
                    subKeys.Add(registryKeyPath);
                }
                // Every variable is read from every collected path, so the number of GetData calls
                // is variables times paths.
                for (int i = 0; i < matrix.Variables.Count; i++)
                {
                    if (Logger.IsDebugEnabled)
                        Logger.DebugFormat("FetchData: Start query variable {0}", matrix.Variables[i].Name);
                    // j counts successful reads for this variable. Paths that raise
                    // WMIAccessDenyException are logged, skipped and not counted.
                    int j = 0;
                    for (int k = 0; k < subKeys.Count; k++)
                    {
                        String registyKey = subKeys[k].ToString();
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("FetchData: Start query sub key {0}", registyKey);
                        }
                        AgentDataType value_type = default(AgentDataType);
                        try
                        {

                            WMIPropertyData data_value =
                                regCommand.GetData(
                                  rootKey,
                                  registyKey,
                                  matrix.Variables[i].PropertyName,
                                  valueName,
                                  null
                                  );
                            // A non-null value sets DataType to the type GetData reported.
                            value_type = data_value.DataType;
                            // The value is added even when it is null. DataType changes only on
                            // non-null values, so the type of the last non-null read is kept.
                            matrix.Variables[i].AddValue(data_value.DataValue);
                            if (data_value.DataValue != null)
                            {
                                matrix.Variables[i].DataType = value_type;
                            }
                            j++;
                        } 
                        catch (WMIAccessDenyException)
                        {
                            if (Logger.IsErrorEnabled)
                                Logger.Error("FetchData: ignore access denied exception.");
                        }
                        // The scan time is stamped after the final path, whether or not that read
                        // succeeded.
                        if (k == subKeys.Count - 1)
                        {
                            matrix.Variables[i].CurScanTime = DateTime.UtcNow;
                        }
                    }
                    // In Count mode the collected values are replaced by j. For example, 5 paths
                    // with one access denial give "4" with type INT.
                    if (matrix.ProcessType == MatrixProcessingType.Count)
                    {
                        matrix.Variables[i].CurValue.Clear();
                        matrix.Variables[i].AddValue(Convert.ToString(j));
                        matrix.Variables[i].DataType = AgentDataType.INT;
                    }
                }
            }
            catch (WMIAccessDenyException ex)
            {
                // Each listed exception type is rebuilt as the same type, with its message
                // extended by AG_ERR_WMI_034 and the matrix index. Types not listed propagate
                // unchanged.
                throw new WMIAccessDenyException(ex.Message + ", "
                    + NLocalMsg.Get_Exception_String("AG_ERR_WMI_034", 3) + matrix.MatrixIndex);
            }
            catch (InvalidParameterException ex)
            {
                throw new InvalidParameterException(ex.Message + ", "
                    + NLocalMsg.Get_Exception_String("AG_ERR_WMI_034", 3) + matrix.MatrixIndex);
            }
            catch (WMINoInstanceFoundException ex)
            {
                throw new WMINoInstanceFoundException(ex.Message + ", "
                    + NLocalMsg.Get_Exception_String("AG_ERR_WMI_034", 3) + matrix.MatrixIndex);
            }
            catch (WMINullPropertyValueException ex)
            {
                throw new WMINullPropertyValueException(ex.Message + ", "
                    + NLocalMsg.Get_Exception_String("AG_ERR_WMI_034", 3) + matrix.MatrixIndex);
            }
            catch (WMIRecipeMathLogicOpException ex)
            {
                throw new WMIRecipeMathLogicOpException(ex.Message + ", "
                    + NLocalMsg.Get_Exception_String("AG_ERR_WMI_034", 3) + matrix.MatrixIndex);
            }
            catch (WMIUnreachableException ex)
            {
                throw new WMIUnreachableException(ex.Message + ", "
                    + NLocalMsg.Get_Exception_String("AG_ERR_WMI_034", 3) + matrix.MatrixIndex);
            }
            catch (WaitForNextPollingException)
            {
                // WaitForNextPollingException is rethrown as-is, keeping its stack and message,
                // before the GenericException clause below could rewrap it.
                throw;
            }
            catch (GenericException ex)
            {
                // The final clause gives any remaining GenericException the same matrix-index
                // suffix.
                throw new GenericException(ex.Message + ", "
                    + NLocalMsg.Get_Exception_String("AG_ERR_WMI_034", 3) + matrix.MatrixIndex);
            }
        }
    }
}
