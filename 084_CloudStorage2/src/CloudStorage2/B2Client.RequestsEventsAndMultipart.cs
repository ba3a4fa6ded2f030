using System.Threading.Tasks;

namespace CloudStorage2 {
	internal partial class B2Client {
		protected internal override Task HandleError(TextBuilder3 body)
		{
			return ThrowErrorResponseAsync(body);
		}

		private TextBuilder3 authorizationUrl = new TextBuilder3();

		/// <summary>
		/// URL: the authorization endpoint; DownloadURL and DownloadAuthToken: the download
		/// address and token to use instead of the authorized ones.
		/// </summary>
		protected internal override async Task<string> SendRequestAsync(ApiRequest request)
		{
			TextBuilder3 setting = null;
			if (request.NameEquals("URL")) setting = authorizationUrl;
			else if (request.NameEquals("DownloadURL")) setting = fileNameBuffer;
			else if (request.NameEquals("DownloadAuthToken")) setting = sha1Buffer;
			if (setting == null) return await base.SendRequestAsync(request);
			if (request.AsksForValue()) return setting.AsString();
			setting.SetTo(request.ValueText());
			return "";
		}

		/// <summary>
		/// Authorizes the account with the application key id and key (Basic authorization); the
		/// reply gives the API and download addresses and the token of the later requests.
		/// </summary>
		private async Task AuthorizeAccountAsync()
		{
			if (authorizationUrl.CharCount() == 0) throw new CodecException(604, "The URL config must be set to the authorization endpoint.");
			TextBuilder3 request = new TextBuilder3();
			request.SetTo(authorizationUrl.AsString().TrimEnd('/'));
			request.Add("/b2api/v2/b2_authorize_account");
			int savedState = authorizationState;
			authorizationState = 1;
			try {
				SetAuthorizationHeader("Basic " + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(contentTypeBuffer.AsString() + ":" + checksumBuffer.AsString())));
				await SendFileAsync(request.AsString(), 1, "");
			} finally {
				authorizationState = savedState;
			}
			await ParseAuthorizationAsync();
		}

		public Task AuthorizeAsync()
		{
			return AuthorizeAccountAsync();
		}

		/// <summary>
		/// Reads the files of a listing reply.
		/// </summary>
		private Task ReadFileListAsync()
		{
			return ParseFileListAsync();
		}

		/// <summary>
		/// Downloads the address with the given token as its authorization.
		/// </summary>
		private async Task DownloadWithTokenAsync(string address, string token)
		{
			try {
				await DownloadUrlAsync(address, token);
			} finally {
				authorizationState = 0;
			}
		}

		public async Task ListBucketsAsync()
		{
			await EnsureAuthorizedAsync();
			TextBuilder3 request = new TextBuilder3();
			BuildRequestPath("b2_list_buckets", request);
			AddCustomHeader("accountId", options.CurrentAccountId());
			await SendFileAsync(request.AsString(), 1, "");
			bucketList.Clear();
			await ParseBucketListAsync(true, false);
		}

		public async Task ListAppKeysAsync()
		{
			await EnsureAuthorizedAsync();
			TextBuilder3 request = new TextBuilder3();
			BuildRequestPath("b2_list_keys", request);
			AddCustomHeader("accountId", options.CurrentAccountId());
			AddIntHeaderIf(maxAppKeyResults > 0, "maxKeyCount", maxAppKeyResults);
			await SendFileAsync(request.AsString(), 1, "");
			appKeyList.Clear();
			await ParseKeysAsync();
		}

		/// <summary>
		/// The request address: the path, then the query parameters of this request.
		/// </summary>
		private void AppendQueryParameters(string path, TextBuilder3 address)
		{
			address.SetTo(path);
			for (int i = 0; i < CustomHeaders.Count; i++) {
				StringPair2 pair = (StringPair2)CustomHeaders[i];
				address.AppendCharacter(i == 0 && path.IndexOf('?') < 0 ? '?' : '&');
				address.AddUrlEncoded(pair.GetFirst());
				address.AppendCharacter('=');
				address.AddUrlEncoded(pair.GetSecond());
			}
			for (int i = 0; i < queryParams.Count; i++) {
				StringPair2 pair = (StringPair2)queryParams[i];
				address.AppendCharacter(CustomHeaders.Count == 0 && i == 0 && path.IndexOf('?') < 0 ? '?' : '&');
				address.AddUrlEncoded(pair.GetFirst());
				address.AppendCharacter('=');
				address.AddUrlEncoded(pair.GetSecond());
			}
		}

		/// <summary>
		/// Adds the headers set through the component to this request's headers.
		/// </summary>
		private void ApplyRequestHeaders()
		{
			for (int i = 0; i < requestHeaders.Count; i++) RequestHeaders2.Add(requestHeaders[i]);
		}

