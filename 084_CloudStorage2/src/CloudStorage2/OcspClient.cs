/*
 * Builds a DER-encoded OCSP request for certificates from one issuer, then decodes and checks the
 * responder's answer. Callers set the issuer, add certificates and call BuildRequest.
 * ParseResponse then checks the status, the response type, the nonce, the signing certificate and
 * the signature, and finally that each returned CertID matches the certificate added at the same
 * position. CreateCertificateId serves both directions, so request and response IDs are derived
 * the same way from issuerCertificate and the certificates list.
 */
using System;
using System.Collections.Generic;

namespace CloudStorage2 {
    internal sealed class OcspClient {
        /// <summary>
        /// The name is passed to both CryptoEngine.ComputeHash and HashOidMapper. It only affects
        /// requests, because responses are checked with the algorithm that each CertID names.
        /// </summary>
        public void SetHashAlgorithm(string algorithm) {
            this.hashAlgorithm = algorithm;
        }

        public List<SingleResponse> GetSingleResponses() {
            return this.singleResponses;
        }

        /// <summary>
        /// ParseResponse calls this first, so results from an earlier parse never survive a failed
        /// one.
        /// </summary>
        private void Reset() {
            this.responderId = "";
            this.producedAt = "";
            this.singleResponses = new List<SingleResponse>();
            this.responseExtensions = new List<X509Extension2>();
        }

        public void SetIssuerCertificate(byte[] certificate) {
            // Must be set before BuildRequest and ParseResponse, since both hash it into every
            // CertID.
            this.issuerCertificate = StringUtil.Duplicate(certificate);
        }

        /// <summary>
        /// Takes the whole certificate, not a serial; CreateCertificateId extracts the serial. The
        /// order of calls sets the order of request entries, which is also the order ParseResponse
        /// expects the answers in.
        /// </summary>
        public void AddSerialNumber(byte[] certificate) {
            this.certificates.Add(certificate);
        }

        /// <summary>
        /// Builds the TBSRequest sequence first, then wraps it, with an optional signature, in the
        /// outer request sequence; 161, 162 and 160 are the constructed context tags [1], [2] and
        /// [0].
        /// </summary>
        public byte[] BuildRequest() {
            AsnCodec request = new AsnCodec();
            request.BeginSequence();
            bool hasRequestor = !StringUtil.IsEmpty(this.requestorName);
            if (hasRequestor) {
                request.BeginContext(161);
                OcspClient.WriteRequestorName(request, this.requestorName);
                request.CloseDefiniteElement();
            }

            request.BeginSequence();
            // Adds one Request entry per added certificate, each holding a CertID hashed with the
            // current hashAlgorithm.
            for (int i = 0; i < this.certificates.Count; i++) {
                byte[] certificate = (byte[])this.certificates[i];
                request.BeginSequence();
                CertificateId certificateId = OcspClient.CreateCertificateId(this.hashAlgorithm, this.issuerCertificate, certificate);
                AsnBuilder builder = new AsnBuilder();
                certificateId.EncodeTo(builder);
                request.WriteRaw(builder.GetEncoded());
                request.EndSequence();
            }

            request.EndSequence();
            bool hasExtensions = this.requestExtensions.Count > 0;
            if (hasExtensions) {
                request.BeginContext(162);
                OcspClient.WriteExtensions(request, this.requestExtensions);
                request.CloseDefiniteElement();
            }

            request.EndSequence();
            AsnCodec outer = new AsnCodec();
            outer.BeginSequence();
            // The signature covers exactly these encoded TBSRequest bytes, which are also the
            // bytes embedded in the outer sequence, so nothing may change them after this point.
            byte[] array = request.GetEncodedBytes();
            outer.WriteRaw(array);
            bool hasSigner = this.signerCertificate != null;
            if (hasSigner) {
                outer.BeginContext(160);
                OcspClient.WriteSignature(outer, array, this.signerCertificate);
                outer.CloseDefiniteElement();
            }

            outer.EndSequence();
            return outer.GetEncodedBytes();
        }

