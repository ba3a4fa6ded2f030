/*
 * Static helpers that encode a handshake record with AsnCodec, draw a random number below a bound,
 * and turn bytes into uppercase hex text.
 */
using System;
using System.Text;
using CloudStorage2;

namespace CloudStorage2
{
    internal sealed class PacketHelpers {

        /// <summary>
        /// Writes in this order 1 or 0 for client, the UTF-8 bytes of cipher_suite, random,
        /// session_id and Clock.MonotonicMilliseconds, so equal inputs can still encode
        /// differently.
        /// </summary>
        public static byte[] BuildPacket(bool client, String cipher_suite, byte[] random, byte[] session_id) {
            AsnCodec writer = new AsnCodec();
            writer.WriteInteger(client ? 1 : 0);
            writer.WriteOctetString(StringUtil.Utf8Bytes(cipher_suite));
            writer.WriteOctetString(random);
            writer.WriteOctetString(session_id);
            writer.WriteInt64(Clock.MonotonicMilliseconds());
            return writer.GetEncodedBytes();
        }

        public static int GetVarIntSize(int bound) {
            return CryptoEngine.NextRandomBelow(bound);
        }

        private static char[] hexDigits = new char[]{ '0', '1', '2', '3', '4', '5', '6',
            '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };

        /// <summary>
        /// Each byte gives two uppercase digits, high nibble first: 0x3C becomes "3C"; an empty
        /// array gives an empty string.
        /// </summary>
        public static String ToHexString(byte[] data) {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++) {
                sb.Append(hexDigits[(data[i] & 0xff) >> 4]);
                sb.Append(hexDigits[(data[i] & 0xf)]);
            }
            return sb.ToString();
        }
    }
}
