/*
 * Implements an asynchronous client for the Amazon Glacier REST API on top of TransferEngine,
 * covering vaults, archives, retrieval jobs, notifications and multipart uploads. Each public
 * operation stores its arguments in fields, sets a numeric operation code and calls
 * PerformOperationAsync. That method clears earlier results, builds the path and query, headers
 * and body, signs the request with AWS Signature Version 4, sends it, then parses headers or a
 * JSON/XML body back into the same fields and lists. Because all state lives in shared fields, one
 * instance handles one operation at a time. List responses also raise events on the owner when it
 * implements IJobListEvents.
 */
#pragma warning disable
using System;
using System.Threading.Tasks;
using nsoftware.CloudStorage;

namespace CloudStorage2 {
    /// <summary>
    /// Holds all request and response state in fields that persist between calls. Paging markers,
    /// part hashes and the running archive size carry over from one operation to the next.
    /// </summary>
    internal sealed class AsyncGlacierClient : TransferEngine {
        private int jobCompletionFilter;
        private int jobStatusFilter;
        /// <summary>
        /// Selects the current request. Every public operation sets it before calling
        /// PerformOperationAsync, and ClearResults, BuildRequestPath, BuildHeaders,
        /// BuildRequestBodyAsync, GetHttpMethod and the response switch all branch on it.
        /// </summary>
        private int operation;
        /// <summary>
        /// Used only when initiating a job: 0 builds an archive-retrieval body and 1 builds an
        /// inventory-retrieval body. Any other value sends an empty body.
        /// </summary>
        private int jobType;
        /// <summary>
        /// Zero-based part number. UploadPartAsync multiplies it by the part size to get the
        /// Content-Range start offset.
        /// </summary>
        private int partIndex;
        /// <summary>
        /// The four Max*Results values are sent as a "limit" query parameter only when they are
        /// between 1 and 999. The default of 1000 therefore adds no limit.
        /// </summary>
        private int maxVaultResults;
        private int maxJobResults;
        private int maxPartResults;
        private int maxMultipartUploadResults;
        /// <summary>
        /// Maps to the inventory Format field: 0 gives "JSON", 1 gives "CSV", and anything else
        /// gives an empty string.
        /// </summary>
        private int inventoryFormat;
        /// <summary>
        /// Part size in MiB. The header and offsets use partSizeMb * 1024 * 1024, so the default of
        /// 1 sends "1048576". ParsePartList overwrites it from a listed upload.
        /// </summary>
        private int partSizeMb;
        /// <summary>
        /// Running byte total for a multipart upload. InitiateMultipartUploadAsync zeroes it, each
        /// UploadPartAsync adds its body length, and CollectPartHashes recomputes it from listed
        /// parts. BuildHeaders then sends it as x-amz-archive-size when completing.
        /// </summary>
        private long archiveSize;
        private bool useSsl;
        private AwsRequestSigner signer;
        private XmlPushParser xmlParser;
        private JsonCursor jsonReader;
        /// <summary>
        /// Set on every send from the response Content-Type. It decides whether ReadValue and
        /// CountElements query the JSON cursor or the XML parser.
        /// </summary>
        private bool isJsonResponse;
        private ObjectList2 jobs = new ObjectList2();
        private ObjectList2 multipartUploads = new ObjectList2();
        private ObjectList2 parts = new ObjectList2();
        private ObjectList2 vaults = new ObjectList2();
        /// <summary>
        /// The label holds the SNS topic and the count holds the event code that ParseEvents and
        /// FormatEvents convert.
        /// </summary>
        private Badge notifications = new Badge();
        private TextBuilder3 requestId = new TextBuilder3();
        private ByteBuffer4 outputData = new ByteBuffer4();
        private TextBuilder3 outputText = new TextBuilder3();
        /// <summary>
        /// A non-empty list marker means the service reported another page. The Has* methods test
        /// it, and the next list call sends it back as the "marker" query parameter.
        /// </summary>
        private TextBuilder3 vaultMarker = new TextBuilder3();
        private TextBuilder3 jobMarker = new TextBuilder3();
        private TextBuilder3 partMarker = new TextBuilder3();
        private TextBuilder3 multipartMarker = new TextBuilder3();
        private TextBuilder3 archiveId = new TextBuilder3();
        private TextBuilder3 snsTopic = new TextBuilder3();
        private TextBuilder3 vaultName = new TextBuilder3();
        private TextBuilder3 archiveDescription = new TextBuilder3();
        /// <summary>
        /// Tree hash taken from the x-amz-sha256-tree-hash response header after a part upload or a
        /// binary job output.
        /// </summary>
        private TextBuilder3 treeHash = new TextBuilder3();
        private TextBuilder3 uploadId = new TextBuilder3();
        private TextBuilder3 jobId = new TextBuilder3();
        private TextBuilder3 retrievalByteRange = new TextBuilder3();
        private TextBuilder3 outputByteRange = new TextBuilder3();
        private TextBuilder3 jobDescription = new TextBuilder3();
        /// <summary>
        /// Hex SHA-256 of the current request body. It is filled by BuildRequestBodyAsync before
        /// SignRequest passes it to the signer, so the body must be built before signing.
        /// </summary>
        private TextBuilder3 contentHash = new TextBuilder3();
        private TextBuilder3 location = new TextBuilder3();
        /// <summary>
        /// Tree hashes of the uploaded parts, in upload order. They are appended by UploadPartAsync
        /// or rebuilt by CollectPartHashes, and combined by ComputePartsTreeHash for the completion
        /// request.
        /// </summary>
        private StringList partHashes = new StringList();
        private TextBuilder3 url = new TextBuilder3();
        /// <summary>
        /// Raw extra request headers as "Name: value" lines separated by CRLF. BuildHeaders parses
        /// them on every request.
        /// </summary>
        private TextBuilder3 otherHeaders = new TextBuilder3();
        private TextBuilder3 region = new TextBuilder3();
        private TextBuilder3 accessKey = new TextBuilder3();
        private TextBuilder3 secretKey = new TextBuilder3();
        /// <summary>
        /// Stays null unless the owner implements IJobListEvents. In that case every Raise* method
        /// does nothing.
        /// </summary>
        private IJobListEvents component = null;
        /// <summary>
        /// Creates the signer and both response parsers, then calls ResetConfig. That call also
        /// sets the default region, and with it the service URL, and configures the signer with the
        /// cleared keys.
        /// </summary>
        public AsyncGlacierClient(object owner, object control) : base(owner, control) {
            if (owner is IJobListEvents) component = (IJobListEvents)owner;
            signer = new AwsRequestSigner(control);
            xmlParser = new XmlPushParser(null, this);
            jsonReader = new JsonCursor(null, this);
            ResetConfig();
        }
        /// <summary>
        /// Restores defaults: SSL on, 1000-result limits, a 1 MiB part size, empty lists and text
        /// fields. The region is then reset through PostAsync, which also rebuilds the URL, the
        /// read size is set to 64000 and redirects are enabled. The signer is reconfigured last so
        /// that it sees the cleared access and secret keys.
        /// </summary>
        private void ResetConfig() {
            jobStatusFilter = 0;
            jobCompletionFilter = 0;
            operation = 0;
            jobType = 0;
            partIndex = 0;
            maxVaultResults = 1000;
            maxJobResults = 1000;
            maxPartResults = 1000;
            maxMultipartUploadResults = 1000;
            inventoryFormat = 0;
            partSizeMb = 1;
            archiveSize = 0;
            useSsl = true;
            isJsonResponse = false;
            jobs.Clear();
            multipartUploads.Clear();
            parts.Clear();
            vaults.Clear();
            notifications.ResetBadge();
            requestId.Reset();
            outputData.Empty();
            outputText.Reset();
            vaultMarker.Reset();
            jobMarker.Reset();
            partMarker.Reset();
            multipartMarker.Reset();
            archiveId.Reset();
            snsTopic.Reset();
            vaultName.Reset();
            archiveDescription.Reset();
            treeHash.Reset();
            uploadId.Reset();
            jobId.Reset();
            retrievalByteRange.Reset();
            outputByteRange.Reset();
            jobDescription.Reset();
            location.Reset();
            otherHeaders.Reset();
            accessKey.Reset();
            secretKey.Reset();
            PostAsync("us-east-1");
            SetMaxReadSize(64000);
            SetFollowRedirects(1);
            ConfigureSigner();
        }
        /// <summary>
        /// Returns the access key text, which ConfigureSigner passes to the signer as the first
        /// credential.
        /// </summary>
        public string GetLocalFilePath() {
            return accessKey.AsString();
        }
        /// <summary>
        /// The key is trimmed of surrounding white space. It reaches the signer only at the next
        /// ConfigureSigner call, and SignRequest makes that call before every request.
        /// </summary>
        public void SetAccessKey(string value) {
            accessKey.SetTo(value);
            accessKey.TrimWhiteSpace();
        }
        /// <summary>
        /// Returns the binary payload: the bytes read from a binary job output, or the bytes set
        /// through SetPayload.
        /// </summary>
        public byte[] GetLocalPath() {
            return outputData.ToBytes();
        }
        /// <summary>
        /// When no encryption, upload stream or local file is configured, WriteBodyAsync uses these
        /// bytes as the upload body.
        /// </summary>
        public void SetPayload(byte[] value) {
            outputData.SetContent(value);
        }
        /// <summary>
        /// Returns the base service URL that BuildRequestPath starts every request path from.
        /// </summary>
        public string GetLocalFileStore() {
            return url.AsString();
        }
        public void ReadTextAsync(string value) {
            url.SetTo(value);
            url.TrimText();
            if (url.HasSuffix("/")) {
                url.KeepRange(0, url.CharCount() - 1);
            }
        }
        /// <summary>
        /// Returns the text form of a non-binary job output, encoded as UTF-8.
        /// </summary>
        public byte[] ReceiveAsync() {
            return StringUtil.Utf8Bytes(outputText.AsString());
        }
        /// <summary>
        /// Returns the live jobs list filled by ListJobsAsync and DescribeJobAsync, not a copy.
        /// </summary>
        public ObjectList2 GetPostData() {
            return jobs;
        }
        public string GetJobMarker() {
            return jobMarker.AsString();
        }
        /// <summary>
        /// Sets the job paging marker that ListJobsAsync sends next. An empty value starts from the
        /// first page.
        /// </summary>
        public void PatchAsync(string value) {
            jobMarker.SetTo(value);
        }
        public string GetEncryptionKey() {
            return multipartMarker.AsString();
        }
        public void SetMultipartMarker(string value) {
            multipartMarker.SetTo(value);
        }
        /// <summary>
        /// Returns the live list filled by ListMultipartUploadsAsync.
        /// </summary>
        public ObjectList2 GetOverwrite() {
            return multipartUploads;
        }
        public Badge GetStartByte() {
            return notifications;
        }
        /// <summary>
        /// Replaces the notification object itself, so later calls read and write the instance that
        /// was passed in.
        /// </summary>
        public void SetConfig(Badge value) {
            notifications = value;
        }
        public string RemoveExpiredCookies() {
            return otherHeaders.AsString();
        }
        /// <summary>
        /// Sets the extra header block that BuildHeaders parses into request headers.
        /// </summary>
        public void GetAsync(string value) {
            otherHeaders.SetTo(value);
        }
        public string GetPartMarker() {
            return partMarker.AsString();
        }
        public void SetPartMarker(string value) {
            partMarker.SetTo(value);
        }
        /// <summary>
        /// Returns the live parts list. ListPartsAsync fills it, and CompleteMultipartUploadAsync
        /// reads it when it is non-empty.
        /// </summary>
        public ObjectList2 GetProgressStep() {
            return parts;
        }
        /// <summary>
        /// Returns the current region name, which UpdateUrl puts into the host name.
        /// </summary>
        public string GetEncryptionIV() {
            return region.AsString();
        }
        /// <summary>
        /// Normalises the region: empty text becomes "us-east-1" and "eu" in any case becomes
        /// "eu-west-1". The URL is then rebuilt, replacing any custom URL set earlier.
        /// </summary>
        public void PostAsync(string value) {
            region.SetTo(value);
            region.TrimSpaces();
            if (region.CharCount() == 0) {
                region.SetTo("us-east-1");
            } else if (region.EqualsNoCase("eu")) {
                region.SetTo("eu-west-1");
            }
            UpdateUrl();
        }
        public string GetStatusKind() {
            return secretKey.AsString();
        }
        /// <summary>
        /// The key is trimmed of surrounding white space and passed to the signer as the second
        /// credential at each signing.
        /// </summary>
        public void SetSecretKey(string value) {
            secretKey.SetTo(value);
            secretKey.TrimWhiteSpace();
        }
        public bool GetCompressionMethod() {
            return useSsl;
        }
        /// <summary>
        /// Changing the flag also rebuilds the URL from the region, so a custom URL must be set
        /// again afterwards.
        /// </summary>
        public void SetUseHttps(bool value) {
            useSsl = value;
            UpdateUrl();
        }
        public ObjectList2 GetVaults() {
            return vaults;
        }
        public string GetVaultMarker() {
            return vaultMarker.AsString();
        }
        public void SetVaultMarker(string value) {
            vaultMarker.SetTo(value);
        }

