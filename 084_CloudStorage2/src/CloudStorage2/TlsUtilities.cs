/*
 * Static helpers and constants for the TLS code: byte-array concatenation, readable names for
 * alert codes, signature schemes and named groups, the hash behind each signature scheme, and the
 * fixed label strings fed to key derivation, Finished and CertificateVerify. The name-to-code
 * lookups throw CryptoException on unknown input, while the code-to-name lookups return a fallback
 * string instead. HandshakeState uses ConcatBytes, SignatureHashName and several labels.
 */
namespace CloudStorage2
{
	
	internal sealed class TlsUtilities
	{		
		/// <summary>
		/// When one side is empty, the other array itself is returned, not a copy, so a caller that
		/// changes the result changes that input; null arguments throw.
		/// </summary>
		internal static byte[] ConcatBytes(byte[] first, byte[] second)
		{
			if (second.Length == 0)
				return first;
			if (first.Length == 0)
				return second;
			byte[] result = new byte[first.Length + second.Length];
			ArrayHelper.ArrayCopy(first, 0, result, 0, first.Length);
			ArrayHelper.ArrayCopy(second, 0, result, first.Length, second.Length);
			return result;
		}
		
		/// <summary>
		/// Always allocates a new array, even when all three inputs are empty.
		/// </summary>
		internal static byte[] ConcatThreeBytes(byte[] first, byte[] second, byte[] third)
		{
			byte[] result = new byte[first.Length + second.Length + third.Length];
			ArrayHelper.ArrayCopy(first, 0, result, 0, first.Length);
			ArrayHelper.ArrayCopy(second, 0, result, first.Length, second.Length);
			ArrayHelper.ArrayCopy(third, 0, result, first.Length + second.Length, third.Length);
			return result;
		}
		
		/// <summary>
		/// == binds tighter than &amp;, so the first test is (alert == 1) &amp; earlyData; code 1
		/// has a name only in that case and otherwise falls to the unknown-alert string.
		/// </summary>
		internal static string AlertName(int alert, bool earlyData)
		{
			if (1 == alert & earlyData)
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
			return "UNKOWN_ALERT";
		}
		
