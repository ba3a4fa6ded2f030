using System;

namespace CloudStorage2
{
    // The RSA Private Key:
    //   RSA Private Key ::= SEQUENCE {
    //         version Version,
    //         modulus INTEGER,	   -- n
    //         publicExponent INTEGER, --e
    //         privateExponent INTEGER, -- d
    //         prime1 INTEGER, -- p
    //         prime2 INTEGER, -- q
    //         exponent1 INTEGER, -- d mod (p - 1)
    //         exponent2 INTEGER, -- d mod (q - 1)
    //         coefficient INTEGER, -- (inverse of q) mod p
    //         otherPrimeInfos OtherPrimeInfos OPTIONAL
    //     }

    //     OtherPrimeInfos ::= SEQUENCE SIZE(1..MAX) of OtherPrimeInfo
    sealed class RsaPrivateKey2 : Asn1Element
    {
        internal VersionInteger2 Version = new VersionInteger2();      // version tag.
        internal Asn1OctetString2 Modulus = new Asn1OctetString2();
        internal Asn1OctetString2 PublicExponent = new Asn1OctetString2();
        internal Asn1OctetString2 PrivateExponent = new Asn1OctetString2();
        internal Asn1OctetString2 Prime1 = new Asn1OctetString2();
        internal Asn1OctetString2 Prime2 = new Asn1OctetString2();
        internal Asn1OctetString2 Exponent1 = new Asn1OctetString2();
        internal Asn1OctetString2 Exponent2 = new Asn1OctetString2();
        internal Asn1OctetString2 Coefficient = new Asn1OctetString2();
        internal OtherPrimeInfoList OtherPrimes = new OtherPrimeInfoList();    // supports re-encoding of RSA Primes

        /// <summary>
        /// Ensures the optional-part check runs only once per instance, even across retried
        /// decodes.
        /// </summary>
        bool otherPrimesChecked = false;  // used to detect otherprimeinfos sequence properly.

        public RsaPrivateKey2()
        {
            tagNumber = 48;
        }

        public override void Encode(AsnCodec c)
        {
            AsnCodec f = new AsnCodec();
            Version.Encode(f);
            Modulus.Encode(f);
            PublicExponent.Encode(f);
            PrivateExponent.Encode(f);
            Prime1.Encode(f);
            Prime2.Encode(f);
            Exponent1.Encode(f);
            Exponent2.Encode(f);
            Coefficient.Encode(f);
            // Other primes are written only when decoding found them or they were marked. They are
            // then tagged as a sequence (48), matching how decoding detects them.
            if (OtherPrimes.IsConstructed())
            {
                OtherPrimes.SetTagNumber(48);    // universal SEQUENCE tag
                OtherPrimes.Encode(f);
            }
            f.SetOuterTag(tagNumber);
            c.WriteBlock(f.BuildEncoded());
        }

        protected internal override int DecodeContent(byte[] c, int f)
        {
            f = Version.DecodeFrom(c, f);
            // Each field must decode completely before the next; an incomplete one returns its
            // position so the caller can supply more data.
            if (!Version.complete)
            {
                return f;
            }
            f = Modulus.DecodeFrom(c, f);     // modulus: n
            if (!Modulus.complete)
            {
                return f;
            }
            f = PublicExponent.DecodeFrom(c, f);        // public exponent; e
            if (!PublicExponent.complete)
            {
                return f;
            }
            f = PrivateExponent.DecodeFrom(c, f);        // private exponent; d
            if (!PrivateExponent.complete)
            {
                return f;
            }
            f = Prime1.DecodeFrom(c, f);        // prime1; p
            if (!Prime1.complete)
            {
                return f;
            }
            f = Prime2.DecodeFrom(c, f);        // prime2; q
            if (!Prime2.complete)
            {
                return f;
            }
            f = Exponent1.DecodeFrom(c, f);        // exponent1; d mod (p-1)
            if (!Exponent1.complete)
            {
                return f;
            }
            f = Exponent2.DecodeFrom(c, f);        // exponent2; d mod (q-1)
            if (!Exponent2.complete)
            {
                return f;
            }
            f = Coefficient.DecodeFrom(c, f);        // coefficient; (inverse of q) mod p
            if (!Coefficient.complete)
            {
                return f;
            }

            // After the coefficient, the next byte decides whether an other-prime list follows.
            if (!otherPrimesChecked)
            {
                // At the end of the buffer there can be no optional list, so only the end of the
                // sequence is read.
                if (f >= c.Length)
                {
                    return ReadEndOfContents(c, f);
                }
                CheckOtherPrimes(c, f);          // by this point in the code, must check for optional otherprimeinfos.
            }

            // Decoded only if CheckOtherPrimes saw a sequence tag (48) at this position.
            if (OtherPrimes.IsConstructed())
            {
                f = OtherPrimes.DecodeFrom(c, f);  // nested SEQ -if any- is decoded
                if (!OtherPrimes.complete)
                {
                    return f;
                }
            }

            f = ReadEndOfContents(c, f);          // determine whether encoding indicates end of sequence.
            return f;
        }

        // note: need to check for otherprimeinfos: if any, is an optional sequence.
        void CheckOtherPrimes(byte[] c, int f)
        {
            // Only a sequence tag marks the list as present; any other byte leaves it absent.
            if (ReadByte(c, f) == 48)
            {
                OtherPrimes.SetConstructed(true);
            }
            otherPrimesChecked = true;
        }
    }
}
