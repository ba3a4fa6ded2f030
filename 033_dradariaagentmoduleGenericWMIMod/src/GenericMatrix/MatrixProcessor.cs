/*
 * Fetches WMI data for one matrix and then reduces each variable's fetched values according to the
 * matrix's processing type. Run first validates its inputs and ensures the connection is open. It
 * calls the FetchData override under a process-wide lock for local-agent deployments, then applies
 * either value processing (keep one value) or sum processing (add all values into one). An access
 * denial gets one retry with PacketPrivacy authentication on cloned connection options, and the
 * original options are put back afterwards. The host-name overload opens and closes its own
 * connection around this same sequence.
 */
using System;
using System.Text;
using dradaria.agent.framework;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.wmi.common;
using dradaria.agent.framework.util;
using log4net;
using log4net.Layout;
using System.Management;

namespace dradaria.agent.module.GenericWMIModule.GenericMatrix
{
    /// <summary>
    /// Class MatrixProcessor
    /// </summary>
    public class MatrixProcessor
    {
        #region Fields
        /// <summary>
        /// Static, so it is shared by every instance of every derived processor, and all fetches
        /// that take it are serialized across threads.
        /// </summary>
        static private object FetchDataLock = new object ();
        protected AgentLog Logger;
        #endregion

        #region Constructors
        /// <summary>
        /// Protected, so only derived processors are created. The logger is named after the runtime
        /// type, so messages appear under the derived class's name.
        /// </summary>
        protected MatrixProcessor()
        {
            Type selfType = this.GetType();
            Logger = new AgentLog(LogManager.GetLogger(selfType), null, null);
        }
        #endregion


        #region Methods
        /// <summary>
        /// Retrieve specified wmi data and process these data for matrix
        /// </summary>
        /// <param name="hostName">The name of machine the above wmi data resident on</param>
        /// <param name="matrix">A Matrix object</param>
        /// <exception cref="OperationFailedException"/>
        /// <exception cref="GenericException"/>
        public void Run(string hostName, Matrix matrix)
        {
            // The host name is checked before the matrix, and no connection is opened if either
            // check fails.
            if (String.IsNullOrEmpty(hostName))
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("Run: null or empty host name.");                    
                }
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_INV_029"));
            }

