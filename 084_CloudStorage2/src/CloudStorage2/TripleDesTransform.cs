/*
 * Wraps Windows CNG 3DES through BCryptNative. Initialize opens the 3DES provider, sets the
 * chaining mode (and the feedback size for CFB), and imports the key into an unmanaged key object.
 * EncryptBlocks and DecryptBlocks pass data to BCryptEncrypt and BCryptDecrypt and handle padding
 * themselves on the final call. The same m_iv buffer is passed on every call, so the chain can
 * continue across calls. Initialize must run before either transform, and Dispose or the finalizer
 * releases the key, its memory and the provider.
 */
using System.Runtime.InteropServices;

namespace CloudStorage2
{
    internal sealed class TripleDesTransform
    {
        private const int StatusNotSupported = -1073741637;

        ~TripleDesTransform()
        {
            Dispose(false);
        }

        public void Initialize(byte[] key, byte[] iv, bool encryption, System.Security.Cryptography.CipherMode cmode,
            System.Security.Cryptography.PaddingMode pmode, int feedback_size)
        {
            int res = 0;
            byte[] bAlgMode;
            paddingMode = pmode;
            cipherMode = cmode;

            // A 16-byte two-key value becomes K1|K2|K1: bytes 0–15 are copied and bytes 0–7
            // repeated at 16–23, giving 24 bytes.
            if (key.Length == 16) // build 3key 3des key
            {
                byte[] tripleDesKey = new byte[24];
                System.Array.Copy(key, 0, tripleDesKey, 0, 16);
                System.Array.Copy(key, 0, tripleDesKey, 16, 8);
                key = tripleDesKey;
            }

            if (cmode == System.Security.Cryptography.CipherMode.ECB)
            {
                m_iv = null; // initial vector (IV) not used in ECB mode
                m_ivSize = 0;
            }
            else
            {
                // Non-ECB modes use an 8-byte IV; a shorter iv leaves trailing zero bytes, and a
                // longer one makes the copy throw.
                m_iv = new byte[8];
                m_ivSize = 8;
                NetHelpers.CopyBytes(iv, 0, m_iv, 0, iv.Length);
            }

            res = BCryptNative.CryptOpenAlgorithmProvider(out hAlg, "3DES", null, 0);
            if (res != 0) throw new CodecException(1003, "Cannot open 3DES algorithm provider.");

            // Value 6 gets ECB chaining, the same as ECB; any other mode throws 1001.
            if (cmode == System.Security.Cryptography.CipherMode.CBC)
                bAlgMode = System.Text.Encoding.Unicode.GetBytes(BCryptNative.BCRYPT_CHAIN_MODE_CBC);
            else if (cmode == System.Security.Cryptography.CipherMode.ECB)
                bAlgMode = System.Text.Encoding.Unicode.GetBytes(BCryptNative.BCRYPT_CHAIN_MODE_ECB);
            else if (cmode == System.Security.Cryptography.CipherMode.CFB)
                bAlgMode = System.Text.Encoding.Unicode.GetBytes(BCryptNative.BCRYPT_CHAIN_MODE_CFB);
            else if (cmode == (System.Security.Cryptography.CipherMode)6)
                bAlgMode = System.Text.Encoding.Unicode.GetBytes(BCryptNative.BCRYPT_CHAIN_MODE_ECB);
            else throw new CodecException(1001, "Invalid cipher mode.");

            BCryptNative.BCryptSetProperty(hAlg, BCryptNative.BCRYPT_CHAINING_MODE, bAlgMode);

            if (cmode == System.Security.Cryptography.CipherMode.CFB)
            {
                // feedback_size is in bits, so 8 gives 1 byte (CFB8) and 64 gives 8; the result
                // also serves as the block size for the length checks.
                m_feedbackSize = feedback_size / 8;
                byte[] bAlgMode2 = System.BitConverter.GetBytes(m_feedbackSize);
                res = BCryptNative.BCryptSetProperty(hAlg, BCryptNative.BCRYPT_MESSAGE_BLOCK_LENGTH, bAlgMode2, 0);
                // On a not-supported result, only a feedback size of 8 bytes throws; other sizes
                // continue without the property set.
                if (res == StatusNotSupported)
                {
                    if (m_feedbackSize == 8)
                        throw new CodecException(1001, "CFB 128 cipher mode is not supported.");
                }
                else if (res != 0)
                {
                    throw new CodecException(1001, "Failed to set cipher mode. Error code: " + res.ToString());
                }
            }
            else
            {
                m_feedbackSize = 8; // 64 bit
            }

            // Frees any key left by an earlier Initialize before a new key object is allocated.
            CloseKeyHandle();

            // Get the length in bytes of the key data structure
            byte[] pcbData = BCryptNative.BCryptGetProperty(hAlg, BCryptNative.BCRYPT_OBJECT_LENGTH);
            // CNG reports how large the key object buffer must be; the buffer stays in
            // data_structure until CloseKeyHandle frees it after destroying the key that uses it.
            int cbDataStructure = System.BitConverter.ToInt32(pcbData, 0);

            // Allocate buffer for the key data structure
            data_structure = Marshal.AllocHGlobal(cbDataStructure);

            // Build key BLOB header
            byte[] key_blob_header = new byte[BCryptNative.BCRYPT_KEY_DATA_BLOB_MAGIC.Length + 4 + 4 + key.Length];
            // Blob layout is magic, a 4-byte version, a 4-byte key length, then the key bytes; for
            // a 24-byte key that is the magic length plus 32 bytes.
            int index = 0;
            // BCRYPT_KEY_DATA_BLOB_MAGIC
            NetHelpers.CopyBytes(BCryptNative.BCRYPT_KEY_DATA_BLOB_MAGIC, 0, key_blob_header, index, BCryptNative.BCRYPT_KEY_DATA_BLOB_MAGIC.Length);
            index += BCryptNative.BCRYPT_KEY_DATA_BLOB_MAGIC.Length;
            // dwVersion
            key_blob_header[index] = 1; // BCRYPT_KEY_DATA_BLOB_VERSION1
            // Only the low byte of the version field is written; the other three bytes stay zero
            // from array creation, which gives little-endian 1.
            index += 4;
            // cbKeyData
            byte[] cbKeyData = System.BitConverter.GetBytes(key.Length);
            // BitConverter writes the length in machine byte order, which is little-endian on
            // Windows.
            NetHelpers.CopyBytes(cbKeyData, 0, key_blob_header, index, 4);
            index += 4;
            // bData
            NetHelpers.CopyBytes(key, 0, key_blob_header, index, key.Length);

            // hKey stays valid until CloseKeyHandle; a non-zero status throws 1004.
            res = (int)BCryptNative.BCryptImportKey(hAlg, System.IntPtr.Zero, BCryptNative.BCRYPT_KEY_DATA_BLOB, out hKey, data_structure, cbDataStructure, key_blob_header, key_blob_header.Length, 0u);
            if (res != 0)
            {
                throw new CodecException(1004, "Cannot import key. Error code: " + res.ToString());
            }
        }

