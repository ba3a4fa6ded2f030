using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>
	/// Managed SHA-512 (FIPS 180-4). Subclasses change the starting words in state and the output size
	/// (SHA-512/224, SHA-512/256); the output is the first HashSize bits of the state.
	/// </summary>
	internal class HashBase : HashAlgorithm, ICloneable
	{
		private static readonly ulong[] RoundConstants =
		{
			0x428a2f98d728ae22UL, 0x7137449123ef65cdUL, 0xb5c0fbcfec4d3b2fUL, 0xe9b5dba58189dbbcUL, 0x3956c25bf348b538UL,
			0x59f111f1b605d019UL, 0x923f82a4af194f9bUL, 0xab1c5ed5da6d8118UL, 0xd807aa98a3030242UL, 0x12835b0145706fbeUL,
			0x243185be4ee4b28cUL, 0x550c7dc3d5ffb4e2UL, 0x72be5d74f27b896fUL, 0x80deb1fe3b1696b1UL, 0x9bdc06a725c71235UL,
			0xc19bf174cf692694UL, 0xe49b69c19ef14ad2UL, 0xefbe4786384f25e3UL, 0x0fc19dc68b8cd5b5UL, 0x240ca1cc77ac9c65UL,
			0x2de92c6f592b0275UL, 0x4a7484aa6ea6e483UL, 0x5cb0a9dcbd41fbd4UL, 0x76f988da831153b5UL, 0x983e5152ee66dfabUL,
			0xa831c66d2db43210UL, 0xb00327c898fb213fUL, 0xbf597fc7beef0ee4UL, 0xc6e00bf33da88fc2UL, 0xd5a79147930aa725UL,
			0x06ca6351e003826fUL, 0x142929670a0e6e70UL, 0x27b70a8546d22ffcUL, 0x2e1b21385c26c926UL, 0x4d2c6dfc5ac42aedUL,
			0x53380d139d95b3dfUL, 0x650a73548baf63deUL, 0x766a0abb3c77b2a8UL, 0x81c2c92e47edaee6UL, 0x92722c851482353bUL,
			0xa2bfe8a14cf10364UL, 0xa81a664bbc423001UL, 0xc24b8b70d0f89791UL, 0xc76c51a30654be30UL, 0xd192e819d6ef5218UL,
			0xd69906245565a910UL, 0xf40e35855771202aUL, 0x106aa07032bbd1b8UL, 0x19a4c116b8d2d0c8UL, 0x1e376c085141ab53UL,
			0x2748774cdf8eeb99UL, 0x34b0bcb5e19b48a8UL, 0x391c0cb3c5c95a63UL, 0x4ed8aa4ae3418acbUL, 0x5b9cca4f7763e373UL,
			0x682e6ff3d6b2b8a3UL, 0x748f82ee5defb2fcUL, 0x78a5636f43172f60UL, 0x84c87814a1f0ab72UL, 0x8cc702081a6439ecUL,
			0x90befffa23631e28UL, 0xa4506cebde82bde9UL, 0xbef9a3f7b2c67915UL, 0xc67178f2e372532bUL, 0xca273eceea26619cUL,
			0xd186b8c721c0c207UL, 0xeada7dd6cde0eb1eUL, 0xf57d4f7fee6ed178UL, 0x06f067aa72176fbaUL, 0x0a637dc5a2c898a6UL,
			0x113f9804bef90daeUL, 0x1b710b35131c471bUL, 0x28db77f523047d84UL, 0x32caab7b40c72493UL, 0x3c9ebe0a15c9bebcUL,
			0x431d67c49c100d4cUL, 0x4cc5d4becb3e42b6UL, 0x597f299cfc657e2aUL, 0x5fcb6fab3ad6faecUL, 0x6c44198c4a475817UL
		};

		/// <summary>The eight state words.</summary>
		protected ulong[] state = new ulong[8];
		private byte[] buffer = new byte[128];
		private int buffered;
		private ulong length;

		public HashBase()
		{
			HashSizeValue = 512;
			Initialize();
		}

		public override void Initialize()
		{
			state[0] = 0x6a09e667f3bcc908UL; state[1] = 0xbb67ae8584caa73bUL; state[2] = 0x3c6ef372fe94f82bUL; state[3] = 0xa54ff53a5f1d36f1UL;
			state[4] = 0x510e527fade682d1UL; state[5] = 0x9b05688c2b3e6c1fUL; state[6] = 0x1f83d9abfb41bd6bUL; state[7] = 0x5be0cd19137e2179UL;
			buffered = 0;
			length = 0;
		}

		/// <summary>A copy that goes on from the same point.</summary>
		public virtual object Clone()
		{
			HashBase copy = new HashBase();
			CopyStateTo(copy);
			return copy;
		}

		public object Copy()
		{
			return Clone();
		}

		/// <summary>Copies the running state into the other object.</summary>
		protected void CopyStateTo(HashBase target)
		{
			Array.Copy(state, target.state, 8);
			target.buffer = (byte[])buffer.Clone();
			target.buffered = buffered;
			target.length = length;
		}

		protected override void HashCore(byte[] array, int ibStart, int cbSize)
		{
			length += (ulong)cbSize;
			while (cbSize > 0)
			{
				int n = Math.Min(128 - buffered, cbSize);
				Buffer.BlockCopy(array, ibStart, buffer, buffered, n);
				buffered += n;
				ibStart += n;
				cbSize -= n;
				if (buffered == 128)
				{
					Compress(buffer);
					buffered = 0;
				}
			}
		}

		protected override byte[] HashFinal()
		{
			ulong bits = length * 8;
			byte[] pad = new byte[(buffered < 112 ? 112 : 240) - buffered + 16];
			pad[0] = 0x80;
			for (int i = 0; i < 8; i++) pad[pad.Length - 1 - i] = (byte)(bits >> (8 * i));
			ulong saved = length;
			HashCore(pad, 0, pad.Length);
			length = saved;
			byte[] output = new byte[HashSizeValue / 8];
			for (int i = 0; i < output.Length; i++) output[i] = (byte)(state[i / 8] >> (56 - 8 * (i % 8)));
			return output;
		}

		private void Compress(byte[] block)
		{
			ulong[] w = new ulong[80];
			for (int t = 0; t < 16; t++)
			{
				ulong v = 0;
				for (int k = 0; k < 8; k++) v = (v << 8) | block[8 * t + k];
				w[t] = v;
			}
			for (int t = 16; t < 80; t++)
			{
				ulong s0 = Rotr(w[t - 15], 1) ^ Rotr(w[t - 15], 8) ^ (w[t - 15] >> 7);
				ulong s1 = Rotr(w[t - 2], 19) ^ Rotr(w[t - 2], 61) ^ (w[t - 2] >> 6);
				w[t] = w[t - 16] + s0 + w[t - 7] + s1;
			}
			ulong a = state[0], b = state[1], c = state[2], d = state[3], e = state[4], f = state[5], g = state[6], h = state[7];
			for (int t = 0; t < 80; t++)
			{
				ulong t1 = h + (Rotr(e, 14) ^ Rotr(e, 18) ^ Rotr(e, 41)) + ((e & f) ^ (~e & g)) + RoundConstants[t] + w[t];
				ulong t2 = (Rotr(a, 28) ^ Rotr(a, 34) ^ Rotr(a, 39)) + ((a & b) ^ (a & c) ^ (b & c));
				h = g; g = f; f = e; e = d + t1; d = c; c = b; b = a; a = t1 + t2;
			}
			state[0] += a; state[1] += b; state[2] += c; state[3] += d; state[4] += e; state[5] += f; state[6] += g; state[7] += h;
		}

		private static ulong Rotr(ulong x, int n)
		{
			return (x >> n) | (x << (64 - n));
		}
	}
}
