using System;
using System.Security.Cryptography;
using System.Text;

namespace CloudStorage2
{
	// DSA implementation using CNG
	internal sealed class DsaCngKey2 : IDsaKeyStore
	{
		private IntPtr keyHandle = IntPtr.Zero; // Handle to the CNG DSA key
		private DSAParameters parameters = default(DSAParameters);
		private static string AlgorithmName = "DSA";

		public void ImportParameters(DSAParameters dsaParameters)
		{
			ImportParametersCore(dsaParameters);
		}

		public void ResetKey()
		{
			if (keyHandle != IntPtr.Zero) // If the instance currently represents a key pair, destroy it
			{
				NCryptNative.FreeHandle(ref keyHandle);
				keyHandle = IntPtr.Zero;
			}

			// Reset the DSAParameters structure
			this.parameters.P = null;
			this.parameters.Q = null;
			this.parameters.G = null;
			this.parameters.Y = null;
			this.parameters.X = null;
			this.parameters.J = null;
			this.parameters.Seed = null;
			this.parameters.Counter = 0;
		}

		public DSAParameters ExportParameters()
		{
			return this.parameters;
		}

		// Reads and returns the parameters of the internal DSA key pair. If there is no internal key pair, it creates one.
		public DSAParameters GenerateKey(int keySize)
		{
			return ExportKeyInternal(keySize, true);
		}

