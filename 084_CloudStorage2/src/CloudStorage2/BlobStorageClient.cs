/*
 * Implements a client for a blob storage REST service: each public operation checks its inputs,
 * builds a URL with BuildUrl, stages query parameters and headers on the base class, and sends
 * through SendRequestBody, UploadData or OnData. Responses come back as headers or XML and are
 * parsed into in-memory collections (blobs, containers, blocks, page ranges, access policies,
 * metadata), with each item also forwarded to the owner as a listener event. OnData is where every
 * request is finished: user query parameters, extra header lines and the authorization token are
 * merged in, and per-request state is cleared afterwards. Large block uploads run through
 * UploadInBlocks and UploadChunk, which share uploadBlobName, StartByte, InBatch and the blocks
 * list, and then commit through SetCookie. Configuration fields are restored by ResetProperties,
 * and most of them can also be read or written by name through ApplyConfigProperty.
 */
using System;

using CloudStorage2;

namespace CloudStorage2 {
  internal class BlobStorageClient : XmlProviderBase, IBlobListEvents, ITransferEvents, ISslEventSink
  {
    /// <summary>
    /// Holds QuadValueHolder access policies. ParseAccessPolicies fills them from a GetContainerAcl
    /// response and SetContainerAcl writes them back. Second holds the Id, First the Expiry, Third
    /// the Permission and Fourth the Start.
    /// </summary>
    private ObjectList accessPolicies = new ObjectList();
    /// <summary>
    /// Stays -1 until GetBlobProperties parses the committed block count header into it; it can be
    /// read but not set through ApplyConfigProperty.
    /// </summary>
    private long appendedBlockCount;
    /// <summary>
    /// ProfileRecord entries. ListBlobs fills this list, and GetBlobProperties replaces it with a
    /// single record. The indexed Blob* config entries read from it, SetBlobProperties looks
    /// records up in it, and ComputeCopyRanges reads element 0 after a properties call.
    /// </summary>
    private ObjectList blobs = new ObjectList();
    /// <summary>
    /// When true, PutBlockCore appends each block it puts to blocks as uncommitted (type 1), so
    /// SetCookie can later commit them without the caller listing ids.
    /// </summary>
    private bool autoAddBlocks;
    /// <summary>
    /// When true, block ids are base64-encoded before they are sent and decoded when a block list
    /// is parsed, so callers always see raw ids in blocks.
    /// </summary>
    private bool encodeBlockIds;
    private bool includeSnapshots;
    private bool includeSoftDeleted;
    private bool includeSystemContainers;
    private bool includeUncommittedBlobs;
    /// <summary>
    /// Set only by ManageLease: it holds the parsed x-ms-lease-time value after a break (action 4)
    /// and -1 after any other lease action.
    /// </summary>
    private int leaseBreakPeriod;
    private bool includeMetadata;
    /// <summary>
    /// -1 means the maxresults query parameter is left out; ListBlobs and ListContainers send it
    /// only when the value is positive.
    /// </summary>
    private int maxResults;
    /// <summary>
    /// LabeledCounter entries whose label is the raw block id and whose count is the block list
    /// type: 0 committed, 1 uncommitted, 2 latest.
    /// </summary>
    private ObjectList blocks = new ObjectList();
    private ObjectList containers = new ObjectList();
    private ObjectList metadata = new ObjectList();
    private bool sendMetadata;
    private bool sendMetadataOnCopy;
    private bool sendMetadataOnPutBlockList;
    private bool sendMetadataOnSnapshot;
    /// <summary>
    /// Upload size above which CreateBlob switches to block uploads. -1 turns the split off, and
    /// then data over 5368709120 bytes is rejected instead.
    /// </summary>
    private long simpleUploadLimit;
    /// <summary>
    /// When true, BlobPrefix names from ListBlobs are kept in prefixes and kept across continuation
    /// pages; otherwise they are only reported through FirePrefixList.
    /// </summary>
    private bool storePrefixList;
    private ObjectList pageRanges = new ObjectList();
    private ObjectList queryParams = new ObjectList();
    private bool useHttps;
    private bool deletePermanently;
    /// <summary>
    /// Shared-key signer, used both for request Authorization values in SetAuthorization and for
    /// SAS signatures in GenerateSasToken.
    /// </summary>
    private SharedKeyAuthorizer signer;
    private OAuthAuthenticator oauth;
    private TextBuffer accessKey = new TextBuffer();
    private TextBuffer account = new TextBuffer();
    private TextBuffer apiVersion = new TextBuffer();
    private ByteBuffer data = new ByteBuffer();
    private TextBuffer delimiter = new TextBuffer();
    private TextBuffer blobMarker = new TextBuffer();
    private TextBuffer blockListSeparator = new TextBuffer();
    private TextBuffer container = new TextBuffer();
    private TextBuffer containerMarker = new TextBuffer();
    private TextBuffer copyId = new TextBuffer();
    private TextBuffer copyProgress = new TextBuffer();
    private TextBuffer copySourceUrl = new TextBuffer();
    private TextBuffer copyStatus = new TextBuffer();
    private TextBuffer copyStatusDesc = new TextBuffer();
    private TextBuffer endpoint = new TextBuffer();
    private TextBuffer ifMatch = new TextBuffer();
    private TextBuffer leaseId = new TextBuffer();
    private TextBuffer dateFormat = new TextBuffer();
    private TextBuffer prefix = new TextBuffer();
    /// <summary>
    /// BlobPrefix names collected by ParseBlobList when storePrefixList is set; these are read back
    /// through the indexed Prefix and PrefixCount config entries.
    /// </summary>
    private ValueList prefixes = new ValueList();
    private TextBuffer previousSnapshot = new TextBuffer();
    private TextBuffer sharedAccessSignature = new TextBuffer();
    private TextBuffer snapshot = new TextBuffer();
    private TextBuffer authorization = new TextBuffer();
    private TextBuffer otherHeaders = new TextBuffer();
    /// <summary>
    /// Set only when the owner implements IBlobListEvents; while it is null, every Fire* method
    /// does nothing.
    /// </summary>
    private IBlobListEvents listener = null;
    /// <summary>
    /// Non-empty only while UploadInBlocks is running, so that UploadChunk knows which blob each
    /// chunk belongs to; it is cleared in UploadInBlocks' finally block.
    /// </summary>
    private TextBuffer uploadBlobName = new TextBuffer();
    /// <summary>
    /// The OAuth authenticator receives this instance and starts with empty settings before
    /// ResetProperties runs, because ResetProperties may call ConfigureSettings on it again.
    /// </summary>
    public BlobStorageClient(object owner, object context) : base(owner, context)
    {
      if (owner is IBlobListEvents) listener = (IBlobListEvents)owner;
      signer = new SharedKeyAuthorizer(context);
      oauth = new OAuthAuthenticator(null, context, this);
      oauth.ConfigureSettings("", "", "");
      ResetProperties();
    }
    /// <summary>
    /// Restores every field to its default and also resets the base properties FragmentSize and
    /// IgnoreRange. Collections are emptied rather than replaced, so references handed out earlier
    /// by the getters still point to the live lists.
    /// </summary>
    private void ResetProperties()
    {
      appendedBlockCount = -1;
      autoAddBlocks = true;
      encodeBlockIds = true;
      FragmentSize = 104857600;
      includeSnapshots = false;
      includeSoftDeleted = false;
      includeSystemContainers = false;
      includeUncommittedBlobs = false;
      leaseBreakPeriod = -1;
      includeMetadata = false;
      maxResults = -1;
      prefixes.Clear();
      IgnoreRange = true;
      sendMetadata = false;
      sendMetadataOnCopy = false;
      sendMetadataOnPutBlockList = false;
      sendMetadataOnSnapshot = false;
      simpleUploadLimit = 268435456;
      storePrefixList = false;
      useHttps = true;
      deletePermanently = false;
      accessKey.Reset();
      accessPolicies.Clear();
      account.Reset();
      apiVersion.SetTo("2023-11-03");
      blobs.Clear();
      data.Empty();
      delimiter.Reset();
      blobMarker.Reset();
      blocks.Clear();
      blockListSeparator.SetTo(",");
      container.Reset();
      containers.Clear();
      containerMarker.Reset();
      copyId.Reset();
      copyProgress.Reset();
      copySourceUrl.Reset();
      copyStatus.Reset();
      copyStatusDesc.Reset();
      dateFormat.Reset();
      // BuildUrl appends the endpoint directly after account + ".blob", so the default and any
      // value set through Head must start with a dot.
      endpoint.SetTo(".core.windows.net");
      ifMatch.Reset();
      leaseId.Reset();
      metadata.Clear();
      uploadBlobName.Reset();
      prefix.Reset();
      previousSnapshot.Reset();
      pageRanges.Clear();
      queryParams.Clear();
      sharedAccessSignature.Reset();
      snapshot.Reset();
      authorization.Reset();
      otherHeaders.Reset();
      // OAuth settings are reset only when base.OAuthResetData is set.
      if (base.OAuthResetData) oauth.ConfigureSettings("", "", "");
    }
    /// <summary>
    /// Returns the access key text. The signer uses this key, and OnData skips automatic OAuth
    /// while it is non-empty.
    /// </summary>
    public string GetSyncRoot()
    {
      return accessKey.AsString();
    }
    /// <summary>
    /// Sets the access key. Calls written as ((CryptoBase)this).GetStringLength(x) elsewhere in
    /// this class reach the base method that returns a length; a plain GetStringLength(x) call here
    /// would set the key instead.
    /// </summary>
    public void GetStringLength(string value)
    {
      accessKey.SetTo(value);
    }
    public ObjectList IsXmlContent()
    {
      return accessPolicies;
    }
    public string HasStatus()
    {
      return account.AsString();
    }
    public void SetAccount(string value)
    {
      account.SetTo(value);
    }
    public string GetMaxRevisionResults()
    {
      return apiVersion.AsString();
    }
    public void SetSslServerCaCerts(string value)
    {
      apiVersion.SetTo(value);
    }
    public string GetTls13SupportedGroupsList()
    {
      return authorization.AsString();
    }
    /// <summary>
    /// Sets an explicit Authorization value. While it is non-empty, SetAuthorization sends it
    /// unchanged and neither OAuth nor shared-key signing is used.
    /// </summary>
    public void SetPartMarker(string value)
    {
      authorization.SetTo(value);
    }
    public ObjectList GetCodePageMode()
    {
      return blobs;
    }
    public byte[] GetLabel()
    {
      return data.ToBytes();
    }
    /// <summary>
    /// The same buffer is the upload source for UploadData, WritePages and CreateBlob, and the
    /// download target passed to FinishDownload.
    /// </summary>
    public void SetRequestBody(byte[] value)
    {
      data.SetContent(value);
    }
    public string ThrowPendingErrors()
    {
      return delimiter.AsString();
    }
    public void SetThreadCulture(string value)
    {
      delimiter.SetTo(value);
    }
    public string IsWindowsPlatform()
    {
      return blobMarker.AsString();
    }
    /// <summary>
    /// Sets the ListBlobs continuation marker. ListBlobs overwrites it after each page, and an
    /// empty marker means the listing is complete.
    /// </summary>
    public void Delete(string value)
    {
      blobMarker.SetTo(value);
    }
    public ObjectList GetReadLength()
    {
      return blocks;
    }
    public string UpdateDeadline()
    {
      return container.AsString();
    }
    /// <summary>
    /// Every "/" is removed and spaces are trimmed, so " my/box " becomes "mybox"; a container name
    /// can never add extra path segments to BuildUrl's output.
    /// </summary>
    public void SetContainer(string value)
    {
      container.SetTo(value);
      container.ReplaceAll("/", "");
      container.TrimSpaces();
    }
    public ObjectList IsMacOSX()
    {
      return containers;
    }
    public string GetCharsetName()
    {
      return containerMarker.AsString();
    }
    public void SetLocalCertName(string value)
    {
      containerMarker.SetTo(value);
    }
    public string IsAbsoluteTimeout()
    {
      return endpoint.AsString();
    }
    /// <summary>
    /// Whitespace is trimmed, an empty result falls back to the default suffix, and otherwise a
    /// single trailing "/" is dropped: ".example.net/" becomes ".example.net". Only one slash is
    /// removed.
    /// </summary>
    public void Head(string value)
    {
      endpoint.SetTo(value);
      endpoint.TrimWhiteSpace();
      if (endpoint.CharCount() == 0)
      {
        endpoint.SetTo(".core.windows.net");
      }
      else if (endpoint.HasSuffix("/"))
      {
        endpoint.KeepRange(0, endpoint.CharCount() - 1);
      }
    }
    public string GetThreadCulture()
    {
      return leaseId.AsString();
    }
    public void SetLeaseId(string value)
    {
      leaseId.SetTo(value);
    }
    private int GetMaxResults()
    {
      return maxResults;
    }
    /// <summary>
    /// Accepts -1 or 1 through 5000. Values such as 0, -2 or 5001 throw error 202 and leave the
    /// field unchanged.
    /// </summary>
    private void SetMaxResults(int value)
    {
      if (!(value == -1 || value >= 1) || value > 5000)
        throw new CryptoException(202, "Valid values for MaxResults are -1 or 1-5000 (inclusive).");
      maxResults = value;
    }
    public ObjectList GetNtlmV2Enabled()
    {
      return metadata;
    }
    public string GetResponseHeaders2()
    {
      return otherHeaders.AsString();
    }
    public void SetTls13KeyShareGroups(string value)
    {
      otherHeaders.SetTo(value);
    }
    public ObjectList GetPageRanges()
    {
      return pageRanges;
    }
    public string GetPrefix()
    {
      return prefix.AsString();
    }
    public void SetPrefix(string value)
    {
      prefix.SetTo(value);
    }
    public ObjectList GetQueryParams()
    {
      return queryParams;
    }
    public string GetRange2()
    {
      return Range.AsString();
    }
    public void SetRange2(string value)
    {
      Range.SetTo(value);
    }
    public string GetSharedAccessSignature()
    {
      return sharedAccessSignature.AsString();
    }
    public long GetSimpleUploadLimit()
    {
      return simpleUploadLimit;
    }
    /// <summary>
    /// Accepts -1 through 5368709120. A value of 0 is accepted, and with it any non-empty block
    /// blob upload in CreateBlob goes through blocks.
    /// </summary>
    public void SetSimpleUploadLimit(long value)
    {
      if (value < -1 || value > 5368709120)
        throw new CryptoException(202, "Invalid SimpleUploadLimit value.");
      simpleUploadLimit = value;
    }
    public string GetSnapshot()
    {
      return snapshot.AsString();
    }
    public void SetSnapshot(string value)
    {
      snapshot.SetTo(value);
    }
    public bool GetStorePrefixList()
    {
      return storePrefixList;
    }
    public void SetStorePrefixList(bool value)
    {
      storePrefixList = value;
    }
    public bool GetUseHttps()
    {
      return useHttps;
    }
    public void SetUseHttps(bool value)
    {
      useHttps = value;
    }
    public AuthorizationRequest GetResponseInfo()
    {
      return oauth.IsMacOSX();
    }
    /// <summary>
    /// The base connection state is reset first, and then this class's defaults are restored by
    /// ResetProperties.
    /// </summary>
    public override void ResetConnectionState()
    {
      base.ResetConnectionState();
      ResetProperties();
    }

