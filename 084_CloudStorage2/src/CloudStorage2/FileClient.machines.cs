#pragma warning disable 1591

using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace CloudStorage2 {
	// The halves that FileClient.RequestsAndStateMachines.cs lacks: the machines its kick-offs start, and the MoveNext of
	// CreateFolderState. Each machine awaits one step and hands its outcome to its builder. The
	// steps of the first four stand in FileClient.ParsingAndUploadSessions.cs, FileClient.UploadItem.cs and
	// FileClient.ResourceOperations.cs; the
	// other six are below the machines.
	partial class FileClient {
		private abstract class StepMachine : IAsyncStateMachine {
			public int State;
			public AsyncTaskMethodBuilder Builder;
			private TaskAwaiter pendingAwaiter;
			protected abstract Task Step();
			void IAsyncStateMachine.MoveNext() {
				try {
					TaskAwaiter awaiter;
					if (this.State != 0) {
						awaiter = Step().GetAwaiter();
						if (!awaiter.IsCompleted) {
							this.State = 0;
							this.pendingAwaiter = awaiter;
							StepMachine machine = this;
							this.Builder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
							return;
						}
					}
					else {
						awaiter = this.pendingAwaiter;
						this.pendingAwaiter = default(TaskAwaiter);
						this.State = -1;
					}
					awaiter.GetResult();
				}
				catch (Exception error) {
					this.State = -2;
					this.Builder.SetException(error);
					return;
				}
				this.State = -2;
				this.Builder.SetResult();
			}
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
			}
		}
		private sealed class PairOperationMachine : StepMachine {
			public FileClient Client;
			public string UploadUrl;
			public string Body;
			protected override Task Step() { return this.Client.CommitUploadSessionAsync(this.UploadUrl, this.Body); }
		}
		private sealed class QueryMachine : StepMachine {
			public FileClient Client;
			public TextBuilder3 PartsJson;
			protected override Task Step() { return this.Client.ListUploadedPartsAsync(this.PartsJson); }
		}
		private sealed class ListingStateMachine : StepMachine {
			public FileClient Client;
			public ItemRecord Sink;
			public bool ForceRefresh;
			protected override Task Step() { return this.Client.UploadItemAsync(this.Sink, this.ForceRefresh); }
		}
		private sealed class ResourceStateMachine : StepMachine {
			public FileClient Owner;
			public ItemRecord Request;
			public bool IsNamed;
			protected override Task Step() { return this.Owner.RunResourceStateAsync(this.Request, this.IsNamed); }
		}
		private sealed class FlagMachine : StepMachine {
			public FileClient Owner;
			public string FilePath;
			public bool HasSharedLink;
			protected override Task Step() { return this.Owner.RunFlagAsync(this.FilePath, this.HasSharedLink); }
		}
		private sealed class FormRequestMachine : StepMachine {
			public FileClient Owner;
			public string FileId;
			public string FileName;
			public string IfMatch;
			public TextBuilder3 Attributes;
			public string ContentSource;
			protected override Task Step() { return this.Owner.RunFormRequestAsync(this.FileId, this.FileName, this.IfMatch, this.Attributes, this.ContentSource); }
		}
		private sealed class ChunkUploadStateMachine : StepMachine {
			public FileClient Owner;
			public ByteBuffer4 Chunk;
			public long TotalSize;
			protected override Task Step() { return this.Owner.RunChunkUploadAsync(this.Chunk, this.TotalSize); }
		}
		private sealed class AppendStateMachine : StepMachine {
			public FileClient Owner;
			public string Path;
			public Int32 Offset;
			public byte[] Buffer;
			public Int32 Length;
			public bool IsFinal;
			protected override Task Step() { return this.Owner.RunAppendAsync(this.Path, this.Offset, this.Buffer, this.Length, this.IsFinal); }
		}
		private sealed class ErrorStateMachine : StepMachine {
			public FileClient Owner;
			public TextBuilder3 Path;
			protected override Task Step() { return this.Owner.RunErrorAsync(this.Path); }
		}
		private sealed class FileSizeStateMachine : IAsyncStateMachine {
			public int State;
			public AsyncTaskMethodBuilder<long> Builder;
			public FileClient Owner;
			public string FileId;
			public string Version;
			private TaskAwaiter<long> pendingAwaiter;
			void IAsyncStateMachine.MoveNext() {
				long result;
				try {
					TaskAwaiter<long> awaiter;
					if (this.State != 0) {
						awaiter = this.Owner.GetFileSizeAsync(this.FileId, this.Version).GetAwaiter();
						if (!awaiter.IsCompleted) {
							this.State = 0;
							this.pendingAwaiter = awaiter;
							FileSizeStateMachine machine = this;
							this.Builder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
							return;
						}
					}
					else {
						awaiter = this.pendingAwaiter;
						this.pendingAwaiter = default(TaskAwaiter<long>);
						this.State = -1;
					}
					result = awaiter.GetResult();
				}
				catch (Exception error) {
					this.State = -2;
					this.Builder.SetException(error);
					return;
				}
				this.State = -2;
				this.Builder.SetResult(result);
			}
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
			}
		}
		private sealed partial class CreateFolderState {
			void IAsyncStateMachine.MoveNext() {
				try {
					TaskAwaiter<string> awaiter;
					if (this.State != 0) {
						awaiter = this.Owner.CreateFolderAsync(this.FolderName, this.ParentId).GetAwaiter();
						if (!awaiter.IsCompleted) {
							this.State = 0;
							this.StringAwaiter = awaiter;
							CreateFolderState machine = this;
							this.Builder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
							return;
						}
					}
					else {
						awaiter = this.StringAwaiter;
						this.StringAwaiter = default(TaskAwaiter<string>);
						this.State = -1;
					}
					this.Result = awaiter.GetResult();
				}
				catch (Exception error) {
					this.State = -2;
					this.Builder.SetException(error);
					return;
				}
				this.State = -2;
				this.Builder.SetResult(this.Result);
			}
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
			}
		}
		/// <summary>
		/// Sends the item's changes. With isNamed only the parent and the name are sent (a move);
		/// otherwise name, description and tags, and for folders the sync state. The item's etag
		/// goes as If-Match, so an item changed since it was read is not overwritten.
		/// </summary>
		private async Task RunResourceStateAsync(ItemRecord request, bool isNamed) {
			TextBuilder3 text = new TextBuilder3();
			GetStartByte();
			await Staging.Nq();
			text.SetTo(StripResourcePrefix(request.GetEdition()));
			if (text.CharCount() > 0) {
				await Staging.WritePropertyNameAsync("parent");
				await Staging.Nq();
				await WriteValueAsync("id", text.AsString());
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
					await WriteNamedValueAsync("sync_state", text.AsString(), 2);
				}
			}
			await Staging.NA();
			TextBuilder3 url = new TextBuilder3();
			TextBuilder3 headers = new TextBuilder3();
			TextBuilder3 savedHeaders = new TextBuilder3();
			BuildResourceUrl("", request.GetKeyword(), url);
			savedHeaders.SetTo(GetExtraHeaders());
			if (GetCharCount(request.GetChannel()) > 0) {
				headers.SetFormat("If-Match: %s\r\n", new object[] { request.GetChannel() });
			}
			try {
				hasMore = true;
				SetExtraHeaders(headers.AsString());
				AddCustomHeader("fields", itemFieldList.AsString());
				await SendFileAsync(url.AsString(), 5, Staging.y());
			}
			finally {
				SetExtraHeaders(savedHeaders.AsString());
				ResetResponseState();
			}
		}
		/// <summary>
		/// Sets the shared link of the item (access, expiry, password and, unless the link is
		/// limited to collaborators, the download permission), or removes it when hasSharedLink is
		/// set. The password "null" clears an existing password; an empty one leaves it unchanged.
		/// </summary>
		private async Task RunFlagAsync(string filePath, bool hasSharedLink) {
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
				await WriteValueAsync("access", access.AsString());
				await WriteNamedValueAsync("unshared_at", cacheKeyBuilder.AsString(), 2);
				if (string.Equals(linkPasswordBuffer.AsString(), "null", StringComparison.OrdinalIgnoreCase)) {
					await SetEncryptionKey("password");
				}
				else if (linkPasswordBuffer.CharCount() > 0) {
					await WriteValueAsync("password", linkPasswordBuffer.AsString());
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
			await SendFileAsync(url.AsString(), 5, Staging.y());
		}
		/// <summary>
		/// Uploads through a multipart/form-data body: an "attributes" JSON part when attributes are
		/// given, then the "file" part taken from contentSource (a file), the upload stream, the
		/// local file or the in-memory data, in that order. With UploadTempFile set the body is built
		/// in that file, which is removed afterwards; otherwise it is built in memory. A SHA-1 of the
		/// source goes as Content-MD5 when HashSimpleUploads is set, and ifMatch as If-Match.
		/// </summary>
		private async Task RunFormRequestAsync(string fileId, string fileName, string ifMatch, TextBuilder3 attributes, string contentSource) {
			TextBuilder3 headers = new TextBuilder3();
			if (isSyncing) {
				TextBuilder3 hash = new TextBuilder3();
				AppendSha1Hash(null, contentSource, false, false, hash);
				headers.SetFormat("Content-MD5: %s\r\n", new object[] { hash.AsString() });
			}
			if (GetCharCount(ifMatch) > 0) {
				headers.AddFormatted("If-Match: %s\r\n", new object[] { ifMatch });
			}
			// Parts from earlier uploads are cleared so they are not sent again.
			transport.ClearPartsAction();
			if (attributes.CharCount() > 0) {
				MimePart2 attributesPart = new MimePart2();
				attributesPart.SetBody(ByteArrayHelper.ToUtf8Bytes(attributes.AsString()));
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
				filePart.SetTextContent(LocalFile.GetText(), false);
			}
			else if (thumbnailData.Length() > 0) {
				filePart.SetBody(thumbnailData.GetBytes());
			}
			TextBuilder3 partHeaders = new TextBuilder3();
			partHeaders.SetFormat("Content-Disposition: form-data; name=\"file\"; filename=\"%s\"\r\nContent-Type: application/octet-stream\r\n", new object[] { fileName });
			filePart.SetTransferEncoding(4);
			filePart.ParseHeaders(partHeaders.AsString());
			transport.AddPart(filePart);
			bool useTempFile = false;
			try {
				if (pathBuilder.CharCount() > 0) {
					useTempFile = true;
					transport.SetTempFilePath(pathBuilder.AsString());
					await transport.SaveToFileAsync();
					LocalFile.SetText(pathBuilder.AsString());
				}
				else {
					await transport.SaveToMemoryAsync();
				}
				TextBuilder3 contentType = new TextBuilder3();
				contentType.SetFormat("multipart/form-data; boundary=\"%s\"", new object[] { transport.GetBoundary() });
				SetRequestContentType(contentType.AsString());
				SetExtraHeaders(headers.AsString());
				hasMore = true;
				if (useTempFile) {
					BeginProgressOnce(GetFileLength(pathBuilder.AsString()));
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
					DeleteFileQuietly(pathBuilder.AsString());
				}
			}
		}
		/// <summary>
		/// Sends one part of an upload session. Content-Range is inclusive at both ends, so a
		/// 1000-byte chunk at offset 0 is sent as "bytes 0-999/total". StartByte advances only after
		/// the part is sent, so a failed part is sent again from the same offset.
		/// </summary>
		private async Task RunChunkUploadAsync(ByteBuffer4 chunk, long totalSize) {
			hasMore = true;
			TextBuilder3 hash = new TextBuilder3();
			TextBuilder3 headers = new TextBuilder3();
			AppendSha1Hash(chunk, "", false, true, hash);
			headers.SetFormat("Content-Range: bytes %lld-%lld/%lld\r\nDigest: sha=%s\r\n", new object[] { StartByte, (StartByte + chunk.Length()) - 1, totalSize, hash.AsString() });
			SetExtraHeaders(headers.AsString());
			SetRequestContentType("application/octet-stream");
			await UploadFragment(sessionStatus.AsString(), 5, chunk.GetBytes(), chunk.Length(), true);
			StartByte += chunk.Length();
		}
		/// <summary>
		/// Sends one request. A negative length sends the whole buffer. With OAuth set up and no
		/// explicit authorization, the OAuth token is fetched (refreshed first when automatic
		/// refresh is on) and used. A request without a body goes without a content type, which is
		/// put back afterwards.
		/// </summary>
		private async Task RunAppendAsync(string path, Int32 offset, byte[] buffer, Int32 length, bool isFinal) {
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
					savedContentType.SetTo(GetRequestContentType());
					SetRequestContentType("");
				}
				AppendQueryParameters(path, url);
				SetUrl2(url.AsString());
				SetBodySegment(buffer, 0, length);
				await ExecuteRequestAsync(offset, isFinal);
			}
			finally {
				if (savedContentType.CharCount() > 0) {
					SetRequestContentType(savedContentType.AsString());
				}
				// During an upload the trace buffers are kept across the many part requests.
				if (!LogTransfers) {
					ClearTraceBuffers();
				}
				LogTransfer();
				ResetResponseState();
			}
		}
		/// <summary>
		/// Always throws: authorization failures as 603, trashed items as 702 (GetItemInfoAsync
		/// depends on it), everything else as 600.
		/// </summary>
		private async Task RunErrorAsync(TextBuilder3 errorText) {
			TextBuilder3 message = new TextBuilder3();
			RemoveExpiredCookies();
			try {
				Current.SetInputPath(errorText.AsString());
				await Current.ReadInputAsync();
				ReadTextAsync("/json/code");
				message.SetFormat("Server Error [%s]", new object[] { GetEncryptionKey() });
				if (await PatchAsync("/json/message")) {
					message.AddFormatted(": %s", new object[] { GetEncryptionKey() });
				}
			}
			catch (Exception) {
				message.SetTo("Unable to parse the response error from the received data.");
			}
			if (message.ContainsIgnoreCase("unauthorized") || message.ContainsIgnoreCase("invalid_grant") || message.ContainsIgnoreCase("access_denied_insufficient_permissions")) {
				throw new CodecException(603, message.AsString());
			}
			if (message.ContainsIgnoreCase("[trashed]")) {
				throw new CodecException(702, message.AsString());
			}
			throw new CodecException(600, message.AsString());
		}
	}
}
