/*
 * Maps slash-separated remote paths onto bucket and object operations of an inherited storage
 * session. Each public operation first splits the path into a bucket part and a key part with
 * TransferEngine.SplitPath. Most of them store the bucket in the shared session settings through
 * ProcessRemotePath before calling the inherited request method. Listing and emptying loop over
 * pages until the marker setting is empty. Listing resets its delimiter, prefix, marker and paging
 * settings afterwards, so later calls on the same session start from clean settings.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using CloudStorage2;

namespace CloudStorage2
{
    internal sealed class IbmStorageFileSystem : PartListSession
    {
        public IbmStorageFileSystem(object sender, object baseSender, CloudStorageClient global) : base(sender, baseSender)
        {
            this.n = global;
        }

        private CloudStorageClient n;

        /// <summary>
        /// Forwards to RemoveDirectoryAsync, which fetches the object through GetObjectAsync; `new`
        /// hides a base member of the same name.
        /// </summary>
        public new Task DownloadObjectAsync(string RemotePath) { return RemoveDirectoryAsync(RemotePath); }
        public Task ListDirectoryAsync(string RemotePath, bool Recursive) { return CreateDirectoryTreeAsync(RemotePath, Recursive); }
        public Task CreateDirectoryAsync(string RemotePath) { return ResolveFolderAsync(RemotePath); }
        public Task b(string RemotePath) { return DeleteFolderContentsAsync(RemotePath); }
        public void S(string RemotePath, string NewPath) { RenameFile(RemotePath, NewPath); }
        public Task RenameAsync(string RemotePath, string Bucket) { return MoveFileAsync(RemotePath, Bucket); }

        // *** private methods
        private async Task<bool> FileExists(string Path)
        {
            // Reports existence by probing the object's info: any CodecException from the lookup
            // counts as absent, and other exception types still propagate.
            try
            {
                await GetObjectInfoAsync(Path);
                return true;
            }
            catch (CodecException)
            {
            }
            return false;
        }

        private void ProcessRemotePath(TextBuilder3 remoteFile)
        {
            // Rejects an empty bucket part with error 604; otherwise the bucket becomes the
            // session's current bucket for the next request.
            if (remoteFile.CharCount() == 0)
            {
                throw new CodecException(604, "RemotePath must be specified.");
            }
            SetBucketSetting(remoteFile.AsString());
        }

        // *** members
        public async Task DeleteFileAsync(string RemotePath)
        {
            TextBuilder3 bucketFile = new TextBuilder3();
            TextBuilder3 remoteFile = new TextBuilder3();
            // Only the key part goes to the delete call; the bucket travels through the session
            // setting set just before it.
            TransferEngine.SplitPath(RemotePath, bucketFile, remoteFile, true);
            ProcessRemotePath(bucketFile);
            await DeleteObjectAsync(remoteFile.AsString());
        }

        public async Task RemoveDirectoryAsync(string RemotePath)
        {
            TextBuilder3 bucketFile = new TextBuilder3();
            TextBuilder3 remoteFile = new TextBuilder3();
            TransferEngine.SplitPath(RemotePath, bucketFile, remoteFile, true);
            ProcessRemotePath(bucketFile);
            await GetObjectAsync(remoteFile.AsString());
        }

        public async Task CreateDirectoryTreeAsync(string RemotePath, bool Recursive)
        {
            TextBuilder3 bucketFile = new TextBuilder3();
            TextBuilder3 remoteFile = new TextBuilder3();
            TransferEngine.SplitPath(RemotePath, bucketFile, remoteFile, true);
            // With no bucket in the path, the call lists buckets instead of objects and returns
            // before any listing setting is changed.
            if (bucketFile.CharCount() == 0)
            {
                await ListBucketsAsync();
                return;
            }

            SetBucketSetting(bucketFile.AsString());
            // A "/" delimiter keeps a non-recursive listing at one level; a recursive listing
            // leaves the delimiter unset.
            if (!Recursive)
            {
                ((ListingState<TextRecord2, StorageObject, BlockEntry>)this).SetDelimiterSetting("/");
            }
            if (remoteFile.CharCount() > 0)
            {
                // The prefix always ends in a slash, so a key part "docs" becomes prefix "docs/"
                // and does not also match "docs2/".
                if (!remoteFile.HasSuffix("/")) remoteFile.Add("/");
                SetPrefixSetting(remoteFile.AsString());
                SetPagingSetting(true);
            }

            try
            {
                // Repeats listing requests as long as the marker setting is non-empty after a
                // call, so multi-page results are fetched in full.
                do
                {
                    await ListObjects();
                } while (((CryptoProviderBase)this).GetCharCount(MarkerSetting()) > 0);
            }
            finally
            {
                ((ListingState<TextRecord2, StorageObject, BlockEntry>)this).SetDelimiterSetting("");
                SetPrefixSetting("");
                SetMarkerSetting("");
                SetPagingSetting(false);
            }
        }

        public async Task ResolveFolderAsync(string RemotePath)
        {
            TextBuilder3 bucketFile = new TextBuilder3();
            TextBuilder3 remoteFile = new TextBuilder3();
            TransferEngine.SplitPath(RemotePath, bucketFile, remoteFile, true);
            ProcessRemotePath(bucketFile);
            // An empty key part creates the bucket itself; otherwise a key ending in "/" is
            // created as a folder entry.
            if (remoteFile.CharCount() == 0)
            {
                await CreateBucketAsync();
            }
            else
            {
                if (!remoteFile.HasSuffix("/")) remoteFile.Add("/");
                await CreateObjectAsync(remoteFile.AsString());
            }
        }

        public async Task DeleteFolderContentsAsync(string RemotePath)
        {
            TextBuilder3 bucketFile = new TextBuilder3();
            TextBuilder3 remoteFile = new TextBuilder3();
            TransferEngine.SplitPath(RemotePath, bucketFile, remoteFile, true);
            ProcessRemotePath(bucketFile);
            if (remoteFile.CharCount() == 0)
            {
                // Deletes every object on each listed page, repeating while a marker remains, and
                // only then deletes the bucket.
                do
                {
                    await ListObjects();
                    for (int i = 0; i < GetObjectList().Count; ++i)
                    {
                        await DeleteObjectAsync(((StorageObject)GetObjectList()[i]).GetKey());
                    }
                } while (((CryptoProviderBase)this).GetCharCount(MarkerSetting()) > 0);
                await DeleteBucketAsync();
            }
            else
            {
                // A non-empty key part deletes only the single "/"-terminated folder entry, not
                // the objects under that prefix.
                if (!remoteFile.HasSuffix("/")) remoteFile.Add("/");
                await DeleteObjectAsync(remoteFile.AsString());
            }
        }

        public void RenameFile(string RemotePath, string NewPath)
        {
            // Always fails with error 601.
            throw new CodecException(601, "RenameFile is not supported for IBMStorage.");
        }

        public async Task CreateEntryAsync(string RemotePath, bool overwrite)
        {
            TextBuilder3 bucketFile = new TextBuilder3();
            TextBuilder3 remoteFile = new TextBuilder3();
            TransferEngine.SplitPath(RemotePath, bucketFile, remoteFile, true);
            ProcessRemotePath(bucketFile);

            // The existence probe runs only when overwrite is false; with overwrite true the
            // object is created without a lookup.
            bool exists = !overwrite;
            if (exists)
                exists = await FileExists(remoteFile.AsString());
            if (exists)
                throw new CodecException(608, "Item with the same name already exists.");

            await CreateObjectAsync(remoteFile.AsString());
        }

        public async Task MoveFileAsync(string RemotePath, string Bucket)
        {
            // Parse source and destinations
            TextBuilder3 bucketFile = new TextBuilder3();
            TextBuilder3 remoteFile = new TextBuilder3();
            TextBuilder3 newBucketFile = new TextBuilder3();
            TextBuilder3 newRemoteFile = new TextBuilder3();
            TransferEngine.SplitPath(RemotePath, bucketFile, remoteFile, true);
            TransferEngine.SplitPath(Bucket, newBucketFile, newRemoteFile, true);
            // Both buckets are validated, and the source bucket is set last, so it is the one left
            // in the session setting. The destination bucket and key are passed to the copy call
            // explicitly, and the source object is not deleted here.
            ProcessRemotePath(newBucketFile);
            ProcessRemotePath(bucketFile);

            await CopyObjectAsync(remoteFile.AsString(), newBucketFile.AsString(), newRemoteFile.AsString());
        }
    }
}
