/*
 * Drives an Amazon Glacier REST client on top of an HTTP base class: each public operation stores
 * its arguments in fields, sets an operation code and calls DoRequest. DoRequest runs a fixed
 * pipeline: ClearResults, BuildUrl, BuildHeaders, BuildBody, signing through the RequestSigner,
 * ApplyHeaders and ExecuteRequest. It then copies response headers, or parses the JSON or XML
 * body, into the jobs, vaults, parts, uploads and notification fields. Every builder and parser
 * reads the shared operation code, so the fields hold the state of one request at a time. Uploads
 * carry SHA-256 tree hashes over 1 MiB chunks, and multipart uploads keep running part digests and
 * a total length that the completion request turns into the archive hash and size.
 */
using System;
using System.Windows.Forms;
using CloudStorage2;

namespace CloudStorage2
{
	/// <summary>
	/// Request inputs, paging markers and parsed results live in fields that persist between calls,
	/// so the marker and list left by one listing call feed the next paged call of the same kind.
	/// </summary>
	internal sealed class GlacierClient : IEngineOptions
    {
        /// <summary>
        /// Events reach the owner only when it implements IJobListEvents; otherwise events stays
        /// null and every Raise method does nothing. The signer is created before ResetState
        /// because ResetState ends by calling ConfigureSigner.
        /// </summary>
        public GlacierClient(object owner, object context): base(owner, context)
        {
            if (owner is IJobListEvents) events = (IJobListEvents)owner;
            signer = new RequestSigner(context);
            xmlParser = new MarkupParser(null, this);
            jsonReader = new JsonResponseReader(null, this);
            ResetState();
        }
        /// <summary>
        /// Restores every setting and result to its default; ResetConnectionState also runs it.
        /// Region is set through Head so the URL is rebuilt for us-east-1 over HTTPS, and the
        /// signer is configured last with the now empty keys.
        /// </summary>
        private void ResetState()
        {
            statusFilter = 0;
            completionFilter = 0;
            operation = 0;
            jobType = 0;
            partNumber = 0;
            // A limit of 1000 is the same as no limit: BuildUrl sends a limit query parameter only
            // for values from 1 to 999.
            maxVaultResults = 1000;
            maxJobResults = 1000;
            maxPartResults = 1000;
            maxUploadResults = 1000;
            // Format 0 maps to JSON in GetInventoryFormatText.
            this.inventoryFormat = 0;
            // partSize counts MiB; BuildHeaders and BuildBody multiply it by 1024 * 1024, so 1
            // means 1048576 bytes.
            partSize = 1;
            uploadLength = 0;
            // useHttps has to be set before Head runs, because Head's UpdateUrl call reads it to
            // choose the scheme.
            useHttps = true;
            isJson = false;

            jobs.Clear();
            uploads.Clear();
            parts.Clear();
            vaults.Clear();

            notifications.Reset();

            requestId.Reset();
            contentBytes.Empty();
            contentText.Reset();
            vaultMarker.Reset();
            jobMarker.Reset();
            partMarker.Reset();
            uploadMarker.Reset();
            archiveId.Reset();
            snsTopic.Reset();
            vaultName.Reset();
            vaultDescription.Reset();
            responseTreeHash.Reset();
            uploadId.Reset();
            jobId.Reset();
            retrievalByteRange.Reset();
            outputByteRange.Reset();
            jobDescription.Reset();
            this.location.Reset();
            otherHeaders.Reset();
            accessKey.Reset();
            secretKey.Reset();

            // Head also rebuilds the URL, so any URL set before the reset is replaced by the
            // default endpoint.
            this.Head("us-east-1");
            SetOutBufferSize(64000);
            SetFollowRedirects(1);

            ConfigureSigner();
        }

		/// <summary>
		/// Returns the stored access key; ConfigureSigner passes this value to the signer as the
		/// access key.
		/// </summary>
		public string ThrowPendingErrors()
        {
            return accessKey.AsString();
        }
        /// <summary>
        /// Stores the access key without surrounding white space; the signer picks it up at the
        /// next ConfigureSigner call, which SignRequest makes before every request.
        /// </summary>
        public void SetLabel(string value)
        {
            accessKey.SetTo(value);
            accessKey.TrimWhiteSpace();
        }
        /// <summary>
        /// Returns contentBytes, which holds data set for upload or the binary output from
        /// GetJobOutput.
        /// </summary>
        public byte[] IsMonoRuntime()
        {
            return contentBytes.ToBytes();
        }
        /// <summary>
        /// This content is used by ReadContent only when there is no UploadStream and LocalFilePath
        /// is empty.
        /// </summary>
        public void SetData(byte[] value)
        {
            contentBytes.SetContent(value);
        }
        public void SetArchiveBytes(byte[] value) { SetData(value); }
        /// <summary>
        /// Returns the base URL that BuildUrl starts from when it builds each request address.
        /// </summary>
        public string GetSyncRoot()
        {
            return url.AsString();
        }
        public void Delete(string value)
        {
            url.SetTo(value);
            url.Strip();
            if (url.HasSuffix("/")) { url.KeepRange(0, url.CharCount()-1); }
        }
        /// <summary>
        /// Returns contentText as Latin-1 bytes; GetJobOutput fills contentText only for responses
        /// whose Content-Type lacks application/octet-stream.
        /// </summary>
        public byte[] IsAbsoluteTimeout()
        {
            return ByteArrayHelper.Latin1Bytes(contentText.AsString());
        }

        /// <summary>
        /// Returns the jobs list, filled page by page by ListJobs or replaced by the single job
        /// from DescribeJob.
        /// </summary>
        public ObjectList GetTls13KeyShareGroups()
        {
            return jobs;
        }

        /// <summary>
        /// A non-empty job marker means more job pages remain; BuildUrl sends it as the marker
        /// parameter on the next ListJobs.
        /// </summary>
        public string IsUseMasterThread()
        {
            return jobMarker.AsString();
        }
        public string GetJobMarker() { return IsUseMasterThread(); }
        /// <summary>
        /// Sets the marker for the next ListJobs; clearing it restarts from the first page and
        /// makes ClearResults empty the job list even with AccumulatePages set.
        /// </summary>
        public void SetLocalCertName(string value)
        {
            jobMarker.SetTo(value);
        }
        /// <summary>
        /// Returns the marker left by the last ListMultipartUploads; it is sent on the next call of
        /// that kind.
        /// </summary>
        public string IsMacOSX()
        {
            return uploadMarker.AsString();
        }
        /// <summary>
        /// Clearing this marker restarts the upload listing and lets ClearResults empty the uploads
        /// list.
        /// </summary>
        public void SetUploadMarker(string value)
        {
            uploadMarker.SetTo(value);
        }

        /// <summary>
        /// Returns the uploads list filled by ListMultipartUploads.
        /// </summary>
        public ObjectList GetLabel()
        {
            return uploads;
        }

        /// <summary>
        /// Returns the notification settings filled by GetVaultNotifications and read by
        /// SetVaultNotifications.
        /// </summary>
        public LabeledIndex GetNtlmV2Enabled()
        {
            return notifications;
        }
        /// <summary>
        /// Replaces the settings object itself; SetVaultNotifications sends its label as SNSTopic
        /// and its index as the Events list, and later resets act on this same object.
        /// </summary>
        public void SetNotificationConfig(LabeledIndex value)
        {
            notifications = value;
        }

        /// <summary>
        /// Returns the extra header text exactly as stored.
        /// </summary>
        public string GetRawHeaders()
        {
            return otherHeaders.AsString();
        }
        /// <summary>
        /// Stores extra request headers as CRLF-separated lines; BuildHeaders parses this text
        /// again on every request.
        /// </summary>
        public void ParseInt(string value)
        {
            otherHeaders.SetTo(value);
        }

        /// <summary>
        /// Returns the marker left by the last ListParts; non-empty means more parts remain.
        /// </summary>
        public string GetPartMarker()
        {
            return partMarker.AsString();
        }
        /// <summary>
        /// Clearing this marker restarts the part listing and lets ClearResults empty the parts
        /// list.
        /// </summary>
        public void SetPartMarker(string value)
        {
            partMarker.SetTo(value);
        }

        /// <summary>
        /// Parts from ListParts; when this list has entries, completing an upload takes sizes and
        /// hashes from it instead of the digests gathered by UploadPart.
        /// </summary>
        public ObjectList GetParts()
        {
            return parts;
        }

        /// <summary>
        /// Returns the region used to build the endpoint; signing instead reads the region from the
        /// request address.
        /// </summary>
        public string GetRegion()
        {
            return region.AsString();
        }
        /// <summary>
        /// Empty text becomes us-east-1 and "eu" in any case becomes eu-west-1; the URL is then
        /// rebuilt, replacing any custom URL set before.
        /// </summary>
        public void Head(string value)
        {
            region.SetTo(value);
            region.TrimSpaces();
            if (region.CharCount() == 0) { region.SetTo("us-east-1"); } else if (region.EqualsIgnoreCase("eu")) { region.SetTo("eu-west-1"); }
            UpdateUrl();
        }
        public string GetSecretKey()
        {
            return secretKey.AsString();
        }
        /// <summary>
        /// Stores the secret key without surrounding white space; it reaches the signer on the next
        /// request through ConfigureSigner.
        /// </summary>
        public void SetSecretKey(string value)
        {
            secretKey.SetTo(value);
            secretKey.TrimWhiteSpace();
        }

        public bool IsUsingHttps()
        {
            return useHttps;
        }
        /// <summary>
        /// Switches the scheme between https and http and rebuilds the URL from the region, so a
        /// custom URL set earlier is lost.
        /// </summary>
        public void SetAbsoluteTimeout(bool value)
        {
            useHttps = value;
            UpdateUrl();
        }

        /// <summary>
        /// Returns the vaults list, filled by ListVaults or replaced by DescribeVault.
        /// </summary>
        public ObjectList GetVaults()
        {
            return vaults;
        }

        /// <summary>
        /// Returns the marker left by the last ListVaults; non-empty means more vault pages remain.
        /// </summary>
        public string GetVaultMarker()
        {
            return vaultMarker.AsString();
        }
        /// <summary>
        /// Clearing this marker restarts the vault listing and lets ClearResults empty the vaults
        /// list.
        /// </summary>
        public void SetVaultMarker(string value)
        {
            vaultMarker.SetTo(value);
        }

