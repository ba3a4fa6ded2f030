/*
 * Drives an account on the ShareFile v3 REST API: items, shares, users, access controls, uploads
 * and downloads, with OAuth supplying the bearer token unless one was set directly. Each public
 * call checks its arguments and the account subdomain, stores them in fields, then calls
 * RunOperation with an operation number. That number picks the URL and query in BuildUrl, the JSON
 * body in BuildRequestBody and the verb in GetHttpMethod, and it decides how the JSON reply is
 * read back. Replies fill the items, links, users and permissions lists, and each record is
 * forwarded to the owner when it implements IItemListEvents. Update calls look records up in those
 * lists, so a list or get call must come first, and uploads and downloads set InBatch around their
 * transfer requests and finish the request themselves.
 */
using System;

namespace CloudStorage2
{
	sealed class ShareFileClient : XmlNodeProvider, IItemListEvents, ITransferEvents, ISslEventSink
	{
		private bool createPermissionNotify;
		private bool deleteChildItemsPermanently;
		private bool deleteUserCompletely;
		private bool forceSync;
		private bool includeDeletedItems;
		private bool includeExpiredLinks;
		/// <summary>
		/// Offset sent as the search "skip" parameter. ParseSearchResults adds each page's result
		/// count while the reply is marked partial, and sets it back to 0 once a reply is complete.
		/// </summary>
		private int searchSkip;
		/// <summary>
		/// Maximum results per search page. The reset value -1 means no maxResults parameter is
		/// sent, and SetOffset rejects every other value below 1.
		/// </summary>
		private int searchPageSize;
		/// <summary>
		/// Set by UploadChunk when the remaining bytes fit in one fragment. It makes the chunk URL
		/// carry finish=true and the whole-file hash, and UploadFile clears it after the upload.
		/// </summary>
		private bool isLastChunk;
		private int chunkIndex;
		/// <summary>
		/// Index into permissions chosen by UpdatePermissionAt; BuildRequestBody reads the entry at
		/// this index for operation 22.
		/// </summary>
		private int permissionIndex;
		private long uploadFileSize;
		private long downloadFileSize;
		private bool recursive;
		private OAuthAuthenticator oauth;
		/// <summary>
		/// Settings for new shares: title, expiration, access level, view-only flag, download limit
		/// and notify flag. BuildShareBody reads them, and BuildUrl takes the notify query value
		/// from them.
		/// </summary>
		private ConnectionState shareSettings = new ConnectionState();
		/// <summary>
		/// Rights sent when access is granted with SetAccessRecursive (operation 21). Updates
		/// through UpdatePermissionAt send a listed entry instead.
		/// </summary>
		private FlagSet permissionSettings = new FlagSet();
		/// <summary>
		/// Name/value pairs added by QueueRequestHeader. BuildUrl adds every entry as a query
		/// parameter on each request except chunk uploads (operation 8).
		/// </summary>
		private ObjectList queryParams = new ObjectList();
		private ObjectList items = new ObjectList();
		private ObjectList links = new ObjectList();
		private ObjectList permissions = new ObjectList();
		private ObjectList users = new ObjectList();
		private TextBuffer permissionNotifyMessage = new TextBuffer();
		private ByteBuffer transferData = new ByteBuffer();
		private TextBuffer listUsersType = new TextBuffer();
		/// <summary>
		/// Chunk URL set through Head, or by operation 7 when the upload is resumable. BuildUrl
		/// prefers it over chunkUri for chunk requests.
		/// </summary>
		private TextBuffer resumeChunkUri = new TextBuffer();
		private TextBuffer accountSubdomain = new TextBuffer();
		private ByteBuffer requestBody = new ByteBuffer();
		private ByteBuffer chunkData = new ByteBuffer();
		/// <summary>
		/// URL-decoded token given through SetDescription. While it is non-empty, RunOperation does
		/// not fetch an OAuth token.
		/// </summary>
		private TextBuffer authorization = new TextBuffer();
		private TextBuffer chunkUri = new TextBuffer();
		private TextBuffer userCompany = new TextBuffer();
		private TextBuffer userEmail = new TextBuffer();
		private TextBuffer shareSubject = new TextBuffer();
		private TextBuffer shareBody = new TextBuffer();
		private TextBuffer userFirstName = new TextBuffer();
		private TextBuffer itemId = new TextBuffer();
		private TextBuffer targetId = new TextBuffer();
		private TextBuffer userLastName = new TextBuffer();
		private TextBuffer linkId = new TextBuffer();
		private TextBuffer shareUri = new TextBuffer();
		private TextBuffer userId = new TextBuffer();
		private TextBuffer resultId = new TextBuffer();
		private TextBuffer folderName = new TextBuffer();
		private TextBuffer fileName = new TextBuffer();
		private TextBuffer chunkHash = new TextBuffer();
		private TextBuffer fileHash = new TextBuffer();
		private TextBuffer customMethod = new TextBuffer();
		private TextBuffer itemPath = new TextBuffer();
		private TextBuffer searchQuery = new TextBuffer();
		private TextBuffer customPath = new TextBuffer();
		private TextBuffer tempFilePath = new TextBuffer();
		private ValueList itemIds = new ValueList();
		private ValueList emails = new ValueList();
		/// <summary>
		/// Holds the fields of a user to create. The PersonRecord slots are used by position: Phone
		/// holds the first name, Country the last name and FirstName the company, the same pairing
		/// that ReadUser and FireUserList use.
		/// </summary>
		private PersonRecord userInfo = new PersonRecord();
		/// <summary>
		/// Set only when the owner implements IItemListEvents. While it is null the Fire methods do
		/// nothing, and results are only kept in the lists.
		/// </summary>
		private IItemListEvents listener = null;

		public ShareFileClient(object owner, object context) : base(owner, context)
		{
			if (owner is IItemListEvents)
				listener = (IItemListEvents) owner;
			oauth = new OAuthAuthenticator(null, context, this);
			oauth.ConfigureSettings("https://secure.sharefile.com/oauth/authorize", "", "");
			oauth.IsMacOSX().SetOfflineAccessMode(3);
			// ResetState runs after oauth has been created because it may call
			// oauth.ConfigureSettings.
			ResetState();
		}

		private void ResetState()
		{
			createPermissionNotify = false;
			deleteChildItemsPermanently = false;
			deleteUserCompletely = false;
			downloadFileSize = 0;
			// ForceSync defaults to true, so deletes and bulk deletes send forceSync=true unless
			// the ForceSync setting turns it off.
			forceSync = true;
			isLastChunk = false;
			chunkIndex = 0;
			includeDeletedItems = false;
			includeExpiredLinks = false;
			recursive = false;
			searchSkip = 0;
			searchPageSize = - 1;
			uploadFileSize = 0;
			SetFollowRedirects(1);
			SetContentType("application/json");
			shareSettings.Reset();
			permissionNotifyMessage.Reset();
			permissionSettings.Reset();
			userInfo.Reset();
			accountSubdomain.Reset();
			items.Clear();
			links.Clear();
			listUsersType.Reset();
			permissions.Clear();
			resumeChunkUri.Reset();
			users.Clear();
			userCompany.Reset();
			userEmail.Reset();
			shareSubject.Reset();
			shareBody.Reset();
			userFirstName.Reset();
			itemId.Reset();
			targetId.Reset();
			userLastName.Reset();
			linkId.Reset();
			shareUri.Reset();
			userId.Reset();
			resultId.Reset();
			chunkUri.Reset();
			folderName.Reset();
			fileName.Reset();
			requestBody.Empty();
			transferData.Empty();
			chunkData.Empty();
			chunkHash.Reset();
			fileHash.Reset();
			customMethod.Reset();
			itemPath.Reset();
			searchQuery.Reset();
			customPath.Reset();
			tempFilePath.Reset();
			authorization.Reset();
			// OAuth settings are reapplied only when the base flag asks for it; otherwise the
			// earlier OAuth configuration survives a reset.
			if (base.OAuthResetData)
				oauth.ConfigureSettings("https://secure.sharefile.com/oauth/authorize", "", "");
			itemIds.Clear();
			emails.Clear();
		}

		/// <summary>
		/// Returns the live settings object, not a copy, so changes made to it apply to the next
		/// share that is created.
		/// </summary>
		public ConnectionState GetTls13KeyShareGroups()
		{
			return shareSettings;
		}

		public void SetShareSettings(ConnectionState settings)
		{
			shareSettings = settings;
		}

		/// <summary>
		/// Returns the live permission template that operation 21 sends, so changes made to it
		/// apply to the next SetAccessRecursive call.
		/// </summary>
		public FlagSet ThrowPendingErrors()
		{
			return permissionSettings;
		}

		public void SetPermissionSettings(FlagSet settings)
		{
			permissionSettings = settings;
		}

		public string GetError()
		{
			return accountSubdomain.AsString();
		}

		/// <summary>
		/// Sets the account subdomain. EnsureSubdomain requires it, and BuildUrl puts it in place
		/// of [SUBDOMAIN]; GetError returns it.
		/// </summary>
		public void Delete(string subdomain)
		{
			accountSubdomain.SetTo(subdomain);
		}

		/// <summary>
		/// The value is URL-decoded before it is installed, so for example "a%2Bb" becomes "a+b".
		/// </summary>
		public void SetDescription(string value)
		{
			authorization.SetTo(value);
			authorization.UrlDecode();
			SetAuthorizationToken(authorization.AsString());
		}
		/// <summary>
		/// Returns the decoded token, not the text passed to SetDescription.
		/// </summary>
		public string IsMacOSX()
		{
			return authorization.AsString();
		}
		public ObjectList IsSynchronizeEvents()
		{
			return items;
		}

		public ObjectList GetTls13SupportedGroupsList()
		{
			return links;
		}

		public ObjectList HasStatus()
		{
			return permissions;
		}

		public ObjectList IsUseMasterThread()
		{
			return users;
		}

		public ObjectList GetCodePageMode()
		{
			return queryParams;
		}

		public string IsMonoRuntime()
		{
			return resumeChunkUri.AsString();
		}

		/// <summary>
		/// With a chunk URL given here, a resumed upload (StartByte above 0) skips operation 7.
		/// That operation is the only step that clears this value.
		/// </summary>
		public void Head(string uri)
		{
			resumeChunkUri.SetTo(uri);
		}

		public int IsAbsoluteTimeout()
		{
			return searchSkip;
		}

		public void SetSearchSkip(int value)
		{
			searchSkip = value;
		}

		public int UpdateDeadline()
		{
			return searchPageSize;
		}

		/// <summary>
		/// Only -1 or a positive count is accepted: 0 or -5 throws with code 202, while -1 and 25
		/// are stored.
		/// </summary>
		public void SetOffset(int value)
		{
			if (value != - 1 && value < 1)
				throw new CryptoException(202, "Invalid values.");
			searchPageSize = value;
		}

