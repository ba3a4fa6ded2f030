using System;

namespace CloudStorage2
{
  internal partial class BlobClient : XmlNavigatorBase, IAsyncComponent, IProgressEvents, ISslEvents
  {
    public async System.Threading.Tasks.Task _ParseResponse()
    {
      // The loop walks children of this path by 1-based index, bounded by what GetStatusKind
      // returns after GetAsync; a value of 0 or less adds nothing to blobs and fires no event.
      string xpath = "/EnumerationResults/Containers";
      GetAsync(xpath);
      int ContainerCount = GetStatusKind();
      TextBuilder3 Request = new TextBuilder3();
      for (int ContainerIndex = 1; ContainerIndex <= ContainerCount; ContainerIndex++)
      {
        MoveToIndex(xpath, ContainerIndex);
        // Request takes the value from GetEncryptionKey right after moving to the indexed element,
        // and each lookup below appends a relative path to it, so every read is scoped to the
        // current entry.
        Request.SetTo(GetEncryptionKey());
        RequestOptions Properties = new RequestOptions();
        // Each property is set only when its lookup succeeds, so a missing element leaves that
        // RequestOptions field at its default.
        if (await MoveConcatAsync(Request.AsString(), "/Properties/Etag"))
          Properties.SetName(GetProgressStep());
        if (await MoveConcatAsync(Request.AsString(), "/Properties/HasImmutabilityPolicy"))
          Properties.SetDirty(ReceiveAsync());
        if (await MoveConcatAsync(Request.AsString(), "/Properties/HasLegalHold"))
          Properties.SetLocked(ReceiveAsync());
        if (await MoveConcatAsync(Request.AsString(), "/Properties/LeaseStatus"))
          Properties.SetHidden(CompareOrdinal("locked", GetProgressStep()) == 0);
        if (await MoveConcatAsync(Request.AsString(), "/Properties/LeaseDuration"))
          Properties.SetReadOnly(CompareOrdinal("infinite", GetProgressStep()) == 0);

        if (await MoveConcatAsync(Request.AsString(), "/Properties/LeaseState"))
          Properties.SetLevel(ParseLeaseState(GetProgressStep()));
        if (await MoveConcatAsync(Request.AsString(), "/Properties/Last-Modified"))
          Properties.SetDescription(FormatTimestamp(GetProgressStep(), "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", dateFormat));
        if (await MoveConcatAsync(Request.AsString(), "/Name"))
          Properties.SetCategory(GetProgressStep());
        if (await MoveConcatAsync(Request.AsString(), "/Properties/PublicAccess"))
          Properties.SetLimit(ParsePublicAccess(GetProgressStep()));
        if (await MoveConcatAsync(Request.AsString(), "/Deleted"))
          Properties.SetPinned(ReceiveAsync());
        if (await MoveConcatAsync(Request.AsString(), "/Version"))
          Properties.SetNote(GetProgressStep());

        // The entry joins blobs before the event fires, so handlers already see it in the list.
        blobs.Add(Properties);
        FireContainerList(Properties.GetCategory(), Properties.GetDescription(), Properties.GetName(), Properties.IsHidden(), Properties.GetLevel());

        if (includeMetadata)
        {
          // Metadata is read only when includeMetadata is set, the lookup succeeds and
          // GetStatusKind gives a positive count.
          if (await MoveConcatAsync(Request.AsString(), "/Metadata") && GetStatusKind() > 0)
          {
            // Request now holds the metadata element's own path so the inner loop indexes its
            // children; the outer loop sets Request afresh for the next entry.
            Request.SetTo(GetEncryptionKey());
            int MetadataCount = GetStatusKind();
            for (int MetadataIndex = 1; MetadataIndex <= MetadataCount; MetadataIndex++)
            {
              MoveToIndex(Request.AsString(), MetadataIndex);
              // Children named "x-ms-invalid-name" are skipped; every other child fires with its
              // element name and value, keyed by the category read from /Name.
              if (CompareOrdinal("x-ms-invalid-name", GetElementName()) != 0)
                FireMetadataList(Properties.GetCategory(), "", "", GetElementName(), GetProgressStep()); 
            }
          }
        }
      }
    }