        /// <summary>
        /// Resets the base connection first and then this client's fields, so its defaults are
        /// applied last.
        /// </summary>
        public override void ResetConnectionState()
        {
            base.ResetConnectionState();
            ResetState();
        }

        /// <summary>
        /// A query returns the current value as text; a set stores the value and returns empty
        /// text. Names not matched here, and the query-only names when set, fall through to the
        /// base class.
        /// </summary>
        protected internal override string ApplyConfigProperty(ConfigEntry entry)
        {
            if (entry.HasName("RequestId") && entry.IsQuery())
            {
                return requestId.AsString();
            }
            else if (entry.HasName("LocationURI") && entry.IsQuery())
            {
                return this.location.AsString();
            }
            else if (entry.HasName("IsVaultPaged") && entry.IsQuery())
            {
                // Each paged flag is "True" when its marker is non-empty, the same test as the Has
                // methods below.
                return HasVaults() ? "True" : "False";
            }
            else if (entry.HasName("IsJobPaged") && entry.IsQuery())
            {
                return HasJobs() ? "True" : "False";
            }
            else if (entry.HasName("IsPartPaged") && entry.IsQuery())
            {
                return HasParts() ? "True" : "False";
            }
            else if (entry.HasName("IsMultipartUploadPaged") && entry.IsQuery())
            {
                return HasUploads() ? "True" : "False";
            }
            else if (entry.HasName("MaxListVaultResults"))
            {
                // Set values are stored as given; only values from 1 to 999 reach the request as a
                // limit parameter.
                if (entry.IsQuery()) return maxVaultResults.ToString() ?? ""; else { maxVaultResults = entry.AsInt(); return ""; }
            }
            else if (entry.HasName("MaxListJobResults"))
            {
                if (entry.IsQuery()) return maxJobResults.ToString() ?? ""; else { maxJobResults = entry.AsInt(); return ""; }
            }
            else if (entry.HasName("MaxListPartResults"))
            {
                if (entry.IsQuery()) return maxPartResults.ToString() ?? ""; else { maxPartResults = entry.AsInt(); return ""; }
            }
            else if (entry.HasName("MaxListMultipartUploadResults"))
            {
                if (entry.IsQuery()) return maxUploadResults.ToString() ?? ""; else { maxUploadResults = entry.AsInt(); return ""; }
            }
            else if (entry.HasName("JobRetrievalByteRange"))
            {
                if (entry.IsQuery()) return retrievalByteRange.AsString(); else { retrievalByteRange.SetTo(entry.Value()); return ""; }
            }
            else if (entry.HasName("JobOutputByteRange"))
            {
                if (entry.IsQuery()) return outputByteRange.AsString(); else { outputByteRange.SetTo(entry.Value()); return ""; }
            }
            else if (entry.HasName("JobDescription"))
            {
                if (entry.IsQuery()) return jobDescription.AsString(); else { jobDescription.SetTo(entry.Value()); return ""; }
            }
            else if (entry.HasName("JobInventoryFormat"))
            {
                // 0 sends Format JSON and 1 sends CSV on inventory jobs; any other value sends an
                // empty Format.
                if (entry.IsQuery()) return this.inventoryFormat.ToString() ?? ""; else { this.inventoryFormat = entry.AsInt(); return ""; }
            }
            else if (entry.HasName("PartSize"))
            {
                // Given in MiB: 4 yields an x-amz-part-size header of 4194304 on
                // InitiateMultipartUpload and 4 MiB offsets in UploadPart.
                if (entry.IsQuery()) return partSize.ToString() ?? ""; else { partSize = entry.AsInt(); return ""; }
            }
            else if (entry.HasName("JobCompletionFilter"))
            {
                // 1 sends completed=true, 2 sends completed=false, and other values send no
                // completed parameter.
                if (entry.IsQuery()) return completionFilter.ToString() ?? ""; else { completionFilter = entry.AsInt(); return ""; }
            }
            else if (entry.HasName("JobStatusFilter"))
            {
                // 1 to 3 send statuscode InProgress, Succeeded or Failed; other values send no
                // statuscode parameter.
                if (entry.IsQuery()) return statusFilter.ToString() ?? ""; else { statusFilter = entry.AsInt(); return ""; }
            }
            else if (entry.HasName("URL"))
            {
                // Setting URL goes through Delete, which trims the text and removes a trailing
                // slash.
                if (entry.IsQuery()) return this.GetSyncRoot(); else { Delete(entry.Value()); return ""; }
            }
            else if (entry.HasName("RawRequest") || entry.HasName("FullRequest"))
            {
                // Querying needs the transferred request to be kept, otherwise error 602 is
                // thrown; the text is the sent header bytes followed by the request body, both
                // read as Latin-1.
                if (!HasTransferredRequest()) throw new CryptoException(602, "You must set TransferredRequest to On first.");
                if (entry.IsQuery()) return ByteArrayHelper.Latin1Text(sentHeaderBytes) + ByteArrayHelper.Latin1Text(transferredRequest.GetBytes()); else return "";
            }
            else if (entry.HasName("RawResponse") || entry.HasName("FullResponse"))
            {
                // Joins status line, response headers and body with CRLF, decoding the body as
                // UTF-8.
                if (entry.IsQuery()) return GetStatusLine() + "\r\n" + GetResponseHeadersText() + "\r\n" + ByteArrayHelper.Utf8Text(((HttpClientImpl)this).GetResponseBytes()); else return "";
            }
            else if (entry.HasName("LastCanonicalRequest") && entry.IsQuery())
            {
                // Both signer values reflect the last SignRequest call and are empty until a
                // request has been signed.
                return signer.LastCanonicalRequest();
            }
            else if (entry.HasName("LastStringToSign") && entry.IsQuery())
            {
                return signer.LastStringToSign();
            }
            else return base.ApplyConfigProperty(entry);
        }

        /// <summary>
        /// Sends DELETE on the multipart upload path; the vault name and upload id are stored
        /// before validation, so a rejected name still replaces the stored values.
        /// </summary>
        public void AbortMultipartUpload(string vault, string upload)
        {
            operation = 16;
            vaultName.SetTo(vault);
            uploadId.SetTo(upload);
            ValidateVaultName(vault);
            DoRequest();
        }

        /// <summary>
        /// Completes a multipart upload with a POST to the upload path, sending x-amz-archive-size
        /// and the tree hash built from the part digests, and returns the x-amz-archive-id header.
        /// It works after UploadPart calls following InitiateMultipartUpload, or after ListParts
        /// has filled the parts list.
        /// </summary>
        public string CompareOrdinal(string vault, string upload)
        {
            string result = "";
            operation = 15;
            vaultName.SetTo(vault);
            uploadId.SetTo(upload);
            ValidateVaultName(vault);

            // Must run before DoRequest, because BuildHeaders computes the tree hash and size from
            // partHashes and uploadLength.
            CollectPartHashes();

            DoRequest();
            result = archiveId.AsString();
            return result;
        }

        /// <summary>
        /// Type 0 builds an archive-retrieval body with the archive id and an optional
        /// RetrievalByteRange; type 1 builds inventory-retrieval with Format; other types send an
        /// empty body. Returns the x-amz-job-id header.
        /// </summary>
        public string InitiateJob(string vault, int type, string archive, string topic)
        {
            string result = "";
            operation = 10;
            jobType = type;
            vaultName.SetTo(vault);
            archiveId.SetTo(archive);
            snsTopic.SetTo(topic);
            ValidateVaultName(vault);
            DoRequest();
            result = jobId.AsString();
            return result;
        }

        /// <summary>
        /// Sends PUT on the vault path; the Location response header is kept for the LocationURI
        /// query.
        /// </summary>
        public void CreateVault(string vault)
        {
            operation = 1;
            vaultName.SetTo(vault);
            ValidateVaultName(vault);
            DoRequest();
        }

        /// <summary>
        /// Sends DELETE on the archive path built from the vault name and archive id.
        /// </summary>
        public void DeleteArchive(string vault, string archive)
        {
            operation = 9;
            vaultName.SetTo(vault);
            archiveId.SetTo(archive);
            ValidateVaultName(vault);
            DoRequest();
        }

        /// <summary>
        /// Sends DELETE on the vault's notification-configuration path; ClearResults resets the
        /// stored notifications beforehand.
        /// </summary>
        public void SetSslServerCaCerts(string vault)
        {
            operation = 7;
            vaultName.SetTo(vault);
            ValidateVaultName(vault);
            DoRequest();
        }

        /// <summary>
        /// Sends DELETE on the vault path itself.
        /// </summary>
        public void GetStringLength(string vault)
        {
            operation = 2;
            vaultName.SetTo(vault);
            ValidateVaultName(vault);
            DoRequest();
        }

        /// <summary>
        /// Fetches one job by id; ClearResults empties the jobs list, so afterwards it holds only
        /// this job and no event is raised.
        /// </summary>
        public void DescribeJob(string vault, string job)
        {
            operation = 11;
            vaultName.SetTo(vault);
            jobId.SetTo(job);
            ValidateVaultName(vault);
            DoRequest();
        }

        /// <summary>
        /// Downloads job output, limited by JobOutputByteRange when set through a bytes= Range
        /// header. Binary results go to contentBytes with the response tree hash, and other content
        /// types go to contentText.
        /// </summary>
        public void GetJobOutput(string vault, string job)
        {
            operation = 12;
            vaultName.SetTo(vault);
            jobId.SetTo(job);
            ValidateVaultName(vault);

            // The transfer starts before the request, and AbortTransfer runs afterwards even when
            // DoRequest throws.
            StartDownload(true);
            contentBytes.Empty();
            try { DoRequest(); } finally { this.AbortTransfer(); }

            TextBuffer contentType = new TextBuffer();
            contentType.SetTo(ResponseHeader("Content-Type"));
            // Only a Content-Type containing application/octet-stream counts as binary; every
            // other type is handled as text.
            bool isText = !contentType.ContainsIgnoreCase("application/octet-stream");
            if (!isText)
            {
                // Reading the tree hash here also covers GetMaxRevisionResults() being true, where
                // DoRequest skips it.
                responseTreeHash.SetTo(ResponseHeader("x-amz-sha256-tree-hash"));
            }

            // With no output file name and no output stream, the content is dropped only when
            // LocalFilePath.CharCount() is positive.
            if (DownloadTempFile.CharCount()==0 && DownloadStream == null)
            {
                if (LocalFilePath.CharCount() > 0)
                {
                    // After CreateLocalFile the in-memory copy of the matching kind is cleared.
                    this.CreateLocalFile();
                    if (isText) { contentText.Reset(); } else { contentBytes.Empty(); }
                }
            }

            // With DownloadTempFile set, both content fields are cleared, E is called with that
            // path and contentBytes, the path goes to SetParentsQuery, and DownloadTempFile is
            // cleared so the next download starts without it.
            if (DownloadTempFile.CharCount() > 0)
            {
                contentBytes.Empty();
                contentText.Reset();
                this.E(DownloadTempFile.AsString(), false, contentBytes, null);
                SetParentsQuery(DownloadTempFile.AsString());
                DownloadTempFile.Reset();
            }
        }

