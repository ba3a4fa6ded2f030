/*
 * Holds the settings and navigation state of a cloud storage client: authorization, encryption
 * values, the selected provider, the remote path and file mask, certificates, firewall and proxy.
 * Provider listing callbacks enter through AddDirectoryEntry, which filters names against
 * RemoteFile, rewrites the timestamp into DateFormat through ResolveLocalPath, stores a
 * DirectoryListEntry in Transfers and raises DirList. The Raise methods and NotifyTransfer pass
 * provider events to the Fire methods, which forward them to the constructor's owner only when
 * that owner implements IStorageProvider, and drop them otherwise. Reset restores defaults and
 * runs from the constructor and ResetAsync, while ChangeRemoteDirectory requires BusyState 0.
 */
namespace CloudStorage2 {
	internal sealed partial class CloudStorageClient: ITimeoutSettings, IStorageProvider, ISslEvents {
		/// <summary>
		/// A listing entry is kept only while BusyState is 7. An empty RemoteFile accepts every
		/// name; otherwise the name must match RemoteFile as a mask, honouring IsCaseSensitive.
		/// </summary>
		public void AddDirectoryEntry(string fileName, bool isDir, long fileSize, string fileTime, string entry) {
// The builder is created even for a null fileName, so the mask is then matched against empty text
// rather than null.
TextBuilder3 name = new TextBuilder3();
if (fileName != null) name.SetTo(fileName);
if (BusyState == 7) {
if (RemoteFile.CharCount() == 0 || this.ComparePaths(name, RemoteFile, IsCaseSensitive)) {
TextBuilder3 time = new TextBuilder3();
time.SetTo(fileTime);
// The time text is rewritten in place; if it is empty or DateFormat is empty, it passes through
// unchanged.
ResolveLocalPath(time);
fileTime = time.AsString();
// The stored entry and the DirList event both carry the reformatted time, while the raw listing
// line is kept as entry.
DirectoryListEntry item = new DirectoryListEntry(fileName, fileTime, isDir, fileSize, entry);
this.Transfers.Add(item);
FireDirList(fileName, isDir, fileSize, fileTime);
}
}
}
public void RaiseEndTransfer(int direction) {
FireEndTransfer(direction);
}
public void RaiseError(int code, string message) {
FireError(code, message);
}
public void RaiseLog(int level, string message, string logType) {
FireLog(level, message, logType);
}
public void RaiseProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
FireProgress(direction, bytesTransferred, totalBytes, percentDone);
}
public void RaiseSslServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
FireSSLServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
}
public void RaiseSslStatus(string message) {
FireSSLStatus(message);
}
public void RaiseStartTransfer(int direction) {
FireStartTransfer(direction);
}
public void NotifyTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
// Only while AllowTransferEventOnly is set is the current provider's handler flushed, and this happens
// before the Transfer event fires. A provider value with no case here, such as 5, flushes nothing,
// but the event still fires.
if (this.AllowTransferEventOnly) {
// Each provider number maps to its own handler field; Reset nulls all of them, so a handler must
// be assigned before a flush reaches it.
switch (ServiceProvider) {
case 0:
SettingsHandler.FlushBodyOut();
break;
case 6:
RetrieveHandler.FlushBodyOut();
break;
case 11:
ListHandler.FlushBodyOut();
break;
case 12:
UploadHandler.FlushBodyOut();
break;
case 1:
DownloadHandler.FlushBodyOut();
break;
case 8:
RecursiveListHandler.FlushBodyOut();
break;
case 2:
DeleteHandler.FlushBodyOut();
break;
case 3:
RenameHandler.FlushBodyOut();
break;
case 9:
AllowEventHandler.FlushBodyOut();
break;
case 10:
MkdirHandler.FlushBodyOut();
break;
case 13:
ProviderKindHandler.FlushBodyOut();
break;
case 14:
ProviderStatusHandler.FlushBodyOut();
break;
case 4:
AppendHandler.FlushBodyOut();
break;
case 7:
ProviderTrashHandler.FlushBodyOut();
break;
}
}
FireTransfer(direction, bytesTransferred, percentDone, text);
}
		/// <summary>
		/// Patterns handed to FlexibleDateTime.ParseExactWithFallback by ResolveLocalPath when it
		/// reads listing timestamps; the array is public, static and writable, so a change to it
		/// affects every instance.
		/// </summary>
		public static string[] DateFormats = {
"yyyy-MM-dd'T'HH:mm:ss.SSS'Z'",
"yyyy-MM-dd'T'HH:mm:ss.fff'Z'",
"yyyy-MM-dd'T'HH:mm:ss.SS'Z'",
"yyyy-MM-dd'T'HH:mm:ss.ff'Z'",
"yyyy-MM-dd'T'HH:mm:ss.S'Z'",
"yyyy-MM-dd'T'HH:mm:ss.f'Z'",
"yyyy-MM-dd'T'HH:mm:ss'Z'",
"yyyy-MM-dd'T'HH:mm:sszzzz",
"yyyy-MM-dd HH:mm:ss",
"yyyyMMdd HH:mm:ss",
"E, dd MMM yyyy HH:mm:ss z",
"ddd, dd MMM yyyy HH':'mm':'ss 'GMT'"
		};
		/// <summary>
		/// GetConnectionSettings returns this object itself, and Reset calls ResetAll on whichever
		/// instance is current, including one supplied through SetConnectionSettings.
		/// </summary>
		private AuthenticationSettings Options = new AuthenticationSettings();
		/// <summary>
		/// BusyState 0 means idle for IsIdle and EnsureNotBusy; AddDirectoryEntry keeps entries
		/// only at 7.
		/// </summary>
		private int EncryptionAlgorithm, BusyState, ServiceProvider;
		private bool AllowTransferEventOnly, IsCaseSensitive, NewVersionOnOverwrite, Overwrite;
		protected internal bool RecursiveDirList;
		private long StartByte;
		private ContentStream PendingFile = null, CurrentFile = null;
		/// <summary>
		/// Filled by AddDirectoryEntry and returned by reference from GetTransfers; only Reset
		/// clears it.
		/// </summary>
		private ObjectList2 Transfers = new ObjectList2();
		/// <summary>
		/// RemotePath is never set directly; ChangeRemoteDirectory rebuilds it from PathSegments.
		/// </summary>
		private TextBuilder3 Authorization = new TextBuilder3(), DateFormat = new TextBuilder3(), EncryptionPassword = new TextBuilder3(), EncryptionIV = new TextBuilder3(), EncryptionKey = new TextBuilder3(), RemoteFile = new TextBuilder3(), RemotePath = new TextBuilder3();
		/// <summary>
		/// Segments of the current remote directory with no empty parts; an empty list means the
		/// root.
		/// </summary>
		private StringList PathSegments = new StringList();
		private Message Description = new Message();
		private TextBuilder3 LocalHost = new TextBuilder3();
		private RemoteStorageClient RetrieveHandler;
		private FileStorageClient ListHandler;
		private ObjectStore UploadHandler;
		private FileSyncClient DownloadHandler;
		private CacheClient DeleteHandler;
		private CloudFileSystem RenameHandler;
		private HadoopDfsFileSystem MkdirHandler;
		private StorageClient AppendHandler;
		private PartTransferHandler SettingsHandler;
		private S3Storage RecursiveListHandler;
		private GoogleStorageFileSystem AllowEventHandler;
		private IbmStorageFileSystem ProviderKindHandler;
		private LinodeStorage ProviderStatusHandler;
		private RetentionClient ProviderTrashHandler;
		private object Scheduler { get { return syncObject; } }
		private FirewallSettings Firewall;
		private ProxyAuthenticator Proxy;
		private Certificate2 LocalCertificate;
		private Certificate2 ClientCertificate;
		private Certificate2 ServerCertificate;
		private int SslProvider;
		/// <summary>
		/// Stays null when the owner does not implement IStorageProvider, which turns every Fire
		/// method into a no-op.
		/// </summary>
		private IStorageProvider EventSink;
		public CloudStorageClient(object owner, object manager) : base(manager) {
if (owner is IStorageProvider) EventSink = (IStorageProvider) owner;
// Firewall and Proxy are created here rather than in Reset, so Reset keeps them and any
// replacements set through their setters.
Firewall = new FirewallSettings();
Proxy = new ProxyAuthenticator();
Reset();
}
		
		/// <summary>
		/// Reset leaves Firewall, Proxy, the certificates and EventSink untouched; everything else
		/// returns to defaults, with IsCaseSensitive true.
		/// </summary>
		private void Reset() {
this.AllowTransferEventOnly = false;
BusyState = 0;
PendingFile = null;
EncryptionAlgorithm = 0;
IsCaseSensitive = true;
NewVersionOnOverwrite = false;
Overwrite = false;
RecursiveDirList = false;
PathSegments.Reset();
ServiceProvider = 0;
StartByte = 0;
CurrentFile = null;
SslProvider = 0;
SettingsHandler = null;
RetrieveHandler = null;
ListHandler = null;
DownloadHandler = null;
UploadHandler = null;
RecursiveListHandler = null;
DeleteHandler = null;
RenameHandler = null;
AllowEventHandler = null;
MkdirHandler = null;
ProviderKindHandler = null;
ProviderStatusHandler = null;
AppendHandler = null;
ProviderTrashHandler = null;
Options.ResetAll();
Authorization.Reset();
// The default pattern has neither fractional seconds nor a zone, so reformatted listing times drop
// both.
DateFormat.SetTo("yyyy-MM-dd'T'HH:mm:ss");
this.Transfers.Clear();
EncryptionPassword.Reset();
EncryptionIV.Reset();
EncryptionKey.Reset();
Description.W();
LocalHost.Reset();
RemoteFile.Reset();
RemotePath.Reset();
}
		public string GetAuthorization() {
return Authorization.AsString();
}
		public void SetAuthorization(string value) {
Authorization.SetTo(value);
}
		public int GetEncryptionAlgorithm() {
return EncryptionAlgorithm;
}
		public void SetEncryptionAlgorithm(int value) {
EncryptionAlgorithm = value;
}
		public string GetEncryptionIV() {
return EncryptionIV.AsString();
}
		public void SetEncryptionIV(string value) {
EncryptionIV.SetTo(value);
}
		public string GetEncryptionKey() {
return EncryptionKey.AsString();
}
		public void SetEncryptionKey(string value) {
EncryptionKey.SetTo(value);
}
		public string GetEncryptionPassword() {
return EncryptionPassword.AsString();
}
		public void SetEncryptionPassword(string value) {
EncryptionPassword.SetTo(value);
}
		public bool IsIdle() {
return BusyState == 0;
}
		public string GetDescriptionText() {
return this.GetDescription();
}
		public void SetDescription(string value) {
Description.SetText(value);
}
		public string GetDescription() {
return Description.GetText();
}
		public void SetDescriptionBuffer(Message value) {
Description.CopyFrom(value);
}
		public string GetLocalHost() {
return LocalHost.AsString();
}
		public void SetLocalHost(string value) {
LocalHost.SetTo(value);
}
		public bool GetOverwrite() {
return Overwrite;
}
		public void SetOverwrite(bool value) {
Overwrite = value;
}
		public string GetRemoteFile() {
return RemoteFile.AsString();
}
		public void SetRemoteFile(string value) {
RemoteFile.SetTo(value);
RemoteFile.ReplaceAll("\\", "/");
}
		public string GetRemotePath() {
return RemotePath.AsString();
}
		/// <summary>
		/// Worked example: from /a/b, the path ../c/./d splits into .., c, . and d, removes b,
		/// appends c, skips the dot and appends d, which gives /a/c/d. An empty path or / resets to
		/// the root with an empty RemotePath.
		/// </summary>
		public void ChangeRemoteDirectory(string path) {
TextBuilder3 value = new TextBuilder3();
EnsureNotBusy();
value.SetTo(path);
value.ReplaceAll("\\", "/");
if (value.CharCount() > 0 && !value.EqualsNoCase("/")) {
StringList parts = new StringList();
// An absolute path replaces all segments, so dot and dot-dot are resolved only in the relative
// branch; in the absolute branch they are appended as ordinary names.
bool absolute = value.StartsWithIgnoreCase("/");
SplitPath(value.AsString(), "/", parts);
if (absolute) {
PathSegments.Reset();
for (int i = 0; i < parts.Size(); i++) {
PathSegments.Append(parts.ItemAt(i));
}
}
else {
for (int i = 0; i < parts.Size(); i++) {
if (CompareOrdinal(".", parts.ItemAt(i)) == 0) continue;
if (CompareOrdinal("..", parts.ItemAt(i)) == 0) {
if (PathSegments.Size() > 0) {
PathSegments.RemoveAt(PathSegments.Size() - 1);
}
else {
throw new CodecException(604, "Cannot change to parent directory. The current directory is the root.");
}
}
else {
PathSegments.Append(parts.ItemAt(i));
}
}
}
// Each segment is written with a leading slash, so segments a and c give /a/c and never end with a
// slash.
RemotePath.Reset();
for (int i = 0; i < PathSegments.Size(); i++) {
RemotePath.Add("/");
RemotePath.Add(PathSegments.ItemAt(i));
}
}
else {
RemotePath.SetTo("");
PathSegments.Reset();
}
}
		public int GetServiceProvider() {
return ServiceProvider;
}
		public void SetServiceProvider(int value) {
// Accepts 0 to 4 and 6 to 14; 5, negative numbers and 15 or more throw code 202 and keep the
// previous provider.
if (!(value >= 0 && value != 5) || !(value < 15)) throw new CodecException(202, "Invalid service provider.");
ServiceProvider = value;
}
		public long GetStartByte() {
return StartByte;
}
		public void SetStartByte(long value) {
StartByte = value;
}
		public AuthenticationSettings GetConnectionSettings() {
return Options;
}
		public void SetConnectionSettings(AuthenticationSettings value) {
Options = value;
}
		public ObjectList2 GetTransfers() {
return this.Transfers;
}
		public FirewallSettings GetFirewall() {
return Firewall;
}
		public void SetFirewall(FirewallSettings value) {
Firewall = value;
}
		public ProxyAuthenticator GetProxy() {
return Proxy;
}
		public void SetProxy(ProxyAuthenticator value) {
Proxy = value;
}
		public Certificate2 GetLocalCertificate() {
return LocalCertificate;
}
		public void SetLocalCertificate(Certificate2 value) {
LocalCertificate = value;
}
		public Certificate2 GetClientCertificate() {
return ClientCertificate;
}
		public void SetClientCertificate(Certificate2 value) {
ClientCertificate = value;
}
		public Certificate2 GetServerCertificate() {
return ServerCertificate;
}
		public int GetSslProvider() {
return SslProvider;
}
		public void SetSslProvider(int value) {
SslProvider = value;
}
		public async System.Threading.Tasks.Task ResetAsync() {
Reset();
}
		private void EnsureNotBusy() {
// Code 143 is thrown for any non-zero state, including the listing state 7.
if (BusyState != 0) throw new CodecException(143, "Busy performing current action");
}
		private void ValidateRemotePath(TextBuilder3 path) {
// Only emptiness is checked; the content of the path is not validated.
if (path.CharCount() == 0) throw new CodecException(604, "RemotePath must be specified.");
}
		/// <summary>
		/// Worked examples: name /x gives /x; name f with basePath dir gives /dir/f; with /dir it
		/// gives /dir/f; with an empty basePath it gives /f. An empty name leaves result empty.
		/// </summary>
		private void NormalizePath(string name, string basePath, TextBuilder3 result) {
result.SetTo(name);
if (result.CharCount() > 0) {
if (result.StartsWithIgnoreCase("/")) {
return;
}
result.SetTo(basePath);
if (result.CharCount() > 0 && !result.StartsWithIgnoreCase("/")) {
result.SetTo("/");
result.Add(basePath);
}
result.Add("/");
result.Add(name);
}
}
		private bool IsLocalUrl(Message message) {
bool found = false;
LocalFileInfo parser = new LocalFileInfo(message.GetText());
if (parser.G()) {
found = true;
}
return found;
}
		/// <summary>
		/// The value is parsed against DateFormats and written back in DateFormat. For every
		/// provider except 1, a value ending in Z is also shifted by GetLocalOffsetHours, so with
		/// an offset of 2 a time of 10:00 is written as 12:00.
		/// </summary>
		private void ResolveLocalPath(TextBuilder3 value) {
TextBuilder3 format = new TextBuilder3();
format.SetTo(DateFormat.AsString());
if (value.CharCount() > 0 && format.CharCount() > 0) {
FlexibleDateTime time = new FlexibleDateTime(FlexibleDateTime.ParseExactWithFallback(value.AsString(), DateFormats, true));
if (!(ServiceProvider == 1)) {
if (value.HasSuffix("Z")) {
int offset = time.GetLocalOffsetHours();
time.AddHours(offset);
}
}
value.SetTo(time.FormatLocal(DateFormat.AsString()));
}
}
		/// <summary>
		/// A wildcard mask match whose case handling follows the caseSensitive flag;
		/// AddDirectoryEntry passes IsCaseSensitive, which Reset sets to true.
		/// </summary>
		private bool ComparePaths(TextBuilder3 name, TextBuilder3 mask, bool caseSensitive) { return WildcardMatcher.IsMatch(name.AsString(), mask.AsString(), caseSensitive); }
		/// <summary>
		/// Empty pieces are dropped, so /a//b/ yields only a and b, and a lone separator yields an
		/// empty list.
		/// </summary>
		private void SplitPath(string text, string separator, StringList result) {
result.Reset();
string[] parts = StringUtil.SplitText(text, separator);
for (int i = 0; i < parts.Length; i++) {
if (parts[i].Length > 0) {
result.Append(parts[i]);
}
}
}
		/// <summary>
		/// Each Fire method forwards only when EventSink is set and otherwise returns silently, so
		/// callers need no null check.
		/// </summary>
		public void FireDirList(string fileName, bool isDir, long fileSize, string fileTime) {
if (EventSink != null) EventSink.FireDirList(fileName, isDir, fileSize, fileTime);
}
		public void FireEndTransfer(int direction) {
if (EventSink != null) EventSink.FireEndTransfer(direction);
}
		/// <summary>
		/// Unlike the other Fire methods, this one overrides a base member, so error reports made
		/// through the base type also reach EventSink.
		/// </summary>
		public override void FireError(int code, string message) {
if (EventSink != null) EventSink.FireError(code, message);
}
		public void FireLog(int level, string message, string logType) {
if (EventSink != null) EventSink.FireLog(level, message, logType);
}
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
if (EventSink != null) EventSink.FireProgress(direction, bytesTransferred, totalBytes, percentDone);
}
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
if (EventSink != null) EventSink.FireSSLServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
}
		public void FireSSLStatus(string message) {
if (EventSink != null) EventSink.FireSSLStatus(message);
}
		public void FireStartTransfer(int direction) {
if (EventSink != null) EventSink.FireStartTransfer(direction);
}
		/// <summary>
		/// Called last by NotifyTransfer, after any flush of the provider handler.
		/// </summary>
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
if (EventSink != null) EventSink.FireTransfer(direction, bytesTransferred, percentDone, text);
}
	}
}
