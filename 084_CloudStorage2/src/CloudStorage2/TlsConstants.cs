/*
 * Static helpers and constants for the TLS code: byte-array concatenation, display names for alert
 * codes, two-way maps between signature scheme names and ids and between group names and ids, and
 * the hash name and key size tied to an id. It also holds the UTF-8 labels and marker bytes used
 * by the handshake code. Name lookups compare case-insensitively through StringUtil.EqualsNoCase
 * and throw CodecException for an unknown name. Id lookups either throw or return a fallback
 * string, depending on the method.
 */
using System;

namespace CloudStorage2 {

	internal sealed class TlsConstants
	{
		internal static byte[] ConcatBytes(byte[] first, byte[] second)
		{
			// When one side is empty, the other array itself is returned without copying, so
			// writing to the result also changes that input. A null argument throws on the Length
			// access.
			if (second.Length == 0)
			{
				return first;
			}
			if (first.Length == 0)
			{
				return second;
			}
			byte[] array = new byte[first.Length + second.Length];
			Array.Copy(first, 0, array, 0, first.Length);
			Array.Copy(second, 0, array, first.Length, second.Length);
			return array;
		}

		internal static byte[] ConcatThreeBytes(byte[] first, byte[] second, byte[] third)
		{
			// Unlike ConcatBytes, this always allocates and copies, even when some of the inputs
			// are empty.
			byte[] array = new byte[first.Length + second.Length + third.Length];
			Array.Copy(first, 0, array, 0, first.Length);
			Array.Copy(second, 0, array, first.Length, second.Length);
			Array.Copy(third, 0, array, first.Length + second.Length, third.Length);
			return array;
		}

		internal static string GetAlertName(int alert, bool tls13)
		{
			// Because == binds tighter than &, this reads as (alert == 1) & tls13, and both
			// operands are always evaluated. Alert 1 outside TLS 1.3 falls through to the switch,
			// which has no case for it.
			if (1 == alert & tls13)
			{
				return "ENDOFEARLYDATA";
			}
			switch (alert)
			{
				case 0:
					return "CLOSE_NOTIFY";
				case 10:
					return "UNEXPECTED_MESSAGE";
				case 20:
					return "BAD_RECORD_MAC";
				case 21:
					return "DECRYPTION_FAILED";
				case 22:
					return "RECORD_OVERFLOW";
				case 30:
					return "DECOMPRESSION_FAILURE";
				case 40:
					return "HANDSHAKE_FAILURE";
				case 41:
					return "NO_CERTIFICATE_RESERVED";
				case 42:
					return "BAD_CERTIFICATE";
				case 43:
					return "UNSUPPORTED_CERTIFICATE";
				case 44:
					return "CERTIFICATE_REVOKED";
				case 45:
					return "CERTIFICATE_EXPIRED";
				case 46:
					return "CERTIFICATE_UNKNOWN";
				case 47:
					return "ILLEGAL_PARAMETER";
				case 48:
					return "UNKNOWN_CA";
				case 49:
					return "ACCESS_DENIED";
				case 50:
					return "DECODE_ERROR";
				case 51:
					return "DECRYPT_ERROR";
				case 60:
					return "EXPORT_RESTRICTION_RESERVED";
				case 70:
					return "PROTOCOL_VERSION";
				case 71:
					return "INSUFFICIENT_SECURITY";
				case 80:
					return "INTERNAL_ERROR";
				case 90:
					return "USER_CANCELED";
				case 100:
					return "NO_RENEGOTIATION";
				case 109:
					return "MISSING_EXTENSION";
				case 110:
					return "UNSUPPORTED_EXTENSION";
				case 111:
					return "CERTIFICATE_UNOBTAINABLE_RESERVED";
				case 112:
					return "UNRECOGNIZED NAME";
				case 113:
					return "BAD_CERTIFICATE_STATUS_RESPONSE";
				case 114:
					return "BAD_CERTIFICATE_HASH_VALUE_RESERVED";
				case 115:
					return "UNKNOWN_PSK_IDENTITY";
				case 116:
					return "CERTIFICATE_REQUIRED";
				case 120:
					return "NO_APPLICATION_PROTOCOL";
			}
			// Any code not listed above returns this fixed text instead of throwing.
			return "UNKOWN_ALERT";
		}

