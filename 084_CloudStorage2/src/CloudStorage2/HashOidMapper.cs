/*
 * Maps between hash algorithm object identifiers and lower-case hash names in both directions;
 * unknown input throws CodecException.
 */
using System;

namespace CloudStorage2
{
	internal sealed class HashOidMapper
	{
		/// <summary>
		/// Besides the digest OIDs, several signature OIDs map to the name of their digest. A null
		/// oid throws NullReferenceException at the first Equals call.
		/// </summary>
		public static string HashNameFromOid(string oid)
		{
			if (oid.Equals("1.2.840.113549.2.5"))
			{
				return "md5";
			}
			if (oid.Equals("1.3.14.3.2.26") || oid.Equals("1.2.840.113549.1.1.5"))
			{
				return "sha1";
			}
			if (oid.Equals("2.16.840.1.101.3.4.2.1") || oid.Equals("1.2.840.113549.1.1.11") || oid.Equals("2.16.840.1.101.3.4.3.2"))
			{
				return "sha256";
			}
			if (oid.Equals("2.16.840.1.101.3.4.2.2") || oid.Equals("1.2.840.113549.1.1.12"))
			{
				return "sha384";
			}
			if (oid.Equals("2.16.840.1.101.3.4.2.3") || oid.Equals("1.2.840.113549.1.1.13"))
			{
				return "sha512";
			}
			if (oid.Equals("2.16.840.1.101.3.4.2.4") || oid.Equals("1.2.840.113549.1.1.14"))
			{
				return "sha224";
			}
			throw new CodecException("Unknown hash oid:" + oid);
		}

		/// <summary>
		/// Each name is accepted with or without a hyphen, except md5, and the result is always the
		/// digest OID. A signature OID therefore does not round-trip: 1.2.840.113549.1.1.11 gives
		/// "sha256", which maps back to 2.16.840.1.101.3.4.2.1.
		/// </summary>
		public static string OidFromHashName(string name)
		{
			if (StringUtil.SameText(name, "md5"))
			{
				return "1.2.840.113549.2.5";
			}
			if (StringUtil.SameText(name, "sha1") || StringUtil.SameText(name, "sha-1"))
			{
				return "1.3.14.3.2.26";
			}
			if (StringUtil.SameText(name, "sha256") || StringUtil.SameText(name, "sha-256"))
			{
				return "2.16.840.1.101.3.4.2.1";
			}
			if (StringUtil.SameText(name, "sha384") || StringUtil.SameText(name, "sha-384"))
			{
				return "2.16.840.1.101.3.4.2.2";
			}
			if (StringUtil.SameText(name, "sha512") || StringUtil.SameText(name, "sha-512"))
			{
				return "2.16.840.1.101.3.4.2.3";
			}
			if (StringUtil.SameText(name, "sha224") || StringUtil.SameText(name, "sha-224"))
			{
				return "2.16.840.1.101.3.4.2.4";
			}
			throw new CodecException("Unknown hash oid:" + name);
		}
	}
}