		internal static bool IsRecordContentType(byte contentType)
		{
			// Accepts 20 through 23 inclusive; 19 and 24 return false.
			if (contentType >= 20 && !(contentType > 23))
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Names are compared through ByteArrayHelper.SameIgnoringCase; a name not in the list
		/// throws CryptoException.
		/// </summary>
		internal static int SignatureSchemeFromName(string name)
		{
			if (ByteArrayHelper.SameIgnoringCase(name, "rsa_pkcs1_sha256"))
			{
				return 1025;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "rsa_pkcs1_sha384"))
			{
				return 1281;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "rsa_pkcs1_sha512"))
			{
				return 1537;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "ecdsa_secp256r1_sha256"))
			{
				return 1027;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "ecdsa_secp384r1_sha384"))
			{
				return 1283;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "ecdsa_secp521r1_sha512"))
			{
				return 1539;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "rsa_pss_sha256"))
			{
				return 2052;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "rsa_pss_sha384"))
			{
				return 2053;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "rsa_pss_sha512"))
			{
				return 2054;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "ed25519"))
			{
				return 2055;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "ed448"))
			{
				return 2056;
			}
			else
				throw new CryptoException("Not supported signature scheme:" + name);
		}
		
		/// <summary>
		/// Inverse of SignatureSchemeFromName for the same eleven codes; any other code comes back
		/// as its decimal text, e.g. 513 gives "513", which SignatureSchemeFromName would reject.
		/// </summary>
		internal static string SignatureSchemeName(int scheme)
		{
			if (scheme == 1025)
			{
				return "rsa_pkcs1_sha256";
			}
			else if (scheme == 1281)
			{
				return "rsa_pkcs1_sha384";
			}
			else if (scheme == 1537)
			{
				return "rsa_pkcs1_sha512";
			}
			else if (scheme == 1027)
			{
				return "ecdsa_secp256r1_sha256";
			}
			else if (scheme == 1283)
			{
				return "ecdsa_secp384r1_sha384";
			}
			else if (scheme == 1539)
			{
				return "ecdsa_secp521r1_sha512";
			}
			else if (scheme == 2052)
			{
				return "rsa_pss_sha256";
			}
			else if (scheme == 2053)
			{
				return "rsa_pss_sha384";
			}
			else if (scheme == 2054)
			{
				return "rsa_pss_sha512";
			}
			else if (scheme == 2055)
			{
				return "ed25519";
			}
			else if (scheme == 2056)
			{
				return "ed448";
			}
			return "" + (scheme);
		}
		
		/// <summary>
		/// Knows more codes than the name tables: 2057 to 2059 share hashes with 2052 to 2054, and
		/// 513 and 515 map to SHA1. The two EdDSA schemes return an empty name, and unknown codes
		/// throw.
		/// </summary>
		internal static string SignatureHashName(int scheme)
		{
			string hashName = "";
			switch (scheme)
			{
				
				case 1025:
					hashName = "SHA256";
					break;
				
				case 1281:
					hashName = "SHA384";
					break;
				
				case 1537:
					hashName = "SHA512";
					break;
				
				case 1027:
					hashName = "SHA256";
					break;
				
				case 1283:
					hashName = "SHA384";
					break;
				
				case 1539:
					hashName = "SHA512";
					break;
				
				case 2052:
				case 2057:
					hashName = "SHA256";
					break;
				
				case 2053:
				case 2058:
					hashName = "SHA384";
					break;
				
				case 2054:
				case 2059:
					hashName = "SHA512";
					break;
				
				// No separate hash is named for 2055 and 2056; ComputeCertificateVerify returns
				// before hashing for these two codes.
				case 2055:
				case 2056:
					hashName = "";
					break;
				
				case 513:
					hashName = "SHA1";
					break;
				
				case 515:
					hashName = "SHA1";
					break;
				
				default: 
					throw new CryptoException("Unknown signature scheme:" + scheme);
				
			}
			return hashName;
		}
		
		internal static int GroupFromName(string name)
		{
			if (ByteArrayHelper.SameIgnoringCase(name, "ffdhe_2048"))
			{
				return 256;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "ffdhe_3072"))
			{
				return 257;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "ffdhe_4096"))
			{
				return 258;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "ffdhe_6144"))
			{
				return 259;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "ffdhe_8192"))
			{
				return 260;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "ecdhe_secp256r1"))
			{
				return 23;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "ecdhe_secp384r1"))
			{
				return 24;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "ecdhe_secp521r1"))
			{
				return 25;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "ecdhe_x25519"))
			{
				return 29;
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "ecdhe_x448"))
			{
				return 30;
			}
			else
				throw new CryptoException("Not supported group:" + name);
		}
		
		/// <summary>
		/// Unlike GroupFromName, an unknown id does not throw but returns a message string in place
		/// of a name.
		/// </summary>
		internal static string GroupName(int group)
		{
			if (group == 256)
			{
				return "ffdhe_2048";
			}
			else if (group == 257)
			{
				return "ffdhe_3072";
			}
			else if (group == 258)
			{
				return "ffdhe_4096";
			}
			else if (group == 259)
			{
				return "ffdhe_6144";
			}
			else if (group == 260)
			{
				return "ffdhe_8192";
			}
			else if (group == 23)
			{
				return "ecdhe_secp256r1";
			}
			else if (group == 24)
			{
				return "ecdhe_secp384r1";
			}
			else if (group == 25)
			{
				return "ecdhe_secp521r1";
			}
			else if (group == 29)
			{
				return "ecdhe_x25519";
			}
			else if (group == 30)
			{
				return "ecdhe_x448";
			}
			return "Unknown group name for id: " + group;
		}
		
		/// <summary>
		/// Covers only the five ffdhe groups and ids 23 to 25; ids 29 and 30, which GroupFromName
		/// and GroupName accept, throw here.
		/// </summary>
		internal static int GroupKeySize(int group)
		{
			if (group == 256)
			{
				return 2048;
			}
			else if (group == 257)
			{
				return 3072;
			}
			else if (group == 258)
			{
				return 4096;
			}
			else if (group == 259)
			{
				return 6144;
			}
			else if (group == 260)
			{
				return 8192;
			}
			else if (group == 23)
			{
				return 256;
			}
			else if (group == 24)
			{
				return 384;
			}
			else if (group == 25)
			{
				return 521;
			}
			else
				throw new CryptoException("Not supported gid:" + group);
		}
		
		public static byte[] Wildcard = ByteArrayHelper.Utf8Bytes("*");
		/// <summary>
		/// The labels are Latin-1 byte strings handed unchanged to the PRF or key derivation, so
		/// any change to their text changes every key derived from them.
		/// </summary>
		public static byte[] MasterSecretLabel = ByteArrayHelper.Latin1Bytes("master secret");
		public static byte[] ExtendedMasterSecretLabel = ByteArrayHelper.Latin1Bytes("extended master secret");
		public static byte[] ClientFinishedLabel = ByteArrayHelper.Latin1Bytes("client finished");
		public static byte[] ServerFinishedLabel = ByteArrayHelper.Latin1Bytes("server finished");
		public static byte[] KeyExpansionLabel = ByteArrayHelper.Latin1Bytes("key expansion");
		public static byte[] ClientWriteKeyLabel = ByteArrayHelper.Latin1Bytes("client write key");
		public static byte[] ServerWriteKeyLabel = ByteArrayHelper.Latin1Bytes("server write key");
		public static byte[] IvBlockLabel = ByteArrayHelper.Latin1Bytes("IV block");
		/// <summary>
		/// Four-byte sender ids that GetFinishedLabel uses in place of the finished labels under
		/// SSL 3.0.
		/// </summary>
		public static byte[] ClientSenderId = ByteArrayHelper.Latin1Bytes("CLNT");
		public static byte[] ServerSenderId = ByteArrayHelper.Latin1Bytes("SRVR");
		public static uint ZeroUInt = 0U;
		public static uint UIntMarkerOne = 2148204801U;
		public static uint UIntMarkerTwo = 2148204809U;
		public static byte[] ExternalPskBinderLabel = ByteArrayHelper.Latin1Bytes("external psk binder key");
		public static byte[] ResumptionPskBinderLabel = ByteArrayHelper.Latin1Bytes("resumption psk binder key");
		public static byte[] ClientEarlyTrafficLabel = ByteArrayHelper.Latin1Bytes("client early traffic secret");
		public static byte[] EarlyExporterLabel = ByteArrayHelper.Latin1Bytes("early exporter master secret");
		public static byte[] ExporterMasterLabel = ByteArrayHelper.Latin1Bytes("exporter master secret");
		public static byte[] ResumptionMasterLabel = ByteArrayHelper.Latin1Bytes("resumption master secret");
		public static byte[] FinishedLabel = ByteArrayHelper.Latin1Bytes("finished");
		/// <summary>
		/// Role labels that ComputeCertificateVerify places between the 64 space bytes and the zero
		/// separator.
		/// </summary>
		public static byte[] ServerCertVerifyLabel = ByteArrayHelper.Latin1Bytes("TLS 1.3, server CertificateVerify");
		public static byte[] ClientCertVerifyLabel = ByteArrayHelper.Latin1Bytes("TLS 1.3, client CertificateVerify");
  
        public static byte[] ClientHandshakeTrafficLabel = ByteArrayHelper.Latin1Bytes("c hs traffic");
		public static byte[] ServerHandshakeTrafficLabel = ByteArrayHelper.Latin1Bytes("s hs traffic");
		public static byte[] ClientAppTrafficLabel = ByteArrayHelper.Latin1Bytes("c ap traffic");
		public static byte[] ServerAppTrafficLabel = ByteArrayHelper.Latin1Bytes("s ap traffic");
		public static byte[] DerivedLabel = ByteArrayHelper.Latin1Bytes("derived");

		public static byte[] ResumptionLabel = ByteArrayHelper.Latin1Bytes("resumption");
		
		public static byte[] ResBinderLabel = ByteArrayHelper.Latin1Bytes("res binder");
		public static byte[] ResMasterLabel = ByteArrayHelper.Latin1Bytes("res master");
		public static byte[] EmptyLabel = ByteArrayHelper.Latin1Bytes("");
		
		/// <summary>
		/// The two arrays share their first seven bytes and differ only in the last one, 1 versus
		/// 0.
		/// </summary>
		public static byte[] DowngradeTls13Marker = new byte[]{68, 79, 87, 78, 71, 82, 68, 1};
		public static byte[] DowngradeTls12Marker = new byte[]{68, 79, 87, 78, 71, 82, 68, 0};
		public static byte[] EmptyByteArray = new byte[]{};
 
	}
}
