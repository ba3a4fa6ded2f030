using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
    internal sealed class RemoteStorageClient : BlobClient
    {
        public bool IsBusy = false;

        public RemoteStorageClient(object owner, object settings) : base(owner, settings)
        {
        }

        /// <summary>
        /// Probes by awaiting GetBlobInfoAsync on the path: completion means the item exists, and a
        /// CodecException is read as "does not exist". Any other exception escapes, and IsBusy
        /// is reset in the finally block in every case.
        /// </summary>
        private async Task<bool> ItemExistsAsync(string path)
        {
            bool exists;
            try
            {
                this.IsBusy = true;
                await GetBlobInfoAsync(path);
                exists = true;
            }
            catch (CodecException)
            {
                exists = false;
            }
            finally
            {
                this.IsBusy = false;
            }
            return exists;
        }

        private void ValidateRemotePath(TextBuilder3 folder)
        {
            // An empty folder part is rejected with code 604 before SetContainer receives the folder.
            if (folder.CharCount() == 0) throw new CodecException(604, "RemotePath must be specified.");
            base.SetContainer(folder.AsString());
        }

        // The names under which CloudStorageClient calls the operations.
        public Task ListDirectoryAsync(string path, bool recursive) { return ChangeDirectoryAsync(path, recursive); }
        public Task CreateDirectoryAsync(string path) { return UploadFileAsync(path); }
        public Task SynchronizeAsync(string path) { return SynchronizeFolderAsync(path); }
        public Task DownloadObjectAsync(string path) { return PatchAsync(path); }
        public Task RenameAsync(string sourcePath, string targetPath) { return RenameItemAsync(sourcePath, targetPath); }

        public async Task ReadTextAsync(string path)
        {
            TextBuilder3 folder = new TextBuilder3();
            TextBuilder3 name = new TextBuilder3();
            TransferEngine.SplitPath(path, folder, name, true);
            this.ValidateRemotePath(folder);
            if (name.CharCount() == 0) throw new CodecException(604, "Invalid file name.");
            await this.DeleteBlobAsync(name.AsString(), 0);
        }

        public async Task PatchAsync(string path)
        {
            TextBuilder3 folder = new TextBuilder3();
            TextBuilder3 name = new TextBuilder3();
            TransferEngine.SplitPath(path, folder, name, true);
            this.ValidateRemotePath(folder);
            if (name.CharCount() == 0) throw new CodecException(604, "Invalid file name.");
            await this.GetBlobAsync(name.AsString());
        }

        public async Task ChangeDirectoryAsync(string path, bool isAbsolute)
        {
            TextBuilder3 folder = new TextBuilder3();
            TextBuilder3 name = new TextBuilder3();
            TransferEngine.SplitPath(path, folder, name, true);
            // With no folder part, ListContainersAsync is repeated until the container
            // marker taken from GetEncryptionIV is empty. The folder state set in the else branch is never touched here.
            if (folder.CharCount() == 0)
            {
                do
                {
                    await ListContainersAsync();
                }
                while (base.GetCharCount(base.GetEncryptionIV()) > 0);
            }
            else
            {
                base.SetContainer(folder.AsString());
                if (!isAbsolute)
                {
                    base.SetBlobDelimiter("/");
                }
                if (name.CharCount() > 0)
                {
                    // The name is given a trailing "/" so it is treated as a folder prefix. For
                    // example, "docs" becomes "docs/".
                    if (!name.HasSuffix("/"))
                    {
                        name.Add("/");
                    }
                    this.SetPrefix(name.AsString());
                    this.SetStorePrefixList(true);
                }
                // The finally block resets the values set above (delimiter, prefix and prefix
                // list) even when ListBlobsAsync throws. Later calls then do not inherit this call's name filter.
                try
                {
                    do
                    {
                        await this.ListBlobsAsync();
                    }
                    while (base.GetCharCount(this.GetStartByte()) > 0);
                }
                finally
                {
                    base.SetBlobDelimiter("");
                    this.SetPrefix("");
                    this.SetStorePrefixList(false);
                }
            }
        }

        public async Task UploadFileAsync(string path)
        {
            TextBuilder3 folder = new TextBuilder3();
            TextBuilder3 name = new TextBuilder3();
            TransferEngine.SplitPath(path, folder, name, true);
            this.ValidateRemotePath(folder);
            // An empty name goes to CreateContainerAsync instead of CreateBlobAsync, so the call acts on the folder itself.
            if (name.CharCount() > 0)
            {
                if (!name.HasSuffix("/"))
                {
                    name.Add("/");
                }
                await this.CreateBlobAsync(name.AsString(), 0, -1L);
            }
            else
            {
                await this.CreateContainerAsync();
            }
        }

        public async Task SynchronizeFolderAsync(string path)
        {
            TextBuilder3 folder = new TextBuilder3();
            TextBuilder3 name = new TextBuilder3();
            TransferEngine.SplitPath(path, folder, name, true);
            this.ValidateRemotePath(folder);
            if (name.CharCount() > 0)
            {
                if (!name.HasSuffix("/"))
                {
                    name.Add("/");
                }
                // IsBusy covers only the listing loop. It is cleared in the finally block before
                // the per-entry DeleteBlobAsync calls run.
                this.IsBusy = true;
                try
                {
                    this.SetPrefix(name.AsString());
                    do
                    {
                        await this.ListBlobsAsync();
                    }
                    while (base.GetCharCount(this.GetStartByte()) > 0);
                }
                finally
                {
                    this.IsBusy = false;
                    this.SetPrefix("");
                }
                // Each entry collected by the ListBlobsAsync loop is deleted unless name.EqualsNoCase accepts its
                // query. The folder name itself is handled last, after the loop.
                for (int index = 0; index < this.GetBlobs().Count; index++)
                {
                    if (!name.EqualsNoCase(((RequestContext)this.GetBlobs()[index]).GetQuery()))
                    {
                        await this.DeleteBlobAsync(((RequestContext)this.GetBlobs()[index]).GetQuery(), 0);
                    }
                }
                await this.DeleteBlobAsync(name.AsString(), 0);
            }
            else
            {
                await this.DeleteContainerAsync();
            }
        }

        public async Task GetAsync(string path)
        {
            TextBuilder3 folder = new TextBuilder3();
            TextBuilder3 name = new TextBuilder3();
            TransferEngine.SplitPath(path, folder, name, true);
            this.ValidateRemotePath(folder);
            if (name.CharCount() == 0) throw new CodecException(604, "Cannot upload files to the root of an AzureBlob account.");
            // The existence probe runs only when Overwrite is off. With Overwrite on, CreateBlobAsync is called
            // directly and no round trip is made to check for a clash.
            bool overwriteOff = !this.GetOverwrite();
            bool nameTaken = overwriteOff;
            if (nameTaken)
            {
                nameTaken = await this.ItemExistsAsync(name.AsString());
            }
            // Error 608 is raised only when Overwrite is off and the probe found an item under the
            // same name.
            if (nameTaken) throw new CodecException(608, "Item with the same name already exists.");
            await this.CreateBlobAsync(name.AsString(), 0, -1L);
        }

        public async Task RenameItemAsync(string sourcePath, string targetPath)
        {
            TextBuilder3 sourceFolder = new TextBuilder3();
            TextBuilder3 sourceName = new TextBuilder3();
            TextBuilder3 targetFolder = new TextBuilder3();
            TextBuilder3 targetName = new TextBuilder3();
            TransferEngine.SplitPath(sourcePath, sourceFolder, sourceName, true);
            TransferEngine.SplitPath(targetPath, targetFolder, targetName, true);
            // The target folder is checked before the source folder. When both are invalid, the
            // error reported belongs to the target.
            this.ValidateRemotePath(targetFolder);
            this.ValidateRemotePath(sourceFolder);
            if (sourceName.CharCount() == 0) throw new CodecException(604, "Invalid file name.");
            if (targetName.CharCount() == 0) throw new CodecException(604, "Invalid file name.");
            await this.CopyBlobAsync(sourceName.AsString(), targetName.AsString(), targetFolder.AsString());
        }
    }
}
