/*
 * Reads and writes PBKDF2 parameters: a SEQUENCE of a salt, an iteration count, an optional key
 * length and an optional pseudo-random function. The salt is either an OCTET STRING (tag 4) kept
 * in Salt or an algorithm identifier SEQUENCE (48) kept in SaltChoice. Read throws CodecException
 * 446 for any other tag, and Write throws it when neither form is set.
 */
namespace CloudStorage2 {

    internal sealed class Pbkdf2Params {
        public byte[] Salt = null;
        public AlgorithmIdentifier3 SaltChoice = new AlgorithmIdentifier3();
        public int IterationCount = 0;
        /// <summary>
        /// The value -1 means no key length. Read sets it only when an INTEGER follows the
        /// iteration count, and Write emits it only when it is zero or more.
        /// </summary>
        public int KeyLength = -1;
        public AlgorithmIdentifier3 Prf = new AlgorithmIdentifier3();

        #region Public methods
        public void Read(AsnParser parser) {
            parser.BeginSequence();
            int tag = parser.PeekTag();
            if (tag == 4) {
                    Salt = parser.ReadContent();

            }

            else if (tag == 48) {
                    SaltChoice.DecodeFrom(parser);

            }

            else throw new CodecException(446, "CAsnPBKDF2Params: parse failed");
            IterationCount = parser.ReadInt32();
            if ((parser.PeekTag() == 2)) KeyLength = parser.ReadInt32();
            if ((parser.PeekTag() == 48)) {
                    Prf.DecodeFrom(parser);

            }

            else {
                    // When the PRF is absent, it is filled in as 1.2.840.113549.2.7, HMAC-SHA1,
                    // which is the PBKDF2 default.
                    Prf.Oid = "1.2.840.113549.2.7";
                    Prf.Parameters = null;

            }

            parser.EndSequence();
        }
        #endregion
        #region Public methods
        public void Write(AsnBuilder builder) {
            builder.BeginSequence();
            if (Salt != null) {
                    builder.WriteOctetString(Salt);
            }
            else if (((SaltChoice.Oid.Length > 0))) {
                    SaltChoice.EncodeTo(builder);

            }

            else throw new CodecException(446, "CAsnPBKDF2Params: build failed");
            builder.WriteInteger(IterationCount);
            if (!((KeyLength < 0))) builder.WriteInteger(KeyLength);
            // Both an empty OID and the default PRF are left out, so reading the output back fills
            // HMAC-SHA1 in again.
            if (((Prf.Oid.Length != 0)) && (Prf.Oid != "1.2.840.113549.2.7")) {
                Prf.EncodeTo(builder);

            }

            builder.EndSequence();
        }
        #endregion
    }
}
