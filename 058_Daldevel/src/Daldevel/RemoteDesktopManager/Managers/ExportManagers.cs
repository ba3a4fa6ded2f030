using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;
using ICSharpCode.SharpZipLib.Zip;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// How an entry of a kind is written to a CSV row or an XML export: its host, port, user,
    /// domain, and its password only where the user may see it.
    /// </summary>
    public partial class ConnectionTypeDescriptor
    {
        public string[] GetCsvColumns(Connection connection)
        {
            return new[] { "Host", "Port", "Username", "Domain", "Password" };
        }

        public string[] GetCsvValues(Connection connection, bool isVault)
        {
            return new[] { connection.Host, connection.HostPort > 0 ? connection.HostPort.ToString(CultureInfo.InvariantCulture) : string.Empty, connection.HostUserName, connection.HostDomain, isVault ? connection.HostPassword : string.Empty };
        }

        public string ExportToXml(Connection connection, bool isVault)
        {
            var xml = new StringBuilder();
            var values = GetCsvValues(connection, isVault);
            var columns = GetCsvColumns(connection);
            for (var i = 0; i < columns.Length; i++)
            {
                ImportExportManager.AddXmlNode(xml, columns[i], values[i], true);
            }

            return xml.ToString();
        }
    }

    /// <summary>
    /// A kind of value a data entry holds (credentials, wallet, alarm...): its fields are the
    /// "name=value" lines it keeps.
    /// </summary>
    public class DataEntryConnectionTypeDescriptor
    {
        public DataEntryConnectionTypeDescriptor(DataEntryConnectionType dataEntryConnectionType)
        {
            DataEntryConnectionType = dataEntryConnectionType;
        }

        public DataEntryConnectionType DataEntryConnectionType { get; }

        public string[] GetCsvColumns(Connection connection)
        {
            return Values(connection).Select(v => v.Name).ToArray();
        }

        public string[] GetCsvValues(Connection connection)
        {
            return Values(connection).Select(v => v.Value).ToArray();
        }

        public string ExportToXml(Connection connection)
        {
            var xml = new StringBuilder();
            foreach (var value in Values(connection))
            {
                ImportExportManager.AddXmlNode(xml, value.Name, value.Value, true);
            }

            return xml.ToString();
        }

        private DataEntryValue[] Values(Connection connection)
        {
            return connection.DataEntry.Find(DataEntryConnectionType)?.ParseSafeData() ?? new DataEntryValue[0];
        }
    }

    public static class DataEntryConnectionTypeManager
    {
        private static readonly Dictionary<DataEntryConnectionType, DataEntryConnectionTypeDescriptor> Descriptors = Enum.GetValues(typeof(DataEntryConnectionType)).Cast<DataEntryConnectionType>().ToDictionary(t => t, t => new DataEntryConnectionTypeDescriptor(t));

        public static DataEntryConnectionTypeDescriptor Find(DataEntryConnectionType dataEntryConnectionType, string subConnectionType)
        {
            return Descriptors.TryGetValue(dataEntryConnectionType, out var descriptor) ? descriptor : null;
        }
    }

    /// <summary>
    /// A kind of credential entry: user, domain and password, or a connection string.
    /// </summary>
    public class CredentialResolverConnectionTypeDescriptor
    {
        public CredentialResolverConnectionTypeDescriptor(CredentialResolverConnectionType credentialType)
        {
            CredentialType = credentialType;
        }

        public CredentialResolverConnectionType CredentialType { get; }

        public string[] GetCsvColumns(Connection connection)
        {
            return CredentialType == CredentialResolverConnectionType.ConnectionString ? new[] { "ConnectionString" } : new[] { "Username", "Domain", "Password" };
        }

        public string[] GetCsvValues(Connection connection, bool isVault, int rowIndex)
        {
            if (CredentialType == CredentialResolverConnectionType.ConnectionString)
            {
                return new[] { isVault ? connection.Credentials.ConnectionString : string.Empty };
            }

            return new[] { connection.HostUserName, connection.HostDomain, isVault ? connection.HostPassword : string.Empty };
        }

        public int GetCsvRowCount(Connection connection)
        {
            return 1;
        }
    }

    public static partial class CredentialTypeManager
    {
        private static readonly Dictionary<CredentialResolverConnectionType, CredentialResolverConnectionTypeDescriptor> Descriptors = Enum.GetValues(typeof(CredentialResolverConnectionType)).Cast<CredentialResolverConnectionType>().Distinct().ToDictionary(t => t, t => new CredentialResolverConnectionTypeDescriptor(t));

        public static CredentialResolverConnectionTypeDescriptor Find(Connection connection)
        {
            return connection == null ? null : Descriptors[connection.Credentials.CredentialType];
        }
    }

    public enum ProtocolHandlerAction { Launch, Open, Edit }

    /// <summary>
    /// The client's own links to an entry (rdm://action?DataSource=ID&amp;Session=ID).
    /// </summary>
    public static class ProtocolHandlerManager
    {
        public static string GenerateUri(Connection connection, ProtocolHandlerAction action)
        {
            return string.Format("rdm://{0}?DataSource={1}&Session={2}", action.ToString().ToLowerInvariant(), connection.DataSourceID, connection.ID);
        }
    }

    public static class FormatManager
    {
        /// <summary>
        /// A size in bytes as a reader writes it ("16 GB"): in units of 1024, or of 1000 with
        /// decimalUnits, with a decimal place unless roundValue.
        /// </summary>
        public static string FormatByteToString(long bytes, bool decimalUnits, bool roundValue)
        {
            var units = new[] { "bytes", "KB", "MB", "GB", "TB" };
            var step = decimalUnits ? 1000.0 : 1024.0;
            var value = (double)bytes;
            var unit = 0;
            while (value >= step && unit < units.Length - 1)
            {
                value /= step;
                unit++;
            }

            return (roundValue || unit == 0 ? Math.Round(value).ToString(CultureInfo.InvariantCulture) : value.ToString("0.#", CultureInfo.InvariantCulture)) + " " + units[unit];
        }

        public static string GetDateFormat(bool includeTime)
        {
            return includeTime ? "yyyy-MM-dd HH:mm" : "yyyy-MM-dd";
        }
    }

    public static class SecurityGroupManager
    {
        public static GroupInfoEntity[] GetAllSecurityGroups()
        {
            return GroupInfoManager.GetAllGroupInfos();
        }
    }

    public class HtmlExportParameters
    {
        public SecureString Password { get; set; }

        public bool IncludeConnectionPassword { get; set; }
    }

    /// <summary>
    /// The entries as an HTML page: one table row each (name, folder, kind, host, user, and the
    /// password where asked and allowed). The page itself is protected by its password: its
    /// table is encrypted under it (AES, key from the password) and only its cipher text is in
    /// the page.
    /// </summary>
    public static class HtmlExportManager
    {
        public static string Export(List<Connection> connections, string title, HtmlExportParameters parameters)
        {
            var table = new StringBuilder();
            table.AppendLine("<table><tr><th>Name</th><th>Folder</th><th>Type</th><th>Host</th><th>User name</th><th>Password</th></tr>");
            foreach (var connection in connections.Where(c => c.ConnectionType != ConnectionType.PleaseWait))
            {
                var password = parameters.IncludeConnectionPassword && !SecurityManager.RevealPasswordDisabled && SecurityManager.AllowRevealPassword(connection, false) ? connection.HostPassword : string.Empty;
                table.AppendLine(string.Format("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td></tr>", WebUtility.HtmlEncode(connection.Name), WebUtility.HtmlEncode(connection.Group), WebUtility.HtmlEncode(ConnectionTypeManager.GetTypeName(connection)), WebUtility.HtmlEncode(connection.HostWithPort), WebUtility.HtmlEncode(connection.HostUserName), WebUtility.HtmlEncode(password)));
            }

            table.AppendLine("</table>");
            var cipher = Cryptography.Managed.EncryptWithPasswordAsBase64String(table.ToString(), parameters.Password.FromSecureString(), 10000u, CipherVersion.Latest);
            return string.Format("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>{0}</title></head>\n<body><h1>{0}</h1>\n<div id=\"entries\" data-cipher=\"{1}\"></div>\n</body></html>\n", WebUtility.HtmlEncode(title), cipher);
        }
    }

    /// <summary>
    /// Zip archives protected by a password (AES-256 entries).
    /// </summary>
    public static class ZipHelper
    {
        public static void CreateZipFileFromString(string fileName, string entryName, string content, string password)
        {
            using (var zip = new ZipOutputStream(File.Create(fileName)))
            {
                zip.Password = password;
                zip.PutNextEntry(new ZipEntry(entryName) { AESKeySize = 256, DateTime = DateTime.Now });
                var bytes = Encoding.UTF8.GetBytes(content);
                zip.Write(bytes, 0, bytes.Length);
                zip.CloseEntry();
            }
        }
    }

    public static class RDPService
    {
        /// <summary>
        /// The remote desktop client takes "drivestoredirect" (version 6 and later).
        /// </summary>
        public static bool IsRemoteDesktop60 => true;
    }
}

namespace Daldevel.RemoteDesktopManager.Business
{
    public class GroupInfoEntity
    {
        public string ID { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Whether an entry may be saved (in a folder), and the folder that refused it.
    /// </summary>
    public class CanSaveResult
    {
        public bool Result { get; set; }

        public string Name { get; set; }
    }
}
