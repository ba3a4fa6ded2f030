using System;
using System.Security.Cryptography;

namespace CloudStorage2 {
	/// <summary>
	/// PBKDF2 key derivation using a keyed hash as the pseudorandom function.
	/// </summary>
	internal sealed class Pbkdf2KeyDerivation {
		private string hmacName = "HMACSHA1";
		private byte[] password = new byte[0];
		private byte[] salt = new byte[0];
		private static byte[] emptyBytes = new byte[0];
		private int iterationCount;
		private int keyLength;
		private byte[] derivedKey;

		public String HmacName() {
			return hmacName;
		}

		public void HmacName(String value) {
			hmacName = value;
		}

		public byte[] Password() {
			return password;
		}

		public void Password(byte[] value) {
			password = value;
		}

		public byte[] Salt() {
			return salt;
		}

		public void Salt(byte[] value) {
			salt = value;
		}

		/// <summary> Get KDF iteration counter. </summary>
		public int IterationCount() {
			return iterationCount;
		}

		/// <summary> Set KDF iteration counter. </summary>
		public void IterationCount(int x) {
			iterationCount = x;
		}

		/// <summary> Get KDF output size in bits. </summary>
		public int KeyLength() {
			return keyLength;
		}

		/// <summary> Set KDF output size in bits. </summary>
		public void KeyLength(int x) {
			keyLength = x;
		}

		/// <summary>Derives the key from the configured settings.</summary>
		public byte[] DeriveKey() {
			KeyedHashAlgorithm prf = CryptoHelpers.CreateKeyedHash(HmacName());
			// Uses HMACSHA1 unless a different name has been set. KeyLength is in bits, so a value
			// of 256 gives a 32-byte key.
			return DeriveKeyBytes(prf, this.Password(), this.Salt(), this.IterationCount(), this.KeyLength());
		}

		public byte[] DeriveKeyBytes(KeyedHashAlgorithm prf, byte[] Secret, byte[] Seed, int C, int sL) {
			// Integer division drops a partial byte, so a value of 100 bits gives 12 bytes.
			int dkLen = sL/8;
			int hLen = CryptoHelpers.GetHashSizeBits(prf)/8;
			derivedKey = new byte[dkLen];

			// PBKDF2 limits the output to (2^32 - 1) blocks of the PRF size; the comparison is
			// done in double.
			if (dkLen > (Math.Pow(2, 32)-1)*hLen) {
				throw new CodecException(200, "derived key too long");
			}

			// A null password or salt is treated as empty instead of throwing.
			if(Secret==null) {
				Secret = emptyBytes;
			}
			if (Seed==null) {
				Seed = emptyBytes;
			}

			// With 20-byte HMAC-SHA1 output and dkLen = 32, l = 2, so 40 bytes are computed and
			// the first 32 are kept.
			int l = BlockCount(dkLen, hLen);
			byte[] T = new byte[l*hLen];
			int B = 0;
			for (int i = 0; i < l; i++) {
				ComputeBlock(prf, Secret, Seed, C, i, T, B);
				B += hLen;
			}

			NetHelpers.CopyBytes(T, 0, this.derivedKey, 0, dkLen);
			return derivedKey;
		}

		private static void ComputeBlock(KeyedHashAlgorithm prf, byte[] Secret, byte[] Seed, int C, int targetBlockNr, byte[] target, int targetOffset) {
			// PBKDF2 numbers its blocks from 1, so the zero-based loop index is shifted here.
			targetBlockNr += 1;

			//init input to PRF
			byte[] U = new byte[Seed.Length+4];
			NetHelpers.CopyBytes(Seed, 0, U, 0, Seed.Length);
			// The block index is appended to the salt as a 4-byte big-endian integer, as PBKDF2
			// requires.
			U[Seed.Length] = (byte) (((long)(targetBlockNr & 0xFF000000)) >> 24);
			U[Seed.Length+1] = (byte) ((targetBlockNr & 0xFF0000) >> 16);
			U[Seed.Length+2] = (byte) ((targetBlockNr & 0xFF00) >> 8);
			U[Seed.Length+3] = (byte) (targetBlockNr & 0xFF);

			//recursively calculate next PRF input, T = U^1 ^ U^2 ^ ...
			byte[] currPRFOutput = new byte[CryptoHelpers.GetHashSizeBits(prf)/8];
			// Each pass feeds the previous PRF output back in as its input and XORs the result
			// into the block. With C = 0 the block stays all zero.
			for (int i = 0; i < C; i++) {
				prf.Initialize();
				// The key is set again after every Initialize so that each of the C passes is a
				// fresh keyed hash over U only.
				CryptoHelpers.SetHmacKey(prf, Secret);
				prf.TransformFinalBlock(U, 0, U.Length);
				U = CryptoHelpers.GetHashValue(prf);

				XorInto(currPRFOutput, U);
			}

			//done, copy the resulting block to output
			NetHelpers.CopyBytes(currPRFOutput, 0, target, targetOffset, currPRFOutput.Length);
		}

		// t = t ^ U
		private static void XorInto(byte[] t, byte[] U) {
			for(int i = 0; i < t.Length; i++) {
				t[i] ^= U[i];
			}
		}

		private int BlockCount(int tempDK, int tempHLen) {
			// This is ceiling division; for example 32 bytes with 20-byte blocks gives 1 + 1 = 2.
			return tempDK/tempHLen + ( (tempDK%tempHLen > 0)?1:0 );
		}
	}
}
