using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
namespace CloudStorage2
{
    internal sealed partial class ApiClient : XmlQueryRunner, IClientHost, IProgressEvents, ISslEvents
	{
		private bool isBusy = false;
		private bool deleteChildrenPermanently = false;
		private bool deleteUserCompletely = false;
		private bool forceSync = false;
		private bool includeDeleted = false;
		private bool includeExpiredLinks = false;
		private int pageIndex = 0;
		/// <summary>
		/// -1 means no page limit; SetPageLimit rejects every other value below 1.
		/// </summary>
		private int pageLimit = -1;
		private bool isSorted = false;
		private int retryCount = 0;
		private int maxRetries = 0;
		private long fileSize = 0L;
		private long bytesTransferred = 0L;
		private bool isCompleted = false;
		private OAuthSession oauthClient = null;
		private ProgressState config = new ProgressState();
		private OptionsState permissions = new OptionsState();
		/// <summary>
		/// parameters is never cleared by ClearState, unlike items, folders, links and notes, so
		/// its contents carry over across resets.
		/// </summary>
		private ObjectList2 parameters = new ObjectList2();
		private ObjectList2 items = new ObjectList2();
		private ObjectList2 folders = new ObjectList2();
		private ObjectList2 links = new ObjectList2();
		private ObjectList2 notes = new ObjectList2();
		private TextBuilder3 permissionMessage = new TextBuilder3();
		private ByteBuffer4 fileContent = new ByteBuffer4();
		private TextBuilder3 listUsersType = new TextBuilder3();
		private TextBuilder3 currentPath = new TextBuilder3();
		private TextBuilder3 accountSubdomain = new TextBuilder3();
		private ByteBuffer4 bodyWriter = new ByteBuffer4();
		private ByteBuffer4 hashBuffer = new ByteBuffer4();
		private TextBuilder3 redirectUri = new TextBuilder3();
		private TextBuilder3 fallbackId = new TextBuilder3();
		private TextBuilder3 pathBuffer = new TextBuilder3();
		private TextBuilder3 emailAddress = new TextBuilder3();
		private TextBuilder3 subject = new TextBuilder3();
		private TextBuilder3 body = new TextBuilder3();
		private TextBuilder3 messageBuffer = new TextBuilder3();
		private TextBuilder3 itemId = new TextBuilder3();
		private TextBuilder3 targetId = new TextBuilder3();
		private TextBuilder3 parentId = new TextBuilder3();
		private TextBuilder3 linkId = new TextBuilder3();
		private TextBuilder3 shareBuffer = new TextBuilder3();
		private TextBuilder3 userId = new TextBuilder3();
		private TextBuilder3 resultBuffer = new TextBuilder3();
		private TextBuilder3 noteId = new TextBuilder3();
		private TextBuilder3 fileName = new TextBuilder3();
		private TextBuilder3 uploadHash = new TextBuilder3();
		private TextBuilder3 fileHash = new TextBuilder3();
		private TextBuilder3 httpMethodOverride = new TextBuilder3();
		private TextBuilder3 itemPath = new TextBuilder3();
		private TextBuilder3 searchQuery = new TextBuilder3();
		private TextBuilder3 endpointPath = new TextBuilder3();
		private TextBuilder3 requestData = new TextBuilder3();
		private StringList itemIds = new StringList();
		private StringList emails = new StringList();
		private TextRecord responseCache = new TextRecord();
		private IClientHost clientHost = null;
		/// <summary>
		/// The host is kept as clientHost only when it implements IClientHost; for any other host,
		/// clientHost stays null.
		/// </summary>
		public ApiClient(object host, object context) : base(host, context)
		{
			if (host is IClientHost) clientHost = (IClientHost) host;
			// This client is passed to the session as the third argument, and the session is built
			// before ClearState, which may reconfigure it.
			oauthClient = new OAuthSession(null, context, this);
			oauthClient.ConfigureCredentials("https://secure.sharefile.com/oauth/authorize", "", "");
			// Access type 3 is applied to the grant phase once, at construction; ClearState does
			// not apply it again.
			oauthClient.GrantPhase().SetAccessType(3);
			// ClearState runs last so that every field, including the base request settings,
			// starts from the same defaults as after any later reset.
			this.ClearState();
		}
		private void ClearState()
		{
			isBusy = false;
			deleteChildrenPermanently = false;
			deleteUserCompletely = false;
			bytesTransferred = 0L;
			// forceSync is the one flag that a reset turns on rather than off, so a fresh or
			// cleared client starts with it set.
			forceSync = true;
			isSorted = false;
			retryCount = 0;
			includeDeleted = false;
			includeExpiredLinks = false;
			isCompleted = false;
			pageIndex = 0;
			pageLimit = -1;
			fileSize = 0L;
			// Runs after the fields above are zeroed, so the base retry setting is always restored
			// to 1 on every reset.
			SetRetryCount(1);
			SetMethod("application/json");
			config.Reset();
			permissionMessage.K();
			permissions.Reset();
			responseCache.Reset();
			accountSubdomain.K();
			items.Clear();
			folders.Clear();
			listUsersType.K();
			links.Clear();
			currentPath.K();
			notes.Clear();
			pathBuffer.K();
			emailAddress.K();
			subject.K();
			body.K();
			this.messageBuffer.K();
			itemId.K();
			targetId.K();
			parentId.K();
			linkId.K();
			shareBuffer.K();
			userId.K();
			resultBuffer.K();
			fallbackId.K();
			noteId.K();
			fileName.K();
			bodyWriter.E();
			fileContent.E();
			hashBuffer.E();
			uploadHash.K();
			fileHash.K();
			httpMethodOverride.K();
			itemPath.K();
			searchQuery.K();
			endpointPath.K();
			requestData.K();
			redirectUri.K();
			// The OAuth endpoint is reconfigured here only when OAuthResetData is set; otherwise
			// the session keeps the credentials it had before the reset.
			if (OAuthResetData) oauthClient.ConfigureCredentials("https://secure.sharefile.com/oauth/authorize", "", "");
			itemIds.b();
			emails.b();
		}
		public ProgressState GetOverwrite()
		{
			return config;
		}
		/// <summary>
		/// The object is stored by reference and replaces config, so any later reset calls Reset on
		/// the caller's object.
		/// </summary>
		public void SetConfig(ProgressState value)
		{
			config = value;
		}
		public OptionsState GetLocalFileStore()
		{
			return permissions;
		}
		/// <summary>
		/// This replaces permissions, so the next reset calls Reset on the passed object.
		/// </summary>
		public void SetTokenStore(OptionsState value)
		{
			permissions = value;
		}
		public string GetStartByte()
		{
			return accountSubdomain.t();
		}
		public void SetAccountSubdomain(string value)
		{
			accountSubdomain.y(value);
		}
		/// <summary>
		/// The value is stored in redirectUri and then transformed by X(). The base authorization
		/// header receives the result of that transform, not the raw input.
		/// </summary>
		public void SetEncryptionKey(string value)
		{
			redirectUri.y(value);
			redirectUri.X();
			base.SetAuthorizationHeader(redirectUri.t());
		}
		/// <summary>
		/// Returns the transformed redirectUri text that was handed to the authorization header,
		/// not the original input.
		/// </summary>
		public string GetPostData()
		{
			return redirectUri.t();
		}
		public ObjectList2 GetEncryptionKey()
		{
			return items;
		}
		public ObjectList2 GetFolders()
		{
			return folders;
		}
		public ObjectList2 GetStatusKind()
		{
			return links;
		}
		public ObjectList2 GetIsTransferring()
		{
			return notes;
		}
		public ObjectList2 GetParameters()
		{
			return parameters;
		}
		public string GetCurrentPath()
		{
			return currentPath.t();
		}
		public void SetPostData(string value)
		{
			currentPath.y(value);
		}
		public int ResetState2()
		{
			return pageIndex;
		}
		public void SetPageIndex(int value)
		{
			pageIndex = value;
		}
		public int ReceiveAsync()
		{
			return pageLimit;
		}
		/// <summary>
		/// Either -1 or a positive page size is stored here.
		/// </summary>
		public void SetPageLimit(int value)
		{
			// -1 is the only value below 1 that is accepted; zero or any other negative value
			// throws a CodecException with code 202.
			if (value != -1 && value < 1) throw new CodecException(202, "Invalid values.");
			pageLimit = value;
		}
		public byte[] GetEncryptionIV()
		{
			return fileContent.b();
		}
		public void SetFileContent(byte[] value)
		{
			fileContent.W(value);
		}
		public AuthorizationRequest2 GetSubTree()
		{
			return oauthClient.GrantPhase();
		}
		/// <summary>
		/// Each async entry point below follows the same pattern: it builds its state machine,
		/// starts it at state -1, and returns the builder's task. Work runs synchronously up to the
		/// first incomplete await.
		/// </summary>
		public override System.Threading.Tasks.Task StartAsync()
		{
			StartStateMachine machine = new StartStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}

