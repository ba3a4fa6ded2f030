/*
 * Builds RSA key objects from key specs and encodes them in DER. CreatePublicKey requires an
 * RsaPublicKeySpec. CreatePrivateKey accepts any RsaPrivateKeySpec and builds the CRT key class
 * when the spec is the richer RsaCrtKeySpec subclass. Public keys encode as an algorithm
 * identifier plus a BIT STRING holding modulus and exponent, and CRT private keys encode all eight
 * values inside a versioned private-key structure. Equality compares values against any object
 * that implements the matching key type or interface.
 */
using System;

namespace CloudStorage2
{
    sealed class RsaAlgorithm : KeyAlgorithm
    {
        internal RsaAlgorithm()
            : base(null)
        {

        }
        internal RsaAlgorithm(string name)
            : base(name)
        {

        }
        /// <summary>
        /// Only this namespace's RsaPublicKeySpec is accepted; any other spec, including a DSA
        /// spec, throws.
        /// </summary>
        public override IEncodable CreatePublicKey(global::DsaPublicKeySpec keySpec)
        {
            if (!(keySpec is RsaPublicKeySpec))
            {
                throw new Exception("KeySpec must be an RSA public key spec.");
            }
            return new RsaPublicKey((RsaPublicKeySpec)keySpec);
        }

        public override PrivateKeyObject CreatePrivateKey(global::DsaPublicKeySpec keySpec)
        {
            if (!(keySpec is RsaPrivateKeySpec))
            {
                throw new Exception("KeySpec must be an RSA public key spec.");
            }
            // This subclass test is what routes a full CRT spec to RsaCrtPrivateKey. A plain spec
            // holding only modulus and private exponent becomes an RsaPrivateKey.
            if (keySpec is RsaCrtKeySpec)
            {
                return new RsaCrtPrivateKey((RsaCrtKeySpec)keySpec);
            }
            else
            {
                return new RsaPrivateKey((RsaPrivateKeySpec)keySpec);
            }
        }

        /// <summary>
        /// The base type is fully qualified because this nested class has the same simple name.
        /// </summary>
        sealed class RsaPublicKey : CloudStorage2.RsaPublicKey, IEncodable, IPayload, IKeyMaterial
        {
            private BigNumber4 modulus = null;
            private BigNumber4 publicExponent = null;
            internal RsaPublicKey(RsaPublicKeySpec spec)
            {
                modulus = spec.Modulus();
                publicExponent = spec.PublicExponent();
            }
            public BigNumber4 PublicExponent()
            {
                return publicExponent;
            }

            public BigNumber4 Modulus()
            {
                return modulus;
            }

            /// <summary>
            /// Produces SEQUENCE { SEQUENCE { OID, NULL }, BIT STRING { SEQUENCE { INTEGER n,
            /// INTEGER e } } }. Unlike the DSA encoding, the algorithm parameters are a NULL, and
            /// the key integers are wrapped in their own sequence before going into the BIT STRING.
            /// </summary>
            public byte[] GetEncoded()
            {
                AsnCodec writer = new AsnCodec();
                writer.WriteOidString("1.2.840.113549.1.1.1");
                writer.WriteNull();
                byte[] pub1 = writer.GetEncodedBytes();
                writer = new AsnCodec();
                writer.WriteTaggedBytes(modulus.ToSignedBytes(), 2);
                writer.WriteTaggedBytes(publicExponent.ToSignedBytes(), 2);
                writer.SetSequenceTag();
                byte[] pubk = writer.GetEncodedBytes();
                byte[] pub = new byte[pubk.Length + 1];
                Array.Copy(pubk, 0, pub, 1, pubk.Length);
                // The leading zero is the unused-bits count of the BIT STRING.
                pub[0] = 0;
                writer = new AsnCodec();
                writer.WriteTaggedBytes(pub1, 48);
                writer.WriteTaggedBytes(pub, 3);
                writer.SetSequenceTag();
                return writer.GetEncodedBytes();
            }
            /// <summary>
            /// Hash is built from modulus and exponent, the same values Equals compares.
            /// </summary>
            public override int GetHashCode()
            {
                // A null component counts as 0, so the hash is computed even when a value is
                // missing; with both values null the result is 0.
                return (modulus == null ? 0 : modulus.GetHashCode()) ^ (publicExponent == null ? 0 : publicExponent.GetHashCode());
            }
            public override bool Equals(Object obj)
            {
                if (!(obj is CloudStorage2.RsaPublicKey))
                {
                    return false;
                }
                else
                {
                    CloudStorage2.RsaPublicKey other = (CloudStorage2.RsaPublicKey)obj;
                    // Any CloudStorage2.RsaPublicKey with an equal modulus and exponent counts as
                    // equal, whatever its concrete class.
                    return (other.Modulus().Equals(modulus) && other.PublicExponent().Equals(publicExponent));
                }
            }
        }
        /// <summary>
        /// Holds only the modulus and private exponent, the minimal private form built from a plain
        /// RsaPrivateKeySpec.
        /// </summary>
        sealed class RsaPrivateKey : IRsaPrivateKey, PrivateKeyObject, IPayload, IKeyMaterial
        {
            private BigNumber4 modulus = null;
            private BigNumber4 privateExponent = null;
            internal RsaPrivateKey(RsaPrivateKeySpec spec)
            {
                modulus = spec.Modulus();
                privateExponent = spec.PrivateExponent();
            }
            public BigNumber4 PrivateExponent()
            {
                return privateExponent;
            }