        /// <summary>
        /// Runs the base start-up first and then restores every setting of this client to its
        /// defaults.
        /// </summary>
        public override async Task StartAsync() {
            await base.StartAsync();
            ResetConfig();
        }
        /// <summary>
        /// Serves named configuration settings. A request that asks for a value returns the current
        /// setting as text; otherwise the value is stored and an empty string is returned. Paging
        /// flags are read-only and report "True" or "False" from the markers. Names not matched
        /// here go to the base class.
        /// </summary>
        protected internal override async Task<string> SendRequestAsync(ApiRequest request) {
            if (request.NameEquals("RequestId") && request.AsksForValue()) {
                return requestId.AsString();
            } else if (request.NameEquals("LocationURI") && request.AsksForValue()) {
                return location.AsString();
            } else if (request.NameEquals("IsVaultPaged") && request.AsksForValue()) {
                return (HasMoreVaults() ? "True" : "False");
            } else if (request.NameEquals("IsJobPaged") && request.AsksForValue()) {
                return (HasMoreJobs() ? "True" : "False");
            } else if (request.NameEquals("IsPartPaged") && request.AsksForValue()) {
                return (HasMoreParts() ? "True" : "False");
            } else if (request.NameEquals("IsMultipartUploadPaged") && request.AsksForValue()) {
                return (HasMoreMultipartUploads() ? "True" : "False");
            } else if (request.NameEquals("MaxListVaultResults")) {
                if (request.AsksForValue()) {
                    return "" + maxVaultResults;
                } else {
                    maxVaultResults = request.ValueAsInt();
                    return "";
                }
            } else if (request.NameEquals("MaxListJobResults")) {
                if (request.AsksForValue()) {
                    return "" + maxJobResults;
                } else {
                    maxJobResults = request.ValueAsInt();
                    return "";
                }
            } else if (request.NameEquals("MaxListPartResults")) {
                if (request.AsksForValue()) {
                    return "" + maxPartResults;
                } else {
                    maxPartResults = request.ValueAsInt();
                    return "";
                }
            } else if (request.NameEquals("MaxListMultipartUploadResults")) {
                if (request.AsksForValue()) {
                    return "" + maxMultipartUploadResults;
                } else {
                    maxMultipartUploadResults = request.ValueAsInt();
                    return "";
                }
            } else if (request.NameEquals("JobRetrievalByteRange")) {
                if (request.AsksForValue()) {
                    return retrievalByteRange.AsString();
                } else {
                    retrievalByteRange.SetTo(request.ValueText());
                    return "";
                }
            } else if (request.NameEquals("JobOutputByteRange")) {
                if (request.AsksForValue()) {
                    return outputByteRange.AsString();
                } else {
                    outputByteRange.SetTo(request.ValueText());
                    return "";
                }
            } else if (request.NameEquals("JobDescription")) {
                if (request.AsksForValue()) {
                    return jobDescription.AsString();
                } else {
                    jobDescription.SetTo(request.ValueText());
                    return "";
                }
            } else if (request.NameEquals("JobInventoryFormat")) {
                if (request.AsksForValue()) {
                    return "" + inventoryFormat;
                } else {
                    inventoryFormat = request.ValueAsInt();
                    return "";
                }
            } else if (request.NameEquals("PartSize")) {
                if (request.AsksForValue()) {
                    return "" + partSizeMb;
                } else {
                    partSizeMb = request.ValueAsInt();
                    return "";
                }
            } else if (request.NameEquals("JobCompletionFilter")) {
                if (request.AsksForValue()) {
                    return "" + jobCompletionFilter;
                } else {
                    jobCompletionFilter = request.ValueAsInt();
                    return "";
                }
            } else if (request.NameEquals("JobStatusFilter")) {
                if (request.AsksForValue()) {
                    return "" + jobStatusFilter;
                } else {
                    jobStatusFilter = request.ValueAsInt();
                    return "";
                }
            } else if (request.NameEquals("URL")) {
                if (request.AsksForValue()) {
                    return GetLocalFileStore();
                } else {
                    ReadTextAsync(request.ValueText());
                    return "";
                }
            } else if (request.NameEquals("RawRequest") || request.NameEquals("FullRequest")) {
                // The raw request text can only be read when HasCookieJar reports true; otherwise
                // error 602 is thrown before anything is returned.
                if (!HasCookieJar()) throw new CodecException(602, "You must set TransferredRequest to On first.");
                if (request.AsksForValue()) {
                    return StringUtil.DecodeUtf8Bytes(ResponseBody) + StringUtil.DecodeUtf8Bytes(RequestHeaders.ToBytes());
                } else {
                    return "";
                }
            } else if (request.NameEquals("RawResponse") || request.NameEquals("FullResponse")) {
                if (request.AsksForValue()) {
                    // Rebuilds the raw response as the status line, the header block and the body,
                    // separated by CRLF.
                    return GetStatusLine() + "\r\n" + GetOutputString() + "\r\n" + StringUtil.Utf8Text(GetOutputBytes());
                } else {
                    return "";
                }
            } else if (request.NameEquals("LastCanonicalRequest") && request.AsksForValue()) {
                return signer.ThrowIfCancellationRequested();
            } else if (request.NameEquals("LastStringToSign") && request.AsksForValue()) {
                return signer.GetStringToSign();
            } else {
                return await base.SendRequestAsync(request);
            }
        }

