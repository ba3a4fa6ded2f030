namespace CloudStorage2 {
    using System;
    using System.Windows.Forms;

    using CloudStorage2;

    internal class OneDriveClient : XmlNodeProvider, IDriveListEvents, ITransferEvents, ISslEventSink
    {
    
      // ************************************************************************
      // * OneDriveClient Fields.
      // ************************************************************************
      
      private int listDrivesScope;
      private ObjectList drives = new ObjectList();
      
      private ObjectList queryOptions = new ObjectList();
      private bool listShared;
      private int maxResults;
      private ObjectList resources = new ObjectList();
      
      private TextBuffer authorization = new TextBuffer();
      private TextBuffer changesPageUrl = new TextBuffer();
      private TextBuffer copiedResourceId = new TextBuffer();
      private TextBuffer copyPercent = new TextBuffer();
      private TextBuffer copyStatus = new TextBuffer();
      private TextBuffer copyStatusUrl = new TextBuffer();
      private TextBuffer copyToDrive = new TextBuffer();
      private TextBuffer linkScope = new TextBuffer();
      
      private TextBuffer driveId = new TextBuffer();
      private bool renameIfExists = false;
      
      private TextBuffer drivesPageUrl = new TextBuffer();
      private TextBuffer endpoint = new TextBuffer();
      private TextBuffer groupId = new TextBuffer();
      private TextBuffer deltaLink = new TextBuffer();
      private TextBuffer relativePath = new TextBuffer();
      
      private TextBuffer remoteId = new TextBuffer();
      private TextBuffer remotePath = new TextBuffer();
      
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
      
      private OAuthAuthenticator oauth = null;
      
      private TextBuffer conflictBehavior = new TextBuffer();

      private bool decodeQuery;
      private bool omitAuthorization;
      private bool absoluteUrl;
      private bool skipQueryOptions;
      private int lastListMode;

      public OneDriveClient(object owner, object context) : base(owner, context) {
        if (owner is IDriveListEvents) {
          events = (IDriveListEvents) owner;
        }
        oauth = new OAuthAuthenticator(null, context, this);
        oauth.ConfigureSettings("https://login.microsoftonline.com/common/oauth2/v2.0/authorize", "https://login.microsoftonline.com/common/oauth2/v2.0/token", "");
        this.ResetState();
      }
      
      /// <summary>
      /// Restores every setting to its default. OAuth endpoints are reconfigured only when the base
      /// flag c is set.
      /// </summary>
      private void ResetState() {
        decodeQuery = false;
        omitAuthorization = false;
        absoluteUrl = false;
        skipQueryOptions = false;
        lastListMode = -1;
        listDrivesScope = 0;
        listShared = false;
        maxResults = -1;
        renameIfExists = false;
        SetContentType("application/json");
        SetFollowRedirects(1);
        changesPageUrl.Q();
        conflictBehavior.Q();
        copiedResourceId.Q();
        copyPercent.K("0.0");
        copyStatus.Q();
        this.copyStatusUrl.Q();
        copyToDrive.Q();
        linkScope.K("anonymous");
        driveId.Q();
        drives.Clear();
        drivesPageUrl.Q();
        endpoint.K("https://graph.microsoft.com");
        groupId.Q();
        qss.Clear();
        deltaLink.Q();
        this.relativePath.Q();
        remoteId.Q();
        remotePath.Q();
        resources.Clear();
        content.M();
        nextPageUrl.Q();
        uploadUrl.Q();
        searchPageUrl.Q();
        siteId.Q();
        clientCreatedTime.Q();
        clientModifiedTime.Q();
        uploadExpiration.Q();
        authorization.Q();
        if (base.OAuthResetData) {
          oauth.ConfigureSettings("https://login.microsoftonline.com/common/oauth2/v2.0/authorize", "https://login.microsoftonline.com/common/oauth2/v2.0/token", "");
        }
      }
      // ************************************************************************
      // * OneDriveClient Properties.
      // ************************************************************************
      
      public override void SetAuthorizationToken(string value) {
        authorization.K(value);
        base.SetAuthorizationToken(value);
      }
      public override string GetAuthorizationValue() {
        return authorization.R();
      }
      
      public string IsAbsoluteTimeout() {
        return changesPageUrl.R();
      }
      /// <summary>
      /// The delta link and the change-page URL exclude each other: setting one non-empty clears
      /// the other.
      /// </summary>
      public void GetStringLength(string value) {
        if(((CryptoBase)this).GetStringLength(value) > 0 && ((CryptoBase)this).GetStringLength(HasStatus()) > 0) {
          SetPath("");
        }
        changesPageUrl.K(value);
      }
      
      public string GetCodePageMode() {
        return copiedResourceId.R();
      }
      
      public string GetTls13KeyShareGroups() {
        return copyPercent.R();
      }
      
      public string GetError() {
        return copyStatus.R();
      }
      
      public string IsMacOSX() {
        return linkScope.R();
      }
      /// <summary>
      /// The value is trimmed and compared without changing the original input; only "anonymous"
      /// and "organization" are accepted.
      /// </summary>
      public void PathExists(string value) {
        TextBuffer scope = new TextBuffer();
        scope.K(value);
        scope.f();
        if(!scope.Z("anonymous") && !scope.Z("organization")) {
          throw new CryptoException(202, "CreateLinkScope must be set to \"anonymous\" or \"organization\".");
        }
        linkScope.K(scope.R());
      }
      
      public string ChildNodes() {
        return driveId.R();
      }
      public void SetSslServerCaCerts(string value) {
        driveId.K(value);
      }
      public virtual ObjectList GetChildItems() {
        return drives;
      }
      
      public string UpdateIdleMark() {
        return drivesPageUrl.R();
      }
      public void SetPartMarker(string value) {
        drivesPageUrl.K(value);
      }
      
      public string ThrowPendingErrors() {
        return endpoint.R();
      }
      /// <summary>
      /// Trims spaces and a trailing '/' so "/v1.0" can be appended; an empty value restores the
      /// default endpoint.
      /// </summary>
      public void SetTls13SignatureAlgorithms(string value) {
        endpoint.K(value);
        endpoint.D();
        if(endpoint.C() == 0) {
          endpoint.K("https://graph.microsoft.com");
        } else if(endpoint.ll("/")) {
          endpoint.X(0, endpoint.C() - 1);
        }
      }
      
      public int GetLabel() {
        return listDrivesScope;
      }
      public void SetOffset(int value) {
        if(value < 0 || value > 2) {
          throw new CryptoException(202, "ListDrivesScope must be set to 0, 1, or 2.");
        }
        listDrivesScope = value;
      }
      
      public int IsMonoRuntime() {
        return maxResults;
      }
      public void SetConnectTimeout(int value) {
        // Only -1 (no limit) or 1 to 1000 are accepted.
        if(!(value == -1 || value >= 1) || value > 1000) {
          throw new CryptoException(202, "Valid values for MaxResults are -1 or 1-1000 (inclusive).");
        }
        maxResults = value;
      }
      
      public string HasStatus() {
        return deltaLink.R();
      }
      /// <summary>
      /// Same rule as for the change-page URL: only one of the two paging markers is kept.
      /// </summary>
      public void SetPath(string value) {
        if(((CryptoBase)this).GetStringLength(value) > 0 && ((CryptoBase)this).GetStringLength(IsAbsoluteTimeout()) > 0) {
          GetStringLength("");
        }
        deltaLink.K(value);
      }
      
      public ObjectList UpdateDeadline() {
        return queryOptions;
      }
      
      public string GetSyncRoot() {
        return Range.R();
      }
      public void SetLocalCertName(string value) {
        Range.K(value);
      }
      
      public string GetNtlmV2Enabled() {
        return remoteId.R();
      }
      public void Head(string value) {
        remoteId.K(value);
      }
      
      public string GetRemotePath() {
        return remotePath.R();
      }
      public void SetRemotePath(string value) {
        remotePath.K(value);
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
        return content.D();
      }
      public void SetContentBytes(byte[] value) {
        content.W(value);
      }
      
      public string GetNextPageUrl() {
        return nextPageUrl.R();
      }
      public void SetNextPageUrl(string value) {
        nextPageUrl.K(value);
      }
      
      public string GetUploadUrl() {
        return uploadUrl.R();
      }
      public void SetUploadUrl(string value) {
        uploadUrl.K(value);
      }
      
      public string GetSearchQuery() {
        return searchPageUrl.R();
      }
      public void SetSearchQuery(string value) {
        searchPageUrl.K(value);
      }
      
      public string GetSiteId() {
        return siteId.R();
      }
      public void SetSiteId(string value) {
        siteId.K(value);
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
      
      protected internal override string ApplyConfigProperty(ConfigEntry entry) {
        if (entry.HasName("ClientCreatedTime")) {
          if (entry.IsQuery()) return clientCreatedTime.R();
          clientCreatedTime.K(entry.Value());
          return "";
        }
        if (entry.HasName("ClientModifiedTime")) {
          if (entry.IsQuery()) return clientModifiedTime.R();
          clientModifiedTime.K(entry.Value());
          return "";
        }
        if (entry.HasName("CopyStatusUrl")) {
          if (entry.IsQuery()) return this.copyStatusUrl.R();
          this.copyStatusUrl.K(entry.Value());
          return "";
        }
        if (entry.HasName("CopyToDrive") || entry.HasName("CopyToDocumentLibrary")) {
          if (entry.IsQuery()) return copyToDrive.R();
          copyToDrive.K(entry.Value());
          return "";
        }
        if (entry.HasName("CreateLinkScope")) {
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
          if (entry.IsQuery()) return groupId.R();
          groupId.K(entry.Value());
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
          if (entry.IsQuery()) return this.relativePath.R();
          this.relativePath.K(entry.Value());
          return "";
        }
        if (entry.HasName("RenameIfExists")) {
          if (entry.IsQuery()) return GetRenameIfExists() ? "True" : "False";
          SetStatusFlag(entry.AsBool());
          return "";
        }
        // These are read-only and indexed; an index outside the Resources collection throws 605.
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
          if (entry.IsQuery()) return siteId.R();
          siteId.K(entry.Value());
          return "";
        }
        if (entry.HasName("SubSites") && entry.IsQuery()) {
          TextBuffer subSites = new TextBuffer();
          ListSubSites(subSites);
          return subSites.R();
        }
        if (entry.HasName("UploadExpDate")) {
          if (entry.IsQuery()) return uploadExpiration.R();
          uploadExpiration.K(entry.Value());
          return "";
        }
        if (entry.HasName("UsersGroups") && entry.IsQuery()) {
          TextBuffer groups = new TextBuffer();
          ListUserGroups(groups);
          return groups.R();
        }
        if (entry.HasName("Range")) {
          if (entry.IsQuery()) return Range.R();
          Range.K(entry.Text());
          return "";
        }
        if (entry.HasName("UserId")) {
          if (entry.IsQuery()) return userId.R();
          userId.K(entry.Text());
          return "";
        }
        if (entry.HasName("SpecialFolders")) {
          if (entry.IsQuery()) return specialFolder.R();
          specialFolder.K(entry.Text());
          return "";
        }

        if (oauth != null && oauth.IsOAuthPropertyName(entry)) {
          return oauth.GetOAuthProperty(entry);
        }

        // LogLevel is forwarded to the authenticator as well as the base, so both log at the same
        // level.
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
      /// Sends DELETE to the session URL to cancel the upload, then clears the resume state.
      /// </summary>
      public void ResumeUpload() {
        nd(uploadUrl.R(), "ResumeURL must be set before calling this method.");
        decodeQuery = absoluteUrl = omitAuthorization = true;
        a(uploadUrl.R(), 6, "", false);
        uploadUrl.Q();
        uploadExpiration.Q();
        StartByte = 0L;
      }
      
      public void AddQueryOption(string name, string value) {
        H(queryOptions, name, value, false);
      }

      public void SignIn() {
        oauth.AuthorizeRequest(true);
        base.SetAuthorizationToken(oauth.IsAbsoluteTimeout());
      }
      
      public void CopyItem(string parentId, string newName) {
        CheckResourceSelected();
        if (((newName == null || ((CryptoBase)this).GetStringLength(newName) == 0) && (parentId == null || ((CryptoBase)this).GetStringLength(parentId) == 0))) {
          throw new CryptoException(604, "At least one of NewName or ParentId must be specified when calling this method.");
        }
        CopyOrMoveItem(parentId, newName, true);
      }
      
      public string CreateFolder(string folderName) {
        nd(folderName, "FolderName must be specified when calling this method.");
        TextBuffer url = new TextBuffer();
        this.BuildSelectedItemUrl("children", "", url);
        this.UpdateConflictBehavior();
        IsUseCustomAWTEventQueue();
        base.PrimaryTree.cj();
        base.PrimaryTree.S("@microsoft.graph.conflictBehavior", renameIfExists ? "rename" : "fail", 2);
        base.PrimaryTree.S("name", folderName, 2);
        if(clientCreatedTime.C() > 0 || clientModifiedTime.C() > 0) {
          base.PrimaryTree.J("fileSystemInfo");
          base.PrimaryTree.cj();
          AddStringIfPresent("createdDateTime", clientCreatedTime.R(), 2);
          AddStringIfPresent("lastModifiedDateTime", clientModifiedTime.R(), 2);
          base.PrimaryTree.cE();
        }
        base.PrimaryTree.S("folder", "{}", 0);
        base.PrimaryTree.cE();
        l(url.R(), 2, base.PrimaryTree.E());
        base.SetPath("/json/id");
        return this.GetTimeoutSeconds();
      }
      
      public string CreateSharingLink(bool readOnly) {
        CheckResourceSelected();
        TextBuffer url = new TextBuffer();
        this.BuildSelectedItemUrl("createLink", "", url);
        IsUseCustomAWTEventQueue();
        base.PrimaryTree.cj();
        base.PrimaryTree.S("type", readOnly ? "view" : "edit", 2);
        base.PrimaryTree.S("scope", linkScope.R(), 2);
        base.PrimaryTree.cE();
        l(url.R(), 2, base.PrimaryTree.E());
        base.SetPath("/json/link/webUrl");
        return this.GetTimeoutSeconds();
      }
      
      public void DeleteItem() {
        CheckResourceSelected();
        TextBuffer url = new TextBuffer();
        this.BuildSelectedItemUrl("", "", url);
        l(url.R(), 6, "");
      }
      
      /// <summary>
      /// The item is fetched first to check it is a file and to learn its size for the transfer.
      /// </summary>
      public void DownloadItem() {
        CheckResourceSelected();
        ProtectionSettings item = new ProtectionSettings();
        this.FetchItem(GetNtlmV2Enabled(), this.GetRemotePath(), this.relativePath.R(), item);
        if(item.GetKeySize() != 0) {
          throw new CryptoException(607, "The currently selected resource is a folder and cannot be downloaded.");
        }
        DownloadContent(item.GetIterations());
      }
      
      public void StartLatestDelta() {
        GetStringLength("latest");
        ListDeltaChanges();
      }
      
      public void GetDrive() {
        TextBuffer url = new TextBuffer();
        ProfileState drive = new ProfileState();
        BuildDriveUrl(url);
        l(url.R(), 1, "");
        ReadDrive("/json", drive);
        ClearChildItems();
        AddChildItem(drive);
        RaiseDriveList(drive.GetLabel(), drive.GetDescription(), drive.GetName(), drive.GetCount(), drive.GetPath(), drive.GetToken());
      }
      
      public void ListResources() {
        CheckResourceSelected();
        ProtectionSettings item = new ProtectionSettings();
        this.FetchItem(GetNtlmV2Enabled(), this.GetRemotePath(), this.relativePath.R(), item);
        ClearResourceItems();
        AddResourceItem(item);
        FireResourceList(item.GetPrefix(), item.GetChecksum(), item.GetDigest(), item.GetIv(), item.GetKeySize(), item.GetSalt(), item.GetSignature(), item.GetIterations(), item.GetSeed(), item.IsEnabled());
      }
      
      public void ListDeltaChanges() {
        ListItems(0, "");
      }
      
      /// <summary>
      /// A stored page URL continues the drive listing; otherwise the URL depends on
      /// ListDrivesScope: 0 user, 1 group, 2 site.
      /// </summary>
      public void ListDrives() {
        TextBuffer url = new TextBuffer();
        if(drivesPageUrl.C() > 0) {
          absoluteUrl = skipQueryOptions = true;
          url.K(drivesPageUrl.R());
        } else {
          switch(listDrivesScope) {
          case 1:
            if(groupId.C() > 0) {
              url.K("/groups/");
              url.lw(groupId.R());
              url.y("/drives");
            } else {
              url.K("/drives");
            }
            break;
          case 2:
            if(siteId.C() > 0) {
              url.K("/sites/");
              url.lw(siteId.R());
              url.y("/drives");
            } else {
              url.K("/sites/root/drives");
            }
            break;
          default:
            if(userId.C() > 0) {
              url.t("/users/%s/drives", new object[] { userId.R() });
            } else {
              url.K("/me/drives");
            }
            break;
          }
          if(maxResults > 0) {
            ((IEngineOptions) this).E("$top", maxResults);
          }
        }
        l(url.R(), 1, "");
        // Results are kept across pages only when continuing a listing; a first page always starts
        // fresh.
        if(!AccumulatePages || drivesPageUrl.C() == 0) {
          ClearChildItems();
        }
        ReadDrives();
        SetPartMarker(base.PathExists("/json/@odata.nextLink") ? this.GetTimeoutSeconds() : "");
      }
      
      public void ListChildren() {
        ListItems(listShared ? 3 : 1, "");
      }
      
      public void MoveItem(string parentId) {
        CheckResourceSelected();
        Z(parentId, "ParentId must be specified when calling this method.", true);
        CopyOrMoveItem(parentId, "", false);
      }
      
      /// <summary>
      /// Polls the monitor URL without authorization. The two field spellings are both accepted for
      /// the percentage.
      /// </summary>
      public void PollCopyStatus() {
        nd(this.copyStatusUrl.R(), "CopyStatusURL must be set before calling this method.");
        decodeQuery = absoluteUrl = omitAuthorization = true;
        l(this.copyStatusUrl.R(), 1, "");
        if(!this.TryReadValue("/json/percentageComplete", copyPercent) && !this.TryReadValue("/json/percentComplete", copyPercent)) {
          copyPercent.K("0.0");
        }
        if(!this.TryReadValue("/json/status", copyStatus)) {
          copyStatus.Q();
        }
        if(!this.TryReadValue("/json/resourceId", copiedResourceId)) {
          copiedResourceId.Q();
        }
        // A returned resource id means the copy finished, whatever the status field says; a
        // completed copy always reports 100.0.
        if(copiedResourceId.C() > 0) {
          copyStatus.K("completed");
        }
        if(copyStatus.Z("completed")) {
          copyPercent.K("100.0");
        }
      }
      
      public void QueryUploadStatus() {
        nd(uploadUrl.R(), "ResumeURL must be set before calling this method.");
        decodeQuery = absoluteUrl = omitAuthorization = true;
        l(uploadUrl.R(), 1, "");
        ReadUploadStatus();
      }
      
      public void SearchItems(string query) {
        ListItems(2, query);
      }
      // *
      // * Sends a request with an arbitrary HTTP method.
      // *
      public void SendRawRequest(string method, string path, string body) {
        int httpMethod = n(method, 1);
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
        // A path that already starts with the endpoint is sent as an absolute URL; any other path
        // is made relative and gets a leading '/' if it lacks one.
        if(((CryptoBase)this).GetStringLength(path) >= endpoint.C() && CompareIgnoreCasePrefix(endpoint.R(), path, endpoint.C()) == 0) {
          url.K(path);
          absoluteUrl = decodeQuery = true;
        } else {
          if(!(path[0] == '/')) {
            url.J('/');
          }
          url.y(path);
        }
        // The response is captured in full into content, and headers are passed to the completion
        // event when that is enabled.
        this.C(false, -1L, false);
        a(url.R(), httpMethod, body, false);
        M(content, false);
        if(GetCharsetName()) {
          TextBuffer headers = new TextBuffer();
          ns(headers);
          OnComplete(headers);
        }
      }
      
      /// <summary>
      /// The selected item must already be in the Resources collection, where it is matched by id
      /// or else by path. Its metadata is patched, and for a file the new content is then uploaded.
      /// </summary>
      public void UpdateItem() {
        CheckResourceSelected();
        ProtectionSettings item = FindResource(remoteId.R(), remotePath.R());
        if(item == null) {
          TextBuffer message = new TextBuffer();
          message.K("Could not find an item in the Resources collection property");
          message.C(" with the specified resource %s.", new object[] { remoteId.C() > 0 ? "id" : "path" });
          throw new CryptoException(604, message.R());
        }
        UpdateResource(item);
        if(item.GetKeySize() != 0) {
          return;
        }
        ProtectionSettings updated = new ProtectionSettings();
        ReadResource("/json", updated);
        this.UploadFile(updated, false);
      }
      
      public string CreateFile(string fileName) {
        nd(fileName, "FileName must be specified when calling this method.");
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
      /// Backslashes become '/', and exactly one '/' joins the segment to the URL. The first
      /// segment opens the ':' path syntax.
      /// </summary>
      private void AppendPathSegment(string segment, TextBuffer url) {
        if(((CryptoBase)this).GetStringLength(segment) == 0) {
          return;
        }
        TextBuffer part = new TextBuffer();
        part.K(segment);
        part.D();
        part.u("\\\\", "/");
        part.u("\\", "/");
        if(!url.lA(":")) {
          url.J(':');
        }
        if(url.ll("/") && part.lp("/")) {
          part.R(1);
        } else if(!url.ll("/") && !part.lp("/")) {
          url.J('/');
        }
        url.lw(part.R());
      }

      /// <summary>
      /// Drive selection order: drive id, then group, then site, then user, then the signed-in
      /// user.
      /// </summary>
      private void BuildDriveUrl(TextBuffer url) {
        if(driveId.C() > 0) {
          url.K("/drives/");
          url.lw(driveId.R());
        } else if(groupId.C() > 0) {
          url.K("/groups/");
          url.lw(groupId.R());
          url.y("/drive");
        } else if(siteId.C() > 0) {
          url.K("/sites/");
          url.lw(siteId.R());
          url.y("/drive");
        } else {
          if(userId.C() > 0) {
            url.t("/users/%s/drive", new object[] { userId.R() });
          } else {
            url.K("/me/drive");
          }
        }
      }
      
      private void BuildSelectedItemUrl(string action, string childPath, TextBuffer url) {
        BuildItemUrl(action, this.GetNtlmV2Enabled(), this.GetRemotePath(), this.relativePath.R(), childPath, url);
      }
      
      private void BuildItemUrl(string action, string itemId, string itemPath, TextBuffer url) {
        BuildItemUrl(action, itemId, itemPath, "", "", url);
      }
      
      /// <summary>
      /// Item selection order: id (plus an optional relative path), then path under the root, then
      /// special folder, then the root itself. Path segments use the ':' form, and an action after
      /// a path needs a closing ':'. For path "a/b" and action "content" this gives
      /// "/me/drive/root:/a/b:/content".
      /// </summary>
      private void BuildItemUrl(string action, string itemId, string itemPath, string relative, string childPath, TextBuffer url) {
        BuildDriveUrl(url);
        if(((CryptoBase)this).GetStringLength(itemId) > 0) {
          url.y("/items/");
          url.lw(itemId);
          AppendPathSegment(relative, url);
        } else if(((CryptoBase)this).GetStringLength(itemPath) > 0) {
          url.y("/root");
          AppendPathSegment(itemPath, url);
        } else if(specialFolder.C() > 0) {
          url.C("/special/%s", new object[] { specialFolder.R() });
          AppendPathSegment(itemPath, url);
        } else {
          url.y("/root");
        }
        AppendPathSegment(childPath, url);
        if(((CryptoBase)this).GetStringLength(action) > 0) {
          if(url.lA(":")) {
            if(url.ll("/")) {
              url.X(0, url.C() - 1);
            }
            url.J(':');
          }
          if(!url.ll("/")) {
            url.J('/');
          }
          url.y(action);
        }
      }
      
      /// <summary>
      /// Shared by copy (POST .../copy, async) and move (PATCH on the item). The caller's extra
      /// headers are saved and always restored.
      /// </summary>
      private void CopyOrMoveItem(string parentId, string newName, bool copy) {
        TextBuffer url = new TextBuffer();
        TextBuffer requestHeaders = new TextBuffer();
        TextBuffer savedHeaders = new TextBuffer();
        savedHeaders.K(GetOtherHeaders());
        if(copy) {
          requestHeaders.K(GetOtherHeaders());
          if(requestHeaders.C() > 0 && !requestHeaders.ll("\r\n")) {
            requestHeaders.y("\r\n");
          }
          // A copy runs asynchronously: the server answers with a Location monitor URL, which is
          // kept as CopyStatusUrl for PollCopyStatus.
          requestHeaders.y("Prefer: respond-async\r\n");
        }
        this.BuildSelectedItemUrl(copy ? "copy" : "", "", url);
        this.UpdateConflictBehavior();
        IsUseCustomAWTEventQueue();
        base.PrimaryTree.cj();
        base.PrimaryTree.S("@microsoft.graph.conflictBehavior", conflictBehavior.R(), 2);
        if(copy) {
          AddStringIfPresent("name", newName, 2);
        }
        if(((CryptoBase)this).GetStringLength(parentId) > 0) {
          TextBuffer savedDriveId = new TextBuffer();
          TextBuffer parent = new TextBuffer();
          parent.K(parentId);
          base.PrimaryTree.J("parentReference");
          base.PrimaryTree.cj();
          // When copying to another drive, the root id of the target drive has to be resolved, so
          // driveId is swapped for that lookup only and restored even on failure.
          if(copy && copyToDrive.C() > 0) {
            base.PrimaryTree.S("driveId", copyToDrive.R(), 2);
            savedDriveId.K(driveId.R());
            driveId.K(copyToDrive.R());
          }
          try {
            ResolveRootId(parent);
          } finally {
            if(copy && copyToDrive.C() > 0) {
              driveId.K(savedDriveId.R());
            }
          }
          base.PrimaryTree.S("id", parent.R(), 2);
          base.PrimaryTree.cE();
        }
        base.PrimaryTree.cE();
        try {
          SetOtherHeaders(requestHeaders.R());
          l(url.R(), copy ? 2 : 7, base.PrimaryTree.E());
        } finally {
          SetOtherHeaders(savedHeaders.R());
        }
        if(copy) {
          this.copyStatusUrl.K(nG("Location"));
          if(this.copyStatusUrl.C() == 0) {
            throw new CryptoException(600, "Server did not return copy status monitor URL.");
          }
        }
      }
      
      /// <summary>
      /// Downloads /content. A resume offset or a set Range adds a Range header, and the caller's
      /// headers are restored afterwards.
      /// </summary>
      private void DownloadContent(long size) {
        TextBuffer url = new TextBuffer();
        TextBuffer rangeHeaders = new TextBuffer();
        TextBuffer savedHeaders = new TextBuffer();
        TextBuffer range = new TextBuffer();
        savedHeaders.K(GetOtherHeaders());
        try {
          this.BuildSelectedItemUrl("content", "", url);
          nq(true);
          if(StartByte > 0L || Range.C() > 0) {
            rangeHeaders.K(GetOtherHeaders());
            if(rangeHeaders.C() > 0 && !rangeHeaders.ll("\r\n")) {
              rangeHeaders.y("\r\n");
            }
            nP(range);
            rangeHeaders.y("Range: ");
            rangeHeaders.l(range.G());
            rangeHeaders.y("\r\n");
            SetOtherHeaders(rangeHeaders.R());
          }
          J(true, size);
          a(url.R(), 1, "", false);
        } finally {
          SetOtherHeaders(savedHeaders.R());
          this.yM();
        }
        M(content, true);
      }
      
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
      
      private int ParseDriveType(string driveType) {
        if(CompareOrdinal(driveType, "personal") == 0) {
          return 0;
        }
        if(CompareOrdinal(driveType, "business") == 0) {
          return 1;
        }
        return 2;
      }
      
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
      
      protected internal void FetchItem(string itemId, string itemPath, string relative, ProtectionSettings item) {
        TextBuffer url = new TextBuffer();
        BuildItemUrl("", itemId, itemPath, relative, "", url);
        l(url.R(), 1, "");
        ReadResource("/json", item);
      }
      
      /// <summary>
      /// Gathers site ids across all pages into one ';'-separated list. Without a site id it
      /// searches all sites.
      /// </summary>
      private void ListSubSites(TextBuffer result) {
        TextBuffer url = new TextBuffer();
        ValueList ids = new ValueList();
        url.K("/sites");
        if(siteId.C() > 0) {
          url.C("/%s/sites", new object[] { siteId.R() });
        } else {
          R("search", "");
        }
        R("$select", "id");
        l(url.R(), 1, "");
        base.SetPath("/json/value");
        int count = base.GetCodePageMode();
        while(count > 0) {
          for(int index = 1; index <= count; index++) {
            this.AppendIndexedPath("/json/value", index, "/id");
            ids.AddText(this.GetTimeoutSeconds());
          }
          if(this.TryReadValue("/json/@odata.nextLink", url)) {
            absoluteUrl = skipQueryOptions = true;
            l(url.R(), 1, "");
            count = base.GetCodePageMode();
          } else {
            count = 0;
          }
        }
        u(ids, ";", result);
      }
      
      /// <summary>
      /// Only memberships of type group are kept; other directory objects are skipped.
      /// </summary>
      private void ListUserGroups(TextBuffer result) {
        TextBuffer url = new TextBuffer();
        ValueList ids = new ValueList();
        if(userId.C() > 0) {
            url.t("/users/%s/memberOf", new object[] { userId.R() });
        } else {
          url.K("/me/memberOf");
        }
        R("$select", "id");
        l(url.R(), 1, "");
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
            l(url.R(), 1, "");
            count = base.GetCodePageMode();
          } else {
            count = 0;
          }
        }
        u(ids, ";", result);
      }
      
      /// <summary>
      /// Lists delta changes (mode 0), children (1), search results (2) or items shared with me
      /// (3). A stored page URL continues the earlier listing; otherwise the first page is
      /// requested.
      /// </summary>
      private void ListItems(int mode, string query) {
        TextBuffer url = new TextBuffer();
        bool isContinuation = true;
        switch(mode) {
        case 0:
          // The "latest" marker asks for a delta token that starts from now, not for a page URL,
          // so it is turned into a query parameter and cleared.
          if(changesPageUrl.ly("latest")) {
            R("token", "latest");
            changesPageUrl.Q();
          }
          if(changesPageUrl.C() > 0) {
            url.K(changesPageUrl.R());
          } else if(deltaLink.C() > 0) {
            url.K(deltaLink.R());
          } else {
            BuildItemUrl("delta", "", "", url);
            isContinuation = false;
          }
          break;
        case 1:
          if(nextPageUrl.C() > 0) {
            url.K(nextPageUrl.R());
          } else {
            this.BuildSelectedItemUrl("children", "", url);
            isContinuation = false;
          }
          break;
        case 3:
          if(nextPageUrl.C() > 0) {
            url.K(nextPageUrl.R());
          } else {
            if(userId.C() > 0) {
              url.t("/users/%s/drive/sharedWithMe", new object[] { userId.R() });
            } else {
              url.K("/me/drive/sharedWithMe");
            }
            isContinuation = false;
          }
          break;
        case 2:
          if(searchPageUrl.C() > 0) {
            url.K(searchPageUrl.R());
          } else {
            this.BuildSelectedItemUrl("search", "", url);
            url.y("(q='");
            url.lw(query);
            url.y("')");
            isContinuation = false;
          }
          break;
        }
        // $top only goes on first-page requests; continuation links already carry their own
        // paging.
        if(!isContinuation && maxResults > 0) {
          ((IEngineOptions) this).E("$top", maxResults);
        }
        absoluteUrl = skipQueryOptions = isContinuation;
        l(url.R(), 1, "");
        // Results gather across pages only when more results are being read for the same mode; any
        // new listing clears the collection first.
        if(!(AccumulatePages && lastListMode == mode) || !isContinuation) {
          ClearResourceItems();
        }
        this.ReadResources();
        switch(mode) {
        case 0:
          // Setting the next-page link or the delta link clears the other, so only one of them is
          // kept.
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
      
      private void ReadDrives() {
        TextBuffer path = new TextBuffer();
        base.SetPath("/json/value");
        for(int count = base.GetCodePageMode(), index = 1; index <= count; index++) {
          ProfileState drive = new ProfileState();
          path.t("/json/value/[%d]", new object[] { index });
          ReadDrive(path.R(), drive);
          AddChildItem(drive);
          RaiseDriveList(drive.GetLabel(), drive.GetDescription(), drive.GetName(), drive.GetCount(), drive.GetPath(), drive.GetToken());
        }
      }
      
      /// <summary>
      /// The JSON name goes to the description field and the description to the name field. Owner
      /// fields for a group overwrite those for a user when both are present.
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
      
      private void ReadResources() {
        TextBuffer path = new TextBuffer();
        base.SetPath("/json/value");
        for(int count = base.GetCodePageMode(), index = 1; index <= count; index++) {
          ProtectionSettings item = new ProtectionSettings();
          // Items shared with me wrap the real item under remoteItem.
          path.t(listShared ? "/json/value/[%d]/remoteItem" : "/json/value/[%d]", new object[] { index });
          ReadResource(path.R(), item);
          AddResourceItem(item);
          FireResourceList(item.GetPrefix(), item.GetChecksum(), item.GetDigest(), item.GetIv(), item.GetKeySize(), item.GetSalt(), item.GetSignature(), item.GetIterations(), item.GetSeed(), item.IsEnabled());
        }
      }
      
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
        item.SetDigest("");
        if(this.PathExistsWithSuffix(path, "/parentReference/path")) {
          parentPath.K(this.GetTimeoutSeconds());
          // Keeps the part of the parent path after the ':' as the path inside the drive, and the
          // full path becomes that part plus "/" plus the name. For "/drive/root:/Docs" and
          // "a.txt" this gives "/Docs/a.txt".
          item.SetHashValue(parentPath.lO(parentPath.lf(':') + 1));
          if(parentPath.C() > 0) {
            parentPath.t("%s/%s", new object[] { item.GetHashValue(), item.GetChecksum() });
            item.SetDigest(parentPath.R());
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
        // An item with no "file" facet is treated as a folder (1), a file is 0.
        item.SetKeySize(this.PathExistsWithSuffix(path, "/file") ? 0 : 1);
        if(this.PathExistsWithSuffix(path, "/webUrl")) {
          item.SetProvider(this.GetTimeoutSeconds());
        }
        // Picks the first non-empty value among choices 2, 1, 0 in that order; if all are empty, 0
        // stays selected.
        for(int algorithm = 2; algorithm >= 0; algorithm--) {
          item.SetAlgorithm(algorithm);
          if(((CryptoBase)this).GetStringLength(item.GetSelectedValue()) > 0) {
            return;
          }
        }
      }
      
      /// <summary>
      /// Reads the session expiration and the start of the first expected range, and makes that
      /// start the next upload offset. For "26-" the offset becomes 26.
      /// </summary>
      private void ReadUploadStatus() {
        TextBuffer range = new TextBuffer();
        ResultTree.H("/json/expirationDateTime");
        uploadExpiration.K(ResultTree.cm());
        ResultTree.H("/json/nextExpectedRanges/[1]");
        range.K(ResultTree.cm());
        int dash = range.lf('-');
        // A dash at index 0 or no dash at all means the range cannot be used, which counts as a
        // parse failure.
        if(dash > 0) {
          range.X(0, dash);
          StartByte = range.n();
        } else {
          throw new CryptoException(600, "Could not parse upload response.");
        }
      }
      
      /// <summary>
      /// Rename takes precedence over overwrite, and fail is the default when neither is set.
      /// </summary>
      private void UpdateConflictBehavior() {
        conflictBehavior.K(renameIfExists ? "rename" : Overwrite ? "replace" : "fail");
      }
      
      /// <summary>
      /// Creates a resumable upload session and stores its URL and expiration; both values must be
      /// present or the call throws.
      /// </summary>
      private void CreateUploadSession(ProtectionSettings item, bool isNew) {
        TextBuffer url = new TextBuffer();
        TextBuffer requestHeaders = new TextBuffer();
        TextBuffer savedHeaders = new TextBuffer();
        savedHeaders.K(GetOtherHeaders());
        requestHeaders.K(GetOtherHeaders());
        if(requestHeaders.C() > 0 && !requestHeaders.ll("\r\n")) {
          requestHeaders.y("\r\n");
        }
        // For an existing file the stored eTag is sent as If-Match, so the upload fails if the
        // file changed on the server since it was listed.
        if(!isNew && ((CryptoBase)this).GetStringLength(item.GetSeed()) > 0) {
          requestHeaders.C("If-Match: %s\r\n", new object[] { item.GetSeed() });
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
        // Existing files are always replaced, while new files follow the RenameIfExists/overwrite
        // setting.
        base.PrimaryTree.S("@microsoft.graph.conflictBehavior", isNew ? conflictBehavior.R() : "replace", 2);
        if(isNew) {
          base.PrimaryTree.S("name", item.GetChecksum(), 2);
          if(clientCreatedTime.C() > 0 || clientModifiedTime.C() > 0) {
            base.PrimaryTree.J("fileSystemInfo");
            base.PrimaryTree.cj();
            AddStringIfPresent("createdDateTime", clientCreatedTime.R(), 2);
            AddStringIfPresent("lastModifiedDateTime", clientModifiedTime.R(), 2);
            base.PrimaryTree.cE();
          }
        }
        base.PrimaryTree.cE();
        base.PrimaryTree.cE();
        try {
          SetOtherHeaders(requestHeaders.R());
          l(url.R(), 2, base.PrimaryTree.E());
        } finally {
          SetOtherHeaders(savedHeaders.R());
        }
        if(!this.TryReadValue("/json/expirationDateTime", uploadExpiration) || !this.TryReadValue("/json/uploadUrl", uploadUrl)) {
          throw new CryptoException(600, "Failed to create upload session.");
        }
      }
      
      /// <summary>
      /// Replaces the alias "root" with the drive's real root item id, because parentReference
      /// needs an id; any other value passes through unchanged.
      /// </summary>
      private void ResolveRootId(TextBuffer id) {
        if(!id.ly("root")) {
          return;
        }
        TextBuffer url = new TextBuffer();
        BuildDriveUrl(url);
        url.y("/root");
        R("$select", "id");
        l(url.R(), 1, "");
        base.SetPath("/json/id");
        id.K(this.GetTimeoutSeconds());
      }
      
      /// <summary>
      /// Uploads the content to a new or existing file. Empty content gets a plain PUT to /content;
      /// larger content goes through an upload session, either chunked or as a single request.
      /// </summary>
      private void UploadFile(ProtectionSettings item, bool isNew) {
        // Resuming an upload with a non-zero offset requires the session URL kept from the earlier
        // attempt.
        if(UseResumableUpload && StartByte > 0L && uploadUrl.C() == 0) {
          throw new CryptoException(609, "ResumeURL must be set before attempting to resume an upload.");
        }
        
        this.yh();
        TextBuffer tempPath = new TextBuffer();
        bool usedTempFile = false;
        long size = ni(content);
        // Folders are never uploaded, and an existing file with empty content is left unchanged.
        if(item.GetKeySize() != 0 || (size == 0L && !isNew)) {
          return;
        }
        // When content comes from a stream or buffer it is first written to a temporary file so
        // its size is known; the file is deleted in the finally block.
        if((size > 0L || UploadStream != null) && u()) {
          nd(tempPath);
          this.E(tempPath.R(), true, content, UploadStream);
          usedTempFile = true;
          size = nH(tempPath.R());
        }
        TextBuffer savedContentType = new TextBuffer();
        TextBuffer savedHeaders = new TextBuffer();
        int savedFollowRedirects = GetFollowRedirects();
        try {
          savedContentType.K(GetContentType());
          savedHeaders.K(GetOtherHeaders());
          this.yJ();
          qst = true;
          if(size == 0L) {
            TextBuffer url = new TextBuffer();
            this.BuildSelectedItemUrl("content", item.GetChecksum(), url);
            this.UpdateConflictBehavior();
            R("@microsoft.graph.conflictBehavior", conflictBehavior.R());
            SetContentType("application/octet-stream");
            try {
              nX(0L);
              l(url.R(), 5, "");
            } finally {
              this.yQ();
            }
          } else {
            // A new session is created unless a chunked upload is being resumed from a non-zero
            // offset with the existing URL.
            if(!UseResumableUpload || !(StartByte > 0L)) {
              CreateUploadSession(item, isNew);
            }
            SetContentType("application/octet-stream");
            if(UseResumableUpload) {
              // Redirects are turned off for chunked uploads and restored, along with the content
              // type and headers, in the finally block.
              SetFollowRedirects(0);
              this.y(size, content, tempPath.R());
            } else {
              UploadFromFile(size, tempPath.R());
            }
          }
        } finally {
          if(usedTempFile) {
            ny(tempPath.R());
          }
          SetContentType(savedContentType.R());
          SetOtherHeaders(savedHeaders.R());
          SetFollowRedirects(savedFollowRedirects);
          qst = false;
          FinishRequest();
        }
      }
      
      private void CheckResourceSelected() {
        if(remoteId.C() == 0 && remotePath.C() == 0) {
          throw new CryptoException(604, "A resource must be selected using RemoteId or RemotePath before attempting this operation.");
        }
      }
      
      private void UpdateResource(ProtectionSettings item) {
        TextBuffer url = new TextBuffer();
        TextBuffer requestHeaders = new TextBuffer();
        TextBuffer savedHeaders = new TextBuffer();
        TextBuffer parent = new TextBuffer();
        savedHeaders.K(GetOtherHeaders());
        requestHeaders.K(GetOtherHeaders());
        if(requestHeaders.C() > 0 && !requestHeaders.ll("\r\n")) {
          requestHeaders.y("\r\n");
        }
        if(((CryptoBase)this).GetStringLength(item.GetSeed()) > 0) {
          requestHeaders.C("If-Match: %s\r\n", new object[] { item.GetSeed() });
        }
        BuildItemUrl("", item.GetPrefix(), item.GetDigest(), url);
        this.UpdateConflictBehavior();
        IsUseCustomAWTEventQueue();
        base.PrimaryTree.cj();
        base.PrimaryTree.S("@microsoft.graph.conflictBehavior", conflictBehavior.R(), 2);
        base.PrimaryTree.S("name", item.GetChecksum(), 2);
        AddStringIfPresent("description", item.GetIv(), 2);
        parent.K(item.GetNonce());
        ResolveRootId(parent);
        if(parent.C() > 0) {
          base.PrimaryTree.J("parentReference");
          base.PrimaryTree.cj();
          base.PrimaryTree.S("id", parent.R(), 2);
          base.PrimaryTree.cE();
        } else if(((CryptoBase)this).GetStringLength(item.GetHashValue()) > 0) {
          parent.K("/drive/root:");
          parent.y(item.GetHashValue());
          base.PrimaryTree.J("parentReference");
          base.PrimaryTree.cj();
          base.PrimaryTree.S("path", parent.R(), 2);
          base.PrimaryTree.cE();
        }
        if(clientCreatedTime.C() > 0 || clientModifiedTime.C() > 0) {
          base.PrimaryTree.J("fileSystemInfo");
          base.PrimaryTree.cj();
          AddStringIfPresent("createdDateTime", clientCreatedTime.R(), 2);
          AddStringIfPresent("lastModifiedDateTime", clientModifiedTime.R(), 2);
          base.PrimaryTree.cE();
        }
        base.PrimaryTree.cE();
        try {
          SetOtherHeaders(requestHeaders.R());
          l(url.R(), 7, base.PrimaryTree.E());
        } finally {
          SetOtherHeaders(savedHeaders.R());
        }
        if(clientCreatedTime.C() > 0) {
          item.SetPrimaryValue(clientCreatedTime.R());
        }
        if(clientModifiedTime.C() > 0) {
          item.SetSecondaryValue(clientModifiedTime.R());
        }
      }
      
      /// <summary>
      /// Sends the whole file in one PUT. The range covers the full size, for example "bytes
      /// 0-9/10" for 10 bytes.
      /// </summary>
      private void UploadFromFile(long size, string path) {
        SetContentRange(0L, size - 1L, size);
        bool loaded = nB(path);
        // If the file loaded into memory but holds no bytes, nothing is sent.
        if(loaded && content.f() == 0) {
          return;
        }
        try {
          nX(size);
          decodeQuery = absoluteUrl = omitAuthorization = true;
          if(loaded) {
            OnData(uploadUrl.R(), 5, content.D(), content.f(), true);
          } else {
            l(uploadUrl.R(), 5, "");
          }
        } finally {
          this.yQ();
        }
      }
      
      /// <summary>
      /// Sends one chunk of a resumable upload; the Content-Range starts at the current offset.
      /// With offset 0, a 327680-byte chunk and a total of 1000000, the header reads "bytes
      /// 0-327679/1000000".
      /// </summary>
      protected internal override void UploadChunk(ByteBuffer chunk, long total) {
        decodeQuery = absoluteUrl = omitAuthorization = true;
        SetContentRange(StartByte, StartByte + chunk.f() - 1L, total);
        OnData(uploadUrl.R(), 5, chunk.D(), chunk.f(), true);
        // The offset is set to the given total first, then replaced by the server's next expected
        // range when it answers 202 (upload still incomplete).
        StartByte = total;
        TextBuffer status = new TextBuffer();
        status.K(GetStatusLine());
        if(status.lA("202")) {
          ReadUploadStatus();
        }
      }
      
      /// <summary>
      /// This replaces the other headers entirely with the Content-Range line; callers restore the
      /// saved headers afterwards.
      /// </summary>
      private void SetContentRange(long first, long last, long total) {
        TextBuffer header = new TextBuffer();
        header.y("Content-Range: bytes ");
        header.M(first);
        header.J('-');
        header.M(last);
        header.J('/');
        header.M(total);
        header.y("\r\n");
        SetOtherHeaders(header.R());
      }
      
      /// <summary>
      /// Relative paths get the endpoint plus the "/v1.0" prefix; absolute URLs such as next-page
      /// links are used as given.
      /// </summary>
      private void BuildRequestUrl(string path, TextBuffer url) {
        if(!absoluteUrl) {
          url.K(endpoint.R());
          url.y("/v1.0");
        }
        url.y(path);
        url.v();
        // Continuation links already carry their full query, so neither user query options nor the
        // parsed parameters are added again.
        if(skipQueryOptions) {
          return;
        }
        for(int index = 0; index < queryOptions.Count; index++) {
          CompareKey option = (CompareKey) queryOptions[index];
          R(option.GetPrimary(), option.GetSecondary());
        }
        // Any query already in the path is split off and re-added as parameters, so it merges with
        // the added options into one '?...&...' string.
        int queryStart = url.lf('?');
        if(queryStart > -1) {
          ValueList pairs = new ValueList();
          K(url.lO(queryStart + 1), "&", pairs);
          url.X(0, queryStart);
          TextBuffer name = new TextBuffer();
          TextBuffer value = new TextBuffer();
          for(int index = 0; index < pairs.GetCount(); index++) {
            name.K(pairs.GetText(index));
            int equals = name.lf('=');
            // A pair with the '=' at index 0 (no name) is dropped; a pair with no '=' or with '='
            // as its last character keeps the text before it as the name with an empty value. For
            // "a=1" the name is "a" and the value is "1".
            if(equals >= 0 && equals < (name.C() - 1)) {
              if(equals > 0) {
                value.K(name.lO(equals + 1));
                name.X(0, equals);
              } else {
                continue;
              }
            } else {
              value.Q();
              if(equals > 0) name.X(0, equals);
            }
            // Values from pre-signed URLs are URL-decoded here because they are encoded again when
            // the query string is rebuilt below.
            if(decodeQuery) {
              name.GR();
              value.GR();
              if(ByteArrayHelper.bk(value.G())) {
                value.D(value.G());
              }
            }
            R(name.R(), value.R());
          }
        }
        // The first parameter gets '?' and the rest '&'. For "$top"=5 and "token"="latest" this
        // gives "?$top=5&token=latest".
        for(int index = 0; index < qss.Count; index++) {
          CompareKey parameter = (CompareKey) qss[index];
          url.J(index > 0 ? '&' : '?');
          url.lw(parameter.GetPrimary());
          url.J('=');
          url.lw(parameter.GetSecondary());
        }
      }
      
      /// <summary>
      /// Shared send path for every request; a negative length means the whole data array is sent.
      /// </summary>
      protected internal override void OnData(string path, int method, byte[] data, int length, bool hasBody) {
        if(length < 0) {
          length = data.Length;
        }
        // Signs in lazily when OAuth is in use and no explicit Authorization value was set, but
        // never for requests marked to omit authorization.
        if(oauth.GetCharsetName() && !omitAuthorization && authorization.C() == 0) {
          if(oauth.IsMonoRuntime()) {
            oauth.AuthorizeRequest(false);
          }
          base.SetAuthorizationToken(oauth.IsAbsoluteTimeout());
        }
        TextBuffer url = new TextBuffer();
        TextBuffer savedAuthorization = new TextBuffer();
        try {
          // Requests to pre-signed URLs (upload session, copy monitor) must go out without the
          // bearer token; the value is stashed and put back in the finally block.
          if(omitAuthorization) {
            savedAuthorization.K(base.GetAuthorizationValue());
            base.SetAuthorizationToken("");
          }
          this.BuildRequestUrl(path, url);
          SetUrl(url.R());
          this.SetPostDataRange(data, 0, length);
          this.t(method, hasBody);
        } finally {
          // Only a non-empty saved value is restored, so when nothing was stashed the token stays
          // as it is.
          if(savedAuthorization.C() > 0) {
            base.SetAuthorizationToken(savedAuthorization.R());
          }
          // While an upload is in progress the upload state is kept across the chunk requests
          // instead of being reset after each one.
          if(!qst) {
            this.yJ();
          }
          this.ya();
          FinishRequest();
        }
      }
      
      /// <summary>
      /// Clears the one-shot request flags after every request, so a flag set for one call
      /// (absolute URL, no auth, decoded query, no query options) never leaks into the next;
      /// callers set them just before their own request.
      /// </summary>
      protected internal override void FinishRequest() {
        skipQueryOptions = absoluteUrl = omitAuthorization = decodeQuery = false;
        base.FinishRequest();
      }
      
      /// <summary>
      /// Turns an error response into an exception. Error code 603 is used when the message
      /// mentions access or authentication problems, and 600 otherwise.
      /// </summary>
      protected internal override void OnHeaders(TextBuffer response) {
        TextBuffer message = new TextBuffer();
        base.UpdateDeadline();
        try {
          ResultTree.y(response.R());
          ResultTree.cn();
          message.K("Server Error");
          if(base.PathExists("/json/error/code")) {
            message.C(" [%s]: ", new object[] { this.GetTimeoutSeconds() });
          } else {
            message.y(": ");
          }
          ResultTree.H("/json/error/message");
          message.y(ResultTree.cm());
        } catch(System.Exception) {
          message.K("Unable to parse the response error from the received data.");
        }
        if((message.lA("accessDenied")) || (message.lA("unauthenticated")) || (message.lA("Unauthorized"))) {
          throw new CryptoException(603, message.R());
        }
        throw new CryptoException(600, message.R());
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

      private IDriveListEvents events = null;


    }
}
