/*
 * Wraps a drive REST service (default host graph.microsoft.com) for listing drives and items,
 * searching, reading delta changes, copying, moving, deleting, sharing, downloading and uploading
 * files. Public operations build a relative path with BuildDriveUrl and BuildItemUrl, fill a JSON
 * body, and send it through SendRequestBody; OnData then adds OAuth or explicit authorization, and
 * BuildRequestUrl turns the path into the final URL. Four one-shot flags (decodeQuery,
 * absoluteUrl, omitAuthorization, skipQueryOptions) steer that one request and are cleared by
 * FinishRequest. Parsed results go into the drives and resources lists, each entry also raised as
 * an event. Paging links are kept in fields so that a repeated call continues where the last one
 * stopped.
 */
namespace CloudStorage2 {
    using System;
    using System.Windows.Forms;

    using CloudStorage2;

    /// <summary>
    /// Holds all request settings and results as mutable fields, so one instance serves one
    /// sequence of calls at a time. Many public accessors have names unrelated to the field they
    /// touch; the field each one reads or writes is the reliable guide.
    /// </summary>
    internal class OneDriveClient : XmlNodeProvider, IDriveListEvents, ITransferEvents, ISslEventSink
    {
    
      // ************************************************************************
      // * OneDriveClient Fields.
      // ************************************************************************
      
      private int listDrivesScope;
      /// <summary>
      /// Drive records from GetDrive and ListDrives, filled through AddChildItem and emptied
      /// through ClearChildItems.
      /// </summary>
      private ObjectList drives = new ObjectList();
      
      /// <summary>
      /// Extra query name/value pairs from AddQueryOption, merged into every request whose
      /// skipQueryOptions flag is not set.
      /// </summary>
      private ObjectList queryOptions = new ObjectList();
      private bool listShared;
      /// <summary>
      /// -1 means no $top parameter; otherwise 1 to 1000, enforced by SetConnectTimeout.
      /// </summary>
      private int maxResults;
      /// <summary>
      /// Item records from the listing, fetch and search calls; FindResource and the indexed
      /// ResourceClient* config queries read from here.
      /// </summary>
      private ObjectList resources = new ObjectList();
      
      /// <summary>
      /// Token set through SetAuthorizationToken; while it is non-empty, OnData skips the OAuth
      /// step.
      /// </summary>
      private TextBuffer authorization = new TextBuffer();
      /// <summary>
      /// Next-page link of a delta listing, or the marker "latest" placed by StartLatestDelta; kept
      /// exclusive with deltaLink by the two setters that write them.
      /// </summary>
      private TextBuffer changesPageUrl = new TextBuffer();
      private TextBuffer copiedResourceId = new TextBuffer();
      private TextBuffer copyPercent = new TextBuffer();
      private TextBuffer copyStatus = new TextBuffer();
      /// <summary>
      /// Monitor URL taken from the Location response header of a copy; PollCopyStatus reads it.
      /// </summary>
      private TextBuffer copyStatusUrl = new TextBuffer();
      /// <summary>
      /// Destination drive id for a copy; while the parent id is resolved, it temporarily stands in
      /// for driveId.
      /// </summary>
      private TextBuffer copyToDrive = new TextBuffer();
      private TextBuffer linkScope = new TextBuffer();
      
      /// <summary>
      /// When set, it takes precedence over groupId, siteId and userId in BuildDriveUrl.
      /// </summary>
      private TextBuffer driveId = new TextBuffer();
      private bool renameIfExists = false;
      
      private TextBuffer drivesPageUrl = new TextBuffer();
      private TextBuffer endpoint = new TextBuffer();
      private TextBuffer groupId = new TextBuffer();
      /// <summary>
      /// Delta link from the last page of a delta listing; a later delta call starts from it.
      /// </summary>
      private TextBuffer deltaLink = new TextBuffer();
      private TextBuffer relativePath = new TextBuffer();
      
      private TextBuffer remoteId = new TextBuffer();
      private TextBuffer remotePath = new TextBuffer();
      
      /// <summary>
      /// Holds downloaded bytes and the in-memory upload payload.
      /// </summary>
      private ByteBuffer content = new ByteBuffer();
      
      private TextBuffer nextPageUrl = new TextBuffer();
      private TextBuffer uploadUrl = new TextBuffer();
      private TextBuffer searchPageUrl = new TextBuffer();
      private TextBuffer siteId = new TextBuffer();
      private TextBuffer clientCreatedTime = new TextBuffer();
      private TextBuffer clientModifiedTime = new TextBuffer();
      private TextBuffer uploadExpiration = new TextBuffer();
      private TextBuffer userId = new TextBuffer();
      private TextBuffer specialFolder = new TextBuffer();
      
      /// <summary>
      /// Created in the constructor and never replaced, so the members that dereference it assume
      /// it is present.
      /// </summary>
      private OAuthAuthenticator oauth = null;
      
      private TextBuffer conflictBehavior = new TextBuffer();

      /// <summary>
      /// One-shot flags for the next request only; FinishRequest clears all four.
      /// </summary>
      private bool decodeQuery;
      private bool omitAuthorization;
      private bool absoluteUrl;
      private bool skipQueryOptions;
      /// <summary>
      /// Mode of the previous ListItems call; -1 until the first call, so the first listing always
      /// clears resources.
      /// </summary>
      private int lastListMode;

      /// <summary>
      /// Events are forwarded to the owner only when it implements IDriveListEvents; otherwise the
      /// Fire methods do nothing.
      /// </summary>
      public OneDriveClient(object owner, object context) : base(owner, context) {
        if (owner is IDriveListEvents) {
          events = (IDriveListEvents) owner;
        }
        oauth = new OAuthAuthenticator(null, context, this);
        // Points OAuth at the Microsoft identity platform authorize and token endpoints of the
        // common tenant, with an empty third setting.
        oauth.ConfigureSettings("https://login.microsoftonline.com/common/oauth2/v2.0/authorize", "https://login.microsoftonline.com/common/oauth2/v2.0/token", "");
        this.ResetState();
      }
      
      /// <summary>
      /// Restores every setting to its default. OAuth endpoints are reconfigured only when the base
      /// flag OAuthResetData is set.
      /// </summary>
      private void ResetState() {
        decodeQuery = false;
        omitAuthorization = false;
        absoluteUrl = false;
        skipQueryOptions = false;
        // Resetting to -1 makes the next ListItems call clear resources even when AccumulatePages
        // is on.
        lastListMode = -1;
        listDrivesScope = 0;
        listShared = false;
        maxResults = -1;
        renameIfExists = false;
        SetContentType("application/json");
        SetFollowRedirects(1);
        changesPageUrl.Reset();
        conflictBehavior.Reset();
        copiedResourceId.Reset();
        // Copy progress is text; "0.0" is also the value PollCopyStatus falls back to when the
        // response has no percentage.
        copyPercent.SetTo("0.0");
        copyStatus.Reset();
        this.copyStatusUrl.Reset();
        copyToDrive.Reset();
        // "anonymous" is one of the only two values the CreateLinkScope setter accepts.
        linkScope.SetTo("anonymous");
        driveId.Reset();
        drives.Clear();
        drivesPageUrl.Reset();
        // Same default that SetTls13SignatureAlgorithms restores when given blank text.
        endpoint.SetTo("https://graph.microsoft.com");
        groupId.Reset();
        // Drops query parameters that are pending, so none carry over into the first request after
        // a reset.
        QueryParameterList.Clear();
        deltaLink.Reset();
        this.relativePath.Reset();
        remoteId.Reset();
        remotePath.Reset();
        resources.Clear();
        content.Empty();
        nextPageUrl.Reset();
        uploadUrl.Reset();
        searchPageUrl.Reset();
        siteId.Reset();
        clientCreatedTime.Reset();
        clientModifiedTime.Reset();
        uploadExpiration.Reset();
        authorization.Reset();
        if (base.OAuthResetData) {
          oauth.ConfigureSettings("https://login.microsoftonline.com/common/oauth2/v2.0/authorize", "https://login.microsoftonline.com/common/oauth2/v2.0/token", "");
        }
      }
      // ************************************************************************
      // * OneDriveClient Properties.
      // ************************************************************************
      
      public override void SetAuthorizationToken(string value) {
        // Keeping the token locally lets OnData see that an explicit token exists and leave OAuth
        // alone.
        authorization.SetTo(value);
        base.SetAuthorizationToken(value);
      }
      public override string GetAuthorizationValue() {
        return authorization.AsString();
      }
      
      public string IsAbsoluteTimeout() {
        return changesPageUrl.AsString();
      }
      /// <summary>
      /// Writes changesPageUrl. A non-empty value clears a non-empty deltaLink through SetPath("");
      /// SetPath does the reverse, so when set here at most one of the two links stays non-empty.
      /// SetPath("") does not call back, because its guard needs a non-empty value.
      /// </summary>
      public void GetStringLength(string value) {
        if(((CryptoBase)this).GetStringLength(value) > 0 && ((CryptoBase)this).GetStringLength(HasStatus()) > 0) {
          SetPath("");
        }
        changesPageUrl.SetTo(value);
      }
      
      public string GetCodePageMode() {
        return copiedResourceId.AsString();
      }
      
      public string GetTls13KeyShareGroups() {
        return copyPercent.AsString();
      }
      
      public string GetError() {
        return copyStatus.AsString();
      }
      
      public string IsMacOSX() {
        return linkScope.AsString();
      }
      /// <summary>
      /// Validates the sharing-link scope case-insensitively after trimming, but stores the trimmed
      /// text in its given case; for example " Organization " is stored as "Organization".
      /// </summary>
      public void PathExists(string value) {
        TextBuffer scope = new TextBuffer();
        scope.SetTo(value);
        scope.TrimSpaces();
        if(!scope.EqualsIgnoreCase("anonymous") && !scope.EqualsIgnoreCase("organization")) {
          throw new CryptoException(202, "CreateLinkScope must be set to \"anonymous\" or \"organization\".");
        }
        linkScope.SetTo(scope.AsString());
      }
      
