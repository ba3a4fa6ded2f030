/*
 * Holds the settings and per-call state of a client for a remote storage REST API and turns JSON
 * replies into lists and fields. The constructor builds the MimeDocument transport and the OAuth
 * session before ResetState5 restores the defaults. Public setters check ranges and throw
 * CodecException 202. Resource ids carry an "f:" (file) or "d:" (folder) prefix, which picks the
 * endpoint and is stripped before the id goes into a URL. Metadata replies are walked entry by
 * entry into FilterCriteria records kept in metadataItems. Several helpers write into the
 * inherited ContentBuffer, so each call overwrites what the previous one left there.
 */
using System;

namespace CloudStorage2 {
	internal partial class FileClient : XmlQueryRunner, IClientListener, IProgressEvents, ISslEvents {
		/// <summary>
		/// Kept in 0–2 by SetCreateLinkAccess and read back through GetBodyMode.
		/// </summary>
		private int createLinkAccess;
		private bool initialized;
		/// <summary>
		/// Kept at 0 or 1 by SetDownloadType and read back through GetEncryptionPassword.
		/// </summary>
		private int downloadType;
		private bool isSyncing;
		/// <summary>
		/// -1 after reset; otherwise SetMaxResults keeps it in 1–1000.
		/// </summary>
		private int maxResults;
		/// <summary>
		/// -1 after reset; otherwise SetMaxSearchResults keeps it in 1–200.
		/// </summary>
		private int maxSearchResults;
		/// <summary>
		/// 0 or 1; AppendImageFormat turns it into the "jpg" or "png" text.
		/// </summary>
		private int thumbnailFormat;
		/// <summary>
		/// Index 0–6 that AppendThumbnailSize turns into pixel text.
		/// </summary>
		private int thumbnailSize;
		/// <summary>
		/// Built from the same parent control and context as the base; ResetState5 clears its
		/// parts.
		/// </summary>
		private MimeDocument transport;
		private OAuthSession oauth;
		private bool isLoading;
		private bool hasMore;
		/// <summary>
		/// Starts at -1 after every reset.
		/// </summary>
		private int currentPageIndex;
		private bool disposed;
		private DocumentProfile clientSettings = new DocumentProfile();
		/// <summary>
		/// FilterCriteria records appended by ParseEntry and read back by index through FindItem.
		/// </summary>
		private ObjectList2 metadataItems = new ObjectList2();
		private ObjectList2 headerList = new ObjectList2();
		/// <summary>
		/// ItemRecord entries searched by keyword in FindCollaboration.
		/// </summary>
		private ObjectList2 collaborations = new ObjectList2();
		/// <summary>
		/// Copy of the last value given to SetAuthorizationHeader, so GetAuthorization answers from
		/// here rather than from the base class.
		/// </summary>
		private TextBuilder3 authorizationCode = new TextBuilder3();
		private TextBuilder3 cacheKeyBuilder = new TextBuilder3();
		private TextBuilder3 linkPasswordBuffer = new TextBuilder3();
		private TextBuilder3 userFieldList = new TextBuilder3();
		private TextBuilder3 itemFieldList = new TextBuilder3();
		private TextBuilder3 requestBody = new TextBuilder3();
		/// <summary>
		/// Also handed to ComputeHash on every AppendSha1Hash call, whatever data argument that
		/// call receives.
		/// </summary>
		private ByteBuffer4 thumbnailData = new ByteBuffer4();
		/// <summary>
		/// Written by SetFolderId and read back through GetPostData.
		/// </summary>
		private TextBuilder3 folderId = new TextBuilder3();
		/// <summary>
		/// Filled by ParseUploadSession from the session status field, or set directly.
		/// </summary>
		private TextBuilder3 sessionStatus = new TextBuilder3();
		private TextBuilder3 lastResponseBody = new TextBuilder3();
		private TextBuilder3 continuationToken = new TextBuilder3();
		private TextBuilder3 partSizeText = new TextBuilder3();
		private TextBuilder3 partsProcessedText = new TextBuilder3();
		/// <summary>
		/// Filled by ParseUploadSession from session_expires_at.
		/// </summary>
		private TextBuilder3 sessionExpiresAt = new TextBuilder3();
		private TextBuilder3 lastErrorMessage = new TextBuilder3();
		private TextBuilder3 scope = new TextBuilder3();
		/// <summary>
		/// Stays null unless the parent control implements IClientListener.
		/// </summary>
		private IClientListener eventListener = null;
		private TextBuilder3 pathBuilder = new TextBuilder3();

