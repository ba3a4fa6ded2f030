/*
 * Maps slash-separated remote paths onto share and file operations of FileClientBase. Each public
 * method splits its path with TransferEngine.SplitPath into a share part and an item path. It then
 * makes the share current through SetShare, mostly via SetRemotePath, which rejects an empty
 * share. Finally it checks the item path and awaits one base operation. The current share is state
 * kept by the base, so it must be set before each call that acts on it.
 */
using System.Threading.Tasks;

namespace CloudStorage2
{
internal sealed class FileStorageClient : FileClientBase
{
    /// <summary>
    /// Set true only while ExistsAsync waits for GetFileInfoAsync.
    /// </summary>
    public bool IsBusy;

    public FileStorageClient(object ae, object ai) : base(ae, ai)
    {
        this.IsBusy = false;
    }

    // The names under which CloudStorageClient calls the operations.
    public Task ListDirectoryAsync(string path) { return EnsureDirectoryAsync(path); }
    /// <summary>
    /// Each wrapper returns the inner task without awaiting it, so any failure appears when the
    /// caller awaits the returned task.
    /// </summary>
    public Task CreateDirectoryAsync(string path) { return DeleteDirectoryAsync(path); }
    public Task b(string path) { return ClearDirectoryAsync(path); }
    public Task b(string path, string newName) { return RenameFileAsync(path, newName); }
    public Task RenameAsync(string path, string destination) { return CopyFileAsync(path, destination); }
    public Task DownloadObjectAsync(string path) { return DeleteFileAsync(path); }

    /// <summary>
    /// Treats any CodecException from GetFileInfoAsync as the item being absent; a lookup that
    /// returns means the item exists.
    /// </summary>
    private async Task<bool> ExistsAsync(string ae)
    {
        bool bd;
        try
        {
            IsBusy = true;
            await GetFileInfoAsync(ae);
            bd = true;
        }
        catch (CodecException)
        {
            bd = false;
        }
        IsBusy = false;
        return bd;
    }

    /// <summary>
    /// Fails with error 604 on an empty share part; otherwise makes that share the current one for
    /// the base call that follows.
    /// </summary>
    private void SetRemotePath(TextBuilder3 ae) {
        if (ae.GetLength() == 0)
            throw new CodecException(604, "RemotePath must be specified.");
        SetShare(ae.GetValue());
    }

    public async Task RemoveFileAsync(string ae)
    {
        TextBuilder3 bb = new TextBuilder3();
        TextBuilder3 bd = new TextBuilder3();
        // bb receives the share part and bd the item path within it, as their later use shows;
        // every SplitPath call in this class passes true.
        TransferEngine.SplitPath(ae, bb, bd, true);
        SetRemotePath(bb);
        if (bd.GetLength() == 0)
            throw new CodecException(604, "Invalid file name.");
        await DeleteShareFileAsync(bd.GetValue());
    }

    public async Task DeleteFileAsync(string ae)
    {
        TextBuilder3 bb = new TextBuilder3();
        TextBuilder3 bd = new TextBuilder3();
        TransferEngine.SplitPath(ae, bb, bd, true);
        SetRemotePath(bb);
        if (bd.GetLength() == 0)
            throw new CodecException(604, "Invalid file name.");

        await FetchFileAsync(bd.GetValue());
    }

    public async Task EnsureDirectoryAsync(string ae)
    {
        TextBuilder3 bb = new TextBuilder3();
        TextBuilder3 bd = new TextBuilder3();
        // Unlike the other operations, this one accepts an empty share part and lists the
        // account's shares; with a share name it lists the folder given by the item path.
        TransferEngine.SplitPath(ae, bb, bd, true);
        // The loop runs at least once and repeats while a marker of the next page is left.
        if (bb.GetLength() != 0)
        {
            SetShare(bb.GetValue());
            do
            {
                await ListFolderAsync(bd.GetValue());
            } while (GetCharCount(GetResourceMarker()) > 0);
        }
        else
        {
            do
            {
                await ListSharesAsync();
            } while (GetCharCount(GetShareMarker()) > 0);
        }
    }

    public async Task DeleteDirectoryAsync(string ae)
    {
        TextBuilder3 bb = new TextBuilder3();
        TextBuilder3 bd = new TextBuilder3();
        TransferEngine.SplitPath(ae, bb, bd, true);
        SetRemotePath(bb);
        // An empty item path, which is only the share, takes a separate branch instead of creating
        // a named directory.
        if (bd.GetLength() == 0)
            await CreateShareAsync();
        else
            await MakeFolderAsync(bd.GetValue());
    }

    public async Task ClearDirectoryAsync(string ae)
    {
        TextBuilder3 bb = new TextBuilder3();
        TextBuilder3 bd = new TextBuilder3();
        TransferEngine.SplitPath(ae, bb, bd, true);
        SetRemotePath(bb);
        // An empty item path deletes the whole share; otherwise only the named folder is removed.
        if (bd.GetLength() == 0)
            await DeleteShareAsync();
        else
            await RemoveFolderAsync(bd.GetValue());
    }

    public async Task UploadFileAsync(string ae)
    {
        TextBuilder3 bb = new TextBuilder3();
        TextBuilder3 bd = new TextBuilder3();
        TransferEngine.SplitPath(ae, bb, bd, true);
        SetRemotePath(bb);
        if (bd.GetLength() == 0)
            throw new CodecException(604, "Cannot upload files to the root of an AzureFile account.");

        // An existing item is refused with error 608 unless Overwrite is set. When it is set, the
        // item is deleted before the upload.
        if (await ExistsAsync(bd.GetValue()))
        {
            if (!GetOverwrite())
                throw new CodecException(608, "Item with the same name already exists.");
            await DeleteShareFileAsync(bd.GetValue());
        }

        await PutFileAsync(bd.GetValue());
    }

    public async Task CopyFileAsync(string ae, string ai)
    {
        TextBuilder3 bb = new TextBuilder3();
        TextBuilder3 bd = new TextBuilder3();
        TextBuilder3 bf = new TextBuilder3();
        TextBuilder3 bg = new TextBuilder3();
        TransferEngine.SplitPath(ae, bb, bd, true);
        TransferEngine.SplitPath(ai, bf, bg, true);
        SetRemotePath(bf);
        // Both share parts are checked, but the source share is set last and stays current; the
        // destination share goes separately as the third argument.
        SetRemotePath(bb);
        if (bd.GetLength() == 0)
            throw new CodecException(604, "Invalid file name.");
        if (bg.GetLength() == 0)
            throw new CodecException(604, "Invalid file name.");

        await CopyShareFileAsync(bd.GetValue(), bg.GetValue(), bf.GetValue());
    }

    public async Task RenameFileAsync(string ae, string ai)
    {
        TextBuilder3 bb = new TextBuilder3();
        TextBuilder3 bd = new TextBuilder3();
        TextBuilder3 bf = new TextBuilder3();
        TransferEngine.SplitPath(ae, bb, bd, true);
        SetRemotePath(bb);
        // The new path keeps the old path's folder and swaps the file name: for "docs/a.txt" and
        // "b.txt", the text up to the last slash, "docs/", is kept and "b.txt" appended, giving
        // "docs/b.txt".
        bf.SetValue(bd.GetValue());
        bf.SetSubstring(0, bf.LastIndexOf('/') + 1);
        bf.Append(ai);
        if (bd.GetLength() == 0)
            throw new CodecException(604, "Invalid old file path.");
        if (bf.GetLength() == 0)
            throw new CodecException(604, "Invalid new file path.");

        await MoveFileAsync(bd.GetValue(), bf.GetValue());
    }
}
}