        /// <summary>
        /// Expects "type:value", split at the first colon. The type is lower-cased with the
        /// invariant culture and matched by prefix, so "IPAddress:..." counts as ip. An empty name
        /// writes nothing, and a name without a colon throws.
        /// </summary>
        private static void WriteRequestorName(AsnCodec codec, string name) {
            bool empty = StringUtil.IsEmpty(name);
            if (!empty) {
                int colonIndex = name.IndexOf(':');
                bool noColon = colonIndex < 0;
                if (noColon) {
                    throw new CodecException(202, "Bad format in RequestorName");
                }

                string nameType = StringUtil.Slice(name, 0, colonIndex).ToLower(System.Globalization.CultureInfo.InvariantCulture);
                string nameValue = StringUtil.TextFrom(name, colonIndex + 1);
                int tagNumber = 0;
                GeneralName4 generalName = new GeneralName4();
                generalName.TextValue = nameValue;
                bool isEmail = nameType.StartsWith("email", StringComparison.Ordinal);
                if (isEmail) {
                    tagNumber = 1;
                } else {
                    bool isUri = nameType.StartsWith("uri", StringComparison.Ordinal);
                    if (isUri) {
                        tagNumber = 6;
                    } else {
                        bool isDns = nameType.StartsWith("dns", StringComparison.Ordinal);
                        if (isDns) {
                            tagNumber = 2;
                        } else {
                            bool isRegisteredId = nameType.StartsWith("rid", StringComparison.Ordinal);
                            if (isRegisteredId) {
                                tagNumber = 8;
                            } else {
                                bool isIpAddress = nameType.StartsWith("ip", StringComparison.Ordinal);
                                if (isIpAddress) {
                                    tagNumber = 7;
                                } else {
                                    // Directory names, other names and any type not matched above
                                    // are rejected.
                                    bool isDirectoryName = nameType.StartsWith("dirname", StringComparison.Ordinal);
                                    if (isDirectoryName) {
                                        tagNumber = 4;
                                        throw new CodecException(202, nameType + " not supported.");
                                    }

                                    bool isOtherName = nameType.StartsWith("othername", StringComparison.Ordinal);
                                    if (isOtherName) {
                                        throw new CodecException(202, nameType + " not supported.");
                                    }

                                    throw new CodecException(202, nameType + " not supported.");
                                }
                            }
                        }
                    }
                }

                // OR-ing in 128 sets the context-specific class bit, so "email:x" gets tag 1 | 128
                // = 129.
                generalName.SetTagNumber(tagNumber | 128);
                codec.WriteRaw(generalName.GetEncodedBytes());
            }
        }

        /// <summary>
        /// Writes the Signature structure: an AlgorithmIdentifier with the SHA-1 OID, then the
        /// bytes from SignDataWithOptions with "SHA1" under tag 3 (the BIT STRING tag), then the
        /// signer's raw certificate inside [0] and a sequence.
        /// </summary>
        private static void WriteSignature(AsnCodec codec, byte[] data, Certificate2 certificate) {
            try {
                AlgorithmIdentifierSequence algorithm = new AlgorithmIdentifierSequence();
                algorithm.algorithmIdentifier.oid = "1.3.14.3.2.26";
                byte[] array = DataSigner.SignDataWithOptions(certificate, data, "SHA1", false, 1);
                codec.BeginSequence();
                codec.WriteRaw(algorithm.GetEncodedBytes());
                codec.WriteUnsignedInteger(array, 3);
                codec.BeginContext(160);
                codec.BeginSequence();
                codec.WriteRaw(certificate.GetRawData());
                codec.EndSequence();
                codec.CloseDefiniteElement();
                codec.EndSequence();
            } catch (CodecException ex) {
                throw ex;
            } catch (Exception ex2) {
                throw new CodecException(ex2);
            }
        }

        /// <summary>
        /// Each X509Extension2 becomes an Extension2 that carries its OID and value; an empty list
        /// writes nothing at all.
        /// </summary>
        private static void WriteExtensions(AsnCodec codec, List<X509Extension2> extensions) {
            bool noExtensions = extensions.Count == 0;
            if (!noExtensions) {
                Extensions encoded = new Extensions();
                
                foreach (X509Extension2 current in extensions) {
                    string oid = current.Oid;
                    Extension2 extension = new Extension2();
                    extension.Identifier.oid = oid;
                    extension.Value.content = current.Value;
                    extension.Critical.constructed = false;
                    encoded.AddChild(extension);
                }

                codec.WriteRaw(encoded.GetEncodedBytes());
            }
        }

        /// <summary>
        /// Parses both certificates. The name hash is taken over the issuer's CrlSet encoding, the
        /// key hash over the bit string read from SignerSet.KeyBits, and the serial comes from the
        /// subject's DigestAlgorithms content. Both hashes use the given algorithm name, which is
        /// also mapped to the CertID's OID.
        /// </summary>
        private static CertificateId CreateCertificateId(string algorithm, byte[] issuer, byte[] certificate) {
            CertificateEntry2 issuerEntry = new CertificateEntry2(issuer);
            CertificateEntry2 certificateEntry = new CertificateEntry2(certificate);
            SignedDataBody issuerBody = issuerEntry.Structure.Certificate.SignedData;
            SignedDataBody certificateBody = certificateEntry.Structure.Certificate.SignedData;

            byte[] nameHash;
            byte[] keyHash;
            try {
                nameHash = CryptoEngine.ComputeHash(algorithm, issuerBody.CrlSet.GetEncodedBytes());
                AsnCodec keyReader = new AsnCodec(issuerBody.SignerSet.KeyBits.GetEncodedBytes());
                keyHash = CryptoEngine.ComputeHash(algorithm, keyReader.ReadBitString());
            } catch (CodecException ex) {
                throw ex;
            } catch (Exception ex2) {
                throw new CodecException(ex2);
            }

            CertificateId certificateId = new CertificateId();
            certificateId.HashAlgorithm.Oid = HashOidMapper.OidFromHashName(algorithm);
            certificateId.IssuerKeyHash = keyHash;
            certificateId.IssuerNameHash = nameHash;
            certificateId.SerialNumber = certificateBody.DigestAlgorithms.content;
            return certificateId;
        }

