/*
 * Walks an XML blob-listing response and an XML block-list response, turning each entry into a
 * record that is stored and raised as an event. ParseBlobListAsync reads the container name, then
 * visits each child of /EnumerationResults/Blobs by 1-based index. Blob children become
 * RequestContext records in blobs, with optional metadata events; BlobPrefix children feed
 * prefixes and prefix events. FetchBlockListAsync clears blockList, then has ReadBlockListAsync
 * fill it with committed blocks first and uncommitted blocks second. Every read uses the one
 * navigator position held by this object, so each value depends on the move made just before it.
 */
namespace CloudStorage2 {
    using System;
    using System.Threading.Tasks;
    internal partial class BlobClient : XmlNavigatorBase, IAsyncComponent, IProgressEvents, ISslEvents {
        private async Task ParseBlobListAsync() {
            Boolean containerNameFound;
            TextBuilder3 containerQuery;
            TextBuilder3 blobQuery;
            Int32 blobCount;
            RequestContext currentBlob;
            containerQuery = new TextBuilder3();
            // MoveAndCheckAsync reports whether a ContainerName element exists. When it does, its
            // value is written into containerQuery.
            containerNameFound = await this.MoveAndCheckAsync("/EnumerationResults", "ContainerName", containerQuery);
            if (!containerNameFound) {
                // When the response has no ContainerName, the client's own containerName is used,
                // so every record still gets a container value.
                containerQuery.SetFrom(this.containerName);
            }
            this.GetAsync("/EnumerationResults/Blobs");
            // GetStatusKind serves as the number of children under Blobs and sets the loop bound.
            // With zero children the loop body never runs.
            blobCount = ((XmlNavigatorBase)this).GetStatusKind();
            blobQuery = new TextBuilder3();
            for (Int32 blobIndex = 1; blobIndex <= blobCount; ++blobIndex) {
                {
                    // Children are addressed by 1-based index, so indices run from 1 to blobCount
                    // inclusive. Children that are neither Blob nor BlobPrefix are passed over.
                    this.MoveToIndex("/EnumerationResults/Blobs", blobIndex);
                    if (((CryptoProviderBase)this).CompareOrdinal("Blob", this.GetElementName()).Equals(0)) {
                        // blobQuery takes its value from GetEncryptionKey at the current Blob
                        // element. Each lookup below appends a suffix such as "/Properties/Etag"
                        // to it.
                        blobQuery.SetTo(((XmlNavigatorBase)this).GetEncryptionKey());
                        (currentBlob = new RequestContext()).SetProtocol(containerQuery.AsString());
                        // Each property is copied only when MoveConcatAsync finds the element. An
                        // absent property leaves that field as the new RequestContext left it.
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/AccessTier")) {
                            currentBlob.SetUri(((XmlNavigatorBase)this).GetProgressStep());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/AccessTierChangeTime")) {
                            currentBlob.SetMethod(((XmlNavigatorBase)this).GetProgressStep());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/AccessTierInferred")) {
                            currentBlob.SetActive(((XmlNavigatorBase)this).ReceiveAsync());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/ArchiveStatus")) {
                            currentBlob.SetHost(((XmlNavigatorBase)this).GetProgressStep());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/Cache-Control")) {
                            currentBlob.SetReferrer(((XmlNavigatorBase)this).GetProgressStep());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/Content-Disposition")) {
                            currentBlob.SetCharset(((XmlNavigatorBase)this).GetProgressStep());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/Content-Encoding")) {
                            currentBlob.SetAccept(((XmlNavigatorBase)this).GetProgressStep());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/Content-Language")) {
                            currentBlob.SetCookie(((XmlNavigatorBase)this).GetProgressStep());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/Content-Length")) {
                            // The size is read with GetBodyMode rather than GetProgressStep and
                            // stored through SetTimestamp.
                            currentBlob.SetTimestamp(this.GetBodyMode());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/Content-MD5")) {
                            currentBlob.SetToken(((XmlNavigatorBase)this).GetProgressStep());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/Content-Type")) {
                            currentBlob.SetSession(((XmlNavigatorBase)this).GetProgressStep());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/Creation-Time")) {
                            currentBlob.SetRealm(((XmlNavigatorBase)this).GetProgressStep());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/Etag")) {
                            currentBlob.SetOrigin(((XmlNavigatorBase)this).GetProgressStep());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/LeaseStatus")) {
                            // SetSecure gets true only when CompareOrdinal returns 0 against
                            // "locked". Any other value, such as "unlocked", gives false.
                            currentBlob.SetSecure(((CryptoProviderBase)this).CompareOrdinal("locked", ((XmlNavigatorBase)this).GetProgressStep()) == 0);
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/LeaseDuration")) {
                            // Likewise, SetCached gets true only for a LeaseDuration equal to
                            // "infinite". A value such as "fixed" gives false.
                            currentBlob.SetCached(((CryptoProviderBase)this).CompareOrdinal("infinite", ((XmlNavigatorBase)this).GetProgressStep()) == 0);
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/LeaseState")) {
                            // ParseLeaseState turns the LeaseState text into the number stored
                            // through SetRetryCount.
                            currentBlob.SetRetryCount(this.ParseLeaseState(((XmlNavigatorBase)this).GetProgressStep()));
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/RemainingRetentionDays")) {
                            currentBlob.SetStatusIndex(((XmlNavigatorBase)this).GetStartByte());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/Last-Modified")) {
                            // The Last-Modified text is passed to FormatTimestamp along with an
                            // RFC 1123 style pattern (day name, day, month name, year, 24-hour
                            // time, literal GMT) and the client's dateFormat. The result is stored
                            // through SetScheme.
                            currentBlob.SetScheme(this.FormatTimestamp(((XmlNavigatorBase)this).GetProgressStep(), "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", this.dateFormat));
                        }
                        // The blob name is looked up directly under the Blob element, not under
                        // Properties. It is stored through SetQuery.
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Name")) {
                            currentBlob.SetQuery(((XmlNavigatorBase)this).GetProgressStep());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/x-ms-blob-sequence-number")) {
                            currentBlob.SetContentLength(this.GetBodyMode());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Snapshot")) {
                            currentBlob.SetFragment(((XmlNavigatorBase)this).GetProgressStep());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Deleted")) {
                            currentBlob.SetCompressed(((XmlNavigatorBase)this).ReceiveAsync());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/DeletedTime")) {
                            currentBlob.SetBody(((XmlNavigatorBase)this).GetProgressStep());
                        }
                        if (await this.MoveConcatAsync(blobQuery.AsString(), "/Properties/BlobType")) {
                            // ParseBlobType maps the BlobType text to the value stored through
                            // SetPriority.
                            currentBlob.SetPriority(this.ParseBlobType(((XmlNavigatorBase)this).GetProgressStep()));
                        }
                        // The record is stored before the event is raised, so handlers already
                        // find it in blobs.
                        this.blobs.Add(currentBlob);
                        // The event gets twelve of the record's values, read back through the
                        // matching getters.
                        this.FireBlobList(currentBlob.GetQuery(), currentBlob.GetProtocol(), currentBlob.GetPriority(), currentBlob.GetFragment(), currentBlob.GetTimestamp(), currentBlob.GetSession(), currentBlob.GetRealm(), currentBlob.GetScheme(), currentBlob.GetOrigin(), currentBlob.IsCompressed(), currentBlob.IsSecure(), currentBlob.GetRetryCount());
                        // The && chain short-circuits, so the navigator moves to /Metadata only
                        // when includeMetadata is set. The loop then runs only if /Metadata exists
                        // and has at least one child.
                        if (this.includeMetadata && await this.MoveConcatAsync(blobQuery.AsString(), "/Metadata") && ((XmlNavigatorBase)this).GetStatusKind() > 0)
                        {
                            blobQuery.SetTo(((XmlNavigatorBase)this).GetEncryptionKey());
                            Int32 metadataCount = ((XmlNavigatorBase)this).GetStatusKind();
                            for (Int32 metadataIndex = 1; metadataIndex <= metadataCount; ++metadataIndex)
                            {
                                this.MoveToIndex(blobQuery.AsString(), metadataIndex);
                                // Entries named x-ms-invalid-name are skipped. Every other
                                // metadata child raises one event with its element name and value,
                                // tied to the blob by container, name and snapshot.
                                if (((CryptoProviderBase)this).CompareOrdinal("x-ms-invalid-name", this.GetElementName()) != 0) {
                                    this.FireMetadataList(currentBlob.GetProtocol(), currentBlob.GetQuery(), currentBlob.GetFragment(), this.GetElementName(), ((XmlNavigatorBase)this).GetProgressStep());
                                }
                            }
                        }
                        // The local reference is cleared once the record is stored in blobs and
                        // its events are raised. continue then moves straight to the next index.
                        currentBlob = null;
                        continue;

                    }
                    else if (((CryptoProviderBase)this).CompareOrdinal("BlobPrefix", this.GetElementName()).Equals(0))
                    {
                        // The prefix value is read from the Name child of the BlobPrefix at the
                        // same index.
                        this.MoveToIndexedPath("/EnumerationResults/Blobs", blobIndex, "/Name");
                        // A prefix is kept in prefixes only when storePrefixList is set. The event
                        // on the next line is raised either way.
                        if (this.storePrefixList)
                        {
                            this.prefixes.Append(((XmlNavigatorBase)this).GetProgressStep());
                        }
                        this.FirePrefixList(((XmlNavigatorBase)this).GetProgressStep());
                    }
                }
            }
        }

        /// <summary>
        /// Reads one list of blocks at listPath into blockList, raising an event for each block.
        /// listType is stored in every entry through SetWeight.
        /// </summary>
        private async Task ReadBlockListAsync(String listPath, Int32 listType) {
            BlobBlockEntry currentBlock;
            Int32 blockCount;
            // HeadAsync gates the whole read. When the list element is absent, nothing is added
            // and no events are raised.
            if (await ((XmlNavigatorBase)this).HeadAsync(listPath)) {
                blockCount = ((XmlNavigatorBase)this).GetStatusKind();
                for (Int32 blockIndex = 1; blockIndex <= blockCount; ++blockIndex) {
                    currentBlock = new BlobBlockEntry();
                    this.MoveToIndexedPath(listPath, blockIndex, "/Name");
                    // When encodeBlockIds is set, the name is copied into the shared ContentBuffer
                    // and trimmed with TrimBoth before being stored. This overwrites whatever
                    // ContentBuffer held before.
                    if (this.encodeBlockIds) {
                        ((TransferEngine)this).ContentBuffer.SetTo(((XmlNavigatorBase)this).GetProgressStep());
                        ((TransferEngine)this).ContentBuffer.TrimBoth();
                        currentBlock.SetLabel(((TransferEngine)this).ContentBuffer.AsString());
                    }
                    else {
                        currentBlock.SetLabel(((XmlNavigatorBase)this).GetProgressStep());
                    }
                    this.MoveToIndexedPath(listPath, blockIndex, "/Size");
                    // The block size is read with GetStartByte from the Size child and stored
                    // through SetState.
                    currentBlock.SetState(((XmlNavigatorBase)this).GetStartByte());
                    currentBlock.SetWeight(listType);
                    this.blockList.Add(currentBlock);
                    // Each entry is added to blockList before its event is raised, so handlers can
                    // already find it there.
                    this.FireBlockList(currentBlock.GetLabel(), currentBlock.GetWeight(), currentBlock.GetState());
                }
            }
        }

        /// <summary>
        /// Rebuilds blockList from the current block-list response.
        /// </summary>
        private async Task FetchBlockListAsync() {
            // Clearing first keeps entries from an earlier call from piling up.
            this.blockList.Clear();
            // Committed blocks are read first with type 0, so in blockList they come before the
            // uncommitted blocks read next with type 1.
            await this.ReadBlockListAsync("/BlockList/CommittedBlocks", 0);
            await this.ReadBlockListAsync("/BlockList/UncommittedBlocks", 1);
        }
    }
}