            if (matrix == null)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("Run: null reference to the matrix object.");                    
                }
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_001"));
            }
            WMIConnection wmiConnection = null;
            try
            {
                // The connection targets the matrix's own namespace and is always disconnected in
                // the finally block, even when the inner Run throws; the exception still
                // propagates.
                wmiConnection = new WMIConnection(hostName, matrix.Namespace);
                wmiConnection.Connect();
                Run(wmiConnection, matrix);
            }
            finally
            {
                if (wmiConnection != null)
                {
                    wmiConnection.Disconnect();
                    wmiConnection = null;
                }
            }
        }

        /// <summary>
        /// Retrieve specified wmi data and process these data for matrix
        /// </summary>
        /// <param name="wmiConnection">A WMIConnection obejct</param>
        /// <param name="matrix">A Matrix object</param>
        /// <exception cref="OperationFailedException"/>
        /// <exception cref="GenericException"/>
        public void Run(WMIConnection wmiConnection, Matrix matrix)
        {
            if (wmiConnection == null)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("Run: null reference to a wmi connection object.");                    
                }
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_035: WMI"));
            }

            if (matrix == null)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("Run: null reference to a matrix object.");
                }
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_001"));
            }

            // A connection that is already open is reused as is. The controller relies on this to
            // pass connections it has not connected itself.
            if (!wmiConnection.IsConnected())
            {
                wmiConnection.Connect();
            }

            // Stays null unless an access denial occurs; it then holds the original options so the
            // finally block can restore them.
            ConnectionOptions connOptions = null;

            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("Run: start to process matrix {0} ", matrix.MatrixIndex);
            }

            try
            {
                // At most two attempts: the first with the current options, the second after
                // raising authentication to PacketPrivacy on an access denial. If the second
                // attempt is also denied, the access denial is rethrown to the caller.
                for (int i = 0; i < 2; ++i)
                {
                    try
                    {
                        //lock other threads until this data fetch is done.
                        if (ApplianceConfig.Instance.DeployType == ApplianceConfig.AgentDeployType.LocalAgent)
                        {
                            // The lock applies only to LocalAgent deployments and covers only
                            // FetchData; value and sum processing run outside it.
                            lock (FetchDataLock)
                            {
                                FetchData(wmiConnection, matrix);
                            }
                        }
                        else
                        {
                            FetchData(wmiConnection, matrix);
                        }

                        // Any ProcessType other than Value or Sum leaves the fetched values
                        // unchanged.
                        switch (matrix.ProcessType)
                        {
                            case MatrixProcessingType.Value:
                                ProcessValueData(matrix);
                                break;
                            case MatrixProcessingType.Sum:
                                ProcessSumData (matrix);
                                break;
                        }

                        // Leaves the retry loop after the first fetch and processing that complete
                        // without an access denial.
                        break;
                    }
                    catch (WMIAccessDenyException e)
                    {
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("Run: access denied exception - retrying with PacketPrivacy: {0}", e.Message);
                        }
                        if (i == 1)
                        {
                            throw;
                        }
                        try
                        {
                            wmiConnection.Disconnect();
                            // The original options are captured before any replacement. A repeated
                            // denial cannot overwrite them, because they are captured only while
                            // connOptions is still null.
                            if (connOptions == null)
                            {
                                connOptions = wmiConnection.WMIScope.Options;
                            }
                            // The options are cloned so the object saved in connOptions keeps its
                            // original authentication level; only the clone is raised to
                            // PacketPrivacy.
                            ConnectionOptions connOptions1 = (ConnectionOptions)wmiConnection.WMIScope.Options.Clone();
                            connOptions1.Authentication = AuthenticationLevel.PacketPrivacy;
                            wmiConnection.WMIScope.Options = connOptions1;
                            wmiConnection.Connect();
                        }
                        catch (Exception ex)
                        {
                            // A failure while reconnecting is only logged. The loop still makes
                            // its second attempt, which then succeeds or fails on its own.
                            if (Logger.IsDebugEnabled)
                            {
                                Logger.DebugFormat ("Run: exception caught setting PacketPrivacy: {0}", ex.Message);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Exceptions other than an access denial propagate at once, without a
                        // retry.
                        throw;
                    }
                }
            }
            finally
            {
                // Restoration runs after success as well as failure, so the connection leaves Run
                // carrying the options it came in with.
                if (connOptions != null)
                {
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.Debug("Run: restoring connectionOptions");                        
                    }
                    wmiConnection.WMIScope.Options = connOptions;
                }
            }
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("Run: ended.");                
            }
        }

        /// <summary>
        /// Fetch wmi data.
        /// </summary>
        /// <param name="wmiConnection">A WMIConnection obejct</param>
        /// <param name="matrix">A Matrix object</param>
        /// <exception cref="OperationFailedException"/>
        /// <exception cref="GenericException"/>
        protected virtual void FetchData(WMIConnection wmiConnection, Matrix matrix)
        {
            // The base version always throws, so every processor that is actually run needs an
            // override. The processing steps read each variable's CurValue right after this call.
            throw new Exception ("Derived class must override.");
        }

        /// <summary>
        /// Processing wmi data retrieved which contains simple value, e.g. string,
        /// number,date data.
        /// </summary>
        /// <param name="matrix">A Matrix object to be processed</param>
        /// <exception cref="WMINoInstanceFoundException"/>
        /// <exception cref="WMINullPropertyValueException"/>
        private void ProcessValueData(Matrix matrix)
        {
            if (Logger.IsDebugEnabled)                
            {
                Logger.DebugFormat("ProcessValueData: Start to process value data in matrix {0}", matrix.MatrixIndex);
            }
            // For each variable: zero values throws, exactly one value is kept as is even if null,
            // and more than one keeps only the first.
            int count;
            foreach (Variable var in matrix.Variables)
            {
                count = var.CurValue.Count;
                if (count == 0)
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("ProcessValueData: Varaible {0} has no instance data of property {1}",
                                var.Name, var.PropertyName);
                    }
                    // Throws on the first empty variable, so variables later in the collection are
                    // left unprocessed.
                    throw new WMINoInstanceFoundException(
                            "Variable " + var.Name + " has no instance data of property :" + var.PropertyName);
                }
                else if (count > 1)
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("ProcessValueData: Variable {0} has {1} instance data of property {2}. Only first instance data will be kept.",
                                var.Name, count, var.PropertyName);
                    }

                    // A null first value is checked only when there are several values; a single
                    // null value passes through unchanged.
                    if (var.CurValue[0] == null)
                    {
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.ErrorFormat("ProcessValueData: Variable {0} has null data of property {1}",
                                    var.Name, var.PropertyName);
                        }
                        throw new WMINullPropertyValueException
                                (NLocalMsg.Get_Exception_String("AG_ERR_WMI_037", 2) + var.Name);
                    }
                    // Drops everything after the first entry; ["5", "7", "9"] becomes ["5"].
                    var.CurValue.RemoveRange(1, count - 1);
                }
            }
        }

        /// <summary>
        /// Processing wmi data retrieved which contains more than one instances data.
        /// </summary>
        /// <param name="matrix">A Matrix object to be processed</param>
        /// <exception cref="WMINullPropertyValueException"/>
        /// <exception cref="InvalidParameterException"/>
        private void ProcessSumData(Matrix matrix)
        {
            if (Logger.IsDebugEnabled)                
            {
                Logger.DebugFormat("ProcessSumData: Start to process sum data in matrix {0}", matrix.MatrixIndex);
            }
            int count;
            foreach (Variable var in matrix.Variables)
            {
                count = var.CurValue.Count;
                if (count == 0)
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("ProcessSumData: Varaible {0} has no instance data of property {1}",
                                var.Name, var.PropertyName);
                    }
                    // An empty variable raises WMINullPropertyValueException here, not
                    // WMINoInstanceFoundException as in value processing, and the message ends
                    // with the property name.
                    throw new WMINullPropertyValueException(
                            NLocalMsg.Get_Exception_String("AG_ERR_WMI_037", 2) + var.PropertyName);
                }
                else if (count > 0)
                {
                    StringBuilder debugStr = new StringBuilder();

                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("ProcessSumData: Variable {0} has {1} instances of data of property {2}",
                            var.Name, count, var.PropertyName);
                    }

                    // process data according to data type
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("ProcessSumData: Variable {0}'s data type is {1}",
                                var.Name, var.DataType.ToString());
                    }

                    // Only numeric data types can be summed; any other type ends in
                    // InvalidParameterException.
                    switch (var.DataType)
                    {
                        case AgentDataType.INT:
                        case AgentDataType.UINT:
                        case AgentDataType.BIGINT:
                        case AgentDataType.BIGUINT:
                        case AgentDataType.REAL16:
                        case AgentDataType.REAL32:
                        case AgentDataType.REAL64:
                        case AgentDataType.REAL128:
                        case AgentDataType.REAL16B:
                        case AgentDataType.MONEY:
                            // The total is kept as a long and each entry is parsed with
                            // Convert.ToInt64. Entries must be whole-number text within Int64
                            // range, so "2.5" takes the FormatException path, even for the REAL
                            // types.
                            long sum = 0;
                            for (int i = 0; i < count; ++i)
                            {
                                // A single null entry aborts the whole variable rather than being
                                // skipped.
                                if (var.CurValue[i] == null)
                                {
                                    if (Logger.IsErrorEnabled)
                                    {
                                        Logger.ErrorFormat("ProcessSumData: Null value found. Variable = {0}, Property = {1}",
                                                var.Name, var.PropertyName);
                                    }
                                    throw new WMINullPropertyValueException(
                                            NLocalMsg.Get_Exception_String("AG_ERR_WMI_037", 2) + var.Name);
                                }
                                try
                                {
                                    // Each parse failure maps to its own message key: argument
                                    // error, overflow, or bad format.
                                    sum += Convert.ToInt64((string)var.CurValue[i]);
                                }
                                catch (ArgumentException e)
                                {
                                    if (Logger.IsErrorEnabled)
                                    {
                                        Logger.Error("ProcessSumData: ArgumentException", e);
                                    }
                                    throw new InvalidParameterException
                                            (NLocalMsg.Get_Exception_String("AG_ERR_WMI_038", 2) + var.Name);                                    
                                }
                                catch (OverflowException e)
                                {
                                    if (Logger.IsErrorEnabled)
                                    {
                                        Logger.Error("ProcessSumData: OverflowException", e);
                                    }
                                    throw new InvalidParameterException(
                                            NLocalMsg.Get_Exception_String("AG_ERR_WMI_039", 2) + var.Name);                                    
                                }
                                catch (FormatException e)
                                {
                                    if (Logger.IsErrorEnabled)
                                    {
                                        Logger.Error("ProcessSumData: FormatException", e);
                                    }
                                    throw new InvalidParameterException(
                                            NLocalMsg.Get_Exception_String("AG_ERR_WMI_040", 2) + var.Name);
                                }
                            }
                            if (Logger.IsDebugEnabled)
                            {
                                Logger.DebugFormat("ProcessSumData: Sum = {0}", sum);                                
                            }
                            // The list is replaced by one string holding the total; ["3", "4",
                            // "5"] becomes ["12"].
                            var.CurValue.RemoveRange(0, count);
                            var.CurValue.Add(Convert.ToString(sum));
                            break;
                        default:
                            if (Logger.IsErrorEnabled)
                            {
                                Logger.ErrorFormat("ProcessSumData:  Invalid data type found when process data sum. Variable = {0}, Property = {1}",
                                            var.Name, var.PropertyName);
                            }
                            throw new InvalidParameterException(
                                    NLocalMsg.Get_Exception_String("AG_ERR_WMI_041", 2) + var.Name);
                    }
                }
            }
        }
        #endregion
    }
}
