/*
 * Parses and builds multipart MIME documents. A load (from a file named by the root part's Body,
 * from the root Body bytes, or from a seekable stream) scans the source once. It records each
 * part's headers and byte ranges but decodes no body. Bodies are decoded later, one at a time, by
 * ProcessPart, which reopens the source that lastAction names. A save builds the root headers,
 * then writes each part's headers and transfer-encoded body between boundary delimiters to a file,
 * to memory or to a caller's stream. Every load, save and clear runs through RunActionCore, which
 * allows one action at a time; parsing and writing share one CharsetConverter whose Source and
 * Target are set per call and cleared afterwards.
 */
using CloudStorage2.ShortNames;
using System;
using System.Globalization;
using CloudStorage2;
using System.Threading.Tasks;
using System.IO;

namespace CloudStorage2
{
    /// <summary>
    /// Holds the root part and the list of parsed or added parts. The root's Body changes meaning
    /// with the action: it is the file path, the document bytes, or the saved output.
    /// </summary>
    internal sealed class MimeDocument : ITimeoutSettings
    {
        /// <summary>
        /// The sink is kept only when it implements IPartSink; any other object, null included,
        /// leaves header notifications off. owner goes to the base constructor.
        /// </summary>
        public MimeDocument(object sink, object owner) :	base(owner)
        {
            if (sink is IPartSink)
            {
                partSink = (IPartSink)sink;
            }
            // Initialize has to run here, because the fields alone leave rootPart and encoder
            // null.
            Initialize();
        }

        /// <summary>
        /// Restores every setting to its default and creates a fresh encoder, an empty part list
        /// and a new root part. alternateCharsetNames and partSink are not touched here, so both
        /// survive a reset.
        /// </summary>
        private void Initialize()
        {
            encoder = new CharsetConverter(null, new object());
            currentAction = 0;
            lastAction = 0;
            boundaryPrefix = "boundary";
            // 100 is the default cap on parsed parts; -1 removes the cap (see SetMaxParts and the
            // parse loop in ParseStream).
            maxParts = 100;
            dontQuoteBoundary = false;
            includeHeaders = false;
            allowBlankLineBeforeHeaders = false;
            // An empty headerBytes tells ParseStream to read the root header block from the source
            // itself.
            headerBytes = CryptoProviderBase.emptyBytes;
            sourceBytes = CryptoProviderBase.emptyBytes;
            totalLength = 0;
            progress = 0;
            dontFoldHeaders = false;
            ignoreInvalidQPEncoding = false;
            // Nothing in this class changes leadingCrLf after this, so WriteDocument always writes
            // a CRLF before the first delimiter.
            leadingCrLf = true;
            tempFilePath = "";
            parts = new ObjectList2();
            inputStream = null;
            outputStream = null;

            requireVersionHeader = false;
            autoJapaneseCharset = false;
            allowMissingBoundary = false;
            sanitizeFilename = false;
            // The root part is created last, after the part list it may be added to.
            rootPart = CreateRootPart();
        }

        /// <summary>
        /// Runs Initialize synchronously; the returned task has already completed when the caller
        /// gets it.
        /// </summary>
        public async System.Threading.Tasks.Task ResetStateAsync()
        {
            Initialize();
        }

        public void SetDontFoldHeaders(bool value)
        {
            dontFoldHeaders = value;
        }

        public bool GetDontFoldHeaders()
        {
            return dontFoldHeaders;
        }

        public bool GetAutoJapaneseCharset()
        {
            return autoJapaneseCharset;
        }

        public void SetAutoJapaneseCharset(bool value)
        {
            autoJapaneseCharset = value;
        }

        public bool GetAllowMissingBoundary()
        {
            return allowMissingBoundary;
        }

        public void SetAllowMissingBoundary(bool value)
        {
            allowMissingBoundary = value;
        }

        public bool GetSanitizeFilename()
        {
            return sanitizeFilename;
        }

        public void SetSanitizeFilename(bool value)
        {
            sanitizeFilename = value;
        }

        /// <summary>
        /// Handles named settings. When request.AsksForValue() is true the current value is returned as a
        /// string; otherwise the setting is assigned and "" is returned. Names not matched here
        /// fall through to the base class.
        /// </summary>
        protected internal override async System.Threading.Tasks.Task<string> ProcessConfigItemAsync(ApiRequest request)
        {
            if (request.NameEquals("TempFilePath"))
            {
                if (request.AsksForValue())
                {
                    return GetTempFilePath();
                }
                else
                {
                    SetTempFilePath(request.ValueText());
                }

                return "";
            }
            else if (request.NameEquals("MaxParts"))
            {
                // MaxParts reads and writes go through GetMaxParts and SetMaxParts, so assigning
                // it can also truncate the current part list.
                if (request.AsksForValue())
                {
                    return GetMaxParts().ToString();
                }
                else
                {
                    SetMaxParts(request.ValueAsInt());
                }

                return "";
            }
            else if (request.NameEquals("IncludeHeaders"))
            {
                if (request.AsksForValue())
                {
                    return includeHeaders.ToString();
                }
                else
                {
                    includeHeaders = request.ValueAsBool();
                }

                return "";
            }
            else if (request.NameEquals("RequireVersionHeader"))
            {
                if (request.AsksForValue())
                {
                    return requireVersionHeader.ToString();
                }
                else
                {
                    requireVersionHeader = request.ValueAsBool();
                }

                return "";
            }
            else if (request.NameEquals("DontFoldHeaders"))
            {
                if (request.AsksForValue())
                {
                    return GetDontFoldHeaders().ToString();
                }
                else
                {
                    SetDontFoldHeaders(request.ValueAsBool());
                }

                return "";
            }
            else if (request.NameEquals("FoldHeaders"))
            {
                // FoldHeaders is the inverse view of the dontFoldHeaders flag: reading it gives
                // True when the flag is false, and writing True clears the flag.
                if (request.AsksForValue())
                {
                    return (!GetDontFoldHeaders()).ToString();
                }
                else
                {
                    SetDontFoldHeaders(!request.ValueAsBool());
                }

                return "";
            }
            else if (request.NameEquals("DontQuoteBoundary"))
            {
                if (request.AsksForValue())
                {
                    return GetDontQuoteBoundary().ToString();
                }
                else
                {
                    SetDontQuoteBoundary(request.ValueAsBool());
                }

                return "";
            }
            else if (request.NameEquals("AllowBlankLineBeforeHeaders"))
            {
                if (request.AsksForValue())
                {
                    return GetAllowBlankLineBeforeHeaders().ToString();
                }
                else
                {
                    SetAllowBlankLineBeforeHeaders(request.ValueAsBool());
                }

                return "";
            }
            else if (request.NameEquals("IgnoreInvalidQPEncoding"))
            {
                if (request.AsksForValue())
                {
                    return ignoreInvalidQPEncoding.ToString();
                }
                else
                {
                    ignoreInvalidQPEncoding = request.ValueAsBool();
                }

                return "";
            }
            else if (request.NameEquals("AutoJapaneseCharset"))
            {
                if (request.AsksForValue())
                {
                    return GetAutoJapaneseCharset().ToString();
                }
                else
                {
                    SetAutoJapaneseCharset(request.ValueAsBool());
                }

                return "";
            }
            else if (request.NameEquals("AllowMissingBoundary"))
            {
                if (request.AsksForValue())
                {
                    return GetAllowMissingBoundary().ToString();
                }
                else
                {
                    SetAllowMissingBoundary(request.ValueAsBool());
                }

                return "";
            }
            else if (request.NameEquals("SanitizeFilename"))
            {
                if (request.AsksForValue())
                {
                    return GetSanitizeFilename().ToString();
                }
                else
                {
                    SetSanitizeFilename(request.ValueAsBool());
                }

                return "";
            }
            else if (request.NameEquals("AlternateCharsetNames"))
            {
                // The value is a semicolon-separated list of charset:replacement entries.
                // ParsePartHeaders consults it after each part's headers are read.
                if (request.AsksForValue())
                {
                    return alternateCharsetNames;
                }
                else
                {
                    alternateCharsetNames = request.ValueString();
                }

                return "";
            }
            else if (request.NameEquals("BodyOffset") && request.AsksForValue())
            {
                return (rootPart == null ? "" : rootPart.BodyOffset.ToString());
            }
            else if (request.NameEquals("PartsOffset") && request.AsksForValue())
            {
                // GetPart throws CodecException 202 for an index outside the list, so an
                // out-of-range index raises an error rather than returning empty. The offsets are
                // the ones recorded by ParseStream.
                return (GetPart(request.TargetIndex()) == null ? "" : GetPart(request.TargetIndex()).RawOffset.ToString());
            }
            else if (request.NameEquals("PartsLength") && request.AsksForValue())
            {
                return (GetPart(request.TargetIndex()) == null ? "" : GetPart(request.TargetIndex()).RawLength.ToString());
            }
            return await base.ProcessConfigItemAsync(request);
        }

