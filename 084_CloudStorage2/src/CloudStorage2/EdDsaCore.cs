using System;
using System.Numerics;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// The managed EC engine over one EcParams key: ECDSA and ECDH on the short Weierstrass curves
    /// of EcKeyData, EdDSA (RFC 8032: Ed25519, Ed448, with context and pre-hash) and X25519/X448
    /// (RFC 7748). Signatures are r || s, or DER when the format is 1.
    /// </summary>
    internal class EdDsaCore : AsymmetricAlgorithm
    {
        private EcParams key = new EcParams();
        private int format;

        public EdDsaCore()
        {
        }

        /// <summary>Takes the key (the object itself, not a copy).</summary>
        public void SetKey(EcParams value)
        {
            key = value;
        }

        /// <summary>The key in use.</summary>
        public EcParams CurrentKey()
        {
            return key;
        }

        /// <summary>A copy of the key, its private values only when asked; a key is made first when only the curve is set.</summary>
        public EcParams ExportKey(bool includePrivate)
        {
            if (!key.HasPublicKey() && !key.HasPrivateKey() && key.HasCurve()) GenerateKeyPair(key.curveId);
            CompletePublic(key);
            EcParams copy = new EcParams();
            copy.CopyFrom(key, includePrivate);
            return copy;
        }

        /// <summary>Makes a new key pair on the curve.</summary>
        public void GenerateKeyPair(int curve)
        {
            EcParams k = new EcParams();
            k.curveId = curve;
            if (IsEdwards(curve) || IsMontgomery(curve))
            {
                k.edPrivateValue = Random(curve == 3 || curve == 5 ? 32 : curve == 4 ? 57 : 56);
            }
            else
            {
                Weierstrass w = Weierstrass.Of(curve);
                BigInteger d;
                do
                {
                    d = EcMath.Of(Random(w.Size + 8)) % w.N;
                }
                while (d.IsZero);
                k.privateValue = EcParams.ResizeBigEndian(EcMath.Bytes(d), w.Size);
            }
            CompletePublic(k);
            key = k;
        }

        /// <summary>The signature form: 1 is DER, anything else r || s.</summary>
        public void SetSignatureForm(int value)
        {
            format = value;
        }

        /// <summary>Signs a hash (ECDSA) or, for an EdDSA key, a message.</summary>
        public byte[] SignHashOrMessage(byte[] data)
        {
            if (key.IsEdwards()) return SignPure(data);
            Weierstrass w = Weierstrass.Of(key.curveId);
            if (key.privateValue == null) throw new CryptographicException("Private key is missing.");
            BigInteger d = EcMath.Of(key.privateValue);
            BigInteger e = w.HashValue(data);
            while (true)
            {
                BigInteger k = EcMath.Of(Random(w.Size + 8)) % w.N;
                if (k.IsZero) continue;
                BigInteger[] point = w.Multiply(w.Gx, w.Gy, k);
                BigInteger r = Mod(point[0], w.N);
                if (r.IsZero) continue;
                BigInteger s = Mod(BigInteger.ModPow(k, w.N - 2, w.N) * (e + r * d), w.N);
                if (s.IsZero) continue;
                byte[] raw = new byte[2 * w.Size];
                EcParams.ResizeBigEndian(EcMath.Bytes(r), w.Size).CopyTo(raw, 0);
                EcParams.ResizeBigEndian(EcMath.Bytes(s), w.Size).CopyTo(raw, w.Size);
                return format == 1 ? EcParams.SignatureToDer(raw) : raw;
            }
        }

        /// <summary>Checks a signature of a hash (ECDSA, r || s or DER) or, for an EdDSA key, of a message.</summary>
        public bool VerifyHashOrMessage(byte[] data, byte[] signature)
        {
            if (key.IsEdwards()) return VerifyPure(data, signature);
            Weierstrass w = Weierstrass.Of(key.curveId);
            CompletePublic(key);
            byte[] raw = EcParams.SignatureFromDer(signature, key.curveId);
            if (raw == null || raw.Length != 2 * w.Size) return false;
            byte[] rb = new byte[w.Size], sb = new byte[w.Size];
            Array.Copy(raw, 0, rb, 0, w.Size);
            Array.Copy(raw, w.Size, sb, 0, w.Size);
            BigInteger r = EcMath.Of(rb), s = EcMath.Of(sb);
            if (r.IsZero || s.IsZero || r >= w.N || s >= w.N) return false;
            BigInteger c = BigInteger.ModPow(s, w.N - 2, w.N);
            BigInteger u1 = Mod(w.HashValue(data) * c, w.N), u2 = Mod(r * c, w.N);
            BigInteger[] point = w.Add(w.Multiply(w.Gx, w.Gy, u1), w.Multiply(EcMath.Of(key.publicX), EcMath.Of(key.publicY), u2));
            return point != null && Mod(point[0], w.N) == r;
        }

        /// <summary>EdDSA signature of a message (pure form, no context).</summary>
        public byte[] SignPure(byte[] message)
        {
            return SignWithContext(message, false, null);
        }

        /// <summary>Checks an EdDSA signature of a message (pure form, no context).</summary>
        public bool VerifyPure(byte[] message, byte[] signature)
        {
            return VerifyWithContext(message, signature, false, null);
        }

        /// <summary>EdDSA signature, of the message's hash when prehash is set, with an optional context.</summary>
        public byte[] SignWithContext(byte[] message, bool prehash, byte[] context)
        {
            Edwards ed = Edwards.Of(key.curveId);
            if (key.edPrivateValue == null) throw new CryptographicException("Private key is missing.");
            byte[] h = ed.Hash(key.edPrivateValue);
            BigInteger s = ed.Clamp(h);
            byte[] publicKey = ed.Encode(ed.Multiply(ed.B, s));
            byte[] m = prehash ? ed.PreHash(message) : message;
            byte[] dom = ed.Dom(prehash, context);
            byte[] prefix = new byte[ed.Size];
            Array.Copy(h, ed.Size, prefix, 0, ed.Size);
            BigInteger r = EcMathLe(ed.Hash(Concat(dom, prefix, m))) % ed.L;
            byte[] encodedR = ed.Encode(ed.Multiply(ed.B, r));
            BigInteger k = EcMathLe(ed.Hash(Concat(dom, encodedR, publicKey, m))) % ed.L;
            BigInteger sig = Mod(r + k * s, ed.L);
            return Concat(encodedR, ToLe(sig, ed.Size));
        }

        /// <summary>Checks an EdDSA signature made with the same pre-hash and context.</summary>
        public bool VerifyWithContext(byte[] message, byte[] signature, bool prehash, byte[] context)
        {
            Edwards ed = Edwards.Of(key.curveId);
            CompletePublic(key);
            if (signature == null || signature.Length != 2 * ed.Size || key.edPublicValue == null) return false;
            byte[] encodedR = new byte[ed.Size], encodedS = new byte[ed.Size];
            Array.Copy(signature, 0, encodedR, 0, ed.Size);
            Array.Copy(signature, ed.Size, encodedS, 0, ed.Size);
            BigInteger[] a = ed.Decode(key.edPublicValue);
            BigInteger[] r = ed.Decode(encodedR);
            BigInteger s = EcMathLe(encodedS);
            if (a == null || r == null || s >= ed.L) return false;
            byte[] m = prehash ? ed.PreHash(message) : message;
            BigInteger k = EcMathLe(ed.Hash(Concat(ed.Dom(prehash, context), encodedR, key.edPublicValue, m))) % ed.L;
            BigInteger[] left = ed.Multiply(ed.B, s);
            BigInteger[] right = ed.Add(r, ed.Multiply(a, k));
            return ed.Equal(left, right);
        }

        /// <summary>
        /// Key agreement with the peer's public key, then the KDF of the kind: 99 the raw secret,
        /// 7 to 11 HMAC and 12 the TLS PRF (label in prepend, 64-byte seed in append), otherwise a
        /// hash of prepend || secret || append; the hash by kind as for the CNG key.
        /// </summary>
        public byte[] AgreeAndDerive(EcParams peer, int kind, byte[] prepend, byte[] append, byte[] hmacKey)
        {
            byte[] secret = SharedSecret(key, peer, false);
            if (kind == 99) return secret;
            if (kind == 12)
            {
                if (prepend == null || prepend.Length == 0 || append == null || append.Length != 64)
                {
                    throw new CryptographicException("TLSSeed and TLSLabel must be set.");
                }
                return PrfFunctions.M(secret, Concat(prepend, append), 48);
            }
            string hashName = HashName(kind);
            byte[] data = Concat(prepend ?? new byte[0], secret, append ?? new byte[0]);
            if (kind >= 7 && kind <= 11)
            {
                return CryptoUtilities.ComputeHmac("hmac" + hashName, hmacKey ?? new byte[0], data);
            }
            return CryptoUtilities.ComputeHash2(hashName, data);
        }

        /// <summary>Key agreement, then the one-step KDF of SP 800-56A (one block of the named hash).</summary>
        public byte[] AgreeWithConcatKdf(EcParams peer, string hashName, byte[] algorithmId, byte[] partyUInfo, byte[] partyVInfo, byte[] suppPubInfo, byte[] suppPrivInfo)
        {
            byte[] secret = SharedSecret(key, peer, false);
            byte[] other = Concat(algorithmId ?? new byte[0], partyUInfo ?? new byte[0], partyVInfo ?? new byte[0], suppPubInfo ?? new byte[0], suppPrivInfo ?? new byte[0]);
            return CryptoUtilities.ComputeHash2(string.IsNullOrEmpty(hashName) ? "sha256" : hashName, Concat(new byte[] { 0, 0, 0, 1 }, secret, other));
        }

        /// <summary>The raw shared secret of a private and a public key on the same curve.</summary>
        public static byte[] SharedSecret(EcParams privateKey, EcParams publicKey, bool flag)
        {
            privateKey.MatchCurve(publicKey);
            int curve = privateKey.curveId;
            if (IsMontgomery(curve))
            {
                Montgomery mg = Montgomery.Of(curve);
                byte[] result = mg.Multiply(privateKey.edPrivateValue, publicKey.edPublicValue);
                bool zero = true;
                foreach (byte b in result) zero &= b == 0;
                if (zero) throw new CryptographicException("Invalid public key.");
                return result;
            }
            if (IsEdwards(curve)) throw new CryptographicException("EdDSA keys cannot be used for key agreement.");
            Weierstrass w = Weierstrass.Of(curve);
            BigInteger[] point = w.Multiply(EcMath.Of(publicKey.publicX), EcMath.Of(publicKey.publicY), EcMath.Of(privateKey.privateValue));
            if (point == null) throw new CryptographicException("Invalid public key.");
            return EcParams.ResizeBigEndian(EcMath.Bytes(point[0]), w.Size);
        }

        private static string HashName(int kind)
        {
            switch (kind)
            {
                case 0: case 7: return "sha1";
                case 1: case 8: return "sha256";
                case 2: case 9: return "sha384";
                case 3: case 10: return "sha512";
                case 4: return "md2";
                case 5: return "md4";
                case 6: case 11: return "md5";
                default: return "sha256";
            }
        }

        /// <summary>Fills in the public value from the private one where it is missing.</summary>
        private static void CompletePublic(EcParams k)
        {
            if (IsEdwards(k.curveId))
            {
                if (k.edPublicValue == null && k.edPrivateValue != null)
                {
                    Edwards ed = Edwards.Of(k.curveId);
                    k.edPublicValue = ed.Encode(ed.Multiply(ed.B, ed.Clamp(ed.Hash(k.edPrivateValue))));
                }
            }
            else if (IsMontgomery(k.curveId))
            {
                if (k.edPublicValue == null && k.edPrivateValue != null) k.edPublicValue = Montgomery.Of(k.curveId).MultiplyBase(k.edPrivateValue);
            }
            else if ((k.publicX == null || k.publicY == null) && k.privateValue != null)
            {
                Weierstrass w = Weierstrass.Of(k.curveId);
                BigInteger[] q = w.Multiply(w.Gx, w.Gy, EcMath.Of(k.privateValue));
                k.publicX = EcParams.ResizeBigEndian(EcMath.Bytes(q[0]), w.Size);
                k.publicY = EcParams.ResizeBigEndian(EcMath.Bytes(q[1]), w.Size);
            }
        }

        private static bool IsEdwards(int curve) { return curve == 3 || curve == 4; }
        private static bool IsMontgomery(int curve) { return curve == 5 || curve == 6; }

        private static byte[] Random(int length)
        {
            byte[] data = new byte[length];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(data);
            }
            return data;
        }

        private static BigInteger Mod(BigInteger v, BigInteger m)
        {
            return EcMath.Mod(v, m);
        }

        private static BigInteger EcMathLe(byte[] le)
        {
            byte[] b = new byte[le.Length + 1];
            Array.Copy(le, b, le.Length);
            return new BigInteger(b);
        }

        private static byte[] ToLe(BigInteger v, int size)
        {
            byte[] le = v.ToByteArray();
            byte[] result = new byte[size];
            Array.Copy(le, result, Math.Min(size, le.Length));
            return result;
        }

        private static byte[] Concat(params byte[][] parts)
        {
            int length = 0;
            foreach (byte[] p in parts) length += p == null ? 0 : p.Length;
            byte[] result = new byte[length];
            int offset = 0;
            foreach (byte[] p in parts)
            {
                if (p == null) continue;
                Array.Copy(p, 0, result, offset, p.Length);
                offset += p.Length;
            }
            return result;
        }

        /// <summary>y² = x³ + ax + b over P with base point G of order N (from EcKeyData).</summary>
        private sealed class Weierstrass
        {
            public BigInteger P, A, Gx, Gy, N;
            public int Size;

            public static Weierstrass Of(int curve)
            {
                if (curve < 0 || IsEdwards(curve) || IsMontgomery(curve)) throw new CryptographicException("Unsupported elliptic curve.");
                EcDomainParameters domain = EcKeyData.GetCurve(curve);
                EcCurve c = domain.Curve();
                Weierstrass w = new Weierstrass();
                w.P = EcMath.Of(((PrimeField)c.Field()).Prime().ToUnsignedByteArray());
                w.A = EcMath.Of(c.CoefficientA().ToUnsignedByteArray());
                w.Gx = EcMath.Of(domain.Generator().X().ToUnsignedByteArray());
                w.Gy = EcMath.Of(domain.Generator().Y().ToUnsignedByteArray());
                w.N = EcMath.Of(domain.Order().ToUnsignedByteArray());
                w.Size = EcParams.GetFieldSize(curve);
                return w;
            }

            public BigInteger[] Multiply(BigInteger x, BigInteger y, BigInteger k)
            {
                return EcMath.Multiply(P, A, x, y, k);
            }

            public BigInteger[] Add(BigInteger[] s, BigInteger[] t)
            {
                return EcMath.Add(s, t, P, A);
            }

            /// <summary>The hash as a number, cut to the bit length of N.</summary>
            public BigInteger HashValue(byte[] hash)
            {
                BigInteger e = EcMath.Of(hash);
                int excess = hash.Length * 8 - BitLength(N);
                return excess > 0 ? e >> excess : e;
            }

            private static int BitLength(BigInteger v)
            {
                int bits = 0;
                while (!v.IsZero)
                {
                    v >>= 1;
                    bits++;
                }
                return bits;
            }
        }

        /// <summary>The Edwards curves of EdDSA in projective coordinates (a x² + y² = 1 + d x² y²).</summary>
        private sealed class Edwards
        {
            public BigInteger P, D, Aa, L;
            public BigInteger[] B;
            public int Size;
            public bool Is448;

            private static Edwards ed25519, ed448;

            public static Edwards Of(int curve)
            {
                if (curve == 3) return ed25519 ?? (ed25519 = Create25519());
                if (curve == 4) return ed448 ?? (ed448 = Create448());
                throw new CryptographicException("The key is no EdDSA key.");
            }

            private static Edwards Create25519()
            {
                Edwards e = new Edwards();
                e.P = BigInteger.Pow(2, 255) - 19;
                e.Aa = e.P - 1;
                e.D = Mod(-121665 * BigInteger.ModPow(121666, e.P - 2, e.P), e.P);
                e.L = BigInteger.Pow(2, 252) + BigInteger.Parse("27742317777372353535851937790883648493");
                e.Size = 32;
                byte[] by = ToLe(Mod(4 * BigInteger.ModPow(5, e.P - 2, e.P), e.P), 32);
                e.B = e.Decode(by);
                return e;
            }

            private static Edwards Create448()
            {
                Edwards e = new Edwards();
                e.Is448 = true;
                e.P = BigInteger.Pow(2, 448) - BigInteger.Pow(2, 224) - 1;
                e.Aa = 1;
                e.D = e.P - 39081;
                e.L = BigInteger.Pow(2, 446) - BigInteger.Parse("13818066809895115352007386748515426880336692474882178609894547503885");
                e.Size = 57;
                e.B = new[]
                {
                    BigInteger.Parse("224580040295924300187604334099896036246789641632564134246125461686950415467406032909029192869357953282578032075146446173674602635247710"),
                    BigInteger.Parse("298819210078481492676017930443930673437544040154080242095928241372331506189835876003536878655418784733982303233503462500531545062832660"),
                    1
                };
                return e;
            }

            public byte[] Hash(byte[] data)
            {
                if (!Is448) return new Sha512Hash().ComputeHash(data);
                Shake256Hash shake = new Shake256Hash();
                shake.SetOutputLength(114 * 8);
                return shake.ComputeHash(data);
            }

            public byte[] PreHash(byte[] message)
            {
                if (!Is448) return new Sha512Hash().ComputeHash(message);
                Shake256Hash shake = new Shake256Hash();
                shake.SetOutputLength(64 * 8);
                return shake.ComputeHash(message);
            }

            /// <summary>dom2/dom4: always for Ed448, for Ed25519 only with pre-hash or a context.</summary>
            public byte[] Dom(bool prehash, byte[] context)
            {
                if (context != null && context.Length > 255) throw new CryptographicException("The context is too long.");
                if (!Is448 && !prehash && (context == null || context.Length == 0)) return new byte[0];
                byte[] name = System.Text.Encoding.ASCII.GetBytes(Is448 ? "SigEd448" : "SigEd25519 no Ed25519 collisions");
                byte[] ctx = context ?? new byte[0];
                return Concat(name, new byte[] { (byte)(prehash ? 1 : 0), (byte)ctx.Length }, ctx);
            }

            public BigInteger Clamp(byte[] h)
            {
                byte[] s = new byte[Size];
                Array.Copy(h, s, Size);
                if (Is448)
                {
                    s[0] &= 0xFC;
                    s[55] |= 0x80;
                    s[56] = 0;
                }
                else
                {
                    s[0] &= 0xF8;
                    s[31] &= 0x7F;
                    s[31] |= 0x40;
                }
                return EcMathLe(s);
            }

            public BigInteger[] Add(BigInteger[] p, BigInteger[] q)
            {
                BigInteger a = p[2] * q[2] % P;
                BigInteger b = a * a % P;
                BigInteger c = p[0] * q[0] % P;
                BigInteger d = p[1] * q[1] % P;
                BigInteger e = D * c % P * d % P;
                BigInteger f = Mod(b - e, P);
                BigInteger g = (b + e) % P;
                BigInteger x = a * f % P * Mod((p[0] + p[1]) * (q[0] + q[1]) - c - d, P) % P;
                BigInteger y = a * g % P * Mod(d - Aa * c, P) % P;
                return new[] { x, y, f * g % P };
            }

            public BigInteger[] Multiply(BigInteger[] point, BigInteger k)
            {
                BigInteger[] result = { 0, 1, 1 };
                BigInteger[] addend = point;
                while (!k.IsZero)
                {
                    if (!k.IsEven) result = Add(result, addend);
                    addend = Add(addend, addend);
                    k >>= 1;
                }
                return result;
            }

            public bool Equal(BigInteger[] p, BigInteger[] q)
            {
                return Mod(p[0] * q[2] - q[0] * p[2], P).IsZero && Mod(p[1] * q[2] - q[1] * p[2], P).IsZero;
            }

            public byte[] Encode(BigInteger[] point)
            {
                BigInteger zi = BigInteger.ModPow(point[2], P - 2, P);
                BigInteger x = point[0] * zi % P, y = point[1] * zi % P;
                byte[] result = ToLe(y, Size);
                if (!x.IsEven) result[Size - 1] |= 0x80;
                return result;
            }

            /// <summary>The point of an encoding; null when it is not on the curve.</summary>
            public BigInteger[] Decode(byte[] encoded)
            {
                if (encoded == null || encoded.Length != Size) return null;
                byte[] copy = (byte[])encoded.Clone();
                bool xOdd = (copy[Size - 1] & 0x80) != 0;
                copy[Size - 1] &= 0x7F;
                BigInteger y = EcMathLe(copy);
                if (y >= P) return null;
                BigInteger yy = y * y % P;
                BigInteger u = Mod(yy - 1, P);
                BigInteger v = Mod(D * yy - Aa, P);
                BigInteger xx = u * BigInteger.ModPow(v, P - 2, P) % P;
                BigInteger x;
                if (Is448)
                {
                    x = BigInteger.ModPow(xx, (P + 1) / 4, P);
                }
                else
                {
                    x = BigInteger.ModPow(xx, (P + 3) / 8, P);
                    if (Mod(x * x - xx, P) != 0) x = x * BigInteger.ModPow(2, (P - 1) / 4, P) % P;
                }
                if (Mod(x * x - xx, P) != 0) return null;
                if (x.IsZero && xOdd) return null;
                if (!x.IsEven != xOdd) x = P - x;
                return new[] { x, y, BigInteger.One };
            }
        }

        /// <summary>X25519 and X448 (RFC 7748): the Montgomery ladder on u-coordinates.</summary>
        private sealed class Montgomery
        {
            private BigInteger p;
            private int a24;
            private int bits;
            private int size;
            private int baseU;

            public static Montgomery Of(int curve)
            {
                Montgomery m = new Montgomery();
                if (curve == 5)
                {
                    m.p = BigInteger.Pow(2, 255) - 19;
                    m.a24 = 121665;
                    m.bits = 255;
                    m.size = 32;
                    m.baseU = 9;
                }
                else
                {
                    m.p = BigInteger.Pow(2, 448) - BigInteger.Pow(2, 224) - 1;
                    m.a24 = 39081;
                    m.bits = 448;
                    m.size = 56;
                    m.baseU = 5;
                }
                return m;
            }

            public byte[] MultiplyBase(byte[] scalar)
            {
                return Multiply(scalar, ToLe(baseU, size));
            }

            public byte[] Multiply(byte[] scalar, byte[] uBytes)
            {
                byte[] k = new byte[size];
                Array.Copy(scalar, k, Math.Min(size, scalar.Length));
                byte[] u = new byte[size];
                Array.Copy(uBytes, u, Math.Min(size, uBytes.Length));
                if (size == 32)
                {
                    k[0] &= 248;
                    k[31] &= 127;
                    k[31] |= 64;
                    u[31] &= 127;
                }
                else
                {
                    k[0] &= 252;
                    k[55] |= 128;
                }
                BigInteger kn = EcMathLe(k);
                BigInteger x1 = EcMathLe(u) % p, x2 = 1, z2 = 0, x3 = x1, z3 = 1;
                int swap = 0;
                for (int t = bits - 1; t >= 0; t--)
                {
                    int kt = (int)((kn >> t) & 1);
                    swap ^= kt;
                    if (swap == 1)
                    {
                        BigInteger tmp = x2; x2 = x3; x3 = tmp;
                        tmp = z2; z2 = z3; z3 = tmp;
                    }
                    swap = kt;
                    BigInteger a = (x2 + z2) % p, aa = a * a % p;
                    BigInteger b = Mod(x2 - z2, p), bb = b * b % p;
                    BigInteger e = Mod(aa - bb, p);
                    BigInteger c = (x3 + z3) % p, d = Mod(x3 - z3, p);
                    BigInteger da = d * a % p, cb = c * b % p;
                    BigInteger sum = (da + cb) % p, diff = Mod(da - cb, p);
                    x3 = sum * sum % p;
                    z3 = x1 * (diff * diff % p) % p;
                    x2 = aa * bb % p;
                    z2 = e * ((aa + a24 * e) % p) % p;
                }
                if (swap == 1)
                {
                    x2 = x3;
                    z2 = z3;
                }
                return ToLe(x2 * BigInteger.ModPow(z2, p - 2, p) % p, size);
            }
        }
    }
}