    /// <summary>
    /// Sends one block for BlobName in the current container: Source, when given, becomes the body,
    /// otherwise the body comes through _UploadBlock, and with autoAddBlocks the block is also
    /// recorded.
    /// </summary>
    public async System.Threading.Tasks.Task _PutBlockWithBytes(string BlobName, string BlockName, TextBuilder3 BlockWriter, ByteBuffer4 Source)
    {
      TextBuilder3 RequestBuilder = new TextBuilder3();
      BuildBlobUrl(containerName.AsString(), BlobName, RequestBuilder);
      AddCustomHeader("comp", "block");
      // BlockWriter is cleared first because callers such as _UploadChunk pass a reused builder;
      // with encodeBlockIds the id goes through AddUpTo with the name's char count, otherwise it
      // is copied as is.
      BlockWriter.Reset();
      if (encodeBlockIds)
        BlockWriter.AddUpTo(BlockName, GetCharCount(BlockName));
      else
        BlockWriter.SetTo(BlockName);
      AddCustomHeader("blockid", BlockWriter.AsString());
      AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.AsString());

      if (Source != null)
        await UploadFragment(RequestBuilder.AsString(), 5, Source.ToBytes(), Source.Size(), false);
      else
        await _UploadBlock(RequestBuilder.AsString(), false);

      // AddBlockAsync gets the unencoded BlockName, not the text sent as blockid.
      if (autoAddBlocks)
        await AddBlockAsync(BlockName, 1);
    }

    public async System.Threading.Tasks.Task _UploadBlock(string BlobName, bool IsRetryEnabled)
    {
      ValidateReadableFile();
      TextBuilder3 RequestBuilder = new TextBuilder3();
      bool HasCommitted = false;
      long RemainingBytes = GetContentLength(localData);
      // When retries are enabled and HasEncryption is true, the data is first copied to a temp
      // file and RemainingBytes becomes that file's length, so progress and content length come
      // from the copy rather than localData.
      if (IsRetryEnabled && (RemainingBytes > 0 || UploadStream != null))
      {
        if (HasEncryption())
        {
          ReadTempFileName(RequestBuilder);
          await TransferDataAsync(RequestBuilder.AsString(), true, localData, UploadStream);
          HasCommitted = true;
          RemainingBytes = GetFileLength(RequestBuilder.AsString());
        }
      }

      // A true result sends the in-memory localData bytes; otherwise SendFileAsync streams the
      // body after the signer's content length is set.
      bool HasData = await CheckSourceAsync(RequestBuilder.AsString());
      try
      {
        BeginProgressOnce(RemainingBytes);
        if (HasData)
        {
          await UploadFragment(BlobName, 5, localData.ToBytes(), localData.Size(), false);
        }
        else
        {
          signer.SetContentLength(RemainingBytes);
          await SendFileAsync(BlobName, 5, "");
        }
      }
      finally
      {
        // Progress always ends, and the temp file is removed only if this call created it, even
        // when the send throws.
        EndProgress();
        if (HasCommitted)
          DeleteFileQuietly(RequestBuilder.AsString());
      }
    }
    private System.Threading.Tasks.Task SetFlagAsync(string BlobName, bool IsRetryEnabled) { return _UploadBlock(BlobName, IsRetryEnabled); }