      public string ChildNodes() {
        return driveId.AsString();
      }
      public void SetSslServerCaCerts(string value) {
        driveId.SetTo(value);
      }
      public virtual ObjectList GetChildItems() {
        return drives;
      }
      
      public string UpdateIdleMark() {
        return drivesPageUrl.AsString();
      }
      public void SetPartMarker(string value) {
        drivesPageUrl.SetTo(value);
      }
      
      public string ThrowPendingErrors() {
        return endpoint.AsString();
      }
      public void SetTls13SignatureAlgorithms(string value) {
        endpoint.SetTo(value);
        endpoint.TrimWhiteSpace();
        if(endpoint.CharCount() == 0) {
          endpoint.SetTo("https://graph.microsoft.com");
        } else if(endpoint.HasSuffix("/")) {
          endpoint.KeepRange(0, endpoint.CharCount() - 1);
        }
      }
      
      public int GetLabel() {
        return listDrivesScope;
      }
      /// <summary>
      /// Accepts 0, 1 or 2, the scopes ListDrives switches on: 1 selects group or all drives, 2
      /// selects site drives, and 0 selects drives of the user.
      /// </summary>
      public void SetOffset(int value) {
        if(value < 0 || value > 2) {
          throw new CryptoException(202, "ListDrivesScope must be set to 0, 1, or 2.");
        }
        listDrivesScope = value;
      }
      
      public int IsMonoRuntime() {
        return maxResults;
      }
      /// <summary>
      /// Rejects 0, values below -1 and values above 1000; for example 0 fails the first test and
      /// 1001 fails the second.
      /// </summary>
      public void SetConnectTimeout(int value) {
        if(!(value == -1 || value >= 1) || value > 1000) {
          throw new CryptoException(202, "Valid values for MaxResults are -1 or 1-1000 (inclusive).");
        }
        maxResults = value;
      }
      
      public string HasStatus() {
        return deltaLink.AsString();
      }
      /// <summary>
      /// Writes deltaLink. A non-empty value clears a non-empty changesPageUrl, the mirror of the
      /// setter at GetStringLength(string).
      /// </summary>
      public void SetPath(string value) {
        if(((CryptoBase)this).GetStringLength(value) > 0 && ((CryptoBase)this).GetStringLength(IsAbsoluteTimeout()) > 0) {
          GetStringLength("");
        }
        deltaLink.SetTo(value);
      }
      
      public ObjectList UpdateDeadline() {
        return queryOptions;
      }
      
      public string GetSyncRoot() {
        return Range.AsString();
      }
      public void SetLocalCertName(string value) {
        Range.SetTo(value);
      }
      
      public string GetNtlmV2Enabled() {
        return remoteId.AsString();
      }
      public void Head(string value) {
        remoteId.SetTo(value);
      }
      
      public string GetRemotePath() {
        return remotePath.AsString();
      }
      public void SetRemotePath(string value) {
        remotePath.SetTo(value);
      }
      
      public bool GetRenameIfExists() {
        return renameIfExists;
      }
      public void SetStatusFlag(bool value) {
        renameIfExists = value;
      }
      
      public virtual ObjectList GetResourceItems() {
        return resources;
      }
      
      public byte[] GetContentBytes() {
        return content.ToBytes();
      }
      public void SetContentBytes(byte[] value) {
        content.SetContent(value);
      }
      
      public string GetNextPageUrl() {
        return nextPageUrl.AsString();
      }
      public void SetNextPageUrl(string value) {
        nextPageUrl.SetTo(value);
      }
      
      public string GetUploadUrl() {
        return uploadUrl.AsString();
      }
      public void SetUploadUrl(string value) {
        uploadUrl.SetTo(value);
      }
      
      public string GetSearchQuery() {
        return searchPageUrl.AsString();
      }
      public void SetSearchQuery(string value) {
        searchPageUrl.SetTo(value);
      }
      
      public string GetSiteId() {
        return siteId.AsString();
      }
      public void SetSiteId(string value) {
        siteId.SetTo(value);
      }
      
      public AuthorizationRequest GetAuthState() {
        return oauth.IsMacOSX();
      }

      // ************************************************************************
      // * OneDriveClient Methods.
      // ************************************************************************

      public override void ResetConnectionState() {
        base.ResetConnectionState();
        this.ResetState();
      }
      
      /// <summary>
      /// Handles the named settings of this client. A query returns the current value; an
      /// assignment stores it and returns "". Names not matched here go to the OAuth object and
      /// then to the base class.
      /// </summary>
      protected internal override string ApplyConfigProperty(ConfigEntry entry) {
        if (entry.HasName("ClientCreatedTime")) {
          if (entry.IsQuery()) return clientCreatedTime.AsString();
          clientCreatedTime.SetTo(entry.Value());
          return "";
        }
        if (entry.HasName("ClientModifiedTime")) {
          if (entry.IsQuery()) return clientModifiedTime.AsString();
          clientModifiedTime.SetTo(entry.Value());
          return "";
        }
        if (entry.HasName("CopyStatusUrl")) {
          if (entry.IsQuery()) return this.copyStatusUrl.AsString();
          this.copyStatusUrl.SetTo(entry.Value());
          return "";
        }
        // Two names alias the same destination-drive setting.
        if (entry.HasName("CopyToDrive") || entry.HasName("CopyToDocumentLibrary")) {
          if (entry.IsQuery()) return copyToDrive.AsString();
          copyToDrive.SetTo(entry.Value());
          return "";
        }
        if (entry.HasName("CreateLinkScope")) {
          // Goes through the validating setter, so an invalid scope throws here as well.
          if (entry.IsQuery()) return this.IsMacOSX();
          PathExists(entry.Value());
          return "";
        }
        if (entry.HasName("Endpoint") || entry.HasName("URL")) {
          if (entry.IsQuery()) return ThrowPendingErrors();
          SetTls13SignatureAlgorithms(entry.Value());
          return "";
        }
        if (entry.HasName("GroupId")) {
          if (entry.IsQuery()) return groupId.AsString();
          groupId.SetTo(entry.Value());
          return "";
        }
        if (entry.HasName("ListDrivesScope")) {
          if (entry.IsQuery()) return GetLabel().ToString();
          this.SetOffset(entry.AsInt());
          return "";
        }
        if (entry.HasName("ListSharedResources")) {
          if (entry.IsQuery()) return listShared ? "True" : "False";
          listShared = entry.AsBool();
          return "";
        }
        if (entry.HasName("MaxResults")) {
          if (entry.IsQuery()) return IsMonoRuntime().ToString();
          SetConnectTimeout(entry.AsInt());
          return "";
        }
        if (entry.HasName("RelativePath")) {
          if (entry.IsQuery()) return this.relativePath.AsString();
          this.relativePath.SetTo(entry.Value());
          return "";
        }
        if (entry.HasName("RenameIfExists")) {
          if (entry.IsQuery()) return GetRenameIfExists() ? "True" : "False";
          SetStatusFlag(entry.AsBool());
          return "";
        }
        // Read-only and indexed: the index must lie within the current resources list, otherwise
        // it throws 605. Assignments to this name fall through to the later handlers.
        if (entry.HasName("ResourceClientCreatedTime") && entry.IsQuery()) {
          int createdIndex = entry.Index();
          if (createdIndex < 0 || createdIndex >= GetResourceItemCount()) {
            throw new CryptoException(605, "Invalid index.");
          }
          return GetResourceItem(createdIndex).GetPrimaryValue();
        }
        if (entry.HasName("ResourceClientModifiedTime") && entry.IsQuery()) {
          int modifiedIndex = entry.Index();
          if (modifiedIndex < 0 || modifiedIndex >= GetResourceItemCount()) {
            throw new CryptoException(605, "Invalid index.");
          }
          return GetResourceItem(modifiedIndex).GetSecondaryValue();
        }
        if (entry.HasName("SiteId")) {
          if (entry.IsQuery()) return siteId.AsString();
          siteId.SetTo(entry.Value());
          return "";
        }
        // Query only; each query sends one or more requests and returns the site ids joined by
        // ';'.
        if (entry.HasName("SubSites") && entry.IsQuery()) {
          TextBuffer subSites = new TextBuffer();
          ListSubSites(subSites);
          return subSites.AsString();
        }
        if (entry.HasName("UploadExpDate")) {
          if (entry.IsQuery()) return uploadExpiration.AsString();
          uploadExpiration.SetTo(entry.Value());
          return "";
        }
        if (entry.HasName("UsersGroups") && entry.IsQuery()) {
          TextBuffer groups = new TextBuffer();
          ListUserGroups(groups);
          return groups.AsString();
        }
        if (entry.HasName("Range")) {
          if (entry.IsQuery()) return Range.AsString();
          Range.SetTo(entry.Text());
          return "";
        }
        if (entry.HasName("UserId")) {
          if (entry.IsQuery()) return userId.AsString();
          userId.SetTo(entry.Text());
          return "";
        }
        if (entry.HasName("SpecialFolders")) {
          if (entry.IsQuery()) return specialFolder.AsString();
          specialFolder.SetTo(entry.Text());
          return "";
        }

        // OAuth settings are recognized before LogLevel so that the authenticator answers for its
        // own names.
        if (oauth != null && oauth.IsOAuthPropertyName(entry)) {
          return oauth.GetOAuthProperty(entry);
        }

        // LogLevel is passed to the OAuth object as well as to the base class, so both use the
        // same level; a query is answered by the base only.
        if (entry.HasName("LogLevel")) {
          if(entry.IsQuery()) {
            return base.ApplyConfigProperty(entry);
          }
          oauth.GetOAuthProperty(entry);
          return base.ApplyConfigProperty(entry);
        }
        
        return base.ApplyConfigProperty(entry);
      }