		// Imports DSA key and parameter information into the current instance.
		public void ImportParametersCore(DSAParameters dsaParameters)
		{
			uint status = 0u;
			// The parameters are stored before the key is built, so ExportParameters returns them
			// even when the import later throws.
			this.parameters = dsaParameters;
			CryptoHelpers.NormalizeDsaParameters(ref this.parameters);
			IntPtr hAlgorithm = IntPtr.Zero;
			if (keyHandle != IntPtr.Zero) // If the instance currently consists of another key, destroy it
			{
				NCryptNative.FreeHandle(ref keyHandle);
				keyHandle = IntPtr.Zero;
			}

			// Open the storage provider
			status = NCryptNative.OpenStorageProvider(out hAlgorithm, NCryptNative.ProviderName, 0);
			if (status != 0u)
			{
				ThrowOnError(status);
			}

			// Build the key blob
			byte[] blobMagic;
			string blobType;
			ByteBuffer3 blob = new ByteBuffer3();
			// P's byte length decides the blob layout; for example, a 128-byte P gives 1024 bits
			// and takes the shorter layout, while a 256-byte P gives 2048 bits and takes the
			// extended one.
			int keyBits = this.parameters.P.Length * 8; // P.Length = size of the key in bytes

			// Maximum length 1024 bits, minimum length 512 bits, derived from:
			// https://docs.microsoft.com/en-us/windows/desktop/SecCNG/cng-dsa-signatures
			if (keyBits >= 512 && keyBits <= 1024)
			{
				// A non-empty X selects the private blob; a null or empty X imports only the
				// public key.
				if (this.parameters.X != null && this.parameters.X.Length != 0) // If we are importing a private key
				{
					blobMagic = BCryptNative.DsaPrivateMagic;
					blobType = BCryptNative.DsaPrivateBlob;
				}
				else // Public key
				{
					blobMagic = BCryptNative.DsaPublicMagic;
					blobType = BCryptNative.DsaPublicBlob;
				}
				blob.Write(blobMagic);
				blob.Write(StringUtil.ToLittleEndian(keyBits / 8, 4)); // Key length
				if (this.parameters.Seed != null && this.parameters.Seed.Length != 0)
				{
					blob.Write(StringUtil.ToBigEndianBytes(this.parameters.Counter, 4));
					blob.Write(this.parameters.Seed);
				}
				else
				{
					// With no seed, the counter is written as four 0xFF bytes and the seed as
					// Q.Length bytes of 0xFF; ReadKeyBlob turns a counter of -1 back into a null
					// seed.
					blob.Write(new byte[]
					{
						byte.MaxValue,
						byte.MaxValue,
						byte.MaxValue,
						byte.MaxValue
					});
					// The filler has the length of Q, so for a 20-byte Q it is 20 bytes of 0xFF,
					// and Q starts at the same offset as it would after a 20-byte seed.
					for (int i = 0; i < this.parameters.Q.Length; i++)
					{
						blob.WriteByte(255);
					}
				}
				// Q, P, G and Y are written in this order after the header; ReadKeyBlob reads them
				// back in the same order.
				blob.Write(this.parameters.Q);
				blob.Write(this.parameters.P);
				blob.Write(this.parameters.G);
				blob.Write(this.parameters.Y);

				// Only when importing a private key
				if (blobMagic == BCryptNative.DsaPrivateMagic)
				{
					blob.Write(this.parameters.X);
				}
			}
			else if (keyBits > 1024 && keyBits <= 3072)
			{
				if (this.parameters.X != null && this.parameters.X.Length != 0) // If we are importing a private key
				{
					blobMagic = BCryptNative.DsaPrivateMagicV2;
					blobType = BCryptNative.DsaPrivateBlob;
				}
				else // Public key
				{
					blobMagic = BCryptNative.DsaPublicMagicV2;
					blobType = BCryptNative.DsaPublicBlob;
				}
				blob.Write(blobMagic);
				blob.Write(StringUtil.ToLittleEndian(keyBits / 8, 4)); // Key length
				// Two 4-byte header fields, each holding 1, follow the key length; ReadKeyBlob
				// skips them when it reads an extended blob.
				blob.Write(StringUtil.ToLittleEndian(1L, 4));
				blob.Write(StringUtil.ToLittleEndian(1L, 4));
				if (this.parameters.Seed != null && this.parameters.Seed.Length != 0)
				{
					blob.Write(StringUtil.ToLittleEndian(this.parameters.Seed.Length, 4));
					blob.Write(StringUtil.ToLittleEndian(this.parameters.Q.Length, 4));
					blob.Write(StringUtil.ToBigEndianBytes(this.parameters.Counter, 4));
					blob.Write(this.parameters.Seed);
				}
				else
				{
					// Without a seed, both the seed length and the group size take Q's length, so
					// the filler below matches the declared seed length.
					blob.Write(StringUtil.ToLittleEndian(this.parameters.Q.Length, 4));
					blob.Write(StringUtil.ToLittleEndian(this.parameters.Q.Length, 4));
					blob.Write(new byte[]
					{
						byte.MaxValue,
						byte.MaxValue,
						byte.MaxValue,
						byte.MaxValue
					});
					for (int j = 0; j < this.parameters.Q.Length; j++)
					{
						blob.WriteByte(255);
					}
				}
				blob.Write(this.parameters.Q);
				blob.Write(this.parameters.P);
				blob.Write(this.parameters.G);
				blob.Write(this.parameters.Y);

				// Only when importing a private key
				if (blobMagic == BCryptNative.DsaPrivateMagicV2)
				{
					blob.Write(this.parameters.X);
				}
			}
			else
			{
				// Keys under 512 bits or over 3072 bits are rejected before any import is
				// attempted, and the opened provider handle is not freed on this path.
				throw new CodecException("Inner Error: Unsupported key size");
			}

			try
			{
				status = NCryptNative.ImportKey(hAlgorithm, IntPtr.Zero, blobType, IntPtr.Zero, out keyHandle, blob.ToBytes(), blob.Size(), 0);
				if (status != 0u) // If the API functions failed
				{
					ThrowOnError(status);
				}
			}
			finally
			{
				// The provider handle is freed even when the import fails; keyHandle may still be
				// set by a failed import.
				NCryptNative.FreeHandle(ref hAlgorithm);
			}
		}

		// Returns the DSAParameters of the internal key, creating a key first if there is none. The private key is included when includePrivate is true.
		public DSAParameters ExportKeyInternal(int keySize, bool includePrivate)
		{
			if (keyHandle == IntPtr.Zero)
			{
				this.CreateKey(keySize);
			}
			ReadKeyBlob(includePrivate, ref this.parameters);
			return this.parameters;
		}

