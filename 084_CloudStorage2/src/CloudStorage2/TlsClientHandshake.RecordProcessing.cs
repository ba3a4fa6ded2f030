/*
 * Parses and processes incoming TLS records for the handshake. It reads the server's
 * EncryptedExtensions list, builds and sends a NewSessionTicket, routes each record by content
 * type, rejects SSL 2.0-style hellos, and decrypts protected records with either AEAD or
 * MAC-plus-padding suites. ProcessBufferedRecordsAsync splits a buffer into records for
 * ProcessServerHelloAsync. ProcessRecordAsync reads the 5-byte record header and hands the record
 * to a handler chosen by its type. DecryptRecordAsync returns a rewound buffer holding a rebuilt
 * header followed by the plaintext. These methods share state: activeState, pendingState,
 * connectionState, isTls13, writeAhead and alpnProtocol; each decryption consumes one sequence
 * number from the decrypt state.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2 {
    internal sealed partial class TlsClientHandshake : IAsyncStreamControl {
        /// <summary>
        /// Reads a 2-byte total length, then loops over entries of 2-byte type, 2-byte length and
        /// data. It returns bytesRead + 2 to count the length prefix. Example: a single ALPN entry
        /// with 11 data bytes gives bytesRead 15 and a return of 17.
        /// </summary>
        async Task<int> ParseEncryptedExtensionsAsync(PacketBuffer reader) {
            int extensionsLength = reader.ReadInt16();
            int bytesRead = 0;
            while (bytesRead < extensionsLength) {
                // The & 65535 mask keeps only the low 16 bits, so the type is never negative and
                // the switch cases match.
                int extensionType = reader.ReadInt16() & 65535;
                int extensionDataLength = reader.ReadInt16();
                // The counter advances by the declared length before the data is parsed. Each case
                // must therefore consume exactly extensionDataLength bytes, or the reader falls
                // out of step with the loop.
                bytesRead += 4 + extensionDataLength;
                switch (extensionType) {
                    case 0: // server_name
                        // The data is skipped before any alert, so the reader stays aligned on the
                        // next entry.
                        reader.Skip(extensionDataLength);
                        break;
                    case 1: // max_fragment_length
                        reader.Skip(extensionDataLength);
                        await SendPlainAlertAsync(47, "Unsupported extension: EXT_MAX_FRAGMENT_LENGTH");
                        break;
                    case 10: // supported_groups
                        ObjectList2 supportedGroups = new ObjectList2();
                        // The parsed group list is discarded. Only the byte count ReadIntList
                        // reports is compared with the declared length, and a mismatch sends alert
                        // 50.
                        int groupsParsedLength = ReadIntList(reader, 2, 2, supportedGroups);
                        if (groupsParsedLength != extensionDataLength) {
                            await SendPlainAlertAsync(50, "Invalid EXT_SUPPORTED_GROUPS size.");
                        }
                        break;
                    case 14: // use_srtp
                        reader.Skip(extensionDataLength);
                        await SendPlainAlertAsync(47, "Unsupported extension: EXT_USE_SRTP");
                        break;
                    case 15: // heartbeat
                        reader.Skip(extensionDataLength);
                        await SendPlainAlertAsync(47, "Unsupported extension: EXT_HEARTBEAT");
                        break;
                    case 16: // application_layer_protocol_negotiation
                        // Skips the 2-byte protocol-list length, which is why position starts at
                        // 2. Each entry is a 1-byte length followed by UTF-8 bytes. Example: with
                        // length 14 and entries "h2" and "http/1.1", position goes 2→5→14 and
                        // alpnProtocol becomes "h2,http/1.1".
                        reader.ReadInt16();
                        int position = 2;
                        this.alpnProtocol = "";
                        while (position < extensionDataLength) {
                            int itemLength = reader.ReadByte() & 255;
                            // Zero-length entries add nothing to the string and no comma, but
                            // still advance position by 1.
                            if (itemLength > 0 && this.alpnProtocol.Length > 0) this.alpnProtocol += ",";
                            if (itemLength > 0) this.alpnProtocol += StringUtil.DecodeUtf8Bytes(reader.ReadBytes(itemLength));
                            position += itemLength + 1;
                        }
                        break;
                    case 19: // client_certificate_type
                        reader.Skip(extensionDataLength);
                        await SendPlainAlertAsync(47, "Unsupported extension: EXT_CLIENT_CERTIFICATE_TYPE");
                        break;
                    case 42: // early_data
                        reader.Skip(extensionDataLength);
                        await SendPlainAlertAsync(47, "Unsupported extension: EXT_EARLY_DATA");
                        break;
                    case 57: // quic_transport_parameters
                        // The raw bytes of extension 57 are stored unparsed in exporterSecret.
                        this.exporterSecret = reader.ReadBytes(extensionDataLength);
                        break;
                    default:
                        reader.Skip(extensionDataLength);
                        await SendPlainAlertAsync(47, ("Unsupported extension: " + ((extensionType).ToString())));
                        break;
                }
            }
            // The state is set only after every entry has been read: 8 when allowResume is true,
            // otherwise 31.
            this.connectionState = ((this.allowResume) ? 8 : 31);
            return bytesRead + 2;
        }

        /// <summary>
        /// Does nothing unless shouldSend is true. The ticket encrypts the current decrypt suite's
        /// id, the active server key and the current Unix time.
        /// </summary>
        async Task SendNewSessionTicketAsync(bool shouldSend) {
            if (shouldSend) {
                PacketBuffer ticket = this.CreateSingleRecord(4);
                // Encrypt the session state into the ticket
                byte[] ticketBytes = this.EncryptSessionTicket(this.activeState.DecryptState.CurrentSuite.SuiteId(), this.activeState.ServerKey, StringUtil.UnixSeconds());
                ticket.WriteInt32(604800); // ticket lifetime: 7 days
                // The body follows the TLS 1.3 NewSessionTicket layout: after the lifetime come 4
                // random age-add bytes, a zero-length nonce, the 2-byte-length ticket and an empty
                // 2-byte extension block.
                ticket.WriteBytes(CryptoEngine.GenerateRandomBytes(4));
                ticket.WriteByteValue(0);
                ticket.WriteInt16(ticketBytes.Length);
                ticket.WriteBytes(ticketBytes);
                ticket.WriteInt16(0);
                // Padding is added to the finished body, and then the record is sent as content
                // type 22 with the pending state's version.
                this.AddRecordPadding(ticket);
                await this.SendHandshakeAsync((byte)22, this.pendingState.Version, ticket);
                this.RaiseSslStatus("NewSessionTicket message sent");
            }
        }

        /// <summary>
        /// Reads the record header and dispatches on content type. When the active state reports an
        /// RSA key, the record may first be replaced through ReadHandshakeMessageAsync.
        /// </summary>
        async Task ProcessRecordAsync(PacketBuffer input) {
            PacketBuffer record = input;
            PacketBuffer rawCopy = new PacketBuffer();
            // In connectionState 20 the whole record is passed to ReadIntoReaderAsync without
            // parsing, and processing stops there.
            if (this.connectionState == 20) {
                await this.ReadIntoReaderAsync(record.GetBuffer(), 0, record.GetLength());
                return;
            }
            // Get the type for reuse and then pull content into a decryptable buffer
            byte contentType = record.GetByte(0);
            // The record is replaced when the active state has an RSA key, unless this is TLS 1.3
            // and the type is not 23. With logHandshake set, the raw input is copied to rawCopy
            // first, so the log can show both forms.
            if (this.activeState != null && this.activeState.LocalHasRsaKey()) {
                if (!this.isTls13 || contentType == 23) {
                    if (this.logHandshake)
                        rawCopy.WriteBytes(input.ToArray());
                    record = await this.ReadHandshakeMessageAsync(record);
                }
            }
            // This fallback chain (active, then pending, then the maximum version) only survives
            // the writeAhead path; the else branch overwrites it from the header.
            int protocolVersion = ((this.activeState != null) ? this.activeState.Version : ((this.pendingState != null) ? this.pendingState.Version : this.GetMaximumVersion()));
            int payloadLength = 0;
            if (this.writeAhead != null)
            {
                // Buffered writeAhead bytes are prepended to this record's payload; ToArrayFrom(5)
                // drops the header. The result has no header and is treated as handshake data.
                // Example: 10 buffered bytes plus a 5+30-byte record give payloadLength 40.
                // Clearing writeAhead makes sure it is used only once.
                byte[] tempBytes = TlsConstants.ConcatBytes(this.writeAhead, record.ToArrayFrom(5));
                record = new PacketBuffer(tempBytes);
                contentType = 22;
                payloadLength = tempBytes.Length;
                this.writeAhead = null;
                tempBytes = null;
            }
            else
            {
                // Reads the header in wire order: type, version, length. This leaves the reader at
                // the payload for the handlers below.
                contentType = record.ReadByte();
                protocolVersion = record.ReadInt16();
                payloadLength = record.ReadInt16();
            }
            // Record received raw data, if requested
            if (this.logHandshake)
                this.LogRecord(record, ((rawCopy.GetLength() > 0) ? rawCopy : null), false);
            switch (contentType)
            {
                case 22: // handshake
                    await this.ProcessApplicationDataAsync(record, payloadLength);
                    break;
                case 21: // alert
                    await this.ProcessCertificateRequestAsync(record);
                    break;
                case 20: // change_cipher_spec
                    // On the non-client side, if no peer random has been received yet,
                    // LoadCertificateAsync runs before the read state is switched.
                    if (!this.isClientMode && this.pendingState.PeerRandom == null)
                        await this.LoadCertificateAsync("ChangeCipherSpec");
                    this.SwitchToPendingRead();
                    break;
                case 23: // application_data
                    await this.ProcessAlertAsync(record, payloadLength);
                    break;
                default:
                    // An unknown content type is accepted only in connectionState 2. There the
                    // original input, not the possibly replaced record, goes to
                    // ProcessCertificateAsync; any other state throws code 278.
                    if (this.connectionState == 2)
                        await this.ProcessCertificateAsync(input);
                    else
                        throw new CodecException(278, "SSL data packet with unknown Content Type");
                    break;
            }
        }

        /// <summary>
        /// Every path through this method ends in a CodecException.
        /// </summary>
        async Task RejectLegacyHelloAsync(PacketBuffer input) {
            input.Rewind();
            // Reads a 2-byte length with its top bit masked off by & 32767, then a version byte
            // that must be 1.
            int recordLength = input.ReadInt16() & 32767;
            byte legacyVersion = input.ReadByte();
            if (legacyVersion != 1)
                throw new CodecException(278, "SSL 2.0 not supported");
            // A pending state with the received version is built before ReadPskBindersAsync(2, 40)
            // runs and the final exception is thrown.
            this.pendingState = this.BuildPendingState();
            this.pendingState.Version = input.ReadInt16();
            await this.ReadPskBindersAsync(2, 40);
            throw new CodecException(278, "SSL 3.0 and SSL 2.0 are not supported");
        }

        /// <summary>
        /// Reads the 5-byte header, then writes into output the type, the received version, the
        /// plaintext length and the plaintext.
        /// </summary>
        async Task<PacketBuffer> DecryptRecordAsync(PacketBuffer input) {
            PacketBuffer output = new PacketBuffer();
            byte recordContentType = input.ReadByte();
            short recordVersion = input.ReadInt16();
            int recordLength = input.ReadInt16();
            if (this.activeState.DecryptState.CurrentSuite.IsAeadSuite())
            {
                PacketBuffer nonce = new PacketBuffer();
                PacketBuffer additionalData = new PacketBuffer();
                byte[] ciphertext = CryptoProviderBase.emptyBytes;
                byte[] tag = CryptoProviderBase.emptyBytes;
                if (this.isTls13)
                {
                    // In this branch the value from ExplicitIvLength is also used as the trailing
                    // tag length. The record must be longer than that, so it carries at least one
                    // byte of ciphertext.
                    if (recordLength <= this.activeState.DecryptState.CurrentSuite.ExplicitIvLength())
                    {
                        await this.ReadPskBindersAsync(2, 50);
                        throw new CodecException(286, "AEAD encrypted packet is too short.");
                    }
                    // In TLS 1.3 the nonce is the fixed IV XORed with the record sequence number
                    byte[] salt = this.activeState.DecryptState.DrainOutput();
                    // NextSequenceNumber advances per record, so records must be decrypted in
                    // arrival order for the nonce to match.
                    long sequenceNumber = this.activeState.DecryptState.NextSequenceNumber();
                    nonce.WriteBytes(this.ApplySequenceMask(salt, sequenceNumber));
                    // Ciphertext is everything left except the trailing tag.
                    ciphertext = input.ReadBytes(input.Remaining() - this.activeState.DecryptState.CurrentSuite.ExplicitIvLength());
                    tag = input.ReadBytes(this.activeState.DecryptState.CurrentSuite.ExplicitIvLength());
                    // The additional data is the received header, with the encrypted length rather
                    // than the plaintext length.
                    additionalData.WriteByte(recordContentType);
                    additionalData.WriteShort(recordVersion);
                    additionalData.WriteInt16(recordLength);
                    salt = null;
                }
                else
                {
                    // The record must hold the 8-byte explicit nonce plus the tag.
                    if (recordLength < (8 + this.activeState.DecryptState.CurrentSuite.ExplicitIvLength()))
                    {
                        await this.ReadPskBindersAsync(2, 50);
                        throw new CodecException(286, "AEAD encrypted packet is too short.");
                    }
                    long macSequence = this.activeState.DecryptState.NextSequenceNumber();
                    // Explicit nonce part sent in front of the encrypted data
                    byte[] explicitNonce = input.ReadBytes(8);
                    // Example: recordLength 40 with a 16-byte tag gives 40 - 8 - 16 = 16
                    // ciphertext bytes.
                    int plaintextLength = recordLength - 8 - this.activeState.DecryptState.CurrentSuite.ExplicitIvLength();
                    // Nonce = write_IV + explicit nonce received from remote host
                    nonce.WriteBytes(this.activeState.DecryptState.CurrentSuite.CurrentIv());
                    nonce.WriteBytes(explicitNonce);
                    // The 13-byte additional data is the sequence number, type, version and
                    // plaintext length.
                    additionalData.WriteInt64(macSequence);
                    additionalData.WriteByte(recordContentType);
                    additionalData.WriteShort(recordVersion);
                    additionalData.WriteInt16(plaintextLength);
                    ciphertext = input.ReadBytes(plaintextLength);
                    // Authentication tag follows the encrypted data
                    tag = input.ReadBytes(this.activeState.DecryptState.CurrentSuite.ExplicitIvLength());
                    explicitNonce = null;
                }
                // Any exception from the suite setup, from decryption or from stripping padding
                // goes to the single failure path below.
                int decryptFailed = 0;
                Exception caughtException = null;
                try
                {
                    this.activeState.DecryptState.CurrentSuite.UseAuthenticationData(nonce.ToArray(), additionalData.ToArray(), tag);
                    if (this.debugEnabled)
                    {
                        this.LogHexDump("AEAD decrypt Nonce", nonce.ToArray());
                        this.LogHexDump("AEAD decrypt additional_data", additionalData.ToArray());
                        this.LogHexDump("AEAD decrypt tag", tag);
                        this.LogHexDump("AEAD encrypted data", ciphertext);
                    }
                    byte[] plainText = this.activeState.DecryptState.CurrentSuite.DecryptBytes(ciphertext);
                    this.LogHexDump("PlainText from Decrypted", plainText);
                    if (this.isTls13)
                    {
                        // The real content type is the last non-zero byte of the plaintext
                        int paddingCount = 0;
                        // Counts trailing zero bytes. Example: a 10-byte plaintext ending 17 00 00
                        // gives paddingCount 2, realContentType 0x17 at index 7, and a 7-byte
                        // body. An all-zero plaintext makes the index -1 and throws, which is
                        // caught as a decrypt failure.
                        for (int paddingIndex = plainText.Length - 1; paddingIndex >= 0; paddingIndex--)
                        {
                            if (plainText[paddingIndex] != 0)
                            {
                                break;
                            }
                            paddingCount++;
                        }
                        byte realContentType = plainText[plainText.Length - paddingCount - 1];
                        if (this.debugEnabled)
                            this.LogMessage(("Data realContentType:" + realContentType.ToString()));
                        plainText = StringUtil.SliceBytes(plainText, 0, plainText.Length - paddingCount - 1);
                        output.WriteByte(realContentType);
                    }
                    else
                    {
                        output.WriteByte(recordContentType);
                    }
                    output.WriteShort(recordVersion);
                    this.LogHexDump("AEAD decrypted plaintext", plainText);
                    output.WriteInt16(plainText.Length);
                    output.WriteBytes(plainText);
                    plainText = null;
                }
                catch (Exception ex)
                {
                    caughtException = ex;
                    decryptFailed = 1;
                }
                // On failure the error is logged only with debugEnabled, then
                // ReadPskBindersAsync(2, 20) runs before the exception is thrown.
                if (decryptFailed == 1)
                {
                    // General decryption failure
                    if (this.debugEnabled)
                        this.LogMessage(("AEAD decrypt failed. (" + CodecException.FormatMessage(caughtException) + ")"));
                    await this.ReadPskBindersAsync(2, 20);
                    throw new CodecException(286, "AEAD decrypt failed.");
                }
                caughtException = null;
                nonce = null;
                additionalData = null;
                ciphertext = null;
                tag = null;
            }
            else
            {
                // The size of the MAC may be zero
                output.WriteByte(recordContentType);
                // The header is written before decryption; the length is added only after MAC and
                // padding are checked.
                output.WriteShort(recordVersion);
                byte[] encryptedData = input.ReadBytes(recordLength);
                this.LogHexDump("Encrypted data", encryptedData);
                byte[] decryptedData = this.activeState.DecryptState.CurrentSuite.DecryptBytes(encryptedData);
                this.LogHexDump("Decrypted data", decryptedData);
                int dataLength = decryptedData.Length;
                int paddingLength = 0;
                int extraBytes = 0;
                int paddingInvalid = 0;
                int macLength = this.activeState.DecryptState.CurrentSuite.MacLength();

                // For non-RC4 suites the last byte gives the padding length. Under IsDtlsOrTls12 a
                // leading block-size explicit IV is counted in extraBytes.
                if (!this.activeState.DecryptState.CurrentSuite.IsRc4Suite())
                {
                    // Last byte contains the padding length
                    paddingLength = decryptedData[dataLength - 1] & 0xFF;
                    if (this.activeState.IsDtlsOrTls12())
                    {
                        extraBytes += this.activeState.DecryptState.CurrentSuite.BlockSize();
                    }
                    if (paddingLength + 1 + macLength + extraBytes > dataLength)
                    {
                        // Treat as unpadded so the MAC is still computed; the record is rejected below
                        paddingInvalid = 1;
                        paddingLength = 0;
                    }
                }
                // Remaining data = total data - space for MAC - space for padding
                int contentLength = dataLength - macLength - (this.activeState.DecryptState.CurrentSuite.IsRc4Suite() ? 0 : (paddingLength + 1));
                long sequenceNumber = this.activeState.DecryptState.NextSequenceNumber();
                // EncryptRecord's result over the content after the IV serves as the expected MAC,
                // using the sequence number taken just before.
                byte[] expectedMac = this.EncryptRecord(this.activeState.DecryptState, decryptedData, extraBytes, contentLength - extraBytes, sequenceNumber, recordContentType);
                if (!this.activeState.DecryptState.CurrentSuite.IsRc4Suite())
                {
                    // Only under IsTls13 are the padding bytes checked, each one against
                    // paddingLength, walking down from dataLength-2.
                    if (this.activeState.IsTls13())
                    {
                        for (int paddingPosition = dataLength - 2; paddingPosition > dataLength - 1 - paddingLength; paddingPosition--)
                        {
                            paddingInvalid |= decryptedData[paddingPosition] ^ ((byte)(paddingLength));
                        }
                    }
                }
                int macDifference = 0;
                // The XOR differences are OR-ed over every MAC byte with no early exit. The result
                // is then combined with the padding flag, so both faults share one error.
                for (int macIndex = 0; macIndex < macLength; macIndex++)
                {
                    macDifference |= decryptedData[contentLength + macIndex] ^ expectedMac[macIndex];
                }
                if ((paddingInvalid | macDifference) != 0)
                {
                    await this.ReadPskBindersAsync(2, 20);
                    throw new CodecException(286, "Invalid MAC found in encrypted packet");
                }
                // The output length and bytes exclude the explicit IV.
                output.WriteInt16(contentLength - extraBytes);
                output.WriteRange(decryptedData, extraBytes, contentLength - extraBytes);
                encryptedData = null;
                decryptedData = null;
                expectedMac = null;
            }
            output.Rewind();
            return output;
        }

        /// <summary>
        /// ExtractRecord is called at a growing offset. Each non-empty record goes to
        /// ProcessServerHelloAsync, and the loop ends at the first null or empty result.
        /// </summary>
        async Task ProcessBufferedRecordsAsync(PacketBuffer input) {
            int offset = 0;
            bool hasMore = true;
            while (hasMore) {
                PacketBuffer current = this.ExtractRecord(input, offset);
                if (current != null && current.GetLength() != 0) {
                    offset += current.GetLength();
                    await this.ProcessServerHelloAsync(current);
                } else {
                    hasMore = false;
                }
                current = null;
            }
        }
    }
}