        /// <summary>
        /// Sends a DELETE for the given multipart upload of the vault. The vault name is validated
        /// before anything is sent.
        /// </summary>
        public async Task SetCredentialsAsync(string vault, string upload) {
            operation = 16;
            vaultName.SetTo(vault);
            uploadId.SetTo(upload);
            ValidateVaultName(vault);
            await PerformOperationAsync();
        }
        /// <summary>
        /// Completes a multipart upload and returns the new archive id. When parts have been
        /// listed, CollectPartHashes rebuilds the hashes and size from that list. Otherwise the
        /// values accumulated by UploadPartAsync since InitiateMultipartUploadAsync are used.
        /// </summary>
        public async Task<string> CompleteMultipartUploadAsync(string vault, string upload) {
            operation = 15;
            vaultName.SetTo(vault);
            uploadId.SetTo(upload);
            ValidateVaultName(vault);
            CollectPartHashes();
            await PerformOperationAsync();
            return archiveId.AsString();
        }
        /// <summary>
        /// Starts a retrieval job and returns the job id read from the x-amz-job-id header. The
        /// archive id is used only when the type is 0; inventory jobs ignore it.
        /// </summary>
        public async Task<string> InitiateJobAsync(string vault, int type, string archive, string topic) {
            operation = 10;
            jobType = type;
            vaultName.SetTo(vault);
            archiveId.SetTo(archive);
            snsTopic.SetTo(topic);
            ValidateVaultName(vault);
            await PerformOperationAsync();
            return jobId.AsString();
        }
        public async Task CreateVaultAsync(string vault) {
            operation = 1;
            vaultName.SetTo(vault);
            ValidateVaultName(vault);
            await PerformOperationAsync();
        }
        public async Task DeleteArchiveAsync(string vault, string archive) {
            operation = 9;
            vaultName.SetTo(vault);
            archiveId.SetTo(archive);
            ValidateVaultName(vault);
            await PerformOperationAsync();
        }
        public async Task DeleteVaultNotificationsAsync(string vault) {
            operation = 7;
            vaultName.SetTo(vault);
            ValidateVaultName(vault);
            await PerformOperationAsync();
        }
        public async Task DeleteVaultAsync(string vault) {
            operation = 2;
            vaultName.SetTo(vault);
            ValidateVaultName(vault);
            await PerformOperationAsync();
        }
        public async Task DescribeJobAsync(string vault, string job) {
            operation = 11;
            vaultName.SetTo(vault);
            jobId.SetTo(job);
            ValidateVaultName(vault);
            await PerformOperationAsync();
        }
        /// <summary>
        /// Downloads a job output. The transfer is restarted in the finally block even when the
        /// request fails. Binary output keeps the x-amz-sha256-tree-hash value. When the result
        /// went to a temporary download file, that file is run through TransferDataAsync into
        /// outputData and then deleted, and the path is cleared.
        /// </summary>
        public async Task GetJobOutputAsync(string vault, string job) {
            operation = 12;
            vaultName.SetTo(vault);
            jobId.SetTo(job);
            ValidateVaultName(vault);
            BeginTransfer(true);
            outputData.Empty();
            try {
                await PerformOperationAsync();
            } finally {
                RestartTransfer();
            }
            // Binary content is detected by the "application/octet-stream" content type. Any other
            // type is treated as text.
            TextBuilder3 contentType = new TextBuilder3();
            contentType.SetTo(FindHeaderValue("Content-Type"));
            bool isText = !contentType.ContainsIgnoreCase("application/octet-stream");
            if (!isText) {
                treeHash.SetTo(FindHeaderValue("x-amz-sha256-tree-hash"));
            }
            // When neither a temp file nor an input stream received the data but a local file is
            // configured, EnsureDownloadFile runs. The matching in-memory copy is then emptied so
            // the data is not kept twice.
            if (base.DownloadTempFile.CharCount() == 0 && InputStream == null) {
                if (LocalFile.D() > 0) {
                    EnsureDownloadFile();
                    if (isText) {
                        outputText.Reset();
                    } else {
                        outputData.Empty();
                    }
                }
            }
            if (base.DownloadTempFile.CharCount() > 0) {
                outputData.Empty();
                outputText.Reset();
                await TransferDataAsync(base.DownloadTempFile.AsString(), false, outputData, null);
                DeleteFileQuietly(base.DownloadTempFile.AsString());
                base.DownloadTempFile.Reset();
            }
        }
        public async Task GetVaultNotificationsAsync(string vault) {
            operation = 6;
            vaultName.SetTo(vault);
            ValidateVaultName(vault);
            await PerformOperationAsync();
        }
        public async Task DescribeVaultAsync(string vault) {
            operation = 3;
            vaultName.SetTo(vault);
            await PerformOperationAsync();
        }
        public async Task ListJobsAsync(string vault) {
            operation = 13;
            vaultName.SetTo(vault);
            ValidateVaultName(vault);
            await PerformOperationAsync();
        }
        public async Task ListMultipartUploadsAsync(string vault) {
            operation = 18;
            vaultName.SetTo(vault);
            ValidateVaultName(vault);
            await PerformOperationAsync();
        }
        public async Task ListPartsAsync(string vault, string upload) {
            operation = 17;
            vaultName.SetTo(vault);
            uploadId.SetTo(upload);
            ValidateVaultName(vault);
            await PerformOperationAsync();
        }
        public async Task ListVaultsAsync() {
            operation = 4;
            await PerformOperationAsync();
        }
        public async Task SetVaultNotificationsAsync(string vault) {
            operation = 5;
            vaultName.SetTo(vault);
            ValidateVaultName(vault);
            ValidateSnsTopic();
            await PerformOperationAsync();
        }
        /// <summary>
        /// Starts a multipart upload. The size total and part hash list are reset first, so hashes
        /// from an earlier upload never mix into this one. The partSizeMb value at this moment is
        /// sent as x-amz-part-size.
        /// </summary>
        public async Task<string> InitiateMultipartUploadAsync(string vault, string description) {
            operation = 14;
            archiveSize = 0;
            partHashes.Reset();
            vaultName.SetTo(vault);
            archiveDescription.SetTo(description);
            ValidateVaultName(vault);
            await PerformOperationAsync();
            return uploadId.AsString();
        }
        public async Task<string> UploadArchiveAsync(string vault, string description) {
            operation = 8;
            vaultName.SetTo(vault);
            archiveDescription.SetTo(description);
            ValidateVaultName(vault);
            await PerformOperationAsync();
            return archiveId.AsString();
        }
        /// <summary>
        /// Uploads one part at a zero-based index; the body comes from WriteBodyAsync. Encryption
        /// is rejected with error 601 before any state is changed.
        /// </summary>
        public async Task UploadPartAsync(string vault, string upload, int index) {
            if (HasEncryption()) {
                throw new CodecException(601, "Encryption is not supported for multipart uploads.");
            }
            operation = 19;
            partIndex = index;
            vaultName.SetTo(vault);
            uploadId.SetTo(upload);
            ValidateVaultName(vault);
            await PerformOperationAsync();
        }