      /// <summary>
      /// Sends a bodyless request of method 6 to the upload URL without the Authorization value,
      /// then clears the stored session and sets StartByte to 0. A later UploadFile then creates a
      /// new session rather than resuming.
      /// </summary>
      public void ResumeUpload() {
        EnsureValue(uploadUrl.AsString(), "ResumeURL must be set before calling this method.");
        // The upload URL is absolute, and its query is decoded before the URL is rebuilt.
        decodeQuery = absoluteUrl = omitAuthorization = true;
        SendRequestBody(uploadUrl.AsString(), 6, "", false);
        uploadUrl.Reset();
        uploadExpiration.Reset();
        StartByte = 0L;
      }
      
      public void AddQueryOption(string name, string value) {
        PutEntry(queryOptions, name, value, false);
      }

      public void SignIn() {
        // Runs the interactive authorization, then copies the resulting token to the base class
        // only; the local authorization field stays empty, so OnData keeps consulting OAuth.
        oauth.AuthorizeRequest(true);
        base.SetAuthorizationToken(oauth.IsAbsoluteTimeout());
      }
      
      /// <summary>
      /// Needs a selected resource, plus at least one of newName and parentId. A copy is
      /// asynchronous: the monitor URL ends up in copyStatusUrl for PollCopyStatus.
      /// </summary>
      public void CopyItem(string parentId, string newName) {
        CheckResourceSelected();
        if (((newName == null || ((CryptoBase)this).GetStringLength(newName) == 0) && (parentId == null || ((CryptoBase)this).GetStringLength(parentId) == 0))) {
          throw new CryptoException(604, "At least one of NewName or ParentId must be specified when calling this method.");
        }
        CopyOrMoveItem(parentId, newName, true);
      }
      
      /// <summary>
      /// Creates a folder under the selected item, or under the drive root when none is selected,
      /// and returns the new id read from /json/id. The request goes to ".../children", for example
      /// "/me/drive/root/children".
      /// </summary>
      public string CreateFolder(string folderName) {
        EnsureValue(folderName, "FolderName must be specified when calling this method.");
        TextBuffer url = new TextBuffer();
        this.BuildSelectedItemUrl("children", "", url);
        this.UpdateConflictBehavior();
        IsUseCustomAWTEventQueue();
        base.PrimaryTree.cj();
        // The conflict value here is "rename" when RenameIfExists is set, otherwise "fail".
        base.PrimaryTree.S("@microsoft.graph.conflictBehavior", renameIfExists ? "rename" : "fail", 2);
        base.PrimaryTree.S("name", folderName, 2);
        // fileSystemInfo is written only when a client time is set, and each time only when
        // present.
        if(clientCreatedTime.CharCount() > 0 || clientModifiedTime.CharCount() > 0) {
          base.PrimaryTree.J("fileSystemInfo");
          base.PrimaryTree.cj();
          AddStringIfPresent("createdDateTime", clientCreatedTime.AsString(), 2);
          AddStringIfPresent("lastModifiedDateTime", clientModifiedTime.AsString(), 2);
          base.PrimaryTree.cE();
        }
        base.PrimaryTree.S("folder", "{}", 0);
        base.PrimaryTree.cE();
        SendRequestBody(url.AsString(), 2, base.PrimaryTree.E());
        base.SetPath("/json/id");
        return this.GetTimeoutSeconds();
      }
      
      /// <summary>
      /// Creates a sharing link for the selected item and returns its webUrl. readOnly picks type
      /// "view" over "edit", and the scope comes from CreateLinkScope.
      /// </summary>
      public string CreateSharingLink(bool readOnly) {
        CheckResourceSelected();
        TextBuffer url = new TextBuffer();
        this.BuildSelectedItemUrl("createLink", "", url);
        IsUseCustomAWTEventQueue();
        base.PrimaryTree.cj();
        base.PrimaryTree.S("type", readOnly ? "view" : "edit", 2);
        base.PrimaryTree.S("scope", linkScope.AsString(), 2);
        base.PrimaryTree.cE();
        SendRequestBody(url.AsString(), 2, base.PrimaryTree.E());
        base.SetPath("/json/link/webUrl");
        return this.GetTimeoutSeconds();
      }
      
      public void DeleteItem() {
        CheckResourceSelected();
        TextBuffer url = new TextBuffer();
        // Empty action and child path leave the plain item address, for example
        // "/me/drive/items/ID".
        this.BuildSelectedItemUrl("", "", url);
        SendRequestBody(url.AsString(), 6, "");
      }
      
      /// <summary>
      /// Fetches the item metadata first so that a folder (KeySize not 0) is rejected and the file
      /// size can be passed on to DownloadContent.
      /// </summary>
      public void DownloadItem() {
        CheckResourceSelected();
        ProtectionSettings item = new ProtectionSettings();
        this.FetchItem(GetNtlmV2Enabled(), this.GetRemotePath(), this.relativePath.AsString(), item);
        if(item.GetKeySize() != 0) {
          throw new CryptoException(607, "The currently selected resource is a folder and cannot be downloaded.");
        }
        DownloadContent(item.GetIterations());
      }
      
      /// <summary>
      /// Setting the "latest" marker clears any deltaLink; ListItems then turns it into
      /// token=latest on a new delta request, which yields no past changes, only the links for
      /// later calls.
      /// </summary>
      public void StartLatestDelta() {
        GetStringLength("latest");
        ListDeltaChanges();
      }
      
      /// <summary>
      /// Replaces the drives list with the single drive of the current drive address and raises one
      /// DriveList event for it.
      /// </summary>
      public void GetDrive() {
        TextBuffer url = new TextBuffer();
        ProfileState drive = new ProfileState();
        BuildDriveUrl(url);
        SendRequestBody(url.AsString(), 1, "");
        ReadDrive("/json", drive);
        ClearChildItems();
        AddChildItem(drive);
        RaiseDriveList(drive.GetLabel(), drive.GetDescription(), drive.GetName(), drive.GetCount(), drive.GetPath(), drive.GetToken());
      }
      
      /// <summary>
      /// Lists the selected item itself, not its children: resources ends up holding exactly that
      /// one item.
      /// </summary>
      public void ListResources() {
        CheckResourceSelected();
        ProtectionSettings item = new ProtectionSettings();
        this.FetchItem(GetNtlmV2Enabled(), this.GetRemotePath(), this.relativePath.AsString(), item);
        ClearResourceItems();
        AddResourceItem(item);
        FireResourceList(item.GetPrefix(), item.GetChecksum(), item.GetDigest(), item.GetIv(), item.GetKeySize(), item.GetSalt(), item.GetSignature(), item.GetIterations(), item.GetSeed(), item.IsEnabled());
      }
      
      public void ListDeltaChanges() {
        ListItems(0, "");
      }
      
      /// <summary>
      /// Lists drives for the chosen scope or follows the saved page link. A continuation is sent
      /// as an absolute URL without query options, so $top and AddQueryOption values go only with
      /// the first page.
      /// </summary>
      public void ListDrives() {
        TextBuffer url = new TextBuffer();
        if(drivesPageUrl.CharCount() > 0) {
          absoluteUrl = skipQueryOptions = true;
          url.SetTo(drivesPageUrl.AsString());
        } else {
          switch(listDrivesScope) {
          case 1:
            if(groupId.CharCount() > 0) {
              url.SetTo("/groups/");
              url.AppendUrlEncoded(groupId.AsString());
              url.AppendText("/drives");
            } else {
              url.SetTo("/drives");
            }
            break;
          case 2:
            if(siteId.CharCount() > 0) {
              url.SetTo("/sites/");
              url.AppendUrlEncoded(siteId.AsString());
              url.AppendText("/drives");
            } else {
              url.SetTo("/sites/root/drives");
            }
            break;
          default:
            if(userId.CharCount() > 0) {
              // userId is placed into the path without URL encoding here, unlike groupId and
              // siteId above.
              url.SetFormatted("/users/%s/drives", new object[] { userId.AsString() });
            } else {
              url.SetTo("/me/drives");
            }
            break;
          }
          if(maxResults > 0) {
            ((IEngineOptions) this).PutQueryParameterInt("$top", maxResults);
          }
        }
        SendRequestBody(url.AsString(), 1, "");
        // Earlier drives are kept only when AccumulatePages is on and this call followed a page
        // link.
        if(!AccumulatePages || drivesPageUrl.CharCount() == 0) {
          ClearChildItems();
        }
        ReadDrives();
        // Stores the next-page link, or empties it on the last page, so the next call either
        // continues or starts over.
        SetPartMarker(base.PathExists("/json/@odata.nextLink") ? this.GetTimeoutSeconds() : "");
      }
      
      public void ListChildren() {
        // Mode 3 lists items shared with the user; mode 1 lists the children of the selected item.
        ListItems(listShared ? 3 : 1, "");
      }
      
      /// <summary>
      /// Moves the selected item under parentId, where "root" is resolved to the real root id. It
      /// is the non-copy path of CopyOrMoveItem, so it sends no Prefer header and gets no monitor
      /// URL.
      /// </summary>
      public void MoveItem(string parentId) {
        CheckResourceSelected();
        EnsureValue(parentId, "ParentId must be specified when calling this method.", true);
        CopyOrMoveItem(parentId, "", false);
      }
      
