/*
 * Builds and sends blob-service REST requests at the container and blob level: container ACL and
 * properties, paged blob and container listings, leases, block and page lists, and signed links.
 * Most methods build a URL into a fresh TextBuilder3 with BuildBlobUrl, queue named parameters and
 * headers, and call SendFileAsync. They then parse the response into fields shared across calls,
 * such as containerList, blobs, prefixes, metadata, signedIdentifiers and leaseId. ContentBuffer
 * is a shared scratch buffer that holds joined include values, formatted enum text, signatures and
 * some return values, so its contents do not survive the next call. Paging state lives in
 * blobMarker and containerMarker between calls.
 */
namespace CloudStorage2
{
    using System;
    using System.Threading.Tasks;

    internal partial class BlobClient : XmlNavigatorBase, IAsyncComponent, IProgressEvents, ISslEvents
    {
        /*** Implementation Methods ******************************************/
        public async System.Threading.Tasks.Task<int> GetContainerACLAsync()
        {
            // Container-level operations need a container name, so this check runs before any
            // request is built.
            this.EnsureContainerSet();
            {
                TextBuilder3 u = new TextBuilder3();
                // An empty blob name makes BuildBlobUrl produce the container URL rather than a
                // blob URL.
                this.BuildBlobUrl(this.containerName.ToText(), "", u);
                this.AddCustomHeader("restype", "container");
                this.AddCustomHeader("comp", "acl");
                this.AddHeaderIfNotEmpty("x-ms-lease-id", this.leaseId.ToText());

                await this.SendFileAsync(u.ToText(), 1, "");

                // The identifier list is emptied only after the request succeeds and just before
                // parsing, so it ends up holding only the policies from this response.
                this.signedIdentifiers.Clear();
            }
            await this.ReadAccessPoliciesAsync();
            // The integer result comes from the public-access response header, not from the parsed
            // policy list.
            return this.ParsePublicAccess(this.FindHeaderValue("x-ms-blob-public-access"));
        }

        public async System.Threading.Tasks.Task GetContainerInfoAsync()
        {
            this.EnsureContainerSet();
            {
                TextBuilder3 u = new TextBuilder3();
                this.BuildBlobUrl(this.containerName.ToText(), "", u);
                this.AddCustomHeader("restype", "container");
                this.AddHeaderIfNotEmpty("x-ms-lease-id", this.leaseId.ToText());

                await this.SendFileAsync(u.ToText(), 3, "");

                // The container's properties are read from the response into a new RequestOptions
                // and named with the requested container.
                RequestOptions container = new RequestOptions();
                this.ReadContainerProperties(this.containerName.ToText(), container);

                // containerList and metadata are replaced rather than appended to, so after this
                // call containerList holds exactly this one container.
                this.containerList.Clear();
                this.metadata.Clear();
                this.containerList.Add(container);
                this.ReadMetadataHeaders(this.metadata);

                // One container event fires, followed by one metadata event per metadata header,
                // all tagged with the container's category.
                this.FireContainerList(container.GetCategory(), container.GetDescription(), container.GetName(), container.IsHidden(), container.GetLevel());

                for (int index = 0; index < this.metadata.Count; index++)
                {
                    // Entries filled by ReadMetadataHeaders are expected to be BlobListing
                    // instances; any other type would fail this cast.
                    BlobListing entry = (BlobListing)this.metadata[index];
                    this.FireMetadataList(container.GetCategory(), "", "", entry.GetName(), entry.GetValue());
                }
            }
        }