        /// <summary>
        /// -1 means no limit and never truncates. For any other count below the current list size,
        /// Resize is called with that count. For example, 5 parsed parts and SetMaxParts(3) pass 3
        /// to Resize, and a count of 0 passes 0.
        /// </summary>
        public void SetMaxParts(int count)
        {
            maxParts = count;
            if (parts.Count > count && count != -1)
                parts.Resize(count);
        }

        public int GetMaxParts()
        {
            return maxParts;
        }

        /// <summary>
        /// Replacing the root part also drops its headers, boundary and Body. The loads in
        /// RunActionCore copy the old Body first and put it back after this call.
        /// </summary>
        public void ResetParts()
        {
            parts.Clear();
            rootPart = CreateRootPart();
        }

        /// <summary>
        /// GetPart throws CodecException 202 when index is outside the part list.
        /// </summary>
        public async Task<byte[]> GetPartBytesAsync(int index)
        {
            var body = await GetPart(index).GetBodyAsync();
            return body;
        }

        public async Task<string> GetPartStringAsync(int index)
        {
            var text = await ReadPartTextAsync(index);
            return text;
        }

        public async Task WritePartToStreamAsync(int index, ContentStream stream)
        {
            await GetPart(index).SaveBodyStreamAsync(stream);
        }

        /// <summary>
        /// Action 1 reads the file whose path is held, as bytes, in the root part's Body.
        /// </summary>
        public async Task LoadFileAsync()
        {
            await RunActionAsync(1);
        }

        /// <summary>
        /// Action 2 parses the document bytes held in the root part's Body.
        /// </summary>
        public async Task LoadStreamAsync()
        {
            await RunActionAsync(2);
        }

        /// <summary>
        /// Action 6 parses the caller's stream from its current position and leaves the stream
        /// open, so later ProcessPart calls can read from it.
        /// </summary>
        public async Task LoadSeekableAsync(ContentStream stream)
        {
            try
            {
                // ParseStream and ProcessPart move this stream backward after reading, which is
                // why seekability is required before anything is stored.
                if (!stream.IsSeekable())
                {
                    var error = new CodecException(290, "InputStream must have seeking enabled.");
                    throw error;
                }
            }
            catch (System.Exception ex)
            {
                // An IOException raised while checking becomes the same CodecException 290 with
                // the cause attached. Any other exception is rethrown unchanged.
                var ioError = ex as System.IO.IOException;
                if (ioError != null)
                {
                    var wrapped = new CodecException(ioError, 290, "InputStream must have seeking enabled.");
                    throw wrapped;
                }
                else
                    throw;
            }

            // The stream is stored before the action runs, so both RunActionCore case 6 and later
            // ProcessPart calls use the same object.
            inputStream = stream;
            await RunActionAsync(6);
        }

        /// <summary>
        /// Action 3 writes to the file whose path is the root Body, decoded as UTF-8.
        /// </summary>
        public async Task SaveToFileAsync()
        {
            await RunActionAsync(3);
        }

        /// <summary>
        /// Action 4 leaves the built document bytes in the root part's Body.
        /// </summary>
        public async Task SaveToMemoryAsync()
        {
            await RunActionAsync(4);
        }

        /// <summary>
        /// Action 7 writes to this stream, and RunActionCore closes it in its finally block once
        /// writing ends.
        /// </summary>
        public async Task SetOutputStreamAsync(ContentStream stream)
        {
            outputStream = stream;
            await RunActionAsync(7);
        }

        /// <summary>
        /// Action 5 only calls ResetParts, but it still goes through the busy check and records 5
        /// as lastAction.
        /// </summary>
        public async Task ClearPartsAsync()
        {
            await RunActionAsync(5);
        }

        /// <summary>
        /// Clearing through RunAction sets lastAction to 5. After that, ProcessPart has no load
        /// source, and GetDocumentBytes returns the root Body as is.
        /// </summary>
        public void ClearPartsAction()
        {
            RunAction(5);
        }

        public void SetTempFilePath(string path)
        {
            // The value is passed through StringUtil.OrEmpty before it is stored, and ProcessPart
            // later hands it to LocalFileInfo.CreateTemp.
            tempFilePath = StringUtil.OrEmpty(path);
        }

        public string GetTempFilePath()
        {
            return tempFilePath;
        }

        /// <summary>
        /// The boundary is stored on the root part. ResetParts and every load replace the root, so
        /// the boundary is empty until parsed headers or BuildHeaders set it again.
        /// </summary>
        public string GetBoundary()
        {
            return rootPart.GetBoundary();
        }

        public void SetBoundary(string boundary)
        {
            rootPart.SetBoundary(boundary);
        }

        public byte[] GetDocumentBytes()
        {
            // After anything other than a file or memory load (actions 1 and 2), the root Body is
            // returned unchanged. After a memory save (4), that is the built document.
            if (lastAction != 2 && lastAction != 1)
            {
                return rootPart.Body;
            }
            else
            {
                try
                {
                    // After a load, the root's recorded range is decoded into memory and replaces
                    // Body. That range is the preamble before the first delimiter, or the whole
                    // body when there is no boundary.
                    ProcessPart(rootPart, false);
                }
                catch (CodecException)
                {
                    // A decoding failure returns an empty array instead of throwing.
                    return CryptoProviderBase.emptyBytes;
                }

                return rootPart.Body;
            }
        }

        /// <summary>
        /// RunActionCore turns this header string into headerBytes before a load. A non-empty value
        /// is then parsed as the root headers instead of reading them from the source.
        /// </summary>
        public string GetSourceFileName()
        {
            return rootPart.GetHeaderString();
        }

        public bool GetDontQuoteBoundary()
        {
            return dontQuoteBoundary;
        }

        public void SetDontQuoteBoundary(bool value)
        {
            dontQuoteBoundary = value;
        }

        public bool GetAllowBlankLineBeforeHeaders()
        {
            return allowBlankLineBeforeHeaders;
        }

        public void SetAllowBlankLineBeforeHeaders(bool value)
        {
            allowBlankLineBeforeHeaders = value;
        }

        public ObjectList2 GetParts()
        {
            return parts;
        }

        public MimePart2 GetPart(int index)
        {
            // Valid indexes run from 0 to Count - 1. Anything else, negative values included,
            // throws CodecException 202 rather than an index exception.
            if (index < 0 || index >= parts.Count)
                throw new CodecException(202, "MIMEPart index was outside the bounds of the array.");
            return (MimePart2)parts[index];
        }