      /// <summary>
      /// Reads the copy monitor without authorization. Either spelling of the percentage field is
      /// accepted, with "0.0" as the default.
      /// </summary>
      public void PollCopyStatus() {
        EnsureValue(this.copyStatusUrl.AsString(), "CopyStatusURL must be set before calling this method.");
        decodeQuery = absoluteUrl = omitAuthorization = true;
        SendRequestBody(this.copyStatusUrl.AsString(), 1, "");
        if(!this.TryReadValue("/json/percentageComplete", copyPercent) && !this.TryReadValue("/json/percentComplete", copyPercent)) {
          copyPercent.SetTo("0.0");
        }
        if(!this.TryReadValue("/json/status", copyStatus)) {
          copyStatus.Reset();
        }
        if(!this.TryReadValue("/json/resourceId", copiedResourceId)) {
          copiedResourceId.Reset();
        }
        // A returned resourceId means the copy has finished even when the status field is absent;
        // for example {"resourceId":"X"} leaves status "completed" and percent "100.0".
        if(copiedResourceId.CharCount() > 0) {
          copyStatus.SetTo("completed");
        }
        if(copyStatus.EqualsIgnoreCase("completed")) {
          copyPercent.SetTo("100.0");
        }
      }
      
      /// <summary>
      /// Asks the upload URL which byte range it expects next; ReadUploadStatus then sets StartByte
      /// and the expiration from the answer.
      /// </summary>
      public void QueryUploadStatus() {
        EnsureValue(uploadUrl.AsString(), "ResumeURL must be set before calling this method.");
        decodeQuery = absoluteUrl = omitAuthorization = true;
        SendRequestBody(uploadUrl.AsString(), 1, "");
        ReadUploadStatus();
      }
      
      /// <summary>
      /// Searches under the selected item, or under root when none is selected, for example
      /// "/me/drive/root/search(q='report')".
      /// </summary>
      public void SearchItems(string query) {
        ListItems(2, query);
      }
      // *
      // * Sends a request with an arbitrary HTTP method.
      // *
      public void SendRawRequest(string method, string path, string body) {
        // Only the six listed method codes pass; any other code from ToHttpMethod is rejected.
        int httpMethod = ToHttpMethod(method, 1);
        if (httpMethod != 1 &&
            httpMethod != 3 &&
            httpMethod != 2 &&
            httpMethod != 5 &&
            httpMethod != 7 &&
            httpMethod != 6) {
          throw new CryptoException(202, "HttpMethod must be GET, HEAD, POST, PUT, PATCH, or DELETE.");
        }
        if(((CryptoBase)this).GetStringLength(path) == 0) {
          throw new CryptoException(202, "RequestPath must not be empty.");
        }
        TextBuffer url = new TextBuffer();
        if(((CryptoBase)this).GetStringLength(path) >= endpoint.CharCount() && CompareIgnoreCasePrefix(endpoint.AsString(), path, endpoint.CharCount()) == 0) {
          url.SetTo(path);
          absoluteUrl = decodeQuery = true;
        } else {
          if(!(path[0] == '/')) {
            url.AppendCharacter('/');
          }
          url.AppendText(path);
        }
        this.StartDownloadWithProgress(false, -1L, false);
        SendRequestBody(url.AsString(), httpMethod, body, false);
        // The response body is collected into content, where GetContentBytes can read it.
        FinishDownload(content, false);
        if(GetCharsetName()) {
          TextBuffer headers = new TextBuffer();
          FetchResponseText(headers);
          OnComplete(headers);
        }
      }
      
      /// <summary>
      /// Writes the cached metadata of the selected item back to the server. The item must already
      /// be in Resources under its id, or under its path when no id is set. For a file, the local
      /// content is uploaded afterwards.
      /// </summary>
      public void UpdateItem() {
        CheckResourceSelected();
        ProtectionSettings item = FindResource(remoteId.AsString(), remotePath.AsString());
        if(item == null) {
          TextBuffer message = new TextBuffer();
          message.SetTo("Could not find an item in the Resources collection property");
          message.AppendFormatted(" with the specified resource %s.", new object[] { remoteId.CharCount() > 0 ? "id" : "path" });
          throw new CryptoException(604, message.AsString());
        }
        // Folders stop after the metadata update; for files, the updated item parsed from the
        // response supplies the eTag and path for the content upload.
        UpdateResource(item);
        if(item.GetKeySize() != 0) {
          return;
        }
        ProtectionSettings updated = new ProtectionSettings();
        ReadResource("/json", updated);
        this.UploadFile(updated, false);
      }
      
      /// <summary>
      /// Uploads the local content as a new file named fileName under the selected item, or under
      /// root, and returns the new id.
      /// </summary>
      public string CreateFile(string fileName) {
        EnsureValue(fileName, "FileName must be specified when calling this method.");
        ProtectionSettings item = new ProtectionSettings();
        item.SetChecksum(fileName);
        this.UploadFile(item, true);
        base.SetPath("/json/id");
        return this.GetTimeoutSeconds();
      }
      
      protected internal virtual void AddChildItem(ProfileState drive) {
        drives.Add(drive);
      }
      
      protected internal virtual void ClearChildItems() {
        drives.Clear();
      }
      
      protected internal virtual void AddResourceItem(ProtectionSettings item) {
        resources.Add(item);
      }
      
      protected internal virtual void ClearResourceItems() {
        resources.Clear();
      }
      
      protected internal virtual int GetResourceItemCount() {
        return resources.Count;
      }
      
      protected internal virtual ProtectionSettings GetResourceItem(int index) {
        return (ProtectionSettings) resources[index];
      }
      
      protected internal virtual void RaiseDriveList(string id, string description, string name, int driveType, string ownerId, string ownerName) {
        FireDriveList(id, description, name, driveType, ownerId, ownerName);
      }

      /// <summary>
      /// Appends a path segment in the "root:/path" form. Backslashes become '/', and a ':' is
      /// inserted the first time a path is added. BuildItemUrl works on relative paths only, which
      /// is why a ':' can be used as the marker. Exactly one '/' joins the parts: "/me/drive/root"
      /// plus "Docs" gives "/me/drive/root:/" followed by the encoded "Docs".
      /// </summary>
      private void AppendPathSegment(string segment, TextBuffer url) {
        if(((CryptoBase)this).GetStringLength(segment) == 0) {
          return;
        }
        TextBuffer part = new TextBuffer();
        part.SetTo(segment);
        part.TrimWhiteSpace();
        part.ReplaceAll("\\\\", "/");
        part.ReplaceAll("\\", "/");
        if(!url.ContainsIgnoreCase(":")) {
          url.AppendCharacter(':');
        }
        if(url.HasSuffix("/") && part.StartsWithIgnoreCase("/")) {
          part.DropStart(1);
        } else if(!url.HasSuffix("/") && !part.StartsWithIgnoreCase("/")) {
          url.AppendCharacter('/');
        }
        url.AppendUrlEncoded(part.AsString());
      }

      /// <summary>
      /// Picks the drive address in a fixed priority: driveId, then groupId, then siteId, then
      /// userId, and finally "/me/drive".
      /// </summary>
      private void BuildDriveUrl(TextBuffer url) {
        if(driveId.CharCount() > 0) {
          url.SetTo("/drives/");
          url.AppendUrlEncoded(driveId.AsString());
        } else if(groupId.CharCount() > 0) {
          url.SetTo("/groups/");
          url.AppendUrlEncoded(groupId.AsString());
          url.AppendText("/drive");
        } else if(siteId.CharCount() > 0) {
          url.SetTo("/sites/");
          url.AppendUrlEncoded(siteId.AsString());
          url.AppendText("/drive");
        } else {
          if(userId.CharCount() > 0) {
            url.SetFormatted("/users/%s/drive", new object[] { userId.AsString() });
          } else {
            url.SetTo("/me/drive");
          }
        }
      }
      
      /// <summary>
      /// Addresses the resource selected through RemoteId/RemotePath and RelativePath; the id wins
      /// when both are set.
      /// </summary>
      private void BuildSelectedItemUrl(string action, string childPath, TextBuffer url) {
        BuildItemUrl(action, this.GetNtlmV2Enabled(), this.GetRemotePath(), this.relativePath.AsString(), childPath, url);
      }
      
      private void BuildItemUrl(string action, string itemId, string itemPath, TextBuffer url) {
        BuildItemUrl(action, itemId, itemPath, "", "", url);
      }
      
      /// <summary>
      /// Builds drive, item, child and action parts in that order. When a ':' path is present, the
      /// action is closed with ':' first: remote path "Docs/a.txt" with action "content" gives
      /// "/me/drive/root:/" plus the encoded path plus ":/content". With remote id "ID" and child
      /// "b.txt" it gives "/me/drive/items/ID:/b.txt:/" followed by the action.
      /// </summary>
      private void BuildItemUrl(string action, string itemId, string itemPath, string relative, string childPath, TextBuffer url) {
        BuildDriveUrl(url);
        if(((CryptoBase)this).GetStringLength(itemId) > 0) {
          url.AppendText("/items/");
          url.AppendUrlEncoded(itemId);
          AppendPathSegment(relative, url);
        } else if(((CryptoBase)this).GetStringLength(itemPath) > 0) {
          url.AppendText("/root");
          AppendPathSegment(itemPath, url);
        } else if(specialFolder.CharCount() > 0) {
          url.AppendFormatted("/special/%s", new object[] { specialFolder.AsString() });
          AppendPathSegment(itemPath, url);
        } else {
          url.AppendText("/root");
        }
        AppendPathSegment(childPath, url);
        // One trailing slash is removed before the ':' so the address reads ".../path:/action"
        // rather than ".../path/:/action".
        if(((CryptoBase)this).GetStringLength(action) > 0) {
          if(url.ContainsIgnoreCase(":")) {
            if(url.HasSuffix("/")) {
              url.KeepRange(0, url.CharCount() - 1);
            }
            url.AppendCharacter(':');
          }
          if(!url.HasSuffix("/")) {
            url.AppendCharacter('/');
          }
          url.AppendText(action);
        }
      }
      