        /// <summary>
        /// Checks run in this order: decoding, status 0, presence of ResponseBytes, the basic OCSP
        /// response type, everything in ProcessResponseData, and then the count and the
        /// per-position CertID match. Each of these checks throws CodecException 280 on failure.
        /// </summary>
        public void ParseResponse(byte[] data) {
            this.Reset();
            OcspResponse response = new OcspResponse();
            response.DecodeFrom(new AsnParser(data));
            bool notSuccessful = response.Status != 0;
            if (notSuccessful) {
                throw new CodecException(280, response.GetStatusMessage());
            }

            bool noResponseBytes = response.ResponseBytes == null;
            if (noResponseBytes) {
                throw new CodecException(280, "ResponseTypes field is missed");
            }

            bool notBasicResponse = !response.ResponseBytes.ResponseType.Equals("1.3.6.1.5.5.7.48.1.1");
            if (notBasicResponse) {
                throw new CodecException(280, "Unknown ResponseType: " + response.ResponseBytes.ResponseType);
            }

            this.ProcessResponseData(response.ResponseBytes.BasicResponse);
            // Two added certificates need exactly two single responses. Response i is compared
            // with certificate i, which is recomputed with the hash the response itself names, so
            // a response may use a different algorithm from the request and still match.
            bool countMismatch = this.singleResponses.Count != this.certificates.Count;
            if (countMismatch) {
                throw new CodecException(280, "Invalid response");
            }

            for (int i = 0; i < this.singleResponses.Count; i++) {
                SingleResponse single = this.singleResponses[i];
                CertificateId expected = OcspClient.CreateCertificateId(HashOidMapper.HashNameFromOid(single.CertId.HashAlgorithm.Oid), this.issuerCertificate, (byte[])this.certificates[i]);
                bool idMismatch = !OcspClient.CertificateIdsMatch(single.CertId, expected);
                if (idMismatch) {
                    throw new CodecException(280, "Invalid response");
                }
            }
        }

        /// <summary>
        /// Stores the responder identity either as its name string or as lowercase hex of its key
        /// hash, copies the response's fields, then checks the nonce and the signature.
        /// </summary>
        private void ProcessResponseData(OcspResponseData data) {
            bool byName = data.ResponderId.ByName != null;
            if (byName) {
                this.responderId = data.ResponderId.ByName.ToString();
            } else {
                this.responderId = StringUtil.ToLowerHex(data.ResponderId.ByKeyHash);
            }

            this.producedAt = data.ResponderId.ProducedAt;
            this.singleResponses = data.ResponderId.SingleResponses;
            this.responseExtensions = data.ResponderId.Extensions;
            // The nonce is checked only when the request carried one; the response must then hold
            // an extension with the same OID and identical bytes.
            X509Extension2 requestNonce = this.FindExtension(this.requestExtensions, "1.3.6.1.5.5.7.48.1.2");
            bool nonceSent = requestNonce != null;
            if (nonceSent) {
                X509Extension2 responseNonce = this.FindExtension(this.responseExtensions, "1.3.6.1.5.5.7.48.1.2");
                bool nonceMismatch = responseNonce == null || !StringUtil.SameBytes(requestNonce.Value, responseNonce.Value);
                if (nonceMismatch) {
                    throw new CodecException(280, "Invalid response Nonce");
                }
            }

            byte[] signingCertificate = null;
            // Picks the first certificate that matches the responder. A 40-character id is treated
            // as hex of a 20-byte SHA-1 public-key hash, and any other id as a distinguished name.
            // An exception while matching just skips that certificate.
            for (int i = 0; data.CertificateList != null && i < data.CertificateList.Count; i++) {
                try {
                    X509Certificate3 certificate = data.CertificateList[i];
                    bool notResponder;
                    if (this.responderId.Length == 40) {
                        byte[] keyHash = CryptoEngine.ComputeHash("SHA1", certificate.TbsCertificate.SubjectPublicKeyInfo.PublicKey);
                        notResponder = !StringUtil.ToLowerHex(keyHash).Equals(this.responderId);
                        if (notResponder) {
                            continue;
                        }
                    } else {
                        string subject = data.CertificateList[i].TbsCertificate.Subject.ToString();
                        notResponder = !CertificateIssuer.ContainsDistinguishedName(subject, this.responderId);
                        if (notResponder) {
                            continue;
                        }
                    }

                    AsnBuilder builder = new AsnBuilder();
                    certificate.EncodeTo(builder);
                    signingCertificate = builder.GetEncoded();
                    break;
                } catch (Exception) {
                }
            }

            // A matched certificate must itself chain to the issuer; when none matched, the issuer
            // certificate is used to check the signature directly.
            bool foundSigner = signingCertificate != null;
            if (foundSigner) {
                OcspClient.VerifySigningCertificate(signingCertificate, this.issuerCertificate);
            } else {
                signingCertificate = this.issuerCertificate;
            }

            bool noSigner = signingCertificate == null;
            if (noSigner) {
                throw new CodecException(280, "No certificate founded to verify the signature of the response");
            }

            Certificate2 cert = new Certificate2(signingCertificate);
            try {
                // A false result gives "Invalid signature", and any exception other than
                // CodecException gives "Invalid signature value".
                bool badSignature = !CertificateIssuer.CheckSignature(cert, data.ProducedAt, data.Version, data.HashAlgorithm);
                if (badSignature) {
                    throw new CodecException(280, "Invalid signature");
                }
            } catch (CodecException ex) {
                throw ex;
            } catch (Exception) {
                throw new CodecException(280, "Invalid signature value");
            }
        }

