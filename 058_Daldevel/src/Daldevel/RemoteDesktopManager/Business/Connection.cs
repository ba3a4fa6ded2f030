using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// An entry: a session, a folder, a credential, a data entry or a document, with its settings.
    /// It is stored as its XML (XmlSerializer), which a security provider encrypts.
    /// </summary>
    [Serializable]
    [XmlRoot("Connection")]
    public partial class Connection : IDisposable
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Connection));

        private string group = string.Empty;
        private List<Connection> children = new List<Connection>();

        public Connection()
        {
            ID = Guid.NewGuid();
            Name = string.Empty;
            ConnectionSubType = string.Empty;
            Description = string.Empty;
            Host = string.Empty;
            CreationDateTime = DateTime.Now;
            VPN = new VPNConnection();
            Jump = new JumpConnection();
            MetaInformation = new ConnectionMetaInformation();
            RDP = new RDPConnection();
            GroupDetails = new GroupConnection();
            Credentials = new CredentialsConnection();
            Document = new DocumentConnection();
            DataEntry = new DataEntryConnection();
            AddOn = new AddOnConnection();
            AzureStorage = new AzureStorageConnection();
            VMRC = new VMRCConnection();
            Web = new WebConnection { Owner = this };
            FileExplorer = new FileExplorerConnection();
            OTP = new OTPConnection();
            Security = new ConnectionSecurity();
        }

        /// <summary>
        /// True while a data source's entries are rebuilt into the tree.
        /// </summary>
        public static bool IsLoading { get; set; }

        #region Identity and place

        public Guid ID { get; set; }

        public string Name { get; set; }

        public ConnectionType ConnectionType { get; set; }

        [DefaultValue("")]
        public string ConnectionSubType { get; set; }

        /// <summary>
        /// Folder path ("A\B"); several folders are separated by ";".
        /// </summary>
        [DefaultValue("")]
        public string Group
        {
            get { return group; }
            set { group = value ?? string.Empty; }
        }

        /// <summary>
        /// The folders of the entry; one empty name for an entry at the root.
        /// </summary>
        [XmlIgnore]
        public string[] Groups
        {
            get
            {
                var groups = Group.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(g => g.Trim()).ToArray();
                return groups.Length == 0 ? new[] { string.Empty } : groups;
            }
        }

        /// <summary>
        /// The folder this listing of the entry is shown in (the first one unless a copy was made
        /// per folder).
        /// </summary>
        [XmlIgnore]
        public string GroupMain
        {
            get { return groupMain ?? Groups.FirstOrDefault() ?? string.Empty; }
            set { groupMain = value; }
        }

        private string groupMain;

        [DefaultValue("")]
        public string Description { get; set; }

        [DefaultValue("")]
        public string RepositoryID { get; set; } = string.Empty;

        [XmlIgnore]
        public Guid DataSourceID { get; set; }

        [XmlIgnore]
        public string ConnectionTypeName => ConnectionTypeManager.GetName(this);

        [XmlIgnore]
        public Connection[] Children => children.ToArray();

        public Connection[] SubConnections
        {
            get { return children.ToArray(); }
            set { children = value?.ToList() ?? new List<Connection>(); }
        }

        #endregion

        #region Host and credentials

        [DefaultValue("")]
        public string Host { get; set; }

        [DefaultValue(0)]
        public int HostPort { get; set; }

        public string HostUserName { get; set; }

        public string HostDomain { get; set; }

        /// <summary>
        /// Kept in the entry's XML, which the security provider encrypts as a whole.
        /// </summary>
        public string HostPassword { get; set; }

        /// <summary>
        /// "host" or "host:port" when a port is set; setting it splits the two again.
        /// </summary>
        [XmlIgnore]
        public string HostWithPort
        {
            get { return HostPort > 0 ? Host + ":" + HostPort : Host; }
            set
            {
                var text = value ?? string.Empty;
                var index = text.LastIndexOf(':');
                if (index > 0 && !text.Contains("://") && int.TryParse(text.Substring(index + 1), out var port))
                {
                    Host = text.Substring(0, index);
                    HostPort = port;
                }
                else
                {
                    Host = text;
                }
            }
        }

        [XmlIgnore]
        public string HostFull
        {
            get { return HostWithPort; }
            set { HostWithPort = value; }
        }

        [XmlIgnore]
        public string HostExpanded => VariableManager.ReplaceVariables(Host, this);

        [XmlIgnore]
        public Uri URI
        {
            get
            {
                var host = string.IsNullOrEmpty(HostExpanded) ? "localhost" : HostExpanded;
                return new UriBuilder("tcp", host, HostPort > 0 ? HostPort : ConnectionTypeManager.GetDefaultPort(ConnectionType)).Uri;
            }
        }

        public string CredentialConnectionID { get; set; }

        [XmlIgnore]
        public string CredentialDynamicValue { get; set; }

        [XmlIgnore]
        public bool HasCredential => !string.IsNullOrEmpty(HostUserName) || !string.IsNullOrEmpty(HostPassword) || !string.IsNullOrEmpty(CredentialConnectionID);

        [DefaultValue(false)]
        public bool DomainHostOverride { get; set; }

        [DefaultValue(DomainOverrideType.None)]
        public DomainOverrideType DomainOverrideType { get; set; }

        [DefaultValue(ConnectionUserNameFormat.None)]
        public ConnectionUserNameFormat UserNameFormat { get; set; }

        public string[] AlternateHostList { get; set; }

        [DefaultValue(AlternateHostMode.None)]
        public AlternateHostMode AlternateHostMode { get; set; }

        [DefaultValue("")]
        public string WebBrowserUrl { get; set; } = string.Empty;

        /// <summary>
        /// The host typed in a quick connect; it replaces "@@" in the entry's host.
        /// </summary>
        [XmlIgnore]
        public string QuickConnectValue { get; set; }

        #endregion

        #region Display

        [DefaultValue(ConnectionDisplayMode.External)]
        public ConnectionDisplayMode DisplayMode { get; set; }

        [DefaultValue(DisplayMonitor.Primary)]
        public DisplayMonitor DisplayMonitor { get; set; }

        public string TabTitle { get; set; }

        [DefaultValue(false)]
        public bool Favorite { get; set; }

        [DefaultValue(false)]
        public bool ExludeFromOpenedSession { get; set; }

        #endregion

        #region Templates, security and state

        [DefaultValue(false)]
        public bool IsPrivate { get; set; }

        [DefaultValue(false)]
        public bool IsTemplate { get; set; }

        [DefaultValue(false)]
        public bool SharedTemplate { get; set; }

        [XmlIgnore]
        public bool IsSharedTemplate => SharedTemplate;

        public string TemplateSourceID { get; set; }

        [XmlIgnore]
        public bool HasParentTemplate => !string.IsNullOrEmpty(TemplateSourceID);

        public string SecurityGroup { get; set; }

        [DefaultValue(false)]
        public bool SecurityGroupInherited { get; set; }

        [XmlIgnore]
        public bool PermissionChanged { get; set; }

        public string Status { get; set; }

        public string StatusMessage { get; set; }

        public string StatusLockedBy { get; set; }

        [XmlIgnore]
        public bool IsExpired => MetaInformation.Expiration.HasValue && MetaInformation.Expiration.Value < DateTime.Now;

        [XmlIgnore]
        public bool IsJump => Jump.JumpType != JumpType.None;

        public string CreatedBy { get; set; }

        public DateTime CreationDateTime { get; set; }

        public string CreationSource { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdateDateTime { get; set; }

        [DefaultValue(IntelligentCacheAction.None)]
        public IntelligentCacheAction IntelligentCacheAction { get; set; }

        [DefaultValue(OfflineAction.None)]
        public OfflineAction OfflineAction { get; set; }

        [XmlIgnore]
        public SerializationMode SerializationMode { get; set; }

        [XmlIgnore]
        public int AttachmentsCount { get; set; }

        [XmlIgnore]
        public int AttachmentsPrivateCount { get; set; }

        [XmlIgnore]
        public int TodoOpenCount { get; set; }

        [XmlIgnore]
        public int HandbookCount { get; set; }

        #endregion

        #region Kind-specific settings

        public VPNConnection VPN { get; set; }

        public JumpConnection Jump { get; set; }

        [XmlIgnore]
        public JumpCommand JumpCommand => Jump.JumpCommand;

        public ConnectionMetaInformation MetaInformation { get; set; }

        public RDPConnection RDP
        {
            get { return rdp; }
            set
            {
                rdp = value;
                if (rdp != null)
                {
                    rdp.Owner = this;
                }
            }
        }

        public GroupConnection GroupDetails { get; set; }

        public CredentialsConnection Credentials { get; set; }

        public DocumentConnection Document { get; set; }

        public DataEntryConnection DataEntry { get; set; }

        public AddOnConnection AddOn { get; set; }

        public AzureStorageConnection AzureStorage { get; set; }

        public VMRCConnection VMRC { get; set; }

        public WebConnection Web { get; set; }

        public FileExplorerConnection FileExplorer { get; set; }

        public OTPConnection OTP { get; set; }

        public ConnectionSecurity Security { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Called once the entry is loaded: the parts that an older XML left out are created.
        /// </summary>
        public void Initialize()
        {
            VPN = VPN ?? new VPNConnection();
            Jump = Jump ?? new JumpConnection();
            MetaInformation = MetaInformation ?? new ConnectionMetaInformation();
            RDP = RDP ?? new RDPConnection();
            GroupDetails = GroupDetails ?? new GroupConnection();
            Credentials = Credentials ?? new CredentialsConnection();
            Document = Document ?? new DocumentConnection();
            DataEntry = DataEntry ?? new DataEntryConnection();
            AddOn = AddOn ?? new AddOnConnection();
            AzureStorage = AzureStorage ?? new AzureStorageConnection();
            VMRC = VMRC ?? new VMRCConnection();
            Web = Web ?? new WebConnection();
            Web.Owner = this;
            FileExplorer = FileExplorer ?? new FileExplorerConnection();
            OTP = OTP ?? new OTPConnection();
            Security = Security ?? new ConnectionSecurity();
        }

        /// <summary>
        /// A deep copy through the entry's XML; with keepID false it gets a new ID.
        /// </summary>
        public Connection Clone(bool keepID = true, bool keepTemplateSource = false)
        {
            var clone = FromXml(ToXml());
            if (!keepID)
            {
                clone.ID = Guid.NewGuid();
            }

            if (!keepTemplateSource && !keepID)
            {
                clone.TemplateSourceID = null;
            }

            clone.DataSourceID = DataSourceID;
            clone.SecurityGroup = SecurityGroup;
            clone.AttachmentsCount = AttachmentsCount;
            clone.AttachmentsPrivateCount = AttachmentsPrivateCount;
            clone.IntelligentCacheAction = IntelligentCacheAction;
            return clone;
        }

        public Connection Clone()
        {
            return Clone(true, true);
        }

        /// <summary>
        /// A copy for another listing of the same entry (same ID).
        /// </summary>
        public Connection Copy(ConnectionCopyParameters parameters)
        {
            var copy = Clone(true, true);
            if (parameters != null && parameters.ResetGroupName)
            {
                copy.groupMain = null;
            }

            return copy;
        }

        /// <summary>
        /// Applies the current user's overrides (ConnectionOverrideManager) to this entry.
        /// </summary>
        public void ApplyConnectionOverride()
        {
            ConnectionOverrideManager.ApplyOverride(this, OverrideMode.ConnectionList, false);
        }

        public IsOnlineParameter ToIsOnlineParameter()
        {
            return new IsOnlineParameter(HostExpanded, HostPort > 0 ? HostPort : ConnectionTypeManager.GetDefaultPort(ConnectionType));
        }

        public ConnectionMetaDataEntity ToMetaDataEntity()
        {
            return new ConnectionMetaDataEntity
            {
                Name = Name,
                Group = Group,
                ConnectionType = ConnectionType,
                ConnectionSubType = ConnectionSubType,
                Host = Host,
                UserName = HostUserName,
                Domain = HostDomain,
            };
        }

        public string ToXml()
        {
            var settings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = false };
            using (var writer = new StringWriter())
            using (var xmlWriter = XmlWriter.Create(writer, settings))
            {
                Serializer.Serialize(xmlWriter, this);
                xmlWriter.Flush();
                return writer.ToString();
            }
        }

        public static Connection FromXml(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                var connection = (Connection)Serializer.Deserialize(reader);
                connection.Initialize();
                return connection;
            }
        }

        public void Dispose()
        {
            children.Clear();
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion
    }
}