      /// <summary>
      /// Copies when copy is true, otherwise moves. The caller's extra headers are saved and always
      /// restored. Only a copy adds "Prefer: respond-async", and only a copy sends a name and
      /// expects a Location header.
      /// </summary>
      private void CopyOrMoveItem(string parentId, string newName, bool copy) {
        TextBuffer url = new TextBuffer();
        TextBuffer requestHeaders = new TextBuffer();
        TextBuffer savedHeaders = new TextBuffer();
        savedHeaders.SetTo(GetOtherHeaders());
        if(copy) {
          requestHeaders.SetTo(GetOtherHeaders());
          // Ensures the existing header block ends with CRLF before the new header is appended.
          if(requestHeaders.CharCount() > 0 && !requestHeaders.HasSuffix("\r\n")) {
            requestHeaders.AppendText("\r\n");
          }
          requestHeaders.AppendText("Prefer: respond-async\r\n");
        }
        this.BuildSelectedItemUrl(copy ? "copy" : "", "", url);
        this.UpdateConflictBehavior();
        IsUseCustomAWTEventQueue();
        base.PrimaryTree.cj();
        base.PrimaryTree.S("@microsoft.graph.conflictBehavior", conflictBehavior.AsString(), 2);
        if(copy) {
          AddStringIfPresent("name", newName, 2);
        }
        if(((CryptoBase)this).GetStringLength(parentId) > 0) {
          TextBuffer savedDriveId = new TextBuffer();
          TextBuffer parent = new TextBuffer();
          parent.SetTo(parentId);
          base.PrimaryTree.J("parentReference");
          base.PrimaryTree.cj();
          // A literal "root" parent must be resolved in the destination drive, so driveId is
          // swapped for CopyToDrive during the lookup and put back in the finally block even if
          // the lookup throws.
          if(copy && copyToDrive.CharCount() > 0) {
            base.PrimaryTree.S("driveId", copyToDrive.AsString(), 2);
            savedDriveId.SetTo(driveId.AsString());
            driveId.SetTo(copyToDrive.AsString());
          }
          try {
            ResolveRootId(parent);
          } finally {
            if(copy && copyToDrive.CharCount() > 0) {
              driveId.SetTo(savedDriveId.AsString());
            }
          }
          base.PrimaryTree.S("id", parent.AsString(), 2);
          base.PrimaryTree.cE();
        }
        base.PrimaryTree.cE();
        try {
          // For a move, requestHeaders is still empty at this point, so the request goes out with
          // no extra headers.
          SetOtherHeaders(requestHeaders.AsString());
          SendRequestBody(url.AsString(), copy ? 2 : 7, base.PrimaryTree.E());
        } finally {
          SetOtherHeaders(savedHeaders.AsString());
        }
        if(copy) {
          // The Location header of the asynchronous copy response is the only source for
          // PollCopyStatus; without it the copy cannot be tracked, so the call fails with 600.
          this.copyStatusUrl.SetTo(ResponseHeader("Location"));
          if(this.copyStatusUrl.CharCount() == 0) {
            throw new CryptoException(600, "Server did not return copy status monitor URL.");
          }
        }
      }
      
      /// <summary>
      /// Downloads the selected item's content. A Range header is added when resuming (StartByte
      /// &gt; 0) or when Range is set. Headers are restored and the transfer ended in the finally
      /// block, while the bytes are finished into content only after a successful send.
      /// </summary>
      private void DownloadContent(long size) {
        TextBuffer url = new TextBuffer();
        TextBuffer rangeHeaders = new TextBuffer();
        TextBuffer savedHeaders = new TextBuffer();
        TextBuffer range = new TextBuffer();
        savedHeaders.SetTo(GetOtherHeaders());
        try {
          this.BuildSelectedItemUrl("content", "", url);
          BeginResume(true);
          if(StartByte > 0L || Range.CharCount() > 0) {
            rangeHeaders.SetTo(GetOtherHeaders());
            if(rangeHeaders.CharCount() > 0 && !rangeHeaders.HasSuffix("\r\n")) {
              rangeHeaders.AppendText("\r\n");
            }
            WriteRangeHeader(range);
            rangeHeaders.AppendText("Range: ");
            rangeHeaders.l(range.ToByteArray());
            rangeHeaders.AppendText("\r\n");
            SetOtherHeaders(rangeHeaders.AsString());
          }
          StartDownloadSized(true, size);
          SendRequestBody(url.AsString(), 1, "", false);
        } finally {
          SetOtherHeaders(savedHeaders.AsString());
          this.AbortTransfer();
        }
        FinishDownload(content, true);
      }
      
      /// <summary>
      /// Maps the quota state text to a number: normal 0, nearing 1, critical 2, and any other
      /// text, including an empty one, 3.
      /// </summary>
      private int ParseQuotaState(string state) {
        if(CompareOrdinal(state, "normal") == 0) {
          return 0;
        }
        if(CompareOrdinal(state, "nearing") == 0) {
          return 1;
        }
        if(CompareOrdinal(state, "critical") == 0) {
          return 2;
        }
        return 3;
      }
      
      /// <summary>
      /// "personal" maps to 0 and "business" to 1; any other drive type maps to 2.
      /// </summary>
      private int ParseDriveType(string driveType) {
        if(CompareOrdinal(driveType, "personal") == 0) {
          return 0;
        }
        if(CompareOrdinal(driveType, "business") == 0) {
          return 1;
        }
        return 2;
      }
      
      /// <summary>
      /// Searches linearly and returns the first match. A non-empty id is compared only with item
      /// ids and the path is then ignored; otherwise the path is compared with the full item paths.
      /// Returns null when nothing matches.
      /// </summary>
      private ProtectionSettings FindResource(string id, string path) {
        bool byId = ((CryptoBase)this).GetStringLength(id) > 0;
        for(int count = GetResourceItemCount(), index = 0; index < count; index++) {
          ProtectionSettings item = GetResourceItem(index);
          if(byId && CompareOrdinal(id, item.GetPrefix()) == 0) {
            return item;
          }
          if(!byId && CompareOrdinal(path, item.GetDigest()) == 0) {
            return item;
          }
        }
        return null;
      }
      
      /// <summary>
      /// Sends a GET-style request (method 1) for one item and parses the top-level JSON object
      /// into item.
      /// </summary>
      protected internal void FetchItem(string itemId, string itemPath, string relative, ProtectionSettings item) {
        TextBuffer url = new TextBuffer();
        BuildItemUrl("", itemId, itemPath, relative, "", url);
        SendRequestBody(url.AsString(), 1, "");
        ReadResource("/json", item);
      }
      
      private void ListSubSites(TextBuffer result) {
        TextBuffer url = new TextBuffer();
        ValueList ids = new ValueList();
        url.SetTo("/sites");
        if(siteId.CharCount() > 0) {
          url.AppendFormatted("/%s/sites", new object[] { siteId.AsString() });
        } else {
          PutQueryParameter("search", "");
        }
        PutQueryParameter("$select", "id");
        SendRequestBody(url.AsString(), 1, "");
        base.SetPath("/json/value");
        // The value from GetCodePageMode serves as the number of elements under /json/value,
        // walked with 1-based indexes.
        int count = base.GetCodePageMode();
        while(count > 0) {
          for(int index = 1; index <= count; index++) {
            this.AppendIndexedPath("/json/value", index, "/id");
            ids.AddText(this.GetTimeoutSeconds());
          }
          // TryReadValue writes the next link into url, which is then sent as an absolute URL with
          // no query options.
          if(this.TryReadValue("/json/@odata.nextLink", url)) {
            absoluteUrl = skipQueryOptions = true;
            SendRequestBody(url.AsString(), 1, "");
            count = base.GetCodePageMode();
          } else {
            count = 0;
          }
        }
        JoinList(ids, ";", result);
      }
      
      private void ListUserGroups(TextBuffer result) {
        TextBuffer url = new TextBuffer();
        ValueList ids = new ValueList();
        if(userId.CharCount() > 0) {
            url.SetFormatted("/users/%s/memberOf", new object[] { userId.AsString() });
        } else {
          url.SetTo("/me/memberOf");
        }
        PutQueryParameter("$select", "id");
        SendRequestBody(url.AsString(), 1, "");
        base.SetPath("/json/value");
        int count = base.GetCodePageMode();
        while(count > 0) {
          for(int index = 1; index <= count; index++) {
            this.AppendIndexedPath("/json/value", index, "/@odata.type");
            if(CompareOrdinal("#microsoft.graph.group", this.GetTimeoutSeconds()) == 0) {
              this.AppendIndexedPath("/json/value", index, "/id");
              ids.AddText(this.GetTimeoutSeconds());
            }
          }
          if(this.TryReadValue("/json/@odata.nextLink", url)) {
            absoluteUrl = skipQueryOptions = true;
            SendRequestBody(url.AsString(), 1, "");
            count = base.GetCodePageMode();
          } else {
            count = 0;
          }
        }
        JoinList(ids, ";", result);
      }
      
