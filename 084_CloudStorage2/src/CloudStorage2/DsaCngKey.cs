/*
 * Holds one native CNG DSA key and a cached DSAParameters copy, converting between the two in both
 * directions. Import packs P, Q, G, Y, optional X and seed data into one of two blob layouts,
 * chosen by the size of P. Export reads the same layouts back, detecting the layout from the
 * leading magic bytes. If no key is loaded, ExportParameters first creates one in the software
 * storage provider. Signing and verifying work on the held key handle. Non-zero native statuses
 * are turned into CryptoException by CheckError, except in VerifyHash, which returns false
 * instead.
 */
using System;

namespace CloudStorage2
{
    /// <summary>
    /// Provides support for DSA operations.
    /// </summary>
    internal sealed class DsaCngKey : IDsaKeyHolder
    {
        /// <summary>
        /// This name is passed to CreatePersistedKey as the algorithm of each new key.
        /// </summary>
        private static string AlgorithmName = "DSA";
        /// <summary>
        /// The instance owns at most one key; zero means none, which SignHash and VerifyHash reject
        /// and ExportParameters treats as a cue to create a key.
        /// </summary>
        private IntPtr keyHandle = IntPtr.Zero;
        /// <summary>
        /// Cache of the last imported or exported parameters, returned unchanged by GetParameters.
        /// </summary>
        private System.Security.Cryptography.DSAParameters keyParameters = new System.Security.Cryptography.DSAParameters();

        // Public operations
        /// <summary>
        /// Import the specified DSA key(s).
        /// </summary>
        /// <param name="parameters">The DSA key(s).</param>
        public void LoadParameters(System.Security.Cryptography.DSAParameters parameters)
        {
            ImportParameters(parameters);
        }

        /// <summary>
        /// Clear the DSA key(s).
        /// </summary>
        public void Reset()
        {
            // The native key is released first, then every field is cleared, so GetParameters
            // afterwards returns an empty structure.
            if (keyHandle != IntPtr.Zero)
            {
                CngNative.FreeHandle(ref keyHandle);
                keyHandle = IntPtr.Zero;
            }

            keyParameters.P = null;
            keyParameters.Q = null;
            keyParameters.G = null;
            keyParameters.Y = null;
            keyParameters.X = null;
            keyParameters.J = null;
            keyParameters.Seed = null;
            keyParameters.Counter = 0;
        }

        /// <summary>
        /// Return the current DSA key(s).
        /// </summary>
        /// <returns>The DSA key(s).</returns>
        public System.Security.Cryptography.DSAParameters GetParameters()
        {
            // DSAParameters is a struct, so the caller gets a copy, but its array fields still
            // refer to the same arrays as the cache.
            return keyParameters;
        }

        public System.Security.Cryptography.DSAParameters GenerateParameters(int keySize)
        {
            // A new key is generated only when none is loaded; otherwise the existing key is
            // exported in full and keySize has no effect.
            return ExportParameters(keySize, true);
        }

