/*
 * Holds the request settings and result lists for an Azure Blob storage client: account, key,
 * container, paging markers, option flags, and lists of blobs, blocks, containers, metadata and
 * page ranges. ResetState puts everything back to its defaults and runs once at construction. The
 * private helpers build the request URL, parse a block list string into block entries, and map
 * service strings to integer codes and back for blob types, lease states and actions, public
 * access and sequence number actions. ReadBlobProperties and ReadContainerProperties copy response
 * headers into a RequestContext or RequestOptions entry.
 */
using System;

namespace CloudStorage2 {
internal partial class BlobClient : XmlNavigatorBase, IAsyncComponent, IProgressEvents, ISslEvents {
  /// <summary>
  /// Starts at -1 and ResetState puts it back to -1. committedBlockCount below is a second name for
  /// this same field, so reads and writes through either name always agree.
  /// </summary>
  private long appendedBlockCount = -1L;
  private long committedBlockCount { get { return appendedBlockCount; } set { appendedBlockCount = value; } }
  private bool autoAddBlocks = true;
  private ObjectList2 signedIdentifiers = new ObjectList2();
  private ObjectList2 blobs = new ObjectList2();
  private ObjectList2 blockList = new ObjectList2();
  private ObjectList2 containerList = new ObjectList2();
  private ObjectList2 metadata = new ObjectList2();
  private ObjectList2 pageRanges = new ObjectList2();
  private ObjectList2 queryParams = new ObjectList2();
  private TextBuilder3 accountKey = new TextBuilder3();
  private TextBuilder3 accountName = new TextBuilder3();
  private TextBuilder3 apiVersion = new TextBuilder3();
  private bool encodeBlockIds = true;
  private ByteBuffer4 localData = new ByteBuffer4();
  private TextBuilder3 delimiter = new TextBuilder3();
  private TextBuilder3 blobMarker = new TextBuilder3();
  private TextBuilder3 blockListSeparator = new TextBuilder3();
  private TextBuilder3 containerName = new TextBuilder3();
  private TextBuilder3 containerMarker = new TextBuilder3();
  private TextBuilder3 copyId = new TextBuilder3();
  private TextBuilder3 copyProgress = new TextBuilder3();
  private TextBuilder3 copySourceUrl = new TextBuilder3();
  private TextBuilder3 copyStatus = new TextBuilder3();
  private TextBuilder3 copyStatusDescription = new TextBuilder3();
  private bool includeSnapshots = false;
  private bool includeSoftDeleted = false;
  private bool includeSystemContainers = false;
  private bool includeUncommittedBlobs = false;
  private int leaseBreakPeriod = -1;
  private TextBuilder3 endpointSuffix = new TextBuilder3();
  private bool includeMetadata = false;
  private TextBuilder3 ifMatch = new TextBuilder3();
  private int maxResults = -1;
  private TextBuilder3 leaseId = new TextBuilder3();
  private TextBuilder3 dateFormat = new TextBuilder3();
  private TextBuilder3 prefix = new TextBuilder3();
  private StringList prefixes = new StringList();
  private TextBuilder3 previousSnapshot = new TextBuilder3();
  private bool sendMetadata = false;
  /// <summary>
  /// Has no field of its own and always reads sendMetadata.
  /// </summary>
  private bool sendMetadataOnCreate { get { return sendMetadata; } }
  private bool sendMetadataOnCopy = false;
  private bool sendMetadataOnPutBlockList = false;
  private bool sendMetadataOnSnapshot = false;
  /// <summary>
  /// 268435456 is 256 MiB (2^28). SetSimpleUploadLimit accepts values from -1 to 5368709120 (5
  /// GiB).
  /// </summary>
  private long simpleUploadLimit = 268435456L;
  private long maxSingleUploadSize { get { return simpleUploadLimit; } }
  private TextBuilder3 sharedAccessSignature = new TextBuilder3();
  private TextBuilder3 snapshotId = new TextBuilder3();
  private bool storePrefixList = false;
  private TextBuilder3 authorization = new TextBuilder3();
  private bool useHttps = true;
  /// <summary>
  /// Reads and writes useHttps, so changing fullUrlMode also changes the URL scheme that
  /// BuildBlobUrl picks.
  /// </summary>
  private bool fullUrlMode { get { return useHttps; } set { useHttps = value; } }
  private bool deletePermanently = false;
  /// <summary>
  /// Read-only alias of deletePermanently.
  /// </summary>
  private bool permanentDelete { get { return deletePermanently; } }
  private TextBuilder3 otherHeaders = new TextBuilder3();
  /// <summary>
  /// Set only when the owner passed to the constructor implements IAsyncComponent; otherwise it
  /// stays null.
  /// </summary>
  private IAsyncComponent listener = null;
  private PathEncoder signer;
  private OAuthSession extensionHandler;
  private TextBuilder3 uploadBlobName = new TextBuilder3();
  /// <summary>
  /// signer and extensionHandler must exist before ResetState runs, because ResetState may call
  /// extensionHandler.ConfigureCredentials when OAuthResetData is set.
  /// </summary>
  public BlobClient(object owner, object context) : base(owner, context) {
    if (owner is IAsyncComponent) listener = (IAsyncComponent)owner;
    signer = new PathEncoder(context);
    extensionHandler = new OAuthSession(null, context, this);
    extensionHandler.ConfigureCredentials("", "", "");
    ResetState();
  }
  /// <summary>
  /// Lists are emptied with Clear rather than replaced, so a list returned earlier by GetBlobs,
  /// GetBlocks and the like is still the live list after a reset. FragmentSize returns to 104857600
  /// (100 MiB), and the separator, API version and endpoint suffix get their default text.
  /// </summary>
  private void ResetState() {
    appendedBlockCount = -1L;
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
    prefixes.Reset();
    SkipRangeCheck = true;
    sendMetadata = false;
    sendMetadataOnCopy = false;
    this.sendMetadataOnPutBlockList = false;
    sendMetadataOnSnapshot = false;
    simpleUploadLimit = 268435456L;
    storePrefixList = false;
    useHttps = true;
    deletePermanently = false;
    accountKey.Reset();
    signedIdentifiers.Clear();
    accountName.Reset();
    apiVersion.SetTo("2023-11-03");
    blobs.Clear();
    localData.Empty();
    delimiter.Reset();
    blobMarker.Reset();
    blockList.Clear();
    blockListSeparator.SetTo(",");
    containerName.Reset();
    containerList.Clear();
    containerMarker.Reset();
    copyId.Reset();
    copyProgress.Reset();
    copySourceUrl.Reset();
    copyStatus.Reset();
    copyStatusDescription.Reset();
    dateFormat.Reset();
    endpointSuffix.SetTo(".core.windows.net");
    ifMatch.Reset();
    leaseId.Reset();
    metadata.Clear();
    uploadBlobName.Reset();
    prefix.Reset();
    previousSnapshot.Reset();
    pageRanges.Clear();
    queryParams.Clear();
    sharedAccessSignature.Reset();
    snapshotId.Reset();
    authorization.Reset();
    otherHeaders.Reset();
    // OAuth credentials are cleared only when OAuthResetData is true; otherwise they survive a
    // reset.
    if (OAuthResetData) extensionHandler.ConfigureCredentials("", "", "");
  }
  public string GetAccessKey() {
    return accountKey.AsString();
  }
  public void SetAccessKey(string value) {
    accountKey.SetTo(value);
  }
  /// <summary>
  /// Returns the field itself rather than a copy, so callers edit the client's own list. The other
  /// list getters below work the same way.
  /// </summary>
  public ObjectList2 GetAccessPolicies() {
    return signedIdentifiers;
  }
  public string GetAccount() {
    return accountName.AsString();
  }
  public void SetAccount(string value) {
    accountName.SetTo(value);
  }
  public string GetApiVersion() {
    return apiVersion.AsString();
  }
  public void SetApiVersion(string value) {
    apiVersion.SetTo(value);
  }
  /// <summary>
  /// The Azure Authorization value. It hides HttpSession.GetAuthorization, which stays the
  /// session's own header value for callers that see the handler as an HttpSession.
  /// </summary>
  public new string GetAuthorization() {
    return authorization.AsString();
  }
  public void SetAuthorization(string value) {
    authorization.SetTo(value);
  }
  public ObjectList2 GetBlobs() {
    return blobs;
  }
  public byte[] GetBlobData() {
    return localData.ToBytes();
  }
  public void SetBlobData(byte[] value) {
    localData.SetContent(value);
  }
  public string GetBlobDelimiter() {
    return delimiter.AsString();
  }
  public void SetBlobDelimiter(string value) {
    delimiter.SetTo(value);
  }
  /// <summary>
  /// Same value as GetBlobMarker; RemoteStorageClient reads the next-page marker under this name.
  /// It hides TransferEngine.GetStartByte for callers that see a BlobClient.
  /// </summary>
  public string GetStartByte() {
    return blobMarker.AsString();
  }
  public string GetBlobMarker() {
    return blobMarker.AsString();
  }
  public void SetBlobMarker(string value) {
    blobMarker.SetTo(value);
  }
  public ObjectList2 GetBlocks() {
    return blockList;
  }
  public string GetContainer() {
    return containerName.AsString();
  }
  /// <summary>
  /// Every "/" is removed and then spaces are trimmed, so " my/box " becomes "mybox". This keeps
  /// the name a single path segment when BuildBlobUrl inserts it.
  /// </summary>
  public void SetContainer(string value) {
    containerName.SetTo(value);
    containerName.ReplaceAll("/", "");
    containerName.TrimSpaces();
  }
  public ObjectList2 GetContainers() {
    return containerList;
  }
  /// <summary>
  /// Same value as GetContainerMarker; RemoteStorageClient reads the next-page marker of the
  /// container listing under this name.
  /// </summary>
  public string GetEncryptionIV() {
    return containerMarker.AsString();
  }
  public string GetContainerMarker() {
    return containerMarker.AsString();
  }
  public void SetContainerMarker(string value) {
    containerMarker.SetTo(value);
  }
  public string GetEndpoint() {
    return endpointSuffix.AsString();
  }
  /// <summary>
  /// An empty or all-whitespace value falls back to the default suffix. Only one trailing slash is
  /// dropped: ".example.net/" becomes ".example.net", but "x//" becomes "x/". BuildBlobUrl appends
  /// the suffix directly after ".blob", so the default's leading dot is what separates the two.
  /// </summary>
  public void SetEndpoint(string value) {
    endpointSuffix.SetTo(value);
    endpointSuffix.TrimWhiteSpace();
    if (endpointSuffix.CharCount() == 0) {
      endpointSuffix.SetTo(".core.windows.net");
    } else if (endpointSuffix.HasSuffix("/")) {
      endpointSuffix.KeepRange(0, endpointSuffix.CharCount() - 1);
    }
  }
  public string GetLeaseId() {
    return leaseId.AsString();
  }
  public void SetLeaseId(string value) {
    leaseId.SetTo(value);
  }
  private int GetMaxResults() {
    return maxResults;
  }
  /// <summary>
  /// Accepts -1 or 1 through 5000. A value of 0, -2 or 5001 throws CodecException 202.
  /// </summary>
  private void SetMaxResults(int value) {
    if (!(value == -1 || value >= 1) || value > 5000) throw new CodecException(202, "Valid values for MaxResults are -1 or 1-5000 (inclusive).");
    maxResults = value;
  }
  public ObjectList2 GetMetadata() {
    return metadata;
  }
  public string GetOtherHeaders() {
    return otherHeaders.AsString();
  }
  public void SetOtherHeaders(string value) {
    otherHeaders.SetTo(value);
  }
  public ObjectList2 GetPageRanges() {
    return pageRanges;
  }
  public string GetPrefix() {
    return prefix.AsString();
  }
  public void SetPrefix(string value) {
    prefix.SetTo(value);
  }
  public ObjectList2 GetQueryParams() {
    return queryParams;
  }
  public string GetRange() {
    return Range.AsString();
  }
  public void SetRange(string value) {
    Range.SetTo(value);
  }
  public string GetSharedAccessSignature() {
    return sharedAccessSignature.AsString();
  }
  public long GetSimpleUploadLimit() {
    return simpleUploadLimit;
  }
  /// <summary>
  /// Any value from -1 up to 5368709120 (5 GiB) is accepted. -2 or 5368709121 throws CodecException
  /// 202.
  /// </summary>
  public void SetSimpleUploadLimit(long value) {
    if (value < -1L || value > 5368709120L) throw new CodecException(202, "Invalid SimpleUploadLimit value.");
    simpleUploadLimit = value;
  }
  public string GetSnapshot() {
    return snapshotId.AsString();
  }
  public void SetSnapshot(string value) {
    snapshotId.SetTo(value);
  }
  public bool GetStorePrefixList() {
    return storePrefixList;
  }
  public void SetStorePrefixList(bool value) {
    storePrefixList = value;
  }
  public bool IsHttps() {
    return useHttps;
  }
  public void SetHttps(bool value) {
    useHttps = value;
  }
  /// <summary>
  /// Calls GrantPhase on the OAuth handler on every call instead of returning a stored object.
  /// </summary>
  public AuthorizationRequest2 GetOAuth() {
    return extensionHandler.GrantPhase();
  }
  /// <summary>
  /// The label holds the block id and the weight holds the list type. The codes 0, 1 and 2 match
  /// the C:, U: and L: prefixes in ParseBlockListString and the names in FormatBlockListType.
  /// Entries are appended with no duplicate check.
  /// </summary>
  public void AddBlockEntry(string id, int listType) {
    RequireValue(id, "Id must be specified when calling this method.");
    if (listType < 0 || listType > 2) throw new CodecException(202, "BlockListType must be 0, 1, or 2.");
    BlobBlockEntry entry = new BlobBlockEntry();
    entry.SetLabel(id);
    entry.SetWeight(listType);
    blockList.Add(entry);
  }
  /// <summary>
  /// A name that does not already start with "x-ms-meta-" (checked case-insensitively) gets that
  /// prefix added. "color" is sent as "x-ms-meta-color", while "X-MS-META-color" is sent unchanged.
  /// The single name builder is overwritten by SetTo for each entry.
  /// </summary>
  private void AddMetadataHeaders(ObjectList2 headers) {
    BlobListing header;
    TextBuilder3 name = new TextBuilder3();
    for (int index = 0; index < headers.Count; index++) {
      header = (BlobListing)headers[index];
      name.SetTo(header.GetName());
      if (!name.StartsWithIgnoreCase("x-ms-meta-")) {
        name.SetTo("x-ms-meta-");
        name.Add(header.GetName());
      }
      AddHeader2(name.AsString(), header.GetValue());
    }
  }
  private void BuildBlobUrl(string container, string blob, TextBuilder3 url) {
    if (accountName.CharCount() == 0) throw new CodecException(603, "Account must be set.");
    url.SetTo(useHttps ? "https://" : "http://");
    url.Add(accountName.AsString());
    url.Add(".blob");
    url.Add(endpointSuffix.AsString());
    url.AppendCharacter('/');
    if (((CryptoProviderBase)this).GetCharCount(container) > 0) {
      url.Add(container);
      if (((CryptoProviderBase)this).GetCharCount(blob) > 0) {
        url.AppendCharacter('/');
        PathEncoder.AppendPercentEncoded(blob, url);
      }
    }
    this.AppendQueryString(url);
  }
  private void BuildResourceUrl(string container, string blob, TextBuilder3 url) { BuildBlobUrl(container, blob, url); }
  /// <summary>
  /// An empty value returns at once and leaves blockList untouched. Items are split on
  /// blockListSeparator, which defaults to ",". "C:abc,U:def" becomes ("abc", 0) and ("def", 1).
  /// The list is cleared only after the split yields items, so an item that fails a later check
  /// throws after the earlier items have already been added.
  /// </summary>
  private void ParseBlockListString(string value) {
    if (((CryptoProviderBase)this).GetCharCount(value) == 0) return;
    StringList items = new StringList();
    ParseHeaderValues(value, blockListSeparator.AsString(), items, false, false, true);
    if (items.Size() == 0) throw new CodecException(202, "Malformed block list string.");
    blockList.Clear();
    for (int index = 0; index < items.Size(); index++) {
      string item = items.ItemAt(index);
      int listType;
      // The prefix picks the list type: C: gives 0, U: gives 1, L: gives 2. Any other start throws
      // CodecException 202.
      if (this.ComparePrefix("C:", item, 2) == 0) listType = 0; else if (this.ComparePrefix("U:", item, 2) == 0) listType = 1; else if (this.ComparePrefix("L:", item, 2) == 0) listType = 2; else throw new CodecException(202, "Malformed block list string; each item must begin with \"C:\", \"U:\", or \"L:\".");
      // Rejects a bare prefix such as "C:" because it has no id after the two prefix characters.
      if (!(((CryptoProviderBase)this).GetCharCount(item) > 2)) throw new CodecException(202, "Malformed block string; each item must include a block Id.");
      AddBlockEntry(StringUtil.TextFrom(item, 2), listType);
    }
  }
  /// <summary>
  /// Scans the blobs list in order and returns the first entry that has no snapshot (empty
  /// Fragment) and whose Query matches name ordinally. Query and Fragment are the values
  /// ReadBlobProperties stores from its first two arguments. Returns null when nothing matches.
  /// </summary>
  private RequestContext FindEntryByName(string name) {
    for (int index = 0; index < blobs.Count; index++) {
      RequestContext entry = (RequestContext)blobs[index];
      if (((CryptoProviderBase)this).GetCharCount(entry.GetFragment()) == 0 && ((CryptoProviderBase)this).CompareOrdinal(name, entry.GetQuery()) == 0) return entry;
    }
    return null;
  }
  /// <summary>
  /// Returns value unchanged when no target format is set or value is empty. Otherwise it parses
  /// value with the given pattern and reformats it in local time.
  /// </summary>
  private string FormatTimestamp(string value, string format, TextBuilder3 targetFormat) {
    if (targetFormat.CharCount() == 0 || value.Length == 0) return value; else {
      FlexibleDateTime date = new FlexibleDateTime(value, format);
      return date.FormatLocal(targetFormat.AsString());
    }
  }
  /// <summary>
  /// "AppendBlob" maps to 2 and "PageBlob" to 1. Anything else, including "BlockBlob" or an empty
  /// header, maps to 0. FormatBlobType below reverses this mapping.
  /// </summary>
  private int ParseBlobType(string value) {
    if (((CryptoProviderBase)this).CompareOrdinal(value, "AppendBlob") == 0) {
      return 2;
    } else if (((CryptoProviderBase)this).CompareOrdinal(value, "PageBlob") == 0) {
      return 1;
    } else return 0;
  }
  private void FormatBlobType(int blobType, TextBuilder3 result) {
    switch (blobType) {
      case 2: 
        result.SetTo("AppendBlob");
        break;
      case 1: 
        result.SetTo("PageBlob");
        break;
      default: 
        result.SetTo("BlockBlob");
        break;
    }
  }
  private void WriteBlobType(int blobType, TextBuilder3 result) { FormatBlobType(blobType, result); }
  /// <summary>
  /// The lowercase and capitalized forms are different words for code 2: "all" versus "Latest". Any
  /// code other than 1 or 2 falls to the committed form.
  /// </summary>
  private void FormatBlockListType(int listType, bool lowerCase, TextBuilder3 result) {
    switch (listType) {
      case 2: 
        result.SetTo(lowerCase ? "all" : "Latest");
        break;
      case 1: 
        result.SetTo(lowerCase ? "uncommitted" : "Uncommitted");
        break;
      default: 
        result.SetTo(lowerCase ? "committed" : "Committed");
        break;
    }
  }
  /// <summary>
  /// Codes 1 to 4 map to renew, change, release and break. Code 0 and any out-of-range code give
  /// "acquire".
  /// </summary>
  private void FormatLeaseAction(int action, TextBuilder3 result) {
    switch (action) {
      case 4: 
        result.SetTo("break");
        break;
      case 3: 
        result.SetTo("release");
        break;
      case 2: 
        result.SetTo("change");
        break;
      case 1: 
        result.SetTo("renew");
        break;
      default: 
        result.SetTo("acquire");
        break;
    }
  }
  /// <summary>
  /// Maps broken to 4, breaking to 3, expired to 2 and leased to 1. Any other text, including a
  /// missing header, gives 0.
  /// </summary>
  private int ParseLeaseState(string value) {
    if (((CryptoProviderBase)this).CompareOrdinal(value, "broken") == 0) return 4; else if (((CryptoProviderBase)this).CompareOrdinal(value, "breaking") == 0) return 3; else if (((CryptoProviderBase)this).CompareOrdinal(value, "expired") == 0) return 2; else if (((CryptoProviderBase)this).CompareOrdinal(value, "leased") == 0) return 1; else return 0;
  }
  private int ParsePublicAccess(string value) {
    if (((CryptoProviderBase)this).CompareOrdinal(value, "container") == 0) return 2; else if (((CryptoProviderBase)this).CompareOrdinal(value, "blob") == 0) return 1; else return 0;
  }
  /// <summary>
  /// Code 0 and any unknown code leave result empty instead of writing an action name.
  /// </summary>
  private void FormatSequenceNumberAction(int action, TextBuilder3 result) {
    switch (action) {
      case 3: 
        result.SetTo("max");
        break;
      case 2: 
        result.SetTo("update");
        break;
      case 1: 
        result.SetTo("increment");
        break;
      default: 
        result.Reset();
        break;
    }
  }
  /// <summary>
  /// The entry is reset first, so fields whose headers are absent end up at their reset values.
  /// Each flag is true only when its header equals the given word ignoring case. Protocol takes the
  /// client's current container setting, not the container argument, which is stored in Query
  /// instead.
  /// </summary>
  private void ReadBlobProperties(string container, string snapshot, RequestContext entry) {
    entry.Reset();
    entry.SetUri(FindHeaderValue("x-ms-access-tier"));
    entry.SetMethod(FindHeaderValue("x-ms-access-tier-change-time"));
    entry.SetActive(((CryptoProviderBase)this).CompareIgnoreCase("true", FindHeaderValue("x-ms-access-tier-inferred")) == 0);
    entry.SetHost(FindHeaderValue("x-ms-archive-status"));
    entry.SetReferrer(FindHeaderValue("Cache-Control"));
    entry.SetProtocol(containerName.AsString());
    entry.SetCharset(FindHeaderValue("Content-Disposition"));
    entry.SetAccept(FindHeaderValue("Content-Encoding"));
    entry.SetCookie(FindHeaderValue("Content-Language"));
    entry.SetTimestamp(((CryptoProviderBase)this).ParseLong(FindHeaderValue("Content-Length")));
    entry.SetToken(FindHeaderValue("Content-MD5"));
    entry.SetSession(FindHeaderValue("Content-Type"));
    entry.SetRealm(FindHeaderValue("x-ms-creation-time"));
    entry.SetOrigin(FindHeaderValue("ETag"));
    entry.SetSecure(((CryptoProviderBase)this).CompareIgnoreCase("locked", FindHeaderValue("x-ms-lease-status")) == 0);
    entry.SetCached(((CryptoProviderBase)this).CompareIgnoreCase("infinite", FindHeaderValue("x-ms-lease-duration")) == 0);
    entry.SetRetryCount(this.ParseLeaseState(FindHeaderValue("x-ms-lease-state")));
    // Last-Modified is read with the HTTP date pattern and reformatted only when dateFormat is
    // set.
    entry.SetScheme(this.FormatTimestamp(FindHeaderValue("Last-Modified"), "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", dateFormat));
    entry.SetQuery(container);
    entry.SetFragment(snapshot);
    entry.SetPriority(this.ParseBlobType(FindHeaderValue("x-ms-blob-type")));
    // The sequence number is read only when the blob type code is 1, which ParseBlobType gives for
    // "PageBlob".
    if (entry.GetPriority() == 1) {
      entry.SetContentLength(((CryptoProviderBase)this).ParseLong(FindHeaderValue("x-ms-blob-sequence-number")));
    }
  }
  /// <summary>
  /// Works like ReadBlobProperties: it resets the target, then sets lease flags, lease state,
  /// formatted Last-Modified and public access level (container 2, blob 1, otherwise 0) from the
  /// response headers. The name argument is stored as the category.
  /// </summary>
  private void ReadContainerProperties(string name, RequestOptions container) {
    container.Reset();
    container.SetName(FindHeaderValue("ETag"));
    container.SetDirty(((CryptoProviderBase)this).CompareIgnoreCase("true", FindHeaderValue("x-ms-has-immutability-policy")) == 0);
    container.SetLocked(((CryptoProviderBase)this).CompareIgnoreCase("true", FindHeaderValue("x-ms-has-legal-hold")) == 0);
    container.SetHidden(((CryptoProviderBase)this).CompareIgnoreCase("locked", FindHeaderValue("x-ms-lease-status")) == 0);
    container.SetReadOnly(((CryptoProviderBase)this).CompareIgnoreCase("infinite", FindHeaderValue("x-ms-lease-duration")) == 0);
    container.SetLevel(this.ParseLeaseState(FindHeaderValue("x-ms-lease-state")));
    container.SetDescription(this.FormatTimestamp(FindHeaderValue("Last-Modified"), "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", dateFormat));
    container.SetCategory(name);
    container.SetLimit(this.ParsePublicAccess(FindHeaderValue("x-ms-blob-public-access")));
  }
}
}
