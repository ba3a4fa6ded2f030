// The NTLM sign-in of the drive-service stand-in's proxy (DriveServer.cs): the challenge message it
// sends and the check of the client's answer (NTLMv2, or NTLMv1 with or without the extended
// session security) against the proxy user's password.
namespace DriveServer
{
    using System;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using Org.BouncyCastle.Crypto.Digests;
    using Org.BouncyCastle.Crypto.Engines;
    using Org.BouncyCastle.Crypto.Parameters;

    internal static class Ntlm
    {
        private const string Domain = "STANDIN";
        private const uint Flags = 0x00000001 | 0x00000004 | 0x00000200 | 0x00008000 | 0x00010000 | 0x00080000 | 0x00800000;

        public static byte[] NewChallenge()
        {
            var challenge = new byte[8];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(challenge);
            }

            return challenge;
        }

        /// <summary>The type 2 message: the domain as target, the flags, the challenge and the domain as target info.</summary>
        public static byte[] ChallengeMessage(byte[] challenge)
        {
            byte[] domain = Encoding.Unicode.GetBytes(Domain);
            byte[] info = new byte[4 + domain.Length + 4];
            BitConverter.GetBytes((ushort)2).CopyTo(info, 0);
            BitConverter.GetBytes((ushort)domain.Length).CopyTo(info, 2);
            domain.CopyTo(info, 4);
            var message = new byte[48 + domain.Length + info.Length];
            Encoding.ASCII.GetBytes("NTLMSSP\0").CopyTo(message, 0);
            BitConverter.GetBytes(2).CopyTo(message, 8);
            Field(message, 12, domain.Length, 48);
            BitConverter.GetBytes(Flags).CopyTo(message, 20);
            challenge.CopyTo(message, 24);
            Field(message, 40, info.Length, 48 + domain.Length);
            domain.CopyTo(message, 48);
            info.CopyTo(message, 48 + domain.Length);
            return message;
        }

        /// <summary>Checks a type 3 message against the challenge and the password; gives its user.</summary>
        public static bool Verify(byte[] message, byte[] challenge, string user, string password, out string login)
        {
            bool unicode = (BitConverter.ToUInt32(message, 60) & 1) != 0;
            byte[] lm = Take(message, 12), nt = Take(message, 20);
            string domain = Name(Take(message, 28), unicode);
            login = Name(Take(message, 36), unicode);
            if (!string.Equals(login, user, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            byte[] hash = Md4(Encoding.Unicode.GetBytes(password));
            if (nt.Length > 24)
            {
                byte[] key = Hmac(hash, Encoding.Unicode.GetBytes(user.ToUpperInvariant() + domain));
                byte[] blob = nt.Skip(16).ToArray();
                return Hmac(key, challenge.Concat(blob).ToArray()).SequenceEqual(nt.Take(16));
            }

            if (nt.Length != 24)
            {
                return false;
            }

            byte[] seed = challenge;
            if (lm.Length == 24 && lm.Skip(8).All(b => b == 0))
            {
                using (var md5 = MD5.Create())
                {
                    seed = md5.ComputeHash(challenge.Concat(lm.Take(8)).ToArray()).Take(8).ToArray();
                }
            }

            return Des(hash, seed).SequenceEqual(nt);
        }

        private static void Field(byte[] message, int at, int length, int offset)
        {
            BitConverter.GetBytes((ushort)length).CopyTo(message, at);
            BitConverter.GetBytes((ushort)length).CopyTo(message, at + 2);
            BitConverter.GetBytes(offset).CopyTo(message, at + 4);
        }

        private static byte[] Take(byte[] message, int at)
        {
            int length = BitConverter.ToUInt16(message, at), offset = BitConverter.ToInt32(message, at + 4);
            return message.Skip(offset).Take(length).ToArray();
        }

        private static string Name(byte[] bytes, bool unicode)
        {
            return unicode ? Encoding.Unicode.GetString(bytes) : Encoding.ASCII.GetString(bytes);
        }

        private static byte[] Md4(byte[] data)
        {
            var digest = new MD4Digest();
            digest.BlockUpdate(data, 0, data.Length);
            var hash = new byte[16];
            digest.DoFinal(hash, 0);
            return hash;
        }

        private static byte[] Hmac(byte[] key, byte[] data)
        {
            using (var hmac = new HMACMD5(key))
            {
                return hmac.ComputeHash(data);
            }
        }

        /// <summary>The challenge encrypted with each of the three 7-byte thirds of the padded hash.</summary>
        private static byte[] Des(byte[] hash, byte[] challenge)
        {
            byte[] padded = hash.Concat(new byte[5]).ToArray(), answer = new byte[24];
            for (int i = 0; i < 3; i++)
            {
                byte[] seven = padded.Skip(i * 7).Take(7).ToArray(), key = new byte[8];
                key[0] = seven[0];
                for (int bit = 1; bit < 8; bit++)
                {
                    key[bit] = (byte)(((seven[bit - 1] << (8 - bit)) | (bit < 7 ? seven[bit] >> bit : 0)) & 0xFE);
                }

                var des = new DesEngine();
                des.Init(true, new KeyParameter(key));
                des.ProcessBlock(challenge, 0, answer, i * 8);
            }

            return answer;
        }
    }
}
