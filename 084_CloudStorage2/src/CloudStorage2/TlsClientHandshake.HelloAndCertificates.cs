/*
 * Parses the server's hello, Certificate and CertificateVerify handshake messages, storing what
 * each reads into pendingState and moving connectionState on. ProcessHelloAsync has two paths. The
 * TLS 1.3 path reads extensions and picks a key agreement, then either derives handshake secrets
 * or rewrites the transcript for a hello-retry. The older-version path reads the session id,
 * checks a downgrade marker and may resume a saved session. ReadCertificateAsync keeps the first
 * certificate as pendingState.LocalCertificate, which ProcessCertificateVerifyAsync later uses to
 * check a signature over the handshake hash. Each method compares connectionState with the states
 * it expects and passes the message name to LoadCertificateAsync when they differ.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
 internal sealed partial class TlsClientHandshake : IAsyncStreamControl
 {
  /// <summary>
  /// remaining counts the unread bytes of the message body. Each field read subtracts its size, so
  /// remaining &gt; 0 later means an extensions block follows.
  /// </summary>
  private async Task ProcessHelloAsync(PacketBuffer buffer, int remaining)
  {
   bool isHelloRetry = false;
   RaiseSslStatus("ServerHello message received");
   if (connectionState != 0)
   {
    await LoadCertificateAsync("ServerHello");
   }
   short selectedVersion = buffer.ReadInt16();
   if (!IsSupportedVersion(selectedVersion))
   {
    throw new CodecException(276, "Error during handshake: The client and server cannot communicate, because they do not possess a common algorithm.");
   }
   remaining -= 2;
   // The 32 bytes after the version go into pendingState.MasterSecret. The older-version downgrade
   // check compares their tail against a marker.
   pendingState.MasterSecret = buffer.ReadBytes(32);
   LogHexDump("ServerRandom", pendingState.MasterSecret);
   // A value equal to TlsConstants.EmptyBytes marks a hello-retry. IsResumed doubles as the flag
   // that one was already seen, so a second one raises an alert.
   if (StringUtil.BytesEqual(pendingState.MasterSecret, TlsConstants.EmptyBytes))
   {
    if (pendingState.IsResumed)
    {
     await SendPlainAlertAsync(10, "HELLO_RETRY_REQUEST can only be sent once.");
    }
    isHelloRetry = true;
    pendingState.IsResumed = true;
   }
   remaining -= 32;
   pendingState.ProtocolVersion = selectedVersion;
   // For 771 the version may be replaced by TryReadSignatureAlgorithm, which overwrites the
   // one-element array; the low 16 bits of its result become selectedVersion.
   if (selectedVersion == 771)
   {
    int[] versions = new int[1]
    {
     selectedVersion
    };
    if (TryReadSignatureAlgorithm(buffer, versions))
    {
     selectedVersion = (short)(versions[0] & 0xFFFF);
     pendingState.ProtocolVersion = selectedVersion;
    }
   }
   isTls13 = TlsConnectionState.IsTls13Version(selectedVersion);
   if (isTls13)
   {
    bool versionOffered = false;
    // The chosen version must appear in offeredSuites, or an alert is sent.
    for (int index = 0; index < offeredSuites.Count; index++)
    {
     if (selectedVersion == (int)offeredSuites[index])
     {
      versionOffered = true;
      break;
     }
    }
    if (!versionOffered)
    {
     await SendPlainAlertAsync(70, "Invalid version.");
    }
    RaiseSslStatus(FormatSelectedVersion(selectedVersion));
    // A one-byte length prefix precedes this field, hence the extra byte subtracted from
    // remaining.
    pendingState.ClientRandom = buffer.ReadBytes(buffer.ReadByte());
    remaining -= pendingState.ClientRandom.Length + 1;
    short cipherSuite = buffer.ReadInt16();
    remaining -= 2;
    bool cipherSupported = false;
    for (int index = 0; index < cipherSuites.Length; index++)
    {
     if (cipherSuite == cipherSuites[index])
     {
      cipherSupported = true;
      break;
     }
    }
    if (!cipherSupported)
    {
     await SendPlainAlertAsync(47, "Cipher suite invalid.");
    }
    RaiseSslStatus("Selected cipher suite: " + CipherSuite2.GetSuiteNameById(cipherSuite));
    pendingState.ClientKeyState.SetCipherSuite(cipherSuite);
    pendingState.ServerKeyState.SetCipherSuite(cipherSuite);
    byte compressionMethod = buffer.ReadByte();
    remaining--;
    pendingState.ClientKeyState.SetCompressionMethod(compressionMethod);
    pendingState.ServerKeyState.SetCompressionMethod(compressionMethod);
    allowResume = false;
    if (remaining > 0)
    {
     int extensionsLength = buffer.ReadInt16();
     byte[] groupKey = null;
     // Each extension has a 2-byte type and a 2-byte length, so each pass subtracts 4 plus the
     // body length. For example, one 36-byte body in a 40-byte block ends the loop after a single
     // pass.
     while (extensionsLength > 0)
     {
      int extensionType = buffer.ReadInt16();
      int extensionLength = buffer.ReadInt16();
      switch (extensionType)
      {
       case 51:
        // In a retry request this extension holds only a group id, which is checked against the
        // fixed list and kept in pendingState.HashAlgorithm. Otherwise it holds a group, a key
        // length and the key bytes.
        if (isHelloRetry)
        {
         bool groupMatched = false;
         int keyGroup = buffer.ReadInt16();
         string[] groupNames = StringUtil.Split("ecdhe_x25519,ecdhe_x448,ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1,ffdhe_2048,ffdhe_3072,ffdhe_4096,ffdhe_6144,ffdhe_8192", ",", true, false);
         for (int index = 0; index < groupNames.Length; index++)
         {
          if (keyGroup == TlsConstants.GetGroupId(groupNames[index]))
          {
           groupMatched = true;
           break;
          }
         }
         if (!groupMatched)
         {
          await SendPlainAlertAsync(50, "Cannot find a matching group id in HELLO_RETRY_REQUEST, the selected groupid is: " + keyGroup.ToString());
         }
         pendingState.HashAlgorithm = keyGroup;
        }
        else
        {
         if (pendingState.CipherContext != null)
         {
          await SendPlainAlertAsync(47, "The server sent more than one server_share entry.");
         }
         short keyShareGroup = buffer.ReadInt16();
         RaiseSslStatus("Selected Group: " + TlsConstants.GetGroupName(keyShareGroup));
         short keyLength = buffer.ReadInt16();
         groupKey = buffer.ReadBytes(keyLength);
         LogHexDump("group_key", groupKey);
         // The server's group is matched against the KeyAgreement objects in extensionsOut by
         // GetRequestedSize, and the first match becomes pendingState.CipherContext.
         for (int index = 0; index < extensionsOut.Count; index++)
         {
          KeyAgreement agreement = (KeyAgreement)extensionsOut[index];
          if (agreement.GetRequestedSize() == keyShareGroup)
          {
           pendingState.CipherContext = agreement;
           break;
          }
         }
         if (pendingState.CipherContext == null)
         {
          await SendPlainAlertAsync(47, "No matching group found.");
         }
        }
        break;
       case 41:
        // Only identity index 0 is accepted, and it enables resumption.
        int pskIdentity = buffer.ReadInt16();
        if (pskIdentity == 0)
        {
         allowResume = true;
        }
        else
        {
         await SendPlainAlertAsync(47, "Invalid EXT_PRE_SHARED_KEY.");
        }
        break;
       case 44:
        // The body is stored with its own 2-byte length prefix as pendingState.Transcript.
        pendingState.Transcript = buffer.ReadBytes(buffer.ReadInt16());
        break;
       default:
        // Other extensions are read and discarded so the buffer stays aligned with the next
        // extension header.
        buffer.ReadBytes(extensionLength);
        break;
      }
      extensionsLength -= 4 + extensionLength;
     }
     // The server key bytes found above go to the matched agreement before DeriveHandshakeSecrets.
     // This needs both a key share extension and a matched agreement.
     if (!isHelloRetry)
     {
      LogHexDump("group_key", groupKey);
      pendingState.CipherContext.SetPeerPublicBytes(groupKey);
      DeriveHandshakeSecrets();
     }
    }
    if (isHelloRetry)
    {
     pendingState.ClientRandom = null;
     pendingState.UpdateHashAlgorithm();
     byte[] recordBytes = handshakeMessages.GetBuffer();
     // The current message is left out of the hash by treating its last buffer.GetLength() - 5
     // bytes as belonging to it. For example, 300 buffered bytes and a 100-byte buffer give
     // hashedLength 300 - 95 = 205.
     int hashedLength = recordBytes.Length - (buffer.GetLength() - 4 - 1);
     byte[] messageHash = pendingState.ComputeFinishedHash(handshakeMessages.GetSegment(0, hashedLength));
     // The transcript is rebuilt as a type byte 254, two zero bytes, a one-byte hash length and
     // the hash, followed by the retry message bytes copied back from the old buffer.
     handshakeMessages.Reset();
     handshakeMessages.WriteByteValue(254);
     handshakeMessages.WriteBytes(new byte[2]);
     handshakeMessages.WriteByteValue(messageHash.Length);
     handshakeMessages.WriteBytes(messageHash);
     handshakeMessages.WriteRange(recordBytes, hashedLength, recordBytes.Length - hashedLength);
     await SendServerFinishedAsync();
    }
    else
    {
     connectionState = 30;
    }
    return;
   }
   // In the older-version path, when HasCompressFlags is true, the tail of MasterSecret is
   // compared back to front with a marker chosen by whether 771 was selected. Only a full match,
   // where the index drops below zero, sends the alert.
   if (HasCompressFlags())
   {
    byte[] downgradeMarker = null;
    string downgradeMessage = "";
    if (selectedVersion == 771)
    {
     downgradeMarker = TlsConstants.DowngradeTlsv13Marker;
     downgradeMessage = "tls 1.2 downgrade attack detected.";
    }
    else
    {
     downgradeMarker = TlsConstants.DowngradeTlsv12Marker;
     downgradeMessage = "tls 1.1 downgrade attack detected.";
    }
    if (downgradeMarker != null)
    {
     int downgradeOffset = pendingState.MasterSecret.Length - downgradeMarker.Length;
     int downgradeIndex = downgradeMarker.Length - 1;
     while (downgradeIndex >= 0)
     {
      if (downgradeMarker[downgradeIndex] != pendingState.MasterSecret[downgradeOffset + downgradeIndex])
      {
       break;
      }
      downgradeIndex--;
     }
     if (downgradeIndex < 0)
     {
      await SendPlainAlertAsync(47, downgradeMessage);
     }
    }
   }
   // Here the length-prefixed session id is kept in pendingState.ClientRandom, and the 3 bytes
   // subtracted below cover the suite and compression fields.
   byte[] sessionId = buffer.ReadBytes(buffer.ReadByte());
   remaining -= sessionId.Length + 1;
   // The mask keeps suite ids above 0x7FFF positive after the signed 16-bit read.
   int selectedSuite = buffer.ReadInt16() & 0xFFFF;
   byte compression = buffer.ReadByte();
   remaining -= 3;
   pendingState.ClientRandom = sessionId;
   pendingState.ClientKeyState.SetCipherSuite(selectedSuite);
   pendingState.ClientKeyState.SetCompressionMethod(compression);
   pendingState.ServerKeyState.SetCipherSuite(selectedSuite);
   pendingState.ServerKeyState.SetCompressionMethod(compression);
   // UpdateHashAlgorithm runs only after both key states have the suite.
   pendingState.UpdateHashAlgorithm();
   if (remaining > 0)
   {
    int extensionsLength = buffer.ReadInt16();
    ReadExtensions(buffer, extensionsLength);
   }
   RaiseSslStatus(FormatSelectedVersion(pendingState.ProtocolVersion));
   RaiseSslStatus("Selected " + pendingState.ClientKeyState.Suite?.ToString() + " cipher suite");
   connectionState = 1;
   allowResume = false;
   // Resumption needs a saved session, a non-empty session id and a match from MatchesCertificate.
   // Otherwise the handshake goes on as a full one in state 1.
   if (resumableSession == null || sessionId.Length == 0 || !resumableSession.MatchesCertificate(sessionId))
   {
    return;
   }
   connectionState = 8;
   DeriveKeys(pendingState);
   // The key log line is written only when hashName is non-empty and the version is not 772.
   if (hashName.Length > 0 && pendingState.ProtocolVersion != 772)
   {
    WriteKeyLog("CLIENT_RANDOM", pendingState.SessionId, pendingState.ServerRandom);
   }
   // The first state is adopted by reference. Later ones are copied into the existing activeState
   // object, so anything holding activeState sees the new values.
   if (activeState == null)
   {
    activeState = pendingState;
   }
   else
   {
    activeState.CopyFrom(pendingState);
   }
   allowResume = true;
   RaiseSslStatus("Resuming previous SSL session.");
  }

  private async Task ReadCertificateAsync(PacketBuffer buffer, int length)
  {
   RaiseSslStatus("Certificate message received");
   if (isTls13)
   {
    // For TLS 1.3 only states 3 and 31 are expected. For older versions the client side expects 1
    // and the other side expects 3.
    if (connectionState != 3 && connectionState != 31)
    {
     await LoadCertificateAsync("Certificate");
    }
   }
   else if ((isClientMode && connectionState != 1) || (!isClientMode && connectionState != 3))
   {
    await LoadCertificateAsync("Certificate");
   }
   int consumed = 0;
   if (isTls13)
   {
    // In TLS 1.3 a context field with a one-byte length precedes the list and is read past.
    int contextLength = buffer.ReadByte();
    consumed++;
    buffer.ReadBytes(contextLength);
    consumed += contextLength;
   }
   ObjectList2 certificates = new ObjectList2();
   int certificateListLength = buffer.ReadInt24();
   consumed += 3;
   int bytesRead = 0;
   // Each entry is a 3-byte length and its bytes, and zero-length entries are skipped once their
   // length is counted. In TLS 1.3 each entry also has a 2-byte extensions block, whose parsed
   // size must equal its declared length.
   while (bytesRead < certificateListLength)
   {
    int entryLength = buffer.ReadInt24();
    bytesRead += 3;
    if (!(entryLength > 0))
    {
     continue;
    }
    byte[] entryBytes = buffer.ReadBytes(entryLength);
    certificates.Add(entryBytes);
    bytesRead += entryLength;
    if (isTls13)
    {
     int extensionsLength = buffer.ReadInt16();
     bytesRead += 2;
     if (extensionsLength > 0)
     {
      ObjectList2 extensionList = new ObjectList2();
      ObjectList2 extensionValues = new ObjectList2();
      int extensionsConsumed = ReadVectorList(buffer, 2, 2, 2, extensionList, extensionValues);
      bytesRead += extensionsConsumed;
      if (extensionsLength != extensionsConsumed)
      {
       await SendPlainAlertAsync(50, "Invalid contentLen");
      }
     }
    }
    // When IsHandshakeDone returns false, the loop stops after the first entry is read.
    if (!IsHandshakeDone())
    {
     break;
    }
   }
   if (certificates.Count > 0)
   {
    // Only the first entry becomes LocalCertificate; the whole list goes to HandleMessageAsync.
    pendingState.LocalCertificate = new Certificate2((byte[])certificates[0]);
   }
   // On the non-client side with isRenegotiating set, a missing certificate throws.
   if (pendingState.LocalCertificate == null && !isClientMode && isRenegotiating)
   {
    throw new CodecException(276, "Client did not send any certificates and SSLAuthenticateClients is true");
   }
   await HandleMessageAsync(pendingState.LocalCertificate, certificates);
   // For key exchange kinds 13 and 14, the ECDH agreement takes its parameters from the
   // certificate's key.
   if (pendingState.ClientKeyState.Suite.GetKeyExchangeKind() == 13 || pendingState.ClientKeyState.Suite.GetKeyExchangeKind() == 14)
   {
    KeyAgreement agreement = KeyAgreement.CreateEcdhAgreement();
    EcdhKeyAgreement ecdhAgreement = (EcdhKeyAgreement)agreement;
    EcParams keyParams = (EcParams)CertificateIssuer.ExtractEcKey(pendingState.LocalCertificate);
    ecdhAgreement.SetParameters(keyParams);
    pendingState.CipherContext = agreement;
   }

   // State 4 is the state ProcessCertificateVerifyAsync expects.
   if (!isClientMode || isTls13)
   {
    connectionState = 4;
   }

   trustedAuthorities = pendingState.LocalCertificate.GetSerialNumber();
  }

  private async Task ProcessCertificateVerifyAsync(PacketBuffer buffer, int length)
  {
   RaiseSslStatus("CertificateVerify message received");
   if (connectionState != 4)
   {
    await LoadCertificateAsync("CertificateVerify");
   }
   string signatureHash = "";
   // A scheme id is read only for TLS 1.2 or the 1.3 draft. The draft stores it for later, and TLS
   // 1.2 maps it to a hash name.
   if (pendingState.IsTls12Version() || pendingState.IsTls13Draft())
   {
    int signatureSchemeId = buffer.ReadInt16();
    if (pendingState.IsTls13Draft())
    {
     pendingState.SignatureScheme = signatureSchemeId;
    }
    else
    {
     signatureHash = GetHashName(signatureSchemeId);
    }
    if (debugEnabled)
    {
     LogMessage("CertificateVerify SignatureScheme:" + TlsConstants.GetSignatureSchemeName(signatureSchemeId));
    }
   }
   byte[] signature = buffer.ReadBytes(buffer.ReadInt16());
   LogHexDump("signature", signature);
   byte[] handshakeData = GetHandshakeHash();
   LogHexDump("data for h2 : hsMessages", handshakeData);
   bool usesSha1Legacy = pendingState.LocalCertificate.GetKeyAlgorithmCode() == 1;
   // With no hash from a scheme, a key algorithm code of 1 gives MD5SHA1, or SHA256 or SHA384 when
   // TlsVersionIndex is 1 or 2. Any other code gives SHA1.
   if (signatureHash.Length == 0)
   {
    signatureHash = (usesSha1Legacy ? "MD5SHA1" : "SHA1");
    if (usesSha1Legacy && pendingState.TlsVersionIndex == 1)
     signatureHash = "SHA256";
    if (usesSha1Legacy && pendingState.TlsVersionIndex == 2)
     signatureHash = "SHA384";
   }
   byte[] toVerify = null;
   // SSL 3.0 builds the input with ComputeTls10Prf over ServerRandom and the handshake hash. The
   // 1.3 draft uses ComputeCertificateVerifyHash with the stored scheme's hash. Other versions
   // hash the handshake data with signatureHash.
   if (pendingState.IsSsl30Version())
   {
    toVerify = ComputeTls10Prf(null, pendingState.ServerRandom, handshakeData);
   }
   else
   {
    if (pendingState.IsTls13Draft())
    {
     signatureHash = TlsConstants.GetSignatureHashName(pendingState.SignatureScheme);
     toVerify = pendingState.ComputeCertificateVerifyHash(handshakeData, false);
    }
    else
    {
     toVerify = CryptoHelpers.CreateHashInstance(signatureHash).ComputeHash(handshakeData);
    }
    LogHexDump("toVerify", toVerify);
   }
   if (!pendingState.VerifySignature(toVerify, signature, signatureHash))
   {
    RaiseSslStatus("Could not validate client certificate verify message");
    throw new CodecException(276, "Could not verify certificate verify signature");
   }
   // After a valid signature, trustedAuthorities replaces the serial number set in
   // ReadCertificateAsync, and the state becomes 8, the same value a resumed hello sets.
   trustedAuthorities = FormatSignatureName(pendingState.LocalCertificate, signatureHash, false);
   connectionState = 8;
  }

 }
}