		public byte[] ChildNodes()
		{
			return transferData.ToBytes();
		}

		/// <summary>
		/// This buffer is both the upload source (UploadFile measures it with UploadLength) and the
		/// target that downloads and custom requests finish into.
		/// </summary>
		public void SetResponseBytes(byte[] data)
		{
			transferData.SetContent(data);
		}

		public AuthorizationRequest GetNtlmV2Enabled()
		{
			return oauth.IsMacOSX();
		}
		public override void ResetConnectionState()
		{
			base.ResetConnectionState();
			ResetState();
		}

		/// <summary>
		/// For each known name, entry.IsQuery() selects a read, which returns "True"/"False" or the text.
		/// Otherwise the value is stored and "" is returned. Unknown names go to OAuth and then to
		/// the base class.
		/// </summary>
		protected internal override string ApplyConfigProperty(ConfigEntry entry)
		{
			if (entry.HasName("IncludeDeletedItems"))
			{
				if (entry.IsQuery())
					return includeDeletedItems ? "True" : "False";
				else
				{
					includeDeletedItems = entry.AsBool();
					return "";
				}
			}
			else if (entry.HasName("IncludeExpiredLinks"))
			{
				if (entry.IsQuery())
					return includeExpiredLinks ? "True" : "False";
				else
				{
					includeExpiredLinks = entry.AsBool();
					return "";
				}
			}
			else if (entry.HasName("DeleteUserCompletely"))
			{
				if (entry.IsQuery())
					return deleteUserCompletely ? "True" : "False";
				else
				{
					deleteUserCompletely = entry.AsBool();
					return "";
				}
			}
			else if (entry.HasName("ListUsersType"))
			{
				if (entry.IsQuery())
					return listUsersType.AsString();
				else
				{
					listUsersType.SetTo(entry.Value());
					return "";
				}
			}
			else if (entry.HasName("CreatePermissionNotify"))
			{
				if (entry.IsQuery())
					return createPermissionNotify ? "True" : "False";
				else
				{
					createPermissionNotify = entry.AsBool();
					return "";
				}
			}
			else if (entry.HasName("CreatePermissionNotifyMessage"))
			{
				if (entry.IsQuery())
					return permissionNotifyMessage.AsString();
				else
				{
					permissionNotifyMessage.SetTo(entry.Value());
					return "";
				}
			}
			else if (entry.HasName("DeleteChildItemsPermanently"))
			{
				if (entry.IsQuery())
					return deleteChildItemsPermanently ? "True" : "False";
				else
				{
					deleteChildItemsPermanently = entry.AsBool();
					return "";
				}
			}
			else if (entry.HasName("ForceSync"))
			{
				if (entry.IsQuery())
					return forceSync ? "True" : "False";
				else
				{
					forceSync = entry.AsBool();
					return "";
				}
			}
			else if (entry.HasName("SearchPageSize"))
			{
				// Reads go through UpdateDeadline and writes through SetOffset, so a value of 0
				// throws here just as a direct call would.
				if (entry.IsQuery())
					return UpdateDeadline().ToString();
				else
				{
					SetOffset(entry.AsInt());
					return "";
				}
			}
			else if (oauth != null && oauth.IsOAuthPropertyName(entry))
			{
				return oauth.GetOAuthProperty(entry);
			}
			else if (entry.HasName("LogLevel"))
			{
				if (entry.IsQuery())
					return base.ApplyConfigProperty(entry);
				else
				{
					// A LogLevel write is handed to the authenticator first and then to the base
					// class.
					oauth.GetOAuthProperty(entry);
					return base.ApplyConfigProperty(entry);
				}
			}
			else
				return base.ApplyConfigProperty(entry);
		}

		/// <summary>
		/// The pair goes into queryParams, which BuildUrl sends as a URL query parameter on every
		/// request except chunk uploads.
		/// </summary>
		public void QueueRequestHeader(string name, string value)
		{
			PutEntry(queryParams, name, value, false);
		}

		/// <summary>
		/// Forces a token request with AuthorizeRequest(true), then URL-decodes the token and
		/// installs it. RunOperation takes the same steps when it fetches a token on demand.
		/// </summary>
		public void RefreshAuthentication()
		{
			oauth.AuthorizeRequest(true);
			ExtraData.SetTo(oauth.IsAbsoluteTimeout());
			ExtraData.UrlDecode();
			SetAuthorizationToken(ExtraData.AsString());
		}

		/// <summary>
		/// Runs operation 1, a POST to /Items(id)/Copy?targetid=target, and returns the new item's
		/// id read from /json/id. The target is not checked, so an empty one is sent as an empty
		/// targetid.
		/// </summary>
		public string CopyItem(string id, string target)
		{
			string result = "";
			EnsureSubdomain();
			EnsureValue(id, "Item id must be set before calling this method.");
			itemId.SetTo(id);
			targetId.SetTo(target);
			RunOperation(1);
			result = resultId.AsString();
			return result;
		}

		/// <summary>
		/// Creates a folder through operation 2, a POST to /Items(parentId)/Folder with the body
		/// {"name":"..."}, and returns the new id from /json/id. Only a null parent id is rejected;
		/// an empty one passes.
		/// </summary>
		public string SetCookie(string name, string parentId)
		{
			string result = "";
			EnsureSubdomain();
			EnsureValue(name, "Folder name must be set before calling this method.");
			if (((object) parentId) == null)
				throw new CryptoException(202, "Parent id can not be null when calling this method.");
			folderName.SetTo(name);
			itemId.SetTo(parentId);
			RunOperation(2);
			result = resultId.AsString();
			return result;
		}

		/// <summary>
		/// Splits ids on commas and creates a Send share for those items (operation 10). Returns
		/// the share URI from /json/Uri. itemIds is cleared in the finally, so these ids cannot end
		/// up in a later share or bulk delete.
		/// </summary>
		public string SetLocalCertName(string ids)
		{
			string result = "";
			EnsureSubdomain();
			EnsureValue(ids, "ItemIds must be set before calling this method.");
			SplitList(ids, ",", itemIds);
			try
			{
				RunOperation(10);
			}
			finally
			{
				itemIds.Clear();
			}
			result = shareUri.AsString();
			return result;
		}

		/// <summary>
		/// Operation 30 posts to /Shares/Send with the items, the recipient list and the
		/// JSON-escaped subject and body. The body text is not checked, so it may be empty.
		/// </summary>
		public string SendShareEmail(string ids, string emailList, string subject, string body)
		{
			string result = "";
			EnsureSubdomain();
			EnsureValue(ids, "ItemIds must be set before calling this method.");
			EnsureValue(emailList, "Emails must be set before calling this method.");
			EnsureValue(subject, "Subject must be set before calling this method.");
			shareSubject.SetTo(subject);
			shareBody.SetTo(body);
			SplitList(ids, ",", itemIds);
			SplitList(emailList, ",", emails);
			try
			{
				RunOperation(30);
			}
			finally
			{
				itemIds.Clear();
			}
			result = shareUri.AsString();
			return result;
		}

		/// <summary>
		/// Operation 29 creates a Request share whose Parent.Id is the folder, with no e-mails, and
		/// returns its URI.
		/// </summary>
		public string CreateFolderUploadShare(string folderId)
		{
			string result = "";
			EnsureSubdomain();
			EnsureValue(folderId, "FolderId must be set before calling this method.");
			targetId.SetTo(folderId);
			RunOperation(29);
			result = shareUri.AsString();
			return result;
		}
		/// <summary>
		/// Works like CreateFolderUploadShare but posts to /Shares/Request (operation 31). That
		/// body also carries the e-mail list, subject and body, and it names the folder as FolderId
		/// instead of Parent.Id.
		/// </summary>
		public string CreateRequestShare(string folderId, string emailList, string subject, string body)
		{
			string result = "";
			EnsureSubdomain();
			EnsureValue(folderId, "FolderId must be set before calling this method.");
			EnsureValue(emailList, "Emails must be set before calling this method.");
			EnsureValue(subject, "Subject must be set before calling this method.");
			targetId.SetTo(folderId);
			shareSubject.SetTo(subject);
			shareBody.SetTo(body);
			SplitList(emailList, ",", emails);
			RunOperation(31);
			result = shareUri.AsString();
			return result;
		}

		/// <summary>
		/// A null company is rejected but an empty one is allowed. userInfo is reset in the finally
		/// whether the POST to /Users succeeds or fails; the new user id comes from /json/id.
		/// </summary>
		public string CreateUserAccount(string firstName, string lastName, string email, string company)
		{
			string result = "";
			EnsureSubdomain();
			EnsureValue(firstName, "FirstName must be set before calling this method.");
			EnsureValue(lastName, "LastName must be set before calling this method.");
			EnsureValue(email, "Email must be set before calling this method.");
			if (((object) company) == null)
				throw new CryptoException(202, "Company can not be null when calling this method.");
			userInfo.SetPhone(firstName);
			userInfo.SetCountry(lastName);
			userInfo.SetEmail(email);
			userInfo.SetFirstName(company);
			try
			{
				RunOperation(16);
			}
			finally
			{
				userInfo.Reset();
			}
			result = resultId.AsString();
			return result;
		}

		/// <summary>
		/// Grants access to user on the folder by posting the permissionSettings rights to
		/// /Items(folderId)/AccessControls (operation 21) with recursive set from isRecursive.
		/// </summary>
		public void SetAccessRecursive(string folderId, string user, bool isRecursive)
		{
			EnsureSubdomain();
			EnsureValue(folderId, "Folder id must be set before calling this method.");
			EnsureValue(user, "User id must be set before calling this method.");
			itemId.SetTo(folderId);
			userId.SetTo(user);
			recursive = isRecursive;
			RunOperation(21);
		}

		/// <summary>
		/// Sends DELETE /Items(id) with the current forceSync value (operation 3).
		/// </summary>
		public void ParseLong(string id)
		{
			EnsureSubdomain();
			EnsureValue(id, "Item id must be set before calling this method.");
			itemId.SetTo(id);
			RunOperation(3);
		}

		/// <summary>
		/// Posts a JSON array of the split ids to /Items(parentId)/BulkDelete together with
		/// deletePermanently and forceSync. For example, ids "a,b" give the body ["a","b"].
		/// </summary>
		public void DeleteItemsBulk(string parentId, string ids)
		{
			EnsureSubdomain();
			EnsureValue(parentId, "Parent Id must be set before calling this method.");
			EnsureValue(ids, "Item ids must be set before calling this method.");
			SplitList(ids, ",", itemIds);
			itemId.SetTo(parentId);
			RunOperation(33);
		}

