/*
 * Builds request bodies for a cloud storage API client and sends the prepared requests.
 * BuildRequestBodyAsync switches on a numeric mode, assembles a JSON or raw byte body and passes
 * it to SetBody. DispatchRequestAsync then sends the request by verb and turns error responses
 * into a CodecException that carries the server's detail. Uploads go fragment by fragment:
 * OnFragmentCompleteAsync places each fragment in hashBuffer and runs mode 8, where
 * UploadChunkAsync copies it into bodyWriter. StartByte advances after each fragment, so fragments
 * must be reported in order.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2
{

    internal sealed partial class ApiClient : XmlQueryRunner, IClientHost, IProgressEvents, ISslEvents
    {

        protected internal override async Task OnFragmentCompleteAsync(ByteBuffer4 data, long totalSize)
        {
            // Records the index of the current fragment, using integer division; for example,
            // StartByte 3,000,000 with FragmentSize 1,000,000 gives 3.
            retryCount = (int)(this.StartByte / this.FragmentSize);
            // Detects the last fragment when the bytes remaining fit in one fragment: totalSize
            // 3,500,000 minus StartByte 3,000,000 leaves 500,000, which is at most 1,000,000, so
            // isSorted is set; nothing here clears it again.
            if (totalSize - this.StartByte <= (long)this.FragmentSize)
            {
                this.isSorted = true;
            }
            this.SubmitHashRequest(data, "", this.uploadHash);
            // Filling hashBuffer makes UploadChunkAsync, reached through mode 8 on the next line,
            // send these fragment bytes rather than reading the source.
            this.hashBuffer.SetContent(data.ToBytes());
            await this.ExecuteRequestAsync(8);
            // StartByte moves forward only after the request completes; if ExecuteRequestAsync
            // throws, the offset is unchanged for the next call.
            this.StartByte = this.StartByte + data.Size();
        }

        /// <summary>
        /// Prepares bodyWriter for mode 8; id and address are used only when no fragment is
        /// buffered in hashBuffer.
        /// </summary>
        internal async Task UploadChunkAsync(long id, string address)
        {
            // Cleared first, so if the source check fails bodyWriter stays empty and mode 8 makes
            // no SetBody call.
            this.bodyWriter.Empty();
            // A buffered fragment takes precedence, and the early return skips the progress start
            // and the source check.
            if (this.hashBuffer.Size() > 0)
            {
                this.bodyWriter.SetContent(this.hashBuffer.ToBytes());
                return;
            }
            this.BeginProgressOnce(id);
            bool found = await this.CheckSourceAsync(address);
            if (found)
            {
                this.bodyWriter.SetContent(this.fileContent.ToBytes());
            }
        }

        /// <summary>
        /// Key and value are joined with no separator, so "a" and "b" become the token "ab".
        /// </summary>
        public async Task SaveTextAsync(string key, string value, TextBuilder3 context)
        {
            TextBuilder3 body = new TextBuilder3();
            body.Add(key);
            body.Add(value);
            await this.ResolveAsync(body.AsString(), context);
        }

        internal async Task ResolveAsync(string token, TextBuilder3 buffer)
        {
            // Reset first, so the buffer is left empty when PatchAsync reports false.
            buffer.Reset();
            bool found = await this.PatchAsync(token);
            if (found)
            {
                buffer.SetTo(((XmlQueryRunner)this).GetEncryptionKey());
            }
        }

        /// <summary>
        /// Each mode selects one operation's body; a mode with no case of its own gets the empty
        /// writer's text through the default branch.
        /// </summary>
        internal async Task BuildRequestBodyAsync(int mode)
        {
            TextBuilder3 writer = new TextBuilder3();
            SessionState folder = null;
            ProgressState share = null;
            OptionsState permission = null;
            int kind = mode;
            switch (kind)
            {
                case 2:
                    writer.Add("{\r\n");
                    writer.Add("\"name\":\"");
                    writer.Add(this.folderName.AsString());
                    writer.Add("\"\r\n}");
                    this.SetBody(ByteArrayHelper.ToUtf8Bytes(writer.AsString()));
                    break;
                case 4:
                    // The item found by itemId supplies the Name, Description, ExpirationDate and
                    // Parent Id members, in that order.
                    folder = this.FindItem(this.itemId.AsString());
                    writer.Add("{\r\n");
                    writer.Add("\"Name\":\"");
                    writer.Add(folder.GetEmail());
                    writer.Add("\",\r\n\"Description\":\"");
                    writer.Add(folder.GetLabel());
                    writer.Add("\",\r\n\"ExpirationDate\":\"");
                    writer.Add(folder.GetAddress());
                    writer.Add("\",\r\n\"Parent\":{\r\n \"Id\":\"");
                    writer.Add(folder.GetNotes());
                    writer.Add("\"\r\n}\r\n}");
                    this.SetBody(ByteArrayHelper.ToUtf8Bytes(writer.AsString()));
                    break;
                case 8:
                    // The file size and upload URL are used only when hashBuffer is empty; SetBody
                    // runs only if bodyWriter ended up non-empty.
                    await this.UploadChunkAsync(this.fileSize, this.uploadUrl.AsString());
                    if (this.bodyWriter.Size() > 0)
                    {
                        this.SetBody(this.bodyWriter.ToBytes());
                    }
                    break;
                case 10:
                    // Modes 10, 29, 30 and 31 call BuildShareBody on config with the four
                    // combinations of 0 or 1 and false or true, and then read its output from
                    // bodyWriter.
                    share = this.config;
                    this.BuildShareBody(0, false, share);
                    if (this.bodyWriter.Size() > 0)
                    {
                        this.SetBody(this.bodyWriter.ToBytes());
                    }
                    break;
                case 12:
                    share = this.FindFolder(this.linkId.AsString());
                    writer.Add("{\r\n");
                    writer.Add("\"Title\":\"");
                    writer.Add(share.GetSummary());
                    writer.Add("\",\r\n\"ShareAccessLevel\":\"");
                    // ShareAccessLevel, and MaxDownloads below, are written as integers but stay
                    // inside quotes, so the JSON carries them as strings.
                    writer.AppendInteger(share.GetCount());
                    writer.Add("\",\r\n\"ExpirationDate\":\"");
                    writer.Add(share.GetAuthor());
                    writer.Add("\",\r\n\"IsViewOnly\":\"");
                    writer.Add(share.IsActive() ? "true" : "false");
                    writer.Add("\",\r\n\"NotifyOnUse\":\"");
                    writer.Add(share.IsPinned() ? "true" : "false");
                    writer.Add("\",\r\n\"MaxDownloads\":\"");
                    writer.AppendInteger(share.GetIndex());
                    writer.Add("\"\r\n}");
                    this.SetBody(ByteArrayHelper.ToUtf8Bytes(writer.AsString()));
                    break;
                case 16:
                    writer.AddFormatted("{\r\n\"FirstName\":\"%s\",\r\n\"LastName\":\"%s\",\r\n\"Email\":\"%s\",\r\n\"Company\":\"%s\"}", new object[]
                    {
                    this.responseCache.GetLine4(),
                    this.responseCache.GetLine6(),
                    this.responseCache.GetLine3(),
                    this.responseCache.GetLine1()
                    });
                    this.SetBody(ByteArrayHelper.ToUtf8Bytes(writer.AsString()));
                    break;
                case 18:
                    ((XmlQueryRunner)this).GetStartByte();
                    // Between Staging.Nq and Staging.NA, each name field is written through
                    // WriteValueAsync only if it is non-empty; Staging.y supplies the body text.
                    await this.Staging.Nq();
                    if (this.messageBuffer.CharCount() != 0)
                    {
                        await this.WriteValueAsync("FirstName", this.messageBuffer.AsString());
                    }
                    if (this.lastName.CharCount() != 0)
                    {
                        await this.WriteValueAsync("LastName", this.lastName.AsString());
                    }
                    if (this.emailAddress.CharCount() != 0)
                    {
                        await this.WriteValueAsync("Email", this.emailAddress.AsString());
                    }
                    if (this.pathBuffer.CharCount() != 0)
                    {
                        await this.WriteValueAsync("Company", this.pathBuffer.AsString());
                    }
                    await this.Staging.NA();
                    writer.Add(this.Staging.y());
                    this.SetBody(ByteArrayHelper.ToUtf8Bytes(writer.AsString()));
                    break;
                case 21:
                    // Modes 21 and 22 share BuildPermissionBody: 21 passes the permissions field
                    // with true, and 22 passes the links entry at maxRetries with false.
                    permission = this.permissions;
                    this.BuildPermissionBody(writer, permission, true);
                    this.SetBody(ByteArrayHelper.ToUtf8Bytes(writer.AsString()));
                    break;
                case 22:
                    // The cast throws InvalidCastException if that entry is not an OptionsState.
                    permission = (OptionsState)this.links[this.maxRetries];
                    this.BuildPermissionBody(writer, permission, false);
                    this.SetBody(ByteArrayHelper.ToUtf8Bytes(writer.AsString()));
                    break;
                case 26:
                    // Mode 26 builds nothing and sends whatever bodyWriter already holds, if
                    // anything.
                    if (this.bodyWriter.Size() > 0)
                    {
                        this.SetBody(this.bodyWriter.ToBytes());
                    }
                    break;
                case 27:
                    writer.Add("{\r\n");
                    // The Name member and its comma are written only when fileName is non-empty;
                    // with an empty name the body is just {"Parent":{"Id":"..."}} with targetId.
                    if (this.fileName.CharCount() > 0)
                    {
                        writer.Add("\"Name\":\"");
                        writer.Add(this.fileName.AsString());
                        writer.Add("\",");
                    }
                    writer.Add("\r\n\"Parent\":{\r\n \"Id\":\"");
                    writer.Add(this.targetId.AsString());
                    writer.Add("\"\r\n}\r\n}");
                    this.SetBody(ByteArrayHelper.ToUtf8Bytes(writer.AsString()));
                    break;
                case 29:
                    share = this.config;
                    this.BuildShareBody(1, false, share);
                    if (this.bodyWriter.Size() > 0)
                    {
                        this.SetBody(this.bodyWriter.ToBytes());
                    }
                    break;
                case 30:
                    share = this.config;
                    this.BuildShareBody(0, true, share);
                    if (this.bodyWriter.Size() > 0)
                    {
                        this.SetBody(this.bodyWriter.ToBytes());
                    }
                    break;
                case 31:
                    share = this.config;
                    this.BuildShareBody(1, true, share);
                    if (this.bodyWriter.Size() > 0)
                    {
                        this.SetBody(this.bodyWriter.ToBytes());
                    }
                    break;
                case 33:
                    writer.Add("[");
                    // Each id is quoted and followed by a comma, except the last, which closes the
                    // array; ids a and b give ["a","b"].
                    for (int index = 0; index < this.itemIds.Size(); index++)
                    {
                        writer.Add("\"");
                        writer.Add(this.itemIds.ItemAt(index));
                        writer.Add("\"");
                        if (index != this.itemIds.Size() - 1)
                        {
                            writer.Add(",");
                        }
                        else
                        {
                            writer.Add("]");
                        }
                    }
                    this.SetBody(ByteArrayHelper.ToUtf8Bytes(writer.AsString()));
                    break;
                default:
                    this.SetBody(ByteArrayHelper.ToUtf8Bytes(writer.AsString()));
                    break;
            }
        }

        /// <summary>
        /// The verb is compared without regard to case; a verb matching no branch sends nothing but
        /// still runs the response handling after the try.
        /// </summary>
        internal async Task DispatchRequestAsync(TextBuilder3 method, string path)
        {
            TextBuilder3 headers = new TextBuilder3();
            TextBuilder3 body = new TextBuilder3();
            try
            {
                try
                {
                    if (method.EqualsNoCase("GET"))
                    {
                        await this.PostAsync(path);
                    }
                    else if (method.EqualsNoCase("POST"))
                    {
                        await this.HeadAsync(path);
                    }
                    else if (method.EqualsNoCase("PUT"))
                    {
                        await this.OptionsAsync(path);
                    }
                    else if (method.EqualsNoCase("DELETE"))
                    {
                        await this.GetAsync(path);
                    }
                    else if (method.EqualsNoCase("HEAD"))
                    {
                        await ((HttpSession)this).PutAsync(path);
                    }
                    else if (method.EqualsNoCase("PATCH"))
                    {
                        // PATCH sets the verb override and then makes the same call as the PUT
                        // branch; the finally block clears the override afterwards.
                        this.SetRequestVerb("PATCH");
                        await this.OptionsAsync(path);
                    }
                }
                catch (CodecException apiError)
                {
                    TextBuilder3 detail = new TextBuilder3();
                    // On an API error, the response body is read so the server's own explanation
                    // can be reported.
                    this.RemoveExpiredCookies();
                    this.ReadResponseBody(body);
                    if (body.CharCount() != 0)
                    {
                        if (headers.ContainsIgnoreCase("application/json"))
                        {
                            // A JSON error body is parsed and read at /json/code and
                            // /json/message, giving detail of the form "code:message", or only the
                            // message when the code is empty.
                            this.Current.SetInputPath(body.AsString());
                            await this.Current.ReadInputAsync();
                            TextBuilder3 message = new TextBuilder3();
                            this.Current.SetElementName("/json/code");
                            message.SetTo(((XmlQueryRunner)this).GetEncryptionKey());
                            if (message.CharCount() > 0)
                            {
                                detail.SetTo(message.AsString());
                                detail.AppendCharacter(':');
                            }
                            message.Reset();
                            this.Current.SetElementName("/json/message");
                            detail.Add(((XmlQueryRunner)this).GetEncryptionKey());
                        }
                        else
                        {
                            // A body that is not JSON is used as the detail text as it stands.
                            detail.SetTo(body.AsString());
                        }
                    }
                    // With no detail, the original exception propagates; otherwise a new
                    // CodecException with code 600 carries the detail.
                    if (detail.CharCount() == 0)
                    {
                        throw apiError;
                    }
                    throw new CodecException(600, detail.AsString());
                }
            }
            finally
            {
                // Clearing the verb in finally, on success or failure, keeps a PATCH override from
                // carrying into the next request.
                this.SetRequestVerb("");
            }
            headers.SetTo(this.GetContentType());
            // After a successful call, only JSON responses have their body read and passed to
            // FinishRequest.
            if (headers.ContainsIgnoreCase("application/json"))
            {
                this.ReadResponseBody(body);
                await this.FinishRequest(body);
            }
            // Trace buffers are cleared unless LogTransfers is set, and LogTransfer runs in both
            // cases.
            if (!((TransferEngine)this).LogTransfers)
            {
                this.ClearTraceBuffers();
            }
            this.LogTransfer();
        }

    }
}
