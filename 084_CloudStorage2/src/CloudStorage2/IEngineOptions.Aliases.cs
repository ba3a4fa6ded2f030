namespace CloudStorage2 {
	// The short names under which the provider clients (BlobStorageClient, BoxApiClient, DriveClient,
	// OneDriveClient, ShareFileClient, WebHdfsClient, GlacierClient, FileServiceClient) call the members
	// of this base. queryParameters holds the query parameters (replaced by name) and requestHeaders the
	// request headers (added in order): the clients build the query string from QueryParameterList and sign RequestHeaderList as headers.
	internal abstract partial class IEngineOptions {
		protected internal bool AccumulatePages { get { return accumulatePages; } set { accumulatePages = value; } }
		protected internal bool OAuthResetData { get { return oauthResetData; } set { oauthResetData = value; } }
		protected internal bool Overwrite { get { return overwrite; } set { overwrite = value; } }
		protected internal bool UseResumableUpload { get { return customFlag; } set { customFlag = value; } }
		protected internal bool InBatch { get { return rawMarkers; } set { rawMarkers = value; } }
		protected internal bool IgnoreRange { get { return ignoreRange; } set { ignoreRange = value; } }
		protected internal int FragmentSize { get { return fragmentSize; } set { fragmentSize = value; } }
		protected internal long StartByte { get { return startByte; } set { startByte = value; } }
		protected internal StreamAdapter DownloadStream { get { return downloadStream; } set { downloadStream = value; } }
		protected internal StreamAdapter UploadStream { get { return uploadStream; } set { uploadStream = value; } }
		protected internal TextBuffer2 LocalFilePath { get { return localFile; } }
		protected internal TextBuffer DownloadTempFile { get { return downloadTempFile; } }
		protected internal TextBuffer Range { get { return range; } }
		protected internal TextBuffer ExtraData { get { return extraData; } }
		protected internal ObjectList QueryParameterList { get { return queryParameters; } }
		protected internal ObjectList RequestHeaderList { get { return requestHeaders; } }

		protected internal void SendRequestBody(string url, int method, string body) { SendTextBody(url, method, body); }
		protected internal void SendRequestBody(string url, int method, string body, bool readResponse) { SendTextBody(url, method, body, readResponse); }
		protected internal void RunRequest(int method, bool readResponse) { ExecuteRequest(method, readResponse); }
		protected internal int ToHttpMethod(string method, int defaultMethod) { return ParseHttpMethod(method, defaultMethod); }
		protected internal void y(int method, TextBuffer name) { GetHttpMethodName(method, name); }
		protected internal void KeepRawData() { CaptureRawData(); }
		protected internal void DropRawData() { ClearRawData(); }
		protected internal void RequireReadableLocalFile() { CheckLocalFileReadable(); }
		protected internal void AbortTransfer() { CancelTransfer(); }
		protected internal void RequireOverwriteAllowed() { CheckOverwrite(); }
		protected internal void CreateLocalFile() { EnsureLocalFileCreated(); }
		protected internal void FinishProgress() { EndProgress(); }
		protected internal void BeginUploadProgress(long total) { StartUploadProgress(total); }
		protected internal void jF(TextBuffer2 file) { OnLocalFileChanged(file); }
		protected internal bool ClosesStreamAfterTransfer() { return GetCloseStreamAfterTransfer(); }
		protected internal void SetClosesStreamAfterTransfer(bool value) { SetCloseStreamAfterTransfer(value); }
		protected internal bool u() { return GetMaxRevisionResults(); }
		protected internal void SeekUpload(long position) { SeekUploadStream(position); }

		protected internal void EnsureValue(string value, string message) { RequireValue(value, message); }
		protected internal void EnsureValue(string value, string message, bool missing) { RequireValue(value, message, missing); }
		protected internal void MakeTempFileName(TextBuffer path) { CreateTempFileName(path); }
		protected internal long nH(string path) { return ListPermissions(path); }
		protected internal void ny(string path) { SetParentsQuery(path); }
		protected internal bool nB(string path) { return DownloadResource(path); }
		protected internal long UploadLength(ByteBuffer data) { return GetUploadLength(data); }
		protected internal void E(string file, bool encrypt, ByteBuffer data, StreamAdapter stream) { EncryptOrDecrypt(file, encrypt, data, stream); }
		protected internal void HashContent(string algorithm, string file, ByteBuffer data, ByteBuffer fallback, bool closeStream, bool hex, TextBuffer hash) { ComputeDataHash(algorithm, file, data, fallback, closeStream, hex, hash); }
		protected internal void SendFragments(long size, ByteBuffer data, string file) { UploadFragments(size, data, file); }
		protected internal static void SplitPathAt(string path, TextBuffer first, TextBuffer rest, bool fromStart) { SplitPath(path, first, rest, fromStart); }

		protected internal void BeginResume(bool decrypt) { PrepareResume(decrypt); }
		protected internal void StartDownload(bool decrypt) { PrepareDownload(decrypt); }
		protected internal void StartDownloadSized(bool decrypt, long size) { PrepareDownload(decrypt, size); }
		protected internal void StartDownloadWithProgress(bool decrypt, long size, bool progress) { PrepareDownload(decrypt, size, progress); }
		protected internal void FinishDownload(ByteBuffer data, bool decrypt) { CompleteDownload(data, decrypt); }
		protected internal void WriteRangeHeader(TextBuffer header) { BuildRangeHeader(header); }
		protected internal void FetchResponseText(TextBuffer text) { GetResponseText(text); }
		protected internal void CopyResponseData(ByteBuffer data) { CopyResponseBytes(data); }
		protected internal string ResponseHeader(string name) { return GetResponseHeader(name); }
		protected internal void StoreGeneratedId(TextBuffer id) { SetGeneratedId(id); }
		protected internal string ReturnedMediaType() { return GetReturnedContentType(); }

		// Query parameters.
		protected internal void PutQueryParameter(string name, string value) { SetQueryParameter(name, value); }
		protected internal void PutQueryParameterIfSet(string name, string value) { SetQueryParameterIfSet(name, value); }
		protected internal void PutQueryParameterInt(string name, int value) { SetQueryParameter(name, value); }
		protected internal void PutQueryParameterLong(string name, long value) { SetQueryParameter(name, value); }
		protected internal void PutQueryParameterIfInt(bool condition, string name, int value) { SetQueryParameterIf(condition, name, value); }
		protected internal void PutQueryParameterIf(bool condition, string name, string value) { SetQueryParameterIf(condition, name, value); }
		// Request headers.
		protected internal void AddHeaderValue(string name, string value) { AddHeader(name, value); }
		protected internal void AddHeaderValueIfSet(string name, string value) { AddHeaderIfSet(name, value); }
		protected internal void AddHeaderValueLong(string name, long value) { AddHeader(name, value); }

		protected internal void PutEntry(ObjectList list, string name, string value, bool append) { AddEntry(list, name, value, append); }
		protected internal bool HasEntry(ObjectList list, string name) { return ContainsEntry(list, name); }
		protected internal int EntryIndex(ObjectList list, string name) { return IndexOfEntry(list, name); }
		protected internal bool FlagsSet(int value, int flags) { return HasFlags(value, flags); }
		protected internal void JoinList(ValueList values, string separator, TextBuffer text) { JoinValues(values, separator, text); }
		protected internal void SplitList(string text, string separator, ValueList values) { SplitValues(text, separator, values); }
		protected internal void SplitList(string text, string separator, ValueList values, bool trim, bool keepEmpty, bool keepDuplicates) { SplitValues(text, separator, values, trim, keepEmpty, keepDuplicates); }
		protected internal void NormalizeValues(string text, string separator, TextBuffer result) { NormalizeList(text, separator, result); }

		// The names FileServiceClient uses.
		protected internal bool appendResults { get { return accumulatePages; } set { accumulatePages = value; } }
		protected internal bool resetOAuthEndpoints { get { return oauthResetData; } set { oauthResetData = value; } }
		protected internal bool resumableUpload { get { return customFlag; } set { customFlag = value; } }
		protected internal bool inBatch { get { return rawMarkers; } set { rawMarkers = value; } }
		protected internal StreamAdapter outputStream { get { return downloadStream; } }
		protected internal ObjectList queryParams { get { return queryParameters; } }
		protected internal void SendJson(string url, int method, string body) { SendTextBody(url, method, body); }
		protected internal void SendJsonRequest(string url, int method, string body, bool readResponse) { SendTextBody(url, method, body, readResponse); }
		protected internal void Transmit(int method, bool readResponse) { ExecuteRequest(method, readResponse); }
		protected internal void ResetResponse() { ClearRawData(); }
		protected internal void EndRequest() { CaptureRawData(); }
		protected internal void SetListEntry(ObjectList list, string name, string value, bool append) { AddEntry(list, name, value, append); }
		protected internal void Split(string text, string separator, ValueList values) { SplitValues(text, separator, values); }
		protected internal void ConfigureTransfer(bool decrypt, long size, bool progress) { PrepareDownload(decrypt, size, progress); }
		protected internal void BeginDownload(bool decrypt) { PrepareDownload(decrypt); }
		protected internal void EndDownload() { CancelTransfer(); }
		protected internal void ReceiveBody(ByteBuffer data, bool decrypt) { CompleteDownload(data, decrypt); }
		protected internal void ReadResponseText(TextBuffer text) { GetResponseText(text); }
		protected internal void ValidateUploadSource() { CheckLocalFileReadable(); }
		protected internal long GetUploadSize(ByteBuffer data) { return GetUploadLength(data); }
		protected internal void WriteTempFile(string file, bool encrypt, ByteBuffer data, StreamAdapter stream) { EncryptOrDecrypt(file, encrypt, data, stream); }
		protected internal void UploadInChunks(long size, ByteBuffer data, string file) { UploadFragments(size, data, file); }
		protected internal void BeginUpload(long total) { StartUploadProgress(total); }
		protected internal void EndUpload() { EndProgress(); }

		// The names the public components use.
		public void SetUseResumableUpload(bool value) { SetCustomFlag(value); }
		public string GetEncryptionPassword() { return ChildNodes(); }
		public void SetEncryptionPassword(string value) { SetThreadUICulture(value); }
		public void SetOverwrite(bool value) { SetSynchronizeEvents(value); }
		public string GetLocalFile() { return GetLabel(); }
		public void SetLocalFile(string path) { SetPartMarker(path); }
	}
}
