/*
 * Wraps a file-sharing REST API in an asynchronous client. Each public operation checks its
 * arguments, copies them into instance fields, and runs a request chosen by a numeric code through
 * the inherited ExecuteRequestAsync; results come back through fields such as shareBuffer and
 * resultBuffer. JSON responses are walked with ExistsPathAsync and typed getters into the items,
 * folders, links and notes lists, using helpers that address array entries by 1-based position.
 * Inputs and outputs are shared instance state, so each call overwrites what the previous one
 * left, and ClearState restores the defaults. Operations such as CreateLinkAsync and
 * DeleteItemAsync first require AccountSubdomain, while uploads and downloads also drive the
 * inherited transfer and progress logic.
 */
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
		/// <summary>
		/// Starts false here, but ClearState, which the constructor calls, sets it to true, so a
		/// new client begins with it on.
		/// </summary>
		private bool forceSync = false;
		private bool includeDeleted = false;
		private bool includeExpiredLinks = false;
		/// <summary>
		/// Skip offset for searches; ReadSearchResultsAsync advances it by the page size or sets it
		/// back to 0.
		/// </summary>
		private int pageIndex = 0;
		/// <summary>
		/// -1 is the default and the only value below 1 that SetPageLimit accepts.
		/// </summary>
		private int pageLimit = -1;
		private bool isSorted = false;
		private int retryCount = 0;
		private int maxRetries = 0;
		private long fileSize = 0L;
		/// <summary>
		/// Start offset passed to BeginTransferAt in DownloadFileAsync; ClearState sets it to 0, so
		/// a fresh client downloads from the first byte.
		/// </summary>
		private long bytesTransferred = 0L;
		/// <summary>
		/// CreatePermissionAsync stores its enabled argument here for the request to use.
		/// </summary>
		private bool isCompleted = false;
		private OAuthSession oauthClient = null;
		private ProgressState config = new ProgressState();
		private OptionsState permissions = new OptionsState();
		private ObjectList2 parameters = new ObjectList2();
		/// <summary>
		/// Holds SessionState entries, as FindItem's cast requires; ReadItemListAsync and
		/// ReadSearchResultsAsync clear and refill it.
		/// </summary>
		private ObjectList2 items = new ObjectList2();
		/// <summary>
		/// Holds ProgressState entries, as FindFolder's cast requires; ReadLinkListAsync clears and
		/// refills it.
		/// </summary>
		private ObjectList2 folders = new ObjectList2();
		private ObjectList2 links = new ObjectList2();
		/// <summary>
		/// Returned by GetUsers and refilled by ReadUserListAsync.
		/// </summary>
		private ObjectList2 notes = new ObjectList2();
		private TextBuilder3 permissionMessage = new TextBuilder3();
		private ByteBuffer4 fileContent = new ByteBuffer4();
		private TextBuilder3 listUsersType = new TextBuilder3();
		private TextBuilder3 currentPath = new TextBuilder3();
		private TextBuilder3 accountSubdomain = new TextBuilder3();
		private ByteBuffer4 bodyWriter = new ByteBuffer4();
		private ByteBuffer4 hashBuffer = new ByteBuffer4();
		/// <summary>
		/// Holds the authorization text after Strip, as returned by GetAuthorizationText.
		/// </summary>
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
		private TextBuilder3 folderName = new TextBuilder3();
		private TextBuilder3 lastName = new TextBuilder3();
		/// <summary>
		/// During an encrypted upload it holds the temporary file name, which is hashed, measured
		/// and then deleted after the upload.
		/// </summary>
		private TextBuilder3 uploadUrl = new TextBuilder3();
		private TextBuilder3 uploadHash = new TextBuilder3();
		/// <summary>
		/// Whole-file hash for chunked uploads; empty means it has not been computed yet.
		/// </summary>
		private TextBuilder3 fileHash = new TextBuilder3();
		private TextBuilder3 httpMethodOverride = new TextBuilder3();
		private TextBuilder3 itemPath = new TextBuilder3();
		private TextBuilder3 searchQuery = new TextBuilder3();
		private TextBuilder3 endpointPath = new TextBuilder3();
		private TextBuilder3 requestData = new TextBuilder3();
		/// <summary>
		/// Filled by splitting comma-separated arguments with ReadHeaderValues.
		/// </summary>
		private StringList itemIds = new StringList();
		private StringList emails = new StringList();
		/// <summary>
		/// Used as staging for client fields in CreateClientAsync and reset right after that
		/// request.
		/// </summary>
		private TextRecord responseCache = new TextRecord();
		private IClientHost clientHost = null;
		/// <summary>
		/// oauthClient is created and configured before ClearState runs, because ClearState may
		/// call oauthClient.ConfigureCredentials and would fail on a null session.
		/// </summary>
		public ApiClient(object host, object context) : base(host, context)
		{
			// clientHost stays null when host does not implement IClientHost.
			if (host is IClientHost) clientHost = (IClientHost) host;
			oauthClient = new OAuthSession(null, context, this);
			oauthClient.ConfigureCredentials("https://secure.sharefile.com/oauth/authorize", "", "");
			oauthClient.GrantPhase().SetAccessType(3);
			this.ClearState();
		}
		/// <summary>
		/// Restores the fields to their defaults and reapplies redirect following and the JSON
		/// content type. The parameters list, maxRetries and oauthClient itself are left as they
		/// are.
		/// </summary>
		private void ClearState()
		{
			isBusy = false;
			deleteChildrenPermanently = false;
			deleteUserCompletely = false;
			bytesTransferred = 0L;
			forceSync = true;
			isSorted = false;
			retryCount = 0;
			includeDeleted = false;
			includeExpiredLinks = false;
			isCompleted = false;
			pageIndex = 0;
			pageLimit = -1;
			fileSize = 0L;
			SetFollowRedirects(1);
			SetRequestContentType("application/json");
			// Reset works on whatever objects SetConfig and SetTokenStore installed, so objects
			// the caller supplied are cleared too.
			config.Reset();
			permissionMessage.Reset();
			permissions.Reset();
			responseCache.Reset();
			accountSubdomain.Reset();
			items.Clear();
			folders.Clear();
			listUsersType.Reset();
			links.Clear();
			currentPath.Reset();
			notes.Clear();
			pathBuffer.Reset();
			emailAddress.Reset();
			subject.Reset();
			body.Reset();
			this.messageBuffer.Reset();
			itemId.Reset();
			targetId.Reset();
			parentId.Reset();
			linkId.Reset();
			shareBuffer.Reset();
			userId.Reset();
			resultBuffer.Reset();
			fallbackId.Reset();
			noteId.Reset();
			fileName.Reset();
			folderName.Reset();
			lastName.Reset();
			uploadUrl.Reset();
			bodyWriter.Empty();
			fileContent.Empty();
			hashBuffer.Empty();
			uploadHash.Reset();
			fileHash.Reset();
			httpMethodOverride.Reset();
			itemPath.Reset();
			searchQuery.Reset();
			endpointPath.Reset();
			requestData.Reset();
			redirectUri.Reset();
			// OAuth credentials are reconfigured only when OAuthResetData is set; otherwise the
			// session keeps its current configuration.
			if (OAuthResetData) oauthClient.ConfigureCredentials("https://secure.sharefile.com/oauth/authorize", "", "");
			itemIds.Reset();
			emails.Reset();
		}
		public ProgressState GetConfig()
		{
			return config;
		}
		public void SetConfig(ProgressState value)
		{
			// Replaces the object, so later updates go to the caller's instance and not to the one
			// the constructor created.
			config = value;
		}
		public OptionsState GetTokenStore()
		{
			return permissions;
		}
		public void SetTokenStore(OptionsState value)
		{
			permissions = value;
		}
		public string GetAccountSubdomain()
		{
			return accountSubdomain.AsString();
		}
		public void SetAccountSubdomain(string value)
		{
			accountSubdomain.SetTo(value);
		}
		/// <summary>
		/// The value is stored in redirectUri and then transformed by Strip(). The base authorization
		/// header receives the result of that transform, not the raw input.
		/// </summary>
		public void SetAuthorizationText(string value)
		{
			redirectUri.SetTo(value);
			redirectUri.Strip();
			base.SetAuthorizationHeader(redirectUri.AsString());
		}
		public string GetAuthorizationText()
		{
			return redirectUri.AsString();
		}
		public ObjectList2 GetItems()
		{
			return items;
		}
		public ObjectList2 GetFolders()
		{
			return folders;
		}
		public ObjectList2 GetLinks()
		{
			return links;
		}
		/// <summary>
		/// Returns the notes list, which is the list ReadUserListAsync fills.
		/// </summary>
		public ObjectList2 GetUsers()
		{
			return notes;
		}
		public ObjectList2 GetParameters()
		{
			return parameters;
		}
		public string GetCurrentPath()
		{
			return currentPath.AsString();
		}
		public void SetCurrentPath(string value)
		{
			currentPath.SetTo(value);
		}
		public int GetPageIndex()
		{
			return pageIndex;
		}
		public void SetPageIndex(int value)
		{
			pageIndex = value;
		}
		public int GetPageLimit()
		{
			return pageLimit;
		}
		public void SetPageLimit(int value)
		{
			// For example, 0 or -5 throws error 202, while -1 and 5 are stored.
			if (value != -1 && value < 1) throw new CodecException(202, "Invalid values.");
			pageLimit = value;
		}
		public byte[] GetFileContent()
		{
			return fileContent.ToBytes();
		}
		public void SetFileContent(byte[] value)
		{
			fileContent.SetContent(value);
		}
		public AuthorizationRequest2 GetOAuthSession()
		{
			// Returns the grant phase of the same session the constructor configured, so changes
			// made through it affect later authorization.
			return oauthClient.GrantPhase();
		}
		public override System.Threading.Tasks.Task StartAsync()
		{
			return StartAndResolvePathAsync();
		}

		public System.Threading.Tasks.Task AddQueryParamAsync(string name, string value)
		{
			return AddParameterAsync(name, value);
		}
		public System.Threading.Tasks.Task AuthorizeAsync()
		{
			return ApplyAccessTokenAsync();
		}
		public System.Threading.Tasks.Task<string> CopyItemAsync(string itemId, string parentId)
		{
			return CopyAsync(itemId, parentId);
		}
		public System.Threading.Tasks.Task<string> CreateFolderAsync(string name, string parentId)
		{
			return AddFolderAsync(name, parentId);
		}
		/// <summary>
		/// The comma-separated ids are split into itemIds for the request. The result is whatever
		/// shareBuffer holds once the request has finished.
		/// </summary>
		public async System.Threading.Tasks.Task<string> CreateLinkAsync(string ids)
		{
			EnsureAccountSubdomain();
			RequireValue(ids, "ItemIds must be set before calling this method.");
			ReadHeaderValues(ids, ",", itemIds);
			try
			{
				await ExecuteRequestAsync(10);
			}
			finally
			{
				// Cleared in finally, so ids from a failed call do not carry into the next request
				// that reads itemIds.
				itemIds.Clear();
			}
			return shareBuffer.AsString();
		}
		/// <summary>
		/// Only itemIds is cleared afterwards; emails, subject and body keep their values until
		/// another call overwrites them or ClearState runs.
		/// </summary>
		public async System.Threading.Tasks.Task<string> CreateAndEmailLinkAsync(string ids, string emailList, string subjectText, string label)
		{
			EnsureAccountSubdomain();
			RequireValue(ids, "ItemIds must be set before calling this method.");
			RequireValue(emailList, "Emails must be set before calling this method.");
			RequireValue(subjectText, "Subject must be set before calling this method.");
			subject.SetTo(subjectText);
			body.SetTo(label);
			ReadHeaderValues(ids, ",", itemIds);
			ReadHeaderValues(emailList, ",", emails);
			try
			{
				await ExecuteRequestAsync(30);
			}
			finally
			{
				itemIds.Clear();
			}
			return shareBuffer.AsString();
		}
		public async System.Threading.Tasks.Task<string> CreateRequestLinkAsync(string folderId)
		{
			EnsureAccountSubdomain();
			RequireValue(folderId, "FolderId must be set before calling this method.");
			// The folder id travels in targetId, not in itemId as it does for the permission
			// calls.
			targetId.SetTo(folderId);
			await ExecuteRequestAsync(29);
			return shareBuffer.AsString();
		}
		public async System.Threading.Tasks.Task<string> CreateAndEmailRequestLinkAsync(string folderId, string emailList, string subjectText, string tag)
		{
			EnsureAccountSubdomain();
			RequireValue(folderId, "FolderId must be set before calling this method.");
			RequireValue(emailList, "Emails must be set before calling this method.");
			RequireValue(subjectText, "Subject must be set before calling this method.");
			targetId.SetTo(folderId);
			subject.SetTo(subjectText);
			body.SetTo(tag);
			// itemIds is not touched here, so it keeps whatever an earlier call left in it.
			ReadHeaderValues(emailList, ",", emails);
			await ExecuteRequestAsync(31);
			return shareBuffer.AsString();
		}
		public async System.Threading.Tasks.Task<string> CreateClientAsync(string firstName, string lastName, string email, string company)
		{
			EnsureAccountSubdomain();
			RequireValue(firstName, "FirstName must be set before calling this method.");
			RequireValue(lastName, "LastName must be set before calling this method.");
			RequireValue(email, "Email must be set before calling this method.");
			// Company is checked only for null here, not through RequireValue as the other three
			// arguments are.
			if (company == null) throw new CodecException(202, "Company can not be null when calling this method.");
			// These are the same line slots ReadUserFieldsAsync fills from a response: 4 first
			// name, 6 last name, 3 email, 1 company.
			responseCache.SetLine4(firstName);
			responseCache.SetLine6(lastName);
			responseCache.SetLine3(email);
			responseCache.SetLine1(company);
			try
			{
				await ExecuteRequestAsync(16);
			}
			finally
			{
				// Reset even on failure, so the submitted client fields are not mistaken for data
				// read from a later response.
				responseCache.Reset();
			}
			// The new client's value is read from resultBuffer after the request.
			return resultBuffer.AsString();
		}
		public async System.Threading.Tasks.Task CreatePermissionAsync(string folderId, string user, bool enabled)
		{
			EnsureAccountSubdomain();
			RequireValue(folderId, "Folder id must be set before calling this method.");
			RequireValue(user, "User id must be set before calling this method.");
			itemId.SetTo(folderId);
			userId.SetTo(user);
			isCompleted = enabled;
			await ExecuteRequestAsync(21);
		}
		public async System.Threading.Tasks.Task DeleteItemAsync(string id)
		{
			EnsureAccountSubdomain();
			RequireValue(id, "Item id must be set before calling this method.");
			itemId.SetTo(id);
			await ExecuteRequestAsync(3);
		}
		public async System.Threading.Tasks.Task DeleteChildItemsAsync(string parent, string ids)
		{
			EnsureAccountSubdomain();
			RequireValue(parent, "Parent Id must be set before calling this method.");
			RequireValue(ids, "Item ids must be set before calling this method.");
			ReadHeaderValues(ids, ",", itemIds);
			// The parent id goes into itemId and the children into itemIds; neither is cleared
			// after the request.
			itemId.SetTo(parent);
			await ExecuteRequestAsync(33);
		}
		public async System.Threading.Tasks.Task DeleteLinkAsync(string link)
		{
			EnsureAccountSubdomain();
			RequireValue(link, "Link id must be set before calling this method.");
			linkId.SetTo(link);
			await ExecuteRequestAsync(11);
		}
		public async System.Threading.Tasks.Task DeletePermissionAsync(string folderId, string user)
		{
			EnsureAccountSubdomain();
			RequireValue(folderId, "Folder id must be set before calling this method.");
			RequireValue(user, "User id must be set before calling this method.");
			itemId.SetTo(folderId);
			userId.SetTo(user);
			await ExecuteRequestAsync(32);
		}
		public async System.Threading.Tasks.Task DeleteClientAsync(string id)
		{
			EnsureAccountSubdomain();
			RequireValue(id, "Item id must be set before calling this method.");
			// Unlike the item deletions, the id is stored in userId.
			userId.SetTo(id);
			await ExecuteRequestAsync(17);
		}
		public async System.Threading.Tasks.Task DownloadFileAsync(string id)
		{
			EnsureAccountSubdomain();
			RequireValue(id, "Item id must be set before calling this method.");
			itemId.SetTo(id);
			// The size is asked for first, so progress and a ranged resume know the total.
			await ExecuteRequestAsync(28);
			// Begins at bytesTransferred, so a value greater than 0 continues a download part-way
			// instead of starting at byte 0.
			BeginTransferAt(true, bytesTransferred);
			ClearTraceBuffers();
			LogTransfers = true;
			try
			{
				await ExecuteRequestAsync(9);
			}
			finally
			{
				// Runs on failure as well, so transfer logging is not left on and the transfer
				// state is restarted for the next call.
				RestartTransfer();
				LogTransfers = false;
			}
			// Reached only when the download request succeeded; an exception skips processing of
			// fileContent.
			await ProcessDataAsync(fileContent, true);
		}
		public async System.Threading.Tasks.Task GetItemInfoAsync(string id)
		{
			EnsureAccountSubdomain();
			if (id == null) throw new CodecException(202, "Item id can not be null when calling this method.");
			// Both are cleared first, so only one of them carries a value into the request.
			itemId.Reset();
			itemPath.Reset();
			// A value without "/" is an item id; anything else is a path.
			if (id.IndexOf('/') == -1)
			{
				// For example "abc123" is stored here, while "/Shared/report.txt" goes to
				// itemPath. An empty string has no "/" and also lands here.
				itemId.SetTo(id);
			}
			else
			{
				itemPath.SetTo(id);
			}
			await ExecuteRequestAsync(5);
		}
		public async System.Threading.Tasks.Task GetLinkInfoAsync(string link)
		{
			EnsureAccountSubdomain();
			RequireValue(link, "Link id must be set before calling this method.");
			linkId.SetTo(link);
			await ExecuteRequestAsync(13);
		}
		public async System.Threading.Tasks.Task GetUserInfoAsync(string userOrEmail)
		{
			EnsureAccountSubdomain();
			if (userOrEmail == null) throw new CodecException(202, "user id or email address can not be null when calling this method.");
			// A value with "@" is looked up as an email address, anything else as a user id.
			if (userOrEmail.IndexOf('@') == -1)
			{
				userId.SetTo(userOrEmail);
			}
			else
			{
				emailAddress.SetTo(userOrEmail);
			}
			// Only emailAddress is cleared afterwards; userId keeps its value for later calls.
			try
			{
				await ExecuteRequestAsync(19);
			}
			finally
			{
				emailAddress.Reset();
			}
		}
		public async System.Threading.Tasks.Task GetPermissionInfoAsync(string folderId, string user)
		{
			EnsureAccountSubdomain();
			RequireValue(folderId, "Folder id must be set before calling this method.");
			RequireValue(user, "User id must be set before calling this method.");
			itemId.SetTo(folderId);
			userId.SetTo(user);
			await ExecuteRequestAsync(23);
		}
		public async System.Threading.Tasks.Task ListItemsAsync(string id)
		{
			EnsureAccountSubdomain();
			// id is not checked, so a null or empty value is passed to SetTo unchanged.
			itemId.SetTo(id);
			await ExecuteRequestAsync(6);
		}
		public System.Threading.Tasks.Task ListLinksAsync()
		{
			return RunListLinksAsync();
		}
		public System.Threading.Tasks.Task ListLinkItemsAsync(string link)
		{
			return RunListLinkItemsAsync(link);
		}
		public System.Threading.Tasks.Task ListPermissionsAsync(string folderId)
		{
			return RunListPermissionsAsync(folderId);
		}
		public System.Threading.Tasks.Task ListUsersAsync()
		{
			return RunListUsersAsync();
		}
		public System.Threading.Tasks.Task MoveItemAsync(string id, string parent, string name)
		{
			return RunMoveItemAsync(id, parent, name);
		}
		public System.Threading.Tasks.Task SearchAsync(string query)
		{
			return RunSearchAsync(query);
		}
		public System.Threading.Tasks.Task SendCustomRequestAsync(string method, string path, string payload)
		{
			return SendRequestAsync2(method, path, payload);
		}
		public System.Threading.Tasks.Task UpdateItemInfoAsync(string id)
		{
			return RunUpdateItemInfoAsync(id);
		}
		public System.Threading.Tasks.Task UpdateLinkAsync(string id)
		{
			return RunUpdateLinkAsync(id);
		}
		public System.Threading.Tasks.Task UpdatePermissionAsync(int index, bool recursive)
		{
			return RunUpdatePermissionAsync(index, recursive);
		}
		public System.Threading.Tasks.Task UpdateClientAsync(string user, string email, string name, string department, string timezone)
		{
			return UpdateUserAsync(user, email, name, department, timezone);
		}
		public System.Threading.Tasks.Task<string> UploadFileAsync(string name, string parent)
		{
			return RunUploadFileAsync(name, parent);
		}
		/// <summary>
		/// These wrappers adapt the Load helpers to the single-string callback that ReadValuesAsync
		/// expects; ReadLinkEntryAsync takes an extra flag, which a lambda supplies.
		/// </summary>
		private System.Threading.Tasks.Task ReadItemEntryAsync(string folderId)
		{
			return LoadItemListAsync(folderId);
		}
		private System.Threading.Tasks.Task ReadLinkEntryAsync(string link, bool notify)
		{
			return LoadLinkListAsync(link, notify);
		}
		private System.Threading.Tasks.Task ReadUserEntryAsync(string user)
		{
			return LoadUserListAsync(user);
		}
		private System.Threading.Tasks.Task ReadPermissionEntryAsync(string id)
		{
			return LoadPermissionListAsync(id);
		}
		private System.Threading.Tasks.Task ReadSearchResultAsync(string folderId)
		{
			return LoadItemsPageAsync(folderId);
		}
		private void EnsureAccountSubdomain()
		{
			RequireValue(accountSubdomain.AsString(), "AccountSubdomain must be specified before performing this operation.");
		}
		/// <summary>
		/// Looks up id in the list chosen by kind: 4 searches items and 12 searches folders. Any
		/// other kind, or no match, throws 202 with the id in the message, for example Can't find
		/// id: "x" in the list.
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
			TextBuilder3 message = new TextBuilder3();
			message.SetFormatted("Can't find id: \"%s\" in the list.", new object[]{
			id});
			throw new CodecException(202, message.AsString());
		}
		/// <summary>
		/// Linear scan that returns the first entry whose GetPhone value equals id by ordinal
		/// comparison; ReadItemInfoAsync fills that value from ItemID. An empty id returns null
		/// without scanning.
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
		/// Same scan over folders, matching on GetPublisher; the first match wins when there are
		/// duplicates.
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
		/// Accepts either the full model type name or the lowercase short name, compared
		/// case-sensitively. Anything else, for example "Folder", maps to 0, the same as a file.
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
			return 0;
		}
		/// <summary>
		/// Unknown text maps to 0, so only an exact "Request" yields 1.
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
		/// Unrecognized values fall back to 0, the same result as "Anonymous".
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
		/// Computes an MD5 through ComputeHash, with fileContent as the buffer it also receives,
		/// and writes the result into result.
		/// </summary>
		private void SubmitHashRequest(ByteBuffer4 data, string name, TextBuilder3 result)
		{
			ComputeHash("md5", name, data, fileContent, false, false, result);
		}
		private System.Threading.Tasks.Task ReadItemFieldsAsync(string name, SessionState itemInfo)
		{
			return FetchDetailsAsync(name, itemInfo);
		}
		private System.Threading.Tasks.Task ReadLinkFieldsAsync(string shareId, ProgressState sink)
		{
			return LoadShareFieldsAsync(shareId, sink);
		}
		private System.Threading.Tasks.Task ReadPermissionFieldsAsync(string id, OptionsState sink)
		{
			return LoadPermissionFlagsAsync(id, sink);
		}
		/// <summary>
		/// Each field is copied only when ExistsPathAsync finds it, and its getter runs right after
		/// that check. Absent fields leave the sink's earlier values in place. Size is read with
		/// GetEncryptionIV, while the other fields use GetEncryptionKey.
		/// </summary>
		private async System.Threading.Tasks.Task ReadItemInfoAsync(string itemKey, SessionState sink)
		{
			if (await ExistsPathAsync(itemKey, "CreatorFirstName"))
				sink.SetDescription(GetEncryptionKey());
			if (await ExistsPathAsync(itemKey, "CreatorLastName"))
				sink.SetComment(GetEncryptionKey());
			if (await ExistsPathAsync(itemKey, "CreationDate"))
				sink.SetFirstName(GetEncryptionKey());
			if (await ExistsPathAsync(itemKey, "ItemID"))
				sink.SetPhone(GetEncryptionKey());
			if (await ExistsPathAsync(itemKey, "DisplayName"))
				sink.SetEmail(GetEncryptionKey());
			if (await ExistsPathAsync(itemKey, "Path"))
				sink.SetWebsite(GetEncryptionKey());
			if (await ExistsPathAsync(itemKey, "ItemType"))
				sink.SetLevel(ParseItemType(GetEncryptionKey()));
			if (await ExistsPathAsync(itemKey, "Size"))
				sink.SetStamp(GetEncryptionIV());
			if (await ExistsPathAsync(itemKey, "ParentID"))
				sink.SetNotes(GetEncryptionKey());
		}
		/// <summary>
		/// Field-to-line mapping: Id 5, FirstName 4, LastName 6, Company 1, Email 3, CreatedDate 2;
		/// missing fields leave the existing lines untouched.
		/// </summary>
		private async System.Threading.Tasks.Task ReadUserFieldsAsync(string id, TextRecord target)
		{
			if (await ExistsPathAsync(id, "Id"))
				target.SetLine5(GetEncryptionKey());
			if (await ExistsPathAsync(id, "FirstName"))
				target.SetLine4(GetEncryptionKey());
			if (await ExistsPathAsync(id, "LastName"))
				target.SetLine6(GetEncryptionKey());
			if (await ExistsPathAsync(id, "Company"))
				target.SetLine1(GetEncryptionKey());
			if (await ExistsPathAsync(id, "Email"))
				target.SetLine3(GetEncryptionKey());
			if (await ExistsPathAsync(id, "CreatedDate"))
				target.SetLine2(GetEncryptionKey());
		}
		// Reads the entries below the URL one by one: JSON array positions are 1-based, so entry i
		// is read from "value/[i+1]/". A missing odata.count gives no entries.
		private async System.Threading.Tasks.Task ReadValuesAsync(string url, Func<string, System.Threading.Tasks.Task> read)
		{
			TextBuilder3 entry = new TextBuilder3();
			// For example, url "/json/" with odata.count 2 produces reads at "/json/value/[1]/"
			// and "/json/value/[2]/".
			int count = await ExistsPathAsync(url, "odata.count") ? GetProgressStep() : 0;
			for (int i = 0; i < count; i++)
			{
				// entry is reset to url on every pass, so indexes from earlier iterations do not
				// pile up in the path.
				entry.SetTo(url);
				entry.Add("value/[");
				entry.AppendInteger(i + 1);
				entry.Add("]/");
				await read(entry.AsString());
			}
		}
		private async System.Threading.Tasks.Task ReadItemListAsync(string itemUrl)
		{
			// Cleared first, so each read replaces the earlier results instead of appending to
			// them.
			items.Clear();
			await ReadValuesAsync(itemUrl, ReadItemEntryAsync);
		}
		private async System.Threading.Tasks.Task ReadLinkListAsync(string listUrl)
		{
			folders.Clear();
			// This clears folders, not links, and passes true as the flag to every entry read.
			await ReadValuesAsync(listUrl, entry => ReadLinkEntryAsync(entry, true));
		}
		private async System.Threading.Tasks.Task ReadPermissionListAsync(string url)
		{
			// This clears and refills links.
			links.Clear();
			await ReadValuesAsync(url, ReadPermissionEntryAsync);
		}
		private async System.Threading.Tasks.Task ReadSearchResultsAsync()
		{
			items.Clear();
			TextBuilder3 entry = new TextBuilder3();
			ReadTextAsync("/json/Results");
			// The page size is taken from the Results node, and PartialResults then decides how
			// pageIndex moves.
			int count = GetLocalPath();
			ReadTextAsync("/json/PartialResults");
			// With partial results the skip moves past this page, so the next search continues from
			// there; otherwise it goes back to 0 for a fresh search.
			if (IsTrue())
				pageIndex += count;
			else
				pageIndex = 0;
			// For example, with pageIndex 0 and 25 partial results, pageIndex becomes 25 and
			// entries "/json/Results/[1]/" to "/json/Results/[25]/" are read; a later partial page
			// of 25 takes it to 50.
			for (int i = 0; i < count; i++)
			{
				entry.SetTo("/json/");
				entry.Add("Results/[");
				entry.AppendInteger(i + 1);
				entry.Add("]/");
				await ReadSearchResultAsync(entry.AsString());
			}
		}
		private async System.Threading.Tasks.Task ReadUserListAsync(string url)
		{
			notes.Clear();
			// Fills notes, the list GetUsers returns.
			await ReadValuesAsync(url, ReadUserEntryAsync);
		}
		private async System.Threading.Tasks.Task UploadContentAsync()
		{
			// A resumable upload that has already sent bytes is a resume: it reuses the temporary file
			// and asks for no new upload URL.
			bool resuming = isTransferring && StartByte > 0;
			// Size of the in-memory content; it is replaced below when a temporary file is used.
			fileSize = GetContentLength(fileContent);
			bool usedTempFile = false;
			// The temporary-file path is taken only when there is content and HasEncryption is
			// true.
			if (fileSize > 0 && HasEncryption())
			{
				if (!resuming)
				{
					// On a fresh upload the data is first written to a temporary file, and the size is then
					// taken from that file, so chunking and the size sent agree with what is sent.
					ReadTempFileName(uploadUrl);
					await TransferDataAsync(uploadUrl.AsString(), true, fileContent, UploadStream);
				}
				// On a resume the earlier temporary file is reused, and its length under uploadUrl
				// becomes the size.
				usedTempFile = true;
				fileSize = GetFileLength(uploadUrl.AsString());
			}
			// Trace buffers are cleared before logging is turned on, so the log covers only this
			// upload's requests.
			ClearTraceBuffers();
			LogTransfers = true;
			try
			{
				// Operation 7 runs only when nothing has been sent yet; it returns the chunk URL.
				if (StartByte == 0)
				{
					await ExecuteRequestAsync(7);
				}
				if (isTransferring)
				{
					// The whole-file hash is computed once and kept across chunks; only the final chunk sends it.
					if (fileHash.CharCount() == 0)
					{
						SubmitHashRequest(null, uploadUrl.AsString(), fileHash);
					}
					await SendFragmentsAsync(fileSize, fileContent, uploadUrl.AsString());
				}
				else
				{
					await ExecuteRequestAsync(8);
				}
			}
			finally
			{
				// Non-resumable uploads end their progress here; resumable ones leave it to the chunks.
				if (!isTransferring)
				{
					EndProgress();
				}
				LogTransfers = false;
			}
			// If an exception was thrown this cleanup is skipped, so the temporary file stays in
			// place for a resumed upload.
			if (usedTempFile)
			{
				DeleteFileQuietly(uploadUrl.AsString());
				uploadUrl.Reset();
			}
			// Upload state is reset only after success, so a failed resumable upload keeps its chunk URL,
			// offset and hashes for a later retry.
			ResetResponseState();
			hashBuffer.Empty();
			uploadHash.Reset();
			fileHash.Reset();
			// isSorted and fileSize go back to their defaults, so the next upload measures its own
			// content.
			isSorted = false;
			fileSize = 0;
		}
	}
}
