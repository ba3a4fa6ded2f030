using System;

namespace CloudStorage2
{
	/// <summary>
	/// AES-GCM (SP 800-38D) over a GcmState: Begin starts a message, SetNonce takes the nonce, AddAssociatedData the associated
	/// data, Process encrypts or decrypts data (any number of calls), FinishTag gives the tag and ends the message.
	/// </summary>
	internal sealed class AesGcmEngine : AesGcmAlgorithm
	{
		private static byte[] Encrypt(GcmState s, byte[] block)
		{
			byte[] b = (byte[])block.Clone();
			AesCipher.EncryptBlock(b, s.RoundKeys, s.Rounds);
			return b;
		}

		/// <summary>Starts a message: derives the hash key and clears the running values.</summary>
		public static void Begin(GcmState s)
		{
			s.HashKey = Encrypt(s, new byte[16]);
			s.Hash = new byte[16];
			s.PendingCount = 0;
			s.KeystreamUsed = 16;
			s.AssociatedLength = 0;
			s.DataLength = 0;
			s.Stage = 0;
		}

		/// <summary>Takes the nonce: 12 bytes are used as they are, other lengths are hashed.</summary>
		public static void SetNonce(GcmState s, byte[] nonce)
		{
			nonce = nonce ?? new byte[0];
			byte[] j0 = new byte[16];
			if (nonce.Length == 12)
			{
				Buffer.BlockCopy(nonce, 0, j0, 0, 12);
				j0[15] = 1;
			}
			else
			{
				byte[] y = new byte[16];
				HashBlocks(s, ref y, nonce, nonce.Length, true);
				byte[] lengths = new byte[16];
				PutLong(lengths, 8, (long)nonce.Length * 8);
				Xor(y, lengths);
				y = Multiply(y, s.HashKey);
				j0 = y;
			}
			s.InitialCounter = j0;
			s.Counter = (byte[])j0.Clone();
			s.Stage = 1;
		}

		/// <summary>Takes the associated data.</summary>
		public static void AddAssociatedData(GcmState s, byte[] associatedData)
		{
			if (associatedData != null && associatedData.Length > 0)
			{
				byte[] y = s.Hash;
				HashBlocks(s, ref y, associatedData, associatedData.Length, true);
				s.Hash = y;
				s.AssociatedLength = associatedData.Length;
			}
			s.Stage = 2;
		}

		/// <summary>
		/// Encrypts plain into cipher (encrypt true) or decrypts cipher into plain; the cipher text is
		/// hashed either way.
		/// </summary>
		public static void Process(GcmState s, byte[] plain, byte[] cipher, bool encrypt)
		{
			byte[] source = encrypt ? plain : cipher;
			byte[] target = encrypt ? cipher : plain;
			int count = Math.Min(source.Length, target.Length);
			for (int i = 0; i < count; i++)
			{
				if (s.KeystreamUsed == 16)
				{
					Increment(s.Counter);
					s.Keystream = Encrypt(s, s.Counter);
					s.KeystreamUsed = 0;
				}
				target[i] = (byte)(source[i] ^ s.Keystream[s.KeystreamUsed++]);
				byte c = encrypt ? target[i] : source[i];
				s.Pending[s.PendingCount++] = c;
				if (s.PendingCount == 16)
				{
					Xor(s.Hash, s.Pending);
					s.Hash = Multiply(s.Hash, s.HashKey);
					s.PendingCount = 0;
				}
			}
			s.DataLength += count;
		}

		/// <summary>Ends the message and writes the tag (its first tag.Length bytes).</summary>
		public static void FinishTag(GcmState s, byte[] tag)
		{
			if (s.PendingCount > 0)
			{
				for (int i = s.PendingCount; i < 16; i++) s.Pending[i] = 0;
				Xor(s.Hash, s.Pending);
				s.Hash = Multiply(s.Hash, s.HashKey);
				s.PendingCount = 0;
			}
			byte[] lengths = new byte[16];
			PutLong(lengths, 0, s.AssociatedLength * 8);
			PutLong(lengths, 8, s.DataLength * 8);
			Xor(s.Hash, lengths);
			s.Hash = Multiply(s.Hash, s.HashKey);
			byte[] full = Encrypt(s, s.InitialCounter);
			Xor(full, s.Hash);
			Buffer.BlockCopy(full, 0, tag, 0, Math.Min(tag.Length, 16));
			s.Stage = 0;
		}

		private static void HashBlocks(GcmState s, ref byte[] y, byte[] data, int length, bool padLast)
		{
			for (int i = 0; i < length; i += 16)
			{
				byte[] block = new byte[16];
				Buffer.BlockCopy(data, i, block, 0, Math.Min(16, length - i));
				Xor(y, block);
				y = Multiply(y, s.HashKey);
			}
		}

		private static void Increment(byte[] counter)
		{
			for (int i = 15; i >= 12; i--)
			{
				if (++counter[i] != 0) break;
			}
		}

		private static void Xor(byte[] target, byte[] value)
		{
			for (int i = 0; i < 16; i++) target[i] ^= value[i];
		}

		private static void PutLong(byte[] target, int offset, long value)
		{
			for (int i = 0; i < 8; i++) target[offset + i] = (byte)(value >> (56 - 8 * i));
		}

		/// <summary>Multiplication in GF(2^128) with the GCM bit order.</summary>
		private static byte[] Multiply(byte[] x, byte[] y)
		{
			ulong zh = 0, zl = 0;
			ulong vh = ToLong(y, 0), vl = ToLong(y, 8);
			for (int i = 0; i < 128; i++)
			{
				if ((x[i / 8] & (0x80 >> (i % 8))) != 0)
				{
					zh ^= vh;
					zl ^= vl;
				}
				bool lsb = (vl & 1) != 0;
				vl = (vl >> 1) | (vh << 63);
				vh >>= 1;
				if (lsb) vh ^= 0xE100000000000000UL;
			}
			byte[] r = new byte[16];
			for (int i = 0; i < 8; i++)
			{
				r[i] = (byte)(zh >> (56 - 8 * i));
				r[8 + i] = (byte)(zl >> (56 - 8 * i));
			}
			return r;
		}

		private static ulong ToLong(byte[] b, int offset)
		{
			ulong v = 0;
			for (int i = 0; i < 8; i++) v = (v << 8) | b[offset + i];
			return v;
		}
	}
}