        /// <summary>
        /// Sends GET on the notification-configuration path; ParseNotifications fills the
        /// notifications object from the response.
        /// </summary>
        public void GetVaultNotifications(string vault)
        {
            operation = 6;
            vaultName.SetTo(vault);
            ValidateVaultName(vault);
            DoRequest();
        }

        /// <summary>
        /// Sends GET on the vault path; the vaults list is replaced by this one vault and no event
        /// is raised.
        /// </summary>
        public void DescribeVault(string vault)
        {
            operation = 3;
            vaultName.SetTo(vault);
            DoRequest();
        }

        /// <summary>
        /// Lists jobs filtered by JobCompletionFilter, JobStatusFilter, the job marker and
        /// MaxListJobResults; each job found raises a JobList event.
        /// </summary>
        public void ListJobs(string vault)
        {
            operation = 13;
            vaultName.SetTo(vault);
            ValidateVaultName(vault);
            DoRequest();
        }

        /// <summary>
        /// Lists in-progress multipart uploads page by page using the upload marker; each upload
        /// raises an event.
        /// </summary>
        public void ListMultipartUploads(string vault)
        {
            operation = 18;
            vaultName.SetTo(vault);
            ValidateVaultName(vault);
            DoRequest();
        }

        /// <summary>
        /// Lists the parts of one upload; the result also overwrites PartSize and fills the parts
        /// list used on completion.
        /// </summary>
        public void ListParts(string vault, string upload)
        {
            operation = 17;
            vaultName.SetTo(vault);
            uploadId.SetTo(upload);
            ValidateVaultName(vault);
            DoRequest();
        }

        /// <summary>
        /// Lists vaults using the vault marker and MaxListVaultResults; no vault name is needed.
        /// </summary>
        public void ListVaults()
        {
            operation = 4;
            DoRequest();
        }

        /// <summary>
        /// Sends PUT with a JSON body built from the notifications object; ValidateSnsTopic throws
        /// 202 before any request unless the label starts with arn:aws:sns.
        /// </summary>
        public void SetVaultNotifications(string vault)
        {
            operation = 5;
            vaultName.SetTo(vault);
            ValidateVaultName(vault);
            ValidateSnsTopic();
            DoRequest();
        }

        /// <summary>
        /// Starts a multipart upload with the current PartSize and description. The running length
        /// and digests are cleared and ClearResults empties the parts list, so later UploadPart
        /// calls accumulate afresh. Returns the x-amz-multipart-upload-id header.
        /// </summary>
        public string InitiateMultipartUpload(string vault, string description)
        {
            string result = "";
            operation = 14;

            uploadLength = 0;
            partHashes.Clear();

            vaultName.SetTo(vault);
            vaultDescription.SetTo(description);
            ValidateVaultName(vault);

            DoRequest();
            result = uploadId.AsString();
            return result;
        }

        /// <summary>
        /// Uploads a single archive: POST to the archives path with the description header and the
        /// content ReadContent chooses, returning the x-amz-archive-id header.
        /// </summary>
        public string SetCookie(string vault, string description)
        {
            string result = "";
            operation = 8;
            vaultName.SetTo(vault);
            vaultDescription.SetTo(description);
            ValidateVaultName(vault);
            DoRequest();
            result = archiveId.AsString();
            return result;
        }

        /// <summary>
        /// Uploads one part; BuildBody uses the part number as a zero-based index for the
        /// Content-Range offset and adds the part's length and digest to the running totals used on
        /// completion.
        /// </summary>
        public void UploadPart(string vault, string upload, int part)
        {
            // The check comes before any field changes, so a refused call leaves the previous
            // request state as it was.
            if (GetMaxRevisionResults())
            {
                throw new CryptoException(601, "Encryption is not supported for multipart uploads.");
            }
            
            operation = 19;
            partNumber = part;
            vaultName.SetTo(vault);
            uploadId.SetTo(upload);
            ValidateVaultName(vault);
            DoRequest();
        }

        /// <summary>
        /// Encodes a path segment with the signer's URI rules so the path sent matches the path
        /// signed; ExtraData is shared scratch overwritten on every call.
        /// </summary>
        private string UrlEncode(string value)
        {
            ExtraData.Reset();
            RequestSigner.UriEncodeTo(value, ExtraData);
            return ExtraData.AsString();
        }

        /// <summary>
        /// Concatenates the stored raw part digests in upload order and combines them into one hex
        /// tree hash; a different part order gives a different hash.
        /// </summary>
        private void ComputeCompleteTreeHash(TextBuffer result)
        {
            TextBuffer hashes = new TextBuffer();
            for (int i=0; i<partHashes.GetCount(); i++)
            {
                // Copies exactly the stored length of each digest, keeping every 32-byte value
                // whole.
                hashes.AppendUpTo(partHashes.GetText(i), partHashes.GetItemLength(i));
            }
            CombineTreeHashes(hashes, result, true);
        }

        /// <summary>
        /// Hashes the data in 1 MiB chunks and combines the chunk digests into a tree hash: 2.5 MiB
        /// of data gives three chunk digests for CombineTreeHashes. With hex false the raw 32-byte
        /// digest is returned, which UploadPart stores for completion; with true it is hex text for
        /// a header.
        /// </summary>
        private void ComputeTreeHash(TextBuffer data, TextBuffer result, bool hex)
        {
            TextBuffer remaining = new TextBuffer();
            TextBuffer chunkHashes = new TextBuffer();
            TextBuffer chunk = new TextBuffer();

            int chunkSize = 1048576;
            remaining.SetToStart(data.AsString(), data.CharCount());
            // For empty data no chunk is hashed and CombineTreeHashes works on an empty digest
            // list.
            while (remaining.CharCount()>0)
            {
                int length = remaining.CharCount()>chunkSize? chunkSize : remaining.CharCount();
                chunk.SetToStart(remaining.AsString(), length);
                // result serves as scratch for each chunk digest; CombineTreeHashes resets it
                // before writing the final value.
                RequestSigner.Sha256Of(chunk, result);
                chunkHashes.AppendUpTo(result.AsString(), result.CharCount());

                // The buffer is reset when the rest fit in this chunk; otherwise only the bytes
                // just hashed are dropped.
                if (length==remaining.CharCount()) { remaining.Reset(); } else { remaining.DropStart(length); }
            }

            CombineTreeHashes(chunkHashes, result, hex);
        }

        /// <summary>
        /// Each pass hashes adjacent 32-byte digests two at a time, and an odd last digest moves up
        /// unchanged, until one digest is left. With digests A, B and C the first pass gives H(AB)
        /// and C and the second gives H(H(AB)C). A single digest is returned as it is.
        /// </summary>
        private void CombineTreeHashes(TextBuffer hashes, TextBuffer result, bool hex)
        {
            TextBuffer level = new TextBuffer();
            TextBuffer next = new TextBuffer();
            TextBuffer pair = new TextBuffer();

            result.Reset();
            next.SetToStart(hashes.AsString(), hashes.CharCount());
            while (next.CharCount() > 32)
            {
                level.SetToStart(next.AsString(), next.CharCount());
                next.Reset();
                while (level.CharCount() >= 64)
                {
                    pair.SetToStart(level.AsString(), 64);
                    RequestSigner.Sha256Of(pair, result);
                    next.AppendUpTo(result.AsString(), result.CharCount());
                    if (64 == level.CharCount()) { level.Reset(); } else { level.DropStart(64); }
                }
                // Carries the odd leftover digest, or nothing, up to the next level.
                next.AppendUpTo(level.AsString(), level.CharCount());
            }
            // Hex output serves headers; raw output lets callers keep the digest for a later
            // combination.
            if (hex) { RequestSigner.HexOf(next, result); } else { result.SetToStart(next.AsString(), next.CharCount()); }
        }

        /// <summary>
        /// Rebuilds uploadLength and partHashes from the parts list: each part's range length is
        /// added and its hex tree hash converted to raw bytes. Parts 0-1048575 and 1048576-1572863
        /// give an archive size of 1572864. With an empty parts list the values from UploadPart are
        /// kept.
        /// </summary>
        private void CollectPartHashes()
        {
            if (parts.Count==0) return;
            uploadLength = 0;
            partHashes.Clear();
            for (int i=0; i<parts.Count; i++)
            {
                ArchiveEntry part = (ArchiveEntry)parts[i];
                TextBuffer hash = new TextBuffer();
                TextBuffer hexHash = new TextBuffer();
                // As stored by ParsePartList, GetTimestamp holds the range length and GetExtension
                // holds the hex tree hash.
                uploadLength += part.GetTimestamp();
                hexHash.SetTo(part.GetExtension());
                RequestSigner.FromHexText(hexHash, hash);
                partHashes.AddPrefix(hash.AsString(), hash.CharCount());
            }
        }

        /// <summary>
        /// Trims the notifications label and requires it to start with arn:aws:sns in any case,
        /// throwing 202 otherwise.
        /// </summary>
        private void ValidateSnsTopic()
        {
            TextBuffer topic = new TextBuffer();
            topic.SetTo(notifications.GetLabel());
            topic.TrimSpaces();
            if (!topic.StartsWithIgnoreCase("arn:aws:sns")) throw new CryptoException(202, "A valid SNS Topic must be set before attempting this operation.");
        }

