/*
 * Builds and sends the certificate and key-exchange handshake messages, writing each into a
 * PacketBuffer from CreateSingleRecord and handing it to SendBufferAsync. SendServerKeyParamsAsync
 * and SendClientKeyExchangeAsync each dispatch on the current suite's KeyExchangeKind to an RSA, a
 * finite-field Diffie-Hellman or an elliptic-curve builder. All builders read and update the
 * shared pendingState, and several set clientCertAlias from the signature they produce.
 * pendingState.CipherContext carries the key agreement: the DH parameter builder stores one there,
 * the ECDH one casts the agreement already present, and the client-side DH and ECDH builders call
 * ValidateAndGenerate on it before taking the shared secret for DeriveMasterSecret.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace CloudStorage2
{
    internal sealed partial class TlsClientHandshake : IAsyncStreamControl
    {

        /// <summary>
        /// Sends the certificate message for certificateSource. Under TLS 1.3 a one-byte length and
        /// the bytes of pendingState.ExportedKeys come first. With no certificateSource, an empty
        /// 24-bit chain length is sent and the method returns early. Otherwise the chain comes from
        /// certificateSource.GetChain, using extra certificates from keyFilePath. It is extended to
        /// a trust root when it doesn't end in a self-matching certificate, and each entry is
        /// written as a 24-bit length plus raw bytes.
        /// </summary>
        private async Task SendCertificateAsync()
        {
            PacketBuffer hsMessage = CreateSingleRecord(11);

            if (isTls13)
            {
                // A null ExportedKeys is written as a zero length with no body, so the field is
                // present in every TLS 1.3 certificate message.
                hsMessage.WriteByteValue((pendingState.ExportedKeys == null) ? 0 : pendingState.ExportedKeys.Length);
                if (pendingState.ExportedKeys != null)
                {
                    hsMessage.WriteBytes(pendingState.ExportedKeys);
                }
            }

            if ((certificateSource == null))
            {
                hsMessage.WriteInt24(0);

                // The status is raised only when the state is client-side and UseExtendedMaster is
                // set; the empty message is sent either way.
                if ((pendingState.IsClient) && (pendingState.UseExtendedMaster))
                    RaiseSslStatus("Client certificate is not specified.");

                await SendBufferAsync(hsMessage);

                return;
            }

            PacketBuffer chain = new PacketBuffer();

            Certificate2[] pubChain = null;

            try
            {
                ObjectList2 caCerts = new ObjectList2();
                // keyFilePath is parsed as base64 certificate data; every certificate it yields is
                // re-encoded into a Certificate2 and offered to GetChain as an extra issuer
                // candidate.
                if (!(StringUtil.IsEmpty(keyFilePath)))
                {
                    CertificateCollection parser = new CertificateCollection();
                    parser.ImportFromBase64(keyFilePath);
                    var certs = parser.GetCertificates();
                    int i;
                    for (i = 0; i < certs.Count; i++)
                    {
                        caCerts.Add(new Certificate2(((CertificateEntry2)certs[i]).GetEncoded()));
                    }

                    parser = null;
                    certs = null;
                }
                pubChain = certificateSource.GetChain(caCerts);

                // Trust extension runs when the chain is empty or its last certificate does not
                // match itself; a chain already ending in a self-matching certificate is used as
                // returned.
                if (!((pubChain.Length != 0) && (pubChain[pubChain.Length - 1].MatchesSelf())))
                {
                    List<Certificate2> knownRootCAs = new List<Certificate2>();
                    // The bundle paths are passed as one semicolon-separated string; their
                    // certificates go into knownRootCAs ahead of the keyFilePath certificates.
                    List<Certificate2> CADATALIST = CertificateIssuer.GetStoreCertificates("/etc/ssl/ca-bundle.pem;/etc/pki/tls/certs/ca-bundle.crt;/etc/ssl/certs/ca-certificates.crt;/etc/pki/tls/cacert.pem", true);
                    for (int i = 0; i < CADATALIST.Count; i++)
                        knownRootCAs.Add(CADATALIST[i]);
                    for (int i = 0; i < caCerts.Count; i++)
                        knownRootCAs.Add((Certificate2)caCerts[i]);
                    List<Certificate2> chain2 = new List<Certificate2>();
                    for(int i=0; i<pubChain.Length; i++)
                    {
                        chain2.Add(pubChain[i]);
                    }
                    // ExtendChainWithTrust works on the list copy; pubChain is replaced only on
                    // success, and on failure RaiseError is called while pubChain keeps the chain
                    // returned by GetChain.
                    if (!CertificateIssuer.ExtendChainWithTrust(chain2, knownRootCAs))
                    {
                        RaiseError(279, "Could not get certificate chain for our certificate");
                    }
                    else
                    {
                        pubChain = chain2.ToArray();
                    }
                    knownRootCAs = null;
                    CADATALIST = null;
                    chain2 = null;
                }

                caCerts = null;
            }
            catch (CodecException)
            {
                // A codec failure while parsing or chaining leads to RaiseError and then a
                // one-entry chain holding certificateSource alone.
                RaiseError(279, "Could not get certificate chain for our certificate");
                pubChain = new Certificate2[] { certificateSource };
            }

            // Entries with null or empty raw data are skipped without writing anything, so they
            // add nothing to the chain length.
            for (int i = 0; (pubChain != null) && (i < pubChain.Length); i++)
            {
                // The last entry of a chain longer than one is not written when it matches itself;
                // a single-entry chain always sends its last certificate.
                if ((i == (pubChain.Length - 1)) && (i > 0) && pubChain[i].MatchesSelf())
                {
                    break;
                }
                byte[] certRaw = pubChain[i].GetRawData();
                if ((certRaw != null) && (certRaw.Length > 0))
                {
                    chain.WriteInt24(certRaw.Length);
                    chain.WriteBytes(certRaw);
                    // Under TLS 1.3 each certificate entry is followed by a 16-bit extensions
                    // length, always zero here.
                    if (isTls13)
                    {
                        int ext = 0;
                        chain.WriteInt16(ext);
                    }
                }
            }

            // The chain is built in its own buffer first so its total length is known for the
            // 24-bit prefix. For example, certificates of 900 and 1200 bytes give 3 + 900 + 3 +
            // 1200 = 2106 bytes, or 2110 under TLS 1.3 with 2 extension bytes per entry.
            hsMessage.WriteInt24(chain.GetLength());
            hsMessage.WriteRange(chain.GetBuffer(), 0, chain.GetLength());

            // clientCertAlias takes the serial number of certificateSource here, while the
            // key-exchange and verify builders below overwrite it with a signature name.
            clientCertAlias = certificateSource.GetSerialNumber();

            chain = null;
            pubChain = null;

            await SendBufferAsync(hsMessage);

            if (certificateSource != null)
                RaiseSslStatus("Certificate sent to peer");
        }

        //*******************************************************************
        private async Task SendServerKeyParamsAsync()
        {
            // Kind 2 sends temporary RSA parameters only when IsRsaKeyTooLarge reports true. Kinds
            // 5 to 10 go to the Diffie-Hellman builder, and kinds 11, 12 and 15 go to the
            // elliptic-curve builder. Any other kind sends nothing.
            switch (pendingState.ClientKeyState.CurrentSuite.KeyExchangeKind())
            {
                case 2:
                    if (pendingState.IsRsaKeyTooLarge())
                    {
                        await ReadCompressionAsync();
                    }
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                    await SendHelloRequestAsync();
                    break;
                case 11:
                case 12:
                case 15:
                    await ReadSessionIdAsync();
                    break;
            }
        }

        //*******************************************************************

        private async Task ReadCompressionAsync()
        {
            // Sends a message holding a temporary RSA key: modulus and exponent, each stripped of
            // a leading zero and prefixed by a 16-bit length. These are followed by an optional
            // signature-algorithm field and a length-prefixed value from ComputeFinishedData over
            // those parameter bytes.
            byte[] exp;

            RSAParameters ephmPubKey = TlsConnectionState.GetTemporaryRsaKey();

            byte[] mod = TlsConnectionState.StripLeadingZero(ephmPubKey.Modulus);
            exp = TlsConnectionState.StripLeadingZero(ephmPubKey.Exponent);

            pendingState.SetRsaParameters(ephmPubKey);

            // Capacity is exact at 2 + modulus + 2 + exponent bytes; a 128-byte modulus and a
            // 3-byte exponent give 135.
            PacketBuffer ephmPubKeyBytes = new PacketBuffer((mod.Length + exp.Length) + 4);
            ephmPubKeyBytes.WriteInt16(mod.Length);

            ephmPubKeyBytes.WriteBytes(mod);

            ephmPubKeyBytes.WriteInt16(exp.Length);

            ephmPubKeyBytes.WriteBytes(exp);

            byte[] ephmPubKeyBytesArray = ephmPubKeyBytes.ToArray();

            PacketBuffer hsMessage = CreateSingleRecord(12);
            hsMessage.WriteBytes(ephmPubKeyBytesArray);

            bool useMD5SHA1SignChecksum = pendingState.ClientKeyState.CurrentSuite.UsesRsaKeyExchange();
            // The digest is MD5SHA1 for RSA suites and SHA1 otherwise. Under TLS 1.2, an RSA suite
            // with TlsVersionIndex 1 or 2 switches to SHA256 or SHA384, and
            // ParseSignatureAlgorithms encodes a matching tag such as sha256-rsa ahead of the
            // signature. With any other index the tag stays sha1-rsa or sha1-dsa.
            string checkSumAlgo = (useMD5SHA1SignChecksum ? "MD5SHA1" : "SHA1");
            if (pendingState.IsTls12Version())
            {

                string tag = "sha1";
                if (useMD5SHA1SignChecksum && pendingState.TlsVersionIndex == 1)
                {
                    tag = "sha256";
                    checkSumAlgo = "SHA256";
                }
                if (useMD5SHA1SignChecksum && pendingState.TlsVersionIndex == 2)
                {
                    tag = "sha384";
                    checkSumAlgo = "SHA384";
                }
                hsMessage.WriteBytes(TlsClientHandshake.ParseSignatureAlgorithms(tag + (useMD5SHA1SignChecksum ? "-rsa" : "-dsa")));
            }

            // ComputeFinishedData receives only the serialized key parameters and the digest name;
            // its result is written with a 16-bit length.
            byte[] h = ComputeFinishedData(ephmPubKeyBytesArray, checkSumAlgo);

            hsMessage.WriteInt16(h.Length);
            hsMessage.WriteBytes(h);

            await SendBufferAsync(hsMessage);

            RaiseSslStatus("ServerKeyExchange message with ephemeral RSA keys sent");

            // clientCertAlias is built from the peer certificate and the digest name actually used
            // for this message.
            clientCertAlias = FormatSignatureName(pendingState.PeerCertificate, checkSumAlgo, false);
        }



        //*******************************************************************
        private async Task SendHelloRequestAsync()
        {
            // Generates a Diffie-Hellman group and key sized by keySize, passing the weak-suite
            // flag through. It sends prime, generator and public value, each with a 16-bit length;
            // the prime and public value are stripped of a leading zero, the generator is not.
            KeyAgreement ephmPubKey = KeyAgreement.CreatePeerValueAgreement();

            ephmPubKey.SetupGroup(pendingState.ClientKeyState.CurrentSuite.IsWeakSuite(), keySize, false);

            byte[] pBytes = TlsConnectionState.StripLeadingZero(ephmPubKey.GetPrimeBytes());
            byte[] gBytes = ephmPubKey.GetGeneratorBytes();
            byte[] bBytes = TlsConnectionState.StripLeadingZero(ephmPubKey.GetPublicValue());

            // The extra 6 bytes hold the three 16-bit length prefixes.
            PacketBuffer ephmPubKeyBytes = new PacketBuffer((pBytes.Length + gBytes.Length) + bBytes.Length + 6);
            ephmPubKeyBytes.WriteInt16(pBytes.Length);
            ephmPubKeyBytes.WriteBytes(pBytes);
            ephmPubKeyBytes.WriteInt16(gBytes.Length);
            ephmPubKeyBytes.WriteBytes(gBytes);
            ephmPubKeyBytes.WriteInt16(bBytes.Length);
            ephmPubKeyBytes.WriteBytes(bBytes);


            byte[] ephmPubKeyBytesArray = ephmPubKeyBytes.ToArray();

            PacketBuffer hsMessage = CreateSingleRecord(12);
            hsMessage.WriteBytes(ephmPubKeyBytesArray);

            // Anonymous suites send the parameters unsigned and leave clientCertAlias unchanged.
            if (!(pendingState.ClientKeyState.CurrentSuite.IsAnonymousSuite()))
            {
                bool useMD5SHA1SignChecksum = pendingState.ClientKeyState.CurrentSuite.UsesRsaKeyExchange();
                string checkSumAlgo = (useMD5SHA1SignChecksum ? "MD5SHA1" : "SHA1");
                if (pendingState.IsTls12Version())
                {

                    string tag = "sha1";
                    if (useMD5SHA1SignChecksum && pendingState.TlsVersionIndex == 1)
                    {
                        tag = "sha256";
                        checkSumAlgo = "SHA256";
                    }
                    if (useMD5SHA1SignChecksum && pendingState.TlsVersionIndex == 2)
                    {
                        tag = "sha384";
                        checkSumAlgo = "SHA384";
                    }
                    hsMessage.WriteBytes(TlsClientHandshake.ParseSignatureAlgorithms(tag + (useMD5SHA1SignChecksum ? "-rsa" : "-dsa")));
                }

                byte[] h = ComputeFinishedData(ephmPubKeyBytesArray, checkSumAlgo);

                hsMessage.WriteInt16(h.Length);
                hsMessage.WriteBytes(h);

                clientCertAlias = FormatSignatureName(pendingState.PeerCertificate, checkSumAlgo, false);
            }

            // The agreement is stored in pendingState.CipherContext, the slot the builders in this
            // file read for public values and shared secrets.
            pendingState.CipherContext = ephmPubKey;

            await SendBufferAsync(hsMessage);

            RaiseSslStatus("ServerKeyExchange message with Diffie-Hellman keys sent");
        }


        //*******************************************************************
        private async Task ReadSessionIdAsync()
        {

            // Expects pendingState.CipherContext to already hold an EcdhKeyAgreement; the cast
            // throws InvalidCastException for any other type.
            EcdhKeyAgreement ephmPubKey = (EcdhKeyAgreement)(pendingState.CipherContext);
            ephmPubKey.GetRequestedSize();

            byte[] a = ephmPubKey.GetPublicValue();
            PacketBuffer ephmPubKeyBytes = new PacketBuffer();
            // The parameters are a one-byte value 3, a 16-bit value from GetGeneratorBytes and the
            // public value behind a one-byte length.
            ephmPubKeyBytes.WriteByteValue(3);
            ephmPubKeyBytes.WriteInt16(ephmPubKey.GetGeneratorBytes());
            ephmPubKeyBytes.WriteByteValue(a.Length);
            ephmPubKeyBytes.WriteBytes(a);

            byte[] ephmPubKeyBytesArray = ephmPubKeyBytes.ToArray();

            PacketBuffer hsMessage = CreateSingleRecord(12);
            hsMessage.WriteBytes(ephmPubKeyBytesArray);

            if (!(pendingState.ClientKeyState.CurrentSuite.IsAnonymousSuite()))
            {
                // The digest defaults to MD5SHA1. Under TLS 1.2, TlsVersionIndex 1 picks sha256
                // with code 4, index 2 picks sha384 with code 5, and any other index picks sha1
                // with code 2. The second byte is 3 for key-exchange kind 11 and 1 otherwise, and
                // both bytes precede the signature.
                string checkSumAlgo = "MD5SHA1";
                if (pendingState.IsTls12Version())
                {
                    int sig;
                    if (pendingState.TlsVersionIndex == 1)
                    {
                        sig = 4;
                        checkSumAlgo = "sha256";
                    }
                    else if (pendingState.TlsVersionIndex == 2)
                    {
                        sig = 5;
                        checkSumAlgo = "sha384";
                    }
                    else
                    {
                        sig = 2;
                        checkSumAlgo = "sha1";
                    }

                    int hashAlgo = ((pendingState.ClientKeyState.CurrentSuite.KeyExchangeKind() == 11) ? 3 : 1);

                    hsMessage.WriteByteValue(sig);
                    hsMessage.WriteByteValue(hashAlgo);
                }

                byte[] h = ComputeFinishedData(ephmPubKeyBytesArray, checkSumAlgo);

                hsMessage.WriteInt16(h.Length);
                hsMessage.WriteBytes(h);

                clientCertAlias = FormatSignatureName(pendingState.PeerCertificate, checkSumAlgo, false);
            }

            await SendBufferAsync(hsMessage);

            RaiseSslStatus("ServerKeyExchange message with Elliptic Curve Diffie-Hellman keys sent");
        }

        //*******************************************************************
        private async Task SendClientKeyExchangeAsync()
        {
            // Kinds 1 and 2 send an encrypted random secret, kinds 11 through 15 an elliptic-curve
            // public key, and every other kind a Diffie-Hellman public value. DeriveKeys runs only
            // after the chosen builder has sent its message and derived the master secret.
            int keyExchange = pendingState.ServerKeyState.CurrentSuite.KeyExchangeKind();
            if ((keyExchange == 1) || (keyExchange == 2))
            {
                await ReadRandomAsync();
            }
            else if ((keyExchange >= 11) && (keyExchange <= 15))
            {
                await ReadVersionAsync();
            }
            else
            {
                await SendServerKeyExchangeAsync();
            }

            DeriveKeys(pendingState);
        }

        //*******************************************************************
        private async Task ReadRandomAsync()
        {
            // Takes 48 random bytes and replaces the first two with ServerVersion, high byte then
            // low; a version of 0x0303 makes them 3 and 3. EncryptPublicKeyTo writes the encrypted
            // secret into the message.
            byte[] bytes = CryptoHelpers.GenerateRandomBytes(48);
            bytes[0] = (byte)(pendingState.ServerVersion >> 8);
            bytes[1] = (byte)(pendingState.ServerVersion & 255);

            PacketBuffer hsMessage = CreateSingleRecord(16);
            pendingState.EncryptPublicKeyTo(bytes, hsMessage);

            await SendBufferAsync(hsMessage);

            RaiseSslStatus("ClientKeyExchange message with encrypted pre-master-secret sent");

            DeriveMasterSecret(bytes);
            // The plain secret is cleared only after DeriveMasterSecret has consumed it.
            ClearBytes(bytes);

        }

        //*******************************************************************
        private async Task ReadVersionAsync()
        {
            // ValidateAndGenerate must run before GetPublicValue and GetSharedSecret. The public
            // value goes out with a one-byte length, and the shared secret reaches
            // DeriveMasterSecret as returned, without stripping.
            pendingState.CipherContext.ValidateAndGenerate();

            byte[] pubKey = pendingState.CipherContext.GetPublicValue();
            int pLen = pubKey.Length;

            PacketBuffer hsMessage = CreateSingleRecord(16);
            hsMessage.WriteByteValue(pLen);
            hsMessage.WriteBytes(pubKey);

            await SendBufferAsync(hsMessage);

            RaiseSslStatus("ClientKeyExchange message with Elliptic Curve Diffie-Hellman public key sent");

            byte[] premasterS = pendingState.CipherContext.GetSharedSecret();

            DeriveMasterSecret(premasterS);
            ClearBytes(premasterS);
        }

        //*******************************************************************
        private async Task SendServerKeyExchangeAsync()
        {
            pendingState.CipherContext.ValidateAndGenerate();

            // The padded public value is used. An odd length drops the first byte, so 257 bytes
            // become a length of 256 followed by bytes 1 to 256; an even length is sent whole.
            byte[] pubKey = pendingState.CipherContext.GetPublicValuePadded();

            PacketBuffer hsMessage = CreateSingleRecord(16);

            if ((pubKey.Length %2) == 1)
            {
                hsMessage.WriteInt16(pubKey.Length - 1);
                hsMessage.WriteRange(pubKey, 1, pubKey.Length - 1);
            }
            else
            {
                hsMessage.WriteInt16(pubKey.Length);
                hsMessage.WriteBytes(pubKey);
            }

            await SendBufferAsync(hsMessage);

            RaiseSslStatus("ClientKeyExchange message with Diffie-Hellman public key sent");

            byte[] premasterS = pendingState.CipherContext.GetSharedSecret();

            // A leading zero is stripped from the shared secret before DeriveMasterSecret;
            // premasterS, the array as returned, is what ClearBytes receives.
            DeriveMasterSecret(TlsConnectionState.StripLeadingZero(premasterS));

            ClearBytes(premasterS);
        }

        //*******************************************************************
        private async Task SendCertificateVerifyAsync()
        {
            // Sends nothing when certificateSource is null. Otherwise it hashes the handshake
            // transcript according to version and key type. SSL 3.0 uses the TLS 1.0 PRF with
            // ServerRandom, and the TLS 1.3 draft uses ComputeCertificateVerifyHash. Other
            // versions use ComputeFinishedHash when the peer certificate's key algorithm code is
            // 1, and plain SHA1 otherwise. The resulting hash is signed by pendingState.SignHash.
            if ((certificateSource != null))
            {
                PacketBuffer hsMessage = CreateSingleRecord(15);

                byte[] hsMsg = GetHandshakeHash();
                LogHexDump("Calc certificate verify, hsMessages:", hsMsg);
                byte[] sha = null;
                if (pendingState.IsSsl30Version())
                {
                    sha = ComputeTls10Prf(null, pendingState.ServerRandom, hsMsg);
                }
                else if (pendingState.IsTls13Draft())
                {
                    sha = pendingState.ComputeCertificateVerifyHash(hsMsg, true);
                }
                else
                {

                    if (pendingState.PeerCertificate.GetKeyAlgorithmCode() == 1)
                    {
                        sha = pendingState.ComputeFinishedHash(hsMsg);
                    }
                    else
                    {
                        sha = CryptoHelpers.CreateHashInstance("SHA1").ComputeHash(hsMsg);
                    }
                }
                LogHexDump("Calc certificate verify, toVerify:", sha);

                byte[] signature = pendingState.SignHash(sha);

                LogHexDump("Calc certificate verify, signature:", signature);

                if (pendingState.IsTls12Version())
                {

                    // Under TLS 1.2 an algorithm field precedes the signature. Key code 1 gives
                    // sha256-rsa or sha384-rsa for TlsVersionIndex 1 or 2 and sha1-rsa for any
                    // other index; any other key gives sha1-dsa.
                    bool alt = pendingState.PeerCertificate.GetKeyAlgorithmCode() == 1;
                    string sigHashAlgo = "sha1";
                    if (alt && (pendingState.TlsVersionIndex == 1))
                        sigHashAlgo = "sha256";
                    if (alt && (pendingState.TlsVersionIndex == 2))
                        sigHashAlgo = "sha384";

                    hsMessage.WriteBytes(TlsClientHandshake.ParseSignatureAlgorithms(sigHashAlgo + (alt ? "-rsa" : "-dsa")));

                    clientCertAlias = FormatSignatureName(pendingState.PeerCertificate, sigHashAlgo, false);


                }
                else if (pendingState.IsTls13Draft())
                {
                    // The TLS 1.3 draft writes PeerSignatureScheme as a 16-bit value instead, and
                    // other versions write no algorithm field.
                    hsMessage.WriteInt16(pendingState.PeerSignatureScheme);
                }

                // The signature always follows with a 16-bit length.
                hsMessage.WriteInt16(signature.Length);

                hsMessage.WriteBytes(signature);

                await SendBufferAsync(hsMessage);
            }
        }
    }
}