		/// <summary>
		/// transport and oauth must exist before ResetState5 runs, because the reset calls
		/// transport.ClearPartsAction and may reconfigure oauth; calling it earlier would hit null
		/// fields. The grant phase gets access type 3 here only; the reset does not change it.
		/// </summary>
		public FileClient(object parentControl, object context) : base(parentControl, context) {
			if (parentControl is IClientListener) eventListener = (IClientListener)parentControl;
			transport = new MimeDocument(parentControl, context);
			oauth = new OAuthSession(null, context, this);
			oauth.ConfigureCredentials("https://app.box.com/api/oauth2/authorize", "https://api.box.com/oauth2/token", "");
			oauth.GrantPhase().SetAccessType(3);
			this.ResetState5();
		}

		/// <summary>
		/// Brings every field back to its default, so the client can be reused between operations:
		/// results and buffers are emptied, limits go back to -1, the content type becomes JSON and
		/// redirects are turned on. clientSettings is reset in place, so callers holding it from
		/// GetClientSettings see it emptied.
		/// </summary>
		private void ResetState5() {
			createLinkAccess = 0;
			initialized = true;
			downloadType = 0;
			FragmentSize = -1;
			isSyncing = false;
			isLoading = false;
			hasMore = false;
			currentPageIndex = -1;
			maxResults = -1;
			maxSearchResults = -1;
			disposed = false;
			thumbnailFormat = 0;
			thumbnailSize = 0;
			SetRequestContentType("application/json");
			SetFollowRedirects(1);
			this.clientSettings.Reset();
			cacheKeyBuilder.Clear();
			linkPasswordBuffer.Clear();
			// Comma-separated field names that LoadFilesAsync sends as the "fields" header;
			// itemFieldList below is the matching default for items.
			userFieldList.Set("address,created_at,enterprise,id,login,max_upload_size,modified_at,my_tags,name,phone,role,space_amount,space_used,status,type");
			itemFieldList.Set("content_created_at,content_modified_at,created_at,created_by,description,etag,expires_at,file_version,id,item_status,modified_at,modified_by,name,owned_by,parent,purged_at,sha1,shared_link,size,sync_state,tags,trashed_at,type");
			metadataItems.Clear();
			requestBody.Clear();
			transport.ClearPartsAction();
			headerList.Clear();
			this.collaborations.Clear();
			thumbnailData.Clear();
			folderId.Clear();
			sessionStatus.Clear();
			lastResponseBody.Clear();
			continuationToken.Clear();
			pathBuilder.Clear();
			partSizeText.Clear();
			partsProcessedText.Clear();
			sessionExpiresAt.Clear();
			lastErrorMessage.Clear();
			scope.Clear();
			authorizationCode.Clear();
			// Endpoints are reapplied only when OAuthResetData is set; otherwise the session keeps
			// whatever it was configured with.
			if (OAuthResetData) oauth.ConfigureCredentials("https://app.box.com/api/oauth2/authorize", "https://api.box.com/oauth2/token", "");
		}

		/// <summary>
		/// Returns the live instance, not a copy; both ResetState5 and LoadFilesAsync reset this
		/// same object.
		/// </summary>
		public DocumentProfile GetClientSettings() {
			return this.clientSettings;
		}

		/// <summary>
		/// Stores the value first and then lets the base class apply it, so the copy and the base
		/// header always take the same value.
		/// </summary>
		public override void SetAuthorizationHeader(string value) {
			authorizationCode.Set(value);
			base.SetAuthorizationHeader(value);
		}

		public override string GetAuthorization() {
			return authorizationCode.Get();
		}

		public int GetBodyMode() {
			return createLinkAccess;
		}

		public void SetCreateLinkAccess(int value) {
			// Every range setter in this class reports its error with code 202.
			if (value < 0 || value > 2)
				throw new CodecException(202, "CreateLinkAccess must be set to 0, 1, or 2.");
			createLinkAccess = value;
		}