            public BigNumber4 Modulus()
            {
                return modulus;
            }

            public byte[] GetEncoded()
            {
                return null;
            }
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            public override bool Equals(Object obj)
            {
                if (!(obj is IRsaPrivateKey))
                {
                    return false;
                }
                else
                {
                    IRsaPrivateKey other = (IRsaPrivateKey)obj;
                    // Compares only modulus and private exponent, so a CRT key with the same two
                    // values, which also implements IRsaPrivateKey, is equal when compared from
                    // this side.
                    return ((other.Modulus().Equals(modulus) && (other.PrivateExponent().Equals(privateExponent))));
                }
            }
        }
        /// <summary>
        /// The full CRT private key; it keeps every spec value so it can be encoded and compared in
        /// full.
        /// </summary>
        sealed class RsaCrtPrivateKey : IRsaCrtKey, IRsaPrivateKey, PrivateKeyObject, IPayload, IKeyMaterial
        {
            private BigNumber4 modulus = null;
            private BigNumber4 privateExponent = null;
            private BigNumber4 publicExponent = null;
            private BigNumber4 primeP = null;
            private BigNumber4 primeQ = null;
            private BigNumber4 primeExponentP = null;
            private BigNumber4 primeExponentQ = null;
            private BigNumber4 crtCoefficient = null;
            internal RsaCrtPrivateKey(RsaCrtKeySpec spec)
            {
                modulus = spec.Modulus();
                privateExponent = spec.PrivateExponent();
                publicExponent = spec.PublicExponent();
                primeP = spec.PrimeP();
                primeQ = spec.PrimeQ();
                primeExponentP = spec.PrimeExponentP();
                primeExponentQ = spec.PrimeExponentQ();
                crtCoefficient = spec.CrtCoefficient();
            }
            public BigNumber4 PublicExponent()
            {
                return publicExponent;
            }
            public BigNumber4 PrimeP()
            {
                return primeP;
            }

            public BigNumber4 PrimeQ()
            {
                return primeQ;
            }

            public BigNumber4 PrimeExponentP()
            {
                return primeExponentP;
            }

            public BigNumber4 PrimeExponentQ()
            {
                return primeExponentQ;
            }

            public BigNumber4 CrtCoefficient()
            {
                return crtCoefficient;
            }
            public BigNumber4 PrivateExponent()
            {
                return privateExponent;
            }

            public BigNumber4 Modulus()
            {
                return modulus;
            }

            /// <summary>
            /// Produces SEQUENCE { INTEGER 0, SEQUENCE { OID, NULL }, OCTET STRING { SEQUENCE {
            /// INTEGER 0, n, e, d, p, q, dP, dQ, qInv } } }. The outer 0 is the version of the
            /// PKCS#8 wrapper, and the inner 0 is the version of the RSA key sequence, whose
            /// integers follow the fixed order of that standard structure.
            /// </summary>
            public byte[] GetEncoded()
            {
                AsnCodec writer = new AsnCodec();
                writer.WriteOidString("1.2.840.113549.1.1.1");
                writer.WriteNull();
                byte[] algorithmId = writer.GetEncodedBytes();

                writer = new AsnCodec();
                writer.WriteInteger(0);
                writer.WriteTaggedBytes(modulus.ToSignedBytes(), 2);
                writer.WriteTaggedBytes(publicExponent.ToSignedBytes(), 2);
                writer.WriteTaggedBytes(privateExponent.ToSignedBytes(), 2);
                writer.WriteTaggedBytes(primeP.ToSignedBytes(), 2);
                writer.WriteTaggedBytes(primeQ.ToSignedBytes(), 2);
                writer.WriteTaggedBytes(primeExponentP.ToSignedBytes(), 2);
                writer.WriteTaggedBytes(primeExponentQ.ToSignedBytes(), 2);
                writer.WriteTaggedBytes(crtCoefficient.ToSignedBytes(), 2);
                writer.SetSequenceTag();
                byte[] keyBytes = writer.GetEncodedBytes();
                writer = new AsnCodec();
                writer.WriteInteger(0);
                writer.WriteTaggedBytes(algorithmId, 48);
                writer.WriteTaggedBytes(keyBytes, 4);
                writer.SetSequenceTag();
                return writer.GetEncodedBytes();
            }
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            public override bool Equals(Object obj)
            {
                if (!(obj is IRsaCrtKey))
                {
                    return false;
                }
                else
                {
                    IRsaCrtKey other = (IRsaCrtKey)obj;

                    // All eight values must match, and the other object must implement IRsaCrtKey,
                    // so a two-value RsaPrivateKey never equals a CRT key when compared from this
                    // side.
                    return other.Modulus().Equals(modulus) && other.PublicExponent().Equals(publicExponent) && other.PrivateExponent().Equals(privateExponent) && other.PrimeP().Equals(primeP) && other.PrimeQ().Equals(primeQ) && other.PrimeExponentP().Equals(primeExponentP) && other.PrimeExponentQ().Equals(primeExponentQ) && other.CrtCoefficient().Equals(crtCoefficient);
                }
            }
        }
    }
}
