/*
 * Runs a list of WMI matrices against one host and turns the results into report data. For each
 * matrix in turn, it points the shared connection at that matrix's namespace and picks a
 * query-based or registry-based MatrixProcessor by ImplMethod. That processor fetches and
 * post-processes the matrix's variables in place. Once every matrix has run, the variables are
 * gathered into a name-keyed map and described for diagnostics. A RecipeProcessor then combines
 * the matrices with the scan details to produce the returned ReportDataCollection. The string
 * overload owns the connection's lifetime, while the WMIConnection overload leaves opening and
 * closing to its caller and the processors.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Collections;
using dradaria.agent.framework.util;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.wmi.common;
using dradaria.agent.framework;
using log4net;
using log4net.Layout;
using System.Management;

namespace dradaria.agent.module.GenericWMIModule.GenericMatrix
{
    /// <summary>
    /// Class MatrixController provides functionality to run a group of
    /// matrixs with a paticular  windows management instrumentation(wmi).
    /// </summary>
   public class MatrixController
    {
       /// <summary>
       /// Set once at construction and passed unchanged to every RecipeProcessor this controller
       /// creates; the controller never reads it otherwise.
       /// </summary>
       private bool allowNullData;

       public MatrixController(bool allowNullData)
       {
           this.allowNullData = allowNullData;
       }
       /// <summary>
       /// Create a hashtable which maps String to Variable object.
       /// The string is the variable name,
       /// and variable object is retrieved based on the string.
       /// </summary>
       /// <param name="matrixs"></param>
       /// <returns></returns>
       public static Hashtable CreateVarMap(Collection<Matrix> matrixs)
       {
          
           // Keys are variable names across all matrices. Hashtable.Add throws ArgumentException
           // on a duplicate key, so two variables sharing a Name anywhere in the collection make
           // the call fail, and a null Name throws ArgumentNullException.
           Hashtable varMap = new Hashtable();
           // A null collection yields an empty map instead of an exception.
           if (matrixs == null)
           {
               return varMap;
           }

           foreach (Matrix matrix in matrixs)
           {
               foreach (Variable var in matrix.Variables)
               {
                   varMap.Add(var.Name, var);
               }
           }

           return varMap;
       }

       /// <summary>
       /// Run all matrixs against a particular windows
       /// management instrumentation(wmi).
       /// </summary>
       /// <param name="wmiConnection">The windows management instrumentation(wmi) to be used against</param>
       /// <param name="matrixs">All matrixs under the control of this controller</param>
       /// <param name="scanDetails">All scan items obtained from this module's configuration file</param>
       /// <exception cref="GenericException"/>
       public ReportDataCollection Run(WMIConnection wmiConnection, Collection<Matrix> matrixs, Collection<ScanDetail> scanDetails)
       {
           int i;
           MatrixProcessor matrixProcessor;

           // Matrices run one at a time in collection order on the same connection object. The
           // first failure ends the loop, so later matrices are not fetched.
           for (i = 0; i < matrixs.Count; ++i)
           {
               try
               {
                   matrixProcessor = null;
                   // The connection is shared by all matrices, so the namespace is reset for each
                   // one; this lets every matrix target its own WMI namespace while keeping the
                   // same host.
                   wmiConnection.TargetNamespace = matrixs[i].Namespace;

                   if (matrixs[i].ImplMethod == MatrixImplMethod.Query)
                   {
                       matrixProcessor = new MatrixQueryProcessor();
                   }
                   else if (matrixs[i].ImplMethod == MatrixImplMethod.Registry)
                   {
                       matrixProcessor = new MatrixRegistryProcessor();
                   }
                   else
                   {
                       // Any ImplMethod other than Query or Registry is rejected, with the method
                       // value and the matrix index i in the message.
                       throw new InvalidParameterException(
                               NLocalMsg.Get_Exception_String(
                               "AG_ERR_WMI_036",
                               matrixs[i].ImplMethod.ToString(),
                               "AG_ERR_WMI_034",
                               Convert.ToString(i)));
                   }
                 
                   // The processor connects if needed, then fetches data and post-processes this
                   // matrix's variables in place.
                   matrixProcessor.Run(wmiConnection, matrixs[i]);
               }
               catch (GenericException)
               {
                   // GenericException, and any exception derived from it, propagates unchanged so
                   // its original message is kept.
                   throw;
               }
               catch (Exception e)
               {
                   // Any other exception is wrapped with its message and the failing matrix index;
                   // a failure on the third matrix, for example, reports index 2.
                   throw new GenericException(
                       NLocalMsg.Get_Exception_String(
                       "AG_ERR_CMN_003", ": " + e.Message, 
                       "AG_ERR_WMI_034", i.ToString()));
               }
           }

           // The map is built only after every matrix has run, so it holds the values the
           // processors left behind.
           Hashtable varMap = CreateVarMap(matrixs);
           DumpVariableInfo(varMap);
           // The recipe processor gets the same matrices plus the scan details, and DataToReport
           // is read only after ProcessScanDetails has run.
           RecipeProcessor recipeProcessor = new RecipeProcessor(matrixs, scanDetails, allowNullData);
           
           recipeProcessor.ProcessScanDetails();
        
           return recipeProcessor.DataToReport;
       }

       /// <summary>
       /// Run all matrixs against a particular windows
       /// management instrumentation(wmi).
       /// </summary>
       /// <param name="targetIP">The ip address of the machine to be scaned</param>
       /// <param name="matrixs">All matrixs under the control of this controller</param>
       /// <param name="scanDetails">All scan items obtained from this module's configuration file</param>
       /// <exception cref="GenericException"/>
       public ReportDataCollection Run(string targetIP, Collection<Matrix> matrixs, Collection<ScanDetail> scanDetails)
       {
           WMIConnection wmiConnection = null;
           ReportDataCollection reportData = null;
           
           try
           {
               // No explicit Connect happens here; MatrixProcessor.Run connects the connection on
               // first use when IsConnected reports false.
               wmiConnection = new WMIConnection();
               wmiConnection.HostName = targetIP;
               reportData = Run(wmiConnection, matrixs, scanDetails);
           }
           finally
           {
               // Disconnect runs whether Run succeeded or threw. Exceptions still propagate, so
               // reportData is returned only on success.
               if (wmiConnection != null)
               {
                   wmiConnection.Disconnect();
                   wmiConnection = null;
               }
           }

           return reportData;
       }

       /// <summary>
       /// Dump all the variable containted in the Variable map.
       /// </summary>
       /// <returns>A collection of string represents the details of all variables in the variable map</returns>
       public string[] DumpVariableInfo(Hashtable varMap)
       {
           // A null or empty map returns null rather than an empty array, so callers must check
           // for null.
           if (varMap == null)
           {
               return null;
           }
           if (varMap.Keys.Count == 0)
           {
               return null;
           }

           StringBuilder strBuilder = new StringBuilder();
           // Keys are copied into an array, so entries come out in Hashtable enumeration order,
           // not in matrix or variable order. The number after "###Variable" is the position in
           // this array.
           string[] result = new string[varMap.Keys.Count];

           varMap.Keys.CopyTo(result, 0);
           strBuilder.AppendFormat("###Variable Map dumping result: \n");
           strBuilder.AppendFormat("###Variable number = {0}\n", result.Length);

           for (int i = 0; i < result.Length; i++)
           {
               strBuilder.AppendFormat("###Variable {0}:\n", i);
               // Values are expected to be Variable objects as stored by CreateVarMap; any other
               // value type throws InvalidCastException.
               Variable variable = (Variable)varMap[result[i]];

               strBuilder.AppendFormat("    Name: {0}\n", variable.Name);
               strBuilder.AppendFormat("    PropertyName: {0}\n", variable.PropertyName);
               strBuilder.AppendFormat("    Var Index: {0}\n", variable.VarIndex);
               strBuilder.AppendFormat("    Matrix Index: {0}\n", variable.MatrixIndex);
               if (variable.IsNull())
               {
                   strBuilder.AppendFormat("    IsNull: true\n");
               }
               else
               {
                   strBuilder.AppendFormat("    IsNull: false\n");
               }

               if (variable.HasDeltaValue)
               {
                   strBuilder.AppendFormat("    HasDeltaValue: true\n");
               }
               else
               {
                   strBuilder.AppendFormat("    HasDeltaValue: false\n");
               }

               strBuilder.AppendFormat("    DataType: {0}\n", variable.DataType);

               //dump old value
               ArrayList oldValue = variable.OldValue;
               // With no old value list, both the value and the last scan time are printed as
               // null.
               if (oldValue == null)
               {
                   strBuilder.AppendFormat("    OldValue = null\n");
                   strBuilder.AppendFormat("    LastScanTime = null\n");
               }
               else
               {
                   StringBuilder strValBuilder = new StringBuilder();

                   for (int j = 0; j < oldValue.Count; j ++)
                   {
                       // Each element is cast to string, so a non-string element throws
                       // InvalidCastException; null elements print as NULL.
                       string str = (string)oldValue[j];
                       if (str == null)
                       {
                           strValBuilder.AppendFormat(" NULL, ");
                       }
                       else
                       {
                           strValBuilder.AppendFormat("{0}, ", str);
                       }
                   }

                   // Trimming then dropping the final comma turns the joined text into a clean
                   // list: ["a", null] builds "a,  NULL, ", trims to "a,  NULL," and ends as "a,
                   // NULL".
                   string strList = strValBuilder.ToString().Trim();
                   if (strList != null && strList.Length > 0
                           && strList[strList.Length - 1] == ',')
                   {
                       strList = strList.Remove(strList.Length - 1, 1);
                   }
                   if (strList == null)
                   {
                       strBuilder.AppendFormat("    OldValue = null\n");
                   }
                   else
                   {
                       strBuilder.AppendFormat("    OldValue = {0}\n", strList);
                       strBuilder.AppendFormat("    LastScanTime = {0}\n", variable.LastScanTime.ToString());
                   }
               }

               // dump current value
               ArrayList curValue = variable.CurValue;
               // Unlike the old-value branch, a null current list still prints the current scan
               // time.
               if (curValue == null)
               {
                   strBuilder.AppendFormat("    newValue = null\n");
                   strBuilder.AppendFormat("    CurrentScanTime = {0}\n", variable.CurScanTime.ToString());
               }
               else
               {
                   StringBuilder strValBuilder = new StringBuilder();

                   for (int j = 0; j < curValue.Count; j ++)
                   {
                       string str = (string)curValue[j];
                       if (str == null)
                       {
                           strValBuilder.AppendFormat(" NULL, ");
                       }
                       else
                       {
                           strValBuilder.AppendFormat("{0}, ", str);
                       }
                   }
                   // Same trimming as for the old value. An empty list leaves empty text after
                   // "NewValue = ".
                   string strList = strValBuilder.ToString().Trim();
                   if (strList != null && strList.Length > 0
                           && strList[strList.Length - 1] == ',')
                   {
                       strList = strList.Remove(strList.Length - 1, 1);
                   }
                   if (strList == null)
                   {
                       strBuilder.AppendFormat("    NewValue = null\n");
                   }
                   else
                   {
                       strBuilder.AppendFormat("    NewValue = {0}\n", strList);
                       strBuilder.AppendFormat("    CurScanTime = {0}\n", variable.CurScanTime.ToString());
                   }
               }
           }
           // The text ends with '\n', so the last element of the split array is an empty string.
           return strBuilder.ToString().Split(new char[] { '\n' });
       }
    }
}
