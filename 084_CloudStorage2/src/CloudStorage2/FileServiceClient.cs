/*
 * Wraps the Dropbox HTTP API for file, folder, revision, search, shared-link, account and upload
 * operations, and keeps request options and paging cursors as instance state. Public methods check
 * the caller's path or id with NormalizeResourcePath and build a JSON body in PrimaryTree, or an
 * arg query parameter for content endpoints. After sending, they read fields from the response
 * into ContactRecord2, FlagRecord or TradeRecord objects and fire the matching event for each
 * item. OnData, overridden here as the send step, adds the OAuth token, the Dropbox-API-Path-Root
 * header and the query string; its finally block calls FinishRequest, which clears the one-shot
 * skipAuthorization, omitContentType and skipQueryParams flags. OnHeaders turns error responses
 * into exceptions. The listing methods share lastListType and the marker fields, so later calls
 * can continue a paged listing or append to earlier results.
 */
using System;
using System.Text;

namespace CloudStorage2 {
internal class FileServiceClient : XmlNodeProvider, ISharedLinkListEvents, ITransferEvents, ISslEventSink{

	/* Instanced Variables. */
	private bool allowCopySharedFolders;
	private bool allowFolderDownloads;
	/// <summary>
	/// Sent as allow_ownership_transfer by CopyOrMove, on moves only.
	/// </summary>
	private bool allowOwnershipTransfers;
	/// <summary>
	/// Holds 0, 1 or 2, which GetVisibilityName maps to the requested_visibility sent when a shared
	/// link is created; 2 also requires createLinkPassword.
	/// </summary>
	private int createLinkVisibility;
	/// <summary>
	/// Selects the endpoint ParseStatusText uses for files: 0 is a plain download or export, 1 a
	/// thumbnail, 2 a preview.
	/// </summary>
	private int downloadType;
	private bool includeDeleted;
	private bool includeMounted;
	/// <summary>
	/// 0 lets ListEntries choose from the argument (a bare id gives mode 2, anything else mode 1);
	/// 1 and 2 force path or id mode.
	/// </summary>
	private int listRevisionsMode;
	/// <summary>
	/// -1 means no limit is sent, because ListFolder and ListEntries add a limit only when the
	/// value is above zero.
	/// </summary>
	private int maxResults;
	private int maxRevisionResults;
	private int maxSearchResults;
	private bool muteFileUploads;
	private bool permanentlyDelete;
	private bool recurseSubfolders;
	private bool renameIfExists;
	private int searchMode;
	private bool filenameOnly;
	private int thumbnailFormat;
	private int thumbnailMode;
	private int thumbnailSize;
	/// <summary>
	/// Supplies tokens; OnData asks it for one when no explicit token has been set.
	/// </summary>
	private OAuthAuthenticator oauth;
	/// <summary>
	/// One-shot request flags: set just before a send and cleared again by FinishRequest.
	/// </summary>
	private bool skipAuthorization;
	private bool omitContentType;
	private bool skipQueryParams;
	/// <summary>
	/// List type of the previous ListEntries call (0 folder page, 1 continuation, 2 revisions, 3
	/// search). It is -1 after a reset, so it matches no type and the first listing clears old
	/// results.
	/// </summary>
	private int lastListType;
	private TradeRecord account = new TradeRecord();
	/// <summary>
	/// Name/value pairs stored by AddRequestHeader; BuildUrl adds them as query parameters to each
	/// URL it builds unless skipQueryParams is set.
	/// </summary>
	private ObjectList customParameters = new ObjectList();
	private ObjectList resources = new ObjectList();
	private ObjectList sharedLinks = new ObjectList();
	/// <summary>
	/// The token given through SetAuthorizationToken; while it is non-empty, OnData does not fetch
	/// one from oauth.
	/// </summary>
	private TextBuffer authorization = new TextBuffer();
	/// <summary>
	/// Cursor for the next page of a type 0 folder listing; SetLabel and SetLocalCertName keep it
	/// and nextChangeMarker from both being non-empty.
	/// </summary>
	private TextBuffer resourceMarker = new TextBuffer();
	private TextBuffer createLinkExpiration = new TextBuffer();
	private TextBuffer createLinkPassword = new TextBuffer();
	private TextBuffer dateFormat = new TextBuffer();
	private TextBuffer ifRevision = new TextBuffer();
	/// <summary>
	/// Cursor stored when a folder listing has no more pages; WaitForChanges needs it, and
	/// ListFolderPage uses it as the cursor when resourceMarker is empty.
	/// </summary>
	private TextBuffer nextChangeMarker = new TextBuffer();
	/// <summary>
	/// Holds the bytes to upload; SendRequest and DownloadFrom also pass it to ReceiveBody.
	/// </summary>
	private ByteBuffer uploadData = new ByteBuffer();
	/// <summary>
	/// Cursor for ListFolderContinuation, kept only while that listing reports more pages.
	/// </summary>
	private TextBuffer changeMarker = new TextBuffer();
	private TextBuffer searchCategories = new TextBuffer();
	private TextBuffer searchExtensions = new TextBuffer();
	private TextBuffer searchMarker = new TextBuffer();
	private TextBuffer sharedLinkMarker = new TextBuffer();
	private TextBuffer clientModifiedTime = new TextBuffer();
	/// <summary>
	/// Resumable-upload session id: the first UploadChunk call fills it, and it is cleared once the
	/// upload_session/finish call returns.
	/// </summary>
	private TextBuffer uploadSessionId = new TextBuffer();
	/// <summary>
	/// When non-empty, OnData sends it as the root in the Dropbox-API-Path-Root header; OnHeaders
	/// also sets it from an invalid_root error.
	/// </summary>
	private TextBuffer rootPath = new TextBuffer();
	/// <summary>
	/// Namespace id for the path-root header, used only when rootPath is empty.
	/// </summary>
	private TextBuffer namespacePath = new TextBuffer();

	/// <summary>
	/// The owner's event sink, or null when the owner does not implement ISharedLinkListEvents; in
	/// that case the Fire methods do nothing.
	/// </summary>
	private ISharedLinkListEvents events = null;

	/// <summary>
	/// Registers the owner as the event sink when it implements the interface, points oauth at the
	/// authorize and token endpoints, sets offline access mode 0 on its request object and then
	/// applies the defaults through ResetState.
	/// </summary>
	public FileServiceClient(object owner, object context) : base(owner, context)
	{
		if (owner is ISharedLinkListEvents) events = (ISharedLinkListEvents)owner;
		oauth = new OAuthAuthenticator(null, context, this);
		oauth.ConfigureSettings("https://www.dropbox.com/oauth2/authorize", "https://api.dropboxapi.com/oauth2/token", "");
		oauth.IsMacOSX().SetOfflineAccessMode(0);
		ResetState();
	}

	/* Reset all class values.
	*/
	private void ResetState()
	{
		this.allowCopySharedFolders = false;
		this.allowFolderDownloads = false;
		this.allowOwnershipTransfers = false;
		this.createLinkVisibility = 0;
		this.downloadType = 0;
		this.skipAuthorization = false;
		this.omitContentType = false;
		this.skipQueryParams = false;
		this.includeDeleted = false;
		// Mounted folders are included by default; deleted entries are not.
		this.includeMounted = true;
		this.lastListType = -1;
		this.listRevisionsMode = 0;
		// -1 leaves the page size to the server, since only values above zero are sent.
		this.maxResults = -1;
		this.maxRevisionResults = -1;
		this.maxSearchResults = -1;
		this.muteFileUploads = false;
		this.permanentlyDelete = false;
		this.recurseSubfolders = false;
		this.renameIfExists = false;
		this.searchMode = 0;
		this.filenameOnly = false;
		this.thumbnailFormat = 0;
		this.thumbnailMode = 0;
		// Size 1 has no case of its own in GetThumbnailSizeName, so it takes the default branch
		// and maps to w64h64.
		this.thumbnailSize = 1;
		// JSON is the default content type; Upload switches to octet-stream for its request and
		// restores the saved value afterwards.
		this.SetContentType("application/json");
		this.account.Reset();
		this.resourceMarker.Clear();
		this.createLinkExpiration.Clear();
		this.createLinkPassword.Clear();
		this.dateFormat.Clear();
		this.ifRevision.Clear();
		this.nextChangeMarker.Clear();
		this.customParameters.Clear();
		this.resources.Clear();
		this.uploadData.Clear();
		this.changeMarker.Clear();
		this.searchCategories.Clear();
		this.searchExtensions.Clear();
		this.searchMarker.Clear();
		this.sharedLinks.Clear();
		this.sharedLinkMarker.Clear();
		this.clientModifiedTime.Clear();
		this.uploadSessionId.Clear();
		this.authorization.Clear();
		// The endpoints are applied again only when the base class sets resetOAuthEndpoints.
		if (base.resetOAuthEndpoints) this.oauth.ConfigureSettings("https://www.dropbox.com/oauth2/authorize", "https://api.dropboxapi.com/oauth2/token", "");
	}