        public void ImportParameters(System.Security.Cryptography.DSAParameters parameters)
        {
            uint status = 0;
            // The caller's parameters are cached first, then normalized in place on the cached
            // copy through the ref argument.
            keyParameters = parameters;

            CryptoUtilities.NormalizeDsaParameters(ref keyParameters);

            // Open DSA Algorithm
            IntPtr algorithmHandle = IntPtr.Zero;

            // Close any existing handles
            if (keyHandle != IntPtr.Zero)
            {
                // The old key is released before the new import, so if the import fails, the
                // instance is left holding no key.
                CngNative.FreeHandle(ref keyHandle);
                keyHandle = IntPtr.Zero;
            }

            // Open new DSA algorithm
            status = CngNative.OpenStorageProvider(out algorithmHandle, CngNative.SoftwareKeyStorageProvider, 0);
            if (status != 0)
            {
                this.CheckError(status);
            }

            // Create blob header
            byte[] blobMagic;
            string blobType;

            BitWriter blob = new BitWriter();
            // The layout is chosen by the bit length of P: 64 or 128 bytes (512 or 1024 bits) use
            // the first layout, and 256 or 384 bytes (2048 or 3072 bits) use the second.
            int keyBits = keyParameters.P.Length * 8;

            if (keyBits >= 512 && keyBits <= 1024)
            {
                // A non-empty X selects the magic that makes X get appended after Y; it is also
                // the magic that ExportKey maps to reading X back.
                if (keyParameters.X != null && keyParameters.X.Length != 0)
                {
                    blobMagic = NativeCng.U;
                    blobType = NativeCng.osr;
                }
                else
                {
                    blobMagic = NativeCng.osk;
                    blobType = NativeCng.s;
                }

                blob.Add(blobMagic);
                // The key length is written in bytes as a 4-byte little-endian value.
                blob.Add(ByteArrayHelper.LittleEndianBytes((long)(keyBits / 8), 4));

                if (keyParameters.Seed != null && keyParameters.Seed.Length != 0)
                {
                    // The counter is big-endian, matching the ReadBigEndianLong call in ExportKey.
                    blob.Add(ByteArrayHelper.ToBigEndian(keyParameters.Counter, 4));
                    blob.Add(keyParameters.Seed);
                }
                else
                {
                    // Without a seed, the counter becomes four 0xFF bytes and the seed area
                    // Q.Length bytes of 0xFF; ExportKey reads that counter as -1 and then drops
                    // the seed.
                    blob.Add(new byte[] { 255, 255, 255, 255 }); //counter not provided

                    for (int index = 0; index < keyParameters.Q.Length; index++)
                        blob.WriteByte(255); //seed not provided
                }

                // The order is Q, P, G, Y and then optional X, the order ExportKey reads them in.
                blob.Add(keyParameters.Q);
                blob.Add(keyParameters.P);
                blob.Add(keyParameters.G);
                blob.Add(keyParameters.Y);

                if (blobMagic == NativeCng.U)
                {
                    blob.Add(keyParameters.X);
                }
            }
            else if (keyBits > 1024 && keyBits <= 3072)
            {
                if (keyParameters.X != null && keyParameters.X.Length != 0)
                {
                    blobMagic = NativeCng.x;
                    blobType = NativeCng.osr;
                }
                else
                {
                    blobMagic = NativeCng.k;
                    blobType = NativeCng.s;
                }

                blob.Add(blobMagic);
                blob.Add(ByteArrayHelper.LittleEndianBytes((long)(keyBits / 8), 4));
                // Two fixed 4-byte fields with value 1; ExportKey skips over them without reading.
                blob.Add(ByteArrayHelper.LittleEndianBytes(1, 4));
                blob.Add(ByteArrayHelper.LittleEndianBytes(1, 4));

                if (keyParameters.Seed != null && keyParameters.Seed.Length != 0)
                {
                    // The seed length comes first and the Q length second; without a seed, the Q
                    // length is written in both places because the 0xFF filler is Q.Length bytes
                    // long.
                    blob.Add(ByteArrayHelper.LittleEndianBytes(keyParameters.Seed.Length, 4));
                    blob.Add(ByteArrayHelper.LittleEndianBytes(keyParameters.Q.Length, 4));
                    blob.Add(ByteArrayHelper.ToBigEndian(keyParameters.Counter, 4));
                    blob.Add(keyParameters.Seed);
                }
                else
                {
                    blob.Add(ByteArrayHelper.LittleEndianBytes(keyParameters.Q.Length, 4));
                    blob.Add(ByteArrayHelper.LittleEndianBytes(keyParameters.Q.Length, 4));
                    blob.Add(new byte[] { 255, 255, 255, 255 }); //counter not provided

                    for (int index = 0; index < keyParameters.Q.Length; index++)
                        blob.WriteByte(255); //seed not provided
                }

                blob.Add(keyParameters.Q);
                blob.Add(keyParameters.P);
                blob.Add(keyParameters.G);
                blob.Add(keyParameters.Y);

                if (blobMagic == NativeCng.x)
                {
                    blob.Add(keyParameters.X);
                }
            }
            else
            {
                // Any P outside 512 to 3072 bits is rejected before anything is imported.
                throw new CryptoException("Inner Error: Unsupported key size");
            }

            // Do the import and cleanup our handle
            try
            {
                // keyHandle keeps the imported key, while the provider handle is released in
                // finally whether the import succeeds or not.
                status = CngNative.ImportKey(algorithmHandle, IntPtr.Zero, blobType, IntPtr.Zero, out keyHandle, blob.GetBytes(), blob.GetLength(), 0);
                if (status != 0)
                {
                    this.CheckError(status);
                }
            }
            finally
            {
                CngNative.FreeHandle(ref algorithmHandle);
            }
        }