        /// <summary>
        /// Accepts 1 to 255 characters of ASCII letters, digits, '.', '-' and '_'. Anything else
        /// throws 202 naming the first bad character, so "my vault" fails on the space.
        /// </summary>
        private void ValidateVaultName(string name)
        {
            if (name == null || ((CryptoBase)this).GetStringLength(name) == 0) throw new CryptoException(202, "Vault name cannot be empty.");
            if (((CryptoBase)this).GetStringLength(name) > 255) throw new CryptoException(202, "Vault name is too long (must be <= 255).");

            TextBuffer text = new TextBuffer();
            text.SetTo(name);
            for (int i=0; i<text.CharCount(); i++)
            {
                char ch = text.CharAtIndex(i);
                bool isDigit = ch>='0' && ch<='9';
                bool isLetter = (ch>='a' && ch<='z') || (ch>='A' && ch<='Z');
                switch (ch)
                {
                    case '.':
                    case '-':
                    case '_':
                        break;

                    default:
                        if (!isDigit && !isLetter)
                        {
                            TextBuffer message = new TextBuffer();
                            message.AppendText("Invalid character '"); message.AppendCharacter(ch);
                            message.AppendText("' present in vault name.");
                            throw new CryptoException(202, message.AsString());
                        }
                        break;
                }
            }
        }

        private void UpdateUrl()
        {
            TextBuffer address = new TextBuffer();
            address.SetTo("http"); if (useHttps) address.AppendCharacter('s');
            address.AppendText("://glacier.");
            // An empty region is set to us-east-1, so the host name always carries a region.
            if (region.CharCount() == 0) region.SetTo("us-east-1");
            address.AppendText(region.AsString());
            address.AppendText(".amazonaws.com");
            Delete(address.AsString());
        }

        /// <summary>
        /// Turns JobCompletionFilter into the completed query value; empty text makes BuildUrl send
        /// nothing.
        /// </summary>
        private string GetCompletionFilterText()
        {
            if (completionFilter == 1) { return "true"; }
            else if (completionFilter == 2) { return "false"; }
            else return "";
        }

        /// <summary>
        /// Maps 0 to JSON and 1 to CSV for the inventory job body.
        /// </summary>
        private string GetInventoryFormatText()
        {
            if (this.inventoryFormat == 0) return "JSON"; else if (this.inventoryFormat == 1) return "CSV"; else return "";
        }

        /// <summary>
        /// Maps the response StatusCode text to 1, 2 or 3, the same values JobStatusFilter uses;
        /// any other text, including empty, gives 0.
        /// </summary>
        private int ParseStatusCode(string status)
        {
            if (((CryptoBase)this).CompareOrdinal(status, "InProgress") == 0) return 1;
            else if (((CryptoBase)this).CompareOrdinal(status, "Succeeded") == 0) return 2;
            else if (((CryptoBase)this).CompareOrdinal(status, "Failed") == 0) return 3;
            else return 0;
        }

        /// <summary>
        /// The inverse of ParseStatusCode for the statuscode query parameter.
        /// </summary>
        private string GetStatusFilterText()
        {
            if (statusFilter == 1) { return "InProgress"; }
            else if (statusFilter == 2) { return "Succeeded"; }
            else if (statusFilter == 3) { return "Failed"; }
            else return "";
        }

        /// <summary>
        /// ArchiveRetrieval and unrecognised actions both give 0 and InventoryRetrieval gives 1,
        /// the same values InitiateJob takes as job type.
        /// </summary>
        private int ParseAction(string action)
        {
            if (((CryptoBase)this).CompareOrdinal(action, "ArchiveRetrieval") == 0) return 0;
            else if (((CryptoBase)this).CompareOrdinal(action, "InventoryRetrieval") == 0) return 1;
            else return 0;
        }

        /// <summary>
        /// Looks for the two event names anywhere in the text, ignoring case: only the archive
        /// event gives 1, only the inventory event gives 2, and both or neither give 0.
        /// </summary>
        private int ParseEvents(string events)
        {
            TextBuffer text = new TextBuffer();
            text.SetTo(events);
            text.TrimSpaces();
            bool hasArchive = text.ContainsIgnoreCase("archiveretrievalcompleted");
            bool hasInventory = text.ContainsIgnoreCase("inventoryretrievalcompleted");

            if (hasArchive && !hasInventory) return 1;
            else if (!hasArchive & hasInventory) return 2;
            else if (hasArchive & hasInventory) return 0;
            else return 0;
        }

        /// <summary>
        /// The inverse of ParseEvents: 1 and 2 give one event and 0 or any other value gives both,
        /// so a read followed by a write keeps the setting.
        /// </summary>
        private string FormatEvents(int events)
        {
            switch (events)
            {
                case 1: return "[\"ArchiveRetrievalCompleted\"]";
                case 2: return "[\"InventoryRetrievalCompleted\"]";
                case 0: default: return "[\"ArchiveRetrievalCompleted\", \"InventoryRetrievalCompleted\"]";
            }
        }

        /// <summary>
        /// Computes the inclusive length of a "start-end" range: for "0-1048575" the text after the
        /// dash parses to 1048575, the start is 0, and the result is 1048576.
        /// </summary>
        private long GetRangeLength(string range)
        {
            TextBuffer text = new TextBuffer();
            text.SetTo(range);
            int dash = text.IndexOfText("-");
            // With no dash, or a dash in first place, the text stays as it is and is parsed whole.
            if (dash>0) { text.DropStart(dash+1); }

            long end = text.ParseLong();
            long start = GetRangeStart(range);
            return end-start+1;
        }

        /// <summary>
        /// Keeps the text before the dash and parses it, so "1048576-2097151" gives 1048576.
        /// </summary>
        private long GetRangeStart(string range)
        {
            TextBuffer text = new TextBuffer();
            text.SetTo(range);
            int dash = text.IndexOfText("-");
            if (dash>0) { text.KeepRange(0, dash); }
            return text.ParseLong();
        }

        /// <summary>
        /// Resets the signer and loads the current access and secret keys for the glacier service;
        /// SignRequest calls it before each signature, so key changes apply to the next request.
        /// </summary>
        private void ConfigureSigner()
        {
            signer.Reset();
            signer.SetCredentials(ThrowPendingErrors(), GetSecretKey(), "glacier");
        }

        /// <summary>
        /// Same marker test as the IsJobPaged query: true while more job pages remain.
        /// </summary>
        public bool HasJobs()
        {
            return jobMarker.CharCount() > 0;
        }

        /// <summary>
        /// True while the upload listing has more pages.
        /// </summary>
        public bool HasUploads()
        {
            return uploadMarker.CharCount() > 0;
        }

        /// <summary>
        /// True while the part listing has more pages.
        /// </summary>
        public bool HasParts()
        {
            return partMarker.CharCount() > 0;
        }

        /// <summary>
        /// True while the vault listing has more pages.
        /// </summary>
        public bool HasVaults()
        {
            return vaultMarker.CharCount() > 0;
        }

        /// <summary>
        /// Reads the marker first, then each JobList element by 1-based index in paths such as
        /// /json/JobList/[1]/, adding each job without clearing and raising a JobList event for it.
        /// </summary>
        private void ParseJobList()
        {
            TextBuffer path = new TextBuffer();
            ReadValue("/json/Marker", jobMarker);
            for (int count=GetElementCount("/json/JobList"), i=0; i<count; i++)
            {
                path.SetTo("/json/JobList/");
                path.AppendText("["); path.AppendInteger(i + 1); path.AppendText("]/");
                ParseJob(path.AsString(), false, true);
            }

        }

        /// <summary>
        /// Reads one job's fields under path into a ServerSettings entry, mapping Action and
        /// StatusCode to numbers; Completed is true only for the exact text true. clear empties the
        /// list first, which DescribeJob uses, and missing fields read as empty text.
        /// </summary>
        private void ParseJob(string path, bool clear, bool fireEvent)
        {
            if (clear) jobs.Clear();

            ServerSettings job = new ServerSettings();
            TextBuffer action = new TextBuffer();
            TextBuffer archive = new TextBuffer();
            TextBuffer archiveSize = new TextBuffer();
            TextBuffer archiveHash = new TextBuffer();
            TextBuffer completed = new TextBuffer();
            TextBuffer completionDate = new TextBuffer();
            TextBuffer creationDate = new TextBuffer();
            TextBuffer inventorySize = new TextBuffer();
            TextBuffer description = new TextBuffer();
            TextBuffer jobIdText = new TextBuffer();
            TextBuffer retrievalRange = new TextBuffer();
            TextBuffer treeHash = new TextBuffer();
            TextBuffer topic = new TextBuffer();
            TextBuffer statusCode = new TextBuffer();
            TextBuffer statusMessage = new TextBuffer();
            TextBuffer vaultArn = new TextBuffer();

            ReadField(path, "Action", action);
            ReadField(path, "ArchiveId", archive);
            ReadField(path, "ArchiveSizeInBytes", archiveSize);
            ReadField(path, "ArchiveSHA256TreeHash", archiveHash);
            ReadField(path, "Completed", completed);
            ReadField(path, "CompletionDate", completionDate);
            ReadField(path, "CreationDate", creationDate);
            ReadField(path, "InventorySizeInBytes", inventorySize);
            ReadField(path, "JobDescription", description);
            ReadField(path, "JobId", jobIdText);
            ReadField(path, "RetrievalByteRange", retrievalRange);
            ReadField(path, "SHA256TreeHash", treeHash);
            ReadField(path, "SNSTopic", topic);
            ReadField(path, "StatusCode", statusCode);
            ReadField(path, "StatusMessage", statusMessage);
            ReadField(path, "VaultARN", vaultArn);

            job.SetPriority(ParseAction(action.AsString()));
            job.SetName(archive.AsString());
            job.SetSize(archiveSize.ParseLong());
            job.SetAddress(archiveHash.AsString());
            job.SetEnabled(completed.EqualsExactly("true"));
            job.SetRegion(completionDate.AsString());
            job.SetOwner(creationDate.AsString());
            job.SetTimestamp(inventorySize.ParseLong());
            job.SetCategory(description.AsString());
            job.SetLabel(jobIdText.AsString());
            job.SetNote(treeHash.AsString());
            job.SetComment(topic.AsString());
            job.SetCount(ParseStatusCode(statusCode.AsString()));
            job.SetPath(statusMessage.AsString());
            job.SetToken(vaultArn.AsString());
            jobs.Add(job);

            // The event receives its values back from the stored entry, so listeners see what the
            // jobs list holds.
            if (fireEvent) RaiseJobList(job.GetPriority(), job.GetName(), job.GetSize(), job.GetAddress(), job.IsEnabled(), job.GetRegion(), job.GetOwner(), job.GetCategory(), job.GetLabel(), job.GetComment(), job.GetNote(), job.GetCount(), job.GetPath(), job.GetToken(), job.GetTimestamp());
        }

