/*
 * Runs file-system operations against a REST service. Each public operation builds a URL from the
 * path prefix and the path, records the operation name and its arguments as custom headers, sends
 * the request through the base runner, and reads the JSON reply by path. BuildRequestUrl turns
 * those custom headers into the query string. Status reads fill TrackRecord objects, which are
 * kept in resources and passed to the owner through FireResourceList when the owner implements
 * IResourceListener. Uploads take two requests: the first asks for a data-node Location without
 * following a redirect, and the second sends the body to that Location unchanged. Every auth
 * setter re-runs ApplyAuthMechanism.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2 {
	internal class AsyncWebHdfsClient : XmlQueryRunner, IResourceListener, IProgressEvents, ISslEvents {
		private PlaybackCursor contentSummary = new PlaybackCursor();
		/// <summary>
		/// Extra name/value pairs added by LogDebug. BuildRequestUrl appends them to every request
		/// that is not sent to a data-node Location.
		/// </summary>
		private ObjectList2 queryParameters = new ObjectList2();
		/// <summary>
		/// Cache of TrackRecord entries from the last listing or single status read.
		/// DownloadFileAsync looks entries up here by exact sort key before it asks the server.
		/// </summary>
		private ObjectList2 resources = new ObjectList2();
		private TextBuilder3 createPermission = new TextBuilder3();
		private TextBuilder3 delegationToken = new TextBuilder3();
		private TextBuilder3 password = new TextBuilder3();
		private TextBuilder3 pathPrefix = new TextBuilder3();
		private TextBuilder3 userName = new TextBuilder3();
		private int authMechanism;
		/// <summary>
		/// A value of -1 means no length parameter is sent on OPEN, so the read runs to the end of
		/// the file.
		/// </summary>
		private long readLength;
		private bool recursiveDelete;
		/// <summary>
		/// Upload body bytes, and the buffer that OpenFileAsync processes downloaded data into.
		/// </summary>
		private ByteBuffer4 content = new ByteBuffer4();
		/// <summary>
		/// Set only while UploadAsync talks to the data-node Location. BuildRequestUrl then uses
		/// the location text as given, and ResetResponseState clears the flag.
		/// </summary>
		private bool useDataNodeUrl;

		private IResourceListener listener = null;

		public AsyncWebHdfsClient(object owner, object context) : base(owner, context) {
			// The listener stays null when the owner does not implement the interface, and then
			// FireResourceList does nothing.
			if (owner is IResourceListener) listener = (IResourceListener)owner;
			this.InitializeState();
		}
		/// <summary>
		/// Returns every setting to its default: mechanism 0, which maps to auth scheme 3; no read
		/// length; recursive delete on; and empty strings, lists and buffers.
		/// </summary>
		private void InitializeState() {
			useDataNodeUrl = false;
			authMechanism = 0;
			readLength = -1;
			recursiveDelete = true;
			// Sets the scheme directly rather than through ApplyAuthMechanism, which gives the
			// same result as mechanism 0 without touching the domain or the authorization header.
			SetAuthScheme(3);
			createPermission.Reset();
			contentSummary.Reset();
			delegationToken.Reset();
			password.Reset();
			pathPrefix.Reset();
			userName.Reset();
			content.Empty();
			this.queryParameters.Clear();
			this.resources.Clear();
		}
		public string GetOverwrite() {
			return delegationToken.AsString();
		}
		public void SetDelegationToken(string value) {
			// The comparison ignores case, so a new value that differs only in letter case is not
			// stored and does not re-apply auth.
			if (!delegationToken.EqualsNoCase(value)) {
				delegationToken.SetTo(value);
				ApplyAuthMechanism();
			}
		}
		public int GetAuthMechanism() {
			return authMechanism;
		}
		public void SetAuthMechanism(int value) {
			// Valid values are 0 to 5. Auth is re-applied only when the value actually changes.
			if (value < 0 || value > 5) throw new CodecException(202, "AuthMechanism must be set to 0, 1, 2, 3, 4, or 5.");
			if (authMechanism != value) {
				authMechanism = value;
				ApplyAuthMechanism();
			}
		}
		public PlaybackCursor GetLocalFileStore() {
			return contentSummary;
		}
		public string GetStartByte() {
			return password.AsString();
		}
		public void PostAsync(string value) {
			if (!password.EqualsNoCase(value)) {
				password.SetTo(value);
				ApplyAuthMechanism();
			}
		}
		public ObjectList2 GetPostData() {
			return this.queryParameters;
		}
		public long GetEncryptionKey() {
			return readLength;
		}
		public void SetReadLength(long value) {
			readLength = value;
		}
		public byte[] GetContent() {
			return content.ToBytes();
		}
		public void SetContent(byte[] value) {
			content.SetContent(value);
		}
		public ObjectList2 GetStatusKind() {
			return this.resources;
		}
		public string GetIsTransferring() {
			return pathPrefix.AsString();
		}
		/// <summary>
		/// Stores the path prefix and strips one trailing slash when the text is not empty. For
		/// example, "/base/" becomes "/base", so BuildOperationUrl can add the path's own leading
		/// slash.
		/// </summary>
		public void PatchAsync(string value) {
			pathPrefix.SetTo(value);
			if (pathPrefix.CharCount() > 0) {
				if (pathPrefix.HasSuffix("/")) {
					pathPrefix.KeepRange(0, pathPrefix.CharCount() - 1);
				}
				if (!pathPrefix.ContainsIgnoreCase("")) {
					pathPrefix.Add("");
				}
			}
		}
		public string GetUserName() {
			return userName.AsString();
		}
		public void SetUserName(string value) {
			if (!userName.EqualsNoCase(value)) {
				userName.SetTo(value);
				ApplyAuthMechanism();
			}
		}

		/// <summary>
		/// The base start runs first, then this class's state is reset, so settings made before the
		/// call are lost.
		/// </summary>
		public override async Task StartAsync() {
			await this.BaseStartAsync();
			this.InitializeState();
		}

		private async Task BaseStartAsync() {
			await base.StartAsync();
		}

		/// <summary>
		/// Handles three properties locally. CreatePermission can be read and written, HomeDir can
		/// only be read and triggers a server request, and RecursiveDelete is read back as "True"
		/// or "False". Every other name, including an attempt to write HomeDir, goes to the base
		/// runner.
		/// </summary>
		protected internal override async Task<string> SendRequestAsync(ApiRequest request) {
			string result = "";
			if (request.NameEquals("CreatePermission")) {
				if (request.AsksForValue()) {
					result = createPermission.AsString();
				} else {
					createPermission.SetTo(request.ValueText());
				}
			} else {
				if (request.NameEquals("HomeDir") && request.AsksForValue()) {
					await GetHomeDirectoryAsync(this.ContentBuffer); result = this.ContentBuffer.AsString();
				} else {
					if (request.NameEquals("RecursiveDelete")) {
						if (request.AsksForValue()) {
							result = recursiveDelete ? "True" : "False";
						} else {
							recursiveDelete = request.ValueAsBool();
						}
					} else {
						result = await BaseSendRequestAsync(request);
					}
				}
			}
			return result;

		}

		private async Task<string> BaseSendRequestAsync(ApiRequest request) {
			return await base.SendRequestAsync(request);
		}

		/// <summary>
		/// Queues a pair for the query string of later non-data-node requests. SetHeader is called
		/// with false, which is passed through as given.
		/// </summary>
		public async Task LogDebug(string name, string value) {
			SetHeader(this.queryParameters, name, value, false);
		}

		/// <summary>
		/// Calls UploadAsync with append true, so the write-location request uses APPEND rather
		/// than CREATE, and the body is never staged in a temp file.
		/// </summary>
		public async Task CreateFileAsync(string path) {
			ValidateValue(path, "FilePath must be specified when calling this method.", true);
			await UploadAsync(path, true, false);
		}

		public async Task DeleteAsync(string path) {
			ValidateValue(path, "Path must be specified when calling this method.", true);
			TextBuilder3 url = new TextBuilder3();
			BuildOperationUrl("DELETE", path, url);
			// The recursive flag comes from the RecursiveDelete property, which is true after
			// InitializeState.
			AddCustomHeader("recursive", recursiveDelete ? "true" : "false");
			await SendFileAsync(url.AsString(), 6, "");
		}

		public async Task DownloadFileAsync(string path) {
			ValidateValue(path, "FilePath must be specified when calling this method.", true);
			TrackRecord status = new TrackRecord();
			// Uses the cached entry when the path matches a sort key exactly. Otherwise it fetches
			// the status from the server.
			await LoadStatusAsync(path, status);
			// Flags value 1 is what ReadFileStatusAsync stores for type DIRECTORY.
			if (status.GetFlags() == 1) throw new CodecException(607, "The specified resource is a folder and cannot be downloaded");
			await OpenFileAsync(path);
		}

		/// <summary>
		/// Sends an arbitrary operation name. Only the operation must be present; the path may be
		/// empty.
		/// </summary>
		public async Task ExecuteOperationAsync(string httpMethod, string path, string operation) {
			RequireValue(operation, "Op must be specified when calling this method.");
			// A missing method defaults to action 1. Only the four codes below, which match the
			// methods named in the error message, are allowed.
			int action = ParseHttpAction(httpMethod, 1);
			if (action != 1 && action != 2 && action != 5 && action != 6) throw new CodecException(202, "HttpMethod must be GET, POST, PUT, or DELETE.");
			TextBuilder3 url = new TextBuilder3();
			BuildOperationUrl(operation, path, url);
			await SendFileAsync(url.AsString(), action, "");
			// When the base runner's GetOverwrite reports true, the response body is read and
			// handed to FinishRequest.
			if (((XmlQueryRunner)this).GetOverwrite()) {
				TextBuilder3 body = new TextBuilder3();
				ReadResponseBody(body);
				await FinishRequest(body);
			}
		}

		public async Task GetContentSummaryAsync(string path) {
			TextBuilder3 url = new TextBuilder3();
			BuildOperationUrl("GETCONTENTSUMMARY", path, url);
			await SendFileAsync(url.AsString(), 1, "");
			// The summary is reset before it is filled, so fields absent from the reply keep their
			// reset values.
			contentSummary.Reset();
			await LoadContentSummaryAsync(contentSummary);
		}

		/// <summary>
		/// Clears the cache, fetches one path's status and makes it the only cached entry, then
		/// reports that entry to the listener.
		/// </summary>
		public async Task SetPostData(string path) {
			this.resources.Clear();
			TrackRecord status = new TrackRecord();
			await GetFileStatusAsync(path, status);
			resources.Add(status);
			FireResourceList(status.GetArtist(), status.GetSortKey(), status.GetFlags(), status.GetDuration(), status.GetStartValue(), status.GetSize(), status.GetGenre(), status.GetAlbum(), status.GetTitle(), status.GetKind());
		}

		/// <summary>
		/// Gives the target and every source a leading slash, joins the sources with commas and
		/// sends them as the sources parameter. For example, target "t" with sources "a,/b" sends
		/// CONCAT on "/t" with sources "/a,/b".
		/// </summary>
		public async Task ConcatenateAsync(string targetPath, string sourcePaths) {
			ValidateValue(targetPath, "TargetFilePath must be specified when calling this method", true);
			ValidateValue(sourcePaths, "SourceFilePaths must be specified when calling this method", true);
			TextBuilder3 target = new TextBuilder3();
			StringList sources = new StringList();
			if (ComparePrefix("/", targetPath, 1) != 0) {
				target.AppendCharacter('/');
			}
			target.Add(targetPath);
			// The flags passed to ParseHeaderValues decide how blanks are handled. A result with
			// no entries is rejected on the next line.
			ParseHeaderValues(sourcePaths, ",", sources, true, false, true);
			if (sources.Size() == 0) throw new CodecException(202, "Invalid SourceFilePaths value; must contain at least one non-empty path.");
			for (int index = 0; index < sources.Size(); index++) {
				if (ComparePrefix("/", sources.ItemAt(index), 1) != 0) {
					// ContentBuffer is shared scratch space, reused here to prefix each source and
					// then to hold the joined list.
					this.ContentBuffer.SetTo("/");
					this.ContentBuffer.Add(sources.ItemAt(index));
					sources.SetItem(index, this.ContentBuffer.AsString());
				}
			}
			JoinValues(sources, ",", this.ContentBuffer);
			TextBuilder3 url = new TextBuilder3();
			BuildOperationUrl("CONCAT", target.AsString(), url);
			AddCustomHeader("sources", this.ContentBuffer.AsString());
			await SendFileAsync(url.AsString(), 2, "");
		}

		/// <summary>
		/// Sends LISTSTATUS, then replaces the cache with the listing's entries. Each entry is
		/// reported to the listener as it is read.
		/// </summary>
		public async Task PutAsync(string path) {
			TextBuilder3 url = new TextBuilder3();
			BuildOperationUrl("LISTSTATUS", path, url);
			await SendFileAsync(url.AsString(), 1, "");
			this.resources.Clear();
			await LoadDirectoryListingAsync(path);
		}

		/// <summary>
		/// Despite its name, creates a directory with MKDIRS, using the CreatePermission value. It
		/// throws unless the server's boolean is true and returns the normalized path. For example,
		/// "a/b/" is sent and returned as "/a/b".
		/// </summary>
		public async Task<string> ReadTextAsync(string path) {
			ValidateValue(path, "NewDirPath must be specified when calling this method.", true);
			NormalizePath(path, this.ContentBuffer);
			TextBuilder3 url = new TextBuilder3();
			BuildOperationUrl("MKDIRS", this.ContentBuffer.AsString(), url);
			AddHeader("permission", createPermission.AsString());
			await SendFileAsync(url.AsString(), 5, "");
			CheckBooleanResult();
			return this.ContentBuffer.AsString();
		}

		/// <summary>
		/// Renames fromPath to toPath with RENAME and throws when the server reports false.
		/// </summary>
		public async Task AppendPath(string fromPath, string toPath) {
			ValidateValue(fromPath, "FromPath must be specified when calling this method.", true);
			ValidateValue(toPath, "ToPath must be specified when calling this method.", true);
			TextBuilder3 url = new TextBuilder3();
			BuildOperationUrl("RENAME", fromPath, url);
			AddCustomHeader("destination", toPath);
			await SendFileAsync(url.AsString(), 5, "");
			CheckBooleanResult();
		}

		public async Task SetReplicationAsync(string path, int replication) {
			ValidateValue(path, "FilePath must be specified when calling this method.", true);
			if (replication < 0 || replication > 32767) throw new CodecException(202, "Replication must be a value in the range 0-32767 (inclusive).");
			TextBuilder3 url = new TextBuilder3();
			BuildOperationUrl("SETREPLICATION", path, url);
			// A replication of 0 passes validation but sends no replication parameter.
			if (replication > 0) {
				AddCustomIntHeader("replication", replication);
			}
			await SendFileAsync(url.AsString(), 5, "");
			CheckBooleanResult();
		}

		public async Task SetOwnerAsync(string path, string ownerName, string groupName) {
			ValidateValue(path, "Path must be specified when calling this method.", true);
			// When both owner and group are empty, the method returns without sending anything.
			if (GetCharCount(ownerName) == 0 && GetCharCount(groupName) == 0) return;
			TextBuilder3 url = new TextBuilder3();
			BuildOperationUrl("SETOWNER", path, url);
			AddHeader("owner", ownerName);
			AddHeader("group", groupName);
			await SendFileAsync(url.AsString(), 5, "");
		}

		public async Task SetPermissionAsync(string path, string permission) {
			ValidateValue(path, "Path must be specified when calling this method.", true);
			TextBuilder3 url = new TextBuilder3();
			BuildOperationUrl("SETPERMISSION", path, url);
			AddHeader("permission", permission);
			await SendFileAsync(url.AsString(), 5, "");
		}

		public async Task SetTimesAsync(string path, long modificationTime, long accessTime) {
			ValidateValue(path, "Path must be specified when calling this method.", true);
			// A negative time means "leave unchanged". When both times are negative, no request is
			// sent at all.
			if (modificationTime < 0 && accessTime < 0) return;
			TextBuilder3 url = new TextBuilder3();
			BuildOperationUrl("SETTIMES", path, url);
			if (modificationTime >= 0) {
				AddCustomLongHeader("modificationtime", modificationTime);
			}
			if (accessTime >= 0) {
				AddCustomLongHeader("accesstime", accessTime);
			}
			await SendFileAsync(url.AsString(), 5, "");
		}

		/// <summary>
		/// Sends TRUNCATE with newlength and returns the boolean from the reply without throwing on
		/// false.
		/// </summary>
		public async Task<bool> AddLongHeader(string path, long newSize) {
			ValidateValue(path, "FilePath must be specified when calling this method.", true);
			if (newSize < 0) throw new CodecException(202, "NewSize must be greater than or equal to 0.");
			TextBuilder3 url = new TextBuilder3();
			BuildOperationUrl("TRUNCATE", path, url);
			AddCustomLongHeader("newlength", newSize);
			await SendFileAsync(url.AsString(), 2, "");
			((XmlQueryRunner)this).ReadTextAsync("/json/boolean");
			return IsTrue();
		}

		/// <summary>
		/// Normalizes the path and calls UploadAsync with append false and isFinal true. That
		/// uploads the content buffer or stream with CREATE, and the method returns the normalized
		/// path.
		/// </summary>
		public async Task<string> OptionsAsync(string path) {
			ValidateValue(path, "NewFilePath must be specified when calling this method.", true);
			NormalizePath(path, this.ContentBuffer);
			await UploadAsync(this.ContentBuffer.AsString(), false, true);
			return this.ContentBuffer.AsString();
		}

		/// <summary>
		/// Builds the prefix, a '/' when the path lacks one, and the URL-encoded path with encoded
		/// slashes turned back into '/'. For example, prefix "/p" with path "a/b" gives "/p/a/b".
		/// The op name goes into the custom headers, not into the URL text.
		/// </summary>
		private void BuildOperationUrl(string operation, string path, TextBuilder3 url) {
			TextBuilder3 encodedPath = new TextBuilder3();
			encodedPath.SetTo(path);
			url.SetTo(pathPrefix.AsString());
			if (this.ComparePrefix("/", path, 1) != 0) {
				url.AppendCharacter('/');
			}
			url.AddUrlEncoded(encodedPath.AsString());
			url.ReplaceAll("%2F", "/");
			AddCustomHeader("op", operation);
		}

		/// <summary>
		/// Adds a leading slash and removes one trailing slash, but never reduces the text below
		/// one character. "a/" becomes "/a", while "/" and "" both become "/".
		/// </summary>
		private void NormalizePath(string path, TextBuilder3 result) {
			result.Reset();
			if (this.ComparePrefix("/", path, 1) != 0) {
				result.AppendCharacter('/');
			}
			result.Add(path);
			if (result.CharCount() > 1 && result.HasSuffix("/")) {
				result.KeepRange(0, result.CharCount() - 1);
			}
		}

		private async Task OpenFileAsync(string path) {
			TextBuilder3 url = new TextBuilder3();
			try {
				BuildOperationUrl("OPEN", path, url);
				// Resume data is prepared before the offset is read, so StartByte reflects it. An
				// offset of 0 adds no offset parameter.
				PrepareResume(true);
				if (this.StartByte > 0) {
					AddCustomLongHeader("offset", this.StartByte);
				}
				if (this.readLength > -1) {
					AddCustomLongHeader("length", this.readLength);
				}
				BeginTransfer(true);
				// Redirects are followed only for this read. ResetResponseState sets them back to
				// 0.
				SetFollowRedirects(1);
				await this.SendDataAsync(url.AsString(), 1, "", false);
			} finally {
				// RestartTransfer runs in the finally block, even when the send fails. The
				// received data is then processed into content only after a successful send.
				RestartTransfer();
			}
			await ProcessDataAsync(content, true);
		}

		/// <summary>
		/// Matches paths by ordinal comparison against sort keys without normalizing first. "a/b"
		/// therefore misses an entry stored as "/a/b", and that falls back to a server call.
		/// </summary>
		private TrackRecord FindCachedStatus(string path) {
			for (int index = 0; index < this.resources.Count; index++) {
				TrackRecord status = (TrackRecord)this.resources[index];
				if (this.CompareOrdinal(path, status.GetSortKey()) == 0) return status;
			}
			return null;
		}

		private async Task LoadStatusAsync(string path, TrackRecord status) {
			TrackRecord cached = this.FindCachedStatus(path);
			if (cached != null) {
				status.CopyFrom(cached);
			} else {
				await GetFileStatusAsync(path, status);
			}
		}

		/// <summary>
		/// Reads GETFILESTATUS for the normalized path and uses that path as the sort key. The name
		/// is taken from the text after the last slash, so "/dir/f.txt" gives "f.txt". For "/" the
		/// name is left as read from pathSuffix.
		/// </summary>
		protected internal async Task GetFileStatusAsync(string path, TrackRecord status) {
			TextBuilder3 normalized = new TextBuilder3();
			NormalizePath(path, normalized);
			TextBuilder3 url = new TextBuilder3();
			BuildOperationUrl("GETFILESTATUS", normalized.AsString(), url);
			await SendFileAsync(url.AsString(), 1, "");
			await ReadFileStatusAsync("/json/FileStatus", status);
			status.SetSortKey(normalized.AsString());
			if (normalized.CharCount() > 1) {
				int slash = normalized.LastIndexOfChar('/');
				if (slash > -1) {
					normalized.DropStart(slash + 1);
					status.SetArtist(normalized.AsString());
				}
			}
		}

		private async Task GetHomeDirectoryAsync(TextBuilder3 result) {
			TextBuilder3 url = new TextBuilder3();
			BuildOperationUrl("GETHOMEDIRECTORY", "", url);
			await SendFileAsync(url.AsString(), 1, "");
			((XmlQueryRunner)this).ReadTextAsync("/json/Path");
			// The value read from /json/Path becomes the HomeDir property result.
			result.SetTo(((XmlQueryRunner)this).GetEncryptionKey());
		}

		/// <summary>
		/// Each summary field is set only when its JSON path is found. For typeQuota, entries are
		/// read from index 1 through the count that GetLocalPath returns, and each entry's quota
		/// and consumed values are stored with the text read at that entry.
		/// </summary>
		private async Task LoadContentSummaryAsync(PlaybackCursor summary) {
			XmlQueryRunner query = this;
			if (await query.PatchAsync("/json/ContentSummary/directoryCount")) {
				summary.SetStartTime(GetEncryptionIV());
			}
			if (await query.PatchAsync("/json/ContentSummary/fileCount")) {
				summary.SetOffset(GetEncryptionIV());
			}
			if (await query.PatchAsync("/json/ContentSummary/quota")) {
				summary.SetEndTime(GetEncryptionIV());
			}
			if (await query.PatchAsync("/json/ContentSummary/length")) {
				summary.SetMarkerTime(GetEncryptionIV());
			}
			if (await query.PatchAsync("/json/ContentSummary/spaceQuota")) {
				summary.SetSelectionEnd(GetEncryptionIV());
			}
			if (await query.PatchAsync("/json/ContentSummary/spaceConsumed")) {
				summary.SetRate(GetEncryptionIV());
			}
			if (await query.PatchAsync("/json/ContentSummary/typeQuota")) {
				int count = GetLocalPath();
				for (int index = 1; index <= count; index++) {
					TextBuilder3 storageType = new TextBuilder3();
					AppendIndex("/json/ContentSummary/typeQuota", index);
					storageType.SetTo(query.GetEncryptionKey());
					AppendIndexed("/json/ContentSummary/typeQuota", index, "/quota");
					long quota = GetEncryptionIV();
					AppendIndexed("/json/ContentSummary/typeQuota", index, "/consumed");
					long consumed = GetEncryptionIV();
					summary.AddEntry(quota, storageType.AsString(), consumed);
				}
			}
		}

		/// <summary>
		/// Builds the folder with both a leading and a trailing slash, so "a" becomes "/a/".
		/// ApplySortKey receives that folder for every entry, and the entries are read from 1-based
		/// indexed paths.
		/// </summary>
		private async Task LoadDirectoryListingAsync(string path) {
			TextBuilder3 folder = new TextBuilder3();
			if (ComparePrefix("/", path, 1) != 0) {
				folder.AppendCharacter('/');
			}
			folder.Add(path);
			if (!folder.HasSuffix("/")) {
				folder.AppendCharacter('/');
			}
			TextBuilder3 entryPath = new TextBuilder3();
			((XmlQueryRunner)this).ReadTextAsync("/json/FileStatuses/FileStatus");
			int count = GetLocalPath();
			for (int index = 1; index <= count; index++) {
				TrackRecord status = new TrackRecord();
				entryPath.SetFormatted("/json/FileStatuses/FileStatus/[%d]", new object[]{index});
				await ReadFileStatusAsync(entryPath.AsString(), status);
				status.ApplySortKey(folder.AsString());
				resources.Add(status);
				FireResourceList(status.GetArtist(), status.GetSortKey(), status.GetFlags(), status.GetDuration(), status.GetStartValue(), status.GetSize(), status.GetGenre(), status.GetAlbum(), status.GetTitle(), status.GetKind());
			}
		}

		/// <summary>
		/// Copies each FileStatus field that is present onto the record, so absent fields keep
		/// their earlier values. The type maps DIRECTORY to flags 1, SYMLINK to 2 and anything else
		/// to 0, compared without regard to case.
		/// </summary>
		private async Task ReadFileStatusAsync(string basePath, TrackRecord status) {
			XmlQueryRunner query = this;
			if (await ExistsPathAsync(basePath, "/accessTime")) {
				status.SetStartValue(GetEncryptionIV());
			}
			if (await ExistsPathAsync(basePath, "/blockSize")) {
				status.SetEndValue(GetEncryptionIV());
			}
			if (await ExistsPathAsync(basePath, "/childrenNum")) {
				status.SetStepValue(GetEncryptionIV());
			}
			if (await ExistsPathAsync(basePath, "/group")) {
				status.SetTitle(query.GetEncryptionKey());
			}
			if (await ExistsPathAsync(basePath, "/modificationTime")) {
				status.SetDuration(GetEncryptionIV());
			}
			if (await ExistsPathAsync(basePath, "/pathSuffix")) {
				TextBuilder3 suffix = new TextBuilder3();
				suffix.SetTo(query.GetEncryptionKey());
				status.SetArtist(suffix.AsString());
			}
			if (await ExistsPathAsync(basePath, "/owner")) {
				status.SetAlbum(query.GetEncryptionKey());
			}
			if (await ExistsPathAsync(basePath, "/permission")) {
				status.SetGenre(query.GetEncryptionKey());
			}
			if (await ExistsPathAsync(basePath, "/replication")) {
				status.SetKind(GetProgressStep());
			}
			if (await ExistsPathAsync(basePath, "/length")) {
				status.SetSize(GetEncryptionIV());
			}
			if (await ExistsPathAsync(basePath, "/symlink")) {
				status.SetComment(query.GetEncryptionKey());
			}
			if (await ExistsPathAsync(basePath, "/type")) {
				if (CompareIgnoreCase("DIRECTORY", query.GetEncryptionKey()) == 0) {
					status.SetFlags(1);
				} else if (CompareIgnoreCase("SYMLINK", query.GetEncryptionKey()) == 0) {
					status.SetFlags(2);
				} else {
					status.SetFlags(0);
				}
			}
		}

		/// <summary>
		/// Action 2 is the default. CREATE uses 5 and OPEN uses 1, and only CREATE adds the
		/// overwrite and permission parameters. The noredirect parameter makes the server return
		/// the data-node address as JSON. The url argument is overwritten with that Location, and
		/// the method throws 600 when the Location is missing or empty.
		/// </summary>
		protected internal async Task RequestWriteLocationAsync(string path, string operation, TextBuilder3 url) {
			int action = 2;
			if (CompareOrdinal(operation, "CREATE") == 0) action = 5; else if (CompareOrdinal(operation, "OPEN") == 0) action = 1;
			BuildOperationUrl(operation, path, url);
			if (CompareOrdinal(operation, "CREATE") == 0) {
				AddCustomHeader("overwrite", Overwrite ? "true" : "false");
				AddHeader("permission", createPermission.AsString());
			}
			AddCustomHeader("noredirect", "true");
			await SendFileAsync(url.AsString(), action, "");
			bool redirected = await ReadIntoAsync("/json/Location", url);
			if (!redirected || url.CharCount() == 0) throw new CodecException(600, "Server didn't redirect to a data node.");
		}

		/// <summary>
		/// When the upload is final, has a body or stream, and encryption is on, the body is first
		/// written to a temp file and the length is taken from that file. The method then asks for
		/// the write location, sets useDataNodeUrl and sends the data.
		/// </summary>
		private async Task UploadAsync(string path, bool append, bool isFinal) {
			ValidateReadableFile();
			TextBuilder3 tempFile = new TextBuilder3();
			bool usedTempFile = false;
			long length = GetContentLength(content);
			if (isFinal && (length > 0 || UploadStream != null) && HasEncryption()) {
				ReadTempFileName(tempFile);
				await TransferDataAsync(tempFile.AsString(), true, content, UploadStream);
				usedTempFile = true;
				length = GetFileLength(tempFile.AsString());
			}
			try {
				// LogTransfers stays true across both requests, so UploadFragment does not clear
				// the trace buffers between them. The finally block turns it off again.
				this.LogTransfers = true;
				TextBuilder3 location = new TextBuilder3();
				ClearTraceBuffers();
				await RequestWriteLocationAsync(path, append ? "APPEND" : "CREATE", location);
				bool fromFile = await CheckSourceAsync(tempFile.AsString());
				int action = append ? 2 : 5;
				useDataNodeUrl = true;
				BeginProgressOnce(length);
				if (fromFile) {
					await UploadFragment(location.AsString(), action, this.content.ToBytes(), this.content.Size(), true);
				} else {
					await SendFileAsync(location.AsString(), action, "");
				}
			} finally {
				this.LogTransfers = false;
				EndProgress();
				// The temp file is deleted only when this call created it. ResetResponseState then
				// clears useDataNodeUrl.
				if (usedTempFile) DeleteFileQuietly(tempFile.AsString());
				ResetResponseState();
			}
		}

		private void CheckBooleanResult() {
			base.ReadTextAsync("/json/boolean");
			if (!this.IsTrue()) throw new CodecException(600, "The operation failed for an unspecified reason (the server returned 'false')");
		}

		/// <summary>
		/// Maps mechanism 0 or 1 to scheme 3 with no credentials. Mechanism 5 uses scheme 6 and
		/// sends the delegation token as the authorization header. Mechanisms 2, 3 and 4 use
		/// schemes 0, 4 and 5 and pass the user name and password to SetDomain and SetPathAndQuery.
		/// </summary>
		private void ApplyAuthMechanism() {
			if (authMechanism == 0 || authMechanism == 1) {
				SetAuthScheme(3);
			} else if (authMechanism == 5) {
				SetAuthScheme(6);
				base.SetAuthorizationHeader(delegationToken.AsString());
			} else {
				if (authMechanism == 2) {
					SetAuthScheme(0);
				} else if (authMechanism == 3) {
					SetAuthScheme(4);
				} else if (authMechanism == 4) {
					SetAuthScheme(5);
				} else {
					throw new CodecException(202, "Unknown AuthMechanism.");
				}
				base.SetDomain(userName.AsString());
				base.SetPathAndQuery(password.AsString());
			}
		}

		/// <summary>
		/// When skipExisting is true, pairs whose name is already a custom header are skipped.
		/// </summary>
		private void AddQueryParameters(bool skipExisting) {
			for (int index = 0; index < this.queryParameters.Count; index++) {
				StringPair2 pair = (StringPair2)this.queryParameters[index];
				if (skipExisting && ContainsHeader(CustomHeaders, pair.GetFirst())) continue;
				AddCustomHeader(pair.GetFirst(), pair.GetSecond());
			}
		}

		/// <summary>
		/// Turns a location into the final request URL. Data-node URLs are only trimmed. Any other
		/// URL has its existing query split into custom headers, and then every custom header is
		/// appended as name=value joined by '&amp;'. For example, "h/x?a=1&amp;b" with op set
		/// becomes "h/x?op=...&amp;a=1&amp;b=".
		/// </summary>
		private void BuildRequestUrl(string location, TextBuilder3 url) {
			url.SetTo(location);
			url.TrimText();
			if (useDataNodeUrl) return;
			// Mechanism 1 sends the user name as a query parameter, not as a credential.
			if (authMechanism == 1 && userName.CharCount() > 0) {
				AddCustomHeader("user.name", userName.AsString());
			}
			// The false argument means no duplicate check is made, so a name can appear twice in
			// the query string.
			AddQueryParameters(false);
			int queryStart = url.IndexOfChar('?');
			if (queryStart > -1) {
				StringList pairs = new StringList();
				this.ReadHeaderValues(url.TextFrom(queryStart + 1), "&", pairs);
				url.KeepRange(0, queryStart);
				TextBuilder3 name = new TextBuilder3();
				TextBuilder3 value = new TextBuilder3();
				for (int index = 0; index < pairs.Size(); index++) {
					name.SetTo(pairs.ItemAt(index));
					int equals = name.IndexOfChar('=');
					// A pair with no '=' or ending in '=' keeps its name and gets an empty value.
					// A pair starting with '=' followed by text, such as "=x", is dropped.
					if (equals < 0 || equals >= name.CharCount() - 1) {
						value.Reset();
						if (equals > 0) name.KeepRange(0, equals);
					} else if (equals > 0) {
						value.SetTo(name.TextFrom(equals + 1));
						name.KeepRange(0, equals);
					} else {
						continue;
					}
					AddCustomHeader(name.AsString(), value.AsString());
				}
			}
			for (int index = 0; index < CustomHeaders.Count; index++) {
				StringPair2 pair = (StringPair2)CustomHeaders[index];
				url.AppendCharacter(index > 0 ? '&' : '?');
				url.AddUrlEncoded(pair.GetFirst());
				url.AppendCharacter('=');
				url.AddUrlEncoded(pair.GetSecond());
			}
		}

		protected internal override async Task UploadFragment(string location, int action, byte[] data, int length, bool overwriteFlag) {
			// A negative length means the whole array is sent.
			if (length < 0) length = data.Length;
			TextBuilder3 url = new TextBuilder3();
			try {
				BuildRequestUrl(location, url);
				// Sets EncodeURL to FALSE when the URL is pure ASCII and to TRUE otherwise.
				await GetConfigValueAsync(StringUtil.IsAscii(url.AsString()) ? "EncodeURL=FALSE" : "EncodeURL=TRUE");
				SetRequestUrl(url.AsString());
				SetBodySegment(data, 0, length);
				await ExecuteRequestAsync(action, overwriteFlag);
			} finally {
				// Trace buffers are cleared only when LogTransfers is off. LogTransfer and the
				// state reset always run, even when the request throws.
				if (!this.LogTransfers) ClearTraceBuffers();
				LogTransfer();
				ResetResponseState();
			}
		}

		protected internal override void ResetResponseState() {
			useDataNodeUrl = false;
			SetFollowRedirects(0);
			base.ResetResponseState();
		}

		/// <summary>
		/// Always throws. It parses the reply as JSON into "Server Error [exception]: message" and
		/// uses a fixed message when parsing fails. Code 603 is used when the text names
		/// SecurityException or AccessControlException, and code 600 otherwise.
		/// </summary>
		protected internal override async Task HandleError(TextBuilder3 response) {
			TextBuilder3 message = new TextBuilder3();
			RemoveExpiredCookies();
			try {
				Current.S(response.AsString());
				await Current.Nu();
				Current.J("/json/RemoteException/exception");
				message.SetFormatted("Server Error [%s]", new object[]{((XmlQueryRunner)this).GetEncryptionKey()});
				bool hasMessage = await ((XmlQueryRunner)this).PatchAsync("/json/RemoteException/message");
				if (hasMessage) {
					message.Add(": ");
					message.Add(((XmlQueryRunner)this).GetEncryptionKey());
				}
			} catch (Exception) {
				message.SetTo("Unable to parse the response error from the received data.");
			}
			if (message.ContainsIgnoreCase("SecurityException") || message.ContainsIgnoreCase("AccessControlException")) {
				throw new CodecException(603, message.AsString());
			}
			throw new CodecException(600, message.AsString());
		}

		public void FireResourceList(string name, string path, int type, long modificationTime, long accessTime, long size, string permission, string owner, string group, int replication) {
			if (listener != null) {
				listener.FireResourceList(name, path, type, modificationTime, accessTime, size, permission, owner, group, replication);
			}
		}

		private void SetRequestUrl(string url) {
			base.SetUrl2(url);
		}

	}

}
