using System;
using System.Threading.Tasks;
using CloudStorage2;

namespace CloudStorage2 {
internal sealed class ObjectStore : B2Client {

  public bool IsDeleting;
  private TextBuilder3 pathBuffer = new TextBuilder3();
  private DateFormatter dateFormatter = new DateFormatter();
  private TextBuilder3 timeBuffer = new TextBuilder3();
  private StringList cacheValues = new StringList();
  /// <summary>
  /// cacheKeys and cacheValues are parallel lists, so an entry's value sits at the same index as
  /// its key, and every add or remove must touch both.
  /// </summary>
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
  public void Q(string keyId) { HeadAsync(keyId); }
  public void v(string key) { SetChecksum(key); }
  // The listing prefix (FileEventRelay strips it from the names it reports).
  public string GetPrefix() { return GetDescription(); }

  // setup default values
  private void initSettings() {
    IsDeleting = false;
    }

  /// <summary>
  /// A value of zero returns early without formatting. If formatting throws, the raw value is
  /// written instead.
  /// </summary>
  public string FormatTime(long value) {
    timeBuffer.K();
    if (value == 0) {
      return timeBuffer.t();
    }

    try {
      dateFormatter.SetFromTicks(value);
      dateFormatter.Format(timeBuffer, "yyyy-MM-ddTHH:mm:ss.xxx'Z'");
    } catch(Exception) {
      timeBuffer.f(value);
    }

    return timeBuffer.t();
  }

  string NormalizePath(string s) {
    pathBuffer.y(s);

    if ( pathBuffer.b("/") ) {
      pathBuffer.G(1);
    }
    if ( pathBuffer.P("/") ) {
      pathBuffer.M(0, pathBuffer.W() - 1);
    }

    return pathBuffer.t();
  }

  void AddToCache(string key, string value) {
    // Empty keys and "/" are never cached. TryGetCached rejects the same keys, so both sides
    // agree.
    if ( GetCharCount(key) == 0 || CompareOrdinal("/", key) == 0 ) return;

    key = NormalizePath(key);

    // A key already present is skipped, so the first value cached for it stays until removed.
    if ( cacheKeys.b(key) < 0 ) {
      cacheKeys.R(key);
      cacheValues.R(value);
    }
  }

  void RemoveFromCache(string key) {
    int i = cacheValues.b(key);
    if ( i > -1 ) {
      cacheKeys.J(i);
      cacheValues.J(i);
    }
  }

  // return false if item is not in cache
  bool TryGetCached(string key, TextBuilder3 value) {
    if ( GetCharCount(key) == 0 || CompareOrdinal("/", key) == 0 ) return false;

    key = NormalizePath(key);

    int i = cacheKeys.b(key);
    if ( i > -1 ) {
      value.y(cacheValues.o(i));
      return true;
    } else
      return false;
  }

