/*
 * Runs file operations against one of several remote storage services, chosen by a numeric service
 * provider code, behind a single set of connection, path and transfer settings. Callers set the
 * remote directory, remote file, local file or stream, credentials and flags, then call a Begin
 * method. RunAction marks the client busy. PrepareProvider creates or reuses the provider object
 * for the current code and copies every setting into it. An Execute method then resolves the
 * remote path and makes the calls that service needs. Listed items flow back through
 * HandleDirEntry into directoryItems, and every event is forwarded to the owner's IDirListEvents
 * sink when there is one. The current directory is kept both as pathSegments and as the joined
 * remotePath text, and ChangeDirectory rebuilds the two together.
 */
namespace CloudStorage2 {
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Keeps one provider field per accepted service code; each is null until first needed and is
    /// dropped again by ResetState. Every host or event object built for a provider is given this
    /// instance, and providers are configured from this class's fields before each action. Only the
    /// provider for the current serviceProvider value is used by any switch.
    /// </summary>
    internal sealed class CloudTransferClient : ExpectSession, IDirListEvents, ISslEventSink {
        /// <summary>
        /// Credential and connection values read in PrepareProvider. Which getter feeds which
        /// provider call differs per code. For example, UserName becomes the access key for code 0
        /// but the account for code 11, and code 12 reads Host and AuthSource instead.
        /// </summary>
        private ConnectionSettings options = new ConnectionSettings();
        /// <summary>
        /// Entries collected by HandleDirEntry while a list action runs. ExecuteList clears it at
        /// the start, and the NormalizedFileName query in ApplyConfigProperty indexes into it.
        /// </summary>
        private ObjectList directoryItems = new ObjectList();
        /// <summary>
        /// When true, ExecuteDownload no longer requires a local file or stream. RaiseTransfer also
        /// calls ClearResponseBuffer on the active provider before each transfer event. It is set
        /// only through the AllowTransferEventOnly config entry.
        /// </summary>
        private bool allowTransferEventOnly;
        /// <summary>
        /// Authorization text, read through IsWindowsPlatform and written through GetStringLength.
        /// PrepareProvider hands it to codes 1, 2, 3, 4, 9 and 10 and ignores it for the rest.
        /// </summary>
        private TextBuffer authorization = new TextBuffer();
        /// <summary>
        /// Integer passed unchanged to n on the provider for every one of the fourteen accepted
        /// codes during PrepareProvider. IsMacOSX and SetTransferMode read and write it.
        /// </summary>
        private int transferMode;
        /// <summary>
        /// Listing depth. For codes 0, 7 and 8 a false value makes ExecuteList set the "/"
        /// delimiter. Codes 6, 9, 12, 13 and 14 receive the flag directly in their list call, and
        /// the other codes are listed without it.
        /// </summary>
        protected internal bool recursiveDirList;
        /// <summary>
        /// Case rule used when HandleDirEntry matches listed names against the remoteFile mask.
        /// ResetState sets it to true, so matching ignores case by default.
        /// </summary>
        private bool ignoreFileMaskCasing;
        /// <summary>
        /// Code that selects the branch in every provider switch. SetServiceProvider accepts 0 to
        /// 14 except 5, and ResetState returns it to 0.
        /// </summary>
        private int serviceProvider;
        /// <summary>
        /// Output pattern FormatDate applies to each listed modification time. An empty pattern
        /// leaves times exactly as the provider reported them.
        /// </summary>
        private TextBuffer dateFormat = new TextBuffer();
        /// <summary>
        /// Offset handed to u during PrepareProvider. ExecuteDownload uses its sign to choose
        /// between the overwrite check (zero) and the resume check (above zero). ExecuteUpload
        /// overrides it by passing 0 to u for every code.
        /// </summary>
        private long startByte;
        /// <summary>
        /// Password, IV and key text are each passed to the provider in PrepareProvider. For a
        /// download with StartByte above zero, any of the three being non-empty skips the check
        /// that the local file already exists.
        /// </summary>
        private TextBuffer password = new TextBuffer();
        private TextBuffer encryptionIV = new TextBuffer();
        private TextBuffer encryptionKey = new TextBuffer();
        /// <summary>
        /// Local file path. Giving a non-null download or upload stream clears it. GetCodePage and
        /// GetCharsetName return it, and LocalFileExists checks it on disk for downloads.
        /// </summary>
        private TextBuffer2 localFile = new TextBuffer2();
        /// <summary>
        /// Set through SetRemoteFileName and read through GetError. ApplyLocalHost pushes it to the
        /// provider before each action.
        /// </summary>
        private TextBuffer localHost = new TextBuffer();
        /// <summary>
        /// Remote file for downloads, uploads, renames and copies, stored with slashes only. During
        /// a list it acts as the wildcard mask instead, and ExecuteMakeDirectory overwrites it with
        /// the path it created.
        /// </summary>
        private TextBuffer remoteFile = new TextBuffer();
        /// <summary>
        /// Read only by the code 1 upload branch, where it chooses between uploading a new version
        /// and deleting the existing file first.
        /// </summary>
        private bool newVersionOnOverwrite;
        /// <summary>
        /// Provider objects, one per accepted code, all null after ResetState. PrepareProvider or
        /// ApplyConfigProperty creates the one for the current code on first use and keeps it
        /// across actions.
        /// </summary>
        private AzureBlobProvider azureBlobProvider = null;
        private FtpProvider ftpProvider = null;
        private BackblazeB2Provider backblazeB2Provider = null;
        private SftpProvider sftpProvider = null;
        private WebDavProvider webDavProvider = null;
        private GoogleDriveProvider googleDriveProvider = null;
        /// <summary>
        /// Current directory as text, always empty or starting with "/" when built by
        /// ChangeDirectory. It is the base for ResolvePath and the path ExecuteList lists.
        /// </summary>
        private TextBuffer remotePath = new TextBuffer();
        private TenProvider tenProvider = null;
        /// <summary>
        /// Current directory split into its names, with no empty items. ChangeDirectory edits this
        /// list and then rebuilds remotePath from it, so the two must only be changed together.
        /// </summary>
        private ValueList pathSegments = new ValueList();
        private PageNavigator pageNavigator = null;
        /// <summary>
        /// Decides what happens when the target already exists. On download it allows replacing an
        /// existing local file. On upload it allows replacing a remote item. It is also passed to
        /// X, or to SetSynchronizeEvents for code 3, in PrepareProvider.
        /// </summary>
        private bool overwrite;
        private SevenProvider sevenProvider;
        /// <summary>
        /// Passed to SetSslProviderKind on the provider for every code in PrepareProvider.
        /// </summary>
        private int transferBufferSize;
        /// <summary>
        /// Firewall and proxy objects are not touched by ResetState, so their values survive
        /// Reset(). ApplyFirewall and SetProxySettings copy them into the provider before each
        /// action.
        /// </summary>
        private FirewallSettings2 firewall = new FirewallSettings2();
        private AuthCredentials proxy = new AuthCredentials();
        private AmazonS3Provider amazonS3Provider;
        /// <summary>
        /// The owner, when it implements IDirListEvents; otherwise null, and then every Fire method
        /// does nothing.
        /// </summary>
        private IDirListEvents eventSink = null;
        /// <summary>
        /// Streams chosen in place of localFile. Each is handed to the provider with E (download)
        /// or K (upload) just before the transfer call. ResetState sets both back to null.
        /// </summary>
        private StreamAdapter downloadStream = null;
        private StreamAdapter uploadStream = null;
        private ThirteenProvider thirteenProvider;
        /// <summary>
        /// Local and client certificates are pushed into the provider in PrepareProvider.
        /// serverCertificate is read back from the provider there and returned by
        /// GetSslCallbackResult. ResetState clears none of the three.
        /// </summary>
        private Certificate4 localCertificate = null;
        /// <summary>
        /// Code of the running action, 0 when idle: 1 make directory, 2 remove directory, 3 upload,
        /// 4 download, 5 rename, 6 delete, 7 list, 8 copy. RunAction sets it and resets it in a
        /// finally block. CheckNotBusy, GetCodePageMode and HandleDirEntry read it.
        /// </summary>
        private int currentAction;
        private FourteenProvider fourteenProvider;
        private Certificate4 clientCertificate = null;
        private Certificate4 serverCertificate = null;
        private NineProvider nineProvider;
        private DigitalOceanProvider digitalOceanProvider;

        /// <summary>
        /// Takes the owner as the event sink only if it implements IDirListEvents; any other owner
        /// means events are dropped. syncContext goes to the ExpectSession base, and this
        /// instance's SyncRoot is later passed to every provider it creates.
        /// </summary>
        public CloudTransferClient(object owner, object syncContext) : base(syncContext) {
            if (owner is IDirListEvents) {
                this.eventSink = (IDirListEvents)owner;
            }
            firewall = new FirewallSettings2();
            proxy = new AuthCredentials();
            // ResetState sets the defaults the field initializers leave out, such as
            // ignoreFileMaskCasing true, provider code 0 and the date pattern.
            this.ResetState();
        }

        /// <summary>
        /// Returns every setting except firewall, proxy, certificates and event sink to its default
        /// and drops all provider objects. The next action therefore builds a fresh provider for
        /// the current code and configures it from scratch.
        /// </summary>
        private void ResetState() {
            this.allowTransferEventOnly = false;
            this.currentAction = 0;
            this.downloadStream = null;
            this.transferMode = 0;
            this.ignoreFileMaskCasing = true;
            this.newVersionOnOverwrite = false;
            this.overwrite = false;
            this.recursiveDirList = false;
            // Clearing pathSegments here and resetting remotePath below keeps both forms of the
            // current directory at root together.
            this.pathSegments.Clear();
            this.serviceProvider = 0;
            this.startByte = 0L;
            this.uploadStream = null;
            this.transferBufferSize = 0;
            amazonS3Provider = null;
            azureBlobProvider = null;
            ftpProvider = null;
            sftpProvider = null;
            backblazeB2Provider = null;
            digitalOceanProvider = null;
            webDavProvider = null;
            googleDriveProvider = null;
            nineProvider = null;
            tenProvider = null;
            thirteenProvider = null;
            fourteenProvider = null;
            pageNavigator = null;
            sevenProvider = null;
            // Clears whichever ConnectionSettings object is held now, so after SetOptions the
            // replacement object is the one emptied.
            this.options.ClearAll();
            this.authorization.Reset();
            // Default pattern for FormatDate: date, a literal T, then time to the second, with no
            // fraction and no zone.
            this.dateFormat.SetTo("yyyy-MM-dd'T'HH:mm:ss");
            this.directoryItems.Clear();
            this.password.Reset();
            this.encryptionIV.Reset();
            this.encryptionKey.Reset();
            this.localFile.Reset();
            this.localHost.Reset();
            this.remoteFile.Reset();
            this.remotePath.Reset();
        }

        /// <summary>
        /// Returns the authorization text, not a platform test; the matching setter is
        /// GetStringLength just below.
        /// </summary>
        public string IsWindowsPlatform() {
            return this.authorization.AsString();
        }

        /// <summary>
        /// Sets the authorization text that PrepareProvider forwards to codes 1, 2, 3, 4, 9 and 10.
        /// </summary>
        public void GetStringLength(string value) {
            this.authorization.SetTo(value);
        }

        /// <summary>
        /// Getter for transferMode, paired with SetTransferMode.
        /// </summary>
        public int IsMacOSX() {
            return this.transferMode;
        }

        public void SetTransferMode(int value) {
            this.transferMode = value;
        }

        /// <summary>
        /// Returns the encryption IV text, the same value the EncryptionIV config entry reads.
        /// </summary>
        public string HasStatus() {
            return this.encryptionIV.AsString();
        }

        public void SetEncryptionIV(string value) {
            this.encryptionIV.SetTo(value);
        }

        /// <summary>
        /// Returns the encryption key text, the same value the EncryptionKey config entry reads.
        /// </summary>
        public string GetLabel() {
            return this.encryptionKey.AsString();
        }

        public void SetEncryptionKey(string value) {
            this.encryptionKey.SetTo(value);
        }

        /// <summary>
        /// Returns the password text that SetPassword stores.
        /// </summary>
        public string GetSyncRoot() {
            return this.password.AsString();
        }

        public void SetPassword(string value) {
            this.password.SetTo(value);
        }

        /// <summary>
        /// True exactly when no action is running, that is when currentAction is 0. It is false
        /// during a Begin call, including any callbacks made while it runs.
        /// </summary>
        public bool GetCodePageMode() {
            return (this.currentAction == 0);
        }

        /// <summary>
        /// Returns the local file path by way of GetCharsetName.
        /// </summary>
        public string GetCodePage() {
            return this.GetCharsetName();
        }

        /// <summary>
        /// Replaces the local file path. SetDownloadStream and SetUploadStream call it with an
        /// empty string to clear the path when a stream is given.
        /// </summary>
        public void SetThreadCulture(string value) {
            this.localFile.SetText(value);
        }

        /// <summary>
        /// Reads the local file path through TextBuffer2.GetValue; GetCodePage and the public path
        /// getter both end here.
        /// </summary>
        public string GetCharsetName() {
            return this.localFile.GetValue();
        }

        /// <summary>
        /// Takes the local file path from another TextBuffer2 through CopyFrom.
        /// </summary>
        public void SetLocalFile(TextBuffer2 value) {
            this.localFile.CopyFrom(value);
        }

        /// <summary>
        /// Returns localHost, the value SetRemoteFileName stores.
        /// </summary>
        public string GetError() {
            return this.localHost.AsString();
        }

        /// <summary>
        /// Sets localHost, not remoteFile. ApplyLocalHost pushes this value into the provider
        /// before each action.
        /// </summary>
        public void SetRemoteFileName(string value) {
            this.localHost.SetTo(value);
        }

        /// <summary>
        /// Returns the overwrite flag.
        /// </summary>
        public bool ThrowPendingErrors() {
            return this.overwrite;
        }

        public void SetOverwrite(bool value) {
            this.overwrite = value;
        }

