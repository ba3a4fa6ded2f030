/*
 * Builds Diffie-Hellman key pairs and shared secrets by packing padded big-number values into
 * fixed binary blobs and passing them to native CNG calls, each returning a status that must be
 * zero. GenerateKeyPair builds a prime-and-generator blob, applies it to a new key, then exports
 * the finished key and reads the private and public values out by offset. DeriveSharedSecretCore
 * imports the peer public key and the own key pair with the same prime and generator, combines
 * them and derives the secret. Optional KDF inputs are copied to unmanaged memory for that call.
 * Every native handle and unmanaged buffer is released in finally blocks.
 */
using System;
using System.Runtime.InteropServices;
namespace CloudStorage2
{
    /// <summary>
    /// Provides support for Diffie Hellman operations.
    /// </summary>
    internal sealed class DhKeyAgreement
    {
        // Public operations
        /// <summary>
        /// Generate DH key pair.
        /// </summary>
        /// <param name="generator">The DH generator.</param>
        /// <param name="prime">The DH prime.</param>
        /// <param name="keySize">The number of bits in the key.</param>
        /// <returns>The generated DH key pair as [private, public].</returns>
        /// <exception cref="CryptoException">Indicates some cryptography error.</exception>
        public static BigNumber3[] GenerateKeyPair(BigNumber3 generator, BigNumber3 prime, int keySize)
        {
            // Both handles start at zero so the finally block releases only the handles that were
            // actually obtained.
            IntPtr algorithmHandle = IntPtr.Zero;
            IntPtr keyHandle = IntPtr.Zero;

            // Get the key size in bytes
            int keyLength = keySize / 8;

            // Integer division truncates, so keySize 4096 gives 512 and passes, while 4104 gives
            // 513 and throws; a keySize from 4097 to 4103 also truncates to 512 and passes.
            if (keyLength > 512)
                throw new CryptoException(1004, "The DH key size should less than or equal to 4096 bits.") ;

            // Equalize the buffers
            byte[] primeBytes = CryptoUtilities.PadToLength(keyLength, prime.ToSignedBytes());
            // Padding both values to keyLength lets each one fill exactly keyLength bytes of the
            // parameter blob below.
            byte[] generatorBytes = CryptoUtilities.PadToLength(keyLength, generator.ToSignedBytes());

            // Open DH algorithm
            int status = NativeCng.D( out algorithmHandle, NativeCng.m, null, 0);
            if (status != 0)
                throw new CryptoException(1003, "Cannot open Diffie Hellman algorithm provider.") ;

            // The try starts only after the algorithm handle is open, so a failed open throws
            // without needing cleanup.
            try
            {
                // Generate the DH key pair
                status = NativeCng.Q(algorithmHandle, out keyHandle, keyLength * 8, 0);
                // Passing keyLength * 8 rounds a keySize that is not a multiple of 8 down, for
                // example 2050 to 2048 bits.
                if (status != 0)
                    throw new CryptoException(1004, "Cannot generate Diffie Hellman key pair.") ;

                // Import DH parameters
                int parameterSize = 12 + keyLength * 2;
                // The blob is a 12-byte header of three 4-byte fields followed by the prime and
                // the generator; for keySize 2048, keyLength is 256 and parameterSize is 12 + 512
                // = 524.
                byte[] parameterBlob = new byte[parameterSize];

                // "Size" field of header
                byte[] sizeBytes = BitConverter.GetBytes(parameterSize);
                // "Key length" field of header
                byte[] keyLengthBytes = BitConverter.GetBytes(keyLength);

                // Format DH parameters
                int offset = 0;
                // The size and key length fields come from BitConverter, so they are in the
                // machine's byte order; the middle field is the 4-byte constant NativeCng.osl.
                Array.Copy(sizeBytes, 0, parameterBlob, offset, 4);
                offset += 4;
                Array.Copy(NativeCng.osl, 0, parameterBlob, offset, 4);
                offset += 4;
                Array.Copy(keyLengthBytes, 0, parameterBlob, offset, 4);
                offset += 4;
                // The prime starts at offset 12 and the generator at 12 + keyLength, each exactly
                // keyLength bytes long.
                Array.Copy(primeBytes, 0, parameterBlob, offset, keyLength);
                offset += keyLength;
                Array.Copy(generatorBytes, 0, parameterBlob, offset, keyLength);
                offset += keyLength;

                // Import DH parameters
                status = NativeCng.H(keyHandle, NativeCng.oss, parameterBlob, 0);
                if (status != 0)
                    throw new CryptoException(1004, "Cannot import Diffie Hellman parameters.");

                // Finalize generation of key pair
                status = NativeCng.y(keyHandle, 0);
                if (status != 0)
                    throw new CryptoException(1004, "Cannot generate Diffie Hellman key pair.");

                //Export the generated key pair to a blob
                int blobSize = 0;
                // The first export passes no buffer and only fills blobSize, which then sizes the
                // array for the second export.
                status = NativeCng.ExportKey(keyHandle, IntPtr.Zero, NativeCng.ost, null, 0, out blobSize, 0);
                if (status != 0)
                    throw new CryptoException(1004, "Cannot generate Diffie Hellman key pair.");

                byte[] keyBlob = new byte[blobSize];
                status = NativeCng.ExportKey(keyHandle, IntPtr.Zero, NativeCng.ost, keyBlob, keyBlob.Length, out blobSize, 0);
                if (status != 0)
                    throw new CryptoException(1004, "Cannot generate Diffie Hellman key pair.");

                // Return generated [private, public] key on success
                int blobKeyLength = (int)ByteArrayHelper.ReadLittleEndianLong(keyBlob, 4, 4);
                // The key length is read from bytes 4 to 7 of the exported blob; after the 8-byte
                // header come equal-length fields, with public as the third at 8 + 2L and private
                // as the fourth at 8 + 3L, so for L = 256 they start at 520 and 776.
                byte[] publicKey = new byte[blobKeyLength];
                byte[] privateKey = new byte[blobKeyLength];
                Array.Copy(keyBlob, 8 + 2 * blobKeyLength, publicKey, 0, blobKeyLength);
                Array.Copy(keyBlob, 8 + 3 * blobKeyLength, privateKey, 0, blobKeyLength);
                // The order is private then public, matching the [private, public] contract
                // documented on this method.
                return new BigNumber3[] { new BigNumber3(1, privateKey), new BigNumber3(1, publicKey) };
            }
            finally
            {
                // Cleanup
                if (algorithmHandle != IntPtr.Zero)
                    NativeCng.n(algorithmHandle, 0);
                // Each release is guarded, so an exception at any step closes only what exists;
                // the two handles are released independently of each other.
                if (keyHandle != IntPtr.Zero)
                    NativeCng.b(keyHandle);
            }
        }

