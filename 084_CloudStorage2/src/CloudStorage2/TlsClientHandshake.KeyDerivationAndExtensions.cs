/*
 * Runs the key-schedule side of this handshake. It derives traffic, finished and master secrets,
 * builds the outgoing hello with its extension block, reads peer hello extensions and the three
 * key-exchange message forms, and computes Finished verify data. The parts share mutable fields:
 * pendingState holds the parameters being negotiated, handshakeMessages holds the raw transcript,
 * and activeState receives the negotiated state. The RSA, DH and ECDH readers all end in
 * DeriveMasterSecret, which, like DeriveHandshakeSecrets, stores its result in
 * pendingState.ServerRandom. ComputeFinishedVerifyData later reads that field as its secret, so a
 * key exchange must complete before any Finished value is computed.
 */
using System;
namespace CloudStorage2
{
    internal sealed partial class TlsClientHandshake : IAsyncStreamControl
    {
        /// <summary>
        /// Calculate the differnt negotiated security parameters pre-master-secret,
        /// master-secret, write-mac-key, read-mac-key, write-key, read-key, write-IV, read-IV
        /// </summary>
        private void DeriveHandshakeSecrets()
        {
            // Resetting to null first means that, when resumption is not allowed, the else-if
            // branch below always takes the zero key as the PSK input instead of a value left over
            // from an earlier run.
            pendingState.ClientWriteKey = null;
            // The secret must be computed before it is read. The padded form is read here, while
            // ReadDhKeyExchange strips a leading zero instead, so the two derivation paths feed
            // differently shaped inputs.
            pendingState.CipherContext.ComputeSecret();
            byte[] sharedSecret = pendingState.CipherContext.GetSharedSecretPadded();
            LogHexDump("dhSecret", sharedSecret);

            pendingState.UpdateHashAlgorithm();

            CipherSuite2 suite = pendingState.ClientKeyState.CurrentSuite;
            // This zero-filled array is MAC length long (for example 32 bytes for a 32-byte MAC).
            // It is reused three times: as the PSK fallback, as the HMAC key for the early secret,
            // and as the input of the final master-secret HMAC.
            byte[] zeroKey = new byte[suite.GetMacLength()];

            // With resumption the PSK is expanded from resumptionSecret with the "resumption"
            // label and pskNonce, and its output length also equals the MAC length.
            if (allowResume)
                pendingState.ClientWriteKey = CipherSuite2.ComputeTlsPrf(suite.GetHashKind(), resumptionSecret, StringUtil.Utf8Bytes("resumption"), pskNonce, suite.GetMacLength(), TlsConstants.EmptyLabel);
            else if (pendingState.ClientWriteKey == null)
                pendingState.ClientWriteKey = zeroKey;
            LogHexDump("PSK", pendingState.ClientWriteKey);

            // Extract step: the zero key is the HMAC key and the PSK is the data.
            byte[] earlySecret = CipherSuite2.ComputeHmac(suite.GetHashKind(), zeroKey, pendingState.ClientWriteKey);

            // Key-log output is written only when hashName is non-empty. The same check guards the
            // other WriteKeyLog calls in this file.
            if (hashName.Length > 0)
            {
                this.WriteKeyLog("CLIENT_EARLY_TRAFFIC_SECRET", pendingState.SessionId, earlySecret);
            }

            LogHexDump("Tls13_EarlySecret", earlySecret);

            // The suite hash of empty input is the context for both "derived" steps, here and for
            // the master secret further down.
            byte[] emptyHash = CryptoHelpers.CreateHashAlgorithm(suite.GetHashName()).ComputeHash(CryptoProviderBase.emptyBytes);
            LogHexDump("h0", emptyHash);

            // earlySecret is overwritten with its derived form, because only that value is needed
            // from here on.
            earlySecret = CipherSuite2.ComputeKeyedPrf(suite.GetHashKind(), earlySecret, TlsConstants.DerivedLabel, emptyHash, TlsConstants.EmptyLabel);
            LogHexDump("preHandshakeSecret", earlySecret);

            // The handshake secret binds the derived early secret (as HMAC key) to the shared
            // key-exchange secret.
            byte[] handshakeSecret = CipherSuite2.ComputeHmac(suite.GetHashKind(), earlySecret, sharedSecret);
            LogHexDump("Tls13_HandshakeSecret", handshakeSecret);

            if (debugEnabled)
                LogHexDump("h2 bytes:", handshakeMessages.ToArray());

            // Both traffic secrets bind to whatever handshakeMessages holds at this moment.
            // Messages appended after this call are not covered by them.
            byte[] transcriptHash = pendingState.ComputeFinishedHash(handshakeMessages.ToArray());
            LogHexDump("h2", transcriptHash);

            // Client and server secrets come from the same handshake secret and transcript hash
            // and differ only in their labels.
            clientHandshakeSecret = CipherSuite2.ComputeKeyedPrf(suite.GetHashKind(), handshakeSecret, TlsConstants.ClientHandshakeTrafficLabel, transcriptHash, TlsConstants.EmptyLabel);

            if (hashName.Length > 0)
            {
                this.WriteKeyLog("CLIENT_HANDSHAKE_TRAFFIC_SECRET", pendingState.SessionId, clientHandshakeSecret);
            }

            LogHexDump("Tls13_ClientHandshakeTrafficSecret", clientHandshakeSecret);

            serverHandshakeSecret = CipherSuite2.ComputeKeyedPrf(suite.GetHashKind(), handshakeSecret, TlsConstants.ServerHandshakeTrafficLabel, transcriptHash, TlsConstants.EmptyLabel);

            if (hashName.Length > 0)
            {
                this.WriteKeyLog("SERVER_HANDSHAKE_TRAFFIC_SECRET", pendingState.SessionId, serverHandshakeSecret);
            }

            LogHexDump("Tls13_ServerHandshakeTrafficSecret", serverHandshakeSecret);

            // Each side gets a key whose length comes from GetKeyLength and an IV whose length
            // comes from GetNonceLength. Both are expanded with empty context from that side's
            // traffic secret, using the labels "key" and "iv".
            byte[] clientKey = CipherSuite2.ComputeTlsPrf(suite.GetHashKind(), clientHandshakeSecret, StringUtil.Utf8Bytes("key"), CryptoProviderBase.emptyBytes, suite.GetKeyLength(), TlsConstants.EmptyLabel);
            LogHexDump("Tls13_ClientHandshakeKey", clientKey);
            byte[] clientIv = CipherSuite2.ComputeTlsPrf(suite.GetHashKind(), clientHandshakeSecret, StringUtil.Utf8Bytes("iv"), CryptoProviderBase.emptyBytes, suite.GetNonceLength(), TlsConstants.EmptyLabel);
            LogHexDump("Tls13_ClientHandshakeIV", clientIv);
            byte[] serverKey = CipherSuite2.ComputeTlsPrf(suite.GetHashKind(), serverHandshakeSecret, StringUtil.Utf8Bytes("key"), CryptoProviderBase.emptyBytes, suite.GetKeyLength(), TlsConstants.EmptyLabel);
            LogHexDump("Tls13_ServerHandshakeKey", serverKey);
            byte[] serverIv = CipherSuite2.ComputeTlsPrf(suite.GetHashKind(), serverHandshakeSecret, StringUtil.Utf8Bytes("iv"), CryptoProviderBase.emptyBytes, suite.GetNonceLength(), TlsConstants.EmptyLabel);
            LogHexDump("Tls13_ServerHandshakeIV", serverIv);

            // The master secret is a second derive-then-HMAC step on top of the handshake secret,
            // with zeroKey as the data. It goes into ServerRandom, the field
            // ComputeFinishedVerifyData reads as its secret.
            byte[] derivedSecret = CipherSuite2.ComputeKeyedPrf(suite.GetHashKind(), handshakeSecret, TlsConstants.DerivedLabel, emptyHash, TlsConstants.EmptyLabel);
            pendingState.ServerRandom = CipherSuite2.ComputeHmac(suite.GetHashKind(), derivedSecret, zeroKey);

            LogHexDump("MasterSecret", pendingState.ServerRandom);
            pendingState.EncryptWithClientKeys(clientKey, clientIv);
            pendingState.DecryptWithServerKeys(serverKey, serverIv);

            // Finished keys have MAC length and are expanded from each side's traffic secret, not
            // from the handshake secret.
            byte[] clientFinishedKey = CipherSuite2.ComputeTlsPrf(suite.GetHashKind(), clientHandshakeSecret, TlsConstants.FinishedLabel, CryptoProviderBase.emptyBytes, suite.GetMacLength(), TlsConstants.EmptyLabel);
            LogHexDump("client_finished_key", clientFinishedKey);
            byte[] serverFinishedKey = CipherSuite2.ComputeTlsPrf(suite.GetHashKind(), serverHandshakeSecret, TlsConstants.FinishedLabel, CryptoProviderBase.emptyBytes, suite.GetMacLength(), TlsConstants.EmptyLabel);
            LogHexDump("server_finished_key", serverFinishedKey);
            pendingState.SetIvPair(clientFinishedKey, serverFinishedKey);

            pendingState.SetMacKeyPair(clientIv, serverIv);
            // Both key states are reset only after the new keys and key pairs are installed.
            pendingState.ClientKeyState.ResetState();
            pendingState.ServerKeyState.ResetState();
            // On the first handshake the pending object itself becomes active. Later calls copy
            // into the existing activeState, so code holding a reference to activeState keeps the
            // same object.
            if (activeState == null)
                activeState = pendingState;
            else
                activeState.CopyFrom(pendingState);
        }
        /// <summary>
        /// Parse the received HelloMessage extensions 
        /// </summary>
        private void ReadExtensions(PacketBuffer reader, int length)
        {
            // length is the byte count of the whole extension block. Each pass subtracts the
            // 4-byte type/size header plus the declared size. The ALPN case reads its own list
            // instead of skipping size bytes, so it stays in step only when the list fills the
            // body. Example: a body for "h2" has size 5, listLength 3 and protocolLength 2, so
            // listLength becomes 3-(2+1)=0 and length drops by 9.
            while (length > 0)
            {
                int type = reader.ReadInt16();
                int size = reader.ReadInt16();
                switch (type)
                {
                    case 16: //TLS_EXTENSION_TYPE_ALPN
                        int listLength = reader.ReadInt16();
                        while (listLength > 0)
                        {
                            int protocolLength = reader.ReadByte();
                            // Protocols are joined with commas onto alpnProtocol, which is not
                            // cleared here, so earlier values remain at the front.
                            if (alpnProtocol.Length > 0)
                                alpnProtocol += ",";
                            alpnProtocol += StringUtil.DecodeUtf8Bytes(reader.ReadBytes(protocolLength));
                            listLength -= (protocolLength + 1);
                        }
                        break;
                    case 23: //TLS_EXTENSION_TYPE_EXTENDED_MASTER_SECRET
                        // The flag is set only if local settings enable the feature too.
                        // DeriveExtendedMasterSecret later reads it to choose its seed.
                        if (this.extensionSettings.UseExtendedMasterSecret)
                        {
                            this.extendedMasterSecret = true;
                        }
                        break;
                    default:
                        // Unknown extensions are skipped by their declared size so that the next
                        // header lines up.
                        reader.ReadBytes(size);
                        break;
                }
                length -= (4 + size);
            }
        }