		/// <summary>
		/// Sends this request's headers as the other headers.
		/// </summary>
		private void SerializeHeaders()
		{
			TextBuilder3 headers = new TextBuilder3();
			for (int i = 0; i < RequestHeaders2.Count; i++) {
				StringPair2 header = (StringPair2)RequestHeaders2[i];
				headers.Add(header.GetFirst());
				headers.Add(": ");
				headers.Add(header.GetSecond());
				headers.Add("\r\n");
			}
			SetExtraHeaders(headers.AsString());
		}

		private int CompareText(string first, string second)
		{
			return string.CompareOrdinal(first, second);
		}

		public void FireAppKeyList(string keyId, string keyName, string capabilities, string bucketId, string namePrefix, long expirationTimestamp)
		{
			if (listener != null) listener.FireAppKeyList(keyId, keyName, capabilities, bucketId, namePrefix, expirationTimestamp);
		}

		public void FireBucketList(string bucketId, string bucketName, string bucketType, long revision)
		{
			if (listener != null) listener.FireBucketList(bucketId, bucketName, bucketType, revision);
		}

		public void FireFileList(string fileId, string fileName, string bucketId, long size, string contentType, long uploadTimestamp, long uploadSequence, string action, string contentSha1)
		{
			if (listener != null) listener.FireFileList(fileId, fileName, bucketId, size, contentType, uploadTimestamp, uploadSequence, action, contentSha1);
		}

		public void FireFileList(string fileId, string fileName, string bucketId, string contentType, long size, string contentSha1, string contentMd5, long uploadTimestamp, string action)
		{
			FireFileList(fileId, fileName, bucketId, size, contentType, uploadTimestamp, 0L, action, contentSha1);
		}

		public void FireMetadataList(string fileId, string fileName, string name, string value)
		{
			if (listener != null) listener.FireMetadataList(fileId, fileName, name, value);
		}

		public void FirePartList(int partNumber, string fileId, long size, long uploadTimestamp, string contentSha1)
		{
			if (listener != null) listener.FirePartList(partNumber, fileId, size, uploadTimestamp, contentSha1);
		}

		public void FirePartList(string contentSha1, int partNumber, long size, string contentMd5, long uploadTimestamp)
		{
			FirePartList(partNumber, "", size, uploadTimestamp, contentSha1);
		}
	
		private ObjectList2 queryParams = new ObjectList2();

		/// <summary>
		/// The version ids of the named file (all versions whose name starts with it are listed,
		/// those of other names dropped).
		/// </summary>
		private Task ParseUploadResultAsync(string bucketId, string fileName, StringList fileIds)
		{
			return CollectFileIdsAsync(bucketId, fileName, fileIds);
		}

		public async Task AbortMultipartUploadAsync(string multipartFileId)
		{
			await EnsureAuthorizedAsync();
			ValidateValue(multipartFileId, "MultipartFileId must be specified when calling this method.", true);
			TextBuilder3 request = new TextBuilder3();
			BuildRequestPath("b2_cancel_large_file", request);
			AddCustomHeader("fileId", multipartFileId);
			await SendFileAsync(request.AsString(), 1, "");
		}

		/// <summary>
		/// Finishes a large file with the SHA-1 hashes of the parts the service lists for it.
		/// </summary>
		public async Task CompleteMultipartUploadAsync(string multipartFileId)
		{
			await EnsureAuthorizedAsync();
			ValidateValue(multipartFileId, "MultipartFileId must be specified when calling this method.", true);
			ObjectList2 parts = new ObjectList2();
			TextBuilder3 cursor = new TextBuilder3();
			do {
				await ListPartsAsync(multipartFileId, -1, false, parts, cursor);
			} while (cursor.CharCount() > 0);
			System.Text.StringBuilder body = new System.Text.StringBuilder("{\"fileId\":\"").Append(multipartFileId).Append("\",\"partSha1Array\":[");
			for (int i = 0; i < parts.Count; i++) {
				PartRecord part = (PartRecord)parts[i];
				body.Append(i > 0 ? "," : "").Append('"').Append(part.GetContentSha1()).Append('"');
			}
			body.Append("]}");
			TextBuilder3 request = new TextBuilder3();
			BuildRequestPath("b2_finish_large_file", request);
			await SendFileAsync(request.AsString(), 2, body.ToString());
		}

		public async Task AddMetadataAsync(string name, string value)
		{
			FileInfoEntry entry = new FileInfoEntry();
			entry.SetName(name);
			entry.SetValue(value);
			metadataList.Add(entry);
		}

		public async Task AddQueryParamAsync(string name, string value)
		{
			queryParams.Add(new StringPair2(name, value));
		}

		public async Task<string> ConfigAsync(string configurationString)
		{
			return await SendRequestAsync(new ApiRequest(configurationString));
		}