        /// <summary>
        /// Generate the shared secret without own public key.
        /// </summary>
        /// <param name="peerPublicKey">The peer's public key.</param>
        /// <param name="privateKey">Own private key.</param>
        /// <param name="prime">The DH prime.</param>
        /// <param name="generator">The DH generator.</param>
        public static byte[] DeriveSharedSecret(BigNumber3 peerPublicKey, BigNumber3 privateKey, BigNumber3 prime, BigNumber3 generator)
        {
            // Passing null for the own public key makes the core method fill that blob field with
            // keyLength zero bytes.
            return DeriveSharedSecretDefault(peerPublicKey, null, privateKey, prime, generator);
        }

        /// <summary>
        /// Generate the shared secret with the default derivation.
        /// </summary>
        /// <param name="peerPublicKey">The peer's public key.</param>
        /// <param name="publicKey">Own public key.</param>
        /// <param name="privateKey">Own private key.</param>
        /// <param name="prime">The DH prime.</param>
        /// <param name="generator">The DH generator.</param>
        /// <returns>The shared secret.</returns>
        public static byte[] DeriveSharedSecretDefault(BigNumber3 peerPublicKey, BigNumber3 publicKey, BigNumber3 privateKey, BigNumber3 prime, BigNumber3 generator)
        {
            // Pinning the derivation to NativeCng.osv with no hash or party info skips the KDF
            // buffer branch and triggers the byte reversal at the end of the core method.
            return DeriveSharedSecretCore(peerPublicKey, publicKey, privateKey, prime, generator, NativeCng.osv, null, null, null);
        }