        public async System.Threading.Tasks.Task ListBlobsAsync()
        {
            TextBuilder3 u = default(TextBuilder3);
            StringList a = default(StringList);

            this.EnsureContainerSet();

                u = new TextBuilder3();

                this.BuildBlobUrl(this.containerName.ToText(), "", u);

                this.AddCustomHeader("restype", "container");

                this.AddCustomHeader("comp", "list");

                // blobMarker is empty on the first page and holds the previous response's
                // NextMarker on later pages.
                this.AddHeader("marker", this.blobMarker.ToText());

                this.AddHeader("prefix", this.prefix.ToText());

                this.AddHeader("delimiter", this.delimiter.ToText());

                // maxresults is sent only when positive, so zero or a negative value leaves the
                // page size to the service.
                this.AddIntHeaderIf((this.maxResults > 0), "maxresults", this.maxResults);

                // Include flags are joined in a fixed order; for example, soft-deleted plus
                // snapshots gives "deleted,snapshots".
                a = new StringList();

                if(this.includeSoftDeleted == true)
                    a.Add("deleted");
                if(this.includeMetadata == true)
                    a.Add("metadata");
                if(this.includeSnapshots == true)
                    a.Add("snapshots");
                if(this.includeUncommittedBlobs == true)
                    a.Add("uncommittedblobs");
                this.JoinValues(a, ",", this.ContentBuffer);
                this.AddHeader("include", this.ContentBuffer.ToText());

                await this.SendFileAsync(u.ToText(), 1, "");

                // The marker checked here is the one just sent, so a first page (empty marker)
                // always clears the list, and later pages append only when AccumulatePages is set.
                if (!this.AccumulatePages || this.blobMarker.GetLength() == 0)
                    this.blobs.Clear();
                    
                // Prefixes follow the same rule as blobs but are governed by storePrefixList
                // instead of AccumulatePages.
                if (!this.storePrefixList || this.blobMarker.GetLength() == 0)
                    this.prefixes.Clear();
                
                await this.ParseBlobListAsync();
                // When the response has no NextMarker the marker is cleared, which marks the
                // listing as finished; the next call starts again from the first page.
                if(!await this.ConditionalMoveAsync("/EnumerationResults/NextMarker", this.blobMarker))
                    this.blobMarker.Clear();
        }

        public async System.Threading.Tasks.Task ListContainersAsync()
        {
            TextBuilder3 u = default(TextBuilder3);
            StringList a = default(StringList);

                u = new TextBuilder3();

                a = new StringList();

                // Empty container and blob names give the account-level URL, so unlike blob
                // listing no container has to be set.
                this.BuildBlobUrl("", "", u);

                this.AddCustomHeader("comp", "list");

                this.AddHeader("marker", this.containerMarker.ToText());

                this.AddHeader("prefix", this.prefix.ToText());

                this.AddIntHeaderIf((this.maxResults > 0), "maxresults", this.maxResults);
                
                // The include order here is metadata, deleted, system; for example, all three give
                // "metadata,deleted,system".
                if(this.includeMetadata == true)
                    a.Add("metadata");
                if(this.includeSoftDeleted == true)
                    a.Add("deleted");
                if(this.includeSystemContainers == true)
                    a.Add("system");
                this.JoinValues(a, ",", this.ContentBuffer);
                this.AddHeader("include", this.ContentBuffer.ToText());

                await this.SendFileAsync(u.ToText(), 1, "");

                // containerList is cleared on a first page and kept on later pages only when
                // AccumulatePages is set.
                if (!this.AccumulatePages || this.containerMarker.GetLength() == 0)
                    this.containerList.Clear();
                
                await this._ParseResponse();
                if(!await this.ConditionalMoveAsync("/EnumerationResults/NextMarker", this.containerMarker))
                    this.containerMarker.Clear();
        }