        /// <summary>
        /// Reads each element of the array at path and rejoins them as "[a,b]", which ParseEvents
        /// then searches; an empty array gives "[]". result serves as scratch inside the loop and
        /// holds the final text.
        /// </summary>
        private void ReadArray(string path, TextBuffer result)
        {
            ValueList items = new ValueList();
            TextBuffer itemPath = new TextBuffer();
            int count = GetElementCount(path);
            for (int i = 1; i <= count; i++)
            {
                itemPath.SetTo(path);
                itemPath.AppendCharacter('['); itemPath.AppendInteger((i)); itemPath.AppendCharacter(']');
                itemPath.AppendCharacter('/');
                ReadValue(itemPath.AsString(), result);
                items.AddText(result.AsString());
            }
            TextBuffer joined = new TextBuffer();
            JoinList(items, ",", joined);
            result.SetTo("["); result.AppendText(joined.AsString()); result.AppendText("]");
        }

        /// <summary>
        /// Reads the marker and then each UploadsList element by 1-based index, adding a BookInfo
        /// entry and raising an event per upload.
        /// </summary>
        private void ParseUploadList()
        {
            TextBuffer description = new TextBuffer();
            TextBuffer creationDate = new TextBuffer();
            TextBuffer uploadIdText = new TextBuffer();
            TextBuffer sizeText = new TextBuffer();
            TextBuffer vaultArn = new TextBuffer();
            TextBuffer path = new TextBuffer();

            ReadValue("/json/Marker", uploadMarker);
            for (int count = GetElementCount("/json/UploadsList"), i = 0; i < count; i++)
            {
                BookInfo upload = new BookInfo();
                path.SetTo("/json/UploadsList/");
                path.AppendText("["); path.AppendInteger((i + 1)); path.AppendText("]/");
                // ReadValue resets each buffer before reading, so a field missing from one entry
                // does not keep the previous entry's value.
                ReadField(path.AsString(), "ArchiveDescription", description);
                ReadField(path.AsString(), "CreationDate", creationDate);
                ReadField(path.AsString(), "MultipartUploadId", uploadIdText);
                ReadField(path.AsString(), "PartSizeInBytes", sizeText);
                ReadField(path.AsString(), "VaultARN", vaultArn);

                upload.SetTitle(description.AsString());
                upload.SetAuthor(creationDate.AsString());
                upload.SetPublisher(uploadIdText.AsString());
                upload.SetSummary(vaultArn.AsString());
                // PartSizeInBytes becomes whole MiB: 8388608 gives 8, and sizes below 1 MiB give
                // 0.
                upload.SetEdition((int)(sizeText.ParseLong() / 1024 / 1024));
                uploads.Add(upload);

                RaiseMultipartUploadList(upload.GetTitle(), upload.GetAuthor(), upload.GetPublisher(), upload.GetSummary(), upload.GetEdition());
            }
        }

        /// <summary>
        /// Stores the response SNSTopic as the label and the parsed Events array as the index of
        /// the notifications object.
        /// </summary>
        private void ParseNotifications()
        {
            TextBuffer events = new TextBuffer();
            TextBuffer topic = new TextBuffer();

            ReadValue("/json/SNSTopic", topic);
            ReadArray("/json/Events", events);

            notifications.SetLabel(topic.AsString());
            notifications.SetIndex(ParseEvents(events.AsString())); 
        }

        /// <summary>
        /// Upload-wide fields are read once and copied into every part, and each part's
        /// RangeInBytes is split into start and length. The part size in MiB overwrites PartSize,
        /// so later UploadPart offsets follow the listed upload.
        /// </summary>
        private void ParsePartList()
        {
            TextBuffer description = new TextBuffer();
            TextBuffer creationDate = new TextBuffer();
            TextBuffer uploadIdText = new TextBuffer();
            TextBuffer sizeText = new TextBuffer();
            TextBuffer range = new TextBuffer();
            TextBuffer treeHash = new TextBuffer();
            TextBuffer vaultArn = new TextBuffer();
            TextBuffer path = new TextBuffer();

            ReadValue("/json/ArchiveDescription", description);
            ReadValue("/json/CreationDate", creationDate);
            ReadValue("/json/MultipartUploadId", uploadIdText);
            ReadValue("/json/Marker", partMarker);
            ReadValue("/json/PartSizeInBytes", sizeText);
            ReadValue("/json/VaultARN", vaultArn);
            partSize = (int)(sizeText.ParseLong() / 1024 / 1024);

            for (int count=GetElementCount("/json/Parts"), i = 0; i < count; i++)
            {
                ArchiveEntry part = new ArchiveEntry();
                path.SetTo("/json/Parts/");
                path.AppendText("["); path.AppendInteger((i + 1)); path.AppendText("]/");
                ReadField(path.AsString(), "RangeInBytes", range);
                ReadField(path.AsString(), "SHA256TreeHash", treeHash);
                part.SetFileName(description.AsString());
                part.SetFolderPath(creationDate.AsString());
                part.SetChecksum(uploadIdText.AsString());
                // SetTimestamp gets the range length and SetSize the start; CollectPartHashes and
                // the PartList event depend on this mapping.
                part.SetTimestamp(GetRangeLength(range.AsString()));
                part.SetSize(GetRangeStart(range.AsString()));
                part.SetComment(vaultArn.AsString());
                part.SetExtension(treeHash.AsString());
                parts.Add(part);

                RaisePartList(part.GetFileName(), part.GetFolderPath(), part.GetChecksum(), part.GetSize(), part.GetTimestamp(), part.GetExtension(), part.GetComment());
            }
        }

        /// <summary>
        /// Reads the marker and then each VaultList element by 1-based index, appending vaults and
        /// raising a VaultList event per vault.
        /// </summary>
        private void ParseVaultList()
        {
            TextBuffer path = new TextBuffer();
            ReadValue("/json/Marker", vaultMarker);
            for (int count=GetElementCount("/json/VaultList"), i=0; i<count; i++)
            {
                path.SetTo("/json/VaultList/");
                path.AppendText("["); path.AppendInteger(i + 1); path.AppendText("]/");
                ParseVault(path.AsString(), false, true);
            }
        }
        
        /// <summary>
        /// Reads one vault's fields under path into a ReportHeader entry; clear empties the list
        /// first, which DescribeVault uses.
        /// </summary>
        private void ParseVault(string path, bool clear, bool fireEvent)
        {
            if (clear) vaults.Clear();

            ReportHeader vault = new ReportHeader();
            TextBuffer creationDate = new TextBuffer();
            TextBuffer lastInventoryDate = new TextBuffer();
            TextBuffer archiveCount = new TextBuffer();
            TextBuffer size = new TextBuffer();
            TextBuffer vaultArn = new TextBuffer();
            TextBuffer name = new TextBuffer();

            ReadField(path, "CreationDate", creationDate);
            ReadField(path, "LastInventoryDate", lastInventoryDate);
            ReadField(path, "NumberOfArchives", archiveCount);
            ReadField(path, "SizeInBytes", size);
            ReadField(path, "VaultARN", vaultArn);
            ReadField(path, "VaultName", name);

            vault.SetSubject(creationDate.AsString());
            vault.SetStatus(lastInventoryDate.AsString());
            vault.SetVersion(archiveCount.ParseInt());
            vault.SetStamp(size.ParseLong());
            vault.SetCode(vaultArn.AsString());
            vault.SetKind(name.AsString());
            vaults.Add(vault);

            if (fireEvent) RaiseVaultList(vault.GetSubject(), vault.GetStatus(), vault.GetCode(), vault.GetKind(), vault.GetVersion(), vault.GetStamp());
        }

        /// <summary>
        /// Appends the whole upload source to output. A given file name wins, then UploadStream,
        /// then the file named by base.GetLabel() when LocalFilePath is set. Returns 0 whenever it
        /// does not throw.
        /// </summary>
        private int ReadSource(TextBuffer output, string fileName)
        {
            StreamAdapter source = UploadStream;
            bool ownsSource = false;

            try
            {
                if (((CryptoBase)this).GetStringLength(fileName) > 0)
                {
                    source = new FileEncryptor(fileName);
                    ownsSource = true;
                }
                else if (source == null && LocalFilePath.CharCount() > 0)
                {
                    source = new FileEncryptor(base.GetLabel());
                    ownsSource = true;
                }

                // Reads in 64 KiB blocks while TA returns a positive count, appending exactly that
                // many bytes each time.
                byte[] buffer = new byte[65536];
                int read = 0;
                while ((read = source.TA(buffer)) > 0)
                {
                    output.AddBytes(buffer, read);
                }
            }
            catch (Exception)
            {
                // Every exception from opening or reading becomes error 2801.
                throw new CryptoException(2801, "Error encrypting object.");
            }
            finally
            {
                // VF is called only on sources created here, never on UploadStream, and exceptions
                // from that call are swallowed.
                if (ownsSource && source != null)
                {
                    try { source.VF(); }
                    catch (Exception) { }
                }
            }

            return 0;
        }