        /// <summary>
        /// Decodes one part's body from the source of the last load and stores the result in the
        /// part. The result goes into Body as bytes, or into a temporary file passed to
        /// SetBodyFromText when toFile is true. This only works while lastAction still names the
        /// load that produced the part's offsets: 1 reopens the file, 2 re-reads sourceBytes, 6
        /// reuses inputStream.
        /// </summary>
        public void ProcessPart(MimePart2 part, bool toFile)
        {
            ContentStream source = null;
            // startPosition records how many bytes inputStream had left before decoding, so the
            // finally block can move the stream back. It stays 0 for the other sources.
            int startPosition = 0;
            try
            {
                bool closeSource = true;
                switch (lastAction)
                {
                    case 1:
                        try
                        {
                            string path;
                            // The path is rebuilt from sourceBytes (the root Body captured at load
                            // time), using the same settings.v() test that RunActionCore applied
                            // when it opened the file.
                            if (settings.v().Length > 0)
                                path = StringUtil.DecodeWith(sourceBytes, settings.v());
                            else
                                path = StringUtil.FromUtf8(sourceBytes);
                            source = (ContentStream)new ContentStreamAdapter((ContentStream)new FileChunkReader(path));
                        }
                        catch (IOException)
                        {
                            throw new CodecException(303, "Could not open file \"" + StringUtil.FromUtf8(rootPart.Body) + "\".");
                        }

                        break;
                    case 2:
                        // The in-memory document captured at load time is read again from its
                        // start, so the recorded offsets line up with it.
                        source = new ByteArrayStream3(sourceBytes);
                        break;
                    case 6:
                        source = inputStream;
                        try
                        {
                            // If AvailableCount throws an IOException, it is ignored and
                            // startPosition remains 0.
                            startPosition = inputStream.AvailableCount();
                        }
                        catch (IOException)
                        {
                        }

                        // The caller owns inputStream, so LengthLimitedStream2 is told not to
                        // close it, and the finally block below also skips closing it for action
                        // 6.
                        closeSource = false;
                        break;
                }

                // The window starts at part.BodyOffset and spans part.BodyLength bytes, both
                // counted from where the source stood when it was parsed. For example, BodyOffset
                // 120 with BodyLength 5 exposes bytes 120 to 124.
                encoder.Source = new LengthLimitedStream2(source, part.BodyOffset, part.BodyLength, closeSource);
                LocalFileInfo tempFile = null;
                if (toFile)
                {
                    try
                    {
                        // An IOException while creating the temporary file or its writer becomes
                        // CodecException 306.
                        tempFile = LocalFileInfo.CreateTemp(tempFilePath);
                        encoder.Target = (ContentStream)new BufferedOutputStream((ContentStream)new FileChunkWriter(tempFile));
                    }
                    catch (IOException)
                    {
                        throw new CodecException(306, "Could not create temporary file.");
                    }
                }
                else
                {
                    encoder.Target = new MemoryBuffer();
                }

                try
                {
                    // Transfer encoding index 1 is decoded as quoted-printable, 2 as Base64 and 5
                    // as uuencode. Any other index is copied byte for byte in 64 KB chunks.
                    switch (part.GetTransferEncodingIndex())
                    {
                        case 1:
                            encoder.DecodeQuotedPrintableStream(ignoreInvalidQPEncoding);
                            break;
                        case 2:
                            encoder.DecodeBase64Stream();
                            break;
                        case 5:
                            // An empty uuencoded body is skipped entirely, leaving an empty
                            // result.
                            if (part.BodyLength > 0)
                            {
                                encoder.ClearIgnoreInvalid();
                                encoder.DecodeUuStream();
                            }

                            break;
                        default:
                            int read;
                            byte[] buffer = new byte[65536];
                            while ((read = encoder.Source.ReadInto(buffer)) > 0)
                                encoder.Target.WriteBytes(buffer, 0, read);
                            break;
                    }
                }
                catch (IOException)
                {
                    // Any IOException from decoding is reported as a write failure, code 304,
                    // whether the read or the write side failed.
                    throw new CodecException(304, "Could not write to file.");
                }

                if (toFile)
                {
                    part.SetBodyFromText(tempFile.K());
                }
                else
                {
                    // The decoded bytes replace Body. A repeated call decodes the same source
                    // range again, not this result.
                    part.Body = ((MemoryBuffer)encoder.Target).GetWrittenBytes();
                }
            }
            finally
            {
                // For actions other than 6, closing the window is what closes the reopened file or
                // byte stream. For 6 the caller's stream stays open.
                if (encoder.Source != null && 6 != lastAction)
                {
                    try
                    {
                        encoder.Source.CloseContent();
                    }
                    catch (IOException)
                    {
                    }
                }

                // The target is closed on every path, so a temporary file is flushed and released
                // even when decoding failed.
                if (encoder.Target != null)
                {
                    try
                    {
                        encoder.Target.CloseContent();
                    }
                    catch (IOException)
                    {
                    }
                }

                if (6 == lastAction)
                {
                    if (inputStream != null)
                    {
                        try
                        {
                            // AvailableCount is now lower by the bytes consumed, so the difference
                            // is negative. For example, 1000 before and 400 after skips by -600,
                            // returning the stream to where the load left it so the other parts'
                            // offsets stay valid.
                            inputStream.Skip(inputStream.AvailableCount() - startPosition);
                        }
                        catch (IOException)
                        {
                        }
                    }
                }

                // Clearing the shared encoder's streams leaves it ready for the next ProcessPart
                // or WritePartBody call, which depends on one operation using it at a time.
                encoder.Source = null;
                encoder.Target = null;
            }
        }

        /// <summary>
        /// Follows the same steps as ProcessPart, with decoding, reading and writing awaited. The
        /// closing and the rewind in the finally block stay synchronous.
        /// </summary>
        public async System.Threading.Tasks.Task ProcessPartAsync(MimePart2 part, bool toFile)
        {
            ContentStream source = null;
            int startPosition = 0;
            try
            {
                bool closeSource = true;
                switch (lastAction)
                {
                    case 1:
                        try
                        {
                            string path;
                            if (settings.v().Length > 0)
                            {
                                path = StringUtil.DecodeWith(sourceBytes, settings.v());
                            }
                            else
                            {
                                path = StringUtil.FromUtf8(sourceBytes);
                            }

                            source = (ContentStream)new ContentStreamAdapter((ContentStream)new FileChunkReader(path));
                        }
                        catch (IOException)
                        {
                            throw new CodecException(303, "Could not open file \"" + StringUtil.FromUtf8(rootPart.Body) + "\".");
                        }

                        break;
                    case 2:
                        source = new ByteArrayStream3(sourceBytes);
                        break;
                    case 6:
                        source = inputStream;
                        try
                        {
                            startPosition = inputStream.AvailableCount();
                        }
                        catch (IOException)
                        {
                        }

                        closeSource = false;
                        break;
                }

                // Same window as the synchronous version: offset and length come from ParseStream,
                // and closeSource is false only for action 6.
                encoder.Source = new LengthLimitedStream2(source, part.BodyOffset, part.BodyLength, closeSource);
                LocalFileInfo tempFile = null;
                if (toFile)
                {
                    try
                    {
                        tempFile = LocalFileInfo.CreateTemp(tempFilePath);
                        encoder.Target = (ContentStream)new BufferedOutputStream((ContentStream)new FileChunkWriter(tempFile));
                    }
                    catch (IOException)
                    {
                        throw new CodecException(306, "Could not create temporary file.");
                    }
                }
                else
                {
                    encoder.Target = new MemoryBuffer();
                }

                try
                {
                    switch (part.GetTransferEncodingIndex())
                    {
                        case 1:
                            await encoder.DecodeQuotedPrintableStreamAsync(ignoreInvalidQPEncoding);
                            break;
                        case 2:
                            await encoder.DecodeBase64StreamAsync();
                            break;
                        case 5:
                            if (part.BodyLength > 0)
                            {
                                await encoder.ClearIgnoreInvalidAsync();
                                await encoder.DecodeUuStreamAsync();
                            }

                            break;
                        default:
                            int read;
                            byte[] buffer = new byte[65536];
                            while ((read = await encoder.Source.ReadIntoAsync(buffer)) > 0)
                            {
                                await encoder.Target.WriteBytesAsync(buffer, 0, read);
                            }

                            break;
                    }
                }
                catch (IOException)
                {
                    throw new CodecException(304, "Could not write to file.");
                }

                if (toFile)
                {
                    part.SetBodyFromText(tempFile.K());
                }
                else
                {
                    part.Body = ((MemoryBuffer)encoder.Target).GetWrittenBytes();
                }
            }
            finally
            {
                if (encoder.Source != null && 6 != lastAction)
                {
                    try
                    {
                        encoder.Source.CloseContent();
                    }
                    catch (IOException)
                    {
                    }
                }

                if (encoder.Target != null)
                {
                    try
                    {
                        encoder.Target.CloseContent();
                    }
                    catch (IOException)
                    {
                    }
                }

                if (6 == lastAction)
                {
                    if (inputStream != null)
                    {
                        try
                        {
                            inputStream.Skip(inputStream.AvailableCount() - startPosition);
                        }
                        catch (IOException)
                        {
                        }
                    }
                }

                encoder.Source = null;
                encoder.Target = null;
            }
        }