        /// <summary>
        /// Export current DSA key pair (private key when fullKeyPair is true).
        /// </summary>
        /// <param name="keySize">The key size used when a new key has to be generated.</param>
        /// <param name="fullKeyPair">If true, export full key pair. If false, export public key.</param>
        /// <returns>The DSA key(s).</returns>
        public System.Security.Cryptography.DSAParameters ExportParameters(int keySize, bool fullKeyPair)
        {
            // Creating a key on demand means exporting from an empty instance yields a freshly
            // generated key.
            if (keyHandle == IntPtr.Zero)
            {
                this.CreateKey(keySize);
            }

            // ExportKey writes into the cache by ref, so GetParameters afterwards returns these
            // exported values.
            ExportKey(fullKeyPair, ref keyParameters);
            return keyParameters;
        }

        private void CreateKey(int keySize)
        {
            uint status = 0;

            IntPtr algorithmHandle = IntPtr.Zero;

            // Close any existing handles
            if (keyHandle != IntPtr.Zero)
            {
                // The previous key handle is released before a new one is created.
                CngNative.FreeHandle(ref keyHandle);
            }

            // Data cleanup
            try
            {
                // Open new DSA algorithm
                status = CngNative.OpenStorageProvider(out algorithmHandle, CngNative.SoftwareKeyStorageProvider, 0);
                if (status != 0)
                {
                    this.CheckError(status);
                }

                string algorithm = AlgorithmName;

                // Create new DSA algorithm
                status = CngNative.CreatePersistedKey(algorithmHandle, out keyHandle, algorithm, null, 0, 0);
                if (status != 0)
                {
                    this.CheckError(status);
                }

                // Set Export Policy
                byte[] policy = BitConverter.GetBytes(CngNative.AllowPlaintextExport);
                // The export policy is set before FinalizeKey, so ExportParameters can read the
                // key right after it is created.
                status = CngNative.SetProperty(keyHandle, "Export Policy", policy, policy.Length, 0x80000000u);
                if (status != 0)
                {
                    this.CheckError(status);
                }

                // Use provided key size
                if (keySize > 0)
                {
                    // When keySize is zero or negative, no Length is set and the provider's
                    // default size is used.
                    byte[] lengthBytes = BitConverter.GetBytes(keySize);
                    status = CngNative.SetProperty(keyHandle, "Length", lengthBytes, lengthBytes.Length, 0);
                    if (status != 0)
                    {
                        this.CheckError(status);
                    }
                }

                // Finalize generation of key pair
                status = CngNative.FinalizeKey(keyHandle, 0);
                if (status != 0)
                {
                    this.CheckError(status);
                    return;
                }
            }
            finally
            {
                CngNative.FreeHandle(ref algorithmHandle);
            }
        }