        /// <summary>
        /// Rebuilds RequestHeaderList from scratch: the API version header, operation-specific
        /// headers, then the user lines from otherHeaders. BuildBody later appends hash and range
        /// headers to the same list.
        /// </summary>
        private void BuildHeaders()
        {
            TextBuffer value = new TextBuffer();

            RequestHeaderList.Clear();
            AddHeaderValue("x-amz-glacier-version", "2012-06-01");

            switch (operation)
            {
                case 8:
                    AddHeaderValue("x-amz-archive-description", vaultDescription.AsString());
                    break;
                case 12:
                    if (outputByteRange.CharCount() > 0)
                    {
                        value.SetTo("bytes="); value.AppendText(outputByteRange.AsString());
                        AddHeaderValue("Range", value.AsString());
                    }
                    break;
                case 14:
                    // Part size in bytes: PartSize 4 gives 4194304, and the long cast keeps the
                    // product from overflowing int.
                    value.AppendLongValue((long)partSize * 1024 * 1024);
                    AddHeaderValue("x-amz-archive-description", vaultDescription.AsString());
                    AddHeaderValue("x-amz-part-size", value.AsString());
                    break;
                case 19:
                    AddHeaderValue("Content-Type", "application/octet-stream");
                    break;
                case 15:
                    {
                        TextBuffer treeHash = new TextBuffer();
                        // uploadLength must already be final here; UploadPart totals or
                        // CollectPartHashes supply it.
                        value.AppendLongValue(uploadLength);
                        ComputeCompleteTreeHash(treeHash);
                        AddHeaderValue("x-amz-sha256-tree-hash", treeHash.AsString());
                        AddHeaderValue("x-amz-archive-size", value.AsString());
                    }
                    break;
            }

            StringTokenizer2 lines = new StringTokenizer2();
            CompareKey header = null;
            // Splits the user text on CRLF. A line with a colon starts a header named by the text
            // before it; a line without one is trimmed and appended after a space to the previous
            // header's value, and is dropped when no header came before. "X-A: 1" followed by "
            // more" gives X-A with "1 more".
            lines.Initialize(otherHeaders.AsString(), "\r\n");
            lines.SetSkipLeadingDelimiters(true);
            while (lines.HasMoreTokens())
            {
                value.SetTo(lines.NextToken());
                int colon = value.IndexOfChar(':');
                if (colon >= 0)
                {
                    header = new CompareKey();
                    header.SetPrimaryIndexed(value.AsString(), colon);
                    value.DropFirst(colon + 1);

                    value.TrimWhiteSpace();
                    header.SetSecondary(value.AsString());
                    RequestHeaderList.Add(header);
                }
                else if (header != null)
                {
                    value.TrimWhiteSpace();
                    header.AppendSecondary(" ");
                    header.AppendSecondary(value.AsString());
                }
            }
        }

        /// <summary>
        /// Maps each operation code to its HTTP method, with GET for unknown codes; it must agree
        /// with the path BuildUrl chose, since both enter the signature.
        /// </summary>
        private void GetHttpMethod(TextBuffer method)
        {
            switch (operation)
            {
                case 1: method.SetTo("PUT"); break;
                case 2: method.SetTo("DELETE"); break;
                case 3: method.SetTo("GET"); break;
                case 4: method.SetTo("GET"); break;
                case 5: method.SetTo("PUT"); break;
                case 6: method.SetTo("GET"); break;
                case 7: method.SetTo("DELETE"); break;
                case 8: method.SetTo("POST"); break;
                case 9: method.SetTo("DELETE"); break;
                case 10: method.SetTo("POST"); break;
                case 11: method.SetTo("GET"); break;
                case 12: method.SetTo("GET"); break;
                case 13: method.SetTo("GET"); break;
                case 14: method.SetTo("POST"); break;
                case 15: method.SetTo("POST"); break;
                case 16: method.SetTo("DELETE"); break;
                case 17: method.SetTo("GET"); break;
                case 18: method.SetTo("GET"); break;
                case 19: method.SetTo("PUT"); break;
                default: method.SetTo("GET"); break;
            }
        }

        /// <summary>
        /// Writes the header list as "Name: value" lines ending in CRLF for the base class; it runs
        /// after SignRequest, so the headers sent are the ones that were signed.
        /// </summary>
        private void ApplyHeaders()
        {
            TextBuffer text = new TextBuffer();
            CompareKey header = null;
            for (int i = 0; i < RequestHeaderList.Count; i++)
            {
                header = (CompareKey)RequestHeaderList[i];
                text.AppendText(header.GetPrimary());
                text.AppendText(": ");
                text.AppendText(header.GetSecondary());
                text.AppendText("\r\n");
            }
            base.SetOtherHeaders(text.AsString());
        }

        /// <summary>
        /// Builds the body for operations that send one; every other operation sends an empty body.
        /// The body becomes the post data as Latin-1 bytes, and its SHA-256 hex goes into
        /// contentHash, which SignRequest needs.
        /// </summary>
        private void BuildBody()
        {
            TextBuffer body = new TextBuffer();
            TextBuffer hash = new TextBuffer();
            TextBuffer partHash = new TextBuffer();

            switch (operation)
            {
                // JSON with the notification label as SNSTopic and the Events array from
                // FormatEvents.
                case 5:
                    body.AppendText("{\r\n");
                    body.AppendText("\"SNSTopic\":\"");
                    body.AppendText(notifications.GetLabel());
                    body.AppendText("\",\r\n\"Events\":");
                    body.AppendText(FormatEvents(notifications.GetIndex()));
                    body.AppendText("\r\n}");
                    break;
                case 8:
                    ReadContent(body);
                    // Archive uploads send the hex tree hash of the whole body as a header.
                    ComputeTreeHash(body, hash, true);
                    AddHeaderValue("x-amz-sha256-tree-hash", hash.AsString());
                    break;
                case 10:
                    // Type 0 is archive retrieval with RetrievalByteRange only when set; type 1 is
                    // inventory retrieval; any other type leaves the body empty.
                    if (jobType == 0)
                    {
                        body.AppendText("{\r\n");
                        body.AppendText("\"Type\":\"archive-retrieval\",\r\n");
                        body.AppendText("\"ArchiveId\":\"");
                        body.AppendText(archiveId.AsString());
                        body.AppendText("\",\r\n\"Description\":\"");
                        body.AppendText(jobDescription.AsString());
                        body.AppendText("\",\r\n");
                        if (retrievalByteRange.CharCount() > 0)
                        {
                            body.AppendText("\"RetrievalByteRange\":\"");
                            body.AppendText(retrievalByteRange.AsString());
                            body.AppendText("\",\r\n");
                        }
                        body.AppendText("\"SNSTopic\":\"");
                        body.AppendText(snsTopic.AsString());
                        body.AppendText("\"\r\n}");
                    }
                    else if (jobType == 1)
                    {
                        body.AppendText("{\r\n");
                        body.AppendText("\"Type\":\"inventory-retrieval\",\r\n");
                        body.AppendText("\"Description\":\"");
                        body.AppendText(jobDescription.AsString());
                        body.AppendText("\",\r\n\"Format\":\"");
                        body.AppendText(GetInventoryFormatText());
                        body.AppendText("\",\r\n\"SNSTopic\":\"");
                        body.AppendText(snsTopic.AsString());
                        body.AppendText("\"\r\n}");
                    }
                    break;
                case 19:
                    ReadContent(body);

                    long partBytes = (long)partSize * 1024 * 1024;
                    long start = partNumber * partBytes;
                    long end = body.CharCount() + start - 1;
                    uploadLength += body.CharCount();

                    // The raw digest is kept for the completion hash, and its hex form is sent
                    // with this part.
                    ComputeTreeHash(body, partHash, false);
                    partHashes.AddPrefix(partHash.AsString(), partHash.CharCount());
                    RequestSigner.HexOf(partHash, hash);
                    AddHeaderValue("x-amz-sha256-tree-hash", hash.AsString());

                    partHash.SetTo("bytes ");
                    partHash.AppendLongValue(start);
                    partHash.AppendText("-");
                    partHash.AppendLongValue(end);
                    partHash.AppendText("/*");
                    AddHeaderValue("Content-Range", partHash.AsString());
                    break;
            }

            SetPostData(ByteArrayHelper.Latin1Bytes(body.AsString()));
            RequestSigner.Sha256HexOf(body, contentHash);
            // Only archive and part uploads send the payload hash as a header; every request still
            // signs it through contentHash.
            if (operation == 8 || operation == 19)
            {
                AddHeaderValue("x-amz-content-sha256", contentHash.AsString());
            }
        }

        /// <summary>
        /// Starts from the stored URL and moves any query pairs in it into QueryParameterList, then
        /// appends the operation's path and paging parameters. The bracketed tokens such as
        /// [VAULTNAME] are replaced with URI-encoded values, and parameters are appended in list
        /// order, '?' before the first and '&amp;' between.
        /// </summary>
        private void BuildUrl(TextBuffer address)
        {
            QueryParameterList.Clear();

            address.SetTo(this.GetSyncRoot());
            int question = address.IndexOfChar('?');
            if (question>-1)
            {
                ValueList pairs = new ValueList();
                SplitList(address.TextFrom(question+1), "&", pairs);
                address.KeepRange(0, question);

                TextBuffer name = new TextBuffer();
                TextBuffer value = new TextBuffer();
                for (int i = 0; i<pairs.GetCount(); i++)
                {
                    name.SetTo(pairs.GetText(i));
                    int equals = name.IndexOfChar('=');
                    // A pair with text after '=' keeps it as the value; "a=" gets an empty value.
                    if (equals > 0 && equals < name.CharCount() - 1)
                    {
                        value.SetTo(name.TextFrom(equals + 1));
                    }
                    else
                    {
                        value.Reset();
                    }
                    name.KeepRange(0, equals);
                    base.SetQueryParameter(name.AsString(), value.AsString());
                }
            }

            switch (operation)
            {
                case 1: case 2: case 3:
                    address.AppendText("/-/vaults/[VAULTNAME]");
                    break;
                case 4:
                    address.AppendText("/-/vaults");
                    PutQueryParameterIfSet("marker", vaultMarker.AsString());
                    // A limit of 0 or less, or 1000 or more, sends no limit parameter.
                    if (maxVaultResults>0 && maxVaultResults<1000) { this.PutQueryParameterInt("limit", maxVaultResults); }
                    break;
                case 5: case 6: case 7:
                    address.AppendText("/-/vaults/[VAULTNAME]/notification-configuration");
                    break;
                case 8:
                    address.AppendText("/-/vaults/[VAULTNAME]/archives");
                    break;
                case 9:
                    address.AppendText("/-/vaults/[VAULTNAME]/archives/[ARCHIVEID]");
                    break;
                case 10:
                    address.AppendText("/-/vaults/[VAULTNAME]/jobs");
                    break;
                case 13:
                    address.AppendText("/-/vaults/[VAULTNAME]/jobs");
                    PutQueryParameterIfSet("completed", GetCompletionFilterText());
                    PutQueryParameterIfSet("marker", jobMarker.AsString());
                    PutQueryParameterIfSet("statuscode", GetStatusFilterText());
                    if (maxJobResults > 0 && maxJobResults < 1000) { this.PutQueryParameterInt("limit", maxJobResults); }
                    break;
                case 11:
                    address.AppendText("/-/vaults/[VAULTNAME]/jobs/[JOBID]");
                    break;
                case 12:
                    address.AppendText("/-/vaults/[VAULTNAME]/jobs/[JOBID]/output");
                    break;
                case 14:
                    address.AppendText("/-/vaults/[VAULTNAME]/multipart-uploads");
                    break;
                case 18:
                    address.AppendText("/-/vaults/[VAULTNAME]/multipart-uploads");
                    PutQueryParameterIfSet("marker", uploadMarker.AsString());
                    if (maxUploadResults > 0 && maxUploadResults < 1000) { this.PutQueryParameterInt("limit", maxUploadResults); }
                    break;
                case 15: case 16: case 19:
                    address.AppendText("/-/vaults/[VAULTNAME]/multipart-uploads/[MULUPLOADID]");
                    break;
                case 17:
                    address.AppendText("/-/vaults/[VAULTNAME]/multipart-uploads/[MULUPLOADID]");
                    PutQueryParameterIfSet("marker", partMarker.AsString());
                    if (maxPartResults > 0 && maxPartResults < 1000) { this.PutQueryParameterInt("limit", maxPartResults); }
                    break;
            }

            // Every token is replaced whether or not the path uses it, and an empty field leaves
            // an empty path segment.
            address.ReplaceAll("[VAULTNAME]", UrlEncode(vaultName.AsString()));
            address.ReplaceAll("[ARCHIVEID]", UrlEncode(archiveId.AsString()));
            address.ReplaceAll("[JOBID]", UrlEncode(jobId.AsString()));
            address.ReplaceAll("[MULUPLOADID]", UrlEncode(uploadId.AsString()));

            CompareKey parameter = null;
            for (int i=0; i<QueryParameterList.Count; i++)
            {
                parameter = (CompareKey)QueryParameterList[i];
                address.AppendCharacter(i>0? '&' : '?');
                address.AppendUrlEncoded(parameter.GetPrimary());
                address.AppendCharacter('=');
                address.AppendUrlEncoded(parameter.GetSecondary());
            }
        }