		/// <summary>
		/// Sends DELETE /Shares(link) (operation 11).
		/// </summary>
		public void HasPath(string link)
		{
			EnsureSubdomain();
			EnsureValue(link, "Link id must be set before calling this method.");
			linkId.SetTo(link);
			RunOperation(11);
		}

		/// <summary>
		/// Sends DELETE /AccessControls(principalid=user,itemid=folderId) (operation 32).
		/// </summary>
		public void DeleteFolderUserAccess(string folderId, string user)
		{
			EnsureSubdomain();
			EnsureValue(folderId, "Folder id must be set before calling this method.");
			EnsureValue(user, "User id must be set before calling this method.");
			itemId.SetTo(folderId);
			userId.SetTo(user);
			RunOperation(32);
		}

		/// <summary>
		/// Sends DELETE /Users(user) (operation 17) with "completely" taken from the
		/// DeleteUserCompletely setting.
		/// </summary>
		public void SetSslServerCaCerts(string user)
		{
			EnsureSubdomain();
			EnsureValue(user, "Item id must be set before calling this method.");
			userId.SetTo(user);
			RunOperation(17);
		}

		/// <summary>
		/// First reads the item's metadata (operation 28) so that the size from FileSizeBytes can
		/// be passed to StartDownloadSized. Then it fetches /Items(id)/Download (operation 9),
		/// which first empties transferData through ClearResults.
		/// </summary>
		public void DownloadFile(string id)
		{
			EnsureSubdomain();
			EnsureValue(id, "Item id must be set before calling this method.");
			itemId.SetTo(id);
			RunOperation(28);
			StartDownloadSized(true, downloadFileSize);
			DropRawData();
			InBatch = true;
			try
			{
				RunOperation(9);
			}
			finally
			{
				// InBatch stays true only during the download so PerformRequest does not call yJ again
				// mid-transfer. The finally resets it even when the request throws.
				AbortTransfer();
				InBatch = false;
			}
			// Reached only when the transfer succeeds; if operation 9 throws, the finally runs and
			// the exception skips this step.
			FinishDownload(transferData, true);
		}

		/// <summary>
		/// A value containing '/' is treated as a path and sent as GET /Items/ByPath?path=...; any
		/// other value is an id, so "fo123" gives GET /Items(fo123). Both fields are reset first
		/// because BuildUrl chooses the id form whenever itemId is non-empty, and a stale id would
		/// override a new path. The single result replaces items.
		/// </summary>
		public void ConnectVia(string idOrPath)
		{
			EnsureSubdomain();
			if (((object) idOrPath) == null)
				throw new CryptoException(202, "Item id can not be null when calling this method.");
			itemId.Reset();
			itemPath.Reset();
			if (idOrPath.IndexOf('/') == - 1)
			{
				itemId.SetTo(idOrPath);
			}
			else
			{
				itemPath.SetTo(idOrPath);
			}
			RunOperation(5);
		}

		/// <summary>
		/// Sends GET /Shares(link) with includeExpired and $expand=Settings. The single link
		/// replaces links and is fired to the listener.
		/// </summary>
		public void GetShare(string link)
		{
			EnsureSubdomain();
			EnsureValue(link, "Link id must be set before calling this method.");
			linkId.SetTo(link);
			RunOperation(13);
		}

		/// <summary>
		/// A value containing '@' is looked up as an e-mail with GET /Users?emailaddress=...; any
		/// other value is looked up as an id with GET /Users(id). userEmail is reset in the finally
		/// because BuildUrl uses the e-mail form for operation 19 whenever it is non-empty.
		/// </summary>
		public void BuildRequest(string userOrEmail)
		{
			EnsureSubdomain();
			if (((object) userOrEmail) == null)
				throw new CryptoException(202, "user id or email address can not be null when calling this method.");
			if (userOrEmail.IndexOf('@') == - 1)
			{
				userId.SetTo(userOrEmail);
			}
			else
			{
				userEmail.SetTo(userOrEmail);
			}
			try
			{
				RunOperation(19);
			}
			finally
			{
				userEmail.Reset();
			}
		}

		/// <summary>
		/// Sends GET /AccessControls(principalid=user,itemid=folderId). The one entry replaces
		/// permissions.
		/// </summary>
		public void GetAccessControl(string folderId, string user)
		{
			EnsureSubdomain();
			EnsureValue(folderId, "Folder id must be set before calling this method.");
			EnsureValue(user, "User id must be set before calling this method.");
			itemId.SetTo(folderId);
			userId.SetTo(user);
			RunOperation(23);
		}

		/// <summary>
		/// folderId is not checked. ParseItemList reads the reply, replaces items with the children
		/// and fires one event per child.
		/// </summary>
		public void ListChildren(string folderId)
		{
			EnsureSubdomain();
			itemId.SetTo(folderId);
			RunOperation(6);
		}

		/// <summary>
		/// Sends GET /Shares with includeExpired and $expand=Settings; ParseLinkList replaces links
		/// with the reply.
		/// </summary>
		public void GetRemoteHostIp()
		{
			EnsureSubdomain();
			RunOperation(14);
		}

		/// <summary>
		/// Sends GET /Shares(link)/items; the shared items replace items.
		/// </summary>
		public void GetRequestBytes(string link)
		{
			EnsureSubdomain();
			EnsureValue(link, "Link id must be set before calling this method.");
			linkId.SetTo(link);
			RunOperation(15);
		}

		/// <summary>
		/// Lists the folder's access controls; only a null id is rejected. The entries replace
		/// permissions, which UpdatePermissionAt indexes.
		/// </summary>
		public void ListAccessControls(string folderId)
		{
			EnsureSubdomain();
			if (((object) folderId) == null)
				throw new CryptoException(202, "Folder id can not be null when calling this method.");
			itemId.SetTo(folderId);
			RunOperation(24);
		}

		/// <summary>
		/// Sends GET /Accounts/AddressBook, with type= only when ListUsersType is set. The returned
		/// users replace users.
		/// </summary>
		public void IsDisconnected()
		{
			EnsureSubdomain();
			RunOperation(20);
		}

		/// <summary>
		/// Sends a PATCH to /Items(id) with Parent.Id set to parentId, plus a new Name when newName
		/// is non-empty. An empty parentId passes the null check.
		/// </summary>
		public void MoveItem(string id, string parentId, string newName)
		{
			EnsureSubdomain();
			EnsureValue(id, "Item id must be set before calling this method.");
			if (((object) parentId) == null)
				throw new CryptoException(202, "Parent id can not be null when calling this method.");
			itemId.SetTo(id);
			targetId.SetTo(parentId);
			fileName.SetTo(newName);
			RunOperation(27);
		}

		/// <summary>
		/// Sends GET /Items/Search with the current skip and page size. Repeated calls step through
		/// the results because ParseSearchResults advances searchSkip.
		/// </summary>
		public void SearchItems(string query)
		{
			EnsureSubdomain();
			searchQuery.SetTo(query);
			RunOperation(25);
		}

		/// <summary>
		/// The method must equal one of six verbs exactly, with an ordinal comparison, so "get" is
		/// rejected; an empty string means GET. path is appended right after /sf/v3 with no
		/// separator added, as in "/Items(x)".
		/// </summary>
		public void CallCustomRequest(string method, string path, string body)
		{
			EnsureSubdomain();
			if (((object) method) == null)
				throw new CryptoException(202, "Invalid HTTP Method.");
			if (
					   CompareOrdinal(method, "GET") == 0
					|| CompareOrdinal(method, "POST") == 0
					|| CompareOrdinal(method, "HEAD") == 0
					|| CompareOrdinal(method, "PUT") == 0
					|| CompareOrdinal(method, "DELETE") == 0
					|| CompareOrdinal(method, "PATCH") == 0)
			{
				customMethod.SetTo(method);
			}
			else if (CompareOrdinal(method, "") == 0)
			{
				customMethod.SetTo("GET");
			}
			else
				throw new CryptoException(202, "Invalid HTTP Method.");
			if (((CryptoBase)this).GetStringLength(path) == 0)
				throw new CryptoException(202, "RequestPath must not be empty.");
			customPath.SetTo(path);
			// The body is stored as text; BuildRequestBody posts it for operation 26 only when it
			// is non-empty.
			requestBody.SetText(body);

			StartDownloadWithProgress(false, - 1, false);
			RunOperation(26);
			FinishDownload(transferData, false);
			// When GetCharsetName() is true, the response text is passed to OnComplete here as
			// well. PerformRequest passes it on only for JSON content types.
			if (GetCharsetName())
			{
				TextBuffer response = new TextBuffer();
				FetchResponseText(response);
				OnComplete(response);
			}
		}

		/// <summary>
		/// The id must be in items from an earlier list or get call. BuildRequestBody sends that
		/// stored record's Name, Description, ExpirationDate and Parent.Id as a PATCH, so changes
		/// made to the record before this call are what gets sent.
		/// </summary>
		public void UpdateFolder(string id)
		{
			EnsureSubdomain();
			EnsureListed(id, 4);
			itemId.SetTo(id);
			RunOperation(4);
		}

		/// <summary>
		/// Follows the same pattern for links: the stored entry in links is sent as a PATCH to
		/// /Shares(link) with Title, the access level number, ExpirationDate, IsViewOnly,
		/// NotifyOnUse and MaxDownloads.
		/// </summary>
		public void UpdateShare(string link)
		{
			EnsureSubdomain();
			EnsureListed(link, 12);
			linkId.SetTo(link);
			RunOperation(12);
		}

		/// <summary>
		/// The index must be below permissions.Count from the last list call. The entry is sent as
		/// a PATCH to /Items(itemId)/AccessControls with recursive set from isRecursive; the
		/// principal and item ids in the body come from the entry's parsed Id.
		/// </summary>
		public void UpdatePermissionAt(int index, bool isRecursive)
		{
			EnsureSubdomain();
			if (!(index < permissions.Count))
				throw new CryptoException(202, "Invalid index.");
			recursive = isRecursive;
			permissionIndex = index;
			RunOperation(22);
		}

		/// <summary>
		/// Only non-empty first name, last name, e-mail and company are written into the PATCH
		/// body. Passing "" leaves that field out of the request.
		/// </summary>
		public void UpdateUser(string user, string firstName, string lastName, string email, string company)
		{
			EnsureSubdomain();
			EnsureValue(user, "User id must be set before calling this method.");
			userId.SetTo(user);
			userFirstName.SetTo(firstName);
			userLastName.SetTo(lastName);
			userEmail.SetTo(email);
			userCompany.SetTo(company);
			RunOperation(18);
		}

		/// <summary>
		/// Uploads the content as name into parentId through UploadFile. Each chunk request clears
		/// resultId and reads it again, so the returned id comes from the last chunk's reply at
		/// /json/value/[1]/id.
		/// </summary>
		public string AddResponseHeader(string name, string parentId)
		{
			string result = "";
			EnsureSubdomain();
			EnsureValue(name, "File name must be set before calling this method.");
			if (((object) parentId) == null)
				throw new CryptoException(202, "Parent id can not be null when calling this method.");
			fileName.SetTo(name);
			itemId.SetTo(parentId);
			UploadFile();
			result = resultId.AsString();
			return result;
		}

