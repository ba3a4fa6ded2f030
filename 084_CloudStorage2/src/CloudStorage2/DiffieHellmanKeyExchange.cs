/*
 * Wraps the Windows CNG Diffie-Hellman functions in BCryptNative. One path generates a key pair
 * for a modulus and generator the caller supplies. The other imports the peer's public value and
 * the own key pair as blobs and derives a shared secret. Both paths open an algorithm provider and
 * build byte blobs whose fields are padded to one common byte length. They then call the native
 * functions in a fixed order and release their handles in a finally block. Modulus sizes above 512
 * bytes (4096 bits) are rejected on both paths.
 */
using System;
using System.Runtime.InteropServices;

namespace CloudStorage2
{
	/// <summary>
	/// Holds no state, so each static call is independent of the others.
	/// </summary>
	internal sealed class DiffieHellmanKeyExchange
	{
		// Generates a key pair for the given generator and modulus (at most 4096 bits).
		// Returns the private value first and the public value second.
		public static BigNumber4[] GenerateKeyPair(BigNumber4 generator, BigNumber4 modulus, int keySize)
		{
			IntPtr hAlgorithm = IntPtr.Zero;
			IntPtr hKey = IntPtr.Zero;

			// Convert bits to bytes
			int num = keySize / 8;

			// Limit the key size to 4096 bits
			if (num > 512)
			{
				throw new CodecException(1004, "The DH key size should less than or equal to 4096 bits.");
			}
			// Both values are padded to num bytes, the same length the parameter header declares;
			// keySize 1024 gives num 128, and a keySize not divisible by 8 is truncated, so 1020
			// becomes 127 bytes and 1016 bits.
			byte[] modulusBytes = CryptoHelpers.PadToLength(num, modulus.ToSignedBytes());
			byte[] generatorBytes = CryptoHelpers.PadToLength(num, generator.ToSignedBytes());

			// Opens the Diffie Hellman algorithm provider
			int status = BCryptNative.OpenAlgorithm(out hAlgorithm, BCryptNative.DhAlgorithm, null, 0);
			if (status != 0) throw new CodecException(1003, "Cannot open Diffie Hellman algorithm provider.");

			// The try begins only after the provider opened, so the finally block closes it on
			// every later exit, including each throw below.
			try
			{
				// Create a DH key pair
				status = BCryptNative.GenerateKeyPair(hAlgorithm, out hKey, num * 8, 0);
				if (status != 0)
				{
					throw new CodecException(1004, "Cannot generate Diffie Hellman key pair.");
				}

				// Set P and G params
				int headerLength = 12 + num * 2;
				// The header is three 4-byte fields (total length, magic, key length) written by
				// BitConverter in machine byte order, followed by modulus then generator; for num
				// 128 headerLength is 12 + 256 = 268.
				byte[] array = new byte[headerLength];
				byte[] value = BitConverter.GetBytes(headerLength);
				byte[] value2 = BitConverter.GetBytes(num);
				int offset = 0;
				Array.Copy(value, 0, array, offset, 4);
				offset += 4;
				Array.Copy(BCryptNative.DhParametersMagic, 0, array, offset, 4);
				offset += 4;
				Array.Copy(value2, 0, array, offset, 4);
				offset += 4;
				Array.Copy(modulusBytes, 0, array, offset, num);
				offset += num;
				Array.Copy(generatorBytes, 0, array, offset, num);
				offset += num;
				// The parameters are written after GenerateKeyPair creates the handle and before
				// FinalizeKeyPair, which produces the key values from them.
				status = BCryptNative.WriteProperty(hKey, BCryptNative.DhParametersProperty, array, 0);
				if (status != 0) throw new CodecException(1004, "Cannot import Diffie Hellman parameters.");

				// Generate the keys
				status = BCryptNative.FinalizeKeyPair(hKey, 0);
				if (status != 0) throw new CodecException(1004, "Cannot generate Diffie Hellman key pair.");

				// Export the key to read its public and private parts
				int size = 0;
				// This first call passes a null buffer only to learn the blob size; the second
				// call fills an array of exactly that size.
				status = BCryptNative.ExportKey(hKey, IntPtr.Zero, BCryptNative.DhPrivateBlob, null, 0, out size, 0);
				if (status != 0) throw new CodecException(1004, "Cannot generate Diffie Hellman key pair.");
				byte[] array2 = new byte[size];
				status = BCryptNative.ExportKey(hKey, IntPtr.Zero, BCryptNative.DhPrivateBlob, array2, array2.Length, out size, 0);
				if (status != 0) throw new CodecException(1004, "Cannot generate Diffie Hellman key pair.");
				// The little-endian field at offset 4 holds the byte length of each value field,
				// and every offset below is computed from it.
				int length = (int)StringUtil.ReadLittleEndian(array2, 4, 4);
				var publicValue = new byte[length];
				var privateValue = new byte[length];
				// After the 8-byte header come modulus and generator, then the public and private
				// values, each length bytes long; for length 128 the public value starts at 264
				// and the private at 392.
				Array.Copy(array2, 8 + 2 * length, publicValue, 0, length);
				Array.Copy(array2, 8 + 3 * length, privateValue, 0, length);

				return new BigNumber4[] { new BigNumber4(1, privateValue), new BigNumber4(1, publicValue) };
			}
			finally
			{
				// Destroy handles
				if (hAlgorithm != IntPtr.Zero)
				{
					BCryptNative.CloseAlgorithm(hAlgorithm, 0);
				}
				// Each handle is released only if it was set, so a failure partway still frees
				// what had been created.
				if (hKey != IntPtr.Zero)
				{
					BCryptNative.DestroyKeyHandle(hKey);
				}
			}
		}

