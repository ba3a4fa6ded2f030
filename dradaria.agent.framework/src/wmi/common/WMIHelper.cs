using System;
using System.Globalization;
using System.Management;

namespace dradaria.agent.framework.wmi.common
{
    /// <summary>
    /// Facts of a host read through WMI, and fetched WMI values as the agent's text values.
    /// </summary>
    public static class WMIHelper
    {
        public enum OSArchitecture
        {
            Unknown = 0,
            X86 = 1,
            OS32Bit = X86,
            X86Bit = X86,
            X64 = 2,
            OS64Bit = X64,
            X64Bit = X64
        }

        private static object OperatingSystemValue(string host, string user, string password, string property)
        {
            WMIConnection connection = new WMIConnection(host, @"root\cimv2", user, password);
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(connection.WMIScope, new ObjectQuery("SELECT " + property + " FROM Win32_OperatingSystem")))
            {
                foreach (ManagementBaseObject os in searcher.Get())
                {
                    return os[property];
                }
            }
            return null;
        }

        /// <summary>
        /// The host's operating system as 32 or 64 bit (Win32_OperatingSystem.OSArchitecture); Unknown when it
        /// cannot be read.
        /// </summary>
        public static OSArchitecture GetOSArchitecture(string host, string user, string password)
        {
            try
            {
                string architecture = Convert.ToString(OperatingSystemValue(host, user, password, "OSArchitecture"));
                if (architecture.Contains("64"))
                {
                    return OSArchitecture.X64;
                }
                if (architecture.Contains("32"))
                {
                    return OSArchitecture.X86;
                }
            }
            catch (Exception)
            {
            }
            return OSArchitecture.Unknown;
        }

        /// <summary>
        /// The host's operating system SKU (Win32_OperatingSystem.OperatingSystemSKU); 0 when it cannot be read.
        /// </summary>
        public static int GetOSSKU(string host, string user, string password)
        {
            try
            {
                return Convert.ToInt32(OperatingSystemValue(host, user, password, "OperatingSystemSKU"));
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// The property's value as text (numbers invariant, dates as en-US local time, arrays joined by ",")
        /// and its kind. A property without a value throws NullReferenceException.
        /// </summary>
        public static WMIPropertyData ConvertWMIDataType(PropertyData property)
        {
            object value = property.Value;
            WMIPropertyData data = new WMIPropertyData();
            data.DataType = ToAgentDataType(property.Type);
            if (value is Array)
            {
                string[] items = new string[((Array)value).Length];
                for (int i = 0; i < items.Length; i++)
                {
                    items[i] = Convert.ToString(((Array)value).GetValue(i), CultureInfo.InvariantCulture);
                }
                data.DataValue = string.Join(",", items);
            }
            else if (property.Type == CimType.DateTime)
            {
                data.DataValue = Convert.ToString(ManagementDateTime(value.ToString()), new CultureInfo("en-US"));
            }
            else
            {
                data.DataValue = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            return data;
        }

        private static AgentDataType ToAgentDataType(CimType type)
        {
            switch (type)
            {
                case CimType.SInt8: return AgentDataType.SBYTE;
                case CimType.UInt8: return AgentDataType.BYTE;
                case CimType.SInt16: return AgentDataType.SHORT;
                case CimType.UInt16: return AgentDataType.UINT16;
                case CimType.SInt32: return AgentDataType.INT;
                case CimType.UInt32: return AgentDataType.UINT;
                case CimType.SInt64: return AgentDataType.BIGINT;
                case CimType.UInt64: return AgentDataType.BIGUINT;
                case CimType.Real32: return AgentDataType.REAL32;
                case CimType.Real64: return AgentDataType.REAL64;
                case CimType.DateTime: return AgentDataType.DATETIME;
                default: return AgentDataType.String;
            }
        }

        // A CIM date: yyyymmddHHMMSS.mmmmmmsUUU (UUU: minutes from UTC).
        private static DateTime ManagementDateTime(string cim)
        {
            DateTime time = DateTime.ParseExact(cim.Substring(0, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            if (cim.Length >= 25)
            {
                int offset = int.Parse(cim.Substring(21, 4), CultureInfo.InvariantCulture);
                time = DateTime.SpecifyKind(time.AddMinutes(-offset), DateTimeKind.Utc).ToLocalTime();
            }
            return time;
        }
    }
}