		/// <summary>
		/// Parses one item at path, appends it to items and fires it. The StateRecord getters are
		/// passed in FireItemList's order: id, name, path, creator first and last name, type,
		/// parent id, description, expiration, creation date and size.
		/// </summary>
		private void AddItem(string path)
		{
			StateRecord item = new StateRecord();
			ReadItem(path, item);
			items.Add(item);
			FireItemList(item.GetNote(), item.GetOwner(), item.GetTag(), item.GetCode(), item.GetDescription(), item.GetVersion(), item.GetRegion(), item.GetLabel(), item.GetCategory(), item.GetName(), item.GetTimestamp());
		}

		/// <summary>
		/// fire is false for a link just created by a share operation, and true for links read by a
		/// get or list call.
		/// </summary>
		private void AddLink(string path, bool fire)
		{
			ConnectionState link = new ConnectionState();
			ReadLink(path, link);
			links.Add(link);
			if (fire)
				FireLinkList(link.GetKey(), link.GetNote(), link.GetComment(), link.GetLimit(), link.GetIndex(), link.GetSubtitle(), link.GetTitle(), link.GetActive(), link.GetPosition(), link.GetCount(), link.GetFlagged());
		}

		/// <summary>
		/// Follows the same parse, append and fire pattern for users, using the PersonRecord slot
		/// pairing described at userInfo.
		/// </summary>
		private void AddUser(string path)
		{
			PersonRecord user = new PersonRecord();
			ReadUser(path, user);
			users.Add(user);
			FireUserList(user.GetCity(), user.GetPhone(), user.GetCountry(), user.GetFirstName(), user.GetEmail(), user.GetLastName());
		}

		/// <summary>
		/// Follows the same pattern for permissions; the label carries the item id and the notes
		/// carry the principal id.
		/// </summary>
		private void AddPermission(string path)
		{
			FlagSet permission = new FlagSet();
			ReadPermission(path, permission);
			permissions.Add(permission);
			FirePermissionList(permission.GetLabel(), permission.GetNotes(), permission.GetEnabled(), permission.GetVisible(), permission.GetLocked(), permission.GetSelected(), permission.GetReadOnly(), permission.GetHidden(), permission.GetArchived(), permission.GetStarred());
		}

		/// <summary>
		/// Works like AddItem but reads the field names that search results use, through
		/// ReadSearchItem.
		/// </summary>
		private void AddSearchResult(string path)
		{
			StateRecord item = new StateRecord();
			ReadSearchItem(path, item);
			items.Add(item);
			FireItemList(item.GetNote(), item.GetOwner(), item.GetTag(), item.GetCode(), item.GetDescription(), item.GetVersion(), item.GetRegion(), item.GetLabel(), item.GetCategory(), item.GetName(), item.GetTimestamp());
		}

		private void EnsureSubdomain()
		{
			EnsureValue(accountSubdomain.AsString(), "AccountSubdomain must be specified before performing this operation.");
		}

		/// <summary>
		/// Returns only when the id is found in items (operation 4) or in links (operation 12). Any
		/// other operation number, or an id that is missing or empty, throws code 202 with a
		/// message such as Can't find id: "x" in the list.
		/// </summary>
		private void EnsureListed(string id, int operation)
		{
			switch (operation)
			{
				case 4: 
				{
					if (FindItem(id) != null)
						return;
					break;
				}
				case 12: 
				{
					if (FindLink(id) != null)
						return;
					break;
				}
			}
			TextBuffer message = new TextBuffer();
			message.SetFormatted("Can't find id: \"%s\" in the list.", new object[]{id});
			throw new CryptoException(202, message.AsString());
		}

		/// <summary>
		/// Uses an ordinal, case-sensitive match against the stored id in the Note slot. An empty
		/// id never matches, and when ids repeat the first entry wins.
		/// </summary>
		private StateRecord FindItem(string id)
		{
			if (((CryptoBase)this).GetStringLength(id) == 0)
				return null;
			for (int i = 0; i < items.Count; i++)
			{
				StateRecord item = (StateRecord) items[i];
				if (CompareOrdinal(id, item.GetNote()) == 0)
					return item;
			}
			return null;
		}

		/// <summary>
		/// Uses the same ordinal match against the link id kept in the Key slot; an empty id
		/// returns null.
		/// </summary>
		private ConnectionState FindLink(string id)
		{
			if (((CryptoBase)this).GetStringLength(id) == 0)
				return null;
			for (int i = 0; i < links.Count; i++)
			{
				ConnectionState link = (ConnectionState) links[i];
				if (CompareOrdinal(id, link.GetKey()) == 0)
					return link;
			}
			return null;
		}

		/// <summary>
		/// Accepts both the full type names and the short lower-case ones. Unrecognised text maps
		/// to 0, the same value as a file.
		/// </summary>
		private int ParseItemType(string value)
		{
			if (CompareOrdinal(value, "ShareFile.Api.Models.File") == 0 || CompareOrdinal(value, "file") == 0)
				return 0;
			else
				if (CompareOrdinal(value, "ShareFile.Api.Models.Folder") == 0 || CompareOrdinal(value, "folder") == 0)
				return 1;
			else
				if (CompareOrdinal(value, "ShareFile.Api.Models.Link") == 0 || CompareOrdinal(value, "link") == 0)
				return 2;
			else
				if (CompareOrdinal(value, "ShareFile.Api.Models.Note") == 0 || CompareOrdinal(value, "note") == 0)
				return 3;
			else
				if (CompareOrdinal(value, "ShareFile.Api.Models.SymbolicLink") == 0 || CompareOrdinal(value, "symboliclink") == 0)
				return 4;
			else
				return 0;
		}

		/// <summary>
		/// Unknown share types fall back to 0 (Send). BuildShareBody turns 0 and 1 back into the
		/// same names.
		/// </summary>
		private int ParseShareType(string value)
		{
			if (CompareOrdinal(value, "Send") == 0)
				return 0;
			else
				if (CompareOrdinal(value, "Request") == 0)
				return 1;
			else
				return 0;
		}

		/// <summary>
		/// The four levels map to 0–3 in the order BuildShareBody writes them back. Unknown text
		/// maps to 0 (Anonymous).
		/// </summary>
		private int ParseAccessLevel(string value)
		{
			if (CompareOrdinal(value, "Anonymous") == 0)
				return 0;
			else
				if (CompareOrdinal(value, "RequireUserInfo") == 0)
				return 1;
			else
				if (CompareOrdinal(value, "RequireLoginEmployeesAndClients") == 0)
				return 2;
			else
				if (CompareOrdinal(value, "RequireLoginEmployeesOnly") == 0)
				return 3;
			else
				return 0;
		}

		/// <summary>
		/// Sent as the "method" query value of operation 7; resumable uploads ask for "streamed".
		/// </summary>
		private string GetUploadMethod()
		{
			if (UseResumableUpload)
				return "streamed";
			else
				return "standard";
		}

		/// <summary>
		/// Computes an MD5 over either the data or the file at file. Chunks pass their data with an
		/// empty file name; the whole-file hash passes null data and the temp file path.
		/// </summary>
		private void ComputeHash(ByteBuffer data, string file, TextBuffer hash)
		{
			HashContent("md5", file, data, transferData, false, false, hash);
		}

		/// <summary>
		/// Fills the StateRecord slots from item JSON at path: Note holds id, Owner the Name, Tag
		/// the path, Code and Description the creator's first and last name, Name the CreationDate,
		/// Label the Description, Category the ExpirationDate, Version the type, Timestamp the size
		/// and Region the parent id. The reads take no path, so each one follows directly after its
		/// check. A field that is absent leaves its slot unset.
		/// </summary>
		private void ReadItem(string path, StateRecord item)
		{
			TextBuffer parentPath = new TextBuffer();
			if (PathExistsWithSuffix(path, "CreatorFirstName"))
			{
				item.SetCode(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "CreatorLastName"))
			{
				item.SetDescription(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "CreationDate"))
			{
				item.SetName(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "Description"))
			{
				item.SetLabel(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "ExpirationDate"))
			{
				item.SetCategory(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "id"))
			{
				item.SetNote(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "Name"))
			{
				item.SetOwner(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "path"))
			{
				item.SetTag(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "odata.type"))
			{
				item.SetVersion(ParseItemType(GetTimeoutSeconds()));
			}
			if (PathExistsWithSuffix(path, "FileSizeBytes"))
			{
				item.SetTimestamp(base.GetNtlmV2Enabled());
			}
			// The parent id sits one level deeper: path "/json/" becomes "/json/Parent/", and that
			// path is checked for Id.
			parentPath.SetTo(path);
			parentPath.AppendText("Parent/");
			if (PathExistsWithSuffix(parentPath.AsString(), "Id"))
			{
				item.SetRegion(GetTimeoutSeconds());
			}
		}

		/// <summary>
		/// Maps link JSON to ConnectionState slots: Key holds Id, Comment the Uri, Note the Title,
		/// Limit the share type, Index the access level, Title the CreationDate, Subtitle the
		/// ExpirationDate, Active the IsViewOnly flag, Position the MaxDownloads, Flagged the
		/// Settings/NotifyOnUse flag and Count the TotalDownloads. FireLinkList and the update body
		/// read the same slots.
		/// </summary>
		private void ReadLink(string path, ConnectionState link)
		{
			if (PathExistsWithSuffix(path, "Id"))
			{
				link.SetKey(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "Uri"))
			{
				link.SetComment(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "Title"))
			{
				link.SetNote(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "ShareType"))
			{
				link.SetLimit(ParseShareType(GetTimeoutSeconds()));
			}
			if (PathExistsWithSuffix(path, "ShareAccessLevel"))
			{
				link.SetIndex(ParseAccessLevel(GetTimeoutSeconds()));
			}
			if (PathExistsWithSuffix(path, "CreationDate"))
			{
				link.SetTitle(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "ExpirationDate"))
			{
				link.SetSubtitle(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "IsViewOnly"))
			{
				link.SetActive(UpdateIdleMark());
			}
			if (PathExistsWithSuffix(path, "MaxDownloads"))
			{
				link.SetPosition(base.IsMacOSX());
			}
			if (PathExistsWithSuffix(path, "Settings/NotifyOnUse"))
			{
				link.SetFlagged(UpdateIdleMark());
			}
			if (PathExistsWithSuffix(path, "TotalDownloads"))
			{
				link.SetCount(base.IsMacOSX());
			}
		}

