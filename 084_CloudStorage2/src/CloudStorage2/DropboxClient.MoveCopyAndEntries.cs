/*
 * Builds request arguments for Dropbox API v2 file calls, covers ranged resumption of a transfer,
 * and looks up file entries. Upload-commit, move/copy and metadata requests each restart with
 * GetStartByte and then write properties into the shared Staging writer. The commit arguments are
 * copied into the caller's builder, while move/copy and metadata requests are sent straight to
 * SendFileAsync. Entry lookups check the cached fileEntries list first and only call get_metadata
 * on a miss.
 */
using System;
using System.Threading.Tasks;
namespace CloudStorage2
{
    internal partial class DropboxClient : XmlQueryRunner, IFileClient, IProgressEvents, ISslEvents
    {
        #region Private Methods

        private async Task WriteCommitArgsAsync(string TargetPath, string Mode, long ByteCount, TextBuilder3 Args)
        {
            this.GetStartByte();
            await this.Staging.Nq();

            // With bytes already sent during an active transfer, the path and mode properties are
            // nested under "commit", beside a "cursor" holding the session id and offset.
            // Otherwise they sit at the top level.
            if (ByteCount > 0L && this.isTransferring)
            {
                // The session id comes from redirectUri. An empty value fails with code 508 before
                // any cursor property is written.
                if (this.redirectUri.CharCount() == 0) {
                    throw new CodecException(508, "UploadSessionId must be set before attempting to commit a resumable upload.");
                }

                await this.Staging.WritePropertyNameAsync("cursor");
                await this.Staging.Nq();

                await this.WriteValueAsync("session_id", this.redirectUri.AsString());
                await this.WriteLongAsync("offset", ByteCount);
                await this.Staging.NA();

                await this.Staging.WritePropertyNameAsync("commit");
                await this.Staging.Nq();
            }

            await this.WriteValueAsync("path", TargetPath);

            // The match is ordinal, so only the exact lowercase "update" writes a tagged mode
            // object carrying revisionId. Any other value is written as a plain string.
            if (this.CompareOrdinal(Mode, "update") == 0)
            {
                await this.Staging.WritePropertyNameAsync("mode");
                await this.Staging.Nq();

                await this.WriteValueAsync(".tag", Mode);
                await this.WriteValueAsync("update", this.revisionId.AsString()); 
                await this.Staging.NA();
            }
            else
            {
                await this.WriteValueAsync("mode", Mode);
            }

            // The autorename value comes from includeMediaInfo, and mute below comes from
            // includeDeleted.
            await this.WriteBoolAsync("autorename", this.includeMediaInfo);
            await this.WriteNamedValueAsync("client_modified", 
                this.BuildUrl(this.authCode.AsString(), this.end.AsString(), "yyyy-MM-ddTHH:mm:ssZ"), 2);

            await this.WriteBoolAsync("mute", this.includeDeleted);
            await this.Staging.NA();

            // This repeats the condition on the cursor branch so the commit wrapper it opened is
            // closed.
            if (ByteCount > 0L && this.isTransferring)
            {
                await this.Staging.NA();
            }

            Args.SetTo(this.Staging.y());
        }

        private async Task MoveOrCopyAsync(string FromPath, string ToPath, bool IsCopy)
        {
            this.GetStartByte();
            await this.Staging.Nq();
            await this.WriteValueAsync("from_path", FromPath);
            await this.WriteValueAsync("to_path", ToPath);
            await this.WriteBoolAsync("autorename", this.includeMediaInfo);
            // The copy flag picks both the endpoint and the fourth property. Copy sends
            // allow_shared_folder from isConfigured, and move sends allow_ownership_transfer from
            // isPaused.
            await this.WriteBoolAsync(IsCopy ? "allow_shared_folder" : "allow_ownership_transfer", IsCopy ? this.isConfigured : this.isPaused);
            await this.Staging.NA();
            await this.SendFileAsync(IsCopy ? "https://api.dropboxapi.com/2/files/copy_v2" : "https://api.dropboxapi.com/2/files/move_v2", 2, this.Staging.y());
        }

        private async Task ListFolderContinueAsync(string Path, bool Overwrite)
        {
            TextBuilder3 RangeHeaders = new TextBuilder3();
            TextBuilder3 RestoreHeaders = new TextBuilder3();

            try
            {
                this.PrepareResume(Overwrite);

                // When resuming, a Range header is appended to the extra headers, and a CRLF is
                // added first if the existing text lacks one. For example, StartByte 1024 with "X:
                // a" gives "X: a\r\nRange: bytes=1024-\r\n".
                if (this.StartByte > 0L)
                {
                    RangeHeaders.SetTo(this.GetExtraHeaders());
                    RestoreHeaders.SetTo(this.GetExtraHeaders());
                    if (RangeHeaders.CharCount() > 0 && !RangeHeaders.HasSuffix("\r\n"))
                    {
                        RangeHeaders.Add("\r\n");
                    }

                    RangeHeaders.Add("Range: bytes=");
                    RangeHeaders.AppendLongValue(this.StartByte);
                    RangeHeaders.Add("-\r\n");
                    this.SetExtraHeaders(RangeHeaders.AsString());
                }

                this.wasCancelled = true;
                this.BeginTransfer(Overwrite);
                await this.SendDataAsync(Path, 2, "", false);
            }
            finally
            {
                // RangeHeaders is non-empty only if the Range header was added, so the saved
                // headers are restored only then. RestartTransfer runs even when the send throws.
                if (RangeHeaders.CharCount() > 0)
                {
                    this.SetExtraHeaders(RestoreHeaders.AsString());
                }
                this.RestartTransfer();
            }

            // This is reached only if the send did not throw, and it hands the received
            // fileContent to ProcessDataAsync.
            await this.ProcessDataAsync(this.fileContent, Overwrite);
        }

        protected internal async Task GetMetadataAsync(string Path, Track Entry)
        {
            this.GetStartByte();
            await this.Staging.Nq();
            await this.WriteValueAsync("path", Path);
            // The include_deleted flag comes from allowsExpiry. The response is then parsed from
            // its "/json" section into the caller's Entry.
            await this.WriteBoolAsync("include_deleted", this.allowsExpiry);
            await this.Staging.NA();
            await this.SendFileAsync("https://api.dropboxapi.com/2/files/get_metadata", 2, this.Staging.y());
            await this.ProcessEntryAsync("/json", Entry);
        }

        /// <summary>
        /// Cached entries match by exact id, by path ignoring case, or by exact "rev:" revision, so
        /// items already listed need no metadata call. An empty path finds nothing.
        /// </summary>
        private Track FindEntry(string path)
        {
            if (GetCharCount(path) == 0) return null;
            for (int index = 0; index < this.fileEntries.Count; index++)
            {
                Track entry = (Track)this.fileEntries[index];
                // The condition reduces to a match on any of the three fields. The first such
                // entry in list order is returned.
                if (!(CompareOrdinal(path, entry.Genre()) != 0 && CompareIgnoreCase(path, entry.Lyrics()) != 0) || CompareOrdinal(path, entry.Credits()) == 0) return entry;
            }
            return null;
        }

        private async Task FindOrFetchEntryAsync(string Path, Track Entry)
        {
            Track CachedEntry = this.FindEntry(Path);

            if (CachedEntry != null)
            {
                // A cache hit copies the cached fields into the caller's Entry and skips the
                // network request.
                Entry.CopyFrom(CachedEntry);
                return;
            }

            await this.GetMetadataAsync(Path, Entry);
        }

        #endregion Private Methods

    }
}