        /// <summary>
        /// Parse the received vector to find versin extentions and get the negotiated version
        /// </summary>
        private bool TryReadSignatureAlgorithm(PacketBuffer reader, int[] result)
        {
            // The start position is restored in the finally block on every exit, including thrown
            // errors, so the caller can parse the same bytes again from the start.
            int position = reader.GetPosition();
            try
            {
                // The fields are skipped in this order: a one-byte-length-prefixed field, then a
                // 16-bit value and a single byte. After that the extension block length is read,
                // but only if more than 2 bytes remain.
                reader.ReadBytes(reader.ReadByte());
                reader.ReadInt16();
                reader.ReadByte();
                if (reader.Remaining() <= 2)
                    return false;
                int extensionsLength = reader.ReadInt16();
                int end = extensionsLength + reader.GetPosition();
                // Go through all the extensions.
                while (reader.GetPosition() < end)
                {
                    int type = reader.ReadInt16();
                    int size = reader.ReadInt16();
                    // Only extension type 43 is examined. The first 16-bit value of its body goes
                    // into result[0], and the method returns at once without reading further.
                    if (type != 43)
                        reader.ReadBytes(size);
                    else
                    {
                        result[0] = reader.ReadInt16();
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                // Truncated or malformed input surfaces as an exception from the reader and is
                // reported as false.
                return false;
            }
            finally
            {
                reader.SetPosition(position);
            }
            return false;
        }

        private PacketBuffer BuildServerHelloMessage()
        {
            // The record is created with type 1 and filled with the version, the SessionId bytes
            // written raw with no length prefix, and then ClientRandom with a one-byte length
            // prefix.
            PacketBuffer message = this.CreateSingleRecord(1);
            message.WriteShort(this.pendingState.ServerVersion);
            message.WriteBytes(this.pendingState.SessionId);
            //Session ID
            if (this.pendingState.ClientRandom != null)
            {
                message.WriteByteValue(this.pendingState.ClientRandom.Length);
                message.WriteBytes(this.pendingState.ClientRandom);
            }
            else
            {
                // A null ClientRandom is encoded as an empty field, a single zero length byte.
                message.WriteByteValue(0);
            }
            //Cipher Suite
            message.WriteInt16(this.cipherSuites.Length * 2);
            for (int index = 0; index < this.cipherSuites.Length; index++)
            {
                message.WriteInt16(this.cipherSuites[index]);
            }
            //Compression methode
            message.WriteByteValue(1);
            message.WriteByteValue(0);
            //Extentions            
            PacketBuffer extensions = this.BuildServerHelloExtensions();
            // The 16-bit extension length is always written, even when it is 0, but the bytes are
            // appended only when there are any.
            message.WriteInt16((int)extensions.GetLength());
            if (extensions.GetLength() > 0)
                message.WriteBytes(extensions.ToArray());
            return message;
        }
        //Just a simple helper function to add an extension to an extenions vector
        private void WriteExtension(PacketBuffer buffer, int type, byte[] data, int lengthSize)
        {
            // The outer length counts the data plus its inner length prefix. lengthSize chooses a
            // 1- or 2-byte prefix. Example: 4 data bytes with lengthSize 2 produce type, 6, 4,
            // then the data.
            buffer.WriteInt16(type);
            buffer.WriteInt16((int)(data.Length + lengthSize));
            if (1 == lengthSize)
                buffer.WriteByteValue(data.Length);
            else
                buffer.WriteInt16(data.Length);
            buffer.WriteBytes(data);
        }
        /// <summary>
        /// Builds the extensions of the hello message
        /// </summary>
        /// <returns>vector containing the extensions</returns> 
        PacketBuffer BuildServerHelloExtensions()
        {
            PacketBuffer extensions = new PacketBuffer();
            // This block is the only place that writes supported versions, groups, key shares and
            // PSK modes. The same flag later chooses signature schemes over the legacy curve and
            // signature-algorithm extensions.
            if (this.HasCompressFlags())
            {
                PacketBuffer versions = new PacketBuffer();
                // offeredSuites is rebuilt to match exactly the versions written. 0x304 is always
                // first, and lower versions follow in descending order as their flags allow. With
                // the sign and key flags set, the list is 0x304, 0x303, 0x302: 6 bytes and an
                // extension length of 7.
                this.offeredSuites.Clear();
                versions.WriteInt16(0x304);
                this.offeredSuites.Add(0x304);
                if (this.HasSignFlags())
                {
                    versions.WriteInt16(0x303);
                    this.offeredSuites.Add(0x303);
                }
                if (this.HasKeyFlags())
                {
                    versions.WriteInt16(0x302);
                    this.offeredSuites.Add(0x302);
                }
                if (this.HasCipherFlags())
                {
                    versions.WriteInt16(0x301);
                    this.offeredSuites.Add(0x301);
                }
                if (this.HasHandshakeFlags())
                {
                    versions.WriteInt16(0x300);
                    this.offeredSuites.Add(0x300);
                }
                this.WriteExtension(extensions, 43, versions.ToArray(), 1);

                PacketBuffer groups = new PacketBuffer(), keyShares = new PacketBuffer();

                // Groups and key shares are built only when a list is empty. Otherwise the lists
                // kept from a previous call are written again, together with the key agreements
                // already created.
                if (this.extensionsOut.Count == 0 || this.extensionsIn.Count == 0)
                {
                    string[] names = StringUtil.SplitText(this.groupNames, ",", true, false);
                    int nameIndex = 0;
                    for (; nameIndex < names.Length; nameIndex++)
                    {
                        string name = names[nameIndex];
                        // In FIPS mode a name is dropped unless it appears in this comma-separated
                        // text. Contains is a substring test on the whole string, not a match
                        // against list items.
                        if (CryptoProviderBase.useFipsCompliant && !"ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1,ffdhe_2048,ffdhe_3072,ffdhe_4096,ffdhe_6144,ffdhe_8192".Contains(name))
                        {
                            continue;
                        }
                        int groupId = TlsConstants.GetGroupId(name);
                        this.extensionsIn.Add(groupId);
                        Boolean offerKey = this.allowedGroups.Contains(name);
                        // On resumption the allowedGroups result is replaced, so only the group
                        // equal to pendingState.HashAlgorithm gets a key share. The break at the
                        // end of this block then also stops adding the remaining names to
                        // extensionsIn.
                        if (this.pendingState.IsResumed) offerKey = groupId == this.pendingState.HashAlgorithm;
                        if (offerKey)
                        {
                            KeyAgreement agreement;
                            // Elliptic-curve group ids get an ECDH agreement bound to that curve.
                            // Every other id gets a finite-field agreement configured through
                            // SetupGroup.
                            if (TlsClientHandshake.IsEllipticCurveGroup(groupId))
                            {
                                agreement = KeyAgreement.CreateEcdhAgreement();
                                EcdhKeyAgreement ecdh = (EcdhKeyAgreement)(object)agreement;
                                ecdh.SetCurve(groupId, true);
                                ecdh.GetRequestedSize();
                            }
                            else
                            {
                                agreement = KeyAgreement.CreatePublicValueAgreement();
                                agreement.SetupGroup(false, groupId, true);
                            }
                            this.extensionsOut.Add(agreement);
                            if (this.pendingState.IsResumed) break;
                        }
                    }
                }

                for (int groupIndex = 0; groupIndex < this.extensionsIn.Count; groupIndex++)
                {
                    groups.WriteInt16((int)this.extensionsIn[groupIndex]);
                }

                // Each key-share entry is a 16-bit value from GetRequestedSize, a 16-bit
                // public-value length and the public value bytes.
                for (int shareIndex = 0; shareIndex < this.extensionsOut.Count; shareIndex++)
                {
                    KeyAgreement share = (KeyAgreement)this.extensionsOut[shareIndex];
                    keyShares.WriteInt16((int)share.GetRequestedSize());
                    byte[] publicValue = share.GetPublicValuePadded();
                    keyShares.WriteInt16((int)publicValue.Length);
                    keyShares.WriteBytes(publicValue);
                    this.LogHexDump("send keyshare pbk", publicValue);
                }

                this.WriteExtension(extensions, 10, groups.ToArray(), 2); //named_group_list:supported_groups/elliptic_curves
                this.WriteExtension(extensions, 51, keyShares.ToArray(), 2); //keyshares                
                // Extension 44 is added only for a resumed state that carries a Transcript.
                if (this.HasCompressFlags() && this.pendingState.IsResumed && this.pendingState.Transcript != null)
                {
                    this.WriteExtension(extensions, 44, this.pendingState.Transcript, 2);
                }
                // The PSK modes list holds a single mode, value 1.
                PacketBuffer modes = new PacketBuffer();
                modes.WriteByteValue((int)1);
                this.WriteExtension(extensions, 45, modes.ToArray(), 1); //TLS extensions: psk_key_exchange_modes        
            }
            /// Send SNI
            if (TlsClientHandshake.IsIpAddress(this.serverName2))
            {
                // Layout example for an 11-byte name: extension length 16, list length 14, name
                // type 0, name length 11, then the name bytes.
                byte[] hostBytes = StringUtil.BytesOf(this.serverName2);
                extensions.WriteInt16(0x000);
                extensions.WriteInt16(hostBytes.Length + 1 + 2 + 2); //TLS Extension SNI parameters and lengths of the two length fields
                extensions.WriteInt16(hostBytes.Length + 1 + 2); //Length of 'total server name list'
                extensions.WriteByteValue(0x00); //TLS Extension SNI parameters: Server Hostname type
                extensions.WriteInt16((int)hostBytes.Length); //TLS Extension SNI parameters: Server Name Length
                extensions.WriteBytes(hostBytes);  //TLS Extension SNI parameters: Server Name
            }
            /// Done with the new extensions
            if (this.HasCompressFlags())
            {
                PacketBuffer schemes = new PacketBuffer();
                // Signature scheme ids come from the names in curveNames.
                string[] schemeNames = StringUtil.SplitText(this.curveNames, ",", true, false);
                for (int schemeIndex = 0; schemeIndex < schemeNames.Length; schemeIndex++)
                {
                    schemes.WriteInt16(TlsConstants.GetSignatureSchemeId(schemeNames[schemeIndex]));
                }
                this.WriteExtension(extensions, 13, schemes.ToArray(), 2);
            }
            else
            {
                // Without the flag, the groups and point-format extensions are sent only when some
                // offered suite uses ECDH. The group names come from serverName and the format
                // bytes from ConnectionCounter.
                Boolean hasEcdh = CipherSuite2.ContainsEcdhSuite(this.cipherSuites);
                if (hasEcdh)
                {
                    /// Send Support Elliptic Curves
                    PacketBuffer curves = new PacketBuffer();
                    string[] curveList = StringUtil.SplitText(this.serverName, ",", true, false);
                    for (int curveIndex = 0; curveIndex < curveList.Length; curveIndex++)
                    {
                        int curveId = TlsConstants.GetGroupId(curveList[curveIndex]);
                        curves.WriteInt16(curveId);
                    }
                    this.WriteExtension(extensions, 10, curves.ToArray(), 2); //TLS Extension: supported_groups
                    /// Send supported EC Point Format
                    curves.Reset();
                    for (int formatIndex = 0; formatIndex < ConnectionCounter.Length; formatIndex++)
                    {
                        curves.WriteByteValue(ConnectionCounter[formatIndex]);
                    }
                    this.WriteExtension(extensions, 11, curves.ToArray(), 1); //TLS Extensions: ec_point_formats
                }
                /// Send signature algorithm parameters
                if (this.HasSignFlags() && !StringUtil.IsEmpty(this.signatureAlgorithms))
                {
                    // The parsed algorithm bytes are written with a 16-bit inner length, and
                    // nothing is written if parsing yields no bytes.
                    byte[] algorithms = TlsClientHandshake.ParseSignatureAlgorithms(this.signatureAlgorithms);
                    if (algorithms.Length != 0)
                    {
                        extensions.WriteInt16(13);
                        extensions.WriteInt16((int)algorithms.Length + 2);
                        extensions.WriteInt16((int)algorithms.Length);
                        extensions.WriteBytes(algorithms);
                    }
                }
            }
            //Protocols
            if (!StringUtil.IsEmpty(this.applicationProtocols))
            {
                string[] protocols = StringUtil.SplitText(this.applicationProtocols, ",");
                if (protocols.Length != 0)
                {
                    PacketBuffer protocolList = new PacketBuffer();
                    int protocolIndex = 0;
                    for (; protocolIndex < protocols.Length; protocolIndex++)
                    {
                        // A protocol longer than 255 characters is skipped because its length
                        // prefix is a single byte. Example: "h2,http/1.1" yields 02 'h2' 08
                        // 'http/1.1', 12 bytes, so the extension length is 14.
                        if (protocols[protocolIndex].Length > 255)
                            continue;
                        protocolList.WriteByte((byte)(protocols[protocolIndex].Length & 255));
                        protocolList.WriteBytes(StringUtil.Utf8Bytes(protocols[protocolIndex]));
                    }
                    byte[] protocolBytes = protocolList.ToArray();
                    extensions.WriteInt16(16);
                    extensions.WriteInt16((int)(protocolBytes.Length + 2));
                    extensions.WriteInt16((int)protocolBytes.Length);
                    extensions.WriteBytes(protocolBytes);
                }
            }
            //Extneded Extended Master Secret if needed
            if (this.extensionSettings.UseExtendedMasterSecret)
                extensions.WriteBytes(new byte[] { 0x00, 0x17, 0x00, 0x00 });
            //Renegotiation info
            if ((this.hasRenegotiationInfo && !this.HasCompressFlags()))
            {
                this.WriteExtension(extensions, 0xff01, this.masterSecret, 1);
            }
            //QUIC transport parameters
            if (this.hasQuicParams && this.exporterSecret != null)
            {
                // exporterSecret is written under type 57 with only the outer length, no inner
                // prefix.
                extensions.WriteInt16(57);
                extensions.WriteInt16(exporterSecret.Length);
                extensions.WriteBytes(exporterSecret);
            }
            //Additional extensions
            if (extraExtensions != null && extraExtensions.Length != 0)
                extensions.WriteBytes(extraExtensions);
            //Session resumption
            if (this.IsResumptionAvailable() && this.resumableSession.GetHashData().Length != 0)
            {
                // The PSK form nests three lengths: the identities list (2+ticket+4), the ticket,
                // and then the binders list (1+emptyBytes.Length) holding one binder. Nothing is
                // appended after this extension.
                if (this.resumableSession.HasExtension())
                {
                    byte[] ticket = this.resumableSession.GetHashData();
                    PacketBuffer psk = new PacketBuffer();
                    psk.WriteInt16(2 + ticket.Length + 4);
                    psk.WriteInt16(ticket.Length);
                    psk.WriteBytes(ticket);

                    psk.WriteUInt32(obfuscatedTicketAge);
                    psk.WriteInt16(1 + emptyBytes.Length);
                    psk.WriteByteValue(emptyBytes.Length);
                    psk.WriteBytes(emptyBytes);

                    extensions.WriteInt16(41); // 0x29: PSK
                    extensions.WriteInt16(psk.GetLength());
                    extensions.WriteBytes(psk.ToArray());
                }
                else
                {
                    // Without the extension flag, the stored data is sent as a session ticket
                    // under type 35.
                    extensions.WriteInt16(35);
                    extensions.WriteInt16(this.resumableSession.GetHashData().Length);
                    extensions.WriteBytes(this.resumableSession.GetHashData());
                }
            }
            else
            {
                /// Send the empty session ticket extension.
                extensions.WriteBytes(new byte[] { 0x00, 35, 0x00, 0x00 });
            }
            // The returned buffer holds only the concatenated extensions. BuildServerHelloMessage
            // adds the outer length.
            return extensions;
        }

        private void RestoreSessionKeys(TlsConnectionState state)
        {
            // Each side re-selects its own current suite by id, then keys and key pairs are
            // installed again from values already stored in the state. This lets a stored state
            // encrypt and decrypt with no key exchange in this method.
            state.ClientKeyState.SelectSuite(state.ClientKeyState.CurrentSuite.GetSuiteId());
            state.ServerKeyState.SelectSuite(state.ServerKeyState.CurrentSuite.GetSuiteId());
            state.EncryptWithClientKeys(state.ServerWriteIv, state.ClientMacKey);
            state.DecryptWithServerKeys(state.ServerMacKey, state.PskIdentity);
            state.SetMacKeyPair(state.ClientMacKey, state.PskIdentity);
            state.ClientKeyState.ResetState();
            state.ServerKeyState.ResetState();
        }

        private byte[] GetHandshakeHash()
        {
            // Returns the buffered handshake bytes unhashed. Callers hash them with
            // ComputeFinishedHash where a digest is needed.
            return handshakeMessages.ToArray();
        }

        private byte[] ComputeFinishedVerifyData(TlsConnectionState state, byte[] label, bool isClient)
        {
            // The secret is whatever DeriveMasterSecret or DeriveHandshakeSecrets last stored in
            // ServerRandom, so one of them must have run on this state first.
            byte[] secret = state.ServerRandom;
            byte[] messages = this.GetHandshakeHash();
            this.LogHexDump("masterSecret", secret);
            this.LogHexDump("data for hsMessages", messages);
            if (state.IsSsl30Version())
            {
                // The SSL 3.0 path hashes the raw messages with the label, with no separate
                // transcript digest.
                return this.ComputeTls10Prf(label, secret, messages);
            }
            else if (state.IsTls13Draft())
            {
                byte[] hash = state.ComputeFinishedHash(messages);
                LogHexDump("hash", hash);
                // The TLS 1.3 draft path MACs the transcript hash with the key context of the side
                // named by isClient.
                CipherSuite2 keyContext = state.GetKeyContext(isClient);
                LogHexDump("cipher hmac base key", keyContext.GetMacKey());
                return keyContext.ComputeMac(hash);
            }
            else
            {
                byte[] hash = state.ComputeFinishedHash(messages);
                CipherSuite2 suite = state.ServerKeyState.CurrentSuite;
                // If the server side has no suite selected, the client side's suite supplies the
                // security level.
                if (suite == null)
                    suite = state.ClientKeyState.CurrentSuite;
                return this.activeState.DecryptPremasterSecret(secret, label, hash, suite.GetSecurityLevel());
            }
        }
        private byte[] ComputeTls10Prf(byte[] sender, byte[] secret, byte[] messages)
        {
            System.Security.Cryptography.HashAlgorithm md5 = CryptoHelpers.CreateHashInstance("MD5");
            System.Security.Cryptography.HashAlgorithm sha1 = CryptoHelpers.CreateHashInstance("SHA1");

            // Inner input is messages, then sender when it is not null, then secret. Each hash
            // runs an inner pass over this with its inner pad and an outer pass over secret, outer
            // pad and the inner digest. MD5 (16 bytes) followed by SHA-1 (20 bytes) gives 36
            // bytes.
            PacketBuffer inner = new PacketBuffer();
            inner.WriteBytes(messages);
            if (sender != null)
            {
                inner.WriteBytes(sender);
            }
            inner.WriteBytes(secret);
            byte[] md5Hash = this.HashTriple(md5, secret, CipherSuite2.Ssl3OuterPadMd5, HashPair(md5, inner.ToArray(), CipherSuite2.Ssl3InnerPadMd5)), sha1Hash = this.HashTriple(sha1, secret, CipherSuite2.Ssl3OuterPadSha1, HashPair(sha1, inner.ToArray(), CipherSuite2.Ssl3InnerPadSha1));
            return TlsConstants.ConcatBytes(md5Hash, sha1Hash);
        }
        private void DeriveMasterSecret(byte[] preMasterSecret)
        {
            this.LogHexDump("pre-master-secret", preMasterSecret);
            // The TLS 1.3-or-later flag routes to DeriveExtendedMasterSecret, and everything else
            // goes to ComputeMasterSecret. Either result replaces ServerRandom, which the Finished
            // computation reads.
            this.pendingState.ServerRandom = this.pendingState.IsTls13OrLater() ? this.DeriveExtendedMasterSecret(preMasterSecret) : this.ComputeMasterSecret(preMasterSecret);
            if (hashName.Length > 0)
            {
                // The key-log line is keyed by SessionId.
                this.WriteKeyLog("CLIENT_RANDOM", pendingState.SessionId, pendingState.ServerRandom);
            }
            this.LogHexDump("master-secret", this.pendingState.ServerRandom);
            this.RaiseSslStatus("Master Secret Key generated");
        }
        /// <summary>
        /// Calculating the SSL master secret
        /// </summary>
        /// <param name="preMasterSecret">pre-master secret</param>
        /// <returns>master key</returns>
        private byte[] DeriveExtendedMasterSecret(byte[] preMasterSecret)
        {
            // The flag is set only by ReadExtensions when the peer sent extension 23 and local
            // settings allow it. The seed is then the label plus a hash of the transcript so far,
            // so the transcript must be complete at call time.
            if (this.extendedMasterSecret)
            {
                byte[] sessionHash = CryptoProviderBase.emptyBytes;
                this.RaiseSslStatus("Use extended master secret");
                byte[] messages = this.GetHandshakeHash();
                sessionHash = this.pendingState.ComputeFinishedHash(messages);
                byte[] seed = TlsConstants.ConcatThreeBytes(TlsConstants.ExtendedMasterSecretLabel, sessionHash, CryptoProviderBase.emptyBytes);
                this.LogHexDump("calc Session hash, hsMessages", messages);
                this.LogHexDump("seed", seed);
                return this.pendingState.ComputeKeyBlock(preMasterSecret, seed, 48);
            }
            else
            {
                // Without the flag, the seed is the label, then SessionId, then MasterSecret, in
                // that order. Both branches produce 48 bytes.
                byte[] label = TlsConstants.MasterSecretLabel;
                byte[] clientRandom = this.pendingState.SessionId;
                this.LogHexDump("client-random", clientRandom);
                byte[] serverRandom = this.pendingState.MasterSecret;
                this.LogHexDump("server-random", serverRandom);
                byte[] seed = TlsConstants.ConcatThreeBytes(label, clientRandom, serverRandom);
                return this.pendingState.ComputeKeyBlock(preMasterSecret, seed, 48);
            }
        }
        private void ReadRsaKeyExchange(PacketBuffer reader, int length)
        {
            RaiseSslStatus("ClientKeyExchange message with rsa encrypted pre-master-secret received");

            int size = length;
            // On TLS 1.3-or-later states the ciphertext carries a 16-bit length. Otherwise the
            // whole message length is taken as the ciphertext.
            if (pendingState.IsTls13OrLater())
            {
                size = reader.ReadInt16();
            }
            byte[] encrypted = reader.ReadBytes(size);
            byte[] preMasterSecret = null;
            // Any exception during the RSA operation is swallowed and leaves preMasterSecret null,
            // which the check below handles.
            try { preMasterSecret = pendingState.EncryptWithRsa(encrypted); } catch (Exception) { }

            // The first two bytes must equal the ServerVersion bytes. For 0x0303 that is major 3
            // and minor 3.
            short major = (byte)(pendingState.ServerVersion >> 8), minor = (byte)(pendingState.ServerVersion & 0xff);
            if (preMasterSecret == null || (preMasterSecret[0] != (int)major) || (preMasterSecret[1] != (int)minor))
            {
                // A null result or a version mismatch does not stop the handshake. A random
                // 48-byte secret is used instead, so the problem only shows when the Finished
                // values disagree.
                preMasterSecret = CryptoHelpers.GenerateRandomBytes(48);
                RaiseSslStatus("Failed to decrypt Client RSA pre-master-secret, generating new random one");
            }
            DeriveMasterSecret(preMasterSecret);
            // The pre-master secret is cleared as soon as the master secret is stored.
            ClearBytes(preMasterSecret);
        }
        /// <summary>
        /// Unwrap the clients KeyShare message and take ownership 
        /// of the pubkey
        /// </summary>
        private void ReadDhKeyExchange(PacketBuffer reader, int length)
        {
            RaiseSslStatus("ClientKeyExchange with client's diffie-hellman public key received");
            // The public key has a 16-bit length prefix. An empty key throws in both cases, with a
            // different code depending on whether a local certificate exists.
            byte[] publicKey = reader.ReadBytes(reader.ReadInt16());
            if (publicKey.Length != 0)
            {
                pendingState.CipherContext.SetPeerPublicBytes(publicKey);
            }
            else
            {
                // Implict pubkey in client cert no yet supported
                if (pendingState.LocalCertificate == null)
                    throw new CodecException(276, "Client has no certificate and didn't provide DH keys");
                //Explicit pubkey in client cert not supported.
                throw new CodecException(278, "Certificates with Fixed Diffie-Hellman keys not supported at this time");
            }
            byte[] sharedSecret = pendingState.CipherContext.GetSharedSecret();
            // Unlike the padded secret used in DeriveHandshakeSecrets, a leading zero byte is
            // stripped here before derivation.
            DeriveMasterSecret(TlsConnectionState.StripLeadingZero(sharedSecret));
            ClearBytes(sharedSecret);
        }
        /// <summary>
        /// Unwrap the clients KeyShare message and take ownership
        /// of the pubkey
        /// </summary>
        private void ReadEcdhKeyExchange(PacketBuffer reader)
        {
            RaiseSslStatus("ClientKeyExchange with client's Elliptic Curve Diffie-Hellman public key received");
            // The ECDH public key has a one-byte length prefix, masked to 0–255.
            int keyLength = reader.ReadByte() & 0xff;
            byte[] publicKey = reader.ReadBytes(keyLength);
            if (publicKey.Length != 0)
            {
                pendingState.CipherContext.SetPeerPublicBytes(publicKey);
            }
            else
            {
                // Implict pubkey in client cert no yet supported
                if (pendingState.LocalCertificate == null)
                    throw new CodecException(276, "Client has no certificate and didn't provide ECDH keys");
                // Certificate fixed point not yet supported
                throw new CodecException(278, "Certificates with Fixed Elliptic Curve Diffie-Hellman keys not supported at this time");
            }
            // For key-exchange kinds 13 and 14, the EC key from certificateSource is set on the
            // agreement before the shared secret is computed.
            if (pendingState.ClientKeyState.CurrentSuite.GetKeyExchangeKind() == 14 || pendingState.ClientKeyState.CurrentSuite.GetKeyExchangeKind() == 13)
            {
                EcParams certificateKey = (EcParams)CertificateIssuer.ExtractEcKey(this.certificateSource);
                ((EcdhKeyAgreement)(object)pendingState.CipherContext).SetEccKey(certificateKey);
            }
            byte[] sharedSecret = pendingState.CipherContext.GetSharedSecret();

            DeriveMasterSecret(sharedSecret);
            // The shared secret is cleared after the master secret has been derived from it.
            ClearBytes(sharedSecret);
        }
    }
}