		/// <summary>
		/// Maps the permission flags to FlagSet slots: Selected holds upload, Visible download,
		/// ReadOnly view, Enabled delete, Locked manage-permissions, Archived notify-on-download,
		/// Starred notify-on-upload and Hidden owner. It then splits the composite Id into the
		/// principal and item ids.
		/// </summary>
		private void ReadPermission(string path, FlagSet permission)
		{
			TextBuffer id = new TextBuffer();
			TextBuffer itemPart = new TextBuffer();
			TextBuffer principalPart = new TextBuffer();
			if (PathExistsWithSuffix(path, "CanUpload"))
			{
				permission.SetSelected(UpdateIdleMark());
			}
			if (PathExistsWithSuffix(path, "CanDownload"))
			{
				permission.SetVisible(UpdateIdleMark());
			}
			if (PathExistsWithSuffix(path, "CanView"))
			{
				permission.SetReadOnly(UpdateIdleMark());
			}
			if (PathExistsWithSuffix(path, "CanDelete"))
			{
				permission.SetEnabled(UpdateIdleMark());
			}
			if (PathExistsWithSuffix(path, "CanManagePermissions"))
			{
				permission.SetLocked(UpdateIdleMark());
			}
			if (PathExistsWithSuffix(path, "NotifyOnDownload"))
			{
				permission.SetArchived(UpdateIdleMark());
			}
			if (PathExistsWithSuffix(path, "NotifyOnUpload"))
			{
				permission.SetStarred(UpdateIdleMark());
			}
			if (PathExistsWithSuffix(path, "IsOwner"))
			{
				permission.SetHidden(UpdateIdleMark());
			}
			ReadValueAt(path, "Id", id);
			itemPart.SetTo(id.AsString());
			principalPart.SetTo(id.AsString());
			// The principal id lies between the first '=' and the ',', and the item id follows the
			// last '='. "principalid=U1,itemid=I2" keeps positions 12 up to 14, giving "U1", and
			// drops the text up to position 22, giving "I2".
			principalPart.KeepRange(id.IndexOfChar('=') + 1, id.IndexOfChar(','));
			itemPart.DropStart(id.LastIndexOfChar('=') + 1);
			permission.SetLabel(itemPart.AsString());
			permission.SetNotes(principalPart.AsString());
		}

		/// <summary>
		/// Search replies use different names (ItemID, DisplayName, Path, ItemType, Size, ParentID)
		/// but fill the same slots as ReadItem, so FindItem and listeners treat both kinds of
		/// record alike.
		/// </summary>
		private void ReadSearchItem(string path, StateRecord item)
		{
			if (PathExistsWithSuffix(path, "CreatorFirstName"))
			{
				item.SetCode(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "CreatorLastName"))
			{
				item.SetDescription(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "CreationDate"))
			{
				item.SetName(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "ItemID"))
			{
				item.SetNote(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "DisplayName"))
			{
				item.SetOwner(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "Path"))
			{
				item.SetTag(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "ItemType"))
			{
				item.SetVersion(ParseItemType(GetTimeoutSeconds()));
			}
			if (PathExistsWithSuffix(path, "Size"))
			{
				item.SetTimestamp(base.GetNtlmV2Enabled());
			}
			if (PathExistsWithSuffix(path, "ParentID"))
			{
				item.SetRegion(GetTimeoutSeconds());
			}
		}

		/// <summary>
		/// Maps user JSON to PersonRecord slots: City holds Id, Phone the FirstName, Country the
		/// LastName, FirstName the Company, Email the Email and LastName the CreatedDate.
		/// </summary>
		private void ReadUser(string path, PersonRecord user)
		{
			if (PathExistsWithSuffix(path, "Id"))
			{
				user.SetCity(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "FirstName"))
			{
				user.SetPhone(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "LastName"))
			{
				user.SetCountry(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "Company"))
			{
				user.SetFirstName(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "Email"))
			{
				user.SetEmail(GetTimeoutSeconds());
			}
			if (PathExistsWithSuffix(path, "CreatedDate"))
			{
				user.SetLastName(GetTimeoutSeconds());
			}
		}

		/// <summary>
		/// Reads odata.count under root and visits entries 1 through count. A count of 2 gives
		/// "/json/value/[1]/" and "/json/value/[2]/". items is cleared first, so the list holds
		/// only this reply.
		/// </summary>
		private void ParseItemList(string root)
		{
			items.Clear();
			TextBuffer entry = new TextBuffer();
			TextBuffer count = new TextBuffer();
			ReadValueAt(root, "odata.count", count);
			for (int i = 0; i < count.ParseInt(); i++)
			{
				entry.SetTo(root);
				entry.AppendText("value/[");
				entry.AppendInteger(i + 1);
				entry.AppendText("]/");
				AddItem(entry.AsString());
			}
		}

		/// <summary>
		/// Walks the reply the same way as ParseItemList, but fills links and fires each link.
		/// </summary>
		private void ParseLinkList(string root)
		{
			links.Clear();
			TextBuffer entry = new TextBuffer();
			TextBuffer count = new TextBuffer();
			ReadValueAt(root, "odata.count", count);
			for (int i = 0; i < count.ParseInt(); i++)
			{
				entry.SetTo(root);
				entry.AppendText("value/[");
				entry.AppendInteger(i + 1);
				entry.AppendText("]/");
				AddLink(entry.AsString(), true);
			}
		}

		/// <summary>
		/// Walks the reply the same way as ParseItemList, filling permissions.
		/// </summary>
		private void ParseAccessControlList(string root)
		{
			permissions.Clear();
			TextBuffer entry = new TextBuffer();
			TextBuffer count = new TextBuffer();
			ReadValueAt(root, "odata.count", count);
			for (int i = 0; i < count.ParseInt(); i++)
			{
				entry.SetTo(root);
				entry.AppendText("value/[");
				entry.AppendInteger(i + 1);
				entry.AppendText("]/");
				AddPermission(entry.AsString());
			}
		}

		/// <summary>
		/// The result count comes from /json/Results, and /json/PartialResults decides the paging.
		/// With skip 0 and 50 results marked partial, skip becomes 50 for the next search; a
		/// complete reply resets it to 0. Entries are read from "/json/Results/[1]/" onward.
		/// </summary>
		private void ParseSearchResults()
		{
			items.Clear();
			TextBuffer entry = new TextBuffer();
			SetPath("/json/Results");
			int count = base.GetCodePageMode();
			SetPath("/json/PartialResults");
			if (UpdateIdleMark())
				searchSkip += count;
			else
				searchSkip = 0;
			for (int i = 0; i < count; i++)
			{
				entry.SetTo("/json/");
				entry.AppendText("Results/[");
				entry.AppendInteger(i + 1);
				entry.AppendText("]/");
				AddSearchResult(entry.AsString());
			}
		}

		/// <summary>
		/// Walks the reply the same way as ParseItemList, filling users.
		/// </summary>
		private void ParseUserList(string root)
		{
			users.Clear();
			TextBuffer entry = new TextBuffer();
			TextBuffer count = new TextBuffer();
			ReadValueAt(root, "odata.count", count);
			for (int i = 0; i < count.ParseInt(); i++)
			{
				entry.SetTo(root);
				entry.AppendText("value/[");
				entry.AppendInteger(i + 1);
				entry.AppendText("]/");
				AddUser(entry.AsString());
			}
		}

		private void UploadFile()
		{
			// A resumable upload (UseResumableUpload) that has already sent bytes (StartByte above 0) is a resume. It
			// reuses the existing temp file and does not request a new upload URI.
			bool resuming = UseResumableUpload && StartByte > 0;
			uploadFileSize = UploadLength(transferData);
			bool usedTempFile = false;
			// When there is content and GetMaxRevisionResults() is true, the data goes through a
			// temp file, and that file's length becomes the upload size. A resume skips writing
			// and uses the path already held in tempFilePath.
			if (uploadFileSize > 0 && GetMaxRevisionResults())
			{
				if (!resuming)
				{
					MakeTempFileName(tempFilePath);
					E(tempFilePath.AsString(), true, transferData, UploadStream);
				}
				usedTempFile = true;
				uploadFileSize = ListPermissions(tempFilePath.AsString());
			}
			DropRawData();
			InBatch = true;
			try
			{
				// Operation 7 fetches the chunk URI only on a fresh start. A resume depends on
				// resumeChunkUri, which ClearResults would wipe if operation 7 ran.
				if (StartByte == 0)
				{
					RunOperation(7);
				}
				if (UseResumableUpload)
				{
					// The whole-file hash is computed once and kept across chunks; it is sent only
					// with the last chunk.
					if (fileHash.CharCount() == 0)
					{
						ComputeHash((ByteBuffer) null, tempFilePath.AsString(), fileHash);
					}
					SendFragments(uploadFileSize, transferData, tempFilePath.AsString());
				}
				else
				{
					RunOperation(8);
				}
			}
			finally
			{
				if (!UseResumableUpload)
					FinishProgress();
				InBatch = false;
			}
			// The temp file is handled only after a successful upload. An exception leaves
			// tempFilePath set, and a later resume uses it.
			if (usedTempFile)
			{
				SetParentsQuery(tempFilePath.AsString());
				tempFilePath.Reset();
			}
			// FinishRequest runs once here because RunOperation skips it for operation 8. The
			// chunk state is then cleared for the next upload.
			FinishRequest();
			chunkData.Empty();
			chunkHash.Reset();
			fileHash.Reset();
			isLastChunk = false;
			uploadFileSize = 0;
		}

		protected internal override void UploadChunk(ByteBuffer chunk, long totalSize)
		{
			// Chunk index comes from the byte offset. With FragmentSize = 4 MB and an offset of 8 MB the
			// index is 2. For a 10 MB total, 10 − 8 = 2 MB ≤ 4 MB, so that chunk is the last.
			chunkIndex = (int) StartByte / FragmentSize;
			if (totalSize - StartByte <= FragmentSize)
			{
				isLastChunk = true;
			}
			// chunkData now holds this chunk, so LoadUploadBody posts it instead of loading the
			// whole file.
			ComputeHash(chunk, "", chunkHash);
			chunkData.SetContent(chunk.ToBytes());
			RunOperation(8);
			// The offset advances only after the chunk request succeeds, so a failure leaves StartByte
			// at the chunk to resend.
			StartByte += chunk.Count();
		}

		/// <summary>
		/// Clears the output field an operation writes before its request is sent. If the request
		/// throws, the caller then finds an empty value instead of one left from an earlier call.
		/// </summary>
		private void ClearResults(int operation)
		{
			switch (operation)
			{
				case 1:
				case 2:
				case 8:
				case 16:
				{
					resultId.Reset();
					break;
				}
				case 10:
				case 29:
				case 30:
				case 31:
				{
					shareUri.Reset();
					break;
				}
				case 7:
				{
					chunkUri.Reset();
					resumeChunkUri.Reset();
					break;
				}
				case 9:
				{
					transferData.Empty();
					break;
				}
				case 28:
				{
					downloadFileSize = 0;
					break;
				}
			}
		}