      /// <summary>
      /// Shared pager for the item listings. Mode 0 is delta changes, 1 children, 2 search and 3
      /// shared items. A stored page link for the mode means a continuation, sent as-is; otherwise
      /// a new address is built and $top applies.
      /// </summary>
      private void ListItems(int mode, string query) {
        TextBuffer url = new TextBuffer();
        bool isContinuation = true;
        switch(mode) {
        case 0:
          // The "latest" marker is turned into a token query parameter and cleared, so the call
          // falls through to a new delta request, or to deltaLink if one is still set.
          if(changesPageUrl.EqualsExactly("latest")) {
            PutQueryParameter("token", "latest");
            changesPageUrl.Reset();
          }
          if(changesPageUrl.CharCount() > 0) {
            url.SetTo(changesPageUrl.AsString());
          } else if(deltaLink.CharCount() > 0) {
            url.SetTo(deltaLink.AsString());
          } else {
            BuildItemUrl("delta", "", "", url);
            isContinuation = false;
          }
          break;
        case 1:
          if(nextPageUrl.CharCount() > 0) {
            url.SetTo(nextPageUrl.AsString());
          } else {
            this.BuildSelectedItemUrl("children", "", url);
            isContinuation = false;
          }
          break;
        case 3:
          if(nextPageUrl.CharCount() > 0) {
            url.SetTo(nextPageUrl.AsString());
          } else {
            if(userId.CharCount() > 0) {
              url.SetFormatted("/users/%s/drive/sharedWithMe", new object[] { userId.AsString() });
            } else {
              url.SetTo("/me/drive/sharedWithMe");
            }
            isContinuation = false;
          }
          break;
        case 2:
          if(searchPageUrl.CharCount() > 0) {
            url.SetTo(searchPageUrl.AsString());
          } else {
            this.BuildSelectedItemUrl("search", "", url);
            url.AppendText("(q='");
            url.AppendUrlEncoded(query);
            url.AppendText("')");
            isContinuation = false;
          }
          break;
        }
        // $top goes only on a first page; continuation links already carry their paging.
        if(!isContinuation && maxResults > 0) {
          ((IEngineOptions) this).PutQueryParameterInt("$top", maxResults);
        }
        // Continuation links are complete URLs, so neither the endpoint nor the extra query
        // options are added to them.
        absoluteUrl = skipQueryOptions = isContinuation;
        SendRequestBody(url.AsString(), 1, "");
        // Items are kept only when AccumulatePages is on, the previous call used the same mode,
        // and this call is a continuation. A switch from children to search therefore starts a
        // fresh list.
        if(!(AccumulatePages && lastListMode == mode) || !isContinuation) {
          ClearResourceItems();
        }
        this.ReadResources();
        switch(mode) {
        case 0:
          // The order matters: setting changesPageUrl first and deltaLink second leaves a
          // mid-sequence page holding only the next link, and the final page holding only the
          // delta link, because each setter clears the other.
          GetStringLength(base.PathExists("/json/@odata.nextLink") ? this.GetTimeoutSeconds() : "");
          SetPath(base.PathExists("/json/@odata.deltaLink") ? this.GetTimeoutSeconds() : "");
          break;
        case 1:
        case 3:
          SetNextPageUrl(base.PathExists("/json/@odata.nextLink") ? this.GetTimeoutSeconds() : "");
          break;
        case 2:
          SetSearchQuery(base.PathExists("/json/@odata.nextLink") ? this.GetTimeoutSeconds() : "");
          break;
        }
        lastListMode = mode;
      }
      
      /// <summary>
      /// Reads every element of /json/value as a drive, adds it, and raises DriveList for each,
      /// appending to whatever the caller left in the list.
      /// </summary>
      private void ReadDrives() {
        TextBuffer path = new TextBuffer();
        base.SetPath("/json/value");
        for(int count = base.GetCodePageMode(), index = 1; index <= count; index++) {
          ProfileState drive = new ProfileState();
          path.SetFormatted("/json/value/[%d]", new object[] { index });
          ReadDrive(path.AsString(), drive);
          AddChildItem(drive);
          RaiseDriveList(drive.GetLabel(), drive.GetDescription(), drive.GetName(), drive.GetCount(), drive.GetPath(), drive.GetToken());
        }
      }
      
