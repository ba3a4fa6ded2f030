/*
 * Derives key bytes with the PBKDF2 scheme. Each output block XORs together a chain of HMAC
 * outputs that starts from the salt input plus a block number, and the blocks are joined and cut
 * to the requested length. The parameters are held in fields set through the setters and read by
 * DeriveKey, which builds the HMAC from its name. DeriveKeyCore can also be called directly with
 * an HMAC instance, and it keeps its last result in derivedKey.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal sealed class Pbkdf2Generator
	{
		private static byte[] emptyBytes = new byte[0];
		private string hmacName = "HMACSHA1";
		private byte[] salt = new byte[0];
		private byte[] password = new byte[0];
		private int iterations;
		private int keyLength;
		private byte[] derivedKey;
		
		public string GetHmacName()
		{
			return this.hmacName;
		}
		
		public void SetHmacName(string value)
		{
			this.hmacName = value;
		}
		
		public byte[] GetSalt()
		{
			return this.salt;
		}
		
		public void SetSalt(byte[] value)
		{
			this.salt = value;
		}
		
		public byte[] GetPassword()
		{
			return this.password;
		}
		
		public void SetPassword(byte[] value)
		{
			this.password = value;
		}
		
		public int GetIterations()
		{
			return this.iterations;
		}
		
		public void SetIterations(int value)
		{
			this.iterations = value;
		}
		
		public int GetKeyLength()
		{
			return this.keyLength;
		}
		
		public void SetKeyLength(int value)
		{
			this.keyLength = value;
		}
		
		public byte[] DeriveKey()
		{
			return this.DeriveKeyCore(CryptoUtilities.CreateKeyedHashAlgorithm(this.GetHmacName()), this.GetSalt(), this.GetPassword(), this.GetIterations(), this.GetKeyLength());
		}
		
		public byte[] DeriveKeyCore(KeyedHashAlgorithm hmac, byte[] keyBytes, byte[] saltBytes, int iterationCount, int length)
		{
			// The length arrives in bits and is turned into bytes by integer division; for
			// example, 260 becomes 32.
			length /= 8;
			int len = CryptoUtilities.GetHashSize(hmac) / 8;
			this.derivedKey = new byte[length];
			// Caps the output at 2^32 - 1 hash-sized blocks, because block numbers are written as
			// four bytes.
			if ((double)length > (Math.Pow(2.0, 32.0) - 1.0) * (double)len)
			{
				throw new CryptoException(200, "derived key too long");
			}
			if (keyBytes == null)
			{
				keyBytes = Pbkdf2Generator.emptyBytes;
			}
			if (saltBytes == null)
			{
				saltBytes = Pbkdf2Generator.emptyBytes;
			}
			// For example, 32 bytes with a 20-byte hash gives 2 blocks: 40 bytes are computed and
			// only the first 32 are copied. A length of 0 gives an empty key.
			int blockCount = this.CeilDivide(length, len);
			byte[] blocks = new byte[blockCount * len];
			int blockOffset = 0;
			for (int i = 0; i < blockCount; i++)
			{
				Pbkdf2Generator.ComputeBlock(hmac, keyBytes, saltBytes, iterationCount, i, blocks, blockOffset);
				blockOffset += len;
			}
			ThreadWaiter.CopyArray(blocks, 0, this.derivedKey, 0, length);
			return this.derivedKey;
		}
		
		private static void ComputeBlock(KeyedHashAlgorithm hmac, byte[] keyBytes, byte[] saltBytes, int iterationCount, int blockIndex, byte[] output, int outputOffset)
		{
			// Block numbers start at 1 and are appended big-endian after the salt, so index 0
			// becomes the bytes 00 00 00 01.
			blockIndex++;
			byte[] hashInput = new byte[saltBytes.Length + 4];
			ThreadWaiter.CopyArray(saltBytes, 0, hashInput, 0, saltBytes.Length);
			hashInput[saltBytes.Length] = (byte)((blockIndex & 4278190080L) >> 24);
			hashInput[saltBytes.Length + 1] = (byte)((blockIndex & 16711680) >> 16);
			hashInput[saltBytes.Length + 2] = (byte)((blockIndex & 65280) >> 8);
			hashInput[saltBytes.Length + 3] = (byte)(blockIndex & 255);
			byte[] blockResult = new byte[CryptoUtilities.GetHashSize(hmac) / 8];
			// Each pass restarts the HMAC with the same key and feeds it the previous output; on
			// the first pass that is the salt plus the block number. The result is XORed into a
			// block that starts at zero, so an iteration count of 0 or less leaves the block all
			// zeros.
			for (int i = 0; i < iterationCount; i++)
			{
				hmac.Initialize();
				CryptoUtilities.SetHashKey(hmac, keyBytes);
				hmac.TransformFinalBlock(hashInput, 0, hashInput.Length);
				hashInput = CryptoUtilities.GetHashValue(hmac);
				Pbkdf2Generator.XorInto(blockResult, hashInput);
			}
			ThreadWaiter.CopyArray(blockResult, 0, output, outputOffset, blockResult.Length);
		}
		
		private static void XorInto(byte[] target, byte[] source)
		{
			for (int i = 0; i < target.Length; i++)
			{
				target[i] ^= source[i];
			}
		}
		
		private int CeilDivide(int dividend, int divisor)
		{
			// Rounds up; for example, 32 and 20 give 1 + 1 = 2. A zero divisor throws
			// DivideByZeroException.
			return dividend / divisor + ((dividend % divisor > 0) ? 1 : 0);
		}
	}
}