		/// <summary>
		/// Chunk requests (operation 8) start from the chunk URI and carry no queued parameters.
		/// All other operations start from the /sf/v3 template and add every queryParams entry.
		/// </summary>
		private void BuildUrl(int operation, TextBuffer url)
		{
			QueryParameterList.Clear();
			int queryStart;
			if (operation == 8)
			{
				if (((CryptoBase)this).GetStringLength(resumeChunkUri.AsString()) != 0)
				{
					url.SetTo(resumeChunkUri.AsString());
				}
				else
				{
					url.SetTo(chunkUri.AsString());
				}
			}
			else
			{
				url.SetTo("https://[SUBDOMAIN].sf-api.com/sf/v3");
				for (int i = 0; i < queryParams.Count; i++)
				{
					CompareKey header = (CompareKey) queryParams[i];
					SetQueryParameter(header.GetPrimary(), header.GetSecondary());
				}
			}
			// A query already on the URL is split off and added back as parameters. A chunk URI
			// ending in ?uploadid=123 yields uploadid with the value 123 and a base URL without
			// the query; a pair with nothing after '=' gets an empty value.
			queryStart = url.IndexOfChar('?');
			if (queryStart > - 1)
			{
				ValueList pairs = new ValueList();
				SplitList(url.TextFrom(queryStart + 1), "&", pairs);
				url.KeepRange(0, queryStart);
				TextBuffer pair = new TextBuffer();
				TextBuffer value = new TextBuffer();
				for (int i = 0; i < pairs.GetCount(); i++)
				{
					pair.SetTo(pairs.GetText(i));
					int separator = pair.IndexOfChar('=');
					if (separator > 0 && separator < pair.CharCount() - 1)
					{
						value.SetTo(pair.TextFrom(separator + 1));
					}
					else
					{
						value.Reset();
					}
					pair.KeepRange(0, separator);
					SetQueryParameter(pair.AsString(), value.AsString());
				}
			}
			switch (operation)
			{
				case 1:
				{
					url.AppendText("/Items([ITEMID])/Copy");
					SetQueryParameter("targetid", targetId.AsString());
					break;
				}
				case 2:
				{
					url.AppendText("/Items([ITEMID])/Folder");
					break;
				}
				case 3:
				case 4:
				{
					url.AppendText("/Items([ITEMID])");
					SetQueryParameter("forceSync", forceSync ? "true" : "false");
					break;
				}
				case 5:
				{
					if (itemId.CharCount() != 0)
					{
						url.AppendText("/Items([ITEMID])");
						SetQueryParameter("includeDeleted", includeDeletedItems ? "true" : "false");
					}
					else
					{
						url.AppendText("/Items/ByPath");
						SetQueryParameter("path", itemPath.AsString());
					}
					break;
				}
				case 6:
				{
					url.AppendText("/Items([ITEMID])/Children");
					SetQueryParameter("includeDeleted", includeDeletedItems ? "true" : "false");
					break;
				}
				case 7:
				{
					url.AppendText("/Items([ITEMID])/Upload");
					SetQueryParameter("method", GetUploadMethod());
					SetQueryParameter("canResume", UseResumableUpload ? "true" : "false");
					SetQueryParameter("fileName", fileName.AsString());
					PutQueryParameterLong("fileSize", uploadFileSize);
					SetQueryParameter("raw", "true");
					SetQueryParameter("overwrite", base.Overwrite ? "true" : "false");
					break;
				}
				case 8:
				{
					SetQueryParameter("fmt", "json");
					if (UseResumableUpload)
					{
						((IEngineOptions) this).PutQueryParameterInt("index", chunkIndex);
						PutQueryParameterLong("byteOffset", StartByte);
						SetQueryParameter("hash", chunkHash.AsString());
						SetQueryParameter("finish", isLastChunk ? "true" : "false");
						PutQueryParameterIfSet("filehash", isLastChunk ? fileHash.AsString() : "");
					}
					break;
				}
				case 9:
				{
					url.AppendText("/Items([ITEMID])/Download");
					break;
				}
				case 10:
				case 29:
				{
					url.AppendText("/Shares");
					SetQueryParameter("notify", shareSettings.GetFlagged() ? "true" : "false");
					break;
				}
				case 13:
				{
					url.AppendText("/Shares([LINKID])");
					SetQueryParameter("includeExpired", includeExpiredLinks ? "true" : "false");
					SetQueryParameter("$expand", "Settings");
					break;
				}
				case 11:
				{
					url.AppendText("/Shares([LINKID])");
					break;
				}
				case 14:
				{
					url.AppendText("/Shares");
					SetQueryParameter("includeExpired", includeExpiredLinks ? "true" : "false");
					SetQueryParameter("$expand", "Settings");
					break;
				}
				case 15:
				{
					url.AppendText("/Shares([LINKID])/items");
					break;
				}
				case 12:
				{
					url.AppendText("/Shares([LINKID])");
					break;
				}
				case 16:
				{
					url.AppendText("/Users");
					break;
				}
				case 17:
				{
					url.AppendText("/Users([USERID])");
					SetQueryParameter("completely", deleteUserCompletely ? "true" : "false");
					break;
				}
				case 18:
				{
					url.AppendText("/Users([USERID])");
					break;
				}
				case 19:
				{
					if (((CryptoBase)this).GetStringLength(userEmail.AsString()) == 0)
					{
						url.AppendText("/Users([USERID])");
					}
					else
					{
						url.AppendText("/Users");
						SetQueryParameter("emailaddress", userEmail.AsString());
					}
					break;
				}
				case 20:
				{
					url.AppendText("/Accounts/AddressBook");
					PutQueryParameterIfSet("type", listUsersType.AsString());
					break;
				}
				case 21:
				case 22:
				{
					url.AppendText("/Items([ITEMID])/AccessControls");
					SetQueryParameter("recursive", recursive ? "true" : "false");
					break;
				}
				case 23:
				case 32:
				{
					url.AppendText("/AccessControls(principalid=[USERID],itemid=[ITEMID])");
					break;
				}
				case 24:
				{
					url.AppendText("/Items([ITEMID])/AccessControls");
					break;
				}
				case 25:
				{
					url.AppendText("/Items/Search");
					SetQueryParameter("query", searchQuery.AsString());
					((IEngineOptions) this).PutQueryParameterInt("skip", searchSkip);
					if (searchPageSize > 0)
						((IEngineOptions) this).PutQueryParameterInt("maxResults", searchPageSize);
					break;
				}
				case 26:
				{
					url.AppendText(customPath.AsString());
					break;
				}
				case 27:
				{
					url.AppendText("/Items([ITEMID])");
					break;
				}
				case 28:
				{
					url.AppendText("/Items([ITEMID])");
					break;
				}
				case 30:
				{
					url.AppendText("/Shares/Send");
					SetQueryParameter("notify", shareSettings.GetFlagged() ? "true" : "false");
					break;
				}
				case 31:
				{
					url.AppendText("/Shares/Request");
					SetQueryParameter("notify", shareSettings.GetFlagged() ? "true" : "false");
					break;
				}
				case 33:
				{
					url.AppendText("/Items([ITEMID])/BulkDelete");
					SetQueryParameter("deletePermanently", deleteChildItemsPermanently ? "true" : "false");
					SetQueryParameter("forceSync", forceSync ? "true" : "false");
					break;
				}
			}
			url.ReplaceAll("[SUBDOMAIN]", accountSubdomain.AsString());
			url.ReplaceAll("[ITEMID]", itemId.AsString());
			url.ReplaceAll("[LINKID]", linkId.AsString());
			url.ReplaceAll("[USERID]", userId.AsString());
			// Parameters are appended in list order, with '?' before the first and '&' before the
			// rest; keys are always URL-encoded.
			for (int i = 0; i < QueryParameterList.Count; i++)
			{
				CompareKey param = (CompareKey) QueryParameterList[i];
				url.AppendCharacter(i > 0 ? '&' : '?');
				url.AppendUrlEncoded(param.GetPrimary());
				url.AppendCharacter('=');
				// Chunk parameter values are appended as they are, while every other operation's
				// values go through AppendUrlEncoded.
				if (operation == 8)
				{
					url.AppendText(param.GetSecondary());
				}
				else
				{
					url.AppendUrlEncoded(param.GetSecondary());
				}
			}
		}

