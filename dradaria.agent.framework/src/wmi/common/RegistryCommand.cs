using System;
using System.Collections;
using System.Globalization;
using System.Management;
using System.Runtime.InteropServices;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.util;

namespace dradaria.agent.framework.wmi.common
{
    /// <summary>
    /// The registry of the connection's host through WMI's registry provider (StdRegProv in root\default).
    /// Roots are named as in "HKEY_LOCAL_MACHINE" (or "HKLM"). A key or value that is not there reads as null.
    /// </summary>
    public class RegistryCommand
    {
        private readonly WMIConnection connection;

        /// <summary>
        /// Whether the 64-bit view of the registry is read.
        /// </summary>
        public bool is64Bit;

        public RegistryCommand(WMIConnection connection)
        {
            this.connection = connection;
            is64Bit = connection.Is64Bit;
        }

        private static uint Hive(string root)
        {
            switch ((root ?? "").Trim().ToUpperInvariant())
            {
                case "HKEY_CLASSES_ROOT":
                case "HKCR":
                    return 0x80000000;
                case "HKEY_CURRENT_USER":
                case "HKCU":
                    return 0x80000001;
                case "HKEY_LOCAL_MACHINE":
                case "HKLM":
                    return 0x80000002;
                case "HKEY_USERS":
                case "HKU":
                    return 0x80000003;
                case "HKEY_CURRENT_CONFIG":
                case "HKCC":
                    return 0x80000005;
            }
            throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMIREG_001", ": " + root));
        }

        private ManagementBaseObject Call(string method, string root, string subKey, string valueName, string parameter, object value)
        {
            try
            {
                using (ManagementClass registry = new ManagementClass(connection.NewScope(@"root\default"), new ManagementPath("StdRegProv"), null))
                {
                    ManagementBaseObject inParams = registry.GetMethodParameters(method);
                    inParams["hDefKey"] = Hive(root);
                    inParams["sSubKeyName"] = subKey;
                    if (valueName != null)
                    {
                        inParams["sValueName"] = valueName;
                    }
                    if (parameter != null)
                    {
                        inParams[parameter] = value;
                    }
                    ManagementBaseObject outParams = registry.InvokeMethod(method, inParams, null);
                    uint result = Convert.ToUInt32(outParams["ReturnValue"]);
                    if (result == 5)
                    {
                        throw new UnauthorizedAccessException("Access is denied: " + subKey);
                    }
                    return result == 0 ? outParams : null;
                }
            }
            catch (COMException ex)
            {
                throw new WMIUnreachableException(NLocalMsg.Get_Exception_String("AG_ERR_WMIREG_002", " " + connection.HostName + " Error: " + ex.Message));
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new WMIAccessDenyException(NLocalMsg.Get_Exception_String("AG_ERR_WMIREG_003", " " + connection.HostName + " Error: " + ex.Message));
            }
            catch (ManagementException ex)
            {
                if (ex.ErrorCode == ManagementStatus.InvalidMethod)
                {
                    throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_WMIREG_004", ": " + method));
                }
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMIREG_002", " " + connection.HostName + " Error: " + ex.Message));
            }
        }

        /// <summary>
        /// The names of the key's subkeys, with recursive those below them too as "sub\subsub".
        /// </summary>
        public ArrayList ListSubKeys(string root, string subKey, bool recursive)
        {
            ArrayList names = new ArrayList();
            ManagementBaseObject result = Call("EnumKey", root, subKey, null, null, null);
            if (result == null || result["sNames"] == null)
            {
                return names;
            }
            foreach (string name in (string[])result["sNames"])
            {
                names.Add(name);
                if (recursive)
                {
                    foreach (string below in ListSubKeys(root, subKey + @"\" + name, true))
                    {
                        names.Add(name + @"\" + below);
                    }
                }
            }
            return names;
        }

        /// <summary>
        /// A value read by the provider's Get method named (GetStringValue, GetExpandedStringValue,
        /// GetDWORDValue, GetQWORDValue, GetMultiStringValue, GetBinaryValue).
        /// </summary>
        public WMIPropertyData GetData(string root, string key, string propertyName, string valueName, IAgentLog logger)
        {
            WMIPropertyData data = new WMIPropertyData();
            data.DataType = AgentDataType.String;
            string method = (valueName ?? "").Trim();
            ManagementBaseObject result = Call(method, root, key, propertyName, null, null);
            if (result == null)
            {
                return data;
            }
            object value = result["sValue"] ?? result["uValue"];
            if (value is Array)
            {
                string[] items = new string[((Array)value).Length];
                for (int i = 0; i < items.Length; i++)
                {
                    items[i] = Convert.ToString(((Array)value).GetValue(i), CultureInfo.InvariantCulture);
                }
                data.DataValue = string.Join(",", items);
            }
            else if (value != null)
            {
                data.DataValue = Convert.ToString(value, CultureInfo.InvariantCulture);
                data.DataType = value is uint ? AgentDataType.UINT : value is ulong ? AgentDataType.BIGUINT : AgentDataType.String;
            }
            if (logger != null && logger.IsDebugEnabled)
            {
                logger.DebugFormat("RegistryCommand.GetData: {0}\\{1}\\{2} = {3}", root, key, propertyName, data.DataValue);
            }
            return data;
        }

        public string GetStringValue(string root, string subKey, string name)
        {
            ManagementBaseObject result = Call("GetStringValue", root, subKey, name, null, null);
            return result == null ? null : (string)result["sValue"];
        }

        public uint? GetDWORDValue(string root, string subKey, string name)
        {
            ManagementBaseObject result = Call("GetDWORDValue", root, subKey, name, null, null);
            return result == null || result["uValue"] == null ? (uint?)null : Convert.ToUInt32(result["uValue"]);
        }

        public string[] GetMultiStringValue(string root, string subKey, string name)
        {
            ManagementBaseObject result = Call("GetMultiStringValue", root, subKey, name, null, null);
            return result == null ? null : (string[])result["sValue"];
        }

        public void SetStringArrayValue(string root, string subKey, string name, string[] values)
        {
            if (Call("SetMultiStringValue", root, subKey, name, "sValue", values) == null)
            {
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMIREG_005", ": " + subKey + @"\" + name));
            }
        }
    }
}
