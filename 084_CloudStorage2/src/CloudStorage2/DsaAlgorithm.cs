/*
 * Builds DSA key objects from key specs and encodes them as DER. CreatePublicKey and
 * CreatePrivateKey check the runtime type of the spec, then copy its values into nested key
 * classes, each of which bundles prime, subprime and generator into its own domain-parameter
 * object. Each GetEncoded builds its structure from the inside out, with a fresh AsnCodec for each
 * level: the three parameters as INTEGERs, then the algorithm identifier, then the key value. Key
 * equality compares the three domain values and the key value.
 */
using System;

namespace CloudStorage2
{
    sealed class DsaAlgorithm : KeyAlgorithm
    {
        internal DsaAlgorithm()
            : base(null)
        {

        }
        internal DsaAlgorithm(string name)
            : base(name)
        {

        }
        /// <summary>
        /// The parameter has the shared base spec type, so the kind of spec is checked only at
        /// runtime; anything other than this namespace's DsaPublicKeySpec throws.
        /// </summary>
        public override IEncodable CreatePublicKey(global::DsaPublicKeySpec keySpec)
        {
            if (!(keySpec is DsaPublicKeySpec))
            {
                throw new Exception("KeySpec must be a DSA public key spec.");
            }
            return new DsaPublicKey((DsaPublicKeySpec)keySpec);
        }

        /// <summary>
        /// Accepts only a DsaPrivateKeySpec; any other spec throws.
        /// </summary>
        public override PrivateKeyObject CreatePrivateKey(global::DsaPublicKeySpec keySpec)
        {
            if (!(keySpec is DsaPrivateKeySpec))
            {
                throw new Exception("KeySpec must be a DSA public key spec.");
            }
            return new DsaPrivateKey((DsaPrivateKeySpec)keySpec);
        }

        /// <summary>
        /// Immutable holder of p, q and g; each key object builds its own instance from its spec.
        /// </summary>
        sealed class DsaParameters : DsaDomainParams
        {
            private BigNumber4 prime = null;
            private BigNumber4 subPrime = null;
            private BigNumber4 generator = null;
            internal DsaParameters(BigNumber4 prime, BigNumber4 subPrime, BigNumber4 generator)
            {
                this.prime = prime;
                this.subPrime = subPrime;
                this.generator = generator;
            }
            public BigNumber4 Prime()
            {
                return prime;
            }
            public BigNumber4 SubPrime()
            {
                return subPrime;
            }
            public BigNumber4 Generator()
            {
                return generator;
            }
        }
        /// <summary>
        /// The base type is fully qualified because this nested class has the same simple name.
        /// </summary>
        sealed class DsaPublicKey : CloudStorage2.DsaPublicKey, IDsaEncodable, IEncodable, IPayload
        {
            private BigNumber4 publicValue = null;
            private DsaDomainParams parameters = null;
            internal DsaPublicKey(DsaPublicKeySpec spec)
            {
                publicValue = spec.PublicValue();
                parameters = new DsaParameters(spec.Prime(), spec.SubPrime(), spec.Generator());
            }
            public BigNumber4 PublicValue()
            {
                return publicValue;
            }

            public DsaDomainParams Parameters()
            {
                return parameters;
            }

