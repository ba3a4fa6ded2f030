using System;
using System.Numerics;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// Raw values of one EC or EdDSA key: the curve id (curveId), the EC private value (privateValue) and public
    /// point (publicX, publicY), the EdDSA/XDH public (edPublicValue) and private (edPrivateValue) values and the encoded curve
    /// parameters (curveParameters). Curve ids: 0 P-256, 1 P-384, 2 P-521, 3 Ed25519, 4 Ed448, 5 X25519,
    /// 6 X448, 7 to 10 secp160k1, secp192k1, secp224k1, secp256k1, 11 to 17 brainpool P160r1 to
    /// P512r1. The statics hold the curve table and the blob and signature forms.
    /// </summary>
    internal sealed class EcParams
    {
        public int curveId = -1;
        public byte[] privateValue;
        public byte[] publicX;
        public byte[] publicY;
        public byte[] curveParameters;
        public byte[] edPublicValue;
        public byte[] edPrivateValue;

        static readonly string[] oids = {
            "1.2.840.10045.3.1.7", "1.3.132.0.34", "1.3.132.0.35", "1.3.101.112", "1.3.101.113", "1.3.101.110", "1.3.101.111",
            "1.3.132.0.9", "1.3.132.0.31", "1.3.132.0.32", "1.3.132.0.10",
            "1.3.36.3.3.2.8.1.1.1", "1.3.36.3.3.2.8.1.1.3", "1.3.36.3.3.2.8.1.1.5", "1.3.36.3.3.2.8.1.1.7",
            "1.3.36.3.3.2.8.1.1.9", "1.3.36.3.3.2.8.1.1.11", "1.3.36.3.3.2.8.1.1.13" };
        static readonly string[][] names = {
            new[] { "nistp256", "secp256r1", "prime256v1", "P-256" }, new[] { "nistp384", "secp384r1", "P-384" }, new[] { "nistp521", "secp521r1", "P-521" },
            new[] { "ed25519" }, new[] { "ed448" }, new[] { "x25519", "curve25519" }, new[] { "x448", "curve448" },
            new[] { "secp160k1" }, new[] { "secp192k1" }, new[] { "secp224k1" }, new[] { "secp256k1" },
            new[] { "brainpoolP160r1" }, new[] { "brainpoolP192r1" }, new[] { "brainpoolP224r1" }, new[] { "brainpoolP256r1", "BP-256" },
            new[] { "brainpoolP320r1" }, new[] { "brainpoolP384r1", "BP-384" }, new[] { "brainpoolP512r1", "BP-512" } };
        static readonly int[] fieldSizes = { 32, 48, 66, 32, 57, 32, 56, 20, 24, 28, 32, 20, 24, 28, 32, 40, 48, 64 };
        static readonly int[] keySizes = { 256, 384, 521, 256, 448, 256, 448, 160, 192, 224, 256, 160, 192, 224, 256, 320, 384, 512 };

        static bool Known(int curve)
        {
            return curve >= 0 && curve < oids.Length;
        }

        static bool IsWeierstrass(int curve)
        {
            return Known(curve) && (curve < 3 || curve > 6);
        }

        public static string GetCurveOid(int curve)
        {
            return Known(curve) ? oids[curve] : null;
        }

        /// <summary>Curve id of an OID or of one of the curve's names; -1 when unknown.</summary>
        public static int FindCurveId(string oidOrName)
        {
            if (oidOrName == null) return -1;
            for (int i = 0; i < oids.Length; i++)
            {
                if (oids[i] == oidOrName) return i;
                foreach (string n in names[i]) if (string.Equals(n, oidOrName, StringComparison.OrdinalIgnoreCase)) return i;
            }
            return -1;
        }

        public static int LookupCurveId(string name)
        {
            return FindCurveId(name);
        }

        /// <summary>The name a key file writes: the short name for ids 0 to 2, the OID text otherwise.</summary>
        public static string LookupCurveName(int curve)
        {
            if (!Known(curve)) return null;
            return curve < 3 ? names[curve][0] : oids[curve];
        }

        public static int GetFieldSize(int curve)
        {
            return Known(curve) ? fieldSizes[curve] : 0;
        }

        public static int GetCurveKeySize(int curve)
        {
            return Known(curve) ? keySizes[curve] : 0;
        }

        public static int KeySizeOf(int curve)
        {
            return GetCurveKeySize(curve);
        }

        /// <summary>Curve definition ids are the curve ids of the short Weierstrass curves.</summary>
        public static int GetCurveDefinitionId(int curve)
        {
            return IsWeierstrass(curve) ? curve : -1;
        }

        public static int FromCurveDefinitionId(int definitionId)
        {
            return IsWeierstrass(definitionId) ? definitionId : -1;
        }

        /// <summary>Big-endian value brought to size bytes: leading zeros added or dropped.</summary>
        public static byte[] ResizeBigEndian(byte[] value, int size)
        {
            if (value == null || size <= 0 || value.Length == size) return value;
            int start = 0;
            while (value.Length - start > size && value[start] == 0) start++;
            byte[] result = new byte[Math.Max(size, value.Length - start)];
            Buffer.BlockCopy(value, start, result, result.Length - (value.Length - start), value.Length - start);
            return result;
        }

        public static byte[] PadToLength(byte[] value, int size)
        {
            return ResizeBigEndian(value, size);
        }

        public int Algorithm { get { return curveId; } set { curveId = value; } }
        public byte[] PrivateValue { get { return privateValue; } set { privateValue = value; } }
        public byte[] PrivateKeyBytes { get { return privateValue; } set { privateValue = value; } }
        public byte[] PublicX { get { return publicX; } set { publicX = value; } }
        public byte[] PublicXBytes { get { return publicX; } set { publicX = value; } }
        public byte[] PublicY { get { return publicY; } set { publicY = value; } }
        public byte[] PublicYBytes { get { return publicY; } set { publicY = value; } }
        public byte[] EdPrivateValue { get { return edPrivateValue; } set { edPrivateValue = value; } }
        public byte[] EdPublicValue { get { return edPublicValue; } set { edPublicValue = value; } }

        public int CurveId() { return curveId; }
        public int GetAlgorithm() { return curveId; }
        public int FieldSize() { return GetFieldSize(curveId); }
        public int GetFieldSize() { return GetFieldSize(curveId); }
        public int KeySize() { return GetCurveKeySize(curveId); }
        public string CurveOid() { return GetCurveOid(curveId); }
        public string GetCurveOid() { return GetCurveOid(curveId); }

        public void SelectCurve(string oid) { curveId = FindCurveId(oid); }
        public void SetCurve(string oidOrName) { curveId = FindCurveId(oidOrName); }

        /// <summary>EdDSA curves (Ed25519, Ed448).</summary>
        public bool IsEdwards() { return curveId == 3 || curveId == 4; }
        public bool IsEdDsa() { return IsEdwards(); }
        public bool IsX25519() { return curveId == 5; }
        public bool IsX448() { return curveId == 6; }
        /// <summary>Montgomery curves, whose public value is the raw edPublicValue.</summary>
        public bool IsMontgomery() { return IsX25519() || IsX448(); }

        static bool Has(byte[] b) { return b != null && b.Length != 0; }

        public bool HasEdPrivateValue() { return Has(edPrivateValue); }
        public bool HasEdPublic() { return Has(edPublicValue); }
        public bool HasEdPublicValue() { return Has(edPublicValue); }
        public bool HasPublicPoint() { return Has(publicX) && Has(publicY); }
        /// <summary>A curve is chosen, so a key can be made for it.</summary>
        public bool HasCurve() { return curveId != -1; }
        public bool HasPublicKey() { return HasEdPublic() || HasPublicPoint(); }
        public bool HasPrivateKey() { return HasEdPrivateValue() || Has(privateValue); }

        /// <summary>Checks that the values fit the curve; strict also wants the exact field width.</summary>
        public bool IsValid(bool strict)
        {
            if (!Known(curveId)) return false;
            if (IsEdwards() || IsMontgomery()) return HasEdPublic() || HasEdPrivateValue();
            if (!HasPublicPoint() && !Has(privateValue)) return false;
            if (Has(publicX) != Has(publicY)) return false;
            if (strict)
            {
                int size = FieldSize();
                if (Has(publicX) && (publicX.Length != size || publicY.Length != size)) return false;
                if (Has(privateValue) && privateValue.Length > size) return false;
            }
            return true;
        }

        /// <summary>Clears every key value and the curve.</summary>
        public void Clear()
        {
            curveId = -1;
            privateValue = publicX = publicY = curveParameters = edPublicValue = edPrivateValue = null;
        }

        /// <summary>Copies the curve and values of another key, its private values only when asked.</summary>
        public void CopyFrom(EcParams other, bool includePrivate)
        {
            curveId = other.curveId;
            curveParameters = other.curveParameters;
            publicX = other.publicX;
            publicY = other.publicY;
            edPublicValue = other.edPublicValue;
            privateValue = includePrivate ? other.privateValue : null;
            edPrivateValue = includePrivate ? other.edPrivateValue : null;
        }

        /// <summary>Takes the peer's curve when none is set here; both must then match.</summary>
        public void MatchCurve(EcParams peer)
        {
            if (curveId == -1) curveId = peer.curveId;
            if (peer.curveId != curveId) throw new CryptographicException("Not on the same curve. Should not happen.");
        }

        /// <summary>A copy holding the private values.</summary>
        public EcParams Clone()
        {
            EcParams copy = new EcParams();
            copy.CopyFrom(this, true);
            return copy;
        }

        /// <summary>The public point: 04 || X || Y, or 02/03 || X when compressed.</summary>
        public byte[] EncodePublicPoint(bool compressed)
        {
            int size = FieldSize();
            byte[] px = ResizeBigEndian(publicX, size), py = ResizeBigEndian(publicY, size);
            if (px == null || py == null) return null;
            if (compressed)
            {
                byte[] c = new byte[1 + px.Length];
                c[0] = (byte)((py[py.Length - 1] & 1) == 0 ? 2 : 3);
                Buffer.BlockCopy(px, 0, c, 1, px.Length);
                return c;
            }
            byte[] result = new byte[1 + px.Length + py.Length];
            result[0] = 4;
            Buffer.BlockCopy(px, 0, result, 1, px.Length);
            Buffer.BlockCopy(py, 0, result, 1 + px.Length, py.Length);
            return result;
        }

        public byte[] GetPublicPoint(bool compressed)
        {
            return EncodePublicPoint(compressed);
        }

        /// <summary>Sets X and Y from an uncompressed point 04 || X || Y.</summary>
        public void SetPublicPoint(byte[] point)
        {
            if (point == null || point.Length < 3 || point[0] != 4 || (point.Length - 1) % 2 != 0)
                throw new CryptographicException("Specified ECC parameters are invalid.");
            int size = (point.Length - 1) / 2;
            publicX = new byte[size];
            publicY = new byte[size];
            Buffer.BlockCopy(point, 1, publicX, 0, size);
            Buffer.BlockCopy(point, 1 + size, publicY, 0, size);
        }

        /// <summary>Computes the public point d·G of a short Weierstrass key from its private value.</summary>
        public void ComputePublicPoint()
        {
            if (!IsWeierstrass(curveId) || !Has(privateValue)) return;
            EcDomainParameters domain = EcKeyData.GetCurve(curveId);
            EcCurve curve = domain.Curve();
            BigInteger[] q = EcMath.Multiply(EcMath.Of(((PrimeField)curve.Field()).Prime().ToUnsignedByteArray()), EcMath.Of(curve.CoefficientA().ToUnsignedByteArray()),
                EcMath.Of(domain.Generator().X().ToUnsignedByteArray()), EcMath.Of(domain.Generator().Y().ToUnsignedByteArray()), EcMath.Of(privateValue));
            if (q == null) throw new CryptographicException("Specified ECC parameters are invalid.");
            publicX = ResizeBigEndian(EcMath.Bytes(q[0]), FieldSize());
            publicY = ResizeBigEndian(EcMath.Bytes(q[1]), FieldSize());
        }

        // CNG key blob magics: ECDSA public/private per NIST curve, ECDH the same, and the generic forms.
        static readonly int[] dsaMagic = { 0x31534345, 0x32534345, 0x33534345, 0x34534345, 0x35534345, 0x36534345 };
        static readonly int[] dhMagic = { 0x314B4345, 0x324B4345, 0x334B4345, 0x344B4345, 0x354B4345, 0x364B4345 };
        const int GenericDsaPublic = 0x50444345, GenericDsaPrivate = 0x56444345, GenericDhPublic = 0x504B4345, GenericDhPrivate = 0x564B4345;

        /// <summary>The key as a CNG ECC key blob: magic, key size, X, Y and (private) d.</summary>
        public static byte[] ToKeyBlob(EcParams key, bool isPrivate, bool forAgreement)
        {
            int size = key.FieldSize();
            int magic;
            if (key.curveId >= 0 && key.curveId <= 2) magic = (forAgreement ? dhMagic : dsaMagic)[key.curveId * 2 + (isPrivate ? 1 : 0)];
            else magic = forAgreement ? (isPrivate ? GenericDhPrivate : GenericDhPublic) : (isPrivate ? GenericDsaPrivate : GenericDsaPublic);
            byte[] blob = new byte[8 + size * (isPrivate ? 3 : 2)];
            BitConverter.GetBytes(magic).CopyTo(blob, 0);
            BitConverter.GetBytes(size).CopyTo(blob, 4);
            ResizeBigEndian(key.publicX, size).CopyTo(blob, 8);
            ResizeBigEndian(key.publicY, size).CopyTo(blob, 8 + size);
            if (isPrivate) ResizeBigEndian(key.privateValue, size).CopyTo(blob, 8 + 2 * size);
            return blob;
        }

        /// <summary>Reads a CNG ECC key blob; the NIST magics also give the curve.</summary>
        public void LoadKeyBlob(byte[] blob)
        {
            int magic = BitConverter.ToInt32(blob, 0);
            int size = BitConverter.ToInt32(blob, 4);
            int index = Array.IndexOf(dsaMagic, magic);
            if (index < 0) index = Array.IndexOf(dhMagic, magic);
            if (index >= 0) curveId = index / 2;
            publicX = new byte[size];
            publicY = new byte[size];
            Buffer.BlockCopy(blob, 8, publicX, 0, size);
            Buffer.BlockCopy(blob, 8 + size, publicY, 0, size);
            privateValue = null;
            if (blob.Length >= 8 + 3 * size)
            {
                privateValue = new byte[size];
                Buffer.BlockCopy(blob, 8 + 2 * size, privateValue, 0, size);
            }
        }

        /// <summary>A raw r || s signature as a DER SEQUENCE of two INTEGERs.</summary>
        public static byte[] SignatureToDer(byte[] signature)
        {
            return EcMath.ToDer(signature);
        }

        /// <summary>A DER signature as raw r || s of the curve's width; other input is returned as it is.</summary>
        public static byte[] SignatureFromDer(byte[] signature, int curve)
        {
            return EcMath.FromDer(signature, GetFieldSize(curve));
        }
    }

    /// <summary>Affine short Weierstrass arithmetic and the signature forms shared by both key generations.</summary>
    internal static class EcMath
    {
        public static BigInteger Of(byte[] unsigned)
        {
            byte[] le = new byte[unsigned.Length + 1];
            for (int i = 0; i < unsigned.Length; i++) le[i] = unsigned[unsigned.Length - 1 - i];
            return new BigInteger(le);
        }

        public static byte[] Bytes(BigInteger value)
        {
            byte[] le = value.ToByteArray();
            int n = le.Length;
            while (n > 1 && le[n - 1] == 0) n--;
            byte[] be = new byte[n];
            for (int i = 0; i < n; i++) be[i] = le[n - 1 - i];
            return be;
        }

        internal static BigInteger Mod(BigInteger v, BigInteger p)
        {
            v %= p;
            return v.Sign < 0 ? v + p : v;
        }

        internal static BigInteger[] Add(BigInteger[] s, BigInteger[] t, BigInteger p, BigInteger a)
        {
            if (s == null) return t;
            if (t == null) return s;
            BigInteger l;
            if (s[0] == t[0])
            {
                if (Mod(s[1] + t[1], p).IsZero) return null;
                l = Mod(3 * s[0] * s[0] + a, p) * BigInteger.ModPow(Mod(2 * s[1], p), p - 2, p);
            }
            else l = Mod(t[1] - s[1], p) * BigInteger.ModPow(Mod(t[0] - s[0], p), p - 2, p);
            l = Mod(l, p);
            BigInteger x = Mod(l * l - s[0] - t[0], p);
            return new[] { x, Mod(l * (s[0] - x) - s[1], p) };
        }

        /// <summary>k·(gx, gy) on y² = x³ + ax + b over p; null for the point at infinity.</summary>
        public static BigInteger[] Multiply(BigInteger p, BigInteger a, BigInteger gx, BigInteger gy, BigInteger k)
        {
            BigInteger[] result = null, addend = { gx, gy };
            while (!k.IsZero)
            {
                if (!k.IsEven) result = Add(result, addend, p, a);
                addend = Add(addend, addend, p, a);
                k >>= 1;
            }
            return result;
        }

        static void WriteInteger(System.IO.MemoryStream m, byte[] value)
        {
            int start = 0;
            while (start < value.Length - 1 && value[start] == 0) start++;
            bool pad = (value[start] & 0x80) != 0;
            int length = value.Length - start + (pad ? 1 : 0);
            m.WriteByte(2);
            WriteLength(m, length);
            if (pad) m.WriteByte(0);
            m.Write(value, start, value.Length - start);
        }

        static void WriteLength(System.IO.MemoryStream m, int length)
        {
            if (length < 128) m.WriteByte((byte)length);
            else if (length < 256) { m.WriteByte(0x81); m.WriteByte((byte)length); }
            else { m.WriteByte(0x82); m.WriteByte((byte)(length >> 8)); m.WriteByte((byte)length); }
        }

        public static byte[] ToDer(byte[] raw)
        {
            int half = raw.Length / 2;
            byte[] r = new byte[half], s = new byte[half];
            Buffer.BlockCopy(raw, 0, r, 0, half);
            Buffer.BlockCopy(raw, half, s, 0, half);
            System.IO.MemoryStream body = new System.IO.MemoryStream();
            WriteInteger(body, r);
            WriteInteger(body, s);
            System.IO.MemoryStream m = new System.IO.MemoryStream();
            m.WriteByte(0x30);
            WriteLength(m, (int)body.Length);
            body.WriteTo(m);
            return m.ToArray();
        }

        static int ReadLength(byte[] d, ref int pos)
        {
            int length = d[pos++];
            if (length < 128) return length;
            int count = length & 0x7f;
            length = 0;
            while (count-- > 0) length = (length << 8) | d[pos++];
            return length;
        }

        public static byte[] FromDer(byte[] signature, int size)
        {
            if (signature == null || signature.Length < 8 || signature[0] != 0x30) return signature;
            try
            {
                int pos = 1;
                int total = ReadLength(signature, ref pos);
                if (pos + total != signature.Length) return signature;
                byte[] result = new byte[2 * size];
                for (int part = 0; part < 2; part++)
                {
                    if (signature[pos++] != 2) return signature;
                    int length = ReadLength(signature, ref pos);
                    byte[] value = new byte[length];
                    Buffer.BlockCopy(signature, pos, value, 0, length);
                    pos += length;
                    value = EcParams.ResizeBigEndian(value, size);
                    if (value.Length != size) return signature;
                    Buffer.BlockCopy(value, 0, result, part * size, size);
                }
                return result;
            }
            catch (IndexOutOfRangeException)
            {
                return signature;
            }
        }
    }
}