		// Derives the shared secret without the own public value
		public static byte[] DeriveSharedSecretSimple(BigNumber4 peerPublic, BigNumber4 privateKey, BigNumber4 modulus, BigNumber4 generator)
		{
			// Passing null for the own public value makes DeriveSharedSecretCore fill that blob
			// field with zeros.
			return DeriveSharedSecret(peerPublic, null, privateKey, modulus, generator);
		}

		// Derives the shared secret with the default derivation mode
		public static byte[] DeriveSharedSecret(BigNumber4 peerPublic, BigNumber4 publicKey, BigNumber4 privateKey, BigNumber4 modulus, BigNumber4 generator)
		{
			// Hash name, prepend and append are null; DeriveSharedSecretCore reads them only when
			// derivationMode equals HashKdf.
			return DeriveSharedSecretCore(peerPublic, publicKey, privateKey, modulus, generator, BCryptNative.TruncateKdf, null, null, null);
		}

		// Imports the peer's public value and the own key pair, then derives the shared secret
		public static byte[] DeriveSharedSecretCore(BigNumber4 peerPublic, BigNumber4 publicKey, BigNumber4 privateKey, BigNumber4 modulus, BigNumber4 generator, string derivationMode, string hashAlgorithm, byte[] secretPrepend, byte[] secretAppend)
		{
			IntPtr hAlgorithm = IntPtr.Zero;
			IntPtr hPeerKey = IntPtr.Zero;
			IntPtr hOwnKey = IntPtr.Zero;
			IntPtr hSecret = IntPtr.Zero;
			IntPtr prependPtr = IntPtr.Zero;
			IntPtr appendPtr = IntPtr.Zero;
			IntPtr hashNamePtr = IntPtr.Zero;
			// The three slots hold the hash algorithm name, prepended bytes and appended bytes,
			// and they are filled only in HashKdf mode.
			var kdfParameters = new BCryptNative.KdfBuffer[3];
			GCHandle kdfParametersHandle = default(GCHandle);
			byte[] array = null;

			// Open Diffie Helman algorithm provider
			int num = BCryptNative.OpenAlgorithm(out hAlgorithm, BCryptNative.DhAlgorithm, null, 0);
			if (num != 0) throw new CodecException(1003, "Cannot open Diffie Hellman algorithm provider.");

			try
			{
				// Round the modulus length to a multiple of 8 bytes
				byte[] modulusBytes = modulus.ToSignedBytes();
				// The length is rounded to the nearest multiple of 8, and a remainder of 4 rounds
				// up: 129 bytes gives 128, 132 gives 136, and every field below is padded to that
				// length.
				int keyLength = modulusBytes.Length - modulusBytes.Length % 8 + ((modulusBytes.Length % 8 < 4) ? 0 : 8);

				// Limit the key size to 4096 bits
				if (keyLength > 512)
				{
					throw new CodecException(1004, "The DH key size should less than or equal to 4096 bits.");
				}

				// Resize arrays to the destined length
				byte[] peerPublicBytes = CryptoHelpers.PadToLength(keyLength, peerPublic.ToSignedBytes());
				byte[] publicBytes;
				if (publicKey == null)
				{
					// Without an own public value, this field is left as keyLength zero bytes.
					publicBytes = new byte[keyLength];
				}
				else
				{
					publicBytes = CryptoHelpers.PadToLength(keyLength, publicKey.ToSignedBytes());
				}
				byte[] privateBytes = CryptoHelpers.PadToLength(keyLength, privateKey.ToSignedBytes());
				modulusBytes = CryptoHelpers.PadToLength(keyLength, modulusBytes);
				byte[] generatorBytes = CryptoHelpers.PadToLength(keyLength, generator.ToSignedBytes());
				// The buffer holds 8 header bytes plus four keyLength fields (modulus, generator,
				// public, private), which fits the private blob; the public blob uses only the
				// first 8 + 3 * keyLength bytes of the same buffer.
				int bufferLength = 8 + keyLength * 4;
				array = new byte[bufferLength];

				// Create the key blob for the peer's public key
				byte[] value2 = BitConverter.GetBytes(keyLength);
				int blobLength = 8 + keyLength * 3;
				int offset = 0;
				Array.Copy(BCryptNative.DhPublicMagic, 0, array, offset, 4);
				offset += 4;
				Array.Copy(value2, 0, array, offset, 4);
				offset += 4;
				Array.Copy(modulusBytes, 0, array, offset, keyLength);
				offset += keyLength;
				Array.Copy(generatorBytes, 0, array, offset, keyLength);
				offset += keyLength;
				Array.Copy(peerPublicBytes, 0, array, offset, keyLength);
				// The status is stored in offset, which is reset to 0 before the second blob is
				// written over the same buffer.
				offset = BCryptNative.ImportKeyPair(hAlgorithm, IntPtr.Zero, BCryptNative.DhPublicBlob, ref hPeerKey, array, blobLength, 0u);
				if (offset != 0) throw new CodecException(1004, "Cannot import Diffie Hellman key pair. A");

				// Create the key blob of the own key pair
				blobLength = 8 + keyLength * 4;
				offset = 0;
				Array.Copy(BCryptNative.DhPrivateMagic, 0, array, offset, 4);
				offset += 4;
				Array.Copy(value2, 0, array, offset, 4);
				offset += 4;
				Array.Copy(modulusBytes, 0, array, offset, keyLength);
				offset += keyLength;
				Array.Copy(generatorBytes, 0, array, offset, keyLength);
				offset += keyLength;
				Array.Copy(publicBytes, 0, array, offset, keyLength);
				offset += keyLength;
				Array.Copy(privateBytes, 0, array, offset, keyLength);
				offset = BCryptNative.ImportKeyPair(hAlgorithm, IntPtr.Zero, BCryptNative.DhPrivateBlob, ref hOwnKey, array, blobLength, 0u);
				if (offset != 0) throw new CodecException(1004, "Cannot import Diffie Hellman key pair.");
				Array.Clear(array, 0, array.Length); // Erase the key information

				// Compute the shared secret
				offset = BCryptNative.SecretAgreement(hOwnKey, hPeerKey, ref hSecret, 0u);
				if (offset != 0) throw new CodecException(1005, "Cannot do Diffie Hellman key exchange.");

				// Derive the key
				uint secretLength = 0u;
				var parameterList = default(BCryptNative.KdfBufferList);

				// Set the KDF parameters when the derivation mode requires them
				if (derivationMode == BCryptNative.HashKdf)
				{
					kdfParameters[0].Type = BCryptNative.KdfHashAlgorithm;
					// Size counts UTF-16 characters plus the terminating null at two bytes each,
					// so "SHA256" gives (6 + 1) * 2 = 14; hashAlgorithm must be non-null in this
					// mode because its Length is read.
					kdfParameters[0].Size = (hashAlgorithm.Length + 1) * 2;
					hashNamePtr = Marshal.StringToCoTaskMemUni(hashAlgorithm);
					kdfParameters[0].Data = hashNamePtr;
					kdfParameters[1].Type = BCryptNative.KdfSecretPrepend;
					// A null or empty prepend gives size 0 and leaves Data as IntPtr.Zero, because
					// no memory is allocated in that case.
					kdfParameters[1].Size = ((secretPrepend == null) ? 0 : secretPrepend.Length);
					if (secretPrepend != null && secretPrepend.Length != 0)
					{
						prependPtr = Marshal.AllocHGlobal(secretPrepend.Length);
						Marshal.Copy(secretPrepend, 0, prependPtr, secretPrepend.Length);
					}
					kdfParameters[1].Data = prependPtr;
					kdfParameters[2].Type = BCryptNative.KdfSecretAppend;
					kdfParameters[2].Size = ((secretAppend == null) ? 0 : secretAppend.Length);
					if (secretAppend != null && secretAppend.Length != 0)
					{
						appendPtr = Marshal.AllocHGlobal(secretAppend.Length);
						Marshal.Copy(secretAppend, 0, appendPtr, secretAppend.Length);
					}
					kdfParameters[2].Data = appendPtr;
					parameterList.Count = kdfParameters.Length;
					// This takes the address of an array element; the handle keeps the array pinned
					// at the same place until both derive calls have finished.
					kdfParametersHandle = GCHandle.Alloc(kdfParameters, GCHandleType.Pinned);
					parameterList.Buffers = Marshal.UnsafeAddrOfPinnedArrayElement<BCryptNative.KdfBuffer>(kdfParameters, 0);
					parameterList.Version = 0;
				}
				// The same two-call pattern applies: the null output buffer returns the needed
				// length in secretLength, then the second call fills a buffer of that size; for
				// modes other than HashKdf the parameter list stays at its default.
				offset = BCryptNative.DeriveKey(hSecret, derivationMode, ref parameterList, null, 0u, out secretLength, 0u);
				if (offset != 0) throw new CodecException(1005, "Cannot derive Diffie Hellman key pair.");
				byte[] secret = new byte[(int)secretLength];
				offset = BCryptNative.DeriveKey(hSecret, derivationMode, ref parameterList, secret, secretLength, out secretLength, 0u);
				if (offset != 0) throw new CodecException(1005, "Cannot derive Diffie Hellman key pair.");

				// Reverse the byte order of the raw secret
				if (derivationMode == BCryptNative.TruncateKdf)
				{
					// Only the truncate mode is reversed; the hash mode returns the secret as the
					// provider produced it.
					Array.Reverse(secret, 0, secret.Length);
				}

				return secret;
			}
			finally
			{
				// The pin is released and the unmanaged copies are freed before the secret, key
				// handles and provider are closed, each only if it was created.
				if (kdfParametersHandle.IsAllocated)
				{
					kdfParametersHandle.Free();
				}
				if (hashNamePtr != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(hashNamePtr);
				}
				if (appendPtr != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(appendPtr);
				}
				if (prependPtr != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(prependPtr);
				}
				if (hSecret != IntPtr.Zero)
				{
					BCryptNative.DestroySecret(hSecret);
				}
				if (hPeerKey != IntPtr.Zero)
				{
					BCryptNative.DestroyKeyHandle(hPeerKey);
				}
				if (hOwnKey != IntPtr.Zero)
				{
					BCryptNative.DestroyKeyHandle(hOwnKey);
				}
				if (hAlgorithm != IntPtr.Zero)
				{
					BCryptNative.CloseAlgorithm(hAlgorithm, 0);
				}
			}
		}
	}
}
