/*
 * Uploads file content to a OneDrive drive through Microsoft Graph, and resolves the "root" alias
 * to a concrete item id. Empty content goes in a single request; other content goes through an
 * upload session. UploadItemAsync is the entry point. It may stage encrypted content in a
 * temporary file, then calls CreateUploadSessionAsync, which posts the session request and stores
 * the returned upload URL and expiry, before the data is sent as fragments or as one chunk. Both
 * methods temporarily change shared client settings such as extra headers, content type and
 * redirect following, and restore them in finally blocks so later requests see the earlier values.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CloudStorage2
{
    internal partial class AsyncOneDriveClient : XmlQueryRunner, IDriveApi, IProgressEvents, ISslEvents
    {
        private async Task CreateUploadSessionAsync(HashState source, bool overwrite)
        {
            TextBuilder3 responseBody = new TextBuilder3();
            TextBuilder3 headers = new TextBuilder3();
            // This keeps a second copy of the current extra headers so the finally block can restore them
            // after the If-Match header is added for one request.
            TextBuilder3 fallbackHeaders = new TextBuilder3();
            fallbackHeaders.SetTo(GetExtraHeaders());
            headers.SetTo(GetExtraHeaders());
            // The If-Match line is appended straight after the existing headers, so a CRLF is
            // added first unless the header text is empty or already ends with one.
            if (headers.CharCount() > 0 && !headers.HasSuffix("\r\n"))
            {
                headers.Add("\r\n");
            }
            // If-Match is sent only when not overwriting and the source's producer value is
            // non-empty, which makes the request conditional on that value.
            if (!overwrite && GetCharCount(source.GetProducer()) > 0)
            {
                headers.AddFormatted("If-Match: %s\r\n", source.GetProducer());
            }
            // Overwrite builds the path from source.GetLanguage() via AppendResourcePath;
            // otherwise it uses source.GetEmail() via AppendPath.
            if (overwrite)
            {
                AppendResourcePath("createUploadSession", source.GetLanguage(), responseBody);
            }
            else
            {
                AppendPath("createUploadSession", "", source.GetEmail(), responseBody);
            }
            SetConflictBehavior();
            ((XmlQueryRunner)this).GetStartByte();
            await Staging.Nq();
            await Staging.b("item");
            await Staging.Nq();
            // When overwrite is true the configured conflict behavior is sent; otherwise the value
            // is always "replace".
            await Staging.WritePropertyValueAsync("@microsoft.graph.conflictBehavior", overwrite ? conflictBehavior.AsString() : "replace", 2);
            if (overwrite)
            {
                await Staging.WritePropertyValueAsync("name", source.GetLanguage(), 2);
                // fileSystemInfo is written if at least one timestamp is non-empty, and both
                // timestamps are then passed to WriteNamedValueAsync even if one of them is empty.
                if (createdDateTime.CharCount() > 0 || lastModifiedDateTime.CharCount() > 0)
                {
                    await Staging.b("fileSystemInfo");
                    await Staging.Nq();
                    await WriteNamedValueAsync("createdDateTime", createdDateTime.AsString(), 2);
                    await WriteNamedValueAsync("lastModifiedDateTime", lastModifiedDateTime.AsString(), 2);
                    await Staging.NA();
                }
            }
            await Staging.NA();
            await Staging.NA();
            try
            {
                SetExtraHeaders(headers.AsString());
                await SendFileAsync(responseBody.AsString(), 2, Staging.y());
            }
            finally
            {
                SetExtraHeaders(fallbackHeaders.AsString());
            }
            // Both values must be read. If expirationDateTime is missing, the uploadUrl read is
            // skipped and code 600 is thrown. A later resumed upload requires uploadSessionUrl to
            // be set.
            bool item = await ReadIntoAsync("/json/expirationDateTime", expirationDateTime);
            if (!item || !await ReadIntoAsync("/json/uploadUrl", uploadSessionUrl))
            {
                throw new CodecException(600, "Failed to create upload session.");
            }
        }

        private async Task UploadItemAsync(HashState source, bool overwrite)
        {
            // A resume is transfer mode with a positive StartByte, and it needs the session URL
            // from an earlier CreateUploadSessionAsync, so it fails at once with code 609 when
            // that URL is empty.
            if (isTransferring && StartByte > 0 && uploadSessionUrl.CharCount() == 0)
            {
                throw new CodecException(609, "ResumeURL must be set before attempting to resume an upload.");
            }
            ValidateReadableFile();
            TextBuilder3 requestBuffer = new TextBuilder3();
            bool sizeKnown = false;
            long totalSize = GetContentLength(fileContent);
            // Work happens only when the source count is zero and there is content or overwrite is
            // set. For example, count 0, content length 0 and overwrite false does nothing.
            if (source.GetCount() == 0L && (totalSize != 0 || overwrite))
            {
                // With encryption on, the data is first written to a temporary file and the upload
                // size becomes that file's length. sizeKnown marks the file for deletion in the
                // finally block.
                if ((totalSize > 0 || UploadStream != null) && HasEncryption())
                {
                    ReadTempFileName(requestBuffer);
                    await TransferDataAsync(requestBuffer.AsString(), true, fileContent, UploadStream);
                    sizeKnown = true;
                    totalSize = GetFileLength(requestBuffer.AsString());
                }
                TextBuilder3 headerBuffer = new TextBuilder3();
                TextBuilder3 contentHeaders = new TextBuilder3();
                // Content type, extra headers and follow-redirects mode are saved here and restored in the finally
                // block, so the per-upload settings never leak into later requests.
                int savedFollowRedirects = GetFollowRedirects();
                try
                {
                    headerBuffer.SetTo(GetRequestContentType());
                    contentHeaders.SetTo(GetExtraHeaders());
                    ClearTraceBuffers();
                    LogTransfers = true;
                    // Empty content skips the session and goes as one request to the item's
                    // content path. Progress starts at 0 and is ended even if the send throws.
                    if (totalSize == 0)
                    {
                        TextBuilder3 contentRequest = new TextBuilder3();
                        AppendResourcePath("content", source.GetLanguage(), contentRequest);
                        SetConflictBehavior();
                        AddCustomHeader("@microsoft.graph.conflictBehavior", conflictBehavior.AsString());
                        SetRequestContentType("application/octet-stream");
                        try
                        {
                            BeginProgressOnce(0L);
                            await SendFileAsync(contentRequest.AsString(), 5, "");
                        }
                        finally
                        {
                            EndProgress();
                        }
                    }
                    else if (isTransferring && StartByte > 0)
                    {
                        // Resuming reuses the stored session URL without creating a new session,
                        // and redirect following is turned off for the fragment requests.
                        SetRequestContentType("application/octet-stream");
                        SetFollowRedirects(0);
                        await SendFragmentsAsync(totalSize, fileContent, requestBuffer.AsString());
                    }
                    else
                    {
                        // A new session is created first. Transfer mode then sends fragments;
                        // otherwise the whole content goes through WriteChunkAsync.
                        await CreateUploadSessionAsync(source, overwrite);
                        SetRequestContentType("application/octet-stream");
                        if (isTransferring)
                        {
                            SetFollowRedirects(0);
                            await SendFragmentsAsync(totalSize, fileContent, requestBuffer.AsString());
                        }
                        else
                        {
                            await WriteChunkAsync(totalSize, requestBuffer.AsString());
                        }
                    }
                }
                finally
                {
                    // The temporary file is removed only when it was created above.
                    if (sizeKnown)
                    {
                        DeleteFileQuietly(requestBuffer.AsString());
                    }
                    SetRequestContentType(headerBuffer.AsString());
                    SetExtraHeaders(contentHeaders.AsString());
                    SetFollowRedirects(savedFollowRedirects);
                    LogTransfers = false;
                    ResetResponseState();
                }
            }
        }

        private async Task ResolveRootIdAsync(TextBuilder3 idBuffer)
        {
            // Only the exact alias "root" triggers a request; any other id is left unchanged.
            if (idBuffer.EqualsExactly("root"))
            {
                TextBuilder3 rootBuffer = new TextBuilder3();
                AppendDriveRoot(rootBuffer);
                rootBuffer.Add("/root");
                // $select=id limits the root item response to its id.
                AddCustomHeader("$select", "id");
                await SendFileAsync(rootBuffer.AsString(), 1, "");
                ReadTextAsync("/json/id");
                idBuffer.SetTo(((XmlQueryRunner)this).GetEncryptionKey());
            }
        }
	}
}