        /// <summary>
        /// Returns remoteFile, the target or mask for the next action.
        /// </summary>
        public string UpdateIdleMark() {
            return this.remoteFile.AsString();
        }

        /// <summary>
        /// Stores the remote file with every backslash turned into a slash, so "dir\a.txt" is kept
        /// as "dir/a.txt". ResolvePath's absolute-path test therefore sees a leading "/" for paths
        /// written either way.
        /// </summary>
        public void SetRemoteFilePath(string value) {
            this.remoteFile.SetTo(value);
            this.remoteFile.ReplaceAll("\\", "/");
        }

        /// <summary>
        /// Returns the current remote directory text built by ChangeDirectory.
        /// </summary>
        public string GetTimeoutSeconds() {
            return this.remotePath.AsString();
        }

        /// <summary>
        /// Moves the current directory. An empty path or "/" resets to root. An absolute path
        /// replaces all segments with its non-empty parts as written. A relative path is applied
        /// part by part: "." is skipped, ".." drops the last segment, and any other part is
        /// appended. Example: segments [a, b] and path "../c/./d" give [a, c, d] and remotePath
        /// "/a/c/d".
        /// </summary>
        public void ChangeDirectory(string path) {
            TextBuffer newPath = new TextBuffer();
            // Refuses while an action runs, because the Execute methods read remotePath during
            // their work.
            this.CheckNotBusy();
            newPath.SetTo(path);
            // Backslashes become slashes before any test, so "\a\b" is handled as the absolute
            // "/a/b".
            newPath.ReplaceAll("\\", "/");
            // Empty text and a lone "/" both mean root and take the else branch, which empties
            // both the text and the segment list.
            if ((newPath.CharCount() > 0) && !newPath.EqualsIgnoreCase("/")) {
                ValueList parts = new ValueList();
                // Tested on the normalized text before splitting, because SplitPath keeps only
                // non-empty pieces and the parts keep no mark of a leading slash.
                bool isAbsolute = newPath.StartsWithIgnoreCase("/");
                this.SplitPath(newPath.AsString(), "/", parts);
                if (isAbsolute) {
                    // An absolute path discards the current segments, and its parts are copied as
                    // written without treating "." or "..". Thus "/x/../y" becomes remotePath
                    // "/x/../y".
                    this.pathSegments.Clear();
                    for (int i = 0; i < parts.GetCount(); i++) {
                        this.pathSegments.AddText(parts.GetText(i));
                    }
                } else {
                    for (int j = 0; j < parts.GetCount(); j++) {
                        if (this.CompareOrdinal(".", parts.GetText(j)) == 0) {
                            continue;
                        }
                        if (this.CompareOrdinal("..", parts.GetText(j)) == 0) {
                            // A ".." at root throws 604. Segments removed by earlier ".." parts of
                            // the same path stay removed, while remotePath keeps its old text,
                            // because it is rebuilt only after this loop finishes.
                            if (this.pathSegments.GetCount() > 0) {
                                this.pathSegments.RemoveItem(this.pathSegments.GetCount() - 1);
                                continue;
                            }
                            throw new CryptoException(604, "Cannot change to parent directory. The current directory is the root.");
                        } else {
                            this.pathSegments.AddText(parts.GetText(j));
                        }
                    }
                }
                // Rebuilds remotePath as "/" plus each segment in turn. An empty segment list
                // yields the empty string, the same text the root branch stores.
                this.remotePath.Reset();
                for (int k = 0; k < this.pathSegments.GetCount(); k++) {
                    this.remotePath.AppendText("/");
                    this.remotePath.AppendText(this.pathSegments.GetText(k));
                }
            } else {
                this.remotePath.SetTo("");
                this.pathSegments.Clear();
            }
        }

        public int GetServiceProvider() {
            return this.serviceProvider;
        }

        public void SetServiceProvider(int value) {
            // Accepts 0 through 14 except 5 and raises 202 otherwise. Every accepted code has a
            // case in the provider switches. The value is stored without creating a provider; that
            // happens at the next action or provider config entry.
            if (((value < 0) || (value == 5)) || (value >= 15)) throw new CryptoException(202, "Invalid service provider.");
            this.serviceProvider = value;
        }

        public long GetStartByte() {
            return this.startByte;
        }

        /// <summary>
        /// No range check. A negative value still reaches u in PrepareProvider, but it skips both
        /// download checks, which test for exactly zero and for above zero.
        /// </summary>
        public void SetStartByte(long value) {
            this.startByte = value;
        }

        /// <summary>
        /// Returns the live settings object; changes made through it are read at the next
        /// PrepareProvider.
        /// </summary>
        public ConnectionSettings GetOptions() {
            return this.options;
        }

        /// <summary>
        /// Replaces the settings object outright; a later ResetState calls ClearAll on whichever
        /// object is held at that time.
        /// </summary>
        public void SetOptions(ConnectionSettings value) {
            this.options = value;
        }

        /// <summary>
        /// Returns the live list from the last listing; the next BeginList clears it before filling
        /// it again.
        /// </summary>
        public ObjectList GetDirectoryItems() {
            return this.directoryItems;
        }

        public FirewallSettings2 GetFirewall() {
            return this.firewall;
        }

        /// <summary>
        /// A replaced firewall object is what ApplyFirewall compares the provider's settings
        /// against at the next action.
        /// </summary>
        public void SetFirewall(FirewallSettings2 value) {
            this.firewall = value;
        }

        public AuthCredentials GetProxy() {
            return this.proxy;
        }

        /// <summary>
        /// The proxy object is passed to SetProxySettings on the provider in every PrepareProvider
        /// case.
        /// </summary>
        public void SetProxy(AuthCredentials value) {
            this.proxy = value;
        }

        /// <summary>
        /// These two getter and setter pairs hold the local and client certificate objects that
        /// PrepareProvider hands to the provider, whatever their names suggest.
        /// </summary>
        public Certificate4 GetSslCallbackA() {
            return this.localCertificate;
        }

        public void SetSslCallbackA(Certificate4 value) {
            this.localCertificate = value;
        }

        public Certificate4 GetSslCallbackB() {
            return this.clientCertificate;
        }

        public void SetSslCallbackB(Certificate4 value) {
            this.clientCertificate = value;
        }

        /// <summary>
        /// Returns the provider's remote certificate as read during the last PrepareProvider. That
        /// read happens before the action runs, not after it. It stays null until an action has
        /// prepared a provider.
        /// </summary>
        public Certificate4 GetSslCallbackResult() {
            return this.serverCertificate;
        }

        public int GetTransferBufferSize() {
            return this.transferBufferSize;
        }

        /// <summary>
        /// Setter for the value PrepareProvider passes to SetSslProviderKind.
        /// </summary>
        public void SetTransferBufferSize(int value) {
            this.transferBufferSize = value;
        }

        /// <summary>
        /// Public entry to ResetState; it does not call CheckNotBusy.
        /// </summary>
        public void Reset() {
            this.ResetState();
        }

        /// <summary>
        /// Handles this class's own settings first, where IsQuery() means a read and anything else a
        /// write. Any other name goes to the provider for the current service, which is created on
        /// demand.
        /// </summary>
        protected internal override string ApplyConfigProperty(ConfigEntry entry) {
            // Each setting handled here returns an empty string after a write. A read returns the
            // value as text, with booleans formatted by Convert.ToString.
            if (entry.HasName("AllowTransferEventOnly")) {
                if (entry.IsQuery()) return System.Convert.ToString(this.allowTransferEventOnly);
                else {
                    this.allowTransferEventOnly = entry.AsBool();
                    return "";
                }
            } else
            if (entry.HasName("DateFormat")) {
                if (entry.IsQuery()) return this.dateFormat.AsString();
                else {
                    // A new pattern applies only to entries formatted from now on; entries already
                    // in directoryItems keep their earlier text.
                    this.dateFormat.SetTo(entry.Value());
                    return "";
                }
            } else
            if (entry.HasName("EncryptionIV")) {
                // EncryptionIV and EncryptionKey go through the same fields and accessors as the
                // public methods, so both routes always see one value.
                if (entry.IsQuery()) return this.HasStatus();
                else {
                    this.SetEncryptionIV(entry.Value());
                    return "";
                }
            } else
            if (entry.HasName("EncryptionKey")) {
                if (entry.IsQuery()) return this.GetLabel();
                else {
                    this.SetEncryptionKey(entry.Value());
                    return "";
                }
            } else
            if (entry.HasName("IgnoreFileMaskCasing")) {
                if (entry.IsQuery()) return System.Convert.ToString(this.ignoreFileMaskCasing);
                else {
                    this.ignoreFileMaskCasing = entry.AsBool();
                    return "";
                }
            } else
            if (entry.HasName("NewVersionOnOverwrite")) {
                if (entry.IsQuery()) return System.Convert.ToString(this.newVersionOnOverwrite);
                else {
                    this.newVersionOnOverwrite = entry.AsBool();
                    return "";
                }
            } else
            if (entry.HasName("NormalizedFileName") && entry.IsQuery()) {
                // Only a query with this name is handled here; a write named NormalizedFileName
                // falls through to the provider branch below. The query requires service code 3
                // and throws 601 for any other code.
                if (!(this.serviceProvider == 3)) throw new CryptoException(601,"NormalizedFileName can only be used with the GoogleDrive provider.");
                // The index selects an entry from the last listing. A negative or too large index
                // returns an empty string instead of throwing; after a listing of 3 entries, index
                // 3 returns "".
                int index = entry.Index();
                if (((index >= 0) && (index < this.directoryItems.Count))) {
                    // The cast holds because HandleDirEntry adds nothing but DirectoryEntry
                    // objects to directoryItems.
                    return ((DirectoryEntry)(this.directoryItems[index])).NormalizedName();
                } 
                return "";
            } else
            if (entry.HasName("RecursiveDirList")) {
                if (entry.IsQuery()) return System.Convert.ToString(this.recursiveDirList);
                else {
                    this.recursiveDirList = entry.AsBool();
                    return "";
                }
            } else {
                // Any other name goes to the provider for the current code. If needed, that
                // provider is created here with the same wiring PrepareProvider uses. Settings
                // given before the first action therefore land in the provider object that the
                // action will later configure and use.
                switch (this.serviceProvider) {
                    case 0: 
                        if (this.amazonS3Provider == null) {
                            // The host needs the provider and the provider needs the host, so the
                            // host is built first and handed the provider afterwards. Every case
                            // here and in PrepareProvider repeats this two-step wiring.
                            AmazonS3Host amazonS3Host = new AmazonS3Host(this);
                            this.amazonS3Provider = new AmazonS3Provider(amazonS3Host, this.SyncRoot);
                            amazonS3Host.SetProvider(this.amazonS3Provider);
                        }
                        return this.amazonS3Provider.ApplyConfigProperty(entry);
                    case 6: 
                        if (this.azureBlobProvider == null) {
                            ObjectListingEvents listingEvents = new ObjectListingEvents(this);
                            this.azureBlobProvider = new AzureBlobProvider(listingEvents, this.SyncRoot);
                            listingEvents.SetListing(this.azureBlobProvider);
                        }
                        return this.azureBlobProvider.ApplyConfigProperty(entry);
                    case 11: 
                        if (this.ftpProvider == null) {
                            ShareListEvents shareEvents = new ShareListEvents(this);
                            this.ftpProvider = new FtpProvider(shareEvents, this.SyncRoot);
                            shareEvents.SetShareRequest(this.ftpProvider);
                        }
                        return this.ftpProvider.ApplyConfigProperty(entry);
                    case 12: 
                        if (this.backblazeB2Provider == null) {
                            BucketListEvents bucketEvents = new BucketListEvents(this);
                            this.backblazeB2Provider = new BackblazeB2Provider(bucketEvents, this.SyncRoot);
                            bucketEvents.SetBucketRequest(this.backblazeB2Provider);
                        }
                        return this.backblazeB2Provider.ApplyConfigProperty(entry);
                    case 1: 
                        if (this.sftpProvider == null) {
                            ResourceListEvents resourceEvents = new ResourceListEvents(this);
                            this.sftpProvider = new SftpProvider(resourceEvents, this.SyncRoot);
                            resourceEvents.SetResourceRequest(this.sftpProvider);
                        }
                        return this.sftpProvider.ApplyConfigProperty(entry);
                    case 8: 
                        if (this.digitalOceanProvider == null) {
                            DigitalOceanHost digitalOceanHost = new DigitalOceanHost(this);
                            this.digitalOceanProvider = new DigitalOceanProvider(digitalOceanHost, this.SyncRoot);
                            digitalOceanHost.SetProvider(this.digitalOceanProvider);
                        }
                        return this.digitalOceanProvider.ApplyConfigProperty(entry);
                    case 2: 
                        if (this.webDavProvider == null) {
                            SharedLinkListEvents sharedLinkEvents = new SharedLinkListEvents(this);
                            this.webDavProvider = new WebDavProvider(sharedLinkEvents, this.SyncRoot,this);
                            sharedLinkEvents.SetSharedLinkRequest(this.webDavProvider);
                        }
                        return this.webDavProvider.ApplyConfigProperty(entry);
                    case 3: 
                        if (this.googleDriveProvider == null) {
                            GoogleDriveHost googleDriveHost = new GoogleDriveHost(this);
                            this.googleDriveProvider = new GoogleDriveProvider(googleDriveHost, this.SyncRoot, this);
                            googleDriveHost.SetProvider(this.googleDriveProvider);
                        }
                        return this.googleDriveProvider.ApplyConfigProperty(entry);
                    case 9: 
                        if (this.nineProvider == null) {
                            NineHost nineHost = new NineHost(this);
                            this.nineProvider = new NineProvider(nineHost, this.SyncRoot, this);
                            nineHost.SetProvider(this.nineProvider);
                        }
                        return this.nineProvider.ApplyConfigProperty(entry);
                    case 10: 
                        if (this.tenProvider == null) {
                            TenHost tenHost = new TenHost(this);
                            this.tenProvider = new TenProvider(tenHost, this.SyncRoot, this);
                            tenHost.SetProvider(this.tenProvider);
                        }
                        return this.tenProvider.ApplyConfigProperty(entry);
                    case 13: 
                        if (this.thirteenProvider == null) {
                            ThirteenHost thirteenHost = new ThirteenHost(this);
                            this.thirteenProvider = new ThirteenProvider(thirteenHost, this.SyncRoot, this);
                            thirteenHost.SetProvider(this.thirteenProvider);
                        }
                        return this.thirteenProvider.ApplyConfigProperty(entry);
                    case 14: 
                        if (this.fourteenProvider == null) {
                            FourteenHost fourteenHost = new FourteenHost(this);
                            this.fourteenProvider = new FourteenProvider(fourteenHost, this.SyncRoot, this);
                            fourteenHost.SetProvider(this.fourteenProvider);
                        }
                        return this.fourteenProvider.ApplyConfigProperty(entry);
                    case 4: 
                        if (this.pageNavigator == null) {
                            PageNavigatorHost pageNavigatorHost = new PageNavigatorHost(this);
                            this.pageNavigator = new PageNavigator(pageNavigatorHost, this.SyncRoot, this);
                            pageNavigatorHost.SetNavigator(this.pageNavigator);
                        }
                        return this.pageNavigator.ApplyConfigProperty(entry);
                    case 7: 
                        if (this.sevenProvider == null) {
                            SevenHost sevenHost = new SevenHost(this);
                            this.sevenProvider = new SevenProvider(sevenHost, this.SyncRoot);
                            sevenHost.SetProvider(this.sevenProvider);
                        }
                        return this.sevenProvider.ApplyConfigProperty(entry);
                    // SetServiceProvider and ResetState never store a code without a case above,
                    // so this branch is not reached through this class's own setters.
                    default: 
                        return base.ApplyConfigProperty(entry);
                }
            }
        }

