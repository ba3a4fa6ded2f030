using System;
using System.Text;

namespace CloudStorage2
{
	/// <summary>
	/// The PKCS#12 key derivation (RFC 7292, appendix B) that the PFX readers and writers use for
	/// the password-based keys, IVs and MAC keys: the salt, the hash name and the password are set
	/// first, then each derivation takes an iteration count and a length. The password is used as
	/// a BMPString with its two-byte terminator; a single NUL character stands for no password
	/// (no bytes at all), the other form an empty password may have been written with.
	/// </summary>
	internal sealed class Pkcs12KeyDerivation
	{
		private byte[] salt = new byte[0];
		private string hashName = "SHA1";
		private byte[] password = new byte[] { 0, 0 };

		public void SetSalt(byte[] value) { salt = value == null ? new byte[0] : value; }
		public void SetHashName(string value) { hashName = value; }

		public void SetPassword(string value)
		{
			if (value == null || value.Equals("\0"))
			{
				password = new byte[0];
				return;
			}
			byte[] text = Encoding.BigEndianUnicode.GetBytes(value);
			password = new byte[text.Length + 2];
			Array.Copy(text, password, text.Length);
		}

		public byte[] DeriveKey(int iterations, int length) { return Derive(1, iterations, length); }
		public byte[] DeriveIv(int iterations, int length) { return Derive(2, iterations, length); }
		public byte[] DeriveMacKey(int iterations, int length) { return Derive(3, iterations, length); }

		// The older generation's names.
		public void o(byte[] value) { SetSalt(value); }
		public void n(string value) { SetHashName(value); }
		public void E(string value) { SetPassword(value); }
		public byte[] e(int iterations, int length) { return DeriveKey(iterations, length); }
		public byte[] o(int iterations, int length) { return DeriveIv(iterations, length); }
		public byte[] V(int iterations, int length) { return DeriveMacKey(iterations, length); }

		// The newer generation's names.
		public void H(byte[] value) { SetSalt(value); }
		public void y(string value) { SetPassword(value); }
		public byte[] n(int iterations, int length) { return DeriveKey(iterations, length); }
		public byte[] y(int iterations, int length) { return DeriveIv(iterations, length); }

		private byte[] Derive(int id, int iterations, int length)
		{
			int blockSize = hashName.ToUpperInvariant().Replace("-", "").StartsWith("SHA384", StringComparison.Ordinal) || hashName.ToUpperInvariant().Replace("-", "").StartsWith("SHA512", StringComparison.Ordinal) ? 128 : 64;
			byte[] diversifier = new byte[blockSize];
			for (int index = 0; index < blockSize; index++) diversifier[index] = (byte)id;
			byte[] saltPart = Fill(salt, blockSize);
			byte[] passwordPart = Fill(password, blockSize);
			byte[] input = new byte[saltPart.Length + passwordPart.Length];
			Array.Copy(saltPart, input, saltPart.Length);
			Array.Copy(passwordPart, 0, input, saltPart.Length, passwordPart.Length);

			byte[] result = new byte[length];
			int produced = 0;
			while (produced < length)
			{
				byte[] first = new byte[blockSize + input.Length];
				Array.Copy(diversifier, first, blockSize);
				Array.Copy(input, 0, first, blockSize, input.Length);
				byte[] hash = CryptoEngine.ComputeHash(hashName, first);
				for (int round = 1; round < iterations; round++) hash = CryptoEngine.ComputeHash(hashName, hash);
				int count = Math.Min(hash.Length, length - produced);
				Array.Copy(hash, 0, result, produced, count);
				produced += count;
				if (produced >= length) break;
				// Each block of the input becomes (block + B + 1) mod 2^(8 * blockSize), where B is
				// the hash repeated to the block size.
				byte[] extended = Fill(hash, blockSize);
				for (int offset = 0; offset < input.Length; offset += blockSize)
				{
					int carry = 1;
					for (int index = blockSize - 1; index >= 0; index--)
					{
						int sum = (input[offset + index] & 0xFF) + (extended[index] & 0xFF) + carry;
						input[offset + index] = (byte)sum;
						carry = sum >> 8;
					}
				}
			}
			return result;
		}

		/// <summary>The value repeated to the next multiple of the block size (empty for an empty value).</summary>
		private static byte[] Fill(byte[] value, int blockSize)
		{
			if (value.Length == 0) return new byte[0];
			byte[] result = new byte[blockSize * ((value.Length + blockSize - 1) / blockSize)];
			for (int index = 0; index < result.Length; index++) result[index] = value[index % value.Length];
			return result;
		}
	}
}
