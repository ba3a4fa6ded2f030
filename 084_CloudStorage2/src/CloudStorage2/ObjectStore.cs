/*
 * Maps slash-separated paths of the form bucket/object onto the bucket and file calls of the
 * B2Client base class. Each public operation normalizes its path, splits it with
 * TransferEngine.SplitPath into a bucket name and a remainder, and, for most operations, swaps the
 * bucket name for its id through ResolveBucketAsync before calling the base operation. Bucket ids
 * are cached in two parallel lists that share index positions. pathBuffer is reused by every
 * NormalizePath call, so each result is taken as a string before the next call. DeleteAsync sets
 * the base listing state (delimiter, prefix, marker) and always clears it again afterwards.
 */
using System;
using System.Threading.Tasks;
using CloudStorage2;

namespace CloudStorage2 {
internal sealed class ObjectStore : B2Client {

  /// <summary>
  /// Set to true only while DeleteAsync resolves its bucket, and reset in a finally block even if
  /// resolution throws.
  /// </summary>
  public bool IsDeleting;
  private TextBuilder3 pathBuffer = new TextBuilder3();
  private DateFormatter dateFormatter = new DateFormatter();
  private TextBuilder3 timeBuffer = new TextBuilder3();
  /// <summary>
  /// Parallel to cacheKeys: the value at index i belongs to the key at index i.
  /// </summary>
  private StringList cacheValues = new StringList();
  private StringList cacheKeys = new StringList();

  //**Methods
  public ObjectStore(object caller, object parent) : base (caller, parent) {
        initSettings();
  }

  // The names under which CloudStorageClient calls the operations and sets the application key id
  // and key.
  public Task ListDirectoryAsync(string path, bool recursive) { return DeleteAsync(path, recursive); }
  public Task CreateDirectoryAsync(string path) { return ReadAsync(path); }
  public Task y(string path) { return ClearAsync(path); }
  public Task RenameAsync(string fromPath, string toPath) { return WriteValueAsync(fromPath, toPath); }
  public Task DownloadObjectAsync(string path) { return MoveToAsync(path); }
  public void Q(string keyId) { SetApplicationKeyId(keyId); }
  public void v(string key) { SetApplicationKey(key); }
  // The listing prefix (FileEventRelay strips it from the names it reports).
  public string GetPrefix() { return GetNamePrefix(); }

  // setup default values
  private void initSettings() {
    IsDeleting = false;
    }

  /// <summary>
  /// A value of 0 returns the cleared buffer without formatting. If the formatter throws, the raw
  /// tick number is written instead of a date.
  /// </summary>
  public string FormatTime(long value) {
    timeBuffer.Reset();
    if (value == 0) {
      return timeBuffer.AsString();
    }

    try {
      dateFormatter.SetFromTicks(value);
      dateFormatter.Format(timeBuffer, "yyyy-MM-ddTHH:mm:ss.xxx'Z'");
    } catch(Exception) {
      timeBuffer.SetToNumber(value);
    }

    return timeBuffer.AsString();
  }

  /// <summary>
  /// Strips at most one leading and one trailing slash, so "/photos/2020/" becomes "photos/2020"
  /// and "//a//" becomes "/a/".
  /// </summary>
  string NormalizePath(string s) {
    pathBuffer.SetTo(s);

    if ( pathBuffer.StartsWithIgnoreCase("/") ) {
      pathBuffer.DropStart(1);
    }
    if ( pathBuffer.HasSuffix("/") ) {
      pathBuffer.KeepRange(0, pathBuffer.CharCount() - 1);
    }

    return pathBuffer.AsString();
  }

  void AddToCache(string key, string value) {
    // Empty keys and the bare root "/" are never cached.
    if ( GetCharCount(key) == 0 || CompareOrdinal("/", key) == 0 ) return;

    key = NormalizePath(key);

    // A duplicate key is ignored, so the first value stored for a key is kept.
    if ( cacheKeys.IndexOf(key) < 0 ) {
      cacheKeys.Append(key);
      cacheValues.Append(value);
    }
  }

  void RemoveFromCache(string key) {
    int i = cacheValues.IndexOf(key);
    if ( i > -1 ) {
      cacheKeys.RemoveAt(i);
      cacheValues.RemoveAt(i);
    }
  }