        /// <summary>
        /// Byte-identical signer and issuer are accepted as they are. Otherwise the signer needs
        /// the OCSP signing extended key usage, its subject must contain the issuer's subject name,
        /// and VerifyEncodedCertificate must pass. Every failure here, including those thrown
        /// inside, surfaces as "Failed to verify the signing certificate".
        /// </summary>
        private static void VerifySigningCertificate(byte[] signer, byte[] issuer) {
            try {
                Certificate2 signerCertificate = new Certificate2(signer);
                Certificate2 issuerCertificate = new Certificate2(issuer);
                bool signerIsIssuer = StringUtil.SameBytes(signer, issuer);
                if (!signerIsIssuer) {
                    string usage = signerCertificate.GetEnhancedKeyUsage();
                    bool lacksOcspSigning = !usage.Contains("1.3.6.1.5.5.7.3.9");
                    if (lacksOcspSigning) {
                        throw new CodecException(280, "Untrusted certificate is used to sign the response");
                    }

                    bool subjectMismatch = !CertificateIssuer.ContainsDistinguishedName(signerCertificate.GetSubjectDisplay(), issuerCertificate.GetSubjectName()) || !CertificateIssuer.VerifyEncodedCertificate(signer, issuer);
                    if (subjectMismatch) {
                        throw new CodecException(280, "Untrusted certificate is used to sign the response");
                    }
                }
            } catch (Exception) {
                throw new CodecException(280, "Failed to verify the signing certificate");
            }
        }

        /// <summary>
        /// Returns the first extension with exactly this OID string, or null.
        /// </summary>
        private X509Extension2 FindExtension(List<X509Extension2> extensions, string oid) {
            for (int i = 0; i < extensions.Count; i++) {
                bool oidMatches = extensions[i].Oid.Equals(oid);
                if (oidMatches) {
                    return extensions[i];
                }
            }

            return null;
        }

        /// <summary>
        /// All four parts must match; everything except the OID string is compared byte by byte.
        /// </summary>
        private static bool CertificateIdsMatch(CertificateId first, CertificateId second) {
            return first.HashAlgorithm.Oid.Equals(second.HashAlgorithm.Oid) && StringUtil.SameBytes(first.IssuerNameHash, second.IssuerNameHash) && StringUtil.SameBytes(first.IssuerKeyHash, second.IssuerKeyHash) && StringUtil.SameBytes(first.SerialNumber, second.SerialNumber);
        }

        private byte[] issuerCertificate = CryptoProviderBase.emptyBytes;

        private ObjectList2 certificates = new ObjectList2();

        private ObjectList2 otherCertificates = new ObjectList2();

        /// <summary>
        /// Read by BuildRequest and by the nonce check, which compares against whatever nonce this
        /// list holds.
        /// </summary>
        private List<X509Extension2> requestExtensions = new List<X509Extension2>();

        private string hashAlgorithm = "sha1";

        private string requestorName = "";

        private Certificate2 signerCertificate = null;

        /// <summary>
        /// Holds either a distinguished-name string or 40 lowercase hex characters;
        /// ProcessResponseData branches on the length.
        /// </summary>
        private string responderId = "";

        private string producedAt = "";

        private List<SingleResponse> singleResponses = new List<SingleResponse>();

        private List<X509Extension2> responseExtensions = new List<X509Extension2>();
    }
}