        /// <summary>
        /// Deletes one file; a relative path is taken under remotePath by ResolvePath.
        /// </summary>
        public void BeginDeleteFile(string path) {
            this.RunAction(6, path);
        }

        /// <summary>
        /// Downloads remoteFile into localFile or the download stream, depending on which is set.
        /// </summary>
        public void BeginDownload() {
            this.RunAction(4, "");
        }

        /// <summary>
        /// Interrupts only the provider for the current code and does nothing if it has not been
        /// created yet. Providers left from a previous code are not touched.
        /// </summary>
        public override void InterruptSession() {
            switch (this.serviceProvider) {
                case 0: 
                    if (this.amazonS3Provider != null) this.amazonS3Provider.InterruptSession();
                    break;
                case 6: 
                    if (this.azureBlobProvider != null) this.azureBlobProvider.InterruptSession();
                    break;
                case 11: 
                    if (this.ftpProvider != null) this.ftpProvider.InterruptSession();
                    break;
                case 12: 
                    if (this.backblazeB2Provider != null) this.backblazeB2Provider.InterruptSession();
                    break;
                case 1: 
                    if (this.sftpProvider != null) this.sftpProvider.InterruptSession();
                    break;
                case 8: 
                    if (this.digitalOceanProvider != null) this.digitalOceanProvider.InterruptSession();
                    break;
                case 2: 
                    if (this.webDavProvider != null) this.webDavProvider.InterruptSession();
                    break;
                case 3: 
                    if (this.googleDriveProvider != null) this.googleDriveProvider.InterruptSession();
                    break;
                case 9: 
                    if (this.nineProvider != null) this.nineProvider.InterruptSession();
                    break;
                case 10: 
                    if (this.tenProvider != null) this.tenProvider.InterruptSession();
                    break;
                case 13: 
                    if (this.thirteenProvider != null) this.thirteenProvider.InterruptSession();
                    break;
                case 14: 
                    if (this.fourteenProvider != null) this.fourteenProvider.InterruptSession();
                    break;
                case 4: 
                    if (this.pageNavigator != null) this.pageNavigator.InterruptSession();
                    break;
                case 7: 
                    if (this.sevenProvider != null) this.sevenProvider.InterruptSession();
                    break;
            }
        }

        /// <summary>
        /// Lists remotePath, with remoteFile acting as the name mask.
        /// </summary>
        public void BeginList() {
            this.RunAction(7, "");
        }

        /// <summary>
        /// Creates a directory at a path resolved against remotePath; on success remoteFile is set
        /// to the full path.
        /// </summary>
        public void BeginMakeDirectory(string path) {
            this.RunAction(1, path);
        }

        /// <summary>
        /// Removes a directory at a path resolved against remotePath.
        /// </summary>
        public void BeginRemoveDirectory(string path) {
            this.RunAction(2, path);
        }

        /// <summary>
        /// newName is a bare name; the item renamed is remoteFile resolved against remotePath.
        /// </summary>
        public void BeginRename(string newName) {
            this.RunAction(5, newName);
        }

        /// <summary>
        /// Copies remoteFile to destination. Unlike the source, destination is not resolved against
        /// remotePath.
        /// </summary>
        public void BeginCopyFile(string destination) {
            this.RunAction(8, destination);
        }

        /// <summary>
        /// A non-null stream clears localFile so the download goes to the stream. Passing null
        /// keeps whatever localFile holds.
        /// </summary>
        public void SetDownloadStream(StreamAdapter stream) {
            this.downloadStream = stream;
            if (stream != null) this.SetThreadCulture("");
        }

        /// <summary>
        /// Same rule for uploads: a non-null stream clears localFile, and null leaves it unchanged.
        /// </summary>
        public void SetUploadStream(StreamAdapter stream) {
            this.uploadStream = stream;
            if (stream != null) this.SetThreadCulture("");
        }

        /// <summary>
        /// Uploads from localFile or the upload stream to remoteFile.
        /// </summary>
        public void BeginUpload() {
            this.RunAction(3, "");
        }

        /// <summary>
        /// Common path for every Begin method: refuse if busy, record the action code, configure
        /// the provider, then dispatch. The finally block returns currentAction to 0 even when the
        /// provider or a check throws, so a failed action never leaves the client busy.
        /// </summary>
        private void RunAction(int action, string argument) {
            this.CheckNotBusy();
            // Set before any provider work, so callbacks raised during the action see it.
            // HandleDirEntry records entries only while this is 7.
            this.currentAction = action;
            try {
                // Runs before the Execute method's own checks. The provider is created and
                // configured even when the action then throws, for example for a missing remote
                // file.
                this.PrepareProvider();
                switch (this.currentAction) {
                    case 6: 
                        this.ExecuteDeleteFile(argument);
                        break;
                    case 4: 
                        this.ExecuteDownload();
                        break;
                    case 7: 
                        this.ExecuteList();
                        break;
                    case 1: 
                        this.ExecuteMakeDirectory(argument);
                        break;
                    case 2: 
                        this.ExecuteRemoveDirectory(argument);
                        break;
                    case 5: 
                        this.ExecuteRename(argument);
                        break;
                    case 3: 
                        this.ExecuteUpload();
                        break;
                    case 8: 
                        this.ExecuteCopyFile(argument);
                        break;
                }
            } finally {
                this.currentAction = 0;
            }
        }

