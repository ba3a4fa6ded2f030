/*
 * Uploads whole files and individual large-file parts, and turns failed server replies into
 * CodecException codes. Each request is built from a SHA1 content header and an authorization
 * value, then sent through UploadFragment. For large files, SendPartAsync moves the shared
 * counters StartByte and resumePartCount forward. RetryAfterReauthAsync depends on the codes that
 * ThrowErrorResponseAsync raises to decide whether to fetch a new upload URL and resend the part
 * once.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace CloudStorage2 {
    internal partial class B2Client : XmlQueryRunner, IApiEvents, IProgressEvents, ISslEvents {
        private async Task UploadSimpleAsync(string UploadUrl, string Authorization, Boolean Flag) {
            ValidateReadableFile();

            TextBuilder3 Request = new TextBuilder3 { };
            bool HasFlag = false;

            long Length = GetContentLength(payloadBuffer);

            // A temporary file is used only when Flag is set, there is data or a stream, and
            // HasEncryption is true. In that case Length becomes the temp file's length, and
            // HasFlag marks the file for deletion in the finally block.
            if (Flag && (Length > 0 || UploadStream != null) && HasEncryption()) {
                ReadTempFileName(Request);
                await TransferDataAsync(Request.AsString(), true, payloadBuffer, UploadStream);
                HasFlag = true;
                Length = GetFileLength(Request.AsString());
            }

            try {
                BeginProgressOnce(Length);
                // The SHA1 is written into ContentBuffer and then sent as the X-Bz-Content-Sha1
                // header.
                ComputeSha1(Request.AsString(), null, ContentBuffer);
                AddHeader2("X-Bz-Content-Sha1", ContentBuffer.AsString());

                SetUploadAuthorization(Authorization);
                // CheckSourceAsync decides whether the in-memory payloadBuffer is sent directly or
                // the file is sent through SendFileAsync.
                if (await CheckSourceAsync(Request.AsString())) {
                    await UploadFragment(UploadUrl, 2, payloadBuffer.ToBytes(), payloadBuffer.Size(), true);
                } else {
                    await SendFileAsync(UploadUrl, 2, "");
                }
            } finally {
                // Runs even when the upload throws, so progress always ends and any temp file is
                // removed.
                EndProgress();
                if (HasFlag) DeleteFileQuietly(Request.AsString());
            }
        }

        private async Task RetryAfterReauthAsync(ByteBuffer4 source, long offset) {
            TextBuilder3 session = new TextBuilder3 { };
            CodecException apiError;
            try {
                try {
                    // The part's hash is computed once into session and reused for the resend, so
                    // the retry sends the same header.
                    ComputeSha1("", source, session);
                    await SendPartDataAsync(source, session.AsString());
                } catch (CodecException ex) {
                    apiError = ex;
                    // Only one retry is made; a second failure from SendPartDataAsync propagates, as does any
                    // other code.
                    if (apiError.GetCode() == 702) {
                        isCancelled = true;
                        ResetResponseState();
                        await GetUploadUrlAsync(resumeTokenBuffer.AsString(), true, partSha1Buffer, partHashBuffer);

                        await SendPartDataAsync(source, session.AsString());
                    } else {
                        throw;
                    }
                }
            } finally {
                // Clears the retry flag and response state whether the send succeeded, was
                // retried, or failed.
                isCancelled = false;
                ResetResponseState();
            }
        }

        private async Task SendPartAsync(ByteBuffer4 source, string sha1) {
            // State 3 makes an auth failure clear both part buffers and report 702.
            authorizationState = 3; /* writing.large */

            // partHashBuffer supplies the authorization and partSha1Buffer the target URL.
            SetUploadAuthorization(partHashBuffer.AsString());
            AddIntHeader("X-Bz-Part-Number", resumePartCount);
            AddHeader2("X-Bz-Content-Sha1", sha1);
            await UploadFragment(partSha1Buffer.AsString(), 2, source.ToBytes(), source.Size(), true);

            // Counters move only after a successful send, so a failed part keeps its number. For
            // example, a 5-byte part at StartByte 0 and resumePartCount 1 leaves StartByte 5 and
            // resumePartCount 2.
            StartByte += source.Size();
            resumePartCount = resumePartCount + 1;
        }

        protected internal override async Task UploadFragment(string remoteName, int partNumber, byte[] data, int length, Boolean isLastPart) {
            // A negative length means the whole array is sent.
            if (length < 0) length = data.Length;

            TextBuilder3 session = new TextBuilder3 { };
            try {
                // In state 0 the authorization comes from lastErrorBuffer. Other states use
                // whatever SetUploadAuthorization stored earlier.
                if (authorizationState == 0) {
                    SetAuthorizationHeader(lastErrorBuffer.AsString());
                }

                AppendQueryParameters(remoteName, session);
                ApplyRequestHeaders();

                SerializeHeaders();
                SetUrl2(session.AsString());

                SetBodySegment(data, 0, length);
                await ExecuteRequestAsync(partNumber, isLastPart);
            } finally {
                // Runs even when the request throws, so trace buffers and response state never
                // carry over to the next request.
                if (!LogTransfers) ClearTraceBuffers();
                LogTransfer();
                ResetResponseState();
            }
        }

        /// <summary>
        /// Always ends by throwing. The code and optional message are read from the JSON body to
        /// form text such as "Server Error [code]: message", and that text then picks the error
        /// code.
        /// </summary>
        private async Task ThrowErrorResponseAsync(TextBuilder3 session) {
            TextBuilder3 errorResponse = new TextBuilder3 { };
            RemoveExpiredCookies();

            try {
                Current.S(session.AsString());
                await Current.Nu();

                Current.J("/json/code");
                errorResponse.SetFormatted("Server Error [%s]", ((XmlQueryRunner)this).GetEncryptionKey());

                if (await PatchAsync("/json/message") && !GetStatusKind()) {
                    errorResponse.AddFormatted(": %s", ((XmlQueryRunner)this).GetEncryptionKey());
                }
            } catch (Exception) {
                // None of the keywords below appear in this fallback text, so a parse failure
                // always ends as code 600.
                errorResponse.SetTo("Unable to parse the response error from the received data.");
            }

            // These are case-insensitive substring checks. For example, "Server Error
            // [expired_auth_token]" in state 1 throws 701.
            if (errorResponse.ContainsIgnoreCase("bad_auth_token") || errorResponse.ContainsIgnoreCase("expired_auth_token")) {
                int errorCode;
                switch (this.authorizationState) {
                    case 0: 
                        // Clearing this removes the authorization header that UploadFragment uses
                        // in state 0.
                        lastErrorBuffer.Reset();
                        errorCode = 700;
                        break;
                    case 1: 
                        errorCode = 701;
                        break;
                    // While writing a large file's parts, both part buffers are cleared here so
                    // that the retry's GetUploadUrlAsync fills them afresh before the part is
                    // resent.
                    case 3: 
                        partHashBuffer.Reset();
                        partSha1Buffer.Reset();
                        errorCode = 702;
                        break;
                    case 2:
                        errorCode = 702;
                        break;
                    default:
                        errorCode = 700;
                        break;
                }

                throw new CodecException(errorCode, errorResponse.AsString());
            } else if (errorResponse.ContainsIgnoreCase("service_unavailable") && errorResponse.ContainsIgnoreCase("busy")) {
                // Uses the same 702 as the part auth failures, so RetryAfterReauthAsync also
                // retries a busy service once.
                throw new CodecException(702, errorResponse.AsString());
            } else if (errorResponse.ContainsIgnoreCase("unauthorized") || errorResponse.ContainsIgnoreCase("unsupported")) {
                throw new CodecException(603, errorResponse.AsString());
            } else {
                throw new CodecException(600, errorResponse.AsString());
            }
        }
    }
}
