using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using ValteMex.Common;
using ValteMex.Common.Snmp;
using ValteMex.Orion.Core.SharedCredentials.Credentials;

namespace ValteMex.Net.WMI
{
    public class WmiExceptionBase : Exception
    {
        public WmiExceptionBase(uint errorNumber, string message, Exception inner) : base(message, inner)
        {
            ErrorNumber = errorNumber;
        }

        public uint ErrorNumber { get; private set; }
    }

    /// <summary>The host gave no answer (RPC server unavailable).</summary>
    public class WmiHostNotRespondingException : WmiExceptionBase
    {
        public const uint RpcServerUnavailable = 0x800706BA;

        public WmiHostNotRespondingException(string message, Exception inner) : base(RpcServerUnavailable, message, inner)
        {
        }
    }

    /// <summary>A field of a WMI answer that is missing or cannot be read as its type.</summary>
    public class WmiInvalidFieldException : WmiExceptionBase
    {
        public const uint InvalidField = 0x80041002;

        public WmiInvalidFieldException(string message, string fieldName, Exception inner) : base(InvalidField, message, inner)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; private set; }
    }

    /// <summary>A query and the namespace, credential, timeout and culture it runs with.</summary>
    public class WmiRequest
    {
        public const string DefaultNamespace = @"root\cimv2";

        public WmiRequest() : this(null, null)
        {
        }

        public WmiRequest(string wmiNamespace, ObjectQuery query)
        {
            Namespace = string.IsNullOrEmpty(wmiNamespace) ? DefaultNamespace : wmiNamespace;
            Query = query;
            Timeout = TimeSpan.FromSeconds(30);
        }

        public string Namespace { get; set; }
        public ObjectQuery Query { get; set; }
        public TimeSpan Timeout { get; set; }
        public UsernamePasswordCredential Credential { get; set; }
        public string Culture { get; set; }
    }

    /// <summary>A connected scope on one host and namespace.</summary>
    public class WmiConnection : DisposableBase
    {
        internal WmiConnection(ManagementScope scope)
        {
            Scope = scope;
        }

        public ManagementScope Scope { get; private set; }

        /// <summary>Another connection object on the same scope; disposing it leaves this one open.</summary>
        public WmiConnection GetShallowCopy()
        {
            return new WmiConnection(Scope);
        }
    }

    /// <summary>Opens connections to one host and runs queries on them; answers are read as IDataReader rows.</summary>
    public class WmiManager
    {
        public WmiManager(string host)
        {
            Host = host;
        }

        public string Host { get; private set; }

        public WmiConnection OpenConnection(WmiRequest request)
        {
            var options = new ConnectionOptions { Timeout = request.Timeout };
            if (request.Credential != null)
            {
                options.Username = request.Credential.Username;
                options.Password = request.Credential.Password;
            }
            var scope = new ManagementScope(string.Format(@"\\{0}\{1}", Host, request.Namespace), options);
            Run(request.Namespace, scope.Connect);
            return new WmiConnection(scope);
        }

        public IDataReader Query(WmiRequest request)
        {
            using (var connection = OpenConnection(request))
                return Query(request, connection);
        }

        public IDataReader Query(WmiRequest request, WmiConnection connection)
        {
            var table = new DataTable();
            // A selected property that an object lacks reads as null, as WMI answers it.
            var text = request.Query.QueryString;
            int from = text.IndexOf(" FROM ", StringComparison.OrdinalIgnoreCase);
            if (text.StartsWith("SELECT ", StringComparison.OrdinalIgnoreCase) && from > 7)
            {
                foreach (var name in text.Substring(7, from - 7).Split(',').Select(n => n.Trim()).Where(n => n != "*" && n.Length > 0))
                    table.Columns.Add(name, typeof(object));
            }
            Run(text, () =>
            {
                using (var searcher = new ManagementObjectSearcher(connection.Scope, request.Query))
                using (var found = searcher.Get())
                {
                    foreach (ManagementBaseObject item in found)
                    {
                        DataRow row;
                        foreach (var property in item.Properties)
                        {
                            if (!table.Columns.Contains(property.Name))
                                table.Columns.Add(property.Name, typeof(object));
                        }
                        row = table.NewRow();
                        foreach (var property in item.Properties)
                            row[property.Name] = property.Value ?? DBNull.Value;
                        table.Rows.Add(row);
                    }
                }
            });
            return new WmiDataReader(table.CreateDataReader());
        }

        private void Run(string what, Action action)
        {
            try
            {
                action();
            }
            catch (COMException ex)
            {
                throw new WmiHostNotRespondingException(string.Format("WMI host {0} is not responding: {1}", Host, ex.Message), ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new WmiSecurityException(string.Format("Access to WMI on {0} denied: {1}", Host, ex.Message), ex);
            }
            catch (ManagementException ex)
            {
                throw new WmiExceptionBase(unchecked((uint)ex.ErrorCode), string.Format("WMI query on {0} failed: {1} ({2})", Host, ex.Message, what), ex);
            }
        }
    }

    /// <summary>Rows of a WMI answer; a property without a value reads as null, as WMI gives it.</summary>
    internal sealed class WmiDataReader : IDataReader
    {
        private readonly IDataReader inner;

        public WmiDataReader(IDataReader inner)
        {
            this.inner = inner;
        }

        private static object Value(object value)
        {
            return value is DBNull ? null : value;
        }

        public object this[int i] { get { return Value(inner[i]); } }
        public object this[string name] { get { return Value(inner[name]); } }
        public int Depth { get { return inner.Depth; } }
        public bool IsClosed { get { return inner.IsClosed; } }
        public int RecordsAffected { get { return inner.RecordsAffected; } }
        public int FieldCount { get { return inner.FieldCount; } }
        public void Close() { inner.Close(); }
        public void Dispose() { inner.Dispose(); }
        public DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
        public bool NextResult() { return inner.NextResult(); }
        public bool Read() { return inner.Read(); }
        public bool GetBoolean(int i) { return inner.GetBoolean(i); }
        public byte GetByte(int i) { return inner.GetByte(i); }
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) { return inner.GetBytes(i, fieldOffset, buffer, bufferoffset, length); }
        public char GetChar(int i) { return inner.GetChar(i); }
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) { return inner.GetChars(i, fieldoffset, buffer, bufferoffset, length); }
        public IDataReader GetData(int i) { return inner.GetData(i); }
        public string GetDataTypeName(int i) { return inner.GetDataTypeName(i); }
        public DateTime GetDateTime(int i) { return inner.GetDateTime(i); }
        public decimal GetDecimal(int i) { return inner.GetDecimal(i); }
        public double GetDouble(int i) { return inner.GetDouble(i); }
        public Type GetFieldType(int i) { return inner.GetFieldType(i); }
        public float GetFloat(int i) { return inner.GetFloat(i); }
        public Guid GetGuid(int i) { return inner.GetGuid(i); }
        public short GetInt16(int i) { return inner.GetInt16(i); }
        public int GetInt32(int i) { return inner.GetInt32(i); }
        public long GetInt64(int i) { return inner.GetInt64(i); }
        public string GetName(int i) { return inner.GetName(i); }
        public int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public string GetString(int i) { return inner.GetString(i); }
        public object GetValue(int i) { return Value(inner.GetValue(i)); }
        public int GetValues(object[] values) { return inner.GetValues(values); }
        public bool IsDBNull(int i) { return inner.IsDBNull(i); }
    }

    public static class WmiQueryBuilder
    {
        public enum WQLConditionType
        {
            And,
            AND = And,
            Or,
            OR = Or,
            Equal = And
        }

        public static SelectQuery GetSelectQuery(string className, params string[] fields)
        {
            var selected = fields == null || fields.Length == 0 ? "*" : string.Join(",", fields);
            return new SelectQuery(string.Format("SELECT {0} FROM {1}", selected, className));
        }

        /// <summary>Adds a condition to the WHERE clause, joined to the ones before by AND or OR.</summary>
        public static void AddCondition(SelectQuery query, string condition, WQLConditionType type = WQLConditionType.And)
        {
            var text = query.QueryString;
            int where = text.IndexOf(" WHERE ", StringComparison.OrdinalIgnoreCase);
            if (where < 0)
                query.QueryString = string.Format("{0} WHERE ({1})", text, condition);
            else
                query.QueryString = string.Format("{0} WHERE ({1}) {2} ({3})", text.Substring(0, where), text.Substring(where + 7),
                    type == WQLConditionType.Or ? "OR" : "AND", condition);
        }
    }

    public static class WmiReaderHelper
    {
        /// <summary>The field as T; WmiInvalidFieldException when it is missing, null or of another kind.</summary>
        public static T ReadValue<T>(this IDataReader reader, string name)
        {
            object value = Field(reader, name);
            if (value == null)
                throw new WmiInvalidFieldException(string.Format("Field {0} is null", name), name, null);
            return Convert<T>(value, name);
        }

        /// <summary>The field as T; default(T) when it is null.</summary>
        public static T ReadNullableValue<T>(this IDataReader reader, string name)
        {
            object value = Field(reader, name);
            return value == null ? default(T) : Convert<T>(value, name);
        }

        private static object Field(IDataReader reader, string name)
        {
            int ordinal;
            try
            {
                ordinal = reader.GetOrdinal(name);
            }
            catch (IndexOutOfRangeException ex)
            {
                throw new WmiInvalidFieldException(string.Format("Field {0} is missing", name), name, ex);
            }
            return reader.IsDBNull(ordinal) ? null : reader.GetValue(ordinal);
        }

        private static T Convert<T>(object value, string name)
        {
            try
            {
                if (value is T)
                    return (T)value;
                var target = typeof(T);
                if (target == typeof(DateTime) && value is string)
                    return (T)(object)ParseCimDateTime((string)value);
                if (target.IsEnum)
                    return (T)Enum.ToObject(target, System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
                return (T)System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                throw new WmiInvalidFieldException(string.Format("Field {0} value '{1}' is not {2}", name, value, typeof(T).Name), name, ex);
            }
        }

        /// <summary>CIM datetime yyyymmddHHMMSS.mmmmmmsUUU (UUU: minutes from UTC).</summary>
        private static DateTime ParseCimDateTime(string text)
        {
            var local = DateTime.ParseExact(text.Substring(0, 21), "yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture);
            int offset = int.Parse(text.Substring(22), CultureInfo.InvariantCulture) * (text[21] == '-' ? -1 : 1);
            return DateTime.SpecifyKind(local.AddMinutes(-offset), DateTimeKind.Utc).ToLocalTime();
        }
    }

    public static class WmiVolumeHelper
    {
        /// <summary>Volume type of Win32_LogicalDisk.DriveType (and MediaType for removable drives).</summary>
        public static VolumeType GetDriveType(uint driveType, uint? mediaType)
        {
            switch (driveType)
            {
                case 2: return mediaType >= 1 && mediaType <= 10 || mediaType >= 13 ? VolumeType.FloppyDisk : VolumeType.RemovableDisk;
                case 3: return VolumeType.FixedDisk;
                case 4: return VolumeType.NetworkDisk;
                case 5: return VolumeType.CompactDisk;
                case 6: return VolumeType.RAMDisk;
                case 1: return VolumeType.Other;
                default: return VolumeType.Unknown;
            }
        }
    }
}