      /// <summary>
      /// Copies the fields that exist under path into the drive record; absent fields keep the
      /// record's defaults. When both owner user and owner group are present, the group values win
      /// because they are read later.
      /// </summary>
      private void ReadDrive(string path, ProfileState drive) {
        if(this.PathExistsWithSuffix(path, "/quota/deleted")) {
          drive.SetVersion(base.GetNtlmV2Enabled());
        }
        if(this.PathExistsWithSuffix(path, "/description")) {
          drive.SetName(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/id")) {
          drive.SetLabel(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/name")) {
          drive.SetDescription(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/owner/user/id")) {
          drive.SetPath(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/owner/user/displayName")) {
          drive.SetToken(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/owner/group/id")) {
          drive.SetPath(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/owner/group/displayName")) {
          drive.SetToken(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/quota/remaining")) {
          drive.SetOffset(base.GetNtlmV2Enabled());
        }
        if(this.PathExistsWithSuffix(path, "/quota/state")) {
          drive.SetIndex(ParseQuotaState(this.GetTimeoutSeconds()));
        }
        if(this.PathExistsWithSuffix(path, "/quota/total")) {
          drive.SetLimit(base.GetNtlmV2Enabled());
        }
        if(this.PathExistsWithSuffix(path, "/driveType")) {
          drive.SetCount(ParseDriveType(this.GetTimeoutSeconds()));
        }
        if(this.PathExistsWithSuffix(path, "/quota/used")) {
          drive.SetStamp(base.GetNtlmV2Enabled());
        }
      }
      
      /// <summary>
      /// Shared listings keep the item data under remoteItem, so the read path switches on
      /// listShared for every element.
      /// </summary>
      private void ReadResources() {
        TextBuffer path = new TextBuffer();
        base.SetPath("/json/value");
        for(int count = base.GetCodePageMode(), index = 1; index <= count; index++) {
          ProtectionSettings item = new ProtectionSettings();
          path.SetFormatted(listShared ? "/json/value/[%d]/remoteItem" : "/json/value/[%d]", new object[] { index });
          ReadResource(path.AsString(), item);
          AddResourceItem(item);
          FireResourceList(item.GetPrefix(), item.GetChecksum(), item.GetDigest(), item.GetIv(), item.GetKeySize(), item.GetSalt(), item.GetSignature(), item.GetIterations(), item.GetSeed(), item.IsEnabled());
        }
      }
      
      /// <summary>
      /// Copies the item fields present under path into item and derives its full path, type and
      /// selected value.
      /// </summary>
      private void ReadResource(string path, ProtectionSettings item) {
        TextBuffer parentPath = new TextBuffer();
        if(this.PathExistsWithSuffix(path, "/folder/childCount")) {
          item.SetBlockSize(base.IsMacOSX());
        }
        if(this.PathExistsWithSuffix(path, "/fileSystemInfo/createdDateTime")) {
          item.SetPrimaryValue(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/fileSystemInfo/lastModifiedDateTime")) {
          item.SetSecondaryValue(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/file/hashes/crc32Hash")) {
          item.SetTertiaryValue(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/createdDateTime")) {
          item.SetSalt(this.GetTimeoutSeconds());
        }
        // The deleted flag is set from whether the "/deleted" object exists, not from any value
        // inside it.
        item.SetEnabled(this.PathExistsWithSuffix(path, "/deleted"));
        if(this.PathExistsWithSuffix(path, "/description")) {
          item.SetIv(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/parentReference/driveId")) {
          item.SetKey(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/eTag")) {
          item.SetSeed(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/id")) {
          item.SetPrefix(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/file/mimeType")) {
          item.SetSuffix(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/lastModifiedDateTime")) {
          item.SetSignature(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/name")) {
          item.SetChecksum(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/parentReference/id")) {
          item.SetNonce(this.GetTimeoutSeconds());
        }
        // Digest starts empty so that an item without a parent path never keeps an old path.
        item.SetDigest("");
        if(this.PathExistsWithSuffix(path, "/parentReference/path")) {
          parentPath.SetTo(this.GetTimeoutSeconds());
          // Keeps the text after the first ':'. For "/drive/root:/Docs" the hash value is "/Docs"
          // and the digest "/Docs/a.txt". For "/drive/root:" the hash is empty and the digest
          // "/a.txt". A path without ':' is kept whole.
          item.SetHashValue(parentPath.TextFrom(parentPath.IndexOfChar(':') + 1));
          if(parentPath.CharCount() > 0) {
            parentPath.SetFormatted("%s/%s", new object[] { item.GetHashValue(), item.GetChecksum() });
            item.SetDigest(parentPath.AsString());
          }
        }
        if(this.PathExistsWithSuffix(path, "/file/hashes/quickXorHash")) {
          item.SetPassword(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/file/hashes/sha1Hash")) {
          item.SetFallbackKey(this.GetTimeoutSeconds());
        }
        if(this.PathExistsWithSuffix(path, "/size")) {
          item.SetIterations(base.GetNtlmV2Enabled());
        }
        // An item with a "/file" facet gets KeySize 0; anything else gets 1, the value other
        // methods treat as a folder.
        item.SetKeySize(this.PathExistsWithSuffix(path, "/file") ? 0 : 1);
        if(this.PathExistsWithSuffix(path, "/webUrl")) {
          item.SetProvider(this.GetTimeoutSeconds());
        }
        // Tries algorithm 2, then 1, then 0, and stops at the first whose selected value is
        // non-empty; when none has a value, the item is left at 0.
        for(int algorithm = 2; algorithm >= 0; algorithm--) {
          item.SetAlgorithm(algorithm);
          if(((CryptoBase)this).GetStringLength(item.GetSelectedValue()) > 0) {
            return;
          }
        }
      }
      
      /// <summary>
      /// Reads the expiration and the first expected range. The start of "26-" sets StartByte to
      /// 26. A range with no dash, or one starting with '-', cannot give a start and throws 600.
      /// </summary>
      private void ReadUploadStatus() {
        TextBuffer range = new TextBuffer();
        ResultTree.H("/json/expirationDateTime");
        uploadExpiration.SetTo(ResultTree.cm());
        ResultTree.H("/json/nextExpectedRanges/[1]");
        range.SetTo(ResultTree.cm());
        int dash = range.IndexOfChar('-');
        if(dash > 0) {
          range.KeepRange(0, dash);
          StartByte = range.ParseLong();
        } else {
          throw new CryptoException(600, "Could not parse upload response.");
        }
      }
      
      private void UpdateConflictBehavior() {
        // RenameIfExists outranks Overwrite; with neither, the value is "fail".
        conflictBehavior.SetTo(renameIfExists ? "rename" : Overwrite ? "replace" : "fail");
      }
      
      /// <summary>
      /// Opens an upload session. A new file is addressed as a child of the selected item by name,
      /// for example "/me/drive/items/ID:/a.txt:/createUploadSession". An existing file is
      /// addressed by its path, sent with If-Match on its eTag, and always uses "replace". It fails
      /// with 600 unless both the expiration and the upload URL come back.
      /// </summary>
      private void CreateUploadSession(ProtectionSettings item, bool isNew) {
        TextBuffer url = new TextBuffer();
        TextBuffer requestHeaders = new TextBuffer();
        TextBuffer savedHeaders = new TextBuffer();
        savedHeaders.SetTo(GetOtherHeaders());
        requestHeaders.SetTo(GetOtherHeaders());
        if(requestHeaders.CharCount() > 0 && !requestHeaders.HasSuffix("\r\n")) {
          requestHeaders.AppendText("\r\n");
        }
        // If-Match makes the server refuse the session when the file changed since its eTag was
        // read.
        if(!isNew && ((CryptoBase)this).GetStringLength(item.GetSeed()) > 0) {
          requestHeaders.AppendFormatted("If-Match: %s\r\n", new object[] { item.GetSeed() });
        }
        if(isNew) {
          this.BuildSelectedItemUrl("createUploadSession", item.GetChecksum(), url);
        } else {
          BuildItemUrl("createUploadSession", "", item.GetDigest(), url);
        }
        this.UpdateConflictBehavior();
        IsUseCustomAWTEventQueue();
        base.PrimaryTree.cj();
        base.PrimaryTree.J("item");
        base.PrimaryTree.cj();
        base.PrimaryTree.S("@microsoft.graph.conflictBehavior", isNew ? conflictBehavior.AsString() : "replace", 2);
        if(isNew) {
          base.PrimaryTree.S("name", item.GetChecksum(), 2);
          if(clientCreatedTime.CharCount() > 0 || clientModifiedTime.CharCount() > 0) {
            base.PrimaryTree.J("fileSystemInfo");
            base.PrimaryTree.cj();
            AddStringIfPresent("createdDateTime", clientCreatedTime.AsString(), 2);
            AddStringIfPresent("lastModifiedDateTime", clientModifiedTime.AsString(), 2);
            base.PrimaryTree.cE();
          }
        }
        base.PrimaryTree.cE();
        base.PrimaryTree.cE();
        try {
          SetOtherHeaders(requestHeaders.AsString());
          SendRequestBody(url.AsString(), 2, base.PrimaryTree.E());
        } finally {
          SetOtherHeaders(savedHeaders.AsString());
        }
        if(!this.TryReadValue("/json/expirationDateTime", uploadExpiration) || !this.TryReadValue("/json/uploadUrl", uploadUrl)) {
          throw new CryptoException(600, "Failed to create upload session.");
        }
      }
      
      /// <summary>
      /// Only the literal "root" is rewritten. It is resolved through a request for the root of the
      /// current drive address, so a driveId swapped in by the caller decides which drive answers.
      /// </summary>
      private void ResolveRootId(TextBuffer id) {
        if(!id.EqualsExactly("root")) {
          return;
        }
        TextBuffer url = new TextBuffer();
        BuildDriveUrl(url);
        url.AppendText("/root");
        PutQueryParameter("$select", "id");
        SendRequestBody(url.AsString(), 1, "");
        base.SetPath("/json/id");
        id.SetTo(this.GetTimeoutSeconds());
      }
      
      /// <summary>
      /// Uploads content or the upload stream for item. Folders return at once, as do empty updates
      /// of existing files. An empty new file goes out as one request of method 5 with no body.
      /// Larger data uses an upload session, sent in fragments when resumable and otherwise in one
      /// request. Content type, headers and redirect setting are restored in the finally block.
      /// </summary>
      private void UploadFile(ProtectionSettings item, bool isNew) {
        // Resuming means StartByte > 0 under UseResumableUpload, which needs the session URL of
        // the earlier attempt.
        if(UseResumableUpload && StartByte > 0L && uploadUrl.CharCount() == 0) {
          throw new CryptoException(609, "ResumeURL must be set before attempting to resume an upload.");
        }
        
        this.RequireReadableLocalFile();
        TextBuffer tempPath = new TextBuffer();
        bool usedTempFile = false;
        long size = UploadLength(content);
        if(item.GetKeySize() != 0 || (size == 0L && !isNew)) {
          return;
        }
        if((size > 0L || UploadStream != null) && u()) {
          MakeTempFileName(tempPath);
          this.E(tempPath.AsString(), true, content, UploadStream);
          usedTempFile = true;
          size = nH(tempPath.AsString());
        }
        TextBuffer savedContentType = new TextBuffer();
        TextBuffer savedHeaders = new TextBuffer();
        int savedFollowRedirects = GetFollowRedirects();
        try {
          savedContentType.SetTo(GetContentType());
          savedHeaders.SetTo(GetOtherHeaders());
          this.DropRawData();
          // InBatch keeps OnData from dropping the raw data between the several requests of one
          // upload.
          InBatch = true;
          if(size == 0L) {
            TextBuffer url = new TextBuffer();
            this.BuildSelectedItemUrl("content", item.GetChecksum(), url);
            this.UpdateConflictBehavior();
            PutQueryParameter("@microsoft.graph.conflictBehavior", conflictBehavior.AsString());
            SetContentType("application/octet-stream");
            try {
              BeginUploadProgress(0L);
              SendRequestBody(url.AsString(), 5, "");
            } finally {
              this.FinishProgress();
            }
          } else {
            // A resumed upload reuses the stored session instead of opening a new one.
            if(!UseResumableUpload || !(StartByte > 0L)) {
              CreateUploadSession(item, isNew);
            }
            SetContentType("application/octet-stream");
            if(UseResumableUpload) {
              // Redirects are switched off while fragments go to the session URL; the saved
              // setting is restored in the finally block.
              SetFollowRedirects(0);
              this.SendFragments(size, content, tempPath.AsString());
            } else {
              UploadFromFile(size, tempPath.AsString());
            }
          }
        } finally {
          // A temporary file made above is removed even when the upload fails.
          if(usedTempFile) {
            ny(tempPath.AsString());
          }
          SetContentType(savedContentType.AsString());
          SetOtherHeaders(savedHeaders.AsString());
          SetFollowRedirects(savedFollowRedirects);
          InBatch = false;
          FinishRequest();
        }
      }
      
      private void CheckResourceSelected() {
        if(remoteId.CharCount() == 0 && remotePath.CharCount() == 0) {
          throw new CryptoException(604, "A resource must be selected using RemoteId or RemotePath before attempting this operation.");
        }
      }
      
      /// <summary>
      /// Sends the item's name, description, parent and client times to the item address, guarded
      /// by If-Match on its eTag. A parent id, with "root" resolved, wins over a parent path, which
      /// is sent as "/drive/root:" plus the hash value.
      /// </summary>
      private void UpdateResource(ProtectionSettings item) {
        TextBuffer url = new TextBuffer();
        TextBuffer requestHeaders = new TextBuffer();
        TextBuffer savedHeaders = new TextBuffer();
        TextBuffer parent = new TextBuffer();
        savedHeaders.SetTo(GetOtherHeaders());
        requestHeaders.SetTo(GetOtherHeaders());
        if(requestHeaders.CharCount() > 0 && !requestHeaders.HasSuffix("\r\n")) {
          requestHeaders.AppendText("\r\n");
        }
        if(((CryptoBase)this).GetStringLength(item.GetSeed()) > 0) {
          requestHeaders.AppendFormatted("If-Match: %s\r\n", new object[] { item.GetSeed() });
        }
        BuildItemUrl("", item.GetPrefix(), item.GetDigest(), url);
        this.UpdateConflictBehavior();
        IsUseCustomAWTEventQueue();
        base.PrimaryTree.cj();
        base.PrimaryTree.S("@microsoft.graph.conflictBehavior", conflictBehavior.AsString(), 2);
        base.PrimaryTree.S("name", item.GetChecksum(), 2);
        AddStringIfPresent("description", item.GetIv(), 2);
        parent.SetTo(item.GetNonce());
        ResolveRootId(parent);
        if(parent.CharCount() > 0) {
          base.PrimaryTree.J("parentReference");
          base.PrimaryTree.cj();
          base.PrimaryTree.S("id", parent.AsString(), 2);
          base.PrimaryTree.cE();
        } else if(((CryptoBase)this).GetStringLength(item.GetHashValue()) > 0) {
          parent.SetTo("/drive/root:");
          parent.AppendText(item.GetHashValue());
          base.PrimaryTree.J("parentReference");
          base.PrimaryTree.cj();
          base.PrimaryTree.S("path", parent.AsString(), 2);
          base.PrimaryTree.cE();
        }
        if(clientCreatedTime.CharCount() > 0 || clientModifiedTime.CharCount() > 0) {
          base.PrimaryTree.J("fileSystemInfo");
          base.PrimaryTree.cj();
          AddStringIfPresent("createdDateTime", clientCreatedTime.AsString(), 2);
          AddStringIfPresent("lastModifiedDateTime", clientModifiedTime.AsString(), 2);
          base.PrimaryTree.cE();
        }
        base.PrimaryTree.cE();
        try {
          SetOtherHeaders(requestHeaders.AsString());
          SendRequestBody(url.AsString(), 7, base.PrimaryTree.E());
        } finally {
          SetOtherHeaders(savedHeaders.AsString());
        }
        // After a successful send, the cached item takes the client times that were sent.
        if(clientCreatedTime.CharCount() > 0) {
          item.SetPrimaryValue(clientCreatedTime.AsString());
        }
        if(clientModifiedTime.CharCount() > 0) {
          item.SetSecondaryValue(clientModifiedTime.AsString());
        }
      }
      
      /// <summary>
      /// Sends the whole payload in one request with "Content-Range: bytes 0-(size-1)/size"; for
      /// 100 bytes that is "bytes 0-99/100". When loaded is true and content is empty, nothing is
      /// sent.
      /// </summary>
      private void UploadFromFile(long size, string path) {
        SetContentRange(0L, size - 1L, size);
        bool loaded = nB(path);
        if(loaded && content.Count() == 0) {
          return;
        }
        try {
          BeginUploadProgress(size);
          decodeQuery = absoluteUrl = omitAuthorization = true;
          if(loaded) {
            OnData(uploadUrl.AsString(), 5, content.ToBytes(), content.Count(), true);
          } else {
            SendRequestBody(uploadUrl.AsString(), 5, "");
          }
        } finally {
          this.FinishProgress();
        }
      }
      
      /// <summary>
      /// Sends one fragment to the session URL. The range starts at StartByte: a 10-byte chunk at 0
      /// of 100 gives "bytes 0-9/100". StartByte is then set to the total, and a 202 status
      /// replaces it with the server's next expected offset through ReadUploadStatus.
      /// </summary>
      protected internal override void UploadChunk(ByteBuffer chunk, long total) {
        decodeQuery = absoluteUrl = omitAuthorization = true;
        SetContentRange(StartByte, StartByte + chunk.Count() - 1L, total);
        OnData(uploadUrl.AsString(), 5, chunk.ToBytes(), chunk.Count(), true);
        StartByte = total;
        TextBuffer status = new TextBuffer();
        status.SetTo(GetStatusLine());
        if(status.ContainsIgnoreCase("202")) {
          ReadUploadStatus();
        }
      }
      
      /// <summary>
      /// Replaces the whole extra-header block with this one header; callers that need their own
      /// headers restore them afterwards.
      /// </summary>
      private void SetContentRange(long first, long last, long total) {
        TextBuffer header = new TextBuffer();
        header.AppendText("Content-Range: bytes ");
        header.AppendLongValue(first);
        header.AppendCharacter('-');
        header.AppendLongValue(last);
        header.AppendCharacter('/');
        header.AppendLongValue(total);
        header.AppendText("\r\n");
        SetOtherHeaders(header.AsString());
      }
      
      /// <summary>
      /// Builds the final URL. A relative path gets endpoint + "/v1.0". Unless query options are
      /// skipped, the extra options and any query already in the path are merged into the pending
      /// parameters, then written back as one encoded query. For "/me/drive?x=1" with option
      /// $top=5, the query becomes "?$top=5&amp;x=1".
      /// </summary>
      private void BuildRequestUrl(string path, TextBuffer url) {
        if(!absoluteUrl) {
          url.SetTo(endpoint.AsString());
          url.AppendText("/v1.0");
        }
        url.AppendText(path);
        url.Strip();
        // Continuation links are returned unchanged, so their query is neither re-parsed nor
        // re-encoded.
        if(skipQueryOptions) {
          return;
        }
        for(int index = 0; index < queryOptions.Count; index++) {
          CompareKey option = (CompareKey) queryOptions[index];
          PutQueryParameter(option.GetPrimary(), option.GetSecondary());
        }
        int queryStart = url.IndexOfChar('?');
        if(queryStart > -1) {
          ValueList pairs = new ValueList();
          SplitList(url.TextFrom(queryStart + 1), "&", pairs);
          url.KeepRange(0, queryStart);
          TextBuffer name = new TextBuffer();
          TextBuffer value = new TextBuffer();
          for(int index = 0; index < pairs.GetCount(); index++) {
            name.SetTo(pairs.GetText(index));
            int equals = name.IndexOfChar('=');
            // A pair with the '=' at index 0 (no name) is dropped; a pair with no '=' or with '='
            // as its last character keeps the text before it as the name with an empty value. For
            // "a=1" the name is "a" and the value is "1".
            if(equals >= 0 && equals < (name.CharCount() - 1)) {
              if(equals > 0) {
                value.SetTo(name.TextFrom(equals + 1));
                name.KeepRange(0, equals);
              } else {
                continue;
              }
            } else {
              value.Reset();
              if(equals > 0) name.KeepRange(0, equals);
            }
            // Decoding first prevents an already-encoded value from being encoded a second time
            // when the query is rebuilt below.
            if(decodeQuery) {
              name.UrlDecode();
              value.UrlDecode();
              if(ByteArrayHelper.IsUtf8(value.ToByteArray())) {
                value.SetToUtf8(value.ToByteArray());
              }
            }
            PutQueryParameter(name.AsString(), value.AsString());
          }
        }
        // Parameters are written in list order; the first one gets '?' and the rest '&'.
        for(int index = 0; index < QueryParameterList.Count; index++) {
          CompareKey parameter = (CompareKey) QueryParameterList[index];
          url.AppendCharacter(index > 0 ? '&' : '?');
          url.AppendUrlEncoded(parameter.GetPrimary());
          url.AppendCharacter('=');
          url.AppendUrlEncoded(parameter.GetSecondary());
        }
      }
      
      /// <summary>
      /// Sends one request. An OAuth token is fetched when OAuth is in use, no explicit token is
      /// set, and the request is not marked to omit authorization. With omitAuthorization, the base
      /// token is blanked for this request only and restored afterwards. FinishRequest in the
      /// finally block clears the one-shot flags even if the send throws.
      /// </summary>
      protected internal override void OnData(string path, int method, byte[] data, int length, bool hasBody) {
        if(length < 0) {
          // A negative length means the whole array.
          length = data.Length;
        }
        if(oauth.GetCharsetName() && !omitAuthorization && authorization.CharCount() == 0) {
          if(oauth.IsMonoRuntime()) {
            oauth.AuthorizeRequest(false);
          }
          base.SetAuthorizationToken(oauth.IsAbsoluteTimeout());
        }
        TextBuffer url = new TextBuffer();
        TextBuffer savedAuthorization = new TextBuffer();
        try {
          if(omitAuthorization) {
            savedAuthorization.SetTo(base.GetAuthorizationValue());
            base.SetAuthorizationToken("");
          }
          this.BuildRequestUrl(path, url);
          SetUrl(url.AsString());
          this.SetPostDataRange(data, 0, length);
          this.RunRequest(method, hasBody);
        } finally {
          // Only a non-empty saved token is put back; an empty one needs no restore.
          if(savedAuthorization.CharCount() > 0) {
            base.SetAuthorizationToken(savedAuthorization.AsString());
          }
          if(!InBatch) {
            this.DropRawData();
          }
          this.KeepRawData();
          FinishRequest();
        }
      }
      
      protected internal override void FinishRequest() {
        // Clears the per-request flags so they never leak into the next call.
        skipQueryOptions = absoluteUrl = omitAuthorization = decodeQuery = false;
        base.FinishRequest();
      }
      
      /// <summary>
      /// Turns a response into an exception and always throws. The message is "Server Error [code]:
      /// message" when /json/error/code exists, otherwise "Server Error: message". A response that
      /// cannot be parsed gets a fixed message. Text containing accessDenied, unauthenticated or
      /// Unauthorized gives code 603; anything else gives 600.
      /// </summary>
      protected internal override void OnHeaders(TextBuffer response) {
        TextBuffer message = new TextBuffer();
        base.UpdateDeadline();
        try {
          ResultTree.y(response.AsString());
          ResultTree.cn();
          message.SetTo("Server Error");
          if(base.PathExists("/json/error/code")) {
            message.AppendFormatted(" [%s]: ", new object[] { this.GetTimeoutSeconds() });
          } else {
            message.AppendText(": ");
          }
          ResultTree.H("/json/error/message");
          message.AppendText(ResultTree.cm());
        } catch(System.Exception) {
          message.SetTo("Unable to parse the response error from the received data.");
        }
        if((message.ContainsIgnoreCase("accessDenied")) || (message.ContainsIgnoreCase("unauthenticated")) || (message.ContainsIgnoreCase("Unauthorized"))) {
          throw new CryptoException(603, message.AsString());
        }
        throw new CryptoException(600, message.AsString());
      }
      

      // *
      // * Fired for each DriveList block received.
      // *
      public void FireDriveList(string id, string description, string name, int driveType, string ownerId, string ownerName) {
        if (events != null) {
          events.FireDriveList(id, description, name, driveType, ownerId, ownerName);
        }
      }

      public override void FireFragmentComplete(int fragment, int fragmentCount, bool[] interrupt) {
        if (events != null) {
          events.FireFragmentComplete(fragment, fragmentCount, interrupt);
        }
      }

      // *
      // * Fired for each ResourceList block received.
      // *
      public virtual void FireResourceList(string id, string name, string path, string description, int resourceType, string createdTime, string modifiedTime, long size, string eTag, bool deleted) {
        if (events != null) {
          events.FireResourceList(id, name, path, description, resourceType, createdTime, modifiedTime, size, eTag, deleted);
        }
      }

      /// <summary>
      /// Assigned only in the constructor; null leaves every Fire method without effect.
      /// </summary>
      private IDriveListEvents events = null;


    }
}
