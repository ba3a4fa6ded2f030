/*
 * Talks to the Drive v3 REST API for a host component, covering files and folders, revisions,
 * permissions, shared drives, the changes feed, downloads, exports and uploads. Public methods
 * check their arguments and queue query parameters. Many also build a JSON body in PrimaryTree,
 * then pass a relative path and a method code to SendRequestBody. OnData adds authorization from
 * the OAuth helper, builds the full URL with BuildRequestUrl and runs the request. Responses are
 * read back by path, such as /json/files/[1]/id, into record objects kept in the resource,
 * permission, change and shared-drive lists, and each parsed item is forwarded to the owner's
 * event sink. Page tokens kept in fields carry paging from one call to the next, and
 * AccumulatePages decides whether a new page appends to a list or replaces it.
 */
using System;
using System.Text;

namespace CloudStorage2
{
    /// <summary>
    ///   Internal class implementing the Google Drive (REST) API v3. It's where most of the core operations of the product are implemented.
    /// </summary>
    internal class DriveClient : XmlNodeProvider, IChangeListEvents, ITransferEvents, ISslEventSink
	{
		/// <summary>
		/// When true, CreateFolder copies description and starred from the first Resources entry
		/// into the new folder, along with its created and modified times unless client times are
		/// set.
		/// </summary>
		private bool includeFolderProperties;
		private bool includeItemsFromAllDrives;
		/// <summary>
		/// 0 lists everything, 1 adds a q filter that excludes the folder MIME type, and 2 adds one
		/// that keeps only folders; SetListResourcesMode rejects any other value.
		/// </summary>
		private int listResourcesMode;
		/// <summary>
		/// Chooses the corpora value in GetCorporaName: 0 user, 1 domain, 2 drive (which also needs
		/// sharedDriveId) and 3 allDrives.
		/// </summary>
		private int listResourcesScope;
		/// <summary>
		/// The max* page sizes use -1 to mean no pageSize parameter is sent; their setters
		/// otherwise accept 1 up to 100 or 1000.
		/// </summary>
		private int maxPermissionResults;
		private int maxResults;
		private int maxRevisionResults;
		private int maxSharedDriveResults;
		/// <summary>
		/// Set by ListResourcesInternal from the response's incompleteSearch field, and readable
		/// only through the SearchIncomplete setting.
		/// </summary>
		private bool searchIncomplete;
		private bool transferOwnership;
		private bool useDomainAdminAccess;
		/// <summary>
		/// OAuth helper configured in the constructor; OnData asks it for a token only while no
		/// explicit authorization has been set.
		/// </summary>
		private OAuthAuthenticator authenticator;
		/// <summary>
		/// When true, BuildRequestUrl leaves out hostUrl, so the path is used as the whole URL, as
		/// with the upload resume URL; FinishRequest turns it off again.
		/// </summary>
		private bool useAbsoluteUrl;
		/// <summary>
		/// Stops FinishRequest from resetting state between the two requests that ExportFile makes.
		/// </summary>
		private bool keepRequestOpen;
		private SessionRecord aboutInfo = new SessionRecord();
		private ObjectList changes = new ObjectList();
		private ObjectList childResources = new ObjectList();
		private ObjectList permissions = new ObjectList();
		private ObjectList queryFilters = new ObjectList();
		private ObjectList resources = new ObjectList();
		private ObjectList sharedDrives = new ObjectList();
		/// <summary>
		/// Token given through SetAuthorizationToken; while it is non-empty, OnData doesn't fetch
		/// one from the authenticator.
		/// </summary>
		private TextBuffer authorization = new TextBuffer();
		/// <summary>
		/// Changes-feed page token; it is never non-empty at the same time as a non-empty
		/// startPageToken, because each setter clears the other.
		/// </summary>
		private TextBuffer changesPageToken = new TextBuffer();
		private TextBuffer childPageToken = new TextBuffer();
		/// <summary>
		/// Export format settings hold an extension, optionally with a leading dot, or the form
		/// 'extension,mimeType'; ResolveExportFormat reads them.
		/// </summary>
		private TextBuffer docsExportFormat = new TextBuffer();
		private TextBuffer drawingsExportFormat = new TextBuffer();
		private TextBuffer sheetsExportFormat = new TextBuffer();
		private TextBuffer slidesExportFormat = new TextBuffer();
		private TextBuffer startPageToken = new TextBuffer();
		private TextBuffer permissionsPageToken = new TextBuffer();
		/// <summary>
		/// Holds upload data set through SetUploadBuffer, and receives downloaded or exported
		/// content when no local file or stream is used.
		/// </summary>
		private ByteBuffer transferBuffer = new ByteBuffer();
		private TextBuffer resourcesPageToken = new TextBuffer();
		private TextBuffer revisionsPageToken = new TextBuffer();
		/// <summary>
		/// Location returned when an upload session is created; later chunks and status queries are
		/// sent to this absolute URL.
		/// </summary>
		private TextBuffer resumeUrl = new TextBuffer();
		private TextBuffer sharedDriveId = new TextBuffer();
		private TextBuffer sharedDrivesPageToken = new TextBuffer();
		/// <summary>
		/// 'default' makes SetFieldsParameter send each call's own field list, '*' comes from
		/// IncludeAllFields, and any other value is sent as given.
		/// </summary>
		private TextBuffer requestedFields = new TextBuffer();
		/// <summary>
		/// Client-supplied times sent as createdTime and modifiedTime; when set, they take the
		/// place of times copied from a stored record.
		/// </summary>
		private TextBuffer clientCreatedTime = new TextBuffer();
		private TextBuffer clientModifiedTime = new TextBuffer();
		/// <summary>
		/// When non-empty, the metadata, download, delete and metadata-only update calls target
		/// /revisions/{revisionId} of the file instead of the file itself.
		/// </summary>
		private TextBuffer revisionId = new TextBuffer();
		/// <summary>
		/// The owner cast to IChangeListEvents, or null; the Fire methods forward to it only when
		/// it is present.
		/// </summary>
		private IChangeListEvents eventSink = null;
		/// <summary>
		/// Base URL that BuildRequestUrl joins to relative paths; one trailing slash is dropped
		/// before joining.
		/// </summary>
		private TextBuffer hostUrl = new TextBuffer();

#region Internal Functions

		/// <summary>
		/// The owner becomes the event sink only if it implements IChangeListEvents. The
		/// authenticator is given the authorization endpoint, the token endpoint and the drive
		/// scope before defaults are applied.
		/// </summary>
		public DriveClient(object owner, object context) : base(owner, context)
		{
			if (owner is IChangeListEvents) eventSink = (IChangeListEvents) owner;
			authenticator = new OAuthAuthenticator(null, context, this);
			authenticator.ConfigureSettings("https://accounts.google.com/o/oauth2/auth", "https://accounts.google.com/o/oauth2/token", "https://www.googleapis.com/auth/drive");
			authenticator.IsMacOSX().SetOfflineAccessMode(1);
			InitializeDefaults();
		}

		/// <summary>
		/// Returns every setting, list and token to its starting value; ResetConnectionState uses
		/// it too. The OAuth endpoints are configured again only when OAuthResetData is true.
		/// </summary>
		private void InitializeDefaults()
		{
			useAbsoluteUrl = false;
			includeFolderProperties = false;
			includeItemsFromAllDrives = true;
			listResourcesMode = 0;
			listResourcesScope = 0;
			maxPermissionResults = -1;
			maxResults = -1;
			maxSharedDriveResults = -1;
			searchIncomplete = false;
			keepRequestOpen = false;
			transferOwnership = false;
			useDomainAdminAccess = false;
			maxRevisionResults = -1;
			SetContentType("application/json");
			aboutInfo.Reset();
			changes.Clear();
			childResources.Clear();
			changesPageToken.Reset();
			childPageToken.Reset();
			// Document, drawing, spreadsheet and presentation exports default to docx, png, xlsx
			// and pptx.
			docsExportFormat.SetTo("docx");
			drawingsExportFormat.SetTo("png");
			sheetsExportFormat.SetTo("xlsx");
			slidesExportFormat.SetTo("pptx");
			hostUrl.SetTo("https://www.googleapis.com");
			startPageToken.Reset();
			permissions.Clear();
			permissionsPageToken.Reset();
			queryFilters.Clear();
			resources.Clear();
			transferBuffer.Empty();
			resourcesPageToken.Reset();
			requestedFields.SetTo("default");
			resumeUrl.Reset();
			sharedDriveId.Reset();
			sharedDrives.Clear();
			sharedDrivesPageToken.Reset();
			clientCreatedTime.Reset();
			clientModifiedTime.Reset();
			revisionsPageToken.Reset();
			revisionId.Reset();
			authorization.Reset();
			if (OAuthResetData)
			authenticator.ConfigureSettings("https://accounts.google.com/o/oauth2/auth", "https://accounts.google.com/o/oauth2/token", "https://www.googleapis.com/auth/drive");
		}

		public new SessionRecord IsUseCustomAWTEventQueue() { return aboutInfo; }

		/// <summary>
		/// Stores the token here as well as in the base, so OnData sees it and skips the
		/// authenticator.
		/// </summary>
		public override void SetAuthorizationToken(string value) { authorization.SetTo(value); base.SetAuthorizationToken(value); }
		public override string GetAuthorizationValue() { return authorization.AsString(); }

		public new string GetTls13KeyShareGroups() { return changesPageToken.AsString(); }
		/// <summary>
		/// Sets the changes page token. A non-empty value clears a non-empty start token through
		/// SetSslServerCaCerts(""), and the empty argument keeps the two setters from calling each
		/// other again.
		/// </summary>
		public new void ParseLong(string value)
		{
			if (((CryptoBase)this).GetStringLength(value) > 0 && ((CryptoBase)this).GetStringLength(UpdateIdleMark()) > 0) {
				SetSslServerCaCerts("");
			}
			changesPageToken.SetTo(value);
		}
		
		public new string IsWindowsPlatform() { return childPageToken.AsString(); }
		public new void SetThreadCulture(string value) { childPageToken.SetTo(value); }