        /// <summary>
        /// Creates the provider for the current code if needed and copies the current settings into
        /// it before every action, so changes made between actions take effect. Each case first
        /// applies firewall, proxy, client and local certificates and transferBufferSize, then
        /// reads back the remote certificate. The credential mapping that follows differs per code.
        /// Next come transferMode, password/IV/key text, overwrite, local host, local file and
        /// start byte, then the timeout.
        /// </summary>
        private void PrepareProvider() {
            switch (this.serviceProvider) {
                case 0: 
                    if (this.amazonS3Provider == null) {
                        AmazonS3Host amazonS3Host = new AmazonS3Host(this);
                        this.amazonS3Provider = new AmazonS3Provider(amazonS3Host, this.SyncRoot);
                        amazonS3Host.SetProvider(this.amazonS3Provider);
                    }
                    // ApplyFirewall and ApplyLocalHost disconnect the provider and retry when
                    // setting a changed value throws a CryptoException with code 211.
                    this.ApplyFirewall(this.amazonS3Provider);
                    this.amazonS3Provider.SetProxySettings(this.proxy);
                    this.amazonS3Provider.SetClientCertificate(this.clientCertificate);
                    this.amazonS3Provider.SetLocalCertificate(this.localCertificate);
                    this.amazonS3Provider.SetSslProviderKind(this.transferBufferSize);
                    // Captured before the action runs, so it reflects whatever remote certificate
                    // the provider holds from an earlier connection.
                    this.serverCertificate = this.amazonS3Provider.GetRemoteCertificate();
                    // For code 0, the connection UserName becomes the access key and
                    // CertificatePath the secret key. Codes 7, 8, 13 and 14 use the same mapping.
                    this.amazonS3Provider.SetAccessKeySetting(this.options.GetUserName());
                    this.amazonS3Provider.SetSecretKeySetting(this.options.GetCertificatePath());
                    this.amazonS3Provider.n(this.transferMode);
                    ((IEngineOptions)this.amazonS3Provider).SetThreadUICulture(this.password.AsString());
                    ((IEngineOptions)this.amazonS3Provider).SetThreadCulture(this.encryptionIV.AsString());
                    ((IEngineOptions)this.amazonS3Provider).GetStringLength(this.encryptionKey.AsString());
                    this.amazonS3Provider.X(this.overwrite);
                    this.ApplyLocalHost(this.amazonS3Provider);
                    this.amazonS3Provider.M(this.localFile);
                    ((IEngineOptions)this.amazonS3Provider).u(this.startByte);
                    // The timeout is read from the ExpectSession base through a cast. This class's
                    // own GetTimeoutSeconds returns remotePath instead.
                    this.amazonS3Provider.SetTimeoutSeconds(((ExpectSession)this).GetTimeoutSeconds());
                    break;
                case 6: 
                    if (this.azureBlobProvider == null) {
                        ObjectListingEvents listingEvents = new ObjectListingEvents(this);
                        this.azureBlobProvider = new AzureBlobProvider(listingEvents, this.SyncRoot);
                        listingEvents.SetListing(this.azureBlobProvider);
                    }
                    this.ApplyFirewall(this.azureBlobProvider);
                    this.azureBlobProvider.SetProxySettings(this.proxy);
                    this.azureBlobProvider.SetClientCertificate(this.clientCertificate);
                    this.azureBlobProvider.SetLocalCertificate(this.localCertificate);
                    this.azureBlobProvider.SetSslProviderKind(this.transferBufferSize);
                    this.serverCertificate = this.azureBlobProvider.GetRemoteCertificate();
                    ((BlobStorageClient)this.azureBlobProvider).GetStringLength(this.options.GetUserName());
                    // Code 6 passes UserName through BlobStorageClient's GetStringLength just
                    // above and the connection Password to UseAccount.
                    this.azureBlobProvider.UseAccount(this.options.GetPassword());
                    this.azureBlobProvider.n(this.transferMode);
                    ((IEngineOptions)this.azureBlobProvider).SetThreadUICulture(this.password.AsString());
                    ((IEngineOptions)this.azureBlobProvider).SetThreadCulture(this.encryptionIV.AsString());
                    ((IEngineOptions)this.azureBlobProvider).GetStringLength(this.encryptionKey.AsString());
                    this.azureBlobProvider.X(this.overwrite);
                    this.ApplyLocalHost(this.azureBlobProvider);
                    this.azureBlobProvider.M(this.localFile);
                    // The prefix for code 6 is reset to an empty string on every action.
                    this.azureBlobProvider.UsePrefix("");
                    this.azureBlobProvider.u(this.startByte);
                    this.azureBlobProvider.SetTimeoutSeconds(((ExpectSession)this).GetTimeoutSeconds());
                    break;
                case 11: 
                    if (this.ftpProvider == null) {
                        ShareListEvents shareEvents = new ShareListEvents(this);
                        this.ftpProvider = new FtpProvider(shareEvents, this.SyncRoot);
                        shareEvents.SetShareRequest(this.ftpProvider);
                    }
                    this.ApplyFirewall(this.ftpProvider);
                    this.ftpProvider.SetProxySettings(this.proxy);
                    this.ftpProvider.SetClientCertificate(this.clientCertificate);
                    this.ftpProvider.SetLocalCertificate(this.localCertificate);
                    this.ftpProvider.SetSslProviderKind(this.transferBufferSize);
                    this.serverCertificate = this.ftpProvider.GetRemoteCertificate();
                    // Code 11 maps UserName to UseAccount and Password to UseAccessKey.
                    this.ftpProvider.UseAccount(this.options.GetUserName());
                    this.ftpProvider.UseAccessKey(this.options.GetPassword());
                    ((IEngineOptions)this.ftpProvider).n(this.transferMode);
                    ((IEngineOptions)this.ftpProvider).SetThreadUICulture(this.password.AsString());
                    ((IEngineOptions)this.ftpProvider).SetThreadCulture(this.encryptionIV.AsString());
                    ((IEngineOptions)this.ftpProvider).GetStringLength(this.encryptionKey.AsString());
                    this.ftpProvider.X(this.overwrite);
                    this.ApplyLocalHost(this.ftpProvider);
                    this.ftpProvider.M(this.localFile);
                    this.ftpProvider.u(this.startByte);
                    this.ftpProvider.SetTimeoutSeconds(((ExpectSession)this).GetTimeoutSeconds());
                    break;
                case 12: 
                    if (this.backblazeB2Provider == null) {
                        BucketListEvents bucketEvents = new BucketListEvents(this);
                        this.backblazeB2Provider = new BackblazeB2Provider(bucketEvents, this.SyncRoot);
                        bucketEvents.SetBucketRequest(this.backblazeB2Provider);
                    }
                    this.ApplyFirewall(this.backblazeB2Provider);
                    this.backblazeB2Provider.SetProxySettings(this.proxy);
                    this.backblazeB2Provider.SetClientCertificate(this.clientCertificate);
                    this.backblazeB2Provider.SetLocalCertificate(this.localCertificate);
                    this.backblazeB2Provider.SetSslProviderKind(this.transferBufferSize);
                    this.serverCertificate = this.backblazeB2Provider.GetRemoteCertificate();
                    ((BackblazeOptions)this.backblazeB2Provider).SetApplicationKeyId(this.options.GetHost());
                    ((BackblazeOptions)this.backblazeB2Provider).SetApplicationKey(this.options.GetAuthSource());
                    // Code 12 took its key id from Host and its key from AuthSource just above.
                    // Its password, IV and key go through its own methods below rather than
                    // through IEngineOptions.
                    this.backblazeB2Provider.n(this.transferMode);
                    this.backblazeB2Provider.ChangeEncryptionPassword(this.password.AsString());
                    this.backblazeB2Provider.y(this.encryptionIV.AsString());
                    this.backblazeB2Provider.H(this.encryptionKey.AsString());
                    this.backblazeB2Provider.X(this.overwrite);
                    this.backblazeB2Provider.M(this.localFile);
                    this.ApplyLocalHost(this.backblazeB2Provider);
                    ((IEngineOptions)this.backblazeB2Provider).u(this.startByte);
                    this.backblazeB2Provider.SetTimeoutSeconds(((ExpectSession)this).GetTimeoutSeconds());
                    break;
                case 1: 
                    if (this.sftpProvider == null) {
                        ResourceListEvents resourceEvents = new ResourceListEvents(this);
                        this.sftpProvider = new SftpProvider(resourceEvents, this.SyncRoot);
                        resourceEvents.SetResourceRequest(this.sftpProvider);
                    }
                    this.ApplyFirewall(this.sftpProvider);
                    this.sftpProvider.SetProxySettings(this.proxy);
                    this.sftpProvider.SetClientCertificate(this.clientCertificate);
                    this.sftpProvider.SetLocalCertificate(this.localCertificate);
                    this.sftpProvider.SetSslProviderKind(this.transferBufferSize);
                    this.serverCertificate = this.sftpProvider.GetRemoteCertificate();
                    // Code 1 authenticates with the authorization text, not with values from
                    // ConnectionSettings.
                    this.sftpProvider.SetAuthorizationToken(this.authorization.AsString());
                    this.sftpProvider.n(this.transferMode);
                    // Code 1 passes the password to i, while most other codes pass it to
                    // SetThreadUICulture through IEngineOptions.
                    this.sftpProvider.i(this.password.AsString());
                    ((IEngineOptions)this.sftpProvider).SetThreadCulture(this.encryptionIV.AsString());
                    ((IEngineOptions)this.sftpProvider).GetStringLength(this.encryptionKey.AsString());
                    this.sftpProvider.X(this.overwrite);
                    this.sftpProvider.M(this.localFile);
                    this.ApplyLocalHost(this.sftpProvider);
                    this.sftpProvider.u(this.startByte);
                    this.sftpProvider.SetTimeoutSeconds(((ExpectSession)this).GetTimeoutSeconds());
                    break;
                case 8: 
                    if (this.digitalOceanProvider == null) {
                        DigitalOceanHost digitalOceanHost = new DigitalOceanHost(this);
                        this.digitalOceanProvider = new DigitalOceanProvider(digitalOceanHost, this.SyncRoot);
                        digitalOceanHost.SetProvider(this.digitalOceanProvider);
                    }
                    this.ApplyFirewall(this.digitalOceanProvider);
                    this.digitalOceanProvider.SetProxySettings(this.proxy);
                    this.digitalOceanProvider.SetClientCertificate(this.clientCertificate);
                    this.digitalOceanProvider.SetLocalCertificate(this.localCertificate);
                    this.digitalOceanProvider.SetSslProviderKind(this.transferBufferSize);
                    this.serverCertificate = this.digitalOceanProvider.GetRemoteCertificate();
                    this.digitalOceanProvider.SetAccessKeySetting(this.options.GetUserName());
                    this.digitalOceanProvider.SetSecretKeySetting(this.options.GetCertificatePath());
                    this.digitalOceanProvider.n(this.transferMode);
                    ((IEngineOptions)this.digitalOceanProvider).SetThreadUICulture(this.password.AsString());
                    ((IEngineOptions)this.digitalOceanProvider).SetThreadCulture(this.encryptionIV.AsString());
                    ((IEngineOptions)this.digitalOceanProvider).GetStringLength(this.encryptionKey.AsString());
                    this.digitalOceanProvider.X(this.overwrite);
                    this.ApplyLocalHost(this.digitalOceanProvider);
                    this.digitalOceanProvider.M(this.localFile);
                    ((IEngineOptions)this.digitalOceanProvider).u(this.startByte);
                    this.digitalOceanProvider.SetTimeoutSeconds(((ExpectSession)this).GetTimeoutSeconds());
                    break;
                case 2: 
                    if (this.webDavProvider == null) {
                        SharedLinkListEvents sharedLinkEvents = new SharedLinkListEvents(this);
                        this.webDavProvider = new WebDavProvider(sharedLinkEvents, this.SyncRoot,this);
                        sharedLinkEvents.SetSharedLinkRequest(this.webDavProvider);
                    }
                    this.ApplyFirewall(this.webDavProvider);
                    this.webDavProvider.SetProxySettings(this.proxy);
                    this.webDavProvider.SetClientCertificate(this.clientCertificate);
                    this.webDavProvider.SetLocalCertificate(this.localCertificate);
                    this.webDavProvider.SetSslProviderKind(this.transferBufferSize);
                    this.serverCertificate = this.webDavProvider.GetRemoteCertificate();
                    // Code 2 also authenticates with the authorization text; its key goes to H
                    // rather than through IEngineOptions.
                    this.webDavProvider.SetAuthorizationToken(this.authorization.AsString());
                    ((IEngineOptions)this.webDavProvider).n(this.transferMode);
                    ((IEngineOptions)this.webDavProvider).SetThreadUICulture(this.password.AsString());
                    ((IEngineOptions)this.webDavProvider).SetThreadCulture(this.encryptionIV.AsString());
                    this.webDavProvider.H(this.encryptionKey.AsString());
                    this.webDavProvider.M(this.localFile);
                    this.ApplyLocalHost(this.webDavProvider);
                    this.webDavProvider.X(this.overwrite);
                    this.webDavProvider.u(this.startByte);
                    this.webDavProvider.SetTimeoutSeconds(((ExpectSession)this).GetTimeoutSeconds());
                    break;
                case 3: 
                    if (this.googleDriveProvider == null) {
                        GoogleDriveHost googleDriveHost = new GoogleDriveHost(this);
                        this.googleDriveProvider = new GoogleDriveProvider(googleDriveHost, this.SyncRoot, this);
                        googleDriveHost.SetProvider(this.googleDriveProvider);
                    }
                    this.ApplyFirewall(this.googleDriveProvider);
                    this.googleDriveProvider.SetProxySettings(this.proxy);
                    this.googleDriveProvider.SetClientCertificate(this.clientCertificate);
                    this.googleDriveProvider.SetLocalCertificate(this.localCertificate);
                    this.googleDriveProvider.SetSslProviderKind(this.transferBufferSize);
                    this.serverCertificate = this.googleDriveProvider.GetRemoteCertificate();
                    // Code 3 authenticates with the authorization text as well.
                    this.googleDriveProvider.SetAuthorizationToken(this.authorization.AsString());
                    this.googleDriveProvider.n(this.transferMode);
                    this.googleDriveProvider.i(this.password.AsString());
                    ((IEngineOptions)this.googleDriveProvider).SetThreadCulture(this.encryptionIV.AsString());
                    this.googleDriveProvider.H(this.encryptionKey.AsString());
                    this.googleDriveProvider.M(this.localFile);
                    this.ApplyLocalHost(this.googleDriveProvider);
                    ((IEngineOptions)this.googleDriveProvider).SetSynchronizeEvents(this.overwrite);
                    this.googleDriveProvider.u(this.startByte);
                    this.googleDriveProvider.SetTimeoutSeconds(((ExpectSession)this).GetTimeoutSeconds());
                    break;
                case 9: 
                    if (this.nineProvider == null) {
                        NineHost nineHost = new NineHost(this);
                        this.nineProvider = new NineProvider(nineHost, this.SyncRoot, this);
                        nineHost.SetProvider(this.nineProvider);
                    }
                    this.ApplyFirewall(this.nineProvider);
                    this.nineProvider.SetProxySettings(this.proxy);
                    this.nineProvider.SetClientCertificate(this.clientCertificate);
                    this.nineProvider.SetLocalCertificate(this.localCertificate);
                    this.nineProvider.SetSslProviderKind(this.transferBufferSize);
                    this.serverCertificate = this.nineProvider.GetRemoteCertificate();
                    ((GenericProviderBase<ProviderContainer, ProviderItem, ProviderResult>)this.nineProvider).SetAccessKeySetting(this.options.GetUserName());
                    // Code 9 sets an access key (just above), the authorization text and a secret
                    // key, and later takes a project id from AppName.
                    this.nineProvider.SetAuthorizationToken(this.authorization.AsString());
                    this.nineProvider.SetSecretKeySetting(this.options.GetCertificatePath());
                    this.nineProvider.n(this.transferMode);
                    ((IEngineOptions)this.nineProvider).SetThreadUICulture(this.password.AsString());
                    ((IEngineOptions)this.nineProvider).SetThreadCulture(this.encryptionIV.AsString());
                    ((IEngineOptions)this.nineProvider).GetStringLength(this.encryptionKey.AsString());
                    this.nineProvider.X(this.overwrite);
                    this.ApplyLocalHost(this.nineProvider);
                    this.nineProvider.M(this.localFile);
                    this.nineProvider.SetProjectId(this.options.GetAppName());
                    ((IEngineOptions)this.nineProvider).u(this.startByte);
                    this.nineProvider.SetTimeoutSeconds(((ExpectSession)this).GetTimeoutSeconds());
                    break;
                case 10: 
                    if (this.tenProvider == null) {
                        TenHost tenHost = new TenHost(this);
                        this.tenProvider = new TenProvider(tenHost, this.SyncRoot, this);
                        tenHost.SetProvider(this.tenProvider);
                    }
                    this.ApplyFirewall(this.tenProvider);
                    this.tenProvider.SetProxySettings(this.proxy);
                    this.tenProvider.SetClientCertificate(this.clientCertificate);
                    this.tenProvider.SetLocalCertificate(this.localCertificate);
                    this.tenProvider.SetSslProviderKind(this.transferBufferSize);
                    this.serverCertificate = this.tenProvider.GetRemoteCertificate();
                    // Code 10 draws AuthMechanism, Database, ReplicaSet and ProxyHost from
                    // ConnectionSettings, in addition to the authorization text.
                    this.tenProvider.UseAuthMechanism(this.options.GetAuthMechanism());
                    this.tenProvider.SetAuthorization(this.authorization.AsString());
                    this.tenProvider.n(this.transferMode);
                    ((IEngineOptions)this.tenProvider).SetThreadUICulture(this.password.AsString());
                    ((IEngineOptions)this.tenProvider).SetThreadCulture(this.encryptionIV.AsString());
                    ((IEngineOptions)this.tenProvider).GetStringLength(this.encryptionKey.AsString());
                    this.tenProvider.X(this.overwrite);
                    this.ApplyLocalHost(this.tenProvider);
                    this.tenProvider.M(this.localFile);
                    this.tenProvider.SetUser(this.options.GetDatabase());
                    this.tenProvider.u(this.startByte);
                    this.tenProvider.i(this.options.GetReplicaSet());
                    this.tenProvider.y(this.options.GetProxyHost());
                    this.tenProvider.SetTimeoutSeconds(((ExpectSession)this).GetTimeoutSeconds());
                    break;
                case 13: 
                    if (this.thirteenProvider == null) {
                        ThirteenHost thirteenHost = new ThirteenHost(this);
                        this.thirteenProvider = new ThirteenProvider(thirteenHost, this.SyncRoot, this);
                        thirteenHost.SetProvider(this.thirteenProvider);
                    }
                    this.ApplyFirewall(this.thirteenProvider);
                    this.thirteenProvider.SetProxySettings(this.proxy);
                    this.thirteenProvider.SetClientCertificate(this.clientCertificate);
                    this.thirteenProvider.SetLocalCertificate(this.localCertificate);
                    this.thirteenProvider.SetSslProviderKind(this.transferBufferSize);
                    this.serverCertificate = this.thirteenProvider.GetRemoteCertificate();
                    this.thirteenProvider.SetAccessKeySetting(this.options.GetUserName());
                    this.thirteenProvider.SetSecretKeySetting(this.options.GetCertificatePath());
                    this.thirteenProvider.n(this.transferMode);
                    ((IEngineOptions)this.thirteenProvider).SetThreadUICulture(this.password.AsString());
                    ((IEngineOptions)this.thirteenProvider).SetThreadCulture(this.encryptionIV.AsString());
                    ((IEngineOptions)this.thirteenProvider).GetStringLength(this.encryptionKey.AsString());
                    this.thirteenProvider.X(this.overwrite);
                    this.ApplyLocalHost(this.thirteenProvider);
                    this.thirteenProvider.M(this.localFile);
                    ((IEngineOptions)this.thirteenProvider).u(this.startByte);
                    this.thirteenProvider.SetTimeoutSeconds(((ExpectSession)this).GetTimeoutSeconds());
                    break;
                case 14: 
                    if (this.fourteenProvider == null) {
                        FourteenHost fourteenHost = new FourteenHost(this);
                        this.fourteenProvider = new FourteenProvider(fourteenHost, this.SyncRoot, this);
                        fourteenHost.SetProvider(this.fourteenProvider);
                    }
                    this.ApplyFirewall(this.fourteenProvider);
                    this.fourteenProvider.SetProxySettings(this.proxy);
                    this.fourteenProvider.SetClientCertificate(this.clientCertificate);
                    this.fourteenProvider.SetLocalCertificate(this.localCertificate);
                    this.fourteenProvider.SetSslProviderKind(this.transferBufferSize);
                    this.serverCertificate = this.fourteenProvider.GetRemoteCertificate();
                    this.fourteenProvider.SetAccessKeySetting(this.options.GetUserName());
                    this.fourteenProvider.SetSecretKeySetting(this.options.GetCertificatePath());
                    this.fourteenProvider.n(this.transferMode);
                    ((IEngineOptions)this.fourteenProvider).SetThreadUICulture(this.password.AsString());
                    ((IEngineOptions)this.fourteenProvider).SetThreadCulture(this.encryptionIV.AsString());
                    ((IEngineOptions)this.fourteenProvider).GetStringLength(this.encryptionKey.AsString());
                    this.fourteenProvider.X(this.overwrite);
                    this.ApplyLocalHost(this.fourteenProvider);
                    this.fourteenProvider.M(this.localFile);
                    ((IEngineOptions)this.fourteenProvider).u(this.startByte);
                    this.fourteenProvider.SetTimeoutSeconds(((ExpectSession)this).GetTimeoutSeconds());
                    break;
                case 4: 
                    if (this.pageNavigator == null) {
                        PageNavigatorHost pageNavigatorHost = new PageNavigatorHost(this);
                        this.pageNavigator = new PageNavigator(pageNavigatorHost, this.SyncRoot, this);
                        pageNavigatorHost.SetNavigator(this.pageNavigator);
                    }
                    this.ApplyFirewall(this.pageNavigator);
                    this.pageNavigator.SetProxySettings(this.proxy);
                    this.pageNavigator.SetClientCertificate(this.clientCertificate);
                    this.pageNavigator.SetLocalCertificate(this.localCertificate);
                    this.pageNavigator.SetSslProviderKind(this.transferBufferSize);
                    this.serverCertificate = this.pageNavigator.GetRemoteCertificate();
                    // Code 4 uses the authorization text and passes password and IV to i and y.
                    this.pageNavigator.SetAuthorizationToken(this.authorization.AsString());
                    this.pageNavigator.n(this.transferMode);
                    this.pageNavigator.i(this.password.AsString());
                    this.pageNavigator.y(this.encryptionIV.AsString());
                    ((IEngineOptions)this.pageNavigator).GetStringLength(this.encryptionKey.AsString());
                    this.pageNavigator.M(this.localFile);
                    this.ApplyLocalHost(this.pageNavigator);
                    this.pageNavigator.X(this.overwrite);
                    this.pageNavigator.u(this.startByte);
                    this.pageNavigator.SetTimeoutSeconds(((ExpectSession)this).GetTimeoutSeconds());
                    break;
                case 7: 
                    if (this.sevenProvider == null) {
                        SevenHost sevenHost = new SevenHost(this);
                        this.sevenProvider = new SevenProvider(sevenHost, this.SyncRoot);
                        sevenHost.SetProvider(this.sevenProvider);
                    }
                    this.ApplyFirewall(this.sevenProvider);
                    this.sevenProvider.SetProxySettings(this.proxy);
                    this.sevenProvider.SetClientCertificate(this.clientCertificate);
                    this.sevenProvider.SetLocalCertificate(this.localCertificate);
                    this.sevenProvider.SetSslProviderKind(this.transferBufferSize);
                    this.serverCertificate = this.sevenProvider.GetRemoteCertificate();
                    this.sevenProvider.SetAccessKeySetting(this.options.GetUserName());
                    this.sevenProvider.SetSecretKeySetting(this.options.GetCertificatePath());
                    this.sevenProvider.n(this.transferMode);
                    ((IEngineOptions)this.sevenProvider).SetThreadUICulture(this.password.AsString());
                    ((IEngineOptions)this.sevenProvider).SetThreadCulture(this.encryptionIV.AsString());
                    ((IEngineOptions)this.sevenProvider).GetStringLength(this.encryptionKey.AsString());
                    this.sevenProvider.X(this.overwrite);
                    this.ApplyLocalHost(this.sevenProvider);
                    this.sevenProvider.M(this.localFile);
                    ((IEngineOptions)this.sevenProvider).u(this.startByte);
                    this.sevenProvider.SetTimeoutSeconds(((ExpectSession)this).GetTimeoutSeconds());
                    break;
                default: 
                    // Not reached through SetServiceProvider; raises 601 if the code has no
                    // provider case.
                    throw new CryptoException(601, "The specified ServiceProvider is not supported.");
            }
        }