            /// <summary>
            /// Produces SEQUENCE { SEQUENCE { OID, SEQUENCE { p, q, g } }, BIT STRING { INTEGER y }
            /// }. Tag 2 is INTEGER, 48 is a constructed SEQUENCE and 3 is BIT STRING.
            /// SetSequenceTag marks the outer writer's contents as the enclosing sequence.
            /// </summary>
            public byte[] GetEncoded()
            {
                AsnCodec writer = new AsnCodec();

                writer.WriteTaggedBytes(parameters.Prime().ToSignedBytes(), 2);
                writer.WriteTaggedBytes(parameters.SubPrime().ToSignedBytes(), 2);
                writer.WriteTaggedBytes(parameters.Generator().ToSignedBytes(), 2);
                byte[] pub1 = writer.GetEncodedBytes();
                writer = new AsnCodec();
                writer.WriteOidString("1.2.840.10040.4.1");
                writer.WriteTaggedBytes(pub1, 48);
                byte[] pub2 = writer.GetEncodedBytes();
                writer = new AsnCodec();
                writer.WriteTaggedBytes(publicValue.ToSignedBytes(), 2);
                byte[] pubk = writer.GetEncodedBytes();
                byte[] pub = new byte[pubk.Length + 1];
                Array.Copy(pubk, 0, pub, 1, pubk.Length);
                // The contents of a BIT STRING start with the count of unused bits, which is zero
                // here because the payload is whole bytes.
                pub[0] = 0;
                writer = new AsnCodec();
                writer.WriteTaggedBytes(pub2, 48);
                writer.WriteTaggedBytes(pub, 3);
                writer.SetSequenceTag();
                return writer.GetEncodedBytes();
            }
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            /// <summary>
            /// Any CloudStorage2.DsaPublicKey counts as equal when p, q, g and the public value all
            /// match, whatever its concrete class; null or another type gives false.
            /// </summary>
            public override bool Equals(Object obj)
            {
                if (!(obj is CloudStorage2.DsaPublicKey))
                {
                    return false;
                }
                else
                {
                    CloudStorage2.DsaPublicKey other = (CloudStorage2.DsaPublicKey)obj;
                    DsaDomainParams otherParams = other.Parameters();
                    return (otherParams.Prime().Equals(parameters.Prime()) && otherParams.SubPrime().Equals(parameters.SubPrime()) && otherParams.Generator().Equals(parameters.Generator()) && (other.PublicValue().Equals(publicValue)));
                }
            }
        }
        /// <summary>
        /// Handles the domain parameters the same way as the public key, but holds the private
        /// value x instead of y.
        /// </summary>
        sealed class DsaPrivateKey : DsaPrivateKeyBase, IDsaEncodable, PrivateKeyObject, IPayload
        {
            private BigNumber4 privateValue = null;
            private DsaDomainParams parameters = null;
            internal DsaPrivateKey(DsaPrivateKeySpec spec)
            {
                privateValue = spec.PrivateValue();
                parameters = new DsaParameters(spec.Prime(), spec.SubPrime(), spec.Generator());
            }
            public BigNumber4 PrivateValue()
            {
                return privateValue;
            }

            public DsaDomainParams Parameters()
            {
                return parameters;
            }
            /// <summary>
            /// Produces SEQUENCE { INTEGER 0, SEQUENCE { OID, SEQUENCE { p, q, g } }, OCTET STRING
            /// { INTEGER x } }, the layout of a PKCS#8 private key. The leading 0 is the version,
            /// and tag 4 is OCTET STRING.
            /// </summary>
            public byte[] GetEncoded()
            {
                AsnCodec writer = new AsnCodec();
                writer.WriteTaggedBytes(parameters.Prime().ToSignedBytes(), 2);
                writer.WriteTaggedBytes(parameters.SubPrime().ToSignedBytes(), 2);
                writer.WriteTaggedBytes(parameters.Generator().ToSignedBytes(), 2);
                byte[] pub1 = writer.GetEncodedBytes();
                writer = new AsnCodec();
                writer.WriteOidString("1.2.840.10040.4.1");
                writer.WriteTaggedBytes(pub1, 48);
                byte[] pub2 = writer.GetEncodedBytes();
                writer = new AsnCodec();
                writer.WriteTaggedBytes(privateValue.ToSignedBytes(), 2);
                byte[] pubk = writer.GetEncodedBytes();
                writer = new AsnCodec();
                writer.WriteInteger(0);
                writer.WriteTaggedBytes(pub2, 48);
                writer.WriteTaggedBytes(pubk, 4);
                writer.SetSequenceTag();
                return writer.GetEncodedBytes();
            }
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            /// <summary>
            /// Equal to any DsaPrivateKeyBase with matching p, q, g and private value; null or
            /// another type gives false.
            /// </summary>
            public override bool Equals(Object obj)
            {
                if (!(obj is DsaPrivateKeyBase))
                {
                    return false;
                }
                else
                {
                    DsaPrivateKeyBase other = (DsaPrivateKeyBase)obj;
                    DsaDomainParams otherParams = other.Parameters();
                    return (otherParams.Prime().Equals(parameters.Prime()) && otherParams.SubPrime().Equals(parameters.SubPrime()) && otherParams.Generator().Equals(parameters.Generator()) && (other.PrivateValue().Equals(privateValue)));
                }
            }
        }
    }
}
