/*
 * Encrypts or decrypts with the ChaCha20 keystream and authenticates the additional data and
 * ciphertext with a Poly1305Mac. Initialize or Begin stores the key, nonce, AAD and tag settings.
 * The first Encrypt, Decrypt or TransformSegment call keys the cipher, derives the MAC key from
 * the first keystream block and authenticates the AAD, moving state from 0 to 2. Later calls add
 * data. TransformSegment processes its last piece, appends padding and lengths, then writes or
 * checks the tag and resets state to 0.
 */
namespace CloudStorage2
{
    using System;

    using System.Security.Cryptography;

    internal sealed class ChaCha20Poly1305
    {
        private ChaCha20Cipher cipher = new ChaCha20Cipher();
        private Poly1305Mac mac = new Poly1305Mac();

        /**
         * Status code:
         * 0 - Ready to use.
         * 1 - AAD finished.
         * 2 - Cipher/Plain finished.
         */
        private int state = 0;

        /**
         * Length of encrypted data.
         */
        private long dataLength = 0;

        /// <summary>
        /// The value whether to encrypt or decrypt.
        /// </summary>
        private bool encrypting = true;

        /**
         * The tag with specified size.
         */
        private byte[] tag = new byte[16];

        /**
         * Specified tag size.
         */
        private int tagSize = 128;

        /**
         * AAD.
         */
        private byte[] aad = null;

        /// <summary>
        /// Specified nonce.
        /// </summary>
        private byte[] nonce = null;

        /// <summary>
        /// Specified cipher key.
        /// </summary>
        private byte[] key = null;

        /// <summary>
        /// Initial block counter.
        /// </summary>
        private long counter = 0;

        /**
         * Whether to ignore cipher length when calculation tag.
         */
        private bool noPadding = false;

        /// <summary>
        /// Initialize a new instance of the ChaCha20Poly1305.
        /// </summary>
        public ChaCha20Poly1305()
        {
            this.Reset();
        }

        /// <summary>Resets this object for encryption and decryption.</summary>
        /// <returns>Always 0.</returns>
        public int Reset()
        {
            // Clears key, nonce and AAD, so Initialize must run again before any data call.
            cipher.Reset();
            mac.Reset();
            state = 0;
            dataLength = 0;
            encrypting = true;
            tag = new byte[16];
            tagSize = 128;
            aad = null;
            nonce = null;
            key = null;
            counter = 0;
            noPadding = false;

            return 0;
        }

        /// <summary>Get the tag.</summary>
        /// <returns>The Tag as <c>byte[]</c>.</returns>
        public byte[] GetTag()
        {
            // Returns the field itself, not a copy; after an encrypting TransformSegment it holds
            // the computed tag.
            return tag;
        }

        /// <summary>Set the tag.</summary>
        /// <param name="value">The Tag as <c>byte[]</c>.</param>
        public void SetTag(byte[] value)
        {
            tag = value;
        }

        /// <summary>
        /// When true, AAD and data are not zero-padded to 16 bytes, and no length block is added
        /// before the tag.
        /// </summary>
        public void SetNoPadding(bool value)
        {
            noPadding = value;
        }

        /// <summary>
        /// Stores the arguments by reference without keying the cipher; keying happens on the first
        /// data call.
        /// </summary>
        public void Initialize(byte[] cipherKey, byte[] cipherNonce, byte[] additionalData, byte[] expectedTag, int size, long initialCounter, bool encrypt)
        {
            key = cipherKey;
            nonce = cipherNonce;
            aad = additionalData;
            tag = expectedTag;
            tagSize = size;
            counter = initialCounter;
            encrypting = encrypt;
            mac.Restart();
        }

        /// <summary>
        /// Keeps the key and counter from Initialize and replaces the nonce, AAD and tag settings.
        /// It also clears the cipher, MAC and data length, so the next data call rekeys.
        /// </summary>
        public void Begin(byte[] cipherNonce, byte[] additionalData, byte[] expectedTag, int size)
        {
            nonce = cipherNonce;
            aad = additionalData;
            tag = expectedTag;
            tagSize = size;
            cipher.Reset();
            mac.Reset();
            dataLength = 0;
            state = 0;
        }

        /// <summary>Encrypts the data in place.</summary>
        /// <param name="data">The plain data as <c>byte[]</c>.</param>
        /// <returns>The encrypted data as <c>byte[]</c>.</returns>
        public byte[] Encrypt(byte[] data)
        {
            // Transforms data in place. encrypting is set afterwards, so a following
            // TransformSegment finishes in the same direction.
            data = this.ProcessData(data, true);
            encrypting = true;
            return data;
        }

        public byte[] Decrypt(byte[] data)
        {
            data = this.ProcessData(data, false);
            encrypting = false;
            return data;
        }

        /// <summary>
        /// Copies count bytes from offset and processes them as the last piece, in the direction of
        /// the most recent Encrypt, Decrypt or Initialize. It returns the result as a new array;
        /// decryption checks against the tag field.
        /// </summary>
        public byte[] TransformSegment(byte[] data, int offset, int count)
        {
            return this.FinishData(data, offset, count, tag, encrypting);
        }