	public TradeRecord ChildNodes() {
		return this.account;
	}
	/// <summary>
	/// Stores the token here as well as in the base, so GetAuthorizationValue and OnData's
	/// empty-token check see it; an empty string lets OnData fall back to oauth again.
	/// </summary>
	public override void SetAuthorizationToken(string value) {
		this.authorization.Set(value);
		base.SetAuthorizationToken(value);
	}
	/// <summary>
	/// Returns only the explicitly set token; RefreshAccessToken and OnData write oauth tokens
	/// straight to the base, so those do not show up here.
	/// </summary>
	public override string GetAuthorizationValue() {
		return this.authorization.Text();
	}
	public string IsSynchronizeEvents() {
		return this.resourceMarker.Text();
	}
	/// <summary>
	/// A non-empty page cursor first clears nextChangeMarker through SetLocalCertName(""), whose
	/// empty value does not call back here. Example: with nextChangeMarker "c1", SetLabel("c2")
	/// leaves only resourceMarker set, to "c2".
	/// </summary>
	public void SetLabel(string value) {
		if (((CryptoBase)this).GetStringLength(value) > 0 && ((CryptoBase)this).GetStringLength(IsAbsoluteTimeout()) > 0) {
			this.SetLocalCertName("");
		}
		this.resourceMarker.Set(value);
	}
	public int GetCharsetName() {
		return this.createLinkVisibility;
	}
	/// <summary>
	/// Accepts 0 to 2; any other value raises error 202 and keeps the old setting.
	/// </summary>
	public void SetCreateLinkVisibility(int value) {
		if (value < 0 || value > 2) throw new CryptoException(202, "CreateLinkVisibility must be set to 0, 1, or 2.");
		this.createLinkVisibility = value;
	}
	public int GetTls13KeyShareGroups() {
		return this.downloadType;
	}
	/// <summary>
	/// Sets downloadType and accepts only 0 to 2; other values raise error 202.
	/// </summary>
	public void SetConnectTimeout(int value) {
		if (value < 0 || value > 2) throw new CryptoException(202, "DownloadType must be set to 0, 1, or 2.");
		this.downloadType = value;
	}
	public string IsWindowsPlatform() {
		return this.ifRevision.Text();
	}
	/// <summary>
	/// A non-empty value must pass IsRevision, so it must start with rev: and be longer than four
	/// characters. "rev:" alone is rejected, while an empty string clears the value.
	/// </summary>
	public void SetDescription(string value) {
		if (((CryptoBase)this).GetStringLength(value) > 0 && !IsRevision(value)) throw new CryptoException(202, "Invalid revision Id, must start with \"rev:\".");
		this.ifRevision.Set(value);
	}
	public int IsUseCustomAWTEventQueue() {
		return this.listRevisionsMode;
	}
	public void SetListRevisionsMode(int value) {
		if (value < 0 || value > 2) throw new CryptoException(202, "ListRevisionsMode must be set to 0, 1, or 2.");
		this.listRevisionsMode = value;
	}
	public int GetCodePage() {
		return this.maxResults;
	}
	/// <summary>
	/// Accepts -1 or 1 to 2000. For example, 0 fails the value != -1 &amp;&amp; value &lt; 1 test,
	/// -1 passes, and 2001 fails the upper bound.
	/// </summary>
	public void SetMaxResults(int value) {
		if ((value != -1 && value < 1) || value > 2000) throw new CryptoException(202, "Valid values for MaxResults are -1 or 1-2000 (inclusive).");
		this.maxResults = value;
	}
	public int GetMaxRevisionResults() {
		return this.maxRevisionResults;
	}
	/// <summary>
	/// Sets maxRevisionResults to -1 or a value from 1 to 100.
	/// </summary>
	public void SetOffset(int value) {
		if ((value != -1 && value < 1) || value > 100) throw new CryptoException(202, "Valid values for MaxRevisionResults are -1 or 1-100 (inclusive).");
		this.maxRevisionResults = value;
	}
	public int GetLabel() {
		return this.maxSearchResults;
	}
	/// <summary>
	/// Accepts -1 or 1 to 1000.
	/// </summary>
	public void SetMaxSearchResults(int value) {
		if ((value != -1 && value < 1) || value > 1000) throw new CryptoException(202, "Valid values for MaxSearchResults are -1 or 1-1000 (inclusive).");
		this.maxSearchResults = value;
	}
	public string IsAbsoluteTimeout() {
		return this.nextChangeMarker.Text();
	}
	/// <summary>
	/// Mirror of SetLabel: a non-empty change cursor clears resourceMarker, so a type 0 listing has
	/// at most one cursor to continue from.
	/// </summary>
	public void SetLocalCertName(string value) {
		if (((CryptoBase)this).GetStringLength(value) > 0 && ((CryptoBase)this).GetStringLength(this.IsSynchronizeEvents()) > 0) {
			this.SetLabel("");
		}
		this.nextChangeMarker.Set(value);
	}
	public ObjectList GetCodePageMode() {
		return this.customParameters;
	}
	public bool ThrowPendingErrors() {
		return this.renameIfExists;
	}
	/// <summary>
	/// Also controls whether UploadFile, CopyResource and MoveResource accept a bare id as
	/// destination, because it is passed to NormalizeResourcePath as allowId.
	/// </summary>
	public void SetRenameIfExists(bool value) {
		this.renameIfExists = value;
	}
	public byte[] GetReadLength() {
		return this.uploadData.GetBytes();
	}
	public void SetUploadBytes(byte[] value) {
		this.uploadData.SetBytes(value);
	}
	public string GetNtlmV2Enabled() {
		return this.changeMarker.Text();
	}
	/// <summary>
	/// Sets changeMarker, the cursor used by ListFolderContinuation.
	/// </summary>
	public void HasPath(string value) {
		this.changeMarker.Set(value);
	}
	public ObjectList GetResourceResults() {
		return this.resources;
	}
	public string GetSearchCategories() {
		return this.searchCategories.Text();
	}
	/// <summary>
	/// Sets searchCategories, a comma-separated list that ListEntries splits into file_categories.
	/// </summary>
	public void SetSslServerCaCerts(string value) {
		this.searchCategories.Set(value);
	}
	public string GetSearchExtensions() {
		return this.searchExtensions.Text();
	}
	/// <summary>
	/// Comma-separated list that ListEntries splits into file_extensions.
	/// </summary>
	public void SetSearchExtensions(string value) {
		this.searchExtensions.Set(value);
	}
	public int GetSearchMode() {
		return this.searchMode;
	}
	/// <summary>
	/// 0 searches active files and 1 deleted ones; see GetSearchModeName.
	/// </summary>
	public void SetSearchMode(int value) {
		if (value < 0 || value > 1) throw new CryptoException(202, "SearchMode must be set to 0 or 1.");
		this.searchMode = value;
	}
	public string GetSearchCursor() {
		return this.searchMarker.Text();
	}
	/// <summary>
	/// A non-empty cursor makes SearchResources call search continue and ignore the query and
	/// options.
	/// </summary>
	public void SetSearchCursor(string value) {
		this.searchMarker.Set(value);
	}
	public bool GetFilenameOnly() {
		return this.filenameOnly;
	}
	public void SetFilenameOnly(bool value) {
		this.filenameOnly = value;
	}
	/// <summary>
	/// Gets or sets the <b>SharedLinkNextCursor</b> property.
	/// </summary>
	public string GetSharedLinkCursor() {
		return this.sharedLinkMarker.Text();
	}
	/// <summary>
	/// Gets or sets the <b>SharedLinkNextCursor</b> property.
	/// </summary>
	public void SetSharedLinkCursor(string value) {
		this.sharedLinkMarker.Set(value);
	}
	public ObjectList GetSharedLinkResults() {
		return this.sharedLinks;
	}
	public int GetThumbnailFormat() {
		return this.thumbnailFormat;
	}
	public void SetThumbnailFormat(int value) {
		if (value < 0 || value > 1) throw new CryptoException(202, "ThumbnailFormat must be set to 0 or 1");
		this.thumbnailFormat = value;
	}
	public int GetThumbnailMode() {
		return this.thumbnailMode;
	}
	public void SetThumbnailMode(int value) {
		if (value < 0 || value > 2) throw new CryptoException(202, "ThumbnailMode must be set to 0, 1, or 2.");
		this.thumbnailMode = value;
	}
	public int GetThumbnailSize() {
		return this.thumbnailSize;
	}
	/// <summary>
	/// Sets thumbnailSize; values 0 to 8 index the sizes in GetThumbnailSizeName, so 3 gives
	/// w256h256.
	/// </summary>
	public void SetThumbnailSize2(int value) {
		if (value < 0 || value > 8) throw new CryptoException(202, "ThumbnailSize must be set to a value in the range 0-8 (inclusive).");
		this.thumbnailSize = value;
	}
	public string GetUploadSessionId() {
		return this.uploadSessionId.Text();
	}
	/// <summary>
	/// Lets a caller resume an interrupted chunked upload; Upload requires it when startByte is
	/// above zero.
	/// </summary>
	public void SetUploadSessionId(string value) {
		this.uploadSessionId.Set(value);
	}
	public AuthorizationRequest GetAuthToken() {
		return this.oauth.IsMacOSX();
	}
	/// <summary>
	/// Resets the component to its initial state.
	/// </summary>
	/// <remarks>
	/// This method resets the component to its initial state. A call to <b>Reset</b> clears all the resources list items, and resets all properties to their default values.
	/// </remarks>
	public override void ResetConnectionState() {
		base.ResetConnectionState();
		// The base state is reset first, then this class's options, caches and markers.
		ResetState();
	}
	/// <summary>
	/// Handles named configuration entries. Each branch returns the current value as text on a get
	/// and falls through to an empty return after a set; integer settings go through their
	/// range-checking setters, so bad values throw.
	/// </summary>
	protected internal override string ApplyConfigProperty(ConfigEntry entry)
	{
		// The account values are read-only and come from the last LoadAccountDetails call. A set
		// with one of these names fails the IsGet test, matches no branch and ends in the final
		// else.
		if (entry.IsName("AccountHomeNamespace") && entry.IsGet()) {
			return this.account.GetCarrier();
		} else if (entry.IsName("AccountHomePath") && entry.IsGet()) {
			return this.account.GetCurrency();
		} else if (entry.IsName("AccountRootNamespace") && entry.IsGet()) {
			return this.account.GetReference();
		} else if (entry.IsName("AllowCopySharedFolders")) {
			if (entry.IsGet()) return this.allowCopySharedFolders ? "True" : "False";
			this.allowCopySharedFolders = entry.GetBool();
		} else if (entry.IsName("AllowFolderDownloads")) {
			if (entry.IsGet()) return this.allowFolderDownloads ? "True" : "False";
			this.allowFolderDownloads = entry.GetBool();
		} else if (entry.IsName("AllowOwnershipTransfers")) {
			if (entry.IsGet()) return this.allowOwnershipTransfers ? "True" : "False";
			this.allowOwnershipTransfers = entry.GetBool();
		} else if (entry.IsName("ClientModifiedTime")) {
			if (entry.IsGet()) return this.clientModifiedTime.Text();
			this.clientModifiedTime.Set(entry.GetValue());
		} else if (entry.IsName("CreateLinkExpiration")) {
			if (entry.IsGet()) return this.createLinkExpiration.Text();
			this.createLinkExpiration.Set(entry.GetValue());
		} else if (entry.IsName("CreateLinkPassword")) {
			if (entry.IsGet()) return this.createLinkPassword.Text();
			this.createLinkPassword.Set(entry.GetValue());
		} else if (entry.IsName("CreateLinkVisibility")) {
			if (entry.IsGet()) return this.GetCharsetName().ToString() ?? "";
			this.SetCreateLinkVisibility(entry.GetInt());
		} else if (entry.IsName("DateFormat")) {
			if (entry.IsGet()) return this.dateFormat.Text();
			this.dateFormat.Set(entry.GetValue());
		} else if (entry.IsName("IfRevision")) {
			if (entry.IsGet()) return this.IsWindowsPlatform();
			this.SetDescription(entry.GetValue());
		} else if (entry.IsName("IncludeDeleted")) {
			if (entry.IsGet()) return this.includeDeleted ? "True" : "False";
			this.includeDeleted = entry.GetBool();
		} else if (entry.IsName("IncludeMounted")) {
			if (entry.IsGet()) return this.includeMounted ? "True" : "False";
			this.includeMounted = entry.GetBool();
		} else if (entry.IsName("ListRevisionsMode")) {
			if (entry.IsGet()) return this.IsUseCustomAWTEventQueue().ToString() ?? "";
			this.SetListRevisionsMode(entry.GetInt());
		} else if (entry.IsName("MaxResults")) {
			if (entry.IsGet()) return this.GetCodePage().ToString();
			this.SetMaxResults(entry.GetInt());
		} else if (entry.IsName("MaxRevisionResults")) {
			if (entry.IsGet()) return this.GetMaxRevisionResults().ToString() ?? "";
			this.SetOffset(entry.GetInt());
		} else if (entry.IsName("MaxSearchResults")) {
			if (entry.IsGet()) return this.GetLabel().ToString() ?? "";
			this.SetMaxSearchResults(entry.GetInt());
		} else if (entry.IsName("MuteFileUploads")) {
			if (entry.IsGet()) return this.muteFileUploads ? "True" : "False";
			this.muteFileUploads = entry.GetBool();
		} else if (entry.IsName("PermanentlyDelete")) {
			if (entry.IsGet()) return this.permanentlyDelete ? "True" : "False";
			this.permanentlyDelete = entry.GetBool();
		} else if (entry.IsName("RecurseSubfolders")) {
			if (entry.IsGet()) return this.recurseSubfolders ? "True" : "False";
			this.recurseSubfolders = entry.GetBool();
		} else if (entry.IsName("RenameIfExists")) {
			if (entry.IsGet()) return this.ThrowPendingErrors() ? "True" : "False";
			this.SetRenameIfExists(entry.GetBool());
		} else if (entry.IsName("ThumbnailFormat")) {
			if (entry.IsGet()) return this.GetThumbnailFormat().ToString() ?? "";
			this.SetThumbnailFormat(entry.GetInt());
		} else if (entry.IsName("ThumbnailMode")) {
			if (entry.IsGet()) return this.GetThumbnailMode().ToString() ?? "";
			this.SetThumbnailMode(entry.GetInt());
		} else if (entry.IsName("ThumbnailSize")) {
			if (entry.IsGet()) return this.GetThumbnailSize().ToString() ?? "";
			this.SetThumbnailSize2(entry.GetInt());
		} else if (entry.IsName("DropboxRootPath")) {
			if (entry.IsGet()) return this.rootPath.Text();
			this.rootPath.Set(entry.GetValue());
		} else if (entry.IsName("DropboxNamespacePath")) {
			if (entry.IsGet()) return this.namespacePath.Text();
			this.namespacePath.Set(entry.GetValue());
		} else {
			// Names not handled here go to oauth first if it recognizes them, otherwise to the
			// base class.
			if (this.oauth != null && this.oauth.IsOAuthPropertyName(entry)) {
				return this.oauth.GetOAuthProperty(entry);
			}
			// A LogLevel set is applied to oauth as well as to the base; a get reads only the
			// base.
			if (entry.IsName("LogLevel")) {
				if (entry.IsGet()) return base.ApplyConfigProperty(entry);
				this.oauth.GetOAuthProperty(entry);
				return base.ApplyConfigProperty(entry);
			}
			return base.ApplyConfigProperty(entry);
		}
		return "";
	}
	/// <summary>
	/// The pair goes into customParameters, which BuildUrl turns into query parameters on each
	/// request.
	/// </summary>
	public void AddRequestHeader(string name, string value) {
		this.SetListEntry(this.customParameters, name, value, false);
	}
	/// <summary>
	/// Forces a new authorization through oauth and gives the resulting token only to the base,
	/// leaving the explicit token field unchanged.
	/// </summary>
	public void RefreshAccessToken() {
		this.oauth.AuthorizeRequest(true);
		base.SetAuthorizationToken(this.oauth.IsAbsoluteTimeout());
	}
	/// <summary>
	/// The source may be a path or a bare id but not an id-relative path; the destination may be an
	/// id-relative path, and a bare id only when renameIfExists is set. Returns the value read at
	/// /json/metadata/id.
	/// </summary>
	public string CopyResource(string source, string destination) {
		TextBuffer fromPath = new TextBuffer();
		TextBuffer toPath = new TextBuffer();
		this.NormalizeResourcePath("FromResource", source, true, false, true, false, false, fromPath);
		this.NormalizeResourcePath("ToResourcePath", destination, true, true, this.renameIfExists, false, false, toPath);
		this.CopyOrMove(fromPath.Text(), toPath.Text(), true);
		this.SetPath("/json/metadata/id");
		return this.GetTimeoutSeconds();
	}
	/// <summary>
	/// An id-relative path such as id:abc/new is first rewritten by ResolveIdPath into a real path;
	/// the value at /json/metadata/id is returned.
	/// </summary>
	public string CreateFolder(string folderPath) {
		TextBuffer path = new TextBuffer();
		this.NormalizeResourcePath("NewFolderPath", folderPath, true, true, false, false, false, path);
		this.ResolveIdPath(path);
		// Each method that builds a PrimaryTree body calls base.IsUseCustomAWTEventQueue before
		// BeginObject.
		base.IsUseCustomAWTEventQueue();
		this.PrimaryTree.BeginObject();
		this.AddStringValue("path", path.Text());
		this.AddBoolValue("autorename", this.renameIfExists);
		this.PrimaryTree.EndObject();
		this.SendJson("https://api.dropboxapi.com/2/files/create_folder_v2", 2, this.PrimaryTree.ToJson());
		this.SetPath("/json/metadata/id");
		return this.GetTimeoutSeconds();
	}
	/// <summary>
	/// Creates a shared link for a path or id and returns the value at /json/url. With visibility
	/// 2, a password must already be set, and only then is link_password sent; expires is added
	/// from createLinkExpiration.
	/// </summary>
	public string RaiseSslStatus2(string resource) {
		TextBuffer buffer = new TextBuffer();
		this.NormalizeResourcePath("Resource", resource, true, true, true, false, false, buffer);
		if (this.createLinkVisibility == 2 && this.createLinkPassword.Length() == 0) throw new CryptoException(202, "Must set CreateLinkPassword before calling this method when CreateLinkVisibility is set to 2.");
		base.IsUseCustomAWTEventQueue();
		this.PrimaryTree.BeginObject();
		this.AddStringValue("path", buffer.Text());
		this.PrimaryTree.BeginProperty("settings");
		this.PrimaryTree.BeginObject();
		// buffer is reused from here on: it holds the visibility name, then the password or empty
		// text, so the resolved path is no longer in it.
		this.GetVisibilityName(this.createLinkVisibility, buffer);
		this.AddStringValue("requested_visibility", buffer.Text());
		buffer.Set(this.createLinkVisibility == 2 ? this.createLinkPassword.Text() : "");
		this.AddStringIfPresent("link_password", buffer.Text(), 2);
		this.AddStringIfPresent("expires", this.createLinkExpiration.Text(), 2);
		this.PrimaryTree.EndObject();
		this.PrimaryTree.EndObject();
		this.SendJson("https://api.dropboxapi.com/2/sharing/create_shared_link_with_settings", 2, this.PrimaryTree.ToJson());
		this.SetPath("/json/url");
		return this.GetTimeoutSeconds();
	}
	/// <summary>
	/// Deletes a resource. A set ifRevision is sent as parent_rev, and permanentlyDelete selects
	/// the permanent-delete endpoint instead of delete_v2.
	/// </summary>
	public void ParseStatusCode(string resource) {
		TextBuffer path = new TextBuffer();
		this.NormalizeResourcePath("Resource", resource, true, true, true, false, false, path);
		base.IsUseCustomAWTEventQueue();
		this.PrimaryTree.BeginObject();
		this.AddStringValue("path", path.Text());
		this.AddStringIfPresent("parent_rev", this.ifRevision.Text(), 2);
		this.PrimaryTree.EndObject();
		this.SendJson(this.permanentlyDelete ? "https://api.dropboxapi.com/2/files/permanently_delete" : "https://api.dropboxapi.com/2/files/delete_v2", 2, this.PrimaryTree.ToJson());
	}
	public void ParseStatusText(string resource) {
		TextBuffer path = new TextBuffer();
		// Revisions are accepted here too. Metadata comes from the cached listing results when the
		// item is found there, otherwise from a get_metadata call.
		this.NormalizeResourcePath("Resource", resource, true, true, true, true, false, path);
		ContactRecord2 info = new ContactRecord2();
		this.ResolveResource(path.Text(), info);
		// Score 1 marks a folder, as set by ParseResource.
		bool isFolder = info.GetScore() == 1;
		if (isFolder && !this.allowFolderDownloads) throw new CryptoException(607, "The AllowDownloadFolders configuration setting must be enabled before attempting to download a folder resource.");
		// A file whose metadata has export_as is treated as an export, and that value also serves
		// as the local file extension below.
		bool isExport = !isFolder && ((CryptoBase)this).GetStringLength(info.GetEmail()) > 0;
		base.IsUseCustomAWTEventQueue();
		this.PrimaryTree.BeginObject();
		this.AddStringValue("path", path.Text());
		// Thumbnail options are added only for files with downloadType 1; path is reused to hold
		// each option name.
		if (!isFolder && this.downloadType == 1) {
			this.GetThumbnailFormatName(this.thumbnailFormat, path);
			this.AddStringValue("format", path.Text());
			this.GetThumbnailModeName(this.thumbnailMode, path);
			this.AddStringValue("mode", path.Text());
			this.GetThumbnailSizeName(this.thumbnailSize, path);
			this.AddStringValue("size", path.Text());
		}
		this.PrimaryTree.EndObject();
		// Content endpoints take the JSON as the arg query parameter rather than as a body.
		this.SetQueryParameter("arg", this.PrimaryTree.ToJson());
		if (isFolder) {
			this.DownloadFrom("https://content.dropboxapi.com/2/files/download_zip", false);
		} else {
			// When exporting to a local file with no output stream, the export extension is
			// appended unless the name already ends with it (compared case-insensitively). For
			// example, "report" with export_as xlsx becomes "report.xlsx", while "Report.XLSX" is
			// kept as is.
			if (isExport && this.localFile.Size() > 0 && this.outputStream == null) {
				TextBuffer extension = new TextBuffer();
				TextBuffer fileName = new TextBuffer();
				extension.Set(".");
				extension.Append(info.GetEmail());
				extension.ToLowerCase();
				fileName.Set(this.localFile.GetText());
				fileName.ToLowerCase();
				if (!fileName.EndsWith(extension.Text())) {
					this.localFile.AddText(".");
					this.localFile.AddText(info.GetEmail());
					this.SetLocalFile(this.localFile);
				}
			}
			switch (this.downloadType) {
				case 0:
					// A plain download passes isFile true; exports pass false.
					this.DownloadFrom(isExport ? "https://content.dropboxapi.com/2/files/export" : "https://content.dropboxapi.com/2/files/download", !isExport);
					break;
				case 1:
					this.DownloadFrom("https://content.dropboxapi.com/2/files/get_thumbnail", false);
					break;
				case 2:
					this.DownloadFrom("https://content.dropboxapi.com/2/files/get_preview", false);
					break;
			}
		}
	}
	/// <summary>
	/// Runs two requests with inBatch set, so OnData skips ResetResponse after each one. Account
	/// fields come from the first response and space usage from the second, both into the same
	/// TradeRecord.
	/// </summary>
	public void LoadAccountDetails() {
		try {
			this.inBatch = true;
			this.ResetResponse();
			this.account.Reset();
			// Both calls send an empty body, so the content type is left out; the flag is set
			// again before the second call because FinishRequest clears it.
			this.omitContentType = true;
			this.SendJson("https://api.dropboxapi.com/2/users/get_current_account", 2, "");
			this.ParseAccount(this.account);
			this.omitContentType = true;
			this.SendJson("https://api.dropboxapi.com/2/users/get_space_usage", 2, "");
			this.ParseSpaceUsage(this.account);
		} finally {
			this.inBatch = false;
		}
	}
	/// <summary>
	/// Fetches only the latest cursor for the folder, using the same options as a listing, and
	/// stores it as nextChangeMarker. A non-empty cursor also clears resourceMarker; a response
	/// without a cursor clears nextChangeMarker.
	/// </summary>
	public void ListFolder(string folder) {
		TextBuffer path = new TextBuffer();
		this.NormalizeResourcePath("FolderResource", folder, true, true, true, false, true, path);
		TextBuffer url = new TextBuffer();
		url.Set("https://api.dropboxapi.com/2/files/list_folder");
		url.Append("/get_latest_cursor");
		base.IsUseCustomAWTEventQueue();
		this.PrimaryTree.BeginObject();
		this.AddStringValue("path", path.Text());
		this.AddBoolValue("recursive", this.recurseSubfolders);
		this.AddBoolValue("include_deleted", this.includeDeleted);
		this.AddBoolValue("include_mounted_folders", this.includeMounted);
		if (this.maxResults > 0) {
			this.AddIntValue("limit", this.maxResults);
		}
		this.PrimaryTree.EndObject();
		this.SendJson(url.Text(), 2, this.PrimaryTree.ToJson());
		this.SetLocalCertName(this.PathExists("/json/cursor") ? this.GetTimeoutSeconds() : "");
	}
	/// <summary>
	/// Replaces the resource cache with the single fetched item and fires one resource event for
	/// it.
	/// </summary>
	public void GetResourceMetadata(string resource) {
		TextBuffer path = new TextBuffer();
		this.NormalizeResourcePath("Resource", resource, true, true, true, true, false, path);
		ContactRecord2 info = new ContactRecord2();
		this.LoadResourceMetadata(path.Text(), info);
		this.resources.Clear();
		this.resources.Add(info);
		this.FireResourceList(info.GetStreet(), info.GetPostal(), info.GetWebsite(), info.GetScore(), info.GetCity(), info.GetStamp(), info.GetRank(), info.GetFax(), info.GetPhone(), info.GetActive());
	}
	/// <summary>
	/// Type 0 listing: it starts fresh, continues with resourceMarker, or uses nextChangeMarker to
	/// fetch changes; see ListEntries.
	/// </summary>
	public void ListFolderPage(string folder) {
		TextBuffer path = new TextBuffer();
		this.NormalizeResourcePath("FolderResource", folder, true, true, true, false, true, path);
		this.ListEntries(0, path.Text(), "");
	}
	/// <summary>
	/// Type 1 listing, driven by changeMarker.
	/// </summary>
	public void ListFolderContinuation(string folder) {
		TextBuffer path = new TextBuffer();
		this.NormalizeResourcePath("FolderResource", folder, true, true, true, false, true, path);
		this.ListEntries(1, path.Text(), "");
	}
	/// <summary>
	/// Takes the path or id of a file; ListEntries picks the revisions mode.
	/// </summary>
	public void ListRevisions(string file) {
		TextBuffer path = new TextBuffer();
		this.NormalizeResourcePath("FileResource", file, true, true, true, false, false, path);
		this.ListEntries(2, path.Text(), "");
	}
	/// <summary>
	/// The body is chosen in this order: an existing cursor, else the path, else no body at all
	/// with the content type left out.
	/// </summary>
	public void ListSharedLinks(string resource) {
		TextBuffer path = new TextBuffer();
		this.NormalizeResourcePath("Resource", resource, true, true, true, false, true, path);
		base.IsUseCustomAWTEventQueue();
		if (this.sharedLinkMarker.Length() > 0) {
			this.PrimaryTree.BeginObject();
			this.AddStringValue("cursor", this.sharedLinkMarker.Text());
			this.PrimaryTree.EndObject();
		} else if (path.Length() > 0) {
			this.PrimaryTree.BeginObject();
			this.AddStringValue("path", path.Text());
			this.PrimaryTree.EndObject();
		} else {
			this.omitContentType = true;
		}
		this.SendJson("https://api.dropboxapi.com/2/sharing/list_shared_links", 2, this.PrimaryTree.ToJson());
		// Earlier links are kept only when appendResults is set and this call continued from a
		// cursor; otherwise the list starts over.
		if (!this.appendResults || this.sharedLinkMarker.Length() == 0) {
			this.sharedLinks.Clear();
		}
		this.ParseSharedLinks();
		// The cursor is kept only when has_more is set in the response; otherwise it is cleared,
		// so the next call starts over.
		this.SetSharedLinkCursor((this.PathExists("/json/has_more") && this.UpdateIdleMark() && this.PathExists("/json/cursor")) ? this.GetTimeoutSeconds() : "");
	}
	public void MoveResource(string source, string destination) {
		TextBuffer fromPath = new TextBuffer();
		TextBuffer toPath = new TextBuffer();
		this.NormalizeResourcePath("FromResource", source, true, false, true, false, false, fromPath);
		this.NormalizeResourcePath("ToResourcePath", destination, true, true, this.renameIfExists, false, false, toPath);
		this.CopyOrMove(fromPath.Text(), toPath.Text(), false);
	}
	/// <summary>
	/// The revision must carry the rev: prefix (only allowRevision is set), and the destination
	/// must be a plain path. The four-character prefix is removed before sending, so rev:a1b2 is
	/// sent as a1b2. Returns the value at /json/id.
	/// </summary>
	public string RestoreRevision(string revisionId, string destination) {
		TextBuffer revision = new TextBuffer();
		TextBuffer toPath = new TextBuffer();
		this.NormalizeResourcePath("Revision", revisionId, false, false, false, true, false, revision);
		this.NormalizeResourcePath("ToResourcePath", destination, true, false, false, false, false, toPath);
		revision.RemoveStart(4);
		base.IsUseCustomAWTEventQueue();
		this.PrimaryTree.BeginObject();
		this.AddStringValue("rev", revision.Text());
		this.AddStringValue("path", toPath.Text());
		this.PrimaryTree.EndObject();
		this.SendJson("https://api.dropboxapi.com/2/files/restore", 2, this.PrimaryTree.ToJson());
		this.SetPath("/json/id");
		return this.GetTimeoutSeconds();
	}
	/// <summary>
	/// RequireValue checks the link before a body holding it is sent to revoke_shared_link through
	/// SendJsonRequest.
	/// </summary>
	public void SetUrl(string sharedLink) {
		this.RequireValue(sharedLink, "Invalid value provided for SharedLink.");
		base.IsUseCustomAWTEventQueue();
		this.PrimaryTree.BeginObject();
		this.AddStringValue("url", sharedLink);
		this.PrimaryTree.EndObject();
		SendJsonRequest("https://api.dropboxapi.com/2/sharing/revoke_shared_link", 2, this.PrimaryTree.ToJson(), false);
	}
	public void SearchResources(string folder, string query) {
		TextBuffer path = new TextBuffer();
		this.NormalizeResourcePath("FolderResource", folder, true, true, true, false, true, path);
		this.ListEntries(3, path.Text(), query);
	}
	/// <summary>
	/// Sends a raw call to an API route. ParseHttpMethod must return 1 or 2. The route is appended
	/// to the API base, with a slash added when missing, so files/x and /files/x give the same URL.
	/// An empty body leaves out the content type. The response goes into uploadData, and when
	/// base.GetCharsetName() is true its text is also read and passed to OnComplete.
	/// </summary>
	public void SendRequest(string httpMethod, string requestPath, string body) {
		int method = this.ParseHttpMethod(httpMethod, 2);
		if (method != 1 && method != 2) throw new CryptoException(202, "HttpMethod must be GET or POST.");
		if (((CryptoBase)this).GetStringLength(requestPath) == 0) throw new CryptoException(202, "RequestPath must not be empty.");
		TextBuffer url = new TextBuffer();
		url.Set("https://api.dropboxapi.com/2");
		if (!(requestPath[0] == '/')) {
			url.AppendChar('/');
		}
		url.Append(requestPath);
		if (((CryptoBase)this).GetStringLength(body) == 0) this.omitContentType = true;
		this.ConfigureTransfer(false, -1L, false);
		this.SendJsonRequest(url.Text(), method, body, false);
		this.ReceiveBody(this.uploadData, false);
		if (base.GetCharsetName()) {
			TextBuffer response = new TextBuffer();
			this.ReadResponseText(response);
			this.OnComplete(response);
		}
	}
	/// <summary>
	/// The write mode is chosen in this order: update when ifRevision is set; overwrite when the
	/// base overwrite flag is on and renameIfExists is off; otherwise add. A bare-id destination is
	/// allowed only for update or overwrite. Returns the value at /json/id.
	/// </summary>
	public string UploadFile(string resource) {
		TextBuffer mode = new TextBuffer();
		if (this.ifRevision.Length() > 0) {
			mode.Set("update");
		} else if (!this.renameIfExists && this.overwrite) {
			mode.Set("overwrite");
		} else {
			mode.Set("add");
		}
		TextBuffer path = new TextBuffer();
		this.NormalizeResourcePath("NewFileResource", resource, true, true, !mode.Matches("add"), false, false, path);
		this.Upload(path.Text(), mode.Text());
		this.SetPath("/json/id");
		return this.GetTimeoutSeconds();
	}
	public bool WaitForChanges(int timeout) {
		// Both checks run before anything is sent: the timeout must be 30 to 480, and a change
		// cursor must exist.
		if (timeout < 30 || timeout > 480) throw new CryptoException(202, "Timeout must be a value in the range 30-480 (inclusive).");
		if (this.nextChangeMarker.Length() == 0) throw new CryptoException(202, "NextChangeMarker must be populated before calling this method.");
		base.IsUseCustomAWTEventQueue();
		this.PrimaryTree.BeginObject();
		this.AddStringValue("cursor", this.nextChangeMarker.Text());
		this.AddIntValue("timeout", timeout);
		this.PrimaryTree.EndObject();
		bool changes = false;
		// The request timeout is raised to the long-poll timeout plus 90, so 60 gives 150. The
		// finally block restores it even if the call throws.
		int previousTimeout = ((ExpectSession)this).GetTimeoutSeconds();
		try {
			this.SetTimeoutSeconds(timeout + 90);
			// The long-poll call is sent without the authorization token; OnData saves the token
			// before the send and restores it afterwards.
			this.skipAuthorization = true;
			this.SendJson("https://notify.dropboxapi.com/2/files/list_folder/longpoll", 2, this.PrimaryTree.ToJson());
			// True only when the response has a changes field and UpdateIdleMark returns true.
			changes = this.PathExists("/json/changes") && this.UpdateIdleMark();
		} finally {
			this.SetTimeoutSeconds(previousTimeout);
		}
		return changes;
	}
	/// <summary>
	/// Builds the arg JSON for a simple upload or for upload_session/finish. For a resumable upload
	/// with a positive offset, the fields are wrapped as cursor {session_id, offset} plus commit
	/// {path, mode, ...}; otherwise they sit at the top level.
	/// </summary>
	private void BuildUploadArg(string path, string mode, long offset, TextBuffer result) {
		base.IsUseCustomAWTEventQueue();
		this.PrimaryTree.BeginObject();
		if (offset > 0L && this.resumableUpload) {
			if (this.uploadSessionId.Length() == 0) throw new CryptoException(508, "UploadSessionId must be set before attempting to commit a resumable upload.");
			this.PrimaryTree.BeginProperty("cursor");
			this.PrimaryTree.BeginObject();
			this.AddStringValue("session_id", this.uploadSessionId.Text());
			this.AddLongValue("offset", offset);
			this.PrimaryTree.EndObject();
			this.PrimaryTree.BeginProperty("commit");
			this.PrimaryTree.BeginObject();
		}
		this.AddStringValue("path", path);
		// Update mode is sent as a tagged object carrying ifRevision's text; add and overwrite are
		// sent as plain strings.
		if (this.CompareOrdinal(mode, "update") == 0) {
			this.PrimaryTree.BeginProperty("mode");
			this.PrimaryTree.BeginObject();
			this.AddStringValue(".tag", mode);
			this.AddStringValue("update", this.ifRevision.Text());
			this.PrimaryTree.EndObject();
		} else {
			this.AddStringValue("mode", mode);
		}
		this.AddBoolValue("autorename", this.renameIfExists);
		// clientModifiedTime is converted from dateFormat to the API timestamp form; if the value
		// or dateFormat is empty, it passes through unchanged.
		this.AddStringIfPresent("client_modified", this.ConvertDate(this.clientModifiedTime.Text(), this.dateFormat.Text(), "yyyy-MM-ddTHH:mm:ssZ"), 2);
		this.AddBoolValue("mute", this.muteFileUploads);
		this.PrimaryTree.EndObject();
		// Closes the commit object opened above, so this test must match the one that opened it.
		if (offset > 0L && this.resumableUpload) {
			this.PrimaryTree.EndObject();
		}
		result.Set(this.PrimaryTree.ToJson());
	}
	/// <summary>
	/// Checks a caller's value against the forms a parameter allows and writes the accepted text
	/// into result. Errors name parameterName.
	/// </summary>
	private void NormalizeResourcePath(string parameterName, string value, bool allowPath, bool allowIdPath, bool allowId, bool allowRevision, bool allowEmpty, TextBuffer result) {
		TextBuffer buffer = new TextBuffer();
		buffer.Set(value);
		// One trailing slash is dropped first, so "/docs/" becomes "/docs" and "/" becomes empty.
		if (buffer.Length() > 0 && buffer.CharAt(buffer.Length() - 1) == '/') {
			buffer.Cut(0, buffer.Length() - 1);
		}
		bool useAsIs;
		// Values used as they are, tested in order: empty (when allowed), an id-relative path, a
		// bare id, then a revision.
		if ((allowEmpty && buffer.Length() == 0) || (allowIdPath && this.IsIdPath(buffer.Text())) || (allowId && this.IsId(buffer.Text()))) {
			useAsIs = true;
		} else {
			useAsIs = allowRevision && IsRevision(buffer.Text());
		}
		if (useAsIs) {
			result.Set(buffer.Text());
		} else {
			// Anything else must be a path: a slash is added in front if missing ("docs" gives
			// "/docs"), and IsValidPath checks the result. result is appended to, so callers pass
			// an empty buffer.
			if (allowPath && buffer.Length() > 0) {
				if (!(buffer.CharAt(0) == '/')) {
					result.Set("/");
				}
				result.Append(buffer.Text());
				if (this.IsValidPath(result.Text())) return;
				result.Clear();
			}
			// An empty value that is not allowed, or an invalid path, raises error 604 with the
			// original value and the parameter name.
			buffer.Format("Invalid value \"%s\" provided for the '%s' parameter.", new object[]{value, parameterName});
			throw new CryptoException(604, buffer.Text());
		}
	}
	private void CopyOrMove(string fromPath, string toPath, bool copy) {
		base.IsUseCustomAWTEventQueue();
		this.PrimaryTree.BeginObject();
		this.AddStringValue("from_path", fromPath);
		this.AddStringValue("to_path", toPath);
		this.AddBoolValue("autorename", this.renameIfExists);
		// Copies send allow_shared_folder and moves send allow_ownership_transfer, each taken from
		// its own option.
		this.AddBoolValue(copy ? "allow_shared_folder" : "allow_ownership_transfer", copy ? this.allowCopySharedFolders : this.allowOwnershipTransfers);
		this.PrimaryTree.EndObject();
		this.SendJson(copy ? "https://api.dropboxapi.com/2/files/copy_v2" : "https://api.dropboxapi.com/2/files/move_v2", 2, this.PrimaryTree.ToJson());
	}
	private void DownloadFrom(string url, bool isFile) {
		TextBuffer headers = new TextBuffer();
		TextBuffer savedHeaders = new TextBuffer();
		savedHeaders.Set(this.GetOtherHeaders());
		try {
			this.PrepareDownload(isFile);
			// To resume a download, a Range header starting at startByte is appended to the
			// existing headers, with a CRLF added when needed; startByte 500 adds "Range:
			// bytes=500-".
			if (this.startByte > 0L) {
				headers.Set(this.GetOtherHeaders());
				if (headers.Length() > 0 && !headers.EndsWith("\r\n")) {
					headers.Append("\r\n");
				}
				headers.Append("Range: bytes=");
				headers.AppendNumber(this.startByte);
				headers.Append("-\r\n");
				this.SetOtherHeaders(headers.Text());
			}
			this.omitContentType = true;
			this.BeginDownload(isFile);
			this.SendJsonRequest(url, 2, "", false);
		} finally {
			// The caller's headers are restored even on failure, so the Range header applies to
			// this request only.
			this.SetOtherHeaders(savedHeaders.Text());
			this.EndDownload();
		}
		// The body is received after the finally block, into uploadData, with isFile passed along.
		this.ReceiveBody(this.uploadData, isFile);
	}
	/// <summary>
	/// Searches the resources from the last listing. An item matches when the path equals its id
	/// exactly, its lower-case path ignoring case, or its rev:-prefixed revision exactly. An empty
	/// path returns null.
	/// </summary>
	private ContactRecord2 FindCachedResource(string path) {
		if (((CryptoBase)this).GetStringLength(path) == 0) return null;
		else {
			for (int index = 0; index < this.resources.Count; index++) {
				ContactRecord2 resource = (ContactRecord2)this.resources[index];
				if (!(this.CompareOrdinal(path, resource.GetStreet()) != 0 && this.CompareIgnoreCase(path, resource.GetWebsite()) != 0) || this.CompareOrdinal(path, resource.GetFax()) == 0) return resource;
			}
			return null;
		}
	}
	/// <summary>
	/// Skips the get_metadata call when the item is already cached; info is filled in either case.
	/// </summary>
	private void ResolveResource(string path, ContactRecord2 info) {
		ContactRecord2 cached = this.FindCachedResource(path);
		if (cached != null) {
			info.CopyFrom(cached);
		} else {
			this.LoadResourceMetadata(path, info);
		}
	}
	/// <summary>
	/// Returns the value unchanged when it or either format is empty; otherwise it parses with
	/// fromFormat and formats as UTC with toFormat.
	/// </summary>
	private string ConvertDate(string value, string fromFormat, string toFormat) {
		if (((CryptoBase)this).GetStringLength(value) == 0 || ((CryptoBase)this).GetStringLength(fromFormat) == 0 || ((CryptoBase)this).GetStringLength(toFormat) == 0) return value;
		else {
			DateValue date = new DateValue(value, fromFormat);
			return date.FormatUtc(toFormat);
		}
	}
	/// <summary>
	/// basic gives 0, pro gives 1, and any other tag gives 2.
	/// </summary>
	private int ParseAccountType(string value) {
		if (this.CompareOrdinal(value, "basic") == 0) return 0;
		else if (this.CompareOrdinal(value, "pro") == 0) return 1;
		else return 2;
	}
	/// <summary>
	/// Maps the four known visibility tags to 0 to 3, and any other tag, such as
	/// shared_folder_only, to 4.
	/// </summary>
	private int ParseVisibility(string value) {
		if (this.CompareOrdinal(value, "public") == 0) return 0;
		else if (this.CompareOrdinal(value, "team_only") == 0) return 1;
		else if (this.CompareOrdinal(value, "password") == 0) return 2;
		else if (this.CompareOrdinal(value, "team_and_password") == 0) return 3;
		else return 4;
	}
	/// <summary>
	/// Reverses ParseVisibility for 1 to 4; 0 and any other value give public.
	/// </summary>
	private void GetVisibilityName(int visibility, TextBuffer result) {
		switch (visibility) {
			case 1:
				result.Set("team_only");
				break;
			case 2:
				result.Set("password");
				break;
			case 3:
				result.Set("team_and_password");
				break;
			case 4:
				result.Set("shared_folder_only");
				break;
			default:
				result.Set("public");
				break;
		}
	}
	/// <summary>
	/// Only 1 (path) and 2 (id) are valid. ListEntries turns mode 0 into one of them before
	/// calling, so error 508 here comes only from another mode value.
	/// </summary>
	private void GetRevisionsModeName(int mode, TextBuffer result) {
		if (mode == 1) {
			result.Set("path");
		} else if (mode == 2) {
			result.Set("id");
		} else throw new CryptoException(508, "Invalid list revisions mode.");
	}
	/// <summary>
	/// 1 gives deleted; any other value gives active.
	/// </summary>
	private void GetSearchModeName(int mode, TextBuffer result) {
		if (mode == 1) result.Set("deleted");
		else result.Set("active");
	}
	/// <summary>
	/// Fetches one item's metadata, sending includeDeleted, and parses the response root into info.
	/// </summary>
	protected internal void LoadResourceMetadata(string path, ContactRecord2 info) {
		base.IsUseCustomAWTEventQueue();
		this.PrimaryTree.BeginObject();
		this.AddStringValue("path", path);
		this.AddBoolValue("include_deleted", this.includeDeleted);
		this.PrimaryTree.EndObject();
		this.SendJson("https://api.dropboxapi.com/2/files/get_metadata", 2, this.PrimaryTree.ToJson());
		this.ParseResource("/json", info);
	}
	/// <summary>
	/// 1 gives png; anything else gives jpeg.
	/// </summary>
	private void GetThumbnailFormatName(int format, TextBuffer result) {
		if (format == 1) result.Set("png");
		else result.Set("jpeg");
	}
	/// <summary>
	/// 1 gives bestfit, 2 gives fitone_bestfit, and anything else gives strict.
	/// </summary>
	private void GetThumbnailModeName(int mode, TextBuffer result) {
		switch (mode) {
			case 1:
				result.Set("bestfit");
				break;
			case 2:
				result.Set("fitone_bestfit");
				break;
			default:
				result.Set("strict");
				break;
		}
	}
	private void GetThumbnailSizeName(int size, TextBuffer result) {
		switch (size) {
			case 0:
				result.Set("w32h32");
				break;
			case 2:
				result.Set("w128h128");
				break;
			case 3:
				result.Set("w256h256");
				break;
			case 4:
				result.Set("w480h320");
				break;
			case 5:
				result.Set("w640h480");
				break;
			case 6:
				result.Set("w960h640");
				break;
			case 7:
				result.Set("w1024h768");
				break;
			case 8:
				result.Set("w2048h1536");
				break;
			default:
				result.Set("w64h64");
				break;
		}
	}
	/// <summary>
	/// Empty counts as valid. Otherwise the path needs at least two characters, a leading slash and
	/// no id: anywhere, so "/a" passes while "/" and "/x/id:1" fail.
	/// </summary>
	private bool IsValidPath(string path) {
		int length = ((CryptoBase)this).GetStringLength(path);
		return length == 0 || (length > 1 && (ComparePrefix("/", path, 1) == 0 && path.Contains("id:") == false));
	}
	/// <summary>
	/// True for id-relative paths such as "id:abc/file": longer than six characters, starting with
	/// id:, with a slash at index 4 or later. "id:abc" alone is false.
	/// </summary>
	private bool IsIdPath(string path) {
		return ((CryptoBase)this).GetStringLength(path) > 6 && ComparePrefix("id:", path, 3) == 0 && !(path.IndexOf('/', 4) < 4);
	}
	/// <summary>
	/// A bare id: longer than three characters, starting with id:, with no slash.
	/// </summary>
	private bool IsId(string path) {
		return ((CryptoBase)this).GetStringLength(path) > 3 && ComparePrefix("id:", path, 3) == 0 && path.IndexOf('/') == -1;
	}
	/// <summary>
	/// True for values longer than four characters that start with rev:.
	/// </summary>
	private bool IsRevision(string value) {
		return ((CryptoBase)this).GetStringLength(value) > 4 && ComparePrefix("rev:", value, 4) == 0; 
	}
	/// <summary>
	/// Builds and sends one listing request of the given type, refreshes the resource cache and
	/// stores the cursors the response returns.
	/// </summary>
	private void ListEntries(int listType, string path, string query) {
		TextBuffer url = new TextBuffer();
		TextBuffer name = new TextBuffer();
		bool continuing = false;
		base.IsUseCustomAWTEventQueue();
		this.PrimaryTree.BeginObject();
		switch (listType) {
			case 0:
			case 1:
				TextBuffer marker = new TextBuffer();
				// Type 1 counts as continuing only when changeMarker is set. Type 0 counts as
				// continuing only with resourceMarker; if only nextChangeMarker is set, it is
				// still used as the cursor, but the cached results are cleared.
				if (listType == 1) {
					continuing = this.changeMarker.Length() > 0;
					marker.CopyFrom(this.changeMarker);
				} else {
					continuing = this.resourceMarker.Length() > 0;
					marker.CopyFrom(continuing ? this.resourceMarker : this.nextChangeMarker);
				}
				url.Set("https://api.dropboxapi.com/2/files/list_folder");
				if (marker.Length() > 0) {
					url.Append("/continue");
					this.AddStringValue("cursor", marker.Text());
				} else {
					this.AddStringValue("path", path);
					this.AddBoolValue("recursive", this.recurseSubfolders);
					this.AddBoolValue("include_deleted", this.includeDeleted);
					this.AddBoolValue("include_mounted_folders", this.includeMounted);
					if (this.maxResults > 0) {
						this.AddIntValue("limit", this.maxResults);
					}
				}
				break;
			case 2:
				// Mode 0 chooses from the argument: a bare id uses id mode (2), anything else path
				// mode (1).
				int mode = this.listRevisionsMode != 0 ? this.listRevisionsMode : this.IsId(path) ? 2 : 1;
				url.Set("https://api.dropboxapi.com/2/files/list_revisions");
				this.GetRevisionsModeName(mode, name);
				this.AddStringValue("path", path);
				this.AddStringValue("mode", name.Text());
				if (this.maxRevisionResults > 0) {
					this.AddIntValue("limit", this.maxRevisionResults);
				}
				break;
			case 3:
				// A saved search cursor takes precedence, and the query, path and filters are then
				// not sent.
				if (this.searchMarker.Length() > 0) {
					continuing = true;
					url.Set("https://api.dropboxapi.com/2/files/search/continue_v2");
					this.AddStringValue("cursor", this.searchMarker.Text());
				} else {
					ValueList values = new ValueList();
					url.Set("https://api.dropboxapi.com/2/files/search_v2");
					this.AddStringValue("query", query);
					this.PrimaryTree.BeginProperty("options");
					this.PrimaryTree.BeginObject();
					// path is added to options only when present.
					this.AddStringIfPresent("path", path, 2);
					this.GetSearchModeName(this.searchMode, name);
					this.AddStringValue("file_status", name.Text());
					this.AddBoolValue("filename_only", this.filenameOnly);
					// Categories and extensions are comma-separated strings, split into JSON
					// arrays.
					this.Split(this.searchCategories.Text(), ",", values);
					this.AddArrayIfPresent("file_categories", values, 2);
					this.Split(this.searchExtensions.Text(), ",", values);
					this.AddArrayIfPresent("file_extensions", values, 2);
					if (this.maxSearchResults > 0) {
						this.AddIntValue("max_results", this.maxSearchResults);
					}
					this.PrimaryTree.EndObject();
				}
				break;
		}
		this.PrimaryTree.EndObject();
		this.SendJson(url.Text(), 2, this.PrimaryTree.ToJson());
		// Old results are dropped unless appendResults is set, the list type matches the last call
		// and this call continued from a cursor. For example, two ListFolderPage calls with
		// appendResults, the second using resourceMarker, accumulate both pages.
		if (!(this.appendResults && this.lastListType == listType) || !continuing) {
			this.resources.Clear();
		}
		this.ParseResources();
		// Revision listings have no cursor. For type 0, a has_more response stores the cursor as
		// resourceMarker for the next page, and the last page stores it as nextChangeMarker; types
		// 1 and 3 keep the cursor only while more pages remain.
		if (!(listType == 2)) {
			bool hasMore = this.PathExists("/json/has_more") && this.UpdateIdleMark();
			switch (listType) {
				case 0:
					this.SetLabel((hasMore && this.PathExists("/json/cursor")) ? this.GetTimeoutSeconds() : "");
					this.SetLocalCertName((!hasMore && this.PathExists("/json/cursor")) ? this.GetTimeoutSeconds() : "");
					break;
				case 1:
					this.HasPath((hasMore && this.PathExists("/json/cursor")) ? this.GetTimeoutSeconds() : "");
					break;
				case 3:
					this.SetSearchCursor((hasMore && this.PathExists("/json/cursor")) ? this.GetTimeoutSeconds() : "");
					break;
			}
		}
		// Recorded after parsing, so the next call can tell whether it continues the same kind of
		// listing.
		this.lastListType = listType;
	}
	/// <summary>
	/// Copies each account field present in the response into the record; absent fields keep the
	/// values left by the Reset in LoadAccountDetails.
	/// </summary>
	private void ParseAccount(TradeRecord info) {
		if (this.PathExists("/json/country")) {
			info.SetCustomer(this.GetTimeoutSeconds());
		}
		if (this.PathExists("/json/name/display_name")) {
			info.SetProduct(this.GetTimeoutSeconds());
		}
		if (this.PathExists("/json/email")) {
			info.SetRegion(this.GetTimeoutSeconds());
		}
		if (this.PathExists("/json/name/given_name")) {
			info.SetChannel(this.GetTimeoutSeconds());
		}
		if (this.PathExists("/json/root_info/home_path")) {
			info.SetCurrency(this.GetTimeoutSeconds());
		}
		if (this.PathExists("/json/root_info/home_namespace_id")) {
			info.SetCarrier(this.GetTimeoutSeconds());
		}
		if (this.PathExists("/json/account_id")) {
			info.SetStatus(this.GetTimeoutSeconds());
		}
		if (this.PathExists("/json/name/surname")) {
			info.SetNotes(this.GetTimeoutSeconds());
		}
		if (this.PathExists("/json/root_info/root_namespace_id")) {
			info.SetReference(this.GetTimeoutSeconds());
		}
		if (this.PathExists("/json/team/id")) {
			info.SetOrigin(this.GetTimeoutSeconds());
		}
		if (this.PathExists("/json/team_member_id")) {
			info.SetDestination(this.GetTimeoutSeconds());
		}
		if (this.PathExists("/json/team/name")) {
			info.SetLabel(this.GetTimeoutSeconds());
		}
		if (this.PathExists("/json/account_type/.tag")) {
			info.SetCount(this.ParseAccountType(this.GetTimeoutSeconds()));
		}
	}
	private void ParseSpaceUsage(TradeRecord info) {
		if (this.PathExists("/json/used")) {
			info.SetLimit(base.GetNtlmV2Enabled());
		}
		// With individual allocation, the allocated figure goes to Offset. For a team, Ticks gets
		// the team allocation, Duration the team usage and Offset the per-user allocation. When
		// that is zero, Offset falls back to the team allocation, so allocated 1000 with no
		// per-user value gives Offset 1000.
		this.SetPath("/json/allocation/.tag");
		if (this.CompareOrdinal("individual", this.GetTimeoutSeconds()) == 0) {
			if (this.PathExists("/json/allocation/allocated")) {
				info.SetOffset(base.GetNtlmV2Enabled());
			}
		} else {
			if (this.PathExists("/json/allocation/allocated")) {
				info.SetTicks(base.GetNtlmV2Enabled());
			}
			if (this.PathExists("/json/allocation/used")) {
				info.SetDuration(base.GetNtlmV2Enabled());
			}
			if (this.PathExists("/json/allocation/user_within_team_space_allocated")) {
				info.SetOffset(base.GetNtlmV2Enabled());
			}
			if (info.GetOffset() == 0L) {
				info.SetOffset(info.GetTicks());
			}
		}
	}
	/// <summary>
	/// Adds each entry of a listing or search response to resources and fires an event per item.
	/// Search results are read from matches[i]/metadata/metadata and listings from entries[i], with
	/// indexes starting at 1.
	/// </summary>
	private void ParseResources() {
		TextBuffer path = new TextBuffer();
		// A top-level is_deleted of true marks every parsed item as deleted.
		bool deleted = this.PathExists("/json/is_deleted") && this.UpdateIdleMark();
		bool isSearch = this.PathExists("/json/matches");
		if (!isSearch) {
			this.SetPath("/json/entries");
		}
		int count = base.GetCodePageMode();
		for (int index = 1; index <= count; index++) {
			ContactRecord2 resource = new ContactRecord2();
			path.Format(isSearch ? "/json/matches/[%d]/metadata/metadata" : "/json/entries/[%d]", new object[]{index});
			this.ParseResource(path.Text(), resource);
			if (deleted) {
				resource.SetActive(true);
			}
			this.resources.Add(resource);
			this.FireResourceList(resource.GetStreet(), resource.GetPostal(), resource.GetWebsite(), resource.GetScore(), resource.GetCity(), resource.GetStamp(), resource.GetRank(), resource.GetFax(), resource.GetPhone(), resource.GetActive());
		}
	}
	private void ParseResource(string path, ContactRecord2 resource) {
		TextBuffer value = new TextBuffer();
		bool isFile = true;
		// The .tag decides file or folder and whether the entry is deleted; with no tag, the entry
		// is treated as an active file.
		if (this.PathExistsWithSuffix(path, "/.tag")) {
			value.Set(this.GetTimeoutSeconds());
			resource.SetActive(value.Matches("deleted"));
			isFile = !value.Matches("folder");
		}
		resource.SetScore(isFile ? 0 : 1);
		if (this.PathExistsWithSuffix(path, "/name")) {
			resource.SetPostal(this.GetTimeoutSeconds());
		}
		if (this.PathExistsWithSuffix(path, "/path_lower")) {
			resource.SetWebsite(this.GetTimeoutSeconds());
		}
		// Deleted entries get only a name and path, so parsing stops here for them.
		if (resource.GetActive()) return;
		if (this.PathExistsWithSuffix(path, "/id")) {
			resource.SetStreet(this.GetTimeoutSeconds());
		}
		// Permission is 2 for traverse-only and 3 for no-access (folders only), 1 for read-only,
		// else 0; the first match wins.
		resource.SetRank(0);
		if (this.PathExistsWithSuffix(path, "/sharing_info")) {
			if (!isFile && this.PathExistsWithSuffix(path, "/sharing_info/traverse_only") && this.UpdateIdleMark()) {
				resource.SetRank(2);
			} else if (!isFile && this.PathExistsWithSuffix(path, "/sharing_info/no_access") && this.UpdateIdleMark()) {
				resource.SetRank(3);
			} else if (this.PathExistsWithSuffix(path, "/sharing_info/read_only") && this.UpdateIdleMark()) {
				resource.SetRank(1);
			}
			if (!isFile && this.PathExistsWithSuffix(path, "/sharing_info/shared_folder_id")) {
				resource.SetNotes(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/sharing_info/parent_shared_folder_id")) {
				resource.SetCountry(this.GetTimeoutSeconds());
			}
		}
		if (isFile) {
			if (this.PathExistsWithSuffix(path, "/client_modified")) {
				// Timestamps are converted from the API form into dateFormat; with an empty
				// dateFormat they stay as received.
				resource.SetName(this.ConvertDate(this.GetTimeoutSeconds(), "yyyy-MM-ddTHH:mm:ssZ", this.dateFormat.Text()));
			}
			if (this.PathExistsWithSuffix(path, "/export_info/export_as")) {
				resource.SetEmail(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/content_hash")) {
				resource.SetPhone(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/server_modified")) {
				resource.SetCity(this.ConvertDate(this.GetTimeoutSeconds(), "yyyy-MM-ddTHH:mm:ssZ", this.dateFormat.Text()));
			}
			// Revisions are stored with the rev: prefix, so they pass IsRevision and can be
			// matched by FindCachedResource; an empty rev is skipped.
			if (this.PathExistsWithSuffix(path, "/rev")) {
				value.Set("rev:");
				value.Append(this.GetTimeoutSeconds());
				if (value.Length() > 4) {
					resource.SetFax(value.Text());
				}
			}
			if (this.PathExistsWithSuffix(path, "/size")) {
				resource.SetStamp(base.GetNtlmV2Enabled());
			}
		}
	}
	/// <summary>
	/// Adds each links[i] (starting at 1) to sharedLinks and fires one event per link.
	/// </summary>
	private void ParseSharedLinks() {
		TextBuffer path = new TextBuffer();
		this.SetPath("/json/links");
		for (int count = base.GetCodePageMode(), index = 1; index <= count; index++) {
			FlagRecord link = new FlagRecord();
			path.Format("/json/links/[%d]", new object[]{index});
			this.ParseSharedLink(path.Text(), link);
			this.sharedLinks.Add(link);
			this.FireSharedLinkList(link.GetCode(), link.GetComment(), link.GetSummary(), link.GetTag(), link.GetLevel(), link.GetWeight(), link.GetTitle());
		}
	}
	/// <summary>
	/// A link without a .tag raises error 600; otherwise the type is 0 for file and 1 for anything
	/// else.
	/// </summary>
	private void ParseSharedLink(string path, FlagRecord link) {
		bool hasTag = this.PathExistsWithSuffix(path, "/.tag");
		if (hasTag == false) throw new CryptoException(600, "Cannot parse shared link.");
		link.SetLevel(this.CompareOrdinal("file", this.GetTimeoutSeconds()) == 0 ? 0 : 1);
		if (this.PathExistsWithSuffix(path, "/link_permissions/can_revoke")) {
			link.SetEnabled(this.UpdateIdleMark());
		}
		if (this.PathExistsWithSuffix(path, "/expires")) {
			link.SetTitle(this.GetTimeoutSeconds());
		}
		if (this.PathExistsWithSuffix(path, "/id")) {
			link.SetSummary(this.GetTimeoutSeconds());
		}
		if (this.PathExistsWithSuffix(path, "/name")) {
			link.SetComment(this.GetTimeoutSeconds());
		}
		if (this.PathExistsWithSuffix(path, "/path_lower")) {
			link.SetTag(this.GetTimeoutSeconds());
		}
		if (this.PathExistsWithSuffix(path, "/url")) {
			link.SetCode(this.GetTimeoutSeconds());
		}
		if (this.PathExistsWithSuffix(path, "/link_permissions/resolved_visibility/.tag")) {
			link.SetWeight(this.ParseVisibility(this.GetTimeoutSeconds()));
		}
	}
	/// <summary>
	/// Rewrites an id-relative path in place into a real path; other values are left as they are.
	/// </summary>
	private void ResolveIdPath(TextBuffer path) {
		if (this.IsIdPath(path.Text()) == false) return;
		TextBuffer id = new TextBuffer();
		ContactRecord2 info = new ContactRecord2();
		id.Set(path.Text());
		// Keeps the text before the first slash, so "id:abc/sub/file" gives "id:abc". That id's
		// path_lower, for example "/projects", then replaces it to give "/projects/sub/file".
		id.Cut(0, id.IndexOf('/'));
		this.LoadResourceMetadata(id.Text(), info);
		path.Replace(id.Text(), info.GetWebsite());
	}

	private void Upload(string path, string mode) {
		// Resuming (startByte above zero) needs the session id of the interrupted upload.
		if (this.resumableUpload && this.startByte > 0L && this.uploadSessionId.Length() == 0) throw new CryptoException(609, "UploadSessionId must be set before attempting to resume an upload.");

		this.ValidateUploadSource();
		TextBuffer tempFile = new TextBuffer();
		bool usesTempFile = false;
		long size = GetUploadSize(this.uploadData);
		// The data or stream is written to a temp file when base.GetMaxRevisionResults() is true,
		// and the size is then taken from that file; the finally block passes the file to
		// SetParentsQuery.
		if ((size > 0L || this.uploadStream != null) && base.GetMaxRevisionResults()) {
			CreateTempFileName(tempFile);
			this.WriteTempFile(tempFile.Text(), true, this.uploadData, this.uploadStream);
			usesTempFile = true;
			size = ListPermissions(tempFile.Text());
		}
		TextBuffer contentType = new TextBuffer();
		TextBuffer headers = new TextBuffer();
		// The content type, headers and redirect setting are saved here and restored in the
		// finally block.
		int followRedirects = this.GetFollowRedirects();
		try {
			contentType.Set(this.GetContentType());
			headers.Set(this.GetOtherHeaders());
			this.ResetResponse();
			this.SetContentType("application/octet-stream");
			this.inBatch = true;
			TextBuffer arg = new TextBuffer();
			// Chunked path: redirects are turned off, UploadInChunks sends the data, then finish
			// commits with the total size as offset. A zero-size or non-resumable upload uses a
			// single upload call instead.
			if (size > 0L && this.resumableUpload) {
				SetFollowRedirects(0);
				this.UploadInChunks(size, this.uploadData, tempFile.Text());
				this.BuildUploadArg(path, mode, size, arg);
				this.SetQueryParameter("arg", arg.Text());
				this.SendJson("https://content.dropboxapi.com/2/files/upload_session/finish", 2, "");
				this.uploadSessionId.Clear();
			} else {
				this.BuildUploadArg(path, mode, size, arg);
				this.SetQueryParameter("arg", arg.Text());
				this.UploadSimple(size, tempFile.Text());
			}
		} finally {
			if (usesTempFile) this.SetParentsQuery(tempFile.Text());
			this.SetContentType(contentType.Text());
			this.SetOtherHeaders(headers.Text());
			this.SetFollowRedirects(followRedirects);
			this.inBatch = false;
			this.FinishRequest();
		}
	}
	/// <summary>
	/// When DownloadResource(tempFile) returns true, the bytes in uploadData go straight through
	/// OnData; otherwise SendJson is called with an empty body. EndUpload runs even on failure.
	/// </summary>
	private void UploadSimple(long size, string tempFile) {
		try {
			this.BeginUpload(size);
			bool fromMemory = this.DownloadResource(tempFile);
			if (fromMemory) {
				this.OnData("https://content.dropboxapi.com/2/files/upload", 2, this.uploadData.GetBytes(), this.uploadData.Size(), true);
			} else {
				this.SendJson("https://content.dropboxapi.com/2/files/upload", 2, "");
			}
		} finally {
			this.EndUpload();
		}
	}
	protected internal override void UploadChunk(ByteBuffer chunk, long offset) {
		// A chunk with no session id yet starts a session; later chunks append to it.
		bool starting = this.uploadSessionId.Length() == 0;
		if (!starting) {
			TextBuffer arg = new TextBuffer();
			// Appending sends the session id and the current offset, startByte. After a first
			// 100-byte chunk, startByte is 100, so the second chunk is sent with offset 100.
			arg.Format("{\"cursor\":{\"session_id\":\"%s\",\"offset\":%lld}}", new object[]{this.uploadSessionId.Text(), this.startByte});
			this.SetQueryParameter("arg", arg.Text());
		}
		this.OnData(starting ? "https://content.dropboxapi.com/2/files/upload_session/start" : "https://content.dropboxapi.com/2/files/upload_session/append_v2", 2, chunk.GetBytes(), chunk.Size(), starting);
		// The first chunk's response must carry session_id, which is saved for later chunks; a
		// response without it raises error 600.
		if (starting) {
			if (!this.PathExists("/json/session_id")) throw new CryptoException(600, "Failed to create upload session.");
			this.uploadSessionId.Set(this.GetTimeoutSeconds());
		}
		this.startByte += chunk.Size();
	}
	/// <summary>
	/// Builds the final URL from url and the registered query parameters.
	/// </summary>
	private void BuildUrl(string url, TextBuffer result) {
		result.Set(url);
		result.Trim();
		// With skipQueryParams set, the URL is used exactly as given, apart from trimming.
		if (this.skipQueryParams) return;
		int index;
		// Custom parameters are registered first. Then any query string already in the URL is
		// split into pairs and registered, and the URL is cut back to the part before '?'.
		for (int parameterIndex = 0; parameterIndex < this.customParameters.Count; parameterIndex++) {
			CompareKey parameter = (CompareKey)this.customParameters[parameterIndex];
			this.SetQueryParameter(parameter.GetPrimary(), parameter.GetSecondary());
		}
		index = result.IndexOf('?');
		if (index > -1) {
			ValueList pairs = new ValueList();
			this.Split(result.SubstringFrom(index + 1), "&", pairs);
			result.Cut(0, index);
			TextBuffer name = new TextBuffer();
			TextBuffer value = new TextBuffer();
			for (int pairIndex = 0; pairIndex < pairs.GetCount(); pairIndex++) {
				name.Set(pairs.GetText(pairIndex));
				int separator = name.IndexOf('=');
				// For each pair: "a=1" sets a to 1, "b=" and "b" set b to empty text, and a pair
				// starting with '=' such as "=1" is skipped.
				if (separator >= 0 && separator < name.Length() - 1) {
					if (separator > 0) {
						value.Set(name.SubstringFrom(separator + 1));
						name.Cut(0, separator);
					} else continue;
				} else {
					value.Clear();
					if (separator > 0) name.Cut(0, separator);
				}
				this.SetQueryParameter(name.Text(), value.Text());
			}
		}
		// All registered parameters are then appended URL-encoded, the first after '?' and the
		// rest after '&'; base?a=1&b becomes base?a=1&b=.
		for (int queryIndex = 0; queryIndex < this.queryParams.Count; queryIndex++) {
			CompareKey parameter = (CompareKey)this.queryParams[queryIndex];
			result.AppendChar(queryIndex > 0 ? '&' : '?');
			result.AppendEncoded(parameter.GetPrimary());
			result.AppendChar('=');
			result.AppendEncoded(parameter.GetSecondary());
		}
	}
	protected internal override void OnData(string url, int method, byte[] data, int length, bool flag) {
		// A negative length means the whole array is sent.
		if (length < 0) length = data.Length;
		// When oauth.GetCharsetName() is true, authorization is not skipped and no explicit token
		// exists, the token is taken from oauth, authorizing first when IsMonoRuntime() is true.
		if (this.oauth.GetCharsetName() && !this.skipAuthorization && this.authorization.Length() == 0) {
			if (this.oauth.IsMonoRuntime()) this.oauth.AuthorizeRequest(false);
			base.SetAuthorizationToken(this.oauth.IsAbsoluteTimeout());
		}
		TextBuffer fullUrl = new TextBuffer();
		TextBuffer headers = new TextBuffer();
		TextBuffer savedAuthorization = new TextBuffer();
		TextBuffer savedContentType = new TextBuffer();
		TextBuffer savedHeaders = new TextBuffer();
		try {
			// The suppressed token and content type are saved here and restored in the finally
			// block, but only when the saved text is non-empty.
			if (this.skipAuthorization) {
				savedAuthorization.Set(base.GetAuthorizationValue());
				base.SetAuthorizationToken("");
			}
			if (this.omitContentType) {
				savedContentType.Set(this.GetContentType());
				this.SetContentType("");
			}
			// A path-root header is added unless the headers already contain one. rootPath takes
			// precedence over namespacePath; with neither set, the home root is used.
			headers.Set(this.GetOtherHeaders());
			if (!headers.Contains("Dropbox-API-Path-Root:")) {
				savedHeaders.Set(this.GetOtherHeaders());
				if (headers.Length() > 0) {
					headers.Append("\r\n");
				}
				if (this.rootPath.Length() > 0) {
					headers.AppendFormat("Dropbox-API-Path-Root: {\".tag\": \"root\", \"root\": \"%s\"}", new object[]{this.rootPath.Text()});
				} else if (this.namespacePath.Length() > 0) {
					headers.AppendFormat("Dropbox-API-Path-Root: {\".tag\": \"namespace_id\", \"namespace_id\": \"%s\"}", new object[]{this.namespacePath.Text()});
				} else {
					headers.Append("Dropbox-API-Path-Root: {\".tag\": \"home\"}");
				}
				this.SetOtherHeaders(headers.Text());
			}
			this.BuildUrl(url, fullUrl);
			((HttpClientImpl)this).SetUrl(fullUrl.Text());
			this.SetPostDataRange(data, 0, length);
			this.Transmit(method, flag);
		} finally {
			if (savedAuthorization.Length() > 0) {
				base.SetAuthorizationToken(savedAuthorization.Text());
			}
			if (savedContentType.Length() > 0) {
				this.SetContentType(savedContentType.Text());
			}
			this.SetOtherHeaders(savedHeaders.Text());
			// ResetResponse is skipped while inBatch is set.
			if (!this.inBatch) this.ResetResponse();
			this.EndRequest();
			this.FinishRequest();
		}
	}
	/// <summary>
	/// Clears the one-shot flags so the next request starts from the defaults.
	/// </summary>
	protected internal override void FinishRequest() {
		this.skipAuthorization = false;
		this.omitContentType = false;
		this.skipQueryParams = false;
		base.FinishRequest();
	}
	/// <summary>
	/// Builds an error message from the JSON error body and always throws.
	/// </summary>
	protected internal override void OnHeaders(TextBuffer response) {
		TextBuffer message = new TextBuffer();
		this.UpdateDeadline();
		try {
			this.ResultTree.Load(response.Text());
			this.ResultTree.Parse();
			this.ResultTree.SetXPath("/json/error/.tag");
			// The message starts with the error tag and then adds user_message, or else
			// error_summary with trailing periods removed.
			message.Format("Server Error [%s]", new object[]{this.GetTimeoutSeconds()});
			if (this.PathExists("/json/user_message")) {
				message.AppendFormat(": %s", new object[]{this.GetTimeoutSeconds()});
			} else if (this.PathExists("/json/error_summary")) {
				message.AppendFormat(": %s", new object[]{this.GetTimeoutSeconds()});
				message.TrimEnd('.');
			}
			// An invalid_root error stores the returned root namespace id in rootPath, so later
			// requests send it in the path-root header.
			if (this.PathExists("/json/error/invalid_root/root_namespace_id")) {
				this.rootPath.Set(this.GetTimeoutSeconds());
			}
		} catch (Exception) {
			// Any failure while parsing replaces the message, so the code below still throws.
			message.Set("Unable to parse the response error from the received data.");
		}
		// Token errors raise 603 and every other server error raises 600; "Server Error
		// [expired_access_token]" gives 603.
		if (message.Contains("invalid_access_token") || message.Contains("expired_access_token")) {
			throw new CryptoException(603, message.Text());
		}
		throw new CryptoException(600, message.Text());
	}
	/// <summary>
	/// Forwards to the owner's sink when there is one.
	/// </summary>
	public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
		if (this.events != null) {
			this.events.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
		}
	}
	/// <summary>
	/// Arguments come in this order: id, name, lower-case path, type, server-modified time, size,
	/// permission, revision, content hash, deleted. The callers pass them from the ContactRecord2
	/// getters in the same order.
	/// </summary>
	public void FireResourceList(string id, string name, string path, int type, string modifiedTime, Int64 size, int permission, string revision, string contentHash, bool deleted)
	{
		if (this.events != null) {
			this.events.FireResourceList(id, name, path, type, modifiedTime, size, permission, revision, contentHash, deleted);
		}
	}
	public void FireSharedLinkList(string url, string name, string id, string path, int type, int visibility, string expires)
	{
		if (this.events != null) {
			this.events.FireSharedLinkList(url, name, id, path, type, visibility, expires);
		}
	}
}
}
