/*
 * Parses TLS server handshake messages and builds and checks OCSP requests and responses.
 * TlsExtension holds one raw extension and decodes the supported_versions and ALPN payloads.
 * ServerHello and TlsHandshakeInfo read a hello body from a shared offset, collect its extensions,
 * and look them up through ServerHello.FindExtension. OcspRequest is filled with an issuer
 * certificate and one or more certificates, then Encode produces the DER request. ParseResponse
 * later checks a reply against that same stored state: the nonce, the responder's certificate and
 * signature, and one CertId for each requested certificate, matched in order.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
namespace CloudStorage2 {
	internal sealed class TlsExtension {
		/// <summary>
		/// The first payload byte is the list length in bytes, and each version takes two bytes.
		/// For example, payload 04 03 04 03 03 gives a length of 4, so two entries: 0x304 and
		/// 0x303.
		/// </summary>
		public int[] ReadVersions() {
			if (this.Type == 43) { //extension_type_supported_versions
				ByteReader ys = new ByteReader(this.Data);
				int[] versions = new int[ys.ReadByte() / 2];
				for (int i = 0; i < versions.Length; i++) {
					// The mask keeps the value unsigned, so a version stays in the range 0 to
					// 65535.
					versions[i] = ys.ReadInt16() & 65535;
				}
				return versions;
			} else {
				return new int[0];
			}
		}
		/// <summary>
		/// Reads only the first two payload bytes as one big-endian version. This fits a payload
		/// that carries a single selected version rather than a length-prefixed list. A payload
		/// shorter than two bytes throws.
		/// </summary>
		public int ReadFirstVersion() {
			if (this.Type == 43) { //extension_type_supported_versions
				return ((this.Data[0] & 255) << 8) | this.Data[1];
			} else {
				return 0;
			}
		}
		/// <summary>
		/// The ALPN payload is a two-byte total length, followed by entries that each hold a
		/// one-byte length and the name. For example, "h2" and "http/1.1" give a total of 12; after
		/// "h2" the count is 12-2-1=9, and after "http/1.1" it is 9-8-1=0. The result is
		/// "h2,http/1.1".
		/// </summary>
		public string ReadProtocolNames() {
			if (this.Type == 16) {
				string res = "";
				ByteReader ys = new ByteReader(this.Data);
				int count = ys.ReadUInt16();
				while (count > 0) {
					int len = ys.ReadByte();
					if (res.Length > 0) res += ",";
					res += ByteArrayHelper.Utf8Text(ys.ReadBytes(len));
					// Each entry uses its name bytes plus one length byte, which is why len+1 is
					// subtracted.
					count = count - len - 1;
				}
				return res;
			} else {
				return "";
			}
		}
		public int Type = 0;
		public byte[] Data = CryptoBase.EmptyBytes;
	}
}
namespace CloudStorage2 {
	internal sealed class ServerHello {
		/// <summary>
		/// poff is a one-element array that the caller shares as a movable offset. Parsing starts
		/// at poff[0], and the offset is moved past the bytes consumed, so the next parser can
		/// continue from there.
		/// </summary>
		public void Parse(byte[] b, int[] poff) {
			ByteReader ys = new ByteReader(b, poff[0], b.Length - poff[0]);
			this.Version = ys.ReadUInt16();
			this.Random = ys.ReadBytes(32);
			this.SessionId = ys.ReadBytes(ys.ReadByte());
			// The cipher list length is given in bytes, and each suite takes two, so the length is
			// halved to get the entry count.
			this.CipherSuites = new int[ys.ReadUInt16() / 2];
			for (int i = 0; i < this.CipherSuites.Length; i++) {
				this.CipherSuites[i] = ys.ReadUInt16();
			}
			this.CompressionMethods = new byte[ys.ReadByte()];
			for (int j = 0; j < this.CompressionMethods.Length; j++) {
				this.CompressionMethods[j] = ys.ReadByte();
			}
			// Extensions are optional, so the block is read only when at least its two-byte length
			// is left.
			if (ys.Remaining() >= 2) {
				int i = ys.ReadUInt16();
				while (i > 0) {
					TlsExtension e = new TlsExtension();
					e.Type = ys.ReadUInt16();
					e.Data = ys.ReadBytes(ys.ReadUInt16());
					this.Extensions.Add(e);
					// Each extension uses a 2-byte type, a 2-byte length and its data. For
					// example, a block length of 10 holding one extension with 6 data bytes ends
					// at 10-2-2-6=0.
					i = i - 2 - 2 - e.Data.Length;
				}
			}
			poff[0] += ys.GetPosition();
		}
		/// <summary>
		/// Returns the first extension with a matching type, or null. TlsHandshakeInfo uses it too.
		/// </summary>
		public static TlsExtension FindExtension(ObjectList extensions, int type) {
			for (int i = 0; i < extensions.Count; i++) {
				TlsExtension extension = (TlsExtension)extensions[i];
				if (extension.Type == type) return extension;
			}
			return null;
		}
		/// <summary>
		/// When the supported_versions extension is missing, the list is built downward from the
		/// legacy Version. For example, Version 0x303 gives 0x303, 0x302, 0x301 and 0x300. Any
		/// value below 0x300 that matches no branch gives an empty array.
		/// </summary>
		public int[] GetSupportedVersions() {
			TlsExtension extension = FindExtension(this.Extensions, 43);
			if (extension != null) return extension.ReadVersions(); //extension_type_supported_versions
			if (this.Version >= 0x303) {
				return new int[] { 0x303, 0x302, 0x301, 0x300 };
			} else if (this.Version == 0x302) {
				return new int[] { 0x302, 0x301, 0x300 };
			} else if (this.Version == 0x301) {
				return new int[] { 0x301, 0x300 };
			} else if (this.Version == 0x300) {
				return new int[] { 0x300 }; //ssl v3
			} else return new int[0];
		}
		public int Version = 0;
		public byte[] Random = CryptoBase.EmptyBytes;
		public byte[] SessionId = CryptoBase.EmptyBytes;
		public int[] CipherSuites = new int[0]; //cipher list (a) 2 aligment
		public byte[] CompressionMethods = new byte[0]; //compresion list (a) 1 aligment
		public ObjectList Extensions = new ObjectList();

	}
}
namespace CloudStorage2 {
	internal sealed class TlsHandshakeInfo {
		/// <summary>
		/// Uses the same shared offset rules as ServerHello.Parse. It differs only in reading one
		/// selected cipher suite and one compression method instead of lists.
		/// </summary>
		public void Parse(byte[] b, int[] poff) {
			ByteReader ys = new ByteReader(b, poff[0], b.Length - poff[0]);
			this.LegacyVersion = ys.ReadUInt16();
			this.Random = ys.ReadBytes(32);
			this.SessionId = ys.ReadBytes(ys.ReadByte());
			this.CipherSuite = ys.ReadUInt16();
			this.CompressionMethod = ys.ReadByte();
			if (ys.Remaining() >= 2) {
				int i = ys.ReadUInt16();
				while (i > 0) {
					TlsExtension e = new TlsExtension();
					e.Type = ys.ReadUInt16();
					e.Data = ys.ReadBytes(ys.ReadUInt16());
					this.Extensions.Add(e);
					i = i - 2 - 2 - e.Data.Length;
				}
			}
			poff[0] += ys.GetPosition();
		}
		/// <summary>
		/// A supported_versions extension takes priority over the legacy field. For example,
		/// extension data 03 04 gives 0x304, even when LegacyVersion is 0x303.
		/// </summary>
		public int GetVersionCode() {
			TlsExtension extension = ServerHello.FindExtension(this.Extensions, 43);
			return extension == null ? this.LegacyVersion : extension.ReadFirstVersion();
		}
		public string GetVersionName() {
			switch (this.GetVersionCode()) {
			case 0x304:
				return "TLS1.3";
			case 0x303:
				return "TLS1.2";
			case 0x302:
				return "TLS1.1";
			case 0x301:
				return "TLS1.0";
			case 0x300:
				return "SSL3.0";
			default:
				// Codes that have no name are shown as decimal. For example, 0x305 appears as
				// "Unknown (773)".
				return "Unknown (" + this.GetVersionCode().ToString() + ")";
			}
		}
		public string GetCipherSuiteName() {
			return global::CloudStorage2.CipherSuite.CipherSuiteName(this.CipherSuite);
		}
		/// <summary>
		/// Gives "" when there is no ALPN extension. Otherwise it gives the comma-joined names.
		/// </summary>
		public string GetProtocolName() {
			TlsExtension extension = ServerHello.FindExtension(this.Extensions, 16); //extension_application_layer_protocol_negotiation
			return (extension == null) ? "" : extension.ReadProtocolNames();
		}
		public int LegacyVersion = 0;
		public byte[] Random = CryptoBase.EmptyBytes;
		public byte[] SessionId = CryptoBase.EmptyBytes;
		public int CipherSuite = 0; //cipher selected
		public byte CompressionMethod = 0; //compression
		public ObjectList Extensions = new ObjectList();
	}
}
namespace CloudStorage2 {
	internal sealed class OcspRequest {
		public void SetHashAlgorithm(string H_name) {
			this.hashName = H_name;
		}
		public System.Collections.Generic.List<SingleResponse2> GetCertificateIds() {
			return this.singleResponses;
		}
		private void Reset() {
			this.responderId = "";
			this.producedAt = "";
			this.singleResponses = new System.Collections.Generic.List<SingleResponse2>();
			this.responseExtensions = new System.Collections.Generic.List<X509Extension3>();
		}
		/// <summary>
		/// Stores a copy of the whole issuer certificate DER. CreateCertId later derives both
		/// issuer hashes from it, during Encode and again during ParseResponse.
		/// </summary>
		public void SetIssuerKeyHash(byte[] certificate) {
			this.issuerCertificate = ByteArrayHelper.CloneBytes(certificate);
		}
		/// <summary>
		/// Each certificate added here becomes one Request in Encode. ParseResponse matches the
		/// answers to them in the same order.
		/// </summary>
		public void AddSerialNumber(byte[] certificate) {
			this.certificates.Add(certificate);
		}
		/// <summary>
		/// The tbsRequest is encoded completely first, because the optional signature is computed
		/// over its finished bytes. Tag 161 is the context-specific [1] wrapper for requestorName,
		/// and tag 162 is [2] for the extensions.
		/// </summary>
		public byte[] Encode() {
			Asn1Builder builder = new Asn1Builder(); //OCSPRequest
			builder.StartSequence();
			//tbsRequest TBSRequest,
			if (!ByteArrayHelper.IsEmptyText(this.requestorName)) {
				builder.StartElement(161);
				WriteRequestorName(builder, this.requestorName);
				builder.FinishElement(); //explicit requestorName
			}
			builder.StartSequence(); //request_list
			for (int i = 0; i < this.certificates.Count; i++) {
				builder.StartSequence(); //Request
				// Each CertId is built from the current hashName, so changing the hash algorithm
				// after Encode makes the response check recompute with whatever the responder
				// reports.
				CertId certId = CreateCertId(this.hashName, this.issuerCertificate, (byte[])this.certificates[i]);
				AsnWriter writer = new AsnWriter();
				certId.WriteCertId(writer);
				builder.AddRaw(writer.GetBytes());
				builder.FinishSequence(); //Request

			}
			builder.FinishSequence(); //request_list
			if (this.requestExtensions.Count > 0) {
				//requestExtensions [2] EXPLICIT SEQUENCE OF Extension
				builder.StartElement(162); // [2] EXPLICIT SEQUENCE OF Extension
				WriteExtensions(builder, this.requestExtensions);
				builder.FinishElement(); // [2] EXPLICIT SEQUENCE OF Extension
			}
			builder.FinishSequence(); //tbsRequest

			//optional signature
			Asn1Builder outer = new Asn1Builder();
			outer.StartSequence();
			byte[] tbsRequest = builder.EncodedBytes();
			outer.AddRaw(tbsRequest);
			if (this.signerCertificate != null) {
				// Tag 160 is the explicit [0] wrapper for the optional signature. It is written
				// only when a signer certificate is set.
				outer.StartElement(160);
				WriteSignature(outer, tbsRequest, this.signerCertificate);
				outer.FinishElement();
			}
			outer.FinishSequence();
			return outer.EncodedBytes();
		}
		/// <summary>
		/// The name has the form "prefix:value", split at the first colon, and the prefix is
		/// matched case-insensitively with StartsWith. For example, "DNS:host" gives prefix "dns",
		/// type 2 and tag 0x82. A prefix such as "emailAddress" also maps to type 1. A name without
		/// a colon, or with a dirname, othername or unknown prefix, throws error 202.
		/// </summary>
		private static void WriteRequestorName(Asn1Builder builder, string rname) {
			if (ByteArrayHelper.IsEmptyText(rname)) return;
			int pos = rname.IndexOf(':');
			if (pos < 0) throw new CryptoException(202, "Bad format in RequestorName");
			string t = ByteArrayHelper.SubstringBetween(rname, 0, pos).ToLower(System.Globalization.CultureInfo.InvariantCulture);
			string name = ByteArrayHelper.SubstringStartingAt(rname, pos + 1);
			int gname_type = 0;
			GeneralName2 gname = new GeneralName2();
			gname.Value = name;

			// GeneralName ::= CHOICE {
			//      otherName                       [0]     OtherName,
			//      rfc822Name                      [1]     IA5String,
			//      dNSName                         [2]     IA5String,
			//      x400Address                     [3]     ORAddress,
			//      directoryName                   [4]     Name,
			//      ediPartyName                    [5]     EDIPartyName,
			//      uniformResourceIdentifier       [6]     IA5String,
			//      iPAddress                       [7]     OCTET STRING,
			//      registeredID                    [8]     OBJECT IDENTIFIER }
			if (t.StartsWith("email", System.StringComparison.Ordinal)) {
				gname_type = 1;
			} else if (t.StartsWith("uri", System.StringComparison.Ordinal)) {
				gname_type = 6;
			} else if (t.StartsWith("dns", System.StringComparison.Ordinal)) {
				gname_type = 2;
			} else if (t.StartsWith("rid", System.StringComparison.Ordinal)) {
				gname_type = 8;
			} else if (t.StartsWith("ip", System.StringComparison.Ordinal)) {
				gname_type = 7;
			} else {
				if (t.StartsWith("dirname", System.StringComparison.Ordinal)) {
					throw new CryptoException(202, t + " not supported.");
				} else if (t.StartsWith("othername", System.StringComparison.Ordinal)) {
					throw new CryptoException(202, t + " not supported.");
				} else
					throw new CryptoException(202, t + " not supported.");
			}
			// Setting the 0x80 bit makes the tag context-specific, so the GeneralName choice
			// number becomes the tag number.
			gname.SetTag(gname_type | 0x80);  // Context specific
			builder.AddRaw(gname.GetEncoded());
		}
		private static void WriteSignature(Asn1Builder builder, byte[] tbsRequest, Certificate4 signer) {
			// Signature
			try {
				// The algorithm identifier OID is set next to the "SHA1" hash name passed to the
				// signer. The two must describe the same algorithm for the signature to verify.
				AlgorithmIdentifier algorithm = new AlgorithmIdentifier();
				algorithm.algorithmOid.Oid = "1.3.14.3.2.26";
				//
				byte[] sig = SignatureUtil.D(signer, tbsRequest, "SHA1", false, 1);
				builder.StartSequence();
				builder.AddRaw(algorithm.GetEncoded());
				builder.AddBitString(sig, 3);
				// The explicit [0] certs field holds a sequence with only the signer's raw
				// certificate.
				builder.StartElement(160); //explicit 0
				builder.StartSequence();
				builder.AddRaw(signer.GetRawCertificate());
				builder.FinishSequence();
				builder.FinishSequence();
			} catch (CryptoException) {
				throw;
			} catch (System.Exception ex) {
				throw new CryptoException(ex);
			}
		}
		/// <summary>
		/// Every extension is written as non-critical, whatever it holds. An empty list writes
		/// nothing.
		/// </summary>
		private static void WriteExtensions(Asn1Builder builder, System.Collections.Generic.List<X509Extension3> extensions) {
			if (extensions.Count == 0) return;
			ExtensionSet set = new ExtensionSet();
			for (int i = 0; i < extensions.Count; i++) {
				X509Extension3 ext = extensions[i];
				string oid = ext.Oid;
				Extension extension = new Extension();
				extension.ExtnId.Oid = oid;
				extension.ExtnValue.Content = ext.Value;
				extension.Critical.Decoded = false;
				set.AddChild(extension);
			}
			builder.AddRaw(set.GetEncoded());
		}
		/// <summary>
		/// The issuerNameHash is the hash of the encoded field read through
		/// issuerContent.SignerInfos. The issuerKeyHash is the hash of the bit string content of
		/// publicKeyBits, without the tag and length. The serial number is taken from
		/// subjectContent.Version.Content. All three are computed with hname.
		/// </summary>
		private static CertId CreateCertId(string hname, byte[] issuer_der, byte[] cert_der) {
			// Check certificate ID
			byte[] dummy;
			byte[] digest;
			byte[] src;
			CertificateWrapper issuer = new CertificateWrapper(issuer_der);
			CertificateWrapper subject = new CertificateWrapper(cert_der);
			SignedDataContent2 issuerContent = issuer.Certificate.SignedOption.SignedContent;
			SignedDataContent2 subjectContent = subject.Certificate.SignedOption.SignedContent;
			src = subjectContent.Version.Content;
			try {
				digest = CryptoEngine2.ComputeHash(hname, issuerContent.SignerInfos.GetEncoded());
				Asn1Builder keyBuilder = new Asn1Builder(issuerContent.Trailer.publicKeyBits.GetEncoded());
				dummy = CryptoEngine2.ComputeHash(hname, keyBuilder.BitStringValue());
			} catch (CryptoException) {
				throw;
			} catch (System.Exception ex) {
				throw new CryptoException(ex);
			}
			CertId certId = new CertId();
			// The OID is looked up from the same hname that was used for the hashes, so the CertId
			// carries an algorithm that matches its digests.
			certId.hashAlgorithm.algorithmOid = HashOidMap.GetOidFromHashName(hname);
			certId.issuerKeyHash = dummy;
			certId.issuerNameHash = digest;
			certId.serialNumber = src;
			return certId;
		}

		/// <summary>
		/// Reset runs first, so a failed parse never leaves response data from an earlier call. A
		/// nonzero status, missing responseBytes, or any response type other than the basic OCSP
		/// type throws error 280 before the basic response is processed.
		/// </summary>
		public void ParseResponse(byte[] response) {
			this.Reset();
			OcspResponse2 ocspResponse = new OcspResponse2();
			ocspResponse.ReadOcspResponse(new AsnReader(response));
			if (ocspResponse.ResponseStatus != 0) {
				throw new CryptoException(280, ocspResponse.GetStatusMessage());
			}
			if (ocspResponse.responseBytes == null) throw new CryptoException(280, "ResponseTypes field is missed");
			if (!ocspResponse.responseBytes.ResponseType.Equals("1.3.6.1.5.5.7.48.1.1")) throw new CryptoException(280, "Unknown ResponseType: " + ocspResponse.responseBytes.ResponseType);
			this.ProcessBasicResponse(ocspResponse.responseBytes.basicResponse);
			// Responses are paired with requested certificates by position, not searched. The
			// counts must be equal, and entry i is checked only against certificate i.
			if (!(this.singleResponses.Count == this.certificates.Count)) throw new CryptoException(280, "Invalid response");
			for (int i = 0; i < this.singleResponses.Count; i++) {
				SingleResponse2 single = this.singleResponses[i];
				// The CertId is recomputed with the hash algorithm named in the response, so a
				// responder that answers with a different hash than the request can still match.
				CertId certId = CreateCertId(HashOidMap.GetHashNameFromOid(single.certId.hashAlgorithm.algorithmOid), this.issuerCertificate, (byte[])this.certificates[i]);
				if (!CertIdsMatch(single.certId, certId)) throw new CryptoException(280, "Invalid response");
			}
		}
		/// <summary>
		/// Fills the response fields, then checks the nonce, picks a signing certificate and
		/// verifies the signature. Every failure is reported as error 280.
		/// </summary>
		private void ProcessBasicResponse(BasicOcspResponse2 responseBytes_) {
			if (responseBytes_.responseData.responderName != null) {
				this.responderId = responseBytes_.responseData.responderName.ToString();
			} else {
				this.responderId = ByteArrayHelper.DecodeText(responseBytes_.responseData.responderKeyHash);
			}
			this.producedAt = responseBytes_.responseData.producedAt;
			this.singleResponses = responseBytes_.responseData.singleResponses;
			this.responseExtensions = responseBytes_.responseData.responseExtensions;
			//nonce
			X509Extension3 extension = FindExtension(this.requestExtensions, "1.3.6.1.5.5.7.48.1.2");
			if (extension != null) {
				X509Extension3 ext0 = FindExtension(this.responseExtensions, "1.3.6.1.5.5.7.48.1.2");
				if (ext0 == null || !ByteArrayHelper.BytesEqual(extension.Value, ext0.Value)) throw new CryptoException(280, "Invalid response Nonce");
			}
			//
			byte[] cert = null;
			for (int i = 0; responseBytes_.certificateList != null && i < responseBytes_.certificateList.Count; i++) {
				try {
					Certificate3 candidate = responseBytes_.certificateList[i];
					// A 40-character responderId is treated as a key hash and compared with the
					// text form of the SHA-1 of each candidate's public key. Any other value is
					// matched as a distinguished name against the candidate's subject.
					if (this.responderId.Length == 40) {
						byte[] dr = CryptoEngine2.ComputeHash("SHA1", candidate.TbsCertificate.SubjectPublicKeyInfo.PublicKey);
						if (!ByteArrayHelper.DecodeText(dr).Equals(this.responderId)) continue;
					} else {
						string nm = responseBytes_.certificateList[i].TbsCertificate.Subject.ToString();
						if (!KeyCertificateCodec.ContainsDistinguishedName(nm, this.responderId)) continue;
					}
					AsnWriter writer = new AsnWriter();
					candidate.Encode(writer);
					cert = writer.GetBytes();
					break;
				} catch (System.Exception) {
				}
			}
			// An embedded responder certificate must be vouched for by the issuer. With none
			// found, the response must be signed by the issuer certificate itself.
			if (cert != null) {
				VerifyResponderCertificate(cert, this.issuerCertificate);
			} else {
				cert = this.issuerCertificate;
			}
			if (cert == null) throw new CryptoException(280, "No certificate founded to verify the signature of the response");
			Certificate4 signer = new Certificate4(cert);
			try {
				bool ret = KeyCertificateCodec.VerifySignatureValue(signer, responseBytes_.signatureBits, responseBytes_.tbsResponseData, responseBytes_.signatureAlgorithm);
				if (!ret) throw new CryptoException(280, "Invalid signature");
			} catch (CryptoException) {
				throw;
			} catch (System.Exception) {
				throw new CryptoException(280, "Invalid signature value");
			}
		}
		/// <summary>
		/// A certificate with the same bytes as the issuer is accepted at once. Otherwise it needs
		/// the OCSP-signing extended key usage, an issuer name matching the issuer's subject, and a
		/// signature by the issuer. Every failure, including these checks, is reported with the
		/// same message.
		/// </summary>
		private static void VerifyResponderCertificate(byte[] certificate, byte[] issuer_certificate) {
			try {
				Certificate4 responder = new Certificate4(certificate);
				Certificate4 issuer = new Certificate4(issuer_certificate);
				if (ByteArrayHelper.BytesEqual(certificate, issuer_certificate)) {
					return;
				}
				// verify OCSPResponder is certified by issuer
				string eu = responder.GetExtendedKeyUsage();
				if (!eu.Contains("1.3.6.1.5.5.7.3.9")) throw new CryptoException(280, "Untrusted certificate is used to sign the response");
				if (!KeyCertificateCodec.ContainsDistinguishedName(responder.GetIssuerName(), issuer.GetSubjectName()) || !KeyCertificateCodec.IsCertificateSignedBy(certificate, issuer_certificate)) throw new CryptoException(280, "Untrusted certificate is used to sign the response");
			} catch (System.Exception) {
				throw new CryptoException(280, "Failed to verify the signing certificate");
			}
		}
		/// <summary>
		/// Compares OIDs with exact string equality and returns the first match, or null.
		/// </summary>
		private X509Extension3 FindExtension(System.Collections.Generic.List<X509Extension3> extensions, string oid) {
			for (int i = 0; i < extensions.Count; i++) {
				if (extensions[i].Oid.Equals(oid)) {
					return extensions[i];
				}
			}
			return null;
		}
		/// <summary>
		/// Two CertIds match only when the algorithm OID and all three byte fields are equal.
		/// </summary>
		private static bool CertIdsMatch(CertId _id1, CertId _id2) { // SingleResponse ID
			return _id1.hashAlgorithm.algorithmOid.Equals(_id2.hashAlgorithm.algorithmOid)
				&& ByteArrayHelper.BytesEqual(_id1.issuerNameHash, _id2.issuerNameHash)
				&& ByteArrayHelper.BytesEqual(_id1.issuerKeyHash, _id2.issuerKeyHash)
				&& ByteArrayHelper.BytesEqual(_id1.serialNumber, _id2.serialNumber);
		}
		private byte[] issuerCertificate = CryptoBase.EmptyBytes; //issuer certificate
		/// <summary>
		/// Holds the DER of each certificate to query, in request order. ParseResponse relies on
		/// that order.
		/// </summary>
		private ObjectList certificates = new ObjectList(); //requested certificate der(s)
		private ObjectList singleRequests = new ObjectList(); //single requests der(s)
		private System.Collections.Generic.List<X509Extension3> requestExtensions = new System.Collections.Generic.List<X509Extension3>(); //request extensions
		private string hashName = "sha1";
		private string requestorName = "";
		private Certificate4 signerCertificate = null;
		//response
		private string responderId = ""; //Responder Name or KeyHash
		private string producedAt = ""; //ProducedAt value
		private System.Collections.Generic.List<SingleResponse2> singleResponses = new System.Collections.Generic.List<SingleResponse2>(); //SingleResponses
		private System.Collections.Generic.List<X509Extension3> responseExtensions = new System.Collections.Generic.List<X509Extension3>(); //ResponseExtensions
	}
}
