using nsoftware.CloudStorage;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace CloudStorage2
{
  internal partial class BlobClient : XmlNavigatorBase, IAsyncComponent, IProgressEvents, ISslEvents
  {
    /// <summary>
    /// With a copy source set, the block is taken from that URL, and Range, when non-empty,
    /// limits the source bytes. Otherwise the local data is sent through SetFlagAsync.
    /// </summary>
    public async Task AppendBlockAsync(string appendBlob)
    {
      EnsureContainerSet();
      ValidateValue(appendBlob, "AppendBlob must be specified when calling this method.", true);
      TextBuilder3 buffer = new TextBuilder3();
      BuildBlobUrl(containerName.GetText(), appendBlob, buffer);
      AddCustomHeader("comp", "appendblock");
      AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.GetText());
      AddHeaderIfNotEmpty("If-Match", ifMatch.GetText());
      if (copySourceUrl.GetLength() > 0)
      {
        AddHeader2("x-ms-copy-source", copySourceUrl.GetText());
        if (Range.GetLength() > 0)
        {
          // Range is sent as "bytes=" plus its text, so it must already be in start-end
          // form.
          ContentBuffer.SetText("bytes=");
          ContentBuffer.Append(Range.GetText());
          AddHeader2("x-ms-source-range", ContentBuffer.GetText());
        }
        await SendFileAsync(buffer.GetText(), 5, "");
      }
      else
      {
        await _UploadBlock(buffer.GetText(), false);
      }
    }

    /// <summary>
    /// The component's Authorize: fetches an OAuth token and puts it into the authorization
    /// header; the header is set only after the token call completes without error.
    /// </summary>
    public async Task AuthorizeAsync()
    {
      await extensionHandler.ObtainTokenAsync2(true);
      base.SetAuthorizationHeader(extensionHandler.GrantType());
    }

    /// <summary>
    /// Clears pageCount pages from byteOffset. Page operations work on whole 512-byte pages, so a
    /// negative or unaligned offset, or fewer than one page, is rejected before any request is
    /// built.
    /// </summary>
    public async Task ClearPagesAsync(string pageBlob, long byteOffset, long pageCount)
    {
      EnsureContainerSet();
      ValidateValue(pageBlob, "PageBlob must be specified when calling this method.", true);
      if (byteOffset < 0L || byteOffset % 512L != 0L)
        throw new CodecException(202, "ByteOffset must be greater than or equal to 0, and a multiple of 512.");
      if (pageCount < 1L)
        throw new CodecException(202, "PageCount must be greater than or equal to 1.");
      TextBuilder3 range = new TextBuilder3();
      // Inclusive end byte of the cleared span. For example, offset 1024 and pageCount 2 give
      // 1024 + 2 * 512 - 1 = 2047, so the header reads bytes=1024-2047.
      long end = byteOffset + pageCount * 512L - 1L;
      BuildBlobUrl(containerName.GetText(), pageBlob, range);
      AddCustomHeader("comp", "page");
      AddHeader2("x-ms-page-write", "clear");
      ContentBuffer.Format("bytes=%lld-%lld", new object[2] { byteOffset, end });
      AddHeader2("x-ms-range", ContentBuffer.GetText());
      AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.GetText());
      AddHeaderIfNotEmpty("If-Match", ifMatch.GetText());
      await SendFileAsync(range.GetText(), 5, "");
    }

    /// <summary>
    /// Copies sourceBlob to destBlob (in destContainer when given, else in Container). Returns the
    /// copy id only while the copy is still pending; a copy that completes at once, or any other
    /// status, gives an empty string.
    /// </summary>
    public async Task<string> CopyBlobAsync(string sourceBlob, string destBlob, string destContainer)
    {
      // With CopySourceURL set, the source blob name is not required, but some destination
      // container must be known.
      if (copySourceUrl.GetLength() == 0)
      {
        EnsureContainerSet();
        ValidateValue(sourceBlob, "SrcBlob must be specified when calling this method.", true);
      }
      else if (containerName.GetLength() == 0 && GetCharCount(destContainer) == 0)
        throw new CodecException(202, "The destination container must be specified using the Container property or DestContainer when CopySourceURL is set.");
      ValidateValue(destBlob, "DestBlob must be specified when calling this method.", true);
      TextBuilder3 request = new TextBuilder3();
      if (copySourceUrl.GetLength() > 0)
      {
        AddHeader2("x-ms-copy-source", copySourceUrl.GetText());
      }
      else
      {
        // The source URL is always built with https, whatever UseHttps says. The previous setting
        // is put back before the destination URL is built into the same request buffer, even
        // when BuildBlobUrl throws.
        bool savedUseHttps = useHttps;
        useHttps = true;
        try
        {
          BuildBlobUrl(containerName.GetText(), sourceBlob, request);
        }
        finally
        {
          useHttps = savedUseHttps;
        }
        // A snapshot id turns the copy source into that snapshot of the blob. The id is escaped
        // because it becomes part of the query string.
        if (snapshotId.GetLength() > 0)
        {
          request.Append("?snapshot=");
          request.AppendEscaped(snapshotId.GetText());
        }
        AddHeader2("x-ms-copy-source", request.GetText());
      }
      // DestContainer overrides the Container property when it is non-empty. Either name is
      // normalized before it is used in the URL.
      ContentBuffer.SetText(GetCharCount(destContainer) > 0 ? destContainer : containerName.GetText());
      ContentBuffer.Normalize();
      // BuildBlobUrl is given the same request buffer again; the text sent as
      // x-ms-copy-source was taken out before this call.
      BuildBlobUrl(ContentBuffer.GetText(), destBlob, request);
      AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.GetText());
      if (sendMetadataOnCopy)
        AddMetadataHeaders(metadata);
      // Without Overwrite, If-None-Match: * makes the service refuse to replace an existing
      // destination, and If-Match is then never sent.
      if (!Overwrite)
        AddHeader2("If-None-Match", "*");
      else
        AddHeaderIfNotEmpty("If-Match", ifMatch.GetText());
      await SendFileAsync(request.GetText(), 5, "");
      ReadCopyHeaders();
      return copyStatus.Matches("pending") ? copyId.GetText() : "";
    }

    /// <summary>
    /// Creates a block (0), page (1) or append (2) blob. A block blob is uploaded from the local
    /// data or copied from CopySourceURL; a block blob larger than the single-upload limit is
    /// created empty and then sent through SetSizeAsync, and with a nonzero StartByte only
    /// SetSizeAsync runs (a resumed upload).
    /// </summary>
    public async Task CreateBlobAsync(string blobName, int blobType, long blobSize)
    {
      EnsureContainerSet();
      ValidateValue(blobName, "Blob must be specified when calling this method.", true);
      // A copy from a URL is allowed only with blob type 0; any other type fails before the range
      // check below.
      if (copySourceUrl.GetLength() > 0 && blobType != 0)
        throw new CodecException(202, "When creating a blob from url, the blob type must be BlockBlob.");
      if (blobType < 0 || blobType > 2)
        throw new CodecException(202, "BlobType must be 0, 1, or 2.");
      // For page blobs (type 1), blobSize is sent as x-ms-blob-content-length, so it must be a
      // non-negative multiple of 512. Zero passes.
      if (blobType == 1 && (blobSize < 0L || blobSize % 512L != 0L))
        throw new CodecException(202, "When creating a page blob, PageBlobSize must be greater than or equal to 0, and a multiple of 512.");
      long size = 0L;
      bool resizeOnly = false;
      // Local data is read and sized only for type 0 without a copy source. For other types, size
      // stays 0.
      if (blobType == 0 && copySourceUrl.GetLength() == 0)
      {
        ValidateReadableFile();
        size = GetContentLength(localData);
        // 5368709120 is 5 * 1024^3 bytes, which matches the 5 GB stated in the error text. This
        // cap applies only when maxSingleUploadSize is -1.
        if (simpleUploadLimit == -1L && size > 5368709120L)
        {
          TextBuilder3 message = new TextBuilder3();
          message.SetText("When performing a direct upload,  upload data size cannot be greater than ");
          message.AppendNumber(5L);
          message.Append(" GB.");
          throw new CodecException(202, message.GetText());
        }
        resizeOnly = StartByte > 0L;
      }
      if (resizeOnly)
      {
        await _UploadBlob(blobName, size);
        return;
      }
      TextBuilder3 request = new TextBuilder3();
      BuildBlobUrl(containerName.GetText(), blobName, request);
      FormatBlobType(blobType, ContentBuffer);
      AddHeader2("x-ms-blob-type", ContentBuffer.GetText());
      AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.GetText());
      if (blobType == 1)
        AddLongHeader("x-ms-blob-content-length", blobSize);
      if (sendMetadata)
        AddMetadataHeaders(metadata);
      if (!Overwrite)
        AddHeader2("If-None-Match", "*");
      else
        AddHeaderIfNotEmpty("If-Match", ifMatch.GetText());
      if (blobType != 0)
      {
        await SendFileAsync(request.GetText(), 5, "");
      }
      else if (copySourceUrl.GetLength() > 0)
      {
        AddHeader2("x-ms-copy-source", copySourceUrl.GetText());
        await SendFileAsync(request.GetText(), 5, "");
      }
      else if (size > simpleUploadLimit && simpleUploadLimit != -1L)
      {
        await SendFileAsync(request.GetText(), 5, "");
        await _UploadBlob(blobName, size);
      }
      else
      {
        await _UploadBlock(request.GetText(), true);
      }
    }

    /// <summary>
    /// An empty blob name gives the container URL; restype=container marks the request as a
    /// container operation. Metadata goes with the creation only when sendMetadata is set.
    /// </summary>
    public async Task CreateContainerAsync()
    {
      EnsureContainerSet();
      TextBuilder3 request = new TextBuilder3();
      BuildBlobUrl(containerName.GetText(), "", request);
      AddCustomHeader("restype", "container");
      if (sendMetadata)
        AddMetadataHeaders(metadata);
      await SendFileAsync(request.GetText(), 5, "");
    }

    /// <summary>
    /// Returns the new snapshot's id, taken from the x-ms-snapshot response header. Metadata is
    /// attached only when sendMetadataOnSnapshot is set.
    /// </summary>
    public async Task<string> CreateSnapshotAsync(string blobName)
    {
      EnsureContainerSet();
      ValidateValue(blobName, "Blob must be specified when calling this method.", true);
      TextBuilder3 request = new TextBuilder3();
      BuildBlobUrl(containerName.GetText(), blobName, request);
      AddCustomHeader("comp", "snapshot");
      AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.GetText());
      AddHeaderIfNotEmpty("If-Match", ifMatch.GetText());
      if (sendMetadataOnSnapshot)
        AddMetadataHeaders(metadata);
      await SendFileAsync(request.GetText(), 5, "");
      return FindHeaderValue("x-ms-snapshot");
    }

    /// <summary>
    /// A set snapshot id deletes just that snapshot, and x-ms-delete-snapshots is then never
    /// sent. Otherwise deleteAction 1 sends "only" and 2 sends "include"; 0 adds nothing.
    /// DeleteAction is checked only when no snapshot id is set.
    /// </summary>
    public async Task DeleteBlobAsync(string blobName, int deleteAction)
    {
      EnsureContainerSet();
      ValidateValue(blobName, "Blob must be specified when calling this method.", true);
      if (snapshotId.GetLength() == 0 && (deleteAction < 0 || deleteAction > 2))
        throw new CodecException(202, "DeleteAction must be 0, 1, or 2.");
      TextBuilder3 request = new TextBuilder3();
      BuildBlobUrl(containerName.GetText(), blobName, request);
      AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.GetText());
      AddHeaderIfNotEmpty("If-Match", ifMatch.GetText());
      if (snapshotId.GetLength() > 0)
        AddCustomHeader("snapshot", snapshotId.GetText());
      else if (deleteAction >= 1)
        AddHeader2("x-ms-delete-snapshots", deleteAction == 1 ? "only" : "include");
      // Permanent delete is sent as an extra query value alongside any of the choices above.
      if (deletePermanently)
        AddCustomHeader("deletetype", "permanent");
      await SendFileAsync(request.GetText(), 6, "");
    }

    /// <summary>
    /// Same container URL form as creation; lease and If-Match are added only when non-empty.
    /// </summary>
    public async Task DeleteContainerAsync()
    {
      EnsureContainerSet();
      TextBuilder3 request = new TextBuilder3();
      BuildBlobUrl(containerName.GetText(), "", request);
      AddCustomHeader("restype", "container");
      AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.GetText());
      AddHeaderIfNotEmpty("If-Match", ifMatch.GetText());
      await SendFileAsync(request.GetText(), 6, "");
    }

    /// <summary>
    /// Downloads the blob (or the snapshot, or the byte range, that is set) into the local data.
    /// The response is handed to ProcessDataAsync only after the send has finished and
    /// RestartTransfer has run.
    /// </summary>
    public async Task GetBlobAsync(string blobName)
    {
      EnsureContainerSet();
      ValidateValue(blobName, "Blob must be specified when calling this method.", true);
      TextBuilder3 request = new TextBuilder3();
      TextBuilder3 rangeRequest = new TextBuilder3();
      BuildBlobUrl(containerName.GetText(), blobName, request);
      // The snapshot id is passed through AddHeader even when it is empty, unlike the conditional
      // headers that follow.
      AddHeader("snapshot", snapshotId.GetText());
      AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.GetText());
      AddHeaderIfNotEmpty("If-Match", ifMatch.GetText());
      BuildRangeHeader(rangeRequest);
      AddHeaderIfNotEmpty("x-ms-range", rangeRequest.GetText());
      try
      {
        PrepareResume(true);
        BeginTransfer(true);
        await SendDataAsync(request.GetText(), 1, "", false);
      }
      finally
      {
        RestartTransfer();
      }
      await ProcessDataAsync(localData, true);
    }

    /// <summary>
    /// Reads the blob's properties and metadata. The blob list then holds only this blob's entry
    /// and the metadata list only its values, so earlier results never remain. One
    /// FireMetadataList event is raised per item, after FireBlobList.
    /// </summary>
    public async Task GetBlobInfoAsync(string blobName)
    {
      EnsureContainerSet();
      ValidateValue(blobName, "Blob must be specified when calling this method.", true);
      AddHeaderIfNotEmpty("If-Match", ifMatch.GetText());
      // The lease id is sent only when no snapshot is targeted. If-Match is sent in both cases.
      if (snapshotId.GetLength() == 0)
        AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.GetText());
      RequestContext listing = new RequestContext();
      await FetchBlobPropertiesAsync(blobName, snapshotId.GetText(), listing);
      ReadCopyHeaders();
      appendedBlockCount = ParseLong(FindHeaderValue("x-ms-blob-committed-block-count"));
      blobs.Clear();
      blobs.Add(listing);
      metadata.Clear();
      ReadMetadataHeaders(metadata);
      FireBlobList(listing.GetQuery(), listing.GetProtocol(), listing.GetPriority(), listing.GetFragment(), listing.GetTimestamp(), listing.GetSession(), listing.GetRealm(), listing.GetScheme(), listing.GetOrigin(), listing.IsCompressed(), listing.IsSecure(), listing.GetRetryCount());
      for (int index = 0; index < metadata.Count; index++)
      {
        BlobListing item = (BlobListing)metadata[index];
        FireMetadataList(containerName.GetText(), listing.GetQuery(), listing.GetFragment(), item.GetName(), item.GetValue());
      }
    }

  }
}