        /// <summary>
        /// GetPart throws CodecException 202 when index is outside the part list.
        /// </summary>
        public async Task<string> ReadPartTextAsync(int index)
        {
            var text = await GetPart(index).GetBodyTextAsync();
            return text;
        }

        /// <summary>
        /// WriteDocument sums these lengths to size its progress total.
        /// </summary>
        public int GetPartLength(int index)
        {
            return GetPart(index).GetBodyLength();
        }

        /// <summary>
        /// Scans a whole document once, recording header data and byte ranges for the root and for
        /// each part without decoding any body. length is the source's total byte count. It sizes
        /// the progress wrapper and, when there is no boundary, the root's range. For action 6 the
        /// stream is rewound at the end, so its position matches the one the offsets are counted
        /// from.
        /// </summary>
        internal void ParseStream(ContentStream stream, long length)
        {
            var progressStream = new ProgressStream2(stream, length, 0, 100, this, syncObject);
            // The reader starts with CRLF CRLF as its boundary, so the first ReadBytes returns
            // everything up to the blank line that ends the root headers.
            MultipartStream reader = new MultipartStream(progressStream, CryptoProviderBase.doubleCrLfBytes);
            // headerBytes is empty only when RunActionCore found no root header string. Only then
            // are the headers read from the source, with a CRLF appended to end the last header
            // line.
            if (headerBytes.Length == 0)
            {
                ByteBuffer3 buffer;
                buffer = new ByteBuffer3();
                buffer.Put(reader.ReadBytes());
                buffer.Write(CryptoProviderBase.crLfBytes);
                headerBytes = buffer.ToBytes();
            }

            // ResetParts has just replaced the root, so the boundary tested below can only come
            // from the headers parsed here.
            ParsePartHeaders(rootPart);
            if (requireVersionHeader)
            {
                ObjectList2 headers = rootPart.GetHeaders();
                string version = "";
                for (int i = 0; i < headers.Count; i++)
                {
                    OptionPair header = (OptionPair)headers[i];
                    if (header.MatchesName("MIME-Version"))
                    {
                        version = header.GetValue();
                        // Parenthesized comments are removed from the first MIME-Version value and
                        // the rest is trimmed, so "1.0 (generated)" passes. A missing header
                        // leaves version empty and throws code 281.
                        version = PatternMatcher.ReplaceAll(version, "(\\([^\\)]*\\))", "").Trim();
                        break;
                    }
                }

                if (!version.Equals("1.0"))
                    throw new CodecException(281, "Unknown MIME Version.");
            }

            // Positions are counted from where the reader started, right after the root header
            // block for a source that carried its own headers.
            rootPart.BodyOffset = reader.GetPosition();
            rootPart.RawOffset = reader.GetPosition();
            // Without a boundary, the document is a single part: the root itself, spanning the
            // rest of the source, is added as the only part, whatever maxParts says.
            if (GetBoundary().Length == 0)
            {
                rootPart.BodyLength = length - rootPart.BodyOffset;
                rootPart.RawLength = length - rootPart.RawOffset;
                parts.Add(rootPart);
            }
            else
            {
                reader.SetRequireDelimiter(true);
                reader.SetBoundary(StringUtil.EncodeUtf8("--" + GetBoundary()));
                reader.ReadString(settings);
                // The read stops just past the first "--boundary", so the root's BodyLength is the
                // preamble without that delimiter. Boundary "abc" subtracts 3 + 2 = 5 bytes for
                // "--abc".
                rootPart.BodyLength = reader.GetPosition() - rootPart.BodyOffset - (GetBoundary().Length + 2);
                string delimiter = "--" + GetBoundary();
                // delimiterLength counts the CRLF before a delimiter plus the delimiter itself.
                // For boundary "abc", "--abc" has 5 characters, giving 7, which is the length of
                // CRLF followed by "--abc".
                int delimiterLength = delimiter.Length + 2;
                // -1 means no cap. Otherwise parsing stops quietly once the list reaches maxParts,
                // and later parts are never recorded.
                while (maxParts == -1 || parts.Count < maxParts)
                {
                    reader.SetRequireDelimiter(false);
                    reader.SetBoundary(CryptoProviderBase.doubleCrLfBytes);
                    long partStart = reader.GetPosition();
                    byte[] headerBlock;
                    // After a delimiter, this read normally returns the CRLF ending the delimiter
                    // line plus the header lines, and stops at the blank line. A closing delimiter
                    // instead yields text that starts with "--".
                    headerBlock = reader.ReadBytes();
                    MimePart2 part;
                    // An empty read means a blank line came right after the delimiter. With
                    // AllowBlankLineBeforeHeaders a second read is made, and a non-empty result
                    // that is not "--" gets a CRLF prepended so the branch below trims it like a
                    // normal block.
                    if (headerBlock.Length == 0 && GetAllowBlankLineBeforeHeaders())
                    {
                        headerBlock = reader.ReadBytes();
                        if (headerBlock.Length != 0 && !ByteBuffer3.HasPrefix(headerBlock, StringUtil.EncodeUtf8("--")))
                        {
                            if (!ByteBuffer3.HasPrefix(headerBlock, CryptoProviderBase.crLfBytes))
                            {
                                ByteBuffer3 prefixed = new ByteBuffer3(CryptoProviderBase.crLfBytes);
                                prefixed.Write(headerBlock);
                                headerBlock = prefixed.ToBytes();
                            }
                        }
                    }

                    // "--" right after the delimiter marks the closing "--abc--", which ends the
                    // part list.
                    if (ByteBuffer3.HasPrefix(headerBlock, StringUtil.EncodeUtf8("--")))
                        break;
                    part = CreatePart();
                    // The leading CRLF belongs to the delimiter line. It is dropped, partStart
                    // moves past it, and a CRLF is appended so ParsePartHeaders sees the last
                    // header line terminated.
                    if (ByteBuffer3.HasPrefix(headerBlock, CryptoProviderBase.crLfBytes))
                    {
                        ByteBuffer3 trimmed = new ByteBuffer3();
                        trimmed.WriteRange(headerBlock, 2, headerBlock.Length - 2);
                        trimmed.Write(CryptoProviderBase.crLfBytes);
                        partStart += 2;
                        headerBytes = trimmed.ToBytes();
                    }
                    else
                    {
                        // A block without a leading CRLF gives the part no header text.
                        headerBytes = CryptoProviderBase.emptyBytes;
                    }

                    ParsePartHeaders(part);
                    part.RawOffset = partStart;
                    // BodyOffset is the position just after the blank line that closed the header
                    // block, while RawOffset also covers the headers.
                    part.BodyOffset = reader.GetPosition();
                    reader.SetRequireDelimiter(true);
                    reader.SetBoundary(StringUtil.Utf8Bytes(delimiter));
                    // The return value reports whether the delimiter was found before the source
                    // ran out.
                    if (!reader.SkipToBoundary())
                    {
                        // With AllowMissingBoundary, an unterminated part keeps everything up to
                        // the end of the source and parsing stops. Otherwise code 282 is thrown.
                        if (GetAllowMissingBoundary())
                        {
                            part.BodyLength = reader.GetPosition() - part.BodyOffset;
                            part.RawLength = reader.GetPosition() - part.RawOffset;
                            AddPart(part);
                            break;
                        }
                        else
                        {
                            throw new CodecException(282, "No MIME-boundary found.");
                        }
                    }

                    // Example: body "hello" followed by CRLF "--abc" puts the position 5 + 7 bytes
                    // past BodyOffset, so BodyLength is 5.
                    part.BodyLength = reader.GetPosition() - part.BodyOffset - delimiterLength;
                    part.RawLength = reader.GetPosition() - part.RawOffset - delimiterLength;
                    AddPart(part);
                }
            }

            // Only for action 6: the stream is moved back by every byte the reader consumed, so
            // ProcessPart can read from the position the offsets assume. An IOException here
            // becomes a CodecException.
            if (currentAction == 6)
            {
                try
                {
                    stream.Skip(-reader.GetTotalRead());
                }
                catch (IOException ex)
                {
                    throw new CodecException(ex);
                }
            }
        }