        /// <summary>
        /// Loads the upload body. When GetMaxRevisionResults() is true, E is called with a
        /// temporary file name from MakeTempFileName, contentBytes and UploadStream, and the body
        /// is then read from that file. Otherwise UploadStream comes first, then the file named by
        /// base.GetLabel(), then contentBytes.
        /// </summary>
        private void ReadContent(TextBuffer content)
        {
            TextBuffer fileName = new TextBuffer();
            if (GetMaxRevisionResults())
            {
                MakeTempFileName(fileName);
                this.E(fileName.AsString(), true, contentBytes, UploadStream);
                ReadSource(content, fileName.AsString());
                SetParentsQuery(fileName.AsString());
            }
            else
            {
                if (UploadStream != null)
                {
                    ReadSource(content, "");
                }
                else if (LocalFilePath.CharCount() > 0)
                {
                    LocalFile file = new LocalFile(base.GetLabel());
                    if (!file.M())
                    {
                        // Error 611 is thrown when M returns false for the local file, before any
                        // read starts.
                        throw new CryptoException(611, "Cannot open file \"" + base.GetLabel() + "\" for reading.");
                    }
                    ReadSource(content, "");
                }
                else
                {
                    content.SetToBytes(contentBytes.ToBytes());
                }
            }

            // Progress starts with the character count of the content just loaded.
            BeginUploadProgress(content.CharCount());
        }

        /// <summary>
        /// Results from the previous call of the same kind are cleared before each request. For
        /// paged listings the list is kept when the marker is non-empty and AccumulatePages is set, so the next
        /// page is added to the earlier ones.
        /// </summary>
        private void ClearResults()
        {
            switch (operation)
            {
                case 1:
                    this.location.Reset();
                    break;
                case 4:
                    if (!AccumulatePages || vaultMarker.CharCount()==0) vaults.Clear();
                    break;
                // DescribeVault always replaces the list with the single vault it returns.
                case 3:
                    vaults.Clear();
                    break;
                case 6: case 7:
                    notifications.Reset();
                    break;
                case 8:
                    this.location.Reset();
                    archiveId.Reset();
                    break;
                case 10:
                    this.location.Reset();
                    jobId.Reset();
                    break;
                case 11:
                    jobs.Clear();
                    break;
                case 13:
                    if (!AccumulatePages || jobMarker.CharCount() == 0) jobs.Clear();
                    break;
                // A new multipart upload drops listed parts, so CollectPartHashes falls back to
                // the digests from the following UploadPart calls.
                case 14:
                    this.location.Reset();
                    uploadId.Reset();
                    parts.Clear();
                    break;
                case 17:
                    if (!AccumulatePages || partMarker.CharCount() == 0) parts.Clear();
                    break;
                case 18:
                    if (!AccumulatePages || uploadMarker.CharCount() == 0) uploads.Clear();
                    break;
                case 15:
                    this.location.Reset();
                    archiveId.Reset();
                    break;
            }
            // Cleared for every operation, so a failed request does not show the previous request
            // id.
            requestId.Reset();
        }

        private void ReadResponseText(TextBuffer text)
        {
            // Decodes the raw response bytes into text for the text-output case of GetJobOutput.
            text.SetToBytes(((HttpClientImpl)this).GetResponseBytes());
        }

        private void ExtractRegion(string address, TextBuffer result)
        {
            try
            {
                result.SetTo(address);
                result.TrimSpaces();
                result.KeepRange(result.IndexOfText("glacier.") + 8, result.IndexOfText(".amazonaws.com"));
            }
            catch (Exception)
            {
                result.SetTo(region.CharCount() > 0 ? region.AsString() : "us-east-1");
            }
        }

        /// <summary>
        /// The region for the signature comes from the request address rather than the region
        /// field, so a custom URL is signed for the region in its host name.
        /// </summary>
        private void SignRequest(string method, string address)
        {
            TextBuffer regionText = new TextBuffer();
            TextBuffer authorization = new TextBuffer();

            ExtractRegion(address, regionText);
            ConfigureSigner();
            signer.SignRequest(false, method, regionText.AsString(), address, QueryParameterList, RequestHeaderList, contentHash.AsString(), authorization);
            SetAuthorizationToken(authorization.AsString());
        }

        /// <summary>
        /// Runs the request pipeline for the current operation code, then stores the request id and
        /// moves response headers or parsed content into fields.
        /// </summary>
        private void DoRequest()
        {
            TextBuffer contentType = new TextBuffer();
            TextBuffer address = new TextBuffer();
            TextBuffer method = new TextBuffer();

            // ClearResults runs first and only reads the markers; BuildUrl then sends them.
            ClearResults();
            BuildUrl(address);
            // BuildHeaders clears the header list, so it has to run before BuildBody adds
            // tree-hash and range headers, and BuildBody has to finish before signing because it
            // sets contentHash.
            BuildHeaders();
            BuildBody();
            try
            {
                GetHttpMethod(method);
                SignRequest(method.AsString(), address.AsString());
                ApplyHeaders();
                ExecuteRequest(method, address.AsString());
            }
            finally { this.FinishProgress(); }

            // The request id is read from the response whatever the operation.
            requestId.SetTo(ResponseHeader("x-amzn-RequestId"));
            switch (operation)
            {
                case 1:
                    this.location.SetTo(ResponseHeader("Location"));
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
                    this.location.SetTo(ResponseHeader("Location"));
                    archiveId.SetTo(ResponseHeader("x-amz-archive-id"));
                    break;
                case 9:
                    break;
                case 10:
                    this.location.SetTo(ResponseHeader("Location"));
                    jobId.SetTo(ResponseHeader("x-amz-job-id"));
                    break;
                case 11:
                    ParseJob("/json/", true, false);
                    break;
                case 12:
                    contentType.SetTo(ResponseHeader("Content-Type"));
                    if (contentType.ContainsIgnoreCase("application/octet-stream"))
                    {
                        // Binary output is copied here only when GetMaxRevisionResults() is false;
                        // GetJobOutput handles the other case.
                        if (!GetMaxRevisionResults())
                        {
                            CopyResponseData(contentBytes);
                            contentText.Reset();
                            responseTreeHash.SetTo(ResponseHeader("x-amz-sha256-tree-hash"));
                        }
                    }
                    else
                    {
                        ReadResponseText(contentText);
                        contentBytes.Empty();
                    }
                    break;
                case 13:
                    ParseJobList();
                    break;
                case 14:
                    this.location.SetTo(ResponseHeader("Location"));
                    uploadId.SetTo(ResponseHeader("x-amz-multipart-upload-id"));
                    break;
                case 15:
                    this.location.SetTo(ResponseHeader("Location"));
                    archiveId.SetTo(ResponseHeader("x-amz-archive-id"));
                    break;
                case 16:
                    break;
                case 17:
                    ParsePartList();
                    break;
                case 18:
                    ParseUploadList();
                    break;
                case 19:
                    responseTreeHash.SetTo(ResponseHeader("x-amz-sha256-tree-hash"));
                    break;
            }

        }

