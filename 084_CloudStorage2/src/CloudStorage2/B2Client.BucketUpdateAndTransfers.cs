/*
 * Performs bucket updates, single and multipart uploads, ranged downloads, existence checks and
 * file-info lookups against B2-style endpoints. Bucket updates and uploads first call
 * EnsureAuthorizedAsync, then build a request path or upload URL, stage headers or a JSON body,
 * and send. The upload methods turn on transfer logging and clear trace buffers before sending,
 * and reset both in finally blocks, so the state is restored even when a send throws. Instance
 * buffers such as payloadBuffer, metadataList, lastModifiedBuffer and ContentBuffer carry inputs
 * into these calls.
 */
namespace CloudStorage2
{
	using System.Threading.Tasks;

	internal partial class B2Client : XmlQueryRunner, IApiEvents, IProgressEvents, ISslEvents
	{
		public async Task EnsureAuthorizedAsync() {
			// The account is authorized only when no error text is held.
			if (this.lastErrorBuffer.GetLength() == 0) {
				await this.AuthorizeAccountAsync();
			}
		}

		public async Task UpdateBucketAsync(string bucketId, string bucketType, bool updateBucketInfo) {
			// With no bucket type and no info update there is nothing to change, so no request is
			// sent and authorization is not checked.
			if (((CryptoProviderBase)this).GetCharCount(bucketType) == 0 && !updateBucketInfo) {
				return;
			}
			await this.EnsureAuthorizedAsync();
			this.ValidateValue(bucketId, "BucketId must be specified when calling this method.", true);
			TextBuilder3 path = new TextBuilder3();
			this.BuildRequestPath("b2_update_bucket", path);
			((XmlQueryRunner)this).GetStartByte();
			// The body is staged in a fixed order: accountId, bucketId, bucketType, an optional
			// bucketInfo object, then an optional ifRevisionIs.
			await this.Staging.BeginObjectAsync();
			await ((XmlQueryRunner)this).WriteValueAsync("accountId", this.options.GetAccountId());
			await ((XmlQueryRunner)this).WriteValueAsync("bucketId", bucketId);
			await this.WriteNamedValueAsync("bucketType", bucketType, 2);
			if (updateBucketInfo) {
				// Passing true makes WriteInfoObjectAsync write the bucketInfo object even when
				// metadataList is empty, giving an empty object.
				await this.WriteInfoObjectAsync("bucketInfo", true);
			}
			// ifRevisionIs is sent only when authTokenBuffer holds text, and that text is parsed
			// as a long.
			if (this.authTokenBuffer.GetLength() > 0) {
				await this.WriteLongAsync("ifRevisionIs", this.authTokenBuffer.ToInt64());
			}
			await this.Staging.EndObjectAsync();
			await this.SendFileAsync(path.GetText(), 2, this.Staging.GetJson());
		}

		public async Task<string> UploadFileAsync(string bucketId, string fileName) {
			await this.EnsureAuthorizedAsync();
			this.ValidateValue(bucketId, "BucketId must be specified when calling this method.", true);
			this.ValidateValue(fileName, "FileName must be specified when calling this method.", true);
			// A limit of -1 turns off the size check. With a limit of 100 and a payload of 150,
			// the large-file path handles the upload and the rest of this method is skipped.
			if (this.simpleUploadLimit != -1L) {
				this.ValidateReadableFile();
				long size = this.GetContentLength(this.payloadBuffer);
				if (size > this.simpleUploadLimit) {
					return await this.UploadLargeFileAsync(bucketId, fileName, size);
				}
			}
			try {
				((TransferEngine)this).LogTransfers = true;
				this.ClearTraceBuffers();
				TextBuilder3 uploadUrl = new TextBuilder3();
				TextBuilder3 authorization = new TextBuilder3();
				TextBuilder3 headerValue = new TextBuilder3();
				await this.GetUploadUrlAsync(bucketId, false, uploadUrl, authorization);
				headerValue.AppendUrlEncoded(fileName);
				this.AddHeader2("X-Bz-File-Name", headerValue.GetText());
				// The content type falls back to "b2/x-auto" when ownerBuffer is empty.
				this.SetContentTypeHeader((this.ownerBuffer.GetLength() > 0) ? this.ownerBuffer.GetText() : "b2/x-auto");
				this.AddHeaderIfNotEmpty("X-Bz-Info-src_last_modified_millis", this.lastModifiedBuffer.GetText());
				// Each metadata entry becomes a header named "X-Bz-Info-" plus the entry name,
				// with a URL-encoded value. ContentBuffer is reused for the name, and headerValue
				// is cleared on each pass.
				for (int i = 0; i < this.metadataList.Count; i++) {
					FileInfoEntry entry = (FileInfoEntry)this.metadataList[i];
					((TransferEngine)this).ContentBuffer.SetText("X-Bz-Info-");
					((TransferEngine)this).ContentBuffer.Append(entry.GetName());
					headerValue.Clear();
					headerValue.AppendUrlEncoded(entry.GetValue());
					this.AddHeader2(((TransferEngine)this).ContentBuffer.GetText(), headerValue.GetText());
				}
				this.authorizationState = 2;
				await this.UploadToUrlAsync(uploadUrl.GetText(), authorization.GetText(), true);
			} finally {
				((TransferEngine)this).LogTransfers = false;
				this.ResetResponseState();
			}
			((XmlQueryRunner)this).ReadTextAsync("/json/fileId");
			return ((XmlQueryRunner)this).GetEncryptionKey();
		}

