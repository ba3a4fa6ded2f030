/*
 * Carries TLS records between the application and the transport. Incoming bytes are appended to
 * any pending bytes and passed to HandleRecordAsync. Outgoing data is split into chunks and framed
 * as records, and it is encrypted by ReadHandshakeAsync when the active state requires it.
 * ProcessHandshakeAsync either writes each finished record to alertSink or appends it to
 * receiveBuffer, which SendBufferAsync flushes later. Any failure goes through
 * HandleExceptionAsync, which notifies the sinks and is then rethrown as a CodecException.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2 {
  #region PM

  internal sealed partial class TlsClientHandshake : CloudStorage2.IAsyncStreamControl {
    /// <summary>
    /// Joins the leftover pendingBytes with the new range, so a record split across reads is parsed
    /// as one buffer.
    /// </summary>
    private async Task ReadRecordBodyAsync(byte[] data, int offset, int count)
    {
      // An empty read builds no buffer and skips the disconnect check at the end.
      if (count == 0) return;
      Exception error = null;
      CloudStorage2.PacketBuffer buffer;
      // The copy is made under receiveLock so pendingBytes cannot change while its bytes and
      // length are being taken.
      lock (this.receiveLock) {
        int bufferLength = this.pendingBytes != null ? this.pendingBytes.Length : 0;
        buffer = new CloudStorage2.PacketBuffer(bufferLength + count);
        if (bufferLength > 0) {
          buffer.WriteBytes(this.pendingBytes);
        }
        buffer.WriteRange(data, offset, count);
      }

      // The exception is caught here and handled outside the catch so HandleExceptionAsync can be
      // awaited before the rethrow.
      try {
        await this.HandleRecordAsync(buffer);
      }
      catch (Exception ex) {
        error = ex;
      }

      // Callers only ever see CodecException: an existing one is rethrown as is, and anything else
      // is wrapped.
      if (error != null) {
        await this.HandleExceptionAsync(error);
        if (error is CloudStorage2.CodecException) {
          throw (CloudStorage2.CodecException)error;
        }

        throw new CloudStorage2.CodecException(error);
      }

      // If processing leaves connectionState at 20, the transport side is disconnected once the
      // record has been handled.
      if (this.connectionState == 20 && this.alertSink != null) {
        this.alertSink.Disconnect(true);
      }
    }

    public async Task SendRecordAsync(byte[] data, int offset, int count, int flags)
    {
      // When connectionState is 20, the data goes straight to alertSink as a frame, with no record
      // framing or encryption.
      if (this.connectionState == 20 && this.alertSink != null) {
        await this.alertSink.SendFrameAsync(data, offset, count, flags, count);
        return;
      }

      // Waits by running receive loops until the connection is no longer open or a close has
      // started, and only then sends.
      while (this.IsConnectionOpen() && !this.isClosing) {
        await this.ReceiveLoopAsync();
      }

      try {
        await this.SendFragmentAsync(data, offset, count, flags);
      }
      catch (Exception ex) {
        await this.HandleExceptionAsync(ex);
        if (ex is CloudStorage2.CodecException) {
          throw;
        }

        throw new CloudStorage2.CodecException(ex);
      }
    }

    /// <summary>
    /// Turns any error into a CodecException, reports it to alertSink and to an eventSink that is a
    /// CryptoProviderBase, and then sends an alert unless connectionState is 10.
    /// </summary>
    private async Task HandleExceptionAsync(Exception error)
    {
      CloudStorage2.CodecException codecError;
      if (error is CloudStorage2.CodecException) {
        codecError = (CloudStorage2.CodecException)error;
      }
      else {
        codecError = new CloudStorage2.CodecException(error);
      }

      if (this.alertSink != null) {
        this.alertSink.OnError(codecError);
      }

      if (this.eventSink != null) {
        // The code comes from the wrapped CodecException, but the message comes from the original
        // error.
        CloudStorage2.CryptoProviderBase notifier = this.eventSink as CloudStorage2.CryptoProviderBase;
        if (notifier != null) notifier.FireError(codecError.GetCode(), error.Message);
      }

      if (this.connectionState != 10) {
        await this.SendAlertAsync(codecError);
      }
    }

    /// <summary>
    /// Stores the error in errorInfo before OnHandshakeComplete is called, so the handler can
    /// already read it during that callback.
    /// </summary>
    private async Task SendAlertAsync(CloudStorage2.CodecException error)
    {
      if (this.eventSink != null) {
        if (this.eventSink is CloudStorage2.ConnectionHandler) {
          CloudStorage2.ConnectionHandler handler = (CloudStorage2.ConnectionHandler)this.eventSink;
          this.errorInfo = error;
          handler.OnHandshakeComplete(error);
        }
      }

      if (this.alertSink != null) {
        await this.alertSink.NoOpAsync();
      }
    }

    /// <summary>
    /// eventSink is tested here, but the close request is sent through alertSink.
    /// </summary>
    private async Task FlushAsync()
    {
      if (this.eventSink == null) {
        return;
      }

      await this.alertSink.HostCloseAsync();
    }

    private async Task SendBufferAsync()
    {
      CloudStorage2.PacketBuffer buffer = this.receiveBuffer;
      // receiveBuffer is cleared before processing, so ProcessHandshakeAsync sends the saved bytes
      // through alertSink instead of appending them back into the same buffer.
      this.receiveBuffer = null;
      await this.ProcessHandshakeAsync(buffer);
    }

    private async Task SendFragmentAsync(byte[] data, int offset, int count, int mode)
    {
      int remaining = count;
      while (remaining > 0) {
        // 16384 is the largest plaintext a TLS record may carry, so 40000 bytes go out as 16384,
        // 16384 and 7232.
        int chunkLength = Math.Min(16384, remaining);
        while (this.IsConnectionOpen() && !this.isClosing) {
          await this.ReceiveLoopAsync();
        }

        // Content type 23 is TLS application data, sent with the active state's version.
        await this.SendEncryptedAsync((byte)23, this.activeState.Version, data, offset, chunkLength);
        // In mode 2 a copy of each plaintext chunk is also passed to SendRaw, and in mode 3
        // SendRaw gets null once per chunk.
        if (mode == 2 && this.alertSink != null) {
          byte[] chunk = CloudStorage2.StringUtil.SliceBytes(data, offset, chunkLength);
          this.alertSink.SendRaw(chunk);
        }
        else if (mode == 3 && this.alertSink != null) {
          this.alertSink.SendRaw(null);
        }

        offset += chunkLength;
        remaining -= chunkLength;
      }
    }

    private async Task SendHandshakeAsync(byte kind, short code, CloudStorage2.PacketBuffer buffer)
    {
      // With QUIC parameters present, the handshake bytes are emitted as they are, with no record
      // header and no encryption.
      if (this.hasQuicParams) {
        await this.ProcessHandshakeAsync(buffer);
        if (this.logHandshake) this.LogRecord(buffer, null, true);
      }
      else {
        await this.SendEncryptedAsync(kind, code, buffer.GetBuffer(), 0, buffer.GetLength());
      }
    }

    private async Task SendEncryptedAsync(byte kind, short version, byte[] data, int offset, int length)
    {
      // 771 is 0x0303, the fixed legacy record version used on the wire in TLS 1.3.
      if (this.isTls13) {
        version = 771;
      }

      CloudStorage2.PacketBuffer record = this.CreateRecordBuffer(kind, version);
      record.WriteInt16(length);
      record.WriteRange(data, offset, length);
      // Rewind lets ReadHandshakeAsync read back the header that was just written. Without an
      // active state, the record is emitted in plaintext.
      if (this.activeState != null && this.activeState.PeerHasRsaKey()) {
        record.Rewind();
        await this.ReadHandshakeAsync(record);
      }
      else {
        await this.ProcessHandshakeAsync(record);
        if (this.logHandshake) this.LogRecord(record, null, true);
      }
    }

    private async Task SendHandshakeMessageAsync(CloudStorage2.PacketBuffer buffer)
    {
      this.AddRecordPadding(buffer);
      // Bytes are added to the handshake transcript before sending, padding included, and only
      // after AddRecordPadding has run.
      this.handshakeMessages.WriteBytes(buffer.GetBuffer());
      await this.SendHandshakeAsync((byte)22, this.pendingState.Version, buffer);
    }


    /// <summary>
    /// Reads back a plaintext record built by SendEncryptedAsync and emits its encrypted form under
    /// the same header fields.
    /// </summary>
    protected async Task ReadHandshakeAsync(CloudStorage2.PacketBuffer record)
    {
      byte contentType = record.ReadByte();
      byte realContentType = contentType;
      short version = record.ReadInt16();
      // TLS 1.3 hides the real type: the outer header says 23, and realContentType is appended
      // after the payload.
      if (this.isTls13) {
        contentType = (byte)23;
      }

      int length = record.ReadInt16();
      CloudStorage2.PacketBuffer plain = new CloudStorage2.PacketBuffer();
      int blockSize = this.activeState.EncryptState.CurrentSuite.BlockSize();
      byte[] payload = record.ReadBytes(length);
      if (this.isTls13) {
        this.LogHexDump("AEAD plainText", payload);
        // padLength is zero, so padded is always the payload plus the one inner content-type byte.
        int padLength = 0;
        byte[] padded = new byte[payload.Length + 1 + padLength];
        Array.Copy(payload, 0, padded, 0, payload.Length);
        padded[payload.Length] = realContentType;
        for (int i = 0; i < padLength; i++) {
          padded[payload.Length + i + 1] = (byte)0;
        }

        payload = padded;
        this.LogHexDump("AEAD plainTextWithPadding", padded);
      }

      CloudStorage2.PacketBuffer output = this.CreateRecordBuffer(contentType, version);
      if (this.activeState.EncryptState.CurrentSuite.IsAeadSuite()) {
        CloudStorage2.PacketBuffer nonce = new CloudStorage2.PacketBuffer();
        CloudStorage2.PacketBuffer additionalData = new CloudStorage2.PacketBuffer();
        long sequence = this.activeState.EncryptState.NextSequenceNumber();
        if (this.isTls13) {
          byte[] iv = this.activeState.EncryptState.DrainOutput();
          // TLS 1.3 nonce is the IV combined with the sequence number; the additional data is the
          // outer header with the ciphertext length, i.e. payload plus the tag size from ExplicitIvLength().
          nonce.WriteBytes(this.ApplySequenceMask(iv, sequence));
          additionalData.WriteByte(contentType);
          additionalData.WriteShort(version);
          additionalData.WriteInt16(payload.Length + this.activeState.EncryptState.CurrentSuite.ExplicitIvLength());
        }
        else {
          // For TLS 1.2 the nonce is the drained bytes followed by the 8-byte sequence number. The
          // additional data uses the plaintext length, not the ciphertext length.
          nonce.WriteBytes(this.activeState.EncryptState.DrainOutput());
          nonce.WriteInt64(sequence);
          additionalData.WriteInt64(sequence);
          additionalData.WriteByte(contentType);
          additionalData.WriteShort(version);
          additionalData.WriteInt16(length);
        }

        this.activeState.EncryptState.CurrentSuite.UseAuthenticationData(nonce.ToArray(), additionalData.ToArray(), null);
        if (this.debugEnabled) {
          this.LogHexDump("AEAD encrypt Nonce", nonce.ToArray());
          this.LogHexDump("AEAD encrypt additional_data", additionalData.ToArray());
        }

        byte[] encrypted = this.activeState.EncryptState.CurrentSuite.EncryptBytes(payload);
        this.LogHexDump("AEAD encrypted data+tag", encrypted);
        if (this.isTls13) {
          output.WriteInt16(encrypted.Length);
          output.WriteBytes(encrypted);
        }
        else {
          // The TLS 1.2 body starts with the 8-byte sequence as an explicit nonce, so a 116-byte
          // ciphertext gives a length of 124.
          output.WriteInt16(8 + encrypted.Length);
          output.WriteInt64(sequence);
          output.WriteBytes(encrypted);
        }

        await this.ProcessHandshakeAsync(output);
      }
      else {
        // A random explicit IV of one block is put in front of the payload for block ciphers under
        // DTLS or TLS 1.2, and never for RC4.
        if (!this.activeState.EncryptState.CurrentSuite.IsRc4Suite() && this.activeState.IsDtlsOrTls12()) {
          byte[] explicitIv = CloudStorage2.CryptoHelpers.GenerateRandomBytes(blockSize);
          plain.WriteBytes(explicitIv);
        }

        plain.WriteBytes(payload);
        long sequence = this.activeState.EncryptState.NextSequenceNumber();
        this.EncryptAndAppend(payload, plain, sequence, contentType);
        if (!this.activeState.EncryptState.CurrentSuite.IsRc4Suite()) {
          int used = plain.GetLength();
          // Pads so the total, including the final length byte, fills whole blocks. With block
          // size 16 and 86 bytes used, 87 % 16 = 7, so padCount is 9 and the total is 96.
          int padCount = blockSize - (used + 1) % blockSize;
          // If used + 1 is already a whole number of blocks, the formula gives a full block, which
          // this step turns into zero padding.
          if (padCount == blockSize) {
            padCount = 0;
          }

          for (int i = 0; i < padCount; i++) {
            plain.WriteByteValue(padCount);
          }

          // The final byte holds the pad count, so padCount + 1 bytes are added in all.
          plain.WriteByteValue(padCount);
        }

        byte[] plainBytes = plain.ToArray();
        this.LogHexDump("Plain", plainBytes);
        byte[] encryptedBody = this.activeState.EncryptState.CurrentSuite.EncryptBytes(plainBytes);
        this.LogHexDump("Encrypted", encryptedBody);
        output.WriteInt16(encryptedBody.Length);
        output.WriteBytes(encryptedBody);
        await this.ProcessHandshakeAsync(output);
      }

      if (this.logHandshake) this.LogRecord(record, output, true);
    }

    /// <summary>
    /// Sends the record's filled length, not the whole backing array. While receiveBuffer exists,
    /// records are gathered there for SendBufferAsync.
    /// </summary>
    private async Task ProcessHandshakeAsync(CloudStorage2.PacketBuffer e)
    {
      byte[] N = e.GetBuffer();
      int W = e.GetLength();
      if (this.receiveBuffer == null) {
        if (this.alertSink != null) {
          await this.alertSink.SendFrameAsync(N, 0, W, 1, W);
        }
      }
      else {
        this.receiveBuffer.WriteRange(N, 0, W);
      }
    }
  }
  #endregion
}