        /// <summary>
        /// Resets both parsers, sends the request through the base call matching the method, and
        /// parses the response body according to its Content-Type.
        /// </summary>
        private void ExecuteRequest(TextBuffer method, string address)
        {
            isJson = false;
            // Parser state is cleared before every request so ReadValue cannot return data from an
            // earlier response.
            jsonReader.R();
            jsonReader.J(true);

            xmlParser.Reset();
            xmlParser.SetBuildDom(true);

            try
            {
                if (method.EqualsIgnoreCase("GET")) this.SetDescription(address);
                else if (method.EqualsIgnoreCase("POST")) ((HttpClientImpl)this).SetThreadUICulture(address);
                else if (method.EqualsIgnoreCase("PUT")) ((HttpClientImpl)this).SetThreadCulture(address);
                else if (method.EqualsIgnoreCase("DELETE")) ((HttpClientImpl)this).Delete(address);
                else if (method.EqualsIgnoreCase("HEAD")) ((HttpClientImpl)this).Head(address);
            }
            catch (CryptoException ex)
            {
                // When the base call throws CryptoException, a JSON body gives "code:message" from
                // /json/code and /json/message and an XML body from /Code and /Message. With no
                // body or no such fields the original exception is thrown again; otherwise error
                // 600 carries the built message.
                TextBuffer response = new TextBuffer();
                TextBuffer message = new TextBuffer();
                response.SetToBytes(((HttpClientImpl)this).GetResponseBytes());
                if (response.CharCount() != 0)
                {
                    isJson = IsJsonResponse();
                    if (isJson)
                    {
                        jsonReader.ParseDocument(response.AsString());
                        TextBuffer field = new TextBuffer();
                        ReadValue("/json/code", field);
                        if (field.CharCount() > 0)
                        {
                            message.SetTo(field.AsString()); message.AppendCharacter(':');
                        }
                        field.Reset();
                        ReadValue("/json/message", field);
                        message.AppendText(field.AsString());
                    }
                    else if (IsXmlResponse())
                    {
                        xmlParser.AddText(response.AsString());
                        if (xmlParser.HasXPathMatch("/Code"))
                        {
                            xmlParser.ValidateXPath("/Code");
                            message.SetTo(xmlParser.GetCurrentValue());
                            message.AppendCharacter(':');
                        }
                        if (xmlParser.HasXPathMatch("/Message"))
                        {
                            xmlParser.ValidateXPath("/Message");
                            message.AppendText(xmlParser.GetCurrentValue());
                        }
                    }
                }
                if (message.CharCount() == 0) throw ex;
                throw new CryptoException(600, message.AsString());
            }

            // A successful body is parsed as JSON or XML by Content-Type; other types are left
            // unparsed.
            isJson = IsJsonResponse();
            if (isJson)
            {
                jsonReader.ParseDocument(ByteArrayHelper.Utf8Text(((HttpClientImpl)this).GetResponseBytes()));
            }
            else if (IsXmlResponse())
            {
                xmlParser.AddText(ByteArrayHelper.Utf8Text(((HttpClientImpl)this).GetResponseBytes()));
            }
        }

        /// <summary>
        /// Matches any Content-Type containing "/json", such as application/json; charset=utf-8.
        /// </summary>
        private bool IsJsonResponse()
        {
            TextBuffer contentType = new TextBuffer();
            contentType.SetTo(ResponseHeader("Content-Type"));
            return contentType.ContainsIgnoreCase("/json");
        }

        /// <summary>
        /// Matches any Content-Type containing "/xml", such as application/xml or text/xml.
        /// </summary>
        private bool IsXmlResponse()
        {
            TextBuffer contentType = new TextBuffer();
            contentType.SetTo(ResponseHeader("Content-Type"));
            return contentType.ContainsIgnoreCase("/xml");
        }

        /// <summary>
        /// Appends name to prefix with no separator, so every prefix passed in ends with '/'.
        /// </summary>
        private void ReadField(string prefix, string name, TextBuffer result)
        {
            TextBuffer path = new TextBuffer();
            path.AppendText(prefix); path.AppendText(name);
            ReadValue(path.AsString(), result);
        }

        /// <summary>
        /// Resets result first, so a missing path yields empty text. For JSON a literal null
        /// becomes empty and surrounding quotes are trimmed; for XML the matched element's value is
        /// used.
        /// </summary>
        private void ReadValue(string path, TextBuffer result)
        {
            result.Reset();
            if (isJson)
            {
                if (jsonReader.PathExists(path))
                {
                    jsonReader.SelectPath(path);
                    result.SetTo(jsonReader.GetCurrentText());
                    if (result.EqualsIgnoreCase("null"))
                    {
                        result.Reset();
                    }
                    result.TrimChar('"');
                }
            }
            else if (xmlParser.HasXPathMatch(path))
            {
                xmlParser.ValidateXPath(path);
                result.SetTo(xmlParser.GetCurrentValue());
            }
        }

        /// <summary>
        /// Counts the children at path in whichever parser the last response used; the list parsers
        /// rely on this count to index elements from 1.
        /// </summary>
        private int GetElementCount(string path)
        {
            if (isJson)
            {
                jsonReader.SelectPath(path);
                return jsonReader.GetCurrentChildCount();
            }
            else
            {
                xmlParser.ValidateXPath(path);
                return xmlParser.GetCurrentOffset();
            }
        }

        protected internal override void OnData(string name, int kind, byte[] data, int length, bool last)
        {
        }

        protected internal override void OnHeaders(TextBuffer headers)
        {
        }

        protected internal override void OnComplete(TextBuffer result)
        {
        }

        /// <summary>
        /// Forwarded only when the owner implemented IJobListEvents at construction.
        /// </summary>
        public void RaiseJobList(int action, string archive, long archiveSize, string archiveHash, bool completed, string completionDate, string creationDate, string description, string job, string topic, string treeHash, int statusCode, string statusMessage, string vaultArn, long inventorySize)
        {
            if (events != null)
            {
                events.FireJobList(action, archive, archiveSize, archiveHash, completed, completionDate, creationDate, description, job, topic, treeHash, statusCode, statusMessage, vaultArn, inventorySize);
            }
        }

        /// <summary>
        /// Forwarded only when the owner implemented IJobListEvents; rangeStart and rangeLength
        /// come from the split RangeInBytes.
        /// </summary>
        public void RaisePartList(string description, string creationDate, string upload, long rangeStart, long rangeLength, string treeHash, string vaultArn)
        {
            if (events != null)
            {
                events.FirePartList(description, creationDate, upload, rangeStart, rangeLength, treeHash, vaultArn);
            }
        }

        /// <summary>
        /// Forwarded only when the owner implemented IJobListEvents.
        /// </summary>
        public void RaiseVaultList(string creationDate, string lastInventoryDate, string vaultArn, string name, int archiveCount, long size)
        {
            if (events != null)
            {
                events.FireVaultList(creationDate, lastInventoryDate, vaultArn, name, archiveCount, size);
            }
        }

        /// <summary>
        /// partSizeMB is the whole-MiB size computed in ParseUploadList.
        /// </summary>
        public void RaiseMultipartUploadList(string description, string creationDate, string upload, string vaultArn, int partSizeMB)
        {
            if (events != null)
            {
                events.FireMultipartUploadList(description, creationDate, upload, vaultArn, partSizeMB);
            }
        }
        private int completionFilter;   // JobCompletionFilter
        private int statusFilter;       // JobStatusFilter
        /// <summary>
        /// Code from 1 to 19 that selects method, path, headers, body and response handling; each
        /// public call sets it before DoRequest.
        /// </summary>
        private int operation;          // current operation
        private int jobType;            // retrieval job type
        /// <summary>
        /// Zero-based index that BuildBody multiplies by the part size in bytes to get the
        /// Content-Range start.
        /// </summary>
        private int partNumber;         // part number
        private int maxVaultResults;    // vault list max_results
        private int maxJobResults;      // job list max_results
        private int maxPartResults;     // part list max_results
        private int maxUploadResults;   // multipart upload list max_results
        private int inventoryFormat;    // JobInventoryFormat
        /// <summary>
        /// Part size in MiB, set by configuration or overwritten by ListParts.
        /// </summary>
        private int partSize;           // PartSize
        /// <summary>
        /// Running byte total of uploaded parts, or the total from the parts list, sent as
        /// x-amz-archive-size on completion.
        /// </summary>
        private long uploadLength;      // Part upload content length
        private bool useHttps;          // Https or Http

        /// <summary>
        /// Selects the JSON or XML reader in ReadValue and GetElementCount; ExecuteRequest sets it
        /// from the response Content-Type.
        /// </summary>
        private bool isJson;            // IsJson
        private RequestSigner signer;   // request signature
        private MarkupParser xmlParser; // response xml
        private JsonResponseReader jsonReader; // response json

        private ObjectList jobs = new ObjectList();       // job list
        private ObjectList uploads = new ObjectList();    // upload list
        private ObjectList parts = new ObjectList();      // part list
        private ObjectList vaults = new ObjectList();     // vault list
        private LabeledIndex notifications = new LabeledIndex(); // job notifications
        private TextBuffer requestId = new TextBuffer();      // request id from http response header
        private ByteBuffer contentBytes = new ByteBuffer();   // content bytes
        private TextBuffer contentText = new TextBuffer();    // content as text
        private TextBuffer vaultMarker = new TextBuffer();    // vault list marker
        private TextBuffer jobMarker = new TextBuffer();      // job list marker
        private TextBuffer partMarker = new TextBuffer();     // part list marker
        private TextBuffer uploadMarker = new TextBuffer();   // multipart upload list marker
        private TextBuffer archiveId = new TextBuffer();      // archive id(s)
        private TextBuffer snsTopic = new TextBuffer();       // request sns topic
        private TextBuffer vaultName = new TextBuffer();      // vault name
        private TextBuffer vaultDescription = new TextBuffer(); // vault description
        private TextBuffer responseTreeHash = new TextBuffer(); // http response header tree hash
        private TextBuffer uploadId = new TextBuffer();       // multipart upload ids
        private TextBuffer jobId = new TextBuffer();          // job id(s)
        private TextBuffer retrievalByteRange = new TextBuffer(); // job RetrievalByteRange
        private TextBuffer outputByteRange = new TextBuffer();    // job OutputByteRange
        private TextBuffer jobDescription = new TextBuffer(); // JobDescription
        /// <summary>
        /// Hex SHA-256 of the current body, set by BuildBody and signed by SignRequest.
        /// </summary>
        private TextBuffer contentHash = new TextBuffer();    // request content hash
        private TextBuffer location = new TextBuffer();       // http response header location
        /// <summary>
        /// Raw 32-byte digests in upload order, combined by ComputeCompleteTreeHash.
        /// </summary>
        private ValueList partHashes = new ValueList();       // content tree hash lines
        private TextBuffer url = new TextBuffer();            // url
        private TextBuffer otherHeaders = new TextBuffer();   // additional http request headers (text lines delimited by "\r\n")
        private TextBuffer region = new TextBuffer();         // region
        private TextBuffer accessKey = new TextBuffer();      // Access Key ID
        private TextBuffer secretKey = new TextBuffer();      // Secret Access Key
        /// <summary>
        /// Set only when the owner implements IJobListEvents; stays null otherwise.
        /// </summary>
        private IJobListEvents events = null;
    }
}