		// Generates a DSA key with the specified size. If keySize is not positive, the provider's default length is used.
		private void CreateKey(int keySize)
		{
			uint status = 0u;
			IntPtr hAlgorithm = IntPtr.Zero;
			// The old handle is freed but not reset to zero here; CreatePersistedKey overwrites it
			// below.
			if (keyHandle != IntPtr.Zero)
			{
				NCryptNative.FreeHandle(ref keyHandle);
			}
			try
			{
				status = NCryptNative.OpenStorageProvider(out hAlgorithm, NCryptNative.ProviderName, 0);
				if (status != 0u)
				{
					ThrowOnError(status);
				}
				string pszAlgId = AlgorithmName;
				status = NCryptNative.CreatePersistedKey(hAlgorithm, out this.keyHandle, pszAlgId, null, 0, 0);
				if (status != 0u)
				{
					ThrowOnError(status);
				}
				// The export policy has to be set before FinalizeKey, or ReadKeyBlob cannot export
				// the private part.
				byte[] bytes = BitConverter.GetBytes(NCryptNative.OverwriteKeyFlag);
				status = NCryptNative.SetProperty(this.keyHandle, "Export Policy", bytes, bytes.Length, 2147483648u);
				if (status != 0u)
				{
					ThrowOnError(status);
				}
				// A keySize of zero or less leaves the length property unset, so the provider
				// picks the length.
				if (keySize > 0)
				{
					byte[] bytes2 = BitConverter.GetBytes(keySize);
					status = NCryptNative.SetProperty(this.keyHandle, "Length", bytes2, bytes2.Length, 0u);
					if (status != 0u)
					{
						ThrowOnError(status);
					}
				}

				// Finalize the generation of the key pair
				status = NCryptNative.FinalizeKey(this.keyHandle, 0);
				if (status != 0u)
				{
					ThrowOnError(status);
				}
			}
			finally
			{
				NCryptNative.FreeHandle(ref hAlgorithm);
			}
		}

		// Exports the internal key and fills DSAParameters from its blob. The private part is exported only if includePrivate is true.
		private void ReadKeyBlob(bool includePrivate, ref DSAParameters result)
		{
			uint status = 0u;
			int size = 0;
			string blobType = (includePrivate ? BCryptNative.DsaPrivateBlob : BCryptNative.DsaPublicBlob);
			// Find out the required size
			status = NCryptNative.ExportKey(this.keyHandle, IntPtr.Zero, blobType, IntPtr.Zero, null, 0, out size, 0);
			if (status != 0u) // If the API function failed
			{
				ThrowOnError(status);
			}
			byte[] array = new byte[size];

			// Export the key from the key manager
			status = NCryptNative.ExportKey(this.keyHandle, IntPtr.Zero, blobType, IntPtr.Zero, array, array.Length, out size, 0);
			if (status != 0u) // If the API function failed
			{
				ThrowOnError(status);
			}
			result = default(DSAParameters);

			// Read the key blob header
			string exportedType = "";
			int offset = 0;
			bool extended = false;
			if (ByteBuffer3.RangesEqual(array, 0, BCryptNative.DsaPublicMagic, offset, 4)) // Public key
			{
				exportedType = BCryptNative.DsaPublicBlob;
			}
			else if (ByteBuffer3.RangesEqual(array, 0, BCryptNative.DsaPrivateMagic, offset, 4)) // Public and private keys
			{
				exportedType = BCryptNative.DsaPrivateBlob;
			}
			else if (ByteBuffer3.RangesEqual(array, 0, BCryptNative.DsaPublicMagicV2, offset, 4)) // Public key with length > 1024
			{
				extended = true;
				exportedType = BCryptNative.DsaPublicBlob;
			}
			else if (ByteBuffer3.RangesEqual(array, 0, BCryptNative.DsaPrivateMagicV2, offset, 4)) // Public and private key with length > 1024
			{
				extended = true;
				exportedType = BCryptNative.DsaPrivateBlob;
			}
			else
			{
				throw new CodecException("Specified DSA keys are invalid.");
			}
			offset += 4;
			if (!extended) // Regular import
			{
				// In the short layout, Seed, Q and X are always read as 20 bytes, and only P, G
				// and Y use the key length from the header.
				int keyLength = (int)StringUtil.ReadLittleEndian(array, offset, 4); // Key length
				offset += 4;
				result.Counter = (int)StringUtil.ReadInt64BigEndian(array, offset, 4);
				offset += 4;
				result.Seed = new byte[20];
				Array.Copy(array, offset, result.Seed, 0, 20);
				offset += 20;
				result.Q = new byte[20];
				Array.Copy(array, offset, result.Q, 0, 20);
				offset += 20;
				result.P = new byte[keyLength];
				Array.Copy(array, offset, result.P, 0, keyLength);
				offset += keyLength;
				result.G = new byte[keyLength];
				Array.Copy(array, offset, result.G, 0, keyLength);
				offset += keyLength;
				result.Y = new byte[keyLength];
				Array.Copy(array, offset, result.Y, 0, keyLength);
				offset += keyLength;
				if (exportedType == BCryptNative.DsaPrivateBlob)
				{
					result.X = new byte[20];
					Array.Copy(array, offset, result.X, 0, 20);
				}
			}
			else // Extended modulus for key length > 1024
			{
				int keyLength = (int)StringUtil.ReadLittleEndian(array, offset, 4); // P and G and Y length
				// Skips the key length and the two 4-byte fields that ImportParametersCore writes
				// as 1.
				offset += 12; // 4 bytes for key length plus two 4-byte header fields
				int seedLength = (int)StringUtil.ReadLittleEndian(array, offset, 4);
				offset += 4;
				int groupSize = (int)StringUtil.ReadLittleEndian(array, offset, 4);
				offset += 4;
				result.Counter = (int)StringUtil.ReadInt64BigEndian(array, offset, 4);
				offset += 4;
				result.Seed = new byte[seedLength];
				Array.Copy(array, offset, result.Seed, 0, seedLength);
				offset += seedLength;
				result.Q = new byte[groupSize];
				Array.Copy(array, offset, result.Q, 0, groupSize);
				offset += groupSize;
				result.P = new byte[keyLength];
				Array.Copy(array, offset, result.P, 0, keyLength);
				offset += keyLength;
				result.G = new byte[keyLength];
				Array.Copy(array, offset, result.G, 0, keyLength);
				offset += keyLength;
				result.Y = new byte[keyLength];
				Array.Copy(array, offset, result.Y, 0, keyLength);
				offset += keyLength;
				if (exportedType == BCryptNative.DsaPrivateBlob)
				{
					result.X = new byte[groupSize];
					Array.Copy(array, offset, result.X, 0, groupSize);
				}
			}
			// The seedless import wrote four 0xFF bytes as the counter, and those bytes read back
			// as -1.
			if (result.Counter == -1) // A counter of -1 marks a key stored without seed
			{
				result.Counter = 0;
				result.Seed = null;
			}
		}

