/*
 * Builds and sends blob storage requests that commit a block list, write pages from local data or
 * a copy source, set a container's access policy, undelete a blob or container, or send a
 * caller-chosen HTTP method. Each public method validates its input, builds the target URL with
 * BuildBlobUrl, adds query parameters and x-ms headers, optionally writes an XML body into
 * Document, and then sends. They share instance state such as containerName, leaseId, ifMatch,
 * otherHeaders, copySourceUrl and Range. ComputeCopyRanges serves PutPagesAsync only when a copy
 * source is set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CloudStorage2 {
internal partial class BlobClient : XmlNavigatorBase, IAsyncComponent, IProgressEvents, ISslEvents {

  public async Task PutBlockListAsync(string newBlob, string blockListName) {
    EnsureContainerSet();
    ValidateValue(newBlob, "BlockBlob must be specified when calling this method.", true);

    try {
      // LogTransfers is switched on only if it was off, but the finally block sets it to false in
      // every case.
      if (!LogTransfers) {
        LogTransfers = true;
        ClearTraceBuffers();
      }

      TextBuilder3 resource = new TextBuilder3();
      RequestContext props = new RequestContext();
      ObjectList2 options = new ObjectList2();

      AddHeaderIfNotEmpty("If-Match", ifMatch.AsString());

      // The pending extra headers are copied aside and cleared so the property fetch goes out
      // without them, then restored after it.
      resource.SetFrom(otherHeaders);
      otherHeaders.Reset();

      // Any failure here is swallowed, so a blob that does not exist yet leaves props and options
      // empty and the commit still goes ahead.
      try {
        await FetchBlobPropertiesAsync(newBlob, "", props);

        ReadMetadataHeaders(options);
      }
      catch (Exception) {
      }

      otherHeaders.SetFrom(resource);

      // A non-empty GetQuery value together with a nonzero GetPriority from the fetched properties
      // makes the method stop with error 604 before anything is sent.
      if (GetCharCount(props.GetQuery()) > 0 && props.GetPriority() != 0) {
        throw new CodecException(604, "The specified blob is not a block blob.");
      }

      // Fills blockList, which the loop below turns into one XML element per block.
      ParseBlockListString(blockListName);

      TextBuilder3 url = new TextBuilder3();
      BuildBlobUrl(containerName.AsString(), newBlob, url);

      AddCustomHeader("comp", "blocklist");

      // The If-Match value read from the existing blob's properties wins over the ifMatch field.
      AddHeaderIfNotEmpty("If-Match", GetCharCount(props.GetOrigin()) > 0 ? props.GetOrigin() : ifMatch.AsString());

      // Unless sendMetadataOnPutBlockList is set, the metadata read back from the existing blob is
      // re-sent, so the commit keeps it.
      AddMetadataHeaders(sendMetadataOnPutBlockList ? metadata : options);

      if (props.IsSecure()) {
        AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.AsString());
      }

      // If the caller already supplied any header starting with x-ms-blob-, none of the six
      // fetched content properties are copied over.
      if (!otherHeaders.ContainsIgnoreCase("x-ms-blob-")) {
        AddHeaderIfNotEmpty("x-ms-blob-cache-control", props.GetReferrer());
        AddHeaderIfNotEmpty("x-ms-blob-content-disposition", props.GetCharset());
        AddHeaderIfNotEmpty("x-ms-blob-content-encoding", props.GetAccept());
        AddHeaderIfNotEmpty("x-ms-blob-content-language", props.GetCookie());
        AddHeaderIfNotEmpty("x-ms-blob-content-md5", props.GetToken());
        AddHeaderIfNotEmpty("x-ms-blob-content-type", props.GetSession());
      }

      InitializeDocument();

      await Document.AddAttributeAsync("BlockList", "");

      TextBuilder3 value = new TextBuilder3();

      for(int index = 0; index < blockList.Count; ++index) {
        BlobBlockEntry block = (BlobBlockEntry)blockList[index];

        // The element name comes from the block's weight, so blocks of different kinds get
        // different tags inside BlockList.
        FormatBlockListType(block.GetWeight(), false, value);

        // With encodeBlockIds the block is copied into ContentBuffer and that text is written;
        // otherwise the block's label is written as is.
        if (encodeBlockIds) {
          block.CopyTo(ContentBuffer);
          await WriteElementAsync(value.AsString(), ContentBuffer.AsString());
        }
        else {
          await WriteElementAsync(value.AsString(), block.GetLabel());
        }
      }

      await Document.CancelIfRequested();
      await Document.GetCharsetMode();
      // Method code 5 is the one every send in this file uses.
      await SendFileAsync(url.AsString(), 5, Document.GetOutputText());

      url = null;
      resource = null;
      props = null;
      options = null;
    }
    finally {
      LogTransfers = false;
      ResetResponseState();
    }
  }

  /// <summary>
  /// Parses Range as "start-end" into a source start and length; e.g. Range "100-611" with
  /// startOffset 1024 gives length 512, rangeHeader "bytes=1024-1535" and sourceRangeHeader
  /// "bytes=100-611".
  /// </summary>
  private async Task ComputeCopyRanges(long startOffset, TextBuilder3 rangeHeader, TextBuilder3 sourceRangeHeader) {
    long startByte = 0, payloadSize = 0;

    if (Range.CharCount() > 0) {
      int slashPos = Range.IndexOfChar('-');
      // A missing dash or a dash at position 0, as in "-500", is rejected.
      if (!(slashPos > 0)) {
        throw new CodecException(202, "The Range property's value is not formatted correctly.");
      }

      TextBuilder3 range = new TextBuilder3();

      range.SetFrom(Range);
      range.KeepRange(0, slashPos);

      startByte = range.ParseLong();
      // An open-ended range such as "100-" leaves payloadSize at 0, so the length is taken from
      // the source blob below.
      if (Range.CharCount() > (slashPos + 1)) {
        range.SetTo(Range.TextFrom(slashPos + 1));

        // An end before the start, such as "600-100", gives a length of zero or less and is
        // rejected.
        payloadSize = range.ParseLong() - startByte + 1;
        if (!(payloadSize > 0)) {
          throw new CodecException(202, "The StartByte property must be less than the size of the byte range specified by the Range property.");
        }
      }

      range = null;
    }

    // The copy source URL's path is split into container and blob name so the source blob's info
    // can be looked up.
    if (payloadSize == 0) {
      TextBuilder3 signatureResource = new TextBuilder3();

      AwsRequestSigner.AppendCanonicalUri(copySourceUrl.AsString(), signatureResource);

      TextBuilder3 sourceContainer = new TextBuilder3();
      TextBuilder3 signature = new TextBuilder3();

      TransferEngine.SplitPath(signatureResource.AsString(), sourceContainer, signature, true);

      // GetBlobInfoAsync works on containerName, so the field is pointed at the source container for that call
      // and then put back, also when GetBlobInfoAsync throws.
      string saveContainer = containerName.AsString();
      containerName.SetTo(sourceContainer.AsString());

      try {
        await GetBlobInfoAsync(signature.AsString());
      }
      finally {
        containerName.SetTo(saveContainer);
      }

      if (blobs.Count == 0) {
        TextBuilder3 error = new TextBuilder3();
        error.SetFormatted("Cannot get info from this url [%s]: ", new object[]{copySourceUrl.AsString()});
        throw new CodecException(202, error.AsString());
      }

      RequestContext Pd = (RequestContext) blobs[0];
      // The first entry's GetTimestamp value is used as the source length; with 1000 and startByte
      // 100 the copy covers 900 bytes.
      payloadSize = Pd.GetTimestamp() - startByte;
    }

    rangeHeader.SetFormatted("bytes=%lld-%lld", new object[]{startOffset, startOffset + payloadSize - 1L});
    sourceRangeHeader.SetFormatted("bytes=%lld-%lld", new object[]{startByte, startByte + payloadSize - 1L});
  }

  public async Task SendCustomRequestAsync(string httpMethod, string blob, string requestBody) {
    // A blob name is only meaningful inside a container, while an empty blob with an empty
    // container is allowed through.
    if (containerName.CharCount() == 0 && GetCharCount(blob) > 0) {
      throw new CodecException(202, "The Container property must be set if Blob is non-empty.");
    }

    // Only method codes 1, 2, 3, 5 and 6 pass the check below.
    int methodCode = ParseHttpAction(httpMethod, 1);
    if (methodCode != 1 && methodCode != 3 && methodCode != 2 && methodCode != 5 && methodCode != 6) {
      throw new CodecException(202, "HttpMethod must be GET, HEAD, POST, PUT, or DELETE.");
    }

    TextBuilder3 path = new TextBuilder3();

    BuildBlobUrl(containerName.AsString(), blob, path);

    if (GetCharCount(blob) > 0) {
      // Uses AddHeader, not AddHeaderIfNotEmpty, so the snapshot value is added even when
      // snapshotId is empty.
      AddHeader("snapshot", snapshotId.AsString());
    }

    AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.AsString());
    AddHeaderIfNotEmpty("If-Match", ifMatch.AsString());

    StartTransfer(false, -1, false);

    await SendDataAsync(path.AsString(), methodCode, requestBody, false);
    await ProcessDataAsync(localData, false);

    // The cast selects the base class's GetEncryptionIV; when it returns true the response body is
    // read and handed to FinishRequest.
    if (((XmlNavigatorBase)this).GetEncryptionIV()) {
      TextBuilder3 path2 = new TextBuilder3();
      ReadResponseBody(path2);

      await FinishRequest(path2);
    }

    path = null;
  }

  public async Task PutPagesAsync(string PageBlob, long WriteOffset) {
    EnsureContainerSet();
    ValidateValue(PageBlob, "PageBlob must be specified when calling this method.", true);

    // The offset must be page aligned: 1024 passes, 1000 and -512 are rejected.
    if (WriteOffset < 0 || (WriteOffset % 512) != 0) {
      throw new CodecException(202, "WriteOffset must be greater than or equal to 0, and a multiple of 512.");
    }

    TextBuilder3 Out_Range_Header = new TextBuilder3();
    TextBuilder3 Out_Source_Range = new TextBuilder3();

    if (copySourceUrl.CharCount() == 0) {
      ValidateReadableFile();

      // Without a copy source the range covers the local data, e.g. offset 512 and 1024 bytes
      // gives "bytes=512-1535".
      long remaining = GetContentLength(localData);

      Out_Range_Header.SetFormatted("bytes=%lld-%lld", new object[]{WriteOffset, WriteOffset + remaining - 1});
    }
    else {
      await ComputeCopyRanges(WriteOffset, Out_Range_Header, Out_Source_Range);
    }

    TextBuilder3 reqpath = new TextBuilder3();

    BuildBlobUrl(containerName.AsString(), PageBlob, reqpath);

    AddCustomHeader("comp", "page");

    AddHeader2("x-ms-page-write", "update");
    AddHeader2("x-ms-range", Out_Range_Header.AsString());

    AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.AsString());
    AddHeaderIfNotEmpty("If-Match", ifMatch.AsString());

    if (copySourceUrl.CharCount() > 0) {
      AddHeader2("x-ms-copy-source", copySourceUrl.AsString());
      AddHeader2("x-ms-source-range", Out_Source_Range.AsString());

      // The copy path sends an empty body because the service reads the bytes from
      // x-ms-copy-source.
      await SendFileAsync(reqpath.AsString(), 5, "");
    }
    else {
      await _UploadBlock(reqpath.AsString(), false);
    }

    Out_Range_Header = null;
    Out_Source_Range = null;
    reqpath = null;
  }

  public async Task SetContainerACL(int publicAccess) {
    EnsureContainerSet();

    // 0 sends no public-access header, 1 sends "blob" and 2 sends "container".
    if (publicAccess < 0 || publicAccess > 2) {
      throw new CodecException(202, "PublicAccess must be 0, 1, or 2.");
    }

    TextBuilder3 url = new TextBuilder3();

    BuildBlobUrl(containerName.AsString(), "", url);

    AddCustomHeader("restype", "container");
    AddCustomHeader("comp", "acl");

    AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.AsString());

    if (publicAccess > 0) {
      AddHeader2("x-ms-blob-public-access", publicAccess == 1 ? "blob" : "container");
    }

    InitializeDocument();

    await Document.AddAttributeAsync("SignedIdentifiers", "");

    // Each entry holds four strings: the second is the Id, the fourth Start, the first Expiry and
    // the third Permission.
    for (int index = 0; index < signedIdentifiers.Count; ++index) {
      StringStore policy = (StringStore)signedIdentifiers[index];
      await Document.AddAttributeAsync("SignedIdentifier", "");

      await WriteElementAsync("Id", policy.ReadSecond());

      await Document.AddAttributeAsync("AccessPolicy", "");

      await WriteElementAsync("Start", policy.ReadFourth());
      await WriteElementAsync("Expiry", policy.ReadFirst());
      await WriteElementAsync("Permission", policy.ReadThird());

      // Both calls follow the two elements opened in this iteration, SignedIdentifier and
      // AccessPolicy.
      await Document.CancelIfRequested();
      await Document.CancelIfRequested();
    }

    await Document.CancelIfRequested();
    await Document.GetCharsetMode();

    await SendFileAsync(url.AsString(), 5, Document.GetOutputText());

    url = null;
  }

  public async Task UndeleteBlob(string Blob) {
    EnsureContainerSet();
    ValidateValue(Blob, "Blob must be specified when calling this method.", true);

    TextBuilder3 url = new TextBuilder3();

    BuildBlobUrl(containerName.AsString(), Blob, url);

    // The blob undelete sends no headers beyond comp=undelete and has an empty body.
    AddCustomHeader("comp", "undelete");

    await SendFileAsync(url.AsString(), 5, "");

    url = null;
  }

  public async Task UndeleteContainer(string Container, string DeletedVersion) {
    ValidateValue(Container, "Container must be specified when calling this method.", true);

    TextBuilder3 url = new TextBuilder3();

    // Uses the Container argument, not the containerName field, which this call leaves unchanged.
    BuildBlobUrl(Container, "", url);

    AddCustomHeader("restype", "container");
    AddCustomHeader("comp", "undelete");

    AddHeader2("x-ms-deleted-container-name", Container);
    AddHeader2("x-ms-deleted-container-version", DeletedVersion);

    await SendFileAsync(url.AsString(), 5, "");

    url = null;
  }
}

}
