/*
 * Static helpers that encode RSA, DSA, EC and EdDSA key parameters as DER and PEM, read public
 * keys and their sizes from a SubjectPublicKeyInfo4, and convert X.509 extension data (subject
 * alternative names, key usage, extended key usage) between text and encoded bytes.
 * ParseCertificateRequest is the main path: it loads a PKCS#10 request from a file or string,
 * decodes it, checks its signature with the embedded key, and builds a Certificate2. It then runs
 * the request attributes through ParseCsrExtensions, ToExtensionList and FormatExtensions, with
 * FormatCsrAttributes for the rest. The methods keep no state between calls; the key-usage
 * converters share the KeyUsageNames and KeyUsageBits tables, matched by index.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;

namespace CloudStorage2 {
	internal sealed partial class CertificateIssuer {
		/// <summary>
		/// Compares against each dotted OID in turn and returns the name of the first match, so
		/// when an OID is listed twice the earlier line wins (1.2.840.113549.1.1.2 yields
		/// "RSA_MD2"). An unknown OID comes back unchanged, and a null argument throws because
		/// Equals is called on it.
		/// </summary>
		public static String OidToName(String oid) {
			if (oid.Equals("1.2.840.113549")) return "RSA";
			if (oid.Equals("1.2.840.113549.1")) return "PKCS";
			if (oid.Equals("1.2.840.113549.2")) return "RSA_HASH";
			if (oid.Equals("1.2.840.113549.3")) return "RSA_ENCRYPT";
			if (oid.Equals("1.2.840.113549.1.1")) return "PKCS_1";
			if (oid.Equals("1.2.840.113549.1.2")) return "PKCS_2";
			if (oid.Equals("1.2.840.113549.1.3")) return "PKCS_3";
			if (oid.Equals("1.2.840.113549.1.4")) return "PKCS_4";
			if (oid.Equals("1.2.840.113549.1.5")) return "PKCS_5";
			if (oid.Equals("1.2.840.113549.1.6")) return "PKCS_6";
			if (oid.Equals("1.2.840.113549.1.7")) return "PKCS_7";
			if (oid.Equals("1.2.840.113549.1.8")) return "PKCS_8";
			if (oid.Equals("1.2.840.113549.1.9")) return "PKCS_9";
			if (oid.Equals("1.2.840.113549.1.10")) return "PKCS_10";
			if (oid.Equals("1.2.840.113549.1.12")) return "PKCS_12";
			if (oid.Equals("1.2.840.113549.1.1.2")) return "RSA_MD2";
			if (oid.Equals("1.2.840.113549.1.1.3")) return "RSA_MD4";
			if (oid.Equals("1.2.840.113549.1.1.4")) return "RSA_MD5";
			if (oid.Equals("1.2.840.113549.1.1.1")) return "RSA_RSA";
			if (oid.Equals("1.2.840.113549.1.1.2")) return "RSA_MD2RSA";
			if (oid.Equals("1.2.840.113549.1.1.3")) return "RSA_MD4RSA";
			if (oid.Equals("1.2.840.113549.1.1.4")) return "RSA_MD5RSA";
			if (oid.Equals("1.2.840.113549.1.1.5")) return "RSA_SHA1RSA";
			if (oid.Equals("1.2.840.113549.1.1.6")) return "RSA_SETOAEP_RSA";
			if (oid.Equals("1.2.840.113549.1.1.11")) return "RSA_SHA256RSA";
			if (oid.Equals("1.2.840.113549.1.1.12")) return "RSA_SHA384RSA";
			if (oid.Equals("1.2.840.113549.1.1.13")) return "RSA_SHA512RSA";
			if (oid.Equals("1.2.840.113549.1.1.14")) return "RSA_SHA224RSA";
			if (oid.Equals("1.2.840.113549.1.3.1")) return "RSA_DH";
			if (oid.Equals("1.2.840.113549.1.7.1")) return "RSA_data";
			if (oid.Equals("1.2.840.113549.1.7.2")) return "RSA_signedData";
			if (oid.Equals("1.2.840.113549.1.7.3")) return "RSA_envelopedData";
			if (oid.Equals("1.2.840.113549.1.7.4")) return "RSA_signEnvData";
			if (oid.Equals("1.2.840.113549.1.7.5")) return "RSA_digestedData";
			if (oid.Equals("1.2.840.113549.1.7.5")) return "RSA_hashedData";
			if (oid.Equals("1.2.840.113549.1.7.6")) return "RSA_encryptedData";
			if (oid.Equals("1.2.840.113549.1.9.1")) return "RSA_emailAddr";
			if (oid.Equals("1.2.840.113549.1.9.2")) return "RSA_unstructName";
			if (oid.Equals("1.2.840.113549.1.9.3")) return "RSA_contentType";
			if (oid.Equals("1.2.840.113549.1.9.4")) return "RSA_messageDigest";
			if (oid.Equals("1.2.840.113549.1.9.5")) return "RSA_signingTime";
			if (oid.Equals("1.2.840.113549.1.9.6")) return "RSA_counterSign";
			if (oid.Equals("1.2.840.113549.1.9.7")) return "RSA_challengePwd";
			if (oid.Equals("1.2.840.113549.1.9.8")) return "RSA_unstructAddr";
			if (oid.Equals("1.2.840.113549.1.9.9")) return "RSA_extCertAttrs";
			if (oid.Equals("1.2.840.113549.1.9.15")) return "RSA_SMIMECapabilities";
			if (oid.Equals("1.2.840.113549.1.9.15.1")) return "RSA_preferSignedData";
			if (oid.Equals("1.2.840.113549.3.2")) return "RSA_RC2CBC";
			if (oid.Equals("1.2.840.113549.3.4")) return "RSA_RC4";
			if (oid.Equals("1.2.840.113549.3.7")) return "RSA_DES_EDE3_CBC";
			if (oid.Equals("1.2.840.113549.3.9")) return "RSA_RC5_CBCPad";
			if (oid.Equals("1.2.840.10046")) return "ANSI_x942";
			if (oid.Equals("1.2.840.10046.2.1")) return "ANSI_x942_DH";
			if (oid.Equals("1.2.840.10040")) return "X957";
			if (oid.Equals("1.2.840.10040.4.1")) return "X957_DSA";
			if (oid.Equals("1.2.840.10040.4.3")) return "DATA_STRUCTURE";
			if (oid.Equals("2.16.840.1.101.3.4.3.2")) return "dsa-with-sha256";
			if (oid.Equals("2.5")) return "DS";
			if (oid.Equals("2.5.8")) return "DSALG";
			if (oid.Equals("2.5.8.1")) return "DSALG_CRPT";
			if (oid.Equals("2.5.8.2")) return "DSALG_HASH";
			if (oid.Equals("2.5.8.3")) return "DSALG_SIGN";
			if (oid.Equals("2.5.8.1.1")) return "DSALG_RSA";
			if (oid.Equals("1.3.14")) return "OIW";
			if (oid.Equals("1.3.14.3.2")) return "OIWSEC";
			if (oid.Equals("1.3.14.3.2.2")) return "OIWSEC_md4RSA";
			if (oid.Equals("1.3.14.3.2.3")) return "OIWSEC_md5RSA";
			if (oid.Equals("1.3.14.3.2.4")) return "OIWSEC_md4RSA2";
			if (oid.Equals("1.3.14.3.2.6")) return "OIWSEC_desECB";
			if (oid.Equals("1.3.14.3.2.7")) return "OIWSEC_desCBC";
			if (oid.Equals("1.3.14.3.2.8")) return "OIWSEC_desOFB";
			if (oid.Equals("1.3.14.3.2.9")) return "OIWSEC_desCFB";
			if (oid.Equals("1.3.14.3.2.10")) return "OIWSEC_desMAC";
			if (oid.Equals("1.3.14.3.2.11")) return "OIWSEC_rsaSign";
			if (oid.Equals("1.3.14.3.2.12")) return "OIWSEC_dsa";
			if (oid.Equals("1.3.14.3.2.13")) return "OIWSEC_shaDSA";
			if (oid.Equals("1.3.14.3.2.14")) return "OIWSEC_mdc2RSA";
			if (oid.Equals("1.3.14.3.2.15")) return "OIWSEC_shaRSA";
			if (oid.Equals("1.3.14.3.2.16")) return "OIWSEC_dhCommMod";
			if (oid.Equals("1.3.14.3.2.17")) return "OIWSEC_desEDE";
			if (oid.Equals("1.3.14.3.2.18")) return "OIWSEC_sha";
			if (oid.Equals("1.3.14.3.2.19")) return "OIWSEC_mdc2";
			if (oid.Equals("1.3.14.3.2.20")) return "OIWSEC_dsaComm";
			if (oid.Equals("1.3.14.3.2.21")) return "OIWSEC_dsaCommSHA";
			if (oid.Equals("1.3.14.3.2.22")) return "OIWSEC_rsaXchg";
			if (oid.Equals("1.3.14.3.2.23")) return "OIWSEC_keyHashSeal";
			if (oid.Equals("1.3.14.3.2.24")) return "OIWSEC_md2RSASign";
			if (oid.Equals("1.3.14.3.2.25")) return "OIWSEC_md5RSASign";
			if (oid.Equals("1.3.14.3.2.26")) return "OIWSEC_sha1";
			if (oid.Equals("1.3.14.3.2.27")) return "OIWSEC_dsaSHA1";
			if (oid.Equals("1.3.14.3.2.28")) return "OIWSEC_dsaCommSHA1";
			if (oid.Equals("1.3.14.3.2.29")) return "OIWSEC_sha1RSASign";
			if (oid.Equals("1.3.14.7.2")) return "OIWDIR";
			if (oid.Equals("1.3.14.7.2.1")) return "OIWDIR_CRPT";
			if (oid.Equals("1.3.14.7.2.2")) return "OIWDIR_HASH";
			if (oid.Equals("1.3.14.7.2.3")) return "OIWDIR_SIGN";
			if (oid.Equals("1.3.14.7.2.2.1")) return "OIWDIR_md2";
			if (oid.Equals("1.3.14.7.2.3.1")) return "OIWDIR_md2RSA";
			if (oid.Equals("2.16.840.1.101.2.1")) return "INFOSEC";
			if (oid.Equals("2.16.840.1.101.2.1.1.1")) return "INFOSEC_sdnsSignature";
			if (oid.Equals("2.16.840.1.101.2.1.1.2")) return "INFOSEC_mosaicSignature";
			if (oid.Equals("2.16.840.1.101.2.1.1.3")) return "INFOSEC_sdnsConfidentiality";
			if (oid.Equals("2.16.840.1.101.2.1.1.4")) return "INFOSEC_mosaicConfidentiality";
			if (oid.Equals("2.16.840.1.101.2.1.1.5")) return "INFOSEC_sdnsIntegrity";
			if (oid.Equals("2.16.840.1.101.2.1.1.6")) return "INFOSEC_mosaicIntegrity";
			if (oid.Equals("2.16.840.1.101.2.1.1.7")) return "INFOSEC_sdnsTokenProtection";
			if (oid.Equals("2.16.840.1.101.2.1.1.8")) return "INFOSEC_mosaicTokenProtection";
			if (oid.Equals("2.16.840.1.101.2.1.1.9")) return "INFOSEC_sdnsKeyManagement";
			if (oid.Equals("2.16.840.1.101.2.1.1.10")) return "INFOSEC_mosaicKeyManagement";
			if (oid.Equals("2.16.840.1.101.2.1.1.11")) return "INFOSEC_sdnsKMandSig";
			if (oid.Equals("2.16.840.1.101.2.1.1.12")) return "INFOSEC_mosaicKMandSig";
			if (oid.Equals("2.16.840.1.101.2.1.1.13")) return "INFOSEC_SuiteASignature";
			if (oid.Equals("2.16.840.1.101.2.1.1.14")) return "INFOSEC_SuiteAConfidentiality";
			if (oid.Equals("2.16.840.1.101.2.1.1.15")) return "INFOSEC_SuiteAIntegrity";
			if (oid.Equals("2.16.840.1.101.2.1.1.16")) return "INFOSEC_SuiteATokenProtection";
			if (oid.Equals("2.16.840.1.101.2.1.1.17")) return "INFOSEC_SuiteAKeyManagement";
			if (oid.Equals("2.16.840.1.101.2.1.1.18")) return "INFOSEC_SuiteAKMandSig";
			if (oid.Equals("2.16.840.1.101.2.1.1.19")) return "INFOSEC_mosaicUpdatedSig";
			if (oid.Equals("2.16.840.1.101.2.1.1.20")) return "INFOSEC_mosaicKMandUpdSig";
			if (oid.Equals("2.16.840.1.101.2.1.1.21")) return "INFOSEC_mosaicUpdatedInteg";
			return oid;
		}

		/// <summary>
		/// Returns text, not bytes: the PEM produced by RsaKeyBytes, turned into a string with
		/// FromUtf8.
		/// </summary>
		public static String RsaParamsToBase64(RSAParameters parameters) {
			return StringUtil.FromUtf8(RsaKeyBytes(parameters, true));
		}

		/// <summary>
		/// Builds a PKCS#1 style SEQUENCE of INTEGERs in this fixed order: version, n, e, d, p, q,
		/// dp, dq, qinv. Any empty or null field is skipped rather than written as zero, so a
		/// public key comes out as SEQUENCE { modulus, exponent }.
		/// </summary>
		public static byte[] RsaKeyBytes(RSAParameters parameters, bool pem) {
			AsnCodec writer = new AsnCodec();
			writer.SetSequenceTag();
			// A key counts as private if it has D, or if it has both P and Q. That choice decides
			// the leading version and the PEM label.
			bool isPrivate = (!(parameters.D == null || parameters.D.Length == 0)) || ((parameters.P != null && parameters.P.Length != 0) && (parameters.Q != null && parameters.Q.Length != 0));
			if (isPrivate) {
				// The version INTEGER 0 must come first in a private key SEQUENCE, so it is
				// written before any key field.
				writer.WriteInteger(0);
			}

			if (parameters.Modulus != null && parameters.Modulus.Length != 0) {
				writer.WriteIntegerBytes(parameters.Modulus);
			}

			if (parameters.Exponent != null && parameters.Exponent.Length != 0) {
				writer.WriteIntegerBytes(parameters.Exponent);
			}

			if (parameters.D != null && parameters.D.Length != 0) {
				writer.WriteIntegerBytes(parameters.D);
			}

			if (parameters.P != null && parameters.P.Length != 0) {
				writer.WriteIntegerBytes(parameters.P);
			}

			if (parameters.Q != null && parameters.Q.Length != 0) {
				writer.WriteIntegerBytes(parameters.Q);
			}

			if (parameters.DP != null && parameters.DP.Length != 0) {
				writer.WriteIntegerBytes(parameters.DP);
			}

			if (parameters.DQ != null && parameters.DQ.Length != 0) {
				writer.WriteIntegerBytes(parameters.DQ);
			}

			if (parameters.InverseQ != null && parameters.InverseQ.Length != 0) {
				writer.WriteIntegerBytes(parameters.InverseQ);
			}

			// With pem set, the DER goes through ToPem under the label "RSA PRIVATE KEY" or "RSA
			// PUBLIC KEY". Otherwise the raw DER is returned, which RsaToPkcs8Pem relies on.
			if (pem) return StringUtil.ToPem(writer.GetEncodedBytes(), "RSA " + (isPrivate ? "PRIVATE" : "PUBLIC") + " KEY"); else return writer.GetEncodedBytes();
		}

		public static String DsaParamsToBase64(DSAParameters parameters) {
			return StringUtil.FromUtf8(DsaKeyBytes(parameters, true));
		}

		/// <summary>
		/// Same scheme as RsaKeyBytes for DSA: version 0 when X is present, then p, q, g, y and x,
		/// each only if non-empty.
		/// </summary>
		public static byte[] DsaKeyBytes(DSAParameters parameters, bool pem) {
			AsnCodec writer = new AsnCodec();
			writer.SetSequenceTag();
			bool isPrivate = parameters.X != null && parameters.X.Length != 0;
			if (isPrivate) {
				writer.WriteInteger(0);
			}

			if (parameters.P != null && parameters.P.Length != 0) {
				writer.WriteIntegerBytes(parameters.P);
			}

			if (parameters.Q != null && parameters.Q.Length != 0) {
				writer.WriteIntegerBytes(parameters.Q);
			}

			if (parameters.G != null && parameters.G.Length != 0) {
				writer.WriteIntegerBytes(parameters.G);
			}

			if (parameters.Y != null && parameters.Y.Length != 0) {
				writer.WriteIntegerBytes(parameters.Y);
			}

			if (parameters.X != null && parameters.X.Length != 0) {
				writer.WriteIntegerBytes(parameters.X);
			}

			if (pem) return StringUtil.ToPem(writer.GetEncodedBytes(), "DSA " + (isPrivate ? "PRIVATE" : "PUBLIC") + " KEY"); else return writer.GetEncodedBytes();
		}

		/// <summary>
		/// Wraps the PKCS#1 encoding in a PKCS#8 PrivateKeyInfo when private, or in a
		/// SubjectPublicKeyInfo when public. The PEM label changes to match.
		/// </summary>
		public static String RsaToPkcs8Pem(RSAParameters parameters) {
			AsnCodec writer = new AsnCodec();
			writer.SetSequenceTag();
			bool isPrivate = (!(parameters.D == null || parameters.D.Length == 0)) || ((parameters.P != null && parameters.P.Length != 0) && (parameters.Q != null && parameters.Q.Length != 0));
			// The inner key is encoded first as raw DER (pem false), because it becomes the
			// payload of the outer structure.
			byte[] keyBytes = RsaKeyBytes(parameters, false);
			if (isPrivate) {
				writer.WriteInteger(0);
			}

			AsnCodec algorithm = new AsnCodec();
			algorithm.SetSequenceTag();
			// The AlgorithmIdentifier is the rsaEncryption OID followed by an explicit NULL
			// parameter.
			algorithm.WriteOidString("1.2.840.113549.1.1.1");
			algorithm.WriteNull();
			writer.WriteEncodedChild(algorithm);
			if (isPrivate) {
				// Tag 4 is the ASN.1 OCTET STRING, which holds the private key DER in
				// PrivateKeyInfo.
				writer.WriteBytes(keyBytes, 4);
			} else {
				// Tag 3 is the ASN.1 BIT STRING, which holds the public key DER in
				// SubjectPublicKeyInfo.
				writer.WriteUnsignedInteger(keyBytes, 3);
			}

			return StringUtil.FromUtf8(StringUtil.ToPem(writer.GetEncodedBytes(), isPrivate ? "PRIVATE KEY" : "PUBLIC KEY"));
		}

		/// <summary>
		/// Unlike DsaKeyBytes, the domain parameters P, Q and G are written without null checks, so
		/// all three must be present.
		/// </summary>
		public static String DsaToPkcs8Pem(DSAParameters parameters) {
			AsnCodec writer = new AsnCodec();
			writer.SetSequenceTag();
			bool isPrivate = parameters.X != null && parameters.X.Length != 0;
			if (isPrivate) {
				writer.WriteInteger(0);
			}

			AsnCodec algorithm = new AsnCodec();
			algorithm.SetSequenceTag();
			// The DSA algorithm OID, followed by a SEQUENCE of p, q and g as the algorithm
			// parameters.
			algorithm.WriteOidString("1.2.840.10040.4.1");
			AsnCodec domain = new AsnCodec();
			domain.SetSequenceTag();
			domain.WriteIntegerBytes(parameters.P);
			domain.WriteIntegerBytes(parameters.Q);
			domain.WriteIntegerBytes(parameters.G);
			algorithm.WriteEncodedChild(domain);
			writer.WriteEncodedChild(algorithm);
			if (isPrivate) {
				// The private value X is encoded as its own INTEGER, and that INTEGER's DER is
				// wrapped in an OCTET STRING.
				AsnCodec privateValue = new AsnCodec();
				privateValue.WriteIntegerBytes(parameters.X);
				writer.WriteBytes(privateValue.GetEncodedBytes(), 4);
			} else {
				// For a public key, Y is encoded as an INTEGER and carried inside a BIT STRING.
				AsnCodec publicValue = new AsnCodec();
				publicValue.WriteIntegerBytes(parameters.Y);
				writer.WriteUnsignedInteger(publicValue.GetEncodedBytes(), 3);
			}

			return StringUtil.FromUtf8(StringUtil.ToPem(writer.GetEncodedBytes(), isPrivate ? "PRIVATE KEY" : "PUBLIC KEY"));
		}

		/// <summary>
		/// Returns PKCS#8 or SubjectPublicKeyInfo PEM for a curve key. The AlgorithmIdentifier
		/// pairs the id-ecPublicKey OID with the curve's own OID.
		/// </summary>
		public static String EcKeyToPem(EcParams key, bool publicOnly) {
			// An empty string, not an exception, is the result when the key has neither a curve
			// nor a public point.
			if (!key.HasCurve() && !key.HasPublicPoint()) return "";
			// publicOnly forces public output even when a private scalar is present. A key with no
			// private scalar is always written as public.
			bool isPrivate = (!publicOnly) && (key.privateValue != null && key.privateValue.Length != 0);
			AsnCodec writer = new AsnCodec();
			int size = key.FieldSize();
			writer.BeginSequence();
			if (isPrivate) writer.WriteInteger(0);
			writer.BeginSequence();
			writer.WriteOidString("1.2.840.10045.2.1");
			writer.WriteOidString(key.CurveOid());
			writer.EndSequence();
			if (isPrivate) {
				writer.BeginContext(4);
				writer.BeginSequence();
				// The inner ECPrivateKey SEQUENCE starts with version 1, then the scalar as an
				// OCTET STRING, all nested inside the OCTET STRING opened by BeginContext(4).
				writer.WriteInteger(1);
				writer.WriteTaggedBytes(key.privateValue, 4);
				// The public point is only embedded when both coordinates exist. A private key
				// without them is still valid output.
				if (key.publicX != null && key.publicX.Length != 0 && (key.publicY != null && key.publicY.Length != 0)) {
					ByteBuffer3 point = new ByteBuffer3();
					// The point uses the uncompressed form: a 0x04 byte, then X and Y, each padded
					// or trimmed to FieldSize bytes. With a size of 32 the point is 1 + 32 + 32 =
					// 65 bytes.
					point.AppendByte((byte) 4);
					point.Write(EcParams.ResizeBigEndian(key.publicX, size));
					point.Write(EcParams.ResizeBigEndian(key.publicY, size));
					// 161 is 0xA1, the constructed context tag [1]. It wraps the BIT STRING
					// holding the point, and CloseDefiniteElement must close it before the inner
					// SEQUENCE ends.
					writer.BeginContext(161);
					writer.WriteUnsignedInteger(point.ToBytes(), 3);
					writer.CloseDefiniteElement();
				}

				writer.EndSequence();
				writer.CloseDefiniteElement();
			} else {
				ByteBuffer3 point = new ByteBuffer3();
				point.AppendByte((byte) 4);
				point.Write(EcParams.ResizeBigEndian(key.publicX, size));
				point.Write(EcParams.ResizeBigEndian(key.publicY, size));
				// In the public-only branch publicX and publicY are used without checks. A key
				// that passed the first guard only through HasCurve must still have both
				// coordinates.
				writer.WriteUnsignedInteger(point.ToBytes(), 3);
			}

			writer.EndSequence();
			return StringUtil.FromUtf8(StringUtil.ToPem(writer.GetEncodedBytes(), isPrivate ? "PRIVATE KEY" : "PUBLIC KEY"));
		}

		/// <summary>
		/// Emits OneAsymmetricKey or SubjectPublicKeyInfo PEM for Edwards-curve keys. The
		/// AlgorithmIdentifier holds only the curve OID, with no parameters.
		/// </summary>
		public static String EdKeyToPem(EcParams key, bool publicOnly) {
			if (!key.HasEdPrivateValue() && !key.HasEdPublic()) return "";
			bool isPrivate = (!publicOnly) && (key.edPrivateValue != null && key.edPrivateValue.Length != 0);
			bool hasPublic = key.edPublicValue != null && key.edPublicValue.Length != 0;
			AsnCodec writer = new AsnCodec();
			writer.BeginSequence();
			// The version is 1 when a public key will follow the private key and 0 otherwise, so
			// the version field matches what is actually written.
			if (isPrivate) writer.WriteInteger(hasPublic ? 1 : 0);
			writer.BeginSequence();
			writer.WriteOidString(key.CurveOid());
			writer.EndSequence();
			if (isPrivate) {
				// The private key is an OCTET STRING inside an outer OCTET STRING. BeginContext(4)
				// opens the outer one and CloseDefiniteElement closes it before the optional
				// public key is written.
				writer.BeginContext(4);
				writer.WriteTaggedBytes(key.edPrivateValue, 4);
				writer.CloseDefiniteElement();
				// 129 is 0x81, the primitive context tag [1], which carries the public key bytes
				// directly.
				if (hasPublic) writer.WriteTaggedBytes(key.edPublicValue, 129);
			} else {
				// The public-only form stores the raw public key bytes in a BIT STRING (tag 3).
				writer.WriteUnsignedInteger(key.edPublicValue, 3);
			}

			writer.EndSequence();
			return StringUtil.FromUtf8(StringUtil.ToPem(writer.GetEncodedBytes(), isPrivate ? "PRIVATE KEY" : "PUBLIC KEY"));
		}

		/// <summary>
		/// Turns "type:value" pairs separated by commas into GeneralName4 children of an
		/// ExtensionList. Any entry that cannot be mapped throws a CodecException.
		/// </summary>
		public static ExtensionList ParseSubjectAltNames(String names) {
			ExtensionList list = new ExtensionList();
			String[] entries = StringUtil.SplitText(names, ",");
			for (int i = 0; i < entries.Length; i++) {
				String entry = entries[i];
				int colon = entry.IndexOf(':');
				// IndexOf returns -1 when there is no colon and 0 when the colon comes first. Both
				// mean there is no type, and both are rejected.
				if (colon <= 0 || colon >= entry.Length) {
					throw new CodecException("Bad format in SubjectAltNames");
				}

				// The type is lowercased with the invariant culture and matched by prefix, so
				// "DNS", "dnsName" and "dns" all map to the same tag.
				String type = StringUtil.Slice(entry, 0, colon).ToLower(System.Globalization.CultureInfo.InvariantCulture);
				String value = StringUtil.TextFrom(entry, colon + 1);
				int tag = 0;
				GeneralName4 name = new GeneralName4();
				name.TextValue = value;
				Asn1Element element = name;
				// The tags follow the GeneralName choices: email 1, dns 2, uri 6, ip 7, rid 8.
				// Directory and other names are rejected, as is any unknown type.
				if (type.StartsWith("email", StringComparison.Ordinal)) tag = 1; else if (type.StartsWith("uri", StringComparison.Ordinal)) tag = 6; else if (type.StartsWith("dns", StringComparison.Ordinal)) tag = 2; else if (type.StartsWith("rid", StringComparison.Ordinal)) tag = 8; else if (type.StartsWith("ip", StringComparison.Ordinal)) tag = 7; else if (type.StartsWith("dirname", StringComparison.Ordinal)) {
					throw new CodecException(type + " not supported.");
				} else if (type.StartsWith("othername", StringComparison.Ordinal)) throw new CodecException(type + " not supported."); else throw new CodecException(type + " not supported.");
				// Setting bit 128 marks the tag as context-specific, as GeneralName choices
				// require. For example, dns becomes 2 | 128 = 130.
				element.SetTagNumber(tag | 128);
				list.AddChild(element);
			}

			return list;
		}

		/// <summary>
		/// The reverse of ParseSubjectAltNames. It decodes the extension bytes and joins the names
		/// as "prefix:value" with commas.
		/// </summary>
		public static String FormatSubjectAltNames(byte[] data) {
			ExtensionList list = new ExtensionList();
			list.Decode(data);
			String result = "";
			for (int i = 0; i < list.ChildCount(); i++) {
				// The cast assumes every decoded child is a GeneralName4. Any other child type
				// throws InvalidCastException.
				GeneralName4 name = (GeneralName4) list.GetChild(i);
				// Names whose TextValue is null are skipped entirely, and they add no comma
				// either.
				if (name.TextValue != null) {
					if (result.Length > 0) {
						result += ",";
					}

					switch (name.TagNumber) {
						// Tag 0 is written with no prefix, and tag 4 gets "dirname:" even though
						// parsing rejects that type. Any tag not listed here throws.
						case 0:
							break;
						case 1:
							result += "email:";
							break;
						case 2:
							result += "dns:";
							break;
						case 4:
							result += "dirname:";
							break;
						case 6:
							result += "uri:";
							break;
						case 7:
							result += "ip:";
							break;
						case 8:
							result += "rid:";
							break;
						default:
							throw new CodecException("SubjectAltName type is not supported.");
					}

					result += name.TextValue;
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the bit length of the unsigned big-endian number, rounded up to a whole byte.
		/// For example, 2047 bits gives (2047 + 7) / 8 = 256 and 256 * 8 = 2048, and 9 bits gives
		/// 16.
		/// </summary>
		public static int ComputeKeyBitSize(byte[] data) {
			int bits = new BigNumber4(1, data).GetBitLength();
			return ((bits + 7) / 8) * 8;
		}

		/// <summary>
		/// Chooses the size rule from the runtime type of the key element. For RSA it is the
		/// modulus width, for DSA the width of the first domain parameter, and for a BIT STRING key
		/// the curve's size. Any other type gives 0.
		/// </summary>
		public static int GetPublicKeySize(SubjectPublicKeyInfo4 info) {
			Asn1Element key = info.Key;
			if (key is PublicKeyPairSequence) {
				return ComputeKeyBitSize(((PublicKeyPairSequence) key).First.content);
			} else if (key is Asn1OctetString2) {
				IntegerTriple dsaParameters = new IntegerTriple();
				// The DSA parameters come from the algorithm's parameters node, which is
				// re-decoded as an IntegerTriple. The first value is measured.
				dsaParameters.Decode(info.Algorithm.parametersNode.GetEncodedBytes());
				return ComputeKeyBitSize(dsaParameters.FirstValue.content);
			} else if (key is Asn1BitString) {
				Asn1Element parameters = info.Algorithm.parametersNode;
				String oid;
				// When the parameters node is marked constructed, its OID names the curve.
				// Otherwise the algorithm identifier's own OID is used.
				if (parameters.constructed) oid = ((Asn1ObjectIdentifier) parameters).oid; else {
					parameters = info.Algorithm.algorithmIdentifier;
					oid = ((Asn1ObjectIdentifier) parameters).oid;
				}

				return EcParams.KeySizeOf(EcParams.FindCurveId(oid));
			} else return 0;
		}

		/// <summary>
		/// Maps the algorithm OID to a short name. The RSASSA-PSS OID (…1.1.10) is also reported as
		/// RSA_RSA, Ed25519 and Ed448 both become EdDSA, and anything unrecognized becomes "".
		/// </summary>
		public static String GetKeyAlgorithmName(SubjectPublicKeyInfo4 info) {
			String oid = info.Algorithm.algorithmIdentifier.oid;
			if (oid.Equals("1.2.840.113549.1.1.1") || oid.Equals("1.2.840.113549.1.1.10")) {
				return "RSA_RSA";
			} else if (oid.Equals("1.2.840.10040.4.1")) {
				return "X957_DSA";
			} else if (oid.Equals("1.2.840.10045.2.1")) {
				return "IdEcPublicKey";
			} else if (oid.Equals("1.3.101.112") || oid.Equals("1.3.101.113")) {
				return "EdDSA";
			} else {
				return "";
			}
		}

		/// <summary>
		/// In FIPS mode the factory is opened by name from the "BCFIPS" provider instead of the
		/// default lookup. Any failure is rethrown as a CryptographicException that carries only
		/// the original message.
		/// </summary>
		public static KeyAlgorithm OpenAsymmetricProvider(String algorithm) {
			try {
				if (CryptoProviderFactory.IsFipsMode()) return KeyAlgorithm.CreateNamed(algorithm, "BCFIPS");
				return KeyAlgorithm.Create(algorithm);
			} catch (Exception ex) {
				throw new System.Security.Cryptography.CryptographicException(ex.Message);
			}
		}

		/// <summary>
		/// Builds a usable public key object using the same type dispatch as GetPublicKeySize.
		/// Every failure inside a branch becomes CodecException 280 with a generic message.
		/// </summary>
		public static IEncodable ParsePublicKey(SubjectPublicKeyInfo4 info) {
			IEncodable result = null;
			Asn1Element key = info.Key;
			if (key is PublicKeyPairSequence) {
				try {
					KeyAlgorithm factory = OpenAsymmetricProvider("RSA");
					// Sign 1 makes both numbers positive. The content bytes are read as unsigned
					// big-endian.
					BigNumber4 modulus = new BigNumber4(1, ((PublicKeyPairSequence) key).First.content);
					BigNumber4 exponent = new BigNumber4(1, ((PublicKeyPairSequence) key).Second.content);
					result = factory.CreatePublicKey(new RsaPublicKeySpec(modulus, exponent));
				} catch (Exception) {
					String text = "Could not validate key data.";
					throw new CodecException(280, text);
				}
			} else if (key is Asn1OctetString2) {
				try {
					IntegerTriple dsaParameters = new IntegerTriple();
					dsaParameters.Decode(info.Algorithm.parametersNode.GetEncodedBytes());
					// For DSA the OCTET STRING content is the public value Y. P, Q and G come from
					// the decoded algorithm parameters, in that order.
					BigNumber4 publicValue = new BigNumber4(1, ((Asn1OctetString2) key).content);
					BigNumber4 prime = new BigNumber4(1, dsaParameters.FirstValue.content);
					BigNumber4 subPrime = new BigNumber4(1, dsaParameters.SecondValue.content);
					BigNumber4 generator = new BigNumber4(1, dsaParameters.ThirdValue.content);
					global::DsaPublicKeySpec spec = new DsaPublicKeySpec(publicValue, prime, subPrime, generator);
					KeyAlgorithm factory = OpenAsymmetricProvider("DSA");
					result = factory.CreatePublicKey(spec);
				} catch (Exception) {
					String text = "Could not validate key data.";
					throw new CodecException(280, text);
				}
			} else if (key is Asn1BitString) {
				try {
					String oid = "";
					Asn1Element parameters = info.Algorithm.parametersNode;

					if (parameters.constructed) oid = ((Asn1ObjectIdentifier) parameters).oid;
					else {
						parameters = info.Algorithm.algorithmIdentifier;
						oid = ((Asn1ObjectIdentifier) parameters).oid;
					}
					int curve = EcParams.FindCurveId(oid);
					// The Ed25519, Ed448, X25519 and X448 OIDs keep the raw key bytes with an
					// EdDsaAlgorithm. Every other curve OID is treated as a Weierstrass point.
					if (oid.Equals("1.3.101.112") || oid.Equals("1.3.101.113") || oid.Equals("1.3.101.110") ||
					    oid.Equals("1.3.101.111")) {
						EdDsaAlgorithm algorithm = new EdDsaAlgorithm(curve);
						result = new CipherText(key.content, algorithm);
					} else {
						EcDomainParameters domain = EcKeyData.GetCurve(curve);
						// The content goes through TrimLeadingZero before SetPublicPoint splits it
						// into publicX and publicY. Those coordinates and the curve domain then
						// build the result.
						byte[] point = CryptoHelpers.TrimLeadingZero(key.content);
						EcParams ecKey = new EcParams();
						ecKey.SelectCurve(oid);
						ecKey.SetPublicPoint(point);
						result = new SealedMessage(new BigNumber4(1, ecKey.publicX), new BigNumber4(1, ecKey.publicY), domain, oid);
					}
				} catch (Exception) {
					String text = "Could not validate key data.";
					throw new CodecException(280, text);
				}
			}

			else {
				// A key element that is none of the three known types is rejected with the same
				// code 280.
				throw new CodecException(280, "Unrecognized public key format.");
			}
			return result;
		}

		/// <summary>
		/// Re-encodes the whole SubjectPublicKeyInfo and labels it "PUBLIC KEY".
		/// </summary>
		public static String PublicKeyToPem(SubjectPublicKeyInfo4 info) {
			return StringUtil.FromUtf8(StringUtil.ToPem(info.GetEncodedBytes(), "PUBLIC KEY"));
		}

		/// <summary>
		/// Collects extensions only from attributes whose OID is the PKCS#9 extensionRequest
		/// (1.2.840.113549.1.9.14). Other attributes are ignored here.
		/// </summary>
		public static Extensions ParseCsrExtensions(SetOfAttributeValues attributes) {
			Extensions extensions = new Extensions();

			for(int i = 0; i < attributes.ChildCount(); i++)
			{
				AttributeSequence attribute = (AttributeSequence) attributes.GetChild(i);
				String oid = attribute.versionPrimitive.oid;
				// These same attributes are the ones FormatCsrAttributes leaves out, so the two
				// methods together cover every attribute once.
				if (!oid.Equals("1.2.840.113549.1.9.14")) {
					continue;
				}

				Asn1Element value = attribute.attrValues.GetChild(0);
				AsnCodec reader = new AsnCodec(value.content);

				// This loop has no bound. It ends only when reading the j-th child throws, which
				// marks the end of the extension list.
				for (int j = 0; ; j++) {
					AsnCodec entry;

					try {
						entry = reader.ReadSubReader(j);
					} catch (Exception){

						break;
					}

					String extensionOid = entry.ReadOidStringAt(0);
					AsnCodec extensionValue;
					AsnCodec criticalValue = null;
					// An extension with three children is OID, critical flag, value. Reading index
					// 2 first means a two-child extension falls into the catch, where index 1 is
					// the value and criticalValue stays null.
					try {
						extensionValue = entry.ReadSubReader(2);
						criticalValue = entry.ReadSubReader(1);
					} catch (Exception) {
						extensionValue = entry.ReadSubReader(1);
					}
					Extension2 extension = new Extension2();
					extension.Identifier.oid = extensionOid;
					extension.Value.content = extensionValue.Data;
					// The constructed flag is reused as a marker that a critical field was
					// present. ToExtensionList checks it before reading the flag's byte.
					extension.Critical.constructed = criticalValue != null;
					if (criticalValue != null) extension.Critical.content = criticalValue.Data;
					extensions.AddChild(extension);
				}
			}

			return extensions;
		}

		/// <summary>
		/// Lists each attribute other than extensionRequest as its OID, followed by a hex dump of
		/// its first value, indented four more spaces.
		/// </summary>
		public static String FormatCsrAttributes(String prefix, SetOfAttributeValues attributes) {
			String str = "";
			for (int i = 0; i < attributes.ChildCount(); i++) {
				AttributeSequence attribute = (AttributeSequence) attributes.GetChild(i);
				String oid = attribute.versionPrimitive.oid;
				if (!oid.Equals("1.2.840.113549.1.9.14")) {
					str = str + prefix + oid + ":\n";
					Asn1Element element = attribute.attrValues.GetChild(0);
					str += FormatHex(element.content, prefix + "    ", ":", false, 16, "\n");
				}
			}

			return str;
		}

		/// <summary>
		/// Converts decoded Extension2 entries into Envelope items of OID, value bytes and critical
		/// flag.
		/// </summary>
		public static ObjectList2 ToExtensionList(Extensions sequence) {
			ObjectList2 list = new ObjectList2();
			for (int i = 0; i < sequence.ChildCount(); i++) {
				Extension2 extension = (Extension2)sequence.GetChild(i);
				// An extension is critical only if the flag was present and its first content byte
				// is non-zero. An absent flag counts as not critical.
				list.Add(new Envelope(extension.Identifier.oid, extension.Value.content, extension.Critical.IsConstructed() && extension.Critical.content[0] != 0));
			}

			return list;
		}

		/// <summary>
		/// Produces a text report under one "Requested Extension:" header. An empty list produces
		/// "", with no header.
		/// </summary>
		public static String FormatExtensions(String prefix, ObjectList2 list) {
			if (list.Count == 0) return "";
			String str = prefix + "Requested Extension:\n";
			String str2 = prefix + "    ";
			String str3 = prefix + "        ";
			for (int i = 0; i < list.Count; i++) {
				Envelope extension = (Envelope) list[i];
				if (extension.GetName().Equals("2.5.29.14")) {
					str = str + str2 + "X509v3 Subject Key Identifier:\n";
				} else if (extension.GetName().Equals("2.5.29.15")) {
					str = str + str2 + "X509v3 Key Usage:\n";
				}
				else {
					if (extension.GetName().Equals("2.5.29.17")) {
						str = str + str2 + "X509 Subject Alternative Name:\n";
						// Subject alternative names are decoded into readable text, and continue
						// skips the hex dump every other extension gets.
						str = str + str3 + FormatSubjectAltNames(extension.GetData()) + "\n";
						continue;
					} else if (extension.GetName().Equals("2.5.29.19")) {
						str = str + str2 + "X509v3 Basic Constraints:\n";
					} else if (extension.GetName().Equals("2.5.29.31")) {
						str = str + str2 + "X509v3 CRL Distribution Points:\n";
					} else if (extension.GetName().Equals("2.5.29.32")) {
						str = str + str2 + "X509v3 Certificate Policies:\n";
					} else if (extension.GetName().Equals("2.5.29.35")) {
						str = str + str2 + "X509v3 Authority Key Identifier:\n";
					} else if (extension.GetName().Equals("2.5.29.37")) {
						str = str + str2 + "X509v3 Extended Key Usage:\n";
					}
					else {
						// Extensions without a known label are listed by their raw OID.
						str = str + str2 + extension.GetName() + ":\n";
					}
				}

				str += FormatHex(extension.GetData(), str3, ":", false, 16, "\n");
			}

			return str;
		}

		/// <summary>
		/// Decodes an extended key usage list and joins its OIDs with ", ". Null or empty input
		/// gives "".
		/// </summary>
		public static String FormatPurposeOids(byte[] data) {
			if (data == null || data.Length == 0) return "";
			String result = "";
			KeyPurposeIdList list = new KeyPurposeIdList();
			list.Decode(data);
			for (int i = 0; i < list.ChildCount(); i++) {
				result = result + (result.Length > 0 ? ", " : "") + ((Asn1ObjectIdentifier) list.GetChild(i)).oid;
			}

			return result;
		}

		/// <summary>
		/// Splits on commas, trims each entry, and stores it as an OID without checking its form
		/// here.
		/// </summary>
		public static byte[] ParsePurposeOids(String purposes) {
			KeyPurposeIdList list = new KeyPurposeIdList();
			String[] entries = StringUtil.SplitText(purposes, ",");
			for (int i = 0; i < entries.Length; i++) {
				String entry = entries[i].Trim();
				Asn1ObjectIdentifier oid = new Asn1ObjectIdentifier();
				oid.oid = entry;
				list.AddChild(oid);
			}

			return list.GetEncodedBytes();
		}

		/// <summary>
		/// Decodes a BIT STRING and keeps only the low eight bits of the integer read from its
		/// content. For example, a value of 0x0186 becomes 0x86. Empty input gives 0.
		/// </summary>
		public static int DecodeKeyUsage(byte[] data) {
			if (data == null || data.Length == 0) return 0;
			Asn1BitString bits = new Asn1BitString();
			bits.Decode(data);
			int value = StringUtil.ReadBigEndianInt(bits.content, 0, bits.content.Length);
			return value & 255;
		}

		/// <summary>
		/// Names are matched without regard to case against KeyUsageNames, and the bit at the same
		/// index is OR-ed in. Unknown names are ignored and repeats have no effect.
		/// </summary>
		public static int ParseKeyUsageFlags(String usages) {
			int flags = 0;
			String[] entries = StringUtil.SplitText(usages, ",");
			for (int i = 0; i < entries.Length; i++) {
				String entry = entries[i].Trim();
				for (int n = 0; n < KeyUsageNames.Length; n++) {
					if (StringUtil.EqualsNoCase(entry, KeyUsageNames[n])) {
						flags |= KeyUsageBits[n];
					}
				}
			}

			return flags;
		}

		public static String FormatKeyUsageFlags(int flags) {
			if (flags == 0) return "";
			String result = "";
			for (int i = 0; i < KeyUsageBits.Length; i++) {
				// A name is printed only when all bits of its table entry are set in flags.
				if ((flags & KeyUsageBits[i]) == KeyUsageBits[i]) {
					if (result.Length > 0) result += ", ";
					result += KeyUsageNames[i];
				}

				// Each table bit is cleared whether or not it matched. Whatever remains after the
				// loop is bits no entry covers.
				flags &= ~KeyUsageBits[i];
			}

			// Leftover bits are shown as four hex digits after "Other Purposes:", so no set bit is
			// silently dropped.
			if (flags != 0) {
				if (result.Length > 0) result += ", ";
				result = result + "Other Purposes: " + StringUtil.HexDigits(flags, 4);
			}

			return result;
		}

		/// <summary>
		/// Reads a whole file into memory in 64 KiB chunks. It returns the shared empty array when
		/// the path fails the IsValidFormat check, and throws CodecException 305 naming the file on
		/// any read error.
		/// </summary>
		public static byte[] ReadFileBytes2(String path) {
			LocalFileInfo file = new LocalFileInfo(path);
			if (!NetHelpers.IsValidFormat(path)) return CryptoProviderBase.emptyBytes;
			ByteBuffer3 buffer = new ByteBuffer3();
			byte[] chunk = new byte[65536];
			int count = 0;
			FileChunkReader reader = null;
			try {
				reader = new FileChunkReader(file);
				// The loop stops on the first read that returns zero or less.
				while ((count = reader.ReadInto(chunk)) > 0) {
					buffer.Write(chunk, 0, count);
				}

				reader.CloseContent();
			} catch (Exception) {
				throw new CodecException(305, "Could not read file (" + file.GetFileName() + ").");
			} finally {
				// CloseContent runs here even after the successful close in the try block, so on
				// success it runs a second time. Exceptions thrown by it here are ignored.
				if (reader != null) {
					try {
						reader.CloseContent();
					} catch (Exception) {
					}
				}
			}

			return buffer.ToBytes();
		}

		/// <summary>
		/// Accepts a file path or the request text itself. It verifies the signature before
		/// building the certificate, and fills description[0] with a readable report when a
		/// non-empty array is passed.
		/// </summary>
		public static Certificate2 ParseCertificateRequest(String request, String[] description) {

			Certificate2 certificate = null;
			// A value that passes IsValidFormat is treated as a file path, and the file's bytes
			// are decoded as UTF-8 into the request text.
			if (NetHelpers.IsValidFormat(request)) {
				try {
					request = StringUtil.DecodeUtf8Bytes(ReadFileBytes2(request));
				} catch (Exception ex) {
					throw new CodecException(303, "Failed to open CSR file. (Error: " + CodecException.FormatMessage(ex) + ")");
				}
			}

			// The "NEW CERTIFICATE REQUEST" PEM label is tried first, then "CERTIFICATE REQUEST".
			// If neither block is found, the string's own UTF-8 bytes are decoded directly.
			byte[] array = GetPemBlockBytes(request, "NEW CERTIFICATE REQUEST");
			if (array == null)
				array = GetPemBlockBytes(request, "CERTIFICATE REQUEST");
			if (array == null)
				array = StringUtil.Utf8Bytes(request);

			CertificateRequest2 csr = new CertificateRequest2();
			try {
				csr.Decode(array);
			} catch (Exception ex) {
				throw new CodecException(0, "Failed to parse CSR ASN.1 data. (Error: " + CodecException.FormatMessage(ex) + ")");
			}

			try {
				// The signed bytes are the first element inside the request's outer SEQUENCE,
				// including its tag and length. Skipping one element and slicing up to the reader
				// position gives exactly those bytes.
				AsnCodec reader = new AsnCodec(array);
				byte[] info = reader.ReadBytesAt(0);
				reader = new AsnCodec(info);
				reader.SkipElements(1);
				byte[] signedBytes = StringUtil.SliceBytes(info, 0, reader.GetPosition());
				CryptoEngine engine = new CryptoEngine();
				object keyParameters = ToPublicParameters(csr.Info.PublicKey);
				// The hash algorithm comes from the signature algorithm OID, and the same name is
				// passed to the verifier.
				String hashName = HashNameFromOid(csr.SignatureAlgorithm.algorithmIdentifier.oid);
				byte[] hash = CryptoEngine.ComputeHash(hashName, signedBytes);
				// Only RSA and DSA parameter objects reach a verify call. A failed check throws,
				// and the catch below reports it with code 0.
				if (keyParameters is RSAParameters) {
					engine.InitializeRsa((RSAParameters)keyParameters);
					if (!engine.VerifyRsa(CryptoHelpers.TrimLeadingZero(csr.SignatureValue.content), hash, hashName))
						throw new Exception("Verify Failed.");
				} else if (keyParameters is DSAParameters) {
					engine.InitializeDsa((DSAParameters)keyParameters);
					if (!engine.VerifyDsa(CryptoHelpers.TrimLeadingZero(csr.SignatureValue.content), hash, hashName))
						throw new Exception("Verify Failed.");
				}
			} catch (Exception ex) {
				throw new CodecException(0, "Failed to verify CSR signature. (Error: " + CodecException.FormatMessage(ex) + ")");
			}

			// The certificate is seeded with the request's public key as PEM, and the setters that
			// follow copy fields from the decoded request.
			certificate = new Certificate2(StringUtil.Utf8Bytes(PublicKeyToPem(csr.Info.PublicKey)));
			certificate.GetCertData().Wp(true);
			certificate.GetCertData().WW((csr.Info.Version.value.ToString() ?? ""));
			certificate.GetCertData().o(SignatureNameFromOid(csr.SignatureAlgorithm.algorithmIdentifier.oid));
			certificate.GetCertData().f(EncodeBase64(csr.Info.Subject.innerSequence));
			certificate.GetCertData().D(EncodeBase64Wrapped(csr.Info.Subject.innerSequence, true));
			ObjectList2 extensions = ToExtensionList(ParseCsrExtensions(csr.Info.Attributes));
			certificate.GetCertData().J(extensions);
			if (description != null && description.Length > 0) {
				string text = "Certificate Request:\n    Data:\n        Version: {0} (0x{1})\n        Subject: {2}\n        Subject Public Key Info:\n            Public Key Algorithm: {3}\n                Public-Key: ({4} bit)\n" + DescribePublicKey(csr.Info.PublicKey, "                ", 16, "\n") + "        Attributes:\n" + FormatExtensions("        ", extensions) + FormatCsrAttributes("        ", csr.Info.Attributes) + "    Signature Algorithm: {5}\n" + FormatHex(csr.SignatureValue.content, "         ", ":", false, 16, "\n");
				// The placeholders are filled with string Replace, not string.Format, so the
				// literal text and hex dumps already joined into the template are left as they
				// are.
				description[0] = text.Replace("{0}", certificate.GetPublicKeyHash()).Replace("{1}", StringUtil.IntToText(csr.Info.Version.value)).Replace("{2}", certificate.GetSubjectName())
					.Replace("{3}", certificate.GetKeyAlgorithmName() + " (" + csr.Info.PublicKey.Algorithm.algorithmIdentifier.oid + ")").Replace("{4}", certificate.GetKeySize().ToString() ?? "")
					.Replace("{5}", certificate.GetSerialNumber() + " (" + csr.SignatureAlgorithm.algorithmIdentifier.oid + ")");
			}

			return certificate;
		}
	}
}