		public ObjectList GetChangeList() { return changes; }
		public new ObjectList IsUseMasterThread() { return childResources; }
		public new int IsAbsoluteTimeout() { return listResourcesMode; }
		public void SetListResourcesMode(int value)
		{
			if (value < 0 || value > 2)
				throw new CryptoException(202, "ListResourcesMode must be set to 0, 1, or 2.");
			listResourcesMode = value;
		}
		public new int GetSyncRoot() { return listResourcesScope; }
		public void SetListResourcesScope(int value)
		{
			if (value < 0 || value > 3)
				throw new CryptoException(202, "ListResourcesScope must be set to 0, 1, 2, or 3.");
			listResourcesScope = value;
		}
		public new int HasStatus() { return maxPermissionResults; }
		/// <summary>
		/// Accepts -1 or 1 to 100; for example, 0 and 101 both throw error 202.
		/// </summary>
		public new void OnIdleTimeoutChanged(int value)
		{
			if ((value != -1 && value < 1) || value > 100)
				throw new CryptoException(202, "Valid values for MaxPermissionResults are -1 or 1-100 (inclusive).");
			maxPermissionResults = value;
		}
		public new int GetCodePage() { return maxResults; }
		/// <summary>
		/// Accepts -1 or 1 to 1000; any other value throws 202 and leaves the old value in place.
		/// </summary>
		public void SetMaxResults(int value)
		{
			if ((value != -1 && value < 1) || value > 1000)
				throw new CryptoException(202, "Valid values for MaxResults are -1 or 1-1000 (inclusive).");
			maxResults = value;
		}
		public new void SetLocalCertName(string value) { revisionsPageToken.SetTo(value); }
		public new int IsSynchronizeEvents() { return maxSharedDriveResults; }
		public void SetMaxSharedDriveResults(int value)
		{
			if ((value != -1 && value < 1) || value > 100)
				throw new CryptoException(202, "Valid values for MaxSharedDriveResults are -1 or 1-100 (inclusive).");
			maxSharedDriveResults = value;
		}
		public new string UpdateIdleMark() { return startPageToken.AsString(); }
		/// <summary>
		/// Sets the start page token. A non-empty value clears a non-empty changes token, so that
		/// ListChanges later resumes from this token.
		/// </summary>
		public new void SetSslServerCaCerts(string value)
		{
			if (((CryptoBase)this).GetStringLength(value) > 0 && ((CryptoBase)this).GetStringLength(GetTls13KeyShareGroups()) > 0) {
				ParseLong("");
			}
			startPageToken.SetTo(value);
		}
		public new string GetTls13SupportedGroupsList() { return permissionsPageToken.AsString(); }
		public void SetPermissionsPageToken(string value) { permissionsPageToken.SetTo(value); }
		public new ObjectList ThrowPendingErrors() { return permissions; }
		public ObjectList GetFilterList() { return queryFilters; }
		public byte[] GetUploadBuffer() { return transferBuffer.ToBytes(); }
		public void SetUploadBuffer(byte[] value) { transferBuffer.SetContent(value); }
		public string GetFolderPageToken() { return resourcesPageToken.AsString(); }
		public void SetFolderPageToken(string value) { resourcesPageToken.SetTo(value); }
		public ObjectList GetResourceList() { return resources; }
		public string GetResumeUrl() { return resumeUrl.AsString(); }
		public new void HasPath(string value) { resumeUrl.SetTo(value); }
		public string GetSharedDriveId() { return sharedDriveId.AsString(); }
		public new void SetDescription(string value) { sharedDriveId.SetTo(value); }
		public string GetSharedDrivesPageToken() { return sharedDrivesPageToken.AsString(); }
		public new void SetTls13SupportedGroupsList(string value) { sharedDrivesPageToken.SetTo(value); }
		public ObjectList GetSharedDriveList() { return sharedDrives; }
		public AuthorizationRequest GetAuthenticator() { return authenticator.IsMacOSX(); }
		/// <summary>
		/// The base state is reset first, and then all of this client's settings return to their
		/// defaults.
		/// </summary>
		public override void ResetConnectionState() { base.ResetConnectionState(); InitializeDefaults(); }

		
		/// <summary>
		/// Handles named settings. A query returns the current value; otherwise the entry's value
		/// is stored and an empty string is returned. Names not listed here go to the authenticator
		/// when it claims them, and to the base otherwise.
		/// </summary>
		protected internal override string ApplyConfigProperty(ConfigEntry entry)
		{
			if (entry.HasName("ClientCreatedTime")) {
				if (entry.IsQuery())
					return clientCreatedTime.AsString();
				clientCreatedTime.SetTo(entry.Value());
			}  else if (entry.HasName("ClientModifiedTime")) {
				if (entry.IsQuery())
					return clientModifiedTime.AsString();
				clientModifiedTime.SetTo(entry.Value());
			}  else if (entry.HasName("DocsExportFormat")) {
				if (entry.IsQuery())
					return docsExportFormat.AsString();
				docsExportFormat.SetTo(entry.Value());
			}  else if (entry.HasName("DrawingsExportFormat")) {
				if (entry.IsQuery())
					return drawingsExportFormat.AsString();
				drawingsExportFormat.SetTo(entry.Value());
			}  else if (entry.HasName("HostName") || entry.HasName("URL")) {
				if (entry.IsQuery())
					return hostUrl.AsString();
				hostUrl.SetTo(entry.Value());
			}  else if (entry.HasName("IconLink") && entry.IsQuery()) {
				int index = entry.Index();
				if (index < 0 || index >= resources.Count)
					throw new CryptoException(605, "Invalid index.");
				return ((DetailRecord) resources[index]).GetEditor();
			}  else if (entry.HasName("IncludeFolderProperties")) {
				if (entry.IsQuery())
					return includeFolderProperties ? "True" : "False";
				includeFolderProperties = entry.AsBool();
			}  else if (entry.HasName("IncludeItemsFromAllDrives")) {
				if (entry.IsQuery())
					return includeItemsFromAllDrives ? "True" : "False";
				includeItemsFromAllDrives = entry.AsBool();
			}  else if (entry.HasName("ListResourcesMode")) {
				if (entry.IsQuery())
					return IsAbsoluteTimeout().ToString();
				SetListResourcesMode(entry.AsInt());
			}  else if (entry.HasName("ListResourcesScope")) {
				if (entry.IsQuery())
					return GetSyncRoot().ToString();
				SetListResourcesScope(entry.AsInt());
			}  else if (entry.HasName("MaxPermissionResults")) {
				if (entry.IsQuery())
					return HasStatus().ToString();
				OnIdleTimeoutChanged(entry.AsInt());
			}  else if (entry.HasName("MaxResults")) {
				if (entry.IsQuery())
					return GetCodePage().ToString();
				SetMaxResults(entry.AsInt());
			}  else if (entry.HasName("MaxSharedDriveResults")) {
				if (entry.IsQuery())
					return IsSynchronizeEvents().ToString();
				SetMaxSharedDriveResults(entry.AsInt());
			}  else if (entry.HasName("NormalizedFileName") && entry.IsQuery()) {
				int index2 = entry.Index();
				if (index2 < 0 || index2 >= resources.Count)
					throw new CryptoException(605, "Invalid index.");
				TextBuffer normalizeName = new TextBuffer();
				GetNormalizedFileName((DetailRecord) resources[index2], normalizeName);
				return normalizeName.AsString();
			}  else if (entry.HasName("ResourceKey") && entry.IsQuery()) {
				int index3 = entry.Index();
				if (index3 < 0 || index3 >= resources.Count)
					throw new CryptoException(605, "Invalid index.");
				return ((DetailRecord) resources[index3]).GetUrl();
			}  else if (entry.HasName("SearchIncomplete") && entry.IsQuery()) {
				return searchIncomplete.ToString();
			}  else if (entry.HasName("SharedDriveId")) {
				if (entry.IsQuery())
					return GetSharedDriveId();
				this.SetDescription(entry.Value());
			}  else if (entry.HasName("SheetsExportFormat")) {
				if (entry.IsQuery())
					return sheetsExportFormat.AsString();
				sheetsExportFormat.SetTo(entry.Value());
			}  else if (entry.HasName("SlidesExportFormat")) {
				if (entry.IsQuery())
					return slidesExportFormat.AsString();
				slidesExportFormat.SetTo(entry.Value());
			}  else if (entry.HasName("TransferOwnership")) {
				if (entry.IsQuery())
					return transferOwnership ? "True" : "False";
				transferOwnership = entry.AsBool();
			}  else if (entry.HasName("UseDomainAdminAccess")) {
				if (entry.IsQuery())
					return useDomainAdminAccess ? "True" : "False";
				useDomainAdminAccess = entry.AsBool();
			} else if (entry.HasName("IncludeAllFields")) {
				if (entry.IsQuery())
					return requestedFields.EqualsIgnoreCase("*") ? "True" : "False";
				if (entry.AsBool())
					requestedFields.SetTo("*");
				else
					requestedFields.SetTo("default");
			}  else if (entry.HasName("RequestedFields")) {
				if (entry.IsQuery())
					return requestedFields.AsString();
				requestedFields.SetTo(entry.Value());
			}  else if (entry.HasName("RevisionId")) {
				if (entry.IsQuery())
					return revisionId.AsString();
				revisionId.SetTo(entry.Value());
			}  else {
				if (authenticator != null && authenticator.IsOAuthPropertyName(entry)) {
					return authenticator.GetOAuthProperty(entry);
				} else if (entry.HasName("LogLevel")) {
					if (entry.IsQuery())
						return base.ApplyConfigProperty(entry);
					authenticator.GetOAuthProperty(entry);
					return base.ApplyConfigProperty(entry);
				}  else
					return base.ApplyConfigProperty(entry);
			}
			return "";
		}

		/// <summary>
		/// Adds the given comma-separated folders as extra parents of the resource and removes
		/// none.
		/// </summary>
		public void AddFileFilter(string resourceId, string folderIds)
		{
			EnsureValue(resourceId, "Must specify a resource Id when calling this method.", true);
			UpdateParents(resourceId, "", folderIds);
		}

		/// <summary>
		/// Queues a query entry. In MergeQueryParameters, entries named q are ANDed with the built
		/// query, and other entries are added as plain parameters.
		/// </summary>
		public void AddFilterClause(string name, string value)
		{
			PutEntry(queryFilters, name, value, false);
		}

		/// <summary>
		/// Creates a shared-drive permission for a user (0) or a group (1); the owner role, 3, is
		/// rejected. Returns the id read from /json/id of the response.
		/// </summary>
		public string CreateSharedDrivePermission(string driveId, int role, int permissionType, string email)
		{
			EnsureValue(driveId, "Must specify a shared drive Id when calling this method.", true);
			EnsureValue(email, "Must specify an email when calling this method.");
			if (role < 0 || role > 5 || role == 3)
				throw new CryptoException(202, "Invalid role, must be 0, 1, 2, 4, or 5.");
			if (permissionType < 0 || permissionType > 1)
				throw new CryptoException(202, "Invalid permission type, must be 0 or 1.");
			// Total 1 marks a create for ApplyPermission; Failed carries the role, Skipped the
			// type and Second the email.
			CounterRecord permission = new CounterRecord();
			permission.SetFailed(role);
			permission.SetSkipped(permissionType);
			permission.SetSecond(email);
			permission.SetTotal(1);
			ApplyPermission(driveId, permission);
			SetPath("/json/id");
			return this.GetTimeoutSeconds();
		}

		/// <summary>
		/// Makes the authenticator authorize with a true argument and hands its result to the base
		/// as the token.
		/// </summary>
		public void RefreshAccessToken()
		{
			authenticator.AuthorizeRequest(true);
			base.SetAuthorizationToken(authenticator.IsAbsoluteTimeout());
		}

		/// <summary>
		/// POSTs to /files/{id}/copy with the new name, the optional parents and
		/// ClientModifiedTime, then returns the new id from /json/id.
		/// </summary>
		public string CopyFile(string resourceId, string newName, string parentIds)
		{
			EnsureValue(resourceId, "Must specify a resource Id when calling this method.", true);
			EnsureValue(newName, "Must specify a new name when calling this method.");
			TextBuffer url = new TextBuffer();
			ValueList parentList = new ValueList();
			url.SetTo("/drive/v3/files");
			url.AppendCharacter('/');
			url.AppendUrlEncoded(resourceId);
			url.AppendText("/copy");
			// The comma-separated parent ids become a JSON array; AddArrayIfPresent receives the
			// list even when it is empty.
			SplitList(parentIds, ",", parentList);
			PutQueryParameter("supportsAllDrives", "true");
			base.IsUseCustomAWTEventQueue();
			PrimaryTree.cj();
			AddStringValue("name", newName);
			this.AddArrayIfPresent("parents", parentList, 2);
			AddStringIfPresent("modifiedTime", clientModifiedTime.AsString(), 2);
			PrimaryTree.cE();
			SendRequestBody(url.AsString(), 2, PrimaryTree.E());
			SetPath("/json/id");
			return this.GetTimeoutSeconds();
		}

		/// <summary>
		/// Creates a folder by POST to /drive/v3/files with the folder MIME type, and returns its
		/// id from the response.
		/// </summary>
		public string CreateFolder(string name, string parentIds)
		{
			EnsureValue(name, "Must specify a name when calling this method.");
			ValueList parentList = new ValueList();
			SplitList(parentIds, ",", parentList);
			PutQueryParameter("supportsAllDrives", "true");
			base.IsUseCustomAWTEventQueue();
			PrimaryTree.cj();
			AddStringValue("kind", "drive#file");
			AddStringValue("name", name);
			AddStringValue("mimeType", "application/vnd.google-apps.folder");
			this.AddArrayIfPresent("parents", parentList, 2);
			AddStringIfPresent("createdTime", clientCreatedTime.AsString(), 2);
			AddStringIfPresent("modifiedTime", clientModifiedTime.AsString(), 2);
			if (includeFolderProperties && resources.Count > 0) {
				DetailRecord firstMeta = (DetailRecord) resources[0];
				// An empty value is passed here when ClientCreatedTime or ClientModifiedTime is
				// set, because the explicit time was already added above.
				AddStringIfPresent("createdTime", clientCreatedTime.CharCount() > 0 ? "" : firstMeta.GetTitle(), 2);
				AddStringIfPresent("description", firstMeta.GetSubtitle(), 2);
				AddStringIfPresent("modifiedTime", clientModifiedTime.CharCount() > 0 ? "" : firstMeta.GetSeries(), 2);
				AddStringIfPresent("starred", firstMeta.GetFlagB() ? "true" : "", 4);
			}
			PrimaryTree.cE();
			SendRequestBody("/drive/v3/files", 2, PrimaryTree.E());
			SetPath("/json/id");
			return this.GetTimeoutSeconds();
		}

		/// <summary>
		/// POSTs a new shared drive; requestId goes in the query string and must be non-empty.
		/// </summary>
		public string CreateSharedDrive(string name, string requestId)
		{
			EnsureValue(name, "Must specify a name when calling this method.");
			EnsureValue(requestId, "Must specify a non-empty request Id when calling this method.");
			PutQueryParameter("requestId", requestId);
			base.IsUseCustomAWTEventQueue();
			PrimaryTree.cj();
			AddStringValue("kind", "drive#drive");
			AddStringValue("name", name);
			PrimaryTree.cE();
			SendRequestBody("/drive/v3/drives", 2, PrimaryTree.E());
			SetPath("/json/id");
			return this.GetTimeoutSeconds();
		}

		/// <summary>
		/// Sends method code 6 for the file, or for one of its revisions when RevisionId is set.
		/// </summary>
		public new void Delete(string resourceId)
		{
			EnsureValue(resourceId, "Must specify a resource Id when calling this method.", true);

			TextBuffer resUrl = new TextBuffer();
			resUrl.SetTo("/drive/v3/files");
			resUrl.AppendCharacter('/');
			resUrl.AppendUrlEncoded(resourceId);
			PutQueryParameter("supportsAllDrives", "true");
			if (revisionId.CharCount() > 0) {
				resUrl.AppendText("/revisions/");
				resUrl.AppendUrlEncoded(revisionId.AsString());
			}
			SendRequestBody(resUrl.AsString(), 6, "");
		}

		public void DeleteSharedDrive(string driveId)
		{
			EnsureValue(driveId, "Must specify a shared drive Id when calling this method.", true);
			TextBuffer url = new TextBuffer();
			url.SetTo("/drive/v3/drives");
			url.AppendCharacter('/');
			url.AppendUrlEncoded(driveId);
			SendRequestBody(url.AsString(), 6, "");
		}

