/*
 * Drives the TLS handshake for one AsyncQuicConnection and holds the packet keys derived from it.
 * StartHandshakeAsync builds a TlsClientHandshake with this object as event sink and reader and
 * returns the first bytes it emits. Later SendFrameAsync output goes straight to the connection,
 * while ProcessCryptoDataAsync feeds received crypto data in. Handshake, application and early key
 * sets are derived from the handshake's secrets and cached until a new secret or ResetSession
 * clears them. BeginKeyUpdate, AdvanceKeys and EndKeyUpdate track a key update; most other
 * callbacks forward TLS events to the connection.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using System.Security.Cryptography;
using CloudStorage2;

namespace CloudStorage2
{
    internal sealed partial class QuicTlsSession : IAsyncReader, ISslEvents, IListingEvents
    {
        private bool isClient = true;
        private byte[] resumptionTicket = CryptoProviderBase.emptyBytes;
        private byte[] resumptionSecret = CryptoProviderBase.emptyBytes;
        private String serverName = "";
        private TransportParameters2 transportParameters = null;
        private TlsClientHandshake tlsHandshake = null;
        private ByteBuffer3 handshakeOutput = new ByteBuffer3();
        private ByteBuffer3 handshakeInput = new ByteBuffer3();
        /// <summary>
        /// 0 before a handshake and after ResetSession; 1 while StartHandshakeAsync runs, so
        /// SendFrameAsync buffers into handshakeOutput; 2 once that output was returned and frames
        /// are sent directly.
        /// </summary>
        private int handshakeState = 0;
        private TrafficKeys initialKeys = null;
        private TrafficKeys clientHandshakeKeys = null;
        private TrafficKeys serverHandshakeKeys = null;
        private TrafficKeys clientAppKeys = null;
        private TrafficKeys serverAppKeys = null;
        private TrafficKeys earlyClientKeys = null;
        private TrafficKeys earlyServerKeys = null;
        /// <summary>
        /// Salt for the HMAC in UpdateKeysFromSecret; this and the two retry fields below are
        /// restored by ResetSession.
        /// </summary>
        private byte[] initialSalt = initialSaltMaterial;
        private byte[] retryKey = retryKeyMaterial;
        private byte[] retryNonce = retryNonceMaterial;
        /// <summary>
        /// Secret last accepted by UpdateKeysFromSecret, compared so the same secret is not derived
        /// twice.
        /// </summary>
        private byte[] lastSecret = CryptoProviderBase.emptyBytes;
        private bool keyUpdating = false;
        private int keyPhase = 0;
        /// <summary>
        /// Holds a Clock.MonotonicMilliseconds() value plus an offset while a key update is in progress, and 0
        /// otherwise.
        /// </summary>
        private long keyUpdateDeadline = 0;
        /// <summary>
        /// Server-side early keys replaced by the latest AdvanceKeys, kept until EndKeyUpdate
        /// clears them.
        /// </summary>
        private TrafficKeys previousKeys = null;
        /// <summary>
        /// Packet number passed to BeginKeyUpdate, -1 while no key update is in progress.
        /// </summary>
        private long keyUpdatePacketNumber = -1;
        /// <summary>
        /// When true FireSSLServerAuthentication accepts any certificate; otherwise
        /// trustedCertificate, when set, decides.
        /// </summary>
        private bool acceptAnyCertificate = false;
        private Certificate2 trustedCertificate = null;
        private Certificate2 serverCertificate = null;
        private Certificate2 clientCertificate = null;

        public static byte[] keyScheduleSeedA = new byte[]{ 0xcc, 0xce, 0x18, 0x7e, 0xd0, 0x9a, 0x9, 0xd0,
            0x57, 0x28, 0x15, 0x5a, 0x6c, 0xb9, 0x6b, 0xe1 };

        public static byte[] keyScheduleSeedB = new byte[]{ 0xe5, 0x49, 0x30, 0xf9, 0x7f, 0x21, 0x36, 0xf0,
            0x53, 0x0a, 0x8c, 0x1c };

        public static byte[] keyScheduleSeedC = new byte[]{ 0x4d, 0x32, 0xec, 0xdb, 0x2a, 0x21, 0x33, 0xc8,
            0x41, 0xe4, 0x04, 0x3d, 0xf2, 0x7d, 0x44, 0x30 };
        
        public static byte[] keyScheduleSeedD = new byte[]{ 0x4d, 0x16, 0x11, 0xd0, 0x55, 0x13, 0xa5, 0x52,
            0xc5, 0x87, 0xd5, 0x75 };

        public static byte[] keyScheduleSeedE = new byte[]{ 0xc3, 0xee, 0xf7, 0x12, 0xc7, 0x2e, 0xbb, 0x5a,
            0x11, 0xa7, 0xd2, 0x43, 0x2b, 0xb4, 0x63, 0x65, 0xbe, 0xf9, 0xf5, 0x02 };

        private static byte[] keyScheduleSeedF = new byte[]{ 0xaf, 0xbf, 0xec, 0x28, 0x99, 0x93, 0xd2, 0x4c,
            0x9e, 0x97, 0x86, 0xf1, 0x9c, 0x61, 0x11, 0xe0, 0x43, 0x90, 0xa8, 0x99 };

        public static byte[] retryKeyMaterial = new byte[]{ 0xbe, 0x0c, 0x69, 0x0b, 0x9f, 0x66, 0x57, 0x5a,
            0x1d, 0x76, 0x6b, 0x54, 0xe3, 0x68, 0xc8, 0x4e };

        public static byte[] retryNonceMaterial = new byte[]{ 0x46, 0x15, 0x99, 0xd3, 0x5d, 0x63, 0x2b, 0xf2,
            0x23, 0x98, 0x25, 0xbb };

        public static byte[] initialSaltMaterial = new byte[]{ 0x38, 0x76, 0x2c, 0xf7, 0xf5, 0x59, 0x34, 0xb3,
            0x4d, 0x17, 0x9a, 0xe6, 0xa4, 0xc8, 0x0c, 0xad, 0xcc, 0xbb, 0x7f, 0x0a };

        private AsyncQuicConnection connection;

        public QuicTlsSession(AsyncQuicConnection owner) {
            connection = owner;
        }

        public TrafficKeys GetInitialKeys() {
            return initialKeys;
        }

        public TrafficKeys GetInitialKeysAlias() {
            return initialKeys;
        }

        public TrafficKeys GetClientHandshakeKeys() {
            return clientHandshakeKeys;
        }

        public TrafficKeys GetServerHandshakeKeys() {
            return serverHandshakeKeys;
        }

        public TrafficKeys GetClientAppKeys() {
            return clientAppKeys;
        }

        public TrafficKeys GetServerAppKeys() {
            return serverAppKeys;
        }

        public TrafficKeys GetEarlyClientKeys() {
            return earlyClientKeys;
        }

        public TrafficKeys GetEarlyServerKeys() {
            return earlyServerKeys;
        }

        public void SetServerName(String name) {
            serverName = name;
        }

        public int GetKeyPhase() {
            return keyPhase;
        }

        public bool IsKeyUpdating() {
            return keyUpdating;
        }

        public long GetKeyUpdatePacketNumber() {
            return keyUpdatePacketNumber;
        }

        public TrafficKeys GetPreviousKeys() {
            return previousKeys;
        }

        public long GetKeyUpdateDeadline() {
            return keyUpdateDeadline;
        }

        /// <summary>
        /// tlsHandshake is created by StartHandshakeAsync and set to null by ResetSession, so this
        /// and the other methods reading it need a started handshake.
        /// </summary>
        public Hashtable GetPeerExtensions() {
            return tlsHandshake.GetSslParameters();
        }

        /// <summary>
        /// Decodes the bytes from the handshake's GetExporterSecret as TransportParameters2, or
        /// returns null when there are none.
        /// </summary>
        public TransportParameters2 GetPeerTransportParams() {
            byte[] cr = tlsHandshake.GetExporterSecret();
            if (cr == null) {
                return null;
            }
            TransportParameters2 rval = new TransportParameters2();
            rval.Decode(cr);
            return rval;
        }

        /// <summary>
        /// Level 0 picks handshake keys, 1 application keys, 2 early keys; outgoing takes this
        /// side's set and incoming the peer's, by connection.IsClientRole(). Example: a client with
        /// level 1 and outgoing false updates serverAppKeys. Any other level, or a set not yet
        /// derived, leaves keys null and the assignment throws NullReferenceException.
        /// </summary>
        public void SetKeysPacketNumber(int level, bool outgoing, long packetNumber) {
            TrafficKeys keys = null;
            switch (level) {
                case 0:
                    if (outgoing) {
                        keys = connection.IsClientRole() ? GetClientHandshakeKeys() : GetServerHandshakeKeys();
                    }
                    else {
                        keys = connection.IsClientRole() ? GetServerHandshakeKeys() : GetClientHandshakeKeys();
                    }
                    break;
                case 1:
                    if (outgoing) {
                        keys = connection.IsClientRole() ? GetClientAppKeys() : GetServerAppKeys();
                    }
                    else {
                        keys =  connection.IsClientRole() ? GetServerAppKeys() : GetClientAppKeys();
                    }
                    break;
                case 2:
                    if (outgoing) {
                        keys =  connection.IsClientRole() ? GetEarlyClientKeys() : GetEarlyServerKeys();
                    }
                    else {
                        keys = connection.IsClientRole() ? GetEarlyServerKeys() : GetEarlyClientKeys();
                    }
                    break;
            }
            keys.packetNumber = packetNumber;
        }

        /// <summary>The name the send and receive managers call (SetKeysPacketNumber).</summary>
        public void SetPacketNumber(int level, bool outgoing, long packetNumber) { SetKeysPacketNumber(level, outgoing, packetNumber); }
        public TrafficKeys HandshakeClientKeys() { return GetClientHandshakeKeys(); }
        public TrafficKeys HandshakeServerKeys() { return GetServerHandshakeKeys(); }

        /// <summary>
        /// True only when the handshake holds both write keys that DeriveTrafficKeys uses as
        /// secrets.
        /// </summary>
        public bool HasHandshakeKeys() {
            return tlsHandshake.GetClientWriteKey() != null && tlsHandshake.GetServerWriteKey() != null;
        }

        /// <summary>
        /// Same check for the traffic secrets DeriveEarlyKeys uses.
        /// </summary>
        public bool HasEarlyKeys() {
            return tlsHandshake.GetClientTrafficSecret() != null && tlsHandshake.GetServerTrafficSecret() != null;
        }

        /// <summary>
        /// A secret equal to lastSecret is skipped. Otherwise CipherSuite2.ComputeHmac with hash
        /// kind 3 combines initialSalt and secret, "client in" and "server in" expand that to 32
        /// bytes each, and FromSecret with a null suite builds both handshake sets. Application and
        /// early sets are cleared so the Derive methods rebuild them. Exceptions are swallowed
        /// before lastSecret changes, so the same secret is retried next call.
        /// </summary>
        public void UpdateKeysFromSecret(byte[] secret) {
            if (!ByteBuffer3.SameBytes(secret, lastSecret)) {
                try {
                    byte[] initialSecret = CipherSuite2.ComputeHmac(3, initialSalt, secret);
                    byte[] clientSecret = TrafficKeys.ExpandLabel(3, initialSecret, "client in", 32);
                    byte[] serverSecret = TrafficKeys.ExpandLabel(3, initialSecret, "server in", 32);
                    clientHandshakeKeys = TrafficKeys.FromSecret(clientSecret, null);
                    serverHandshakeKeys = TrafficKeys.FromSecret(serverSecret, null);
                    lastSecret = secret;

                    clientAppKeys = null;
                    serverAppKeys = null;
                    earlyClientKeys = null;
                    earlyServerKeys = null;
                }
                catch (Exception ignored) {}
            }
        }

        /// <summary>
        /// Builds the application sets once from the handshake's write keys and current cipher;
        /// they stay cached until UpdateKeysFromSecret or ResetSession clears them.
        /// </summary>
        public void DeriveTrafficKeys() {
            if (clientAppKeys == null) {
                clientAppKeys = TrafficKeys.FromSecret(tlsHandshake.GetClientWriteKey(), tlsHandshake.GetCurrentCipherInfo());
                serverAppKeys = TrafficKeys.FromSecret(tlsHandshake.GetServerWriteKey(), tlsHandshake.GetCurrentCipherInfo());
            }
        }

        /// <summary>
        /// Same pattern for the early sets, from the handshake's client and server traffic secrets.
        /// </summary>
        public void DeriveEarlyKeys() {
            if (earlyClientKeys == null) {
                earlyClientKeys = TrafficKeys.FromSecret(tlsHandshake.GetClientTrafficSecret(), tlsHandshake.GetCurrentCipherInfo());
                earlyServerKeys = TrafficKeys.FromSecret(tlsHandshake.GetServerTrafficSecret(), tlsHandshake.GetCurrentCipherInfo());
            }
        }

        /// <summary>
        /// Any failure from the handshake is rethrown wrapped in CodecException.
        /// </summary>
        public async Task ProcessCryptoDataAsync(byte[] data) {
            try {
                await tlsHandshake.WriteDataAsync(data) ;
            }
            catch (Exception ature) {
                throw new CodecException(ature);
            }
        }

        /// <summary>
        /// State 1 is set first so every frame produced during ProcessRecordAsync is buffered, not
        /// sent. The buffered bytes are returned and the buffer emptied before state 2; on any
        /// exception the method returns null and the state stays 1.
        /// </summary>
        public async Task<byte[]> StartHandshakeAsync(TransportParameters2 localParameters) {
            try
            {
                handshakeState = 1;

                {
                    tlsHandshake = new TlsClientHandshake(isClient, 0);
                    tlsHandshake.SetServerName(connection.OriginalRemoteHost());
                    tlsHandshake.SetEventSinks(this);
                    tlsHandshake.SetEncrypted(true);
                    tlsHandshake.SetProtocolFlags(12288);
                    tlsHandshake.SetHostNameFilter("TLS_AES_128_GCM_SHA256;TLS_AES_256_GCM_SHA384;TLS_CHACHA20_POLY1305_SHA256");
                    tlsHandshake.SetSupportedKeyGroups("ecdhe_x25519,ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1");
                    tlsHandshake.SetApplicationProtocols(serverName);
                    tlsHandshake.SetExporterSecret(localParameters.Encode());
                    // This object is passed as the IAsyncReader, whose ReadIntoBufferAsync always
                    // returns 0.
                    await tlsHandshake.ProcessRecordAsync(this);
                }

                byte[] st = handshakeOutput.ToBytes();
                handshakeOutput.Empty();
                handshakeState = 2;

                return st;
            }
            catch (Exception ature) {
                return null;
            }
        }

        /// <summary>
        /// Builds a pseudo-packet of the original connection ID's length byte, the ID and the retry
        /// packet, then runs an AES-128 GCM suite keyed with retryKey over an empty payload, with
        /// retryNonce and the pseudo-packet given to SetAuthenticationData. Any exception yields an
        /// empty array.
        /// </summary>
        public byte[] DecryptRetryToken(byte[] originalConnectionId, byte[] retryPacket) {
            try {
                PacketBuffer pseudoPacket = new PacketBuffer();
                pseudoPacket.WriteByteValue(originalConnectionId.Length);
                pseudoPacket.WriteBytes(originalConnectionId);
                pseudoPacket.WriteBytes(retryPacket);
                CipherSuite2 suite = TrafficKeys.CreateAes128Suite();
                if (suite.GetCipher() is CngAesGcm)
                {
                    ((CngAesGcm) suite.GetCipher()).SetPersistent(false);    
                }
                suite.SetCipherKey(retryKey, CryptoProviderBase.emptyBytes);
                suite.SetAuthenticationData(retryNonce, pseudoPacket.ToArray(), null);
                return suite.Encrypt(CryptoProviderBase.emptyBytes);
            }
            catch (Exception) {
                return CryptoProviderBase.emptyBytes;
            }
        }

        /// <summary>
        /// Replaces both early sets with TrafficKeys.UpdateKeys results, keeping only the old
        /// server-side set in previousKeys.
        /// </summary>
        public void AdvanceKeys() {
            earlyClientKeys = TrafficKeys.UpdateKeys(earlyClientKeys);
            previousKeys = earlyServerKeys;
            earlyServerKeys = TrafficKeys.UpdateKeys(earlyServerKeys);
        }

        /// <summary>
        /// A second call before EndKeyUpdate throws. The deadline is now plus GetProbeTimeout(0):
        /// now 5000 ms and a 300 ms timeout give 5300.
        /// </summary>
        public void BeginKeyUpdate(long pktnum, int keyphase) {
            if (keyUpdating) {
                throw new CodecException("startKeyUpdating: IsKeyUpdating is true");
            }
            keyUpdating = true;
            keyUpdateDeadline = Clock.MonotonicMilliseconds() + connection.GetInboundBuffer().GetProbeTimeout(0);
            keyUpdatePacketNumber = pktnum;
            keyPhase = keyphase;
            connection.LogVerbose("KeyUpdate Start: PktNum(" + pktnum + "), KeyPhase(" + keyphase + ")");
        }

        /// <summary>
        /// Throws when no update is in progress; otherwise restores deadline 0, packet number -1
        /// and no previous keys, keeping keyPhase.
        /// </summary>
        public void EndKeyUpdate() {
            if (!keyUpdating) {
                throw new CodecException("endKeyUpdating: IsKeyUpdating is false");
            }
            keyUpdating = false;
            keyUpdateDeadline = 0;
            keyUpdatePacketNumber = -1;
            previousKeys = null;
            connection.LogVerbose("KeyUpdate End");
        }

        /// <summary>
        /// Returns handshake, key and key-update state to initial values; connection, serverName,
        /// isClient and the certificate settings other than serverCertificate are kept.
        /// </summary>
        public void ResetSession() {
            
            resumptionTicket = CryptoProviderBase.emptyBytes;
            resumptionSecret = CryptoProviderBase.emptyBytes;
            transportParameters = null;
            tlsHandshake = null;
            handshakeOutput.Empty();
            handshakeInput.Empty();
            handshakeState = 0;
            initialKeys = null;
            clientHandshakeKeys = null;
            serverHandshakeKeys = null;
            clientAppKeys = null;
            serverAppKeys = null;
            earlyClientKeys = null;
            earlyServerKeys = null;
            initialSalt = initialSaltMaterial;
            retryKey = retryKeyMaterial;
            retryNonce = retryNonceMaterial;
            lastSecret = CryptoProviderBase.emptyBytes;
            keyUpdating = false;
            keyPhase = 0;
            keyUpdateDeadline = 0;
            previousKeys = null;
            keyUpdatePacketNumber = -1;
            serverCertificate = null;
        }

        public async Task<int> ReadIntoBufferAsync(byte[] buffer, int offset, int count) {
            return 0;
        }

        /// <summary>
        /// In state 2 frames go straight to connection.SendHandshakeDataAsync; in any other state
        /// the whole data array joins handshakeOutput for StartHandshakeAsync to collect.
        /// </summary>
        public async Task SendFrameAsync(byte[] data, int offset, int length, int tag, int tagLength) {
            if (handshakeState == 2) {
                await connection.SendHandshakeDataAsync(data);
            }
            else {
                handshakeOutput.Write(data);
            }
        }

        public void SendRaw(byte[] data) {
        }

        public void OnError(CodecException error) {
        }

        public async Task NoOpAsync() {
            await connection.FinishHandshakeAsync();
        }

        public void Disconnect(bool immediate) {
        }

        public async Task HostCloseAsync() {
        }

        public void FireSSLStatus(string message)
        {
            connection.OnStatusMessage(message);
        }

        /// <summary>
        /// accept is a one-element flag array shared with the caller. acceptAnyCertificate sets it;
        /// otherwise, if still false, a trustedCertificate with non-empty raw bytes decides: bytes
        /// equal to TlsConstants.AsteriskLabel accept any certificate, other bytes must match the
        /// server certificate's. The certificate is stored and the same array goes to
        /// OnHandshakeCallback.
        /// </summary>
        public void FireSSLServerAuthentication(byte[] encodedCertificate, string certSubject, string certIssuer, string status, bool[] accept)
        {
            Certificate2 certificate = new Certificate2(encodedCertificate);
            if (acceptAnyCertificate)
            {
                accept[0] = true;
            }
            else if (trustedCertificate != null)
            {
                byte[] knownFingerprint = trustedCertificate.GetRawCertificate();
                if (!accept[0] && knownFingerprint.Length > 0)
                {
                    if (StringUtil.SameBytes(knownFingerprint, TlsConstants.AsteriskLabel))
                    {
                        accept[0] = true;
                    } else
                    { 
                        accept[0] = StringUtil.BytesMatch(knownFingerprint, certificate.GetRawCertificate());
                    }
                }
            }

            serverCertificate = certificate;
            connection.OnHandshakeCallback(encodedCertificate, certSubject, certIssuer, status, accept);
        }

        public void RaiseClientAuth(string certFile, byte[] certData, string certType, string certPassword, string subject, bool[] success)
        {
            connection.OnAuthenticationCallback(certFile, certData, certType, certPassword, subject, success);
        }

        public void RaiseAlert(string sessionId, string cipherSuite)
        {
            connection.OnConfigChanged(sessionId, cipherSuite);
        }

        public void RaiseClientExtensions(string reserved, string requestIdentifier, string typeName, int[] dataShape, string[] dataElements, string[] dataTypes, string[] dataValues)
        {
            connection.OnConnectionDiagnostics(reserved, requestIdentifier, typeName, dataShape, dataElements, dataTypes, dataValues);
        }
    }
}
