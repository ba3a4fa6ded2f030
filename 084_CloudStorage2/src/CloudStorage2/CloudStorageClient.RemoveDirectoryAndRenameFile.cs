/*
 * Removes a remote directory and renames a remote file by building a full remote path with
 * NormalizePath and then switching on the numeric ServiceProvider to a per-service handler. For
 * bucket-style services, the path is split into a bucket and an object part with
 * TransferEngine.SplitPath, and the bucket is set on the handler before any delete or rename call.
 * Neither switch has a default branch or a case 5, so any other ServiceProvider value returns
 * without doing anything. Renaming keeps the file in its current folder.
 */
using System;
using System.Threading.Tasks;
using CloudStorage2;

namespace CloudStorage2
{
#pragma warning disable 1591

    internal sealed partial class CloudStorageClient : ITimeoutSettings, IStorageProvider, ISslEvents
    {
        /// <summary>
        /// Removes the directory named by path, resolved against RemotePath, on whichever service
        /// ServiceProvider selects; completes normally for unmatched provider values.
        /// </summary>
        internal async Task RemoveDirectoryAsync(string path)
        {
            TextBuilder3 fullPath = new TextBuilder3();
            // NormalizePath writes the resolved path into fullPath, and every branch below works
            // from that result rather than from path.
            NormalizePath(path, RemotePath.AsString(), fullPath);
            switch (ServiceProvider)
            {
                case 0:
                    {
                        TextBuilder3 bucket = new TextBuilder3();
                        TextBuilder3 folder = new TextBuilder3();
                        // After the split, bucket holds the bucket name and folder holds the rest
                        // of the path; an empty folder means the path named only a bucket.
                        TransferEngine.SplitPath(fullPath.AsString(), bucket, folder, true);
                        SettingsHandler.SetBucketSetting(bucket.AsString());
                        // A bare bucket is emptied before it is deleted: ListObjects fills the
                        // handler's list, each listed key is deleted in turn, and only then is the
                        // bucket itself deleted.
                        if (folder.CharCount() == 0)
                        {
                            await SettingsHandler.ListObjects();
                            // G() is read again on every pass, so the loop walks whatever list
                            // ListObjects left on the handler and deletes by each entry's key.
                            for (int i = 0; i < SettingsHandler.G().Count; i++)
                            {
                                await SettingsHandler.DeleteObjectAsync(((StorageObject)SettingsHandler.G()[i]).GetKey());
                            }
                            await SettingsHandler.DeleteBucketAsync();
                        }
                        else
                        {
                            // Folder keys end in "/", so "photos" becomes "photos/", and only that
                            // single key is passed to DeleteObjectAsync.
                            if (!folder.HasSuffix("/"))
                            {
                                folder.Add("/");
                            }
                            await SettingsHandler.DeleteObjectAsync(folder.AsString());
                        }

                        break;
                    }
                // The remaining services take the full path as one string and do their own removal
                // through the handler call.
                case 1:
                    await DownloadHandler.f(fullPath.AsString());
                    break;
                case 2:
                    await DeleteHandler.b(fullPath.AsString());
                    break;
                case 3:
                    await RenameHandler.P(fullPath.AsString());
                    break;
                case 4:
                    await AppendHandler.DeleteAtAsync(fullPath.AsString());
                    break;
                case 6:
                    await RetrieveHandler.SynchronizeAsync(fullPath.AsString());
                    break;
                case 7:
                    {
                        TextBuilder3 bucket = new TextBuilder3();
                        TextBuilder3 folder = new TextBuilder3();
                        TransferEngine.SplitPath(fullPath.AsString(), bucket, folder, true);
                        ProviderTrashHandler.SetBucketSetting(bucket.AsString());
                        // Unlike cases 0 and 8, this branch calls DeleteBucketAsync() on the bucket without
                        // emptying it first.
                        if (folder.CharCount() == 0)
                        {
                            await ProviderTrashHandler.DeleteBucketAsync();
                        }
                        else
                        {
                            if (!folder.HasSuffix("/"))
                            {
                                folder.Add("/");
                            }
                            await ProviderTrashHandler.DeleteObjectAsync(folder.AsString());
                        }

                        break;
                    }
                case 8:
                    {
                        TextBuilder3 bucket = new TextBuilder3();
                        TextBuilder3 folder = new TextBuilder3();
                        TransferEngine.SplitPath(fullPath.AsString(), bucket, folder, true);
                        // Same flow as case 0 through RecursiveListHandler: set the bucket, then
                        // either empty and delete the bucket or delete the folder key.
                        RecursiveListHandler.SetBucketSetting(bucket.AsString());
                        if (folder.CharCount() == 0)
                        {
                            await RecursiveListHandler.ListObjects();
                            for (int j = 0; j < RecursiveListHandler.G().Count; j++)
                            {
                                await RecursiveListHandler.DeleteObjectAsync(((StorageObject)RecursiveListHandler.G()[j]).GetKey());
                            }
                            await RecursiveListHandler.DeleteBucketAsync();
                        }
                        else
                        {
                            if (!folder.HasSuffix("/"))
                            {
                                folder.Add("/");
                            }
                            await RecursiveListHandler.DeleteObjectAsync(folder.AsString());
                        }

                        break;
                    }
                case 9:
                    await AllowEventHandler.n(fullPath.AsString());
                    break;
                case 10:
                    await MkdirHandler.b(fullPath.AsString());
                    break;
                case 11:
                    await ListHandler.b(fullPath.AsString());
                    break;
                case 12:
                    await UploadHandler.y(fullPath.AsString());
                    break;
                case 13:
                    await ProviderKindHandler.b(fullPath.AsString());
                    break;
                case 14:
                    await ProviderStatusHandler.J(fullPath.AsString());
                    break;
            }
        }

