/*
 * Maps between hash names and object identifiers in both directions and throws CryptoException for
 * anything it does not match. Name lookup ignores case and accepts a hyphenated form. OID lookup
 * also accepts signature-algorithm OIDs, so several OIDs share one name and a round trip can
 * change the OID: "1.2.840.113549.1.1.11" gives "sha256", which maps back to
 * "2.16.840.1.101.3.4.2.1".
 */
using System;
using CloudStorage2;

namespace CloudStorage2
{
	internal sealed class HashOidMap
	{

		/// <summary>
		/// Comparison uses string.Equals, so it is exact and case-sensitive; a null oid throws
		/// NullReferenceException at the first Equals call.
		/// </summary>
		public static string GetHashNameFromOid(string oid)
		{
            if (oid.Equals("1.2.840.113549.2.5")) // rsadsi
            {
                return "md5";
            }
            else if (oid.Equals("1.3.14.3.2.26") || oid.Equals("1.2.840.113549.1.1.5"))
            {
                return "sha1";
            }
            else if (oid.Equals("2.16.840.1.101.3.4.2.1") || oid.Equals("1.2.840.113549.1.1.11") // sha256withRSAEncryption
                || oid.Equals("2.16.840.1.101.3.4.3.2")) // dsa_with_sha256, DSA with SHA-256; http://csrc.nist.gov/groups/ST/crypto_apps_infra/csor/algorithms.html#52
            {
                return "sha256";
            }
            else if (oid.Equals("2.16.840.1.101.3.4.2.2") || oid.Equals("1.2.840.113549.1.1.12")) // sha384WithRSAEncryption
            {
                return "sha384";
            }
            else if (oid.Equals("2.16.840.1.101.3.4.2.3") || oid.Equals("1.2.840.113549.1.1.13")) // sha512WithRSAEncryption
            {
                return "sha512";
            }
            else if (oid.Equals("2.16.840.1.101.3.4.2.4") || oid.Equals("1.2.840.113549.1.1.14")) // sha224WithRSAEncryption
            {
                return "sha224";
            }
            else
            {
				throw new CryptoException("Unknown hash oid:" + oid); 
			}
		}

		/// <summary>
		/// Accepts forms such as "sha1" and "sha-1" in any letter case but returns only the digest
		/// OIDs, never the signature-algorithm ones; "md5" has no hyphenated form.
		/// </summary>
		public static string GetOidFromHashName(string name)
		{
            if (ByteArrayHelper.SameIgnoringCase(name, "md5"))
            {
                return "1.2.840.113549.2.5";
            }
            else if (ByteArrayHelper.SameIgnoringCase(name, "sha1") || ByteArrayHelper.SameIgnoringCase(name, "sha-1"))
            {
                return "1.3.14.3.2.26";
            }
            else if (ByteArrayHelper.SameIgnoringCase(name, "sha256") || ByteArrayHelper.SameIgnoringCase(name, "sha-256"))
			{
				return "2.16.840.1.101.3.4.2.1";
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "sha384") || ByteArrayHelper.SameIgnoringCase(name, "sha-384"))
			{
				return "2.16.840.1.101.3.4.2.2";
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "sha512") || ByteArrayHelper.SameIgnoringCase(name, "sha-512"))
			{
				return "2.16.840.1.101.3.4.2.3";
			}
			else if (ByteArrayHelper.SameIgnoringCase(name, "sha224") || ByteArrayHelper.SameIgnoringCase(name, "sha-224"))
			{
				return "2.16.840.1.101.3.4.2.4";
			}
			else
			{ 
				throw new CryptoException("Unknown hash oid:" + name); 
			}
		}
	}

}
