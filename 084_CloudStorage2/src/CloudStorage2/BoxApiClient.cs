namespace CloudStorage2 {
  using System;
  
  /// <summary>
  /// Acts as its own event sink for metadata lists, transfers and SSL. Events only reach the owner
  /// when the owner passed to the constructor implements IMetadataListEvents; otherwise the Fire
  /// methods do nothing.
  /// </summary>
  internal class BoxApiClient : XmlNodeProvider, IMetadataListEvents, ITransferEvents, ISslEventSink {
    /// <summary>
    /// Link access level, limited to 0..2 by SetCreateLinkAccess. LinkAccessText turns 0 into
    /// "open", 1 into "company" and 2 into "collaborators", and a value of 2 also leaves the
    /// permissions block out of the shared-link body.
    /// </summary>
    private int createLinkAccess = 0;
    
    /// <summary>
    /// Sent as permissions.can_download when a shared link is created, but only when
    /// createLinkAccess is not 2.
    /// </summary>
    private bool createLinkAllowDownloads = true;
    
    /// <summary>
    /// Chooses what the download method fetches: 0 gets the file content, 1 gets a thumbnail.
    /// SetStatus accepts only these two values.
    /// </summary>
    private int downloadType = 0;
    
    /// <summary>
    /// When true, UploadMultipart hashes the source with ComputeSha1 and sends the result as an
    /// extra request header.
    /// </summary>
    private bool hashSimpleUploads = false;
    
    /// <summary>
    /// Page size for folder, trash and version listings. -1 (the default) or any value of 0 or less
    /// adds no "limit" parameter, and SetConnectTimeout accepts only -1 or 1..1000.
    /// </summary>
    private int maxResults = -1;
    
    /// <summary>
    /// Same as maxResults but for search, where SetMaxSearchResults accepts only -1 or 1..200.
    /// </summary>
    private int maxSearchResults = -1;
    
    /// <summary>
    /// Holds the profile read by GetCurrentUser. It is reset and refilled on every call, and the
    /// same instance is handed out by GetTls13SupportedGroupsList.
    /// </summary>
    private AccountData account = new AccountData();

    /// <summary>
    /// MetadataPatch entries. GetMetadata fills the list, and SendMetadata reads entries with a
    /// nonzero operation and sets each one it sent back to operation 0, so a later send does not
    /// repeat it.
    /// </summary>
    private ObjectList metadata = new ObjectList();
    
    /// <summary>
    /// Caller-supplied query pairs (AddStringValue). BuildUrl copies them into every request unless
    /// skipQueryParams is set, and a search rewrites its "ancestor_folder_ids" entry in place.
    /// </summary>
    private ObjectList queryParams = new ObjectList();
    
    /// <summary>
    /// BoxItem results of the last FetchItem or listing call. FindResource searches it, and the
    /// indexed Resource* properties read from it after checking the index.
    /// </summary>
    private ObjectList resources = new ObjectList();
    
    /// <summary>
    /// Token set through SetAuthorizationToken. While it is non-empty, OnData does not take the
    /// token from the OAuth object.
    /// </summary>
    private TextBuffer authorization = new TextBuffer();
    
    /// <summary>
    /// Sent as shared_link.unshared_at when a link is created, and left out when empty.
    /// </summary>
    private TextBuffer linkExpiration = new TextBuffer();
    
    /// <summary>
    /// Empty leaves the password out of the body, the text "null" (any case) is passed to Head, and
    /// any other text is sent as the link password.
    /// </summary>
    private TextBuffer linkPassword = new TextBuffer();
    
    /// <summary>
    /// Comma list sent as the "fields" query parameter of GetCurrentUser.
    /// </summary>
    private TextBuffer accountFields = new TextBuffer();
    
    /// <summary>
    /// Comma list sent as "fields" for item fetches, folder, trash and search listings, and item
    /// updates, but not for version listings.
    /// </summary>
    private TextBuffer resourceFields = new TextBuffer();
    
    /// <summary>
    /// Optional comma list of metadata indices. When set, a patch sends only those entries, in that
    /// order.
    /// </summary>
    private TextBuffer metadataUpdateOrder = new TextBuffer();
    
    /// <summary>
    /// Holds downloaded bytes and serves as the in-memory upload source. It is also passed to
    /// HashContent.
    /// </summary>
    private ByteBuffer content = new ByteBuffer();
    
    /// <summary>
    /// Continuation token for listings. Mode 0 sends it as "marker" and mode 2 sends it as
    /// "offset". It only applies when the previous ListItems call used the same mode.
    /// </summary>
    private TextBuffer listMarker = new TextBuffer();
    
    /// <summary>
    /// Upload-session status endpoint. Chunk uploads, "/parts" and "/commit" requests all use it as
    /// their base URL, and AbortUpload clears it.
    /// </summary>
    private TextBuffer resumeUrl = new TextBuffer();
    
    /// <summary>
    /// Retry-After header captured after a thumbnail download. A non-empty value makes the download
    /// throw 700.
    /// </summary>
    private TextBuffer retryAfter = new TextBuffer();
    
    /// <summary>
    /// Next search offset, computed by ReadNextOffset. While non-empty, the next search continues
    /// from it.
    /// </summary>
    private TextBuffer searchOffset = new TextBuffer();
    
    /// <summary>
    /// Sent as content_created_at, only in simple (non-chunked) uploads of new files.
    /// </summary>
    private TextBuffer clientCreatedTime = new TextBuffer();
    
    /// <summary>
    /// Sent as content_modified_at in simple uploads, and as attributes.content_modified_at in the
    /// commit of a chunked upload.
    /// </summary>
    private TextBuffer clientModifiedTime = new TextBuffer();
    
    /// <summary>
    /// session_expires_at from the last upload-session response. The property only exposes it for
    /// reading.
    /// </summary>
    private TextBuffer uploadExpDate = new TextBuffer();
    
    /// <summary>
    /// Version used by downloads (as the "version" query) and by file copies (as the body
    /// "version").
    /// </summary>
    private TextBuffer versionId = new TextBuffer();
    
    /// <summary>
    /// Next offset for ListFileVersions, updated from each response by ReadNextOffset.
    /// </summary>
    private TextBuffer versionsOffset = new TextBuffer();
    
    /// <summary>
    /// Owner cast to the listener interface in the constructor, or null when the owner does not
    /// implement it.
    /// </summary>
    private IMetadataListEvents events = null;

    /// <summary>
    /// 0 for jpg, 1 for png; see ThumbnailFormatText.
    /// </summary>
    private int thumbnailFormat = 0;
    
    /// <summary>
    /// Index 0..6 into the pixel sizes listed in ThumbnailSizeText. It is sent as both min_height
    /// and min_width.
    /// </summary>
    private int thumbnailSize = 0;
    
    /// <summary>
    /// One-request flag. OnData blanks the content type for the request and restores it afterwards,
    /// and FinishRequest clears the flag.
    /// </summary>
    private bool clearContentType = false;
    
    /// <summary>
    /// One-request flag that makes BuildUrl leave the caller's queryParams out. Parameters set
    /// directly through base.SetQueryParameter are still sent.
    /// </summary>
    private bool skipQueryParams = false;
    
    /// <summary>
    /// Mode of the previous ListItems call, or -1 when there was none. Folder and trash listings
    /// only treat a stored marker as a continuation when the mode repeats.
    /// </summary>
    private int lastListMode = -1;
    
    /// <summary>
    /// While true, FinishRequest returns at once, so LoadItem can retry a failed GET with the same
    /// query parameters and flags.
    /// </summary>
    private bool keepRequest = false;
    
    /// <summary>
    /// MIME container reused for every simple upload. UploadMultipart and ResetState clear it.
    /// </summary>
    private MimeMessage multipart = null;
    
    /// <summary>
    /// Set up with the Box authorize and token endpoints. OnData and SetupOAuth use it to obtain
    /// the bearer token.
    /// </summary>
    private OAuthAuthenticator oauth = null;
    
    /// <summary>
    /// When set, the multipart body is written to this path and sent from there instead of from
    /// memory.
    /// </summary>
    private TextBuffer uploadTempFile = new TextBuffer();
    
    public BoxApiClient(object owner, object config) : 
            base(owner, config) {
      // Only owners that implement the listener interface receive resource, metadata and fragment
      // events.
      if (owner is IMetadataListEvents) { 
        events = (IMetadataListEvents)owner;
      }
      multipart = new MimeMessage(owner, config);
      // The third argument passes this instance to the authenticator.
      oauth = new OAuthAuthenticator(null, config, this);
      oauth.ConfigureSettings("https://app.box.com/api/oauth2/authorize", "https://api.box.com/oauth2/token", "");
      // Sets offline access mode 3 on the object returned by IsMacOSX, the same object that
      // GetOAuthConfig returns.
      oauth.IsMacOSX().SetOfflineAccessMode(3);
      // The constructor and ResetConnectionState share this path, so both start from the same
      // defaults.
      ResetState();
    }
    
    /// <summary>
    /// Restores every option, buffer and list to its default state. The OAuth endpoints are only
    /// reconfigured when OAuthResetData is set.
    /// </summary>
    private void ResetState() {
      createLinkAccess = 0;
      createLinkAllowDownloads = true;
      downloadType = 0;
      FragmentSize = -1;
      hashSimpleUploads = false;
      clearContentType = false;
      skipQueryParams = false;
      lastListMode = -1;
      maxResults = -1;
      maxSearchResults = -1;
      keepRequest = false;
      thumbnailFormat = 0;
      thumbnailSize = 0;
      // JSON is the default body type. Individual calls switch it (patch, multipart, octet-stream)
      // and then restore it.
      SetContentType("application/json");
      SetFollowRedirects(1);
      account.Reset();
      linkExpiration.Reset();
      linkPassword.Reset();
      // Default user fields sent by GetCurrentUser. ParseAccount reads a subset of them.
      accountFields.SetTo("address,created_at,enterprise,id,login,max_upload_size,modified_at,my_tags,name,phone,role,space_amount,space_used,status,type");
      // Default item fields. ParseResource reads these keys, so removing one leaves the matching
      // BoxItem property unset.
      resourceFields.SetTo("content_created_at,content_modified_at,created_at,created_by,description,etag,expires_at,file_version,id,item_status,modified_at,modified_by,name,owned_by,parent,purged_at,sha1,shared_link,size,sync_state,tags,trashed_at,type");
      metadata.Clear();
      metadataUpdateOrder.Reset();
      multipart.ClearAll();
      queryParams.Clear();
      resources.Clear();
      content.Empty();
      listMarker.Reset();
      resumeUrl.Reset();
      retryAfter.Reset();
      searchOffset.Reset();
      uploadTempFile.Reset();
      clientCreatedTime.Reset();
      clientModifiedTime.Reset();
      uploadExpDate.Reset();
      versionId.Reset();
      versionsOffset.Reset();
      authorization.Reset();
      if (OAuthResetData) { 
        oauth.ConfigureSettings("https://app.box.com/api/oauth2/authorize", "https://api.box.com/oauth2/token", "");
      }
    }
    
    /// <summary>
    /// Returns the live AccountData instance, which the next GetCurrentUser resets and refills.
    /// </summary>
    public AccountData GetTls13SupportedGroupsList() {
      return account;
    }
    
    /// <summary>
    /// Keeps a local copy so GetAuthorizationValue returns it and OnData can see that an explicit
    /// token exists.
    /// </summary>
    public override void SetAuthorizationToken(string token) {
      authorization.SetTo(token);
      base.SetAuthorizationToken(token);
    }
    
    public override string GetAuthorizationValue() {
      return authorization.AsString();
    }
    
    /// <summary>
    /// Returns the shared-link access level (0..2).
    /// </summary>
    public int IsMacOSX() {
      return createLinkAccess;
    }
    
    public void SetCreateLinkAccess(int value) {
      // Out-of-range values throw code 202 and leave the previous value in place.
      if (value < 0 || value > 2) {
        throw new CryptoException(202, "CreateLinkAccess must be set to 0, 1, or 2.");
      }
      createLinkAccess = value;
    }
    
    public int IsWindowsPlatform() {
      return downloadType;
    }
    
    public void SetStatus(int value) {
      if (value < 0 || value > 1) {
        throw new CryptoException(202, "DownloadType must be set to 0 or 1.");
      }
      downloadType = value;
    }
    
    public int IsSynchronizeEvents() {
      return maxResults;
    }
    
    public void SetConnectTimeout(int value) {
      // Because && binds tighter than ||, -1 passes, 0 and other negatives fail the first clause,
      // and 1001 fails the second. For example, 500 is accepted.
      if (value != -1 && value < 1 || value > 1000) {
        throw new CryptoException(202, "Valid values for MaxResults are -1 or 1-1000 (inclusive).");
      }
      maxResults = value;
    }
    
    public int IsUseCustomAWTEventQueue() {
      return maxSearchResults;
    }
    
    public void SetMaxSearchResults(int value) {
      // Same test as MaxResults with a ceiling of 200. For example, 201 throws 202.
      if (value != -1 && value < 1 || value > 200) {
        throw new CryptoException(202, "Valid values for MaxSearchResults are -1 or 1-200 (inclusive).");
      }
      maxSearchResults = value;
    }
    
    public ObjectList GetCodePageMode() {
      return metadata;
    }
    
    public ObjectList GetError() {
      return queryParams;
    }
    
    /// <summary>
    /// Returns the bytes of the last download or raw request kept in the content buffer.
    /// </summary>
    public byte[] GetCodePage() {
      return content.ToBytes();
    }
    
    public void SetContentBytes(byte[] value) {
      content.SetContent(value);
    }
    
    public string IsMonoRuntime() {
      return listMarker.AsString();
    }
    
    /// <summary>
    /// This one-argument PathExists stores the listing marker. ListItems calls it for that purpose,
    /// while base.PathExists tests JSON paths.
    /// </summary>
    public void PathExists(string value) {
      listMarker.SetTo(value);
    }
    
    public ObjectList ThrowPendingErrors() {
      return resources;
    }
    
    public string GetNtlmV2Enabled() {
      return resumeUrl.AsString();
    }
    
    /// <summary>
    /// Setter for the upload-session URL, for example to resume a session from an earlier run.
    /// </summary>
    public void ParseInt(string value) {
      resumeUrl.SetTo(value);
    }
    
    public string GetSearchOffset() {
      return searchOffset.AsString();
    }
    
    /// <summary>
    /// Sets the search continuation offset.
    /// </summary>
    public void SetPartMarker(string value) {
      searchOffset.SetTo(value);
    }
    
    public int GetThumbnailFormat() {
      return thumbnailFormat;
    }
    
    public void SetThumbnailFormat(int value) {
      if (value < 0 || value > 1) {
        throw new CryptoException(202, "ThumbnailFormat must be set to 0 or 1");
      }
      thumbnailFormat = value;
    }
    
    public int GetThumbnailSize() {
      return thumbnailSize;
    }
    
    public void SetThumbnailSize(int value) {
      if (value < 0 || value > 6) {
        throw new CryptoException(202, "ThumbnailSize must be set to a value in the range 0-6 (inclusive).");
      }
      thumbnailSize = value;
    }
    
    public string GetVersionsOffset() {
      return versionsOffset.AsString();
    }
    
    /// <summary>
    /// Sets the version-listing continuation offset.
    /// </summary>
    public void SetCharsetName(string value) {
      versionsOffset.SetTo(value);
    }
    
    public AuthorizationRequest GetOAuthConfig() {
      return oauth.IsMacOSX();
    }
    
    /// <summary>
    /// The base state is reset first, then this class's own defaults.
    /// </summary>
    public override void ResetConnectionState() {
      base.ResetConnectionState();
      ResetState();
    }
    
    /// <summary>
    /// Handles named settings for this client. A query returns the current value as text, and a set
    /// stores it and returns "". Names that only match when queried (AccountMaxFileSize,
    /// UploadExpDate and the Resource* names) fall through to the final branch when set. There,
    /// names the OAuth object recognises go to it, and everything else goes to the base class.
    /// </summary>
    protected internal override string ApplyConfigProperty(ConfigEntry property) {
      if (property .HasName("AccountMaxFileSize") && property .IsQuery()) {
        return account.GetMaxUploadSize().ToString() ?? "";
      }
      else if (property .HasName("ClientCreatedTime")) {
        if (property .IsQuery()) {
          return clientCreatedTime.AsString();
        }
        clientCreatedTime.SetTo(property .Value());
      }
      else if (property .HasName("ClientModifiedTime")) {
        if (property .IsQuery()) {
          return clientModifiedTime.AsString();
        }
        clientModifiedTime.SetTo(property .Value());
      }
      else if (property .HasName("CreateLinkAccess")) {
        if (property .IsQuery()) {
          return this.IsMacOSX().ToString() ?? "";
        }
        // Sets go through the checked setter, so an invalid number throws 202.
        SetCreateLinkAccess(property .AsInt());
      }
      else if (property .HasName("CreateLinkAllowDownloads")) {
        if (property .IsQuery()) {
          return createLinkAllowDownloads? "True": "False";
        }
        createLinkAllowDownloads = property .AsBool();
      }
      else if (property .HasName("CreateLinkExpiration")) {
        if (property .IsQuery()) {
          return linkExpiration.AsString();
        }
        linkExpiration.SetTo(property .Value());
      }
      else if (property .HasName("CreateLinkPassword")) {
        if (property .IsQuery()) {
          return linkPassword.AsString();
        }
        linkPassword.SetTo(property .Value());
      }
      else if (property .HasName("DefaultAccountFields")) {
        if (property .IsQuery()) {
          return accountFields.AsString();
        }
        accountFields.SetTo(property .Value());
      }
      else if (property .HasName("DefaultResourceFields")) {
        if (property .IsQuery()) {
          return resourceFields.AsString();
        }
        resourceFields.SetTo(property .Value());
      }
      else if (property .HasName("HashSimpleUploads")) {
        if (property .IsQuery()) {
          return hashSimpleUploads? "True": "False";
        }
        hashSimpleUploads = property .AsBool();
      }
      else if (property .HasName("MaxResults")) {
        if (property .IsQuery()) {
          return IsSynchronizeEvents().ToString() ?? "";
        }
        SetConnectTimeout(property .AsInt());
      }
      else if (property .HasName("MaxSearchResults")) {
        if (property .IsQuery()) {
          return IsUseCustomAWTEventQueue().ToString() ?? "";
        }
        SetMaxSearchResults(property .AsInt());
      }
      else if (property .HasName("MetadataUpdateOrder")) {
        if (property .IsQuery()) {
          return metadataUpdateOrder.AsString();
        }
        metadataUpdateOrder.SetTo(property .Value());
      }
      else if (property .HasName("ResourceClientCreatedTime") && property .IsQuery()) {
        // Index is zero-based. For example, with 3 cached resources, index 3 throws 605.
        int index = property .Index();
        if (index < 0 || index >= resources.Count)  {
          throw new CryptoException(605, "Invalid index.");
        }
        return ((BoxItem)resources[index]).GetClientCreatedTime();
      }
      else if (property .HasName("ResourceClientModifiedTime") && property .IsQuery()) {
        int index = property .Index();
        if (index < 0 || index >= resources.Count)  {
          throw new CryptoException(605, "Invalid index.");
        }
        return ((BoxItem)resources[index]).GetClientModifiedTime();
      }
      else if (property .HasName("ResourceExpirationTime") && property .IsQuery()) {
        int index = property .Index();
        if (index < 0 || index >= resources.Count)  {
          throw new CryptoException(605, "Invalid index.");
        }
        return ((BoxItem)resources[index]).GetExpirationTime();
      }
      else if (property .HasName("ResourcePurgeTime") && property .IsQuery()) {
        int index = property .Index();
        if (index < 0 || index >= resources.Count)  {
          throw new CryptoException(605, "Invalid index.");
        }
        return ((BoxItem)resources[index]).GetPurgeTime();
      }
      else if (property .HasName("ResourceSharedLinkCanDownload") && property .IsQuery()) {
        int index = property .Index();
        if (index < 0 || index >= resources.Count)  {
          throw new CryptoException(605, "Invalid index.");
        }
        return ((BoxItem)resources[index]).CanDownload()? "True": "False";
      }
      else if (property .HasName("ResourceSharedLinkDownloadURL") && property .IsQuery()) {
        int index = property .Index();
        if (index < 0 || index >= resources.Count)  {
          throw new CryptoException(605, "Invalid index.");
        }
        return ((BoxItem)resources[index]).GetDownloadUrl();
      }
      else if (property .HasName("ResourceSharedLinkExpiration") && property .IsQuery()) {
        int index = property .Index();
        if (index < 0 || index >= resources.Count)  {
          throw new CryptoException(605, "Invalid index.");
        }
        return ((BoxItem)resources[index]).GetLinkExpiration();
      }
      else if (property .HasName("RetryAfter")) {
        if (property .IsQuery()) {
          return retryAfter.AsString();
        }
        retryAfter.SetTo(property .Value());
      }
      else if (property .HasName("ThumbnailFormat")) {
        if (property .IsQuery()) {
          return GetThumbnailFormat().ToString() ?? "";
        }
        SetThumbnailFormat(property .AsInt());
      }
      else if (property .HasName("ThumbnailSize")) {
        if (property .IsQuery()) {
          return GetThumbnailSize().ToString() ?? "";
        }
        SetThumbnailSize(property .AsInt());
      }
      else if (property .HasName("UploadExpDate") && property .IsQuery()) {
        return uploadExpDate.AsString();
      }
      else if (property .HasName("UploadFragmentSize") || property .HasName("FragmentSize")) {
        if (property .IsQuery()) {
          return FragmentSize.ToString() ?? "";
        }
      }
      else if (property .HasName("UploadTempFile")) {
        if (property .IsQuery()) {
          return uploadTempFile.AsString();
        }
        uploadTempFile.SetTo(property .Value());
      }
      else if (property .HasName("VersionId")) {
        if (property .IsQuery()) {
          return versionId.AsString();
        }
        versionId.SetTo(property .Value());
      }
      else {
        // The OAuth property check runs before LogLevel, so an OAuth-owned name never reaches the
        // base class.
        if (oauth != null && oauth.IsOAuthPropertyName(property)) {
          return oauth.GetOAuthProperty(property);
        }
        if (property .HasName("LogLevel")) {
          if (property .IsQuery()) {
            return base.ApplyConfigProperty(property);
          }
          // A LogLevel set is passed to the OAuth object as well as to the base class.
          oauth.GetOAuthProperty(property); return base.ApplyConfigProperty(property);
        } else {
          return base.ApplyConfigProperty(property);
        }
      }
      return "";
    }
    
    /// <summary>
    /// Sends method 6 to the session URL, then clears every piece of resume state, so a later
    /// UploadFile starts a new session.
    /// </summary>
    public void AbortUpload() {
      EnsureValue(resumeUrl.AsString(), "ResumeURL must be set before calling this method.");
      // The session URL is complete, so the caller's query pairs are not appended.
      skipQueryParams = true;
      SendRequestBody(resumeUrl.AsString(), 6, "", false);
      resumeUrl.Reset();
      uploadExpDate.Reset();
      StartByte = 0;
      FragmentSize = -1;
    }
    
    public void AddStringValue(string name, string value) {
      // Stores a caller query pair. This is unlike base.AddStringValue, which the body builders
      // use for JSON fields.
      PutEntry(queryParams, name, value, false);
    }
    
    public void SetupOAuth() {
      // Passes true where OnData passes false. The resulting token goes only to the base class, so
      // the authorization field stays empty and OnData keeps using the OAuth object.
      oauth.AuthorizeRequest(true); base.SetAuthorizationToken(oauth.IsAbsoluteTimeout());
    }
    
    /// <summary>
    /// Copies an item under a parent, which defaults to the root "d:0" when empty. The body carries
    /// an optional new name, the bare parent id and, for files only, versionId. The returned id
    /// gets the source's prefix. For example, copying "f:12" into "" posts to .../files/12/copy
    /// with parent id "0".
    /// </summary>
    public string CopyFile(string resourceId, string parentId, string name) {
      ValidateResourceId("ResourceId", resourceId, true, true, false);
      ValidateResourceId("ParentId", parentId, false, true, true);
      TextBuffer url = new TextBuffer();
      bool isFile = IsFileId(resourceId);
      BuildItemUrl("/copy", resourceId, url);
      // Each method here that builds a body with PrimaryTree calls this first.
      base.IsUseCustomAWTEventQueue();
      PrimaryTree.cj();
      AddStringIfPresent("name", name, 2);
      PrimaryTree.J("parent");
      PrimaryTree.cj();
      // The cast selects the base class's string-length helper. This class declares its own
      // GetStringLength(string), which performs the download.
      base.AddStringValue("id", StripIdPrefix(((CryptoBase)this).GetStringLength(parentId) > 0? parentId: "d:0"));
      PrimaryTree.cE();
      AddStringIfPresent("version", isFile? versionId.AsString(): "", 2);
      PrimaryTree.cE();
      // The body text is read with PrimaryTree.E() only after the last PrimaryTree.cE().
      SendRequestBody(url.AsString(), 2, PrimaryTree.E());
      // ParseResourceId falls back to /json/entries/[1]/id when there is no top-level id.
      return ParseResourceId(isFile);
    }
    
    /// <summary>
    /// Creates a folder under the parent, defaulting to root, and returns its "d:" id.
    /// </summary>
    public string CreateFolder(string folderName, string parentId) {
      EnsureValue(folderName, "FolderName must be specified when calling this method.");
      ValidateResourceId("ParentId", parentId, false, true, true);
      base.IsUseCustomAWTEventQueue();
      PrimaryTree.cj();
      base.AddStringValue("name", folderName);
      PrimaryTree.J("parent");
      PrimaryTree.cj();
      base.AddStringValue("id", StripIdPrefix(((CryptoBase)this).GetStringLength(parentId) > 0? parentId: "d:0"));
      PrimaryTree.cE();
      PrimaryTree.cE();
      SendRequestBody("https://api.box.com/2.0/folders", 2, PrimaryTree.E());
      return ParseResourceId(false);
    }
    
    /// <summary>
    /// Empty id means the root folder. The link URL is read from the PATCH response at
    /// /json/shared_link/url.
    /// </summary>
    public string CreateSharedLink(string resourceId) {
      ValidateResourceId("ResourceId", resourceId, true, true, true);
      SetSharedLink(((CryptoBase)this).GetStringLength(resourceId) > 0? resourceId: "d:0", false);
      SetPath("/json/shared_link/url");
      return this.GetTimeoutSeconds();
    }
    
    /// <summary>
    /// Scope defaults to "global" and schema to "properties". The create (non-patch) path only
    /// sends entries whose operation is 1.
    /// </summary>
    public void CreateMetadata(string resourceId, string scope, string schema) {
      ValidateResourceId("ResourceId", resourceId, true, true, false);
      SendMetadata(resourceId, ((CryptoBase)this).GetStringLength(scope) > 0? scope: "global", ((CryptoBase)this).GetStringLength(schema) > 0? schema: "properties", false); 
    }
    
    /// <summary>
    /// Only "f:" ids are accepted. skipQueryParams drops the caller's pairs, but the "fields"
    /// parameter set just before is still sent.
    /// </summary>
    public string GetEmbedLink(string fileId) {
      ValidateResourceId("FileId", fileId, true, false, false);
      TextBuffer url = new TextBuffer();
      BuildItemUrl("", fileId, url);
      base.SetQueryParameter("fields", "expiring_embed_link");
      skipQueryParams = true;
      SendRequestBody(url.AsString(), 1, "");
      SetPath("/json/expiring_embed_link/url");
      return IsAbsoluteTimeout();
    }
    
    public void DeleteMetadata(string resourceId, string scope, string schema) {
      ValidateResourceId("ResourceId", resourceId, true, true, false);
      TextBuffer url = new TextBuffer();
      BuildItemUrl("/metadata", resourceId, url);
      // For example, "f:5" with no scope or schema gives .../files/5/metadata/global/properties.
      url.AppendFormatted("/%s/%s", new object[] {((CryptoBase)this).GetStringLength(scope) > 0? scope: "global", ((CryptoBase)this).GetStringLength(schema) > 0? schema: "properties"});
      SendRequestBody(url.AsString(), 6, "");
    }

    /// <summary>
    /// Loads the item from the cache or the server to learn its trash state and etag, then sends
    /// method 6 to the item URL. A trashed item gets "/trash" appended, a known etag becomes an
    /// If-Match precondition, and folders add recursive=true.
    /// </summary>
    public void SetSslServerCaCerts(string resourceId) {
      ValidateResourceId("ResourceId", resourceId, true, true, false);
      BoxItem item = new BoxItem();
      TextBuffer url = new TextBuffer();
      TextBuffer headers = new TextBuffer();
      TextBuffer savedHeaders = new TextBuffer();
      this.ResolveResource(resourceId, item);
      BuildItemUrl("", resourceId, url);
      // The caller's extra headers are saved and replaced for this request only, then restored in
      // finally even if the send throws.
      savedHeaders.SetTo(GetOtherHeaders());
      try {
        if (item.IsTrashed() == true) {
          url.AppendText("/trash");
        }
        if (((CryptoBase)this).GetStringLength(item.GetEtag()) > 0) {
          headers.SetFormatted("If-Match: %s\r\n", new object[] {item.GetEtag()});
        }
        if (IsFolderId(resourceId)) {
          base.SetQueryParameter("recursive", "true");
        }
        SetOtherHeaders(headers.AsString());
        SendRequestBody(url.AsString(), 6, "");
      }
      finally {
        SetOtherHeaders(savedHeaders.AsString());
        FinishRequest();
      }
    }
    
    /// <summary>
    /// Downloads a file's content or thumbnail into the content buffer. Empty ids throw 604 and
    /// folder ids throw 607.
    /// </summary>
    public void GetStringLength(string fileId) {
      if (((CryptoBase)this).GetStringLength(fileId) == 0) {
        throw new CryptoException(604, "FileId must be specified when calling this method.");
      }
      if (!IsFileId(fileId)) {
        throw new CryptoException(607, "The specified resource is a folder and cannot be downloaded.");
      }
      TextBuffer path = new TextBuffer();
      bool isContent;
      long size = -1;
      if (downloadType == 0) {
        // Gets the size before the download for progress reporting. GetFileSize returns -1 when it
        // cannot tell.
        size = GetFileSize(fileId, versionId.AsString());
        path.SetTo("/content");
        PutQueryParameterIfSet("version", versionId.AsString());
        isContent = true;
      } else {
        TextBuffer value = new TextBuffer();
        // For example, format 1 with size 3 gives "/thumbnail.png?min_height=128&min_width=128".
        ThumbnailFormatText(thumbnailFormat, value);
        path.SetFormatted("/thumbnail.%s", new object[] {value.AsString()});
        this.ThumbnailSizeText(thumbnailSize, value);
        base.SetQueryParameter("min_height", value.AsString());
        base.SetQueryParameter("min_width", value.AsString());
        // Cleared before the request so a stale value cannot trigger the retry error.
        retryAfter.Reset();
        isContent = false;
      }
      TextBuffer url = new TextBuffer();
      BuildItemUrl(path.AsString(), fileId, url);
      DownloadContent(url.AsString(), isContent, size);
      if (downloadType == 1) {
        // A non-empty Retry-After on a thumbnail response means no image was produced yet, so this
        // throws 700 and leaves the header readable through the RetryAfter property.
        retryAfter.SetTo(ResponseHeader("Retry-After"));
        if (retryAfter.CharCount() > 0) {
          throw new CryptoException(700, "The thumbnail is not ready yet; retry the request later.");
        }
      }
    }
    
    public void GetCurrentUser() {
      // GET with no body, so the JSON content type is suppressed for this request.
      clearContentType = true;
      base.SetQueryParameter("fields", accountFields.AsString());
      SendRequestBody("https://api.box.com/2.0/users/me", 1, "");
      // Reset only after the request succeeds. A failed call keeps the previous profile.
      account.Reset();
      ParseAccount(account);
    }
    
    /// <summary>
    /// Fetches a single item (root when the id is empty) and makes it the only entry in resources,
    /// so the indexed Resource* properties refer to it afterwards.
    /// </summary>
    public void FetchItem(string resourceId) {
      ValidateResourceId("ResourceId", resourceId, true, true, true);
      BoxItem item = new BoxItem();
      LoadItem(((CryptoBase)this).GetStringLength(resourceId) > 0? resourceId: "d:0", item);
      resources.Clear();
      resources.Add(item);
      FireResourceList(item.GetId(), item.GetName(), item.GetDescription(), item.GetItemType(), item.GetCreatedTime(), item.GetModifiedTime(), item.GetSize(), item.GetVersionId(), item.GetEtag(), item.GetHash(), item.IsTrashed(), item.GetSharedLink());
    }
    
    public void GetMetadata(string resourceId, string scope, string schema) {
      ValidateResourceId("ResourceId", resourceId, true, true, false);
      // Only one of the two given throws 202. Both empty lists every metadata instance on the
      // item.
      if (((CryptoBase)this).GetStringLength(scope) > 0 && ((CryptoBase)this).GetStringLength(schema) == 0 || ((CryptoBase)this).GetStringLength(scope) == 0 && ((CryptoBase)this).GetStringLength(schema) > 0) {
        throw new CryptoException(202, "Scope and Schema must be specified together or not at all when calling this method.");
      }
      bool listAll = ((CryptoBase)this).GetStringLength(scope) == 0;
      TextBuffer url = new TextBuffer();
      BuildItemUrl("/metadata", resourceId, url);
      if (!listAll) {
        url.AppendFormatted("/%s/%s", new object[] {scope, schema});
      }
      SendRequestBody(url.AsString(), 1, "");
      // Cleared after the send, so a failed request keeps the earlier list.
      metadata.Clear();
      if (listAll) {
        ParseAllMetadata();
      }
      else {
        ParseMetadata("/json");
      }
    }
    
    public void ListFolderItems(string folderId) {
      // "trash" in any letter case lists the trash through "d:trash", which BuildItemUrl turns
      // into .../folders/trash/items.
      if (CompareIgnoreCase("trash", folderId) == 0) {
        ListItems(2, "d:trash");
      }
      else {
        ValidateResourceId("ResourceId", folderId, false, true, true);
        ListItems(0, ((CryptoBase)this).GetStringLength(folderId) > 0? folderId: "d:0");
      }
    }
    
    public void ListFileVersions(string fileId) {
      ValidateResourceId("FileId", fileId, true, false, false);
      ListItems(3, fileId);
    }
    
    /// <summary>
    /// Sends method 5 with a "lock" object. expires_at is optional, and is_download_prevented is
    /// the inverse of allowDownload.
    /// </summary>
    public void LockFile(string fileId, string expiresAt, bool allowDownload) {
      ValidateResourceId("FileId", fileId, true, false, false);
      TextBuffer url = new TextBuffer();
      BuildItemUrl("", fileId, url);
      base.IsUseCustomAWTEventQueue();
      PrimaryTree.cj();
      PrimaryTree.J("lock");
      PrimaryTree.cj();
      base.AddStringValue("type", "lock");
      AddStringIfPresent("expires_at", expiresAt, 2);
      AddBoolValue("is_download_prevented", !allowDownload);
      PrimaryTree.cE();
      PrimaryTree.cE();
      SendRequestBody(url.AsString(), 5, PrimaryTree.E());
    }
    
    /// <summary>
    /// Builds a BoxItem that holds only id, type, parent (root when empty) and name. With moveOnly
    /// set, UpdateItem sends only the parent and any non-empty name, and since no etag is known, no
    /// If-Match header is added.
    /// </summary>
    public void MoveFile(string resourceId, string parentId, string newName) {
      ValidateResourceId("ResourceId", resourceId, true, true, false);
      ValidateResourceId("ParentId", parentId, false, true, true);
      BoxItem item = new BoxItem();
      item.SetId(resourceId);
      item.SetItemType(IsFileId(resourceId)? 0: 1);
      item.SetParentId(((CryptoBase)this).GetStringLength(parentId) > 0? parentId: "d:0");
      item.SetName(newName);
      UpdateItem(item, true);
    }
    
    /// <summary>
    /// Re-reads the session so resumeUrl, uploadExpDate, FragmentSize and StartByte reflect the
    /// parts the server has processed.
    /// </summary>
    public void GetUploadSessionStatus() {
      EnsureValue(resumeUrl.AsString(), "ResumeURL must be set before calling this method.");
      skipQueryParams = true;
      SendRequestBody(resumeUrl.AsString(), 1, "");
      ParseUploadSession();
    }
    
    /// <summary>
    /// Posts a file_version object naming the given version to the file's /versions/current
    /// endpoint.
    /// </summary>
    public void AbortMultipartUpload(string fileId, string version) {
      ValidateResourceId("FileId", fileId, true, false, false);
      EnsureValue(version, "VersionId must be specified when calling this method.");
      TextBuffer url = new TextBuffer();
      TextBuffer body = new TextBuffer();
      BuildItemUrl("/versions/current", fileId, url);
      body.SetFormatted("{\"type\":\"file_version\",\"id\":\"%s\"}", new object[] {version});
      SendRequestBody(url.AsString(), 2, body.AsString());
    }
    
    /// <summary>
    /// Sends the optional new name and parent for an existing item with method 2.
    /// </summary>
    public void CreateFolderAt(string resourceId, string parentId, string newName) {
      ValidateResourceId("ResourceId", resourceId, true, true, false);
      ValidateResourceId("ParentId", parentId, false, true, true);
      TextBuffer url = new TextBuffer();
      BuildItemUrl("", resourceId, url);
      base.IsUseCustomAWTEventQueue();
      PrimaryTree.cj();
      AddStringIfPresent("name", newName, 2);
      if (((CryptoBase)this).GetStringLength(parentId) > 0) {
        PrimaryTree.J("parent");
        PrimaryTree.cj();
        base.AddStringValue("id", StripIdPrefix(parentId));
        PrimaryTree.cE();
      }
      PrimaryTree.cE();
      // With neither name nor parent, the body is "{}". The tree is then prepared again and the
      // content type is suppressed for this request.
      if (CompareOrdinal("{}", PrimaryTree.E()) == 0) {
        base.IsUseCustomAWTEventQueue(); clearContentType = true;
      }
      SendRequestBody(url.AsString(), 2, PrimaryTree.E());
    }
    
    public void RemoveSharedLink(string resourceId) {
      ValidateResourceId("ResourceId", resourceId, true, true, true);
      // Same request as CreateSharedLink, but with a body that removes the shared_link.
      SetSharedLink(((CryptoBase)this).GetStringLength(resourceId) > 0? resourceId: "d:0", true);
    }
    
    public void SearchItems(string query) {
      ListItems(1, query);
    }

    public void SendRequest(string httpMethod, string requestPath, string requestBody) {
      int method = ToHttpMethod(httpMethod, 1);
      if (method != 1 && method != 3 && method != 2 && method != 5 && method != 6) {
        throw new CryptoException(202, "HttpMethod must be GET, HEAD, POST, PUT, or DELETE.");
      }
      if (((CryptoBase)this).GetStringLength(requestPath) == 0) {
        throw new CryptoException(202, "RequestPath must not be empty.");
      }
      TextBuffer url = new TextBuffer();
      url.SetTo("https://api.box.com/2.0");
      if (!(requestPath[0] == '/')) {
        url.AppendCharacter('/');
      }
      url.AppendText(requestPath);
      // A request without a body also goes without a content type.
      if (((CryptoBase)this).GetStringLength(requestBody) == 0) {
        clearContentType = true;
      }
      this.StartDownloadWithProgress(false, -1, false);
      SendRequestBody(url.AsString(), method, requestBody, false);
      FinishDownload(content, false);
      if (GetCharsetName()) {
        TextBuffer response = new TextBuffer();
        FetchResponseText(response);
        OnComplete(response);
      }
    }
    
    public void UnlockFile(string fileId) {
      ValidateResourceId("FileId", fileId, true, false, false);
      TextBuffer url = new TextBuffer();
      BuildItemUrl("", fileId, url);
      // Sending "lock" as null is what distinguishes unlocking from LockFile's lock object.
      SendRequestBody(url.AsString(), 5, "{\"lock\":null}");
    }

    /// <summary>
    /// Same defaults as CreateMetadata, but sends a patch that includes every matching entry with a
    /// nonzero operation.
    /// </summary>
    public void UpdateMetadata(string resourceId, string scope, string schema) {
      ValidateResourceId("ResourceId", resourceId, true, true, false);
      SendMetadata(resourceId, ((CryptoBase)this).GetStringLength(scope) > 0? scope: "global", ((CryptoBase)this).GetStringLength(schema) > 0? schema: "properties", true);
    }

    /// <summary>
    /// Pushes the edited properties of a cached resource back to the server. The id must match a
    /// resources entry exactly, otherwise it throws 604. For files, the update response is then
    /// parsed into a fresh item and new content is uploaded over it. With no data to upload,
    /// UploadFile returns without sending anything.
    /// </summary>
    public void UpdateResource(string resourceId) {
      ValidateResourceId("ResourceId", resourceId, true, true, true);
      BoxItem item = FindResource(((CryptoBase)this).GetStringLength(resourceId) > 0? resourceId: "d:0");
      if (item == null) {
        TextBuffer message = new TextBuffer();
        message.SetTo("Could not find an item in the Resource");
        message.AppendText("s collection property");
        message.AppendText(" with the specified resource Id.");
        throw new CryptoException(604, message.AsString());
      }
      UpdateItem(item, false);
      // Folders (type 1) have no content, so the update is the whole operation.
      if (item.GetItemType() != 0) { 
        return;
      }
      BoxItem updated = new BoxItem();
      ParseResource("/json", updated);
      UploadFile(updated, true);
    }
    
    /// <summary>
    /// Uploads new content named fileName into the parent (root when empty) and returns the new
    /// "f:" id read from the response.
    /// </summary>
    public string UploadNewFile(string fileName, string parentId) {
      EnsureValue(fileName, "FileName must be specified when calling this method.");
      ValidateResourceId("ParentId", parentId, false, true, true);
      BoxItem item = new BoxItem();
      item.SetName(fileName);
      item.SetParentId(((CryptoBase)this).GetStringLength(parentId) > 0? parentId: "d:0");
      UploadFile(item, false);
      return ParseResourceId(true);
    }
    
    /// <summary>
    /// Writes one patch operation object: "op", then "path" as "/" plus the escaped name.
    /// Operations 1, 2 and 6 add a "value", operations 3 and 4 add a "from" path, and 5 adds
    /// neither. For example, a replace of "a/b" gives path "/a~1b".
    /// </summary>
    private void WritePatchOperation(MetadataPatch patch, bool isProperties) {
      TextBuffer text = new TextBuffer();
      PrimaryTree.cj();
      PatchOperationText(patch.GetOperation(), text);
      base.AddStringValue("op", text.AsString());
      text.SetTo("/");
      text.AppendText(EscapePointer(patch.GetName()));
      base.AddStringValue("path", text.AsString());
      switch (patch.GetOperation()) {
      case 1:
      case 2:
      case 6:
        PrimaryTree.J("value");
        WriteMetadataValue(patch, isProperties);
        break;
      case 3:
      case 4:
        text.SetTo("/");
        text.AppendText(EscapePointer(patch.GetFrom()));
        base.AddStringValue("from", text.AsString());
        break;
      }
      PrimaryTree.cE();
    }

    private void WriteMetadataValue(MetadataPatch patch, bool isProperties) {
      // Outside global/properties, value type 2 is a comma list written as an array. For example,
      // "x,y" becomes two array elements.
      if (!isProperties && patch.GetValueType() == 2) {
        ValueList values = new ValueList();
        SplitList(patch.GetValue(), ",", values);
        AddArrayValues("", values, 2);
      }
      else {
        // Value type 1 in a template instance is passed to PrimaryTree.K with 3. Every other
        // value, and every value in global/properties, is passed with 2.
        int valueType = (!isProperties && patch.GetValueType() == 1)? 3: 2;
        PrimaryTree.K(patch.GetValue(), valueType);
      }
    }
    
    private void BuildItemUrl(string suffix, string resourceId, TextBuffer url) {
      if (IsFileId(resourceId)) {
        url.SetTo("https://api.box.com/2.0/files");
      }
      else if (IsFolderId(resourceId)) {
        url.SetTo("https://api.box.com/2.0/folders");
      }
      else {
        throw new CryptoException(604, "Invalid resource Id; missing resource type prefix (\"f:\" or \"d:\").");
      }
      url.AppendCharacter('/');
      url.AppendText(StripIdPrefix(resourceId));
      url.AppendText(suffix);
    }

    /// <summary>
    /// Computes the next page offset as offset + limit, and stores it only when it is positive and
    /// below total_count. Otherwise the buffer is left empty, which ends paging. For example,
    /// offset 0 with limit 100 and total 250 gives "100", but offset 200 gives 300, which is not
    /// below 250, so nothing is stored.
    /// </summary>
    private void ReadNextOffset(TextBuffer offset) {
      offset.Reset();
      if (HasPath("/json/total_count") && HasPath("/json/limit") && base.PathExists("/json/offset")) {
        // Reads the offset at the path the existence check just tested.
        int next = base.IsMacOSX();
        SetPath("/json/limit");
        next += base.IsMacOSX();
        SetPath("/json/total_count");
        if (next > 0 && next < base.IsMacOSX()) {
          offset.AppendInteger(next);
        }
      }
    }
    
    /// <summary>
    /// Accepts an empty value only when allowEmpty is set, an "f:" id only with allowFile, and a
    /// "d:" id only with allowFolder. Anything else throws 604 naming the parameter. Both prefix
    /// tests need more than two characters, so "d:" alone is rejected.
    /// </summary>
    private void ValidateResourceId(string name, string value, bool allowFile, bool allowFolder, bool allowEmpty) {
      if ((allowEmpty && ((CryptoBase)this).GetStringLength(value) == 0) || (allowFile && IsFileId(value)) || (allowFolder && IsFolderId(value))) {
        return;
      }
      TextBuffer message = new TextBuffer();
      message.SetFormatted("Invalid value \"%s\" provided for the '%s' parameter.", new object[] {value, name});
      throw new CryptoException(604, message.AsString());
    }
    
    /// <summary>
    /// Sends metadata for one item, scope and schema, either as a patch (method 5, JSON patch
    /// content type) or as a create (method 2 with a name/value body). Operations are written
    /// before the network call, and entries are marked as sent (operation 0) only after it
    /// succeeds. The caller's content type is restored in finally.
    /// </summary>
    private void SendMetadata(string resourceId, string scope, string schema, bool patch) {
      TextBuffer url = new TextBuffer();
      // The global/properties pair changes how values are typed in WriteMetadataValue and
      // WritePatchOperation.
      bool isProperties = CompareOrdinal("global", scope) == 0 && CompareOrdinal("properties", schema) == 0;
      BuildItemUrl("/metadata", resourceId, url);
      url.AppendFormatted("/%s/%s", new object[] {scope, schema});
      base.IsUseCustomAWTEventQueue();
      IntList sent = new IntList();
      if (patch) {
        PrimaryTree.co();
      }
      else {
        PrimaryTree.cj();
      }
      // With an order list such as "2,0", index 2 is sent before index 0. Indices that are out of
      // range or do not match are skipped.
      if (patch && metadataUpdateOrder.CharCount() > 0) {
        ValueList order = new ValueList();
        SplitList(metadataUpdateOrder.AsString(), ",", order);
        MetadataPatch item = null;
        for (int i = 0; i < order.GetCount(); i++) {
          int index = order.GetInt(i);
          item = this.GetMatchingMetadata(index, resourceId, scope, schema, true);
          if (item != null) {
            WritePatchOperation(item, isProperties);
            sent.Add(index);
          }
        }
      }
      else {
        MetadataPatch item = null;
        for (int i = 0; i < metadata.Count; i++) {
          item = this.GetMatchingMetadata(i, resourceId, scope, schema, patch);
          if (item != null) {
            if (patch) { 
              WritePatchOperation(item, isProperties);
            }
            else {
              PrimaryTree.J(item.GetName());
              WriteMetadataValue(item, isProperties);
            }
            sent.Add(i);
          }
        }
      }
      if (patch) {
        PrimaryTree.cL();
      }
      else {
        PrimaryTree.cE();
      }
      // A patch with no matching entries serialises to "[]" and throws 701 before any request is
      // made.
      if (CompareOrdinal("[]", PrimaryTree.E()) == 0) {
        throw new CryptoException(701, "No valid metadata item modification operations to send.");
      }
      TextBuffer savedContentType = new TextBuffer();
      savedContentType.SetTo(GetContentType());
      try {
        if (patch) {
          SetContentType("application/json-patch+json");
        }
        SendRequestBody(url.AsString(), patch? 5: 2, PrimaryTree.E());
        for (int i = 0; i < sent.GetCount(); i++) {
          ((MetadataPatch)metadata[sent.GetItem(i)]).SetOperation(0);
        }
      }
      finally {
        SetContentType(savedContentType.AsString());
      }
    }
    
    /// <summary>
    /// Runs a GET into the content buffer, adding a Range header when StartByte is above zero. For
    /// example, StartByte 1024 adds "Range: bytes=1024-". Existing extra headers are kept and
    /// separated by CRLF, and they are restored in finally. FinishDownload only runs if the request
    /// did not throw.
    /// </summary>
    private void DownloadContent(string url, bool isContent, long size) {
      TextBuffer headers = new TextBuffer();
      TextBuffer savedHeaders = new TextBuffer();
      savedHeaders.SetTo(GetOtherHeaders());
      try {
        BeginResume(isContent);
        if (StartByte > 0) {
          headers.SetTo(GetOtherHeaders());
          if (headers.CharCount() > 0 && !headers.HasSuffix("\r\n")) {
            headers.AppendText("\r\n");
          }
          headers.AppendText("Range: bytes=");
          headers.AppendLongValue(StartByte);
          headers.AppendText("-\r\n");
          SetOtherHeaders(headers.AsString());
        }
        clearContentType = true;
        StartDownloadSized(isContent, size);
        SendRequestBody(url, 1, "", false);
      }
      finally {
        SetOtherHeaders(savedHeaders.AsString());
        AbortTransfer();
      }
      FinishDownload(content, isContent);
    }
    
    /// <summary>
    /// Returns the first cached resource whose id matches exactly (ordinal comparison, prefix
    /// included), or null for an empty id or no match.
    /// </summary>
    private BoxItem FindResource(string resourceId) {
      if (((CryptoBase)this).GetStringLength(resourceId) == 0) {
        return null;
      }
      for (int i = 0; i < resources.Count; i++) {
        BoxItem item = (BoxItem)resources[i];
        if (CompareOrdinal(resourceId, item.GetId()) == 0) {
          return item;
        }
      }
      return null;
    }
    
    /// <summary>
    /// Copies a cached item when present, so no request is made. Otherwise it fetches the item from
    /// the server.
    /// </summary>
    private void ResolveResource(string resourceId, BoxItem item) {
      BoxItem found = FindResource(resourceId);
      if (found != null) {
        item.CopyFrom(found);
      }
      else {
        LoadItem(resourceId, item);
      }
    }
    
    /// <summary>
    /// Only "admin" and "coadmin" are mapped. Any other role, including a missing one, becomes 0.
    /// </summary>
    private int ParseRole(string value) {
      if (CompareOrdinal(value, "admin") == 0) {
        return 2;
      }
      else if (CompareOrdinal(value, "coadmin") == 0) {
        return 1;
      }
      else {
        return 0;
      }
    }
    
    /// <summary>
    /// The user statuses are mapped in order of restriction. Unknown text becomes 0.
    /// </summary>
    private int ParseStatus(string value) {
      if (CompareOrdinal(value, "cannot_delete_edit_upload") == 0) {
        return 3;
      }
      else if (CompareOrdinal(value, "cannot_delete_edit") == 0) {
        return 2;
      }
      else if (CompareOrdinal(value, "inactive") == 0) {
        return 1;
      }
      else {
        return 0;
      }
    }
    
    /// <summary>
    /// Any value other than "collaborators" or "company", including "open", becomes 0, which
    /// LinkAccessText writes back as "open".
    /// </summary>
    private int ParseLinkAccess(string value) {
      if (CompareOrdinal(value, "collaborators") == 0) {
        return 2;
      }
      else if (CompareOrdinal(value, "company") == 0) {
        return 1;
      }
      else {
        return 0;
      }
    }
    
    private void LinkAccessText(int access, TextBuffer text) {
      switch (access) {
      case 1:
        text.SetTo("company");
        break;
      case 2:
        text.SetTo("collaborators");
        break;
      default:
        text.SetTo("open");
        break;
      }
    }
    
    /// <summary>
    /// Returns the entry at index only if it belongs to the given item, scope and schema. In patch
    /// mode it must have any pending operation. Otherwise its operation must be 1, the only one a
    /// create can express.
    /// </summary>
    private MetadataPatch GetMatchingMetadata(int index, string resourceId, string scope, string schema, bool patch) {
      if (index < 0 || index >= metadata.Count) {
        return null;
      }
      MetadataPatch item = (MetadataPatch)metadata[index];
      if (((patch && item.GetOperation() > 0) || item.GetOperation() == 1) && item.Matches(resourceId, scope, schema)) {
        return item;
      }
      return null;
    }
    
    /// <summary>
    /// Codes 1..6 map to the JSON patch verbs. Any other code leaves the text empty.
    /// </summary>
    private void PatchOperationText(int operation, TextBuffer text) {
      switch (operation) {
      case 1:
        text.SetTo("add");
        break;
      case 2:
        text.SetTo("replace");
        break;
      case 3:
        text.SetTo("copy");
        break;
      case 4:
        text.SetTo("move");
        break;
      case 5:
        text.SetTo("remove");
        break;
      case 6:
        text.SetTo("test");
        break;
      default:
        text.Reset();
        break;
      }
    }
    
    /// <summary>
    /// Fetches an item into the given BoxItem, adding resourceFields unless the caller already set
    /// "fields". If the server reports the item as trashed (702 from OnHeaders), the same GET is
    /// retried at ".../trash". keepRequest stops FinishRequest from clearing state between the two
    /// attempts. Afterwards keepRequest is cleared and FinishRequest runs once.
    /// </summary>
    protected internal void LoadItem(string resourceId, BoxItem item) {
      TextBuffer url = new TextBuffer();
      BuildItemUrl("", resourceId, url);
      if (!HasEntry(QueryParameterList, "fields")) {
        base.SetQueryParameter("fields", resourceFields.AsString());
      }
      try {
        keepRequest = true;
        SendRequestBody(url.AsString(), 1, "");
      } 
      catch(CryptoException ex) {
        if (ex.Code() == 702) {
          url.AppendText("/trash");
          SendRequestBody(url.AsString(), 1, "");
        }
        else {
          throw;
        }
      }
      finally {
        keepRequest = false;
        FinishRequest();
      }
      ParseResource("/json", item);
    }
    
    private int ParseSyncState(string value) {
      if (CompareOrdinal(value, "partially_synced") == 0) {
        return 3;
      }
      else if (CompareOrdinal(value, "not_synced") == 0) {
        return 2;
      }
      else if (CompareOrdinal(value, "synced") == 0) {
        return 1;
      }
      else {
        return 0;
      }
    }
    
    /// <summary>
    /// Only states 1 and 2 produce text. States 0 and 3 give an empty string, so UpdateItem leaves
    /// sync_state out for them.
    /// </summary>
    private void SyncStateText(int state, TextBuffer text) {
      switch (state) {
      case 1:
        text.SetTo("synced");
        break;
      case 2:
        text.SetTo("not_synced");
        break;
      default:
        text.Reset();
        break;
      }
    }
    
    /// <summary>
    /// Any format other than 1 falls back to jpg.
    /// </summary>
    private void ThumbnailFormatText(int format, TextBuffer text) {
      if (format == 1) {
        text.SetTo("png");
      }
      else {
        text.SetTo("jpg");
      }
    }
    
    /// <summary>
    /// Index 0 and any unknown value give 32 pixels.
    /// </summary>
    private void ThumbnailSizeText(int size, TextBuffer text) {
      switch (size) {
      case 1:
        text.SetTo("64");
        break;
      case 2:
        text.SetTo("94");
        break;
      case 3:
        text.SetTo("128");
        break;
      case 4:
        text.SetTo("160");
        break;
      case 5:
        text.SetTo("256");
        break;
      case 6:
        text.SetTo("320");
        break;
      default:
        text.SetTo("32");
        break;
      }
    }
    
    private void ComputeSha1(ByteBuffer data, string fileName, bool closeStream, bool base64, TextBuffer hash) {
      // Hashes the named file when fileName is non-empty, otherwise data, with the content buffer
      // also passed along. base64 selects the encoding of the output text.
      HashContent("sha1", fileName, data, content, closeStream, base64, hash);
    }
    
    private bool IsFolderId(string id) {
      // Both id tests need at least one character after the prefix.
      return ((CryptoBase)this).GetStringLength(id) > 2 && ComparePrefix("d:", id, 2) == 0;
    }
    
    private bool IsFileId(string id) {
      return ((CryptoBase)this).GetStringLength(id) > 2 && ComparePrefix("f:", id, 2) == 0;
    }
    
    /// <summary>
    /// Escapes a metadata key for a JSON Pointer path. "~" must be replaced before "/", or the "~1"
    /// produced for a slash would be turned into "~01". For example, "a~b/c" becomes "a~0b~1c". The
    /// result lives in the shared ExtraData buffer, so it must be used before another helper
    /// overwrites it.
    /// </summary>
    private string EscapePointer(string name) {
      ExtraData.SetTo(name);
      ExtraData.ReplaceAll("~", "~0");
      ExtraData.ReplaceAll("/", "~1");
      return ExtraData.AsString();
    }
    
    /// <summary>
    /// Lists one page of items. Mode 0 lists a folder with marker paging, 1 runs a search, 2 lists
    /// the trash with offset paging, and 3 lists a file's versions. Continuation values come from
    /// the fields filled by the previous call. The result replaces resources unless AccumulatePages
    /// is set and this is a continuation of the same mode. The next continuation value is stored at
    /// the end.
    /// </summary>
    private void ListItems(int mode, string id) {
      TextBuffer url = new TextBuffer();
      bool isContinuation = false;
      switch (mode) {
      case 0:
      case 2:
        BuildItemUrl("/items", id, url);
        if (maxResults > 0) {
          ((IEngineOptions)this).PutQueryParameterInt("limit", maxResults);
        }
        if (mode == 0) {
          base.SetQueryParameter("usemarker", "true");
        }
        // For example, ListFolderItems on folder A followed by ListFolderItems on folder B still
        // sends A's stored marker, because only the mode is compared.
        isContinuation = (lastListMode == mode && listMarker.CharCount() > 0);
        if (isContinuation) {
          base.SetQueryParameter((mode == 0)? "marker": "offset", listMarker.AsString());
        }
        break;
      case 1:
        url.SetTo("https://api.box.com/2.0/search");
        base.SetQueryParameter("query", id);
        if (maxSearchResults > 0) {
          ((IEngineOptions)this).PutQueryParameterInt("limit", maxSearchResults);
        }
        isContinuation = searchOffset.CharCount() > 0;
        if (isContinuation) {
          base.SetQueryParameter("offset", searchOffset.AsString());
        }
        // Strips every "d:" from a caller-supplied ancestor_folder_ids value and writes it back
        // into queryParams. For example, "d:1,d:2" becomes "1,2" and stays that way for later
        // requests.
        int index = EntryIndex(queryParams, "ancestor_folder_ids");
        if (index > -1) {
          CompareKey param = (CompareKey)queryParams[index];
          TextBuffer value = new TextBuffer();
          value.SetTo(param.GetSecondary());
          value.ReplaceAll("d:", "");
          param.SetSecondary(value.AsString());
        }
        break;
      case 3:
        BuildItemUrl("/versions", id, url);
        if (maxResults > 0) {
          ((IEngineOptions)this).PutQueryParameterInt("limit", maxResults);
        }
        isContinuation = versionsOffset.CharCount() > 0;
        if (isContinuation) {
          base.SetQueryParameter("offset", versionsOffset.AsString());
        }
        break;
      }
      if (mode != 3) {
        base.SetQueryParameter("fields", resourceFields.AsString());        
      }
      clearContentType = true;
      SendRequestBody(url.AsString(), 1, "");
      // For example, with AccumulatePages on, a second folder listing that sends a marker appends
      // to resources, while a first listing or a mode change starts empty.
      if (!(AccumulatePages && lastListMode == mode) || !isContinuation) {
        resources.Clear();
      }
      // For versions, each entry is seeded with the file id, because ParseResource stores a
      // version entry's /id as the version id.
      ParseEntries((mode == 3)? id: "");
      switch (mode) {
      case 0:
        // Stores next_marker through the one-argument PathExists setter when the response has one
        // and Yield() is false. Otherwise the stored marker is cleared.
        PathExists(base.PathExists("/json/next_marker") && !Yield()? GetTimeoutSeconds(): "");
        break;
      case 1:
        ReadNextOffset(searchOffset);
        break;
      case 2:
        // Trash listings use offset paging, but the value is kept in listMarker.
        ReadNextOffset(listMarker);
        break;
      case 3:
        ReadNextOffset(versionsOffset);
        break;
      }
      lastListMode = mode;
    }
    
    /// <summary>
    /// Drops the first two characters only when the second one is ':'. For example, "f:12" becomes
    /// "12", while "12" is returned unchanged. The result lives in the shared ExtraData buffer.
    /// </summary>
    private string StripIdPrefix(string id) {
      ExtraData.SetTo(id);
      if (ExtraData.CharAtIndex(1) == ':') {
        ExtraData.DropStart(2);
      }
      return ExtraData.AsString();
    }
    
    /// <summary>
    /// Copies each user field that is present in the response, so fields absent from accountFields
    /// keep their reset values. Role and status are mapped to numbers, and tags are joined with
    /// commas.
    /// </summary>
    private void ParseAccount(AccountData user) {
      if (base.PathExists("/json/address")) {
        user.SetAddress(GetTimeoutSeconds());
      }
      if (base.PathExists("/json/created_at")) {
        user.SetCreatedTime(GetTimeoutSeconds());
      }
      if (base.PathExists("/json/login")) {
        user.SetLogin(GetTimeoutSeconds());
      }
      if (base.PathExists("/json/enterprise/id")) {
        user.SetEnterpriseId(GetTimeoutSeconds());
      }
      if (base.PathExists("/json/id")) {
        user.SetId(GetTimeoutSeconds());
      }
      if (base.PathExists("/json/max_upload_size")) {
        user.SetMaxUploadSize(base.GetNtlmV2Enabled());
      }
      if (base.PathExists("/json/modified_at")) {
        user.SetModifiedTime(GetTimeoutSeconds());
      }
      if (base.PathExists("/json/name")) {
        user.SetName(GetTimeoutSeconds());
      }
      if (base.PathExists("/json/phone")) {
        user.SetPhone(GetTimeoutSeconds());
      }
      if (base.PathExists("/json/role")) {
        user.SetRole(ParseRole(GetTimeoutSeconds()));
      }
      if (base.PathExists("/json/status")) {
        user.SetStatus(ParseStatus(GetTimeoutSeconds()));
      }
      if (base.PathExists("/json/my_tags")) {
        ValueList tags = new ValueList();
        ReadArrayTo(tags);
        JoinList(tags, ",", ExtraData);
        user.SetTags(ExtraData.AsString());
      }
      if (base.PathExists("/json/space_amount")) {
        user.SetSpaceAmount(base.GetNtlmV2Enabled());
      }
      if (base.PathExists("/json/space_used")) {
        user.SetSpaceUsed(base.GetNtlmV2Enabled());
      }
    }
    
    private void ParseAllMetadata() {
      TextBuffer path = new TextBuffer();
      SetPath("/json/entries");
      // Entry paths are 1-based, from "/json/entries/[1]" up to the count read at /json/entries.
      for (int count = base.GetCodePageMode(), i = 1; i <= count; i++) {
        path.SetFormatted("/json/entries/[%d]", new object[] {i});
        ParseMetadata(path.AsString());
      }
    }
    
    /// <summary>
    /// Turns one metadata instance into MetadataPatch entries, one per key that does not start with
    /// "$", and fires an event for each. The $parent value is converted to this class's id form.
    /// For example, "file_123" becomes "f:123" and "folder_5" becomes "d:5".
    /// </summary>
    private void ParseMetadata(string path) {
      TextBuffer parent = new TextBuffer();
      TextBuffer scope = new TextBuffer();
      TextBuffer template = new TextBuffer();
      AppendPath(path, "/$parent");
      parent.SetTo(GetTimeoutSeconds());
      parent.ReplaceAll("file_", "f:");
      parent.ReplaceAll("folder_", "d:");
      AppendPath(path, "/$scope");
      scope.SetTo(GetTimeoutSeconds());
      AppendPath(path, "/$template");
      template.SetTo(GetTimeoutSeconds());
      SetPath(path);
      for (XmlNode node = ResultTree.t().FirstChildNode(); node != null; node = node.NextSiblingNode()) {
        if (ComparePrefix("$", node.NodeName(), 1) != 0) {
          MetadataPatch item = new MetadataPatch();
          item.SetResourceId(parent.AsString());
          item.SetScope(scope.AsString());
          item.SetSchema(template.AsString());
          item.SetName(node.NodeName());
          ParseMetadataValue(node, item);
          metadata.Add(item);
          FireMetadataList(item.GetName(), item.GetValue(), item.GetValueType(), item.GetResourceId(), item.GetScope(), item.GetSchema());
        }
      }
    }
    
    /// <summary>
    /// Sets the value and value type from the node's JSON type code. Codes 2 and 4 keep the default
    /// type and take the node text, 3 sets type 1, and 5 leaves the item unset. Code 1 sets type 2
    /// and joins non-empty child texts with commas. Any other code throws 600.
    /// </summary>
    private void ParseMetadataValue(XmlNode node, MetadataPatch item) {
      switch (node.GetJsonType()) {
      case 2:
      case 4:
        break;
      case 5:
        return;
      case 3:
        item.SetValueType(1);
        break;
      case 1:
        item.SetValueType(2);
        TextBuffer values = new TextBuffer();
        for (XmlNode child = node.FirstChildNode(); child != null; child = child.NextSiblingNode()) {
          if (((CryptoBase)this).GetStringLength(child.NodeText()) > 0) {
            if (values.CharCount() > 0) {
              values.AppendCharacter(',');
            }
            values.AppendText(child.NodeText());
          }
        }
        item.SetValue(values.AsString());
        return;
      default:
        throw new CryptoException(600, "Could not parse metadata item type.");
      }
      item.SetValue(node.NodeText());
    }
    
    /// <summary>
    /// Parses each listed entry into resources and fires an event for it. Entries of type
    /// "web_link" are skipped, because ParseResource only accepts files, versions and folders.
    /// </summary>
    private void ParseEntries(string fileId) {
      TextBuffer path = new TextBuffer();
      SetPath("/json/entries");
      int count = base.GetCodePageMode();
      for (int i = 1; i <= count; i++) {
        path.SetFormatted("/json/entries/[%d]", new object[] {i});
        AppendPath(path.AsString(), "/type");
        if (CompareOrdinal("web_link", GetTimeoutSeconds()) == 0) {
          continue;
        }
        else {
          BoxItem item = new BoxItem();
          item.SetId(fileId);
          ParseResource(path.AsString(), item);
          resources.Add(item);
          FireResourceList(item.GetId(), item.GetName(), item.GetDescription(), item.GetItemType(), item.GetCreatedTime(), item.GetModifiedTime(), item.GetSize(), item.GetVersionId(), item.GetEtag(), item.GetHash(), item.IsTrashed(), item.GetSharedLink());
        }
      }
    }
    
    /// <summary>
    /// Fills a BoxItem from the object at path. "file_version", or any type starting with "file",
    /// counts as a file (type 0), "folder" counts as 1, and anything else throws 600. A version's
    /// /id becomes its version id, while other ids get an "f:" or "d:" prefix. item_status values
    /// other than "active" mark the item as trashed.
    /// </summary>
    private void ParseResource(string path, BoxItem item) {
      TextBuffer text = new TextBuffer();
      AppendPath(path, "/type");
      text.SetTo(GetTimeoutSeconds());
      bool isVersion = text.EqualsIgnoreCase("file_version"); 
      if (isVersion || text.StartsWithIgnoreCase("file")) {
        item.SetItemType(0);
      }
      else if (text.EqualsIgnoreCase("folder")) {
        item.SetItemType(1);
      }
      else {
        throw new CryptoException(600, "Couldn't parse resource; unsupported type.");
      }
      if (PathExistsWithSuffix(path, "/content_created_at") && !Yield()) {
        item.SetClientCreatedTime(GetTimeoutSeconds());
      }
      if (PathExistsWithSuffix(path, "/content_modified_at") && !Yield()) {
        item.SetClientModifiedTime(GetTimeoutSeconds());
      }
      if (PathExistsWithSuffix(path, "/created_by/login")) {
        item.SetCreatedBy(GetTimeoutSeconds());
      }
      if (PathExistsWithSuffix(path, "/created_at") && !Yield()) {
        item.SetCreatedTime(GetTimeoutSeconds());
      }
      if (PathExistsWithSuffix(path, "/description")) {
        item.SetDescription(GetTimeoutSeconds());
      }
      if (PathExistsWithSuffix(path, "/etag") && !Yield()) {
        item.SetEtag(GetTimeoutSeconds());
      }
      if (PathExistsWithSuffix(path, "/expires_at") && !Yield()) {
        item.SetExpirationTime(GetTimeoutSeconds());
      }
      if (PathExistsWithSuffix(path, "/sha1")) {
        item.SetHash(GetTimeoutSeconds());
      }
      if (PathExistsWithSuffix(path, "/id")) {
        if (isVersion) {
          item.SetVersionId(GetTimeoutSeconds());
        }
        else {
          item.SetId(AddIdPrefix(GetTimeoutSeconds(), item.GetItemType() == 0));
        }
      }
      if (PathExistsWithSuffix(path, "/modified_by/login")) {
        item.SetModifiedBy(GetTimeoutSeconds());
      }
      if (PathExistsWithSuffix(path, "/modified_at")) {
        item.SetModifiedTime(GetTimeoutSeconds());
      }
      if (PathExistsWithSuffix(path, "/name")) {
        item.SetName(GetTimeoutSeconds());
      }
      if (PathExistsWithSuffix(path, "/owned_by/login")) {
        item.SetOwner(GetTimeoutSeconds());
      }
      if (PathExistsWithSuffix(path, "/parent/id")) {
        item.SetParentId(AddIdPrefix(GetTimeoutSeconds(), false));
      }
      if (PathExistsWithSuffix(path, "/purged_at") && !Yield()) {
        item.SetPurgeTime(GetTimeoutSeconds());
      }
      // The link sub-fields are only read when the shared_link node exists and passes the Yield()
      // check.
      if (PathExistsWithSuffix(path, "/shared_link") && !Yield()) {
        if (PathExistsWithSuffix(path, "/shared_link/url")) {
          item.SetSharedLink(GetTimeoutSeconds());
        }
        if (PathExistsWithSuffix(path, "/shared_link/effective_access")) {
          item.SetLinkAccess(ParseLinkAccess(GetTimeoutSeconds()));
        }
        if (PathExistsWithSuffix(path, "/shared_link/permissions/can_download")) {
          item.SetCanDownload(UpdateIdleMark());
        }
        if (PathExistsWithSuffix(path, "/shared_link/download_url") && !Yield()) {
          item.SetDownloadUrl(GetTimeoutSeconds());
        }
        if (PathExistsWithSuffix(path, "/shared_link/unshared_at") && !Yield()) {
          item.SetLinkExpiration(GetTimeoutSeconds());
        }
        if (PathExistsWithSuffix(path, "/shared_link/is_password_enabled")) {
          item.SetPasswordEnabled(UpdateIdleMark());
        }
      }
      if (PathExistsWithSuffix(path, "/size")) {
        item.SetSize(base.GetNtlmV2Enabled());
      }
      if (PathExistsWithSuffix(path, "/sync_state")) {
        item.SetSyncState(ParseSyncState(GetTimeoutSeconds()));
      }
      if (PathExistsWithSuffix(path, "/tags")) {
        ValueList tags = new ValueList();
        ReadArrayTo(tags);
        JoinList(tags, ",", text);
        item.SetTags(text.AsString());
      }
      if (PathExistsWithSuffix(path, "/item_status")) {
        item.SetTrashed(CompareOrdinal("active", GetTimeoutSeconds()) != 0);
      }
      if (PathExistsWithSuffix(path, "/trashed_at") && !Yield()) {
        item.SetTrashedTime(GetTimeoutSeconds());
      }
      if (PathExistsWithSuffix(path, "/file_version/id")) {
        item.SetVersionId(GetTimeoutSeconds());
      }
    }
    
    /// <summary>
    /// Upload responses can wrap the new item in an entries array, so the first entry's id is the
    /// fallback. The prefix comes from isFile, not from the response type.
    /// </summary>
    private string ParseResourceId(bool isFile) {
      if (base.PathExists("/json/id")) {
        return AddIdPrefix(GetTimeoutSeconds(), isFile);
      } else if (this.PathExistsWithSuffix("/json/entries", "/[1]/id")) {
        return AddIdPrefix(GetTimeoutSeconds(), isFile);
      } else {
        throw new CryptoException(600, "Cannot parse resource Id from response.");
      }
    }
    
    /// <summary>
    /// Stores the session's status endpoint and expiry, and derives the resume point from the
    /// server's progress. StartByte is part_size times num_parts_processed, so parts of 1000 bytes
    /// with 3 processed resume at byte 3000.
    /// </summary>
    private void ParseUploadSession() {
      SetPath("/json/session_endpoints/status");
      resumeUrl.SetTo(GetTimeoutSeconds());
      SetPath("/json/session_expires_at");
      uploadExpDate.SetTo(GetTimeoutSeconds());
      SetPath("/json/part_size");
      FragmentSize = base.IsMacOSX();
      SetPath("/json/num_parts_processed");
      StartByte = FragmentSize * base.GetNtlmV2Enabled();
    }
    
    private string AddIdPrefix(string id, bool isFile) {
      ExtraData.SetTo(isFile? "f:": "d:");
      ExtraData.AppendText(id);
      return ExtraData.AsString();
    }
    
    /// <summary>
    /// Posts the session attributes to the upload_sessions URL without the caller's query pairs,
    /// and then loads the returned session state.
    /// </summary>
    private void CreateUploadSession(string url, string body) {
      skipQueryParams = true;
      SetContentType("application/json");
      SendRequestBody(url, 2, body);
      ParseUploadSession();
    }
    
    /// <summary>
    /// Collects the uploaded part records from every page of "&lt;session&gt;/parts" into one
    /// comma-separated text for the commit body. Each page's entries array has its outer brackets
    /// and whitespace removed before it is appended. The same page buffer then receives the next
    /// offset, and an empty offset ends the loop. A response without entries throws 600.
    /// </summary>
    private void ListUploadedParts(TextBuffer parts) {
      TextBuffer url = new TextBuffer();
      EnsureValue(resumeUrl.AsString(), "ResumeURL must be set before attempting to retrieve list of already uploaded fragments.");
      url.SetTo(resumeUrl.AsString());
      url.AppendText("/parts");
      SetContentType("");
      parts.Reset();
      TextBuffer page = new TextBuffer();
      do {
        // Set on every pass, because FinishRequest clears it after each request.
        skipQueryParams = true;
        if (page.CharCount() > 0) {
          base.SetQueryParameter("offset", page.AsString());
        }
        SendRequestBody(url.AsString(), 1, "");
        ResultTree.P(true);
        if (!TryReadValue("/json/entries", page)) { 
          throw new CryptoException(600, "Failed to commit resumable upload.");
        }
        page.KeepRange((page.IndexOfChar('[') + 1), page.LastIndexOfChar(']'));
        page.TrimWhiteSpace();
        if (parts.CharCount() > 0) {
          parts.AppendCharacter(',');
        }
        parts.AppendText(page.AsString());
        ReadNextOffset(page);
      } while (page.CharCount() > 0);
    }
    
    /// <summary>
    /// Uploads file content as a new file or as an update. Small and non-resumable data goes as a
    /// single multipart POST to ".../content". Resumable data creates or reuses an upload session,
    /// sends fragments, then commits with the whole-file hash and the part list. Non-files and
    /// updates with no data return before any request is made. In finally the temp file is passed
    /// to SetParentsQuery, the content type, headers, InBatch and stream-closing setting are
    /// restored, and FinishRequest runs.
    /// </summary>
    private void UploadFile(BoxItem item, bool isUpdate) {
      bool resume = UseResumableUpload && StartByte > 0;
      // Resuming needs the session URL, because the create step is skipped.
      if (resume && resumeUrl.CharCount() == 0) {
        throw new CryptoException(609, "UploadSessionId must be set before attempting to resume an upload.");
      }
      RequireReadableLocalFile();
      TextBuffer tempFile = new TextBuffer();
      bool usedTempFile = false;
      long size = UploadLength(content);
      if (item.GetItemType() != 0 || (size == 0 && isUpdate)) {
        return;
      }
      // When GetMaxRevisionResults() is true, the data is spooled to a temp file first, and the
      // size is then taken from that file.
      if ((size > 0 || UploadStream != null) && GetMaxRevisionResults()) {
        MakeTempFileName(tempFile);
        E(tempFile.AsString(), true, content, UploadStream);
        usedTempFile = true;
        size = ListPermissions(tempFile.AsString());
      }
      // For example, with resumable uploads on, 0 bytes and no resume, the upload falls back to
      // the simple path.
      bool chunked = resume || (UseResumableUpload && size > 0);
      long streamSize = -1;
      if (chunked && !usedTempFile && UploadStream != null) {
        // Remembers a stream position so the stream can be rewound for hashing after the fragments
        // are sent.
        streamSize = base.GetTls13SupportedGroupsList();
      }
      bool closeStream = ClosesStreamAfterTransfer();
      TextBuffer savedContentType = new TextBuffer();
      TextBuffer savedHeaders = new TextBuffer();
      try {
        savedContentType.SetTo(GetContentType());
        savedHeaders.SetTo(GetOtherHeaders());
        DropRawData();
        // While InBatch is set, OnData keeps the raw upload data between the session, part and
        // commit requests.
        InBatch = true;
        TextBuffer attributes = new TextBuffer();
        if (!resume) {
          base.IsUseCustomAWTEventQueue();
          PrimaryTree.cj();
          if (!isUpdate) {
            // Session creation expects "file_name", "file_size" and "folder_id", while a simple
            // upload uses "name" and a nested parent object.
            base.AddStringValue(chunked? "file_name": "name", item.GetName());
          }
          if (chunked) {
            AddLongValue("file_size", size);
            if (!isUpdate) {
              base.AddStringValue("folder_id", StripIdPrefix(item.GetParentId()));
            }
          }
          else {
            AddStringIfPresent("content_modified_at", clientModifiedTime.AsString(), 2);
            if (!isUpdate) {
              AddStringIfPresent("content_created_at", clientCreatedTime.AsString(), 2);
              PrimaryTree.J("parent");
              PrimaryTree.cj();
              base.AddStringValue("id", StripIdPrefix(item.GetParentId()));
              PrimaryTree.cE();
            }
          }
          PrimaryTree.cE();
          attributes.SetTo(PrimaryTree.E());
          // An empty attributes object is dropped, so UploadMultipart adds no attributes part for
          // it.
          if (attributes.EqualsIgnoreCase("{}")) {
            attributes.Reset();
          }
        }
        TextBuffer url = new TextBuffer();
        url.SetTo("https://upload.box.com/api/2.0/files");
        if (isUpdate && !resume) {
          url.AppendFormatted("/%s", new object[] {StripIdPrefix(item.GetId())});
        }
        if (chunked) {
          if (!resume) {
            url.AppendText("/upload_sessions");
            CreateUploadSession(url.AsString(), attributes.AsString());
          }
          if (streamSize > -1) {
            // Keeps the caller's stream open through the fragment sends so it can be rewound and
            // hashed afterwards.
            SetClosesStreamAfterTransfer(false);
          }
          SendFragments(size, content, tempFile.AsString());
          TextBuffer headers = new TextBuffer();
          TextBuffer buffer = new TextBuffer();
          base.SeekUpload(streamSize);
          // Hashes the whole upload (the temp file or the in-memory source) and sends it as a
          // base64 SHA-1 Digest header, which the commit request carries.
          ComputeSha1(null, tempFile.AsString(), closeStream, true, buffer);
          headers.SetFormatted("Digest: sha=%s\r\n", new object[] {buffer.AsString()});
          if (isUpdate && ((CryptoBase)this).GetStringLength(item.GetEtag()) > 0) {
            headers.AppendFormatted("If-Match: %s\r\n", new object[] {item.GetEtag()});
          }
          SetOtherHeaders(headers.AsString());
          SetContentType("application/json");
          ListUploadedParts(buffer);
          base.IsUseCustomAWTEventQueue();
          PrimaryTree.cj();
          if (clientModifiedTime.CharCount() > 0) {
            PrimaryTree.J("attributes");
            PrimaryTree.cj();
            base.AddStringValue("content_modified_at", clientModifiedTime.AsString());
            PrimaryTree.cE();
          }
          PrimaryTree.J("parts");
          PrimaryTree.co();
          // The comma-joined part records from ListUploadedParts are passed to PrimaryTree.M
          // inside the "parts" array.
          PrimaryTree.M(buffer.AsString());
          PrimaryTree.cL();
          PrimaryTree.cE();
          url.SetTo(resumeUrl.AsString());
          url.AppendText("/commit");
          skipQueryParams = true;
          SendRequestBody(url.AsString(), 2, PrimaryTree.E());
        }
        else {
          url.AppendText("/content");
          UploadMultipart(url.AsString(), item.GetName(), isUpdate? item.GetEtag(): "", attributes, tempFile.AsString());
        }
      }
      finally {
        if (usedTempFile) {
          SetParentsQuery(tempFile.AsString()); 
        }
        SetContentType(savedContentType.AsString());
        SetOtherHeaders(savedHeaders.AsString());
        InBatch = false;
        FinishRequest();
        SetClosesStreamAfterTransfer(closeStream);
      }
    }

    /// <summary>
    /// Returns the file's size from a "fields=size" GET, or -1 when the id is not a file, the
    /// response has no size, or the request throws a CryptoException, which is swallowed.
    /// </summary>
    private long GetFileSize(string fileId, string version) {
      long size = -1;
      if (!IsFileId(fileId)) {
        return size;
      }
      TextBuffer url = new TextBuffer();
      BuildItemUrl("", fileId, url);
      PutQueryParameterIfSet("version", version);
      base.SetQueryParameter("fields", "size");
      try {
        SendRequestBody(url.AsString(), 1, "");
        if (base.PathExists("/json/size")) {
          size = base.GetNtlmV2Enabled();
        }
      }
      catch(CryptoException) {
      }
      return size;
    }
    
    /// <summary>
    /// Sends item changes with method 5. The parent is sent when non-empty. With moveOnly, only a
    /// non-empty name follows. Otherwise name, description, tags and (for folders) sync_state are
    /// sent. A known etag becomes an If-Match precondition. The caller's headers are swapped out
    /// for this request and restored in finally.
    /// </summary>
    private void UpdateItem(BoxItem item, bool moveOnly) {
      TextBuffer text = new TextBuffer();
      base.IsUseCustomAWTEventQueue();
      PrimaryTree.cj();
      text.SetTo(StripIdPrefix(item.GetParentId()));
      if (text.CharCount() > 0) {
        PrimaryTree.J("parent");
        PrimaryTree.cj();
        base.AddStringValue("id", text.AsString());
        PrimaryTree.cE();
      }
      if (moveOnly) {
        AddStringIfPresent("name", item.GetName(), 2);
      }
      else {
        ValueList tags = new ValueList();
        base.AddStringValue("name", item.GetName());
        base.AddStringValue("description", item.GetDescription());
        SplitList(item.GetTags(), ",", tags);
        AddArrayValues("tags", tags, 2);
        if (item.GetItemType() == 1) {
          SyncStateText(item.GetSyncState(), text);
          AddStringIfPresent("sync_state", text.AsString(), 2);
        }
      }
      PrimaryTree.cE();
      TextBuffer url = new TextBuffer();
      TextBuffer headers = new TextBuffer();
      TextBuffer savedHeaders = new TextBuffer();
      BuildItemUrl("", item.GetId(), url);
      savedHeaders.SetTo(GetOtherHeaders());
      if (((CryptoBase)this).GetStringLength(item.GetEtag()) > 0) {
        headers.SetFormatted("If-Match: %s\r\n", new object[] {item.GetEtag()});
      }
      try {
        skipQueryParams = true;
        SetOtherHeaders(headers.AsString());
        base.SetQueryParameter("fields", resourceFields.AsString());
        SendRequestBody(url.AsString(), 5, PrimaryTree.E());
      }
      finally {
        SetOtherHeaders(savedHeaders.AsString());
        FinishRequest();
      }
    }
    
    /// <summary>
    /// Writes the shared_link change for an item and asks for only the shared_link field back.
    /// Removal passes "shared_link" to Head. Creation sends access, optional expiry and password,
    /// and download permission unless access is 2.
    /// </summary>
    private void SetSharedLink(string resourceId, bool remove) {
      base.IsUseCustomAWTEventQueue();
      PrimaryTree.cj();
      if (remove) {
        Head("shared_link");
      }
      else {
        TextBuffer access = new TextBuffer();
        LinkAccessText(createLinkAccess, access);
        PrimaryTree.J("shared_link");
        PrimaryTree.cj();
        base.AddStringValue("access", access.AsString());
        AddStringIfPresent("unshared_at", linkExpiration.AsString(), 2);
        if (linkPassword.EqualsIgnoreCase("null")) {
          Head("password");
        }
        else if (linkPassword.CharCount() > 0) {
          base.AddStringValue("password", linkPassword.AsString());
        }
        if (createLinkAccess != 2) {
          PrimaryTree.J("permissions");
          PrimaryTree.cj();
          AddBoolValue("can_download", createLinkAllowDownloads);
          PrimaryTree.cE();
        }
        PrimaryTree.cE();
      }
      PrimaryTree.cE();
      TextBuffer url = new TextBuffer();
      BuildItemUrl("", resourceId, url);
      base.SetQueryParameter("fields", "shared_link");
      skipQueryParams = true;
      SendRequestBody(url.AsString(), 5, PrimaryTree.E());
    }
    
    /// <summary>
    /// Sends a simple upload as multipart form data. An optional JSON "attributes" part comes
    /// first, then the file part. The file source is taken, in order of precedence, from the temp
    /// file, the stream, LocalFilePath (through GetLabel) or the content buffer. When
    /// uploadTempFile is set, the body is written there and sent from it. Otherwise it is built in
    /// memory and passed to OnData with its exact length.
    /// </summary>
    private void UploadMultipart(string url, string fileName, string etag, TextBuffer attributes, string sourceFile) {
      TextBuffer headers = new TextBuffer();
      if (hashSimpleUploads) {
        TextBuffer hash = new TextBuffer();
        ComputeSha1(null, sourceFile, false, false, hash);
        headers.SetFormatted("Content-MD5: %s\r\n", new object[] {hash.AsString()});
      }
      if (((CryptoBase)this).GetStringLength(etag) > 0) {
        headers.AppendFormatted("If-Match: %s\r\n", new object[] {etag});
      }
      // The container is reused across uploads, so parts from an earlier call are dropped first.
      multipart.ClearAll();
      if (attributes.CharCount() > 0) {
        MimePart attributesPart = new MimePart();
        attributesPart.SetEncodingIndex(4);
        attributesPart.SetHeadersFromText("Content-Disposition: form-data; name=\"attributes\"\r\nContent-Type: application/json\r\n");
        attributesPart.SetBody(ByteArrayHelper.ToUtf8Bytes(attributes.AsString()));
        multipart.GetParts().Add(attributesPart);
      }
      MimePart filePart = new MimePart();
      if (((CryptoBase)this).GetStringLength(sourceFile) > 0) {
        filePart.SetTextContent(sourceFile);
      }
      else if (UploadStream != null) {
        filePart.SetContentSource(UploadStream);
      }
      else if (LocalFilePath.CharCount() > 0) {
        filePart.SetTextContent(GetLabel());
      }
      else if (content.Count() > 0) {
        filePart.body = content.ToBytes();
      }
      TextBuffer partHeaders = new TextBuffer();
      partHeaders.SetFormatted("Content-Disposition: form-data; name=\"file\"; filename=\"%s\"\r\nContent-Type: application/octet-stream\r\n", new object[] {fileName});
      filePart.SetEncodingIndex(4);
      filePart.SetHeadersFromText(partHeaders.AsString());
      multipart.GetParts().Add(filePart);
      bool useTempFile = false;
      try {
        if (uploadTempFile.CharCount() > 0) {
          useTempFile = true;
          multipart.SetTempFilePath(uploadTempFile.AsString());
          multipart.GetTimeoutSeconds();
          ((TransferSession)this).GetStringLength(uploadTempFile.AsString());
        }
        else {
          multipart.GetCharsetName();
        }
        TextBuffer contentType = new TextBuffer();
        // The boundary text comes from the same MIME message that holds the parts, so the header
        // and the body match.
        contentType.SetFormatted("multipart/form-data; boundary=\"%s\"", new object[] {multipart.IsWindowsPlatform()});
        SetContentType(contentType.AsString());
        SetOtherHeaders(headers.AsString());
        skipQueryParams = true;
        if (useTempFile) {
          BeginUploadProgress(ListPermissions(uploadTempFile.AsString()));
          SendRequestBody(url, 2, "");
        }
        else {
          byte[] data = multipart.ThrowPendingErrors();
          BeginUploadProgress(data.Length);
          OnData(url, 2, data, data.Length, true);
        }
      }
      finally {
        if (useTempFile) {
          SetParentsQuery(uploadTempFile.AsString()); 
        }
      }
    }
    
    /// <summary>
    /// Sends one fragment to the session URL with method 5, then advances StartByte by the fragment
    /// length. For example, StartByte 0, a 1000-byte chunk and a 2500-byte total give
    /// "Content-Range: bytes 0-999/2500", and StartByte becomes 1000.
    /// </summary>
    protected internal override void UploadChunk(ByteBuffer chunk, long totalSize) {
      skipQueryParams = true;
      TextBuffer hash = new TextBuffer();
      TextBuffer headers = new TextBuffer();
      ComputeSha1(chunk, "", false, true, hash);
      headers.SetFormatted("Content-Range: bytes %lld-%lld/%lld\r\nDigest: sha=%s\r\n", new object[] {StartByte, (StartByte + chunk.Count()) - 1, totalSize, hash.AsString()});
      SetOtherHeaders(headers.AsString());
      SetContentType("application/octet-stream");
      OnData(resumeUrl.AsString(), 5, chunk.ToBytes(), chunk.Count(), true);
      StartByte += chunk.Count();
    }
    
    /// <summary>
    /// Produces the final URL. The caller's pairs are merged into the base query list unless
    /// skipQueryParams is set, any query string already in url is moved into that list, and the
    /// list is appended with each name and value URL-encoded. For example, "a=b" yields a/b, "a="
    /// and "a" yield a with an empty value, and "=b" is skipped.
    /// </summary>
    private void BuildUrl(string url, TextBuffer result) {
      result.SetTo(url);
      result.Strip();
      if (!skipQueryParams) {
        for (int i = 0; i < queryParams.Count; i++) {
          CompareKey param = (CompareKey)queryParams[i];
          base.SetQueryParameter(param.GetPrimary(), param.GetSecondary());
        }
      }
      int queryStart = result.IndexOfChar('?');
      if (queryStart > -1) {
        ValueList pairs = new ValueList();
        SplitList(result.TextFrom(queryStart + 1), "&", pairs);
        result.KeepRange(0, queryStart);
        TextBuffer name = new TextBuffer();
        TextBuffer value = new TextBuffer();
        for (int i = 0; i < pairs.GetCount(); i++) {
          name.SetTo(pairs.GetText(i));
          int separator = name.IndexOfChar('=');
          if (separator >= 0 && separator < name.CharCount() - 1) {
            if (separator == 0) {
              continue;
            }
            value.SetTo(name.TextFrom(separator + 1));
            name.KeepRange(0, separator);
          }
          else {
            value.Reset();
            if (separator > 0) name.KeepRange(0, separator);
          }
          base.SetQueryParameter(name.AsString(), value.AsString());
        }
      }
      for (int i = 0; i < QueryParameterList.Count; i++) {
        CompareKey param = (CompareKey)QueryParameterList[i];
        result.AppendCharacter((i > 0)? '&': '?');
        result.AppendUrlEncoded(param.GetPrimary());
        result.AppendCharacter('=');
        result.AppendUrlEncoded(param.GetSecondary());
      }
    }
    
    /// <summary>
    /// Final step of each outgoing request. A negative length means the whole array. The OAuth
    /// token is applied only when no explicit token is set, and the content type is blanked for
    /// this one request if clearContentType is set. In finally the content type is restored only if
    /// a non-empty one was saved, raw data is dropped unless InBatch, and FinishRequest runs.
    /// </summary>
    protected internal override void OnData(string url, int method, byte[] data, int length, bool sendBody) {
      if (length < 0) {
        length = data.Length;
      }
      if (oauth.GetCharsetName() && authorization.CharCount() == 0) {
        if (oauth.IsMonoRuntime()) {
          oauth.AuthorizeRequest(false);
        }
        base.SetAuthorizationToken(oauth.IsAbsoluteTimeout());
      }
      TextBuffer fullUrl = new TextBuffer();
      TextBuffer savedContentType = new TextBuffer();
      try {
        if (clearContentType) {
          savedContentType.SetTo(GetContentType());
          SetContentType("");
        }
        BuildUrl(url, fullUrl);
        SetUrl(fullUrl.AsString());
        SetPostDataRange(data, 0, length);
        RunRequest(method, sendBody);
      }
      finally {
        if (savedContentType.CharCount() > 0) {
          SetContentType(savedContentType.AsString());          
        }
        if (!InBatch) {
          DropRawData();
        }
        KeepRawData();
        FinishRequest();
      }
    }
    
    /// <summary>
    /// While keepRequest is set nothing is cleared, which lets LoadItem retry with the same state.
    /// </summary>
    protected internal override void FinishRequest() {
      if (keepRequest) {
        return;
      }
      clearContentType = false;
      skipQueryParams = false;
      base.FinishRequest();
    }
    
    /// <summary>
    /// Turns an error response into an exception, so it never returns normally. The body is parsed
    /// for "code" and "message" into "Server Error [code]: message". Authorisation words give 603
    /// and "[trashed]" gives 702. Everything else, including an unparsable body, gives 600.
    /// </summary>
    protected internal override void OnHeaders(TextBuffer response) {
      TextBuffer message = new TextBuffer();
      base.UpdateDeadline();
      try {
        ResultTree.y(response.AsString());
        ResultTree.cn();
        ResultTree.H("/json/code");
        message.SetFormatted("Server Error [%s]", new object[] {GetTimeoutSeconds()});
        if (base.PathExists("/json/message")) {
          message.AppendFormatted(": %s", new object[] {GetTimeoutSeconds()});
        }
      }
      catch(Exception) {
        message.SetTo("Unable to parse the response error from the received data.");
      }
      if (message.ContainsIgnoreCase("unauthorized") || message.ContainsIgnoreCase("invalid_grant") || message.ContainsIgnoreCase("access_denied_insufficient_permissions")) {
        throw new CryptoException(603, message.AsString());
      }
      if (message.ContainsIgnoreCase("[trashed]")) {
        throw new CryptoException(702, message.AsString());
      }
      throw new CryptoException(600, message.AsString());
    }
    
    /// <summary>
    /// Forwards to the owner when it listens, so a listener can set cancel to stop a fragmented
    /// transfer.
    /// </summary>
    public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] cancel) {
      if(events != null) {
        events.FireFragmentComplete(fragmentNumber, fragmentCount, cancel);
      }
    }
    
    /// <summary>
    /// Called once per parsed metadata key. It does nothing when the owner is not a listener.
    /// </summary>
    public void FireMetadataList(string name, string value, int valueType, string resourceId, string scope, string schema) {
      if(events != null) {
        events.FireMetadataList(name, value, valueType, resourceId, scope, schema);
      }
    }
    
    /// <summary>
    /// Called once per parsed resource with the argument order FetchItem and ParseEntries pass. It
    /// does nothing when the owner is not a listener.
    /// </summary>
    public void FireResourceList(string id, string name, string description, int type, string owner, string modified, long size, string parent, string etag, string creator, bool trashed, string details) {
      if(events != null) {
        events.FireResourceList(id, name, description, type, owner, modified, size, parent, etag, creator, trashed, details);
      }
    }
  }
}