		public Task<string> CreateAppKeyAsync(string keyName, string capabilities, string allowedBucketId, string allowedPrefix, long validityDuration) { return CreateKeyAsync(keyName, capabilities, allowedBucketId, allowedPrefix, validityDuration); }
		public Task DeleteAppKeyAsync(string keyId) { return DeleteKeyAsync(keyId); }
		public Task DeleteFileAsync(string bucketId, string fileName) { return DeleteFileVersionsAsync(bucketId, fileName); }
		public Task DeleteFileVersionAsync(string fileId) { return DeleteFileAsync(fileId); }
		public Task DownloadFileAsync(string bucketName, string fileName) { return DownloadFileByNameAsync(bucketName, fileName); }
		public Task GetBucketInfoAsync(string bucketId) { return GetBucketAsync(bucketId); }
		public Task<string> GetDownloadAuthTokenAsync(string bucketId, string namePrefix, int validityDuration) { return GetDownloadAuthorizationAsync(bucketId, namePrefix, validityDuration); }

		public async Task ListFilesAsync(string bucketId)
		{
			await EnsureAuthorizedAsync();
			await ListFilesAsync(0, bucketId);
		}

		// src_last_modified_millis of an upload (file info the copy REPLACE branch also counts).
		private TextBuilder3 lastModifiedBuffer = new TextBuilder3();
		private TextBuilder3 metadataBuffer { get { return lastModifiedBuffer; } }

		/// <summary>
		/// The authorization of the next request (an upload token); the name the upload paths
		/// use for it.
		/// </summary>
		private void SetUploadAuthorization(string authorization) { SetAuthorizationHeader(authorization); }

		private void SetContentTypeHeader(string contentType) { AddHeader2("Content-Type", contentType); }

		private Task UploadToUrlAsync(string uploadUrl, string authorization, bool encrypt) { return UploadSimpleAsync(uploadUrl, authorization, encrypt); }

		private Task SendPartDataAsync(ByteBuffer4 source, string sha1) { return SendPartAsync(source, sha1); }

		public async Task ListFileVersionsAsync(string bucketId) { await EnsureAuthorizedAsync(); await ListFilesAsync(2, bucketId); }
		public async Task ListMultipartUploadsAsync(string bucketId) { await EnsureAuthorizedAsync(); await ListFilesAsync(1, bucketId); }
		public async Task ListUploadedPartsAsync(string multipartFileId)
		{
			await EnsureAuthorizedAsync();
			ValidateValue(multipartFileId, "MultipartFileId must be specified when calling this method.", true);
			await ListPartsAsync(multipartFileId, maxPartResults, true, partList, partMarkerBuffer);
		}
		public async Task ResetClientAsync() { await StartAsync(); }

		/// <summary>
		/// Sends the named operation with the method and body; the reply goes to the file data.
		/// </summary>
		public async Task SendCustomRequestAsync(string httpMethod, string operation, string requestBody)
		{
			await EnsureAuthorizedAsync();
			TextBuilder3 request = new TextBuilder3();
			BuildRequestPath(operation, request);
			await SendDataAsync(request.AsString(), ParseHttpAction(httpMethod, 2), requestBody ?? "", true);
			payloadBuffer.Empty();
			payloadBuffer.SetContent(GetOutputBytes() ?? new byte[0]);
		}

		public async Task UseDownloadStreamAsync(ContentStream stream) { await SetInputStreamAsync(stream); }
		public async Task UseUploadStreamAsync(ContentStream stream) { await SetOutputStreamAsync(stream); }
		public Task UseDownloadStreamAsync(System.IO.Stream stream) { return UseDownloadStreamAsync((ContentStream)stream); }
		public Task UseUploadStreamAsync(System.IO.Stream stream) { return UseUploadStreamAsync((ContentStream)stream); }
		public Task<string> StartMultipartUploadAsync(string bucketId, string fileName) { return StartLargeFileAsync(bucketId, fileName); }

		/// <summary>
		/// Starts a large file and returns its id (the id its parts are uploaded to).
		/// </summary>
		private async Task<string> StartLargeFileAsync(string bucketId, string fileName)
		{
			await EnsureAuthorizedAsync();
			ValidateValue(bucketId, "BucketId must be specified when calling this method.", true);
			ValidateValue(fileName, "FileName must be specified when calling this method.", true);
			TextBuilder3 request = new TextBuilder3();
			BuildRequestPath("b2_start_large_file", request);
			GetStartByte();
			await Staging.BeginObjectAsync();
			await WriteValueAsync("bucketId", bucketId);
			await WriteValueAsync("fileName", fileName);
			await WriteValueAsync("contentType", ownerBuffer.GetLength() > 0 ? ownerBuffer.GetText() : "b2/x-auto");
			await WriteInfoObjectAsync("fileInfo", false);
			await Staging.EndObjectAsync();
			await SendFileAsync(request.AsString(), 2, Staging.GetText());
			ReadTextAsync("/json/fileId");
			return GetEncryptionKey();
		}
		public Task<string> ApplyConfigAsync(string configurationString) { return ConfigAsync(configurationString); }
}
}