        /// <summary>
        /// Mirrors ParseStream step by step with the reader calls awaited. The same header
        /// handling, maxParts cap, delimiter arithmetic and action-6 rewind apply.
        /// </summary>
        internal async Task ParseStreamAsync(ContentStream stream, long length)
        {
            ProgressStream2 progressStream = new ProgressStream2(stream, length, 0, 100, this, syncObject);
            MultipartStream reader = new MultipartStream(progressStream, CryptoProviderBase.doubleCrLfBytes);
            if (headerBytes.Length == 0)
            {
                ByteBuffer3 buffer;
                buffer = new ByteBuffer3();
                buffer.Put(await reader.ReadBytesAsync());
                buffer.Write(CryptoProviderBase.crLfBytes);
                headerBytes = buffer.ToBytes();
            }

            ParsePartHeaders(rootPart);
            if (requireVersionHeader)
            {
                ObjectList2 headers = rootPart.GetHeaders();
                string version = "";
                for (int i = 0; i < headers.Count; i++)
                {
                    OptionPair header = (OptionPair)headers[i];
                    if (header.MatchesName("MIME-Version"))
                    {
                        version = header.GetValue();
                        version = PatternMatcher.ReplaceAll(version, "(\\([^\\)]*\\))", "").Trim();
                        break;
                    }
                }

                if (!version.Equals("1.0"))
                    throw new CodecException(281, "Unknown MIME Version.");
            }

            rootPart.BodyOffset = reader.GetPosition();
            rootPart.RawOffset = reader.GetPosition();
            if (GetBoundary().Length == 0)
            {
                rootPart.BodyLength = length - rootPart.BodyOffset;
                rootPart.RawLength = length - rootPart.RawOffset;
                parts.Add(rootPart);
            }
            else
            {
                reader.SetRequireDelimiter(true);
                await reader.SetBoundaryAsync(StringUtil.EncodeUtf8("--" + GetBoundary()));
                await reader.ReadStringAsync(settings);
                rootPart.BodyLength = reader.GetPosition() - rootPart.BodyOffset - (GetBoundary().Length + 2);
                string delimiter = "--" + GetBoundary();
                int delimiterLength = delimiter.Length + 2;
                while (maxParts == -1 || parts.Count < maxParts)
                {
                    reader.SetRequireDelimiter(false);
                    await reader.SetBoundaryAsync(CryptoProviderBase.doubleCrLfBytes);
                    long partStart = reader.GetPosition();
                    byte[] headerBlock = await reader.ReadBytesAsync();
                    if (headerBlock.Length == 0 && GetAllowBlankLineBeforeHeaders())
                    {
                        headerBlock = await reader.ReadBytesAsync();
                        if (headerBlock.Length != 0 && !ByteBuffer3.HasPrefix(headerBlock, StringUtil.EncodeUtf8("--")))
                        {
                            if (!ByteBuffer3.HasPrefix(headerBlock, CryptoProviderBase.crLfBytes))
                            {
                                ByteBuffer3 prefixed = new ByteBuffer3(CryptoProviderBase.crLfBytes);
                                prefixed.Write(headerBlock);
                                headerBlock = prefixed.ToBytes();
                            }
                        }
                    }

                    if (ByteBuffer3.HasPrefix(headerBlock, StringUtil.EncodeUtf8("--")))
                        break;
                    MimePart2 part;
                    part = CreatePart();
                    if (ByteBuffer3.HasPrefix(headerBlock, CryptoProviderBase.crLfBytes))
                    {
                        ByteBuffer3 trimmed = new ByteBuffer3();
                        trimmed.WriteRange(headerBlock, 2, headerBlock.Length - 2);
                        trimmed.Write(CryptoProviderBase.crLfBytes);
                        partStart += 2;
                        headerBytes = trimmed.ToBytes();
                    }
                    else
                    {
                        headerBytes = CryptoProviderBase.emptyBytes;
                    }

                    ParsePartHeaders(part);
                    part.RawOffset = partStart;
                    part.BodyOffset = reader.GetPosition();
                    reader.SetRequireDelimiter(true);
                    await reader.SetBoundaryAsync(StringUtil.Utf8Bytes(delimiter));
                    if (!await reader.SkipToBoundaryAsync())
                    {
                        if (GetAllowMissingBoundary())
                        {
                            part.BodyLength = reader.GetPosition() - part.BodyOffset;
                            part.RawLength = reader.GetPosition() - part.RawOffset;
                            AddPart(part);
                            break;
                        }
                        else
                        {
                            throw new CodecException(282, "No MIME-boundary found.");
                        }
                    }

                    part.BodyLength = reader.GetPosition() - part.BodyOffset - delimiterLength;
                    part.RawLength = reader.GetPosition() - part.RawOffset - delimiterLength;
                    AddPart(part);
                }
            }

            if (currentAction == 6)
            {
                try
                {
                    stream.Skip(-reader.GetTotalRead());
                }
                catch (IOException ex)
                {
                    throw new CodecException(ex);
                }
            }
        }

        /// <summary>
        /// Root parts and ordinary parts are constructed identically, both with false and this
        /// document.
        /// </summary>
        protected internal MimePart2 CreateRootPart()
        {
            return new MimePart2(false, this);
        }

        protected internal MimePart2 CreatePart()
        {
            return new MimePart2(false, this);
        }

        /// <summary>
        /// Returns a part's header lines, each ending in CRLF. For the root it first fills in what
        /// a multipart document needs: a boundary if none is set, content type multipart/mixed if
        /// the type is empty, and a MIME-Version 1.0 pair if none exists. Because of these side
        /// effects, WriteDocument calls it for the root even when the root headers are not written.
        /// </summary>
        private string BuildHeaders(MimePart2 part)
        {
            var builder = new TextBuilder2();
            if (ReferenceEquals(part, rootPart))
            {
                if (GetBoundary().Length == 0)
                {
                    // The generated boundary is boundaryPrefix followed by text made from the
                    // big-endian bytes of a random 31-bit value.
                    SetBoundary(boundaryPrefix + StringUtil.DecodeUtf8Bytes(StringUtil.EncodeAs(1, StringUtil.Int32ToBigEndian(CryptoEngine.NextRandomUInt31()))));
                }
            }

            if (ReferenceEquals(part, rootPart) && part.GetContentType().Equals(""))
            {
                part.SetContentType("multipart/mixed");
            }

            ObjectList2 headers = part.GetHeaders();
            if (ReferenceEquals(part, rootPart))
            {
                ObjectList2 rootHeaders;
                rootHeaders = part.GetHeaders();
                // The MIME-Version 1.0 pair is created only when the root's headers lack that
                // name, so a value set by the caller is kept.
                if (!HeaderParser.HasHeader(rootHeaders, "MIME-Version"))
                {
                    rootHeaders.S(new OptionPair("MIME-Version", "1.0"), 0);
                }
            }

            for (int i = 0; i < headers.Count; i++)
            {
                OptionPair header;
                header = (OptionPair)headers[i];
                string prefix = header.GetName() + ": ";
                // Each header's prefix and value are passed with a width of 70, or with
                // int.MaxValue when DontFoldHeaders is set.
                if (!dontFoldHeaders)
                {
                    builder.Add(settings.R(prefix, header.GetValue(), 70));
                }
                else
                {
                    builder.Add(settings.R(prefix, header.GetValue(), int.MaxValue));
                }

                // Only the per-line CRLF is added here. WriteDocument writes the extra CRLF that
                // ends the header block.
                builder.Add("\r\n");
            }

            return builder.AsString();
        }