        /// <summary>
        /// URL-encodes a value into the shared ContentBuffer and returns it as a string. That lets
        /// each ReplaceAll call in BuildRequestPath reuse the buffer in turn.
        /// </summary>
        private string EncodePathSegment(string value) {
            base.ContentBuffer.Reset();
            AwsRequestSigner.UrlEncode(value, base.ContentBuffer);
            return base.ContentBuffer.AsString();
        }
        /// <summary>
        /// Concatenates the stored part hashes and combines them into one hex tree hash, which is
        /// sent as x-amz-sha256-tree-hash when completing the upload.
        /// </summary>
        private void ComputePartsTreeHash(TextBuilder3 result) {
            TextBuilder3 hashes = new TextBuilder3();
            for (int i = 0; i < partHashes.Size(); i++) {
                hashes.AppendUpTo(partHashes.ItemAt(i), partHashes.LengthAt(i));
            }
            CombineTreeHashes(hashes, result, true);
        }
        /// <summary>
        /// Splits data into 1048576-character chunks and hashes each one, then combines the chunk
        /// hashes into a single tree hash. For example, 2.5 MiB of data gives three chunk hashes:
        /// two full chunks and one half chunk. Empty data produces no chunk hashes. The result is
        /// hex text or raw digest characters, depending on hex.
        /// </summary>
        private void ComputeTreeHash(TextBuilder3 data, TextBuilder3 result, bool hex) {
            TextBuilder3 remaining = new TextBuilder3();
            TextBuilder3 chunkHashes = new TextBuilder3();
            TextBuilder3 chunk = new TextBuilder3();
            int chunkSize = 1048576;
            remaining.SetToStart(data.AsString(), data.CharCount());
            while (remaining.CharCount() > 0) {
                int length = (remaining.CharCount() > chunkSize) ? chunkSize : remaining.CharCount();
                chunk.SetToStart(remaining.AsString(), length);
                AwsRequestSigner.Sha256Hash(chunk, result);
                chunkHashes.AppendUpTo(result.AsString(), result.CharCount());
                // The last chunk empties the remainder explicitly, which ends the loop.
                if (length == remaining.CharCount()) {
                    remaining.Reset();
                } else {
                    remaining.DropStart(length);
                }
            }
            CombineTreeHashes(chunkHashes, result, hex);
        }
        /// <summary>
        /// Builds the tree bottom-up, treating each digest as 32 characters. Each pass hashes
        /// consecutive 64-character pairs, and an unpaired last digest moves up unchanged. For
        /// example, three digests (96 characters) become two (64), and then one (32), where the
        /// loop stops. A single digest is returned without rehashing.
        /// </summary>
        private void CombineTreeHashes(TextBuilder3 hashes, TextBuilder3 result, bool hex) {
            TextBuilder3 level = new TextBuilder3();
            TextBuilder3 nextLevel = new TextBuilder3();
            TextBuilder3 pair = new TextBuilder3();
            result.Reset();
            nextLevel.SetToStart(hashes.AsString(), hashes.CharCount());
            while (nextLevel.CharCount() > 32) {
                level.SetToStart(nextLevel.AsString(), nextLevel.CharCount());
                nextLevel.Reset();
                while (!(level.CharCount() < 64)) {
                    pair.SetToStart(level.AsString(), 64);
                    AwsRequestSigner.Sha256Hash(pair, result);
                    nextLevel.AppendUpTo(result.AsString(), result.CharCount());
                    if (64 == level.CharCount()) {
                        level.Reset();
                    } else {
                        level.DropStart(64);
                    }
                }
                // Carries the odd leftover digest, or nothing when the count was even, into the
                // next level.
                nextLevel.AppendUpTo(level.AsString(), level.CharCount());
            }
            if (hex) {
                AwsRequestSigner.HexEncode(nextLevel, result);
            } else {
                result.SetToStart(nextLevel.AsString(), nextLevel.CharCount());
            }
        }
        /// <summary>
        /// Rebuilds the part hashes and archive size from the parts list when it is non-empty.
        /// EndOffset holds each part's byte length, because ParsePartList stores the range length
        /// there. Each stored hash is run through Base64Encode before being appended.
        /// </summary>
        private void CollectPartHashes() {
            if (parts.Count == 0)
                return;
            archiveSize = 0;
            partHashes.Reset();
            for (int i = 0; i<parts.Count; i++) {
                Segment2 part = (Segment2)parts[i];
                TextBuilder3 hash = new TextBuilder3();
                TextBuilder3 hexHash = new TextBuilder3();
                archiveSize += part.GetEndOffset();
                hexHash.SetTo(part.GetNotes());
                AwsRequestSigner.Base64Encode(hexHash, hash);
                partHashes.AddStart(hash.AsString(), hash.CharCount());
            }
        }
        /// <summary>
        /// The notification topic must begin with "arn:aws:sns", ignoring case, after trimming;
        /// otherwise error 202 is thrown before the request is built.
        /// </summary>
        private void ValidateSnsTopic() {
            TextBuilder3 topic = new TextBuilder3();
            topic.SetTo(notifications.GetLabel());
            topic.TrimSpaces();
            if (!topic.StartsWithIgnoreCase("arn:aws:sns")) {
                throw new CodecException(202, "A valid SNS Topic must be set before attempting this operation.");
            }
        }
        /// <summary>
        /// Accepts names of 1 to 255 characters made of ASCII letters, digits, '.', '-' and '_'. A
        /// null or empty name, a longer name, or any other character throws error 202.
        /// </summary>
        private void ValidateVaultName(string name) {
            if (name == null || ((CryptoProviderBase)this).GetCharCount(name) == 0)
                throw new CodecException(202, "Vault name cannot be empty.");
            if (((CryptoProviderBase)this).GetCharCount(name) > 255)
                throw new CodecException(202, "Vault name is too long (must be <= 255).");
            TextBuilder3 text = new TextBuilder3();
            text.SetTo(name);
            for (int i = 0; i < text.CharCount(); i++) {
                char ch = text.CharAtIndex(i);
                bool isDigit = (ch >= '0') && (ch <= '9');
                bool isLetter = ((ch >= 'a') && (ch <= 'z')) || ((ch >= 'A') && (ch <= 'Z'));
                if ((ch == '.') || (ch == '-') || (ch == '_') || isDigit || isLetter) { }
                else {
                    throw new CodecException(202, "Invalid character '" + ch + "' present in vault name.");
                }
            }
        }
        private void UpdateUrl() {
            TextBuilder3 address = new TextBuilder3();
            address.SetTo("http");
            if (useSsl) {
                address.AppendCharacter('s');
            }
            address.Add("://glacier.");
            if (region.CharCount() == 0) {
                region.SetTo("us-east-1");
            }
            address.Add(region.AsString());
            address.Add(".amazonaws.com");
            ReadTextAsync(address.AsString());
        }
        /// <summary>
        /// The completed filter becomes "true" for 1, "false" for 2, and an empty query value for
        /// anything else.
        /// </summary>
        private string GetCompletedFilter() {
            if (jobCompletionFilter == 1) {
                return "true";
            } else if (jobCompletionFilter == 2) {
                return "false";
            } else {
                return "";
            }
        }
        private string GetInventoryFormat() {
            if (inventoryFormat == 0)
                return "JSON";
            else if (inventoryFormat == 1)
                return "CSV";
            else
                return "";
        }
        /// <summary>
        /// Converts a job status string to a code: InProgress is 1, Succeeded is 2, Failed is 3,
        /// and any other text is 0. The comparison is ordinal, so case must match exactly.
        /// </summary>
        private int ParseJobStatus(string status) {
            if (((CryptoProviderBase)this).CompareOrdinal(status, "InProgress") == 0)
                return 1;
            else if (((CryptoProviderBase)this).CompareOrdinal(status, "Succeeded") == 0)
                return 2;
            else if (((CryptoProviderBase)this).CompareOrdinal(status, "Failed") == 0)
                return 3;
            else
                return 0;
        }
        private string GetStatusFilter() {
            if (jobStatusFilter == 1) {
                return "InProgress";
            } else if (jobStatusFilter == 2) {
                return "Succeeded";
            } else if (jobStatusFilter == 3) {
                return "Failed";
            } else {
                return "";
            }
        }
        /// <summary>
        /// ArchiveRetrieval and any unrecognised action both map to 0; only InventoryRetrieval
        /// gives 1.
        /// </summary>
        private int ParseJobAction(string action) {
            if (((CryptoProviderBase)this).CompareOrdinal(action, "ArchiveRetrieval") == 0)
                return 0;
            else if (((CryptoProviderBase)this).CompareOrdinal(action, "InventoryRetrieval") == 0)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Returns 1 for archive events only and 2 for inventory events only. Both, or neither,
        /// give 0. For example, "[ArchiveRetrievalCompleted,InventoryRetrievalCompleted]" matches
        /// both names, ignoring case, and returns 0.
        /// </summary>
        private int ParseEvents(string events) {
            TextBuilder3 text = new TextBuilder3();
            text.SetTo(events);
            text.TrimSpaces();
            bool archiveEvent = text.ContainsIgnoreCase("archiveretrievalcompleted");
            bool inventoryEvent = text.ContainsIgnoreCase("inventoryretrievalcompleted");
            if (archiveEvent && !inventoryEvent) return 1;
            else if (!archiveEvent & inventoryEvent) return 2;
            else if (archiveEvent & inventoryEvent) return 0;
            else return 0;
        }
        /// <summary>
        /// Codes 1 and 2 give a single-event JSON array. Code 0 and any unknown value fall through
        /// to the array that lists both events.
        /// </summary>
        private string FormatEvents(int events) {
            switch (events) {
                case 1:
                    return "[\"ArchiveRetrievalCompleted\"]";
                case 2:
                    return "[\"InventoryRetrievalCompleted\"]";
                case 0:
                    break;
            }
            return "[\"ArchiveRetrievalCompleted\", \"InventoryRetrievalCompleted\"]";
        }
        /// <summary>
        /// Computes the byte count of an "start-end" range. For "0-1048575" the end is 1048575 and
        /// the start is 0, so the length is 1048576. With no dash after the first character, the
        /// whole text is parsed as both end and start, which gives a length of 1.
        /// </summary>
        private long GetRangeLength(string range) {
            TextBuilder3 text = new TextBuilder3();
            text.SetTo(range);
            int dash = text.IndexOfText("-");
            if (dash > 0) {
                text.DropStart(dash + 1);
            }
            long end = text.ParseLong();
            long start = GetRangeStart(range);
            return end - start + 1;
        }
        /// <summary>
        /// Parses the text before the first dash. For "2097152-3145727" the result is 2097152.
        /// </summary>
        private long GetRangeStart(string range) {
            TextBuilder3 text = new TextBuilder3();
            text.SetTo(range);
            int dash = text.IndexOfText("-");
            if (dash > 0) {
                text.KeepRange(0, dash);
            }
            return text.ParseLong();
        }
        /// <summary>
        /// Resets the signer and loads the current access key, the secret key and the service name
        /// "glacier". SignRequest calls this before every request, so changed keys take effect
        /// immediately.
        /// </summary>
        private void ConfigureSigner() {
            signer.Reset();
            signer.SetCredentials(GetLocalFilePath(), GetStatusKind(), "glacier");
        }
        public bool HasMoreJobs() {
            return jobMarker.CharCount() > 0;
        }
        public bool HasMoreMultipartUploads() {
            return multipartMarker.CharCount() > 0;
        }
        public bool HasMoreParts() {
            return partMarker.CharCount() > 0;
        }
        public bool HasMoreVaults() {
            return vaultMarker.CharCount() > 0;
        }
        /// <summary>
        /// Stores the next-page marker, then reads each element of JobList through a 1-based path
        /// such as "/json/JobList/[1]/". Each job is appended and its event raised. Whether jobs
        /// from earlier pages stay was already decided by ClearResults.
        /// </summary>
        private void ParseJobList() {
            TextBuilder3 path = new TextBuilder3();
            ReadValue("/json/Marker", jobMarker);
            for (int count = CountElements("/json/JobList"), i = 0; i < count; i++) {
                path.SetTo("/json/JobList/");
                path.Add("[");
                path.AppendInteger(i + 1);
                path.Add("]/");
                ParseJob(path.AsString(), false, true);
            }
        }
        /// <summary>
        /// Reads one job object under the prefix into a RequestOptions2 record and appends it to
        /// jobs. clear empties the list first, as DescribeJobAsync needs. raise fires the JobList
        /// event, which only list pages request. Completed is true only for exact lowercase "true".
        /// </summary>
        private void ParseJob(string prefix, bool clear, bool raise) {
            if (clear)
                jobs.Clear();
            RequestOptions2 job = new RequestOptions2();
            TextBuilder3 action = new TextBuilder3();
            TextBuilder3 archive = new TextBuilder3();
            TextBuilder3 archiveSizeText = new TextBuilder3();
            TextBuilder3 archiveTreeHash = new TextBuilder3();
            TextBuilder3 completed = new TextBuilder3();
            TextBuilder3 completionDate = new TextBuilder3();
            TextBuilder3 creationDate = new TextBuilder3();
            TextBuilder3 inventorySize = new TextBuilder3();
            TextBuilder3 description = new TextBuilder3();
            TextBuilder3 id = new TextBuilder3();
            TextBuilder3 retrievalRange = new TextBuilder3();
            TextBuilder3 sha256TreeHash = new TextBuilder3();
            TextBuilder3 topic = new TextBuilder3();
            TextBuilder3 statusCode = new TextBuilder3();
            TextBuilder3 statusMessage = new TextBuilder3();
            TextBuilder3 vaultArn = new TextBuilder3();
            ReadField(prefix, "Action", action);
            ReadField(prefix, "ArchiveId", archive);
            ReadField(prefix, "ArchiveSizeInBytes", archiveSizeText);
            ReadField(prefix, "ArchiveSHA256TreeHash", archiveTreeHash);
            ReadField(prefix, "Completed", completed);
            ReadField(prefix, "CompletionDate", completionDate);
            ReadField(prefix, "CreationDate", creationDate);
            ReadField(prefix, "InventorySizeInBytes", inventorySize);
            ReadField(prefix, "JobDescription", description);
            ReadField(prefix, "JobId", id);
            ReadField(prefix, "RetrievalByteRange", retrievalRange);
            ReadField(prefix, "SHA256TreeHash", sha256TreeHash);
            ReadField(prefix, "SNSTopic", topic);
            ReadField(prefix, "StatusCode", statusCode);
            ReadField(prefix, "StatusMessage", statusMessage);
            ReadField(prefix, "VaultARN", vaultArn);
            job.SetMaxRetries(ParseJobAction(action.AsString()));
            job.SetLocalPath(archive.AsString());
            job.SetPosition(archiveSizeText.ParseLong());
            job.SetRemotePath(archiveTreeHash.AsString());
            job.SetVerbose(completed.EqualsExactly("true"));
            job.SetMode(completionDate.AsString());
            job.SetRoot(creationDate.AsString());
            job.SetSize(inventorySize.ParseLong());
            job.SetPathNamespace(description.AsString());
            job.SetPathRoot(id.AsString());
            job.SetSessionId(sha256TreeHash.AsString());
            job.SetCursor(topic.AsString());
            job.SetTimeout(ParseJobStatus(statusCode.AsString()));
            job.SetLabel(statusMessage.AsString());
            job.SetMetadata(vaultArn.AsString());
            jobs.Add(job);
            if (raise) RaiseJobList(job.GetMaxRetries(), job.GetLocalPath(), job.GetPosition(), job.GetRemotePath(), job.GetVerbose(), job.GetMode(), job.GetRoot(), job.GetPathNamespace(), job.GetPathRoot(), job.GetCursor(), job.GetSessionId(), job.GetTimeout(), job.GetLabel(), job.GetMetadata(), job.GetSize());
        }
        /// <summary>
        /// Reads each element of a JSON array and joins the values with commas inside brackets. The
        /// quotes are already trimmed by ReadValue, so ["A","B"] becomes "[A,B]". result is also
        /// used as a scratch field while reading.
        /// </summary>
        private void ReadJsonArray(string path, TextBuilder3 result) {
            StringList values = new StringList();
            TextBuilder3 itemPath = new TextBuilder3();
            int count = CountElements(path);
            for (int i = 1; i <= count; i++) {
                itemPath.SetTo(path);
                itemPath.AppendCharacter('[');
                itemPath.AppendInteger(i);
                itemPath.AppendCharacter(']');
                itemPath.AppendCharacter('/');
                ReadValue(itemPath.AsString(), result);
                values.Append(result.AsString());
            }
            TextBuilder3 joined = new TextBuilder3();
            JoinValues(values, ",", joined);
            result.SetTo("[");
            result.Add(joined.AsString());
            result.Add("]");
        }
        /// <summary>
        /// Reads each entry of UploadsList into a Profile, appends it and raises
        /// MultipartUploadList. Part sizes are converted from bytes to whole MiB, so 4194304
        /// becomes 4. The marker is read first, so HasMoreMultipartUploads reflects this page.
        /// </summary>
        private void ParseMultipartUploadList() {
            TextBuilder3 description = new TextBuilder3();
            TextBuilder3 creationDate = new TextBuilder3();
            TextBuilder3 id = new TextBuilder3();
            TextBuilder3 partSize = new TextBuilder3();
            TextBuilder3 vaultArn = new TextBuilder3();
            TextBuilder3 path = new TextBuilder3();
            ReadValue("/json/Marker", multipartMarker);
            for (int count = CountElements("/json/UploadsList"), i = 0; i < count; i++) {
                Profile upload = new Profile();
                path.SetTo("/json/UploadsList/");
                path.Add("[");
                path.AppendInteger(i+1);
                path.Add("]/");
                ReadField(path.AsString(), "ArchiveDescription", description);
                ReadField(path.AsString(), "CreationDate", creationDate);
                ReadField(path.AsString(), "MultipartUploadId", id);
                ReadField(path.AsString(), "PartSizeInBytes", partSize);
                ReadField(path.AsString(), "VaultARN", vaultArn);
                upload.SetTitle(description.AsString());
                upload.SetSubtitle(creationDate.AsString());
                upload.SetCaption(id.AsString());
                upload.SetFooter(vaultArn.AsString());
                upload.SetRank((int)(partSize.ParseLong() / 1024 / 1024));
                multipartUploads.Add(upload);
                RaiseMultipartUploadList(upload.GetTitle(), upload.GetSubtitle(), upload.GetCaption(), upload.GetFooter(), upload.GetRank());
            }
        }
        /// <summary>
        /// Stores the topic as the notification label and converts the event array to the 0, 1 or 2
        /// event code.
        /// </summary>
        private void ParseNotifications() {
            TextBuilder3 events = new TextBuilder3();
            TextBuilder3 topic = new TextBuilder3();
            ReadValue("/json/SNSTopic", topic);
            ReadJsonArray("/json/Events", events);
            notifications.SetLabel(topic.AsString());
            notifications.SetCount(ParseEvents(events.AsString()));
        }
        /// <summary>
        /// Reads the upload-level fields once and copies them into every part. partSizeMb is
        /// updated from PartSizeInBytes divided down to MiB. Each part range such as "0-1048575" is
        /// stored with start 0 and length 1048576, where EndOffset holds the length. The hash goes
        /// into Notes, which CollectPartHashes reads later.
        /// </summary>
        private void ParsePartList() {
            TextBuilder3 description = new TextBuilder3();
            TextBuilder3 creationDate = new TextBuilder3();
            TextBuilder3 id = new TextBuilder3();
            TextBuilder3 partSize = new TextBuilder3();
            TextBuilder3 range = new TextBuilder3();
            TextBuilder3 hash = new TextBuilder3();
            TextBuilder3 vaultArn = new TextBuilder3();
            TextBuilder3 path = new TextBuilder3();
            ReadValue("/json/ArchiveDescription", description);
            ReadValue("/json/CreationDate", creationDate);
            ReadValue("/json/MultipartUploadId", id);
            ReadValue("/json/Marker", partMarker);
            ReadValue("/json/PartSizeInBytes", partSize);
            ReadValue("/json/VaultARN", vaultArn);
            partSizeMb = (int)(partSize.ParseLong() / 1024 / 1024);
            for (int count = CountElements("/json/Parts"), i = 0; i < count; i++) {
                Segment2 part = new Segment2();
                path.SetTo("/json/Parts/");
                path.Add("[");
                path.AppendInteger(i + 1);
                path.Add("]/");
                ReadField(path.AsString(), "RangeInBytes", range);
                ReadField(path.AsString(), "SHA256TreeHash", hash);
                part.SetPrimaryText(description.AsString());
                part.SetSecondaryText(creationDate.AsString());
                part.SetTertiaryText(id.AsString());
                part.SetEndOffset(GetRangeLength(range.AsString()));
                part.SetStartOffset(GetRangeStart(range.AsString()));
                part.SetReference(vaultArn.AsString());
                part.SetNotes(hash.AsString());
                parts.Add(part);
                RaisePartList(part.GetPrimaryText(), part.GetSecondaryText(), part.GetTertiaryText(), part.GetStartOffset(), part.GetEndOffset(), part.GetNotes(), part.GetReference());
            }
        }
        /// <summary>
        /// Stores the vault paging marker, then parses each VaultList element with 1-based indexes,
        /// appending it and raising its event.
        /// </summary>
        private void ParseVaultList() {
            TextBuilder3 path = new TextBuilder3();
            ReadValue("/json/Marker", vaultMarker);
            for (int count = CountElements("/json/VaultList"), i = 0; i < count; i++) {
                path.SetTo("/json/VaultList/");
                path.Add("[");
                path.AppendInteger(i + 1);
                path.Add("]/");
                ParseVault(path.AsString(), false, true);
            }
        }
        /// <summary>
        /// Maps one vault object into a Quad: the two dates, the archive count, the size in bytes,
        /// the ARN and the name. It is appended after an optional clear, and the event is raised
        /// only when raise is true.
        /// </summary>
        private void ParseVault(string prefix, bool clear, bool raise) {
            if (clear)
                vaults.Clear();
            Quad vault = new Quad();
            TextBuilder3 creationDate = new TextBuilder3();
            TextBuilder3 lastInventoryDate = new TextBuilder3();
            TextBuilder3 archiveCount = new TextBuilder3();
            TextBuilder3 sizeInBytes = new TextBuilder3();
            TextBuilder3 vaultArn = new TextBuilder3();
            TextBuilder3 name = new TextBuilder3();
            ReadField(prefix, "CreationDate", creationDate);
            ReadField(prefix, "LastInventoryDate", lastInventoryDate);
            ReadField(prefix, "NumberOfArchives", archiveCount);
            ReadField(prefix, "SizeInBytes", sizeInBytes);
            ReadField(prefix, "VaultARN", vaultArn);
            ReadField(prefix, "VaultName", name);
            vault.SetLabelThree(creationDate.AsString());
            vault.SetLabelFour(lastInventoryDate.AsString());
            vault.SetPriority(archiveCount.ParseInt());
            vault.SetDuration(sizeInBytes.ParseLong());
            vault.SetLabelOne(vaultArn.AsString());
            vault.SetLabelTwo(name.AsString());
            vaults.Add(vault);
            if (raise) RaiseVaultList(vault.GetLabelThree(), vault.GetLabelFour(), vault.GetLabelOne(), vault.GetLabelTwo(), vault.GetPriority(), vault.GetDuration());
        }
        /// <summary>
        /// Appends every byte of a content source to output in 65536-byte reads. A non-empty path
        /// wins. Otherwise the upload stream is used, and failing that the configured local file.
        /// Only streams opened here are closed, and close errors are ignored. Any failure while
        /// reading is rethrown as error 2801.
        /// </summary>
        private async Task<int> ReadContentAsync(TextBuilder3 output, string path) {
            ContentStream stream = UploadStream;
            bool ownsStream = false;
            try {
                try {
                    if (((CryptoProviderBase)this).GetCharCount(path) > 0) {
                        stream = new FileChunkReader(path);
                        ownsStream = true;
                    } else if (stream == null && LocalFile.D() > 0) {
                        stream = new FileChunkReader(((TransferEngine)this).GetLocalFilePath());
                        ownsStream = true;
                    }

                    byte[] buffer = new byte[65536];
                    int count = 0;
                    while ((count = await stream.ReadIntoAsync(buffer)) > 0) {
                        output.AddBytes(buffer, count);
                    }
                    buffer = null;
                } catch (System.Exception) {
                    throw new CodecException(2801, "Error encrypting object.");
                }
            } finally {
                if (ownsStream && stream != null) {
                    try {
                        stream.CloseContent();
                    } catch (System.Exception) {
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Rebuilds the request header list from scratch. The version header comes first, then the
        /// headers for the current operation, then the user's extra lines. Each "Name: value" line
        /// starts a header. A line with no colon is appended, after a space, to the previous
        /// header's value, or dropped when no header exists yet.
        /// </summary>
        private void BuildHeaders() {
            TextBuilder3 value = new TextBuilder3();
            RequestHeaders2.Clear();
            AddHeader2("x-amz-glacier-version", "2012-06-01");
            if (operation == 8) {
                AddHeader2("x-amz-archive-description", archiveDescription.AsString());
            } else if (operation == 12) {
                if (outputByteRange.CharCount() > 0) {
                    value.SetTo("bytes=");
                    value.Add(outputByteRange.AsString());
                    AddHeader2("Range", value.AsString());
                }
            } else if (operation == 14) {
                // The cast to long before multiplying keeps large part sizes from overflowing int.
                // For example, 4096 MiB gives 4294967296.
                value.AppendLongValue((long)partSizeMb * 1024 * 1024);
                AddHeader2("x-amz-archive-description", archiveDescription.AsString());
                AddHeader2("x-amz-part-size", value.AsString());
            } else if (operation == 19) {
                AddHeader2("Content-Type", "application/octet-stream");
            } else if (operation == 15) {
                // Completion sends the combined part tree hash and the total archive size, both
                // taken from state gathered during upload or listing.
                TextBuilder3 hash = new TextBuilder3();
                value.AppendLongValue(archiveSize);
                ComputePartsTreeHash(hash);
                AddHeader2("x-amz-sha256-tree-hash", hash.AsString());
                AddHeader2("x-amz-archive-size", value.AsString());
            }
            QueryTokenizer lines = new QueryTokenizer();
            NameValue header = null;
            lines.Init(otherHeaders.AsString(), "\r\n");
            lines.SkipEmpty(true);
            while (lines.HasMore()) {
                value.SetTo(lines.NextItem());
                int colon = value.IndexOfChar(':');
                if (colon >= 0) {
                    header = new NameValue();
                    header.SetFirstAt(value.AsString(), colon);
                    value.DropFirst(colon + 1);
                    value.TrimWhiteSpace();
                    header.SetSecond(value.AsString());
                    RequestHeaders2.Add(header);
                } else if (header != null) {
                    value.TrimWhiteSpace();
                    header.AppendSecond(" ");
                    header.AppendSecond(value.AsString());
                }
            }
        }
        /// <summary>
        /// Maps the operation code to its HTTP verb. Unknown codes fall back to GET.
        /// </summary>
        private void GetHttpMethod(TextBuilder3 method) {
            switch (operation) {
                case 1:
                    method.SetTo("PUT");
                    break;
                case 2:
                    method.SetTo("DELETE");
                    break;
                case 3:
                    method.SetTo("GET");
                    break;
                case 4:
                    method.SetTo("GET");
                    break;
                case 5:
                    method.SetTo("PUT");
                    break;
                case 6:
                    method.SetTo("GET");
                    break;
                case 7:
                    method.SetTo("DELETE");
                    break;
                case 8:
                    method.SetTo("POST");
                    break;
                case 9:
                    method.SetTo("DELETE");
                    break;
                case 10:
                    method.SetTo("POST");
                    break;
                case 11:
                    method.SetTo("GET");
                    break;
                case 12:
                    method.SetTo("GET");
                    break;
                case 13:
                    method.SetTo("GET");
                    break;
                case 14:
                    method.SetTo("POST");
                    break;
                case 15:
                    method.SetTo("POST");
                    break;
                case 16:
                    method.SetTo("DELETE");
                    break;
                case 17:
                    method.SetTo("GET");
                    break;
                case 18:
                    method.SetTo("GET");
                    break;
                case 19:
                    method.SetTo("PUT");
                    break;
                default:
                    method.SetTo("GET");
                    break;
            }
        }
        /// <summary>
        /// Serialises the header list as "Name: value" lines, each ending in CRLF, and hands the
        /// block to the base class as extra headers.
        /// </summary>
        private void ApplyHeaders() {
            TextBuilder3 headers = new TextBuilder3();
            StringPair2 header = null;
            for (int i = 0; i < RequestHeaders2.Count; i++) {
                header = (StringPair2)RequestHeaders2[i];
                headers.Add(header.GetFirst());
                headers.Add(": ");
                headers.Add(header.GetSecond());
                headers.Add("\r\n");
            }
            base.SetExtraHeaders(headers.AsString());
        }
        /// <summary>
        /// Builds the body for the operations that carry one: job JSON, notification JSON, an
        /// archive, or a part. It adds the tree-hash headers these need, then stores the body and
        /// its hex SHA-256 in contentHash. Operations without a body hash an empty body.
        /// x-amz-content-sha256 is added only for archive and part uploads.
        /// </summary>
        private async Task BuildRequestBodyAsync() {
            TextBuilder3 body = new TextBuilder3();
            TextBuilder3 hash = new TextBuilder3();
            TextBuilder3 partHash = new TextBuilder3();
            switch (operation) {
                case 10:
                    if (jobType==0) {
                        body.Add("{\r\n");
                        body.Add("\"Type\":\"archive-retrieval\",\r\n");
                        body.Add("\"ArchiveId\":\"");
                        body.Add(archiveId.AsString());
                        body.Add("\",\r\n\"Description\":\"");
                        body.Add(jobDescription.AsString());
                        body.Add("\",\r\n");
                        if (retrievalByteRange.CharCount() > 0) {
                            body.Add("\"RetrievalByteRange\":\"");
                            body.Add(retrievalByteRange.AsString());
                            body.Add("\",\r\n");
                        }
                        body.Add("\"SNSTopic\":\"");
                        body.Add(snsTopic.AsString());
                        body.Add("\"\r\n}");
                    } else if (jobType==1) {
                        body.Add("{\r\n");
                        body.Add("\"Type\":\"inventory-retrieval\",\r\n");
                        body.Add("\"Description\":\"");
                        body.Add(jobDescription.AsString());
                        body.Add("\",\r\n\"Format\":\"");
                        body.Add(GetInventoryFormat());
                        body.Add("\",\r\n\"SNSTopic\":\"");
                        body.Add(snsTopic.AsString());
                        body.Add("\"\r\n}");
                    }
                    break;
                case 5:
                    body.Add("{\r\n");
                    body.Add("\"SNSTopic\":\"");
                    body.Add(notifications.GetLabel());
                    body.Add("\",\r\n\"Events\":");
                    body.Add(FormatEvents(notifications.GetCount()));
                    body.Add("\r\n}");
                    break;
                case 8:
                    await WriteBodyAsync(body);
                    ComputeTreeHash(body, hash, true);
                    AddHeader2("x-amz-sha256-tree-hash", hash.AsString());
                    break;
                case 19:
                    await WriteBodyAsync(body);
                    long partSize = (long)partSizeMb * 1024 * 1024;
                    long start = partIndex * partSize;
                    long end = body.CharCount() + start - 1;
                    archiveSize += body.CharCount();
                    // The raw, non-hex tree hash is kept for the final combination, and its hex
                    // form goes into this part's header.
                    ComputeTreeHash(body, partHash, false);
                    partHashes.AddStart(partHash.AsString(), partHash.CharCount());
                    AwsRequestSigner.HexEncode(partHash, hash);
                    AddHeader2("x-amz-sha256-tree-hash", hash.AsString());
                    partHash.SetTo("bytes ");
                    partHash.AppendLongValue(start);
                    partHash.Add("-");
                    partHash.AppendLongValue(end);
                    partHash.Add("/*");
                    AddHeader2("Content-Range", partHash.AsString());
                    break;
            }
            SetBody(StringUtil.Utf8Bytes(body.AsString()));
            AwsRequestSigner.HashSha256Hex(body, contentHash);
            if (operation == 8 || operation == 19) {
                AddHeader2("x-amz-content-sha256", contentHash.AsString());
            }
        }
        /// <summary>
        /// Starts from the base URL and moves any query string in it into CustomHeaders as
        /// name/value pairs. A pair with nothing after '=' gets an empty value. The operation's
        /// path template is appended and the list query parameters are added. Placeholders are
        /// replaced with URL-encoded ids. All query pairs are then written back, URL-encoded, after
        /// '?' and '&amp;'.
        /// </summary>
        private void BuildRequestPath(TextBuilder3 path) {
            CustomHeaders.Clear();
            path.SetTo(GetLocalFileStore());
            int queryIndex = path.IndexOfChar('?');
            if (queryIndex > -1) {
                StringList pairs = new StringList();
                ReadHeaderValues(path.TextFrom(queryIndex + 1), "&", pairs);
                path.KeepRange(0, queryIndex);
                TextBuilder3 name = new TextBuilder3();
                TextBuilder3 value = new TextBuilder3();
                for (int i = 0; i < pairs.Size(); i++) {
                    name.SetTo(pairs.ItemAt(i));
                    int equals = name.IndexOfChar('=');
                    if (equals > 0 && equals < name.CharCount() - 1) {
                        value.SetTo(name.TextFrom(equals + 1));
                    } else {
                        value.Reset();
                    }
                    name.KeepRange(0, equals);
                    AddCustomHeader(name.AsString(), value.AsString());
                }
            }
            switch (operation) {
                case 1:
                case 2:
                case 3:
                    path.Add("/-/vaults/[VAULTNAME]");
                    break;
                case 4:
                    path.Add("/-/vaults");
                    AddHeader("marker", vaultMarker.AsString());
                    if (maxVaultResults > 0 && maxVaultResults < 1000) {
                        AddCustomIntHeader("limit", maxVaultResults);
                    }
                    break;
                case 5:
                case 6:
                case 7:
                    path.Add("/-/vaults/[VAULTNAME]/notification-configuration");
                    break;
                case 8:
                    path.Add("/-/vaults/[VAULTNAME]/archives");
                    break;
                case 9:
                    path.Add("/-/vaults/[VAULTNAME]/archives/[ARCHIVEID]");
                    break;
                case 10:
                    path.Add("/-/vaults/[VAULTNAME]/jobs");
                    break;
                case 13:
                    path.Add("/-/vaults/[VAULTNAME]/jobs");
                    AddHeader("completed", GetCompletedFilter());
                    AddHeader("marker", jobMarker.AsString());
                    AddHeader("statuscode", GetStatusFilter());
                    if (maxJobResults > 0 && maxJobResults < 1000) {
                        AddCustomIntHeader("limit", maxJobResults);
                    }
                    break;
                case 11:
                    path.Add("/-/vaults/[VAULTNAME]/jobs/[JOBID]");
                    break;
                case 12:
                    path.Add("/-/vaults/[VAULTNAME]/jobs/[JOBID]/output");
                    break;
                case 14:
                    path.Add("/-/vaults/[VAULTNAME]/multipart-uploads");
                    break;
                case 18:
                    path.Add("/-/vaults/[VAULTNAME]/multipart-uploads");
                    AddHeader("marker", multipartMarker.AsString());
                    if (maxMultipartUploadResults > 0 && maxMultipartUploadResults < 1000) {
                        AddCustomIntHeader("limit", maxMultipartUploadResults);
                    }
                    break;
                case 15:
                case 16:
                case 19:
                    path.Add("/-/vaults/[VAULTNAME]/multipart-uploads/[MULUPLOADID]");
                    break;
                case 17:
                    path.Add("/-/vaults/[VAULTNAME]/multipart-uploads/[MULUPLOADID]");
                    AddHeader("marker", partMarker.AsString());
                    if (maxPartResults > 0 && maxPartResults < 1000) {
                        AddCustomIntHeader("limit", maxPartResults);
                    }
                    break;
            }
            path.ReplaceAll("[VAULTNAME]", EncodePathSegment(vaultName.AsString()));
            path.ReplaceAll("[ARCHIVEID]", EncodePathSegment(archiveId.AsString()));
            path.ReplaceAll("[JOBID]", EncodePathSegment(jobId.AsString()));
            path.ReplaceAll("[MULUPLOADID]", EncodePathSegment(uploadId.AsString()));
            // The first parameter is preceded by '?' and each later one by '&', so with a marker
            // and a limit the URL ends with "?marker=...&limit=...".
            for (int i = 0; i < CustomHeaders.Count; i++) {
                StringPair2 parameter = (StringPair2)CustomHeaders[i];
                path.AppendCharacter(i > 0 ? '&' : '?');
                path.AddUrlEncoded(parameter.GetFirst());
                path.AppendCharacter('=');
                path.AddUrlEncoded(parameter.GetSecond());
            }
        }
        /// <summary>
        /// Chooses the upload source in priority order: encryption through a temporary file that is
        /// deleted afterwards, the upload stream, the local file (error 611 if it cannot be
        /// opened), or the in-memory payload bytes. Progress then begins with the body length.
        /// </summary>
        private async Task WriteBodyAsync(TextBuilder3 body) {
            TextBuilder3 tempFile = new TextBuilder3();
            if (HasEncryption()) {
                ReadTempFileName(tempFile);
                await TransferDataAsync(tempFile.AsString(), true, outputData, UploadStream);
                await ReadContentAsync(body, tempFile.AsString());
                DeleteFileQuietly(tempFile.AsString());
            } else if (UploadStream != null) {
                await ReadContentAsync(body, "");
            } else if (LocalFile.D() > 0) {
                if (!new LocalFileInfo(((TransferEngine)this).GetLocalFilePath()).G()) {
                    throw new CodecException(611, "Cannot open file \"" + ((TransferEngine)this).GetLocalFilePath() + "\" for reading.");
                }
                await ReadContentAsync(body, "");
            } else {
                body.SetToBytes(outputData.ToBytes());
            }
            BeginProgressOnce(body.CharCount());
        }
        /// <summary>
        /// Clears the results the current operation will replace, and always clears the request id.
        /// List operations keep earlier items only when AccumulatePages is set and a marker is
        /// present. That way the pages fetched in turn add up in one list.
        /// </summary>
        private void ClearResults() {
            switch (operation) {
                case 1:
                    location.Reset();
                    break;
                case 4:
                    if (!base.AccumulatePages || vaultMarker.CharCount() == 0) vaults.Clear();
                    break;
                case 3:
                    vaults.Clear();
                    break;
                case 6:
                case 7:
                    notifications.ResetBadge();
                    break;
                case 8:
                    location.Reset();
                    archiveId.Reset();
                    break;
                case 10:
                    location.Reset();
                    jobId.Reset();
                    break;
                case 11:
                    jobs.Clear();
                    break;
                case 13:
                    if (!base.AccumulatePages || jobMarker.CharCount() == 0) jobs.Clear();
                    break;
                case 14:
                    location.Reset();
                    uploadId.Reset();
                    parts.Clear();
                    break;
                case 17:
                    if (!base.AccumulatePages || partMarker.CharCount() == 0) parts.Clear();
                    break;
                case 18:
                    if (!base.AccumulatePages || multipartMarker.CharCount() == 0) multipartUploads.Clear();
                    break;
                case 15:
                    location.Reset();
                    archiveId.Reset();
                    break;
            }
            requestId.Reset();
        }
        private void ReadResponseText(TextBuilder3 result) {
            result.SetToBytes(GetOutputBytes());
        }
        private void GetRegionFromUrl(string address, TextBuilder3 result) {
            try {
                result.SetTo(address);
                result.TrimSpaces();
                result.KeepRange(result.IndexOfText("glacier.") + 8, result.IndexOfText(".amazonaws.com"));
            } catch (System.Exception) {
                result.SetTo((region.CharCount() > 0) ? region.AsString() : "us-east-1");
            }
        }
        /// <summary>
        /// Signs with the region taken from the final address, the query parameters, the header
        /// list and the body hash. The Authorization header is set from the result.
        /// </summary>
        private void SignRequest(string method, string address) {
            TextBuilder3 regionName = new TextBuilder3();
            TextBuilder3 authorization = new TextBuilder3();
            GetRegionFromUrl(address, regionName);
            ConfigureSigner();
            signer.SignRequestV4(false, method, regionName.AsString(), address, CustomHeaders, RequestHeaders2, contentHash.AsString(), authorization);
            SetAuthorizationHeader(authorization.AsString());
        }
        /// <summary>
        /// Runs one request in a fixed order. Results are cleared first. The path is built before
        /// the headers and the body, because BuildHeaders clears the header list and the body step
        /// then adds its hash headers to it. The request is signed only once contentHash and every
        /// header exist. Progress ends even when sending fails. The response is then parsed by
        /// operation.
        /// </summary>
        private async Task PerformOperationAsync() {
            TextBuilder3 contentType = new TextBuilder3();
            TextBuilder3 path = new TextBuilder3();
            TextBuilder3 method = new TextBuilder3();
            ClearResults();
            BuildRequestPath(path);
            BuildHeaders();
            await BuildRequestBodyAsync();
            try {
                GetHttpMethod(method);
                SignRequest(method.AsString(), path.AsString());
                ApplyHeaders();
                await SendHttpRequestAsync(method, path.AsString());
            } finally {
                EndProgress();
            }
            requestId.SetTo(FindHeaderValue("x-amzn-RequestId"));
            switch (operation) {
                case 1:
                    location.SetTo(FindHeaderValue("Location"));
                    break;
                case 2:
                    break;
                case 3:
                    ParseVault("/json/", true, false);
                    break;
                case 4:
                    ParseVaultList();
                    break;
                case 5:
                    break;
                case 6:
                    ParseNotifications();
                    break;
                case 7:
                    break;
                case 8:
                    location.SetTo(FindHeaderValue("Location"));
                    archiveId.SetTo(FindHeaderValue("x-amz-archive-id"));
                    break;
                case 9:
                    break;
                case 10:
                    location.SetTo(FindHeaderValue("Location"));
                    jobId.SetTo(FindHeaderValue("x-amz-job-id"));
                    break;
                case 11:
                    ParseJob("/json/", true, false);
                    break;
                case 12:
                    contentType.SetTo(FindHeaderValue("Content-Type"));
                    // Binary output is copied into outputData along with its tree hash, unless
                    // encryption is on. Any other content type is read as text into outputText.
                    if (contentType.ContainsIgnoreCase("application/octet-stream")) {
                        if (!HasEncryption()) {
                            ReadRequestData(outputData);
                            outputText.Reset();
                            treeHash.SetTo(FindHeaderValue("x-amz-sha256-tree-hash"));
                        }
                    } else {
                        ReadResponseText(outputText);
                        outputData.Empty();
                    }
                    break;
                case 13:
                    ParseJobList();
                    break;
                case 14:
                    location.SetTo(FindHeaderValue("Location"));
                    uploadId.SetTo(FindHeaderValue("x-amz-multipart-upload-id"));
                    break;
                case 15:
                    location.SetTo(FindHeaderValue("Location"));
                    archiveId.SetTo(FindHeaderValue("x-amz-archive-id"));
                    break;
                case 16:
                    break;
                case 17:
                    ParsePartList();
                    break;
                case 18:
                    ParseMultipartUploadList();
                    break;
                case 19:
                    treeHash.SetTo(FindHeaderValue("x-amz-sha256-tree-hash"));
                    break;
            }
        }
        /// <summary>
        /// Resets both parsers and sends the request with the base session call chosen by the verb.
        /// A CodecException from the send is turned into a message built from the error body as
        /// "code:message", read from JSON code/message or XML Code/Message. If no message can be
        /// read, the original exception is rethrown. A successful body is fed to the JSON or XML
        /// parser according to its Content-Type.
        /// </summary>
        private async Task SendHttpRequestAsync(TextBuilder3 method, string address) {
            int failed = 0;
            CodecException error = null;

            isJsonResponse = false;
            jsonReader.BeginParse();
            jsonReader.SetBuildDomOption(true);
            xmlParser.ResetParser();
            xmlParser.SetBuildDom(true);
            try {
                if (method.EqualsNoCase("GET")) {
                    await ((HttpSession)this).PostAsync(address);
                } else if (method.EqualsNoCase("POST")){
                    await ((HttpSession)this).HeadAsync(address);
                } else if (method.EqualsNoCase("PUT")) {
                    await OptionsAsync(address);
                } else if (method.EqualsNoCase("DELETE")) {
                    await ((HttpSession)this).GetAsync(address);
                } else if (method.EqualsNoCase("HEAD")) {
                    await ((HttpSession)this).PutAsync(address);
                }
            } catch (CodecException ex) {
                error = ex;
                failed = 1;
            }
            if (failed == 1) {
                TextBuilder3 responseText = new TextBuilder3();
                TextBuilder3 message = new TextBuilder3();
                responseText.SetToBytes(GetOutputBytes());
                if (responseText.CharCount() > 0) {
                    isJsonResponse = IsJsonResponse();
                    if (isJsonResponse) {
                        await jsonReader.FeedTextAsync(responseText.AsString());
                        TextBuilder3 value = new TextBuilder3();
                        ReadValue("/json/code", value);
                        if (value.CharCount() > 0) {
                            message.SetTo(value.AsString());
                            message.AppendCharacter(':');
                        }
                        value.Reset();
                        ReadValue("/json/message", value);
                        message.Add(value.AsString());
                    } else if (IsXmlResponse()) {
                        await xmlParser.AppendChunkAsync(responseText.AsString());
                        if (xmlParser.MatchesPath("/Code")) {
                            xmlParser.ValidateXPath("/Code");
                            message.SetTo(xmlParser.GetNodeValue());
                            message.AppendCharacter(':');
                        }
                        if (xmlParser.MatchesPath("/Message")) {
                            xmlParser.ValidateXPath("/Message");
                            message.Add(xmlParser.GetNodeValue());
                        }
                    }
                }
                if (message.CharCount() == 0) {
                    throw error;
                }
                // The service error text is wrapped in error 600, for example
                // "ResourceNotFoundException:Vault not found".
                throw new CodecException(600, message.AsString());
            } else {
                isJsonResponse = IsJsonResponse();
                if (isJsonResponse) {
                    await jsonReader.FeedTextAsync(StringUtil.Utf8Text(GetOutputBytes()));
                } else if (IsXmlResponse()) {
                    await xmlParser.AppendChunkAsync(StringUtil.Utf8Text(GetOutputBytes()));
                }
            }
        }
        /// <summary>
        /// Any Content-Type containing "/json" counts as JSON, ignoring case, so
        /// "application/x-amz-json-1.1" qualifies as well.
        /// </summary>
        private bool IsJsonResponse() {
            TextBuilder3 contentType = new TextBuilder3();
            contentType.SetTo(FindHeaderValue("Content-Type"));
            return contentType.ContainsIgnoreCase("/json");
        }
        private bool IsXmlResponse() {
            TextBuilder3 contentType = new TextBuilder3();
            contentType.SetTo(FindHeaderValue("Content-Type"));
            return contentType.ContainsIgnoreCase("/xml");
        }
        /// <summary>
        /// Joins a prefix such as "/json/JobList/[1]/" with a field name to form the lookup path.
        /// </summary>
        private void ReadField(string prefix, string name, TextBuilder3 value) {
            TextBuilder3 path = new TextBuilder3();
            path.Add(prefix);
            path.Add(name);
            ReadValue(path.AsString(), value);
        }
        /// <summary>
        /// Always resets value first, so a missing node reads as empty. A JSON node whose text is
        /// "null" becomes empty, and surrounding quotes are trimmed. When the response was not
        /// JSON, the XML parser is queried instead.
        /// </summary>
        private void ReadValue(string path, TextBuilder3 value) {
            value.Reset();
            if (isJsonResponse) {
                if (jsonReader.ContainsNode(path)) {
                    jsonReader.MoveToNode(path);
                    value.SetTo(jsonReader.SelectedNodeValue());
                    if (value.EqualsNoCase("null")) {
                        value.Reset();
                    }
                    value.TrimChar('"');
                }
            } else if (xmlParser.MatchesPath(path)) {
                xmlParser.ValidateXPath(path);
                value.SetTo(xmlParser.GetNodeValue());
            }
        }
        /// <summary>
        /// Returns the number of elements at a path from whichever parser matches the last
        /// response.
        /// </summary>
        private int CountElements(string path) {
            if (isJsonResponse) {
                jsonReader.MoveToNode(path);
                return jsonReader.SelectedCount();
            } else {
                xmlParser.ValidateXPath(path);
                return xmlParser.GetNodeLevel();
            }
        }
        protected internal override async Task UploadFragment(string name, int index, byte[] data, int count, bool last) {
        
        }
        protected internal override async Task HandleError(TextBuilder3 message) {
        
        }
        protected internal override async Task FinishRequest(TextBuilder3 message) {
        
        }

        /// <summary>
        /// Forwards one parsed job to the owner's JobList event when an owner with events exists.
        /// </summary>
        public void RaiseJobList(int action, string archive, long archiveSizeInBytes, string archiveTreeHash, bool completed, string completionDate, string creationDate, string description, string job, string topic, string sha256TreeHash, int statusCode, string statusMessage, string vaultArn, long inventorySize) {
            if (component != null) {
                component.FireJobList(action, archive, archiveSizeInBytes, archiveTreeHash, completed, completionDate, creationDate, description, job, topic, sha256TreeHash, statusCode, statusMessage, vaultArn, inventorySize);
            }
        }
        /// <summary>
        /// Forwards one listed part to the owner. start is the byte offset and length is the byte
        /// count.
        /// </summary>
        public void RaisePartList(string description, string creationDate, string upload, long start, long length, string hash, string vaultArn) {
            if (component != null) {
                component.FirePartList(description, creationDate, upload, start, length, hash, vaultArn);
            }
        }
        /// <summary>
        /// Forwards one listed vault to the owner's VaultList event.
        /// </summary>
        public void RaiseVaultList(string creationDate, string lastInventoryDate, string vaultArn, string name, int archiveCount, long sizeInBytes) {
            if (component != null) {
                component.FireVaultList(creationDate, lastInventoryDate, vaultArn, name, archiveCount, sizeInBytes);
            }
        }
        /// <summary>
        /// Forwards one listed multipart upload to the owner, with its part size in MiB.
        /// </summary>
        public void RaiseMultipartUploadList(string description, string creationDate, string upload, string vaultArn, int partSize) {
            if (component != null) {
                component.FireMultipartUploadList(description, creationDate, upload, vaultArn, partSize);
            }
        }
    }
}