  // looks up the bucket id for the bucket name
  async Task ResolveBucketAsync(string container, TextBuilder3 bucketId) {
    TextBuilder3 cnt = new TextBuilder3();

    cnt.y(NormalizePath(container));

    if (!TryGetCached(cnt.t(), bucketId)) {
      TextBuilder3 bucket = new TextBuilder3();
      TextBuilder3 rest = new TextBuilder3();
      TransferEngine.SplitPath(cnt.t(), bucket, rest, true);
      await AuthorizeAsync();
      bool found;
      found = false;
      int index = 0;
      // Every entry checked before the match is cached as well, so later lookups of those names
      // skip authorization and the scan.
      while ((index < GetKdfAlgorithm().Count)) {
        BucketEntry entry = ((BucketEntry)GetKdfAlgorithm()[index]);
        AddToCache(entry.CurrentBucketName(), entry.CurrentBucketId());
        if (bucket.u(entry.CurrentBucketName())) {
          bucketId.y(entry.CurrentBucketId());
          found = true;
          break;
        }
        index++;
      }
      // When no entry matches, bucketId is reset before the 604 is thrown, so callers never see a
      // partial id.
      if (!found) {
        bucketId.K();
        TextBuilder3 message = new TextBuilder3();
        message.y("Bucket not found: ");
        message.W(bucket.t());
        throw new CodecException(604, message.t());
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
    // The bucket name is replaced by its resolved id in the same buffer. Calls after this one
    // receive the id, not the name.
    await ResolveBucketAsync(bucket.t(), bucket);
    await DeleteFileVersionsAsync(bucket.t(), rest.t());
  }

  async public Task MoveToAsync(string path) {
    TextBuilder3 bucket = new TextBuilder3();
    TextBuilder3 rest = new TextBuilder3();
    path = NormalizePath(path);
    TransferEngine.SplitPath(path, bucket, rest, true);
    await DownloadFileByNameAsync(bucket.t(), rest.t());
  }

  // remove all items with the path prefix
  async public Task DeleteAsync(string path, bool removeRoot) {
    TextBuilder3 bucket = new TextBuilder3();
    TextBuilder3 rest = new TextBuilder3();
    path = NormalizePath(path);
    TransferEngine.SplitPath(path, bucket, rest, true);

    // With no bucket segment there is nothing to delete, so only authorization runs.
    if (bucket.W() == 0) {
      await AuthorizeAsync();
      return;
    }

    // IsDeleting is true only while the bucket is resolved. The finally block resets it even when
    // resolution throws.
    IsDeleting = true;
    try {
      await ResolveBucketAsync(bucket.t(), bucket);
    } finally {
      IsDeleting = false;
    }

    if (!removeRoot) {
      SetBucketId2("/");
    }

    if (rest.W() > 0) {
      if (!rest.P("/"))
        rest.W("/");

      SetDescription(rest.t());
    }

    // Each pass fetches one page, and the loop repeats while ResetState2 returns a non-empty
    // value.
    try {
      do {
        await ListFilesAsync(bucket.t());
      } while (GetCharCount(ResetState2()) > 0);
    } finally {
      // This shared state is cleared even on failure, so a later listing does not inherit the
      // prefix or root setting from this delete.
      SetBucketId2("");
      SetDescription("");
      SetEncryptionKey("");
    }
  }

  async public Task ReadAsync(string key) {
    TextBuilder3 bucket = new TextBuilder3();
    TextBuilder3 rest = new TextBuilder3();
    key = NormalizePath(key);
    TransferEngine.SplitPath(key, bucket, rest, true);

    // Empty object name -> bucket properties request
    if (rest.W() == 0) {
      string info = await CreateBucketAsync(bucket.t(), "");
      AddToCache(bucket.t(), info);
      info = null;
    }
    else {
      if (!rest.P("/"))
        rest.W("/");
      await ResolveBucketAsync(bucket.t(), bucket);
      await CreateFileAsync(bucket.t(), rest.t());
    }
  }

  async public Task ClearAsync(string path) {
    TextBuilder3 bucket = new TextBuilder3();
    TextBuilder3 rest = new TextBuilder3();
    path = NormalizePath(path);
    TransferEngine.SplitPath(path, bucket, rest, true);

    await ResolveBucketAsync(bucket.t(), bucket);

    if (rest.W() == 0) {
      do {
        await ListFileVersionsAsync(bucket.t());
      } while (GetCharCount(GetIdempotencyKey()) > 0);

      FileInfo file = null;
      // The entries are walked from last to first. Each one goes to StartUploadAsync or
      // GetFileInfoAsync depending on whether its C() value is "start".
      int index = GetCustomFields().Count - 1;
      while (index >= 0) {
        file = (FileInfo)GetCustomFields()[index];
        if (CompareOrdinal("start", file.Action()) == 0)
          await AbortMultipartUploadAsync(file.FileId());
        else
          await DeleteFileAsync(file.FileId());

        index--;
      }

      await DeleteBucketAsync(bucket.t());

      // The cached id is dropped after the bucket is cleared, so the next lookup resolves it
      // again.
      RemoveFromCache(bucket.t());
      file = null;
    } else {
      if (!rest.P("/"))
        rest.W("/");

      await DeleteFileVersionsAsync(bucket.t(), rest.t());
    }
  }

  async public Task CreateItemAsync(string name, bool overwrite) {
    TextBuilder3 bucket = new TextBuilder3();
    TextBuilder3 rest = new TextBuilder3();
    name = NormalizePath(name);
    TransferEngine.SplitPath(name, bucket, rest, true);

    // The existence check runs only when overwrite is false. With overwrite true, the item is
    // written without a lookup.
    bool exists = !overwrite;
    if (exists) {
      exists = await FileExistsAsync(bucket.t(), rest.t());
    }
    if (exists)
      throw new CodecException(608, "Item with the same name already exists.");

    await ResolveBucketAsync(bucket.t(), bucket);
    await CreateFileAsync(bucket.t(), rest.t());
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

    // The destination bucket is resolved first, so an unknown target fails with 604 before the
    // source is listed.
    await ResolveBucketAsync(toBucket.t(), toBucket);
    await ResolveBucketAsync(fromBucket.t(), fromBucket);

    do {
      await ListFilesAsync(fromBucket.t());
    } while (GetCharCount(GetIdempotencyKey()) > 0);

    FileInfo file = null;
    int index = GetCustomFields().Count - 1;
    while (index >= 0) {
      file = (FileInfo)GetCustomFields()[index];
      // If no listed entry matches, fromRest keeps the source path and that path is passed on as
      // is.
      if (CompareOrdinal(fromRest.t(), file.FileName()) == 0) {
        fromRest.y(file.FileId());
        break;
      }
      index--;
    }

    await CopyFileAsync(fromRest.t(), toBucket.t(), toRest.t());
    file = null;
  }

}
}