		internal static bool IsRecordContentType(byte type)
		{
			// Accepts the inclusive range 20 through 23, so exactly four type values pass.
			return type >= 20 && type <= 23;
		}
		
		/// <summary>
		/// Covers eleven names, each mapped to one id. GetSignatureSchemeName is the inverse for
		/// the same eleven ids.
		/// </summary>
		internal static int GetSignatureSchemeId(string name)
		{
			if (StringUtil.EqualsNoCase(name, "rsa_pkcs1_sha256"))
			{
				return 1025;
			}
			if (StringUtil.EqualsNoCase(name, "rsa_pkcs1_sha384"))
			{
				return 1281;
			}
			if (StringUtil.EqualsNoCase(name, "rsa_pkcs1_sha512"))
			{
				return 1537;
			}
			if (StringUtil.EqualsNoCase(name, "ecdsa_secp256r1_sha256"))
			{
				return 1027;
			}
			if (StringUtil.EqualsNoCase(name, "ecdsa_secp384r1_sha384"))
			{
				return 1283;
			}
			if (StringUtil.EqualsNoCase(name, "ecdsa_secp521r1_sha512"))
			{
				return 1539;
			}
			if (StringUtil.EqualsNoCase(name, "rsa_pss_sha256"))
			{
				return 2052;
			}
			if (StringUtil.EqualsNoCase(name, "rsa_pss_sha384"))
			{
				return 2053;
			}
			if (StringUtil.EqualsNoCase(name, "rsa_pss_sha512"))
			{
				return 2054;
			}
			if (StringUtil.EqualsNoCase(name, "ed25519"))
			{
				return 2055;
			}
			if (StringUtil.EqualsNoCase(name, "ed448"))
			{
				return 2056;
			}
			throw new CodecException("Not supported signature scheme:" + name);
		}

		internal static string GetSignatureSchemeName(int scheme)
		{
			if (scheme == 1025)
			{
				return "rsa_pkcs1_sha256";
			}
			if (scheme == 1281)
			{
				return "rsa_pkcs1_sha384";
			}
			if (scheme == 1537)
			{
				return "rsa_pkcs1_sha512";
			}
			if (scheme == 1027)
			{
				return "ecdsa_secp256r1_sha256";
			}
			if (scheme == 1283)
			{
				return "ecdsa_secp384r1_sha384";
			}
			if (scheme == 1539)
			{
				return "ecdsa_secp521r1_sha512";
			}
			if (scheme == 2052)
			{
				return "rsa_pss_sha256";
			}
			if (scheme == 2053)
			{
				return "rsa_pss_sha384";
			}
			if (scheme == 2054)
			{
				return "rsa_pss_sha512";
			}
			if (scheme == 2055)
			{
				return "ed25519";
			}
			if (scheme == 2056)
			{
				return "ed448";
			}
			// An unknown id returns its decimal digits instead of throwing; for example, 513 gives
			// "513".
			return scheme.ToString() + "";
		}

		internal static string GetSignatureHashName(int scheme)
		{
			// Unlike GetSignatureSchemeName, this throws on unknown ids. It also accepts 2057 to
			// 2059 and the SHA1 ids 513 and 515, none of which have names there.
			string text = "";
			switch (scheme)
			{
				case 1025:
					text = "SHA256";
					break;
				case 1281:
					text = "SHA384";
					break;
				case 1537:
					text = "SHA512";
					break;
				case 1027:
					text = "SHA256";
					break;
				case 1283:
					text = "SHA384";
					break;
				case 1539:
					text = "SHA512";
					break;
				case 2052:
				case 2057:
					text = "SHA256";
					break;
				case 2053:
				case 2058:
					text = "SHA384";
					break;
				case 2054:
				case 2059:
					text = "SHA512";
					break;
				// The two schemes 2055 and 2056 get no hash name; ComputeCertificateVerifyHash
				// tests for these ids and returns before it would use the result.
				case 2055:
				case 2056:
					text = "";
					break;
				case 513:
					text = "SHA1";
					break;
				case 515:
					text = "SHA1";
					break;
				default:
					throw new CodecException("Unknown signature scheme:" + scheme.ToString());
			}
			return text;
		}