        public async System.Threading.Tasks.Task LeaseBlobAsync(string blob, int leaseAction, string newLeaseId, int duration)
        {
            TextBuilder3 u = default(TextBuilder3);

            // Validation happens before any header is queued. Actions 1–3 need a current leaseId,
            // action 2 also needs newLeaseId, and durations are range-checked for actions 0 and 4.
            // For example, action 0 with a duration of 10 throws, while action 4 with a duration
            // of 0 is accepted.
            if((leaseAction < 0) || (leaseAction > 4))  throw new CodecException(202, "LeaseAction must be 0, 1, 2, 3, or 4.");
            if((leaseAction >= 1) && (leaseAction <= 3)) if(this.leaseId.GetLength() == 0)  throw new CodecException(202, "The LeaseId property must be set before calling this method with a LeaseAction of 1, 2, or 3.");
            if(leaseAction == 2) if(this.GetCharCount(newLeaseId) == 0)  throw new CodecException(202, "When LeaseAction is 2, NewLeaseId must be specified.");
            if(leaseAction == 0) if((duration != -1) && ((duration < 15) || (duration > 60)))  throw new CodecException(202, "When LeaseAction is 0, Duration must be -1 (infinite), or a number of seconds in the range 15 to 60.");
            if(leaseAction == 4) if((duration != -1) && ((duration < 0) || (duration > 60)))  throw new CodecException(202, "When LeaseAction is 4, Duration must be -1 (unspecified), or a number of seconds in the range 0 to 60.");

                u = new TextBuilder3();

                this.BuildBlobUrl(this.containerName.ToText(), blob, u);

                this.AddCustomHeader("comp", "lease");

                // The numeric action is turned into its header text in ContentBuffer before being
                // sent.
                this.FormatLeaseAction(leaseAction, this.ContentBuffer);
                this.AddHeader2("x-ms-lease-action", this.ContentBuffer.ToText());

                // An empty blob name makes this a container lease; If-Match is applied only to
                // blob leases.
                if(this.GetCharCount(blob) == 0)
                    this.AddCustomHeader("restype", "container");
                else
                    this.AddHeaderIfNotEmpty("If-Match", this.ifMatch.ToText());

                if((leaseAction >= 1) && (leaseAction <= 3))
                    this.AddHeader2("x-ms-lease-id", this.leaseId.ToText());

                // A proposed lease id is sent only when acquiring or changing a lease, and only if
                // one was given.
                if((leaseAction == 0) || (leaseAction == 2))
                    this.AddHeaderIfNotEmpty("x-ms-proposed-lease-id", newLeaseId);

                if(leaseAction == 0)
                    this.AddIntHeader("x-ms-lease-duration", duration);
                // A duration of -1 on a break omits the break period, leaving it to the service.
                if((leaseAction == 4) && (duration != -1))
                    this.AddIntHeader("x-ms-lease-break-period", duration);

                await this.SendFileAsync(u.ToText(), 5, "");

                // Actions 0 and 1 take the id returned by the service, 2 adopts newLeaseId, 3
                // clears it, and 4 leaves leaseId unchanged.
                if(leaseAction <= 1)
                    this.leaseId.Assign(this.FindHeaderValue("x-ms-lease-id"));
                else if(leaseAction == 2)
                    this.leaseId.Assign(newLeaseId);
                else if(leaseAction == 3)
                    this.leaseId.Clear();

                // leaseBreakPeriod is only meaningful after action 4 and is reset to -1 after every other
                // action.
                this.leaseBreakPeriod = leaseAction == 4 ? this.ParseInt(this.FindHeaderValue("x-ms-lease-time")) : -1;
        }

        public async System.Threading.Tasks.Task<string> PutBlockAsync(string blockBlob, string blockId)
        {
            this.EnsureContainerSet();
            {
                this.ValidateValue(blockBlob, "BlockBlob must be specified when calling this method.", true);
                this.RequireValue(blockId, "BlockId must be specified when calling this method.");
                // ContentBuffer is passed as the block data buffer with no extra bytes, and the
                // method returns whatever text it holds afterwards.
                await this._PutBlockWithBytes(blockBlob, blockId, this.ContentBuffer, (ByteBuffer4)null);
            }
            return this.ContentBuffer.ToText();
        }

        public async System.Threading.Tasks.Task ListPageRangesAsync(string pageBlob)
        {
            this.EnsureContainerSet();
            {
                this.ValidateValue(pageBlob, "PageBlob must be specified when calling this method.", true);
                TextBuilder3 u = new TextBuilder3();
                this.BuildBlobUrl(this.containerName.ToText(), pageBlob, u);
                this.AddCustomHeader("comp", "pagelist");

                // Snapshot and previous-snapshot values go through AddHeader whether or not they
                // are empty.
                this.AddHeader("snapshot", this.snapshotId.ToText());
                this.AddHeader("prevsnapshot", this.previousSnapshot.ToText());

                this.AddHeaderIfNotEmpty("x-ms-lease-id", this.leaseId.ToText());
                this.AddHeaderIfNotEmpty("If-Match", this.ifMatch.ToText());

                // A range such as "0-511" is sent as "bytes=0-511"; with no range the whole blob
                // is listed.
                if(this.Range.GetLength() > 0)
                {
                    this.ContentBuffer.Assign("bytes=");
                    this.ContentBuffer.Append(this.Range.ToText());
                    this.AddHeaderIfNotEmpty("x-ms-range", this.ContentBuffer.ToText());
                }

                await this.SendFileAsync(u.ToText(), 1, "");

                this.ReadPageRanges();
            }
        }

