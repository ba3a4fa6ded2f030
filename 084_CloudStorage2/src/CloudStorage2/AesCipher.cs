using System;

namespace CloudStorage2
{
	/// <summary>
	/// The AES block cipher (FIPS-197) of the managed crypto code: the key schedule (ExpandKey), and the
	/// encryption (EncryptBlock) and decryption (DecryptBlock) of one 16-byte block in place. As an algorithm object it
	/// is the library's AES (AesCbcAlgorithm).
	/// </summary>
	internal sealed class AesCipher : AesCbcAlgorithm
	{
		private static readonly byte[] sbox = new byte[256];
		private static readonly byte[] inverseSbox = new byte[256];

		static AesCipher()
		{
			// The S-box: the multiplicative inverse in GF(2^8) followed by the affine map.
			byte p = 1, q = 1;
			do
			{
				p = (byte)(p ^ (p << 1) ^ ((p & 0x80) != 0 ? 0x1B : 0));
				q ^= (byte)(q << 1);
				q ^= (byte)(q << 2);
				q ^= (byte)(q << 4);
				if ((q & 0x80) != 0) q ^= 0x09;
				byte x = (byte)(q ^ Rotl(q, 1) ^ Rotl(q, 2) ^ Rotl(q, 3) ^ Rotl(q, 4) ^ 0x63);
				sbox[p] = x;
			}
			while (p != 1);
			sbox[0] = 0x63;
			for (int i = 0; i < 256; i++) inverseSbox[sbox[i]] = (byte)i;
		}

		private static byte Rotl(byte value, int shift)
		{
			return (byte)((value << shift) | (value >> (8 - shift)));
		}

		/// <summary>
		/// Expands the key (16, 24 or 32 bytes) into the encryption round keys and, in reverse
		/// round order, the decryption round keys; returns the number of rounds.
		/// </summary>
		public static int ExpandKey(byte[] key, int offset, int length, uint[] encryptKeys, uint[] decryptKeys)
		{
			if (length != 16 && length != 24 && length != 32) throw new ArgumentException("Invalid AES key size.");
			int nk = length / 4;
			int rounds = nk + 6;
			int total = 4 * (rounds + 1);
			uint[] w = new uint[total];
			for (int i = 0; i < nk; i++)
			{
				w[i] = ((uint)key[offset + 4 * i] << 24) | ((uint)key[offset + 4 * i + 1] << 16) | ((uint)key[offset + 4 * i + 2] << 8) | key[offset + 4 * i + 3];
			}
			uint rcon = 1;
			for (int i = nk; i < total; i++)
			{
				uint t = w[i - 1];
				if (i % nk == 0)
				{
					t = SubWord((t << 8) | (t >> 24)) ^ (rcon << 24);
					rcon = (rcon << 1) ^ ((rcon & 0x80) != 0 ? 0x11Bu : 0u);
				}
				else if (nk > 6 && i % nk == 4)
				{
					t = SubWord(t);
				}
				w[i] = w[i - nk] ^ t;
			}
			if (encryptKeys != null) Array.Copy(w, encryptKeys, total);
			if (decryptKeys != null)
			{
				for (int r = 0; r <= rounds; r++)
				{
					for (int c = 0; c < 4; c++) decryptKeys[4 * r + c] = w[4 * (rounds - r) + c];
				}
			}
			return rounds;
		}

		private static uint SubWord(uint w)
		{
			return ((uint)sbox[w >> 24] << 24) | ((uint)sbox[(w >> 16) & 0xFF] << 16) | ((uint)sbox[(w >> 8) & 0xFF] << 8) | sbox[w & 0xFF];
		}

		private static void AddRoundKey(byte[] s, uint[] keys, int round)
		{
			for (int c = 0; c < 4; c++)
			{
				uint k = keys[4 * round + c];
				s[4 * c] ^= (byte)(k >> 24);
				s[4 * c + 1] ^= (byte)(k >> 16);
				s[4 * c + 2] ^= (byte)(k >> 8);
				s[4 * c + 3] ^= (byte)k;
			}
		}

		private static byte Times2(byte b)
		{
			return (byte)((b << 1) ^ ((b & 0x80) != 0 ? 0x1B : 0));
		}

		private static byte Multiply(byte a, byte b)
		{
			byte result = 0;
			while (b != 0)
			{
				if ((b & 1) != 0) result ^= a;
				a = Times2(a);
				b >>= 1;
			}
			return result;
		}

		/// <summary>Encrypts the first 16 bytes of the block in place.</summary>
		public static void EncryptBlock(byte[] block, uint[] keys, int rounds)
		{
			byte[] t = new byte[16];
			AddRoundKey(block, keys, 0);
			for (int round = 1; round <= rounds; round++)
			{
				// SubBytes and ShiftRows: row r of column c moves to column c - r.
				for (int c = 0; c < 4; c++)
				{
					for (int r = 0; r < 4; r++) t[4 * c + r] = sbox[block[4 * ((c + r) % 4) + r]];
				}
				if (round != rounds)
				{
					for (int c = 0; c < 4; c++)
					{
						byte a0 = t[4 * c], a1 = t[4 * c + 1], a2 = t[4 * c + 2], a3 = t[4 * c + 3];
						block[4 * c] = (byte)(Times2(a0) ^ Times2(a1) ^ a1 ^ a2 ^ a3);
						block[4 * c + 1] = (byte)(a0 ^ Times2(a1) ^ Times2(a2) ^ a2 ^ a3);
						block[4 * c + 2] = (byte)(a0 ^ a1 ^ Times2(a2) ^ Times2(a3) ^ a3);
						block[4 * c + 3] = (byte)(Times2(a0) ^ a0 ^ a1 ^ a2 ^ Times2(a3));
					}
				}
				else
				{
					Buffer.BlockCopy(t, 0, block, 0, 16);
				}
				AddRoundKey(block, keys, round);
			}
		}

		/// <summary>Decrypts the first 16 bytes of the block in place, with the decryption round keys of ExpandKey.</summary>
		public static void DecryptBlock(byte[] block, uint[] keys, int rounds)
		{
			byte[] t = new byte[16];
			AddRoundKey(block, keys, 0);
			for (int round = 1; round <= rounds; round++)
			{
				// InvShiftRows and InvSubBytes: row r of column c moves to column c + r.
				for (int c = 0; c < 4; c++)
				{
					for (int r = 0; r < 4; r++) t[4 * ((c + r) % 4) + r] = inverseSbox[block[4 * c + r]];
				}
				Buffer.BlockCopy(t, 0, block, 0, 16);
				AddRoundKey(block, keys, round);
				if (round != rounds)
				{
					for (int c = 0; c < 4; c++)
					{
						byte a0 = block[4 * c], a1 = block[4 * c + 1], a2 = block[4 * c + 2], a3 = block[4 * c + 3];
						block[4 * c] = (byte)(Multiply(a0, 14) ^ Multiply(a1, 11) ^ Multiply(a2, 13) ^ Multiply(a3, 9));
						block[4 * c + 1] = (byte)(Multiply(a0, 9) ^ Multiply(a1, 14) ^ Multiply(a2, 11) ^ Multiply(a3, 13));
						block[4 * c + 2] = (byte)(Multiply(a0, 13) ^ Multiply(a1, 9) ^ Multiply(a2, 14) ^ Multiply(a3, 11));
						block[4 * c + 3] = (byte)(Multiply(a0, 11) ^ Multiply(a1, 13) ^ Multiply(a2, 9) ^ Multiply(a3, 14));
					}
				}
			}
		}
	}
}