		// Creates and returns the signature for the specified hash
		public byte[] SignHash(byte[] hash, string hashAlgorithm, int options)
		{
			byte[] array = null;
			uint status = 0u;
			int size = 0;
			if (this.keyHandle == IntPtr.Zero)
			{
				throw new CodecException("Specified DSA keys are invalid.");
			}

			// Sign the hash
			status = NCryptNative.SignHash(this.keyHandle, IntPtr.Zero, hash, hash.Length, null, 0, out size, 0);
			if (status != 0u) // If the API function failed
			{
				ThrowOnError(status);
			}
			array = new byte[size];
			status = NCryptNative.SignHash(this.keyHandle, IntPtr.Zero, hash, hash.Length, array, array.Length, out size, 0);
			if (status != 0u) // If the API function failed
			{
				ThrowOnError(status);
			}
			return array;
		}

		// Verifies a prehashed signature
		public bool VerifySignature(byte[] signature, byte[] hash, string hashAlgorithm)
		{
			if (this.keyHandle == IntPtr.Zero)
			{
				throw new CodecException("Specified DSA keys are invalid.");
			}
			uint status = NCryptNative.VerifySignature(this.keyHandle, IntPtr.Zero, hash, hash.Length, signature, signature.Length, 0);
			// Any non-zero status counts as a failed verification instead of throwing, so provider
			// errors also return false.
			return status == 0u;
		}

		// Throws a CodecException describing a failed status code
		private void ThrowOnError(uint status)
		{
			if (status == 0u)
			{
				return;
			}
			if (status == 2148073510u)
			{
				throw new CodecException("Inner Error: The supplied handle is invalid.");
			}
			if (status == 2148073512u)
			{
				throw new CodecException("Inner Error: The buffer supplied to a function was too small.");
			}
			if (status == 2148073513u)
			{
				throw new CodecException("Inner Error: The requested operation is not supported.");
			}
			if (status == 2148073511u)
			{
				throw new CodecException("Inner Error: The parameter is incorrect.");
			}
			// Unrecognized codes are shown in hexadecimal, for example 0x80090026.
			throw new CodecException("Inner Error: 0x" + Convert.ToString((long)status, 16));
		}
	}
}