        public async System.Threading.Tasks.Task ListBlocksAsync(string blockBlob, int blockListType)
        {
            this.EnsureContainerSet();
            {
                this.ValidateValue(blockBlob, "BlockBlob must be specified when calling this method.", true);
                // The list type is validated only without a snapshot because a snapshot request
                // does not send blocklisttype at all.
                if((this.snapshotId.GetLength() == 0) && ((blockListType < 0) || (blockListType > 2)))  throw new CodecException(202, "BlockListType must be 0, 1, or 2.");
                TextBuilder3 u = new TextBuilder3();

                this.BuildBlobUrl(this.containerName.ToText(), blockBlob, u);

                this.AddCustomHeader("comp", "blocklist");

                this.AddHeaderIfNotEmpty("x-ms-lease-id", this.leaseId.ToText());

                if(this.snapshotId.GetLength() > 0)
                {
                    this.AddCustomHeader("snapshot", this.snapshotId.ToText());
                }
                else
                {
                    this.FormatBlockListType(blockListType, true, this.ContentBuffer);
                    this.AddCustomHeader("blocklisttype", this.ContentBuffer.ToText());
                }

                await this.SendFileAsync(u.ToText(), 1, "");

                await this.FetchBlockListAsync();
            }
        }

        public async System.Threading.Tasks.Task<string> GetLinkAsync(string blob, string permissions, string startTime, string expiryTime)
        {
            this.EnsureContainerSet();
            {
                // The link is signed locally with the account key, and no request is sent to the
                // service.
                this.RequireValue(this.accountName.ToText(), "The Account property must be set before calling this method.");
                this.RequireValue(this.accountKey.ToText(), "The AccessKey property must be set before calling this method.");

                // A non-empty "si" parameter points at a stored access policy, which lets
                // permissions and expiry be omitted here.
                int m = this.IndexOfHeader(this.queryParams, "si");
                if(m < 0 || this.GetCharCount(((StringPair2)this.queryParams[m]).GetSecond()) == 0)
                {
                    this.RequireValue(permissions, "Permissions must be specified when calling this method unless a non-empty \"si\" query parameter is present.");
                    this.RequireValue(expiryTime, "ExpiryTime must be specified when calling this method unless a non-empty \"si\" query parameter is present.");
                }

                // ContentBuffer is cleared first because it receives the signature and then the
                // finished URL.
                this.ContentBuffer.Clear();
                
                try
                {
                    TextBuilder3 temp = new TextBuilder3();
                    
                    this.AddCustomHeader("sv", this.apiVersion.ToText());
                    this.AddHeader("sp", permissions);
                    this.AddHeader("st", startTime);
                    this.AddHeader("se", expiryTime);

                    // The resource type is "bs" for a blob snapshot, "b" for a blob and "c" for a
                    // whole container.
                    if(this.GetCharCount(blob) > 0)
                    {
                        if(this.snapshotId.GetLength() > 0)
                        {
                            this.AddCustomHeader("snapshot", this.snapshotId.ToText());
                            this.AddCustomHeader("sr", "bs");
                        }
                        else
                        {
                            this.AddCustomHeader("sr", "b");
                        }
                    }
                    else
                    {
                        this.AddCustomHeader("sr", "c");
                    }

                    // temp holds the resource path that is signed: the container name, or
                    // container/blob when a blob is given.
                    temp.Assign(this.containerName.ToText());

                    if(this.GetCharCount(blob) > 0)
                    {
                        temp.Append('/');
                        temp.Append(blob);
                    }

                    // Queued parameters are applied before signing so that the signer sees them in
                    // CustomHeaders.
                    this.ApplyHeaders(true);
                    this.signer.SetCredentials(this.accountName.ToText(), this.accountKey.ToText());
                    // The signature is written into ContentBuffer and then added as the "sig"
                    // parameter, so it must be computed after every other parameter.
                    this.signer.Sign("blob", temp.ToText(), this.CustomHeaders, this.ContentBuffer);
                    this.AddCustomHeader("sig", this.ContentBuffer.ToText());

                    // temp is reused to build the blob URL, and ParseQueryString combines it with
                    // the parameters into ContentBuffer, which becomes the returned link.
                    this.BuildBlobUrl(this.containerName.ToText(), blob, temp);
                    this.ParseQueryString(temp.ToText(), this.ContentBuffer);
                    
                    temp = null;
                }
                finally
                {
                    // Response state is reset whether or not signing throws.
                    this.ResetResponseState();
                }
            }
            return this.ContentBuffer.ToText();
        }

        async System.Threading.Tasks.Task SetBlobMetadataAsyncImplementation(string container, string blob)
        {
            throw new CodecException(601, "This method is not implemented; it is reserved for future use.");
        }
    }
}