        /// <summary>
        /// Imports the peer public key and the own key pair with the same prime and generator, then
        /// computes the agreement and derives bytes using kdfAlgorithm. hashAlgorithm, partyUInfo
        /// and partyVInfo are read only when kdfAlgorithm equals NativeCng.osw.
        /// </summary>
        public static byte[] DeriveSharedSecretCore(BigNumber3 peerPublicKey, BigNumber3 publicKey, BigNumber3 privateKey, BigNumber3 prime, BigNumber3 generator, string kdfAlgorithm, string hashAlgorithm,
            byte[] partyUInfo, byte[] partyVInfo)
        {
            IntPtr algorithmHandle = IntPtr.Zero;
            IntPtr peerKeyHandle = IntPtr.Zero;
            IntPtr ownKeyHandle = IntPtr.Zero;
            IntPtr secretHandle = IntPtr.Zero;

            // These unmanaged copies are tracked separately so the finally block can free each one
            // that was allocated.
            IntPtr partyUMemory = IntPtr.Zero;
            IntPtr partyVMemory = IntPtr.Zero;
            IntPtr hashMemory = IntPtr.Zero;

            // The slots hold the hash name, party U info and party V info in that order; they stay
            // default-initialized when no KDF parameters are passed.
            NativeCng.CryptoBuffer[] buffers = new NativeCng.CryptoBuffer[3];
            GCHandle buffersHandle = new GCHandle();
            byte[] blob = null;

            // Open DH algorithm
            int status = NativeCng.D(out algorithmHandle, NativeCng.m, null, 0);
            if (status != 0)
                throw new CryptoException(1003, "Cannot open Diffie Hellman algorithm provider.") ;

            try
            {
                // Normalize the keys
                byte[] primeRaw = prime.ToSignedBytes();
                // The key length is the prime's byte length rounded to a multiple of 8, down when
                // the remainder is under 4 and up otherwise: 257 becomes 256, 255 becomes 256 and
                // 260 becomes 264.
                int keyLength = primeRaw.Length - primeRaw.Length % 8 + ((primeRaw.Length % 8) < 4 ? 0 : 8);
                // 512 bytes is the 4096-bit limit, the same bound GenerateKeyPair enforces.
                if (keyLength > 512)
                    throw new CryptoException(1004, "The DH key size should less than or equal to 4096 bits.") ;

                byte[] peerPublicRaw = CryptoUtilities.PadToLength(keyLength, peerPublicKey.ToSignedBytes());
                byte[] publicRaw;
                // With no own public key, its field is all zeros of keyLength bytes.
                if (publicKey == null)
                {
                    publicRaw = new byte[keyLength];
                }
                else
                {
                    publicRaw = CryptoUtilities.PadToLength(keyLength, publicKey.ToSignedBytes());
                }
                byte[] privateRaw = CryptoUtilities.PadToLength(keyLength, privateKey.ToSignedBytes());
                // The prime is padded only after keyLength has been computed from its unpadded
                // length.
                primeRaw = CryptoUtilities.PadToLength(keyLength, primeRaw);
                byte[] generatorRaw = CryptoUtilities.PadToLength(keyLength, generator.ToSignedBytes());

                // Prepare blob for both keys
                int blobSize = 8 + keyLength * 4;
                // The buffer is sized for the larger own-key layout (8 + 4L) and reused for the
                // peer import, which passes only the first 8 + 3L bytes; for L = 256, 1032 bytes
                // are allocated and 776 are passed.
                blob = new byte[blobSize];

                byte[] keyLengthBytes = BitConverter.GetBytes(keyLength);
                int importSize = 8 + (keyLength * 3);

                int offset = 0;
                // The peer layout is the magic NativeCng.L, the key length, then prime, generator
                // and peer public key, each keyLength bytes.
                Array.Copy(NativeCng.L, 0, blob, offset, 4);
                offset += 4;
                Array.Copy(keyLengthBytes, 0, blob, offset, 4);
                offset += 4;
                Array.Copy(primeRaw, 0, blob, offset, keyLength);
                offset += keyLength;
                Array.Copy(generatorRaw, 0, blob, offset, keyLength);
                offset += keyLength;
                Array.Copy(peerPublicRaw, 0, blob, offset, keyLength);

                // Import the peer's public key
                status = NativeCng.ImportKeyPair(algorithmHandle, IntPtr.Zero, NativeCng.osu, ref peerKeyHandle,
                    blob, importSize, 0u);
                if (status != 0)
                    throw new CryptoException(1004, "Cannot import Diffie Hellman key pair. A");

                // Create new blob
                importSize = 8 + (keyLength * 4);

                // Rewriting from offset 0 overwrites the peer layout in place; all 8 + 4L bytes
                // are written again, so no peer data remains.
                offset = 0;

                // Construct own key pair for CNG
                Array.Copy(NativeCng.E, 0, blob, offset, 4);
                offset += 4;
                Array.Copy(keyLengthBytes, 0, blob, offset, 4);
                offset += 4;
                Array.Copy(primeRaw, 0, blob, offset, keyLength);
                offset += keyLength;
                Array.Copy(generatorRaw, 0, blob, offset, keyLength);
                offset += keyLength;
                // The own public key goes in the third field and the private key in the fourth,
                // the same positions GenerateKeyPair reads from an exported blob.
                Array.Copy(publicRaw, 0, blob, offset, keyLength);
                offset += keyLength;
                Array.Copy(privateRaw, 0, blob, offset, keyLength);

                // Import own private (&public) key
                status = NativeCng.ImportKeyPair(algorithmHandle, IntPtr.Zero, NativeCng.ost, ref ownKeyHandle,
                    blob, importSize, 0u);
                if (status != 0)
                    throw new CryptoException(1004, "Cannot import Diffie Hellman key pair.");

                // Clear the import blob (key)
                Array.Clear(blob, 0, blob.Length);

                // Compute the secret agreement from own key and the peer's key
                status = NativeCng.W(ownKeyHandle, peerKeyHandle, ref secretHandle, 0u);
                if (status != 0)
                    throw new CryptoException(1005, "Cannot do Diffie Hellman key exchange.") ;

                // Derive the key
                uint secretLength = 0;
                // Without the KDF branch, parameterList stays zeroed: no buffers and a null
                // pointer.
                NativeCng.CryptoBufferDesc parameterList = new NativeCng.CryptoBufferDesc();

                // If a KDF is used, pass its parameters
                if (kdfAlgorithm == NativeCng.osw)
                {
                    buffers[0].BufferType = NativeCng.osn;
                    // The size is UTF-16 including the terminator, so "SHA256" gives (6 + 1) * 2 =
                    // 14 bytes; a null hashAlgorithm here throws NullReferenceException.
                    buffers[0].cbBuffer = (hashAlgorithm.Length + 1) * 2;
                    hashMemory = Marshal.StringToCoTaskMemUni(hashAlgorithm);
                    buffers[0].pvBuffer = hashMemory;

                    buffers[1].BufferType = NativeCng.oso;
                    // Null or empty party info leaves cbBuffer at 0 and pvBuffer at a zero
                    // pointer, since no memory is allocated.
                    buffers[1].cbBuffer = (partyUInfo == null) ? 0 : partyUInfo.Length;
                    if ((partyUInfo != null) && (partyUInfo.Length != 0))
                    {
                        partyUMemory = Marshal.AllocHGlobal(partyUInfo.Length);
                        Marshal.Copy(partyUInfo, 0, partyUMemory, partyUInfo.Length);
                    }
                    buffers[1].pvBuffer = partyUMemory;

                    buffers[2].BufferType = NativeCng.osp;
                    buffers[2].cbBuffer = (partyVInfo == null) ? 0 : partyVInfo.Length;
                    if ((partyVInfo != null) && (partyVInfo.Length != 0))
                    {
                        partyVMemory = Marshal.AllocHGlobal(partyVInfo.Length);
                        Marshal.Copy(partyVInfo, 0, partyVMemory, partyVInfo.Length);
                    }
                    buffers[2].pvBuffer = partyVMemory;

                    parameterList.cBuffers = buffers.Length;
                    // Pinning keeps the array's address fixed while both derive calls read it
                    // through pBuffers; it is unpinned in finally.
                    buffersHandle = GCHandle.Alloc(buffers, GCHandleType.Pinned);
                    parameterList.pBuffers = Marshal.UnsafeAddrOfPinnedArrayElement(buffers, 0);
                    parameterList.ulVersion = 0;
                }
                
                // Deploy derived key
                status = NativeCng.y(secretHandle, kdfAlgorithm, ref parameterList,
                    null, 0u, out secretLength, 0u);
                if (status != 0)
                    throw new CryptoException(1005, "Cannot derive Diffie Hellman key pair.");

                // secretLength comes from the first call, which is made without an output buffer.
                byte[] secret = new byte[secretLength];
                status = NativeCng.y(secretHandle, kdfAlgorithm, ref parameterList,
                    secret, secretLength, out secretLength, 0u);
                if (status != 0)
                    throw new CryptoException(1005, "Cannot derive Diffie Hellman key pair.");

                // The default derivation returns the secret in reversed byte order
                if (kdfAlgorithm == NativeCng.osv)
                {
                    // Only NativeCng.osv output is reversed; output from any other kdfAlgorithm is
                    // returned in the order produced.
                    Array.Reverse(secret, 0, secret.Length);
                }


                return secret;
            }
            finally
            {
                // Unmanaged memory and the pin are released first, then the native handles, each
                // guarded so a run that stopped early frees only what it acquired.
                if (hashMemory != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(hashMemory);
                }
                if (partyVMemory != IntPtr.Zero)
                    Marshal.FreeHGlobal(partyVMemory);
                if (partyUMemory != IntPtr.Zero)
                    Marshal.FreeHGlobal(partyUMemory);
                // A default GCHandle reports IsAllocated as false, so this is skipped when the KDF
                // branch did not run.
                if (buffersHandle.IsAllocated)
                    buffersHandle.Free();

                // Cleanup all handles
                if (secretHandle != IntPtr.Zero)
                    NativeCng.o(secretHandle);
                if (peerKeyHandle != IntPtr.Zero)
                    NativeCng.b(peerKeyHandle);
                if (ownKeyHandle != IntPtr.Zero)
                    NativeCng.b(ownKeyHandle);
                if (algorithmHandle != IntPtr.Zero)
                    NativeCng.n(algorithmHandle, 0);
            }
        }
    }
}