		public int GetEncryptionPassword() {
			return downloadType;
		}

		public void SetDownloadType(int value) {
			if (value < 0 || value > 1)
				throw new CodecException(202, "DownloadType must be set to 0 or 1.");
			downloadType = value;
		}

		public int GetMaxResults() {
			return maxResults;
		}

		public void SetMaxResults(int value) {
			// Traced: -1 passes, 0 fails the first test, 1 and 1000 pass, and 1001 fails the upper
			// bound.
			if (!(value == -1 || value >= 1) || value > 1000)
				throw new CodecException(202, "Valid values for MaxResults are -1 or 1-1000 (inclusive).");
			maxResults = value;
		}

		public int GetMaxSearchResults() {
			return maxSearchResults;
		}

		public void SetMaxSearchResults(int value) {
			// Same test as SetMaxResults with an upper bound of 200, so 200 passes and 201 throws.
			if (!(value == -1 || value >= 1) || value > 200)
				throw new CodecException(202, "Valid values for MaxSearchResults are -1 or 1-200 (inclusive).");
			maxSearchResults = value;
		}

		/// <summary>
		/// Returns the live list, so changes made by the caller affect later FindItem lookups.
		/// </summary>
		public ObjectList2 GetMetadataItems() {
			return metadataItems;
		}

		public ObjectList2 GetHeaderList() {
			return headerList;
		}

		/// <summary>
		/// Returns the buffer's contents as an array.
		/// </summary>
		public byte[] GetThumbnail() {
			return thumbnailData.ToArray();
		}

		public void SetThumbnail(byte[] value) {
			thumbnailData.Set(value);
		}

		public string GetPostData() {
			return folderId.Get();
		}

		public void SetFolderId(string value) {
			folderId.Set(value);
		}

		public ObjectList2 GetCollaborations() {
			return this.collaborations;
		}

		public string GetSessionStatus() {
			return sessionStatus.Get();
		}

		public void SetSessionStatus(string value) {
			sessionStatus.Set(value);
		}

		public string GetContinuationToken() {
			return continuationToken.Get();
		}

		public void SetContinuationToken(string value) {
			continuationToken.Set(value);
		}

		public int GetThumbnailFormat() {
			return thumbnailFormat;
		}

		public void SetThumbnailFormat(int value) {
			if (value < 0 || value > 1)
				throw new CodecException(202, "ThumbnailFormat must be set to 0 or 1");
			thumbnailFormat = value;
		}

		public int GetThumbnailSize() {
			return thumbnailSize;
		}

		public void SetThumbnailSize(int value) {
			if (value < 0 || value > 6)
				throw new CodecException(202, "ThumbnailSize must be set to a value in the range 0-6 (inclusive).");
			thumbnailSize = value;
		}

		public string GetScope() {
			return scope.Get();
		}

		public void SetScope(string value) {
			scope.Set(value);
		}

		/// <summary>
		/// Returns the same grant-phase object that the constructor set to access type 3.
		/// </summary>
		public AuthorizationRequest2 GetOAuthSession() {
			return oauth.GrantPhase();
		}

