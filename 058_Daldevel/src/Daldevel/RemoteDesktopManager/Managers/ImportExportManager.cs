/*
 * Moves connection entries between the live connection tree and several outside formats:
 * password-zipped CSV and XML, HTML, a plain host-list CSV, serialized RDM files that can be
 * encrypted with a master key, .rdp text files and data-source definitions. Exports filter,
 * flatten or clone the given connections, render them through per-type descriptors or the
 * serializer, and write the file; most of them then log each exported connection. Imports parse
 * RDP, RDM or PVM files, or link RDP and VNC files by path, and then hand the connections either
 * to the selection UI or to ImportFromRDMFile. ImportFromRDMFile settles access rights and
 * duplicate IDs before an optional batched save. Registered import add-ons are kept in one static
 * list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Core;
using Core.Graphics;
using Daldevel.Cryptography;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Business.Helpers;
using Daldevel.RemoteDesktopManager.Business.Importers;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.Utils;
using Foundation;
using RemoteDesktopManager.AddOn;
using DataEntryConnectionType = Daldevel.RemoteDesktopManager.DataEntryConnectionType;
using DefaultBoolean = Daldevel.RemoteDesktopManager.DefaultBoolean;
using RDPGatewayCredentialsSource = Daldevel.RemoteDesktopManager.RDPGatewayCredentialsSource;
using RDPGatewayProfileUsageMethod = Daldevel.RemoteDesktopManager.RDPGatewayProfileUsageMethod;
using RDPGatewayUsageMethod = Daldevel.RemoteDesktopManager.RDPGatewayUsageMethod;
using RDPNetworkConnectionType = Daldevel.RemoteDesktopManager.RDPNetworkConnectionType;
using RDPScreenSizingMode = Daldevel.RemoteDesktopManager.RDPScreenSizingMode;
using RDPType = Daldevel.RemoteDesktopManager.RDPType;
using RDPVideoPlaybackMode = Daldevel.RemoteDesktopManager.RDPVideoPlaybackMode;
using ScreenColor = Daldevel.RemoteDesktopManager.ScreenColor;
using ScreenSize = Daldevel.RemoteDesktopManager.ScreenSize;
using StringUtils = Daldevel.Utils.StringUtils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ImportExportManager
    {
        /// <summary>
        /// Holds every add-on accepted by RegisterAddOn, in registration order. Nothing removes
        /// entries, and no check for duplicates is made, so registering the same instance twice
        /// lists it twice.
        /// </summary>
        private static readonly List<ISessionImportAddOn> m_listSessionImportAD = new List<ISessionImportAddOn>();

        /// <summary>
        /// Each read returns a new array built from the list. Callers can keep or iterate it
        /// without seeing later registrations, and they cannot change the list through it.
        /// </summary>
        public static ISessionImportAddOn[] ImportAddOns
        {
            get { return m_listSessionImportAD.ToArray(); }
        }

        /// <summary>
        /// Appends one element built by GetXmlNode, followed by a line break. With ignoreIfEmpty
        /// set, a null or empty value writes nothing. Without it, an empty value still produces an
        /// empty element such as &lt;Group&gt;&lt;/Group&gt;.
        /// </summary>
        public static void AddXmlNode(StringBuilder xml, string name, string value, bool ignoreIfEmpty = false)
        {
            if (ignoreIfEmpty)
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
            }

            xml.AppendLine(GetXmlNode(name, value));
        }

        /// <summary>
        /// list of all computer exist in the connection tree with are same as the machine name or the ip address
        /// </summary>
        /// <param name="computer">Name of the machine</param>
        /// <param name="ip"></param>
        /// <returns>return a list of session where the host are the same </returns>
        public static string ExistList(string computer, string ip)
        {
            List<string> sessions = new List<string>();

            foreach (Connection connection in ConnectionManager.Connections)
            {
                if (!string.IsNullOrEmpty(ip))
                {
                    if (StringUtils.AreCaseInsensitiveEquals(connection.Host, ip))
                    {
                        sessions.Add(connection.Name);
                        continue;
                    }
                }

                if (!string.IsNullOrEmpty(computer))
                {
                    if (StringUtils.AreCaseInsensitiveEquals(connection.Host, computer))
                    {
                        sessions.Add(connection.Name);
                    }
                }
            }

            // When nothing matches, the method returns string.Empty, never null.
            if (sessions.Count == 0)
            {
                return string.Empty;
            }

            return string.Join(MsgResources.SessionsNamesSeparator, sessions.ToArray());
        }

        /// <summary>
        /// Builds a CSV whose column set grows with the connection types present, then writes it
        /// through ZipHelper as a single zip entry, together with the password. The work runs in
        /// three passes over the flattened list. The first collects header names and the longest
        /// column list per descriptor, the second emits rows, and the third logs the export.
        /// Without the export right the method returns silently. With an empty password it shows a
        /// validation message and writes nothing.
        /// </summary>
        public static void ExportConnectionToCsvFile(IEnumerable<Connection> connections, string fileName, string password)
        {
            if (!SecurityManager.CanExport)
            {
                return;
            }

            if (string.IsNullOrEmpty(password))
            {
                UIService.ShowValidationMessage(MsgResources.ThePasswordIsRequired);
                return;
            }

            var csv = new Csv();
            var headerValues = new List<string>();

            // These eight fixed columns take indexes 0 to 7, and the row-filling code below writes
            // them by those hard-coded indexes. Inserting or reordering a column here means
            // changing the matching SetValue calls as well.
            headerValues.Add("Data Type");
            headerValues.Add("Data Type Parent");
            headerValues.Add("Sub Mode");
            headerValues.Add("Name");
            headerValues.Add("Group");
            headerValues.Add("Description");
            headerValues.Add("Expiration");
            headerValues.Add("Parent");

            // Each cache maps a type descriptor to the longest column list it reported for any
            // connection in this export. CsvAddValues later places values by their position in
            // that list, so keeping the longest list gives connections with extra columns a header
            // slot too. Data entry, credential and other descriptors are separate types, which is
            // why three dictionaries are used.
            var connectionTypeHandledCache = new Dictionary<DataEntryConnectionTypeDescriptor, string[]>();
            var credentialConnectionTypeHandledCache = new Dictionary<CredentialResolverConnectionTypeDescriptor, string[]>();
            var connectionTypeHandledCache2 = new Dictionary<ConnectionTypeDescriptor, string[]>();

            // PleaseWait entries are dropped before flattening. The ToList fixes the sequence so
            // the lazy Where is not evaluated again by each later pass.
            connections = connections.Where(connection => connection.ConnectionType != ConnectionType.PleaseWait).ToList();

            // Flattening adds each connection followed by its direct children. Grandchildren are
            // not visited, and the PleaseWait filter above is not applied to the children.
            var allConnections = new List<Connection>();

            connections.ForEach(connection =>
                {
                    allConnections.Add(connection);

                    if (connection.Children != null)
                    {
                        foreach (var child in connection.Children)
                        {
                            allConnections.Add(child);
                        }
                    }
                });

            connections = allConnections.ToList();
            connections.ForEach(connection =>
                {
                    // This first pass builds only the header names and the descriptor caches; no
                    // row is written yet. CredentialUrl is added when the first data entry
                    // appears, so its position depends on how many descriptor columns earlier
                    // connections had already added.
                    if (connection.ConnectionType == ConnectionType.DataEntry)
                    {
                        if (!headerValues.Contains("CredentialUrl"))
                        {
                            headerValues.Add("CredentialUrl");
                        }

                        connection.DataEntry.ConnectionTypes.ForEach(typeInfo =>
                            {
                                DataEntryConnectionTypeDescriptor de = DataEntryConnectionTypeManager.Find(typeInfo.DataEntryConnectionType, typeInfo.SubConnectionType);

                                if (de != null)
                                {
                                    var values = de.GetCsvColumns(connection);
                                    // For a descriptor seen before, the cached column list is
                                    // replaced only by a strictly longer one. Example: a first
                                    // connection reporting [Host] and a second reporting [Host,
                                    // Port] leave [Host, Port] cached, and a later [Host] changes
                                    // nothing.
                                    if (!connectionTypeHandledCache.Keys.Contains(de))
                                    {
                                        connectionTypeHandledCache.Add(de, values);
                                    }
                                    else if (values != null)
                                    {
                                        if (values.Length > connectionTypeHandledCache[de].Length)
                                        {
                                            connectionTypeHandledCache[de] = values;
                                        }
                                    }

                                    // CsvAddHeader appends only names not already present, so a
                                    // column shared by several types appears in the header once.
                                    CsvAddHeader(values, headerValues);
                                }
                            });
                    }
                    else if (connection.ConnectionType == ConnectionType.Credential)
                    {
                        CredentialResolverConnectionTypeDescriptor cr = CredentialTypeManager.Find(connection);

                        if (cr != null)
                        {
                            var values = cr.GetCsvColumns(connection);
                            if (!credentialConnectionTypeHandledCache.Keys.Contains(cr))
                            {
                                credentialConnectionTypeHandledCache.Add(cr, values);
                            }
                            else if (values != null)
                            {
                                if (values.Length > credentialConnectionTypeHandledCache[cr].Length)
                                {
                                    credentialConnectionTypeHandledCache[cr] = values;
                                }
                            }

                            CsvAddHeader(values, headerValues);
                        }
                    }
                    else
                    {
                        ConnectionTypeDescriptor ct = ConnectionTypeManager.Find(connection.ConnectionType, connection.ConnectionSubType);

                        if (ct != null)
                        {
                            var values = ct.GetCsvColumns(connection);
                            if (!connectionTypeHandledCache2.Keys.Contains(ct))
                            {
                                connectionTypeHandledCache2.Add(ct, values);
                            }
                            else if (values != null)
                            {
                                if (values.Length > connectionTypeHandledCache2[ct].Length)
                                {
                                    connectionTypeHandledCache2[ct] = values;
                                }
                            }

                            CsvAddHeader(values, headerValues);
                        }
                    }
                });

            // Url Protocol is always the last column. The row loop writes it at row.Values.Length
            // - 1, so no column may be appended after this line.
            headerValues.Add("Url Protocol");

            connections.ForEach(connection =>
                {
                    // In this second pass a connection produces as many rows as GetCsvRowCount
                    // reports. That is 1 for most types and the descriptor's own count for
                    // credentials. A credential without a descriptor reports 0 and is left out of
                    // the CSV. The loop index is passed only to the credential descriptor, so it
                    // can return a different set of values for each row.
                    for (int rowCount = GetCsvRowCount(connection), index = 0; index < rowCount; index++)
                    {
                        // Variables are expanded before any field is read. The result replaces the
                        // lambda's connection variable, so every later read in this iteration, row
                        // values included, uses the object ApplyVariables returned.
                        connection = VariableManager.ApplyVariables(false, false, connection, 0);

                        // Each row is sized to the header count and added to the csv before it is
                        // filled. Cells that no branch sets stay unset.
                        CsvRow row = new CsvRow(headerValues.Count);
                        csv.AddRow(row);

                        row.SetValue(0, ConnectionTypeManager.GetTypeName(connection));
                        row.SetValue(1, connection.ConnectionSubType);
                        row.SetValue(2, connection.SubMode.ToString(CultureInfo.InvariantCulture));
                        row.SetValue(3, connection.Name);
                        row.SetValue(4, connection.Group);

                        // The launch URI is generated only for entries that are neither groups nor
                        // credentials; for those two kinds the Url Protocol cell stays unset.
                        if (!ConnectionDefinitionManager.IsGroupType(connection))
                        {
                            if (!ConnectionDefinitionManager.IsCredentialType(connection))
                            {
                                row.SetValue(row.Values.Length - 1, ProtocolHandlerManager.GenerateUri(connection, ProtocolHandlerAction.Launch));
                            }
                        }

                        // Descriptions end up as plain text whatever their storage mode: RTF is
                        // converted to text, and URL mode writes the formatted URL. Any other mode
                        // leaves column 5 unset.
                        switch (connection.DescriptionMode)
                        {
                            case DescriptionMode.Text:
                                row.SetValue(5, connection.Description);
                                break;
                            case DescriptionMode.Rtf:
                                string des = RtfHelper.ToText(connection.DescriptionRtf);
                                row.SetValue(5, des);
                                break;
                            case DescriptionMode.Url:
                                row.SetValue(5, connection.DescriptionUrlFormatted);
                                break;
                        }

                        // Expiration is formatted with the application's date format from
                        // GetDateFormat(false). An entry without an expiration writes an empty
                        // string, not a default date.
                        if (connection.MetaInformation.Expiration.HasValue)
                        {
                            row.SetValue(6, connection.MetaInformation.Expiration.GetValueOrDefault().ToString(FormatManager.GetDateFormat(false)));
                        }
                        else
                        {
                            row.SetValue(6, string.Empty);
                        }

                        if (connection.Parent != null)
                        {
                            row.SetValue(7, connection.Parent.Name);
                        }
                        else
                        {
                            row.SetValue(7, string.Empty);
                        }

                        if (connection.ConnectionType == ConnectionType.DataEntry)
                        {
                            var refConnection = connection;

                            // A data entry can carry several connection types, and each type that
                            // has a descriptor writes its values into the same row. When two types
                            // share a column name, the value of the later type overwrites the
                            // earlier one.
                            connection.DataEntry.ConnectionTypes.ForEach(typeInfo =>
                                {
                                    // The CredentialUrl column receives the data entry URL.
                                    row.SetValue(headerValues.IndexOf("CredentialUrl"), refConnection.DataEntry.Url);
                                    DataEntryConnectionTypeDescriptor de = DataEntryConnectionTypeManager.Find(typeInfo.DataEntryConnectionType, typeInfo.SubConnectionType);

                                    if (de != null)
                                    {
                                        var values = de.GetCsvValues(refConnection);

                                        // A null value set skips only this connection type. The
                                        // return leaves the inner per-type lambda, and the entry's
                                        // other types are still processed.
                                        if (values == null)
                                        {
                                            return;
                                        }

                                        // Values are placed by position in the column list cached
                                        // for this descriptor during the first pass. That list can
                                        // be longer than the one this connection reported.
                                        CsvAddValues(connectionTypeHandledCache[de], headerValues, values, row);
                                    }
                                });
                        }
                        else if (connection.ConnectionType == ConnectionType.Credential)
                        {
                            var cr = CredentialTypeManager.Find(connection);

                            if (cr != null)
                            {
                                // Passwords are included only when revealing is not disabled
                                // globally and AllowRevealPassword allows it for this connection.
                                // The resulting flag is what the descriptor receives as isVault.
                                var isVault = !SecurityManager.RevealPasswordDisabled && SecurityManager.AllowRevealPassword(connection, false);

                                var values = cr.GetCsvValues(connection, isVault, index);

                                // This return leaves the whole per-connection lambda, not just the
                                // current row. For a credential spanning several rows, a null
                                // value set at row index 1 ends the connection after rows 0 and 1
                                // have been added, and row 1 holds only the fixed columns.
                                if (values == null)
                                {
                                    return;
                                }

                                CsvAddValues(credentialConnectionTypeHandledCache[cr], headerValues, values, row);
                            }
                        }
                        else
                        {
                            ConnectionTypeDescriptor ct = ConnectionTypeManager.Find(connection.ConnectionType, connection.ConnectionSubType);

                            if (ct != null)
                            {
                                var isVault = !SecurityManager.RevealPasswordDisabled && SecurityManager.AllowRevealPassword(connection, false);

                                var values = ct.GetCsvValues(connection, isVault);

                                if (values == null)
                                {
                                    return;
                                }

                                CsvAddValues(connectionTypeHandledCache2[ct], headerValues, values, row);
                            }
                        }
                    }
                });


            // The header is set only after all rows exist, because its final length is known only
            // after the first pass. Every row was sized from this same list.
            csv.SetHeader(headerValues.ToArray());

            string csvString = csv.ToString();

            // The zip entry takes the output file's name with a .csv extension; for example,
            // backup.zip holds backup.csv.
            var entryName = Path.ChangeExtension(Path.GetFileName(fileName), "csv");
            ZipHelper.CreateZipFileFromString(fileName, entryName, csvString, password);

            // Logging runs over the flattened list, so child entries are logged individually as
            // well as their parents.
            connections.ForEach(connection => LogManager.LogConnectionExported(connection, LogConnectionExportedFormat.Csv));
        }

        /// <summary>
        /// Unlike the CSV and XML exports, this method writes the HTML text directly with
        /// File.WriteAllText instead of going through ZipHelper. The password reaches
        /// HtmlExportManager as a SecureString inside the parameters, along with the flag for
        /// including connection passwords. The file name without its extension is passed as the
        /// second argument. A null array or a missing export right makes it return silently.
        /// </summary>
        public static void ExportConnectionToHtmlFile(Connection[] connections, string fileName, string password, bool includeConnectionPassword = true)
        {
            if (!SecurityManager.CanExport || connections == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(password))
            {
                UIService.ShowValidationMessage(MsgResources.ThePasswordIsRequired);
                return;
            }

            HtmlExportParameters export = new HtmlExportParameters();
            export.Password = password.ToSecureString();
            export.IncludeConnectionPassword = includeConnectionPassword;
            string result = HtmlExportManager.Export(connections.ToList(), Path.GetFileNameWithoutExtension(fileName), export);
            File.WriteAllText(fileName, result);

            connections.ForEach(connection => LogManager.LogConnectionExported(connection, LogConnectionExportedFormat.Html));
        }

        /// <summary>
        /// Builds the XML as text and wraps each connection in an element named after its
        /// ConnectionType enum value, such as a DataEntry element for data entries. The text is
        /// then parsed into an XmlDocument, and the saved output comes from that parsed tree. A
        /// null array, a missing export right or an empty password stops it before anything is
        /// built.
        /// </summary>
        public static void ExportConnectionToXmlFile(Connection[] connections, string fileName, string password)
        {
            if (!SecurityManager.CanExport || connections == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(password))
            {
                UIService.ShowValidationMessage(MsgResources.ThePasswordIsRequired);
                return;
            }

            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            sb.AppendLine("<Connections>");
            connections.Where(connection => connection.ConnectionType != ConnectionType.PleaseWait).ForEach(connection =>
                {
                    // Variables are expanded for each connection before any value is read.
                    // Children are not flattened here, unlike in the CSV export.
                    connection = VariableManager.ApplyVariables(false, false, connection);

                    string type = connection.ConnectionType.ToString();

                    // The element name is the raw enum name and is not encoded. Values inside go
                    // through GetXmlNode, which escapes both the name and the text.
                    sb.AppendLine(string.Format("<{0}>", type));

                    sb.Append(GetXmlNode("ConnectionType", ConnectionTypeManager.GetTypeName(connection)));
                    sb.Append(GetXmlNode("Name", connection.Name));
                    // Group is optional and left out when empty. ConnectionType and Name are
                    // always written, as empty elements if need be.
                    AddXmlNode(sb, "Group", connection.Group, true);

                    if (connection.MetaInformation.Expiration.HasValue)
                    {
                        sb.Append(GetXmlNode("Expiration", connection.MetaInformation.Expiration.GetValueOrDefault().ToString(FormatManager.GetDateFormat(false))));
                    }

                    switch (connection.DescriptionMode)
                    {
                        case DescriptionMode.Text:
                            sb.Append(GetXmlNode("Description", connection.Description));
                            break;
                        case DescriptionMode.Rtf:
                            string formatedRtf = RtfHelper.ToText(connection.DescriptionRtf);
                            sb.Append(GetXmlNode("Description", formatedRtf));
                            break;
                        case DescriptionMode.Url:
                            sb.Append(GetXmlNode("Description", connection.DescriptionUrlFormatted));
                            break;
                    }

                    // A data entry writes its URL as CredentialUrl, then one XML fragment for each
                    // of its connection types that has a descriptor. Every other type, credentials
                    // included, goes through the general ConnectionTypeManager descriptor, which
                    // also receives the password-reveal flag.
                    if (connection.ConnectionType == ConnectionType.DataEntry)
                    {
                        AddXmlNode(sb, "CredentialUrl", connection.DataEntry.Url, true);

                        connection.DataEntry.ConnectionTypes.ForEach(typeInfo =>
                            {
                                DataEntryConnectionTypeDescriptor de = DataEntryConnectionTypeManager.Find(typeInfo.DataEntryConnectionType, typeInfo.SubConnectionType);

                                if (de != null)
                                {
                                    // Descriptor output is appended as raw text, so it must
                                    // already be well-formed XML. Otherwise LoadXml below throws
                                    // an XmlException and no file is written.
                                    sb.AppendLine(de.ExportToXml(connection));
                                }
                            });
                    }
                    else
                    {
                        ConnectionTypeDescriptor ct = ConnectionTypeManager.Find(connection.ConnectionType, connection.ConnectionSubType);

                        if (ct != null)
                        {
                            bool isVault = !SecurityManager.RevealPasswordDisabled && SecurityManager.AllowRevealPassword(connection, false);

                            sb.AppendLine(ct.ExportToXml(connection, isVault));
                        }
                    }

                    sb.AppendLine(string.Format("</{0}>", type));
                });
            sb.AppendLine("</Connections>");
            // Parsing the assembled text checks that it is well formed, and doc.Save then
            // re-serializes it into the string stored in the zip entry. That entry is named after
            // the file, with an .xml extension.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(sb.ToString());


            var entryName = Path.ChangeExtension(Path.GetFileName(fileName), "xml");
            using (StringWriter sw = new StringWriter())
            {
                doc.Save(sw);
                ZipHelper.CreateZipFileFromString(fileName, entryName, sw.GetStringBuilder().ToString(), password);
            }


            // Logging covers every connection passed in, including PleaseWait entries that the
            // export itself skipped.
            connections.ForEach(connection => LogManager.LogConnectionExported(connection, LogConnectionExportedFormat.Xml));
        }

        /// <summary>
        /// Clears VersionStamp and Yubikey on the caller's own data source object before
        /// serializing it, so those values are blank on that instance too, not only in the file.
        /// The source is wrapped in a DataSourceExporter holding a one-item list, the same shape
        /// ImportDataSource reads back.
        /// </summary>
        public static void ExportDataSource(string fileName, BaseConnectionDataSource dataSource)
        {
            if (dataSource == null || string.IsNullOrEmpty(fileName))
            {
                return;
            }

            dataSource.VersionStamp = string.Empty;
            dataSource.Yubikey = string.Empty;

            DataSourceExporter dse = new DataSourceExporter();
            dse.DataSourceList.Add(dataSource);
            SerializationManager.SaveObjectToFile(fileName, dse);
        }

        /// <summary>
        /// Writes a host list as plain CSV text. With details, the file gets a header row and six
        /// columns: host and description with variables formatted in, the port, the formatted name,
        /// the group, and the security group name looked up in one GetAllGroupInfos result. Without
        /// details, each line is just the formatted host as a single CSV item, with no header. In
        /// both modes, connections with an empty Host are skipped.
        /// </summary>
        public static void ExportToCsvFile(string fileName, Connection[] connections, bool includeDetails)
        {
            StringBuilder sb = new StringBuilder();
            if (includeDetails)
            {
                string header = Csv.WriteCsvItems(new[] { "Host", "Port", "Description", "Session", "Group", "Security Group" });
                sb.AppendLine(header);
            }

            GroupInfoEntity[] listGroupEntity = null;

            if (includeDetails)
            {
                listGroupEntity = GroupInfoManager.GetAllGroupInfos();
            }

            foreach (Connection connection in connections)
            {
                if (!string.IsNullOrEmpty(connection.Host))
                {
                    string buffer;
                    if (includeDetails)
                    {
                        // HostPort 3389 writes "3389", while 0 or a negative value writes an empty
                        // cell.
                        string port = connection.HostPort > 0 ? connection.HostPort.ToString(CultureInfo.InvariantCulture) : string.Empty;
                        buffer = Csv.WriteCsvItems(new[] { VariableManager.FormatAddhoc(connection.Host, false, connection, 0), port, VariableManager.FormatAddhoc(connection.Description, false, connection, 0), connection.NameFormatted, connection.Group, SecurityManager.GetSecurityGroupName(connection.SecurityGroup, listGroupEntity) });
                    }
                    else
                    {
                        buffer = Csv.WriteCsvItem(VariableManager.FormatAddhoc(connection.Host, false, connection, 0), false);
                    }

                    sb.AppendLine(buffer);
                }
            }

            // Write failures are caught, logged and reported with UnableToExportHostList. The
            // export log entries are written only after the write succeeds.
            try
            {
                File.WriteAllText(fileName, sb.ToString());

                connections.ForEach(connection => LogManager.LogConnectionExported(connection, LogConnectionExportedFormat.Csv));
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex, false);
                UIService.ShowErrorMessage(MsgResources.UnableToExportHostList);
            }
        }

        /// <summary>
        /// Serializes clones of the connections to an RDM file. The clones can be stripped of
        /// credentials, extended with related connections, and taken out of their groups. The text
        /// is then encrypted when a master key is given. Nothing is written when the array or the
        /// file name is null or empty.
        /// </summary>
        public static void ExportToRDMFile(string fileName, Connection[] connections, bool includeCredentials, bool logExport, bool inludeRelated, SecureString masterKey = null, bool removeAllGroups = false)
        {
            if (ArrayUtils.IsNullOrEmpty(connections) || connections.Length == 0 || string.IsNullOrEmpty(fileName))
            {
                return;
            }

            var exported = new List<Connection>();

            foreach (Connection connection in connections)
            {
                // Connections are de-duplicated by ID, keeping the first one. Each clone is given
                // the source ID again, so the file keeps the IDs that ImportFromRDMFile later uses
                // to detect existing entries.
                if (!exported.Exists(existing => existing.ID == connection.ID))
                {
                    var clone = connection.Clone(false, true);
                    clone.ID = connection.ID;

                    if (!includeCredentials)
                    {
                        // clean all crdential from connectiong ( password history / pasword / private key..
                        RemoveCredentials(clone);
                    }

                    exported.Add(clone);
                }
            }

            if (inludeRelated)
            {
                // Related credential and VPN entries are added after the main set has been cloned.
                // They are exported, but the log below does not count them, because it iterates
                // only the array passed in.
                AddRelatedConnections(exported, includeCredentials);
            }

            // remove all group
            if (removeAllGroups)
            {
                // Walking from the end lets RemoveAt drop group entries without shifting the
                // indexes still to be visited. Every remaining entry has its Group cleared, which
                // puts them all at the root. Example: [GroupA, Srv1 in GroupA] ends as [Srv1 with
                // an empty group].
                for (var index = exported.Count - 1; index >= 0; index--)
                {
                    if (exported[index].ConnectionType == ConnectionType.Group)
                    {
                        exported.RemoveAt(index);
                    }
                    else
                    {
                        exported[index].Group = string.Empty;
                    }
                }
            }

            // Protect serializes the array and encrypts it when the master key is non-empty;
            // FileManager then writes the result as text.
            string serializedContent = Protect(exported.ToArray(), masterKey);
            FileManager.WriteAllText(fileName, serializedContent);


            if (logExport)
            {
                connections.ForEach(connection => LogManager.LogConnectionExported(connection, LogConnectionExportedFormat.Rdm));
            }
        }

        /// <summary>
        /// Renders the connection with WriteToRDP and writes the text as UTF-16 (Encoding.Unicode)
        /// to the fully resolved path.
        /// </summary>
        public static void ExportToRDPFile(Connection connection, string fileName, OpenConnectionMode openConnectionMode)
        {
            string rdpFile = WriteToRDP(connection, openConnectionMode);
            FileManager.WriteAllText(FileManager.GetFullPath(fileName), rdpFile, Encoding.Unicode);
        }

        /// <summary>
        /// Returns the main form's current group only when one is selected and the user confirms
        /// importing into it. If no group is selected or the user declines, it returns null, which
        /// ImportFromRDMFile treats as no group prefix.
        /// </summary>
        public static string GetCurrentGroupUserChoice()
        {
            if (!string.IsNullOrEmpty(UIService.FrmMain.CurrentGroup))
            {
                if (UIService.ShowConfirmationMessage(MsgResources.DoYouWantToImportTheSessionInTheCurrentGroup + Environment.NewLine + UIService.FrmMain.CurrentGroup))
                {
                    return UIService.FrmMain.CurrentGroup;
                }
            }

            return null;
        }

        public static string GetXmlNode(string name, string value)
        {
            // The name and the value are escaped separately. XmlConvert.EncodeName turns
            // characters that are invalid in a name into _xHHHH_ escapes, so Data Type becomes
            // Data_x0020_Type. StringUtils.XmlEncode handles the text content.
            return string.Format("<{0}>{1}</{0}>", XmlConvert.EncodeName(name), StringUtils.XmlEncode(value));
        }

        /// <summary>
        /// Returns null for an empty name, a missing file or a failed load. A load exception is
        /// logged and shown to the user with the file name instead of being thrown.
        /// </summary>
        public static BaseConnectionDataSource[] ImportDataSource(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return null;
            }

            fileName = FileManager.GetFullPath(fileName);
            DataSourceExporter dse = null;
            try
            {
                dse = (DataSourceExporter)SerializationManager.LoadObjectFromFile(fileName, typeof(DataSourceExporter));
            }
            catch (Exception ex)
            {
                LogService.LogSilentError(ex);
                UIService.ShowErrorMessage(string.Format(MsgResources.UnableToImportTheFileX, Path.GetFileName(fileName)));
            }

            if (dse == null)
            {
                return null;
            }

            return dse.DataSources;
        }

        /// <summary>
        /// ImporFromRDMFile with file name
        /// </summary>
        public static ImportResult ImportFromRDMFile(string currentGroup, string fileName, ImportParameter parameters = null)
        {
            // Both an invalid file, which gives null, and a cancelled master-key prompt, which
            // gives an empty array, make the overload below return null.
            var connections = ReadConnectionsFromRDMFile(fileName);
            return ImportFromRDMFile(currentGroup, connections, true, parameters);
        }

        /// <summary>
        /// Decides, connection by connection, whether each one is added, skipped, ignored or
        /// overwritten, and can then save the added ones. The steps run in a fixed order:
        /// data-source preprocessing, group prefixing, clearing unknown security groups, then
        /// per-connection checks for group rights, duplicates in the tree and duplicate IDs. The
        /// method returns null for empty input or when the user cancels. Otherwise it returns the
        /// ImportResult whose Added list is what gets saved.
        /// </summary>
        public static ImportResult ImportFromRDMFile(string currentGroup, Connection[] connections, bool callBeforeImportFromFile = true, ImportParameter parameters = null)
        {
            if (parameters == null)
            {
                parameters = new ImportParameter();
            }

            if (ArrayUtils.IsNullOrEmpty(connections))
            {
                return null;
            }

            if (callBeforeImportFromFile)
            {
                // BeforeImportFromFile can replace the array, so every later step works on the
                // version the data source returns.
                connections = ConnectionManager.DataSource.BeforeImportFromFile(connections);
            }

            if (!string.IsNullOrEmpty(currentGroup))
            {
                // Each connection is placed under the chosen group using its GroupMain, joined
                // with a forward slash. For example, currentGroup Servers and GroupMain Web give
                // Servers/Web.
                foreach (var connection in connections)
                {
                    connection.Group = FileUtils.Combine(currentGroup, connection.GroupMain, "/");
                }
            }

            // All security groups are fetched once. The loop below compares each connection's
            // SecurityGroup with their IDs, scanning the whole list once for every connection that
            // has a group set.
            GroupInfoEntity[] listGroupInfo = SecurityGroupManager.GetAllSecurityGroups();

            Connection[] listConnectionSecurityGroupNotNull = connections.Where(item => !string.IsNullOrEmpty(item.SecurityGroup)).ToArray();
            for (int i = 0; i < listConnectionSecurityGroupNotNull.Length; i++)
            {
                Connection connection = listConnectionSecurityGroupNotNull[i];

                // if the SecurityGroup not exist on current datasource, we remove the security group
                if (listGroupInfo.All(groupInfo => groupInfo.ID != connection.SecurityGroup))
                {
                    connection.SecurityGroup = null;
                }
            }

            ImportResult result = new ImportResult(connections);

            DuplicateAction answer = parameters.DuplicationAction;
            // applyAccessDenied starts true only when MissingRightsAction is All. Otherwise the
            // first denied connection prompts the user, and choosing the second button (Skip all,
            // returned as No) sets the flag, so later denials are skipped without asking.
            bool applyAccessDenied = parameters.MissingRightsAction == MissingRightsAction.All;

            foreach (Connection connection in connections)
            {
                // A connection the user may not add to its group is counted as skipped before any
                // prompt appears. Yes skips only this connection, No switches to silent skipping,
                // and Cancel aborts the whole import with null, discarding every decision made so
                // far.
                CanSaveResult accessDenied = SecurityManager.CanAddInGroup(connection.Group);

                if (!accessDenied.Result)
                {
                    result.Skip();
                    if (!applyAccessDenied)
                    {
                        DialogResult resAccessDenied = UIService.ShowYesNoCancelMessage(ApplicationService.Descriptor.ApplicationLarge,
                            UIService.GetAccessDeniedMessage(accessDenied, true),
                            UIResources.butSkip,
                            UIResources.butSkipAll,
                            UIResources.butCancel);

                        if (resAccessDenied == DialogResult.Cancel)
                        {
                            return null;
                        }

                        if (resAccessDenied == DialogResult.No)
                        {
                            applyAccessDenied = true;
                        }
                    }
                }
                else
                {
                    // An unnamed connection takes its TemplateName here, before the duplicate
                    // check, so that check sees the final name.
                    if (string.IsNullOrEmpty(connection.Name))
                    {
                        if (!string.IsNullOrEmpty(connection.TemplateName))
                        {
                            connection.Name = connection.TemplateName;
                        }
                    }

                    // An entry that GroupConnectionTypeManager reports as a duplicate is ignored,
                    // whatever the duplicate action is.
                    if (GroupConnectionTypeManager.IsDuplicate(connection, false, true))
                    {
                        result.Ignore();
                        continue;
                    }

                    // ID collisions are checked against the private vault when it is current, and
                    // against the main connection tree otherwise. A connection with a new ID is
                    // added right away.
                    var alreadyExist = PrivateConnectionManager.IsCurrent ? PrivateConnectionManager.Exists(connection.ID) : ConnectionManager.Exists(connection.ID);

                    if (!alreadyExist)
                    {
                        result.Add(connection);
                        continue;
                    }

                    // duplication action = Ignore
                    if (answer == DuplicateAction.Ignore)
                    {
                        result.Ignore();
                        continue;
                    }

                    // duplication action = Overwrite
                    if (answer == DuplicateAction.Overwrite)
                    {
                        result.Overwrite();
                        result.Add(connection);
                        continue;
                    }

                    // duplication action = Duplic
                    if (answer == DuplicateAction.Duplicate)
                    {
                        // Duplicate gives the entry a fresh ID so it no longer collides, and
                        // narrows Group to Groups[0].
                        connection.ID = Guid.NewGuid();
                        connection.Group = connection.Groups[0]; // only the exact group name
                        result.Add(connection);
                        continue;
                    }


                    // Reached only when the current answer is none of Ignore, Overwrite or
                    // Duplicate. The user's choice replaces answer. Choosing Ignore, Overwrite or
                    // Duplicate therefore applies to every later collision without asking again,
                    // while Skip, Replace or Rename handle this connection only, and the next
                    // collision asks again. The dialog also receives whether more than one
                    // connection is being imported.
                    string message = string.Format(MsgResources.TheSessionXAlreadyExistsPleaseSelectAnAction, connection.Name);
                    answer = UIService.ShowDuplicateActionMessage(message, connections.Length > 1);
                    switch (answer)
                    {
                        case DuplicateAction.Cancel:
                            return null;
                        case DuplicateAction.Skip:
                        case DuplicateAction.Ignore:
                            result.Ignore();
                            break;
                        case DuplicateAction.Replace:
                        case DuplicateAction.Overwrite:
                            result.Overwrite();
                            result.Add(connection);
                            break;
                        case DuplicateAction.Rename:
                        case DuplicateAction.Duplicate:
                            connection.ID = Guid.NewGuid();
                            connection.Group = connection.Groups[0]; // only the exact group name
                            result.Add(connection);
                            break;
                    }
                }
            }

            // Without AutomaticallySaveToDataSource the caller gets the decisions and nothing is
            // written.
            if (!parameters.AutomaticallySaveToDataSource)
            {
                return result;
            }

            int count = 0;

            int total = result.Added.Length;

            // Saving runs under a wait dialog with one progress step per added connection. It
            // happens inside a data-source batch, and EndBatch sits in finally so the batch is
            // closed even if AddConnection throws.
            UIService.ShowWaitProgress(MsgResources.Importing, total, progress =>
                {
                    ConnectionManager.DataSource.BeginBatch();
                    try
                    {
                        foreach (Connection connection in result.Added)
                        {
                            count++;

                            // Clear-text fields carried by the import are moved into their stored
                            // forms and then blanked before the connection is added. The password
                            // goes through SetHostPassword, the secure note becomes RTF, and the
                            // connection string is copied across.
                            if (!string.IsNullOrEmpty(connection.ClearTextPassword))
                            {
                                bool saveResult = ConnectionTypeManager.SetHostPassword(connection, connection.ClearTextPassword);
                                connection.ClearTextPassword = string.Empty;
                            }

                            // The secure note is converted only for entries that have the
                            // SecureNote type; other entries keep ClearTextSecureNote as imported.
                            // The RTF is produced by Foundation's NSAttributedString over the full
                            // text range, using UTF-8.
                            if (!string.IsNullOrEmpty(connection.DataEntry.ClearTextSecureNote))
                            {
                                if (connection.DataEntry.HasType(DataEntryConnectionType.SecureNote))
                                {
                                    NSAttributedString rtf = new NSAttributedString(connection.DataEntry.ClearTextSecureNote);
                                    connection.DataEntry.SecureNoteRtf = rtf.GetRtf(new NSRange(0, rtf.Length), new NSAttributedStringDocumentAttributes { StringEncoding = NSStringEncoding.UTF8 }).ToString();
                                    connection.DataEntry.ClearTextSecureNote = string.Empty;
                                }
                            }

                            // This block also runs when the clear text is empty but the credential
                            // type is ConnectionString; ConnectionString is then set to that value
                            // even though it is empty.
                            if (!string.IsNullOrEmpty(connection.Credentials.ClearTextConnectionString) || connection.Credentials.CredentialType == CredentialResolverConnectionType.ConnectionString)
                            {
                                connection.Credentials.ConnectionString = connection.Credentials.ClearTextConnectionString;
                                connection.Credentials.ClearTextConnectionString = string.Empty;
                            }

                            // Each added connection is stamped with the current data source's
                            // repository ID before AddConnection, which also receives its
                            // SharedTemplate flag.
                            connection.RepositoryID = ConnectionManager.DataSource.RepositoryID;
                            ConnectionManager.AddConnection(ConnectionManager.DataSource, connection, connection.SharedTemplate);

                            progress.SetProgress(count);
                        }
                    }
                    finally
                    {
                        ConnectionManager.DataSource.EndBatch();
                    }
                });

            return result;
        }

        /// <summary>
        /// Deserializes an array of connections from text and imports it the same way as a file,
        /// including the BeforeImportFromFile step. No master-key decryption is tried, so the text
        /// must already be in plain serialized form.
        /// </summary>
        public static ImportResult ImportFromRDMString(string currentGroup, string value, ImportParameter parameters = null)
        {
            Connection[] connections = (Connection[])SerializationManager.LoadObjectFromString(value, typeof(Connection[]));
            return ImportFromRDMFile(currentGroup, connections, true, parameters);
        }

        /// <summary>
        /// Parses an .rdp file line by line into the given connection. Each line runs through one
        /// else-if chain, so a line sets at most one setting. Later lines override earlier ones for
        /// the same setting, and unrecognized lines are ignored. Any exception, such as an
        /// unreadable file, shows InvalidRemoteDesktopSession and returns false; settings applied
        /// before the failure stay on the connection.
        /// </summary>
        public static bool ImportFromRDPFile(Connection connection, string fileName)
        {
            try
            {
                using (FileStream fs = new FileInfo(FileManager.GetFullPath(fileName)).OpenRead())
                {
                    // An unnamed connection takes the file name, extension included.
                    // ReadImportFiles sets a name without the extension before calling, so this
                    // default applies to other callers.
                    if (string.IsNullOrEmpty(connection.Name))
                    {
                        connection.Name = Path.GetFileName(fileName);
                    }

                    using (StreamReader sr = new StreamReader(fs))
                    {
                        // isCustomScreenResolution stays true until a screen mode id:i:2 line
                        // appears. After that, width and height lines are no longer parsed, and
                        // the mapping to a fixed size after the loop is skipped, so FullScreen is
                        // kept.
                        bool isCustomScreenResolution = true;

                        int desktopWidth = 0, desktopHeight = 0;

                        string temp = sr.ReadLine();
                        while (temp != null)
                        {
                            // Most keys below are matched on the raw line with case-sensitive
                            // Equals or StartsWith, so a line with different letter case or extra
                            // spaces is not recognized. The keys near the end of the chain
                            // lowercase the line before comparing.
                            if (temp.Equals("screen mode id:i:2"))
                            {
                                connection.ScreenSize = ScreenSize.FullScreen;
                                isCustomScreenResolution = false;
                            }

                            // if custom screen resolution, import custom screen width and height
                            else if (temp.StartsWith("desktopwidth:i:") & isCustomScreenResolution)
                            {
                                // Each Substring offset equals the length of its prefix;
                                // desktopwidth:i: is 15 characters. A value that is not a number
                                // leaves the variable at 0, because TryParse writes 0 when it
                                // fails.
                                int.TryParse(temp.Substring(15), out desktopWidth);
                            }
                            else if (temp.StartsWith("desktopheight:i:") & isCustomScreenResolution)
                            {
                                int.TryParse(temp.Substring(16), out desktopHeight);
                            }

                            // import Custom port
                            else if (temp.StartsWith("server port:i:"))
                            {
                                // server port is applied only when it parses; a bad value keeps
                                // the existing HostPort.
                                if (int.TryParse(temp.Substring(14), out var portNumber))
                                {
                                    connection.HostPort = portNumber;
                                }
                            }

                            // import ip address or Url
                            else if (temp.StartsWith("full address:s:"))
                            {
                                connection.Url = temp.Substring(15).TrimNetworkInterface();
                            }

                            // Display local drives on remote session (RDP 6.1 or lower)
                            else if (temp.Equals("redirectdrives:i:1"))
                            {
                                // Both redirectdrives:i:1 and drivestoredirect:s:* set
                                // UsesHardDrives, and redirectdrives:i:0 clears it, so whichever
                                // of these lines comes last in the file wins.
                                connection.UsesHardDrives = true;
                            }

                            // All local drives redirected
                            else if (temp.Equals("drivestoredirect:s:*"))
                            {
                                connection.UsesHardDrives = true;
                            }

                            // other local devices
                            else if (temp.Equals("redirectposdevices:i:1"))
                            {
                                connection.UsesDevices = true;
                            }

                            // Hard drives NOT accessible
                            else if (temp.Equals("redirectdrives:i:0"))
                            {
                                connection.UsesHardDrives = false;
                            }

                            // Printers accessible
                            else if (temp.Equals("redirectprinters:i:1"))
                            {
                                connection.UsesPrinters = true;
                            }

                            // Printers NOT accessible
                            else if (temp.Equals("redirectprinters:i:0"))
                            {
                                connection.UsesPrinters = false;
                            }

                            // Import login
                            else if (temp.StartsWith("username:s:"))
                            {
                                connection.RDP.UserName = temp.Substring(11);
                            }

                            // import domain
                            else if (temp.StartsWith("domain:s:"))
                            {
                                connection.RDP.Domain = temp.Substring(9);
                            }

                            // Administrative session - connection to a console session
                            else if (temp.Equals("administrative session:i:1"))
                            {
                                connection.Console = true;
                            }

                            // Administrative session - none
                            else if (temp.Equals("administrative session:i:0"))
                            {
                                connection.Console = false;
                            }

                            // Connect To Console
                            else if (temp.Equals("connect to console:i:1"))
                            {
                                connection.Console = true;
                            }

                            // Connect To Console - none
                            else if (temp.Equals("connect to console:i:0"))
                            {
                                connection.Console = false;
                            }

                            // bitmap compression - disabled
                            else if (temp.Equals("compression:i:0"))
                            {
                                connection.RDP.Compression = false;
                            }

                            // bitmap compression - waabled
                            else if (temp.Equals("compression:i:1"))
                            {
                                connection.RDP.Compression = true;
                            }

                            // disable Wallpaper - disabled
                            else if (temp.Equals("disable wallpaper:i:1"))
                            {
                                connection.DisableWallpaper = true;
                            }

                            // disable Wallpaper - waabled
                            else if (temp.Equals("disable wallpaper:i:0"))
                            {
                                connection.DisableWallpaper = false;
                            }

                            // disable FullWindowDrag - disabled
                            else if (temp.Equals("disable full window drag:i:1"))
                            {
                                connection.DisableFullWindowDrag = true;
                            }

                            // disable FullWindowDrag - enabled
                            else if (temp.Equals("disable full window drag:i:0"))
                            {
                                connection.DisableFullWindowDrag = false;
                            }

                            // disable menu and window animations - disabled
                            else if (temp.Equals("disable menu anims:i:1"))
                            {
                                connection.DisableMenuAnims = true;
                            }

                            // disable menu and window animations - enabled
                            else if (temp.Equals("disable menu anims:i:0"))
                            {
                                connection.DisableMenuAnims = false;
                            }

                            // disable Themes - disabled
                            else if (temp.Equals("disable themes:i:1"))
                            {
                                connection.DisableThemes = true;
                            }

                            // disable Themes - enabled
                            else if (temp.Equals("disable themes:i:0"))
                            {
                                connection.DisableThemes = false;
                            }

                            // bitmap caching enabled
                            else if (temp.Equals("bitmapcachepersistenable:i:1"))
                            {
                                // bitmapcachepersistenable is inverted: a value of 1 means caching
                                // is on, so DisableBitmapCache becomes false.
                                connection.DisableBitmapCache = false;
                            }

                            // bitmap caching disable
                            else if (temp.Equals("bitmapcachepersistenable:i:0"))
                            {
                                connection.DisableBitmapCache = true;
                            }

                            // Prompt for credentials - enabled
                            else if (temp.Equals("prompt for credentials:i:1"))
                            {
                                connection.PromptCredentials = true;
                            }

                            // Prompt for credentials - disabled
                            else if (temp.Equals("prompt for credentials:i:0"))
                            {
                                connection.PromptCredentials = false;
                            }

                            // Network connection speed [nothing]
                            else if (temp.Equals("networkautodetect:i:1"))
                            {
                                connection.RDP.NetworkAutoDetect = true;
                            }

                            // Network connection speed [nothing]
                            else if (temp.Equals("networkautodetect:i:0"))
                            {
                                connection.RDP.NetworkAutoDetect = false;
                            }

                            // Require Network Level Authentication
                            else if (temp.Equals("enablecredsspsupport:i:1"))
                            {
                                // enablecredsspsupport sets two things at once: the three-state
                                // EnableCredSSPSupport and the NetworkLevelAuthentication flag.
                                connection.RDP.EnableCredSSPSupport = DefaultBoolean.True;
                                connection.RDP.NetworkLevelAuthentication = true;
                            }

                            // Require disable Network Level Authentication
                            else if (temp.Equals("enablecredsspsupport:i:0"))
                            {
                                connection.RDP.EnableCredSSPSupport = DefaultBoolean.False;
                                connection.RDP.NetworkLevelAuthentication = false;
                            }

                            // desktop composition - enabled
                            else if (temp.StartsWith("allow desktop composition:i:1"))
                            {
                                connection.DesktopComposition = true;
                            }

                            // desktop composition - disabled
                            else if (temp.StartsWith("allow desktop composition:i:0"))
                            {
                                connection.DesktopComposition = false;
                            }

                            // disable cursor setting - disabled
                            else if (temp.StartsWith("disable cursor setting:i:1"))
                            {
                                connection.DisableCursorSetting = true;
                            }

                            // disable cursor setting - disabled
                            else if (temp.StartsWith("disable cursor setting:i:0"))
                            {
                                connection.DisableCursorSetting = false;
                            }

                            // import font smoothing - disabled
                            else if (temp.StartsWith("allow font smoothing:i:0"))
                            {
                                connection.FontSmoothing = false;
                            }

                            // import font smoothing - enabled
                            else if (temp.StartsWith("allow font smoothing:i:1"))
                            {
                                connection.FontSmoothing = true;
                            }

                            // Import Auto reconnect - disabled
                            else if (temp.StartsWith("autoreconnection enabled:i:0"))
                            {
                                connection.AutoReconnection = false;
                            }

                            // Import Auto reconnect - enabled
                            else if (temp.StartsWith("autoreconnection enabled:i:1"))
                            {
                                connection.AutoReconnection = true;
                            }

                            // Clipboard redirection - disabled
                            else if (temp.StartsWith("redirectclipboard:i:0"))
                            {
                                connection.UsesClipboard = false;
                            }

                            // Clipboard redirection - enabled
                            else if (temp.StartsWith("redirectclipboard:i:1"))
                            {
                                connection.UsesClipboard = true;
                            }

                            // Smart Devices redirection - disable
                            else if (temp.StartsWith("redirectsmartcards:i:0"))
                            {
                                connection.UsesSmartDevices = false;
                            }

                            // Smart Devices redirection - enable
                            else if (temp.StartsWith("redirectsmartcards:i:1"))
                            {
                                connection.UsesSmartDevices = true;
                            }

                            // COM Ports redirection - disable
                            else if (temp.StartsWith("redirectcomports:i:0"))
                            {
                                connection.UsesSerialPorts = false;
                            }

                            // COM Ports redirection - enable
                            else if (temp.StartsWith("redirectcomports:i:1"))
                            {
                                connection.UsesSerialPorts = true;
                            }

                            // Import ScreenColor Low - 2
                            else if (temp.StartsWith("session bpp:i:8"))
                            {
                                // session bpp values map to ScreenColor levels: 8 is Low, 15
                                // Medium, 16 High, 24 Higher and 32 Highest. Any other depth
                                // leaves ScreenColor unchanged.
                                connection.ScreenColor = ScreenColor.Low;
                            }

                            // Import ScreenColor Medium - 4
                            else if (temp.StartsWith("session bpp:i:15"))
                            {
                                connection.ScreenColor = ScreenColor.Medium;
                            }

                            // Import ScreenColor High - 8
                            else if (temp.StartsWith("session bpp:i:16"))
                            {
                                connection.ScreenColor = ScreenColor.High;
                            }

                            // Import ScreenColor Higher - 16
                            else if (temp.StartsWith("session bpp:i:24"))
                            {
                                connection.ScreenColor = ScreenColor.Higher;
                            }

                            // Import ScreenColor Highest - 24
                            else if (temp.StartsWith("session bpp:i:32"))
                            {
                                connection.ScreenColor = ScreenColor.Highest;
                            }

                            // import Sound Hook - No Sound
                            else if (temp.StartsWith("audiomode:i:2"))
                            {
                                // audiomode 0 plays locally, 1 plays remotely and 2 means no
                                // sound; other values are not recognized.
                                connection.SoundHook = SoundHook.NoSound;
                            }

                            // import Sound Hook - Play Remote
                            else if (temp.StartsWith("audiomode:i:1"))
                            {
                                connection.SoundHook = SoundHook.PlayRemote;
                            }

                            // import Sound Hook - Play Local
                            else if (temp.StartsWith("audiomode:i:0"))
                            {
                                connection.SoundHook = SoundHook.PlayLocal;
                            }

                            // import Keyboard Hook - Full Screen
                            else if (temp.StartsWith("keyboardhook:i:2"))
                            {
                                // keyboardhook 0 maps to RemoteHost, 1 to LocalHost and 2 to
                                // FullScreen.
                                connection.KeyboardHook = KeyboardHook.FullScreen;
                            }

                            // import Keyboard Hook - App Server
                            else if (temp.StartsWith("keyboardhook:i:0"))
                            {
                                connection.KeyboardHook = KeyboardHook.RemoteHost;
                            }

                            // import Keyboard Hook - App Only
                            else if (temp.StartsWith("keyboardhook:i:1"))
                            {
                                connection.KeyboardHook = KeyboardHook.LocalHost;
                            }

                            // import AuthentificationLevel - No AuthentificationLevel
                            else if (temp.StartsWith("authentication level:i:0"))
                            {
                                connection.AuthentificationLevel = AuthentificationLevel.NoAuthentification;
                            }

                            // import AuthentificationLevel - Warn Me
                            else if (temp.StartsWith("authentication level:i:1"))
                            {
                                connection.AuthentificationLevel = AuthentificationLevel.WarnMe;
                            }

                            // import AuthentificationLevel - connection Not Possible
                            else if (temp.StartsWith("authentication level:i:2"))
                            {
                                connection.AuthentificationLevel = AuthentificationLevel.ConnectionNotPossible;
                            }

                            // import PinBar - disable
                            else if (temp.StartsWith("displayconnectionbar:i:0"))
                            {
                                connection.RDP.BarPinned = false;
                            }

                            // import PinBar - enable
                            else if (temp.StartsWith("displayconnectionbar:i:1"))
                            {
                                connection.RDP.BarPinned = true;
                            }

                            // import ScreenSizingMode - Stretch
                            else if (temp.StartsWith("smart sizing:i:1"))
                            {
                                // Only smart sizing:i:1 is mapped; a value of 0 leaves
                                // ScreenSizingMode unchanged.
                                connection.RDP.ScreenSizingMode = RDPScreenSizingMode.Stretch;
                            }

                            // import GatewayCredentialsSource - UserPass
                            else if (temp.StartsWith("gatewaycredentialssource:i:0"))
                            {
                                // gatewaycredentialssource values 0, 1, 4 and 5 are mapped. Any
                                // other value is not recognized and leaves the setting unchanged.
                                connection.RDP.GatewayCredentialsSource = RDPGatewayCredentialsSource.UserPass;
                            }

                            // import GatewayCredentialsSource - SmartCard
                            else if (temp.StartsWith("gatewaycredentialssource:i:1"))
                            {
                                connection.RDP.GatewayCredentialsSource = RDPGatewayCredentialsSource.SmartCard;
                            }

                            // import GatewayCredentialsSource - NTLMSSP
                            else if (temp.StartsWith("gatewaycredentialssource:i:4"))
                            {
                                connection.RDP.GatewayCredentialsSource = RDPGatewayCredentialsSource.NTLMSSP;
                            }

                            // import GatewayCredentialsSource - Cookie
                            else if (temp.StartsWith("gatewaycredentialssource:i:5"))
                            {
                                connection.RDP.GatewayCredentialsSource = RDPGatewayCredentialsSource.Cookie;
                            }

                            // import GatewayAccessToken
                            else if (temp.StartsWith("gatewayaccesstoken:s:"))
                            {
                                // gatewayaccesstoken:s: is 21 characters long, so the token is
                                // everything after it. WriteToRDP writes this key only when the
                                // credentials source is 5.
                                connection.RDP.GatewayAccessToken = temp.Substring(21);
                            }

                            // import GatewayHostname
                            else if (temp.StartsWith("gatewayhostname:s:"))
                            {
                                connection.RDP.GatewayHostname = temp.Substring(18);
                            }

                            // import GatewayProfileUsageMethod - Default
                            else if (temp.StartsWith("gatewayprofileusagemethod:i:0"))
                            {
                                connection.RDP.GatewayProfileUsageMethod = RDPGatewayProfileUsageMethod.Default;
                            }

                            // import GatewayProfileUsageMethod - Explicit
                            else if (temp.StartsWith("gatewayprofileusagemethod:i:1"))
                            {
                                connection.RDP.GatewayProfileUsageMethod = RDPGatewayProfileUsageMethod.Explicit;
                            }

                            // import GatewayUsageMethod - Do Not Use
                            else if (temp.StartsWith("gatewayusagemethod:i:0"))
                            {
                                connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.DoNotUse;
                            }

                            // import GatewayUsageMethod - Always
                            else if (temp.StartsWith("gatewayusagemethod:i:1"))
                            {
                                connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.Always;
                            }

                            // import GatewayUsageMethod - TryFirst
                            else if (temp.StartsWith("gatewayusagemethod:i:2"))
                            {
                                connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.TryFirst;
                            }

                            // import GatewayUsageMethod - ServerDefined
                            else if (temp.StartsWith("gatewayusagemethod:i:3"))
                            {
                                connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.ServerDefined;
                            }

                            // import GatewayUsageMethod - Impersonation
                            else if (temp.StartsWith("gatewayusagemethod:i:4"))
                            {
                                connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.Impersonation;
                            }

                            // label = "Ask for password (NLA)" import PromptCredentialOnce - Disabled
                            else if (temp.StartsWith("prompt credential once:i:0"))
                            {
                                connection.RDP.PromptCredentialOnce = false;
                            }

                            // label = "Ask for password (NLA)" import PromptCredentialOnce - Enabled
                            else if (temp.StartsWith("prompt credential once:i:1"))
                            {
                                connection.RDP.PromptCredentialOnce = true;
                            }

                            // import MultiMonitors - Disabled
                            else if (temp.StartsWith("use multimon:i:0"))
                            {
                                connection.RDP.MultiMonitors = false;
                            }

                            // import MultiMonitors - Enabled
                            else if (temp.StartsWith("use multimon:i:1"))
                            {
                                connection.RDP.MultiMonitors = true;
                            }

                            // import RedirectDirectX- Disabled
                            else if (temp.StartsWith("redirectdirectx:i:0"))
                            {
                                connection.RDP.RedirectDirectX = false;
                            }

                            // import RedirectDirectX - Enabled
                            else if (temp.StartsWith("redirectdirectx:i:1"))
                            {
                                connection.RDP.RedirectDirectX = true;
                            }

                            // import AudioCaptureRedirectionMode - Disabled
                            else if (temp.StartsWith("audiocapturemode:i:0"))
                            {
                                connection.RDP.AudioCaptureRedirectionMode = false;
                            }

                            // import AudioCaptureRedirectionMode - Enabled
                            else if (temp.StartsWith("audiocapturemode:i:1"))
                            {
                                connection.RDP.AudioCaptureRedirectionMode = true;
                            }

                            // import VideoPlaybackMode - High quality
                            else if (temp.StartsWith("videoplaybackmode:i:0"))
                            {
                                // Only videoplaybackmode 0 and 1 are mapped.
                                connection.RDP.VideoPlaybackMode = RDPVideoPlaybackMode.HighQuality;
                            }

                            // import VideoPlaybackMode - Medium quality
                            else if (temp.StartsWith("videoplaybackmode:i:1"))
                            {
                                connection.RDP.VideoPlaybackMode = RDPVideoPlaybackMode.MediumQuality;
                            }

                            // import NetworkConnectionType- 0
                            else if (temp.StartsWith("networkconnectiontype:i:0"))
                            {
                                // networkconnectiontype values 0 to 6 map, in order, to Default,
                                // Modem, Broadband, Satellite, ConnectionProblems, LAN and WAN.
                                connection.RDP.ConnectionType = RDPNetworkConnectionType.Default;
                            }

                            // import NetworkConnectionType- 1
                            else if (temp.StartsWith("networkconnectiontype:i:1"))
                            {
                                connection.RDP.ConnectionType = RDPNetworkConnectionType.Modem;
                            }

                            // import NetworkConnectionType- 2
                            else if (temp.StartsWith("networkconnectiontype:i:2"))
                            {
                                connection.RDP.ConnectionType = RDPNetworkConnectionType.Broadband;
                            }

                            // import NetworkConnectionType- 3
                            else if (temp.StartsWith("networkconnectiontype:i:3"))
                            {
                                connection.RDP.ConnectionType = RDPNetworkConnectionType.Satellite;
                            }

                            // import NetworkConnectionType- 4
                            else if (temp.StartsWith("networkconnectiontype:i:4"))
                            {
                                connection.RDP.ConnectionType = RDPNetworkConnectionType.ConnectionProblems;
                            }

                            // import NetworkConnectionType- 5
                            else if (temp.StartsWith("networkconnectiontype:i:5"))
                            {
                                connection.RDP.ConnectionType = RDPNetworkConnectionType.LAN;
                            }

                            // import NetworkConnectionType- 6
                            else if (temp.StartsWith("networkconnectiontype:i:6"))
                            {
                                connection.RDP.ConnectionType = RDPNetworkConnectionType.WAN;
                            }

                            else if (temp.ToLower().StartsWith("application id:s:Microsoft.SalClient.PublisherID#RemoteDesktop_123456789123_4ae9rrrrrsssss9!APP_0".ToLower()))
                            {
                                // Parse: application id:s:Microsoft.SalClient.PublisherID#RemoteDesktop_123456789123_4ae9rrrrrsssss9!App_0
                                // As
                                // Microsoft.SalClient.PublisherID#
                                // RemoteDesktop_123456789123_4ae9rrrrrsssss9!App_0
                                try
                                {
                                    // The line is matched case-insensitively against the whole
                                    // application id prefix. The text from offset 35 up to the
                                    // first '#' becomes AzureRoleName, and the digits after the
                                    // last underscore become AzureInstanceID when they parse. Any
                                    // exception from these substring steps is swallowed, leaving
                                    // whatever was already set, and RDPType becomes Azure only
                                    // when no exception occurs.
                                    var v = temp.Substring(35);
                                    int pos = v.IndexOf('#');
                                    var hashCode = v.Substring(0, pos);

                                    connection.RDP.AzureRoleName = hashCode;
                                    pos = v.LastIndexOf('_');
                                    if (int.TryParse(v.Substring(pos + 1, v.Length - pos - 1), out var instanceID))
                                    {
                                        connection.RDP.AzureInstanceID = instanceID;
                                    }

                                    connection.RDP.RDPType = RDPType.Azure;
                                }
                                catch
                                {
                                    // ignored
                                }
                            }
                            else if (temp.ToLower().StartsWith("remoteapplicationprogram:s:"))
                            {
                                // RemoteApp is switched on only when a non-empty program is read;
                                // an empty value leaves RemoteApp as it was. GetProgramValue
                                // strips the leading || that WriteToRDP adds.
                                connection.RDP.RemoteApplicationProgram = GetProgramValue(temp, "remoteapplicationprogram");
                                if (!string.IsNullOrEmpty(connection.RDP.RemoteApplicationProgram))
                                {
                                    connection.RDP.RemoteApp = true;
                                }
                            }
                            else if (temp.ToLower().StartsWith("shell working directory:s:"))
                            {
                                connection.ShellWorkingDirectory = GetStringValue(temp, "shell working directory");
                            }
                            else if (temp.ToLower().StartsWith("remoteapplicationcmdline:s:"))
                            {
                                connection.RDP.RemoteApplicationCmdLine = GetStringValue(temp, "remoteapplicationcmdline");
                            }
                            else if (temp.ToLower().StartsWith("loadbalanceinfo:s:"))
                            {
                                connection.RDP.LoadBalanceInfo = GetStringValue(temp, "loadbalanceinfo");
                            }
                            else if (temp.ToLower().StartsWith("workspace id:s:"))
                            {
                                connection.RDP.WorkspaceId = GetStringValue(temp, "workspace id");
                            }
                            else if (temp.ToLower().StartsWith("alternate full address:s:"))
                            {
                                connection.RDP.AlternateFullAddress = GetStringValue(temp, "alternate full address");
                            }
                            else if (temp.ToLower().StartsWith("use redirection server name:i:"))
                            {
                                // These flag keys go through GetBooleanValue, which treats only a
                                // trimmed value of 1 as true.
                                connection.RDP.UseRedirectionServerName = GetBooleanValue(temp, "use redirection server name");
                            }
                            else if (temp.ToLower().StartsWith("bandwidthautodetect:i:"))
                            {
                                connection.RDP.BandWidthAutoDetect = GetBooleanValue(temp, "bandwidthautodetect");
                            }

                            temp = sr.ReadLine();
                        }

                        // Only ten exact width-and-height pairs map to named sizes. Any other
                        // pair, or a file with neither value, gives ScreenSize.Default. For
                        // example, 1920 by 1080 gives Custom1920x1080, while 1366 by 768 gives
                        // Default.
                        if (isCustomScreenResolution)
                        {
                            if (desktopWidth == 640 && desktopHeight == 480)
                            {
                                connection.ScreenSize = ScreenSize.Custom640x480;
                            }
                            else if (desktopWidth == 800 && desktopHeight == 600)
                            {
                                connection.ScreenSize = ScreenSize.Custom800x600;
                            }
                            else if (desktopWidth == 1024 && desktopHeight == 768)
                            {
                                connection.ScreenSize = ScreenSize.Custom1024x768;
                            }
                            else if (desktopWidth == 1152 && desktopHeight == 864)
                            {
                                connection.ScreenSize = ScreenSize.Custom1152x864;
                            }
                            else if (desktopWidth == 1280 && desktopHeight == 1024)
                            {
                                connection.ScreenSize = ScreenSize.Custom1280x1024;
                            }
                            else if (desktopWidth == 1440 && desktopHeight == 900)
                            {
                                connection.ScreenSize = ScreenSize.Custom1440x900;
                            }
                            else if (desktopWidth == 1600 && desktopHeight == 1200)
                            {
                                connection.ScreenSize = ScreenSize.Custom1600x1200;
                            }
                            else if (desktopWidth == 1680 && desktopHeight == 1050)
                            {
                                connection.ScreenSize = ScreenSize.Custom1680x1050;
                            }
                            else if (desktopWidth == 1920 && desktopHeight == 1200)
                            {
                                connection.ScreenSize = ScreenSize.Custom1920x1200;
                            }
                            else if (desktopWidth == 1920 && desktopHeight == 1080)
                            {
                                connection.ScreenSize = ScreenSize.Custom1920x1080;
                            }
                            else
                            {
                                connection.ScreenSize = ScreenSize.Default;
                            }
                        }
                    }
                }

                return true;
            }
            catch
            {
                // File access errors and parsing errors alike turn into a message box and a false
                // result, which ReadImportFiles uses to abort the whole import.
                UIService.ShowErrorMessage(MsgResources.InvalidRemoteDesktopSession);

                return false;
            }
        }

        /// <summary>
        /// Handles a set of chosen files. SplitFileNames decides whether RDP files are parsed or
        /// linked; VNC files are always linked, and RDM or PVM files are read. The results are
        /// stamped with the current repository ID and passed to SelectImportSessionList; this
        /// method does not save them. It returns false when the tree is not ready, the subscription
        /// has expired, the user cancels, an RDP parse fails, or no connection results.
        /// </summary>
        public static bool ImportOrLinkFiles(IEnumerable<string> fileNames, string currentGroup, bool? forcelinkRDP = null)
        {
            if (!ConnectionManager.IsReady || fileNames == null)
            {
                return false;
            }

            if (ConnectionManager.DataSource.IsExpired)
            {
                UIService.ShowExpiredSubscriptionMessage();
                return false;
            }

            if (!SplitFileNames(fileNames, out var rdmAndPvmFileNames, out var rdpFileNames, forcelinkRDP))
            {
                return false;
            }

            Connection[] importedConnections = ReadImportFiles(rdmAndPvmFileNames, currentGroup);
            Connection[] linkedConnections = CreateLinkedConnections(rdpFileNames, currentGroup);
            // ReadImportFiles returns null when a single RDP file fails to parse, which stops the
            // whole operation even if other files succeeded.
            if (importedConnections == null || linkedConnections == null)
            {
                return false;
            }

            if (importedConnections.Length == 0 && linkedConnections.Length == 0)
            {
                return false;
            }

            List<Connection> allConnection = new List<Connection>();

            foreach (var connection in importedConnections)
            {
                connection.RepositoryID = ConnectionManager.DataSource.RepositoryID;
                allConnection.Add(connection);
            }

            foreach (var connection in linkedConnections)
            {
                connection.RepositoryID = ConnectionManager.DataSource.RepositoryID;
                allConnection.Add(connection);
            }

            UIService.SelectImportSessionList(allConnection.ToArray());

            return true;
        }

        /// <summary>
        /// The file counts as valid only when FileUtils.FileIsValid accepts the path and
        /// SerializationManager does not report empty XML content.
        /// </summary>
        public static bool IsValidXmlFile(string filename)
        {
            if (!FileUtils.FileIsValid(filename))
            {
                return false;
            }

            if (SerializationManager.IsEmptyXmlFile(filename))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Serializes the connections and, only when masterKey is non-empty, encrypts the text into
        /// a Base64 string. A key string that decodes from Base64 is used as a binary key.
        /// Otherwise the string is passed as a password, with the value 10000 passed alongside it.
        /// Crypto failures are logged and rethrown, so ExportToRDMFile writes nothing when
        /// encryption fails.
        /// </summary>
        public static string Protect(Connection[] connections, SecureString masterKey)
        {
            string serializedContent = SerializationManager.SaveObjectToString(connections);

            if (!StringUtils.IsNullOrEmpty(masterKey))
            {
                string keyString = StringUtils.FromSecureString(masterKey);
                var key = Cryptography.Utils.DecodeFromBase64(keyString);

                try
                {
                    if (key != null)
                    {
                        serializedContent = Managed.EncryptWithKeyAsBase64String(serializedContent, key, CipherVersion.Latest);
                    }
                    else
                    {
                        serializedContent = Managed.EncryptWithPasswordAsBase64String(serializedContent, keyString, 10000u, CipherVersion.Latest);
                    }
                }
                catch (DaldevelCryptoException ex)
                {
                    LogManager.LogDebug(ex, false);
                    throw;
                }
            }

            return serializedContent;
        }

        /// <summary>
        /// Returns null for empty text. Otherwise it deserializes one Connection, the counterpart
        /// of WriteConnectionToString.
        /// </summary>
        public static Connection ReadConnectionFromString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }

            return (Connection)SerializationManager.LoadObjectFromString(str, typeof(Connection));
        }

        /// <summary>
        /// Reads an RDM file, decrypts it if needed, and deserializes it. Different failures give
        /// different results. An empty name, a cancelled or failed master-key entry, or a
        /// deserialization error give an empty array. An empty or invalid file shows
        /// TheFileXisEmptyOrInvalid and gives null.
        /// </summary>
        public static Connection[] ReadConnectionsFromRDMFile(string fileName, string masterkey = null)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return new Connection[] { };
            }

            fileName = FileManager.GetFullPath(fileName);

            if (!FileUtils.FileIsValid(fileName))
            {
                string name = Path.GetFileName(fileName);
                string errorMessage = string.Format(MsgResources.TheFileXisEmptyOrInvalid, name);
                UIService.ShowErrorMessage(errorMessage);
                return null;
            }

            string content = FileUtils.ReadAllText(fileName);
            // Unprotect passes plain XML through unchanged, so unencrypted files need no key. With
            // masterkey null, the user may be prompted for one.
            content = Unprotect(content, masterkey);

            if (content == null)
            {
                return new Connection[] { };
            }

            try
            {
                return (Connection[])SerializationManager.LoadObjectFromString(content, typeof(Connection[]));
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex, false);
                UIService.ShowErrorMessage(MsgResources.UnableToImportTheDataPleaseMakeSureTheFileIsAValidRDMFile);
                return new Connection[] { };
            }
        }

        /// <summary>
        /// Unlike ReadConnectionsFromRDMFile, an empty string returns null here, and
        /// deserialization errors are not caught.
        /// </summary>
        public static Connection[] ReadConnectionsFromString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }

            return (Connection[])SerializationManager.LoadObjectFromString(str, typeof(Connection[]));
        }

        /// <summary>
        /// Ignores a null add-on or one whose AddOnID is Guid.Empty. Everything else is appended
        /// without checking for an existing entry with the same ID.
        /// </summary>
        public static void RegisterAddOn(ISessionImportAddOn sessionImportAddOn, bool isAddOn)
        {
            if (sessionImportAddOn == null || sessionImportAddOn.AddOnID == Guid.Empty)
            {
                return;
            }

            m_listSessionImportAD.Add(sessionImportAddOn);
        }

        /// <summary>
        /// Shows a summary only when the result has notifications. The verb comes from the mode:
        /// Pasted, Imported, or empty for any other mode. One line follows for each non-zero skip,
        /// overwrite and ignore count. Example: AddCount 3 and SkipCount 1 give the added line, a
        /// blank line, then the skipped line.
        /// </summary>
        public static void ShowImportStatus(ImportResult result, ImportMode importMode)
        {
            if (result == null)
            {
                return;
            }

            if (result.NotificationCount == 0)
            {
                return;
            }

            string status = string.Empty;

            switch (importMode)
            {
                case ImportMode.Paste:
                    status = MsgResources.Pasted;
                    break;
                case ImportMode.Import:
                    status = MsgResources.Imported;
                    break;
            }

            status = string.Format(MsgResources.XConnectionsWereY, result.AddCount, status) + Environment.NewLine;

            if (result.SkipCount != 0)
            {
                status = status + Environment.NewLine + string.Format(MsgResources.XWereSkipped, result.SkipCount);
            }

            if (result.OverwriteCount != 0)
            {
                status = status + Environment.NewLine + string.Format(MsgResources.XWereOverwrites, result.OverwriteCount);
            }

            if (result.IgnoreCount != 0)
            {
                status = status + Environment.NewLine + string.Format(MsgResources.XWereIgnored, result.IgnoreCount);
            }

            UIService.ShowMessage(status);
        }

        /// <summary>
        /// Returns the content unchanged when it is empty, already XML, or contains the cipher
        /// error marker. Otherwise it makes up to four attempts. A missing key is asked for, and a
        /// cancel returns null at once. Any failure clears the key, logs, and shows
        /// TheEnteredMasterkeyIsInvalid before the next attempt. After four failures it returns
        /// null.
        /// </summary>
        public static string Unprotect(string content, string masterKey)
        {
            if (string.IsNullOrEmpty(content) || SerializationManager.IsXml(content) || content.IndexOf("Cipher step 1 - Unauthorized - Please provide a valid password or key", StringComparison.Ordinal) > 0)
            {
                return content;
            }

            for (int i = 0; i < 4; i++)
            {
                try
                {
                    if (masterKey == null)
                    {
                        // The prompt runs through ThreadManager.Invoke and stores its answer in
                        // the captured masterKey; null means the user cancelled.
                        ThreadManager.Invoke(() => masterKey = AskMasterKey(), false);
                        if (masterKey == null)
                        {
                            LogManager.LogDebug(MsgResources.OperationCanceled, DebugLevel.Error);
                            return null;
                        }
                    }

                    // A result other than success is turned into an exception, so it takes the
                    // same retry path as a decryption error. Example: a supplied wrong key fails
                    // on attempt one and is cleared, and attempts two to four prompt the user.
                    var result = ImportExportHelper.Unprotect(content, masterKey);

                    if (result.Result != SaveResult.Success)
                    {
                        throw new Exception(MsgResources.CryptoOperation);
                    }

                    return result.Data;
                }
                catch (Exception ex)
                {
                    masterKey = null;
                    LogManager.LogDebug(ex, false);
                    UIService.ShowErrorMessage(MsgResources.TheEnteredMasterkeyIsInvalid + SystemConstants.NewLine + ex.Message);
                }
            }

            return null;
        }

        /// <summary>
        /// Null input gives null instead of a serialized string; the output is what
        /// ReadConnectionFromString reads back.
        /// </summary>
        public static string WriteConnectionToString(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            return SerializationManager.SaveObjectToString(connection);
        }

        /// <summary>
        /// Null input gives null; the output is the serialized form that ReadConnectionsFromString
        /// reads back.
        /// </summary>
        public static string WriteConnectionsToString(Connection[] connections)
        {
            if (connections == null)
            {
                return null;
            }

            return SerializationManager.SaveObjectToString(connections);
        }

        /// <summary>
        /// Renders a connection as .rdp text, one key:type:value line per setting. The screen size
        /// block comes first, then unconditional settings, then conditional ones. Several values
        /// depend on openConnectionMode as well as on the connection, so the same connection can
        /// produce different files for different open modes. Boolean and enum settings are written
        /// through ToInt.
        /// </summary>
        public static string WriteToRDP(Connection connection, OpenConnectionMode openConnectionMode)
        {
            var rdpStr = new StringBuilder();

            // The destination screen for DisplayMonitor supplies the bounds used for the
            // FullScreen and Current sizes, and the working area used for Working.
            IScreen screen = ScreenHelperService.GetDestinationScreen(connection.DisplayMonitor);

            // FullScreen writes mode 2 with the screen's full bounds, and Default writes no size
            // lines at all. Every other size first writes use multimon:i:0, then a width and
            // height taken from the custom values, the screen, or the connection's RDP size.
            if (connection.ScreenSize == ScreenSize.FullScreen)
            {
                rdpStr.AppendLine("screen mode id:i:2");
                rdpStr.AppendLine("desktopwidth:i:" + screen.Bounds.Width);
                rdpStr.AppendLine("desktopheight:i:" + screen.Bounds.Height);
            }
            else if (connection.ScreenSize != ScreenSize.Default)
            {
                rdpStr.AppendLine("use multimon:i:0");

                switch (connection.ScreenSize)
                {
                    case ScreenSize.CustomScreenSize:
                        rdpStr.AppendLine("desktopwidth:i:" + connection.RDP.CustomWidth);
                        rdpStr.AppendLine("desktopheight:i:" + connection.RDP.CustomHeight);
                        break;
                    case ScreenSize.Current:
                        rdpStr.AppendLine("desktopwidth:i:" + screen.Bounds.Width);
                        rdpStr.AppendLine("desktopheight:i:" + screen.Bounds.Height);
                        break;
                    case ScreenSize.Working:
                        rdpStr.AppendLine("desktopwidth:i:" + screen.WorkingArea.Width);
                        rdpStr.AppendLine("desktopheight:i:" + screen.WorkingArea.Height);
                        break;

                    default:
                        if (connection.ScreenSize != ScreenSize.Default)
                        {
                            rdpStr.AppendLine("desktopwidth:i:" + connection.RdpScreenWidth);
                            rdpStr.AppendLine("desktopheight:i:" + connection.RdpScreenHeight);
                        }

                        break;
                }
            }

            // winposstr is written unless the global DisableRDPWinposstr option is set. Its value
            // is 0,3 followed by the connection's window position string for this open mode.
            if (!OptionManager.Options.DisableRDPWinposstr)
            {
                rdpStr.AppendLine("winposstr:s:0,3," + connection.GetRdpWinPosStr(openConnectionMode));
            }

            rdpStr.AppendLine("session bpp:i:" + connection.ScreenColor.ToInt());
            rdpStr.AppendLine("full address:s:" + connection.Url.FormatIPv6());
            rdpStr.AppendLine("compression:i:" + connection.RDP.Compression.ToInt());
            rdpStr.AppendLine("keyboardhook:i:" + connection.KeyboardHook.ToInt());
            rdpStr.AppendLine("audiomode:i:" + connection.SoundHook.ToInt());

            if (RDPService.IsRemoteDesktop60)
            {
                if (connection.UsesHardDrives)
                {
                    // On Remote Desktop 6.0 or later, drives are written as drivestoredirect. The
                    // value is * when no drive list is stored or its first entry is the text True,
                    // which is what true.ToString() gives. Otherwise it is the list joined with
                    // semicolons, so entries A and B give A;B. The value is empty when drive
                    // redirection is off. Older versions get only redirectdrives 0 or 1.
                    if (ArrayUtils.IsNullOrEmpty(connection.RDP.RedirectedDrives) || connection.RDP.RedirectedDrives[0] == true.ToString())
                    {
                        rdpStr.AppendLine("drivestoredirect:s:*");
                    }
                    else
                    {
                        rdpStr.AppendLine("drivestoredirect:s:" + StringUtils.Concat(connection.RDP.RedirectedDrives, ";"));
                    }
                }
                else
                {
                    rdpStr.AppendLine("drivestoredirect:s:");
                }
            }
            else
            {
                rdpStr.AppendLine("redirectdrives:i:" + connection.UsesHardDrives.ToInt()); // Local drives on remote session (RDP 6.1 or lower)
            }

            rdpStr.AppendLine("redirectprinters:i:" + connection.UsesPrinters.ToInt());
            rdpStr.AppendLine("redirectcomports:i:" + connection.UsesSerialPorts.ToInt());

            if (connection.UsesDevices)
            {
                rdpStr.AppendLine("redirectposdevices:i:1");
            }

            rdpStr.AppendLine("redirectsmartcards:i:" + connection.UsesSmartDevices.ToInt());
            rdpStr.AppendLine("redirectclipboard:i:" + connection.UsesClipboard.ToInt());
            rdpStr.AppendLine("redirectdirectx:i:" + connection.RDP.RedirectDirectX.ToInt());
            rdpStr.AppendLine("displayconnectionbar:i:" + connection.DisplayConnectionBar.ToInt());

            // networkconnectiontype is left out for Default, and enablecredsspsupport for
            // DefaultBoolean.Default, so a Default value writes no line for that key.
            if (connection.RDP.ConnectionType != RDPNetworkConnectionType.Default)
            {
                rdpStr.AppendLine("networkconnectiontype:i:" + connection.RDP.ConnectionType.ToInt());
            }

            rdpStr.AppendLine("autoreconnection enabled:i:" + connection.AutoReconnection.ToInt());
            rdpStr.AppendLine("networkautodetect:i:" + connection.RDP.NetworkAutoDetect.ToInt());
            rdpStr.AppendLine("authentication level:i:" + connection.AuthentificationLevel.ToInt());

            if (connection.RDP.EnableCredSSPSupport != DefaultBoolean.Default)
            {
                rdpStr.AppendLine("enablecredsspsupport:i:" + connection.RDP.EnableCredSSPSupport.ToInt());
            }

            // Credentials are prompted for when the connection asks for it, or when the mode is
            // Forced, AdminMode or RemoteCredentialGuard.
            rdpStr.AppendLine("prompt for credentials:i:" + ((connection.PromptCredentials || openConnectionMode == OpenConnectionMode.Forced || openConnectionMode == OpenConnectionMode.AdminMode || openConnectionMode == OpenConnectionMode.RemoteCredentialGuard) ? 1 : 0));

            // negotiate security layer is 0 only when CredSSP is explicitly False; both True and
            // Default write 1.
            if (connection.RDP.EnableCredSSPSupport == DefaultBoolean.False)
            {
                rdpStr.AppendLine("negotiate security layer:i:" + 0);
            }
            else
            {
                rdpStr.AppendLine("negotiate security layer:i:" + 1);
            }

            // On Mac the bare user name is written with variables expanded; elsewhere UserNameFull
            // is written.
            rdpStr.AppendLine("username:s:" + (ApplicationManager.IsMac ? connection.RDP.UserName.ExpandVariables() : connection.RDP.UserNameFull));
            rdpStr.AppendLine("domain:s:" + VariableManager.ExpandVariables(connection.RDP.Domain));

            // RemoteApp mode needs both the flag and a program. Programs ending in .cmd or .bat,
            // ignoring quotes and case, or starting with a quote are written as they are, plus an
            // alternate shell line prefixed with ||. Any other program is written with the ||
            // prefix, so notepad.exe becomes remoteapplicationprogram:s:||notepad.exe.
            // ImportFromRDPFile strips those bars off again.
            if (connection.RDP.RemoteApp && !string.IsNullOrEmpty(connection.RDP.RemoteApplicationProgram))
            {
                rdpStr.AppendLine("remoteapplicationmode:i:" + 1);

                string temp = StringUtils.NullToEmpty(connection.RDP.RemoteApplicationProgram);
                var upper = StringUtils.RemoveQuotes(temp).ToUpper();

                if (upper.EndsWith(".CMD") || upper.EndsWith(".BAT") || temp.StartsWith("\""))
                {
                    rdpStr.AppendLine("remoteapplicationprogram:s:" + connection.RDP.RemoteApplicationProgram);
                    rdpStr.AppendLine("alternate shell:s:" + "||" + connection.RDP.RemoteApplicationProgram);
                }
                else
                {
                    rdpStr.AppendLine("remoteapplicationprogram:s:" + "||" + connection.RDP.RemoteApplicationProgram);
                }

                if (!string.IsNullOrEmpty(connection.RDP.RemoteApplicationCmdLine))
                {
                    rdpStr.AppendLine("remoteapplicationcmdline:s:" + connection.RDP.RemoteApplicationCmdLine);
                }

                rdpStr.AppendLine("disableremoteappcapscheck:i:" + 1);
                rdpStr.AppendLine("remoteapplicationexpandcmdline:i:" + 1);
                rdpStr.AppendLine("shell working directory:s:");
            }
            else
            {
                rdpStr.AppendLine("remoteapplicationmode:i:" + 0);
                rdpStr.AppendLine("alternate shell:s:" + connection.AlternateShell);
                rdpStr.AppendLine("shell working directory:s:" + connection.ShellWorkingDirectory);
            }

            rdpStr.AppendLine("disable cursor setting:i:" + connection.DisableCursorSetting.ToInt());

            // Console starts from the connection flag or from the Console and AdminMode modes.
            // RestrictedAdminMode and RemoteCredentialGuard force it off, overriding the
            // connection flag as well. The same value feeds both the administrative session key
            // and the connect to console key.
            bool console = connection.Console || openConnectionMode == OpenConnectionMode.Console || openConnectionMode == OpenConnectionMode.AdminMode;

            if (openConnectionMode == OpenConnectionMode.RestrictedAdminMode || openConnectionMode == OpenConnectionMode.RemoteCredentialGuard)
            {
                console = false;
            }

            rdpStr.AppendLine("administrative session:i:" + console.ToInt());
            rdpStr.AppendLine("connect to console:i:" + console.ToInt());
            rdpStr.AppendLine("disable wallpaper:i:" + connection.DisableWallpaper.ToInt());
            rdpStr.AppendLine("disable full window drag:i:" + connection.DisableFullWindowDrag.ToInt());
            rdpStr.AppendLine("allow desktop composition:i:" + connection.DesktopComposition.ToInt());
            rdpStr.AppendLine("allow font smoothing:i:" + connection.FontSmoothing.ToInt());
            rdpStr.AppendLine("disable menu anims:i:" + connection.DisableMenuAnims.ToInt());
            rdpStr.AppendLine("disable themes:i:" + connection.DisableThemes.ToInt());
            // bitmapcachepersistenable is written as the inverse of DisableBitmapCache, matching
            // the inverted mapping in ImportFromRDPFile.
            rdpStr.AppendLine("bitmapcachepersistenable:i:" + (!connection.DisableBitmapCache).ToInt());
            rdpStr.AppendLine("displayconnectionbar:i:" + connection.RDP.BarPinned.ToInt());

            int gatewayCredentialsSource = connection.RDP.GatewayCredentialsSource.ToInt();
            rdpStr.AppendLine("gatewaycredentialssource:i:" + gatewayCredentialsSource);

            // The access token line appears only when the credentials source converts to 5, the
            // value ImportFromRDPFile maps to Cookie.
            if (gatewayCredentialsSource == 5)
            {
                rdpStr.AppendLine("gatewayaccesstoken:s:" + connection.RDP.GatewayAccessToken);
            }

            rdpStr.AppendLine("gatewayhostname:s:" + connection.RDP.GatewayHostname);
            rdpStr.AppendLine("gatewayprofileusagemethod:i:" + connection.RDP.GatewayProfileUsageMethod.ToInt());
            rdpStr.AppendLine("gatewayusagemethod:i:" + connection.RDP.GatewayUsageMethod.ToInt());
            rdpStr.AppendLine("prompt credential once:i:" + connection.RDP.PromptCredentialOnce.ToInt());
            // smart sizing is on when the connection asks for Stretch, uses the Working screen
            // size, or leaves sizing at Default while the global option is Stretch.
            rdpStr.AppendLine("smart sizing:i:" + ((connection.RDP.ScreenSizingMode == RDPScreenSizingMode.Stretch) || (connection.ScreenSize == ScreenSize.Working) || (connection.RDP.ScreenSizingMode == RDPScreenSizingMode.Default && OptionManager.Options.RDPScreenSizingMode == RDPScreenSizingMode.Stretch)).ToInt());
            rdpStr.AppendLine("use multimon:i:" + connection.RDP.MultiMonitors.ToInt());
            rdpStr.AppendLine("videoplaybackmode:i:" + connection.RDP.VideoPlaybackMode.ToInt());
            rdpStr.AppendLine("audiocapturemode:i:" + connection.RDP.AudioCaptureRedirectionMode.ToInt());
            rdpStr.AppendLine("redirectdirectx:i:" + connection.RDP.RedirectDirectX.ToInt());

            if (!string.IsNullOrEmpty(connection.RDP.AlternateFullAddress))
            {
                rdpStr.AppendLine("alternate full address:s:" + connection.RDP.AlternateFullAddress);
            }

            // use redirection server name is written only when true, so it only ever appears with
            // the value 1.
            if (connection.RDP.UseRedirectionServerName)
            {
                rdpStr.AppendLine("use redirection server name:i:" + connection.RDP.UseRedirectionServerName.ToInt());
            }

            if (!string.IsNullOrEmpty(connection.RDP.WorkspaceId))
            {
                rdpStr.AppendLine("workspace id:s:" + connection.RDP.WorkspaceId);
            }

            rdpStr.AppendLine("bandwidthautodetect:i:" + connection.RDP.BandWidthAutoDetect.ToInt());

            // An Azure role name takes precedence: the application id line is written with the
            // role and the instance ID, and loadbalanceinfo is then left out even when it is set.
            if (!string.IsNullOrEmpty(connection.RDP.AzureRoleName))
            {
                rdpStr.AppendLine(string.Format("application id:s:Microsoft.SalClient.PublisherID#{0}!App_{1}", connection.RDP.AzureRoleName, connection.RDP.AzureInstanceID));
            }
            else if (!string.IsNullOrEmpty(connection.RDP.LoadBalanceInfo))
            {
                rdpStr.AppendLine("loadbalanceinfo:s:" + connection.RDP.LoadBalanceInfo);
            }

            return rdpStr.ToString();
        }

        /// <summary>
        /// Extends the list in place with the connections that each entry references through its
        /// credential IDs (its own, gateway, data entry, tools and run-as) and through its VPN
        /// session. The loop walks a snapshot taken with ToArray, so entries added here are not
        /// scanned for their own references; the one exception is a VPN connection, whose
        /// credential is added directly. Entries already in the list, by ID, are not added again.
        /// </summary>
        internal static void AddRelatedConnections(List<Connection> connections, bool includeCredentials = true)
        {
            if (connections == null)
            {
                return;
            }

            foreach (Connection connection in connections.ToArray())
            {
                AddRelatedConnection(connection.CredentialConnectionID, connections);
                AddRelatedConnection(connection.RDP.GatewayCredentialConnectionID, connections);
                AddRelatedConnection(connection.DataEntry.CredentialConnectionID, connections);
                AddRelatedConnection(connection.Tools.CredentialConnectionID, connections);
                AddRelatedConnection(connection.RunAsConnection.CredentialConnectionID, connections);

                string vpnSessionID = connection.VPN.ExistingSessionID;
                if (!string.IsNullOrEmpty(vpnSessionID))
                {
                    Connection vpnConnection = ConnectionManager.FindConnection(vpnSessionID);
                    if (vpnConnection != null)
                    {
                        if (!connections.Exists(existing => existing.ID == vpnConnection.ID))
                        {
                            var vpnClone = vpnConnection.Clone(true, true);
                            if (!includeCredentials)
                            {
                                // When includeCredentials is false, the VPN clone has its
                                // credentials and password history cleared before it is added.
                                RemoveCredentials(vpnClone);
                            }

                            connections.Add(vpnClone);

                            // The VPN's own credential is looked up from the original
                            // vpnConnection, not from the clone.
                            AddRelatedConnection(vpnConnection.CredentialConnectionID, connections);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends each column name not already in the header, in the order given; null input adds
        /// nothing. Contains is a linear scan, which keeps the header free of duplicates.
        /// </summary>
        private static void CsvAddHeader(IEnumerable<string> columns, List<string> headerValues)
        {
            if (columns != null)
            {
                columns.ForEach(column =>
                    {
                        if (!headerValues.Contains(column))
                        {
                            headerValues.Add(column);
                        }
                    });
            }
        }

        /// <summary>
        /// Adds a clone of the connection with this ID from the connection tree, provided the ID is
        /// non-empty, the connection exists, and no entry with the same ID is already in the list.
        /// Otherwise it does nothing.
        /// </summary>
        private static void AddRelatedConnection(string connectionID, List<Connection> connections)
        {
            if (!string.IsNullOrEmpty(connectionID))
            {
                Connection related = ConnectionManager.FindConnection(connectionID);
                if (related != null)
                {
                    if (!connections.Exists(existing => existing.ID == related.ID))
                    {
                        connections.Add(related.Clone(true, true));
                    }
                }
            }
        }

        /// <summary>
        /// Maps a descriptor's values into the row by column name: values[i] goes to the header
        /// index of columns[i]. Columns missing from the header, and positions past the end of the
        /// value array, are skipped. Example: columns [Host, Port], values [srv1] and Host at
        /// header index 9 set only cell 9, to srv1.
        /// </summary>
        private static void CsvAddValues(string[] columns, List<string> headerValues, string[] values, CsvRow row)
        {
            if (columns == null)
            {
                return;
            }

            for (int index = 0; index < columns.Length; index++)
            {
                int headerIndex = headerValues.IndexOf(columns[index]);
                if (headerIndex != -1 && values.Length > index)
                {
                    row.SetValue(headerIndex, values[index]);
                }
            }
        }

        /// <summary>
        /// Clears credentials and password history on the connection and its direct children only;
        /// deeper descendants are not visited.
        /// </summary>
        private static void RemoveCredentials(Connection connection)
        {
            connection.ClearCredential();
            connection.ClearPasswordHistory();
            foreach (var child in connection.Children)
            {
                child.ClearCredential();
                child.ClearPasswordHistory();
            }
        }

        /// <summary>
        /// Reads import-mode files into connections. RDP files become new connections named after
        /// the file and parsed by ImportFromRDPFile, and a single parse failure returns null for
        /// the whole batch. RDM and PVM files are read with ReadConnectionsFromRDMFile, and unnamed
        /// entries take their TemplateName. Empty or missing paths are skipped silently. Other
        /// existing file types show OnlyRDPAndRDMFileSupported and are skipped.
        /// </summary>
        private static Connection[] ReadImportFiles(string[] fileNames, string currentGroup)
        {
            if (ArrayUtils.IsNullOrEmpty(fileNames))
            {
                return new Connection[] { };
            }

            List<Connection> connections = new List<Connection>();
            foreach (string path in fileNames)
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    if (FileManager.IsRDPConfigurationFile(path))
                    {
                        string fullPath = FileManager.GetFullPath(path);
                        Connection connection = new Connection { Group = currentGroup, Name = Path.GetFileNameWithoutExtension(fullPath) };
                        if (!ImportFromRDPFile(connection, fullPath))
                        {
                            return null;
                        }

                        // ImportSource records the file name, without its folder, for every
                        // connection produced here.
                        connection.ImportSource = Path.GetFileName(fullPath);
                        connections.Add(connection);
                    }
                    else if (FileManager.IsRDMFile(path) || FileManager.IsPVMFile(path))
                    {
                        Connection[] fileConnections = ReadConnectionsFromRDMFile(path);
                        if (!ArrayUtils.IsNullOrEmpty(fileConnections))
                        {
                            foreach (Connection connection in fileConnections)
                            {
                                if (string.IsNullOrEmpty(connection.Name))
                                {
                                    if (!string.IsNullOrEmpty(connection.TemplateName))
                                    {
                                        connection.Name = connection.TemplateName;
                                    }
                                }

                                if (!string.IsNullOrEmpty(currentGroup))
                                {
                                    // Here the whole Group is joined under currentGroup, so
                                    // currentGroup Import and Group A/B give Import/A/B.
                                    connection.Group = FileUtils.Combine(currentGroup, connection.Group, "/");
                                }

                                connection.ImportSource = Path.GetFileName(path);
                            }

                            connections.AddRange(fileConnections);
                        }
                    }
                    else
                    {
                        UIService.ShowValidationMessage(MsgResources.OnlyRDPAndRDMFileSupported);
                    }
                }
            }

            return connections.ToArray();
        }

        /// <summary>
        /// number of csv line for each connecytion
        /// </summary>
        private static int GetCsvRowCount(Connection connection)
        {
            // Credential entries can span several CSV rows and report their own count. A
            // credential without a descriptor gives 0 and is left out of the export, while every
            // other type takes one row.
            if (connection.ConnectionType == ConnectionType.Credential)
            {
                var cr = CredentialTypeManager.Find(connection);
                if (cr == null)
                {
                    return 0;
                }

                return cr.GetCsvRowCount(connection);
            }

            return 1;
        }

        /// <summary>
        /// Creates link-only connections that keep the file path rather than its content. RDP files
        /// become ExternalRdp with RDPFileName, and VNC files become ExternalVnc with
        /// VNC.ConfigFileName. Group is set to currentGroup as given. Other existing files show
        /// OnlyRDPAndVNCFileSupported and are skipped, and empty or missing paths are skipped
        /// silently. The result is never null.
        /// </summary>
        private static Connection[] CreateLinkedConnections(string[] fileNames, string currentGroup)
        {
            if (ArrayUtils.IsNullOrEmpty(fileNames))
            {
                return new Connection[] { };
            }

            List<Connection> connections = new List<Connection>();
            foreach (string path in fileNames)
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    string fullPath = FileManager.GetFullPath(path);
                    Connection connection = new Connection { Group = currentGroup, Name = Path.GetFileNameWithoutExtension(fullPath) };
                    if (FileManager.IsRDPConfigurationFile(fullPath))
                    {
                        connection.RDPFileName = fullPath;
                        connection.ConnectionType = ConnectionType.ExternalRdp;
                    }
                    else if (FileManager.IsVNCConfigurationFile(fullPath))
                    {
                        connection.VNC.ConfigFileName = fullPath;
                        connection.ConnectionType = ConnectionType.ExternalVnc;
                    }
                    else
                    {
                        UIService.ShowValidationMessage(MsgResources.OnlyRDPAndVNCFileSupported);
                        continue;
                    }

                    connection.ImportSource = Path.GetFileName(fullPath);
                    connections.Add(connection);
                }
            }

            return connections.ToArray();
        }

        /// <summary>
        /// Returns the key typed into the master-key dialog, or null when the dialog is cancelled;
        /// Unprotect treats null as a cancel.
        /// </summary>
        private static string AskMasterKey()
        {
            IXmlMasterKeyResult form = UIService.ShowXmlMasteyKeyLogin();
            if (form.Canceled)
            {
                return null;
            }

            return form.MasterKey;
        }

        /// <summary>
        /// Reads an :i: value after the given key. The prefix length is computed from the key; for
        /// example, use redirection server name plus :i: is 30 characters. Only a trimmed remainder
        /// of 1 counts as true. A line no longer than the prefix, or any other value, gives false.
        /// </summary>
        private static bool GetBooleanValue(string line, string key)
        {
            int prefixLength = (key + ":i:").Length;
            if (line.Length <= prefixLength)
            {
                return false;
            }

            return line.Substring(prefixLength).Trim() == "1";
        }

        /// <summary>
        /// Returns everything after key:s:, untrimmed, or an empty string when nothing follows the
        /// prefix. The length is computed from the key, so the line must start with exactly that
        /// key; callers match it case-insensitively first.
        /// </summary>
        private static string GetStringValue(string line, string key)
        {
            int prefixLength = (key + ":s:").Length;
            if (line.Length <= prefixLength)
            {
                return string.Empty;
            }

            return line.Substring(prefixLength);
        }

        /// <summary>
        /// Works like GetStringValue but also strips every leading | character, so ||notepad.exe
        /// gives notepad.exe.
        /// </summary>
        private static string GetProgramValue(string line, string key)
        {
            int prefixLength = (key + ":s:").Length;
            if (line.Length <= prefixLength)
            {
                return string.Empty;
            }

            return line.Substring(prefixLength).TrimStart('|');
        }

        /// <summary>
        /// Sorts files into import and link lists. Unless forceLinkRdp is set, the first RDP file
        /// triggers a single Yes/No/Cancel question, and that answer applies to every RDP file. Yes
        /// imports the content, No links the file, and Cancel sets both outputs to null and returns
        /// false. VNC files always go to the link list, RDM and PVM files go to the import list,
        /// and any other file is dropped silently.
        /// </summary>
        private static bool SplitFileNames(IEnumerable<string> fileNames, out string[] importFileNames, out string[] linkFileNames, bool? forceLinkRdp = null)
        {
            List<string> filesList = new List<string>();
            List<string> rdpList = new List<string>();
            bool? linkRdp = forceLinkRdp;

            foreach (string s in fileNames)
            {
                if (FileManager.IsRDPConfigurationFile(s))
                {
                    if (linkRdp == null)
                    {
                        // linkRdp is set to false before the question is asked, so any answer
                        // other than No or Cancel means importing the content.
                        linkRdp = false;
                        DialogResult result = UIService.ShowYesNoCancelMessage(ImageResources.RibbonImportLarge, MsgResources.LinkRDPOrImportContent, MsgResources.ImportRDPcontent, MsgResources.LinkToRDPfile, UIResources.butCancel);
                        if (result == DialogResult.Cancel)
                        {
                            importFileNames = null;
                            linkFileNames = null;
                            return false;
                        }
                        else if (result == DialogResult.No)
                        {
                            linkRdp = true;
                        }
                    }

                    if (linkRdp.Value)
                    {
                        rdpList.Add(s);
                    }
                    else
                    {
                        filesList.Add(s);
                    }
                }
                else if (FileManager.IsVNCConfigurationFile(s))
                {
                    rdpList.Add(s);
                }
                else if (FileManager.IsRDMFile(s) || FileManager.IsPVMFile(s))
                {
                    filesList.Add(s);
                }
            }

            importFileNames = filesList.ToArray();
            linkFileNames = rdpList.ToArray();
            return true;
        }
    }
}