    /// <summary>
    /// Dispatches a config entry by name. A query returns the current value as text; a set stores
    /// the value and falls through to return "". Read-only names match only when IsQuery is true,
    /// so setting one of them, such as CopyId, fails every test and ends up in
    /// base.ApplyConfigProperty.
    /// </summary>
    protected internal override string ApplyConfigProperty(ConfigEntry entry)
    {
      if (entry.HasName("APIVersion"))
      {
        if (entry.IsQuery()) return GetMaxRevisionResults();
        this.SetSslServerCaCerts(entry.Value());
      }
      else
      {
        if (entry.HasName("AppendedBlockCount") && entry.IsQuery())
        {
          return appendedBlockCount.ToString() ?? "";
        }
        if (entry.HasName("AutoAddBlocks"))
        {
          if (entry.IsQuery()) return autoAddBlocks ? "True" : "False";
          autoAddBlocks = entry.AsBool();
        }
        else
        {
          // Indexed blob entries check the index against blobs.Count and throw error 605 when it
          // is negative or past the end, for example index 3 when only three records exist.
          if (entry.HasName("BlobAccessTier") && entry.IsQuery())
          {
            int index = entry.Index();
            if (index < 0 || !(index < blobs.Count)) throw new CryptoException(605, "Invalid index.");
            return ((ProfileRecord)blobs[index]).GetName();
          }
          if (entry.HasName("BlobAccessTierChanged") && entry.IsQuery())
          {
            int index = entry.Index();
            if (index < 0 || !(index < blobs.Count)) throw new CryptoException(605, "Invalid index.");
            return ((ProfileRecord)blobs[index]).GetTitle();
          }
          if (entry.HasName("BlobAccessTierInferred") && entry.IsQuery())
          {
            int index = entry.Index();
            if (index < 0 || !(index < blobs.Count)) throw new CryptoException(605, "Invalid index.");
            return ((ProfileRecord)blobs[index]).IsActive() ? "True" : "False";
          }
          if (entry.HasName("BlobArchiveStatus") && entry.IsQuery())
          {
            int index = entry.Index();
            if (index < 0 || !(index < blobs.Count)) throw new CryptoException(605, "Invalid index.");
            return ((ProfileRecord)blobs[index]).GetAuthor();
          }
          // BlobCacheControl is writable: a set changes the owner field of the indexed record, and
          // SetBlobProperties later sends that field as x-ms-blob-cache-control.
          if (entry.HasName("BlobCacheControl"))
          {
            int index = entry.Index();
            if (index < 0 || !(index < blobs.Count)) throw new CryptoException(605, "Invalid index.");
            ProfileRecord blob = (ProfileRecord)blobs[index];
            if (entry.IsQuery()) return blob.GetOwner();
            blob.SetOwner(entry.Value());
          }
          else if (entry.HasName("BlobContentLanguage"))
          {
            int index = entry.Index();
            if (index < 0 || !(index < blobs.Count)) throw new CryptoException(605, "Invalid index.");
            ProfileRecord blob = (ProfileRecord)blobs[index];
            if (entry.IsQuery()) return blob.GetAddress();
            blob.SetAddress(entry.Value());
          }
          else
          {
            if (entry.HasName("BlobRetentionDaysLeft") && entry.IsQuery())
            {
              int index = entry.Index();
              if (index < 0 || !(index < blobs.Count)) throw new CryptoException(605, "Invalid index.");
              return ((ProfileRecord)blobs[index]).GetRank().ToString() ?? "";
            }
            if (entry.HasName("BlobSoftDeleteTime") && entry.IsQuery())
            {
              int index = entry.Index();
              if (index < 0 || !(index < blobs.Count)) throw new CryptoException(605, "Invalid index.");
              return ((ProfileRecord)blobs[index]).GetBio();
            }
            // The separator is used only by ParseBlockListString to split the block list string
            // passed to SetCookie.
            if (entry.HasName("BlockListStringSeparator"))
            {
              if (entry.IsQuery()) return blockListSeparator.AsString();
              blockListSeparator.SetTo(entry.Value());
            }
            else
            {
              if (entry.HasName("CopyId") && entry.IsQuery())
              {
                return copyId.AsString();
              }
              if (entry.HasName("CopyProgress") && entry.IsQuery())
              {
                return copyProgress.AsString();
              }
              if (entry.HasName("CopyStatus") && entry.IsQuery())
              {
                return copyStatus.AsString();
              }
              if (entry.HasName("CopySourceURL"))
              {
                if (entry.IsQuery()) return copySourceUrl.AsString();
                copySourceUrl.SetTo(entry.Value());
              }
              else
              {
                if (entry.HasName("CopyStatusDesc") && entry.IsQuery())
                {
                  return copyStatusDesc.AsString();
                }
                if (entry.HasName("EncodeBlockIds"))
                {
                  if (entry.IsQuery()) return encodeBlockIds ? "True" : "False";
                  encodeBlockIds = entry.AsBool();
                }
                else if (entry.HasName("Endpoint"))
                {
                  // Sets go through Head, so the endpoint gets the same trimming and default
                  // handling as a direct call.
                  if (entry.IsQuery()) return IsAbsoluteTimeout();
                  this.Head(entry.Value());
                }
                else if (entry.HasName("IfMatch"))
                {
                  if (entry.IsQuery()) return ifMatch.AsString();
                  ifMatch.SetTo(entry.Value());
                }
                else if (entry.HasName("IncludeSnapshots"))
                {
                  if (entry.IsQuery()) return includeSnapshots ? "True" : "False";
                  includeSnapshots = entry.AsBool();
                }
                else if (entry.HasName("IncludeSoftDeleted"))
                {
                  if (entry.IsQuery()) return includeSoftDeleted ? "True" : "False";
                  includeSoftDeleted = entry.AsBool();
                }
                else if (entry.HasName("IncludeUncommittedBlobs"))
                {
                  if (entry.IsQuery()) return includeUncommittedBlobs ? "True" : "False";
                  includeUncommittedBlobs = entry.AsBool();
                }
                else
                {
                  // Returns the string the shared-key signer built for its last signature.
                  if (entry.HasName("LastStringToSign") && entry.IsQuery())
                  {
                    return signer.GetStringToSign();
                  }
                  if (entry.HasName("LeaseBreakPeriod") && entry.IsQuery())
                  {
                    return leaseBreakPeriod.ToString() ?? "";
                  }
                  if (entry.HasName("IncludeMetadata"))
                  {
                    if (entry.IsQuery()) return includeMetadata ? "True" : "False";
                    includeMetadata = entry.AsBool();
                  }
                  else if (entry.HasName("MaxResults"))
                  {
                    // Sets go through SetMaxResults, so out-of-range values throw here too.
                    if (entry.IsQuery()) return GetMaxResults().ToString() ?? "";
                    SetMaxResults(entry.AsInt());
                  }
                  else
                  {
                    if (entry.HasName("PageRangeCleared") && entry.IsQuery())
                    {
                      int index = entry.Index();
                      if (index < 0 || !(index < pageRanges.Count)) throw new CryptoException(605, "Invalid index.");
                      return ((PageRange)pageRanges[index]).W() ? "True" : "False";
                    }
                    // This indexed read returns a collected BlobPrefix name, not the listing
                    // filter; the filter is the prefix field behind GetPrefix and SetPrefix.
                    if (entry.HasName("Prefix") && entry.IsQuery())
                    {
                      int index = entry.Index();
                      if (index < 0 || !(index < prefixes.GetCount())) throw new CryptoException(605, "Invalid index.");
                      return prefixes.GetText(index);
                    }
                    if (entry.HasName("PrefixCount") && entry.IsQuery())
                    {
                      return prefixes.GetCount().ToString() ?? "";
                    }
                    if (entry.HasName("PreviousSnapshot"))
                    {
                      if (entry.IsQuery()) return previousSnapshot.AsString();
                      previousSnapshot.SetTo(entry.Value());
                    }
                    else if (entry.HasName("SendMetadata"))
                    {
                      if (entry.IsQuery()) return sendMetadata ? "True" : "False";
                      sendMetadata = entry.AsBool();
                    }
                    else if (entry.HasName("SendMetadataOnCopy"))
                    {
                      if (entry.IsQuery()) return sendMetadataOnCopy ? "True" : "False";
                      sendMetadataOnCopy = entry.AsBool();
                    }
                    else if (entry.HasName("SendMetadataOnPutBlockList"))
                    {
                      if (entry.IsQuery()) return sendMetadataOnPutBlockList ? "True" : "False";
                      sendMetadataOnPutBlockList = entry.AsBool();
                    }
                    else if (entry.HasName("SendMetadataOnSnapshot"))
                    {
                      if (entry.IsQuery()) return sendMetadataOnSnapshot ? "True" : "False";
                      sendMetadataOnSnapshot = entry.AsBool();
                    }
                    else if (entry.HasName("SharedAccessSignature"))
                    {
                      if (entry.IsQuery()) return sharedAccessSignature.AsString();
                      sharedAccessSignature.SetTo(entry.Value());
                    }
                    else if (entry.HasName("SimpleUploadLimit"))
                    {
                      if (entry.IsQuery()) return GetSimpleUploadLimit().ToString() ?? "";
                      SetSimpleUploadLimit(entry.AsLong());
                    }
                    else if (entry.HasName("StorePrefixList"))
                    {
                      if (entry.IsQuery()) return GetStorePrefixList() ? "True" : "False";
                      SetStorePrefixList(entry.AsBool());
                    }
                    else if (entry.HasName("DateFormat"))
                    {
                      if (entry.IsQuery()) return dateFormat.AsString();
                      dateFormat.SetTo(entry.Value());
                    }
                    else
                    {
                      // Names the OAuth authenticator recognises are handed to it for both queries
                      // and sets, and its result is returned unchanged.
                      if (oauth != null && oauth.IsOAuthPropertyName(entry))
                      {
                        return oauth.GetOAuthProperty(entry);
                      }
                      // LogLevel sets are given to the OAuth authenticator first and then to the
                      // base class, so both receive the new level.
                      if (entry.HasName("LogLevel"))
                      {
                        if (entry.IsQuery()) return base.ApplyConfigProperty(entry);
                        oauth.GetOAuthProperty(entry);
                        return base.ApplyConfigProperty(entry);
                      }
                      if (entry.HasName("DeletePermanently"))
                      {
                        if (entry.IsQuery()) return deletePermanently? "True": "False";
                        deletePermanently = entry.AsBool();
                      }
                      else if (entry.HasName("IncludeSystemContainers"))
                      {
                        if (entry.IsQuery()) return includeSystemContainers ? "True" : "False";
                        includeSystemContainers = entry.AsBool();
                      }
                      else
                      {
                        // Any name not handled above is left to the base class.
                        return base.ApplyConfigProperty(entry);
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      return "";
    }

    /// <summary>
    /// Requires the container, the destination blob and the copy id. The request carries comp=copy,
    /// the copyid parameter and x-ms-copy-action abort, and sends no body.
    /// </summary>
    public void AbortCopyBlob(string blob, string id)
    {
      CheckContainer();
      EnsureValue(blob, "DestBlob must be specified when calling this method.", true);
      EnsureValue(id, "CopyId must be specified when calling this method.");
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      SetQueryParameter("comp", "copy");
      SetQueryParameter("copyid", id);
      AddHeaderValue("x-ms-copy-action", "abort");
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      SendRequestBody(url.AsString(), 5, "");
    }
    /// <summary>
    /// Only types 0 to 2 are allowed. Duplicate ids are not checked and are appended again, so each
    /// one would appear twice in the body SetCookie writes.
    /// </summary>
    public void AddBlockToList(string id, int blockListType)
    {
      EnsureValue(id, "Id must be specified when calling this method.");
      if (blockListType < 0 || blockListType > 2)
        throw new CryptoException(202, "BlockListType must be 0, 1, or 2.");
      LabeledCounter block = new LabeledCounter();
      block.SetLabel(id);
      block.SetCount(blockListType);
      blocks.Add(block);
    }
    /// <summary>
    /// The name may be given with or without the x-ms-meta- prefix, because AddMetadataHeaders adds
    /// the prefix only when it is missing.
    /// </summary>
    public void AddMetadataEntry(string name, string value)
    {
      MetadataEntry entry = new MetadataEntry();
      entry.SetName(name);
      entry.SetValue(value);
      metadata.Add(entry);
    }
    /// <summary>
    /// Stored parameters are added to every later request by ApplyQueryParams until the list is
    /// cleared by ResetProperties.
    /// </summary>
    public void AddQueryParameter(string name, string value)
    {
      PutEntry(queryParams, name, value, false);
    }
    /// <summary>
    /// Has two modes. When CopySourceURL is set, the block is appended from that URL, and a
    /// non-empty Range becomes x-ms-source-range, for example "0-511" becomes "bytes=0-511".
    /// Otherwise the local data is uploaded with no temp-file transform.
    /// </summary>
    public void AppendBlock(string blob)
    {
      CheckContainer();
      EnsureValue(blob, "AppendBlob must be specified when calling this method.", true);
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      SetQueryParameter("comp", "appendblock");
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      AddHeaderValueIfSet("If-Match", ifMatch.AsString());
      if (copySourceUrl.CharCount() > 0)
      {
        AddHeaderValue("x-ms-copy-source", copySourceUrl.AsString());
        if (Range.CharCount() > 0)
        {
          ExtraData.SetTo("bytes=");
          ExtraData.AppendText(Range.AsString());
          AddHeaderValue("x-ms-source-range", ExtraData.AsString());
        }
        SendRequestBody(url.AsString(), 5, "");
      }
      else {
        UploadData(url.AsString(), false);
      }
    }
    /// <summary>
    /// Forces an OAuth authorization and installs the resulting token on the base for the next
    /// request.
    /// </summary>
    public void ExecuteRequest()
    {
      oauth.AuthorizeRequest(true);
      base.SetAuthorizationToken(oauth.IsAbsoluteTimeout());
    }
    /// <summary>
    /// Offset and count are in 512-byte pages. The last byte is byteOffset + pageCount * 512 - 1:
    /// offset 1024 with 2 pages gives "bytes=1024-2047". A negative offset, one that is not a
    /// multiple of 512, or a count below 1 throws error 202.
    /// </summary>
    public void ClearPages(string blob, long byteOffset, long pageCount)
    {
      CheckContainer();
      EnsureValue(blob, "PageBlob must be specified when calling this method.", true);
      if (byteOffset < 0 || byteOffset % 512 != 0)
        throw new CryptoException(202, "ByteOffset must be greater than or equal to 0, and a multiple of 512.");
      if (pageCount < 1)
        throw new CryptoException(202, "PageCount must be greater than or equal to 1.");
      TextBuffer url = new TextBuffer();
      long lastByte = byteOffset + pageCount * 512 - 1;
      this.BuildUrl(container.AsString(), blob, url);
      SetQueryParameter("comp", "page");
      AddHeaderValue("x-ms-page-write", "clear");
      ExtraData.SetFormatted("bytes=%lld-%lld", byteOffset, lastByte);
      AddHeaderValue("x-ms-range", ExtraData.AsString());
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      AddHeaderValueIfSet("If-Match", ifMatch.AsString());
      SendRequestBody(url.AsString(), 5, "");
    }
    /// <summary>
    /// Copies a blob. The source is either CopySourceURL or a URL built from Container and srcBlob.
    /// The destination is DestContainer, or Container when DestContainer is empty. The copy id is
    /// returned only while the copy is pending.
    /// </summary>
    public string CopyBlob(string srcBlob, string destBlob, string destContainer)
    {
      // Container and SrcBlob are checked only when no source URL is given. With a URL, at least
      // one destination container is still needed.
      if (copySourceUrl.CharCount() == 0)
      {
        CheckContainer();
        EnsureValue(srcBlob, "SrcBlob must be specified when calling this method.", true);
      }
      else if (container.CharCount() == 0 && ((CryptoBase)this).GetStringLength(destContainer) == 0)
        throw new CryptoException(202, "The destination container must be specified using the Container property or DestContainer when CopySourceURL is set.");
      EnsureValue(destBlob, "DestBlob must be specified when calling this method.", true);
      TextBuffer url = new TextBuffer();
      if (copySourceUrl.CharCount() > 0)
      {
        AddHeaderValue("x-ms-copy-source", copySourceUrl.AsString());
      }
      else
      {
        // The source URL is always built with https whatever UseHttps says. The finally block
        // restores the flag even when BuildUrl throws because Account is empty.
        bool savedUseHttps = useHttps;
        useHttps = true;
        try
        {
          this.BuildUrl(container.AsString(), srcBlob, url);
        }
        finally
        {
          useHttps = savedUseHttps;
        }
        // BuildUrl may already have added a SAS query string, so the snapshot is joined with "&"
        // in that case and with "?" otherwise.
        if (snapshot.CharCount() > 0)
        {
          url.AppendText(url.IndexOfChar('?') == -1 ? "?snapshot=" : "&snapshot=");
          url.AppendUrlEncoded(snapshot.AsString());
        }
        AddHeaderValue("x-ms-copy-source", url.AsString());
      }
      // DestContainer wins when it is non-empty. Spaces are trimmed, but unlike SetContainer, "/"
      // characters are kept.
      ExtraData.SetTo(((CryptoBase)this).GetStringLength(destContainer) > 0 ? destContainer : container.AsString());
      ExtraData.TrimSpaces();
      // The url buffer is reused: the source URL is already in the x-ms-copy-source header, so
      // BuildUrl's overwrite with the destination is harmless.
      this.BuildUrl(ExtraData.AsString(), destBlob, url);
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      if (sendMetadataOnCopy)
      {
        AddMetadataHeaders(metadata);
      }
      // When base.Overwrite is false, If-None-Match "*" makes the request fail if the destination already
      // exists. Otherwise the IfMatch property is sent.
      if (!base.Overwrite)
      {
        AddHeaderValue("If-None-Match", "*");
      }
      else
      {
        AddHeaderValueIfSet("If-Match", ifMatch.AsString());
      }
      SendRequestBody(url.AsString(), 5, "");
      // Copy id, progress and status fields are always refreshed from the response. The return
      // value is non-empty only when the status is "pending" (compared without case), so a copy
      // that finished at once returns "".
      ReadCopyStatus();
      return copyStatus.EqualsIgnoreCase("pending")? copyId.AsString(): "";
    }
    /// <summary>
    /// Creates a blob. Blob types follow FormatBlobType: 0 block, 1 page, 2 append. Page blobs need
    /// a size that is a multiple of 512, and creating from CopySourceURL is allowed only for block
    /// blobs.
    /// </summary>
    public void CreateBlob(string blob, int blobType, long pageBlobSize)
    {
      CheckContainer();
      EnsureValue(blob, "Blob must be specified when calling this method.", true);
      if (copySourceUrl.CharCount() > 0 && blobType != 0)
        throw new CryptoException(202, "When creating a blob from url, the blob type must be BlockBlob.");
      if (blobType < 0 || blobType > 2)
        throw new CryptoException(202, "BlobType must be 0, 1, or 2.");
      if (blobType == 1 && (pageBlobSize < 0 || pageBlobSize % 512 != 0))
        throw new CryptoException(202, "When creating a page blob, PageBlobSize must be greater than or equal to 0, and a multiple of 512.");
      long dataSize = 0;
      TextBuffer url;
      // Only a block blob with no source URL reads the local upload size; page, append and copy
      // creations send no data and keep dataSize at 0.
      if (blobType == 0 && copySourceUrl.CharCount() == 0)
      {
        this.RequireReadableLocalFile();
        dataSize = UploadLength(data);
        if (simpleUploadLimit == -1 && dataSize > 5368709120)
        {
          TextBuffer message = new TextBuffer();
          message.SetTo("When performing a direct upload,  upload data size cannot be greater than ");
          message.f(5L);
          message.AppendText(" GB.");
          throw new CryptoException(202, message.AsString());
        }
        // A non-zero StartByte means bytes were already uploaded as blocks for a blob, so the upload
        // continues through the block path rather than a single request.
        if (StartByte > 0)
        {
          UploadInBlocks(blob, dataSize);
          return;
        }
      }
      url = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      // ExtraData is a shared scratch buffer; its text is read right away before anything else
      // writes to it.
      FormatBlobType(blobType, ExtraData);
      AddHeaderValue("x-ms-blob-type", ExtraData.AsString());
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      if (blobType == 1)
      {
        // Page blobs are created empty at their final size; their content is written later with
        // WritePages.
        AddHeaderValueLong("x-ms-blob-content-length", pageBlobSize);
      }
      if (sendMetadata)
      {
        AddMetadataHeaders(metadata);
      }
      if (!base.Overwrite)
      {
        AddHeaderValue("If-None-Match", "*");
      }
      else
      {
        AddHeaderValueIfSet("If-Match", ifMatch.AsString());
      }
      // There are three block blob paths. A source URL copies. Data larger than a limit other than
      // -1 first creates an empty blob and then uploads in blocks. Anything else is sent in one
      // UploadData call that may use a temp-file transform. With the default limit of 268435456, a
      // 300000000-byte file takes the block path.
      if (blobType == 0)
      {
        if (copySourceUrl.CharCount() > 0)
        {
          AddHeaderValue("x-ms-copy-source", copySourceUrl.AsString());
          SendRequestBody(url.AsString(), 5, "");
        }
        else if (dataSize > simpleUploadLimit && !(simpleUploadLimit == -1))
        {
          // The initial empty PUT carries the If-None-Match or If-Match condition, so a blob that
          // would not be overwritten fails before any block is uploaded.
          SendRequestBody(url.AsString(), 5, "");
          UploadInBlocks(blob, dataSize);
        }
        else
        {
          UploadData(url.AsString(), true);
        }
      }
      else
      {
        SendRequestBody(url.AsString(), 5, "");
      }
    }
    public void CreateContainer()
    {
      CheckContainer();
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), "", url);
      SetQueryParameter("restype", "container");
      if (sendMetadata)
      {
        AddMetadataHeaders(metadata);
      }
      SendRequestBody(url.AsString(), 5, "");
    }
    /// <summary>
    /// Returns the x-ms-snapshot response header, which can later be set as Snapshot to address the
    /// snapshot. Metadata is sent only when SendMetadataOnSnapshot is set.
    /// </summary>
    public string CreateSnapshot(string blob)
    {
      CheckContainer();
      EnsureValue(blob, "Blob must be specified when calling this method.", true);
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      SetQueryParameter("comp", "snapshot");
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      AddHeaderValueIfSet("If-Match", ifMatch.AsString());
      if (sendMetadataOnSnapshot)
      {
        AddMetadataHeaders(metadata);
      }
      SendRequestBody(url.AsString(), 5, "");
      return ResponseHeader("x-ms-snapshot");
    }
    /// <summary>
    /// Deletes a blob. When Snapshot is set, only that snapshot is targeted and deleteAction is
    /// neither checked nor sent. Otherwise 0 sends no snapshot header, 1 sends "only" and 2 sends
    /// "include". DeletePermanently adds deletetype=permanent.
    /// </summary>
    public void ConnectTo(string blob, int deleteAction)
    {
      CheckContainer();
      EnsureValue(blob, "Blob must be specified when calling this method.", true);
      if (snapshot.CharCount() == 0 && (deleteAction < 0 || deleteAction > 2))
        throw new CryptoException(202, "DeleteAction must be 0, 1, or 2.");
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      AddHeaderValueIfSet("If-Match", ifMatch.AsString());
      if (snapshot.CharCount() > 0)
      {
        SetQueryParameter("snapshot", snapshot.AsString());
      }
      else if (!(deleteAction < 1))
      {
        AddHeaderValue("x-ms-delete-snapshots", deleteAction == 1 ? "only" : "include");
      }
      if (deletePermanently)
      {
        SetQueryParameter("deletetype", "permanent");
      }
      SendRequestBody(url.AsString(), 6, "");
    }
    public void DeleteContainer()
    {
      CheckContainer();
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), "", url);
      SetQueryParameter("restype", "container");
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      AddHeaderValueIfSet("If-Match", ifMatch.AsString());
      SendRequestBody(url.AsString(), 6, "");
    }
    /// <summary>
    /// The range header comes from WriteRangeHeader and is left out when empty. AbortTransfer in
    /// the finally block runs after successful sends too, and only then does FinishDownload move
    /// the received bytes into data.
    /// </summary>
    public void DownloadBlob(string blob)
    {
      CheckContainer();
      EnsureValue(blob, "Blob must be specified when calling this method.", true);
      TextBuffer url = new TextBuffer();
      TextBuffer range = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      PutQueryParameterIfSet("snapshot", snapshot.AsString());
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      AddHeaderValueIfSet("If-Match", ifMatch.AsString());
      WriteRangeHeader(range);
      AddHeaderValueIfSet("x-ms-range", range.AsString());
      try
      {
        BeginResume(true);
        StartDownload(true);
        SendRequestBody(url.AsString(), 1, "", false);
      }
      finally
      {
        this.AbortTransfer();
      }
      FinishDownload(data, true);
    }
    /// <summary>
    /// The lease id is sent only for the base blob, not for a snapshot. Afterwards blobs holds
    /// exactly this one record, metadata holds its x-ms-meta- headers, and one blob event plus one
    /// metadata event per entry are fired.
    /// </summary>
    public void GetBlobProperties(string blob)
    {
      CheckContainer();
      EnsureValue(blob, "Blob must be specified when calling this method.", true);
      AddHeaderValueIfSet("If-Match", ifMatch.AsString());
      if (snapshot.CharCount() == 0)
      {
        AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      }
      ProfileRecord info = new ProfileRecord();
      FetchBlobInfo(blob, snapshot.AsString(), info);
      ReadCopyStatus();
      // The committed block count header is parsed even for blob types that may not return it.
      appendedBlockCount = ((CryptoBase)this).ParseLong(ResponseHeader("x-ms-blob-committed-block-count"));
      blobs.Clear();
      blobs.Add(info);
      metadata.Clear();
      ReadMetadataHeaders(metadata);
      FireBlobList(info.GetWebsite(), info.GetRegion(), info.GetScore(), info.GetAvatarUrl(), info.GetCreatedAt(), info.GetCountry(), info.GetPostcode(), info.GetNickname(), info.GetNotes(), info.IsDeleted(), info.IsVerified(), info.GetLevel());
      MetadataEntry entry = null;
      for (int i = 0; i < metadata.Count; i++)
      {
        entry = (MetadataEntry)metadata[i];
        FireMetadataList(container.AsString(), info.GetWebsite(), info.GetAvatarUrl(), entry.GetName(), entry.GetValue());
      }
    }
    /// <summary>
    /// Reads the container ACL. The stored policies are replaced from the XML body, and the public
    /// access header is mapped by ParsePublicAccess: "container" gives 2, "blob" gives 1, and
    /// anything else, including no header, gives 0.
    /// </summary>
    public int GetContainerAcl()
    {
      CheckContainer();
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), "", url);
      SetQueryParameter("restype", "container");
      SetQueryParameter("comp", "acl");
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      SendRequestBody(url.AsString(), 1, "");
      accessPolicies.Clear();
      ParseAccessPolicies();
      return ParsePublicAccess(ResponseHeader("x-ms-blob-public-access"));
    }
    /// <summary>
    /// Uses the same request code as FetchBlobInfo. Afterwards containers holds one record and
    /// metadata holds only this container's entries.
    /// </summary>
    public void GetContainerProperties()
    {
      CheckContainer();
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), "", url);
      SetQueryParameter("restype", "container");
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      SendRequestBody(url.AsString(), 3, "");
      StatusRecord2 info = new StatusRecord2();
      ReadContainerProperties(container.AsString(), info);
      containers.Clear();
      metadata.Clear();
      containers.Add(info);
      ReadMetadataHeaders(metadata);
      FireContainerList(info.GetSummary(), info.GetDescription(), info.GetCode(), info.IsPending(), info.GetPriority());
      MetadataEntry entry = null;
      for (int i = 0; i < metadata.Count; i++)
      {
        entry = (MetadataEntry)metadata[i];
        FireMetadataList(info.GetSummary(), "", "", entry.GetName(), entry.GetValue());
      }
    }
    /// <summary>
    /// Builds a SAS URL signed with Account and AccessKey. Permissions and expiry are needed unless
    /// a stored "si" query parameter with a non-empty value names a policy. sr is "bs" for a blob
    /// snapshot, "b" for a blob and "c" for a container.
    /// </summary>
    public string GenerateSasToken(string blob, string permissions, string startTime, string expiryTime)
    {
      CheckContainer();
      EnsureValue(account.AsString(), "The Account property must be set before calling this method.");
      EnsureValue(accessKey.AsString(), "The AccessKey property must be set before calling this method.");
      int index = EntryIndex(queryParams, "si");
      if (index < 0 || ((CryptoBase)this).GetStringLength(((CompareKey)queryParams[index]).GetSecondary()) == 0)
      {
        EnsureValue(permissions, "Permissions must be specified when calling this method unless a non-empty \"si\" query parameter is present.");
        EnsureValue(expiryTime, "ExpiryTime must be specified when calling this method unless a non-empty \"si\" query parameter is present.");
      }
      // ExtraData is cleared because SignSasQuery writes the signature into it and BuildRequestUrl
      // later writes the final URL into it.
      ExtraData.Reset();
      try
      {
        TextBuffer resource = new TextBuffer();
        // Parameters staged here (sv, sp, st, se, optional snapshot, sr) come before the caller's
        // query parameters; ApplyQueryParams(true) then skips any caller parameter with the same
        // name, so the signed set cannot be overridden.
        SetQueryParameter("sv", apiVersion.AsString());
        PutQueryParameterIfSet("sp", permissions);
        PutQueryParameterIfSet("st", startTime);
        PutQueryParameterIfSet("se", expiryTime);
        if (((CryptoBase)this).GetStringLength(blob) > 0)
        {
          if (snapshot.CharCount() > 0)
          {
            SetQueryParameter("snapshot", snapshot.AsString());
            SetQueryParameter("sr", "bs");
          }
          else
          {
            SetQueryParameter("sr", "b");
          }
        }
        else
        {
          SetQueryParameter("sr", "c");
        }
        // The signed resource is container or container/blob, with no encoding, while the URL
        // built afterwards encodes the blob name.
        resource.SetTo(container.AsString());
        if (((CryptoBase)this).GetStringLength(blob) > 0)
        {
          resource.AppendCharacter('/');
          resource.AppendText(blob);
        }
        ApplyQueryParams(true);
        signer.SetCredentials(account.AsString(), accessKey.AsString());
        signer.SignSasQuery("blob", resource.AsString(), QueryParameterList, ExtraData);
        SetQueryParameter("sig", ExtraData.AsString());
        this.BuildUrl(container.AsString(), blob, resource);
        BuildRequestUrl(resource.AsString(), ExtraData);
      }
      finally
      {
        // FinishRequest clears the staged authorization and header state even when signing throws,
        // so none of it leaks into the next request.
        FinishRequest();
      }
      return ExtraData.AsString();
    }
    public void NotImplementedOperation(string name, string value)
    {
      throw new CryptoException(601, "This method is not implemented; it is reserved for future use.");
    }
    /// <summary>
    /// Lease actions are 0 acquire, 1 renew, 2 change, 3 release and 4 break. An empty blob name
    /// targets the container lease. Renew, change and release need LeaseId already set, and change
    /// also needs a new id.
    /// </summary>
    public void ManageLease(string blob, int leaseAction, string newLeaseId, int duration)
    {
      if (leaseAction < 0 || leaseAction > 4)
        throw new CryptoException(202, "LeaseAction must be 0, 1, 2, 3, or 4.");
      if (leaseAction >= 1 && leaseAction <= 3 && leaseId.CharCount() == 0)
        throw new CryptoException(202, "The LeaseId property must be set before calling this method with a LeaseAction of 1, 2, or 3.");
      if (leaseAction == 2 && ((CryptoBase)this).GetStringLength(newLeaseId) == 0)
        throw new CryptoException(202, "When LeaseAction is 2, NewLeaseId must be specified.");
      // Acquire durations must be -1 or 15 to 60, so 10 throws. Break periods must be -1 or 0 to
      // 60, and -1 leaves the break period header out.
      if (leaseAction == 0 && duration != -1 && (duration < 15 || duration > 60))
        throw new CryptoException(202, "When LeaseAction is 0, Duration must be -1 (infinite), or a number of seconds in the range 15 to 60.");
      if (leaseAction == 4 && duration != -1 && (duration < 0 || duration > 60))
        throw new CryptoException(202, "When LeaseAction is 4, Duration must be -1 (unspecified), or a number of seconds in the range 0 to 60.");
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      SetQueryParameter("comp", "lease");
      FormatLeaseAction(leaseAction, ExtraData);
      AddHeaderValue("x-ms-lease-action", ExtraData.AsString());
      if (((CryptoBase)this).GetStringLength(blob) == 0)
      {
        SetQueryParameter("restype", "container");
      }
      else {
        AddHeaderValueIfSet("If-Match", ifMatch.AsString());
      }
      if (leaseAction >= 1 && !(leaseAction > 3))
      {
        AddHeaderValue("x-ms-lease-id", leaseId.AsString());
      }
      if (leaseAction == 0 || leaseAction == 2)
      {
        AddHeaderValueIfSet("x-ms-proposed-lease-id", newLeaseId);
      }
      if (leaseAction == 0)
      {
        // The duration is sent as given, including -1, for acquire.
        AddHeader("x-ms-lease-duration", duration);
      }
      if (leaseAction == 4 && !(duration == -1))
      {
        AddHeader("x-ms-lease-break-period", duration);
      }
      SendRequestBody(url.AsString(), 5, "");
      // The stored LeaseId follows the action: acquire and renew take the response id, change
      // takes the new id, release clears it, and break leaves it unchanged.
      if (!(leaseAction > 1))
      {
        leaseId.SetTo(ResponseHeader("x-ms-lease-id"));
      }
      else if (leaseAction == 2) {
        leaseId.SetTo(newLeaseId);
      }
      else if (leaseAction == 3) {
        leaseId.Reset();
      }
      leaseBreakPeriod = (leaseAction == 4)? ParseInt(ResponseHeader("x-ms-lease-time")): -1;
    }
    /// <summary>
    /// Lists blobs in Container using the marker, prefix, delimiter and maxResults fields. Include
    /// flags are joined with commas: soft-deleted plus metadata gives "deleted,metadata", and no
    /// flags leave the include parameter out.
    /// </summary>
    public void ListBlobs()
    {
      CheckContainer();
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), "", url);
      SetQueryParameter("restype", "container");
      SetQueryParameter("comp", "list");
      PutQueryParameterIfSet("marker", blobMarker.AsString());
      PutQueryParameterIfSet("prefix", prefix.AsString());
      PutQueryParameterIfSet("delimiter", delimiter.AsString());
      PutQueryParameterIfInt(maxResults > 0, "maxresults", maxResults);
      ValueList include = new ValueList();
      if (includeSoftDeleted)
      {
        include.AddText("deleted");
      }
      if (includeMetadata)
      {
        include.AddText("metadata");
      }
      if (includeSnapshots)
      {
        include.AddText("snapshots");
      }
      if (includeUncommittedBlobs)
      {
        include.AddText("uncommittedblobs");
      }
      JoinList(include, ",", ExtraData);
      PutQueryParameterIfSet("include", ExtraData.AsString());
      SendRequestBody(url.AsString(), 1, "");
      // Results accumulate across pages only when AccumulatePages is set and a continuation marker is in use.
      // Otherwise each call starts a fresh collection.
      if (!AccumulatePages || blobMarker.CharCount() == 0)
      {
        blobs.Clear();
      }
      if (!storePrefixList || blobMarker.CharCount() == 0)
        prefixes.Clear();
      ParseBlobList();
      // NextMarker is copied into blobMarker, or the marker is cleared when absent. A caller pages
      // by calling again while the marker is non-empty.
      if (!TryReadText("/EnumerationResults/NextMarker", blobMarker))
      {
        blobMarker.Reset();
      }
    }
    /// <summary>
    /// Reads a blob's block list rather than sending one. The list type is turned into its
    /// lowercase query word, or a snapshot is requested instead. ParseBlockList then replaces
    /// blocks with the committed and uncommitted entries from the response.
    /// </summary>
    public void PutBlockList(string blob, int blockListType)
    {
      CheckContainer();
      EnsureValue(blob, "BlockBlob must be specified when calling this method.", true);
      if (snapshot.CharCount() == 0 && (blockListType < 0 || blockListType > 2))
        throw new CryptoException(202, "BlockListType must be 0, 1, or 2.");
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      SetQueryParameter("comp", "blocklist");
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      if (snapshot.CharCount() > 0)
      {
        SetQueryParameter("snapshot", snapshot.AsString());
      }
      else {
        FormatBlockListType(blockListType, true, ExtraData);
        SetQueryParameter("blocklisttype", ExtraData.AsString());
      }
      SendRequestBody(url.AsString(), 1, "");
      ParseBlockList();
    }
    /// <summary>
    /// Lists containers for the whole account, so no Container check is made. The marker,
    /// accumulation and NextMarker handling mirror ListBlobs, using containerMarker.
    /// </summary>
    public void ListContainers()
    {
      TextBuffer url = new TextBuffer();
      ValueList include = new ValueList();
      this.BuildUrl("", "", url);
      SetQueryParameter("comp", "list");
      PutQueryParameterIfSet("marker", containerMarker.AsString());
      PutQueryParameterIfSet("prefix", prefix.AsString());
      PutQueryParameterIfInt(maxResults > 0, "maxresults", maxResults);
      if (includeMetadata)
      {
        include.AddText("metadata");
      }
      if (includeSoftDeleted)
      {
        include.AddText("deleted");
      }
      if (includeSystemContainers)
      {
        include.AddText("system");
      }
      JoinList(include, ",", ExtraData);
      PutQueryParameterIfSet("include", ExtraData.AsString());
      SendRequestBody(url.AsString(), 1, "");
      if (!AccumulatePages || containerMarker.CharCount() == 0)
      {
        containers.Clear();
      }
      ParseContainerList();
      if (!TryReadText("/EnumerationResults/NextMarker", containerMarker))
      {
        containerMarker.Reset();
      }
    }
    /// <summary>
    /// Previous-snapshot and range filters are optional. A Range such as "0-4095" is sent as
    /// "bytes=0-4095", and ParsePageRanges replaces pageRanges with the result.
    /// </summary>
    public void ListPageRanges(string blob)
    {
      CheckContainer();
      EnsureValue(blob, "PageBlob must be specified when calling this method.", true);
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      SetQueryParameter("comp", "pagelist");
      PutQueryParameterIfSet("snapshot", snapshot.AsString());
      PutQueryParameterIfSet("prevsnapshot", previousSnapshot.AsString());
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      AddHeaderValueIfSet("If-Match", ifMatch.AsString());
      if (Range.CharCount() > 0)
      {
        ExtraData.SetTo("bytes=");
        ExtraData.AppendText(Range.AsString());
        AddHeaderValueIfSet("x-ms-range", ExtraData.AsString());
      }
      SendRequestBody(url.AsString(), 1, "");
      ParsePageRanges();
    }
    /// <summary>
    /// Uploads one block from the local data and returns the id as sent: base64 when EncodeBlockIds
    /// is set, raw otherwise. Calls made through (CryptoBase)this elsewhere reach the base
    /// CompareOrdinal, not this method.
    /// </summary>
    public string CompareOrdinal(string blob, string blockId)
    {
      CheckContainer();
      EnsureValue(blob, "BlockBlob must be specified when calling this method.", true);
      EnsureValue(blockId, "BlockId must be specified when calling this method.");
      PutBlockCore(blob, blockId, ExtraData, null);
      return ExtraData.AsString();
    }
    /// <summary>
    /// Commits a block list for a blob. The existing blob is probed first so its content headers,
    /// metadata and ETag are kept. A non-empty blockList string replaces blocks, and the XML body
    /// is built from blocks.
    /// </summary>
    public void SetCookie(string blob, string blockList)
    {
      CheckContainer();
      EnsureValue(blob, "BlockBlob must be specified when calling this method.", true);
      try
      {
        // A caller that is already batching, such as UploadInBlocks, keeps its raw data; otherwise
        // batch mode starts here and InBatch is reset in the finally block.
        if (!InBatch)
        {
          InBatch = true;
          this.DropRawData();
        }
        TextBuffer savedHeaders = new TextBuffer();
        ProfileRecord info = new ProfileRecord();
        ObjectList existingMetadata = new ObjectList();
        AddHeaderValueIfSet("If-Match", ifMatch.AsString());
        // Custom header lines are held back during the properties probe so they are not sent on
        // it, and they are restored afterwards for the commit.
        savedHeaders.SetFrom(otherHeaders);
        otherHeaders.Reset();
        try
        {
          // Failures are swallowed, for example when the blob does not exist yet. The info record
          // then stays empty and the commit goes ahead with only the caller's values.
          FetchBlobInfo(blob, "", info);
          ReadMetadataHeaders(existingMetadata);
        }
        catch (System.Exception)
        {
        }
        otherHeaders.SetFrom(savedHeaders);
        // A probed blob whose type is page or append (score not 0) cannot take a block list and
        // throws error 604.
        if (((CryptoBase)this).GetStringLength(info.GetWebsite()) > 0 && info.GetScore() != 0)
        {
          throw new CryptoException(604, "The specified blob is not a block blob.");
        }
        ParseBlockListString(blockList);
        TextBuffer url = new TextBuffer();
        this.BuildUrl(container.AsString(), blob, url);
        SetQueryParameter("comp", "blocklist");
        // The probed ETag makes the commit conditional on the blob not changing since the probe;
        // the IfMatch property is used only when no ETag was read.
        AddHeaderValueIfSet("If-Match", (((CryptoBase)this).GetStringLength(info.GetNotes()) > 0) ? info.GetNotes() : ifMatch.AsString());
        AddMetadataHeaders(sendMetadataOnPutBlockList ? metadata : existingMetadata);
        // The lease id is sent only when the probe showed the blob's lease as locked.
        if (info.IsVerified())
        {
          AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
        }
        // The probed content headers are copied only when the custom header text has no
        // "x-ms-blob-" entries, so caller-supplied values are never doubled.
        if (!otherHeaders.ContainsIgnoreCase("x-ms-blob-"))
        {
          AddHeaderValueIfSet("x-ms-blob-cache-control", info.GetOwner());
          AddHeaderValueIfSet("x-ms-blob-content-disposition", info.GetEmail());
          AddHeaderValueIfSet("x-ms-blob-content-encoding", info.GetPhone());
          AddHeaderValueIfSet("x-ms-blob-content-language", info.GetAddress());
          AddHeaderValueIfSet("x-ms-blob-content-md5", info.GetCity());
          AddHeaderValueIfSet("x-ms-blob-content-type", info.GetCountry());
        }
        GetCodePage();
        base.Settings.OpenElement("BlockList", "");
        TextBuffer elementName = new TextBuffer();
        for (int i = 0; i < blocks.Count; i++)
        {
          LabeledCounter block = (LabeledCounter)blocks[i];
          // Each block's element name comes from FormatBlockListType with forQuery false:
          // Committed, Uncommitted or Latest.
          FormatBlockListType(block.GetCount(), false, elementName);
          if (encodeBlockIds)
          {
            block.CopyLabelInto(ExtraData);
            AddResponseHeader(elementName.AsString(), ExtraData.AsString());
          }
          else {
            AddResponseHeader(elementName.AsString(), block.GetLabel());
          }
        }
        base.Settings.R();
        base.Settings.EndDocument();
        SendRequestBody(url.AsString(), 5, base.Settings.OutputText());
      }
      finally
      {
        InBatch = false;
        FinishRequest();
      }
    }
    /// <summary>
    /// Works out the destination range and source range for a page write from a URL. Range
    /// "512-1535" with writeOffset 0 gives length 1024, destination "bytes=0-1023" and source
    /// "bytes=512-1535". A Range with a leading dash, or an end before its start, throws error 202.
    /// </summary>
    private void ComputeCopyRanges(long writeOffset, TextBuffer range, TextBuffer sourceRange)
    {
      long start = 0;
      long length = 0;
      if (Range.CharCount() > 0)
      {
        int dash = Range.IndexOfChar('-');
        if (!(dash > 0))
          throw new CryptoException(202, "The Range property's value is not formatted correctly.");
        TextBuffer part = new TextBuffer();
        part.SetFrom(Range);
        part.KeepRange(0, dash);
        start = part.ParseLong();
        if (Range.CharCount() > dash + 1)
        {
          part.SetTo(Range.TextFrom(dash + 1));
          length = part.ParseLong() - start + 1;
          if (!(length > 0))
            throw new CryptoException(202, "The StartByte property must be less than the size of the byte range specified by the Range property.");
        }
      }
      // With no Range, or an open one such as "512-", the length is the source blob's size minus
      // start. A 2048-byte source with start 512 gives 1536.
      if (length == 0)
      {
        TextBuffer path = new TextBuffer();
        RequestSigner.AppendPath(copySourceUrl.AsString(), path);
        TextBuffer sourceContainer = new TextBuffer();
        TextBuffer sourceBlob = new TextBuffer();
        IEngineOptions.SplitPathAt(path.AsString(), sourceContainer, sourceBlob, true);
        string savedContainer = container.AsString();
        // Container is swapped to the source container only for the properties call and restored
        // in finally. The call still replaces blobs and metadata and fires events.
        container.SetTo(sourceContainer.AsString());
        try
        {
          GetBlobProperties(sourceBlob.AsString());
        }
        finally
        {
          container.SetTo(savedContainer);
        }
        ProfileRecord source;
        if (blobs.Count == 0)
        {
          TextBuffer message = new TextBuffer();
          message.SetFormatted("Cannot get info from this url [%s]: ", copySourceUrl.AsString());
          throw new CryptoException(202, message.AsString());
        }
        source = (ProfileRecord)blobs[0];
        length = source.GetCreatedAt() - start;
      }
      range.SetFormatted("bytes=%lld-%lld", writeOffset, writeOffset + length - 1);
      sourceRange.SetFormatted("bytes=%lld-%lld", start, start + length - 1);
    }
    /// <summary>
    /// Writes pages at a 512-aligned offset, either from local data or from CopySourceURL. For
    /// local data the range covers the whole upload: offset 512 with 1024 bytes gives
    /// "bytes=512-1535".
    /// </summary>
    public void WritePages(string blob, long writeOffset)
    {
      CheckContainer();
      EnsureValue(blob, "PageBlob must be specified when calling this method.", true);
      if (writeOffset < 0 || writeOffset % 512 != 0)
        throw new CryptoException(202, "WriteOffset must be greater than or equal to 0, and a multiple of 512.");
      TextBuffer range = new TextBuffer();
      TextBuffer sourceRange = new TextBuffer();
      TextBuffer url;
      if (copySourceUrl.CharCount() == 0)
      {
        this.RequireReadableLocalFile();
        long size = UploadLength(data);
        range.SetFormatted("bytes=%lld-%lld", writeOffset, writeOffset + size - 1);
      }
      else {
        ComputeCopyRanges(writeOffset, range, sourceRange);
      }
      url = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      SetQueryParameter("comp", "page");
      AddHeaderValue("x-ms-page-write", "update");
      AddHeaderValue("x-ms-range", range.AsString());
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      AddHeaderValueIfSet("If-Match", ifMatch.AsString());
      if (copySourceUrl.CharCount() > 0)
      {
        AddHeaderValue("x-ms-copy-source", copySourceUrl.AsString());
        AddHeaderValue("x-ms-source-range", sourceRange.AsString());
        SendRequestBody(url.AsString(), 5, "");
      }
      else {
        UploadData(url.AsString(), false);
      }
    }
    /// <summary>
    /// Sends a request with a caller-chosen method to the account, the container or a blob. Only
    /// the method codes for GET, HEAD, POST, PUT and DELETE pass. The response body lands in data,
    /// and XML responses are also passed as text to OnComplete.
    /// </summary>
    public void ExecuteHttpRequest(string httpMethod, string blob, string requestBody)
    {
      if (container.CharCount() == 0 && ((CryptoBase)this).GetStringLength(blob) > 0)
        throw new CryptoException(202, "The Container property must be set if Blob is non-empty.");
      int method = ToHttpMethod(httpMethod, 1);
      bool invalid = !(method == 1 || method == 3 || method == 2 || method == 5 || method == 6);
      if (invalid)
        throw new CryptoException(202, "HttpMethod must be GET, HEAD, POST, PUT, or DELETE.");
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      if (((CryptoBase)this).GetStringLength(blob) > 0)
      {
        PutQueryParameterIfSet("snapshot", snapshot.AsString());
      }
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      AddHeaderValueIfSet("If-Match", ifMatch.AsString());
      StartDownloadWithProgress(false, -1, false);
      SendRequestBody(url.AsString(), method, requestBody, false);
      FinishDownload(data, false);
      if (base.IsXmlContent())
      {
        TextBuffer response = new TextBuffer();
        FetchResponseText(response);
        OnComplete(response);
      }
    }
    /// <summary>
    /// publicAccess 0 sends no public access header, 1 sends "blob" and 2 sends "container". The
    /// body is rebuilt from accessPolicies, so an empty list sends an empty SignedIdentifiers
    /// element.
    /// </summary>
    public void SetContainerAcl(int publicAccess)
    {
      CheckContainer();
      if (publicAccess < 0 || publicAccess > 2)
        throw new CryptoException(202, "PublicAccess must be 0, 1, or 2.");
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), "", url);
      SetQueryParameter("restype", "container");
      SetQueryParameter("comp", "acl");
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      if (publicAccess > 0)
      {
        AddHeaderValue("x-ms-blob-public-access", publicAccess == 1 ? "blob" : "container");
      }
      GetCodePage();
      base.Settings.OpenElement("SignedIdentifiers", "");
      QuadValueHolder policy;
      for (int i = 0; i < accessPolicies.Count; i++)
      {
        policy = (QuadValueHolder)accessPolicies[i];
        base.Settings.OpenElement("SignedIdentifier", "");
        // Policy fields are written in the mapping ParseAccessPolicies used to read them, so
        // policies read by GetContainerAcl round-trip unchanged.
        AddResponseHeader("Id", policy.GetSecond());
        base.Settings.OpenElement("AccessPolicy", "");
        AddResponseHeader("Start", policy.GetFourth());
        AddResponseHeader("Expiry", policy.GetFirst());
        AddResponseHeader("Permission", policy.GetThird());
        base.Settings.R();
        base.Settings.R();
      }
      base.Settings.R();
      base.Settings.EndDocument();
      SendRequestBody(url.AsString(), 5, base.Settings.OutputText());
    }
    public void UndeleteBlob(string blob)
    {
      CheckContainer();
      EnsureValue(blob, "Blob must be specified when calling this method.", true);
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      SetQueryParameter("comp", "undelete");
      SendRequestBody(url.AsString(), 5, "");
    }
    /// <summary>
    /// Uses its own container name instead of the Container property and sends the deleted
    /// container's name and version as headers; the version is not checked here.
    /// </summary>
    public void UndeleteContainer(string containerName, string version)
    {
      EnsureValue(containerName, "Container must be specified when calling this method.", true);
      TextBuffer url = new TextBuffer();
      this.BuildUrl(containerName, "", url);
      SetQueryParameter("restype", "container");
      SetQueryParameter("comp", "undelete");
      AddHeaderValue("x-ms-deleted-container-name", containerName);
      AddHeaderValue("x-ms-deleted-container-version", version);
      SendRequestBody(url.AsString(), 5, "");
    }
    /// <summary>
    /// Sends the content properties held in the matching blobs record, so a caller first fills
    /// blobs with GetBlobProperties or ListBlobs and edits fields through the Blob* config entries.
    /// Empty fields are left out of the request.
    /// </summary>
    public void SetBlobProperties(string blob)
    {
      CheckContainer();
      EnsureValue(blob, "Blob must be specified when calling this method.", true);
      ProfileRecord info = FindBlob(blob);
      if (info == null)
      {
        TextBuffer message = new TextBuffer();
        message.SetTo("Could not find an item in the Blob");
        message.AppendText("s collection property");
        message.AppendText(" with the specified blob name.");
        throw new CryptoException(604, message.AsString());
      }
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      SetQueryParameter("comp", "properties");
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      AddHeaderValueIfSet("If-Match", ifMatch.AsString());
      AddHeaderValueIfSet("x-ms-blob-cache-control", info.GetOwner());
      AddHeaderValueIfSet("x-ms-blob-content-disposition", info.GetEmail());
      AddHeaderValueIfSet("x-ms-blob-content-encoding", info.GetPhone());
      AddHeaderValueIfSet("x-ms-blob-content-language", info.GetAddress());
      AddHeaderValueIfSet("x-ms-blob-content-md5", info.GetCity());
      AddHeaderValueIfSet("x-ms-blob-content-type", info.GetCountry());
      SendRequestBody(url.AsString(), 5, "");
    }
    public void SetBlobMetadata(string blob)
    {
      CheckContainer();
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      // An empty blob name makes this a container metadata request, adding restype=container.
      PutQueryParameterIf(((CryptoBase)this).GetStringLength(blob) == 0, "restype", "container");
      SetQueryParameter("comp", "metadata");
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      AddMetadataHeaders(metadata);
      SendRequestBody(url.AsString(), 5, "");
    }
    /// <summary>
    /// newSize -1 keeps the current size; other values must be multiples of 512. Sequence actions
    /// are 0 none, 1 increment, 2 update and 3 max, and 2 or 3 also send a non-negative new
    /// sequence number.
    /// </summary>
    public void ResizePageBlob(string blob, long newSize, int sequenceNumAction, long newSequenceNum)
    {
      CheckContainer();
      EnsureValue(blob, "PageBlob must be specified when calling this method.", true);
      if (newSize != -1 && (newSize < 0 || newSize % 512 != 0))
        throw new CryptoException(202, "NewSize must be -1, or a value that is greater than or equal to 0 and a multiple of 512.");
      if (sequenceNumAction < 0 || sequenceNumAction > 3)
        throw new CryptoException(202, "SequenceNumAction must be 0, 1, 2, or 3.");
      if (sequenceNumAction >= 2 && newSequenceNum < 0)
        throw new CryptoException(202, "When SequenceNumAction is 2 or 3, NewSequenceNum must be a value in the range 0 to 2^63 - 1.");
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      SetQueryParameter("comp", "properties");
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      AddHeaderValueIfSet("If-Match", ifMatch.AsString());
      if (!(newSize == -1))
      {
        AddHeaderValueLong("x-ms-blob-content-length", newSize);
      }
      if (sequenceNumAction != 0)
      {
        this.FormatSequenceNumAction(sequenceNumAction, ExtraData);
        AddHeaderValue("x-ms-sequence-number-action", ExtraData.AsString());
        if (!(sequenceNumAction < 2))
        {
          AddHeaderValueLong("x-ms-blob-sequence-number", newSequenceNum);
        }
      }
      SendRequestBody(url.AsString(), 5, "");
    }
    /// <summary>
    /// Names missing the prefix gain it: "color" becomes "x-ms-meta-color". A name that already
    /// starts with it in any case, such as "X-MS-META-color", is sent as is.
    /// </summary>
    private void AddMetadataHeaders(ObjectList entries)
    {
      MetadataEntry entry;
      TextBuffer name = new TextBuffer();
      for (int i = 0; i < entries.Count; i++)
      {
        entry = (MetadataEntry)entries[i];
        name.SetTo(entry.GetName());
        if (!name.StartsWithIgnoreCase("x-ms-meta-"))
        {
          name.SetTo("x-ms-meta-");
          name.AppendText(entry.GetName());
        }
        AddHeaderValue(name.AsString(), entry.GetValue());
      }
    }
    private void BuildUrl(string containerName, string blob, TextBuffer url)
    {
      if (account.CharCount() == 0)
        throw new CryptoException(603, "Account must be set.");
      url.SetTo(useHttps? "https://": "http://");
      url.AppendText(account.AsString());
      url.AppendText(".blob");
      url.AppendText(endpoint.AsString());
      url.AppendCharacter('/');
      if (((CryptoBase)this).GetStringLength(containerName) > 0)
      {
        url.AppendText(containerName);
        if (((CryptoBase)this).GetStringLength(blob) > 0)
        {
          url.AppendCharacter('/');
          SharedKeyAuthorizer.EncodeUnreserved(blob, url);
        }
      }
      AppendSharedAccessSignature(url);
    }
    /// <summary>
    /// Parses items like "C:b1,U:b2" into blocks b1 (type 0) and b2 (type 1) using the configured
    /// separator. An empty string leaves blocks untouched. blocks is cleared only after the split,
    /// so a bad later item throws with earlier items already added.
    /// </summary>
    private void ParseBlockListString(string blockList)
    {
      if (((CryptoBase)this).GetStringLength(blockList) == 0)
        return;
      ValueList items = new ValueList();
      SplitList(blockList, blockListSeparator.AsString(), items, false, false, true);
      if (items.GetCount() == 0)
        throw new CryptoException(202, "Malformed block list string.");
      blocks.Clear();
      for (int i = 0; i < items.GetCount(); i++)
      {
        string item = items.GetText(i);
        int blockListType;
        if (ComparePrefix("C:", item, 2) == 0)
          blockListType = 0;
        else if (ComparePrefix("U:", item, 2) == 0)
          blockListType = 1;
        else if (ComparePrefix("L:", item, 2) == 0)
          blockListType = 2;
        else
          throw new CryptoException(202, "Malformed block list string; each item must begin with \"C:\", \"U:\", or \"L:\".");
        if (!(((CryptoBase)this).GetStringLength(item) > 2))
          throw new CryptoException(202, "Malformed block string; each item must include a block Id.");
        this.AddBlockToList(ByteArrayHelper.SubstringStartingAt(item, 2), blockListType);
      }
    }
    /// <summary>
    /// Returns the first base-blob record (empty snapshot id) whose name matches exactly, or null
    /// when none matches.
    /// </summary>
    private ProfileRecord FindBlob(string blob)
    {
      for (int i = 0; i < blobs.Count; i++)
      {
        ProfileRecord info = (ProfileRecord)blobs[i];
        if (((CryptoBase)this).GetStringLength(info.GetAvatarUrl()) == 0 && ((CryptoBase)this).CompareOrdinal(blob, info.GetWebsite()) == 0)
          return info;
      }
      return null;
    }
    /// <summary>
    /// With no DateFormat set, or an empty value, the server text is returned unchanged. Otherwise
    /// it is parsed with the given pattern and reformatted.
    /// </summary>
    private string ConvertDateFormat(string value, string format, TextBuffer targetFormat)
    {
      if (targetFormat.CharCount() == 0 || value.Length == 0)
        return value;
      else
      {
        DateValue date = new DateValue(value, format);
        return date.Format(targetFormat.AsString());
      }
    }
    /// <summary>
    /// Fetches only headers for the blob or snapshot and copies them into info. Both
    /// GetBlobProperties and SetCookie's probe use it.
    /// </summary>
    protected internal void FetchBlobInfo(string blob, string snapshotId, ProfileRecord info)
    {
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      PutQueryParameterIfSet("snapshot", snapshotId);
      SendRequestBody(url.AsString(), 3, "");
      this.ReadBlobProperties(blob, snapshotId, info);
    }
    /// <summary>
    /// Anything other than "AppendBlob" or "PageBlob", including an empty value, counts as a block
    /// blob (0).
    /// </summary>
    private int ParseBlobType(string value)
    {
      if (((CryptoBase)this).CompareOrdinal(value, "AppendBlob") == 0)
      {
        return 2;
      }
      else if (((CryptoBase)this).CompareOrdinal(value, "PageBlob") == 0)
      {
        return 1;
      }
      else return 0;
    }
    private void FormatBlobType(int blobType, TextBuffer result)
    {
      switch (blobType)
      {
        case 2: result.SetTo("AppendBlob"); break;
        case 1: result.SetTo("PageBlob"); break;
        default: result.SetTo("BlockBlob"); break;
      }
    }
    /// <summary>
    /// Query words and XML element names differ: type 2 is "all" in a query but "Latest" in a block
    /// list body.
    /// </summary>
    private void FormatBlockListType(int blockListType, bool forQuery, TextBuffer result)
    {
      switch (blockListType)
      {
        case 2: result.SetTo(forQuery ? "all" : "Latest"); break;
        case 1: result.SetTo(forQuery ? "uncommitted" : "Uncommitted"); break;
        default: result.SetTo(forQuery ? "committed" : "Committed"); break;
      }
    }
    private void FormatLeaseAction(int leaseAction, TextBuffer result)
    {
      switch (leaseAction)
      {
        case 4: result.SetTo("break"); break;
        case 3: result.SetTo("release"); break;
        case 2: result.SetTo("change"); break;
        case 1: result.SetTo("renew"); break;
        default: result.SetTo("acquire"); break;
      }
    }
    /// <summary>
    /// Unknown or empty states map to 0, the same value as no lease.
    /// </summary>
    private int ParseLeaseState(string value)
    {
      if (((CryptoBase)this).CompareOrdinal(value, "broken") == 0) return 4;
      else if (((CryptoBase)this).CompareOrdinal(value, "breaking") == 0) return 3;
      else if (((CryptoBase)this).CompareOrdinal(value, "expired") == 0) return 2;
      else if (((CryptoBase)this).CompareOrdinal(value, "leased") == 0) return 1;
      else return 0;
    }
    private int ParsePublicAccess(string value)
    {
      if (((CryptoBase)this).CompareOrdinal(value, "container") == 0) return 2;
      else if (((CryptoBase)this).CompareOrdinal(value, "blob") == 0) return 1;
      else return 0;
    }
    private void FormatSequenceNumAction(int sequenceNumAction, TextBuffer result)
    {
      switch (sequenceNumAction)
      {
        case 3: result.SetTo("max"); break;
        case 2: result.SetTo("update"); break;
        case 1: result.SetTo("increment"); break;
        default: result.Reset(); break;
      }
    }
    /// <summary>
    /// Visits each SignedIdentifier with 1-based indexes up to the value IsMonoRuntime returns. Id
    /// is read with MoveToIndexedChild, while Expiry, Permission and Start are optional and left
    /// unset when absent.
    /// </summary>
    private void ParseAccessPolicies()
    {
      if (base.GetStringLength("/SignedIdentifiers"))
      {
        for (int count = base.IsMonoRuntime(), i = 1; !(i > count); i++)
        {
          QuadValueHolder policy = new QuadValueHolder();
          MoveToIndexedChild("/SignedIdentifiers", i, "/Id");
          policy.SetSecond(base.ThrowPendingErrors());
          if (TryMoveToIndexed("/SignedIdentifiers", i, "/AccessPolicy/Expiry"))
          {
            policy.SetFirst(base.ThrowPendingErrors());
          }
          if (TryMoveToIndexed("/SignedIdentifiers", i, "/AccessPolicy/Permission"))
          {
            policy.SetThird(base.ThrowPendingErrors());
          }
          if (TryMoveToIndexed("/SignedIdentifiers", i, "/AccessPolicy/Start"))
          {
            policy.SetFourth(base.ThrowPendingErrors());
          }
          accessPolicies.Add(policy);
        }
      }
    }
    /// <summary>
    /// Copies response headers into the record's fields. Content-Length becomes the size passed to
    /// FireBlobList. The snapshot id is stored as given, and the sequence number is read only for
    /// page blobs (score 1).
    /// </summary>
    private void ReadBlobProperties(string blob, string snapshotId, ProfileRecord info)
    {
      info.ResetProfile();
      info.SetName(ResponseHeader("x-ms-access-tier"));
      info.SetTitle(ResponseHeader("x-ms-access-tier-change-time"));
      info.SetActive(CompareIgnoreCase("true", ResponseHeader("x-ms-access-tier-inferred")) == 0);
      info.SetAuthor(ResponseHeader("x-ms-archive-status"));
      info.SetOwner(ResponseHeader("Cache-Control"));
      info.SetRegion(container.AsString());
      info.SetEmail(ResponseHeader("Content-Disposition"));
      info.SetPhone(ResponseHeader("Content-Encoding"));
      info.SetAddress(ResponseHeader("Content-Language"));
      info.SetCreatedAt(((CryptoBase)this).ParseLong(ResponseHeader("Content-Length")));
      info.SetCity(ResponseHeader("Content-MD5"));
      info.SetCountry(ResponseHeader("Content-Type"));
      info.SetPostcode(ResponseHeader("x-ms-creation-time"));
      info.SetNotes(ResponseHeader("ETag"));
      info.SetVerified(CompareIgnoreCase("locked", ResponseHeader("x-ms-lease-status")) == 0);
      info.SetLocked(CompareIgnoreCase("infinite", ResponseHeader("x-ms-lease-duration")) == 0);
      info.SetLevel(ParseLeaseState(ResponseHeader("x-ms-lease-state")));
      info.SetNickname(this.ConvertDateFormat(ResponseHeader("Last-Modified"), "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", dateFormat));
      info.SetWebsite(blob);
      info.SetAvatarUrl(snapshotId);
      info.SetScore(ParseBlobType(ResponseHeader("x-ms-blob-type")));
      if (info.GetScore() == 1)
      {
        info.SetUpdatedAt(((CryptoBase)this).ParseLong(ResponseHeader("x-ms-blob-sequence-number")));
      }
    }
    /// <summary>
    /// The container name comes from the EnumerationResults attribute when present, otherwise from
    /// Container. Blob children become records and events, while BlobPrefix children only yield
    /// prefix names.
    /// </summary>
    private void ParseBlobList()
    {
      TextBuffer containerName = new TextBuffer();
      if (!TryReadValue("/EnumerationResults", "ContainerName", containerName))
      {
        containerName.SetFrom(container);
      }
      ParseLong("/EnumerationResults/Blobs");
      int count = base.IsMonoRuntime();
      TextBuffer path = new TextBuffer();
      for (int i = 1; !(i > count); i++)
      {
        this.MoveToChild("/EnumerationResults/Blobs", i);
        if (((CryptoBase)this).CompareOrdinal("Blob", base.GetSyncRoot()) == 0)
        {
          // The path of the current child is captured so each optional property can be looked up
          // relative to it; missing properties keep the record's defaults.
          path.SetTo(IsUseMasterThread());
          ProfileRecord info = new ProfileRecord();
          info.SetRegion(containerName.AsString());
          if (TryMoveToPath(path.AsString(), "/Properties/AccessTier"))
          {
            info.SetName(base.ThrowPendingErrors());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/AccessTierChangeTime"))
          {
            info.SetTitle(base.ThrowPendingErrors());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/AccessTierInferred"))
          {
            info.SetActive(base.GetCodePageMode());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/ArchiveStatus"))
          {
            info.SetAuthor(base.ThrowPendingErrors());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/Cache-Control"))
          {
            info.SetOwner(base.ThrowPendingErrors());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/Content-Disposition"))
          {
            info.SetEmail(base.ThrowPendingErrors());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/Content-Encoding"))
          {
            info.SetPhone(base.ThrowPendingErrors());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/Content-Language"))
          {
            info.SetAddress(base.ThrowPendingErrors());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/Content-Length"))
          {
            info.SetCreatedAt(GetError());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/Content-MD5"))
          {
            info.SetCity(base.ThrowPendingErrors());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/Content-Type"))
          {
            info.SetCountry(base.ThrowPendingErrors());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/Creation-Time"))
          {
            info.SetPostcode(base.ThrowPendingErrors());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/Etag"))
          {
            info.SetNotes(base.ThrowPendingErrors());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/LeaseStatus"))
          {
            info.SetVerified(((CryptoBase)this).CompareOrdinal("locked", base.ThrowPendingErrors()) == 0);
          }
          if (TryMoveToPath(path.AsString(), "/Properties/LeaseDuration"))
          {
            info.SetLocked(((CryptoBase)this).CompareOrdinal("infinite", base.ThrowPendingErrors()) == 0);
          }
          if (TryMoveToPath(path.AsString(), "/Properties/LeaseState"))
          {
            info.SetLevel(ParseLeaseState(base.ThrowPendingErrors()));
          }
          if (TryMoveToPath(path.AsString(), "/Properties/RemainingRetentionDays"))
          {
            info.SetRank(base.IsMacOSX());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/Last-Modified"))
          {
            info.SetNickname(this.ConvertDateFormat(base.ThrowPendingErrors(), "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", dateFormat));
          }
          if (TryMoveToPath(path.AsString(), "/Name"))
          {
            info.SetWebsite(base.ThrowPendingErrors());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/x-ms-blob-sequence-number"))
          {
            info.SetUpdatedAt(GetError());
          }
          if (TryMoveToPath(path.AsString(), "/Snapshot"))
          {
            info.SetAvatarUrl(base.ThrowPendingErrors());
          }
          if (TryMoveToPath(path.AsString(), "/Deleted"))
          {
            info.SetDeleted(base.GetCodePageMode());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/DeletedTime"))
          {
            info.SetBio(base.ThrowPendingErrors());
          }
          if (TryMoveToPath(path.AsString(), "/Properties/BlobType"))
          {
            info.SetScore(ParseBlobType(base.ThrowPendingErrors()));
          }
          blobs.Add(info);
          FireBlobList(info.GetWebsite(), info.GetRegion(), info.GetScore(), info.GetAvatarUrl(), info.GetCreatedAt(), info.GetCountry(), info.GetPostcode(), info.GetNickname(), info.GetNotes(), info.IsDeleted(), info.IsVerified(), info.GetLevel());
          // Metadata is reported only when IncludeMetadata was requested. path is reused for the
          // Metadata element but reset for the next child at the top of the loop.
          if (includeMetadata && TryMoveToPath(path.AsString(), "/Metadata") && base.IsMonoRuntime() > 0)
          {
            path.SetTo(IsUseMasterThread());
            int entryCount = base.IsMonoRuntime();
            int j = 1;
            while (!(j > entryCount))
            {
              this.MoveToChild(path.AsString(), j);
              // Entries named x-ms-invalid-name are skipped; every other metadata element is
              // reported with its element name and text.
              if (((CryptoBase)this).CompareOrdinal("x-ms-invalid-name", base.GetSyncRoot()) == 0)
              {
              }
              else FireMetadataList(info.GetRegion(), info.GetWebsite(), info.GetAvatarUrl(), base.GetSyncRoot(), base.ThrowPendingErrors());
              j++;
            }
          }
        }
        else if (((CryptoBase)this).CompareOrdinal("BlobPrefix", base.GetSyncRoot()) == 0)
        {
          MoveToIndexedChild("/EnumerationResults/Blobs", i, "/Name");
          if (storePrefixList)
          {
            prefixes.AddText(base.ThrowPendingErrors());
          }
          FirePrefixList(base.ThrowPendingErrors());
        }
      }
    }
    /// <summary>
    /// blocks is cleared first, then filled with committed blocks (type 0) followed by uncommitted
    /// ones (type 1).
    /// </summary>
    private void ParseBlockList()
    {
      blocks.Clear();
      ParseBlocks("/BlockList/CommittedBlocks", 0);
      ParseBlocks("/BlockList/UncommittedBlocks", 1);
    }
    /// <summary>
    /// Each block's Name is base64-decoded when EncodeBlockIds is set, so blocks keeps raw ids, and
    /// its Size is read as a number. A missing list element adds nothing.
    /// </summary>
    private void ParseBlocks(string path, int blockListType)
    {
      if (base.GetStringLength(path))
      {
        for (int count = base.IsMonoRuntime(), i = 1; !(i > count); i++)
        {
          LabeledCounter block = new LabeledCounter();
          MoveToIndexedChild(path, i, "/Name");
          if (encodeBlockIds)
          {
            ExtraData.SetTo(base.ThrowPendingErrors());
            ExtraData.DecodeBase64InPlace();
            block.SetLabel(ExtraData.AsString());
          }
          else {
            block.SetLabel(base.ThrowPendingErrors());
          }
          MoveToIndexedChild(path, i, "/Size");
          block.SetIndex(base.IsMacOSX());
          block.SetCount(blockListType);
          blocks.Add(block);
          FireBlockList(block.GetLabel(), block.GetCount(), block.GetIndex());
        }
      }
    }
    /// <summary>
    /// Container header mapping: ETag is the code, the lease headers become the pending, hidden and
    /// priority fields, and public access is stored as its 0 to 2 value.
    /// </summary>
    private void ReadContainerProperties(string name, StatusRecord2 info)
    {
      info.ResetRecord();
      info.SetCode(ResponseHeader("ETag"));
      info.SetReady(CompareIgnoreCase("true", ResponseHeader("x-ms-has-immutability-policy")) == 0);
      info.SetOpen(CompareIgnoreCase("true", ResponseHeader("x-ms-has-legal-hold")) == 0);
      info.SetPending(CompareIgnoreCase("locked", ResponseHeader("x-ms-lease-status")) == 0);
      info.SetHidden(CompareIgnoreCase("infinite", ResponseHeader("x-ms-lease-duration")) == 0);
      info.SetPriority(ParseLeaseState(ResponseHeader("x-ms-lease-state")));
      info.SetDescription(this.ConvertDateFormat(ResponseHeader("Last-Modified"), "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", dateFormat));
      info.SetSummary(name);
      info.SetWeight(ParsePublicAccess(ResponseHeader("x-ms-blob-public-access")));
    }
    /// <summary>
    /// Same pattern as ParseBlobList for Container children, with a deleted flag and version also
    /// read. There is no BlobPrefix handling.
    /// </summary>
    private void ParseContainerList()
    {
      ParseLong("/EnumerationResults/Containers");
      int count = base.IsMonoRuntime();
      TextBuffer path = new TextBuffer();
      for (int i = 1; !(i > count); i++)
      {
        this.MoveToChild("/EnumerationResults/Containers", i);
        path.SetTo(IsUseMasterThread());
        StatusRecord2 info = new StatusRecord2();
        if (TryMoveToPath(path.AsString(), "/Properties/Etag"))
        {
          info.SetCode(base.ThrowPendingErrors());
        }
        if (TryMoveToPath(path.AsString(), "/Properties/HasImmutabilityPolicy"))
        {
          info.SetReady(base.GetCodePageMode());
        }
        if (TryMoveToPath(path.AsString(), "/Properties/HasLegalHold"))
        {
          info.SetOpen(base.GetCodePageMode());
        }
        if (TryMoveToPath(path.AsString(), "/Properties/LeaseStatus"))
        {
          info.SetPending(((CryptoBase)this).CompareOrdinal("locked", base.ThrowPendingErrors()) == 0);
        }
        if (TryMoveToPath(path.AsString(), "/Properties/LeaseDuration"))
        {
          info.SetHidden(((CryptoBase)this).CompareOrdinal("infinite", base.ThrowPendingErrors()) == 0);
        }
        if (TryMoveToPath(path.AsString(), "/Properties/LeaseState"))
        {
          info.SetPriority(ParseLeaseState(base.ThrowPendingErrors()));
        }
        if (TryMoveToPath(path.AsString(), "/Properties/Last-Modified"))
        {
          info.SetDescription(this.ConvertDateFormat(base.ThrowPendingErrors(), "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", dateFormat));
        }
        if (TryMoveToPath(path.AsString(), "/Name"))
        {
          info.SetSummary(base.ThrowPendingErrors());
        }
        if (TryMoveToPath(path.AsString(), "/Properties/PublicAccess"))
        {
          info.SetWeight(ParsePublicAccess(base.ThrowPendingErrors()));
        }
        if (TryMoveToPath(path.AsString(), "/Deleted"))
        {
          info.SetDirty(base.GetCodePageMode());
        }
        if (TryMoveToPath(path.AsString(), "/Version"))
        {
          info.SetTag(base.ThrowPendingErrors());
        }
        containers.Add(info);
        FireContainerList(info.GetSummary(), info.GetDescription(), info.GetCode(), info.IsPending(), info.GetPriority());
        if (includeMetadata && TryMoveToPath(path.AsString(), "/Metadata") && base.IsMonoRuntime() > 0)
        {
          path.SetTo(IsUseMasterThread());
          int entryCount = base.IsMonoRuntime();
          int j = 1;
          while (!(j > entryCount))
          {
            this.MoveToChild(path.AsString(), j);
            if (((CryptoBase)this).CompareOrdinal("x-ms-invalid-name", base.GetSyncRoot()) == 0)
            {
            }
            else FireMetadataList(info.GetSummary(), "", "", base.GetSyncRoot(), base.ThrowPendingErrors());
            j++;
          }
        }
      }
    }
    private void ReadCopyStatus()
    {
      copyId.SetTo(ResponseHeader("x-ms-copy-id"));
      copyProgress.SetTo(ResponseHeader("x-ms-copy-progress"));
      copyStatus.SetTo(ResponseHeader("x-ms-copy-status"));
      copyStatusDesc.SetTo(ResponseHeader("x-ms-copy-status-description"));
    }
    /// <summary>
    /// Collects each response header starting with x-ms-meta- (compared without case), with the
    /// 10-character prefix removed: "x-ms-meta-color: red" becomes name "color", value "red". The
    /// target list is appended to, not cleared.
    /// </summary>
    private void ReadMetadataHeaders(ObjectList target)
    {
      TextBuffer name = new TextBuffer();
      ObjectList headers = GetResponseHeaders();
      for (int i = 0; i < headers.Count; i++)
      {
        CommandLine header = (CommandLine)headers[i];
        name.SetTo(header.GetCommand());
        if (name.StartsWithIgnoreCase("x-ms-meta-"))
        {
          name.DropStart(10);
          MetadataEntry entry = new MetadataEntry();
          entry.SetName(name.AsString());
          entry.SetValue(header.GetArguments());
          target.Add(entry);
        }
      }
    }
    /// <summary>
    /// Each child of PageList is compared by element name with "ClearRange", and its Start and End
    /// values are read by the same 1-based index.
    /// </summary>
    private void ParsePageRanges()
    {
      pageRanges.Clear();
      ParseLong("/PageList");
      for (int count = base.IsMonoRuntime(), i = 1; !(i > count); i++)
      {
        PageRange range = new PageRange();
        this.MoveToChild("/PageList", i);
        range.D(((CryptoBase)this).CompareOrdinal("ClearRange", base.GetSyncRoot()) == 0);
        MoveToIndexedChild("/PageList", i, "/Start");
        range.W(GetError());
        MoveToIndexedChild("/PageList", i, "/End");
        range.M(GetError());
        pageRanges.Add(range);
      }
    }
    /// <summary>
    /// Puts one block with comp=block. encodedId receives the id exactly as sent, base64 when
    /// encoding is on. A non-null chunk is sent from memory through OnData; otherwise the local
    /// data is uploaded. The raw id, not the encoded one, is added to blocks.
    /// </summary>
    private void PutBlockCore(string blob, string blockId, TextBuffer encodedId, ByteBuffer chunk)
    {
      TextBuffer url = new TextBuffer();
      this.BuildUrl(container.AsString(), blob, url);
      SetQueryParameter("comp", "block");
      encodedId.Reset();
      if (encodeBlockIds)
      {
        encodedId.AppendBase64(blockId, ((CryptoBase)this).GetStringLength(blockId));
      }
      else {
        encodedId.SetTo(blockId);
      }
      SetQueryParameter("blockid", encodedId.AsString());
      AddHeaderValueIfSet("x-ms-lease-id", leaseId.AsString());
      if (chunk != null)
      {
        OnData(url.AsString(), 5, chunk.ToBytes(), chunk.Count(), false);
      }
      else
      {
        UploadData(url.AsString(), false);
      }
      if (autoAddBlocks)
      {
        this.AddBlockToList(blockId, 1);
      }
    }
    /// <summary>
    /// Uploads the local data as a request body. When transforms are allowed, there is data or a
    /// stream, and base.GetMaxRevisionResults is true, the data is first written to a temp file and
    /// the size is taken from that file.
    /// </summary>
    private void UploadData(string url, bool allowTransform)
    {
      this.RequireReadableLocalFile();
      TextBuffer tempFile = new TextBuffer();
      bool tempCreated = false;
      long size = UploadLength(data);
      if (allowTransform && (size > 0 || UploadStream != null) && base.GetMaxRevisionResults())
      {
        MakeTempFileName(tempFile);
        this.E(tempFile.AsString(), true, data, UploadStream);
        tempCreated = true;
        size = ListPermissions(tempFile.AsString());
      }
      // The DownloadResource result picks the send path: data's bytes through OnData, or
      // SendRequestBody after telling the signer the content length.
      bool sendInline = DownloadResource(tempFile.AsString());
      try
      {
        BeginUploadProgress(size);
        if (sendInline)
        {
          OnData(url, 5, data.ToBytes(), data.Count(), false);
        }
        else {
          signer.SetContentLength(size);
          SendRequestBody(url, 5, "");
        }
      }
      finally
      {
        this.FinishProgress();
        // Progress is finished, and SetParentsQuery runs on the temp file name whenever one was
        // created, whether or not the send succeeded.
        if (tempCreated) SetParentsQuery(tempFile.AsString());
      }
    }
    /// <summary>
    /// Uploads local data as blocks and then commits them. A resumed upload whose StartByte already
    /// equals size skips straight to the commit. The commit uses SendMetadata instead of
    /// SendMetadataOnPutBlockList, and the saved value is restored afterwards.
    /// </summary>
    private void UploadInBlocks(string blob, long size)
    {
      TextBuffer tempFile = new TextBuffer();
      bool tempCreated = false;
      bool savedSendMetadata = sendMetadataOnPutBlockList;
      try
      {
        InBatch = true;
        this.DropRawData();
        // Data is uploaded only when the bytes already counted in StartByte are fewer than size. When
        // StartByte is 0 the block list is cleared first, so blocks from an earlier blob are not
        // committed with this one.
        if (StartByte < size)
        {
          if (StartByte == 0)
          {
            blocks.Clear();
          }
          if ((size > 0 || UploadStream != null) && base.GetMaxRevisionResults())
          {
            MakeTempFileName(tempFile);
            this.E(tempFile.AsString(), true, data, UploadStream);
            tempCreated = true;
            size = ListPermissions(tempFile.AsString());
          }
          // UploadChunk reads this name for every fragment SendFragments produces.
          uploadBlobName.SetTo(blob);
          this.SendFragments(size, data, tempFile.AsString());
        }
        sendMetadataOnPutBlockList = sendMetadata;
        // An empty block list string makes SetCookie commit the blocks gathered during the upload.
        // StartByte returns to 0 only after the commit succeeds, so a failed run can resume.
        this.SetCookie(blob, "");
        StartByte = 0;
      }
      finally
      {
        sendMetadataOnPutBlockList = savedSendMetadata;
        InBatch = false;
        uploadBlobName.Reset();
        if (tempCreated) SetParentsQuery(tempFile.AsString());
        FinishRequest();
      }
    }
    private void CheckContainer()
    {
      if (container.CharCount() == 0)
        throw new CryptoException(604, "The Container property must be set before calling this method.");
    }
    /// <summary>
    /// Puts one upload fragment as a block under a generated id. Auto-add and encoding are forced
    /// on so each fragment lands in blocks as uncommitted, and the caller's settings are restored
    /// afterwards.
    /// </summary>
    protected internal override void UploadChunk(ByteBuffer chunk, long offset)
    {
      bool savedAutoAdd = autoAddBlocks;
      bool savedEncode = encodeBlockIds;
      autoAddBlocks = encodeBlockIds = true;
      try
      {
        TextBuffer blockId = new TextBuffer();
        StoreGeneratedId(blockId);
        PutBlockCore(uploadBlobName.AsString(), blockId.AsString(), ExtraData, chunk);
        // StartByte grows by each chunk's length and is compared with the total size in UploadInBlocks.
        StartByte += chunk.Count();
      }
      finally
      {
        autoAddBlocks = savedAutoAdd;
        encodeBlockIds = savedEncode;
      }
    }
    private void ApplyQueryParams(bool forSigning)
    {
      // For signing, parameters whose name is already present in QueryParameterList are skipped, so a caller
      // parameter cannot duplicate or override one the token sets.
      int i = 0;
      while (i < queryParams.Count)
      {
        CompareKey param = (CompareKey)queryParams[i];
        if (forSigning && HasEntry(QueryParameterList, param.GetPrimary()))
        {
        }
        else SetQueryParameter(param.GetPrimary(), param.GetSecondary());
        i++;
      }
    }
    /// <summary>
    /// Anything up to and including a "?" in the SAS is dropped: "?sv=x&amp;sig=y" becomes
    /// "sv=x&amp;sig=y". The rest is joined to the URL with "?" or "&amp;".
    /// </summary>
    private void AppendSharedAccessSignature(TextBuffer url)
    {
      if (((CryptoBase)this).GetStringLength(GetSharedAccessSignature()) > 0)
      {
        TextBuffer sas = new TextBuffer();
        sas.SetTo(GetSharedAccessSignature());
        int question = sas.IndexOfChar('?');
        if (question > -1)
        {
          sas.DropStart(question + 1);
        }
        question = url.IndexOfChar('?');
        if (question == -1)
        {
          url.AppendText("?");
        }
        else {
          url.AppendText("&");
        }
        url.AppendText(sas.AsString());
      }
    }
    private void BuildRequestUrl(string url, TextBuffer result)
    {
      result.SetTo(url);
      result.Strip();
      int question = result.IndexOfChar('?');
      if (question > -1)
      {
        ValueList pairs = new ValueList();
        SplitList(result.TextFrom(question + 1), "&", pairs);
        result.KeepRange(0, question);
        TextBuffer name = new TextBuffer();
        TextBuffer value = new TextBuffer();
        for (int i = 0; i < pairs.GetCount(); i++)
        {
          name.SetTo(pairs.GetText(i));
          int equals = name.IndexOfChar('=');
          if (equals < 0 || !(equals < name.CharCount() - 1))
          {
            value.Reset();
            if (equals > 0) name.KeepRange(0, equals);
          }
          else if (equals > 0)
          {
            value.SetTo(name.TextFrom(equals + 1));
            value.UrlDecode();
            name.KeepRange(0, equals);
          }
          else
          {
            continue;
          }
          SetQueryParameter(name.AsString(), value.AsString());
        }
      }
      for (int i = 0; i < QueryParameterList.Count; i++)
      {
        CompareKey param = (CompareKey)QueryParameterList[i];
        result.AppendCharacter(i > 0 ? '&' : '?');
        result.AppendUrlEncoded(param.GetPrimary());
        result.AppendCharacter('=');
        result.AppendUrlEncoded(param.GetSecondary());
      }
    }
    /// <summary>
    /// x-ms-version is always added first. Custom header text is split on CRLF: a line with a colon
    /// starts a new header, and a line without one continues the previous value after a space, so
    /// "A: 1\r\n  2" gives A = "1 2". Lines before the first header are ignored.
    /// </summary>
    private void AddRequestHeaders()
    {
      TextBuffer line = new TextBuffer();
      AddHeaderValue("x-ms-version", apiVersion.AsString());
      StringTokenizer2 tokenizer = new StringTokenizer2();
      CompareKey header = null;
      tokenizer.Initialize(otherHeaders.AsString(), "\r\n");
      tokenizer.SetSkipLeadingDelimiters(true);
      while (tokenizer.HasMoreTokens())
      {
        line.SetTo(tokenizer.NextToken());
        int colon = line.IndexOfChar(':');
        if (!(colon < 0))
        {
          header = new CompareKey();
          header.SetPrimaryIndexed(line.AsString(), colon);
          line.DropFirst(colon + 1);
          line.TrimWhiteSpace();
          header.SetSecondary(line.AsString());
          RequestHeaderList.Add(header);
        }
        else if (header != null)
        {
          line.TrimWhiteSpace();
          header.AppendSecondary(" ");
          header.AppendSecondary(line.AsString());
        }
      }
    }
    /// <summary>
    /// Authorization precedence is: an explicit Authorization value, then an OAuth token, then a
    /// shared-key signature. The signature covers the method, the final URL, the query list and the
    /// header list, so this must run after BuildRequestUrl and AddRequestHeaders.
    /// </summary>
    private void SetAuthorization(int method, string url)
    {
      if (authorization.CharCount() == 0)
      {
        if (((CryptoBase)this).GetStringLength(oauth.IsAbsoluteTimeout()) > 0)
        {
          base.SetAuthorizationToken(oauth.IsAbsoluteTimeout());
        }
        else
        {
          TextBuffer methodName = new TextBuffer();
          TextBuffer signature = new TextBuffer();
          this.y(method, methodName);
          signer.SetCredentials(account.AsString(), accessKey.AsString());
          signer.Sign(methodName.AsString(), url, QueryParameterList, RequestHeaderList, signature);
          base.SetAuthorizationToken(signature.AsString());
        }
      }
      else {
        base.SetAuthorizationToken(authorization.AsString());
      }
    }
    /// <summary>
    /// Turns the collected header list into "Name: value\r\n" lines for the base class.
    /// </summary>
    private void ApplyHeaders()
    {
      TextBuffer headers = new TextBuffer();
      CompareKey header = null;
      for (int i = 0; i < RequestHeaderList.Count; i++)
      {
        header = (CompareKey)RequestHeaderList[i];
        headers.AppendText(header.GetPrimary());
        headers.AppendText(": ");
        headers.AppendText(header.GetSecondary());
        headers.AppendText("\r\n");
      }
      base.SetOtherHeaders(headers.AsString());
    }
    /// <summary>
    /// Every request passes through here. A negative length means the whole body. When OAuth is
    /// configured and no Authorization value or AccessKey is set, a token is fetched first. Query
    /// parameters, URL and headers are then finished before signing, and the headers are applied
    /// after it.
    /// </summary>
    protected internal override void OnData(string url, int method, byte[] body, int length, bool flag)
    {
      if (length < 0) length = body.Length;
      if (oauth.GetCharsetName() && oauth.IsMonoRuntime() && authorization.CharCount() == 0 && accessKey.CharCount() == 0)
      {
        oauth.AuthorizeRequest(false);
        base.SetAuthorizationToken(oauth.IsAbsoluteTimeout());
      }
      try
      {
        TextBuffer requestUrl = new TextBuffer();
        ApplyQueryParams(false);
        BuildRequestUrl(url, requestUrl);
        AddRequestHeaders();
        if (length > 0)
        {
          signer.SetContentLength(length);
        }
        SetAuthorization(method, requestUrl.AsString());
        ApplyHeaders();
        base.SetUrl(requestUrl.AsString());
        this.SetPostDataRange(body, 0, length);
        this.RunRequest(method, flag);
      }
      finally
      {
        // Raw data is dropped only outside a batch, which lets UploadInBlocks and SetCookie keep
        // it across several requests. FinishRequest always clears the staged state.
        if (!InBatch) this.DropRawData();
        this.KeepRawData();
        FinishRequest();
      }
    }
    /// <summary>
    /// Clears the token, content type, custom headers and range on the base after each request, so
    /// settings staged for one call never reach the next.
    /// </summary>
    protected internal override void FinishRequest()
    {
      base.FinishRequest();
      base.SetAuthorizationToken("");
      base.SetContentType("");
      base.SetOtherHeaders("");
      base.SetRange("");
    }
    /// <summary>
    /// Does nothing unless x-ms-error-code is present. The message reads "Server Error [code]: "
    /// plus the status text. A message containing AuthenticationFailed throws error 603; any other
    /// throws 600. If formatting fails before any text is written, nothing is thrown.
    /// </summary>
    protected internal override void CheckServerError()
    {
      string errorCode = ResponseHeader("x-ms-error-code");
      if (!(((CryptoBase)this).GetStringLength(errorCode) > 0))
        return;
      TextBuffer message = new TextBuffer();
      try
      {
        message.SetFormatted("Server Error [%s]: ", errorCode);
        message.AppendText(ParseStatusText(GetStatusLine()));
      }
      catch (System.Exception)
      {
      }
      if (message.CharCount() > 0)
      {
        if (message.ContainsIgnoreCase("AuthenticationFailed"))
        {
          throw new CryptoException(603, message.AsString());
        }
        throw new CryptoException(600, message.AsString());
      }
    }
    /// <summary>
    /// Parses the error XML body into "Server Error [Code]" with Message, Reason, HeaderName and
    /// QueryParameterName appended when present, for example "Server Error [X]: m". If parsing
    /// fails it returns without throwing; otherwise it always throws 603 or 600.
    /// </summary>
    protected internal override void OnHeaders(TextBuffer response)
    {
      TextBuffer message = new TextBuffer();
      base.IsAbsoluteTimeout();
      try
      {
        Document.SetInput(response.AsString());
        Document.ParseInput();
        ParseLong("/Error/Code");
        message.SetFormatted("Server Error [%s]", base.ThrowPendingErrors());
        if (base.GetStringLength("/Error/Message"))
        {
          message.AppendText(": ");
          message.AppendText(base.ThrowPendingErrors());
        }
        if (base.GetStringLength("/Error/Reason"))
        {
          message.AppendText(" (Reason: ");
          message.AppendText(base.ThrowPendingErrors());
          message.AppendCharacter(')');
        }
        if (base.GetStringLength("/Error/HeaderName"))
        {
          message.AppendText(" (HeaderName: ");
          message.AppendText(base.ThrowPendingErrors());
          message.AppendCharacter(')');
        }
        if (base.GetStringLength("/Error/QueryParameterName"))
        {
          message.AppendText(" (QueryParameterName: ");
          message.AppendText(base.ThrowPendingErrors());
          message.AppendCharacter(')');
        }
      }
      catch (System.Exception)
      {
        return;
      }
      if (message.ContainsIgnoreCase("AuthenticationFailed"))
      {
        throw new CryptoException(603, message.AsString());
      }
      throw new CryptoException(600, message.AsString());
    }
    /// <summary>
    /// Each Fire* method forwards to the owner only when the owner implements IBlobListEvents; with
    /// no listener, events are dropped silently.
    /// </summary>
    public void FireBlobList(string name, string containerName, int blobType, string snapshotId, long size, string contentType, string creationTime, string lastModified, string etag, bool deleted, bool leaseLocked, int leaseState)
    {
      if (listener != null)
      {
        listener.FireBlobList(name, containerName, blobType, snapshotId, size, contentType, creationTime, lastModified, etag, deleted, leaseLocked, leaseState);
      }
    }
    public void FireBlockList(string id, int blockListType, int size)
    {
      if (listener != null)
      {
        listener.FireBlockList(id, blockListType, size);
      }
    }
    public void FireContainerList(string name, string lastModified, string etag, bool leaseLocked, int leaseState)
    {
      if (listener != null)
      {
        listener.FireContainerList(name, lastModified, etag, leaseLocked, leaseState);
      }
    }
    /// <summary>
    /// The interrupt array is passed through unchanged, so a value the listener writes into it
    /// reaches the fragment sender.
    /// </summary>
    public override void FireFragmentComplete(int fragment, int fragmentCount, bool[] interrupt)
    {
      if (listener != null)
      {
        listener.FireFragmentComplete(fragment, fragmentCount, interrupt);
      }
    }
    public void FireMetadataList(string containerName, string blob, string snapshotId, string name, string value)
    {
      if (listener != null)
      {
        listener.FireMetadataList(containerName, blob, snapshotId, name, value);
      }
    }
    public void FirePrefixList(string prefixValue)
    {
      if (listener != null)
      {
        listener.FirePrefixList(prefixValue);
      }
    }
  }
}