        private void ExportKey(bool fullKeyPair, ref System.Security.Cryptography.DSAParameters parameters)
        {
            uint status = 0;
            int blobSize = 0;

            // Retrieve key-pair/public key BLOB size
            string blobType = fullKeyPair ? NativeCng.osr : NativeCng.s;
            // The first call passes no buffer and only reports blobSize, which then sizes the
            // buffer for the second call.
            status = CngNative.ExportKey(keyHandle, IntPtr.Zero, blobType, IntPtr.Zero, null,
                0, out blobSize, 0);
            if (status != 0)
            {
                this.CheckError(status);
            }

            // Retrieve key-pair/public key BLOB
            byte[] blob = new byte[blobSize];
            status = CngNative.ExportKey(keyHandle, IntPtr.Zero, blobType, IntPtr.Zero, blob,
                blob.Length, out blobSize, 0);
            if (status != 0)
            {
                this.CheckError(status);
            }

            parameters = new System.Security.Cryptography.DSAParameters();
            string keyType = "";
            int offset = 0;
            bool isVersion2 = false;

            // The first four bytes pick the layout: two magics mark the second layout, and U and x
            // mark a blob that also carries X.
            if (BitWriter.RangesEqual(blob, 0, NativeCng.osk, offset, 4))
            {
                keyType = NativeCng.s;
            }
            else if (BitWriter.RangesEqual(blob, 0, NativeCng.U, offset, 4))
            {
                keyType = NativeCng.osr;
            }
            else if (BitWriter.RangesEqual(blob, 0, NativeCng.k, offset, 4))
            {
                isVersion2 = true;
                keyType = NativeCng.s;
            }
            else if (BitWriter.RangesEqual(blob, 0, NativeCng.x, offset, 4))
            {
                isVersion2 = true;
                keyType = NativeCng.osr;
            }
            else
            {
                throw new CryptoException("Specified DSA keys are invalid.");
            }

            offset += 4;

            if (isVersion2 == false)
            {
                // Extract DSA parameters from the BLOB

                // Key size of P, G, Y in bytes
                int keyLength = (int)ByteArrayHelper.ReadLittleEndianLong(blob, offset, 4);
                offset += 4;

                // Count value for seed
                parameters.Counter = (int)ByteArrayHelper.ReadBigEndianLong(blob, offset, 4);
                offset += 4;

                // Counter Seed
                parameters.Seed = new byte[20];
                // The first layout uses fixed 20-byte seed, Q and X. For a 1024-bit key the seed
                // starts at 12, Q at 32, P at 52, G at 180, Y at 308 and X at 436.
                Array.Copy(blob, offset, parameters.Seed, 0, 20);
                offset += 20;

                // Computed parameter Q
                parameters.Q = new byte[20];
                Array.Copy(blob, offset, parameters.Q, 0, 20);
                offset += 20;

                // Computed parameter P
                parameters.P = new byte[keyLength];
                Array.Copy(blob, offset, parameters.P, 0, keyLength);
                offset += keyLength;

                // Computed parameter G
                parameters.G = new byte[keyLength];
                Array.Copy(blob, offset, parameters.G, 0, keyLength);
                offset += keyLength;

                // Computed parameter Y
                parameters.Y = new byte[keyLength];
                Array.Copy(blob, offset, parameters.Y, 0, keyLength);
                offset += keyLength;

                if (keyType == NativeCng.osr)
                {
                    parameters.X = new byte[20];
                    Array.Copy(blob, offset, parameters.X, 0, 20);
                }
            }
            else
            {
                // Size of P in bytes
                int keyLength = (int)ByteArrayHelper.ReadLittleEndianLong(blob, offset, 4);
                // Adding 12 skips the key length and the two fields written as 1, so the seed
                // length is read at offset 16, the group size at 20, the counter at 24, and the
                // seed starts at 28.
                offset += 12;

                // Extract DSA parameters from the BLOB
                int seedLength = (int)ByteArrayHelper.ReadLittleEndianLong(blob, offset, 4);
                offset += 4;

                // groupSize sets the length of both Q and X in this layout.
                int groupSize = (int)ByteArrayHelper.ReadLittleEndianLong(blob, offset, 4);
                offset += 4;

                // Count value for seed
                parameters.Counter = (int)ByteArrayHelper.ReadBigEndianLong(blob, offset, 4);
                offset += 4;

                // Counter Seed
                parameters.Seed = new byte[seedLength];
                Array.Copy(blob, offset, parameters.Seed, 0, seedLength);
                offset += seedLength;

                // Computed parameter Q
                parameters.Q = new byte[groupSize];
                Array.Copy(blob, offset, parameters.Q, 0, groupSize);
                offset += groupSize;

                // Computed parameter P
                parameters.P = new byte[keyLength];
                Array.Copy(blob, offset, parameters.P, 0, keyLength);
                offset += keyLength;

                // Computed parameter G
                parameters.G = new byte[keyLength];
                Array.Copy(blob, offset, parameters.G, 0, keyLength);
                offset += keyLength;

                // Computed parameter Y
                parameters.Y = new byte[keyLength];
                Array.Copy(blob, offset, parameters.Y, 0, keyLength);
                offset += keyLength;

                if (keyType == NativeCng.osr)
                {
                    parameters.X = new byte[groupSize];
                    Array.Copy(blob, offset, parameters.X, 0, groupSize);
                }
            }

            // Four 0xFF counter bytes read as 4294967295 and the cast to int gives -1, the value
            // ImportParameters writes when there is no seed, so the seed is dropped again on the
            // way out.
            if (parameters.Counter == -1)
            {
                parameters.Counter = 0;
                parameters.Seed = null;
            }
        }

