using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// An entry as read from a store: its stored value, then the decrypted XML (Data), then the
    /// entry, with the counts and security group stored beside it.
    /// </summary>
    public class DatabaseConnectionInformation : IDisposable
    {
        public Guid ConnectionID { get; set; }

        /// <summary>
        /// As stored: the security provider's text, possibly as Base64 of its UTF-8 bytes and
        /// compressed (gzip).
        /// </summary>
        public string Value { get; set; }

        public string Data { get; set; }

        public Connection Connection { get; set; }

        public object Object { get; set; }

        public string SecurityGroup { get; set; }

        public ISecurityProvider SecurityProvider { get; set; }

        public int AttachmentCount { get; set; }

        public int AttachmentPrivateCount { get; set; }

        public int TodoOpenCount { get; set; }

        public int HandbookCount { get; set; }

        public static void DecryptAndDeserializeData(BaseConnectionDataSource dataSource, List<DatabaseConnectionInformation> informations)
        {
            foreach (var information in informations)
            {
                information.DecryptData(dataSource, true);
                information.DeserializeData(true);
            }
        }

        /// <summary>
        /// An entry that does not decrypt (another key, damaged data) is left without Data and
        /// logged.
        /// </summary>
        public void DecryptData(BaseConnectionDataSource dataSource, bool handleErrors)
        {
            try
            {
                Data = (SecurityProvider ?? dataSource.SecurityProvider).Decrypt(dataSource, ConnectionID, DecodeStoredValue(Value));
            }
            catch (Exception ex) when (handleErrors || ex is System.Security.Cryptography.CryptographicException || ex is FormatException)
            {
                LogManager.LogSilentError(string.Format("Entry {0} could not be decrypted: {1}", ConnectionID, ex.Message));
                Data = null;
            }
        }

        public void DeserializeData(bool handleErrors)
        {
            if (string.IsNullOrEmpty(Data))
            {
                Connection = null;
                return;
            }

            try
            {
                Connection = Connection.FromXml(Data);
            }
            catch (InvalidOperationException ex)
            {
                LogManager.LogSilentError(string.Format("Entry {0} could not be read: {1}", ConnectionID, ex.InnerException?.Message ?? ex.Message));
                Connection = null;
            }
        }

        /// <summary>
        /// The security provider's text of a stored value: as is when it carries the provider's
        /// marker or is XML, else Base64 of its UTF-8 bytes (gzip-compressed or not).
        /// </summary>
        public static string DecodeStoredValue(string value)
        {
            if (string.IsNullOrEmpty(value) || value.StartsWith(DefaultSecurityProvider.Marker, StringComparison.Ordinal) || value.TrimStart().StartsWith("<", StringComparison.Ordinal))
            {
                return value;
            }

            byte[] bytes;
            try
            {
                bytes = Convert.FromBase64String(value);
            }
            catch (FormatException)
            {
                return value;
            }

            if (bytes.Length > 2 && bytes[0] == 0x1F && bytes[1] == 0x8B)
            {
                using (var input = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
                using (var output = new MemoryStream())
                {
                    input.CopyTo(output);
                    bytes = output.ToArray();
                }
            }

            return Encoding.UTF8.GetString(bytes);
        }

        public void Dispose()
        {
            Value = null;
            Data = null;
            Object = null;
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// Names of the tables of a database data source.
    /// </summary>
    public static class DataStore
    {
        public const string ConstTableNameconnections = "|PREFIX|Connections";
    }
}
