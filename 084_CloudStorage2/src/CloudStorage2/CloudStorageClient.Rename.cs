/*
 * Renames a remote file or folder. It first requires a remote file to be set, then prepares the
 * path through NormalizePath, then hands the work to one handler chosen by the integer
 * ServiceProvider. Bucket-style providers get both paths split into bucket and key, with both
 * buckets validated. Several other providers have their local file store cleared first, and the
 * rest receive the prepared path and the new name as they are.
 */
#pragma warning disable 1591
namespace CloudStorage2
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Threading.Tasks;

    /// <summary>
    /// Cloud storage client that passes each operation to the selected service provider.
    /// </summary>
    internal sealed partial class CloudStorageClient : ITimeoutSettings, IStorageProvider, ISslEvents
    {
        /// <summary>
        /// Renames a remote file or folder using the selected service provider.
        /// </summary>
        /// <param name="newName">The new name of the file or folder.</param>
        public async Task RenameAsync(string newName)
        {
            TextBuilder3 source = new TextBuilder3();
            source.SetText(newName);
            // This check runs before any trimming or path work, so an empty RemoteFile fails with
            // code 604 whatever newName or provider is set.
            if (this.RemoteFile.GetLength() == 0) throw new CodecException(604, "Please specify a remote file for rename.");
            // Only the builder copy is trimmed; the newName string passed to the handlers below
            // keeps any surrounding whitespace.
            source.Trim();
            // After this call the builder's text is used as the existing path given to every
            // handler, while newName is the target.
            this.NormalizePath(this.RemoteFile.GetText(), this.RemotePath.GetText(), source);
            switch (this.ServiceProvider)
            {
                case 0:
                    TextBuilder3 oldBucket = new TextBuilder3();
                    TextBuilder3 oldKey = new TextBuilder3();
                    TextBuilder3 newBucket = new TextBuilder3();
                    TextBuilder3 newKey = new TextBuilder3();

                    // Both paths are split into bucket and key by the same routine: the old side
                    // from the prepared builder, the new side from the raw newName.
                    TransferEngine.SplitPath(source.GetText(), oldBucket, oldKey, true);
                    TransferEngine.SplitPath(newName, newBucket, newKey, true);

                    // Both buckets are validated before the handler is touched, so a bad bucket on
                    // either side stops the rename before any handler call.
                    this.ValidateRemotePath(newBucket);
                    this.ValidateRemotePath(oldBucket);
                    // The handler's bucket is set to the source bucket, while the target bucket
                    // travels as an argument, so the rename can move an item across buckets.
                    this.SettingsHandler.SetBucket(oldBucket.GetText());
                    await this.SettingsHandler.RenameAsync(oldKey.GetText(), newBucket.GetText(), newKey.GetText());

                    break;

                // Here and in cases 2, 3, 4 and 10, the handler is cast to TransferEngine and its
                // local file store is cleared before the rename; the cast throws
                // InvalidCastException if the handler is another type.
                case 1:

                    ((TransferEngine)this.DownloadHandler).GetLocalFileStore().Clear();
                    await this.DownloadHandler.RenameAsync(source.GetText(), newName);

                    break;

                case 2:

                    ((TransferEngine)this.DeleteHandler).GetLocalFileStore().Clear();
                    await this.DeleteHandler.RenameAsync(source.GetText(), newName);

                    break;

                case 3:

                    ((TransferEngine)this.RenameHandler).GetLocalFileStore().Clear();
                    await this.RenameHandler.RenameAsync(source.GetText(), newName);

                    break;

                case 4:

                    ((TransferEngine)this.AppendHandler).GetLocalFileStore().Clear();
                    await this.AppendHandler.RenameAsync(source.GetText(), newName);

                    break;

                case 6:

                    // No local store is cleared here; the prepared path and new name go straight
                    // to the handler, as in cases 9 and 11 to 14.
                    await this.RetrieveHandler.RenameAsync(source.GetText(), newName);

                    break;

                case 7:

                    TextBuilder3 sourceBucket = new TextBuilder3();
                    TextBuilder3 sourceKey = new TextBuilder3();
                    TextBuilder3 targetBucket = new TextBuilder3();
                    TextBuilder3 targetKey = new TextBuilder3();

                    // This follows the same split, validate and set-bucket sequence as case 0,
                    // except that the source bucket is validated first.
                    TransferEngine.SplitPath(source.GetText(), sourceBucket, sourceKey, true);
                    TransferEngine.SplitPath(newName, targetBucket, targetKey, true);

                    this.ValidateRemotePath(sourceBucket);
                    this.ValidateRemotePath(targetBucket);
                    this.ProviderTrashHandler.SetBucket(sourceBucket.GetText());
                    await this.ProviderTrashHandler.RenameAsync(sourceKey.GetText(), targetBucket.GetText(), targetKey.GetText());

                    break;

                case 8:

                    TextBuilder3 fromBucket = new TextBuilder3();
                    TextBuilder3 fromKey = new TextBuilder3();
                    TextBuilder3 toBucket = new TextBuilder3();
                    TextBuilder3 toKey = new TextBuilder3();

                    TransferEngine.SplitPath(source.GetText(), fromBucket, fromKey, true);
                    TransferEngine.SplitPath(newName, toBucket, toKey, true);

                    this.ValidateRemotePath(toBucket);
                    this.ValidateRemotePath(fromBucket);
                    this.RecursiveListHandler.SetBucket(fromBucket.GetText());
                    await this.RecursiveListHandler.RenameAsync(fromKey.GetText(), toBucket.GetText(), toKey.GetText());

                    break;

                case 9:

                    await this.AllowEventHandler.RenameAsync(source.GetText(), newName);

                    break;

                case 10:

                    ((TransferEngine)this.MkdirHandler).GetLocalFileStore().Clear();
                    // This handler's rename is synchronous, so nothing is awaited.
                    this.MkdirHandler.Rename(source.GetText(), newName);

                    break;

                case 11:

                    await this.ListHandler.RenameAsync(source.GetText(), newName);

                    break;

                case 12:

                    await this.UploadHandler.RenameAsync(source.GetText(), newName);

                    break;

                case 13:

                    await this.ProviderKindHandler.RenameAsync(source.GetText(), newName);

                    break;

                case 14:

                    await this.ProviderStatusHandler.RenameAsync(source.GetText(), newName);

                    break;

                // Any ServiceProvider value without a case, such as 5, leaves the method with no
                // rename and no error.
                default:
                    break;
            }
        }

    }

}
#pragma warning restore 1591