    public async System.Threading.Tasks.Task _UploadBlob(string BlobName, long Offset)
    {
      TextBuilder3 RequestBuilder = new TextBuilder3();
      bool HasWritten = false;
      // The flag is saved so finally restores it; only for the commit does
      // sendMetadataOnPutBlockList take sendMetadata's value.
      bool PreviousFlag = sendMetadataOnPutBlockList;
      try
      {
        LogTransfers = true;
        ClearTraceBuffers();
        // Example: Offset 10 with StartByte 0 clears blockList, sends fragments, commits and
        // resets StartByte to 0; with StartByte already 10, only the commit runs.
        if (StartByte < Offset)
        {
          if (StartByte == 0)
            blockList.Clear();
          if (Offset > 0 || UploadStream != null)
          {
            if (HasEncryption())
            {
              ReadTempFileName(RequestBuilder);
              await TransferDataAsync(RequestBuilder.AsString(), true, localData, UploadStream);
              HasWritten = true;
              Offset = GetFileLength(RequestBuilder.AsString());
            }
          }

          // uploadBlobName must be set before SendFragmentsAsync because _UploadChunk reads it as
          // the target name; finally resets it.
          uploadBlobName.SetTo(BlobName);
          await SendFragmentsAsync(Offset, localData, RequestBuilder.AsString());
        }
        sendMetadataOnPutBlockList = sendMetadata;
        await PutBlockListAsync(BlobName, "");
        StartByte = 0;
      }
      finally
      {
        //reset values back
        sendMetadataOnPutBlockList = PreviousFlag;
        LogTransfers = false;
        uploadBlobName.Reset();
        if (HasWritten)
          DeleteFileQuietly(RequestBuilder.AsString());
        ResetResponseState();
      }
    }
    private System.Threading.Tasks.Task SetSizeAsync(string BlobName, long Offset) { return _UploadBlob(BlobName, Offset); }

    public async System.Threading.Tasks.Task _UploadChunk(ByteBuffer4 Source, long Count)
    {
      // Both flags are forced true for this chunk and restored in finally, so ids are encoded and
      // blocks recorded even if the caller had them off.
      bool SavedFlagA = autoAddBlocks;
      bool SavedFlagB = encodeBlockIds;
      try
      {
        autoAddBlocks = true;
        encodeBlockIds = true;
        
        TextBuilder3 RequestBuilder = new TextBuilder3();
        // The block name is whatever WriteDefaultUserAgent writes into a fresh builder.
        WriteDefaultUserAgent(RequestBuilder);
        await _PutBlockWithBytes(uploadBlobName.AsString(), RequestBuilder.AsString(), ContentBuffer, Source);
        // StartByte advances only after the put succeeds; three 4-byte chunks move it from 0 to
        // 12.
        StartByte += Source.Size();
      } finally
      {
        autoAddBlocks = SavedFlagA;
        encodeBlockIds = SavedFlagB;
      }
    }

    protected internal override async System.Threading.Tasks.Task UploadFragment(string BlobName, int BlockNumber, byte[] Buffer, int Length, bool ForceOverwrite)
    {
      // A negative Length means the whole buffer: -1 with a 100-byte buffer sends 100 bytes.
      if (Length < 0)
        Length = Buffer.Length;
      // A token is fetched and set as the authorization header only when both extension checks
      // pass and neither authorization nor accountKey holds any characters.
      if (extensionHandler.GetStatusKind() && extensionHandler.GetPostData() && authorization.CharCount() == 0 && accountKey.CharCount() == 0)
      { 
        await extensionHandler.ObtainTokenAsync2(false);
        base.SetAuthorizationHeader(extensionHandler.GrantType());
      }

      try
      {
        TextBuilder3 RequestBuilder = new TextBuilder3();
        ApplyHeaders(false);
        ParseQueryString(BlobName, RequestBuilder);
        BuildRequestHeaders();
        // Length 0 leaves the signer's content length as it was; SignRequest runs after this so it
        // sees the new length.
        if (Length > 0)
          signer.SetContentLength((long)Length);
        SignRequest(BlockNumber, RequestBuilder.AsString());
        BuildHeaderText();
        SetUrl2(RequestBuilder.AsString());

        SetBodySegment(Buffer, 0, Length);
        await ExecuteRequestAsync(BlockNumber, ForceOverwrite);
      }
      finally
      {
        // While LogTransfers is true, as _UploadBlob sets it, trace buffers persist across
        // fragments and are cleared once at that upload's start; otherwise each fragment clears
        // them.
        if (!LogTransfers)
          ClearTraceBuffers();
        LogTransfer();
        ResetResponseState();
      }
    }
    private void SetBaseAuthorization(string value) { base.SetAuthorizationHeader(value); }
  }
}