        /// <summary>
        /// Parses headerBytes, the block prepared by RunActionCore or ParseStream, into name/value
        /// pairs, reports each pair to the sink, then hands them to the part. Callers must set
        /// headerBytes before the call; it is read here and not cleared.
        /// </summary>
        private void ParsePartHeaders(MimePart2 part)
        {
            string text = settings.C(headerBytes);
            ObjectList2 headers = new ObjectList2();
            HeaderParser.ParseInto(headers, text);
            for (int i = 0; i < headers.Count; i++)
            {
                OptionPair header = (OptionPair)headers[i];
                header.SetValue(settings.H(header.GetValue()));
            }

            // Sink events carry the index the part will get once added, which is the current
            // count. The root reports -1.
            int partIndex = parts.Count;
            if (ReferenceEquals(part, rootPart))
                partIndex = -1;
            for (int i = 0; i < headers.Count; i++)
            {
                OptionPair header = (OptionPair)headers[i];
                NotifyData(partIndex, header.GetName(), StringUtil.EncodeUtf8(header.GetValue()));
            }

            // The third argument tells the part whether it is the root.
            part.ProcessHeaders(headers, true, ReferenceEquals(part, rootPart));
            string charset = part.xr();
            // Entries are matched ignoring case. For example, "iso-8859-1:windows-1252" with a
            // part charset of ISO-8859-1 passes the entry from index 11 (10 characters plus the
            // colon), that is "windows-1252", to SetCharset. Each matching entry is applied in
            // turn, so the last match wins.
            if (alternateCharsetNames.Length > 0 && charset.Length > 0 && alternateCharsetNames.ToLower(CultureInfo.InvariantCulture).Contains(charset.ToLower(CultureInfo.InvariantCulture) + ":"))
            {
                string[] names = StringUtil.SplitText(alternateCharsetNames, ";", true);
                for (int i = 0; i < names.Length; i++)
                {
                    if (names[i].ToLower(CultureInfo.InvariantCulture).StartsWith(charset.ToLower(CultureInfo.InvariantCulture) + ":", StringComparison.Ordinal))
                    {
                        part.SetCharset(StringUtil.TextFrom(names[i], charset.Length + 1));
                    }
                }
            }
        }

        /// <summary>
        /// GetPart throws CodecException 202 for an index outside the list before anything is
        /// written.
        /// </summary>
        private void WritePart(ContentStream output, int index)
        {
            WritePartBody(output, GetPart(index));
        }

        private async Task WritePartAsync(ContentStream output, int index)
        {
            await WritePartBodyAsync(output, GetPart(index));
        }

        /// <summary>
        /// Writes one part's body to output, encoded per its transfer encoding, and advances the
        /// shared progress counter. The source is chosen in this order: the part's body stream, a
        /// file named by its body text, then its Body bytes. It depends on WriteDocument having set
        /// totalLength and progress first.
        /// </summary>
        private void WritePartBody(ContentStream output, MimePart2 part)
        {
            try
            {
                ContentStream source;
                if (part.GetBodyStreamValue() != null)
                {
                    source = part.GetBodyStreamValue();
                }
                else if (!StringUtil.IsEmpty(part.GetBodyText()))
                {
                    try
                    {
                        source = (ContentStream)new ContentStreamAdapter((ContentStream)new FileChunkReader(part.GetBodyText()));
                    }
                    catch (IOException)
                    {
                        // Failing to open the named body file becomes CodecException 4, with the
                        // path in the message.
                        throw new CodecException(4, "Could not open file \"" + part.GetBodyText() + "\" for read.");
                    }
                }
                else
                {
                    source = new ByteArrayStream3(part.Body);
                }

                int length;
                length = part.GetBodyLength();
                // share is this part's slice of the 0 to 100 progress range, computed by integer
                // division against totalLength. Lengths 300 and 700 give totalLength 1001 and
                // shares 29 and 69.
                int share = (int)(length * 100 / totalLength);
                encoder.Source = new ProgressStream2(source, length, progress, progress + share, this, syncObject);
                encoder.Target = output;
                progress = progress + share;
                try
                {
                    // Index 1 is encoded as quoted-printable and 2 as Base64. Every other index is
                    // copied in 20000-byte chunks.
                    switch (part.GetTransferEncodingIndex())
                    {
                        case 1:
                            encoder.EncodeQuotedPrintableStream();
                            break;
                        case 2:
                            encoder.EncodeBase64Stream();
                            break;
                        default:
                            int read;
                            byte[] buffer = new byte[20000];
                            while ((read = encoder.Source.ReadInto(buffer)) > 0)
                                encoder.Target.WriteBytes(buffer, 0, read);
                            break;
                    }
                }
                catch (IOException)
                {
                    throw new CodecException(304, "Could not write to file.");
                }
            }
            finally
            {
                // Only the source is closed, and that includes a part's own body stream. output
                // belongs to the caller and stays open for the next part.
                if (encoder.Source != null)
                {
                    try
                    {
                        encoder.Source.CloseContent();
                    }
                    catch (IOException)
                    {
                    }
                }

                encoder.Source = null;
                encoder.Target = null;
            }
        }

        /// <summary>
        /// Same as WritePartBody with awaits. The body text is fetched again for the path and, on
        /// failure, once more for the error message.
        /// </summary>
        private async Task WritePartBodyAsync(ContentStream output, MimePart2 part)
        {
            try
            {
                ContentStream source;
                if (part.GetBodyStreamValue() != null)
                {
                    source = part.GetBodyStreamValue();
                }
                else if (!StringUtil.IsEmpty(await part.GetBodyTextAsync()))
                {
                    try
                    {
                        string path = await part.GetBodyTextAsync();
                        source = (ContentStream)new ContentStreamAdapter((ContentStream)new FileChunkReader(path));
                    }
                    catch (IOException)
                    {
                        throw new CodecException(4, "Could not open file \"" + await part.GetBodyTextAsync() + "\" for read.");
                    }
                }
                else
                {
                    source = new ByteArrayStream3(part.Body);
                }

                int length;
                length = part.GetBodyLength();
                int share = (int)(length * 100 / totalLength);
                encoder.Source = new ProgressStream2(source, length, progress, progress + share, this, syncObject);
                encoder.Target = output;
                progress = progress + share;
                try
                {
                    switch (part.GetTransferEncodingIndex())
                    {
                        case 1:
                            await encoder.EncodeQuotedPrintableStreamAsync();
                            break;
                        case 2:
                            await encoder.EncodeBase64StreamAsync();
                            break;
                        default:
                            int read;
                            byte[] buffer = new byte[20000];
                            while ((read = await encoder.Source.ReadIntoAsync(buffer)) > 0)
                            {
                                await encoder.Target.WriteBytesAsync(buffer, 0, read);
                            }

                            break;
                    }
                }
                catch (IOException)
                {
                    throw new CodecException(304, "Could not write to file.");
                }
            }
            finally
            {
                if (encoder.Source != null)
                {
                    try
                    {
                        encoder.Source.CloseContent();
                    }
                    catch (IOException)
                    {
                    }
                }

                encoder.Source = null;
                encoder.Target = null;
            }
        }

