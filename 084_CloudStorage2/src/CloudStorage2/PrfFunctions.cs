using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>
	/// The key derivation functions of the record protocol versions: SSL 3.0 (MD5 over SHA-1 with the
	/// labels "A", "BB", "CCC" ...), TLS 1.0/1.1 (P_MD5 over the first half of the secret XOR P_SHA1
	/// over the second, RFC 2246) and TLS 1.2 (P_SHA256 or P_SHA384, RFC 5246). The seed already holds
	/// the label where the version has one.
	/// </summary>
	internal static class PrfFunctions
	{
		public static byte[] l(byte[] secret, byte[] seed, int length) { return Ssl3(secret, seed, length); }
		public static byte[] M(byte[] secret, byte[] seed, int length) { return Tls12(new HMACSHA256(secret), seed, length); }
		public static byte[] G(byte[] secret, byte[] seed, int length) { return Tls12(new HMACSHA384(secret), seed, length); }
		public static byte[] i(byte[] secret, byte[] seed, int length) { return Tls10(secret, seed, length); }

		public static byte[] Ssl3(byte[] secret, byte[] seed, int length)
		{
			byte[] output = new byte[length];
			int done = 0;
			using (MD5 md5 = MD5.Create())
			using (SHA1 sha1 = SHA1.Create())
			{
				for (int round = 1; done < length; round++)
				{
					byte[] label = new byte[round];
					for (int k = 0; k < round; k++) label[k] = (byte)('A' + round - 1);
					byte[] inner = sha1.ComputeHash(Concat(label, secret, seed));
					byte[] block = md5.ComputeHash(Concat(secret, inner));
					int n = Math.Min(block.Length, length - done);
					Array.Copy(block, 0, output, done, n);
					done += n;
				}
			}
			return output;
		}

		public static byte[] Tls10(byte[] secret, byte[] seed, int length)
		{
			// The two halves overlap by one byte when the secret length is odd.
			int half = (secret.Length + 1) / 2;
			byte[] first = new byte[half];
			byte[] second = new byte[half];
			Array.Copy(secret, 0, first, 0, half);
			Array.Copy(secret, secret.Length - half, second, 0, half);
			byte[] md5 = PHash(new HMACMD5(first), seed, length);
			byte[] sha1 = PHash(new HMACSHA1(second), seed, length);
			for (int k = 0; k < length; k++) md5[k] ^= sha1[k];
			return md5;
		}

		private static byte[] Tls12(HMAC hmac, byte[] seed, int length)
		{
			return PHash(hmac, seed, length);
		}

		/// <summary>P_hash: A(1) = HMAC(seed), A(i) = HMAC(A(i-1)); output HMAC(A(i) + seed) ...</summary>
		private static byte[] PHash(HMAC hmac, byte[] seed, int length)
		{
			byte[] output = new byte[length];
			int done = 0;
			using (hmac)
			{
				byte[] a = seed;
				while (done < length)
				{
					a = hmac.ComputeHash(a);
					byte[] block = hmac.ComputeHash(Concat(a, seed));
					int n = Math.Min(block.Length, length - done);
					Array.Copy(block, 0, output, done, n);
					done += n;
				}
			}
			return output;
		}

		private static byte[] Concat(params byte[][] parts)
		{
			int total = 0;
			foreach (byte[] part in parts) total += part.Length;
			byte[] result = new byte[total];
			int offset = 0;
			foreach (byte[] part in parts)
			{
				Buffer.BlockCopy(part, 0, result, offset, part.Length);
				offset += part.Length;
			}
			return result;
		}
	}
}