		/// <summary>
		/// Covers ten names across two families: ids 256 to 260 and ids 23 to 25, 29 and 30.
		/// </summary>
		internal static int GetGroupId(string name)
		{
			if (StringUtil.EqualsNoCase(name, "ffdhe_2048"))
			{
				return 256;
			}
			if (StringUtil.EqualsNoCase(name, "ffdhe_3072"))
			{
				return 257;
			}
			if (StringUtil.EqualsNoCase(name, "ffdhe_4096"))
			{
				return 258;
			}
			if (StringUtil.EqualsNoCase(name, "ffdhe_6144"))
			{
				return 259;
			}
			if (StringUtil.EqualsNoCase(name, "ffdhe_8192"))
			{
				return 260;
			}
			if (StringUtil.EqualsNoCase(name, "ecdhe_secp256r1"))
			{
				return 23;
			}
			if (StringUtil.EqualsNoCase(name, "ecdhe_secp384r1"))
			{
				return 24;
			}
			if (StringUtil.EqualsNoCase(name, "ecdhe_secp521r1"))
			{
				return 25;
			}
			if (StringUtil.EqualsNoCase(name, "ecdhe_x25519"))
			{
				return 29;
			}
			if (StringUtil.EqualsNoCase(name, "ecdhe_x448"))
			{
				return 30;
			}
			throw new CodecException("Not supported group:" + name);
		}

		internal static string GetGroupName(int id)
		{
			if (id == 256)
			{
				return "ffdhe_2048";
			}
			if (id == 257)
			{
				return "ffdhe_3072";
			}
			if (id == 258)
			{
				return "ffdhe_4096";
			}
			if (id == 259)
			{
				return "ffdhe_6144";
			}
			if (id == 260)
			{
				return "ffdhe_8192";
			}
			if (id == 23)
			{
				return "ecdhe_secp256r1";
			}
			if (id == 24)
			{
				return "ecdhe_secp384r1";
			}
			if (id == 25)
			{
				return "ecdhe_secp521r1";
			}
			if (id == 29)
			{
				return "ecdhe_x25519";
			}
			if (id == 30)
			{
				return "ecdhe_x448";
			}
			// An unknown id returns a descriptive message in place of a name, so callers only
			// learn of the failure by reading the text.
			return "Unknown group name for id: " + id.ToString();
		}

		/// <summary>
		/// Returns bit sizes only for ids 256 to 260 and 23 to 25. Ids 29 and 30 are accepted by
		/// GetGroupId and GetGroupName but throw here.
		/// </summary>
		internal static int GetGroupKeySize(int id)
		{
			if (id == 256)
			{
				return 2048;
			}
			if (id == 257)
			{
				return 3072;
			}
			if (id == 258)
			{
				return 4096;
			}
			if (id == 259)
			{
				return 6144;
			}
			if (id == 260)
			{
				return 8192;
			}
			if (id == 23)
			{
				return 256;
			}
			if (id == 24)
			{
				return 384;
			}
			if (id == 25)
			{
				return 521;
			}
			throw new CodecException("Not supported gid:" + id.ToString());
		}

		public static byte[] AsteriskLabel = StringUtil.EncodeUtf8("*");

		/// <summary>
		/// Each label is the UTF-8 bytes of its text, built once when the type is initialized. The
		/// array is shared by every caller.
		/// </summary>
		public static byte[] MasterSecretLabel = StringUtil.Utf8Bytes("master secret");