        public System.Security.Cryptography.CipherMode GetCipherMode()
        {
            return cipherMode;
        }

        public System.Security.Cryptography.PaddingMode GetPaddingMode()
        {
            return paddingMode;
        }

        /// <summary>
        /// Returns the feedback size in bytes: 8 in every mode except CFB, where it is
        /// feedback_size / 8.
        /// </summary>
        public int GetBlockSize()
        {
            return m_feedbackSize;
        }

        /// <summary>
        /// Non-final calls need a multiple of 8 bytes. On a final call with padding, a 20-byte
        /// input encrypts 16 bytes in the loop and then one padded 8-byte block. So dst needs 20 +
        /// 8 − 4 = 24 bytes from dstOffset, and 24 is returned.
        /// </summary>
        public int EncryptBlocks(byte[] src, int srcOffset, int srcLength, byte[] dst, int dstOffset, bool isFinal)
        {
            int res = 0;
            int lastBlockSize;

            // CFB8 with no padding accepts any length, so the partial-block check is skipped.
            if (paddingMode == System.Security.Cryptography.PaddingMode.None && m_feedbackSize == 1)
                lastBlockSize = 0; // skip padding checks for CFB 8
            else
                lastBlockSize = srcLength % 8;

            if (isFinal)
            {
                if (lastBlockSize > 0 && paddingMode == System.Security.Cryptography.PaddingMode.None)
                    throw new CodecException(1002, "Length is not a multiple of InputBlockSize and Padding is set to None.");

                if (paddingMode != System.Security.Cryptography.PaddingMode.None && dst.Length - dstOffset < srcLength + m_feedbackSize - lastBlockSize)
                    throw new CodecException(1005, "The output buffer is too small.");
            }
            else
            {
                if (lastBlockSize > 0)
                    throw new CodecException(1005, "Length must be a multiple of InputBlockSize.");
            }

            int bytesEncrypted = 0;
            int result = 0;
            int srcSize = srcLength - lastBlockSize;

            byte[] srcBuffer = src;
            byte[] dstBuffer = dst;

            while (srcSize > bytesEncrypted)
            {
                srcSize = srcLength - lastBlockSize - bytesEncrypted;

                // A non-zero offset copies the data into fresh buffers sized to the remaining
                // length, because the native call reads from index 0; at offset 0 the caller's
                // arrays are used directly.
                if (srcOffset > 0)
                {
                    srcBuffer = new byte[srcSize];
                    System.Array.Copy(src, srcOffset, srcBuffer, 0, srcBuffer.Length);
                }

                if (dstOffset > 0)
                    dstBuffer = new byte[srcSize];

                res = BCryptNative.BCryptEncrypt(hKey, srcBuffer, srcSize, System.IntPtr.Zero, m_iv, m_ivSize, dstBuffer, dstBuffer.Length, out result, 0);

                if (res != 0)
                    throw new CodecException(1005, "Encrypt Error: " + res.ToString());

                if (dstOffset > 0)
                    System.Array.Copy(dstBuffer, 0, dst, dstOffset, result);

                bytesEncrypted += result;
                srcOffset += result;
                dstOffset += result;
            }

            if (isFinal && paddingMode != System.Security.Cryptography.PaddingMode.None)
            {
                // The leftover 0–7 bytes go into an 8-byte block that AddPadding fills, so
                // block-aligned input gets a whole block of padding; the block is then encrypted
                // in place.
                srcBuffer = new byte[8];
                System.Array.Copy(src, srcOffset, srcBuffer, 0, lastBlockSize);
                CngSymmetricAlgorithm.AddPadding(srcBuffer, lastBlockSize, 8 - lastBlockSize, paddingMode);
                res = BCryptNative.BCryptEncrypt(hKey, srcBuffer, srcBuffer.Length, System.IntPtr.Zero, m_iv, m_ivSize, srcBuffer, srcBuffer.Length, out result, 0);

                if (res != 0)
                    throw new CodecException(1005, "Encrypt Error: " + res.ToString());

                System.Array.Copy(srcBuffer, 0, dst, dstOffset, result);
                bytesEncrypted += result;
            }

            return bytesEncrypted;
        }

