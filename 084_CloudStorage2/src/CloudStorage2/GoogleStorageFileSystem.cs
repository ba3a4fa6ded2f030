/*
 * Maps path-style file and folder operations onto the bucket/key object-store session inherited
 * from CloudTransferSession. Each method splits its remote path with TransferEngine.SplitPath into
 * a bucket and a key or prefix, stores the bucket as session state, then issues an inherited
 * object or bucket request. Listing shares the delimiter, prefix, marker and paging settings,
 * repeats while the marker is non-empty and resets them afterwards. The public wrappers at the top
 * forward to the methods below under different names.
 */
using System.Threading.Tasks;

namespace CloudStorage2{
    internal sealed class GoogleStorageFileSystem : CloudTransferSession{
        private CloudStorageClient Options;

        public GoogleStorageFileSystem(object owner, object settings, CloudStorageClient client) : base(owner, settings) { this.Options = client; }

        /// <summary>
        /// The new modifier hides an inherited DownloadObjectAsync; this one runs CreateFile, which
        /// fetches the key with GetObjectAsync.
        /// </summary>
        public new Task DownloadObjectAsync(string remotePath) { return CreateFile(remotePath); }
        public Task ListDirectoryAsync(string remotePath, bool recursive) { return DeleteDirectory(remotePath, recursive); }
        public Task CreateDirectoryAsync(string remotePath) { return GetFolder(remotePath); }
        public Task n(string remotePath) { return DeleteFiles(remotePath); }
        /// <summary>
        /// Forwards to RenameFile, which throws CodecException 601.
        /// </summary>
        public void t(string remotePath, string newName) { RenameFile(remotePath, newName); }
        public Task RenameAsync(string sourcePath, string destinationPath) { return CopyFile(sourcePath, destinationPath); }

        /// <summary>
        /// Any CodecException from GetObjectInfoAsync counts as not found; other exceptions
        /// propagate to the caller.
        /// </summary>
        private async Task<bool> Exists(string path){
            bool found;
            
            try{
                await GetObjectInfoAsync(path);
                found = true;
            }
            catch (CodecException){
                found = false;
            }

            return found;
        }
        
        /// <summary>
        /// Rejects an empty bucket with code 604 before it becomes the session bucket.
        /// </summary>
        private void SetBucket(TextBuilder3 bucket){
            if(bucket.CharCount() == 0) throw new CodecException(604, "RemotePath must be specified.");

            SetBucketSetting(bucket.AsString());
        }

        public async Task CreateFolder(string remotePath){
            TextBuilder3 bucket = new TextBuilder3();
            TextBuilder3 key = new TextBuilder3();
            TransferEngine.SplitPath(remotePath, bucket, key, true);
            SetBucket(bucket);
            // Issues a delete for the split key in the bucket just set.
            await DeleteObjectAsync(key.AsString());
        }
        
        public async Task CreateFile(string remotePath){
            TextBuilder3 bucket = new TextBuilder3();
            TextBuilder3 key = new TextBuilder3();
            TransferEngine.SplitPath(remotePath, bucket, key, true);
            SetBucket(bucket);
            await GetObjectAsync(key.AsString());
        }
        
        public async Task DeleteDirectory(string remotePath, bool recursive){
            TextBuilder3 bucket = new TextBuilder3();
            TextBuilder3 prefix = new TextBuilder3();
            TransferEngine.SplitPath(remotePath, bucket, prefix, true);
            // With no bucket in the path, the buckets are listed instead and no listing settings
            // are touched.
            if(bucket.CharCount() == 0){
                await ListBucketsAsync();
                return;
            }
            
            SetBucketSetting(bucket.AsString());
            
            // Without recursion the "/" delimiter limits the listing to one level.
            if(!recursive) SetDelimiterSetting("/");
            
            if(prefix.CharCount() > 0){
                // A trailing slash is added so "docs/a" lists under "docs/a/" and not siblings
                // such as "docs/ab".
                if(!prefix.HasSuffix("/")) prefix.Add("/");
                SetPrefixSetting(prefix.AsString());
                SetPagingSetting(true);
            }
            
            try{
                // The loop repeats while MarkerSetting is non-empty, so it ends once a listing
                // leaves the marker empty.
                do{
                    await ListObjects();
                } while(GetCharCount(MarkerSetting()) > 0);
            }
            finally{
                SetDelimiterSetting("");
                SetPrefixSetting("");
                SetMarkerSetting("");
                SetPagingSetting(false);
            }
        }

        public async Task GetFolder(string remotePath){
            TextBuilder3 bucket = new TextBuilder3();
            TextBuilder3 prefix = new TextBuilder3();
            TransferEngine.SplitPath(remotePath, bucket, prefix, true);
            SetBucket(bucket);
            
            // A path naming only a bucket creates that bucket.
            if(prefix.CharCount() == 0){
                await CreateBucketAsync();
                return;
            }

            if(!prefix.HasSuffix("/")) prefix.Add("/");
            // A folder is stored as an object whose key ends in "/", e.g. "bucket/docs" creates
            // "docs/".
            await CreateObjectAsync(prefix.AsString());
        }
        
        public async Task DeleteFiles(string remotePath){
            TextBuilder3 bucket = new TextBuilder3();
            TextBuilder3 prefix = new TextBuilder3();
            TransferEngine.SplitPath(remotePath, bucket, prefix, true);
            SetBucket(bucket);
            
            // For a bare bucket, every listed object is deleted page by page, and only then is the
            // bucket deleted.
            if(prefix.CharCount() == 0){
                do{
                    await ListObjects();
                    for(int index = 0; index < GetObjectList().Count; index++) await DeleteObjectAsync(((StorageObject) GetObjectList()[index]).GetKey());
                } while(GetCharCount(MarkerSetting()) > 0);
                await DeleteBucketAsync();
                return;
            }
            
            if(!prefix.HasSuffix("/")) prefix.Add("/");
            // Only the "prefix/" object is deleted; objects under that prefix are not listed here.
            await DeleteObjectAsync(prefix.AsString());
        }

        public void RenameFile(string remotePath, string newName){
            throw new CodecException(601, "RenameFile is not supported for GoogleStorage.");
        }

        public async Task CreateItem(string remotePath, bool overwrite){
            TextBuilder3 bucket = new TextBuilder3();
            TextBuilder3 key = new TextBuilder3();
            TransferEngine.SplitPath(remotePath, bucket, key, true);
            SetBucket(bucket);
            
            // Unless overwriting, an existing key stops creation with code 608.
            if(!overwrite){
                bool found = await Exists(key.AsString());
                if(found) throw new CodecException(608, "Item with the same name already exists.");
            }
            await CreateObjectAsync(key.AsString());
        }

        public async Task CopyFile(string sourcePath, string destinationPath){
            TextBuilder3 sourceBucket = new TextBuilder3();
            TextBuilder3 sourceKey = new TextBuilder3();
            TextBuilder3 destinationBucket = new TextBuilder3();
            TextBuilder3 destinationKey = new TextBuilder3();
            TransferEngine.SplitPath(sourcePath, sourceBucket, sourceKey, true);
            TransferEngine.SplitPath(destinationPath, destinationBucket, destinationKey, true);
            // Both buckets are checked for emptiness; the source is set last, so it is the session
            // bucket, and the destination bucket is passed to CopyObjectAsync explicitly.
            SetBucket(destinationBucket);
            SetBucket(sourceBucket);
            await CopyObjectAsync(sourceKey.AsString(), destinationBucket.AsString(), destinationKey.AsString());
        }
    }
}