		public static byte[] ExtendedMasterSecretLabel = StringUtil.Utf8Bytes("extended master secret");

		/// <summary>
		/// GetFinishedLabel returns these two labels for every version except SSL 3.0.
		/// </summary>
		public static byte[] ClientFinishedLabel = StringUtil.Utf8Bytes("client finished");

		public static byte[] ServerFinishedLabel = StringUtil.Utf8Bytes("server finished");

		public static byte[] KeyExpansionLabel = StringUtil.Utf8Bytes("key expansion");

		public static byte[] ClientWriteKeyLabel = StringUtil.Utf8Bytes("client write key");

		public static byte[] ServerWriteKeyLabel = StringUtil.Utf8Bytes("server write key");

		public static byte[] IvBlockLabel = StringUtil.Utf8Bytes("IV block");

		/// <summary>
		/// GetFinishedLabel uses these four-byte tags instead of the finished labels when the
		/// version is SSL 3.0.
		/// </summary>
		public static byte[] ClientTag = StringUtil.Utf8Bytes("CLNT");

		public static byte[] ServerTag = StringUtil.Utf8Bytes("SRVR");

		public static uint NullVersionValue = 0u;

		public static uint DefaultSecureVersion = 2148204801u;

		public static uint DefaultSecureVersionAlt = 2148204809u;

		public static byte[] ExternalPskBinderKeyLabel = StringUtil.Utf8Bytes("external psk binder key");

		public static byte[] ResumptionPskBinderKeyLabel = StringUtil.Utf8Bytes("resumption psk binder key");

		public static byte[] ClientEarlyTrafficLabel = StringUtil.Utf8Bytes("client early traffic secret");

		public static byte[] EarlyExporterLabel = StringUtil.Utf8Bytes("early exporter master secret");

		public static byte[] ExporterMasterSecretLabel = StringUtil.Utf8Bytes("exporter master secret");

		public static byte[] ResumptionMasterSecretLabel = StringUtil.Utf8Bytes("resumption master secret");

		public static byte[] FinishedLabel = StringUtil.Utf8Bytes("finished");

		/// <summary>
		/// ComputeCertificateVerifyHash writes one of these two labels after its 64 bytes of
		/// padding, choosing by IsClient and the own flag.
		/// </summary>
		public static byte[] ServerCertificateVerifyLabel = StringUtil.Utf8Bytes("TLS 1.3, server CertificateVerify");

		public static byte[] ClientCertificateVerifyLabel = StringUtil.Utf8Bytes("TLS 1.3, client CertificateVerify");

		public static byte[] ClientHandshakeTrafficLabel = StringUtil.Utf8Bytes("c hs traffic");

		public static byte[] ServerHandshakeTrafficLabel = StringUtil.Utf8Bytes("s hs traffic");

		public static byte[] ClientAppTrafficLabel = StringUtil.Utf8Bytes("c ap traffic");

		public static byte[] ServerAppTrafficLabel = StringUtil.Utf8Bytes("s ap traffic");

		public static byte[] DerivedLabel = StringUtil.Utf8Bytes("derived");

		public static byte[] ResumptionLabel = StringUtil.Utf8Bytes("resumption");

		public static byte[] ResumptionBinderLabel = StringUtil.Utf8Bytes("res binder");

		public static byte[] ResumptionMasterLabel = StringUtil.Utf8Bytes("res master");

		public static byte[] EmptyLabel = StringUtil.Utf8Bytes("");

		/// <summary>
		/// Eight bytes that differ from DowngradeTlsv12Marker only in the last byte, which is 1
		/// here and 0 there.
		/// </summary>
		public static byte[] DowngradeTlsv13Marker = new byte[]
		{
			68,
			79,
			87,
			78,
			71,
			82,
			68,
			1
		};

		public static byte[] DowngradeTlsv12Marker = new byte[]
		{
			68,
			79,
			87,
			78,
			71,
			82,
			68,
			0
		};

		public static byte[] EmptyBytes = new byte[0];
	}
}