		/// <summary>
		/// Reads the resource's mimeType and size first; folders throw 607. Without exportMimeType,
		/// native document types are exported through ResolveExportFormat and every other type is
		/// downloaded as stored content. A given exportMimeType always leads to an export.
		/// </summary>
		public void DownloadFile(string resourceId, string exportMimeType)
		{
			EnsureValue(resourceId, "Must specify a resource Id when calling this method.", true);

			DetailRecord md = new DetailRecord();
			FetchResourceMetadata(resourceId, "mimeType,size", md);
			
			if (md.GetLevel() == 1)
				throw new CryptoException(607, "The specified resource is a folder and cannot be downloaded.");

			TextBuffer mimeType = new TextBuffer();
			TextBuffer extension = new TextBuffer();

			mimeType.SetTo(exportMimeType);
			
			// ResolveExportFormat clears mimeType for non-native types, which sends the flow to
			// the raw download below. Example: a spreadsheet with SheetsExportFormat 'csv' becomes
			// text/csv with extension '.csv'.
			if (mimeType.CharCount() == 0) {
				mimeType.SetTo(md.GetEdition());
				ResolveExportFormat(mimeType, extension);
			}
			
			if (mimeType.CharCount() > 0) {
				// The extension is appended to LocalFilePath only when the path doesn't already
				// end with it, ignoring case. A given exportMimeType leaves extension empty, so
				// the path is kept as it is.
				if (LocalFilePath.CharCount() > 0 && extension.CharCount() > 0) {
					TextBuffer lPath = new TextBuffer();
					TextBuffer dPath = new TextBuffer();

					lPath.SetTo(LocalFilePath.AsString());
					dPath.SetFrom(extension);
					
					lPath.LowerCase();
					dPath.LowerCase();

					if (!lPath.HasSuffix(dPath.AsString())) {
						LocalFilePath.AppendText(extension.AsString());
						jF(LocalFilePath);
					}
				}
				ExportFile(resourceId, mimeType.AsString());
			} else {
				// The size from the metadata is passed on so the download can be sized.
				DownloadFileContent(resourceId, md.GetNumber());
			}
		}

		public void EmptyTrash()
		{
			TextBuffer url = new TextBuffer();
			url.SetTo("/drive/v3/files");
			url.AppendText("/trash");
			SendRequestBody(url.AsString(), 6, "");
		}
		
		/// <summary>
		/// Requests account and quota fields, then resets aboutInfo and fills only the values
		/// present in the response; missing fields keep their reset values.
		/// </summary>
		public void FetchAboutInfo()
		{
			SetFieldsParameter("canCreateDrives,storageQuota(usageInDrive,limit,usage,usageInDriveTrash),user(emailAddress,displayName,permissionId)");
			SendRequestBody("/drive/v3/about", 1, "");
			aboutInfo.Reset();
			if (PathExists("/json/canCreateDrives")) {
				aboutInfo.SetActive(base.UpdateIdleMark());
			}
			if (PathExists("/json/storageQuota/usageInDrive")) {
				aboutInfo.SetStartTicks(GetNtlmV2Enabled());
			}
			if (PathExists("/json/user/emailAddress")) {
				aboutInfo.SetUser(this.GetTimeoutSeconds());
			}
			if (PathExists("/json/user/displayName")) {
				aboutInfo.SetToken(this.GetTimeoutSeconds());
			}
			if (PathExists("/json/user/permissionId")) {
				aboutInfo.SetAgent(this.GetTimeoutSeconds());
			}
			if (PathExists("/json/storageQuota/limit")) {
				aboutInfo.SetLastTicks(GetNtlmV2Enabled());
			}
			if (PathExists("/json/storageQuota/usage")) {
				aboutInfo.SetEndTicks(GetNtlmV2Enabled());
			}
			if (PathExists("/json/storageQuota/usageInDriveTrash")) {
				aboutInfo.SetTimeout(GetNtlmV2Enabled());
			}
		}

		/// <summary>
		/// Fetches the changes feed's starting token, limited to SharedDriveId when that is set. It
		/// stores the token through SetSslServerCaCerts, which clears any changes page token.
		/// </summary>
		public void FetchStartPageToken()
		{
			TextBuffer url = new TextBuffer();
			url.SetTo("/drive/v3/changes");
			url.AppendText("/startPageToken");
			PutQueryParameter("supportsAllDrives", "true");
			PutQueryParameterIfSet("driveId", sharedDriveId.AsString());
			SendRequestBody(url.AsString(), 1, "");
			SetPath("/json/startPageToken");
			this.SetSslServerCaCerts(this.GetTimeoutSeconds());
		}

		/// <summary>
		/// Fetches one permission and makes it the only Permissions entry, clearing the permissions
		/// page token and firing a single event.
		/// </summary>
		public void GetPermission(string resourceId, string permissionId)
		{
			EnsureValue(resourceId, "Must specify a file, folder, or shared drive Id when calling this method.", true);
			EnsureValue(permissionId, "Must specify a permission Id when calling this method.", true);
			TextBuffer url = new TextBuffer();
			CounterRecord permission = new CounterRecord();
			url.SetTo("/drive/v3/files");
			url.AppendCharacter('/');
			url.AppendUrlEncoded(resourceId);
			url.AppendText("/permissions/");
			url.AppendUrlEncoded(permissionId);
			PutQueryParameter("supportsAllDrives", "true");
			SetFieldsParameter("allowFileDiscovery,domain,emailAddress,id,role,type");
			PutQueryParameterIf(useDomainAdminAccess, "useDomainAdminAccess", "true");
			SendRequestBody(url.AsString(), 1, "");
			ParsePermission("/json", permission);
			permissions.Clear();
			SetPermissionsPageToken("");
			permissions.Add(permission);
			FirePermissionList(permission.GetThird(), permission.GetFailed(), permission.GetSkipped(), permission.GetSecond(), permission.GetFirst(), permission.GetActive());
		}

		/// <summary>
		/// Fetches metadata for each comma-separated id into a local list first, so Resources is
		/// replaced only after every fetch succeeds; a failure leaves the old list in place. When
		/// RevisionId is set, the ids are fetched as revisions of the files.
		/// </summary>
		public void ListResources(string resourceIds)
		{
			ValueList ids = new ValueList();
			bool isRevisions = (revisionId.CharCount() > 0);
			SplitList(resourceIds, ",", ids);
			try {
				ObjectList found = new ObjectList();
				for (int i = 0; i < ids.GetCount(); i++) {
					DetailRecord md = new DetailRecord();
					TextBuffer fields = new TextBuffer();
					// The default field list for revisions is smaller and matches what
					// ParseRevision reads.
					if (requestedFields.EqualsIgnoreCase("default")) {
						fields.SetTo(isRevisions ? "id,mimeType,modifiedTime,originalFilename,md5Checksum,size" : "copyRequiresWriterPermission,createdTime,description,fullFileExtension,iconLink,id,md5Checksum,mimeType,modifiedTime,name,originalFilename,owners(displayName,emailAddress),parents,driveId,resourceKey,size,starred,trashed,viewedByMe,webViewLink");
					} else {
						fields.SetTo(requestedFields.AsString());
					}
					FetchResourceMetadata(ids.GetText(i), fields.AsString(), md);
					found.Add(md);
				}
				// Resources is replaced in both cases; the only difference is which page token
				// gets cleared, the revisions one or the folder one.
				if (isRevisions) {
					resources.Clear();
					this.SetLocalCertName("");
				} else {
					resources.Clear();
					SetFolderPageToken("");
				}
				for (int i2 = 0; i2 < found.Count; i2++) {
					DetailRecord md2 = (DetailRecord) found[i2];
					resources.Add(md2);
					FireResourceList(md2.GetPublisher(), md2.GetVolume(), md2.GetAuthor(), md2.GetSubtitle(), md2.GetLevel(), md2.GetLicense(), md2.GetTitle(), md2.GetSeries(), md2.GetNumber(), md2.GetFlagC());
				}
			} finally {
				// FinishRequest runs even when a fetch fails, so per-request state is released.
				FinishRequest();
			}
		}

		/// <summary>
		/// Fetches a single shared drive by id and makes it the only SharedDrives entry, clearing
		/// that list's page token.
		/// </summary>
		public void ListSharedDrives(string driveId)
		{
			EnsureValue(driveId, "Must specify a shared drive Id when calling this method.", true);
			
			TextBuffer url = new TextBuffer();
			SummaryRecord drive = new SummaryRecord();
			url.SetTo("/drive/v3/drives");
			url.AppendCharacter('/');
			url.AppendUrlEncoded(driveId);
			SetFieldsParameter("capabilities,createdTime,hidden,id,name,restrictions");
			PutQueryParameterIf(useDomainAdminAccess, "useDomainAdminAccess", "true");
			SendRequestBody(url.AsString(), 1, "");
			ParseSharedDrive("/json", drive);
			sharedDrives.Clear();
			SetTls13SupportedGroupsList("");
			sharedDrives.Add(drive);
			FireSharedDriveList(drive.GetFooter(), drive.GetRemark(), drive.GetCaption(), drive.GetClosed(), drive.GetCount(), drive.GetTotal());
		}

		public void QueryUploadStatus()
		{
			EnsureValue(resumeUrl.AsString(), "ResumeURL must be set before calling this method.");
			int followRedirects = GetFollowRedirects();

			TextBuffer requestHeadersBkp = new TextBuffer();
			TextBuffer statusHeaders = new TextBuffer();

			requestHeadersBkp.SetTo(GetOtherHeaders());
			statusHeaders.AppendText("Content-Length: 0\r\n");
			statusHeaders.AppendText("Content-Range: bytes */*\r\n");

			SetFollowRedirects(0);
			SetOtherHeaders(statusHeaders.AsString());
			
			try {
				try {
					useAbsoluteUrl = true;
					SendRequestBody(resumeUrl.AsString(), 5, "");
				} catch (CryptoException) {
					// A failure is swallowed only when ParseResumeRange finds a 308 with a Range
					// header and sets StartByte; anything else is rethrown. Example: 'Range:
					// bytes=0-524287' sets StartByte to 524288.
					if (ParseResumeRange() > 0) {
						throw;
					}
				}
			}
			finally {
				// Restores the caller's redirect setting and headers, and turns absolute URLs off,
				// whatever the outcome.
				SetFollowRedirects(followRedirects);
				SetOtherHeaders(requestHeadersBkp.AsString());
				useAbsoluteUrl = false;
			}
		}
		
		/// <summary>
		/// Lists one page of the changes feed, starting from the changes page token, or from the
		/// start token when the changes token is empty.
		/// </summary>
		public void ListChanges()
		{
			// When neither token is known, a start token is fetched first, so the first call lists
			// from the feed's current position.
			if (changesPageToken.CharCount() == 0 && startPageToken.CharCount() == 0) {
				FetchStartPageToken();
			}
			PutQueryParameter("pageToken", changesPageToken.CharCount() > 0 ? changesPageToken.AsString() : startPageToken.AsString());
			PutQueryParameter("supportsAllDrives", "true");
			if (includeItemsFromAllDrives) {
				PutQueryParameter("includeItemsFromAllDrives", "true");
				PutQueryParameterIfSet("driveId", sharedDriveId.AsString());
			}
			PutQueryParameterIfInt(maxResults != -1, "pageSize", maxResults);
			SendRequestBody("/drive/v3/changes", 1, "");
			// The list is kept only when AccumulatePages is on and this page continued from a
			// changes token; a listing that starts from the start token always clears it.
			if (!AccumulatePages || changesPageToken.CharCount() == 0) {
				changes.Clear();
			}
			ParseChanges();
			// Example: start token '100' returns nextPageToken '101', so ParseLong stores '101'
			// and clears '100'. The last page carries newStartPageToken '150', which
			// SetSslServerCaCerts stores while clearing '101', so the next call polls from '150'.
			if (PathExists("/json/nextPageToken")) {
				ParseLong(this.GetTimeoutSeconds());
			} else if (PathExists("/json/newStartPageToken")) {
				this.SetSslServerCaCerts(this.GetTimeoutSeconds());
			}
		}
		
		/// <summary>
		/// Lists the children of any of the given folders. Ids 'a,b' build the q text "'a' in
		/// parents or 'b' in parents"; an empty id list throws 604.
		/// </summary>
		public void SetParentsQuery(string folderIds)
		{
			ValueList ids = new ValueList();
			SplitList(folderIds, ",", ids);
			if (ids.GetCount() <= 0)
				throw new CryptoException(604, "Must supply at least one folder Id when calling this method.");

			TextBuffer query = new TextBuffer();
			for (int i = 0; i < ids.GetCount(); i++) {
				if (i > 0) {
					query.AppendText(" or ");
				}
				query.AppendCharacter('\'');
				query.AppendText(ids.GetText(i));
				query.AppendText("' in parents");
			}
			// MergeQueryParameters later joins this q entry with ' and ' to any mode filter that
			// ListResourcesInternal adds.
			PutEntry(QueryParameterList, "q", query.AsString(), true);
			ListResourcesInternal(true);
		}

		/// <summary>
		/// Reads the resource's parents and lists them through ListResources, so a resource with no
		/// parents ends with an empty Resources list. InBatch keeps OnData from dropping raw data
		/// between the requests.
		/// </summary>
		public void ListParentResources(string resourceId)
		{
			EnsureValue(resourceId, "Must specify a resource Id when calling this method.", true);
			DetailRecord md = new DetailRecord();
			try {
				InBatch = true;
				this.DropRawData();
				FetchResourceMetadata(resourceId, "parents", md);
				ListResources(md.GetKeywords());
			} finally {
				InBatch = false;
			}
		}

