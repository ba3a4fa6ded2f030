using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ValteMex.Net.SNMP
{
    /// <summary>BER encoding and decoding of the ASN.1 subset that SNMP messages use.</summary>
    internal static class Ber
    {
        public const byte Integer = 0x02, OctetString = 0x04, Null = 0x05, Oid = 0x06, Sequence = 0x30;
        public const byte GetRequest = 0xA0, GetNextRequest = 0xA1, Response = 0xA2, GetBulkRequest = 0xA5, Report = 0xA8;

        public static byte[] Tlv(byte tag, byte[] content)
        {
            var ms = new MemoryStream();
            ms.WriteByte(tag);
            int len = content.Length;
            if (len < 0x80)
                ms.WriteByte((byte)len);
            else
            {
                var bytes = new List<byte>();
                for (int l = len; l > 0; l >>= 8)
                    bytes.Insert(0, (byte)(l & 0xFF));
                ms.WriteByte((byte)(0x80 | bytes.Count));
                ms.Write(bytes.ToArray(), 0, bytes.Count);
            }
            ms.Write(content, 0, len);
            return ms.ToArray();
        }

        public static byte[] Seq(byte tag, params byte[][] parts)
        {
            return Tlv(tag, parts.SelectMany(p => p).ToArray());
        }

        public static byte[] Int(long value)
        {
            var bytes = new List<byte>();
            do
            {
                bytes.Insert(0, (byte)(value & 0xFF));
                value >>= 8;
            }
            while (!(value == 0 && (bytes[0] & 0x80) == 0) && !(value == -1 && (bytes[0] & 0x80) != 0));
            return Tlv(Integer, bytes.ToArray());
        }

        public static byte[] Octets(byte[] value)
        {
            return Tlv(OctetString, value ?? new byte[0]);
        }

        public static byte[] EncodeOid(string oid)
        {
            var parts = oid.Trim('.').Split('.').Select(uint.Parse).ToArray();
            if (parts.Length < 2)
                throw new FormatException("Invalid OID " + oid);
            var ms = new List<byte> { (byte)(parts[0] * 40 + parts[1]) };
            foreach (var part in parts.Skip(2))
            {
                var chunk = new List<byte> { (byte)(part & 0x7F) };
                for (uint v = part >> 7; v > 0; v >>= 7)
                    chunk.Insert(0, (byte)(0x80 | (v & 0x7F)));
                ms.AddRange(chunk);
            }
            return Tlv(Oid, ms.ToArray());
        }

        public static string DecodeOid(byte[] data)
        {
            if (data.Length == 0)
                return string.Empty;
            var sb = new StringBuilder();
            sb.Append(data[0] / 40).Append('.').Append(data[0] % 40);
            ulong v = 0;
            for (int i = 1; i < data.Length; i++)
            {
                v = (v << 7) | (uint)(data[i] & 0x7F);
                if ((data[i] & 0x80) == 0)
                {
                    sb.Append('.').Append(v);
                    v = 0;
                }
            }
            return sb.ToString();
        }

        /// <summary>A decoded element: tag, content and, for constructed tags, its children.</summary>
        public class Node
        {
            public byte Tag;
            public byte[] Content;

            public List<Node> Children
            {
                get { return Read(Content); }
            }

            public long AsLong()
            {
                long v = (Content.Length > 0 && (Content[0] & 0x80) != 0) ? -1 : 0;
                foreach (var b in Content)
                    v = (v << 8) | b;
                return v;
            }

            public ulong AsUnsigned()
            {
                ulong v = 0;
                foreach (var b in Content)
                    v = (v << 8) | b;
                return v;
            }
        }

        public static List<Node> Read(byte[] data)
        {
            return Read(data, int.MaxValue);
        }

        /// <summary>The elements of data, at most count (the rest, such as cipher padding, is left unread).</summary>
        public static List<Node> Read(byte[] data, int count)
        {
            var nodes = new List<Node>();
            int pos = 0;
            while (pos < data.Length && nodes.Count < count)
            {
                byte tag = data[pos++];
                int len = data[pos++];
                if ((len & 0x80) != 0)
                {
                    int n = len & 0x7F;
                    len = 0;
                    for (int i = 0; i < n; i++)
                        len = (len << 8) | data[pos++];
                }
                if (pos + len > data.Length)
                    throw new SnmpException(SnmpErrorCodes.DecodeError, "Truncated SNMP message");
                var content = new byte[len];
                Array.Copy(data, pos, content, 0, len);
                pos += len;
                nodes.Add(new Node { Tag = tag, Content = content });
            }
            return nodes;
        }
    }
}
