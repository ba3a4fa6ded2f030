/*
 * Uploads an item's content either as one form request or through an upload session whose
 * fragments are sent, hashed and then committed. When encryption applies, the content is first
 * copied into a temporary file, and that file's length replaces the computed size. Request
 * metadata is built as JSON through Staging before the URL is chosen. A second method asks for one
 * file version's size.
 */
using System.Threading.Tasks;

namespace CloudStorage2 {
	internal partial class FileClient : XmlQueryRunner, IClientListener, IProgressEvents, ISslEvents {
		/// <summary>
		/// Uploads the item's content, either in a single request or through an upload session.
		/// </summary>
		internal async Task UploadItemAsync(ItemRecord item, bool update) {
			// A resume needs both an active transfer and a positive StartByte, and then also a
			// non-empty sessionStatus, or error 609 is thrown.
			bool resume = isTransferring && StartByte > 0L;
			if (resume && sessionStatus.Length() == 0) throw new CodecException(609, "UploadSessionId must be set before attempting to resume an upload.");
			ValidateReadableFile();
			TextBuilder3 tempFile = new TextBuilder3();
			bool tempCreated = false;
			long size = GetContentLength(thumbnailData);
			// Nothing is uploaded for an item with a nonzero revision, or for an update whose
			// content length is zero.
			if (item.GetRevision() != 0 || size == 0L & update) return;

			if ((size > 0L || UploadStream != null) && HasEncryption()) {
				ReadTempFileName(tempFile);
				await TransferDataAsync(tempFile.GetText(), true, thumbnailData, UploadStream);
				tempCreated = true;
				size = GetFileLength(tempFile.GetText());
			}

			// For example, an active transfer with size 0 and no resume takes the single form
			// request path.
			bool chunked = resume || isTransferring && size > 0L;
			long position = -1L;
			// A position is taken only when sending straight from UploadStream without a temporary
			// file; otherwise the -1 default is what reaches SeekUploadStream.
			if (chunked && !tempCreated && UploadStream != null) {
				position = GetUploadPosition();
			}
			bool noDelay = GetNoDelay();
			TextBuilder3 method = new TextBuilder3();
			TextBuilder3 referrer = new TextBuilder3();
			// The content type, extra headers and no-delay setting are saved first because the chunked path
			// overwrites them; the finally block restores them and deletes any temporary file even
			// if sending fails.
			try {
				method.Set(GetRequestContentType());
				referrer.Set(GetExtraHeaders());
				ClearTraceBuffers();
				LogTransfers = true;
				TextBuilder3 attributes = new TextBuilder3();
				// A resumed upload builds no attributes and reuses the existing session, so no
				// session is created and the commit URL comes from sessionStatus.
				if (!resume) {
					GetStartByte();
					await Staging.BeginObjectAsync();
					if (!update) {
						// The session request names the file "file_name" and the form request
						// names it "name"; neither is sent on update.
						await WriteValueAsync(chunked ? "file_name" : "name", item.GetLanguage());
					}
					if (chunked) {
						await WriteLongAsync("file_size", size);
						if (!update) {
							await WriteValueAsync("folder_id", StripResourcePrefix(item.GetEdition()));
						}
					} else {
						await WriteNamedValueAsync("content_modified_at", partsProcessedText.GetText(), 2);
						if (!update) {
							await WriteNamedValueAsync("content_created_at", partSizeText.GetText(), 2);
							await Staging.WritePropertyNameAsync("parent");
							await Staging.BeginObjectAsync();
							await WriteValueAsync("id", StripResourcePrefix(item.GetEdition()));
							await Staging.EndObjectAsync();
						}
					}
					await Staging.EndObjectAsync();
					attributes.Set(Staging.GetJson());
					// An object with no properties is sent as empty text rather than "{}".
					if (attributes.IsEqual("{}")) {
						attributes.Clear();
					}
				}

				TextBuilder3 url = new TextBuilder3();
				url.Set("https://upload.box.com/api/2.0/files");
				// Updates address the existing file by its stripped keyword; a resume leaves the
				// base URL unextended.
				if (update && !resume) {
					url.AppendFormat("/%s", new object[]{ StripResourcePrefix(item.GetKeyword()) });
				}
				if (chunked) {
					if (!resume) {
						url.Append("/upload_sessions");
						await StartPairOperationAsync(url.GetText(), attributes.GetText());
					}
					// No-delay is turned off only when a stream position was recorded; the finally
					// block restores the saved setting.
					if (position > -1L) {
						SetNoDelay(false);
					}
					await SendFragmentsAsync(size, thumbnailData, tempFile.GetText());

					TextBuilder3 headers = new TextBuilder3();
					TextBuilder3 digest = new TextBuilder3();
					SeekUploadStream(position);
					// The same digest builder is later passed to ProcessQueryAsync, and its text
					// is then written raw inside the commit body's parts array.
					AppendSha1Hash(null, tempFile.GetText(), noDelay, true, digest);
					headers.SetFormat("Digest: sha=%s\r\n", new object[]{ digest.GetText() });
					// If-Match is added only for updates whose channel text is non-empty.
					if (update && GetCharCount(item.GetChannel()) > 0) {
						headers.AppendFormat("If-Match: %s\r\n", new object[]{ item.GetChannel() });
					}
					SetExtraHeaders(headers.GetText());
					SetRequestContentType("application/json");
					await ProcessQueryAsync(digest);

					GetStartByte();
					await Staging.BeginObjectAsync();
					if (partsProcessedText.Length() > 0) {
						await Staging.WritePropertyNameAsync("attributes");
						await Staging.BeginObjectAsync();
						await WriteValueAsync("content_modified_at", partsProcessedText.GetText());
						await Staging.EndObjectAsync();
					}
					await Staging.WritePropertyNameAsync("parts");
					await Staging.WriteOpenBracketAsync();
					await Staging.WriteRawAsync(digest.GetText());
					await Staging.WriteCloseBracketAsync();
					await Staging.EndObjectAsync();

					// The commit is sent to the session status text with "/commit" appended.
					url.Set(sessionStatus.GetText());
					url.Append("/commit");
					hasMore = true;
					await SendFileAsync(url.GetText(), 2, Staging.GetJson());
				} else {
					url.Append("/content");
					await SendFormRequestAsync(url.GetText(), item.GetLanguage(), update ? item.GetChannel() : "", attributes, tempFile.GetText());
				}
			} finally {
				if (tempCreated) DeleteFileQuietly(tempFile.GetText());
				SetRequestContentType(method.GetText());
				SetExtraHeaders(referrer.GetText());
				LogTransfers = false;
				ResetResponseState();
				SetNoDelay(noDelay);
			}
		}

		/// <summary>
		/// Returns the size of the given file version, or -1 if it cannot be determined.
		/// </summary>
		internal async Task<long> GetFileSizeAsync(string fileId, string version) {
			// The result stays -1 for a value IsFileId rejects, when the size path is not found,
			// or when a CodecException is thrown.
			long size = -1L;
			if (!IsFileId(fileId)) {
				return size;
			}
			TextBuilder3 url = new TextBuilder3();
			BuildResourceUrl("", fileId, url);
			AddHeader("version", version);
			AddCustomHeader("fields", "size");
			try {
				await SendFileAsync(url.GetText(), 1, "");
				bool found = await PatchAsync("/json/size");
				if (found) size = GetEncryptionIV();
			} catch (CodecException) {
			}
			return size;
		}
	}
}
