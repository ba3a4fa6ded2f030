using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Daldevel.Utils
{
    public static class ArrayUtils
    {
        public static bool IsNullOrEmpty<T>(T[] array)
        {
            return array == null || array.Length == 0;
        }

        public static bool IsNullOrEmpty<T>(ICollection<T> collection)
        {
            return collection == null || collection.Count == 0;
        }
    }

    /// <summary>
    /// Extension methods on texts, arrays and secure strings.
    /// </summary>
    public static class ExtensionUtils
    {
        public static T[] ToSingleArray<T>(this T item)
        {
            return new[] { item };
        }

        public static bool IsNullOrEmpty<T>(this T[] array)
        {
            return array == null || array.Length == 0;
        }

        public static bool IsNullOrEmpty<T>(this List<T> list)
        {
            return list == null || list.Count == 0;
        }

        public static bool IsNullOrEmpty(this SecureString value)
        {
            return value == null || value.Length == 0;
        }

        public static bool IsNullOrEmptyOrWhiteSpace(this SecureString value)
        {
            return string.IsNullOrWhiteSpace(value.FromSecureString());
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNullOrEmptyOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static string NullToEmpty(this string value)
        {
            return value ?? string.Empty;
        }

        public static string EnsureTraillingString(this string value, string trailing)
        {
            value = value ?? string.Empty;
            return value.EndsWith(trailing, StringComparison.Ordinal) ? value : value + trailing;
        }

        public static string ReplaceFirst(this string value, string search, string replacement)
        {
            var index = value.IndexOf(search, StringComparison.Ordinal);
            return index < 0 ? value : value.Substring(0, index) + replacement + value.Substring(index + search.Length);
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }

        /// <summary>
        /// Runs the action on each item of the array.
        /// </summary>
        public static void ForEach<T>(this T[] array, Action<T> action)
        {
            Array.ForEach(array, action);
        }

        /// <summary>
        /// "DOMAIN\user" or "user@domain" becomes "user"; a name of a service account stays.
        /// </summary>
        public static string CleanUserName(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var index = value.LastIndexOf('\\');
            return index >= 0 ? value.Substring(index + 1) : value;
        }

        public static string GetBase64Utf8EncodedString(this string value)
        {
            return value == null ? null : Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
        }

        public static bool AreEqual(this byte[] value, byte[] other)
        {
            return value != null && other != null && value.Length == other.Length && ByteArrayComparer.CompareArray(value, other) == 0;
        }

        public static string GetBase64String(this byte[] value)
        {
            return value == null ? null : Convert.ToBase64String(value);
        }

        public static string ByteArrayToHexString(this byte[] value)
        {
            return value == null ? string.Empty : BitConverter.ToString(value).Replace("-", string.Empty);
        }

        /// <summary>
        /// A Guid, or a text holding one; anything else gives Guid.Empty.
        /// </summary>
        public static Guid ToGuid(this object value)
        {
            if (value is Guid guid)
            {
                return guid;
            }

            return Guid.TryParse(value as string, out guid) ? guid : Guid.Empty;
        }

        public static SecureString ToSecureString(this string value)
        {
            var secure = new SecureString();
            foreach (var character in value ?? string.Empty)
            {
                secure.AppendChar(character);
            }

            secure.MakeReadOnly();
            return secure;
        }

        public static string FromSecureString(this SecureString value)
        {
            if (value == null || value.Length == 0)
            {
                return string.Empty;
            }

            var pointer = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return Marshal.PtrToStringUni(pointer);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }

        public static bool HasExited(this Process process)
        {
            try
            {
                return process.HasExited;
            }
            catch (InvalidOperationException)
            {
                return true;
            }
        }
    }

    public static class ByteArrayComparer
    {
        /// <summary>
        /// Compares two versions byte by byte, most significant first; null counts as the smallest.
        /// </summary>
        public static int CompareArray(byte[] left, byte[] right)
        {
            left = left ?? new byte[0];
            right = right ?? new byte[0];
            var length = Math.Max(left.Length, right.Length);
            for (var i = 0; i < length; i++)
            {
                var a = i < length - left.Length ? 0 : left[i - (length - left.Length)];
                var b = i < length - right.Length ? 0 : right[i - (length - right.Length)];
                if (a != b)
                {
                    return a.CompareTo(b);
                }
            }

            return 0;
        }
    }

    public static class DateUtils
    {
        public static DateTime GetStartOfDay(DateTime date)
        {
            return date.Date;
        }
    }

    public static class VersionUtils
    {
        public static bool IsValid(string version)
        {
            return !string.IsNullOrEmpty(version) && Version.TryParse(version, out _);
        }
    }

    public static class DataRowHelper
    {
        public static string GetStringField(DataRow row, string name)
        {
            return row.Table.Columns.Contains(name) && row[name] != DBNull.Value ? Convert.ToString(row[name]) : null;
        }

        public static int GetIntField(DataRow row, string name, int defaultValue = 0)
        {
            return row.Table.Columns.Contains(name) && row[name] != DBNull.Value ? Convert.ToInt32(row[name]) : defaultValue;
        }

        public static DateTime? GetDateTimeField(DataRow row, string name)
        {
            return row.Table.Columns.Contains(name) && row[name] != DBNull.Value ? (DateTime?)Convert.ToDateTime(row[name]) : null;
        }

        public static Guid? GetGuidField(DataRow row, string name)
        {
            var text = GetStringField(row, name);
            return Guid.TryParse(text, out var guid) ? (Guid?)guid : null;
        }
    }

    /// <summary>
    /// XML (de)serialization with XmlSerializer.
    /// </summary>
    public static class SerializationUtils
    {
        public static bool IsXml(string value)
        {
            if (string.IsNullOrWhiteSpace(value) || !value.TrimStart().StartsWith("<", StringComparison.Ordinal))
            {
                return false;
            }

            try
            {
                new XmlDocument().LoadXml(value);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        public static string SaveObjectToString<T>(T value)
        {
            var serializer = new XmlSerializer(value?.GetType() ?? typeof(T), new XmlAttributeOverrides());
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, value);
                return writer.ToString();
            }
        }

        /// <summary>
        /// With throwOnError false, a text that does not load gives default(T).
        /// </summary>
        public static T LoadObjectFromString<T>(string xml, bool throwOnError)
        {
            try
            {
                using (var reader = new StringReader(xml))
                {
                    return (T)new XmlSerializer(typeof(T), new XmlAttributeOverrides()).Deserialize(reader);
                }
            }
            catch (Exception) when (!throwOnError)
            {
                return default(T);
            }
        }
    }

    /// <summary>
    /// A timed section that can be paused and run again; its time is reported when disposed.
    /// </summary>
    public class DebugStopwatch : IDisposable
    {
        private readonly Stopwatch stopwatch = new Stopwatch();
        private readonly Action<string> report;

        public DebugStopwatch(string label, DebugStopwatch parent, bool start, Action<string> report)
        {
            Label = label;
            Parent = parent;
            this.report = report;
            if (start)
            {
                stopwatch.Start();
            }
        }

        public string Label { get; }

        public DebugStopwatch Parent { get; }

        public long ElapsedMilliseconds => stopwatch.ElapsedMilliseconds;

        public void Run(bool reset)
        {
            if (reset)
            {
                stopwatch.Reset();
            }

            stopwatch.Start();
        }

        public void Pause()
        {
            stopwatch.Stop();
        }

        public void Dispose()
        {
            stopwatch.Stop();
            report?.Invoke(string.Format("{0}: {1} ms", Label, stopwatch.ElapsedMilliseconds));
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Business.Utils
{
    using System;
    using System.Data;

    public static class DataReaderUtils
    {
        /// <summary>
        /// A Guid stored as a Guid, as its text or as 16 bytes; DBNull gives Guid.Empty.
        /// </summary>
        public static Guid ReadGuid(IDataReader reader, int ordinal)
        {
            if (reader.IsDBNull(ordinal))
            {
                return Guid.Empty;
            }

            var value = reader.GetValue(ordinal);
            switch (value)
            {
                case Guid guid:
                    return guid;
                case byte[] bytes when bytes.Length == 16:
                    return new Guid(bytes);
                default:
                    return Guid.TryParse(Convert.ToString(value), out var parsed) ? parsed : Guid.Empty;
            }
        }

        public static string ReadString(IDataReader reader, int ordinal)
        {
            return reader.IsDBNull(ordinal) ? null : Convert.ToString(reader.GetValue(ordinal));
        }

        public static DateTime ReadDateTime(IDataReader reader, int ordinal)
        {
            return reader.IsDBNull(ordinal) ? DateTime.MinValue : Convert.ToDateTime(reader.GetValue(ordinal));
        }

        public static DateTime? ReadNullableDateTime(IDataReader reader, int ordinal)
        {
            return reader.IsDBNull(ordinal) ? (DateTime?)null : Convert.ToDateTime(reader.GetValue(ordinal));
        }

        public static T ReadEnum<T>(IDataReader reader, int ordinal) where T : struct
        {
            return reader.IsDBNull(ordinal) ? default(T) : (T)Enum.ToObject(typeof(T), Convert.ToInt32(reader.GetValue(ordinal)));
        }
    }
}