        /// <summary>
        /// Pushes the firewall settings to a provider only when they differ. The provider's label
        /// is first overwritten with ours, so a label difference alone does not count as a change.
        /// If setting throws a CryptoException with code 211, the change is logged, the provider is
        /// disconnected and the settings are set again. A CryptoException with any other code is
        /// caught and nothing further happens.
        /// </summary>
        private void ApplyFirewall(HttpClientImpl client) {
            client.GetFirewallSettings().SetLabel(this.firewall.GetLabel());
            if (client.GetFirewallSettings().Equals(this.firewall)) return;
            try {
                client.SetFirewallSettings(this.firewall);
            } catch (CryptoException ex) {
                if (ex.Code() == 211) {
                    this.FireLog(1, "Firewall changed, disconnect the current connection", "Info");
                    client.DisconnectNow();
                    client.SetFirewallSettings(this.firewall);
                }
            }
        }

        /// <summary>
        /// Same pattern for the local host text, which is compared directly with the provider's
        /// localHost field before any change is attempted.
        /// </summary>
        private void ApplyLocalHost(HttpClientImpl client) {
            if (client.localHost.Equals(this.localHost.AsString())) return;
            try {
                client.SetLocalHost(this.localHost.AsString());
            } catch (CryptoException ex) {
                if (ex.Code() == 211) {
                    this.FireLog(1, "LocalHost changed, disconnect the current connection", "Info");
                    client.DisconnectNow();
                    client.SetLocalHost(this.localHost.AsString());
                }
            }
        }