        public byte[] SignHash(byte[] hash, string algorithm, int hashLength)
        {
            byte[] signature = null;
            uint status;
            int signatureSize = 0;

            // Signing needs a loaded or created key; unlike ExportParameters, this method does not
            // create one.
            if (keyHandle == IntPtr.Zero)
            {
                throw new CryptoException("Specified DSA keys are invalid.");
            }

            // Get signature size
            status = CngNative.SignHash(keyHandle, IntPtr.Zero, hash, hash.Length, null, 0, out signatureSize, 0);
            if (status != 0)
            {
                this.CheckError(status);
            }

            // Get actual signature
            signature = new byte[signatureSize];
            // The signature buffer is sized from the length returned by the first call, which
            // passes no output buffer.
            status = CngNative.SignHash(keyHandle, IntPtr.Zero, hash, hash.Length, signature, signature.Length, out signatureSize, 0);
            if (status != 0)
            {
                this.CheckError(status);
            }

            return signature;
        }

        public bool VerifyHash(byte[] hash, byte[] signature, string algorithm)
        {
            if (keyHandle == IntPtr.Zero)
            {
                throw new CryptoException("Specified DSA keys are invalid.");
            }

            // Any non-zero status, including a bad handle or malformed input, returns false rather
            // than going through CheckError.
            uint status = CngNative.VerifySignature(keyHandle, IntPtr.Zero, signature, signature.Length, hash, hash.Length, 0);
            return status == 0;
        }

        private void CheckError(uint errorCode)
        {
            if (errorCode == 0)
            {
                return;
            }

            // Four specific status codes map to fixed messages; every other non-zero code falls
            // through to the hex message.
            if (errorCode == 2148073510)
            {
                throw new CryptoException("Inner Error: The supplied handle is invalid.");
            }
            if (errorCode == 2148073512)
            {
                throw new CryptoException("Inner Error: The buffer supplied to a function was too small.");
            }
            if (errorCode == 2148073513)
            {
                throw new CryptoException("Inner Error: The requested operation is not supported.");
            }
            if (errorCode == 2148073511)
            {
                throw new CryptoException("Inner Error: The parameter is incorrect.");
            }
            // The hex is lowercase with no padding, so a status of 255 gives "Inner Error: 0xff".
            throw new CryptoException("Inner Error: 0x" + Convert.ToString((long)errorCode, 16));
        }
    }
}