        private void InitCipher(byte[] cipherKey, byte[] cipherNonce, long initialCounter)
        {
            // XORing 64 zero bytes yields the raw keystream at the current position, which becomes
            // the MAC key. When position starts at 0, this consumes the block at the initial
            // counter, and data begins with the next counter value.
            byte[] macKey = new byte[64];
            cipher.Initialize(cipherKey, cipherNonce, initialCounter);
            cipher.XorKeyStream(macKey);
            mac.SetKey(macKey);
            state = 0;
        }

        /// <summary>
        /// Authenticates the AAD.
        /// </summary>
        private void ProcessAad(byte[] data)
        {
            // aad must be non-null here. For example, 20 bytes of AAD leave remainder 4, so 12
            // zero bytes follow unless noPadding is set.
            int remainder = data.Length % 16;
            mac.Update(data, 0, data.Length);

            if (remainder > 0 && !noPadding)
            {
                byte[] padding = new byte[16 - remainder];
                mac.Update(padding, 0, padding.Length);
            }
            state = 1;
        }

        private byte[] ProcessData(byte[] data, bool encrypt)
        {
            // state is 2 only while a message is in progress. Otherwise the cipher is rekeyed from
            // the stored key, nonce and counter, and the AAD is authenticated before any data.
            if (this.state != 2)
            {
                this.InitCipher(this.key, this.nonce, this.counter);
                this.ProcessAad(this.aad);
            }
            if (this.state == 1)
            {
                this.state = 2;
            }
            if (this.state != 2)
            {
                throw (new CryptographicException("Invalid arguments."));
            }

            // A null piece becomes an empty array, which is what gets returned.
            if (data == null)
                data = new byte[0];

            // dataLength sums every piece until FinishData, so the length block covers the whole
            // message.
            this.dataLength += data.Length;

            // Both directions MAC the ciphertext: encryption XORs first, while decryption MACs
            // first.
            if (encrypt)
            {
                cipher.XorKeyStream(data);
                mac.Update(data, 0, data.Length);
            }
            else
            {
                mac.Update(data, 0, data.Length);
                cipher.XorKeyStream(data);
            }
            return data;
        }

        private byte[] FinishData(byte[] data, int offset, int count, byte[] expectedTag, bool encrypt)
        {
            if ((offset + count) > data.Length)
            {
                throw (new Exception("Offset and length combination goes beyond bounds of array."));
            }
            byte[] result = null;
            byte[] segment = new byte[count];
            System.Array.Copy(data, offset, segment, 0, count);
            result = this.ProcessData(segment, encrypt);
            if (state != 2)
            {
                throw (new CryptographicException("Invalid arguments"));
            }

            // Data is padded to a 16-byte boundary, then the AAD length and total data length
            // follow as 8-byte little-endian values; 35 data bytes give 13 zero bytes of padding.
            if (!noPadding)
            {
                byte[] lengthBlock = new byte[8];
                int remainder = (int)(dataLength % 16);

                if (remainder > 0)
                {
                    /**
                     * padding
                     */
                    byte[] padding = new byte[16 - remainder];
                    mac.Update(padding, 0, padding.Length);
                }
                WriteUInt64LE(lengthBlock, (ulong)aad.Length);
                mac.Update(lengthBlock, 0, lengthBlock.Length);
                WriteUInt64LE(lengthBlock, (ulong)dataLength);
                mac.Update(lengthBlock, 0, lengthBlock.Length);
            }

            mac.Finish();

            // tagSize is in bits, so 128 gives 16 bytes. An existing tag array is overwritten in
            // place and must hold that many bytes.
            if (encrypt)
            {
                if (tag == null) tag = new byte[tagSize / 8];
                System.Array.Copy(mac.GetTag(), 0, tag, 0, tagSize / 8);
            }
            else
            {
                // The expected tag is compared with the full MAC tag. On a mismatch,
                // CodecException 2001 is thrown and the transformed segment is not returned.
                if (expectedTag == null || expectedTag.Length == 0)
                    throw new CryptographicException("tag not exists.");

                if (!StringUtil.SameBytes(expectedTag, mac.GetTag()))
                {
                    throw new CodecException(2001, "Failed to decrypt: invalid cipher/tag.");
                }
            }
            // Returning to 0 makes the next data call start a new message, with fresh keying and
            // AAD.
            state = 0;
            return result;
        }

        /// <summary>
        /// Writes value as 8 little-endian bytes, the low word first and then its upper 32 bits; 35
        /// becomes 0x23 followed by seven zero bytes. A null or short buffer is replaced by a local
        /// array, so the caller's array is not written.
        /// </summary>
        private static void WriteUInt64LE(byte[] buffer, ulong value)
        {
            int high = (int)((value) >> 32);

            if (buffer == null || buffer.Length < 8)
                buffer = new byte[8];

            for (int i = 0; i < 4; i++)
            {
                buffer[i] = (byte)(value >> 8 * i);
            }

            for (int i = 0; i < 4; i++)
            {
                buffer[4 + i] = (byte)(high >> 8 * i);
            }
        }
    }
}