        /// <summary>
        /// Input must be a multiple of m_feedbackSize, and empty input returns 0 at once. On a
        /// final call with padding, the decrypted bytes are stripped through RemovePadding and the
        /// shorter length is returned; for example, 24 decrypted bytes whose last block holds 4
        /// padding bytes give 20.
        /// </summary>
        public int DecryptBlocks(byte[] src, int srcOffset, int srcLength, byte[] dst, int dstOffset, bool isFinal)
        {
            if (srcLength == 0)
                return 0;

            int res = 0;
            int decryptSize;

            // A final call needs room for at least one block after dstOffset.
            if (isFinal && dst.Length - dstOffset < m_feedbackSize)
                throw new CodecException(1005, "The output buffer is too small.");

            if (srcLength % m_feedbackSize > 0)
                throw new CodecException(1005, "Length must be a multiple of InputBlockSize.");

            byte[] src_a;
            byte[] dst_a;

            int decryptCount = 0;
            int offset = 0;
            decryptSize = srcLength;

            src_a = src;
            dst_a = dst;

            while (decryptSize > offset)
            {
                decryptSize = srcLength - offset;

                if (srcOffset > 0)
                {
                    src_a = new byte[decryptSize];
                    System.Array.Copy(src, srcOffset, src_a, 0, src_a.Length);
                }

                if (dstOffset > 0)
                    dst_a = new byte[decryptSize];

                res = BCryptNative.BCryptDecrypt(hKey, src_a, decryptSize, System.IntPtr.Zero, m_iv, m_ivSize, dst_a, dst_a.Length, out decryptCount, 0);

                if (res != 0)
                    throw new CodecException(1005, "Decrypt Error: " + res.ToString());

                // Results land at dstOffset plus the count of bytes already decrypted.
                if (dstOffset > 0)
                    System.Array.Copy(dst_a, 0, dst, dstOffset + offset, decryptCount);

                offset += decryptCount;
                srcOffset += decryptCount;
            }

            if (isFinal && paddingMode != System.Security.Cryptography.PaddingMode.None)
            {
                byte[] tmp_dst_buffer;

                tmp_dst_buffer = CngSymmetricAlgorithm.RemovePadding(dst, dstOffset, offset, paddingMode);
                System.Array.Copy(tmp_dst_buffer, 0, dst, dstOffset, tmp_dst_buffer.Length);

                offset = tmp_dst_buffer.Length;
            }

            return offset;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Destroys the key and its memory before closing the provider it came from; each handle is
        /// zeroed, so a repeat call does nothing.
        /// </summary>
        private void Dispose(bool disp)
        {
            CloseKeyHandle();

            if (hAlg != System.IntPtr.Zero)
            {
                BCryptNative.BCryptCloseAlgorithmProvider(hAlg, 0);
                hAlg = System.IntPtr.Zero;
            }
        }

        private void CloseKeyHandle()
        {
            if (hKey != System.IntPtr.Zero)
            {
                BCryptNative.BCryptDestroyKey(hKey);
                hKey = System.IntPtr.Zero;
            }

            if (data_structure != System.IntPtr.Zero)
            {
                Marshal.FreeHGlobal(data_structure);
                data_structure = System.IntPtr.Zero;
            }
        }

        private System.Security.Cryptography.CipherMode cipherMode;
        private System.Security.Cryptography.PaddingMode paddingMode;
        /// <summary>
        /// IV buffer passed to every BCrypt call; null in ECB mode.
        /// </summary>
        private byte[] m_iv;
        private int m_ivSize;
        /// <summary>
        /// Defaults to 8, the 3DES block size in bytes.
        /// </summary>
        private int m_feedbackSize = 8;
        private System.IntPtr hAlg = System.IntPtr.Zero;
        private System.IntPtr hKey = System.IntPtr.Zero;
        /// <summary>
        /// Unmanaged key object memory owned by this instance; it must stay allocated while hKey
        /// exists.
        /// </summary>
        private System.IntPtr data_structure = System.IntPtr.Zero;
    }
}