        /// <summary>
        /// Deletes the resolved path. Codes 0, 7 and 8 split it into a bucket and a key, require a
        /// bucket, select it and delete the key; the other codes take the full path. Example:
        /// remotePath "/docs" and path "a.txt" resolve to "/docs/a.txt". If the split gives bucket
        /// "docs", DeleteObject receives the rest.
        /// </summary>
        private void ExecuteDeleteFile(string path) {
            TextBuffer fullPath = new TextBuffer();
            this.ResolvePath(path, this.remotePath.AsString(), fullPath);
            switch (this.serviceProvider) {
                case 0: 
                    TextBuffer s3Bucket = new TextBuffer();
                    TextBuffer s3Key = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), s3Bucket, s3Key, true);
                    // A path at root leaves the bucket part empty and raises 604 before any
                    // provider call.
                    this.RequireRemotePath(s3Bucket);
                    this.amazonS3Provider.SetBucketSetting(s3Bucket.AsString());
                    this.amazonS3Provider.DeleteObject(s3Key.AsString());
                    break;
                case 6: 
                    this.azureBlobProvider.DeletePath(fullPath.AsString());
                    break;
                case 11: 
                    this.ftpProvider.DeletePath(fullPath.AsString());
                    break;
                case 12: 
                    this.backblazeB2Provider.DeletePath(fullPath.AsString());
                    break;
                case 1: 
                    // Code 1 deletes through H, the same call ExecuteUpload makes to remove an
                    // existing file before overwriting.
                    this.sftpProvider.H(fullPath.AsString());
                    break;
                case 8: 
                    TextBuffer oceanBucket = new TextBuffer();
                    TextBuffer oceanKey = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), oceanBucket, oceanKey, true);
                    this.RequireRemotePath(oceanBucket);
                    this.digitalOceanProvider.SetBucketSetting(oceanBucket.AsString());
                    this.digitalOceanProvider.DeleteObject(oceanKey.AsString());
                    break;
                case 2: 
                    this.webDavProvider.o(fullPath.AsString());
                    break;
                case 3: 
                    this.googleDriveProvider.DeletePath(fullPath.AsString());
                    break;
                case 9: 
                    this.nineProvider.DeleteAt(fullPath.AsString());
                    break;
                case 10: 
                    this.tenProvider.DeletePath(fullPath.AsString());
                    break;
                case 13: 
                    this.thirteenProvider.DeleteAt(fullPath.AsString());
                    break;
                case 14: 
                    this.fourteenProvider.DeleteAt(fullPath.AsString());
                    break;
                case 4: 
                    this.pageNavigator.SetRemotePath(fullPath.AsString());
                    break;
                case 7: 
                    TextBuffer sevenBucket = new TextBuffer();
                    TextBuffer sevenKey = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), sevenBucket, sevenKey, true);
                    this.RequireRemotePath(sevenBucket);
                    this.sevenProvider.SetBucketSetting(sevenBucket.AsString());
                    this.sevenProvider.DeleteObject(sevenKey.AsString());
                    break;
            }
        }

        /// <summary>
        /// Checks the settings, resolves remoteFile against remotePath, and starts the provider
        /// download. In every case the download stream, possibly null, is handed over with E before
        /// the download call.
        /// </summary>
        private void ExecuteDownload() {
            TextBuffer fullPath = new TextBuffer();
            // A remote file is always required; an empty one raises 604.
            if (this.remoteFile.CharCount() == 0) throw new CryptoException(604, "Please specify a remote file for download.");
            // A local file or stream is required unless allowTransferEventOnly is true, in which
            // case neither is needed and 611 is not raised here.
            if (!this.allowTransferEventOnly && (this.localFile.Length() == 0) && (this.downloadStream == null)) throw new CryptoException(611, "Please specify a local file for download");
            // A download from offset zero into an existing local file needs Overwrite. The check
            // is skipped when no local path is set, as with a stream.
            if (((this.startByte == 0)) && (this.localFile.Length() > 0) && this.LocalFileExists(this.localFile) && !this.overwrite) throw new CryptoException(608, "LocalFile already exists and Overwrite is False.");
            // A resumed download (StartByte > 0) needs the local file to exist already. This only
            // applies when no download stream, password, key or IV is set.
            if (((this.startByte > 0)) && (this.downloadStream == null) && (this.password.CharCount() == 0) && (this.encryptionKey.CharCount() == 0) && (this.encryptionIV.CharCount() == 0) && !this.LocalFileExists(this.localFile)) throw new CryptoException(611, "Local file does not exist and StartByte > 0.");
            // remoteFile may be absolute or relative; a relative one is placed under remotePath.
            this.ResolvePath(this.remoteFile.AsString(), this.remotePath.AsString(), fullPath);
            switch (this.serviceProvider) {
                case 0: 
                    TextBuffer s3Bucket = new TextBuffer();
                    TextBuffer s3Key = new TextBuffer();
                    this.amazonS3Provider.E(this.downloadStream);
                    // For bucket services a path with no bucket part fails RequireRemotePath with
                    // 604 before any request is made.
                    IEngineOptions.SplitPathAt(fullPath.AsString(), s3Bucket, s3Key, true);
                    this.RequireRemotePath(s3Bucket);
                    this.amazonS3Provider.SetBucketSetting(s3Bucket.AsString());
                    this.amazonS3Provider.GetObject(s3Key.AsString());
                    break;
                case 6: 
                    this.azureBlobProvider.E(this.downloadStream);
                    this.azureBlobProvider.DownloadPath(fullPath.AsString());
                    break;
                case 11: 
                    this.ftpProvider.E(this.downloadStream);
                    this.ftpProvider.DownloadPath(fullPath.AsString());
                    break;
                case 12: 
                    this.backblazeB2Provider.E(this.downloadStream);
                    this.backblazeB2Provider.DownloadPath(fullPath.AsString());
                    break;
                case 1: 
                    this.sftpProvider.E(this.downloadStream);
                    this.sftpProvider.Download(fullPath.AsString());
                    break;
                case 8: 
                    TextBuffer oceanBucket = new TextBuffer();
                    TextBuffer oceanKey = new TextBuffer();
                    this.digitalOceanProvider.E(this.downloadStream);
                    IEngineOptions.SplitPathAt(fullPath.AsString(), oceanBucket, oceanKey, true);
                    this.RequireRemotePath(oceanBucket);
                    this.digitalOceanProvider.SetBucketSetting(oceanBucket.AsString());
                    this.digitalOceanProvider.GetObject(oceanKey.AsString());
                    break;
                case 2: 
                    this.webDavProvider.E(this.downloadStream);
                    this.webDavProvider.b(fullPath.AsString());
                    break;
                case 3: 
                    this.googleDriveProvider.E(this.downloadStream);
                    this.googleDriveProvider.DownloadPath(fullPath.AsString());
                    break;
                case 9: 
                    this.nineProvider.E(this.downloadStream);
                    this.nineProvider.DownloadAt(fullPath.AsString());
                    break;
                case 10: 
                    this.tenProvider.E(this.downloadStream);
                    this.tenProvider.M(fullPath.AsString());
                    break;
                case 13: 
                    this.thirteenProvider.E(this.downloadStream);
                    this.thirteenProvider.DownloadAt(fullPath.AsString());
                    break;
                case 14: 
                    this.fourteenProvider.E(this.downloadStream);
                    this.fourteenProvider.DownloadAt(fullPath.AsString());
                    break;
                case 4: 
                    this.pageNavigator.E(this.downloadStream);
                    this.pageNavigator.ReplaceWith(fullPath.AsString());
                    break;
                case 7: 
                    TextBuffer sevenBucket = new TextBuffer();
                    TextBuffer sevenKey = new TextBuffer();
                    this.sevenProvider.E(this.downloadStream);
                    IEngineOptions.SplitPathAt(fullPath.AsString(), sevenBucket, sevenKey, true);
                    this.RequireRemotePath(sevenBucket);
                    this.sevenProvider.SetBucketSetting(sevenBucket.AsString());
                    this.sevenProvider.GetObject(sevenKey.AsString());
                    break;
            }
        }

        /// <summary>
        /// Lists remotePath itself. remoteFile is not part of the path but acts as the filter mask
        /// in HandleDirEntry. directoryItems is cleared first, so after the call it holds only this
        /// listing's matches.
        /// </summary>
        private void ExecuteList() {
            TextBuffer path = new TextBuffer();
            this.directoryItems.Clear();
            path.AppendText(this.remotePath.AsString());
            switch (this.serviceProvider) {
                case 0: 
                    TextBuffer s3Bucket = new TextBuffer();
                    TextBuffer s3Prefix = new TextBuffer();
                    // At root the bucket part is empty, so the buckets themselves are listed and
                    // no prefix or delimiter is set.
                    IEngineOptions.SplitPathAt(path.AsString(), s3Bucket, s3Prefix, true);
                    if (s3Bucket.CharCount() == 0) {
                        this.amazonS3Provider.ListBuckets();
                        break;
                    }
                    this.amazonS3Provider.SetBucketSetting(s3Bucket.AsString());
                    // Without recursion, the "/" delimiter keeps results to one level below the
                    // prefix.
                    if (!this.recursiveDirList) {
                        this.amazonS3Provider.SetDelimiterSetting("/");
                    }
                    // A prefix gets a trailing slash so only items inside that folder match. If
                    // the split yields bucket "photos" and prefix "raw", the prefix sent is
                    // "raw/".
                    if (s3Prefix.CharCount() > 0) {
                        if (!s3Prefix.HasSuffix("/")) {
                            s3Prefix.AppendText("/");
                        }
                        this.amazonS3Provider.SetObjectPrefixSetting(s3Prefix.AsString());
                        this.amazonS3Provider.SetListingFolder(true);
                    }
                    // ListObjects is repeated while GetStringLength of the marker setting is above
                    // zero, gathering every page. The finally block clears prefix, folder flag and
                    // delimiter even on failure. Later calls on this provider, such as the
                    // ListObjects in ExecuteRemoveDirectory, therefore do not inherit them.
                    try {
                        do {
                            this.amazonS3Provider.ListObjects();
                        } while ((((CryptoBase)this).GetStringLength(this.amazonS3Provider.ObjectMarkerSetting()) > 0));
                    } finally {
                        this.amazonS3Provider.SetObjectPrefixSetting("");
                        this.amazonS3Provider.SetListingFolder(false);
                        this.amazonS3Provider.SetDelimiterSetting("");
                    }
                    break;
                case 6: 
                    // Codes 6, 9, 12, 13 and 14 take the recursion flag directly; codes 1, 2, 3,
                    // 4, 10 and 11 are called with the path alone.
                    this.azureBlobProvider.ListPath(path.AsString(), this.recursiveDirList);
                    break;
                case 11: 
                    this.ftpProvider.ListPath(path.AsString());
                    break;
                case 12: 
                    this.backblazeB2Provider.ListPath(path.AsString(), this.recursiveDirList);
                    break;
                case 1: 
                    this.sftpProvider.ListFolder(path.AsString());
                    break;
                case 8: 
                    TextBuffer oceanBucket = new TextBuffer();
                    TextBuffer oceanPrefix = new TextBuffer();
                    IEngineOptions.SplitPathAt(path.AsString(), oceanBucket, oceanPrefix, true);
                    if (oceanBucket.CharCount() == 0) {
                        this.digitalOceanProvider.ListBuckets();
                        break;
                    }
                    // Same bucket, delimiter, prefix and paging steps as code 0, applied to the
                    // code 8 provider, with the same cleanup in finally.
                    this.digitalOceanProvider.SetBucketSetting(oceanBucket.AsString());
                    if (!this.recursiveDirList) {
                        this.digitalOceanProvider.SetDelimiterSetting("/");
                    }
                    if (oceanPrefix.CharCount() > 0) {
                        if (!oceanPrefix.HasSuffix("/")) {
                            oceanPrefix.AppendText("/");
                        }
                        this.digitalOceanProvider.SetObjectPrefixSetting(oceanPrefix.AsString());
                        this.digitalOceanProvider.SetListingFolder(true);
                    }
                    try {
                        do {
                            this.digitalOceanProvider.ListObjects();
                        } while ((((CryptoBase)this).GetStringLength(this.digitalOceanProvider.ObjectMarkerSetting()) > 0));
                    } finally {
                        this.digitalOceanProvider.SetObjectPrefixSetting("");
                        this.digitalOceanProvider.SetListingFolder(false);
                        this.digitalOceanProvider.SetDelimiterSetting("");
                    }
                    break;
                case 2: 
                    this.webDavProvider.ListFolderPages(path.AsString());
                    break;
                case 3: 
                    this.googleDriveProvider.ListPath(path.AsString());
                    break;
                case 9: 
                    this.nineProvider.ListAt(path.AsString(), this.recursiveDirList);
                    break;
                case 10: 
                    this.tenProvider.Q(path.AsString());
                    break;
                case 13: 
                    this.thirteenProvider.ListAt(path.AsString(), this.recursiveDirList);
                    break;
                case 14: 
                    this.fourteenProvider.ListAt(path.AsString(), this.recursiveDirList);
                    break;
                case 4: 
                    this.pageNavigator.DrainPending(path.AsString());
                    break;
                case 7: 
                    TextBuffer sevenBucket = new TextBuffer();
                    TextBuffer sevenPrefix = new TextBuffer();
                    IEngineOptions.SplitPathAt(path.AsString(), sevenBucket, sevenPrefix, true);
                    if (sevenBucket.CharCount() == 0) {
                        this.sevenProvider.ListBuckets();
                        break;
                    }
                    // Same steps again for code 7; its prefix setter is reached through the
                    // GenericProviderBase cast.
                    this.sevenProvider.SetBucketSetting(sevenBucket.AsString());
                    if (!this.recursiveDirList) {
                        this.sevenProvider.SetDelimiterSetting("/");
                    }
                    if (sevenPrefix.CharCount() > 0) {
                        if (!sevenPrefix.HasSuffix("/")) {
                            sevenPrefix.AppendText("/");
                        }
                        ((GenericProviderBase<ProviderContainer, ProviderItem, ProviderResult>)this.sevenProvider).SetObjectPrefixSetting(sevenPrefix.AsString());
                        this.sevenProvider.SetListingFolder(true);
                    }
                    try {
                        do {
                            this.sevenProvider.ListObjects();
                        } while ((((CryptoBase)this).GetStringLength(this.sevenProvider.ObjectMarkerSetting()) > 0));
                    } finally {
                        ((GenericProviderBase<ProviderContainer, ProviderItem, ProviderResult>)this.sevenProvider).SetObjectPrefixSetting("");
                        this.sevenProvider.SetListingFolder(false);
                        this.sevenProvider.SetDelimiterSetting("");
                    }
                    break;
            }
        }

        /// <summary>
        /// Creates the resolved path. Bucket services create a bucket when no key remains, and
        /// otherwise an object whose key ends in "/". Codes 1, 3 and 4 receive the parent and the
        /// name separately. On success remoteFile is set to the full path, which changes the target
        /// and the mask for later actions.
        /// </summary>
        private void ExecuteMakeDirectory(string path) {
            TextBuffer fullPath = new TextBuffer();
            this.ResolvePath(path, this.remotePath.AsString(), fullPath);
            switch (this.serviceProvider) {
                case 0: 
                    TextBuffer s3Bucket = new TextBuffer();
                    TextBuffer s3Key = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), s3Bucket, s3Key, true);
                    this.amazonS3Provider.SetBucketSetting(s3Bucket.AsString());
                    // Example: if the split gives bucket "b" and an empty key, bucket "b" is
                    // created; with key "x" the object "x/" is created in it.
                    if (s3Key.CharCount() == 0) {
                        this.amazonS3Provider.CreateBucket();
                        break;
                    }
                    if (!s3Key.HasSuffix("/")) {
                        s3Key.AppendText("/");
                    }
                    this.amazonS3Provider.CreateObject(s3Key.AsString());
                    break;
                case 6: 
                    this.azureBlobProvider.MakeDirectoryPath(fullPath.AsString());
                    break;
                case 11: 
                    this.ftpProvider.CreatePath(fullPath.AsString());
                    break;
                case 12: 
                    this.backblazeB2Provider.MakeDirectoryPath(fullPath.AsString());
                    break;
                case 1: 
                    TextBuffer sftpParent = new TextBuffer();
                    TextBuffer sftpName = new TextBuffer();
                    // The split flag is false here, as in every parent and name split in this
                    // class; bucket and key splits pass true.
                    IEngineOptions.SplitPathAt(fullPath.AsString(), sftpParent, sftpName, false);
                    this.sftpProvider.MakeFolder(sftpParent.AsString(), sftpName.AsString());
                    break;
                case 8: 
                    TextBuffer oceanBucket = new TextBuffer();
                    TextBuffer oceanKey = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), oceanBucket, oceanKey, true);
                    this.digitalOceanProvider.SetBucketSetting(oceanBucket.AsString());
                    if (oceanKey.CharCount() == 0) {
                        this.digitalOceanProvider.CreateBucket();
                        break;
                    }
                    if (!oceanKey.HasSuffix("/")) {
                        oceanKey.AppendText("/");
                    }
                    this.digitalOceanProvider.CreateObject(oceanKey.AsString());
                    break;
                case 2: 
                    this.webDavProvider.MakeFolder(fullPath.AsString());
                    break;
                case 3: 
                    TextBuffer driveParent = new TextBuffer();
                    TextBuffer driveName = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), driveParent, driveName, false);
                    this.googleDriveProvider.CreateFolderPath(driveParent.AsString(), driveName.AsString());
                    break;
                case 9: 
                    this.nineProvider.MakeDirectoryAt(fullPath.AsString());
                    break;
                case 10: 
                    this.tenProvider.MakeDirectory(fullPath.AsString());
                    break;
                case 13: 
                    this.thirteenProvider.MakeDirectoryAt(fullPath.AsString());
                    break;
                case 14: 
                    this.fourteenProvider.MakeDirectoryAt(fullPath.AsString());
                    break;
                case 4: 
                    TextBuffer pageParent = new TextBuffer();
                    TextBuffer pageName = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), pageParent, pageName, false);
                    this.pageNavigator.OpenWithTarget(pageParent.AsString(), pageName.AsString());
                    break;
                case 7: 
                    TextBuffer sevenBucket = new TextBuffer();
                    TextBuffer sevenKey = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), sevenBucket, sevenKey, true);
                    this.sevenProvider.SetBucketSetting(sevenBucket.AsString());
                    if (sevenKey.CharCount() == 0) {
                        this.sevenProvider.CreateBucket();
                        break;
                    }
                    if (!sevenKey.HasSuffix("/")) {
                        sevenKey.AppendText("/");
                    }
                    this.sevenProvider.CreateObject(sevenKey.AsString());
                    break;
            }
            // Reached only when the provider call returns normally, so a failed create leaves
            // remoteFile unchanged.
            this.remoteFile.SetTo(fullPath.AsString());
        }

        /// <summary>
        /// Removes the resolved path. For bucket services an empty key means the bucket itself, and
        /// a key means a folder object ending in "/". Other codes take the full path.
        /// </summary>
        private void ExecuteRemoveDirectory(string path) {
            TextBuffer fullPath = new TextBuffer();
            this.ResolvePath(path, this.remotePath.AsString(), fullPath);
            switch (this.serviceProvider) {
                case 0: 
                    TextBuffer s3Bucket = new TextBuffer();
                    TextBuffer s3Key = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), s3Bucket, s3Key, true);
                    this.amazonS3Provider.SetBucketSetting(s3Bucket.AsString());
                    // With no key, codes 0 and 8 list the bucket once, delete every key that
                    // listing returned, then delete the bucket. Code 7 deletes the bucket without
                    // listing first.
                    if (s3Key.CharCount() == 0) {
                        this.amazonS3Provider.ListObjects();
                        for (int i = 0; i < this.amazonS3Provider.ListedObjects().Count; i++) {
                            this.amazonS3Provider.DeleteObject(((ProviderItem)(this.amazonS3Provider.ListedObjects()[i])).y());
                        }
                        this.amazonS3Provider.DeleteBucket();
                    } else {
                        // The trailing slash matches the "x/" folder object that
                        // ExecuteMakeDirectory creates.
                        if (!s3Key.HasSuffix("/")) {
                            s3Key.AppendText("/");
                        }
                        this.amazonS3Provider.DeleteObject(s3Key.AsString());
                    }
                    break;
                case 6: 
                    this.azureBlobProvider.RemoveDirectoryPath(fullPath.AsString());
                    break;
                case 11: 
                    this.ftpProvider.RemovePath(fullPath.AsString());
                    break;
                case 12: 
                    this.backblazeB2Provider.RemoveDirectoryPath(fullPath.AsString());
                    break;
                case 1: 
                    this.sftpProvider.RemoveFolder(fullPath.AsString());
                    break;
                case 8: 
                    TextBuffer oceanBucket = new TextBuffer();
                    TextBuffer oceanKey = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), oceanBucket, oceanKey, true);
                    this.digitalOceanProvider.SetBucketSetting(oceanBucket.AsString());
                    if (oceanKey.CharCount() == 0) {
                        this.digitalOceanProvider.ListObjects();
                        for (int i = 0; i < this.digitalOceanProvider.ListedObjects().Count; i++) {
                            this.digitalOceanProvider.DeleteObject(((ProviderItem)(this.digitalOceanProvider.ListedObjects()[i])).y());
                        }
                        this.digitalOceanProvider.DeleteBucket();
                    } else {
                        if (!oceanKey.HasSuffix("/")) {
                            oceanKey.AppendText("/");
                        }
                        this.digitalOceanProvider.DeleteObject(oceanKey.AsString());
                    }
                    break;
                case 2: 
                    this.webDavProvider.i(fullPath.AsString());
                    break;
                case 3: 
                    this.googleDriveProvider.RemoveFolderPath(fullPath.AsString());
                    break;
                case 9: 
                    this.nineProvider.RemoveDirectoryAt(fullPath.AsString());
                    break;
                case 10: 
                    this.tenProvider.RemoveFolderTree(fullPath.AsString());
                    break;
                case 13: 
                    this.thirteenProvider.RemoveDirectoryAt(fullPath.AsString());
                    break;
                case 14: 
                    this.fourteenProvider.RemoveDirectoryAt(fullPath.AsString());
                    break;
                case 4: 
                    this.pageNavigator.SetSslServerCaCerts(fullPath.AsString());
                    break;
                case 7: 
                    TextBuffer sevenBucket = new TextBuffer();
                    TextBuffer sevenKey = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), sevenBucket, sevenKey, true);
                    this.sevenProvider.SetBucketSetting(sevenBucket.AsString());
                    if (sevenKey.CharCount() == 0) {
                        this.sevenProvider.DeleteBucket();
                    } else {
                        if (!sevenKey.HasSuffix("/")) {
                            sevenKey.AppendText("/");
                        }
                        this.sevenProvider.DeleteObject(sevenKey.AsString());
                    }
                    break;
            }
        }

        /// <summary>
        /// Renames remoteFile, resolved against remotePath, to newName in the same folder.
        /// </summary>
        private void ExecuteRename(string newName) {
            TextBuffer fullPath = new TextBuffer();
            fullPath.SetTo(newName);
            // remoteFile names the item to rename; an empty one raises 604.
            if (this.remoteFile.CharCount() == 0) throw new CryptoException(604, "Please specify a remote file for rename.");
            // The new name must be bare: any "/" in it raises 601, so a rename cannot move an
            // item.
            if (fullPath.ContainsIgnoreCase("/")) throw new CryptoException(601, "Renaming a file to a different path is not supported.");
            fullPath.Reset();
            this.ResolvePath(this.remoteFile.AsString(), this.remotePath.AsString(), fullPath);
            switch (this.serviceProvider) {
                case 0: 
                    // Codes 0, 6, 8 and 12 reject rename with 601, while code 7 renames within its
                    // bucket through RenameObject.
                    throw new CryptoException(601, "RenameFile is not supported for AmazonS3.");
                case 6: 
                    throw new CryptoException(601, "RenameFile is not supported for AzureBlob.");
                case 11: 
                    this.ftpProvider.RenamePath(fullPath.AsString(), newName);
                    break;
                case 12: 
                    throw new CryptoException(601, "RenameFile is not supported for BackblazeB2.");
                // Before renaming, codes 1, 2, 3, 4 and 10 clear the collection returned by
                // IsAbsoluteTimeout through IEngineOptions.
                case 1: 
                    ((IEngineOptions)this.sftpProvider).IsAbsoluteTimeout().Clear();
                    this.sftpProvider.RenameItem(fullPath.AsString(), newName);
                    break;
                case 8: 
                    throw new CryptoException(601, "RenameFile is not supported for DigitalOcean.");
                case 2: 
                    ((IEngineOptions)this.webDavProvider).IsAbsoluteTimeout().Clear();
                    this.webDavProvider.RenameInFolder(fullPath.AsString(), newName);
                    break;
                case 3: 
                    ((IEngineOptions)this.googleDriveProvider).IsAbsoluteTimeout().Clear();
                    this.googleDriveProvider.RenamePath(fullPath.AsString(), newName);
                    break;
                case 9: 
                    this.nineProvider.RenameAt(fullPath.AsString(), newName);
                    break;
                case 10: 
                    ((IEngineOptions)this.tenProvider).IsAbsoluteTimeout().Clear();
                    this.tenProvider.RenameInFolder(fullPath.AsString(), newName);
                    break;
                case 13: 
                    this.thirteenProvider.RenameAt(fullPath.AsString(), newName);
                    break;
                case 14: 
                    this.fourteenProvider.RenameAt(fullPath.AsString(), newName);
                    break;
                case 4: 
                    ((IEngineOptions)this.pageNavigator).IsAbsoluteTimeout().Clear();
                    this.pageNavigator.SetCookie(fullPath.AsString(), newName);
                    break;
                case 7: 
                    TextBuffer sevenBucket = new TextBuffer();
                    TextBuffer sevenKey = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), sevenBucket, sevenKey, true);
                    this.RequireRemotePath(sevenBucket);
                    this.sevenProvider.SetBucketSetting(sevenBucket.AsString());
                    this.sevenProvider.RenameObject(sevenKey.AsString(), newName);
                    break;
            }
        }

        /// <summary>
        /// Uploads to remoteFile resolved against remotePath, from localFile or the upload stream.
        /// Each code handles an existing target in its own way before the transfer call.
        /// </summary>
        private void ExecuteUpload() {
            TextBuffer fullPath = new TextBuffer();
            if (this.remoteFile.CharCount() == 0) throw new CryptoException(604, "Please specify a remote file for upload.");
            // A local file or upload stream is required; unlike download, allowTransferEventOnly
            // gives no exemption.
            if (this.localFile.Length() == 0 && this.uploadStream == null) throw new CryptoException(611, "Please specify a local file for upload.");
            this.ResolvePath(this.remoteFile.AsString(), this.remotePath.AsString(), fullPath);
            switch (this.serviceProvider) {
                case 0: 
                    TextBuffer s3Bucket = new TextBuffer();
                    TextBuffer s3Key = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), s3Bucket, s3Key, true);
                    // Every upload case passes 0 to u, replacing the StartByte value given to u in
                    // PrepareProvider.
                    this.RequireRemotePath(s3Bucket);
                    ((IEngineOptions)this.amazonS3Provider).u(0L);
                    this.amazonS3Provider.SetBucketSetting(s3Bucket.AsString());
                    // Without Overwrite, existence is tested with GetObjectInfo. Success means the
                    // key exists and raises 608. Any CryptoException is caught and taken as not
                    // found, so the upload goes ahead.
                    if (!this.overwrite) {
                        bool s3Exists = false;
                        try {
                            this.amazonS3Provider.GetObjectInfo(s3Key.AsString());
                            s3Exists = true;
                        } catch (CryptoException) {
                        }
                        if (s3Exists) throw new CryptoException(608, "Item with the same name already exists.");
                    }
                    this.amazonS3Provider.K(this.uploadStream);
                    this.amazonS3Provider.CreateObject(s3Key.AsString());
                    break;
                case 6: 
                    this.azureBlobProvider.K(this.uploadStream);
                    this.azureBlobProvider.u(0L);
                    this.azureBlobProvider.M(fullPath.AsString());
                    break;
                case 11: 
                    this.ftpProvider.K(this.uploadStream);
                    this.ftpProvider.u(0L);
                    this.ftpProvider.UploadPath(fullPath.AsString());
                    break;
                case 12: 
                    this.backblazeB2Provider.K(this.uploadStream);
                    ((IEngineOptions)this.backblazeB2Provider).u(0L);
                    // Codes 9, 12, 13 and 14 pass the overwrite flag to their upload call instead
                    // of checking here. Codes 6 and 11 do no existence check in this method.
                    this.backblazeB2Provider.UploadPath(fullPath.AsString(), this.overwrite);
                    break;
                case 1: 
                    TextBuffer sftpParent = new TextBuffer();
                    TextBuffer sftpName = new TextBuffer();
                    bool createNewVersion = false;
                    // For code 1 an existing file is handled three ways. Without Overwrite it
                    // raises 608. With Overwrite and NewVersionOnOverwrite it is uploaded through
                    // y on the full path. With Overwrite alone it is deleted with H first and then
                    // uploaded as a new file.
                    if (this.sftpProvider.Exists(fullPath.AsString())) {
                        if (this.overwrite) {
                            if (this.newVersionOnOverwrite) createNewVersion = true;
                            else {
                                this.sftpProvider.H(fullPath.AsString());
                            }
                        } else throw new CryptoException(608, "Item with the same name already exists.");
                    }
                    this.sftpProvider.K(this.uploadStream);
                    this.sftpProvider.u(0L);
                    if (createNewVersion) {
                        this.sftpProvider.y(fullPath.AsString());
                    } else {
                        // A new file is uploaded by parent folder and name rather than by full
                        // path.
                        IEngineOptions.SplitPathAt(fullPath.AsString(), sftpParent, sftpName, false);
                        this.sftpProvider.UploadNew(sftpParent.AsString(), sftpName.AsString());
                    }
                    break;
                case 8: 
                    TextBuffer oceanBucket = new TextBuffer();
                    TextBuffer oceanKey = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), oceanBucket, oceanKey, true);
                    this.RequireRemotePath(oceanBucket);
                    ((IEngineOptions)this.digitalOceanProvider).u(0L);
                    this.digitalOceanProvider.SetBucketSetting(oceanBucket.AsString());
                    if (!this.overwrite) {
                        bool oceanExists = false;
                        try {
                            this.digitalOceanProvider.GetObjectInfo(oceanKey.AsString());
                            oceanExists = true;
                        } catch (CryptoException) {
                        }
                        if (oceanExists) throw new CryptoException(608, "Item with the same name already exists.");
                    }
                    this.digitalOceanProvider.K(this.uploadStream);
                    this.digitalOceanProvider.CreateObject(oceanKey.AsString());
                    break;
                case 2: 
                    // Code 2 checks Exists only when Overwrite is off, raising 608 for an existing
                    // item.
                    if (!this.overwrite && this.webDavProvider.Exists(fullPath.AsString())) throw new CryptoException(608, "Item with the same name already exists.");
                    this.webDavProvider.K(this.uploadStream);
                    this.webDavProvider.u(0L);
                    this.webDavProvider.y(fullPath.AsString());
                    break;
                case 3: 
                    TextBuffer driveParent = new TextBuffer();
                    TextBuffer driveName = new TextBuffer();
                    // An existing item is deleted with DeletePath before uploading when Overwrite
                    // is set; otherwise 608 is raised.
                    if (this.googleDriveProvider.ItemExistsAt(fullPath.AsString())) {
                        if (this.overwrite) {
                            this.googleDriveProvider.DeletePath(fullPath.AsString());
                        } else throw new CryptoException(608, "Item with the same name already exists.");
                    }
                    this.googleDriveProvider.K(this.uploadStream);
                    this.googleDriveProvider.u(0L);
                    IEngineOptions.SplitPathAt(fullPath.AsString(), driveParent, driveName, false);
                    this.googleDriveProvider.UploadPath(driveParent.AsString(), driveName.AsString());
                    break;
                case 9: 
                    this.nineProvider.K(this.uploadStream);
                    ((IEngineOptions)this.nineProvider).u(0L);
                    this.nineProvider.UploadAt(fullPath.AsString(), this.overwrite);
                    break;
                case 10: 
                    // Code 10 checks Exists only when Overwrite is off, raising 608 for an
                    // existing item.
                    if (!this.overwrite && this.tenProvider.Exists(fullPath.AsString())) throw new CryptoException(608, "Item with the same name already exists.");
                    this.tenProvider.K(this.uploadStream);
                    this.tenProvider.u(0L);
                    this.tenProvider.H(fullPath.AsString());
                    break;
                case 13: 
                    this.thirteenProvider.K(this.uploadStream);
                    ((IEngineOptions)this.thirteenProvider).u(0L);
                    this.thirteenProvider.UploadAt(fullPath.AsString(), this.overwrite);
                    break;
                case 14: 
                    this.fourteenProvider.K(this.uploadStream);
                    ((IEngineOptions)this.fourteenProvider).u(0L);
                    this.fourteenProvider.UploadAt(fullPath.AsString(), this.overwrite);
                    break;
                case 4: 
                    TextBuffer pageParent = new TextBuffer();
                    TextBuffer pageName = new TextBuffer();
                    // SetPartMarker returning true is taken as the item existing; with Overwrite
                    // off this raises 608.
                    if (!this.overwrite && this.pageNavigator.SetPartMarker(fullPath.AsString())) throw new CryptoException(608, "Item with the same name already exists.");
                    this.pageNavigator.K(this.uploadStream);
                    this.pageNavigator.u(0L);
                    IEngineOptions.SplitPathAt(fullPath.AsString(), pageParent, pageName, false);
                    this.pageNavigator.OpenWithFlag(pageParent.AsString(), pageName.AsString());
                    break;
                case 7: 
                    TextBuffer sevenBucket = new TextBuffer();
                    TextBuffer sevenKey = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), sevenBucket, sevenKey, true);
                    this.RequireRemotePath(sevenBucket);
                    ((IEngineOptions)this.sevenProvider).u(0L);
                    this.sevenProvider.SetBucketSetting(sevenBucket.AsString());
                    if (!this.overwrite) {
                        bool sevenExists = false;
                        try {
                            this.sevenProvider.GetObjectInfo(sevenKey.AsString());
                            sevenExists = true;
                        } catch (CryptoException) {
                        }
                        if (sevenExists) throw new CryptoException(608, "Item with the same name already exists.");
                    }
                    this.sevenProvider.K(this.uploadStream);
                    this.sevenProvider.CreateObject(sevenKey.AsString());
                    break;
            }
        }

        /// <summary>
        /// Copies remoteFile, resolved against remotePath, to destination, which is passed on as
        /// given. Bucket services split both paths, require both buckets, select the source bucket
        /// and pass the target bucket and key to CopyObject. Codes 10 and 12 call MovePath.
        /// </summary>
        private void ExecuteCopyFile(string destination) {
            TextBuffer fullPath = new TextBuffer();
            fullPath.SetTo(destination);
            // remoteFile must be set; an empty one raises 604 before any provider call.
            if (this.remoteFile.CharCount() == 0) throw new CryptoException(604, "Please specify a remote file for rename.");
            fullPath.Reset();
            this.ResolvePath(this.remoteFile.AsString(), this.remotePath.AsString(), fullPath);
            switch (this.serviceProvider) {
                case 0: 
                    TextBuffer s3SourceBucket = new TextBuffer();
                    TextBuffer s3SourceKey = new TextBuffer();
                    TextBuffer s3TargetBucket = new TextBuffer();
                    TextBuffer s3TargetKey = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), s3SourceBucket, s3SourceKey, true);
                    // The split is applied to destination as written, without ResolvePath, so a
                    // relative destination is not placed under remotePath.
                    IEngineOptions.SplitPathAt(destination, s3TargetBucket, s3TargetKey, true);
                    this.RequireRemotePath(s3TargetBucket);
                    this.RequireRemotePath(s3SourceBucket);
                    this.amazonS3Provider.SetBucketSetting(s3SourceBucket.AsString());
                    this.amazonS3Provider.CopyObject(s3SourceKey.AsString(), s3TargetBucket.AsString(), s3TargetKey.AsString());
                    break;
                case 6: 
                    this.azureBlobProvider.CopyPath(fullPath.AsString(), destination);
                    break;
                case 11: 
                    this.ftpProvider.CopyPath(fullPath.AsString(), destination);
                    break;
                case 12: 
                    this.backblazeB2Provider.MovePath(fullPath.AsString(), destination);
                    break;
                // Codes 1, 2, 3, 4 and 10 clear the collection returned by IsAbsoluteTimeout
                // before copying.
                case 1: 
                    ((IEngineOptions)this.sftpProvider).IsAbsoluteTimeout().Clear();
                    this.sftpProvider.CopyItem(fullPath.AsString(), destination);
                    break;
                case 8: 
                    TextBuffer oceanSourceBucket = new TextBuffer();
                    TextBuffer oceanSourceKey = new TextBuffer();
                    TextBuffer oceanTargetBucket = new TextBuffer();
                    TextBuffer oceanTargetKey = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), oceanSourceBucket, oceanSourceKey, true);
                    IEngineOptions.SplitPathAt(destination, oceanTargetBucket, oceanTargetKey, true);
                    this.RequireRemotePath(oceanTargetBucket);
                    this.RequireRemotePath(oceanSourceBucket);
                    this.digitalOceanProvider.SetBucketSetting(oceanSourceBucket.AsString());
                    this.digitalOceanProvider.CopyObject(oceanSourceKey.AsString(), oceanTargetBucket.AsString(), oceanTargetKey.AsString());
                    break;
                case 2: 
                    ((IEngineOptions)this.webDavProvider).IsAbsoluteTimeout().Clear();
                    this.webDavProvider.CopyItem(fullPath.AsString(), destination);
                    break;
                case 3: 
                    ((IEngineOptions)this.googleDriveProvider).IsAbsoluteTimeout().Clear();
                    this.googleDriveProvider.CopyPath(fullPath.AsString(), destination);
                    break;
                case 9: 
                    this.nineProvider.CopyAt(fullPath.AsString(), destination);
                    break;
                case 10: 
                    ((IEngineOptions)this.tenProvider).IsAbsoluteTimeout().Clear();
                    this.tenProvider.MovePath(fullPath.AsString(), destination);
                    break;
                case 13: 
                    this.thirteenProvider.CopyAt(fullPath.AsString(), destination);
                    break;
                case 14: 
                    this.fourteenProvider.CopyAt(fullPath.AsString(), destination);
                    break;
                case 4: 
                    ((IEngineOptions)this.pageNavigator).IsAbsoluteTimeout().Clear();
                    this.pageNavigator.WriteSplit(fullPath.AsString(), destination);
                    break;
                case 7: 
                    TextBuffer sevenSourceBucket = new TextBuffer();
                    TextBuffer sevenSourceKey = new TextBuffer();
                    TextBuffer sevenTargetBucket = new TextBuffer();
                    TextBuffer sevenTargetKey = new TextBuffer();
                    IEngineOptions.SplitPathAt(fullPath.AsString(), sevenSourceBucket, sevenSourceKey, true);
                    IEngineOptions.SplitPathAt(destination, sevenTargetBucket, sevenTargetKey, true);
                    this.RequireRemotePath(sevenTargetBucket);
                    this.RequireRemotePath(sevenSourceBucket);
                    this.sevenProvider.SetBucketSetting(sevenSourceBucket.AsString());
                    this.sevenProvider.CopyObject(sevenSourceKey.AsString(), sevenTargetBucket.AsString(), sevenTargetKey.AsString());
                    break;
            }
        }

        /// <summary>
        /// Raises 143 whenever an action is in progress, including a second Begin call made from an
        /// event raised by the running action.
        /// </summary>
        private void CheckNotBusy() {
            if (this.currentAction != 0) throw new CryptoException(143, "Busy performing current action");
        }

        /// <summary>
        /// An empty bucket part raises 604, as happens when the resolved path is at root.
        /// </summary>
        private void RequireRemotePath(TextBuffer bucket) {
            if (bucket.CharCount() == 0) throw new CryptoException(604, "RemotePath must be specified.");
        }

        /// <summary>
        /// Builds the full remote path. Example: path "f.txt" with base "/docs" or "docs" gives
        /// "/docs/f.txt"; with an empty base it gives "/f.txt"; path "/x/f.txt" is kept as is.
        /// </summary>
        private void ResolvePath(string path, string basePath, TextBuffer result) {
            result.SetTo(path);
            // An empty path leaves result empty whatever the base, which bucket services then
            // reject through RequireRemotePath.
            if (result.CharCount() > 0) {
                // An absolute path is used as given and basePath is ignored.
                if (result.StartsWithIgnoreCase("/")) {
                    return;
                }
                result.SetTo(basePath);
                // A base without a leading slash gets one, so the result always starts with "/".
                if (result.CharCount() > 0 && !result.StartsWithIgnoreCase("/")) {
                    result.SetTo("/");
                    result.AppendText(basePath);
                }
                result.AppendText("/");
                result.AppendText(path);
            }
        }

        /// <summary>
        /// True only when M() on a LocalFile built from the path returns true.
        /// </summary>
        private bool LocalFileExists(TextBuffer2 file) {
            bool exists = false;
            LocalFile localFileInfo = new LocalFile(file.GetValue());
            if (localFileInfo.M()) {
                exists = true;
            }
            return exists;
        }

        /// <summary>
        /// Reformats a listed time into dateFormat by parsing against DateFormats, optionally
        /// shifting it, then formatting. Nothing changes when the date or the pattern is empty.
        /// </summary>
        private void FormatDate(TextBuffer date) {
            TextBuffer format = new TextBuffer();
            format.SetTo(this.dateFormat.AsString());
            if ((date.CharCount() > 0) && (format.CharCount() > 0)) {
                DateValue parsed = new DateValue(DateValue.ParseExactCore(date.AsString(), DateFormats, true));
                // For every code except 1, a time ending in "Z" is moved by the hours that
                // UtcOffsetHours reports before it is formatted.
                if (this.serviceProvider != 1) {
                    if (date.HasSuffix("Z")) {
                        int offsetHours = parsed.UtcOffsetHours();
                        parsed.AddHours(offsetHours);
                    }
                }
                date.SetTo(parsed.Format(this.dateFormat.AsString()));
            }
        }

        /// <summary>
        /// Delegates to WildcardMatcher.IsMatch, with the case rule passed through.
        /// </summary>
        private bool MatchesMask(TextBuffer name, TextBuffer mask, bool ignoreCase) {
            return WildcardMatcher.IsMatch(name.AsString(), mask.AsString(), ignoreCase);
        }

        /// <summary>
        /// Fills parts with only the non-empty pieces from SplitAt. If SplitAt splits at each
        /// separator, "a//b/" yields just a and b, and a leading separator leaves no empty first
        /// part.
        /// </summary>
        private void SplitPath(string path, string separator, ValueList parts) {
            parts.Clear();
            string[] pieces = ByteArrayHelper.SplitAt(path, separator);
            for (int i = 0; i < pieces.Length; i++) {
                if (pieces[i].Length > 0) {
                    parts.AddText(pieces[i]);
                }
            }
        }

        /// <summary>
        /// Callback for each listed item. An entry is kept only while a list action runs and only
        /// when remoteFile is empty or matches the name as a mask. A kept entry has its date
        /// reformatted, is added to directoryItems, and is passed to FireDirList with the
        /// reformatted date.
        /// </summary>
        public void HandleDirEntry(string name, bool isDir, long size, string modified, string extra) {
            TextBuffer entryName = new TextBuffer();
            // A null name leaves entryName empty for matching, while the DirectoryEntry and the
            // event still receive the null name.
            if (name != null) entryName.SetTo(name);
            if (this.currentAction == 7) {
                // Example: mask "*.txt" with ignoreFileMaskCasing true is compared against "A.TXT"
                // without regard to case.
                if ((this.remoteFile.CharCount() == 0) || this.MatchesMask(entryName, this.remoteFile, this.ignoreFileMaskCasing)) {
                    TextBuffer date = new TextBuffer();
                    date.SetTo(modified);
                    this.FormatDate(date);
                    modified = date.AsString();
                    DirectoryEntry entry = new DirectoryEntry(name, modified, isDir, size, extra);
                    this.directoryItems.Add(entry);
                    this.FireDirList(name, isDir, size, modified);
                }
            }
        }

        /// <summary>
        /// Each Raise method forwards to the matching Fire method, which passes the call on to
        /// eventSink.
        /// </summary>
        public void RaiseEndTransfer(int direction) {
            this.FireEndTransfer(direction);
        }

        public void RaiseError(int code, string description) {
            this.FireError(code, description);
        }

        public void RaiseLog(int level, string message, string logType) {
            this.FireLog(level, message, logType);
        }

        public void RaiseProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
            this.FireProgress(direction, bytesTransferred, totalBytes, percentDone);
        }

        /// <summary>
        /// accept is an array, so a sink can write a decision into it that the caller then sees; it
        /// is passed on unchanged.
        /// </summary>
        public void RaiseSslServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
            this.FireSSLServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
        }

        public void RaiseSslStatus(string message) {
            this.FireSSLStatus(message);
        }

        public void RaiseStartTransfer(int direction) {
            this.FireStartTransfer(direction);
        }

        /// <summary>
        /// Forwards a transfer event. When allowTransferEventOnly is true, it first calls
        /// ClearResponseBuffer on the provider for the current code.
        /// </summary>
        public void RaiseTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
            // No null check is made on the provider; this relies on PrepareProvider having created
            // it before the action began.
            if (this.allowTransferEventOnly) {
                switch (this.serviceProvider) {
                    case 0: 
                        this.amazonS3Provider.ClearResponseBuffer();
                        break;
                    case 6: 
                        this.azureBlobProvider.ClearResponseBuffer();
                        break;
                    case 11: 
                        this.ftpProvider.ClearResponseBuffer();
                        break;
                    case 12: 
                        this.backblazeB2Provider.ClearResponseBuffer();
                        break;
                    case 1: 
                        this.sftpProvider.ClearResponseBuffer();
                        break;
                    case 8: 
                        this.digitalOceanProvider.ClearResponseBuffer();
                        break;
                    case 2: 
                        this.webDavProvider.ClearResponseBuffer();
                        break;
                    case 3: 
                        this.googleDriveProvider.ClearResponseBuffer();
                        break;
                    case 9: 
                        this.nineProvider.ClearResponseBuffer();
                        break;
                    case 10: 
                        this.tenProvider.ClearResponseBuffer();
                        break;
                    case 13: 
                        this.thirteenProvider.ClearResponseBuffer();
                        break;
                    case 14: 
                        this.fourteenProvider.ClearResponseBuffer();
                        break;
                    case 4: 
                        this.pageNavigator.ClearResponseBuffer();
                        break;
                    case 7: 
                        this.sevenProvider.ClearResponseBuffer();
                        break;
                }
            }
            this.FireTransfer(direction, bytesTransferred, percentDone, text);
        }

        /// <summary>
        /// Each Fire method does nothing when the owner did not implement IDirListEvents.
        /// </summary>
        public void FireDirList(string name, bool isDir, long size, string modified) {
            if (this.eventSink != null) {
                this.eventSink.FireDirList(name, isDir, size, modified);
            }
        }

        public void FireEndTransfer(int direction) {
            if (this.eventSink != null) {
                this.eventSink.FireEndTransfer(direction);
            }
        }

        /// <summary>
        /// Overrides the base's FireError and sends the code and description to the owner's sink.
        /// </summary>
        public override void FireError(int code, string description) {
            if (this.eventSink != null) {
                this.eventSink.FireError(code, description);
            }
        }

        public void FireLog(int level, string message, string logType) {
            if (this.eventSink != null) {
                this.eventSink.FireLog(level, message, logType);
            }
        }

        public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
            if (this.eventSink != null) {
                this.eventSink.FireProgress(direction, bytesTransferred, totalBytes, percentDone);
            }
        }

        public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
            if (this.eventSink != null) {
                this.eventSink.FireSSLServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
            }
        }

        public void FireSSLStatus(string message) {
            if (this.eventSink != null) {
                this.eventSink.FireSSLStatus(message);
            }
        }

        public void FireStartTransfer(int direction) {
            if (this.eventSink != null) {
                this.eventSink.FireStartTransfer(direction);
            }
        }

        public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
            if (this.eventSink != null) {
                this.eventSink.FireTransfer(direction, bytesTransferred, percentDone, text);
            }
        }

        /// <summary>
        /// Patterns FormatDate tries when parsing listed times. They cover ISO forms with zero to
        /// three fractional digits and a trailing Z (written with both S and f letters), an ISO
        /// form with a numeric offset, two space-separated forms, and two day-name forms ending in
        /// a zone or GMT. The field is public and static, so a change affects every instance.
        /// </summary>
        public static string[] DateFormats = new string[] {
            "yyyy-MM-dd'T'HH:mm:ss.SSS'Z'", "yyyy-MM-dd'T'HH:mm:ss.fff'Z'", "yyyy-MM-dd'T'HH:mm:ss.SS'Z'", "yyyy-MM-dd'T'HH:mm:ss.ff'Z'", "yyyy-MM-dd'T'HH:mm:ss.S'Z'", "yyyy-MM-dd'T'HH:mm:ss.f'Z'", "yyyy-MM-dd'T'HH:mm:ss'Z'", "yyyy-MM-dd'T'HH:mm:sszzzz", "yyyy-MM-dd HH:mm:ss", "yyyyMMdd HH:mm:ss", "E, dd MMM yyyy HH:mm:ss z", "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'"
        };
    }
}