		/// <summary>
		/// Sets the post data for each operation. Operations without a case of their own get an
		/// empty body through default.
		/// </summary>
		private void BuildRequestBody(int operation)
		{
			TextBuffer body = new TextBuffer();
			StateRecord item = null;
			ConnectionState link = null;
			FlagSet permission = null;
			switch (operation)
			{
				case 2:
				{
					body.AppendText("{\r\n");
					body.AppendText("\"name\":\"");
					body.AppendText(folderName.AsString());
					body.AppendText("\"\r\n}");
					SetPostData(HttpResponseHelper.t(body.AsString()));
					break;
				}
				case 33:
				{
					body.AppendText("[");
					for (int i = 0; i < itemIds.GetCount(); i++)
					{
						body.AppendText("\"");
						body.AppendText(itemIds.GetText(i));
						body.AppendText("\"");
						if (!(i == itemIds.GetCount() - 1))
						{
							body.AppendText(",");
						}
						else
						{
							body.AppendText("]");
						}
					}
					SetPostData(HttpResponseHelper.t(body.AsString()));
					break;
				}
				case 8:
				{
					// The chunk bytes, or the whole file when there is no chunk, go into
					// requestBody; nothing is posted if it stays empty.
					LoadUploadBody(uploadFileSize, tempFilePath.AsString());
					if (requestBody.Count() > 0)
						SetPostData(requestBody.ToBytes());
					break;
				}
				case 4:
				{
					// FindItem finds the entry here because UpdateFolder has already checked the
					// id with EnsureListed.
					item = FindItem(itemId.AsString());
					body.AppendText("{\r\n");
					body.AppendText("\"Name\":\"");
					body.AppendText(item.GetOwner());
					body.AppendText("\",\r\n\"Description\":\"");
					body.AppendText(item.GetLabel());
					body.AppendText("\",\r\n\"ExpirationDate\":\"");
					body.AppendText(item.GetCategory());
					body.AppendText("\",\r\n\"Parent\":{\r\n \"Id\":\"");
					body.AppendText(item.GetRegion());
					body.AppendText("\"\r\n}\r\n}");
					SetPostData(HttpResponseHelper.t(body.AsString()));
					break;
				}
				case 10:
				{
					link = shareSettings;
					// The share bodies differ in two arguments: 10 is Send without e-mail, 30 is
					// Send with e-mail, 29 is Request without e-mail and 31 is Request with
					// e-mail.
					BuildShareBody(0, false, link);
					if (requestBody.Count() > 0)
						SetPostData(requestBody.ToBytes());
					break;
				}
				case 30:
				{
					link = shareSettings;
					BuildShareBody(0, true, link);
					if (requestBody.Count() > 0)
						SetPostData(requestBody.ToBytes());
					break;
				}
				case 29:
				{
					link = shareSettings;
					BuildShareBody(1, false, link);
					if (requestBody.Count() > 0)
						SetPostData(requestBody.ToBytes());
					break;
				}
				case 31:
				{
					link = shareSettings;
					BuildShareBody(1, true, link);
					if (requestBody.Count() > 0)
						SetPostData(requestBody.ToBytes());
					break;
				}
				case 12:
				{
					// UpdateShare has already confirmed with EnsureListed that this link is in
					// links.
					link = FindLink(linkId.AsString());
					body.AppendText("{\r\n");
					body.AppendText("\"Title\":\"");
					body.AppendText(link.GetNote());
					body.AppendText("\",\r\n\"ShareAccessLevel\":\"");
					body.AppendInteger(link.GetIndex());
					body.AppendText("\",\r\n\"ExpirationDate\":\"");
					body.AppendText(link.GetSubtitle());
					body.AppendText("\",\r\n\"IsViewOnly\":\"");
					body.AppendText(link.GetActive() ? "true" : "false");
					body.AppendText("\",\r\n\"NotifyOnUse\":\"");
					body.AppendText(link.GetFlagged() ? "true" : "false");
					body.AppendText("\",\r\n\"MaxDownloads\":\"");
					body.AppendInteger(link.GetPosition());
					body.AppendText("\"\r\n}");
					SetPostData(HttpResponseHelper.t(body.AsString()));
					break;
				}
				case 16:
				{
					body.AppendFormatted("{\r\n\"FirstName\":\"%s\",\r\n\"LastName\":\"%s\",\r\n\"Email\":\"%s\",\r\n\"Company\":\"%s\"}", new object[]{userInfo.GetPhone(), userInfo.GetCountry(), userInfo.GetEmail(), userInfo.GetFirstName()});
					SetPostData(HttpResponseHelper.t(body.AsString()));
					break;
				}
				case 18:
				{
					IsUseCustomAWTEventQueue();
					PrimaryTree.cj();
					if (userFirstName.CharCount() != 0)
						AddStringValue("FirstName", userFirstName.AsString());
					if (userLastName.CharCount() != 0)
						AddStringValue("LastName", userLastName.AsString());
					if (userEmail.CharCount() != 0)
						AddStringValue("Email", userEmail.AsString());
					if (userCompany.CharCount() != 0)
						AddStringValue("Company", userCompany.AsString());
					PrimaryTree.cE();
					body.AppendText(PrimaryTree.E());
					SetPostData(HttpResponseHelper.t(body.AsString()));
					break;
				}
				case 21:
				{
					permission = permissionSettings;
					BuildPermissionBody(body, permission, true);
					SetPostData(HttpResponseHelper.t(body.AsString()));
					break;
				}
				case 22:
				{
					// UpdatePermissionAt has already checked this index against permissions.Count.
					permission = (FlagSet) permissions[permissionIndex];
					BuildPermissionBody(body, permission, false);
					SetPostData(HttpResponseHelper.t(body.AsString()));
					break;
				}
				case 26:
				{
					if (requestBody.Count() > 0)
						SetPostData(requestBody.ToBytes());
					break;
				}
				case 27:
				{
					body.AppendText("{\r\n");
					if (fileName.CharCount() > 0)
					{
						body.AppendText("\"Name\":\"");
						body.AppendText(fileName.AsString());
						body.AppendText("\",");
					}
					body.AppendText("\r\n\"Parent\":{\r\n \"Id\":\"");
					body.AppendText(targetId.AsString());
					body.AppendText("\"\r\n}\r\n}");
					SetPostData(HttpResponseHelper.t(body.AsString()));
					break;
				}
				default:
				{
					SetPostData(HttpResponseHelper.t(body.AsString()));
					break;
				}
			}
		}

		/// <summary>
		/// Maps each operation to its HTTP verb: creates, shares, copies and uploads use POST,
		/// updates use PATCH, removals use DELETE and reads use GET. Operation 26 uses the
		/// validated custom method, and unknown numbers fall back to GET.
		/// </summary>
		private void GetHttpMethod(int operation, TextBuffer method)
		{
			switch (operation)
			{
				case 1:
				{
					method.SetTo("POST");
					break;
				}
				case 2:
				{
					method.SetTo("POST");
					break;
				}
				case 3:
				{
					method.SetTo("DELETE");
					break;
				}
				case 4:
				{
					method.SetTo("PATCH");
					break;
				}
				case 5:
				{
					method.SetTo("GET");
					break;
				}
				case 6:
				{
					method.SetTo("GET");
					break;
				}
				case 7:
				{
					method.SetTo("POST");
					break;
				}
				case 8:
				{
					method.SetTo("POST");
					break;
				}
				case 9:
				{
					method.SetTo("GET");
					break;
				}
				case 10:
				{
					method.SetTo("POST");
					break;
				}
				case 13:
				{
					method.SetTo("GET");
					break;
				}
				case 11:
				{
					method.SetTo("DELETE");
					break;
				}
				case 12:
				{
					method.SetTo("PATCH");
					break;
				}
				case 14:
				{
					method.SetTo("GET");
					break;
				}
				case 15:
				{
					method.SetTo("GET");
					break;
				}
				case 16:
				{
					method.SetTo("POST");
					break;
				}
				case 17:
				{
					method.SetTo("DELETE");
					break;
				}
				case 18:
				{
					method.SetTo("PATCH");
					break;
				}
				case 19:
				{
					method.SetTo("GET");
					break;
				}
				case 20:
				{
					method.SetTo("GET");
					break;
				}
				case 21:
				{
					method.SetTo("POST");
					break;
				}
				case 22:
				{
					method.SetTo("PATCH");
					break;
				}
				case 23:
				{
					method.SetTo("GET");
					break;
				}
				case 32:
				{
					method.SetTo("DELETE");
					break;
				}
				case 24:
				{
					method.SetTo("GET");
					break;
				}
				case 25:
				{
					method.SetTo("GET");
					break;
				}
				case 26:
				{
					method.SetTo(customMethod.AsString());
					break;
				}
				case 27:
				{
					method.SetTo("PATCH");
					break;
				}
				case 28:
				{
					method.SetTo("GET");
					break;
				}
				case 29:
				{
					method.SetTo("POST");
					break;
				}
				case 30:
				{
					method.SetTo("POST");
					break;
				}
				case 31:
				{
					method.SetTo("POST");
					break;
				}
				case 33:
				{
					method.SetTo("POST");
					break;
				}
				default:
				{
					method.SetTo("GET");
					break;
				}
			}
		}

		private void PerformRequest(TextBuffer method, string url)
		{
			TextBuffer contentType = new TextBuffer();
			TextBuffer response = new TextBuffer();
			try
			{
				try
				{
					// Each verb goes to its own base call, compared without regard to case. PATCH
					// uses the same call as PUT with a method override set, and the finally clears
					// that override so it does not carry into the next request.
					if (method.EqualsIgnoreCase("GET"))
						base.SetDescription(url);
					else
						if (method.EqualsIgnoreCase("POST"))
						((HttpClientImpl) this).SetThreadUICulture(url);
					else
						if (method.EqualsIgnoreCase("PUT"))
						((HttpClientImpl) this).SetThreadCulture(url);
					else
						if (method.EqualsIgnoreCase("DELETE"))
						base.Delete(url);
					else
						if (method.EqualsIgnoreCase("HEAD"))
						((HttpClientImpl) this).Head(url);
					else
						if (method.EqualsIgnoreCase("PATCH"))
					{
						SetRequestMethodOverride("PATCH");
						((HttpClientImpl) this).SetThreadCulture(url);
					}
				}
				catch (CryptoException ex)
				{
					// On failure the error text is built from the response. A JSON reply with code
					// "NotFound" and message "Item not found" becomes "NotFound:Item not found",
					// and a reply of any other type is used as it is.
					TextBuffer message = new TextBuffer();
					base.UpdateDeadline();
					FetchResponseText(response);
					if (response.CharCount() != 0)
					{
						contentType.SetTo(GetReturnedContentType());
						if (contentType.ContainsIgnoreCase("application/json"))
						{
							ResultTree.y(response.AsString());
							ResultTree.cn();
							TextBuffer code = new TextBuffer();
							ResultTree.H("/json/code");
							code.SetTo(ResultTree.cm());
							if (code.CharCount() > 0)
							{
								message.SetTo(code.AsString());
								message.AppendCharacter(':');
							}
							code.Reset();
							ResultTree.H("/json/message");
							message.AppendText(ResultTree.cm());
						}
						else
						{
							message.SetTo(response.AsString());
						}
					}
					// With no error text the original exception is thrown again; otherwise the
					// built message is thrown with code 600.
					if (message.CharCount() == 0)
					{
						throw ex;
					}
					throw new CryptoException(600, message.AsString());
				}
			}
			finally
			{
				SetRequestMethodOverride("");
			}
			contentType.SetTo(GetReturnedContentType());
			if (contentType.ContainsIgnoreCase("application/json"))
			{
				FetchResponseText(response);
				OnComplete(response);
			}
			// While a transfer is running (InBatch), this reset is left to the transfer code.
			if (!InBatch)
				DropRawData();
			KeepRawData();
		}

		/// <summary>
		/// Bytes already in chunkData take priority. Without them the file is loaded through
		/// DownloadResource into transferData and copied, and progress is started with the full
		/// size.
		/// </summary>
		private void LoadUploadBody(long size, string file)
		{
			requestBody.Empty();
			if (chunkData.Count() > 0)
			{
				requestBody.SetContent(chunkData.ToBytes());
			}
			else
			{
				BeginUploadProgress(size);
				bool loaded = DownloadResource(file);
				if (loaded)
				{
					requestBody.SetContent(transferData.ToBytes());
				}
			}
		}

