using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>BLAKE2b (RFC 7693), unkeyed, with an output of 1 to 64 bytes (64 unless SetOutputLength sets it).</summary>
	internal class Blake2bHash : HashAlgorithm
	{
		private static readonly ulong[] IV =
		{
			0x6A09E667F3BCC908UL, 0xBB67AE8584CAA73BUL, 0x3C6EF372FE94F82BUL, 0xA54FF53A5F1D36F1UL,
			0x510E527FADE682D1UL, 0x9B05688C2B3E6C1FUL, 0x1F83D9ABFB41BD6BUL, 0x5BE0CD19137E2179UL
		};

		private static readonly byte[,] Sigma =
		{
			{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },
			{ 14, 10, 4, 8, 9, 15, 13, 6, 1, 12, 0, 2, 11, 7, 5, 3 },
			{ 11, 8, 12, 0, 5, 2, 15, 13, 10, 14, 3, 6, 7, 1, 9, 4 },
			{ 7, 9, 3, 1, 13, 12, 11, 14, 2, 6, 5, 10, 4, 0, 15, 8 },
			{ 9, 0, 5, 7, 2, 4, 10, 15, 14, 1, 11, 12, 6, 8, 3, 13 },
			{ 2, 12, 6, 10, 0, 11, 8, 3, 4, 13, 7, 5, 15, 14, 1, 9 },
			{ 12, 5, 1, 15, 14, 13, 4, 10, 0, 7, 6, 3, 9, 2, 8, 11 },
			{ 13, 11, 7, 14, 12, 1, 3, 9, 5, 0, 15, 4, 8, 6, 2, 10 },
			{ 6, 15, 14, 9, 11, 3, 0, 8, 12, 2, 13, 7, 1, 4, 10, 5 },
			{ 10, 2, 8, 4, 7, 6, 1, 5, 15, 11, 9, 14, 3, 12, 13, 0 }
		};

		private readonly ulong[] h = new ulong[8];
		private readonly byte[] buffer = new byte[128];
		private int buffered;
		private ulong counter;
		private int outputLength = 64;

		public Blake2bHash()
		{
			HashSizeValue = 512;
			Initialize();
		}

		/// <summary>Sets the output length in bytes and starts over.</summary>
		public void SetOutputLength(int length)
		{
			if (length < 1 || length > 64) throw new ArgumentOutOfRangeException("length");
			outputLength = length;
			HashSizeValue = length * 8;
			Initialize();
		}

		public override void Initialize()
		{
			Array.Copy(IV, h, 8);
			h[0] ^= 0x01010000UL ^ (ulong)outputLength;
			buffered = 0;
			counter = 0;
			Array.Clear(buffer, 0, buffer.Length);
		}

		protected override void HashCore(byte[] array, int ibStart, int cbSize)
		{
			while (cbSize > 0)
			{
				if (buffered == 128)
				{
					counter += 128;
					Compress(false);
					buffered = 0;
				}
				int n = Math.Min(128 - buffered, cbSize);
				Buffer.BlockCopy(array, ibStart, buffer, buffered, n);
				buffered += n;
				ibStart += n;
				cbSize -= n;
			}
		}

		protected override byte[] HashFinal()
		{
			counter += (ulong)buffered;
			Array.Clear(buffer, buffered, 128 - buffered);
			Compress(true);
			byte[] output = new byte[outputLength];
			for (int i = 0; i < outputLength; i++) output[i] = (byte)(h[i / 8] >> (8 * (i % 8)));
			return output;
		}

		private void Compress(bool last)
		{
			ulong[] m = new ulong[16];
			for (int i = 0; i < 16; i++) m[i] = BitConverter.ToUInt64(buffer, 8 * i);
			ulong[] v = new ulong[16];
			Array.Copy(h, v, 8);
			Array.Copy(IV, 0, v, 8, 8);
			v[12] ^= counter;
			if (last) v[14] = ~v[14];
			for (int round = 0; round < 12; round++)
			{
				int s = round % 10;
				Mix(v, 0, 4, 8, 12, m[Sigma[s, 0]], m[Sigma[s, 1]]);
				Mix(v, 1, 5, 9, 13, m[Sigma[s, 2]], m[Sigma[s, 3]]);
				Mix(v, 2, 6, 10, 14, m[Sigma[s, 4]], m[Sigma[s, 5]]);
				Mix(v, 3, 7, 11, 15, m[Sigma[s, 6]], m[Sigma[s, 7]]);
				Mix(v, 0, 5, 10, 15, m[Sigma[s, 8]], m[Sigma[s, 9]]);
				Mix(v, 1, 6, 11, 12, m[Sigma[s, 10]], m[Sigma[s, 11]]);
				Mix(v, 2, 7, 8, 13, m[Sigma[s, 12]], m[Sigma[s, 13]]);
				Mix(v, 3, 4, 9, 14, m[Sigma[s, 14]], m[Sigma[s, 15]]);
			}
			for (int i = 0; i < 8; i++) h[i] ^= v[i] ^ v[i + 8];
		}

		private static void Mix(ulong[] v, int a, int b, int c, int d, ulong x, ulong y)
		{
			v[a] = v[a] + v[b] + x; v[d] = Rotr(v[d] ^ v[a], 32);
			v[c] = v[c] + v[d]; v[b] = Rotr(v[b] ^ v[c], 24);
			v[a] = v[a] + v[b] + y; v[d] = Rotr(v[d] ^ v[a], 16);
			v[c] = v[c] + v[d]; v[b] = Rotr(v[b] ^ v[c], 63);
		}

		private static ulong Rotr(ulong x, int n)
		{
			return (x >> n) | (x << (64 - n));
		}
	}

	/// <summary>BLAKE2b under the name the older generation's code uses.</summary>
	internal sealed class Blake2bHashAlgorithm : Blake2bHash
	{
	}
}