		public async Task UploadPartAsync(string multipartFileId, int partNumber) {
			await this.EnsureAuthorizedAsync();
			this.ValidateValue(multipartFileId, "MultipartFileId must be specified when calling this method.", true);
			try {
				((TransferEngine)this).LogTransfers = true;
				this.ClearTraceBuffers();
				TextBuilder3 uploadUrl = new TextBuilder3();
				TextBuilder3 authorization = new TextBuilder3();
				// Passing true requests the upload URL for the multipart file id, not for a
				// bucket.
				await this.GetUploadUrlAsync(multipartFileId, true, uploadUrl, authorization);
				this.AddIntHeader("X-Bz-Part-Number", partNumber);
				this.authorizationState = 2;
				await this.UploadToUrlAsync(uploadUrl.GetText(), authorization.GetText(), false);
			} finally {
				((TransferEngine)this).LogTransfers = false;
				this.ResetResponseState();
			}
		}

		public async Task WriteInfoObjectAsync(string name, bool checkMetadata) {
			// The last-modified time is added only for the "fileInfo" property, so bucketInfo
			// never gets src_last_modified_millis.
			bool hasLastModified = ((CryptoProviderBase)this).CompareOrdinal("fileInfo", name) == 0 && this.lastModifiedBuffer.GetLength() > 0;
			// When checkMetadata is false and there is no data, nothing is written, not even the
			// property name.
			if (!checkMetadata && this.metadataList.Count == 0 && !hasLastModified) {
				return;
			}
			await this.Staging.WritePropertyNameAsync(name);
			await this.Staging.BeginObjectAsync();
			if (hasLastModified) {
				await ((XmlQueryRunner)this).WriteValueAsync("src_last_modified_millis", this.lastModifiedBuffer.GetText());
			}
			for (int i = 0; i < this.metadataList.Count; i++) {
				FileInfoEntry entry = (FileInfoEntry)this.metadataList[i];
				await ((XmlQueryRunner)this).WriteValueAsync(entry.GetName(), entry.GetValue());
			}
			await this.Staging.EndObjectAsync();
		}

		public async Task DownloadUrlAsync(string url, string authorization) {
			// The Range header comes from ContentBuffer and is skipped when that buffer is empty.
			this.BuildRangeHeader(((TransferEngine)this).ContentBuffer);
			this.AddHeaderIfNotEmpty("Range", ((TransferEngine)this).ContentBuffer.GetText());
			try {
				this.PrepareResume(true);
				this.BeginTransfer(true);
				this.SetUploadAuthorization(authorization);
				await this.SendDataAsync(url, 1, "", false);
			} finally {
				// RestartTransfer runs even if the send throws. The payload is processed only
				// after a successful send.
				this.RestartTransfer();
			}
			await this.ProcessDataAsync(this.payloadBuffer, true);
		}

		public async Task<bool> FileExistsAsync(string bucketName, string fileName) {
			TextBuilder3 url = new TextBuilder3();
			// With base text B, bucket "photos" and file "cat.jpg", the URL is B +
			// "/file/photos/cat.jpg".
			url.SetText(this.fileNameBuffer.GetText());
			url.Append("/file/");
			url.AppendUrlEncoded(bucketName);
			url.Append('/');
			url.AppendUrlEncoded(fileName);
			try {
				await this.SendFileAsync(url.GetText(), 3, "");
				return true;
			} catch (CodecException) {
			}
			return false;
		}

		public async Task FetchFileInfoAsync(string fileId, FileInfo info) {
			TextBuilder3 path = new TextBuilder3();
			this.BuildRequestPath("b2_get_file_info", path);
			((TransferEngine)this).AddCustomHeader("fileId", fileId);
			await this.SendFileAsync(path.GetText(), 1, "");
			await this.ReadFileInfoAsync("/json", info);
		}
	}
}
