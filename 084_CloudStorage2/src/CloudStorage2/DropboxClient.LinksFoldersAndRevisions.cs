namespace CloudStorage2
{
    using System;
    using System.Threading.Tasks;

    internal partial class DropboxClient : XmlQueryRunner, IFileClient, IProgressEvents, ISslEvents
    {
        /// <summary>
        /// Lists the shared links of a resource, or continues a previous listing from the stored cursor.
        /// </summary>
        public async Task ListSharedLinksAsync(String resourcePath)
        {
            var path = new TextBuilder3();
            ValidatePathParameter("Resource", resourcePath, true, true, true, false, true, path);
            GetStartByte();
            // A stored cursor takes precedence over the path, so a listing in progress is
            // continued rather than restarted.
            if (linkCursor.GetLength() > 0)
            {
                await Staging.BeginObjectAsync();
                await this.WriteValueAsync("cursor", linkCursor.GetText());
                await Staging.EndObjectAsync();
            }
            else if (path.GetLength() > 0)
            {
                await Staging.BeginObjectAsync();
                await this.WriteValueAsync("path", path.GetText());
                await Staging.EndObjectAsync();
            }
            else
            {
                // With neither a cursor nor a path, no JSON object is staged before the request is
                // sent.
                wasCancelled = true;
            }


            await this.SendFileAsync("https://api.dropboxapi.com/2/sharing/list_shared_links", 2, Staging.ToJson());

            // Earlier items are kept only when pages accumulate and a cursor was used; otherwise
            // each call starts a fresh list.
            if (this.AccumulatePages == false || linkCursor.GetLength() == 0)
            {
                extraItems.Clear();
            }


            await LoadSharedLinksAsync();
            bool hasMore = await PatchAsync("/json/has_more");
            // Continuation needs both the has_more field and a true value.
            bool canContinue = hasMore && IsTrue();
            if (canContinue)
            {
                bool cursorHasMore = await PatchAsync("/json/cursor");
                canContinue = cursorHasMore;
            }


            // The stored cursor is replaced with the returned one only while more pages remain;
            // otherwise it is emptied, so the next call starts from the path.
            linkCursor.SetTo(canContinue ? GetEncryptionKey() : "");
        }


        /// <summary>
        /// Copies a data element from one location to another.
        /// </summary>
        public async Task CopyAsync(String fromResource, String toResourcePath)
        {
            var fromRequest = new TextBuilder3();
            var toRequest = new TextBuilder3();
            ValidatePathParameter("FromResource", fromResource, true, false, true, false, false, fromRequest);
            // The destination is validated with the includeMediaInfo flag in the position the
            // other calls use for their own flags.
            ValidatePathParameter("ToResourcePath", toResourcePath, true, true, includeMediaInfo, false, false, toRequest);
            await MoveOrCopyAsync(fromRequest.GetText(), toRequest.GetText(), false);
        }


        /// <summary>
        /// Restores a revision of a file at the given resource path.
        /// </summary>
        /// <remarks>
        /// This returns the Id of the restored item.
        /// </remarks>
        public async Task<String> RestoreRevisionAsync(String revision, String toResourcePath)
        {
            var revisionRequest = new TextBuilder3();
            // Revisions go through the same validator as paths, with different flags; the result
            // is trimmed before it is sent as "rev".
            var pathRequest = new TextBuilder3();
            ValidatePathParameter("Revision", revision, false, false, false, true, false, revisionRequest);
            ValidatePathParameter("ToResourcePath", toResourcePath, true, false, false, false, false, pathRequest);
            // The first four characters of the validated revision are dropped before the value is
            // written as "rev".
            revisionRequest.RemovePrefix(4);
            GetStartByte();
            await Staging.BeginObjectAsync();
            await this.WriteValueAsync("rev", revisionRequest.GetText());
            await this.WriteValueAsync("path", pathRequest.GetText());
            await Staging.EndObjectAsync();
            await this.SendFileAsync("https://api.dropboxapi.com/2/files/restore", 2, Staging.ToJson());
            ReadTextAsync("/json/id");
            return GetEncryptionKey();
        }


        /// <summary>
        /// Disables the sharing of a URL that has already been shared.
        /// </summary>
        public async Task RevokeSharedLinkAsync(String sharedLinkUrl)
        {
            RequireValue(sharedLinkUrl, "Invalid value provided for SharedLink.");
            GetStartByte();
            await Staging.BeginObjectAsync();
            await this.WriteValueAsync("url", sharedLinkUrl);
            await Staging.EndObjectAsync();
            await this.SendDataAsync("https://api.dropboxapi.com/2/sharing/revoke_shared_link", 2, Staging.ToJson(), false);
        }


        /// <summary>
        /// Creates a folder at the given resource path.
        /// </summary>
        public async Task CreateFolderAsync(String folderResourcePath, String folderId)
        {
            var folderRequest = new TextBuilder3();
            ValidatePathParameter("FolderResource", folderResourcePath, true, true, true, false, true, folderRequest);
            await ListFilesAsync(3, folderRequest.GetText(), folderId);
        }


        /// <summary>
        /// Generic HTTP Method.
        /// </summary>
        /// <remarks>
        /// Submits a GET or POST request to a path of the storage API. The path is appended to the API base URL.
        /// </remarks>
        public async Task SendCustomRequestAsync(String httpMethod, String requestPath, String requestString)
        {
            int methodCode = ParseHttpAction(httpMethod, 2);
            // Only method codes 1 and 2 are accepted, matching the GET or POST message.
            if (methodCode != 1 && !(methodCode == 2)) throw new CodecException(202, "HttpMethod must be GET or POST.");
            if (GetCharCount(requestPath) == 0) throw new CodecException(202, "RequestPath must not be empty.");
            var requestBuilder = new TextBuilder3();
            requestBuilder.Append("https://api.dropboxapi.com/2");
            // A slash is inserted only when the path lacks one, so "files/x" and "/files/x" give
            // the same URL.
            if (!(requestPath[0] == '/'))
            {
                requestBuilder.AppendChar('/');
            }


            requestBuilder.Append(requestPath);
            // An empty request string marks the call as cancelled before it is sent.
            if (GetCharCount(requestString) == 0) wasCancelled = true;
            StartTransfer(false, -1, false);

            await SendDataAsync(requestBuilder.GetText(), methodCode, requestString, false);
            await ProcessDataAsync(fileContent, false);
            // The response body is read and finished only when GetOverwrite returns true.
            if (GetOverwrite())
            {
                var bodyBuilder = new TextBuilder3();
                ReadResponseBody(bodyBuilder);
                await FinishRequest(bodyBuilder);
            }
        }


        /// <summary>
        /// Uploads a new file to the storage service.
        /// </summary>
        /// <remarks>
        /// The file is updated when a revision is set, overwritten when overwriting is enabled, and added otherwise. This returns the Id of the uploaded item.
        /// </remarks>
        public async Task<String> UploadNewFileAsync(String newFileResource)
        {
            var modeBuilder = new TextBuilder3();
            // A stored revision wins over the overwrite setting; overwrite applies only when
            // includeMediaInfo is off.
            if (revisionId.GetLength() > 0)
            {
                modeBuilder.Append("update");
            }
            else if (!includeMediaInfo && Overwrite)
            {
                modeBuilder.Append("overwrite");
            }
            else
            {
                modeBuilder.Append("add");
            }


            var resourceBuilder = new TextBuilder3();
            // The third validation flag is true for update and overwrite and false for add.
            ValidatePathParameter("NewFileResource", newFileResource, true, true, !modeBuilder.EqualsText("add"), false, false, resourceBuilder);
            await UploadFileAsync(resourceBuilder.GetText(), modeBuilder.GetText());
            ReadTextAsync("/json/id");
            return GetEncryptionKey();
        }


        /// <summary>
        /// Waits for changes after the stored change marker.
        /// </summary>
        /// <remarks>
        /// Returns true when the service reports changes within the timeout, given in seconds (30-480).
        /// </remarks>
        public async Task<bool> WaitForChangesAsync(int timeout = 120)
        {
            // The range check runs before anything is staged, so an out-of-range value never
            // reaches the service.
            if (timeout < 30 || timeout > 480) throw new CodecException(202, "Timeout must be a value in the range 30-480 (inclusive).");
            // A long poll needs a cursor from an earlier listing; without one there is nothing to
            // wait after.
            if (fileId.GetLength() == 0) throw new CodecException(202, "NextChangeMarker must be populated before calling this method.");
            GetStartByte();
            await Staging.BeginObjectAsync();
            await this.WriteValueAsync("cursor", fileId.GetText());
            await this.WriteIntAsync("timeout", timeout);
            await Staging.EndObjectAsync();
            bool hasChanges = false;
            // The current timeout is saved so it can be restored once the long poll ends.
            int previousTimeout = ((ITimeoutSettings)this).GetTimeout();
            try
            {
                // The request timeout is raised to the long-poll timeout plus 90 seconds, e.g. 120
                // becomes 210, so the client does not give up before the service answers.
                SetTimeout(timeout + 90);
                isLongPoll = true;
                await this.SendFileAsync("https://notify.dropboxapi.com/2/files/list_folder/longpoll", 2, Staging.ToJson());
                bool changed = await PatchAsync("/json/changes");
                // Changes are reported only when the field is present and true; a missing field
                // gives false.
                hasChanges = changed && IsTrue();
            }
            finally
            {
                // The previous timeout is restored even when the request throws, so later calls
                // keep their own timeout.
                SetTimeout(previousTimeout);
            }


            return hasChanges;
        }
    }
}
