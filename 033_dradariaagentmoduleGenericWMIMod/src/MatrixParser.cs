/*
 * Reads and writes the key=value definition text that describes WMI matrices and the scan details
 * that go with them. The file loaders turn each non-comment line into a trimmed Hashtable entry.
 * ParseMatrix and ParseScanDetail then walk dotted keys such as Matrix.N.Var.M.Property, using
 * extractKeyIndexes to find which numbers are present and the Parse and Validate helpers to read
 * and check each field, and build Matrix, Variable, Constraint and ScanDetail objects from them.
 * Most missing or unrecognised required entries stop parsing with an InvalidParameterException.
 * DumpMatrixIntoString goes the other way, writing the objects back in the same key format with
 * fresh zero-based numbering, and DumpMatrixIntoFile saves that text. Scan detail type names are
 * mapped through a table that knows DOUBLE or a legacy table without it, chosen by comparing a
 * runtime version against a fixed one.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using dradaria.agent.framework;
using dradaria.agent.framework.wmi.common;
using dradaria.agent.framework.util;
using dradaria.agent.framework.exception;
using System.Linq;
using dradaria.agent.module.GenericWMIModule.GenericMatrix;

namespace dradaria.agent.module.GenericWMIModule
{
    /// <summary>
    /// Stateless static helpers, apart from the shared logger below. LoadTaskParamsFromFile is the
    /// only instance member and uses the implicit default constructor. Parsing works on a Hashtable
    /// of string keys to string values, so callers that build the table themselves must store
    /// strings; any other value type fails at the (string) casts in the Parse helpers.
    /// </summary>
    sealed class MatrixParser
    {
        /// <summary>
        /// Shared log4net-backed logger. The version-dependent scan detail code logs through it,
        /// while the parse methods log through the logger passed in by the caller.
        /// </summary>
        public static AgentLog m_logger =
            new AgentLog(log4net.LogManager.GetLogger(typeof (MatrixParser)), null, null);

        /// <summary>
        /// MatrixSizeKey and ScanDetailSizeKey are complete keys. Every other "Key" constant here
        /// is the last segment of a dotted key built with a Prefix constant and indexes, for
        /// example Matrix.0.NameSpace, Matrix.0.Var.2.Property or Matrix.0.Constraint.1.Para.
        /// </summary>
        public static readonly string MatrixSizeKey = "Matrix.MatrixSize";
        public static readonly string MatrixPrefix = "Matrix";
        public static readonly string MatrixProcessTypeKey = "ProcessingType";
        public static readonly string MatrixWMIClassNameKey = "WMIClassName";
        public static readonly string MatrixImplMethodKey = "ImpMethod";
        public static readonly string MatrixWMINamespaceKey = "NameSpace";
        public static readonly string VarSizeKey = "VarSize";
        public static readonly string VarPrefix = "Var";
        public static readonly string VarPropertyKey = "Property";
        public static readonly string VarNameKey = "VarName";
        public static readonly string VarOldValueKey = "OldValue";
        public static readonly string VarOldTimeStampKey = "OldTimestamp";
        public static readonly string ConstraintSizeKey = "ConstraintSize";
        /// <summary>
        /// Constraint entries live under Matrix.N.Constraint.M and carry Para and Value, which are
        /// required, plus Type and PaddingType, which are optional and default to And and Nothing
        /// when absent or empty.
        /// </summary>
        public static readonly string ConstraintPrefix = "Constraint";
        public static readonly string ConstraintParamKey = "Para";
        public static readonly string ConstraintValueKey = "Value";
        public static readonly string ConstraintTypeKey = "Type";
        public static readonly string ConstraintPaddingTypeKey ="PaddingType";
        public static readonly string ComparingSizeKey = "ComparingSize";
        /// <summary>
        /// Comparing entries have no trailing field name: the value sits directly on
        /// Matrix.N.Comparing.M, so their index is the last segment of the key.
        /// </summary>
        public static readonly string ComparingPrefix = "Comparing";
        public static readonly string MatrixFilterTypeKey = "FilterType";
        /// <summary>
        /// Any FilterType value other than this text, compared case-insensitively, or a missing
        /// FilterType, gives the Normal filter.
        /// </summary>
        public static readonly string MatrixRemoveHotFix  = "RemoveHotFix";

        /// <summary>
        /// Accepted values of Matrix.N.ProcessingType. ValidateProcessingType compares them
        /// case-insensitively, and DumpMatrixIntoString writes them back in this exact spelling.
        /// </summary>
        public static readonly string MatrixProcessingTypeValue = "VALUE";
        public static readonly string MatrixProcessingTypeCount = "COUNT";
        public static readonly string MatrixProcessingTypeSum = "SUM";
        public static readonly string MatrixProcessingTypeList = "LIST";
        public static readonly string MatrixProcessingTypeCompare = "COMPARE";

        /// <summary>
        /// Accepted values of Matrix.N.ImpMethod. REGISTRY matrices must also carry three or four
        /// constraints, which ParseMatrix checks after reading them.
        /// </summary>
        public static readonly string MatrixImpMethodRegistry = "REGISTRY";
        public static readonly string MatrixImpMethodQuery = "QUERY";
        
        /// <summary>
        /// Scan detail entries are Scandetail.M.Name, Scandetail.M.Recipe and Scandetail.M.Type,
        /// counted by the full key Scandetail.Size.
        /// </summary>
        public static readonly string ScanDetailSizeKey = "Scandetail.Size";
        public static readonly string ScanDetailPrefix = "Scandetail";
        public static readonly string ScanDetailNameKey = "Name";
        public static readonly string ScanDetailRecipeKey = "Recipe";
        public static readonly string ScanDetailTypeKey = "Type";
        /// <summary>
        /// Type names matched case-insensitively by ValidateScanDetailType. A value that merely
        /// begins with STRING, such as STRING64, also maps to the string type. DOUBLE is recognised
        /// only when the version check selects the newer table.
        /// </summary>
        public static readonly string ScanDetailTypePercent = "PERCENTAGE";
        public static readonly string ScanDetailTypeRange = "RANGE";
        public static readonly string ScanDetailTypeBool = "BOOLEAN";
        public static readonly string ScanDetailTypeString = "STRING";
        public static readonly string ScanDetailTypeTimeStamp = "TIMESTAMP";
        public static readonly string ScanDetailTypeINT8 = "INT8";
        public static readonly string ScanDetailTypeUINT8 = "UINT8";
        public static readonly string ScanDetailTypeINT16 = "INT16";
        public static readonly string ScanDetailTypeUINT16 = "UINT16";
        public static readonly string ScanDetailTypeINT32 = "INT32";
        public static readonly string ScanDetailTypeUINT32 = "UINT32";
        public static readonly string ScanDetailTypeINT64 = "INT64";
        public static readonly string ScanDetailTypeUINT64 = "UINT64";
        public static readonly string ScanDetailTypeList = "LIST";
        public static readonly string ScanDetailTypeCompare = "COMPARE";
        public static readonly string ScanDetailTypeFloat = "FLOAT";
        public static readonly string ScanDetailTypeDouble = "DOUBLE";

        /// <summary>
        /// Suffix that ParseConstraint appends to Win32_Process constraint values which lack it.
        /// </summary>
        private const string DOT_EXE = ".exe";

        /// <summary>
        /// Parse the string value as an integer.
        /// </summary>
        /// <param name="parameters">
        /// The table of key values, after trimming.
        /// </param>
        /// <param name="key">
        /// The key used to retrieve the value.
        /// </param>
        /// <returns>
        /// The value after parsing.
        /// </returns>
        /// <exception cref="InvalidParameterException">
        /// Parameter {0} is missing or invalid.
        /// </exception>
        public static int ParseInteger(Hashtable parameters, string key)
        {
            // Required integer: a missing key, a null or blank value, and text that
            // Convert.ToInt32 rejects each throw InvalidParameterException, each with a different
            // message code followed by the key.
            int result;

            // Presence is tested separately from the value, so a key stored with a null value is
            // reported as an invalid value rather than as a missing key.
            if (parameters.ContainsKey(key))
            {
                string text = (string)parameters[key];
                if (text != null)
                {
                    text = text.Trim();
                }

                // The value is trimmed first, so a value made only of spaces counts as empty here.
                if ((text == null) || (text == String.Empty))
                {
                    // AG_ERR_INV_008 Invalid value for paramter
                    throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_008", 2) + key);
                }

                try
                {
                    // Convert.ToInt32 accepts decimal text such as "12" or "-3". Fractions like
                    // "1.5" throw FormatException and values past Int32 throw OverflowException;
                    // both are turned into the AG_ERR_WMI_032 error naming the key.
                    result = Convert.ToInt32(text);
                }
                catch (Exception)
                {
                    // AG_ERR_WMI_032 Matrix - Invalid Size =
                    throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_032", 2) + key);
                }
            }
            else
            {
                // AG_ERR_DEF_002 definition file format error:
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_002", 2) + key);
            }

            return result;
        }

        /// <summary>
        /// Parse the nullable string value as an integer. For some optional param.
        /// </summary>
        /// <param name="parameters">
        /// The table of key values, after trimming.
        /// </param>
        /// <param name="key">
        /// The key used to retrieve the value.
        /// </param>
        /// <returns>
        /// The value after parsing.
        /// </returns>
        /// <exception cref="InvalidParameterException">
        /// Parameter {0} is missing or invalid.
        /// </exception>
        private static int ParseNullableInteger(Hashtable parameters, string key)
        {
            // Optional integer: a missing key, null or blank value yields 0, so callers must treat
            // 0 as "not given". Only non-empty text that is not a valid Int32 throws.
            int result = 0;

            if (parameters.ContainsKey(key))
            {
                string text = (string)parameters[key];
                if (text != null)
                {
                    text = text.Trim();
                }

                // For example an absent Matrix.0.ConstraintSize returns 0 and leaves the matrix
                // without constraints, while "abc" throws.
                if (!(String.IsNullOrEmpty(text)))
                {
                    try
                    {
                        result = Convert.ToInt32(text);
                    }
                    catch (Exception)
                    {
                        // AG_ERR_WMI_032 Matrix - Invalid Size =
                        throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_032", 2) + key);
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Parse the string value.
        /// </summary>
        /// <param name="parameters">
        /// The table of key values, after trimming.
        /// </param>
        /// <param name="key">
        /// The key used to retrieve the value.
        /// </param>
        /// <returns>
        /// The value after parsing.
        /// </returns>
        /// <exception cref="InvalidParameterException">
        /// Parameter {0} is missing or invalid.
        /// </exception>
        public static string ParseString(Hashtable parameters, string key)
        {
            // Same checks as ParseInteger without the numeric conversion. The returned text is
            // trimmed, so "  root\cimv2 " comes back as "root\cimv2".
            if (parameters.ContainsKey(key))
            {
                string text = (string)parameters[key];
                if (text != null)
                {
                    text = text.Trim();
                }

                if ((text == null) || (text == String.Empty))
                {
                    // AG_ERR_INV_008 Invalid value for paramter
                    throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_008", 2) + key);
                }

                return text;
            }

            // AG_ERR_DEF_002 definition file format error:
            throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_002", 2) + key);
        }

        /// <summary>
        /// Parse the string value for constraints.
        /// </summary>
        /// <param name="parameters">
        /// The table of key values, after trimming.
        /// </param>
        /// <param name="key">
        /// The key used to retrieve the value.
        /// </param>
        /// <returns>
        /// The value after parsing.
        /// </returns>
        /// <exception cref="InvalidParameterException">
        /// Parameter {0} is missing or invalid.
        /// </exception>
        public static string ParseConstraintString(Hashtable parameters, string key)
        {
            // Unlike ParseString, emptiness is judged on the trimmed copy but the untrimmed
            // original is returned, so leading and trailing spaces in a constraint value reach the
            // Constraint unchanged. Values read by the file loaders are already trimmed, so this
            // matters only for tables built by other callers.
            if (parameters.ContainsKey(key))
            {
                string temp = (string)parameters[key];
                string text = temp;
                if (temp != null)
                {
                    text = temp.Trim();
                }

                if ((text == null) || (text == String.Empty))
                {
                    // AG_ERR_INV_008 Invalid value for paramter
                    throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_008", 2) + key);
                }

                return temp; /* return it as-is */
            }

            // AG_ERR_DEF_002 definition file format error:
            throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_002", 2) + key);
        }

        /// <summary>
        /// Parse the nullable string value. This is used for some optional parameters.
        /// </summary>
        /// <param name="parameters">
        /// The table of key values, after trimming.
        /// </param>
        /// <param name="key">
        /// The key used to retrieve the value.
        /// </param>
        /// <returns>
        /// The value after parsing.
        /// </returns>
        private static string ParseNullableString(Hashtable parameters, string key)
        {
            // Never throws for a missing key: absence gives String.Empty, while a key stored with
            // a null value gives null. Callers therefore test with IsNullOrEmpty or a null check
            // rather than comparing with the empty string.
            string result = String.Empty;

            if (parameters.ContainsKey(key))
            {
                result = (string)parameters[key];
                if (result != null)
                {
                    result = result.Trim();
                }
            }

            return result;
        }

        /// <summary>
        /// to validate the implementation method
        /// </summary>
        /// <param name="value">
        /// the value of implementation method
        /// </param>
        /// <returns></returns>
        static private MatrixImplMethod ValidateImpMethod(string value)
        {
            // Case-insensitive match, so "query", "Query" and "QUERY" all give Query. Anything
            // else stays Invalid, and ParseMatrix rejects that with AG_ERR_DEF_001.
            MatrixImplMethod type = MatrixImplMethod.Invalid;
            if (String.Compare(MatrixParser.MatrixImpMethodQuery, value, true) == 0)
            {
                type = MatrixImplMethod.Query;
            }
            else if (String.Compare(MatrixParser.MatrixImpMethodRegistry, value, true) == 0)
            {
                type = MatrixImplMethod.Registry;
            }

            return type;
        }

        /// <summary>
        /// Case-insensitive match against the five processing type names. Unknown text returns
        /// Invalid, which ParseMatrix turns into an AG_ERR_DEF_001 error naming the ProcessingType
        /// key.
        /// </summary>
        static private MatrixProcessingType ValidateProcessingType(string value)
        {
            MatrixProcessingType type = MatrixProcessingType.Invalid;
            if (String.Compare(MatrixParser.MatrixProcessingTypeCompare, value, true) == 0)
            {
                type = MatrixProcessingType.Compare;
            }
            else if (String.Compare(MatrixParser.MatrixProcessingTypeCount, value, true) == 0)
            {
                type = MatrixProcessingType.Count;
            }
            else if (String.Compare(MatrixParser.MatrixProcessingTypeList, value, true) == 0)
            {
                type = MatrixProcessingType.List;
            }
            else if (String.Compare(MatrixParser.MatrixProcessingTypeSum, value, true) == 0)
            {
                type = MatrixProcessingType.Sum;
            }
            else if (String.Compare(MatrixParser.MatrixProcessingTypeValue, value, true) == 0)
            {
                type = MatrixProcessingType.Value;
            }

            return type;
        }

        /// <summary>
        /// An absent or empty Type defaults to And. "and" or "OR" match case-insensitively, while
        /// any other text such as "xor" returns Invalid and makes ParseConstraint throw.
        /// </summary>
        static private MatrixConstraintType ValidateConstraintType(string value)
        {
            MatrixConstraintType type = MatrixConstraintType.Invalid;
            // If the value not exist, set to default "And"
            if (value == null || value.Length==0)
            {
                return MatrixConstraintType.And;
            }
            value.ToUpper();
            if (String.Compare("AND", value, true) == 0)
            {
                type = MatrixConstraintType.And;
            }
            else if (String.Compare("OR", value, true) == 0)
            {
                type = MatrixConstraintType.Or;
            }

            return type;
        }

        /// <summary>
        /// Only an absent or empty PaddingType yields Nothing. The three spelled values match
        /// case-insensitively, for example "pathandquotes" gives PathAndQuotes, and any other text,
        /// including the word Nothing itself, returns Invalid, which ParseConstraint rejects.
        /// </summary>
        static private MatrixConstraintPaddingType ValidateConstraintPaddingType(string value)
        {
            MatrixConstraintPaddingType type = MatrixConstraintPaddingType.Invalid;
            // If the value not exist, set to default "Nothing"
            if (value == null || value.Length == 0)
            {
                return MatrixConstraintPaddingType.Nothing;
            }
            value.ToUpper();
            if (String.Compare("DoubleQuote", value, true) == 0)
            {
                type = MatrixConstraintPaddingType.DoubleQuote;
            }
            else if (String.Compare("Path", value, true) == 0)
            {
                type = MatrixConstraintPaddingType.Path;
            }
            else if (String.Compare("PathAndQuotes", value, true) == 0)
            {
                type = MatrixConstraintPaddingType.PathAndQuotes;
            }
            else
            {
                type = MatrixConstraintPaddingType.Invalid;
            }
            return type;
        }

        /// <summary>
        /// Maps a scan detail type name to AgentDataType, using one of two tables chosen by a
        /// version comparison. Unmatched, null or empty names give AGENT_DATA_TYPE_INVALID, which
        /// ParseScanDetail rejects.
        /// </summary>
        static private AgentDataType ValidateScanDetailType(string value)
        {
            AgentDataType type = AgentDataType.AGENT_DATA_TYPE_INVALID;
            
            // The version is taken from the FileVersion of framework.dll in the application base
            // directory and is read again on every call. FileVersionInfo and the Version
            // constructor throw if the file is absent or its version text is not in dotted numeric
            // form.
            string strAgentFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "framework.dll");
            FileVersionInfo fiAgentFileVer = FileVersionInfo.GetVersionInfo(strAgentFilePath);
            Version agentSrcVer = new Version(fiAgentFileVer.FileVersion);
            Version multiScandetailAgentVer = new Version("11.1.0.647");

            // At or below the fixed version the legacy table is used, which has no DOUBLE entry,
            // so "DOUBLE" comes back as invalid and ParseScanDetail throws AG_ERR_INV_027 for it.
            if(agentSrcVer <= multiScandetailAgentVer)
            {
                m_logger.DebugFormat("ValidateScanDetailType old framework");
                if( (value == null) || (value.Length == 0) )
                {
                    return AgentDataType.AGENT_DATA_TYPE_INVALID;
                }

                if (0 == String.Compare(value, ScanDetailTypeBool, true))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_BOOLEAN;
                }
                else if (0 == String.Compare(value, ScanDetailTypeCompare, true))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_COMPARE;
                }
                else if (0 == String.Compare(value, ScanDetailTypeFloat, true))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_FLOAT;
                }
                else if (0 == String.Compare(value, ScanDetailTypeINT16, true))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_INT16;
                }
                else if (0 == String.Compare(value, ScanDetailTypeINT32, true))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_INT32;
                }
                else if (0 == String.Compare(value, ScanDetailTypeINT64, true))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_INT64;
                }
                else if (0 == String.Compare(value, ScanDetailTypeINT8, true))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_INT8;
                }
                else if (0 == String.Compare(value, ScanDetailTypeList, true))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_LIST;
                }
                else if (0 == String.Compare(value, ScanDetailTypePercent, true))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_PERCENTAGE;
                }
                else if (0 == String.Compare(value, ScanDetailTypeRange, true))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_RANGE;
                }
                else if (0 == String.Compare(value, ScanDetailTypeString, true))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_STRING;
                }
                else if (value.StartsWith(ScanDetailTypeString, StringComparison.OrdinalIgnoreCase))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_STRING;
                }
                else if (0 == String.Compare(value, ScanDetailTypeTimeStamp, true))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_TIMESTAMP;
                }
                else if (0 == String.Compare(value, ScanDetailTypeUINT16, true))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_UINT16;
                }
                else if (0 == String.Compare(value, ScanDetailTypeUINT32, true))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_UINT32;
                }
                else if (0 == String.Compare(value, ScanDetailTypeUINT64, true))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_UINT64;
                }
                else if (0 == String.Compare(value, ScanDetailTypeUINT8, true))
                {
                    type = AgentDataType.AGENT_DATA_TYPE_UINT8;
                }
            }
            else
            {
                // Newer versions go through the overload below, which adds DOUBLE; type starts as
                // INVALID and stays so when nothing matches.
                ValidateScanDetailType(value, ref type); 
            }


            return type;
        }

        /// <summary>
        /// Writes the match into the ref argument and returns at the first hit. The caller's value
        /// is left untouched when no name matches, so the caller must pass in
        /// AGENT_DATA_TYPE_INVALID beforehand.
        /// </summary>
        static private void ValidateScanDetailType(string value, ref AgentDataType scanDetailType)
        {

            if( (value == null) || (value.Length == 0) )
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_INVALID;
            }

            if (0 == String.Compare(value, ScanDetailTypeBool, true) )
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_BOOLEAN;
                return;
            }
            else if (0 == String.Compare(value, ScanDetailTypeCompare, true))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_COMPARE;
                return;
            }
            else if (0 == String.Compare(value, ScanDetailTypeFloat, true))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_FLOAT;
                return;
            }
            else if (0 == String.Compare(value, ScanDetailTypeDouble, true))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_DOUBLE;
                return;
            }
            else if (0 == String.Compare(value, ScanDetailTypeINT16, true))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_INT16;
                return;
            }
            else if (0 == String.Compare(value, ScanDetailTypeINT32, true))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_INT32;
                return;
            }
            else if (0 == String.Compare(value, ScanDetailTypeINT64, true))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_INT64;
                return;
            }
            else if (0 == String.Compare(value, ScanDetailTypeINT8, true))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_INT8;
                return;
            }
            else if (0 == String.Compare(value, ScanDetailTypeList, true))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_LIST;
                return;
            }
            else if (0 == String.Compare(value, ScanDetailTypePercent, true))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_PERCENTAGE;
                return;
            }
            else if (0 == String.Compare(value, ScanDetailTypeRange, true))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_RANGE;
                return;
            }
            else if (0 == String.Compare(value, ScanDetailTypeString, true))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_STRING;
                return;
            }
            else if (value.StartsWith(ScanDetailTypeString, StringComparison.OrdinalIgnoreCase))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_STRING;
                return;
            }
            else if (0 == String.Compare(value, ScanDetailTypeTimeStamp, true))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_TIMESTAMP;
                return;
            }
            else if (0 == String.Compare(value, ScanDetailTypeUINT16, true))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_UINT16;
                return;
            }
            else if (0 == String.Compare(value, ScanDetailTypeUINT32, true))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_UINT32;
                return;
            }
            else if (0 == String.Compare(value, ScanDetailTypeUINT64, true))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_UINT64;
                return;
            }
            else if (0 == String.Compare(value, ScanDetailTypeUINT8, true))
            {
                scanDetailType = AgentDataType.AGENT_DATA_TYPE_UINT8;
            }
        }

        /// <summary>
        /// Builds one Variable from Matrix.{matrixIndex}.Var.{variableIndex}.* entries. Property
        /// and VarName are required and throw when missing or blank; OldValue and OldTimestamp are
        /// optional and restore state from an earlier scan.
        /// </summary>
        static private Variable ParseVariabe(Hashtable parameters, int matrixIndex, int variableIndex,
                                                IAgentLog logger)
        {
            Variable result = new Variable();

            StringBuilder key = new StringBuilder();
            // The one StringBuilder is cleared and refilled for each field, giving keys like
            // Matrix.2.Var.5.Property and then Matrix.2.Var.5.VarName.
            key.AppendFormat("{0}.{1}.{2}.{3}.{4}", MatrixPrefix, matrixIndex, VarPrefix, variableIndex, VarPropertyKey);
            string propertyName = ParseString(parameters, key.ToString());

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("  ParseVariable:           {0} = {1}", key, propertyName);
            }

            key.Remove(0, key.Length);
            key.AppendFormat("{0}.{1}.{2}.{3}.{4}", MatrixPrefix, matrixIndex, VarPrefix, variableIndex, VarNameKey);
            string varName = ParseString(parameters, key.ToString());

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("  ParseVariable:           {0} = {1}", key, varName);
            }

            key.Remove(0, key.Length);
            key.AppendFormat("{0}.{1}.{2}.{3}.{4}", MatrixPrefix, matrixIndex, VarPrefix, variableIndex, VarOldValueKey);
            // Both optional fields come back as String.Empty when absent, so a first-time
            // definition without delta state parses without error.
            string oldValue = ParseNullableString(parameters, key.ToString());
            key.Remove(0, key.Length);
            key.AppendFormat("{0}.{1}.{2}.{3}.{4}", MatrixPrefix, matrixIndex, VarPrefix, variableIndex,
                             VarOldTimeStampKey);
            string oldTimeStamp = ParseNullableString(parameters, key.ToString());

            // The empty Variable created at the start is replaced here once both required names
            // are known; the indexes are stored so the variable can be related to its keys.
            result = new Variable(propertyName, varName);
            result.VarIndex = variableIndex;
            result.MatrixIndex = matrixIndex;

            // OldTimestamp is only read when OldValue is present. In that case the old value goes
            // into OldValue, the time is converted with Convert.ToDateTime under the current
            // culture, and HasDeltaValue is set, which DumpMatrixIntoString uses to decide whether
            // to write these two keys back.
            if (!(String.IsNullOrEmpty(oldValue)))
            {
                result.OldValue.Add(oldValue);
                try
                {
                    result.LastScanTime = Convert.ToDateTime(oldTimeStamp);
                }
                catch (InvalidCastException)
                {
                    // AG_ERR_DEF_001 definition file format error
                    throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_001", 2) + "LastScanTime");

                }
                result.HasDeltaValue = true;
            }

            return result;
        }





        static private Constraint ParseConstraint(Hashtable parameters, int matrixIndex, int constraintIndex, string wmiClassNameValue,
                                                IAgentLog logger)
        {
            // Reads one constraint from Matrix.{matrixIndex}.Constraint.{constraintIndex}.*. Para
            // and Value are required; the class name is passed in so the Win32_Process rule below
            // can adjust the value before the Constraint is built.
            StringBuilder key = new StringBuilder();
            key.AppendFormat("{0}.{1}.{2}.{3}.{4}", MatrixPrefix, matrixIndex, ConstraintPrefix, constraintIndex, ConstraintParamKey);
            string paramName = ParseString(parameters, key.ToString());

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("ParseConstraint:           {0} = {1} :", key, paramName);
            }

            StringBuilder valueKey = new StringBuilder();
            valueKey.AppendFormat("{0}.{1}.{2}.{3}.{4}", MatrixPrefix, matrixIndex, ConstraintPrefix, constraintIndex, ConstraintValueKey);
            // Value goes through ParseConstraintString, so it keeps any surrounding spaces, unlike
            // Para, which is trimmed by ParseString.
            string keyValue = ParseConstraintString(parameters, valueKey.ToString());

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("ParseConstraint:           {0} = [{1}] :", valueKey, keyValue);
            }

            // For Win32_Process constraints the value gets ".exe" appended when missing. EndsWith
            // ignores case here, so "APP.EXE" is kept as it is.
            if(String.Compare(wmiClassNameValue, "Win32_Process", true) == 0)
            {
                if( ! keyValue.EndsWith(DOT_EXE, StringComparison.OrdinalIgnoreCase))
                {
                    keyValue +=DOT_EXE;
                }
            }

            key.Clear();
            key.AppendFormat("{0}.{1}.{2}.{3}.{4}", MatrixPrefix, matrixIndex, ConstraintPrefix, constraintIndex, ConstraintTypeKey);
            // A missing Type comes back as String.Empty from ParseNullableString and therefore
            // defaults to And.
            string paramType = ParseNullableString(parameters, key.ToString());
            MatrixConstraintType constraintType = MatrixConstraintType.Invalid;
            constraintType = ValidateConstraintType(paramType);



            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("ParseConstraint:           {0} = {1} : constraintType:{2}", valueKey, keyValue, constraintType.ToString());
            }


            if (constraintType == MatrixConstraintType.Invalid)
            {
                // AG_ERR_DEF_001 definition file format error
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_001", 2) + "type :" 
                    + key.ToString());
            }

            key.Clear();
            key.AppendFormat("{0}.{1}.{2}.{3}.{4}", MatrixPrefix, matrixIndex, ConstraintPrefix, constraintIndex, ConstraintPaddingTypeKey);
            // Padding type follows the same pattern: absent means Nothing and an unknown word
            // throws AG_ERR_DEF_001 with the PaddingType key appended.
            string paddingType = ParseNullableString(parameters, key.ToString());
            MatrixConstraintPaddingType constraintPaddingType = MatrixConstraintPaddingType.Invalid;
            constraintPaddingType = ValidateConstraintPaddingType(paddingType);

            if (MatrixConstraintPaddingType.Invalid == constraintPaddingType)
            {
                // AG_ERR_DEF_001 definition file format error
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_001", 2) + "PaddingType :"
                    + key.ToString());
            }
            // The constraint index is stored with the constraint, so its numbering from the
            // definition survives even though the list holds constraints in ascending index order.
            return new Constraint(constraintIndex,paramName, keyValue, constraintType, constraintPaddingType);
        }

        /// <summary>
        /// Returns the trimmed text of Matrix.{matrixIndex}.Comparing.{comparingIndex}, or
        /// String.Empty when the key is absent; it never throws, and the caller decides whether to
        /// keep empty results.
        /// </summary>
        static private string ParseComparing(Hashtable parameters, int matrixIndex, int comparingIndex, IAgentLog logger)
        {
            StringBuilder key = new StringBuilder();
            key.AppendFormat("{0}.{1}.{2}.{3}", MatrixPrefix, matrixIndex, ComparingPrefix, comparingIndex);
            string text = ParseNullableString(parameters, key.ToString());

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat(" ParseComparing:           {0} = {1} :", key, text);
            }

            return text;
        }

        /// <summary>
        /// Builds one Matrix from all Matrix.{index}.* keys. The scalar fields are read first, then
        /// variables, constraints and comparings, each located by extractKeyIndexes and read in
        /// ascending index order. Any invalid required field throws, so a matrix is either complete
        /// or not returned.
        /// </summary>
        static private Matrix ParseMatrix(Hashtable parameters, int index, IAgentLog logger)
        {
            Matrix result = new Matrix();

            StringBuilder key = new StringBuilder();
            key.AppendFormat("{0}.{1}.{2}", MatrixPrefix, index, VarSizeKey);
            // VarSize is read as optional only so a missing value becomes 0, which the check below
            // rejects: a matrix must declare at least one variable.
            int sizeOfVars = ParseNullableInteger(parameters, key.ToString());

            if (sizeOfVars <= 0)
            {
                // AG_ERR_DEF_001 definition file format error
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_001", 2) + "Size :" + Convert.ToString(index));
            }

            key.Clear();
            key.AppendFormat("{0}.{1}.{2}", MatrixPrefix, index, ConstraintSizeKey);
            // ConstraintSize and ComparingSize may be absent; 0 then means no constraints or
            // comparings are read for this matrix.
            int sizeOfConstraints = ParseNullableInteger(parameters, key.ToString());

            key.Clear();
            key.AppendFormat("{0}.{1}.{2}", MatrixPrefix, index, ComparingSizeKey);
            int sizeOfComparings = ParseNullableInteger(parameters, key.ToString());

            key.Clear();
            key.AppendFormat("{0}.{1}.{2}", MatrixPrefix, index, MatrixWMINamespaceKey);
            string value = ParseString(parameters, key.ToString());

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("    ParseMatrix:       {0} = {1}", key, value);
            }

            // NameSpace, WMIClassName, ImpMethod and ProcessingType are all required, trimmed and
            // non-empty, so a matrix missing any one of them throws before its variables are read.
            result.Namespace = value;

            key.Clear();
            key.AppendFormat("{0}.{1}.{2}", MatrixPrefix, index, MatrixWMIClassNameKey);
            string className = ParseString(parameters, key.ToString());

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("    ParseMatrix:       {0} = {1}", key, className);
            }

            // ClassName has to be set before the constraint loop, because each ParseConstraint
            // call receives result.ClassName to decide whether the Win32_Process ".exe" rule
            // applies.
            result.ClassName = className;

            key.Clear();
            key.AppendFormat("{0}.{1}.{2}", MatrixPrefix, index, MatrixImplMethodKey);
            string impMethod = ParseString(parameters, key.ToString());

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("    ParseMatrix:       {0} = {1}", key, impMethod);
            }
            // The method text is checked against QUERY and REGISTRY; the error message carries the
            // full key, for example Matrix.0.ImpMethod.
            MatrixImplMethod type = ValidateImpMethod(impMethod);
            if (type == MatrixImplMethod.Invalid)
            {
                // AG_ERR_DEF_001 definition file format error
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_001", 2) + "Method : "
                    + key.ToString());
            }

            result.ImplMethod = type;

            key.Clear();
            key.AppendFormat("{0}.{1}.{2}", MatrixPrefix, index, MatrixProcessTypeKey);
            string processingType = ParseString(parameters, key.ToString());

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("    ParseMatrix:       {0} = {1}", key, processingType);
            }
            MatrixProcessingType output = ValidateProcessingType(processingType);
            if (output == MatrixProcessingType.Invalid)
            {
                // AG_ERR_DEF_001 definition file format error
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_001", 2) + "Type : "
                    + key.ToString());
            }
            result.ProcessType = output;

            key.Clear();
            key.AppendFormat("{0}.{1}.{2}", MatrixPrefix, index, MatrixFilterTypeKey);
            // FilterType is optional; only a case-insensitive RemoveHotFix selects that filter,
            // and anything else, including an absent key, gives Normal.
            string strFilterType = ParseNullableString(parameters, key.ToString());

            if ((strFilterType != null) && (String.Compare(strFilterType, MatrixRemoveHotFix, true) == 0))
            {
                result.FilterType=MatrixFilterType.RemoveHotFix;
            }
            else
            {
                result.FilterType = MatrixFilterType.Normal;
            }

            //read in variables
            StringBuilder varkey = new StringBuilder();
            varkey.AppendFormat("{0}.{1}.{2}", MatrixPrefix, index, VarPrefix);
            StringBuilder varSizeKey = new StringBuilder();
            varSizeKey.AppendFormat("{0}.{1}.{2}", MatrixPrefix, index, VarSizeKey);

            // Prefix Matrix.{index}.Var with segment 3 collects variable numbers. The key
            // Matrix.{index}.VarSize also starts with that prefix, but it has only three segments,
            // so it is skipped rather than misread.
            Collection<int> varIndexes = extractKeyIndexes(parameters, varkey.ToString(), 3, sizeOfVars, logger);

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("    ParseMatrix:       {0} = {1}", varSizeKey, sizeOfVars);
            }
            // The loop runs to the declared VarSize, taking the i-th smallest found index, so
            // numbering need not start at 0 or be contiguous: variables numbered 3 and 7 with
            // VarSize 2 are read as positions 0 and 1.
            for (int i = 0; i < sizeOfVars; i++)
            {
                result.Variables.Add(ParseVariabe(parameters, index, varIndexes[i], logger));
            }

            //read in constraints
            StringBuilder constraintKey = new StringBuilder();
            constraintKey.AppendFormat("{0}.{1}.{2}", MatrixPrefix, index, ConstraintPrefix);
            StringBuilder constraintSizeKey = new StringBuilder();
            constraintSizeKey.AppendFormat("{0}.{1}.{2}", MatrixPrefix, index, ConstraintSizeKey);

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("    ParseMatrix:       {0} = {1}", constraintSizeKey, sizeOfConstraints);
            }

            Collection<int> constraintIndexes = extractKeyIndexes(parameters, constraintKey.ToString(), 3,
                                                                  sizeOfConstraints, logger);

            // Constraints are handled in ascending index order, so the Constraints list follows
            // the numbering in the definition and not the position of lines in the file.
            if(constraintIndexes.Count > 1)
            {
                int[] sortedIndexes = constraintIndexes.OrderBy(x => x).ToArray();
                
                constraintIndexes = new Collection<int>(sortedIndexes);
            }

            for (int i = 0; i < sizeOfConstraints; i++)
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("    ParseMatrix: sorted constraints");

                }

                result.Constraints.Add(ParseConstraint(parameters, index, constraintIndexes[i], result.ClassName, logger));
            }

            // read in comparings
            StringBuilder comparingKey = new StringBuilder();
            comparingKey.AppendFormat("{0}.{1}.{2}", MatrixPrefix, index, ComparingPrefix);
            StringBuilder comparingSizeKey = new StringBuilder();
            comparingSizeKey.AppendFormat("{0}.{1}.{2}", MatrixPrefix, index, ComparingSizeKey);

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("    ParseMatrix:       {0} = {1}", comparingSizeKey, sizeOfComparings);
            }

            Collection<int> comparingIndexes = extractKeyIndexes(parameters, comparingKey.ToString(), 3,
                                                                  sizeOfComparings, logger);
            // Comparings are looked up like variables, but empty or missing values are dropped, so
            // Comparings.Count can end up smaller than ComparingSize.
            for (int i = 0; i < sizeOfComparings; i++)
            {
                string comparing = ParseComparing(parameters, index, comparingIndexes[i], logger);

                if (!String.IsNullOrEmpty(comparing))
                {
                    result.Comparings.Add(comparing);
                }
            }

            if (result.Variables.Count == 0)
            {
                // AG_ERR_DEF_001 definition file format error
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_001", 2) + " Idx : " + index.ToString());
            }
            // only check REGISTRY impl method, because NameSpace and Registry Class name need to be specified
            // QUERY just need to no-zero constraints only
            if (result.ImplMethod == MatrixImplMethod.Registry)
            {
                // A REGISTRY matrix must end up with exactly three or four constraints; two or
                // five throw AG_ERR_WMI_033 with the matrix index appended. QUERY matrices have no
                // count check here.
                if ((result.Constraints.Count != 3) && (result.Constraints.Count != 4))
                {
                    throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_033", 2) + " Idx : " + index.ToString());
                }
            }

            return result;
        }

        /// <summary>
        /// This function is used to parse the test matrix file for testing purpose
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="logger"></param>
        /// <returns></returns>
        static public Collection<Matrix> ParseMatrix(string fileName, AgentLog logger)
        {
            // File entry point: loads the definition into a Hashtable and passes it to the table
            // overload. Lines are trimmed; blank lines and lines starting with '#' are skipped.
            Hashtable parameters = new Hashtable();

            try
            {
                using (StreamReader reader = new StreamReader(fileName))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        line = line.Trim();

                        if ((line.Length == 0) || (line[0] == '#'))
                        {
                            continue;
                        }

                        // Empty pieces are removed before counting, so "a==b" still becomes key a
                        // and value b, while "a=b=c" yields three pieces and the whole line is
                        // silently ignored, as is "a=" with no value.
                        string[] pair = line.Split(new char[] {'='}, StringSplitOptions.RemoveEmptyEntries);
                        if (pair.Length == 2)
                        {
                            string key = pair[0];
                            key = key.Trim();
                            string keyValue = pair[1];
                            keyValue = keyValue.Trim();

                            if ((key.Length != 0) && (keyValue.Length != 0))
                            {
                                // Hashtable.Add throws ArgumentException when a key repeats, and
                                // the rethrow below lets that and any read error propagate to the
                                // caller unchanged.
                                parameters.Add(key, keyValue);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw; // won't catch this exception now.
            }

            // All matrices are parsed from the same table, so scan detail keys in the same file
            // are ignored by this call and read separately by ParseScanDetail.
            return ParseMatrix(parameters, logger);

        }

        /// <summary>
        /// 1. this function is used to parse the test matrix file for testing purpose
        /// 2. this function is used to parse the matrix file for production purpose
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="logger"></param>
        /// <returns></returns>
        static public Collection<Matrix> ParseMatrix(Hashtable parameters, IAgentLog logger)
        {
            // Parses every matrix in the table. Matrix.MatrixSize must be a positive integer, and
            // that many matrix indexes are then read in ascending order.
            Collection<Matrix> result = new Collection<Matrix>();

            // ParseInteger already throws for a missing or non-numeric size, so only the sign has
            // to be checked here; zero and negative counts get their own plain messages.
            int size = ParseInteger(parameters, MatrixSizeKey);
            if (size < 0)
            {
                throw new InvalidParameterException("Matrix count is a negative integer: " + size);
            }

            if (size == 0)
            {
                throw new InvalidParameterException("Matrix count is zero.");
            }

            if (logger.IsDebugEnabled)
            {
                logger.Debug("    ParseMatrix: Raw Matrix before index mapping:");
            }

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("    ParseMatrix:   {0} = {1}", MatrixSizeKey, size);
            }

            // With prefix Matrix and segment 1, a key like Matrix.2.Var.5.Property yields 2, while
            // Matrix.MatrixSize yields the text MatrixSize, which is not a number and is ignored.
            Collection<int> matrixIndexes = extractKeyIndexes(parameters, MatrixPrefix, 1, size, logger);
            for (int i = 0; i < size; i++)
            {
                if (logger.IsDebugEnabled)
                {
                    logger.DebugFormat("    ParseMatrix:   {0} {1}", MatrixPrefix, matrixIndexes[i]);
                }
                // Each matrix keeps the index it had in the definition for its key lookups, but
                // the result collection is in ascending index order with no gaps.
                result.Add(ParseMatrix(parameters, matrixIndexes[i], logger));
            }

            return result;
        }

        /// <summary>
        /// Collects the distinct non-negative integers found at position fieldIndex of the
        /// dot-separated keys that start with prefix. For example "Matrix.2.Var.5.Property" with
        /// fieldIndex 3 yields 5. A count that differs from expectedCount is only logged, so
        /// callers that loop to expectedCount can index past the end of the collection. The indexes come in
        /// ascending order, so matrices, variables and scan details keep the order their keys number.
        /// </summary>
        public static Collection<int> extractKeyIndexes(Hashtable parameters, string prefix, int fieldIndex, int expectedCount, IAgentLog logger)
        {
            // Keys are examined in Hashtable order, which is not defined, so duplicates are
            // filtered with Contains and the final list is sorted before it is returned.
            Collection<int> indexes = new Collection<int>();

            foreach (string key in parameters.Keys)
            {
                // StartsWith is a plain text test, so the prefix Matrix.1.Var does not match
                // Matrix.10.Var.0.Property, while the prefix Matrix matches any key starting with
                // those letters.
                if (key.StartsWith(prefix))
                {
                    string[] keySegments = key.Split('.');

                    // The segment at fieldIndex must exist: for fieldIndex 3 a key needs at least
                    // four dot-separated parts.
                    if (keySegments.Length >= fieldIndex + 1)
                    {
                        string temp = keySegments[fieldIndex];

                        if (temp != null)
                        {
                            int index = -1;
                            // TryParse accepts "05" as 5 and "-1" as -1; the negative value is
                            // then dropped by the check below, as is any non-numeric segment.
                            if (Int32.TryParse(temp, out index))
                            {
                                // save the non-negavie integer into collection
                                if ((index >= 0) && (!indexes.Contains(index)))
                                {
                                    indexes.Add(index);
                                }
                            }
                        }
                    }
                }
            }

            if (indexes.Count != expectedCount)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.ErrorFormat("extractKeyIndexes(): Index count [{0}] does not match expected value [{1}].", indexes.Count, 
                        expectedCount);
                }
            }
            return new Collection<int>(indexes.OrderBy(x => x).ToList());
        }

        public static String DumpMatrixIntoString(Collection<Matrix> matrixs, Collection<ScanDetail> scanDetails)
        {
            // Writes the matrices and scan details as definition text that the file parsers can
            // read back. Indexes are the list positions i and j, not the original key numbers, so
            // a matrix read from Matrix.3 is written as Matrix.0.
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendFormat("# This is a generic WMI service matrix.\n");
            stringBuilder.AppendFormat("\n\n#Matrixs\n");
            // Entries are written as "key = value " with surrounding spaces; the loaders trim both
            // sides of the '=' so these lines read back cleanly.
            stringBuilder.AppendFormat("{0} = {1} \n", MatrixSizeKey, matrixs.Count);

            for (int i = 0; i < matrixs.Count; i++)
            {
                // The header line starts with '#', so readers skip it; the single space after the
                // newline is removed by the line trim on reading.
                stringBuilder.AppendFormat("#Matrix {0} :\n ", i);

                Matrix matrix = matrixs[i];
                stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", MatrixPrefix, i, MatrixWMINamespaceKey,
                                           matrix.Namespace);

                stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", MatrixPrefix, i, MatrixWMIClassNameKey,
                                           matrix.ClassName);

                MatrixImplMethod impMathod = matrix.ImplMethod;
                switch (impMathod)
                {
                    case MatrixImplMethod.Query:
                        stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", MatrixPrefix, i, MatrixImplMethodKey,
                                           MatrixImpMethodQuery);
                        break;
                    case MatrixImplMethod.Registry:
                        stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", MatrixPrefix, i, MatrixImplMethodKey,
                                           MatrixImpMethodRegistry);
                        break;
                    default:
                        stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", MatrixPrefix, i, MatrixImplMethodKey,
                                           "Invalid  implementation method!!!!.");
                        break;
                }

                MatrixProcessingType processType = matrix.ProcessType;
                switch (processType)
                {
                    case MatrixProcessingType.Compare:
                        stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", MatrixPrefix, i, MatrixProcessTypeKey,
                                           MatrixProcessingTypeCompare);
                        break;
                    case MatrixProcessingType.Count:
                        stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", MatrixPrefix, i, MatrixProcessTypeKey,
                                           MatrixProcessingTypeCount);
                        break;
                    case MatrixProcessingType.List:
                        stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", MatrixPrefix, i, MatrixProcessTypeKey,
                                           MatrixProcessingTypeList);
                        break;
                    case MatrixProcessingType.Sum:
                        stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", MatrixPrefix, i, MatrixProcessTypeKey,
                                           MatrixProcessingTypeSum);
                        break;
                    case MatrixProcessingType.Value:
                        stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", MatrixPrefix, i, MatrixProcessTypeKey,
                                           MatrixProcessingTypeValue);
                        break;
                    default:
                        stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", MatrixPrefix, i, MatrixProcessTypeKey,
                                           "Invalid processing type !!!!");
                        break;
                }

                // Only RemoveHotFix is written. Normal writes nothing, and an absent FilterType
                // parses back as Normal, so both cases round-trip.
                MatrixFilterType fiterType = matrix.FilterType;
                switch (fiterType)
                {
                    case MatrixFilterType.RemoveHotFix:
                        stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", MatrixPrefix, i, MatrixFilterTypeKey,
                                           MatrixRemoveHotFix);
                        break;
                    case MatrixFilterType.Normal:
                    default:
                        break;
                }

                // Null collections are treated as empty and written with a size of 0, so a dump of
                // a partly built Matrix does not throw here.
                int varSize = 0;
                if (matrix.Variables != null)
                {
                    varSize = matrix.Variables.Count;
                }
                stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", MatrixPrefix, i, VarSizeKey, varSize);

                if (varSize > 0)
                {
                    for (int j = 0; j < varSize; j++)
                    {
                        Variable variable = matrix.Variables[j];
                        stringBuilder.AppendFormat("         {0}.{1}.{2}.{3}.{4} = {5} \n", MatrixPrefix, i,
                                                   VarPrefix, j, VarPropertyKey, variable.PropertyName);
                        stringBuilder.AppendFormat("         {0}.{1}.{2}.{3}.{4} = {5} \n", MatrixPrefix, i,
                                                   VarPrefix, j, VarNameKey, variable.Name);

                        // Only the first OldValue entry is written, and the timestamp uses default
                        // DateTime formatting, which ParseVariabe reads back with
                        // Convert.ToDateTime under the current culture.
                        if (variable.HasDeltaValue)
                        {
                            stringBuilder.AppendFormat("         {0}.{1}.{2}.{3}.{4} = {5} \n", MatrixPrefix, i,
                                                       VarPrefix, j, VarOldValueKey, variable.OldValue[0]);
                            stringBuilder.AppendFormat("         {0}.{1}.{2}.{3}.{4} = {5} \n", MatrixPrefix, i,
                                                       VarPrefix, j, VarOldTimeStampKey, variable.LastScanTime);
                        }
                    }
                }

                int constraintSize = 0;
                if (matrix.Constraints != null)
                {
                    constraintSize = matrix.Constraints.Count;
                }
                stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", MatrixPrefix, i,
                                           ConstraintSizeKey, constraintSize);

                if (constraintSize > 0)
                {
                    for (int j = 0; j < constraintSize; j++)
                    {
                        Constraint constraint = matrix.Constraints[j];

                        stringBuilder.AppendFormat("         {0}.{1}.{2}.{3}.{4} = {5} \n", MatrixPrefix, i,
                                                   ConstraintPrefix, j, ConstraintParamKey, constraint.ConstraintName);
                        stringBuilder.AppendFormat("         {0}.{1}.{2}.{3}.{4} = {5} \n", MatrixPrefix, i,
                                                   ConstraintPrefix, j, ConstraintValueKey, constraint.ConstraintValue);

                        // And and Or are written in mixed case, which ValidateConstraintType
                        // accepts since it compares case-insensitively.
                        MatrixConstraintType cstrType= constraint.ConstraintType;
                        switch(cstrType)
                        {
                            case MatrixConstraintType.And:
                                stringBuilder.AppendFormat("         {0}.{1}.{2}.{3}.{4} = {5} \n", MatrixPrefix, i,
                                                   ConstraintPrefix, j, ConstraintTypeKey, "And");
                                break;
                            case MatrixConstraintType.Or:
                                stringBuilder.AppendFormat("         {0}.{1}.{2}.{3}.{4} = {5} \n", MatrixPrefix, i,
                                                   ConstraintPrefix, j, ConstraintTypeKey, "Or");
                                break;
                            default:
                                stringBuilder.AppendFormat("         {0}.{1}.{2}.{3}.{4} = {5} \n", MatrixPrefix, i,
                                                   ConstraintPrefix, j, ConstraintValueKey, "Invalid type!!!!");
                                break;
                        }
                    }
                }

                int comparingSize = 0;

                if (matrix.Comparings != null)
                {
                    comparingSize = matrix.Comparings.Count;
                }

                stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", MatrixPrefix, i,
                                           ComparingSizeKey, comparingSize);

                if (comparingSize > 0)
                {
                    for (int j = 0; j < comparingSize; j++)
                    {
                        string comparing = matrix.Comparings[j];

                        // A null comparing is written as an empty value instead of the text null.
                        if (comparing == null)
                        {
                            comparing = "";
                        }

                        stringBuilder.AppendFormat("         {0}.{1}.{2}.{3} = {4} \n", MatrixPrefix, i,
                                                   ComparingPrefix, j, comparing);
                    }
                }
            }
            // The scan detail section follows all matrices in the same text and uses the
            // Scandetail prefix; a null collection is written with a size of 0.
            int scanDetailSize = 0;
            if (scanDetails != null)
            {
                scanDetailSize = scanDetails.Count;
            }
            stringBuilder.AppendFormat("#Scan Details \n");
            stringBuilder.AppendFormat("{0}={1}\n", ScanDetailSizeKey, scanDetailSize);

            if (scanDetailSize > 0)
            {
                m_logger.DebugFormat("DumpMatrixIntoString Check framework");
                for (int i = 0; i < scanDetailSize; i++)
                {
                    stringBuilder.AppendFormat("#Scandetail {0}\n", i);
                    stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", ScanDetailPrefix, i, ScanDetailNameKey,
                                               scanDetails[i].ScanDetailName);
                    stringBuilder.AppendFormat("     {0}.{1}.{2} = {3} \n", ScanDetailPrefix, i, ScanDetailRecipeKey,
                                               scanDetails[i].ScanDetailRecipe);
                    string scanDetailType = null;
                    AgentDataType type = scanDetails[i].ScanDetailType;

                    // The dump chooses its table from ApplianceConfig.Instance.ApplianceVersion,
                    // read for each scan detail, while ValidateScanDetailType chooses from the
                    // framework.dll file version. Both are compared with the same fixed version.
                    Version agentSrcVer = new Version(ApplianceConfig.Instance.ApplianceVersion);
                    Version multiScandetailAgentVer = new Version("11.1.0.647");

                    if (agentSrcVer <= multiScandetailAgentVer)
                    {
                        m_logger.DebugFormat("DumpMatrixIntoString old framework");
                        // The legacy table has no DOUBLE case, so a DOUBLE scan detail falls to
                        // the default text here.
                        switch (type)
                        {
                            case AgentDataType.AGENT_DATA_TYPE_BOOLEAN:
                                scanDetailType = ScanDetailTypeBool;
                                break;
                            case AgentDataType.AGENT_DATA_TYPE_COMPARE:
                                scanDetailType = ScanDetailTypeCompare;
                                break;
                            case AgentDataType.AGENT_DATA_TYPE_FLOAT:
                                scanDetailType = ScanDetailTypeFloat;
                                break;
                            case AgentDataType.AGENT_DATA_TYPE_INT16:
                                scanDetailType = ScanDetailTypeINT16;
                                break;
                            case AgentDataType.AGENT_DATA_TYPE_INT32:
                                scanDetailType = ScanDetailTypeINT32;
                                break;
                            case AgentDataType.AGENT_DATA_TYPE_INT64:
                                scanDetailType = ScanDetailTypeINT64;
                                break;
                            case AgentDataType.AGENT_DATA_TYPE_INT8:
                                scanDetailType = ScanDetailTypeINT8;
                                break;
                            case AgentDataType.AGENT_DATA_TYPE_LIST:
                                scanDetailType = ScanDetailTypeList;
                                break;
                            case AgentDataType.AGENT_DATA_TYPE_PERCENTAGE:
                                scanDetailType = ScanDetailTypePercent;
                                break;
                            case AgentDataType.AGENT_DATA_TYPE_RANGE:
                                scanDetailType = ScanDetailTypeRange;
                                break;
                            case AgentDataType.AGENT_DATA_TYPE_STRING:
                                scanDetailType = ScanDetailTypeString;
                                break;
                            case AgentDataType.AGENT_DATA_TYPE_TIMESTAMP:
                                scanDetailType = ScanDetailTypeTimeStamp;
                                break;
                            case AgentDataType.AGENT_DATA_TYPE_UINT16:
                                scanDetailType = ScanDetailTypeUINT16;
                                break;
                            case AgentDataType.AGENT_DATA_TYPE_UINT32:
                                scanDetailType = ScanDetailTypeUINT32;
                                break;
                            case AgentDataType.AGENT_DATA_TYPE_UINT64:
                                scanDetailType = ScanDetailTypeUINT64;
                                break;
                            case AgentDataType.AGENT_DATA_TYPE_UINT8:
                                scanDetailType = ScanDetailTypeUINT8;
                                break;
                            default:
                                scanDetailType = " unsupported recipe type!!!!";
                                break;
                        }
                    }
                    else
                    {
                        // For newer versions the table in DumpMatrixSwitch is used, which also
                        // writes DOUBLE.
                        DumpMatrixSwitch(type, ref scanDetailType);
                    }
                    stringBuilder.AppendFormat("     {0}.{1}.{2} = {3}\n", ScanDetailPrefix, i, ScanDetailTypeKey, scanDetailType);

                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Reverse of the newer ValidateScanDetailType overload: each known AgentDataType gives its
        /// type name, and any other value gives the unsupported marker text, which the parser would
        /// reject if read back.
        /// </summary>
        private static void DumpMatrixSwitch(AgentDataType scanDetailType, ref string scanDetailTypeStr)
        {
            switch (scanDetailType)
            {
                case AgentDataType.AGENT_DATA_TYPE_BOOLEAN:
                    scanDetailTypeStr = ScanDetailTypeBool;
                    break;
                case AgentDataType.AGENT_DATA_TYPE_COMPARE:
                    scanDetailTypeStr = ScanDetailTypeCompare;
                    break;
                case AgentDataType.AGENT_DATA_TYPE_FLOAT:
                    scanDetailTypeStr = ScanDetailTypeFloat;
                    break;
                case AgentDataType.AGENT_DATA_TYPE_DOUBLE:
                    scanDetailTypeStr = ScanDetailTypeDouble;
                    break;
                case AgentDataType.AGENT_DATA_TYPE_INT16:
                    scanDetailTypeStr = ScanDetailTypeINT16;
                    break;
                case AgentDataType.AGENT_DATA_TYPE_INT32:
                    scanDetailTypeStr = ScanDetailTypeINT32;
                    break;
                case AgentDataType.AGENT_DATA_TYPE_INT64:
                    scanDetailTypeStr = ScanDetailTypeINT64;
                    break;
                case AgentDataType.AGENT_DATA_TYPE_INT8:
                    scanDetailTypeStr = ScanDetailTypeINT8;
                    break;
                case AgentDataType.AGENT_DATA_TYPE_LIST:
                    scanDetailTypeStr = ScanDetailTypeList;
                    break;
                case AgentDataType.AGENT_DATA_TYPE_PERCENTAGE:
                    scanDetailTypeStr = ScanDetailTypePercent;
                    break;
                case AgentDataType.AGENT_DATA_TYPE_RANGE:
                    scanDetailTypeStr = ScanDetailTypeRange;
                    break;
                case AgentDataType.AGENT_DATA_TYPE_STRING:
                    scanDetailTypeStr = ScanDetailTypeString;
                    break;
                case AgentDataType.AGENT_DATA_TYPE_TIMESTAMP:
                    scanDetailTypeStr = ScanDetailTypeTimeStamp;
                    break;
                case AgentDataType.AGENT_DATA_TYPE_UINT16:
                    scanDetailTypeStr = ScanDetailTypeUINT16;
                    break;
                case AgentDataType.AGENT_DATA_TYPE_UINT32:
                    scanDetailTypeStr = ScanDetailTypeUINT32;
                    break;
                case AgentDataType.AGENT_DATA_TYPE_UINT64:
                    scanDetailTypeStr = ScanDetailTypeUINT64;
                    break;
                case AgentDataType.AGENT_DATA_TYPE_UINT8:
                    scanDetailTypeStr = ScanDetailTypeUINT8;
                    break;
                default:
                    scanDetailTypeStr = " unsupported recipe type!!!!";
                    break;
            }
        }

        /// <summary>
        /// Returns true only when the whole text was built and written. Any exception, from
        /// building the text or from opening or writing the file, is swallowed and returns false.
        /// </summary>
        public static bool DumpMatrixIntoFile(string fileName, Collection<Matrix> matrixs, Collection<ScanDetail> scanDetails, AgentLog logger)
        {
            bool result = false;

            try
            {
                // StreamWriter with just a path replaces any existing file rather than appending
                // to it, and the using block flushes and closes it before true is returned.
                using (StreamWriter streamWriter = new StreamWriter(fileName))
                {
                    String tempName = DumpMatrixIntoString(matrixs, scanDetails);
                    streamWriter.Write(tempName);
                    result = true;
                }
            }
            catch (Exception)
            {
                // nop here for dump
            }

            return result;
        }


        /// <summary>
        /// This function is no use in the agent code, it is used for testing the single task with its parameters
        /// from the file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public Hashtable LoadTaskParamsFromFile(string fileName)
        {
            // Same line format and rules as the matrix file loader, but returns the raw table
            // instead of parsing it. Duplicate keys throw from Hashtable.Add, and read errors
            // propagate.
            Hashtable parameters = new Hashtable();

            try
            {
                using (StreamReader reader = new StreamReader(fileName))
                {
                    string line;
                    while((line = reader.ReadLine()) != null)
                    {
                        line = line.Trim();
                    
                        if((line.Length == 0) || (line[0] == '#'))
                        {
                            continue;
                        }
                    
                        // A line such as "x=1=2" splits into three pieces and is ignored without
                        // notice.
                        string[] pair = line.Split(new char[] {'='}, StringSplitOptions.RemoveEmptyEntries);

                        if (pair.Length == 2)
                        {
                            string key = pair[0];
                            key = key.Trim();
                            string keyValue = pair[1];
                            keyValue = keyValue.Trim();

                            if ((key.Length != 0) && (keyValue.Length != 0))
                            {
                                parameters.Add(key, keyValue);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw; // won't catch this exception now.
            }
            return parameters;
        }

        /// <summary>
        /// Loads the same key=value file format as ParseMatrix(fileName) and passes the table to
        /// the overload below, so matrix and scan detail keys can share one file.
        /// </summary>
        public static Collection<ScanDetail> ParseScanDetail(string matrixFileName, IAgentLog logger)
        {
            Hashtable parameters = new Hashtable();

            try
            {
                using (StreamReader reader = new StreamReader(matrixFileName))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        line = line.Trim();
                        if ((line.Length == 0) || (line[0] == '#'))
                        {
                            continue;
                        }
                        string[] pair = line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                        if (pair.Length == 2)
                        {
                            string key = pair[0];
                            key = key.Trim();
                            string keyValue = pair[1];
                            keyValue = keyValue.Trim();

                            if ((key.Length != 0) && (keyValue.Length != 0))
                            {
                                parameters.Add(key, keyValue);
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {
                throw; // won't catch this exception now.
            }
            return ParseScanDetail(parameters, logger);
        }
        /// <summary>
        /// Builds one ScanDetail per index found under Scandetail. Name, Recipe and Type are all
        /// required, and the type name must map to a valid AgentDataType, otherwise the whole parse
        /// throws.
        /// </summary>
        public static Collection<ScanDetail> ParseScanDetail(Hashtable parameters,
                                                        IAgentLog logger)
        {
            Collection<ScanDetail> result = new Collection<ScanDetail>();

            // A missing or non-numeric Scandetail.Size throws from ParseInteger; zero or a
            // negative size throws AG_ERR_WMI_034 with the size appended.
            int size = ParseInteger(parameters, ScanDetailSizeKey);
            if (size <= 0)
            {
                // AG_ERR_WMI_034 Recipe - Invalid Size = 
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_034", 2) + size);
            }

            // Prefix Scandetail with segment 1: Scandetail.2.Name yields 2, while Scandetail.Size
            // yields Size and is ignored.
            Collection<int> indexes = extractKeyIndexes(parameters, ScanDetailPrefix, 1, size, logger);

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("ParseScanDetail:   {0} = {1}", ScanDetailSizeKey, size);
            }

            // Reads exactly Size entries from the found indexes in ascending order, so
            // Scandetail.4 and Scandetail.9 with Size 2 become the first and second results.
            for (int i = 0; i < size; i++)
            {
                if (logger.IsDebugEnabled)
                {
                    logger.DebugFormat("ParseScanDetail:   ScanDetail {0}", indexes[i]);
                }

                StringBuilder key = new StringBuilder();
                key.AppendFormat("{0}.{1}.{2}", ScanDetailPrefix, indexes[i], ScanDetailNameKey);
                string scanDetailName = ParseString(parameters, key.ToString());

                if (logger.IsDebugEnabled)
                {
                    logger.DebugFormat("ParseScanDetail:       {0} = {1}", key, scanDetailName);
                }

                key.Remove(0, key.Length);
                key.AppendFormat("{0}.{1}.{2}", ScanDetailPrefix, indexes[i], ScanDetailRecipeKey);
                string scanDetailRecipe = ParseString(parameters, key.ToString());

                if (logger.IsDebugEnabled)
                {
                    logger.DebugFormat("ParseScanDetail:       {0} = {1}", key, scanDetailRecipe);
                }

                key.Remove(0, key.Length);
                key.AppendFormat("{0}.{1}.{2}", ScanDetailPrefix, indexes[i], ScanDetailTypeKey);
                // Type is read with ParseString, so it is trimmed and must not be blank before its
                // name is looked up.
                string scanDetailType = ParseString(parameters, key.ToString());

                if (logger.IsDebugEnabled)
                {
                    logger.DebugFormat("ParseScanDetail:       {0} = {1}", key, scanDetailType);
                }

                // Which names are accepted depends on the framework version check inside
                // ValidateScanDetailType; for example DOUBLE is rejected with AG_ERR_INV_027 when
                // the legacy table is in use.
                AgentDataType type = ValidateScanDetailType(scanDetailType);
                if (type == AgentDataType.AGENT_DATA_TYPE_INVALID)
                {
                    if (logger.IsErrorEnabled)
                    {
                        logger.ErrorFormat("ParseScanDetail:       {0} = {1} AgentDataType", key, scanDetailType);
                    }
                    // AG_ERR_INV_027 The recipe data type is invalid. Type: 
                    throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_027", 2) + scanDetailType);
                }
                // The ScanDetail does not record its index; results are positional, in ascending
                // index order.
                ScanDetail scanDetail = new ScanDetail();
                scanDetail.ScanDetailName = scanDetailName;
                scanDetail.ScanDetailRecipe = scanDetailRecipe;
                scanDetail.ScanDetailType = type;

                result.Add(scanDetail);
            }

            return result;
        }
    }
}