  // return false if item is not in cache
  bool TryGetCached(string key, TextBuilder3 value) {
    // Uses the same guard and normalization as AddToCache, so lookups match the stored keys.
    if ( GetCharCount(key) == 0 || CompareOrdinal("/", key) == 0 ) return false;

    key = NormalizePath(key);

    int i = cacheKeys.IndexOf(key);
    if ( i > -1 ) {
      value.SetTo(cacheValues.ItemAt(i));
      return true;
    } else
      return false;
  }

  // looks up the bucket id for the bucket name
  async Task ResolveBucketAsync(string container, TextBuilder3 bucketId) {
    TextBuilder3 cnt = new TextBuilder3();

    cnt.SetTo(NormalizePath(container));

    if (!TryGetCached(cnt.AsString(), bucketId)) {
      TextBuilder3 bucket = new TextBuilder3();
      TextBuilder3 rest = new TextBuilder3();
      // On a cache miss only the bucket part of the path is compared against the bucket list.
      TransferEngine.SplitPath(cnt.AsString(), bucket, rest, true);
      await AuthorizeAsync();
      bool found;
      found = false;
      int index = 0;
      while ((index < GetBuckets().Count)) {
        BucketEntry entry = ((BucketEntry)GetBuckets()[index]);
        // Every bucket checked before the match is cached, so later lookups for those names skip
        // the list walk.
        AddToCache(entry.CurrentBucketName(), entry.CurrentBucketId());
        if (bucket.EqualsNoCase(entry.CurrentBucketName())) {
          bucketId.SetTo(entry.CurrentBucketId());
          found = true;
          break;
        }
        index++;
      }
      if (!found) {
        // bucketId is cleared before the exception so callers are not left holding the unresolved
        // name.
        bucketId.Reset();
        TextBuilder3 message = new TextBuilder3();
        message.SetTo("Bucket not found: ");
        message.Add(bucket.AsString());
        throw new CodecException(604, message.AsString());
      }
      bucket = null;
      rest = null;
    }
  }

  async public Task SetSourceHash(string path) {
    TextBuilder3 bucket = new TextBuilder3();
    TextBuilder3 rest = new TextBuilder3();
    path = NormalizePath(path);
    TransferEngine.SplitPath(path, bucket, rest, true);
    await ResolveBucketAsync(bucket.AsString(), bucket);
    await DeleteFileVersionsAsync(bucket.AsString(), rest.AsString());
  }

  async public Task MoveToAsync(string path) {
    TextBuilder3 bucket = new TextBuilder3();
    TextBuilder3 rest = new TextBuilder3();
    path = NormalizePath(path);
    TransferEngine.SplitPath(path, bucket, rest, true);
    await DownloadFileByNameAsync(bucket.AsString(), rest.AsString());
  }

  // remove all items with the path prefix
  async public Task DeleteAsync(string path, bool removeRoot) {
    TextBuilder3 bucket = new TextBuilder3();
    TextBuilder3 rest = new TextBuilder3();
    path = NormalizePath(path);
    TransferEngine.SplitPath(path, bucket, rest, true);

    // An empty bucket name (root path) only authorizes and lists nothing.
    if (bucket.CharCount() == 0) {
      await AuthorizeAsync();
      return;
    }

    IsDeleting = true;
    try {
      await ResolveBucketAsync(bucket.AsString(), bucket);
    } finally {
      IsDeleting = false;
    }

    // With "/" as delimiter the listing stays at one level. Without it, every name under the
    // prefix is returned.
    if (!removeRoot) {
      SetDelimiter("/");
    }

    if (rest.CharCount() > 0) {
      // The prefix gets a trailing slash, so "a/b" lists names under "b/" in bucket "a" and does
      // not also match "bc".
      if (!rest.HasSuffix("/"))
        rest.Add("/");

      SetNamePrefix(rest.AsString());
    }

    // Each pass fetches one page, and the loop repeats while GetFileMarker returns a non-empty
    // value.
    try {
      do {
        await ListFilesAsync(bucket.AsString());
      } while (GetCharCount(GetFileMarker()) > 0);
    } finally {
      // Listing state is reset even on failure so later list calls are not filtered by this prefix
      // or marker.
      SetDelimiter("");
      SetNamePrefix("");
      SetFileMarker("");
    }
  }