		/// <summary>
		/// Lists one page of a resource's permissions, using PermissionsPageToken to continue and
		/// MaxPermissionResults as the page size.
		/// </summary>
		public void ListPermissions(string resourceId)
		{
			EnsureValue(resourceId, "Must specify a file, folder, or shared drive Id when calling this method.", true);
			
			TextBuffer url = new TextBuffer();
			url.SetTo("/drive/v3/files");
			url.AppendCharacter('/');
			url.AppendUrlEncoded(resourceId);
			url.AppendText("/permissions");
			
			PutQueryParameter("supportsAllDrives", "true");
			SetFieldsParameter("permissions(allowFileDiscovery,domain,emailAddress,id,role,type),nextPageToken");
			PutQueryParameterIfSet("pageToken", permissionsPageToken.AsString());
			PutQueryParameterIfInt(maxPermissionResults != -1, "pageSize", maxPermissionResults);
			PutQueryParameterIf(useDomainAdminAccess, "useDomainAdminAccess", "true");
			
			SendRequestBody(url.AsString(), 1, "");
			
			// Permissions are appended only when pages are accumulated and this call continued
			// from a page token; otherwise the list starts over.
			if (!AccumulatePages || permissionsPageToken.CharCount() == 0) {
				permissions.Clear();
			}
			
			ParsePermissions();
			// A missing nextPageToken clears the token, which marks the last page.
			SetPermissionsPageToken(PathExists("/json/nextPageToken") ? this.GetTimeoutSeconds() : "");
		}

		public void ListFiles()
		{
			ListResourcesInternal(false);
		}

		/// <summary>
		/// Lists one page of a file's revisions. They are parsed into Resources, not a separate
		/// list, with resource type 2.
		/// </summary>
		public void ListRevisions(string resourceId)
		{
			EnsureValue(resourceId, "Must specify a file Id when calling this method.", true);

			TextBuffer url = new TextBuffer();
			url.SetTo("/drive/v3/files");
			url.AppendCharacter('/');
			url.AppendUrlEncoded(resourceId);
			url.AppendText("/revisions");
			PutQueryParameterIfInt(maxRevisionResults != -1, "pageSize", maxRevisionResults);
			PutQueryParameterIfSet("pageToken", revisionsPageToken.AsString());
			SetFieldsParameter("revisions(id,mimeType,modifiedTime,originalFilename,md5Checksum,size),nextPageToken");
			SendRequestBody(url.AsString(), 1, "");
			
			if (!AccumulatePages || revisionsPageToken.CharCount() == 0) {
				resources.Clear();
			}
			
			ParseRevisions();
			this.SetLocalCertName(PathExists("/json/nextPageToken") ? this.GetTimeoutSeconds() : "");
		}

		/// <summary>
		/// Lists one page of shared drives; the page token and list work the same way as in
		/// ListPermissions.
		/// </summary>
		public void ListSharedDriveEntries()
		{
			SetFieldsParameter("drives(capabilities,createdTime,hidden,id,name,restrictions),nextPageToken");
			PutQueryParameterIfSet("pageToken", sharedDrivesPageToken.AsString());
			PutQueryParameterIfInt(maxSharedDriveResults != -1, "pageSize", maxSharedDriveResults);
			PutQueryParameterIf(useDomainAdminAccess, "useDomainAdminAccess", "true");
			SendRequestBody("/drive/v3/drives", 1, "");
			if (!AccumulatePages || sharedDrivesPageToken.CharCount() == 0) {
				sharedDrives.Clear();
			}
			ParseSharedDrives();
			SetTls13SupportedGroupsList(PathExists("/json/nextPageToken") ? this.GetTimeoutSeconds() : "");
		}

		/// <summary>
		/// Reads the current parents, then removes all of them and adds folderIds in one request
		/// through UpdateParents.
		/// </summary>
		public void MoveFile(string resourceId, string folderIds)
		{
			EnsureValue(resourceId, "Must specify a resource Id when calling this method.", true);
			DetailRecord md = new DetailRecord();
			try {
				InBatch = true;
				this.DropRawData();
				FetchResourceMetadata(resourceId, "parents", md);
				UpdateParents(resourceId, md.GetKeywords(), folderIds);
			} finally {
				InBatch = false;
			}
		}

		/// <summary>
		/// Removes the given folders from the resource's parents and adds none.
		/// </summary>
		public new void CompareOrdinal(string resourceId, string folderIds)
		{
			EnsureValue(resourceId, "Must specify a resource Id when calling this method.", true);
			UpdateParents(resourceId, folderIds, "");
		}
		
		/// <summary>
		/// Removes a shared-drive permission: action 3 makes ApplyPermission send code 6 to that
		/// permission id.
		/// </summary>
		public new void SetCookie(string driveId, string permissionId)
		{
			EnsureValue(driveId, "Must specify a shared drive Id when calling this method.", true);
			EnsureValue(permissionId, "Must specify a permission Id when calling this method.", true);
			
			CounterRecord permission = new CounterRecord();
			permission.SetThird(permissionId);
			permission.SetTotal(3);
			
			ApplyPermission(driveId, permission);
		}

		public void UntrashFile(string resourceId)
		{
			EnsureValue(resourceId, "Must specify a resource Id when calling this method.", true);
			SetTrashed(resourceId, false);
		}

		/// <summary>
		/// Sends a caller-built request below /drive/v3 and collects the response body into
		/// transferBuffer.
		/// </summary>
		public void SendRequest(string method, string path, string body)
		{
			int httpMethod = ToHttpMethod(method, 1);
			// The accepted codes 1, 3, 2, 5, 7 and 6 follow the order of the names in the message:
			// GET, HEAD, POST, PUT, PATCH, DELETE.
			if (httpMethod != 1 &&
				httpMethod != 3 &&
				httpMethod != 2 &&
				httpMethod != 5 &&
				httpMethod != 7 &&
				httpMethod != 6
			)
				throw new CryptoException(202, "HttpMethod must be GET, HEAD, POST, PUT, PATCH, or DELETE.");
			if (((CryptoBase)this).GetStringLength(path) == 0)
				throw new CryptoException(202, "RequestPath must not be empty.");
			
			TextBuffer requestPath = new TextBuffer();
			requestPath.SetTo("/drive/v3");
			// A leading slash is added when it is missing, so 'files' and '/files' both become
			// '/drive/v3/files'.
			if (path[0] != '/') {
				requestPath.AppendCharacter('/');
			}
			requestPath.AppendText(path);
			
			this.StartDownloadWithProgress(false, -1L, false);
			SendRequestBody(requestPath.AsString(), httpMethod, body, false);
			FinishDownload(transferBuffer, false);
			
			if (GetCharsetName()) {
				TextBuffer redirect = new TextBuffer();
				FetchResponseText(redirect);
				OnComplete(redirect);
			}
		}

		/// <summary>
		/// POSTs to /drives/{id}/hide or /drives/{id}/unhide, depending on hide.
		/// </summary>
		public void HideSharedDrive(string driveId, bool hide)
		{
			EnsureValue(driveId, "Must specify a shared drive Id when calling this method.", true);
			TextBuffer url = new TextBuffer();
			url.SetTo("/drive/v3/drives");
			url.AppendCharacter('/');
			url.AppendUrlEncoded(driveId);
			url.AppendText(hide ? "/hide" : "/unhide");
			SendRequestBody(url.AsString(), 2, "");
		}

		public void TrashFile(string resourceId)
		{
			EnsureValue(resourceId, "Must specify a resource Id when calling this method.", true);
			SetTrashed(resourceId, true);
		}
		
		/// <summary>
		/// Applies to resourceId each pending change recorded in Permissions; ApplyPermission skips
		/// entries with action 0. The first failure stops the loop and is rethrown with its code
		/// and the failing index, as in 'at index 2: ...'. Entries before it have already been
		/// applied and reset to 0.
		/// </summary>
		public void UpdatePermissions(string resourceId)
		{
			EnsureValue(resourceId, "Must specify a resource Id when calling this method.", true);
			this.DropRawData();
			InBatch = true;
			for (int i = 0; i < permissions.Count; i++) {
				CounterRecord permission = (CounterRecord) permissions[i];
				try {
					ApplyPermission(resourceId, permission);
				} catch (System.Exception ex) {
					InBatch = false;
					TextBuffer diagEx = new TextBuffer();
					diagEx.SetTo("The following error occurred while processing the Permission item at index ");
					diagEx.AppendInteger(i);
					diagEx.AppendText(": ");
					diagEx.AppendText(CryptoException.ExceptionMessage(ex));
					throw new CryptoException(CryptoException.CodeOf(ex), diagEx.AsString());
				}
			}
			InBatch = false;
		}

		/// <summary>
		/// Looks up the id in Resources, throwing 604 if it is absent. It then sends that record's
		/// metadata, and any upload data, to the existing resource through UploadResource with
		/// updateExisting true.
		/// </summary>
		public void DownloadResource(string resourceId)
		{
			EnsureValue(resourceId, "Must specify a resource Id when calling this method.", true);
			DetailRecord md = FindResourceById(resourceId);
			if (md == null) {
				TextBuffer resEx = new TextBuffer();
				resEx.SetTo("Could not find an item in the Resource");
				resEx.AppendText("s collection property");
				resEx.AppendText(" with the specified resource Id.");
				throw new CryptoException(604, resEx.AsString());
			}
			UploadResource("", "", md, true);
		}
		
		/// <summary>
		/// Changes a shared drive's name and restriction flags in one request with code 7; with no
		/// name and no flags it returns without sending anything.
		/// </summary>
		public void SetSharedDriveRestrictions(string driveId, string name, int setFlags, int unsetFlags)
		{
			EnsureValue(driveId, "Must specify a shared drive Id when calling this method.", true);

			if (((CryptoBase)this).GetStringLength(name) == 0 && setFlags == 0 && unsetFlags == 0)
				return;
			
			// Flags 1, 2, 4 and 8 map to the four restrictions below, the same bits
			// ParseSharedDrive uses when reading them; 15 is all four together.
			int optionFlagAll = 15;
			if ((setFlags | optionFlagAll) != optionFlagAll)
				throw new CryptoException(202, "Invalid flag present in SetRestrictions value.");
			if ((unsetFlags | optionFlagAll) != optionFlagAll)
				throw new CryptoException(202, "Invalid flag present in UnsetRestrictions value.");
			if ((setFlags & unsetFlags) != 0)
				throw new CryptoException(202, "No flag may be present in both SetRestrictions and UnsetRestrictions.");

			TextBuffer url = new TextBuffer();
			url.SetTo("/drive/v3/drives");
			url.AppendCharacter('/');
			url.AppendUrlEncoded(driveId);
			PutQueryParameterIf(useDomainAdminAccess, "useDomainAdminAccess", "true");
			base.IsUseCustomAWTEventQueue();
			PrimaryTree.cj();
			AddStringIfPresent("name", name, 2);
			// Only changed flags are written. Example: setFlags 1 and unsetFlags 4 give
			// changedFlags 5, so adminManagedRestrictions is sent as true and domainUsersOnly as
			// false, and the other two are left out.
			if (setFlags != 0 || unsetFlags != 0) {
				PrimaryTree.J("restrictions");
				PrimaryTree.cj();
				int changedFlags = setFlags | unsetFlags;
				if (FlagsSet(changedFlags, 1)) {
					AddBoolValue("adminManagedRestrictions", FlagsSet(setFlags, 1));
				}
				if (FlagsSet(changedFlags, 2)) {
					AddBoolValue("copyRequiresWriterPermission", FlagsSet(setFlags, 2));
				}
				if (FlagsSet(changedFlags, 4)) {
					AddBoolValue("domainUsersOnly", FlagsSet(setFlags, 4));
				}
				if (FlagsSet(changedFlags, 8)) {
					AddBoolValue("driveMembersOnly", FlagsSet(setFlags, 8));
				}
				PrimaryTree.cE();
			}
			PrimaryTree.cE();
			SendRequestBody(url.AsString(), 7, PrimaryTree.E());
		}

		/// <summary>
		/// Changes a shared-drive member's role; action 2 makes ApplyPermission send code 7 with
		/// only the role in the body.
		/// </summary>
		public void UpdateSharedDriveRole(string driveId, string permissionId, int role)
		{
			EnsureValue(driveId, "Must specify a shared drive Id when calling this method.", true);
			EnsureValue(permissionId, "Must specify a permission Id when calling this method.", true);
			
			if (role < 0 || role > 5 || role == 3)
				throw new CryptoException(202, "Invalid role, must be 0, 1, 2, 4, or 5.");
			
			CounterRecord permission = new CounterRecord();

			permission.SetThird(permissionId);
			permission.SetFailed(role);
			permission.SetTotal(2);

			ApplyPermission(driveId, permission);
		}

		/// <summary>
		/// Uploads a new resource named fileName, using the first Resources entry as the metadata
		/// template when one exists. The new id is written back into that entry and returned.
		/// </summary>
		public string RenameFile(string fileName, string mimeType)
		{
			EnsureValue(fileName, "Must specify a file name to use as the new resource name when calling this method.");

			DetailRecord md = resources.Count > 0 ? (DetailRecord) resources[0] : null;
			UploadResource(fileName, mimeType, md, false);
			
			SetPath("/json/id");
			
			if (md != null) {
				md.SetPublisher(this.GetTimeoutSeconds());
			}
			return this.GetTimeoutSeconds();
		}

		/// <summary>
		/// With 'default', the caller's field list is sent. Otherwise the stored RequestedFields
		/// value, such as '*', replaces it, and nothing is sent when that value is empty.
		/// </summary>
		private void SetFieldsParameter(string fields)
		{
			if (requestedFields.EqualsIgnoreCase("default")) {
				PutQueryParameter("fields", fields);
			} else {
				PutQueryParameterIfSet("fields", requestedFields.AsString());
			}
		}

