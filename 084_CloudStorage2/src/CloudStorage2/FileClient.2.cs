#pragma warning disable 1591

using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace CloudStorage2 {
	partial class FileClient : XmlQueryRunner, IClientListener, IProgressEvents, ISslEvents {
		private Task StartPairOperationAsync(string uploadUrl, string body) {
			return CommitUploadSessionAsync(uploadUrl, body);
		}
		private Task ProcessQueryAsync(TextBuilder3 partsJson) {
			return ListUploadedPartsAsync(partsJson);
		}
		private Task SubmitResourceAsync(ItemRecord item, bool forceRefresh) {
			return UploadItemAsync(item, forceRefresh);
		}
		private Task<long> GetContentLengthAsync(string fileId, string version) {
			return GetFileSizeAsync(fileId, version);
		}
		/// <summary>
		/// Sends the item's changes. With isNamed only the parent and the name are sent (a move);
		/// otherwise name, description and tags, and for folders the sync state. The item's etag
		/// goes as If-Match, so an item changed since it was read is not overwritten.
		/// </summary>
		private async Task SetResourceStateAsync(ItemRecord request, bool isNamed) {
			TextBuilder3 text = new TextBuilder3();
			GetStartByte();
			await Staging.Nq();
			text.y(StripResourcePrefix(request.GetEdition()));
			if (text.W() > 0) {
				await Staging.WritePropertyNameAsync("parent");
				await Staging.Nq();
				await WriteValueAsync("id", text.t());
				await Staging.NA();
			}
			if (isNamed) {
				await WriteNamedValueAsync("name", request.GetLanguage(), 2);
			}
			else {
				StringList tags = new StringList();
				await WriteValueAsync("name", request.GetLanguage());
				await WriteValueAsync("description", request.GetOrigin());
				ReadHeaderValues(request.GetTheme(), ",", tags);
				await WriteArrayAsync("tags", tags, 2);
				if (request.GetRevision() == 1) {
					AppendSyncState(request.GetSequence(), text);
					await WriteNamedValueAsync("sync_state", text.t(), 2);
				}
			}
			await Staging.NA();
			TextBuilder3 url = new TextBuilder3();
			TextBuilder3 headers = new TextBuilder3();
			TextBuilder3 savedHeaders = new TextBuilder3();
			BuildResourceUrl("", request.GetKeyword(), url);
			savedHeaders.y(GetReferrer());
			if (GetCharCount(request.GetChannel()) > 0) {
				headers.SetFormat("If-Match: %s\r\n", new object[] { request.GetChannel() });
			}
			try {
				hasMore = true;
				SetReferrer(headers.t());
				AddCustomHeader("fields", itemFieldList.t());
				await SendFileAsync(url.t(), 5, Staging.y());
			}
			finally {
				SetReferrer(savedHeaders.t());
				ResetResponseState();
			}
		}
		/// <summary>
		/// Sets the shared link of the item (access, expiry, password and, unless the link is
		/// limited to collaborators, the download permission), or removes it when hasSharedLink is
		/// set. The password "null" clears an existing password; an empty one leaves it unchanged.
		/// </summary>
		private async Task ApplyFlagSettingAsync(string filePath, bool hasSharedLink) {
			GetStartByte();
			await Staging.Nq();
			if (hasSharedLink) {
				await SetEncryptionKey("shared_link");
			}
			else {
				TextBuilder3 access = new TextBuilder3();
				AppendSharingAccess(createLinkAccess, access);
				await Staging.WritePropertyNameAsync("shared_link");
				await Staging.Nq();
				await WriteValueAsync("access", access.t());
				await WriteNamedValueAsync("unshared_at", cacheKeyBuilder.t(), 2);
				if (string.Equals(linkPasswordBuffer.t(), "null", StringComparison.OrdinalIgnoreCase)) {
					await SetEncryptionKey("password");
				}
				else if (linkPasswordBuffer.W() > 0) {
					await WriteValueAsync("password", linkPasswordBuffer.t());
				}
				if (createLinkAccess != 2) {
					await Staging.WritePropertyNameAsync("permissions");
					await Staging.Nq();
					await WriteBoolAsync("can_download", initialized);
					await Staging.NA();
				}
				await Staging.NA();
			}
			await Staging.NA();
			TextBuilder3 url = new TextBuilder3();
			BuildResourceUrl("", filePath, url);
			AddCustomHeader("fields", "shared_link");
			hasMore = true;
			await SendFileAsync(url.t(), 5, Staging.y());
		}
		/// <summary>
		/// Uploads through a multipart/form-data body: an "attributes" JSON part when attributes are
		/// given, then the "file" part taken from contentSource (a file), the upload stream, the
		/// local file or the in-memory data, in that order. With UploadTempFile set the body is built
		/// in that file, which is removed afterwards; otherwise it is built in memory. A SHA-1 of the
		/// source goes as Content-MD5 when HashSimpleUploads is set, and ifMatch as If-Match.
		/// </summary>
		private async Task SendFormRequestAsync(string fileId, string fileName, string ifMatch, TextBuilder3 attributes, string contentSource) {
			TextBuilder3 headers = new TextBuilder3();
			if (isSyncing) {
				TextBuilder3 hash = new TextBuilder3();
				AppendSha1Hash(null, contentSource, false, false, hash);
				headers.SetFormat("Content-MD5: %s\r\n", new object[] { hash.t() });
			}
			if (GetCharCount(ifMatch) > 0) {
				headers.R("If-Match: %s\r\n", new object[] { ifMatch });
			}
			// Parts from earlier uploads are cleared so they are not sent again.
			transport.ClearPartsAction();
			if (attributes.W() > 0) {
				MimePart2 attributesPart = new MimePart2();
				attributesPart.SetBody(ByteArrayHelper.dV(attributes.t()));
				attributesPart.SetTransferEncoding(4);
				attributesPart.ParseHeaders("Content-Disposition: form-data; name=\"attributes\"\r\nContent-Type: application/json\r\n");
				transport.AddPart(attributesPart);
			}
			MimePart2 filePart = new MimePart2();
			if (GetCharCount(contentSource) > 0) {
				filePart.SetTextContent(contentSource, false);
			}
			else if (UploadStream != null) {
				filePart.SetBodyStream(UploadStream);
			}
			else if (LocalFile.D() > 0) {
				filePart.SetTextContent(LocalFile.M(), false);
			}
			else if (thumbnailData.Length() > 0) {
				filePart.SetBody(thumbnailData.GetBytes());
			}
			TextBuilder3 partHeaders = new TextBuilder3();
			partHeaders.SetFormat("Content-Disposition: form-data; name=\"file\"; filename=\"%s\"\r\nContent-Type: application/octet-stream\r\n", new object[] { fileName });
			filePart.SetTransferEncoding(4);
			filePart.ParseHeaders(partHeaders.t());
			transport.AddPart(filePart);
			bool useTempFile = false;
			try {
				if (pathBuilder.W() > 0) {
					useTempFile = true;
					transport.SetTempFilePath(pathBuilder.t());
					await transport.SaveToFileAsync();
					LocalFile.S(pathBuilder.t());
				}
				else {
					await transport.SaveToMemoryAsync();
				}
				TextBuilder3 contentType = new TextBuilder3();
				contentType.SetFormat("multipart/form-data; boundary=\"%s\"", new object[] { transport.GetBoundary() });
				SetMethod(contentType.t());
				SetReferrer(headers.t());
				hasMore = true;
				if (useTempFile) {
					BeginProgressOnce(GetFileLength(pathBuilder.t()));
					await SendFileAsync(fileId, 2, "");
				}
				else {
					byte[] data = transport.GetDocumentBytes();
					BeginProgressOnce(data.Length);
					await UploadFragment(fileId, 2, data, data.Length, true);
				}
			}
			finally {
				EndProgress();
				if (useTempFile) {
					DeleteFileQuietly(pathBuilder.t());
				}
			}
		}
		/// <summary>
		/// Sends one part of an upload session. Content-Range is inclusive at both ends, so a
		/// 1000-byte chunk at offset 0 is sent as "bytes 0-999/total". StartByte advances only after
		/// the part is sent, so a failed part is sent again from the same offset.
		/// </summary>
		protected internal override async Task OnFragmentCompleteAsync(ByteBuffer4 chunk, long totalSize) {
			hasMore = true;
			TextBuilder3 hash = new TextBuilder3();
			TextBuilder3 headers = new TextBuilder3();
			AppendSha1Hash(chunk, "", false, true, hash);
			headers.SetFormat("Content-Range: bytes %lld-%lld/%lld\r\nDigest: sha=%s\r\n", new object[] { StartByte, (StartByte + chunk.Length()) - 1, totalSize, hash.t() });
			SetReferrer(headers.t());
			SetMethod("application/octet-stream");
			await UploadFragment(sessionStatus.t(), 5, chunk.GetBytes(), chunk.Length(), true);
			StartByte += chunk.Length();
		}
		private void AppendQueryParameters(string url, TextBuilder3 target) {
			target.y(url);
			target.Trim();
			// Stored header pairs are replayed as query parameters only when no paged request is
			// in progress; during continuation the current list is used as it stands.
			if (hasMore == false) {
				for (Int32 index = 0; index < headerList.Count; index += 1) {
					StringPair2 header = (StringPair2)headerList[index];
					AddCustomHeader(header.GetFirst(), header.GetSecond());
				}
			}
			// Any existing query string is split off the URL and its pairs are merged into
			// CustomHeaders, so each parameter is written again once by the loop below.
			Int32 queryStart = target.Vi('?');
			if (queryStart > -1) {
				StringList parts = new StringList();
				ReadHeaderValues(target.Va(queryStart + 1), "&", parts);
				target.M(0, queryStart);
				TextBuilder3 name = new TextBuilder3();
				TextBuilder3 value = new TextBuilder3();
				for (Int32 index = 0; index < parts.o(); index += 1) {
					name.y(parts.o(index));
					Int32 separator = name.Vi('=');
					// A pair with no '=' or ending in '=' is kept with an empty value; for example
					// "a" and "a=" both become a with "".
					if ((separator < 0) || (separator >= name.W() - 1)) {
						value.K();
					}
					else if (separator > 0) {
						value.y(name.Va(separator + 1));
						name.M(0, separator);
					}
					else {
						continue;
					}
					AddCustomHeader(name.t(), value.t());
				}
			}
			for (Int32 index = 0; index < CustomHeaders.Count; index += 1) {
				StringPair2 parameter = (StringPair2)CustomHeaders[index];
				// The first parameter begins the query with '?' and the rest join with '&'; names
				// and values are written through Vc.
				target.o(index > 0 ? '&' : '?');
				target.Vc(parameter.GetFirst());
				target.o('=');
				target.Vc(parameter.GetSecond());
			}
		}
		/// <summary>
		/// Sends one request. A negative length sends the whole buffer. With OAuth set up and no
		/// explicit authorization, the OAuth token is fetched (refreshed first when automatic
		/// refresh is on) and used. A request without a body goes without a content type, which is
		/// put back afterwards.
		/// </summary>
		protected internal override async Task UploadFragment(string path, Int32 offset, byte[] buffer, Int32 length, bool isFinal) {
			if (length < 0) {
				length = buffer.Length;
			}
			if (oauth.GetStatusKind() && authorizationCode.Length() == 0) {
				if (oauth.GetPostData()) {
					await oauth.ObtainTokenAsync2(false);
				}
				ApplyStringSetting(oauth.GrantType());
			}
			TextBuilder3 url = new TextBuilder3();
			TextBuilder3 savedContentType = new TextBuilder3();
			try {
				if (isLoading) {
					savedContentType.y(GetMethod());
					SetMethod("");
				}
				AppendQueryParameters(path, url);
				SetUrl2(url.t());
				SetBodySegment(buffer, 0, length);
				await ExecuteRequestAsync(offset, isFinal);
			}
			finally {
				if (savedContentType.W() > 0) {
					SetMethod(savedContentType.t());
				}
				// During an upload the trace buffers are kept across the many part requests.
				if (!LogTransfers) {
					ClearTraceBuffers();
				}
				LogTransfer();
				ResetResponseState();
			}
		}
		protected internal override void ResetResponseState() {
			// After disposal the reset is skipped completely, including the base reset.
			if (disposed == false) {
				isLoading = false;
				hasMore = false;
				base.ResetResponseState();
			}
		}
		/// <summary>
		/// Always throws: authorization failures as 603, trashed items as 702 (GetItemInfoAsync
		/// depends on it), everything else as 600.
		/// </summary>
		protected internal override async Task HandleError(TextBuilder3 errorText) {
			TextBuilder3 message = new TextBuilder3();
			RemoveExpiredCookies();
			try {
				Current.SetInputPath(errorText.t());
				await Current.ReadInputAsync();
				ReadTextAsync("/json/code");
				message.SetFormat("Server Error [%s]", new object[] { GetEncryptionKey() });
				if (await PatchAsync("/json/message")) {
					message.R(": %s", new object[] { GetEncryptionKey() });
				}
			}
			catch (Exception) {
				message.y("Unable to parse the response error from the received data.");
			}
			if (message.VR("unauthorized") || message.VR("invalid_grant") || message.VR("access_denied_insufficient_permissions")) {
				throw new CodecException(603, message.t());
			}
			if (message.VR("[trashed]")) {
				throw new CodecException(702, message.t());
			}
			throw new CodecException(600, message.t());
		}
		public override void FireFragmentComplete(Int32 fragmentNumber, Int32 fragmentCount, bool[] interrupt) {
			if (eventListener != null) {
				eventListener.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
			}
		}
		public void FireMetadataList(string resourceId, string scope, Int32 index, string key, string value, string template) {
			if (eventListener != null) {
				eventListener.FireMetadataList(resourceId, scope, index, key, value, template);
			}
		}
		public void FireResourceList(string id, string name, string parentId, Int32 type, string createdTime, string modifiedTime, Int64 size, string mimeType, string ownerId, string sharedLinkUrl, bool isShared, string extra) {
			if (eventListener != null) {
				eventListener.FireResourceList(id, name, parentId, type, createdTime, modifiedTime, size, mimeType, ownerId, sharedLinkUrl, isShared, extra);
			}
		}
		private bool TryReadLocalValue(ApiRequest request, out string value) {
			FileClient client = this;
			value = "";
			// This setting and the index-based Resource* names, UploadExpDate and the
			// fragment-size names have no write branch here; a write to them falls through to
			// a remote step, except fragment size, which returns true and drops the write.
			if (request.n("AccountMaxFileSize") && request.t()) {
				value = client.clientSettings.GetStartTicks().ToString() ?? "";
				return true;
			}
			if (request.n("ClientCreatedTime")) {
				if (request.t()) {
					value = client.partSizeText.t();
				}
				else {
					client.partSizeText.y(request.P());
				}
				return true;
			}
			if (request.n("ClientModifiedTime")) {
				if (request.t()) {
					value = client.partsProcessedText.t();
				}
				else {
					client.partsProcessedText.y(request.P());
				}
				return true;
			}
			if (request.n("CreateLinkAccess")) {
				if (request.t()) {
					value = client.GetBodyMode().ToString() ?? "";
				}
				else {
					client.SetCreateLinkAccess(request.D());
				}
				return true;
			}
			if (request.n("CreateLinkAllowDownloads")) {
				if (request.t()) {
					value = client.initialized ? "True" : "False";
				}
				else {
					client.initialized = request.R();
				}
				return true;
			}
			if (request.n("CreateLinkExpiration")) {
				if (request.t()) {
					value = client.cacheKeyBuilder.t();
				}
				else {
					client.cacheKeyBuilder.y(request.P());
				}
				return true;
			}
			if (request.n("CreateLinkPassword")) {
				if (request.t()) {
					value = client.linkPasswordBuffer.t();
				}
				else {
					client.linkPasswordBuffer.y(request.P());
				}
				return true;
			}
			if (request.n("DefaultAccountFields")) {
				if (request.t()) {
					value = client.userFieldList.t();
				}
				else {
					client.userFieldList.y(request.P());
				}
				return true;
			}
			if (request.n("DefaultResourceFields")) {
				if (request.t()) {
					value = client.itemFieldList.t();
				}
				else {
					client.itemFieldList.y(request.P());
				}
				return true;
			}
			if (request.n("HashSimpleUploads")) {
				if (request.t()) {
					value = client.isSyncing ? "True" : "False";
				}
				else {
					client.isSyncing = request.R();
				}
				return true;
			}
			if (request.n("MaxResults")) {
				if (request.t()) {
					value = client.GetMaxResults().ToString() ?? "";
				}
				else {
					client.SetMaxResults(request.D());
				}
				return true;
			}
			if (request.n("MaxSearchResults")) {
				if (request.t()) {
					value = client.GetMaxSearchResults().ToString() ?? "";
				}
				else {
					client.SetMaxSearchResults(request.D());
				}
				return true;
			}
			if (request.n("MetadataUpdateOrder")) {
				if (request.t()) {
					value = client.requestBody.t();
				}
				else {
					client.requestBody.y(request.P());
				}
				return true;
			}
			if (request.n("ResourceClientCreatedTime") && request.t()) {
				int createdTimeIndex = request.H();
				// Index must lie in 0..Count-1 of collaborations; for example with 3 items,
				// index 3 or -1 raises error 605 before any lookup.
				if ((createdTimeIndex < 0) || (createdTimeIndex >= client.collaborations.Count)) throw new CodecException(605, "Invalid index.");
				value = ((ItemRecord)client.collaborations[createdTimeIndex]).GetTitle();
				return true;
			}
			if (request.n("ResourceClientModifiedTime") && request.t()) {
				int modifiedTimeIndex = request.H();
				if ((modifiedTimeIndex < 0) || (modifiedTimeIndex >= client.collaborations.Count)) throw new CodecException(605, "Invalid index.");
				value = ((ItemRecord)client.collaborations[modifiedTimeIndex]).GetSubtitle();
				return true;
			}
			if (request.n("ResourceExpirationTime") && request.t()) {
				int expirationTimeIndex = request.H();
				if ((expirationTimeIndex < 0) || (expirationTimeIndex >= client.collaborations.Count)) throw new CodecException(605, "Invalid index.");
				value = ((ItemRecord)client.collaborations[expirationTimeIndex]).GetCategory();
				return true;
			}
			if (request.n("ResourcePurgeTime") && request.t()) {
				int purgeTimeIndex = request.H();
				if ((purgeTimeIndex < 0) || (purgeTimeIndex >= client.collaborations.Count)) throw new CodecException(605, "Invalid index.");
				value = ((ItemRecord)client.collaborations[purgeTimeIndex]).GetSource();
				return true;
			}
			if (request.n("ResourceSharedLinkCanDownload") && request.t()) {
				int canDownloadIndex = request.H();
				if ((canDownloadIndex < 0) || (canDownloadIndex >= client.collaborations.Count)) throw new CodecException(605, "Invalid index.");
				value = ((ItemRecord)client.collaborations[canDownloadIndex]).IsEnabled() ? "True" : "False";
				return true;
			}
			if (request.n("ResourceSharedLinkDownloadURL") && request.t()) {
				int downloadUrlIndex = request.H();
				if ((downloadUrlIndex < 0) || (downloadUrlIndex >= client.collaborations.Count)) throw new CodecException(605, "Invalid index.");
				value = ((ItemRecord)client.collaborations[downloadUrlIndex]).GetFooter();
				return true;
			}
			if (request.n("ResourceSharedLinkExpiration") && request.t()) {
				int sharedExpirationIndex = request.H();
				if ((sharedExpirationIndex < 0) || (sharedExpirationIndex >= client.collaborations.Count)) throw new CodecException(605, "Invalid index.");
				value = ((ItemRecord)client.collaborations[sharedExpirationIndex]).GetBanner();
				return true;
			}
			if (request.n("RetryAfter")) {
				if (request.t()) {
					value = client.lastResponseBody.t();
				}
				else {
					client.lastResponseBody.y(request.P());
				}
				return true;
			}
			if (request.n("ThumbnailFormat")) {
				if (request.t()) {
					value = client.GetThumbnailFormat().ToString() ?? "";
				}
				else {
					client.SetThumbnailFormat(request.D());
				}
				return true;
			}
			if (request.n("ThumbnailSize")) {
				if (request.t()) {
					value = client.GetThumbnailSize().ToString() ?? "";
				}
				else {
					client.SetThumbnailSize(request.D());
				}
				return true;
			}
			if (request.n("UploadExpDate") && request.t()) {
				value = client.sessionExpiresAt.t();
				return true;
			}
			// Both names map to one value; a write is accepted and ignored, with an empty
			// result.
			if (request.n("UploadFragmentSize") || request.n("FragmentSize")) {
				if (request.t()) {
					value = client.FragmentSize.ToString() ?? "";
				}
				return true;
			}
			if (request.n("UploadTempFile")) {
				if (request.t()) {
					value = client.pathBuilder.t();
				}
				else {
					client.pathBuilder.y(request.P());
				}
				return true;
			}
			if (request.n("VersionId")) {
				if (request.t()) {
					value = client.lastErrorMessage.t();
				}
				else {
					client.lastErrorMessage.y(request.P());
				}
				return true;
			}
			return false;
		}
		private Task FlushBaseAsync() {
			// These wrappers reach the base-class members that this class overrides.
			return base.StartAsync();
		}
		private Task<string> ResolveStringAsync(ApiRequest request) {
			return base.SendRequestAsync(request);
		}
		private void ApplyStringSetting(string value) {
			base.SetAuthorizationHeader(value);
		}
		private sealed class PendingFlushMachine : IAsyncStateMachine {
			public int state;
			public AsyncTaskMethodBuilder builder;
			public string sourcePath;
			public string targetPath;
			public FileClient owner;
			void IAsyncStateMachine.MoveNext() {
				try {
					// The call completes without awaiting, so the task is already finished when
					// the builder returns it.
					this.owner.SetHeader(this.owner.headerList, this.sourcePath, this.targetPath, false);
				}
				catch (Exception error) {
					this.state = -2;
					this.builder.SetException(error);
					return;
				}
				this.state = -2;
				this.builder.SetResult();
			}
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
			}
		}
	}
}