  async public Task ReadAsync(string key) {
    TextBuilder3 bucket = new TextBuilder3();
    TextBuilder3 rest = new TextBuilder3();
    key = NormalizePath(key);
    TransferEngine.SplitPath(key, bucket, rest, true);

    // Empty object name -> bucket properties request
    if (rest.CharCount() == 0) {
      string info = await CreateBucketAsync(bucket.AsString(), "");
      AddToCache(bucket.AsString(), info);
      info = null;
    }
    else {
      // Names get a trailing slash so that they are treated as folder markers.
      if (!rest.HasSuffix("/"))
        rest.Add("/");
      await ResolveBucketAsync(bucket.AsString(), bucket);
      await UploadFileAsync(bucket.AsString(), rest.AsString());
    }
  }

  async public Task ClearAsync(string path) {
    TextBuilder3 bucket = new TextBuilder3();
    TextBuilder3 rest = new TextBuilder3();
    path = NormalizePath(path);
    TransferEngine.SplitPath(path, bucket, rest, true);

    await ResolveBucketAsync(bucket.AsString(), bucket);

    if (rest.CharCount() == 0) {
      // Repeats while GetIdempotencyKey returns a non-empty value. The bucket's entries are
      // handled before the bucket itself is deleted.
      do {
        await ListFileVersionsAsync(bucket.AsString());
      } while (GetCharCount(GetIdempotencyKey()) > 0);

      FileInfo file = null;
      // The entries are walked from last to first. Each one goes to StartUploadAsync or
      // GetFileInfoAsync depending on whether its Action() value is "start".
      int index = GetFiles().Count - 1;
      while (index >= 0) {
        file = (FileInfo)GetFiles()[index];
        if (CompareOrdinal("start", file.Action()) == 0)
          await AbortMultipartUploadAsync(file.FileId());
        else
          await DeleteFileAsync(file.FileId());

        index--;
      }

      await DeleteBucketAsync(bucket.AsString());

      // Removes the cache entry for the bucket.
      RemoveFromCache(bucket.AsString());
      file = null;
    } else {
      if (!rest.HasSuffix("/"))
        rest.Add("/");

      await DeleteFileVersionsAsync(bucket.AsString(), rest.AsString());
    }
  }

  async public Task CreateItemAsync(string name, bool overwrite) {
    TextBuilder3 bucket = new TextBuilder3();
    TextBuilder3 rest = new TextBuilder3();
    name = NormalizePath(name);
    TransferEngine.SplitPath(name, bucket, rest, true);

    // When overwrite is true the existence check is skipped. When it is false, an existing name
    // throws CodecException 608 before anything is uploaded.
    bool exists = !overwrite;
    if (exists) {
      exists = await FileExistsAsync(bucket.AsString(), rest.AsString());
    }
    if (exists)
      throw new CodecException(608, "Item with the same name already exists.");

    await ResolveBucketAsync(bucket.AsString(), bucket);
    await UploadFileAsync(bucket.AsString(), rest.AsString());
  }

  // change the name of the key in the bucket
  async public Task WriteValueAsync(string fromPath, string toPath) {
    TextBuilder3 fromBucket = new TextBuilder3();
    TextBuilder3 fromRest = new TextBuilder3();
    TextBuilder3 toBucket = new TextBuilder3();
    TextBuilder3 toRest = new TextBuilder3();

    fromPath = NormalizePath(fromPath);
    toPath = NormalizePath(toPath);
    TransferEngine.SplitPath(fromPath, fromBucket, fromRest, true);
    TransferEngine.SplitPath(toPath, toBucket, toRest, true);

    // Both buckets are resolved before listing, so a missing bucket on either side throws 604
    // before any copy starts.
    await ResolveBucketAsync(toBucket.AsString(), toBucket);
    await ResolveBucketAsync(fromBucket.AsString(), fromBucket);

    do {
      await ListFilesAsync(fromBucket.AsString());
    } while (GetCharCount(GetIdempotencyKey()) > 0);

    FileInfo file = null;
    int index = GetFiles().Count - 1;
    // Searches from the last entry for an exact ordinal match on the name. If one is found,
    // fromRest is replaced by that file's id. If none is found, fromRest still holds the name when
    // it is passed on.
    while (index >= 0) {
      file = (FileInfo)GetFiles()[index];
      if (CompareOrdinal(fromRest.AsString(), file.FileName()) == 0) {
        fromRest.SetTo(file.FileId());
        break;
      }
      index--;
    }

    await CopyFileAsync(fromRest.AsString(), toBucket.AsString(), toRest.AsString());
    file = null;
  }

}
}