		/// <summary>
		/// Carries out one pending permission change recorded in the record's Total: 0 none, 1
		/// create, 2 role update, 3 delete. Only creates and updates build a JSON body.
		/// </summary>
		private void ApplyPermission(string resourceId, CounterRecord permission)
		{
			int action = permission.GetTotal();
			if (action == 0)
				return;
			
			TextBuffer url = new TextBuffer();
			url.SetTo("/drive/v3/files");
			url.AppendCharacter('/');
			url.AppendUrlEncoded(resourceId);
			url.AppendText("/permissions");
			// Updates and deletes address an existing permission, so its id from GetThird is
			// appended to the path.
			if (action >= 2) {
				url.AppendCharacter('/');
				url.AppendUrlEncoded(permission.GetThird());
			}
			
			PutQueryParameter("supportsAllDrives", "true");
			PutQueryParameterIf(useDomainAdminAccess, "useDomainAdminAccess", "true");
			base.IsUseCustomAWTEventQueue();
			
			if (action == 1 || action == 2) {
				PutQueryParameterIf(transferOwnership, "transferOwnership", "true");
				TextBuffer value = new TextBuffer();
				PrimaryTree.cj();
				GetRoleName(permission.GetFailed(), value);
				AddStringValue("role", value.AsString());
				if (action == 1) {
					GetPermissionTypeName(permission.GetSkipped(), value);
					AddStringValue("type", value.AsString());
					// Types 0 and 1 (user and group) send an email; type 2 (domain) sends the
					// domain name; types 2 and 3 (anyone) send allowFileDiscovery.
					if (permission.GetSkipped() > 1) {
						if (permission.GetSkipped() == 2) {
							AddStringValue("domain", permission.GetFirst());
						}
						AddBoolValue("allowFileDiscovery", permission.GetActive());
					} else {
						AddStringValue("emailAddress", permission.GetSecond());
					}
				}
				PrimaryTree.cE();
			}
			
			// Action 1 uses code 2, action 2 uses code 7, and every other action uses code 6.
			SendRequestBody(url.AsString(), action == 1 ? 2 : (action == 2 ? 7 : 6), PrimaryTree.E());
			
			// The action is reset to 0 so a later UpdatePermissions doesn't repeat it; a create
			// also stores the new permission id from the response.
			permission.SetTotal(0);
			if (action == 1) {
				SetPath("/json/id");
				permission.SetThird(this.GetTimeoutSeconds());
			}
		}

		/// <summary>
		/// Builds the JSON body for uploads in PrimaryTree. isMeta is true when updating an
		/// existing resource: trashed is sent then, while createdTime and parents are sent only for
		/// new resources.
		/// </summary>
		private void WriteFileMetadata(string name, string mimeType, DetailRecord md, bool isMeta)
		{
			base.IsUseCustomAWTEventQueue();
			PrimaryTree.cj();
			AddStringValue("kind", "drive#file");
			AddStringValue("name", name);
			AddStringIfPresent("mimeType", mimeType, 2);
			if (md != null) {
				// Folders (level 1) don't get copyRequiresWriterPermission.
				if (md.GetLevel() != 1) {
					AddBoolValue("copyRequiresWriterPermission", md.GetFlagA());
				}
				AddStringIfPresent("description", md.GetSubtitle(), 2);
				// The record's modified time is used only when ClientModifiedTime is empty; the
				// explicit value is added near the end of this method.
				AddStringIfPresent("modifiedTime", clientModifiedTime.CharCount() > 0 ? "" : md.GetSeries(), 2);
				AddBoolValue("starred", md.GetFlagB());
				if (!isMeta) {
					ValueList parentList = new ValueList();
					AddStringIfPresent("createdTime", clientCreatedTime.CharCount() > 0 ? "" : md.GetTitle(), 2);
					SplitList(md.GetKeywords(), ",", parentList);
					this.AddArrayIfPresent("parents", parentList, 2);
				}
				if (isMeta) {
					AddBoolValue("trashed", md.GetFlagC());
				}
			}
			if (!isMeta) {
				AddStringIfPresent("createdTime", clientCreatedTime.AsString(), 2);
			}
			
			AddStringIfPresent("modifiedTime", clientModifiedTime.AsString(), 2);
			PrimaryTree.cE();
		}

		/// <summary>
		/// Downloads stored content with alt=media and resumes from StartByte with a Range header;
		/// for example, StartByte 1024 adds 'Range: bytes=1024-'. The caller's headers are restored
		/// in finally, and the collected data then moves into transferBuffer.
		/// </summary>
		private void DownloadFileContent(string resourceId, long size)
		{
			TextBuffer url = new TextBuffer();
			TextBuffer range = new TextBuffer();
			TextBuffer rangeBkp = new TextBuffer();
			rangeBkp.SetTo(GetOtherHeaders());
			try {
				url.SetTo("/drive/v3/files");
				url.AppendCharacter('/');
				url.AppendUrlEncoded(resourceId);
				PutQueryParameter("alt", "media");
				PutQueryParameter("supportsAllDrives", "true");
				BeginResume(true);
				if (revisionId.CharCount() > 0) {
					url.AppendText("/revisions/");
					url.AppendUrlEncoded(revisionId.AsString());
				}
				if (StartByte > 0L) {
					range.SetTo(GetOtherHeaders());
					// Existing headers keep their own lines; a CRLF is added so the Range header
					// starts on a new line.
					if (range.CharCount() > 0 && !range.HasSuffix("\r\n")) {
						range.AppendText("\r\n");
					}
					range.AppendText("Range: bytes=");
					range.AppendLongValue(StartByte);
					range.AppendText("-\r\n");
					SetOtherHeaders(range.AsString());
				}
				
				StartDownloadSized(true, size);
				SendRequestBody(url.AsString(), 1, "", false);
			} finally {
				SetOtherHeaders(rangeBkp.AsString());
				this.AbortTransfer();
			}
			FinishDownload(transferBuffer, true);
		}
		
		/// <summary>
		/// Exports a native document as mimeType with two requests to /export. Code 3 comes first,
		/// to learn Content-Length for sizing the download, and code 1 then fetches the data.
		/// </summary>
		private void ExportFile(string resourceId, string mimeType)
		{
			this.RequireOverwriteAllowed();
			TextBuffer url = new TextBuffer();

			try {
				url.SetTo("/drive/v3/files");
				url.AppendCharacter('/');
				url.AppendUrlEncoded(resourceId);
				url.AppendText("/export");
				PutQueryParameter("mimeType", mimeType);
				PutQueryParameter("supportsAllDrives", "true");
				AddHeaderValue("Range", "bytes=0-");
				AddHeaderValue("Accept-Encoding", "identity");
				// keepRequestOpen stops FinishRequest from calling the base between the two
				// requests, so what was set up for the first request still applies to the second.
				keepRequestOpen = true;
				SendRequestBody(url.AsString(), 3, "", false);
				keepRequestOpen = false;
				StartDownloadSized(false, base.ParseLong(ResponseHeader("Content-Length")));
				SendRequestBody(url.AsString(), 1, "", false);
			} finally {
				keepRequestOpen = false;
				this.AbortTransfer();
			}

			// With no local file and no stream, the exported data is copied into transferBuffer
			// for the caller to read.
			if (LocalFilePath.CharCount() == 0 && DownloadStream == null) {
				CopyResponseData(transferBuffer);
			}
		}

		/// <summary>
		/// Linear ordinal search of Resources by id; returns null when no entry matches.
		/// </summary>
		protected internal DetailRecord FindResourceById(string resourceId)
		{
			for (int i = 0; i < resources.Count; i++) {
				DetailRecord md = (DetailRecord) resources[i];
				if (base.CompareOrdinal(resourceId, md.GetPublisher()) == 0)
					return md;
			}
			return null;
		}
		
		/// <summary>
		/// Only 'drive' maps to 1; every other value, including an empty one, gives 0.
		/// </summary>
		private int ParseChangeType(string value)
		{
			int changeType;
			if (base.CompareOrdinal(value, "drive") != 0)
				changeType = 0;
			else
				changeType = 1;
			return changeType;
		}

		/// <summary>
		/// Any scope other than 1 to 3 yields 'user'.
		/// </summary>
		private void GetCorporaName(int scope, TextBuffer option)
		{
			switch (scope) {
				case 3: {
					option.SetTo("allDrives");
					break;
				}
				case 2: {
					option.SetTo("drive");
					break;
				}
				case 1: {
					option.SetTo("domain");
					break;
				}
				default: {
					option.SetTo("user");
					break;
				}
			}
		}

		/// <summary>
		/// Starts from the resource name and, for native document types, appends the export
		/// extension unless the name already ends with it. Example: a document named 'Report' with
		/// DocsExportFormat 'pdf' becomes 'Report.pdf', while 'report.PDF' stays as it is. An empty
		/// name or MIME type returns the name unchanged.
		/// </summary>
		private void GetNormalizedFileName(DetailRecord md, TextBuffer fileName)
		{
			TextBuffer mimeType = new TextBuffer();
			TextBuffer extension = new TextBuffer();

			fileName.SetTo(md.GetVolume());

			mimeType.SetTo(md.GetEdition());
			
			if (fileName.CharCount() > 0 && mimeType.CharCount() > 0) {
				ResolveExportFormat(mimeType, extension);
			 	
				if (mimeType.CharCount() > 0 && extension.CharCount() > 0) {
					TextBuffer leftPath = new TextBuffer();
					TextBuffer rightPath = new TextBuffer();
					
					leftPath.SetFrom(fileName);
					rightPath.SetFrom(extension);
					
					leftPath.LowerCase();
					rightPath.LowerCase();

					if (!leftPath.HasSuffix(rightPath.AsString())) {
						fileName.AppendText(extension.AsString());
					}
				}
			}
		}

		/// <summary>
		/// Inverse of GetRoleName; any unknown value, including 'reader', maps to 0.
		/// </summary>
		private int ParseRole(string value)
		{
			if (base.CompareOrdinal(value, "organizer") == 0) {
				return 5;
			} else if (base.CompareOrdinal(value, "fileOrganizer") == 0) {
				return 4;
			} else if (base.CompareOrdinal(value, "owner") == 0) {
				return 3;
			} else if (base.CompareOrdinal(value, "writer") == 0) {
				return 2;
			} else if (base.CompareOrdinal(value, "commenter") == 0) {
				return 1;
			} else
				return 0;
		}

		private void GetRoleName(int role, TextBuffer name)
		{
			switch (role) {
				case 5: {
					name.SetTo("organizer");
					break;
				}
				case 4: {
					name.SetTo("fileOrganizer");
					break;
				}
				case 3: {
					name.SetTo("owner");
					break;
				}
				case 2: {
					name.SetTo("writer");
					break;
				}
				case 1: {
					name.SetTo("commenter");
					break;
				}
				default: {
					name.SetTo("reader");
					break;
				}
			}
		}

		/// <summary>
		/// Inverse of GetPermissionTypeName; unknown values map to 0, the user type.
		/// </summary>
		private int ParsePermissionType(string value)
		{
			if (base.CompareOrdinal(value, "anyone") == 0) {
				return 3;
			} else if (base.CompareOrdinal(value, "domain") == 0) {
				return 2;
			} else if (base.CompareOrdinal(value, "group") == 0) {
				return 1;
			} else
				return 0;
		}

		private void GetPermissionTypeName(int permissionType, TextBuffer name)
		{
			switch (permissionType) {
				case 3: {
					name.SetTo("anyone");
					break;
				}
				case 2: {
					name.SetTo("domain");
					break;
				}
				case 1: {
					name.SetTo("group");
					break;
				}
				default: {
					name.SetTo("user");
					break;
				}
			}
		}

		/// <summary>
		/// Fetches metadata with InBatch on, so OnData doesn't drop raw data after the request;
		/// InBatch is turned off even when the fetch fails.
		/// </summary>
		protected internal void LoadResource(string resourceId, string fields, DetailRecord md)
		{
			try {
				InBatch = true;
				this.DropRawData();
				FetchResourceMetadata(resourceId, fields, md);
			} finally {
				InBatch = false;
			}
		}

		/// <summary>
		/// GETs a file, or one of its revisions when RevisionId is set, and parses the result into
		/// md with ParseRevision or ParseFile. An empty field list sends no fields parameter.
		/// </summary>
		private void FetchResourceMetadata(string resourceId, string fields, DetailRecord md)
		{
			TextBuffer url = new TextBuffer();
			url.SetTo("/drive/v3/files");
			url.AppendCharacter('/');
			url.AppendUrlEncoded(resourceId);
			
			PutQueryParameterIfSet("fields", fields);
			
			// supportsAllDrives is added only for the file request, not for the revision request.
			if (revisionId.CharCount() > 0) {
				url.AppendText("/revisions/");
				url.AppendUrlEncoded(revisionId.AsString());
			} else {
				PutQueryParameter("supportsAllDrives", "true");
			}
			
			SendRequestBody(url.AsString(), 1, "");
			
			if (revisionId.CharCount() > 0)
				ParseRevision("/json", md);
			else
				ParseFile("/json", md);
		}