        /// <summary>
        /// Writes the whole array through WriteRange, so failures surface as CodecException 304.
        /// </summary>
        private static void WriteBytes(ContentStream output, byte[] data)
        {
            WriteRange(output, data, 0, data.Length);
        }

        private static async Task WriteBytesAsync(ContentStream output, byte[] data)
        {
            await WriteRangeAsync(output, data, 0, data.Length);
        }

        /// <summary>
        /// Any exception from the write, not only IOException, is wrapped as CodecException 304
        /// with the cause attached.
        /// </summary>
        private static void WriteRange(ContentStream output, byte[] data, int offset, int count)
        {
            try
            {
                output.WriteBytes(data, offset, count);
            }
            catch (System.Exception ex)
            {
                throw new CodecException(ex, 304, "Could not write to file.");
            }
        }

        private static async Task WriteRangeAsync(ContentStream output, byte[] data, int offset, int count)
        {
            try
            {
                await output.WriteBytesAsync(data, offset, count);
            }
            catch (System.Exception ex)
            {
                throw new CodecException(ex, 304, "Could not write to file.");
            }
        }

        /// <summary>
        /// Emits the full document: optional root headers, then a leading CRLF and the first
        /// delimiter, each part framed by CRLFs and delimiters, and a closing "--" with CRLF. The
        /// progress state is reset here before WritePart uses it.
        /// </summary>
        private void WriteDocument(ContentStream output)
        {
            // Built even when includeHeaders is false, because BuildHeaders supplies the boundary
            // and content type used below.
            string rootHeaders = BuildHeaders(rootPart);
            if (includeHeaders)
                WriteBytes(output, StringUtil.Utf8Bytes(rootHeaders));
            // With no parts, only the optional root headers are written: no delimiter and no
            // closing line.
            if (parts.Count > 0)
            {
                if (leadingCrLf)
                    WriteBytes(output, CryptoProviderBase.crLfBytes);
                byte[] delimiter = StringUtil.Utf8Bytes("--" + GetBoundary());
                WriteBytes(output, delimiter);
                progress = 0;
                // totalLength starts at 1 so the share division in WritePartBody never divides by
                // zero, even when every part is empty.
                totalLength = 1;
                for (int i = 0; i < parts.Count; i++)
                {
                    totalLength = totalLength + GetPartLength(i);
                }

                // One part "body" with header A: b and boundary abc produces CRLF "--abc" CRLF "A:
                // b" CRLF CRLF "body" CRLF "--abc--" CRLF.
                for (int i = 0; i < parts.Count; i++)
                {
                    MimePart2 part = GetPart(i);
                    WriteBytes(output, CryptoProviderBase.crLfBytes);
                    WriteBytes(output, StringUtil.Utf8Bytes(BuildHeaders(part)));
                    WriteBytes(output, CryptoProviderBase.crLfBytes);
                    WritePart(output, i);
                    WriteBytes(output, CryptoProviderBase.crLfBytes);
                    WriteBytes(output, delimiter);
                }

                WriteBytes(output, StringUtil.Utf8Bytes("--\r\n"));
            }
        }

        /// <summary>
        /// Same layout and progress bookkeeping as WriteDocument, with every write awaited.
        /// </summary>
        private async Task WriteDocumentAsync(ContentStream output)
        {
            string rootHeaders = BuildHeaders(rootPart);
            if (includeHeaders)
            {
                await WriteBytesAsync(output, StringUtil.Utf8Bytes(rootHeaders));
            }

            if (parts.Count > 0)
            {
                if (leadingCrLf)
                    await WriteBytesAsync(output, CryptoProviderBase.crLfBytes);
                byte[] delimiter = StringUtil.Utf8Bytes("--" + GetBoundary());
                await WriteBytesAsync(output, delimiter);
                progress = 0;
                totalLength = 1;
                for (int i = 0; i < parts.Count; i++)
                {
                    totalLength = totalLength + GetPartLength(i);
                }

                for (int i = 0; i < parts.Count; i++)
                {
                    MimePart2 part = GetPart(i);
                    await WriteBytesAsync(output, CryptoProviderBase.crLfBytes);
                    await WriteBytesAsync(output, StringUtil.Utf8Bytes(BuildHeaders(part)));
                    await WriteBytesAsync(output, CryptoProviderBase.crLfBytes);
                    await WritePartAsync(output, i);
                    await WriteBytesAsync(output, CryptoProviderBase.crLfBytes);
                    await WriteBytesAsync(output, delimiter);
                }

                await WriteBytesAsync(output, StringUtil.Utf8Bytes("--\r\n"));
            }
        }

        /// <summary>
        /// Action codes: 1 load file, 2 load memory, 3 save file, 4 save memory, 5 clear parts, 6
        /// load stream, 7 save stream.
        /// </summary>
        public void RunAction(int action)
        {
            RunActionCore(action);
        }

        public async Task RunActionAsync(int action)
        {
            await RunActionCoreAsync(action);
        }

        /// <summary>
        /// Runs one action under the busy flag, opening and closing the file or memory streams it
        /// needs. For loads, it derives headerBytes from the root header string and resets the
        /// parts before parsing.
        /// </summary>
        private void RunActionCore(int action)
        {
            // The lock covers only the check-and-set of currentAction. A second call while one is
            // running throws code 284 instead of waiting.
            lock (syncObject)
            {
                if (currentAction != 0)
                {
                    throw new CodecException(284, "Busy performing current action.");
                }

                currentAction = action;
            }

            ContentStream source;
            source = null;
            ContentStream target;
            target = null;
            try
            {
                switch (action)
                {
                    case 1:
                        // The root Body holds the path as bytes. The path and the header string
                        // are captured before ResetParts replaces the root, and Body is restored
                        // afterwards so GetDocumentBytes and error messages still see it.
                        sourceBytes = rootPart.Body;
                        string path;
                        // A non-empty settings.v() value is passed to both conversions; otherwise
                        // UTF-8 is used for both.
                        if (settings.v().Length > 0)
                        {
                            headerBytes = StringUtil.ToCharsetBytes(GetSourceFileName(), settings.v());
                            path = StringUtil.DecodeWith(sourceBytes, settings.v());
                        }
                        else
                        {
                            headerBytes = StringUtil.EncodeUtf8(GetSourceFileName());
                            path = StringUtil.FromUtf8(sourceBytes);
                        }

                        source = (ContentStream)new ContentStreamAdapter((ContentStream)new FileChunkReader(path));
                        ResetParts();
                        rootPart.Body = sourceBytes;
                        // The file's length is taken from a LocalFileInfo built on the same path.
                        ParseStream(source, new LocalFileInfo(path).J());
                        break;
                    case 2:
                        sourceBytes = rootPart.Body;
                        if (settings.v().Length > 0)
                        {
                            headerBytes = StringUtil.ToCharsetBytes(GetSourceFileName(), settings.v());
                        }
                        else
                        {
                            headerBytes = StringUtil.EncodeUtf8(GetSourceFileName());
                        }

                        // The stream reads rootPart.Body before ResetParts swaps the root; the
                        // same array is also kept in sourceBytes for ProcessPart.
                        source = new ByteArrayStream3(rootPart.Body);
                        ResetParts();
                        rootPart.Body = sourceBytes;
                        ParseStream(source, sourceBytes.Length);
                        break;
                    case 6:
                        sourceBytes = rootPart.Body;
                        if (settings.v().Length > 0)
                        {
                            headerBytes = StringUtil.ToCharsetBytes(GetSourceFileName(), settings.v());
                        }
                        else
                        {
                            headerBytes = StringUtil.EncodeUtf8(GetSourceFileName());
                        }

                        // The caller's stream is parsed from its current position, with
                        // AvailableCount as the length. It is not closed afterwards.
                        source = inputStream;
                        ResetParts();
                        rootPart.Body = sourceBytes;
                        ParseStream(source, source.AvailableCount());
                        break;
                    case 3:
                        // The save path is always decoded from the root Body as UTF-8, without the
                        // settings.v() test the loads use.
                        target = (ContentStream)new BufferedOutputStream((ContentStream)new FileChunkWriter(StringUtil.FromUtf8(rootPart.Body)));
                        WriteDocument(target);
                        break;
                    case 4:
                        target = new MemoryBuffer();
                        WriteDocument(target);
                        // The built document replaces the root Body. GetDocumentBytes then returns
                        // it, because lastAction becomes 4.
                        rootPart.Body = ((MemoryBuffer)target).GetWrittenBytes();
                        break;
                    case 7:
                        // outputStream is closed in the finally block below, like the file and
                        // memory targets.
                        target = outputStream;
                        WriteDocument(target);
                        break;
                    case 5:
                        ResetParts();
                        break;
                }
            }
            catch (IOException)
            {
                // Every IOException escaping an action, read or write, is reported as code 303.
                throw new CodecException(303, "Could not open file.");
            }
            finally
            {
                // The input stream of action 6 is left open for later ProcessPart calls.
                if (source != null && 6 != action)
                {
                    try
                    {
                        source.CloseContent();
                    }
                    catch (IOException)
                    {
                    }
                }

                if (target != null)
                {
                    try
                    {
                        target.CloseContent();
                    }
                    catch (IOException)
                    {
                    }
                }

                source = null;
                target = null;
                // Both fields are updated even when the action failed. A failed load therefore
                // still sets which source ProcessPart uses, and the object is never left busy.
                lastAction = action;
                currentAction = 0;
            }
        }