		/// <summary>
		/// Builds the share JSON in requestBody. For a Send share without e-mail and ids a and b,
		/// Items is [{"Id":"a"},{"Id":"b"}]; with e-mail it is ["a","b"]. Title and ExpirationDate
		/// are written only when set, an access level outside 0–3 leaves ShareAccessLevel empty,
		/// and a view-only flag adds ShareAccessRight ViewOnline.
		/// </summary>
		private void BuildShareBody(int shareType, bool sendEmail, ConnectionState settings)
		{
			requestBody.Empty();
			requestBody.AppendText("{\r\n");
			requestBody.AppendText("\"ShareType\":\"");
			requestBody.AppendText(shareType == 0 ? "Send" : "Request");
			requestBody.AppendText("\",\r\n");
			if (shareType == 0)
			{
				requestBody.AppendText("\"Items\":[");
				for (int i = 0; i < itemIds.GetCount(); i++)
				{
					requestBody.AppendText(sendEmail ? "\"" : "{\"Id\":\"");
					requestBody.AppendText(itemIds.GetText(i));
					if (!(i == itemIds.GetCount() - 1))
					{
						requestBody.AppendText(sendEmail ? "\"," : "\"},\r\n");
					}
					else
					{
						requestBody.AppendText(sendEmail ? "\"],\r\n" : "\"}],\r\n");
					}
				}
			}
			else
				if (shareType == 1)
			{
				if (sendEmail)
				{
					requestBody.AppendText("\"FolderId\":\"");
					requestBody.AppendText(targetId.AsString());
					requestBody.AppendText("\",\r\n");
				}
				else
				{
					requestBody.AppendText("\"Parent\":{\"Id\":\"");
					requestBody.AppendText(targetId.AsString());
					requestBody.AppendText("\"},\r\n");
				}
			}
			if (sendEmail)
			{
				requestBody.AppendText("\"Emails\":[");
				for (int i = 0; i < emails.GetCount(); i++)
				{
					requestBody.AppendText("\"");
					requestBody.AppendText(emails.GetText(i));
					requestBody.AppendText("\"");
					if (!(i == emails.GetCount() - 1))
					{
						requestBody.AppendText(",");
					}
					else
					{
						requestBody.AppendText("],\r\n");
					}
				}
				requestBody.AppendText("\"Subject\":\"");
				requestBody.AppendText(JsonResponseReader.EscapeJson(shareSubject.AsString(), false, false));
				requestBody.AppendText("\",\r\n\"Body\":\"");
				requestBody.AppendText(JsonResponseReader.EscapeJson(shareBody.AsString(), false, false));
				requestBody.AppendText("\",\r\n");
			}
			if (((CryptoBase)this).GetStringLength(settings.GetNote()) != 0)
			{
				requestBody.AppendText("\"Title\":\"");
				requestBody.AppendText(settings.GetNote());
				requestBody.AppendText("\",\r\n");
			}
			if (((CryptoBase)this).GetStringLength(settings.GetSubtitle()) != 0)
			{
				requestBody.AppendText("\"ExpirationDate\":\"");
				requestBody.AppendText(settings.GetSubtitle());
				requestBody.AppendText("\",\r\n");
			}
			requestBody.AppendText("\"ShareAccessLevel\":\"");
			switch (settings.GetIndex())
			{
				case 0:
				{
					requestBody.AppendText("Anonymous");
					break;
				}
				case 1:
				{
					requestBody.AppendText("RequireUserInfo");
					break;
				}
				case 2:
				{
					requestBody.AppendText("RequireLoginEmployeesAndClients");
					break;
				}
				case 3:
				{
					requestBody.AppendText("RequireLoginEmployeesOnly");
					break;
				}
			}
			requestBody.AppendText("\",\r\n");
			if (settings.GetActive())
			{
				requestBody.AppendText("\"ShareAccessRight\":{\"ShareAccessRightType\":\"ViewOnline\"},\r\n");
			}
			requestBody.AppendText("\"MaxDownloads\":\"");
			requestBody.AppendNumber(settings.GetPosition());
			requestBody.AppendText("\"\r\n}");
		}

		/// <summary>
		/// When isNew is true (operation 21), the principal and item ids come from the arguments
		/// stored by SetAccessRecursive; otherwise they come from the listed entry's Notes and
		/// Label. The Id is written as "principalid=U1,itemid=I2", the form ReadPermission parses,
		/// and the Message is added only while CreatePermissionNotify is set.
		/// </summary>
		private void BuildPermissionBody(TextBuffer body, FlagSet permission, bool isNew)
		{
			body.Reset();
			body.AppendFormatted("{\r\n\"Principal\":{\"Id\":\"%s\"},\r\n\"Id\":\"principalid=%s,itemid=%s\",\r\n", new object[]{isNew ? userId.AsString() : permission.GetNotes(), isNew ? userId.AsString() : permission.GetNotes(), isNew ? itemId.AsString() : permission.GetLabel()});
			body.AppendFormatted("\"CanUpload\":\"%s\",\r\n\"CanDownload\":\"%s\",\r\n\"CanView\":\"%s\",\r\n\"CanDelete\":\"%s\",\r\n\"CanManagePermissions\":\"%s\"", new object[]{permission.GetSelected() ? "true" : "false", permission.GetVisible() ? "true" : "false", permission.GetReadOnly() ? "true" : "false", permission.GetEnabled() ? "true" : "false", permission.GetLocked() ? "true" : "false"});
			body.AppendFormatted(",\r\n\"NotifyOnUpload\":\"%s\",\r\n\"NotifyOnDownload\":\"%s\"", new object[]{permission.GetStarred() ? "true" : "false", permission.GetArchived() ? "true" : "false"});
			if (createPermissionNotify)
			{
				body.AppendText(",\r\n\"Message\":\"");
				body.AppendText(permissionNotifyMessage.AsString());
				body.AppendText("\"");
			}
			body.AppendText("}");
		}

		/// <summary>
		/// Joins root and name with no separator, so root must end in '/', as in "/json/" plus
		/// "odata.count".
		/// </summary>
		private void ReadValueAt(string root, string name, TextBuffer value)
		{
			TextBuffer path = new TextBuffer();
			path.AppendText(root);
			path.AppendText(name);
			ReadValue(path.AsString(), value);
		}

		/// <summary>
		/// The value is reset first, so a missing path yields an empty value instead of the
		/// previous one.
		/// </summary>
		private void ReadValue(string path, TextBuffer value)
		{
			value.Reset();
			if (PathExists(path))
			{
				value.SetTo(GetTimeoutSeconds());
			}
		}

		private void RunOperation(int operation)
		{
			TextBuffer url = new TextBuffer();
			TextBuffer method = new TextBuffer();
			// A token is fetched only when the authenticator reports it is in use and no token was
			// set through SetDescription. AuthorizeRequest runs first only when IsMonoRuntime() is
			// true; the token is then URL-decoded and installed.
			if (oauth.GetCharsetName() && authorization.CharCount() == 0)
			{
				if (oauth.IsMonoRuntime())
					oauth.AuthorizeRequest(false);
				ExtraData.SetTo(oauth.IsAbsoluteTimeout());
				ExtraData.UrlDecode();
				SetAuthorizationToken(ExtraData.AsString());
			}
			// The order matters: results are cleared before the URL is built, the body and verb
			// depend on fields set by the caller, and the reply is read only after PerformRequest
			// returns without throwing.
			ClearResults(operation);
			BuildUrl(operation, url);
			BuildRequestBody(operation);
			GetHttpMethod(operation, method);
			PerformRequest(method, url.AsString());
			switch (operation)
			{
				case 1:
				{
					ReadValue("/json/id", resultId);
					break;
				}
				case 2:
				{
					ReadValue("/json/id", resultId);
					break;
				}
				case 5:
				{
					items.Clear();
					AddItem("/json/");
					break;
				}
				case 6:
				{
					ParseItemList("/json/");
					break;
				}
				case 7:
				{
					ReadValue("/json/ChunkUri", chunkUri);
					if (UseResumableUpload)
						ReadValue("/json/ChunkUri", resumeChunkUri);
					break;
				}
				case 8:
				{
					ReadValue("/json/value/[1]/id", resultId);
					break;
				}
				case 10:
				case 29:
				case 30:
				case 31:
				{
					links.Clear();
					AddLink("/json/", false);
					ReadValue("/json/Uri", shareUri);
					break;
				}
				case 13:
				{
					links.Clear();
					AddLink("/json/", true);
					break;
				}
				case 14:
				{
					ParseLinkList("/json/");
					break;
				}
				case 15:
				{
					ParseItemList("/json/");
					break;
				}
				case 16:
				{
					ReadValue("/json/id", resultId);
					break;
				}
				case 19:
				{
					users.Clear();
					AddUser("/json/");
					break;
				}
				case 20:
				{
					ParseUserList("/json/");
					break;
				}
				case 23:
				{
					permissions.Clear();
					AddPermission("/json/");
					break;
				}
				case 24:
				{
					ParseAccessControlList("/json/");
					break;
				}
				case 25:
				{
					ParseSearchResults();
					break;
				}
				case 28:
				{
					ReadValue("/json/FileSizeBytes", ExtraData);
					downloadFileSize = ExtraData.ParseLong();
					break;
				}
			}
			// Operations 8 and 9 skip FinishRequest here. UploadFile calls it once after all chunk
			// requests, and DownloadFile ends with FinishDownload instead.
			if (operation != 9 && !(operation == 8))
				FinishRequest();
		}

		protected internal override void OnData(string name, int kind, byte[] data, int length, bool last)
		{
		}

		protected internal override void OnHeaders(TextBuffer headers)
		{
		}

		/// <summary>
		/// Forwards fragment progress to the owner only when it implements the events interface.
		/// </summary>
		public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt)
		{
			if (listener != null)
			{
				listener.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
			}
		}

		/// <summary>
		/// FireItemList and the other Fire methods below pass their arguments straight to the
		/// listener when one is set.
		/// </summary>
		public void FireItemList(string id, string name, string path, string creatorFirstName, string creatorLastName, int itemType, string parentId, string description, string expirationDate, string creationDate, long size)
		{
			if (listener != null)
			{
				listener.FireItemList(id, name, path, creatorFirstName, creatorLastName, itemType, parentId, description, expirationDate, creationDate, size);
			}
		}

		public void FireLinkList(string id, string title, string uri, int shareType, int accessLevel, string expirationDate, string creationDate, bool viewOnly, int maxDownloads, int totalDownloads, bool notifyOnUse)
		{
			if (listener != null)
			{
				listener.FireLinkList(id, title, uri, shareType, accessLevel, expirationDate, creationDate, viewOnly, maxDownloads, totalDownloads, notifyOnUse);
			}
		}

		public void FirePermissionList(string itemId, string principalId, bool canDelete, bool canDownload, bool canManagePermissions, bool canUpload, bool canView, bool isOwner, bool notifyOnDownload, bool notifyOnUpload)
		{
			if (listener != null)
			{
				listener.FirePermissionList(itemId, principalId, canDelete, canDownload, canManagePermissions, canUpload, canView, isOwner, notifyOnDownload, notifyOnUpload);
			}
		}

		public void FireUserList(string id, string firstName, string lastName, string company, string email, string createdDate)
		{
			if (listener != null)
			{
				listener.FireUserList(id, firstName, lastName, company, email, createdDate);
			}
		}
	}
}