		/// <summary>
		/// Each of the async entry points below builds its state-machine struct, stores the owner
		/// and arguments, marks it not yet started (state -1), and starts it through the builder.
		/// The machine runs on the caller's thread until its first await, and the builder's task is
		/// returned.
		/// </summary>
		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(SessionStepMachine))]
		public override System.Threading.Tasks.Task StartAsync() {
			SessionStepMachine stateMachine = new SessionStepMachine();
			stateMachine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			stateMachine.owner = this;
			stateMachine.stepState = -1;
			stateMachine.builder.Start<SessionStepMachine>(ref stateMachine);
			return stateMachine.builder.Task;
		}

		/// <summary>
		/// The request object is handed to the machine as requestKey, and the machine's string
		/// result becomes the task's result.
		/// </summary>
		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(MetadataReadMachine))]
		protected internal override System.Threading.Tasks.Task<string> SendRequestAsync(ApiRequest request) {
			MetadataReadMachine stateMachine = new MetadataReadMachine();
			stateMachine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder<string>.Create();
			stateMachine.owner = this;
			stateMachine.requestKey = request;
			stateMachine.state = -1;
			stateMachine.builder.Start<MetadataReadMachine>(ref stateMachine);
			return stateMachine.builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(ResumeResetMachine))]
		public System.Threading.Tasks.Task SyncMetadataAsync() {
			ResumeResetMachine stateMachine = new ResumeResetMachine();
			stateMachine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			stateMachine.owner = this;
			stateMachine.state = -1;
			stateMachine.builder.Start<ResumeResetMachine>(ref stateMachine);
			return stateMachine.builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TokenRefreshMachine))]
		public System.Threading.Tasks.Task GetCurrentUserAsync() {
			TokenRefreshMachine stateMachine = new TokenRefreshMachine();
			stateMachine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			stateMachine.owner = this;
			stateMachine.state = -1;
			stateMachine.builder.Start<TokenRefreshMachine>(ref stateMachine);
			return stateMachine.builder.Task;
		}

		/// <summary>
		/// sourceId, parentId and name are copied into CopyResourceMachine unchanged; no checks
		/// happen here.
		/// </summary>
		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(CopyResourceMachine))]
		public System.Threading.Tasks.Task<string> AuthorizeAsync(string sourceId, string parentId, string name) {
			CopyResourceMachine stateMachine = new CopyResourceMachine();
			stateMachine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder<string>.Create();
			stateMachine.owner = this;
			stateMachine.sourceId = sourceId;
			stateMachine.parentId = parentId;
			stateMachine.name = name;
			stateMachine.state = -1;
			stateMachine.builder.Start<CopyResourceMachine>(ref stateMachine);
			return stateMachine.builder.Task;
		}

		/// <summary>
		/// CreateFolderState exposes capitalized members, unlike the other machines, but it is
		/// started the same way.
		/// </summary>
		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(CreateFolderState))]
		public System.Threading.Tasks.Task<string> LogDetail(string folderName, string parentId) {
			CreateFolderState stateMachine = new CreateFolderState();
			stateMachine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder<string>.Create();
			stateMachine.Owner = this;
			stateMachine.FolderName = folderName;
			stateMachine.ParentId = parentId;
			stateMachine.State = -1;
			stateMachine.Builder.Start<CreateFolderState>(ref stateMachine);
			return stateMachine.Builder.Task;
		}

		/// <summary>
		/// This and the later one-line public methods pass their arguments unchanged to another
		/// member and return its task, so their behaviour comes entirely from that target.
		/// </summary>
		public System.Threading.Tasks.Task<string> GetThumbnailAsync(string resourceId) {
			return CreateSharedLinkAsync(resourceId);
		}



		public System.Threading.Tasks.Task<string> MaskCredentials(string fileId) {
			return GetEmbedLinkAsync(fileId);
		}

		public System.Threading.Tasks.Task CopyItemAsync(string resourceId, string scope, string schema) {
			return UpdateMetadataAsync(resourceId, scope, schema);
		}

		public System.Threading.Tasks.Task GetFolderItemsAsync(string resourceId) {
			return DeleteResourceAsync(resourceId);
		}

		public System.Threading.Tasks.Task DeleteFolderAsync(string fileId) {
			return DownloadFileAsync(fileId);
		}

		/// <summary>
		/// isLoading is raised before any await. The user field list goes out as the "fields"
		/// header on a request in mode 1, and the settings are reset only after the send returns.
		/// If the send fails, the earlier settings stay in place; otherwise they are refilled from
		/// the new reply.
		/// </summary>
		public async System.Threading.Tasks.Task LoadFilesAsync() {
			this.isLoading = true;
			this.AddCustomHeader("fields", this.userFieldList.GetText());
			await this.SendFileAsync("https://api.box.com/2.0/users/me", 1, "");
			this.clientSettings.Reset();
			await this.SendParametersAsync(this.clientSettings);
		}

		public System.Threading.Tasks.Task SearchAsync(string resourceId) {
			return ListResourcesAsync(resourceId);
		}

		public System.Threading.Tasks.Task MoveItemAsync(string resourceId, string scope, string schema) {
			return GetMetadataAsync(resourceId, scope, schema);
		}



		public System.Threading.Tasks.Task DeleteFileAsync(string fileId) {
			return GetFileInfoAsync(fileId);
		}

		public System.Threading.Tasks.Task ShareItemAsync(string fileId, string name, bool overwrite) {
			return LockFileAsync(fileId, name, overwrite);
		}

		public System.Threading.Tasks.Task CreateSharedLinkAsync(string resourceId, string parentId, string name) {
			return CreateItemAsync(resourceId, parentId, name);
		}

		public System.Threading.Tasks.Task ListUsersAsync() {
			return ResumeUploadAsync();
		}

		public System.Threading.Tasks.Task LogMessage(string fileId, string versionId) {
			return PromoteVersionAsync(fileId, versionId);
		}

		public System.Threading.Tasks.Task CreateFileAsync(string fileId, string parentId, string name) {
			return UpdateItemAsync(fileId, parentId, name);
		}

		public System.Threading.Tasks.Task GetCommentsAsync(string resourceId) {
			return FetchResourceAsync(resourceId);
		}

		public System.Threading.Tasks.Task GetTrashedItemAsync(string fileId) {
			return GetFileAsync(fileId);
		}

		public System.Threading.Tasks.Task RestoreItemAsync(string method, string requestPath, string queryString) {
			return SendCustomRequestAsync(method, requestPath, queryString);
		}

		public System.Threading.Tasks.Task GetWebLinkAsync(string fileId) {
			return UnlockFileAsync(fileId);
		}

		/// <summary>
		/// Updates the metadata of an item (a JSON Patch request).
		/// </summary>
		public async System.Threading.Tasks.Task SetMetadataAsync(string itemId, string scope, string template)
		{
			// Accepts a file or a folder id but never an empty one, so bad input throws 604 before
			// any request is made.
			ValidateParameter("ResourceId", itemId, true, true, false);
			// An empty scope becomes "global" and an empty template becomes "properties"; the
			// trailing true is passed on to SyncFolderAsync.
			await SyncFolderAsync(itemId, GetCharCount(scope) > 0 ? scope : "global", GetCharCount(template) > 0 ? template : "properties", true);
		}

		public System.Threading.Tasks.Task GetTagsAsync(string itemId) {
			return ProcessItemAsync(itemId);
		}

		public System.Threading.Tasks.Task<string> AddHeaderIfNotEmpty(string name, string value) {
			return UploadFileAsync(name, value);
		}





		/// <summary>
		/// The prefix picks the endpoint and is then removed. For example, "f:42" with the suffix
		/// "/content" gives the files endpoint followed by "/42/content". Ids without a recognised
		/// prefix, including a bare "f:", throw 604.
		/// </summary>
		private void BuildResourceUrl(string suffix, string resourceId, TextBuilder3 url) {
			if (IsFileId(resourceId)) {
				url.Set("https://api.box.com/2.0/files");
			} else if (IsFolderId(resourceId)) {
				url.Set("https://api.box.com/2.0/folders");
			} else throw new CodecException(604, "Invalid resource Id; missing resource type prefix (\"f:\" or \"d:\").");
			url.Append('/');
			url.Append(StripResourcePrefix(resourceId));
			url.Append(suffix);
		}

		private System.Threading.Tasks.Task SendRequestAsync(TextBuilder3 request) {
			return CheckLimitAsync(request);
		}

		/// <summary>
		/// Passes when any allowed case matches: empty input where empty is allowed, a file id
		/// where files are allowed, or a folder id where folders are allowed. For example,
		/// ("ResourceId", "x:1", true, true, false) builds the message from the value and the
		/// parameter name and throws 604.
		/// </summary>
		private void ValidateParameter(string exceptionDetail, string resourceId, bool allowFiles, bool allowFolders, bool allowEmpty) {
			if (!(allowEmpty && GetCharCount(resourceId) == 0 || allowFiles && IsFileId(resourceId) || allowFolders && IsFolderId(resourceId))) {
				TextBuilder3 message = new TextBuilder3();
				message.Format("Invalid value \"%s\" provided for the '%s' parameter.", new object[] { resourceId, exceptionDetail });
				throw new CodecException(604, message.Get());
			}
		}





		/// <summary>
		/// Returns null for an empty id without scanning. Otherwise it compares keywords ordinally
		/// in list order, so with duplicates the first match wins.
		/// </summary>
		private ItemRecord FindCollaboration(string id) {
			if (GetCharCount(id) == 0) return null;
			for (int index = 0; index < this.collaborations.Count; index++) {
				ItemRecord item = (ItemRecord)this.collaborations[index];
				if (CompareOrdinal(id, item.GetKeyword()) == 0) return item;
			}
			return null;
		}

		private System.Threading.Tasks.Task RemoveCollaborationAsync(string collaborationId, ItemRecord collaboration) {
			return GetCollaborationAsync(collaborationId, collaboration);
		}

		/// <summary>
		/// Ordinal, case-sensitive match: "admin" gives 2, "coadmin" gives 1, and any other text
		/// gives 0.
		/// </summary>
		private int GetUserRole(string role) {
			if (CompareOrdinal(role, "admin") == 0) return 2;
			else if (CompareOrdinal(role, "coadmin") == 0) return 1;
			else return 0;
		}

		/// <summary>
		/// Four-level mapping in which any unlisted status falls to 0.
		/// </summary>
		private int GetItemRestriction(string status) {
			if (CompareOrdinal(status, "cannot_delete_edit_upload") == 0) return 3;
			else if (CompareOrdinal(status, "cannot_delete_edit") == 0) return 2;
			else if (CompareOrdinal(status, "inactive") == 0) return 1;
			else return 0;
		}

		/// <summary>
		/// Reverse of AppendSharingAccess: "collaborators" gives 2, "company" gives 1, and anything
		/// else, "open" included, gives 0.
		/// </summary>
		private int GetSharingType(string access) {
			if (CompareOrdinal(access, "collaborators") == 0) return 2;
			else if (CompareOrdinal(access, "company") == 0) return 1;
			else return 0;
		}

		/// <summary>
		/// 0 and any value outside 1–2 become "open", so text read by GetSharingType and written
		/// back here gives the same text again.
		/// </summary>
		private void AppendSharingAccess(int access, TextBuilder3 output) {
			switch (access) {
			case 1: output.Set("company"); break;
			case 2: output.Set("collaborators"); break;
			default: output.Set("open"); break;
			}
		}

		/// <summary>
		/// An index outside the list gives null. Mode 1 is always accepted, while other positive
		/// modes need anyMode; for example, mode 2 with anyMode false gives null. Matches must also
		/// pass.
		/// </summary>
		private FilterCriteria FindItem(int index, string name, string kind, string source, bool anyMode) {
			if (index < 0 || index >= metadataItems.Count) return null;
			FilterCriteria item = (FilterCriteria)metadataItems[index];
			return ((anyMode && item.GetMatchMode() > 0) || item.GetMatchMode() == 1) && item.Matches(name, kind, source) ? item : null;
		}

		/// <summary>
		/// Codes 1–6 become the JSON Patch operation names; any other code clears the output, so
		/// the caller gets empty text.
		/// </summary>
		private void AppendPatchOperation(int operation, TextBuilder3 output) {
			switch (operation) {
			case 1: output.Set("add"); break;
			case 2: output.Set("replace"); break;
			case 3: output.Set("copy"); break;
			case 4: output.Set("move"); break;
			case 5: output.Set("remove"); break;
			case 6: output.Set("test"); break;
			default: output.Clear(); break;
			}
		}

		protected internal System.Threading.Tasks.Task ProcessCollaborationAsync(string folderId, ItemRecord entry) {
			return GetItemInfoAsync(folderId, entry);
		}

		/// <summary>
		/// Parses three states; unknown text gives 0.
		/// </summary>
		private int GetSyncState(string syncState) {
			if (CompareOrdinal(syncState, "partially_synced") == 0) return 3;
			else if (CompareOrdinal(syncState, "not_synced") == 0) return 2;
			else if (CompareOrdinal(syncState, "synced") == 0) return 1;
			else return 0;
		}

		/// <summary>
		/// Only 1 and 2 are written back as text. 0, 3 and other values clear the output, so
		/// partially_synced produces empty text.
		/// </summary>
		private void AppendSyncState(int syncState, TextBuilder3 output) {
			switch (syncState) {
			case 1: output.Set("synced"); break;
			case 2: output.Set("not_synced"); break;
			default: output.Clear(); break;
			}
		}

		/// <summary>
		/// Any value other than 1 gives "jpg".
		/// </summary>
		private void AppendImageFormat(int format, TextBuilder3 output) {
			if (format == 1) output.Set("png"); else output.Set("jpg");
		}

		/// <summary>
		/// Turns the stored size index into pixel text; for example, 5 gives "256", and 0 or any
		/// value outside 1–6 gives "32".
		/// </summary>
		private void AppendThumbnailSize(int size, TextBuilder3 output) {
			switch (size) {
			case 1: output.Set("64"); break;
			case 2: output.Set("94"); break;
			case 3: output.Set("128"); break;
			case 4: output.Set("160"); break;
			case 5: output.Set("256"); break;
			case 6: output.Set("320"); break;
			default: output.Set("32"); break;
			}
		}

		private void AppendSha1Hash(ByteBuffer4 data, string text, bool encode, bool append, TextBuilder3 output) {
			this.ComputeHash("sha1", text, data, thumbnailData, encode, append, output);
		}

		/// <summary>
		/// Needs more than two characters, so the bare prefix "d:" is not a folder id; only the
		/// first two characters are compared.
		/// </summary>
		private bool IsFolderId(string id) {
			return GetCharCount(id) > 2 && this.ComparePrefix("d:", id, 2) == 0;
		}

		private bool IsFileId(string id) {
			return GetCharCount(id) > 2 && this.ComparePrefix("f:", id, 2) == 0;
		}

		/// <summary>
		/// Escapes a key for a JSON Pointer path. "~" must be replaced before "/", or the "~1"
		/// written for a slash would be escaped again. For example, "a/b~c" gives "a~1b~0c".
		/// </summary>
		private string EscapeJsonPointer(string value) {
			ContentBuffer.Set(value);
			ContentBuffer.Replace("~", "~0");
			ContentBuffer.Replace("/", "~1");
			return ContentBuffer.Get();
		}

		private System.Threading.Tasks.Task LoadPageAsync(int listMode, string folderId) {
			return ListAsync(listMode, folderId);
		}

		/// <summary>
		/// Only ids whose second character is ':' are changed; other text comes back as given.
		/// </summary>
		private string StripResourcePrefix(string id) {
			ContentBuffer.Set(id);
			if (ContentBuffer.CharAt(1) == ':') ContentBuffer.Remove(2);
			return ContentBuffer.Get();
		}

		/// <summary>
		/// Called by LoadFilesAsync with the freshly reset settings, which LoadUserInfoAsync then
		/// fills.
		/// </summary>
		private System.Threading.Tasks.Task SendParametersAsync(DocumentProfile info) {
			return LoadUserInfoAsync(info);
		}

		/// <summary>
		/// Selects the entries array and treats the number GetLocalPath returns as its length.
		/// Entries are addressed with one-based indices [1] through [count], and none are read when
		/// the count is 0.
		/// </summary>
		private void LoadJsonEntries() {
			TextBuilder3 path = new TextBuilder3();
			this.ReadTextAsync("/json/entries");
			for (int count = GetLocalPath(), index = 1; index <= count; index++) {
				path.Format("/json/entries/[%d]", new object[] { index });
				ParseEntry(path.Get());
			}
		}

		/// <summary>
		/// Reads the entry's $parent, $scope and $template values first. The parent is rewritten to
		/// the client's id form, so "file_12" becomes "f:12" and "folder_7" becomes "d:7", matching
		/// IsFileId and IsFolderId.
		/// </summary>
		private void ParseEntry(string entryPath) {
			TextBuilder3 parent = new TextBuilder3();
			TextBuilder3 entryScope = new TextBuilder3();
			TextBuilder3 template = new TextBuilder3();
			AppendPath(entryPath, "/$parent");
			parent.Set(GetEncryptionKey());
			parent.Replace("file_", "f:");
			parent.Replace("folder_", "d:");
			AppendPath(entryPath, "/$scope");
			entryScope.Set(GetEncryptionKey());
			AppendPath(entryPath, "/$template");
			template.Set(GetEncryptionKey());
			// ReadTextAsync selects the entry's path; GetState is the node that selection points at.
			this.ReadTextAsync(entryPath);
			for (JsonNode node = Current.GetState().GetFirstChild(); node != null; node = node.GetNextSibling()) {
				// Keys beginning with "$" are the entry's own properties, already read above;
				// every other key becomes its own FilterCriteria, stored and announced through
				// FireMetadataList.
				if (this.ComparePrefix("$", node.GetName(), 1) != 0) {
					FilterCriteria item = new FilterCriteria();
					item.SetNameFilter(parent.Get());
					item.SetKindFilter(entryScope.Get());
					item.SetSourceFilter(template.Get());
					item.SetLabelFilter(node.GetName());
					ParseMetadataItem(node, item);
					metadataItems.Add(item);
					FireMetadataList(item.GetLabelFilter(), item.GetNoteFilter(), item.GetResultLimit(), item.GetKindFilter(), item.GetSourceFilter(), item.GetNameFilter());
				}
			}
		}

		/// <summary>
		/// Sets the item's result limit and note from the node's type. Whatever happens here, the
		/// caller still adds the item afterwards.
		/// </summary>
		private void ParseMetadataItem(JsonNode node, FilterCriteria item) {
			// JsonNode keeps its value type in the priority field (JsonCursor sets 2 for a string, 3 for
			// a number, 4 for true/false and 5 for null).
			switch (node.GetPriority()) {
			case 2:
			case 4:
				break;
			// A null value returns with the note left unset.
			case 5:
				return;
			case 3:
				item.SetResultLimit(1);
				break;
			// Type 1 is a node with children: their non-empty values are joined with commas, so
			// children "a", "" and "b" give "a,b".
			case 1:
				item.SetResultLimit(2);
				TextBuilder3 values = new TextBuilder3();
				for (JsonNode child = node.GetFirstChild(); child != null; child = child.GetNextSibling()) {
					if (GetCharCount(child.GetValue()) > 0) {
						if (values.Length() > 0) {
							values.Append(',');
						}
						values.Append(child.GetValue());
					}
				}
				item.SetNoteFilter(values.Get());
				return;
			// Any type code not handled above stops the parse with error 600.
			default:
				throw new CodecException(600, "Could not parse metadata item type.");
			}
			// Only string, number and true/false nodes reach this line.
			item.SetNoteFilter(node.GetValue());
		}

		private System.Threading.Tasks.Task DeleteMetadataAsync(string itemName) {
			return LoadEntriesAsync(itemName);
		}

		private System.Threading.Tasks.Task UpdateCollaborationAsync(string label, ItemRecord entry) {
			return ParseResourceAsync(label, entry);
		}

		private System.Threading.Tasks.Task<string> GetUploadSessionAsync(bool asFolder) {
			return ParseResourceIdAsync(asFolder);
		}

		/// <summary>
		/// Copies the session fields in order; each read selects a path before the value is taken.
		/// StartByte becomes the part size times the counted parts, so a part size of 1000 with 3
		/// parts gives 3000.
		/// </summary>
		private void ParseUploadSession() {
			this.ReadTextAsync("/json/session_endpoints/status");
			sessionStatus.Set(GetEncryptionKey());
			this.ReadTextAsync("/json/session_expires_at");
			sessionExpiresAt.Set(GetEncryptionKey());
			this.ReadTextAsync("/json/part_size");
			FragmentSize = base.GetProgressStep();
			this.ReadTextAsync("/json/num_parts_processed");
			StartByte = FragmentSize * base.GetEncryptionIV();
		}

		/// <summary>
		/// Reverse of StripResourcePrefix: ("123", true) gives "f:123" and ("123", false) gives
		/// "d:123". The result is built in the shared ContentBuffer.
		/// </summary>
		private string BuildPrefixedId(string id, bool isFile) {
			ContentBuffer.Set(isFile ? "f:" : "d:");
			ContentBuffer.Append(id);
			return ContentBuffer.Get();
		}
	}
}