		public System.Threading.Tasks.Task UploadFileAsync(string localFile, string remotePath)
		{
			UploadFileStateMachine machine = new UploadFileStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.LocalFile = localFile;
			machine.RemotePath = remotePath;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task GetCompressionMethod()
		{
			CompressionMethodStateMachine machine = new CompressionMethodStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task<string> AuthorizeAsync(string authorizationCode, string redirect)
		{
			AuthorizeStateMachine machine = new AuthorizeStateMachine();
			machine.Builder = AsyncTaskMethodBuilder<string>.Create();
			machine.Client = this;
			machine.AuthorizationCode = authorizationCode;
			machine.RedirectUri = redirect;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task<string> RefreshAccessTokenAsync(string refreshToken, string scope)
		{
			RefreshTokenStateMachine machine = new RefreshTokenStateMachine();
			machine.Builder = AsyncTaskMethodBuilder<string>.Create();
			machine.Client = this;
			machine.RefreshToken = refreshToken;
			machine.Scope = scope;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task<string> GetItemAsync(string ids)
		{
			ItemIdsStateMachine machine = new ItemIdsStateMachine();
			machine.Builder = AsyncTaskMethodBuilder<string>.Create();
			machine.Client = this;
			machine.ItemIds = ids;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task<string> CreateFolderAsync(string ids, string emailList, string subjectText, string label)
		{
			ItemsEmailSubjectStateMachine machine = new ItemsEmailSubjectStateMachine();
			machine.Builder = AsyncTaskMethodBuilder<string>.Create();
			machine.Client = this;
			machine.ItemIds = ids;
			machine.Emails = emailList;
			machine.Subject = subjectText;
			machine.Label = label;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task<string> DeleteAsync(string folderId)
		{
			FolderIdStateMachine machine = new FolderIdStateMachine();
			machine.Builder = AsyncTaskMethodBuilder<string>.Create();
			machine.Client = this;
			machine.FolderId = folderId;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task<string> MoveItemAsync(string folderId, string emailList, string subjectText, string tag)
		{
			FolderEmailSubjectStateMachine machine = new FolderEmailSubjectStateMachine();
			machine.Builder = AsyncTaskMethodBuilder<string>.Create();
			machine.Client = this;
			machine.FolderId = folderId;
			machine.Emails = emailList;
			machine.Subject = subjectText;
			machine.Tag = tag;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task<string> CopyItemAsync(string firstName, string lastName, string email, string company)
		{
			ContactCreateStateMachine machine = new ContactCreateStateMachine();
			machine.Builder = AsyncTaskMethodBuilder<string>.Create();
			machine.Client = this;
			machine.FirstName = firstName;
			machine.LastName = lastName;
			machine.Email = email;
			machine.Company = company;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		/// <summary>
		/// The enabled flag is passed to the state machine unchanged; the task carries no result.
		/// </summary>
		public System.Threading.Tasks.Task ShareItemAsync(string folderId, string user, bool enabled)
		{
			SetFolderFlagStateMachine machine = new SetFolderFlagStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.FolderId = folderId;
			machine.UserId = user;
			machine.Enabled = enabled;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task RenameAsync(string id)
		{
			ItemIdOpStateMachine machine = new ItemIdOpStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.ItemId = id;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task LogDebug(string parent, string ids)
		{
			AddItemsToParentStateMachine machine = new AddItemsToParentStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.ParentId = parent;
			machine.ItemIds = ids;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task ListChildrenAsync(string link)
		{
			LinkStateMachine machine = new LinkStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.LinkId = link;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task ExistsPathAsync(string folderId, string user)
		{
			FolderUserAccessStateMachine machine = new FolderUserAccessStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.FolderId = folderId;
			machine.UserId = user;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task ExpireLinkAsync(string id)
		{
			ItemUserOpStateMachine machine = new ItemUserOpStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.ItemId = id;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task ListNotesAsync(string id)
		{
			ItemToggleStateMachine machine = new ItemToggleStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.ItemId = id;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task AddNoteAsync(string id)
		{
			ItemPathStateMachine machine = new ItemPathStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.ItemId = id;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task RemoveNoteAsync(string link)
		{
			LinkIdStateMachine machine = new LinkIdStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.LinkId = link;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task GetUserAsync(string userOrEmail)
		{
			UserOrEmailStateMachine machine = new UserOrEmailStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.UserOrEmail = userOrEmail;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task InviteUserAsync(string folderId, string user)
		{
			FolderUserStateMachine machine = new FolderUserStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.FolderId = folderId;
			machine.UserId = user;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task RemoveUserAsync(string id)
		{
			ItemOpStateMachine machine = new ItemOpStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.ItemId = id;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task LogoutAsync()
		{
			PlaceholderStateMachine machine = new PlaceholderStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Client = this;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task SearchAsync(string link)
		{
			ResolveLinkAsync machine = new ResolveLinkAsync();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.LinkId = link;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task UploadChunkAsync(string folderId)
		{
			GetFolderAsync machine = new GetFolderAsync();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.FolderId = folderId;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task FlushAsync2()
		{
			SyncAsync machine = new SyncAsync();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task SendEmailAsync(string id, string parent, string name)
		{
			UpdateItemAsync machine = new UpdateItemAsync();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.ItemId = id;
			machine.ParentId = parent;
			machine.Name = name;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task NotifyAsync(string entryId)
		{
			RemoveEntryAsync machine = new RemoveEntryAsync();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.EntryId = entryId;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task TransferAsync(string method, string path, string payload)
		{
			SendRequestAsync2 machine = new SendRequestAsync2();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Method = method;
			machine.Path = path;
			machine.Payload = payload;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task ValidateTokenAsync(string id)
		{
			LoadItemsAsync machine = new LoadItemsAsync();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.ItemId = id;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task ResolvePathAsync(string id)
		{
			LoadCollaborationsAsync machine = new LoadCollaborationsAsync();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.ItemId = id;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		/// <summary>
		/// The index is forwarded without a range check here; any bounds check would happen inside
		/// the state machine.
		/// </summary>
		public System.Threading.Tasks.Task SetTimeoutAsync(int index, bool selected)
		{
			SelectEntryAsync machine = new SelectEntryAsync();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Index = index;
			machine.Selected = selected;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task CreateUploadAsync(string user, string email, string name, string department, string timezone)
		{
			UpdateUserAsync machine = new UpdateUserAsync();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.UserId = user;
			machine.Email = email;
			machine.Name = name;
			machine.Department = department;
			machine.Timezone = timezone;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		public System.Threading.Tasks.Task<string> LogMessage(string name, string parent)
		{
			ResolveFileNameAsync machine = new ResolveFileNameAsync();
			machine.Builder = AsyncTaskMethodBuilder<string>.Create();
			machine.Owner = this;
			machine.FileName = name;
			machine.ParentId = parent;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		/// <summary>
		/// The private loaders below fill the cached lists that FindItem and FindFolder search.
		/// Until they have run, ValidateId rejects every id.
		/// </summary>
		private System.Threading.Tasks.Task ApplyFilterAsync(string folderId)
		{
			LoadItemListAsync machine = new LoadItemListAsync();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.FolderId = folderId;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private System.Threading.Tasks.Task WriteLogAsync(string link, bool notify)
		{
			LoadLinkListAsync machine = new LoadLinkListAsync();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.LinkId = link;
			machine.Notify = notify;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private System.Threading.Tasks.Task ReadCacheAsync(string user)
		{
			LoadUserListAsync machine = new LoadUserListAsync();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.UserId = user;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private System.Threading.Tasks.Task WriteCacheAsync(string id)
		{
			LoadPermissionListAsync machine = new LoadPermissionListAsync();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.ItemId = id;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private System.Threading.Tasks.Task ClearCacheAsync(string folderId)
		{
			LoadItemsPageAsync machine = new LoadItemsPageAsync();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.FolderId = folderId;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		/// <summary>
		/// Operations that build account URLs call this first, so a missing subdomain fails before
		/// any request is sent.
		/// </summary>
		private void EnsureAccountSubdomain()
		{
			RequireValue(accountSubdomain.t(), "AccountSubdomain must be specified before performing this operation.");
		}
		/// <summary>
		/// Only kinds 4 and 12 are looked up, in items and folders respectively. Any other kind,
		/// and any id not found, falls through to the throw below.
		/// </summary>
		private void ValidateId(string id, int kind)
		{
			switch (kind)
			{
				case 4:
					if (FindItem(id) != null) return;
					break;
				case 12:
					if (FindFolder(id) != null) return;
					break;
			}
			// The message puts the id in quotes, so an empty id is reported as "".
			TextBuilder3 message = new TextBuilder3();
			message.i("Can't find id: \"%s\" in the list.", new object[]{
			id});
			throw new CodecException(202, message.t());
		}
		/// <summary>
		/// Returns the first item whose GetPhone value equals id by ordinal, case-sensitive
		/// comparison. An empty id returns null without scanning.
		/// </summary>
		private SessionState FindItem(string id)
		{
			if (GetCharCount(id) == 0) return null;
			for (int index = 0; index < items.Count; index++)
			{
				SessionState item = (SessionState) items[index];
				if (CompareOrdinal(id, item.GetPhone()) == 0) return item;
			}
			return null;
		}
		/// <summary>
		/// Returns the first folder whose GetPublisher value equals id by ordinal comparison. An
		/// empty id returns null, so ValidateId rejects it.
		/// </summary>
		private ProgressState FindFolder(string id)
		{
			if (GetCharCount(id) == 0) return null;
			for (int index = 0; index < folders.Count; index++)
			{
				ProgressState folder = (ProgressState) folders[index];
				if (CompareOrdinal(id, folder.GetPublisher()) == 0) return folder;
			}
			return null;
		}
		/// <summary>
		/// Accepts either the full model type name or the short lowercase name. Matching is
		/// ordinal, so "File" or "FOLDER" do not match.
		/// </summary>
		private int ParseItemType(string value)
		{
			if (CompareOrdinal(value, "ShareFile.Api.Models.File") == 0 || CompareOrdinal(value, "file") == 0)
				return 0;
			if (CompareOrdinal(value, "ShareFile.Api.Models.Folder") == 0 || CompareOrdinal(value, "folder") == 0)
				return 1;
			if (CompareOrdinal(value, "ShareFile.Api.Models.Link") == 0 || CompareOrdinal(value, "link") == 0)
				return 2;
			if (CompareOrdinal(value, "ShareFile.Api.Models.Note") == 0 || CompareOrdinal(value, "note") == 0)
				return 3;
			if (CompareOrdinal(value, "ShareFile.Api.Models.SymbolicLink") == 0 || CompareOrdinal(value, "symboliclink") == 0)
				return 4;
			// Any unrecognized value, including null, maps to 0, the same code as a file, so an
			// unknown type is handled as a file.
			return 0;
		}
		/// <summary>
		/// Only "Send" and "Request" are recognized. Anything else falls back to 0, the same code
		/// as "Send".
		/// </summary>
		private int ParseHttpMethod(string value)
		{
			if (CompareOrdinal(value, "Send") == 0)
				return 0;
			if (CompareOrdinal(value, "Request") == 0)
				return 1;
			return 0;
		}
		/// <summary>
		/// Codes run from 0 to 3 in the order listed. An unknown value maps to 0, the same code as
		/// "Anonymous".
		/// </summary>
		private int ParseAccessLevel(string value)
		{
			if (CompareOrdinal(value, "Anonymous") == 0)
				return 0;
			if (CompareOrdinal(value, "RequireUserInfo") == 0)
				return 1;
			if (CompareOrdinal(value, "RequireLoginEmployeesAndClients") == 0)
				return 2;
			if (CompareOrdinal(value, "RequireLoginEmployeesOnly") == 0)
				return 3;
			return 0;
		}
		private string GetTransferMode()
		{
			if (isTransferring) return "streamed";
			return "standard";
		}
		/// <summary>
		/// Always uses "md5" with both flags false. Besides the data passed in, the current
		/// fileContent buffer is supplied to ComputeHash.
		/// </summary>
		private void SubmitHashRequest(ByteBuffer4 data, string name, TextBuilder3 result)
		{
			ComputeHash("md5", name, data, fileContent, false, false, result);
		}
		private System.Threading.Tasks.Task SaveItemAsync(string name, SessionState itemInfo)
		{
			FetchDetailsAsync machine = new FetchDetailsAsync();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Name = name;
			machine.ItemInfo = itemInfo;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private System.Threading.Tasks.Task UpdateConfigAsync(string shareId, ProgressState sink)
		{
			ShareFieldLoader machine = new ShareFieldLoader();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.shareId = shareId;
			machine.Sink = sink;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private System.Threading.Tasks.Task RefreshSessionAsync(string id, OptionsState sink)
		{
			PermissionFlagLoader machine = new PermissionFlagLoader();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.itemId = id;
			machine.Sink = sink;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private System.Threading.Tasks.Task DeleteItemAsync(string itemKey, SessionState sink)
		{
			DetailLoader machine = new DetailLoader();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.ItemKey = itemKey;
			machine.Sink = sink;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private System.Threading.Tasks.Task CacheItemAsync(string id, TextRecord target)
		{
			ContactFieldsReader machine = new ContactFieldsReader();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.ItemId = id;
			machine.Target = target;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private System.Threading.Tasks.Task LoadItemAsync(string itemUrl)
		{
			CollectionItemsCounter machine = new CollectionItemsCounter();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.ItemUrl = itemUrl;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private System.Threading.Tasks.Task ReadFileAsync(string listUrl)
		{
			ItemCollectionPager machine = new ItemCollectionPager();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.ListUrl = listUrl;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private System.Threading.Tasks.Task WriteFileAsync(string url)
		{
			ItemCollectionReader machine = new ItemCollectionReader();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Url = url;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private System.Threading.Tasks.Task PollStatusAsync()
		{
			ResultsPageReader machine = new ResultsPageReader();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private System.Threading.Tasks.Task ReportErrorAsync(string url)
		{
			ItemCollectionScanner machine = new ItemCollectionScanner();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Url = url;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
		private System.Threading.Tasks.Task CloseAsync()
		{
			SyncOperation machine = new SyncOperation();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}
	}
}