        /// <summary>
        /// Same steps as RunActionCore, with parsing and writing awaited. The lock block contains
        /// no await.
        /// </summary>
        private async Task RunActionCoreAsync(int action)
        {
            lock (syncObject)
            {
                if (currentAction != 0)
                {
                    throw new CodecException(284, "Busy performing current action.");
                }

                currentAction = action;
            }

            ContentStream source;
            source = null;
            ContentStream target;
            target = null;
            try
            {
                switch (action)
                {
                    case 1:
                        sourceBytes = rootPart.Body;
                        string path;
                        if (settings.v().Length > 0)
                        {
                            headerBytes = StringUtil.ToCharsetBytes(GetSourceFileName(), settings.v());
                            path = StringUtil.DecodeWith(sourceBytes, settings.v());
                        }
                        else
                        {
                            headerBytes = StringUtil.EncodeUtf8(GetSourceFileName());
                            path = StringUtil.FromUtf8(sourceBytes);
                        }

                        source = (ContentStream)new ContentStreamAdapter((ContentStream)new FileChunkReader(path));
                        ResetParts();
                        rootPart.Body = sourceBytes;
                        await ParseStreamAsync(source, new LocalFileInfo(path).J());
                        break;
                    case 2:
                        sourceBytes = rootPart.Body;
                        if (settings.v().Length > 0)
                        {
                            headerBytes = StringUtil.ToCharsetBytes(GetSourceFileName(), settings.v());
                        }
                        else
                        {
                            headerBytes = StringUtil.EncodeUtf8(GetSourceFileName());
                        }

                        source = new ByteArrayStream3(rootPart.Body);
                        ResetParts();
                        rootPart.Body = sourceBytes;
                        await ParseStreamAsync(source, sourceBytes.Length);
                        break;
                    case 6:
                        sourceBytes = rootPart.Body;
                        if (settings.v().Length > 0)
                        {
                            headerBytes = StringUtil.ToCharsetBytes(GetSourceFileName(), settings.v());
                        }
                        else
                        {
                            headerBytes = StringUtil.EncodeUtf8(GetSourceFileName());
                        }

                        source = inputStream;
                        ResetParts();
                        rootPart.Body = sourceBytes;
                        await ParseStreamAsync(source, source.AvailableCount());
                        break;
                    case 3:
                        target = (ContentStream)new BufferedOutputStream((ContentStream)new FileChunkWriter(StringUtil.FromUtf8(rootPart.Body)));
                        await WriteDocumentAsync(target);
                        break;
                    case 4:
                        target = new MemoryBuffer();
                        await WriteDocumentAsync(target);
                        rootPart.Body = ((MemoryBuffer)target).GetWrittenBytes();
                        break;
                    case 7:
                        target = outputStream;
                        await WriteDocumentAsync(target);
                        break;
                    case 5:
                        ResetParts();
                        break;
                }
            }
            catch (IOException)
            {
                throw new CodecException(303, "Could not open file.");
            }
            finally
            {
                if (source != null && 6 != action)
                {
                    try
                    {
                        source.CloseContent();
                    }
                    catch (IOException)
                    {
                    }
                }

                if (target != null)
                {
                    try
                    {
                        target.CloseContent();
                    }
                    catch (IOException)
                    {
                    }
                }

                source = null;
                target = null;
                lastAction = action;
                currentAction = 0;
            }
        }

        /// <summary>
        /// Forwards one header name and value to the sink; without a sink nothing happens. index is
        /// -1 for the root.
        /// </summary>
        public void NotifyData(int index, string name, byte[] value)
        {
            if (partSink != null)
            {
                partSink.FirePartData(index, name, value);
            }
        }

        /// <summary>
        /// Forwards the status value to the sink's FirePartStarted; without a sink nothing happens.
        /// </summary>
        public void NotifyStatus(int status)
        {
            if (partSink != null)
            {
                partSink.FirePartStarted(status);
            }
        }

        /// <summary>
        /// Appends without checking maxParts. The parse loop performs that check itself.
        /// </summary>
        public void AddPart(MimePart2 part)
        {
            parts.Add(part);
        }

        /// <summary>
        /// 0 means idle; otherwise it holds the code of the action now running. RunActionCore and
        /// ParseStream read it.
        /// </summary>
        private int currentAction = 0;

        /// <summary>
        /// Code of the last finished action. ProcessPart and GetDocumentBytes choose their behavior
        /// from it.
        /// </summary>
        private int lastAction = 0;

        private string boundaryPrefix = "boundary";

        private int maxParts = 100;

        private bool dontQuoteBoundary = false;

        private bool includeHeaders = false;

        private bool allowBlankLineBeforeHeaders = false;

        /// <summary>
        /// Raw header block handed from RunActionCore or ParseStream to ParsePartHeaders. Each part
        /// overwrites it.
        /// </summary>
        private byte[] headerBytes = CryptoProviderBase.emptyBytes;

        /// <summary>
        /// Root Body captured at load time: path bytes for action 1, document bytes for action 2.
        /// </summary>
        private byte[] sourceBytes = CryptoProviderBase.emptyBytes;

        /// <summary>
        /// Sum of part lengths plus 1, set by WriteDocument and used as the divisor for progress
        /// shares.
        /// </summary>
        private long totalLength = 0;

        /// <summary>
        /// Running start of the next part's progress slice, advanced by WritePartBody.
        /// </summary>
        private int progress = 0;

        private bool dontFoldHeaders = false;

        private bool ignoreInvalidQPEncoding = false;

        private bool leadingCrLf = true;

        private string tempFilePath = "";

        private ObjectList2 parts = new ObjectList2();

        /// <summary>
        /// Stays null until Initialize runs from the constructor.
        /// </summary>
        private MimePart2 rootPart = null;

        /// <summary>
        /// Caller's seekable stream for action 6, reused by ProcessPart.
        /// </summary>
        private ContentStream inputStream = null;

        private ContentStream outputStream = null;

        /// <summary>
        /// Shared converter: its Source and Target are set for each decode or encode and cleared
        /// afterwards, so only one such operation may use it at a time.
        /// </summary>
        private CharsetConverter encoder = null;

        private IPartSink partSink = null;

        private bool requireVersionHeader = false;

        private bool autoJapaneseCharset = false;

        private bool allowMissingBoundary = false;

        private bool sanitizeFilename = false;

        /// <summary>
        /// Semicolon-separated charset:replacement entries. Initialize does not reset it.
        /// </summary>
        private string alternateCharsetNames = "";
    }
}