        /// <summary>
        /// Renames the remote file named by RemoteFile to newName within the same folder. Services
        /// that cannot rename throw error 601, and an unset RemoteFile throws error 604.
        /// </summary>
        internal async Task RenameFileAsync(string newName)
        {
            TextBuilder3 target = new TextBuilder3();
            // target first holds newName only so it can be checked for a slash; it is reset and
            // reused below for the source path.
            target.SetTo(newName);
            // The file being renamed comes from RemoteFile. newName only gives the new name.
            if (RemoteFile.CharCount() == 0)
            {
                throw new CodecException(604, "Please specify a remote file for rename.");
            }
            // Any "/" in the new name is rejected with 601, so "docs/a.txt" fails while "a.txt"
            // proceeds.
            if (target.ContainsIgnoreCase("/"))
            {
                throw new CodecException(601, "Renaming a file to a different path is not supported.");
            }
            // Reset is needed because NormalizePath writes into target, which still holds newName
            // at this point.
            target.Reset();
            // From here, target is RemoteFile resolved against RemotePath, while newName stays the
            // bare new file name.
            NormalizePath(RemoteFile.AsString(), RemotePath.AsString(), target);
            switch (ServiceProvider)
            {
                // Providers 0, 6, 8 and 12 throw 601 after the argument checks, so an empty
                // RemoteFile still reports 604 first.
                case 0:
                    throw new CodecException(601, "RenameFile is not supported for AmazonS3.");
                case 1:
                    ((TransferEngine)DownloadHandler).GetLocalFileStore().W();
                    // For cases 1, 2, 3, 4 and 10, W() is called on the handler's local file store
                    // before the rename; the cast requires that handler to be a TransferEngine.
                    await DownloadHandler.N(target.AsString(), newName);
                    break;
                case 2:
                    ((TransferEngine)DeleteHandler).GetLocalFileStore().W();
                    await DeleteHandler.D(target.AsString(), newName);
                    break;
                case 3:
                    ((TransferEngine)RenameHandler).GetLocalFileStore().W();
                    await RenameHandler.N(target.AsString(), newName);
                    break;
                case 4:
                    ((TransferEngine)AppendHandler).GetLocalFileStore().W();
                    await AppendHandler.RenameAtAsync(target.AsString(), newName);
                    break;
                case 6:
                    throw new CodecException(601, "RenameFile is not supported for AzureBlob.");
                case 7:
                    {
                        TextBuilder3 parent = new TextBuilder3();
                        TextBuilder3 name = new TextBuilder3();
                        // The resolved path is split so that parent becomes the bucket and name
                        // the object key; parent goes through ValidateRemotePath before it is set
                        // as the bucket.
                        TransferEngine.SplitPath(target.AsString(), parent, name, true);
                        ValidateRemotePath(parent);
                        ProviderTrashHandler.SetBucketSetting(parent.AsString());
                        // Only the object key and newName are passed, since the bucket was already
                        // set on the handler just above.
                        await ProviderTrashHandler.N(name.AsString(), newName);
                        break;
                    }
                case 8:
                    throw new CodecException(601, "RenameFile is not supported for DigitalOcean.");
                case 9:
                    // Cases 9, 13 and 14 call their handlers without await, unlike the other
                    // branches.
                    AllowEventHandler.t(target.AsString(), newName);
                    break;
                case 10:
                    ((TransferEngine)MkdirHandler).GetLocalFileStore().W();
                    await MkdirHandler.c(target.AsString(), newName);
                    break;
                case 11:
                    await ListHandler.b(target.AsString(), newName);
                    break;
                case 12:
                    throw new CodecException(601, "RenameFile is not supported for BackblazeB2.");
                case 13:
                    ProviderKindHandler.S(target.AsString(), newName);
                    break;
                case 14:
                    ProviderStatusHandler.n(target.AsString(), newName);
                    break;
            }
        }
    }

#pragma warning restore 1591
}