		/// <summary>
		/// Lists files using the scope, mode, page size and page token settings. Results go to
		/// ChildResources when children is true and to Resources otherwise, and the next page token
		/// is stored for that same list.
		/// </summary>
		private void ListResourcesInternal(bool children)
		{
			// Scope 2 lists a single shared drive, whose id is needed for the driveId parameter.
			if (listResourcesScope == 2 && sharedDriveId.CharCount() == 0)
				throw new CryptoException(604, "SharedDrive must be set to a valid shared drive Id when ListResourcesScope is set to 2.");

			TextBuffer corpora = new TextBuffer();
			PutQueryParameter("supportsAllDrives", "true");
			GetCorporaName(listResourcesScope, corpora);
			PutQueryParameter("corpora", corpora.AsString());
			SetFieldsParameter("files(copyRequiresWriterPermission,createdTime,description,fullFileExtension,iconLink,id,md5Checksum,mimeType,modifiedTime,name,originalFilename,owners(displayName,emailAddress),parents,driveId,resourceKey,size,starred,trashed,viewedByMe,webViewLink),nextPageToken,incompleteSearch");
			PutQueryParameterIfSet("pageToken", children ? childPageToken.AsString() : resourcesPageToken.AsString());
			PutQueryParameterIfInt(maxResults != -1, "pageSize", maxResults);
			// Scopes 2 and 3 always include items from all drives, whatever
			// IncludeItemsFromAllDrives says.
			PutQueryParameterIf(listResourcesScope >= 2 || includeItemsFromAllDrives, "includeItemsFromAllDrives", "true");
			PutQueryParameterIf(listResourcesScope == 2, "driveId", sharedDriveId.AsString());
			// The mode filter is queued as another q entry, which MergeQueryParameters later joins
			// to every other q entry with ' and '.
			if (listResourcesMode == 1) {
				PutEntry(QueryParameterList, "q", "mimeType != 'application/vnd.google-apps.folder'", true);
			} else if (listResourcesMode == 2) {
				PutEntry(QueryParameterList, "q", "mimeType = 'application/vnd.google-apps.folder'", true);
			}

			SendRequestBody("/drive/v3/files", 1, "");
			
			// The child list is cleared when pages aren't accumulated or when no child page token
			// is set.
			if (children && (!AccumulatePages || childPageToken.CharCount() == 0)) {
				childResources.Clear();
			} else if (!AccumulatePages || resourcesPageToken.CharCount() == 0) {
				resources.Clear();
			}
			
			ParseFiles(children);
			
			if (children) {
				this.SetThreadCulture(PathExists("/json/nextPageToken") ? this.GetTimeoutSeconds() : "");
			} else {
				SetFolderPageToken(PathExists("/json/nextPageToken") ? this.GetTimeoutSeconds() : "");
			}
			
			// SearchIncomplete becomes true only when the response has incompleteSearch and
			// base.UpdateIdleMark() returns true; otherwise it is false.
			searchIncomplete = (PathExists("/json/incompleteSearch") && base.UpdateIdleMark());
		}
		
		/// <summary>
		/// Changes parents with code 7 through the removeParents and addParents query parameters;
		/// the body carries only ClientModifiedTime, when it is set. Nothing is sent when both
		/// lists normalize to empty.
		/// </summary>
		private void UpdateParents(string resourceId, string removeIds, string addIds)
		{
			TextBuffer removeList = new TextBuffer();
			TextBuffer addList = new TextBuffer();

			NormalizeValues(removeIds, ",", removeList);
			NormalizeValues(addIds, ",", addList);
			if (removeList.CharCount() == 0 && addList.CharCount() == 0)
				return;

			TextBuffer url = new TextBuffer();
			url.SetTo("/drive/v3/files");
			url.AppendCharacter('/');
			url.AppendUrlEncoded(resourceId);
			PutQueryParameter("supportsAllDrives", "true");
			PutQueryParameter("fields", "id,parents");
			PutQueryParameterIfSet("removeParents", removeList.AsString());
			PutQueryParameterIfSet("addParents", addList.AsString());
			base.IsUseCustomAWTEventQueue();
			if (clientModifiedTime.CharCount() > 0) {
				PrimaryTree.cj();
				AddStringIfPresent("modifiedTime", clientModifiedTime.AsString(), 2);
				PrimaryTree.cE();
			}
			SendRequestBody(url.AsString(), 7, PrimaryTree.E());
		}

		/// <summary>
		/// Reads /json/changes/[1] through [n], counting from 1, with n taken from
		/// base.GetCodePageMode() after SetPath selects the array. Each change is appended and
		/// reported to the sink.
		/// </summary>
		private void ParseChanges()
		{
			TextBuffer url = new TextBuffer();
			url.SetTo("/json/changes");
			SetPath(url.AsString());
			int maxj = base.GetCodePageMode();
			for (int i = 0; i < maxj; i++) {
				StatusRecord change = new StatusRecord();
				url.SetTo("/json/changes");
				url.AppendText("/[");
				url.AppendInteger(i + 1);
				url.AppendCharacter(']');
				ParseChange(url.AsString(), change);
				changes.Add(change);
				FireChangeList(change.GetMessage(), change.GetSource(), change.GetReady(), change.GetTarget(), change.GetRetries());
			}
		}

