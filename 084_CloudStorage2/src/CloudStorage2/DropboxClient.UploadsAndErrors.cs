/*
 * Uploads file data to Dropbox content endpoints and turns Dropbox error responses into
 * exceptions. A file is sent either as a single upload request or as an upload session: the first
 * fragment calls the session start endpoint, and each later fragment calls append_v2 with a cursor
 * built from the session id (kept in redirectUri) and the running StartByte offset. UploadFragment
 * does every send. It may fetch an OAuth token first and briefly clears the authorization or
 * content type when isLongPoll or wasCancelled is set. It adds a Dropbox-API-Path-Root header and
 * restores all saved state in its finally block. HandleError always throws. It can store a root
 * namespace id in pendingUploadId, which the next UploadFragment uses for its path-root header.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2 {
    internal partial class DropboxClient : XmlQueryRunner, IFileClient, IProgressEvents, ISslEvents {
        /// <summary>
        /// Progress is started with the full size and ended in finally, so it closes even when the
        /// upload throws. When CheckSourceAsync is true, the buffered fileContent goes out as one
        /// fragment with isLast true; otherwise SendFileAsync sends the source with an empty third
        /// argument.
        /// </summary>
        internal async Task UploadInOneRequestAsync(long size, string name) {
            try {
                this.BeginProgressOnce(size);
                if (await this.CheckSourceAsync(name)) {
                    await this.UploadFragment("https://content.dropboxapi.com/2/files/upload", 2, this.fileContent.ToBytes(), this.fileContent.Size(), true);
                }
                else {
                    await this.SendFileAsync("https://content.dropboxapi.com/2/files/upload", 2, "");
                }
            }
            finally {
                this.EndProgress();
            }
        }

        protected internal override async Task OnFragmentCompleteAsync(ByteBuffer4 args, long offset) {
            // redirectUri is empty only until the start call returns a session id, so that is how
            // the first chunk is recognised. For 4 MB chunks, the first goes to start and moves
            // StartByte from 0 to 4194304. The second carries the cursor offset 4194304 to
            // append_v2.
            bool isFirstChunk = this.redirectUri.CharCount() == 0;
            if (!isFirstChunk) {
                TextBuilder3 sb = new TextBuilder3();
                sb.SetFormatted("{\"cursor\":{\"session_id\":\"%s\",\"offset\":%lld}}", new object[] { this.redirectUri.AsString(), (object)this.StartByte });
                ((TransferEngine)this).AddCustomHeader("arg", sb.AsString());
                sb = null;
            }
            await this.UploadFragment(isFirstChunk ? "https://content.dropboxapi.com/2/files/upload_session/start" : "https://content.dropboxapi.com/2/files/upload_session/append_v2", 2, args.ToBytes(), args.Size(), isFirstChunk);
            if (isFirstChunk) {
                bool sessionFound = await this.PatchAsync("/json/session_id");
                // If no session id comes back, this throws before StartByte is advanced.
                if (!sessionFound) throw new CodecException(600, "Failed to create upload session.");
                this.redirectUri.SetTo(((XmlQueryRunner)this).GetEncryptionKey());
            }
            this.StartByte = this.StartByte + args.Size();
        }

        protected internal override async Task UploadFragment(string path, int method, byte[] buffer, int length, bool isLast) {
            // A negative length means the whole buffer is sent.
            if (length < 0) length = buffer.Length;
            // A token is obtained only when the flow's status kind is set, the call is not a long
            // poll and no access token is stored. The authorization header then uses the flow's
            // grant type.
            if (this.oauthFlow.GetStatusKind() && !this.isLongPoll && this.accessToken.CharCount() == 0) {
                if (this.oauthFlow.GetPostData()) {
                    await this.oauthFlow.ObtainTokenAsync2(false);
                }
                base.SetAuthorizationHeader(this.oauthFlow.GrantType());
            }

            TextBuilder3 url = new TextBuilder3();
            TextBuilder3 headers = new TextBuilder3();
            // These builders hold values to restore; an empty builder means nothing was changed,
            // so finally skips the restore.
            TextBuilder3 savedValue = new TextBuilder3();
            TextBuilder3 savedMethod = new TextBuilder3();
            TextBuilder3 savedHeaders = new TextBuilder3();
            try {
                if (this.isLongPoll) {
                    savedValue.SetTo(base.GetAuthorization());
                    base.SetAuthorizationHeader("");
                }
                if (this.wasCancelled) {
                    savedMethod.SetTo(this.GetRequestContentType());
                    this.SetRequestContentType("");
                }

                // Set global headers
                headers.SetTo(this.GetExtraHeaders());
                savedHeaders.SetTo(this.GetExtraHeaders());
                // A caller-supplied path-root header is left alone. Otherwise pendingUploadId
                // takes precedence over pendingCommitId, and with neither set the home root is
                // used.
                if (!headers.ContainsIgnoreCase("Dropbox-API-Path-Root:")) {
                    // Adds a CRLF so the new header starts on its own line after existing ones.
                    if (headers.CharCount() > 0 && !headers.HasSuffix("\r\n")) {
                        headers.Add("\r\n");
                    }
                    if (this.pendingUploadId.CharCount() > 0) {
                        headers.AddFormatted("Dropbox-API-Path-Root: {\".tag\": \"root\", \"root\": \"%s\"}", new object[] { this.pendingUploadId.AsString() });
                    }
                    else if (this.pendingCommitId.CharCount() > 0) {
                        headers.AddFormatted("Dropbox-API-Path-Root: {\".tag\": \"namespace_id\", \"namespace_id\": \"%s\"}", new object[] { this.pendingCommitId.AsString() });
                    }
                    else {
                        headers.Add("Dropbox-API-Path-Root: {\".tag\": \"home\"}");
                    }
                    headers.Add("\r\n");
                    this.SetExtraHeaders(headers.AsString());
                }

                this.BuildRequestUrl(path, url);
                this.SetUrl2(url.AsString());

                // Set post data
                this.SetBodySegment(buffer, 0, length);

                // Send message
                await this.ExecuteRequestAsync(method, isLast);
            }
            finally {
                if (savedValue.CharCount() > 0) {
                    base.SetAuthorizationHeader(savedValue.AsString());
                }
                if (savedMethod.CharCount() > 0) {
                    this.SetRequestContentType(savedMethod.AsString());
                }
                // This restores the header text from before the path-root line was added.
                this.SetExtraHeaders(savedHeaders.AsString());
                // Trace buffers are emptied before LogTransfer unless LogTransfers is on, so only
                // logged transfers keep their trace.
                if (!((TransferEngine)this).LogTransfers) this.ClearTraceBuffers();
                this.LogTransfer();
                this.ResetResponseState();
            }
        }

        /// <summary>
        /// Always ends by throwing: 603 for access-token errors, 600 for everything else. A typical
        /// message reads "Server Error [tag]: user message".
        /// </summary>
        protected internal override async Task HandleError(TextBuilder3 errorBody) {
            TextBuilder3 message = new TextBuilder3();
            ((XmlQueryRunner)this).RemoveExpiredCookies();
            try {
                // Parse the error body
                this.Current.SetInputPath(errorBody.AsString());
                await this.Current.ReadInputAsync();
                this.ReadTextAsync("/json/error/.tag");
                message.SetFormatted("Server Error [%s]", new object[] { ((XmlQueryRunner)this).GetEncryptionKey() });
                // A user_message is preferred; error_summary is used only when it is absent and
                // has '.' trimmed from the message.
                if (await this.PatchAsync("/json/user_message")) {
                    message.AddFormatted(": %s", new object[] { ((XmlQueryRunner)this).GetEncryptionKey() });
                }
                else if (await this.PatchAsync("/json/error_summary")) {
                    message.AddFormatted(": %s", new object[] { ((XmlQueryRunner)this).GetEncryptionKey() });
                    message.TrimChar('.');
                }
                // An invalid_root error carries the namespace id that later requests should use as
                // their root.
                if (await this.PatchAsync("/json/error/invalid_root/root_namespace_id")) {
                    this.pendingUploadId.SetTo(((XmlQueryRunner)this).GetEncryptionKey());
                }
            }
            catch (System.Exception) {
                // Any parse failure replaces whatever message was built so far.
                message.SetTo("Unable to parse the response error from the received data.");
            }
            // The check looks at the message text, so token error names anywhere in the tag or
            // summary lead to 603.
            if (message.ContainsIgnoreCase("invalid_access_token") || message.ContainsIgnoreCase("expired_access_token")) {
                throw new CodecException(603, message.AsString());
            }
            throw new CodecException(600, message.AsString());
        }
    }
}
