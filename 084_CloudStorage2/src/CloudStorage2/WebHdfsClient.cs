/*
 * Drives WebHDFS REST operations on top of an HTTP/JSON engine base class. Each operation builds a
 * URL from the base URL and an encoded path via BuildPath, which also queues the "op" query
 * parameter. It then sends the request and reads result values from the JSON response by path,
 * such as "/json/boolean". OnData and BuildUrl put together the final URL, and FinishRequest
 * clears per-request state. Status and listing calls fill the shared resources list and raise
 * FireResourceList to an owner that listens. Uploads first ask the server for a data-node location
 * and then send the data there unchanged.
 */
namespace CloudStorage2 {
using System;
internal class WebHdfsClient : XmlNodeProvider, IResourceListEvents, ITransferEvents, ISslEventSink {
/// <summary>
/// Valid range 0 to 5, enforced by SetAuthMechanism; UpdateAuth turns it into a base auth scheme,
/// and BuildUrl also checks it for value 1.
/// </summary>
private int authMechanism;
/// <summary>
/// -1 means no "length" parameter is added to an OPEN request, so the rest of the file is read.
/// </summary>
private long readLength;
/// <summary>
/// Sent as the "recursive" query value by SetLocalCertName; the RecursiveDelete config property
/// reads and writes it.
/// </summary>
private bool recursiveDelete;
/// <summary>
/// While true, BuildUrl sends the location exactly as given, with no queued parameters. UploadFile
/// sets it for the data-node request, and FinishRequest clears it.
/// </summary>
private bool useRawUrl;
private Journal contentSummary = new Journal();
/// <summary>
/// Name/value pairs added through CreateFile; BuildUrl merges them into every later request URL.
/// </summary>
private ObjectList queryParameters = new ObjectList();
/// <summary>
/// Record2 entries from the last listing or status call; DownloadFile looks here before asking the
/// server.
/// </summary>
private ObjectList resources = new ObjectList();
private TextBuffer createPermission = new TextBuffer();
private TextBuffer authToken = new TextBuffer();
private TextBuffer password = new TextBuffer();
private TextBuffer baseUrl = new TextBuffer();
private TextBuffer user = new TextBuffer();
/// <summary>
/// Holds in-memory upload data and receives downloaded content through FinishDownload.
/// </summary>
private ByteBuffer buffer = new ByteBuffer();
private IResourceListEvents events = null;
public WebHdfsClient(object owner, object context) : base(owner, context) {
// Set only when the owner implements the listener interface; otherwise FireResourceList does
// nothing.
if (owner is IResourceListEvents) events = (IResourceListEvents)owner;
this.Initialize();
}
/// <summary>
/// Restores every setting to its default; ResetConnectionState calls it after the base reset.
/// </summary>
private void Initialize() {
useRawUrl = false;
authMechanism = 0;
readLength = -1L;
recursiveDelete = true;
// Scheme 3 is the same one UpdateAuth chooses for the default mechanism 0.
SetAuthScheme(3);
createPermission.Reset();
contentSummary.Reset();
authToken.Reset();
password.Reset();
baseUrl.Reset();
user.Reset();
buffer.Empty();
queryParameters.Clear();
resources.Clear();
}
public string GetThreadCulture() {
return authToken.AsString();
}
public void SetLabel(string value) {
// The comparison ignores case, so a value that differs only in case neither replaces the stored
// token nor triggers UpdateAuth.
if (!authToken.EqualsIgnoreCase(value)) {
authToken.SetTo(value);
UpdateAuth();
}
}
public override int GetOffset() {
return authMechanism;
}
public void SetAuthMechanism(int value) {
// The range is checked before any state changes, so a bad value leaves the current mechanism in
// place.
if (value < 0 || value > 5) throw new CryptoException(202, "AuthMechanism must be set to 0, 1, 2, 3, 4, or 5.");
if (!(authMechanism == value)) {
authMechanism = value;
UpdateAuth();
}
}
public Journal IsSynchronizeEvents() {
return contentSummary;
}
public string GetTls13KeyShareGroups() {
return password.AsString();
}
public void Delete(string value) {
if (!password.EqualsIgnoreCase(value)) {
password.SetTo(value);
UpdateAuth();
}
}
public ObjectList GetSyncRoot() {
return queryParameters;
}
public long GetReadLength() {
return readLength;
}
public void SetReadLength(long value) {
readLength = value;
}
public byte[] GetCodePageMode() {
return buffer.ToBytes();
}
public void SetBuffer(byte[] value) {
buffer.SetContent(value);
}
public ObjectList ThrowPendingErrors() {
return resources;
}
public string IsMonoRuntime() {
return baseUrl.AsString();
}
/// <summary>
/// One trailing slash is removed so that BuildPath can always add exactly one separator, for
/// example "base/" becomes "base". Only a single slash is dropped.
/// </summary>
public void SetThreadUICulture(string value) {
baseUrl.SetTo(value);
if (baseUrl.CharCount() > 0) {
if (baseUrl.HasSuffix("/")) {
baseUrl.KeepRange(0, baseUrl.CharCount() - 1);
}
if (!baseUrl.ContainsIgnoreCase("")) {
baseUrl.AppendText("");
}
}
}
public string GetTls13SupportedGroupsList() {
return user.AsString();
}
public void SetThreadCulture(string value) {
if (!user.EqualsIgnoreCase(value)) {
user.SetTo(value);
UpdateAuth();
}
}
public override void ResetConnectionState() {
base.ResetConnectionState();
this.Initialize();
}
/// <summary>
/// Handles three config names: CreatePermission (read/write), HomeDir (read only, issues a
/// GETHOMEDIRECTORY request) and RecursiveDelete (read/write). Every other name, including a write
/// to HomeDir, goes to the base. Writes return an empty string.
/// </summary>
protected internal override string ApplyConfigProperty(ConfigEntry entry) {
if (entry.HasName("CreatePermission")) {
if (entry.IsQuery()) return createPermission.AsString();
createPermission.SetTo(entry.Value());
} else {
if (entry.HasName("HomeDir") && entry.IsQuery()) {
GetHomeDirectory(ExtraData);
return ExtraData.AsString();
}
if (entry.HasName("RecursiveDelete")) {
if (entry.IsQuery()) return recursiveDelete ? "True" : "False";
recursiveDelete = entry.AsBool();
} else {
return base.ApplyConfigProperty(entry);
}
}
return "";
}
public void CreateFile(string name, string value) {
// Stores the pair in queryParameters, so it is added to the URL of every later request until
// Initialize clears the list.
PutEntry(queryParameters, name, value, false);
}
/// <summary>
/// Appends to an existing file: UploadFile runs with append true and no temporary local copy.
/// </summary>
public void SetTls13KeyShareGroups(string path) {
EnsureValue(path, "FilePath must be specified when calling this method.", true);
UploadFile(path, true, false);
}
/// <summary>
/// Issues a DELETE (method code 6) with recursive set from recursiveDelete, for example
/// "recursive=true" by default.
/// </summary>
public void SetLocalCertName(string path) {
EnsureValue(path, "Path must be specified when calling this method.", true);
TextBuffer url = new TextBuffer();
BuildPath("DELETE", path, url);
SetQueryParameter("recursive", recursiveDelete ? "true" : "false");
SendRequestBody(url.AsString(), 6, "");
}
/// <summary>
/// Checks the target's type first. It uses a cached entry whose stored path matches exactly, or
/// else a GETFILESTATUS request. Order 1, a directory, is rejected.
/// </summary>
public void DownloadFile(string path) {
EnsureValue(path, "FilePath must be specified when calling this method.", true);
Record2 info = new Record2();
this.GetResourceInfo(path, info);
if (info.GetOrder() == 1) throw new CryptoException(607, "The specified resource is a folder and cannot be downloaded");
DownloadInternal(path);
}
public void ExecuteOperation(string httpMethod, string path, string op) {
EnsureValue(op, "Op must be specified when calling this method.");
// Only codes 1, 2, 5 and 6 are accepted, which are the four methods the message names; elsewhere
// in the class GET requests use 1, POST 2, PUT 5 and DELETE 6.
int method = ToHttpMethod(httpMethod, 1);
bool invalid = !(method == 1 || method == 2 || method == 5 || method == 6);
if (invalid) throw new CryptoException(202, "HttpMethod must be GET, POST, PUT, or DELETE.");
TextBuffer url = new TextBuffer();
BuildPath(op, path, url);
SendRequestBody(url.AsString(), method, "");
// When the base check returns true, the raw response text is read and passed to OnComplete.
if (base.GetCharsetName()) {
TextBuffer response = new TextBuffer();
FetchResponseText(response);
OnComplete(response);
}
}
public void ParseLong(string path) {
TextBuffer url = new TextBuffer();
BuildPath("GETCONTENTSUMMARY", path, url);
SendRequestBody(url.AsString(), 1, "");
// Reset comes after the send, so a failed request keeps the old summary, and fields missing from a
// new response are not left over from a previous call.
contentSummary.Reset();
ParseContentSummary(contentSummary);
}
/// <summary>
/// Replaces the resources list with the single status entry for path and raises one
/// FireResourceList event for it.
/// </summary>
public void HasPath(string path) {
resources.Clear();
Record2 info = new Record2();
FetchFileStatus(path, info);
resources.Add((object)info);
FireResourceList(info.GetKey(), info.GetText(), info.GetOrder(), info.GetLength(), info.GetId(), info.GetStamp(), info.GetNote(), info.GetLabel(), info.GetName(), info.GetLevel());
}
/// <summary>
/// Runs a CONCAT (POST) into targetPath. sourcePaths is a comma-separated list; a leading slash is
/// added to the target and to each source that lacks one before the sources are joined back with
/// commas.
/// </summary>
public void SetCookie(string targetPath, string sourcePaths) {
EnsureValue(targetPath, "TargetFilePath must be specified when calling this method", true);
EnsureValue(sourcePaths, "SourceFilePaths must be specified when calling this method", true);
TextBuffer target = new TextBuffer();
ValueList sources = new ValueList();
if (ComparePrefix("/", targetPath, 1) != 0) {
target.AppendCharacter('/');
}
target.AppendText(targetPath);
SplitList(sourcePaths, ",", sources, true, false, true);
// An input made only of commas or empty items leaves no sources and is rejected here.
if (sources.GetCount() == 0) throw new CryptoException(202, "Invalid SourceFilePaths value; must contain at least one non-empty path.");
TextBuffer url;
for (int index = 0; index < sources.GetCount(); index++) {
if (ComparePrefix("/", sources.GetText(index), 1) != 0) {
ExtraData.SetTo("/");
ExtraData.AppendText(sources.GetText(index));
sources.InsertAt(index, ExtraData.AsString());
}
}
JoinList(sources, ",", ExtraData);
url = new TextBuffer();
BuildPath("CONCAT", target.AsString(), url);
SetQueryParameter("sources", ExtraData.AsString());
SendRequestBody(url.AsString(), 2, "");
}
/// <summary>
/// Runs a LISTSTATUS request. resources is cleared only after the send, so a failed request keeps
/// the previous listing.
/// </summary>
public void SetSslServerCaCerts(string path) {
TextBuffer url = new TextBuffer();
BuildPath("LISTSTATUS", path, url);
SendRequestBody(url.AsString(), 1, "");
resources.Clear();
ParseFileStatuses(path);
}
/// <summary>
/// Runs MKDIRS (PUT) on the normalized path and returns that path, for example "a/b/" becomes
/// "/a/b". The permission is sent only when CreatePermission is set, and a false result throws.
/// </summary>
public string CreateDirectory(string path) {
EnsureValue(path, "NewDirPath must be specified when calling this method.", true);
NormalizePath(path, ExtraData);
TextBuffer url = new TextBuffer();
BuildPath("MKDIRS", ExtraData.AsString(), url);
PutQueryParameterIfSet("permission", createPermission.AsString());
SendRequestBody(url.AsString(), 5, "");
CheckBooleanResult();
return ExtraData.AsString();
}
public void RenamePath(string fromPath, string toPath) {
EnsureValue(fromPath, "FromPath must be specified when calling this method.", true);
EnsureValue(toPath, "ToPath must be specified when calling this method.", true);
TextBuffer url = new TextBuffer();
BuildPath("RENAME", fromPath, url);
SetQueryParameter("destination", toPath);
SendRequestBody(url.AsString(), 5, "");
CheckBooleanResult();
}
/// <summary>
/// Replication must be in the range 0 to 32767; 0 leaves out the replication parameter entirely.
/// </summary>
public void ConnectTo(string path, int replication) {
EnsureValue(path, "FilePath must be specified when calling this method.", true);
if (replication < 0 || replication > 32767) throw new CryptoException(202, "Replication must be a value in the range 0-32767 (inclusive).");
TextBuffer url = new TextBuffer();
BuildPath("SETREPLICATION", path, url);
if (replication > 0) {
((IEngineOptions)this).PutQueryParameterInt("replication", replication);
}
SendRequestBody(url.AsString(), 5, "");
CheckBooleanResult();
}
public void SetOwner(string path, string owner, string group) {
EnsureValue(path, "Path must be specified when calling this method.", true);
// With both owner and group empty no request is sent.
if (((CryptoBase)this).GetStringLength(owner) == 0 && ((CryptoBase)this).GetStringLength(group) == 0) return;
TextBuffer url = new TextBuffer();
BuildPath("SETOWNER", path, url);
PutQueryParameterIfSet("owner", owner);
PutQueryParameterIfSet("group", group);
SendRequestBody(url.AsString(), 5, "");
}
public void SetPermission(string path, string permission) {
EnsureValue(path, "Path must be specified when calling this method.", true);
TextBuffer url = new TextBuffer();
BuildPath("SETPERMISSION", path, url);
PutQueryParameterIfSet("permission", permission);
SendRequestBody(url.AsString(), 5, "");
}
public void SetTimes(string path, long modificationTime, long accessTime) {
EnsureValue(path, "Path must be specified when calling this method.", true);
// A negative time is left out of the request; if both are negative, nothing is sent.
if (modificationTime < 0L && accessTime < 0L) return;
TextBuffer url = new TextBuffer();
BuildPath("SETTIMES", path, url);
if (!(modificationTime < 0L)) {
PutQueryParameterLong("modificationtime", modificationTime);
}
if (!(accessTime < 0L)) {
PutQueryParameterLong("accesstime", accessTime);
}
SendRequestBody(url.AsString(), 5, "");
}
/// <summary>
/// Unlike the other PUT/POST helpers, it returns the server's boolean instead of throwing on false.
/// </summary>
public bool TruncateFile(string path, long newSize) {
EnsureValue(path, "FilePath must be specified when calling this method.", true);
if (newSize < 0L) throw new CryptoException(202, "NewSize must be greater than or equal to 0.");
TextBuffer url = new TextBuffer();
BuildPath("TRUNCATE", path, url);
PutQueryParameterLong("newlength", newSize);
SendRequestBody(url.AsString(), 2, "");
SetPath("/json/boolean");
return UpdateIdleMark();
}
/// <summary>
/// Creates a new file (CREATE, not append) from the buffer, stream or a temporary local copy, and
/// returns the normalized remote path.
/// </summary>
public string ConnectVia(string path) {
EnsureValue(path, "NewFilePath must be specified when calling this method.", true);
NormalizePath(path, ExtraData);
UploadFile(ExtraData.AsString(), false, true);
return ExtraData.AsString();
}
/// <summary>
/// URL-encodes the path and then turns "%2F" back into "/", so separators survive while other
/// special characters stay encoded. For example, "a/b" with base "base" gives "base/a/b". It also
/// queues op, so callers add their other parameters after calling it.
/// </summary>
private void BuildPath(string op, string path, TextBuffer url) {
TextBuffer encoded = new TextBuffer();
encoded.SetTo(path);
url.SetTo(baseUrl.AsString());
if (ComparePrefix("/", path, 1) != 0) {
url.AppendCharacter('/');
}
url.AppendUrlEncoded(encoded.AsString());
url.ReplaceAll("%2F", "/");
SetQueryParameter("op", op);
}
/// <summary>
/// Ensures a leading slash and removes one trailing slash except on the root: "dir/" becomes
/// "/dir", and "/" stays "/".
/// </summary>
private void NormalizePath(string path, TextBuffer result) {
result.Reset();
if (ComparePrefix("/", path, 1) != 0) {
result.AppendCharacter('/');
}
result.AppendText(path);
if (result.CharCount() > 1 && result.HasSuffix("/")) {
result.KeepRange(0, result.CharCount() - 1);
}
}
private void DownloadInternal(string path) {
try {
TextBuffer url = new TextBuffer();
BuildPath("OPEN", path, url);
// Offset comes from StartByte for a resumed transfer and length from readLength; each is added
// only when it is set.
BeginResume(true);
if (StartByte > 0L) {
PutQueryParameterLong("offset", StartByte);
}
if (readLength > -1L) {
PutQueryParameterLong("length", readLength);
}
StartDownload(true);
// OPEN redirects to a data node, so redirects are followed for this request only; FinishRequest
// sets them back to 0.
SetFollowRedirects(1);
SendRequestBody(url.AsString(), 1, "", false);
}
finally {
this.AbortTransfer();
}
// Runs only when the request did not throw; AbortTransfer in the finally block runs either way.
FinishDownload(buffer, true);
}
private Record2 FindResource(string path) {
for (int index = 0; index < resources.Count; index++) {
Record2 item = (Record2)resources[index];
// Matches by ordinal comparison against the full stored path, so "/A" and "/a" are different
// entries.
if (CompareOrdinal(path, item.GetText()) == 0) return item;
}
return null;
}
private void GetResourceInfo(string path, Record2 info) {
Record2 cached = FindResource(path);
if (cached != null) {
info.CopyFrom(cached);
}
else {
FetchFileStatus(path, info);
}
}
private void GetHomeDirectory(TextBuffer result) {
TextBuffer url = new TextBuffer();
BuildPath("GETHOMEDIRECTORY", "", url);
SendRequestBody(url.AsString(), 1, "");
SetPath("/json/Path");
result.SetTo(this.GetTimeoutSeconds());
}
/// <summary>
/// Stores the normalized full path as Text and the last segment as Key, for example "/a/b.txt"
/// gives Key "b.txt". For "/" the Key is whatever pathSuffix supplied.
/// </summary>
protected internal void FetchFileStatus(string path, Record2 info) {
TextBuffer normalized = new TextBuffer();
TextBuffer url = new TextBuffer();
NormalizePath(path, normalized);
BuildPath("GETFILESTATUS", normalized.AsString(), url);
SendRequestBody(url.AsString(), 1, "");
ParseFileStatus("/json/FileStatus", info);
info.SetText(normalized.AsString());
int slash;
if (normalized.CharCount() > 1 && (slash = normalized.LastIndexOfChar('/')) > -1) {
normalized.DropStart(slash + 1);
info.SetKey(normalized.AsString());
}
}
/// <summary>
/// Only fields present in the response are copied. The typeQuota entries are read by 1-based index
/// up to the count the base reports, and each adds a quota, type and consumed triple.
/// </summary>
private void ParseContentSummary(Journal summary) {
if (PathExists("/json/ContentSummary/directoryCount")) {
summary.SetCursor(GetNtlmV2Enabled());
}
if (PathExists("/json/ContentSummary/fileCount")) {
summary.SetAnchor(GetNtlmV2Enabled());
}
if (PathExists("/json/ContentSummary/quota")) {
summary.SetMarker(GetNtlmV2Enabled());
}
if (PathExists("/json/ContentSummary/length")) {
summary.SetTotal(GetNtlmV2Enabled());
}
if (PathExists("/json/ContentSummary/spaceQuota")) {
summary.SetPendingMark(GetNtlmV2Enabled());
}
if (PathExists("/json/ContentSummary/spaceConsumed")) {
summary.SetOffset(GetNtlmV2Enabled());
}
if (PathExists("/json/ContentSummary/typeQuota")) {
for (int count = base.GetCodePageMode(), index = 1; !(index > count); index++) {
TextBuffer type = new TextBuffer();
AppendIndex("/json/ContentSummary/typeQuota", index);
type.SetTo(this.GetTimeoutSeconds());
this.AppendIndexedPath("/json/ContentSummary/typeQuota", index, "/quota");
long quota = GetNtlmV2Enabled();
this.AppendIndexedPath("/json/ContentSummary/typeQuota", index, "/consumed");
long consumed = GetNtlmV2Enabled();
summary.Append(quota, type.AsString(), consumed);
}
}
}
/// <summary>
/// Builds a parent prefix with a leading and trailing slash, for example "dir" becomes "/dir/", and
/// hands it to each item. Items are read from 1-based indexed JSON paths, stored, and raised one by
/// one as events.
/// </summary>
private void ParseFileStatuses(string path) {
TextBuffer parent = new TextBuffer();
if (ComparePrefix("/", path, 1) != 0) {
parent.AppendCharacter('/');
}
parent.AppendText(path);
if (!parent.HasSuffix("/")) {
parent.AppendCharacter('/');
}
TextBuffer itemPath = new TextBuffer();
SetPath("/json/FileStatuses/FileStatus");
int count = base.GetCodePageMode();
for (int index = 1; !(index > count); index++) {
Record2 item = new Record2();
itemPath.SetFormatted("/json/FileStatuses/FileStatus/[%d]", new object[]{index});
ParseFileStatus(itemPath.AsString(), item);
item.SetTextAndKey(parent.AsString());
resources.Add((object)item);
FireResourceList(item.GetKey(), item.GetText(), item.GetOrder(), item.GetLength(), item.GetId(), item.GetStamp(), item.GetNote(), item.GetLabel(), item.GetName(), item.GetLevel());
}
}
/// <summary>
/// Field-to-setter pairing: accessTime goes to Id, blockSize to StartTime, childrenNum to EndTime,
/// group to Name, modificationTime to Length, owner to Label, permission to Note, replication to
/// Level, length to Stamp and symlink to Tag. Type becomes Order: 1 for DIRECTORY, 2 for SYMLINK, 0
/// otherwise.
/// </summary>
private void ParseFileStatus(string path, Record2 info) {
if (this.PathExistsWithSuffix(path, "/accessTime")) {
info.SetId(GetNtlmV2Enabled());
}
if (this.PathExistsWithSuffix(path, "/blockSize")) {
info.SetStartTime(GetNtlmV2Enabled());
}
if (this.PathExistsWithSuffix(path, "/childrenNum")) {
info.SetEndTime(GetNtlmV2Enabled());
}
if (this.PathExistsWithSuffix(path, "/group")) {
info.SetName(this.GetTimeoutSeconds());
}
if (this.PathExistsWithSuffix(path, "/modificationTime")) {
info.SetLength(GetNtlmV2Enabled());
}
if (this.PathExistsWithSuffix(path, "/pathSuffix")) {
TextBuffer suffix = new TextBuffer();
suffix.SetTo(this.GetTimeoutSeconds());
info.SetKey(suffix.AsString());
}
if (this.PathExistsWithSuffix(path, "/owner")) {
info.SetLabel(this.GetTimeoutSeconds());
}
if (this.PathExistsWithSuffix(path, "/permission")) {
info.SetNote(this.GetTimeoutSeconds());
}
if (this.PathExistsWithSuffix(path, "/replication")) {
info.SetLevel(this.IsMacOSX());
}
if (this.PathExistsWithSuffix(path, "/length")) {
info.SetStamp(GetNtlmV2Enabled());
}
if (this.PathExistsWithSuffix(path, "/symlink")) {
info.SetTag(this.GetTimeoutSeconds());
}
if (this.PathExistsWithSuffix(path, "/type")) {
if (CompareIgnoreCase("DIRECTORY", this.GetTimeoutSeconds()) == 0) {
info.SetOrder(1);
}
else if (CompareIgnoreCase("SYMLINK", this.GetTimeoutSeconds()) == 0) {
info.SetOrder(2);
}
else {
info.SetOrder(0);
}
}
}
/// <summary>
/// CREATE uses code 5, OPEN code 1 and anything else, such as APPEND, code 2. noredirect=true makes
/// the server return the data-node URL in "/json/Location". That URL overwrites location, and an
/// empty or missing value throws error 600.
/// </summary>
protected internal void ResolveDataNode(string path, string op, TextBuffer location) {
int method = 2;
if (CompareOrdinal(op, "CREATE") == 0) method = 5;
else if (CompareOrdinal(op, "OPEN") == 0) method = 1;
BuildPath(op, path, location);
if (CompareOrdinal(op, "CREATE") == 0) {
SetQueryParameter("overwrite", Overwrite ? "true" : "false");
PutQueryParameterIfSet("permission", createPermission.AsString());
}
SetQueryParameter("noredirect", "true");
SendRequestBody(location.AsString(), method, "");
if (!this.TryReadValue("/json/Location", location) || location.CharCount() == 0) throw new CryptoException(600, "Server didn't redirect to a data node.");
}
private void UploadFile(string path, bool append, bool useLocalFile) {
this.RequireReadableLocalFile();
TextBuffer localFile = new TextBuffer();
bool created = false;
long size = UploadLength(buffer);
// A temporary local copy is made only when requested, when there is data to send and when the base
// check passes; size is then taken from that file.
if (useLocalFile && (size > 0L || UploadStream != null) && GetMaxRevisionResults()) {
MakeTempFileName(localFile);
this.E(localFile.AsString(), true, buffer, UploadStream);
created = true;
size = ListPermissions(localFile.AsString());
}
try {
// InBatch keeps raw data across the location request and the data request, because OnData drops it
// only when InBatch is false.
InBatch = true;
TextBuffer location = new TextBuffer();
this.DropRawData();
ResolveDataNode(path, append ? "APPEND" : "CREATE", location);
bool hasData = DownloadResource(localFile.AsString());
int method = append ? 2 : 5;
// Set only after ResolveDataNode, whose request needs the full URL and whose FinishRequest clears
// this flag; the data-node URL already carries its own query.
useRawUrl = true;
BeginUploadProgress(size);
if (hasData) {
OnData(location.AsString(), method, buffer.ToBytes(), buffer.Count(), true);
}
else {
SendRequestBody(location.AsString(), method, "");
}
}
finally {
InBatch = false;
this.FinishProgress();
// The temporary file is passed on only if it was created here.
if (created) SetParentsQuery(localFile.AsString());
FinishRequest();
}
}
private void CheckBooleanResult() {
SetPath("/json/boolean");
// A false or missing "/json/boolean" is turned into error 600.
if (!UpdateIdleMark()) throw new CryptoException(600, "The operation failed for an unspecified reason (the server returned 'false')");
}
/// <summary>
/// Mechanisms 0 and 1 use scheme 3 (1 also adds user.name in BuildUrl). 5 uses scheme 6 with the
/// token. 2, 3 and 4 use schemes 0, 4 and 5 with the user name and password.
/// </summary>
private void UpdateAuth() {
if (authMechanism == 0 || authMechanism == 1) {
SetAuthScheme(3);
}
else if (authMechanism == 5) {
SetAuthScheme(6);
base.SetAuthorizationToken(authToken.AsString());
}
else {
if (authMechanism == 2) {
SetAuthScheme(0);
}
else if (authMechanism == 3) {
SetAuthScheme(4);
}
else if (authMechanism == 4) {
SetAuthScheme(5);
}
else {
throw new CryptoException(202, "Unknown AuthMechanism.");
}
base.SetUserName(user.AsString());
base.SetPassword(password.AsString());
}
}
/// <summary>
/// With skipExisting true, names already in the request's parameter list are left alone; BuildUrl
/// passes false, so every stored pair is set.
/// </summary>
private void AddQueryParameters(bool skipExisting) {
int index = 0;
while (index < queryParameters.Count) {
CompareKey parameter = (CompareKey)queryParameters[index];
if (!(skipExisting && HasEntry(QueryParameterList, parameter.GetPrimary()))) SetQueryParameter(parameter.GetPrimary(), parameter.GetSecondary());
index++;
}
}
/// <summary>
/// Trims the location and, unless useRawUrl is set, adds user.name, the custom pairs and any query
/// already in the location to the parameter list. It then rebuilds the query: the first pair
/// follows "?", later ones "&amp;", and names and values are URL-encoded.
/// </summary>
private void BuildUrl(string location, TextBuffer url) {
url.SetTo(location);
url.Strip();
if (useRawUrl) return;
if (authMechanism == 1 && user.CharCount() > 0) {
SetQueryParameter("user.name", user.AsString());
}
AddQueryParameters(false);
int query = url.IndexOfChar('?');
if (query > -1) {
ValueList pairs = new ValueList();
SplitList(url.TextFrom(query + 1), "&", pairs);
url.KeepRange(0, query);
TextBuffer name = new TextBuffer();
TextBuffer value = new TextBuffer();
int index = 0;
while (index < pairs.GetCount()) {
name.SetTo(pairs.GetText(index));
int equals = name.IndexOfChar('=');
// "a" and "a=" both give name "a" with an empty value; "a=1" gives name "a" with value "1"; a pair
// like "=1" that has no name is skipped.
if (equals < 0 || !(equals < name.CharCount() - 1)) {
value.Reset();
if (equals > 0) name.KeepRange(0, equals);
}
else if (equals > 0) {
value.SetTo(name.TextFrom(equals + 1));
name.KeepRange(0, equals);
}
else {
index++;
continue;
}
SetQueryParameter(name.AsString(), value.AsString());
index++;
}
}
for (int position = 0; position < QueryParameterList.Count; position++) {
CompareKey parameter = (CompareKey)QueryParameterList[position];
url.AppendCharacter(position > 0 ? '&' : '?');
url.AppendUrlEncoded(parameter.GetPrimary());
url.AppendCharacter('=');
url.AppendUrlEncoded(parameter.GetSecondary());
}
}
protected internal override void OnData(string url, int method, byte[] data, int length, bool flag) {
// A negative length means the whole data array is sent.
if (length < 0) length = data.Length;
TextBuffer fullUrl = new TextBuffer();
try {
BuildUrl(url, fullUrl);
// URL encoding is switched on only when the built URL contains non-ASCII characters.
ApplyConfigProperty(ByteArrayHelper.IsAscii(fullUrl.AsString()) ? "EncodeURL=FALSE" : "EncodeURL=TRUE");
base.SetUrl(fullUrl.AsString());
this.SetPostDataRange(data, 0, length);
this.RunRequest(method, flag);
}
finally {
// Raw data is kept while InBatch is set, so a two-step upload can reuse it.
if (!InBatch) this.DropRawData();
this.KeepRawData();
FinishRequest();
}
}
/// <summary>
/// Clears per-request state (raw URL mode and redirect following) before the base cleanup, so the
/// next request starts from defaults.
/// </summary>
protected internal override void FinishRequest() {
useRawUrl = false;
SetFollowRedirects(0);
base.FinishRequest();
}
/// <summary>
/// Treats the body as a JSON RemoteException and always throws, with a message such as "Server
/// Error [name]: text". Names containing SecurityException or AccessControlException give 603, and
/// all others give 600. If parsing fails, a fixed message is used.
/// </summary>
protected internal override void OnHeaders(TextBuffer response) {
TextBuffer message = new TextBuffer();
UpdateDeadline();
try {
ResultTree.y(response.AsString());
ResultTree.cn();
ResultTree.H("/json/RemoteException/exception");
message.SetFormatted("Server Error [%s]", new object[]{this.GetTimeoutSeconds()});
if (PathExists("/json/RemoteException/message")) {
message.AppendText(": ");
message.AppendText(this.GetTimeoutSeconds());
}
}
catch (System.Exception) {
message.SetTo("Unable to parse the response error from the received data.");
}
if (message.ContainsIgnoreCase("SecurityException") || message.ContainsIgnoreCase("AccessControlException")) {
throw new CryptoException(603, message.AsString());
}
throw new CryptoException(600, message.AsString());
}
/// <summary>
/// Forwards to the owner listener when there is one; FetchFileStatus-based calls and listings raise
/// events through here.
/// </summary>
public void FireResourceList(string key, string text, int order, long length, long id, long stamp, string note, string label, string name, int level) {
if (events != null) {
events.FireResourceList(key, text, order, length, id, stamp, note, label, name, level);
}
}
}
/// <summary>
/// Holds OAuth request settings and copies them onto an OAuthAuthenticator to build an
/// authorization URL. Reset empties the strings, sets profile and timeout to 0 and promptOnLogin to
/// true.
/// </summary>
internal sealed class AuthorizationRequest : BaseCertificate {
private string clientId = "";
private string clientSecret = "";
private string refreshToken = "";
private string scope = "";
private string redirectUri = "";
private int clientProfile = 0;
private int timeoutSeconds = 0;
private string audience = "";
private string realm = "";
private string resource = "";
private string code = "";
private bool promptOnLogin = true;
/// <summary>
/// Default 2, which makes BuildAuthorizationUrl add "offline_access" to the refresh token value.
/// </summary>
private int offlineAccessMode = 2;
private OAuthAuthenticator authenticator = null;
public AuthorizationRequest() {
}
public AuthorizationRequest(OAuthAuthenticator authenticator) {
this.authenticator = authenticator;
}
public string GetClientId() {
return clientId;
}
public string GetClientSecret() {
return clientSecret;
}
public string GetRefreshToken() {
return refreshToken;
}
public string GetScope() {
return scope;
}
public string GetRedirectUri() {
return redirectUri;
}
public int GetClientProfile() {
return clientProfile;
}
public int GetTimeoutSeconds() {
return timeoutSeconds;
}
public string GetAudience() {
return audience;
}
public string GetRealm() {
return realm;
}
public string GetResource() {
return resource;
}
public string GetCode() {
return code;
}
public bool GetPromptOnLogin() {
return promptOnLogin;
}
public int GetOfflineAccessMode() {
return offlineAccessMode;
}
/// <summary>
/// Returns an empty string when there is no authenticator and rejects profile 2. When promptOnLogin
/// is set, mode 0 adds token_access_type=offline, mode 1 adds access_type=offline and mode 2
/// prefixes the stored refresh token. Values are then copied across: scope to SetDescription,
/// resource to ParseLong, profile to SetAuthMode, timeout to SetGrantType, realm to SetRedirectUri
/// and refresh token to Delete.
/// </summary>
public string BuildAuthorizationUrl() {
if (authenticator == null) return ""; else {
if (this.GetClientProfile() == 2) {
throw new CryptoException(202, "Unsupported client profile Device.");
}
if (this.GetPromptOnLogin()) {
int mode = this.GetOfflineAccessMode();
if (mode == 0) {
authenticator.SetParameter("token_access_type", "offline");
}
else if (mode == 1) {
authenticator.SetParameter("access_type", "offline");
}
else if (mode == 2) {
string current = GetRefreshToken();
// The Contains check stops the prefix being added twice, and the stored field changes: "read"
// becomes "offline_access read" and stays that way on later calls.
if (!current.Contains("offline_access")) {
SetRefreshToken("offline_access " + current);
}
}
}
authenticator.SetDescription(this.GetScope());
authenticator.ParseLong(GetResource());
authenticator.SetAuthMode(this.GetClientProfile());
authenticator.SetGrantType(this.GetTimeoutSeconds());
authenticator.SetRedirectUri(GetRealm());
authenticator.Delete(GetRefreshToken());
return authenticator.BuildAuthorizationUrl();
}
}
public void SetClientId(string value) {
clientId = value;
}
public void SetClientSecret(string value) {
clientSecret = value;
}
public void SetRefreshToken(string value) {
refreshToken = value;
}
public void SetScope(string value) {
scope = value;
}
public void SetRedirectUri(string value) {
redirectUri = value;
}
public void SetClientProfile(int value) {
clientProfile = value;
}
public void SetTimeoutSeconds(int value) {
timeoutSeconds = value;
}
public void SetAudience(string value) {
audience = value;
}
public void SetRealm(string value) {
realm = value;
}
public void SetResource(string value) {
resource = value;
}
public void SetCode(string value) {
code = value;
}
public void SetPromptOnLogin(bool value) {
promptOnLogin = value;
}
public void SetOfflineAccessMode(int value) {
offlineAccessMode = value;
}
public void Reset() {
clientId = "";
clientSecret = "";
refreshToken = "";
scope = "";
redirectUri = "";
clientProfile = 0;
timeoutSeconds = 0;
audience = "";
realm = "";
resource = "";
code = "";
promptOnLogin = true;
}
}
}
