using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace ValteMex.Net.SNMP
{
    /// <summary>
    /// SNMP client over UDP: v1/v2c with a community, v3 with USM (MD5/SHA1 authentication, DES/AES128 privacy).
    /// </summary>
    public class SNMPManager
    {
        private static int nextId = new Random().Next(1, int.MaxValue / 2);
        private static readonly Dictionary<string, EngineInfo> engines = new Dictionary<string, EngineInfo>();

        private class EngineInfo
        {
            public byte[] EngineId;
            public int Boots;
            public int Time;
            public Stopwatch Since;
            public byte[] AuthKey;
            public byte[] PrivKey;
        }

        /// <summary>Runs the request; an agent error comes back in the response's ErrorNumber, a timeout throws SnmpException.</summary>
        public SNMPResponse Query(SNMPRequest request)
        {
            byte pduTag = request.QueryType == SNMPQueryType.Get ? Ber.GetRequest
                : request.QueryType == SNMPQueryType.GetNext || request.SNMPVersion == SNMPVersion.SNMP1 ? Ber.GetNextRequest
                : Ber.GetBulkRequest;
            var varbinds = request.OIDs.Select(o => Ber.Seq(Ber.Sequence, Ber.EncodeOid(o), Ber.Tlv(Ber.Null, new byte[0]))).ToArray();
            int requestId = Interlocked.Increment(ref nextId);
            bool bulk = pduTag == Ber.GetBulkRequest;
            byte[] pdu = Ber.Seq(pduTag, Ber.Int(requestId), Ber.Int(0), Ber.Int(bulk ? request.MaxReps : 0), Ber.Seq(Ber.Sequence, varbinds));

            if (request.SNMPVersion != SNMPVersion.SNMP3)
            {
                byte[] message = Ber.Seq(Ber.Sequence, Ber.Int((int)request.SNMPVersion), Ber.Octets(Encoding.UTF8.GetBytes(request.Community ?? string.Empty)), pdu);
                var reply = Exchange(request, message, data => Ber.Read(Ber.Read(data)[0].Content));
                return ParsePdu(reply[2], requestId);
            }
            return QueryV3(request, pdu, requestId, true);
        }

        private List<Ber.Node> Exchange(SNMPRequest request, byte[] message, Func<byte[], List<Ber.Node>> parse)
        {
            var endpoint = new IPEndPoint(ResolveAddress(request.TargetIP), request.TargetPort);
            using (var udp = new UdpClient(endpoint.AddressFamily))
            {
                udp.Connect(endpoint);
                for (int attempt = 0; attempt <= request.Retries; attempt++)
                {
                    udp.Send(message, message.Length);
                    var deadline = DateTime.UtcNow + request.Timeout;
                    while (true)
                    {
                        var left = deadline - DateTime.UtcNow;
                        if (left <= TimeSpan.Zero)
                            break;
                        udp.Client.ReceiveTimeout = Math.Max(1, (int)left.TotalMilliseconds);
                        byte[] data;
                        try
                        {
                            var from = new IPEndPoint(IPAddress.Any, 0);
                            data = udp.Receive(ref from);
                        }
                        catch (SocketException)
                        {
                            break;
                        }
                        try
                        {
                            return parse(data);
                        }
                        catch (SnmpException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            // not a message of ours: wait for the next datagram
                        }
                    }
                }
            }
            throw new SnmpException(SnmpErrorCodes.Timeout, string.Format("SNMP request to {0}:{1} timed out", request.TargetIP, request.TargetPort));
        }

        private static IPAddress ResolveAddress(string host)
        {
            IPAddress address;
            if (IPAddress.TryParse(host, out address))
                return address;
            return Dns.GetHostAddresses(host).First();
        }

        private static SNMPResponse ParsePdu(Ber.Node pduNode, int requestId)
        {
            var items = pduNode.Children;
            if (items[0].AsLong() != requestId)
                throw new FormatException("Response to another request");
            var response = new SNMPResponse();
            long status = items[1].AsLong();
            response.ErrorIndex = (int)items[2].AsLong();
            if (status != 0)
            {
                response.ErrorNumber = SnmpErrorCodes.Base + (uint)status;
                response.ErrorMessage = string.Format("SNMP agent returned error {0} ({1}) at index {2}", status, StatusName(status), response.ErrorIndex);
            }
            foreach (var vb in items[3].Children)
            {
                var parts = vb.Children;
                response.OIDs.Add(ToCoid(Ber.DecodeOid(parts[0].Content), parts[1]));
            }
            return response;
        }

        private static string StatusName(long status)
        {
            string[] names = { "noError", "tooBig", "noSuchName", "badValue", "readOnly", "genErr", "noAccess", "wrongType", "wrongLength",
                "wrongEncoding", "wrongValue", "noCreation", "inconsistentValue", "resourceUnavailable", "commitFailed", "undoFailed",
                "authorizationError", "notWritable", "inconsistentName" };
            return status >= 0 && status < names.Length ? names[status] : "unknown";
        }

        private static COID ToCoid(string oid, Ber.Node value)
        {
            var coid = new COID { OID = oid, ValueType = (SNMPValueType)value.Tag };
            coid.HexValue = string.Concat(value.Content.Select(b => b.ToString("X2")));
            switch (value.Tag)
            {
                case Ber.Integer:
                    coid.NumberValue = value.AsLong();
                    coid.Value = value.AsLong().ToString();
                    break;
                case 0x41:
                case 0x42:
                case 0x43:
                case 0x46:
                    coid.NumberValue = value.AsUnsigned();
                    coid.Value = value.AsUnsigned().ToString();
                    break;
                case Ber.Oid:
                    coid.Value = Ber.DecodeOid(value.Content);
                    break;
                case 0x40:
                    coid.Value = string.Join(".", value.Content.Select(b => b.ToString()));
                    break;
                case Ber.OctetString:
                case 0x44:
                    coid.Value = Encoding.GetEncoding(28591).GetString(value.Content);
                    break;
                case Ber.Null:
                    coid.Value = string.Empty;
                    break;
                default:
                    coid.Value = ((SNMPValueType)value.Tag).ToString();
                    break;
            }
            return coid;
        }

        #region SNMPv3 (USM)

        private SNMPResponse QueryV3(SNMPRequest request, byte[] pdu, int requestId, bool mayResync)
        {
            var engine = Discover(request);
            bool auth = request.AuthType != SNMPv3AuthType.None;
            bool priv = auth && request.PrivacyType != SNMPv3PrivacyType.None;
            int msgId = Interlocked.Increment(ref nextId);
            int boots = engine.Boots;
            int time = engine.Time + (int)engine.Since.Elapsed.TotalSeconds;

            byte[] scoped = Ber.Seq(Ber.Sequence, Ber.Octets(engine.EngineId), Ber.Octets(Encoding.UTF8.GetBytes(request.Context ?? string.Empty)), pdu);
            byte[] privParams = new byte[0];
            byte[] scopedField = scoped;
            if (priv)
            {
                privParams = new byte[8];
                var salt = BitConverter.GetBytes((long)Interlocked.Increment(ref nextId) * 7919);
                if (request.PrivacyType == SNMPv3PrivacyType.DES56)
                {
                    Array.Copy(BigEndian(boots), privParams, 4);
                    Array.Copy(salt, 0, privParams, 4, 4);
                }
                else
                    Array.Copy(salt, privParams, 8);
                scopedField = Ber.Octets(Encrypt(request.PrivacyType, engine.PrivKey, boots, time, privParams, scoped));
            }

            Func<byte[], byte[]> build = authParams => Ber.Seq(Ber.Sequence, Ber.Int(3),
                Ber.Seq(Ber.Sequence, Ber.Int(msgId), Ber.Int(65507), Ber.Octets(new[] { (byte)((auth ? 1 : 0) | (priv ? 2 : 0) | 4) }), Ber.Int(3)),
                Ber.Octets(Ber.Seq(Ber.Sequence, Ber.Octets(engine.EngineId), Ber.Int(boots), Ber.Int(time),
                    Ber.Octets(Encoding.UTF8.GetBytes(request.UserName ?? string.Empty)), Ber.Octets(authParams), Ber.Octets(privParams))),
                scopedField);
            byte[] message = build(new byte[auth ? 12 : 0]);
            if (auth)
            {
                using (HMAC hmac = request.AuthType == SNMPv3AuthType.MD5 ? (HMAC)new HMACMD5(engine.AuthKey) : new HMACSHA1(engine.AuthKey))
                    message = build(hmac.ComputeHash(message).Take(12).ToArray());
            }

            var reply = Exchange(request, message, data => ParseV3(data, msgId, request, engine));
            var pduNode = reply[0];
            if (pduNode.Tag == Ber.Report)
            {
                var report = ParsePdu(WithRequestId(pduNode), 0);
                string oid = report.OIDs.Count > 0 ? report.OIDs[0].OID : string.Empty;
                if (oid.StartsWith("1.3.6.1.6.3.15.1.1.2") && mayResync)
                {
                    lock (engines)
                        engines.Remove(EngineKey(request));
                    return QueryV3(request, pdu, requestId, false);
                }
                throw new SnmpException(SnmpErrorCodes.AuthenticationError, "SNMPv3 agent reported " + ReportName(oid));
            }
            return ParsePdu(pduNode, requestId);
        }

        private static Ber.Node WithRequestId(Ber.Node report)
        {
            var items = report.Children;
            return new Ber.Node { Tag = report.Tag, Content = new[] { Ber.Int(0), Ber.Int(0), Ber.Int(0), Ber.Tlv(Ber.Sequence, items[3].Content) }.SelectMany(b => b).ToArray() };
        }

        private static string ReportName(string oid)
        {
            if (oid.StartsWith("1.3.6.1.6.3.15.1.1.3")) return "unknown user name";
            if (oid.StartsWith("1.3.6.1.6.3.15.1.1.5")) return "wrong digest";
            if (oid.StartsWith("1.3.6.1.6.3.15.1.1.6")) return "decryption error";
            if (oid.StartsWith("1.3.6.1.6.3.15.1.1.1")) return "unsupported security level";
            if (oid.StartsWith("1.3.6.1.6.3.15.1.1.4")) return "unknown engine ID";
            return oid;
        }

        private static string EngineKey(SNMPRequest request)
        {
            return string.Join("|", request.TargetIP, request.TargetPort, request.UserName, request.AuthType, request.AuthPassword, request.PrivacyType, request.PrivacyPassword);
        }

        private EngineInfo Discover(SNMPRequest request)
        {
            var key = EngineKey(request);
            lock (engines)
            {
                EngineInfo known;
                if (engines.TryGetValue(key, out known))
                    return known;
            }
            int msgId = Interlocked.Increment(ref nextId);
            int reqId = Interlocked.Increment(ref nextId);
            byte[] probe = Ber.Seq(Ber.Sequence, Ber.Int(3),
                Ber.Seq(Ber.Sequence, Ber.Int(msgId), Ber.Int(65507), Ber.Octets(new byte[] { 4 }), Ber.Int(3)),
                Ber.Octets(Ber.Seq(Ber.Sequence, Ber.Octets(null), Ber.Int(0), Ber.Int(0), Ber.Octets(null), Ber.Octets(null), Ber.Octets(null))),
                Ber.Seq(Ber.Sequence, Ber.Octets(null), Ber.Octets(null), Ber.Seq(Ber.GetRequest, Ber.Int(reqId), Ber.Int(0), Ber.Int(0), Ber.Seq(Ber.Sequence))));
            var engine = new EngineInfo();
            Exchange(request, probe, data =>
            {
                var msg = Ber.Read(Ber.Read(data)[0].Content);
                if (msg[1].Children[0].AsLong() != msgId)
                    throw new FormatException("Response to another message");
                var usm = Ber.Read(msg[2].Content)[0].Children;
                engine.EngineId = usm[0].Content;
                engine.Boots = (int)usm[1].AsLong();
                engine.Time = (int)usm[2].AsLong();
                return msg;
            });
            engine.Since = Stopwatch.StartNew();
            if (request.AuthType != SNMPv3AuthType.None)
            {
                engine.AuthKey = LocalizeKey(request.AuthType, request.AuthPassword, engine.EngineId);
                if (request.PrivacyType != SNMPv3PrivacyType.None)
                    engine.PrivKey = LocalizeKey(request.AuthType, request.PrivacyPassword, engine.EngineId);
            }
            lock (engines)
                engines[key] = engine;
            return engine;
        }

        private List<Ber.Node> ParseV3(byte[] data, int msgId, SNMPRequest request, EngineInfo engine)
        {
            var msg = Ber.Read(Ber.Read(data)[0].Content);
            if (msg[0].AsLong() != 3 || msg[1].Children[0].AsLong() != msgId)
                throw new FormatException("Response to another message");
            var usm = Ber.Read(msg[2].Content)[0].Children;
            byte[] scoped;
            if (msg[3].Tag == Ber.OctetString)
            {
                if (engine.PrivKey == null)
                    throw new SnmpException(SnmpErrorCodes.DecodeError, "Encrypted SNMPv3 response without privacy settings");
                scoped = Decrypt(request.PrivacyType, engine.PrivKey, (int)usm[1].AsLong(), (int)usm[2].AsLong(), usm[5].Content, msg[3].Content);
                scoped = Ber.Read(scoped, 1)[0].Content;
            }
            else
                scoped = msg[3].Content;
            var parts = Ber.Read(scoped);
            return new List<Ber.Node> { parts[2] };
        }

        private static byte[] BigEndian(int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        internal static byte[] LocalizeKey(SNMPv3AuthType type, string password, byte[] engineId)
        {
            using (HashAlgorithm hash = type == SNMPv3AuthType.MD5 ? (HashAlgorithm)MD5.Create() : SHA1.Create())
            {
                var pw = Encoding.UTF8.GetBytes(password ?? string.Empty);
                if (pw.Length == 0)
                    throw new SnmpException(SnmpErrorCodes.AuthenticationError, "SNMPv3 password is empty");
                var buffer = new byte[1048576];
                for (int i = 0; i < buffer.Length; i++)
                    buffer[i] = pw[i % pw.Length];
                var key = hash.ComputeHash(buffer);
                return hash.ComputeHash(key.Concat(engineId).Concat(key).ToArray());
            }
        }

        private static byte[] Encrypt(SNMPv3PrivacyType type, byte[] key, int boots, int time, byte[] privParams, byte[] plain)
        {
            if (type == SNMPv3PrivacyType.DES56)
            {
                using (var des = DES.Create())
                {
                    des.Mode = CipherMode.CBC;
                    des.Padding = PaddingMode.None;
                    var padded = new byte[(plain.Length + 7) / 8 * 8];
                    Array.Copy(plain, padded, plain.Length);
                    using (var enc = des.CreateEncryptor(key.Take(8).ToArray(), DesIv(key, privParams)))
                        return enc.TransformFinalBlock(padded, 0, padded.Length);
                }
            }
            return AesCfb(key, AesIv(boots, time, privParams), plain, true);
        }

        private static byte[] Decrypt(SNMPv3PrivacyType type, byte[] key, int boots, int time, byte[] privParams, byte[] cipher)
        {
            if (type == SNMPv3PrivacyType.DES56)
            {
                using (var des = DES.Create())
                {
                    des.Mode = CipherMode.CBC;
                    des.Padding = PaddingMode.None;
                    using (var dec = des.CreateDecryptor(key.Take(8).ToArray(), DesIv(key, privParams)))
                        return dec.TransformFinalBlock(cipher, 0, cipher.Length - cipher.Length % 8);
                }
            }
            return AesCfb(key, AesIv(boots, time, privParams), cipher, false);
        }

        private static byte[] DesIv(byte[] key, byte[] salt)
        {
            var iv = new byte[8];
            for (int i = 0; i < 8; i++)
                iv[i] = (byte)(key[8 + i] ^ salt[i]);
            return iv;
        }

        private static byte[] AesIv(int boots, int time, byte[] salt)
        {
            return BigEndian(boots).Concat(BigEndian(time)).Concat(salt).ToArray();
        }

        /// <summary>AES-128 in CFB mode with 128-bit segments, built on single-block ECB encryption.</summary>
        private static byte[] AesCfb(byte[] key, byte[] iv, byte[] input, bool encrypt)
        {
            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                using (var ecb = aes.CreateEncryptor(key.Take(16).ToArray(), null))
                {
                    var output = new byte[input.Length];
                    var feedback = (byte[])iv.Clone();
                    var stream = new byte[16];
                    for (int pos = 0; pos < input.Length; pos += 16)
                    {
                        ecb.TransformBlock(feedback, 0, 16, stream, 0);
                        int n = Math.Min(16, input.Length - pos);
                        for (int i = 0; i < n; i++)
                            output[pos + i] = (byte)(input[pos + i] ^ stream[i]);
                        Array.Copy(encrypt ? output : input, pos, feedback, 0, n);
                    }
                    return output;
                }
            }
        }

        #endregion
    }
}