		/// <summary>
		/// Fields missing from the item leave the record's default values.
		/// </summary>
		private void ParseChange(string path, StatusRecord change)
		{
			if (this.PathExistsWithSuffix(path, "/removed")) {
				change.SetReady(base.UpdateIdleMark());
			}
			if (this.PathExistsWithSuffix(path, "/fileId")) {
				change.SetMessage(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/driveId")) {
				change.SetSource(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/time")) {
				change.SetTarget(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/changeType")) {
				change.SetRetries(ParseChangeType(this.GetTimeoutSeconds()));
			}
		}

		/// <summary>
		/// Same walk as ParseChanges, over /json/permissions, appending to Permissions.
		/// </summary>
		private void ParsePermissions()
		{
			TextBuffer url = new TextBuffer();
			url.SetTo("/json/permissions");
			SetPath(url.AsString());
			int maxj = base.GetCodePageMode();
			for (int i = 0; i < maxj; i++) {
				CounterRecord permission = new CounterRecord();
				url.SetTo("/json/permissions");
				url.AppendText("/[");
				url.AppendInteger(i + 1);
				url.AppendCharacter(']');
				ParsePermission(url.AsString(), permission);
				permissions.Add(permission);
				FirePermissionList(permission.GetThird(), permission.GetFailed(), permission.GetSkipped(), permission.GetSecond(), permission.GetFirst(), permission.GetActive());
			}
		}
		
		/// <summary>
		/// Total is set to 0 so UpdatePermissions doesn't treat a parsed permission as a pending
		/// change.
		/// </summary>
		private void ParsePermission(string path, CounterRecord permission)
		{
			permission.SetTotal(0);
			if (this.PathExistsWithSuffix(path, "/allowFileDiscovery")) {
				permission.SetActive(base.UpdateIdleMark());
			}
			if (this.PathExistsWithSuffix(path, "/domain")) {
				permission.SetFirst(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/emailAddress")) {
				permission.SetSecond(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/id")) {
				permission.SetThird(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/role")) {
				permission.SetFailed(ParseRole(this.GetTimeoutSeconds()));
			}
			if (this.PathExistsWithSuffix(path, "/type")) {
				permission.SetSkipped(ParsePermissionType(this.GetTimeoutSeconds()));
			}
		}

		/// <summary>
		/// Same walk as ParseChanges, over /json/revisions, appending to Resources.
		/// </summary>
		private void ParseRevisions()
		{
			TextBuffer url = new TextBuffer();
			url.SetTo("/json/revisions");
			SetPath(url.AsString());
			int maxj = base.GetCodePageMode();
			for (int i = 0; i < maxj; i++) {
				DetailRecord revision = new DetailRecord();
				url.SetTo("/json/revisions");
				url.AppendText("/[");
				url.AppendInteger(i + 1);
				url.AppendCharacter(']');
				ParseRevision(url.AsString(), revision);
				resources.Add(revision);
				FireResourceList(revision.GetPublisher(), revision.GetVolume(), revision.GetAuthor(), revision.GetSubtitle(), revision.GetLevel(), revision.GetLicense(), revision.GetTitle(), revision.GetSeries(), revision.GetNumber(), revision.GetFlagC());
			}
		}

		/// <summary>
		/// Revisions get resource type 2, which keeps them apart from the files (0) and folders (1)
		/// set in ParseFile.
		/// </summary>
		private void ParseRevision(string path, DetailRecord revision)
		{
			revision.SetLevel(2);
			if (this.PathExistsWithSuffix(path, "/id")) {
				revision.SetPublisher(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/mimeType")) {
				revision.SetEdition(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/modifiedTime")) {
				revision.SetSeries(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/originalFilename")) {
				revision.SetLanguage(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/md5Checksum")) {
				revision.SetIsbn(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/size")) {
				revision.SetNumber(GetNtlmV2Enabled());
			}
		}

		/// <summary>
		/// Same walk as ParseChanges, over /json/files; files go to ChildResources for
		/// folder-children listings and to Resources otherwise.
		/// </summary>
		private void ParseFiles(bool children)
		{
			TextBuffer url = new TextBuffer();
			url.SetTo("/json/files");
			SetPath(url.AsString());
			int maxj = base.GetCodePageMode();
			for (int i = 0; i < maxj; i++) {
				DetailRecord md = new DetailRecord();
				url.SetTo("/json/files");
				url.AppendText("/[");
				url.AppendInteger(i + 1);
				url.AppendCharacter(']');
				ParseFile(url.AsString(), md);
				if (children) {
					childResources.Add(md);
				} else {
					resources.Add(md);
				}
				FireResourceList(md.GetPublisher(), md.GetVolume(), md.GetAuthor(), md.GetSubtitle(), md.GetLevel(), md.GetLicense(), md.GetTitle(), md.GetSeries(), md.GetNumber(), md.GetFlagC());
			}
		}
		
		private void ParseFile(string path, DetailRecord md)
		{
			if (this.PathExistsWithSuffix(path, "/copyRequiresWriterPermission")) {
				md.SetFlagA(base.UpdateIdleMark());
			}
			if (this.PathExistsWithSuffix(path, "/createdTime")) {
				md.SetTitle(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/description")) {
				md.SetSubtitle(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/fullFileExtension")) {
				md.SetAuthor(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/iconLink")) {
				md.SetEditor(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/id")) {
				md.SetPublisher(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/md5Checksum")) {
				md.SetIsbn(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/mimeType")) {
				md.SetEdition(this.GetTimeoutSeconds());
				// The type becomes 1 for the folder MIME type and 0 for any other; a file without
				// a mimeType field keeps the record's default.
				md.SetLevel(base.CompareOrdinal(md.GetEdition(), "application/vnd.google-apps.folder") == 0 ? 1 : 0);
			}
			if (this.PathExistsWithSuffix(path, "/modifiedTime")) {
				md.SetSeries(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/name")) {
				md.SetVolume(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/originalFilename")) {
				md.SetLanguage(this.GetTimeoutSeconds());
			}
			// Only the first owner is read.
			if (this.PathExistsWithSuffix(path, "/owners/[1]/displayName")) {
				md.SetGenre(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/owners/[1]/emailAddress")) {
				md.SetSummary(this.GetTimeoutSeconds());
			}
			// Parent ids are gathered from /parents/[1] onward with AppendIndex and joined with
			// commas. Two parents give 'p1,p2', the form that SplitList and MoveFile expect.
			if (this.PathExistsWithSuffix(path, "/parents")) {
				TextBuffer parentsPath = new TextBuffer();
				parentsPath.SetTo(path);
				parentsPath.AppendText("/parents");
				ValueList ids = new ValueList();
				for (int count = base.GetCodePageMode(), index = 1; index <= count; index++) {
					AppendIndex(parentsPath.AsString(), index);
					ids.AddText(this.GetTimeoutSeconds());
				}
				JoinList(ids, ",", parentsPath);
				md.SetKeywords(parentsPath.AsString());
			}
			if (this.PathExistsWithSuffix(path, "/driveId")) {
				md.SetLicense(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/resourceKey")) {
				md.SetUrl(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/size")) {
				md.SetNumber(GetNtlmV2Enabled());
			}
			if (this.PathExistsWithSuffix(path, "/starred")) {
				md.SetFlagB(base.UpdateIdleMark());
			}
			if (this.PathExistsWithSuffix(path, "/trashed")) {
				md.SetFlagC(base.UpdateIdleMark());
			}
			if (this.PathExistsWithSuffix(path, "/viewedByMe")) {
				md.SetFlagD(base.UpdateIdleMark());
			}
			if (this.PathExistsWithSuffix(path, "/webViewLink")) {
				md.SetNotes(this.GetTimeoutSeconds());
			}
		}

		/// <summary>
		/// Same walk as ParseChanges, over /json/drives, appending to SharedDrives.
		/// </summary>
		private void ParseSharedDrives()
		{
			TextBuffer url = new TextBuffer();
			url.SetTo("/json/drives");
			SetPath(url.AsString());
			int maxj = base.GetCodePageMode();
			for (int i = 0; i < maxj; i++) {
				SummaryRecord drive = new SummaryRecord();
				url.SetTo("/json/drives");
				url.AppendText("/[");
				url.AppendInteger(i + 1);
				url.AppendCharacter(']');
				ParseSharedDrive(url.AsString(), drive);
				sharedDrives.Add(drive);
				FireSharedDriveList(drive.GetFooter(), drive.GetRemark(), drive.GetCaption(), drive.GetClosed(), drive.GetCount(), drive.GetTotal());
			}
		}
		
		/// <summary>
		/// Capabilities become a bit set, from 1 for canAddChildren, doubling at each step up to
		/// 131072 for canTrashChildren; restrictions use bits 1, 2, 4 and 8. Example: if only
		/// canCopy and canEdit are true, the value is 64 | 1024 = 1088.
		/// </summary>
		private void ParseSharedDrive(string path, SummaryRecord drive)
		{
			if (this.PathExistsWithSuffix(path, "/capabilities")) {
				TextBuffer capabilitiesPath = new TextBuffer();
				capabilitiesPath.SetTo(path);
				capabilitiesPath.AppendText("/capabilities");
				int op = 0;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canAddChildren") && base.UpdateIdleMark())
					op |= 1;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canChangeCopyRequiresWriterPermissionRestriction") && base.UpdateIdleMark())
					op |= 2;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canChangeDomainUsersOnlyRestriction") && base.UpdateIdleMark())
					op |= 4;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canChangeDriveBackground") && base.UpdateIdleMark())
					op |= 8;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canChangeDriveMembersOnlyRestriction") && base.UpdateIdleMark())
					op |= 16;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canComment") && base.UpdateIdleMark())
					op |= 32;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canCopy") && base.UpdateIdleMark())
					op |= 64;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canDeleteChildren") && base.UpdateIdleMark())
					op |= 128;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canDeleteDrive") && base.UpdateIdleMark())
					op |= 256;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canDownload") && base.UpdateIdleMark())
					op |= 512;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canEdit") && base.UpdateIdleMark())
					op |= 1024;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canListChildren") && base.UpdateIdleMark())
					op |= 2048;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canManageMembers") && base.UpdateIdleMark())
					op |= 4096;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canReadRevisions") && base.UpdateIdleMark())
					op |= 8192;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canRename") && base.UpdateIdleMark())
					op |= 16384;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canRenameDrive") && base.UpdateIdleMark())
					op |= 32768;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canShare") && base.UpdateIdleMark())
					op |= 65536;
				if (this.PathExistsWithSuffix(capabilitiesPath.AsString(), "/canTrashChildren") && base.UpdateIdleMark())
					op |= 131072;
				drive.SetCount(op);
			}
			if (this.PathExistsWithSuffix(path, "/createdTime")) {
				drive.SetCaption(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/hidden")) {
				drive.SetClosed(base.UpdateIdleMark());
			}
			if (this.PathExistsWithSuffix(path, "/id")) {
				drive.SetFooter(this.GetTimeoutSeconds());
			}
			if (this.PathExistsWithSuffix(path, "/name")) {
				drive.SetRemark(this.GetTimeoutSeconds());
			}
			// These restriction bits match the flags accepted by SetSharedDriveRestrictions.
			if (this.PathExistsWithSuffix(path, "/restrictions")) {
				TextBuffer restrictionsPath = new TextBuffer();
				restrictionsPath.SetTo(path);
				restrictionsPath.AppendText("/restrictions");
				int op2 = 0;
				if (this.PathExistsWithSuffix(restrictionsPath.AsString(), "/adminManagedRestrictions") && base.UpdateIdleMark())
					op2 |= 1;
				if (this.PathExistsWithSuffix(restrictionsPath.AsString(), "/copyRequiresWriterPermission") && base.UpdateIdleMark())
					op2 |= 2;
				if (this.PathExistsWithSuffix(restrictionsPath.AsString(), "/domainUsersOnly") && base.UpdateIdleMark())
					op2 |= 4;
				if (this.PathExistsWithSuffix(restrictionsPath.AsString(), "/driveMembersOnly") && base.UpdateIdleMark())
					op2 |= 8;
				drive.SetTotal(op2);
			}
		}
		
		/// <summary>
		/// Returns 0 after setting StartByte to one past the last byte the server reported. That
		/// happens only when the status line contains '308' after its first character and a Range
		/// header has '-' after position 0; otherwise it returns 600, which callers rethrow.
		/// Example: 'bytes=0-99' gives StartByte 100.
		/// </summary>
		private int ParseResumeRange()
		{
			TextBuffer raw = new TextBuffer();
			TextBuffer status = new TextBuffer();
			status.SetTo(GetStatusLine());
			if (status.IndexOfText("308") > 0) {
				raw.SetTo(ResponseHeader("Range"));
				if (raw.CharCount() > 0) {
					int pos = raw.IndexOfText("-");
					if (pos > 0) {
						raw.DropStart(pos + 1);
						StartByte = raw.ParseLong() + 1L;
						return 0;
					}
				}
			}
			return 600;
		}

		/// <summary>
		/// Opens a resumable upload session: code 2 to /upload/drive/v3/files for a new resource,
		/// or code 7 to /upload/drive/v3/files/{id} for an existing one. The body is the metadata
		/// already built in PrimaryTree.
		/// </summary>
		private void CreateUploadSession(long size, string contentType, string resourceId)
		{
			TextBuffer url = new TextBuffer();
			TextBuffer requestHeaders = new TextBuffer();
			TextBuffer requestHeadersBkp = new TextBuffer();
			
			requestHeadersBkp.SetTo(GetOtherHeaders());
			requestHeaders.SetTo(GetOtherHeaders());
			
			// Upload length (sent only for resumable uploads) and upload type are added after the
			// caller's headers, and the original headers are restored once the request ends.
			if (requestHeaders.CharCount() > 0 && !requestHeaders.HasSuffix("\r\n")) {
				requestHeaders.AppendText("\r\n");
			}
			
			if (UseResumableUpload) {
				requestHeaders.AppendText("X-Upload-Content-Length");
				requestHeaders.AppendText(": ");
				requestHeaders.AppendLongValue(size);
				requestHeaders.AppendText("\r\n");
			}
			
			if (((CryptoBase)this).GetStringLength(contentType) != 0) {
				requestHeaders.AppendText("X-Upload-Content-Type");
				requestHeaders.AppendText(": ");
				requestHeaders.AppendText(contentType);
				requestHeaders.AppendText("\r\n");
			}
			
			url.SetTo("/upload/drive/v3/files");

			if (((CryptoBase)this).GetStringLength(resourceId) > 0) {
				url.AppendCharacter('/');
				url.AppendUrlEncoded(resourceId);
			}
			
			PutQueryParameter("supportsAllDrives", "true");
			PutQueryParameter("uploadType", "resumable");

			SetOtherHeaders(requestHeaders.AsString());
			try {
				SendRequestBody(url.AsString(), ((CryptoBase)this).GetStringLength(resourceId) == 0 ? 2 : 7, PrimaryTree.E(), false);
			} finally {
				SetOtherHeaders(requestHeadersBkp.AsString());
			}
			
			// The Location header becomes the resume URL; an empty one throws 600.
			resumeUrl.SetTo(ResponseHeader("Location"));

			if (resumeUrl.CharCount() == 0)
				throw new CryptoException(600, "Failed to create upload session.");
		}

		/// <summary>
		/// Uploads content and metadata, either as a new resource or over an existing one when
		/// updateExisting is true. It uses a metadata-only request, a single PUT to a new session,
		/// or resumable fragments.
		/// </summary>
		private void UploadResource(string name, string mimeType, DetailRecord md, bool updateExisting)
		{
			// Resuming, meaning StartByte above 0 with resumable uploads on, needs the URL of the
			// earlier session.
			if (UseResumableUpload && StartByte > 0L && resumeUrl.CharCount() == 0)
				throw new CryptoException(609, "ResumeURL must be set before attempting to resume an upload.");
				
			this.RequireReadableLocalFile();
			TextBuffer tempFile = new TextBuffer();
			bool tempFileCreated = false;
			long size = UploadLength(transferBuffer);
			// In this branch, a temp file name is made and passed on with the buffer and stream,
			// and size is taken again from that file. tempFileCreated makes the finally block pass
			// the name to base.ny.
			if ((size > 0L || UploadStream != null) && u()) {
				MakeTempFileName(tempFile);
				this.E(tempFile.AsString(), true, transferBuffer, UploadStream);
				tempFileCreated = true;
				size = base.nH(tempFile.AsString());
			}
			
			TextBuffer contentTypeBkp = new TextBuffer();
			TextBuffer requestHeadersBkp = new TextBuffer();
			
			int followRedirects = GetFollowRedirects();
			try {
				contentTypeBkp.SetTo(GetContentType());
				requestHeadersBkp.SetTo(GetOtherHeaders());

				this.DropRawData();
				InBatch = true;
				
				if (updateExisting) {
					this.WriteFileMetadata(md.GetVolume(), size > 0L ? md.GetEdition() : "", md, true);
				} else {
					this.WriteFileMetadata(name, mimeType, md, false);
				}
				
				// With no content, only metadata is sent: code 2 for a new file, or code 7 for an
				// existing one (or its revision, when RevisionId is set).
				if (size == 0L) {
					TextBuffer staticURL = new TextBuffer();
					staticURL.SetTo("/drive/v3/files");
					if (updateExisting) {
						staticURL.AppendCharacter('/');
						staticURL.AppendUrlEncoded(md.GetPublisher());
						if (revisionId.CharCount() > 0) {
							staticURL.AppendText("/revisions/");
							staticURL.AppendUrlEncoded(revisionId.AsString());
						}
					} else {
						BeginUploadProgress(0L);
					}
					PutQueryParameter("supportsAllDrives", "true");
					SendRequestBody(staticURL.AsString(), updateExisting ? 7 : 2, PrimaryTree.E());
				} else {
					// A new session is created unless a resumable upload is continuing from
					// StartByte with a stored resume URL.
					if (!UseResumableUpload || StartByte <= 0L) {
						CreateUploadSession(size, mimeType, updateExisting ? md.GetPublisher() : "");
					}
					SetContentType(mimeType);
					// Resumable uploads are sent in fragments with redirects off; otherwise the
					// whole content goes to the session URL in one request.
					if (UseResumableUpload) {
						SetFollowRedirects(0);
						this.SendFragments(size, transferBuffer, tempFile.AsString());
					} else {
						UploadFileContent(size, tempFile.AsString());
					}
				}
			} finally {
				// The temp file, content type, headers, redirect setting and InBatch are all
				// restored whether or not the upload succeeded.
				if (tempFileCreated) {
					base.ny(tempFile.AsString());
				}
				SetContentType(contentTypeBkp.AsString());
				SetOtherHeaders(requestHeadersBkp.AsString());
				SetFollowRedirects(followRedirects);

				InBatch = false;	
				FinishRequest();
			}
		}

		private void SetTrashed(string resourceId, bool trashed)
		{
			TextBuffer url = new TextBuffer();
			url.SetTo("/drive/v3/files");
			url.AppendCharacter('/');
			url.AppendUrlEncoded(resourceId);
			PutQueryParameter("supportsAllDrives", "true");
			PutQueryParameter("fields", "id,trashed");
			base.IsUseCustomAWTEventQueue();
			PrimaryTree.cj();
			AddBoolValue("trashed", trashed);
			PrimaryTree.cE();
			SendRequestBody(url.AsString(), 7, PrimaryTree.E());
		}

		/// <summary>
		/// Maps a native document MIME type to an export MIME type and file extension taken from
		/// the matching format setting, rewriting mimeType in place. Example: a presentation with
		/// SlidesExportFormat '.pdf' drops the dot and gives application/pdf and '.pdf'.
		/// </summary>
		private void ResolveExportFormat(TextBuffer mimeType, TextBuffer extension)
		{
			TextBuffer ext = new TextBuffer();
			if (mimeType.EqualsIgnoreCase("application/vnd.google-apps.document")) {
				ext.SetTo(docsExportFormat.AsString());
				if (ext.IndexOfChar('.') == 0) {
					ext.DropStart(1);
				}
				int commaPos;
				// A comma splits the setting into extension and MIME type, so 'md,text/markdown'
				// gives MIME type text/markdown and extension '.md'. Otherwise the extension picks
				// a known type, and an unknown extension throws 202.
				if ((commaPos = ext.IndexOfChar(',')) != -1) {
					mimeType.SetTo(ext.TextFrom(commaPos + 1));
					ext.KeepRange(0, commaPos);
				} else {
					if (CompareIgnoreCase(ext.AsString(), "docx") == 0) {
						mimeType.SetTo("application/vnd.openxmlformats-officedocument.wordprocessingml.document");
					} else if (CompareIgnoreCase(ext.AsString(), "epub") == 0) {
						mimeType.SetTo("application/epub+zip");
					} else if (CompareIgnoreCase(ext.AsString(), "htm") == 0 || CompareIgnoreCase(ext.AsString(), "html") == 0) {
						mimeType.SetTo("text/html");
					} else if (CompareIgnoreCase(ext.AsString(), "odt") == 0) {
						mimeType.SetTo("application/vnd.oasis.opendocument.text");
					} else if (CompareIgnoreCase(ext.AsString(), "pdf") == 0) {
						mimeType.SetTo("application/pdf");
					} else if (CompareIgnoreCase(ext.AsString(), "rtf") == 0) {
						mimeType.SetTo("application/rtf");
					} else if (CompareIgnoreCase(ext.AsString(), "txt") == 0) {
						mimeType.SetTo("text/plain");
					} else if (CompareIgnoreCase(ext.AsString(), "zip") == 0) {
						mimeType.SetTo("application/zip");
					} else
						throw new CryptoException(202, "Invalid value set for DocsExportFormat setting.");
				}
			} else if (mimeType.EqualsIgnoreCase("application/vnd.google-apps.drawing")) {
				ext.SetTo(drawingsExportFormat.AsString());
				if (ext.IndexOfChar('.') == 0) {
					ext.DropStart(1);
				}
				int commaPos2;
				if ((commaPos2 = ext.IndexOfChar(',')) != -1) {
					mimeType.SetTo(ext.TextFrom(commaPos2 + 1));
					ext.KeepRange(0, commaPos2);
				} else {
					if (CompareIgnoreCase(ext.AsString(), "jpg") == 0 || CompareIgnoreCase(ext.AsString(), "jpeg") == 0) {
						mimeType.SetTo("image/jpeg");
					} else if (CompareIgnoreCase(ext.AsString(), "pdf") == 0) {
						mimeType.SetTo("application/pdf");
					} else if (CompareIgnoreCase(ext.AsString(), "png") == 0) {
						mimeType.SetTo("image/png");
					} else if (CompareIgnoreCase(ext.AsString(), "svg") == 0) {
						mimeType.SetTo("image/svg+xml");
					} else
						throw new CryptoException(202, "Invalid value set for DrawingsExportFormat setting.");
				}
			} else if (mimeType.EqualsIgnoreCase("application/vnd.google-apps.form")) {
				// Form and script types always export as zip and json, ignoring the format
				// settings.
				mimeType.SetTo("application/zip");
				ext.SetTo("zip");
			} else if (mimeType.EqualsIgnoreCase("application/vnd.google-apps.script")) {
				mimeType.SetTo("application/vnd.google-apps.script+json");
				ext.SetTo("json");
			} else if (mimeType.EqualsIgnoreCase("application/vnd.google-apps.spreadsheet")) {
				ext.SetTo(sheetsExportFormat.AsString());
				if (ext.IndexOfChar('.') == 0) {
					ext.DropStart(1);
				}
				int commaPos3;
				if ((commaPos3 = ext.IndexOfChar(',')) != -1) {
					mimeType.SetTo(ext.TextFrom(commaPos3 + 1));
					ext.KeepRange(0, commaPos3);
				} else {
					if (CompareIgnoreCase(ext.AsString(), "csv") == 0) {
						mimeType.SetTo("text/csv");
					} else if (CompareIgnoreCase(ext.AsString(), "ods") == 0) {
						mimeType.SetTo("application/vnd.oasis.opendocument.spreadsheet");
					} else if (CompareIgnoreCase(ext.AsString(), "pdf") == 0) {
						mimeType.SetTo("application/pdf");
					} else if (CompareIgnoreCase(ext.AsString(), "tsv") == 0) {
						mimeType.SetTo("text/tab-separated-values");
					} else if (CompareIgnoreCase(ext.AsString(), "xlsx") == 0) {
						mimeType.SetTo("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
					} else if (CompareIgnoreCase(ext.AsString(), "zip") == 0) {
						mimeType.SetTo("application/zip");
					} else
						throw new CryptoException(202, "Invalid value set for SheetsExportFormat setting.");
				}
			} else if (mimeType.EqualsIgnoreCase("application/vnd.google-apps.presentation")) {
				ext.SetTo(slidesExportFormat.AsString());
				if (ext.IndexOfChar('.') == 0) {
					ext.DropStart(1);
				}
				int commaPos4;
				if ((commaPos4 = ext.IndexOfChar(',')) != -1) {
					mimeType.SetTo(ext.TextFrom(commaPos4 + 1));
					ext.KeepRange(0, commaPos4);
				} else {
					if (CompareIgnoreCase(ext.AsString(), "odp") == 0) {
						mimeType.SetTo("application/vnd.oasis.opendocument.presentation");
					} else if (CompareIgnoreCase(ext.AsString(), "pdf") == 0) {
						mimeType.SetTo("application/pdf");
					} else if (CompareIgnoreCase(ext.AsString(), "pptx") == 0) {
						mimeType.SetTo("application/vnd.openxmlformats-officedocument.presentationml.presentation");
					} else if (CompareIgnoreCase(ext.AsString(), "txt") == 0) {
						mimeType.SetTo("text/plain");
					} else
						throw new CryptoException(202, "Invalid value set for SlidesExportFormat setting.");
				}
			} else {
				// Non-native types clear both outputs, which callers take as a signal to download
				// the stored bytes.
				mimeType.Reset();
				extension.Reset();
			}
			// The extension is returned with a leading dot, so 'xlsx' becomes '.xlsx'.
			if (ext.CharCount() > 0) {
				extension.SetTo(".");
				extension.AppendText(ext.AsString());
			}
		}
		
		/// <summary>
		/// Sends all content to the resume URL in one code 5 request with Content-Range covering 0
		/// to size-1 of size, as in 'bytes 0-4999/5000'. Nothing is sent when base.nB(tempFile) is
		/// true and transferBuffer is empty. FinishProgress runs in finally.
		/// </summary>
		private void UploadFileContent(long size, string tempFile)
		{
			SetContentRangeHeaders(size, 0L, size - 1L, size);
			bool hasData = base.nB(tempFile);
			if (hasData && transferBuffer.Count() == 0)
				return;

			try {
				BeginUploadProgress(size);
				useAbsoluteUrl = true;
				if (hasData) {
					OnData(resumeUrl.AsString(), 5, transferBuffer.ToBytes(), transferBuffer.Count(), true);
				} else {
					SendRequestBody(resumeUrl.AsString(), 5, "");
				}
			} finally {
				this.FinishProgress();
			}
		}

		/// <summary>
		/// Sends one chunk to the resume URL with a Content-Range starting at StartByte. Example:
		/// 262144 bytes at StartByte 0 of 1000000 give 'bytes 0-262143/1000000'. A failure that
		/// ParseResumeRange reads as a 308 with Range is swallowed and leaves StartByte at the
		/// server's count; other failures are rethrown.
		/// </summary>
		protected internal override void UploadChunk(ByteBuffer chunk, long totalLength)
		{
			useAbsoluteUrl = true;
			SetContentRangeHeaders(chunk.Count(), StartByte, StartByte + chunk.Count() - 1L, totalLength);
			try {
				OnData(resumeUrl.AsString(), 5, chunk.ToBytes(), chunk.Count(), true);
				StartByte = totalLength;
			} catch (CryptoException) {
				useAbsoluteUrl = false;
				if (ParseResumeRange() > 0) {
					throw;
				}
			}
		}
		
		/// <summary>
		/// Replaces OtherHeaders entirely, so callers save and restore the previous value. Example:
		/// (100, 0, 99, 100) gives 'Content-Length: 100' and 'Content-Range: bytes 0-99/100'.
		/// </summary>
		private void SetContentRangeHeaders(long contentLength, long first, long last, long total)
		{
			TextBuffer headers = new TextBuffer();
			headers.SetTo("Content-Length: ");
			headers.AppendLongValue(contentLength);
			headers.AppendText("\r\nContent-Range: bytes ");
			headers.AppendLongValue(first);
			headers.AppendCharacter('-');
			headers.AppendLongValue(last);
			headers.AppendCharacter('/');
			headers.AppendLongValue(total);
			headers.AppendText("\r\n");
			SetOtherHeaders(headers.AsString());
		}

		/// <summary>
		/// Collapses all queued q parameters into one, then adds the entries queued by
		/// AddFilterClause.
		/// </summary>
		private void MergeQueryParameters()
		{
			TextBuffer query = new TextBuffer();
			int queryIndex;
			// Walking backwards lets RemoveAt run without shifting entries not yet visited. It
			// also joins q entries in reverse order: A then B gives '(B) and (A)'.
			for (int index = QueryParameterList.Count - 1; index >= 0; index--) {
				CompareKey param = (CompareKey) QueryParameterList[index];
				if (base.CompareOrdinal(param.GetPrimary(), "q") == 0) {
					if (query.CharCount() > 0) {
						query.AppendText(" and ");
					}
					query.AppendCharacter('(');
					query.AppendText(param.GetSecondary());
					query.AppendCharacter(')');
					QueryParameterList.RemoveAt(index);
				}
			}
			
			queryIndex = -1;
			if (query.CharCount() > 0) {
				queryIndex = QueryParameterList.Count;
				PutQueryParameter("q", query.AsString());
			}
			
			// q filters are ANDed into the single q entry as '(existing) and (filter)'. With no q
			// entry yet, the first q filter is added as one and later ones merge into it. Empty q
			// filters are dropped only when a q entry already exists.
			for (int filterIndex = 0; filterIndex < queryFilters.Count; filterIndex++) {
				CompareKey filter = (CompareKey) queryFilters[filterIndex];
				if (base.CompareOrdinal(filter.GetPrimary(), "q") == 0) {
					if (queryIndex >= 0) {
						if (((CryptoBase)this).GetStringLength(filter.GetSecondary()) > 0) {
							CompareKey existing = (CompareKey) QueryParameterList[queryIndex];
							TextBuffer combined = new TextBuffer();
							combined.AppendCharacter('(');
							combined.AppendText(existing.GetSecondary());
							combined.AppendText(") and (");
							combined.AppendText(filter.GetSecondary());
							combined.AppendCharacter(')');
							existing.SetSecondary(combined.AsString());
						}
						continue;
					}
					queryIndex = QueryParameterList.Count;
				}
				PutQueryParameter(filter.GetPrimary(), filter.GetSecondary());
			}
		}
		
		private void BuildRequestUrl(string path, TextBuffer url)
		{
			if (!useAbsoluteUrl) {
				url.SetTo(hostUrl.AsString());
				if (url.HasSuffix("/")) {
					url.KeepRange(0, url.CharCount() - 1);
				}
			} else {
				url.Reset();
			}
			url.AppendText(path);
			url.Strip();
			MergeQueryParameters();
			// A query string inside path, as in a resume URL, is split off and its pairs queued as
			// parameters after MergeQueryParameters has run, so they aren't merged into q. 'a=1'
			// gives name a and value 1, 'a=' and 'flag' give an empty value, and '=x' is skipped.
			int queryPos = url.IndexOfChar('?');
			if (queryPos > -1) {
				ValueList pairs = new ValueList();
				SplitList(url.TextFrom(queryPos + 1), "&", pairs);
				url.KeepRange(0, queryPos);
				TextBuffer name = new TextBuffer();
				TextBuffer value = new TextBuffer();
				for (int i = 0; i < pairs.GetCount(); i++) {
					name.SetTo(pairs.GetText(i));
					int eqPos = name.IndexOfChar('=');
					if (eqPos >= 0 && eqPos < name.CharCount() - 1) {
						if (eqPos > 0) {
							value.SetTo(name.TextFrom(eqPos + 1));
							name.KeepRange(0, eqPos);
						} else
							continue;
					} else {
						value.Reset();
						if (eqPos > 0) name.KeepRange(0, eqPos);
					}
					PutQueryParameter(name.AsString(), value.AsString());
				}
			}
			// Every queued parameter is URL-encoded and appended, with '?' before the first and
			// '&' before the rest.
			for (int i = 0; i < QueryParameterList.Count; i++) {
				CompareKey param = (CompareKey) QueryParameterList[i];
				url.AppendCharacter(i > 0 ? '&' : '?');
				url.AppendUrlEncoded(param.GetPrimary());
				url.AppendCharacter('=');
				url.AppendUrlEncoded(param.GetSecondary());
			}
		}

		/// <summary>
		/// Sends one request: it sets up authorization, builds the full URL, posts length bytes of
		/// data and runs the request with method. A negative length means the whole array.
		/// </summary>
		protected internal override void OnData(string path, int method, byte[] data, int length, bool isFinal)
		{
			if (length < 0)
				length = data.Length;

			// The authenticator is consulted only when no explicit token was set, and
			// AuthorizeRequest(false) runs only when IsMonoRuntime() is true.
			if (authenticator.GetCharsetName() && authorization.CharCount() == 0) {
				if (authenticator.IsMonoRuntime())
					authenticator.AuthorizeRequest(false);
				base.SetAuthorizationToken(authenticator.IsAbsoluteTimeout());
			}
			
			TextBuffer requestPath = new TextBuffer();

			try {
				BuildRequestUrl(path, requestPath);
				base.SetUrl(requestPath.AsString());
				this.SetPostDataRange(data, 0, length);
				this.RunRequest(method, isFinal);
			} finally {
				// Raw data is dropped after each request unless InBatch is set, which lets batched
				// callers such as MoveFile keep it across their requests.
				if (!InBatch)
					this.DropRawData();
				this.KeepRawData();
				FinishRequest();
			}
		}

		/// <summary>
		/// While keepRequestOpen is set this does nothing, leaving useAbsoluteUrl and the base
		/// state as they are.
		/// </summary>
		protected internal override void FinishRequest()
		{
			if (!keepRequestOpen) {
				useAbsoluteUrl = false;
				base.FinishRequest();
			}
		}

		/// <summary>
		/// Turns an error response into an exception and always throws. It uses 603 when
		/// /json/error/message contains 'Invalid Credentials' or 'Login Required', ignoring case,
		/// and 600 otherwise. A body that can't be parsed gives a fixed message with 600.
		/// </summary>
		protected internal override void OnHeaders(TextBuffer response)
		{
			TextBuffer message = new TextBuffer();
			UpdateDeadline();
			try {
				ResultTree.y(response.AsString());
				ResultTree.cn();
				ResultTree.H("/json/error/message");
				message.SetTo(ResultTree.cm());
			} catch (System.Exception) {
				message.SetTo("Unable to parse the response error from the received data.");
			}
			if (message.ContainsIgnoreCase("Invalid Credentials") || message.ContainsIgnoreCase("Login Required")) {
				throw new CryptoException(603, message.AsString());
			}
			throw new CryptoException(600, message.AsString());
		}

		/// <summary>
		/// The Fire methods forward to the owner's sink and do nothing when the owner doesn't
		/// implement IChangeListEvents.
		/// </summary>
		public void FireChangeList(string fileId, string driveId, bool removed, string time, int changeType)
		{
			if (eventSink != null) {
				eventSink.FireChangeList(fileId, driveId, removed, time, changeType);
			}
		}

		public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt)
		{
			if (eventSink != null) {
				eventSink.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
			}
		}

		public void FirePermissionList(string permissionId, int role, int permissionType, string email, string domain, bool allowFileDiscovery)
		{
			if (eventSink != null) {
				eventSink.FirePermissionList(permissionId, role, permissionType, email, domain, allowFileDiscovery);
			}
		}

		public void FireResourceList(string id, string name, string owner, string description, int resourceType, string driveId, string createdTime, string modifiedTime, long size, bool trashed)
		{
			if (eventSink != null) {
				eventSink.FireResourceList(id, name, owner, description, resourceType, driveId, createdTime, modifiedTime, size, trashed);
			}
		}

		public void FireSharedDriveList(string id, string name, string createdTime, bool hidden, int capabilities, int restrictions)
		{
			if (eventSink != null) {
				eventSink.FireSharedDriveList(id, name, createdTime, hidden, capabilities, restrictions);
			}
		}

#endregion

	}

}
